/*
 * Wraps a data-access object for answered choice-question rows. It forwards paging, add, update,
 * delete, existence and query calls to that object and turns result rows into models. Single-row
 * reads go through DataRowToModel, and DataTableToList reuses it for whole tables. Most write
 * methods take an optional SqlTransaction, with null passed when the caller gives none, so other
 * code can take part in a wider transaction. The multi-key Delete opens its own connection and
 * transaction instead.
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
    /// PT_AnswerChoiceQuestion_BLL
    /// </summary>
    public class PT_AnswerChoiceQuestion_BLL
    {
        /// <summary>
        /// The only state of the class: one data-access instance, created with the object and used
        /// by every method here.
        /// </summary>
        private readonly PT_AnswerChoiceQuestion_DAL service = new PT_AnswerChoiceQuestion_DAL();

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
        public bool Add(PT_AnswerChoiceQuestion_Model model)
        {
            // Null stands for no caller transaction; the overload below forwards one instead.
            return service.Add(model, null);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(PT_AnswerChoiceQuestion_Model model, SqlTransaction tran)
        {
            return service.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PT_AnswerChoiceQuestion_Model model)
        {
            return service.Update(model, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PT_AnswerChoiceQuestion_Model model, SqlTransaction tran)
        {
            return service.Update(model, tran);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(params string[] keys)
        {
            // One key is deleted without a transaction, two or more share one transaction, and an
            // empty array falls through to return 0. new Guid throws FormatException for a key
            // string that is not a Guid.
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
                    // The transaction is committed even when some deletes return false, so the
                    // result counts only the successful ones. For three keys where one delete
                    // fails, count ends at 2 and the other two deletions stay. An exception, such
                    // as a malformed key, happens before Commit and leaves the batch uncommitted.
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
            // Builds the filter "acq_id=@acq_id" and pairs it with the parameter the data layer
            // creates from the key, so the key goes in as a parameter rather than as filter text.
            return service.Delete(string.Format("{0}=@{0}", "acq_id"), tran, service.acq_idParam(key));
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
            // The column name is formatted into the filter text, not passed as a parameter. So
            // only names that start with a letter or underscore and contain just letters, digits
            // and underscores go on. "acq_index" passes, while "acq index" or "1col" returns false
            // without any query. Callers cannot tell this rejection from a false result of the
            // data layer.
            if (string.IsNullOrEmpty(columnName) || !Regex.IsMatch(columnName, "^[A-Za-z_][A-Za-z0-9_]*$"))
            {
                return false;
            }
            // For "acq_index" the filter reads "acq_index = @acq_index", and the parameter carries
            // the same name with the value.
            return service.isExist(string.Format("{0} = @{0}", columnName), new SqlParameter(columnName, value));
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PT_AnswerChoiceQuestion_Model GetModel(Guid key)
        {
            // If the data layer returns no row (null), DataRowToModel turns it into a null model,
            // so callers must check the result.
            return DataRowToModel(service.GetModelData(key, null));
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PT_AnswerChoiceQuestion_Model GetModel(Guid key, SqlTransaction tran)
        {
            return DataRowToModel(service.GetModelData(key, tran));
        }

        /// <summary>
        /// 得到一个对象实体ByDataRow
        /// </summary>
        public PT_AnswerChoiceQuestion_Model DataRowToModel(DataRow row)
        {
            // Each column is checked against DBNull. A present value is converted. A null value
            // leaves the property at its default and sets the matching DBNull_ flag, so a stored
            // null can be told apart from a real Guid.Empty or 0.
            if (row != null)
            {
                PT_AnswerChoiceQuestion_Model model = new PT_AnswerChoiceQuestion_Model();
                if (row["acq_id"] != System.Convert.DBNull)
                {
                    // Guid, int and DateTime columns are read back by parsing their ToString text
                    // rather than by a direct cast.
                    model.acq_id = new Guid(row["acq_id"].ToString());
                }
                else
                {
                    model.DBNull_acq_id = true;
                }
                if (row["acq_index"] != System.Convert.DBNull)
                {
                    model.acq_index = int.Parse(row["acq_index"].ToString());
                }
                else
                {
                    model.DBNull_acq_index = true;
                }
                if (row["acq_aqid"] != System.Convert.DBNull)
                {
                    model.acq_aqid = new Guid(row["acq_aqid"].ToString());
                }
                else
                {
                    model.DBNull_acq_aqid = true;
                }
                if (row["acq_correct"] != System.Convert.DBNull)
                {
                    // Unlike the others, this column is cast directly, so it must hold a bool (a
                    // SQL bit) or an InvalidCastException is thrown.
                    model.acq_correct = (bool)row["acq_correct"];
                }
                else
                {
                    model.DBNull_acq_correct = true;
                }
                if (row["acq_cqoid"] != System.Convert.DBNull)
                {
                    model.acq_cqoid = new Guid(row["acq_cqoid"].ToString());
                }
                else
                {
                    model.DBNull_acq_cqoid = true;
                }
                if (row["acq_cdate"] != System.Convert.DBNull)
                {
                    model.acq_cdate = DateTime.Parse(row["acq_cdate"].ToString());
                }
                else
                {
                    model.DBNull_acq_cdate = true;
                }
                if (row["acq_udate"] != System.Convert.DBNull)
                {
                    model.acq_udate = DateTime.Parse(row["acq_udate"].ToString());
                }
                else
                {
                    model.DBNull_acq_udate = true;
                }
                return model;
            }
            return null;
        }

        public List<PT_AnswerChoiceQuestion_Model> DataTableToList(DataTable dt)
        {
            List<PT_AnswerChoiceQuestion_Model> modelList = new List<PT_AnswerChoiceQuestion_Model>();
            // A table with no rows gives an empty list, never null; a null table throws
            // NullReferenceException.
            if (dt.Rows.Count == 0)
            {
                return modelList;
            }

            foreach (DataRow dataRow in dt.Rows)
            {
                // Rows of a table are never null, so every list entry is a model.
                modelList.Add(DataRowToModel(dataRow));
            }
            return modelList;
        }

        public DataTable GetAnswer(Guid aqid)
        {
            return service.GetAnswer(aqid);
        }

        public List<Guid> GetQuestionnaireAnswer(Guid pqid)
        {
            DataTable dt = service.GetQuestionnaireAnswer(pqid);
            List<Guid> keys = new List<Guid>();
            foreach (DataRow row in dt.Rows)
            {
                // Reads only the first column of each row and casts it directly, so that column
                // must hold a uniqueidentifier; a DBNull value throws InvalidCastException. Keys
                // keep the row order of the table.
                keys.Add((Guid) row[0]);
            }
            return keys;
        }

        public DataTable GetQuestionnaireExcelAnswer(Guid qid)
        {
            return service.GetQuestionnaireExcelAnswer(qid);
        }

        /// <summary>
        /// Takes a caller's transaction, possibly null, and returns the data layer's integer result
        /// unchanged.
        /// </summary>
        public int RemoveAnswer(Guid aqid, SqlTransaction tran)
        {
            return service.RemoveAnswer(aqid, tran);
        }

        public DataTable GetDemoInfo(Guid qid)
        {
            return service.GetDemoInfo(qid);
        }

        /// <summary>
        /// tableName is passed through as given; this method does no checking of its own.
        /// </summary>
        public DataTable GetQuestionnaireExcelOutAnswer(string tableName, SqlTransaction tran)
        {
            return service.GetQuestionnaireExcelOutAnswer(tableName, tran);
        }

        public bool isExistAnswer(Guid key, SqlTransaction tran)
        {
            return service.isExistAnswer(key, tran);
        }
    }
}
