public partial class sysadmin_EquipmentUse
{
    protected System.Web.UI.WebControls.Repeater rptEquipment;

    protected System.Web.UI.WebControls.Repeater rptData;

    protected System.Web.UI.WebControls.Literal litPage;
}
