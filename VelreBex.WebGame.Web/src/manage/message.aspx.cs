/*
 * Admin list of visitor messages. Page_Load reads id i and an action and, on a first load, deletes
 * one message, deletes several, or changes one message's review state. GetItemsList fetches one
 * page ordered by Id descending, writes table rows, and sets PageCount and TotalCount. It
 * therefore has to run before PageView, which renders the page links from those fields.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using VelreBex.Common;
using VelreBex.Encrypt;
using VelreBex.Pagination;

using VelreBex.WebGame.Entity;
using VelreBex.WebGame.Operation;

namespace VelreBex.WebGame.Web.manage
{
    public class message : System.Web.UI.Page
    {
        ///<summary>
        ///当前页
        ///</summary>
        protected int CurPage = 1;
        ///<summary>
        /// 总页数
        ///</summary>
        protected int PageCount = 0;
        ///<summary>
        /// 每页显示记录数
        ///</summary>
        protected int PageSize = 6;
        ///<summary>
        /// 记录总数
        ///</summary>
        protected int TotalCount = 0;
        protected int id = 0;
        protected string action;
        protected void Page_Load(object sender, EventArgs e)
        {
            // For dels, i holds a comma list, so this integer is not used there; Deletes reads the
            // raw value again.
            id = Utility.CheckInt(Request["i"]);
            action = Utility.CheckStr(Request["action"]);
            // Actions run only on a first load; a postback skips them.
            if (!this.Page.IsPostBack)
            {
                switch (action)
                {
                    case "del": Delete(); break;
                    case "dels": Deletes(); break;
                    case "state": State(); break;
                }


            }
        }
        private void Delete()
        {
            if (new D_Message().Del(id) > 0)
                Response.Write("<script>alert(\"删除成功\");location.href=\"?\";</script>");
            else
                Response.Write("<script>alert(\"删除失败\");location.href=\"?\";</script>");
        }
        private void State()
        {
            // Nothing is written back here, unlike the two delete actions.
            new D_Message().State(id);
        }
        private void Deletes()
        {
            // Every character other than digits and commas is removed, and a 0 is added at each
            // end. So "3,5," becomes "03,5,0", and an empty value becomes "00".
            string Ids = "0" + Regex.Replace(Utility.CheckStr(Request["i"]), "[^0-9,]", "") + "0";
            if (new D_Message().Del(Ids) > 0)
                Response.Write("<script>alert(\"删除成功\");location.href=\"?\";</script>");
            else
                Response.Write("<script>alert(\"删除失败\");location.href=\"?\";</script>");
        }
        protected void GetItemsList()
        {
            if (Request["page"] != null)
                CurPage = Utility.CheckInt(Request["page"]);
            if (Request["PageSize"] != null)
                PageSize = Utility.CheckInt(Request["PageSize"]);
            // CurPage below 1 is raised to 1; PageSize has no lower bound here.
            if (CurPage < 1) CurPage = 1;
            Pagination.Pagination pagination = new Pagination.Pagination();
            pagination.OrderBy = "Id Desc";
            pagination.CurrPage = CurPage;
            pagination.PageSize = PageSize;
            pagination.Condition = " ";
            D_Message dmessage = new D_Message();
            System.Collections.IList items = dmessage.GetD_MessageList(pagination);
            // PageCount and RecordCount are read from the same D_Message instance after the list
            // call.
            PageCount = dmessage.PageCount();
            TotalCount = dmessage.RecordCount();
            StringBuilder html = new StringBuilder();
            foreach (D_MessageEntity entity in items)
            {
                html.Append("\n\t<tr onmousemove=\"this.style.backgroundColor = '#E4E4E4'\" onmouseout=\"this.style.backgroundColor = ''\">");
                // Each checkbox carries the message Id and calls game.checkdels when clicked.
                html.Append("\n\t\t<td  style=\"width:10px;text-align:center\" align=\"center\"><input type=\"checkbox\" name=\"checkme\" value=\"" + entity.Id + "\" onclick=\"game.checkdels(this)\" /></td>");
                html.Append("\n\t\t<td  style=\"width:20px;text-align:center\" align=\"center\">" + entity.Id + "</td>");
                // Free-text fields are HTML-encoded before output; the Id and the state link are
                // written as they are.
                html.Append("\n\t\t<td>" + HttpUtility.HtmlEncode(entity.ByName) + "</td>");
                html.Append("\n\t\t<td>" + HttpUtility.HtmlEncode(entity.MirName) + "</td>");
                html.Append("\n\t\t<td>" + HttpUtility.HtmlEncode(entity.TencentQQ) + "</td>");
                html.Append("\n\t\t<td>" + HttpUtility.HtmlEncode(entity.Telphone) + "</td>");
                // Both labels link to action=state for the same Id, so clicking either one calls
                // State.
                html.Append("\n\t\t<td>" + (entity.State ? "<a href=\"?action=state&i=" + entity.Id + "\">已审</a>" : "<a href=\"?action=state&i=" + entity.Id + "\"><font color='red'>未审</font></a>") + "</td>");
                // The delete anchor has no href until the confirm is accepted, so cancelling
                // leaves it inert.
                html.Append("\n\t\t<td style=\"width:50px;text-align:center\"><a href=\"messages.aspx?i=" + entity.Id + "&iframe=true&height=280&width=580\" title=\"我要留言\" class=\"dialog\"><img src=\"themes/blue/edit.gif\" alt=\"查看回复\" title=\"查看回复\" /></a> <a onclick=\"javascript:if(!confirm('确认删除此条 ?')) return; else this.setAttribute('href','?action=del&i=" + entity.Id + "');\" class=\"hand\"><img src=\"themes/blue/del.gif\" alt=\"删除此条\" title=\"删除此条\" /></a></td>");

                html.Append("</tr>");
            }

            Response.Write(html.ToString());
        }
        protected void PageView()
        {
            Pagination.ShowPages sp = new Pagination.ShowPages();
            sp.CurPage = CurPage;
            sp.PageCount = PageCount;
            sp.PageSize = PageSize;
            sp.TotalCount = TotalCount;
            // Relies on the fields set by GetItemsList; called first, it would see PageCount and
            // TotalCount still at 0.
            Response.Write(sp.ChinesePage());
        }

    }

}
