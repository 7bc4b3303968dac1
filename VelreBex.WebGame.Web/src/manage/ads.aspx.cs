/*
 * Manages advertisement records from one page, where the action query parameter selects add, edit,
 * single delete, batch delete or the paged list. Page_Load dispatches only on first load. The
 * submit postback is handled by btnSubmit_Click, which reads action again to choose update or
 * insert. GetItemsList fills the paging fields that PageView then writes out as the pager, so the
 * list must be produced first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections;
using VelreBex.Common;
using VelreBex.Encrypt;

namespace VelreBex.WebGame.Web.manage
{
    public partial class ads : System.Web.UI.Page
    {
        #region 基本参数
        /// <summary>
        /// Read from the query on every request, postbacks included.
        /// </summary>
        protected string action = ""; //操作
        protected int CurPage = 1;
        protected int PageCount = 0;
        protected int PageSize = 6;
        protected int TotalCount = 0;  //条数
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            action = Utility.CheckStr(Request["action"]);
            if (!Page.IsPostBack) //表单提交前 
            {
                // A false return from PageValid() cancels the form submission.
                btnSubmit.Attributes.Add("onclick", "return PageValid();");
                switch (action)
                {
                    case "add":
                        AddItems.Visible = true;
                        ListItems.Visible = false;
                        break;
                    case "edit":
                        AddItems.Visible = true;
                        ListItems.Visible = false;
                        GetAdsOne();
                        break;
                    case "del":
                        Delete();
                        break;
                    case "dels":
                        Deletes();
                        break;
                    default:
                        AddItems.Visible = false;
                        ListItems.Visible = true;
                        break;
                }
            }
        }
        private void GetAdsOne()
        {
            int _id = Utility.CheckInt(Request["i"]);
            // An id below 1 leaves the form empty. Otherwise the record's title fills the text box
            // and its picture path goes into the upload control's Value.
            if (_id < 1) return;
            Entity.D_AdsEntity _entity = new Operation.D_Ads().GetD_AdsEntity(_id);
            Titles.Text = _entity.Titles;
            TorrolinUploader.Value = _entity.PicUrl;
        }

        private void Delete()
        {
            int _id = Utility.CheckInt(Request["i"]);
            // Success means Del returned more than 0; either way, a script alerts and returns to
            // the list.
            if (new Operation.D_Ads().Del(_id) > 0)
                Response.Write("<script>alert(\"删除成功\");location.href=\"?\";</script>");
            else
                Response.Write("<script>alert(\"删除失败\");location.href=\"?\";</script>");

        }
        private void Deletes()
        {
            // Everything except digits and commas is stripped, then the string is wrapped in
            // zeros: ",3,5," becomes "0,3,5,0", and an empty result becomes "00".
            string _id = "0" + Regex.Replace(Utility.CheckStr(Request["i"]) ?? "", "[^0-9,]", "") + "0";
            if (new Operation.D_Ads().Del(_id) > 0)
                Response.Write("<script>alert(\"删除成功\");location.href=\"?\";</script>");
            else
                Response.Write("<script>alert(\"删除失败\");location.href=\"?\";</script>");
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        protected void GetItemsList()
        {
            // Query page and PageSize override the defaults; CurPage is then clamped to at least
            // 1, while PageSize is used as given.
            if (Request["page"] != null)
            {
                CurPage = Utility.CheckInt(Request["page"]);
            }
            if (Request["PageSize"] != null)
            {
                PageSize = Utility.CheckInt(Request["PageSize"]);
            }

            if (CurPage < 1)
            {
                this.CurPage = 1;
            }

            //获取
            VelreBex.Pagination.Pagination pagination = new Pagination.Pagination();
            pagination.OrderBy = "Id Desc";
            pagination.CurrPage = CurPage;
            pagination.PageSize = PageSize;
            // Condition is a blank string, so no extra filter text is passed.
            pagination.Condition = " ";
            VelreBex.WebGame.Operation.D_Ads op = new Operation.D_Ads();
            IList itemsList = op.GetD_AdsList(pagination);
            // Counts are read from the same op after the list query and kept for PageView.
            PageCount = op.PageCount();
            TotalCount = op.RecordCount();
            StringBuilder sb = new StringBuilder();
            foreach (VelreBex.WebGame.Entity.D_AdsEntity model in itemsList)
            {
                sb.Append("\n\t<tr onmousemove=\"this.style.backgroundColor = '#E4E4E4'\" onmouseout=\"this.style.backgroundColor = ''\">");
                sb.Append("\n\t\t<td  style=\"width:10px;text-align:center\" align=\"center\"><input type=\"checkbox\" name=\"checkme\" value=\"" + model.Id + "\" onclick=\"game.checkdels(this)\" /></td>");
                sb.Append("\n\t\t<td  style=\"width:20px;text-align:center\" align=\"center\">" + model.Id + "</td>");
                sb.Append("\n\t\t<td>"+model.Titles+"</td>");
                // Pictures are drawn at 88x31 in the list, and an empty PicUrl shows the
                // placeholder instead.
                sb.Append("\n\t\t<td><img src=\"" + ((Utility.CheckStr(model.PicUrl) == "") ? "/themes/red/nomiss.gif" : model.PicUrl) + "\" alt=\"示例图标\" title=\"示例图标\" style=\"width:88px;height:31px;\" /></td>");
                // The delete link's href is set only after the confirm dialog is accepted.
                sb.Append("\n\t\t<td style=\"width:50px;text-align:center\"><a href=\"?action=edit&i=" + model.Id + "\" ><img src=\"themes/blue/edit.gif\" alt=\"修改此条\" title=\"修改此条\" /></a> <a onclick=\"javascript:if(!confirm('确认删除此条 ?')) return; else this.setAttribute('href','?action=del&i=" + model.Id + "');\" class=\"hand\"><img src=\"themes/blue/del.gif\" alt=\"删除此条\" title=\"删除此条\" /></a></td>");
                sb.Append("</tr>");
            }
            Response.Write(sb.ToString());
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            Entity.D_AdsEntity model = new Entity.D_AdsEntity();
            model.Titles = Utility.CheckStr(Titles.Text);
            model.PicUrl = TorrolinUploader.Value;
            // Every save sets locality to 0; the form offers no other value.
            model.locality = 0;
            model.Id = Utility.CheckInt(Request["i"]);
            // Edit updates the record with id i; any other action inserts.
            if (action == "edit")
            {
                if (new VelreBex.WebGame.Operation.D_Ads().Update(model) > 0)
                    Response.Write("<script>alert(\"修改成功!\");location.href=\"?\";</script>");
                else
                    Response.Write("<script>alert(\"修改失败!\");location.href=\"?\";</script>");
            }
            else
            {
                if (new VelreBex.WebGame.Operation.D_Ads().Insert(model) > 0)
                    Response.Write("<script>alert(\"添加成功!\");location.href=\"?\";</script>");
                else
                    Response.Write("<script>alert(\"添加失败!\");location.href=\"?\";</script>");
            }
        }
        protected void PageView()
        {
            // Reads the paging fields as GetItemsList left them, so it has to run after the list.
            VelreBex.Pagination.ShowPages pages = new VelreBex.Pagination.ShowPages();
            pages.CurPage = CurPage;
            pages.PageCount = PageCount;
            pages.PageSize = PageSize;
            pages.TotalCount = TotalCount;
            Response.Write(pages.ChinesePage());
        }
    }
}
