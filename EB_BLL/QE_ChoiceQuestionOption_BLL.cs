/*
 * Maps option rows of template choice questions to QE_ChoiceQuestionOption_Model objects and wraps
 * QE_ChoiceQuestionOption_DAL. Add, update, delete and lookup come in pairs, one of each taking an
 * optional SqlTransaction. GetQuestionOption is the read that the copy methods in
 * PT_ChoiceQuestion_BLL use: it runs on their transaction and turns each row into a model through
 * DataTableToList and DataRowToModel. The other queries return the DAL's DataTable unchanged.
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
	/// 选择题选项数据访问类
	/// </summary>
	public class QE_ChoiceQuestionOption_BLL
	{
		/// <summary>
		/// Created with each BLL instance and used by every method here for option data access.
		/// </summary>
		QE_ChoiceQuestionOption_DAL service = new QE_ChoiceQuestionOption_DAL();
		#region 公共方法
		/// <summary>
		/// 获取分页数据表
		/// </summary>
		public DataTable Pageing(string column, string from, string where, string order, SqlParameter[] param, int pageStart, int pageEnd, out int count)
		{
			return service.Pageing(column, from, where, order, param, pageStart, pageEnd, out count);
		}

		/// <summary>
		/// 添加选择题选项
		/// </summary>
		/// <param name="model">选项实体类</param>
		/// <return>是否添加成功</return>
		public bool Add(QE_ChoiceQuestionOption_Model model)
		{
			return service.Add(model, null);
		}

		/// <summary>
		/// 添加选择题选项
		/// </summary>
		/// <param name="model">选项实体类</param>
		/// <returns>是否添加成功</returns>
		public bool Add(QE_ChoiceQuestionOption_Model model,SqlTransaction tran)
		{
			return service.Add(model, tran);
		}

		/// <summary>
		/// 修改选择题选项
		/// </summary>
		/// <param name="model">选项实体类</param>
		/// <returns>是否修改成功</returns>
		public bool Update(QE_ChoiceQuestionOption_Model model)
		{
			return service.Update(model, null);
		}

		/// <summary>
		/// 修改选择题选项
		/// </summary>
		/// <param name="model">选项实体类</param>
		/// <returns>是否修改成功</returns>
		public bool Update(QE_ChoiceQuestionOption_Model model, SqlTransaction tran)
		{
			return service.Update(model, tran);
		}

		/// <summary>
		///  删除选择题选项[事务]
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
					// Commit runs regardless of individual results, so three keys with one failed
					// delete return 2; a malformed key throws FormatException first, leaving the
					// transaction uncommitted.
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
		/// 删除选择题选项[事务]
		/// </summary>
		public bool Delete(Guid key, SqlTransaction tran)
		{
			// A column constant named C gives the condition "C=@C", with the key bound through
			// eaqo_idParam.
			return service.Delete(string.Format("{0}=@{0}", QE_ChoiceQuestionOption_DAL.eaqo_id), tran, service.eaqo_idParam(key));
		}

		/// <summary>
		/// 删除选择题选项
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
			// columnName doubles as the parameter name, so "eaqo_option" gives "eaqo_option =
			// @eaqo_option".
			return service.isExist(string.Format("{0} = @{0}", columnName), new SqlParameter(columnName, value));
		}

		/// <summary>
		/// 获取选择题选项实体类
		/// </summary>
		public QE_ChoiceQuestionOption_Model GetModel(Guid key)
		{
			return DataRowToModel(service.GetModelData(key, null));
		}

		/// <summary>
		/// 获取选择题选项实体类
		/// </summary>
		public QE_ChoiceQuestionOption_Model GetModel(Guid key, SqlTransaction tran)
		{
			return DataRowToModel(service.GetModelData(key, tran));
		}

		/// <summary>
		/// DataRow转选择题选项实体
		/// </summary>
		public QE_ChoiceQuestionOption_Model DataRowToModel(DataRow row)
		{
			// A DBNull column sets its DBNull_ flag and leaves the property at the model's initial
			// value. Guid, int and date columns are parsed from their string form, and boolean and
			// string columns are cast directly and throw InvalidCastException on another type.
			if (row != null)
			{
				QE_ChoiceQuestionOption_Model model = new QE_ChoiceQuestionOption_Model();

				if (row[QE_ChoiceQuestionOption_DAL.eaqo_id] != DBNull.Value)
				{
					model.eaqo_id = new Guid(row[QE_ChoiceQuestionOption_DAL.eaqo_id].ToString());
				}
				else
				{
					model.DBNull_eaqo_id = true;
				}

				if (row[QE_ChoiceQuestionOption_DAL.eaqo_cqid] != DBNull.Value)
				{
					model.eaqo_cqid = new Guid(row[QE_ChoiceQuestionOption_DAL.eaqo_cqid].ToString());
				}
				else
				{
					model.DBNull_eaqo_cqid = true;
				}

				if (row[QE_ChoiceQuestionOption_DAL.eaqo_option] != DBNull.Value)
				{
					model.eaqo_option = (System.String)row[QE_ChoiceQuestionOption_DAL.eaqo_option];
				}
				else
				{
					model.DBNull_eaqo_option = true;
				}

				if (row[QE_ChoiceQuestionOption_DAL.eaqo_answer] != DBNull.Value)
				{
					model.eaqo_answer = (System.Boolean)row[QE_ChoiceQuestionOption_DAL.eaqo_answer];
				}
				else
				{
					model.DBNull_eaqo_answer = true;
				}

				if (row[QE_ChoiceQuestionOption_DAL.eaqo_index] != DBNull.Value)
				{
					model.eaqo_index = Int32.Parse(row[QE_ChoiceQuestionOption_DAL.eaqo_index].ToString());
				}
				else
				{
					model.DBNull_eaqo_index = true;
				}

				if (row[QE_ChoiceQuestionOption_DAL.eaqo_sort] != DBNull.Value)
				{
					model.eaqo_sort = Int32.Parse(row[QE_ChoiceQuestionOption_DAL.eaqo_sort].ToString());
				}
				else
				{
					model.DBNull_eaqo_sort = true;
				}

				if (row[QE_ChoiceQuestionOption_DAL.eaqo_cdate] != DBNull.Value)
				{
					model.eaqo_cdate = DateTime.Parse(row[QE_ChoiceQuestionOption_DAL.eaqo_cdate].ToString());
				}
				else
				{
					model.DBNull_eaqo_cdate = true;
				}

				if (row[QE_ChoiceQuestionOption_DAL.eaqo_udate] != DBNull.Value)
				{
					model.eaqo_udate = DateTime.Parse(row[QE_ChoiceQuestionOption_DAL.eaqo_udate].ToString());
				}
				else
				{
					model.DBNull_eaqo_udate = true;
				}


				return model;
			}

			return null;
		}

		/// <summary>
		/// DataTable转选择题选项实体类列表
		/// </summary>
		public List<QE_ChoiceQuestionOption_Model> DataTableToList(DataTable dt)
		{
			List<QE_ChoiceQuestionOption_Model> modelList = new List<QE_ChoiceQuestionOption_Model>();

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
		/// 获取问卷与题目对应数据
		/// </summary>
		public DataTable GetQuestionaireOptions(Guid qnkey)
		{
			return service.GetQuestionaireOptions(qnkey);
		}

		/// <summary>
		/// 获取题目对应的选项
		/// </summary>
		public List<QE_ChoiceQuestionOption_Model> GetQuestionOption(Guid cqid, SqlTransaction tran)
		{
			// Never returns null: an empty table gives an empty list, and a null table makes
			// DataTableToList throw NullReferenceException.
			return DataTableToList(service.GetQuestionOption(cqid, tran));
		}

		/// <summary>
		/// 查询跳转题目关联选项被删除或修改的题目
		/// </summary>
		public DataTable GetOptionCancelQuestion(Guid qnkey)
		{
			return service.GetOptionCancelQuestion(qnkey);
		}

		#endregion
	}
}
