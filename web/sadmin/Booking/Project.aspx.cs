/*
 * Serves an admin page that lists project rows one page at a time or, when a delete id arrives,
 * deletes one row and answers with JSON instead. Page_Load handles the delete first. Delete ends
 * the response, so a delete request returns only its JSON and the listing is never built.
 * Otherwise GetPageInfo reads the paging values and a name filter from the request and turns them
 * into an inclusive row range. It then binds the fetched rows to the repeater and writes page
 * navigation into the literal.
 */
using Jayrock;
using Jayrock.Json;
using System.Data;
using StaticOper = EvmeTix.StaticOper;
using System.Runtime.CompilerServices;

[global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute]
public class sadmin_Project : global::System.Web.UI.Page, global::System.Web.SessionState.IRequiresSessionState {
    protected global::sysadmin_NewHeader NewHeader;
    protected global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected global::System.Web.HttpApplication ApplicationInstance {
        get {
            return this.Context.ApplicationInstance;
        }
    }

    protected global::System.Web.UI.WebControls.Repeater rptData;

    protected global::System.Web.UI.WebControls.Literal litPage;

    protected global::sadmin_NewFooter NewFooter;

    protected void Page_Load(object sender, global::System.EventArgs e) {
        global::EB_BLL.SOLLAZO_SystemAdmin_BLL.NotLoginBack();
        string deleteId = Request["did"];
        if (deleteId != null && deleteId != string.Empty) {
            Delete(deleteId);
        }
        GetPageInfo();
    }

    /// <summary>
    /// Writes a JSON object with state 1 on success or -1 on failure, with a message in data. A did
    /// that is not a valid Guid throws inside the try and lands in the catch branch.
    /// </summary>
    private void Delete(string did) {
        EvmeTix.StaticOper.NotLocalRefererBack(this);
        global::EB_BLL.SOLLAZO_Project_BLL projectBll = new global::EB_BLL.SOLLAZO_Project_BLL();
        JsonObject result = new JsonObject();
        try {
            bool deleted = projectBll.Delete(new global::System.Guid(did));
            if (deleted) {
                result.Accumulate("state", 1);
                result.Accumulate("data", "已成功删除该项！");
            } else {
                result.Accumulate("state", -1);
                result.Accumulate("data", "失败！删除操作失败，该项可能已被删除，请刷新！");
            }
        } catch (global::System.Exception) {
            result.Accumulate("state", -1);
            result.Accumulate("data", "删除失败！是否已存在关联信息");
        }
        Response.Write(result);
        Response.End();
    }

    private void GetPageInfo() {
        int pageIndex = 1;
        int pageSize = 14;
        string pageText = Request["page"];
        if (pageText != null) {
            // If the value does not parse, TryParse writes 0 rather than keeping the default of 1.
            // The same holds for rows below.
            int.TryParse(pageText, out pageIndex);
        }
        string rowsText = Request["rows"];
        if (rowsText != null) {
            int.TryParse(rowsText, out pageSize);
        }

        global::EB_BLL.SOLLAZO_Equipment_BLL equipmentBll = new global::EB_BLL.SOLLAZO_Equipment_BLL();

        global::TorleNo.SqlWhere where = new global::TorleNo.SqlWhere();
        string nameFilter = Request["name"];
        // An empty or missing name adds no condition, so every row is eligible.
        if (!string.IsNullOrEmpty(nameFilter)) {
            where.Add("p_name", nameFilter, global::TorleNo.OperType.Contains);
        }

        global::TorleNo.SqlOrder order = new global::TorleNo.SqlOrder();
        order.Add("p_index", true);

        // Rows are counted from 1 and the range is inclusive. Page 3 with 14 rows gives startRow
        // 29 and endRow 42. Page 1 gives rows 1 to 14, which matches the general formula.
        int totalCount = 0;
        int startRow;
        if (pageIndex == 1) {
            startRow = 1;
        } else {
            startRow = (pageIndex - 1) * pageSize + 1;
        }
        int endRow;
        if (startRow == 1) {
            endRow = pageSize;
        } else {
            endRow = startRow + pageSize - 1;
        }

        // totalCount comes back through the out parameter and drives the navigation below. The
        // filter's parameters are passed separately from its where text.
        DataTable table = equipmentBll.Pageing("*", global::EB_DAL.SOLLAZO_Project_DAL.TableName, where.ToWhere(), order.ToOrder(), where.ToParameter(), startRow, endRow, out totalCount);
        rptData.DataSource = table;
        rptData.DataBind();
        StaticOper.markPageNav(this.Page, litPage, totalCount, pageIndex, pageSize, 4, 5);
    }
}
