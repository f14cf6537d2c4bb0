/*
 * On every load the page calls the admin login check, then binds the booking repeater to the
 * current equipment-use table; bindEquipment separately turns the equipment option table into a
 * string.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EB_BLL;
using EvmeTix;

public class sadmin_Dashboard : System.Web.UI.Page
{
    protected sysadmin_NewHeader NewHeader;
    protected Repeater rptCurrentBooking;
    protected sadmin_NewFooter NewFooter;

    protected void Page_Load(object sender, EventArgs e)
    {
        // This runs before any booking data is queried, and on postbacks too.
        SOLLAZO_SystemAdmin_BLL.NotLoginBack();
        bindCurrentDayBooking();
    }

    private void bindCurrentDayBooking()
    {
        SOLLAZO_EquipmentUse_BLL bll = new SOLLAZO_EquipmentUse_BLL();
        System.Data.DataTable dt = bll.GetCurrentEquipmentUse();
        rptCurrentBooking.DataSource = dt;
        rptCurrentBooking.DataBind();
    }

    /// <summary>
    /// Each call queries the options afresh and returns whatever FillSBDWList writes into the
    /// builder.
    /// </summary>
    public string bindEquipment()
    {
        SOLLAZO_Equipment_BLL bll = new SOLLAZO_Equipment_BLL();
        System.Data.DataTable dt = bll.GetOption();
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        StaticOper.FillSBDWList(dt, sb);
        return sb.ToString();
    }
}
