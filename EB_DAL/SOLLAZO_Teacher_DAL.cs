/*
 * Reads and writes the SOLLAZO_Teacher table for a class that inherits its paging helpers from
 * SqlPagingHandler and runs every statement through SQLServerHelper. Column-name constants and one
 * parameter factory per column feed Add and Update, which put only the columns the model flags as
 * assigned into the SQL text. Reads by key use the fixed list from GetAllColumn. Several methods
 * take an optional SqlTransaction and run on WebConnection.ConnectionString when it is null. The
 * generic helpers splice caller-written condition text after an optional WHERE keyword, while the
 * teacher-specific queries cover login lookup, the option list and user-name checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using TorleNo;

namespace EB_DAL
{
    /// <summary>
    /// 数据访问基类:
    /// 业务逻辑代码自动生成，如果表字段发生变更，请注意备份代码。
    /// </summary>
    public class SOLLAZO_Teacher_DAL : SqlPagingHandler
    {
        #region 字段
            /// <summary>
            /// Table name used by the generic builders. LoginModel, GetOption and both isExistUser
            /// overloads write SOLLAZO_Teacher literally, so a rename must touch both places.
            /// </summary>
            public static string TableName = "SOLLAZO_Teacher";
            /// <summary>
            /// Each constant is both a column name and, with "@" in front, the parameter name its
            /// factory creates. Add relies on that to build its VALUES placeholders.
            /// </summary>
            public const string t_id = "t_id";
            public const string t_index = "t_index";
            public const string t_user = "t_user";
            public const string t_pass = "t_pass";
            public const string t_name = "t_name";
            public const string t_phone = "t_phone";
            public const string t_sex = "t_sex";
            public const string t_note = "t_note";
            public const string t_islogin = "t_islogin";
            public const string t_cdate = "t_cdate";
            public const string t_udate = "t_udate";

            /// <summary>
            /// Each factory fixes the parameter name, SqlDbType and SourceColumn for one column and
            /// takes the value as object. That lets callers pass either a typed value or DBNull.
            /// </summary>
            public SqlParameter t_idParam(object value)  
            {
                return new SqlParameter("@t_id",SqlDbType.UniqueIdentifier ){ SourceColumn= t_id, Value = value};
            }
            public SqlParameter t_indexParam(object value)  
            {
                return new SqlParameter("@t_index",SqlDbType.Int ){ SourceColumn= t_index, Value = value};
            }
            public SqlParameter t_userParam(object value)  
            {
                return new SqlParameter("@t_user",SqlDbType.NVarChar ){ SourceColumn= t_user, Value = value};
            }
            public SqlParameter t_passParam(object value)  
            {
                return new SqlParameter("@t_pass",SqlDbType.NVarChar ){ SourceColumn= t_pass, Value = value};
            }
            public SqlParameter t_nameParam(object value)  
            {
                return new SqlParameter("@t_name",SqlDbType.NVarChar ){ SourceColumn= t_name, Value = value};
            }
            public SqlParameter t_phoneParam(object value)  
            {
                return new SqlParameter("@t_phone",SqlDbType.NVarChar ){ SourceColumn= t_phone, Value = value};
            }
            public SqlParameter t_sexParam(object value)  
            {
                return new SqlParameter("@t_sex",SqlDbType.NVarChar ){ SourceColumn= t_sex, Value = value};
            }
            public SqlParameter t_noteParam(object value)  
            {
                return new SqlParameter("@t_note",SqlDbType.NVarChar ){ SourceColumn= t_note, Value = value};
            }
            public SqlParameter t_isloginParam(object value)  
            {
                // t_islogin is a Bit column; GetOption filters on t_islogin=1.
                return new SqlParameter("@t_islogin",SqlDbType.Bit ){ SourceColumn= t_islogin, Value = value};
            }
            public SqlParameter t_cdateParam(object value)  
            {
                return new SqlParameter("@t_cdate",SqlDbType.DateTime ){ SourceColumn= t_cdate, Value = value};
            }
            public SqlParameter t_udateParam(object value)  
            {
                return new SqlParameter("@t_udate",SqlDbType.DateTime ){ SourceColumn= t_udate, Value = value};
            }
        #endregion

        #region 新增,修改,移除...
            #region 新增
            /// <summary>
            /// 将Model插入数据库，若Model中有Assignment的列才会被加入Insert，若DBNull则为DBNull
            /// </summary>
            public bool Add(EldaTor.SOLLAZO_Teacher_Model model,SqlTransaction tran)
            { 
                // column and param grow together: each assigned field adds its name to column and
                // its parameter to param in the same branch.
                List<SqlParameter> param= new List<SqlParameter>();
                List<string> column =  new List<string>();
                // A column is written only when its IsAssignment flag is set. If its DBNull flag
                // is also set, Convert.DBNull is sent instead of the model value. t_index has no
                // branch here, so Add never writes it.
                if (model.IsAssignment_t_id)
                {
                    column.Add(t_id);
                    param.Add(t_idParam(model.DBNull_t_id ? System.Convert.DBNull : (object)model.t_id));
                }
                if (model.IsAssignment_t_user)
                {
                    column.Add(t_user);
                    param.Add(t_userParam(model.DBNull_t_user ? System.Convert.DBNull : model.t_user));
                }
                if (model.IsAssignment_t_pass)
                {
                    column.Add(t_pass);
                    param.Add(t_passParam(model.DBNull_t_pass ? System.Convert.DBNull : model.t_pass));
                }
                if (model.IsAssignment_t_name)
                {
                    column.Add(t_name);
                    param.Add(t_nameParam(model.DBNull_t_name ? System.Convert.DBNull : model.t_name));
                }
                if (model.IsAssignment_t_phone)
                {
                    column.Add(t_phone);
                    param.Add(t_phoneParam(model.DBNull_t_phone ? System.Convert.DBNull : model.t_phone));
                }
                if (model.IsAssignment_t_sex)
                {
                    column.Add(t_sex);
                    param.Add(t_sexParam(model.DBNull_t_sex ? System.Convert.DBNull : model.t_sex));
                }
                if (model.IsAssignment_t_note)
                {
                    column.Add(t_note);
                    param.Add(t_noteParam(model.DBNull_t_note ? System.Convert.DBNull : model.t_note));
                }
                if (model.IsAssignment_t_islogin)
                {
                    column.Add(t_islogin);
                    param.Add(t_isloginParam(model.DBNull_t_islogin ? System.Convert.DBNull : (object)model.t_islogin));
                }
                if (model.IsAssignment_t_cdate)
                {
                    column.Add(t_cdate);
                    param.Add(t_cdateParam(model.DBNull_t_cdate ? System.Convert.DBNull : (object)model.t_cdate));
                }
                if (model.IsAssignment_t_udate)
                {
                    column.Add(t_udate);
                    param.Add(t_udateParam(model.DBNull_t_udate ? System.Convert.DBNull : (object)model.t_udate));
                }

                // Example: with only t_id and t_name assigned, the text becomes "INSERT INTO
                // SOLLAZO_Teacher(t_id,t_name) VALUES (@t_id,@t_name)".
                StringBuilder sb = new StringBuilder();
                sb.Append("INSERT INTO ");
                sb.Append(TableName);
                sb.Append("(");
                sb.Append(string.Join(",",column.ToArray()));
                sb.Append(") VALUES (");
                // Placeholders are built from the column names, so they match the "@"+column names
                // the factories gave the parameters.
                foreach (string item in column)
		        {
                    sb.Append("@");
                    sb.Append(item);
                    sb.Append(",");
		        }
                // Drops the comma left after the last placeholder.
                sb.Remove(sb.Length-1,1);
                sb.Append(")");
                int count=0;
                // With a transaction the insert joins it; with null it runs on its own connection
                // from WebConnection.ConnectionString.
                if (tran!=null)
                {
                    count=SQLServerHelper.ExecuteNonQuery(tran,CommandType.Text,sb.ToString(),param.ToArray());
                }
                else
                {
                    count=SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString,CommandType.Text,sb.ToString(),param.ToArray());
                }
                // Returns true when the helper reports at least one affected row, and false
                // otherwise.
                if (count>0)
                {
                    return true;                    
                }
                return false;
            }
            #endregion 
            #region 更新
            /// <summary>
            /// 若model中主鍵有被赋值过,将被当成Where条件,其他Assignment的列被更新
            /// </summary>
            public bool Update(EldaTor.SOLLAZO_Teacher_Model model,SqlTransaction tran)
            {
                // Only SET fragments are built here; the key goes into the WHERE clause at the
                // end.
                List<SqlParameter> param= new List<SqlParameter>();
                StringBuilder sb = new StringBuilder();
                sb.Append(string.Format("Update {0} Set ",TableName));
                // t_id has no SET branch, so the key is never changed. t_index is not handled
                // either.
                if (model.IsAssignment_t_user)
                {
                    sb.Append(string.Format("{0} = @{0},",t_user));
                    param.Add(t_userParam(model.DBNull_t_user ? System.Convert.DBNull : model.t_user));
                }
                if (model.IsAssignment_t_pass)
                {
                    sb.Append(string.Format("{0} = @{0},",t_pass));
                    param.Add(t_passParam(model.DBNull_t_pass ? System.Convert.DBNull : model.t_pass));
                }
                if (model.IsAssignment_t_name)
                {
                    sb.Append(string.Format("{0} = @{0},",t_name));
                    param.Add(t_nameParam(model.DBNull_t_name ? System.Convert.DBNull : model.t_name));
                }
                if (model.IsAssignment_t_phone)
                {
                    sb.Append(string.Format("{0} = @{0},",t_phone));
                    param.Add(t_phoneParam(model.DBNull_t_phone ? System.Convert.DBNull : model.t_phone));
                }
                if (model.IsAssignment_t_sex)
                {
                    sb.Append(string.Format("{0} = @{0},",t_sex));
                    param.Add(t_sexParam(model.DBNull_t_sex ? System.Convert.DBNull : model.t_sex));
                }
                if (model.IsAssignment_t_note)
                {
                    sb.Append(string.Format("{0} = @{0},",t_note));
                    param.Add(t_noteParam(model.DBNull_t_note ? System.Convert.DBNull : model.t_note));
                }
                if (model.IsAssignment_t_islogin)
                {
                    sb.Append(string.Format("{0} = @{0},",t_islogin));
                    param.Add(t_isloginParam(model.DBNull_t_islogin ? System.Convert.DBNull : (object)model.t_islogin));
                }
                if (model.IsAssignment_t_cdate)
                {
                    sb.Append(string.Format("{0} = @{0},",t_cdate));
                    param.Add(t_cdateParam(model.DBNull_t_cdate ? System.Convert.DBNull : (object)model.t_cdate));
                }
                if (model.IsAssignment_t_udate)
                {
                    sb.Append(string.Format("{0} = @{0},",t_udate));
                    param.Add(t_udateParam(model.DBNull_t_udate ? System.Convert.DBNull : (object)model.t_udate));
                }

                // sb always holds at least "Update SOLLAZO_Teacher Set ", so the Length test
                // always passes and the last character is cut. Example: with t_name and t_phone
                // assigned, this strips the comma from "t_name = @t_name,t_phone = @t_phone,"
                // before the WHERE is added.
                sb=sb.Length>0?sb.Remove(sb.Length-1,1):sb;
                sb.Append(" Where t_id=@t_id  ");
                // The key parameter is added whether or not IsAssignment_t_id is set, using
                // model.t_id as it stands with no DBNull check. The row that gets updated is
                // whichever one has that id.
                param.Add(t_idParam(model.t_id ));
                int count=0;
                // Same transaction rule as Add.
                if (tran!=null)
                {
                    count=SQLServerHelper.ExecuteNonQuery(tran,CommandType.Text,sb.ToString(),param.ToArray());
                }
                else
                {
                    count=SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString,CommandType.Text,sb.ToString(),param.ToArray());
                }
                // Returns true only when a row with that id was found and updated.
                if (count>0)
                {
                    return true;
                }
                return false;
            }
            #endregion
        #endregion

        #region 获取单行数据
            #region 根据Key获取数据
            /// <summary>
            /// 根据传入的数据量Key获取数据
            /// </summary>
            /// <param name="key">要查询的数据Key</param>
            /// <returns>DataRow</returns>
            public DataRow GetModelData(Guid key,SqlTransaction tran)
            {
                // Builds "Select <all columns> From SOLLAZO_Teacher Where t_id=@t_id" with the key
                // bound through t_idParam as a UniqueIdentifier.
                StringBuilder sb = new StringBuilder();
                sb.Append("Select ");sb.Append(GetAllColumn());sb.Append(string.Format(" From {0} ",TableName));sb.Append(string.Format(" Where {0}=@{0} ",t_id));
                DataTable dt= null;
                if (tran==null)
                {
                   dt = SQLServerHelper.DataTable(WebConnection.ConnectionString,CommandType.Text,sb.ToString(),new SqlParameter[]{ t_idParam(key)});
                }
                else
                {
                   dt = SQLServerHelper.DataTable(tran,CommandType.Text,sb.ToString(),new SqlParameter[]{ t_idParam(key)});
                }
                // Returns the first row, or null when no teacher has that key.
                if (dt.Rows.Count > 0)
                {
                   return dt.Rows[0];
                }
                return null;
            }
            #endregion
            #region 获取默认的查询列
            /// <summary>
            /// 获取默认的查询列
            /// </summary>
            /// <returns></returns>
            public string GetAllColumn()
            {
                // Fixed column list shared by GetModelData and LoginModel, so rows from both have
                // the same columns in this order.
                return "t_id, t_index, t_user, t_pass, t_name, t_phone, t_sex, t_note, t_islogin, t_cdate, t_udate";
            }
            #endregion
        #endregion

        #region 当要获取多行的时候
            #region 游标分页
            /// <summary>
            ///  根据游标来获取数据分页
            /// </summary>
            /// <param name="pageindex">页码</param>
            /// <param name="pagesize">每页数量</param>
            /// <param name="execSql">执行的语句 注意: 仅允许使用select 不允许使用enter,insert,update,delete,drop</param>
            /// <param name="pageCount">返回总页数</param>
            /// <param name="recoredcount">返回总记录数</param>
            /// <returns></returns>
            public DataTable CursorPageingQuery(string execSql,int pageindex, int pagesize, out int pageCount, out int recoredcount)
            {
                // Passes straight to the inherited CursorPageInfo on the web connection. No
                // transaction is involved, and the execSql text goes through unchanged.
                return CursorPageInfo(TorleNo.WebConnection.ConnectionString, execSql, pageindex, pagesize, out pageCount, out recoredcount);
            }
            #endregion
            #region 高效分页方法
            /// <summary>
            /// 该方法是高效分页方法利用Sql 2005的ROW_NUMBER()排序，然后根据页数取数据,  注意请一定要写OrderBy里边不要写order by，或者NULL.
            /// </summary>
            /// <param name="Where">条件</param>
            /// <param name="Order">排序</param>
            /// <param name="param">参数</param>
            /// <param name="pageStart">起始页数</param>
            /// <param name="pageEnd">结束页数</param>
            /// <returns></returns>
            public DataTable Pageing(string Column, string From, string Where, string Order, SqlParameter[] param, int pageStart, int pageEnd, out int count)
            {
                // Counts first. This call takes Where before From, while RowNumberPaging below
                // takes Column, From, Where, so keep the argument order as written.
                count = RowNumberPageingCount(TorleNo.WebConnection.ConnectionString, Where, From, param);
                if (count == 0)
                {
                    // A zero count returns a new DataTable with no columns and skips the page
                    // query.
                    return new DataTable();//如果没有数量，就不去取数据
                }
                return RowNumberPaging(TorleNo.WebConnection.ConnectionString, Column, From, Where, Order, param, pageStart, pageEnd);
            }
            #endregion
        #endregion

        #region isExist
            #region isExist 查询是否存在
            /// <summary>
            /// 类似 Select 1 from p Where exists( Select 1 from A Where YourCondition=@YourValue)这种语句
            /// </summary>
            /// <param name="where">不要包含Where</param>
            /// <param name="param">参数列表</param>
            /// <returns>存在为True</returns>
            public bool isExist(string where, params SqlParameter[] param)
            {
                // The where text goes in verbatim after "WHERE", which is added only when the text
                // is non-empty. The outer "Select 1 Where Exists (...)" returns one row holding 1
                // when any row matches and no row otherwise.
                string strSql = string.Format("Select 1 Where Exists (Select 1 From {0} {1} {2} )",
                                TableName,
                                where != string.Empty ? "WHERE" : string.Empty,
                                where);
                // Existence is judged only by a non-null scalar. This check never uses a
                // transaction.
                if (SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, strSql, param) != null)
                {
                    return true;
                }
                return false;
            }
            #endregion
            
        #endregion
        
        #region delete
        #region DeleteWhere
        /// <summary>
        /// 根据条件移除数据
        /// </summary>
        /// <param name="where">不要包括Where</param>
        /// <param name="param">参数</param>
        public int DeleteWhere(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // An empty where string produces "Delete From SOLLAZO_Teacher" with no condition,
            // which removes every row in the table.
            string strSql = string.Format("Delete From {0} {1} {2} ",
    TableName,
    where != string.Empty ? "Where" : string.Empty,
    where);
            int count = 0;
            // Same transaction rule as Add: the caller's transaction if given, otherwise the
            // connection string.
            if (tran != null)
            {
                count = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql, param);
            }
            else
            {
                count = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql, param);
            }
            // Returns the affected-row count as the helper reports it.
            return count;
        }
        #endregion
        #region Delete
        /// <summary>
        /// 根据条件移除数据,有数据被移除时返回True
        /// </summary>
        /// <param name="where">不要包括Where</param>
        /// <param name="param">参数</param>
        public bool Delete(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // True when DeleteWhere removed at least one row.
            if (DeleteWhere(where, tran, param) > 0)
            {
                return true;
            }
            return false;
        }
        #endregion
        #endregion

        #region 当要返回单个值的时候GetScalar

        #region GetScalar
        /// <summary>
        /// 根据列,表名,条件,事务以及参数列表得到单一返回值
        /// </summary>
        /// <param name="where">不要包括Where关键词</param>
        public object GetScalar(string column, string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // column and where are placed into the SQL text unchanged. Example: ("Count(*)",
            // "t_islogin=1") gives "Select Count(*) From SOLLAZO_Teacher WHERE t_islogin=1".
            string strSql = string.Format("Select {0} From {1} {2} {3} ",column,TableName,where != string.Empty ? "WHERE" : string.Empty,where);
            object obj = null;
            if (tran != null)
            {
                obj = SQLServerHelper.ExecuteScalar(tran, CommandType.Text, strSql, param);
            }
            else
            {
                obj = SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, strSql, param);
            }
            // The scalar is returned unconverted; the caller casts it and handles a missing row.
            return obj;
        }
        #endregion
        #endregion

        #region 当要返回DataTable的时候GetData
        #region GetData
        /// <summary>
        /// 查询结果
        /// </summary>
        /// <param name="Column">查询列</param>
        /// <param name="From">表</param>
        /// <param name="Where">条件，不需要Where</param>
        /// <param name="Order">排序</param>
        /// <param name="tran">事务</param>
        /// <param name="param">SqlParameter[] 参数列表 </param>
        /// <returns></returns>
        public DataTable GetData(string Column, string From, string Where, string Order, SqlTransaction tran, params SqlParameter[] param)
        {
            // Unlike the other builders, the table comes from From rather than TableName, so joins
            // or other tables can be queried. WHERE and ORDER BY are added only for non-empty
            // text. Example: ("t_id,t_name", "SOLLAZO_Teacher", "t_islogin=1", "t_name") yields
            // "Select t_id,t_name From SOLLAZO_Teacher WHERE  t_islogin=1 ORDER BY  t_name".
            string strSql = string.Format("Select {0} From {1} {2} {3} {4} {5}  ",
                                Column,
                                From,
                                Where != string.Empty ? "WHERE " : string.Empty,
                                Where,
                                Order != string.Empty ? "ORDER BY " : string.Empty,
                                Order);
            DataTable dt = null;
            // Same transaction rule as Add.
            if (tran != null)
            {
                dt = SQLServerHelper.DataTable(tran, CommandType.Text, strSql, param);
            }
            else
            {
                dt = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql, param);
            }
            return dt;
        }
        #endregion
        #endregion
        
        #region 用户登录
        /// <summary>
        /// 根据用户名和密码获得用户信息(用于用户登录)
        /// </summary>
        /// <param name="user">用户名</param>
        /// <param name="pass">密码</param>
        /// <returns></returns>
        public DataRow LoginModel(string user, string pass)
        {
            // Needs an exact match on both user name and password as stored. The parameter names
            // @user and @pass are local to this query and are not the generated @t_user/@t_pass
            // names.
            string strSql = string.Format("Select {0} From SOLLAZO_Teacher Where t_user=@user AND t_pass=@pass ", GetAllColumn());
            SqlParameter userParam = new SqlParameter("@user", SqlDbType.NVarChar);
            userParam.Value = user;
            SqlParameter passParam = new SqlParameter("@pass", SqlDbType.NVarChar);
            passParam.Value = pass;
            // Always runs on WebConnection.ConnectionString and returns whatever row
            // SQLServerHelper.DataRow yields for the query.
            return SQLServerHelper.DataRow(WebConnection.ConnectionString, CommandType.Text, strSql, new SqlParameter[] { userParam, passParam });
        }
        #endregion
        #region 获得选项列表
        /// <summary>
        /// 获得选项列表,只有可登录的教师
        /// </summary>
        /// <returns></returns>
        public DataTable GetOption()
        {
            // Returns only t_id and t_name for teachers whose t_islogin bit is 1, sorted by name.
            string strSql = "Select t_id,t_name From SOLLAZO_Teacher Where t_islogin=1 Order by t_name";
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql);
        }
        #endregion
        #region 指定用户名是否存在
        /// <summary>
        /// 指定用户名是否存在
        /// </summary>
        /// <param name="t_user">用户名</param>
        /// <returns></returns>
        public bool isExistUser(string t_user,SqlTransaction tran)
        {
            // Counts rows with exactly this user name, whatever their key, as when checking a new
            // teacher before Add.
            string strSql = "Select Count(*) From SOLLAZO_Teacher Where t_user=@t_user ";
            SqlParameter userParam = new SqlParameter("@t_user", SqlDbType.NVarChar);
            userParam.Value = t_user;
            // tran always goes to the transaction overload of ExecuteScalar; this method has no
            // branch that uses WebConnection.ConnectionString. The count is converted with
            // Convert.ToInt32.
            int count = Convert.ToInt32(SQLServerHelper.ExecuteScalar(tran, CommandType.Text, strSql, new SqlParameter[] { userParam }));
            // A count of 0 means the name is free; 1 or more means it is taken.
            if (count <= 0)
            {
                return false;
            }
            return true;
        }
        #endregion
        #region 指定用户名是否存在,且不是指定的主键Key
        /// <summary>
        /// 指定用户名是否存在,且不是指定的主键Key
        /// </summary>
        /// <param name="t_user">用户名</param>
        /// <returns></returns>
        public bool isExistUser(string t_user,Guid t_id, SqlTransaction tran)
        {
            // Leaves out the row with the given key, so a teacher saving their own unchanged name
            // is not counted. Example: teacher A holds user "x". Checking "x" with A's t_id counts
            // 0 and returns false; with any other t_id it counts 1 and returns true.
            string strSql = "Select Count(*) From SOLLAZO_Teacher Where t_user=@t_user AND t_id<>@t_id ";
            SqlParameter userParam = new SqlParameter("@t_user", SqlDbType.NVarChar);
            userParam.Value = t_user;
            SqlParameter keyParam = new SqlParameter("@t_id", SqlDbType.UniqueIdentifier);
            keyParam.Value = t_id;
            // Same transaction-only call and count rule as the one-argument overload.
            int count = Convert.ToInt32(SQLServerHelper.ExecuteScalar(tran, CommandType.Text, strSql, new SqlParameter[] { userParam, keyParam }));
            if (count <= 0)
            {
                return false;
            }
            return true;
        }
        #endregion
    }
}
