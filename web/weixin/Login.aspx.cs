/*
 * Runs a login page. On first load, a non-empty e request value clears the saved-login cookies.
 * Otherwise the page tries to log in automatically from those cookies. Pressing the button logs in
 * with the typed name and password. Both paths go through LoginUser, which checks the credentials,
 * may save them for ten years, writes the login cookies and redirects.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using EB_BLL;
using EldaTor;
using EvmeTix;
public class weixin_Login : System.Web.UI.Page,System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.WebControls.TextBox txtUser;
    protected System.Web.UI.WebControls.TextBox txtPass;
    protected System.Web.UI.WebControls.CheckBox cbLogin;
    protected System.Web.UI.WebControls.Button btnSubmit;
    protected System.Web.UI.HtmlControls.HtmlForm form;

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }


    protected System.Web.HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (!string.IsNullOrEmpty(Request["e"]))
            {
                // An expiry a hundred years in the past makes the browser drop the cookie.
                // Returning here skips auto-login, so the values just cleared are not read back.
                CookieEncrypt.SetEncryptedCookie("SaveUser", string.Empty, DateTime.Now.AddYears(-100));
                CookieEncrypt.SetEncryptedCookie("SavePass", string.Empty, DateTime.Now.AddYears(-100));
                return;
            }
            //自动登录
            string user = CookieEncrypt.GetEncryptedCookieValue("SaveUser");
            string pass = CookieEncrypt.GetEncryptedCookieValue("SavePass");

            // Auto-login runs only when both saved values are non-empty.
            if (!string.IsNullOrEmpty(user) && !string.IsNullOrEmpty(pass))
            {
                LoginUser(user, pass);
            }
        }
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        string user = txtUser.Text;
        string pass = txtPass.Text;
        LoginUser(user,pass);
    }

    /// <summary>
    /// 登录
    /// </summary>
    /// <param name="user">用户名</param>
    /// <param name="pass">密码</param>
    void LoginUser(string user, string pass)
    {
        SOLLAZO_User_BLL bll = new SOLLAZO_User_BLL();
        SOLLAZO_User_Model Model = bll.LoginModel(user, pass);
        // A null model means the name and password did not match; a model with u_islogin false
        // means the account exists but is barred.
        if (Model != null)
        {
            if (Model.u_islogin)
            {
                //自动登录设置
                if (cbLogin.Checked)
                {
                    CookieEncrypt.SetEncryptedCookie("SaveUser", Model.u_user, DateTime.Now.AddYears(10));
                    CookieEncrypt.SetEncryptedCookie("SavePass", Model.u_pass, DateTime.Now.AddYears(10));
                }

                #region 用户登录设置/写cookies
                // The user id is stored encrypted under the name in SOLLAZO_User_BLL.Admin, while
                // the display name goes into an unencrypted cookie.
                CookieEncrypt.SetEncryptedCookie(SOLLAZO_User_BLL.Admin, Model.u_id.ToString());
                CookieEncrypt.SetCookie("UName", Model.u_name.ToString());
                #endregion
                // Passing true ends the response here, so no code after the redirect runs.
                Response.Redirect("/weixin/EquipmentSelect.aspx", true);
            }
            else
            {
                MessageBox.Show(this, "您已被禁止登陆！");
            }
        }
        else
        {
            MessageBox.Show(this, "用户名或密码错误登录失败！");
        }
    }
}
