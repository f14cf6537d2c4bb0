public partial class user_Booking_BookingTimeSelect
{
    protected System.Web.UI.WebControls.Literal litRoomContent;
}
