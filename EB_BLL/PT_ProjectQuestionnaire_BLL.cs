/*
 * Wraps PT_ProjectQuestionnaire_DAL for project questionnaires: add, update, delete and lookup
 * methods that can run on a caller's SqlTransaction, row-to-model mapping, and many read queries
 * that return the DAL's DataTable unchanged. Two methods build content from a template
 * questionnaire. Add with a questionnaire id inserts a new project questionnaire and copies the
 * template's questions and options into it, while ImportQuestion copies the template's questions
 * into an existing one. Both open their own connection and transaction and hand it to
 * PT_ChoiceQuestion_BLL for each question. If any copy reports false, they roll back everything,
 * because those copy methods return false without rolling back themselves.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using EB_DAL;
using EldaTor;
using EvmeTix;
using TorleNo;

namespace EB_BLL
{
	/// <summary>
	/// 项目调查问卷数据访问类
	/// </summary>
	public class PT_ProjectQuestionnaire_BLL
	{
		/// <summary>
		/// Created with each BLL instance and used by every method here for questionnaire data
		/// access; the class keeps no other state.
		/// </summary>
		PT_ProjectQuestionnaire_DAL service = new PT_ProjectQuestionnaire_DAL();

		#region 公共方法

		/// <summary>
		/// 获取分页数据表
		/// </summary>
		public DataTable Pageing(string column, string from, string where, string order, SqlParameter[] param, int pageStart, int pageEnd, out int count)
		{
			return service.Pageing(column, from, where, order, param, pageStart, pageEnd, out count);
		}

		/// <summary>
		/// 添加项目调查问卷
		/// </summary>
		/// <param name="model">调查问卷实体类</param>
		/// <return>是否添加成功</return>
		public bool Add(PT_ProjectQuestionnaire_Model model)
		{
			return service.Add(model, null);
		}

		/// <summary>
		/// 添加项目调查问卷
		/// </summary>
		/// <param name="model">调查问卷实体类</param>
		/// <returns>是否添加成功</returns>
		public bool Add(PT_ProjectQuestionnaire_Model model,SqlTransaction tran)
		{
			return service.Add(model, tran);
		}

		/// <summary>
		/// 修改项目调查问卷
		/// </summary>
		/// <param name="model">调查问卷实体类</param>
		/// <returns>是否修改成功</returns>
		public bool Update(PT_ProjectQuestionnaire_Model model)
		{
			return service.Update(model, null);
		}

		/// <summary>
		/// 修改项目调查问卷
		/// </summary>
		/// <param name="model">调查问卷实体类</param>
		/// <returns>是否修改成功</returns>
		public bool Update(PT_ProjectQuestionnaire_Model model, SqlTransaction tran)
		{
			return service.Update(model, tran);
		}

		/// <summary>
		///  删除项目调查问卷[事务]
		/// </summary>
		public int Delete(params string[] keys)
		{
			// Zero keys return 0, one key is deleted without a transaction, and several keys share
			// one transaction.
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
					// Commit runs whatever each Delete returned, so the count covers only the rows
					// that did delete; a malformed key throws FormatException before Commit, and
					// disposing the connection rolls the pending deletes back.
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
		/// 删除项目调查问卷[事务]
		/// </summary>
		public bool Delete(Guid key, SqlTransaction tran)
		{
			// A column constant named C gives the condition "C=@C", with the key bound through
			// pq_idParam rather than written into the text.
			return service.Delete(string.Format("{0}=@{0}", PT_ProjectQuestionnaire_DAL.pq_id), tran, service.pq_idParam(key));
		}

		/// <summary>
		/// 删除项目调查问卷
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
			// columnName names both the column and the parameter, so "pq_name" gives "pq_name =
			// @pq_name".
			return service.isExist(string.Format("{0} = @{0}", columnName), new SqlParameter(columnName, value));
		}

		/// <summary>
		/// 获取项目调查问卷实体类
		/// </summary>
		public PT_ProjectQuestionnaire_Model GetModel(Guid key)
		{
			return DataRowToModel(service.GetModelData(key, null));
		}

		/// <summary>
		/// 获取项目调查问卷实体类
		/// </summary>
		public PT_ProjectQuestionnaire_Model GetModel(Guid key, SqlTransaction tran)
		{
			return DataRowToModel(service.GetModelData(key, tran));
		}

		/// <summary>
		/// DataRow转项目调查问卷实体
		/// </summary>
		public PT_ProjectQuestionnaire_Model DataRowToModel(DataRow row)
		{
			// Each non-DBNull column is parsed or cast onto the model; a DBNull column sets its
			// DBNull_ flag instead, and that flag is the only sign the value was null. Guid, int
			// and date columns go through their string form; boolean and string columns are cast
			// directly and throw InvalidCastException on another type.
			if (row != null)
			{
				PT_ProjectQuestionnaire_Model model = new PT_ProjectQuestionnaire_Model();

				if (row[PT_ProjectQuestionnaire_DAL.pq_id] != DBNull.Value)
				{
					model.pq_id = new Guid(row[PT_ProjectQuestionnaire_DAL.pq_id].ToString());
				}
				else
				{
					model.DBNull_pq_id = true;
				}

				if (row[PT_ProjectQuestionnaire_DAL.pq_index] != DBNull.Value)
				{
					model.pq_index = Int32.Parse(row[PT_ProjectQuestionnaire_DAL.pq_index].ToString());
				}
				else
				{
					model.DBNull_pq_index = true;
				}

				if (row[PT_ProjectQuestionnaire_DAL.pq_eid] != DBNull.Value)
				{
					model.pq_eid = new Guid(row[PT_ProjectQuestionnaire_DAL.pq_eid].ToString());
				}
				else
				{
					model.DBNull_pq_eid = true;
				}

				if (row[PT_ProjectQuestionnaire_DAL.pq_number] != DBNull.Value)
				{
					model.pq_number = Int32.Parse(row[PT_ProjectQuestionnaire_DAL.pq_number].ToString());
				}
				else
				{
					model.DBNull_pq_number = true;
				}

				if (row[PT_ProjectQuestionnaire_DAL.pq_cancel] != DBNull.Value)
				{
					model.pq_cancel = (System.Boolean)row[PT_ProjectQuestionnaire_DAL.pq_cancel];
				}
				else
				{
					model.DBNull_pq_cancel = true;
				}

				if (row[PT_ProjectQuestionnaire_DAL.pq_name] != DBNull.Value)
				{
					model.pq_name = (System.String)row[PT_ProjectQuestionnaire_DAL.pq_name];
				}
				else
				{
					model.DBNull_pq_name = true;
				}

				if (row[PT_ProjectQuestionnaire_DAL.pq_description] != DBNull.Value)
				{
					model.pq_description = (System.String)row[PT_ProjectQuestionnaire_DAL.pq_description];
				}
				else
				{
					model.DBNull_pq_description = true;
				}

				if (row[PT_ProjectQuestionnaire_DAL.pq_cdate] != DBNull.Value)
				{
					// ToString and DateTime.Parse both use the current culture, so the date text
					// produced here parses back to the same value.
					model.pq_cdate = DateTime.Parse(row[PT_ProjectQuestionnaire_DAL.pq_cdate].ToString());
				}
				else
				{
					model.DBNull_pq_cdate = true;
				}

				if (row[PT_ProjectQuestionnaire_DAL.pq_udate] != DBNull.Value)
				{
					model.pq_udate = DateTime.Parse(row[PT_ProjectQuestionnaire_DAL.pq_udate].ToString());
				}
				else
				{
					model.DBNull_pq_udate = true;
				}


				return model;
			}

			return null;
		}

		/// <summary>
		/// DataTable转项目调查问卷实体类列表
		/// </summary>
		public List<PT_ProjectQuestionnaire_Model> DataTableToList(DataTable dt)
		{
			List<PT_ProjectQuestionnaire_Model> modelList = new List<PT_ProjectQuestionnaire_Model>();

			// dt must not be null; an empty table gives an empty list.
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
		/// 添加项目问卷
		/// </summary>
		public bool Add(PT_ProjectQuestionnaire_Model model, Guid QuestionaireID)
		{
			// The template reads and every insert below share this transaction, so the whole copy
			// commits or rolls back as one unit.
			using (SqlConnection myconn = new SqlConnection(WebConnection.ConnectionString))
			{
				myconn.Open();
				SqlTransaction tran = myconn.BeginTransaction();
				QE_Questionnaire_BLL questionaireBLL = new QE_Questionnaire_BLL();
				// QuestionaireID must match an existing questionnaire. Its description is copied
				// onto model before the insert and replaces any description the caller set.
				QE_Questionnaire_Model questionaireModel = questionaireBLL.GetModel(QuestionaireID, tran);
				model.pq_description = questionaireModel.q_description;
				if (this.Add(model, tran))
				{
					// Both maps start empty on each call and are shared across every copied
					// question, so by the end map holds one template-to-new id pair for each
					// question copied.
					Dictionary<Guid, Guid> map = new Dictionary<Guid, Guid>();
					Dictionary<Guid, Guid> mapOptionKey = new Dictionary<Guid, Guid>();
					QE_ChoiceQuestion_BLL choiceQuestionBLL = new QE_ChoiceQuestion_BLL();
					List<QE_ChoiceQuestion_Model> questionModelList = choiceQuestionBLL.GetQuestionaireChoiceQuestion(questionaireModel.q_id,tran);
					if (questionModelList != null)
					{
						PT_ChoiceQuestion_BLL ptchoiceQuestionBLL = new PT_ChoiceQuestion_BLL();
						foreach (QE_ChoiceQuestion_Model questionModel in questionModelList)
						{
							// The first false rolls back the whole copy, including the project
							// questionnaire row inserted above.
							if (!ptchoiceQuestionBLL.Add(questionModel, model, map,mapOptionKey, tran))
							{
								tran.Rollback();
								return false;
							}
						}
					}

					// A null question list commits the questionnaire without questions.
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
		/// 获取项目问卷调查所有题目
		/// </summary>
		public DataTable GetQuestion(Guid qnkey)
		{
			return service.GetQuestion(qnkey);
		}

		/// <summary>
		/// 获取项目问卷调查所有题目
		/// </summary>
		public DataTable GetQuestion(int top, Guid qnkey)
		{
			return service.GetQuestion(top, qnkey);
		}

		/// <summary>
		/// 获取答卷ID对应的问卷所有题目
		/// </summary>
		public DataTable GetAnswerQuestion(Guid aqid)
		{
			return service.GetAnswerQuestion(aqid);
		}

		/// <summary>
		/// 获取项目问卷EXCEL导出列表题目
		/// </summary>
		public DataTable GetExcelQuestion(Guid qid)
		{
			return service.GetExcelQuestion(qid);
		}

		/// <summary>
		/// 获取网络调查项目
		/// </summary>
		public DataTable GetNetworkSurvey()
		{
			return service.GetNetworkSurvey();
		}

		/// <summary>
		/// 获取问卷题目编号和名称
		/// </summary>
		public DataTable GetQuestionNoAndName(Guid qid)
		{
			return service.GetQuestionNoAndName(qid);
		}

		/// <summary>
		/// 获取数据分析所有题目
		/// </summary>
		public DataTable GetDataAnalysisQuestion(Guid qid)
		{
			return service.GetDataAnalysisQuestion(qid);
		}

		/// <summary>
		/// 获取除当前问卷所有问卷
		/// </summary>
		public DataTable GetProjectOtherQuestionnaire(Guid projectID,Guid pqid)
		{
			return service.GetProjectOtherQuestionnaire(projectID, pqid);
		}

		/// <summary>
		/// 获取所属项目题目
		/// </summary>
		public DataTable GetIIProjectQuestionnaire(Guid iid)
		{
			return service.GetIIProjectQuestionnaire(iid);
		}
		/// <summary>
		/// 获取非所属项目题目
		/// </summary>
		public DataTable GetOutsideIProjectQuestionnaire(Guid id)
		{
			return service.GetOutsideIProjectQuestionnaire(id);
		}

		/// <summary>
		/// 获取所属项目题目
		/// </summary>
		public DataTable GetIIProjectQuestionnaire(Guid id, int pagesize, int pageindex, out int count)
		{
			return service.GetIIProjectQuestionnaire(id, pagesize, pageindex, out count);
		}
		/// <summary>
		/// 获取非所属项目题目
		/// </summary>
		public DataTable GetOutsideIProjectQuestionnaire(Guid id, int pagesize, int pageindex, out int count)
		{
			return service.GetOutsideIProjectQuestionnaire(id, pagesize, pageindex, out count);
		}
		/// <summary>
		/// 获取所属项目题目
		/// </summary>
		public DataTable GetIIProjectQuestionnaire(Guid id,string name)
		{
			return service.GetIIProjectQuestionnaire(id, name);
		}
		/// <summary>
		/// 获取非所属项目题目
		/// </summary>
		public DataTable GetOutsideIProjectQuestionnaire(Guid id, string name)
		{
			return service.GetOutsideIProjectQuestionnaire(id,name);
		}
		/// <summary>
		/// 获取网上调查问卷列表
		/// </summary>
		public DataTable GetNetworkSurvey(string queryName, int pageindex, int pagesize, out int sumcount)
		{
			return service.GetNetworkSurvey(queryName, pageindex, pagesize, out sumcount);
		}

		/// <summary>
		/// 获取项目所有问卷
		/// </summary>
		public DataTable GetProjectQuestionnaire(Guid projectID)
		{
			return service.GetProjectQuestionnaire(projectID);
		}

		/// <summary>
		/// 获取项目日程安排
		/// </summary>
		public DataTable GetSchedule(Guid adminID)
		{
			return service.GetShedule(adminID);
		}

		/// <summary>
		/// 获取项目日程安排
		/// </summary>
		public DataTable GetSchedule()
		{
			// Passes Guid.Empty as the admin id to the same DAL query that the other GetSchedule
			// overload calls.
			return service.GetShedule(Guid.Empty);
		}

		/// <summary>
		/// 是否已满网上回收份数
		/// </summary>
		public bool IsWebAnswerNumberStop(Guid id)
		{
			return service.IsWebAnswerNumberStop(id);
		}

		/// <summary>
		/// 获取用户设备对应试卷
		/// </summary>
		public DataTable GetUserEquipmentTestPaper(Guid uid,Guid eid)
		{
			return service.GetUserEquipmentTestPaper(uid, eid);
		}

		/// <summary>
		/// 导入问卷题库
		/// </summary>
		public bool ImportQuestion(Guid pqid, Guid qid)
		{
			// Unlike Add, no questionnaire row is inserted; the template's questions are copied
			// under the given pqid on one transaction.
			using (SqlConnection myconn = new SqlConnection(WebConnection.ConnectionString))
			{
				myconn.Open();
				SqlTransaction tran = myconn.BeginTransaction();
				QE_Questionnaire_BLL questionaireBLL = new QE_Questionnaire_BLL();
				QE_Questionnaire_Model questionaireModel = questionaireBLL.GetModel(qid, tran);
				QE_ChoiceQuestion_BLL choiceQuestionBLL = new QE_ChoiceQuestion_BLL();
				// Questions are looked up through questionaireModel.q_id, so qid must match an
				// existing questionnaire, or the dereference throws before anything is written.
				List<QE_ChoiceQuestion_Model> questionModelList = choiceQuestionBLL.GetQuestionaireChoiceQuestion(questionaireModel.q_id, tran);
				if (questionModelList != null)
				{
					PT_ChoiceQuestion_BLL ptchoiceQuestionBLL = new PT_ChoiceQuestion_BLL();
					foreach (QE_ChoiceQuestion_Model questionModel in questionModelList)
					{
						// PT_ChoiceQuestion_BLL.ImportQuestion returns false without rolling back,
						// so this rollback undoes every question and option copied so far.
						if (!ptchoiceQuestionBLL.ImportQuestion(questionModel, pqid, tran))
						{
							tran.Rollback();
							return false;
						}
					}
				}
				tran.Commit();
				return true;
				
			}
		}
		#endregion
	}
}
