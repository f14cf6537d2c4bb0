/*
 * Handles admin sign-in and sign-out. A load with a non-empty "e" parameter calls Exit. The login
 * button first runs an online key check, then compares the typed code with the one held in
 * session, and only on a match looks up the admin by name and password. When an admin is found,
 * its id is written to an encrypted cookie under the Admin name and the browser is sent to the
 * admin home page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
public partial class admin_SysLogin : System.Web.UI.Page
{
    //退出登录
    protected void Page_Load(object sender, EventArgs e)
    {
        // Any non-empty value of e triggers the exit, on the first load and on postbacks alike.
        if (!string.IsNullOrEmpty(Request["e"])) EB_BLL.SOLLAZO_SystemAdmin_BLL.Exit(false);
    }
    //登陆
    protected void btnLogin_Click(object sender, EventArgs e)
    {
        string errorMsg = "";
        regsiter.RegisterClient r = new regsiter.RegisterClient("A004");
        // A failed key check shows the returned message and stops before the verification code is
        // examined.
        if (!r.CheckKeyOnline(out errorMsg))
        {
            EvmeTix.MessageBox.Show(this, errorMsg);
            return;
        }
        
        string strValid = txtValid.Text;  //用户验证码
        if (strValid == string.Empty)
        {
            EvmeTix.StaticOper.MessagePop(this, " 请填写验证码 ！");
            return;
        }
        if (Session["CheckCode"] != null)
        {
            string strCode = Session["CheckCode"].ToString();
            // The stored code is removed before the comparison, so each code serves one attempt; a
            // repeated post without a fresh code falls to the else branch below.
            Session.Remove("CheckCode");
            // Both sides are lowercased, so the code matches regardless of case.
            if (strValid.ToLower() != strCode.ToLower())
            {
                EvmeTix.StaticOper.MessagePop(this, " 验证码输入失败 ！");
                return;
            }
            else 
            {
                string paraName = txtUser.Text;
                string paraPass = txtPass.Text;
                SystemAdminTeacher(paraName, paraPass);
            }
        }
        else
        {
            EvmeTix.StaticOper.MessagePop(this, " 验证码输入失败 ！");
            return;
        }
    }

    /// <summary>
    /// 判断是否登录[现只用于登录本系统：表admin]
    /// </summary>
    /// <param name="user"></param>
    /// <param name="pass"></param>
    private void SystemAdminTeacher(string user, string pass)
    {
        EB_BLL.SOLLAZO_SystemAdmin_BLL bll = new EB_BLL.SOLLAZO_SystemAdmin_BLL();
        EldaTor.SOLLAZO_SystemAdmin_Model adminModel = bll.LoginModel(user, pass);
        if (adminModel != null)
        {
            EvmeTix.CookieEncrypt.SetEncryptedCookie(EB_BLL.SOLLAZO_SystemAdmin_BLL.Admin, adminModel.sa_id.ToString());
            // Passing true ends the response right after the redirect, so nothing after it runs
            // for a successful login.
            Response.Redirect("/admin/Home.aspx",true);
        }
        else
        {
            EvmeTix.MessageBox.Show(this, "用户名或密码错误登录失败！");
            return;
        }
    }
}
