public partial class user_CreateBooking
{
    protected user_MyHeader MyHeader1;
    protected System.Web.UI.WebControls.Label txtEName;
    protected System.Web.UI.WebControls.DropDownList txtb_stype;
    protected System.Web.UI.WebControls.RequiredFieldValidator rfvb_stype;
    protected System.Web.UI.WebControls.RegularExpressionValidator revb_stype;
    protected System.Web.UI.WebControls.TextBox txtb_start;
    protected System.Web.UI.WebControls.TextBox txtb_end;
    protected System.Web.UI.WebControls.TextBox txtb_btime;
    protected System.Web.UI.WebControls.RequiredFieldValidator rfvb_btime;
    protected System.Web.UI.WebControls.RegularExpressionValidator revb_btime;
    protected System.Web.UI.WebControls.TextBox txtb_note;
    protected System.Web.UI.WebControls.Button btnSubmit;
    protected System.Web.UI.HtmlControls.HtmlForm from1;
}
