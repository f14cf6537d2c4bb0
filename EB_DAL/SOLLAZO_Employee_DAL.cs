/*
 * Reads and writes rows of the SOLLAZO_Employee table through SQLServerHelper, building SQL text
 * from column-name constants and typed SqlParameter factories. Add and Update include only the
 * fields the model marks as assigned, and send DBNull where the model marks a field null. Add,
 * Update, GetModelData, the delete methods, GetData and GetScalar join a SqlTransaction when one
 * is given; otherwise they, and every other query method, run on WebConnection.ConnectionString.
 * Query helpers take where, order and column fragments without their keywords, and add WHERE or
 * ORDER BY only when a fragment is non-empty. Paging goes either through the inherited
 * SqlPagingHandler methods or, in PageData, through a row_number query joined to
 * SOLLAZO_Employee_Department.
 */
using TorleNo;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;
using EldaTor;

namespace EB_DAL
{
    //SOLLAZO_Employee
    public class SOLLAZO_Employee_DAL : SqlPagingHandler
    {

        public SOLLAZO_Employee_DAL()
        {

        }
        #region  BasicMethod
        /// <summary>
        /// Add, Update, GetModelData, isExist, DeleteWhere and GetScalar read this static field,
        /// while LoginModel, GetAutoComplete, PageData, both isExistUser overloads and
        /// GetKeyPhoneList spell SOLLAZO_Employee literally, so changing the value does not
        /// redirect those methods.
        /// </summary>
        public static string TableName = "SOLLAZO_Employee";


        #region  ColumnParam Method
        /// <summary>
        /// Each constant is both the SQL column name and, with '@' in front, the name its factory
        /// gives the parameter; Add and Update build placeholders as "@" plus the constant, so a
        /// constant and its parameter name must stay in step.
        /// </summary>
        public const string ee_id = "ee_id";
        public SqlParameter ee_idParam(object value)
        {
            // SourceColumn ties the parameter to the DataTable column of the same name; Value is
            // stored as passed, so a caller wanting SQL NULL passes DBNull.Value, as Add and
            // Update do.
            return new SqlParameter("@ee_id", SqlDbType.UniqueIdentifier) { SourceColumn = ee_id, Value = value };
        }
        public const string ee_index = "ee_index";
        public SqlParameter ee_indexParam(object value)
        {
            // ee_index has a factory but neither Add nor Update emits it; the column is only read,
            // in GetAllColumn and as the sort and grouping key of PageData.
            return new SqlParameter("@ee_index", SqlDbType.Int) { SourceColumn = ee_index, Value = value };
        }
        public const string ee_name = "ee_name";
        public SqlParameter ee_nameParam(object value)
        {
            return new SqlParameter("@ee_name", SqlDbType.NVarChar) { SourceColumn = ee_name, Value = value };
        }
        public const string ee_job = "ee_job";
        public SqlParameter ee_jobParam(object value)
        {
            return new SqlParameter("@ee_job", SqlDbType.NVarChar) { SourceColumn = ee_job, Value = value };
        }
        public const string ee_phone = "ee_phone";
        public SqlParameter ee_phoneParam(object value)
        {
            return new SqlParameter("@ee_phone", SqlDbType.NVarChar) { SourceColumn = ee_phone, Value = value };
        }
        public const string ee_email = "ee_email";
        public SqlParameter ee_emailParam(object value)
        {
            return new SqlParameter("@ee_email", SqlDbType.NVarChar) { SourceColumn = ee_email, Value = value };
        }
        public const string ee_user = "ee_user";
        public SqlParameter ee_userParam(object value)
        {
            return new SqlParameter("@ee_user", SqlDbType.NVarChar) { SourceColumn = ee_user, Value = value };
        }
        public const string ee_pass = "ee_pass";
        public SqlParameter ee_passParam(object value)
        {
            return new SqlParameter("@ee_pass", SqlDbType.NVarChar) { SourceColumn = ee_pass, Value = value };
        }
        public const string ee_note = "ee_note";
        public SqlParameter ee_noteParam(object value)
        {
            return new SqlParameter("@ee_note", SqlDbType.NVarChar) { SourceColumn = ee_note, Value = value };
        }
        public const string ee_initials = "ee_initials";
        public SqlParameter ee_initialsParam(object value)
        {
            return new SqlParameter("@ee_initials", SqlDbType.NVarChar) { SourceColumn = ee_initials, Value = value };
        }
        public const string ee_notAllowLogin = "ee_notAllowLogin";
        public SqlParameter ee_notAllowLoginParam(object value)
        {
            // ee_notAllowLogin and ee_bespeak map to SQL bit, so their values are expected as bool
            // or DBNull.Value.
            return new SqlParameter("@ee_notAllowLogin", SqlDbType.Bit) { SourceColumn = ee_notAllowLogin, Value = value };
        }
        public const string ee_bespeak = "ee_bespeak";
        public SqlParameter ee_bespeakParam(object value)
        {
            return new SqlParameter("@ee_bespeak", SqlDbType.Bit) { SourceColumn = ee_bespeak, Value = value };
        }
        public const string ee_role = "ee_role";
        public SqlParameter ee_roleParam(object value)
        {
            return new SqlParameter("@ee_role", SqlDbType.Int) { SourceColumn = ee_role, Value = value };
        }
        public const string ee_cdate = "ee_cdate";
        public SqlParameter ee_cdateParam(object value)
        {
            // ee_cdate and ee_udate go out as SQL DateTime; Add and Update write them only when
            // the model marks them assigned, and nothing in this class stamps them itself.
            return new SqlParameter("@ee_cdate", SqlDbType.DateTime) { SourceColumn = ee_cdate, Value = value };
        }
        public const string ee_udate = "ee_udate";
        public SqlParameter ee_udateParam(object value)
        {
            return new SqlParameter("@ee_udate", SqlDbType.DateTime) { SourceColumn = ee_udate, Value = value };
        }
        public const string ee_mrid = "ee_mrid";
        public SqlParameter ee_mridParam(object value)
        {
            return new SqlParameter("@ee_mrid", SqlDbType.UniqueIdentifier) { SourceColumn = ee_mrid, Value = value };
        }

        #endregion


        #region Add
        /// <summary>
        /// 增加一条数据,如果事务为空则走非事务处理
        /// </summary>
        public bool Add(SOLLAZO_Employee_Model model, SqlTransaction tran)
        {
            // column and param grow in lockstep, each assigned field adding its name to one and
            // its parameter to the other, so the n-th placeholder built below lines up with the
            // n-th column.
            List<SqlParameter> param = new List<SqlParameter>();
            List<string> column = new List<string>();
            // ee_id is inserted only when assigned; the DBNull flag of each field chooses SQL NULL
            // over the model's value.
            if (model.IsAssignment_ee_id) { column.Add(ee_id); param.Add(ee_idParam(model.DBNull_ee_id ? (object)DBNull.Value : model.ee_id)); }
            if (model.IsAssignment_ee_name) { column.Add(ee_name); param.Add(ee_nameParam(model.DBNull_ee_name ? (object)DBNull.Value : model.ee_name)); }
            if (model.IsAssignment_ee_job) { column.Add(ee_job); param.Add(ee_jobParam(model.DBNull_ee_job ? (object)DBNull.Value : model.ee_job)); }
            if (model.IsAssignment_ee_phone) { column.Add(ee_phone); param.Add(ee_phoneParam(model.DBNull_ee_phone ? (object)DBNull.Value : model.ee_phone)); }
            if (model.IsAssignment_ee_email) { column.Add(ee_email); param.Add(ee_emailParam(model.DBNull_ee_email ? (object)DBNull.Value : model.ee_email)); }
            if (model.IsAssignment_ee_user) { column.Add(ee_user); param.Add(ee_userParam(model.DBNull_ee_user ? (object)DBNull.Value : model.ee_user)); }
            if (model.IsAssignment_ee_pass) { column.Add(ee_pass); param.Add(ee_passParam(model.DBNull_ee_pass ? (object)DBNull.Value : model.ee_pass)); }
            if (model.IsAssignment_ee_note) { column.Add(ee_note); param.Add(ee_noteParam(model.DBNull_ee_note ? (object)DBNull.Value : model.ee_note)); }
            if (model.IsAssignment_ee_initials) { column.Add(ee_initials); param.Add(ee_initialsParam(model.DBNull_ee_initials ? (object)DBNull.Value : model.ee_initials)); }
            if (model.IsAssignment_ee_notAllowLogin) { column.Add(ee_notAllowLogin); param.Add(ee_notAllowLoginParam(model.DBNull_ee_notAllowLogin ? (object)DBNull.Value : model.ee_notAllowLogin)); }
            if (model.IsAssignment_ee_bespeak) { column.Add(ee_bespeak); param.Add(ee_bespeakParam(model.DBNull_ee_bespeak ? (object)DBNull.Value : model.ee_bespeak)); }
            if (model.IsAssignment_ee_role) { column.Add(ee_role); param.Add(ee_roleParam(model.DBNull_ee_role ? (object)DBNull.Value : model.ee_role)); }
            if (model.IsAssignment_ee_cdate) { column.Add(ee_cdate); param.Add(ee_cdateParam(model.DBNull_ee_cdate ? (object)DBNull.Value : model.ee_cdate)); }
            if (model.IsAssignment_ee_udate) { column.Add(ee_udate); param.Add(ee_udateParam(model.DBNull_ee_udate ? (object)DBNull.Value : model.ee_udate)); }
            if (model.IsAssignment_ee_mrid) { column.Add(ee_mrid); param.Add(ee_mridParam(model.DBNull_ee_mrid ? (object)DBNull.Value : model.ee_mrid)); }

            StringBuilder SqlText = new StringBuilder();
            SqlText.Append("INSERT INTO ");
            SqlText.Append(SOLLAZO_Employee_DAL.TableName);
            SqlText.Append('(');
            SqlText.Append(string.Join(",", column.ToArray()));
            SqlText.Append(") VALUES (");
            foreach (var item in column)
            {
                SqlText.Append('@');
                SqlText.Append(item);
                SqlText.Append(",");
            }
            // Drops the comma after the last placeholder. Example with only ee_id and ee_name
            // assigned: the text reads INSERT INTO SOLLAZO_Employee(ee_id,ee_name) VALUES
            // (@ee_id,@ee_name, and after this removal and the closing ')' it becomes ...VALUES
            // (@ee_id,@ee_name).
            SqlText.Remove(SqlText.Length - 1, 1);
            SqlText.Append(')');

            int i = 0;
            // With a transaction the insert runs inside it and stands or falls with its commit;
            // without one it runs on its own connection from WebConnection.ConnectionString.
            if (tran != null)
            {
                i = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, SqlText.ToString(), param.ToArray());
            }
            else
            {
                i = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, SqlText.ToString(), param.ToArray());
            }
            // The row count from the helper decides the result, so an insert reporting zero rows
            // gives false rather than an exception.
            if (i > 0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        #endregion  Method

        #region  Update

        /// <summary>
        /// 更新一条数据,如果事务为空则走非事务处理
        /// </summary>
        public bool Update(SOLLAZO_Employee_Model model, SqlTransaction tran)
        {
            List<SqlParameter> param = new List<SqlParameter>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append(string.Format("Update {0} Set ", SOLLAZO_Employee_DAL.TableName));

            // ee_id never appears in the SET list; it only picks the row, through the WHERE clause
            // appended after the loop.
            if (model.IsAssignment_ee_name) { strSql.Append(ee_name + "=@" + ee_name + ","); param.Add(ee_nameParam(model.DBNull_ee_name ? (object)DBNull.Value : model.ee_name)); }
            if (model.IsAssignment_ee_job) { strSql.Append(ee_job + "=@" + ee_job + ","); param.Add(ee_jobParam(model.DBNull_ee_job ? (object)DBNull.Value : model.ee_job)); }
            if (model.IsAssignment_ee_phone) { strSql.Append(ee_phone + "=@" + ee_phone + ","); param.Add(ee_phoneParam(model.DBNull_ee_phone ? (object)DBNull.Value : model.ee_phone)); }
            if (model.IsAssignment_ee_email) { strSql.Append(ee_email + "=@" + ee_email + ","); param.Add(ee_emailParam(model.DBNull_ee_email ? (object)DBNull.Value : model.ee_email)); }
            if (model.IsAssignment_ee_user) { strSql.Append(ee_user + "=@" + ee_user + ","); param.Add(ee_userParam(model.DBNull_ee_user ? (object)DBNull.Value : model.ee_user)); }
            if (model.IsAssignment_ee_pass) { strSql.Append(ee_pass + "=@" + ee_pass + ","); param.Add(ee_passParam(model.DBNull_ee_pass ? (object)DBNull.Value : model.ee_pass)); }
            if (model.IsAssignment_ee_note) { strSql.Append(ee_note + "=@" + ee_note + ","); param.Add(ee_noteParam(model.DBNull_ee_note ? (object)DBNull.Value : model.ee_note)); }
            if (model.IsAssignment_ee_initials) { strSql.Append(ee_initials + "=@" + ee_initials + ","); param.Add(ee_initialsParam(model.DBNull_ee_initials ? (object)DBNull.Value : model.ee_initials)); }
            if (model.IsAssignment_ee_notAllowLogin) { strSql.Append(ee_notAllowLogin + "=@" + ee_notAllowLogin + ","); param.Add(ee_notAllowLoginParam(model.DBNull_ee_notAllowLogin ? (object)DBNull.Value : model.ee_notAllowLogin)); }
            if (model.IsAssignment_ee_bespeak) { strSql.Append(ee_bespeak + "=@" + ee_bespeak + ","); param.Add(ee_bespeakParam(model.DBNull_ee_bespeak ? (object)DBNull.Value : model.ee_bespeak)); }
            if (model.IsAssignment_ee_role) { strSql.Append(ee_role + "=@" + ee_role + ","); param.Add(ee_roleParam(model.DBNull_ee_role ? (object)DBNull.Value : model.ee_role)); }
            if (model.IsAssignment_ee_cdate) { strSql.Append(ee_cdate + "=@" + ee_cdate + ","); param.Add(ee_cdateParam(model.DBNull_ee_cdate ? (object)DBNull.Value : model.ee_cdate)); }
            if (model.IsAssignment_ee_udate) { strSql.Append(ee_udate + "=@" + ee_udate + ","); param.Add(ee_udateParam(model.DBNull_ee_udate ? (object)DBNull.Value : model.ee_udate)); }
            if (model.IsAssignment_ee_mrid) { strSql.Append(ee_mrid + "=@" + ee_mrid + ","); param.Add(ee_mridParam(model.DBNull_ee_mrid ? (object)DBNull.Value : model.ee_mrid)); }
            // The prefix "Update ... Set " keeps the builder non-empty, so this strips the comma
            // after the last assignment. Example with ee_name and ee_phone assigned: Update
            // SOLLAZO_Employee Set ee_name=@ee_name,ee_phone=@ee_phone, then " Where
            // ee_id=@ee_id".
            strSql = strSql.Length > 0 ? strSql.Remove(strSql.Length - 1, 1) : strSql;

            strSql.Append(" Where ee_id=@ee_id  ");
            // The key parameter is added whatever the model's assignment and DBNull flags for
            // ee_id say, so model.ee_id must hold the key of the row to change.
            param.Add(ee_idParam(model.ee_id));
            int effectRow = 0;
            if (tran != null)
            {
                effectRow = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql.ToString(), param.ToArray());
            }
            else
            {
                effectRow = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), param.ToArray());
            }
            // false when no row matched the given ee_id.
            if (effectRow > 0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        #endregion  Method

        #region  GetModel

        /// <summary>
        /// 得到一个DataRow
        /// </summary>
        public DataRow GetModelData(Guid key, SqlTransaction tran)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Select ");
            strSql.Append(GetAllColumn());
            strSql.Append(string.Format(" From {0} ", SOLLAZO_Employee_DAL.TableName));
            // Filters on ee_id only, the same key Update uses; the select list comes from
            // GetAllColumn, so the row carries all sixteen columns.
            strSql.Append(string.Format(" Where {0}=@{0} ", ee_id));
            DataTable dt = null;
            if (tran == null)
            {
                dt = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), new SqlParameter[] { ee_idParam(key) });


            }
            else
            {
                dt = SQLServerHelper.DataTable(tran, CommandType.Text, strSql.ToString(), new SqlParameter[] { ee_idParam(key) });
            }
            // Only the first row is returned; an empty result yields null, so callers must check
            // before reading fields.
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0];
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Column order here fixes the column order of rows from GetModelData and LoginModel; the
        /// list holds all sixteen columns, including ee_index, which Add and Update never write.
        /// </summary>
        public string GetAllColumn()
        {
            return "ee_id, ee_index, ee_name, ee_job, ee_phone, ee_email, ee_user, ee_pass, ee_note, ee_initials, ee_notAllowLogin, ee_bespeak, ee_role, ee_cdate, ee_udate, ee_mrid";
        }
        #endregion  Method

        /// <summary>
        /// 游标分页查询
        /// </summary>
        public DataTable CursorPageingQuery(string execSql, int pageindex, int pagesize, out int pageCount, out int recoredcount)
        {
            // Hands execSql, a complete statement, to the inherited CursorPageInfo on the default
            // connection; pageCount and recoredcount are filled by that method, and no transaction
            // is involved.
            return CursorPageInfo(WebConnection.ConnectionString, execSql, pageindex, pagesize, out pageCount, out recoredcount);
        }


        /// <summary>
        /// 分页查询
        /// </summary>
        public DataTable Pageing(string Column, string From, string Where, string Order, SqlParameter[] param, int pageStart, int pageEnd, out int count)
        {
            // The count query runs first. RowNumberPageingCount receives Where before From, while
            // RowNumberPaging receives From before Where, and the arguments follow each signature.
            count = RowNumberPageingCount(WebConnection.ConnectionString, Where, From, param);
            // A zero count returns a new DataTable with no columns and skips the page query, so
            // callers cannot rely on the result's schema when count is 0.
            if (count == 0)
            {
                return new DataTable();
            }
            return RowNumberPaging(WebConnection.ConnectionString, Column, From, Where, Order, param, pageStart, pageEnd);
        }

        /// <summary>
        /// 是否存在
        /// </summary>
        public bool isExist(string where, params SqlParameter[] param)
        {
            // Example with where "ee_role=@r": Select 1 Where Exists (Select 1 From
            // SOLLAZO_Employee WHERE ee_role=@r ). The outer SELECT yields a row only when a match
            // exists, so a null scalar means no match; an empty where tests whether the table
            // holds any row at all.
            var strSql = string.Format("Select 1 Where Exists (Select 1 From {0} {1} {2} )",
                    TableName, (where != string.Empty ? "WHERE" : string.Empty), where);
            if (SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, strSql, param) != null)
                return true;
            else return false;
        }

        /// <summary>
        /// 删除指定条件的数据,如果事务为空则走非事务处理
        /// 返回删除的行数
        /// </summary>
        public int DeleteWhere(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // An empty where drops the Where keyword and the statement deletes every row of the
            // table; the helper's affected-row count is returned unchanged.
            string strSql = string.Format("Delete From {0} {1} {2} ", TableName,
                     (@where != string.Empty ? "Where" : string.Empty), @where);
            int result = 0;

            if (tran != null)
            {
                result = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql, param);
            }
            else
            {
                result = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql, param);
            }
            return result;

        }

        /// <summary>
        /// 删除一个数据表,如果事务为空则走非事务处理
        /// 只返回是否成功
        /// </summary>
        public bool Delete(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // true when at least one row was deleted; a condition matching nothing gives false.
            if (DeleteWhere(where, tran, param) > 0)
                return true;
            else return false;
        }

        #region 其他

        public DataTable GetData(string Column, string From, string Where, string Order, SqlTransaction tran, params SqlParameter[] param)
        {
            // From is used as given instead of TableName, so it may name another table or a join.
            // Example: Column "ee_id,ee_name", From "SOLLAZO_Employee", Where "ee_role=@r", Order
            // "ee_index desc" gives Select ee_id,ee_name From SOLLAZO_Employee WHERE ee_role=@r
            // ORDER BY ee_index desc.
            var execsql = string.Format("Select {0} From {1} {2} {3} {4} {5}  ", Column, From, (Where != string.Empty ? "WHERE " : string.Empty), Where,
                 (Order != string.Empty ? "ORDER BY " : string.Empty), Order);
            DataTable dt = null;
            if (tran != null)
            {
                dt = SQLServerHelper.DataTable(tran, CommandType.Text, execsql, param);
            }
            else
            {
                dt = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, execsql, param);
            }
            return dt;
        }


        /// <summary>
        /// 获取指定列的值
        /// </summary>
        /// <param name="where">不带Where的条件表达式,如果为空返回第一条数据的第一行</param>
        public object GetScalar(string column, string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // The helper's scalar is the first column of the first row. Example: column "ee_name"
            // with where "ee_id=@ee_id" gives Select ee_name From SOLLAZO_Employee WHERE
            // ee_id=@ee_id.
            string strSql = string.Format("Select {0} From {1} {2} {3} ", column, TableName, (where != string.Empty ? "WHERE" : string.Empty), where);
            object result = null;
            if (tran != null)
            {
                result = SQLServerHelper.ExecuteScalar(tran, CommandType.Text, strSql, param);
            }
            else
            {
                result = SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, strSql, param);
            }
            return result;
        }

        /// <summary>
        ///  用户登录
        /// </summary>
        public DataRow LoginModel(string user, string pass)
        {
            // A row is found only when both ee_user and ee_pass equal the given values under the
            // database's comparison rules; the two parameters are built inline without
            // SourceColumn but use the same names as the column factories.
            var strSql = string.Format(@"Select {0} From SOLLAZO_Employee Where ee_user=@ee_user AND ee_pass=@ee_pass", GetAllColumn());
            SqlParameter userPara = new SqlParameter("@ee_user", SqlDbType.NVarChar); userPara.Value = user;
            SqlParameter passpara = new SqlParameter("@ee_pass", SqlDbType.NVarChar); passpara.Value = pass;
            return SQLServerHelper.DataRow(WebConnection.ConnectionString, CommandType.Text, strSql,userPara, passpara);
        }

        public DataTable GetAutoComplete(string query)
        {
            // Prefix match on initials or name: query "Li" becomes the pattern 'Li%'. Because the
            // query text sits inside a LIKE pattern, any % or _ it contains also acts as a
            // wildcard.
            var strSql = "Select ee_id,ee_name From SOLLAZO_Employee Where ee_initials like @query + '%' OR  ee_name like @query + '%'";
            // A null query becomes an empty string, giving the pattern '%', which matches every
            // row whose initials or name is not NULL.
            SqlParameter queryParam = new SqlParameter("@query", SqlDbType.NVarChar); queryParam.Value = (object)query ?? string.Empty;
            DataTable dt = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql, queryParam);
            return dt;
        }

        /// <summary>
        /// 查询所有用户根据部门
        /// </summary>
        /// <param name="did">部门ID集合</param>
        /// <param name="initials">缩写</param>
        /// <param name="pageStartIndex">开始索引</param>
        /// <param name="pageEndIndex">结束索引</param>
        /// <param name="count">out 总记录数</param>
        /// <param name="notDidAll"> default false 不需要查询全部,如果did为空,则不去拼接查语句 </param>
        /// <returns></returns>
        public DataTable PageData(Guid[] did, string initials, string name, string phone, string email, int pageStartIndex, int pageEndIndex, bool notDidAll, out int count)
        {
            SqlParameter sqlname = null, sqlphone = null, sqlemail = null, sqlinitials = null;
            StringBuilder subwhere = new StringBuilder();
            // No department ids: unless notDidAll is set, the method returns count 0 and an empty
            // table without touching the database; with notDidAll set it skips the department
            // filter and pages over all employees.
            if (did == null || did.Length == 0)
            {
                if (!notDidAll) { count = 0; return new DataTable(); }
            }
            else
            {
                StringBuilder sqlid = new StringBuilder();
                // Each id goes into the SQL text as a quoted literal in Guid's default string
                // form, so two ids give ed_did in ('<id1>','<id2>'). The list is non-empty in this
                // branch, so the trailing-comma removal below always has a comma to drop.
                foreach (var item in did)
                {
                    sqlid.Append('\'');
                    sqlid.Append(item);
                    sqlid.Append('\'');
                    sqlid.Append(',');
                }
                string str = sqlid.Length > 0 ? sqlid.Remove(sqlid.Length - 1, 1).ToString() : string.Empty;
                subwhere.Append(string.Format("ed_did in ({0})", str));
            }

            if (!string.IsNullOrEmpty(name))
            {
                sqlname = new SqlParameter("@ee_name", SqlDbType.NVarChar);
                sqlname.Value = name;
                // Filters compare with exact equality and are joined with AND, which is added only
                // when subwhere already holds a condition. Example with no did, notDidAll set,
                // name "Ann" and phone "123": the condition reads ee_name=@ee_name AND
                // ee_phone=@ee_phone.
                subwhere.Append(string.Format(" {0} ee_name=@ee_name", (subwhere.Length > 0 ? "AND" : string.Empty)));
            }
            if (!string.IsNullOrEmpty(phone))
            {
                sqlphone = new SqlParameter("@ee_phone", SqlDbType.NVarChar);
                sqlphone.Value = phone;
                subwhere.Append(string.Format(" {0} ee_phone=@ee_phone", (subwhere.Length > 0 ? "AND" : string.Empty)));
            }
            if (!string.IsNullOrEmpty(email))
            {
                sqlemail = new SqlParameter("@ee_email", SqlDbType.NVarChar);
                sqlemail.Value = email;
                subwhere.Append(string.Format(" {0} ee_email=@ee_email", (subwhere.Length > 0 ? "AND" : string.Empty)));
            }
             if (!string.IsNullOrEmpty(initials))
            {
                // The initials parameter is named @initials, not @ee_initials as in the column
                // factory, and the condition text uses the same name.
                sqlinitials = new SqlParameter("@initials", SqlDbType.NVarChar);
                sqlinitials.Value = initials;
                subwhere.Append(string.Format(" {0} ee_initials=@initials", (subwhere.Length > 0 ? "AND" : string.Empty)));
            }

            //按restriction条件查询总记录数
            string totalsql = string.Format(@"
                            SELECT COUNT(*) FROM (SELECT ee_index
                            FROM SOLLAZO_Employee LEFT OUTER JOIN SOLLAZO_Employee_Department ON ee_id = ed_eid
                            {0} {1}
                            GROUP BY ee_index) AS T", subwhere.Length > 0 ? "WHERE" : string.Empty, subwhere);
            //返回记录总数,用于计算总页数, 记录数
            count = Convert.ToInt32(SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, totalsql,sqlname,sqlphone,sqlemail,sqlinitials));

            // The outer join can give one row per department link, so grouping by the selected
            // columns collapses each employee to one row before row_number numbers the rows from 1
            // by ee_index descending. BETWEEN is inclusive: start 11 and end 20 return rows 11 to
            // 20, the second page of ten. The count query above groups by ee_index to count
            // employees the same way.
            string datasql = string.Format(@"SELECT *
                        FROM 
                        (
                            SELECT row_number() OVER(ORDER BY ee_index desc) AS  rownum,ee_id,ee_name,ee_job,ee_phone,ee_email,ee_notAllowLogin,ee_bespeak,ee_udate
                            FROM SOLLAZO_Employee LEFT OUTER JOIN SOLLAZO_Employee_Department ON ee_id = ed_eid
                            {2} {3}
                            GROUP BY ee_id,ee_index,ee_name,ee_job,ee_phone,ee_email,ee_notAllowLogin,ee_bespeak,ee_udate
                        )
                        AS A WHERE A.rownum BETWEEN {0} AND {1} ", pageStartIndex, pageEndIndex, subwhere.Length > 0 ? " WHERE " : string.Empty, subwhere.ToString());

            // Receives the same four parameters as the count query; filters that were not given
            // stay null and are passed as null entries.
            DataTable dt = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, datasql, sqlname, sqlphone, sqlemail, sqlinitials);
            return dt;


        }

        /// <summary>
        /// 查询用户名是否已经存在
        /// </summary>
        /// <param name="ee_user">要添加用户的用户</param>
        /// <returns></returns>
        public bool isExistUser(string ee_user)
        {
            // true when at least one row already has this ee_user.
            var eeuser = "Select Count(*) From SOLLAZO_Employee Where ee_user=@ee_user ";
            SqlParameter sqlParam = new SqlParameter("@ee_user", SqlDbType.NVarChar); sqlParam.Value = ee_user;
            return Convert.ToInt32(SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, eeuser, sqlParam)) > 0 ? true : false;
        }

        /// <summary>
        /// 查询用户名是否已经被其他用户使用
        /// </summary>
        /// <param name="ee_user">要添加用户的用户</param>
        ///<param name="key">需要修改该用户的ID</param>
        /// <returns></returns>
        public bool isExistUser(string ee_user, Guid key)
        {
            // The row with the given key is excluded, so an employee keeping their own user name
            // is not reported as taken.
            var eeuser = "Select Count(*) From SOLLAZO_Employee Where ee_user=@ee_user AND ee_id<>@ee_id ";
            SqlParameter sqlParam1 = new SqlParameter("@ee_user", SqlDbType.NVarChar); sqlParam1.Value = ee_user;
            SqlParameter sqlParam2 = new SqlParameter("@ee_id", SqlDbType.UniqueIdentifier); sqlParam2.Value = key;
            return Convert.ToInt32(SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, eeuser, sqlParam1, sqlParam2)) > 0 ? true : false;
        }

        /// <summary>
        /// 根据员工GUID,查询员工联系方式
        /// </summary>
        /// <param name="empList">员工集合</param>
        /// <returns>有员工联系方式的表</returns>
        public DataTable GetKeyPhoneList(Guid[] empList)
        {
            // A null or empty list returns a new DataTable with no columns and runs no query.
            if (empList == null || empList.Length == 0) return new DataTable();
            string ids = string.Empty;
            StringBuilder sql = new StringBuilder();
            foreach (var item in empList)
            {
                sql.Append('\'');
                sql.Append(item);
                sql.Append('\'');
                sql.Append(',');
            }
            // Drops the comma after the last quoted id; the builder is then cleared and reused for
            // the statement. Example with two ids: '<id1>','<id2>'.
            ids = sql.Remove(sql.Length - 1, 1).ToString();
            sql.Clear();
            // Only ee_phone and ee_email are selected, with no ee_id and no ORDER BY, so rows
            // follow no set order; because IN matches each employee once, an id repeated in
            // empList does not add rows.
            sql.Append(string.Format("Select ee_phone,ee_email " +
                                " From SOLLAZO_Employee Where ee_id in({0}) ", ids));
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sql.ToString());
        }

        #endregion
        #endregion  BasicMethod
    }
}
