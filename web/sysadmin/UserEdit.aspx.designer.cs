public partial class sysadmin_UserEdit
{
    protected sysadmin_NewHeader NewHeader;
    protected System.Web.UI.WebControls.TextBox txtu_name;
    protected System.Web.UI.WebControls.RequiredFieldValidator rfvu_name;
    protected System.Web.UI.WebControls.TextBox txtu_phone;
    protected System.Web.UI.WebControls.RequiredFieldValidator rfvu_phone;
    protected System.Web.UI.WebControls.DropDownList chku_sex;
    protected System.Web.UI.WebControls.CheckBox chku_islogin;
    protected System.Web.UI.WebControls.TextBox txtu_note;
    protected System.Web.UI.WebControls.Button btnSubmit;
    protected System.Web.UI.HtmlControls.HtmlForm from1;
    protected sadmin_NewFooter NewFooter;
}
