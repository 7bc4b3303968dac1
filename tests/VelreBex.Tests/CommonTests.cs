/*
 * Tests the shared helpers. CryptCore turns ids into names that can be used in file names and URLs
 * and maps them back. CreateHtml.Pages builds a pager that shows ten page numbers around the
 * current page, with links built from those encrypted names. DirectoryAction.MoveDirectory removes
 * the source folder only once all of it has been copied.
 */
using System.IO;
using System.Text.RegularExpressions;
using VelreBex.Encrypt;
using VelreBex.IO;
using Xunit;

namespace VelreBex.Tests
{
    public class CommonTests
    {
        [Fact]
        public void CryptCoreRoundTripsIdsIntoNamesSafeForFilesAndUrls()
        {
            foreach (string id in new[] { "1", "25", "1234567" })
            {
                // The name must be lowercase letters and digits only, be unchanged by
                // Path.GetFileName and by URL escaping, and decrypt back to the same id.
                string name = CryptCore.Encrypt(id);
                Assert.Matches("^[0-9a-z]+$", name);
                Assert.Equal(name, Path.GetFileName(name));
                Assert.Equal(name, System.Uri.EscapeDataString(name));
                Assert.Equal(id, CryptCore.Decrypt(name));
            }
            Assert.NotEqual(CryptCore.Encrypt("1"), CryptCore.Encrypt("2"));
            // A string that is not a valid name decrypts to "" rather than throwing.
            Assert.Equal("", CryptCore.Decrypt("not-a-name"));
            Assert.Equal("e10adc3949ba59abbe56e057f20f883e", CryptCore.Md5("123456"));
        }

        [Theory]
        [InlineData(2, 50, 1, 10)]
        [InlineData(20, 50, 18, 27)]
        [InlineData(45, 50, 41, 50)]
        public void CreateHtmlPagesShowsAWindowOfTenPageLinks(int current, int pages, int first, int last)
        {
            // The window starts two pages before the current one and is held between page 1 and
            // pages-9. For 20 that gives 18 to 27; for 2 it gives 0, raised to 1; for 45 it gives
            // 43, lowered to 41.
            string html = CreateHtml.Pages(current, pages, 10, pages * 10, "/news/");
            // Linked pages carry a title attribute and the current page is a span with class curr.
            // Only one of the two groups matches at a time, so joining both gives the number.
            MatchCollection numbers = Regex.Matches(html, "title=\"第(\\d+)页\"|class=\"curr\">(\\d+)<");
            Assert.Equal(10, numbers.Count);
            Assert.Equal(first.ToString(), numbers[0].Groups[1].Value + numbers[0].Groups[2].Value);
            Assert.Equal(last.ToString(), numbers[9].Groups[1].Value + numbers[9].Groups[2].Value);
            // The next-page link uses current+1 and the first-page link uses page 1, each
            // encrypted into a file name under the given path.
            Assert.Contains("/news/" + CryptCore.Encrypt((current + 1).ToString()) + ".html", html);
            Assert.Contains("/news/" + CryptCore.Encrypt("1") + ".html\" title=\"首页\"", html);
        }

        [Fact]
        public void AFolderIsMovedOnlyWhenAllOfItIsCopied()
        {
            string root = Path.Combine(Path.GetTempPath(), Site.Marker());
            Directory.CreateDirectory(root + "/from/sub");
            File.WriteAllText(root + "/from/sub/a.txt", "a");
            Directory.CreateDirectory(root + "/to");
            // A file sits where the sub folder must go, so the copy fails. MoveDirectory then
            // returns false and keeps the source.
            File.WriteAllText(root + "/to/sub", "a file where the folder goes");
            Assert.False(DirectoryAction.MoveDirectory(root + "/from", root + "/to"));
            Assert.True(File.Exists(root + "/from/sub/a.txt"));
            Assert.True(DirectoryAction.MoveDirectory(root + "/from", root + "/moved"));
            Assert.Equal("a", File.ReadAllText(root + "/moved/sub/a.txt"));
            Assert.False(Directory.Exists(root + "/from"));
            Directory.Delete(root, true);
        }
    }
}
