using System;
using System.Web;

/// <summary>
/// 登录页页头（用户控件 /MyHeader.ascx）：设备预约用户登录页 BKLogin 的 MyHeader1，只显示系统名称。
/// </summary>
public class MyHeader : System.Web.UI.UserControl
{
}
