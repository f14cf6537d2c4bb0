/*
 * Reads and writes the SOLLAZO_Room table with SQL Server and runs several room queries that join
 * meetings, departments, equipment and employee-department links. Inserts and updates are built
 * column by column from the model's IsAssignment_ and DBNull_ flags, so only the fields a caller
 * set are written. Column constants serve as both column names and, with an "@" prefix, parameter
 * names, and the INSERT and UPDATE text depends on the helper methods using exactly that naming.
 * Most methods take an optional SqlTransaction and run on it when it is non-null; otherwise they
 * run on WebConnection.ConnectionString. Paging is passed on to the SqlPagingHandler base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using TorleNo;
using EldaTor;

namespace EB_DAL
{
    /// <summary>
    /// Inherits CursorPageInfo, RowNumberPageingCount and RowNumberPaging from SqlPagingHandler,
    /// which the paging methods below call with the shared connection string.
    /// </summary>
    public class SOLLAZO_Room_DAL:SqlPagingHandler
    {
        /// <summary>
        /// Used by Add, Update, GetModelData, isExist, DeleteWhere and GetScalar; the room queries
        /// further down write SOLLAZO_Room literally, so changing this field does not affect them.
        /// </summary>
        public static string TableName = "SOLLAZO_Room";
        /// <summary>
        /// Each constant is a column name; Add and Update also put "@" in front of it to name the
        /// matching parameter, so a constant and its helper's parameter name must change together.
        /// </summary>
        public const string r_id = "r_id";
        public const string r_index = "r_index";
        public const string r_did = "r_did";
        public const string r_name = "r_name";
        public const string r_size = "r_size";
        public const string r_maxNumber = "r_maxNumber";
        public const string r_position = "r_position";
        public const string r_note = "r_note";
        public const string r_photo = "r_photo";
        public const string r_disable = "r_disable";
        public const string r_bespeak = "r_bespeak";
        public const string r_cdate = "r_cdate";
        public const string r_udate = "r_udate";
        
        #region HelpFunction
        /// <summary>
        /// Each helper names its parameter "@" plus the column, sets a SqlDbType that matches the
        /// column, and takes the value as object so callers can pass Convert.DBNull to store NULL.
        /// </summary>
        public SqlParameter r_idParam(Object value)
        {
            return new SqlParameter("@r_id",SqlDbType.UniqueIdentifier){
                 SourceColumn=r_id,Value=value
            };
        }
        public SqlParameter r_indexParam(Object value)
        {
            return new SqlParameter("@r_index",SqlDbType.Int){
                 SourceColumn=r_index,Value=value
            };
        }
        public SqlParameter r_didParam(Object value)
        {
            return new SqlParameter("@r_did",SqlDbType.UniqueIdentifier){
                 SourceColumn=r_did,Value=value
            };
        }
        public SqlParameter r_nameParam(Object value)
        {
            return new SqlParameter("@r_name",SqlDbType.NVarChar){
                 SourceColumn=r_name,Value=value
            };
        }
        public SqlParameter r_sizeParam(Object value)
        {
            return new SqlParameter("@r_size",SqlDbType.Int){
                 SourceColumn=r_size,Value=value
            };
        }
        public SqlParameter r_maxNumberParam(Object value)
        {
            return new SqlParameter("@r_maxNumber",SqlDbType.Int){
                 SourceColumn=r_maxNumber,Value=value
            };
        }
        public SqlParameter r_positionParam(Object value)
        {
            return new SqlParameter("@r_position",SqlDbType.NVarChar){
                 SourceColumn=r_position,Value=value
            };
        }
        public SqlParameter r_noteParam(Object value)
        {
            return new SqlParameter("@r_note",SqlDbType.NVarChar){
                 SourceColumn=r_note,Value=value
            };
        }
        public SqlParameter r_photoParam(Object value)
        {
            return new SqlParameter("@r_photo",SqlDbType.NVarChar){
                 SourceColumn=r_photo,Value=value
            };
        }
        public SqlParameter r_disableParam(Object value)
        {
            return new SqlParameter("@r_disable",SqlDbType.Bit){
                 SourceColumn=r_disable,Value=value
            };
        }
        public SqlParameter r_bespeakParam(Object value)
        {
            return new SqlParameter("@r_bespeak",SqlDbType.Bit){
                 SourceColumn=r_bespeak,Value=value
            };
        }
        public SqlParameter r_cdateParam(Object value)
        {
            return new SqlParameter("@r_cdate",SqlDbType.DateTime){
                 SourceColumn=r_cdate,Value=value
            };
        }
        public SqlParameter r_udateParam(Object value)
        {
            return new SqlParameter("@r_udate",SqlDbType.DateTime){
                 SourceColumn=r_udate,Value=value
            };
        }
        #endregion
        #region GetAllColumn
        /// <summary>
        /// The column order here sets the column order of every result built from it, and
        /// GetEnableRoomList also uses this list as its GROUP BY list.
        /// </summary>
        public string GetAllColumn()
        {
            return "r_id, r_index, r_did, r_name, r_size, r_maxNumber, r_position, r_note, r_photo, r_disable, r_bespeak, r_cdate, r_udate";
        }
        #endregion
        #region Add
        public bool Add(SOLLAZO_Room_Model model, SqlTransaction tran)
        {
            List<SqlParameter> para = new List<SqlParameter>();
            List<string> fieldList = new List<string>();
            // fieldList and para are filled in the same order, so each column name lines up with
            // its parameter.
            if (model.IsAssignment_r_id)
            {
                fieldList.Add(r_id);
                para.Add(r_idParam(model.DBNull_r_id ? Convert.DBNull : model.r_id));
            }
            if (model.IsAssignment_r_did)
            {
                fieldList.Add(r_did);
                para.Add(r_didParam(model.DBNull_r_did ? Convert.DBNull : model.r_did));
            }
            if (model.IsAssignment_r_name)
            {
                fieldList.Add(r_name);
                para.Add(r_nameParam(model.DBNull_r_name ? Convert.DBNull : model.r_name));
            }
            if (model.IsAssignment_r_size)
            {
                fieldList.Add(r_size);
                para.Add(r_sizeParam(model.DBNull_r_size ? Convert.DBNull : model.r_size));
            }
            if (model.IsAssignment_r_maxNumber)
            {
                fieldList.Add(r_maxNumber);
                para.Add(r_maxNumberParam(model.DBNull_r_maxNumber ? Convert.DBNull : model.r_maxNumber));
            }
            if (model.IsAssignment_r_position)
            {
                fieldList.Add(r_position);
                para.Add(r_positionParam(model.DBNull_r_position ? Convert.DBNull : model.r_position));
            }
            if (model.IsAssignment_r_note)
            {
                fieldList.Add(r_note);
                para.Add(r_noteParam(model.DBNull_r_note ? Convert.DBNull : model.r_note));
            }
            if (model.IsAssignment_r_photo)
            {
                fieldList.Add(r_photo);
                para.Add(r_photoParam(model.DBNull_r_photo ? Convert.DBNull : model.r_photo));
            }
            if (model.IsAssignment_r_disable)
            {
                fieldList.Add(r_disable);
                para.Add(r_disableParam(model.DBNull_r_disable ? Convert.DBNull : model.r_disable));
            }
            if (model.IsAssignment_r_bespeak)
            {
                fieldList.Add(r_bespeak);
                para.Add(r_bespeakParam(model.DBNull_r_bespeak ? Convert.DBNull : model.r_bespeak));
            }
            if (model.IsAssignment_r_cdate)
            {
                fieldList.Add(r_cdate);
                para.Add(r_cdateParam(model.DBNull_r_cdate ? Convert.DBNull : model.r_cdate));
            }
            if (model.IsAssignment_r_udate)
            {
                fieldList.Add(r_udate);
                para.Add(r_udateParam(model.DBNull_r_udate ? Convert.DBNull : model.r_udate));
            }
            StringBuilder execSql = new StringBuilder();
            execSql.Append("INSERT INTO ");
            execSql.Append(TableName);
            execSql.Append('(');
            execSql.Append(String.Join(",", fieldList.ToArray()));
            execSql.Append(") VALUES (");
            // Each placeholder gets a trailing comma; the Remove after the loop drops the last one
            // before the closing parenthesis.
            foreach(string field in fieldList)
            {
                execSql.Append('@');
                execSql.Append(field);
                execSql.Append(",");
            }
            execSql.Remove(execSql.Length - 1, 1);
            execSql.Append(')');
            int Result = 0;
            // A non-null transaction runs the insert inside the caller's unit of work; otherwise
            // the helper runs it on its own connection.
            if (tran != null)
            {
                Result = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, execSql.ToString(), para.ToArray());
            }
            else
            {
                Result = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, execSql.ToString(), para.ToArray()); 
            }
            if (Result > 0)
            {
                return true;
            }
            return false;
        }
        #endregion
        #region Update
        public bool Update(SOLLAZO_Room_Model model, SqlTransaction tran)
        {
            List<SqlParameter> para = new List<SqlParameter>();
            StringBuilder UpdataSql = new StringBuilder();
            UpdataSql.Append(String.Format("Update {0} Set ", TableName));
            if (model.IsAssignment_r_did)
            {
                UpdataSql.Append(String.Format("{0} = @{0},", r_did));
                para.Add(r_didParam(model.DBNull_r_did ? Convert.DBNull : model.r_did));
            }
            if (model.IsAssignment_r_name)
            {
                UpdataSql.Append(String.Format("{0} = @{0},", r_name));
                para.Add(r_nameParam(model.DBNull_r_name ? Convert.DBNull : model.r_name));
            }
            if (model.IsAssignment_r_size)
            {
                UpdataSql.Append(String.Format("{0} = @{0},", r_size));
                para.Add(r_sizeParam(model.DBNull_r_size ? Convert.DBNull : model.r_size));
            }
            if (model.IsAssignment_r_maxNumber)
            {
                UpdataSql.Append(String.Format("{0} = @{0},", r_maxNumber));
                para.Add(r_maxNumberParam(model.DBNull_r_maxNumber ? Convert.DBNull : model.r_maxNumber));
            }
            if (model.IsAssignment_r_position)
            {
                UpdataSql.Append(String.Format("{0} = @{0},", r_position));
                para.Add(r_positionParam(model.DBNull_r_position ? Convert.DBNull : model.r_position));
            }
            if (model.IsAssignment_r_note)
            {
                UpdataSql.Append(String.Format("{0} = @{0},", r_note));
                para.Add(r_noteParam(model.DBNull_r_note ? Convert.DBNull : model.r_note));
            }
            if (model.IsAssignment_r_photo)
            {
                UpdataSql.Append(String.Format("{0} = @{0},", r_photo));
                para.Add(r_photoParam(model.DBNull_r_photo ? Convert.DBNull : model.r_photo));
            }
            if (model.IsAssignment_r_disable)
            {
                UpdataSql.Append(String.Format("{0} = @{0},", r_disable));
                para.Add(r_disableParam(model.DBNull_r_disable ? Convert.DBNull : model.r_disable));
            }
            if (model.IsAssignment_r_bespeak)
            {
                UpdataSql.Append(String.Format("{0} = @{0},", r_bespeak));
                para.Add(r_bespeakParam(model.DBNull_r_bespeak ? Convert.DBNull : model.r_bespeak));
            }
            if (model.IsAssignment_r_cdate)
            {
                UpdataSql.Append(String.Format("{0} = @{0},", r_cdate));
                para.Add(r_cdateParam(model.DBNull_r_cdate ? Convert.DBNull : model.r_cdate));
            }
            if (model.IsAssignment_r_udate)
            {
                UpdataSql.Append(String.Format("{0} = @{0},", r_udate));
                para.Add(r_udateParam(model.DBNull_r_udate ? Convert.DBNull : model.r_udate));
            }
                        // Each SET fragment ends with a comma, and this step removes the last one
                        // so the WHERE clause can follow.
                        UpdataSql = UpdataSql.Length > 0 ? UpdataSql.Remove(UpdataSql.Length - 1, 1) : UpdataSql;
            UpdataSql.Append(" Where r_id=@r_id  ");
            // The key parameter is always added, whatever r_id's assignment or DBNull flags say.
            para.Add(r_idParam(model.r_id));
            int Result = 0;
            if (tran != null)
            {
                Result = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, UpdataSql.ToString(), para.ToArray());
            }
            else
            {
                Result = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, UpdataSql.ToString(), para.ToArray()); 
            }
            if (Result > 0)
            {
                return true;
            }
            return false;
        }
        #endregion
        #region Get Table
        /// <summary>
        /// Loads one room by primary key and returns its first row, or null when no row matches;
        /// the columns come from GetAllColumn.
        /// </summary>
        public DataRow GetModelData(Guid key, SqlTransaction tran)
        {
             StringBuilder SelectSql = new StringBuilder();
             SelectSql.Append("Select ");
             SelectSql.Append(GetAllColumn());
             SelectSql.Append(String.Format(" From {0} ",TableName));
             SelectSql.Append(String.Format(" Where {0}=@{0} ",r_id));
             DataTable Result = null;
             // The transaction branches are in the opposite order to the other methods, but the
             // rule is the same: use the transaction when one is given.
             if (tran == null)
             {
                 Result = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, SelectSql.ToString(),r_idParam(key));
             }
             else
             {
                 Result = SQLServerHelper.DataTable(tran, CommandType.Text, SelectSql.ToString(), r_idParam(key));
             }
             if(Result.Rows.Count>0)
             {
                 return Result.Rows[0];
             }
             return null;
        }
        #endregion
        #region Paging
        /// <summary>
        /// Passes the caller's SQL and page settings to the base class cursor pager; pageCount and
        /// recoredcount are filled by that call, and a transaction cannot be used here.
        /// </summary>
        public DataTable CursorPageingQuery(string execSql, int pageindex, int pagesize, out int pageCount, out int recoredcount)
        {
            return CursorPageInfo(WebConnection.ConnectionString, execSql, pageindex, pagesize, out pageCount, out recoredcount);
        }
        /// <summary>
        /// Runs the row count first and returns an empty DataTable with no columns when the count
        /// is zero, which skips the page query. Otherwise the base class returns rows numbered from
        /// pageStart to pageEnd.
        /// </summary>
        public DataTable Pageing(string Column, string From, string Where, string Order, SqlParameter[] param, int pageStart, int pageEnd, out int count)
        {
            count = RowNumberPageingCount(WebConnection.ConnectionString,Where,From,param);
            if (count == 0) return new DataTable();
            return RowNumberPaging(WebConnection.ConnectionString,Column,From,Where,Order,param,pageStart,pageEnd);
        }
        #endregion
        #region Extend
        /// <summary>
        /// The where argument is the condition without the WHERE keyword; an empty string leaves
        /// the WHERE out and tests whether the table has any rows at all. ExecuteScalar gives null
        /// when the outer SELECT returns no row, which maps to false.
        /// </summary>
        public bool isExist(string where, params SqlParameter[] param)
        {
            string sql = String.Format("Select 1 Where Exists (Select 1 From {0} {1} {2} )",TableName,where!=String.Empty?"WHERE":String.Empty,where);
            if (SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, sql, param) != null) return true;
            return false;
        }
        /// <summary>
        /// Returns the number of rows deleted. The where argument omits the WHERE keyword, and an
        /// empty string gives no WHERE clause, so every row in the table is deleted.
        /// </summary>
        public int DeleteWhere(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            string sql = String.Format("Delete From {0} {1} {2} ",TableName,where!=String.Empty?"Where":String.Empty,where);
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
        /// 执行条件删除，条件参考
        /// </summary>
        /// <param name="where">请使用 SQL Where 语句</param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public bool Delete(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // True only when at least one row was deleted; zero rows deleted gives false, not an
            // exception.
            if (DeleteWhere(where, tran,param) > 0) return true;
            return false;
        }
        /// <summary>
        /// Returns the first column of the first row of "Select column From SOLLAZO_Room [WHERE
        /// where]", or the helper's result for no rows; column may be any select expression, such
        /// as COUNT(*).
        /// </summary>
        public object GetScalar(string column,string where,SqlTransaction tran,params SqlParameter[] param)
        {
            string sql = String.Format("Select {0} From {1} {2} {3} ",column, TableName, where!=String.Empty?"WHERE":String.Empty, where);
            object result=null;
            if(tran!=null)
                result =SQLServerHelper.ExecuteScalar(tran, CommandType.Text, sql,param);
            else
                result=SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, sql, param);
            return result;
        }        
        /// <summary>
        /// Unlike the other helpers, the FROM part comes from the caller, so this can read any
        /// table or join. Where and Order are given without their keywords, and each keyword is
        /// added only when its string is not empty.
        /// </summary>
        public DataTable GetData(string Column,string From,string Where,string Order,SqlTransaction tran,params SqlParameter[] param)
        {
            string sql = String.Format("Select {0} From {1} {2} {3} {4} {5}  ",Column,From,Where != String.Empty?"WHERE ":String.Empty, Where,Order != String.Empty?"ORDER BY ":String.Empty, Order);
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
        #endregion
        #region 会议室被预约信息表
        /// <summary>
        /// 获取某个会议室一段时间内被预约的情况
        /// </summary>
        /// <param name="key">会议室编号</param>
        /// <param name="start">查询预约起始时间</param>
        /// <param name="end">查询预约结束时间</param>
        /// <returns></returns>
        public DataTable GetRoomUse(Guid key,DateTime start,DateTime end)
        {
            // Lists the meetings of one room whose start time falls between start and end, both
            // inclusive, along with the booking employee's name joined through m_buid. A meeting
            // that starts before start but is still running at start is not returned.
            string sql=String.Format(@"
            Select m_id, m_MeetingName,m_startDate,m_endDate,ee_name From (SOLLAZO_Meeting INNER JOIN SOLLAZO_Room ON m_rid = r_id)
            INNER JOIN SOLLAZO_Employee ON m_buid = ee_id 
            Where r_id=@r_id AND m_startDate >= @start AND m_startDate <=@end 
            ");
            
            // The parameters are built here instead of with the helper methods because @start and
            // @end have no matching room column.
            SqlParameter r_idParam = new SqlParameter("@r_id", SqlDbType.UniqueIdentifier);
            r_idParam.Value = key;
            SqlParameter startParam=new SqlParameter("@start", SqlDbType.DateTime);
            startParam.Value=start;
            SqlParameter endParam = new SqlParameter("@end", SqlDbType.DateTime);
            endParam.Value=end;

            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sql, 
                                r_idParam,startParam,endParam);
        }
        /// <summary>
        /// Returns only id and name for every room, disabled ones included, ordered by name.
        /// </summary>
        public DataTable GetRoomOption()
        {
            string sql = "Select r_id,r_name From SOLLAZO_Room Order by r_name ";
           return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sql);
        }
        public DataTable GetEnableRoomList(Guid userID,int minNumber,int maxNumber,string[] list)
        {
            SqlParameter minNumberParam=null;
            SqlParameter maxNumberParam=null;
            StringBuilder whereSql=new StringBuilder();
            SqlParameter userParam = new SqlParameter("@user",SqlDbType.UniqueIdentifier);
            userParam.Value = userID;
            List<SqlParameter> paramList = new List<SqlParameter>();
            paramList.Add(userParam);
            if (minNumber != -1)
            {
                minNumberParam=new SqlParameter("@minNumber",SqlDbType.Int);
                minNumberParam.Value=minNumber;
                whereSql.Append(" AND r_maxNumber>=@minNumber ");
            }
            paramList.Add(minNumberParam);
            if (maxNumber!=-1)
            {
                maxNumberParam=new SqlParameter("@maxNumber",SqlDbType.Int);
                maxNumberParam.Value = maxNumber;
                whereSql.Append(" AND r_maxNumber<=@maxNumber ");
            }
            paramList.Add(maxNumberParam);
            // Each requested equipment id gets its own parameter, @eid0, @eid1 and so on, and a
            // null entry becomes DBNull. The names are joined into an IN list on rr_eid.
            if (list != null && list.Length >0)
            {
                string[] eidNames = new string[list.Length];
                for (int i = 0; i < list.Length; i++)
                {
                    eidNames[i] = "@eid" + i;
                    SqlParameter eidParam = new SqlParameter(eidNames[i], SqlDbType.NVarChar);
                    eidParam.Value = (object)list[i] ?? Convert.DBNull;
                    paramList.Add(eidParam);
                }
                whereSql.Append(String.Format(" AND rr_eid IN ({0})", string.Join(",",eidNames)));
            }
            
            string selectSql=null;
            // With an equipment list, the join to SOLLAZO_Room_Equipment gives one row per
            // matching equipment per room, and HAVING count(*) equal to the list length keeps only
            // rooms that have every requested item. Example: for two ids, a room with both keeps 2
            // rows and passes, while a room with one has 1 row and is dropped. If the list repeats
            // an id, the IN match still counts that item once, so no room can reach the required
            // count. This branch has no ORDER BY.
            if (list != null && list.Length > 0)
            {
                selectSql = String.Format(@"
                    Select {2},d_name
                    FROM (SOLLAZO_Room INNER JOIN SOLLAZO_Department ON d_id = r_did)  INNER JOIN SOLLAZO_Room_Equipment   ON rr_rid = r_id 
                    Where r_disable = 0  AND r_did in (Select ed_did From SOLLAZO_Employee_Department Where ed_eid=@user) {0} 
                    Group by {2},d_name
                    having count(*) = {1} ", whereSql.ToString(), list.Length, GetAllColumn());
            }
            else
            {
                // Without an equipment list there is nothing to group, so rooms join their
                // department directly and are sorted by name.
                selectSql = string.Format(@"Select {1},d_name From 
                            SOLLAZO_Room INNER JOIN SOLLAZO_Department ON d_id = r_did
                            Where r_disable = 0 AND r_did in (Select ed_did From SOLLAZO_Employee_Department Where ed_eid=@user) {0} Order by r_name", whereSql.ToString(), GetAllColumn());
            }

            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, selectSql,paramList.ToArray());
        }

        /// <summary>
        /// The same department and r_disable rules as the overload above, with no capacity or
        /// equipment filter and no department name column.
        /// </summary>
        public DataTable GetEnableRoomList(Guid uesrID)
        {
            string sql = String.Format("Select {0} From SOLLAZO_Room Where r_disable = 0 AND r_did in (Select ed_did From SOLLAZO_Employee_Department Where ed_eid=@user) Order by r_name",GetAllColumn());
            SqlParameter param = new SqlParameter("@user", SqlDbType.UniqueIdentifier);
            param.Value = uesrID;
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sql, param);
        }
        #endregion
        #region 会议室管理
        /// <summary>
        /// Returns one page of rooms with department data and sets count to the total number of
        /// matching rows. A null or empty did array returns count 0 and an empty table when
        /// isNullAll is false; when isNullAll is true it applies no department filter. A non-empty
        /// name must match r_name exactly.
        /// </summary>
        public DataTable PageData(Guid[] did, string name, int pageStartIndex, int pageEndIndex, bool isNullAll, out int count)
        {
            SqlParameter nameParam = null;
            StringBuilder where = new StringBuilder();
            if (did == null || (did.Length == 0))
            {
                if (!isNullAll)
                {
                    count = 0;
                    return new DataTable();
                }
            }
            else
            {
                // The department ids are written into the SQL as quoted literals, separated by
                // commas, and the last comma is removed afterwards. Example: two ids give "r_did
                // in ('id1','id2')".
                StringBuilder strBul = new StringBuilder();
                foreach (Guid id in did)
                {
                    strBul.Append('\'');
                    strBul.Append(id);
                    strBul.Append('\'');
                    strBul.Append(',');
                }
                string strDid = strBul.Length > 0 ? strBul.Remove(strBul.Length - 1, 1).ToString() : String.Empty;
                where.Append(String.Format("r_did in ({0})", strDid));
            }

            if (!String.IsNullOrEmpty(name))
            {
                nameParam = new SqlParameter("@r_name",SqlDbType.NVarChar);
                nameParam.Value = name;
                where.Append(String.Format(" {0} r_name=@r_name", where.Length > 0 ? "AND" : string.Empty));
            }
            // The count query uses the same join and WHERE text as the page query, so count always
            // describes the same set of rows that are paged.
            string countSql = String.Format(@"
                            SELECT COUNT(*)
                            FROM SOLLAZO_Room LEFT OUTER JOIN SOLLAZO_Department ON r_did = d_id
                            {0} {1}",where.Length>0?"WHERE":string.Empty,where);
            count = Convert.ToInt32(SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString,CommandType.Text,countSql,nameParam));

            // Rows are numbered from 1 in descending r_index order, and BETWEEN includes both
            // ends. Example: pageStartIndex 11 and pageEndIndex 20 return the second page of ten.
            // The LEFT OUTER JOIN keeps rooms that have no matching department, with d_name and
            // d_index left null.
            string sql  = String.Format(@"SELECT * FROM 
                        (
                            SELECT row_number() OVER(ORDER BY r_index desc) AS  rownum,r_id,d_index,d_name,
                            r_name,r_size,r_maxNumber,r_position,r_note,r_disable,r_bespeak,r_udate
                            FROM SOLLAZO_Room LEFT OUTER JOIN SOLLAZO_Department ON r_did = d_id
                            {2} {3}
                        )
                        AS A WHERE A.rownum BETWEEN {0} AND {1} ",pageStartIndex,pageEndIndex,where.Length>0?" WHERE ":string.Empty,where.ToString());
           return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sql, nameParam);
        }
        #endregion
        /// <summary>
        /// Returns true only when the employee has a SOLLAZO_Employee_Department row for the given
        /// department. No such row gives a null scalar and a false result.
        /// </summary>
        public bool isAllowCreateMeeting(Guid uid, Guid did,SqlTransaction tran)
        {
            string sql = "Select 1 From SOLLAZO_Employee_Department Where ed_eid=@ed_eid AND ed_did=@ed_did";
            SqlParameter uidParam = new SqlParameter("@ed_eid",SqlDbType.UniqueIdentifier);
            uidParam.Value=uid;
            SqlParameter didParam = new SqlParameter("@ed_did", SqlDbType.UniqueIdentifier);
            didParam.Value = did;
            object obj = null;
            if (tran != null)
            {
                obj = SQLServerHelper.ExecuteScalar(tran, CommandType.Text, sql, uidParam, didParam);
            }
            else
            {
                obj = SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, sql, uidParam, didParam);
            }
            if (obj!=null && obj!=Convert.DBNull) return true;
            return false;
        }
    }
}
