/*
 * Handles sign-in and sign-out for the management area. On submit it looks the admin up by name,
 * compares the MD5 of the typed password with the stored hash, and then issues a random one-login
 * token. That token is saved through UpdateTempPwd and also placed in a "TorrolinAdmin" cookie
 * alongside the user name. A request with action=logout clears that token when
 * ValidDate.CheckAdmin() succeeds, empties the session entry, expires the cookie, and redirects.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using VelreBex.WebGame.Entity;
using VelreBex.WebGame.Operation;
using VelreBex.Common;
using VelreBex.WebGame.Expand;
using VelreBex.Encrypt;



namespace VelreBex.WebGame.WebSite.manage
{
    /// <summary>
    /// 登录表单
    /// </summary>
    public class login : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;        
        protected System.Web.UI.WebControls.TextBox UserName;
        protected System.Web.UI.WebControls.TextBox UserPwd;
        protected System.Web.UI.WebControls.TextBox ValidCode;
        protected System.Web.UI.WebControls.Button btnSubmit;

        /// <summary>
        /// Read again on every load, postbacks included; the value "logout" sends the request into
        /// Logout.
        /// </summary>
        protected string action;

        #region Page_Load
        protected void Page_Load(object sender, System.EventArgs e)
        {
            this.Title = "网游网站智能管理系统 >> 后台管理操作系统  >> [ 样例工作室 Powered by VelreBex!NT 1.0 alpha (.Net Framework 2.x/3.x)  ? 2006-2007, Sample Studio ]";
            action = Utility.CheckStr(Request["action"]);
            // This runs before the IsPostBack check, so logout happens on GET and POST alike;
            // Logout ends in Response.Redirect, which ends the response, so the rest of Page_Load
            // does not run.
            if (action == "logout") Logout();
            if (!this.Page.IsPostBack)
            {
                // A false return from the client-side PageValid() cancels the submit before any
                // postback.
                this.btnSubmit.Attributes.Add("onclick", "return PageValid();");
            }
        }
        #endregion      

        #region 登陆实现
        /// <summary>
        /// 登陆实现
        /// </summary>
        protected void btnSubmit_Click(object sender, System.EventArgs e)
        {
            string username = Utility.CheckStr(UserName.Text);
            string userpwd = Utility.CheckStr(UserPwd.Text);
            // A null result means no admin with this name, and the method stops there.
            D_AdminEntity dentity = new D_Admin().GetD_AdminEntity(username);
            if (dentity == null)//无此用户
            {
                Response.Write("<script>alert(\"无此用户\");location.href=\"?\";</script>");
                return;
            }
            // The stored UserPwd must be the MD5 of the typed text, the same form admin.aspx
            // writes when it adds or edits an admin.
            userpwd = CryptCore.Md5(userpwd);
            if (dentity.UserPwd != userpwd)//密码错误
            {
                Response.Write("<script>alert(\"密码错误\");location.href=\"?\";</script>");
                return;
            }
            // Only Id and TempPwd are set on this fresh entity before it goes to UpdateTempPwd.
            D_AdminEntity tempentity = new D_AdminEntity();
            tempentity.Id = dentity.Id;
            // 16 bytes from the cryptographic RNG become 24 Base64 characters, and those are
            // MD5-hashed into the token; each login stores a new token in the database and the
            // cookie.
            byte[] rnd = new byte[16];
            using (System.Security.Cryptography.RNGCryptoServiceProvider rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
                rng.GetBytes(rnd);
            tempentity.TempPwd = CryptCore.Md5(Convert.ToBase64String(rnd));
            new D_Admin().UpdateTempPwd(tempentity);

            // The cookie holds the URL-encoded UserName and TempPwd, is visible site-wide through
            // path "/", and expires one day from now.
            HttpCookie aCookie = new HttpCookie("TorrolinAdmin");
            aCookie.Values["UserName"] = HttpUtility.UrlEncode(username);
            aCookie.Values["TempPwd"] = HttpUtility.UrlEncode(tempentity.TempPwd);
            aCookie.Expires = DateTime.Now.AddDays(1);
            aCookie.Path = "/";
            Response.AppendCookie(aCookie);
            // The full entity is kept here; Logout later reads its Id from the same place.
            ValidDate.TorrolinAdmin = dentity;
           
            // Navigation goes through a written script (alert, then location.href), not a server
            // redirect.
            Response.Write("<script>alert(\"登录成功\");location.href=\"default.aspx\";</script>");
        }
        #endregion

        #region 退出实现
        /// <summary>
        /// 退出实现
        /// </summary>
        private void Logout()
        {
            // The stored token is blanked only when CheckAdmin reports a signed-in admin;
            // otherwise only the session and cookie are cleared.
            if (ValidDate.CheckAdmin())
            {
                D_AdminEntity tempentity = new D_AdminEntity();
                tempentity.Id = ValidDate.TorrolinAdmin.Id;
                tempentity.TempPwd = "";
                new D_Admin().UpdateTempPwd(tempentity);
            }
            // This runs whether or not the check above passed.
            Session["TorrolinAdmin"] = null;
            //清空cookie
            HttpCookie aCookie = new HttpCookie("TorrolinAdmin");
            // A past expiry date tells the browser to drop the cookie.
            aCookie.Expires = DateTime.Now.AddDays(-1);
            Response.Cookies.Add(aCookie);
            string urls = Utility.CheckStr(Request["r"]);
            Uri uri;
            //只转向本站地址
            if (urls != "" && Uri.TryCreate(Request.Url, urls, out uri) && uri.Authority == Request.Url.Authority)
                Response.Redirect(urls);
            else
                Response.Redirect("default.aspx");
            return;
        }
        #endregion
    }
}
