/*
 * Moves link records between D_LinksEntity objects and SQL Server stored procedures called through
 * SqlHelper, following the same layout as the download class. Writes build a parameter array and
 * return the SqlHelper.ExecuteNonQuery result unchanged. The readers map each row to an entity
 * with three text fields and two bool flags parsed from text, repeated in three places. The list
 * readers use the shared D_Condition and D_Pagination procedures with "D_Links" as the default
 * table, and the paged one stores totals that RecordCount and PageCount later return.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using VelreBex.Date;
using VelreBex.Pagination;
using VelreBex.WebGame.Entity;
using VelreBex.WebGame.Methods;
namespace VelreBex.WebGame.SqlServer
{
	
	public class D_Links:MD_Links
	{
        /// <summary>
        /// Both counters start at 0 and are set only by the paged GetD_LinksList; each paged call
        /// replaces the earlier values.
        /// </summary>
        protected int _recordcount;//总数
        protected int _pagecount;//页数
        /// <summary>
        /// 获得记录总数
        /// </summary>
        /// <returns></returns>
        public int RecordCount()
        {
            return _recordcount;
        }
        /// <summary>
        /// 获得页数
        /// </summary>
        /// <returns></returns>
        public int PageCount()
        {
            return _pagecount;
        }
        
        #region 执行操作
        
        /// <summary>
        /// 增加信息
        /// </summary>
        /// <returns></returns>
        public int Insert(D_LinksEntity d_LinksEntity)
        {
			// LinkState and State are sent as the entity's values; Id is left out, so the new
			// row's Id comes from the database side.
			SqlParameter[] parameters = new SqlParameter[]{
				new SqlParameter("@LinkName",d_LinksEntity.LinkName),
				new SqlParameter("@LinkUrl",d_LinksEntity.LinkUrl),
				new SqlParameter("@LinkICO",d_LinksEntity.LinkICO),
				new SqlParameter("@LinkState",d_LinksEntity.LinkState),
				new SqlParameter("@State",d_LinksEntity.State)};
			// The result is returned without any check on how many rows changed.
			int ret= SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure,"D_Links_Create",parameters);
			return ret;
        }
        
        /// <summary>
        /// 修改信息（完整覆盖）
        /// </summary>
        /// <returns></returns>
        public int Update(D_LinksEntity d_LinksEntity)
        {
			// All five data fields are sent, so every column is overwritten even when only one has
			// changed.
			SqlParameter[] parameters = new SqlParameter[]{
				new SqlParameter("@Id",d_LinksEntity.Id),
				new SqlParameter("@LinkName",d_LinksEntity.LinkName),
				new SqlParameter("@LinkUrl",d_LinksEntity.LinkUrl),
				new SqlParameter("@LinkICO",d_LinksEntity.LinkICO),
				new SqlParameter("@LinkState",d_LinksEntity.LinkState),
				new SqlParameter("@State",d_LinksEntity.State)};
			int ret= SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure,"D_Links_Update",parameters);
			return ret;
           
        }
        
        /// <summary>
        /// 删除信息
        /// </summary>
        /// <returns></returns>
        public int Del(Int32 Id)
        {
			SqlParameter[] parameters = new SqlParameter[]{
				new SqlParameter("@Id",Id)};
			int ret= SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure,"D_Links_Del",parameters);
			return ret;
            
        }
        
        /// <summary>
        /// 删除信息(批量)
        /// </summary>
        /// <returns></returns>
        public int Del(string Id)
        {
			// The string reaches D_Links_Dels as one parameter; how several ids are written in it
			// is set by that procedure.
			SqlParameter[] parameters = new SqlParameter[]{
				new SqlParameter("@Id",Id)};
			int ret=SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure,"D_Links_Dels",parameters);
			return ret;
        }
        #endregion

    /// <summary>
    /// 通过ID获取实体
    /// </summary>
    /// <returns></returns>
    public D_LinksEntity GetD_LinksEntity(Int32 Id)
    {
    	// Null is returned when no row matches, so callers must check for it.
    	D_LinksEntity ret=null;
			SqlParameter[] parameters = new SqlParameter[]{
				new SqlParameter("@Id",Id)};
		DataSet objds=SqlHelper.ExecuteDataSet(CommandType.StoredProcedure,"D_Links_GetInfoById",parameters);
		// Only the first row is mapped; extra rows are ignored.
		if(objds.Tables[0].Rows.Count>0)
        {
         // A bit column's ToString gives "True" or "False", which bool.Parse accepts; a DBNull
         // gives an empty string, and bool.Parse or int.Parse then throws FormatException.
         DataRow dr=objds.Tables[0].Rows[0];
         //对实体赋值
         ret=new D_LinksEntity
         (
	        int.Parse(dr["Id"].ToString()),
	        dr["LinkName"].ToString(),
	        dr["LinkUrl"].ToString(),
	        dr["LinkICO"].ToString(),
	        bool.Parse(dr["LinkState"].ToString()),
	        bool.Parse(dr["State"].ToString())
          );
        }
      return ret;
    }
    /// <summary>
    /// 获取全部实体
    /// </summary>
    /// <returns></returns>
     public IList GetD_LinksList(Condition _condition)
     {
      IList iList=new ArrayList();
			// The default is written into the caller's Condition, so it stays after the call; a
			// null TableName is not replaced.
			if(_condition.TableName=="") _condition.TableName="D_Links";
			SqlParameter[] parameters = new SqlParameter[]{
				new SqlParameter("@TableName",_condition.TableName),
				new SqlParameter("@TopNum",_condition.TopNum),
				new SqlParameter("@FieldList",_condition.FieldList),
				new SqlParameter("@Conditions",_condition.Conditions),
				new SqlParameter("@OrderBy",_condition.OrderBy)};
      // The rows are read from the first table of the returned DataSet.
      DataSet objds=SqlHelper.ExecuteDataSet(CommandType.StoredProcedure,"D_Condition",parameters);
       // No rows gives an empty list rather than null.
       for(int i=0;i<objds.Tables[0].Rows.Count;i++)
        {
          DataRow dr=objds.Tables[0].Rows[i];
          D_LinksEntity d_linksEntity=new D_LinksEntity
          (
	        int.Parse(dr["Id"].ToString()),
	        dr["LinkName"].ToString(),
	        dr["LinkUrl"].ToString(),
	        dr["LinkICO"].ToString(),
	        bool.Parse(dr["LinkState"].ToString()),
	        bool.Parse(dr["State"].ToString())

           );

           iList.Add(d_linksEntity);

        }
       return iList;
     }
     
     /// <summary>
    /// 获取分页实体集
    /// </summary>
    /// <returns></returns>
     public IList GetD_LinksList(Pagination.Pagination _pagination)
     {
       IList iList=new ArrayList();
			// The default table name is also written back into the caller's Pagination object.
			if(_pagination.TableName=="") _pagination.TableName="D_Links";
			SqlParameter[] parameters = new SqlParameter[]{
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
      // The page's rows are read from table 0, and the totals from the single row of table 1.
      DataSet objds=SqlHelper.ExecuteDataSet(CommandType.StoredProcedure,"D_Pagination",parameters);
      //获取总数
	  _recordcount=int.Parse(objds.Tables[1].Rows[0]["RecordCount"].ToString());
	  // Missing second result set or an empty one makes Rows[0] throw; the counts are saved before
	  // any row is mapped, so they update even if mapping then fails.
	  _pagecount=int.Parse(objds.Tables[1].Rows[0]["PageCount"].ToString());
	  //获取记录
      for(int i=0;i<objds.Tables[0].Rows.Count;i++)
      {
      DataRow dr=objds.Tables[0].Rows[i];
      // Same column mapping as GetD_LinksEntity; changes to the row layout must be made in all
      // three readers.
      D_LinksEntity d_linksEntity=new D_LinksEntity
      (
	        int.Parse(dr["Id"].ToString()),
	        dr["LinkName"].ToString(),
	        dr["LinkUrl"].ToString(),
	        dr["LinkICO"].ToString(),
	        bool.Parse(dr["LinkState"].ToString()),
	        bool.Parse(dr["State"].ToString())

        );
        iList.Add(d_linksEntity);
      }
      return iList;
     }
   

  }
}
