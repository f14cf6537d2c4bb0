public partial class _Default
{
    protected System.Web.UI.WebControls.TextBox txtUser;

    protected System.Web.UI.WebControls.TextBox txtPass;
}
