/*
 * Implements MD_Category for SQL Server. Parameters go into SqlParameter arrays, a stored
 * procedure runs through SqlHelper, and rows of table 0 become D_CategoryEntity objects built from
 * six columns. Delete and lookup take a table name beside the Id and pass it to their procedures.
 * The paged GetD_CategoryList stores the totals from table 1 in instance fields, and RecordCount
 * and PageCount report those later. Those two accessors only reflect the most recent paged call on
 * this instance.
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
	public class D_Category:MD_Category
	{
        /// <summary>
        /// Written only by the paged list; both fields are 0 until then and are replaced on each
        /// paged call.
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
        public int Insert(D_CategoryEntity d_CategoryEntity)
        {
			// Id and CreateTime are not sent, so their stored values come from D_Category_Create
			// or column defaults.
			SqlParameter[] parameters = new SqlParameter[]{
				new SqlParameter("@ClassName",d_CategoryEntity.ClassName),
				new SqlParameter("@ICO",d_CategoryEntity.ICO),
				new SqlParameter("@State",d_CategoryEntity.State),
				new SqlParameter("@TableName",d_CategoryEntity.TableName),
				new SqlParameter("@FileName",d_CategoryEntity.FileName)};
			int ret= SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure,"D_Category_Create",parameters);
			return ret;
        }
        
        /// <summary>
        /// 修改信息（完整覆盖）
        /// </summary>
        /// <returns></returns>
        public int Update(D_CategoryEntity d_CategoryEntity)
        {
			// Same five fields as Insert plus Id, which the procedure uses to pick the row.
			SqlParameter[] parameters = new SqlParameter[]{
				new SqlParameter("@Id",d_CategoryEntity.Id),
				new SqlParameter("@ClassName",d_CategoryEntity.ClassName),
				new SqlParameter("@ICO",d_CategoryEntity.ICO),
				new SqlParameter("@State",d_CategoryEntity.State),
				new SqlParameter("@TableName",d_CategoryEntity.TableName),
				new SqlParameter("@FileName",d_CategoryEntity.FileName)};
			int ret= SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure,"D_Category_Update",parameters);
			return ret;
           
        }
        
        /// <summary>
        /// 删除信息
        /// </summary>
        /// <returns></returns>
        public int Del(Int32 Id,String TableName)
        {
			// TableName is passed to the procedure beside the Id; nothing here checks or defaults
			// it.
			SqlParameter[] parameters = new SqlParameter[]{
				new SqlParameter("@Id",Id),
				new SqlParameter("@TableName",TableName)};
			int ret= SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure,"D_Category_Del",parameters);
			return ret;
            
        }
        
        /// <summary>
        /// 删除信息(批量)
        /// </summary>
        /// <returns></returns>
        public int Del(string Id,String TableName)
        {
			// The string Id goes to D_Category_Dels rather than the single-delete procedure, and
			// its format is handled there.
			SqlParameter[] parameters = new SqlParameter[]{
				new SqlParameter("@Id",Id),
				new SqlParameter("@TableName",TableName)};
			int ret=SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure,"D_Category_Dels",parameters);
			return ret;
        }
        #endregion

    /// <summary>
    /// 通过ID获取实体
    /// </summary>
    /// <returns></returns>
    public D_CategoryEntity GetD_CategoryEntity(Int32 Id,String TableName)
    {
    	D_CategoryEntity ret=null;
			SqlParameter[] parameters = new SqlParameter[]{
				new SqlParameter("@Id",Id),
				new SqlParameter("@TableName",TableName)};
		DataSet objds=SqlHelper.ExecuteDataSet(CommandType.StoredProcedure,"D_Category_GetInfoById",parameters);
		// Only the first row is used; with no row the method returns null.
		if(objds.Tables[0].Rows.Count>0)
        {
         // Six columns are read by name and each parse throws on DBNull. bool.Parse needs "True"
         // or "False", as a bit prints, and CreateTime is read with the current culture.
         DataRow dr=objds.Tables[0].Rows[0];
         //对实体赋值
         ret=new D_CategoryEntity
         (
	        int.Parse(dr["Id"].ToString()),
	        dr["ClassName"].ToString(),
	        bool.Parse(dr["State"].ToString()),
	        DateTime.Parse(dr["CreateTime"].ToString()),
	        dr["ICO"].ToString(),
	        dr["FileName"].ToString()
          );
        }
      return ret;
    }
    /// <summary>
    /// 获取全部实体
    /// </summary>
    /// <returns></returns>
     public IList GetD_CategoryList(Condition _condition)
     {
      IList iList=new ArrayList();
			// TableName is passed exactly as given, with no default filled in here, so the caller
			// has to set it; the paged overload is the one that falls back to D_Category.
			SqlParameter[] parameters = new SqlParameter[]{
				new SqlParameter("@TableName",_condition.TableName),
				new SqlParameter("@TopNum",_condition.TopNum),
				new SqlParameter("@FieldList",_condition.FieldList),
				new SqlParameter("@Conditions",_condition.Conditions),
				new SqlParameter("@OrderBy",_condition.OrderBy)};
      // FieldList has to yield Id, ClassName, State, CreateTime, ICO and FileName, since each is
      // read by name in the loop below.
      DataSet objds=SqlHelper.ExecuteDataSet(CommandType.StoredProcedure,"D_Condition",parameters);
       for(int i=0;i<objds.Tables[0].Rows.Count;i++)
        {
          DataRow dr=objds.Tables[0].Rows[i];
          D_CategoryEntity d_CategoryEntity=new D_CategoryEntity
          (
	        int.Parse(dr["Id"].ToString()),
	        dr["ClassName"].ToString(),
	        bool.Parse(dr["State"].ToString()),
	        DateTime.Parse(dr["CreateTime"].ToString()),
	        dr["ICO"].ToString(),
	        dr["FileName"].ToString()

           );
           iList.Add(d_CategoryEntity);

        }
       return iList;
     }
     
     /// <summary>
    /// 获取分页实体集
    /// </summary>
    /// <returns></returns>
     public IList GetD_CategoryList(Pagination.Pagination _pagination)
     {
       IList iList=new ArrayList();
			// An empty TableName is written back into the caller's Pagination, so a reused object
			// keeps "D_Category" on later calls.
			if(_pagination.TableName=="") _pagination.TableName="D_Category";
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
      // Table 0 must hold the page rows and table 1 a single totals row. For example, a totals row
      // of 12 and 2 makes RecordCount() return 12 and PageCount() return 2, and this is stored
      // before any row is mapped.
      DataSet objds=SqlHelper.ExecuteDataSet(CommandType.StoredProcedure,"D_Pagination",parameters);
      //获取总数
	  _recordcount=int.Parse(objds.Tables[1].Rows[0]["RecordCount"].ToString());
	  _pagecount=int.Parse(objds.Tables[1].Rows[0]["PageCount"].ToString());
	  //获取记录
      for(int i=0;i<objds.Tables[0].Rows.Count;i++)
      {
      DataRow dr=objds.Tables[0].Rows[i];
      D_CategoryEntity d_CategoryEntity=new D_CategoryEntity
      (
	        int.Parse(dr["Id"].ToString()),
	        dr["ClassName"].ToString(),
	        bool.Parse(dr["State"].ToString()),
	        DateTime.Parse(dr["CreateTime"].ToString()),
	        dr["ICO"].ToString(),
	        dr["FileName"].ToString()

        );
        // Rows are added in the order the result returns them; an empty page yields an empty list
        // while the totals above are still updated.
        iList.Add(d_CategoryEntity);
      }
      return iList;
     }
   

  }
}
