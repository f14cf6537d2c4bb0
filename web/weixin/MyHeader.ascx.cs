using System;
using System.Web;

/// <summary>
/// 手机端页头（用户控件 /weixin/MyHeader.ascx）：设备选择、预约、答题结果页的导航。
/// </summary>
public class weixin_MyHeader : System.Web.UI.UserControl
{
}
