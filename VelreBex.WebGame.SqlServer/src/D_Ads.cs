/*
 * Maps D_AdsEntity records (Id, Titles, PicUrl, locality) to SQL Server stored procedures through
 * SqlHelper. The write calls copy entity fields into named parameters and return SqlHelper's
 * result. The read calls turn DataSet rows into new entities. Both list methods use the shared
 * D_Condition and D_Pagination procedures and set the table name to D_Ads when it is empty. Only
 * the paged list fills _recordcount and _pagecount, so RecordCount and PageCount report the totals
 * of the latest paged call on the same instance, and 0 before any such call.
 */
using System.Data;
using System.Data.SqlClient;
using VelreBex.Date;
using VelreBex.Pagination;
using VelreBex.WebGame.Entity;
using VelreBex.WebGame.Methods;

namespace VelreBex.WebGame.SqlServer
{
	/// <summary>
	/// SqlServer数据库访问类
	/// </summary>
	public class D_Ads : MD_Ads
	{
		/// <summary>
		/// Total row count from the summary row of the last D_Pagination call on this instance. It
		/// stays 0 until GetD_AdsList(Pagination) runs; the Condition overload never changes it.
		/// </summary>
		protected int   _recordcount;
		/// <summary>
		/// Page total read from the same summary row as _recordcount, so both describe the same
		/// paged query.
		/// </summary>
		protected int   _pagecount;
		public D_Ads()
		{
		}
		/// <summary>
		/// 返回记录总数
		/// </summary>
		/// <returns>记录总数</returns>
		public int RecordCount()
		{
			// Returns a cached value, not a fresh count. After a paged call whose summary row
			// reports RecordCount 37, this returns 37 until the next paged call.
			return _recordcount;
		}
		/// <summary>
		/// 返回总页数
		/// </summary>
		/// <returns>总页数</returns>
		public int PageCount()
		{
			return _pagecount;
		}
		/// <summary>
		/// 添加一个新记录
		/// </summary>
		/// <param name="d_AdsEntity">d_Ads实体对象</param>
		/// <returns>添加记录数</returns>
		public int Insert(D_AdsEntity d_AdsEntity)
		{
			// Id is not sent, so the new row's key is not taken from the entity. The parameter
			// names must match the ones D_Ads_Create declares.
			SqlParameter [] parameters = new SqlParameter [] 
                                         {
                                         new SqlParameter("@Titles", d_AdsEntity.Titles), 
                                         new SqlParameter("@PicUrl", d_AdsEntity.PicUrl), 
                                         new SqlParameter("@locality", d_AdsEntity.locality)
                                         };

			// Returns whatever SqlHelper.ExecuteNonQuery reports for the procedure.
			return SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "D_Ads_Create", parameters);
		}
		/// <summary>
		/// 更新记录
		/// </summary>
		/// <param name="d_AdsEntity">d_Ads实体对象</param>
		/// <returns>更新记录数</returns>
		public int Update(D_AdsEntity d_AdsEntity)
		{
			// The same three fields as Insert, plus @Id to select the row to change.
			SqlParameter [] parameters = new SqlParameter [] 
                                         {
                                         new SqlParameter("@Id", d_AdsEntity.Id), 
                                         new SqlParameter("@Titles", d_AdsEntity.Titles), 
                                         new SqlParameter("@PicUrl", d_AdsEntity.PicUrl), 
                                         new SqlParameter("@locality", d_AdsEntity.locality)
                                         };

			return SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "D_Ads_Update", parameters);
		}
		/// <summary>
		/// 删除指定记录
		/// </summary>
		/// <param name="Id">Id. </param>
		/// <returns>删除记录数</returns>
		public int Del(int Id)
		{
			SqlParameter [] parameters = new SqlParameter [] 
                                         {
                                             new SqlParameter("@Id", Id)
                                         };

			// Overload resolution picks this version for an int and the other for a string, and
			// each calls a different procedure.
			return SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "D_Ads_Del", parameters);
		}
		/// <summary>
		/// 删除指定记录
		/// </summary>
		/// <param name="Id">Id.,Id. </param>
		/// <returns>删除记录数</returns>
		public int Del(string Id)
		{
			SqlParameter [] parameters = new SqlParameter [] 
                                         {
                                             new SqlParameter("@Id", Id)
                                         };

			// The string is passed through to D_Ads_Dels as text, with no parsing or checking
			// here.
			return SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "D_Ads_Dels", parameters);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		/// <param name="Id">Id</param>
		/// <returns>D_AdsEntity实体</returns>
		public D_AdsEntity GetD_AdsEntity(int Id)
		{
			// Stays null when the procedure returns no row, so callers must check for null.
			D_AdsEntity d_AdsEntity = null;

			SqlParameter [] parameters = new SqlParameter [] 
                                         {
                                             new SqlParameter("@Id", Id)
                                         };
            
			DataSet ds = SqlHelper.ExecuteDataSet(CommandType.StoredProcedure, "D_Ads_GetInfoById", parameters);

			// Only the first row of the first table is used; any further rows are ignored.
			if(ds.Tables[0].Rows.Count > 0)
			{
				DataRow row = ds.Tables[0].Rows[0];
                
				// Each column is turned into text and parsed back. A NULL Id or locality becomes
				// an empty string, and int.Parse then throws FormatException. The arguments are
				// positional and must follow the D_AdsEntity constructor's parameter order.
				d_AdsEntity = new D_AdsEntity(int.Parse(
                  row["Id"].ToString()),
                                                                                  row["Titles"].ToString(),
                                                                                  row["PicUrl"].ToString(),
                                                                                  int.Parse(row["locality"].ToString())
                                                                                 );
			}
			return d_AdsEntity;
		}
		/// <summary>
		/// 得到一个对象实体集合
		/// <param name="_condition">查询条件实体</param>
		/// </summary>
		public System.Collections.IList GetD_AdsList(Condition _condition)
		{
            System.Collections.IList list = new System.Collections.ArrayList();

            // Only an empty string is replaced. A null TableName stays null, because null == "" is
            // false. The default is written into the condition passed in, not a copy made here.
            if (_condition.TableName=="") _condition.TableName="D_Ads";
            
            SqlParameter [] parameters = new SqlParameter [] 
            {
                                             new SqlParameter("@TableName", _condition.TableName),
                                             new SqlParameter("@TopNum", _condition.TopNum),
                                             new SqlParameter("@FieldList", _condition.FieldList),
                                             new SqlParameter("@Conditions", _condition.Conditions),
                                             new SqlParameter("@OrderBy", _condition.OrderBy)
            };
            // D_Condition returns rows from whatever table and field list the condition names, but
            // every row is still read as Id, Titles, PicUrl and locality. FieldList must include
            // those columns, or the DataRow lookup throws.
            DataSet ds = SqlHelper.ExecuteDataSet(CommandType.StoredProcedure, "D_Condition", parameters);
			// An empty result gives an empty list, never null.
			for (int i=0;i<ds.Tables[0].Rows.Count;i++)
			{
                DataRow row = ds.Tables[0].Rows[i];
                D_AdsEntity d_AdsEntity = new D_AdsEntity(int.Parse(
                                                                          row["Id"].ToString()),
                                                                          row["Titles"].ToString(),
                                                                          row["PicUrl"].ToString(),
                                                                          int.Parse(row["locality"].ToString())
                                                                          );
                list.Add(d_AdsEntity);
			}
            return list;
		}
		/// <summary>
		/// 得到一个对象实体集合
		/// <param name="_pagination">查询条件实体</param>
		/// </summary>
		public System.Collections.IList GetD_AdsList(Pagination.Pagination _pagination)
		{
            System.Collections.IList list = new System.Collections.ArrayList();

            // The same empty-string default as the Condition overload, written back into the
            // pagination object.
            if (_pagination.TableName=="") _pagination.TableName="D_Ads";

            SqlParameter [] parameters = new SqlParameter [] 
                                         {
                                             new SqlParameter("@TableName", _pagination.TableName),
                                             new SqlParameter("@PKey", _pagination.PKey),
                                             new SqlParameter("@FieldList", _pagination.FieldList),
                                             new SqlParameter("@Condition", _pagination.Condition),
                                             new SqlParameter("@OrderBy", _pagination.OrderBy),
                                             new SqlParameter("@Sql", _pagination.Sql),
                                             new SqlParameter("@SqlGetRC", _pagination.SqlGetRC),
                                             new SqlParameter("@CurrPage", _pagination.CurrPage),
                                             new SqlParameter("@PageSize", _pagination.PageSize),
                                             new SqlParameter("@RecordCount", _pagination.RecordCount)
                                         };
			// Two result tables are expected: the rows of the requested page first, then a summary
			// row with RecordCount and PageCount.
			DataSet ds = SqlHelper.ExecuteDataSet(CommandType.StoredProcedure, "D_Pagination", parameters);
			// The totals are read before any page rows are converted. If the summary table is
			// missing, indexing Tables[1] throws and neither cached total changes.
			_recordcount=int.Parse(ds.Tables[1].Rows[0]["RecordCount"].ToString());
			_pagecount=int.Parse(ds.Tables[1].Rows[0]["PageCount"].ToString());
			for (int i=0;i<ds.Tables[0].Rows.Count;i++)
			{
                DataRow row = ds.Tables[0].Rows[i];
                // The same positional mapping and parsing rules as GetD_AdsEntity apply to each
                // page row.
                D_AdsEntity d_AdsEntity = new D_AdsEntity(int.Parse(
                                                                          row["Id"].ToString()),
                                                                          row["Titles"].ToString(),
                                                                          row["PicUrl"].ToString(),
                                                                          int.Parse(row["locality"].ToString())
                                                                          );
                list.Add(d_AdsEntity);
			}
            return list;
		}
	}
}
