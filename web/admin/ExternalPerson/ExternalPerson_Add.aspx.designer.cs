public partial class admin_ExternalPerson_ExternalPerson_Add
{
    protected System.Web.UI.WebControls.DropDownList ddldep_did;

    protected System.Web.UI.WebControls.TextBox txtdep_name;

    protected System.Web.UI.WebControls.TextBox txtdep_phone;

    protected System.Web.UI.WebControls.TextBox txtdep_email;

    protected System.Web.UI.WebControls.TextBox txtdep_company;

    protected System.Web.UI.WebControls.TextBox txtdep_job;

    protected System.Web.UI.WebControls.Button btnSubmit;
}
