/*
 * Checks the admin login on page load, then fetches equipment use statistics from the business
 * layer once and binds that single table to two repeaters.
 */
using System;
using System.Data;

public class sysadmin_Equipment_UseStatistics : System.Web.UI.Page
{
    protected System.Web.UI.WebControls.Repeater rptData;
    protected System.Web.UI.WebControls.Repeater rptCount;

    protected void Page_Load(object sender, EventArgs e)
    {
        //未登录或者超时返回登录页
        EB_BLL.SOLLAZO_SystemAdmin_BLL.NotLoginBack();

        // Both repeaters get this one table, so they always show the same rows from a single
        // fetch.
        DataTable dtList = GetEquipmentUseStatistics();
        rptData.DataSource = dtList;
        rptData.DataBind();

        rptCount.DataSource = dtList;
        rptCount.DataBind();
    }

    /// <summary>
    ///  设备使用统计
    /// </summary>
    public DataTable GetEquipmentUseStatistics()
    {
        // A new business object is created on every call.
        EB_BLL.SOLLAZO_Equipment_BLL objBLL = new EB_BLL.SOLLAZO_Equipment_BLL();
        return objBLL.GetEquipmentUseStatistics();
    }
}
