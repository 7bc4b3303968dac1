/*
 * Declares the data contract for D_propertyEntity records. Delete and single fetch take a
 * TableName with the Id, so the table is chosen per call, while list queries carry it in Condition
 * or Pagination.
 */
using System.Collections;
using VelreBex.WebGame.Entity;

namespace VelreBex.WebGame.Methods
{
    /// <summary>
    /// D_property 数据访问接口，由 WebDAL 指定的数据层实现
    /// </summary>
    public interface MD_property
    {
        int RecordCount();
        int PageCount();
        int Insert(D_propertyEntity d_propertyEntity);
        int Update(D_propertyEntity d_propertyEntity);
        int Del(int Id, string TableName);
        int Del(string Id, string TableName);
        D_propertyEntity GetD_propertyEntity(int Id, string TableName);
        IList GetD_propertyList(Pagination.Condition _condition);
        IList GetD_propertyList(Pagination.Pagination _pagination);
    }
}
