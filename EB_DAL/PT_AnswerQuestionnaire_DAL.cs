/*
 * Reads and writes the PT_AnswerQuestionnaire table in SQL Server, plus joins to project, sample
 * and investigator tables for lookups and exports. Each method builds SQL text, binds SqlParameter
 * values and runs it through SQLServerHelper. Most methods that accept a SqlTransaction run on it
 * when it is non-null and otherwise on WebConnection.ConnectionString. Three flags
 * (aq_investigatorsVerify, aq_qualityControlVerify, aq_leaderVerify) are set and cleared one at a
 * time by the verify methods, and the export and approval queries select only rows where all three
 * are 1. Paging is passed through to the inherited SqlPagingHandler helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using TorleNo;

namespace EB_DAL
{
    /// <summary>
    /// PT_AnswerQuestionnaire的数据层代码
    /// </summary>
    public class PT_AnswerQuestionnaire_DAL : SqlPagingHandler
    {
        /// <summary>
        /// Table name spliced into the SQL of Add, Update, GetModelData, isExist, DeleteWhere and
        /// GetScalar; the other queries in this class write PT_AnswerQuestionnaire literally, so
        /// changing this value does not reach them.
        /// </summary>
        public static string TableName = "PT_AnswerQuestionnaire";

        /// <summary>
        /// Column name constants are also parameter suffixes: each factory below names its
        /// parameter "@" plus the constant, and Add writes "@" plus the column name into VALUES, so
        /// a constant and its factory must stay in step.
        /// </summary>
        public const string aq_id = "aq_id";
        public const string aq_uid = "aq_uid";
        public const string aq_pqid = "aq_pqid";
        public const string aq_index = "aq_index";
        public const string aq_answerStart = "aq_answerStart";
        public const string aq_answerEnd = "aq_answerEnd";
        public const string aq_correct = "aq_correct";
        public const string aq_error = "aq_error";
        public const string aq_cdate = "aq_cdate";
        public const string aq_udate = "aq_udate";

        /// <summary>
        /// PK - 主键 aq_id 的 SqlParameter
        /// </summary>
        public SqlParameter aq_idParam(Object value) 
        { 
            // Primary key parameter; the SqlDbType is fixed here so callers pass only a value,
            // which may be a boxed Guid or DBNull.Value to send NULL.
            return new SqlParameter("@aq_id", SqlDbType.UniqueIdentifier ) { SourceColumn = aq_id, Value = value }; 
        }
        
        /// <summary>
        /// aq_uid 的 SqlParameter
        /// </summary>
        public SqlParameter aq_uidParam(Object value)
        { 
            return new SqlParameter("@aq_uid", SqlDbType.UniqueIdentifier ) { SourceColumn = aq_uid, Value = value }; 
        }
        
        /// <summary>
        /// aq_pqid 的 SqlParameter
        /// </summary>
        public SqlParameter aq_pqidParam(Object value)
        { 
            return new SqlParameter("@aq_pqid", SqlDbType.UniqueIdentifier ) { SourceColumn = aq_pqid, Value = value }; 
        }
        
        /// <summary>
        /// aq_index 的 SqlParameter
        /// </summary>
        public SqlParameter aq_indexParam(Object value)
        { 
            // aq_index is bound as Int, unlike the Guid and DateTime columns around it.
            return new SqlParameter("@aq_index", SqlDbType.Int ) { SourceColumn = aq_index, Value = value }; 
        }
        
        /// <summary>
        /// aq_answerStart 的 SqlParameter
        /// </summary>
        public SqlParameter aq_answerStartParam(Object value)
        { 
            // Start time of the answer, sent as DateTime; callers pass DBNull.Value when the model
            // marks the field as null.
            return new SqlParameter("@aq_answerStart", SqlDbType.DateTime ) { SourceColumn = aq_answerStart, Value = value }; 
        }
        
        /// <summary>
        /// aq_answerEnd 的 SqlParameter
        /// </summary>
        public SqlParameter aq_answerEndParam(Object value)
        { 
            return new SqlParameter("@aq_answerEnd", SqlDbType.DateTime ) { SourceColumn = aq_answerEnd, Value = value }; 
        }
        
        /// <summary>
        /// aq_correct 的 SqlParameter
        /// </summary>
        public SqlParameter aq_correctParam(Object value)
        { 
            // aq_correct and aq_error are both Int; isAllowBookingEquipment treats aq_error = 0 as
            // the qualifying value.
            return new SqlParameter("@aq_correct", SqlDbType.Int ) { SourceColumn = aq_correct, Value = value }; 
        }
        
        /// <summary>
        /// aq_error 的 SqlParameter
        /// </summary>
        public SqlParameter aq_errorParam(Object value)
        { 
            return new SqlParameter("@aq_error", SqlDbType.Int ) { SourceColumn = aq_error, Value = value }; 
        }
        
        /// <summary>
        /// aq_cdate 的 SqlParameter
        /// </summary>
        public SqlParameter aq_cdateParam(Object value)
        { 
            // Creation time; GetAnswerQuestionnaireExcelOut filters on this column for its start
            // and end range.
            return new SqlParameter("@aq_cdate", SqlDbType.DateTime ) { SourceColumn = aq_cdate, Value = value }; 
        }
        
        /// <summary>
        /// aq_udate 的 SqlParameter
        /// </summary>
        public SqlParameter aq_udateParam(Object value)
        { 
            return new SqlParameter("@aq_udate", SqlDbType.DateTime ) { SourceColumn = aq_udate, Value = value }; 
        }

        /// <summary>
        /// 增加记录
        /// </summary>
        public bool Add(EldaTor.PT_AnswerQuestionnaire_Model model, SqlTransaction tran) 
        {
            // insert and param grow together, one column name and one parameter per assigned
            // field, in the same order.
            List<SqlParameter> param = new List<SqlParameter>();
            List<string> insert = new List<string>();
             
            // A column is written only when the model marks it as assigned; unassigned columns are
            // left out of the INSERT so the database supplies their values. The DBNull flag sends
            // NULL instead of the model value.
            if (model.IsAssignment_aq_id)
            {
                insert.Add(aq_id);
                param.Add( aq_idParam(model.DBNull_aq_id ? DBNull.Value : (Object)model.aq_id) );
            }
            
            if (model.IsAssignment_aq_uid)
            {
                insert.Add(aq_uid);
                param.Add( aq_uidParam(model.DBNull_aq_uid ? DBNull.Value : (Object)model.aq_uid) );
            }
            
            if (model.IsAssignment_aq_pqid)
            {
                insert.Add(aq_pqid);
                param.Add( aq_pqidParam(model.DBNull_aq_pqid ? DBNull.Value : (Object)model.aq_pqid) );
            }
            
            if (model.IsAssignment_aq_answerStart)
            {
                insert.Add(aq_answerStart);
                param.Add( aq_answerStartParam(model.DBNull_aq_answerStart ? DBNull.Value : (Object)model.aq_answerStart) );
            }
            
            if (model.IsAssignment_aq_answerEnd)
            {
                insert.Add(aq_answerEnd);
                param.Add( aq_answerEndParam(model.DBNull_aq_answerEnd ? DBNull.Value : (Object)model.aq_answerEnd) );
            }
            
            if (model.IsAssignment_aq_correct)
            {
                insert.Add(aq_correct);
                param.Add( aq_correctParam(model.DBNull_aq_correct ? DBNull.Value : (Object)model.aq_correct) );
            }
            
            if (model.IsAssignment_aq_error)
            {
                insert.Add(aq_error);
                param.Add( aq_errorParam(model.DBNull_aq_error ? DBNull.Value : (Object)model.aq_error) );
            }
            
            if (model.IsAssignment_aq_cdate)
            {
                insert.Add(aq_cdate);
                param.Add( aq_cdateParam(model.DBNull_aq_cdate ? DBNull.Value : (Object)model.aq_cdate) );
            }
            
            if (model.IsAssignment_aq_udate)
            {
                insert.Add(aq_udate);
                param.Add( aq_udateParam(model.DBNull_aq_udate ? DBNull.Value : (Object)model.aq_udate) );
            }
            
            // Builds the statement from the collected names. Example: with only aq_id and aq_uid
            // assigned the text becomes "INSERT INTO PT_AnswerQuestionnaire(aq_id,aq_uid) VALUES
            // (@aq_id,@aq_uid)".
            StringBuilder sql = new StringBuilder();
            sql.Append("INSERT INTO ");
            sql.Append(TableName);
            sql.Append('(');
            sql.Append(string.Join(",", insert.ToArray()));
            sql.Append(") VALUES (");
            // Each column becomes "@name," in VALUES; the comma after the last one is removed
            // before the closing parenthesis is added.
            foreach (string v in insert) {                sql.Append('@');
                sql.Append(v);
                sql.Append(",");
            }            sql.Remove(sql.Length - 1, 1);
            sql.Append(')');
            
            // Result holds the affected row count; Add reports true only when at least one row was
            // inserted.
            int Result = 0;
            // With a transaction the insert joins the caller's unit of work and is only kept if
            // the caller commits; without one it runs on its own connection.
            if (tran != null)
            {
                Result = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, sql.ToString(), param.ToArray());
            }
            else
            {
                Result = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, sql.ToString(), param.ToArray());
            }
            
            if (Result > 0)
            {
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        public bool Update(EldaTor.PT_AnswerQuestionnaire_Model model, SqlTransaction tran) 
        {
            // Update builds a SET list from the assigned fields and keys the row by aq_id.
            List<SqlParameter> param = new List<SqlParameter>();
            StringBuilder sql = new StringBuilder();
            sql.Append(string.Format("Update {0} Set ", TableName));
            
            // aq_id is never in the SET list; it only identifies the row in the WHERE clause added
            // below.
            if (model.IsAssignment_aq_uid)
            {
                sql.Append(string.Format("{0} = @{0},", aq_uid)); 
                param.Add( aq_uidParam(model.DBNull_aq_uid ? DBNull.Value : (Object)model.aq_uid) );
            }
            
            if (model.IsAssignment_aq_pqid)
            {
                sql.Append(string.Format("{0} = @{0},", aq_pqid)); 
                param.Add( aq_pqidParam(model.DBNull_aq_pqid ? DBNull.Value : (Object)model.aq_pqid) );
            }
            
            if (model.IsAssignment_aq_answerStart)
            {
                sql.Append(string.Format("{0} = @{0},", aq_answerStart)); 
                param.Add( aq_answerStartParam(model.DBNull_aq_answerStart ? DBNull.Value : (Object)model.aq_answerStart) );
            }
            
            if (model.IsAssignment_aq_answerEnd)
            {
                sql.Append(string.Format("{0} = @{0},", aq_answerEnd)); 
                param.Add( aq_answerEndParam(model.DBNull_aq_answerEnd ? DBNull.Value : (Object)model.aq_answerEnd) );
            }
            
            if (model.IsAssignment_aq_correct)
            {
                sql.Append(string.Format("{0} = @{0},", aq_correct)); 
                param.Add( aq_correctParam(model.DBNull_aq_correct ? DBNull.Value : (Object)model.aq_correct) );
            }
            
            if (model.IsAssignment_aq_error)
            {
                sql.Append(string.Format("{0} = @{0},", aq_error)); 
                param.Add( aq_errorParam(model.DBNull_aq_error ? DBNull.Value : (Object)model.aq_error) );
            }
            
            if (model.IsAssignment_aq_cdate)
            {
                sql.Append(string.Format("{0} = @{0},", aq_cdate)); 
                param.Add( aq_cdateParam(model.DBNull_aq_cdate ? DBNull.Value : (Object)model.aq_cdate) );
            }
            
            if (model.IsAssignment_aq_udate)
            {
                sql.Append(string.Format("{0} = @{0},", aq_udate)); 
                param.Add( aq_udateParam(model.DBNull_aq_udate ? DBNull.Value : (Object)model.aq_udate) );
            }

            // Removes the trailing comma left by the last "col = @col," fragment.
            sql = sql.Length > 0 ? sql.Remove(sql.Length - 1, 1) : sql;
            // The key parameter takes model.aq_id directly, without the DBNull check the other
            // fields use. Example: with aq_correct and aq_error assigned the text is "Update
            // PT_AnswerQuestionnaire Set aq_correct = @aq_correct,aq_error = @aq_error Where
            // aq_id=@aq_id".
            sql.Append(" Where aq_id=@aq_id  ");
            param.Add( aq_idParam((Object)model.aq_id) );
            
            int Result = 0;
            if (tran != null)
            {
                Result = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, sql.ToString(), param.ToArray());
            }
            else
            {
                Result = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, sql.ToString(), param.ToArray());
            }
            
            // Zero affected rows means no row had that aq_id, and the method returns false.
            if (Result > 0)
            {
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        public System.Data.DataRow GetModelData(Guid key, SqlTransaction tran) 
        {
            // Selects the columns listed by GetAllColumn for one aq_id, on the transaction when
            // given.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Select ");
            strSql.Append(GetAllColumn());
            strSql.Append(string.Format(" From {0} ", TableName));
            strSql.Append(string.Format(" Where {0}=@{0} ", aq_id));
            
            DataTable Result = null;
            if (tran == null)
            {
                Result = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(),
                    new SqlParameter[] 
                    { 
                        aq_idParam( (Object)key )
                    });
            }
            else
            {
                Result = SQLServerHelper.DataTable(tran, CommandType.Text, strSql.ToString(),
                    new SqlParameter[] 
                    { 
                        aq_idParam( (Object)key ) 
                    });
            }
            
            // Returns the first matching row, or null when the key is not found, so callers must
            // check for null before reading columns.
            if (Result.Rows.Count > 0)
            {
                return Result.Rows[0];
            }
            
            return null;
        }

        /// <summary>
        /// 获取所有字段
        /// </summary>
        public string GetAllColumn()
        {
            // Fixed column list shared by GetModelData and GetAnswerQuestionnaire; it holds the
            // ten columns with constants above, and a new column must be added here by hand to be
            // returned.
            return "aq_id, aq_uid, aq_pqid, aq_index, aq_answerStart, aq_answerEnd, aq_correct, aq_error, aq_cdate, aq_udate";
        }
        #region 分页

        /// <summary>
        /// 游标分页
        /// </summary>
        /// <param name="execSql">条件</param>
        /// <param name="pageindex">下标索引</param>
        /// <param name="pagesize">每页有多少行</param>
        /// <param name="pageCount">返回总页数</param>
        /// <param name="recoredcount">返回总行数</param>
        /// <returns></returns>
        public DataTable CursorPageingQuery(string execSql, int pageindex, int pagesize, 
            out int pageCount, out int recoredcount)
        {
            // Passes the caller's SQL and paging values straight to the inherited CursorPageInfo,
            // adding only the application connection string; total pages and rows come back
            // through the out parameters.
            return this.CursorPageInfo(WebConnection.ConnectionString, execSql, pageindex, pagesize, 
                out pageCount, out recoredcount);
        }

        /// <summary>
        /// ROW_NUMBER 单表分页
        /// </summary>
        /// <param name="Column"> Select Id,Name,....其中包括排序前的所有行数据</param>
        /// <param name="From">Select * From Table 或 Select * From TableA Join TableB On TableA.Id = TableB.Id</param>
        /// <param name="Where"> 最终查询条件包装 Where Age > 18 </param>
        /// <param name="Order"> 排序 Order By Id DESC </param>
        /// <param name="param"> 条件参数对象 new SqlParameter("@Age",18)  </param>
        /// <param name="pageStart"> 开始 默认 传1 </param>
        /// <param name="pageEnd"> 结束  默认 为每页显示条数 10</param>
        /// <param name="count"> 返回总记录条数 </param>
        /// <returns></returns>
        public DataTable Pageing(string Column, string From, string Where, string Order,
            SqlParameter[] param, int pageStart, int pageEnd, out int count)
        {
            // Counts matching rows first; when there are none it returns an empty DataTable
            // without running the paged query.
            count = this.RowNumberPageingCount(WebConnection.ConnectionString, Where, From, param);
            if (count == 0)
            {
                return new DataTable();
            }

            // pageStart and pageEnd are passed on as the row bounds of the page, with count
            // already set from the first query.
            return this.RowNumberPaging(WebConnection.ConnectionString, Column, From, Where, Order, param, pageStart, pageEnd);
        }

        #endregion

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool isExist(string where, params SqlParameter[] param)
        {
            // WHERE is added only for a non-empty condition. Example: where "aq_uid=@aq_uid" gives
            // "Select 1 Where Exists (Select 1 From PT_AnswerQuestionnaire WHERE aq_uid=@aq_uid
            // )".
            string sql = string.Format(@"Select 1 Where Exists (Select 1 From {0} {1} {2} )",
                    TableName, where != string.Empty ? "WHERE" : string.Empty, where);

            // The query yields a row holding 1 only when a match exists, so a non-null scalar is
            // read as true.
            if (SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, sql, param) != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int DeleteWhere(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // The condition text is spliced in as given; with an empty where no Where keyword is
            // added and the statement deletes every row in the table.
            string strSql = string.Format(@"Delete From {0} {1} {2} "
                , TableName, where != string.Empty ? "Where" : string.Empty, where);

            int result = 0;
            if (tran != null)
            {
                result = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql, param);
            }
            else
            {
                result = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql, param);
            }
            // Returns the number of rows deleted, which Delete turns into a bool.
            return result;
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        public bool Delete(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // True when at least one row was deleted; zero matches gives false, not an error.
            if (DeleteWhere(where, tran, param) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 查询聚合内容
        /// 例如：Select id From user
        /// </summary>
        /// <param name="column">id</param>
        /// <param name="where">后面连接的条件 例如（Select * From Tab Where id=@id） id=@id</param>
        /// <param name="tran">事务对象为NULL则不执行事务SQL</param>
        /// <param name="param"> 防SQL注入参数 </param>
        /// <returns></returns>
        public Object GetScalar(string column, string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // Column and where text are inserted verbatim, and any @name in where needs a matching
            // entry in param. Example: column "Count(*)", where "aq_uid=@aq_uid" gives "Select
            // Count(*) From PT_AnswerQuestionnaire WHERE aq_uid=@aq_uid".
            string strSql = string.Format(
                @"Select {0} From {1} {2} {3} ",
                    column, TableName, where != string.Empty ? "WHERE" : string.Empty, where);

            object result = null;
            if (tran != null)
            {
                result = SQLServerHelper.ExecuteScalar(tran, CommandType.Text, strSql, param);
            }
            else
            {
                result = SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, strSql, param);
            }
            return result;
        }

        /// <summary>
        /// 查询DataTable
        /// </summary>
        /// <param name="Column">要显示的列名 默认Select * 的话写 *</param>
        /// <param name="From">表名</param>
        /// <param name="Where">后面连接的条件 例如（Select * From Tab Where id=@id） id=@id</param>
        /// <param name="tran">事务对象为NULL则不执行事务SQL</param>
        /// <param name="param"> 防SQL注入参数 </param>
        /// <returns></returns>
        public DataTable GetData(string Column, string From, string Where, string Order, SqlTransaction tran, params SqlParameter[] param)
        {
            // Unlike the other helpers, the source comes from From rather than TableName, and
            // ORDER BY is prefixed here, so Order holds only the sort list. Example: Column "*",
            // From "PT_AnswerQuestionnaire", Where "aq_pqid=@aq_pqid", Order "aq_index" gives
            // "Select * From PT_AnswerQuestionnaire WHERE aq_pqid=@aq_pqid ORDER BY aq_index".
            string strSql = string.Format(
                @"Select {0} From {1} {2} {3} {4} {5}  ",
                    Column, From, Where != string.Empty ? "WHERE " : string.Empty, Where, Order != string.Empty ? "ORDER BY " : string.Empty, Order);

            DataTable result = null;
            if (tran != null)
            {
                result = SQLServerHelper.DataTable(tran, CommandType.Text, strSql, param);
            }
            else
            {
                result = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql, param);
            }
            return result;
        }

        /// <summary>
        /// 检查该设备设备是否批次内所有序号都存在可用记录
        /// </summary>
        public bool isAllowBookingEquipment(Guid eid, Guid userID)
        {
            // Counts the non-cancelled PT_ProjectQuestionnaire rows for the equipment whose
            // pq_index has no answer from this user with aq_error = 0. The inner query collects,
            // per pq_index, the indexes the user has already answered that way.
            string strSql = @" SELECT Count(*) FROM PT_ProjectQuestionnaire  
                            WHERE pq_cancel=0 AND pq_eid=@pq_eid AND pq_index NOT IN (
                            Select pq_index
                            From  PT_ProjectQuestionnaire INNER JOIN PT_AnswerQuestionnaire ON pq_id = aq_pqid
                            Where pq_cancel=0 AND pq_eid=@pq_eid AND aq_uid = @aq_uid AND aq_error = 0
                            Group by pq_index ) ";
            SqlParameter param_eqid = new SqlParameter("@pq_eid", SqlDbType.UniqueIdentifier);
            param_eqid.Value = eid;

            SqlParameter param_uid = new SqlParameter("@aq_uid", SqlDbType.UniqueIdentifier);
            param_uid.Value = userID;

            // A count of zero means every index of the equipment has a qualifying answer. Example:
            // indexes 1, 2 and 3 with error-free answers on 1 and 2 leave index 3 uncovered, the
            // count is 1 and the method returns false.
            if (Convert.ToInt32(SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, strSql
                ,param_eqid,param_uid)) == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 查询批次对应的答题内容
        /// </summary>
        /// <param name="pqid">批次ID</param>
        /// <returns></returns>
        public DataTable GetAnswerQuestionnaire(Guid pqid)
        {
            // Returns only answers for the batch that have all three verification flags set to 1,
            // in aq_index order, using the GetAllColumn list.
            string strSql = string.Format(@"Select {0} From PT_AnswerQuestionnaire Where aq_investigatorsVerify =1 AND aq_qualityControlVerify=1 AND aq_leaderVerify=1 AND aq_pqid=@aq_pqid Order by aq_index",GetAllColumn());

            SqlParameter param = new SqlParameter("@aq_pqid", SqlDbType.UniqueIdentifier);
            param.Value = pqid;

            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql ,param);
        }

        /// <summary>
        /// 获取excel导出内容(已经闭环的数据)
        /// </summary>
        public DataTable GetExcelAnswerQuestionnaire(Guid pqid)
        {
            // Left outer joins keep answers that have no sample or no investigator, with NULLs in
            // those columns. Investigators are read twice: i_ and oi_ columns through the answer's
            // aq_iid and aq_oid, and si_ and soi_ columns through the sample's pqs_iid and
            // pqs_oid.
            string strSql = @"Select aq_province,aq_city,aq_district,
                            IS_Investigators.i_user,IS_Investigators.i_name,
                            IS_OutsideInvestigator.oi_user,IS_OutsideInvestigator.oi_name,
                            si.i_user as si_user ,si.i_name as si_name, 
                            soi.oi_user as soi_user,soi.oi_name as soi_name, 
                            aq_id,aq_index,aq_collectType,ps_name,ps_idnumber,aq_video,aq_recording,aq_address,
                            aq_signature,aq_longitude,aq_Latitude
                            From 
                            (((((((((PT_AnswerQuestionnaire Left Outer Join PT_ProjectQuestionnaire_Sample
                            on aq_pqsid = pqs_id) left outer  join PT_Sample on pqs_psid = ps_id)
                            left outer join PT_ProjectInvestigators On aq_iid = pi_id)
                            left outer  join dbo.IS_Investigators On i_id = pi_iid)
                            left outer join PT_ProjectOutsideInvestigator on poi_id=aq_oid)
                            left outer join dbo.IS_OutsideInvestigator On poi_oiid = oi_id)
                            left outer join PT_ProjectInvestigators as spi On pqs_iid = spi.pi_id)
                            left outer join PT_ProjectOutsideInvestigator as spoi On pqs_oid = spoi.poi_id)
                            left outer join IS_Investigators as si on si.i_id = spi.pi_iid)
                            left outer join IS_OutsideInvestigator as soi ON  soi.oi_id = spoi.poi_oiid

                            Where aq_investigatorsVerify =1 AND aq_qualityControlVerify=1 AND aq_leaderVerify=1 
                            AND aq_pqid=@aq_pqid Order by aq_index";

            SqlParameter param = new SqlParameter("@aq_pqid", SqlDbType.UniqueIdentifier);
            param.Value = pqid;

            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql, param);
        }

        /// <summary>
        /// 检查该抽样批次是否有数据
        /// </summary> 
        public bool isExistQuestionnaireSample(Guid qsiid)
        {
            // Tests whether any answer references the given aq_pqsid value; the inner SELECT null
            // only serves the EXISTS test.
            string strSql = @"SELECT 1 WHERE Exists (SELECT null FROM PT_AnswerQuestionnaire where aq_pqsid=@pqsid)";

            SqlParameter param = new SqlParameter("@pqsid", SqlDbType.UniqueIdentifier);
            param.Value = qsiid;

            Object count = SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text,strSql,param);
            // Both a null and a DBNull scalar are treated as no match; a row holding 1 means at
            // least one answer exists.
            if (count != null && count != DBNull.Value)
            {
                return true;
            }
            return false;
        }

        #region 管理员的闭环

        /// <summary>
        /// 调查员审核
        /// </summary>
        /// <param name="key"></param>
        /// <param name="tran"></param>
        public int InvestigatorsVerify(Guid key,SqlTransaction tran)
        {
            // Sets the investigator flag on one answer and returns the affected row count, 0 when
            // the key does not exist.
            string strSql = @"Update PT_AnswerQuestionnaire set aq_investigatorsVerify = 1 Where aq_id=@aq_id ";

            SqlParameter param_aq_id = new SqlParameter("@aq_id",SqlDbType.UniqueIdentifier);
            param_aq_id.Value = key;

            if (tran != null)
            {
                return SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql,param_aq_id);
            }
            return SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql,param_aq_id);
        }

        /// <summary>
        /// 调查员审核撤回
        /// </summary>
        /// <param name="key"></param>
        /// <param name="tran"></param>
        public int InvestigatorsVerifyBack(Guid key, SqlTransaction tran)
        {
            // Clears the investigator flag to 0; the other two flags are left as they are.
            string strSql = @"Update PT_AnswerQuestionnaire set aq_investigatorsVerify = 0 Where aq_id=@aq_id ";

            SqlParameter param_aq_id = new SqlParameter("@aq_id", SqlDbType.UniqueIdentifier);
            param_aq_id.Value = key;

            if (tran != null)
            {
                return SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql, param_aq_id);
            }
            return SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql, param_aq_id);
        }

        /// <summary>
        /// 质控员审核
        /// </summary>
        /// <param name="key"></param>
        /// <param name="tran"></param>
        public int QualityControlVerify(Guid key,SqlTransaction tran)
        {
            // Sets the quality control flag to 1 for one answer; the investigator and leader flags
            // are not checked or changed.
            string strSql = @"Update PT_AnswerQuestionnaire set aq_qualityControlVerify = 1 Where aq_id=@aq_id ";

            SqlParameter param_aq_id = new SqlParameter("@aq_id",SqlDbType.UniqueIdentifier);
            param_aq_id.Value = key;

            if (tran != null)
            {
                return SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql,param_aq_id);
            }
            return SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql, param_aq_id);
        }

        /// <summary>
        /// 质控员审核撤回
        /// </summary>
        /// <param name="key"></param>
        /// <param name="tran"></param>
        public int QualityControlVerifyBack(Guid key, SqlTransaction tran)
        {
            // Clears the quality control flag to 0 for one answer.
            string strSql = @"Update PT_AnswerQuestionnaire set aq_qualityControlVerify = 0 Where aq_id=@aq_id ";

            SqlParameter param_aq_id = new SqlParameter("@aq_id", SqlDbType.UniqueIdentifier);
            param_aq_id.Value = key;

            if (tran != null)
            {
                return SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql, param_aq_id);
            }
            return SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql, param_aq_id);
        }

        /// <summary>
        /// 课题负责人审核
        /// </summary>
        /// <param name="key"></param>
        /// <param name="tran"></param>
        public int LeaderVerify(Guid key,SqlTransaction tran)
        {
            // Sets the leader flag to 1 for one answer regardless of the other two flags; the bulk
            // methods below are the ones that require both earlier flags first.
            string strSql = @"Update PT_AnswerQuestionnaire set aq_leaderVerify = 1 Where aq_id=@aq_id ";

            SqlParameter param_aq_id = new SqlParameter("@aq_id",SqlDbType.UniqueIdentifier);
            param_aq_id.Value = key;

            if (tran != null)
            {
                return SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql,param_aq_id);
            }
            return SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql, param_aq_id);
        }

        /// <summary>
        /// 检查该抽样样本是否已经审核完毕
        /// </summary>       
        public bool isExistApproval(Guid sid, SqlTransaction tran)
        {
            // Counts answers for the sample that have all three flags set; the tran argument goes
            // straight to the helper without a connection string branch.
            string strSql = @"Select Count(*) From PT_AnswerQuestionnaire Where aq_pqsid=@aq_pqsid AND aq_investigatorsVerify=1 AND aq_qualityControlVerify=1 AND aq_leaderVerify=1  ";

            SqlParameter param_sid = new SqlParameter("@aq_pqsid", SqlDbType.UniqueIdentifier);
            param_sid.Value = sid;

            // At least one fully approved answer makes the result true; zero gives false.
            if (Convert.ToInt32(SQLServerHelper.ExecuteScalar(tran, CommandType.Text, strSql,param_sid)) <= 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 课题负责人审核撤回
        /// </summary>
        /// <param name="key"></param>
        /// <param name="tran"></param>
        public int LeaderVerifyBack(Guid key, SqlTransaction tran)
        {
            // Clears the leader flag to 0 for one answer.
            string strSql = @"Update PT_AnswerQuestionnaire set aq_leaderVerify = 0 Where aq_id=@aq_id ";

            SqlParameter param_aq_id = new SqlParameter("@aq_id", SqlDbType.UniqueIdentifier);
            param_aq_id.Value = key;

            if (tran != null)
            {
                return SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql, param_aq_id);
            }
            return SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql, param_aq_id);
        }

        /// <summary>
        /// 获取附件路径名称components/img.aspx获取基础参数
        /// </summary>
        public DataRow GetDownBuilderInfo(Guid key)
        {
            // Inner joins require the answer to have a questionnaire and a project, otherwise no
            // row comes back; the sample join is outer, so ps_name is NULL for answers without a
            // sample.
            string strSql = @"SELECT p_number,ps_name,pq_name,aq_index,aq_video,aq_recording,aq_signature from 
                        (((PT_AnswerQuestionnaire 
                        inner join 
                        PT_ProjectQuestionnaire on aq_pqid = pq_id)
                        inner join dbo.PT_Project on pq_pid = p_id)
                        left outer join dbo.PT_ProjectQuestionnaire_Sample on aq_pqsid = pqs_id)
                        left outer join dbo.PT_Sample on pqs_psid = ps_id
                        where aq_id=@aq_id";

            SqlParameter param_aq_id = new SqlParameter("@aq_id",SqlDbType.UniqueIdentifier);
            param_aq_id.Value = key;

            // Returns the single row that SQLServerHelper.DataRow reads for the key.
            return SQLServerHelper.DataRow(WebConnection.ConnectionString,CommandType.Text,strSql,param_aq_id);
        }

        /// <summary>
        /// 获取附件路径名称components/img.aspx获取基础参数
        /// </summary> No.ID.序号-条码.文件格式
        public DataRow GetAttachmentsNameParameter(Guid key,SqlTransaction tran)
        {
            // Same join shape as GetDownBuilderInfo, but returns project name and questionnaire
            // index instead of the media columns.
            string strSql = @"SELECT aq_id,p_number,p_name,pq_index,pq_name,ps_name,aq_index from 
                        (((PT_AnswerQuestionnaire 
                        inner join 
                        PT_ProjectQuestionnaire on aq_pqid = pq_id)
                        inner join dbo.PT_Project on pq_pid = p_id)
                        left outer join dbo.PT_ProjectQuestionnaire_Sample on aq_pqsid = pqs_id)
                        left outer join dbo.PT_Sample on pqs_psid = ps_id
                        where aq_id=@aq_id";

            SqlParameter param_aq_id = new SqlParameter("@aq_id", SqlDbType.UniqueIdentifier);
            param_aq_id.Value = key;

            // Runs on the transaction when one is given, otherwise on the application connection.
            DataRow result = null;
            if (tran != null)
            {
                result = SQLServerHelper.DataRow(tran, CommandType.Text, strSql, param_aq_id);
            }
            else
            {
                result = SQLServerHelper.DataRow(WebConnection.ConnectionString, CommandType.Text, strSql, param_aq_id);
            }
            return result;
        }

        /// <summary>
        /// 获取所有
        /// </summary>
        public DataTable GetALL()
        {
            // Returns every column of every answer row, with no filter or ordering.
            string strSql = "Select * From PT_AnswerQuestionnaire";
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text,strSql);
        }

        /// <summary>
        /// 获取导出的集合(只能获取已经审核完成的)
        /// </summary>
        /// <param name="tableName">填写临时表的名称</param>
        /// <param name="qid">批次ID</param>
        /// <param name="start">起始时间</param>
        /// <param name="end">结束时间</param>
        /// <param name="user">用户登录名</param>
        /// <param name="number">调查员序号</param>
        /// <param name="type">调查员类型 n普通调查员，w网络调查员</param>
        /// <returns>临时表中的数据</returns>
        public DataTable GetAnswerQuestionnaireExcelOut(
            string tableName,
            Guid qid,
            DateTime start, 
            DateTime end,
            string user,
            string number,
            string type,
            bool iv,
            bool cv,
            bool pv,
            SqlTransaction tran)
        {
            // One batch creates the table named by tableName, fills it from the same joins as
            // GetExcelAnswerQuestionnaire and selects it back. A name starting with # makes it a
            // session temporary table, and the name must not already exist on that connection. The
            // INSERT select list must keep the same column order as the CREATE TABLE. Optional
            // filters fill {1} to {4}. Example: start set, end left at DateTime.MinValue, user
            // "abc", type "w" and empty number give "AND aq_cdate>=@start" plus the oi_user
            // condition.
            string strSql = string.Format(@"
                            create table {0}  --创建临时表#Tmp
                            (
                                [aq_id] [uniqueidentifier] NOT NULL, --创建列ID,并且每次新增一条记录就会加1
	                            [aq_province] [nvarchar](50) COLLATE Chinese_PRC_CI_AS NULL,
	                            [aq_city] [nvarchar](50) COLLATE Chinese_PRC_CI_AS NULL,
	                            [aq_district] [nvarchar](50) COLLATE Chinese_PRC_CI_AS NULL,
	                            i_user  [nvarchar](50) NULL,
	                            i_name  [nvarchar](50) NULL,
	                            oi_user  [nvarchar](50)  NULL,
	                            oi_name  [nvarchar](50)  NULL,
                                si_user  [nvarchar](50)  NULL,
	                            si_name  [nvarchar](50)  NULL,
	                            soi_user  [nvarchar](50) NULL,
	                            soi_name  [nvarchar](50) NULL,
	                            [aq_index] [int]  NOT NULL,
	                            [aq_collectType] [int] NOT NULL,
	                            ps_name [nvarchar](50) NULL,
	                            ps_idnumber [nvarchar](50) NULL,
	                            [aq_video] [nvarchar](200) COLLATE Chinese_PRC_CI_AS NULL,
	                            [aq_recording] [nvarchar](200) COLLATE Chinese_PRC_CI_AS NULL,
	                            [aq_signature] [nvarchar](200) COLLATE Chinese_PRC_CI_AS NULL,
	                            [aq_address] [nvarchar](500) COLLATE Chinese_PRC_CI_AS NULL,
	                            [aq_longitude] [float] NULL,
	                            [aq_Latitude] [float] NULL,
                            );
                            
                            INSERT INTO {0} 
                            Select aq_id, aq_province,aq_city,aq_district,
                            IS_Investigators.i_user,IS_Investigators.i_name,
                            IS_OutsideInvestigator.oi_user,IS_OutsideInvestigator.oi_name,
                            si.i_user as si_user ,si.i_name as si_name, 
                            soi.oi_user as soi_user,soi.oi_name as soi_name, 
                            aq_index,aq_collectType,ps_name,ps_idnumber,aq_video,aq_recording,aq_signature ,aq_address,aq_longitude,aq_Latitude

                            From 
                            (((((((((PT_AnswerQuestionnaire Left Outer Join PT_ProjectQuestionnaire_Sample
                            on aq_pqsid = pqs_id) left outer  join PT_Sample on pqs_psid = ps_id)
                            left outer join PT_ProjectInvestigators On aq_iid = pi_id)
                            left outer join dbo.IS_Investigators On i_id = pi_iid)
                            left outer join PT_ProjectOutsideInvestigator on poi_id=aq_oid)
                            left outer join dbo.IS_OutsideInvestigator On poi_oiid = oi_id)
                            left outer join PT_ProjectInvestigators as spi On pqs_iid = spi.pi_id)
                            left outer join PT_ProjectOutsideInvestigator as spoi On pqs_oid = spoi.poi_id)
                            left outer join IS_Investigators as si on si.i_id = spi.pi_iid) 
                            left outer join IS_OutsideInvestigator as soi ON  soi.oi_id = spoi.poi_oiid
                            Where aq_investigatorsVerify =@aq_investigatorsVerify AND aq_qualityControlVerify=@aq_qualityControlVerify AND aq_leaderVerify=@aq_leaderVerify
                            AND aq_pqid=@aq_pqid  {1} {2} {3} {4} Order by aq_collectType desc,aq_pqsid,aq_index
                            Select * from {0} ",
                             tableName,
                            start != DateTime.MinValue ? "AND aq_cdate>=@start " : string.Empty,
                            end != DateTime.MinValue ? "AND aq_cdate<=@end " : string.Empty,
                            !String.IsNullOrEmpty(user) ? type == "n" ? " AND (IS_Investigators.i_user=@i_user OR si.i_user=@i_user ) "
                            : " AND (IS_OutsideInvestigator.oi_user=@oi_user OR soi.oi_user=@oi_user)" : string.Empty,
                            !String.IsNullOrEmpty(number) ? " AND aq_index=@aq_index " : string.Empty
                            );

            // The three flags are bound as Bit from the caller's booleans, so the export can pick
            // any combination of verification states instead of only fully approved rows.
            SqlParameter param_iv = new SqlParameter("@aq_investigatorsVerify",SqlDbType.Bit);
            param_iv.Value = iv;

            SqlParameter param_cv = new SqlParameter("@aq_qualityControlVerify", SqlDbType.Bit);
            param_cv.Value = cv;

            SqlParameter param_pv = new SqlParameter("@aq_leaderVerify", SqlDbType.Bit);
            param_pv.Value = pv;

            // Batch id that every exported row must match through aq_pqid.
            SqlParameter param_pq = new SqlParameter("@aq_pqid",SqlDbType.UniqueIdentifier);
            param_pq.Value = qid;

            SqlParameter param_type = new SqlParameter("@type",SqlDbType.NVarChar); //若条件为AND 需要注意类型要和数据表中的类型相同
            param_type.Value = type;

            // Each optional parameter is created only under the same test that adds its SQL
            // fragment, so @start exists exactly when "AND aq_cdate>=@start" is in the text.
            SqlParameter param_start = null;
            if (start != DateTime.MinValue) {
                param_start = new SqlParameter("@start", SqlDbType.DateTime);
                param_start.Value = start;
            }

            SqlParameter param_end = null;
            // DateTime.MinValue means no upper bound; any other value adds "AND aq_cdate<=@end".
            if (end != DateTime.MinValue)
            {
                param_end = new SqlParameter("@end", SqlDbType.DateTime);
                param_end.Value = end;
            }

            // type "n" binds @i_user to match the investigator columns; any other type binds
            // @oi_user for the outside investigator columns, matching the fragment chosen above.
            SqlParameter param_user = null;
            SqlParameter param_user_oi = null;
            if (!String.IsNullOrEmpty(user))
            {
                if (type == "n")
                {
                    param_user = new SqlParameter("@i_user", SqlDbType.NVarChar);
                    param_user.Value = user;
                }
                else
                {
                    param_user_oi = new SqlParameter("@oi_user",SqlDbType.NVarChar);
                    param_user_oi.Value = user;
                }
            }

            // number is a string bound to an Int parameter, so it must hold integer text; it
            // filters on aq_index.
            SqlParameter param_number = null;
            if (!String.IsNullOrEmpty(number))
            {
                param_number = new SqlParameter("@aq_index",SqlDbType.Int);
                param_number.Value = number;
            }

            // Runs on the given transaction; the returned table comes from the trailing "Select *
            // from" the temporary table.
            return SQLServerHelper.DataTable(tran, CommandType.Text, strSql
                ,param_iv,param_cv,param_pv,param_pq
                ,param_start,param_end,param_user,param_user_oi,param_number);
        }

        /// <summary>
        /// 检查该答案是否存在
        /// </summary>
        /// <returns></returns>
        public bool isExistAnswer(Guid answerKey)
        {
            // Looks up an answer by aq_uniqueNumber rather than aq_id.
            string strSql = @"Select 1 Where Exists( Select 1 From PT_AnswerQuestionnaire  Where aq_uniqueNumber=@aq_uniqueNumber )  ";

            SqlParameter param = new SqlParameter("@aq_uniqueNumber",SqlDbType.UniqueIdentifier);
            param.Value = answerKey;

            Object count = SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, strSql,param);
            // Null or DBNull means no answer with that unique number exists.
            if (count != null && count != DBNull.Value)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 负责人浏览
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool IsLeaderLooks(Guid key, bool ill)
        {
            // Sets aq_isLeaderLooks to 1 for one answer on its own connection; true when a row was
            // updated, false when the key matched nothing.
            string strSql = string.Format("Update  PT_AnswerQuestionnaire Set aq_isLeaderLooks=1 Where aq_id=@aq_id");

            SqlParameter param = new SqlParameter("@aq_id",SqlDbType.UniqueIdentifier);
            param.Value = key;

            if (SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql,param) <= 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 网络调查 一键审核
        /// </summary>
        /// <param name="pq_pid">项目ID</param>
        /// <returns></returns>
        public int WebAnswerLeaderAllValid(Guid pq_pid)
        {
            // For one project, sets the leader flag on collect type 1 answers that already passed
            // the investigator and quality control checks and still have the leader flag at 0;
            // returns how many rows changed.
            string strSql = @"
            Update PT_AnswerQuestionnaire Set aq_leaderVerify =1 Where aq_id IN (
            SELECT 
            aq_id  
            FROM ( PT_AnswerQuestionnaire  INNER JOIN PT_ProjectQuestionnaire as PT_ProjectQuestionnaire ON PT_AnswerQuestionnaire.aq_pqid = PT_ProjectQuestionnaire.pq_id   INNER JOIN PT_Project as PT_Project ON PT_ProjectQuestionnaire.pq_pid = PT_Project.p_id )
            Where  pq_pid = @pq_pid AND aq_collectType = 1 AND aq_investigatorsVerify = 1 
            AND aq_qualityControlVerify = 1 AND aq_leaderVerify = 0 )";

            SqlParameter param = new SqlParameter("@pq_pid",SqlDbType.UniqueIdentifier);
            param.Value = pq_pid;

            return SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql,param);
        }
        
        /// <summary>
        /// 现场抽样调查  一键审核
        /// </summary>
        /// <param name="pid">项目ID</param>
        public int SampleAnswerLeaderAllValid(Guid pid)
        {
            // Inner joins to PT_ProjectQuestionnaire_Sample and PT_Sample restrict this to answers
            // linked to a sample; the outer investigator joins do not filter rows. No collect type
            // is tested; the three flag conditions match the other bulk approvals.
            string strSql = @"Update PT_AnswerQuestionnaire set aq_leaderVerify = 1 where aq_id in (
             SELECT 
             aq_id  
             FROM  (((((((PT_AnswerQuestionnaire  INNER JOIN PT_ProjectQuestionnaire as PT_ProjectQuestionnaire ON PT_AnswerQuestionnaire.aq_pqid = PT_ProjectQuestionnaire.pq_id   INNER JOIN PT_Project as PT_Project ON PT_ProjectQuestionnaire.pq_pid = PT_Project.p_id )  INNER JOIN PT_ProjectQuestionnaire_Sample as PT_ProjectQuestionnaire_Sample ON PT_AnswerQuestionnaire.aq_pqsid = PT_ProjectQuestionnaire_Sample.pqs_id )  INNER JOIN PT_Sample as PT_Sample ON PT_ProjectQuestionnaire_Sample.pqs_psid = PT_Sample.ps_id ) LEFT OUTER JOIN PT_ProjectOutsideInvestigator as PT_ProjectOutsideInvestigator ON PT_ProjectQuestionnaire_Sample.pqs_oid = PT_ProjectOutsideInvestigator.poi_id ) LEFT OUTER JOIN IS_OutsideInvestigator as IS_OutsideInvestigator ON PT_ProjectOutsideInvestigator.poi_oiid = IS_OutsideInvestigator.oi_id ) LEFT OUTER JOIN PT_ProjectInvestigators as PT_ProjectInvestigators ON PT_ProjectQuestionnaire_Sample.pqs_iid = PT_ProjectInvestigators.pi_id ) LEFT OUTER JOIN IS_Investigators as IS_Investigators ON PT_ProjectInvestigators.pi_iid = IS_Investigators.i_id )
             Where  pq_pid = @pq_pid AND aq_investigatorsVerify = 1 
             AND aq_qualityControlVerify = 1 AND aq_leaderVerify = 0 )";

            SqlParameter param = new SqlParameter("@pq_pid", SqlDbType.UniqueIdentifier);
            param.Value = pid;

            return SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql, param);

        }

        /// <summary>
        /// 随机抽样调查 一键审核
        /// </summary>
        /// <param name="pid">项目ID</param>
        public int RandomAnswerLeaderAllValid(Guid pid)
        {
            // Approves answers with no sample (aq_pqsid null) and collect type 2 that passed the
            // two earlier checks; the outer investigator joins do not narrow the set, and the
            // return value is the number of rows updated.
            string strSql = @"Update  PT_AnswerQuestionnaire set aq_leaderVerify =1 where aq_id in(
                SELECT 
                aq_id  
                FROM  ((((( PT_AnswerQuestionnaire  INNER JOIN PT_ProjectQuestionnaire as PT_ProjectQuestionnaire 
                ON PT_AnswerQuestionnaire.aq_pqid = PT_ProjectQuestionnaire.pq_id   INNER JOIN PT_Project as PT_Project 
                ON PT_ProjectQuestionnaire.pq_pid = PT_Project.p_id ) 
                LEFT OUTER JOIN PT_ProjectOutsideInvestigator as PT_ProjectOutsideInvestigator ON PT_AnswerQuestionnaire.aq_oid =
                PT_ProjectOutsideInvestigator.poi_id ) LEFT OUTER JOIN IS_OutsideInvestigator as IS_OutsideInvestigator ON
                PT_ProjectOutsideInvestigator.poi_oiid = IS_OutsideInvestigator.oi_id ) LEFT OUTER JOIN PT_ProjectInvestigators 
                as PT_ProjectInvestigators ON PT_AnswerQuestionnaire.aq_iid = PT_ProjectInvestigators.pi_id ) 
                LEFT OUTER JOIN IS_Investigators as IS_Investigators ON PT_ProjectInvestigators.pi_iid = IS_Investigators.i_id )
                Where  pq_pid = @pq_pid AND aq_pqsid Is Null  AND aq_collectType = 2 AND
                aq_investigatorsVerify = 1 AND aq_qualityControlVerify = 1 
                AND aq_leaderVerify = 0 
                ) ";
            SqlParameter param = new SqlParameter("@pq_pid", SqlDbType.UniqueIdentifier);
            param.Value = pid;

            return SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql, param);
        }
        #endregion
    }
}
