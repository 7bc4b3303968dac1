/*
 * Checks the front-end map, equipment and skill pages over HTTP against records inserted directly.
 * The first test builds a map category holding a monster and a map, plus a monster of another
 * class Id. It follows the category link from the map list and the matching /property/ link,
 * expecting the same rows on both and nothing from the other class. An unknown key still shows the
 * category list but no rows. The second test lists skills chosen by the class Id in the query
 * string.
 */
using System;
using VelreBex.Encrypt;
using VelreBex.Pagination;
using VelreBex.WebGame.Entity;
using VelreBex.WebGame.Operation;
using Xunit;

namespace VelreBex.Tests
{
    /// <summary>aspx/map.aspx, aspx/property.aspx, aspx/blackart.aspx and the /map/ and /property/ links, over HTTP.</summary>
    public class FrontPageTests
    {
        [Fact]
        public void ACategoryLinkShowsItsMonstersAndMaps()
        {
            string name = Site.Marker();
            new D_Category().Insert(new D_CategoryEntity { ClassName = name, State = true, ICO = "", FileName = "", TableName = "D_MapCategory" });
            // Read back by its unique name to get the Id that the page links encrypt.
            int id = ((D_CategoryEntity)new D_Category().GetD_CategoryList(new Condition { TableName = "D_MapCategory", Conditions = " And ClassName='" + name + "'" })[0]).Id;
            new D_property().Insert(new D_propertyEntity { Property = name + "m", Picture = "/m.gif", Attributes = "attr" + name, ClassId = id, TableName = "D_Monster" });
            new D_property().Insert(new D_propertyEntity { Property = name + "p", Picture = "/p" + name + ".gif", Attributes = "", ClassId = id, TableName = "D_Map" });
            // Same table, but a class Id 1000 past this category's, so neither category page may
            // show it.
            new D_property().Insert(new D_propertyEntity { Property = name + "other", Picture = "/o.gif", Attributes = "", ClassId = id + 1000, TableName = "D_Monster" });

            Site site = new Site();
            // A category link is the encrypted Id under /map/ with an .aspx ending, and /property/
            // takes the same key.
            string link = "/map/" + CryptCore.Encrypt(id.ToString()) + ".aspx";
            Assert.Contains("href=\"" + link + "\">" + name + "<", site.Get("/aspx/map.aspx"));
            foreach (string path in new[] { link, "/property/" + CryptCore.Encrypt(id.ToString()) + ".aspx" })
            {
                string page = site.Get(path);
                Assert.Contains(">" + name + "m</td>", page);
                Assert.Contains(">attr" + name + "</td>", page);
                Assert.Contains("src=\"/p" + name + ".gif\"", page);
                Assert.DoesNotContain(name + "other", page);
            }
            Assert.Contains("href=\"/property/" + CryptCore.Encrypt(id.ToString()) + ".aspx\"", site.Get("/aspx/property.aspx"));

            // A key that is no encrypted Id: the page still lists the categories, this one
            // included, but has no table rows.
            string unknown = site.Get("/map/not" + name + ".aspx");
            Assert.Contains(">" + name + "</a>", unknown);
            Assert.DoesNotContain("<tr", unknown);
        }

        [Fact]
        public void TheSkillsOfAClassAreListed()
        {
            string name = Site.Marker();
            new D_property().Insert(new D_propertyEntity { Property = name, Picture = "/s.gif", Attributes = "attr" + name, ClassId = 4242, TableName = "D_Blackart" });
            // Skills are picked by the i parameter: class 4242 must show the skill, and 4243 must
            // not.
            string page = new Site().Get("/aspx/blackart.aspx?i=4242");
            Assert.Contains(">" + name + "</td>", page);
            Assert.Contains(">attr" + name + "</td>", page);
            Assert.DoesNotContain(name, new Site().Get("/aspx/blackart.aspx?i=4243"));
        }
    }
}
