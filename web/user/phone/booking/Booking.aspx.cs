/*
 * Phone page for booking one meeting room. The first request must carry a room Guid. It loads the
 * current employee and the room, and Server.Transfer sends the user to a tip page when
 * isAllowCreateMeeting refuses, when the room needs ee_bespeak and the employee lacks it, or when
 * the room is disabled. Start-time and duration lists are built from config entries 1 to 4, and
 * the room id is kept in ViewState. Postbacks re-check the bespeak and disabled rules. On submit,
 * Save validates the input, expands weekly or monthly repetition into meeting models, and passes
 * them with the invited employees and external people to AddMeeting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EvmeTix;
using EB_BLL;
using EldaTor;
using Microsoft.International.Converters.PinYinConverter;

public partial class user_phone_booking_Booking : System.Web.UI.Page
{
	/// <summary>
	/// Set on every request from NotPhoneLoginBack. Its ee_id is passed to isAllowCreateMeeting and
	/// AddMeeting.
	/// </summary>
	private EldaTor.SOLLAZO_Employee_Model loginModel;
	private DateTime firstDate = DateTime.MinValue;

	#region 页面初始化
	/// <summary>
	/// 页面初始化
	/// </summary>
	protected void Page_Load(object sender, EventArgs e)
	{
		loginModel = SOLLAZO_Employee_BLL.NotPhoneLoginBack();
		if (!Page.IsPostBack)
		{
			#region 初始化表单
			if (!string.IsNullOrEmpty(Request["room"]))
			{
				#region 用户选择
				SOLLAZO_Employee_BLL ee_bll = new SOLLAZO_Employee_BLL();
				SOLLAZO_Employee_Model e_model = ee_bll.GetModel(SOLLAZO_Employee_BLL.GetLoginKey());
				if (e_model == null)
				{
					Response.Write("无效登录");
					Response.End();
				}
                // Pre-adds the current user as an invitee through a hidden input named emp. All
                // emp inputs on the form post back as one comma-joined value, which Save splits.
                litCurrentUser.Text = string.Format("<span class='emp' id='{0}'><input name='emp' value='{0}' type='hidden'>{1}<button class='btn btn-xs btn-link' onclick='rb(this)' type='button'>X</button></span>", e_model.ee_id, e_model.ee_name);
				#endregion
				#region 会议室
				SOLLAZO_Room_BLL r_bll = new SOLLAZO_Room_BLL();
				SOLLAZO_Room_Model r_model = r_bll.GetModel(new Guid(Request["room"]));
				if (r_model == null)
				{
					Response.Write("会议室已经不存在！");
					Response.End();
				}
                // Server.Transfer ends this page's execution, so none of the binding below runs
                // for a refused user.
                if (!r_bll.isAllowCreateMeeting(loginModel.ee_id, r_model.r_did)) Server.Transfer("CanNotBooking.aspx?msg=需该机构用户才能预约", true);
                if (r_model.r_bespeak && !e_model.ee_bespeak) Server.Transfer("BookingTip.aspx?type=0&msg=该会议室上需会员室专员才能预约", true);
				if (r_model.r_disable) Server.Transfer("BookingTip.aspx?type=0&msg=该会议室已禁止预订", true);

                //绑定开始时间
                DateTime bookDate = DateTime.Now;
				txtStartDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
				// Both the postback branch and Save read the room Guid from here.
				ViewState["room"] = r_model.r_id;

				#region 绑定会议室简要说明
				LitNote.Text = r_model.r_note;
				#endregion

				litRoomName.Text = r_model.r_name;
				#endregion
                #region 绑定会议开始时间下拉
                //获取会议配置管理信息
                SOLLAZO_Config_BLL config_Bll = new SOLLAZO_Config_BLL();
                // Entry 1 is the work start hour and 2 the end hour. Entry 4 (sc) is the
                // start-time step, the duration step and the default duration. Entry 3 is
                // multiplied by 60 to give the longest duration in minutes.
                Dictionary<int, string> config_d = config_Bll.GetModelList(1, 2, 3, 4);    //获取会议配置管理信息
                int sc = Convert.ToInt32(config_d[4]);
                int maxDays = Convert.ToInt32(config_d[3]);
                int bTime = Convert.ToInt32(config_d[1]);   //上班时间
                int eTime = Convert.ToInt32(config_d[2]);   //下班时间
                int duration = sc;
                string defaultDuration = duration.ToString(); //现在的持续时间的值",//时间初始值的校准；
				int beginTime = bTime * 60;                 //起始时间(分钟时间显示) 
				// The last start slot is 15 minutes before the end hour. With bTime 8, eTime 18
				// and sc 30, beginTime is 480 and endTime is 1065, giving slots 08:00, 08:30 …
				// 17:30 (1050), since 1080 is past 1065.
				int endTime = eTime * 60 - 15;	//结束时间
				int tSpan = sc;						        //会议开始时间间隔
				string bookMinuteTime = bookDate.ToString("HH:mm");//“现在是”时分（准备做初始值）

				for (int i = beginTime; i <= endTime; i += tSpan)
					ddlStartTime.Items.Add(GetHourMinute(i));
				// When the current time is not exactly one of the slots, the selection does not
				// become it. The comparison below detects that and rounds instead.
				ddlStartTime.Text = bookMinuteTime;	//指定下拉时间初始值（"现在的时间"）
				if (ddlStartTime.Text != bookMinuteTime)
				{
					//时间初始值的校准（调整客户预约时给定的“现在的时间”）
					//--时间调整（向上）
					int bookMinute = bookDate.Minute;
					// Rounds the minute up to the next step. With tSpan 30 at 09:10, ceil(10/30)=1
					// gives 540+30 = 570 (09:30). At 09:45, ceil(45/30)=2 gives 600 (10:00). The
					// result is then clamped to the slot range.
					int rightTime = (int)Math.Ceiling((double)bookMinute / tSpan);//以间隔时间为单位向上取整
					int bookTime = bookDate.Hour * 60 + rightTime * tSpan;

					//--时间调整分支，将客户初始时间设置在正确的范围内
					if (bookTime > endTime)
						ddlStartTime.Text = GetHourMinute(endTime); //调整为不晚于结束时间
					else if (bookTime < beginTime)
						ddlStartTime.Text = GetHourMinute(beginTime); //调整为不早于开始时间
					else
						ddlStartTime.Text = GetHourMinute(bookTime);//
				}
				#endregion
				#region 绑定持续时间
				// Durations run sc, 2sc, … up to maxMinute. With sc 30 and entry 3 equal to 2,
				// that is 30, 60, 90 and 120 minutes.
				int maxMinute = maxDays * 60;
				for (int i = sc; i <= maxMinute; i += sc)
					ddlDuration.Items.Add(new ListItem(GetDuration(i), i.ToString()));

				ddlDuration.Text = duration.ToString();
				
				// defaultDuration is sc, the first option, so this branch runs only when the list
				// is empty. For example, if sc exceeds maxMinute, the duration is set to
				// maxMinute.
				if (ddlDuration.Text != defaultDuration)
				{
					//时量初始值的校准；
					if (duration > maxMinute)
						ddlDuration.Text = maxMinute.ToString();
					else if (duration < sc)
						ddlDuration.Text = sc.ToString();
					else
						ddlDuration.Text = defaultDuration;
				}
				#endregion
			}
			else
			{
				Response.Write("无效的参数！");
				Response.End();
			}
			#endregion
		}
		else
		{
			// On a postback the room comes from ViewState, so the bespeak and disabled rules are
			// applied again on each postback, including the submit.
			Guid room = new Guid(ViewState["room"].ToString());
			SOLLAZO_Room_BLL br = new SOLLAZO_Room_BLL();
			SOLLAZO_Room_Model r_model = br.GetModel(room);
			SOLLAZO_Employee_BLL ee_bll = new SOLLAZO_Employee_BLL();
			SOLLAZO_Employee_Model e_model = ee_bll.GetModel(SOLLAZO_Employee_BLL.GetLoginKey());
			if (e_model == null)
			{
				Response.Write("无效登录");
				Response.End();
			}
            if (r_model.r_bespeak && !e_model.ee_bespeak) Server.Transfer("BookingTip.aspx?type=0&msg=该会议室上需会员室专员才能预约", true);
            if (r_model.r_disable) Server.Transfer("BookingTip.aspx?type=0&msg=该会议室已禁止预订", true);
		}
	}
	#endregion

	#region 转化显示格式函数
	/// <summary>
	/// 将分钟数转化为时分的格式（如450将转换为07:30）
	/// </summary>
	/// <param name="i">总分钟数</param>
	/// <returns>时分格式的时间</returns>
	private string GetHourMinute(int i)
	{
		// For example, 1065 gives h 17 and m 45, so "17:45"; 65 gives "01:05".
		int h = (int)Math.Floor((double)i / 60);
		int m = i % 60;
		return string.Format("{0}{1}:{2}{3}", h < 10 ? "0" : string.Empty, h, m < 10 ? "0" : string.Empty, m);
	}
	/// <summary>
	/// 将分钟数转化为x小时y分钟的格式（如450将转换为7小时30分钟）
	/// </summary>
	/// <param name="i"></param>
	/// <returns>标准小时分钟格式的时间</returns>
	private string GetDuration(int i)
	{
		int h = (int)Math.Floor((double)i / 60);
		int m = i % 60;
		// There is always a space between the two parts. For example, 90 gives the hours part, a
		// space and the minutes part; 60 gives only the hours part and a trailing space; 30 starts
		// with the space.
		return string.Format("{0}{1} {2}{3}", h == 0 ? string.Empty : h.ToString(), h == 0 ? string.Empty : "小时", m == 0 ? string.Empty : m.ToString(), m == 0 ? string.Empty : "分钟");
	}
	#endregion

	#region 点击“提交”事件
	/// <summary>
	/// 点击“提交”事件
	/// </summary>
	protected void btnSubmit_Click(object sender, EventArgs e)
	{
		//将预定开始时间由date/string转化为datetime
		DateTime rb_startDate = Convert.ToDateTime(String.Format("{0} {1}", txtStartDate.Text.Trim(), ddlStartTime.Text.Trim()));
		// The start is the typed date plus the chosen time. Convert.ToDateTime throws on a
		// malformed date. Save returns 1 on success and 3 after showing its own message.
		int i = Save(rb_startDate);
		if (i == 1)
		{
            // type=1 makes BookingTip show the success icon, and b makes it offer a link back to
            // RoomMeeting for this room.
            Response.Redirect(string.Format("BookingTip.aspx?type=1&msg=已成功发起会议&b={0}", ViewState["room"].ToString()), true);
		}
        else if (i == 2)
            MessageBox.Show(this, "错误！保存失败");
	}
	#endregion

	#region 保存会议
	private int Save(DateTime rb_startDate)
	{
		#region 校验
		// Limits are checked on the raw text before PageValidate.InputText trims it to the same
		// lengths.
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

		string name = PageValidate.InputText(txtm_MeetingName.Text, 50);

		string initials = string.Empty;
		// Builds m_initials from the first letter of the first pinyin reading of each character
		// ChineseChar.IsValidChar accepts. Other characters are skipped, so a name such as "A1"
		// gives an empty string.
		for (int i = 0; i < name.Length; i++)
		{
			char temp = name[i];
			bool isValid = ChineseChar.IsValidChar(temp);
			if (isValid)
			{
				ChineseChar chineseChar = new ChineseChar(name[i]);
				initials += chineseChar.Pinyins[0].Substring(0, 1);
			}
		}
		Guid r_id = new Guid(ViewState["room"].ToString());
		Guid b_id = SOLLAZO_Employee_BLL.GetLoginKey();
		#region 结束时间
		//开始时间加上持续时间即结束时间
		DateTime rb_endDate = rb_startDate.AddMinutes(Convert.ToInt32(ddlDuration.Text)) ;//持续时间
		// The end is the start plus the chosen minutes, so an end before the start can only come
		// from a negative posted duration.
		if (rb_startDate.CompareTo(rb_endDate) > 0)
		{
			MessageBox.Show(this.Page, "会议的开始时间不能晚于结束时间！");
			return 3;
		}
		#endregion

		string note = PageValidate.InputText(txtm_note.Text, 255);
		DateTime udate = DateTime.Now;
		DateTime cdate = DateTime.Now;
		//按照重复预约的规则 生成对应的会议集合
		List<SOLLAZO_Meeting_Model> meetingList = new List<SOLLAZO_Meeting_Model>();
		string repEndMonth = txtRptEndMonth.Text.Trim();
		string repEndDate = txtRptEndDate.Text.Trim();
		SOLLAZO_MeetingRepeat_Model repModel = null;
		// Weekly repetition needs both the week radio and an end date. Otherwise control falls to
		// the monthly check and then to a single meeting.
		if (rbWeekRpt.Checked && repEndDate != string.Empty)
		{
			// Midnight of the day after the end date, so meetings on the end date itself are still
			// included.
			DateTime endMonth = Convert.ToDateTime(repEndDate).AddDays(1);
			// Numbers match DayOfWeek values, where Sunday is 0, which is why rb_w0 adds 0.
			List<int> week = new List<int>(7);
			#region 包含的重复会议的星期
			if (rb_w1.Checked)//W1
				week.Add(1);
			if (rb_w2.Checked)//W2
				week.Add(2);
			if (rb_w3.Checked)//W3
				week.Add(3);
			if (rb_w4.Checked)//W4
				week.Add(4);
			if (rb_w5.Checked)//W5
				week.Add(5);
			if (rb_w6.Checked)//W6
				week.Add(6);
			if (rb_w0.Checked)//W0
				week.Add(0);
			#endregion

			repModel = new SOLLAZO_MeetingRepeat_Model();
			repModel.mr_id = Guid.NewGuid();
			repModel.mr_cdate = DateTime.Now;
			repModel.mr_udate = DateTime.Now;
			repModel.mr_rpt = 2;
			repModel.mr_params = string.Join("、", week);

			// Steps one day at a time from the first start and adds a meeting on each ticked
			// weekday. Start and end move together, so every copy keeps the same length. With no
			// weekday ticked, the list stays empty but repModel is still passed on.
			while (rb_startDate.CompareTo(endMonth) < 0)
			{
				int d = (int)(rb_startDate.DayOfWeek);
				if (week.Contains(d))
				{
					SOLLAZO_Meeting_Model model = new SOLLAZO_Meeting_Model();
					model.m_id = Guid.NewGuid();
					model.m_MeetingName = name;
					model.m_rid = r_id;
					model.m_buid = b_id;
					model.m_startDate = rb_startDate;
					model.m_endDate = rb_endDate;
					model.m_note = note;
					model.m_cdate = cdate;
					model.m_udate = udate;
					model.m_mrid = repModel.mr_id;
					model.m_initials = initials;
					meetingList.Add(model);
				}
				rb_startDate = rb_startDate.AddDays(1);
				rb_endDate = rb_endDate.AddDays(1);
			}
		}
		else if (rbMonthRpt.Checked && repEndMonth != string.Empty)
		{
			// repEndMonth is taken as a year-month; appending "-01" gives the first day of that
			// month. Adding one month makes the whole end month included.
			DateTime endMonth = Convert.ToDateTime(string.Format("{0}-01 00:00:00", repEndMonth));
			//下个月的一号凌晨
			endMonth = endMonth.AddMonths(1);
			repModel = new SOLLAZO_MeetingRepeat_Model();
			repModel.mr_id = Guid.NewGuid();
			repModel.mr_cdate = DateTime.Now;
			repModel.mr_udate = DateTime.Now;
			repModel.mr_rpt = 2;
			repModel.mr_params = "1";
			// Adds one meeting per month on the same day number. AddMonths clamps the day to the
			// month's length, so a day-31 start becomes day 30 in a 30-day month and stays on day
			// 30 afterwards.
			while (rb_startDate.CompareTo(endMonth) < 0)
			{
				SOLLAZO_Meeting_Model model = new SOLLAZO_Meeting_Model();
				model.m_id = Guid.NewGuid();
				model.m_MeetingName = name;
				model.m_rid = r_id;
				model.m_buid = b_id;
				model.m_startDate = rb_startDate;
				model.m_endDate = rb_endDate;
				model.m_note = note;
				model.m_cdate = cdate;
				model.m_udate = udate;
				model.m_mrid = repModel.mr_id;
				model.m_initials = initials;
				meetingList.Add(model);

				rb_startDate = rb_startDate.AddMonths(1);
				rb_endDate = rb_endDate.AddMonths(1);
			}
		}
		else
		{
			// Single meeting: m_mrid is left unset and repModel stays null.
			SOLLAZO_Meeting_Model model = new SOLLAZO_Meeting_Model();
			model.m_id = Guid.NewGuid();
			model.m_MeetingName = name;
			model.m_rid = r_id;
			model.m_buid = b_id;
			model.m_startDate = rb_startDate;
			model.m_endDate = rb_endDate;
			model.m_note = note;
			model.m_cdate = cdate;
			model.m_udate = udate;
			model.m_initials = initials;
			meetingList.Add(model);
		}
		SOLLAZO_Meeting_BLL bll = new SOLLAZO_Meeting_BLL();
		Guid[] s_id = null;
		// The comma-joined emp values are the invitee ids. Each must parse as a Guid, or the
		// constructor throws.
		if (!string.IsNullOrEmpty(Request["emp"]))
		{
			string[] tempStr_emp = Request["emp"].Split(',');
			s_id = new Guid[tempStr_emp.Length];
			for (int i = 0; i < tempStr_emp.Length; i++)
				s_id[i] = new Guid(tempStr_emp[i]);
		}
		SOLLAZO_ExternalPerson_BLL oe_bll = new SOLLAZO_ExternalPerson_BLL();
		string[] oe = null;
		// External-person entries are split on commas and passed as strings without parsing.
		if (!string.IsNullOrEmpty(Request["ep"]))
		{
			string tempStr_oe = Request["ep"].Trim();
			oe = tempStr_oe.Split(',');
		}
		// AddMeeting returns an empty string on success. Any other text is shown to the user, and
		// Save returns 3.
		string result = bll.AddMeeting(loginModel.ee_id, meetingList, s_id, oe, repModel);
		if (result == string.Empty)
			return 1;
		else
		{
			MessageBox.Show(this.Page, result);
			return 3;
		}
	}
	#endregion
}
