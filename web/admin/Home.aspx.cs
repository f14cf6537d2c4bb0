/*
 * Builds the admin dashboard on every request, postbacks included. It reads settings 1 and 2 as
 * whole hours and formats them as "H:00". It binds the meetings of the next four days to a
 * repeater. It also turns each room's summed meeting hours into comma-joined text. The public
 * fields hold these strings for the page markup.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class admin_Home : System.Web.UI.Page
{
    public string startTime = string.Empty;//系统提供的开始时间
    public string endTime = string.Empty;
    public string RoomNames = string.Empty;
    public string RoomValues = string.Empty;
    public string ch = string.Empty;
    protected void Page_Load(object sender, EventArgs e)
    {
        EB_BLL.SOLLAZO_SystemAdmin_BLL.NotLoginBack();
        EB_BLL.SOLLAZO_Config_BLL bllC = new EB_BLL.SOLLAZO_Config_BLL();
        Dictionary<int, string> dicC = bllC.GetModelList(1, 2);
        // Convert.ToInt32 throws if a setting is not a whole number, and the dictionary indexer
        // throws if key 1 or 2 is missing.
        int startHour = Convert.ToInt32(dicC[1]);
        int endHour = Convert.ToInt32(dicC[2]);
        startTime = string.Format("{0}:00", startHour);
        endTime = string.Format("{0}:00", endHour);
        //从今天起四天内的会议
        EB_BLL.SOLLAZO_Meeting_BLL bll = new EB_BLL.SOLLAZO_Meeting_BLL();
        DateTime now = DateTime.Now;
        DateTime startD = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);
        // The window runs from today's midnight to one second before midnight three days later, so
        // four whole calendar days are covered.
        DateTime endD = startD.AddDays(4).AddSeconds(-1);
        DataTable dt = bll.GetMeeting(startD, endD);
        rptMeeting.DataSource = dt;
        rptMeeting.DataBind();

        DataTable dt2 = bll.GetRoomSumMeetingDuration();
        List<string> lsN = new List<string>();
        List<decimal> lsV = new List<decimal>();
        foreach (DataRow item in dt2.Rows)
        {
            // Each room name is JavaScript-escaped and wrapped in single quotes, so RoomNames
            // reads like 'A','B' and can sit inside an array literal.
            lsN.Add(string.Format("'{0}'",HttpUtility.JavaScriptStringEncode((string)item["r_name"])));
            lsV.Add((decimal)item["sumH"]);
        }
        // ch is 30 per row with a floor of 300: 4 rooms give 120, so "300" is used, while 15 rooms
        // give "450".
        int len = dt2.Rows.Count * 30;
        ch = len < 300 ? "300" : len.ToString();
        RoomNames = string.Join(",",lsN);
        // The decimals are joined through their ToString, so the separator inside each number
        // follows the server culture.
        RoomValues = string.Join(",",lsV); 
    }
}
