/*
 * Declares the data contract for D_AdminEntity records: counts, writes, deletes by int or string
 * Id, power and temporary-password updates, lookup by UserName or Id, and lists driven by a
 * Condition or a Pagination. Lists come back as a non-generic IList, so callers cast each element.
 */
using System.Collections;
using VelreBex.WebGame.Entity;

namespace VelreBex.WebGame.Methods
{
    /// <summary>
    /// D_Admin 数据访问接口，由 WebDAL 指定的数据层实现
    /// </summary>
    public interface MD_Admin
    {
        int RecordCount();
        int PageCount();
        int Insert(D_AdminEntity d_AdminEntity);
        int Update(D_AdminEntity d_AdminEntity);
        int Del(int Id);
        int Del(string Id);
        int UpdatePower(int Id);
        int UpdateTempPwd(D_AdminEntity d_AdminEntity);
        D_AdminEntity GetD_AdminEntity(string UserName);
        D_AdminEntity GetD_AdminEntity(int Id);
        IList GetD_AdminList(Pagination.Condition _condition);
        IList GetD_AdminList(Pagination.Pagination _pagination);
    }
}
