/*
 * Builds and runs SQL Server statements against the SOLLAZO_Department table, whose rows are keyed
 * by a Guid d_id and can point to another row through d_parent. The column-name constants and the
 * ...Param factories pair up, so that "@" plus a column name is the placeholder for that column's
 * parameter. Add and Update take their columns from the model's IsAssignment_ and DBNull_ flags,
 * while the query, delete and existence methods insert caller-supplied where, column and order
 * text into the SQL. Methods with a SqlTransaction use it when it is non-null and otherwise use
 * WebConnection.ConnectionString. Exists picks a column by its position in the GetAllColumn list.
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
    /// 岗位/部门表(SOLLAZO_Department)数据访问类
    /// </summary>
    public class SOLLAZO_Department_DAL : SqlPagingHandler
    {
        #region 字段
        /// <summary>
        /// Column names of SOLLAZO_Department. Each value must equal the text after "@" in its
        /// ...Param factory, because Add and Update build placeholders as "@" plus the name.
        /// </summary>
        public const string d_id = "d_id";
        public const string d_parent = "d_parent";
        public const string d_index = "d_index";
        public const string d_name = "d_name";
        public const string d_initials = "d_initials";
        public const string d_note = "d_note";
        public const string d_cdate = "d_cdate";
        public const string d_udate = "d_udate";
        #endregion

        #region Parameter
        /// <summary>
        /// Add, Update, GetModelData, isExist, DeleteWhere and GetScalar read this field.
        /// GetOption, GetAutoComplete, GetAllDepartment, GetIndexModel and
        /// GetDepartmentChidrenCount write the table name out themselves.
        /// </summary>
        public static string TableName = "SOLLAZO_Department";

        #region 参数
        /// <summary>
        /// d_id and d_parent bind as UniqueIdentifier, so the value given is a Guid or
        /// Convert.DBNull.
        /// </summary>
        public SqlParameter d_idParam(object value)
        {
            return new SqlParameter("@d_id", SqlDbType.UniqueIdentifier) { SourceColumn = d_id, Value = value };
        }
        public SqlParameter d_parentParam(object value)
        {
            return new SqlParameter("@d_parent", SqlDbType.UniqueIdentifier) { SourceColumn = d_parent, Value = value };
        }
        /// <summary>
        /// Used by GetIndexModel. Add and Update never bind d_index.
        /// </summary>
        public SqlParameter d_indexParam(object value)
        {
            return new SqlParameter("@d_index", SqlDbType.Int) { SourceColumn = d_index, Value = value };
        }
        public SqlParameter d_nameParam(object value)
        {
            return new SqlParameter("@d_name", SqlDbType.NVarChar) { SourceColumn = d_name, Value = value };
        }
        public SqlParameter d_initialsParam(object value)
        {
            return new SqlParameter("@d_initials", SqlDbType.NVarChar) { SourceColumn = d_initials, Value = value };
        }
        public SqlParameter d_noteParam(object value)
        {
            return new SqlParameter("@d_note", SqlDbType.NVarChar) { SourceColumn = d_note, Value = value };
        }
        public SqlParameter d_cdateParam(object value)
        {
            return new SqlParameter("@d_cdate", SqlDbType.DateTime) { SourceColumn = d_cdate, Value = value };
        }
        public SqlParameter d_udateParam(object value)
        {
            return new SqlParameter("@d_udate", SqlDbType.DateTime) { SourceColumn = d_udate, Value = value };
        }
        #endregion
        #endregion

        #region implement

        #region 新增、更新
        /// <summary>
        /// 添加岗位/部门表
        /// </summary>
        /// <param name="model">将要插入的实例</param>
        /// <param name="tran">SqlTransaction事务</param>
        /// <returns></returns>
        public bool Add(SOLLAZO_Department_Model model, SqlTransaction tran)
        {
            List<SqlParameter> ParameterList = new List<SqlParameter>();
            List<string> ColumnName = new List<string>();
            // Only columns whose IsAssignment_ flag is set are inserted, and a set DBNull_ flag
            // sends NULL. d_index is not among the candidates, so Add never writes it, and d_id is
            // written only when its flag is set.
            if (model.IsAssignment_d_id)
            {
                ColumnName.Add(d_id);
                ParameterList.Add(d_idParam((model.DBNull_d_id) ? Convert.DBNull : model.d_id));
            }
            if (model.IsAssignment_d_parent)
            {
                ColumnName.Add(d_parent);
                ParameterList.Add(d_parentParam((model.DBNull_d_parent) ? Convert.DBNull : model.d_parent));
            }
            if (model.IsAssignment_d_name)
            {
                ColumnName.Add(d_name);
                ParameterList.Add(d_nameParam((model.DBNull_d_name) ? Convert.DBNull : model.d_name));
            }
            if (model.IsAssignment_d_initials)
            {
                ColumnName.Add(d_initials);
                ParameterList.Add(d_initialsParam((model.DBNull_d_initials) ? Convert.DBNull : model.d_initials));
            }
            if (model.IsAssignment_d_note)
            {
                ColumnName.Add(d_note);
                ParameterList.Add(d_noteParam((model.DBNull_d_note) ? Convert.DBNull : model.d_note));
            }
            if (model.IsAssignment_d_cdate)
            {
                ColumnName.Add(d_cdate);
                ParameterList.Add(d_cdateParam((model.DBNull_d_cdate) ? Convert.DBNull : model.d_cdate));
            }
            if (model.IsAssignment_d_udate)
            {
                ColumnName.Add(d_udate);
                ParameterList.Add(d_udateParam((model.DBNull_d_udate) ? Convert.DBNull : model.d_udate));
            }
            StringBuilder builder = new StringBuilder();
            builder.Append("INSERT INTO ");
            builder.Append(TableName);
            builder.Append('(');
            builder.Append(string.Join(",", ColumnName.ToArray()));
            builder.Append(") VALUES (");
            // Placeholders follow ColumnName order. For example, with d_id and d_name assigned,
            // the statement becomes "INSERT INTO SOLLAZO_Department(d_id,d_name) VALUES
            // (@d_id,@d_name)" after the trailing comma is trimmed.
            foreach (var item in ColumnName)
            {
                builder.Append('@');
                builder.Append(item);
                builder.Append(",");
            }
            builder.Remove(builder.Length - 1, 1);//字符串长度-1相当于去除最后一个,号
            builder.Append(')');
            int count = 0;
            // With a transaction, the insert joins that transaction's connection and outcome.
            // Without one, it runs on a connection from WebConnection.ConnectionString.
            if (tran != null)
            {
                count = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, builder.ToString(), ParameterList.ToArray());
            }
            else
            {
                count = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, builder.ToString(), ParameterList.ToArray());
            }
            // True when at least one row was inserted.
            return (count > 0) ? true : false;
        }

        /// <summary>
        /// 更新岗位/部门表
        /// </summary>
        /// <param name="model">将要更新的实例</param>
        /// <param name="tran">SqlTransaction事务</param>
        /// <returns></returns>
        public bool Update(SOLLAZO_Department_Model model, SqlTransaction tran)
        {
            List<SqlParameter> ParameterList = new List<SqlParameter>();
            StringBuilder builder = new StringBuilder();
            builder.Append(string.Format("Update {0} Set ", TableName));
            // d_id and d_index never appear in SET, and d_id is only matched in WHERE. Assigning
            // d_parent changes which department GetDepartmentChidrenCount treats as this row's
            // parent, and DBNull_d_parent stores NULL there.
            if (model.IsAssignment_d_parent)
            {
                builder.Append(string.Format("{0} = @{0},", d_parent));
                ParameterList.Add(d_parentParam((model.DBNull_d_parent) ? Convert.DBNull : model.d_parent));
            }
            if (model.IsAssignment_d_name)
            {
                builder.Append(string.Format("{0} = @{0},", d_name));
                ParameterList.Add(d_nameParam((model.DBNull_d_name) ? Convert.DBNull : model.d_name));
            }
            if (model.IsAssignment_d_initials)
            {
                builder.Append(string.Format("{0} = @{0},", d_initials));
                ParameterList.Add(d_initialsParam((model.DBNull_d_initials) ? Convert.DBNull : model.d_initials));
            }
            if (model.IsAssignment_d_note)
            {
                builder.Append(string.Format("{0} = @{0},", d_note));
                ParameterList.Add(d_noteParam((model.DBNull_d_note) ? Convert.DBNull : model.d_note));
            }
            if (model.IsAssignment_d_cdate)
            {
                builder.Append(string.Format("{0} = @{0},", d_cdate));
                ParameterList.Add(d_cdateParam((model.DBNull_d_cdate) ? Convert.DBNull : model.d_cdate));
            }
            if (model.IsAssignment_d_udate)
            {
                builder.Append(string.Format("{0} = @{0},", d_udate));
                ParameterList.Add(d_udateParam((model.DBNull_d_udate) ? Convert.DBNull : model.d_udate));
            }
            //去掉不加WHERE条件条件的后缀','号
            builder = builder.Length > 0 ? builder.Remove(builder.Length - 1, 1) : builder;
            // For example, with only d_name assigned, the statement is "Update SOLLAZO_Department
            // Set d_name = @d_name Where d_id=@d_id". model.d_id is bound as is.
            builder.Append(" Where d_id=@d_id  ");
            ParameterList.Add(d_idParam(model.d_id));
            int count = 0;
            if (tran != null)
            {
                count = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, builder.ToString(), ParameterList.ToArray());
            }
            else
            {
                count = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, builder.ToString(), ParameterList.ToArray());
            }
            // False when no row has the given d_id.
            return (count > 0) ? true : false;
        }
        #endregion

        #region 返回Model
        /// <summary>
        /// 获得岗位/部门表中指定键的数据,没找到返回null
        /// </summary>
        /// <param name="key">主键</param>
        /// <param name="tran">SqlTransaction事务</param>
        /// <returns></returns>
        public DataRow GetModelData(Guid key, SqlTransaction tran)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("Select ");
            // Columns come back in GetAllColumn order.
            builder.Append(GetAllColumn());
            builder.Append(string.Format(" From {0} ", TableName));
            builder.Append(string.Format(" Where {0}=@{0} ", d_id));
            DataTable dt = null;
            if (tran == null)
            {
                dt = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, builder.ToString(), d_idParam(key));
            }
            else
            {
                dt = SQLServerHelper.DataTable(tran, CommandType.Text, builder.ToString(), d_idParam(key));
            }
            // Returns the first row, or null when no row has that key.
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0];
            }
            return null;
        }
        #endregion

        #region 获取字段串
        /// <summary>
        /// 获取表岗位/部门表列查询字符串
        /// </summary>
        /// <returns></returns>
        public string GetAllColumn()
        {
            // Exists splits this string on commas and indexes into it. Positions 0 d_id, 1
            // d_parent, 2 d_index, 3 d_name, 4 d_initials, 5 d_note, 6 d_cdate and 7 d_udate are
            // therefore relied on, and reordering the list changes which column Exists checks.
            return "d_id, d_parent, d_index, d_name, d_initials, d_note, d_cdate, d_udate";
        }
        #endregion
        #region 分页相关

        #region 游标分页查询
        ///<summary>
        ///游标分页查询
        ///</summary>
        public DataTable CursorPageingQuery(string execSql, int pageindex, int pagesize, out int pageCount, out int recoredcount)
        {
            // Delegates to the inherited CursorPageInfo with execSql untouched. pageCount and
            // recoredcount are filled by that call, and no transaction can be used.
            return this.CursorPageInfo(WebConnection.ConnectionString, execSql, pageindex, pagesize, out pageCount, out recoredcount);
        }
        #endregion
        #region 无游标分页查询
        /// <summary>
        /// 使用ROW_NUMBER()分页岗位/部门表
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
            // Counts first. When the count is zero, it returns an empty DataTable with no columns
            // and skips RowNumberPaging; otherwise pageStart and pageEnd pass through as the row
            // range.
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
        /// 判断岗位/部门表中指定条件是否存在
        /// </summary>
        /// <param name="where">条件语句</param>
        /// <param name="param">sql参数数组</param>
        /// <returns></returns>
        public bool isExist(string where, params SqlParameter[] param)
        {
            // where is inserted verbatim after WHERE, and its placeholders bind to param. An empty
            // where asks whether the table has any row. The outer SELECT yields 1 only when the
            // inner query finds a row, and a non-null scalar signals that.
            string sql = string.Format("Select 1 Where Exists (Select 1 From {0} {1} {2} )", TableName, (where != string.Empty) ? "WHERE" : string.Empty, where);
            if (SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, sql, param) != null)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 条件删除数据 返回影响行数
        /// <summary>
        /// 删除岗位/部门表中满足指定条件的数据 返回影响行数
        /// </summary>
        /// <param name="where">where条件语句</param>
        /// <param name="tran">SqlTransaction事务</param>
        /// <param name="param">参数数组</param>
        /// <returns></returns>
        public int DeleteWhere(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // An empty where leaves out the WHERE keyword, so every department row is deleted.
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
        /// 删除岗位/部门表中满足指定条件的数据 返回操作结果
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
        /// 从岗位/部门表中获得缩量数据
        /// </summary>
        /// <param name="column">要获得的列</param>
        /// <param name="where">SQL条件语句</param>
        /// <param name="param">sql参数数组</param>
        /// <returns>返回缩量值，没有找到返回null</returns>
        public object GetScalar(string column, string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // column and where are inserted verbatim, so column may be an expression such as
            // "COUNT(1)". ExecuteScalar's result is returned as is.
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
            // From comes from the caller, so it may join other tables. WHERE and ORDER BY are
            // emitted only for non-empty Where and Order. For example,
            // ("d_name","SOLLAZO_Department","","d_index") yields "Select d_name From
            // SOLLAZO_Department   ORDER BY  d_index".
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

        /// <summary>
        /// 获取部门配置枚举值
        /// </summary>
        /// <returns></returns>
        public DataTable GetOption()
        {
            // Returns d_id, d_name and d_index of every department, with no filter, sorted by
            // name.
            string sql = "Select d_id,d_name,d_index From SOLLAZO_Department Order by d_name";
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sql);
        }

        /// <summary>
        /// 获取部门自动完成列表
        /// </summary>
        /// <returns></returns>
        public DataTable GetAutoComplete(string query)
        {
            // Prefix match on either initials or name. For example, the query "ab" matches rows
            // whose d_initials or d_name starts with "ab".
            string sql = "Select d_id,d_name From SOLLAZO_Department Where d_initials like @query + '%' OR d_name like @query + '%'";
            SqlParameter param = new SqlParameter("@query", SqlDbType.NVarChar);
            // A null query becomes an empty string, which turns the pattern into '%'. Every row
            // with a non-null d_initials or d_name then matches.
            param.Value = (object)query ?? string.Empty;
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sql, param);
        }

        /// <summary>
        /// Reads every department with no filter and no ordering. d_cdate is not among the selected
        /// columns.
        /// </summary>
        public DataTable GetAllDepartment()
        {
            string sql = "Select d_index, d_id,d_name,d_parent,d_initials,d_note,d_udate From SOLLAZO_Department";
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sql);
        }

        /// <summary>
        /// Looks a department up by d_index instead of d_id. It selects the GetAllColumn list and
        /// returns whatever SQLServerHelper.DataRow yields.
        /// </summary>
        public DataRow GetIndexModel(int index)
        {
            string sql = string.Format("Select {0} From SOLLAZO_Department Where d_index=@d_index", GetAllColumn());
            return SQLServerHelper.DataRow(WebConnection.ConnectionString, CommandType.Text, sql, d_indexParam(index));
        }

        /// <summary>
        /// 判断指定部门是否存在子部门
        /// </summary>
        /// <returns></returns>
        public bool GetDepartmentChidrenCount(Guid did, SqlTransaction tran)
        {
            // Returns a bool, not a count. The result is true when at least one row names did as
            // its d_parent, so it tells whether the department has children. The query runs only
            // through the transaction overload of ExecuteScalar.
            string sql = "Select 1 Where Exists(Select 1 From SOLLAZO_Department Where d_parent=@d_parent)";
            SqlParameter param = new SqlParameter("@d_parent", SqlDbType.UniqueIdentifier);
            param.Value = did;
            if (SQLServerHelper.ExecuteScalar(tran, CommandType.Text, sql, param) != null)
            {
                return true;
            }
            return false;
        }
        #endregion
        #endregion 

        #endregion
        #endregion

        #region Exists
        /// <summary>
        /// 是否存在该记录：type 为列在 GetAllColumn() 中的序号（0 为主键），value 为该列的值
        /// </summary>
        public bool Exists(string value, int type)
        {
            // For example, Exists("Sales", 3) picks " d_name", trims it to "d_name", and calls
            // isExist("d_name=@value", ...). A type outside 0–7 throws IndexOutOfRangeException
            // from the array index.
            string column = GetAllColumn().Split(',')[type].Trim();
            // @value is created from a string, so SqlParameter infers NVarChar. For d_id or
            // d_index, SQL Server converts the text implicitly, and text that does not convert
            // makes the query fail.
            return isExist(string.Format("{0}=@value", column), new SqlParameter("@value", value));
        }
        #endregion
    }
}
