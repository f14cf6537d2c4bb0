public partial class user_UpdatePass
{
    protected user_MyHeader MyHeader1;

    protected System.Web.UI.WebControls.TextBox txtu_user;

    protected System.Web.UI.WebControls.RequiredFieldValidator rfvu_user;

    protected System.Web.UI.WebControls.RegularExpressionValidator revtxtu_user;

    protected System.Web.UI.WebControls.TextBox txtu_pass;

    protected System.Web.UI.WebControls.RequiredFieldValidator rfvu_pass;

    protected System.Web.UI.WebControls.TextBox txtu_pass2;

    protected System.Web.UI.WebControls.CompareValidator cbpass;

    protected System.Web.UI.WebControls.Button btnSubmit;

    protected System.Web.UI.HtmlControls.HtmlForm from1;
}
