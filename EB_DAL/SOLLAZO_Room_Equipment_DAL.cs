/*
 * Builds and runs parameterized SQL Server statements against the SOLLAZO_Room_Equipment table: it
 * turns an entity's assigned fields into INSERT and UPDATE text, and it offers key lookup,
 * existence checks, deletes, scalar and table queries, and paging inherited from SqlPagingHandler.
 * The column-name constants, the per-column parameter factories and the "@"+column placeholders
 * built in Add and Update must agree, because each statement is assembled by joining those names.
 * Most methods take an optional SqlTransaction. When it is non-null, the statement runs on it;
 * otherwise it runs on WebConnection.ConnectionString. Caller-supplied where, column, from and
 * order strings are pasted into the SQL text as given, while values are passed as SqlParameter
 * objects.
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
    ///
    /// SOLLAZO_Room_Equipment_DAL数据访问层类:SOLLAZO_Room_Equipment
    /// 
    public class SOLLAZO_Room_Equipment_DAL : SqlPagingHandler
    {
        #region 属性列表

        /// <summary>
        /// 表名
        /// </summary>
        public static string TableName = "SOLLAZO_Room_Equipment";

        #region 字段名

        /// <summary>
        /// 列:rr_id
        /// </summary>
        public const string rr_id = "rr_id";

        /// <summary>
        /// 列:rr_index
        /// </summary>
        public const string rr_index = "rr_index";

        /// <summary>
        /// 列:rr_name
        /// </summary>
        public const string rr_name = "rr_name";

        /// <summary>
        /// 列:rr_rid
        /// </summary>
        public const string rr_rid = "rr_rid";

        /// <summary>
        /// 列:rr_eid
        /// </summary>
        public const string rr_eid = "rr_eid";

        /// <summary>
        /// 列:rr_photo
        /// </summary>
        public const string rr_photo = "rr_photo";

        /// <summary>
        /// 列:rr_note
        /// </summary>
        public const string rr_note = "rr_note";

        /// <summary>
        /// 列:rr_cdate
        /// </summary>
        public const string rr_cdate = "rr_cdate";

        /// <summary>
        /// 列:rr_udate
        /// </summary>
        public const string rr_udate = "rr_udate";
        #endregion

        #region 参数创建
        /// <summary>
        /// rr_id参数
        /// </summary>
        public SqlParameter rr_idParam(object value)
        {
            // Each factory names its parameter "@" plus the column constant, so the placeholders
            // that Add and Update build from column names bind to these parameters by name.
            // SourceColumn ties each parameter back to the same column. Callers pass either a
            // typed value or Convert.DBNull.
            return new SqlParameter("@rr_id", SqlDbType.UniqueIdentifier) { SourceColumn = "rr_id", Value = value };
        }

        /// <summary>
        /// rr_index参数
        /// </summary>
        public SqlParameter rr_indexParam(object value)
        {
            return new SqlParameter("@rr_index", SqlDbType.Int) { SourceColumn = "rr_index", Value = value };
        }

        /// <summary>
        /// rr_name参数
        /// </summary>
        public SqlParameter rr_nameParam(object value)
        {
            return new SqlParameter("@rr_name", SqlDbType.NVarChar) { SourceColumn = "rr_name", Value = value };
        }

        /// <summary>
        /// rr_rid参数
        /// </summary>
        public SqlParameter rr_ridParam(object value)
        {
            return new SqlParameter("@rr_rid", SqlDbType.UniqueIdentifier) { SourceColumn = "rr_rid", Value = value };
        }

        /// <summary>
        /// rr_eid参数
        /// </summary>
        public SqlParameter rr_eidParam(object value)
        {
            return new SqlParameter("@rr_eid", SqlDbType.UniqueIdentifier) { SourceColumn = "rr_eid", Value = value };
        }

        /// <summary>
        /// rr_photo参数
        /// </summary>
        public SqlParameter rr_photoParam(object value)
        {
            return new SqlParameter("@rr_photo", SqlDbType.NVarChar) { SourceColumn = "rr_photo", Value = value };
        }

        /// <summary>
        /// rr_note参数
        /// </summary>
        public SqlParameter rr_noteParam(object value)
        {
            return new SqlParameter("@rr_note", SqlDbType.NVarChar) { SourceColumn = "rr_note", Value = value };
        }

        /// <summary>
        /// rr_cdate参数
        /// </summary>
        public SqlParameter rr_cdateParam(object value)
        {
            return new SqlParameter("@rr_cdate", SqlDbType.DateTime) { SourceColumn = "rr_cdate", Value = value };
        }

        /// <summary>
        /// rr_udate参数
        /// </summary>
        public SqlParameter rr_udateParam(object value)
        {
            return new SqlParameter("@rr_udate", SqlDbType.DateTime) { SourceColumn = "rr_udate", Value = value };
        }
        #endregion

        #endregion

        #region 方法

        /// <summary>
        /// 新建
        /// </summary>
        /// <param name="model">实体</param>
        public bool Add(SOLLAZO_Room_Equipment_Model model, SqlTransaction tran)
        {
            // The list c alone drives both the column list and the VALUES placeholders, and sp
            // holds one parameter for each name added to c.
            List<SqlParameter> sp = new List<SqlParameter>();
            List<string> c = new List<string>();

            // Only fields flagged IsAssignment_ are inserted, so unassigned columns are left to
            // the table's defaults. When the DBNull_ flag is set, the column is inserted as SQL
            // NULL instead of the model value. rr_index has no such branch, so Add never supplies
            // it.
            if (model.IsAssignment_rr_id)
            {
                c.Add(rr_id);
                sp.Add(rr_idParam((model.DBNull_rr_id) ? Convert.DBNull : model.rr_id));
            }

            if (model.IsAssignment_rr_name)
            {
                c.Add(rr_name);
                sp.Add(rr_nameParam((model.DBNull_rr_name) ? Convert.DBNull : model.rr_name));
            }

            if (model.IsAssignment_rr_rid)
            {
                c.Add(rr_rid);
                sp.Add(rr_ridParam((model.DBNull_rr_rid) ? Convert.DBNull : model.rr_rid));
            }

            if (model.IsAssignment_rr_eid)
            {
                c.Add(rr_eid);
                sp.Add(rr_eidParam((model.DBNull_rr_eid) ? Convert.DBNull : model.rr_eid));
            }

            if (model.IsAssignment_rr_photo)
            {
                c.Add(rr_photo);
                sp.Add(rr_photoParam((model.DBNull_rr_photo) ? Convert.DBNull : model.rr_photo));
            }

            if (model.IsAssignment_rr_note)
            {
                c.Add(rr_note);
                sp.Add(rr_noteParam((model.DBNull_rr_note) ? Convert.DBNull : model.rr_note));
            }

            if (model.IsAssignment_rr_cdate)
            {
                c.Add(rr_cdate);
                sp.Add(rr_cdateParam((model.DBNull_rr_cdate) ? Convert.DBNull : model.rr_cdate));
            }

            if (model.IsAssignment_rr_udate)
            {
                c.Add(rr_udate);
                sp.Add(rr_udateParam((model.DBNull_rr_udate) ? Convert.DBNull : model.rr_udate));
            }

            // For example, with only rr_id and rr_name assigned, this produces "INSERT INTO
            // SOLLAZO_Room_Equipment(rr_id,rr_name) VALUES (@rr_id,@rr_name)".
            StringBuilder sb = new StringBuilder();
            sb.Append("INSERT INTO ");
            sb.Append(TableName);
            sb.Append('(');
            sb.Append(string.Join(",", c.ToArray()));
            sb.Append(") VALUES (");
            foreach (string name in c)
            {
                sb.Append('@');
                sb.Append(name);
                sb.Append(",");
            }
            // Drops the comma after the last placeholder before the closing parenthesis is
            // appended.
            sb.Remove(sb.Length - 1, 1);
            sb.Append(')');
            int result = 0;
            // With a transaction, the insert joins it and commits or rolls back with the caller's
            // other work; without one, it runs on its own with the web connection string.
            if (tran != null)
            {
                result = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, sb.ToString(),
                                    sp.ToArray());
            }
            else
            {
                result = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, sb.ToString(),
                                    sp.ToArray());
            }

            // The affected-row count becomes the result: one inserted row gives true, and zero
            // gives false.
            if (result > 0)
                return true;

            return false;
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="model">实体</param>
        public bool Update(SOLLAZO_Room_Equipment_Model model, SqlTransaction tran)
        {
            List<SqlParameter> sp = new List<SqlParameter>();
            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format("Update {0} Set ", TableName));
            // Update uses the same assignment and DBNull_ flags as Add but leaves rr_id out of the
            // SET list, because rr_id is the key matched in the WHERE clause. Only assigned fields
            // are overwritten, and the rest keep their stored values.
            if (model.IsAssignment_rr_name)
            {
                sb.Append(string.Format("{0} = @{0},", rr_name));
                sp.Add(rr_nameParam((model.DBNull_rr_name) ? Convert.DBNull : model.rr_name));
            }

            if (model.IsAssignment_rr_rid)
            {
                sb.Append(string.Format("{0} = @{0},", rr_rid));
                sp.Add(rr_ridParam((model.DBNull_rr_rid) ? Convert.DBNull : model.rr_rid));
            }

            if (model.IsAssignment_rr_eid)
            {
                sb.Append(string.Format("{0} = @{0},", rr_eid));
                sp.Add(rr_eidParam((model.DBNull_rr_eid) ? Convert.DBNull : model.rr_eid));
            }

            if (model.IsAssignment_rr_photo)
            {
                sb.Append(string.Format("{0} = @{0},", rr_photo));
                sp.Add(rr_photoParam((model.DBNull_rr_photo) ? Convert.DBNull : model.rr_photo));
            }

            if (model.IsAssignment_rr_note)
            {
                sb.Append(string.Format("{0} = @{0},", rr_note));
                sp.Add(rr_noteParam((model.DBNull_rr_note) ? Convert.DBNull : model.rr_note));
            }

            if (model.IsAssignment_rr_cdate)
            {
                sb.Append(string.Format("{0} = @{0},", rr_cdate));
                sp.Add(rr_cdateParam((model.DBNull_rr_cdate) ? Convert.DBNull : model.rr_cdate));
            }

            if (model.IsAssignment_rr_udate)
            {
                sb.Append(string.Format("{0} = @{0},", rr_udate));
                sp.Add(rr_udateParam((model.DBNull_rr_udate) ? Convert.DBNull : model.rr_udate));
            }

            // Strips the trailing comma left after the last SET assignment. The builder always
            // holds at least "Update SOLLAZO_Room_Equipment Set ", so the Length check is always
            // true here.
            sb = sb.Length > 0 ? sb.Remove(sb.Length - 1, 1) : sb;
            sb.Append(" Where rr_id=@rr_id  ");
            // The key parameter takes model.rr_id directly, without the DBNull_ check used for the
            // other fields. For example, assigning rr_name and rr_note gives "Update
            // SOLLAZO_Room_Equipment Set rr_name = @rr_name,rr_note = @rr_note Where
            // rr_id=@rr_id".
            sp.Add(rr_idParam(model.rr_id));

            int result = 0;
            if (tran != null)
            {
                result = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, sb.ToString(), sp.ToArray());
            }
            else
            {
                result = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, sb.ToString(), sp.ToArray());
            }

            // Returns false when no row has the given rr_id, since nothing was updated.
            if (result > 0)
                return true;

            return false;
        }

        /// <summary>
        /// 根据主键得到数据
        /// </summary>
        /// <returns>数据库读取到的DataRow实体</returns>
        public DataRow GetModelData(Guid key, SqlTransaction tran)
        {
            // Selects every column listed by GetAllColumn for the row whose rr_id equals key.
            StringBuilder sb = new StringBuilder();
            sb.Append("Select ");
            sb.Append(GetAllColumn());
            sb.Append(string.Format(" From {0} ", TableName));
            sb.Append(string.Format(" Where {0}=@{0} ", rr_id));

            DataTable result = null;
            if (tran == null)
            {
                result = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sb.ToString(), rr_idParam(key));
            }
            else
            {
                result = SQLServerHelper.DataTable(tran, CommandType.Text, sb.ToString(), rr_idParam(key));
            }

            // rr_id is matched by equality, so the first row is the one wanted. An absent key
            // yields null rather than an empty row, so callers must check for null.
            if (result.Rows.Count > 0)
            {
                return result.Rows[0];
            }

            return null;
        }

        /// <summary>
        /// 得到全部字段
        /// </summary>
        /// <returns>全部字段</returns>
        public string GetAllColumn()
        {
            // This order is the column order of the tables returned by GetModelData; keep it in
            // step with the column constants when the table changes.
            return "rr_id, rr_index, rr_name, rr_rid, rr_eid, rr_photo, rr_note, rr_cdate, rr_udate";
        }

        /// <summary>
        /// 游标查询
        /// </summary>
        /// <param name="execSql">执行的SQL语句</param>
        /// <param name="pageindex">页索引</param>
        /// <param name="pagesize">页记录数: 每页显示数量(serverCount等于0，返回所有记录)</param>
        /// <param name="pageCount">总页数</param>
        /// <param name="recoredcount">总记录数</param>
        public DataTable CursorPageingQuery(string execSql, int pageindex, int pagesize, out int pageCount, out int recoredcount)
        {
            // Delegates to the base-class paging with the web connection string. It never runs on
            // a caller's transaction.
            return CursorPageInfo(WebConnection.ConnectionString, execSql, pageindex, pagesize, out pageCount, out recoredcount);
        }

        /// <summary>
        /// 分页查询
        /// </summary>
        public DataTable Pageing(string Column, string From, string Where, string Order, SqlParameter[] param, int pageStart, int pageEnd, out int count)
        {
            // The count runs first with the same Where, From and param. A zero count returns a new
            // DataTable with no columns and skips the page query entirely.
            count = RowNumberPageingCount(WebConnection.ConnectionString, Where, From, param);
            if (count == 0)
                return new DataTable();
            return RowNumberPaging(WebConnection.ConnectionString, Column, From, Where, Order, param, pageStart, pageEnd);
        }

        /// <summary>
        /// 是否存在
        /// </summary>
        public bool isExist(string where, params SqlParameter[] param)
        {
            // An empty where omits the WHERE keyword and tests the whole table. Wrapping EXISTS in
            // "Select 1 Where" makes the query return a row only when a match exists, and the code
            // treats any non-null scalar as true and a null one as false.
            string sql = string.Format("Select 1 Where Exists (Select 1 From {0} {1} {2} )", TableName, (where != string.Empty) ? "WHERE" : string.Empty, where);
            var result = SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, sql, param);

            if ((result != null))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 删除
        /// </summary>
        public int DeleteWhere(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // Passing string.Empty drops the WHERE keyword, which deletes every row in the table.
            // The return value is the number of rows removed, taken from ExecuteNonQuery.
            string sql = string.Format("Delete From {0} {1} {2} ", TableName, (where != string.Empty) ? "Where" : string.Empty, where);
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
        /// 删除
        /// </summary>
        public bool Delete(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // Reduces the row count from DeleteWhere to a flag: true when at least one row was
            // removed.
            if (DeleteWhere(where, tran, param) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// 得到单个值
        /// </summary>
        /// <param name="column">列名或表达式</param>
        /// <param name="where">Where条件</param>
        /// <param name="tran">SQL事务对象</param>
        /// <param name="param">参数</param>
        /// <returns>object</returns>
        public object GetScalar(string column, string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // column and where go into the text as written. For example, column "COUNT(*)" with
            // where "rr_rid=@rr_rid" gives "Select COUNT(*) From SOLLAZO_Room_Equipment WHERE
            // rr_rid=@rr_rid".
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
        /// 查询符合条件记录
        /// </summary>
        /// <param name="Where">查询条件</param>
        /// <param name="tran">SQL事务对象</param>
        /// <param name="param">参数</param>
        /// <returns>DataTable</returns>
        public DataTable GetData(string Column, string From, string Where, string Order, SqlTransaction tran, params SqlParameter[] param)
        {
            // Unlike the other queries here, the table source comes from the From argument rather
            // than TableName, so callers can supply joins. Each of the WHERE and ORDER BY keywords
            // is emitted only when its argument is not string.Empty.
            string sql = string.Format("Select {0} From {1} {2} {3} {4} {5}  ", Column, From,
                                                            Where != string.Empty ? "WHERE " : string.Empty, Where,
                                                            Order != string.Empty ? "ORDER BY " : string.Empty, Order);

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
        /// 根据房间编号获取记录
        /// </summary>
        /// <param name="r_id">房间编号</param>
        public DataTable GetRoomEquipmentKeys(Guid r_id)
        {
            // Returns one row per equipment link of the given room, and each row holds only the
            // linked rr_eid.
            string sql = "Select rr_eid From SOLLAZO_Room_Equipment Where rr_rid=@rr_rid";
            SqlParameter par = new SqlParameter("@rr_rid", SqlDbType.UniqueIdentifier); par.Value = r_id;
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sql, par);
        }

        /// <summary>
        /// 根据房间编号获取记录
        /// </summary>
        /// <param name="r_id">房间编号</param>
        public DataTable GetRoomEquipment(Guid r_id)
        {
            // Uses the same filter as GetRoomEquipmentKeys but returns the stored rr_name of each
            // link instead of its rr_eid.
            string sql = "Select rr_name From SOLLAZO_Room_Equipment Where rr_rid=@rr_rid";
            SqlParameter par = new SqlParameter("@rr_rid", SqlDbType.UniqueIdentifier); par.Value = r_id;
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sql, par);
        }
        public DataTable GetAllData()
        {
            // The inner join keeps only links whose rr_eid matches an e_id in SOLLAZO_Equipment.
            // Rows from every room are returned, with rr_rid identifying the room of each one.
            string sql = "Select rr_name,e_name,rr_rid From SOLLAZO_Room_Equipment INNER JOIN SOLLAZO_Equipment ON e_id = rr_eid ";
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sql);
        }
        /// <summary>
        /// 移除某个房间的所有设施
        /// </summary>
        /// <param name="r_id">房间编号</param>
        public int RemoveRoomEquipment(Guid r_id, SqlTransaction tran)
        {
            // Unlike the other writers, this method has no branch for a null tran and always calls
            // the transaction overload, so callers must pass an open transaction. It returns the
            // number of links removed, which is zero for a room with none.
            string sql = "Delete From SOLLAZO_Room_Equipment Where rr_rid=@rr_rid ";
            SqlParameter par = new SqlParameter("@rr_rid", SqlDbType.UniqueIdentifier); par.Value = r_id;
            return SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, sql, par);
        }
        #endregion

    }
}
