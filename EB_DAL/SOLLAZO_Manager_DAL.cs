/*
 * Maps the SOLLAZO_Manager table for a SQL Server data layer. String constants name its columns,
 * per-column factories turn values into typed SqlParameter objects, and Add and Update build
 * INSERT and UPDATE text from only those model fields whose IsAssignment flag is set. Reads,
 * deletes, existence checks and scalar lookups wrap caller-supplied WHERE fragments and
 * parameters. Most of them run on the passed SqlTransaction when there is one, otherwise on
 * WebConnection.ConnectionString. Paging goes through the inherited SqlPagingHandler methods, and
 * the login lookups match rows on mr_user and mr_pass.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TorleNo;
using EldaTor;
using System.Collections.Generic;

namespace EB_DAL
{
    /// <summary>
    ///SOLLAZO_Manager数据访问层
    /// </summary>
    public class SOLLAZO_Manager_DAL : SqlPagingHandler
    {
		/// <summary>
		/// Column names serve as SQL identifiers and, with an @ prefix, as parameter names. Add and
		/// Update write "@" plus these strings into the SQL text, so each one must match the name
		/// its factory below gives the parameter.
		/// </summary>
		public const string mr_id = "mr_id";
		public const string mr_index = "mr_index";
		public const string mr_name = "mr_name";
		public const string mr_user = "mr_user";
		public const string mr_pass = "mr_pass";
		public const string mr_note = "mr_note";
		public const string mr_notAllowLogin = "mr_notAllowLogin";
		public const string mr_cdate = "mr_cdate";
		public const string mr_udate = "mr_udate";

		/// <summary>
		/// Each factory returns a new parameter named after its column, typed to match it, with
		/// SourceColumn set to the constant. The value is stored as given, so passing
		/// Convert.DBNull sends SQL NULL.
		/// </summary>
		public SqlParameter mr_idParam(object  value)
		{
			 return new SqlParameter("@mr_id", SqlDbType.UniqueIdentifier){ SourceColumn = mr_id, Value = value};
        }
						
		public SqlParameter mr_indexParam(object  value)
		{
			 return new SqlParameter("@mr_index", SqlDbType.Int){ SourceColumn = mr_index, Value = value};
        }
						
		public SqlParameter mr_nameParam(object  value)
		{
			 return new SqlParameter("@mr_name", SqlDbType.NVarChar){ SourceColumn = mr_name, Value = value};
        }
						
		public SqlParameter mr_userParam(object  value)
		{
			 return new SqlParameter("@mr_user", SqlDbType.NVarChar){ SourceColumn = mr_user, Value = value};
        }
						
		public SqlParameter mr_passParam(object  value)
		{
			 return new SqlParameter("@mr_pass", SqlDbType.NVarChar){ SourceColumn = mr_pass, Value = value};
        }
						
		public SqlParameter mr_noteParam(object  value)
		{
			 return new SqlParameter("@mr_note", SqlDbType.NVarChar){ SourceColumn = mr_note, Value = value};
        }
						
		public SqlParameter mr_notAllowLoginParam(object  value)
		{
			 return new SqlParameter("@mr_notAllowLogin", SqlDbType.Bit){ SourceColumn = mr_notAllowLogin, Value = value};
        }
						
		public SqlParameter mr_cdateParam(object  value)
		{
			 return new SqlParameter("@mr_cdate", SqlDbType.DateTime){ SourceColumn = mr_cdate, Value = value};
        }
						
		public SqlParameter mr_udateParam(object  value)
		{
			 return new SqlParameter("@mr_udate", SqlDbType.DateTime){ SourceColumn = mr_udate, Value = value};
        }
						

		/// <summary>
		/// 添加对象方法
        /// 将实体对象SOLLAZO_Manager_Model  对象插入到数据表：SOLLAZO_Manager
		/// </summary>
 		/// <param name="model"></param>
        public bool Add(SOLLAZO_Manager_Model model, SqlTransaction tran)
        {

            List<SqlParameter> parm = new List<SqlParameter>();
            List<string> coll = new List<string>();

            // Only assigned fields become columns, so unassigned ones are left out of the
            // statement entirely. A field whose DBNull flag is set is still written, but as NULL
            // instead of its value. mr_index has no branch, so Add never writes it.
            if (model.IsAssignment_mr_id)
            {
                coll.Add(mr_id);
                parm.Add(mr_idParam(model.DBNull_mr_id ? Convert.DBNull : model.mr_id));
            }
                        if (model.IsAssignment_mr_name)
            {
                coll.Add(mr_name);
                parm.Add(mr_nameParam(model.DBNull_mr_name ? Convert.DBNull : model.mr_name));
            }
                        if (model.IsAssignment_mr_user)
            {
                coll.Add(mr_user);
                parm.Add(mr_userParam(model.DBNull_mr_user ? Convert.DBNull : model.mr_user));
            }
                        if (model.IsAssignment_mr_pass)
            {
                coll.Add(mr_pass);
                parm.Add(mr_passParam(model.DBNull_mr_pass ? Convert.DBNull : model.mr_pass));
            }
                        if (model.IsAssignment_mr_note)
            {
                coll.Add(mr_note);
                parm.Add(mr_noteParam(model.DBNull_mr_note ? Convert.DBNull : model.mr_note));
            }
                        if (model.IsAssignment_mr_notAllowLogin)
            {
                coll.Add(mr_notAllowLogin);
                parm.Add(mr_notAllowLoginParam(model.DBNull_mr_notAllowLogin ? Convert.DBNull : model.mr_notAllowLogin));
            }
                        if (model.IsAssignment_mr_cdate)
            {
                coll.Add(mr_cdate);
                parm.Add(mr_cdateParam(model.DBNull_mr_cdate ? Convert.DBNull : model.mr_cdate));
            }
                        if (model.IsAssignment_mr_udate)
            {
                coll.Add(mr_udate);
                parm.Add(mr_udateParam(model.DBNull_mr_udate ? Convert.DBNull : model.mr_udate));
            }
                        
            // Example: with only mr_name and mr_user assigned, the text becomes INSERT INTO
            // SOLLAZO_Manager(mr_name,mr_user) VALUES (@mr_name,@mr_user), and parm holds those
            // two parameters in the same order.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO ");
            strSql.Append(TableName);
            strSql.Append("(");
            strSql.Append(string.Join(",", coll.ToArray()));
            strSql.Append(") VALUES (");
            foreach (var item in coll)
            {
                strSql.Append("@");
                strSql.Append(item);
                strSql.Append(",");
            }
            // Drops the comma after the last placeholder before the VALUES list is closed.
            strSql.Remove(strSql.Length - 1, 1);
            strSql.Append(")");

            var count = 0;
            // A non-null transaction runs the insert on that transaction, so it commits or rolls
            // back with the caller's other work. Otherwise the helper gets the connection string.
            if (tran != null)
            {
                count = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql.ToString(), parm.ToArray());
            }
            else
            {
                count = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), parm.ToArray());
            }
            // Success means the helper reported at least one affected row. A count of zero returns
            // false.
            if (count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 更新对象方法
        /// 将实体对象SOLLAZO_Manager_Model  对象转化为数据行，然后更新到数据表：SOLLAZO_Manager
        /// </summary>
        /// <param name="model"></param>
        public bool Update(SOLLAZO_Manager_Model model, SqlTransaction tran)
        {

            List<SqlParameter> parm = new List<SqlParameter>();
            StringBuilder strSql = new StringBuilder();

            // Only assigned fields are set; mr_id and mr_index are never changed here, and mr_id
            // serves only as the key in the WHERE clause.
            strSql.Append(string.Format("Update {0} Set ", TableName));
            if (model.IsAssignment_mr_name)
            {
 
                strSql.Append(string.Format("{0} = @{0},", mr_name));
                parm.Add(mr_nameParam(model.DBNull_mr_name ? Convert.DBNull : model.mr_name));
            }
            if (model.IsAssignment_mr_user)
            {
 
                strSql.Append(string.Format("{0} = @{0},", mr_user));
                parm.Add(mr_userParam(model.DBNull_mr_user ? Convert.DBNull : model.mr_user));
            }
            if (model.IsAssignment_mr_pass)
            {
 
                strSql.Append(string.Format("{0} = @{0},", mr_pass));
                parm.Add(mr_passParam(model.DBNull_mr_pass ? Convert.DBNull : model.mr_pass));
            }
            if (model.IsAssignment_mr_note)
            {
 
                strSql.Append(string.Format("{0} = @{0},", mr_note));
                parm.Add(mr_noteParam(model.DBNull_mr_note ? Convert.DBNull : model.mr_note));
            }
            if (model.IsAssignment_mr_notAllowLogin)
            {
 
                strSql.Append(string.Format("{0} = @{0},", mr_notAllowLogin));
                parm.Add(mr_notAllowLoginParam(model.DBNull_mr_notAllowLogin ? Convert.DBNull : model.mr_notAllowLogin));
            }
            if (model.IsAssignment_mr_cdate)
            {
 
                strSql.Append(string.Format("{0} = @{0},", mr_cdate));
                parm.Add(mr_cdateParam(model.DBNull_mr_cdate ? Convert.DBNull : model.mr_cdate));
            }
            if (model.IsAssignment_mr_udate)
            {
 
                strSql.Append(string.Format("{0} = @{0},", mr_udate));
                parm.Add(mr_udateParam(model.DBNull_mr_udate ? Convert.DBNull : model.mr_udate));
            }
            // Removes the comma left by the last "col = @col," fragment. Example: with only
            // mr_note assigned, the final text is Update SOLLAZO_Manager Set mr_note = @mr_note
            // Where mr_id=@mr_id, with parameters @mr_note then @mr_id.
            strSql = strSql.Length > 0 ? strSql.Remove(strSql.Length - 1, 1) : strSql;
            strSql.Append(" Where mr_id=@mr_id  ");

			// The key parameter goes after the SET parameters and takes model.mr_id with no DBNull
			// check, so the model must carry the id of the row to change.
			parm.Add(mr_idParam(model.mr_id));
            int count = 0;


            if (tran != null)
            {
                count = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql.ToString(), parm.ToArray());
            }
            else
            {
                count = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), parm.ToArray());
            }
            // False when the reported count is zero, for example when no row has that mr_id.
            if (count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
		/// 根据主键得到一个对象实体
        /// 从数据表：SOLLAZO_Manager 中，查询主键等于key的那条记录，
		/// 创建实体对象：SOLLAZO_Manager_Model 
		/// </summary>
        public DataRow GetModelData(Guid key, SqlTransaction tran)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Select ");
            // The column list comes from GetAllColumn, so the returned row has all nine columns in
            // that order.
            strSql.Append(this.GetAllColumn());
            strSql.Append(string.Format(" From {0} ", TableName));
            strSql.Append(string.Format(" Where {0}=@{0} ", mr_id));

            DataTable table = null;
            if (tran == null)
                table = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), mr_idParam(key));
            else
                table = SQLServerHelper.DataTable(tran, CommandType.Text, strSql.ToString(), mr_idParam(key));
            // Returns the first matching row, or null when no row has the key.
            if (table.Rows.Count > 0)
            {
                return table.Rows[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Hand-written list that must stay in step with the column constants above; GetModelData
        /// and LoginModel select exactly these columns.
        /// </summary>
        public string GetAllColumn()
        {
            return "mr_id, mr_index, mr_name, mr_user, mr_pass, mr_note, mr_notAllowLogin, mr_cdate, mr_udate";
        }

        /// <summary>
        /// Without ORDER BY 游标分页查询
        /// </summary>
        /// <param name="pageindex">当前页码</param>
        /// <param name="pagesize">页面大小</param>
        /// <param name="pageCount">返回总页码数量</param>
        /// <returns>DataTable</returns>
        public DataTable CursorPageingQuery(string execSql, int pageindex, int pagesize, out int pageCount, out int recoredcount)
        {
            // Always uses the connection string and never a transaction; the paging is done by the
            // inherited CursorPageInfo over the caller's SQL.
            return base.CursorPageInfo(WebConnection.ConnectionString, execSql, pageindex, pagesize, out pageCount, out recoredcount);
        }

        /// <summary>
        /// 分页查询
        /// </summary>
        /// <param name="Where">where条件(不带 WHERE)</param>
        /// <param name="param">参数化边量</param>
        /// <param name="pageStart">第一位页码</param>
        /// <param name="pageEnd">最后一位页码</param>
        /// <param name="count">返回总记录行数</param>
        /// <returns></returns>
        public DataTable Pageing(string Column, string From, string Where, string Order, SqlParameter[] param, int pageStart, int pageEnd, out int count)
        {
            // Counts matching rows first. When the count is zero, a new DataTable with no columns
            // is returned and the page query is skipped, so callers get no schema in that case.
            count = base.RowNumberPageingCount(WebConnection.ConnectionString, Where, From, param);
            if (count == 0)
            {
                return new DataTable();
            }
            return base.RowNumberPaging(WebConnection.ConnectionString, Column, From, Where, Order, param, pageStart,
                pageEnd);
        }
        /// <summary>
        /// 判断记录是否存在表中(不能使用NOLOCK 加快速度)
        /// </summary>
        /// <param name="where">WHERE语句(不带 WHERE)</param>
        /// <param name="param">参数化查询变量</param>
        /// <returns>true=存在;false=不存在</returns>
        public bool isExist(string where, params SqlParameter[] param)
        {
            // The outer SELECT yields a row only when the subquery finds one, so the scalar is 1
            // on a match and the method treats null as no match. An empty where drops the WHERE
            // keyword, which tests whether the table has any row at all. This check always runs on
            // the connection string.
            string strSql = string.Format("Select 1 Where Exists (Select 1 From {0} {1} {2} )", TableName,
                                          where != string.Empty ? "WHERE" : string.Empty, where);
            object obj = SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, strSql, param);

            if (obj != null)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 根据条件删除表中数据
        /// </summary>
        /// <param name="where">WHERE语句(不带 WHERE)</param>
        /// <param name="param">参数化查询变量</param>
        /// <returns></returns>
        public int DeleteWhere(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // An empty where leaves out the WHERE keyword, so the statement deletes every row in
            // the table. The affected-row count is returned unchanged.
            string strsql = string.Format("Delete From {0} {1} {2} ", TableName, where != string.Empty ? "Where" : string.Empty, where);
            int count = 0;
            if (tran != null)
            {
                count = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strsql, param);
            }
            else
            {
                count = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strsql, param);
            }
            return count;
        }
        /// <summary>
        /// 删除表中记录
        /// </summary>
        /// <param name="where">WHERE语句(不带 WHERE)</param>
        /// <param name="param">参数化查询变量</param>
        /// <returns>true=成功;false=失败</returns>
        public bool Delete(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // True when at least one row was deleted; zero matches give false.
            if (DeleteWhere(where, tran, param) > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 获取表中记录
        /// </summary>
        /// <param name="column">查询语句</param>
        /// <param name="where">WHERE语句(不带 WHERE)</param>
        /// <param name="param">参数化查询变量</param>
        /// <returns></returns>
        public object GetScalar(string column, string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // column is placed into the SELECT list verbatim, so an expression such as COUNT(*)
            // works as well as a column name. Whatever the helper's ExecuteScalar returns is
            // passed back unchanged.
            string sql = string.Format("Select {0} From {1} {2} {3} ", column, TableName,
                                       where != string.Empty ? "WHERE" : string.Empty, where);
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
        /// <summary>
        /// 获取表中多行记录(一般不使用NOLOCK 加快速度)
        /// </summary>
        /// <param name="Column">COLUMN</param>
        /// <param name="From">FROM</param>
        /// <param name="Where">WHERE</param>
        /// <param name="Order">ORDER</param>
        /// <param name="tran">SqlTransaction</param>
        /// <param name="param">参数</param>
        /// <returns></returns>
        public DataTable GetData(string Column, string From, string Where, string Order, SqlTransaction tran, params SqlParameter[] param)
        {
            // Unlike the other queries, the FROM text is supplied by the caller instead of
            // TableName. Empty Where or Order strings omit the WHERE and ORDER BY keywords.
            string sql = string.Format("Select {0} From {1} {2} {3} {4} {5}  ", Column, From, Where != string.Empty ? "WHERE " : string.Empty, Where, Order != string.Empty ? "ORDER BY " : string.Empty, Order);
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
		/// 通过用户名和密码获得对象实体
        /// 从数据表：SOLLAZO_Manager 中，查询列user=user and pass=pass，
        /// 创建实体对象：SOLLAZO_Manager_Model 
		/// </summary>
        public DataRow LoginModel(string user, string pass)
        {
            // The table is named directly instead of through TableName. A row is returned only
            // when both mr_user and mr_pass equal the given strings, and the parameters are built
            // inline with the same names the factories use.
            string strSql = string.Format("Select {0} From SOLLAZO_Manager Where mr_user=@mr_user AND mr_pass=@mr_pass", GetAllColumn());
            SqlParameter mr_user = new SqlParameter("@mr_user", SqlDbType.NVarChar); mr_user.Value = user;
            SqlParameter mr_pass = new SqlParameter("@mr_pass", SqlDbType.NVarChar); mr_pass.Value = pass;
            return SQLServerHelper.DataRow(WebConnection.ConnectionString, CommandType.Text, strSql, mr_user, mr_pass);
        }

        public bool isExistUser(string user)
        {
            // Counts rows with this user name; any count above zero reports the name as already
            // present.
            string strSql = "Select Count(*) From SOLLAZO_Manager Where mr_user=@mr_user ";
            SqlParameter mr_user = new SqlParameter("@mr_user", SqlDbType.NVarChar); mr_user.Value = user;
            if (Convert.ToInt32(SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, strSql, mr_user)) <= 0)
            {
                return false;
            }
            return true;
        }

        public bool isExistUser(string user, Guid key)
        {
            // Uses the same count but leaves out the row whose mr_id is key. A record that keeps
            // its own user name therefore gives false, while another record holding the name gives
            // true.
            string strSql = "Select Count(*) From SOLLAZO_Manager Where mr_user=@mr_user AND mr_id<>@mr_id ";
            SqlParameter mr_user = new SqlParameter("@mr_user", SqlDbType.NVarChar); mr_user.Value = user;
            SqlParameter mr_id = new SqlParameter("@mr_id", SqlDbType.UniqueIdentifier); mr_id.Value = key;
            if (Convert.ToInt32(SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, strSql, mr_user, mr_id)) <= 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Public static and not readonly, so assigning it changes which table every
        /// TableName-based statement in this class targets. LoginModel and both isExistUser
        /// overloads name the table directly and do not change with it.
        /// </summary>
        public static string TableName = "SOLLAZO_Manager";
    }
}
