/*
 * Maps choice-question rows of a project questionnaire to PT_ChoiceQuestion_Model objects and
 * wraps PT_ChoiceQuestion_DAL, adding transactional operations on top. Add, Update, Delete and
 * GetModel each come in a pair: one passes a null transaction and the other passes the caller's
 * SqlTransaction to the DAL. Reads return a DataRow or DataTable, which DataRowToModel and
 * DataTableToList turn into models. The copy methods build a new question from a template
 * QE_ChoiceQuestion_Model, insert it, then load the template's options and insert project copies
 * through PT_ChoiceQuestionOption_BLL, all on the caller's transaction, leaving commit or rollback
 * to the caller. DeleteQuestion and AddQuestion open their own connection and transaction instead.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using EvmeTix;
using TorleNo;
using EB_DAL;
using EldaTor;

namespace EB_BLL
{
	/// <summary>
	/// 调查项目问卷选择题数据访问类
	/// </summary>
	public class PT_ChoiceQuestion_BLL
	{
		/// <summary>
		/// Created with each BLL instance and used by every method here for choice-question data
		/// access; the class keeps no other state.
		/// </summary>
		PT_ChoiceQuestion_DAL service = new PT_ChoiceQuestion_DAL();
		#region 公共方法
		/// <summary>
		/// 获取分页数据表
		/// </summary>
		public DataTable Pageing(string column, string from, string where, string order, SqlParameter[] param, int pageStart, int pageEnd, out int count)
		{
			return service.Pageing(column, from, where, order, param, pageStart, pageEnd, out count);
		}

		/// <summary>
		/// 添加项目选择题
		/// </summary>
		/// <param name="model">选择题实体类</param>
		/// <return>是否添加成功</return>
		public bool Add(PT_ChoiceQuestion_Model model)
		{
			return service.Add(model, null);
		}

		/// <summary>
		/// 添加项目选择题
		/// </summary>
		/// <param name="model">选择题实体类</param>
		/// <returns>是否添加成功</returns>
		public bool Add(PT_ChoiceQuestion_Model model,SqlTransaction tran)
		{
			return service.Add(model, tran);
		}

		/// <summary>
		/// 修改项目选择题
		/// </summary>
		/// <param name="model">选择题实体类</param>
		/// <returns>是否修改成功</returns>
		public bool Update(PT_ChoiceQuestion_Model model)
		{
			return service.Update(model, null);
		}

		/// <summary>
		/// 修改项目选择题
		/// </summary>
		/// <param name="model">选择题实体类</param>
		/// <returns>是否修改成功</returns>
		public bool Update(PT_ChoiceQuestion_Model model, SqlTransaction tran)
		{
			return service.Update(model, tran);
		}

		/// <summary>
		///  删除项目选择题[事务]
		/// </summary>
		public int Delete(params string[] keys)
		{
			// Zero keys fall through to return 0, one key is deleted without a transaction, and
			// more than one key runs every delete on a single transaction.
			if (keys.Length == 1)
			{
				if (!this.Delete(new Guid(keys[0])))
				{
					return 0;
				}

				return 1;
			}
			else if (keys.Length > 1) //事务多条删除
			{
				using (SqlConnection myconn = new SqlConnection(WebConnection.ConnectionString))
				{
					myconn.Open();
					// The transaction commits after the loop whatever each Delete returned, so the
					// result counts only the rows that did delete; three keys where the second
					// Delete returns false give 2. A malformed key makes new Guid throw
					// FormatException before Commit, and disposing the connection then rolls back
					// the uncommitted deletes.
					SqlTransaction tran = myconn.BeginTransaction();
					int count = 0;

					//循环记录
					foreach (string key in keys)
					{
						if (this.Delete(new Guid(key), tran))
						{
							count++;
						}
					}

					tran.Commit();
					return count;
				}
			}

			return 0;
		}

		/// <summary>
		/// 删除项目选择题[事务]
		/// </summary>
		public bool Delete(Guid key, SqlTransaction tran)
		{
			// The WHERE text is built from the column-name constant, so a column named C gives
			// "C=@C"; the key itself is bound through the DAL's parameter helper, not written into
			// the text.
			return service.Delete(string.Format("{0}=@{0}", PT_ChoiceQuestion_DAL.pcq_id), tran, service.pcq_idParam(key));
		}

		/// <summary>
		/// 删除项目选择题
		/// </summary>
		public bool Delete(Guid key)
		{
			return this.Delete(key, null);
		}

		/// <summary>
		/// 是否已存在该记录
		/// </summary>
		/// <param name="columnName">列名 </param>
		/// <param name="value">值 </param>
		/// <returns>是否存在</returns>
		public bool isExist(string columnName, object value)
		{
			// columnName is used both as the column in the condition and as the parameter name, so
			// "code" gives "code = @code" bound to a parameter named "code".
			return service.isExist(string.Format("{0} = @{0}", columnName), new SqlParameter(columnName, value));
		}

		/// <summary>
		/// 获取项目选择题实体类
		/// </summary>
		public PT_ChoiceQuestion_Model GetModel(Guid key)
		{
			return DataRowToModel(service.GetModelData(key, null));
		}

		/// <summary>
		/// 获取项目选择题实体类
		/// </summary>
		public PT_ChoiceQuestion_Model GetModel(Guid key, SqlTransaction tran)
		{
			return DataRowToModel(service.GetModelData(key, tran));
		}

		/// <summary>
		/// DataRow转项目选择题实体
		/// </summary>
		public PT_ChoiceQuestion_Model DataRowToModel(DataRow row)
		{
			// A column is copied only when it is not DBNull; otherwise its DBNull_ flag is set and
			// the property keeps the value a new model starts with, so callers must check the flag
			// to tell a stored null apart. Guids, ints and dates are parsed from the value's
			// string form, booleans and strings are cast directly and throw InvalidCastException
			// on another type, and a column missing from the row throws ArgumentException.
			if (row != null)
			{
				PT_ChoiceQuestion_Model model = new PT_ChoiceQuestion_Model();

				if (row[PT_ChoiceQuestion_DAL.pcq_id] != DBNull.Value)
				{
					model.pcq_id = new Guid(row[PT_ChoiceQuestion_DAL.pcq_id].ToString());
				}
				else
				{
					model.DBNull_pcq_id = true;
				}

				if (row[PT_ChoiceQuestion_DAL.pcq_qid] != DBNull.Value)
				{
					model.pcq_qid = new Guid(row[PT_ChoiceQuestion_DAL.pcq_qid].ToString());
				}
				else
				{
					model.DBNull_pcq_qid = true;
				}

				if (row[PT_ChoiceQuestion_DAL.pcq_vertical] != DBNull.Value)
				{
					model.pcq_vertical = (System.Boolean)row[PT_ChoiceQuestion_DAL.pcq_vertical];
				}
				else
				{
					model.DBNull_pcq_vertical = true;
				}

				if (row[PT_ChoiceQuestion_DAL.pcq_index] != DBNull.Value)
				{
					model.pcq_index = Int32.Parse(row[PT_ChoiceQuestion_DAL.pcq_index].ToString());
				}
				else
				{
					model.DBNull_pcq_index = true;
				}

				if (row[PT_ChoiceQuestion_DAL.pcq_questionNo] != DBNull.Value)
				{
					model.pcq_questionNo = (System.String)row[PT_ChoiceQuestion_DAL.pcq_questionNo];
				}
				else
				{
					model.DBNull_pcq_questionNo = true;
				}

				if (row[PT_ChoiceQuestion_DAL.pcq_type] != DBNull.Value)
				{
					model.pcq_type = Int32.Parse(row[PT_ChoiceQuestion_DAL.pcq_type].ToString());
				}
				else
				{
					model.DBNull_pcq_type = true;
				}

				if (row[PT_ChoiceQuestion_DAL.pcq_question] != DBNull.Value)
				{
					model.pcq_question = (System.String)row[PT_ChoiceQuestion_DAL.pcq_question];
				}
				else
				{
					model.DBNull_pcq_question = true;
				}

				if (row[PT_ChoiceQuestion_DAL.pcq_tip] != DBNull.Value)
				{
					model.pcq_tip = (System.String)row[PT_ChoiceQuestion_DAL.pcq_tip];
				}
				else
				{
					model.DBNull_pcq_tip = true;
				}

				if (row[PT_ChoiceQuestion_DAL.pcq_note] != DBNull.Value)
				{
					model.pcq_note = (System.String)row[PT_ChoiceQuestion_DAL.pcq_note];
				}
				else
				{
					model.DBNull_pcq_note = true;
				}

				if (row[PT_ChoiceQuestion_DAL.pcq_cancel] != DBNull.Value)
				{
					model.pcq_cancel = (System.Boolean)row[PT_ChoiceQuestion_DAL.pcq_cancel];
				}
				else
				{
					model.DBNull_pcq_cancel = true;
				}

				if (row[PT_ChoiceQuestion_DAL.pcq_sort] != DBNull.Value)
				{
					model.pcq_sort = Int32.Parse(row[PT_ChoiceQuestion_DAL.pcq_sort].ToString());
				}
				else
				{
					model.DBNull_pcq_sort = true;
				}

				if (row[PT_ChoiceQuestion_DAL.pcq_cdate] != DBNull.Value)
				{
					model.pcq_cdate = DateTime.Parse(row[PT_ChoiceQuestion_DAL.pcq_cdate].ToString());
				}
				else
				{
					model.DBNull_pcq_cdate = true;
				}

				if (row[PT_ChoiceQuestion_DAL.pcq_udate] != DBNull.Value)
				{
					model.pcq_udate = DateTime.Parse(row[PT_ChoiceQuestion_DAL.pcq_udate].ToString());
				}
				else
				{
					model.DBNull_pcq_udate = true;
				}


				return model;
			}

			return null;
		}

		/// <summary>
		/// DataTable转项目选择题实体类列表
		/// </summary>
		public List<PT_ChoiceQuestion_Model> DataTableToList(DataTable dt)
		{
			List<PT_ChoiceQuestion_Model> modelList = new List<PT_ChoiceQuestion_Model>();

			// dt must not be null; an empty table gives an empty list, so the result is never
			// null.
			if (dt.Rows.Count == 0)
			{
				return modelList;
			}

			foreach (DataRow row in dt.Rows)
			{
				modelList.Add(this.DataRowToModel(row));
			}

			return modelList;
		}

		/// <summary>
		/// 添加题目改变id
		/// </summary>
		public bool Add(QE_ChoiceQuestion_Model question, PT_ProjectQuestionnaire_Model pqModel, Dictionary<Guid, Guid> map,Dictionary<Guid,Guid> mapOptionKey, SqlTransaction tran)
		{
			// Copies the template question field by field with a fresh id and the current time;
			// pcq_index and pcq_cancel are not assigned and keep the values a new model starts
			// with.
			PT_ChoiceQuestion_Model model = new PT_ChoiceQuestion_Model();
			model.pcq_id = Guid.NewGuid();
			model.pcq_cdate = DateTime.Now;
			model.pcq_udate = DateTime.Now;
			model.pcq_note = question.ecq_note;
			model.pcq_qid = pqModel.pq_id;
			model.pcq_question = question.ecq_question;
			model.pcq_questionNo = question.ecq_questionNo;
			model.pcq_sort = question.ecq_sort;
			model.pcq_tip = question.ecq_tip;
			model.pcq_type = question.ecq_type;
			model.pcq_vertical = question.ecq_vertical;
			if (this.Add(model, tran))
			{
				// The template-to-new id pair is recorded only after the insert succeeds;
				// Dictionary.Add throws ArgumentException if the same template question is copied
				// twice into one map.
				map.Add(question.ecq_id, model.pcq_id);
				QE_ChoiceQuestionOption_BLL optionBLL = new QE_ChoiceQuestionOption_BLL();
				// The options are read with the same transaction as the insert, so the read takes
				// part in that transaction.
				List<QE_ChoiceQuestionOption_Model> optionList = optionBLL.GetQuestionOption(question.ecq_id, tran);
				if (optionList != null)
				{
					PT_ChoiceQuestionOption_BLL ptoptionBLL = new PT_ChoiceQuestionOption_BLL();
					foreach (QE_ChoiceQuestionOption_Model optionModel in optionList)
					{
						// Returns false on the first failed option without rolling back; the rows
						// already inserted stay on tran until the caller rolls it back, as
						// PT_ProjectQuestionnaire_BLL.Add does.
						if (!ptoptionBLL.Add(optionModel, model, mapOptionKey, tran))
						{
							return false;
						}
					}
				}
				// A null option list still counts as success, leaving the question without copied
				// options.
				return true;
			}
			return false;
		}

		/// <summary>
		/// 获取AD转移题选项共享数据
		/// </summary>
		public DataTable GetADOptionShare(Guid qid)
		{
			return service.GetADOptionShare(qid);
		}

		/// <summary>
		/// 获取项目选项题集合
		/// </summary>
		public List<PT_ChoiceQuestion_Model> GetChoiceQuestion(string inlist, Guid cqid)
		{
			return DataTableToList(service.GetChoiceQuestion(inlist, cqid));
		}

		/// <summary>
		/// 删除项目问卷题目
		/// </summary>
		public bool DeleteQuestion(Guid key)
		{
			using (SqlConnection myconn = new SqlConnection(WebConnection.ConnectionString))
			{
				myconn.Open();
				// Serializable isolation keeps the range read by the answer check locked until
				// commit, so no answer can appear between the check and the write that depends on
				// it.
				SqlTransaction tran = myconn.BeginTransaction(IsolationLevel.Serializable);
				PT_AnswerChoiceQuestion_BLL answerChoiceQuestionBLL = new PT_AnswerChoiceQuestion_BLL();
				// A question that has answers is only marked cancelled through SetQuestionCancel,
				// so its row stays; a question without answers is deleted outright.
				if (answerChoiceQuestionBLL.isExistAnswer(key, tran))
				{
					if (service.SetQuestionCancel(key, tran))
					{
						tran.Commit();
						return true;
					}
					else
					{
						tran.Rollback();
						return false;
					}
				}
				else
				{
					if (service.DeleteQuestion(key, tran))
					{
						tran.Commit();
						return true;
					}
					else
					{
						tran.Rollback();
						return false;
					}
				}
			}
		}

		/// <summary>
		/// 添加项目问卷题目
		/// </summary>
		public bool AddQuestion(PT_ChoiceQuestion_Model cqModel, List<PT_ChoiceQuestionOption_Model> list)
		{
			using (SqlConnection myconn = new SqlConnection(WebConnection.ConnectionString))
			{
				myconn.Open();
				SqlTransaction tran = myconn.BeginTransaction();
				// The question and every option in list share one transaction, so any failed
				// insert rolls all of them back; an empty list commits the question alone.
				if (this.Add(cqModel, tran))
				{
					PT_ChoiceQuestionOption_BLL ptoptionBLL = new PT_ChoiceQuestionOption_BLL();
					
					foreach (PT_ChoiceQuestionOption_Model optionModel in list)
					{
						if (!ptoptionBLL.Add(optionModel, tran))
						{
							tran.Rollback();
							return false;
						}
					}
					tran.Commit();
					return true;
				}
				else
				{
					tran.Rollback();
					return false;
				}
			}
		}

		/// <summary>
		/// 导入问卷题库
		/// </summary>
		public bool ImportQuestion(QE_ChoiceQuestion_Model question, Guid pqid, SqlTransaction tran)
		{
			// The same copy as the five-argument Add, except that the question is attached
			// straight to pqid and no id maps are recorded; options go through the three-argument
			// PT option Add overload.
			PT_ChoiceQuestion_Model model = new PT_ChoiceQuestion_Model();
			model.pcq_id = Guid.NewGuid();
			model.pcq_cdate = DateTime.Now;
			model.pcq_udate = DateTime.Now;
			model.pcq_note = question.ecq_note;
			model.pcq_qid = pqid;
			model.pcq_question = question.ecq_question;
			model.pcq_questionNo = question.ecq_questionNo;
			model.pcq_sort = question.ecq_sort;
			model.pcq_tip = question.ecq_tip;
			model.pcq_type = question.ecq_type;
			model.pcq_vertical = question.ecq_vertical;
			if (this.Add(model, tran))
			{
				QE_ChoiceQuestionOption_BLL optionBLL = new QE_ChoiceQuestionOption_BLL();
				List<QE_ChoiceQuestionOption_Model> optionList = optionBLL.GetQuestionOption(question.ecq_id, tran);
				if (optionList != null)
				{
					PT_ChoiceQuestionOption_BLL ptoptionBLL = new PT_ChoiceQuestionOption_BLL();
					foreach (QE_ChoiceQuestionOption_Model optionModel in optionList)
					{
						if (!ptoptionBLL.Add(optionModel, model, tran))
						{
							// Returns false without rolling back;
							// PT_ProjectQuestionnaire_BLL.ImportQuestion rolls tran back when it
							// sees false.
							return false;
						}
					}
				}
				return true;
			}
			return false;
		}
		#endregion
	}
}
