/*
 * Lets a logged-in admin book a piece of equipment for one or more time ranges, optionally tied to
 * a project. A first load with a pid in the request returns that project's content as JSON and
 * ends the response; a first load without one fills the equipment and project dropdowns. On
 * submit, every range is checked against existing bookings and against the other submitted ranges
 * before any record is saved, and the user is then redirected.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EB_BLL;
using EvmeTix;
using EldaTor;
using Jayrock.Json.Conversion;
using Jayrock.Json;

public partial class sysadmin_EquipmentUseCreate : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        //验证是否登录管理员，如果没登陆，直接跳回登录界面
        SOLLAZO_SystemAdmin_BLL.NotLoginBack();
        if (!IsPostBack) {
            SOLLAZO_Project_BLL pro = new SOLLAZO_Project_BLL();
            // With a pid present the page serves as a lookup, returning {"data": p_content};
            // Response.End stops processing, so the dropdowns below are not filled.
            if (!string.IsNullOrEmpty(Request["pid"])) {
                string pid = Request["pid"];
                SOLLAZO_Project_Model model = pro.GetModel(new Guid(pid));
                JsonObject obj = new JsonObject();
                obj.Accumulate("data", model.p_content);
                Response.Write(obj);
                Response.End();
            }

            SOLLAZO_Equipment_BLL pp = new SOLLAZO_Equipment_BLL();
            DataTable ddInfo = pp.GetOption();
            StaticOper.FillDwList(ddInfo, ddleu_eid, true);
            DataTable picDataTable = pro.GetOptions();
            this.ddl_pid.Items.Clear();
            this.ddl_pid.DataTextField = "p_name";
            this.ddl_pid.DataValueField = "p_id";
            this.ddl_pid.DataSource = picDataTable;
            this.ddl_pid.DataBind();
            // The blank item is added after binding and selected so that no project is the
            // default; on submit an empty value leaves eu_pid unset.
            this.ddl_pid.Items.Add(new ListItem("", ""));
            this.ddl_pid.SelectedValue = "";
        }
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // Both values must be GUID strings, or the Guid constructor throws.
        Guid cu = new Guid(hfCurrentUser.Value);
        Guid eid = new Guid(ddleu_eid.Text);
        SOLLAZO_EquipmentUse_BLL cost = new SOLLAZO_EquipmentUse_BLL();
        SOLLAZO_EquipmentUse_Model model = new SOLLAZO_EquipmentUse_Model();
        model.eu_id = Guid.NewGuid();
        model.eu_eid = eid;
        model.eu_uid = cu;
        model.eu_cdate = DateTime.Now;
        model.eu_edate = DateTime.Now;
        if (!string.IsNullOrEmpty(ddl_pid.SelectedValue)) {
            model.eu_pid = new Guid(ddl_pid.SelectedValue);
        }
        // Only the number of comma-separated items in "bu" is used; "a,b" means two ranges, read
        // from st0/et0 and st1/et1.
        string tb = Request["bu"];
        string[] tbs = tb.Split(',');
        for (int i = 0; i < tbs.Length; i++) {
             string start = Request["st" + i];
             string end = Request["et" + i];
             // A non-empty message means a clash with stored bookings; the first clash aborts the
             // whole submission and nothing is saved.
             string msg = cost.isOverlap(eid, DateTime.Parse(start), DateTime.Parse(end));
             if (!string.IsNullOrEmpty(msg)) {
                EvmeTix.MessageBox.Show(this, msg);
                return;
             }
             for (int j = 0; j < i; j++) {
                // Ranges that only touch do not count as overlapping: for 9–10 and 10–11, 10 < 10
                // is false.
                if (DateTime.Parse(start) < DateTime.Parse(Request["et" + j]) && DateTime.Parse(Request["st" + j]) < DateTime.Parse(end)) {
                   EvmeTix.MessageBox.Show(this, "提交的时间段之间存在重叠");
                   return;
                }
             }
        }
        for (int i = 0; i < tbs.Length; i++) {
            string start = Request["st" +i];
            string end = Request["et" +i];
            // The same model is reused for each insert, so each row gets a fresh eu_id but shares
            // all other fields except start and end.
            model.eu_id = Guid.NewGuid();
            model.eu_start = DateTime.Parse(start);
            model.eu_end = DateTime.Parse(end);
            cost.Add(model);
        }

        Response.Redirect("EquipmentUseCreateCompelete.aspx", true);
    }
}
