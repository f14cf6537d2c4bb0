/*
 * Edits four numbered settings. On first load it copies keys 1 to 4 from the config business layer
 * into text boxes. On submit it sends the box contents back under the same keys in one
 * UpdateConfig call and reports success or failure. Other pages in this code read these keys as
 * the start hour, the end hour, the maximum meeting hours and the slot interval in minutes.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admin_SOLLAZO_Config : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        EB_BLL.SOLLAZO_SystemAdmin_BLL.NotLoginBack();
        // Filling the boxes only on first load keeps the stored values from overwriting the
        // admin's edits when the submit postback reloads the page.
        if (!IsPostBack)
        {
            EB_BLL.SOLLAZO_Config_BLL bll = new EB_BLL.SOLLAZO_Config_BLL();
            Dictionary<int, string> dic = bll.GetModelList(1, 2, 3, 4);
            txtydStart.Text = dic[1].ToString();
            txtydEnd.Text = dic[2].ToString();
            txtMaxBDate.Text = dic[3].ToString();
            txtInterval.Text = dic[4].ToString();
        }
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // The text is passed on as typed, with no number check; the other pages later read these
        // values with Convert.ToInt32.
        string ydStart = txtydStart.Text;
        string ydEnd = txtydEnd.Text;
        string MaxBDate = txtMaxBDate.Text;
        string txtInterval_ = txtInterval.Text;

        EB_BLL.SOLLAZO_Config_BLL bll = new EB_BLL.SOLLAZO_Config_BLL();
        Dictionary<int, string> keyValues = new Dictionary<int, string>();
        keyValues.Add(1, ydStart);
        keyValues.Add(2, ydEnd);
        keyValues.Add(3, MaxBDate);
        keyValues.Add(4, txtInterval_);
        // UpdateConfig receives all four pairs in one call, and its single true or false result
        // picks the message.
        if (bll.UpdateConfig(keyValues))
        {
            EvmeTix.MessageBox.Show(this, "已成功设置！");
        }
        else
        {
            EvmeTix.MessageBox.Show(this, "设置失败！");
        }
    }
}
