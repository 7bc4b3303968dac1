namespace VelreBex.Pagination
{
    /// <summary>
    /// 分页查询参数，交给存储过程 D_Pagination，它返回第 CurrPage 页的记录，
    /// 再返回一行 RecordCount 与 PageCount
    /// </summary>
    public class Pagination
    {
        /// <summary>表名，为空时由数据层填入自己的表</summary>
        public string TableName = "";
        public string PKey = "Id";
        public string FieldList = "*";
        /// <summary>以 " And " 开头的条件</summary>
        public string Condition = "";
        public string OrderBy = "Id Desc";
        public string Sql = "";
        public string SqlGetRC = "";
        public int CurrPage = 1;
        public int PageSize = 10;
        public int RecordCount = 0;
    }
}
