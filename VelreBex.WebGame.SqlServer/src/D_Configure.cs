/*
 * Reads and writes one site configuration record through stored procedures called via SqlHelper.
 * Update sends every field of a D_ConfigureEntity, Id included, as a named parameter to
 * D_Configure_Update. GetD_ConfigureEntity runs D_Configure_GetInfoById and builds the entity from
 * the first row of the first result table. The two count fields are only returned here and are not
 * assigned anywhere in this class.
 */
using System.Data;
using System.Data.SqlClient;
using VelreBex.WebGame.Entity;
using VelreBex.WebGame.Methods;
using VelreBex.Date;
using VelreBex.Pagination;


namespace VelreBex.WebGame.SqlServer
{
    public class D_Configure : MD_Configure
    {
        /// <summary>
        /// Backing values for RecordCount and PageCount; as int fields they start at 0.
        /// </summary>
        protected int _recordcount;
        protected int _pagecount;
        public D_Configure(){}				
		public int RecordCount()
		{
			return _recordcount;
		}
		public int PageCount()
		{
			return _pagecount;
		}	
		/// <summary>
		/// Maps all 23 entity properties to parameters named after them, with Id among them, and
		/// returns SqlHelper.ExecuteNonQuery's result unchanged.
		/// </summary>
		public int Update(D_ConfigureEntity d_ConfigureEntity)
		{
			SqlParameter[] pams = new SqlParameter[23];
			pams[0] = new SqlParameter("@Id",d_ConfigureEntity.Id);
			pams[1] = new SqlParameter("@WebSiteName",d_ConfigureEntity.WebSiteName);
			pams[2] = new SqlParameter("@WebUrl",d_ConfigureEntity.WebUrl);
			pams[3] = new SqlParameter("@Contact",d_ConfigureEntity.Contact);
			pams[4] = new SqlParameter("@TelPhone",d_ConfigureEntity.TelPhone);
			pams[5] = new SqlParameter("@Fax",d_ConfigureEntity.Fax);
			pams[6] = new SqlParameter("@WebIcp",d_ConfigureEntity.WebIcp);
			pams[7] = new SqlParameter("@Email",d_ConfigureEntity.Email);
			pams[8] = new SqlParameter("@WebTitle",d_ConfigureEntity.WebTitle);
			pams[9] = new SqlParameter("@KeyWords",d_ConfigureEntity.KeyWords);
			pams[10] = new SqlParameter("@Generator",d_ConfigureEntity.Generator);
			pams[11] = new SqlParameter("@DEscription",d_ConfigureEntity.DEscription);
			pams[12] = new SqlParameter("@Author",d_ConfigureEntity.Author);
			pams[13] = new SqlParameter("@Compay",d_ConfigureEntity.Compay);
			pams[14] = new SqlParameter("@OfficeAdd",d_ConfigureEntity.OfficeAdd);
			pams[15] = new SqlParameter("@PostCode",d_ConfigureEntity.PostCode);
			pams[16] = new SqlParameter("@Mobile",d_ConfigureEntity.Mobile);
			pams[17] = new SqlParameter("@CreateHtml",d_ConfigureEntity.CreateHtml);
			pams[18] = new SqlParameter("@StartLanguage",d_ConfigureEntity.StartLanguage);
			pams[19] = new SqlParameter("@DefaultSkin",d_ConfigureEntity.DefaultSkin);
			pams[20] = new SqlParameter("@Visitors",d_ConfigureEntity.Visitors);
			pams[21] = new SqlParameter("@Associators",d_ConfigureEntity.Associators);
			pams[22] = new SqlParameter("@HotKeyWord",d_ConfigureEntity.HotKeyWord);
   			return SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure,"D_Configure_Update",pams);
		}

		/// <summary>
		/// Returns null when the procedure yields no rows; when it yields several, only the first
		/// is used.
		/// </summary>
		public D_ConfigureEntity GetD_ConfigureEntity(int Id)
		{
			D_ConfigureEntity d_ConfigureEntity = null;
			SqlParameter[] pams = new SqlParameter[1];
			pams[0] = new SqlParameter("@Id",Id);
			DataSet ds = SqlHelper.ExecuteDataSet(CommandType.StoredProcedure,"D_Configure_GetInfoById",pams);
			if(ds.Tables[0].Rows.Count>0)
			{
				DataRow dr = ds.Tables[0].Rows[0];
				// Every column goes through ToString and is then parsed. CreateHtml must read as
				// "True" or "False" for bool.Parse, and Id, DefaultSkin, Visitors and Associators
				// must be integer text. A DBNull column turns into an empty string, which makes
				// int.Parse or bool.Parse throw FormatException.
				d_ConfigureEntity = new D_ConfigureEntity(int.Parse(dr["Id"].ToString()),dr["WebSiteName"].ToString(),dr["WebUrl"].ToString(),dr["Contact"].ToString(),dr["TelPhone"].ToString(),dr["Fax"].ToString(),dr["WebIcp"].ToString(),dr["Email"].ToString(),dr["WebTitle"].ToString(),dr["KeyWords"].ToString(),dr["Generator"].ToString(),dr["DEscription"].ToString(),dr["Author"].ToString(),dr["Compay"].ToString(),dr["OfficeAdd"].ToString(),dr["PostCode"].ToString(),dr["Mobile"].ToString(),bool.Parse(dr["CreateHtml"].ToString()),dr["StartLanguage"].ToString(),int.Parse(dr["DefaultSkin"].ToString()),int.Parse(dr["Visitors"].ToString()),int.Parse(dr["Associators"].ToString()),dr["HotKeyWord"].ToString());
			}
			return d_ConfigureEntity;		
		}																	
	}
}
