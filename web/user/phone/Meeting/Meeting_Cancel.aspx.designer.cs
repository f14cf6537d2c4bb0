public partial class phone_Meeting_Meeting_Cancel
{
    protected System.Web.UI.WebControls.Literal litIcon;

    protected System.Web.UI.WebControls.Literal litContent;
}
