/*
 * Entry page of the administration area. Page_Load sets the window title and, when
 * ValidDate.CheckAdmin reports no signed-in administrator, writes a script that alerts and sends
 * the browser to login.aspx. Manage writes a complete standalone XHTML document. It contains a
 * header with a row of section tabs, a left menu of nine lists (LeftMenu0 to LeftMenu8, only the
 * first visible), and a content area whose iframe named editFrame is the target of every menu
 * link. The inline handlers AdminLogout and VelreBexManage.s are expected from /include/manage.js,
 * the only script this markup loads.
 */
using System;
using System.Text;
using VelreBex.Common;
using VelreBex.IO;
using VelreBex.WebGame.Expand;

namespace VelreBex.WebGame.Web.manage
{
    public class _default : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected void Page_Load(object sender, EventArgs e)
        {
            // The title is set on every request, including one that is then sent to the login
            // page.
            Title = "网游网站智能管理系统 >> 后台管理操作系统  >> [ 青松工作室 Powered by VelreBex!NT 2.0 beta (.Net Framework 2.x/3.x)  ? 2006-2008, Velnerel Software ]";
            if (!ValidDate.CheckAdmin())
            {
                Response.Write("<script>alert(\"您未登录,不能执行此操作,点击确定转向登录界面!\");location.href=\"login.aspx\";</script>");

            }

        }
        /// <summary>
        /// Builds the whole document in one StringBuilder and writes it in one call, so its output
        /// is a full html page with doctype and head, not a fragment.
        /// </summary>
        protected  void Manage()
        {
           
            StringBuilder html = new StringBuilder();
            html.Append("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">");
            html.Append("<html xmlns=\"http://www.w3.org/1999/xhtml\" >");
            html.Append("<head >");
            html.Append("<title>VelneRel SoftWare Management Center -- Software Development, WebSite Development ,Xhtml ,CSS,W3C WebSite Structure,SEO Optimization [ C#.NET 2.0,Sql Database/Access]</title>");
            html.Append("<meta name=\"description\" content=\"WebSite,Software,Xhtml,CSS,W3C,C#.NET,Database\" />");
            html.Append("<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />");
            html.Append("<meta name=\"keywords\" content=\"WebSite,Software,Xhtml,CSS,W3C,C#.NET,Database\" />");
            html.Append("<meta name=\"Author\" content=\"TORROLIN\" />");
            html.Append("<meta name=\"Copyright\" content=\"www.studio.example，青松工作室\" />");
	        // The id manageStyle gives the theme stylesheet a handle that script can find. red.css
	        // is the theme applied at first.
	        html.Append("<link href=\"themes/red.css\" rel=\"stylesheet\" type=\"text/css\" id=\"manageStyle\" />"); 
            html.Append("</head>");
            html.Append("<body>");
	        // The header uses left, center and right divs; the outer two are empty and only the
	        // center holds content.
	        html.Append("<div id=\"TorrolinHeader\">");
		    html.Append("<div class=\"left\"></div>");
		    html.Append("<div class=\"center\">");
			   
			html.Append("<div class=\"logo\"></div>");
			html.Append("<div class=\"info\">");
			// AdminUserInfo is written empty; nothing in this method fills it.
			html.Append("<span id=\"AdminUserInfo\"></span>|");
			html.Append("<span><a href=\"/manage/default.aspx\">返回首页</a></span>|");
			html.Append("<span><a href=\"help.aspx\">帮助</a></span>|");
			// Logout is an onclick on a span, not a link, so it does nothing unless AdminLogout is
			// available from the loaded script.
			html.Append("<span onclick=\"AdminLogout();\">退出登录</span>|");
			// The skin link opens skin.html in editFrame, the same page the frame loads at first.
			html.Append("<span><a href=\"skin.html\" target=\"editFrame\"><img src=\"themes/spring/skin.gif\" alt=\"Change Website Themes\" title=\"Change Website Themes\" /> 换皮肤</a></span>"); 
            html.Append("</div>");
	        html.Append("<div class=\"fclear\"></div>");
            // There are nine tabs and nine menu lists. The first tab carries class Here, and
            // LeftMenu0 is the only list without display:none. Keep the counts and order of tabs
            // and lists in step when adding either.
            html.Append("<ul id=\"MarketNav\">");
	        html.Append("<li class=\"Here\"><a href=\"javascript:void(0)\">系统设置</a></li>");
	        html.Append("<li><a href=\"javascript:void(0)\">商品管理</a></li>");
            html.Append("<li><a href=\"javascript:void(0)\">商品属性</a></li>");
	        html.Append("<li><a href=\"javascript:void(0)\">订单管理</a></li>");
	        html.Append("<li><a href=\"javascript:void(0)\">新闻管理</a></li>");
            html.Append("<li><a href=\"javascript:void(0)\">会员管理</a></li>");
            html.Append("<li><a href=\"javascript:void(0)\">企业设置</a></li>");
            html.Append("<li><a href=\"javascript:void(0)\">留言管理</a></li>");
            html.Append("<li><a href=\"javascript:void(0)\">报表统计</a></li>");
            html.Append("</ul>");
            html.Append("<div class=\"fclear\"></div>");
	        html.Append("<div class=\"ad\">Efficient Tools For Help Enterprise Development ( Software Development, WebSite Development )</div>");
        html.Append("</div>");
        html.Append("<div class=\"right\"></div>");
        html.Append("</div>");
        html.Append("<div id=\"TorrolinMain\">");
	    html.Append("<div id=\"MainLeft\"></div>");
	    html.Append("<div id=\"MainCenter\">");
		 // Navigation wraps the quick menu: a three-part title bar followed by NavigationContent,
		 // which holds all nine lists.
		 html.Append("<div id=\"Navigation\">");
		 html.Append("<div class=\"title\">");
		 html.Append("<div class=\"l\"></div>");
		 html.Append("<div class=\"c\">Quick Navigation</div>");
		 html.Append("<div class=\"r\"></div>");
		 html.Append("</div>");
		html.Append("<div id=\"NavigationContent\">");
		html.Append("<div id=\"QuickTreeView\">");
		html.Append("<ul id=\"LeftMenu0\">");
		// configure.aspx is the form in this folder that edits configuration record 1.
		html.Append("<li><a href=\"configure.aspx\" title=\"系统参数设置\" target=\"editFrame\">系统参数设置</a></li>");
		// This entry leaves the manage folder through an absolute path to an uploader page.
		html.Append("<li><a href=\"/Torrolin.Uploader/parameter.aspx\" title=\"上传参数设置\" target=\"editFrame\">上传参数设置</a></li>");
		// Entries using javascript:void(0) keep the target attribute but load nothing into the
		// frame.
		html.Append("<li><a href=\"javascript:void(0);\" title=\"会员注册协议\" target=\"editFrame\">会员注册协议</a></li>");
		html.Append("<li><a href=\"javascript:void(0);\" title=\"购物折扣设置\" target=\"editFrame\">购物折扣设置</a></li>");
		html.Append("<li><a href=\"PayType/OnlinePay.aspx\" title=\"在线支付设置\" target=\"editFrame\">在线支付设置</a></li>");
		html.Append("<li><a href=\"Links/Links.aspx\" title=\"友情连接管理\" target=\"editFrame\">友情连接管理</a></li>");
		html.Append("<li><a href=\"ads.aspx\" title=\"网站广告设置\" target=\"editFrame\">网站广告设置</a></li>");
		html.Append("<li><a href=\"PayType/Bank.aspx\" title=\"汇款方式设置\" target=\"editFrame\">汇款方式设置</a></li>");
		html.Append("<li><a href=\"Property/Logistics.aspx\" title=\"配送方式设置\" target=\"editFrame\">配送方式设置</a></li>");
		html.Append("<li><a href=\"Property/Color.aspx\" title=\"购物帮助管理\" target=\"editFrame\">购物帮助管理</a></li>");
		html.Append("</ul>");
		// The remaining lists start hidden. The Product entries pass action values add, Under and
		// Invent to the same page.
		html.Append("<ul id=\"LeftMenu1\" style=\"display:none;\">");
		 html.Append("<li><a href=\"Product/Product.aspx\" title=\"产品列表\" target=\"editFrame\">产品列表</a></li>");
		 html.Append("<li><a href=\"Product/Product.aspx?action=add\" title=\"添加产品\" target=\"editFrame\">添加产品</a></li>");
		 html.Append("<li><a href=\"Product/Product.aspx?action=Under\" title=\"下架产品\" target=\"editFrame\">下架产品</a></li>");
		 html.Append("<li><a href=\"Product/Product.aspx?action=Invent\" title=\"库存预警\" target=\"editFrame\">库存预警</a></li>");
		 html.Append("</ul>");
		html.Append("<ul id=\"LeftMenu2\" style=\"display:none;\">");
		 html.Append("<li><a href=\"Property/Vendor.aspx\" title=\"供应商管理\" target=\"editFrame\">供应商管理</a></li>");
		 html.Append("<li><a href=\"Property/Brands.aspx\" title=\"商品品牌管理\" target=\"editFrame\">商品品牌管理</a></li>");
		 html.Append("<li><a href=\"Property/Color.aspx\" title=\"产品颜色管理\" target=\"editFrame\">产品颜色管理</a></li>");
		 html.Append("<li><a href=\"Property/Size.aspx\" title=\"产品尺码管理\" target=\"editFrame\">产品尺码管理</a></li>");
		 html.Append("<li><a href=\"Property/Crowd.aspx\" title=\"适合人群管理\" target=\"editFrame\">适合人群管理</a></li>");
		 html.Append("<li><a href=\"Property/Efficacy.aspx\" title=\"产品功效管理\" target=\"editFrame\">产品功效管理</a></li>");
		 html.Append("<li><a href=\"Property/Origin.aspx\" title=\"产品产地管理\" target=\"editFrame\">产品产地管理</a></li>");
		 html.Append("<li><a href=\"Property/Tags.aspx\" title=\"产品标签管理\" target=\"editFrame\">产品标签管理</a></li>");
		 html.Append("<li><a href=\"Product/TreeView.aspx\" title=\"产品分类管理\" target=\"editFrame\">产品分类管理</a></li>");
		 html.Append("<li><a href=\"Product/TreeView.aspx?action=add\" title=\"添加产品分类\" target=\"editFrame\">添加产品分类</a></li>");
		 html.Append("</ul>");
		html.Append("<ul id=\"LeftMenu3\" style=\"display:none;\">");
		 html.Append("<li><a href=\"Property/Vendor.aspx\" title=\"订单管理\" target=\"editFrame\">订单管理</a></li>");
		 html.Append("</ul>");
		html.Append("<ul id=\"LeftMenu4\" style=\"display:none;\">");
		 html.Append("<li><a href=\"Category.aspx?t=news\" title=\"分类管理\" target=\"editFrame\">分类管理</a></li>");
		 html.Append("<li><a href=\"Category.aspx?t=news&action=add\" title=\"添加分类\" target=\"editFrame\">添加分类</a></li>");
		 html.Append("<li><a href=\"Article/Article.aspx\" title=\"新闻管理\" target=\"editFrame\">新闻管理</a></li>");
		 html.Append("<li><a href=\"Article/Article.aspx?action=add\" title=\"添加新闻\" target=\"editFrame\">添加新闻</a></li>");
		 html.Append("</ul>");
		html.Append("<ul id=\"LeftMenu5\" style=\"display:none;\">");
		 html.Append("<li><a href=\"admin.aspx\" title=\"管理员管理\" target=\"editFrame\">管理员管理</a></li>");
		 html.Append("<li><a href=\"admin.aspx?action=add\" title=\"添加管理员\" target=\"editFrame\">添加管理员</a></li>");
		 html.Append("<li><a href=\"Article/Article.aspx\" title=\"新闻管理\" target=\"editFrame\">新闻管理</a></li>");
		 html.Append("<li><a href=\"Article/Article.aspx?action=add\" title=\"添加新闻\" target=\"editFrame\">添加新闻</a></li>");
		 html.Append("</ul>"); 
		html.Append("<ul id=\"LeftMenu6\" style=\"display:none;\">");
		// company.aspx receives i from 1 to 8, one value per entry in this list.
		html.Append("<li><a href=\"company/company.aspx?i=1\" title=\"企业简介\" target=\"editFrame\">企业简介</a></li>");
		html.Append("<li><a href=\"company/company.aspx?i=2\" title=\"联系我们\" target=\"editFrame\">联系我们</a></li>");
		html.Append("<li><a href=\"company/company.aspx?i=3\" title=\"售后服务\" target=\"editFrame\">售后服务</a></li>");
		html.Append("<li><a href=\"company/company.aspx?i=4\" title=\"交易安全\" target=\"editFrame\">交易安全</a></li>");
		html.Append("<li><a href=\"company/company.aspx?i=5\" title=\"发货运输\" target=\"editFrame\">发货运输</a></li>");
		html.Append("<li><a href=\"company/company.aspx?i=6\" title=\"付款方式\" target=\"editFrame\">付款方式</a></li>");
		html.Append("<li><a href=\"company/company.aspx?i=7\" title=\"积分奖励\" target=\"editFrame\">积分奖励</a></li>");
		html.Append("<li><a href=\"company/company.aspx?i=8\" title=\"购物流程\" target=\"editFrame\">购物流程</a></li>");
		html.Append("</ul>");
        // The last two lists hold one entry each: message.aspx, the paged message list in this
        // folder, and admin/default.aspx in a subfolder.
        html.Append("<ul id=\"LeftMenu7\" style=\"display:none;\">");
		 html.Append("<li><a href=\"message.aspx\" title=\"留言管理\" target=\"editFrame\">留言管理</a></li>");
		 html.Append("</ul>");
		html.Append("<ul id=\"LeftMenu8\" style=\"display:none;\">");
		 html.Append("<li><a href=\"admin/default.aspx\" title=\"报表统计\" target=\"editFrame\">报表统计</a></li>");
		 html.Append("</ul>");
		html.Append("</div>");
		html.Append("</div>");
		html.Append("</div>");
        // MenuOpen passes itself to VelreBexManage.s. Its title and class Close describe the state
        // while the left menu is open.
        html.Append("<div id=\"MenuOpen\" onclick=\"VelreBexManage.s(this)\" title=\"close leftmenu\" class=\"Close\"></div>");
	    // Containers holds a title bar with QuickTitle and an empty ChildMenu list above the
	    // iframe; this method fills neither.
	    html.Append("<div id=\"Containers\">");
		html.Append("<div class=\"title\">");
		html.Append("<div class=\"l\"></div>");
		html.Append("<div class=\"z\">");
		html.Append("<span id=\"QuickTitle\">please click below picture to change this style for your love</span>");
		html.Append("<ul id=\"ChildMenu\">");
		html.Append("</ul>");
		html.Append("</div>");
		html.Append("</div>");
		// editFrame is the name every menu target points at, and it first shows skin.html,
		// matching the QuickTitle prompt above.
		html.Append("<div id=\"ContainersContent\"><iframe frameborder=\"0\" src=\"skin.html\" name=\"editFrame\" id=\"editFrame\"></iframe></div>");
	    html.Append("</div>");
        html.Append("</div>");
	    html.Append("<div id=\"MainRight\"></div>");
        html.Append("</div>");
	    html.Append("<div id=\"TorrolinFooter\">");
		html.Append("<div class=\"left\"></div>");
		// The footer's site links also target editFrame, so they open inside the content frame
		// rather than replacing the management page.
		html.Append("<div class=\"center\">Torrolin!NT (.Net Framework 2.x/3.x) @ 2007-2008 <a href=\"http://www.studio.example\" target=\"editFrame\" title=\"Browser VelneRel WebSite\">Velnerel Software</a> <a href=\"http://www.qq.com\" target=\"_blank\" title=\"What's QQ ? Click To Browser Tencent WebSite\">Tencent QQ</a>: <a target=\"blank\" href=\"tencent://message/?uin=100000&Site=VelneRel SoftWare&Menu=yes\" title=\"Contact With QQ\">100000</a> <a href=\"http://www.msn.com\" title=\"What's MSN ? Click To Browser MSN WebSite\" target=\"_blank\" >MSN:</a><a href='msnim:chat?contact=contact@studio.example' title=\"Contact With MSN\">contact@studio.example</a> <a href=\"http://www.studio.example\" target=\"editFrame\" title=\"Browser VelneRel WebSite\">www.studio.example</a></div>");
		html.Append("<div class=\"right\"></div>");
	    html.Append("</div>");
		// The script tag comes after all markup, so when it runs the menus, MenuOpen and editFrame
		// already exist in the document.
		html.Append("<script type=\"text/javascript\" src=\"/include/manage.js\"></script>");
        html.Append("</body>");
        html.Append("</html>");
        Response.Write(html.ToString());
        }

    }

}
