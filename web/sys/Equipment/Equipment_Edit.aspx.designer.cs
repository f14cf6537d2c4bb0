public partial class sys_Equipment_Equipment_Edit
{
    protected System.Web.UI.WebControls.TextBox txte_name;

    protected System.Web.UI.WebControls.TextBox txte_note;

    protected System.Web.UI.WebControls.Button btnSubmit;
}
