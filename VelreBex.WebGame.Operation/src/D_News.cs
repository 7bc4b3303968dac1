/*
 * Sends news-record operations to a single shared MD_News object from DataAccess.CreateD_News.
 * Each method is a one-line pass-through, so results, nulls and exceptions are whatever that
 * object produces.
 */
using VelreBex.Pagination;
using VelreBex.WebGame.Entity;
using VelreBex.WebGame.Methods;
using VelreBex.WebGame.Interface;
using System.Collections;
namespace VelreBex.WebGame.Operation
{
	/// <summary>
    /// D_News操作类. 
	/// </summary>
    public class D_News
	{
        /// <summary>
        /// Static and readonly, so it is built once and shared by every instance.
        /// </summary>
        private static readonly MD_News _methods = DataAccess.CreateD_News();

        #region 构造函数
		
		public D_News()
		{          
		}
		
		#endregion
		
		#region 公共方法
		
		public int RecordCount()
		{
			return _methods.RecordCount();
		}

		public int PageCount()
		{
			return _methods.PageCount();
		}
		
        public int Insert(D_NewsEntity d_newsEntity)
        {
            return _methods.Insert(d_newsEntity);
        }

        public int Update(D_NewsEntity d_newsEntity)
        {
            return _methods.Update(d_newsEntity);
        }

        public int Del(int Id)
        {
            return _methods.Del(Id);
        }
        /// <summary>
        /// This overload is picked for string arguments, the one above for int.
        /// </summary>
        public int Del(string Id)
        {
            return _methods.Del(Id);
        }

        public D_NewsEntity GetD_NewsEntity(int Id)
        {
            return _methods.GetD_NewsEntity(Id);
        }
		
		#endregion
		
		#region Get方法
        /// <summary>
        /// The non-generic IList result needs a cast on each item.
        /// </summary>
        public IList GetD_NewsList(Condition _condition)
        {
            return _methods.GetD_NewsList(_condition);
        }
	
		public IList GetD_NewsList(Pagination.Pagination _pagination)
		{
			return _methods.GetD_NewsList(_pagination);
		}
		
		#endregion
	}//end_Class
}
