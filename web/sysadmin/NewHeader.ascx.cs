using System;
using System.Web;
using System.Web.UI;

/// <summary>
/// 设备预约管理后台的页头（导航菜单）
/// </summary>
public partial class sysadmin_NewHeader : System.Web.UI.UserControl
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
