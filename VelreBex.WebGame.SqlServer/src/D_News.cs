/*
 * Moves news records between D_NewsEntity objects and SQL Server stored procedures, all run
 * through SqlHelper with CommandType.StoredProcedure. Insert, Update and both Del overloads build
 * a SqlParameter array from an entity or an id and return whatever SqlHelper.ExecuteNonQuery
 * reports. The three read methods fetch a DataSet and turn each row into a D_NewsEntity with the
 * same ten-column mapping. The paged list also stores the total record and page counts in instance
 * fields. RecordCount() and PageCount() return those fields, so they are only meaningful after
 * GetD_NewsList(Pagination) has run on the same instance.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

using VelreBex.WebGame.Entity;
using VelreBex.Date;
using VelreBex.Pagination;

namespace VelreBex.WebGame.SqlServer
{
    /// <summary>
    /// 数据继承层: 只运用于 新闻表 进行的增、删、改、查操作.
    /// </summary>
    public class D_News : VelreBex.WebGame.Methods.MD_News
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
        public D_News() { }

        /// <summary>
        /// 数据记录总长度
        /// </summary>
        public int RecordCount()
        {
            // Zero until GetD_NewsList(Pagination) runs on this instance; after that it holds the
            // total from that call's second result table, and each later paged call overwrites it.
            return _recordcount;
        }
        /// <summary>
        /// 返回总页数
        /// </summary>
        public int PageCount()
        {
            // Follows the same lifecycle as RecordCount(): it is set only by the paged list
            // method, from the PageCount column that D_Pagination returns, and is not computed
            // here.
            return _pagecount;
        }

        /// <summary>
        /// 新增数据记录
        /// </summary>
        public int Insert(D_NewsEntity d_NewsEntity)
        {
            // Id, Vists and CreateTime are not sent, so the create procedure or the table has to
            // supply them; the parameter names must match those D_News_Create declares.
            SqlParameter[] sqlParameter = new SqlParameter[]{
		                new SqlParameter("@NewsTitle", d_NewsEntity.NewsTitle),
		                new SqlParameter("@Content", d_NewsEntity.Content),
		                new SqlParameter("@FileName", d_NewsEntity.FileName),
		                new SqlParameter("@ClassName", d_NewsEntity.ClassName),
		                new SqlParameter("@ClassId", d_NewsEntity.ClassId),
		                new SqlParameter("@State", d_NewsEntity.State),
		                new SqlParameter("@Commend", d_NewsEntity.Commend)		    
            		};
            return SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "D_News_Create", sqlParameter);
        }

        /// <summary>
        /// 更新数据记录
        /// </summary>
        public int Update(D_NewsEntity d_NewsEntity)
        {
            // Sends the same fields as Insert plus @Id, which picks the row; Vists and CreateTime
            // are not passed.
            SqlParameter[] sqlParameter = new SqlParameter[]{
				new SqlParameter("@Id", d_NewsEntity.Id),
		                new SqlParameter("@NewsTitle", d_NewsEntity.NewsTitle),
		                new SqlParameter("@Content", d_NewsEntity.Content),
		                new SqlParameter("@FileName", d_NewsEntity.FileName),
		                new SqlParameter("@ClassName", d_NewsEntity.ClassName),
		                new SqlParameter("@ClassId", d_NewsEntity.ClassId),
		                new SqlParameter("@State", d_NewsEntity.State),
		                new SqlParameter("@Commend", d_NewsEntity.Commend)		    
			};
            return SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "D_News_Update", sqlParameter);
        }

        /// <summary>
        /// 删除数据记录
        /// </summary>
        public int Del(int Id)
        {
            SqlParameter[] sqlParameter = new SqlParameter[]{
				new SqlParameter("@Id", Id)
			};
            return SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "D_News_Del", sqlParameter);
        }
        /// <summary>
        /// 删除数据记录
        /// </summary>
        public int Del(string Id)
        {
            // Unlike the int overload, the text is passed unparsed to a separate procedure,
            // D_News_Dels; what it may contain is decided by that procedure.
            SqlParameter[] sqlParameter = new SqlParameter[]{
				new SqlParameter("@Id", Id)
			};
            return SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "D_News_Dels", sqlParameter);
        }

        /// <summary>
        /// 数据记录查询
        /// </summary>
        public D_NewsEntity GetD_NewsEntity(int Id)
        {
            // Stays null when the procedure returns no row, so callers must check for null.
            D_NewsEntity obj = null;

            SqlParameter[] sqlParameter = new SqlParameter[]{
			  new SqlParameter("@Id", Id)
		   };

            DataSet DS = SqlHelper.ExecuteDataSet(CommandType.StoredProcedure, "D_News_GetInfoById", sqlParameter);

            // Only the first row is read; any further rows are ignored.
            if (DS.Tables[0].Rows.Count > 0)
            {
                DataRow DR = DS.Tables[0].Rows[0];
                // Numeric, bit and date columns go through ToString and then Parse. A DBNull
                // becomes an empty string and makes int.Parse, bool.Parse or DateTime.Parse throw
                // FormatException. bool.Parse accepts the True/False text a bit column produces,
                // and DateTime.Parse uses the current culture. Vists stays a string.
                obj = new D_NewsEntity(
                            int.Parse(DR["Id"].ToString()),
                            DR["NewsTitle"].ToString(),
                            DR["Content"].ToString(),
                            DR["Vists"].ToString(),
                            DR["FileName"].ToString(),
                            DR["ClassName"].ToString(),
                            int.Parse(DR["ClassId"].ToString()),
                            bool.Parse(DR["State"].ToString()),
                            bool.Parse(DR["Commend"].ToString()),
                            DateTime.Parse(DR["CreateTime"].ToString()));

            } return obj;
        }

        /// <summary>
        /// 数据记录集合
        /// </summary>
        public IList GetD_NewsList(Condition _condition)
        {
            IList List = new ArrayList();

            // An empty TableName is replaced with D_News on the passed condition. A null one is
            // sent unchanged, because only equality with the empty string is checked.
            if (_condition.TableName == "") _condition.TableName = "D_News";
            SqlParameter[] sqlParameter = new SqlParameter[]{
				            new SqlParameter("@TableName"  , _condition.TableName),
				            new SqlParameter("@TopNum"     , _condition.TopNum),
				            new SqlParameter("@FieldList"  , _condition.FieldList),
				            new SqlParameter("@Conditions" , _condition.Conditions),
				            new SqlParameter("@OrderBy"    , _condition.OrderBy)
		            };

            // D_Condition is the same procedure the service and property list methods call. The
            // field list it returns must include every column read below, or the DataRow indexer
            // throws ArgumentException.
            DataSet DS = SqlHelper.ExecuteDataSet(CommandType.StoredProcedure, "D_Condition", sqlParameter);

            // An empty result gives an empty ArrayList, never null.
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                DataRow DR = DS.Tables[0].Rows[i];
                D_NewsEntity obj = new D_NewsEntity(
                            int.Parse(DR["Id"].ToString()),
                            DR["NewsTitle"].ToString(),
                            DR["Content"].ToString(),
                            DR["Vists"].ToString(),
                            DR["FileName"].ToString(),
                            DR["ClassName"].ToString(),
                            int.Parse(DR["ClassId"].ToString()),
                            bool.Parse(DR["State"].ToString()),
                            bool.Parse(DR["Commend"].ToString()),
                            DateTime.Parse(DR["CreateTime"].ToString()));

                List.Add(obj);
            } return List;
        }

        /// <summary>
        /// 数据分页记录集合
        /// </summary>
        public IList GetD_NewsList(VelreBex.Pagination.Pagination _pagination)
        {
            IList List = new ArrayList();

            // Applies the same empty-name default as the Condition overload.
            if (_pagination.TableName == "") _pagination.TableName = "D_News";
            // @RecordCount carries the caller's value into the procedure. The totals kept by this
            // class are read from the second result table, not from this parameter.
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

            // The result must hold two tables: the page's rows first, then one row with
            // RecordCount and PageCount.
            DataSet DS = SqlHelper.ExecuteDataSet(CommandType.StoredProcedure, "D_Pagination", sqlParameter);

            // Both counts are stored before any row is mapped, so they reflect this call even if a
            // later row fails to parse. If PageCount fails to parse, _recordcount has already been
            // updated.
            _recordcount = int.Parse(DS.Tables[1].Rows[0]["RecordCount"].ToString());
            _pagecount = int.Parse(DS.Tables[1].Rows[0]["PageCount"].ToString());

            // The mapping is identical to GetD_NewsEntity and the Condition overload, so a column
            // change must be copied into all three.
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                DataRow DR = DS.Tables[0].Rows[i];
                D_NewsEntity obj = new D_NewsEntity(
                            int.Parse(DR["Id"].ToString()),
                            DR["NewsTitle"].ToString(),
                            DR["Content"].ToString(),
                            DR["Vists"].ToString(),
                            DR["FileName"].ToString(),
                            DR["ClassName"].ToString(),
                            int.Parse(DR["ClassId"].ToString()),
                            bool.Parse(DR["State"].ToString()),
                            bool.Parse(DR["Commend"].ToString()),
                            DateTime.Parse(DR["CreateTime"].ToString()));

                List.Add(obj);
            } 
	return List;
        }
    }
}
