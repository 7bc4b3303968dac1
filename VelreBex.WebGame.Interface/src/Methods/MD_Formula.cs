/*
 * Declares the data contract for D_FormulaEntity records: counts, writes and deletes returning
 * int, a fetch by Id, and lists selected by a Condition or paged by a Pagination.
 */
using System.Collections;
using VelreBex.WebGame.Entity;

namespace VelreBex.WebGame.Methods
{
    /// <summary>
    /// D_Formula 数据访问接口，由 WebDAL 指定的数据层实现
    /// </summary>
    public interface MD_Formula
    {
        int RecordCount();
        int PageCount();
        int Insert(D_FormulaEntity d_FormulaEntity);
        int Update(D_FormulaEntity d_FormulaEntity);
        int Del(int Id);
        int Del(string Id);
        D_FormulaEntity GetD_FormulaEntity(int Id);
        IList GetD_FormulaList(Pagination.Condition _condition);
        IList GetD_FormulaList(Pagination.Pagination _pagination);
    }
}
