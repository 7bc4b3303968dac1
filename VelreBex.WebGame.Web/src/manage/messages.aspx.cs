/*
 * Shows one guestbook message chosen by i and lets a reply be saved to it. Page_Load reads the id
 * on every request but binds only on first load. The submit handler saves the reply and rebinds,
 * so the page then shows the stored values. bindmessage builds the detail rows into Literal1 and
 * puts the reply into the Revert box.
 */
using System;
using System.Text;
using System.Web;
using VelreBex.Common;
using VelreBex.Encrypt;
namespace VelreBex.WebGame.Web.manage
{
    public partial class messages : System.Web.UI.Page
    {
        protected int id = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            id = Utility.CheckInt(Request["i"]);
            if (!Page.IsPostBack)
                bindmessage();
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            Entity.D_MessageEntity model = new Entity.D_MessageEntity();
            model.Id = id;
            model.Revert = Revert.Text;
            // Only Id and Revert are filled on the model passed to Update.
            new Operation.D_Message().Update(model);
            // Rebinding after the update reloads the message, so Revert shows what was saved.
            bindmessage();
        }

        private void bindmessage()
        {
            // With no valid id, nothing is bound and the literal stays empty.
            if (id < 1) return;
            VelreBex.WebGame.Entity.D_MessageEntity _entity = new Operation.D_Message().GetD_MessageEntity(id);
            StringBuilder sb = new StringBuilder();
            sb.Append("<tr>");
            sb.Append("<td class=\"t\">留言人:</td>");
            sb.Append("<td>"+HttpUtility.HtmlEncode(_entity.ByName)+"</td>");
            sb.Append(" </tr>");

            sb.Append("<tr>");
            sb.Append("<td class=\"t\">QQ:</td>");
            sb.Append("<td>"+HttpUtility.HtmlEncode(_entity.TencentQQ)+"</td>");
            sb.Append("</tr>");

            sb.Append("<tr>");
            sb.Append("<td class=\"t\">传奇名称:</td>");
            // The link target goes through LinkUrl and the link text through HtmlEncode.
            sb.Append("<td><a href=\"" + LinkUrl(_entity.MirUrl) + "\" target=\"_blank\">"+HttpUtility.HtmlEncode(_entity.MirName)+"</a></td>");
            sb.Append("</tr>");

            sb.Append("<tr>");
            sb.Append("<td class=\"t\">电话:</td>");
            sb.Append("<td>"+HttpUtility.HtmlEncode(_entity.Telphone)+"</td>");
            sb.Append("</tr>");

            sb.Append("<tr>");
            sb.Append("<td class=\"t\">邮件:</td>");
            sb.Append("<td>"+HttpUtility.HtmlEncode(_entity.Email)+"</td>");
            sb.Append("</tr>");

            sb.Append("<tr>");
            sb.Append("<td class=\"t\">发布时间:</td>");
            sb.Append("<td>" + _entity.CreateTime + "</td>");
            sb.Append("</tr>");
            sb.Append("<tr>");
            sb.Append("<td class=\"t\">IP地址:</td>");
            sb.Append("<td>"+HttpUtility.HtmlEncode(_entity.HostIp)+"</td>");
            sb.Append("</tr>");

            sb.Append("<tr>");
            sb.Append("<td class=\"t\">内容:</td>");
            sb.Append("<td>"+HttpUtility.HtmlEncode(_entity.Content)+"</td>");
            sb.Append("</tr>");
            Revert.Text = _entity.Revert;
            Literal1.Text = sb.ToString();


        }

        private static string LinkUrl(string url)
        {
            // Returns the url attribute-encoded when it parses and is either relative or
            // http/https. Anything else, including null or a mailto: address, becomes "#".
            Uri uri;
            if (Uri.TryCreate(url, UriKind.RelativeOrAbsolute, out uri)
                && (!uri.IsAbsoluteUri || uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                return HttpUtility.HtmlAttributeEncode(url);
            return "#";
        }
    }
}
