/*
 * Declares the data contract for D_ServiceEntity records: counts, writes and deletes returning
 * int, a fetch by Id, and lists chosen by a Condition or paged by a Pagination.
 */
using System.Collections;
using VelreBex.WebGame.Entity;

namespace VelreBex.WebGame.Methods
{
    /// <summary>
    /// D_Service 数据访问接口，由 WebDAL 指定的数据层实现
    /// </summary>
    public interface MD_Service
    {
        int RecordCount();
        int PageCount();
        int Insert(D_ServiceEntity d_ServiceEntity);
        int Update(D_ServiceEntity d_ServiceEntity);
        int Del(int Id);
        int Del(string Id);
        D_ServiceEntity GetD_ServiceEntity(int Id);
        IList GetD_ServiceList(Pagination.Condition _condition);
        IList GetD_ServiceList(Pagination.Pagination _pagination);
    }
}
