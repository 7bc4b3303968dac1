using System;


namespace VelreBex.WebGame.Expand
{
    public class Valid
    {
        /// <summary>
        /// One static instance is shared by every caller, so Metas reads whatever values it holds
        /// at the moment of the call.
        /// </summary>
        public static VelreBex.WebGame.Entity.D_ConfigureEntity Configure = new VelreBex.WebGame.Entity.D_ConfigureEntity();  


        public static string Metas()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("	<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />\n");
            // Configured keywords come first, followed by fixed keywords after a comma.
            sb.Append("	<meta name=\"keywords\" content=\"" + Configure.KeyWords +",示例软件,sample software\" />\n");
            sb.Append("	<meta name=\"Author\" content=\"Torrolin [author@mail.example] ,QQ: 000000  MSN: author@mail.example ,http://www.site.example\" />\n");
            sb.Append("	<meta name=\"Copyright\" content=\"" + Configure.Compay + "\" />\n");
            sb.Append("	<meta name=\"description\" content=\"" + Configure.DEscription + "\" />\n");
            sb.Append("	<meta name=\"Generator\" content=\"Torrolin!NT asp.net 2.0 ,Microsoft SQL Server 2000\" />\n");
            sb.Append("	<link href=\"/favicon.ico\" type=\"image/x-icon\" rel=\"icon\" />\n");
            sb.Append("	<link href=\"/favicon.ico\" type=\"image/x-icon\" rel=\"shortcut icon\" />\n");
            return sb.ToString();
        }
    }
}
