/*
 * Lists rooms for the logged-in phone user. NotPhoneLoginBack returns the employee, and on first
 * load GetEnableRoomList with that employee's id fills the repeater. Postbacks skip the query.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EB_BLL;
using EvmeTix;
using EldaTor;

public partial class user_phone_booking_RoomSelect : System.Web.UI.Page
{
    private SOLLAZO_Employee_Model empModel;

    protected void Page_Load(object sender, EventArgs e)
    {
        empModel = SOLLAZO_Employee_BLL.NotPhoneLoginBack();
        if (!IsPostBack)
        {
            SOLLAZO_Room_BLL bll = new SOLLAZO_Room_BLL();
            System.Data.DataTable dt = bll.GetEnableRoomList(empModel.ee_id);
            rptData.DataSource = dt;
            rptData.DataBind();
        }
    }
}
