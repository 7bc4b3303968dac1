/*
 * Passes music-record calls to one MD_Musci object from DataAccess.CreateD_Musci. That object is
 * held statically, so every D_Musci instance shares it, and each method returns its result
 * directly.
 */
using VelreBex.Pagination;
using VelreBex.WebGame.Entity;
using VelreBex.WebGame.Methods;
using VelreBex.WebGame.Interface;
using System.Collections;
namespace VelreBex.WebGame.Operation
{
	/// <summary>
    /// D_Musci操作类. 
	/// </summary>
    public class D_Musci
	{
        /// <summary>
        /// Set once at type initialization; the empty constructor does not change it.
        /// </summary>
        private static readonly MD_Musci _methods = DataAccess.CreateD_Musci();

        #region 构造函数
		
		public D_Musci()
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
		
        public int Insert(D_MusciEntity d_musciEntity)
        {
            return _methods.Insert(d_musciEntity);
        }

        public int Update(D_MusciEntity d_musciEntity)
        {
            return _methods.Update(d_musciEntity);
        }

        public int Del(int Id)
        {
            return _methods.Del(Id);
        }
        /// <summary>
        /// Used when the Id is typed as string; Del(int) handles integer arguments.
        /// </summary>
        public int Del(string Id)
        {
            return _methods.Del(Id);
        }

        public D_MusciEntity GetD_MusciEntity(int Id)
        {
            return _methods.GetD_MusciEntity(Id);
        }
		
		#endregion
		
		#region Get方法
        /// <summary>
        /// A non-generic IList comes back, so each element has to be cast.
        /// </summary>
        public IList GetD_MusciList(Condition _condition)
        {
            return _methods.GetD_MusciList(_condition);
        }
	
		public IList GetD_MusciList(Pagination.Pagination _pagination)
		{
			return _methods.GetD_MusciList(_pagination);
		}
		
		#endregion
	}//end_Class
}
