/*
 * Reads and writes the SOLLAZO_EquipmentUse table through SQLServerHelper. It also runs queries
 * that join it to SOLLAZO_Equipment and SOLLAZO_User to list usage periods and detect clashes.
 * Column-name constants and matching SqlParameter factories are shared by Add and Update, which
 * build their INSERT or UPDATE text only from the fields the model marks as assigned. Values
 * always travel as parameters whose names are the column names prefixed with '@'. Several methods
 * take a SqlTransaction that, when non-null, runs the command inside it; otherwise they open work
 * on WebConnection.ConnectionString.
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
	/// 异常设备使用记表业务
	/// </summary>
    public class SOLLAZO_EquipmentUse_DAL : SqlPagingHandler
    {
		#region 属性定义
        /// <summary>
        /// 表名
        /// </summary>
        public static string TableName = "SOLLAZO_EquipmentUse";
        /// <summary>
        /// 使用记录表主键
        /// </summary>
        public const string eu_id = "eu_id"; 
        /// <summary>
        /// 使用日期
        /// </summary>
        public const string eu_index = "eu_index"; 
        /// <summary>
        /// 使用人
        /// </summary>
        public const string eu_uid = "eu_uid"; 
        /// <summary>
        /// 使用项目
        /// </summary>
        public const string eu_pid = "eu_pid"; 
        /// <summary>
        /// 设备主键
        /// </summary>
        public const string eu_eid = "eu_eid"; 
        /// <summary>
        /// 使用日期表主键
        /// </summary>
        public const string eu_udid = "eu_udid"; 
        /// <summary>
        /// 预约记录
        /// </summary>
        public const string eu_bid = "eu_bid"; 
        /// <summary>
        /// 使用开始时间
        /// </summary>
        public const string eu_start = "eu_start"; 
        /// <summary>
        /// 使用结束时间
        /// </summary>
        public const string eu_end = "eu_end"; 
        /// <summary>
        /// 创建时间
        /// </summary>
        public const string eu_cdate = "eu_cdate"; 
        /// <summary>
        /// 维护时间
        /// </summary>
        public const string eu_edate = "eu_edate"; 
		#endregion
        
		/// <summary>
        /// 使用记录表主键
        /// </summary>
        public SqlParameter eu_idParam(object value)
        {
            // The "@eu_id" name must equal '@' plus the eu_id constant, because Add and Update
            // build placeholders that way; the value is passed as given, so Convert.DBNull becomes
            // SQL NULL.
            return new SqlParameter("@eu_id", SqlDbType.UniqueIdentifier) { SourceColumn = eu_id, Value = value };
        }
        /// <summary>
        /// 使用日期
        /// </summary>
        public SqlParameter eu_indexParam(object value)
        {
            // Typed Int, unlike the identifier columns, which are UniqueIdentifier.
            return new SqlParameter("@eu_index", SqlDbType.Int) { SourceColumn = eu_index, Value = value };
        }
        /// <summary>
        /// 使用人
        /// </summary>
        public SqlParameter eu_uidParam(object value)
        {
            // Each identifier factory below follows the same pattern: its parameter name matches
            // the placeholder that Add and Update emit for its column.
            return new SqlParameter("@eu_uid", SqlDbType.UniqueIdentifier) { SourceColumn = eu_uid, Value = value };
        }
        /// <summary>
        /// 使用项目
        /// </summary>
        public SqlParameter eu_pidParam(object value)
        {
            return new SqlParameter("@eu_pid", SqlDbType.UniqueIdentifier) { SourceColumn = eu_pid, Value = value };
        }
        /// <summary>
        /// 设备主键
        /// </summary>
        public SqlParameter eu_eidParam(object value)
        {
            return new SqlParameter("@eu_eid", SqlDbType.UniqueIdentifier) { SourceColumn = eu_eid, Value = value };
        }
        /// <summary>
        /// 使用日期表主键
        /// </summary>
        public SqlParameter eu_udidParam(object value)
        {
            return new SqlParameter("@eu_udid", SqlDbType.UniqueIdentifier) { SourceColumn = eu_udid, Value = value };
        }
        /// <summary>
        /// 预约记录
        /// </summary>
        public SqlParameter eu_bidParam(object value)
        {
            return new SqlParameter("@eu_bid", SqlDbType.UniqueIdentifier) { SourceColumn = eu_bid, Value = value };
        }
        /// <summary>
        /// 使用开始时间
        /// </summary>
        public SqlParameter eu_startParam(object value)
        {
            // SqlDbType.DateTime maps to SQL Server datetime, whose range starts well after
            // DateTime.MinValue, so an unset DateTime value is rejected when the command executes.
            return new SqlParameter("@eu_start", SqlDbType.DateTime) { SourceColumn = eu_start, Value = value };
        }
        /// <summary>
        /// 使用结束时间
        /// </summary>
        public SqlParameter eu_endParam(object value)
        {
            return new SqlParameter("@eu_end", SqlDbType.DateTime) { SourceColumn = eu_end, Value = value };
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        public SqlParameter eu_cdateParam(object value)
        {
            return new SqlParameter("@eu_cdate", SqlDbType.DateTime) { SourceColumn = eu_cdate, Value = value };
        }
        /// <summary>
        /// 维护时间
        /// </summary>
        public SqlParameter eu_edateParam(object value)
        {
            return new SqlParameter("@eu_edate", SqlDbType.DateTime) { SourceColumn = eu_edate, Value = value };
        }

		/// <summary>
        ///  添加一条信息
        /// </summary>
        public bool Add(EldaTor.SOLLAZO_EquipmentUse_Model model, SqlTransaction tran)
        {
            // Both lists grow in step, one column name and one parameter per assigned field, so
            // the placeholders built later line up with the parameters.
            List<SqlParameter> param = new List<SqlParameter>();
            List<string> tmp_column = new List<string>();
			// A field enters the INSERT only when its IsAssignment flag is set; any omitted column
			// gets its column default or NULL from the database.
			if (model.IsAssignment_eu_id)
			{
                tmp_column.Add(eu_id);
                // The DBNull flag writes SQL NULL in place of the model value; the cast to object
                // lets both branches of the conditional share one type.
                param.Add(eu_idParam(model.DBNull_eu_id ? Convert.DBNull : (object)model.eu_id));
			}
			if (model.IsAssignment_eu_uid)
			{
                tmp_column.Add(eu_uid);
				param.Add(eu_uidParam(model.DBNull_eu_uid?Convert.DBNull : (object)model.eu_uid));
			}
			if (model.IsAssignment_eu_pid)
			{
                tmp_column.Add(eu_pid);
				param.Add(eu_pidParam(model.DBNull_eu_pid?Convert.DBNull : (object)model.eu_pid));
			}
			if (model.IsAssignment_eu_eid)
			{
                tmp_column.Add(eu_eid);
				param.Add(eu_eidParam(model.DBNull_eu_eid?Convert.DBNull : (object)model.eu_eid));
			}
			if (model.IsAssignment_eu_udid)
			{
                tmp_column.Add(eu_udid);
				param.Add(eu_udidParam(model.DBNull_eu_udid?Convert.DBNull : (object)model.eu_udid));
			}
			if (model.IsAssignment_eu_bid)
			{
                tmp_column.Add(eu_bid);
				param.Add(eu_bidParam(model.DBNull_eu_bid?Convert.DBNull : (object)model.eu_bid));
			}
			if (model.IsAssignment_eu_start)
			{
                tmp_column.Add(eu_start);
				param.Add(eu_startParam(model.DBNull_eu_start?Convert.DBNull : (object)model.eu_start));
			}
			if (model.IsAssignment_eu_end)
			{
                tmp_column.Add(eu_end);
				param.Add(eu_endParam(model.DBNull_eu_end?Convert.DBNull : (object)model.eu_end));
			}
			if (model.IsAssignment_eu_cdate)
			{
                tmp_column.Add(eu_cdate);
				param.Add(eu_cdateParam(model.DBNull_eu_cdate?Convert.DBNull : (object)model.eu_cdate));
			}
			if (model.IsAssignment_eu_edate)
			{
                tmp_column.Add(eu_edate);
				param.Add(eu_edateParam(model.DBNull_eu_edate?Convert.DBNull : (object)model.eu_edate));
			}
			
            // For example, with only eu_id and eu_start assigned, the text becomes "INSERT INTO
            // SOLLAZO_EquipmentUse(eu_id,eu_start) VALUES (@eu_id,@eu_start)".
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
            // Drops the comma left after the last placeholder.
            insertColumn.Remove(insertColumn.Length - 1, 1);
            insertColumn.Append(')');
            int result = 0;
            // A supplied transaction makes the insert part of the caller's unit of work; otherwise
            // it runs on its own connection.
            if (tran != null)
            {
                result = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, insertColumn.ToString(), param.ToArray());
            }
            else
            {
                result = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, insertColumn.ToString(), param.ToArray());
            }
            // True when the statement reports at least one affected row.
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
        public bool Update(EldaTor.SOLLAZO_EquipmentUse_Model model, SqlTransaction tran)
        {
            // eu_id never appears in the SET list, only in the WHERE clause, so the key stays
            // unchanged.
            List<SqlParameter> param = new List<SqlParameter>();
            StringBuilder strUpdate = new StringBuilder();
            strUpdate.Append(string.Format("Update {0} Set ", TableName));
			if (model.IsAssignment_eu_uid)
			{
				// Each assigned column appends "col = @col," and the final comma is trimmed after
				// the loop.
				strUpdate.Append(string.Format("{0} = @{0},", eu_uid));
				param.Add(eu_uidParam(model.DBNull_eu_uid?Convert.DBNull : (object)model.eu_uid));
			}
			if (model.IsAssignment_eu_pid)
			{
				strUpdate.Append(string.Format("{0} = @{0},", eu_pid));
				param.Add(eu_pidParam(model.DBNull_eu_pid?Convert.DBNull : (object)model.eu_pid));
			}
			if (model.IsAssignment_eu_eid)
			{
				strUpdate.Append(string.Format("{0} = @{0},", eu_eid));
				param.Add(eu_eidParam(model.DBNull_eu_eid?Convert.DBNull : (object)model.eu_eid));
			}
			if (model.IsAssignment_eu_udid)
			{
				strUpdate.Append(string.Format("{0} = @{0},", eu_udid));
				param.Add(eu_udidParam(model.DBNull_eu_udid?Convert.DBNull : (object)model.eu_udid));
			}
			if (model.IsAssignment_eu_bid)
			{
				strUpdate.Append(string.Format("{0} = @{0},", eu_bid));
				param.Add(eu_bidParam(model.DBNull_eu_bid?Convert.DBNull : (object)model.eu_bid));
			}
			if (model.IsAssignment_eu_start)
			{
				strUpdate.Append(string.Format("{0} = @{0},", eu_start));
				param.Add(eu_startParam(model.DBNull_eu_start?Convert.DBNull : (object)model.eu_start));
			}
			if (model.IsAssignment_eu_end)
			{
				strUpdate.Append(string.Format("{0} = @{0},", eu_end));
				param.Add(eu_endParam(model.DBNull_eu_end?Convert.DBNull : (object)model.eu_end));
			}
			if (model.IsAssignment_eu_cdate)
			{
				strUpdate.Append(string.Format("{0} = @{0},", eu_cdate));
				param.Add(eu_cdateParam(model.DBNull_eu_cdate?Convert.DBNull : (object)model.eu_cdate));
			}
			if (model.IsAssignment_eu_edate)
			{
				strUpdate.Append(string.Format("{0} = @{0},", eu_edate));
				param.Add(eu_edateParam(model.DBNull_eu_edate?Convert.DBNull : (object)model.eu_edate));
			}
			
            // The builder already holds "Update ... Set ", so the length test always passes and
            // the last character is removed. With only eu_end assigned, the result is "Update
            // SOLLAZO_EquipmentUse Set eu_end = @eu_end Where eu_id=@eu_id".
            strUpdate = strUpdate.Length > 0 ? strUpdate.Remove(strUpdate.Length - 1, 1) : strUpdate;
            strUpdate.Append(" Where eu_id=@eu_id  ");
            // The key is bound straight from model.eu_id, without consulting its IsAssignment or
            // DBNull flags.
            param.Add(eu_idParam(model.eu_id));
            int result = 0;
            if (tran != null)
            {
                result = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strUpdate.ToString(), param.ToArray());
            }
            else
            {
                result = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strUpdate.ToString(), param.ToArray());
            }
            // False when no row has the given eu_id.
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
            // Builds "Select <all columns> From SOLLAZO_EquipmentUse Where eu_id=@eu_id", with the
            // column list taken from GetAllColumn.
            StringBuilder strSelect = new StringBuilder();
            strSelect.Append("Select ");
            strSelect.Append(GetAllColumn());
            strSelect.Append(string.Format(" From {0} ",TableName));
            strSelect.Append(string.Format(" Where {0}=@{0} ", eu_id));
            DataTable dt = null;
            if (tran == null)
            {
                dt = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSelect.ToString(), new SqlParameter[] { this.eu_idParam(key) });
            }
            else
            {
                dt = SQLServerHelper.DataTable(tran, CommandType.Text, strSelect.ToString(), new SqlParameter[] { this.eu_idParam(key) });
            }
            // Returns the first matching row, or null when the key is not found, so callers must
            // check for null.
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
            // The same eleven columns as the constants above, in the same order; GetModelData
            // relies on this list.
            return "eu_id, eu_index, eu_uid, eu_pid, eu_eid, eu_udid, eu_bid, eu_start, eu_end, eu_cdate, eu_edate";
        }

        #region Public Method

        /// <summary>
        /// 游标分页示例 建议百万行级别以上使用 设计为使用者执行业务SQL 之后用此方法分页 所以不建议扩大传入的SQL便于业务重用
        /// </summary>
        public DataTable CursorPageingQuery(string execSql, int pageindex, int pagesize, out int pageCount, out int recoredcount)
        {
            // Forwards to the base class's CursorPageInfo with the web connection string, so this
            // always runs outside any transaction.
            return this.CursorPageInfo(WebConnection.ConnectionString, execSql, pageindex, pagesize, out pageCount, out recoredcount);
        }

        /// <summary>
        /// 行号分页示例 最好配套科学的索引进行使用 or 的逻辑可能会导致查询很慢 设计为使用者执行业务SQL 之后用此方法分页 
        /// 所以不建议扩大传入的SQL便于业务重用 或在业务中组装SQL
        /// </summary>
        public DataTable Pageing(string Column, string From, string Where, string Order, SqlParameter[] param, int pageStart, int pageEnd, out int count)
        {
            // The count query runs first; a zero count returns a new DataTable with no columns and
            // skips the page query entirely.
            count = this.RowNumberPageingCount(WebConnection.ConnectionString, Where, From, param);
            if (count == 0)
            {
                return new DataTable();
            }
            else
            {
                // Where, From, Order and the parameters are handed to the base paging method as
                // given, together with the page bounds.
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
            // The outer Select returns a single row holding 1 only when a matching row exists; any
            // non-null scalar is read as true. An empty where omits the WHERE keyword, so the
            // check becomes "does the table have any rows".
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
            // An empty where omits the WHERE keyword and deletes every row in the table; the
            // return value is the affected row count.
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
            // Turns DeleteWhere's count into a yes or no: true when at least one row was deleted.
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
            // The column text is inserted verbatim. For example, column "Count(*)" with where
            // "eu_uid=@eu_uid" gives "Select Count(*) From SOLLAZO_EquipmentUse WHERE
            // eu_uid=@eu_uid".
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
            // The From text comes from the caller rather than TableName, so it can name any table
            // or join. Empty Where or Order strings drop their keywords.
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
        /// 品鉴设备提供选择
        /// </summary>
        public DataTable GetEquipmentUse(Guid eid, DateTime start, DateTime end)
        {
            // Lists uses of one piece of equipment that lie wholly inside [start, end]. For
            // example, a range of 09:00–12:00 includes a 09:30–10:30 use but excludes a
            // 11:30–12:30 use that runs past the end. The LEFT JOIN keeps uses without a matching
            // user, with u_name returned as NULL.
            string strsql = string.Format(@"
            Select eu_start,eu_end,e_name,u_name From (SOLLAZO_EquipmentUse INNER JOIN SOLLAZO_Equipment ON eu_eid = e_id)
            LEFT JOIN SOLLAZO_User ON u_id = eu_uid
            Where eu_eid=@eu_eid AND eu_start >= @start AND eu_end <=@end 
            ");
            SqlParameter Param1 = new SqlParameter("@eu_eid", SqlDbType.UniqueIdentifier);
            Param1.Value = eid;
            SqlParameter Param2 = new SqlParameter("@start", SqlDbType.DateTime);
            Param2.Value = start;
            SqlParameter Param3 = new SqlParameter("@end", SqlDbType.DateTime);
            Param3.Value = end;
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strsql, Param1, Param2, Param3);
        }

        /// <summary>
        /// 获取预约时间段
        /// </summary>
        public DataTable GetBookingUseTime(Guid b_id)
        {
            // Returns every start and end pair recorded under the given booking id, in no stated
            // order.
            string sqlstr = "Select eu_start,eu_end From SOLLAZO_EquipmentUse Where eu_bid=@eu_bid ";
            SqlParameter Param1 = new SqlParameter("@eu_bid", SqlDbType.UniqueIdentifier);
            Param1.Value = b_id;
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sqlstr, Param1);
        }

        /// <summary>
        /// 检查预约时间是否冲突
        /// </summary>
        public bool IsTimeOverlap(Guid eid, DateTime b_start, DateTime b_end, SqlTransaction tran)
        {
            // Two periods overlap when the existing start is before the new end and the existing
            // end is after the new start. Against an existing 09:00–10:00 use, a new 10:00–11:00
            // use does not conflict, because eu_end > @start fails. A new 09:30–11:00 use does
            // conflict. Only uses joined to an existing equipment row are counted.
            string sqlstr = string.Format(@"Select 1 Where 
                            Exists(
                                Select 1 From (SOLLAZO_Equipment INNER JOIN SOLLAZO_EquipmentUse ON e_id = eu_eid)
                                Where
                                e_id = @eid AND
                                eu_start < @end
                                AND eu_end > @start
                            )");
            SqlParameter Param1 = new SqlParameter("@end", SqlDbType.DateTime);
            Param1.Value = b_end;
            SqlParameter Param2 = new SqlParameter("@start", SqlDbType.DateTime);
            Param2.Value = b_start;
            SqlParameter Param3 = new SqlParameter("@eid", SqlDbType.UniqueIdentifier);
            Param3.Value = eid;
            // The transaction is passed straight through, so the check sees rows the caller's
            // transaction has already written.
            object value = SQLServerHelper.ExecuteScalar(tran, CommandType.Text, sqlstr, Param1, Param2, Param3);
            // A null or DBNull scalar means no overlapping row was found.
            if (value == null || value == Convert.DBNull)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 当天设备使用情况
        /// </summary>
        public DataTable GetCurrentEquipmentUse(DateTime now)
        {
            // Selects uses that start within the given day, earliest first. The inner joins leave
            // out any use whose equipment or user row is missing.
            string sqlstr = @"Select u_name ,e_name,  eu_start, eu_end,u_id From 

                        ( SOLLAZO_EquipmentUse INNER JOIN SOLLAZO_Equipment  ON eu_eid = e_id)

                        INNER JOIN SOLLAZO_User ON eu_uid = u_id
                        
                        Where eu_start >= @start AND eu_start <= @end
                        
                        Order by eu_start ";
            SqlParameter Param1 = new SqlParameter("@start", SqlDbType.DateTime); //当天时间起始 00:00:00
            // Formatting with a fixed time of day and parsing it back moves the value to the day's
            // boundary; for a time of 14:25, the bounds become 00:00:00 and 23:59:59 of that same
            // date.
            Param1.Value = Convert.ToDateTime(now.ToString("yyyy-MM-dd 00:00:00"));
            SqlParameter Param2 = new SqlParameter("@end", SqlDbType.DateTime); //当天时间最后 23:59:59
            Param2.Value = Convert.ToDateTime(now.ToString("yyyy-MM-dd 23:59:59"));
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sqlstr, Param1, Param2);
        }

        /// <summary>
        /// 获取当前用户在某段时间内已经使用的设备
        /// </summary>
        public DataTable GetUserUseTime(Guid uid, DateTime start, DateTime end)
        {
            // Like GetEquipmentUse, but filtered by user and using an inner join to the user
            // table, so only uses wholly inside [start, end] with an existing user are returned.
            string strsql = string.Format(@"
            Select eu_start,eu_end,e_name,u_name From (SOLLAZO_EquipmentUse INNER JOIN SOLLAZO_Equipment ON eu_eid = e_id)
            INNER JOIN SOLLAZO_User ON u_id = eu_uid
            Where eu_uid=@eu_uid AND eu_start >= @start AND eu_end <=@end 
            ");
            SqlParameter Param1 = new SqlParameter("@eu_uid", SqlDbType.UniqueIdentifier);
            Param1.Value = uid;
            SqlParameter Param2 = new SqlParameter("@start", SqlDbType.DateTime);
            Param2.Value = start;
            SqlParameter Param3 = new SqlParameter("@end", SqlDbType.DateTime);
            Param3.Value = end;
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strsql, Param1, Param2, Param3);
        }

        /// <summary>
        /// 根据设备使用表关联表D 的 主键 获取 eu_id
        /// </summary>
        public Guid GetUseDateEuId(string udid)
        {
            // Looks up a use record by its eu_udid value.
            string sqlstr = "select eu_id from SOLLAZO_EquipmentUse where eu_udid=@udid";
            // This parameter is built from the string value itself, so its type is inferred from
            // the string rather than set to UniqueIdentifier as elsewhere.
            SqlParameter param = new SqlParameter("udid", udid);
            Object value = SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, sqlstr, param);
            // No row and a NULL eu_id both give Guid.Empty; otherwise the scalar's text is parsed
            // into a Guid.
            if (value == null)
            {
                return Guid.Empty;
            }
            else if (value != Convert.DBNull)
            {
                return new Guid(value.ToString());
            }
            return Guid.Empty;
        }
        #endregion


    }
}
