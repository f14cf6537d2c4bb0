/*
 * Cancels the meeting named by the id query value and reports the outcome in two literals. On
 * first load it loads the meeting and refuses unless the logged-in employee's key equals the
 * meeting's m_buid. It also refuses when the referring page came from another host. Only after
 * both checks pass does it call CancelMeeting, passing the employee model returned by the login
 * check.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class user_Meeting_Meeting_Cancel : System.Web.UI.Page
{
    /// <summary>
    /// Set by the login check on each load and passed on to CancelMeeting.
    /// </summary>
    EldaTor.SOLLAZO_Employee_Model loginModel = null;
    protected void Page_Load(object sender, EventArgs e)
    {
        loginModel = EB_BLL.SOLLAZO_Employee_BLL.NotLoginBack();
        if (!IsPostBack)
        {
            if (!string.IsNullOrEmpty(Request["id"]))
            {
                EB_BLL.SOLLAZO_Meeting_BLL bll = new EB_BLL.SOLLAZO_Meeting_BLL();
                // An id that is not a valid Guid makes new Guid throw before any message is set.
                EldaTor.SOLLAZO_Meeting_Model modMeeting = bll.GetModel(new Guid(Request["id"]));
                if (modMeeting != null)
                {
                    Guid loginUid = EB_BLL.SOLLAZO_Employee_BLL.GetLoginKey();
                    if (modMeeting.m_buid.CompareTo(loginUid) != 0)
                    {
                        litTitle.Text = "取消会议失败";
                        litContent.Text = "只有该会议的创建者才能取消会议！";
                        return;
                    }
                    // A request with no Referer passes this test; only a referrer whose host
                    // differs from this request's host, ignoring case, is refused.
                    if (Request.UrlReferrer != null && !string.Equals(Request.UrlReferrer.Host, Request.Url.Host, StringComparison.OrdinalIgnoreCase))
                    {
                        litTitle.Text = "取消会议失败";
                        litContent.Text = "请从本站会议页面发起取消操作！";
                        return;
                    }
                    // The literals report success or failure with the meeting's name, based on the
                    // bool that CancelMeeting returns.
                    if (bll.CancelMeeting(loginModel, modMeeting.m_id))
                    {
                        litTitle.Text = "取消会议成功";
                        litContent.Text = string.Format("已成功取消会议【{0}】！", modMeeting.m_MeetingName);
                    }
                    else
                    {
                        litTitle.Text = "取消会议失败";
                        litContent.Text = string.Format("取消会议{0}失败！", modMeeting.m_MeetingName);
                    }
                }
                else
                {
                    litTitle.Text = "取消会议失败";
                    litContent.Text = "该会议已不存在！";
                }
            }
            else
            {
                Response.Write("无效的参数！");
                Response.End();
            }
        }
    }
}
