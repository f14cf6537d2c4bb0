/*
 * Data access for the SOLLAZO_Log table, laid out like the other table classes: column constants,
 * parameter factories named '@' plus the column, and generic insert, update, key lookup, paging,
 * existence, delete, scalar and select methods. Add and Update build their SQL only from model
 * fields flagged as assigned, sending DBNull where the model's DBNull flag is set. Methods given a
 * SqlTransaction run inside it. With a null transaction, and always in the paging and existence
 * queries, they use WebConnection.ConnectionString.
 */
using TorleNo;
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace EB_DAL
{
    /// <summary>
    /// 数据库表SOLLAZO_Log数据层。
    /// </summary>
    public class SOLLAZO_Log_DAL : SqlPagingHandler
    {
        #region 表名
        /// <summary>
        /// Read by every statement this class composes itself; GetData and Pageing take their
        /// source from the caller instead.
        /// </summary>
        public static string TableName = "SOLLAZO_Log";
        #endregion


        public SOLLAZO_Log_DAL(){}

        #region 列名
        /// <summary>
        /// l_id
        /// </summary>
        public const string l_id = "l_id";

        /// <summary>
        /// l_index
        /// </summary>
        public const string l_index = "l_index";

        /// <summary>
        /// l_name
        /// </summary>
        public const string l_name = "l_name";

        /// <summary>
        /// l_note
        /// </summary>
        public const string l_note = "l_note";

        /// <summary>
        /// l_cdate
        /// </summary>
        public const string l_cdate = "l_cdate";

        /// <summary>
        /// l_udate
        /// </summary>
        public const string l_udate = "l_udate";

        #endregion

        #region 参数列
        /// <summary>
        /// l_id
        /// </summary>
        public SqlParameter l_idParam(object value)
        {
            // The '@'+column name here is what the placeholders built by Add and Update refer to.
            // SourceColumn ties the parameter to its column for DataAdapter mapping.
            return new System.Data.SqlClient.SqlParameter("@l_id",System.Data.SqlDbType.UniqueIdentifier) {SourceColumn = l_id, Value = value };
        }
        /// <summary>
        /// l_index
        /// </summary>
        public SqlParameter l_indexParam(object value)
        {
            // Add and Update never write l_index. It is only read back through GetAllColumn.
            return new System.Data.SqlClient.SqlParameter("@l_index",System.Data.SqlDbType.Int) {SourceColumn = l_index, Value = value };
        }
        /// <summary>
        /// l_name
        /// </summary>
        public SqlParameter l_nameParam(object value)
        {
            return new System.Data.SqlClient.SqlParameter("@l_name",System.Data.SqlDbType.NVarChar) {SourceColumn = l_name, Value = value };
        }
        /// <summary>
        /// l_note
        /// </summary>
        public SqlParameter l_noteParam(object value)
        {
            return new System.Data.SqlClient.SqlParameter("@l_note",System.Data.SqlDbType.NVarChar) {SourceColumn = l_note, Value = value };
        }
        /// <summary>
        /// l_cdate
        /// </summary>
        public SqlParameter l_cdateParam(object value)
        {
            return new System.Data.SqlClient.SqlParameter("@l_cdate",System.Data.SqlDbType.DateTime) {SourceColumn = l_cdate, Value = value };
        }
        /// <summary>
        /// l_udate
        /// </summary>
        public SqlParameter l_udateParam(object value)
        {
            return new System.Data.SqlClient.SqlParameter("@l_udate",System.Data.SqlDbType.DateTime) {SourceColumn = l_udate, Value = value };
        }

        #endregion

        #region 方法

        /// <summary>
	    /// 增加一行记录。
	    /// </summary>
	    /// <param name="model">数据库表SOLLAZO_Log模型</param>
	    /// <param name="tran">事务对象</param>
        public bool Add(EldaTor.SOLLAZO_Log_Model model, System.Data.SqlClient.SqlTransaction tran)
	    {
        // row and param are filled together so that each column name lines up with its parameter.
        // Fields not flagged as assigned are left out of the insert entirely.
        List<SqlParameter> param = new List<SqlParameter>();
        List<string> row = new List<string>();
            if (model.IsAssignment_l_id) {
                row.Add(l_id);
                // The DBNull flag wins over the stored value and sends a database NULL. The object
                // cast puts the Guid and DBNull into one conditional type.
                param.Add( l_idParam(model.DBNull_l_id ? System.Convert.DBNull : (object)model.l_id ));
            }

            if (model.IsAssignment_l_name) {
                row.Add(l_name);
                param.Add( l_nameParam(model.DBNull_l_name ? System.Convert.DBNull : model.l_name ));
            }

            if (model.IsAssignment_l_note) {
                row.Add(l_note);
                param.Add( l_noteParam(model.DBNull_l_note ? System.Convert.DBNull : model.l_note ));
            }

            if (model.IsAssignment_l_cdate) {
                row.Add(l_cdate);
                param.Add( l_cdateParam(model.DBNull_l_cdate ? System.Convert.DBNull : (object)model.l_cdate ));
            }

            if (model.IsAssignment_l_udate) {
                row.Add(l_udate);
                param.Add( l_udateParam(model.DBNull_l_udate ? System.Convert.DBNull : (object)model.l_udate ));
            }


            // Example: with l_id, l_name and l_cdate assigned, the text is INSERT INTO
            // SOLLAZO_Log(l_id,l_name,l_cdate) VALUES (@l_id,@l_name,@l_cdate). At least one field
            // must be assigned for the lists to be well formed.
            StringBuilder insert = new StringBuilder();
            insert.Append("INSERT INTO ");
            insert.Append(SOLLAZO_Log_DAL.TableName);
            insert.Append('(');
            insert.Append(string.Join(",", row.ToArray()));
            insert.Append(") VALUES (");

            foreach (string str in row) {
                insert.Append('@' );
                insert.Append(str);
                insert.Append(",");
            }
            insert.Remove(insert.Length-1, 1);//remove last
            insert.Append(')');
            int count = 0;
            // A given transaction makes the insert part of the caller's unit of work. Otherwise it
            // runs on its own connection.
            if (tran != null)
            {
                count = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, insert.ToString(),param.ToArray());
            }
            else
            {
                count = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, insert.ToString(), param.ToArray());
            }

            // True when at least one row was inserted.
            if (count > 0) { return true; }
            return false;

	    }

        /// <summary>
	    /// 更新一行记录。
	    /// </summary>
	    /// <param name="model">数据库表SOLLAZO_Log模型</param>
	    /// <param name="tran">事务对象</param>
        public bool Update(EldaTor.SOLLAZO_Log_Model model,System.Data.SqlClient.SqlTransaction tran)
	    {
        // l_id is not placed in the SET list. It selects the row in the WHERE clause and is bound
        // from model.l_id regardless of its flags.
        List<SqlParameter> param = new List<SqlParameter>();
        StringBuilder update = new StringBuilder();
            update.Append(string.Format("Update {0} Set ",TableName));
            if (model.IsAssignment_l_name) {
                update.Append(string.Format("{0} = @{0},", l_name));
                param.Add( l_nameParam(model.DBNull_l_name ? System.Convert.DBNull : model.l_name));
            }

            if (model.IsAssignment_l_note) {
                update.Append(string.Format("{0} = @{0},", l_note));
                param.Add( l_noteParam(model.DBNull_l_note ? System.Convert.DBNull : model.l_note));
            }

            if (model.IsAssignment_l_cdate) {
                update.Append(string.Format("{0} = @{0},", l_cdate));
                param.Add( l_cdateParam(model.DBNull_l_cdate ? System.Convert.DBNull : (object)model.l_cdate));
            }

            if (model.IsAssignment_l_udate) {
                update.Append(string.Format("{0} = @{0},", l_udate));
                param.Add( l_udateParam(model.DBNull_l_udate ? System.Convert.DBNull : (object)model.l_udate));
            }

            // The 'Update ... Set ' prefix keeps the length above zero, so the last character is
            // always removed; with any field assigned, that is the trailing comma. Example:
            // assigning l_note gives Update SOLLAZO_Log Set l_note = @l_note Where l_id=@l_id.
            update = update.Length > 0 ? update.Remove(update.Length-1,1) : update;
            update.Append(" Where l_id=@l_id  ");
            // The key parameter is appended last. Binding is by name, so its position in the list
            // does not matter.
            param.Add(l_idParam(model.l_id));
            int count = 0;
            if (tran != null)
            {
                count = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, update.ToString(),param.ToArray());
            }
            else
            {
                count = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, update.ToString(), param.ToArray());
            }
            // False when no row had that l_id.
            if (count > 0) { return true; }
            return false;
	    }

        /// <summary>
	    /// 根据主键得到数据行。
	    /// </summary>
	    /// <param name="key">查询条件</param>
	    /// <param name="tran">事务对象</param>
        public DataRow GetModelData(System.Guid key, SqlTransaction tran)
	    {
            // Reads every column in GetAllColumn order for the row whose l_id equals key.
            StringBuilder select = new StringBuilder();
            select.Append("Select ");
            select.Append(GetAllColumn());
            select.Append(string.Format(" From {0} ",TableName));
            select.Append(string.Format(" Where {0}=@{0} ",l_id));

            DataTable dt =  null;
            if (tran == null)
            {
                dt = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, select.ToString(),new SqlParameter[] { this.l_idParam(key) });
            }
            else
            {
                dt = SQLServerHelper.DataTable(tran, CommandType.Text, select.ToString(), new SqlParameter[] { this.l_idParam(key) });
            }
            // Returns the first row found, or null when the key matches nothing; callers must test
            // for null.
            if(dt.Rows.Count > 0)
            {
                return dt.Rows[0];
            }
            return null;	
        }

        /// <summary>
        /// 获取列集合
        /// </summary>
        public string GetAllColumn() 
        {
            // Columns are listed in table order, with the key first; callers that index by
            // position depend on this order.
            return "l_id, l_index, l_name, l_note, l_cdate, l_udate";        
        }

        /// <summary>
        /// 游标分页查询
        /// </summary>
        /// <param name="execSql">执行语句</param>
        /// <param name="pageindex">页码</param>
        /// <param name="pagesize">每页记录数</param>
        /// <param name="pageCount">总共页数</param>
        /// <param name="recoredcount">总记录数</param>
        public DataTable CursorPageingQuery(string execSql, int pageindex, int pagesize, out int pageCount, out int recoredcount) 
        {
            // Runs the inherited cursor pager on the web connection. execSql is used as given, and
            // the page and row totals return through the out parameters.
            return this.CursorPageInfo(WebConnection.ConnectionString, execSql, pageindex, pagesize, out pageCount, out recoredcount);
        }

        /// <summary>
        /// RowNumber分页查询
        /// </summary>
        /// <param name="Column">查询列</param>
        /// <param name="From">查询表</param>
        /// <param name="Where">查询条件，不包含where查询</param>
        /// <param name="Order">查询排序，不包含order by</param>
        /// <param name="param">查询参数</param>
        /// <param name="pageStart">起使行编号如从1开始</param>
        /// <param name="pageEnd">结束行编号</param>
        /// <param name="count">返回总行数</param>
        public DataTable Pageing(string Column, string From, string Where, string Order, SqlParameter[] param, int pageStart, int pageEnd, out int count)
        {            
            // A zero count returns an empty DataTable without running the paged query. Otherwise
            // the rows numbered pageStart to pageEnd come back from the same Where, From and
            // param.
            count = this.RowNumberPageingCount(WebConnection.ConnectionString, Where, From, param);
            if (count == 0) { return new DataTable(); }
            return this.RowNumberPaging(WebConnection.ConnectionString, Column, From, Where, Order, param, pageStart, pageEnd);
        }

        /// <summary>
        /// 判断是否存在
        /// </summary>
        public bool isExist(string where, params SqlParameter[] param)
        {
            // A match makes the outer Select 1 return a row, so a non-null scalar means the record
            // exists. An empty where asks whether the log holds any row at all; a null where still
            // emits the WHERE keyword.
            string result = string.Format("Select 1 Where Exists (Select 1 From {0} {1} {2} )", TableName,where != string.Empty ? "WHERE" : string.Empty,where);
            if (SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, result, param) != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 根据条件删除
        /// </summary>
        public int DeleteWhere(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // An empty where produces no WHERE clause, and every log row is deleted. The affected
            // row count is returned unchanged.
            string result = string.Format("Delete From {0} {1} {2} ", TableName, where != string.Empty ? "Where" : string.Empty, where);
            int count = 0;
            if (tran != null)
            {
                count = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, result, param);
            }
            else
            {
                count = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, result, param);
            }
            return count;
        }

        /// <summary>
        /// 根据条件删除
        /// </summary>
        public bool Delete(string where, SqlTransaction tran, params SqlParameter[] param)
        { 
            // Reports only whether DeleteWhere removed at least one row.
            if (this.DeleteWhere(where, tran, param) > 0) 
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取单列
        /// </summary>
        public object GetScalar(string column, string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // column and where are inserted verbatim, and any placeholders they contain must be
            // supplied through param.
            var result = string.Format
            (
                "Select {0} From {1} {2} {3} ",
                column,
                TableName,
                where != string.Empty ? "WHERE" : string.Empty,
                where
            );

            object scalar = null;
            if (tran != null)
            {
                scalar = SQLServerHelper.ExecuteScalar(tran,CommandType.Text, result,param);
            }
            else 
            {
                scalar = SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, result, param);
            }
            return scalar;
        }

        /// <summary>
        /// 根据条件获取数据
        /// </summary>
        public DataTable GetData(string Column, string From, string Where, string Order, SqlTransaction tran, params SqlParameter[] param)
        {
            // The source comes from the caller's From text rather than TableName. WHERE and ORDER
            // BY are added only when their text is non-empty.
            string result = string.Format
            (
                "Select {0} From {1} {2} {3} {4} {5}  ",
                Column,
                From,
                Where != string.Empty ? "WHERE " : string.Empty,
                Where,
                Order != string.Empty ? "ORDER BY " : string.Empty,
                Order
            );
            DataTable dt = null;
            if (tran != null)
            {
                dt = SQLServerHelper.DataTable(tran, CommandType.Text, result, param);
            }
            else
            {
                dt = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, result, param);
            }
            return dt;
        }


        #endregion
    }
}
