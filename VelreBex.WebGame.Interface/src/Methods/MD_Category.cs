/*
 * Declares the data contract for D_CategoryEntity records. Delete and single fetch take a
 * TableName besides the Id, so the table is chosen per call, while list queries carry it in
 * Condition or Pagination.
 */
using System.Collections;
using VelreBex.WebGame.Entity;

namespace VelreBex.WebGame.Methods
{
    /// <summary>
    /// D_Category 数据访问接口，由 WebDAL 指定的数据层实现
    /// </summary>
    public interface MD_Category
    {
        int RecordCount();
        int PageCount();
        int Insert(D_CategoryEntity d_CategoryEntity);
        int Update(D_CategoryEntity d_CategoryEntity);
        int Del(int Id, string TableName);
        int Del(string Id, string TableName);
        D_CategoryEntity GetD_CategoryEntity(int Id, string TableName);
        IList GetD_CategoryList(Pagination.Condition _condition);
        IList GetD_CategoryList(Pagination.Pagination _pagination);
    }
}
