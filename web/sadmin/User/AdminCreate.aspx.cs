/*
 * Handles a form that creates a system administrator account. Page_Load runs the login check from
 * SOLLAZO_SystemAdmin_BLL on every request. The submit button calls Save, which checks field
 * lengths and builds a SOLLAZO_SystemAdmin_Model with a new Guid, the encrypted password and
 * current timestamps. Save then rejects a username that already exists, or else adds the record.
 * It reports 1, 2 or 3, and the click handler turns that into a redirect or a message.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EB_BLL;
using EldaTor;
using EvmeTix;
public class sadmin_User_AdminCreate : System.Web.UI.Page
{
    protected sysadmin_NewHeader NewHeader;
    protected TextBox txtu_name;
    protected RequiredFieldValidator rfvu_name;
    protected TextBox txtu_user;
    protected RequiredFieldValidator rfvu_user;
    protected RegularExpressionValidator revtxtu_user;
    protected TextBox txtu_pass;
    protected RequiredFieldValidator rfvu_pass;
    protected TextBox txtu_pass2;
    protected CompareValidator cbpass;
    protected TextBox txtu_phone;
    protected RequiredFieldValidator rfvu_phone;
    protected TextBox txtu_note;
    protected Button btnSubmit;
    protected HtmlForm from1;
    protected sadmin_NewFooter NewFooter;

    protected void Page_Load(object sender, EventArgs e)
    {
        //验证是否系统登陆了
        EB_BLL.SOLLAZO_SystemAdmin_BLL.NotLoginBack();

    }

    /// <summary>
    /// Only results 1 and 2 are handled here; a result of 3 means Save has already shown its own
    /// message, so nothing more happens.
    /// </summary>
    protected void btnSubmit_Click(object sender, EventArgs e)//添加
    {
        int flag = this.Save();
        if (flag == 1)
        {
            // Passing true ends the current response right after the redirect is issued.
            Response.Redirect("Admin.aspx", true);
        }
        else if (flag == 2)
        {
            EvmeTix.MessageBox.Show(this, "错误！保存失败");
        }

    }

    /// <summary>
    /// Returns 1 when Add succeeds, 2 when Add returns false, and 3 when input is rejected, with a
    /// message shown first. The first failing check wins: a 60-character username returns here
    /// before the password length is looked at.
    /// </summary>
    private int Save()
    {
        if (this.txtu_user.Text.Length > 50)
        {
            MessageBox.Show(this.Page, "用户名最多只能填写50个字符！当前" + this.txtu_user.Text.Length + "字符");
            return 3;
        }
        if (this.txtu_pass.Text.Length > 100)
        {
            MessageBox.Show(this.Page, "密码最多只能填写100个字符！当前" + this.txtu_pass.Text.Length + "字符");
            return 3;
        }
        if (this.txtu_name.Text.Length > 50)
        {
            MessageBox.Show(this.Page, "姓名最多只能填写50个字符！当前" + this.txtu_name.Text.Length + "字符");
            return 3;
        }
        if (this.txtu_phone.Text.Length > 50)
        {
            MessageBox.Show(this.Page, "手机号码最多只能填写50个字符！当前" + this.txtu_phone.Text.Length + "字符");
            return 3;
        }
        if (this.txtu_note.Text.Length > 255)
        {
            MessageBox.Show(this.Page, "备注最多只能填写255个字符！当前" + this.txtu_note.Text.Length + "字符");
            return 3;
        }
        string u_user = EvmeTix.PageValidate.InputText(this.txtu_user.Text, 50);
        string u_pass = EvmeTix.PageValidate.InputText(this.txtu_pass.Text, 100);
        string u_name = EvmeTix.PageValidate.InputText(this.txtu_name.Text, 50);
        string u_phone = EvmeTix.PageValidate.InputText(this.txtu_phone.Text, 50);
        string u_note = EvmeTix.PageValidate.InputText(this.txtu_note.Text, 100);

        DateTime optime = System.DateTime.Now;
        DateTime addtime = System.DateTime.Now;
        EldaTor.SOLLAZO_SystemAdmin_Model m = new EldaTor.SOLLAZO_SystemAdmin_Model();
        EB_BLL.SOLLAZO_SystemAdmin_BLL b = new EB_BLL.SOLLAZO_SystemAdmin_BLL();
        m.sa_id = Guid.NewGuid();
        m.sa_name = u_name;
        m.sa_phone = u_phone;
        m.sa_user = u_user;
        // Only the EncryptPass result is stored on the model, never the raw u_pass.
        m.sa_pass = EB_BLL.SOLLAZO_SystemAdmin_BLL.EncryptPass(u_pass);
        m.sa_note = u_note;
        // Question and answer are set to empty strings rather than left unset.
        m.sa_question = "";
        m.sa_answer = "";
        m.sa_cdate = addtime;
        m.sa_udate = optime;
        // The duplicate check runs after the model is built, so a taken username writes nothing
        // and returns 3.
        if (b.isExistUser(u_user))
        {
            EvmeTix.MessageBox.Show(this.Page, "已存在相同用户名的管理员");
            return 3;
        }
        else
        {
            bool result = b.Add(m);
            if (!result)
            {
                return 2;
            }
            else
            {
                return 1;
            }
        }
    }
}
