public partial class user_phone_booking_Booking
{
    protected System.Web.UI.WebControls.Literal litCurrentUser;

    protected System.Web.UI.WebControls.TextBox txtStartDate;

    protected System.Web.UI.WebControls.Literal LitNote;

    protected System.Web.UI.WebControls.Literal litRoomName;

    protected System.Web.UI.WebControls.DropDownList ddlStartTime;

    protected System.Web.UI.WebControls.DropDownList ddlDuration;

    protected System.Web.UI.WebControls.TextBox txtm_MeetingName;

    protected System.Web.UI.WebControls.TextBox txtm_note;

    protected System.Web.UI.WebControls.TextBox txtRptEndMonth;

    protected System.Web.UI.WebControls.TextBox txtRptEndDate;

    protected System.Web.UI.WebControls.RadioButton rbWeekRpt;

    protected System.Web.UI.WebControls.CheckBox rb_w1;

    protected System.Web.UI.WebControls.CheckBox rb_w2;

    protected System.Web.UI.WebControls.CheckBox rb_w3;

    protected System.Web.UI.WebControls.CheckBox rb_w4;

    protected System.Web.UI.WebControls.CheckBox rb_w5;

    protected System.Web.UI.WebControls.CheckBox rb_w6;

    protected System.Web.UI.WebControls.CheckBox rb_w0;

    protected System.Web.UI.WebControls.RadioButton rbMonthRpt;
}
