/*
 * Shows one meeting read-only on the phone site. After the login check, the first request loads
 * the meeting named by the id query value and fills the text boxes with its name, times and note.
 * It then binds the attendee table to a repeater and looks up the organizer's name and the room's
 * fields. The edit and cancel links get URLs and are made visible only when the logged-in key
 * equals the meeting's creator key. Postbacks redo none of this.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EB_BLL;
using System.Data;

public partial class user_phone_Meeting_MeetingDetails : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        SOLLAZO_Employee_BLL.NotPhoneLoginBack();
        //id为会议的唯一标识
        if (!IsPostBack)
        {
            if (!string.IsNullOrEmpty(Request["id"]))
            {
                SOLLAZO_Meeting_BLL mBLL = new SOLLAZO_Meeting_BLL();
                // A non-empty id that is not a valid Guid string makes the Guid constructor throw
                // a FormatException.
                EldaTor.SOLLAZO_Meeting_Model model = mBLL.GetModel(new Guid(Request["id"]));
                if (model == null)
                {
                    Response.Write("会议已不存在！");
                    // Response.End stops the request here, so the code below never sees a null
                    // model.
                    Response.End();
                }
                //创建人的标识
                var m_buid = SOLLAZO_Employee_BLL.GetLoginKey() ;
                // CompareTo returns 0 only for equal Guids, so only the meeting's creator gets
                // working edit and cancel links.
                if (model.m_buid.CompareTo(m_buid) == 0)
                {
                    //可编辑
                    hlEdit.NavigateUrl = string.Format("MeetingEdit.aspx?id={0}", model.m_id);
                    //可删除
                    hlDelete.NavigateUrl = string.Format("Meeting_Cancel.aspx?id={0}", model.m_id);
                    hlEdit.Visible = hlDelete.Visible = true;
                }

                txtMeetingName.Text = model.m_MeetingName;   // 会议名称
                // Formatted to the minute on a 24-hour clock.
                txtstart.Text = model.m_startDate.ToString("yyyy-MM-dd HH:mm"); // 会议开始时间
                txtend.Text = model.m_endDate.ToString("yyyy-MM-dd HH:mm");// 会议结束时间
                txtb_note.Text = model.m_note;//会议备注
                //参加会议的人
                SOLLAZO_Meeting_Employee_BLL memBLL = new SOLLAZO_Meeting_Employee_BLL();
                DataTable memDt = memBLL.GetMeetingEmployee(model.m_id);
                this.rptMe.DataSource = memDt;
                this.rptMe.DataBind();
                //会议发起人
                SOLLAZO_Employee_BLL employeeBLL = new SOLLAZO_Employee_BLL();
                this.litCreate.Text = employeeBLL.GetModel(model.m_buid).ee_name;
                //会议室信息
                SOLLAZO_Room_BLL rBLL = new SOLLAZO_Room_BLL();
                EldaTor.SOLLAZO_Room_Model rModel = rBLL.GetModel(model.m_rid);
                // Each DBNull flag marks a null column, which is shown as an empty text box.
                txtr_name.Text = rModel.DBNull_r_name  ? string.Empty : rModel.r_name;
                txtr_size.Text = rModel.DBNull_r_size ? string.Empty : rModel.r_size.ToString();
                txtr_maxNumber.Text = rModel.DBNull_r_maxNumber ? string.Empty : rModel.r_maxNumber.ToString();
                txtr_position.Text = rModel.DBNull_r_position ? string.Empty : rModel.r_position;
                txtr_note.Text = rModel.DBNull_r_note ? string.Empty : rModel.r_note;
            }
            else
            {
                Response.Write("无效参数！");
                Response.End();
            }
        }
    }
}
