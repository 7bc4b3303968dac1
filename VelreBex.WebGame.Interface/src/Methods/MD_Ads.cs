/*
 * Declares what a data layer must supply for D_AdsEntity records: record and page counts, writes,
 * deletes by int or string Id, fetch by Id, and lists by Condition or Pagination.
 */
using System.Collections;
using VelreBex.WebGame.Entity;

namespace VelreBex.WebGame.Methods
{
    /// <summary>
    /// D_Ads 数据访问接口，由 WebDAL 指定的数据层实现
    /// </summary>
    public interface MD_Ads
    {
        int RecordCount();
        int PageCount();
        int Insert(D_AdsEntity d_AdsEntity);
        int Update(D_AdsEntity d_AdsEntity);
        int Del(int Id);
        int Del(string Id);
        D_AdsEntity GetD_AdsEntity(int Id);
        IList GetD_AdsList(Pagination.Condition _condition);
        IList GetD_AdsList(Pagination.Pagination _pagination);
    }
}
