/*
 * Business logic for meeting bookings on top of SOLLAZO_Meeting_DAL. Most methods hand their
 * arguments straight to the DAL and return its DataTable or flag; DataRowToModel and
 * DataTableToList turn DAL rows into SOLLAZO_Meeting_Model objects. AddMeeting and UpdateMeeting
 * open their own connection, do every database write in one serializable transaction, and return
 * an empty string on success or a message after rollback. After commit they write log entries and,
 * for meetings that start on the current date, send SMS and email notices. CancelMeeting reads
 * participant contacts before it deletes, and SendMeetingNotice groups reminder rows by meeting
 * before it sends.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using TorleNo;
using EldaTor;
using EB_DAL;
using System.Collections.Generic;
using System.Linq;
using EvmeTix;

namespace EB_BLL
{
	/// <summary>
	/// SOLLAZO_Meeting
	/// </summary>
	public class SOLLAZO_Meeting_BLL
	{
		/// <summary>
		/// The one DAL instance that every method here uses; each call passes its own transaction,
		/// or null.
		/// </summary>
		SOLLAZO_Meeting_DAL service = new SOLLAZO_Meeting_DAL();

        public DataTable Pageing(string column, string from, string where, string order, SqlParameter[] param, int pageStart, int pageEnd, out int count)
        {
            // The column, from, where and order fragments go to the DAL as given; values belong in
            // param, and count returns the total number of matching rows for the pager.
            return service.Pageing(column, from, where, order, param, pageStart, pageEnd, out count);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(SOLLAZO_Meeting_Model model)
        {
            // Calls the transactional overload with a null transaction.
            return Add(model,null);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(SOLLAZO_Meeting_Model model, SqlTransaction tran)
        {
            return service.Add(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(SOLLAZO_Meeting_Model model)
        {
            // Calls the transactional overload with a null transaction.
            return Update(model,null);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(SOLLAZO_Meeting_Model model, SqlTransaction tran)
        {
            return service.Update(model, tran);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public int Delete(params string[] keys)
        {
            // With two or more keys, all deletes run on one connection and one transaction, and
            // the result counts only those that returned true.
            if (keys.Length > 1)
            {
                using (SqlConnection conn = new SqlConnection(WebConnection.ConnectionString))
                {
                    conn.Open();
                    SqlTransaction tran = conn.BeginTransaction();
                    int count = 0;
                    // A null keys array throws NullReferenceException at the Length check above.
                    // Each key must be a GUID string, or new Guid throws FormatException.
                    foreach (var key in keys)
                    {
                        // A false result does not stop the loop or cancel the commit; for keys a,
                        // b, c where only b's delete returns false, the method returns 2.
                        if (Delete(new Guid(key), tran))
                        {
                            count += 1;
                        }
                    }
                    tran.Commit();
                    return count;
                }
            }
            else if (keys.Length == 1)
            {
                // A single key is deleted without a transaction, and the bool becomes 1 or 0.
                return service.Delete(string.Format("{0}=@{0}", "m_id"), null, new SqlParameter[] { service.m_idParam(new Guid(keys[0])) }) ? 1 : 0;
            }
            else
            {
                // An empty array never touches the database.
                return 0;
            }
        }

        /// <summary>
        /// 根据key删除一条数据
        /// </summary>
        public bool Delete(Guid key, SqlTransaction tran)
        {
            // string.Format turns the pattern into the clause "m_id=@m_id", and m_idParam supplies
            // the matching parameter.
            return service.Delete(string.Format("{0}=@{0}", "m_id"), tran, new SqlParameter[] { service.m_idParam(key) });
        }
        /// <summary>
        /// 根据key删除一条数据
        /// </summary>
        public bool Delete(Guid key)
        {
            return service.Delete(string.Format("{0}=@{0}", "m_id"), null, new SqlParameter[] { service.m_idParam(key) });
        }
        /// <summary>
        /// 唯一性验证
        /// </summary>
        public bool isExist(string columnName, object value)
        {
            // The column name is formatted into the SQL text, so only letters, digits and
            // underscores are accepted. A name such as "m_MeetingName" passes, one with a space or
            // semicolon returns false, and a rejected name gives the same answer as a value that
            // is not present.
            if (string.IsNullOrEmpty(columnName) || !Regex.IsMatch(columnName, @"^\w+$"))
            {
                return false;
            }
            // Builds "col = @col" and binds value to a parameter named after the column.
            return service.isExist(string.Format("{0} = @{0}", columnName), new SqlParameter[] { new SqlParameter(columnName, value) });
        }
        /// <summary>
        /// 根据key获取一个实体
        /// </summary>
        public SOLLAZO_Meeting_Model GetModel(Guid key)
        {
            // If GetModelData returns null, the result is null, because DataRowToModel maps a null
            // row to null.
            return DataRowToModel(service.GetModelData(key, null));
        }
        /// <summary>
        /// 根据key获取一个实体
        /// </summary>
        public SOLLAZO_Meeting_Model GetModel(Guid key, SqlTransaction tran)
        {
            return DataRowToModel(service.GetModelData(key, tran));
        }
        

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public SOLLAZO_Meeting_Model DataRowToModel(DataRow row)
		{
			// Reads twelve columns by name, so a row that lacks any of them throws
			// ArgumentException. Non-null values are cast directly, so each column's stored type
			// must match the cast exactly: m_index must come back as int, and a bigint would throw
			// InvalidCastException. A DBNull leaves the property at its default and sets the
			// matching DBNull_ flag, so callers can tell a null from a real default value.
			if (row != null)
			{
				SOLLAZO_Meeting_Model model=new SOLLAZO_Meeting_Model();
				if(row["m_id"]!=DBNull.Value)
				{
					model.m_id= (Guid)row["m_id"];
				}
				else
				{
					model.DBNull_m_id = true;
				}
				if(row["m_index"]!=DBNull.Value)
				{
					model.m_index= (int)row["m_index"];
				}
				else
				{
					model.DBNull_m_index = true;
				}
				if(row["m_MeetingName"]!=DBNull.Value)
				{
					model.m_MeetingName=(string)row["m_MeetingName"];
				}
				else
				{
					model.DBNull_m_MeetingName = true;
				}
				if(row["m_initials"]!=DBNull.Value)
				{
					model.m_initials=(string)row["m_initials"];
				}
				else
				{
					model.DBNull_m_initials = true;
				}
				if(row["m_rid"]!=DBNull.Value)
				{
					model.m_rid= (Guid)row["m_rid"];
				}
				else
				{
					model.DBNull_m_rid = true;
				}
				if(row["m_buid"]!=DBNull.Value)
				{
					model.m_buid= (Guid)row["m_buid"];
				}
				else
				{
					model.DBNull_m_buid = true;
				}
				if(row["m_startDate"]!=DBNull.Value)
				{
					model.m_startDate= (DateTime)row["m_startDate"];
				}
				else
				{
					model.DBNull_m_startDate = true;
				}
				if(row["m_endDate"]!=DBNull.Value)
				{
					model.m_endDate= (DateTime)row["m_endDate"];
				}
				else
				{
					model.DBNull_m_endDate = true;
				}
				if(row["m_note"]!=DBNull.Value)
				{
					model.m_note=(string)row["m_note"];
				}
				else
				{
					model.DBNull_m_note = true;
				}
				if(row["m_cdate"]!=DBNull.Value)
				{
					model.m_cdate= (DateTime)row["m_cdate"];
				}
				else
				{
					model.DBNull_m_cdate = true;
				}
				if(row["m_udate"]!=DBNull.Value)
				{
					model.m_udate= (DateTime)row["m_udate"];
				}
				else
				{
					model.DBNull_m_udate = true;
				}
				if(row["m_mrid"]!=DBNull.Value)
				{
					model.m_mrid= (Guid)row["m_mrid"];
				}
				else
				{
					model.DBNull_m_mrid = true;
				}
				return model;
			}
			// A null row maps to null rather than an empty model.
			return null;
		}

		/// <summary>
		/// 转换为List对象
		/// </summary>
		public List<SOLLAZO_Meeting_Model> DataTableToList(DataTable dt)
		{
			var list=new List<SOLLAZO_Meeting_Model>();
			// A null table throws here, and an empty table yields an empty list, never null.
			if(dt.Rows.Count==0)
				return list;
			foreach (DataRow dr in dt.Rows)
			{
				// One model per row, kept in table order.
				list.Add(DataRowToModel(dr));
			}
			return list;
		}
        /// <summary>
        /// 批量预约会议
        /// </summary>
        /// <param name="list">会议</param>
        /// <param name="empList">会议参与人</param>
        /// <param name="mrModel">重复会议</param>
        /// <returns></returns>
        public string AddMeeting(Guid eid,List<SOLLAZO_Meeting_Model> list, Guid[] empList,string[] epList, SOLLAZO_MeetingRepeat_Model mrModel)
        {
            // Returns an empty string on success. Any other value is a message, and all database
            // writes of this call have been rolled back.
            string rel;
            using (SqlConnection conn = new SqlConnection(WebConnection.ConnectionString))
            {
                conn.Open();
                // Serializable isolation keeps what the overlap checks read range-locked until the
                // transaction ends, so a concurrent insert into a checked time range has to wait
                // and cannot slip in between a check and its insert.
                SqlTransaction tran = conn.BeginTransaction(System.Data.IsolationLevel.Serializable);

                // One timestamp serves all link rows created here and the later same-day test for
                // notices.
                DateTime time = DateTime.Now;
                // Staging table for participant links. SqlBulkCopy without column mappings maps by
                // position, so the column order must match SOLLAZO_Meeting_Employee.
                DataTable dt = new DataTable();

                DataColumnCollection colsEmp = dt.Columns;
                colsEmp.Add(new DataColumn("me_id", typeof(Guid)));
                colsEmp.Add(new DataColumn("me_index", typeof(int)));
                colsEmp.Add(new DataColumn("me_mid", typeof(Guid)));
                colsEmp.Add(new DataColumn("me_eid", typeof(Guid)));
                colsEmp.Add(new DataColumn("me_cdate", typeof(DateTime)));
                colsEmp.Add(new DataColumn("me_udate", typeof(DateTime)));

                // Staging table for external-person links; its column order must match
                // SOLLAZO_Meeting_ExternalPerson for the same reason.
                DataTable dtDep = new DataTable();

                DataColumnCollection colsDep = dtDep.Columns;
                colsDep.Add(new DataColumn("mep_id", typeof(Guid)));
                colsDep.Add(new DataColumn("mep_index", typeof(int)));
                colsDep.Add(new DataColumn("mep_mid", typeof(Guid)));
                colsDep.Add(new DataColumn("mep_depid", typeof(Guid)));
                colsDep.Add(new DataColumn("mep_cdate", typeof(DateTime)));
                colsDep.Add(new DataColumn("mep_udate", typeof(DateTime)));

                List<SOLLAZO_ExternalPerson_Model> epModelList = null;
                if (epList != null && epList.Length > 0)
                {
                    // External person models are loaded inside the transaction. When epList is
                    // null or empty, epModelList stays null, and both the staging and notification
                    // steps skip it.
                    epModelList = new SOLLAZO_ExternalPerson_BLL().GetListModel(epList, tran);
                }

                if (mrModel != null)
                {
                    // The repeat record is written first. If it fails, the rollback happens before
                    // any meeting is inserted.
                    if (!new SOLLAZO_MeetingRepeat_BLL().Add(mrModel, tran))
                    {
                        tran.Rollback();
                        return "记录重复失败！";
                    }
                }
                // For each meeting: overlap check for its room, insert, then link rows. The check
                // runs on the same transaction, so meetings inserted earlier in this loop are
                // visible to it.
                foreach (var meeting in list)
                {
                    if (service.IsExistsOverlap(meeting.m_rid, meeting.m_startDate, meeting.m_endDate, tran))
                    {
                        tran.Rollback();
                        return "会议室预约时间和现有预约存在重叠，请重新选择预约时间!";
                    }
                    if (!Add(meeting, tran))
                    {
                        tran.Rollback();
                        return "预约失败！";
                    }
                    // Link rows form a cross product: three meetings and four employees stage
                    // twelve rows.
                    if (empList != null && empList.Length > 0)
                    {
                        foreach (var emp in empList)
                        {
                            DataRow row = dt.NewRow();
                            row[0] = Guid.NewGuid();
                            // me_index is not set here and goes in as DBNull.
                            row[1] =DBNull.Value ;
                            // Links to meeting.m_id as it stands after Add.
                            row[2] = meeting.m_id;
                            row[3] = emp;
                            row[4] = time;
                            row[5] = time;
                            dt.Rows.Add(row);
                        }
                    }

                    if(epModelList != null && epModelList.Count>0)
                    {
                        foreach (var p in epModelList)
                        {
                            DataRow row = dtDep.NewRow();
                            row[0] = Guid.NewGuid();
                            row[1] = DBNull.Value ;
                            row[2] = meeting.m_id;
                            // The external-person link stores the person's dep_id in mep_depid.
                            row[3] = p.dep_id;
                            row[4] = time;
                            row[5] = time;
                            dtDep.Rows.Add(row);
                        }
                    }
                }
                

                // All participant rows go in one bulk write after every meeting has been inserted.
                // CheckConstraints makes the server enforce constraints during the copy.
                if (empList != null && empList.Length > 0)
                {
                    using (SqlBulkCopy bcp = new SqlBulkCopy(conn, SqlBulkCopyOptions.CheckConstraints, tran))
                    {
                        try
                        {
                            bcp.DestinationTableName = "SOLLAZO_Meeting_Employee";
                            // BatchSize equal to the row count sends everything as one batch; when
                            // there are no rows, the write is skipped.
                            bcp.BatchSize = dt.Rows.Count;

                            if (dt != null && dt.Rows.Count != 0)
                            {
                                bcp.WriteToServer(dt);
                            }
                        }
                        catch (System.Exception)
                        {
                            // Any bulk copy exception rolls back everything, including the
                            // meetings and the repeat record.
                            tran.Rollback();
                            return "导入会议人员失败！";
                        }
                    }
                }

                if(epModelList != null && epModelList.Count > 0)
                {
                    using (SqlBulkCopy bcp = new SqlBulkCopy(conn, SqlBulkCopyOptions.CheckConstraints, tran))
                    {
                        try
                        {
                            bcp.DestinationTableName = "SOLLAZO_Meeting_ExternalPerson";
                            bcp.BatchSize = dtDep.Rows.Count;

                            if (dtDep != null && dtDep.Rows.Count != 0)
                            {
                                bcp.WriteToServer(dtDep);
                            }
                        }
                        catch (System.Exception)
                        {
                            tran.Rollback();
                            return "导入外部人员失败！";
                        }
                    }
                }


                // Everything after the commit runs outside the transaction. An exception in
                // logging or notification propagates to the caller, but the bookings stay saved.
                tran.Commit();

                //写日志
                SOLLAZO_Log_BLL logBll = new SOLLAZO_Log_BLL();
                SOLLAZO_Employee_BLL empBll = new SOLLAZO_Employee_BLL();
                string buName = string.Empty;
                // The name of eid is used as the actor in every log entry, and the GetModel result
                // is dereferenced without a null check.
                buName = empBll.GetModel(eid).ee_name;
                foreach (var model in list)
                {
                    // The start is written as yyyy-MM-dd HH:mm and the end as HH:mm only, so a
                    // 09:00–10:30 meeting logs its date, then 09:00-10:30.
                    logBll.AddLog(buName, string.Format("创建会议:{0} 会议时间：{1}-{2}", model.m_MeetingName, model.m_startDate.ToString("yyyy-MM-dd HH:mm"), model.m_endDate.ToString("HH:mm")));
                }

                string[] epListStr = null;
                Dictionary<Guid, SOLLAZO_Employee_Model> buDic = new Dictionary<Guid, SOLLAZO_Employee_Model>();
                Dictionary<Guid, SOLLAZO_Room_Model> roomDic = new Dictionary<Guid, SOLLAZO_Room_Model>();
                SOLLAZO_Room_BLL roomBll =  new SOLLAZO_Room_BLL();
                foreach (var model in list)
                {
                    // Notices go out only for meetings whose start falls on the same local
                    // calendar date as time; meetings on later days get none here.
                    if(time.Date.CompareTo(model.m_startDate.Date) == 0)
                    {
                        #region  获取收发人信息
                        //收发人员
                        if (epListStr == null)
                        {
                             // The recipient strings are built once, at the first same-day
                             // meeting, and reused for the rest. Index 0 holds comma-separated
                             // phones and index 1 holds emails.
                             epListStr = empBll.GetKeyPhoneEmailList(empList);
                            if(epModelList!=null)
                            {
                                List<string> phoneList = new List<string>();
                                List<string> emailList = new List<string>();
                                foreach(var p in epModelList )
                                {
                                    phoneList.Add(p.dep_phone);
                                    emailList.Add(p.dep_email);
                                }
                                // A comma is added only when the employee part is non-empty: "a,b"
                                // plus "c" gives "a,b,c", and "" or null plus "c" gives "c".
                                epListStr[0] = epListStr[0] + (string.IsNullOrEmpty(epListStr[0])?string.Empty:",") + string.Join(",",phoneList);
                                epListStr[1] = epListStr[1] + (string.IsNullOrEmpty(epListStr[1])?string.Empty:",") + string.Join(",", emailList);
                            }
                        }
                        //预约人员
                        SOLLAZO_Employee_Model emp = null;
                        // buDic keeps bookers by m_buid, so a booker shared by several meetings is
                        // fetched once.
                        if (!buDic.Keys.Contains(model.m_buid))
                        {
                            emp = empBll.GetModel(model.m_buid);
                            buDic.Add(model.m_buid, emp);
                        }
                        else
                        {
                            emp = buDic[model.m_buid];
                        }
                        //预约会议室
                        SOLLAZO_Room_Model room = null;
                        // The room is looked up by m_rid, and roomDic is read when it already
                        // holds the key.
                        if (!roomDic.Keys.Contains(model.m_rid))
                        {
                            room = roomBll.GetModel(model.m_rid);
                        }
                        else
                        {
                            room = roomDic[model.m_rid];
                        }
            #endregion
                        // Each same-day meeting sends one SMS batch and one email batch to the
                        // same recipients, with the booker's name, the meeting name, the formatted
                        // times and the room name.
                        YunPianSMS.ThreadbatchSend(epListStr[0], emp.ee_name, model.m_MeetingName, model.m_startDate.ToString("yyyy-MM-dd HH:mm"), model.m_endDate.ToString("HH:mm"), room.r_name);

                        YunPianSMS.ThreadEmailBatchSend(epListStr[1],emp.ee_name,model.m_MeetingName, model.m_startDate.ToString("yyyy-MM-dd HH:mm"), model.m_endDate.ToString("HH:mm"), room.r_name);
                    }
                }


                // An empty string signals success to the caller.
                rel = string.Empty;
            }

            return rel;
        }
        /// <summary>
        /// 根据时间段查询会议
        /// </summary>
        /// <returns></returns>
        public DataTable GetDateMeeting(DateTime start, DateTime end)
        {
            return service.GetDateMeeting(start, end);
        }

        /// <summary>
        /// 根据时间段获取参加会议信息
        /// </summary>
        /// <param name="eid">参与人</param>
        /// <param name="start">开始日期</param>
        /// <param name="end">结束日期</param>
        /// <returns></returns>
        public DataTable GetEmployeeMeeting(Guid eid, DateTime start, DateTime end)
        {
            return service.GetEmployeeMeeting(eid, start, end);
        }

        

        /// <summary>
        /// 查询参加会议的信息
        /// </summary>
        /// <param name="ekey">参与人</param>
        /// <param name="room">会议室</param>
        /// <param name="pageStartIndex">记录开始位置</param>
        /// <param name="pageEndIndex">记录结束位置</param>
        /// <param name="count">总记录数</param>
        /// <returns></returns>
        public DataTable EmployeeMeetingPageData(Guid ekey,Guid room,string weetingName ,DateTime start,DateTime end, int pageStartIndex, int pageEndIndex, out int count)
        {
            // ekey, room, the name filter and the date range all go to the DAL; pageStartIndex and
            // pageEndIndex bound the returned rows, and count gets the total.
            return service.EmployeeMeetingPageData(ekey,room,weetingName, start, end, pageStartIndex, pageEndIndex, out count);           
        }

        /// <summary>
        /// 更改会议
        /// </summary>
        /// <param name="cresateEmp">操作人</param>
        /// <param name="Upmodel">会议实体</param>
        /// <param name="empKeyList">会议参与人ID集合</param>
        /// <param name="epList">外部人员ID集合</param>
        /// <returns></returns>
        public string UpdateMeeting(Guid cresateEmp, SOLLAZO_Meeting_Model Upmodel, Guid[] empKeyList, string[] epList)
        {
            // Returns an empty string on success, or a message after rolling back.
            string rel;
            using (SqlConnection conn = new SqlConnection(WebConnection.ConnectionString))
            {
                conn.Open();
                // Serializable for the same reason as in AddMeeting: reads and rewrites of this
                // meeting's rows stay locked until commit.
                SqlTransaction tran = conn.BeginTransaction(System.Data.IsolationLevel.Serializable);

                
                SOLLAZO_Meeting_Employee_BLL meBll = new SOLLAZO_Meeting_Employee_BLL();
                // The old state is read inside the transaction before any change; it feeds the log
                // text and the old-date test for notices.
                SOLLAZO_Meeting_Model oldModel = GetModel(Upmodel.m_id, tran);
               
                // Participants are removed, then re-added from empKeyList. A null list leaves the
                // meeting with no employees.
                meBll.RemoveMeetingEmployee(Upmodel.m_id, tran);

                if (!Update(Upmodel, tran))
                {
                    tran.Rollback();
                    return "修改会议失败！";
                }
                if (empKeyList != null)
                {
                    foreach (var EKey in empKeyList)
                    {
                        SOLLAZO_Meeting_Employee_Model model = new SOLLAZO_Meeting_Employee_Model();
                        model.me_id = Guid.NewGuid();
                        model.me_mid = Upmodel.m_id;
                        model.me_eid = EKey;
                        // DateTime.Now is read for each row, so cdate and udate can differ
                        // slightly between rows.
                        model.me_udate = DateTime.Now;
                        model.me_cdate = DateTime.Now;
                        // Rows are inserted one at a time, and the first failure rolls back the
                        // update and every earlier insert.
                        var b = meBll.Add(model, tran);
                        if (!b)
                        {
                            tran.Rollback();
                            return "添加会议员工失败！";
                        }

                    }
                }

                SOLLAZO_Meeting_ExternalPerson_BLL mepBll = new SOLLAZO_Meeting_ExternalPerson_BLL();

                // External persons are replaced the same way; a null epList leaves none attached.
                mepBll.RemoveMeetingExternalPerson(Upmodel.m_id, tran);

                if (epList != null)
                {
                    DataTable dt = new DataTable();

                    DataColumnCollection colsDep = dt.Columns;
                    colsDep.Add(new DataColumn("mep_id", typeof(Guid)));
                    colsDep.Add(new DataColumn("mep_index", typeof(int)));
                    colsDep.Add(new DataColumn("mep_mid", typeof(Guid)));
                    colsDep.Add(new DataColumn("mep_depid", typeof(Guid)));
                    colsDep.Add(new DataColumn("mep_cdate", typeof(DateTime)));
                    colsDep.Add(new DataColumn("mep_udate", typeof(DateTime)));

                    DateTime time = DateTime.Now;
                    foreach (var epKey in epList)
                    {
                        DataRow row = dt.NewRow();
                        row[0] = Guid.NewGuid();
                        row[1] = DBNull.Value;
                        row[2] = Upmodel.m_id;
                        // Each key must be a GUID string, or new Guid throws FormatException.
                        row[3] = new Guid(epKey);
                        row[4] = time;
                        row[5] = time;
                        dt.Rows.Add(row);
                    }

                    // The bulk copy maps by position and is written in one batch. Its failure
                    // rolls back the whole update.
                    using (SqlBulkCopy bcp = new SqlBulkCopy(conn, SqlBulkCopyOptions.CheckConstraints, tran))
                    {
                        try
                        {
                            bcp.DestinationTableName = "SOLLAZO_Meeting_ExternalPerson";
                            bcp.BatchSize = dt.Rows.Count;

                            if (dt != null && dt.Rows.Count != 0)
                            {
                                bcp.WriteToServer(dt);
                            }
                        }
                        catch (System.Exception)
                        {
                            tran.Rollback();
                            return "导入外部人员失败！";
                        }
                    }
                }



                //获取外部人员信息
                SOLLAZO_ExternalPerson_BLL epBll = new SOLLAZO_ExternalPerson_BLL();
                // Loaded before the commit, inside the transaction, for use by the notices below.
                List<SOLLAZO_ExternalPerson_Model> epModelList = epBll.GetListModel(epList, tran);

                tran.Commit();

                //写日志
                SOLLAZO_Employee_BLL empBll = new SOLLAZO_Employee_BLL();
                string buName = string.Empty;
                // With Guid.Empty, the log entry has an empty actor name.
                if (cresateEmp != Guid.Empty)
                {
                    buName = empBll.GetModel(cresateEmp).ee_name;
                }
                SOLLAZO_Log_BLL logBll = new SOLLAZO_Log_BLL();

                // {3} holds the " 为 " suffix with the new name only when the name changed. The
                // times are the old ones, so a renamed and rescheduled meeting is logged under its
                // previous slot.
                logBll.AddLog(buName, string.Format("变更会议:{0}{3} 会议时间：{1}-{2}", oldModel.m_MeetingName, oldModel.m_startDate.ToString("yyyy-MM-dd HH:mm"),
                    oldModel.m_endDate.ToString("HH:mm"), oldModel.m_MeetingName != Upmodel.m_MeetingName ? string.Format(" 为 {0}", Upmodel.m_MeetingName) : string.Empty));

                //发送会议变更信息
                DateTime now = DateTime.Now;
                // Sends when either the old or the new start date is today: moving a meeting from
                // today to tomorrow notifies, and so does moving one from tomorrow to today.
                if ((now.Date.CompareTo(oldModel.m_startDate.Date) == 0) || (now.Date.CompareTo(Upmodel.m_startDate.Date) == 0))
                {
                    // Re-read after the commit, without a transaction, so the notice shows the
                    // stored values.
                    SOLLAZO_Meeting_Model mee = GetModel(Upmodel.m_id);

                    SOLLAZO_Room_BLL room = new SOLLAZO_Room_BLL();

                    // Recipients come from the new participant list, so employees who were removed
                    // get no notice.
                    string[] keys = empBll.GetKeyPhoneEmailList(empKeyList);

                    if (epModelList.Count > 0)
                    {
                        List<string> phoneList = new List<string>();
                        List<string> emailList = new List<string>();

                        foreach (var p in epModelList)
                        {
                            phoneList.Add(p.dep_phone);
                            emailList.Add(p.dep_email);
                        }
                        // Appends external phones and emails with the same leading-comma rule as
                        // in AddMeeting.
                        keys[0] = keys[0] + (string.IsNullOrEmpty(keys[0]) ? string.Empty : ",") + string.Join(",", phoneList);
                        keys[1] = keys[1] + (string.IsNullOrEmpty(keys[1]) ? string.Empty : ",") + string.Join(",", emailList);
                    }

                    SOLLAZO_Employee_Model buEmp = empBll.GetModel(mee.m_buid);
                    SOLLAZO_Room_Model roomModel = room.GetModel(mee.m_rid);

                    //会议通知短信
                    EvmeTix.YunPianSMS.ThreadbatchSend_Update(keys[0], buEmp.ee_name, mee.m_MeetingName, mee.m_startDate.ToString("yyyy-MM-dd HH:mm"), mee.m_endDate.ToString("HH:mm"), roomModel.r_name);

                    EvmeTix.YunPianSMS.ThreadEmailBatchSend_Update(keys[1],buEmp.ee_name, mee.m_MeetingName, mee.m_startDate.ToString("yyyy-MM-dd HH:mm"), mee.m_endDate.ToString("HH:mm"), roomModel.r_name);
                }
                rel = string.Empty;
            }

            return rel;
        }
        /// <summary>
        /// 获取员工预约标会议室
        /// </summary>
        /// <returns></returns>
        public DataTable GetEmployeeBookingMeeting(Guid key, int top)
        {
            // top is handed to the DAL as the limit on returned rows.
            return service.GetEmployeeBookingMeeting(key, top);
        }
        /// <summary>
        /// 用户预约的会议
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public DataTable GetUserCreateMeeting(Guid key, int pageStart, int pageend, out int count)
        {
            // pageStart and pageend bound the page, and count receives the total number of
            // meetings this user booked.
            return service.GetUserCreateMeeting(key, pageStart, pageend, out count);
        }

        /// <summary>
        /// 根据时间段查询预约详情
        /// </summary>
        /// <param name="key"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public DataTable GetEmployeeBookingMeeting(Guid key, DateTime start, DateTime end)
        {
            return service.GetEmployeeBookingMeeting(key, start, end);
        }

        /// <summary>
        /// 输入提示
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public DataTable GetAutoComplete(string query)
        {
            return service.GetAutoComplete(query);
        }
       /// <summary>
       /// 用户参加的会议
       /// </summary>
       /// <param name="eid"></param>
       /// <param name="pagestart"></param>
       /// <param name="pageend"></param>
       /// <returns></returns>
        public DataTable GetUserPartakeMeeting(Guid eid, int pagestart, int pageend, out int count)
        {
            // pagestart and pageend bound the page, and count receives the total number of
            // meetings the user takes part in.
            return service.GetUserPartakeMeeting(eid, pagestart, pageend, out count);
        }

        /// <summary>
        /// 查询参加会议的信息
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public DataTable GetEmployeePartakeMeeting(Guid eid, DateTime start, DateTime end)
        {
            return service.GetEmployeePartakeMeeting(eid, start, end);
        }

        /// <summary>
        /// 查询会议总表的信息
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public DataTable GetMeeting(DateTime start, DateTime end)
        {
            return service.GetMeeting(start, end);
        }

        /// <summary>
        /// 获取会议室总使用时长
        /// </summary>
        /// <returns></returns>
        public DataTable GetRoomSumMeetingDuration()
        {
            return service.GetRoomSumMeetingDuration();
        }

        /// <summary>
        /// 发送会议提醒
        /// </summary>
        public void SendMeetingNotice()
        {
            // The DAL returns meetings due for a notice relative to now, with one row for each
            // participant of each meeting.
            DataTable dt = service.GetNoticeMeeting(DateTime.Now);
            // A distinct projection over the meeting columns gives one row per meeting, used to
            // drive one send per meeting.
            DataTable meetingDt = dt.DefaultView.ToTable(true,"m_id", "ee_name", "r_name", "m_MeetingName", "m_startDate", "m_endDate");
            foreach (DataRow row in meetingDt.Rows)
            {
                Guid mKey = (Guid)row["m_id"];
                // Selects every participant row of this meeting from the full table by matching
                // its GUID text in a filter expression.
                DataRow[] rowArray = dt.Select(string.Format("m_id='{0}'", mKey.ToString()));
                StringBuilder sbPhone = new StringBuilder();
                StringBuilder sbEmail = new StringBuilder();
                foreach (DataRow r in rowArray)
                {
                    // The casts throw InvalidCastException if a phone or email is DBNull; blank
                    // values are trimmed and skipped. Unlike GetMeetingParticipantPhoneEmailList,
                    // duplicates are not removed here.
                    string phone = ((string)r["ee_phone"]).Trim();
                    string email = ((string)r["ee_email"]).Trim();

                    if(phone!=string.Empty)
                    {
                        sbPhone.Append(phone);
                        sbPhone.Append(',');
                    }
                    if (email != string.Empty)
                    {
                        sbEmail.Append(email);
                        sbEmail.Append(',');
                    }
                }
                // Drops the trailing comma: "a," followed by "b," becomes "a,b"; with no entries
                // the string is empty.
                string phones = sbPhone.Length > 0 ? sbPhone.Remove(sbPhone.Length - 1, 1).ToString() : string.Empty;
                string emails = sbEmail.Length > 0 ? sbEmail.Remove(sbEmail.Length - 1, 1).ToString() : string.Empty;

                // The booker name, meeting name and room come from the distinct row; the times are
                // formatted the same way as in AddMeeting.
                YunPianSMS.ThreadbatchSend(phones, (string)row["ee_name"], (string)row["m_MeetingName"], ((DateTime)row["m_startDate"]).ToString("yyyy-MM-dd HH:mm"), ((DateTime)row["m_endDate"]).ToString("HH:mm"),(string)row["r_name"]);

                YunPianSMS.ThreadEmailBatchSend(emails, (string)row["ee_name"], (string)row["m_MeetingName"], ((DateTime)row["m_startDate"]).ToString("yyyy-MM-dd HH:mm"), ((DateTime)row["m_endDate"]).ToString("HH:mm"), (string)row["r_name"]);
            }
        }
        /// <summary>
        /// 取消会议
        /// </summary>
        /// <param name="cresateEmp"></param>
        /// <param name="m_id"></param>
        /// <returns></returns>
        public bool CancelMeeting(Guid cresateEmp, Guid m_id)
        {
            SOLLAZO_Employee_BLL empBll = new SOLLAZO_Employee_BLL();
            SOLLAZO_Employee_Model empModel = empBll.GetModel(cresateEmp);
            // A missing employee gives a null emp, and the overload then logs with an empty name.
            return CancelMeeting(empModel, m_id);
            
        }
        /// <summary>
        /// 取消会议
        /// </summary>
        /// <param name="emp"></param>
        /// <param name="m_id"></param>
        /// <returns></returns>
        public bool CancelMeeting(SOLLAZO_Employee_Model emp, Guid m_id)
        {
            SOLLAZO_Employee_BLL empBll = new SOLLAZO_Employee_BLL();
            SOLLAZO_Room_BLL roomBll = new SOLLAZO_Room_BLL();
            // No meeting for m_id skips everything below, and the method still returns true.
            SOLLAZO_Meeting_Model model = GetModel(m_id);

            if (model != null)
            {
                // Contacts are collected before the delete, while the meeting row still exists.
                string[] keyList = GetMeetingParticipantPhoneEmailList(model.m_id);

                // A failed delete returns false, and nothing is logged or sent.
                if (!Delete(model.m_id))
                {
                    return false;
                }

                string empName = string.Empty;
                if (emp != null)
                {
                    empName = emp.ee_name;
                }
                SOLLAZO_Log_BLL logBll = new SOLLAZO_Log_BLL();
                logBll.AddLog(empName, string.Format("取消会议:{0} 会议时间：{1}-{2}", model.m_MeetingName,
                         model.m_startDate.ToString("yyyy-MM-dd HH:mm"), model.m_endDate.ToString("HH:mm")));

                DateTime time = DateTime.Now;


                // Cancellation notices go out only when the meeting was due to start today.
                if (time.Date.CompareTo(model.m_startDate.Date) == 0)
                {
                    //发送会议取消信息
                    EldaTor.SOLLAZO_Employee_Model buEmp = empBll.GetModel(model.m_buid);
                    EldaTor.SOLLAZO_Room_Model roomModel = roomBll.GetModel(model.m_rid);
                    // keyList entries may be null when the meeting had no phones or no emails, and
                    // they are passed on as they are.
                    EvmeTix.YunPianSMS.ThreadbatchSend_Cancel(keyList[0], buEmp.ee_name,model.m_MeetingName, model.m_startDate.ToString("yyyy-MM-dd HH:mm"), model.m_endDate.ToString("HH:mm"), roomModel.r_name);
                    EvmeTix.YunPianSMS.ThreadEmailBatchSend_Cancel(keyList[1], buEmp.ee_name, model.m_MeetingName, model.m_startDate.ToString("yyyy-MM-dd HH:mm"), model.m_endDate.ToString("HH:mm"), roomModel.r_name);
                }
                
            }
            return true;
        }
        /// <summary>
        /// 获取会议参与人手机号和邮箱
        /// </summary>
        /// <param name="m_id"></param>
        /// <returns></returns>
        public string[] GetMeetingParticipantPhoneEmailList(Guid m_id)
        {
            // Expects column 0 to hold the phone and column 1 the email; a DBNull in either throws
            // on the string cast.
            DataTable dt = service.GetMeetingParticipantPhoneEmailList(m_id);

             List<string> phoneList = new List<string>();
             List<string> emailList = new List<string>();
             foreach (DataRow row in dt.Rows)
             {
                 string phone = ((string)row[0]).Trim();
                 string email = ((string)row[1]).Trim();

                 // Blank values are dropped, and List.Contains removes duplicates while keeping
                 // first-seen order.
                 if(phone!=string.Empty && !phoneList.Contains(phone))
                 {
                     phoneList.Add(phone);
                 }
                 if (email != string.Empty && !emailList.Contains(email))
                 {
                     emailList.Add(email);
                 }
             }

             // Index 0 is the phone list and index 1 is the email list. An entry stays null when
             // nothing was collected, so two rows with phone "x" and no email give {"x", null}.
             string[] key = new string[2];

             if (phoneList.Count > 0)
             {
                 key[0] = string.Join(",", phoneList.ToArray());
             }
             if (emailList.Count > 0)
             {
                 key[1] = string.Join(",", emailList.ToArray());
             }

             return key;
        }
	}
}
