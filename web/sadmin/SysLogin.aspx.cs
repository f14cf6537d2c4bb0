using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Data.Common;

using EldaTor;
using EB_BLL;
using EvmeTix; 
public partial class SysLogin : System.Web.UI.Page
{

    protected void Page_Load(object sender, System.EventArgs e)
    {
        if (!string.IsNullOrEmpty(Request["e"]))
        {
            EB_BLL.SOLLAZO_SystemAdmin_BLL.Exit(false);
        }
    }
    protected void btnLogin_Click(object sender, System.EventArgs e)
    {

        #region..........
        String Valid = this.txtValid.Text;

        //验证码为空
        if (Valid == String.Empty)
        {
            StaticOper.MessagePop(this, " 请填写验证码 ！");
            return;
        }

        if (Session["CheckCode"] != null)
        {
            string checkCode = Session["CheckCode"].ToString();
            Session.Remove("CheckCode");
            if (Valid.ToLower() != (checkCode.ToLower()))
            {
                StaticOper.MessagePop(this, " 验证码输入失败 ！");
                return;
            }
        }
        else
        {
            StaticOper.MessagePop(this, " 验证码输入失败 ！");
            return;
        }

        #endregion

        string user =this.txtUser.Text;
        string pass = this.txtPass.Text;
        SystemAdminTeacher(user, pass);
    }
    /////////////// 管理员 教师  /////////////// 
    void SystemAdminTeacher(string user, string pass)
    {
        SOLLAZO_SystemAdmin_BLL BLL = new SOLLAZO_SystemAdmin_BLL();
        var Model = BLL.LoginModel(user, pass);
        if(Model!=null)
        {
            EvmeTix.CookieEncrypt.SetEncryptedCookie(SOLLAZO_SystemAdmin_BLL.Admin, Model.sa_id.ToString());

            Response.Redirect("/sadmin/Dashboard.aspx", true);
        }
        else
        {
            MessageBox.Show(this, "用户名或密码错误登录失败！");
        }
    }

}
