using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

/// <summary>
/// Page that reports the result of a booking review; it implements IRequiresSessionState so session
/// state is loaded for each request.
/// </summary>
public class sysadmin_BookingAuditComplete : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected sysadmin_NewHeader MyHeader;
    protected System.Web.UI.WebControls.Literal litTitle;
    protected System.Web.UI.WebControls.Literal litContent;

    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected global::System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Called before the request's id is read.
        EB_BLL.SOLLAZO_SystemAdmin_BLL.NotLoginBack();
        // When id is missing or empty, both literals keep whatever text the markup gives them.
        if (!string.IsNullOrEmpty(Request["id"]))
        {
            //判断是否为审核通过
            EB_BLL.SOLLAZO_Booking_BLL bkBll = new EB_BLL.SOLLAZO_Booking_BLL();
            // new Guid throws a FormatException when id is not in a GUID format.
            EldaTor.SOLLAZO_Booking_Model mod = bkBll.GetModel(new Guid(Request["id"]));
            // Only the Passed value counts as approval; any other verify state takes the rejection
            // branch.
            bool isTrue = mod.b_mVerify == (int)EldaTor.Verify.Passed;
            this.litTitle.Text = isTrue ? "已审核通过预约申请" : "预约申请未通过";
            if (isTrue)
            {
                this.litContent.Text = "已通过审核并分配使用时间！";
            }
            else
            {
                // On rejection, the note stored with the review is shown instead of fixed text.
                this.litContent.Text = mod.b_mVerifyNote;
            }
        }
    }


}
