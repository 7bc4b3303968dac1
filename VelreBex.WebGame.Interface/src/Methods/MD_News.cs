/*
 * Declares the data contract for D_NewsEntity records: counts, writes, deletes by int or string
 * Id, fetch by Id, and lists by Condition or Pagination.
 */
using System.Collections;
using VelreBex.WebGame.Entity;

namespace VelreBex.WebGame.Methods
{
    /// <summary>
    /// D_News 数据访问接口，由 WebDAL 指定的数据层实现
    /// </summary>
    public interface MD_News
    {
        int RecordCount();
        int PageCount();
        int Insert(D_NewsEntity d_NewsEntity);
        int Update(D_NewsEntity d_NewsEntity);
        int Del(int Id);
        int Del(string Id);
        D_NewsEntity GetD_NewsEntity(int Id);
        IList GetD_NewsList(Pagination.Condition _condition);
        IList GetD_NewsList(Pagination.Pagination _pagination);
    }
}
