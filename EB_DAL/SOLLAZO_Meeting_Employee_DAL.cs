/*
 * Reads and writes rows of the SOLLAZO_Meeting_Employee table, each of which pairs a meeting key
 * (me_mid) with an employee key (me_eid). The column-name constants and the matching ...Param
 * factories feed Add and Update, which write only the fields the model marks as assigned and send
 * DBNull.Value where the model flags a null. Each method that takes a SqlTransaction runs on it
 * when it is non-null and otherwise on WebConnection.ConnectionString, so several calls can be
 * grouped by passing the same transaction to each. The where, column, From and Order strings given
 * to the query and delete helpers are pasted into the SQL text, while values travel as
 * SqlParameter objects. Paging is handed to the inherited SqlPagingHandler methods.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TorleNo;
using System.Collections.Generic;
using EldaTor;

namespace EB_DAL
{
    /// <summary>
    /// Gets CursorPageInfo, RowNumberPageingCount and RowNumberPaging from SqlPagingHandler; the
    /// class declares no instance fields of its own, so one instance can serve any number of calls.
    /// </summary>
    public class SOLLAZO_Meeting_Employee_DAL : SqlPagingHandler
    {
        #region 构造函数

        /// <summary>
        /// Declared with new, this static field hides the base class's TableName, so code in this
        /// class uses this table while base members keep binding to their own; as a mutable static
        /// rather than a const, a change to it affects every instance.
        /// </summary>
        static public new string TableName = "SOLLAZO_Meeting_Employee";
        #endregion

        #region 数据字段与名称

        /// <summary>
        /// 主键
        /// </summary>
        public const string me_id = "me_id";
        /// <summary>
        /// 索引
        /// </summary>
        public const string me_index = "me_index";
        /// <summary>
        /// 会议主键
        /// </summary>
        public const string me_mid = "me_mid";
        /// <summary>
        /// 参会人员
        /// </summary>
        public const string me_eid = "me_eid";
        /// <summary>
        /// 创建时间
        /// </summary>
        public const string me_cdate = "me_cdate";
        /// <summary>
        /// 修改时间
        /// </summary>
        public const string me_udate = "me_udate";
        #endregion

        #region 参数字段

        /// <summary>
        /// 主键
        /// </summary>
        public SqlParameter me_idParam(object _value)
        {
            // Each factory names its parameter "@" plus the column constant. Add and Update build
            // their placeholders from the same constants, so the two must stay in step or a
            // statement will name a parameter that was never supplied. Value may be DBNull.Value.
            return new SqlParameter("@me_id", SqlDbType.UniqueIdentifier)
            {
                SourceColumn = me_id,
                Value = _value
            };
        }
        /// <summary>
        /// 索引
        /// </summary>
        public SqlParameter me_indexParam(object _value)
        {
            return new SqlParameter("@me_index", SqlDbType.Int)
            {
                SourceColumn = me_index,
                Value = _value
            };
        }
        /// <summary>
        /// 会议主键
        /// </summary>
        public SqlParameter me_midParam(object _value)
        {
            return new SqlParameter("@me_mid", SqlDbType.UniqueIdentifier)
            {
                SourceColumn = me_mid,
                Value = _value
            };
        }
        /// <summary>
        /// 参会人员
        /// </summary>
        public SqlParameter me_eidParam(object _value)
        {
            return new SqlParameter("@me_eid", SqlDbType.UniqueIdentifier)
            {
                SourceColumn = me_eid,
                Value = _value
            };
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        public SqlParameter me_cdateParam(object _value)
        {
            return new SqlParameter("@me_cdate", SqlDbType.DateTime)
            {
                SourceColumn = me_cdate,
                Value = _value
            };
        }
        /// <summary>
        /// 修改时间
        /// </summary>
        public SqlParameter me_udateParam(object _value)
        {
            return new SqlParameter("@me_udate", SqlDbType.DateTime)
            {
                SourceColumn = me_udate,
                Value = _value
            };
        }
        #endregion

        #region 操作方法
        #region 新增

        /// <summary>
        /// 新增表数据
        /// </summary>
        /// <param name="model">表对应的实体模型类</param>
        /// <param name="tran">事务，空表示没有事务</param>
        public bool Add(SOLLAZO_Meeting_Employee_Model model, SqlTransaction tran)
        {
            // sp and col grow together: every assigned field adds its column name to col and its
            // parameter to sp, so each placeholder written below has a parameter of the same name.
            List<SqlParameter> sp = new List<SqlParameter>();
            List<string> col = new List<string>();
            // Only fields the model marks as assigned are inserted; me_index has no branch here,
            // so Add never writes that column.
            if (model.IsAssignment_me_id)
            {
                col.Add(me_id);
                // The cast to object gives both branches of the conditional one type; when the
                // model flags the field as null, DBNull.Value is sent instead of the property
                // value.
                sp.Add(me_idParam(model.DBNull_me_id ? DBNull.Value : (object)model.me_id));
            }
            if (model.IsAssignment_me_mid)
            {
                col.Add(me_mid);
                sp.Add(me_midParam(model.DBNull_me_mid ? DBNull.Value : (object)model.me_mid));
            }
            if (model.IsAssignment_me_eid)
            {
                col.Add(me_eid);
                sp.Add(me_eidParam(model.DBNull_me_eid ? DBNull.Value : (object)model.me_eid));
            }

            if (model.IsAssignment_me_cdate)
            {
                col.Add(me_cdate);
                sp.Add(me_cdateParam(model.DBNull_me_cdate ? DBNull.Value : (object)model.me_cdate));
            }
            if (model.IsAssignment_me_udate)
            {
                col.Add(me_udate);
                sp.Add(me_udateParam(model.DBNull_me_udate ? DBNull.Value : (object)model.me_udate));
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO ");
            strSql.Append(TableName);
            strSql.Append('(');
            // With me_id and me_eid assigned, this writes "INSERT INTO
            // SOLLAZO_Meeting_Employee(me_id,me_eid) VALUES (" and the loop then adds
            // "@me_id,@me_eid,".
            strSql.Append(string.Join(",", col.ToArray()));
            strSql.Append(") VALUES (");
            foreach (string s in col)
            {
                strSql.Append('@');
                strSql.Append(s);
                strSql.Append(",");
            }
            // Drops the comma left after the last placeholder before the closing parenthesis,
            // giving "...VALUES (@me_id,@me_eid)".
            strSql.Remove(strSql.Length - 1, 1);
            strSql.Append(')');

            int count = 0;
            // A non-null tran runs the insert on that transaction, so it commits or rolls back
            // with the caller's other work; null uses the overload that takes
            // WebConnection.ConnectionString.
            if (tran != null)
            {
                count = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql.ToString(), sp.ToArray());
            }
            else
            {
                count = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), sp.ToArray());
            }
            // True when the statement reports at least one affected row.
            if (count > 0)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 修改

        /// <summary>
        /// 修改表数据
        /// </summary>
        /// <param name="model">表对应的实体模型类</param>
        /// <param name="tran">事务，空表示没有事务</param>
        public bool Update(SOLLAZO_Meeting_Employee_Model model, SqlTransaction tran)
        {
            // me_id never enters the SET list; it only picks the row in the WHERE clause appended
            // after the field checks.
            var param = new List<SqlParameter>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append(string.Format("Update {0} Set ", TableName));
            if (model.IsAssignment_me_mid)
            {
                // Each assigned field appends "column = @column,"; the comma after the last one is
                // trimmed below.
                strSql.Append(string.Format("{0} = @{0},", me_mid));
                param.Add(me_midParam(model.DBNull_me_mid ? DBNull.Value : (object)model.me_mid));
            }
            if (model.IsAssignment_me_eid)
            {
                strSql.Append(string.Format("{0} = @{0},", me_eid));
                param.Add(me_eidParam(model.DBNull_me_eid ? DBNull.Value : (object)model.me_eid));
            }

            if (model.IsAssignment_me_cdate)
            {
                strSql.Append(string.Format("{0} = @{0},", me_cdate));
                param.Add(me_cdateParam(model.DBNull_me_cdate ? DBNull.Value : (object)model.me_cdate));
            }
            if (model.IsAssignment_me_udate)
            {
                strSql.Append(string.Format("{0} = @{0},", me_udate));
                param.Add(me_udateParam(model.DBNull_me_udate ? DBNull.Value : (object)model.me_udate));
            }

            // Removes the final comma, so with only me_udate assigned the text becomes "Update
            // SOLLAZO_Meeting_Employee Set me_udate = @me_udate" before the WHERE clause is added.
            strSql = strSql.Length > 0 ? strSql.Remove(strSql.Length - 1, 1) : strSql;
            strSql.Append(" Where me_id=@me_id  ");
            // The key parameter takes model.me_id directly, without the IsAssignment or DBNull
            // checks applied to the other fields.
            param.Add(me_idParam(model.me_id));

            int count = 0;
            if (tran != null)
            {
                count = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql.ToString(), param.ToArray());
            }
            else
            {
                count = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), param.ToArray());
            }
            // False means zero rows were affected, which includes the case where no row has that
            // me_id.
            if (count > 0)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 查询
        /// <summary>
        /// 根据主键，取表对应的模型
        /// </summary>
        /// <param name="key">主键</param>
        /// <param name="tran">事务，空表示没有事务</param>
        public DataRow GetModelData(Guid key, SqlTransaction tran)
        {
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("Select ");
            // Selects the columns in the order GetAllColumn lists them, so the returned row can be
            // read by the column constants.
            sbSql.Append(GetAllColumn());
            sbSql.Append(string.Format(" From {0} ", TableName));
            sbSql.Append(string.Format(" Where {0}=@{0} ", me_id));
            DataTable dt = null;
            if (tran == null)
            {
                dt = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text,
                    sbSql.ToString(), new SqlParameter[] { me_idParam(key) });
            }
            else
            {
                dt = SQLServerHelper.DataTable(tran, CommandType.Text,
                    sbSql.ToString(), new SqlParameter[] { me_idParam(key) });
            }

            // Returns the first matching row, or null when the key matches nothing, so callers
            // must check for null before reading columns.
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0];
            }
            return null;
        }

        /// <summary>
        /// 获取所有列的字段名称
        /// </summary>
        public string GetAllColumn()
        {
            // Hand-written list: a new column must be added here as well as to the constants for
            // GetModelData to return it.
            return "me_id, me_index, me_mid, me_eid, me_cdate, me_udate"; ;
        }
        #endregion

        #region 分页
        /// <summary>
        /// 游标方式进行分页查询
        /// </summary>
        /// <param name="execSql">sql语句</param>
        /// <param name="pageindex">页索引，从1开始</param>
        /// <param name="pagesize">一页显示的记录数</param>
        /// <param name="pageCount">返回总页数</param>
        /// <param name="recoredcount">返回总个数</param>
        public DataTable CursorPageingQuery(string execSql, int pageindex, int pagesize, out int pageCount, out int recoredcount)
        {
            // Always runs through WebConnection.ConnectionString with no transaction; execSql is
            // passed on unchanged.
            return CursorPageInfo(WebConnection.ConnectionString, execSql, pageindex, pagesize, out pageCount, out recoredcount);
        }

        /// <summary>
        /// 把任意Select语句进行包装，分页查询
        /// </summary>
        /// <param name="Column">查询列</param>
        /// <param name="From">数据源</param>
        /// <param name="Where">查询条件</param>
        /// <param name="Order">排序字段</param>
        /// <param name="param">参数</param>
        /// <param name="pageStart">开始索引</param>
        /// <param name="pageEnd">结束索引</param>
        /// <param name="count">总记录数，0表示没有数据</param>
        public DataTable Pageing(string Column, string From, string Where, string Order, SqlParameter[] param, int pageStart, int pageEnd, out int count)
        {
            // Counts matching rows first. When there are none, the second query is skipped and an
            // empty DataTable with no columns comes back, so callers should test count rather than
            // the table's schema. The same param array goes to both queries because Where may
            // reference it.
            count = RowNumberPageingCount(WebConnection.ConnectionString, Where, From, param);
            if (count == 0)
            {
                return new DataTable();
            }
            return RowNumberPaging(WebConnection.ConnectionString, Column, From, Where, Order, param, pageStart, pageEnd);
        }
        #endregion

        #region 删除与获取记录总数与特殊查询

        public bool isExist(string where, params SqlParameter[] param)
        {
            // The outer "Select 1 Where Exists" returns one row holding 1 when any row matches and
            // no row otherwise; an empty where drops the WHERE keyword and tests whether the table
            // has any rows at all.
            string sql = string.Format("Select 1 Where Exists (Select 1 From {0} {1} {2} )", TableName, where != string.Empty ? "WHERE" : string.Empty, where);
            // Relies on the scalar call returning null when the outer select yields no row.
            if (SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, sql, param) != null)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 根据条件删除符合的数据
        /// </summary>
        /// <param name="where">查询条件</param>
        /// <param name="tran">事务，为null表示没有事务</param>
        /// <param name="param">参数</param>
        public int DeleteWhere(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // where is spliced into the SQL as written, with "Where" prefixed only when it is
            // non-empty, so string.Empty deletes every row in the table. Values belong in param,
            // named inside where, for example where "me_eid=@me_eid" with me_eidParam(id). Returns
            // the number of rows deleted.
            string strSql = string.Format("Delete From {0} {1} {2} ", TableName, where != string.Empty ? "Where" : string.Empty, where);
            int count = 0;
            if (tran != null)
            {
                count = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql, param);
            }
            else
            {
                count = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql, param);
            }
            return count;
        }

        public bool Delete(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // True when at least one row was deleted; no match gives false.
            if (DeleteWhere(where, tran, param) > 0)
            {
                return true;
            }
            return false;
        }

        public object GetScalar(string column, string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // column is raw SQL, so it can be an expression such as count(*); the helper's result
            // comes back as an object the caller must cast.
            string sql = string.Format("Select {0} From {1} {2} {3} ", column, TableName, where != string.Empty ? "WHERE" : string.Empty, where);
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
        #endregion

        #region 获取特殊数据集合
        public DataTable GetData(string Column, string From, string Where, string Order, SqlTransaction tran, params SqlParameter[] param)
        {
            // From comes from the caller rather than TableName, so joins and other tables can be
            // queried. "WHERE " and "ORDER BY " are added only for a non-empty Where and Order:
            // Where "me_mid=@me_mid" with Order "me_cdate" gives "... WHERE me_mid=@me_mid ORDER
            // BY me_cdate".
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
        /// 根据会议主键获取会议人员信息
        /// </summary>
        /// <param name="mid">会议主键</param>
        public DataTable GetMeetingEmployee(Guid mid)
        {
            // The inner join keeps only link rows whose me_eid matches an ee_id in
            // SOLLAZO_Employee and returns that employee's ee_id and ee_name. There is no ORDER
            // BY, so the database decides row order, and the query always runs outside any
            // transaction.
            string strsql = "Select ee_id,ee_name From SOLLAZO_Meeting_Employee INNER " +
                " JOIN SOLLAZO_Employee ON me_eid=ee_id Where " +
                " me_mid=@me_mid ";
            SqlParameter parm = new SqlParameter("@me_mid", SqlDbType.UniqueIdentifier);
            parm.Value = mid;
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strsql, parm);
        }


        public int RemoveMeetingEmployee(Guid m_id, SqlTransaction tran)
        {
            // Removes every attendee link of one meeting. The parameter is named @mid here, so it
            // is built by hand rather than with me_midParam, whose name is @me_mid.
            string strsql = "Delete From SOLLAZO_Meeting_Employee Where me_mid=@mid";
            SqlParameter parm = new SqlParameter("@mid", SqlDbType.UniqueIdentifier);
            parm.Value = m_id;
            if (tran != null)
            {
                return SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strsql, parm);
            }
            // Returns the number of link rows removed, which is zero for a meeting with no
            // attendees.
            return SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strsql, parm);
        }
        #endregion
        #endregion
    }
}
