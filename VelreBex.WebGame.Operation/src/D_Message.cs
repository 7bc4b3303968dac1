/*
 * Forwards message operations to one shared MD_Message object from DataAccess.CreateD_Message.
 * Besides the usual count, insert, update, delete, fetch and list methods, it adds State and
 * UpdateState, which take only an Id. This class adds nothing to those calls.
 */
using VelreBex.Pagination;
using VelreBex.WebGame.Entity;
using VelreBex.WebGame.Methods;
using VelreBex.WebGame.Interface;
using System.Collections;
namespace VelreBex.WebGame.Operation
{
	/// <summary>
    /// D_Message操作类. 
	/// </summary>
    public class D_Message
	{
        /// <summary>
        /// Created once for the type and reused by all instances.
        /// </summary>
        private static readonly MD_Message _methods = DataAccess.CreateD_Message();

        #region 构造函数
		
		public D_Message()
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
		
        public int Insert(D_MessageEntity d_messageEntity)
        {
            return _methods.Insert(d_messageEntity);
        }

        public int Update(D_MessageEntity d_messageEntity)
        {
            return _methods.Update(d_messageEntity);
        }

        public int Del(int Id)
        {
            return _methods.Del(Id);
        }
        /// <summary>
        /// Compile-time overload choice: a string argument reaches this method, an int reaches
        /// Del(int).
        /// </summary>
        public int Del(string Id)
        {
            return _methods.Del(Id);
        }
        /// <summary>
        /// Only the Id is forwarded; whatever is read or changed is decided by the implementation.
        /// </summary>
        public int State(int Id)
        {
            return _methods.State(Id);
        }
        /// <summary>
        /// Like State, this passes just the Id and returns the implementation's int unchanged.
        /// </summary>
        public int UpdateState(int Id)
        {
            return _methods.UpdateState(Id);
        }
        public D_MessageEntity GetD_MessageEntity(int Id)
        {
            return _methods.GetD_MessageEntity(Id);
        }

        #endregion

        #region Get方法
        /// <summary>
        /// Callers must cast items from the non-generic IList.
        /// </summary>
        public IList GetD_MessageList(Condition _condition)
        {
            return _methods.GetD_MessageList(_condition);
        }
	
		public IList GetD_MessageList(Pagination.Pagination _pagination)
		{
			return _methods.GetD_MessageList(_pagination);
		}
		
		#endregion
	}//end_Class
}
