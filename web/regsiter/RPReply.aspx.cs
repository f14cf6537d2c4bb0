/*
 * Second step of password recovery. The account id from the query is kept in ViewState, the
 * account's security question is shown, and the typed answer is compared with the stored one.
 * btnSubmit transfers to RetrievePass.aspx on a match. btnUpdate re-checks the answer and then
 * calls Save to write a new user name and encrypted password.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using EB_BLL;
using EvmeTix;
using EldaTor;

public partial class regsiter_RPReply : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (!string.IsNullOrEmpty(Request["id"]))
            {
                SOLLAZO_SystemAdmin_BLL sysBll = new SOLLAZO_SystemAdmin_BLL();
                Guid sysId = new Guid(Request["id"]);
                this.ViewState["gid"] = sysId.ToString();
                SOLLAZO_SystemAdmin_Model sysModel = sysBll.GetModel(sysId);
                // Server.Transfer ends the current request, so the question is shown only for an
                // existing account. A missing id also sends the user back to RPUser.aspx.
                if (sysModel == null) Server.Transfer("RPUser.aspx");
                litOldQuestion.Text = sysModel.sa_question;
            }
            else
            {
                Server.Transfer("RPUser.aspx");
            }
        }

    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        SOLLAZO_SystemAdmin_BLL sysBll = new SOLLAZO_SystemAdmin_BLL();
        Guid gId = new Guid(this.ViewState["gid"].ToString());
        SOLLAZO_SystemAdmin_Model sysModel = sysBll.GetModel(gId);
        string answer = txtOldAnswer.Text;
        // The answer must match exactly, including letter case and any surrounding spaces.
        if (answer == sysModel.sa_answer)
        {
            Server.Transfer(string.Format("RetrievePass.aspx?id={0}", sysModel.sa_id));
        }
        else
        {
            MessageBox.Show(this, "密码提问失败！");
        }

    }
    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        SOLLAZO_SystemAdmin_BLL sysBll = new SOLLAZO_SystemAdmin_BLL();
        SOLLAZO_SystemAdmin_Model sysModel = sysBll.GetModel(new Guid(this.ViewState["gid"].ToString()));
        // The answer is checked again here because this button saves credentials on its own,
        // without going through btnSubmit.
        if (sysModel == null || txtOldAnswer.Text != sysModel.sa_answer)
        {
            MessageBox.Show(this, "密码提问失败！");
            return;
        }
        int result = Save();
        if (result == 1)
        {
            MessageBox.Show(this, "保存成功！");
        }
        else if (result == 2)
        {
            MessageBox.Show(this, "错误！保存失败");
        }
    }

    int Save()
    {

        // Lengths are checked on the raw text: the user name may have up to 50 characters and the
        // password up to 100.
        if (txtt_user.Text.Length > 50)
        {
            MessageBox.Show(this.Page, "用户名最多只能填写50个字符！当前" + txtt_user.Text.Length + "字符");
            return 3;
        }
        if (txtt_pass.Text.Length > 100)
        {
            MessageBox.Show(this.Page, "密码最多只能填写100个字符！当前" + txtt_pass.Text.Length + "字符");
            return 3;
        }

        DateTime sa_udate = DateTime.Now;
        string sa_user = PageValidate.InputText(txtt_user.Text, 50);
        string sa_pass = PageValidate.InputText(txtt_pass.Text, 100);

        SOLLAZO_SystemAdmin_Model sysModel = new SOLLAZO_SystemAdmin_Model();
        SOLLAZO_SystemAdmin_BLL sysBll = new SOLLAZO_SystemAdmin_BLL();

        sysModel.sa_id = new Guid(this.ViewState["gid"].ToString());
        sysModel.sa_udate = sa_udate;
        sysModel.sa_user = sa_user;
        // Only the output of EncryptPass is put on the model, never the typed password.
        sysModel.sa_pass = SOLLAZO_SystemAdmin_BLL.EncryptPass(sa_pass);

        string result = sysBll.UpdatePass(sysModel);
        // A non-empty string from UpdatePass is an error message: it is shown and Save returns 3,
        // so the caller adds nothing. An empty string means success and a return of 1.
        if (result != string.Empty)
        {
            MessageBox.Show(this.Page, result);
            return 3;
        }

        if (result != string.Empty) return 2;
        return 1;
    }
}
