/*
 * Drives the back-office pages through Site, loading each form with a GET and then posting it back
 * with chosen fields, as a browser would. After each page action the tests read the affected rows
 * through the Operation classes to confirm the database changed. The add, edit, list, switch and
 * delete actions are checked for administrators, categories, settings, messages, service contacts
 * and songs. Each test takes a marker from Site.Marker and puts it in the names it creates, then
 * finds its own rows by that marker among whatever else the database holds.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using VelreBex.Pagination;
using VelreBex.WebGame.Entity;
using VelreBex.WebGame.Operation;
using Xunit;

namespace VelreBex.Tests
{
    /// <summary>The back-office pages over HTTP, posting back as a browser does.</summary>
    public class BackOfficeTests
    {
        /// <summary>Opens the form at path and submits it with the fields given.</summary>
        static string Submit(Site site, string path, Dictionary<string, string> fields)
        {
            // The GET comes first so that PostBack has the page's current form to post against;
            // posting without loading the page first would leave it nothing to build the request
            // from.
            site.Get(path);
            return site.PostBack(path, "btnSubmit", fields);
        }

        [Fact]
        public void AdministratorsAreAddedListedEditedSwitchedAndDeleted()
        {
            Site site = new Site();
            string name = Site.Marker();
            Assert.Contains("添加成功", Submit(site, "/manage/admin.aspx?action=add", new Dictionary<string, string> {
                { "UserName", name }, { "UserPwd", "one" }, { "Confirm", "one" }, { "UserPower", "1" } }));
            D_AdminEntity admin = new D_Admin().GetD_AdminEntity(name);
            Assert.True(admin.UserPower);
            Assert.Equal(VelreBex.Encrypt.CryptCore.Md5("one"), admin.UserPwd);
            // Six more administrators are named after the marker with the suffixes 0 to 5, which
            // is enough to push the first one off the list's opening page.
            for (int i = 0; i < 6; i++)
                new D_Admin().Insert(new D_AdminEntity { UserName = name + i, UserPwd = "", LastIp = "" });

            // Page one is expected to show the newest row (name5) and not the first one added, so
            // the list must put later rows first; the pager must then offer a bare "?page=2" link.
            string first = site.Get("/manage/admin.aspx");
            Assert.Contains(">" + name + "5<", first);
            Assert.DoesNotContain(">" + name + "<", first);
            Assert.Contains("href=\"?page=2\"", first);
            Assert.Contains(">" + name + "<", site.Get("/manage/admin.aspx?page=2"));

            Assert.Contains("修改成功", Submit(site, "/manage/admin.aspx?action=edit&i=" + admin.Id, new Dictionary<string, string> {
                { "UserPwd", "two" }, { "Confirm", "two" }, { "UserPower", "0" } }));
            admin = new D_Admin().GetD_AdminEntity(admin.Id);
            Assert.Equal(name, admin.UserName);
            Assert.False(admin.UserPower);
            Assert.Equal(VelreBex.Encrypt.CryptCore.Md5("two"), admin.UserPwd);

            // Because action=power turns UserPower back to true after the edit set it false, it is
            // a switch rather than a set.
            Assert.Contains("更改成功", site.Get("/manage/admin.aspx?action=power&i=" + admin.Id));
            Assert.True(new D_Admin().GetD_AdminEntity(admin.Id).UserPower);

            Assert.Contains("删除成功", site.Get("/manage/admin.aspx?action=del&i=" + admin.Id));
            Assert.Null(new D_Admin().GetD_AdminEntity(admin.Id));
            int a = new D_Admin().GetD_AdminEntity(name + "0").Id, b = new D_Admin().GetD_AdminEntity(name + "1").Id;
            // The dels list is comma-wrapped (",a,b,"). Only the two ids in it are removed, and
            // name2, which is not in the list, must survive.
            Assert.Contains("删除成功", site.Get("/manage/admin.aspx?action=dels&i=," + a + "," + b + ","));
            Assert.Null(new D_Admin().GetD_AdminEntity(a));
            Assert.Null(new D_Admin().GetD_AdminEntity(b));
            Assert.NotNull(new D_Admin().GetD_AdminEntity(name + "2"));
        }

        [Theory]
        [InlineData("map", "D_MapCategory")]
        [InlineData("monster", "D_MonsterCategory")]
        [InlineData("property", "D_PropertyCategory")]
        [InlineData("blackart", "D_BlackartCategory")]
        [InlineData("news", "D_NewsGategory")]
        [InlineData("ula", "D_FormulaCategory")]
        [InlineData("pic", "D_PicturesCategory")]
        public void CategoriesOfEachKindAreAddedListedAndEdited(string type, string table)
        {
            Site site = new Site();
            string name = Site.Marker();
            Assert.Contains("添加成功", Submit(site, "/manage/Category.aspx?t=" + type + "&action=add", new Dictionary<string, string> {
                { "ClassName", name }, { "FileName", name }, { "State", "1" } }));
            // The second add reuses the first one's FileName under a different ClassName and is
            // expected to fail, so file names must be unique within a kind.
            Assert.Contains("添加失败", Submit(site, "/manage/Category.aspx?t=" + type + "&action=add", new Dictionary<string, string> {
                { "ClassName", name + "b" }, { "FileName", name }, { "State", "1" } }));
            string list = site.Get("/manage/Category.aspx?t=" + type);
            // A list row is found by its checkbox value attribute, followed one line later by a
            // line and then a cell holding the name, indented by two tabs. The match therefore
            // depends on the list's exact markup and whitespace.
            Match row = Regex.Match(list, "value=\"(\\d+)\"[^\\n]*\\n[^\\n]*\\n\\t\\t<td>" + name + "</td>");
            Assert.True(row.Success);
            int id = int.Parse(row.Groups[1].Value);

            string edit = site.Get("/manage/Category.aspx?t=" + type + "&action=edit&i=" + id);
            Assert.Contains("value=\"" + name + "\"", edit);
            Assert.Contains("修改成功", site.PostBack("/manage/Category.aspx?t=" + type + "&action=edit&i=" + id, "btnSubmit", new Dictionary<string, string> {
                { "ClassName", name + "x" }, { "FileName", name + "x" }, { "State", "0" } }));
            D_CategoryEntity read = new D_Category().GetD_CategoryEntity(id, table);
            Assert.Equal(name + "x", read.ClassName);
            // Posting State "0" must store false.
            Assert.False(read.State);
        }

        [Fact]
        public void CategoriesBelowKeepNumAreNotDeletedAndThePagerKeepsTheirKind()
        {
            Site site = new Site();
            string name = Site.Marker();
            // Eight property categories are inserted directly so that the table holds rows at both
            // ends of the keep limit.
            for (int i = 0; i < 8; i++)
                new D_Category().Insert(new D_CategoryEntity { ClassName = name + i, State = true, ICO = "", FileName = "", TableName = "D_PropertyCategory" });
            IList rows = new D_Category().GetD_CategoryList(new Condition { TableName = "D_PropertyCategory", OrderBy = "Id" });
            // reserved is the lowest Id in the table and free is the highest; the check on the
            // next line holds the test to a case where one is below 6 and the other is at or above
            // it.
            int reserved = ((D_CategoryEntity)rows[0]).Id, free = ((D_CategoryEntity)rows[rows.Count - 1]).Id;
            Assert.True(reserved < 6 && free >= 6);

            // Deleting a kept category gives the reserved-word message and leaves the row in
            // place.
            Assert.Contains("系统保留字", site.Get("/manage/Category.aspx?t=property&action=del&i=" + reserved));
            Assert.NotNull(new D_Category().GetD_CategoryEntity(reserved, "D_PropertyCategory"));
            // A batch delete containing a kept id still reports success, but it removes only the
            // ids at or above the limit.
            Assert.Contains("删除成功", site.Get("/manage/Category.aspx?t=property&action=dels&i=," + reserved + "," + free + ","));
            Assert.NotNull(new D_Category().GetD_CategoryEntity(reserved, "D_PropertyCategory"));
            Assert.Null(new D_Category().GetD_CategoryEntity(free, "D_PropertyCategory"));

            // On page 2 the pager's link back to page 1 must carry t=property, written with &amp;
            // in the HTML.
            string list = site.Get("/manage/Category.aspx?t=property&page=2");
            Assert.Contains("href=\"?t=property&amp;page=1\"", list);
            Assert.Contains(">" + name + "0<", list);
            // the kind is written into the page's links as a query value
            Assert.Contains("href=\"?t=a%22b\"", site.Get("/manage/Category.aspx?t=a\"b&action=add"));
        }

        [Fact]
        public void SiteSettingsAreSavedAndReadBack()
        {
            Site site = new Site();
            string name = Site.Marker() + " World and Sword";
            Assert.Contains("提交成功", Submit(site, "/manage/configure.aspx", new Dictionary<string, string> { { "WebSiteName", name }, { "Visitors", "12" } }));
            Assert.Contains("value=\"" + name + "\"", site.Get("/manage/configure.aspx"));
            D_ConfigureEntity settings = new D_Configure().GetD_ConfigureEntity(1);
            Assert.Equal(12, settings.Visitors);
            Assert.NotEqual("", settings.WebTitle);
        }

        [Fact]
        public void AMessageIsReviewedReadAnsweredAndDeleted()
        {
            Site site = new Site();
            string name = Site.Marker();
            new D_Message().Insert(new D_MessageEntity { ByName = name, MirName = "mir" + name, TencentQQ = "10001", Telphone = "010-1234 <home>", Content = "hi" });
            // The list's first entry for the marker is the message just inserted, which gives this
            // test its Id.
            D_MessageEntity message = (D_MessageEntity)new D_Message().GetD_MessageList(new Condition { Conditions = " And ByName='" + name + "'" })[0];

            string list = site.Get("/manage/message.aspx");
            Assert.Contains("未审", list);
            Assert.Contains("<td>010-1234 &lt;home&gt;</td>", list);
            // action=state marks the message as reviewed. The test checks only that it ends up
            // true.
            site.Get("/manage/message.aspx?action=state&i=" + message.Id);
            Assert.True(new D_Message().GetD_MessageEntity(message.Id).State);

            string read = site.Get("/manage/messages.aspx?i=" + message.Id);
            Assert.Contains("<td>10001</td>", read);
            Assert.Contains(">mir" + name + "</a>", read);
            // Posting Revert on messages.aspx saves the reply to the message that i names.
            site.PostBack("/manage/messages.aspx?i=" + message.Id, "btnSubmit", new Dictionary<string, string> { { "Revert", "thanks" } });
            Assert.Equal("thanks", new D_Message().GetD_MessageEntity(message.Id).Revert);

            Assert.Contains("删除成功", site.Get("/manage/message.aspx?action=del&i=" + message.Id));
            Assert.Null(new D_Message().GetD_MessageEntity(message.Id));
        }

        [Fact]
        public void AServiceContactIsAddedEditedAndDeleted()
        {
            Site site = new Site();
            string name = Site.Marker();
            Assert.Contains("添加成功", Submit(site, "/manage/service.aspx?action=add", new Dictionary<string, string> {
                { "Titles", name }, { "QQ", "123" }, { "Msn", "m@" + name } }));
            Assert.Contains("<td>m@" + name + "</td>", site.Get("/manage/service.aspx"));
            D_ServiceEntity contact = (D_ServiceEntity)new D_Service().GetD_ServiceList(new Condition { Conditions = " And Titles='" + name + "'" })[0];
            // Only Mobile is posted on edit, and the stored Mobile must then be "139".
            Assert.Contains("修改成功", Submit(site, "/manage/service.aspx?action=edit&i=" + contact.Id, new Dictionary<string, string> { { "Mobile", "139" } }));
            Assert.Equal("139", new D_Service().GetD_ServiceEntity(contact.Id).Mobile);
            Assert.Contains("删除成功", site.Get("/manage/service.aspx?action=del&i=" + contact.Id));
            Assert.Null(new D_Service().GetD_ServiceEntity(contact.Id));
        }

        [Fact]
        public void SongsAreWrittenToTheMusicList()
        {
            Site site = new Site();
            string name = Site.Marker();
            // Adding a song must also rewrite FlashMusic/musiclist.xml, where the song appears
            // with title and u attributes.
            Assert.Contains("添加成功", Submit(site, "/manage/music.aspx?action=add", new Dictionary<string, string> {
                { "Title", name }, { "Singer", "singer" }, { "FilePath", "/music/" + name + ".mp3" } }));
            string xml = site.Get("/FlashMusic/musiclist.xml");
            Assert.Contains("title=\"" + name + "\"", xml);
            Assert.Contains("u=\"/music/" + name + ".mp3\"", xml);
            D_MusciEntity song = (D_MusciEntity)new D_Musci().GetD_MusciList(new Condition { Conditions = " And Title='" + name + "'" })[0];
            Assert.Contains("删除成功", site.Get("/manage/music.aspx?action=del&i=" + song.Id));
            // Deleting the song must remove it from the XML list as well.
            Assert.DoesNotContain(name, site.Get("/FlashMusic/musiclist.xml"));
        }
    }
}
