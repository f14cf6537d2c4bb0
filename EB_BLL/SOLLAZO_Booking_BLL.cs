/*
 * Business rules for equipment bookings, built on SOLLAZO_Booking_DAL: plain CRUD and row-to-model
 * mapping, plus the booking workflow. AddBooking creates a booking and TeacherVerify records the
 * teacher's decision. An administrator then either rejects it through AdminVerifyFail or approves
 * it through BookingSuccess, which also writes the booking's equipment-use slots via
 * SOLLAZO_EquipmentUse_BLL. Each workflow method opens its own connection and transaction and
 * checks the booking state inside it. It returns an empty string on success, or a message after
 * rolling back.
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
    public class SOLLAZO_Booking_BLL
    {
        /// <summary>
        /// Shared DAL instance. Methods without a SqlTransaction pass null to it in place of one.
        /// </summary>
        SOLLAZO_Booking_DAL service = new SOLLAZO_Booking_DAL();


        public DataTable Pageing(string column, string from, string where, string order, SqlParameter[] param, int pageStart, int pageEnd, out int count)
        {
            return service.Pageing(column, from, where, order, param, pageStart, pageEnd, out count);
        }

        public bool Add(SOLLAZO_Booking_Model model)
        {
            return service.Add(model, null);
        }
        public bool Add(SOLLAZO_Booking_Model model, SqlTransaction tran)
        {
            return service.Add(model, tran);
        }

        public bool Update(SOLLAZO_Booking_Model model)
        {
            return service.Update(model, null);
        }
        public bool Update(SOLLAZO_Booking_Model model, SqlTransaction tran)
        {
            return service.Update(model, tran);
        }


        /// <summary>
        /// Returns the number of bookings deleted. One key goes through Delete(Guid) without a
        /// transaction. Several keys are deleted in a single transaction, which is committed with
        /// the count of successful deletions. An empty array returns 0. A key that is not Guid text
        /// throws FormatException.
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
            return service.Delete(string.Format("{0}=@{0}", "b_id"), tran, service.b_idParam(key));
        }

        public bool Delete(Guid key)
        {
            return Delete(key, null);
        }


        public bool isExist(string columnName, object value)
        {
            return service.isExist(string.Format("{0} = @{0}", columnName), new SqlParameter(columnName, value));
        }

        public SOLLAZO_Booking_Model GetModel(Guid key)
        {
            return DataRowToModel(service.GetModelData(key, null));
        }
        public SOLLAZO_Booking_Model GetModel(Guid key, SqlTransaction tran)
        {
            return DataRowToModel(service.GetModelData(key, tran));
        }

        /// <summary>
        /// Maps each column by name. Non-null values are parsed from their text form into Guid,
        /// int, decimal or DateTime, while the note columns are cast directly. A DBNull column sets
        /// the matching DBNull_ flag and leaves the property as the model sets it, so a null
        /// b_tVerifyNote gives DBNull_b_tVerifyNote = true. A null row returns null.
        /// </summary>
        public SOLLAZO_Booking_Model DataRowToModel(DataRow row)
        {
            if (row != null)
            {
                SOLLAZO_Booking_Model model = new SOLLAZO_Booking_Model();
                if (row["b_id"] != Convert.DBNull)
                {
                    model.b_id = new Guid(row["b_id"].ToString());
                }
                else
                {
                    model.DBNull_b_id = true;
                }
                if (row["b_index"] != Convert.DBNull)
                {
                    model.b_index = int.Parse(row["b_index"].ToString());
                }
                else
                {
                    model.DBNull_b_index = true;
                }
                if (row["b_pid"] != Convert.DBNull)
                {
                    model.b_pid = new Guid(row["b_pid"].ToString());
                }
                else
                {
                    model.DBNull_b_pid = true;
                }
                if (row["b_uid"] != Convert.DBNull)
                {
                    model.b_uid = new Guid(row["b_uid"].ToString());
                }
                else
                {
                    model.DBNull_b_uid = true;
                }
                if (row["b_eid"] != Convert.DBNull)
                {
                    model.b_eid = new Guid(row["b_eid"].ToString());
                }
                else
                {
                    model.DBNull_b_eid = true;
                }
                if (row["b_note"] != Convert.DBNull)
                {
                    // This is a cast, not a parse: a non-null value that is not already a string
                    // throws InvalidCastException.
                    model.b_note = (string)row["b_note"];
                }
                else
                {
                    model.DBNull_b_note = true;
                }
                if (row["b_stype"] != Convert.DBNull)
                {
                    model.b_stype = int.Parse(row["b_stype"].ToString());
                }
                else
                {
                    model.DBNull_b_stype = true;
                }
                if (row["b_start"] != Convert.DBNull)
                {
                    model.b_start = DateTime.Parse(row["b_start"].ToString());
                }
                else
                {
                    model.DBNull_b_start = true;
                }
                if (row["b_end"] != Convert.DBNull)
                {
                    model.b_end = DateTime.Parse(row["b_end"].ToString());
                }
                else
                {
                    model.DBNull_b_end = true;
                }
                if (row["b_btime"] != Convert.DBNull)
                {
                    model.b_btime = int.Parse(row["b_btime"].ToString());
                }
                else
                {
                    model.DBNull_b_btime = true;
                }
                if (row["b_fee"] != Convert.DBNull)
                {
                    model.b_fee = decimal.Parse(row["b_fee"].ToString());
                }
                else
                {
                    model.DBNull_b_fee = true;
                }
                if (row["b_tVerify"] != Convert.DBNull)
                {
                    model.b_tVerify = int.Parse(row["b_tVerify"].ToString());
                }
                else
                {
                    model.DBNull_b_tVerify = true;
                }
                if (row["b_tVerifyNote"] != Convert.DBNull)
                {
                    model.b_tVerifyNote = (string)row["b_tVerifyNote"];
                }
                else
                {
                    model.DBNull_b_tVerifyNote = true;
                }
                if (row["b_mVerify"] != Convert.DBNull)
                {
                    model.b_mVerify = int.Parse(row["b_mVerify"].ToString());
                }
                else
                {
                    model.DBNull_b_mVerify = true;
                }
                if (row["b_mVerifyNote"] != Convert.DBNull)
                {
                    model.b_mVerifyNote = (string)row["b_mVerifyNote"];
                }
                else
                {
                    model.DBNull_b_mVerifyNote = true;
                }
                if (row["b_cdate"] != Convert.DBNull)
                {
                    model.b_cdate = DateTime.Parse(row["b_cdate"].ToString());
                }
                else
                {
                    model.DBNull_b_cdate = true;
                }
                if (row["b_udate"] != Convert.DBNull)
                {
                    model.b_udate = DateTime.Parse(row["b_udate"].ToString());
                }
                else
                {
                    model.DBNull_b_udate = true;
                }

                return model;
            }
            return null;
        }

        /// <summary>
        /// One model per row, in table order. An empty table yields an empty list.
        /// </summary>
        public List<SOLLAZO_Booking_Model> DataTableToList(DataTable dt)
        {
            List<SOLLAZO_Booking_Model> modelList = new List<SOLLAZO_Booking_Model>();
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
        ///  预约
        /// </summary>
        public string AddBooking(SOLLAZO_Booking_Model model)
        {
            using (SqlConnection conn = new SqlConnection(WebConnection.ConnectionString))
            {
                conn.Open();
                // Only the Fixed distribution mode (a specified time) is checked against existing
                // equipment use. The other modes are inserted without an overlap check, under
                // ReadCommitted.
                bool isLock = model.b_stype == (int)UseTimeDistribution.Fixed;
                // Under Serializable, the rows read by the overlap check cannot be changed, and
                // overlapping rows cannot be added by another transaction, until this one commits.
                // This keeps the check and the insert from being split by a competing booking for
                // the same period.
                var level2 = isLock ? IsolationLevel.Serializable : IsolationLevel.ReadCommitted;
                var useBLL = new SOLLAZO_EquipmentUse_BLL();
                SqlTransaction tran = conn.BeginTransaction(level2);
                // The equipment id b_eid is passed as the first argument. When an overlap is
                // found, the transaction is rolled back and nothing is inserted.
                if (isLock && useBLL.IsTimeOverlap(model.b_eid, model.b_start, model.b_end, tran))
                {
                    tran.Rollback(); return "分配时间和现有时间重叠。";
                }
                if (!Add(model, tran))
                {
                    tran.Rollback(); return "预约失败";
                }
                // An empty string means success. Callers tell failure apart only by a non-empty
                // message.
                tran.Commit();
                return string.Empty;
            }
        }

        /// <summary>
        /// 获取所有没有审核的预约
        /// </summary>
        public DataTable GetNotAuditBooking()
        {
            return service.GetNotAuditBooking();
        }

        public DataTable GetTeacherNotVerify(Guid tid)
        {
            return service.GetTeacherNotVerify(tid);
        }

        /// <summary>
        /// 教师审核
        /// </summary>
        /// <param name="bid">预约id</param>
        /// <param name="tid">教师</param>
        /// <param name="v">结果</param>
        /// <param name="note">备注</param>
        public string TeacherVerify(Guid bid, Guid tid, bool v, string note)
        {
            using (SqlConnection conn = new SqlConnection(WebConnection.ConnectionString))
            {
                conn.Open();
                // RepeatableRead holds the booking row read by GetModel until commit, so the
                // NotVerify check below still holds when the teacher's result is written.
                SqlTransaction tran = conn.BeginTransaction(IsolationLevel.RepeatableRead);
                var booking = GetModel(bid, tran);

                // A missing row is reported as a cancelled booking.
                if (booking == null)
                {
                    tran.Rollback(); return "该预约已取消，无法提交审核！";
                }
                // A teacher's decision is recorded only once. Any value other than NotVerify, such
                // as Passed or Not_Passed, rejects the call.
                if (booking.b_tVerify != (int)Verify.NotVerify)
                {
                    tran.Rollback(); return "该申请预约已审核，无需重复审核！";
                }

                // The teacher relationship is checked inside the same transaction. Only if tid is
                // the teacher of the booking's student is v turned into Passed or Not_Passed and
                // stored together with the note.
                if (IsTeacherOfBookingStudent(bid, tid, tran))
                {
                    if (service.TeacherVerify(bid, v ? Verify.Passed : Verify.Not_Passed, note, tran) == false)
                    {
                        tran.Rollback(); return "系统错误！";
                    }
                }
                else
                {
                    tran.Rollback(); return "您不是该预约用户的导师，无权审核该预约";
                }
                tran.Commit();
                return string.Empty;
            }
        }

        /// <summary>
        /// 管理员审核失败
        /// </summary>
        /// <param name="bid">预约id</param>
        /// <param name="note">备注</param>
        public string AdminVerifyFail(Guid bid, string note)
        {
            using (SqlConnection conn = new SqlConnection(WebConnection.ConnectionString))
            {
                conn.Open();
                SqlTransaction tran = conn.BeginTransaction(IsolationLevel.RepeatableRead);
                var booking = GetModel(bid, tran);

                if (booking == null)
                {
                    tran.Rollback(); return "该预约已取消，无法提交审核！";
                }
                // An administrator can reject only after the teacher has passed the booking and
                // while the administrator result is still NotVerify. A booking therefore cannot be
                // rejected twice, or before teacher approval.
                if (booking.b_tVerify != (int)Verify.Passed)
                {
                    tran.Rollback(); return "需教师审核通过才能设置审核！";
                }
                if (booking.b_mVerify != (int)Verify.NotVerify)
                {
                    tran.Rollback(); return "该申请预约已审核，无需重复审核！";
                }

                if (service.AdminVerifyFail(bid, note, tran) == false)
                {
                    tran.Rollback(); return "系统错误！";
                }

                tran.Commit();
                return string.Empty;

            }
        }
        
        /// <summary>
        /// Private wrapper that runs the teacher check inside the caller's transaction.
        /// </summary>
        private bool IsTeacherOfBookingStudent(Guid bid, Guid tid, SqlTransaction tran)
        {
            return service.IsTeacherOfBookingStudent(bid, tid, tran);
        }

        /// <summary>
        /// 管理员审核成功
        /// </summary>
        /// <param name="bid">预约id</param>
        /// <param name="list">使用时间分配</param>
        public string BookingSuccess(Guid bid, List<SOLLAZO_EquipmentUse_Model> list)
        {
            using (SqlConnection conn = new SqlConnection(WebConnection.ConnectionString))
            {
                conn.Open();
                // Serializable, because the slots below are first checked for overlap and then
                // inserted. This keeps other transactions from adding use rows that the overlap
                // checks have read until this transaction commits.
                SqlTransaction tran = conn.BeginTransaction(IsolationLevel.Serializable);
                var booking = GetModel(bid, tran);

                if (booking == null)
                {
                    tran.Rollback(); return "该预约已取消，无法提交审核！";
                }
                // Unlike AdminVerifyFail, this method checks the administrator state before the
                // teacher state. A booking that fails both checks therefore gets the
                // already-verified message.
                if (booking.b_mVerify != (int)Verify.NotVerify)
                {
                    tran.Rollback(); return "该申请预约已审核，无需重复审核！";
                }
                if (booking.b_tVerify != (int)Verify.Passed)
                {
                    tran.Rollback(); return "需教师审核通过才能设置预约成功！";
                }
                // The booking is marked approved before its slots are saved. A failure on any slot
                // rolls back this mark too, so approval and allocation succeed or fail together.
                // An empty list commits the approval with no slots.
                if (service.AdminVerifySuccess(bid, tran) == false)
                {
                    tran.Rollback(); return "设置审核通过失败！";
                }

                var equBLL = new SOLLAZO_EquipmentUse_BLL();
                foreach (var item in list)
                {
                    // Each slot takes its booking, user and equipment ids from the stored booking,
                    // overwriting whatever the caller set.
                    item.eu_bid = bid;
                    item.eu_uid = booking.b_uid;
                    item.eu_eid = booking.b_eid;
                    // Zero-length or reversed slots are rejected: a slot from 10:00 to 10:00 gives
                    // CompareTo 0 and fails.
                    if (item.eu_start.CompareTo(item.eu_end) >= 0)
                    {
                        tran.Rollback(); return "使用起始日期不能大于截止日期，无效的时间分配！";
                    }

                    // Each slot is checked with this transaction, after the earlier slots of the
                    // same list have been added with it. The overlap message shows the times in
                    // their default text form.
                    if (equBLL.IsTimeOverlap(booking.b_eid, item.eu_start, item.eu_end, tran))
                    {
                        tran.Rollback(); return string.Format("{0}至{1} 和当前现有时间发生重叠，请重新分配时间！", item.eu_start, item.eu_end);
                    }

                    if (equBLL.Add(item, tran) == false)
                    {
                        tran.Rollback(); return "保存分配时间失败！";
                    }
                }
                tran.Commit();
                return string.Empty;
            }
        }

        /// <summary>
        /// Maps a stored b_stype to its display text. Any value outside the three known modes
        /// returns an empty string, because the int-to-enum cast itself does not throw.
        /// </summary>
        public static string GetTimeDistributionModeName(int b_stype)
        {
            var typename = string.Empty;
            switch ((UseTimeDistribution)b_stype)
            {
                case UseTimeDistribution.Fixed: typename = "指定时间"; break;
                case UseTimeDistribution.Fixed_Distribution: typename = "指定时间，如果发生重叠可联系用户商讨分配的时间"; break;
                case UseTimeDistribution.Distribution: typename = "由管理员分配"; break;
            }
            return typename;
        }

        /// <summary>
        /// 获取所有没有审核的预约数量
        /// </summary>
        public int GetNotAuditBookingCount()
        {
            return service.GetNotAuditBookingCount();
        }
    }
}
