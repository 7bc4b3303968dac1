/*
 * Declares what a data layer supplies for D_LinksEntity: record and page counts, writes, deletes
 * by int or string Id, fetch by Id, and Condition or Pagination lists.
 */
using System.Collections;
using VelreBex.WebGame.Entity;

namespace VelreBex.WebGame.Methods
{
    /// <summary>
    /// D_Links 数据访问接口，由 WebDAL 指定的数据层实现
    /// </summary>
    public interface MD_Links
    {
        int RecordCount();
        int PageCount();
        int Insert(D_LinksEntity d_LinksEntity);
        int Update(D_LinksEntity d_LinksEntity);
        int Del(int Id);
        int Del(string Id);
        D_LinksEntity GetD_LinksEntity(int Id);
        IList GetD_LinksList(Pagination.Condition _condition);
        IList GetD_LinksList(Pagination.Pagination _pagination);
    }
}
