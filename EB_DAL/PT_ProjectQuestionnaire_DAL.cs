/*
 * Data access for the PT_ProjectQuestionnaire table, plus read queries that join it to question,
 * answer, project and investigator tables. Every statement is built as SQL text with SqlParameter
 * values and run through SQLServerHelper. The column-name constants and the per-column parameter
 * factories feed Add and Update, which write only the columns the model marks as assigned and turn
 * the model's null flags into DBNull. Methods that take a SqlTransaction run on it when it is
 * non-null and otherwise on TorleNo.WebConnection.ConnectionString; the remaining queries always
 * open through the connection string. Paged list methods run a count query first, then a
 * row_number window query for the requested slice.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using EldaTor;
using TorleNo;

namespace EB_DAL
{
    /// <summary>
    /// 表名：PT_ProjectQuestionnaire
    /// </summary>
    public class PT_ProjectQuestionnaire_DAL : SqlPagingHandler
    {
        /// 名称：PT_ProjectQuestionnaire
        public static string TableName = "PT_ProjectQuestionnaire";
        /// <summary>
        /// Column names of the table. They serve as both the SQL column names and the parameter
        /// names (prefixed with @) in Add, Update and GetModelData, so renaming one changes the
        /// generated SQL and the parameter binding together.
        /// </summary>
        public const string pq_id = "pq_id";
        public const string pq_index = "pq_index";
        public const string pq_eid = "pq_eid";
        public const string pq_number = "pq_number";
        public const string pq_cancel = "pq_cancel";
        public const string pq_name = "pq_name";
        public const string pq_description = "pq_description";
        public const string pq_cdate = "pq_cdate";
        public const string pq_udate = "pq_udate";

        /// <summary>
        /// Each factory below returns a new parameter whose name is @ plus the column constant and
        /// whose SqlDbType matches that column. Value is typed object so that Add and Update can
        /// pass either the model value or DBNull.Value. SourceColumn is set to the column name as
        /// well. A new instance is built on every call, so one parameter object is never shared
        /// between commands.
        /// </summary>
        public SqlParameter pq_idParam(object value)
        {
            return new SqlParameter("@pq_id", SqlDbType.UniqueIdentifier) { SourceColumn = pq_id, Value = value };
        }

        public SqlParameter pq_indexParam(object value)
        {
            return new SqlParameter("@pq_index", SqlDbType.Int) { SourceColumn = pq_index, Value = value };
        }

        public SqlParameter pq_eidParam(object value)
        {
            return new SqlParameter("@pq_eid", SqlDbType.UniqueIdentifier) { SourceColumn = pq_eid, Value = value };
        }

        public SqlParameter pq_numberParam(object value)
        {
            return new SqlParameter("@pq_number", SqlDbType.Int) { SourceColumn = pq_number, Value = value };
        }

        public SqlParameter pq_cancelParam(object value)
        {
            return new SqlParameter("@pq_cancel", SqlDbType.Bit) { SourceColumn = pq_cancel, Value = value };
        }

        public SqlParameter pq_nameParam(object value)
        {
            // NVarChar is given without a size, so the size follows the assigned string value.
            return new SqlParameter("@pq_name", SqlDbType.NVarChar) { SourceColumn = pq_name, Value = value };
        }

        public SqlParameter pq_descriptionParam(object value)
        {
            return new SqlParameter("@pq_description", SqlDbType.NVarChar) { SourceColumn = pq_description, Value = value };
        }

        public SqlParameter pq_cdateParam(object value)
        {
            return new SqlParameter("@pq_cdate", SqlDbType.DateTime) { SourceColumn = pq_cdate, Value = value };
        }

        public SqlParameter pq_udateParam(object value)
        {
            return new SqlParameter("@pq_udate", SqlDbType.DateTime) { SourceColumn = pq_udate, Value = value };
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(PT_ProjectQuestionnaire_Model model, SqlTransaction tran)
        {
            // paramList and allField grow in step: the n-th column name matches the n-th
            // parameter, and both lists are later used to write the column list and the @value
            // list in the same order.
            List<SqlParameter> paramList = new List<SqlParameter>();
            List<string> allField = new List<string>();

            // Each block runs only when the model reports the property as assigned. Unassigned
            // columns are left out of the INSERT entirely, so the database default or NULL applies
            // to them. When assigned but flagged DBNull, the column is written as SQL NULL instead
            // of the property's value.
            if (model.IsAssignment_pq_id)
            {
                allField.Add(pq_id);
                paramList.Add(pq_idParam(model.DBNull_pq_id ? DBNull.Value : (object)model.pq_id));
            }

            if (model.IsAssignment_pq_eid)
            {
                allField.Add(pq_eid);
                paramList.Add(pq_eidParam(model.DBNull_pq_eid ? DBNull.Value : (object)model.pq_eid));
            }

            // pq_index has no block in this method, so Add never supplies that column.
            if (model.IsAssignment_pq_number)
            {
                allField.Add(pq_number);
                paramList.Add(pq_numberParam(model.DBNull_pq_number ? DBNull.Value : (object)model.pq_number));
            }

            if (model.IsAssignment_pq_cancel)
            {
                allField.Add(pq_cancel);
                paramList.Add(pq_cancelParam(model.DBNull_pq_cancel ? DBNull.Value : (object)model.pq_cancel));
            }

            if (model.IsAssignment_pq_name)
            {
                allField.Add(pq_name);
                paramList.Add(pq_nameParam(model.DBNull_pq_name ? DBNull.Value : (object)model.pq_name));
            }

            if (model.IsAssignment_pq_description)
            {
                allField.Add(pq_description);
                paramList.Add(pq_descriptionParam(model.DBNull_pq_description ? DBNull.Value : (object)model.pq_description));
            }

            if (model.IsAssignment_pq_cdate)
            {
                allField.Add(pq_cdate);
                paramList.Add(pq_cdateParam(model.DBNull_pq_cdate ? DBNull.Value : (object)model.pq_cdate));
            }

            if (model.IsAssignment_pq_udate)
            {
                allField.Add(pq_udate);
                paramList.Add(pq_udateParam(model.DBNull_pq_udate ? DBNull.Value : (object)model.pq_udate));
            }

            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO ");
            strSql.Append(TableName);
            strSql.Append("(");
            // Example: if only pq_id and pq_name are assigned, this produces "INSERT INTO
            // PT_ProjectQuestionnaire(pq_id,pq_name) VALUES (" and the loop below adds
            // "@pq_id,@pq_name,".
            strSql.Append(String.Join(",", allField.ToArray()));
            strSql.Append(") VALUES (");

            foreach (string field in allField)
            {
                strSql.Append("@");
                strSql.Append(field);
                strSql.Append(",");
            }
            // Drops the comma left by the last loop pass before the closing parenthesis, giving
            // "VALUES (@pq_id,@pq_name)".
            strSql.Remove(strSql.Length - 1, 1);
            strSql.Append(")");

            int result = 0;
            // A non-null transaction makes the insert part of the caller's unit of work, which the
            // caller then commits or rolls back; otherwise the statement runs on its own
            // connection.
            if (tran != null)
            {
                result = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql.ToString(), paramList.ToArray());
            }
            else
            {
                result = SQLServerHelper.ExecuteNonQuery(TorleNo.WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), paramList.ToArray());
            }
            // Success means the helper reported more than zero affected rows; an insert that
            // affects nothing returns false instead of throwing.
            if (result > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PT_ProjectQuestionnaire_Model model, SqlTransaction tran)
        {
            List<SqlParameter> paramList = new List<SqlParameter>();
            StringBuilder strSql = new StringBuilder();
            // Like Add, only assigned columns are written. pq_id is excluded from the SET list
            // because it is the row key used in the WHERE clause, and pq_index has no block, so
            // Update never changes it.
            strSql.Append("Update " + TableName + " Set ");

            if (model.IsAssignment_pq_eid)
            {
                // Each assigned column appends "col = @col,", for example "pq_eid = @pq_eid,". The
                // trailing comma is removed once, after all blocks have run.
                strSql.Append(string.Format("{0} = @{0},", pq_eid));
                paramList.Add(pq_eidParam(model.DBNull_pq_eid ? DBNull.Value : (object)model.pq_eid));
            }
            if (model.IsAssignment_pq_number)
            {
                strSql.Append(string.Format("{0} = @{0},", pq_number));
                paramList.Add(pq_numberParam(model.DBNull_pq_number ? DBNull.Value : (object)model.pq_number));
            }
            if (model.IsAssignment_pq_cancel)
            {
                strSql.Append(string.Format("{0} = @{0},", pq_cancel));
                paramList.Add(pq_cancelParam(model.DBNull_pq_cancel ? DBNull.Value : (object)model.pq_cancel));
            }
            if (model.IsAssignment_pq_name)
            {
                strSql.Append(string.Format("{0} = @{0},", pq_name));
                paramList.Add(pq_nameParam(model.DBNull_pq_name ? DBNull.Value : (object)model.pq_name));
            }
            if (model.IsAssignment_pq_description)
            {
                strSql.Append(string.Format("{0} = @{0},", pq_description));
                paramList.Add(pq_descriptionParam(model.DBNull_pq_description ? DBNull.Value : (object)model.pq_description));
            }
            if (model.IsAssignment_pq_cdate)
            {
                strSql.Append(string.Format("{0} = @{0},", pq_cdate));
                paramList.Add(pq_cdateParam(model.DBNull_pq_cdate ? DBNull.Value : (object)model.pq_cdate));
            }
            if (model.IsAssignment_pq_udate)
            {
                strSql.Append(string.Format("{0} = @{0},", pq_udate));
                paramList.Add(pq_udateParam(model.DBNull_pq_udate ? DBNull.Value : (object)model.pq_udate));
            }

            // Removes the last character, which after any assigned column is the trailing comma.
            // Example: with pq_eid and pq_name assigned, the statement becomes "Update
            // PT_ProjectQuestionnaire Set pq_eid = @pq_eid,pq_name = @pq_name Where pq_id=@pq_id".
            strSql = (strSql.Length > 0) ? strSql.Remove(strSql.Length - 1, 1) : strSql;
            strSql.Append(" Where pq_id=@pq_id  ");
            // The key parameter is always added from model.pq_id, whether or not the model marks
            // it assigned, and never as DBNull.
            paramList.Add(pq_idParam(model.pq_id));

            int result = 0;
            if (tran != null)
            {
                result = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql.ToString(), paramList.ToArray());
            }
            else
            {
                result = SQLServerHelper.ExecuteNonQuery(TorleNo.WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), paramList.ToArray());
            }
            // Returns false when no row has the given pq_id, because the affected count is then
            // zero.
            if (result > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获得一条数据
        /// </summary>
        public DataRow GetModelData(Guid key, SqlTransaction tran)
        {
            // Reads every column listed by GetAllColumn for one pq_id, inside the transaction when
            // one is given so that uncommitted changes from the same transaction are visible.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Select ");
            strSql.Append(this.GetAllColumn());
            strSql.Append(string.Format(" From {0} ", TableName));
            strSql.Append(string.Format(" Where {0}=@{0} ", pq_id));
            SqlParameter[] param = new SqlParameter[] { pq_idParam(key) };
            DataTable dt = null;
            if (tran == null)
            {
                dt = SQLServerHelper.DataTable(TorleNo.WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), param);
            }
            else
            {
                dt = SQLServerHelper.DataTable(tran, CommandType.Text, strSql.ToString(), param);
            }

            // Only the first row is returned, and null signals that no row matched. Callers must
            // check for null before reading columns.
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0];
            }
            return null;
        }

        /// <summary>
        /// 获得所有列名
        /// </summary>
        public string GetAllColumn()
        {
            StringBuilder strSql = new StringBuilder();
            // The nine columns in the same order as the name constants. GetModelData and the
            // parameterless GetNetworkSurvey splice this text directly into their SELECT.
            strSql.Append("pq_id, pq_index, pq_eid, pq_number, pq_cancel, pq_name, pq_description, pq_cdate, pq_udate");
            return strSql.ToString();
        }

        /// <summary>
        /// 游标分页方法
        /// </summary>
        public DataTable CursorPageingQuery(string execSql, int pageindex, int pagesize, out int pageCount, out int recoredcount)
        {
            // Passes straight to the base-class cursor paging with the fixed web connection
            // string; no transaction can be used. pageCount and recoredcount are filled by that
            // call.
            return CursorPageInfo(WebConnection.ConnectionString, execSql, pageindex, pagesize, out pageCount, out recoredcount);
        }

        /// <summary>
        /// INNER JOIN 分页
        /// </summary>
        /// <param name="Column">查询字段</param>
        /// <param name="From">查询的表名及关系</param>
        /// <param name="Where">查询条件</param>
        /// <param name="Order">排序</param>
        /// <param name="param">参数</param>
        /// <param name="pageStart">数据行开始</param>
        /// <param name="pageEnd">数据行结束</param>
        /// <param name="count">总数据</param>
        /// <returns></returns>
        public DataTable Pageing(string Column, string From, string Where, string Order, SqlParameter[] param, int pageStart, int pageEnd, out int count)
        {
            //取得总数
            count = this.RowNumberPageingCount(TorleNo.WebConnection.ConnectionString, Where, From, param);
            // When the count query finds no rows, an empty DataTable with no columns is returned
            // and the page query is skipped, so callers must not assume the usual columns exist.
            if (count == 0)
            {
                return new DataTable();
            }
            else
            {
                // Column, From, Where and Order are passed through as SQL text, and pageStart and
                // pageEnd are row positions, as the parameter docs above say.
                return this.RowNumberPaging(TorleNo.WebConnection.ConnectionString, Column, From, Where, Order, param, pageStart, pageEnd);
            }
        }

        /// <summary>
        /// 检测是否存在
        /// </summary>
        public bool isExist(string where, params SqlParameter[] param)
        {
            StringBuilder strSql = new StringBuilder();
            // The outer "Select 1 Where Exists" yields a single row only when the inner query
            // matches, so a non-null scalar means at least one row matched. An empty where adds no
            // WHERE keyword and tests whether the table has any row. Values in where must appear
            // as @names bound through param. This always runs on the connection string, outside
            // any transaction.
            strSql.Append(string.Format("Select 1 Where Exists (Select 1 From {0} {1} {2} )", TableName, where != string.Empty ? "WHERE" : string.Empty, where));
            object result = SQLServerHelper.ExecuteScalar(TorleNo.WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), param);
            if (result != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        /// <param name="where">条件 语句例如 DT_ID=@DT_ID</param>
        /// <param name="param">参数</param>
        public int DeleteWhere(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            StringBuilder strSql = new StringBuilder();
            // The WHERE keyword is added only for a non-empty where. An empty string therefore
            // produces "Delete From PT_ProjectQuestionnaire" with no filter, which removes every
            // row.
            strSql.Append(string.Format("Delete From {0} {1} {2} ", TableName, where != string.Empty ? "Where" : string.Empty, where));
            int result = 0;
            if (tran != null)
            {
                result = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql.ToString(), param);
            }
            else
            {
                result = SQLServerHelper.ExecuteNonQuery(TorleNo.WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), param);
            }
            // Returns the affected-row count reported by the helper, unlike Delete, which reduces
            // it to a bool.
            return result;
        }

        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public bool Delete(string where, SqlTransaction tran, params SqlParameter[] param)
        {          
            // True when at least one row was deleted. A condition that matches nothing gives false
            // rather than an error.
            if (DeleteWhere(where, tran, param) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获得单个值
        /// </summary>
        public object GetScalar(string column, string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // column is any select expression, for example "count(*)" or "max(pq_index)". Only the
            // scalar from the first row is returned; when the query returns no row, the caller
            // gets whatever the helper returns for that case.
            string sql = string.Format("Select {0} From {1} {2} {3} ", column, TableName, where != string.Empty ? "WHERE" : string.Empty, where);
            object obj = null;
            if (tran != null)
            {
                obj = SQLServerHelper.ExecuteScalar(tran, CommandType.Text, sql, param);
            }
            else
            {
                obj = SQLServerHelper.ExecuteScalar(TorleNo.WebConnection.ConnectionString, CommandType.Text, sql, param);
            }
            return obj;
        }
        
        /// <summary>
        /// 查询视图数据
        /// </summary>
        public DataTable GetData(string Column, string From, string Where, string Order, SqlTransaction tran, params SqlParameter[] param)
        {
            // Unlike the other helpers, From is supplied by the caller, so this can query views or
            // joins. WHERE and ORDER BY are added only for non-empty Where and Order strings.
            string sql = string.Format("Select {0} From {1} {2} {3} {4} {5}  ", Column, From, Where != string.Empty ? "WHERE " : string.Empty, Where, Order != string.Empty ? "ORDER BY " : string.Empty, Order);
            DataTable dt = null;
            if (tran != null)
            {
                dt = SQLServerHelper.DataTable(tran, CommandType.Text, sql, param);
            }
            else
            {
                dt = SQLServerHelper.DataTable(TorleNo.WebConnection.ConnectionString, CommandType.Text, sql, param);
            }
            return dt;
        }

        /// <summary>
        /// 获取一个随机题目的调查问卷（顺序 题目排序，题序）
        /// </summary>
        /// <param name="qnkey">调查问卷ID</param>
        /// <returns>题目ID（id）题号（qno）题类型（qtype）竖版（vertical）问题（question）答题指导语（tip）备注（note）排序（sort）</returns>
        public DataTable GetQuestion(int top, Guid qnkey)
        {
            StringBuilder strSql = new StringBuilder();
            // The inner query takes the first top non-cancelled questions of the questionnaire in
            // newid() order, which is a random sample. The outer query then puts that sample back
            // into sort, then pcq_index, order. Example: top=5 on a questionnaire with 20 active
            // questions returns 5 random questions, displayed in their usual order; top=0 returns
            // none. top is formatted into the text as an int.
            strSql.Append(string.Format(" Select * From ( Select top {0} pcq_id as id,\r\n                            pcq_index,\r\n                            pcq_qid as qid,\r\n                            pcq_questionNo as qno,\r\n                            pcq_type as qtype,\r\n                            pcq_vertical as vertical,\r\n                            pcq_question as question,\r\n                            pcq_tip as tip,\r\n                            pcq_note as note,\r\n                            pcq_sort as sort\r\n                            From PT_ChoiceQuestion \r\n                            Where pcq_cancel=0 AND  pcq_qid=@pcq_qid \r\n                            Order by newid()) AS T Order by sort,pcq_index", top));
            SqlParameter param = new SqlParameter("@pcq_qid", SqlDbType.UniqueIdentifier);
            param.Value = qnkey;

            return SQLServerHelper.DataTable(TorleNo.WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), param);
        }
        public DataTable GetQuestion(Guid qnkey)
        {
            StringBuilder strSql = new StringBuilder();
            // Same columns as the sampled overload except pcq_index, returning every non-cancelled
            // question of the questionnaire ordered by sort and then pcq_index.
            strSql.Append("Select pcq_id as id,\r\n                            pcq_qid as qid,\r\n                            pcq_questionNo as qno,\r\n                            pcq_type as qtype,\r\n                            pcq_vertical as vertical,\r\n                            pcq_question as question,\r\n                            pcq_tip as tip,\r\n                            pcq_note as note,\r\n                            pcq_sort as sort\r\n                            From PT_ChoiceQuestion \r\n                            Where pcq_cancel=0 AND pcq_qid=@pcq_qid \r\n                            Order by sort,pcq_index");
            SqlParameter param = new SqlParameter("@pcq_qid", SqlDbType.UniqueIdentifier);
            param.Value = qnkey;

            return SQLServerHelper.DataTable(TorleNo.WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), param);
        }

        /// <summary>
        /// 获得答卷中已作答的选择题
        /// </summary>
        public DataTable GetAnswerQuestion(Guid aqid)
        {
            StringBuilder strSql = new StringBuilder();
            // Walks from answer choices (acq_aqid) to the chosen option (paqo_id = acq_cqoid) and
            // then to its question (paqo_cqid = pcq_id). The GROUP BY over every selected column
            // collapses multiple chosen options of the same question into one row. For example,
            // two options ticked on one question produce two join rows but a single result row.
            strSql.Append(String.Format(@"SELECT 
                                    pcq_index,
                                    pcq_id as id,
                                    pcq_qid as qid,
                                    pcq_questionNo as qno,
                                    pcq_type as qtype,
                                    pcq_vertical as vertical,
                                    pcq_question as question,
                                    pcq_tip as tip,
                                    pcq_note as note,
                                    pcq_sort as sort

                                    FROM PT_AnswerChoiceQuestion INNER JOIN PT_ChoiceQuestionOption ON paqo_id = acq_cqoid 

                                    INNER JOIN PT_ChoiceQuestion ON paqo_cqid = pcq_id

                                    WHERE acq_aqid =@acq_aqid

                                    GROUP BY 
                                    pcq_index,pcq_id,pcq_qid,
                                    pcq_questionNo,pcq_type,pcq_vertical,
                                    pcq_question,pcq_tip,pcq_note,pcq_sort

                                    Order by sort,pcq_index
                                    "));
            SqlParameter param = new SqlParameter("@acq_aqid", SqlDbType.UniqueIdentifier);
            param.Value = aqid;
            return SQLServerHelper.DataTable(TorleNo.WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), param);
        }

        /// <summary>
        /// 获得题目（选择、填空）
        /// </summary>
        public DataTable GetExcelQuestion(Guid qid)
        {
            StringBuilder strSql = new StringBuilder();
            // Merges choice questions and blank-filling questions of one questionnaire into one
            // list ordered by sort. Blank-filling rows get the constant -1 in the qtype column;
            // the UNION ALL takes column names from the first branch. Neither branch filters
            // cancelled rows. Rows with equal sort values come back in no guaranteed order.
            strSql.Append(@" Select * From (Select pcq_id as id, pcq_qid as qid, pcq_questionNo as qno, pcq_type as qtype, pcq_vertical as vertical, pcq_question as question, pcq_tip as tip, pcq_note as note, pcq_sort as sort, pcq_cdate as cdate, pcq_udate as udate 
                            From PT_ChoiceQuestion 
                            Where pcq_qid=@pcq_qid
                            union all 
                            Select pbfq_id as id, pbfq_qid as qid , pbfq_questionNo  as qno,-1, pbfq_vertical as vertical , pbfq_question as question, pbfq_tip as tip, pbfq_note as note, pbfq_sort as sort, pbfq_cdate as cdate, pbfq_udate as udate
                            From PT_BlankFillingQuestion
                            Where pbfq_qid=@pbfq_qid
                            )  as T Order by  sort");

            // The SQL uses two parameter names for the same questionnaire ID, so two parameters
            // carry the same value, one for each branch of the union.
            SqlParameter pcq_qid = new SqlParameter("@pcq_qid", SqlDbType.UniqueIdentifier);
            pcq_qid.Value = qid;

            SqlParameter pbfq_qid = new SqlParameter("@pbfq_qid", SqlDbType.UniqueIdentifier);
            pbfq_qid.Value = qid;

            return SQLServerHelper.DataTable(TorleNo.WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), pcq_qid, pbfq_qid);
        }

        /// <summary>
        /// 获得问题题号和标题
        /// </summary>
        public DataTable GetQuestionNoAndName(Guid qid)
        {
            StringBuilder strSql = new StringBuilder();
            // The union shape of GetExcelQuestion reduced to id, question number, text and sort,
            // covering both choice and blank-filling questions.
            strSql.Append(@" Select * From (Select pcq_id as id, pcq_questionNo as qno, pcq_question as question , pcq_sort as sort 
                            From PT_ChoiceQuestion 
                            Where pcq_qid=@pcq_qid
                            union all 
                            Select pbfq_id as id, pbfq_questionNo as qno , pbfq_question as question , pbfq_sort as sort
                            From PT_BlankFillingQuestion
                            Where pbfq_qid=@pbfq_qid
                            )  as T Order by  sort");

            SqlParameter pcq_qid = new SqlParameter("@pcq_qid", SqlDbType.UniqueIdentifier);
            pcq_qid.Value = qid;

            SqlParameter pbfq_qid = new SqlParameter("@pbfq_qid", SqlDbType.UniqueIdentifier);
            pbfq_qid.Value = qid;

            return SQLServerHelper.DataTable(TorleNo.WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), pcq_qid, pbfq_qid);
        }

        /// <summary>
        /// 获得问题题号和内容（用做数据分析）
        /// </summary>
        public DataTable GetDataAnalysisQuestion(Guid qid)
        {
            StringBuilder strSql = new StringBuilder();
            // Like GetQuestionNoAndName but keeps qtype, with -1 marking blank-filling rows so
            // that analysis code can tell them apart from choice question types.
            strSql.Append(@" Select * From (Select pcq_id as id, pcq_type as qtype, pcq_questionNo as qno, pcq_question as question , pcq_sort as sort 
                            From PT_ChoiceQuestion 
                            Where pcq_qid=@pcq_qid
                            union all 
                            Select pbfq_id as id,-1 as qtype, pbfq_questionNo as qno , pbfq_question as question , pbfq_sort as sort
                            From PT_BlankFillingQuestion
                            Where pbfq_qid=@pbfq_qid
                            )  as T Order by  sort");

            SqlParameter pcq_qid = new SqlParameter("@pcq_qid", SqlDbType.UniqueIdentifier);
            pcq_qid.Value = qid;

            SqlParameter pbfq_qid = new SqlParameter("@pbfq_qid", SqlDbType.UniqueIdentifier);
            pbfq_qid.Value = qid;

            return SQLServerHelper.DataTable(TorleNo.WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), pcq_qid, pbfq_qid);
        }

        /// <summary>
        /// 获得工程中的其他公众调查问卷（必须开启调查）
        /// </summary>
        public DataTable GetProjectOtherQuestionnaire(Guid projectID, Guid pqid)
        {
            StringBuilder strSql = new StringBuilder();
            // Lists the other questionnaires of the same project (pq_pid) that have
            // pq_isNetworkSurvey=1, excluding pqid itself and ordered by pq_index. The @pq_qid
            // parameter carries the project ID.
            strSql.Append(string.Format("Select pq_id,pq_name From PT_ProjectQuestionnaire Where pq_pid=@pq_qid AND pq_id<>@pq_id AND pq_isNetworkSurvey=1 Order by pq_index", GetAllColumn()));
            SqlParameter pq_qid = new SqlParameter("@pq_qid", SqlDbType.UniqueIdentifier);
            pq_qid.Value = projectID;

            // This local variable hides the pq_id column constant for the rest of the method, so
            // pq_id here is the parameter object, not the column name.
            SqlParameter pq_id = new SqlParameter("@pq_id", SqlDbType.UniqueIdentifier);
            pq_id.Value = pqid;

            return SQLServerHelper.DataTable(TorleNo.WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), pq_qid, pq_id);
        }

        //获得工程下调查问卷
        public DataTable GetIIProjectQuestionnaire(Guid iid)
        {
            StringBuilder sql = new StringBuilder();
            // Questionnaires of unfinished projects (p_complete=0) to which the investigator iid
            // is linked through PT_ProjectInvestigators, in ascending pq_index order. pi_id is
            // returned so that each row carries the linking record.
            sql.Append(@"SELECT pq_id  ,p_name  ,pi_id  ,pq_index  ,pq_name  ,pq_description  ,pq_numberStop ,pq_dateStop  ,pq_isNetworkSurvey  ,pq_isNSNumberStop  ,pq_cdate  ,pq_udate  
                        FROM 
                        PT_ProjectQuestionnaire INNER JOIN PT_Project as PT_Project ON PT_ProjectQuestionnaire.pq_pid = PT_Project.p_id  
                        INNER JOIN PT_ProjectInvestigators as PT_ProjectInvestigators ON PT_Project.p_id = PT_ProjectInvestigators.pi_pid
                        Where  pi_iid = @pi_iid  AND p_complete=0
                        Order by pq_index");
            SqlParameter param = new SqlParameter("@pi_iid", SqlDbType.UniqueIdentifier);
            param.Value = iid;

            return SQLServerHelper.DataTable(TorleNo.WebConnection.ConnectionString, CommandType.Text, sql.ToString(), param);
        }
        //获得工程下调查问卷(外部专家)
        public DataTable GetOutsideIProjectQuestionnaire(Guid id)
        {
            StringBuilder sql = new StringBuilder();
            // Same query as GetIIProjectQuestionnaire(Guid), but the link goes through
            // PT_ProjectOutsideInvestigator (poi_oiid) and returns poi_id in place of pi_id.
            sql.Append(@"SELECT pq_id  ,p_name  ,poi_id  ,pq_index  ,pq_name  ,pq_description  ,pq_numberStop ,pq_dateStop  ,pq_isNetworkSurvey  ,pq_isNSNumberStop  ,pq_cdate  ,pq_udate  
                        FROM 
                        PT_ProjectQuestionnaire INNER JOIN PT_Project  ON PT_ProjectQuestionnaire.pq_pid = PT_Project.p_id  
                        INNER JOIN PT_ProjectOutsideInvestigator  ON PT_Project.p_id = PT_ProjectOutsideInvestigator.poi_pid
                        Where  poi_oiid = @poi_oiid    AND p_complete=0
                        Order by pq_index");
            SqlParameter param = new SqlParameter("@poi_oiid", SqlDbType.UniqueIdentifier);
            param.Value = id;

            return SQLServerHelper.DataTable(TorleNo.WebConnection.ConnectionString, CommandType.Text, sql.ToString(), param);
        }
        //获得工程下调查问卷
        public DataTable GetIIProjectQuestionnaire(Guid id, int pagesize, int pageindex, out int count)
        {
            StringBuilder sql = new StringBuilder();
            // The count uses the same joins and filters as the page query below, so count is the
            // total across all pages, not the size of the returned page.
            sql.Append(@"SELECT Count(*)
                                FROM  (PT_ProjectQuestionnaire  INNER JOIN PT_Project as PT_Project ON PT_ProjectQuestionnaire.pq_pid = PT_Project.p_id)
                                INNER JOIN PT_ProjectInvestigators as PT_ProjectInvestigators ON PT_Project.p_id = PT_ProjectInvestigators.pi_pid 
                                Where  pi_iid = @iid AND p_complete=0");
            SqlParameter param = new SqlParameter("@iid", SqlDbType.UniqueIdentifier);
            param.Value = id;
            count = Convert.ToInt32(SQLServerHelper.ExecuteScalar(TorleNo.WebConnection.ConnectionString, CommandType.Text, sql.ToString(), param));
            // Converts a 1-based page number into an inclusive row range. Example: pageindex=3,
            // pagesize=10 gives start=21 and end=30; pageindex=1 gives 1 to pagesize. Pages are
            // numbered by descending pq_index, the reverse of the unpaged overload.
            int start = pageindex == 1 ? 1 : ((pageindex - 1) * pagesize + 1);
            int end = start == 1 ? pagesize : start + pagesize - 1;
            // start and end are ints formatted into BETWEEN, while the investigator ID stays a
            // parameter. The page query names it @pi_iid and the count query names it @iid, so
            // each query gets its own parameter object.
            string sql2 = string.Format(@"SELECT * FROM 
                            (
                                SELECT row_number() OVER  (ORDER BY pq_index Desc) AS  rownum,
                                pq_id , p_name , pi_id  , pq_index  , pq_name  ,pq_description ,pq_numberStop ,pq_dateStop ,pq_isNetworkSurvey ,pq_isNSNumberStop ,pq_cdate ,pq_udate  
                                FROM  PT_ProjectQuestionnaire  INNER JOIN PT_Project as PT_Project ON PT_ProjectQuestionnaire.pq_pid = PT_Project.p_id
                                INNER JOIN PT_ProjectInvestigators as PT_ProjectInvestigators ON PT_Project.p_id = PT_ProjectInvestigators.pi_pid 
                                Where  pi_iid = @pi_iid AND p_complete=0
                            )
                            AS A WHERE A.rownum BETWEEN {0} AND {1}
                   ", start, end);
            SqlParameter param2 = new SqlParameter("@pi_iid", SqlDbType.UniqueIdentifier);
            param2.Value = id;

            return SQLServerHelper.DataTable(TorleNo.WebConnection.ConnectionString, CommandType.Text, sql2.ToString(), param2);
        }
        //获得工程下调查问卷（外部专家）
        public DataTable GetOutsideIProjectQuestionnaire(Guid id, int pagesize, int pageindex, out int count)
        {
            StringBuilder sql = new StringBuilder();
            // Same count-then-page scheme as the investigator version, with the link going through
            // PT_ProjectOutsideInvestigator and poi_oiid.
            sql.Append(@"SELECT Count(*)
                                FROM  PT_ProjectQuestionnaire INNER JOIN PT_Project  ON PT_ProjectQuestionnaire.pq_pid = PT_Project.p_id  
                                INNER JOIN PT_ProjectOutsideInvestigator  ON PT_Project.p_id = PT_ProjectOutsideInvestigator.poi_pid
                                Where  poi_oiid = @poi_oiid AND p_complete=0");
            SqlParameter param = new SqlParameter("@poi_oiid", SqlDbType.UniqueIdentifier);
            param.Value = id;
            count = Convert.ToInt32(SQLServerHelper.ExecuteScalar(TorleNo.WebConnection.ConnectionString, CommandType.Text, sql.ToString(), param));
            // Same range arithmetic: pageindex=2, pagesize=15 gives rows 16 to 30 in descending
            // pq_index order.
            int start = pageindex == 1 ? 1 : ((pageindex - 1) * pagesize + 1);
            int end = start == 1 ? pagesize : start + pagesize - 1;
            string sql2 = string.Format(@"SELECT * FROM 
                            (
                                SELECT row_number() OVER  (ORDER BY pq_index Desc) AS  rownum,
                                pq_id , p_name , poi_id , pq_index  , pq_name  ,pq_description ,pq_numberStop ,pq_dateStop ,pq_isNetworkSurvey ,pq_isNSNumberStop ,pq_cdate ,pq_udate  
                                FROM   PT_ProjectQuestionnaire INNER JOIN PT_Project  ON PT_ProjectQuestionnaire.pq_pid = PT_Project.p_id  
                                INNER JOIN PT_ProjectOutsideInvestigator  ON PT_Project.p_id = PT_ProjectOutsideInvestigator.poi_pid
                                Where  poi_oiid = @poi_oiid  AND p_complete=0 
                            )
                            AS A WHERE A.rownum BETWEEN {0} AND {1}
                   ", start, end);
            SqlParameter param2 = new SqlParameter("@poi_oiid", SqlDbType.UniqueIdentifier);
            param2.Value = id;

            return SQLServerHelper.DataTable(TorleNo.WebConnection.ConnectionString, CommandType.Text, sql2.ToString(), param2);
        }
        /// <summary>
        /// 获得工程下调查问卷（名称）
        /// </summary>
        public DataTable GetIIProjectQuestionnaire(Guid id, string name)
        {
            StringBuilder sql = new StringBuilder();
            // Adds a contains-match on pq_name to the investigator listing. The name is wrapped in
            // % on both sides below, so "abc" matches any name containing abc.
            sql.Append(@"SELECT pq_id  ,p_name  ,pi_id  ,pq_index  ,pq_name  ,pq_description  ,pq_numberStop ,pq_dateStop  ,pq_isNetworkSurvey  ,pq_isNSNumberStop  ,pq_cdate  ,pq_udate  
                        FROM 
                        PT_ProjectQuestionnaire INNER JOIN PT_Project as PT_Project ON PT_ProjectQuestionnaire.pq_pid = PT_Project.p_id  
                        INNER JOIN PT_ProjectInvestigators as PT_ProjectInvestigators ON PT_Project.p_id = PT_ProjectInvestigators.pi_pid
                        Where  pi_iid = @pi_iid AND p_complete=0 AND pq_name like @pq_name
                        Order by pq_index");
            SqlParameter param = new SqlParameter("@pi_iid", SqlDbType.UniqueIdentifier);
            param.Value = id;

            SqlParameter param2 = new SqlParameter("@pq_name", SqlDbType.NVarChar);
            // The wildcards are added here, so % or _ inside name also act as LIKE wildcards.
            param2.Value = string.Format("%{0}%", name);

            return SQLServerHelper.DataTable(TorleNo.WebConnection.ConnectionString, CommandType.Text, sql.ToString(), param, param2);
        }

        /// <summary>
        /// 获得工程下调查问卷（名称）（外部专家）
        /// </summary>
        public DataTable GetOutsideIProjectQuestionnaire(Guid id, string name)
        {
            StringBuilder sql = new StringBuilder();
            // External-investigator counterpart of the name search, linked through poi_oiid.
            sql.Append(@"SELECT pq_id  ,p_name  ,poi_id  ,pq_index  ,pq_name  ,pq_description  ,pq_numberStop ,pq_dateStop  ,pq_isNetworkSurvey  ,pq_isNSNumberStop  ,pq_cdate  ,pq_udate  
                        FROM 
                        PT_ProjectQuestionnaire INNER JOIN PT_Project  ON PT_ProjectQuestionnaire.pq_pid = PT_Project.p_id  
                        INNER JOIN PT_ProjectOutsideInvestigator  ON PT_Project.p_id = PT_ProjectOutsideInvestigator.poi_pid
                        Where  poi_oiid = @poi_oiid  AND p_complete=0 AND pq_name like @pq_name
                        Order by pq_index");
            SqlParameter param = new SqlParameter("@poi_oiid", SqlDbType.UniqueIdentifier);
            param.Value = id;

            SqlParameter param2 = new SqlParameter("@pq_name", SqlDbType.NVarChar);
            param2.Value = string.Format("%{0}%", name);

            return SQLServerHelper.DataTable(TorleNo.WebConnection.ConnectionString, CommandType.Text, sql.ToString(), param, param2);
        }

        /// <summary>
        /// 获得调查问卷工程设置的公众调查问卷
        /// </summary>
        public DataTable GetNetworkSurvey()
        {
            StringBuilder strSql = new StringBuilder();
            // All questionnaires with pq_isNetworkSurvey=1 across every project, newest pq_index
            // first, with the columns from GetAllColumn.
            strSql.Append(string.Format("Select {0} From  PT_ProjectQuestionnaire Where pq_isNetworkSurvey=1 Order by pq_index desc", GetAllColumn()));
            return SQLServerHelper.DataTable(TorleNo.WebConnection.ConnectionString, CommandType.Text, strSql.ToString());
        }

        //获得调查问卷工程设置的公众调查问卷
        public DataTable GetNetworkSurvey(string queryName, int pageindex, int pagesize, out int sumcount)
        {
            // The name filter fragment is built once and inserted into both the count query and
            // the page query, so count and page always apply the same filter. An empty or null
            // queryName removes the filter and the parameter together.
            string sql1 = !string.IsNullOrEmpty(queryName) ? "AND pq_name like @pq_name" : string.Empty;
            StringBuilder sql = new StringBuilder();
            sql.Append(string.Format(@"SELECT Count(*) FROM  PT_ProjectQuestionnaire  Where pq_isNetworkSurvey=1 {0} ",sql1));
            SqlParameter param = null;
            if (!string.IsNullOrEmpty(queryName))
            {
                param = new SqlParameter("@pq_name", SqlDbType.NVarChar);
                param.Value = string.Format("%{0}%", queryName);
            }

            // sumcount is the filtered total. The page range that follows uses the same formula as
            // the other paged methods; for example, pageindex=4 with pagesize=5 gives rows 16 to
            // 20.
            sumcount = Convert.ToInt32(SQLServerHelper.ExecuteScalar(TorleNo.WebConnection.ConnectionString, CommandType.Text, sql.ToString(), param));
            int start = pageindex == 1 ? 1 : ((pageindex - 1) * pagesize + 1);
            int end = start == 1 ? pagesize : start + pagesize - 1;
            string sql2 = string.Format(@"SELECT * FROM 
                    (
                        SELECT row_number() OVER (ORDER BY pq_index Desc) AS  rownum,
                        pq_id , pq_name  ,pq_description
                        FROM  PT_ProjectQuestionnaire
                        Where  pq_isNetworkSurvey = 1 {2}
                    )
                    AS A WHERE A.rownum BETWEEN {0} AND {1}
            ", start, end, sql1);
            // A second parameter object with the same value is created for the page query rather
            // than reusing param from the count query. It stays null when there is no name filter,
            // matching the SQL, which then has no @pq_name.
            SqlParameter param2 = null;
            if (!string.IsNullOrEmpty(queryName))
            {
                param2 = new SqlParameter("@pq_name", SqlDbType.NVarChar);
                param2.Value = string.Format("%{0}%", queryName);
            }

            return SQLServerHelper.DataTable(TorleNo.WebConnection.ConnectionString, CommandType.Text, sql2.ToString(), param2);
        }

        /// <summary>
        /// 获得工程调查问卷
        /// </summary>
        public DataTable GetProjectQuestionnaire(Guid projectID)
        {
            StringBuilder strSql = new StringBuilder();
            // Every questionnaire of the project, with no filter on network survey and no ORDER
            // BY, so row order is not defined.
            strSql.Append("Select pq_id,pq_name From PT_ProjectQuestionnaire Where pq_pid=@pq_pid ");
            SqlParameter pq_qid = new SqlParameter("@pq_pid", SqlDbType.UniqueIdentifier);
            pq_qid.Value = projectID;

            return SQLServerHelper.DataTable(TorleNo.WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), pq_qid);
        }

        /// <summary>
        /// 获得项目进度
        /// </summary>
        public DataTable GetShedule(Guid adminID)
        {
            StringBuilder strSql = new StringBuilder();
            // One row per questionnaire with a set of correlated counts, using display captions as
            // column aliases. A "verified" count requires all three flags aq_investigatorsVerify,
            // aq_qualityControlVerify and aq_leaderVerify to equal 1. Sample answers are those
            // with aq_pqsid set. The other counts split answers by aq_collectType 2 (without a
            // sample) and 1. Counts that match nothing appear as 0, not NULL.
            strSql.Append(string.Format(@" 
                            SELECT 
                             p_name as  '项目' ,pq_name as  '问卷名称' ,
                            (Select count(*) From PT_ProjectQuestionnaire_Sample Where pqs_pqid=pq_id)  AS  '样本数量'  ,
                            (Select count(*) From PT_AnswerQuestionnaire Where aq_pqid=pq_id)  AS  '答卷数量',
                            (Select count(*) From PT_AnswerQuestionnaire Where aq_pqid=pq_id AND aq_investigatorsVerify=1 AND aq_qualityControlVerify=1 AND aq_leaderVerify=1 )  AS  '审核通过数量',
                            (Select count(*) From PT_AnswerQuestionnaire Where aq_pqid=pq_id AND aq_pqsid IS NOT NULL )  AS  '样本答卷数量',
                            (Select count(*) From PT_AnswerQuestionnaire Where aq_pqid=pq_id AND aq_pqsid IS NOT NULL AND aq_investigatorsVerify=1 AND aq_qualityControlVerify=1 AND aq_leaderVerify=1 )  AS  '审核样本答卷数量',
                            (Select count(*) From PT_AnswerQuestionnaire Where aq_pqid=pq_id AND  aq_collectType=2 AND aq_pqsid IS NULL )  AS  '随机访问答卷数量',
                            (Select count(*) From PT_AnswerQuestionnaire Where aq_pqid=pq_id AND  aq_collectType=2 AND aq_pqsid IS NULL AND aq_investigatorsVerify=1 AND aq_qualityControlVerify=1 AND aq_leaderVerify=1 )  AS  '审核随机访问答卷数量',
                            (Select count(*) From PT_AnswerQuestionnaire Where aq_pqid=pq_id AND  aq_collectType=1 )  AS  '网络匿名答卷数量',
                            (Select count(*) From PT_AnswerQuestionnaire Where aq_pqid=pq_id AND  aq_collectType=1 AND aq_investigatorsVerify=1 AND aq_qualityControlVerify=1 AND aq_leaderVerify=1 )  AS  '审核网络匿名答卷数量',
                             pq_cdate as '创建日期' 
                            FROM    PT_ProjectQuestionnaire  INNER JOIN PT_Project as PT_Project ON PT_ProjectQuestionnaire.pq_pid = PT_Project.p_id {0}
                        ", adminID != Guid.Empty ? "Where p_leader=@p_leader" : string.Empty));

            // An empty adminID leaves out the WHERE clause and lists questionnaires of all
            // projects; otherwise only projects whose p_leader is adminID are listed. The
            // parameter stays null exactly when the SQL has no @p_leader.
            SqlParameter param = null;
            if (adminID != Guid.Empty)
            {
                param = new SqlParameter("@p_leader", SqlDbType.UniqueIdentifier);
                param.Value = adminID;
            }

            return SQLServerHelper.DataTable(TorleNo.WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), param);
        }

        /// <summary>
        /// 是否达到公众调查的最大数量
        /// </summary>
        public bool IsWebAnswerNumberStop(Guid id)
        {
            StringBuilder strSql = new StringBuilder();
            // Counts 1 when the questionnaire exists and either has no limit (pq_isNSNumberStop
            // NULL) or its limit is still above the number of aq_collectType=1 answers. Example:
            // limit 100 with 99 such answers gives 1; with 100 answers, 100 > 100 is false and the
            // count is 0.
            strSql.Append(@"Select count(*) From PT_ProjectQuestionnaire Where pq_id=@pq_id 
                            AND (pq_isNSNumberStop IS NULL OR pq_isNSNumberStop > (Select count(*) From PT_AnswerQuestionnaire Where aq_pqid=pq_id AND aq_collectType=1 ))  ");

            SqlParameter param = new SqlParameter("@pq_id", SqlDbType.UniqueIdentifier);
            param.Value = id;

            // A count of 1 means more answers are still allowed, so the result is false. A count
            // of 0, whether because the limit is reached or because id matches no questionnaire,
            // returns true.
            if (Convert.ToInt32(SQLServerHelper.ExecuteScalar(TorleNo.WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), param)) == 1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获得用户的可参与的试卷
        /// </summary>
        public DataTable GetUserEquipmentTestPaper(Guid uid, Guid eid)
        {
            StringBuilder strSql = new StringBuilder();
            // All questionnaire columns for pq_eid plus tgcount, the number of the user's answers
            // to each questionnaire with aq_error=0. Questionnaires the user never answered still
            // appear, with tgcount 0.
            strSql.Append(@"SELECT * ,(SELECT COUNT(*) From PT_AnswerQuestionnaire 
                Where aq_uid=@aq_uid AND aq_pqid=pq_id AND aq_error=0 ) AS tgcount 
                FROM PT_ProjectQuestionnaire Where pq_eid = @pq_eid");

            SqlParameter param2 = new SqlParameter("@pq_eid", SqlDbType.UniqueIdentifier);
            param2.Value = eid;

            SqlParameter param = new SqlParameter("@aq_uid", SqlDbType.UniqueIdentifier);
            param.Value = uid;

            // The parameters are passed in a different order from their declaration; SqlClient
            // binds named parameters in text commands by name, so the order does not matter here.
            return SQLServerHelper.DataTable(TorleNo.WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), param2, param);
        }
    }
}
