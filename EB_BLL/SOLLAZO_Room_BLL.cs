/*
 * Meeting-room records keyed by the GUID r_id are handled here, and plain CRUD and row mapping
 * follow the same pattern as the other BLL classes. AddRoom and UpdateRoom write a room together
 * with its equipment rows in one transaction they open themselves. They pass that transaction to
 * SOLLAZO_Room_Equipment_BLL for each equipment row. UpdateRoom replaces the room's whole
 * equipment set by removing the existing rows before inserting the supplied list. DeleteRoom reads
 * the room before deleting it, so the photo file the row named can then be removed from disk. The
 * remaining query methods pass their arguments straight to a SOLLAZO_Room_DAL instance.
 */
namespace EB_BLL
{
    using System;
    using System.Data;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using TorleNo;
    using EB_DAL;
    using EvmeTix;
    using EldaTor;
    /// 
    /// 表 SOLLAZO_Room_BLL 的摘要说明
    /// 
    public class SOLLAZO_Room_BLL
    {
        public SOLLAZO_Room_BLL()
        { }
        /// <summary>
        /// Shared by every method of this object. A transaction reaches it only through tran
        /// arguments.
        /// </summary>
        SOLLAZO_Room_DAL service = new SOLLAZO_Room_DAL();
        #region 获取分页
        /// <summary>
        /// 获取分页
        /// </summary>
        /// <param name="column">列</param>
        /// <param name="from">表</param>
        /// <param name="where">条件</param>
        /// <param name="order">排序</param>
        /// <param name="param">参数</param>
        /// <param name="pageStart">起始行</param>
        /// <param name="pageEnd">结束行</param>
        /// <param name="count">总数</param>
        /// <returns></returns>
        public System.Data.DataTable Pageing(string column, string from, string where, string order, SqlParameter[] param, int pageStart, int pageEnd, out int count)
        {
            // Forwards the paging request unchanged. Where, order and column are SQL text, values
            // go in param, and count gets the DAL's total.
            return service.Pageing(column, from, where, order, param, pageStart, pageEnd, out count);
        }
        #endregion
        #region 增加一条数据
        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <param name="model">实体</param>
        /// <returns></returns>
        public bool Add(EldaTor.SOLLAZO_Room_Model model)
        {
            // Delegates with a null transaction, so AddRoom and this method reach the DAL through
            // the same overload.
            return Add(model, null);
        }
        #endregion
        #region 增加一条数据
        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <param name="model">实体</param>
        /// <param name="tran">事物</param>
        /// <returns></returns>
        public bool Add(EldaTor.SOLLAZO_Room_Model model, System.Data.SqlClient.SqlTransaction tran)
        {
            return service.Add(model, tran);
        }
        #endregion
        #region 更新一條數據
        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="model">实体</param>
        /// <returns></returns>
        public bool Update(EldaTor.SOLLAZO_Room_Model model)
        {
            return Update(model, null);
        }
        #endregion
        #region 更新一条数据
        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="model">实体</param>
        /// <param name="tran">事务</param>
        /// <returns>返回状态，成功返回true,否则返回false</returns>
        public bool Update(EldaTor.SOLLAZO_Room_Model model, System.Data.SqlClient.SqlTransaction tran)
        {
            return service.Update(model, tran);
        }
        #endregion
        #region 删除一条数据
        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="keys">keys</param>
        public int Delete(params string[] keys)
        {
            // One key deletes without a transaction; several keys are deleted in a shared
            // transaction; an empty array returns 0. Keys are parsed with new Guid, which throws
            // FormatException on bad text.
            if (keys.Length == 1)
            {
                // Builds "r_id=@r_id" and returns 1 or 0 so the single-key path reports a count
                // like the batch path. Unlike DeleteRoom, this does not remove the room's photo
                // file.
                bool result = service.Delete(string.Format("{0}=@{0}", "r_id"), null, service.r_idParam(new Guid(keys[0])));
                return result ? 1 : 0;
            }
            else if (keys.Length > 1)
            {
                // Keys are deleted one by one on this transaction, and only deletes reporting true
                // are counted: keys x and y where y reports false return 1.
                using (SqlConnection conn = new System.Data.SqlClient.SqlConnection(WebConnection.ConnectionString))
                {
                    conn.Open();
                    SqlTransaction tran = conn.BeginTransaction();
                    int count = 0;
                    foreach (string id in keys)
                    {
                        if (Delete(new Guid(id), tran))
                        {
                            count++;
                        }
                    }
                    // Commits once, after all keys were tried. If a key fails to parse, this line
                    // is not reached and the connection's disposal rolls back earlier deletes.
                    tran.Commit();
                    return count;
                }
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="key">实体主键</param>
        /// <param name="tran">事务</param>
        /// <returns>返回状态</returns>
        public bool Delete(Guid key, System.Data.SqlClient.SqlTransaction tran)
        {
            return service.Delete(string.Format("{0}=@{0}", "r_id"), tran, service.r_idParam(key));
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="key">实体</param>
        /// <returns>返回状态</returns>
        public bool Delete(Guid key)
        {
            return service.Delete(string.Format("{0}=@{0}", "r_id"), null, service.r_idParam(key));
        }
        #endregion
        #region 是否存在数据
        /// <summary>
        /// 是否存在数据
        /// </summary>
        /// <param name="columnName">列名</param>
        /// <param name="value">值</param>
        /// <returns>返回状态</returns>
        public bool isExist(string columnName, object value)
        {
            // columnName is spliced into SQL and used as the parameter name, so it must match the
            // identifier pattern: "r_name" passes, while "r_name;" or an empty name returns false
            // with no query.
            if (string.IsNullOrEmpty(columnName) || !System.Text.RegularExpressions.Regex.IsMatch(columnName, "^[A-Za-z_][A-Za-z0-9_]*$"))
            {
                return false;
            }
            return service.isExist(string.Format("{0} = @{0}", columnName), new SqlParameter(columnName, value));
        }
        #endregion
        #region 获取一个对象
        /// <summary>
        /// 获取一个对象
        /// </summary>
        /// <param name="key">主键</param>
        /// <returns>实体</returns>
        public EldaTor.SOLLAZO_Room_Model GetModel(System.Guid key)
        {
            // May return null: a missing row from GetModelData maps to a null model.
            return DataRowToModel(service.GetModelData(key, null));
        }
        #endregion
        #region 获取一个对象
        /// <summary>
        /// 获取一个对象
        /// </summary>
        /// <param name="key">主键</param>
        /// <param name="tran">事务</param>
        /// <returns>实体</returns>
        public EldaTor.SOLLAZO_Room_Model GetModel(System.Guid key, System.Data.SqlClient.SqlTransaction tran)
        {
            return DataRowToModel(service.GetModelData(key, tran));
        }
        #endregion
        #region DataRowToModel
        /// <summary>
        /// DataRow转换为实体对象
        /// </summary>
        /// <param name="row">DataRow</param>
        /// <returns>实体对象</returns>
        public EldaTor.SOLLAZO_Room_Model DataRowToModel(DataRow row)
        {
            if (row != null)
            {
                EldaTor.SOLLAZO_Room_Model model = new EldaTor.SOLLAZO_Room_Model();
                // Each column is checked for DBNull.Value before a direct cast to Guid, Int32,
                // String, Boolean or DateTime. A stored type that differs from the cast throws
                // InvalidCastException, and a null sets the DBNull_ flag instead of the value.
                if (row["r_id"] != System.Convert.DBNull)
                {
                    model.r_id = (System.Guid)row["r_id"];
                }
                else
                {
                    model.DBNull_r_id = true;
                }
                if (row["r_index"] != System.Convert.DBNull)
                {
                    model.r_index = (System.Int32)row["r_index"];
                }
                else
                {
                    model.DBNull_r_index = true;
                }
                if (row["r_did"] != System.Convert.DBNull)
                {
                    model.r_did = (System.Guid)row["r_did"];
                }
                else
                {
                    model.DBNull_r_did = true;
                }
                if (row["r_name"] != System.Convert.DBNull)
                {
                    model.r_name = (System.String)row["r_name"];
                }
                else
                {
                    model.DBNull_r_name = true;
                }
                if (row["r_size"] != System.Convert.DBNull)
                {
                    model.r_size = (System.Int32)row["r_size"];
                }
                else
                {
                    model.DBNull_r_size = true;
                }
                if (row["r_maxNumber"] != System.Convert.DBNull)
                {
                    model.r_maxNumber = (System.Int32)row["r_maxNumber"];
                }
                else
                {
                    model.DBNull_r_maxNumber = true;
                }
                if (row["r_position"] != System.Convert.DBNull)
                {
                    model.r_position = (System.String)row["r_position"];
                }
                else
                {
                    model.DBNull_r_position = true;
                }
                if (row["r_note"] != System.Convert.DBNull)
                {
                    model.r_note = (System.String)row["r_note"];
                }
                else
                {
                    model.DBNull_r_note = true;
                }
                if (row["r_photo"] != System.Convert.DBNull)
                {
                    model.r_photo = (System.String)row["r_photo"];
                }
                else
                {
                    model.DBNull_r_photo = true;
                }
                // r_disable and r_bespeak must come back as bool values, as SqlClient returns for
                // a bit column.
                if (row["r_disable"] != System.Convert.DBNull)
                {
                    model.r_disable = (System.Boolean)row["r_disable"];
                }
                else
                {
                    model.DBNull_r_disable = true;
                }
                if (row["r_bespeak"] != System.Convert.DBNull)
                {
                    model.r_bespeak = (System.Boolean)row["r_bespeak"];
                }
                else
                {
                    model.DBNull_r_bespeak = true;
                }
                if (row["r_cdate"] != System.Convert.DBNull)
                {
                    model.r_cdate = (System.DateTime)row["r_cdate"];
                }
                else
                {
                    model.DBNull_r_cdate = true;
                }
                if (row["r_udate"] != System.Convert.DBNull)
                {
                    model.r_udate = (System.DateTime)row["r_udate"];
                }
                else
                {
                    model.DBNull_r_udate = true;
                }
                return model;
            }
            return null;
        }
        #endregion
        #region 获取list
        /// <summary>
        /// 获取list
        /// </summary>
        /// <param name="dt">数据集</param>
        /// <returns>实体list</returns>
        public List<EldaTor.SOLLAZO_Room_Model> DataTableToList(DataTable dt)
        {
            List<EldaTor.SOLLAZO_Room_Model> result = new List<EldaTor.SOLLAZO_Room_Model>();
            // An empty table gives an empty list rather than null.
            if (dt.Rows.Count == 0) return result;
            foreach (DataRow row in dt.Rows)
            {
                result.Add(DataRowToModel(row));
            }
            return result;
        }
        #endregion
        #region 添加会议室，包含设备列表
        /// <summary>
        /// 添加会议室，包含设备列表
        /// </summary>
        /// <param name="model">会议室实体</param>
        /// <param name="remList">会议室设备配置列表</param>
        /// <returns>添加状态</returns>
        public bool AddRoom(EldaTor.SOLLAZO_Room_Model model, List<SOLLAZO_Room_Equipment_Model> remList)
        {
            // Takes no transaction argument and opens its own connection and transaction. The room
            // row is written first, then each equipment model in remList on the same transaction.
            using (SqlConnection conn = new System.Data.SqlClient.SqlConnection(WebConnection.ConnectionString))
            {
                conn.Open();
                SqlTransaction tran = conn.BeginTransaction();
                if (Add(model, tran))//添加会议室
                {
                    SOLLAZO_Room_Equipment_BLL blRE = new SOLLAZO_Room_Equipment_BLL();
                    //添加会议室上的设备
                    foreach (var rr in remList)
                    {
                        // The first equipment insert reporting false rolls back everything,
                        // including the room, and returns false. With three items where the second
                        // fails, the room and first item are undone and the third is never tried.
                        if (!blRE.Add(rr, tran))
                        {
                            tran.Rollback();
                            return false;
                        }
                    }
                }
                else
                {
                    // If the room itself is not added, nothing else is attempted and the
                    // transaction is rolled back.
                    tran.Rollback();
                    return false;
                }
                // Reached only when the room and every equipment row succeeded; an empty remList
                // commits just the room.
                tran.Commit();
                return true;
            }
        }
        #endregion
        #region 修改会议室，包含设备列表
        /// <summary>
        /// 修改会议室，包含设备列表
        /// </summary>
        /// <param name="model">会议室实体</param>
        /// <param name="remList">会议室设备配置列表</param>
        /// <returns>修改状态</returns>
        public bool UpdateRoom(EldaTor.SOLLAZO_Room_Model model, List<SOLLAZO_Room_Equipment_Model> remList)
        {
            using (SqlConnection conn = new System.Data.SqlClient.SqlConnection(WebConnection.ConnectionString))
            {
                conn.Open();
                SqlTransaction tran = conn.BeginTransaction();
                if (Update(model, tran))//修改会议室
                {
                    SOLLAZO_Room_Equipment_BLL blRE = new SOLLAZO_Room_Equipment_BLL();
                    // Existing equipment for model.r_id is removed before remList is re-added, so
                    // the list replaces the room's equipment rather than merging with it. If a
                    // later Add fails, the rollback restores the removed rows too.
                    blRE.RemoveRoomEquipment(model.r_id, tran);
                    //添加会议室上的设备
                    foreach (var rr in remList)
                    {
                        if (!blRE.Add(rr, tran))
                        {
                            tran.Rollback();
                            return false;
                        }
                    }
                }
                else
                {
                    tran.Rollback();
                    return false;
                }
                // Commits the room update, the removal and all re-added equipment as one unit.
                tran.Commit();
                return true;
            }
        }
        #endregion
        #region 获取会议室使用情况
        /// <summary>
        /// 获取会议室使用情况
        /// </summary>
        /// <param name="rid">会议室id</param>
        /// <param name="start">起始时间</param>
        /// <param name="end">结束时间</param>
        /// <returns>会议室使用列表</returns>
        public System.Data.DataTable GetRoomUse(System.Guid rid, DateTime start, DateTime end)
        {
            // Pass-through to the DAL with the room key and the start and end times.
            return service.GetRoomUse(rid, start, end);
        }
        #endregion
        #region 通过人员所在机构获取可用会议室
        /// <summary>
        /// 通过人员所在机构获取可用会议室
        /// </summary>
        /// <param name="userID">登录人主键</param>
        /// <param name="minNumber">最小就任人数</param>
        /// <param name="maxNumber">最大就任人数</param>
        /// <param name="list">设备列表</param>
        /// <returns>会议室列表</returns>
        public DataTable GetEnableRoomList(Guid userID, int minNumber, int maxNumber, string[] list)
        {
            // Pass-through with the user key, the attendee bounds and the equipment list; the
            // parameter-less overload below forwards only the user key.
            return service.GetEnableRoomList(userID, minNumber, maxNumber, list);
        }
        #endregion
        #region 通过人员所在机构获取可用会议室
        /// <summary>
        /// 通过人员所在机构获取可用会议室
        /// </summary>
        /// <param name="userID">登录人主键</param>
        /// <returns>会议室列表</returns>
        public DataTable GetEnableRoomList(Guid userID)
        {
            return service.GetEnableRoomList(userID);
        }
        #endregion
        #region 获取会议室选项
        /// <summary>
        /// 获取会议室选项
        /// </summary>
        /// <returns>选项</returns>
        public DataTable GetRoomOption()
        {
            // Returns whatever option table the DAL builds.
            return service.GetRoomOption();
        }
        #endregion
        #region 删除会议室
        /// <summary>
        /// 删除会议室
        /// </summary>
        /// <param name="key">主键</param>
        /// <returns>执行状态</returns>
        public bool DeleteRoom(Guid key)
        {
            // The model is read before the delete because the photo path is stored only in the row
            // being removed.
            var model = GetModel(key);
            // Uses the same "r_id=@r_id" filter as Delete(Guid), with no transaction, so the row
            // removal cannot be rolled back together with the file removal.
            if (service.Delete(string.Format("{0}=@{0}", "r_id"), null, service.r_idParam(key)))
            {
                // Runs only after a successful delete and needs HttpContext.Current, so it
                // requires a live ASP.NET request. The stored path gets a "~/" prefix: r_photo
                // "upload/r.jpg" becomes "~/upload/r.jpg" and is mapped to the physical file under
                // the application root.
                string path = System.Web.HttpContext.Current.Server.MapPath(string.Format("~/{0}", model.r_photo));
                // A missing file is skipped silently; the method still returns true because the
                // row was deleted.
                if (System.IO.File.Exists(path))
                {
                    System.IO.File.Delete(path);
                }
                return true;
            }
            return false;
        }
        #endregion
        #region 分页显示
        /// <summary>
        /// 获取分页数据
        /// </summary>
        /// <param name="did">构列表</param>
        /// <param name="name">参加人名称</param>
        /// <param name="pageStartIndex">起始行</param>
        /// <param name="pageEndIndex">结束行</param>
        /// <param name="isNullAll">无条件时是否返回所有数据</param>
        /// <param name="count">总数</param>
        /// <returns>数据集</returns>
        public System.Data.DataTable PageData(Guid[] did, string name, int pageStartIndex, int pageEndIndex, bool isNullAll, out int count)
        {
            // Forwards the key list, name filter and row range. count receives the total, and
            // isNullAll is passed on for the DAL to apply.
            return service.PageData(did, name, pageStartIndex, pageEndIndex, isNullAll, out count);
        }
        #endregion
        #region 判断该人是否有创建会议室的权限
        /// <summary>
        /// 判断该人是否有创建会议室的权限
        /// </summary>
        /// <param name="eid">职员主键</param>
        /// <param name="did">机构主键</param>
        /// <returns>判断结果</returns>
        public bool isAllowCreateMeeting(Guid eid, Guid did)
        {
            // Passes a null transaction, so the check runs outside any caller transaction.
            return service.isAllowCreateMeeting(eid, did, null);
        }
        #endregion
    }
}
