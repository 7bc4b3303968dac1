namespace VelreBex.Pagination
{
    /// <summary>
    /// 条件查询参数，交给存储过程 D_Condition：
    /// SELECT TopNum FieldList FROM TableName WHERE 1=1 Conditions ORDER BY OrderBy
    /// </summary>
    public class Condition
    {
        /// <summary>表名，为空时由数据层填入自己的表</summary>
        public string TableName = "";
        /// <summary>如 " Top 20"，为空时取全部</summary>
        public string TopNum = "";
        public string FieldList = "*";
        /// <summary>以 " And " 开头的条件</summary>
        public string Conditions = "";
        public string OrderBy = "Id Desc";
    }
}
