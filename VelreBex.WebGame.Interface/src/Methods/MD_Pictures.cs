/*
 * Declares what a data layer supplies for D_PicturesEntity: record and page counts, writes,
 * deletes by int or string Id, a fetch by Id, and lists by Condition or Pagination.
 */
using System.Collections;
using VelreBex.WebGame.Entity;

namespace VelreBex.WebGame.Methods
{
    /// <summary>
    /// D_Pictures 数据访问接口，由 WebDAL 指定的数据层实现
    /// </summary>
    public interface MD_Pictures
    {
        int RecordCount();
        int PageCount();
        int Insert(D_PicturesEntity d_PicturesEntity);
        int Update(D_PicturesEntity d_PicturesEntity);
        int Del(int Id);
        int Del(string Id);
        D_PicturesEntity GetD_PicturesEntity(int Id);
        IList GetD_PicturesList(Pagination.Condition _condition);
        IList GetD_PicturesList(Pagination.Pagination _pagination);
    }
}
