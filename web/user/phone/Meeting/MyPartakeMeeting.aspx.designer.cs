public partial class user_phone_Meeting_MyPartakeMeeting
{
    protected System.Web.UI.WebControls.Repeater rptData;

    protected System.Web.UI.WebControls.Literal litPage;
}
