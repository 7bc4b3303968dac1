/*
 * Renders the public map section. The category id arrives encrypted in the query, and helper
 * methods write HTML straight into the response. GetCategory builds category links whose ids are
 * encrypted with the same CryptCore that Page_Load decrypts with, so both sides must stay on one
 * scheme. Monsters and Maps both filter by the shared id field, which stays 0 if decoding fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using VelreBex.Common;
using VelreBex.Encrypt;

namespace VelreBex.WebGame.Web.aspx
{
    public partial class map : System.Web.UI.Page
    {
        /// <summary>
        /// Category id shared by Monsters and Maps; only Page_Load sets it.
        /// </summary>
        protected int id = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Any exception from decrypting or converting is swallowed, which leaves id at 0,
                // so the filtered queries below use ClassId=0.
                id = Utility.CheckInt(CryptCore.Decrypt(Utility.CheckStr(Request["i"])));
            }
            catch
            {

            }
        }

        protected void GetCategory()
        {
            Pagination.Condition con = new VelreBex.Pagination.Condition();
            con.TableName = "D_MapCategory";
            StringBuilder sb = new StringBuilder();
            System.Collections.IList items = new Operation.D_Category().GetD_CategoryList(con);
            foreach (Entity.D_CategoryEntity _item in items)
            {
                // The id is encrypted with the same CryptCore whose Decrypt Page_Load uses, and
                // the result is placed in the link path.
                sb.Append("<li><a href=\"/map/" + CryptCore.Encrypt(_item.Id.ToString()) + ".aspx\">" + _item.ClassName + "</a></li>");
            }
            Response.Write(sb.ToString());
        }

        /// <summary>
        /// 怪物
        /// </summary>
        protected void Monsters()
        {
            Pagination.Condition con = new VelreBex.Pagination.Condition();
            con.TableName = "D_Monster";
            // id is an int, so the appended condition text is always a plain number.
            con.Conditions = " And ClassId=" + id;
            StringBuilder sb = new StringBuilder();
            System.Collections.IList items = new Operation.D_property().GetD_propertyList(con);
            foreach (Entity.D_propertyEntity _item in items)
            {
                // Each record takes two table rows: the first holds the picture and an attributes
                // cell spanning both rows, and the second puts the property text under the
                // picture.
                sb.Append("<tr >");
                sb.Append("<td class=\"c\"><img src=\"" + _item.Picture + "\" /></td>");
                sb.Append("<td class=\"z\" rowspan=\"2\" valign=\"top\" >" + _item.Attributes + "</td>");
                sb.Append("</tr>");
                sb.Append("<tr >");
                sb.Append("<td class=\"t\" valign=\"top\">" + _item.Property + "</td>");
                sb.Append("</tr>");

            }
            Response.Write(sb.ToString());
        }

        protected void Maps()
        {
            Pagination.Condition con = new VelreBex.Pagination.Condition();
            con.TableName = "D_Map";
            con.Conditions = " And ClassId=" + id;
            StringBuilder sb = new StringBuilder();
            System.Collections.IList items = new Operation.D_property().GetD_propertyList(con);
            foreach (Entity.D_propertyEntity _item in items)
            {
                sb.Append("<div class=\"map\"><img src=\"" + _item.Picture + "\" /></div>");
            }
            Response.Write(sb.ToString());
        }
    }
}
