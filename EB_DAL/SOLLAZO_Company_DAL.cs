/*
 * Reads and writes rows of the SOLLAZO_Company table by building SQL text and handing it, with its
 * parameters, to SQLServerHelper. The column-name constants are used both as column names and,
 * with an "@" prefix, as placeholder names, and the factory methods give each parameter the same
 * "@" name, so placeholders and parameters line up. Methods that take a SqlTransaction run on it
 * when it is non-null and otherwise on WebConnection.ConnectionString. isExist, the paging methods
 * and GetOption always use the connection string. Where, column, from and order arguments are
 * written into the SQL as text, so any placeholders in them must be matched by the param arrays
 * the caller passes.
 */
namespace EB_DAL
{
using System; 
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;
using TorleNo;
public class SOLLAZO_Company_DAL : SqlPagingHandler
{
	/// <summary>
	/// Used by the SQL in Add, Update, GetModelData, isExist, DeleteWhere and GetScalar. GetOption
	/// names the table literally and GetData takes its own From, so changing this value does not
	/// affect those two.
	/// </summary>
	public static string TableName = "SOLLAZO_Company";

		/// <summary>
		/// Each constant is a column name in the SQL text, the placeholder name after "@", and the
		/// SourceColumn of its parameter.
		/// </summary>
		public const string cy_id = "cy_id";
		public const string cy_index = "cy_index";
		public const string cy_name = "cy_name";
		public const string cy_address = "cy_address";
		public const string cy_note = "cy_note";
		public const string cy_cdate = "cy_cdate";
		public const string cy_udate = "cy_udate";

		#region 參數

		/// <summary>
		/// The value is taken as object so callers can pass either a real value or Convert.DBNull,
		/// which is how the DBNull_ flags write a SQL NULL.
		/// </summary>
		public SqlParameter cy_idParam(object value)
		{
			return new SqlParameter("@cy_id",SqlDbType.UniqueIdentifier) {SourceColumn = cy_id,Value=value};
		}

		public SqlParameter cy_indexParam(object value)
		{
			// Add and Update never set cy_index; it is only read back through GetAllColumn.
			return new SqlParameter("@cy_index",SqlDbType.Int) {SourceColumn = cy_index,Value=value};
		}

		public SqlParameter cy_nameParam(object value)
		{
			// No size is given for the NVarChar parameters.
			return new SqlParameter("@cy_name",SqlDbType.NVarChar) {SourceColumn = cy_name,Value=value};
		}

		public SqlParameter cy_addressParam(object value)
		{
			return new SqlParameter("@cy_address",SqlDbType.NVarChar) {SourceColumn = cy_address,Value=value};
		}

		public SqlParameter cy_noteParam(object value)
		{
			return new SqlParameter("@cy_note",SqlDbType.NVarChar) {SourceColumn = cy_note,Value=value};
		}

		public SqlParameter cy_cdateParam(object value)
		{
			return new SqlParameter("@cy_cdate",SqlDbType.DateTime) {SourceColumn = cy_cdate,Value=value};
		}

		public SqlParameter cy_udateParam(object value)
		{
			return new SqlParameter("@cy_udate",SqlDbType.DateTime) {SourceColumn = cy_udate,Value=value};
		}
		#endregion

		#region Method

		/// <summary>
		/// 依Model添加
		/// </summary>
		/// <param name="model">Model</param>
        public bool Add(EldaTor.SOLLAZO_Company_Model model, SqlTransaction tran)
        {
            // The two lists grow in step: each column whose IsAssignment_ flag is set adds its
            // name to InsertColumnList and its parameter to param. Unassigned columns are left out
            // of the INSERT entirely.
            List<SqlParameter> param = new List<SqlParameter>();
            List<string> InsertColumnList = new List<string>();
            if (model.IsAssignment_cy_id)
            {
                InsertColumnList.Add(cy_id);
                param.Add(cy_idParam(model.DBNull_cy_id ? Convert.DBNull : (object)model.cy_id));
            }
            if (model.IsAssignment_cy_name)
            {
                 InsertColumnList.Add(cy_name);
                 param.Add(cy_nameParam(model.DBNull_cy_name ? Convert.DBNull : model.cy_name));
            }
            if (model.IsAssignment_cy_address)
            {
                 InsertColumnList.Add(cy_address);
                 param.Add(cy_addressParam(model.DBNull_cy_address ? Convert.DBNull : model.cy_address));
            }
            if (model.IsAssignment_cy_note)
            {
                 InsertColumnList.Add(cy_note);
                 param.Add(cy_noteParam(model.DBNull_cy_note ? Convert.DBNull : model.cy_note));
            }
            if (model.IsAssignment_cy_cdate)
            {
                 InsertColumnList.Add(cy_cdate);
                 param.Add(cy_cdateParam(model.DBNull_cy_cdate ? Convert.DBNull : (object)model.cy_cdate));
            }
            if (model.IsAssignment_cy_udate)
            {
                 InsertColumnList.Add(cy_udate);
                 param.Add(cy_udateParam(model.DBNull_cy_udate ? Convert.DBNull : (object)model.cy_udate));
            }

		    // For a model with only cy_id and cy_name assigned, the built text is "INSERT INTO
		    // SOLLAZO_Company(cy_id,cy_name) VALUES (@cy_id,@cy_name)".
		    StringBuilder strSql = new StringBuilder();
	 		strSql.Append("INSERT INTO ");
		    strSql.Append(TableName);
		    strSql.Append('(');
            strSql.Append(String.Join(",", InsertColumnList.ToArray()));
		    strSql.Append(") VALUES (");
            // The placeholder list is generated from the same InsertColumnList as the column list,
            // so the order and count match. Each name is followed by a comma.
            foreach (string InsertColumn in InsertColumnList)
            {
                strSql.Append('@');
                strSql.Append(InsertColumn);
                strSql.Append(",");
            }
            // With at least one assigned column, this deletes the comma after the last
            // placeholder.
            strSql.Remove(strSql.Length - 1, 1);
		    strSql.Append(')');
            int flag = 0;
            if (tran != null)
            {
                flag = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql.ToString(), param.ToArray());
            }
            else
            {
                flag = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), param.ToArray());
            }
            // Returns true only when the helper reports at least one affected row.
            if (flag > 0)
            {
                return true;
            }
            return false;
		}

		/// <summary>
		/// 根據Key修改資料
		/// </summary>
		/// <param name="model">Model</param>

		public bool Update(EldaTor.SOLLAZO_Company_Model model, SqlTransaction tran)
		{
            // Only fields whose IsAssignment_ flag is set are written, each as "name = @name,".
            // cy_id is never in the SET list because it is the key. Example: with only cy_name
            // assigned, the text becomes "Update SOLLAZO_Company Set cy_name = @cy_name Where
            // cy_id=@cy_id".
            List<SqlParameter> param = new List<SqlParameter>();
		    StringBuilder strSql = new StringBuilder();
		    strSql.Append(string.Format("Update {0} Set ", TableName));
            if (model.IsAssignment_cy_name)
            {
			    strSql.Append(string.Format("{0} = @{0},",cy_name));
		        param.Add(cy_nameParam(model.DBNull_cy_name ? Convert.DBNull : model.cy_name));
            }
            if (model.IsAssignment_cy_address)
            {
			    strSql.Append(string.Format("{0} = @{0},",cy_address));
		        param.Add(cy_addressParam(model.DBNull_cy_address ? Convert.DBNull : model.cy_address));
            }
            if (model.IsAssignment_cy_note)
            {
			    strSql.Append(string.Format("{0} = @{0},",cy_note));
		        param.Add(cy_noteParam(model.DBNull_cy_note ? Convert.DBNull : model.cy_note));
            }
            if (model.IsAssignment_cy_cdate)
            {
			    strSql.Append(string.Format("{0} = @{0},",cy_cdate));
		        param.Add(cy_cdateParam(model.DBNull_cy_cdate ? Convert.DBNull : (object)model.cy_cdate));
            }
            if (model.IsAssignment_cy_udate)
            {
			    strSql.Append(string.Format("{0} = @{0},",cy_udate));
		        param.Add(cy_udateParam(model.DBNull_cy_udate ? Convert.DBNull : (object)model.cy_udate));
            }

            // The builder already holds "Update ... Set ", so the length test always passes. With
            // at least one assigned field, the removed character is the trailing comma.
            strSql = strSql.Length > 0 ? strSql.Remove(strSql.Length - 1, 1) : strSql;
	        strSql.Append(@" Where cy_id=@cy_id  "); 
            // The key parameter is added last and uses model.cy_id directly, without checking the
            // DBNull_ or IsAssignment_ flags.
            param.Add(cy_idParam(model.cy_id));

            int flag = 0;
            if (tran != null)
            {
                flag = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql.ToString(), param.ToArray());
            }
            else
            {

                flag = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), param.ToArray());
            }

            // A false result also covers the case where no row has the given cy_id.
            if (flag > 0)
            {
                return true;
            }
            return false;
		}
        /// <summary>
        /// 查詢DataRow
        /// </summary>
        /// <param name="key">key</param>
		public DataRow GetModelData(Guid key,SqlTransaction tran)
		{
			// Selects the columns from GetAllColumn for one cy_id. It returns the first row, or
			// null when no row matches.
			SqlParameter[] parameters = new SqlParameter[]{cy_idParam(key)};
		    StringBuilder strSql = new StringBuilder();
            strSql.Append("Select ");
		    strSql.Append(GetAllColumn());
		    strSql.Append(string.Format(" From {0} ",TableName));
		    strSql.Append(string.Format(" Where {0}=@{0} ",cy_id));
            DataTable dt = null;
            if (tran == null)
            {
                dt = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
            }
            else
            {
                dt = SQLServerHelper.DataTable(tran, CommandType.Text, strSql.ToString(), parameters);
            }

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
        /// 獲取所有欄位
        /// </summary>
        /// <returns>所有欄位</returns>
		public string GetAllColumn()
		{
			// Keep this list in step with the column constants, because GetModelData selects
			// exactly these columns.
			return "cy_id, cy_index, cy_name, cy_address, cy_note, cy_cdate, cy_udate";
		}

		#region 分頁方法

	    /// <summary>
        ///  遊標分頁
        /// </summary>
        /// <param name="execSql">查詢語句</param>
        /// <param name="pageindex">起始索引</param>
        /// <param name="pagesize">結束索引</param>
        /// <param name="pageCount">总頁數</param>
        /// <param name="recoredcount">总記錄數</param>
        /// <returns>DataTable</returns>
        public DataTable CursorPageingQuery(string execSql, int pageindex, int pagesize, out int pageCount, out int recoredcount)
        {
            // Delegates to the base CursorPageInfo on the shared connection string. The counts
            // come back through the out parameters.
            return CursorPageInfo(WebConnection.ConnectionString, execSql, pageindex, pagesize, out pageCount, out recoredcount);
        }

	    /// <summary>
        /// rownumber分頁
        /// </summary>
        /// <param name="Where">条件</param>
        /// <param name="Column">列名</param>
        /// <param name="pageStart">起始索引</param>
        /// <param name="pageEnd">結束索引</param>
        /// <param name="From">表名</param>
        /// <param name="count">总記錄數</param>
        /// <returns>DataTable</returns>
      
       public DataTable Pageing(string Column,string From, string Where, string Order, SqlParameter[] param, int pageStart, int pageEnd, out int count)
        {
            // The count query runs first, and the row query is skipped when the count is zero. In
            // that case the returned DataTable has no columns, so callers should check count
            // before reading the schema.
            count = RowNumberPageingCount(WebConnection.ConnectionString, Where, From, param);

            if (count == 0)
            {

                return new DataTable();
            }
            else
            {
                return RowNumberPaging(WebConnection.ConnectionString, Column, From, Where, Order, param, pageStart, pageEnd);
            }
        }
		#endregion
		#region 表的擴增方法

		/// <summary>
		/// 根據條件判斷是否存在
		/// </summary>
		/// <param name="where">條件</param>
		/// <param name="param">參數</param>
		/// <returns>true存在 false不存在</returns>
		public bool isExist(string where, params SqlParameter[] param)
        {
			// "Select 1 Where Exists (...)" yields a row only when a matching row exists. With an
			// empty where string, the WHERE keyword is omitted and the check is whether the table
			// has any row. The result relies on the helper returning null when no row comes back.
			string countsql = string.Format("Select 1 Where Exists (Select 1 From {0} {1} {2} )", TableName, where != string.Empty ? "WHERE" : string.Empty, where);
			if(SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, countsql, param) != null)
			{
				return true;
			}
			else
			{
				return false;
			}
			
		}
	    /// <summary>
        /// 依條件刪除
        /// </summary>
        /// <param name="where">条件</param>
        /// <param name="tran">Transaction</param>
        /// <param name="param">参数化参数</param>
        /// <returns>影响的筆數</returns>
		public int DeleteWhere(string where, SqlTransaction tran, params SqlParameter[] param)
		{
			// An empty where string drops the Where keyword, so every row of the table is deleted.
			// The return value is the helper's affected-row count.
			string strSql = string.Format("Delete From {0} {1} {2} ",TableName, (where != string.Empty ? "Where" : string.Empty),  where);
            int flag = 0;
            if (tran != null)
            {
                flag = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql, param);
            }
            else
            {
                flag = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql, param);
            }           
			return flag;
		}
        /// <summary>
        /// 刪除資料
        /// </summary>
        public bool Delete(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // Wraps DeleteWhere and reports true when at least one row was removed.
            if (DeleteWhere(where, tran, param) > 0)
            {
                return true;
            }
            return false;
        }
		/// <summary>
		/// 獲取Scalar返回結果
		/// </summary>
		/// <param name="column">Scalar欄位</param>
		/// <param name="where">條件</param>
		/// <param name="param">參數化</param>
		/// <returns>object</returns>
		public object GetScalar(string column, string where, SqlTransaction tran, params SqlParameter[] param)
		{
			// column is SQL text, so it can be an expression such as COUNT(*). The result is
			// whatever the helper's ExecuteScalar returns for the first column of the first row.
			string strSql = string.Format(@"Select {0} From {1} {2} {3} ",column, TableName, (where != string.Empty ? "WHERE" : string.Empty), where);
            object obj=null;
            if (tran != null)
            {
              obj = SQLServerHelper.ExecuteScalar(tran, CommandType.Text, strSql, param);
            }
            else
            {
                obj=SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, strSql, param);
            }
            return obj;
		}
		/// <summary>
		/// 獲取資料列表
		/// </summary>
		/// <param name="Column">column(','分隔)</param>
		/// <param name="Where">條件</param>
		/// <param name="Order">排序</param>
		/// <returns>DataTable</returns>
		public DataTable GetData(string Column, string From, string Where, string Order, SqlTransaction tran, params SqlParameter[] param)
		{
			// From is taken from the caller rather than TableName, so the query can name joins or
			// other tables. The WHERE and ORDER BY keywords appear only when their strings are
			// non-empty. Example: ("cy_id,cy_name", "SOLLAZO_Company", "cy_name=@cy_name",
			// "cy_cdate DESC") gives "Select cy_id,cy_name From SOLLAZO_Company WHERE
			// cy_name=@cy_name ORDER BY cy_cdate DESC".
			string strSql = string.Format("Select {0} From {1} {2} {3} {4} {5}  ",Column,From, (Where != string.Empty ? "WHERE " : string.Empty),Where, (Order != string.Empty ? "ORDER BY " : string.Empty),Order);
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
		/// <summary>
		/// 獲取啟用的Option資料
		/// </summary>
		/// <returns>DataTable</returns>
		public DataTable GetOption()
		{
			// Returns cy_id and cy_name for every row, sorted by name. No filter is applied, and
			// no transaction is used.
			string strSql = "Select cy_id,cy_name  From SOLLAZO_Company Order by cy_name";
			return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql);
		}
		#endregion

		#endregion

	}
}
