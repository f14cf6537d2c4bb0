public partial class sadmin_Booking_ProjectEdit
{
    protected System.Web.UI.WebControls.TextBox txte_name;

    protected System.Web.UI.WebControls.TextBox txte_note;

    protected System.Web.UI.WebControls.Button btnSubmit;
}
