using System;
using System.Web;
using System.Web.UI;

/// <summary>
/// 设备预约管理后台的页脚
/// </summary>
public partial class sadmin_NewFooter : System.Web.UI.UserControl
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
