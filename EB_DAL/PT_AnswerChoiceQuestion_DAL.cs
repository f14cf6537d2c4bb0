/*
 * Reads and writes rows of the PT_AnswerChoiceQuestion table, where each row stores one choice
 * answer within an answered questionnaire, by building SQL text and running it through
 * SQLServerHelper. Most methods accept an optional SqlTransaction: when one is given, the
 * statement runs on it; otherwise it runs on WebConnection.ConnectionString. Add and Update write
 * only the fields the model marks as assigned. The generic query and delete helpers insert
 * caller-supplied column, where and order fragments into the SQL text and pass values as separate
 * parameters. Paging is handed off to the inherited SqlPagingHandler members.
 */
namespace EB_DAL
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Collections.Generic;
	using System.Text;
	using TorleNo;
	using EldaTor;
	/// <summary>
	///
	///</summary>
	public class PT_AnswerChoiceQuestion_DAL:SqlPagingHandler
	{
		/// <summary>
		/// This is a static, writable field, so it is shared by every instance and read each time
		/// SQL is built. Queries that spell the table name out literally, such as RemoveAnswer and
		/// the join queries below, do not follow it.
		/// </summary>
		public static string TableName = "PT_AnswerChoiceQuestion";

		#region 构造形参列
		
		/// <summary>
		/// Each constant is both a column name and, with "@" in front, the parameter name that Add
		/// and Update place in their SQL. The Param factories below must keep using the same names.
		/// </summary>
		public const string acq_id="acq_id"; //主键
		public const string acq_index="acq_index"; //答案序列
		public const string acq_aqid="acq_aqid"; //问卷回复id
		public const string acq_correct="acq_correct"; //判断题答案
		public const string acq_cqoid="acq_cqoid"; //单选题答案
		public const string acq_cdate="acq_cdate"; //创建时间
		public const string acq_udate="acq_udate"; //更新时间
		#endregion
		
		#region Param
		/// <summary>
		/// Each factory sets the parameter's name, SQL type and SourceColumn. The value is typed as
		/// object so that callers can pass System.Convert.DBNull to store NULL.
		/// </summary>
		public SqlParameter acq_idParam(object value)
		{
			return new SqlParameter("@acq_id",SqlDbType.UniqueIdentifier){SourceColumn=acq_id,Value=value};
		}
		public SqlParameter acq_indexParam(object value)
		{
			return new SqlParameter("@acq_index",SqlDbType.Int){SourceColumn=acq_index,Value=value};
		}
		public SqlParameter acq_aqidParam(object value)
		{
			return new SqlParameter("@acq_aqid",SqlDbType.UniqueIdentifier){SourceColumn=acq_aqid,Value=value};
		}
		public SqlParameter acq_correctParam(object value)
		{
			return new SqlParameter("@acq_correct",SqlDbType.Bit){SourceColumn=acq_correct,Value=value};
		}
		public SqlParameter acq_cqoidParam(object value)
		{
			return new SqlParameter("@acq_cqoid",SqlDbType.UniqueIdentifier){SourceColumn=acq_cqoid,Value=value};
		}
		public SqlParameter acq_cdateParam(object value)
		{
			return new SqlParameter("@acq_cdate",SqlDbType.DateTime){SourceColumn=acq_cdate,Value=value};
		}
		public SqlParameter acq_udateParam(object value)
		{
			return new SqlParameter("@acq_udate",SqlDbType.DateTime){SourceColumn=acq_udate,Value=value};
		}
		#endregion
		#region "默认函数"
		
		/// <summary>
		/// 添加
		/// </summary>
		/// <param name="PT_AnswerChoiceQuestion_Model">Model</param>
		/// <returns></returns>
		public bool Add(PT_AnswerChoiceQuestion_Model model,SqlTransaction tran)
		{
			// Each assigned field adds its column and its matching parameter to these two lists.
			// The VALUES placeholders are later generated from the column list, so both lists
			// describe the same set of columns.
			List<SqlParameter> ls_sqlParams = new List<SqlParameter>();
			List<string>       ls_sqlColumn = new List<string>();
			
			// A field is written only when its IsAssignment flag is set, and its DBNull flag sends
			// NULL in place of the model value. acq_index has no branch here, so Add never writes
			// that column.
			if(model.IsAssignment_acq_id)
			{
				ls_sqlColumn.Add(acq_id);
				ls_sqlParams.Add(acq_idParam(model.DBNull_acq_id?System.Convert.DBNull:(object)model.acq_id));
			}
			if(model.IsAssignment_acq_aqid)
			{
				ls_sqlColumn.Add(acq_aqid);
				ls_sqlParams.Add(acq_aqidParam(model.DBNull_acq_aqid?System.Convert.DBNull:(object)model.acq_aqid));
			}
			if(model.IsAssignment_acq_correct)
			{
				ls_sqlColumn.Add(acq_correct);
				ls_sqlParams.Add(acq_correctParam(model.DBNull_acq_correct?System.Convert.DBNull:(object)model.acq_correct));
			}
			if(model.IsAssignment_acq_cqoid)
			{
				ls_sqlColumn.Add(acq_cqoid);
				ls_sqlParams.Add(acq_cqoidParam(model.DBNull_acq_cqoid?System.Convert.DBNull:(object)model.acq_cqoid));
			}
			if(model.IsAssignment_acq_cdate)
			{
				ls_sqlColumn.Add(acq_cdate);
				ls_sqlParams.Add(acq_cdateParam(model.DBNull_acq_cdate?System.Convert.DBNull:(object)model.acq_cdate));
			}
			if(model.IsAssignment_acq_udate)
			{
				ls_sqlColumn.Add(acq_udate);
				ls_sqlParams.Add(acq_udateParam(model.DBNull_acq_udate?System.Convert.DBNull:(object)model.acq_udate));
			}
			
			// Example: if only acq_id and acq_aqid are assigned, this builds "INSERT INTO
			// PT_AnswerChoiceQuestion(acq_id,acq_aqid) VALUES (@acq_id,@acq_aqid)".
			StringBuilder ls_Sql = new StringBuilder();
			ls_Sql.Append("INSERT INTO ");
			ls_Sql.Append(TableName);
			ls_Sql.Append('(');
			ls_Sql.Append(String.Join(",", ls_sqlColumn.ToArray()));
			ls_Sql.Append(") VALUES (");
			foreach (var item in ls_sqlColumn)
			{
				ls_Sql.Append('@');
				ls_Sql.Append(item);
				ls_Sql.Append(",");
			}
			// This drops the comma left after the last placeholder. It assumes that at least one
			// field was assigned.
			ls_Sql.Remove(ls_Sql.Length-1, 1);
			ls_Sql.Append(')');
			int? result = 0;
			// With a transaction, the insert joins that transaction's connection, so it commits or
			// rolls back together with the caller's other work.
			if (tran != null)
			{
				result = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, ls_Sql.ToString(), ls_sqlParams.ToArray());
			}
			else
			{
				result = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, ls_Sql.ToString(), ls_sqlParams.ToArray());
			}

			// The method returns true only when the database reports at least one affected row.
			if(result>0)
			{
				return true;
			}
			else
			{
				return false;
			}
			
		}
		
		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="PT_AnswerChoiceQuestion_Model">Model</param>
		/// <returns></returns>
		public bool Update(PT_AnswerChoiceQuestion_Model model,SqlTransaction tran)
		{
			List<SqlParameter> ls_sqlParams = new List<SqlParameter>();

			StringBuilder ls_Sql = new StringBuilder();
			
			// The SET list gets one "col = @col," entry for each assigned field. acq_id is left
			// out of the list because it selects the row to update, and acq_index is never
			// updated.
			ls_Sql.Append(string.Format("Update {0} Set ", TableName));

			if(model.IsAssignment_acq_aqid)
			{
				ls_Sql.Append(string.Format("{0} = @{0},",acq_aqid));
				ls_sqlParams.Add(acq_aqidParam(model.DBNull_acq_aqid ? System.Convert.DBNull :(object)model.acq_aqid));
			}
			if(model.IsAssignment_acq_correct)
			{
				ls_Sql.Append(string.Format("{0} = @{0},",acq_correct));
				ls_sqlParams.Add(acq_correctParam(model.DBNull_acq_correct ? System.Convert.DBNull :(object)model.acq_correct));
			}
			if(model.IsAssignment_acq_cqoid)
			{
				ls_Sql.Append(string.Format("{0} = @{0},",acq_cqoid));
				ls_sqlParams.Add(acq_cqoidParam(model.DBNull_acq_cqoid ? System.Convert.DBNull :(object)model.acq_cqoid));
			}
			if(model.IsAssignment_acq_cdate)
			{
				ls_Sql.Append(string.Format("{0} = @{0},",acq_cdate));
				ls_sqlParams.Add(acq_cdateParam(model.DBNull_acq_cdate ? System.Convert.DBNull :(object)model.acq_cdate));
			}
			if(model.IsAssignment_acq_udate)
			{
				ls_Sql.Append(string.Format("{0} = @{0},",acq_udate));
				ls_sqlParams.Add(acq_udateParam(model.DBNull_acq_udate ? System.Convert.DBNull :(object)model.acq_udate));
			}
			
			// The prefix is already in the builder, so the length is never zero at this point.
			// This removes the trailing comma, which is why at least one field must be assigned.
			// Example: with only acq_udate assigned, the SQL becomes "Update
			// PT_AnswerChoiceQuestion Set acq_udate = @acq_udate Where acq_id=@acq_id".
			ls_Sql = ls_Sql.Length > 0 ? ls_Sql.Remove(ls_Sql.Length - 1, 1) : ls_Sql;
			ls_Sql.Append(" Where acq_id=@acq_id  ");
			// The key is read from model.acq_id directly, without checking the DBNull or
			// IsAssignment flags.
			ls_sqlParams.Add(acq_idParam(model.acq_id));
			
			int? result=0;
		    if (tran != null)
		    {
		        result = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, ls_Sql.ToString(), ls_sqlParams.ToArray());
		    }
		    else
		    {
		        result = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, ls_Sql.ToString(), ls_sqlParams.ToArray());
		    }

			// The result is false when no row has the given acq_id, even though no error occurs.
			if(result>0)
			{
				return true;
			}
			else
			{
				return false;
			}
			
		}
		
		/// <summary>
		/// 获得数据
		/// </summary>
		/// <param name="key">key</param>
		/// <returns></returns>
		public DataRow GetModelData(Guid key,SqlTransaction tran)
		{
			// This selects every column for the single primary key value, in the order given by
			// GetAllColumn.
			StringBuilder ls_Sql=new StringBuilder();
			ls_Sql.Append("Select ");
			ls_Sql.Append(GetAllColumn());
			ls_Sql.Append(string.Format(" From {0} ",TableName));
			ls_Sql.Append(string.Format(" Where {0}=@{0} ",acq_id));
			SqlParameter[] ls_params = new SqlParameter[]{
						acq_idParam(key),
						};
			DataTable dt = null;
			if (tran == null)
			{
				dt = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, ls_Sql.ToString(), ls_params);
			}
			else
			{
				dt = SQLServerHelper.DataTable(tran, CommandType.Text, ls_Sql.ToString(), ls_params);
			}
	  		// The first row is returned, or null when the key is not found, so callers must check
	  		// for null.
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
		/// 获得表的所有字段
		/// </summary>
		/// <returns></returns>
		public string GetAllColumn()
		{
			// This fixed list must match the column constants above. GetModelData and GetAnswer
			// use it as their select list.
			return "acq_id, acq_index, acq_aqid, acq_correct, acq_cqoid, acq_cdate, acq_udate";
		}
		#endregion

		#region 自定义函数
		/// <summary>
		/// 查询分页，游标
		/// </summary>
		/// <param name="execSql">SQL语句</param>
		/// <param name="pageindex">当前页码</param>
		/// <param name="pagesize">每页记录数</param>
		/// <param name="pagecount">总页码</param>
		/// <param name="recoredcount">总记录数</param>
		/// <returns></returns>
		public DataTable CursorPageingQuery(string execSql, int pageindex, int pagesize, out int pageCount, out int recoredcount)
		{
			// The inherited tableName is set to this table first, and then CursorPageInfo fills
			// the page count and record count from the web connection string.
			base.tableName="PT_AnswerChoiceQuestion";
			return base.CursorPageInfo(WebConnection.ConnectionString, execSql, pageindex, pagesize, out pageCount, out recoredcount);
		}
		#endregion

		#region 拼接SQL 分页
		/// <summary>
		/// 拼接SQL 分页
		/// </summary>
		/// <param name="Column">需要返回的列</param>
		/// <param name="From">数据源(表名，多表联接 User inner join Role on r_id=u_id)</param>
		/// <param name="Where">查询条件(不带WHERE)</param>
		/// <param name="Order">排序方式(不带Order by)</param>
		/// <param name="param">参数</param>
		/// <param name="pageStart">起始行</param>
		/// <param name="pageEnd">结束行</param>
		/// <param name="count">总记录数</param>
		/// <returns></returns>
		public DataTable Pageing(string Column, string From, string Where, string Order, SqlParameter[] param, int pageStart, int pageEnd, out int count)
		{
			// The matching rows are counted first. When the count is zero, a new empty DataTable
			// with no columns is returned and the second query is skipped.
			count = base.RowNumberPageingCount(WebConnection.ConnectionString, Where, From, param);
			if (count == 0)
				return new System.Data.DataTable();
			return base.RowNumberPaging(WebConnection.ConnectionString, Column, From, Where, Order, param, pageStart, pageEnd);
		}
		#endregion
		
		#region 判断是否存在
		/// <summary>
		/// 判断是否存在
		/// W:@指定查询条件
		///   
		///   
		///   
		/// P: 动态参数SqlParameter类型
		/// </summary>
		/// <param name="where">不需要 WHERE</param>
		/// <returns></returns>
		public bool isExist(string where,params SqlParameter[] param)
		{
			// The WHERE keyword is added only when the condition differs from string.Empty. The
			// outer "Select 1 Where Exists" returns a single 1 or no row at all, and any non-null
			// scalar counts as a match. This check always uses the connection string and cannot
			// take a transaction.
			string ls_Sql = string.Format("Select 1 Where Exists (Select 1 From {0} {1} {2} )",TableName,where!=string.Empty?"WHERE":string.Empty,where);
			if(SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, ls_Sql, param) != null)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		#endregion

		#region 删除一条或多条数据
		/// <summary>
		/// 删除一条或多条数据
		/// W:@指定查询条件
		///   
		///   
		///   
		/// P: 动态参数SqlParameter类型
		/// </summary>
		/// <param name="where">不需要 WHERE</param>
		/// <returns></returns>
		public int DeleteWhere(string where,SqlTransaction tran,params SqlParameter[] param)
		{
			// When where equals string.Empty, no WHERE is emitted and every row in the table is
			// deleted. The result is the number of rows the database reports as affected.
			string ls_Sql = string.Format("Delete From {0} {1} {2} ",TableName,where!=string.Empty?"Where":string.Empty,where);
			int result = 0;
			if (tran != null)
			{
				result = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, ls_Sql, param);
			}
			else
			{
				result = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, ls_Sql, param);
			}
			return result;
		}
		
		/// <summary>
		/// 删除一条或多条数据
		/// W:@指定查询条件
		///   
		///   
		///   
		/// P: 动态参数SqlParameter类型
		/// </summary>
		/// <param name="where">不需要 WHERE</param>
		/// <returns></returns>
		public bool Delete(string where,SqlTransaction tran,params SqlParameter[] param)
		{
			// The result is true when at least one row was deleted. A condition that matches
			// nothing returns false without an error.
			if(DeleteWhere(where, tran, param)>0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		#endregion

		#region 查询单个列的值
		/// <summary>
		/// 查询单个列的值
		/// C: 单个列名称(例：acq_id, acq_id as other, ( SELECT * FROM FROM )) 
		/// W:@指定查询条件
		/// P: 动态参数SqlParameter类型
		/// </summary>
		/// <param name="column">列名称(支持列运算)</param>
		/// <param name="where">空或者为 WHERE *****</param>
		/// <returns></returns>
		public object GetScalar(string column, string where, SqlTransaction tran,params SqlParameter[] param)
		{
			// WHERE is added here whenever the condition is non-empty, so the where argument
			// should hold only the condition itself. The column text is inserted as written, so it
			// can be an expression or an alias.
			string ls_Sql = string.Format("Select {0} From {1} {2} {3} ", column, TableName, where!=string.Empty?"WHERE":string.Empty, where);
			object ls_ResultColumn = null;
			if (tran != null)
			{
				ls_ResultColumn = SQLServerHelper.ExecuteScalar(tran, CommandType.Text, ls_Sql, param);
			}
			else
			{
				ls_ResultColumn = SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, ls_Sql, param);
			}
			return ls_ResultColumn;
		}
		#endregion
		
		#region 查询多个列的值
		/// <summary>
		/// 查询多个列的值
		/// C:查询返回列
		/// F:数据源From
		/// W:Where 不带WHERE空
		/// O:Order By 不带ORDER BY空
		/// T:SQL事务
		/// P: 动态参数SqlParameter类型
		/// </summary>
		/// <param name="where">空或者为 WHERE *****</param>
		/// <returns></returns>
		public DataTable GetData(string Column,string From,string Where,string Order,SqlTransaction tran,params SqlParameter[] param)
		{
			// From is supplied by the caller rather than taken from TableName, so joins are
			// possible. Example:
			// ("acq_id","PT_AnswerChoiceQuestion","acq_aqid=@acq_aqid","acq_index") builds "Select
			// acq_id From PT_AnswerChoiceQuestion WHERE acq_aqid=@acq_aqid ORDER BY acq_index".
			string ls_Sql = string.Format("Select {0} From {1} {2} {3} {4} {5}  ",Column,From,Where!=string.Empty?"WHERE ":string.Empty,Where,Order!=string.Empty?"ORDER BY ":string.Empty,Order);
			DataTable ls_dt = null;
			if (tran != null)
			{
				ls_dt = SQLServerHelper.DataTable(tran, CommandType.Text, ls_Sql, param);
			}
			else
			{
				ls_dt = SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, ls_Sql, param);
			}
			return ls_dt;
		}
		#endregion
		public DataTable GetAnswer(Guid aqid)
		{
			// This returns every choice answer stored under one answered questionnaire (acq_aqid),
			// with all columns and in no set order, on the connection string.
			string strSql = string.Format("Select {0} From {1}  where acq_aqid=@acq_aqid", GetAllColumn(), TableName);
			SqlParameter parms = new SqlParameter("@acq_aqid", SqlDbType.UniqueIdentifier);
	        parms.Value = aqid;
	        return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql, new SqlParameter[] { parms });
		}
		public int RemoveAnswer(Guid aqid,SqlTransaction tran)
		{
			// All choice answers for one answered questionnaire are deleted in one statement, and
			// the affected count is returned.
			string sql = "Delete From PT_AnswerChoiceQuestion Where acq_aqid=@acq_aqid ";
			var param = new SqlParameter("@acq_aqid", SqlDbType.UniqueIdentifier);
            param.Value = aqid;
			// The transaction is passed straight to the transaction overload, with no fallback to
			// the connection string, so callers supply one.
			return SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, sql, new SqlParameter[] { param });
		}
		//定制回复
		public DataTable  GetDemoInfo(Guid qid)
        {
            //查询答案的类型
            string sql = @"select aq_id,paqo_cqid,paqo_option from ((PT_ProjectQuestionnaire inner join PT_AnswerQuestionnaire on pq_id = aq_pqid )
                        inner join PT_AnswerChoiceQuestion on acq_aqid=aq_id) 
                        inner join PT_ChoiceQuestionOption on acq_cqoid = paqo_id
                        where pq_id=@pq_id";
            // The joins go from a project questionnaire to its answered questionnaires, then to
            // their choice answers and the chosen options. Answers whose acq_cqoid matches no
            // option row are dropped by the inner join.
            var param = new SqlParameter("@pq_id", SqlDbType.UniqueIdentifier);
            param.Value = qid;
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sql, new SqlParameter[] { param }); 
        }

		public DataTable GetQuestionnaireAnswer(Guid aq_id)
		{
			// Only the chosen option ids are returned for one answered questionnaire. The join
			// keeps only answers whose acq_aqid exists in PT_AnswerQuestionnaire.
			string strSql = string.Format("Select acq_cqoid From PT_AnswerChoiceQuestion Inner Join PT_AnswerQuestionnaire On aq_id=acq_aqid Where aq_id=@aq_id  ", GetAllColumn());
			SqlParameter parms = new SqlParameter("@aq_id", SqlDbType.UniqueIdentifier);
			parms.Value = aq_id;
	        return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql, new SqlParameter[] { parms });
		}

		public DataTable GetQuestionnaireExcelAnswer(Guid pqid)
		{
			// Only answers from questionnaires where all three verify flags equal 1 are included,
			// sorted by the option's paqo_sort. The aliases cqid, oid, aqid and optionVal name the
			// result columns.
			string strSql = "Select paqo_cqid as cqid,acq_cqoid as oid,acq_aqid as aqid,paqo_option as optionVal From (PT_AnswerChoiceQuestion Inner Join PT_AnswerQuestionnaire On aq_id=acq_aqid) inner join PT_ChoiceQuestionOption  On acq_cqoid = paqo_id Where aq_pqid=@aq_pqid AND aq_investigatorsVerify =1 AND aq_qualityControlVerify=1 AND aq_leaderVerify=1  Order by paqo_sort";
			SqlParameter parms = new SqlParameter("@aq_pqid", SqlDbType.UniqueIdentifier);
			parms.Value = pqid;
	        return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql, new SqlParameter[] { parms });
		}
        //回复汇总
		public DataTable GetQuestionnaireExcelOutAnswer(string TableName, SqlTransaction tran)
		{
            // The TableName parameter hides the static field and names the table joined in place
            // of PT_AnswerQuestionnaire, so it must have an aq_id column. There is no filter, and
            // the aliases are the same as in GetQuestionnaireExcelAnswer.
            string strSql = string.Format("Select paqo_cqid as cqid,acq_cqoid as oid,acq_aqid as aqid,paqo_option as optionVal \r\n                    From (PT_AnswerChoiceQuestion Inner Join {0} On aq_id=acq_aqid) \r\n                    INNER JOIN PT_ChoiceQuestionOption On acq_cqoid = paqo_id ", TableName);
            return SQLServerHelper.DataTable(tran, CommandType.Text, strSql, new SqlParameter[] { });
		}

		public bool isExistAnswer(Guid key,SqlTransaction tran)
		{
			// The result is true when any stored choice answer points to an option belonging to
			// question key (paqo_cqid). The query runs on the given transaction.
			string sql = @"Select 1 Where Exists( 
                        Select 1 From PT_ChoiceQuestionOption
                        INNER JOIN
                        PT_AnswerChoiceQuestion ON paqo_id = acq_cqoid
                        Where paqo_cqid = @paqo_cqid
                        )";
            SqlParameter parms = new SqlParameter("@paqo_cqid", SqlDbType.UniqueIdentifier);
            parms.Value = key;
            if (SQLServerHelper.ExecuteScalar(tran, CommandType.Text, sql, new SqlParameter[] { parms }) != null)
            {
                return true;
            }
            else
            {
                return false;
            }
		}
	}
}
