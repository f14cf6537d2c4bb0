/*
 * Reads and writes the SOLLAZO_UseDate table, whose rows tie a date (ud_date) to a key in ud_eid
 * and carry an ordering number in ud_index. The class inherits its paging helpers from
 * SqlPagingHandler and runs every statement through SQLServerHelper. Add and Update write only the
 * columns the model flags as assigned, with DBNull where flagged, and Update always targets the
 * row whose ud_id matches. The generic select, exists, delete and scalar helpers splice caller
 * condition text after an optional WHERE and fall back to WebConnection.ConnectionString when no
 * transaction is given. Two queries fetch rows by ud_eid: a date-existence check and the option
 * list sorted by ud_index.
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
    /// 数据访问基类
    /// </summary>
    public class SOLLAZO_UseDate_DAL : SqlPagingHandler
    {
        #region 字段
            /// <summary>
            /// Table name used by the generic builders. The two queries at the end of the class
            /// write SOLLAZO_UseDate literally.
            /// </summary>
            public static string TableName = "SOLLAZO_UseDate";
            /// <summary>
            /// Each constant is both a column name and, with "@" in front, the parameter name its
            /// factory produces. Add builds its VALUES placeholders from these names.
            /// </summary>
            public const string ud_id = "ud_id";
            public const string ud_date = "ud_date";
            public const string ud_eid = "ud_eid";
            public const string ud_index = "ud_index";


            /// <summary>
            /// Each factory fixes name, SqlDbType and SourceColumn for one column. ud_id and ud_eid
            /// are UniqueIdentifier, ud_date is DateTime and ud_index is Int.
            /// </summary>
            public SqlParameter ud_idParam(object value)  
            {
                return new SqlParameter("@ud_id",SqlDbType.UniqueIdentifier ){ SourceColumn= ud_id, Value = value};
            }
            public SqlParameter ud_dateParam(object value)  
            {
                return new SqlParameter("@ud_date",SqlDbType.DateTime ){ SourceColumn= ud_date, Value = value};
            }
            public SqlParameter ud_eidParam(object value)  
            {
                return new SqlParameter("@ud_eid",SqlDbType.UniqueIdentifier ){ SourceColumn= ud_eid, Value = value};
            }
            public SqlParameter ud_indexParam(object value)  
            {
                return new SqlParameter("@ud_index",SqlDbType.Int ){ SourceColumn= ud_index, Value = value};
            }
        #endregion

        #region 新增,修改,移除...
            #region 新增
            /// <summary>
            /// 将Model插入数据库，若Model中有Assignment的列才会被加入Insert，若DBNull则为DBNull
            /// </summary>
            public bool Add(EldaTor.SOLLAZO_UseDate_Model model,SqlTransaction tran)
            { 
                // column and param are filled in the same branches, so every listed column has a
                // parameter named after it.
                List<SqlParameter> param= new List<SqlParameter>();
                List<string> column =  new List<string>();
                // A column goes into the insert only when its IsAssignment flag is set. Its DBNull
                // flag switches the value to Convert.DBNull.
                if (model.IsAssignment_ud_id)
                {
                    column.Add(ud_id);
                    param.Add(ud_idParam(model.DBNull_ud_id ? System.Convert.DBNull : (object)model.ud_id));
                }
                if (model.IsAssignment_ud_date)
                {
                    column.Add(ud_date);
                    param.Add(ud_dateParam(model.DBNull_ud_date ? System.Convert.DBNull : (object)model.ud_date));
                }
                // ud_index has no branch, so Add never writes it.
                if (model.IsAssignment_ud_eid)
                {
                    column.Add(ud_eid);
                    param.Add(ud_eidParam(model.DBNull_ud_eid ? System.Convert.DBNull : (object)model.ud_eid));
                }

                // Example: with ud_id, ud_date and ud_eid all assigned, the text becomes "INSERT
                // INTO SOLLAZO_UseDate(ud_id,ud_date,ud_eid) VALUES (@ud_id,@ud_date,@ud_eid)".
                StringBuilder sb = new StringBuilder();
                sb.Append("INSERT INTO ");
                sb.Append(TableName);
                sb.Append("(");
                sb.Append(string.Join(",",column.ToArray()));
                sb.Append(") VALUES (");
                // Placeholders come from the column names and so match the factory parameter
                // names.
                foreach (string item in column)
		        {
                    sb.Append("@");
                    sb.Append(item);
                    sb.Append(",");
		        }
                // Removes the comma after the last placeholder before the closing parenthesis.
                sb.Remove(sb.Length-1,1);
                sb.Append(")");
                int count=0;
                // Runs inside the caller's transaction when one is given, otherwise on
                // WebConnection.ConnectionString.
                if (tran!=null)
                {
                    count=SQLServerHelper.ExecuteNonQuery(tran,CommandType.Text,sb.ToString(),param.ToArray());
                }
                else
                {
                    count=SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString,CommandType.Text,sb.ToString(),param.ToArray());
                }
                // True when at least one row was inserted.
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
            public bool Update(EldaTor.SOLLAZO_UseDate_Model model,SqlTransaction tran)
            {
                // Only ud_date and ud_eid can be set; ud_id is the WHERE key and ud_index is not
                // handled here.
                List<SqlParameter> param= new List<SqlParameter>();
                StringBuilder sb = new StringBuilder();
                // This prefix guarantees sb is non-empty, so the Length check below always passes.
                sb.Append(string.Format("Update {0} Set ",TableName));
                if (model.IsAssignment_ud_date)
                {
                    sb.Append(string.Format("{0} = @{0},",ud_date));
                    param.Add(ud_dateParam(model.DBNull_ud_date ? System.Convert.DBNull : (object)model.ud_date));
                }
                if (model.IsAssignment_ud_eid)
                {
                    sb.Append(string.Format("{0} = @{0},",ud_eid));
                    param.Add(ud_eidParam(model.DBNull_ud_eid ? System.Convert.DBNull : (object)model.ud_eid));
                }

                // Cuts the trailing comma. Example: with both fields assigned, "ud_date =
                // @ud_date,ud_eid = @ud_eid," becomes "ud_date = @ud_date,ud_eid = @ud_eid" before
                // the WHERE is added.
                sb=sb.Length>0?sb.Remove(sb.Length-1,1):sb;
                sb.Append(" Where ud_id=@ud_id  ");
                // The key is bound from model.ud_id whether or not its IsAssignment flag is set,
                // with no DBNull check.
                param.Add(ud_idParam(model.ud_id ));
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
                // True only when a row with that ud_id was updated.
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
                // Selects every column from GetAllColumn for the row whose ud_id equals the key.
                StringBuilder sb = new StringBuilder();
                sb.Append("Select ");sb.Append(GetAllColumn());sb.Append(string.Format(" From {0} ",TableName));sb.Append(string.Format(" Where {0}=@{0} ",ud_id));
                DataTable dt= null;
                if (tran==null)
                {
                   dt = SQLServerHelper.DataTable(WebConnection.ConnectionString,CommandType.Text,sb.ToString(),new SqlParameter[]{ ud_idParam(key)});
                }
                else
                {
                   dt = SQLServerHelper.DataTable(tran,CommandType.Text,sb.ToString(),new SqlParameter[]{ ud_idParam(key)});
                }
                // First row, or null when the key matches nothing.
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
                // Column order shared by every row GetModelData returns.
                return "ud_id, ud_date, ud_eid, ud_index";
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
                // Delegates to the inherited CursorPageInfo on the web connection, without a
                // transaction.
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
                // Counts before fetching. The count call takes Where before From, unlike
                // RowNumberPaging below.
                count = RowNumberPageingCount(TorleNo.WebConnection.ConnectionString, Where, From, param);
                if (count == 0)
                {
                    // No matches gives a new, column-less DataTable without running the page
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
                // The where text is inserted verbatim after "WHERE", which appears only when the
                // text is non-empty. The outer select returns one row only if a match exists.
                string strSql = string.Format("Select 1 Where Exists (Select 1 From {0} {1} {2} )",
                                TableName,
                                where != string.Empty ? "WHERE" : string.Empty,
                                where);
                // Non-null scalar means at least one row matched. This check always uses the
                // connection string.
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
            // An empty where string deletes every row of SOLLAZO_UseDate.
            string strSql = string.Format("Delete From {0} {1} {2} ",
    TableName,
    where != string.Empty ? "Where" : string.Empty,
    where);
            int count = 0;
            if (tran != null)
            {
                count = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql, param);
            }
            else
            {
                count = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql, param);
            }
            // Affected-row count as reported by the helper; Delete turns it into a bool.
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
            // True when DeleteWhere removed one row or more.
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
            // Builds "Select <column> From SOLLAZO_UseDate [WHERE <where>]" from the caller's
            // text.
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
            // Returned unconverted; the caller casts it.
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
            // The table comes from the From argument. WHERE and ORDER BY are added only when their
            // text is non-empty. Example: ("ud_date", "SOLLAZO_UseDate", "ud_eid=@eid",
            // "ud_index", null, p) yields "Select ud_date From SOLLAZO_UseDate WHERE  ud_eid=@eid
            // ORDER BY  ud_index".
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
        #region 预约专供：指定日期和预约设置是否存在
        /// <summary>
        /// 指定日期和预约设置是否存在
        /// </summary>
        /// <param name="date">日期</param>
        /// <param name="hdeid">预约设置Key</param>
        /// <returns></returns>
        public bool isExist(DateTime date, string hdeid)
        {
            // ud_date=@date is an exact comparison, so a date whose time part differs from the
            // stored value does not match.
            string sql = "select * from SOLLAZO_UseDate where ud_eid=@eid and ud_date=@date";
            // These parameters use the (name, value) constructor, so their SqlDbType is inferred
            // from the value: hdeid goes as a string, not a Guid.
            SqlParameter[] param = new SqlParameter[]{
            new  SqlParameter("eid",(object)hdeid),
            new  SqlParameter("date",(object)date) };
            // Fetches the matching rows into a DataTable and reports true when there is at least
            // one. It always runs on the connection string.
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sql, param).Rows.Count > 0;
        }
        #endregion
        #region 获取指定预约设置下的日期选项
        /// <summary>
        /// 获取指定预约设置下的日期选项
        /// </summary>
        /// <param name="eid">预约Key</param>
        /// <returns></returns>
        public DataTable GetOptions(string eid)
        {
            // All columns of the rows for one ud_eid, ascending by ud_index. Add and Update in
            // this class never write ud_index.
            string sql = "select * from SOLLAZO_UseDate where ud_eid=@eid order by ud_index asc";
            // The key is passed as a string with its type inferred from the value, the same as in
            // isExist above.
            SqlParameter param = new SqlParameter("eid", (object)eid);
            // Runs on WebConnection.ConnectionString without a transaction.
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sql, new SqlParameter[] { param });
        }
        #endregion
    }
}
