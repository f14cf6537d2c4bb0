/*
 * Looks up users by the request's search value and lists them in the repeater, redirecting to the
 * details page when exactly one matches.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using EB_BLL;

public class sadmin_User_UserQuery : System.Web.UI.Page
{
    protected sysadmin_NewHeader NewHeader1;
    protected Literal litCount;
    protected Repeater rptData;
    protected sadmin_NewFooter NewFooter;

    protected void Page_Load(object sender, EventArgs e)
    {
        SOLLAZO_SystemAdmin_BLL.NotLoginBack();
        // Without a search value nothing is bound.
        if (!string.IsNullOrEmpty(Request["search"]))
        {
            string search = Request["search"].ToString();
            SOLLAZO_User_BLL bll = new SOLLAZO_User_BLL();
            DataTable table = bll.GetQuery(search);
            if (table.Rows.Count == 1)
            {
                // Passing true ends the response here, so the binding below runs only for zero or
                // several rows.
                Response.Redirect(string.Format("UserDetails.aspx?id={0}", table.Rows[0]["u_id"]), true);
            }
            rptData.DataSource = table;
            rptData.DataBind();
        }
    }
}
