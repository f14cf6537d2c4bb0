/*
 * Last step of password recovery: it accepts only a transfer from the reply page with an "id"
 * value and otherwise sends the user back to the recovery start page. The id is kept in ViewState.
 * On submit, Save checks lengths, encrypts the new password and calls UpdatePass with the id, user
 * name and password. An empty result leads to the completion page, and any returned text is shown
 * as the error.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EB_BLL;
using EldaTor;
using EvmeTix;
public partial class regsiter_RetrievePass : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // PreviousPage is set by Server.Transfer or cross-page posting, so this type test
            // limits entry to the reply page.
            if (!string.IsNullOrEmpty(Request["id"]) && PreviousPage is regsiter_RPReply)
            {
                SOLLAZO_SystemAdmin_BLL bll = new SOLLAZO_SystemAdmin_BLL();
                Guid key = new Guid(Request["id"]);
                this.ViewState["id"] = key.ToString();
            }
            else
                Server.Transfer("RPUser.aspx", true);
        }
    }

    protected void btnUpdate_Click(Object sender, EventArgs e)
    {
        int result = Save();
        if (result == 1)
            Server.Transfer("RPComplete.aspx", true);
        else if (result == 2)
            EvmeTix.MessageBox.Show(this, "错误！保存失败");
    }

    private int Save()
    {

        if (this.txtt_user.Text.Length > 50)
        {
            EvmeTix.MessageBox.Show(Page, ("用户名最多只能填写50个字符！当前" + txtt_user.Text.Length) + "字符");
            return 3;
        }
        if (this.txtt_pass.Text.Length > 100)
        {
            EvmeTix.MessageBox.Show(Page, ("密码最多只能填写100个字符！当前" + txtt_pass.Text.Length) + "字符");
            return 3;
        }

        DateTime sa_udate = System.DateTime.Now;
        string sa_user = EvmeTix.PageValidate.InputText(txtt_user.Text, 50);
        string sa_pass = EvmeTix.PageValidate.InputText(txtt_pass.Text, 100);
        EldaTor.SOLLAZO_SystemAdmin_Model model1 = new EldaTor.SOLLAZO_SystemAdmin_Model();
        EB_BLL.SOLLAZO_SystemAdmin_BLL bll = new EB_BLL.SOLLAZO_SystemAdmin_BLL();


        model1.sa_id = new System.Guid(this.ViewState["id"].ToString());
        model1.sa_udate = sa_udate;

        model1.sa_user = sa_user;
        model1.sa_pass = SOLLAZO_SystemAdmin_BLL.EncryptPass(sa_pass);
        // UpdatePass returns an empty string on success and error text otherwise.
        string result = bll.UpdatePass(model1);

        if (result != string.Empty)
        {
            EvmeTix.MessageBox.Show(this, result);
            return 3;
        }
        if (result != string.Empty)
            return 2;
        else
            return 1;

    }
}
