using System;
using System.Web;
using EB_BLL;
using EldaTor;

public partial class user_BookingDetails : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The login check runs before anything else, on first loads and postbacks alike.
        SOLLAZO_User_BLL.NotLoginBack();//判断是否登录
        if (!IsPostBack)
        {
            if (Request["id"] != null)
            {
                // The id is kept in ViewState so that the delete postback can reuse it after the
                // query string is no longer read.
                ViewState["key"] = Request["id"].ToString();
                SOLLAZO_Booking_BLL bll = new SOLLAZO_Booking_BLL();
                // The Guid constructor throws if the id is not in GUID format.
                SOLLAZO_Booking_Model model = bll.GetModel(new Guid(ViewState["key"].ToString()));
                // A booking that is missing and one owned by another user get the same message, so
                // a user sees only their own bookings.
                if (model == null || model.b_uid != SOLLAZO_User_BLL.GetLoginKey())
                {
                    Response.Write("信息已不存在！");
                    // Response.End ends the request here, so the lines below run only for a found
                    // booking that the user owns.
                    Response.End();
                }
                SOLLAZO_Equipment_BLL eBll = new SOLLAZO_Equipment_BLL();
                SOLLAZO_Equipment_Model eModel = eBll.GetModel(model.b_eid);
                ddlb_eid.Text = eModel.e_name;
                txtb_note.Text = model.DBNull_b_note ? string.Empty : model.b_note;
                txtb_stype.Text = SOLLAZO_Booking_BLL.GetTimeDistributionModeName(model.b_stype);
                txtb_mVerify.Text = model.DBNull_b_mVerify ? string.Empty : GetVerify(model.b_mVerify);
                txtb_mVerifyNote.Text = model.DBNull_b_mVerifyNote ? string.Empty : model.b_mVerifyNote;
                // The panel depends on b_tVerify being Not_Passed, while the text boxes above show
                // the m-prefixed verify fields.
                PanelmVerify.Visible = model.b_tVerify == (int)Verify.Not_Passed;
                // The format is 24-hour with minutes and no seconds.
                txtb_start.Text = model.DBNull_b_start ? string.Empty : model.b_start.ToString("yyyy-MM-dd HH:mm");
                txtb_end.Text = model.DBNull_b_end ? string.Empty : model.b_end.ToString("yyyy-MM-dd HH:mm");
                txtb_btime.Text = model.DBNull_b_btime ? string.Empty : model.b_btime.ToString();
                SOLLAZO_EquipmentUse_BLL uBll = new SOLLAZO_EquipmentUse_BLL();
                // The repeater lists the use times stored for this booking, looked up by its id.
                var dt = uBll.GetBookingUseTime(model.b_id);
                rptBU.DataSource = dt;
                rptBU.DataBind();
                //若为随机分配，则隐藏时间表
                if (model.b_stype==(int)UseTimeDistribution.Distribution)
                {
                    Panel_Time.Visible = false;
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
    /// The int is cast to Verify; any value that matches no case returns an empty string.
    /// </summary>
    public string GetVerify(int v)
    {
        string result = string.Empty;
        Verify verify = (Verify)v;
        switch (verify)
        {
            case Verify.NotVerify:
                result = "<span class='label label-default'>未审核</span>";
                break;
            case Verify.Not_Passed:
                result = "<span class='label label-warning'><i class='glyphicon glyphicon-remove'></i>&nbsp;审核失败</span>";
                break;
            case Verify.Passed:
                result = "<span class='label label-success'><i class='glyphicon glyphicon-ok'></i>&nbsp;审核通过</span>";
                break;
        }
        return result;
    }

    /// <summary>
    /// 删除
    /// </summary>
    protected void lbDelete_Click(object sender, EventArgs e)
    {
        SOLLAZO_Booking_BLL bll = new SOLLAZO_Booking_BLL();
        // The key comes from ViewState, which was set when the page first loaded.
        bool result = bll.Delete(new Guid(ViewState["key"].ToString()));
        if (result)
        {
            Response.Redirect("DeleteComplete.aspx", true);
        }
        else
        {
            // On failure the user stays on this page and a message box is shown.
            EvmeTix.MessageBox.Show(this, "删除操作失败！");
        }
    }
}
