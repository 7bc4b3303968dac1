/*
 * Responds with a validation code drawn by a Calculation, whose mode is set to cookie before
 * Drawing is called.
 */
using System;
using VelreBex.ValidCode;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using VelreBex.Common;
using VelreBex.Encrypt;
using System.Web;
using System.Web.UI; 

namespace VelreBex.WebGame.Web.aspx
{
    /// <summary>
    /// 验证吗公共类
    /// </summary>
    public partial class validcode : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Calculation calc = new Calculation();
            calc.ValidCodeMode = "cookie";
            calc.Drawing();
        }
    } 
}
