/*
 * Serves one page of the logged-in employee's meetings. Every load reads the paging and filter
 * values from the request and turns the page number into an inclusive row range. It then binds the
 * rows from EmployeeMeetingPageData to a repeater and writes page navigation into litPage.
 * bindRoom is public and builds the room options as text for the markup.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Jayrock.Json;
using System.Text;

public partial class user_Meeting_Meeting_MyList : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        EB_BLL.SOLLAZO_Employee_BLL.NotLoginBack();
        GetPageInfo();
    }

    //绑定会议室
    public string bindRoom()
    {
        EB_BLL.SOLLAZO_Room_BLL bll = new EB_BLL.SOLLAZO_Room_BLL();
        DataTable dt = bll.GetRoomOption();
        StringBuilder sb = new StringBuilder();
        // The room options are written into the StringBuilder, which is returned as a single
        // string.
        EvmeTix.StaticOper.FillSBDWList(dt, sb, true);
        return sb.ToString();
    }
    private void GetPageInfo()
    {
        int page = 1;
        int rows = 14;
        Guid paraRid = Guid.Empty;
        string paraMeetingName = string.Empty;
        DateTime paraStart = DateTime.MinValue;
        DateTime paraEnd = DateTime.MinValue;
        // When a value fails to parse, TryParse sets its variable to 0, Guid.Empty or
        // DateTime.MinValue instead of keeping the defaults above; a page of "x" becomes 0.
        if (!string.IsNullOrEmpty(Request["page"])) int.TryParse(Request["page"], out page);
        if (!string.IsNullOrEmpty(Request["rows"])) int.TryParse(Request["rows"], out rows);
        if (!string.IsNullOrEmpty(Request["room"])) Guid.TryParse(Request["room"], out paraRid);
        // The name filter is read from the parameter spelled weetingName.
        if (!string.IsNullOrEmpty(Request["weetingName"])) paraMeetingName = Request["weetingName"];
        if (!string.IsNullOrEmpty(Request["start"])) DateTime.TryParse(Request["start"], out paraStart);
        if (!string.IsNullOrEmpty(Request["end"])) DateTime.TryParse(Request["end"], out paraEnd);
        EB_BLL.SOLLAZO_Meeting_BLL bll = new EB_BLL.SOLLAZO_Meeting_BLL();
        JsonObject result = new JsonObject();
        int count = 0;
        // The range is 1-based and inclusive: page 3 with 14 rows gives start 29 and end 42, and
        // page 1 gives 1 to 14.
        int start = page == 1 ? 1 : (page - 1) * rows + 1;
        int end = start == 1 ? rows : start + rows - 1;
        Guid uId = EB_BLL.SOLLAZO_Employee_BLL.GetLoginKey();
        // count comes back through the out parameter and is passed to markPageNav together with
        // page and rows.
        DataTable dt = bll.EmployeeMeetingPageData(uId, paraRid, paraMeetingName, paraStart, paraEnd, start, end, out count);
        rptData.DataSource = dt;
        rptData.DataBind();
        EvmeTix.StaticOper.markPageNav(this.Page, litPage, count, page, rows, 4, 5);
    }
}
