/*
 * Renders HTML fragments for a category id taken from query value i. The id is decrypted and
 * converted in Page_Load, so Page_Load has to run before Monsters and Maps, which filter on it.
 * GetCategory lists map categories whose links go back through the /property/ rewrite with each id
 * encrypted.
 */
using System;
using System.Text;
using VelreBex.Common;
using VelreBex.Encrypt;
using VelreBex.WebGame.Entity;
using VelreBex.WebGame.Expand;
using VelreBex.WebGame.Operation;
 

namespace VelreBex.WebGame.Web.aspx
{
    public class property : System.Web.UI.Page
    {
        protected int id = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
           
            // Any failure while decrypting or converting leaves id at 0, so the filtered lists
            // query ClassId=0 instead of throwing.
            try
            {
                id = Utility.CheckInt(CryptCore.Decrypt(Utility.CheckStr(Request["i"])));
           }
            catch
            {

            }
        
        }
        protected void GetCategory()
        {
            VelreBex.Pagination.Condition condition = new VelreBex.Pagination.Condition();
            condition.TableName = "D_MapCategory";
          
            
            StringBuilder html = new StringBuilder();
            System.Collections.IList items = new D_Category().GetD_CategoryList(condition);
            foreach (D_CategoryEntity entity in items)
            {
               
                // Ids are encrypted to match the Decrypt in Page_Load. The link passes through the
                // BeginRequest rewrite to aspx/property.aspx?i=...
                html.Append("<li><a href=\"/property/" + VelreBex.Encrypt.CryptCore.Encrypt(entity.Id.ToString()) + ".aspx\">" + entity.ClassName + "</a></li>");
            }
            Response.Write(html.ToString());
        }
        protected void Monsters()
        {
            VelreBex.Pagination.Condition condition = new VelreBex.Pagination.Condition();
            condition.TableName = "D_Monster";
            // id is an int, so the condition text contains only digits, e.g. " And ClassId=7".
            condition.Conditions = " And ClassId=" + id;
            
            StringBuilder html = new StringBuilder();
            System.Collections.IList items = new D_property().GetD_propertyList(condition);
            foreach (D_propertyEntity entity in items)
            {
                // Each entity yields two rows: the picture beside an attributes cell spanning both
                // rows, then a row with the property text.
                html.Append("<tr >");
		        html.Append("<td class=\"c\"><img src=\""+entity.Picture+"\" /></td>");
		        html.Append("<td class=\"z\" rowspan=\"2\" valign=\"top\" >"+entity.Attributes+"</td>");
	            html.Append("</tr>");
		        html.Append("<tr >");
                html.Append("<td class=\"t\" valign=\"top\">"+entity.Property+"</td>");
                html.Append("</tr>");
            }
            Response.Write(html.ToString());
        }
        protected void Maps()
        {
            VelreBex.Pagination.Condition condition = new VelreBex.Pagination.Condition();
            condition.TableName = "D_Map";
            condition.Conditions = " And ClassId=" + id;
            
            StringBuilder html = new StringBuilder();
            System.Collections.IList items = new D_property().GetD_propertyList(condition);
            foreach (D_propertyEntity entity in items)
            {
                // Only the picture of each entity is used here, one div per item.
                html.Append("<div class=\"map\"><img src=\"" + entity.Picture + "\" /></div>");
            }
            Response.Write(html.ToString());
        }

    }

}
