public partial class admin_Department_Department_Edit
{
    protected System.Web.UI.WebControls.TextBox txtd_name;

    protected System.Web.UI.WebControls.TextBox txtd_note;

    protected System.Web.UI.WebControls.TextBox txtParent;

    protected System.Web.UI.WebControls.Button btnSubmit;
}
