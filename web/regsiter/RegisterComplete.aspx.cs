/*
 * On page load, shows the first '|'-separated part of the string from GetMAC and the message that
 * CheckState writes out, each in its own literal.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using regsiter;

public partial class regsiter_RegisterComplete : System.Web.UI.Page
{
    ClientFunction sf = new ClientFunction();

    RegisterClient registerclient = new RegisterClient("A002");

    protected void Page_Load(object sender, EventArgs e)
    {
        string Msg = string.Empty;
        
        string MAC = sf.GetMAC();
        string[] MACS= MAC.Split('|');

        registerclient.CheckState(out Msg);
        // Split always returns at least one element, so index 0 exists; with no '|', the whole
        // string is shown.
        LitMAC.Text = MACS[0];

        LitMsg.Text = Msg;
    }
}
