/*
 * Drives the static-page generator page over HTTP and checks the pages it writes under the web
 * root. Each test first inserts records through the data-access classes, each tagged with a fresh
 * Site.Marker name. Click then loads the page so its hidden fields are captured, and posts back
 * with one button. Read takes the written pages straight from disk. LinksLeadToWrittenFiles walks
 * every page written in a folder, plus the home page, so no internal link may point at a missing
 * file. Two tests change files on disk for a while (a directory in place of default.html, an
 * edited template) and put them back in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using VelreBex.Encrypt;
using VelreBex.Pagination;
using VelreBex.WebGame.Entity;
using VelreBex.WebGame.Operation;
using Xunit;

namespace VelreBex.Tests
{
    /// <summary>manage/createhtml.aspx over HTTP: each button writes its static pages from the templates.</summary>
    public class CreateHtmlTests
    {
        /// <summary>
        /// A new Site each time carries no cookies from other tests. The Get must come first
        /// because PostBack copies the form's input fields, view state included, from the page last
        /// read.
        /// </summary>
        static string Click(string button)
        {
            Site site = new Site();
            site.Get("/manage/createhtml.aspx");
            return site.PostBack("/manage/createhtml.aspx", button, new Dictionary<string, string>());
        }

        /// <summary>
        /// Runs of slashes are collapsed, so a path built with a doubled slash still reads the same
        /// file. The page is read from disk, not over HTTP.
        /// </summary>
        static string Read(string path)
        {
            return File.ReadAllText(Site.WebRoot + Regex.Replace(path, "/+", "/"));
        }

        /// <summary>Every link in the pages under folder that leads into it names a file that was written.</summary>
        static void LinksLeadToWrittenFiles(string folder)
        {
            // Links into the folder are counted so the final assert fails when nothing linked
            // inward, rather than passing with nothing checked.
            int links = 0;
            // Takes every .html file under the folder at any depth, plus the home page.
            // Where(File.Exists) drops the home page when it has not been written.
            foreach (string file in Directory.GetFiles(Site.WebRoot + folder, "*.html", SearchOption.AllDirectories).Concat(new[] { Site.WebRoot + "/default.html" }).Where(File.Exists))
                foreach (Match m in Regex.Matches(File.ReadAllText(file), "href=\"(/[^\"]+)\""))
                {
                    // Only root-relative hrefs match, since the pattern needs a leading slash.
                    // Doubled slashes are collapsed the same way Read does before the target is
                    // compared with folder.
                    string target = Regex.Replace(m.Groups[1].Value, "/+", "/");
                    // Links to other folders are skipped; for example, a home-page link to
                    // /HtmlFiles/picture/ is ignored when folder is /HtmlFiles/info/.
                    if (!target.StartsWith(folder)) continue;
                    links++;
                    Assert.True(File.Exists(Site.WebRoot + target), file + " links to " + target + ", which was not written");
                }
            Assert.True(links > 0);
        }

        /// <summary>
        /// Inserts an enabled category into the given table and reads it back by name to get its
        /// generated Id. The name must be unique, such as a Marker, because the first match is
        /// taken.
        /// </summary>
        static int NewCategory(string table, string name, string fileName)
        {
            new D_Category().Insert(new D_CategoryEntity { ClassName = name, State = true, ICO = "", FileName = fileName, TableName = table });
            return ((D_CategoryEntity)new D_Category().GetD_CategoryList(new Condition { TableName = table, Conditions = " And ClassName='" + name + "'" })[0]).Id;
        }

        static void NewProperty(string table, int classId, string name)
        {
            // Picture and Attributes are built from name so a test can find them in the generated
            // pages. For example, name "tabc" gives picture /p/tabc.gif and attributes attrtabc.
            new D_property().Insert(new D_propertyEntity { Property = name, Picture = "/p/" + name + ".gif", Attributes = "attr" + name, ClassName = "c", ClassId = classId, TableName = table });
        }

        [Fact]
        public void MapsAndMonstersArePagedByCategory()
        {
            string name = Site.Marker();
            // This category has an empty FileName, and its page is expected under the encrypted Id
            // instead of a file name.
            int id = NewCategory("D_MapCategory", name, "");
            // A monster and a map in the same category. The page must list the monster's name and
            // attributes and show the map's picture.
            NewProperty("D_Monster", id, name + "m");
            NewProperty("D_Map", id, name + "p");
            Assert.Contains("生成成功", Click("CreateMonster"));
            string page = Read("/HtmlFiles/monster/" + CryptCore.Encrypt(id.ToString()) + ".html");
            Assert.Contains("<title>" + name + " >> ", page);
            Assert.Contains(">attr" + name + "m<", page);
            Assert.Contains(">" + name + "m<", page);
            Assert.Contains("src=\"/p/" + name + "p.gif\"", page);
            // Global loaded the site settings at start: the meta tags carry their keywords.
            Assert.Contains("<meta name=\"keywords\" content=\"" + new D_Configure().GetD_ConfigureEntity(1).KeyWords + ",", page);
            // The folder's index page must list the monster too.
            Assert.Contains(name + "m", Read("/HtmlFiles/monster/default.html"));
            LinksLeadToWrittenFiles("/HtmlFiles/monster/");
        }

        [Fact]
        public void SkillsEquipmentAndFormulasArePagedByCategory()
        {
            string name = Site.Marker();
            // This category has a FileName, so its skills page is named name + "b".html. The
            // equipment and formula categories below have none and are named by the encrypted Id.
            int blackart = NewCategory("D_BlackartCategory", name, name + "b");
            NewProperty("D_Blackart", blackart, name + "s");
            int property = NewCategory("D_PropertyCategory", name, "");
            NewProperty("D_Property", property, name + "e");
            int formula = NewCategory("D_FormulaCategory", name, "");
            // PicUrlTwo ends in .txt. The formula page is expected to show the result and first
            // pictures but not this one, while both goods names appear.
            new D_Formula().Insert(new D_FormulaEntity { Formulary = name + "f", FormularyPic = "/f.gif", PicUrlOne = "/one.gif", PicUrlTwo = "/two.txt", GoodsOne = "wood", GoodsTwo = "iron", ClassId = formula });

            Assert.Contains("生成成功", Click("CreateBlackart"));
            string skills = Read("/HtmlFiles/blackart/" + name + "b.html");
            Assert.Contains(">" + name + "s<", skills);
            Assert.Contains(">attr" + name + "s<", skills);
            LinksLeadToWrittenFiles("/HtmlFiles/blackart/");

            Assert.Contains("生成成功", Click("CreateProperty"));
            string equipment = Read("/HtmlFiles/property/" + CryptCore.Encrypt(property.ToString()) + ".html");
            Assert.Contains("<h2>" + name + "</h2>", equipment);
            Assert.Contains(">attr" + name + "e<", equipment);
            // The equipment index must carry the all-categories heading.
            Assert.Contains("所有分类", Read("/HtmlFiles/property/default.html"));
            LinksLeadToWrittenFiles("/HtmlFiles/property/");

            Assert.Contains("生成成功", Click("CreateFormula"));
            string formulas = Read("/HtmlFiles/formula/" + CryptCore.Encrypt(formula.ToString()) + ".html");
            Assert.Contains("<strong>" + name + "f</strong>", formulas);
            Assert.Contains("<img src=\"/f.gif\" /> = <img src=\"/one.gif\" />+", formulas);
            Assert.DoesNotContain("two.txt", formulas);
            Assert.Contains("wood + iron + ", formulas);
            LinksLeadToWrittenFiles("/HtmlFiles/formula/");
        }

        [Fact]
        public void NewsListsArePagedAndLeadToTheirDetails()
        {
            string name = Site.Marker();
            int id = NewCategory("D_NewsGategory", name, "");
            // Twelve visible items with suffixes 0 to 11 fill more than one list page. Page 1 must
            // hold suffix 11 and not suffix 1, which lands on page 2, so the newest come first.
            for (int i = 0; i < 12; i++)
                new D_News().Insert(new D_NewsEntity { NewsTitle = name + i, Content = "content" + name + i, FileName = "", ClassName = name, ClassId = id, State = true });
            // A hidden item (State false) that no list page may show.
            new D_News().Insert(new D_NewsEntity { NewsTitle = name + "hidden", Content = "", FileName = "", ClassId = id, State = false });
            string answer = Click("CreateInfo");
            Assert.Contains("生成成功", answer);
            // The reply itself links to the first news list page, named by the encrypted page
            // number.
            Assert.Contains("href=\"/HtmlFiles/info/" + CryptCore.Encrypt("1") + ".html\"", answer);

            // List pages sit in a subfolder named by the plain category Id, and each file is named
            // by its encrypted page number.
            string first = Read("/HtmlFiles/info/" + id + "/" + CryptCore.Encrypt("1") + ".html");
            Assert.Contains(">" + name + "11</a>", first);
            // The closing tag in ">name1</a>" keeps this check from matching name10 or name11.
            Assert.DoesNotContain(">" + name + "1</a>", first);
            Assert.DoesNotContain("hidden", first);
            Assert.Contains(">" + name + "1</a>", Read("/HtmlFiles/info/" + id + "/" + CryptCore.Encrypt("2") + ".html"));
            // Looks up item 3's Id because its details page is named by that encrypted Id.
            D_NewsEntity news = (D_NewsEntity)new D_News().GetD_NewsList(new Condition { Conditions = " And NewsTitle='" + name + "3'" })[0];
            Assert.Contains("content" + name + "3", Read("/HtmlFiles/info/details/" + CryptCore.Encrypt(news.Id.ToString()) + ".html"));
            LinksLeadToWrittenFiles("/HtmlFiles/info/");
        }

        [Fact]
        public void PicturesArePagedByCategory()
        {
            string name = Site.Marker();
            // FileName equals the category name, so this category's list goes under
            // /HtmlFiles/picture/<name>/. The same picture must also appear on the first page of
            // all pictures.
            int id = NewCategory("D_PicturesCategory", name, name);
            new D_Pictures().Insert(new D_PicturesEntity { Title = name, PicUrl = "/pic/" + name + ".jpg", ClassId = id, ClassName = name });
            Assert.Contains("生成成功", Click("CreatePicture"));
            Assert.Contains("src=\"/pic/" + name + ".jpg\"", Read("/HtmlFiles/picture/" + name + "/" + CryptCore.Encrypt("1") + ".html"));
            Assert.Contains("src=\"/pic/" + name + ".jpg\"", Read("/HtmlFiles/picture/" + CryptCore.Encrypt("1") + ".html"));
            LinksLeadToWrittenFiles("/HtmlFiles/picture/");
        }

        [Fact]
        public void TheHomePageGathersTheNewestRecords()
        {
            string name = Site.Marker();
            // One record of each kind the home page gathers, each carrying the marker.
            new D_Downs().Insert(new D_DownsEntity { Titles = name + "download", FileUrl = "/d/" + name + ".zip" });
            new D_Ads().Insert(new D_AdsEntity { Titles = name, PicUrl = "/ad/" + name + ".jpg" });
            new D_Service().Insert(new D_ServiceEntity { Titles = name, QQ = "777" });
            // LinkICO holds a picture path and text split by |. Only the path may become the image
            // source.
            new D_Links().Insert(new D_LinksEntity { LinkName = name, LinkUrl = "http://links.example/", LinkICO = "/l/" + name + ".gif|text", State = true });
            new D_News().Insert(new D_NewsEntity { NewsTitle = name + "news", Content = "", FileName = "", State = true });
            // The news pages are written first so the home page's news links, checked below, lead
            // to files that exist.
            Click("CreateInfo");
            Assert.Contains("生成成功", Click("CreateDefault"));
            string home = Read("/default.html");
            // One title is shortened to its first eight characters inside a link. A marker has
            // eleven characters (t plus ten hex digits), so the shortened text differs from every
            // full title.
            Assert.Contains(">" + name.Substring(0, 8) + "</a>", home);
            Assert.Contains("/ad/" + name + ".jpg", home);
            Assert.Contains("<li>" + name + "：777</li>", home);
            Assert.Contains("src=\"/l/" + name + ".gif\"", home);
            Assert.Contains(">" + name + "news</a>", home);
            Assert.Contains("<title>", new Site().Get("/"));
            LinksLeadToWrittenFiles("/HtmlFiles/info/");

            // a home page that can't be written is reported as such
            File.Delete(Site.WebRoot + "/default.html");
            // A directory with the home page's name makes the write fail. The answer must name the
            // file rather than show a null-reference error.
            Directory.CreateDirectory(Site.WebRoot + "/default.html");
            try
            {
                string answer = Click("CreateDefault");
                Assert.Contains("default.html", answer);
                Assert.DoesNotContain("NullReferenceException", answer);
            }
            finally
            {
                // Removes the directory so later tests can write the home page again.
                Directory.Delete(Site.WebRoot + "/default.html");
            }
        }

        [Fact]
        public void ATemplateWithoutMetasIsRefusedAndWritesNothing()
        {
            string template = Site.WebRoot + "/templates/map.html";
            string original = File.ReadAllText(template);
            try
            {
                // Without the $Metas$ placeholder the generator must refuse. The monster folder is
                // deleted first, so its absence shows that nothing was written.
                File.WriteAllText(template, original.Replace("$Metas$", ""));
                if (Directory.Exists(Site.WebRoot + "/HtmlFiles/monster"))
                    Directory.Delete(Site.WebRoot + "/HtmlFiles/monster", true);
                Assert.Contains("盗版用户", Click("CreateMonster"));
                Assert.False(Directory.Exists(Site.WebRoot + "/HtmlFiles/monster"));
            }
            finally
            {
                // Puts the template back for every other test that generates map pages.
                File.WriteAllText(template, original);
            }
        }
    }
}
