/*
 * Login page. On first load it calls SOLLAZO_Employee_BLL.Exit when an "e" query value is present.
 * It then records the folder URL of the current request as the DomainName app setting in
 * web.config, which Global.Application_End reads later. The submit button passes the user name and
 * password to SOLLAZO_Employee_BLL.Login and redirects only when that call returns an empty
 * string.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using EB_BLL;
using EldaTor;
using System.Web.Configuration;

public partial class _Default : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (!string.IsNullOrEmpty(Request["e"]))
                SOLLAZO_Employee_BLL.Exit();

            WriteConfig();
        }
    }

    public void WriteConfig()
    {
        string url = Request.Url.AbsoluteUri;
        int index = url.LastIndexOf('/') + 1;
        string urlpath = url.Substring(0, index);

        string value = ConfigurationManager.AppSettings["DomainName"];
        // web.config is written only when DomainName is missing or empty, so after the first write
        // later loads leave the file alone.
        if (string.IsNullOrEmpty(value))
        {
            Configuration config = WebConfigurationManager.OpenWebConfiguration(HttpContext.Current.Request.ApplicationPath);
            AppSettingsSection appSection = (AppSettingsSection)config.GetSection("appSettings");
            if (appSection.Settings["DomainName"] == null)
            {
                appSection.Settings.Add("DomainName", urlpath);
                config.Save();
            }
            else
            {
                // An existing but empty key is removed before it is added again, so the setting
                // ends up with a single entry holding the new path.
                appSection.Settings.Remove("DomainName");
                appSection.Settings.Add("DomainName", urlpath);
                config.Save();
            }
        }
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        string name = txtUser.Text;
        string pass = txtPass.Text;
        LoginUser(name, pass);
    }
    private void LoginUser(string user, string pass)
    {

        SOLLAZO_Employee_BLL bll = new SOLLAZO_Employee_BLL();
        string state = bll.Login(user, pass);
        // Login returns an empty string on success; any other string is the message shown to the
        // user. Passing true to Redirect ends the current response.
        if (state == string.Empty)
            Response.Redirect("/user/Home.aspx", true);
        else
            EvmeTix.MessageBox.Show(this, state);
    }
}
