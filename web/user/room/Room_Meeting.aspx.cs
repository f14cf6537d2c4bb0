/*
 * Prepares the booking view for one room. After the login check, plain users are redirected and
 * department managers may only open rooms in departments they manage. On the first request with a
 * valid room it fills public fields: the room, its id as DefaultRoom, the day's start and end
 * times read from config entries 1 and 2, and an optional date from the ddate query value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EldaTor;
using EB_BLL;

public partial class user_room_Room_Meeting : System.Web.UI.Page
{
    public SOLLAZO_Room_Model rModel;
    public string DefaultRoom = string.Empty;
    /// <summary>
    /// Stays the current time unless a ddate value is given.
    /// </summary>
    public DateTime DefaultDate = DateTime.Now;

    public string startTime = string.Empty;
    public string endTime = string.Empty;

    private SOLLAZO_Employee_Model LoginModel;
    private List<Guid> userDepartList;

    protected void Page_Load(object sender, EventArgs e)
    {
        LoginModel = SOLLAZO_Employee_BLL.NotLoginBack();

        if (LoginModel.ee_role == (int)UserRole.User)
        {
            Response.Redirect("/user/NotPower.aspx", true);
            Response.End();
        }
        else if (LoginModel.ee_role == (int)UserRole.DepartmentManager)
        {
            SOLLAZO_Employee_Department_BLL deptBLL = new SOLLAZO_Employee_Department_BLL();
            userDepartList = deptBLL.GetDepartmentOfUserManager(SOLLAZO_Employee_BLL.GetLoginKey());
        }
        if (!IsPostBack)
        {
            if (!string.IsNullOrEmpty(Request["id"]))
            {
                SOLLAZO_Room_BLL bll = new SOLLAZO_Room_BLL();
                rModel = bll.GetModel(new Guid(Request["id"].ToString()));
                if (rModel == null)
                {
                    Response.Write("会议室已不存在");
                    Response.End();
                }
                else if (LoginModel.ee_role == (int)UserRole.DepartmentManager && !userDepartList.Contains(rModel.r_did))
                {
                    Response.Redirect("/user/NotPower.aspx", true);
                    Response.End();
                }
                else
                {
                    this.DefaultRoom = rModel.r_id.ToString();
                    SOLLAZO_Config_BLL cfgBLL = new SOLLAZO_Config_BLL();
                    var cfgModelList = cfgBLL.GetModelList(new int[] { 1, 2 });
                    // The list is indexed by the same keys 1 and 2 that were requested, and each
                    // value is read as a whole hour: 8 and 18 give 8:00 and 18:00.
                    int startHour = Convert.ToInt32(cfgModelList[1]);
                    int endHour = Convert.ToInt32(cfgModelList[2]);
                   
                    this.startTime = string.Format("{0}:00", startHour);
                    this.endTime = string.Format("{0}:00", endHour);
                    if (!string.IsNullOrEmpty(base.Request["ddate"]))
                    {  
                        // TryParse overwrites DefaultDate even when it fails, leaving
                        // DateTime.MinValue for an unreadable date.
                        DateTime.TryParse(Request["ddate"], out DefaultDate);
                    }
                }
            }
            else
            {
                Response.Write("无效参数");
                Response.End();
            }
        }
    }
}
