/*
 * Gives data access to the SOLLAZO_MeetingRepeat table. Column constants and typed parameter
 * factories feed Add and Update, which build INSERT and UPDATE text from only the model fields
 * marked as assigned. Generic reads, deletes, scalar lookups and existence checks wrap
 * caller-supplied WHERE fragments, and paging goes through inherited SqlPagingHandler methods.
 * Statements run on a passed SqlTransaction when there is one, otherwise on
 * WebConnection.ConnectionString. Paging and isExist always use the connection string.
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
    ///SOLLAZO_MeetingRepeat数据访问层
    /// </summary>
    public class SOLLAZO_MeetingRepeat_DAL : SqlPagingHandler
    {
		/// <summary>
		/// These names serve as SQL identifiers and, with an @ prefix, as parameter names. Add and
		/// Update build placeholders as "@" plus the constant, so each factory's parameter name
		/// must match its constant.
		/// </summary>
		public const string mr_id = "mr_id";
		public const string mr_index = "mr_index";
		public const string mr_rpt = "mr_rpt";
		public const string mr_params = "mr_params";
		public const string mr_cdate = "mr_cdate";
		public const string mr_udate = "mr_udate";

		/// <summary>
		/// Each factory returns a new parameter typed for its column with SourceColumn set. Passing
		/// Convert.DBNull as value sends SQL NULL.
		/// </summary>
		public SqlParameter mr_idParam(object  value)
		{
			 return new SqlParameter("@mr_id", SqlDbType.UniqueIdentifier){ SourceColumn = mr_id, Value = value};
        }
						
		public SqlParameter mr_indexParam(object  value)
		{
			 return new SqlParameter("@mr_index", SqlDbType.Int){ SourceColumn = mr_index, Value = value};
        }
						
		public SqlParameter mr_rptParam(object  value)
		{
			 // mr_rpt is sent as an integer, while mr_params is sent as NVarChar text.
			 return new SqlParameter("@mr_rpt", SqlDbType.Int){ SourceColumn = mr_rpt, Value = value};
        }
						
		public SqlParameter mr_paramsParam(object  value)
		{
			 return new SqlParameter("@mr_params", SqlDbType.NVarChar){ SourceColumn = mr_params, Value = value};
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
        /// 将实体对象SOLLAZO_MeetingRepeat_Model  对象插入到数据表：SOLLAZO_MeetingRepeat
		/// </summary>
 		/// <param name="model"></param>
        public bool Add(SOLLAZO_MeetingRepeat_Model model, SqlTransaction tran)
        {

            List<SqlParameter> parm = new List<SqlParameter>();
            List<string> coll = new List<string>();

            // Only assigned fields become columns. A set DBNull flag writes NULL instead of the
            // model value. mr_index has no branch, so Add never writes it.
            if (model.IsAssignment_mr_id)
            {
                coll.Add(mr_id);
                parm.Add(mr_idParam(model.DBNull_mr_id ? Convert.DBNull : model.mr_id));
            }
            if (model.IsAssignment_mr_rpt)
            {
                coll.Add(mr_rpt);
                parm.Add(mr_rptParam(model.DBNull_mr_rpt ? Convert.DBNull : model.mr_rpt));
            }
                        if (model.IsAssignment_mr_params)
            {
                coll.Add(mr_params);
                parm.Add(mr_paramsParam(model.DBNull_mr_params ? Convert.DBNull : model.mr_params));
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
                        
            // Example: with only mr_rpt and mr_params assigned, the text becomes INSERT INTO
            // SOLLAZO_MeetingRepeat(mr_rpt,mr_params) VALUES (@mr_rpt,@mr_params), and parm holds
            // those two parameters in that order.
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
            // A non-null transaction keeps the insert inside the caller's unit of work; otherwise
            // the helper gets the connection string.
            if (tran != null)
            {
                count = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql.ToString(), parm.ToArray());
            }
            else
            {
                count = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), parm.ToArray());
            }
            // True only when the helper reports at least one affected row.
            if (count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 更新对象方法
        /// 将实体对象SOLLAZO_MeetingRepeat_Model  对象转化为数据行，然后更新到数据表：SOLLAZO_MeetingRepeat
        /// </summary>
        /// <param name="model"></param>
        public bool Update(SOLLAZO_MeetingRepeat_Model model, SqlTransaction tran)
        {

            List<SqlParameter> parm = new List<SqlParameter>();
            StringBuilder strSql = new StringBuilder();

            // Only mr_rpt, mr_params, mr_cdate and mr_udate can be set; mr_id and mr_index are
            // never changed, and mr_id only selects the row.
            strSql.Append(string.Format("Update {0} Set ", TableName));
            if (model.IsAssignment_mr_rpt)
            {
 
                strSql.Append(string.Format("{0} = @{0},", mr_rpt));
                parm.Add(mr_rptParam(model.DBNull_mr_rpt ? Convert.DBNull : model.mr_rpt));
            }
            if (model.IsAssignment_mr_params)
            {
 
                strSql.Append(string.Format("{0} = @{0},", mr_params));
                parm.Add(mr_paramsParam(model.DBNull_mr_params ? Convert.DBNull : model.mr_params));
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
            // Removes the comma after the last "col = @col," fragment. Example: with only mr_udate
            // assigned, the final text is Update SOLLAZO_MeetingRepeat Set mr_udate = @mr_udate
            // Where mr_id=@mr_id, with parameters @mr_udate then @mr_id.
            strSql = strSql.Length > 0 ? strSql.Remove(strSql.Length - 1, 1) : strSql;
            strSql.Append(" Where mr_id=@mr_id  ");

			// model.mr_id is used as the key with no DBNull check, so the model must carry the id
			// of the row to update.
			parm.Add(mr_idParam(model.mr_id));
            int count = 0;


            // With a transaction, the update takes part in the caller's work; without one, it runs
            // on the connection string.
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
        /// 从数据表：SOLLAZO_MeetingRepeat 中，查询主键等于key的那条记录，
		/// 创建实体对象：SOLLAZO_MeetingRepeat_Model 
		/// </summary>
        public DataRow GetModelData(Guid key, SqlTransaction tran)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Select ");
            strSql.Append(this.GetAllColumn());
            strSql.Append(string.Format(" From {0} ", TableName));
            // Filters on the key column through the same mr_idParam factory that supplies the
            // value.
            strSql.Append(string.Format(" Where {0}=@{0} ", mr_id));

            DataTable table = null;
            if (tran == null)
                table = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), mr_idParam(key));
            else
                table = SQLServerHelper.DataTable(tran, CommandType.Text, strSql.ToString(), mr_idParam(key));
            // Returns the first matching row, or null when none matches.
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
        /// Must stay in step with the column constants; GetModelData selects exactly these six
        /// columns in this order.
        /// </summary>
        public string GetAllColumn()
        {
            return "mr_id, mr_index, mr_rpt, mr_params, mr_cdate, mr_udate";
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
            // Always runs on the connection string, never a transaction; the inherited
            // CursorPageInfo does the paging over the caller's SQL.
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
            // is returned and the page query is skipped.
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
            // The outer SELECT returns a row only when the subquery finds one, so a null scalar
            // means no match. An empty where tests whether the table holds any row.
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
            // An empty where leaves out the WHERE keyword, so every row in the table is deleted;
            // the affected-row count is returned unchanged.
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
            // True when at least one row was deleted.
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
            // column goes into the SELECT list verbatim, so an aggregate expression works as well
            // as a column name. The helper's scalar result is returned unchanged.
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
            // The FROM text is supplied by the caller instead of TableName. Empty Where or Order
            // strings drop their keywords.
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
        /// Public static and not readonly, so assigning it redirects every statement in this class
        /// that is built from TableName.
        /// </summary>
        public static string TableName = "SOLLAZO_MeetingRepeat";
    }
}
