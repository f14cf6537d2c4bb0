/*
 * Wraps the data-access object for answered questionnaires (aq_ rows). It forwards paging, add,
 * update, delete, existence and query calls and turns result rows into models. Its main method
 * saves one questionnaire answer together with its choice answers. It opens its own connection and
 * RepeatableRead transaction, inserts the questionnaire row first, then inserts each choice row
 * through PT_AnswerChoiceQuestion_BLL on the same transaction, and commits only when every insert
 * succeeds. The multi-key Delete likewise opens its own transaction, while the other write methods
 * accept a caller's transaction or null.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using EB_DAL;
using TorleNo;
using EldaTor;
using System.Data;
using System.Data.SqlClient;

namespace EB_BLL
{
	/// <summary>
	/// PT_AnswerQuestionnaire_BLL
	/// </summary>
	public class PT_AnswerQuestionnaire_BLL
	{
		/// <summary>
		/// Sole data-access object of this class, created with the instance and shared by all its
		/// methods.
		/// </summary>
		private readonly PT_AnswerQuestionnaire_DAL service = new PT_AnswerQuestionnaire_DAL();
		
		/// <summary>
		/// 获取分页数据表
		/// </summary>
		/// <param name="column">查询列</param>
		/// <param name="from">表名</param>
		/// <param name="where">查询条件：不带"where"必须加上 1=1 and+条件</param>
		/// <param name="order">排序: 如 "id desc"</param>
		/// <param name="param">参数化;没有用null</param>
		/// <param name="pageStart">开始页</param>
		/// <param name="pageEnd">结束页</param>
		/// <returns></returns>
		public DataTable Pageing(string column, string from, string where, string order, SqlParameter[] param, int pageStart, int pageEnd, out int count)
		{
            return service.Pageing(column, from, where, order, param, pageStart, pageEnd, out count);
		}
		
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(PT_AnswerQuestionnaire_Model model)
		{
            // Null means no caller transaction; the next overload passes one through and is the
            // one used when saving with a choice-answer list.
            return service.Add(model, null);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(PT_AnswerQuestionnaire_Model model, SqlTransaction tran)
        {
            return service.Add(model,tran);
        }
		
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(PT_AnswerQuestionnaire_Model model)
		{
			return service.Update(model, null);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PT_AnswerQuestionnaire_Model model, SqlTransaction tran)
        {
            return service.Update(model, tran);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(params string[] keys)
        {
            // Branches on key count. Exactly one key is deleted outside any transaction, and
            // true/false becomes 1/0. Several keys share a transaction below. No keys return 0 at
            // the end.
            if (keys.Length == 1)
            {
                if (Delete(new Guid(keys[0])))
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            else if (keys.Length > 1)
            {
                using (SqlConnection conn = new SqlConnection(WebConnection.ConnectionString))
                {
                    conn.Open();
                    // Default isolation here, unlike the RepeatableRead used when saving answers.
                    // Commit runs whatever the individual results, so for keys {a, b} where only a
                    // is deleted, the call returns 1 and a's deletion stays. A malformed key makes
                    // new Guid throw before Commit, leaving the work uncommitted.
                    SqlTransaction tran = conn.BeginTransaction();
                    int count = 0;
                    foreach (string key in keys)
                    {
                        if (Delete(new Guid(key), tran))
                        {
                            count = count + 1;
                        }
                    }
                    tran.Commit();
                    return count;
                }
            }
            return 0;
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(Guid key, SqlTransaction tran)
        {
            // Filter text is "aq_id=@aq_id"; the key value goes in through the parameter built by
            // the data layer.
            return service.Delete(string.Format("{0}=@{0}", "aq_id"), tran,service.aq_idParam(key));
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(Guid key)
        {
            return Delete(key, null);
        }
		
		/// <summary>
		/// 是否已经存在(返回true 是没有重复,返回false 是有重复)
		/// </summary>
		/// <param name="columnName">列名称</param>
		/// <param name="value">列的值</param>
		public bool isExist(string columnName, object value)
        {
            // The column name is formatted into the filter, so it is limited to an identifier
            // shape: first a letter or underscore, then letters, digits or underscores. An empty
            // name or one like "aq_id;x" returns false with no query, the same value callers may
            // get from the data layer.
            if (string.IsNullOrEmpty(columnName) || !Regex.IsMatch(columnName, "^[A-Za-z_][A-Za-z0-9_]*$"))
            {
                return false;
            }
			return service.isExist(string.Format("{0} = @{0}", columnName), new SqlParameter(columnName, value));
		}
		
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PT_AnswerQuestionnaire_Model GetModel(Guid key)
        {
            // Returns null when no row comes back, because DataRowToModel maps a null row to null.
            return DataRowToModel(service.GetModelData(key, null));
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PT_AnswerQuestionnaire_Model GetModel(Guid key, SqlTransaction tran)
        {
            return DataRowToModel(service.GetModelData(key, tran));
        }
		
		/// <summary>
		/// 得到一个对象实体ByDataRow
		/// </summary>
		public PT_AnswerQuestionnaire_Model DataRowToModel(DataRow row)
		{
            // Nullable columns are handled one by one. A value is converted and stored, while a
            // DBNull leaves the property at its default and sets the DBNull_ flag. That flag is
            // how callers distinguish a stored null from, say, an aq_correct of 0.
            if (row != null)
            {
                PT_AnswerQuestionnaire_Model model = new PT_AnswerQuestionnaire_Model();
                if (row["aq_id"] != System.Convert.DBNull)
                {
                    model.aq_id = new Guid(row["aq_id"].ToString());
                }
                else
                {
                    model.DBNull_aq_id = true;
                }
                if (row["aq_uid"] != System.Convert.DBNull)
                {
                    model.aq_uid = new Guid(row["aq_uid"].ToString());
                }
                else
                {
                    model.DBNull_aq_uid = true;
                }
                if (row["aq_pqid"] != System.Convert.DBNull)
                {
                    model.aq_pqid = new Guid(row["aq_pqid"].ToString());
                }
                else
                {
                    model.DBNull_aq_pqid = true;
                }
                if (row["aq_index"] != System.Convert.DBNull)
                {
                    model.aq_index = int.Parse(row["aq_index"].ToString());
                }
                else
                {
                    model.DBNull_aq_index = true;
                }
                if (row["aq_answerStart"] != System.Convert.DBNull)
                {
                    // Dates go through their default ToString text and back via DateTime.Parse.
                    // That text has no fractional seconds, so 10:15:30.250 is read as 10:15:30.
                    model.aq_answerStart = DateTime.Parse(row["aq_answerStart"].ToString());
                }
                else
                {
                    model.DBNull_aq_answerStart = true;
                }
                if (row["aq_answerEnd"] != System.Convert.DBNull)
                {
                    model.aq_answerEnd = DateTime.Parse(row["aq_answerEnd"].ToString());
                }
                else
                {
                    model.DBNull_aq_answerEnd = true;
                }
                if (row["aq_correct"] != System.Convert.DBNull)
                {
                    model.aq_correct = int.Parse(row["aq_correct"].ToString());
                }
                else
                {
                    model.DBNull_aq_correct = true;
                }
                if (row["aq_error"] != System.Convert.DBNull)
                {
                    model.aq_error = int.Parse(row["aq_error"].ToString());
                }
                else
                {
                    model.DBNull_aq_error = true;
                }
                if (row["aq_cdate"] != System.Convert.DBNull)
                {
                    model.aq_cdate = DateTime.Parse(row["aq_cdate"].ToString());
                }
                else
                {
                    model.DBNull_aq_cdate = true;
                }
                if (row["aq_udate"] != System.Convert.DBNull)
                {
                    model.aq_udate = DateTime.Parse(row["aq_udate"].ToString());
                }
                else
                {
                    model.DBNull_aq_udate = true;
                }
                return model;
            }
            return null;
		}

        public List<PT_AnswerQuestionnaire_Model> DataTableToList(DataTable dt)
        {
            List<PT_AnswerQuestionnaire_Model> modelList = new List<PT_AnswerQuestionnaire_Model>();
            // An empty table gives an empty list rather than null.
            if (dt.Rows.Count == 0)
            {
                return modelList;
            }

            foreach (DataRow dataRow in dt.Rows)
            {
                modelList.Add(DataRowToModel(dataRow));
            }
            return modelList;
        }
		
        /// <summary>
        /// 问卷答题
        /// </summary>
        /// <param name="aqModel"></param>
        /// <param name="choiceAnswerList"></param>
        /// <returns></returns>
        public string Add(PT_AnswerQuestionnaire_Model aqModel, List<PT_AnswerChoiceQuestion_Model> choiceAnswerList)
        {
            // The connection and transaction belong to this method alone, so a caller's
            // transaction cannot include this save.
            using (SqlConnection conn = new SqlConnection(WebConnection.ConnectionString))
            {
                conn.Open();
                // RepeatableRead keeps rows read inside the transaction locked until it commits or
                // rolls back.
                SqlTransaction tran = conn.BeginTransaction(IsolationLevel.RepeatableRead);
                // The questionnaire row goes in first; if it fails, nothing else is tried. Its
                // failure message ends with a full-width exclamation mark, unlike the one returned
                // when a choice row fails, so callers can tell the two cases apart.
                if (Add(aqModel, tran))
                {
                    PT_AnswerChoiceQuestion_BLL choiceAnswerBLL = new PT_AnswerChoiceQuestion_BLL();
                    // An empty list commits just the questionnaire row. A null list throws
                    // NullReferenceException after that insert, so nothing is committed.
                    foreach (PT_AnswerChoiceQuestion_Model choiceModel in choiceAnswerList)
                    {
                        if (!choiceAnswerBLL.Add(choiceModel, tran))
                        {
                            // The first failing choice row rolls back everything, including the
                            // questionnaire row and the choice rows already added; later items are
                            // not attempted.
                            tran.Rollback();
                            return "保存失败";
                        }
                    }
                    tran.Commit();
                    // An empty string signals success; any non-empty value is an error message.
                    return string.Empty;
                }
                else
                {
                    tran.Rollback();
                    return "保存失败！";
                }
            }
        }

        public DataTable GetAnswerQuestionnaire(Guid pqid)
        {
            // These remaining methods return the data layer's results directly, with no further
            // checks or conversion here.
            return service.GetAnswerQuestionnaire(pqid);
        }

        public DataTable GetExcelAnswerQuestionnaire(Guid pqid)
        {
            return service.GetExcelAnswerQuestionnaire(pqid);
        }

        public bool isExistQuestionnaireSample(Guid qsiid)
        {
            return service.isExistQuestionnaireSample(qsiid);
        }

        public bool isAllowBookingEquipment(Guid eid, Guid userID)
        {
            return service.isAllowBookingEquipment(eid, userID);
        }
	}
}
