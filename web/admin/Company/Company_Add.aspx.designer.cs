public partial class admin_Company_Company_Add
{
    protected System.Web.UI.WebControls.TextBox txtcy_name;

    protected System.Web.UI.WebControls.TextBox txtcy_address;

    protected System.Web.UI.WebControls.TextBox txtcy_note;

    protected System.Web.UI.WebControls.Button btnSubmit;
}
