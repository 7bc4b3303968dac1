/*
 * Manages music entries, each with a title, singer and file path. It follows the same
 * action-driven add, edit, delete and paged-list flow as the admin page, with the shared paging
 * fields filled by GetItemsList and read by PageView. After every add, edit, single delete or bulk
 * delete, and on action=xml, CreateXml rewrites /FlashMusic/musiclist.xml from the stored entries.
 */
using System;
using System.Web;
using System.Text;
using System.Collections;
using VelreBex.WebGame.Operation;
using VelreBex.WebGame.Entity;
using VelreBex.Pagination;
using VelreBex.Common;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


namespace VelreBex.WebGame.Web.manage
{
    public class music : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Panel AddItems;
        protected System.Web.UI.WebControls.TextBox Title;
        protected System.Web.UI.WebControls.TextBox Singer;
        protected System.Web.UI.WebControls.TextBox FilePath;
        protected System.Web.UI.WebControls.Button btnSubmit;
        protected System.Web.UI.WebControls.Panel ListItems;

        /// <summary>
        /// Read on every load, postbacks included, so btnSubmit_Click can tell an edit apart from
        /// an add.
        /// </summary>
        protected string action;

        #region Page_Load

        /// <summary>
        /// 页面装载事件
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            action = Utility.CheckStr(Request["action"]);

            // The switch runs only on first requests; a form postback is handled solely by
            // btnSubmit_Click.
            if (!this.Page.IsPostBack)
            {
                this.btnSubmit.Attributes.Add("onclick", "return PageValid();");
                switch (action)
                {
                    case "add":
                        this.AddItems.Visible = true;
                        this.ListItems.Visible = false;
                        break;
                    case "edit":
                        this.AddItems.Visible = true;
                        this.ListItems.Visible = false;
                        this.GetMusicOne();
                        break;
                    case "del":
                        this.Delete();
                        break;
                    case "dels":
                        this.Deletes();
                        break;
                    // This rebuilds the XML file on request without changing any entries.
                    case "xml":
                        CreateXml();
                        break;
                    default:
                        this.AddItems.Visible = false;
                        this.ListItems.Visible = true;
                        break;
                }
            }
        }

        #endregion

        #region 获取音乐信息
        /// <summary>
        /// 获取音乐信息
        /// </summary>
        private void GetMusicOne()
        {
            int i = Utility.CheckInt(Request["i"]);
            // Ids below 1 leave the form blank.
            if (i < 1) return;

            D_MusciEntity dentity = new D_Musci().GetD_MusciEntity(i);
            this.Title.Text = dentity.Title;
            this.Singer.Text = dentity.Singer;
            this.FilePath.Text = dentity.FilePath;
        }
        #endregion


        #region 删除和批量删除实现
        /// <summary>
        /// 删除和批量删除实现
        /// </summary>
        private void Delete()
        {
            int i = Utility.CheckInt(Request["i"]);
            if (new D_Musci().Del(i) > 0)
                Response.Write("<script>alert(\"删除成功\");location.href=\"?\";</script>");
            else
                Response.Write("<script>alert(\"删除失败\");location.href=\"?\";</script>");
            // The XML file is rebuilt even when the delete reported failure, and after the alert
            // script has been written.
            CreateXml();
        }
        private void Deletes()
        {
            string ids = Utility.CheckStr(Request["i"]);
            if (ids == null || !System.Text.RegularExpressions.Regex.IsMatch(ids, "^[0-9,]*$"))
                ids = "";
            // The same padding as on the admin page applies: ",3,5," becomes "0,3,5,0", and an
            // empty or rejected value becomes "00".
            string i = "0" + ids + "0";
            if (new D_Musci().Del(i) > 0)
                Response.Write("<script>alert(\"删除成功\");location.href=\"?\";</script>");
            else
                Response.Write("<script>alert(\"删除失败\");location.href=\"?\";</script>");
            // As with single delete, the XML is rebuilt whatever Del returned.
            CreateXml();
        }
        #endregion

        #region 获取音乐列表


        /// <summary>
        /// 当前页
        /// </summary>
        protected int CurPage = 1;

        /// <summary>
        /// 总页数
        /// </summary>
        protected int PageCount = 0;

        /// <summary>
        /// 每页显示数量
        /// </summary>
        protected int PageSize = 6;
        /// <summary>
        /// 总记录数
        /// </summary>
        protected int TotalCount = 0;

        /// <summary>
        /// 获取音乐列表
        /// </summary>
        protected void GetItemsList()
        {

            //当前为第几页
            if (Request["page"] != null)
                CurPage = Utility.CheckInt(Request["page"]);

            //每页显示的记录数
            if (Request["PageSize"] != null)
                PageSize = Utility.CheckInt(Request["PageSize"]);


            // A page below 1 is raised to 1; PageSize is used as given.
            if (CurPage < 1)
                CurPage = 1;

            Pagination.Pagination pa = new Pagination.Pagination();

            pa.OrderBy = "Id Desc";
            pa.CurrPage = CurPage;
            pa.PageSize = PageSize;
            // A blank Condition adds no filter; rows come newest first by Id.
            pa.Condition = " ";

            // The variable name is reused from the admin page, but it holds a D_Musci.
            D_Musci dadmin = new D_Musci();

            IList list = dadmin.GetD_MusciList(pa);
            // These totals are read from the same instance after GetD_MusciList, so they must
            // follow that call.
            PageCount = dadmin.PageCount();
            TotalCount = dadmin.RecordCount();


            StringBuilder rowHtml = new StringBuilder();
            foreach (D_MusciEntity dentity in list)
            {
                rowHtml.Append("\n\t<tr onmousemove=\"this.style.backgroundColor = '#E4E4E4'\" onmouseout=\"this.style.backgroundColor = ''\">");
                rowHtml.Append("\n\t\t<td  style=\"width:10px;text-align:center\" align=\"center\"><input type=\"checkbox\" name=\"checkme\" value=\"" + dentity.Id + "\" onclick=\"game.checkdels(this)\" /></td>");
                rowHtml.Append("\n\t\t<td  style=\"width:20px;text-align:center\" align=\"center\">" + dentity.Id + "</td>");
                rowHtml.Append("\n\t\t<td>" + dentity.Title + "</td>");
                rowHtml.Append("\n\t\t<td>" + dentity.Singer + "</td>");
                rowHtml.Append("\n\t\t<td>" + dentity.FilePath + "</td>");
                rowHtml.Append("\n\t\t<td style=\"width:50px;text-align:center\"><a href=\"?action=edit&i=" + dentity.Id + "\" ><img src=\"themes/blue/edit.gif\" alt=\"修改此条\" title=\"修改此条\" /></a> <a onclick=\"javascript:if(!confirm('确认删除此条 ?')) return; else this.setAttribute('href','?action=del&i=" + dentity.Id + "');\" class=\"hand\"><img src=\"themes/blue/del.gif\" alt=\"删除此条\" title=\"删除此条\" /></a></td>");
                rowHtml.Append("</tr>");
            }
            Response.Write(rowHtml.ToString());
        }
        #endregion

        #region btnSubmit_Click
        /// <summary>
        /// btnSubmit_Click
        /// </summary>
        protected void btnSubmit_Click(object sender, System.EventArgs e)
        {
            D_MusciEntity dentity = new D_MusciEntity();
            dentity.Title = Utility.CheckStr(this.Title.Text);
            dentity.Singer =Utility.CheckStr(this.Singer.Text);
            // FilePath is taken exactly as typed, while Title and Singer go through CheckStr.
            dentity.FilePath =FilePath.Text;
            dentity.Id = Utility.CheckInt(Request["i"]);
            // Any action other than "edit" inserts a new entry.
            if (action == "edit")
            {
                if (new D_Musci().Update(dentity) > 0)
                    Response.Write("<script>alert(\"修改成功!\");location.href=\"?\";</script>");
                else
                    Response.Write("<script>alert(\"修改失败!\");location.href=\"?\";</script>");
            }
            else
            {
                if (new D_Musci().Insert(dentity) > 0)
                    Response.Write("<script>alert(\"添加成功!\");location.href=\"?\";</script>");
                else
                    Response.Write("<script>alert(\"添加失败!\");location.href=\"?\";</script>");
            }
            // The XML file is rebuilt after both insert and update, whether or not they succeeded.
            CreateXml();
        }
        #endregion

        #region 页显
        /// <summary>
        /// This reads the paging fields GetItemsList filled, so it must be called after the list.
        /// </summary>
        protected void PageView()
        {
            //文章列表页数控制
            ShowPages sp = new ShowPages();//实例分页类
            sp.CurPage = CurPage;//当前为第几页
            sp.PageCount = PageCount;//总共有多少页
            sp.PageSize = PageSize;//页显
            sp.TotalCount = TotalCount;//文章总数
            Response.Write(sp.ChinesePage());//转中文
        }
        #endregion
        /// <summary>
        /// 生成xml
        /// </summary>
        private void CreateXml()
        {
            // A fresh, empty Condition is passed here, unlike the Pagination object the paged list
            // uses.
            Condition con = new Condition();
            IList list = new D_Musci().GetD_MusciList(con);
            System.Xml.XmlTextWriter writer;
            // The path is mapped from the site root; the file is overwritten on every call and
            // written as UTF-8.
            writer = new System.Xml.XmlTextWriter(Server.MapPath("/FlashMusic/musiclist.xml"), System.Text.Encoding.UTF8);
            writer.WriteStartDocument();
            // The output is a root <msg> holding one <list title title_url="" singer> per entry,
            // each with a child <u u="FilePath"/>.
            writer.WriteStartElement("msg");
            foreach(D_MusciEntity dentity in list)
            {
                writer.WriteStartElement("list");
                writer.WriteAttributeString("title", dentity.Title);
                writer.WriteAttributeString("title_url", "");
                writer.WriteAttributeString("singer", dentity.Singer);

                writer.WriteStartElement("u");
                writer.WriteAttributeString("u", dentity.FilePath); 
                writer.WriteEndElement();
                writer.WriteEndElement();      
            }
            writer.WriteEndElement();
            writer.WriteEndDocument();
            // Close flushes the writer and releases the file for the next rebuild.
            writer.Close();
        }
    }
}
