/*
 * Footer user control that sets a fixed credit link into a literal on first load and gives typed
 * access to the current profile and application.
 */
using System;
using System.Web;

public class MyFooter : System.Web.UI.UserControl
{
    protected System.Web.UI.WebControls.Literal litFooter;
    protected System.Web.UI.WebControls.Literal litCompany;

    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            // The direct cast throws if the context's profile is not a DefaultProfile.
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    protected HttpApplication ApplicationInstance
    {
        get
        {
            return (this.Context.ApplicationInstance);
        }
    }


    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            litCompany.Text = "<a href='http://www.webvendor.example/'  target='_blank'>星河网络提供技术支持</a>";
        }
    }

}
