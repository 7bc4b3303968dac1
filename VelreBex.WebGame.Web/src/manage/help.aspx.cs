/*
 * Help page linked from the management header. Page_Load is empty, so the page shows only its
 * markup.
 */
using System;
using VelreBex.Common;
using VelreBex.IO;
using VelreBex.WebGame.Expand;

namespace VelreBex.WebGame.Web.manage
{
    public class help : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
               
        }

         
    }

}
