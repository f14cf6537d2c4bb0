public partial class user_Meeting_Meeting_MyList
{
    protected System.Web.UI.WebControls.Repeater rptData;

    protected System.Web.UI.WebControls.Literal litPage;
}
