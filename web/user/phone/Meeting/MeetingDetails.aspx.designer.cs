public partial class user_phone_Meeting_MeetingDetails
{
    protected System.Web.UI.WebControls.HyperLink hlEdit;

    protected System.Web.UI.WebControls.HyperLink hlDelete;

    protected System.Web.UI.WebControls.Label txtMeetingName;

    protected System.Web.UI.WebControls.Label txtstart;

    protected System.Web.UI.WebControls.Label txtend;

    protected System.Web.UI.WebControls.Label txtb_note;

    protected System.Web.UI.WebControls.Repeater rptMe;

    protected System.Web.UI.WebControls.Literal litCreate;

    protected System.Web.UI.WebControls.Label txtr_name;

    protected System.Web.UI.WebControls.Label txtr_size;

    protected System.Web.UI.WebControls.Label txtr_maxNumber;

    protected System.Web.UI.WebControls.Label txtr_position;

    protected System.Web.UI.WebControls.Label txtr_note;
}
