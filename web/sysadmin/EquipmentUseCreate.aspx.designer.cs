public partial class sysadmin_EquipmentUseCreate
{
    protected System.Web.UI.WebControls.DropDownList ddleu_eid;

    protected System.Web.UI.WebControls.DropDownList ddl_pid;

    protected System.Web.UI.WebControls.HiddenField hfCurrentUser;

    protected System.Web.UI.WebControls.Button btnSubmit;
}
