/*
 * Shows a summary of equipment use time with optional filters. On first load it fills the user and
 * project drop-downs from their BLL option tables. On button click it turns the date, project and
 * user inputs into a SqlWhere and passes its clause, parameters and a grouping column to the
 * equipment BLL. It then binds the result to the repeater and builds a heading from the chosen
 * filters.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TorleNo;
using EB_BLL;

public partial class sadmin_Equipment_Equipment_UseSearch : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        SOLLAZO_SystemAdmin_BLL.NotLoginBack();

        // The lists are bound only on the first request, so rebinding on postback doesn't reset
        // the user's selections to the empty entry.
        if (!IsPostBack)
        {
            SOLLAZO_User_BLL ub = new SOLLAZO_User_BLL();
            DataTable userdt = ub.GetOptions();
            ddluser.Items.Clear();
            ddluser.DataTextField = "u_name";
            ddluser.DataValueField = "u_id";
            ddluser.DataSource = userdt;
            ddluser.DataBind();
            // This entry has an empty value, and Btn_Click adds no condition for an empty
            // selection.
            ddluser.Items.Add(new ListItem("不限", ""));
            ddluser.SelectedValue = "";

            SOLLAZO_Project_BLL pb = new SOLLAZO_Project_BLL();
            DataTable dt = pb.GetOptions();
            ddlproject.Items.Clear();
            ddlproject.DataTextField = "p_name";
            ddlproject.DataValueField = "p_id";
            ddlproject.DataSource = dt;
            ddlproject.DataBind();
            ddlproject.Items.Add(new ListItem("不限", ""));
            ddlproject.SelectedValue = "";


        }
    }

    protected void Btn_Click(object sender, EventArgs e)
    {
        string start = txt_start.Text;
        string end = txt_end.Text;
        string project = ddlproject.SelectedValue;
        string user = ddluser.SelectedValue;
        string grou = ddlgroup.SelectedValue;

        // The value of ddlgroup indexes this array to pick the grouping column, and index 0 maps
        // to an empty string.
        string[] gs = { "", "e_name", "u_name", "p_name" };

        SqlWhere swhere = new SqlWhere();
        if (!string.IsNullOrEmpty(start))
        {
            swhere.Add("eu_start", start, OperType.GreaterThanAndEquals);
        }

        if (!string.IsNullOrEmpty(end))
        {
            // Adding 23:59 lets records from later in the end day pass the less-or-equal test, not
            // only those at midnight.
            swhere.Add("eu_end", end + " 23:59", OperType.LessThanAndEquals);
        }

        if (!string.IsNullOrEmpty(project))
        {
            swhere.Add("p_id", project, OperType.Equals);
        }

        if (!string.IsNullOrEmpty(user))
        {
            swhere.Add("u_id", user, OperType.Equals);
        }
        SOLLAZO_Equipment_BLL ebll = new SOLLAZO_Equipment_BLL();
        DataTable dt = ebll.GetEquipmenetUseTime(swhere.ToWhere(), swhere.ToParameter(), gs[int.Parse(grou)]);
        rptData.DataSource = dt;
        rptData.DataBind();
        string title = "";
        // If the dates, a project and a user are all set, the heading reads
        // start至end，project，user使用时长汇总.
        if (!string.IsNullOrEmpty(start) && !string.IsNullOrEmpty(end))
        {
            title = start + "至" + end;
        }
        if (!string.IsNullOrEmpty(project))
        {
            title += (string.IsNullOrEmpty(title) ? "" : "，") + ddlproject.SelectedItem.Text;
        }

        if (!string.IsNullOrEmpty(user))
        {
            title += (string.IsNullOrEmpty(title) ? "" : "，") + ddluser.SelectedItem.Text;
        }
        // The suffix is added only when some filter gave text, so with no filters the heading
        // stays empty.
        title += (string.IsNullOrEmpty(title) ? "" : "使用时长汇总");
        // Item text comes from data, so it is encoded before it goes into the literal.
        LitTitle.Text = HttpUtility.HtmlEncode(title);
    }
}
