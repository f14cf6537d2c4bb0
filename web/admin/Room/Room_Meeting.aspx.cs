/*
 * Prepares public values for a room's meeting page: the room id from the query string, a default
 * date, and start and end times built from config keys 1 and 2. These are read only on first load.
 * A missing id writes an invalid-parameter message and ends the response.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EB_BLL;
using TorleNo;
using EvmeTix;
using EldaTor;

public partial class admin_Room_Room_Meeting : System.Web.UI.Page
{
    #region 私有成员

    public string DefaultRoom = string.Empty;
    /// <summary>
    /// Stays at the current time when ddate is absent, because of the early return below.
    /// </summary>
    public DateTime DefaultDate = DateTime.Now;
    public string startTime = string.Empty;
    public string endTime = string.Empty;

    #endregion

    #region 成员

    protected void Page_Load(object sender, EventArgs e)
    {
        SOLLAZO_SystemAdmin_BLL.NotLoginBack();
        if (!IsPostBack)
        {
            if (!string.IsNullOrEmpty(Request["id"]))
            {
                DefaultRoom = Request["id"];

                SOLLAZO_Config_BLL conf_bll = new SOLLAZO_Config_BLL();

                //会议可以开始和结束的时间区间
                Dictionary<int, string> dicConf = conf_bll.GetModelList(new int[] { 1, 2 });
                // Keys 1 and 2 must be present and numeric, or the dictionary lookup or
                // Convert.ToInt32 throws.
                int timeBegin = Convert.ToInt32(dicConf[1]);
                int timeEnd = Convert.ToInt32(dicConf[2]);

                // Whole hours with no padding, e.g. 8 gives "8:00" and 18 gives "18:00".
                startTime = string.Format("{0}:00", timeBegin);
                endTime = string.Format("{0}:00", timeEnd);

                if (string.IsNullOrEmpty(Request["ddate"]))
                {
                    return;
                }
                // A ddate that fails to parse leaves DefaultDate as DateTime.MinValue, since
                // TryParse writes that on failure.
                DateTime.TryParse(Request["ddate"], out DefaultDate);
            }
            else
            {
                Response.Write("无效参数");
                Response.End();
            }
        }
    }

    #endregion
}
