public partial class user_Meeting_Meeting_Cancel
{
    protected System.Web.UI.WebControls.Literal litTitle;

    protected System.Web.UI.WebControls.Literal litContent;
}
