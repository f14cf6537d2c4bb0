/*
 * Reads and writes rows of the QE_ChoiceQuestionOption table through SQLServerHelper, and inherits
 * paging helpers from SqlPagingHandler. Add and Update build their SQL from the model. Only
 * columns whose IsAssignment flag is set are written, each bound by the matching parameter
 * factory, and a set DBNull flag sends DBNull.Value instead of the property. Add, Update,
 * GetModelData, DeleteWhere, GetScalar and GetData run on the SqlTransaction when one is given,
 * and otherwise on WebConnection.ConnectionString. The generic query methods splice caller-written
 * column, where and order text into the statement and bind only the parameters passed with it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using TorleNo;
using System.Data;
using EldaTor;

namespace EB_DAL
{
    public class QE_ChoiceQuestionOption_DAL : SqlPagingHandler
    {
        /// <summary>
        /// Used by Add, Update, GetModelData, isExist, DeleteWhere and GetScalar.
        /// GetQuestionaireOptions, GetQuestionOption and GetOptionCancelQuestion write the table
        /// name literally, so changing this field does not reach them.
        /// </summary>
        public static string TableName = "QE_ChoiceQuestionOption";

        #region 字段常量

        /// <summary>
        /// Column-name constants; Add and Update use them both as SQL column names and, prefixed
        /// with '@', as parameter names, so each must match the name used in its factory below.
        /// </summary>
        public const string eaqo_id="eaqo_id";

        public const string eaqo_cqid="eaqo_cqid";

        public const string eaqo_option="eaqo_option";

        public const string eaqo_answer="eaqo_answer";

        public const string eaqo_index="eaqo_index";

        public const string eaqo_sort="eaqo_sort";

        public const string eaqo_cdate="eaqo_cdate";

        public const string eaqo_udate="eaqo_udate";
        #endregion

        #region 字段参数

        /// <summary>
        /// Each factory names its parameter "@" plus the column constant and fixes the SQL type, so
        /// the placeholders Add and Update write as '@' + column line up with these parameters by
        /// name.
        /// </summary>
        public SqlParameter eaqo_idParam(object value)
        {
            return new SqlParameter("@eaqo_id", SqlDbType.UniqueIdentifier) { SourceColumn = eaqo_id, Value = value };
        }

        public SqlParameter eaqo_cqidParam(object value)
        {
            return new SqlParameter("@eaqo_cqid", SqlDbType.UniqueIdentifier) { SourceColumn = eaqo_cqid, Value = value };
        }

        public SqlParameter eaqo_optionParam(object value)
        {
            // No Size is set, so the parameter length follows from the value given.
            return new SqlParameter("@eaqo_option", SqlDbType.NVarChar) { SourceColumn = eaqo_option, Value = value };
        }

        public SqlParameter eaqo_answerParam(object value)
        {
            return new SqlParameter("@eaqo_answer", SqlDbType.Bit) { SourceColumn = eaqo_answer, Value = value };
        }

        public SqlParameter eaqo_indexParam(object value)
        {
            return new SqlParameter("@eaqo_index", SqlDbType.Int) { SourceColumn = eaqo_index, Value = value };
        }

        public SqlParameter eaqo_sortParam(object value)
        {
            return new SqlParameter("@eaqo_sort", SqlDbType.Int) { SourceColumn = eaqo_sort, Value = value };
        }

        public SqlParameter eaqo_cdateParam(object value)
        {
            return new SqlParameter("@eaqo_cdate", SqlDbType.DateTime) { SourceColumn = eaqo_cdate, Value = value };
        }

        public SqlParameter eaqo_udateParam(object value)
        {
            return new SqlParameter("@eaqo_udate", SqlDbType.DateTime) { SourceColumn = eaqo_udate, Value = value };
        }
        #endregion

        #region 新增赋值

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="model"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public bool Add(QE_ChoiceQuestionOption_Model model, SqlTransaction tran)
        {
            // paramlist and insertColumn grow in step: every assigned column adds one name and one
            // parameter, which keeps the column list and the VALUES list in the same order.
            List<SqlParameter> paramlist = new List<SqlParameter>();
            List<string> insertColumn = new List<string>();

            if (model.IsAssignment_eaqo_id)
            {
                insertColumn.Add(eaqo_id);
                // The cast to object lets the conditional pick between DBNull.Value and the typed
                // property; with DBNull_eaqo_id set the column is inserted as NULL even though it
                // is assigned.
                paramlist.Add(eaqo_idParam(model.DBNull_eaqo_id ? DBNull.Value : (object)model.eaqo_id));
            }

            if (model.IsAssignment_eaqo_cqid)
            {
                insertColumn.Add(eaqo_cqid);
                paramlist.Add(eaqo_cqidParam(model.DBNull_eaqo_cqid ? DBNull.Value : (object)model.eaqo_cqid));
            }

            if (model.IsAssignment_eaqo_option)
            {
                insertColumn.Add(eaqo_option);
                paramlist.Add(eaqo_optionParam(model.DBNull_eaqo_option ? DBNull.Value : (object)model.eaqo_option));
            }

            if (model.IsAssignment_eaqo_answer)
            {
                insertColumn.Add(eaqo_answer);
                paramlist.Add(eaqo_answerParam(model.DBNull_eaqo_answer ? DBNull.Value : (object)model.eaqo_answer));
            }

            if (model.IsAssignment_eaqo_sort)
            {
                insertColumn.Add(eaqo_sort);
                paramlist.Add(eaqo_sortParam(model.DBNull_eaqo_sort ? DBNull.Value : (object)model.eaqo_sort));
            }

            if (model.IsAssignment_eaqo_cdate)
            {
                insertColumn.Add(eaqo_cdate);
                paramlist.Add(eaqo_cdateParam(model.DBNull_eaqo_cdate ? DBNull.Value : (object)model.eaqo_cdate));
            }

            if (model.IsAssignment_eaqo_udate)
            {
                insertColumn.Add(eaqo_udate);
                paramlist.Add(eaqo_udateParam(model.DBNull_eaqo_udate ? DBNull.Value : (object)model.eaqo_udate));
            }


            // Example: with only eaqo_id and eaqo_option assigned the text becomes INSERT INTO
            // QE_ChoiceQuestionOption(eaqo_id,eaqo_option) VALUES (@eaqo_id,@eaqo_option).
            StringBuilder strSql = new StringBuilder();

            strSql.Append("INSERT INTO ");
            strSql.Append(TableName);
            strSql.Append('(');
            strSql.Append(string.Join(",", insertColumn.ToArray()));
            strSql.Append(")");
            strSql.Append(" VALUES (");

            foreach (string item in insertColumn)
            {
                strSql.Append('@');
                strSql.Append(item);
                strSql.Append(",");
            }
            //移出",",添加)
            strSql.Remove(strSql.Length - 1, 1);
            // The loop leaves one comma after the last placeholder; the Remove above drops it
            // before the closing parenthesis goes on.
            strSql.Append(')');


            int result = 0;
            if (tran != null)
            {
                result = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql.ToString(), paramlist.ToArray());
            }
            else {
                result = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), paramlist.ToArray());
            }

            // Success means at least one row affected; a statement that inserts nothing returns
            // false rather than throwing.
            if (result > 0)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 修改赋值

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="model"></param>
        public bool Update(QE_ChoiceQuestionOption_Model model, SqlTransaction tran)
        {
            List<SqlParameter> paramlist = new List<SqlParameter>();
            StringBuilder strSql = new StringBuilder();

            // Each assigned column adds "col = @col," so the list always ends in a comma that is
            // trimmed after the last field.
            strSql.Append(string.Format("Update {0} Set ", TableName));
            
            if (model.IsAssignment_eaqo_cqid)
            {
                strSql.Append(string.Format("{0} = @{0},", eaqo_cqid));
                paramlist.Add(eaqo_cqidParam(model.DBNull_eaqo_cqid ? DBNull.Value : (object)model.eaqo_cqid));
            }
            if (model.IsAssignment_eaqo_option)
            {
                strSql.Append(string.Format("{0} = @{0},", eaqo_option));
                paramlist.Add(eaqo_optionParam(model.DBNull_eaqo_option ? DBNull.Value : (object)model.eaqo_option));
            }
            
            if (model.IsAssignment_eaqo_answer)
            {
                strSql.Append(string.Format("{0} = @{0},", eaqo_answer));
                paramlist.Add(eaqo_answerParam(model.DBNull_eaqo_answer ? DBNull.Value : (object)model.eaqo_answer));
            }
            
            
            if (model.IsAssignment_eaqo_sort)
            {
                strSql.Append(string.Format("{0} = @{0},", eaqo_sort));
                paramlist.Add(eaqo_sortParam(model.DBNull_eaqo_sort ? DBNull.Value : (object)model.eaqo_sort));
            }
            
            if (model.IsAssignment_eaqo_cdate)
            {
                strSql.Append(string.Format("{0} = @{0},", eaqo_cdate));
                paramlist.Add(eaqo_cdateParam(model.DBNull_eaqo_cdate ? DBNull.Value : (object)model.eaqo_cdate));
            }
            
            if (model.IsAssignment_eaqo_udate)
            {
                strSql.Append(string.Format("{0} = @{0},", eaqo_udate));
                paramlist.Add(eaqo_udateParam(model.DBNull_eaqo_udate ? DBNull.Value : (object)model.eaqo_udate));
            }

            // The builder already holds "Update ... Set ", so the length test is true and the last
            // character is removed. After at least one assignment that character is the trailing
            // comma.
            strSql = strSql.Length>0 ? strSql.Remove(strSql.Length-1,1) : strSql;
            strSql.Append(" Where eaqo_id=@eaqo_id  ");
            // The key is always bound from model.eaqo_id whatever its IsAssignment or DBNull flag
            // says, so the model must carry the id of the row to change. eaqo_id itself is never
            // in the Set list.
            paramlist.Add(eaqo_idParam(model.eaqo_id));

            int result = 0;
            if (tran != null)
            {
                result = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql.ToString(), paramlist.ToArray());
            }
            else
            {
                result = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), paramlist.ToArray());
            }

            // Returns false when no row has that id, because zero rows are affected.
            if (result > 0)
            {
                return true;
            }
            return false;
            
        }
        #endregion

        #region 基础操作

        /// <summary>
        /// 获取查询表单
        /// </summary>
        /// <returns></returns>
        public DataRow GetModelData(Guid key,SqlTransaction tran)
        {
            // Selects every mapped column for one eaqo_id and returns the first row, or null when
            // no row matches.
            StringBuilder strSql = new StringBuilder();

            strSql.Append("Select ");
            strSql.Append(GetAllColumn());
            strSql.Append(string.Format(" From {0} ", TableName));
            strSql.Append(string.Format(" Where {0}=@{0} ", eaqo_id));

            DataTable dt = null;
            if (tran == null)
            {
                dt = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), eaqo_idParam(key));
            }
            else
            {
                dt = SQLServerHelper.DataTable(tran, CommandType.Text, strSql.ToString(), eaqo_idParam(key));
            }

            // Only Rows[0] is returned; any further rows with the same id are ignored.
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0];
            }
            return null;
        }

        /// <summary>
        /// 获取表的所有映射列
        /// </summary>
        /// <returns></returns>
        public string GetAllColumn()
        {
            // Same order as the columns in the table row returned by GetModelData and
            // GetQuestionOption. GetQuestionaireOptions lists them in a different order, so
            // callers should read columns by name.
            return "eaqo_id, eaqo_cqid, eaqo_option, eaqo_answer, eaqo_index, eaqo_sort, eaqo_cdate, eaqo_udate";
        }

        /// <summary>
        /// 游标分页查询方法
        /// </summary>
        /// <param name="execSql"></param>
        /// <param name="pageindex"></param>
        /// <param name="pagesize"></param>
        /// <param name="pageCount"></param>
        /// <param name="recoredcount"></param>
        /// <returns></returns>
        public DataTable CursorPageingQuery(string execSql, int pageindex, int pagesize, out int pageCount, out int recoredcount)
        {
            // Always runs on WebConnection.ConnectionString and never in a transaction. pageCount
            // and recoredcount are filled by the inherited CursorPageInfo.
            return CursorPageInfo(WebConnection.ConnectionString, execSql, pageindex, pagesize, out pageCount, out recoredcount);
        }

        /// <summary>
        /// (分页)查询(分页+非分页参数)
        /// 带参分页查询，不使用缓存信息
        /// </summary>
        /// <param name="Column">查询的字段</param>
        /// <param name="From">联表</param>
        /// <param name="Where">条件</param>
        /// <param name="param">sqlparamater参数</param>
        /// <param name="Order">排序</param>
        /// <param name="pageStart">起始页码</param>
        /// <param name="pageEnd">结束页码</param>
        /// <param name="count">总数</param>
        /// <returns></returns>
        public DataTable Pageing(string Column, string From, string Where, string Order, SqlParameter[] param, int pageStart, int pageEnd, out int count)
        {
            // The row count is taken first with the same Where, From and parameters. When it is
            // zero the page query is skipped and an empty DataTable with no columns is returned,
            // so callers must not expect a schema.
            count = RowNumberPageingCount(WebConnection.ConnectionString, Where, From, param);
            if (count == 0)
            {
                return new DataTable();
            }

            return RowNumberPaging(WebConnection.ConnectionString, Column, From, Where, Order, param, pageStart, pageEnd);
        }

        /// <summary>
        /// 判断条件是否存在
        /// </summary>
        /// <param name="where">判断语句</param>
        /// <param name="param">sql参数</param>
        /// <returns></returns>
        public bool isExist(string where, params SqlParameter[] param)
        {
            // The WHERE keyword is added only when the caller's text is non-empty, so where must
            // hold a bare condition such as "eaqo_cqid=@eaqo_cqid". Select 1 Where Exists yields
            // one row when a match exists and no row otherwise, and only a non-null scalar from
            // the helper counts as true.
            string strSql = string.Format("Select 1 Where Exists (Select 1 From {0} {1} {2} )", TableName, where != string.Empty ? "WHERE" : string.Empty, where);

            Object obj = SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, strSql, param);
            if (obj != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 删除操作
        /// </summary>
        /// <param name="where">删除条件</param>
        /// <param name="tran">事务</param>
        /// <param name="param">参数</param>
        /// <returns>返回影响行数</returns>
        public int DeleteWhere(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // An empty where drops the WHERE keyword and deletes every row in the table. The
            // returned count is the helper's affected-row count.
            string strSql = string.Format("Delete From {0} {1} {2} ", TableName, where != string.Empty ? "Where" : string.Empty, where);

            int result = 0;
            if (tran != null)
            {
                result = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql, param);
            }
            else 
            {
                result = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql, param);
            }

            return result;
        }

        /// <summary>
        /// 删除操作
        /// </summary>
        /// <param name="where"></param>
        /// <param name="tran"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public bool Delete(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // Turns the row count from DeleteWhere into a flag: true if one or more rows were
            // removed, false for zero.
            if (DeleteWhere(where, tran, param) > 0)
            {
                return true;
            }

            return false;

        }


        /// <summary>
        /// 获取单个值
        /// </summary>
        /// <param name="column">字段信息</param>
        /// <param name="where">条件信息</param>
        /// <param name="tran">事务</param>
        /// <param name="param">sql参数</param>
        /// <returns>返回值</returns>
        public object GetScalar(string column, string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // The caller's column text is placed as is, so it can be an expression such as
            // MAX(eaqo_sort). The result is whatever the helper returns for the first cell, and it
            // may be null or DBNull.
            string strSql = string.Format("Select {0} From {1} {2} {3} ", column, TableName, where != string.Empty ? "WHERE" : string.Empty, where);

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

        public DataTable GetData(string Column, string From, string Where, string Order,SqlTransaction tran, params SqlParameter[] param)
        {
            // From is used as given rather than TableName, so joins can be passed in. Example:
            // Column "*", From "QE_ChoiceQuestionOption", Where "eaqo_cqid=@c", Order "" gives
            // Select * From QE_ChoiceQuestionOption WHERE eaqo_cqid=@c with no ORDER BY.
            string strSql = string.Format("Select {0} From {1} {2} {3} {4} {5}  ", Column, From, Where != string.Empty ? "WHERE " : string.Empty, Where, Order != string.Empty ? "ORDER BY " : string.Empty, Order);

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


        /// <summary>
        /// 通过问卷编号获取对应的问卷选项
        /// </summary>
        /// <param name="qnkey"></param>
        /// <returns></returns>
        public DataTable GetQuestionaireOptions(Guid qnkey)
        {
            // The inner join keeps only options whose eaqo_cqid matches a question row, filtered
            // by that question's ecq_qid, so one call returns the options of every question under
            // qnkey. Rows are sorted by eaqo_sort, then eaqo_index within equal sorts.
            string sql = @"SELECT eaqo_id,eaqo_answer, eaqo_cqid, eaqo_option, eaqo_index, eaqo_sort, eaqo_cdate, eaqo_udate
                            FROM QE_ChoiceQuestionOption INNER JOIN QE_ChoiceQuestion ON ecq_id = eaqo_cqid
                            WHERE ecq_qid=@ecq_qid
                            ORDER BY eaqo_sort,eaqo_index";
            SqlParameter qid = new SqlParameter("@ecq_qid", SqlDbType.UniqueIdentifier);
            qid.Value = qnkey;

            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sql, qid);
        }


        public DataTable GetQuestionOption(Guid cqid, SqlTransaction tran)
        {
            // Returns all options of one question, in no stated order since the query has no ORDER
            // BY.
            string strSql = string.Format("Select {0} From QE_ChoiceQuestionOption Where eaqo_cqid=@eaqo_cqid  ", GetAllColumn());

            SqlParameter cqidField = new SqlParameter("@eaqo_cqid", SqlDbType.UniqueIdentifier);
            cqidField.Value = cqid;

            // Unlike the other methods, tran is passed to the helper directly with no fallback to
            // WebConnection.ConnectionString.
            return SQLServerHelper.DataTable(tran, CommandType.Text, strSql, cqidField);
        }

        /// <summary>
        /// 获取取消的选项
        /// </summary>
        /// <param name="qnkey"></param>
        /// <returns></returns>
        public DataTable GetOptionCancelQuestion(Guid qnkey)
        {
            // Both halves join a cancel table to the option it names and then to that option's
            // question, keeping rows under the questionnaire @qid. union all concatenates them
            // without removing duplicates, and the aliases give every row the same three columns
            // oid, cqid and sort.
            string sql = @"
                SELECT ecc_oid as oid,ecc_cqid as cqid,ecc_sort as sort FROM (dbo.QE_CancelChoiceQuestion INNER JOIN dbo.QE_ChoiceQuestionOption ON ecc_oid = eaqo_id) 
                INNER JOIN QE_ChoiceQuestion ON eaqo_cqid = ecq_id
                WHERE ecq_qid=@qid
                union all
                SELECT ecf_oid as oid,ecf_cqid as cqid,ecf_sort as sort FROM (dbo.QE_CancelFillingQuestion INNER JOIN dbo.QE_ChoiceQuestionOption ON ecf_oid = eaqo_id) 
                INNER JOIN QE_ChoiceQuestion ON eaqo_cqid = ecq_id
                WHERE ecq_qid=@qid ";

            // One SqlParameter serves both @qid references, because a named parameter may appear
            // more than once in a command.
            SqlParameter qid = new SqlParameter("@qid", SqlDbType.UniqueIdentifier);
            qid.Value = qnkey;

            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sql, qid);
        }
    }
}
