/*
 * Page code-behind whose only work is calling SOLLAZO_User_BLL.NotLoginBack on load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EB_BLL;

public partial class user_DeleteComplete : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // No IsPostBack check, so this runs on postbacks too.
        SOLLAZO_User_BLL.NotLoginBack();
    }
}
