/*
 * Creates, updates, deletes and lists formula records through stored procedures called via
 * SqlHelper. Insert and Update send the entity's fields as named parameters, and Update also sends
 * Id. Del picks a different procedure depending on whether it gets an int or a string. Single-row
 * and list reads all build D_FormulaEntity objects through the same positional constructor call.
 * The paged list overload also stores the total record and page counts in instance fields, which
 * RecordCount and PageCount return, so those getters are meaningful only after a paged call on the
 * same instance.
 */
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using VelreBex.WebGame.Entity;
using VelreBex.WebGame.Methods;
using VelreBex.Date;
using VelreBex.Pagination;


namespace VelreBex.WebGame.SqlServer
{
    public class D_Formula : MD_Formula
    {
        /// <summary>
        /// Assigned only by the Pagination overload of GetD_FormulaList. They stay 0 until that
        /// runs and are overwritten by each paged call, so one instance shared between callers
        /// reports the counts of whichever paged call ran last.
        /// </summary>
        protected int _recordcount;
        protected int _pagecount;
        public D_Formula(){}				
		/// <summary>
		/// Returns the total from the last paged list call, not the size of any list returned.
		/// </summary>
		public int RecordCount()
		{
			return _recordcount;
		}
		public int PageCount()
		{
			return _pagecount;
		}	
		/// <summary>
		/// Sends no Id, so the key is left to D_Formula_Create. Returns SqlHelper.ExecuteNonQuery's
		/// result unchanged.
		/// </summary>
		public int Insert(D_FormulaEntity d_FormulaEntity)
		{
			// The array length must equal the number of slots filled below. Any slot left unfilled
			// stays null inside the array handed to SqlHelper.
			SqlParameter[] pams = new SqlParameter[24];
			pams[0] = new SqlParameter("@Formulary",d_FormulaEntity.Formulary);
			pams[1] = new SqlParameter("@FormularyPic",d_FormulaEntity.FormularyPic);
			pams[2] = new SqlParameter("@GoodsOne",d_FormulaEntity.GoodsOne);
			pams[3] = new SqlParameter("@GoodsTwo",d_FormulaEntity.GoodsTwo);
			pams[4] = new SqlParameter("@GoodsThree",d_FormulaEntity.GoodsThree);
			pams[5] = new SqlParameter("@GoodsFour",d_FormulaEntity.GoodsFour);
			pams[6] = new SqlParameter("@GoodsFive",d_FormulaEntity.GoodsFive);
			pams[7] = new SqlParameter("@GoodsSix",d_FormulaEntity.GoodsSix);
			pams[8] = new SqlParameter("@GoodsSeven",d_FormulaEntity.GoodsSeven);
			pams[9] = new SqlParameter("@GoodsEight",d_FormulaEntity.GoodsEight);
			pams[10] = new SqlParameter("@GoodsNine",d_FormulaEntity.GoodsNine);
			pams[11] = new SqlParameter("@GoodsTen",d_FormulaEntity.GoodsTen);
			pams[12] = new SqlParameter("@PicUrlOne",d_FormulaEntity.PicUrlOne);
			pams[13] = new SqlParameter("@PicUrlTwo",d_FormulaEntity.PicUrlTwo);
			pams[14] = new SqlParameter("@PicUrlThree",d_FormulaEntity.PicUrlThree);
			pams[15] = new SqlParameter("@PicUrlFour",d_FormulaEntity.PicUrlFour);
			pams[16] = new SqlParameter("@PicUrlFive",d_FormulaEntity.PicUrlFive);
			pams[17] = new SqlParameter("@PicUrlSix",d_FormulaEntity.PicUrlSix);
			pams[18] = new SqlParameter("@PicUrlEight",d_FormulaEntity.PicUrlEight);
			pams[19] = new SqlParameter("@PicUrlSeven",d_FormulaEntity.PicUrlSeven);
			pams[20] = new SqlParameter("@PicUrlNine",d_FormulaEntity.PicUrlNine);
			pams[21] = new SqlParameter("@PicUrlTen",d_FormulaEntity.PicUrlTen);
			pams[22] = new SqlParameter("@ClassId",d_FormulaEntity.ClassId);
			pams[23] = new SqlParameter("@ClassName",d_FormulaEntity.ClassName);
   			return SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure,"D_Formula_Create",pams);
		}
		public int Update(D_FormulaEntity d_FormulaEntity)
		{
			SqlParameter[] pams = new SqlParameter[25];
			pams[0] = new SqlParameter("@Id",d_FormulaEntity.Id);
			pams[1] = new SqlParameter("@Formulary",d_FormulaEntity.Formulary);
			pams[2] = new SqlParameter("@FormularyPic",d_FormulaEntity.FormularyPic);
			pams[3] = new SqlParameter("@GoodsOne",d_FormulaEntity.GoodsOne);
			pams[4] = new SqlParameter("@GoodsTwo",d_FormulaEntity.GoodsTwo);
			pams[5] = new SqlParameter("@GoodsThree",d_FormulaEntity.GoodsThree);
			pams[6] = new SqlParameter("@GoodsFour",d_FormulaEntity.GoodsFour);
			pams[7] = new SqlParameter("@GoodsFive",d_FormulaEntity.GoodsFive);
			pams[8] = new SqlParameter("@GoodsSix",d_FormulaEntity.GoodsSix);
			pams[9] = new SqlParameter("@GoodsSeven",d_FormulaEntity.GoodsSeven);
			pams[10] = new SqlParameter("@GoodsEight",d_FormulaEntity.GoodsEight);
			pams[11] = new SqlParameter("@GoodsNine",d_FormulaEntity.GoodsNine);
			pams[12] = new SqlParameter("@GoodsTen",d_FormulaEntity.GoodsTen);
			pams[13] = new SqlParameter("@PicUrlOne",d_FormulaEntity.PicUrlOne);
			pams[14] = new SqlParameter("@PicUrlTwo",d_FormulaEntity.PicUrlTwo);
			pams[15] = new SqlParameter("@PicUrlThree",d_FormulaEntity.PicUrlThree);
			pams[16] = new SqlParameter("@PicUrlFour",d_FormulaEntity.PicUrlFour);
			pams[17] = new SqlParameter("@PicUrlFive",d_FormulaEntity.PicUrlFive);
			pams[18] = new SqlParameter("@PicUrlSix",d_FormulaEntity.PicUrlSix);
			pams[19] = new SqlParameter("@PicUrlEight",d_FormulaEntity.PicUrlEight);
			pams[20] = new SqlParameter("@PicUrlSeven",d_FormulaEntity.PicUrlSeven);
			pams[21] = new SqlParameter("@PicUrlNine",d_FormulaEntity.PicUrlNine);
			pams[22] = new SqlParameter("@PicUrlTen",d_FormulaEntity.PicUrlTen);
			pams[23] = new SqlParameter("@ClassId",d_FormulaEntity.ClassId);
			pams[24] = new SqlParameter("@ClassName",d_FormulaEntity.ClassName);
   			return SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure,"D_Formula_Update",pams);
		}
		/// <summary>
		/// The int overload calls D_Formula_Del, while the string overload below calls
		/// D_Formula_Dels.
		/// </summary>
		public int Del(int Id)
		{
			SqlParameter[] pams = new SqlParameter[1];
			pams[0] = new SqlParameter("@Id",Id);
   			return SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure,"D_Formula_Del",pams);
		}
		public int Del(string Id)
		{
			SqlParameter[] pams = new SqlParameter[1];
			pams[0] = new SqlParameter("@Id",Id);
   			return SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure,"D_Formula_Dels",pams);
		}
		/// <summary>
		/// Returns null when D_Formula_GetInfoById yields no rows.
		/// </summary>
		public D_FormulaEntity GetD_FormulaEntity(int Id)
		{
			D_FormulaEntity d_FormulaEntity = null;
			SqlParameter[] pams = new SqlParameter[1];
			pams[0] = new SqlParameter("@Id",Id);
			DataSet ds = SqlHelper.ExecuteDataSet(CommandType.StoredProcedure,"D_Formula_GetInfoById",pams);
			// Only the first row is read, even if the procedure returns more.
			if(ds.Tables[0].Rows.Count>0)
			{
				DataRow dr = ds.Tables[0].Rows[0];
				// Columns parse the same way as in the list methods. Id and ClassId must be
				// integer text, so a DBNull in either becomes an empty string and int.Parse throws
				// FormatException.
				d_FormulaEntity = new D_FormulaEntity(int.Parse(dr["Id"].ToString()),dr["Formulary"].ToString(),dr["FormularyPic"].ToString(),dr["GoodsOne"].ToString(),dr["GoodsTwo"].ToString(),dr["GoodsThree"].ToString(),dr["GoodsFour"].ToString(),dr["GoodsFive"].ToString(),dr["GoodsSix"].ToString(),dr["GoodsSeven"].ToString(),dr["GoodsEight"].ToString(),dr["GoodsNine"].ToString(),dr["GoodsTen"].ToString(),dr["PicUrlOne"].ToString(),dr["PicUrlTwo"].ToString(),dr["PicUrlThree"].ToString(),dr["PicUrlFour"].ToString(),dr["PicUrlFive"].ToString(),dr["PicUrlSix"].ToString(),dr["PicUrlEight"].ToString(),dr["PicUrlSeven"].ToString(),dr["PicUrlNine"].ToString(),dr["PicUrlTen"].ToString(),int.Parse(dr["ClassId"].ToString()),dr["ClassName"].ToString());
			}
			return d_FormulaEntity;		
		}
		/// <summary>
		/// Returns an ArrayList of D_FormulaEntity built from rows returned by D_Condition. It
		/// returns an empty list when there are no rows.
		/// </summary>
		public IList GetD_FormulaList(Condition _condition)
		{
			IList list = new ArrayList();
			
			// Only an empty string triggers the default, so null passes through unchanged. The
			// assignment changes the caller's Condition object, so the default stays set on it
			// after the call.
			if(_condition.TableName == "")_condition.TableName="D_Formula";
   			SqlParameter[] pams = new SqlParameter[5];
			pams[0] = new SqlParameter("@TableName",_condition.TableName);
			pams[1] = new SqlParameter("@TopNum",_condition.TopNum);
			pams[2] = new SqlParameter("@FieldList",_condition.FieldList);
			pams[3] = new SqlParameter("@Conditions",_condition.Conditions);
			pams[4] = new SqlParameter("@OrderBy",_condition.OrderBy);
			// FieldList must bring back every column read below. A missing column makes the
			// DataRow indexer throw ArgumentException, so a narrowed field list breaks this
			// mapping.
			DataSet ds = SqlHelper.ExecuteDataSet(CommandType.StoredProcedure,"D_Condition",pams);
			for(int i=0;i<ds.Tables[0].Rows.Count;i++)
			{
				DataRow dr = ds.Tables[0].Rows[i];
				D_FormulaEntity d_FormulaEntity = new D_FormulaEntity(int.Parse(dr["Id"].ToString()),dr["Formulary"].ToString(),dr["FormularyPic"].ToString(),dr["GoodsOne"].ToString(),dr["GoodsTwo"].ToString(),dr["GoodsThree"].ToString(),dr["GoodsFour"].ToString(),dr["GoodsFive"].ToString(),dr["GoodsSix"].ToString(),dr["GoodsSeven"].ToString(),dr["GoodsEight"].ToString(),dr["GoodsNine"].ToString(),dr["GoodsTen"].ToString(),dr["PicUrlOne"].ToString(),dr["PicUrlTwo"].ToString(),dr["PicUrlThree"].ToString(),dr["PicUrlFour"].ToString(),dr["PicUrlFive"].ToString(),dr["PicUrlSix"].ToString(),dr["PicUrlEight"].ToString(),dr["PicUrlSeven"].ToString(),dr["PicUrlNine"].ToString(),dr["PicUrlTen"].ToString(),int.Parse(dr["ClassId"].ToString()),dr["ClassName"].ToString());
				list.Add(d_FormulaEntity);
			}
			return list;	
		}
		
		/// <summary>
		/// Returns one page of D_FormulaEntity objects from D_Pagination and records the totals for
		/// RecordCount and PageCount.
		/// </summary>
		public IList GetD_FormulaList(Pagination.Pagination _pagination)
		{
			IList list = new ArrayList();
   			// As in the Condition overload, an empty TableName defaults to D_Formula, and the
   			// change stays on the caller's Pagination object.
   			if(_pagination.TableName == "")_pagination.TableName="D_Formula";
   			// The caller's RecordCount is passed in as a parameter, while the totals used
   			// afterwards are read back from the result sets.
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
			DataSet ds = SqlHelper.ExecuteDataSet(CommandType.StoredProcedure,"D_Pagination",pams);
			// Totals come from row 0 of the second result table, read before the rows are mapped.
			// If D_Pagination returns, say, RecordCount 45 and PageCount 5 there, RecordCount()
			// then returns 45 and PageCount() returns 5. A missing second table or an empty one
			// throws before any entity is built.
			_recordcount = int.Parse(ds.Tables[1].Rows[0]["RecordCount"].ToString());
			_pagecount = int.Parse(ds.Tables[1].Rows[0]["PageCount"].ToString());
			// The page's rows come from the first result table and use the same column mapping as
			// the other read methods.
			for(int i=0;i<ds.Tables[0].Rows.Count;i++)
			{
				DataRow dr = ds.Tables[0].Rows[i];
 				D_FormulaEntity d_FormulaEntity = new D_FormulaEntity(int.Parse(dr["Id"].ToString()),dr["Formulary"].ToString(),dr["FormularyPic"].ToString(),dr["GoodsOne"].ToString(),dr["GoodsTwo"].ToString(),dr["GoodsThree"].ToString(),dr["GoodsFour"].ToString(),dr["GoodsFive"].ToString(),dr["GoodsSix"].ToString(),dr["GoodsSeven"].ToString(),dr["GoodsEight"].ToString(),dr["GoodsNine"].ToString(),dr["GoodsTen"].ToString(),dr["PicUrlOne"].ToString(),dr["PicUrlTwo"].ToString(),dr["PicUrlThree"].ToString(),dr["PicUrlFour"].ToString(),dr["PicUrlFive"].ToString(),dr["PicUrlSix"].ToString(),dr["PicUrlEight"].ToString(),dr["PicUrlSeven"].ToString(),dr["PicUrlNine"].ToString(),dr["PicUrlTen"].ToString(),int.Parse(dr["ClassId"].ToString()),dr["ClassName"].ToString());
				list.Add(d_FormulaEntity);
			}
			return list;			
		}		
	}
}
