public partial class admin_Employee_Employee
{
    protected System.Web.UI.WebControls.Repeater rptData;

    protected System.Web.UI.WebControls.Literal litPage;
}
