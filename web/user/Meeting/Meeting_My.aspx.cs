/*
 * Supplies the page markup with the configured day window. On first load it reads settings 1 and 2
 * as whole hours and formats them as "H:00", so 8 becomes "8:00". On postbacks the two public
 * fields keep their empty defaults, because they are set up again on every request.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class user_Meeting_Meeting_My : System.Web.UI.Page
{
    public string startTime = string.Empty;   //系统提供的开始时间
    public string endTime = string.Empty;     //系统提供的结束时间
    protected void Page_Load(object sender, EventArgs e)
    {
        EB_BLL.SOLLAZO_Employee_BLL.NotLoginBack();
        if (!IsPostBack)
        {
            EB_BLL.SOLLAZO_Config_BLL bllC = new EB_BLL.SOLLAZO_Config_BLL();
            Dictionary<int, string> dicC = bllC.GetModelList(1, 2);
            int startHour = Convert.ToInt32(dicC[1]);
            int endHour = Convert.ToInt32(dicC[2]);
            startTime = string.Format("{0}:00", startHour);
            endTime = string.Format("{0}:00", endHour);
        }
    }
}
