public partial class phone_Meeting_MeetingEdit
{
    protected System.Web.UI.WebControls.TextBox txtm_MeetingName;

    protected System.Web.UI.WebControls.DropDownList ddlRoom;

    protected System.Web.UI.WebControls.TextBox txtStartDate;

    protected System.Web.UI.WebControls.TextBox txtm_note;

    protected System.Web.UI.WebControls.DropDownList ddlStartTime;

    protected System.Web.UI.WebControls.DropDownList ddlDuration;

    protected System.Web.UI.WebControls.Repeater rptEmp;

    protected System.Web.UI.WebControls.Repeater rptEPList;
}
