/*
 * Shows one room's use for the current day. It parses the id query value as a Guid, asks
 * GetRoomUse for the range from today 00:00:00 to 23:59:59, binds the rows and shows the room
 * name. Without an id, nothing is bound.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using EvmeTix;
using EB_BLL;
using EldaTor;

public partial class user_phone_booking_RoomMeeting : System.Web.UI.Page
{
	protected void Page_Load(object sender, EventArgs e)
	{
        EB_BLL.SOLLAZO_Employee_BLL.NotPhoneLoginBack();
		if (!string.IsNullOrEmpty(Request["id"]))
		{
			Guid id = new Guid(Request["id"]);
			SOLLAZO_Room_BLL bll = new SOLLAZO_Room_BLL();
			DateTime now = DateTime.Now;
			DateTime startDate = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);
			DateTime endDate = new DateTime(now.Year, now.Month, now.Day, 23, 59, 59);
			DataTable dr = bll.GetRoomUse(id, startDate, endDate);
			this.rptData.DataSource = dr;
			this.rptData.DataBind();
            this.litRoomName.Text = bll.GetModel(id).r_name;
		}
	}
}
