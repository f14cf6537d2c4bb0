public partial class user_room_Room_Details
{
    protected System.Web.UI.WebControls.Label txtr_name;

    protected System.Web.UI.WebControls.Label txtr_size;

    protected System.Web.UI.WebControls.Label txtr_maxNumber;

    protected System.Web.UI.WebControls.Label txtr_position;

    protected System.Web.UI.WebControls.Label txtr_note;

    protected System.Web.UI.WebControls.Image imgr_photo;

    protected System.Web.UI.WebControls.Label labdisable;

    protected System.Web.UI.WebControls.Label labbespeak;

    protected System.Web.UI.WebControls.Repeater rptEquipment;
}
