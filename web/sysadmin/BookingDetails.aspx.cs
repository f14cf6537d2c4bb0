/*
 * Shows a read-only admin view of one booking, found by the "id" query parameter. On the first
 * request the page loads the booking and then the linked equipment, user, administrator, project,
 * usage times and booking times, and fills labels and repeaters from them. Postbacks skip all
 * loading. GetVerify turns a stored review status into label markup.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EB_BLL;
using EldaTor;
using System.Data;
public partial class sysadmin_BookingDetails : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, postbacks included, before any booking data is read.
        SOLLAZO_SystemAdmin_BLL.NotLoginBack();
        if (!IsPostBack)
        {
            if (Request["id"] != null)
            {
                // The id is kept in ViewState so it persists across postbacks without the query
                // string.
                this.ViewState["key"] = Request["id"].ToString();
                SOLLAZO_Booking_BLL mBll = new SOLLAZO_Booking_BLL();
                // A value that is not a valid Guid makes the Guid constructor throw a
                // FormatException before any lookup happens.
                SOLLAZO_Booking_Model mMmol = mBll.GetModel(new Guid(this.ViewState["key"].ToString()));
                if (mMmol == null)
                {
                    Response.Write("信息已不存在！");
                    // Response.End stops the request here, so the code below never reads a null
                    // booking.
                    Response.End();
                }

                SOLLAZO_Equipment_BLL eBll = new SOLLAZO_Equipment_BLL();
                // The equipment, user and administrator lookups are used without null checks,
                // unlike the project lookup further down.
                SOLLAZO_Equipment_Model eMmol = eBll.GetModel(mMmol.b_eid);
                ddlb_eid.Text = eMmol.e_name;

                txtb_note.Text = mMmol.DBNull_b_note ? string.Empty : mMmol.b_note;
                txtb_stype.Text = SOLLAZO_Booking_BLL.GetTimeDistributionModeName(mMmol.b_stype);
                txtb_tVerifyNote.Text = mMmol.DBNull_b_tVerifyNote ? string.Empty : mMmol.b_tVerifyNote;
                // The status is shown as HTML label markup from GetVerify, not as plain text.
                txtb_mVerify.Text = mMmol.DBNull_b_mVerify ? string.Empty : GetVerify(mMmol.b_mVerify);
                txtb_mVerifyNote.Text = mMmol.DBNull_b_mVerifyNote ? string.Empty : mMmol.b_mVerifyNote;
                this.PaneltVerifyNot.Visible = mMmol.b_mVerify == (int)Verify.Not_Passed;
                this.PanelmVerify.Visible = mMmol.b_tVerify == (int)Verify.Not_Passed;

                txtb_start.Text = mMmol.DBNull_b_start ? string.Empty : mMmol.b_start.ToString("yyyy-MM-dd HH:mm");
                txtb_end.Text = mMmol.DBNull_b_end ? string.Empty : mMmol.b_end.ToString("yyyy-MM-dd HH:mm");

                SOLLAZO_User_BLL uBll = new SOLLAZO_User_BLL();
                SOLLAZO_User_Model uMmol = uBll.GetModel(mMmol.b_uid);
                labUser.Text = uMmol.u_name.ToString();
                
                SOLLAZO_EquipmentUse_BLL euBll = new SOLLAZO_EquipmentUse_BLL();
                DataTable UBDt = euBll.GetBookingUseTime(mMmol.b_id);
                rptBU.DataSource = UBDt;
                rptBU.DataBind();
                // In Distribution mode the time panel is hidden, but the usage repeater above is
                // still bound.
                if (mMmol.b_stype == (int)UseTimeDistribution.Distribution)
                {
                    Panel_Time.Visible = false;
                }
                // Each equipment limit is appended only when its column is not null. For example,
                // a minimum of 30 and a maximum of 120 gives "最短预约时间：30分钟；最长预约时间：120分钟；". The fee
                // segment comes last and has no trailing separator.
                string infoStr = "";
                if (!eMmol.DBNull_e_min)
                {
                    infoStr += "最短预约时间：" + eMmol.e_min + "分钟；";
                }
                if (!eMmol.DBNull_e_max)
                {
                    infoStr += "最长预约时间：" + eMmol.e_max + "分钟；";
                }
                if (!eMmol.DBNull_e_before2)
                {
                    infoStr += "提前" + eMmol.e_before2 + "天预约；";
                }
                if (!eMmol.DBNull_e_before)
                {
                    infoStr += "最长提前" + eMmol.e_before + "天预约；";
                }
                if (!eMmol.DBNull_e_fee)
                {
                    infoStr += "收费标准：" + eMmol.e_fee + "元/小时";
                }
                txt_info.Text = infoStr;
                SOLLAZO_SystemAdmin_BLL sBll = new SOLLAZO_SystemAdmin_BLL();
                SOLLAZO_SystemAdmin_Model sMmol = sBll.GetModel(eMmol.e_said);
                txt_admin.Text = sMmol.sa_name;

                SOLLAZO_BookingTime_BLL btBll = new SOLLAZO_BookingTime_BLL();
                // The booking-time query takes the raw query-string id rather than the parsed
                // Guid.
                DataTable btList = btBll.GetTimeList(Request["id"].ToString());
                rpt_btime.DataSource = btList;
                rpt_btime.DataBind();

                SOLLAZO_Project_BLL projectBll = new SOLLAZO_Project_BLL();
                SOLLAZO_Project_Model projectMmol = projectBll.GetModel(mMmol.b_pid);
                // When a booking has no matching project, the project labels are left at their
                // default text.
                if (projectMmol != null)
                {
                    txt_pname.Text = projectMmol.p_name;
                    txt_pcontent.Text = projectMmol.p_content;
                }
            }
            else
            {
                Response.Write("无效参数！");
                Response.End();
            }
        }
    }

    /// <summary>
    /// Returns Bootstrap label markup with an icon for the Not_Passed and Passed states. A value
    /// that matches no case returns an empty string.
    /// </summary>
    public string GetVerify(int v)
    {
        string reStr = string.Empty;
        Verify vType = (Verify)v;
        switch (vType)
        {
            case Verify.NotVerify:
                reStr = "<span class='label label-default'>未审核</span>";
                break;
            case Verify.Not_Passed:
                reStr = "<span class='label label-warning'><i class='glyphicon glyphicon-remove'></i>&nbsp;审核失败</span>";
                break;
            case Verify.Passed:
                reStr = "<span class='label label-success'><i class='glyphicon glyphicon-ok'></i>&nbsp;审核通过</span>";
                break;
        }
        return reStr;
    }
}
