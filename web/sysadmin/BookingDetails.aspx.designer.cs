public partial class sysadmin_BookingDetails
{
    protected System.Web.UI.WebControls.Label ddlb_eid;

    protected System.Web.UI.WebControls.Label txtb_note;

    protected System.Web.UI.WebControls.Label txtb_stype;

    protected System.Web.UI.WebControls.Label txtb_tVerifyNote;

    protected System.Web.UI.WebControls.Label txtb_mVerify;

    protected System.Web.UI.WebControls.Label txtb_mVerifyNote;

    protected System.Web.UI.WebControls.Panel PaneltVerifyNot;

    protected System.Web.UI.WebControls.Panel PanelmVerify;

    protected System.Web.UI.WebControls.Label txtb_start;

    protected System.Web.UI.WebControls.Label txtb_end;

    protected System.Web.UI.WebControls.Label labUser;

    protected System.Web.UI.WebControls.Repeater rptBU;

    protected System.Web.UI.WebControls.Panel Panel_Time;

    protected System.Web.UI.WebControls.Label txt_info;

    protected System.Web.UI.WebControls.Label txt_admin;

    protected System.Web.UI.WebControls.Repeater rpt_btime;

    protected System.Web.UI.WebControls.Label txt_pname;

    protected System.Web.UI.WebControls.Label txt_pcontent;
}
