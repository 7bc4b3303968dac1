/*
 * Tracks the signed-in administrator for the current web request and restores it from a cookie
 * when the session has none. The TorrolinAdmin property looks in request items, then session, then
 * falls back to an empty entity. CheckAdmin accepts a session entry as is. Otherwise it matches
 * the cookie's user name and token against the stored token, and on success it replaces the token
 * with one from NewTempPwd. It then rewrites the cookie and stores the administrator in request
 * items and session.
 */
using System;
using VelreBex.WebGame.Operation; 
namespace VelreBex.WebGame.Expand
{
    public class ValidDate
    {

        public static VelreBex.WebGame.Entity.D_AdminEntity TorrolinAdmin
        {
            get
            {
                System.Web.HttpContext context = System.Web.HttpContext.Current;
                // With no request context nothing is cached, and each read gets a new empty
                // entity.
                if (context == null) return new VelreBex.WebGame.Entity.D_AdminEntity();
                VelreBex.WebGame.Entity.D_AdminEntity admin = context.Items["TorrolinAdmin"] as VelreBex.WebGame.Entity.D_AdminEntity;
                if (admin == null && context.Session != null)
                {
                    admin = context.Session["TorrolinAdmin"] as VelreBex.WebGame.Entity.D_AdminEntity;
                }
                if (admin == null)
                {
                    admin = new VelreBex.WebGame.Entity.D_AdminEntity();
                }
                // The result, even an empty entity, is cached so later reads in the same request
                // skip the session lookup.
                context.Items["TorrolinAdmin"] = admin;
                return admin;
            }
            // The setter writes only request items, so the value lasts for the current request
            // unless the session is also set, as CheckAdmin does.
            set
            {
                System.Web.HttpContext context = System.Web.HttpContext.Current;
                if (context != null)
                {
                    context.Items["TorrolinAdmin"] = value;
                }
            }
        }

        public static bool CheckAdmin()
        {
            if (System.Web.HttpContext.Current.Session["TorrolinAdmin"] == null)
            {
                System.Web.HttpCookie cookie = System.Web.HttpContext.Current.Request.Cookies["TorrolinAdmin"];
                if (cookie == null) return false;
                VelreBex.WebGame.Entity.D_AdminEntity torrolinAdmin = new D_Admin().GetD_AdminEntity(System.Web.HttpUtility.UrlDecode(cookie["UserName"]));
                if (torrolinAdmin == null) return false;
                // The stored token is trimmed before comparison but the cookie value is not, so
                // any padding in the cookie makes the match fail.
                if (torrolinAdmin.TempPwd.Trim() != cookie["TempPwd"]) return false;

                // Because the token changes on every cookie login, an older copy of the cookie
                // stops matching afterwards.
                string tempPwd = NewTempPwd();
                torrolinAdmin.TempPwd = tempPwd;
                new D_Admin().UpdateTempPwd(torrolinAdmin);

                cookie.Values["UserName"] = System.Web.HttpUtility.UrlEncode(torrolinAdmin.UserName);
                cookie.Values["TempPwd"] = System.Web.HttpUtility.UrlEncode(tempPwd);
                // Expiry slides to one day after each successful cookie login.
                cookie.Expires = System.DateTime.Now.AddDays(1);
                cookie.Path = "/";
                System.Web.HttpContext.Current.Response.AppendCookie(cookie);

                TorrolinAdmin = torrolinAdmin;
                //写SESSION                          
                System.Web.HttpContext.Current.Session["TorrolinAdmin"] = torrolinAdmin;
                
                return true;
            }
            else
            {
                TorrolinAdmin = (VelreBex.WebGame.Entity.D_AdminEntity)System.Web.HttpContext.Current.Session["TorrolinAdmin"];
                return true;
            }
        }

        /// <summary>
        /// Each of 16 random bytes becomes two lowercase hex digits, for example 0x0A as "0a",
        /// giving a 32-character token.
        /// </summary>
        private static string NewTempPwd()
        {
            byte[] bytes = new byte[16];
            using (System.Security.Cryptography.RNGCryptoServiceProvider rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
            {
                rng.GetBytes(bytes);
            }
            System.Text.StringBuilder sb = new System.Text.StringBuilder(32);
            foreach (byte b in bytes)
            {
                sb.Append(b.ToString("x2"));
            }
            return sb.ToString();
        }
    }
}
