public partial class admin_SOLLAZO_Config
{
    protected System.Web.UI.WebControls.TextBox txtydStart;

    protected System.Web.UI.WebControls.TextBox txtydEnd;

    protected System.Web.UI.WebControls.TextBox txtMaxBDate;

    protected System.Web.UI.WebControls.TextBox txtInterval;

    protected System.Web.UI.WebControls.Button btnSubmit;
}
