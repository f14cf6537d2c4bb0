public partial class user_BookingDetails
{
    protected System.Web.UI.WebControls.Label ddlb_eid;

    protected System.Web.UI.WebControls.Label txtb_note;

    protected System.Web.UI.WebControls.Label txtb_stype;

    protected System.Web.UI.WebControls.Panel PanelmVerify;

    protected System.Web.UI.WebControls.Label txtb_mVerify;

    protected System.Web.UI.WebControls.Label txtb_mVerifyNote;

    protected System.Web.UI.WebControls.Panel Panel_Time;

    protected System.Web.UI.WebControls.Label txtb_start;

    protected System.Web.UI.WebControls.Label txtb_end;

    protected System.Web.UI.WebControls.Label txtb_btime;

    protected System.Web.UI.WebControls.Repeater rptBU;

    protected System.Web.UI.WebControls.LinkButton lbDelete;
}
