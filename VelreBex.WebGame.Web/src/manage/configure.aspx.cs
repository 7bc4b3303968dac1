using System;
using VelreBex.Common;
using VelreBex.Encrypt;
using VelreBex.Pagination;
using VelreBex.WebGame.Entity;
using VelreBex.WebGame.Expand;
using VelreBex.WebGame.Operation;


namespace VelreBex.WebGame.Web.manage
{
    public class configure : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox WebSiteName;
        protected System.Web.UI.WebControls.TextBox WebUrl;
        protected System.Web.UI.WebControls.TextBox Contact;
        protected System.Web.UI.WebControls.TextBox TelPhone;
        protected System.Web.UI.WebControls.TextBox Fax;
        protected System.Web.UI.WebControls.TextBox Mobile;
        protected System.Web.UI.WebControls.TextBox WebIcp;
        protected System.Web.UI.WebControls.TextBox Email;
        protected System.Web.UI.WebControls.TextBox WebTitle;
        protected System.Web.UI.WebControls.TextBox KeyWords;
        protected System.Web.UI.WebControls.TextBox DEscription;
        protected System.Web.UI.WebControls.TextBox Compay;
        protected System.Web.UI.WebControls.TextBox OfficeAdd;
        protected System.Web.UI.WebControls.TextBox PostCode;
        protected System.Web.UI.WebControls.TextBox Visitors;
        protected System.Web.UI.WebControls.TextBox Associators;
        protected System.Web.UI.WebControls.TextBox HotKeyWord;
        protected System.Web.UI.WebControls.Button btnSubmit;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                getOne();
                btnSubmit.Attributes.Add("onclick", "return PageValid();");
            }
        }
        private void getOne()
        {
            D_ConfigureEntity file = new D_Configure().GetD_ConfigureEntity(1);
            if (file == null) return;
            Compay.Text = file.Compay;
            Contact.Text = file.Contact;
            DEscription.Text = file.DEscription;
            Email.Text = file.Email;
            Fax.Text = file.Fax;
            Mobile.Text = file.Mobile;
            KeyWords.Text = file.KeyWords;
            OfficeAdd.Text = file.OfficeAdd;
            PostCode.Text = file.PostCode;
            TelPhone.Text = file.TelPhone;
            WebIcp.Text = file.WebIcp;
            WebSiteName.Text = file.WebSiteName;
            WebTitle.Text = file.WebTitle;
            WebUrl.Text = file.WebUrl;
            Visitors.Text = file.Visitors.ToString();
            Associators.Text = file.Associators.ToString();
            HotKeyWord.Text = file.HotKeyWord;
        }


        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            D_ConfigureEntity file = new D_ConfigureEntity();
            file.Author = "Torrolin [contact@studio.example]";
            file.Compay = Utility.CheckStr(Compay.Text);
            file.Contact = Utility.CheckStr(Contact.Text);
            file.DEscription = Utility.CheckStr(DEscription.Text);
            file.Email = Utility.CheckStr(Email.Text);
            file.Fax = Utility.CheckStr(Fax.Text);
            file.Generator = "Torrolin!NT asp.net 2.0 ,Microsoft SQL Server 2000";
            file.KeyWords = Utility.CheckStr(KeyWords.Text);
            file.Mobile = Utility.CheckStr(Mobile.Text);
            file.OfficeAdd = Utility.CheckStr(OfficeAdd.Text);
            file.PostCode = Utility.CheckStr(PostCode.Text);
            file.TelPhone = Utility.CheckStr(TelPhone.Text);
            file.WebIcp = Utility.CheckStr(WebIcp.Text);
            file.WebSiteName = Utility.CheckStr(WebSiteName.Text);
            file.WebTitle = Utility.CheckStr(WebTitle.Text);
            file.WebUrl = Utility.CheckStr(WebUrl.Text);
            file.DefaultSkin = 1;
            file.StartLanguage = "";
            file.Associators = Utility.CheckInt(Associators.Text);
            file.Visitors = Utility.CheckInt(Visitors.Text);
            file.HotKeyWord = Utility.CheckStr(HotKeyWord.Text);
            file.Id = 1;
            if (new D_Configure().Update(file) > 0)
                Response.Write("<script>alert(\"提交成功\");location.href=\"?\";</script>");
            else
                Response.Write("<script>alert(\"提交失败\");location.href=\"?\";</script>");
        }
    }
}
