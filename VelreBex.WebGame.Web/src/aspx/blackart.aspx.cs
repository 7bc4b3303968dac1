/*
 * Writes display rows for items stored in the D_Blackart table, filtered by class id. GetItems
 * writes its HTML straight to the response, so the rows land wherever the method is called during
 * rendering. Page_Load does nothing.
 */
using System;
using System.Web;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using VelreBex.WebGame.Operation;
using System.Text;
using VelreBex.WebGame.Entity;
using VelreBex.Pagination;
namespace VelreBex.WebGame.Web.aspx
{
	public class blackart : System.Web.UI.Page
	{
		
		#region Page_Load
		protected void Page_Load(object sender, System.EventArgs e)
		{
			
		}
		#endregion

		

		#region 取得列表
		/// <summary>
		/// 取得列表
		/// </summary>
		protected void GetItems(int id)
		{
			Condition con = new Condition();
			con.TableName = "D_Blackart";
			// id is an int, so the appended filter text is always numeric.
			con.Conditions = " And ClassId=" + id; 
            StringBuilder rowHtml = new StringBuilder();

            IList list = new D_property().GetD_propertyList(con);
            foreach (D_propertyEntity dentity in list)
            {
                // Each item takes two table rows: the picture and then the Property text down the
                // left, with the Attributes cell spanning both rows on the right through
                // rowspan=2.
                rowHtml.Append("<tr >");
                rowHtml.Append("<td class=\"c\"><img src=\"" + dentity.Picture + "\" /></td>");
                rowHtml.Append("<td class=\"z\" rowspan=\"2\" valign=\"top\" >" + dentity.Attributes + "</td>" );
                rowHtml.Append("</tr>");
                rowHtml.Append("<tr >");
                rowHtml.Append("<td class=\"t\" valign=\"top\">"+dentity.Property+"</td>" );
                rowHtml.Append("</tr>");
            }
            Response.Write(rowHtml.ToString());
		}
		#endregion

		

	}
}
