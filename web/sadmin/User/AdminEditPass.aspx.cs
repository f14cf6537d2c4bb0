/*
 * Lets a signed-in administrator set a new password for an existing admin record picked by the
 * "id" request value. Page_Load checks the login and, on first load, keeps the id in ViewState and
 * fills the user-name and name boxes from the stored record. It ends the response if the id is
 * absent or no record matches. On submit, Save checks field lengths, builds a model from the
 * ViewState id, the user name, the encrypted password and the current time, and passes it to
 * UpdatePass. The click handler redirects only when Save reports success.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using EB_BLL;
using EvmeTix;
using EldaTor;

/// <summary>
///后台管理员--设置密码
/// </summary>

public class sadmin_User_AdminEditPass : System.Web.UI.Page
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
    protected Button btnSubmit;
    protected HtmlForm from1;
    protected sadmin_NewFooter NewFooter;

    /// <summary>
    /// 台管理员--设置密码
    /// </summary>

    protected void Page_Load(object sender, EventArgs e)
    {
        //判断是否登录
        SOLLAZO_SystemAdmin_BLL.NotLoginBack();

        // The record is loaded only on the first request, so a postback keeps the values the user
        // typed.
        if (!IsPostBack)
        {
            //是否存在ID星号
            if (Request["id"] != null)
            {
                //传递参数
                this.ViewState["key"] = Request["id"].ToString();

                //参数赋值
                SOLLAZO_SystemAdmin_BLL AdminBLL = new SOLLAZO_SystemAdmin_BLL();
                // A non-GUID "id" makes the Guid constructor throw a FormatException before any
                // lookup happens.
                SOLLAZO_SystemAdmin_Model AdminModel = AdminBLL.GetModel(new Guid(this.ViewState["key"].ToString()));
                if (AdminModel == null)
                {
                    // Response.End stops the page here, so the model fields below are never read
                    // from a null record.
                    Response.Write("信息已不存在！"); Response.End();
                }

                //用户名
                txtu_user.Text = AdminModel.DBNull_sa_user ? string.Empty : AdminModel.sa_user;


                //姓名
                txtu_name.Text = AdminModel.DBNull_sa_name ? string.Empty : AdminModel.sa_name;

            }
            else
            {
                Response.Write("无效参数！");
                Response.End();
            }
        }
    }

    #region 保存单击事件
    /// <summary>
    /// 保存按钮单击事件
    /// </summary>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // Save returns 1 on success and 3 after it has shown its own message. A 3 matches neither
        // branch, so nothing more is shown.
        int intResult = Save();
        if (intResult == 1)
        {
            // Passing true ends the current response once the redirect is sent.
            Response.Redirect("Admin.aspx", true);
        }
        else if (intResult == 2)
        {
            MessageBox.Show(this, "错误！保存失败");
        }
    }
    #endregion

    #region 保存信息
    /// <summary>
    /// 台管理员-- 保存
    /// </summary>
    private int Save()
    {
        //验证如果不合法，可以跳出这个方法
        //检验用户名
        if (txtu_user.Text.Length > 50)
        {
            // Returning 3 tells the click handler that a message is already shown.
            MessageBox.Show(this.Page, "用户名最多只能填写50个字符！当前" + txtu_user.Text.Length + "字符");
            return 3;
        }

        //检验密码
        if (txtu_pass.Text.Length > 100)
        {
            MessageBox.Show(this.Page, "密码最多只能填写100个字符！当前" + txtu_pass.Text.Length + "字符");
            return 3;
        }

        //检验姓名
        if (txtu_name.Text.Length > 50)
        {
            MessageBox.Show(this.Page, "姓名最多只能填写50个字符！当前" + txtu_name.Text.Length + "字符");
            return 3;
        }

        //用户名
        string u_user = PageValidate.InputText(txtu_user.Text, 50);

        //密码
        string u_pass = PageValidate.InputText(txtu_pass.Text, 100);

        //姓名
        string u_name = PageValidate.InputText(txtu_name.Text, 50);

        SOLLAZO_SystemAdmin_Model AdminModel = new SOLLAZO_SystemAdmin_Model();
        SOLLAZO_SystemAdmin_BLL AdminBLL = new SOLLAZO_SystemAdmin_BLL();


        // The id is read back from ViewState, which only the first Page_Load sets.
        AdminModel.sa_id = new Guid(this.ViewState["key"].ToString());

        AdminModel.sa_user = u_user;
        // Only the encrypted form of the password is placed on the model.
        AdminModel.sa_pass = SOLLAZO_SystemAdmin_BLL.EncryptPass(u_pass);

        AdminModel.sa_udate = DateTime.Now;

        string result = AdminBLL.UpdatePass(AdminModel);

        // Any non-empty string from UpdatePass is shown to the user as its message.
        if (result != string.Empty)
        {
            MessageBox.Show(this.Page, result);
            return 3;
        }
        else
        {
            if (result == string.Empty)
            {
                return 1;
            }//成功
            else
            {
                return 2;
            }//失败
        }
    }
    #endregion
}
