/*
 * Equipment entries attached to meeting rooms, keyed by the GUID rr_id, are stored and read
 * through a SOLLAZO_Room_Equipment_DAL instance. DataRowToModel here parses its Guid, int and
 * DateTime columns from text. The transactional Update also deletes the previous photo file from
 * disk when the photo path changes. SOLLAZO_Room_BLL calls Add and RemoveRoomEquipment with its
 * own transaction when it saves a room, so both must keep passing tran through to the DAL.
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
    /// 
    /// 表 SOLLAZO_Room_Equipment_BLL 的摘要说明
    /// 
    public class SOLLAZO_Room_Equipment_BLL
    {
        public SOLLAZO_Room_Equipment_BLL()
        { }
        /// <summary>
        /// One DAL instance per object, shared by all methods. A transaction arrives only through
        /// tran arguments.
        /// </summary>
        SOLLAZO_Room_Equipment_DAL service = new SOLLAZO_Room_Equipment_DAL();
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
            return service.Pageing(column, from, where, order, param, pageStart, pageEnd, out count);
        }
        #endregion
        #region 增加一条数据
        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <param name="model">实体</param>
        /// <returns></returns>
        public bool Add(EldaTor.SOLLAZO_Room_Equipment_Model model)
        {
            // Calls the DAL directly with a null transaction instead of through the overload; both
            // reach the same service.Add.
            return service.Add(model, null);
        }
        #endregion
        #region 增加一条数据
        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <param name="model">实体</param>
        /// <param name="tran">事物</param>
        /// <returns></returns>
        public bool Add(EldaTor.SOLLAZO_Room_Equipment_Model model, System.Data.SqlClient.SqlTransaction tran)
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
        public bool Update(EldaTor.SOLLAZO_Room_Equipment_Model model)
        {
            // Delegates to the photo-aware Update below with no transaction, so a plain update
            // also runs the old-photo cleanup.
            return Update(model, null);
        }
        #endregion
        #region 删除一条数据
        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="keys">keys</param>
        public int Delete(params string[] keys)
        {
            // Dispatch by key count: one key has no transaction, several share one, and zero keys
            // return 0. Invalid Guid text throws FormatException.
            if (keys.Length == 1)
            {
                bool result = service.Delete(string.Format("{0}=@{0}", "rr_id"), null, service.rr_idParam(new Guid(keys[0])));
                return result ? 1 : 0;
            }
            else if (keys.Length > 1)
            {
                using (SqlConnection conn = new System.Data.SqlClient.SqlConnection(WebConnection.ConnectionString))
                {
                    conn.Open();
                    // All deletes share this transaction and Commit runs after the loop. Only
                    // deletes reporting true are counted, and an exception before Commit leaves
                    // the batch uncommitted, so disposal rolls it back.
                    SqlTransaction tran = conn.BeginTransaction();
                    int count = 0;
                    foreach (string id in keys)
                    {
                        if (Delete(new Guid(id), tran))
                        {
                            count++;
                        }
                    }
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
            return service.Delete(string.Format("{0}=@{0}", "rr_id"), tran, service.rr_idParam(key));
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="key">实体</param>
        /// <returns>返回状态</returns>
        public bool Delete(Guid key)
        {
            return service.Delete(string.Format("{0}=@{0}", "rr_id"), null, service.rr_idParam(key));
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
            // The name becomes part of the SQL and the parameter name, so only identifier-shaped
            // names such as "rr_name" reach the DAL; anything else returns false.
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
        public EldaTor.SOLLAZO_Room_Equipment_Model GetModel(System.Guid key)
        {
            // Null when the DAL returns no row.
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
        public EldaTor.SOLLAZO_Room_Equipment_Model GetModel(System.Guid key, System.Data.SqlClient.SqlTransaction tran)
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
        public EldaTor.SOLLAZO_Room_Equipment_Model DataRowToModel(DataRow row)
        {
            if (row != null)
            {
                EldaTor.SOLLAZO_Room_Equipment_Model model = new EldaTor.SOLLAZO_Room_Equipment_Model();
                if (row["rr_id"] != System.Convert.DBNull)
                {
                    // The Guid column is rebuilt from its text rather than cast, so it also
                    // accepts a GUID stored as a string. Text that does not parse throws
                    // FormatException.
                    model.rr_id = new Guid(row["rr_id"].ToString());
                }
                else
                {
                    model.DBNull_rr_id = true;
                }
                if (row["rr_index"] != System.Convert.DBNull)
                {
                    // int.Parse of the text: a boxed 7 becomes "7" and then 7. A non-integer value
                    // such as "7.5" throws FormatException.
                    model.rr_index = int.Parse(row["rr_index"].ToString());
                }
                else
                {
                    model.DBNull_rr_index = true;
                }
                if (row["rr_name"] != System.Convert.DBNull)
                {
                    // String columns are cast directly and fail with InvalidCastException if the
                    // column holds another type.
                    model.rr_name = (System.String)row["rr_name"];
                }
                else
                {
                    model.DBNull_rr_name = true;
                }
                if (row["rr_rid"] != System.Convert.DBNull)
                {
                    model.rr_rid = new Guid(row["rr_rid"].ToString());
                }
                else
                {
                    model.DBNull_rr_rid = true;
                }
                if (row["rr_eid"] != System.Convert.DBNull)
                {
                    model.rr_eid = new Guid(row["rr_eid"].ToString());
                }
                else
                {
                    model.DBNull_rr_eid = true;
                }
                if (row["rr_photo"] != System.Convert.DBNull)
                {
                    model.rr_photo = (System.String)row["rr_photo"];
                }
                else
                {
                    model.DBNull_rr_photo = true;
                }
                if (row["rr_note"] != System.Convert.DBNull)
                {
                    model.rr_note = (System.String)row["rr_note"];
                }
                else
                {
                    model.DBNull_rr_note = true;
                }
                if (row["rr_cdate"] != System.Convert.DBNull)
                {
                    // DateTime.Parse reads the ToString text under the current culture. The value
                    // round-trips because both steps run on the same thread with the same culture.
                    model.rr_cdate = DateTime.Parse(row["rr_cdate"].ToString());
                }
                else
                {
                    model.DBNull_rr_cdate = true;
                }
                if (row["rr_udate"] != System.Convert.DBNull)
                {
                    model.rr_udate = DateTime.Parse(row["rr_udate"].ToString());
                }
                else
                {
                    model.DBNull_rr_udate = true;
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
        public List<EldaTor.SOLLAZO_Room_Equipment_Model> DataTableToList(DataTable dt)
        {
            List<EldaTor.SOLLAZO_Room_Equipment_Model> result = new List<EldaTor.SOLLAZO_Room_Equipment_Model>();
            // An empty table returns an empty list, never null.
            if (dt.Rows.Count == 0) return result;
            foreach (DataRow row in dt.Rows)
            {
                result.Add(DataRowToModel(row));
            }
            return result;
        }
        #endregion
        #region 更新会议室配置，包含图片
        /// <summary>
        /// 更新会议室配置，包含图片
        /// </summary>
        /// <param name="model">实体</param>
        /// <param name="tran">事务</param>
        /// <returns></returns>
        public bool Update(EldaTor.SOLLAZO_Room_Equipment_Model model, System.Data.SqlClient.SqlTransaction tran)
        {
            // Starts from a blank model, so when the incoming rr_photo is null or empty, no
            // database read happens and the comparison below uses the blank model's rr_photo.
            var oldmodel = new EldaTor.SOLLAZO_Room_Equipment_Model();
            if (!string.IsNullOrEmpty(model.rr_photo))
            {
                // The current row must be read before service.Update overwrites it, because it
                // holds the only copy of the old photo path.
                oldmodel = GetModel(model.rr_id, tran);
            }
            bool r = service.Update(model, tran);
            // The old file is removed only after a successful update and only if the path changed.
            // With old "/img/a.jpg" and new "/img/b.jpg", "~/img/a.jpg" is mapped and deleted;
            // with identical paths the file is kept.
            if (r && oldmodel.rr_photo != model.rr_photo)
            {
                // No slash is added after "~" here, unlike in SOLLAZO_Room_BLL.DeleteRoom, so a
                // stored rr_photo is expected to start with "/". This line needs
                // HttpContext.Current, which requires an active ASP.NET request.
                string path = System.Web.HttpContext.Current.Server.MapPath(string.Format("~{0}", oldmodel.rr_photo));
                if (System.IO.File.Exists(path))
                {
                    System.IO.File.Delete(path);
                }
            }
            return r;
        }



        /// <summary>
        /// 获取会议室设备信息
        /// </summary>
        /// <param name="r_id">会议室主键</param>
        /// <returns>数据集</returns>
        public DataTable GetRoomEquipment(Guid r_id)
        {
            return service.GetRoomEquipment(r_id);
        }
        /// <summary>
        /// 获取会议室设备配置主键
        /// </summary>
        /// <param name="r_id">会议室主键</param>
        /// <returns>设备配置主键集合</returns>
        public List<string> GetRoomEquipmentKeys(Guid r_id)
        {
            // Only the first column of each row is used, converted with ToString, so a Guid key
            // comes back in its hyphenated text form. A room with no rows gives an empty list.
            List<string> list = new List<string>();
            var ds = service.GetRoomEquipmentKeys(r_id);
            foreach(DataRow dr in ds.Rows)
            {
                list.Add(dr[0].ToString());
            }
            return list;
        }
        #endregion
        #region 获取所有数据
        /// <summary>
        /// 获取所有数据
        /// </summary>
        /// <returns>结果</returns>
        public DataTable GetAllData()
        {
            // Returns the DAL's table unchanged.
            return service.GetAllData();
        }
        #endregion

        #region 移除会议室的所有设备
        /// <summary>
        /// 移除会议室的所有设备
        /// </summary>
        /// <param name="r_id">会议室主键</param>
        /// <param name="tran">事务</param>
        /// <returns>操作结果</returns>
        public int RemoveRoomEquipment(Guid r_id, System.Data.SqlClient.SqlTransaction tran)
        {
            // SOLLAZO_Room_BLL.UpdateRoom calls this inside its transaction to clear a room's
            // equipment before re-adding it; the int comes straight from the DAL.
            return service.RemoveRoomEquipment(r_id, tran);
        }
        #endregion
    }
}
