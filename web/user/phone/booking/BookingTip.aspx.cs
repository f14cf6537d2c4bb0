/*
 * Result page for phone booking. After the login check, and only when both type and msg are
 * present, it shows a success icon for type 1 and a warning icon for any other type. It writes msg
 * HTML-encoded and, when b is given, shows a link back to RoomMeeting for that id.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class user_phone_Booking_BookingTip : System.Web.UI.Page
{
	protected void Page_Load(object sender, EventArgs e)
	{
        EB_BLL.SOLLAZO_Employee_BLL.NotPhoneLoginBack();
		if (!string.IsNullOrEmpty(Request["type"]) && !string.IsNullOrEmpty(Request["msg"]))
		{
			string type = Request["type"];
			if (type == "1")
				this.litIcon.Text = "<i class='glyphicon glyphicon-ok-sign' style='font-size: 70px'></i>";
			else
				this.litIcon.Text = "<i class='glyphicon glyphicon-exclamation-sign' style='font-size: 70px'></i>";
			if (!string.IsNullOrEmpty(Request["b"]))
			{
				this.hlBack.Visible = true;
				this.hlBack.NavigateUrl = string.Format("RoomMeeting.aspx?id={0}", Request["b"]);
			}
			this.litContent.Text = HttpUtility.HtmlEncode(Request["msg"].ToString());
		}
	}
}
