/*
 * Builds and runs SQL text against the SOLLAZO_BookingTime table. Inserts and updates build their
 * column lists from whichever model fields are flagged as assigned. Reads, existence checks,
 * deletes and scalar lookups splice caller-supplied WHERE, column and ORDER BY fragments into the
 * statement and bind the caller's parameters. The typed parameter factories give the generated
 * statements matching names (@ plus the column name) and SQL types. Most methods take an optional
 * SqlTransaction: when it is non-null the command runs on it, otherwise on
 * WebConnection.ConnectionString. Paging is handed to routines of the SqlPagingHandler base class.
 */
using TorleNo;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;
using EldaTor;

namespace EB_DAL
{
	///<summary>
	///SOLLAZO_BookingTime数据访问类
	///</summary>
	public class SOLLAZO_BookingTime_DAL : SqlPagingHandler
	{
		#region 构造方法
		public SOLLAZO_BookingTime_DAL()
		{
		}
		#endregion
		#region 表结构定义和说明
		///<summary>
		///表:SOLLAZO_BookingTime
		///</summary>
		public static string TableName = "SOLLAZO_BookingTime"; //表名
		//列名:bt_id
		public const string bt_id = "bt_id";
		//列名:bt_bid
		public const string bt_bid = "bt_bid";
		//列名:bt_start
		public const string bt_start = "bt_start";
		//列名:bt_end
		public const string bt_end = "bt_end";
		//列名:bt_index
		public const string bt_index = "bt_index";
		#endregion
		#region 列属性字段
		/// <summary>
		/// Each factory fixes the SQL type for its column and names the parameter @ plus the column
		/// name, matching the placeholders that Add, Update and GetModelData write. The value is
		/// typed object so Convert.DBNull can be passed to store NULL.
		/// </summary>
		public SqlParameter bt_idParam(object value)
		{
			return new SqlParameter("@bt_id", SqlDbType.UniqueIdentifier){ SourceColumn = bt_id, Value = value};
		}
		public SqlParameter bt_bidParam(object value)
		{
			return new SqlParameter("@bt_bid", SqlDbType.UniqueIdentifier){ SourceColumn = bt_bid, Value = value};
		}
		public SqlParameter bt_startParam(object value)
		{
			return new SqlParameter("@bt_start", SqlDbType.DateTime){ SourceColumn = bt_start, Value = value};
		}
		public SqlParameter bt_endParam(object value)
		{
			return new SqlParameter("@bt_end", SqlDbType.DateTime){ SourceColumn = bt_end, Value = value};
		}
		public SqlParameter bt_indexParam(object value)
		{
			return new SqlParameter("@bt_index", SqlDbType.Int){ SourceColumn = bt_index, Value = value};
		}
		#endregion
		#region 方法
		///<summary>
		///增加SOLLAZO_BookingTime数据。
		///</summary>
		public Boolean Add(SOLLAZO_BookingTime_Model model, SqlTransaction tran)
		{
			// listStr and listPar grow in step, so the Nth column name pairs with the Nth
			// parameter. Only bt_id, bt_bid, bt_start and bt_end are considered here.
			List<SqlParameter> listPar = new List<SqlParameter>();
			List<string> listStr = new List<string>();
			if( model.IsAssignment_bt_id)
			{
				listStr.Add(bt_id);
				// A field flagged as assigned but also marked DBNull is inserted as NULL rather
				// than its in-memory value.
				listPar.Add(bt_idParam(model.DBNull_bt_id ? Convert.DBNull : model.bt_id));
			}
			if( model.IsAssignment_bt_bid)
			{
				listStr.Add(bt_bid);
				listPar.Add(bt_bidParam(model.DBNull_bt_bid ? Convert.DBNull : model.bt_bid));
			}
			if( model.IsAssignment_bt_start)
			{
				listStr.Add(bt_start);
				listPar.Add(bt_startParam(model.DBNull_bt_start ? Convert.DBNull : model.bt_start));
			}
			if( model.IsAssignment_bt_end)
			{
				listStr.Add(bt_end);
				listPar.Add(bt_endParam(model.DBNull_bt_end ? Convert.DBNull : model.bt_end));
			}
			StringBuilder strSql = new StringBuilder();
			strSql.Append("INSERT INTO ");
			strSql.Append(TableName);
			strSql.Append('(');
			strSql.Append(string.Join(",", listStr.ToArray()));
			strSql.Append(") VALUES (");
			// Each placeholder is written with a trailing comma and the last comma is then cut.
			// For example, with bt_id and bt_start assigned this gives INSERT INTO
			// SOLLAZO_BookingTime(bt_id,bt_start) VALUES (@bt_id,@bt_start).
			foreach(string _str in listStr)
			{
				strSql.Append('@');
				strSql.Append(_str);
				strSql.Append(",");
			}
			strSql.Remove(strSql.Length - 1, 1);
			strSql.Append(')');
			int _result = 0;
            if (null != tran)
            {
                _result = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql.ToString(), listPar.ToArray());
            }
            else
            {
                _result = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), listPar.ToArray());
            }
			// True when at least one row was reported as affected.
			if(_result > 0 )
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		///<summary>
		///更新SOLLAZO_BookingTime数据。
		///</summary>
		public Boolean Update(SOLLAZO_BookingTime_Model model, SqlTransaction tran)
		{
			List<SqlParameter> listPar = new List<SqlParameter>();
			StringBuilder strSql = new StringBuilder();
			// bt_id never appears in the Set list; it only identifies the row to change.
			strSql.Append(string.Format("Update {0} Set ", TableName));
			if( model.IsAssignment_bt_bid)
			{
				strSql.Append(string.Format("{0} = @{0},",bt_bid));
				listPar.Add(bt_bidParam(model.DBNull_bt_bid ? Convert.DBNull : model.bt_bid));
			}
			if( model.IsAssignment_bt_start)
			{
				strSql.Append(string.Format("{0} = @{0},",bt_start));
				listPar.Add(bt_startParam(model.DBNull_bt_start ? Convert.DBNull : model.bt_start));
			}
			if( model.IsAssignment_bt_end)
			{
				strSql.Append(string.Format("{0} = @{0},",bt_end));
				listPar.Add(bt_endParam(model.DBNull_bt_end ? Convert.DBNull : model.bt_end));
			}
			// Drops the trailing comma of the last assignment. For example, with bt_bid and bt_end
			// assigned this gives Update SOLLAZO_BookingTime Set bt_bid = @bt_bid,bt_end = @bt_end
			// Where bt_id=@bt_id.
			strSql=strSql.Length>0 ? strSql.Remove(strSql.Length - 1, 1) : strSql;
			strSql.Append(" Where bt_id=@bt_id  ");
			// The key parameter takes model.bt_id directly, ignoring its DBNull flag.
			listPar.Add(bt_idParam(model.bt_id));
			int _result = 0;
            if (null != tran)
            {
                _result = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql.ToString(), listPar.ToArray());
            }
            else
            {
                _result = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), listPar.ToArray());
            }
			if(_result > 0 )
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		///<summary>
		///获取SOLLAZO_BookingTime数据实体。
		///</summary>
		public DataRow GetModelData(Guid key, SqlTransaction tran)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("Select ");
			// The column list comes from GetAllColumn, so the returned row carries all five
			// columns by their table names.
			strSql.Append(GetAllColumn());
			strSql.Append(string.Format(" From {0} ",TableName));
			strSql.Append(string.Format(" Where {0}=@{0} ",bt_id));
			DataTable _dt = null;
            if (null == tran)
            {
                _dt = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), bt_idParam(key));
            }
            else
            {
                _dt = SQLServerHelper.DataTable(tran, CommandType.Text, strSql.ToString(), bt_idParam(key));
            }
			// Returns the first matching row, or null when no row has this key.
			if (_dt.Rows.Count > 0)
			{
				  return _dt.Rows[0];
			}
			return null;
		}
		///<summary>
		///获取SOLLAZO_BookingTime列集合。
		///</summary>
		public string GetAllColumn()
		{
			return "bt_id, bt_bid, bt_start, bt_end, bt_index";
		}
		///<summary>
		///分页查询记录。
		///</summary>
		public DataTable CursorPageingQuery(string execSql, int pageindex, int pagesize, out int pageCount, out int recoredcount)
		{
			// Passes the caller's SQL and page settings to the base class, which fills pageCount
			// and recoredcount. This always uses the connection string and never a transaction.
			return CursorPageInfo(WebConnection.ConnectionString, execSql, pageindex, pagesize, out pageCount, out recoredcount);
		}        
		
		///<summary>
		///分页查询记录。
		///</summary>
		public DataTable Pageing(string Column, string From, string Where, string Order, SqlParameter[] param, int pageStart, int pageEnd, out int count)
		{
			// The total is counted first. When it is zero, the paging query is skipped and an
			// empty table with no columns is returned.
			count = RowNumberPageingCount(WebConnection.ConnectionString, Where, From, param);
			if (count == 0)
			{
				return new DataTable();
			}
			return RowNumberPaging(WebConnection.ConnectionString, Column, From, Where, Order, param, pageStart, pageEnd);
		}
        ///<summary>
		///存在SOLLAZO_BookingTime记录
		///</summary>
		public Boolean isExist(string where, params SqlParameter[] param)
		{
            // The outer Select yields a row only when the inner query finds a match, so a non-null
            // scalar means at least one row exists. An empty where tests whether the table holds
            // any row at all.
            string strSql = string.Format("Select 1 Where Exists (Select 1 From {0} {1} {2} )", TableName, where != string.Empty ? "WHERE" : string.Empty, where);
            if (null != SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, strSql, param))
            {
                return true;
            }
			return false;
		}
        ///<summary>
		///条件删除。
		///</summary>
		public int DeleteWhere(string where, SqlTransaction tran, params SqlParameter[] param)
		{
			// An empty where omits the Where keyword, so the statement removes every row in the
			// table. Returns the number of affected rows.
			string strSql = string.Format("Delete From {0} {1} {2} ", TableName, where != string.Empty ? "Where" : string.Empty, where); 
			int _result = 0;
            if(null != tran)
            {
                _result = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql, param);
            }
            else
            {
                _result = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql, param);
            }
			return _result;
		}
		///<summary>
		///删除SOLLAZO_BookingTime数据。
		///</summary>
		public Boolean Delete(string where, SqlTransaction tran, params SqlParameter[] param)
		{            
            // True when at least one row was deleted.
            if (DeleteWhere(where, tran, param) > 0)
            {
                return true;
            }
			return false;
		}
		///<summary>
		///通过where键返回第一列
		///</summary>
		public object GetScalar(string column, string where, SqlTransaction tran, params SqlParameter[] param)
		{
			// column is spliced in as text, so it may be any select expression. The result is
			// whatever the helper's ExecuteScalar returns for the statement.
			string strSql = string.Format("Select {0} From {1} {2} {3} ", column, TableName, where != string.Empty ? "WHERE" : string.Empty, where);
			object _result = null;
            if(null != tran)
            {
                _result = SQLServerHelper.ExecuteScalar(tran, CommandType.Text, strSql, param);
            }
            else
            {	 
                _result = SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, strSql, param);
            }
			return _result;
		}
		///<summary>
		///存在Model数据集合
		///</summary>
		public DataTable GetData(string Column, string From, string Where, string Order, SqlTransaction tran, params SqlParameter[] param)
		{
			// Unlike the other methods, From comes from the caller, so this can read any table or
			// join. The WHERE and ORDER BY keywords are added only for non-empty fragments.
			string strSql = string.Format("Select {0} From {1} {2} {3} {4} {5}  ", Column, From, Where != string.Empty ? "WHERE " : string.Empty, Where, Order != string.Empty ? "ORDER BY " : string.Empty, Order);
			DataTable _result = null;
            if(null!=tran)
            {
                _result = SQLServerHelper.DataTable(tran, CommandType.Text, strSql.ToString(), param);
            }
            else
            {
                _result = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), param);
            }
			return _result;
		}
		#endregion 
        public DataTable GetTimeList(string bid)
        {
            // Returns every column of the rows for one bid, ordered by bt_index. It runs outside
            // any transaction.
            string sql = "select * from SOLLAZO_BookingTime where bt_bid=@bid order by bt_index";
            SqlParameter param1 = new SqlParameter("bid", bid);
            DataTable dt = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sql, param1);
            return dt;
        }
	}
}
