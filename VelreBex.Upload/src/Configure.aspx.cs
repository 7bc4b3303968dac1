/*
 * Code-behind for a settings page that edits upload options held in one application-wide Parameter
 * object. On first load, bind copies the stored object into the form. On submit, btnSubmit_Click
 * reads the form back through CheckInt and CheckStr, builds a new Parameter and replaces the
 * stored one. It then writes a script that shows the result and loads parameter.aspx. The
 * application entry is the only state kept between requests, so all visitors share the last
 * submitted values.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace VelreBex.Upload
{
    public partial class Configure : System.Web.UI.Page
    {
        protected override void OnLoad(EventArgs e)
        {
            // Header meta controls are added in code and are not kept between requests, so they
            // are added again on every load, postbacks included.
            metas();
            // Binding only on the first load matters because OnLoad runs before the click handler;
            // rebinding on a postback would overwrite the user's input with the stored values.
            if (!this.Page.IsPostBack) bind();
        }
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            Parameter p = new Parameter();
            try
            {
                // Only a selected value of "1" turns shrinking on; "0" or any value that fails to
                // parse gives false.
                p.ShrinkImageFacture = CheckInt(Thumbnail.SelectedValue) == 1;
                p.ShrinkHeight = CheckInt(ThumbHeight.Text);
                p.ShrinkWidth = CheckInt(ThumbWidth.Text);
                p.FileSavePath = CheckStr(SavePath.Text);
                p.FontString = CheckStr(WaterString.Text);
                p.ImageString = CheckStr(WaterUrl.Text);
                // This flag is set to true whatever the form holds.
                p.SourceImageReserved = true;
                // Replaces the whole stored object for every user; bind reads it back under the
                // same key.
                HttpContext.Current.Application["TorrolinUploder"] = p;
            }
            catch
            {
                Response.Write("<script type=\"text/javascript\">alert(\"提交失败！\");location.href=\"parameter.aspx\";</script>");
                return;
            }
            // Response.Write puts this script ahead of the page output, so the browser shows the
            // alert and then navigates away.
            Response.Write("<script type=\"text/javascript\">alert(\"提交成功！\");location.href=\"parameter.aspx\";</script>");
        }
        private void bind()
        {
            Parameter p;

            // When nothing is stored yet, the controls keep the defaults from the markup.
            if (Application["TorrolinUploder"] != null)
            {
                p = (Parameter)Application["TorrolinUploder"];

                Thumbnail.SelectedValue = p.ShrinkImageFacture ? "1" : "0";
                ThumbHeight.Text = p.ShrinkHeight.ToString();
                ThumbWidth.Text = p.ShrinkWidth.ToString();
                SavePath.Text = p.FileSavePath;
                WaterString.Text = p.FontString;
                WaterUrl.Text = p.ImageString;

            }
        }
        private void metas()
        {
            Page.Title = "VelreBex.Uploder.Upload.Parameter.Update | Powered by Torrolin!NT QQ:000000 | MSN: contact@vendor.example | http://www.vendor.example";
            // The button posts back only when the client-side PageValid does not return false.
            btnSubmit.Attributes.Add("onclick", "return PageValid();");
            //add meta
            HtmlMeta mContentType = new HtmlMeta();
            mContentType.HttpEquiv = "Content-Type";
            mContentType.Content = "text/html; charset=utf-8";
            Page.Header.Controls.Add(mContentType);

            HtmlMeta mDescription = new HtmlMeta();
            mDescription.Name = "Description";
            mDescription.Content = ".NET 2.0 Structure, more secure, more efficient,W3C WebSite Structure,to be Beautiful and faster,SEO Optimization, allow more people to see you";
            Page.Header.Controls.Add(mDescription);

            HtmlMeta mAuthor = new HtmlMeta();
            mAuthor.Name = "Author";
            mAuthor.Content = "Torrolin [contact@vendor.example] | QQ:000000";
            Page.Header.Controls.Add(mAuthor);

            HtmlMeta mCopyright = new HtmlMeta();
            mCopyright.Name = "Copyright";
            mCopyright.Content = "VelneRel SoftWare | QQ:000000 | http://www.vendor.example";
            Page.Header.Controls.Add(mCopyright);


            HtmlMeta mGenerator = new HtmlMeta();
            mGenerator.Name = "Generator";
            mGenerator.Content = "Torrolin!NT asp.net 2.0 ,Microsoft SQL Server 2000";
            Page.Header.Controls.Add(mGenerator);

            HtmlMeta mKeyWords = new HtmlMeta();
            mKeyWords.Name = "keywords";
            mKeyWords.Content = "asp.net 2.0 ,Microsoft SQL Server 2000,W3C WebSite Structure";
            Page.Header.Controls.Add(mKeyWords);
        }


        /// <summary>
        /// 检查传入的字符串返回有效字符
        /// </summary>
        /// <param name="v">字符串</param>
        /// <returns></returns>
        private static string CheckStr(string v)
        {
            if (v == null || v == "")
            {
                return "";
            }
            else
            {

                // Trims, then encodes the angle brackets, strips pipes and encodes apostrophes.
                // For example, " <b>a|b's " becomes "&lt;b&gt;ab&#39;s".
                v = v.Trim();
                v = v.Replace(">", "&gt;");
                v = v.Replace("<", "&lt;");
                v = v.Replace("|", "");
                v = v.Replace("||", "");
                v = v.Replace("|||", "");
                v = v.Replace("'", "&#39;");

                return v;
            }
        }
        /// <summary>
        /// 检查传入的有效数字或0
        /// </summary>
        /// <param name="v"></param>
        /// <returns>处理结果数字</returns>
        private static int CheckInt(string v)
        {
            // Text that does not fit an Int32 gives 0. For example, "abc" or "99999999999" become
            // 0, while "12" becomes 12.
            if (v == null || v == "" || !IsNumeric(v)) return 0;
            return Convert.ToInt32(v);
        }

        /// <summary>
        /// 验证类型是否为数值
        /// </summary>
        /// <param name="v"></param>
        /// <returns>bool</returns>
        private static bool IsNumeric(string v)
        {
            try
            {
                // The parse result is thrown away; only whether it throws decides the answer.
                Convert.ToInt32(v);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
