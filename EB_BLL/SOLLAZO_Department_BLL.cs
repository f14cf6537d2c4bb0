/*
 * Business layer for departments. It forwards CRUD, paging and lookups to a SOLLAZO_Department_DAL
 * instance and turns the returned rows into SOLLAZO_Department_Model objects. A NULL column sets
 * the model's DBNull_ flag and leaves the property unset. On top of that it walks the d_parent
 * hierarchy: it tests ancestry with one lookup per level, deletes a department only when it has no
 * children, and renders the department table as nested JSON tree nodes, optionally with selection
 * flags and, in the user tree, a flag for departments outside those an operator manages. The tree
 * builders load every department once and search that in-memory table for each node's children.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using EB_DAL;
using EldaTor;
using TorleNo;
using Jayrock.Json;

namespace EB_BLL
{
    /// <summary>
    /// 部门管理-业务逻辑类SOLLAZO_Department_BLL
    /// </summary>
    public class SOLLAZO_Department_BLL
    {
        /// <summary>
        /// 数据访问对象
        /// </summary>
        private SOLLAZO_Department_DAL service = new SOLLAZO_Department_DAL();

        /// <summary>
        /// The paging query goes straight to the data layer; the column, from, where and order
        /// texts and the page window pass through unchanged, and count is filled by the data layer.
        /// </summary>
        public DataTable Pageing(string column, string from, string where, string order, SqlParameter[] param, int pageStart, int pageEnd, out int count)
        {
            return service.Pageing(column, from, where, order, param, pageStart, pageEnd, out count);
        }

        #region  基础方法

        #region 添加
        ///<summary>
        ///添加一条数据
        ///</summary>
        public bool Add(SOLLAZO_Department_Model model)
        {
            // Passing null means no caller transaction is supplied; the two-argument overload is
            // the single path to the data layer.
            return Add(model, null);
        }

        ///<summary>
        ///添加一条数据
        ///</summary>
        public bool Add(SOLLAZO_Department_Model model, SqlTransaction tran)
        {
            return service.Add(model, tran);
        }
        #endregion

        #region 更新
        ///<summary>
        ///更新一条数据
        ///</summary>
        public bool Update(SOLLAZO_Department_Model model)
        {
            return Update(model, null);
        }

        ///<summary>
        ///更新一条数据
        ///</summary>
        public bool Update(SOLLAZO_Department_Model model, SqlTransaction tran)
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
            // A single key is deleted without a transaction and gives 1 or 0; the key string must
            // parse as a Guid, otherwise new Guid throws before anything is deleted.
            if (keys.Length == 1)
            {
                // The filter text is built from the column constant: if it holds X, the filter
                // reads "X=@X", and d_idParam supplies the value for that parameter.
                if (service.Delete(string.Format("{0}=@{0}", SOLLAZO_Department_DAL.d_id), null,
                                   service.d_idParam(new Guid(keys[0]))))
                {
                    return 1;
                }
                return 0;
            }
            // Several keys share one connection and one transaction, so their deletes commit
            // together; the result counts only the deletes that reported success, e.g. three keys
            // with one already gone give 2.
            if (keys.Length > 1)
            {
                using (SqlConnection conn = new SqlConnection(WebConnection.ConnectionString))
                {
                    conn.Open();
                    SqlTransaction tran = conn.BeginTransaction();
                    int result = 0;
                    foreach (string value in keys)
                    {
                        // Each key goes through the transactional overload; a malformed key or a
                        // throwing delete skips Commit below, and the exception leaves the using
                        // block, which disposes the connection.
                        if (Delete(new Guid(value), tran))
                        {
                            result++;
                        }
                    }
                    // Commit runs even when some deletes returned false, so the successful ones
                    // are kept.
                    tran.Commit();
                    return result;
                }
            }
            // An empty key array deletes nothing and returns 0 without opening a connection.
            return 0;
        }

        ///<summary>
        ///删除一条数据
        ///</summary>
        public bool Delete(Guid key, SqlTransaction tran)
        {
            return service.Delete(string.Format("{0}=@{0}", SOLLAZO_Department_DAL.d_id), tran, service.d_idParam(key));
        }

        public bool Delete(Guid key)
        {
            return service.Delete(string.Format("{0}=@{0}", SOLLAZO_Department_DAL.d_id), null, service.d_idParam(key));
        }
        #endregion

        ///<summary>
        ///查检一个列的值是否在表中存在
        ///</summary>
        public bool isExist(string columnName, object value)
        {
            // columnName is placed into the filter text and also used as the parameter name, so it
            // must be a plain column name; e.g. "d_name" with value "HR" gives "d_name = @d_name".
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
        public SOLLAZO_Department_Model GetModel(Guid key)
        {
            // GetModelData supplies one row, and DataRowToModel gives null when that row is null.
            return DataRowToModel(service.GetModelData(key, null));
        }

        ///<summary>
        ///获取实体
        ///</summary>
        public SOLLAZO_Department_Model GetModel(Guid key, SqlTransaction tran)
        {
            return DataRowToModel(service.GetModelData(key, tran));
        }
        #endregion

        #region  实体转换
        ///<summary>
        ///数据实体转换
        ///</summary>
        public SOLLAZO_Department_Model DataRowToModel(DataRow row)
        {
            // Each column is copied only when it is not DBNull; otherwise the matching DBNull_
            // flag is set and the property keeps its default, so callers must check the flag
            // before trusting a value. The casts unbox directly, so every column must hold exactly
            // the cast type (Guid, int, string or DateTime), or an InvalidCastException is thrown.
            if (row != null)
            {
                SOLLAZO_Department_Model model = new SOLLAZO_Department_Model();
                if (row["d_id"] != Convert.DBNull)
                {
                    model.d_id = (Guid)row["d_id"];
                }
                else
                {
                    model.DBNull_d_id = true;
                }

                if (row["d_parent"] != Convert.DBNull)
                {
                    model.d_parent = (Guid)row["d_parent"];
                }
                else
                {
                    model.DBNull_d_parent = true;
                }

                if (row["d_index"] != Convert.DBNull)
                {
                    model.d_index = (int)row["d_index"];
                }
                else
                {
                    model.DBNull_d_index = true;
                }

                if (row["d_name"] != Convert.DBNull)
                {
                    model.d_name = (string)row["d_name"];
                }
                else
                {
                    model.DBNull_d_name = true;
                }

                if (row["d_initials"] != Convert.DBNull)
                {
                    model.d_initials = (string)row["d_initials"];
                }
                else
                {
                    model.DBNull_d_initials = true;
                }
                if (row["d_note"] != Convert.DBNull)
                {
                    model.d_note = (string)row["d_note"];
                }
                else
                {
                    model.DBNull_d_note = true;
                }

                if (row["d_cdate"] != Convert.DBNull)
                {
                    model.d_cdate = (DateTime)row["d_cdate"];
                }
                else
                {
                    model.DBNull_d_cdate = true;
                }

                if (row["d_udate"] != Convert.DBNull)
                {
                    model.d_udate = (DateTime)row["d_udate"];
                }
                else
                {
                    model.DBNull_d_udate = true;
                }

                return model;
            }
            else
            {
                return null;
            }
        }

        ///<summary>
        ///数据集转换
        ///</summary>
        public List<SOLLAZO_Department_Model> DataTableToList(DataTable dt)
        {
            List<SOLLAZO_Department_Model> modelList = new List<SOLLAZO_Department_Model>();

            // An empty table gives an empty list, never null; dt itself must not be null because
            // its Rows are read first.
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

        ///<summary>
        ///获取DropDownList数据源
        ///</summary>
        public DataTable GetOption()
        {
            return service.GetOption();
        }

        /// <summary>
        /// 根据环境输入框返回带对应内容值的结果集
        /// </summary>
        public DataTable GetAutoComplete(string query)
        {
            return service.GetAutoComplete(query);
        }

        ///<summary>
        ///获取部门用置结构当中需要的数据
        ///</summary>
        public DataTable GetAllDepartment()
        {
            return service.GetAllDepartment();
        }

        /// <summary>
        /// Fetches the department by its d_index value and converts the row the same way GetModel
        /// does, including null for no row.
        /// </summary>
        public SOLLAZO_Department_Model GetIndexModel(int index)
        {
            return DataRowToModel(service.GetIndexModel(index));
        }
        #endregion
        #endregion

        #region 扩展方法

        /// <summary>
        /// 判断部门是否包含父类
        /// </summary>
        /// <param name="did">当前部门</param>
        /// <param name="parent">父类</param>
        /// <returns></returns>
        public bool isChidren(Guid did, Guid parent)
        {
            // Walks upward from parent: it loads that record, returns false at a department whose
            // d_parent is NULL, returns true when its d_parent equals did, and otherwise repeats
            // with that d_parent. With chain A → B → C (A the root), isChidren(A, C) reads C,
            // finds parent B ≠ A, moves to B, finds parent A and returns true; isChidren(C, A)
            // reads A, whose parent is NULL, and returns false.
            SOLLAZO_Department_Model model = GetModel(parent);
            // The walk ends here at a root or at did below; each level costs one database read.
            if (model.DBNull_d_parent)
            {
                return false;
            }
            if (model.d_parent.CompareTo(did) == 0)
            {
                return true;
            }
            return isChidren(did, model.d_parent);
        }

        /// <summary>
        /// 删除当前部门
        /// </summary>
        /// <param name="did">部门ID</param>
        /// <returns>错误信息，空字符串表示无错误</returns>
        public string DeleteDepartment(Guid did)
        {
            using (SqlConnection conn = new SqlConnection(WebConnection.ConnectionString))
            {
                conn.Open();
                // Under the serializable level, the rows read by the child check stay locked until
                // the transaction commits or rolls back, so the check and the delete see the same
                // children.
                SqlTransaction tran = conn.BeginTransaction(IsolationLevel.Serializable);

                // True means child departments exist; nothing has changed, so Commit only ends the
                // transaction before the refusal message is returned.
                if (service.GetDepartmentChidrenCount(did, tran))
                {
                    tran.Commit();
                    return "机构存在子机构，无法删除！";
                }
                try
                {
                    // An empty string is the success result; callers tell the outcomes apart only
                    // by this returned text.
                    if (Delete(did, tran))
                    {
                        tran.Commit();
                        return string.Empty;
                    }
                    // Delete returned false without throwing, for example when no row matched the
                    // id, hence the message that the department may already be gone.
                    tran.Commit();
                    return "删除部门失败，可能已不存在！";
                }
                catch (Exception)
                {
                    // Any exception from the delete rolls back and returns a generic message
                    // pointing at related users or meeting rooms; the exception itself is
                    // discarded.
                    tran.Rollback();
                    return "删除失败：查看是否存在关联用户、会议室等";
                }
            }
        }

        /// <summary>
        /// 构建无选中状态树
        /// </summary>
        /// <returns></returns>
        public string BuilderTree(string currentDepart)
        {
            // A null or empty id becomes an empty selection array, so every node still carries
            // state.selected = false; only a null array given to the other overload omits state.
            if (!string.IsNullOrEmpty(currentDepart))
            {
                return BuilderTree(new string[] { currentDepart });
            }
            return BuilderTree(new string[] { });
        }

        /// <summary>
        /// 构建树
        /// </summary>
        /// <param name="currentDepart">当前选中机构</param>
        /// <returns></returns>
        public string BuilderTree(string[] currentDepart)
        {
            // The whole department table is loaded once, and every level below works on this
            // in-memory copy.
            SOLLAZO_Department_BLL deptService = new SOLLAZO_Department_BLL();
            DataTable data = deptService.GetAllDepartment();
            JsonArray jsonList = new JsonArray();
            // Roots are rows with NULL d_parent, each one element of the top-level array; a row
            // whose d_parent matches no d_id in the table is never reached.
            foreach (DataRow row in data.Select("d_parent is null "))
            {
                jsonList.Add(BuilderTr(data, row, currentDepart));
            }
            return jsonList.ToString();
        }

        /// <summary>
        /// 递归组装节点
        /// </summary>
        /// <param name="data">数据源</param>
        /// <param name="row">当前行</param>
        /// <param name="currentDepart">当前选中机构</param>
        /// <returns></returns>
        public JsonObject BuilderTr(DataTable data, DataRow row, string[] currentDepart)
        {
            JsonObject treeNode = new JsonObject();
            treeNode.Accumulate("text", row["d_name"]);
            // The id is the Guid's string form, e.g. "3f2504e0-4f89-11d3-9a0c-0305e82c3301", and a
            // node is selected only when currentDepart holds exactly that text, since Contains
            // compares strings ordinally and case-sensitively.
            string currentDepartId = row["d_id"].ToString();
            treeNode.Accumulate("id", currentDepartId);
            if (currentDepart != null)
            {
                JsonObject stateObj = new JsonObject();
                stateObj.Accumulate("selected", currentDepart.Contains(currentDepartId));
                treeNode.Accumulate("state", stateObj);
            }

            // Children are found with a DataTable filter such as d_parent='3f2504e0-…'; the table
            // is scanned once per node, so the cost grows with rows × rows.
            DataRow[] result = data.Select(string.Format("d_parent='{0}'", row["d_id"].ToString()));
            if (result.Length > 0)
            {
                JsonArray treeNodeArray = new JsonArray();
                foreach (DataRow nodeTemp in result)
                {
                    treeNodeArray.Add(BuilderTr(data, nodeTemp, currentDepart));
                }
                // nodes is added only when children exist, so leaf nodes have no nodes key.
                treeNode.Accumulate("nodes", treeNodeArray);
            }
            return treeNode;
        }

        /// <summary>
        /// 生成人员授权树
        /// </summary>
        /// <param name="currentDepart"></param>
        /// <param name="key">当前操作用户</param>
        /// <returns></returns>
        public string BuilderUserTree(string currentDepart, Guid key)
        {
            // Resolves the departments the operator manages, including all their descendants,
            // before the tree is built.
            SOLLAZO_Employee_Department_BLL edService = new SOLLAZO_Employee_Department_BLL();
            List<Guid> fList = edService.GetDepartmentOfUserManager(key);
            return BuilderUserTree(currentDepart, key, fList);
        }

        /// <summary>
        /// 生成人员授权树
        /// </summary>
        /// <param name="currentDepart"></param>
        /// <param name="key">当前操作用户</param>
        /// <returns></returns>
        public string BuilderUserTree(string[] currentDepart, Guid key)
        {
            SOLLAZO_Employee_Department_BLL edService = new SOLLAZO_Employee_Department_BLL();
            List<Guid> fList = edService.GetDepartmentOfUserManager(key);
            return BuilderUserTree(currentDepart, key, fList);
        }

        /// <summary>
        /// 生成人员授权树
        /// </summary>
        /// <param name="currentDepart"></param>
        /// <param name="key">当前操作用户</param>
        /// <returns></returns>
        public string BuilderUserTree(string currentDepart, Guid key, List<Guid> userDepartList)
        {
            if (!string.IsNullOrEmpty(currentDepart))
            {
                return BuilderUserTree(new string[] { currentDepart }, key, userDepartList);
            }
            return BuilderUserTree(new string[] { }, key, userDepartList);
        }

        /// <summary>
        /// 生成人员授权树
        /// </summary>
        /// <param name="currentDepart"></param>
        /// <param name="key">当前操作用户</param>
        /// <returns></returns>
        public string BuilderUserTree(string[] currentDepart, Guid key, List<Guid> userDepartList)
        {
            SOLLAZO_Department_BLL deptService = new SOLLAZO_Department_BLL();
            DataTable data = deptService.GetAllDepartment();
            JsonArray jsonList = new JsonArray();
            foreach (DataRow row in data.Select("d_parent is null "))
            {
                jsonList.Add(BuilderUserTreeNode(data, row, currentDepart, userDepartList));
            }
            return jsonList.ToString();
        }

        /// <summary>
        /// 人员授权递归组装节点
        /// </summary>
        /// <param name="data">数据源</param>
        /// <param name="row">当前行</param>
        /// <param name="currentDepart">当前选中机构</param>
        /// <returns></returns>
        public JsonObject BuilderUserTreeNode(DataTable data, DataRow row, string[] currentDepart, List<Guid> userDepartList)
        {
            JsonObject treeNode = new JsonObject();
            treeNode.Accumulate("text", row["d_name"]);
            // The JSON id is the Guid value itself, while selection is tested against its string
            // form.
            Guid did = (Guid)row["d_id"];
            treeNode.Accumulate("id", did);
            // state is always attached here; with both lists null it is an empty object.
            JsonObject stateObj = new JsonObject();
            if (currentDepart != null)
            {
                stateObj.Accumulate("selected", currentDepart.Contains(did.ToString()));
            }
            if (userDepartList != null)
            {
                // np is true for departments outside userDepartList; e.g. with the list [A, B],
                // node C gets np = true and node A gets np = false.
                stateObj.Accumulate("np", !userDepartList.Contains(did));
            }
            treeNode.Accumulate("state", stateObj);

            DataRow[] result = data.Select(string.Format("d_parent='{0}'", row["d_id"].ToString()));
            if (result.Length > 0)
            {
                JsonArray treeNodeArray = new JsonArray();
                foreach (DataRow nodeTemp in result)
                {
                    treeNodeArray.Add(BuilderUserTreeNode(data, nodeTemp, currentDepart, userDepartList));
                }
                treeNode.Accumulate("nodes", treeNodeArray);
            }
            return treeNode;
        }

        public DataTable GetChildrenDepartment(Guid[] list)
        {
            // Builds a quoted, comma-separated id list for an IN clause; two ids give 'id1','id2'
            // once the trailing comma is removed below.
            StringBuilder sb = new StringBuilder();
            foreach (Guid id in list)
            {
                sb.Append("'");
                sb.Append(id);
                sb.Append("'");
                sb.Append(",");
            }
            // With no ids the list becomes NULL, and "d_parent in (NULL)" matches no rows, so an
            // empty array yields an empty table.
            string inids = sb.Length > 0 ? sb.Remove(sb.Length - 1, 1).ToString() : "NULL";
            // Only direct children of the given departments come back, and only their d_id column,
            // which callers read by position.
            string sql = string.Format("Select {0} From SOLLAZO_Department Where d_parent in ({1})", SOLLAZO_Department_DAL.d_id, inids);
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, sql);
        }
        #endregion
    }
}
