/*
 * Builds an HTML pager from CurPage, PageCount, PageSize and TotalCount, which the caller sets
 * before calling ChinesePage. It writes the totals, then first and previous links once past page
 * 1, a window of up to ten page numbers, and next and last links before the final page. Every link
 * comes from Url, which copies the current request's query string and sets only the page number.
 */
using System.Text;
using System.Web;

namespace VelreBex.Pagination
{
    /// <summary>
    /// 后台列表下方的分页导航，链接只改 page= 参数，保留当前地址的其它参数
    /// </summary>
    public class ShowPages
    {
        public int CurPage = 1;
        public int PageCount = 0;
        public int PageSize = 10;
        public int TotalCount = 0;

        /// <summary>
        /// 中文分页：共几条、每页几条、第几页，然后首页、上一页、页码、下一页、尾页
        /// </summary>
        public string ChinesePage()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<div class=\"pages\">共 " + TotalCount + " 条 每页 " + PageSize + " 条 第 " + CurPage + "/" + PageCount + " 页 ");
            if (CurPage > 1)
                sb.Append("<a href=\"" + Url(1) + "\">首页</a> <a href=\"" + Url(CurPage - 1) + "\">上一页</a> ");
            // The window starts four back and spans ten numbers, cut at PageCount. CurPage 7 of 20
            // shows 3–12, CurPage 2 shows 1–10, and CurPage 20 of 20 shows only 16–20. PageCount 0
            // shows no numbers.
            int first = CurPage - 4 < 1 ? 1 : CurPage - 4;
            int last = first + 9 > PageCount ? PageCount : first + 9;
            for (int i = first; i <= last; i++)
                sb.Append(i == CurPage ? "<b>" + i + "</b> " : "<a href=\"" + Url(i) + "\">" + i + "</a> ");
            if (CurPage < PageCount)
                sb.Append("<a href=\"" + Url(CurPage + 1) + "\">下一页</a> <a href=\"" + Url(PageCount) + "\">尾页</a>");
            sb.Append("</div>");
            return sb.ToString();
        }

        private static string Url(int page)
        {
            StringBuilder sb = new StringBuilder("?");
            if (HttpContext.Current != null)
            {
                System.Collections.Specialized.NameValueCollection query = HttpContext.Current.Request.QueryString;
                foreach (string key in query.AllKeys)
                    if (key != null && key != "page")
                        sb.Append(HttpUtility.UrlEncode(key) + "=" + HttpUtility.UrlEncode(query[key]) + "&amp;");
            }
            return sb.Append("page=" + page).ToString();
        }
    }
}
