/*
 * Cancels the meeting named by the id query value and reports the outcome through an icon literal
 * and a message literal. On the first request the checks run in order: a meeting that exists but
 * was created by someone else is refused, and then a referrer from another host is refused. Only
 * after both checks does CancelMeeting run, with the login model kept from the login check. A
 * missing meeting skips the creator check and ends in the not-found message, and a missing id
 * writes an error and ends the response.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EB_BLL;

public partial class phone_Meeting_Meeting_Cancel : System.Web.UI.Page
{
    /// <summary>
    /// Set on every request by the login check and passed to CancelMeeting as the acting user.
    /// </summary>
    private EldaTor.SOLLAZO_Employee_Model loginModel;
    protected void Page_Load(object sender, EventArgs e)
    {
        loginModel = EB_BLL.SOLLAZO_Employee_BLL.NotPhoneLoginBack();
        if (!IsPostBack)
        {
            if (!string.IsNullOrEmpty(Request["id"]))
            {
                SOLLAZO_Meeting_BLL mBLL = new SOLLAZO_Meeting_BLL();
                EldaTor.SOLLAZO_Meeting_Model model = mBLL.GetModel(new Guid(Request["id"]));
                //创建人的标识
                var m_buid = SOLLAZO_Employee_BLL.GetLoginKey();
                if (model != null && model.m_buid.CompareTo(m_buid) != 0)
                {
                    litIcon.Text = "<i class='glyphicon glyphicon-exclamation-sign' style='font-size: 70px'></i>";
                    litContent.Text = "只有会议的发起者才能取消会议！";
                    return;
                }
                // Requests without a referrer pass this check; only a referrer whose host differs,
                // ignoring case, is refused.
                if (Request.UrlReferrer != null && !string.Equals(Request.UrlReferrer.Host, Request.Url.Host, StringComparison.OrdinalIgnoreCase))
                {
                    litIcon.Text = "<i class='glyphicon glyphicon-exclamation-sign' style='font-size: 70px'></i>";
                    litContent.Text = "请从本站会议页面发起取消操作！";
                    return;
                }
                if (model != null)
                {
                    //取消会议
                    if (mBLL.CancelMeeting(loginModel, model.m_id))
                    {
                        litIcon.Text = "<i class='glyphicon glyphicon-ok-sign' style='font-size: 70px'></i>";
                        litContent.Text = string.Format("已成功取消会议【{0}】！", model.m_MeetingName);
                    }
                    else
                    {
                        litIcon.Text = "<i class='glyphicon glyphicon-exclamation-sign' style='font-size: 70px'></i>";
                        litContent.Text = string.Format("取消会议{0}失败！", model.m_MeetingName);
                    }
                }
                else
                {
                    litIcon.Text = "<i class='glyphicon glyphicon-exclamation-sign' style='font-size: 70px'></i>";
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
