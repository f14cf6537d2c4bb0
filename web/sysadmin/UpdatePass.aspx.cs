/*
 * Lets a logged-in administrator change their own username and password, with Page_Load calling
 * NotLoginBack on every request. The submit handler first checks the OpenUpdatePass app setting,
 * then confirms the current credentials through LoginModel before calling Save. Save builds a
 * model keyed by the login key the handler stored in ViewState and passes it to UpdatePass. Save
 * returns 1 on success and 3 when it has already shown its own message.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using EB_BLL;
using EvmeTix;
using EldaTor;

public partial class sysadmin_UpdatePass : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

        SOLLAZO_SystemAdmin_BLL.NotLoginBack();
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // The value is trimmed and lowercased before comparing, so " True " allows changes and any
        // other value blocks them.
        bool OpenUpdatePass = ConfigurationManager.AppSettings["OpenUpdatePass"].Trim().ToLower() == ("true") ? true : false;
        if (OpenUpdatePass == false)
        {
            MessageBox.Show(this, "演示程序禁止修改！");
            return;
        }
        // Must be stored before Save runs, because Save parses this value as a Guid to identify
        // the record.
        ViewState["key"] = SOLLAZO_SystemAdmin_BLL.GetLoginKey();

        string oldUser = this.txtoldUser.Text.Trim();
        string oldPass = this.txtoldPass.Text.Trim();

        SOLLAZO_SystemAdmin_BLL SOLLAZO_SystemAdmin_ent = new SOLLAZO_SystemAdmin_BLL();
        // A null model means the entered current username and password did not match.
        SOLLAZO_SystemAdmin_Model SOLLAZO_SystemAdmin_mod = SOLLAZO_SystemAdmin_ent.LoginModel(oldUser, oldPass);
        if (SOLLAZO_SystemAdmin_mod == null)
        {
            MessageBox.Show(this, "当前用户名和密码错误！");
            return;
        }
        else
        {
            // A result of 3 gets no message here because Save has already shown one.
            int ts = Save();
            if (ts == 1)
            {
                MessageBox.Show(this, "修改成功！");
            }
            else if (ts == 2)
            {
                MessageBox.Show(this, "错误！保存失败");
            }

        }

    }
    /// <summary>
    /// 保存
    /// </summary>
    int Save()
    {
        // Limits are checked on the raw text and match the lengths later passed to InputText.
        if (this.txtt_user.Text.Length > 50)
        {
            MessageBox.Show(this.Page, "用户名最多只能填写50个字符！当前" + txtt_user.Text.Length + "字符");
            return 3;
        }
        if (this.txtt_pass.Text.Length > 100)
        {
            MessageBox.Show(this.Page, "密码最多只能填写100个字符！当前" + txtt_pass.Text.Length + "字符");
            return 3;
        }


        DateTime now = DateTime.Now;
        string sa_user = PageValidate.InputText(this.txtt_user.Text, 50);
        string sa_pass = PageValidate.InputText(this.txtt_pass.Text, 100);

        SOLLAZO_SystemAdmin_Model SOLLAZO_SystemAdmin_mod = new SOLLAZO_SystemAdmin_Model();
        SOLLAZO_SystemAdmin_BLL SOLLAZO_SystemAdmin_ent = new SOLLAZO_SystemAdmin_BLL();


        SOLLAZO_SystemAdmin_mod.sa_id = new Guid(this.ViewState["key"].ToString());
        SOLLAZO_SystemAdmin_mod.sa_udate = now;
        SOLLAZO_SystemAdmin_mod.sa_user = sa_user;

        // The stored password is the EncryptPass result, not the entered text.
        SOLLAZO_SystemAdmin_mod.sa_pass = SOLLAZO_SystemAdmin_BLL.EncryptPass(sa_pass);

        string ts = SOLLAZO_SystemAdmin_ent.UpdatePass(SOLLAZO_SystemAdmin_mod);
        // UpdatePass signals failure with a non-empty message, which is shown to the user.
        if (ts != string.Empty)
        {
            MessageBox.Show(this.Page, ts);
            return 3;
        }
        if (ts != string.Empty)
        {

            return 2;
        }
        else
        {

            return 1;
        }
    }
}
