public partial class regsiter_RegisterComplete
{
    protected System.Web.UI.WebControls.Literal LitMAC;

    protected System.Web.UI.WebControls.Literal LitMsg;
}
