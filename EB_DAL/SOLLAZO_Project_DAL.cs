/*
 * Reads and writes the SOLLAZO_Project table. It uses the same pattern as the equipment-use class:
 * column-name constants, parameter factories named '@' plus the column, and Add and Update methods
 * that build SQL only from the model fields flagged as assigned. Of this table's columns, Add
 * writes only p_id, p_name and p_content, and Update changes only p_name and p_content. p_index is
 * read by GetAllColumn and used for ordering in GetOptions. Methods with a SqlTransaction argument
 * run inside it when it is non-null, and otherwise on WebConnection.ConnectionString.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using TorleNo;
using System.Collections.Generic;
using System.Text;

namespace EB_DAL
{	

	/// <summary>
	/// 异常设备任务表业务
	/// </summary>
    public class SOLLAZO_Project_DAL : SqlPagingHandler
    {
		#region 属性定义
        /// <summary>
        /// 表名
        /// </summary>
        public static string TableName = "SOLLAZO_Project";
        /// <summary>
        /// 项目主键
        /// </summary>
        public const string p_id = "p_id"; 
        /// <summary>
        /// 名称
        /// </summary>
        public const string p_name = "p_name"; 
        /// <summary>
        /// 截图
        /// </summary>
        public const string p_content = "p_content"; 
        /// <summary>
        /// 项目序号
        /// </summary>
        public const string p_index = "p_index"; 
		#endregion
        
		/// <summary>
        /// 项目主键
        /// </summary>
        public SqlParameter p_idParam(object value)
        {
            // The name must equal '@' plus the p_id constant, because Add, Update and GetModelData
            // all reference that placeholder.
            return new SqlParameter("@p_id", SqlDbType.UniqueIdentifier) { SourceColumn = p_id, Value = value };
        }
        /// <summary>
        /// 名称
        /// </summary>
        public SqlParameter p_nameParam(object value)
        {
            // No Size is set, so the parameter size is taken from the value supplied.
            return new SqlParameter("@p_name", SqlDbType.NVarChar) { SourceColumn = p_name, Value = value };
        }
        /// <summary>
        /// 截图
        /// </summary>
        public SqlParameter p_contentParam(object value)
        {
            // Typed as the legacy Text type, unlike p_name, which uses NVarChar.
            return new SqlParameter("@p_content", SqlDbType.Text) { SourceColumn = p_content, Value = value };
        }
        /// <summary>
        /// 项目序号
        /// </summary>
        public SqlParameter p_indexParam(object value)
        {
            // Integer parameter for the ordering column.
            return new SqlParameter("@p_index", SqlDbType.Int) { SourceColumn = p_index, Value = value };
        }

		/// <summary>
        ///  添加一条信息
        /// </summary>
        public bool Add(EldaTor.SOLLAZO_Project_Model model, SqlTransaction tran)
        {
            // The column names and parameters are appended in the same order, so each placeholder
            // matches its parameter.
            List<SqlParameter> param = new List<SqlParameter>();
            List<string> tmp_column = new List<string>();
			// Only fields flagged as assigned are inserted; any omitted column gets its column
			// default or NULL from the database.
			if (model.IsAssignment_p_id)
			{
                tmp_column.Add(p_id);
                // The DBNull flag sends SQL NULL instead of the model's value.
                param.Add(p_idParam(model.DBNull_p_id ? Convert.DBNull : (object)model.p_id));
			}
			if (model.IsAssignment_p_name)
			{
                tmp_column.Add(p_name);
				param.Add(p_nameParam(model.DBNull_p_name?Convert.DBNull : model.p_name));
			}
			if (model.IsAssignment_p_content)
			{
                tmp_column.Add(p_content);
				param.Add(p_contentParam(model.DBNull_p_content?Convert.DBNull : model.p_content));
			}
			
            // For example, with p_id and p_name assigned, the text becomes "INSERT INTO
            // SOLLAZO_Project(p_id,p_name) VALUES (@p_id,@p_name)".
            StringBuilder insertColumn = new StringBuilder();
            insertColumn.Append("INSERT INTO ");
            insertColumn.Append(TableName);
            insertColumn.Append('(');
            insertColumn.Append(string.Join(",", tmp_column.ToArray()));
            insertColumn.Append(") VALUES (");
            foreach (string column in tmp_column)
            {
                insertColumn.Append('@');
                insertColumn.Append(column);
                insertColumn.Append(",");
            }
            // Removes the comma after the last placeholder before the closing parenthesis.
            insertColumn.Remove(insertColumn.Length - 1, 1);
            insertColumn.Append(')');
            int result = 0;
            // A non-null transaction runs the insert inside the caller's unit of work.
            if (tran != null)
            {
                result = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, insertColumn.ToString(), param.ToArray());
            }
            else
            {
                result = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, insertColumn.ToString(), param.ToArray());
            }
            // True when at least one row was inserted.
            if (result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
		/// <summary>
        ///  更新一条信息，主键不做修改
        /// </summary>
        public bool Update(EldaTor.SOLLAZO_Project_Model model, SqlTransaction tran)
        {
            // p_id is used only to find the row in the WHERE clause, never in the SET list.
            List<SqlParameter> param = new List<SqlParameter>();
            StringBuilder strUpdate = new StringBuilder();
            strUpdate.Append(string.Format("Update {0} Set ", TableName));
			// Each assigned field adds "col = @col," to the SET list.
			if (model.IsAssignment_p_name)
			{
				strUpdate.Append(string.Format("{0} = @{0},", p_name));
				param.Add(p_nameParam(model.DBNull_p_name?Convert.DBNull : model.p_name));
			}
			if (model.IsAssignment_p_content)
			{
				strUpdate.Append(string.Format("{0} = @{0},", p_content));
				param.Add(p_contentParam(model.DBNull_p_content?Convert.DBNull : model.p_content));
			}
			
            // The builder always holds the "Update ... Set " prefix, so the last character is
            // removed. With only p_name assigned, this gives "Update SOLLAZO_Project Set p_name =
            // @p_name Where p_id=@p_id".
            strUpdate = strUpdate.Length > 0 ? strUpdate.Remove(strUpdate.Length - 1, 1) : strUpdate;
            strUpdate.Append(" Where p_id=@p_id  ");
            // The key comes straight from model.p_id, without checking its assignment flags.
            param.Add(p_idParam(model.p_id));
            int result = 0;
            if (tran != null)
            {
                result = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strUpdate.ToString(), param.ToArray());
            }
            else
            {
                result = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strUpdate.ToString(), param.ToArray());
            }
            // False when no project row has the given p_id.
            if (result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        ///  根据主键获取一条数据
        /// </summary>
        public DataRow GetModelData(Guid key, SqlTransaction tran)
        {
            // Selects every column listed by GetAllColumn for the single row whose p_id equals the
            // key.
            StringBuilder strSelect = new StringBuilder();
            strSelect.Append("Select ");
            strSelect.Append(GetAllColumn());
            strSelect.Append(string.Format(" From {0} ",TableName));
            strSelect.Append(string.Format(" Where {0}=@{0} ", p_id));
            DataTable dt = null;
            if (tran == null)
            {
                dt = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSelect.ToString(), new SqlParameter[] { this.p_idParam(key) });
            }
            else
            {
                dt = SQLServerHelper.DataTable(tran, CommandType.Text, strSelect.ToString(), new SqlParameter[] { this.p_idParam(key) });
            }
            // Returns the first row, or null when the key does not exist.
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0];
            }
            return null;
        }
		/// <summary>
        /// 获取表所有字段
        /// </summary>
        public string GetAllColumn()
        {
            // The column order here sets the column order of the DataRow that GetModelData
            // returns.
            return "p_id, p_name, p_content, p_index";
        }

        #region Public Method

        /// <summary>
        /// 游标分页示例 建议百万行级别以上使用 设计为使用者执行业务SQL 之后用此方法分页 所以不建议扩大传入的SQL便于业务重用
        /// </summary>
        public DataTable CursorPageingQuery(string execSql, int pageindex, int pagesize, out int pageCount, out int recoredcount)
        {
            // Delegates to the base class's cursor paging on the web connection, with no
            // transaction.
            return this.CursorPageInfo(WebConnection.ConnectionString, execSql, pageindex, pagesize, out pageCount, out recoredcount);
        }

        /// <summary>
        /// 行号分页示例 最好配套科学的索引进行使用 or 的逻辑可能会导致查询很慢 设计为使用者执行业务SQL 之后用此方法分页 
        /// 所以不建议扩大传入的SQL便于业务重用 或在业务中组装SQL
        /// </summary>
        public DataTable Pageing(string Column, string From, string Where, string Order, SqlParameter[] param, int pageStart, int pageEnd, out int count)
        {
            // A zero count returns an empty, column-less DataTable without running the page query.
            count = this.RowNumberPageingCount(WebConnection.ConnectionString, Where, From, param);
            if (count == 0)
            {
                return new DataTable();
            }
            else
            {
                // The caller's clauses, parameters and page bounds pass through unchanged.
                return this.RowNumberPaging(WebConnection.ConnectionString, Column, From, Where, Order, param, pageStart, pageEnd);
            }
        }

        #endregion

        #region 业务方法

        /// <summary>
        /// Check If Exists By User Conditions
        /// </summary>
        /// <param name="where">( without "where" Key Word) @Key or ? By DataBase</param>
        /// <param name="param">parameters By SqlParameter[]</param>
        public bool isExist(string where, params SqlParameter[] param)
        {
            // Returns true when any row matches; with an empty where, it checks whether the table
            // has any rows at all.
            string sql = string.Format("Select 1 Where Exists (Select 1 From {0} {1} {2} )"
                    , TableName, where != string.Empty ? "WHERE" : string.Empty, where);

            if (SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, sql, param) != null)
            {
                return true;
            }
            else
            {

                return false;
            }
        }

        /// <summary>
        /// Delete By User Conditions
        /// </summary>
        /// <param name="where">( without "where" Key Word) @Key or ? By DataBase</param>
        /// <param name="param">parameters By SqlParameter[]</param>
        /// <returns>Return Deleted Count</returns>
        public int DeleteWhere(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // An empty where removes every project row; the result is the number of rows deleted.
            string sql = string.Format("Delete From {0} {1} {2} ", TableName, where != string.Empty ? "Where" : string.Empty, where);
            int result = 0;
            if (tran != null)
            {
                result = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, sql, param);
            }
            else
            {
                result = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, sql, param);
            }
            return result;
        }
        /// <summary>
        /// Delete By User Conditions
        /// </summary>
        /// <param name="where">( without "where" Key Word) @Key or ? By DataBase</param>
        /// <param name="param">parameters By SqlParameter[]</param>
        /// <returns>Return true or false</returns>

        public bool Delete(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // True when DeleteWhere reports at least one deleted row.
            if (this.DeleteWhere(where, tran, param) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Get Scalar By User Conditions
        /// </summary>
        /// <param name="column">which Column need do Scalar eg:Count(*)</param>
        /// <param name="where">( without "where" Key Word) @Key or ? By DataBase</param>
        /// <param name="param">parameters By SqlParameter[]</param>
        /// <returns>Return Scalar Value</returns>
        public object GetScalar(string column, string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // For example, column "Max(p_index)" with an empty where gives "Select Max(p_index)
            // From SOLLAZO_Project".
            string sql = string.Format("Select {0} From {1} {2} {3} ", column, TableName, where != string.Empty ? "WHERE" : string.Empty, where);
            object result = null;
            if (tran != null)
            {
                result = SQLServerHelper.ExecuteScalar(tran, CommandType.Text, sql, param);
            }
            else
            {
                result = SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, sql, param);
            }
            return result;
        }

        /// <summary>
        /// Get DataTable By User Conditions
        /// </summary>
        /// <param name="where">( without "where" Key Word) @Key or ? By DataBase</param>
        /// <param name="param">parameters By SqlParameter[]</param>
        /// <returns>Return DataTable By User Conditions</returns>
        public DataTable GetData(string Column, string From, string Where, string Order, SqlTransaction tran, params SqlParameter[] param)
        {
            // The caller supplies the From text, so it may name any table or join, not only
            // SOLLAZO_Project; empty Where or Order strings leave out their keywords.
            string sql = string.Format("Select {0} From {1} {2} {3} {4} {5}  "
                    , Column
                    , From
                    , Where != string.Empty ? "WHERE " : string.Empty, Where
                    , Order != string.Empty ? "ORDER BY " : string.Empty, Order);
            DataTable result = null;
            if (tran != null)
            {
                result = SQLServerHelper.DataTable(tran, CommandType.Text, sql, param);
            }
            else
            {
                result = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sql, param);
            }
            return result;
        }
        /// <summary>
        /// 项目下拉框
        /// </summary>
        public DataTable GetOptions()
        {
            // Returns every project's id and name, with the highest p_index first.
            string sqlstr = "select p_id,p_name from SOLLAZO_Project order by p_index desc";
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sqlstr);
        }
        #endregion
    }
}
