public partial class user_phone_booking_RoomMeeting
{
    protected System.Web.UI.WebControls.Repeater rptData;

    protected System.Web.UI.WebControls.Literal litRoomName;
}
