/*
 * Runs a login page that checks a one-time verification code held in session before it checks the
 * credentials. When the code matches, SOLLAZO_User_BLL.LoginModel looks up the user. A found user
 * whose u_islogin flag is true gets an encrypted id cookie and a name cookie, then is redirected
 * to the user main page. A request carrying an "e" query value signs the current user out.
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

    public class BKLogin : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected MyHeader MyHeader1;
        protected RequiredFieldValidator rfvtxtUser;
        protected TextBox txtUser;
        protected RequiredFieldValidator rfvtxtPass;
        protected TextBox txtPass;
        protected RequiredFieldValidator rfvPass;
        protected TextBox txtValid;
        protected Button btnSubmit;
        protected HtmlForm from1;
        protected MyFooter MyFooter1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Any non-empty "e" value, such as ?e=1, calls Exit(false) on every load, postbacks
            // included.
            if (!string.IsNullOrEmpty(Request["e"]))
            {
                SOLLAZO_User_BLL.Exit(false);
            }   
        }
        protected void btnSubmit_Click(object sender, EventArgs e)
        {            
                string user = this.txtUser.Text;
                string pass = this.txtPass.Text;
                string code = this.txtValid.Text;
                // An empty code returns before the session code is read, so the stored code is
                // kept.
                if (code == string.Empty)
                {
                    EvmeTix.StaticOper.MessagePop(this, " 请填写验证码 ！");
                    return;
                }
                if (Session["CheckCode"] != null)
                {
                    string checkCode = Session["CheckCode"].ToString();
                    // The stored code is removed before the comparison, so each code allows one
                    // attempt. The comparison ignores case, so "aB3" matches "Ab3".
                    Session.Remove("CheckCode");
                    if (code.ToLower() != checkCode.ToLower())
                    {
                        EvmeTix.StaticOper.MessagePop(this, " 验证码输入失败 ！");
                        return;
                    }
                }
                else
                {
                    // A missing session code, such as after the session expires, shows the same
                    // message as a mismatch.
                    EvmeTix.StaticOper.MessagePop(this, " 验证码输入失败 ！");
                    return;
                }
                SOLLAZO_User_BLL LoginBLL = new SOLLAZO_User_BLL();
                SOLLAZO_User_Model model = LoginBLL.LoginModel(user,pass);
                //如果model != null则充许登录.
                if (model != null)
                {
                    if (model.u_islogin == true)
                    {
                        CookieEncrypt.SetEncryptedCookie(SOLLAZO_User_BLL.Admin, model.u_id.ToString());
                        CookieEncrypt.SetCookie("UName",model.u_name.ToString());

                        // Passing true ends the response, so no code after the redirect runs.
                        Response.Redirect("/user/Main.aspx", true);
                    }
                    else
                    {
                        // An account that exists but has u_islogin set to false gets a different
                        // message from a wrong password.
                        MessageBox.Show(this, "您已被禁止登陆！");
                    }
                }
                else
                {
                    MessageBox.Show(this, "用户名或密码错误登录失败！");
                }
                
        }
}
