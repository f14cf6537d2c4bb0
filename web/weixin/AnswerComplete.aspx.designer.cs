public partial class weixin_AnswerComplete
{
    protected weixin_MyHeader MyHeader;

    protected global::System.Web.UI.WebControls.Literal litCorrect;

    protected global::System.Web.UI.WebControls.Literal litError;
}
