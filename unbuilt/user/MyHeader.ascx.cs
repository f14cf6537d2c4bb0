/*
 * Calls SOLLAZO_Employee_BLL.NotLoginBack, loads the employee for the current login key, and shows
 * litContent only when that employee's ee_role is not zero.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EB_BLL;
using EldaTor;

public partial class user_MyHeader : System.Web.UI.UserControl
{
    protected void Page_Load(object sender, EventArgs e)
    {
        SOLLAZO_Employee_BLL.NotLoginBack();
        SOLLAZO_Employee_BLL bll = new SOLLAZO_Employee_BLL();
        SOLLAZO_Employee_Model model = bll.GetModel(SOLLAZO_Employee_BLL.GetLoginKey());
        if (model.ee_role != 0)
        {
            litContent.Visible = true;
        }
        else
        {
            litContent.Visible = false;
        }
    }
}
