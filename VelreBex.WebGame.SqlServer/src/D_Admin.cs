/*
 * Implements MD_Admin for SQL Server. Each method packs its arguments or entity fields into a
 * SqlParameter array and runs a named stored procedure through SqlHelper. Writes return the
 * integer from ExecuteNonQuery unchanged. Reads turn rows of table 0 into D_AdminEntity objects,
 * using the same nine-column mapping in every read method. The paged list also stores the totals
 * from table 1 in two instance fields. RecordCount and PageCount report those fields afterwards,
 * so they only mean something after a paged query on the same instance.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using VelreBex.WebGame.Entity;
using VelreBex.WebGame.Methods;
using VelreBex.Date;
using VelreBex.Pagination;


namespace VelreBex.WebGame.SqlServer
{
    public class D_Admin : MD_Admin
    {
        /// <summary>
        /// Set only by the paged GetD_AdminList; it stays at the int default of 0 until then and is
        /// overwritten by each paged call.
        /// </summary>
        protected int _recordcount;
        protected int _pagecount;
        public D_Admin(){}				
		public int RecordCount()
		{
			return _recordcount;
		}
		public int PageCount()
		{
			return _pagecount;
		}	
		/// <summary>
		/// Id, TempPwd, CreateTime, LoginTime and LoginNum are not sent, so their stored values
		/// come from D_Admin_Create or column defaults.
		/// </summary>
		public int Insert(D_AdminEntity d_AdminEntity)
		{
			SqlParameter[] pams = new SqlParameter[4];
			pams[0] = new SqlParameter("@UserName",d_AdminEntity.UserName);
			pams[1] = new SqlParameter("@UserPwd",d_AdminEntity.UserPwd);
			pams[2] = new SqlParameter("@UserPower",d_AdminEntity.UserPower);
			pams[3] = new SqlParameter("@LastIp",d_AdminEntity.LastIp);
   			return SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure,"D_Admin_Create",pams);
		}
		/// <summary>
		/// TempPwd is not among these parameters; it is written only through UpdateTempPwd.
		/// </summary>
		public int Update(D_AdminEntity d_AdminEntity)
		{
			SqlParameter[] pams = new SqlParameter[5];
			pams[0] = new SqlParameter("@Id",d_AdminEntity.Id);
			pams[1] = new SqlParameter("@UserName",d_AdminEntity.UserName);
			pams[2] = new SqlParameter("@UserPwd",d_AdminEntity.UserPwd);
			pams[3] = new SqlParameter("@UserPower",d_AdminEntity.UserPower);
			pams[4] = new SqlParameter("@LastIp",d_AdminEntity.LastIp);
   			return SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure,"D_Admin_Update",pams);
		}
		public int Del(int Id)
		{
			SqlParameter[] pams = new SqlParameter[1];
			pams[0] = new SqlParameter("@Id",Id);
   			return SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure,"D_Admin_Del",pams);
		}
		public int UpdatePower(int Id)
		{
			SqlParameter[] pams = new SqlParameter[1];
			pams[0] = new SqlParameter("@Id",Id);
   			return SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure,"D_Admin_Power",pams);
		}
		/// <summary>
		/// Only Id and TempPwd are sent; every other field of the entity is ignored here.
		/// </summary>
		public int UpdateTempPwd(D_AdminEntity d_AdminEntity)
		{
			SqlParameter[] pams = new SqlParameter[2];
			pams[0] = new SqlParameter("@Id",d_AdminEntity.Id);
			pams[1] = new SqlParameter("@TempPwd",d_AdminEntity.TempPwd);
   			return SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure,"D_Admin_Temp",pams);
		}
		/// <summary>
		/// The string form goes to D_Admin_Dels, a different procedure from the int form's
		/// D_Admin_Del, and the string's format is read there.
		/// </summary>
		public int Del(string Id)
		{
			SqlParameter[] pams = new SqlParameter[1];
			pams[0] = new SqlParameter("@Id",Id);
   			return SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure,"D_Admin_Dels",pams);
		}																
		public D_AdminEntity GetD_AdminEntity(string UserName)
		{
			D_AdminEntity d_AdminEntity = null;
			SqlParameter[] pams = new SqlParameter[1];
			pams[0] = new SqlParameter("@UserName",UserName);
			DataSet ds = SqlHelper.ExecuteDataSet(CommandType.StoredProcedure,"D_Admin_GetInfoByName",pams);
			// If several rows come back only the first is used; with none the method returns null.
			if(ds.Tables[0].Rows.Count>0)
			{
				DataRow dr = ds.Tables[0].Rows[0];
				// Every column goes through ToString and then a parse, so a DBNull or missing
				// column throws. bool.Parse accepts only "True" or "False", which is how a bit
				// value prints, and both dates are read with the current culture.
				d_AdminEntity = new D_AdminEntity(int.Parse(dr["Id"].ToString()),dr["UserName"].ToString(),dr["UserPwd"].ToString(),dr["TempPwd"].ToString(),bool.Parse(dr["UserPower"].ToString()),DateTime.Parse(dr["CreateTime"].ToString()),DateTime.Parse(dr["LoginTime"].ToString()),int.Parse(dr["LoginNum"].ToString()),dr["LastIp"].ToString());
			}
			return d_AdminEntity;		
		}
		public D_AdminEntity GetD_AdminEntity(int Id)
		{
			D_AdminEntity d_AdminEntity = null;
			SqlParameter[] pams = new SqlParameter[1];
			pams[0] = new SqlParameter("@Id",Id);
			// Same mapping as the name lookup, keyed by Id instead; null when no row matches.
			DataSet ds = SqlHelper.ExecuteDataSet(CommandType.StoredProcedure,"D_Admin_GetInfoById",pams);
			if(ds.Tables[0].Rows.Count>0)
			{
				DataRow dr = ds.Tables[0].Rows[0];
				d_AdminEntity = new D_AdminEntity(int.Parse(dr["Id"].ToString()),dr["UserName"].ToString(),dr["UserPwd"].ToString(),dr["TempPwd"].ToString(),bool.Parse(dr["UserPower"].ToString()),DateTime.Parse(dr["CreateTime"].ToString()),DateTime.Parse(dr["LoginTime"].ToString()),int.Parse(dr["LoginNum"].ToString()),dr["LastIp"].ToString());
			}
			return d_AdminEntity;		
		}		
		public IList GetD_AdminList(Condition _condition)
		{
			IList list = new ArrayList();
			
			// An empty TableName is written back into the caller's Condition, so a reused object
			// keeps "D_Admin" on later calls; a null TableName is not replaced.
			if(_condition.TableName == "")_condition.TableName="D_Admin";
   			SqlParameter[] pams = new SqlParameter[5];
			pams[0] = new SqlParameter("@TableName",_condition.TableName);
			pams[1] = new SqlParameter("@TopNum",_condition.TopNum);
			pams[2] = new SqlParameter("@FieldList",_condition.FieldList);
			pams[3] = new SqlParameter("@Conditions",_condition.Conditions);
			pams[4] = new SqlParameter("@OrderBy",_condition.OrderBy);
			// The result must carry all nine mapped columns, so FieldList has to yield them or the
			// row mapping below throws.
			DataSet ds = SqlHelper.ExecuteDataSet(CommandType.StoredProcedure,"D_Condition",pams);
			for(int i=0;i<ds.Tables[0].Rows.Count;i++)
			{
				DataRow dr = ds.Tables[0].Rows[i];
				D_AdminEntity d_AdminEntity = new D_AdminEntity(int.Parse(dr["Id"].ToString()),dr["UserName"].ToString(),dr["UserPwd"].ToString(),dr["TempPwd"].ToString(),bool.Parse(dr["UserPower"].ToString()),DateTime.Parse(dr["CreateTime"].ToString()),DateTime.Parse(dr["LoginTime"].ToString()),int.Parse(dr["LoginNum"].ToString()),dr["LastIp"].ToString());
				list.Add(d_AdminEntity);
			}
			return list;	
		}
		
		public IList GetD_AdminList(Pagination.Pagination _pagination)
		{
			IList list = new ArrayList();
   			// The same write-back happens here: an empty TableName on the caller's Pagination
   			// becomes "D_Admin" and stays that way.
   			if(_pagination.TableName == "")_pagination.TableName="D_Admin";
   			SqlParameter[] pams = new SqlParameter[10];
			pams[0] = new SqlParameter("@TableName",_pagination.TableName);
			pams[1] = new SqlParameter("@PKey",_pagination.PKey);
			pams[2] = new SqlParameter("@FieldList",_pagination.FieldList);
			pams[3] = new SqlParameter("@Condition",_pagination.Condition);
			pams[4] = new SqlParameter("@OrderBy",_pagination.OrderBy);
			pams[5] = new SqlParameter("@Sql",_pagination.Sql);
			pams[6] = new SqlParameter("@SqlGetRC",_pagination.SqlGetRC);
			pams[7] = new SqlParameter("@CurrPage",_pagination.CurrPage);
			pams[8] = new SqlParameter("@PageSize",_pagination.PageSize);
			pams[9] = new SqlParameter("@RecordCount",_pagination.RecordCount);
			// D_Pagination must return the page rows in table 0 and one totals row in table 1.
			DataSet ds = SqlHelper.ExecuteDataSet(CommandType.StoredProcedure,"D_Pagination",pams);
			// The totals are stored before any row is mapped. For example, a totals row of
			// RecordCount 25 and PageCount 3 makes RecordCount() return 25 and PageCount() return
			// 3, even if a later row parse throws.
			_recordcount = int.Parse(ds.Tables[1].Rows[0]["RecordCount"].ToString());
			_pagecount = int.Parse(ds.Tables[1].Rows[0]["PageCount"].ToString());
			for(int i=0;i<ds.Tables[0].Rows.Count;i++)
			{
				DataRow dr = ds.Tables[0].Rows[i];
 				D_AdminEntity d_AdminEntity = new D_AdminEntity(int.Parse(dr["Id"].ToString()),dr["UserName"].ToString(),dr["UserPwd"].ToString(),dr["TempPwd"].ToString(),bool.Parse(dr["UserPower"].ToString()),DateTime.Parse(dr["CreateTime"].ToString()),DateTime.Parse(dr["LoginTime"].ToString()),int.Parse(dr["LoginNum"].ToString()),dr["LastIp"].ToString());
				list.Add(d_AdminEntity);
			}
			return list;			
		}		
	}
}
