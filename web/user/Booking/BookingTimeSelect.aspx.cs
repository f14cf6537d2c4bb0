/*
 * Builds the booking grid for one day: enabled rooms as rows, time slots as columns. The day comes
 * from the "bdate" query value, and rooms are filtered by the login key, the capacity range and
 * the user types in the query. Config records 1, 2 and 4 supply the first hour, the end hour and
 * the slot length in minutes. Each room row walks from the start time to the end time, joining
 * booked slots into one cell per meeting and emitting one cell per free slot. The finished HTML is
 * put into litRoomContent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EB_BLL;
using EldaTor;
using System.Text;
using System.Data;

public partial class user_Booking_BookingTimeSelect : System.Web.UI.Page
{
    /// <summary>
    /// bdate defaults to the current moment and is replaced only on first load when a "bdate" value
    /// is given. It is public, so markup can read it.
    /// </summary>
    public DateTime bdate = DateTime.Now;
    protected void Page_Load(object sender, EventArgs e)
    {
        SOLLAZO_Employee_BLL.NotLoginBack();
        if (!IsPostBack)
        {
            if (!string.IsNullOrEmpty(Request["bdate"]))
                bdate = Convert.ToDateTime(Request["bdate"]);

            BuilderRoom();
        }



    }
    private void BuilderRoom()
    {
        // -1 stays when a parameter is absent. A value that is present but not a number becomes 0,
        // because TryParse writes 0 when it fails.
        int minNumber = -1;
        int maxNumber = -1;
        if (!string.IsNullOrEmpty(Request["minNumber"]))
            int.TryParse(Request["minNumber"], out minNumber);
        if (!string.IsNullOrEmpty(Request["maxNumber"]))
            int.TryParse(Request["maxNumber"], out maxNumber);

        string[] usertype = null;
        // usertype is the comma-separated list split into an array, or null when the parameter is
        // absent.
        if (!string.IsNullOrEmpty(Request["usertype"]))
            usertype = Request["usertype"].Split(',');

        // 房屋部分
        SOLLAZO_Room_BLL rbll = new SOLLAZO_Room_BLL();

        DataTable dtRoom = rbll.GetEnableRoomList(SOLLAZO_Employee_BLL.GetLoginKey(), minNumber, maxNumber, usertype);

        SOLLAZO_Room_Equipment_BLL rebll = new SOLLAZO_Room_Equipment_BLL();
        DataTable dtRoomEquipment = rebll.GetAllData();


        //会议预约部分
        SOLLAZO_Config_BLL cfgbll = new SOLLAZO_Config_BLL();

        // Reading keys 1, 2 and 4 throws KeyNotFoundException if GetModelList omits any of them.
        // Their values must be whole numbers: hours for keys 1 and 2, minutes per slot for key 4.
        Dictionary<int, string> dicCfg = cfgbll.GetModelList(new int[] { 1, 2, 4 });
        int meetinginterval = Convert.ToInt32(dicCfg[4]);
        int beginTime = Convert.ToInt32(dicCfg[1]);
        int endTime = Convert.ToInt32(dicCfg[2]);

        SOLLAZO_Meeting_BLL mbll = new SOLLAZO_Meeting_BLL();
        DateTime startTime = new DateTime(bdate.Year, bdate.Month, bdate.Day, beginTime, 0, 0);
        DateTime endTimeD = DateTime.MinValue;
        // The DateTime constructor accepts hours 0 to 23 only, so an end hour of 24 becomes
        // midnight of the next day.
        if (endTime == 24)
            endTimeD = bdate.Date.AddDays(1);
        else
            endTimeD = new DateTime(bdate.Year, bdate.Month, bdate.Day, endTime, 0, 0);

        DataTable dtm = mbll.GetDateMeeting(startTime, endTimeD);


        StringBuilder sb = new StringBuilder();
        sb.Append("<table class='table table-bordered  am-table am-table-bordered am-table-compact am-text-nowrap meeting-rooms-table' id='meetingRoomsTable'>");
        sb.Append("<tr>");
        sb.Append("<th width ='12%' > 会议室名称 </th>");
        // weight is the number of slot columns under each hour header. A 30-minute interval gives
        // 2, and a 15-minute interval gives 4.
        int weight = 60 / meetinginterval;
        for (int c = beginTime; c < endTime; c++)
            sb.Append(string.Format("<th colspan = '{2}' width='{2}%'>{0}{1}:00</th>", c < 10 ? "0" : string.Empty, c, weight));
        sb.Append("</tr>");

        foreach (DataRow roomDr in dtRoom.Rows)
        {
            // The room name is HTML-encoded once and reused for the row attribute, the visible
            // label and the free-slot titles.
            string roomName = HttpUtility.HtmlEncode(Convert.ToString(roomDr["r_name"]));
            sb.Append(string.Format("<tr data-room-id='{0}' data-room-name='{1}'>", roomDr["r_id"], roomName));
            sb.Append(string.Format("<td style='overflow: hidden; white - space: nowrap; text - overflow: ellipsis;'>", roomDr["r_name"]));
            sb.Append(string.Format("{2} &nbsp;<span  class='text-primary'  title='可容纳{1}人' >{0}</span> &nbsp; ", roomName, roomDr["r_maxNumber"], ((bool)roomDr["r_bespeak"] ? "<span class='label label-warning'>专</span>" : "<span class='label label-success' >全</span>")));

            // DataTable.Select filters all room-equipment rows down to this room. Each equipment
            // name is appended as "[name]" followed by "、".
            DataRow[] roomEqDrs = dtRoomEquipment.Select(string.Format("rr_rid='{0}'", roomDr["r_id"]));
            foreach (DataRow roomEqDr in roomEqDrs)
            {
                sb.Append('[');
                sb.Append(HttpUtility.HtmlEncode(Convert.ToString(roomEqDr["e_name"])));
                sb.Append(']');
                sb.Append('、');
            }
            sb.Append("</td>");

            DataRow[] meetingDrs = dtm.Select(string.Format(" m_rid='{0}'", roomDr["r_id"]));

            // index walks one slot at a time from startTime toward endTimeD. Each pass either
            // covers the rest of a meeting that has started by index or emits one free slot.
            DateTime index = startTime;
            DateTime indexEnd = endTimeD;
            bool ismeeting = false;
            while (index.CompareTo(indexEnd) < 0)
            {
                ismeeting = false;
                foreach (DataRow meetingDr in meetingDrs)
                {
                    DateTime m_startDate = (DateTime)meetingDr["m_startDate"];
                    DateTime m_endDate = (DateTime)meetingDr["m_endDate"];
                    // Only meetings that started at or before index count, so a meeting starting
                    // mid-slot first shows at the next slot boundary. With 30-minute slots and a
                    // meeting from 09:10 to 10:10, the 09:00 slot is free. At 09:30 the remaining
                    // 40 minutes give ceil(40/30) = 2 slots, and index moves to 10:30.
                    if (index.CompareTo(m_startDate) >= 0)
                    {

                        TimeSpan dividedSec = (m_endDate - index);
                        double minute = Math.Ceiling(dividedSec.TotalMinutes);
                        // A meeting that has already ended gives a non-positive minute value and
                        // is skipped.
                        if (minute > 0)
                        {
                            // count is used both as the colspan and as the width percentage.
                            // Double-clicking the cell calls sm with the meeting id.
                            int count = (int)Math.Ceiling(minute / meetinginterval);
                            sb.Append(string.Format("<td class='meeting-cell  tp' width='{0}%' colspan='{0}'  title='{1}'  ondblclick=\"sm('{2}')\"></td>", count, HttpUtility.HtmlEncode(Convert.ToString(meetingDr["m_MeetingName"])), meetingDr["m_id"]));
                            // index advances past the whole meeting. Later meetings in the same
                            // foreach are then tested against the new index, so back-to-back
                            // meetings can each emit a cell in one pass.
                            index = index.AddMinutes(count * meetinginterval);
                            ismeeting = true;
                        }
                    }
                }
                if (!ismeeting)
                {
                    // A free cell covers exactly one slot and carries its start time as "HH:mm" in
                    // data-time.
                    sb.Append(string.Format("<td class='meeting-cell mavailab' width='1%' data-time='{0}'  title='{1} {0}' ></td>", index.ToString("HH:mm"), roomName));

                    index = index.AddMinutes(meetinginterval);
                }
            }

            sb.Append("</tr>");
        }
        sb.Append("</table>");

        litRoomContent.Text = sb.ToString();
    }

    public string bindEquipment()
    {
        StringBuilder sb = new StringBuilder();
        SOLLAZO_Equipment_BLL equBLL = new SOLLAZO_Equipment_BLL();
        DataTable dtequ = equBLL.GetOption();
        EvmeTix.StaticOper.FillSBDWList(dtequ, sb, false);
        return sb.ToString();

    }
}
