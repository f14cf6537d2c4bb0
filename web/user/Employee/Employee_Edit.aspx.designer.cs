public partial class user_Employee_Employee_Edit
{
    protected System.Web.UI.WebControls.TextBox txtee_name;

    protected System.Web.UI.WebControls.TextBox txtee_phone;

    protected System.Web.UI.WebControls.TextBox txtee_user;

    protected System.Web.UI.WebControls.TextBox txtee_pass;

    protected System.Web.UI.WebControls.TextBox txtjob;

    protected System.Web.UI.WebControls.TextBox txtEmail;
}
