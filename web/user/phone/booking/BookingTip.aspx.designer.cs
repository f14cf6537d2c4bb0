public partial class user_phone_Booking_BookingTip
{
    protected System.Web.UI.WebControls.Literal litIcon;

    protected System.Web.UI.WebControls.HyperLink hlBack;

    protected System.Web.UI.WebControls.Literal litContent;
}
