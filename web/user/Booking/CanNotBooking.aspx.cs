/*
 * Page whose load handler does nothing, so requests run no code-behind logic.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class user_Booking_CanNotBooking : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
