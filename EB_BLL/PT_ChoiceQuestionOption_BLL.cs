/*
 * Wraps the data-access object for choice-question options (paqo_ rows). It forwards paging, add,
 * update, delete, existence and option queries, and converts result rows into option models. Two
 * extra Add overloads build a new option row from a QE_ChoiceQuestionOption_Model: they give it a
 * fresh key, link it to a PT_ChoiceQuestion_Model's pcq_id and copy its text, sort order and
 * answer flag. One of them also records which source option produced which new key. Writes accept
 * a caller's transaction, with null standing for none, except the multi-key Delete, which opens
 * its own.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using TorleNo;
using EldaTor;
using System.Data;
using EB_DAL;



namespace EB_BLL
{
    /// <summary>
    /// PT_ChoiceQuestionOption_BLL
    /// </summary>
    public class PT_ChoiceQuestionOption_BLL
    {
        /// <summary>
        /// The only state of the class; every method reaches the database through this one
        /// data-access instance.
        /// </summary>
        private readonly PT_ChoiceQuestionOption_DAL service = new PT_ChoiceQuestionOption_DAL();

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
        public bool Add(PT_ChoiceQuestionOption_Model model)
        {
            // Forwards with a null transaction; use the overload below to join a caller's
            // transaction.
            return service.Add(model, null);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(PT_ChoiceQuestionOption_Model model, SqlTransaction tran)
        {
            return service.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PT_ChoiceQuestionOption_Model model)
        {
            return service.Update(model, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PT_ChoiceQuestionOption_Model model, SqlTransaction tran)
        {
            return service.Update(model, tran);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(params string[] keys)
        {
            // A single key is deleted without a transaction and gives 1 or 0. Several keys share
            // one transaction below. No keys give 0.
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
                    // Uses the default isolation level. Each delete's result only affects the
                    // count, and the commit happens anyway, so a batch where some keys match no
                    // row still keeps the others deleted. A key string that is not a Guid throws
                    // before Commit, and nothing from the batch is committed.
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
            // Produces the filter "paqo_id=@paqo_id", with the key supplied as a parameter rather
            // than as filter text.
            return service.Delete(string.Format("{0}=@{0}", "paqo_id"), tran, service.paqo_idParam(key));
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
            // The column name is written into the filter text, so it must look like an identifier:
            // a letter or underscore first, then letters, digits or underscores. For "paqo_sort"
            // the filter becomes "paqo_sort = @paqo_sort", while "paqo sort" returns false without
            // a query.
            if (string.IsNullOrEmpty(columnName) || !Regex.IsMatch(columnName, "^[A-Za-z_][A-Za-z0-9_]*$"))
            {
                return false;
            }
            return service.isExist(string.Format("{0} = @{0}", columnName), new SqlParameter(columnName, value));
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PT_ChoiceQuestionOption_Model GetModel(Guid key)
        {
            // Null when the data layer yields no row, since DataRowToModel maps a null row to
            // null.
            return DataRowToModel(service.GetModelData(key, null));
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PT_ChoiceQuestionOption_Model GetModel(Guid key, SqlTransaction tran)
        {
            return DataRowToModel(service.GetModelData(key, tran));
        }

        /// <summary>
        /// 得到一个对象实体ByDataRow
        /// </summary>
        public PT_ChoiceQuestionOption_Model DataRowToModel(DataRow row)
        {
            // Each column is read in turn. A DBNull sets the matching DBNull_ flag and leaves the
            // property at its default; any other value is converted. This keeps a stored null
            // distinguishable from an empty string, false or 0.
            if (row != null)
            {
                PT_ChoiceQuestionOption_Model model = new PT_ChoiceQuestionOption_Model();
                if (row["paqo_id"] != System.Convert.DBNull)
                {
                    model.paqo_id = new Guid(row["paqo_id"].ToString());
                }
                else
                {
                    model.DBNull_paqo_id = true;
                }
                if (row["paqo_cqid"] != System.Convert.DBNull)
                {
                    model.paqo_cqid = new Guid(row["paqo_cqid"].ToString());
                }
                else
                {
                    model.DBNull_paqo_cqid = true;
                }
                if (row["paqo_option"] != System.Convert.DBNull)
                {
                    // The text and flag columns are cast directly, so paqo_option must hold a
                    // string and paqo_answer a bool, otherwise InvalidCastException is thrown. The
                    // int and Guid columns instead go through their text form.
                    model.paqo_option = (string)row["paqo_option"];
                }
                else
                {
                    model.DBNull_paqo_option = true;
                }
                if (row["paqo_answer"] != System.Convert.DBNull)
                {
                    model.paqo_answer = (bool)row["paqo_answer"];
                }
                else
                {
                    model.DBNull_paqo_answer = true;
                }
                if (row["paqo_index"] != System.Convert.DBNull)
                {
                    model.paqo_index = int.Parse(row["paqo_index"].ToString());
                }
                else
                {
                    model.DBNull_paqo_index = true;
                }
                if (row["paqo_sort"] != System.Convert.DBNull)
                {
                    model.paqo_sort = int.Parse(row["paqo_sort"].ToString());
                }
                else
                {
                    model.DBNull_paqo_sort = true;
                }
                if (row["paqo_cdate"] != System.Convert.DBNull)
                {
                    // Dates are parsed from their default ToString text, which carries no
                    // fractional seconds, so 09:00:00.750 comes back as 09:00:00.
                    model.paqo_cdate = DateTime.Parse(row["paqo_cdate"].ToString());
                }
                else
                {
                    model.DBNull_paqo_cdate = true;
                }
                if (row["paqo_udate"] != System.Convert.DBNull)
                {
                    model.paqo_udate = DateTime.Parse(row["paqo_udate"].ToString());
                }
                else
                {
                    model.DBNull_paqo_udate = true;
                }
                return model;
            }
            return null;
        }

        public List<PT_ChoiceQuestionOption_Model> DataTableToList(DataTable dt)
        {
            List<PT_ChoiceQuestionOption_Model> modelList = new List<PT_ChoiceQuestionOption_Model>();
            // Returns an empty list, never null, for a table without rows; a null table throws
            // NullReferenceException.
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

        public bool Add(QE_ChoiceQuestionOption_Model option, PT_ChoiceQuestion_Model cqModel,
            Dictionary<Guid, Guid> mapOptionKey, SqlTransaction tran)
        {
            // The new row takes a fresh Guid as its key and references the target question through
            // cqModel.pcq_id. Text, sort order and answer flag are copied from the source option.
            PT_ChoiceQuestionOption_Model model = new PT_ChoiceQuestionOption_Model();
            // Creation and update stamps come from two separate DateTime.Now calls, so they may
            // differ slightly.
            model.paqo_cdate = DateTime.Now;
            model.paqo_cqid = cqModel.pcq_id;
            model.paqo_id = Guid.NewGuid();
            model.paqo_option = option.eaqo_option;
            model.paqo_sort = option.eaqo_sort;
            model.paqo_udate = DateTime.Now;
            model.paqo_answer = option.eaqo_answer;
            if (Add(model, tran))
            {
                // The pair is added only after a successful insert, so the map never points to a
                // key that was not saved under tran. For example, copying source option X to new
                // key Y adds X→Y, which lets later steps translate references from X to Y.
                // Dictionary.Add throws ArgumentException if the same eaqo_id was already mapped,
                // and by then this row has already been inserted in the transaction.
                mapOptionKey.Add(option.eaqo_id, model.paqo_id);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same copy as the overload above, but without recording the old-to-new key pair, for
        /// callers that do not need it.
        /// </summary>
        public bool Add(QE_ChoiceQuestionOption_Model option, PT_ChoiceQuestion_Model cqModel,SqlTransaction tran )
        {
            PT_ChoiceQuestionOption_Model model = new PT_ChoiceQuestionOption_Model();
            model.paqo_cdate = DateTime.Now;
            model.paqo_cqid = cqModel.pcq_id;
            model.paqo_id = Guid.NewGuid();
            model.paqo_option = option.eaqo_option;
            model.paqo_sort = option.eaqo_sort;
            model.paqo_udate = DateTime.Now;
            model.paqo_answer = option.eaqo_answer;
            // The insert result is returned as is; no key map is updated here.
            if (Add(model, tran))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 问卷的发布后的选项
        /// </summary>
        /// <param name="qnkey"></param>
        /// <returns></returns>
        public DataTable GetQuestionaireOptions(Guid qnkey)
        {
            return service.GetQuestionaireOptions(qnkey);    
        }

        /// <summary>
        /// The inlist string is passed unchanged to the data layer; this method does not check its
        /// contents.
        /// </summary>
        public DataTable GetQuestionaireOptions(string inlist)
        {
            return service.GetQuestionaireOptions(inlist);    
        }

        public DataTable GetOptionCancelQuestion(Guid qnkey)
        {
            return service.GetOptionCancelQuestion(qnkey);

        }

        public DataTable GetExcelChoiceQuestionOption(Guid qid)
        {
            return service.GetExcelChoiceQuestionOption(qid);

        }

        /// <summary>
        /// Returns the data layer's key list as is, with no conversion here.
        /// </summary>
        public List<Guid> GetQuestionaireAnswerOptionKeys(Guid qid)
        {
            return service.GetQuestionaireAnswerOptionKeys(qid);
        }
    }
}
