/*
 * Forwards ad-record calls (count, page count, insert, update, delete, fetch and list) to a single
 * MD_Ads object from DataAccess.CreateD_Ads. That object is stored statically and shared by every
 * instance, and the wrapper adds no logic of its own.
 */
using VelreBex.Pagination;
using VelreBex.WebGame.Entity;
using VelreBex.WebGame.Methods;
using VelreBex.WebGame.Interface;
using System.Collections;
namespace VelreBex.WebGame.Operation
{
	/// <summary>
    /// D_Ads操作类. 
	/// </summary>
    public class D_Ads
	{
        /// <summary>
        /// Created once per type and shared; the empty constructor does not touch it.
        /// </summary>
        private static readonly MD_Ads _methods = DataAccess.CreateD_Ads();

        #region 构造函数
		
		public D_Ads()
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
		
        public int Insert(D_AdsEntity d_adsEntity)
        {
            return _methods.Insert(d_adsEntity);
        }

        public int Update(D_AdsEntity d_adsEntity)
        {
            return _methods.Update(d_adsEntity);
        }

        public int Del(int Id)
        {
            return _methods.Del(Id);
        }
        /// <summary>
        /// Reached only when a string is passed; Del(3) and Del("3") go to different implementation
        /// methods.
        /// </summary>
        public int Del(string Id)
        {
            return _methods.Del(Id);
        }

        public D_AdsEntity GetD_AdsEntity(int Id)
        {
            return _methods.GetD_AdsEntity(Id);
        }
		
		#endregion
		
		#region Get方法
        /// <summary>
        /// The non-generic IList gives no item type, so callers must cast each element.
        /// </summary>
        public IList GetD_AdsList(Condition _condition)
        {
            return _methods.GetD_AdsList(_condition);
        }
	
		public IList GetD_AdsList(Pagination.Pagination _pagination)
		{
			return _methods.GetD_AdsList(_pagination);
		}
		
		#endregion
	}//end_Class
}
