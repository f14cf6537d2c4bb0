public partial class admin_Company_Company
{
    protected System.Web.UI.WebControls.Repeater rptData;

    protected System.Web.UI.WebControls.Literal litPage;
}
