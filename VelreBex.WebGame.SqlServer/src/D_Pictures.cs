/*
 * Reads and writes picture records through stored procedures called with SqlHelper. Insert, Update
 * and both Del overloads pass entity fields or an id as parameters and return what ExecuteNonQuery
 * gives back. The load methods turn each result row into a D_PicturesEntity. The paged list also
 * stores the total record and page counts in instance fields, so RecordCount and PageCount are
 * only meaningful after calling it on the same instance.
 */
using System.Collections;
using System.Data.SqlClient;
using System.Data;
using VelreBex.WebGame.Methods;
using VelreBex.WebGame.Entity;
using VelreBex.Date;
using VelreBex.Pagination;
namespace VelreBex.WebGame.SqlServer
{
	/// <summary>
	/// 数据类 :操作表{业务逻辑}
	/// </summary>
	public class D_Pictures : MD_Pictures
	{
		/// <summary>
		/// Set only by the paged GetD_PicturesList and zero until then; each paged call overwrites
		/// both fields.
		/// </summary>
		protected int _recordcount;
		protected int _pagecount;

		public D_Pictures()
		{
		}

		//获得记录总数
		public int RecordCount()
		{
			// Reports the total from the most recent paged query on this instance, not from the
			// condition-based list.
			return _recordcount;
		}
		//获得分页页数
		public int PageCount()
		{
			return _pagecount;
		}
		/// <summary>
		/// 插入数据
		/// </summary>
		public int Insert(D_PicturesEntity d_PicturesEntity)
		{
		  // Id and ViewNum are not sent, so the procedure is left to supply them.
		  SqlParameter[] sqlparam = new SqlParameter[4]{
		  new SqlParameter("@Title",d_PicturesEntity.Title),
		  new SqlParameter("@PicUrl",d_PicturesEntity.PicUrl),
		  new SqlParameter("@ClassId",d_PicturesEntity.ClassId),
		  new SqlParameter("@ClassName",d_PicturesEntity.ClassName)};
            return SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "D_Pictures_Create", sqlparam);
		}

        /// <summary>
        /// 更新数据
        /// </summary>
        public int Update(D_PicturesEntity d_PicturesEntity)
        {
            // Same as Insert plus @Id to pick the row; ViewNum is not passed, so an update cannot
            // change it.
            SqlParameter[] sqlparam = new SqlParameter[5]{
		  new SqlParameter("@Id",d_PicturesEntity.Id),
		  new SqlParameter("@Title",d_PicturesEntity.Title),
		  new SqlParameter("@PicUrl",d_PicturesEntity.PicUrl),
		  new SqlParameter("@ClassId",d_PicturesEntity.ClassId),
		  new SqlParameter("@ClassName",d_PicturesEntity.ClassName)};
            return SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "D_Pictures_Update", sqlparam);
        }

		public int Del(int Id)
		{
			SqlParameter[] sqlparam = new SqlParameter[1]{new SqlParameter("@Id",Id)};
			return SqlHelper.ExecuteNonQuery (CommandType.StoredProcedure, "D_Pictures_Del", sqlparam );
		}

		public int Del(string Id)
		{
			SqlParameter[] sqlparam = new SqlParameter[1]{new SqlParameter("@Id",Id)};
			// The string overload sends its text as @Id to a separate procedure, D_Pictures_Dels,
			// instead of D_Pictures_Del.
			return SqlHelper.ExecuteNonQuery (CommandType.StoredProcedure, "D_Pictures_Dels", sqlparam );
		}

		/// <summary>
		/// 装载DataBase实体
		/// 条件1
		/// </summary>
		public D_PicturesEntity GetD_PicturesEntity(int Id)
		{
			D_PicturesEntity d_PicturesEntity =null;;
			SqlParameter[] sqlparam = new SqlParameter[1]{new SqlParameter("@Id",Id)};
			DataSet v = SqlHelper.ExecuteDataSet(CommandType.StoredProcedure, "D_Pictures_GetInfoById",sqlparam);
			// With no matching row the method returns null, so callers must check for it.
			if(v.Tables[0].Rows.Count>0)
			{
				DataRow datarow = v.Tables[0].Rows[0];				
				// Values go through ToString before int.Parse, so a DBNull in Id, ViewNum or
				// ClassId becomes an empty string and throws a FormatException.
				d_PicturesEntity =new D_PicturesEntity (int.Parse (datarow["Id"].ToString()),datarow["Title"].ToString(),datarow["PicUrl"].ToString(),int.Parse (datarow["ViewNum"].ToString()),int.Parse (datarow["ClassId"].ToString()),datarow["ClassName"].ToString()); 
			}
			return d_PicturesEntity;
		}

		public IList GetD_PicturesList(Condition _condition)
		{
			IList list = new ArrayList();
			// Only an empty string is replaced; a null TableName is passed on unchanged.
			if(_condition.TableName=="")_condition.TableName = "D_Pictures";
			SqlParameter[] sqlparam = new SqlParameter[]{
			new SqlParameter("@TableName",_condition.TableName),
			new SqlParameter("@TopNum",_condition.TopNum),
			new SqlParameter("@FieldList",_condition.FieldList),
			new SqlParameter("@Conditions",_condition.Conditions),
			new SqlParameter("@OrderBy",_condition.OrderBy)};
			DataSet v = SqlHelper.ExecuteDataSet(CommandType.StoredProcedure, "D_Condition",sqlparam);
			for(int i=0;i<v.Tables[0].Rows.Count;i++)
			{
				DataRow datarow = v.Tables[0].Rows[i];
				// The rows must hold all six columns read here whatever FieldList asks for, or the
				// indexer throws.
				D_PicturesEntity d_PicturesEntity =new D_PicturesEntity (int.Parse (datarow["Id"].ToString()),datarow["Title"].ToString(),datarow["PicUrl"].ToString(),int.Parse (datarow["ViewNum"].ToString()),int.Parse (datarow["ClassId"].ToString()),datarow["ClassName"].ToString()); 
				list.Add(d_PicturesEntity);
			}
			return list;
		}
		
		public IList GetD_PicturesList(Pagination.Pagination _pagination)
		{
			IList list = new ArrayList();
			if(_pagination.TableName=="")_pagination.TableName = "D_Pictures";
			SqlParameter[] sqlparam;
			sqlparam = new SqlParameter[]{
			new SqlParameter("@TableName",_pagination.TableName),
			new SqlParameter("@PKey",_pagination.PKey),
			new SqlParameter("@FieldList",_pagination.FieldList),
			new SqlParameter("@Condition",_pagination.Condition),
			new SqlParameter("@OrderBy",_pagination.OrderBy),
			new SqlParameter("@Sql",_pagination.Sql),
			new SqlParameter("@SqlGetRC",_pagination.SqlGetRC),
			new SqlParameter("@CurrPage",_pagination.CurrPage),
			new SqlParameter("@PageSize",_pagination.PageSize),
			new SqlParameter("@RecordCount",_pagination.RecordCount)};
			// D_Pagination returns two tables: the current page's rows in Tables[0] and a row of
			// totals in Tables[1].
			DataSet v = SqlHelper.ExecuteDataSet(CommandType.StoredProcedure, "D_Pagination",sqlparam);
			// Throws if Tables[1] has no rows, leaving both counts at their previous values.
			this._recordcount = int.Parse(v.Tables[1].Rows[0]["RecordCount"].ToString());
			this._pagecount = int.Parse(v.Tables[1].Rows[0]["PageCount"].ToString());
			// Only the current page's rows are mapped; for example, a PageSize of 10 on the last
			// of 23 records yields 3 entities while RecordCount stays 23.
			for(int i=0;i<v.Tables[0].Rows.Count;i++)
			{
				DataRow datarow = v.Tables[0].Rows[i];
				D_PicturesEntity d_PicturesEntity =new D_PicturesEntity (int.Parse (datarow["Id"].ToString()),datarow["Title"].ToString(),datarow["PicUrl"].ToString(),int.Parse (datarow["ViewNum"].ToString()),int.Parse (datarow["ClassId"].ToString()),datarow["ClassName"].ToString()); 
				list.Add(d_PicturesEntity);
			}
			return list;
		}
	}
}
