using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace TorleNo
{
    /// <summary>
    /// 分页查询（所有 DAL 的基类）
    /// </summary>
    public class SqlPagingHandler
    {
        /// <summary>
        /// 表名
        /// </summary>
        protected string tableName;

        #region 游标分页
        /// <summary>
        /// 游标分页：执行整条查询，返回第 pageIndex 页（从 1 开始）
        /// </summary>
        /// <param name="connectionString">连接字符串</param>
        /// <param name="execSql">完整的查询语句</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="pageCount">总页数</param>
        /// <param name="recordCount">总记录数</param>
        protected DataTable CursorPageInfo(string connectionString, string execSql, int pageIndex, int pageSize, out int pageCount, out int recordCount)
        {
            DataTable all = SQLServerHelper.DataTable(connectionString, CommandType.Text, execSql);
            recordCount = all.Rows.Count;
            pageCount = pageSize > 0 ? (recordCount + pageSize - 1) / pageSize : 0;

            DataTable page = all.Clone();
            int start = (Math.Max(pageIndex, 1) - 1) * pageSize;
            for (int i = start; i < start + pageSize && i < recordCount; i++)
            {
                page.ImportRow(all.Rows[i]);
            }
            return page;
        }
        #endregion

        #region RowNumber分页
        /// <summary>
        /// 总记录数：SELECT COUNT(*) FROM {from} WHERE {where}
        /// </summary>
        /// <param name="connectionString">连接字符串</param>
        /// <param name="where">查询条件(不带WHERE)</param>
        /// <param name="from">数据源</param>
        /// <param name="param">参数</param>
        protected int RowNumberPageingCount(string connectionString, string where, string from, SqlParameter[] param)
        {
            string strSql = string.Format("Select Count(*) From {0} {1}", from, WherePart(where));
            return Convert.ToInt32(SQLServerHelper.ExecuteScalar(connectionString, CommandType.Text, strSql, param));
        }

        /// <summary>
        /// 返回第 pageStart 到 pageEnd 行（从 1 开始，含两端）。
        /// 排序中的列别名（如 "e_id AS id" 的 id）换回原列，因此原列与别名都可排序。
        /// </summary>
        /// <param name="connectionString">连接字符串</param>
        /// <param name="column">需要返回的列</param>
        /// <param name="from">数据源(表名，多表联接)</param>
        /// <param name="where">查询条件(不带WHERE)</param>
        /// <param name="order">排序方式(不带Order by)</param>
        /// <param name="param">参数</param>
        /// <param name="pageStart">起始行</param>
        /// <param name="pageEnd">结束行</param>
        protected DataTable RowNumberPaging(string connectionString, string column, string from, string where, string order, SqlParameter[] param, int pageStart, int pageEnd)
        {
            string strSql = string.Format(
                "Select * From (Select ROW_NUMBER() OVER(Order By {0}) AS RowNumber, {1} From {2} {3}) AS RowNumberPage Where RowNumber Between @RowNumberStart And @RowNumberEnd Order By RowNumber",
                string.IsNullOrEmpty(order) ? "(Select 0)" : UnAlias(order, column), column, from, WherePart(where));

            List<SqlParameter> list = new List<SqlParameter>();
            if (param != null)
            {
                list.AddRange(param);
            }
            list.Add(new SqlParameter("@RowNumberStart", SqlDbType.Int) { Value = pageStart });
            list.Add(new SqlParameter("@RowNumberEnd", SqlDbType.Int) { Value = pageEnd });

            DataTable dt = SQLServerHelper.DataTable(connectionString, CommandType.Text, strSql, list.ToArray());
            dt.Columns.Remove("RowNumber");
            return dt;
        }
        #endregion

        #region 私有方法
        private static string WherePart(string where)
        {
            return string.IsNullOrEmpty(where) ? string.Empty : "Where " + where;
        }

        /// <summary>
        /// 把排序中的列别名换回 column 中对应的列
        /// </summary>
        private static string UnAlias(string order, string column)
        {
            Dictionary<string, string> alias = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string item in column.Split(','))
            {
                Match m = Regex.Match(item, @"^\s*(.+?)\s+AS\s+\[?(\w+)\]?\s*$", RegexOptions.IgnoreCase);
                if (m.Success)
                {
                    alias[m.Groups[2].Value] = m.Groups[1].Value;
                }
            }
            List<string> result = new List<string>();
            foreach (string item in order.Split(','))
            {
                Match m = Regex.Match(item, @"^\s*\[?(\w+)\]?(\s+(ASC|DESC))?\s*$", RegexOptions.IgnoreCase);
                string name;
                if (m.Success && alias.TryGetValue(m.Groups[1].Value, out name))
                {
                    result.Add(name + m.Groups[2].Value);
                }
                else
                {
                    result.Add(item.Trim());
                }
            }
            return string.Join(", ", result.ToArray());
        }
        #endregion
    }
}
