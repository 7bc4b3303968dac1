/*
 * Maps D_MessageEntity records to SQL Server stored procedures through SqlHelper. Each record
 * holds contact fields, a content text, a creation time, a reply text, a host IP and a boolean
 * state. Insert sends only the submitted fields, Update sends only the Id and reply, and the
 * Id-only calls leave their changes to their procedures, so different procedures write different
 * columns. Both readers build entities from the same twelve columns, parsing Id, CreateTime and
 * State from text. The paged list stores its summary totals in instance fields, so RecordCount and
 * PageCount must be called after GetD_MessageList(Pagination) on the same object.
 */
using System;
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
	public class D_Message : MD_Message
	{
		/// <summary>
		/// Total row count from the last D_Pagination call on this instance. It is 0 until a paged
		/// list runs, and the Condition overload leaves it unchanged.
		/// </summary>
		protected int   _recordcount;
		/// <summary>
		/// Page total from the same summary row, so it always pairs with _recordcount.
		/// </summary>
		protected int   _pagecount;
		public D_Message()
		{
		}
		/// <summary>
		/// 返回记录总数
		/// </summary>
		/// <returns>记录总数</returns>
		public int RecordCount()
		{
			// A cached value. With two instances, each one reports only the totals of its own last
			// paged call.
			return _recordcount;
		}
		/// <summary>
		/// 返回总页数
		/// </summary>
		/// <returns>总页数</returns>
		public int PageCount()
		{
			// Returns the PageCount that D_Pagination reported; nothing is computed here from the
			// record count or page size.
			return _pagecount;
		}
		/// <summary>
		/// 添加一个新记录
		/// </summary>
		/// <param name="d_MessageEntity">d_Message实体对象</param>
		/// <returns>添加记录数</returns>
		public int Insert(D_MessageEntity d_MessageEntity)
		{
			// Id, CreateTime, Revert and State are not sent. Their values on insert depend on
			// D_Message_Create and the table, not on this entity. HostIp is stored exactly as the
			// caller set it on the entity.
			SqlParameter [] parameters = new SqlParameter [] 
                                         {
                                         new SqlParameter("@ByName", d_MessageEntity.ByName), 
                                         new SqlParameter("@MirName", d_MessageEntity.MirName), 
                                         new SqlParameter("@TencentQQ", d_MessageEntity.TencentQQ), 
                                         new SqlParameter("@MirUrl", d_MessageEntity.MirUrl), 
                                         new SqlParameter("@Telphone", d_MessageEntity.Telphone), 
                                         new SqlParameter("@Email", d_MessageEntity.Email), 
                                         new SqlParameter("@Content", d_MessageEntity.Content), 
                                         new SqlParameter("@HostIp", d_MessageEntity.HostIp)
                                         };

			// Returns whatever SqlHelper.ExecuteNonQuery reports for the procedure.
			return SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "D_Message_Create", parameters);
		}
		/// <summary>
		/// 更新记录
		/// </summary>
		/// <param name="d_MessageEntity">d_Message实体对象</param>
		/// <returns>更新记录数</returns>
		public int Update(D_MessageEntity d_MessageEntity)
		{
			// Only @Id and @Revert are sent. Any other fields changed on the entity are not saved
			// by this call.
			SqlParameter [] parameters = new SqlParameter [] 
                                         {
                                         new SqlParameter("@Id", d_MessageEntity.Id), 
                                         new SqlParameter("@Revert", d_MessageEntity.Revert)
                                         };

			return SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "D_Message_Update", parameters);
		}
		/// <summary>
		/// 更新指定记录
		/// </summary>
		/// <param name="Id">Id. </param>
		/// <returns>更新记录数</returns>
		public int UpdateState(int Id)
		{
			// Takes only the row Id; what D_Message_Updates changes is decided inside the
			// procedure.
			SqlParameter [] parameters = new SqlParameter [] 
                                         {
                                             new SqlParameter("@Id", Id),
                                             null
                                         };

			return SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "D_Message_Updates", parameters);
		}
		/// <summary>
		/// 更新状态记录
		/// </summary>
		/// <param name="Id">Id. </param>
		/// <returns>查询记录数</returns>
		public int State(int Id)
		{
			// No data is read back. The int is the ExecuteNonQuery result, not a state value
			// selected from the row.
			SqlParameter [] parameters = new SqlParameter [] 
                                         {
                                             new SqlParameter("@Id", Id)
                                         };

			return SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "D_Message_State", parameters);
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

			// Overload resolution picks this version for an int and the string version for a
			// string, and each calls a different procedure.
			return SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "D_Message_Del", parameters);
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

			// The string is passed through to D_Message_Dels as text, with no parsing or checking
			// here.
			return SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "D_Message_Dels", parameters);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		/// <param name="Id">Id</param>
		/// <returns>D_MessageEntity实体</returns>
		public D_MessageEntity GetD_MessageEntity(int Id)
		{
			// Stays null when no row matches, so callers must check for null before use.
			D_MessageEntity d_MessageEntity = null;

			SqlParameter [] parameters = new SqlParameter [] 
                                         {
                                             new SqlParameter("@Id", Id)
                                         };
            
			DataSet ds = SqlHelper.ExecuteDataSet(CommandType.StoredProcedure, "D_Message_GetInfoById", parameters);

			// Only the first row of the first table is turned into an entity.
			if(ds.Tables[0].Rows.Count > 0)
			{
				DataRow row = ds.Tables[0].Rows[0];
                
				// Arguments are positional and must follow the D_MessageEntity constructor's
				// order. DateTime.Parse reads the text with the current culture, and default
				// DateTime text drops fractional seconds, so 10:15:30.750 comes back as 10:15:30.
				// bool.Parse accepts only text such as True or False, which a bit column's boolean
				// value gives. A NULL in Id, CreateTime or State becomes an empty string and
				// throws FormatException.
				d_MessageEntity = new D_MessageEntity(int.Parse(
                  row["Id"].ToString()),
                                                                                  row["ByName"].ToString(),
                                                                                  row["MirName"].ToString(),
                                                                                  row["TencentQQ"].ToString(),
                                                                                  row["MirUrl"].ToString(),
                                                                                  row["Telphone"].ToString(),
                                                                                  row["Email"].ToString(),
                                                                                  row["Content"].ToString(),
                                                                                  DateTime.Parse(row["CreateTime"].ToString()),
                                                                                  row["Revert"].ToString(),
                                                                                  row["HostIp"].ToString(),
                                                                                  bool.Parse(row["State"].ToString())
                                                                                 );
			}
			return d_MessageEntity;
		}
		/// <summary>
		/// 得到一个对象实体集合
		/// <param name="_condition">查询条件实体</param>
		/// </summary>
		public System.Collections.IList GetD_MessageList(Condition _condition)
		{
            System.Collections.IList list = new System.Collections.ArrayList();

            // Only an empty string gets the D_Message default; null stays null, since null == ""
            // is false. The value is written into the condition passed in.
            if (_condition.TableName=="") _condition.TableName="D_Message";
            
            SqlParameter [] parameters = new SqlParameter [] 
            {
                                             new SqlParameter("@TableName", _condition.TableName),
                                             new SqlParameter("@TopNum", _condition.TopNum),
                                             new SqlParameter("@FieldList", _condition.FieldList),
                                             new SqlParameter("@Conditions", _condition.Conditions),
                                             new SqlParameter("@OrderBy", _condition.OrderBy)
            };
            // D_Condition serves any table named in the condition, but every row below is read
            // with the twelve D_Message columns.
            DataSet ds = SqlHelper.ExecuteDataSet(CommandType.StoredProcedure, "D_Condition", parameters);
			// No rows yields an empty list rather than null.
			for (int i=0;i<ds.Tables[0].Rows.Count;i++)
			{
                DataRow row = ds.Tables[0].Rows[i];
                // FieldList must return all twelve columns, Revert and HostIp included, or the
                // DataRow lookup throws. The same parsing rules as GetD_MessageEntity apply.
                D_MessageEntity d_MessageEntity = new D_MessageEntity(int.Parse(
                                                                          row["Id"].ToString()),
                                                                          row["ByName"].ToString(),
                                                                          row["MirName"].ToString(),
                                                                          row["TencentQQ"].ToString(),
                                                                          row["MirUrl"].ToString(),
                                                                          row["Telphone"].ToString(),
                                                                          row["Email"].ToString(),
                                                                          row["Content"].ToString(),
                                                                          DateTime.Parse(row["CreateTime"].ToString()),
                                                                          row["Revert"].ToString(),
                                                                          row["HostIp"].ToString(),
                                                                          bool.Parse(row["State"].ToString())
                                                                          );
                list.Add(d_MessageEntity);
			}
            return list;
		}
		/// <summary>
		/// 得到一个对象实体集合
		/// <param name="_pagination">查询条件实体</param>
		/// </summary>
		public System.Collections.IList GetD_MessageList(Pagination.Pagination _pagination)
		{
            System.Collections.IList list = new System.Collections.ArrayList();

            // The same empty-string default as the Condition overload, applied to the pagination
            // object itself.
            if (_pagination.TableName=="") _pagination.TableName="D_Message";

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
			// The result is read as two tables: the current page's rows first, then one summary
			// row.
			DataSet ds = SqlHelper.ExecuteDataSet(CommandType.StoredProcedure, "D_Pagination", parameters);
			// The totals are stored before the rows are converted. If a later row fails to parse,
			// the exception leaves the new totals cached even though no list is returned.
			_recordcount=int.Parse(ds.Tables[1].Rows[0]["RecordCount"].ToString());
			_pagecount=int.Parse(ds.Tables[1].Rows[0]["PageCount"].ToString());
			for (int i=0;i<ds.Tables[0].Rows.Count;i++)
			{
                DataRow row = ds.Tables[0].Rows[i];
                // The same twelve-column mapping and parse rules as the single-entity reader.
                D_MessageEntity d_MessageEntity = new D_MessageEntity(int.Parse(
                                                                          row["Id"].ToString()),
                                                                          row["ByName"].ToString(),
                                                                          row["MirName"].ToString(),
                                                                          row["TencentQQ"].ToString(),
                                                                          row["MirUrl"].ToString(),
                                                                          row["Telphone"].ToString(),
                                                                          row["Email"].ToString(),
                                                                          row["Content"].ToString(),
                                                                          DateTime.Parse(row["CreateTime"].ToString()),
                                                                          row["Revert"].ToString(),
                                                                          row["HostIp"].ToString(),
                                                                          bool.Parse(row["State"].ToString())
                                                                          );
                list.Add(d_MessageEntity);
			}
            return list;
		}
	}
}
