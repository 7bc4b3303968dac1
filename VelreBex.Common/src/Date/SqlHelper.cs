/*
 * Runs SQL Server commands on short-lived connections. Each public method reads the configured
 * connection string, opens its own SqlConnection, builds the command through CreateCommand and
 * disposes both before returning, so no connection or command outlives a call.
 */
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace VelreBex.Date
{
    /// <summary>
    /// SQL Server 数据访问，连接字符串取 .config 中 connectionStrings 的 "ConnectionString"
    /// </summary>
    public static class SqlHelper
    {
        public static string ConnectionString
        {
            // Looked up on every call. With no "ConnectionString" entry the indexer gives null,
            // and this line throws NullReferenceException.
            get { return ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString; }
        }

        /// <summary>
        /// 执行命令，返回受影响的行数
        /// </summary>
        public static int ExecuteNonQuery(CommandType cmdType, string cmdText, params SqlParameter[] parameters)
        {
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            using (SqlCommand cmd = CreateCommand(conn, cmdType, cmdText, parameters))
            {
                conn.Open();
                // Gives -1 when SQL Server reports no count, as for a plain SELECT or under SET
                // NOCOUNT ON.
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 执行查询，返回全部结果集
        /// </summary>
        public static DataSet ExecuteDataSet(CommandType cmdType, string cmdText, params SqlParameter[] parameters)
        {
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            using (SqlCommand cmd = CreateCommand(conn, cmdType, cmdText, parameters))
            {
                DataSet ds = new DataSet();
                // No Open call is needed here: Fill opens the closed connection itself and closes
                // it again afterwards.
                new SqlDataAdapter(cmd).Fill(ds);
                return ds;
            }
        }

        private static SqlCommand CreateCommand(SqlConnection conn, CommandType cmdType, string cmdText, SqlParameter[] parameters)
        {
            SqlCommand cmd = new SqlCommand(cmdText, conn);
            cmd.CommandType = cmdType;
            // A null array and null entries are skipped, so a call with no parameters, or with
            // null placeholders, still builds a command.
            if (parameters != null)
                foreach (SqlParameter p in parameters)
                    if (p != null) cmd.Parameters.Add(p);
            return cmd;
        }
    }
}
