namespace Galsalor
{
    public partial class Register
    {
        protected System.Web.UI.WebControls.TextBox TxtCustName;

        protected System.Web.UI.WebControls.TextBox TxtContacts;

        protected System.Web.UI.WebControls.TextBox TxtQQ;

        protected System.Web.UI.WebControls.TextBox TxtTelePhone;

        protected System.Web.UI.WebControls.TextBox TxtEmail;

        protected System.Web.UI.WebControls.TextBox txtt_user;

        protected System.Web.UI.WebControls.TextBox txtt_pass;

        protected System.Web.UI.WebControls.TextBox txtNewQuestion;

        protected System.Web.UI.WebControls.TextBox txtNewAnswer;
    }
}
