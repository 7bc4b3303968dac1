/*
 * Passes every admin-record call straight to one data-access object made by
 * DataAccess.CreateD_Admin, with no checks or logic added. That object lives in a static readonly
 * field, so it is created once for the type and shared by all D_Admin instances. Instances hold no
 * state of their own, and the methods can be called in any order.
 */
using VelreBex.Pagination;
using VelreBex.WebGame.Entity;
using VelreBex.WebGame.Methods;
using VelreBex.WebGame.Interface;
using System.Collections;
namespace VelreBex.WebGame.Operation
{
	/// <summary>
    /// D_Admin操作类. 
	/// </summary>
    public class D_Admin
	{
        /// <summary>
        /// Set once when the type is initialized; if the factory throws, each later use of D_Admin
        /// fails with a TypeInitializationException.
        /// </summary>
        private static readonly MD_Admin _methods = DataAccess.CreateD_Admin();

        #region 构造函数
		
		public D_Admin()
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
		
        public int Insert(D_AdminEntity d_adminEntity)
        {
            return _methods.Insert(d_adminEntity);
        }

        public int Update(D_AdminEntity d_adminEntity)
        {
            return _methods.Update(d_adminEntity);
        }

        /// <summary>
        /// Overloads are chosen by the argument's compile-time type: Del(5) reaches this one, while
        /// Del("5") reaches the string version below.
        /// </summary>
        public int Del(int Id)
        {
            return _methods.Del(Id);
        }
        public int UpdatePower(int Id)
        {
            return _methods.UpdatePower(Id);
        }
        public int Del(string Id)
        {
            return _methods.Del(Id);
        }

        public D_AdminEntity GetD_AdminEntity(int Id)
        {
            return _methods.GetD_AdminEntity(Id);
        }
        /// <summary>
        /// Looks up by user name instead of Id; a string argument always lands here, never on the
        /// int overload.
        /// </summary>
        public D_AdminEntity GetD_AdminEntity(string UserName)
        {
            return _methods.GetD_AdminEntity(UserName);
        }
        public int UpdateTempPwd(D_AdminEntity d_adminEntity)
        {
            return _methods.UpdateTempPwd(d_adminEntity);
        }
		
		#endregion
		
		#region Get方法
        /// <summary>
        /// The result is a non-generic IList, so callers must cast each item themselves.
        /// </summary>
        public IList GetD_AdminList(Condition _condition)
        {
            return _methods.GetD_AdminList(_condition);
        }
	
		public IList GetD_AdminList(Pagination.Pagination _pagination)
		{
			return _methods.GetD_AdminList(_pagination);
		}
		
		#endregion
	}//end_Class
}
