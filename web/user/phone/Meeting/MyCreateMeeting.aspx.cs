/*
 * Lists, one page at a time, the meetings the logged-in user created, taking page number and page
 * size from the page and rows query values (defaults 1 and 50). The repeater is hidden when there
 * are no records, and a page navigator is written into litPage.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using EvmeTix;
using EB_BLL;

public partial class user_phone_Meeting_MyCreateMeeting : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        SOLLAZO_Employee_BLL.NotPhoneLoginBack();
        if (!IsPostBack)
        {
            int pageIndex = 1;
            int pageSize = 50;
            if (Request["page"] != null)
                int.TryParse(Request["page"], out pageIndex);

            if (Request["rows"]!=null)
                int.TryParse(Request["rows"], out pageSize);

            // Converts the page number to a 1-based row range: page 3 with 50 rows gives start row
            // 101 and end row 150.
            var page = pageIndex == 1 ? 1 : (pageIndex - 1) * pageSize + 1;
            var end = page == 1 ? pageSize : page + pageSize - 1;

            SOLLAZO_Meeting_BLL mBLL = new SOLLAZO_Meeting_BLL();
            int recordCount = 0;
            DataTable dt = mBLL.GetUserCreateMeeting(SOLLAZO_Employee_BLL.GetLoginKey(), page, end, out recordCount);
            this.rptData.DataSource = dt;
            this.rptData.DataBind();
            this.rptData.Visible = recordCount != 0;
            StaticOper.markPageNav(this.Page, this.litPage, recordCount, pageIndex, pageSize, 0, 0, false);
        }
    }
}
