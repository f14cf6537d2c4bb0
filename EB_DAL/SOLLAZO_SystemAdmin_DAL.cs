/*
 * Reads and writes rows of the SOLLAZO_SystemAdmin table by building SQL text at run time and
 * running it through SQLServerHelper. Column-name constants and their matching parameter factories
 * feed Add and Update, which include only the model fields flagged as assigned, so a partly filled
 * model writes only the columns set on it. Most methods take an optional SqlTransaction: when one
 * is given, the statement runs inside it; otherwise it runs on a connection opened from
 * WebConnection.ConnectionString. Generic helpers take column, where and order strings, fixed
 * queries handle login, user-name and phone checks, and paging goes to methods inherited from
 * SqlPagingHandler.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;
using TorleNo;
using Microsoft.SqlServer.Server;
using EldaTor;
namespace EB_DAL
{
    /// <summary>
    /// 数据访问类:SOLLAZO_SystemAdmin
    /// </summary>
    public class SOLLAZO_SystemAdmin_DAL : SqlPagingHandler
    {
        public SOLLAZO_SystemAdmin_DAL()
        { }
        #region BasicMethod

        #region DataModel
        /// <summary>
        /// 表名
        /// </summary>
        public static string TableName = "SOLLAZO_SystemAdmin";
        /// <summary>
        /// Column names, used both as SQL identifiers and, with an '@' prefix, as parameter names.
        /// Add builds its VALUES placeholders as '@' plus these names, so each constant must stay
        /// equal to the name used in its parameter factory below, or the placeholder will not find
        /// its parameter.
        /// </summary>
        public const string sa_id = "sa_id";
        public const string sa_index = "sa_index";
        public const string sa_user = "sa_user";
        public const string sa_pass = "sa_pass";
        public const string sa_name = "sa_name";
        public const string sa_note = "sa_note";
        public const string sa_question = "sa_question";
        public const string sa_answer = "sa_answer";
        public const string sa_phone = "sa_phone";
        public const string sa_cdate = "sa_cdate";
        public const string sa_udate = "sa_udate"; 
        /// <summary>
        /// 字段构造函数
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
   		public SqlParameter sa_idParam(object value)
        {
            // Each factory pairs a fixed parameter name and SqlDbType with the column constant as
            // SourceColumn. The value may be DBNull.Value, which Add and Update pass when a model
            // field is flagged as null.
            return new SqlParameter("@sa_id", SqlDbType.UniqueIdentifier) { SourceColumn = sa_id, Value = value };
        }
        /// <summary>
        /// 字段构造函数
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
   		public SqlParameter sa_indexParam(object value)
        {
            return new SqlParameter("@sa_index", SqlDbType.Int) { SourceColumn = sa_index, Value = value };
        }
        /// <summary>
        /// 字段构造函数
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
   		public SqlParameter sa_userParam(object value)
        {
            return new SqlParameter("@sa_user", SqlDbType.NVarChar) { SourceColumn = sa_user, Value = value };
        }
        /// <summary>
        /// 字段构造函数
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
   		public SqlParameter sa_passParam(object value)
        {
            return new SqlParameter("@sa_pass", SqlDbType.NVarChar) { SourceColumn = sa_pass, Value = value };
        }
        /// <summary>
        /// 字段构造函数
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
   		public SqlParameter sa_nameParam(object value)
        {
            return new SqlParameter("@sa_name", SqlDbType.NVarChar) { SourceColumn = sa_name, Value = value };
        }
        /// <summary>
        /// 字段构造函数
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
   		public SqlParameter sa_noteParam(object value)
        {
            return new SqlParameter("@sa_note", SqlDbType.NVarChar) { SourceColumn = sa_note, Value = value };
        }
        /// <summary>
        /// 字段构造函数
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
   		public SqlParameter sa_questionParam(object value)
        {
            return new SqlParameter("@sa_question", SqlDbType.NVarChar) { SourceColumn = sa_question, Value = value };
        }
        /// <summary>
        /// 字段构造函数
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
   		public SqlParameter sa_answerParam(object value)
        {
            return new SqlParameter("@sa_answer", SqlDbType.NVarChar) { SourceColumn = sa_answer, Value = value };
        }
        /// <summary>
        /// 字段构造函数
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
   		public SqlParameter sa_phoneParam(object value)
        {
            return new SqlParameter("@sa_phone", SqlDbType.NVarChar) { SourceColumn = sa_phone, Value = value };
        }
        /// <summary>
        /// 字段构造函数
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
   		public SqlParameter sa_cdateParam(object value)
        {
            return new SqlParameter("@sa_cdate", SqlDbType.DateTime) { SourceColumn = sa_cdate, Value = value };
        }
        /// <summary>
        /// 字段构造函数
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
   		public SqlParameter sa_udateParam(object value)
        {
            return new SqlParameter("@sa_udate", SqlDbType.DateTime) { SourceColumn = sa_udate, Value = value };
        }
        #endregion  BasicMethod
        #region Basic Utities Method

        #region Basic Add Mothed
        /// <summary>
        /// Inserts one row holding only the model's assigned fields and returns true when at least
        /// one row is affected. Columns and parameters are collected together, so the n-th column
        /// name lines up with the n-th placeholder and parameter. sa_index has no branch here, so
        /// an insert never supplies it.
        /// </summary>
        public bool Add(SOLLAZO_SystemAdmin_Model model, SqlTransaction tran)
        {
            List<SqlParameter> Params = new List<SqlParameter>();
            List<string> Colmns = new List<string>();

            if (model.IsAssignment_sa_id)
            {
                Colmns.Add(sa_id);
                // The (object) cast gives both arms of the conditional a common type, so a typed
                // field and DBNull.Value can share one expression. A field flagged as null is
                // written as SQL NULL instead of its CLR value.
                Params.Add(sa_idParam(model.DBNull_sa_id ? DBNull.Value : (object)model.sa_id));
            }
            if (model.IsAssignment_sa_user)
            {
                Colmns.Add(sa_user);
                Params.Add(sa_userParam(model.DBNull_sa_user ? DBNull.Value : (object)model.sa_user));
            }
            if (model.IsAssignment_sa_pass)
            {
                Colmns.Add(sa_pass);
                Params.Add(sa_passParam(model.DBNull_sa_pass ? DBNull.Value : (object)model.sa_pass));
            }
            if (model.IsAssignment_sa_name)
            {
                Colmns.Add(sa_name);
                Params.Add(sa_nameParam(model.DBNull_sa_name ? DBNull.Value : (object)model.sa_name));
            }
            if (model.IsAssignment_sa_note)
            {
                Colmns.Add(sa_note);
                Params.Add(sa_noteParam(model.DBNull_sa_note ? DBNull.Value : (object)model.sa_note));
            }
            if (model.IsAssignment_sa_question)
            {
                Colmns.Add(sa_question);
                Params.Add(sa_questionParam(model.DBNull_sa_question ? DBNull.Value : (object)model.sa_question));
            }
            if (model.IsAssignment_sa_answer)
            {
                Colmns.Add(sa_answer);
                Params.Add(sa_answerParam(model.DBNull_sa_answer ? DBNull.Value : (object)model.sa_answer));
            }
            if (model.IsAssignment_sa_phone)
            {
                Colmns.Add(sa_phone);
                Params.Add(sa_phoneParam(model.DBNull_sa_phone ? DBNull.Value : (object)model.sa_phone));
            }
            if (model.IsAssignment_sa_cdate)
            {
                Colmns.Add(sa_cdate);
                Params.Add(sa_cdateParam(model.DBNull_sa_cdate ? DBNull.Value : (object)model.sa_cdate));
            }
            if (model.IsAssignment_sa_udate)
            {
                Colmns.Add(sa_udate);
                Params.Add(sa_udateParam(model.DBNull_sa_udate ? DBNull.Value : (object)model.sa_udate));
            }

            // With only sa_id and sa_user assigned, this produces INSERT INTO
            // SOLLAZO_SystemAdmin(sa_id,sa_user) VALUES (@sa_id,@sa_user).
            StringBuilder SQL = new StringBuilder();
            SQL.Append("INSERT INTO ");
            SQL.Append(TableName);
            SQL.Append('(');
            SQL.Append(string.Join(",", Colmns.ToArray()));
            SQL.Append(") VALUES (");
            foreach (string name in Colmns)
            {
                SQL.Append('@');
                SQL.Append(name);
                SQL.Append(",");
            }
            // Drops the comma left after the last placeholder, before the closing parenthesis is
            // added.
            SQL.Remove(SQL.Length - 1, 1);
            SQL.Append(')');

            int count = 0;
            // With a transaction, the insert joins the caller's unit of work and commits or rolls
            // back with it. Without one, it runs on its own connection.
            if (tran != null)
            {
                count = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, SQL.ToString(), Params.ToArray());
            }
            else
            {
                count = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, SQL.ToString(), Params.ToArray());
            }

            // count is the affected-row figure returned by the helper; zero means nothing was
            // inserted.
            if (count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }




        #endregion

        #region Basic Update Method

        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public bool Update(SOLLAZO_SystemAdmin_Model model, SqlTransaction tran)
        {
            List<SqlParameter> Parms = new List<SqlParameter>();

            StringBuilder SQL = new StringBuilder();
            // The SET list is built from the same assigned-field flags as Add, with each item
            // ending in a comma. sa_id is never set here because it picks out the row to change.
            SQL.Append(string.Format("Update {0} Set ", TableName));

            if (model.IsAssignment_sa_user)
            {
                // The column constant serves as both the column and the parameter name, giving for
                // example sa_user = @sa_user, in the SET list.
                SQL.Append(string.Format("{0} = @{0},", sa_user));
                Parms.Add(sa_userParam(model.DBNull_sa_user ? DBNull.Value : (object)model.sa_user));
            }
            if (model.IsAssignment_sa_pass)
            {
                SQL.Append(string.Format("{0} = @{0},", sa_pass));
                Parms.Add(sa_passParam(model.DBNull_sa_pass ? DBNull.Value : (object)model.sa_pass));
            }
            if (model.IsAssignment_sa_name)
            {
                SQL.Append(string.Format("{0} = @{0},", sa_name));
                Parms.Add(sa_nameParam(model.DBNull_sa_name ? DBNull.Value : (object)model.sa_name));
            }
            if (model.IsAssignment_sa_note)
            {
                SQL.Append(string.Format("{0} = @{0},", sa_note));
                Parms.Add(sa_noteParam(model.DBNull_sa_note ? DBNull.Value : (object)model.sa_note));
            }
            if (model.IsAssignment_sa_question)
            {
                SQL.Append(string.Format("{0} = @{0},", sa_question));
                Parms.Add(sa_questionParam(model.DBNull_sa_question ? DBNull.Value : (object)model.sa_question));
            }
            if (model.IsAssignment_sa_answer)
            {
                SQL.Append(string.Format("{0} = @{0},", sa_answer));
                Parms.Add(sa_answerParam(model.DBNull_sa_answer ? DBNull.Value : (object)model.sa_answer));
            }
            if (model.IsAssignment_sa_phone)
            {
                SQL.Append(string.Format("{0} = @{0},", sa_phone));
                Parms.Add(sa_phoneParam(model.DBNull_sa_phone ? DBNull.Value : (object)model.sa_phone));
            }
            if (model.IsAssignment_sa_cdate)
            {
                SQL.Append(string.Format("{0} = @{0},", sa_cdate));
                Parms.Add(sa_cdateParam(model.DBNull_sa_cdate ? DBNull.Value : (object)model.sa_cdate));
            }
            if (model.IsAssignment_sa_udate)
            {
                SQL.Append(string.Format("{0} = @{0},", sa_udate));
                Parms.Add(sa_udateParam(model.DBNull_sa_udate ? DBNull.Value : (object)model.sa_udate));
            }
            // Removes the trailing comma of the last SET item. With two assigned fields the
            // statement becomes Update SOLLAZO_SystemAdmin Set sa_user = @sa_user,sa_pass =
            // @sa_pass, followed by the WHERE clause.
            SQL = SQL.Length > 0 ? SQL.Remove(SQL.Length - 1, 1) : SQL;
            // Only the row whose sa_id equals the model's sa_id is changed. The key is read from
            // the model whether or not it is flagged as assigned, and the method returns false
            // when no row has that id.
            SQL.Append(" Where sa_id=@sa_id  ");
                Parms.Add(sa_idParam(model.sa_id));
            int count = 0;
            if (tran != null)
            {
                count = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, SQL.ToString(), Parms.ToArray());
            }
            else
            {
                count = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, SQL.ToString(), Parms.ToArray());
            }

            if (count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion

        #region Basic Query Method

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public DataRow GetModelData(Guid key, SqlTransaction tran)
        {
            // Selects every column listed by GetAllColumn for the single key value.
            StringBuilder SQL = new StringBuilder();
            SQL.Append("Select ");
            SQL.Append(GetAllColumn());
            SQL.Append(string.Format(" From {0} ", TableName));
            SQL.Append(string.Format(" Where {0}=@{0} ", sa_id));

            DataTable dt = null;
            // When a transaction is given, the read runs inside it, so changes already made
            // through that transaction are visible.
            if (tran == null)
            {
                dt = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, SQL.ToString(), sa_idParam(key));
            }
            else
            {
                dt = SQLServerHelper.DataTable(tran, CommandType.Text, SQL.ToString(), sa_idParam(key));
            }

            // Only the first returned row is used. When the key matches nothing the method returns
            // null instead of an empty row, so callers must check for null.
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
        /// 得到所有的列
        /// </summary>
        /// <returns></returns>
        public string GetAllColumn()
        {
            // A fixed list in table order. GetModelData, LoginModel and GetPhoneModel all select
            // through it, so it must be kept in step with the column constants when columns
            // change.
            return "sa_id, sa_index, sa_user, sa_pass, sa_name, sa_note, sa_question, sa_answer, sa_phone, sa_cdate, sa_udate";
        }

        /// <summary>
        /// 分页方法
        /// </summary>
        /// <param name="execSql"></param>
        /// <param name="pageindex"></param>
        /// <param name="pagesize"></param>
        /// <param name="pageCount"></param>
        /// <returns></returns>
        public DataTable CursorPageingQuery(string execSql, int pageindex, int pagesize, out int pageCount, out int recoredcount)
        {
            // Passes the caller's SQL text straight to the inherited CursorPageInfo on the web
            // connection; it takes no transaction. pageCount and recoredcount are filled by that
            // method.
            return CursorPageInfo(WebConnection.ConnectionString, execSql, pageindex, pagesize, out pageCount, out recoredcount);
        }

        /// <summary>
        /// 分页方法
        /// </summary>
        public DataTable Pageing(string Column, string From, string Where, string Order, SqlParameter[] param, int pageStart, int pageEnd, out int count)
        {
            // Gets the total matching row count first, through the inherited helper, using the
            // same Where, From and parameters as the page query.
            count = RowNumberPageingCount(WebConnection.ConnectionString, Where, From, param);

            // When nothing matches, an empty DataTable with no columns is returned and the page
            // query is not run. Callers should not rely on column names in the result in that
            // case.
            if (count == 0)
            {
                return new DataTable();
            }
            return RowNumberPaging(WebConnection.ConnectionString, Column, From, Where, Order, param, pageStart, pageEnd);
        }


        #endregion
        #region ExsitData
        /// <summary>
        /// 表中是否存在数据
        /// </summary>        
        public bool isExist(string where, params SqlParameter[] param)
        {

            // The outer SELECT yields a row only when the inner query finds a match, so the scalar
            // is 1 for a match and null otherwise. An empty where string drops the WHERE keyword,
            // and the check then asks whether the table holds any row at all.
            string strSql = string.Format("Select 1 Where Exists (Select 1 From {0} {1} {2} )", TableName, where != string.Empty ? "WHERE" : string.Empty, where);

            object obj = SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), param);
            if (obj != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        #endregion
        }
        #region Public Utities Method

        #region Delete
        /// <summary>
        /// 根据条件删除多条记录
        /// </summary>
        /// <param name="where"></param>
        /// <param name="tran"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public int DeleteWhere(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // The WHERE keyword is added only when the condition is non-empty. An empty where
            // string therefore gives Delete From SOLLAZO_SystemAdmin with no filter, which removes
            // every row. The return value is the number of rows deleted.
            string strSql = string.Format("Delete From {0} {1} {2} ", SOLLAZO_SystemAdmin_DAL.TableName, where != string.Empty ? "Where" : string.Empty, where);
            int result = 0;
            if (tran != null)
            {
                result = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql.ToString(), param);
            }
            else
            {
                result = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), param);
            }
            return result;
        }

        /// <summary>
        /// 根据条件删除多条记录
        /// </summary>
        /// <param name="where"></param>
        /// <param name="tran"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public bool Delete(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // Returns true when the delete removed at least one row, and false when the condition
            // matched nothing.
            if (DeleteWhere(where, tran, param) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region GetScalar
        /// <summary>
        /// 得到一个Scalar
        /// </summary>
        public object GetScalar(string column, string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // column and where are placed into the statement text as given. For example, column
            // "Count(*)" with where "sa_user=@u" gives Select Count(*) From SOLLAZO_SystemAdmin
            // WHERE sa_user=@u. The result is the scalar value the helper returns.
            string strSql = string.Format("Select {0} From {1} {2} {3} ", column, SOLLAZO_SystemAdmin_DAL.TableName, where != string.Empty ? "WHERE" : string.Empty, where);

            object result = null;

            if (tran != null)
            {
                result = SQLServerHelper.ExecuteScalar(tran, CommandType.Text, strSql.ToString(), param);
            }
            else
            {
                result = SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), param);
            }
            return result;
        }
        #endregion


        #region GetData
        /// <summary>
        /// 根据条件得到DataTable
        /// </summary>        
        /// <returns>DataTable</returns>
        public DataTable GetData(string Column, string From, string Where, string Order, SqlTransaction tran, params SqlParameter[] param)
        {

            // Unlike the other helpers, the FROM source comes from the caller, so other tables or
            // joins can be read. Keywords are added only for non-empty parts: Column "sa_id,
            // sa_name", From TableName, Where "sa_user=@u" and Order "sa_cdate desc" give Select
            // sa_id, sa_name From SOLLAZO_SystemAdmin WHERE sa_user=@u ORDER BY sa_cdate desc.
            string strSql = string.Format("Select {0} From {1} {2} {3} {4} {5}  ", Column, From, Where != string.Empty ? "WHERE " : string.Empty, Where, Order != string.Empty ? "ORDER BY " : string.Empty, Order);
            DataTable result = null;

            if (tran != null)
            {
                result = SQLServerHelper.DataTable(tran, CommandType.Text, strSql.ToString(), param);
            }
            else
            {
                result = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), param);
            }

            return result;
        }
        #endregion

        #endregion

        //扩展开始…………………………………………

    #region 登录
        /// <summary>
        /// 根据条件得到DataRow
        /// </summary>
        /// <param name="user">By sa_user</param>
        /// <param name="pass">By sa_pass</param>
        /// <returns>DataRow</returns>
        public DataRow LoginModel(string user, string pass)
        {
            // A row matches only when both sa_user and sa_pass equal the given strings under SQL
            // Server's comparison rules for those columns. The pass string is sent as given, so it
            // must already be in whatever form sa_pass stores.
            string strSql = string.Format("Select {0} From SOLLAZO_SystemAdmin Where sa_user=@sa_user And sa_pass=@sa_pass", GetAllColumn());
            SqlParameter username = new SqlParameter("@sa_user", SqlDbType.NVarChar);
            username.Value = user;
            SqlParameter password = new SqlParameter("@sa_pass", SqlDbType.NVarChar);
            password.Value = pass;
            DataRow result = SQLServerHelper.DataRow(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(),username,password);
            return result;
        }
    #endregion

    #region 用户名是否存在

        /// <summary>
        /// 用户名是否存在
        /// </summary>
        /// <param name="user"></param>
        /// <param name="id"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public bool isExistUser(string user, Guid id, SqlTransaction tran)
        {
            // Counts rows with this name other than the row with the given id, so a record keeping
            // its own name is not counted against itself. Any count above zero means the name is
            // taken.
            string sql = "Select Count(*) From SOLLAZO_SystemAdmin Where sa_user=@user AND sa_id<>@id ";
            SqlParameter _user = new SqlParameter("@user", SqlDbType.NVarChar);
            _user.Value = user;
            SqlParameter _id = new SqlParameter("@id", SqlDbType.UniqueIdentifier);
            _id.Value = id;
            // This overload always goes through the transaction form of ExecuteScalar; it has no
            // connection-string branch like the other methods.
            int result = Convert.ToInt32(SQLServerHelper.ExecuteScalar(tran, CommandType.Text, sql, _user, _id));
            if (result <= 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 用户名是否存在
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public bool isExistUser(string user)
        {
            // Counts every row with this name regardless of id, so the caller's own row is also
            // counted. A count of one or more returns true.
            string sql = "Select Count(*) From SOLLAZO_SystemAdmin Where sa_user=@user ";
            SqlParameter _user = new SqlParameter("@user", SqlDbType.NVarChar);
            _user.Value = user;
            int result = Convert.ToInt32(SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, sql, _user));
            if (result <= 0)
            {
                return false;
            }
            return true;
        }
    #endregion

    #region 电话验证

        public bool isExistPhone(string telePhone)
        {
            // Counts rows with this phone value across the whole table, with no row excluded. A
            // count of one or more returns true.
            string sql = "Select Count(*) From SOLLAZO_SystemAdmin Where sa_phone=@sa_phone ";
            SqlParameter _Phone = new SqlParameter("@sa_phone", SqlDbType.NVarChar);
            _Phone.Value = telePhone;
            int result = Convert.ToInt32(SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, sql, _Phone));
            if (result <= 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 根据条件得到DataRow
        /// </summary>
        /// <param name="phone">By sa_phone</param>
        /// <returns>DataRow</returns>
        public DataRow GetPhoneModel(string phone)
        {
            // Selects all columns for a row whose sa_phone equals phone and returns the DataRow
            // the helper gives back. isExistPhone runs the matching count check on the same
            // column.
            string strSql = string.Format("Select {0} From SOLLAZO_SystemAdmin Where sa_phone=@sa_phone", GetAllColumn());
            SqlParameter _phone = new SqlParameter("@sa_phone", SqlDbType.NVarChar);
            _phone.Value = phone;
            DataRow result = SQLServerHelper.DataRow(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), _phone);
            return result;
        }

    #endregion



        #endregion

        #endregion

    }
}
