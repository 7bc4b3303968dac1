/*
 * Stores and loads service contact records (Titles, QQ, Msn, Mobile, Telphone, Fax) through SQL
 * Server stored procedures run by SqlHelper. Create, update and delete build SqlParameter arrays
 * from a D_ServiceEntity or an id and return SqlHelper.ExecuteNonQuery's result. Reads map each
 * DataRow to a D_ServiceEntity using one seven-column mapping, repeated in three places. The paged
 * list records the total rows and pages in instance fields, which RecordCount() and PageCount()
 * expose afterwards.
 */
using System.Data;
using System.Data.SqlClient;
using System.Collections;

using VelreBex.WebGame.Entity;
using VelreBex.Date;
using VelreBex.Pagination;

namespace VelreBex.WebGame.SqlServer
{
    /// <summary>
    /// 数据继承层: 只运用于 客服管理 表进行的增、删、改、查操作.
    /// </summary>
    public class D_Service : VelreBex.WebGame.Methods.MD_Service
    {
        /// <summary>
        /// 数据记录总长度
        /// </summary>
        protected int _recordcount = 0;
        /// <summary>
        /// 数据总页数
        /// </summary>
        protected int _pagecount = 0;

        // 构造函数. 
        public D_Service() { }

        /// <summary>
        /// 数据记录总长度
        /// </summary>
        public int RecordCount()
        {
            // Returns 0 until GetD_ServiceList(Pagination) runs on this instance, then the total
            // from its latest call.
            return _recordcount;
        }
        /// <summary>
        /// 返回总页数
        /// </summary>
        public int PageCount()
        {
            // Holds the page count from the latest paged call, or 0 before one has run.
            return _pagecount;
        }

        /// <summary>
        /// 新增数据记录
        /// </summary>
        public int Insert(D_ServiceEntity d_ServiceEntity)
        {
            // Id is not sent, so the create procedure or the table must produce it; the parameter
            // names must match those D_Service_Create declares.
            SqlParameter[] sqlParameter = new SqlParameter[]{
		                new SqlParameter("@Titles", d_ServiceEntity.Titles),
		                new SqlParameter("@QQ", d_ServiceEntity.QQ),
		                new SqlParameter("@Msn", d_ServiceEntity.Msn),
		                new SqlParameter("@Mobile", d_ServiceEntity.Mobile),
		                new SqlParameter("@Telphone", d_ServiceEntity.Telphone),
		                new SqlParameter("@Fax", d_ServiceEntity.Fax)		    
            		};
            return SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "D_Service_Create", sqlParameter);
        }

        /// <summary>
        /// 更新数据记录
        /// </summary>
        public int Update(D_ServiceEntity d_ServiceEntity)
        {
            // @Id picks the row; the other six fields mirror Insert.
            SqlParameter[] sqlParameter = new SqlParameter[]{
				new SqlParameter("@Id", d_ServiceEntity.Id),
		                new SqlParameter("@Titles", d_ServiceEntity.Titles),
		                new SqlParameter("@QQ", d_ServiceEntity.QQ),
		                new SqlParameter("@Msn", d_ServiceEntity.Msn),
		                new SqlParameter("@Mobile", d_ServiceEntity.Mobile),
		                new SqlParameter("@Telphone", d_ServiceEntity.Telphone),
		                new SqlParameter("@Fax", d_ServiceEntity.Fax)		    
			};
            return SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "D_Service_Update", sqlParameter);
        }

        /// <summary>
        /// 删除数据记录
        /// </summary>
        public int Del(int Id)
        {
            SqlParameter[] sqlParameter = new SqlParameter[]{
				new SqlParameter("@Id", Id)
			};
            return SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "D_Service_Del", sqlParameter);
        }
        /// <summary>
        /// 删除数据记录
        /// </summary>
        public int Del(string Id)
        {
            // The string overload calls D_Service_Dels rather than D_Service_Del and passes the
            // text as given; the format it accepts is set by that procedure.
            SqlParameter[] sqlParameter = new SqlParameter[]{
				new SqlParameter("@Id", Id)
			};
            return SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "D_Service_Dels", sqlParameter);
        }

        /// <summary>
        /// 数据记录查询
        /// </summary>
        public D_ServiceEntity GetD_ServiceEntity(int Id)
        {
            // Null is returned when no row matches, so callers must test for it.
            D_ServiceEntity obj = null;

            SqlParameter[] sqlParameter = new SqlParameter[]{
			  new SqlParameter("@Id", Id)
		   };

            DataSet DS = SqlHelper.ExecuteDataSet(CommandType.StoredProcedure, "D_Service_GetInfoById", sqlParameter);

            if (DS.Tables[0].Rows.Count > 0)
            {
                DataRow DR = DS.Tables[0].Rows[0];
                // Only Id is parsed; a DBNull Id turns into an empty string and int.Parse throws
                // FormatException. Text columns that hold DBNull come back as empty strings rather
                // than null.
                obj = new D_ServiceEntity(
                            int.Parse(DR["Id"].ToString()),
                            DR["Titles"].ToString(),
                            DR["QQ"].ToString(),
                            DR["Msn"].ToString(),
                            DR["Mobile"].ToString(),
                            DR["Telphone"].ToString(),
                            DR["Fax"].ToString());

            } return obj;
        }

        /// <summary>
        /// 数据记录集合
        /// </summary>
        public IList GetD_ServiceList(Condition _condition)
        {
            IList List = new ArrayList();

            // An empty TableName defaults to D_Service; a null one is passed to D_Condition
            // unchanged.
            if (_condition.TableName == "") _condition.TableName = "D_Service";
            SqlParameter[] sqlParameter = new SqlParameter[]{
				            new SqlParameter("@TableName"  , _condition.TableName),
				            new SqlParameter("@TopNum"     , _condition.TopNum),
				            new SqlParameter("@FieldList"  , _condition.FieldList),
				            new SqlParameter("@Conditions" , _condition.Conditions),
				            new SqlParameter("@OrderBy"    , _condition.OrderBy)
		            };

            // This procedure is shared with the news and property lists. FieldList must include
            // all seven columns read below, or the DataRow indexer throws ArgumentException.
            DataSet DS = SqlHelper.ExecuteDataSet(CommandType.StoredProcedure, "D_Condition", sqlParameter);

            // No rows yields an empty list, not null.
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                DataRow DR = DS.Tables[0].Rows[i];
                D_ServiceEntity obj = new D_ServiceEntity(
                            int.Parse(DR["Id"].ToString()),
                            DR["Titles"].ToString(),
                            DR["QQ"].ToString(),
                            DR["Msn"].ToString(),
                            DR["Mobile"].ToString(),
                            DR["Telphone"].ToString(),
                            DR["Fax"].ToString());

                List.Add(obj);
            } return List;
        }

        /// <summary>
        /// 数据分页记录集合
        /// </summary>
        public IList GetD_ServiceList(VelreBex.Pagination.Pagination _pagination)
        {
            IList List = new ArrayList();

            // Applies the same empty-name default as the Condition overload.
            if (_pagination.TableName == "") _pagination.TableName = "D_Service";
            SqlParameter[] sqlParameter = new SqlParameter[]{
				            new SqlParameter("@TableName"   , _pagination.TableName),
				            new SqlParameter("@PKey"        , _pagination.PKey),
				            new SqlParameter("@FieldList"   , _pagination.FieldList),
				            new SqlParameter("@Condition"   , _pagination.Condition),
				            new SqlParameter("@OrderBy"     , _pagination.OrderBy),
				            new SqlParameter("@Sql" , _pagination.Sql),
				            new SqlParameter("@SqlGetRC" , _pagination.SqlGetRC),
				            new SqlParameter("@CurrPage"    , _pagination.CurrPage),
				            new SqlParameter("@PageSize"    , _pagination.PageSize),
				            new SqlParameter("@RecordCount", _pagination.RecordCount) 
		            };

            // D_Pagination must return the page rows in table 0 and a single summary row in table
            // 1; a missing table or row throws IndexOutOfRangeException.
            DataSet DS = SqlHelper.ExecuteDataSet(CommandType.StoredProcedure, "D_Pagination", sqlParameter);

            // Both counts are written before the rows are mapped, so they reflect this call even
            // if mapping a row then throws.
            _recordcount = int.Parse(DS.Tables[1].Rows[0]["RecordCount"].ToString());
            _pagecount = int.Parse(DS.Tables[1].Rows[0]["PageCount"].ToString());

            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                DataRow DR = DS.Tables[0].Rows[i];
                D_ServiceEntity obj = new D_ServiceEntity(
                            int.Parse(DR["Id"].ToString()),
                            DR["Titles"].ToString(),
                            DR["QQ"].ToString(),
                            DR["Msn"].ToString(),
                            DR["Mobile"].ToString(),
                            DR["Telphone"].ToString(),
                            DR["Fax"].ToString());

                // Entities are appended in the order the procedure returns them.
                List.Add(obj);
            } 
	return List;
        }
    }
}
