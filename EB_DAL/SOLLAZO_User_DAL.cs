/*
 * Reads and writes rows of the SOLLAZO_User table through SQLServerHelper, building SQL text at
 * run time and passing values as typed SqlParameter objects. The column-name constants feed both
 * the SQL text and the parameter factories, so Add and Update can emit @column placeholders that
 * line up with the parameters they create. Add and Update take only fields whose IsAssignment_
 * flag is set and send DBNull.Value where the DBNull_ flag is set. Methods given a non-null
 * SqlTransaction run inside it; otherwise they use WebConnection.ConnectionString, which the
 * search, login and option queries always use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using TorleNo;
using EldaTor;
namespace EB_DAL
{
    ///<summary>
    ///资料层：SOLLAZO_User
    ///</summary>
    public class SOLLAZO_User_DAL:SqlPagingHandler
    {
        public SOLLAZO_User_DAL() {}
        /// <summary>
        /// Column names of the table; each is written as-is into SQL text and, prefixed with @,
        /// becomes the parameter name, so renaming one changes both.
        /// </summary>
        public const string u_id = "u_id";
        public const string u_index = "u_index";
        public const string u_user = "u_user";
        public const string u_pass = "u_pass";
        public const string u_name = "u_name";
        public const string u_phone = "u_phone";
        public const string u_sex = "u_sex";
        public const string u_note = "u_note";
        public const string u_islogin = "u_islogin";
        public const string u_cdate = "u_cdate";
        public const string u_udate = "u_udate";
        /// <summary>
        /// Read by Add, Update, GetModelData, isExist, DeleteWhere and GetScalar; isExistUser,
        /// LoginModel, GetAutoComplete, GetQuery and GetOptions write the table name into their SQL
        /// directly and do not read this field.
        /// </summary>
        public static string TableName = "SOLLAZO_User";
        /// <summary>
        /// Each factory names its parameter '@' plus the matching column constant and sets
        /// SourceColumn to that column; Add builds its VALUES placeholders from column names alone,
        /// so a parameter name that differs from its constant would leave a placeholder with no
        /// value bound.
        /// </summary>
        public SqlParameter u_idParam(object value)
        {
            return new SqlParameter("@u_id", SqlDbType.UniqueIdentifier) { SourceColumn = u_id, Value= value };
        }
        public SqlParameter u_indexParam(object value)
        {
            return new SqlParameter("@u_index", SqlDbType.Int) { SourceColumn = u_index, Value= value };
        }
        public SqlParameter u_userParam(object value)
        {
            return new SqlParameter("@u_user", SqlDbType.NVarChar) { SourceColumn = u_user, Value= value };
        }
        public SqlParameter u_passParam(object value)
        {
            return new SqlParameter("@u_pass", SqlDbType.NVarChar) { SourceColumn = u_pass, Value= value };
        }
        public SqlParameter u_nameParam(object value)
        {
            return new SqlParameter("@u_name", SqlDbType.NVarChar) { SourceColumn = u_name, Value= value };
        }
        public SqlParameter u_phoneParam(object value)
        {
            return new SqlParameter("@u_phone", SqlDbType.NVarChar) { SourceColumn = u_phone, Value= value };
        }
        public SqlParameter u_sexParam(object value)
        {
            return new SqlParameter("@u_sex", SqlDbType.NVarChar) { SourceColumn = u_sex, Value= value };
        }
        public SqlParameter u_noteParam(object value)
        {
            return new SqlParameter("@u_note", SqlDbType.NVarChar) { SourceColumn = u_note, Value= value };
        }
        public SqlParameter u_isloginParam(object value)
        {
            // u_islogin is sent as Bit, so a bool value is stored as 0 or 1.
            return new SqlParameter("@u_islogin", SqlDbType.Bit) { SourceColumn = u_islogin, Value= value };
        }
        public SqlParameter u_cdateParam(object value)
        {
            return new SqlParameter("@u_cdate", SqlDbType.DateTime) { SourceColumn = u_cdate, Value= value };
        }
        public SqlParameter u_udateParam(object value)
        {
            return new SqlParameter("@u_udate", SqlDbType.DateTime) { SourceColumn = u_udate, Value= value };
        }
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="model">资料对象</param>
        /// <param name="tran">Transaction物件(null则使用连接池)</param>
        public bool Add(SOLLAZO_User_Model model, SqlTransaction tran)
        {
            // Columns and parameters are appended in step, one pair per assigned field, so
            // position i in columns matches position i in params_sp; u_index is never considered
            // here or in Update, so this class never writes that column.
            List<SqlParameter> params_sp = new List<SqlParameter>();
            List<string> columns = new List<string>();
            // A field assigned with its DBNull_ flag set is inserted as SQL NULL, while an
            // unassigned field is left out of the statement entirely.
            if(model.IsAssignment_u_id)
            {
                columns.Add(u_id);
                params_sp.Add(u_idParam(model.DBNull_u_id ? DBNull.Value : (object)model.u_id));
            }
            if(model.IsAssignment_u_user)
            {
                columns.Add(u_user);
                params_sp.Add(u_userParam(model.DBNull_u_user ? DBNull.Value : (object)model.u_user));
            }
            if(model.IsAssignment_u_pass)
            {
                columns.Add(u_pass);
                params_sp.Add(u_passParam(model.DBNull_u_pass ? DBNull.Value : (object)model.u_pass));
            }
            if(model.IsAssignment_u_name)
            {
                columns.Add(u_name);
                params_sp.Add(u_nameParam(model.DBNull_u_name ? DBNull.Value : (object)model.u_name));
            }
            if(model.IsAssignment_u_phone)
            {
                columns.Add(u_phone);
                params_sp.Add(u_phoneParam(model.DBNull_u_phone ? DBNull.Value : (object)model.u_phone));
            }
            if(model.IsAssignment_u_sex)
            {
                columns.Add(u_sex);
                params_sp.Add(u_sexParam(model.DBNull_u_sex ? DBNull.Value : (object)model.u_sex));
            }
            if(model.IsAssignment_u_note)
            {
                columns.Add(u_note);
                params_sp.Add(u_noteParam(model.DBNull_u_note ? DBNull.Value : (object)model.u_note));
            }
            if(model.IsAssignment_u_islogin)
            {
                columns.Add(u_islogin);
                params_sp.Add(u_isloginParam(model.DBNull_u_islogin ? DBNull.Value : (object)model.u_islogin));
            }
            if(model.IsAssignment_u_cdate)
            {
                columns.Add(u_cdate);
                params_sp.Add(u_cdateParam(model.DBNull_u_cdate ? DBNull.Value : (object)model.u_cdate));
            }
            if(model.IsAssignment_u_udate)
            {
                columns.Add(u_udate);
                params_sp.Add(u_udateParam(model.DBNull_u_udate ? DBNull.Value : (object)model.u_udate));
            }
            StringBuilder sql = new StringBuilder();
            sql.Append("INSERT INTO ");
            sql.Append(TableName);
            sql.Append('(');
            sql.Append(string.Join(",",columns.ToArray()));
            sql.Append(") VALUES (");
            // Placeholders reuse the column names; with only u_user and u_name assigned the text
            // becomes INSERT INTO SOLLAZO_User(u_user,u_name) VALUES (@u_user,@u_name).
            foreach(string p in columns)
            {
                sql.Append('@'); sql.Append(p); sql.Append(",");
            }
            // Drops the comma left after the last placeholder before the closing parenthesis is
            // added.
            sql.Remove(sql.Length-1,1);
            sql.Append(')');
            int result = 0;
            // With a transaction the insert belongs to the caller's unit of work and commits or
            // rolls back with it; otherwise the helper runs it on its own connection.
            if (tran != null)
            {
                result = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, sql.ToString(),params_sp.ToArray());
            }
            else
            {
                result = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, sql.ToString(), params_sp.ToArray());
            }
            // Returns true when the helper reports at least one affected row.
            if (result > 0)
            {
                return true;
            }else
            {
                return false;
            }
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="model">资料对象</param>
        /// <param name="tran">Transaction物件(null则使用连接池)</param>
        public bool Update(SOLLAZO_User_Model model, SqlTransaction tran)
        {
            List<SqlParameter> params_sp = new List<SqlParameter>();
            StringBuilder sql = new StringBuilder();
            // u_id is never added to the Set list; it only identifies the row in the Where clause,
            // so Update cannot change a user's key.
            sql.Append(string.Format("Update {0} Set ", TableName));
            // Same flag logic as Add: unassigned fields keep their stored values, and assigned
            // fields with DBNull_ set become NULL.
            if(model.IsAssignment_u_user)
            {
                sql.Append(string.Format("{0} = @{0},", u_user));
                params_sp.Add(u_userParam(model.DBNull_u_user ? DBNull.Value : (object)model.u_user));
            }
            if(model.IsAssignment_u_pass)
            {
                sql.Append(string.Format("{0} = @{0},", u_pass));
                params_sp.Add(u_passParam(model.DBNull_u_pass ? DBNull.Value : (object)model.u_pass));
            }
            if(model.IsAssignment_u_name)
            {
                sql.Append(string.Format("{0} = @{0},", u_name));
                params_sp.Add(u_nameParam(model.DBNull_u_name ? DBNull.Value : (object)model.u_name));
            }
            if(model.IsAssignment_u_phone)
            {
                sql.Append(string.Format("{0} = @{0},", u_phone));
                params_sp.Add(u_phoneParam(model.DBNull_u_phone ? DBNull.Value : (object)model.u_phone));
            }
            if(model.IsAssignment_u_sex)
            {
                sql.Append(string.Format("{0} = @{0},", u_sex));
                params_sp.Add(u_sexParam(model.DBNull_u_sex ? DBNull.Value : (object)model.u_sex));
            }
            if(model.IsAssignment_u_note)
            {
                sql.Append(string.Format("{0} = @{0},", u_note));
                params_sp.Add(u_noteParam(model.DBNull_u_note ? DBNull.Value : (object)model.u_note));
            }
            if(model.IsAssignment_u_islogin)
            {
                sql.Append(string.Format("{0} = @{0},", u_islogin));
                params_sp.Add(u_isloginParam(model.DBNull_u_islogin ? DBNull.Value : (object)model.u_islogin));
            }
            if(model.IsAssignment_u_cdate)
            {
                sql.Append(string.Format("{0} = @{0},", u_cdate));
                params_sp.Add(u_cdateParam(model.DBNull_u_cdate ? DBNull.Value : (object)model.u_cdate));
            }
            if(model.IsAssignment_u_udate)
            {
                sql.Append(string.Format("{0} = @{0},", u_udate));
                params_sp.Add(u_udateParam(model.DBNull_u_udate ? DBNull.Value : (object)model.u_udate));
            }
            // The buffer already holds "Update SOLLAZO_User Set ", so the condition is true; this
            // strips the comma after the last assignment, e.g. "Set u_name = @u_name," becomes
            // "Set u_name = @u_name".
            sql = sql.Length > 0 ? sql.Remove(sql.Length - 1, 1) : sql;
            sql.Append(" Where u_id=@u_id  ");
            // The key parameter takes model.u_id directly, ignoring DBNull_u_id, and is added
            // last; SqlClient binds parameters by name, so its position in the list does not
            // matter.
            params_sp.Add(u_idParam(model.u_id));
            int result = 0;
            if (tran != null)
            {
                result = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, sql.ToString(),params_sp.ToArray());
            }
            else
            {
                result = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, sql.ToString(), params_sp.ToArray());
            }
            // false when the helper reports zero affected rows, as when no row carries model.u_id.
            if (result > 0)
            {
                return true;
            }else
            {
                return false;
            }
        }

        /// <summary>
        /// 读取资料
        /// </summary>
        /// <param name="key">资料编号</param>
        /// <param name="tran">Transaction物件(null则使用连接池)</param>
        public DataRow GetModelData(Guid key,SqlTransaction tran)
        {
            // Selects every column listed by GetAllColumn for the row whose u_id equals key.
            StringBuilder sql = new StringBuilder();
            sql.Append("Select ");
            sql.Append(this.GetAllColumn());
            sql.Append(string.Format(" From {0} ",TableName));
            sql.Append(string.Format(" Where {0}=@{0} ", u_id));
            DataTable dt = null;
            if (tran == null)
            {
                dt = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text,sql.ToString(),u_idParam(key));
            }else
            {
                dt = SQLServerHelper.DataTable(tran, CommandType.Text, sql.ToString(), u_idParam(key));
            }
            // The first row is returned when one is found; a key with no match yields null, so
            // callers must check before reading fields.
            if (dt.Rows.Count>0)
            {
                return dt.Rows[0];
            }else
            {
                return null;
            }
        }
        /// <summary>
        /// Fixed column list shared by GetModelData and LoginModel; a new table column shows up in
        /// their rows only once it is listed here, and this order sets the column order of the
        /// returned DataRow.
        /// </summary>
        public string GetAllColumn()
        {
            return "u_id, u_index, u_user, u_pass, u_name, u_phone, u_sex, u_note, u_islogin, u_cdate, u_udate";
        }
        /// <summary>
        /// Hands the caller's finished SQL text and page settings to the inherited CursorPageInfo
        /// on the pooled connection; there is no transaction argument, and the page and record
        /// totals come back through the out parameters.
        /// </summary>
        public DataTable CursorPageingQuery(string execSql,int pageindex,int pagesize,out int pageCount,out int recoredcount)
        {
             return this.CursorPageInfo(WebConnection.ConnectionString, execSql, pageindex, pagesize, out pageCount, out recoredcount);
        }
        public DataTable Pageing(string Column,string From,string Where,string Order,SqlParameter[] param,int pageStart,int pageEnd,out int count)
        {
            // The total matching row count is fetched first; RowNumberPageingCount takes Where
            // before From, the reverse of the argument order RowNumberPaging uses below.
            count = this.RowNumberPageingCount(WebConnection.ConnectionString, Where, From, param);
            // With no matching rows the paging query is skipped and a new DataTable with no
            // columns is returned, so callers get count 0 and no schema.
            if (count == 0)
            {
                return new DataTable();
            }else
            {
                return this.RowNumberPaging(WebConnection.ConnectionString, Column, From, Where, Order,param,pageStart,pageEnd);
            }
        }
        /// <summary>
        /// 是否存在符合Where条件的资料
        /// </summary>
        /// <param name="where">Where条件</param>
        /// <param name="param">参数</param>
        public bool isExist(string where,params SqlParameter[] param)
        {
            // The outer SELECT yields a row only when the inner query finds one, so a non-null
            // scalar means at least one match; where "u_user=@u_user" gives Select 1 Where Exists
            // (Select 1 From SOLLAZO_User WHERE u_user=@u_user ), and an empty where tests whether
            // the table has any row.
            string sql = string.Format("Select 1 Where Exists (Select 1 From {0} {1} {2} )", TableName, where != string.Empty ? "WHERE" : string.Empty, where);
            if (SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, sql, param) != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public int DeleteWhere(string where,SqlTransaction tran,params SqlParameter[] param)
        {
            // The where text follows the Where keyword as given; an empty string leaves no
            // condition, so every row in the table is deleted. The affected-row count is returned.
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
        /// Wraps DeleteWhere, reporting true when one or more rows were removed and false when none
        /// matched.
        /// </summary>
        public bool Delete(string where,SqlTransaction tran,params SqlParameter[] param)
        {
            if (this.DeleteWhere(where, tran, param) > 0)
            {
                return true;
            }else
            {
                return false;
            }
        }
        public object GetScalar(string column, string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // column is any select expression placed verbatim; column "Count(*)" with where
            // "u_sex=@u_sex" yields Select Count(*) From SOLLAZO_User WHERE u_sex=@u_sex, and the
            // helper's scalar result is returned unchanged.
            string sql = string.Format("Select {0} From {1} {2} {3} ", column, TableName, where != string.Empty ? "WHERE" : string.Empty,where);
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
        public DataTable GetData(string Column, string From, string Where, string Order, SqlTransaction tran, params SqlParameter[] param)
        {
            // Unlike the other builders, From is supplied by the caller rather than taken from
            // TableName, so joins or other tables can be queried; keywords appear only for
            // non-empty parts, e.g. Column "u_id,u_name", From "SOLLAZO_User", Where "" and Order
            // "u_index desc" give Select u_id,u_name From SOLLAZO_User ORDER BY u_index desc.
            string sql = string.Format("Select {0} From {1} {2} {3} {4} {5}  ", Column, From, Where != string.Empty ? "WHERE " : string.Empty, Where, Order != string.Empty ? "ORDER BY " : string.Empty, Order);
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
        ///  判断使用者帐号是否重复
        /// </summary>
        /// <param name="u_user">帐号</param>
        /// <param name="tran">交易物件</param>
        /// <returns></returns>
        public bool isExistUser(string u_user,SqlTransaction tran)
        {
            // Counts rows holding the account name, and any count above zero means the name is
            // taken; only the transaction overload of ExecuteScalar is called, with tran passed
            // straight through.
            string sql = "Select Count(*) From SOLLAZO_User Where u_user=@u_user ";
            SqlParameter p1 = new SqlParameter("@u_user", SqlDbType.NVarChar);
            p1.Value = u_user;
            if (Convert.ToInt32(SQLServerHelper.ExecuteScalar(tran, CommandType.Text, sql, p1)) <= 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// 修改使用者时判断帐号是否重复
        /// </summary>
        /// <param name="u_user">帐号</param>
        /// <param name="u_id">编号</param>
        /// <param name="tran">交易物件</param>
        /// <returns></returns>
        public bool isExistUser(string u_user,Guid u_id,SqlTransaction tran)
        {
            // Leaves out the row with the given u_id, so a user keeping its own account name
            // during an edit is not reported as a duplicate, while any other row with that name
            // returns true.
            string sql = "Select Count(*) From SOLLAZO_User Where u_user=@u_user AND u_id<>@u_id ";
            SqlParameter p1 = new SqlParameter("@u_user", SqlDbType.NVarChar);
            p1.Value = u_user;
            SqlParameter p2 = new SqlParameter("@u_id",SqlDbType.UniqueIdentifier);
            p2.Value = u_id;
            if (Convert.ToInt32(SQLServerHelper.ExecuteScalar(tran, CommandType.Text, sql, p1,p2)) <= 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        public DataRow LoginModel(string user,string pass)
        {
            // Compares both the account and pass with the stored u_user and u_pass values through
            // parameters, applying no transformation to pass here, and returns the helper's row
            // over the full GetAllColumn list read on the pooled connection.
            string sql = string.Format("Select {0} From SOLLAZO_User Where u_user=@u_user AND u_pass=@u_pass",GetAllColumn());
            SqlParameter p1 = new SqlParameter("@u_user", SqlDbType.NVarChar);
            p1.Value = user;
            SqlParameter p2 = new SqlParameter("@u_pass", SqlDbType.NVarChar);
            p2.Value = pass;
            return SQLServerHelper.DataRow(WebConnection.ConnectionString, CommandType.Text, sql, p1, p2);
        }

        /// <summary>
        /// 自动完成建议
        /// </summary>
        /// <param name="query">查询字符</param>
        public DataTable GetAutoComplete(string query)
        {
            // Substring match on either the name or the account: query "li" becomes "%li%" in both
            // parameters, and any % or _ inside query keeps its LIKE meaning.
            string sql = "Select u_id, u_name,u_user From SOLLAZO_User Where u_name like @name OR u_user like @user ";
            SqlParameter p1 = new SqlParameter("@name", SqlDbType.NVarChar);
            p1.Value = string.Format("%{0}%", query);
            SqlParameter p2 = new SqlParameter("@user", SqlDbType.NVarChar);
            p2.Value = string.Format("%{0}%", query);
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sql, p1, p2);
        }
        /// <summary>
        /// 查询资料
        /// </summary>
        /// <param name="search">查询字串</param>
        public DataTable GetQuery(string search)
        {
            // Same substring search over account, name and phone; the result leaves out u_pass,
            // u_index and the two date columns.
            string sql = @"Select u_id,u_name,u_phone,u_user,u_sex,u_note,u_islogin From SOLLAZO_User Where 
                            u_user like @u_user 
                            Or u_name like @u_name 
                            Or u_phone like @u_phone ";
            // search is rebound to its wrapped form, e.g. "138" becomes "%138%", before it is
            // copied into all three parameters.
            search = string.Format("%{0}%", search);
            SqlParameter p1 = new SqlParameter("@u_user", SqlDbType.NVarChar);
            p1.Value = search;
            SqlParameter p2 = new SqlParameter("@u_name", SqlDbType.NVarChar);
            p2.Value = search;
            SqlParameter p3 = new SqlParameter("@u_phone", SqlDbType.NVarChar);
            p3.Value = search;
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sql, p1, p2, p3);
        }

        /// <summary>
        /// 获取下拉选项内容，只包含编号与名称
        /// </summary>
        public DataTable GetOptions()
        {
            // Returns only id and name for every user, highest u_index first.
            string sql = "select u_id,u_name from SOLLAZO_User order by u_index desc";
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sql);
        }
    }
}
