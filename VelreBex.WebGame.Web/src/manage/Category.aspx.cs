/*
 * Manages category records for several content kinds through one page. The t parameter picks the
 * table, title and reserved-id limit, and the action parameter picks add, edit, single delete,
 * batch delete or the list view. Page_Load sets that shared state on every request, then
 * dispatches by action on first load only. Postbacks go to btnSubmit_Click, which also relies on
 * Action to choose update or insert. GetItems fills the paging fields that PageView later reads,
 * so it must run first in a request.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using VelreBex.Common;
using VelreBex.Encrypt;

namespace VelreBex.WebGame.Web.manage
{
    public partial class Category : System.Web.UI.Page
    {
        #region 基本参数
        /// <summary>
        /// Set from t in Page_Load; it stays empty when t matches no case.
        /// </summary>
        protected string TableName = "";
        protected string PageTitle = "";
        protected string Action = "";  //操作
        protected string Type = "";
        protected int CurPage = 1;
        protected int PageCount = 0;
        protected int PageSize = 6;
        protected int TotalCount = 0;  //条数
        /// <summary>
        /// Reserved-id limit for the chosen table: Delete, Deletes and GetItem compare ids against
        /// it, and at 0 no positive id is held back.
        /// </summary>
        protected int KeepNum = 0;//保留字段
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            this.Action = Utility.CheckStr(Request["action"]);
            // Type is encoded once here because it is echoed into redirect links and scripts. The
            // case labels are plain letters, which encoding leaves unchanged, so matching still
            // works.
            Type = System.Web.HttpUtility.UrlEncode(Utility.CheckStr(Request["t"]));//写进链接和脚本
            switch (Type)
            {
                case "map":
                    TableName = "D_MapCategory";
                    // Action add or edit selects the matching form title; any other action gets
                    // the management title.
                    PageTitle = (Action == "add") ? "添加地图分类" : (Action == "edit") ? "修改地图分类" : "地图分类管理";
                    KeepNum = 0;
                    break;
                case "monster":
                    TableName = "D_MonsterCategory";
                    PageTitle = (Action == "add") ? "添加怪物分类" : (Action == "edit") ? "修改怪物分类" : "怪物分类管理";

                    // monster sets no KeepNum, so it keeps its default of 0.
                    break;
                case "property":
                    TableName = "D_PropertyCategory";
                    PageTitle = (Action == "add") ? "添加装备道具分类" : (Action == "edit") ? "修改装备道具分类" : "装备道具分类管理";
                    KeepNum = 6;
                    break;
                case "blackart":
                    TableName = "D_BlackartCategory";
                    PageTitle = (Action == "add") ? "添加技能魔法分类" : (Action == "edit") ? "修改技能魔法分类" : "技能魔法分类管理";
                    KeepNum = 4;
                    break;
                case "news":
                    TableName = "D_NewsGategory";
                    PageTitle = (Action == "add") ? "添加新闻分类" : (Action == "edit") ? "修改新闻分类" : "新闻分类管理";
                    KeepNum = 7;
                    break;
                case "ula":
                    TableName = "D_FormulaCategory";
                    PageTitle = (Action == "add") ? "添加合成公式分类" : (Action == "edit") ? "修改合成公式分类" : "合成公式分类管理";
                    KeepNum = 4;
                    break;
                case "pic":
                    TableName = "D_PicturesCategory";
                    PageTitle = (Action == "add") ? "添加图片分类" : (Action == "edit") ? "修改图片式分类" : "图片分类管理";
                    KeepNum = 3;
                    break;
                // An unknown t leaves TableName, PageTitle and KeepNum at their defaults.
                default:
                    break;
            }

            if (!Page.IsPostBack) //表单提交前 
            {
                // The client click returns PageValid()'s result, so a false result stops the
                // postback.
                btnSubmit.Attributes.Add("onclick", "return PageValid();");
                switch (Action)
                {
                    case "add":
                        AddItems.Visible = true;
                        ListItems.Visible = false;
                        break;
                    case "edit":
                        AddItems.Visible = true;
                        ListItems.Visible = false;
                        GetItem();
                        break;
                    // del and dels change no panel visibility; each writes a script that alerts
                    // and then redirects to the list for the same t.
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

        private void Delete()
        {
            int _id = Utility.CheckInt(Request["i"]);
            // Example with t=property (KeepNum 6): id 5 is refused with a redirect, while id 6
            // goes on to Del.
            if (_id < KeepNum)
            {
                Response.Write("<script>alert(\"此分类可能字段为系统保留字,只能修改,不能删除!\");location.href=\"?t=" + Type + "\";</script>");
                return;
            }
            if (new Operation.D_Category().Del(_id, TableName) > 0)
                Response.Write("<script>alert(\"删除成功\");location.href=\"?t=" + Type + "\";</script>");
            else
                Response.Write("<script>alert(\"删除失败\");location.href=\"?t=" + Type + "\";</script>");

        }
        private void Deletes()
        {
            // Wrapping the value in zeros absorbs a leading or trailing comma: ",7,9," becomes
            // "0,7,9,0", which splits into the pieces 0, 7, 9 and 0.
            string _id = "0" + Utility.CheckStr(Request["i"]) + "0";
            //过滤提交过来的数ID.
            string[] ArrId = _id.Split(',');
            string newId = "0";
            for (int i = 0; i < ArrId.Length; i++)
            {
                if (ArrId[i] == "") continue;//过滤空
                // Only ids greater than KeepNum survive. With KeepNum 6, the pieces 0, 7, 9, 0
                // keep 7 and 9, and an id of 6 would be dropped.
                if (Utility.CheckInt(ArrId[i]) > KeepNum)//过滤掉数据库中不存在的系统保留字
                {
                    newId += "," + Utility.CheckInt(ArrId[i]);
                }
            }

            // newId starts with 0 and ends with ,0, so when every id is filtered out, the list
            // sent to Del is "0,0".
            newId += ",0";

            if (new Operation.D_Category().Del(newId, TableName) > 0)
                Response.Write("<script>alert(\"删除成功!\");location.href=\"?t=" + Type + "\";</script>");
            else
                Response.Write("<script>alert(\"删除失败,以上分可能为系统保留关键字,只能修改,不能删除!\");location.href=\"?t=" + Type + "\";</script>");
        }


        private void GetItem()
        {
            int _id = Utility.CheckInt(Request["i"]);
            // An id below 1 or a missing record leaves the form empty.
            if (_id < 1) return;
            Entity.D_CategoryEntity _entity = new Operation.D_Category().GetD_CategoryEntity(_id, TableName);
            if (_entity == null) return;
            ClassName.Text = _entity.ClassName;
            // State is stored as a bool and shown through the radio values 1 and 0.
            State.SelectedValue = _entity.State ? "1" : "0";
            FileName.Text = _entity.FileName;

            // With KeepNum 6, ids 1 to 5 get a read-only file name and a disabled state, while the
            // class name stays editable.
            if (_id < KeepNum)
            {
                FileName.ReadOnly = true;
                FileName.ToolTip = "系统保留字段,不可修改!";
                State.Enabled = false;
            }
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        protected void GetItems()
        {
            // Query values override the defaults; only CurPage is clamped, to at least 1.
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
            pagination.Condition = " ";
            pagination.TableName = TableName;
            VelreBex.WebGame.Operation.D_Category op = new Operation.D_Category();
            IList itemsList = op.GetD_CategoryList(pagination);
            // Page and record counts come from the same op instance after the list query and are
            // stored for PageView.
            PageCount = op.PageCount();
            TotalCount = op.RecordCount();
            StringBuilder sb = new StringBuilder();
            foreach (VelreBex.WebGame.Entity.D_CategoryEntity model in itemsList)
            {
                sb.Append("\n\t<tr onmousemove=\"this.style.backgroundColor = '#E4E4E4'\" onmouseout=\"this.style.backgroundColor = ''\">");
                sb.Append("\n\t\t<td  style=\"width:10px;text-align:center\" align=\"center\"><input type=\"checkbox\" name=\"checkme\" value=\"" + model.Id + "\" onclick=\"game.checkdels(this)\" /></td>");
                sb.Append("\n\t\t<td  style=\"width:20px;text-align:center\" align=\"center\">" + model.Id + "</td>");
                sb.Append("\n\t\t<td>" + model.ClassName + "</td>");
                sb.Append("\n\t\t<td>" + model.FileName + "</td>");
                sb.Append("\n\t\t<td>" + ((model.State) ? "<font color=\"red\">前台显示</font>" : "前台隐藏") + "</td>");
                // An empty or missing icon falls back to the placeholder image.
                sb.Append("\n\t\t<td><img src=\"" + ((Utility.CheckStr(model.ICO) == "") ? "/themes/red/nomiss.gif" : model.ICO) + "\" alt=\"示例图标\" title=\"示例图标\" /></td>");
                // The delete link gets its href only once the confirm dialog is accepted, and it
                // carries t so the delete hits the same table.
                sb.Append("\n\t\t<td style=\"width:50px;text-align:center\"><a href=\"?action=edit&t=" + Type + "&i=" + model.Id + "\" ><img src=\"themes/blue/edit.gif\" alt=\"修改此条\" title=\"修改此条\" /></a> <a onclick=\"javascript:if(!confirm('确认删除此条 ?')) return; else this.setAttribute('href','?action=del&t=" + Type + "&i=" + model.Id + "');\" class=\"hand\"><img src=\"themes/blue/del.gif\" alt=\"删除此条\" title=\"删除此条\" /></a></td>");
                sb.Append("</tr>");
            }
            // Rows are written only for the list view, when no action is given.
            if (Action == "")
                Response.Write(sb.ToString());
        }

        protected void PageView()
        {
            // Uses CurPage, PageCount, PageSize and TotalCount as GetItems left them; if called
            // earlier, it sees the initial values 1, 0, 6 and 0.
            VelreBex.Pagination.ShowPages pages = new VelreBex.Pagination.ShowPages();
            pages.CurPage = CurPage;
            pages.PageCount = PageCount;
            pages.PageSize = PageSize;
            pages.TotalCount = TotalCount;
            Response.Write(pages.ChinesePage());
        }
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            Entity.D_CategoryEntity model = new Entity.D_CategoryEntity();
            model.ClassName = Utility.CheckStr(ClassName.Text);
            model.State = Utility.CheckInt(State.SelectedValue) == 1;
            model.TableName = TableName;
            // The form has no icon field, so each save writes an empty ICO.
            model.ICO = "";
            model.Id = Utility.CheckInt(Request["i"]);
            model.FileName = Utility.CheckStr(FileName.Text);
            // Action comes from the query string on the postback too: edit updates the record with
            // id i, and any other action inserts.
            if (Action == "edit")
            {
                if (new VelreBex.WebGame.Operation.D_Category().Update(model) > 0)
                    Response.Write("<script>alert(\"修改成功\");location.href=\"Category.aspx?t=" + Type + "\";</script>");
                else
                    Response.Write("<script>alert(\"修改失败,可能是自定义分类目录已存在!\");location.href=\"Category.aspx?t=" + Type + "\";</script>");
            }
            else
            {
                if (new VelreBex.WebGame.Operation.D_Category().Insert(model) > 0)
                    Response.Write("<script>alert(\"添加成功\");location.href=\"Category.aspx?t=" + Type + "\";</script>");
                else
                    Response.Write("<script>alert(\"添加失败,可能是自定义分类目录已存在!\");location.href=\"Category.aspx?t=" + Type + "\";</script>");
            }
        }

    }
}
