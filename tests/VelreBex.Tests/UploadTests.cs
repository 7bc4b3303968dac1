/*
 * Exercises the uploader's pages and the ads admin page over HTTP. Upload posts a multipart file
 * the way the uploader frame does and parses the script it answers with into three paths, used as
 * the saved source, the thumbnail and the watermarked copy. A refused file gets an Error call
 * instead, and Upload returns null. SetParameters changes the uploader's saved settings, which
 * every later upload shares, so tests that turn on thumbnails or watermarks switch them back off
 * in a finally block. BluePng makes a solid blue 200 by 100 image, so a watermark shows up as
 * light pixels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using VelreBex.Pagination;
using VelreBex.WebGame.Entity;
using VelreBex.WebGame.Operation;
using Xunit;

namespace VelreBex.Tests
{
    /// <summary>The upload control's pages and manage/ads.aspx over HTTP.</summary>
    public class UploadTests
    {
        static byte[] BluePng()
        {
            using (Bitmap image = new Bitmap(200, 100))
            using (Graphics g = Graphics.FromImage(image))
            using (MemoryStream ms = new MemoryStream())
            {
                g.Clear(Color.Blue);
                image.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        /// <summary>Posts a file to the Uploader page as the control's frame does; returns the paths of its answer.</summary>
        static string[] Upload(byte[] file, string contentType, out string answer, string fileName = "picture.png")
        {
            MultipartFormDataContent form = new MultipartFormDataContent();
            ByteArrayContent content = new ByteArrayContent(file);
            content.Headers.ContentType = new MediaTypeHeaderValue(contentType);
            form.Add(content, "NewFile", fileName);
            form.Add(new StringContent("TorrolinUploader"), "itemID");
            answer = new HttpClient().PostAsync(Site.Root + "/Torrolin.Uploader/upload.aspx", form).Result.Content.ReadAsStringAsync().Result;
            // The three quoted paths come before the item id in the Succeed call. The match fails,
            // and null is returned, when the answer has no Succeed call.
            Match m = Regex.Match(answer, "Succeed\\('([^']*)','([^']*)','([^']*)','TorrolinUploader'");
            return m.Success ? new[] { m.Groups[1].Value, m.Groups[2].Value, m.Groups[3].Value } : null;
        }

        static void SetParameters(string thumbnail, string width, string height, string text)
        {
            Site site = new Site();
            site.Get("/Torrolin.Uploader/parameter.aspx");
            Assert.Contains("提交成功", site.PostBack("/Torrolin.Uploader/parameter.aspx", "btnSubmit", new Dictionary<string, string> {
                { "Thumbnail", thumbnail }, { "ThumbWidth", width }, { "ThumbHeight", height }, { "WaterString", text }, { "WaterUrl", "" }, { "SavePath", "/UploadFiles/" } }));
        }

        static Bitmap Fetch(string path)
        {
            return new Bitmap(new MemoryStream(new HttpClient().GetByteArrayAsync(Site.Root + path).Result));
        }

        [Fact]
        public void AnAdIsAddedWithAnUploadedPictureEditedAndDeleted()
        {
            string answer;
            string[] paths = Upload(BluePng(), "image/png", out answer);
            string source = paths[0];
            // The source is saved in a folder named with eight digits under a numeric file name.
            // The pattern allows doubled slashes after UploadFiles.
            Assert.Matches("^/UploadFiles/+\\d{8}/\\d+\\.png$", source);
            Assert.True(File.Exists(Site.WebRoot + source));
            // the next upload's answer does not carry this one's paths
            string[] next = Upload(BluePng(), "image/png", out answer);
            Assert.Equal(paths[1], next[1]);
            Assert.Equal(paths[2], next[2]);

            Site site = new Site();
            string title = Site.Marker();
            site.Get("/manage/ads.aspx?action=add");
            // The add page is read a second time. PostBack takes its fields from this read, and
            // the page must embed the uploader frame for the TorrolinUploader item.
            Assert.Contains("src=\"/Torrolin.Uploader/default.html?itemid=TorrolinUploader\"", site.Get("/manage/ads.aspx?action=add"));
            // The uploaded path goes in the TorrolinUploader field, which the ad must save as its
            // PicUrl.
            Assert.Contains("添加成功", site.PostBack("/manage/ads.aspx?action=add", "btnSubmit", new Dictionary<string, string> { { "Titles", title }, { "TorrolinUploader", source } }));
            D_AdsEntity ad = (D_AdsEntity)new D_Ads().GetD_AdsList(new Condition { Conditions = " And Titles='" + title + "'" })[0];
            Assert.Equal(source, ad.PicUrl);
            Assert.Contains("<img src=\"" + source + "\"", site.Get("/manage/ads.aspx"));

            Assert.Contains("value=\"" + source + "\"", site.Get("/manage/ads.aspx?action=edit&i=" + ad.Id));
            // Only the title is changed; the picture field is taken from the edit page's value, so
            // PicUrl must stay the same.
            Assert.Contains("修改成功", site.PostBack("/manage/ads.aspx?action=edit&i=" + ad.Id, "btnSubmit", new Dictionary<string, string> { { "Titles", title + "x" } }));
            Assert.Equal(title + "x", new D_Ads().GetD_AdsEntity(ad.Id).Titles);
            Assert.Equal(source, new D_Ads().GetD_AdsEntity(ad.Id).PicUrl);

            new D_Ads().Insert(new D_AdsEntity { Titles = title + "y", PicUrl = source });
            // The ad inserted just above is expected to get the next Id.
            int other = ad.Id + 1;
            Assert.Contains("删除成功", site.Get("/manage/ads.aspx?action=del&i=" + ad.Id));
            Assert.Null(new D_Ads().GetD_AdsEntity(ad.Id));
            // The dels action takes Ids in a comma-wrapped list, here ",<id>,".
            Assert.Contains("删除成功", site.Get("/manage/ads.aspx?action=dels&i=," + other + ","));
            Assert.Null(new D_Ads().GetD_AdsEntity(other));
        }

        [Fact]
        public void FilesThatAreNoImagesAreRefused()
        {
            string answer;
            // Three bytes sent as text/plain are refused, and the answer calls the frame's Error
            // with the item id.
            Assert.Null(Upload(new byte[] { 1, 2, 3 }, "text/plain", out answer));
            Assert.Contains("parent.Torrolin.Uploader.Error('TorrolinUploader');", answer);
            // an image type with a name that is no image's is refused too
            Assert.Null(Upload(new byte[] { 1, 2, 3 }, "image/png", out answer, "notes.txt"));
            // No .txt file may have been saved anywhere under UploadFiles.
            Assert.Empty(Directory.GetFiles(Site.WebRoot + "/UploadFiles", "*.txt", SearchOption.AllDirectories));
            // the item id stays a string in the answer's script
            Assert.Contains("Error('it\\u0027s');", new HttpClient().GetStringAsync(Site.Root + "/Torrolin.Uploader/upload.aspx?itemID=it's").Result);
        }

        [Fact]
        public void TheParametersPageTurnsOnThumbnailsAndWatermarks()
        {
            // Turns on 40 by 30 thumbnails with a text watermark, and the page must show the saved
            // text back.
            SetParameters("1", "40", "30", "Sword and shield");
            Assert.Contains("value=\"Sword and shield\"", new Site().Get("/Torrolin.Uploader/parameter.aspx"));
            try
            {
                string answer;
                string[] paths = Upload(BluePng(), "image/png", out answer);
                // The thumbnail is exactly the set size of 40 by 30, not scaled to keep the 2:1
                // shape of the 200 by 100 source.
                using (Bitmap thumbnail = Fetch(paths[1]))
                    Assert.Equal(new Size(40, 30), thumbnail.Size);
                using (Bitmap marked = Fetch(paths[2]))
                {
                    Assert.Equal(new Size(200, 100), marked.Size);
                    // Counts pixels in the lower half whose red is above 100. Pure blue has red 0,
                    // so more than 20 such pixels mean text was drawn there.
                    int light = 0;
                    for (int x = 0; x < marked.Width; x++)
                        for (int y = marked.Height / 2; y < marked.Height; y++)
                            if (marked.GetPixel(x, y).R > 100) light++;
                    Assert.True(light > 20);
                }
                using (Bitmap source = Fetch(paths[0]))
                    Assert.Equal(0, source.GetPixel(100, 90).R);
            }
            finally
            {
                SetParameters("0", "100", "100", "");
            }
            string plain;
            Assert.DoesNotMatch("\\.jpg$", Upload(BluePng(), "image/png", out plain)[2]);
        }

        [Fact]
        public void TheDeleteActionRemovesFilesInsideTheSaveFolderOnly()
        {
            string answer;
            // Thumbnails are on for this one upload only, so its second path names a thumbnail
            // saved inside the save folder.
            SetParameters("1", "20", "20", "");
            string inside;
            try
            {
                inside = Upload(BluePng(), "image/png", out answer)[1];
            }
            finally
            {
                SetParameters("0", "100", "100", "");
            }
            // A file at the web root, outside /UploadFiles/, that the delete action must leave in
            // place.
            string outside = "/outside" + Site.Marker() + ".jpg";
            File.WriteAllBytes(Site.WebRoot + outside, new byte[] { 1 });
            try
            {
                Assert.True(File.Exists(Site.WebRoot + inside));
                // p lists paths split by | with a trailing |. Only the path inside the save folder
                // may be removed.
                new HttpClient().GetStringAsync(Site.Root + "/Torrolin.Uploader/upload.aspx?action=delete&p=" + Uri.EscapeDataString(inside + "|" + outside + "|")).Wait();
                Assert.False(File.Exists(Site.WebRoot + inside));
                Assert.True(File.Exists(Site.WebRoot + outside));
            }
            finally
            {
                File.Delete(Site.WebRoot + outside);
            }
        }
    }
}
