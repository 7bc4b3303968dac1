/*
 * Reads and writes property records (Property, Picture, Attributes, class fields and an owning
 * table name) through SQL Server stored procedures run by SqlHelper. Unlike the news and service
 * classes, delete and single-record lookup take a TableName along with the id. Both list methods
 * send the caller's TableName without any default. Reads map DataRows to D_propertyEntity,
 * including Remark and State columns that Insert and Update never send. The paged list saves the
 * total rows and pages in instance fields for RecordCount() and PageCount().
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
    /// 数据继承层: 只运用于 属性(对应 栏目、列表 中的[产品属性]中的选项) 表进行的增、删、改、查操作.
    /// </summary>
    public class D_property : VelreBex.WebGame.Methods.MD_property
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
        public D_property() { }

        /// <summary>
        /// 数据记录总长度
        /// </summary>
        public int RecordCount()
        {
            // Returns 0 until GetD_propertyList(Pagination) runs on this instance, then the total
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
        public int Insert(D_propertyEntity d_propertyEntity)
        {
            // TableName is sent as a record field like the others. Id, Remark and State are not
            // sent, so the procedure or the table must fill them.
            SqlParameter[] sqlParameter = new SqlParameter[]{
		                new SqlParameter("@Property", d_propertyEntity.Property),
		                new SqlParameter("@Picture", d_propertyEntity.Picture),
		                new SqlParameter("@Attributes", d_propertyEntity.Attributes),
		                new SqlParameter("@ClassName", d_propertyEntity.ClassName),
		                new SqlParameter("@ClassId", d_propertyEntity.ClassId),
		                new SqlParameter("@TableName", d_propertyEntity.TableName)		    
            		};
            return SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "D_property_Create", sqlParameter);
        }

        /// <summary>
        /// 更新数据记录
        /// </summary>
        public int Update(D_propertyEntity d_propertyEntity)
        {
            // @Id picks the row and the rest mirrors Insert; Remark and State are not passed.
            SqlParameter[] sqlParameter = new SqlParameter[]{
				new SqlParameter("@Id", d_propertyEntity.Id),
		                new SqlParameter("@Property", d_propertyEntity.Property),
		                new SqlParameter("@Picture", d_propertyEntity.Picture),
		                new SqlParameter("@Attributes", d_propertyEntity.Attributes),
		                new SqlParameter("@ClassName", d_propertyEntity.ClassName),
		                new SqlParameter("@ClassId", d_propertyEntity.ClassId),
		                new SqlParameter("@TableName", d_propertyEntity.TableName)		    
			};
            return SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "D_property_Update", sqlParameter);
        }

        /// <summary>
        /// 删除数据记录
        /// </summary>
        public int Del(int Id, string TableName)
        {
            // Sends the table name with the id to D_Category_Del; the string overload below uses
            // D_Category_Dels and passes its text unparsed.
            SqlParameter[] sqlParameter = new SqlParameter[]{
				new SqlParameter("@Id", Id),
				new SqlParameter("@TableName", TableName)
			};
            return SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "D_Category_Del", sqlParameter);
        }
        /// <summary>
        /// 删除数据记录
        /// </summary>
        public int Del(string Id, string TableName)
        {
            SqlParameter[] sqlParameter = new SqlParameter[]{
				new SqlParameter("@Id", Id),
				new SqlParameter("@TableName", TableName)
			};
            return SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "D_Category_Dels", sqlParameter);
        }

        /// <summary>
        /// 数据记录查询
        /// </summary>
        public D_propertyEntity GetD_propertyEntity(int Id, string TableName)
        {
            // Stays null if the lookup returns no row.
            D_propertyEntity obj = null;

            SqlParameter[] sqlParameter = new SqlParameter[]{
			  new SqlParameter("@Id", Id),
			  new SqlParameter("@TableName", TableName)
		   };

            DataSet DS = SqlHelper.ExecuteDataSet(CommandType.StoredProcedure, "D_property_GetInfoById", sqlParameter);

            if (DS.Tables[0].Rows.Count > 0)
            {
                DataRow DR = DS.Tables[0].Rows[0];
                // Here State is read as an int, not a bool. int.Parse on a DBNull State, Id or
                // ClassId throws FormatException, because ToString yields an empty string.
                obj = new D_propertyEntity(
                            int.Parse(DR["Id"].ToString()),
                            DR["Property"].ToString(),
                            DR["Picture"].ToString(),
                            DR["Attributes"].ToString(),
                            DR["Remark"].ToString(),
                            int.Parse(DR["State"].ToString()),
                            DR["ClassName"].ToString(),
                            int.Parse(DR["ClassId"].ToString()));

            } return obj;
        }

        /// <summary>
        /// 数据记录集合
        /// </summary>
        public IList GetD_propertyList(Condition _condition)
        {
            IList List = new ArrayList();

            // No default is applied here, so an empty or null TableName reaches D_Condition as is,
            // and the caller must set it.
            SqlParameter[] sqlParameter = new SqlParameter[]{
				            new SqlParameter("@TableName"  , _condition.TableName),
				            new SqlParameter("@TopNum"     , _condition.TopNum),
				            new SqlParameter("@FieldList"  , _condition.FieldList),
				            new SqlParameter("@Conditions" , _condition.Conditions),
				            new SqlParameter("@OrderBy"    , _condition.OrderBy)
		            };

            // FieldList must cover all eight columns read below, including Remark and State, or
            // the DataRow indexer throws ArgumentException.
            DataSet DS = SqlHelper.ExecuteDataSet(CommandType.StoredProcedure, "D_Condition", sqlParameter);

            // Empty results give an empty list rather than null.
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                DataRow DR = DS.Tables[0].Rows[i];
                D_propertyEntity obj = new D_propertyEntity(
                            int.Parse(DR["Id"].ToString()),
                            DR["Property"].ToString(),
                            DR["Picture"].ToString(),
                            DR["Attributes"].ToString(),
                            DR["Remark"].ToString(),
                            int.Parse(DR["State"].ToString()),
                            DR["ClassName"].ToString(),
                            int.Parse(DR["ClassId"].ToString()));

                List.Add(obj);
            } 
	return List;
        }

        /// <summary>
        /// 数据分页记录集合
        /// </summary>
        public IList GetD_propertyList(VelreBex.Pagination.Pagination _pagination)
        {
            IList List = new ArrayList();

            // As in the Condition overload, TableName is sent without a default.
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

            // Expects the page rows in table 0 and one summary row with RecordCount and PageCount
            // in table 1; otherwise indexing throws IndexOutOfRangeException.
            DataSet DS = SqlHelper.ExecuteDataSet(CommandType.StoredProcedure, "D_Pagination", sqlParameter);

            // Counts are saved before the rows are mapped. If PageCount fails to parse,
            // _recordcount has already changed while _pagecount keeps its old value.
            _recordcount = int.Parse(DS.Tables[1].Rows[0]["RecordCount"].ToString());
            _pagecount = int.Parse(DS.Tables[1].Rows[0]["PageCount"].ToString());

            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                DataRow DR = DS.Tables[0].Rows[i];
                // Uses the same eight-column mapping as GetD_propertyEntity and the Condition
                // overload, so a column change must be made in all three.
                D_propertyEntity obj = new D_propertyEntity(
                            int.Parse(DR["Id"].ToString()),
                            DR["Property"].ToString(),
                            DR["Picture"].ToString(),
                            DR["Attributes"].ToString(),
                            DR["Remark"].ToString(),
                            int.Parse(DR["State"].ToString()),
                            DR["ClassName"].ToString(),
                            int.Parse(DR["ClassId"].ToString()));

                List.Add(obj);
            } 
	// Returns the entities in the procedure's row order.
	return List;
        }
    }
}
