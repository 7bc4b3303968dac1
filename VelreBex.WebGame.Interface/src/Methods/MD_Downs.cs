/*
 * Declares what a data layer supplies for D_DownsEntity: record and page counts, writes, deletes
 * by int or string Id, a fetch by Id, and Condition or Pagination lists.
 */
using System.Collections;
using VelreBex.WebGame.Entity;

namespace VelreBex.WebGame.Methods
{
    /// <summary>
    /// D_Downs 数据访问接口，由 WebDAL 指定的数据层实现
    /// </summary>
    public interface MD_Downs
    {
        int RecordCount();
        int PageCount();
        int Insert(D_DownsEntity d_DownsEntity);
        int Update(D_DownsEntity d_DownsEntity);
        int Del(int Id);
        int Del(string Id);
        D_DownsEntity GetD_DownsEntity(int Id);
        IList GetD_DownsList(Pagination.Condition _condition);
        IList GetD_DownsList(Pagination.Pagination _pagination);
    }
}
