public partial class sysadmin_UserDetails
{
    protected System.Web.UI.WebControls.Label labUser;

    protected System.Web.UI.WebControls.Label txtu_name;

    protected System.Web.UI.WebControls.Label txtu_phone;

    protected System.Web.UI.WebControls.Label chku_sex;

    protected System.Web.UI.WebControls.Label chku_islogin;

    protected System.Web.UI.WebControls.Label txtu_note;
}
