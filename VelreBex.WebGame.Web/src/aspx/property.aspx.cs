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
            VelreBex.Pagination.Condition df = new VelreBex.Pagination.Condition();
            df.TableName = "D_MapCategory";
          
            
            StringBuilder html = new StringBuilder();
            System.Collections.IList df1 = new D_Category().GetD_CategoryList(df);
            foreach (D_CategoryEntity file in df1)
            {
               
                html.Append("<li><a href=\"/property/" + VelreBex.Encrypt.CryptCore.Encrypt(file.Id.ToString()) + ".aspx\">" + file.ClassName + "</a></li>");
            }
            Response.Write(html.ToString());
        }
        protected void Monsters()
        {
            VelreBex.Pagination.Condition df = new VelreBex.Pagination.Condition();
            df.TableName = "D_Monster";
            df.Conditions = " And ClassId=" + id;
            
            StringBuilder html = new StringBuilder();
            System.Collections.IList df1 = new D_property().GetD_propertyList(df);
            foreach (D_propertyEntity file in df1)
            {
                html.Append("<tr >");
		        html.Append("<td class=\"c\"><img src=\""+file.Picture+"\" /></td>");
		        html.Append("<td class=\"z\" rowspan=\"2\" valign=\"top\" >"+file.Attributes+"</td>");
	            html.Append("</tr>");
		        html.Append("<tr >");
                html.Append("<td class=\"t\" valign=\"top\">"+file.Property+"</td>");
                html.Append("</tr>");
            }
            Response.Write(html.ToString());
        }
        protected void Maps()
        {
            VelreBex.Pagination.Condition df = new VelreBex.Pagination.Condition();
            df.TableName = "D_Map";
            df.Conditions = " And ClassId=" + id;
            
            StringBuilder html = new StringBuilder();
            System.Collections.IList df1 = new D_property().GetD_propertyList(df);
            foreach (D_propertyEntity file in df1)
            {
                html.Append("<div class=\"map\"><img src=\"" + file.Picture + "\" /></div>");
            }
            Response.Write(html.ToString());
        }

    }

}
