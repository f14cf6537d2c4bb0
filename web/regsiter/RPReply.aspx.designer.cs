public partial class regsiter_RPReply
{
    protected System.Web.UI.WebControls.Literal litOldQuestion;

    protected System.Web.UI.WebControls.TextBox txtOldAnswer;

    protected System.Web.UI.WebControls.TextBox txtt_user;

    protected System.Web.UI.WebControls.TextBox txtt_pass;
}
