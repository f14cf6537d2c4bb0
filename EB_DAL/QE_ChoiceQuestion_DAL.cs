/*
 * Reads and writes rows of the QE_ChoiceQuestion table, where each row is keyed by a Guid in
 * ecq_id and grouped under a Guid in ecq_qid. The column-name constants and the matching parameter
 * factories feed Add and Update. Those two methods build their SQL only from the fields the model
 * marks as assigned, and send DBNull for fields the model marks as null. The read and delete
 * methods append caller-written where and order fragments plus their parameters to fixed statement
 * skeletons. Most methods run on the given SqlTransaction when one is passed and otherwise on the
 * shared connection string, while paging goes through methods inherited from the base class.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;
using EldaTor;

namespace EB_DAL
{
	/// <summary>
	/// QE_ChoiceQuestion Manager is Auto Generation
	/// </summary>
	public class QE_ChoiceQuestion_DAL : TorleNo.SqlPagingHandler
	{		
		#region ColumnName identification definition
		/// <summary>
		/// Each constant is both the SQL column identifier and, with an @ prefix, the parameter
		/// name that Add and Update generate, so it must match the literal name in its factory
		/// below.
		/// </summary>
		public const string ecq_id="ecq_id";
		public const string ecq_qid="ecq_qid";
		public const string ecq_vertical="ecq_vertical";
		public const string ecq_index="ecq_index";
		public const string ecq_questionNo="ecq_questionNo";
		public const string ecq_type="ecq_type";
		public const string ecq_question="ecq_question";
		public const string ecq_tip="ecq_tip";
		public const string ecq_note="ecq_note";
		public const string ecq_sort="ecq_sort";
		public const string ecq_cdate="ecq_cdate";
		public const string ecq_udate="ecq_udate";
		#endregion
		#region SqlParameter Definition

		/// <summary>
		/// Each factory fixes the SQL type and sets SourceColumn to the matching constant, and it
		/// takes the value as object so callers can pass Convert.DBNull as easily as a real value.
		/// </summary>
		public SqlParameter ecq_idParam(object value)
		{
			return new SqlParameter("@ecq_id",SqlDbType.UniqueIdentifier){SourceColumn=ecq_id,Value=value};
		}
		public SqlParameter ecq_qidParam(object value)
		{
			return new SqlParameter("@ecq_qid",SqlDbType.UniqueIdentifier){SourceColumn=ecq_qid,Value=value};
		}
		public SqlParameter ecq_verticalParam(object value)
		{
			return new SqlParameter("@ecq_vertical",SqlDbType.Bit){SourceColumn=ecq_vertical,Value=value};
		}
		public SqlParameter ecq_indexParam(object value)
		{
			return new SqlParameter("@ecq_index",SqlDbType.Int){SourceColumn=ecq_index,Value=value};
		}
		public SqlParameter ecq_questionNoParam(object value)
		{
			return new SqlParameter("@ecq_questionNo",SqlDbType.NVarChar){SourceColumn=ecq_questionNo,Value=value};
		}
		public SqlParameter ecq_typeParam(object value)
		{
			return new SqlParameter("@ecq_type",SqlDbType.Int){SourceColumn=ecq_type,Value=value};
		}
		public SqlParameter ecq_questionParam(object value)
		{
			return new SqlParameter("@ecq_question",SqlDbType.NVarChar){SourceColumn=ecq_question,Value=value};
		}
		public SqlParameter ecq_tipParam(object value)
		{
			return new SqlParameter("@ecq_tip",SqlDbType.NVarChar){SourceColumn=ecq_tip,Value=value};
		}
		public SqlParameter ecq_noteParam(object value)
		{
			return new SqlParameter("@ecq_note",SqlDbType.NVarChar){SourceColumn=ecq_note,Value=value};
		}
		public SqlParameter ecq_sortParam(object value)
		{
			return new SqlParameter("@ecq_sort",SqlDbType.Int){SourceColumn=ecq_sort,Value=value};
		}
		public SqlParameter ecq_cdateParam(object value)
		{
			return new SqlParameter("@ecq_cdate",SqlDbType.DateTime){SourceColumn=ecq_cdate,Value=value};
		}
		public SqlParameter ecq_udateParam(object value)
		{
			return new SqlParameter("@ecq_udate",SqlDbType.DateTime){SourceColumn=ecq_udate,Value=value};
		}
		#endregion

		#region Add
		/// <summary>
		/// Add
		/// </summary>
		public Boolean Add(QE_ChoiceQuestion_Model model, SqlTransaction tran)
		{       
			// The two lists grow in step, so the column at position i always pairs with the
			// parameter at position i, and the VALUES placeholders below are built from the same
			// column list in the same order.
			List<SqlParameter> listSP = new List<SqlParameter>();
			List<string> listCloumnName = new List<string>();
			#region if
			// A column enters the INSERT only when its IsAssignment flag is set, and unassigned
			// columns are left out so the database supplies their value. When the DBNull flag is
			// set, Convert.DBNull is sent instead of the property, which writes an explicit NULL.
			if(model.IsAssignment_ecq_id)
			{
				listCloumnName.Add(ecq_id);
				listSP.Add(ecq_idParam(model.DBNull_ecq_id?System.Convert.DBNull:(object)model.ecq_id));
			}
			if(model.IsAssignment_ecq_qid)
			{
				listCloumnName.Add(ecq_qid);
				listSP.Add(ecq_qidParam(model.DBNull_ecq_qid?System.Convert.DBNull:(object)model.ecq_qid));
			}
			if(model.IsAssignment_ecq_vertical)
			{
				listCloumnName.Add(ecq_vertical);
				listSP.Add(ecq_verticalParam(model.DBNull_ecq_vertical?System.Convert.DBNull:(object)model.ecq_vertical));
			}
			if(model.IsAssignment_ecq_questionNo)
			{
				listCloumnName.Add(ecq_questionNo);
				listSP.Add(ecq_questionNoParam(model.DBNull_ecq_questionNo?System.Convert.DBNull:(object)model.ecq_questionNo));
			}
			if(model.IsAssignment_ecq_type)
			{
				listCloumnName.Add(ecq_type);
				listSP.Add(ecq_typeParam(model.DBNull_ecq_type?System.Convert.DBNull:(object)model.ecq_type));
			}
			if(model.IsAssignment_ecq_question)
			{
				listCloumnName.Add(ecq_question);
				listSP.Add(ecq_questionParam(model.DBNull_ecq_question?System.Convert.DBNull:(object)model.ecq_question));
			}
			if(model.IsAssignment_ecq_tip)
			{
				listCloumnName.Add(ecq_tip);
				listSP.Add(ecq_tipParam(model.DBNull_ecq_tip?System.Convert.DBNull:(object)model.ecq_tip));
			}
			if(model.IsAssignment_ecq_note)
			{
				listCloumnName.Add(ecq_note);
				listSP.Add(ecq_noteParam(model.DBNull_ecq_note?System.Convert.DBNull:(object)model.ecq_note));
			}
			if(model.IsAssignment_ecq_sort)
			{
				listCloumnName.Add(ecq_sort);
				listSP.Add(ecq_sortParam(model.DBNull_ecq_sort?System.Convert.DBNull:(object)model.ecq_sort));
			}
			if(model.IsAssignment_ecq_cdate)
			{
				listCloumnName.Add(ecq_cdate);
				listSP.Add(ecq_cdateParam(model.DBNull_ecq_cdate?System.Convert.DBNull:(object)model.ecq_cdate));
			}
			if(model.IsAssignment_ecq_udate)
			{
				listCloumnName.Add(ecq_udate);
				listSP.Add(ecq_udateParam(model.DBNull_ecq_udate?System.Convert.DBNull:(object)model.ecq_udate));
			}
			#endregion
			// For example, if only ecq_id and ecq_question are assigned, the statement becomes
			// INSERT INTO QE_ChoiceQuestion(ecq_id,ecq_question) VALUES (@ecq_id,@ecq_question,),
			// and the next lines trim it.
			StringBuilder sbIds = new StringBuilder();
			sbIds.Append("INSERT INTO ");
			sbIds.Append(TableName);
			sbIds.Append("(");
			sbIds.Append(string.Join(",",listCloumnName.ToArray()));
			sbIds.Append(") VALUES (");
			foreach(string s in listCloumnName)
			{
				sbIds.Append("@");
				sbIds.Append(s);
				sbIds.Append(",");
			}
			// This drops the comma that follows the last placeholder so that the closing
			// parenthesis ends the list cleanly.
			sbIds.Remove(sbIds.Length-1,1);
			sbIds.Append(")");

			int resultInt = 0;
			// A non-null transaction makes the insert part of the caller's unit of work; otherwise
			// the insert runs on its own through the shared connection string.
			if(tran!=null)
			{
				resultInt=TorleNo.SQLServerHelper.ExecuteNonQuery(tran,CommandType.Text, sbIds.ToString (), listSP.ToArray ());
			}
			else
			{
				resultInt=TorleNo.SQLServerHelper.ExecuteNonQuery(TorleNo.WebConnection.ConnectionString,CommandType.Text, sbIds.ToString (), listSP.ToArray ());
			}
            // The insert counts as a success when the helper reports at least one affected row.
            if (resultInt > 0)
            {
                return true;
            }
            return false;
		}
		#endregion

		#region Update

		/// <summary>
		/// Update 
		/// </summary>
		public Boolean Update(QE_ChoiceQuestion_Model model,SqlTransaction tran)
		{
             // ecq_id is never placed in the SET list; it is used only in the WHERE clause and is
             // sent from model.ecq_id whatever its assignment or DBNull flags say.
             List<SqlParameter> listSP = new List<SqlParameter>();
			StringBuilder strSql= new StringBuilder();
			strSql.Append(string.Format("Update {0} Set ", TableName));
			#region if
			// Assigned fields follow the same rules as in Add, and each one appends "column =
			// @column," so unassigned columns keep their stored values.
			if(model.IsAssignment_ecq_qid)
			{
				strSql.Append(string.Format("{0} = @{0},",ecq_qid));
				listSP.Add(ecq_qidParam(model.DBNull_ecq_qid?System.Convert.DBNull:(object)model.ecq_qid));
			}
			if(model.IsAssignment_ecq_vertical)
			{
				strSql.Append(string.Format("{0} = @{0},",ecq_vertical));
				listSP.Add(ecq_verticalParam(model.DBNull_ecq_vertical?System.Convert.DBNull:(object)model.ecq_vertical));
			}
			if(model.IsAssignment_ecq_questionNo)
			{
				strSql.Append(string.Format("{0} = @{0},",ecq_questionNo));
				listSP.Add(ecq_questionNoParam(model.DBNull_ecq_questionNo?System.Convert.DBNull:(object)model.ecq_questionNo));
			}
			if(model.IsAssignment_ecq_type)
			{
				strSql.Append(string.Format("{0} = @{0},",ecq_type));
				listSP.Add(ecq_typeParam(model.DBNull_ecq_type?System.Convert.DBNull:(object)model.ecq_type));
			}
			if(model.IsAssignment_ecq_question)
			{
				strSql.Append(string.Format("{0} = @{0},",ecq_question));
				listSP.Add(ecq_questionParam(model.DBNull_ecq_question?System.Convert.DBNull:(object)model.ecq_question));
			}
			if(model.IsAssignment_ecq_tip)
			{
				strSql.Append(string.Format("{0} = @{0},",ecq_tip));
				listSP.Add(ecq_tipParam(model.DBNull_ecq_tip?System.Convert.DBNull:(object)model.ecq_tip));
			}
			if(model.IsAssignment_ecq_note)
			{
				strSql.Append(string.Format("{0} = @{0},",ecq_note));
				listSP.Add(ecq_noteParam(model.DBNull_ecq_note?System.Convert.DBNull:(object)model.ecq_note));
			}
			if(model.IsAssignment_ecq_sort)
			{
				strSql.Append(string.Format("{0} = @{0},",ecq_sort));
				listSP.Add(ecq_sortParam(model.DBNull_ecq_sort?System.Convert.DBNull:(object)model.ecq_sort));
			}
			if(model.IsAssignment_ecq_cdate)
			{
				strSql.Append(string.Format("{0} = @{0},",ecq_cdate));
				listSP.Add(ecq_cdateParam(model.DBNull_ecq_cdate?System.Convert.DBNull:(object)model.ecq_cdate));
			}
			if(model.IsAssignment_ecq_udate)
			{
				strSql.Append(string.Format("{0} = @{0},",ecq_udate));
				listSP.Add(ecq_udateParam(model.DBNull_ecq_udate?System.Convert.DBNull:(object)model.ecq_udate));
			}
			#endregion
            // This removes the trailing comma of the last SET pair. For example, with only ecq_tip
            // assigned, the result is "Update QE_ChoiceQuestion Set ecq_tip = @ecq_tip Where
            // ecq_id=@ecq_id".
            strSql = strSql.Length > 0 ? strSql.Remove(strSql.Length - 1, 1) : strSql;
			strSql.Append(" Where ecq_id=@ecq_id  ");
            listSP.Add(ecq_idParam(model.ecq_id));

			int resultInt = 0;
			if(tran!=null)
			{
				resultInt=TorleNo.SQLServerHelper.ExecuteNonQuery(tran,CommandType.Text, strSql.ToString (), listSP.ToArray ());
			}
			else
			{
				resultInt=TorleNo.SQLServerHelper.ExecuteNonQuery(TorleNo.WebConnection.ConnectionString,CommandType.Text, strSql.ToString (), listSP.ToArray ());
			}
			// The method returns false when no row carries the given ecq_id, because the helper
			// then reports zero affected rows.
			if (resultInt >0)
			{
				return true;
			}
			return false;
		}
		#endregion

		#region GetModelData
		/// <summary>
		/// Get Model Object
		/// </summary>
		public DataRow GetModelData(Guid key,SqlTransaction tran)
		{
			// Builds a SELECT of every column in GetAllColumn's order for a single ecq_id, so
			// callers can read fields by name from the returned row.
			StringBuilder strIdsSql = new StringBuilder();
			strIdsSql.Append("Select ");
			strIdsSql.Append(GetAllColumn());
			strIdsSql.Append(string.Format(" From {0} ",TableName));
			strIdsSql.Append(string.Format(" Where {0}=@{0} ",ecq_id));
			DataTable resultdt = null;
			if(tran==null)
			{
				resultdt = TorleNo.SQLServerHelper.DataTable(TorleNo.WebConnection.ConnectionString,CommandType.Text, strIdsSql.ToString(), new SqlParameter[]{ecq_idParam(key)});
			}
			else
			{
				resultdt = TorleNo.SQLServerHelper.DataTable(tran,CommandType.Text, strIdsSql.ToString(), new SqlParameter[]{ecq_idParam(key)});
			}
			// The method returns only the first row, or null when the key matches nothing, so
			// callers must check for null before reading columns.
			if(resultdt.Rows.Count>0)
			{
				return resultdt.Rows[0];
			}
			return null;
		}
		#endregion

		#region GetAllColumn
		/// <summary>
		/// Get All Column Name
		/// </summary>
		public string GetAllColumn()
		{
			// This fixed list is the column order used by GetModelData and
			// GetQuestionaireChoiceQuestion, and it includes ecq_index.
			return "ecq_id, ecq_qid, ecq_vertical, ecq_index, ecq_questionNo, ecq_type, ecq_question, ecq_tip, ecq_note, ecq_sort, ecq_cdate, ecq_udate";
		}
		#endregion

		#region Paging
		/// <summary>
		///  CursorPageingQuery 
		/// </summary>
		public DataTable CursorPageingQuery(string execSql, int pageindex, int pagesize, out int pageCount, out int recoredcount)
		{
			// Hands the caller's full SQL and the page settings to the inherited CursorPageInfo on
			// the shared connection. Both out values come back from that call, and no transaction
			// can be used here.
			return this.CursorPageInfo(TorleNo.WebConnection.ConnectionString,execSql, pageindex, pagesize,out pageCount,out recoredcount);
		}
		/// <summary>
		/// rownumber Page
		/// </summary>
		public DataTable Pageing(string Column,string From, string Where, string Order, SqlParameter[] param, int pageStart, int pageEnd,out int count)
		{
			// Counts matching rows first; a count of zero returns a new DataTable with no columns
			// and skips the page query. Otherwise pageStart and pageEnd pass through unchanged to
			// the inherited RowNumberPaging.
			count = RowNumberPageingCount(TorleNo.WebConnection.ConnectionString, Where, From, param);
			if (count == 0)
			{
				return new DataTable();
			}
			return RowNumberPaging(TorleNo.WebConnection.ConnectionString,Column, From, Where, Order, param, pageStart, pageEnd);
		}
		#endregion

		#region isExist
        public bool isExist(string where, params SqlParameter[] param)
		{
            // The WHERE keyword is added only for a non-empty fragment. The outer SELECT 1 yields
            // a row only when the inner query finds one, and the method treats any non-null scalar
            // as a match.
            string strSql = string.Format("Select 1 Where Exists (Select 1 From {0} {1} {2} )", TableName, where != string.Empty ? "WHERE" : string.Empty, where);
            object resultObj = TorleNo.SQLServerHelper.ExecuteScalar(TorleNo.WebConnection.ConnectionString, CommandType.Text, strSql, param);
			if (resultObj != null)
			{
				return true;
			}
			return false;
		}
		#endregion

		#region Delete
		/// <summary>
		///delete
		/// </summary>
		public int DeleteWhere(string where, SqlTransaction tran,params SqlParameter[] param)
		{
			string delIdsSql;
			// With an empty where string the statement has no filter and deletes every row of the
			// table. The return value is the affected count reported by the helper.
			delIdsSql = string.Format("Delete From {0} {1} {2} ",TableName, where != string.Empty ? "Where" : string.Empty, where);
			int resultint = 0;
			if(tran!=null)
			{
				resultint=TorleNo.SQLServerHelper.ExecuteNonQuery(tran,CommandType.Text,delIdsSql,param);
			}
			else
			{
				resultint=TorleNo.SQLServerHelper.ExecuteNonQuery(TorleNo.WebConnection.ConnectionString,CommandType.Text,delIdsSql,param);
			}
            return resultint;
		}

        public bool Delete(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            // Wraps DeleteWhere and turns its count into a flag that is true when at least one row
            // was removed.
            if (DeleteWhere(where, tran, param) > 0)
            {
                return true;
            }
            return false;
        }
		#endregion

		#region GetScalar
		/// <summary>
		/// Get Scalar 
		/// </summary>
		public object GetScalar(string column, string where, SqlTransaction tran,params SqlParameter[] param)
		{
			// The column text is inserted as raw SQL, so an expression such as max(ecq_sort)
			// works. The result is returned unconverted, and the caller must cast it.
			string strScalarSql = string.Format("Select {0} From {1} {2} {3} ", column, TableName, where != string.Empty ? "WHERE" : string.Empty, where);
			object result = null;
			if(tran!=null)
			{
				result =TorleNo.SQLServerHelper.ExecuteScalar(tran,CommandType.Text,strScalarSql,param);
			}
			else
			{
				result =TorleNo.SQLServerHelper.ExecuteScalar(TorleNo.WebConnection.ConnectionString,CommandType.Text,strScalarSql,param);
			}
			return result;
		}
		#endregion

		#region GetData
        public DataTable GetData(string Column, string From, string Where, string Order, SqlTransaction tran, params SqlParameter[] param)
        {
            // Unlike the other queries, From is supplied by the caller rather than taken from
            // TableName, and WHERE and ORDER BY are added only when their fragments are non-empty.
            // For example, Where "ecq_qid=@q" with Order "ecq_sort" yields "... WHERE  ecq_qid=@q
            // ORDER BY  ecq_sort".
            string execSql = string.Format("Select {0} From {1} {2} {3} {4} {5}  ", Column, From, Where != string.Empty ? "WHERE " : string.Empty, Where, Order != string.Empty ? "ORDER BY " : string.Empty, Order);
            DataTable dt = null;
            if (tran != null)
            {
                dt = TorleNo.SQLServerHelper.DataTable(tran, CommandType.Text, execSql, param);
            }
            else
            {
                dt = TorleNo.SQLServerHelper.DataTable(TorleNo.WebConnection.ConnectionString, CommandType.Text, execSql, param);
            }
            return dt;
        }
		#endregion
		#region
		/// <summary>
		/// Removes every choice question that belongs to one ecq_qid and returns the affected
		/// count. It always calls the transaction overload, with no connection-string branch, and
		/// it names the table literally rather than through TableName.
		/// </summary>
		public int RemoveChoiceQuestion (Guid qid,SqlTransaction tran)
		{
			string execSql="Delete From QE_ChoiceQuestion where ecq_qid=@ecq_qid";
			SqlParameter sp=new SqlParameter("@ecq_qid",System.Data.SqlDbType.UniqueIdentifier);
			sp.Value=qid;
			return TorleNo.SQLServerHelper.ExecuteNonQuery(tran,CommandType.Text,execSql,new SqlParameter[]{sp});
		}
		/// <summary>
		/// Returns all rows and columns for one ecq_qid. The variable named where holds the
		/// complete SELECT statement, and like RemoveChoiceQuestion it always runs on the passed
		/// transaction.
		/// </summary>
		public DataTable GetQuestionaireChoiceQuestion(Guid qid,SqlTransaction tran)
		{
			string where=string.Format("Select {0} From QE_ChoiceQuestion Where ecq_qid=@ecq_qid ",GetAllColumn());
			SqlParameter sp=new SqlParameter("@ecq_qid",System.Data.SqlDbType.UniqueIdentifier);
			sp.Value=qid;
			return TorleNo.SQLServerHelper.DataTable(tran,CommandType.Text,where,new SqlParameter[]{sp});
		}
		#endregion
		/// <summary>
		/// This public static field is read by every statement builder above, so assigning it at
		/// runtime redirects all of them to another table, except the two methods that name the
		/// table literally.
		/// </summary>
		public static string TableName = "QE_ChoiceQuestion";
	}
}
