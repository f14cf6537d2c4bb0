using System;
using System.Data;
using System.Data.SqlClient;

namespace TorleNo
{
    /// <summary>
    /// SQL Server 数据访问帮助类。
    /// 每个方法都有两种重载：连接字符串（自行打开并关闭连接），或事务（在 tran.Connection 上执行）。
    /// 参数数组中的 null 项被跳过，值为 null 的参数按 DBNull 发送；执行后参数从命令上卸下，可再次使用。
    /// </summary>
    public static class SQLServerHelper
    {
        #region ExecuteNonQuery
        /// <summary>
        /// 执行命令，返回受影响的行数
        /// </summary>
        public static int ExecuteNonQuery(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                return NonQuery(PrepareCommand(conn, null, cmdType, cmdText, commandParameters));
            }
        }

        /// <summary>
        /// 在事务中执行命令，返回受影响的行数
        /// </summary>
        public static int ExecuteNonQuery(SqlTransaction tran, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            return NonQuery(PrepareCommand(tran.Connection, tran, cmdType, cmdText, commandParameters));
        }
        #endregion

        #region ExecuteScalar
        /// <summary>
        /// 执行查询，返回第一行第一列（无行时返回 null，值为 NULL 时返回 DBNull）
        /// </summary>
        public static object ExecuteScalar(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                return Scalar(PrepareCommand(conn, null, cmdType, cmdText, commandParameters));
            }
        }

        /// <summary>
        /// 在事务中执行查询，返回第一行第一列（无行时返回 null）
        /// </summary>
        public static object ExecuteScalar(SqlTransaction tran, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            return Scalar(PrepareCommand(tran.Connection, tran, cmdType, cmdText, commandParameters));
        }
        #endregion

        #region DataTable
        /// <summary>
        /// 执行查询，返回结果表（无行时为空表，不返回 null）
        /// </summary>
        public static System.Data.DataTable DataTable(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                return Fill(PrepareCommand(conn, null, cmdType, cmdText, commandParameters));
            }
        }

        /// <summary>
        /// 在事务中执行查询，返回结果表
        /// </summary>
        public static System.Data.DataTable DataTable(SqlTransaction tran, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            return Fill(PrepareCommand(tran.Connection, tran, cmdType, cmdText, commandParameters));
        }
        #endregion

        #region DataRow
        /// <summary>
        /// 执行查询，返回第一行（无行时返回 null）
        /// </summary>
        public static System.Data.DataRow DataRow(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            return FirstRow(DataTable(connectionString, cmdType, cmdText, commandParameters));
        }

        /// <summary>
        /// 在事务中执行查询，返回第一行（无行时返回 null）
        /// </summary>
        public static System.Data.DataRow DataRow(SqlTransaction tran, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            return FirstRow(DataTable(tran, cmdType, cmdText, commandParameters));
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 构建命令：跳过 null 参数，null 值按 DBNull 发送
        /// </summary>
        private static SqlCommand PrepareCommand(SqlConnection conn, SqlTransaction tran, CommandType cmdType, string cmdText, SqlParameter[] commandParameters)
        {
            SqlCommand cmd = new SqlCommand(cmdText, conn);
            cmd.CommandType = cmdType;
            cmd.Transaction = tran;
            if (commandParameters != null)
            {
                foreach (SqlParameter parm in commandParameters)
                {
                    if (parm == null)
                    {
                        continue;
                    }
                    if (parm.Value == null)
                    {
                        parm.Value = DBNull.Value;
                    }
                    cmd.Parameters.Add(parm);
                }
            }
            return cmd;
        }

        /// <summary>
        /// 执行命令返回受影响的行数，并卸下参数
        /// </summary>
        private static int NonQuery(SqlCommand cmd)
        {
            using (cmd)
            {
                try
                {
                    return cmd.ExecuteNonQuery();
                }
                finally
                {
                    cmd.Parameters.Clear();
                }
            }
        }

        /// <summary>
        /// 执行查询返回第一行第一列，并卸下参数
        /// </summary>
        private static object Scalar(SqlCommand cmd)
        {
            using (cmd)
            {
                try
                {
                    return cmd.ExecuteScalar();
                }
                finally
                {
                    cmd.Parameters.Clear();
                }
            }
        }

        /// <summary>
        /// 填充结果表，并卸下参数
        /// </summary>
        private static System.Data.DataTable Fill(SqlCommand cmd)
        {
            using (cmd)
            using (SqlDataAdapter da = new SqlDataAdapter(cmd))
            {
                System.Data.DataTable dt = new System.Data.DataTable();
                try
                {
                    da.Fill(dt);
                }
                finally
                {
                    cmd.Parameters.Clear();
                }
                return dt;
            }
        }

        private static System.Data.DataRow FirstRow(System.Data.DataTable dt)
        {
            return dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }
        #endregion
    }
}
