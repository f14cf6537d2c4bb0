public partial class user_phone_Meeting_MyCreateMeeting
{
    protected System.Web.UI.WebControls.Repeater rptData;

    protected System.Web.UI.WebControls.Literal litPage;
}
