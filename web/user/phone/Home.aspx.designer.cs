public partial class user_phone_Home
{
    protected System.Web.UI.WebControls.Repeater rptMyPartakeMeeting;

    protected System.Web.UI.WebControls.Repeater rptCreateMeeting;
}
