public partial class admin_Department_Department
{
    protected System.Web.UI.WebControls.Literal litTable;
}
