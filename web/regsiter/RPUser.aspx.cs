/*
 * First step of password recovery. The entered phone number is trimmed and passed through
 * PageValidate.InputText with a limit of 50, and an account is looked up by it. When one exists,
 * the request moves to RPReply.aspx with that account's id; otherwise a message says no account
 * matches.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EB_BLL;
using EvmeTix;
using EldaTor;

public partial class RetrievePass_RPUser : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        string phone = PageValidate.InputText(txtPhone.Text.Trim(), 50);

        SOLLAZO_SystemAdmin_BLL sysBll = new SOLLAZO_SystemAdmin_BLL();
        SOLLAZO_SystemAdmin_Model sysModel = sysBll.GetPhoneModel(phone);
        if (sysModel != null)
        {
            Server.Transfer(string.Format("RPReply.aspx?id={0}", sysModel.sa_id));
        }
        else
        {
            MessageBox.Show(this, "手机号码没有对应的账号！");
        }
    }
}
