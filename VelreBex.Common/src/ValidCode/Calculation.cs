/*
 * Makes a verification image for the current HTTP request. Drawing first stores the code from
 * Utility.RndNum(4) in a cookie or the session, as ValidCodeMode selects. It then paints the code
 * over ten random silver lines on a white bitmap and replaces the response body with the PNG.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web;
using VelreBex.Common;

namespace VelreBex.ValidCode
{
    /// <summary>
    /// 验证码图片：随机数字画成图片写入响应，
    /// 验证码在 ValidCodeMode 为 "cookie" 时存入 Cookie，否则存入 Session，名称都是 "ValidCode"
    /// </summary>
    public class Calculation
    {
        public string ValidCodeMode = "session";

        public void Drawing()
        {
            HttpContext context = HttpContext.Current;
            string code = Utility.RndNum(4);
            // Only the exact, case-sensitive string "cookie" picks the cookie. Any other value
            // uses Session, which is null, and so throws, when session state is off for the
            // handler.
            if (ValidCodeMode == "cookie")
                context.Response.AppendCookie(new HttpCookie("ValidCode", code));
            else
                context.Session["ValidCode"] = code;

            Random rnd = new Random();
            // Width is 14 pixels per character plus 10, so a 4-character code gives a 66 by 22
            // image.
            using (Bitmap image = new Bitmap(code.Length * 14 + 10, 22))
            using (Graphics g = Graphics.FromImage(image))
            using (Font font = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold))
            using (MemoryStream ms = new MemoryStream())
            {
                g.Clear(Color.White);
                for (int i = 0; i < 10; i++)
                    g.DrawLine(Pens.Silver, rnd.Next(image.Width), rnd.Next(image.Height), rnd.Next(image.Width), rnd.Next(image.Height));
                g.DrawString(code, font, Brushes.DarkBlue, 4, 2);
                g.DrawRectangle(Pens.Gray, 0, 0, image.Width - 1, image.Height - 1);
                image.Save(ms, ImageFormat.Png);
                // ClearContent drops any body already buffered, so the PNG is the whole response.
                // Headers and cookies set earlier remain.
                context.Response.ClearContent();
                context.Response.ContentType = "image/png";
                context.Response.BinaryWrite(ms.ToArray());
            }
        }
    }
}
