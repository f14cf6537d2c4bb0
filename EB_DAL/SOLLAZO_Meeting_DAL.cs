using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using TorleNo;
using EldaTor;

namespace EB_DAL
{
    /// <summary>
    /// 会议
    /// </summary>
    public class SOLLAZO_Meeting_DAL : SqlPagingHandler
    {
        public static string TableName = "SOLLAZO_Meeting";
        #region 列
        public const string m_id = "m_id";
        public const string m_index = "m_index";
        public const string m_MeetingName = "m_MeetingName";
        public const string m_initials = "m_initials";
        public const string m_rid = "m_rid";
        public const string m_buid = "m_buid";
        public const string m_startDate = "m_startDate";
        public const string m_endDate = "m_endDate";
        public const string m_note = "m_note";
        public const string m_cdate = "m_cdate";
        public const string m_udate = "m_udate";
        public const string m_mrid = "m_mrid";
        #endregion

        #region 构建Parameter
        /// <summary>
        /// m_id：会议ID
        /// </summary>
        public SqlParameter m_idParam(object value)
        {
            return new SqlParameter("@m_id", SqlDbType.UniqueIdentifier) { SourceColumn = m_id, Value = value };
        }
        /// <summary>
        /// m_MeetingName：会议名称
        /// </summary>
        public SqlParameter m_MeetingNameParam(object value)
        {
            return new SqlParameter("@m_MeetingName", SqlDbType.NVarChar) { SourceColumn = m_MeetingName, Value = value };
        }
        /// <summary>
        /// m_initials：会议名称拼音首字母
        /// </summary>
        public SqlParameter m_initialsParam(object value)
        {
            return new SqlParameter("@m_initials", SqlDbType.NVarChar) { SourceColumn = m_initials, Value = value };
        }
        /// <summary>
        /// m_rid：会议室ID
        /// </summary>
        public SqlParameter m_ridParam(object value)
        {
            return new SqlParameter("@m_rid", SqlDbType.UniqueIdentifier) { SourceColumn = m_rid, Value = value };
        }
        /// <summary>
        /// m_buid：预约人ID
        /// </summary>
        public SqlParameter m_buidParam(object value)
        {
            return new SqlParameter("@m_buid", SqlDbType.UniqueIdentifier) { SourceColumn = m_buid, Value = value };
        }
        /// <summary>
        /// m_startDate：开始时间
        /// </summary>
        public SqlParameter m_startDateParam(object value)
        {
            return new SqlParameter("@m_startDate", SqlDbType.DateTime) { SourceColumn = m_startDate, Value = value };
        }
        /// <summary>
        /// m_endDate：结束时间
        /// </summary>
        public SqlParameter m_endDateParam(object value)
        {
            return new SqlParameter("@m_endDate", SqlDbType.DateTime) { SourceColumn = m_endDate, Value = value };
        }
        /// <summary>
        /// m_note：备注
        /// </summary>
        public SqlParameter m_noteParam(object value)
        {
            return new SqlParameter("@m_note", SqlDbType.NVarChar) { SourceColumn = m_note, Value = value };
        }
        /// <summary>
        /// m_cdate：创建时间
        /// </summary>
        public SqlParameter m_cdateParam(object value)
        {
            return new SqlParameter("@m_cdate", SqlDbType.DateTime) { SourceColumn = m_cdate, Value = value };
        }
        /// <summary>
        /// m_udate：修改时间
        /// </summary>
        public SqlParameter m_udateParam(object value)
        {
            return new SqlParameter("@m_udate", SqlDbType.DateTime) { SourceColumn = m_udate, Value = value };
        }
        /// <summary>
        /// m_mrid：重复会议ID
        /// </summary>
        public SqlParameter m_mridParam(object value)
        {
            return new SqlParameter("@m_mrid", SqlDbType.UniqueIdentifier) { SourceColumn = m_mrid, Value = value };
        }
        #endregion

        #region 常用方法
        /// <summary>
        /// 新增一条数据
        /// </summary>
        public bool Add(SOLLAZO_Meeting_Model model, SqlTransaction tran)
        {
            List<SqlParameter> listPara = new List<SqlParameter>();
            List<string> listColumnName = new List<string>();
            if (model.IsAssignment_m_id)
            {
                listColumnName.Add(m_id);
                listPara.Add(m_idParam(model.DBNull_m_id ? Convert.DBNull : (object)model.m_id));
            }
            if (model.IsAssignment_m_MeetingName)
            {
                listColumnName.Add(m_MeetingName);
                listPara.Add(m_MeetingNameParam(model.DBNull_m_MeetingName ? Convert.DBNull : model.m_MeetingName));
            }
            if (model.IsAssignment_m_initials)
            {
                listColumnName.Add(m_initials);
                listPara.Add(m_initialsParam(model.DBNull_m_initials ? Convert.DBNull : model.m_initials));
            }
            if (model.IsAssignment_m_rid)
            {
                listColumnName.Add(m_rid);
                listPara.Add(m_ridParam(model.DBNull_m_rid ? Convert.DBNull : (object)model.m_rid));
            }
            if (model.IsAssignment_m_buid)
            {
                listColumnName.Add(m_buid);
                listPara.Add(m_buidParam(model.DBNull_m_buid ? Convert.DBNull : (object)model.m_buid));
            }
            if (model.IsAssignment_m_startDate)
            {
                listColumnName.Add(m_startDate);
                listPara.Add(m_startDateParam(model.DBNull_m_startDate ? Convert.DBNull : (object)model.m_startDate));
            }
            if (model.IsAssignment_m_endDate)
            {
                listColumnName.Add(m_endDate);
                listPara.Add(m_endDateParam(model.DBNull_m_endDate ? Convert.DBNull : (object)model.m_endDate));
            }
            if (model.IsAssignment_m_note)
            {
                listColumnName.Add(m_note);
                listPara.Add(m_noteParam(model.DBNull_m_note ? Convert.DBNull : model.m_note));
            }
            if (model.IsAssignment_m_cdate)
            {
                listColumnName.Add(m_cdate);
                listPara.Add(m_cdateParam(model.DBNull_m_cdate ? Convert.DBNull : (object)model.m_cdate));
            }
            if (model.IsAssignment_m_udate)
            {
                listColumnName.Add(m_udate);
                listPara.Add(m_udateParam(model.DBNull_m_udate ? Convert.DBNull : (object)model.m_udate));
            }
            if (model.IsAssignment_m_mrid)
            {
                listColumnName.Add(m_mrid);
                listPara.Add(m_mridParam(model.DBNull_m_mrid ? Convert.DBNull : (object)model.m_mrid));
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO ");
            strSql.Append(TableName);
            strSql.Append('(');
            strSql.Append(string.Join(",", listColumnName.ToArray()));
            strSql.Append(") VALUES (@");
            strSql.Append(string.Join(",@", listColumnName.ToArray()));
            strSql.Append(')');

            int i = 0;
            if (tran != null)
            {
                i = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql.ToString(), listPara.ToArray());
            }
            else
            {
                i = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), listPara.ToArray());
            }
            return i > 0;
        }

        /// <summary>
        /// 修改一条数据
        /// </summary>
        public bool Update(SOLLAZO_Meeting_Model model, SqlTransaction tran)
        {
            List<SqlParameter> listPara = new List<SqlParameter>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append(string.Format("Update {0} Set ", TableName));
            if (model.IsAssignment_m_MeetingName)
            {
                strSql.Append(string.Format("{0} = @{0},", m_MeetingName));
                listPara.Add(m_MeetingNameParam(model.DBNull_m_MeetingName ? Convert.DBNull : model.m_MeetingName));
            }
            if (model.IsAssignment_m_initials)
            {
                strSql.Append(string.Format("{0} = @{0},", m_initials));
                listPara.Add(m_initialsParam(model.DBNull_m_initials ? Convert.DBNull : model.m_initials));
            }
            if (model.IsAssignment_m_rid)
            {
                strSql.Append(string.Format("{0} = @{0},", m_rid));
                listPara.Add(m_ridParam(model.DBNull_m_rid ? Convert.DBNull : (object)model.m_rid));
            }
            if (model.IsAssignment_m_buid)
            {
                strSql.Append(string.Format("{0} = @{0},", m_buid));
                listPara.Add(m_buidParam(model.DBNull_m_buid ? Convert.DBNull : (object)model.m_buid));
            }
            if (model.IsAssignment_m_startDate)
            {
                strSql.Append(string.Format("{0} = @{0},", m_startDate));
                listPara.Add(m_startDateParam(model.DBNull_m_startDate ? Convert.DBNull : (object)model.m_startDate));
            }
            if (model.IsAssignment_m_endDate)
            {
                strSql.Append(string.Format("{0} = @{0},", m_endDate));
                listPara.Add(m_endDateParam(model.DBNull_m_endDate ? Convert.DBNull : (object)model.m_endDate));
            }
            if (model.IsAssignment_m_note)
            {
                strSql.Append(string.Format("{0} = @{0},", m_note));
                listPara.Add(m_noteParam(model.DBNull_m_note ? Convert.DBNull : model.m_note));
            }
            if (model.IsAssignment_m_cdate)
            {
                strSql.Append(string.Format("{0} = @{0},", m_cdate));
                listPara.Add(m_cdateParam(model.DBNull_m_cdate ? Convert.DBNull : (object)model.m_cdate));
            }
            if (model.IsAssignment_m_udate)
            {
                strSql.Append(string.Format("{0} = @{0},", m_udate));
                listPara.Add(m_udateParam(model.DBNull_m_udate ? Convert.DBNull : (object)model.m_udate));
            }
            if (model.IsAssignment_m_mrid)
            {
                strSql.Append(string.Format("{0} = @{0},", m_mrid));
                listPara.Add(m_mridParam(model.DBNull_m_mrid ? Convert.DBNull : (object)model.m_mrid));
            }
            strSql.Remove(strSql.Length - 1, 1);
            strSql.Append(" Where m_id=@m_id");
            listPara.Add(m_idParam(model.m_id));

            int i = 0;
            if (tran != null)
            {
                i = SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql.ToString(), listPara.ToArray());
            }
            else
            {
                i = SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql.ToString(), listPara.ToArray());
            }
            return i > 0;
        }

        /// <summary>
        /// 通过主键获取一条对象记录
        /// </summary>
        public DataRow GetModelData(Guid key, SqlTransaction tran)
        {
            string strSql = string.Format("Select {0} From {1} Where {2}=@{2}", GetAllColumn(), TableName, m_id);
            if (tran == null)
            {
                return SQLServerHelper.DataRow(WebConnection.ConnectionString, CommandType.Text, strSql, m_idParam(key));
            }
            return SQLServerHelper.DataRow(tran, CommandType.Text, strSql, m_idParam(key));
        }

        /// <summary>
        /// 得到所有列
        /// </summary>
        public string GetAllColumn()
        {
            return "m_id, m_index, m_MeetingName, m_initials, m_rid, m_buid, m_startDate, m_endDate, m_note, m_cdate, m_udate, m_mrid";
        }

        /// <summary>
        /// RowNumber分页
        /// </summary>
        public DataTable Pageing(string Column, string From, string Where, string Order, SqlParameter[] param, int pageStart, int pageEnd, out int count)
        {
            count = RowNumberPageingCount(WebConnection.ConnectionString, Where, From, param);
            if (count == 0)
            {
                //如果0条，则直接返回
                return new DataTable();
            }
            return RowNumberPaging(WebConnection.ConnectionString, Column, From, Where, Order, param, pageStart, pageEnd);
        }

        /// <summary>
        /// 判断某个条件是否存在记录
        /// </summary>
        public bool isExist(string where, params SqlParameter[] param)
        {
            string strSql = string.Format("Select 1 Where Exists (Select 1 From {0} {1} {2} )", TableName,
                where == string.Empty ? string.Empty : "WHERE", where);
            return SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, strSql, param) != null;
        }

        /// <summary>
        /// 删除符合条件的数据
        /// </summary>
        public int DeleteWhere(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            string strSql = string.Format("Delete From {0} {1} {2} ", TableName, where == string.Empty ? string.Empty : "Where", where);
            if (tran != null)
            {
                return SQLServerHelper.ExecuteNonQuery(tran, CommandType.Text, strSql, param);
            }
            return SQLServerHelper.ExecuteNonQuery(WebConnection.ConnectionString, CommandType.Text, strSql, param);
        }

        /// <summary>
        /// 删除符合条件的数据
        /// </summary>
        public bool Delete(string where, SqlTransaction tran, params SqlParameter[] param)
        {
            return DeleteWhere(where, tran, param) > 0;
        }
        #endregion

        #region 会议查询
        /// <summary>
        /// 会议列表的列：会议、会议室名称、预约人姓名
        /// </summary>
        private const string MeetingColumn = "m_id, m_index, m_MeetingName, m_rid, m_buid, m_startDate, m_endDate, m_note, r_name, ee_name";

        /// <summary>
        /// 会议联接会议室与预约人
        /// </summary>
        private const string MeetingFrom = "(SOLLAZO_Meeting INNER JOIN SOLLAZO_Room ON m_rid = r_id) INNER JOIN SOLLAZO_Employee ON m_buid = ee_id";

        /// <summary>
        /// 员工 @eid 参加的会议
        /// </summary>
        private const string PartakeWhere = "m_id IN (Select me_mid From SOLLAZO_Meeting_Employee Where me_eid=@eid)";

        private static SqlParameter KeyParam(string name, Guid value)
        {
            return new SqlParameter(name, SqlDbType.UniqueIdentifier) { Value = value };
        }

        private static SqlParameter DateParam(string name, DateTime value)
        {
            return new SqlParameter(name, SqlDbType.DateTime) { Value = value };
        }

        /// <summary>
        /// 按条件查询会议列表（按开始时间排序）
        /// </summary>
        private DataTable GetMeetingList(string where, params SqlParameter[] param)
        {
            string strSql = string.Format("Select {0} From {1} Where {2} Order by m_startDate", MeetingColumn, MeetingFrom, where);
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql, param);
        }

        /// <summary>
        /// 会议室在该时间段内是否已有会议
        /// </summary>
        public bool IsExistsOverlap(Guid rid, DateTime start, DateTime end, SqlTransaction tran)
        {
            const string strSql = "Select 1 Where Exists (Select 1 From SOLLAZO_Meeting Where m_rid=@rid AND m_startDate<@end AND m_endDate>@start)";
            SqlParameter[] param = { KeyParam("@rid", rid), DateParam("@start", start), DateParam("@end", end) };
            object obj = null;
            if (tran != null)
            {
                obj = SQLServerHelper.ExecuteScalar(tran, CommandType.Text, strSql, param);
            }
            else
            {
                obj = SQLServerHelper.ExecuteScalar(WebConnection.ConnectionString, CommandType.Text, strSql, param);
            }
            return obj != null;
        }

        /// <summary>
        /// 时间段内（有交叠）的所有会议
        /// </summary>
        public DataTable GetDateMeeting(DateTime start, DateTime end)
        {
            const string strSql = "Select m_id, m_rid, m_MeetingName, m_startDate, m_endDate From SOLLAZO_Meeting Where m_startDate<@end AND m_endDate>@start Order by m_startDate";
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql, DateParam("@start", start), DateParam("@end", end));
        }

        /// <summary>
        /// 时间段内开始的所有会议
        /// </summary>
        public DataTable GetMeeting(DateTime start, DateTime end)
        {
            return GetMeetingList("m_startDate>=@start AND m_startDate<=@end", DateParam("@start", start), DateParam("@end", end));
        }

        /// <summary>
        /// 员工预约的最近 top 个会议
        /// </summary>
        public DataTable GetEmployeeBookingMeeting(Guid key, int top)
        {
            string strSql = string.Format("Select TOP {0} {1} From {2} Where m_buid=@eid Order by m_startDate DESC", top, MeetingColumn, MeetingFrom);
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql, KeyParam("@eid", key));
        }

        /// <summary>
        /// 员工预约的、在时间段内开始的会议
        /// </summary>
        public DataTable GetEmployeeBookingMeeting(Guid key, DateTime start, DateTime end)
        {
            return GetMeetingList("m_buid=@eid AND m_startDate>=@start AND m_startDate<=@end", KeyParam("@eid", key), DateParam("@start", start), DateParam("@end", end));
        }

        /// <summary>
        /// 员工参加的、在时间段内开始的会议
        /// </summary>
        public DataTable GetEmployeePartakeMeeting(Guid eid, DateTime start, DateTime end)
        {
            return GetMeetingList(PartakeWhere + " AND m_startDate>=@start AND m_startDate<=@end", KeyParam("@eid", eid), DateParam("@start", start), DateParam("@end", end));
        }

        /// <summary>
        /// 员工参加的、在时间段内开始的会议
        /// </summary>
        public DataTable GetEmployeeMeeting(Guid eid, DateTime start, DateTime end)
        {
            return GetEmployeePartakeMeeting(eid, start, end);
        }

        /// <summary>
        /// 员工预约的会议（分页，新的在前）
        /// </summary>
        public DataTable GetUserCreateMeeting(Guid key, int pageStart, int pageEnd, out int count)
        {
            return Pageing(MeetingColumn, MeetingFrom, "m_buid=@eid", "m_startDate DESC", new SqlParameter[] { KeyParam("@eid", key) }, pageStart, pageEnd, out count);
        }

        /// <summary>
        /// 员工参加的会议（分页，新的在前）
        /// </summary>
        public DataTable GetUserPartakeMeeting(Guid eid, int pageStart, int pageEnd, out int count)
        {
            return Pageing(MeetingColumn, MeetingFrom, PartakeWhere, "m_startDate DESC", new SqlParameter[] { KeyParam("@eid", eid) }, pageStart, pageEnd, out count);
        }

        /// <summary>
        /// 员工参加的会议（分页，新的在前）。
        /// 可选条件：room 不为 Guid.Empty，name 不为空（名称包含），start/end 不为 DateTime.MinValue（开始时间范围，end 只有日期时含当天）。
        /// </summary>
        public DataTable EmployeeMeetingPageData(Guid eid, Guid room, string name, DateTime start, DateTime end, int pageStart, int pageEnd, out int count)
        {
            StringBuilder where = new StringBuilder(PartakeWhere);
            List<SqlParameter> param = new List<SqlParameter>();
            param.Add(KeyParam("@eid", eid));
            if (room != Guid.Empty)
            {
                where.Append(" AND m_rid=@rid");
                param.Add(KeyParam("@rid", room));
            }
            if (!string.IsNullOrEmpty(name))
            {
                where.Append(" AND m_MeetingName LIKE @name");
                param.Add(new SqlParameter("@name", SqlDbType.NVarChar) { Value = "%" + name + "%" });
            }
            if (start != DateTime.MinValue)
            {
                where.Append(" AND m_startDate>=@start");
                param.Add(DateParam("@start", start));
            }
            if (end != DateTime.MinValue)
            {
                where.Append(" AND m_startDate<@end");
                param.Add(DateParam("@end", end.TimeOfDay == TimeSpan.Zero ? end.AddDays(1) : end));
            }
            return Pageing(MeetingColumn, MeetingFrom, where.ToString(), "m_startDate DESC", param.ToArray(), pageStart, pageEnd, out count);
        }

        /// <summary>
        /// 输入提示：名称或拼音首字母以 query 开头的会议
        /// </summary>
        public DataTable GetAutoComplete(string query)
        {
            const string strSql = "Select m_id, m_MeetingName From SOLLAZO_Meeting Where m_initials like @query + '%' OR m_MeetingName like @query + '%'";
            SqlParameter queryParam = new SqlParameter("@query", SqlDbType.NVarChar) { Value = (object)query ?? string.Empty };
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql, queryParam);
        }

        /// <summary>
        /// 各会议室会议总时长：r_name，sumH（小时，decimal）
        /// </summary>
        public DataTable GetRoomSumMeetingDuration()
        {
            const string strSql = @"Select r_name, CAST(ISNULL(SUM(DATEDIFF(minute, m_startDate, m_endDate)), 0) / 60.0 AS decimal(18,1)) AS sumH
                From SOLLAZO_Room LEFT OUTER JOIN SOLLAZO_Meeting ON m_rid = r_id
                Group by r_id, r_name Order by r_name";
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql);
        }

        /// <summary>
        /// 当天的会议，每个参加人（员工与外部人员）一行：
        /// m_id, ee_name（预约人）, r_name, m_MeetingName, m_startDate, m_endDate, ee_phone, ee_email（参加人）
        /// </summary>
        public DataTable GetNoticeMeeting(DateTime now)
        {
            const string strSql = @"Select m_id, b.ee_name AS ee_name, r_name, m_MeetingName, m_startDate, m_endDate, ISNULL(p.ee_phone, '') AS ee_phone, ISNULL(p.ee_email, '') AS ee_email
                From (((SOLLAZO_Meeting INNER JOIN SOLLAZO_Room ON m_rid = r_id) INNER JOIN SOLLAZO_Employee b ON m_buid = b.ee_id)
                INNER JOIN SOLLAZO_Meeting_Employee ON me_mid = m_id) INNER JOIN SOLLAZO_Employee p ON me_eid = p.ee_id
                Where m_startDate>=@start AND m_startDate<@end
                UNION ALL
                Select m_id, b.ee_name AS ee_name, r_name, m_MeetingName, m_startDate, m_endDate, ISNULL(dep_phone, '') AS ee_phone, ISNULL(dep_email, '') AS ee_email
                From (((SOLLAZO_Meeting INNER JOIN SOLLAZO_Room ON m_rid = r_id) INNER JOIN SOLLAZO_Employee b ON m_buid = b.ee_id)
                INNER JOIN SOLLAZO_Meeting_ExternalPerson ON mep_mid = m_id) INNER JOIN SOLLAZO_ExternalPerson ON mep_depid = dep_id
                Where m_startDate>=@start AND m_startDate<@end";
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql, DateParam("@start", now.Date), DateParam("@end", now.Date.AddDays(1)));
        }

        /// <summary>
        /// 会议参加人（员工与外部人员）的手机号、邮箱
        /// </summary>
        public DataTable GetMeetingParticipantPhoneEmailList(Guid mid)
        {
            const string strSql = @"Select ISNULL(ee_phone, '') AS phone, ISNULL(ee_email, '') AS email
                From SOLLAZO_Meeting_Employee INNER JOIN SOLLAZO_Employee ON me_eid = ee_id Where me_mid=@mid
                UNION ALL
                Select ISNULL(dep_phone, '') AS phone, ISNULL(dep_email, '') AS email
                From SOLLAZO_Meeting_ExternalPerson INNER JOIN SOLLAZO_ExternalPerson ON mep_depid = dep_id Where mep_mid=@mid";
            return SQLServerHelper.DataTable(WebConnection.ConnectionString, CommandType.Text, strSql, KeyParam("@mid", mid));
        }
        #endregion

    }
}