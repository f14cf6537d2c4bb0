public partial class sysadmin_UpdatePass
{
    protected sysadmin_NewHeader NewHeader;
    protected System.Web.UI.WebControls.TextBox txtoldUser;
    protected System.Web.UI.WebControls.RequiredFieldValidator rfvQuestion;
    protected System.Web.UI.WebControls.TextBox txtoldPass;
    protected System.Web.UI.WebControls.RequiredFieldValidator rfvtxtAnswer;
    protected System.Web.UI.WebControls.TextBox txtt_user;
    protected System.Web.UI.WebControls.RequiredFieldValidator rfvt_user;
    protected System.Web.UI.WebControls.RegularExpressionValidator revtxtu_user;
    protected System.Web.UI.WebControls.TextBox txtt_pass;
    protected System.Web.UI.WebControls.RequiredFieldValidator rfvt_pass;
    protected System.Web.UI.WebControls.TextBox txtt_pass2;
    protected System.Web.UI.WebControls.CompareValidator cbpass;
    protected System.Web.UI.WebControls.Button btnSubmit;
    protected System.Web.UI.HtmlControls.HtmlForm from1;
    protected sadmin_NewFooter NewFooter;
}
