public partial class user_phone_booking_RoomSelect
{
    protected System.Web.UI.WebControls.Repeater rptData;
}
