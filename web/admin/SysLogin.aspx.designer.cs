public partial class admin_SysLogin
{
    protected System.Web.UI.WebControls.TextBox txtValid;

    protected System.Web.UI.WebControls.TextBox txtUser;

    protected System.Web.UI.WebControls.TextBox txtPass;

    protected System.Web.UI.WebControls.Button btnLogin;
}
