public partial class admin_Employee_Employee_Edit
{
    protected System.Web.UI.WebControls.TextBox txtee_name;

    protected System.Web.UI.WebControls.TextBox txtee_phone;

    protected System.Web.UI.WebControls.TextBox txtee_user;

    protected System.Web.UI.WebControls.TextBox txtee_pass;

    protected System.Web.UI.WebControls.TextBox txtee_note;

    protected System.Web.UI.WebControls.TextBox txtjob;

    protected System.Web.UI.WebControls.TextBox txtEmail;

    protected System.Web.UI.WebControls.CheckBox cbZhuanyuan;

    protected System.Web.UI.WebControls.CheckBox cbLogin;

    protected System.Web.UI.WebControls.RadioButton rbManger;

    protected System.Web.UI.WebControls.RadioButton rbDepart;

    protected System.Web.UI.WebControls.RadioButton rbUser;

    protected System.Web.UI.WebControls.Button btnSubmit;
}
