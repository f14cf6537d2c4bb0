public partial class user_AnswerComplete
{
    protected System.Web.UI.WebControls.Literal litCorrect;

    protected System.Web.UI.WebControls.Literal litError;
}
