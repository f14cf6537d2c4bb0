public partial class admin_Room_Room_Edit
{
    protected System.Web.UI.WebControls.TextBox txtr_name;

    protected System.Web.UI.WebControls.TextBox txtr_size;

    protected System.Web.UI.WebControls.TextBox txtr_maxNumber;

    protected System.Web.UI.WebControls.TextBox txtr_position;

    protected System.Web.UI.WebControls.TextBox txtr_note;

    protected System.Web.UI.WebControls.Image imgr_photo;

    protected System.Web.UI.WebControls.FileUpload txtr_photo;

    protected System.Web.UI.WebControls.TextBox txtdepart;

    protected System.Web.UI.WebControls.RadioButton rbZhuanyuan;

    protected System.Web.UI.WebControls.RadioButton rbAll;

    protected System.Web.UI.WebControls.CheckBox cbDisable;

    protected System.Web.UI.WebControls.CheckBoxList cblEquipment;

    protected System.Web.UI.WebControls.Button btnSubmit;
}
