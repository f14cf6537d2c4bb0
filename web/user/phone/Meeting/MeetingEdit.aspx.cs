/*
 * Edits an existing meeting from the phone pages. On first load with an id, it keeps the id in
 * ViewState and loads the meeting. It fills the room list and builds start-time and duration lists
 * from config keys 1 to 4, snapping the stored times onto those lists, then binds the employee and
 * external attendee lists. On submit, Save validates the form and derives name initials. It
 * computes start and end from the date, the time choice and the duration in minutes, and reads
 * attendees from the emp and ep request values. It calls UpdateMeeting, and an empty reply counts
 * as success.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using EB_BLL;
using TorleNo;
using EvmeTix;
using EldaTor;

public partial class phone_Meeting_MeetingEdit : System.Web.UI.Page
{
    #region 页面加载

    protected void Page_Load(object sender, EventArgs e)
    {
        SOLLAZO_Employee_BLL.NotPhoneLoginBack();

        if (!IsPostBack)
        {
            if (Request["id"] != null)
            {
                //修改记录键值
                ViewState["key"] = Request["id"].ToString();

                SOLLAZO_Meeting_BLL m_bll = new SOLLAZO_Meeting_BLL();

                //得到会议记录信息
                SOLLAZO_Meeting_Model m_model = m_bll.GetModel(new Guid(ViewState["key"].ToString()));

                //设定显示值
                txtm_MeetingName.Text = m_model.DBNull_m_MeetingName ? string.Empty : m_model.m_MeetingName;

                SOLLAZO_Room_BLL roo_bll = new SOLLAZO_Room_BLL();
                DataTable roo_dt = roo_bll.GetRoomOption();
                StaticOper.FillDwList(roo_dt, ddlRoom, false);

                // Selects the room whose option value matches the meeting's room GUID.
                ddlRoom.Text = m_model.m_rid.ToString();
                txtStartDate.Text = m_model.m_startDate.ToString("yyyy-MM-dd");
                txtm_note.Text = m_model.DBNull_m_note ? string.Empty : m_model.m_note;

                //设定会议持续时间的显示值（分钟数）
                TimeSpan span = m_model.m_endDate - m_model.m_startDate;
                // Length of the stored meeting in whole minutes, e.g. 09:00 to 10:30 gives 90.
                int minutesCount = (int)span.TotalMinutes;

                //会议可以开始和结束的时间区间
                SOLLAZO_Config_BLL conf_bll = new SOLLAZO_Config_BLL();

                Dictionary<int, string> dicConf = conf_bll.GetModelList(new int[] { 1, 2, 3, 4 });

                // Key 4 is the step in minutes for both lists, key 3 the longest duration in
                // hours, and keys 1 and 2 the first and last hours.
                int DrpInterval = Convert.ToInt32(dicConf[4]);
                int meetTimeEnd = Convert.ToInt32(dicConf[3]);
                int timeBegin = Convert.ToInt32(dicConf[1]);
                int timeEnd = Convert.ToInt32(dicConf[2]);

                int beginMinutes = timeBegin * 60;
                // Start options run in minutes from beginMinutes to 15 minutes before the last
                // hour. E.g. with hours 8 and 18 and a step of 30 they run from 480 to 1065, so
                // the last option is 1050, "17:30".
                int endMinutes = timeEnd * 60 - 15;

                for (int j = beginMinutes; j <= endMinutes; j += DrpInterval)
                {
                    ddlStartTime.Items.Add(GetHourMinute(j));
                }

                //设定显示值
                string time = m_model.m_startDate.ToString("HH:mm");
                ddlStartTime.Text = time;

                // When the stored time is not an option, it is rounded up to the next step and
                // clamped into the list's range, e.g. 09:10 with step 30: ceil(10/30)=1, so
                // 9*60+30=570, "09:30".
                if (ddlStartTime.Text != time)
                {
                    int tempMinute = (int)Math.Ceiling((double)m_model.m_startDate.Minute / DrpInterval);
                    int tempValue = m_model.m_startDate.Hour * 60 + tempMinute * DrpInterval;

                    if (tempValue > endMinutes)
                    {
                        ddlStartTime.Text = GetHourMinute(endMinutes);
                    }
                    else if (tempValue < beginMinutes)
                    {
                        ddlStartTime.Text = GetHourMinute(beginMinutes);
                    }
                    else
                    {
                        ddlStartTime.Text = GetHourMinute(tempValue);
                    }
                }

                int durationEnd = meetTimeEnd * 60;
                int durationBegin = DrpInterval;
                // Duration values are minutes from one step up to key 3 hours, e.g. step 30 and 4
                // hours gives 30, 60, ... 240.
                for (int k = durationBegin; k <= durationEnd; k += DrpInterval)
                {
                    ddlDuration.Items.Add(new ListItem(GetDuration(k), k.ToString()));
                }

                ddlDuration.Text = minutesCount.ToString();
                // A stored duration that is not an option is clamped to the longest or shortest
                // entry, or rounded down to a whole step, e.g. 100 minutes with step 30 gives 90.
                if (ddlDuration.Text != minutesCount.ToString())
                {
                    if (minutesCount > durationEnd)
                    {
                        ddlDuration.Text = durationEnd.ToString();
                    }
                    else if (minutesCount < DrpInterval)
                    {
                        ddlDuration.Text = DrpInterval.ToString();
                    }
                    else
                    {
                        ddlDuration.Text = (minutesCount / DrpInterval * DrpInterval).ToString();
                    }
                }

                SOLLAZO_Meeting_Employee_BLL mei_bll = new SOLLAZO_Meeting_Employee_BLL();
                DataTable meiEmp_dt = mei_bll.GetMeetingEmployee(m_model.m_id);
                rptEmp.DataSource = meiEmp_dt;
                rptEmp.DataBind();

                SOLLAZO_Meeting_ExternalPerson_BLL mep_bll = new SOLLAZO_Meeting_ExternalPerson_BLL();
                DataTable meiExternal_dt = mep_bll.GetMeetingExternalPerson(m_model.m_id);
                rptEPList.DataSource = meiExternal_dt;
                rptEPList.DataBind();
                return;
            }

            Response.Write("无效参数！");
            Response.End();
        }
    }

    #endregion

    #region 公共方法

    /// <summary>
    /// 将分钟为单位的数值，转换为时分格式的字符串
    /// 前面不足两位的补零
    /// </summary>
    /// <param name="i">60*小时数+分钟数</param>
    /// <returns>xx:yy格式字符串</returns>
    private string GetHourMinute(int i)
    {
        // Converts minutes to zero-padded HH:mm, e.g. 545 gives "09:05".
        int hour = (int)Math.Floor((double)i / 60);
        int minute = i % 60;

        return string.Format("{0}{1}:{2}{3}",
            hour < 10 ? "0" : string.Empty, hour,
            minute < 10 ? "0" : string.Empty, minute);
    }

    /// <summary>
    /// Builds the duration label from hours and minutes, leaving out a zero part, e.g. 90 gives
    /// "1小时 30分钟" and 60 gives "1小时 " with a trailing space.
    /// </summary>
    private string GetDuration(int i)
    {
        int hour = (int)Math.Floor((double)i / 60);
        int minute = i % 60;

        return string.Format("{0}{1} {2}{3}",
            hour == 0 ? string.Empty : hour.ToString(), hour != 0 ? "小时" : string.Empty,
            minute != 0 ? minute.ToString() : string.Empty, minute != 0 ? "分钟" : string.Empty);
    }

    #endregion

    #region 点击保存

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // 1 means saved, 2 is a save error, and 3 means Save already showed its message.
        int returnKey = Save();
        if (returnKey == 1)
        {
            //编辑成功
            Response.Redirect(string.Format("MeetingDetails.aspx?id={0}", ViewState["key"].ToString()));
            MessageBox.Show(this, "编辑成功！");
        }
        else if (returnKey == 2)
        {
            MessageBox.Show(this, "错误！保存失败");
        }
    }

    private int Save()
    {
        #region 检测数据长度

        if (txtm_MeetingName.Text.Length > 50)
        {
            MessageBox.Show(this.Page, "会议名称最多只能填写50个字符！当前" + txtm_MeetingName.Text.Length + "字符");
            return 3;
        }

        if (txtm_note.Text.Length > 255)
        {
            MessageBox.Show(this.Page, "简要说明最多只能填写255个字符！当前" + txtm_note.Text.Length + "字符");
            return 3;
        }

        #endregion

        #region 数据

        string name = PageValidate.InputText(txtm_MeetingName.Text, 50);
        string pinyin = string.Empty;//会议名称转化首拼
        // Builds initials from the first letter of the first reading of each character the
        // converter accepts; other characters are skipped.
        for (int i = 0; i < name.Length; i++)
        {
            char c = name[i];
            if (Microsoft.International.Converters.PinYinConverter.ChineseChar.IsValidChar(c))
            {
                Microsoft.International.Converters.PinYinConverter.ChineseChar ch1 = new Microsoft.International.Converters.PinYinConverter.ChineseChar(name[i]);
                pinyin += ch1.Pinyins[0].Substring(0, 1);
            }
        }

        Guid rid = new Guid(ddlRoom.Text);

        // Joins the date text and the chosen time, parsed as one value; the date text was written
        // in yyyy-MM-dd form on load.
        DateTime beginDT = Convert.ToDateTime(string.Format("{0} {1}", txtStartDate.Text.Trim(), ddlStartTime.Text.Trim()));

        // The end is derived by adding the duration in minutes to the start.
        DateTime endDT = beginDT.AddMinutes(Convert.ToInt32(ddlDuration.Text));

        if (beginDT.CompareTo(endDT) > 0)
        {
            MessageBox.Show(this.Page, "会议的开始时间不能晚于结束时间！");
            return 3;
        }

        string note = PageValidate.InputText(txtm_note.Text, 255);
        DateTime udate = DateTime.Now;

        #endregion

        #region 保存

        SOLLAZO_Meeting_Model model = new SOLLAZO_Meeting_Model()
        {
            m_id = new Guid(ViewState["key"].ToString()),
            m_MeetingName = name,
            m_rid = rid,
            m_startDate = beginDT,
            m_endDate = endDT,
            m_note = note,
            m_udate = udate,
            m_initials = pinyin
        };

        SOLLAZO_Meeting_BLL m_bll = new SOLLAZO_Meeting_BLL();
        Guid[] empList = null;

        // emp is a comma-separated list of GUIDs, and every piece must parse or the Guid
        // constructor throws; without it empList stays null.
        if (!string.IsNullOrEmpty(Request["emp"]))
        {
            string[] empStringList = Request["emp"].Split(',');
            empList = new Guid[empStringList.Length];
            for (int i = 0; i < empStringList.Length; i++)
            {
                empList[i] = new Guid(empStringList[i]);
            }
        }

        string[] epList = null;

        if (!string.IsNullOrEmpty(Request["ep"]))
        {
            // Only the whole ep string is trimmed; the pieces keep their own spaces.
            epList = Request["ep"].Trim().Split(',');
        }

        // An empty reply means success; any other text is shown to the user and reported as 3.
        string returnMessage = m_bll.UpdateMeeting(SOLLAZO_Employee_BLL.GetLoginKey(), model, empList, epList);

        if (returnMessage == string.Empty)
        {
            return 1;
        }
        MessageBox.Show(this.Page, returnMessage);
        return 3;

        #endregion
    }

    #endregion
}
