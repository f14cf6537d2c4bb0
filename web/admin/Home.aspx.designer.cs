public partial class admin_Home
{
    protected System.Web.UI.WebControls.Repeater rptMeeting;
}
