/*
 * Sends service-record operations to one MD_Service object from DataAccess.CreateD_Service. It
 * offers counting, insert, update, delete by int or string Id, single fetch, and listing by
 * Condition or by Pagination. Each method returns the implementation's value unchanged, and
 * instances share the static object.
 */
using VelreBex.Pagination;
using VelreBex.WebGame.Entity;
using VelreBex.WebGame.Methods;
using VelreBex.WebGame.Interface;
using System.Collections;
namespace VelreBex.WebGame.Operation
{
    /// <summary>
    /// D_Service操作类. 
    /// </summary>
    public class D_Service
    {
        /// <summary>
        /// Created once per type, not per instance.
        /// </summary>
        private static readonly MD_Service _methods = DataAccess.CreateD_Service();

        #region 构造函数

        public D_Service()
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

        public int Insert(D_ServiceEntity d_serviceEntity)
        {
            return _methods.Insert(d_serviceEntity);
        }

        public int Update(D_ServiceEntity d_serviceEntity)
        {
            return _methods.Update(d_serviceEntity);
        }

        public int Del(int Id)
        {
            return _methods.Del(Id);
        }
        /// <summary>
        /// Compile-time overload resolution sends string arguments here and int arguments to the
        /// method above.
        /// </summary>
        public int Del(string Id)
        {
            return _methods.Del(Id);
        }

        public D_ServiceEntity GetD_ServiceEntity(int Id)
        {
            return _methods.GetD_ServiceEntity(Id);
        }

        #endregion

        #region Get方法
        /// <summary>
        /// Returns a non-generic IList; callers must cast the items.
        /// </summary>
        public IList GetD_ServiceList(Condition _condition)
        {
            return _methods.GetD_ServiceList(_condition);
        }

        public IList GetD_ServiceList(Pagination.Pagination _pagination)
        {
            return _methods.GetD_ServiceList(_pagination);
        }

        #endregion
    }//end_Class
}
