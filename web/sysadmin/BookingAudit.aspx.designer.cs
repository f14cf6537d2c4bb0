public partial class sysadmin_BookingAudit
{
    protected System.Web.UI.WebControls.HiddenField hfbid;

    protected System.Web.UI.WebControls.Literal litUser;

    protected System.Web.UI.WebControls.Label ddlb_eid;

    protected System.Web.UI.WebControls.Label txtb_note;

    protected System.Web.UI.WebControls.Label txtb_stype;

    protected System.Web.UI.WebControls.Label txtb_start;

    protected System.Web.UI.WebControls.Label txtb_end;

    protected System.Web.UI.WebControls.Label txtb_btime;

    protected System.Web.UI.WebControls.Label labCDate;

    protected System.Web.UI.WebControls.Panel Panel_Time;

    protected System.Web.UI.WebControls.HiddenField hfeid;

    protected System.Web.UI.WebControls.HiddenField hfstype;

    protected System.Web.UI.WebControls.Label txt_info;

    protected System.Web.UI.WebControls.Label txt_admin;

    protected System.Web.UI.WebControls.Repeater rpt_btime;

    protected System.Web.UI.WebControls.Label txt_pname;

    protected System.Web.UI.WebControls.Label txt_pcontent;

    protected System.Web.UI.WebControls.TextBox txtNotVerifyNote;

    protected System.Web.UI.WebControls.Button btnOK;

    protected System.Web.UI.WebControls.Button btnNot;

    protected System.Web.UI.WebControls.Button btnSubmit;
}
