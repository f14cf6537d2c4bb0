/*
 * Data access for the QE_Questionnaire table, built on ADO.NET SqlParameter objects and a
 * SQLServerHelper that runs commands either inside a caller's SqlTransaction or on a fresh
 * connection from WebConnection.ConnectionString. Inserts and updates are assembled from a model
 * whose per-column IsAssignment flags choose the columns and whose DBNull flags turn a value into
 * a database NULL. Each column has a typed parameter factory, and those factories feed both the
 * generated SQL and the hand-written queries. Read helpers take raw WHERE and ORDER fragments plus
 * parameters from the caller. Paging is handed to methods inherited from SqlPagingHandler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using TorleNo;
using EldaTor;

namespace EB_DAL
{
	/// <summary>
	/// Every method that takes a SqlTransaction uses it when it is non-null, so the command joins
	/// the caller's unit of work. When it is null, the method runs on its own connection with its
	/// own commit.
	/// </summary>
	public class QE_Questionnaire_DAL: SqlPagingHandler
	{
        /// <summary>
        /// The generated statements in Add, Update, GetModelData, isExist, DeleteWhere and
        /// GetScalar read this static field. The hand-written queries further down name the table
        /// literally, so changing this value does not reach them.
        /// </summary>
        public static string TableName = "QE_Questionnaire";
        //字段名
        public const string q_id = "q_id";
        public const string q_name = "q_name";
        public const string q_index = "q_index";
        public const string q_sort = "q_sort";
        public const string q_description = "q_description";
        public const string q_note = "q_note";
        public const string q_complete = "q_complete";
        public const string q_cdate = "q_cdate";
        public const string q_udate = "q_udate";
        public const string q_createUser = "q_createUser";
        #region SqlParameter
        /// <summary>
        /// The value is stored unchanged and typed as UniqueIdentifier. A caller that wants NULL
        /// must pass Convert.DBNull, which is what Add and Update do when the model's DBNull flag
        /// is set.
        /// </summary>
        public SqlParameter q_idParam(object value)
        {
            SqlParameter param = new SqlParameter("@q_id", SqlDbType.UniqueIdentifier);
            param.SourceColumn = q_id;
            param.Value = value;
            return param;
        }
        public SqlParameter q_nameParam(object value)
        {
            SqlParameter param = new SqlParameter("@q_name", SqlDbType.NVarChar);
            param.SourceColumn = q_name;
            param.Value = value;
            return param;
        }
        public SqlParameter q_indexParam(object value)
        {
            SqlParameter param = new SqlParameter("@q_index", SqlDbType.Int);
            param.SourceColumn = q_index;
            param.Value = value;
            return param;
        }
        public SqlParameter q_sortParam(object value)
        {
            SqlParameter param = new SqlParameter("@q_sort", SqlDbType.Int);
            param.SourceColumn = q_sort;
            param.Value = value;
            return param;
        }
        public SqlParameter q_descriptionParam(object value)
        {
            // Description and note are typed as Text rather than NVarChar, unlike q_name.
            SqlParameter param = new SqlParameter("@q_description",SqlDbType.Text);
            param.SourceColumn = q_description;
            param.Value = value;
            return param;
        }
        public SqlParameter q_noteParam(object value)
        {
            SqlParameter param = new SqlParameter("@q_note",SqlDbType.Text);
            param.SourceColumn = q_note;
            param.Value = value;
            return param;
        }
        public SqlParameter q_completeParam(object value)
        {
            SqlParameter param = new SqlParameter("@q_complete", SqlDbType.Bit);
            param.SourceColumn = q_complete;
            param.Value = value;
            return param;
        }
        public SqlParameter q_cdateParam(object value)
        {
            SqlParameter param = new SqlParameter("@q_cdate", SqlDbType.DateTime);
            param.SourceColumn = q_cdate;
            param.Value = value;
            return param;
        }
        public SqlParameter q_udateParam(object value)
        {
            SqlParameter param = new SqlParameter("@q_udate", SqlDbType.DateTime);
            param.SourceColumn = q_udate;
            param.Value = value;
            return param;
        }
        public SqlParameter q_createUserParam(object value)
        {
            SqlParameter param = new SqlParameter("@q_createUser", SqlDbType.UniqueIdentifier);
            param.SourceColumn = q_createUser;
            param.Value = value;
            return param;
        }
        #endregion

        #region 增删改操作
        /// <summary>
        /// Returns true when the INSERT reports at least one affected row. Only columns the model
        /// marks as assigned are written. q_index has no branch here, so it is never part of the
        /// insert column list.
        /// </summary>
        public bool Add(QE_Questionnaire_Model model, SqlTransaction tran)
        {
            List<SqlParameter> paramList = new List<SqlParameter>();
            List<string> Column = new List<string>();

            // IsAssignment decides whether a column takes part at all. The DBNull flag then picks
            // between NULL and the model's value, so an assigned column can still be inserted as
            // NULL.
            if (model.IsAssignment_q_id == true)
            {
                Column.Add(q_id);
                paramList.Add(q_idParam(model.DBNull_q_id ? (object)Convert.DBNull : model.q_id));
            }
            if (model.IsAssignment_q_name == true)
            {
                Column.Add(q_name);
                paramList.Add(q_nameParam(model.DBNull_q_name ? (object)Convert.DBNull : model.q_name));
            }
            if (model.IsAssignment_q_sort == true)
            {
                Column.Add(q_sort);
                paramList.Add(q_sortParam(model.DBNull_q_sort ? (object)Convert.DBNull : model.q_sort));
            }
            if (model.IsAssignment_q_description == true)
            {
                Column.Add(q_description);
                paramList.Add(q_descriptionParam(model.DBNull_q_description ? (object)Convert.DBNull : model.q_description));
            }
            if (model.IsAssignment_q_note == true)
            {
                Column.Add(q_note);
                paramList.Add(q_noteParam(model.DBNull_q_note ? (object)Convert.DBNull : model.q_note));
            }
            if (model.IsAssignment_q_complete == true)
            {
                Column.Add(q_complete);
                paramList.Add(q_completeParam(model.DBNull_q_complete ? (object)Convert.DBNull : model.q_complete));
            }
            if (model.IsAssignment_q_cdate == true)
            {
                Column.Add(q_cdate);
                paramList.Add(q_cdateParam(model.DBNull_q_cdate ? (object)Convert.DBNull : model.q_cdate));
            }
            if (model.IsAssignment_q_udate == true)
            {
                Column.Add(q_udate);
                paramList.Add(q_udateParam(model.DBNull_q_udate ? (object)Convert.DBNull : model.q_udate));
            }
            if (model.IsAssignment_q_createUser == true)
            {
                Column.Add(q_createUser);
                paramList.Add(q_createUserParam(model.DBNull_q_createUser ? (object)Convert.DBNull : model.q_createUser));
            }


            // Example: with only q_id and q_name assigned, this builds "INSERT INTO
            // QE_Questionnaire(q_id,q_name) VALUES (@q_id,@q_name)". The placeholders follow the
            // same order as paramList.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO ");
            strSql.Append(TableName);
            strSql.Append('(');
            strSql.Append(string.Join(",", Column.ToArray()));
            strSql.Append(") VALUES (");
            foreach (string column in Column)
            {
                strSql.Append('@');
                strSql.Append(column);
                strSql.Append(",");
            }
            // This drops the comma after the last placeholder. The step assumes at least one
            // column was assigned. With none, it would instead remove the "(" of "VALUES (".
            strSql.Remove(strSql.Length - 1, 1); //移除最后一个","
            strSql.Append(')');
            int result = 0;
            if (tran != null)
            {
                result = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql.ToString(), paramList.ToArray());
            }
            else
            {
                result = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), paramList.ToArray());
            }
            // ExecuteNonQuery's affected-row count is turned into a bool, so a zero count is
            // reported the same way as no insert.
            if (result > 0) return true;
            return false;
        }


        public bool Update(QE_Questionnaire_Model model, SqlTransaction tran)
        {
            List<SqlParameter> paramList = new List<SqlParameter>();

            StringBuilder strSql = new StringBuilder();
            strSql.Append(string.Format("Update {0} Set ", TableName));

            if (model.IsAssignment_q_name == true)
            {
                strSql.Append(string.Format("{0} = @{0},", q_name));
                paramList.Add(q_nameParam(model.DBNull_q_name ? (object)Convert.DBNull : model.q_name));
            }
            if (model.IsAssignment_q_sort == true)
            {
                strSql.Append(string.Format("{0} = @{0},", q_sort));
                paramList.Add(q_sortParam(model.DBNull_q_sort ? (object)Convert.DBNull : model.q_sort));
            }
            if (model.IsAssignment_q_description == true)
            {
                strSql.Append(string.Format("{0} = @{0},", q_description));
                paramList.Add(q_descriptionParam(model.DBNull_q_description ? (object)Convert.DBNull : model.q_description));
            }
            if (model.IsAssignment_q_note == true)
            {
                strSql.Append(string.Format("{0} = @{0},", q_note));
                paramList.Add(q_noteParam(model.DBNull_q_note ? (object)Convert.DBNull : model.q_note));
            }
            if (model.IsAssignment_q_complete == true)
            {
                strSql.Append(string.Format("{0} = @{0},", q_complete));
                paramList.Add(q_completeParam(model.DBNull_q_complete ? (object)Convert.DBNull : model.q_complete));
            }
            if (model.IsAssignment_q_cdate == true)
            {
                strSql.Append(string.Format("{0} = @{0},", q_cdate));
                paramList.Add(q_cdateParam(model.DBNull_q_cdate ? (object)Convert.DBNull : model.q_cdate));
            }
            if (model.IsAssignment_q_udate == true)
            {
                strSql.Append(string.Format("{0} = @{0},", q_udate));
                paramList.Add(q_udateParam(model.DBNull_q_udate ? (object)Convert.DBNull : model.q_udate));
            }
            if (model.IsAssignment_q_createUser == true)
            {
                strSql.Append(string.Format("{0} = @{0},", q_createUser));
                paramList.Add(q_createUserParam(model.DBNull_q_createUser ? (object)Convert.DBNull : model.q_createUser));
            }
            // This trims the comma left by the last "col = @col," pair before the WHERE clause is
            // appended.
            strSql = (strSql.Length > 0 ? strSql.Remove(strSql.Length - 1, 1) : strSql);
            strSql.Append(" Where q_id=@q_id  ");
            // The key parameter always takes model.q_id, with no IsAssignment or DBNull check. An
            // unset key therefore sends the model's default value and is likely to match no row.
            paramList.Add(q_idParam(model.q_id));
            int result = 0;
            if (tran != null)
            {
                result = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql.ToString(), paramList.ToArray());
            }
            else
            {
                result = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), paramList.ToArray());
            }
            if (result > 0) return true;
            return false;
        }

        #endregion
     
        #region 查询操作
        /// <summary>
        /// Loads one questionnaire by primary key, selecting the columns listed in GetAllColumn.
        /// Returns the first row of the result, or null when no row has that q_id.
        /// </summary>
        public DataRow GetModelData(Guid key, SqlTransaction tran)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Select ");
            strSql.Append(GetAllColumn());
            strSql.Append(string.Format(" From {0} ",TableName));
            strSql.Append(string.Format(" Where {0}=@{0} ", q_id));
            DataTable dt = null;
            if (tran == null)
            {
                dt = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), q_idParam(key));
            }
            else
            {
                dt = SQLServerHelper.DataTable(tran, CommandType.Text, strSql.ToString(), q_idParam(key));
            }
            if (dt.Rows.Count > 0) return dt.Rows[0];
            return null;
        }
        /// <summary>
        /// This is a fixed, hand-kept list of all ten column constants, written as a literal rather
        /// than built from them.
        /// </summary>
        public string GetAllColumn()
        {
            return "q_id, q_name, q_index, q_sort, q_description, q_note, q_complete, q_cdate, q_udate, q_createUser";
        }
        /// <summary>
        /// Delegates to the inherited CursorPageInfo on the default connection, passing execSql
        /// through as given. pageCount and recoredcount come back through the out parameters.
        /// </summary>
        public DataTable CursorPageingQuery(string execSql, int pageindex, int pagesize, out int pageCount, out int recoredcount)
        {
            return CursorPageInfo(WebConnection.ConnectionString, execSql, pageindex, pagesize, out pageCount, out recoredcount);
        }
        /// <summary>
        /// The row count is computed first with the same From, Where and parameters. The page
        /// itself is then fetched between pageStart and pageEnd by RowNumberPaging.
        /// </summary>
        public DataTable Pageing(string Column, string From, string Where, string Order, SqlParameter[] param, int pageStart, int pageEnd, out int count)
        {
            count = RowNumberPageingCount(WebConnection.ConnectionString, Where, From, param);
            // When nothing matches, an empty DataTable with no columns is returned and the page
            // query is never run.
            if (count == 0) return new DataTable();
            return RowNumberPaging(WebConnection.ConnectionString, Column, From, Where, Order, param, pageStart, pageEnd);
        }

        /// <summary>
        /// The where argument is a raw SQL fragment without the WHERE keyword, and its placeholders
        /// are filled from param. It always runs on the default connection, not in a transaction.
        /// </summary>
        public bool isExist(string where, params SqlParameter[] param)
        {
            StringBuilder strSql = new StringBuilder();
            // "Select 1 Where Exists (...)" returns a row only when a match exists. A non-null
            // scalar therefore means found, and a missing row gives null. An empty where checks
            // whether the table has any rows at all.
            strSql.Append(string.Format("Select 1 Where Exists (Select 1 From {0} {1} {2} )", TableName, where != string.Empty ? "WHERE" : string.Empty, where));
            if (SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), param) != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the number of rows deleted. An empty where string omits the WHERE keyword
        /// entirely, so every row in the table is deleted.
        /// </summary>
        public int DeleteWhere(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(string.Format("Delete From {0} {1} {2} ", TableName, where != string.Empty ? "Where" : string.Empty, where));
            int r = 0;
            if (tran != null)
            {
                r = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql.ToString(), param);
            }
            else
            {
                r = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), param);
            }
            return r;
        }

        /// <summary>
        /// This is a boolean wrapper over DeleteWhere and is true when at least one row was
        /// removed.
        /// </summary>
        public bool Delete(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            if (DeleteWhere(where, tran, param) > 0) return true;
            return false;
        }

        /// <summary>
        /// Returns the first column of the first row for the given column expression, which can be
        /// an aggregate such as a count. The result is whatever ExecuteScalar yields when no row
        /// comes back.
        /// </summary>
        public object GetScalar(string column, string where, SqlTransaction tran, params SqlParameter[] param)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(string.Format("Select {0} From {1} {2} {3} ", column, TableName, where != string.Empty ? "WHERE" : string.Empty, where));
            object obj = null;
            if (tran != null)
            {
                obj = SQLServerHelper.ExecuteScalar(tran, CommandType.Text, strSql.ToString(), param);
            }
            else
            {
                obj = SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), param);
            }
            return obj;
        }

        /// <summary>
        /// Unlike the other helpers, From is supplied by the caller, so this can read joined or
        /// other tables. The WHERE and ORDER BY keywords are added only for non-empty fragments.
        /// </summary>
        public DataTable GetData(string Column, string From, string Where, string Order, SqlTransaction tran, params SqlParameter[] param)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(string.Format("Select {0} From {1} {2} {3} {4} {5}  ", Column, From, Where != string.Empty ? "WHERE " : string.Empty, Where, Order != string.Empty ? "ORDER BY " : string.Empty, Order));
            DataTable dt = null;
            if (tran != null)
            {
                dt = SQLServerHelper.DataTable(tran, CommandType.Text, strSql.ToString(), param);
            }
            else
            {
                dt = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), param);
            }
            return dt;
        }

        /// <summary>
        /// 判断问卷是否存在
        /// </summary>
        /// <param name="q_id"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public bool IsExistQuestionnaire(Guid q_id, SqlTransaction tran)
        {
            // This query always runs through the given transaction, with no fallback to
            // WebConnection.ConnectionString as the other methods have. The parameter is built by
            // hand rather than with q_idParam.
            string sql = "select 1 where Exists (select 1 From QE_Questionnaire Where q_id=@q_id)";
            SqlParameter param = new SqlParameter("@q_id", SqlDbType.UniqueIdentifier);
            param.Value = q_id;
            if (SQLServerHelper.ExecuteScalar(tran, CommandType.Text, sql, param) != null)
                return true;
            return false;
        }

        /// <summary>
        /// 获取问卷对应的问题
        /// </summary>
        /// <param name="qnkey">问卷ID</param>
        /// <returns></returns>
        public DataTable GetQuestion(Guid qnkey)
        {
            // Reads the choice questions whose ecq_qid is the questionnaire key. The columns are
            // renamed to short aliases, and rows are sorted by the sort alias.
            string sql = "Select ecq_id as id, ecq_qid as qid, ecq_questionNo as qno,\r\n" +
                           "                           ecq_type as qtype, ecq_vertical as vertical, ecq_question as question, ecq_tip as tip,\r\n" +
                           "                           ecq_note as note, ecq_sort as sort, ecq_cdate as cdate, ecq_udate as udate \r\n" +
                           "                           From QE_ChoiceQuestion Where ecq_qid=@ecq_qid Order by sort ";
            SqlParameter param = new SqlParameter("@ecq_qid", SqlDbType.UniqueIdentifier);
            param.Value = qnkey;
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sql, param);
        }

        /// <summary>
        /// 下拉选项：查询所有已提交（q_complete=1）的问卷
        /// </summary>
        /// <returns></returns>
        public DataTable GetSelectOption()
        {
            // Only rows with q_complete = 1 are listed. They are ordered by name, and q_index
            // breaks ties between questionnaires that share a name.
            string sql = "Select q_id, q_name From QE_Questionnaire Where q_complete=1 Order by q_name,q_index";
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sql);
        }

        /// <summary>
        /// 更新发布状态
        /// </summary>
        /// <param name="ct">问卷编号</param>
        /// <param name="t">状态： true（开启状态）或 false（关闭状态）</param>
        /// <returns></returns>
        public bool Complete(Guid ct, bool t)
        {
            // Sets only the q_complete bit for one questionnaire on the default connection.
            // Returns true when a row with that q_id was updated, and false when the key matched
            // nothing.
            string cmdsql = "Update  QE_Questionnaire SET q_complete=@q_complete Where q_id=@q_id ";
            SqlParameter ctparam = new SqlParameter("@q_id", SqlDbType.UniqueIdentifier);
            ctparam.Value = ct;
            SqlParameter tparam = new SqlParameter("@q_complete", SqlDbType.Bit);
            tparam.Value = t;
            int r = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, cmdsql, ctparam, tparam);
            if (r > 0)
                return true;
            else
                return false;
        }

        #endregion
    }
}
