#pragma warning disable 1591

public class user_MyHeader : System.Web.UI.UserControl {
    
    
    /// <summary>
    /// litUser control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Literal litUser;
    
    /// <summary>
    /// Profile property.
    /// </summary>
    /// <remarks>
    /// Auto-generated property.
    /// </remarks>
    protected new System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    /// ApplicationInstance property.
    /// </summary>
    /// <remarks>
    /// Auto-generated property.
    /// </remarks>
    protected global::System.Web.HttpApplication ApplicationInstance {
        get {
            return ((global::System.Web.HttpApplication)(this.Context.ApplicationInstance));
        }
    }
    
    protected void Page_Load(object sender, System.EventArgs e) {
        // The value is URL-decoded first and HTML-encoded last, so an escape such as %3C becomes
        // '<' and is then shown by the Literal as text instead of being read as markup.
        litUser.Text = System.Web.HttpContext.Current.Server.HtmlEncode(System.Web.HttpContext.Current.Server.UrlDecode(EvmeTix.CookieEncrypt.GetCookie("UName").Value));
    }
}
