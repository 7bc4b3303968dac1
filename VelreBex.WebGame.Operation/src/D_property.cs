/*
 * Routes property-record calls to one shared MD_property object from DataAccess.CreateD_property.
 * As with D_Category, delete and single fetch take a TableName with the Id, so the caller names
 * the table. That value is passed on untouched.
 */
using VelreBex.Pagination;
using VelreBex.WebGame.Entity;
using VelreBex.WebGame.Methods;
using VelreBex.WebGame.Interface;
using System.Collections;
namespace VelreBex.WebGame.Operation
{
	/// <summary>
    /// D_property操作类. 
	/// </summary>
    public class D_property
	{
        /// <summary>
        /// Static, so one implementation object serves every D_property instance.
        /// </summary>
        private static readonly MD_property _methods = DataAccess.CreateD_property();

        #region 构造函数
		
		public D_property()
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
		
        public int Insert(D_propertyEntity d_propertyEntity)
        {
            return _methods.Insert(d_propertyEntity);
        }

        public int Update(D_propertyEntity d_propertyEntity)
        {
            return _methods.Update(d_propertyEntity);
        }

        /// <summary>
        /// Neither Id nor TableName is checked here; both reach the implementation as given.
        /// </summary>
        public int Del(int Id, string TableName)
        {
            return _methods.Del(Id, TableName);
        }
        public int Del(string Id, string TableName)
        {
            return _methods.Del(Id, TableName);
        }
   
     
        /// <summary>
        /// The lookup needs the TableName the record belongs to as well as its Id.
        /// </summary>
        public D_propertyEntity GetD_propertyEntity(int Id, string TableName)
        {
            return _methods.GetD_propertyEntity(Id, TableName);
        }

        
		
		#endregion
		
		#region Get方法
        /// <summary>
        /// The non-generic IList result means callers cast each item.
        /// </summary>
        public IList GetD_propertyList(Condition _condition)
        {
            return _methods.GetD_propertyList(_condition);
        }
	
		public IList GetD_propertyList(Pagination.Pagination _pagination)
		{
			return _methods.GetD_propertyList(_pagination);
		}
		
		#endregion
	}//end_Class
}
