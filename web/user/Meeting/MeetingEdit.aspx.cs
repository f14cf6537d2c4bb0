/*
 * Lets the creator of a meeting edit it. On first load the page checks ownership and fills the
 * room list. It builds the start-time and duration lists from config keys 1 to 4 (start hour, end
 * hour, maximum hours, interval in minutes) and moves the stored start and length onto an offered
 * item. On submit, Save checks lengths, builds pinyin initials, combines date, time and duration
 * into start and end, gathers posted employee and external-person lists, and calls UpdateMeeting.
 * An empty reply from UpdateMeeting means success. The meeting id is carried in ViewState from
 * load to save.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Microsoft.International.Converters.PinYinConverter;

public partial class user_Meeting_MeetingEdit : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        EB_BLL.SOLLAZO_Employee_BLL.NotLoginBack();
        if (!IsPostBack)
        {
            if (Request["id"] != null)
            {
                // The id is kept in ViewState so that Save reads it from the page's own state on
                // the submit postback.
                ViewState["key"] = Request["id"].ToString();
                EB_BLL.SOLLAZO_Meeting_BLL bll = new EB_BLL.SOLLAZO_Meeting_BLL();
                EldaTor.SOLLAZO_Meeting_Model modMeeting = bll.GetModel(new Guid(ViewState["key"].ToString()));
                // Response.End stops anyone other than the creator before any field is filled.
                if (modMeeting.m_buid.CompareTo(EB_BLL.SOLLAZO_Employee_BLL.GetLoginKey()) != 0)
                {
                    Response.Write("您不是会议创建者无权编辑会议！");
                    Response.End();
                }
                txtm_MeetingName.Text = modMeeting.DBNull_m_MeetingName ? string.Empty : modMeeting.m_MeetingName;
                //加载会议室
                EB_BLL.SOLLAZO_Room_BLL bllRoom = new EB_BLL.SOLLAZO_Room_BLL();
                DataTable dtRoom = bllRoom.GetRoomOption();
                EvmeTix.StaticOper.FillDwList(dtRoom, ddlRoom, false);
                // Setting Text selects the room whose item value matches the stored room Guid.
                ddlRoom.Text = modMeeting.m_rid.ToString();
                txtStartDate.Text = modMeeting.m_startDate.ToString("yyyy-MM-dd");
                txtm_note.Text = modMeeting.DBNull_m_note ? string.Empty : modMeeting.m_note;
                //获取会议时长
                TimeSpan ts = modMeeting.m_endDate - modMeeting.m_startDate;
                // The length is counted in whole minutes, cut toward zero: 1 hour 30 minutes 40
                // seconds gives 90.
                int ts_Minutes = (int)ts.TotalMinutes;
                //开始时间：按“参数设定”中的开始、结束时间和间隔生成时间点
                EB_BLL.SOLLAZO_Config_BLL bllC = new EB_BLL.SOLLAZO_Config_BLL();
                Dictionary<int, string> dicC = bllC.GetModelList(1, 2, 3, 4);
                int S_interval = Convert.ToInt32(dicC[4]);  //间隔
                int S_maxDuration = Convert.ToInt32(dicC[3]);   //最大时长
                int S_startHour = Convert.ToInt32(dicC[1]);
                int S_endHour = Convert.ToInt32(dicC[2]);

                // Times are counted in minutes since midnight.
                int min_start = S_startHour * 60;
                int max_end = S_endHour * 60 - 15;//开始时间集合的最大值，剔除最后一个15分钟的会议
                int start_hour_minute = min_start;
                // For example, with start hour 8, end hour 18 and interval 30: min_start is 480
                // and max_end is 1065, so the items run 08:00, 08:30 up to 17:30 (1050), because
                // the next value, 1080, passes 1065.
                for (; start_hour_minute <= max_end; start_hour_minute += S_interval)//初始化开始时间集合
                {
                    ddlStartTime.Items.Add(GetHourMinute(start_hour_minute));
                }
                DateTime old_start = modMeeting.m_startDate;
                string old_startTime = old_start.ToString("HH:mm");
                // Setting Text selects the item with that value; when no item matches, Text reads
                // back a different value, and the next check tests for exactly that.
                ddlStartTime.Text = old_startTime;
                //如果时间不存在则，绑定最靠近的时间
                if (ddlStartTime.Text!= old_startTime)
                {
                    DateTime odl_date = modMeeting.m_startDate;
                    int whole_minute = (int)Math.Ceiling(((double)(odl_date.Minute / S_interval)));//得到原会议时间分钟向上最近的一个整分时间
                    DateTime old_hour_whole_minute = modMeeting.m_startDate;
                    // Trace: a start of 09:40 with interval 15 gives whole_minute 2 by integer
                    // division, so old_hour_minute is 540 + 30 = 570, shown as 09:30.
                    int old_hour_minute = (old_hour_whole_minute.Hour * 60) + (whole_minute * S_interval);//得到原会议时间小时+最近的一个整分时间
                    // A result outside the range is replaced by the bound itself, max_end or
                    // min_start, formatted by GetHourMinute.
                    if (old_hour_minute > max_end)
                    {
                        ddlStartTime.Text = GetHourMinute(max_end);
                    }
                    else if (old_hour_minute < min_start)
                    {
                        ddlStartTime.Text = GetHourMinute(min_start);
                    }
                    else
                    {
                        ddlStartTime.Text=GetHourMinute(old_hour_minute);
                    }
                }
                //会议时长：按间隔生成，不超过最大时长
                int max_duration = S_maxDuration * 60;
                int duration_minute = S_interval;
                // The durations run in interval steps up to and including the maximum: interval 30
                // with 2 hours gives 30, 60, 90 and 120, each labelled by GetDuration and valued
                // in minutes.
                for (; duration_minute <= max_duration; duration_minute += S_interval)//初始化会议历时长集合
                {
                    ddlDuration.Items.Add(new ListItem(GetDuration(duration_minute), duration_minute.ToString()));
                }
                ddlDuration.Text = ts_Minutes.ToString();
                // A stored length that is not in the list is clamped to the maximum or to one
                // interval, or else rounded down to a multiple of the interval: 100 minutes with
                // interval 30 becomes 90.
                if (ddlDuration.Text != ts_Minutes.ToString())
                {
                    if (ts_Minutes > max_duration)
                    {
                        ddlDuration.Text = max_duration.ToString();
                    }
                    else if (ts_Minutes < S_interval)
                    {
                        ddlDuration.Text = S_interval.ToString();
                    }
                    else
                    {
                        ddlDuration.Text = (ts_Minutes / S_interval * S_interval).ToString();
                    }
                }
                //加载会议成员
                EB_BLL.SOLLAZO_Meeting_Employee_BLL mBLLE = new EB_BLL.SOLLAZO_Meeting_Employee_BLL();
                DataTable dtME = mBLLE.GetMeetingEmployee(modMeeting.m_id);
                rptEmp.DataSource = dtME;
                rptEmp.DataBind();
                //加载外部人员
                EB_BLL.SOLLAZO_Meeting_ExternalPerson_BLL mBLLEP = new EB_BLL.SOLLAZO_Meeting_ExternalPerson_BLL();
                DataTable dtMEP = mBLLEP.GetMeetingExternalPerson(modMeeting.m_id);
                rptEPList.DataSource = dtMEP;
                rptEPList.DataBind();
            }
            else
            {
                Response.Write("无效参数！");
                Response.End();
            }
        }
    }
    //分转时间
    private string GetHourMinute(int i)
    {
        // Turns minutes since midnight into zero-padded HH:mm: 570 gives 09:30 and 1050 gives
        // 17:30.
        int hour = (int)Math.Floor((double)i / 60);
        int minute = i % 60;
        return string.Format("{0}{1}:{2}{3}", hour < 10 ? "0" : string.Empty, hour, minute < 10 ? "0" : string.Empty, minute);
    }
    //会议时长
    private string GetDuration(int i)
    {
        int hour = (int)Math.Floor((double)i / 60);
        int minute = i % 60;
        // An empty hour or minute part is dropped, but the space between the parts stays, so 60
        // reads as "1小时 " and 30 as " 30分钟".
        return string.Format("{0}{1} {2}{3}", hour == 0 ? string.Empty : hour.ToString(), hour != 0 ? "小时" : string.Empty, minute != 0 ? minute.ToString() : string.Empty, minute != 0 ? "分钟" : string.Empty);
    }
    //编辑
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        int result = Save();
        if (result == 1)
        {
            // On success the browser goes to the details page for the same meeting id.
            Response.Redirect(string.Format("MeetingDetails.aspx?id={0}", ViewState["key"].ToString()));
            EvmeTix.MessageBox.Show(this, "编辑成功！");
        }
        else if (result == 2)
        {
            EvmeTix.MessageBox.Show(this, "错误！保存失败");
        }
    }
    //保存
    private int Save()
    {
        if (txtm_MeetingName.Text.Length > 50)
        {
            EvmeTix.MessageBox.Show(this.Page, "会议名称最多只能填写50个字符！当前" + txtm_MeetingName.Text.Length + "字符");
            return 3;
        }
        if (txtm_note.Text.Length > 255)
        {
            EvmeTix.MessageBox.Show(this.Page, "简要说明最多只能填写255个字符！当前" + txtm_note.Text.Length + "字符");
            return 3;
        }
        string paraMeetingName = EvmeTix.PageValidate.InputText(txtm_MeetingName.Text, 50);
        string paraInitials = string.Empty;
        // Initials take the first letter of the first listed pinyin for each character that
        // ChineseChar accepts. Other characters, such as digits or Latin letters, add nothing, so
        // two Chinese characters followed by "2" give two letters.
        for (int i = 0; i < paraMeetingName.Length; i++)
        {
            char ch = paraMeetingName[i];
            if (ChineseChar.IsValidChar(ch))
            {
                ChineseChar cc = new ChineseChar(paraMeetingName[i]);
                paraInitials += cc.Pinyins[0].Substring(0, 1);//str为得到的拼音首字母
            }
        }
        Guid paraRid = new Guid(ddlRoom.Text);
        // The date box and the selected time are joined as text and parsed by Convert.ToDateTime,
        // which throws FormatException on an unreadable date.
        DateTime paraStartDate = Convert.ToDateTime(string.Format("{0} {1}", txtStartDate.Text.Trim(), ddlStartTime.Text.Trim()));
        // The end time is the start plus the chosen duration; the list values are minutes.
        DateTime paraEndDate = paraStartDate.AddMinutes(Convert.ToInt32(ddlDuration.Text));
        if (paraStartDate.CompareTo(paraEndDate) > 0)
        {
            EvmeTix.MessageBox.Show(this.Page, "会议的开始时间不能晚于结束时间！");
            return 3;
        }
        string paraNote = EvmeTix.PageValidate.InputText(txtm_note.Text, 255);
        DateTime paraUDate = DateTime.Now;

        //检测成功
        EldaTor.SOLLAZO_Meeting_Model model = new EldaTor.SOLLAZO_Meeting_Model();
        EB_BLL.SOLLAZO_Meeting_BLL bll = new EB_BLL.SOLLAZO_Meeting_BLL();
        //赋值数据
        model.m_id = new Guid(ViewState["key"].ToString());
        model.m_MeetingName = paraMeetingName;
        model.m_rid = paraRid;
        model.m_startDate = paraStartDate;
        model.m_endDate = paraEndDate;
        model.m_note = paraNote;
        model.m_udate = paraUDate;
        model.m_initials = paraInitials;
        //修改会议的员工和外部人员
        Guid[] empArr = null;
        // emp is a comma-separated list of Guids taken from the request. Any entry that is not a
        // Guid makes new Guid throw. When emp is absent, empArr stays null rather than empty.
        if (!string.IsNullOrEmpty(Request["emp"]))
        {
            string[] strArr = Request["emp"].Split(',');
            empArr = new Guid[strArr.Length];
            for (int i = 0; i < strArr.Length; i++)
            {
                empArr[i] = new Guid(strArr[i]);
            }
        }
        //外部人员信息
        string[] IEArr = null;
        if (!string.IsNullOrEmpty(Request["ep"]))
        {
            // The whole ep value is trimmed once and then split on commas; the single parts are
            // not trimmed.
            IEArr = Request["ep"].Trim().Split(',');
        }
        // UpdateMeeting receives the logged-in key, the model and both lists, and returns an empty
        // string on success or error text otherwise.
        string ret = bll.UpdateMeeting(EB_BLL.SOLLAZO_Employee_BLL.GetLoginKey(), model, empArr, IEArr);
        if (ret == string.Empty)
        {
            return 1;
        }
        EvmeTix.MessageBox.Show(this.Page, ret);
        // Save returns 3, not 2, so the click handler adds no second message after the one just
        // shown.
        return 3;
    }
}
