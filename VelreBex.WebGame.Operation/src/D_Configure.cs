/*
 * Offers only counting, updating and single-record fetching for configuration entries, all sent to
 * one shared MD_Configure object. No insert, delete or list methods are exposed here.
 */
using VelreBex.WebGame.Entity;
using VelreBex.WebGame.Methods;
using VelreBex.WebGame.Interface;
namespace VelreBex.WebGame.Operation
{
    /// <summary>
    /// D_Configure操作类. 
    /// </summary>
    public class D_Configure
    {
        /// <summary>
        /// Static, so it is created once and reused by all instances.
        /// </summary>
        private static readonly MD_Configure _methods = DataAccess.CreateD_Configure();

        #region 构造函数

        public D_Configure()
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

        /// <summary>
        /// The entity goes as is; its fields are not checked here.
        /// </summary>
        public int Update(D_ConfigureEntity d_configureEntity)
        {
            return _methods.Update(d_configureEntity);
        }

        public D_ConfigureEntity GetD_ConfigureEntity(int Id)
        {
            return _methods.GetD_ConfigureEntity(Id);
        }

        #endregion
    }//end_Class
}
