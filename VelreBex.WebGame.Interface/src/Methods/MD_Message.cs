/*
 * Declares the data contract for D_MessageEntity records. Besides counts, writes, deletes by int
 * or string Id, fetch by Id and Condition or Pagination lists, it has two int-returning state
 * operations keyed by Id.
 */
using System.Collections;
using VelreBex.WebGame.Entity;

namespace VelreBex.WebGame.Methods
{
    /// <summary>
    /// D_Message 数据访问接口，由 WebDAL 指定的数据层实现
    /// </summary>
    public interface MD_Message
    {
        int RecordCount();
        int PageCount();
        int Insert(D_MessageEntity d_MessageEntity);
        int Update(D_MessageEntity d_MessageEntity);
        int Del(int Id);
        int Del(string Id);
        int State(int Id);
        int UpdateState(int Id);
        D_MessageEntity GetD_MessageEntity(int Id);
        IList GetD_MessageList(Pagination.Condition _condition);
        IList GetD_MessageList(Pagination.Pagination _pagination);
    }
}
