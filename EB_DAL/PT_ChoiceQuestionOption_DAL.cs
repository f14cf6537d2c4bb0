/*
 * Reads and writes rows of the PT_ChoiceQuestionOption table through SQL text built at run time
 * and run by SQLServerHelper. The column-name constants and the matching parameter builders are
 * shared by Add, Update and GetModelData, so a column's name and its "@" parameter name always
 * agree. Add and Update send only the columns whose IsAssignment_ flag is set on the model. Most
 * methods take an optional SqlTransaction: with one, the command joins the caller's transaction
 * and the caller commits or rolls back; with null, it runs alone on
 * WebConnection.ConnectionString. Paging goes through the SqlPagingHandler base class, and the
 * remaining queries join options to PT_ChoiceQuestion to select by question or questionnaire key.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Data.SqlClient;
using TorleNo;
using EldaTor;

namespace EB_DAL
{
	/// <summary>
    /// 类PT_ChoiceQuestionOption_DAL 中的摘要说明
	/// </summary>
    public class PT_ChoiceQuestionOption_DAL : SqlPagingHandler
	{
		#region 数据表名
		/// <summary>
		/// Table name used by every statement this class builds, except the fixed-text queries near
		/// the end of the file, which name the table directly.
		/// </summary>
		public static string TableName = "PT_ChoiceQuestionOption";
		#endregion

		#region 表字段名
        /// <summary>
        /// paqo_id
        /// </summary>
        public const string paqo_id = "paqo_id";
        /// <summary>
        /// paqo_cqid
        /// </summary>
        public const string paqo_cqid = "paqo_cqid";
        /// <summary>
        /// paqo_option
        /// </summary>
        public const string paqo_option = "paqo_option";
        /// <summary>
        /// paqo_answer
        /// </summary>
        public const string paqo_answer = "paqo_answer";
        /// <summary>
        /// paqo_index
        /// </summary>
        public const string paqo_index = "paqo_index";
        /// <summary>
        /// paqo_sort
        /// </summary>
        public const string paqo_sort = "paqo_sort";
        /// <summary>
        /// paqo_cdate
        /// </summary>
        public const string paqo_cdate = "paqo_cdate";
        /// <summary>
        /// paqo_udate
        /// </summary>
        public const string paqo_udate = "paqo_udate";

		#endregion

		#region 增加参数

		/// <summary>
        /// paqo_id
		/// </summary>
        public SqlParameter paqo_idParam(object value)
		   {
            // Each builder names its parameter "@" plus the column constant, which the INSERT
            // placeholders in Add depend on. SourceColumn ties the parameter to the column for
            // data-adapter use, and Value is taken as object so callers can pass DBNull.Value.
            return new SqlParameter("@paqo_id", SqlDbType.UniqueIdentifier) { SourceColumn = paqo_id, Value = value };
		}

		/// <summary>
        /// paqo_cqid
		/// </summary>
        public SqlParameter paqo_cqidParam(object value)
		   {
            return new SqlParameter("@paqo_cqid", SqlDbType.UniqueIdentifier) { SourceColumn = paqo_cqid, Value = value };
		}

		/// <summary>
        /// paqo_option
		/// </summary>
        public SqlParameter paqo_optionParam(object value)
		   {
            return new SqlParameter("@paqo_option", SqlDbType.NVarChar) { SourceColumn = paqo_option, Value = value };
		}

		/// <summary>
        /// paqo_answer
		/// </summary>
        public SqlParameter paqo_answerParam(object value)
		   {
            // Bit maps to a .NET bool, so the model's answer flag is stored as 0 or 1;
            // GetQuestionaireAnswerOptionKeys later filters on paqo_answer=1.
            return new SqlParameter("@paqo_answer", SqlDbType.Bit) { SourceColumn = paqo_answer, Value = value };
		}

		/// <summary>
        /// paqo_index
		/// </summary>
        public SqlParameter paqo_indexParam(object value)
		   {
            return new SqlParameter("@paqo_index", SqlDbType.Int) { SourceColumn = paqo_index, Value = value };
		}

		/// <summary>
        /// paqo_sort
		/// </summary>
        public SqlParameter paqo_sortParam(object value)
		   {
            return new SqlParameter("@paqo_sort", SqlDbType.Int) { SourceColumn = paqo_sort, Value = value };
		}

		/// <summary>
        /// paqo_cdate
		/// </summary>
        public SqlParameter paqo_cdateParam(object value)
		   {
            return new SqlParameter("@paqo_cdate", SqlDbType.DateTime) { SourceColumn = paqo_cdate, Value = value };
		}

		/// <summary>
        /// paqo_udate
		/// </summary>
        public SqlParameter paqo_udateParam(object value)
		   {
            return new SqlParameter("@paqo_udate", SqlDbType.DateTime) { SourceColumn = paqo_udate, Value = value };
		}

		#endregion

        #region 增改操作
        /// <summary>
        /// 添加一条数据
        /// </summary>
        /// <param name="model">实体类</param>
        /// <param name="tran">事务对象</param>
        /// <returns>布尔值</returns>
        public bool Add(PT_ChoiceQuestionOption_Model model, SqlTransaction tran)
        {
            // The two lists grow in lockstep: the n-th column name always pairs with the n-th
            // parameter, and this order drives both the column list and the VALUES list below.
            List<SqlParameter> parm = new List<SqlParameter>();
            List<string> columns = new List<string>();

            if (model.IsAssignment_paqo_id)
            {
                columns.Add(PT_ChoiceQuestionOption_DAL.paqo_id);
                // The (object) cast lets both branches of the conditional share one type;
                // DBNull.Value and a Guid have no common type otherwise. A DBNull_ flag set on the
                // model writes SQL NULL in place of the property value.
                parm.Add(this.paqo_idParam(model.DBNull_paqo_id ? DBNull.Value : (object)model.paqo_id));
            }

            if (model.IsAssignment_paqo_cqid)
            {
                columns.Add(PT_ChoiceQuestionOption_DAL.paqo_cqid);
                parm.Add(this.paqo_cqidParam(model.DBNull_paqo_cqid ? DBNull.Value : (object)model.paqo_cqid));
            }

            if (model.IsAssignment_paqo_option)
            {
                columns.Add(PT_ChoiceQuestionOption_DAL.paqo_option);
                parm.Add(this.paqo_optionParam(model.DBNull_paqo_option ? DBNull.Value : (object)model.paqo_option));
            }

            if (model.IsAssignment_paqo_answer)
            {
                columns.Add(PT_ChoiceQuestionOption_DAL.paqo_answer);
                parm.Add(this.paqo_answerParam(model.DBNull_paqo_answer ? DBNull.Value : (object)model.paqo_answer));
            }

            if (model.IsAssignment_paqo_sort)
            {
                columns.Add(PT_ChoiceQuestionOption_DAL.paqo_sort);
                parm.Add(this.paqo_sortParam(model.DBNull_paqo_sort ? DBNull.Value : (object)model.paqo_sort));
            }

            if (model.IsAssignment_paqo_cdate)
            {
                columns.Add(PT_ChoiceQuestionOption_DAL.paqo_cdate);
                parm.Add(this.paqo_cdateParam(model.DBNull_paqo_cdate ? DBNull.Value : (object)model.paqo_cdate));
            }

            if (model.IsAssignment_paqo_udate)
            {
                columns.Add(PT_ChoiceQuestionOption_DAL.paqo_udate);
                parm.Add(this.paqo_udateParam(model.DBNull_paqo_udate ? DBNull.Value : (object)model.paqo_udate));
            }

            // For a model with only paqo_id and paqo_option assigned, the text becomes "INSERT
            // INTO PT_ChoiceQuestionOption(paqo_id,paqo_option) VALUES (@paqo_id,@paqo_option)".
            StringBuilder cmd = new StringBuilder();
            cmd.Append("INSERT INTO ");
            cmd.Append(PT_ChoiceQuestionOption_DAL.TableName);
            cmd.Append("(");
            cmd.Append(string.Join(",", columns.ToArray()));
            cmd.Append(") VALUES (");

            // Placeholders are built from the column names rather than the parameters, which works
            // only because each parameter name is "@" plus its column constant.
            foreach (var key in columns)
            {
                cmd.Append("@");
                cmd.Append(key);
                cmd.Append(",");
            }

            // Drops the comma left after the last placeholder before closing the VALUES list.
            cmd.Remove(cmd.Length - 1, 1);
            cmd.Append(")");

            int i = 0;
            // With a transaction the insert runs on the transaction's connection and is undone if
            // the caller rolls back; with null it runs on its own connection from the web
            // connection string.
            if (tran != null)
            {
                i = SQLServerHelper.ExecuteNonQuery(tran, System.Data.CommandType.Text, cmd.ToString(), parm.ToArray());
            }
            else
            {
                i = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, System.Data.CommandType.Text, cmd.ToString(), parm.ToArray());
            }
            // Success means at least one row was affected; a single-row insert gives 1.
            if (i > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        ///更新数据
        /// </summary>
        /// <param name="model">实体类</param>
        /// <param name="tran">事务类</param>
        /// <returns>布尔值</returns>
        public bool Update(PT_ChoiceQuestionOption_Model model, SqlTransaction tran)
        {
            // Only assigned columns go into the SET list. paqo_id is never set here because it is
            // the row key used in the WHERE clause.
            List<SqlParameter> parm = new List<SqlParameter>();

            StringBuilder cmd = new StringBuilder();
            cmd.Append(string.Format("Update {0} Set ", TableName));
            if (model.IsAssignment_paqo_cqid)
            {
                // Each clause ends in a comma, for example "paqo_option = @paqo_option,"; the last
                // comma is removed once all clauses are added.
                cmd.Append(string.Format("{0} = @{0},", PT_ChoiceQuestionOption_DAL.paqo_cqid));
                parm.Add(this.paqo_cqidParam(model.DBNull_paqo_cqid ? DBNull.Value : (object)model.paqo_cqid));
            }

            if (model.IsAssignment_paqo_option)
            {
                cmd.Append(string.Format("{0} = @{0},", PT_ChoiceQuestionOption_DAL.paqo_option));
                parm.Add(this.paqo_optionParam(model.DBNull_paqo_option ? DBNull.Value : (object)model.paqo_option));
            }

            if (model.IsAssignment_paqo_answer)
            {
                cmd.Append(string.Format("{0} = @{0},", PT_ChoiceQuestionOption_DAL.paqo_answer));
                parm.Add(this.paqo_answerParam(model.DBNull_paqo_answer ? DBNull.Value : (object)model.paqo_answer));
            }

            if (model.IsAssignment_paqo_sort)
            {
                cmd.Append(string.Format("{0} = @{0},", PT_ChoiceQuestionOption_DAL.paqo_sort));
                parm.Add(this.paqo_sortParam(model.DBNull_paqo_sort ? DBNull.Value : (object)model.paqo_sort));
            }

            if (model.IsAssignment_paqo_cdate)
            {
                cmd.Append(string.Format("{0} = @{0},", PT_ChoiceQuestionOption_DAL.paqo_cdate));
                parm.Add(this.paqo_cdateParam(model.DBNull_paqo_cdate ? DBNull.Value : (object)model.paqo_cdate));
            }

            if (model.IsAssignment_paqo_udate)
            {
                cmd.Append(string.Format("{0} = @{0},", PT_ChoiceQuestionOption_DAL.paqo_udate));
                parm.Add(this.paqo_udateParam(model.DBNull_paqo_udate ? DBNull.Value : (object)model.paqo_udate));
            }

            // The SET text is never empty at this point, since "Update ... Set " is always
            // appended first, so this always drops the final character before WHERE is added.
            cmd = cmd.Length > 0 ? cmd.Remove(cmd.Length - 1, 1) : cmd;
            cmd.Append(" Where paqo_id=@paqo_id  ");
            // The key comes straight from model.paqo_id whether or not its assignment flag is set,
            // so the model must carry the id of the row to change.
            parm.Add(this.paqo_idParam(model.paqo_id));
            int i = 0;
            if (tran != null)
            {
                i = SQLServerHelper.ExecuteNonQuery(tran, System.Data.CommandType.Text, cmd.ToString(), parm.ToArray());
            }
            else
            {
                // Returns true when one or more rows matched the key; a key with no matching row
                // gives 0 and so false.
                i = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, System.Data.CommandType.Text, cmd.ToString(), parm.ToArray());
            }
            if (i > 0)
            {
                return true;
            }
            return false;
        }

        #endregion

		#region 返回Datarow
		/// <summary>
		/// 指定PK查询数据
		/// </summary>
        /// <param name="key">参数的值</param>
        /// <param name="tran">事务对象</param>
		/// <returns>DataRow</returns>
        public DataRow GetModelData(Guid key, SqlTransaction tran)
		{
			// Selects every column listed by GetAllColumn for the single row whose primary key
			// equals the given Guid.
			StringBuilder strSql = new StringBuilder();
			strSql.Append("Select ");
            strSql.Append(this.GetAllColumn());
			strSql.Append(string.Format(" From {0} ", TableName));
            strSql.Append(string.Format(" Where {0}=@{0} ", PT_ChoiceQuestionOption_DAL.paqo_id));

            DataTable dt = null;
            if (tran == null)
            {
                dt = SQLServerHelper.DataTable(WebConnection.ConnectionString, System.Data.CommandType.Text, strSql.ToString(), this.paqo_idParam(key));
            }
            else
            {
                dt = SQLServerHelper.DataTable(tran, System.Data.CommandType.Text, strSql.ToString(), this.paqo_idParam(key));
            }
			// Returns the first row when a match exists and null when none does, so callers must
			// check for null before reading columns.
			if (dt.Rows.Count>0)
			{
				return dt.Rows[0];
			}
		    return null;
		}

        /// <summary>
        /// Get Columns Expression
        /// </summary>
        /// <returns>所有列的SQL表达式</returns>
        public string GetAllColumn()
        {
            // Fixed column list in table order, used as the SELECT list in GetModelData.
            return @"paqo_id, paqo_cqid, paqo_option, paqo_answer, paqo_index, paqo_sort, paqo_cdate, paqo_udate";
        }
		#endregion

        #region 分页

        #region 游标分页
        /// <summary>
        /// 结果集分页 
        /// </summary>
        /// <param name="execSql">可执行的Sql语句</param>
        /// <param name="pageindex">分页索引</param>
        /// <param name="pagesize">每页显示的行数</param>
        /// <param name="pageCount">总页数</param>
        /// <param name="recoredcount">总行数</param>
        /// <returns>DataTable</returns>
        public DataTable CursorPageingQuery(string execSql, int pageindex, int pagesize, out int pageCount, out int recoredcount)
        {
            // Always reads through the web connection string; no transaction can be passed to this
            // paging call.
            return CursorPageInfo(WebConnection.ConnectionString, execSql, pageindex, pagesize, out pageCount, out recoredcount);
        }
        #endregion

        /// <summary>
        /// 根据查询条件查询表
        /// </summary>
        /// <param name="Column">查询字段</param>
        /// <param name="From">查询表</param>
        /// <param name="Where">查询条件</param>
        /// <param name="Order">排序</param>
        /// <param name="param">sql参数</param>
        /// <returns>DataTable</returns>
        public DataTable Pageing(string Column, string From, string Where, string Order, SqlParameter[] param, int pageStart, int pageEnd, out int count)
        {
            // Runs the base-class count query first. When it finds no rows, the page query is
            // skipped and an empty DataTable with no columns is returned.
            count = RowNumberPageingCount(WebConnection.ConnectionString, Where, From, param);
            if (count == 0)
            {
                return new DataTable();
            }
            else
            {
                // pageStart and pageEnd are passed unchanged to the base class's row-number paging
                // together with the caller's column, table, filter and order text.
                return RowNumberPaging(WebConnection.ConnectionString, Column, From, Where, Order, param, pageStart, pageEnd);
            }
        }
        #endregion

        #region 辅助函数

        /// <summary>
        ///检查该条件数据是否存在
        /// </summary>
        /// <param name="where">查询的条件</param>
        /// <param name="param">sql参数</param>
        /// <returns>存在返回True</returns>
        public bool isExist(string where, params SqlParameter[] param)
        {
            // The outer SELECT yields a row only when the inner query finds one, so a non-null
            // scalar means a match. An empty where string drops the WHERE keyword and checks
            // whether the table has any row at all.
            string cmd = string.Format("Select 1 Where Exists (Select 1 From {0} {1} {2} )",
                TableName,
                where != string.Empty ? "WHERE" : string.Empty,
                where);
            object result = SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, System.Data.CommandType.Text, cmd, param);
            if (result != null)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 删除符合条件的数据
        /// </summary>
        /// <param name="where">where 条件</param>
        /// <param name="tran">事务对象</param>
        /// <param name="param">sql参数</param>
        /// <returns>受影响的行数</returns>
        public int DeleteWhere(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // The caller's where text is placed after "Where" as given, with its values passed in
            // param. An empty string leaves out WHERE, so the delete applies to every row of the
            // table.
            string cmd = string.Format("Delete From {0} {1} {2} ",
                TableName,
                where != string.Empty ? "Where" : string.Empty,
                where);
            int i = 0;
            if (tran != null)
            {
                i = SQLServerHelper.ExecuteNonQuery(tran, System.Data.CommandType.Text, cmd, param);
            }
            else
            {
                i = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, System.Data.CommandType.Text, cmd, param);
            }
            // Returns the raw affected-row count, so callers can tell how many options were
            // removed.
            return i;
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="where">要删除数据的条件</param>
        /// <param name="tran">事务对象</param>
        /// <param name="param">sql参数</param>
        /// <returns>布尔值</returns>
        public bool Delete(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // Same statement as DeleteWhere, reduced to true when at least one row was deleted.
            int i = DeleteWhere(where, tran, param);
            if (i > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 得到某列的标量
        /// </summary>
        /// <param name="column">列名</param>
        /// <param name="where">where 条件</param>
        /// <param name="tran">事务对象</param>
        /// <returns>执行结果</returns>
        public object GetScalar(string column, string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // column is inserted as SQL text, so it may be an expression such as an aggregate. The
            // helper's scalar result, taken from the first column of the first row, is returned as
            // is.
            string cmd = string.Format("Select {0} From {1} {2} {3} ",
                column,
                TableName,
                where != string.Empty ? "WHERE" : string.Empty,
                where);
            object o = null;
            if (tran != null)
            {
                o = SQLServerHelper.ExecuteScalar(tran, System.Data.CommandType.Text, cmd, param);
            }
            else
            {
                o = SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, System.Data.CommandType.Text, cmd, param);
            }
            return o;
        }

        /// <summary>
        /// Unlike the other helpers, the source table comes from the From argument, so this can
        /// query any table or join. WHERE and ORDER BY are added only when their arguments are not
        /// empty strings.
        /// </summary>
        public DataTable GetData(string Column, string From, string Where, string Order, SqlTransaction tran, params SqlParameter[] param)
        {
            string strSql = string.Format("Select {0} From {1} {2} {3} {4} {5}  ", Column, From,
                (Where != string.Empty) ? "WHERE " : string.Empty, Where,
                (Order != string.Empty) ? "ORDER BY " : string.Empty, Order);
            DataTable dt = null;
            if (tran != null)
            {
                dt = SQLServerHelper.DataTable(tran, System.Data.CommandType.Text, strSql, param);
            }
            else
            {
                dt = SQLServerHelper.DataTable(WebConnection.ConnectionString, System.Data.CommandType.Text, strSql, param);
            }
            return dt;
        }

        /// <summary>
        /// 获取问卷题目信息
        /// </summary>
        /// <param name="inlist"></param>
        /// <returns></returns>
        public DataTable GetQuestionaireOptions(string inlist)
        {
            List<SqlParameter> parm = new List<SqlParameter>();
            List<string> names = new List<string>();
            // Splits a comma-separated id list and turns each entry into its own parameter.
            // Whitespace and surrounding single quotes are stripped and entries that do not parse
            // as a Guid are skipped. For example, "'g1', x, g2" gives @cqid0 and @cqid1 for the
            // two valid Guids.
            foreach (string item in (inlist ?? string.Empty).Split(','))
            {
                Guid id;
                if (Guid.TryParse(item.Trim().Trim('\''), out id))
                {
                    // parm.Count is read before the add, so names run @cqid0, @cqid1, ... with no
                    // gaps even when entries are skipped.
                    string name = "@cqid" + parm.Count;
                    names.Add(name);
                    parm.Add(new SqlParameter(name, SqlDbType.UniqueIdentifier) { Value = id });
                }
            }
            // When no entry parses, the list becomes IN (NULL), which matches no row in SQL, so an
            // empty table is returned instead of a syntax error. The inner join keeps only options
            // whose question row exists, and options are ordered by paqo_sort, then paqo_index.
            string strSql = string.Format(@"SELECT paqo_id,paqo_answer, paqo_cqid, paqo_option, paqo_index, paqo_sort, paqo_cdate, paqo_udate
                            FROM PT_ChoiceQuestionOption INNER JOIN PT_ChoiceQuestion ON pcq_id = paqo_cqid
                            WHERE paqo_cqid in ({0})
                            ORDER BY paqo_sort,paqo_index", names.Count > 0 ? string.Join(",", names.ToArray()) : "NULL");
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql, parm.ToArray());
        }

        public DataTable GetQuestionaireOptions(Guid key)
        {
            // Returns every option of every question in one questionnaire, keeping only questions
            // with pcq_cancel=0, in paqo_sort then paqo_index order.
            string strSql = @"SELECT paqo_id,paqo_answer, paqo_cqid, paqo_option, paqo_index, paqo_sort, paqo_cdate, paqo_udate
                            FROM PT_ChoiceQuestionOption INNER JOIN PT_ChoiceQuestion ON pcq_id = paqo_cqid
                            WHERE pcq_cancel=0 AND pcq_qid=@pcq_qid  
                            ORDER BY paqo_sort,paqo_index";
            SqlParameter p = new SqlParameter("@pcq_qid", System.Data.SqlDbType.UniqueIdentifier);
            p.Value = key;
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql, p);
        }

        public DataTable GetOptionCancelQuestion(Guid qnkey)
        {
            // Both halves of the UNION ALL return the same three columns under the aliases oid,
            // cqid and sort, so their rows stack into one table. Each half joins its own link
            // table to the option and its question, then keeps only questions of the given
            // questionnaire; duplicates are kept.
            string strSql = @"
                SELECT pcc_oid as oid,pcc_cqid as cqid,pcc_sort as sort FROM 
                (dbo.PT_CancelChoiceQuestion INNER JOIN dbo.PT_ChoiceQuestionOption ON pcc_oid = paqo_id) 
	            INNER JOIN PT_ChoiceQuestion ON paqo_cqid = pcq_id
                WHERE pcq_qid=@qid
	            union all
	            SELECT pcf_oid as oid,pcf_cqid as cqid,pcf_sort as sort FROM 
                (dbo.PT_CancelFillingQuestion INNER JOIN dbo.PT_ChoiceQuestionOption ON pcf_oid = paqo_id) 
	            INNER JOIN PT_ChoiceQuestion ON paqo_cqid = pcq_id
                WHERE pcq_qid=@qid ";

            SqlParameter p = new SqlParameter("@qid", SqlDbType.UniqueIdentifier);
            p.Value = qnkey;
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql, p);
        }

        public DataTable GetExcelChoiceQuestionOption(Guid qid)
        {
            // Returns question id, option text and option id (as oid) for all options of a
            // questionnaire. Unlike the Guid overload of GetQuestionaireOptions, it applies no
            // pcq_cancel filter.
            string strSql = @"SELECT paqo_cqid,paqo_option,paqo_id as oid  FROM PT_ChoiceQuestionOption INNER JOIN PT_ChoiceQuestion ON pcq_id = paqo_cqid
                            WHERE pcq_qid=@pcq_qid 
                            ORDER BY paqo_sort,paqo_index";

            SqlParameter p = new SqlParameter("@pcq_qid", System.Data.SqlDbType.UniqueIdentifier);
            p.Value = qid;
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql, p);
        }

        /// <summary>
        /// 取选择题的正确答案键相的列表
        /// </summary>
        /// <param name="qid"></param>
        /// <returns></returns>
        public List<Guid> GetQuestionaireAnswerOptionKeys(Guid qid)
        {
            // Selects the ids of options flagged paqo_answer=1 across all questions of the given
            // questionnaire.
            string strSql = @"Select paqo_id From PT_ChoiceQuestionOption INNER JOIN PT_ChoiceQuestion ON pcq_id = paqo_cqid Where pcq_qid=@pcq_qid AND paqo_answer=1";
            SqlParameter p = new SqlParameter("@pcq_qid", System.Data.SqlDbType.UniqueIdentifier);
            p.Value = qid;
            DataTable dt = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql, p);

            List<Guid> result = new List<Guid>();
            foreach (DataRow dr in dt.Rows)
            {
                // Column 0 is paqo_id, a uniqueidentifier, so the cast to Guid holds for every
                // returned row; no rows give an empty list, never null.
                result.Add((Guid)dr[0]);
            }
            return result;
        }
        #endregion
    }
}
