public partial class admin_ExternalPerson_ExternalPerson
{
    protected System.Web.UI.WebControls.Repeater rptList;

    protected System.Web.UI.WebControls.Repeater rptData;

    protected System.Web.UI.WebControls.Literal litPage;
}
