/*
 * Builds the mobile home page for the logged-in employee. Config entries 1 and 2 become
 * working-hour strings for the markup. Two repeaters are bound: meetings the employee takes part
 * in and meetings they booked, both limited to a four-day window that starts at today's midnight.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EB_BLL;
using EldaTor;
using EvmeTix;
using System.Data;
public partial class user_phone_Home : System.Web.UI.Page
{
    /// <summary>
    /// Public so the page markup can read them. An hour value of 8 becomes "8:00", with no zero
    /// padding.
    /// </summary>
    public string startTime = string.Empty;
    public string endTime = string.Empty;
    protected void Page_Load(object sender, EventArgs e)
    {
        SOLLAZO_Employee_BLL.NotPhoneLoginBack();
        SOLLAZO_Config_BLL bllconfig = new SOLLAZO_Config_BLL();
        Dictionary<int, string> dic = bllconfig.GetModelList(new int[] { 1, 2 });

        int workStartTime = Convert.ToInt32(dic[1]);
        int workEndTime = Convert.ToInt32(dic[2]);
        startTime = string.Format("{0}:00", workStartTime);
        endTime = string.Format("{0}:00", workEndTime);
        SOLLAZO_Meeting_BLL bll = new SOLLAZO_Meeting_BLL();
        DateTime currentDT = DateTime.Now;
        DateTime mDateTime = new DateTime(currentDT.Year, currentDT.Month, currentDT.Day, 0, 0, 0);
        DateTime fDateTime = mDateTime.AddDays(4);
        // For a request at 15:20 on day D, the range runs from D 00:00:00 to D+3 23:59:59, because
        // one second is taken off the fourth midnight.
        DateTime fDateTime2 = fDateTime.AddSeconds(-1);

        DataTable PartakeMeetings = bll.GetEmployeePartakeMeeting(SOLLAZO_Employee_BLL.GetLoginKey(), mDateTime, fDateTime2);

        this.rptMyPartakeMeeting.DataSource = PartakeMeetings;
        this.rptMyPartakeMeeting.DataBind();


        DataTable CreateMeetings = bll.GetEmployeeBookingMeeting(SOLLAZO_Employee_BLL.GetLoginKey(), mDateTime, fDateTime2);

        this.rptCreateMeeting.DataSource = CreateMeetings;
        this.rptCreateMeeting.DataBind();
    }
}
