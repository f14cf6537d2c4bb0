/*
 * Mobile "My" page whose load handler is empty and runs no server-side logic.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EB_BLL;
using EvmeTix;
public partial class user_phone_My : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
