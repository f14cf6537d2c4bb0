public partial class user_phone_Login
{
    protected System.Web.UI.WebControls.TextBox txtUser;

    protected System.Web.UI.WebControls.TextBox txtPass;
}
