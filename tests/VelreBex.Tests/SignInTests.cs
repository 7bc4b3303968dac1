/*
 * Signs administrators in and out of the manage area over HTTP. NewAdmin stores a fresh admin
 * whose password is kept as CryptCore.Md5 of the plain text. SignIn fetches the login page before
 * posting so the form's hidden fields come along. A successful sign-in stores a 32-character token
 * in TempPwd, and signing out clears it; a wrong password leaves it empty. FollowLinks checks that
 * links on the shell and help pages open pages titled as expected.
 */
using System.Collections.Generic;
using System.Linq;
using VelreBex.Encrypt;
using VelreBex.WebGame.Entity;
using VelreBex.WebGame.Operation;
using Xunit;

namespace VelreBex.Tests
{
    public class SignInTests
    {
        static string NewAdmin(string password)
        {
            string name = Site.Marker();
            new D_Admin().Insert(new D_AdminEntity { UserName = name, UserPwd = CryptCore.Md5(password), UserPower = true, LastIp = "" });
            return name;
        }

        static string SignIn(Site site, string name, string password)
        {
            site.Get("/manage/login.aspx");
            return site.PostBack("/manage/login.aspx", "btnSubmit", new Dictionary<string, string> { { "UserName", name }, { "UserPwd", password }, { "ValidCode", "" } });
        }

        /// <summary>Each link (href, the text of the title of the page it opens) is on the page and opens that page, from /manage/.</summary>
        static void FollowLinks(Site site, string page, Dictionary<string, string> links)
        {
            foreach (var link in links)
            {
                Assert.Contains("href=\"" + link.Key + "\"", page);
                // Relative links are resolved against /manage/ as a browser would. "admin.aspx"
                // opens /manage/admin.aspx, while "/Torrolin.Uploader/parameter.aspx" stays
                // rooted, and PathAndQuery keeps queries such as ?t=news.
                string opened = site.Get(new System.Uri(new System.Uri(Site.Root + "/manage/"), link.Key).PathAndQuery);
                Assert.Equal(System.Net.HttpStatusCode.OK, site.Last.StatusCode);
                // Any text may come before the expected words in the title.
                Assert.Matches("<title>[^<]*" + link.Value, opened);
            }
        }

        [Fact]
        public void AnAdministratorSignsInSeesTheShellAndSignsOut()
        {
            string name = NewAdmin("secret");
            Site site = new Site();
            Assert.Contains("登录成功", SignIn(site, name, "secret"));
            string token = new D_Admin().GetD_AdminEntity(name).TempPwd;
            Assert.Equal(32, token.Length);

            string shell = site.Get("/manage/default.aspx");
            Assert.Contains("TorrolinMain", shell);
            Assert.Contains("AdminLogout()", shell);
            Assert.DoesNotContain("您未登录", shell);
            FollowLinks(site, shell, new Dictionary<string, string> {
                { "configure.aspx", "网站设置" }, { "/Torrolin.Uploader/parameter.aspx", "Upload.Parameter" }, { "ads.aspx", "广告管理" },
                { "Category.aspx?t=news", "分类管理" }, { "Category.aspx?t=news&action=add", "分类管理" }, { "admin.aspx", "管理员管理" },
                { "admin.aspx?action=add", "管理员管理" }, { "message.aspx", "留言管理" }, { "help.aspx", "帮助" }, { "skin.html", "换皮肤" } });
            var help = new Dictionary<string, string> { { "admin.aspx", "管理员管理" }, { "ads.aspx", "广告管理" }, { "configure.aspx", "网站设置" },
                { "message.aspx", "留言管理" }, { "messages.aspx", "查看回复" }, { "service.aspx", "客服管理" }, { "music.aspx", "音乐管理" }, { "createhtml.aspx", "生成静态页面" } };
            // The help page must link the category page once for each of these seven types.
            foreach (string type in new[] { "map", "monster", "property", "blackart", "news", "ula", "pic" })
                help.Add("Category.aspx?t=" + type, "分类管理");
            FollowLinks(site, site.Get("/manage/help.aspx"), help);

            site.Get("/manage/login.aspx?action=logout");
            // r leads back only to this site
            site.Get("/manage/login.aspx?action=logout&r=" + System.Uri.EscapeDataString("http://localhost:8080/aspx/map.aspx"));
            Assert.Equal(Site.Root + "/manage/default.aspx", site.Last.RequestMessage.RequestUri.ToString());
            // Signing out clears the stored token.
            Assert.Equal("", new D_Admin().GetD_AdminEntity(name).TempPwd);
            shell = site.Get("/manage/default.aspx");
            Assert.Contains("您未登录", shell);
            Assert.DoesNotContain("TorrolinMain", shell);
        }

        [Fact]
        public void UnknownUsersAndWrongPasswordsAreTurnedAway()
        {
            string name = NewAdmin("secret");
            Assert.Contains("无此用户", SignIn(new Site(), name + "x", "secret"));
            Site site = new Site();
            Assert.Contains("密码错误", SignIn(site, name, "wrong"));
            // A wrong password stores no token, and the shell then shows the not-signed-in
            // message.
            Assert.Equal("", new D_Admin().GetD_AdminEntity(name).TempPwd);
            Assert.Contains("您未登录", site.Get("/manage/default.aspx"));
        }

        [Fact]
        public void TheShellWantsAValidSignInCookie()
        {
            string name = NewAdmin("secret");
            Site forged = new Site();
            // A cookie with the right user name but a guessed TempPwd must not open the shell, so
            // a name alone is not enough.
            forged.Cookies.Add(new System.Uri(Site.Root), new System.Net.Cookie("TorrolinAdmin", "UserName=" + name + "&TempPwd=guess", "/"));
            Assert.DoesNotContain("TorrolinMain", forged.Get("/manage/default.aspx"));

            Site site = new Site();
            SignIn(site, name, "secret");
            Site other = new Site();
            // Copying the real sign-in cookies into a fresh client opens the shell, so the cookies
            // alone carry the sign-in.
            foreach (System.Net.Cookie cookie in site.Cookies.GetCookies(new System.Uri(Site.Root)))
                other.Cookies.Add(new System.Uri(Site.Root), cookie);
            Assert.Contains("TorrolinMain", other.Get("/manage/default.aspx"));
        }

        [Fact]
        public void TheValidationCodeIsAnImage()
        {
            Site site = new Site();
            site.Get("/aspx/validcode.aspx");
            Assert.Equal("image/png", site.Last.Content.Headers.ContentType.MediaType);
            byte[] png = site.Last.Content.ReadAsByteArrayAsync().Result;
            // The body must start with the first four bytes of the PNG signature.
            Assert.Equal(new byte[] { 0x89, 0x50, 0x4E, 0x47 }, png.Take(4).ToArray());
            // The drawn code is also set as a four-digit cookie named ValidCode.
            Assert.Matches("^[0-9]{4}$", site.Cookies.GetCookies(new System.Uri(Site.Root))["ValidCode"].Value);
        }
    }
}
