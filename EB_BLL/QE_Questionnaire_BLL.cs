/*
 * Business layer for questionnaires. Most methods pass straight to one QE_Questionnaire_DAL
 * instance, using the same scheme as the choice-question layer: optional-transaction pairs, GUID
 * key parsing, an identifier check and DBNull_ flag mapping. Save ties the layers together. On one
 * connection and transaction it adds or updates the questionnaire and clears its old choice
 * questions. It then adds every question and each question's options, and commits only if all of
 * them succeed. Failure comes back as a message string rather than an exception, and an empty
 * string means success.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using EldaTor;
using EB_DAL;
using TorleNo;

namespace EB_BLL {
    public class QE_Questionnaire_BLL {

        /// <summary>
        /// Used by every method here, including the existence check and the update inside Save.
        /// </summary>
        private QE_Questionnaire_DAL service = new QE_Questionnaire_DAL();

        public QE_Questionnaire_BLL() {
        }

        #region 基本数据操作

        /// <summary>
        /// The SQL fragments go to the data layer as given, and values belong in param; count is
        /// filled in by the data layer.
        /// </summary>
        public DataTable Pageing(string column, string from, string where, string order, SqlParameter[] param, int pageStart, int pageEnd, out int count) {
            return service.Pageing(column, from, where, order, param, pageStart, pageEnd, out count);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(QE_Questionnaire_Model model) {
            // Null means the insert joins no caller transaction.
            return service.Add(model, null);
        }

        public bool Add(QE_Questionnaire_Model model, SqlTransaction tran) {
            return service.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(QE_Questionnaire_Model model) {
            return service.Update(model, null);
        }

        public bool Update(QE_Questionnaire_Model model, SqlTransaction tran) {
            return service.Update(model, tran);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(params string[] keys) {
            // One key is deleted without a transaction and gives 1 or 0. Several keys share one
            // new transaction and give the number that matched. No keys give 0. Every key must
            // parse as a GUID. This method issues no delete for choice questions.
            if (keys.Length == 1) {
                if (service.Delete(string.Format("{0}=@{0}", "q_id"), null, new SqlParameter[] { service.q_idParam(new Guid(keys[0])) })) {
                    return 1;
                }
                return 0;
            } else if (keys.Length > 1) {
                using (SqlConnection connection = new SqlConnection(WebConnection.ConnectionString)) {
                    connection.Open();
                    SqlTransaction tran = connection.BeginTransaction();
                    int count = 0;
                    foreach (string one in keys) {
                        if (Delete(new Guid(one), tran)) {
                            count++;
                        }
                    }
                    // Committed even when some keys matched nothing; the count is the only sign of
                    // that.
                    tran.Commit();
                    return count;
                }
            } else {
                return 0;
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(Guid key, SqlTransaction tran) {
            return service.Delete(string.Format("{0}=@{0}", "q_id"), tran, service.q_idParam(key));
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(Guid key) {
            return service.Delete(string.Format("{0}=@{0}", "q_id"), null, service.q_idParam(key));
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool isExist(string columnName, object value) {
            // The column name becomes part of the SQL text, so anything other than a plain
            // identifier, such as "q name", returns false before any query runs.
            if (string.IsNullOrEmpty(columnName) || !Regex.IsMatch(columnName, "^[A-Za-z_][A-Za-z0-9_]*$")) {
                return false;
            }
            return service.isExist(string.Format("{0} = @{0}", columnName), new SqlParameter(columnName, value));
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public QE_Questionnaire_Model GetModel(Guid key) {
            // A null row from GetModelData gives a null model.
            DataRow row = service.GetModelData(key, null);
            return DataRowToModel(row);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public QE_Questionnaire_Model GetModel(Guid key,SqlTransaction tran) {
            DataRow row = service.GetModelData(key, tran);
            return DataRowToModel(row);
        }
        #endregion

        #region DataRow转Model  和 DataTable转集合List
        /// <summary>
        /// The model is built only once the row is known to be non-null. There are ten columns, and
        /// indexing throws if any is absent. A NULL sets the matching DBNull_ flag instead of a
        /// value.
        /// </summary>
        public QE_Questionnaire_Model DataRowToModel(DataRow row) {
            if (row != null) {
                QE_Questionnaire_Model model = new QE_Questionnaire_Model();
                if (row["q_id"] != DBNull.Value) {
                    model.q_id = new Guid(row["q_id"].ToString());
                } else {
                    model.DBNull_q_id = true;
                }
                if (row["q_name"] != DBNull.Value) {
                    model.q_name = (string)row["q_name"];
                } else {
                    model.DBNull_q_name = true;
                }
                if (row["q_index"] != DBNull.Value) {
                    model.q_index = int.Parse(row["q_index"].ToString());
                } else {
                    model.DBNull_q_index = true;
                }
                if (row["q_sort"] != DBNull.Value) {
                    model.q_sort = int.Parse(row["q_sort"].ToString());
                } else {
                    model.DBNull_q_sort = true;
                }
                if (row["q_description"] != DBNull.Value) {
                    model.q_description = (string)row["q_description"];
                } else {
                    model.DBNull_q_description = true;
                }
                if (row["q_note"] != DBNull.Value) {
                    model.q_note = (string)row["q_note"];
                } else {
                    model.DBNull_q_note = true;
                }
                if (row["q_complete"] != DBNull.Value) {
                    // Unboxing cast, so the column value must already be a bool.
                    model.q_complete = (bool)row["q_complete"];
                } else {
                    model.DBNull_q_complete = true;
                }
                if (row["q_cdate"] != DBNull.Value) {
                    model.q_cdate = DateTime.Parse(row["q_cdate"].ToString());
                } else {
                    model.DBNull_q_cdate = true;
                }
                if (row["q_udate"] != DBNull.Value) {
                    model.q_udate = DateTime.Parse(row["q_udate"].ToString());
                } else {
                    model.DBNull_q_udate = true;
                }
                if (row["q_createUser"] != DBNull.Value) {
                    // The creator GUID is rebuilt from the value's string form, as q_id is.
                    model.q_createUser = new Guid(row["q_createUser"].ToString());
                } else {
                    model.DBNull_q_createUser = true;
                }
                return model;
            }
            return null;
        }
        /// <summary>
        /// 将DataTable转换成Model的集合List
        /// </summary>
        public List<QE_Questionnaire_Model> DataTableToList(DataTable dt) {
            List<QE_Questionnaire_Model> modelList = new List<QE_Questionnaire_Model>();
            int rowsCount = dt.Rows.Count;
            // An empty table gives an empty list, never null.
            if (rowsCount == 0) {
                return modelList;
            }
            foreach (DataRow row in dt.Rows) {
                modelList.Add(DataRowToModel(row));
            }
            return modelList;
        }
        #endregion


        #region Other Functions
        /// <summary>
        /// 保存问卷
        /// </summary>
        public string Save(QE_Questionnaire_Model QuestionnaireModel, Dictionary<QE_ChoiceQuestion_Model, List<QE_ChoiceQuestionOption_Model>> ChoiceQuestionlist) {
            // All writes share one connection and transaction, so a failed question or option also
            // undoes the questionnaire change. Example: updating an existing questionnaire with
            // two questions of three options each runs one update, one removal, two question
            // inserts and six option inserts. If the fifth option insert returns false, everything
            // rolls back, including the removal, and the options message is returned.
            using (SqlConnection connection = new SqlConnection(WebConnection.ConnectionString)) {
                connection.Open();
                SqlTransaction tran = connection.BeginTransaction();
                // Checked inside the transaction, on the same connection as the writes that
                // follow, to choose between Update and Add.
                bool isExistQ = IsExistQuestionnaire(QuestionnaireModel.q_id, tran);    //问卷是否存在
                bool efft = false;  
                QE_ChoiceQuestion_BLL cq_service = new QE_ChoiceQuestion_BLL(); //选择题 插入和获取
                if (isExistQ) {
                    // Old questions are removed right after the update, even if it returned false;
                    // in that case the rollback further down undoes the removal.
                    efft = this.Update(QuestionnaireModel, tran);//存在则修改问卷
                    cq_service.RemoveChoiceQuestion(QuestionnaireModel.q_id, tran);    //删除原有的选择题记录
                }
                else {
                    efft = this.Add(QuestionnaireModel, tran);  //不存在则新增问卷
                }
                // Questions are written only after the questionnaire row saved, so no question is
                // inserted for a questionnaire that failed.
                if (efft) {//保存问卷（新增或修改） 先确保了问卷部分的保存无误，再操作选择题这块
                    QE_ChoiceQuestionOption_BLL cq_option_service = new QE_ChoiceQuestionOption_BLL();  //选择题选项 插入
                    //保存选择题等
                    foreach (KeyValuePair<QE_ChoiceQuestion_Model, List<QE_ChoiceQuestionOption_Model>> cqao in ChoiceQuestionlist) {
                        // Each key is a question and its value is the options to insert after it.
                        // The models are inserted as given: nothing here sets ecq_qid or links
                        // options to their question, so the caller must.
                        if (cq_service.Add(cqao.Key, tran)) {   //保存选择题基础信息
                            //接着保存选择题对应的选项
                            foreach (QE_ChoiceQuestionOption_Model qcqom in cqao.Value) {
                                if (!cq_option_service.Add(qcqom, tran)) {  //保存选择题选项信息
                                    // Stops at the first failed option, so no later question or
                                    // option is attempted.
                                    tran.Rollback();
                                    return "问卷选择题选项保存失败！";
                                }
                            }
                        } else {
                            tran.Rollback();
                            return "问卷选择题保存失败！";
                        }
                    }
                    // An empty dictionary still commits the questionnaire change.
                    tran.Commit();
                    return string.Empty;
                }
                // Reached when Add or Update of the questionnaire returned false.
                tran.Rollback();
                return "问卷基本信息保存失败！";
            }
        }
        /// <summary>
        /// 是否存在问卷
        /// </summary>
        /// <param name="q_id">问卷guid</param>
        private bool IsExistQuestionnaire(Guid q_id, SqlTransaction tran) {
            // Called only by Save, with Save's transaction.
            return service.IsExistQuestionnaire(q_id, tran);
        }
        /// <summary>
        /// 获取问卷 连带 预选题
        /// </summary>
        public DataTable GetQuestion(Guid qnkey)
        {
            // Runs outside any transaction and returns the data layer's table for the
            // questionnaire key.
            return service.GetQuestion(qnkey);
        }
        /// <summary>
        /// 选择题选项类型集
        /// </summary>
        public DataTable GetSelectOption()
        {
            // Pass-through with no parameters or transaction.
            return service.GetSelectOption();
        }
        /// <summary>
        /// 设置问卷完成状态 
        /// </summary>
        /// <param name="ct">问卷guid</param>
        /// <param name="t">完成状态</param>
        public bool Complete(Guid ct, bool t)
        {
            // Runs outside any transaction; the data layer's result is returned unchanged.
            return service.Complete(ct,t);
        }
        #endregion
    }
}
