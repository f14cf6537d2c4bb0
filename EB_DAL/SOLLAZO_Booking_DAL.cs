/*
 * Maps the SOLLAZO_Booking table to SQL Server commands. Column-name constants and matching
 * parameter factories feed Add and Update, which build INSERT and UPDATE text only from model
 * fields flagged as assigned, sending DBNull for fields flagged null. Generic helpers splice
 * caller-written column, WHERE and ORDER fragments into SELECT, DELETE and EXISTS queries, while
 * paging is handed to the SqlPagingHandler base. Data calls go through SQLServerHelper: the
 * generic methods use the given transaction when there is one and WebConnection.ConnectionString
 * otherwise, while each workflow method at the end uses one fixed route. Those workflow methods
 * read and write the two integer columns b_tVerify and b_mVerify, and the lists select rows by
 * particular values of each.
 */
using System.Data;
using System.Data.SqlClient;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using TorleNo;
using System.Collections.Generic;

namespace EB_DAL
{
    /// <summary>
    ///SOLLAZO_Booking_DAL
    /// </summary>
    public class SOLLAZO_Booking_DAL : SqlPagingHandler
    {
              
		/// <summary>
		/// TableName is a mutable public static field that Add, Update, GetModelData, isExist,
		/// DeleteWhere and GetScalar build their SQL from, so reassigning it retargets them for
		/// every instance; the workflow queries below name SOLLAZO_Booking literally and would not
		/// follow the change.
		/// </summary>
		public static string TableName = "SOLLAZO_Booking";
		
        #region PropertyGET
        //Key-PK
        public const string b_id = "b_id";
		
		/// <summary>
		/// b_index has no IsAssignment branch in Add or Update, so this class never writes it; it
		/// is read through GetAllColumn and used as the sort key by the workflow lists.
		/// </summary>
		public const string b_index = "b_index";
		
		public const string b_pid = "b_pid";
		
		public const string b_uid = "b_uid";
		
		public const string b_eid = "b_eid";
		
		public const string b_note = "b_note";
		
		public const string b_stype = "b_stype";
		
		public const string b_start = "b_start";
		
		public const string b_end = "b_end";
		
		public const string b_btime = "b_btime";
		
		public const string b_fee = "b_fee";
		
		public const string b_tVerify = "b_tVerify";
		
		public const string b_tVerifyNote = "b_tVerifyNote";
		
		public const string b_mVerify = "b_mVerify";
		
		public const string b_mVerifyNote = "b_mVerifyNote";
		
		public const string b_cdate = "b_cdate";
		
		public const string b_udate = "b_udate";
		
		#endregion

        #region PropertyBINDGET
        
		public SqlParameter b_idParam(object value)
        {
            return new SqlParameter("@" + b_id, SqlDbType.UniqueIdentifier){ SourceColumn = b_id, Value = value};
        }
        
		public SqlParameter b_indexParam(object value)
        {
            return new SqlParameter("@" + b_index, SqlDbType.Int){ SourceColumn = b_index, Value = value};
        }
        
		public SqlParameter b_pidParam(object value)
        {
            return new SqlParameter("@" + b_pid, SqlDbType.UniqueIdentifier){ SourceColumn = b_pid, Value = value};
        }
        
		public SqlParameter b_uidParam(object value)
        {
            return new SqlParameter("@" + b_uid, SqlDbType.UniqueIdentifier){ SourceColumn = b_uid, Value = value};
        }
        
		public SqlParameter b_eidParam(object value)
        {
            return new SqlParameter("@" + b_eid, SqlDbType.UniqueIdentifier){ SourceColumn = b_eid, Value = value};
        }
        
		public SqlParameter b_noteParam(object value)
        {
            return new SqlParameter("@" + b_note, SqlDbType.NVarChar){ SourceColumn = b_note, Value = value};
        }
        
		public SqlParameter b_stypeParam(object value)
        {
            return new SqlParameter("@" + b_stype, SqlDbType.Int){ SourceColumn = b_stype, Value = value};
        }
        
		public SqlParameter b_startParam(object value)
        {
            return new SqlParameter("@" + b_start, SqlDbType.DateTime){ SourceColumn = b_start, Value = value};
        }
        
		public SqlParameter b_endParam(object value)
        {
            return new SqlParameter("@" + b_end, SqlDbType.DateTime){ SourceColumn = b_end, Value = value};
        }
        
		public SqlParameter b_btimeParam(object value)
        {
            return new SqlParameter("@" + b_btime, SqlDbType.Int){ SourceColumn = b_btime, Value = value};
        }
        
		public SqlParameter b_feeParam(object value)
        {
            return new SqlParameter("@" + b_fee, SqlDbType.Decimal){ SourceColumn = b_fee, Value = value};
        }
        
		public SqlParameter b_tVerifyParam(object value)
        {
            return new SqlParameter("@" + b_tVerify, SqlDbType.Int){ SourceColumn = b_tVerify, Value = value};
        }
        
		public SqlParameter b_tVerifyNoteParam(object value)
        {
            return new SqlParameter("@" + b_tVerifyNote, SqlDbType.NVarChar){ SourceColumn = b_tVerifyNote, Value = value};
        }
        
		public SqlParameter b_mVerifyParam(object value)
        {
            return new SqlParameter("@" + b_mVerify, SqlDbType.Int){ SourceColumn = b_mVerify, Value = value};
        }
        
		public SqlParameter b_mVerifyNoteParam(object value)
        {
            return new SqlParameter("@" + b_mVerifyNote, SqlDbType.NVarChar){ SourceColumn = b_mVerifyNote, Value = value};
        }
        
		public SqlParameter b_cdateParam(object value)
        {
            return new SqlParameter("@" + b_cdate, SqlDbType.DateTime){ SourceColumn = b_cdate, Value = value};
        }
        
		public SqlParameter b_udateParam(object value)
        {
            return new SqlParameter("@" + b_udate, SqlDbType.DateTime){ SourceColumn = b_udate, Value = value};
        }
        #endregion
        
		#region ExtMethod

        /// <summary>
        /// 新增數據
        /// </summary>
        /// <param key="model">實體</param>
        /// <param key="trans">工作單元</param>
        /// <returns></returns>
        public bool Add(EldaTor.SOLLAZO_Booking_Model model, System.Data.SqlClient.SqlTransaction tran)
        {
            // fieldList and paramList grow in lockstep: each assigned field adds its column name
            // to one and its parameter to the other, so position i in the column list lines up
            // with placeholder i in VALUES.
            List<SqlParameter> paramList = new List<SqlParameter>();
			List<string> fieldList = new List<string>();
			// Only fields whose IsAssignment flag is true join the INSERT, and the rest are left
			// out of the statement entirely. When the DBNull_ flag is also true the parameter
			// carries DBNull.Value instead of the model's value, so "assigned as null" writes NULL
			// while "not assigned" omits the column.
			if (model.IsAssignment_b_id){
				fieldList.Add(b_id);
				paramList.Add(b_idParam(model.DBNull_b_id?DBNull.Value:(object)model.b_id));
			}
			if (model.IsAssignment_b_pid){
				fieldList.Add(b_pid);
				paramList.Add(b_pidParam(model.DBNull_b_pid?DBNull.Value:(object)model.b_pid));
			}
			if (model.IsAssignment_b_uid){
				fieldList.Add(b_uid);
				paramList.Add(b_uidParam(model.DBNull_b_uid?DBNull.Value:(object)model.b_uid));
			}
			if (model.IsAssignment_b_eid){
				fieldList.Add(b_eid);
				paramList.Add(b_eidParam(model.DBNull_b_eid?DBNull.Value:(object)model.b_eid));
			}
			if (model.IsAssignment_b_note){
				fieldList.Add(b_note);
				paramList.Add(b_noteParam(model.DBNull_b_note?DBNull.Value:(object)model.b_note));
			}
			if (model.IsAssignment_b_stype){
				fieldList.Add(b_stype);
				paramList.Add(b_stypeParam(model.DBNull_b_stype?DBNull.Value:(object)model.b_stype));
			}
			if (model.IsAssignment_b_start){
				fieldList.Add(b_start);
				paramList.Add(b_startParam(model.DBNull_b_start?DBNull.Value:(object)model.b_start));
			}
			if (model.IsAssignment_b_end){
				fieldList.Add(b_end);
				paramList.Add(b_endParam(model.DBNull_b_end?DBNull.Value:(object)model.b_end));
			}
			if (model.IsAssignment_b_btime){
				fieldList.Add(b_btime);
				paramList.Add(b_btimeParam(model.DBNull_b_btime?DBNull.Value:(object)model.b_btime));
			}
			if (model.IsAssignment_b_fee){
				fieldList.Add(b_fee);
				paramList.Add(b_feeParam(model.DBNull_b_fee?DBNull.Value:(object)model.b_fee));
			}
			if (model.IsAssignment_b_tVerify){
				fieldList.Add(b_tVerify);
				paramList.Add(b_tVerifyParam(model.DBNull_b_tVerify?DBNull.Value:(object)model.b_tVerify));
			}
			if (model.IsAssignment_b_tVerifyNote){
				fieldList.Add(b_tVerifyNote);
				paramList.Add(b_tVerifyNoteParam(model.DBNull_b_tVerifyNote?DBNull.Value:(object)model.b_tVerifyNote));
			}
			if (model.IsAssignment_b_mVerify){
				fieldList.Add(b_mVerify);
				paramList.Add(b_mVerifyParam(model.DBNull_b_mVerify?DBNull.Value:(object)model.b_mVerify));
			}
			if (model.IsAssignment_b_mVerifyNote){
				fieldList.Add(b_mVerifyNote);
				paramList.Add(b_mVerifyNoteParam(model.DBNull_b_mVerifyNote?DBNull.Value:(object)model.b_mVerifyNote));
			}
			if (model.IsAssignment_b_cdate){
				fieldList.Add(b_cdate);
				paramList.Add(b_cdateParam(model.DBNull_b_cdate?DBNull.Value:(object)model.b_cdate));
			}
			if (model.IsAssignment_b_udate){
				fieldList.Add(b_udate);
				paramList.Add(b_udateParam(model.DBNull_b_udate?DBNull.Value:(object)model.b_udate));
			}


            // Example: with only b_id and b_uid assigned, the text becomes INSERT INTO
            // SOLLAZO_Booking(b_id,b_uid) VALUES (@b_id,@b_uid).
            StringBuilder SQLString = new StringBuilder();
            SQLString.Append("INSERT INTO ");
            SQLString.Append(TableName);
            SQLString.Append("(");
            SQLString.Append(string.Join(",", fieldList.ToArray()));
            SQLString.Append(") VALUES (");

            foreach (string field in fieldList)
            {
                SQLString.Append("@");
                SQLString.Append(field);
                SQLString.Append(",");
            }
            // Each loop pass ends with a comma, so the last one is cut before the closing
            // parenthesis is added.
            SQLString.Remove(SQLString.Length - 1, 1);
            SQLString.Append(")");
            int rows = 0;
            // With a transaction the insert joins it and commits or rolls back with it; without
            // one it runs on its own through the web connection string.
            if (tran != null)
            {
                rows = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, SQLString.ToString(), paramList.ToArray());
            }
            else
            {
                rows = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, SQLString.ToString(), paramList.ToArray());
            }
            if (rows > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param key="model">模組實體</param>
        /// <param key="tran">工作單元</param>
        /// <returns></returns>
        public bool Update(EldaTor.SOLLAZO_Booking_Model model, System.Data.SqlClient.SqlTransaction tran)
        {
            // Builds "col = @col," pairs for assigned fields only, so unassigned columns keep
            // their stored values; b_id never appears in the SET list because it selects the row.
            List<SqlParameter> paramList = new List<SqlParameter>();
			StringBuilder SQLString = new StringBuilder();
			SQLString.Append(string.Format("Update {0} Set ",TableName));
			
			if (model.IsAssignment_b_pid){
				SQLString.Append(string.Format("{0} = @{0},",b_pid));
				paramList.Add(b_pidParam(model.DBNull_b_pid?DBNull.Value:(object)model.b_pid));
			}
			if (model.IsAssignment_b_uid){
				SQLString.Append(string.Format("{0} = @{0},",b_uid));
				paramList.Add(b_uidParam(model.DBNull_b_uid?DBNull.Value:(object)model.b_uid));
			}
			if (model.IsAssignment_b_eid){
				SQLString.Append(string.Format("{0} = @{0},",b_eid));
				paramList.Add(b_eidParam(model.DBNull_b_eid?DBNull.Value:(object)model.b_eid));
			}
			if (model.IsAssignment_b_note){
				SQLString.Append(string.Format("{0} = @{0},",b_note));
				paramList.Add(b_noteParam(model.DBNull_b_note?DBNull.Value:(object)model.b_note));
			}
			if (model.IsAssignment_b_stype){
				SQLString.Append(string.Format("{0} = @{0},",b_stype));
				paramList.Add(b_stypeParam(model.DBNull_b_stype?DBNull.Value:(object)model.b_stype));
			}
			if (model.IsAssignment_b_start){
				SQLString.Append(string.Format("{0} = @{0},",b_start));
				paramList.Add(b_startParam(model.DBNull_b_start?DBNull.Value:(object)model.b_start));
			}
			if (model.IsAssignment_b_end){
				SQLString.Append(string.Format("{0} = @{0},",b_end));
				paramList.Add(b_endParam(model.DBNull_b_end?DBNull.Value:(object)model.b_end));
			}
			if (model.IsAssignment_b_btime){
				SQLString.Append(string.Format("{0} = @{0},",b_btime));
				paramList.Add(b_btimeParam(model.DBNull_b_btime?DBNull.Value:(object)model.b_btime));
			}
			if (model.IsAssignment_b_fee){
				SQLString.Append(string.Format("{0} = @{0},",b_fee));
				paramList.Add(b_feeParam(model.DBNull_b_fee?DBNull.Value:(object)model.b_fee));
			}
			if (model.IsAssignment_b_tVerify){
				SQLString.Append(string.Format("{0} = @{0},",b_tVerify));
				paramList.Add(b_tVerifyParam(model.DBNull_b_tVerify?DBNull.Value:(object)model.b_tVerify));
			}
			if (model.IsAssignment_b_tVerifyNote){
				SQLString.Append(string.Format("{0} = @{0},",b_tVerifyNote));
				paramList.Add(b_tVerifyNoteParam(model.DBNull_b_tVerifyNote?DBNull.Value:(object)model.b_tVerifyNote));
			}
			if (model.IsAssignment_b_mVerify){
				SQLString.Append(string.Format("{0} = @{0},",b_mVerify));
				paramList.Add(b_mVerifyParam(model.DBNull_b_mVerify?DBNull.Value:(object)model.b_mVerify));
			}
			if (model.IsAssignment_b_mVerifyNote){
				SQLString.Append(string.Format("{0} = @{0},",b_mVerifyNote));
				paramList.Add(b_mVerifyNoteParam(model.DBNull_b_mVerifyNote?DBNull.Value:(object)model.b_mVerifyNote));
			}
			if (model.IsAssignment_b_cdate){
				SQLString.Append(string.Format("{0} = @{0},",b_cdate));
				paramList.Add(b_cdateParam(model.DBNull_b_cdate?DBNull.Value:(object)model.b_cdate));
			}
			if (model.IsAssignment_b_udate){
				SQLString.Append(string.Format("{0} = @{0},",b_udate));
				paramList.Add(b_udateParam(model.DBNull_b_udate?DBNull.Value:(object)model.b_udate));
			}

			// SQLString already holds "Update ... Set ", so Length is positive and the Remove cuts
			// the final character, the comma after the last assignment. Example: with only b_note
			// assigned the result is Update SOLLAZO_Booking Set b_note = @b_note Where b_id=@b_id.
			SQLString = SQLString.Length > 0 ? SQLString.Remove(SQLString.Length - 1,1 ) : SQLString;
            SQLString.Append(string.Format(" Where {0}=@{0}  ", b_id));
            // The key parameter takes model.b_id directly, ignoring IsAssignment_b_id and
            // DBNull_b_id, so the caller must fill b_id with the key of the row to change.
            paramList.Add(b_idParam(model.b_id));

            int rows = 0;
            if (tran != null)
            {
                rows = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, SQLString.ToString(), paramList.ToArray());
            }
            else
            {
                rows = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, SQLString.ToString(), paramList.ToArray());
            }
            // A b_id that matches no row returns false here rather than throwing.
            if (rows > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 獲得實體
        /// </summary>
        /// <param key="key">實體ID</param>
        /// <param key="tran">工作單元</param>
        /// <returns></returns>
        public DataRow GetModelData(System.Guid key, System.Data.SqlClient.SqlTransaction tran)
        {
            // Reads every column named by GetAllColumn for the row whose b_id equals key; when
            // tran is given the read runs inside it, so it sees changes made earlier in that
            // transaction.
            StringBuilder SQLString = new StringBuilder();

            SQLString.Append("Select ");
            SQLString.Append(GetAllColumn());
            SQLString.Append(string.Format(" From {0} ", TableName));
            SQLString.Append(string.Format(" Where {0}=@{0} ",b_id));
            DataTable dt = null;
            if (tran == null)
            {
                dt = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, SQLString.ToString(),
                    b_idParam(key));
            }
            else
            {
                dt = SQLServerHelper.DataTable(tran, CommandType.Text, SQLString.ToString(),
                    b_idParam(key));
            }
            // Only the first row is returned, and no match yields null, so callers must check
            // before reading columns.
            if (dt.Rows.Count>0)
            {
                return dt.Rows[0];
            }
            return null;
        }

        /// <summary>
        /// 獲得所有欄位DataTable
        /// </summary>
        /// <returns></returns>
        public string GetAllColumn()
        {
            // This literal mirrors the constants above, so a new column needs an edit here as well
            // as a constant and a factory.
            return "b_id, b_index, b_pid, b_uid, b_eid, b_note, b_stype, b_start, b_end, b_btime, b_fee, b_tVerify, b_tVerifyNote, b_mVerify, b_mVerifyNote, b_cdate, b_udate";
        }

        /// <summary>
        /// 分頁查詢(游標)
        /// </summary>
        /// <param key="execSql">ExecSql
        /// <param key="pageindex">當前頁碼
        /// <param key="pagesize">每頁行數
        /// <param key="pageCount">總頁碼(返回值)
        /// <param key="recoredcount">總記錄數(返回值)
        /// <returns>TableName</returns>
        public DataTable CursorPageingQuery(string execSql, int pageindex, int pagesize, out int pageCount, out int recoredcount)
        {
            // Paging is handed to the base CursorPageInfo with the web connection string, so this
            // call never joins a transaction; pageCount and recoredcount come back through the out
            // parameters.
            return CursorPageInfo(WebConnection.ConnectionString, execSql, (int)pageindex,  (int)pagesize, out pageCount, out recoredcount);
        }
        
        /// <summary>
        /// 分頁查詢(RowNum分頁)
        /// </summary>
        /// <param key="Column">欄位</param>
        /// <param key="From">表名</param>
        /// <param key="Where">Sql條件</param>
        /// <param key="Order">排序</param>
        /// <param key="param">參數</param>
        /// <param key="pageStart">起始页码</param>
        /// <param key="pageEnd">终止页码</param>
        /// <param key="count">总的记录个数</param>
        /// <returns>數據元組</returns>
        public DataTable Pageing(string Column, string From, string Where, string Order, SqlParameter[] param,int pageStart,int pageEnd,out int count)
        {
            // The count runs first with the same From, Where and param. When it is zero, an empty
            // DataTable with no columns is returned and the page query is skipped, so callers
            // cannot rely on column names in that case.
            count = RowNumberPageingCount( WebConnection.ConnectionString, Where, From, param);
            if(count == 0)
                return new DataTable();
            return RowNumberPaging(WebConnection.ConnectionString, Column, From, Where, Order, param,pageStart,pageEnd);
        }

        /// <summary>
        /// 是否存在查找的字段
        /// </summary>
        /// <param key="where">条件</param>
        /// <param key="param">参数</param>
        /// <returns></returns>
        public bool isExist(string where, params SqlParameter[] param)
        {
            // where is pasted after the keyword WHERE, so it must be a bare condition; an empty
            // string tests whether the table has any row at all. Example: isExist("b_uid=@b_uid",
            // p) runs Select 1 Where Exists (Select 1 From SOLLAZO_Booking WHERE b_uid=@b_uid ).
            // The outer select yields a row only when the inner one matches, so a null scalar is
            // read as absence.
            string strSql = string.Format("Select 1 Where Exists (Select 1 From {0} {1} {2} )",
                                          TableName, where != string.Empty ? "WHERE" : string.Empty, where);
            if (SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, strSql, param) != null)
                return true;
            else
                return false;
        }

        public int DeleteWhere(string where, System.Data.SqlClient.SqlTransaction tran, params SqlParameter[] param)
        {
            // Uses the same where convention as isExist; an empty where leaves no WHERE clause and
            // so deletes every row of the table.
            string deleteSql = string.Format("Delete From {0} {1} {2} ",
                                              TableName, where != string.Empty ? "Where" : string.Empty,
                                              where);
            int rows = 0;
            if (tran != null)
            {
                rows = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, deleteSql, param);
            }
            else
            {
                rows = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, deleteSql,
                                                        param);
            }
            // Returns the affected-row count, which may be zero or more than one.
            return rows;
        }

        public bool Delete(string where, System.Data.SqlClient.SqlTransaction tran, params SqlParameter[] param)
        {
            // Reduces DeleteWhere's count to true when at least one row was removed; zero matches
            // give false.
            var rows = DeleteWhere(where, tran, param);
            if (rows > 0)
            {
                return true;
            }
            return false;

        }

        public object GetScalar(string column,string where, System.Data.SqlClient.SqlTransaction tran, params SqlParameter[] param)
        {
            // column is inserted verbatim, so it can be any select expression such as Count(*) or
            // a column name; the helper's scalar, the first column of the first row, is returned
            // unchanged.
            string cmdTxt = string.Format("Select {0} From {1} {2} {3} ", column,
                                           TableName, where != string.Empty ? "WHERE" : string.Empty,
                                           where);
            object result = null;
            if (tran != null)
            {
                result = SQLServerHelper.ExecuteScalar(tran, CommandType.Text, cmdTxt, param);
            }
            else
            {
                result = SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, cmdTxt,
                                                        param);
            }
            return result;
        }

        public DataTable GetData(string Column, string From, string Where, string Order,System.Data.SqlClient.SqlTransaction tran, params SqlParameter[] param)
        {
            // Unlike the other helpers, From is a parameter rather than TableName, so joins or
            // other tables can be queried; an empty Where or Order drops its keyword. Example:
            // GetData("b_id", TableName, "b_uid=@u", "b_cdate DESC", null, p) builds Select b_id
            // From SOLLAZO_Booking WHERE b_uid=@u ORDER BY b_cdate DESC.
            string strSql = string.Format("Select {0} From {1} {2} {3} {4} {5}  ", Column,
                                          From, Where != string.Empty ? "WHERE " : string.Empty,
                                          Where, Order != string.Empty ? "ORDER BY " : string.Empty,
                                          Order);
            DataTable dt = null;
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

        #region 業務邏輯


        public DataTable GetNotAuditBooking()
        {
            // The inner joins keep only bookings whose b_eid matches an equipment row and whose
            // b_uid matches a user row, and Select * returns the columns of all three tables. The
            // filter takes b_tVerify 1 with b_mVerify -1, so a booking leaves this list once
            // AdminVerifyFail or AdminVerifySuccess writes 0 or 1 into b_mVerify.
            string cmdTxt = "Select  * From " +
                            "( SOLLAZO_Booking INNER JOIN SOLLAZO_Equipment ON b_eid = e_id ) " +
                            "INNER JOIN SOLLAZO_User ON u_id = b_uid " +
                            " Where b_tVerify=1 AND b_mVerify=-1 Order by b_index";
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, cmdTxt);
        }

        /// <summary>
        /// 獲得待某老師准許的借用單
        /// </summary>
        /// <param key="tid"></param>
        /// <returns></returns>
        public DataTable GetTeacherNotVerify(Guid tid)
        {
            // Selects bookings with b_tVerify -1 whose booking user has u_tid equal to tid; once
            // TeacherVerify writes any other value, the booking drops out of this list.
            string cmdTxt = "Select b_id, e_name,u_name,b_stype,b_cdate From \r\n" +
                            "(SOLLAZO_Booking INNER JOIN SOLLAZO_User ON b_uid = u_id) \r\n" +
                            "INNER JOIN SOLLAZO_Equipment ON e_id = b_eid\r\n" +
                            "Where b_tVerify=-1 AND u_tid=@tid Order by b_index ";
            // @tid is built by hand rather than through a factory because u_tid is a column of the
            // user table, not of this one.
            SqlParameter param = new SqlParameter("@tid", SqlDbType.UniqueIdentifier);
            param.Value = tid;
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, cmdTxt, param);
        }
        /// <summary>
        /// 學生是否為老師的學生
        /// </summary>
        /// <param key="bid"></param>
        /// <param key="tid"></param>
        /// <returns></returns>
        public bool IsTeacherOfBookingStudent(Guid bid, Guid tid, System.Data.SqlClient.SqlTransaction tran)
        {
            // Counts bookings with this b_id whose user row carries u_tid equal to tid; any
            // positive count returns true.
            string cmdTxt = "Select Count(*) From " +
                            "SOLLAZO_Booking INNER JOIN SOLLAZO_User ON b_uid = u_id "+
                            "Where b_id=@b_id AND u_tid=@u_tid ";
            SqlParameter param = new SqlParameter("@b_id", SqlDbType.UniqueIdentifier);
            param.Value = bid;
            SqlParameter param2 = new SqlParameter("@u_tid", SqlDbType.UniqueIdentifier);
            param2.Value = tid;
            // Runs only on tran, with no connection-string route, unlike the generic helpers
            // above.
            if (Convert.ToInt32(SQLServerHelper.ExecuteScalar(tran,CommandType.Text, cmdTxt,param, param2))>0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 更新老師審核狀態
        /// </summary>
        /// <param key="bid"></param>
        /// <param key="verify">審核結果</param>
        /// <param key="note">備註</param>
        /// <param key="tran">工作單元</param>
        /// <returns></returns>
        public bool TeacherVerify(Guid bid, EldaTor.Verify verify, string note, System.Data.SqlClient.SqlTransaction tran)
        {
            // Writes the verify value and the note together in one statement on the given
            // transaction; false means no booking has that b_id.
            string cmdTxt = "Update SOLLAZO_Booking "+
                            "Set b_tVerify=@b_tVerify,b_tVerifyNote=@b_tVerifyNote "+
                            "Where b_id=@b_id ";
            SqlParameter param = new SqlParameter("@b_id",SqlDbType.UniqueIdentifier);
            param.Value = bid;
            SqlParameter param2 = new SqlParameter("@b_tVerify", SqlDbType.Int);
            // The cast stores the enum's numeric value, so GetNotAuditBooking lists the row only
            // when this value is 1, and GetTeacherNotVerify keeps it only while the value stays
            // -1.
            param2.Value = (int)verify;
            SqlParameter param3 = new SqlParameter("@b_tVerifyNote", SqlDbType.NVarChar);
            param3.Value = note;

            if (SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, cmdTxt, param, param2, param3) <= 0)
            {
                return false;
            }
            return true;            
        }


        /// <summary>
        /// 管理員審核不通過
        /// </summary>
        /// <param key="bid"></param>
        /// <param key="note">不通過原因</param>
        /// <param key="tran">工作單元</param>
        /// <returns></returns>
        public bool AdminVerifyFail(Guid bid,string note, System.Data.SqlClient.SqlTransaction tran)
        {
            string cmdTxt = "Update SOLLAZO_Booking "+
                            "Set b_mVerify=@b_mVerify,b_mVerifyNote=@b_mVerifyNote "+
                            "Where b_id=@b_id ";
            SqlParameter param = new SqlParameter("@b_id", SqlDbType.UniqueIdentifier);
            param.Value = bid;
            SqlParameter param2 = new SqlParameter("@b_mVerify", SqlDbType.Int);
            // Writes 0 into b_mVerify along with the note, which takes the row out of
            // GetNotAuditBooking and its count, since both look for -1.
            param2.Value = 0;
            SqlParameter param3 = new SqlParameter("@b_mVerifyNote", SqlDbType.NVarChar);
            param3.Value = note;

            if (SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, cmdTxt, param, param2, param3) <= 0)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// 管理員審核通過
        /// </summary>
        /// <param key="bid"></param>
        /// <param key="tran">工作單元</param>
        /// <returns></returns>
        public bool AdminVerifySuccess(Guid bid, System.Data.SqlClient.SqlTransaction tran)
        {
            string cmdTxt = "Update SOLLAZO_Booking " +
                            "Set b_mVerify=@b_mVerify " +
                            "Where b_id=@b_id ";
            SqlParameter param = new SqlParameter("@b_id", SqlDbType.UniqueIdentifier);
            param.Value = bid;
            SqlParameter param2 = new SqlParameter("@b_mVerify", SqlDbType.Int);
            // Writes 1 into b_mVerify and leaves b_mVerifyNote as it was; the row then no longer
            // matches the -1 filter of the pending lists.
            param2.Value = 1;
            if (SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, cmdTxt, param, param2) <= 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 獲得需要審核的單量
        /// </summary>
        /// <returns></returns>
        public int GetNotAuditBookingCount()
        {
            // Uses the same filter as GetNotAuditBooking but without its joins, so a booking
            // missing its equipment or user row is counted here yet absent from that list.
            string cmdTxt = "Select Count(*) From " +
                            " SOLLAZO_Booking " +
                            "Where "+
                            " b_tVerify=1 AND b_mVerify=-1 ";  
            return
                      Convert.ToInt32(SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, cmdTxt));
        }

        #endregion
    }
}
