/*
 * Deletes one booking named by the "id" request value, then reports the outcome in the title and
 * content literals. The login check runs first, then the business layer's Delete is called, and
 * its boolean result picks which pair of messages is shown.
 */
using System;
using System.Web;
using System.Web.Security;

using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EB_BLL;

/// <summary>
/// 取消预约页面
/// </summary>
public class sadmin_Booking_BookingCancel : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    #region 控件声明

    protected sysadmin_NewHeader MyHeader;
    protected Literal litTitle;
    protected Literal litContent;

    #endregion

    #region 属性定义

    /// <summary>
    /// 引入对象Profile
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    /// <summary>
    /// 暂存组件中包含的应用
    /// </summary>
    protected HttpApplication ApplicationInstance
    {
        get { return (Context.ApplicationInstance); }
    }
    #endregion

    #region 事件或方法定义
    /// <summary>
    /// 页面初始化事件
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        #region 是否需要重定向至登录界面
        SOLLAZO_SystemAdmin_BLL.NotLoginBack();
        #endregion

        // A missing or empty id skips deletion entirely, so both literals keep their markup
        // defaults.
        if (!string.IsNullOrEmpty(Request["id"]))
        {
            SOLLAZO_Booking_BLL BookingBLL = new SOLLAZO_Booking_BLL();
            // The Guid constructor throws FormatException for an id that is not in a Guid format,
            // so such a request ends before either message is set.
            Boolean result = BookingBLL.Delete(new Guid(Request["id"]));
            if (result)
            {
                this.litTitle.Text = "删除预约成功！";
                this.litContent.Text = "已成功删除该预约申请,并已取消相关分配时间！";
                
            }
            else
            {
                this.litTitle.Text = "删除预约失败！";
                this.litContent.Text = "未能删除该预约申请,相关分配时间未取消！";
                
            }
        }


    }

    #endregion
}
