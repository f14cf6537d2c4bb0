/*
 * Business layer for choice-question records that hands almost every call to one
 * QE_ChoiceQuestion_DAL instance, adding only GUID key parsing, a column-name check and
 * row-to-model mapping. Single-record operations come in pairs: one passes null as the
 * transaction, the other joins a caller's SqlTransaction so it can be part of a larger unit of
 * work. Reads return a DataRow or DataTable from the data layer, and DataRowToModel and
 * DataTableToList turn these into QE_ChoiceQuestion_Model objects, recording each database NULL in
 * a matching DBNull_ flag. The questionnaire Save method calls RemoveChoiceQuestion and Add with
 * its own shared transaction.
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
    public class QE_ChoiceQuestion_BLL {

        /// <summary>
        /// Data-access object that every method here uses; each QE_ChoiceQuestion_BLL instance
        /// creates its own.
        /// </summary>
        private QE_ChoiceQuestion_DAL service = new QE_ChoiceQuestion_DAL();

        public QE_ChoiceQuestion_BLL() {
        }
        
        #region 基本数据操作
        /// <summary>
        /// The column, from, where and order strings go to the data layer as given, and values
        /// belong in param; count is filled in by the data layer.
        /// </summary>
        public DataTable Pageing(string column, string from, string where, string order, SqlParameter[] param, int pageStart, int pageEnd, out int count) {
            return service.Pageing(column, from, where, order, param, pageStart, pageEnd, out count);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(QE_ChoiceQuestion_Model model) {
            // Null means the insert joins no caller transaction.
            return service.Add(model, null);
        }

        public bool Add(QE_ChoiceQuestion_Model model, SqlTransaction tran) {
            return service.Add(model, tran);
        }
        
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(QE_ChoiceQuestion_Model model) {
            return service.Update(model, null);
        }

        public bool Update(QE_ChoiceQuestion_Model model, SqlTransaction tran) {
            return service.Update(model, tran);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(params string[] keys) {
            // One key is deleted without a transaction and gives 1 or 0. Several keys are deleted
            // on one new connection and transaction and counted, so keys a, b, c where b matches
            // nothing give 2. No keys give 0. Every key must be a GUID string, or new Guid throws
            // FormatException.
            if (keys.Length == 1) {
                if (service.Delete(string.Format("{0}=@{0}", "ecq_id"), null, new SqlParameter[] { service.ecq_idParam(new Guid(keys[0])) })) {
                    return 1;
                }
                return 0;
            } else if (keys.Length > 1) {
                using (SqlConnection connection = new SqlConnection(WebConnection.ConnectionString)) {
                    connection.Open();
                    // This transaction goes to the per-key Delete overload, so all deletions share
                    // the connection and are committed together.
                    SqlTransaction tran = connection.BeginTransaction();
                    int count = 0;
                    foreach (string one in keys) {
                        if (Delete(new Guid(one), tran)) {
                            count++;
                        }
                    }
                    // Committed even when some keys matched nothing; only the returned count shows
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
            // Builds the filter "ecq_id=@ecq_id" and binds the key through ecq_idParam, which
            // supplies the value for that placeholder.
            return service.Delete(string.Format("{0}=@{0}", "ecq_id"), tran, service.ecq_idParam(key));
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(Guid key) {
            return service.Delete(string.Format("{0}=@{0}", "ecq_id"), null, service.ecq_idParam(key));
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool isExist(string columnName, object value) {
            // The column name is put into the SQL text, so it must be a plain identifier: a letter
            // or underscore, then letters, digits or underscores. For example "ecq_type" passes,
            // while "ecq type" or an empty name returns false without querying.
            if (string.IsNullOrEmpty(columnName) || !Regex.IsMatch(columnName, "^[A-Za-z_][A-Za-z0-9_]*$")) {
                return false;
            }
            // For columnName "ecq_qid" the filter becomes "ecq_qid = @ecq_qid" and the parameter
            // is named "ecq_qid".
            return service.isExist(string.Format("{0} = @{0}", columnName), new SqlParameter(columnName, value));
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public QE_ChoiceQuestion_Model GetModel(Guid key) {
            // A null row from GetModelData produces a null model, so callers must check the
            // result.
            DataRow row = service.GetModelData(key, null);
            return DataRowToModel(row);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public QE_ChoiceQuestion_Model GetModel(Guid key,SqlTransaction tran) {
            DataRow row = service.GetModelData(key, tran);
            return DataRowToModel(row);
        }
        #endregion

        #region DataRow转Model  和 DataTable转集合List
        /// <summary>
        /// Reads twelve named columns, and indexing throws if the row lacks any of them. GUIDs,
        /// integers and dates are rebuilt from the value's string form. A NULL leaves the property
        /// unset and sets its DBNull_ flag, so callers can tell a missing value from a real one.
        /// </summary>
        public QE_ChoiceQuestion_Model DataRowToModel(DataRow row) {
            QE_ChoiceQuestion_Model model = new QE_ChoiceQuestion_Model();
            if (row != null) {
                if (row["ecq_id"] != DBNull.Value) {
                    model.ecq_id = new Guid(row["ecq_id"].ToString());
                } else {
                    model.DBNull_ecq_id = true;
                }
                if (row["ecq_qid"] != DBNull.Value) {
                    model.ecq_qid = new Guid(row["ecq_qid"].ToString());
                } else {
                    model.DBNull_ecq_qid = true;
                }
                if (row["ecq_vertical"] != DBNull.Value) {
                    // Unboxing cast, so the stored value must already be a bool, not text or a
                    // number.
                    model.ecq_vertical =(bool )row["ecq_vertical"];
                } else {
                    model.DBNull_ecq_vertical = true;
                }
                if (row["ecq_index"] != DBNull.Value) {
                    model.ecq_index = int.Parse(row["ecq_index"].ToString());
                } else {
                    model.DBNull_ecq_index = true;
                }
                if (row["ecq_questionNo"] != DBNull.Value) {
                    model.ecq_questionNo = (string)row["ecq_questionNo"];
                } else {
                    model.DBNull_ecq_questionNo = true;
                }
                if (row["ecq_type"] != DBNull.Value) {
                    model.ecq_type = int.Parse(row["ecq_type"].ToString());
                } else {
                    model.DBNull_ecq_type = true;
                }
                if (row["ecq_question"] != DBNull.Value) {
                    model.ecq_question = (string)row["ecq_question"];
                } else {
                    model.DBNull_ecq_question = true;
                }
                if (row["ecq_tip"] != DBNull.Value) {
                    model.ecq_tip = (string)row["ecq_tip"];
                } else {
                    model.DBNull_ecq_tip = true;
                }
                if (row["ecq_note"] != DBNull.Value) {
                    model.ecq_note = (string)row["ecq_note"];
                } else {
                    model.DBNull_ecq_note = true;
                }
                if (row["ecq_sort"] != DBNull.Value) {
                    model.ecq_sort = int.Parse(row["ecq_sort"].ToString());
                } else {
                    model.DBNull_ecq_sort = true;
                }
                if (row["ecq_cdate"] != DBNull.Value) {
                    // Dates pass through ToString and DateTime.Parse, both of which use the
                    // current culture.
                    model.ecq_cdate = DateTime.Parse(row["ecq_cdate"].ToString());
                } else {
                    model.DBNull_ecq_cdate = true;
                }
                if (row["ecq_udate"] != DBNull.Value) {
                    model.ecq_udate = DateTime.Parse(row["ecq_udate"].ToString());
                } else {
                    model.DBNull_ecq_udate = true;
                }
                return model;
            }
            // A null row gives null, not an empty model.
            return null;
        }
        /// <summary>
        /// 将DataTable转换成Model的集合List
        /// </summary>
        public List<QE_ChoiceQuestion_Model> DataTableToList(DataTable dt) {
            List<QE_ChoiceQuestion_Model> modelList = new List<QE_ChoiceQuestion_Model>();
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
        /// 删除问卷所有的选择题
        /// </summary>
        public int RemoveChoiceQuestion(Guid qid, SqlTransaction tran){
            // Returns the data layer's int unchanged. Save in the questionnaire layer calls this
            // inside its transaction before adding the questions again.
            return service.RemoveChoiceQuestion(qid, tran);
        }
        /// <summary>
        /// 获取问卷的选择题
        /// </summary>
        /// <param name="qid">问卷guid</param>
        public List<QE_ChoiceQuestion_Model> GetQuestionaireChoiceQuestion(Guid qid, SqlTransaction tran)
        {
            // Rows are mapped in the order the data layer's table returns them.
            return DataTableToList(service.GetQuestionaireChoiceQuestion(qid, tran));
        }
        #endregion
    }
}
