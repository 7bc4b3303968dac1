/*
 * Declares what a data layer supplies for D_MusciEntity: record and page counts, writes, deletes
 * by int or string Id, fetch by Id, and Condition or Pagination lists.
 */
using System.Collections;
using VelreBex.WebGame.Entity;

namespace VelreBex.WebGame.Methods
{
    /// <summary>
    /// D_Musci 数据访问接口，由 WebDAL 指定的数据层实现
    /// </summary>
    public interface MD_Musci
    {
        int RecordCount();
        int PageCount();
        int Insert(D_MusciEntity d_MusciEntity);
        int Update(D_MusciEntity d_MusciEntity);
        int Del(int Id);
        int Del(string Id);
        D_MusciEntity GetD_MusciEntity(int Id);
        IList GetD_MusciList(Pagination.Condition _condition);
        IList GetD_MusciList(Pagination.Pagination _pagination);
    }
}
