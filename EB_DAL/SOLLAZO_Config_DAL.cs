/*
 * Builds and runs SQL Server statements against the SOLLAZO_Config table, whose rows are keyed by
 * an integer c_id. The column-name constants feed both the parameter factories and the statement
 * text, so the placeholder "@" plus a column name always matches the parameter its factory
 * creates. Add and Update take their column lists from the model's IsAssignment_ and DBNull_
 * flags. The query, delete and existence methods insert caller-supplied where, column and order
 * text directly into the SQL and bind the parameters given with it. Methods that take a
 * SqlTransaction run on it when it is non-null and otherwise on WebConnection.ConnectionString,
 * while isExist, the paging methods and GetModelList always use the connection string.
 */
using TorleNo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EldaTor;
using System.Data.SqlClient;
using System.Data;

namespace EB_DAL
{
    /// <summary>
    /// 参数配置表(SOLLAZO_Config)数据访问类
    /// </summary>
    public class SOLLAZO_Config_DAL : SqlPagingHandler
    {
        #region 字段
        /// <summary>
        /// Column names of SOLLAZO_Config. Add and Update build placeholders as "@" plus these
        /// names, so each value must stay equal to the text after "@" in its matching ...Param
        /// factory.
        /// </summary>
        public const string c_id = "c_id";
        public const string c_value = "c_value";
        public const string c_note = "c_note";
        public const string c_cdate = "c_cdate";
        public const string c_udate = "c_udate";
        #endregion

        #region Parameter
        /// <summary>
        /// Add, Update, GetModelData, isExist, DeleteWhere and GetScalar read this static field,
        /// while GetModelList writes the table name out itself. Assigning it therefore changes the
        /// target of those six methods for every instance.
        /// </summary>
        public static string TableName = "SOLLAZO_Config";

        #region 参数
        /// <summary>
        /// Each factory binds a value under "@" plus the column name with a fixed SqlDbType and
        /// records the column as SourceColumn. Callers pass Convert.DBNull to send NULL.
        /// </summary>
        public SqlParameter c_idParam(object value)
        {
            return new SqlParameter("@c_id", SqlDbType.Int) { SourceColumn = c_id, Value = value };
        }
        public SqlParameter c_valueParam(object value)
        {
            return new SqlParameter("@c_value", SqlDbType.NVarChar) { SourceColumn = c_value, Value = value };
        }
        public SqlParameter c_noteParam(object value)
        {
            return new SqlParameter("@c_note", SqlDbType.NVarChar) { SourceColumn = c_note, Value = value };
        }
        public SqlParameter c_cdateParam(object value)
        {
            return new SqlParameter("@c_cdate", SqlDbType.DateTime) { SourceColumn = c_cdate, Value = value };
        }
        public SqlParameter c_udateParam(object value)
        {
            return new SqlParameter("@c_udate", SqlDbType.DateTime) { SourceColumn = c_udate, Value = value };
        }
        #endregion
        #endregion

        #region implement

        #region 新增、更新
        /// <summary>
        /// 添加参数配置表
        /// </summary>
        /// <param name="model">将要插入的实例</param>
        /// <param name="tran">SqlTransaction事务</param>
        /// <returns></returns>
        public bool Add(SOLLAZO_Config_Model model, SqlTransaction tran)
        {
            List<SqlParameter> ParameterList = new List<SqlParameter>();
            List<string> ColumnName = new List<string>();
            // Only columns whose IsAssignment_ flag is set enter the INSERT. A set DBNull_ flag
            // sends NULL instead of the property's value.
            if (model.IsAssignment_c_id)
            {
                ColumnName.Add(c_id);
                ParameterList.Add(c_idParam((model.DBNull_c_id) ? Convert.DBNull : model.c_id));
            }
            if (model.IsAssignment_c_value)
            {
                ColumnName.Add(c_value);
                ParameterList.Add(c_valueParam((model.DBNull_c_value) ? Convert.DBNull : model.c_value));
            }
            if (model.IsAssignment_c_note)
            {
                ColumnName.Add(c_note);
                ParameterList.Add(c_noteParam((model.DBNull_c_note) ? Convert.DBNull : model.c_note));
            }
            if (model.IsAssignment_c_cdate)
            {
                ColumnName.Add(c_cdate);
                ParameterList.Add(c_cdateParam((model.DBNull_c_cdate) ? Convert.DBNull : model.c_cdate));
            }
            if (model.IsAssignment_c_udate)
            {
                ColumnName.Add(c_udate);
                ParameterList.Add(c_udateParam((model.DBNull_c_udate) ? Convert.DBNull : model.c_udate));
            }
            StringBuilder builder = new StringBuilder();
            builder.Append("INSERT INTO ");
            builder.Append(TableName);
            builder.Append('(');
            builder.Append(string.Join(",", ColumnName.ToArray()));
            builder.Append(") VALUES (");
            // Placeholders follow ColumnName order. For example, with c_value and c_note assigned,
            // the statement ends up as "INSERT INTO SOLLAZO_Config(c_value,c_note) VALUES
            // (@c_value,@c_note)" once the trailing comma is trimmed.
            foreach (var item in ColumnName)
            {
                builder.Append('@');
                builder.Append(item);
                builder.Append(",");
            }
            builder.Remove(builder.Length - 1, 1);//字符串长度-1相当于去除最后一个,号
            builder.Append(')');
            int count = 0;
            // With a transaction, the insert runs on that transaction's connection and commits or
            // rolls back with it. Without one, it runs on a connection opened from
            // WebConnection.ConnectionString.
            if (tran != null)
            {
                count = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, builder.ToString(), ParameterList.ToArray());
            }
            else
            {
                count = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, builder.ToString(), ParameterList.ToArray());
            }
            // True when at least one row was affected.
            return (count > 0) ? true : false;
        }

        /// <summary>
        /// 更新参数配置表
        /// </summary>
        /// <param name="model">将要更新的实例</param>
        /// <param name="tran">SqlTransaction事务</param>
        /// <returns></returns>
        public bool Update(SOLLAZO_Config_Model model, SqlTransaction tran)
        {
            List<SqlParameter> ParameterList = new List<SqlParameter>();
            StringBuilder builder = new StringBuilder();
            builder.Append(string.Format("Update {0} Set ", TableName));
            // c_id is never in the SET list; it is matched only in the WHERE clause, so Update
            // cannot change a row's key. The other fields follow the same IsAssignment_ and
            // DBNull_ rules as in Add.
            if (model.IsAssignment_c_value)
            {
                builder.Append(string.Format("{0} = @{0},", c_value));
                ParameterList.Add(c_valueParam((model.DBNull_c_value) ? Convert.DBNull : model.c_value));
            }
            if (model.IsAssignment_c_note)
            {
                builder.Append(string.Format("{0} = @{0},", c_note));
                ParameterList.Add(c_noteParam((model.DBNull_c_note) ? Convert.DBNull : model.c_note));
            }
            if (model.IsAssignment_c_cdate)
            {
                builder.Append(string.Format("{0} = @{0},", c_cdate));
                ParameterList.Add(c_cdateParam((model.DBNull_c_cdate) ? Convert.DBNull : model.c_cdate));
            }
            if (model.IsAssignment_c_udate)
            {
                builder.Append(string.Format("{0} = @{0},", c_udate));
                ParameterList.Add(c_udateParam((model.DBNull_c_udate) ? Convert.DBNull : model.c_udate));
            }
            //去掉不加WHERE条件条件的后缀','号
            builder = builder.Length > 0 ? builder.Remove(builder.Length - 1, 1) : builder;
            // For example, with only c_value assigned, the statement is "Update SOLLAZO_Config Set
            // c_value = @c_value Where c_id=@c_id". model.c_id is bound as is, without checking
            // its DBNull_ flag.
            builder.Append(" Where c_id=@c_id  ");
            ParameterList.Add(c_idParam(model.c_id));
            int count = 0;
            if (tran != null)
            {
                count = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, builder.ToString(), ParameterList.ToArray());
            }
            else
            {
                count = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, builder.ToString(), ParameterList.ToArray());
            }
            // False when no row has the given c_id.
            return (count > 0) ? true : false;
        }
        #endregion

        #region 返回Model
        /// <summary>
        /// 获得参数配置表中指定键的数据,没找到返回null
        /// </summary>
        /// <param name="key">主键</param>
        /// <param name="tran">SqlTransaction事务</param>
        /// <returns></returns>
        public DataRow GetModelData(int key, SqlTransaction tran)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("Select ");
            // Columns come back in GetAllColumn order.
            builder.Append(GetAllColumn());
            builder.Append(string.Format(" From {0} ", TableName));
            builder.Append(string.Format(" Where {0}=@{0} ", c_id));
            DataTable dt = null;
            if (tran == null)
            {
                dt = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, builder.ToString(), c_idParam(key));
            }
            else
            {
                dt = SQLServerHelper.DataTable(tran, CommandType.Text, builder.ToString(), c_idParam(key));
            }
            // Only the first row is returned, and null is returned when no row has that c_id.
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0];
            }
            return null;
        }
        #endregion

        #region 获取字段串
        /// <summary>
        /// 获取表参数配置表列查询字符串
        /// </summary>
        /// <returns></returns>
        public string GetAllColumn()
        {
            // Serves as the SELECT list of GetModelData, so it must name every column that callers
            // read from the returned DataRow.
            return "c_id, c_value, c_note, c_cdate, c_udate";
        }
        #endregion
        #region 分页相关

        #region 游标分页查询
        ///<summary>
        ///游标分页查询
        ///</summary>
        public DataTable CursorPageingQuery(string execSql, int pageindex, int pagesize, out int pageCount, out int recoredcount)
        {
            // Delegates to the inherited CursorPageInfo, passing execSql through untouched. That
            // call fills pageCount and recoredcount, and no transaction can be used here.
            return this.CursorPageInfo(WebConnection.ConnectionString, execSql, pageindex, pagesize, out pageCount, out recoredcount);
        }
        #endregion
        #region 无游标分页查询
        /// <summary>
        /// 使用ROW_NUMBER()分页参数配置表
        /// </summary>
        /// <param name="Column">要查询的列</param>
        /// <param name="From">要查询的表及连接查询语句</param>
        /// <param name="Where">统计的Where条件</param>
        /// <param name="Order">排序字段</param>
        /// <param name="param">参数数组</param>
        /// <param name="pageStart">起始行数</param>
        /// <param name="pageEnd">结束行数</param>
        /// <param name="count">总行数</param>
        /// <returns></returns>
        public DataTable Pageing(string Column, string From, string Where, string Order, SqlParameter[] param, int pageStart, int pageEnd, out int count)
        {
            // The count query runs first. When it finds no rows, an empty DataTable without
            // columns is returned and RowNumberPaging is never called; otherwise pageStart and
            // pageEnd are passed through unchanged as the row range.
            count = this.RowNumberPageingCount(WebConnection.ConnectionString, Where, From, param);
            if (count == 0)
            {
                return new DataTable();
            }
            return this.RowNumberPaging(WebConnection.ConnectionString, Column, From, Where, Order, param, pageStart, pageEnd);
        }
        #endregion

        #endregion

        #region isExist
        /// <summary>
        /// 判断参数配置表中指定条件是否存在
        /// </summary>
        /// <param name="where">条件语句</param>
        /// <param name="param">sql参数数组</param>
        /// <returns></returns>
        public bool isExist(string where, params SqlParameter[] param)
        {
            // where is inserted verbatim after WHERE, and its placeholders bind to param. An empty
            // where checks whether the table has any row at all. The outer SELECT yields the value
            // 1 only when the inner query finds a row.
            string sql = string.Format("Select 1 Where Exists (Select 1 From {0} {1} {2} )", TableName, (where != string.Empty) ? "WHERE" : string.Empty, where);
            // A non-null scalar means the outer SELECT produced its row.
            if (SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, sql, param) != null)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 条件删除数据 返回影响行数
        /// <summary>
        /// 删除参数配置表中满足指定条件的数据 返回影响行数
        /// </summary>
        /// <param name="where">where条件语句</param>
        /// <param name="tran">SqlTransaction事务</param>
        /// <param name="param">参数数组</param>
        /// <returns></returns>
        public int DeleteWhere(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // An empty where leaves out the WHERE keyword, so the statement deletes every row in
            // the table.
            string sql = string.Format("Delete From {0} {1} {2} ", TableName, (where != string.Empty) ? "Where" : string.Empty, where);
            int count = 0;
            if (tran != null)
            {
                count = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, sql, param);
            }
            else
            {
                count = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, sql, param);
            }
            // Returns the affected row count, which is 0 when nothing matched.
            return count;
        }
        /// <summary>
        /// 删除参数配置表中满足指定条件的数据 返回操作结果
        /// </summary>
        /// <param name="where">where条件语句</param>
        /// <param name="tran">SqlTransaction事务</param>
        /// <param name="param">sql参数数组</param>
        /// <returns></returns>
        public bool Delete(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // Wraps DeleteWhere and reports only whether at least one row was removed.
            if (DeleteWhere(where, tran, param) > 0)
            {
                return true;
            }
            return false;
        }
        #endregion
        #region 查询操作

        #region 获取标量值
        /// <summary>
        /// 从参数配置表中获得缩量数据
        /// </summary>
        /// <param name="column">要获得的列</param>
        /// <param name="where">SQL条件语句</param>
        /// <param name="param">sql参数数组</param>
        /// <returns>返回缩量值，没有找到返回null</returns>
        public object GetScalar(string column, string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // column and where are inserted verbatim, so column may be an expression. For example,
            // "COUNT(1)" with "c_value=@v" gives "Select COUNT(1) From SOLLAZO_Config WHERE
            // c_value=@v". ExecuteScalar's result is returned unchanged.
            string sql = string.Format("Select {0} From {1} {2} {3} ", column, TableName, where != string.Empty ? "WHERE" : string.Empty, where);
            object obj = null;
            if (tran != null)
            {
                obj = SQLServerHelper.ExecuteScalar(tran, CommandType.Text, sql, param);
            }
            else
            {
                obj = SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, sql, param);
            }
            return obj;
        }
        #endregion

        #region 获取数据集
        #region 参数情况
        /// <summary>
        /// 参数情况
        /// </summary>
        /// <param name="Column">要获得的列</param>
        /// <param name="From">要获得数据的表</param>
        /// <param name="Where">SQL条件语句</param>
        /// <param name="Order">排序列</param>
        /// <param name="param">参数数组</param>
        /// <returns>返回数据集</returns>
        public DataTable GetData(string Column, string From, string Where, string Order, SqlTransaction tran, params SqlParameter[] param)
        {
            // From comes from the caller rather than TableName, so joins are possible. WHERE and
            // ORDER BY appear only when Where and Order are non-empty. For example,
            // ("c_id","SOLLAZO_Config","c_value=@v","c_id") yields "Select c_id From
            // SOLLAZO_Config WHERE  c_value=@v ORDER BY  c_id".
            string sql = string.Format("Select {0} From {1} {2} {3} {4} {5}  ", Column, From, Where != string.Empty ? "WHERE " : string.Empty, Where,
                Order != string.Empty ? "ORDER BY " : string.Empty, Order);
            DataTable dt = null;
            if (tran != null)
            {
                dt = SQLServerHelper.DataTable(tran, CommandType.Text, sql, param);
            }
            else
            {
                dt = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sql, param);
            }
            return dt;
        }
        #endregion
        #endregion

        #region 返回实例集合

        /// <summary>
        /// 使用主键集合返回模型集合
        /// </summary>
        /// <param name="keys">主键</param>
        /// <returns> 数据集以:c_id,c_value</returns>
        public DataTable GetModelList(int[] keys)
        {
            // keys are ints, so joining them gives plain digits. For example, {3, 7} becomes "c_id
            // in(3,7)". The result holds only the c_id and c_value columns.
            string value = string.Join<int>(",", keys);
            string sql = string.Format("Select c_id,c_value From SOLLAZO_Config Where c_id in({0})", value);
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sql);
        }
        #endregion

        #endregion
        #endregion
    }
}
