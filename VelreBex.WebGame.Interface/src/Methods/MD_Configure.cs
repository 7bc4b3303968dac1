/*
 * Declares a narrower contract for D_ConfigureEntity: counts, update and fetch by Id, with no
 * insert, delete or list.
 */
using System.Collections;
using VelreBex.WebGame.Entity;

namespace VelreBex.WebGame.Methods
{
    /// <summary>
    /// D_Configure 数据访问接口，由 WebDAL 指定的数据层实现
    /// </summary>
    public interface MD_Configure
    {
        int RecordCount();
        int PageCount();
        int Update(D_ConfigureEntity d_ConfigureEntity);
        D_ConfigureEntity GetD_ConfigureEntity(int Id);
    }
}
