/*
 * Application-level hooks: at start it stores one shared upload parameter object in Application
 * state and loads configuration record 1 into a static. On each request it rewrites /map/{x}.aspx
 * and /property/{x}.aspx to the matching page in the aspx folder, passing the segment as query
 * value i.
 */
using System;
using System.Configuration;
using VelreBex.Upload;

using VelreBex.WebGame.Expand;
using VelreBex.WebGame.Operation;


namespace VelreBex.WebGame.Web
{
    public class Global : System.Web.HttpApplication
    {
         
        protected void Application_Start(object sender, EventArgs e)
        {
            VelreBex.Upload.Parameter para = new VelreBex.Upload.Parameter();
            para.FontString = string.Empty;
            para.ImageString = string.Empty;
            para.ShrinkImageFacture = false;
            para.SourceImageReserved = true;
            para.CreateWaterMark = false; 
            para.ImageWatermark = string.Empty; 
            para.ShrinkImage = string.Empty;
            // The save path is the only upload setting read from AppSettings. If the key is
            // absent, the indexer returns null.
            para.FileSavePath = ConfigurationSettings.AppSettings["TorrolinUploder:FileSavePath"]; 
            Application["TorrolinUploder"] = para;
            // Record 1 is the single configuration row that the configure page also reads and
            // updates.
            Valid.Configure = new D_Configure().GetD_ConfigureEntity(1);
        }


        /// <summary>
        /// /map/{id}.aspx and /property/{id}.aspx are served by aspx/map.aspx and aspx/property.aspx with i={id}.
        /// </summary>
        protected void Application_BeginRequest(object sender, EventArgs e)
        {
            // Example: /Property/abc.aspx matches case-insensitively. Group 1 is lowered to give
            // /aspx/property.aspx with query i=abc. A segment containing another slash does not
            // match.
            System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(Request.Path, "^/(map|property)/([^/]+)\\.aspx$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (m.Success)
                Context.RewritePath("/aspx/" + m.Groups[1].Value.ToLower() + ".aspx", "", "i=" + m.Groups[2].Value);
        }

        protected void Application_End(object sender, EventArgs e)
        {

        }
    }

}
