/*
 * Business layer for external persons. It forwards CRUD, paging, autocomplete and list queries to
 * SOLLAZO_ExternalPerson_DAL and maps each returned row to a SOLLAZO_ExternalPerson_Model,
 * flagging NULL columns through DBNull_ properties. Multi-key deletes run inside one transaction
 * and report how many rows were removed. List lookups reuse DataTableToList, so every returned
 * model goes through the same mapping.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using EB_DAL;
using EldaTor;
using TorleNo;

namespace EB_BLL
{
    /// <summary>
    /// 对外人员管理-业务逻辑类SOLLAZO_ExternalPerson_BLL
    /// </summary>
    public class SOLLAZO_ExternalPerson_BLL
    {
        /// <summary>
        /// 数据访问对象
        /// </summary>
        private SOLLAZO_ExternalPerson_DAL service = new SOLLAZO_ExternalPerson_DAL();

        public DataTable Pageing(string column, string from, string where, string order, SqlParameter[] param, int pageStart, int pageEnd, out int count)
        {
            return service.Pageing(column, from, where, order, param, pageStart, pageEnd, out count);
        }

        #region  基础方法

        #region 添加
        ///<summary>
        ///添加一条数据
        ///</summary>
        public bool Add(SOLLAZO_ExternalPerson_Model model)
        {
            // Passing null means no caller transaction; the two-argument overload is the only call
            // into the data layer.
            return Add(model, null);
        }

        ///<summary>
        ///添加一条数据
        ///</summary>
        public bool Add(SOLLAZO_ExternalPerson_Model model, SqlTransaction tran)
        {
            return service.Add(model, tran);
        }
        #endregion

        #region 更新
        ///<summary>
        ///更新一条数据
        ///</summary>
        public bool Update(SOLLAZO_ExternalPerson_Model model)
        {
            return Update(model, null);
        }

        ///<summary>
        ///更新一条数据
        ///</summary>
        public bool Update(SOLLAZO_ExternalPerson_Model model, SqlTransaction tran)
        {
            return service.Update(model, tran);
        }
        #endregion

        #region 删除
        ///<summary>
        ///删除数据
        ///</summary>
        public int Delete(params string[] keys)
        {
            // One key is deleted without a transaction and gives 1 or 0; the text must parse as a
            // Guid, otherwise new Guid throws first.
            if (keys.Length == 1)
            {
                if (service.Delete(string.Format("{0}=@{0}", SOLLAZO_ExternalPerson_DAL.dep_id), null, service.dep_idParam(new Guid(keys[0]))))
                {
                    return 1;
                }
                return 0;
            }
            else if (keys.Length > 1)
            {
                // Several keys share one connection and transaction; only deletes that returned
                // true are counted, and all of them are committed together.
                using (SqlConnection conn = new SqlConnection(WebConnection.ConnectionString))
                {
                    conn.Open();
                    SqlTransaction tran = conn.BeginTransaction();
                    int result = 0;
                    foreach (string value in keys)
                    {
                        // An exception here leaves the loop before Commit, so no delete from this
                        // call is committed.
                        if (Delete(new Guid(value), tran) == true)
                        {
                            result++;
                        }
                    }
                    tran.Commit();
                    return result;
                }
            }
            // An empty key array returns 0 and opens no connection.
            return 0;
        }

        ///<summary>
        ///删除一条数据
        ///</summary>
        public bool Delete(Guid key, SqlTransaction tran)
        {
            return service.Delete(string.Format("{0}=@{0}", SOLLAZO_ExternalPerson_DAL.dep_id), tran, service.dep_idParam(key));
        }

        public bool Delete(Guid key)
        {
            return service.Delete(string.Format("{0}=@{0}", SOLLAZO_ExternalPerson_DAL.dep_id), null, service.dep_idParam(key));
        }
        #endregion

        ///<summary>
        ///查检一个列的值是否在表中存在
        ///</summary>
        public bool isExist(string columnName, object value)
        {
            // The column name is used both in the filter text and as the parameter name, e.g.
            // "dep_phone = @dep_phone", so it must be a plain column name.
            return service.isExist(string.Format("{0} = @{0}", columnName), new SqlParameter(columnName, value));
        }

        #region Exists
        ///<summary>
        ///是否存在该记录
        ///</summary>
        public bool Exists(string value, int type)
        {
            return service.Exists(value, type);
        }
        #endregion

        #region  获取数据

        #region 获取
        ///<summary>
        ///获取实体
        ///</summary>
        public SOLLAZO_ExternalPerson_Model GetModel(Guid key)
        {
            return DataRowToModel(service.GetModelData(key, null));
        }

        ///<summary>
        ///获取实体
        ///</summary>
        public SOLLAZO_ExternalPerson_Model GetModel(Guid key, SqlTransaction tran)
        {
            return DataRowToModel(service.GetModelData(key, tran));
        }
        #endregion

        #region  实体转换
        ///<summary>
        ///数据实体转换
        ///</summary>
        public SOLLAZO_ExternalPerson_Model DataRowToModel(DataRow row)
        {
            // Every column is unboxed directly: dep_id and dep_did as Guid, dep_index as int, the
            // name, initials, phone, email, company and job texts as string, and both dates as
            // DateTime. A NULL sets the matching DBNull_ flag and leaves the property at its
            // default.
            if (row != null)
            {
                SOLLAZO_ExternalPerson_Model model = new SOLLAZO_ExternalPerson_Model();
                if (row["dep_id"] != Convert.DBNull)
                {
                    model.dep_id = (Guid)row["dep_id"];
                }
                else
                {
                    model.DBNull_dep_id = true;
                }

                if (row["dep_index"] != Convert.DBNull)
                {
                    model.dep_index = (int)row["dep_index"];
                }
                else
                {
                    model.DBNull_dep_index = true;
                }

                if (row["dep_did"] != Convert.DBNull)
                {
                    model.dep_did = (Guid)row["dep_did"];
                }
                else
                {
                    model.DBNull_dep_did = true;
                }

                if (row["dep_name"] != Convert.DBNull)
                {
                    model.dep_name = (string)row["dep_name"];
                }
                else
                {
                    model.DBNull_dep_name = true;
                }

                if (row["dep_initials"] != Convert.DBNull)
                {
                    model.dep_initials = (string)row["dep_initials"];
                }
                else
                {
                    model.DBNull_dep_initials = true;
                }

                if (row["dep_phone"] != Convert.DBNull)
                {
                    model.dep_phone = (string)row["dep_phone"];
                }
                else
                {
                    model.DBNull_dep_phone = true;
                }

                if (row["dep_email"] != Convert.DBNull)
                {
                    model.dep_email = (string)row["dep_email"];
                }
                else
                {
                    model.DBNull_dep_email = true;
                }

                if (row["dep_company"] != Convert.DBNull)
                {
                    model.dep_company = (string)row["dep_company"];
                }
                else
                {
                    model.DBNull_dep_company = true;
                }

                if (row["dep_job"] != Convert.DBNull)
                {
                    model.dep_job = (string)row["dep_job"];
                }
                else
                {
                    model.DBNull_dep_job = true;
                }

                if (row["dep_cdate"] != Convert.DBNull)
                {
                    model.dep_cdate = (DateTime)row["dep_cdate"];
                }
                else
                {
                    model.DBNull_dep_cdate = true;
                }

                if (row["dep_udate"] != Convert.DBNull)
                {
                    model.dep_udate = (DateTime)row["dep_udate"];
                }
                else
                {
                    model.DBNull_dep_udate = true;
                }

                return model;
            }
            else
            {
                // A missing row maps to null rather than to an empty model.
                return null;
            }
        }

        ///<summary>
        ///数据集转换
        ///</summary>
        public List<SOLLAZO_ExternalPerson_Model> DataTableToList(DataTable dt)
        {
            List<SOLLAZO_ExternalPerson_Model> modelList = new List<SOLLAZO_ExternalPerson_Model>();
            // An empty table gives an empty list, never null; dt must not be null because Rows is
            // read first.
            if (dt.Rows.Count == 0)
            {
                return modelList;
            }

            foreach (DataRow row in dt.Rows)
            {
                modelList.Add(DataRowToModel(row));
            }
            return modelList;
        }
        #endregion

        /// <summary>
        /// 根据条件获取视图模型
        /// </summary>
        /// <param name="did"></param>
        /// <param name="name"></param>
        /// <param name="phone"></param>
        /// <param name="initials"></param>
        /// <param name="pageStartIndex"></param>
        /// <param name="pageEndIndex"></param>
        /// <param name="isNullAll"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public DataTable PageData(Guid[] did, string name, string phone, string initials, int pageStartIndex, int pageEndIndex, bool isNullAll, out int count)
        {
            // Passes the department id array, the name, phone and initials filters, the page
            // window and isNullAll to the data layer unchanged; count is filled there.
            return service.PageData(did, name, phone, initials, pageStartIndex, pageEndIndex, isNullAll, out count);
        }

        /// <summary>
        /// 根据环境输入框返回带对应内容值的结果集
        /// </summary>
        public DataTable GetAutoComplete(string query)
        {
            // The query text goes to the data layer unchanged, and its matching rows are returned
            // as a raw table.
            return service.GetAutoComplete(query);
        }

        /// <summary>
        /// Loads the rows for the given ids inside tran and maps every row through DataTableToList;
        /// since table rows are never null, the list holds no null entries, and its order follows
        /// the data layer's rows.
        /// </summary>
        public List<SOLLAZO_ExternalPerson_Model> GetListModel(string[] epList, SqlTransaction tran)
        {
            DataTable data = service.GetListModel(epList, tran);
            return DataTableToList(data);
        }
        #endregion
        #endregion
    }
}
