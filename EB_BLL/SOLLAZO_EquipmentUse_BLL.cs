/*
 * Business layer for equipment-use time slots, built on SOLLAZO_EquipmentUse_DAL. Besides CRUD,
 * paging and row-to-model mapping, it checks proposed slots against existing use through
 * IsTimeOverlap. That check can run alone (isOverlap) or before an insert (AddUseTime).
 * SOLLAZO_Booking_BLL also calls IsTimeOverlap and Add with its own transaction when creating and
 * approving bookings. Methods that open a connection return an empty string on success and a
 * message otherwise.
 */
using System;
using System.Data;
using EldaTor;
using EB_DAL;
using System.Data.SqlClient;
using System.Collections.Generic;
using TorleNo;

namespace EB_BLL
{
    public class SOLLAZO_EquipmentUse_BLL
    {
        /// <summary>
        /// Shared DAL instance. Overloads without a SqlTransaction pass null to it in place of one.
        /// </summary>
        SOLLAZO_EquipmentUse_DAL service = new SOLLAZO_EquipmentUse_DAL();


        public DataTable Pageing(string column, string from, string where, string order, SqlParameter[] param, int pageStart, int pageEnd, out int count)
        {
            return service.Pageing(column, from, where, order, param, pageStart, pageEnd, out count);
        }

        public bool Add(SOLLAZO_EquipmentUse_Model model)
        {
            return service.Add(model, null);
        }
        public bool Add(SOLLAZO_EquipmentUse_Model model, SqlTransaction tran)
        {
            return service.Add(model, tran);
        }

        public bool Update(SOLLAZO_EquipmentUse_Model model)
        {
            return service.Update(model, null);
        }
        public bool Update(SOLLAZO_EquipmentUse_Model model, SqlTransaction tran)
        {
            return service.Update(model, tran);
        }


        /// <summary>
        /// Returns the count of deleted slots. One key is deleted without a transaction, several
        /// keys in one committed transaction that counts each successful deletion, and no keys give
        /// 0. Non-Guid text throws FormatException.
        /// </summary>
        public int Delete(params string[] keys)
        {
            if (keys.Length == 1)
            {
                if (Delete(new Guid(keys[0])) == false)
                {
                    return 0;
                }

                return 1;
            }
            else if (keys.Length > 1)
            {
                using (SqlConnection conn = new SqlConnection(WebConnection.ConnectionString))
                {
                    conn.Open();
                    SqlTransaction tran = conn.BeginTransaction();
                    int count = 0;
                    foreach (string Id in keys)
                    {
                        if (Delete(new Guid(Id), tran) == true)
                            count++;
                    }
                    tran.Commit();
                    return count;
                }
            }
            return 0;

        }

        public bool Delete(Guid key, SqlTransaction tran)
        {
            return service.Delete(string.Format("{0}=@{0}", "eu_id"), tran, service.eu_idParam(key));
        }

        public bool Delete(Guid key)
        {
            return Delete(key, null);
        }


        public bool isExist(string columnName, object value)
        {
            return service.isExist(string.Format("{0} = @{0}", columnName), new SqlParameter(columnName, value));
        }

        public SOLLAZO_EquipmentUse_Model GetModel(Guid key)
        {
            return DataRowToModel(service.GetModelData(key, null));
        }
        public SOLLAZO_EquipmentUse_Model GetModel(Guid key, SqlTransaction tran)
        {
            return DataRowToModel(service.GetModelData(key, tran));
        }

        /// <summary>
        /// Copies each column into the model by name, parsing the text form of each non-null value
        /// into a Guid or a DateTime, or an int for eu_index. A DBNull column sets its DBNull_
        /// flag, so a slot with a null eu_bid comes back with DBNull_eu_bid = true. A null row
        /// returns null.
        /// </summary>
        public SOLLAZO_EquipmentUse_Model DataRowToModel(DataRow row)
        {
            if (row != null)
            {
                SOLLAZO_EquipmentUse_Model model = new SOLLAZO_EquipmentUse_Model();
                if (row["eu_id"] != Convert.DBNull)
                {
                    model.eu_id = new Guid(row["eu_id"].ToString());
                }
                else
                {
                    model.DBNull_eu_id = true;
                }
                if (row["eu_index"] != Convert.DBNull)
                {
                    model.eu_index = int.Parse(row["eu_index"].ToString());
                }
                else
                {
                    model.DBNull_eu_index = true;
                }
                if (row["eu_uid"] != Convert.DBNull)
                {
                    model.eu_uid = new Guid(row["eu_uid"].ToString());
                }
                else
                {
                    model.DBNull_eu_uid = true;
                }
                if (row["eu_pid"] != Convert.DBNull)
                {
                    model.eu_pid = new Guid(row["eu_pid"].ToString());
                }
                else
                {
                    model.DBNull_eu_pid = true;
                }
                if (row["eu_eid"] != Convert.DBNull)
                {
                    model.eu_eid = new Guid(row["eu_eid"].ToString());
                }
                else
                {
                    model.DBNull_eu_eid = true;
                }
                if (row["eu_udid"] != Convert.DBNull)
                {
                    model.eu_udid = new Guid(row["eu_udid"].ToString());
                }
                else
                {
                    model.DBNull_eu_udid = true;
                }
                if (row["eu_bid"] != Convert.DBNull)
                {
                    model.eu_bid = new Guid(row["eu_bid"].ToString());
                }
                else
                {
                    model.DBNull_eu_bid = true;
                }
                if (row["eu_start"] != Convert.DBNull)
                {
                    model.eu_start = DateTime.Parse(row["eu_start"].ToString());
                }
                else
                {
                    model.DBNull_eu_start = true;
                }
                if (row["eu_end"] != Convert.DBNull)
                {
                    model.eu_end = DateTime.Parse(row["eu_end"].ToString());
                }
                else
                {
                    model.DBNull_eu_end = true;
                }
                if (row["eu_cdate"] != Convert.DBNull)
                {
                    model.eu_cdate = DateTime.Parse(row["eu_cdate"].ToString());
                }
                else
                {
                    model.DBNull_eu_cdate = true;
                }
                if (row["eu_edate"] != Convert.DBNull)
                {
                    model.eu_edate = DateTime.Parse(row["eu_edate"].ToString());
                }
                else
                {
                    model.DBNull_eu_edate = true;
                }

                return model;
            }
            return null;
        }

        /// <summary>
        /// One model per row, in table order. An empty table gives an empty list.
        /// </summary>
        public List<SOLLAZO_EquipmentUse_Model> DataTableToList(DataTable dt)
        {
            List<SOLLAZO_EquipmentUse_Model> modelList = new List<SOLLAZO_EquipmentUse_Model>();
            if (dt.Rows.Count == 0)
            {
                return modelList;
            }
            int rowsCount = dt.Rows.Count;
            for (int n = 0; n < rowsCount; n++)
            {
                DataRow row = dt.Rows[n];
                modelList.Add(DataRowToModel(row));
            }
            return modelList;
        }


        /// <summary>
        /// 获取设备使用时间
        /// </summary>
        /// <param name="eid">设备id</param>
        /// <param name="start">开始范围</param>
        /// <param name="end">结束范围</param>
        public DataTable GetEquipmentUse(Guid eid, DateTime start, DateTime end)
        {
            return service.GetEquipmentUse(eid, start, end);
        }

        /// <summary> 
        /// 获取分配给预约的使用时间
        /// </summary>
        /// <param name="b_id">预约id</param>
        public DataTable GetBookingUseTime(Guid b_id)
        {
            return service.GetBookingUseTime(b_id);
        }

        /// <summary>
        /// Checks parallel lists of proposed slots, pairing starts[i] with ends[i], and stops at
        /// the first bad pair. A mismatch in list lengths returns before any connection is opened.
        /// A reversed or zero-length pair returns the date message, and an overlap returns a
        /// message with both times as yyyy-MM-dd HH:mm. Nothing is written, the transaction is
        /// committed at the end, and empty lists return an empty string.
        /// </summary>
        public string isOverlap(Guid eid, List<DateTime> starts, List<DateTime> ends)
        {
            if (starts.Count != ends.Count) return "参数错误！";

            using (SqlConnection conn = new SqlConnection(WebConnection.ConnectionString))
            {
                // The transaction uses the default isolation level and carries only reads.
                conn.Open(); SqlTransaction tran = conn.BeginTransaction();

                for (int i = 0; i < starts.Count; i++)
                {
                    // Equal times count as invalid: CompareTo returns 0 for 09:00 to 09:00.
                    if (starts[i].CompareTo(ends[i]) >= 0)
                    {
                        tran.Rollback();
                        return "使用起始日期不能大于截止日期，无效的时间分配！";
                    }

                    if (IsTimeOverlap(eid, starts[i], ends[i], tran))
                    {
                        tran.Rollback(); return string.Format("{0}至{1} 和现有时间发生重叠，请重新分配时间！", starts[i].ToString("yyyy-MM-dd HH:mm"), ends[i].ToString("yyyy-MM-dd HH:mm"));
                    }
                }
                tran.Commit();
                return string.Empty;
            }
        }

        /// <summary>
        /// Single-slot form of the check. Unlike the list form, it does not test that starts is
        /// before ends; it only asks IsTimeOverlap.
        /// </summary>
        public string isOverlap(Guid eid, DateTime starts, DateTime ends)
        {
            using (SqlConnection conn = new SqlConnection(WebConnection.ConnectionString))
            {
                conn.Open(); SqlTransaction tran = conn.BeginTransaction();


                if (IsTimeOverlap(eid, starts, ends, tran))
                {
                    tran.Rollback(); return string.Format("{0}至{1} 和现有时间发生重叠，请重新分配时间！", starts.ToString("yyyy-MM-dd HH:mm"), ends.ToString("yyyy-MM-dd HH:mm"));
                }
                tran.Commit();
                return string.Empty;
            }
        }

        /// <summary>
        /// Passes its arguments and the caller's transaction straight to the DAL. Callers in this
        /// document pass an equipment id (b_eid or eu_eid) as the first argument and treat true as
        /// a clash with existing use.
        /// </summary>
        public bool IsTimeOverlap(Guid eu_bid, DateTime eu_start, DateTime eu_end, SqlTransaction tran)
        {
            return service.IsTimeOverlap(eu_bid, eu_start, eu_end, tran);
        }

        /// <summary>
        /// Validates and inserts one slot. The date order is checked before any connection is
        /// opened. The overlap check and the insert then run in one Serializable transaction, so
        /// another transaction cannot add an overlapping slot between them. Returns an empty string
        /// on success, otherwise the message after rollback.
        /// </summary>
        public string AddUseTime(SOLLAZO_EquipmentUse_Model euModel)
        {
            if (euModel.eu_start.CompareTo(euModel.eu_end) >= 0)
            {
                return "使用时间起始日期不能大于截止日期";
            }
            using (SqlConnection conn = new SqlConnection(WebConnection.ConnectionString))
            {
                conn.Open();
                SqlTransaction tran = conn.BeginTransaction(IsolationLevel.Serializable);
                if (IsTimeOverlap(euModel.eu_eid, euModel.eu_start, euModel.eu_end, tran))
                {
                    tran.Rollback(); return "时间发生重叠，请重新选择时间";
                }
                if (!Add(euModel, tran))
                {
                    tran.Rollback(); return "错误：保存失败！";
                }
                tran.Commit();
                return string.Empty;
            }
        }

        /// <summary>
        /// 所有设备目前的使用情况
        /// </summary>
        public DataTable GetCurrentEquipmentUse()
        {
            // Uses the local DateTime.Now as the reference moment, so the result depends on the
            // server's clock and time zone.
            return service.GetCurrentEquipmentUse(DateTime.Now);
        }

        /// <summary>
        /// 获取用户预约的设备时间
        /// </summary>
        /// <param name="uid">用户id</param>
        /// <param name="start">使用时间起始日期</param>
        /// <param name="end">使用时间截止日期</param>
        public DataTable GetUserUseTime(Guid uid, DateTime start, DateTime end)
        {
            return service.GetUserUseTime(uid, start, end);
        }

        /// <summary>
        /// Passes the udid text to the DAL unchanged and returns the Guid it gives back.
        /// </summary>
        public Guid GetUseDateEuId(string udid)
        {
            return service.GetUseDateEuId(udid);
        }
    }
}
