public partial class RetrievePass_RPUser
{
    protected System.Web.UI.WebControls.TextBox txtPhone;
}
