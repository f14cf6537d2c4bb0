/*
 * Page code-behind whose load handler is empty, so loading it runs no server-side logic.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using regsiter;
using EB_BLL;
using EldaTor;
using Microsoft.International.Converters.PinYinConverter;
using EvmeTix;

public partial class regsiter_RegisterComplete : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
