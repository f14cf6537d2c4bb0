/*
 * Shows one meeting read-only to a logged-in employee. On first load it parses the id query value
 * as a Guid, loads the meeting, and fills text boxes with its name, times and note. It then binds
 * repeaters for member employees, room equipment and external people, and fills in the creator's
 * name and the room's fields. Panel1 becomes visible only when the logged-in employee's key equals
 * the meeting's m_buid.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class user_Meeting_MeetingDetails : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        EB_BLL.SOLLAZO_Employee_BLL.NotLoginBack();
        if (!IsPostBack)
        {
            if (!string.IsNullOrEmpty(Request["id"]))
            {
                // new Guid throws FormatException when the value is not a valid Guid, so a
                // malformed id fails here and does not reach the invalid-parameter branch.
                Guid mid = new Guid(Request["id"]);
                EB_BLL.SOLLAZO_Meeting_BLL bll = new EB_BLL.SOLLAZO_Meeting_BLL();
                EldaTor.SOLLAZO_Meeting_Model modM= bll.GetModel(mid);
                if (modM == null)
                {
                    Response.Write("会议已不存在！");
                    // Response.End stops the request here, so the code below never runs with a
                    // null meeting.
                    Response.End();
                }
                // CompareTo returns 0 only when the two Guids are equal.
                if (modM.m_buid.CompareTo(EB_BLL.SOLLAZO_Employee_BLL.GetLoginKey()) == 0) Panel1.Visible = true;
                txtMeetingName.Text = modM.m_MeetingName;
                // Times are shown to the minute in 24-hour form, for example 14:30.
                txtstart.Text = modM.m_startDate.ToString("yyyy-MM-dd HH:mm");
                txtend.Text = modM.m_endDate.ToString("yyyy-MM-dd HH:mm");
                txtb_note.Text = modM.m_note;
                #region 会议成员
                EB_BLL.SOLLAZO_Meeting_Employee_BLL bllMemE = new EB_BLL.SOLLAZO_Meeting_Employee_BLL();
                DataTable dtE = bllMemE.GetMeetingEmployee(modM.m_id);
                rptMe.DataSource = dtE;
                rptMe.DataBind();
                #endregion
                #region 会议发起人
                EB_BLL.SOLLAZO_Employee_BLL bllE = new EB_BLL.SOLLAZO_Employee_BLL();
                // The creator's name comes from looking up m_buid as an employee id.
                litCreate.Text = bllE.GetModel(modM.m_buid).ee_name;
                #endregion
                #region 会议室
                EB_BLL.SOLLAZO_Room_BLL bllRoom = new EB_BLL.SOLLAZO_Room_BLL();
                EldaTor.SOLLAZO_Room_Model modRoom = bllRoom.GetModel(modM.m_rid);
                // Each DBNull_ flag, when set, chooses empty text over the model's value for that
                // field.
                txtr_name.Text= modRoom.DBNull_r_name ? string.Empty : modRoom.r_name;
                txtr_size.Text = modRoom.DBNull_r_size ? string.Empty : modRoom.r_size.ToString();
                txtr_maxNumber.Text = modRoom.DBNull_r_maxNumber ? string.Empty : modRoom.r_maxNumber.ToString();
                txtr_position.Text=modRoom.DBNull_r_position ? string.Empty : modRoom.r_position;
                txtr_note.Text = modRoom.DBNull_r_note ? string.Empty : modRoom.r_note;
                imgr_photo.ImageUrl = modRoom.DBNull_r_photo ? string.Empty : modRoom.r_photo;
                #endregion
                #region 会议室设备
                EB_BLL.SOLLAZO_Room_Equipment_BLL bllRoomE = new EB_BLL.SOLLAZO_Room_Equipment_BLL();
                // Equipment is looked up by the room model's own r_id, which belongs to the room
                // reached through the meeting's m_rid.
                DataTable dtRe = bllRoomE.GetRoomEquipment(modRoom.r_id);
                rptEquipment.DataSource = dtRe;
                rptEquipment.DataBind();
                #endregion
                #region 会议外部人员
                EB_BLL.SOLLAZO_Meeting_ExternalPerson_BLL bllMemEP = new EB_BLL.SOLLAZO_Meeting_ExternalPerson_BLL();
                DataTable dtEP = bllMemEP.GetMeetingExternalPerson(modM.m_id);
                rptEP.DataSource = dtEP;
                rptEP.DataBind();
                #endregion
            }
            else
            {
                Response.Write("无效参数！");
                Response.End();
            }
        }
    }
}
