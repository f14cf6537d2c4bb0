public partial class sadmin_Equipment_Equipment_UseSearch
{
    protected System.Web.UI.WebControls.TextBox txt_start;

    protected System.Web.UI.WebControls.TextBox txt_end;

    protected System.Web.UI.WebControls.DropDownList ddlproject;

    protected System.Web.UI.WebControls.DropDownList ddluser;

    protected System.Web.UI.WebControls.DropDownList ddlgroup;

    protected System.Web.UI.WebControls.Button Btn;

    protected System.Web.UI.WebControls.Literal LitTitle;

    protected System.Web.UI.WebControls.Repeater rptData;
}
