/*
 * Mobile login page: the entered user name and password go to the employee Login call, and success
 * redirects to the home page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EB_BLL;
using EvmeTix;
public partial class user_phone_Login : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        string user = this.txtUser.Text;
        string pass = this.txtPass.Text;
        LoginUser(user, pass);
    }

    private void LoginUser(string user, string pass)
    {
        SOLLAZO_Employee_BLL bll = new SOLLAZO_Employee_BLL();
        string result = bll.Login(user, pass);
        // Login returns an empty string on success. Any other text is shown as the reason, and the
        // page stays.
        if (result == string.Empty)
            Response.Redirect("Home.aspx", true);
        else
            MessageBox.Show(this, result);
    }
}
