public partial class regsiter_RetrievePass
{
    protected System.Web.UI.WebControls.TextBox txtt_user;

    protected System.Web.UI.WebControls.TextBox txtt_pass;
}
