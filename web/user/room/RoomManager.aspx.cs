/*
 * Lists meeting rooms one page at a time for managers and department managers, and sends plain
 * users to the NotPower page. Page_Load loads the login and, for department managers, the
 * departments they manage into userDepartList, then calls GetPageInfo. GetPageInfo turns the page,
 * rows, name and depart query values into a department filter and a row range, binds the rows
 * PageData returns to rptData and writes the pager into litPage. BuilderTree reads the same login
 * and department list, so it needs Page_Load to have run first.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using EldaTor;
using EvmeTix;
using EB_BLL;
using Jayrock.Json;

public partial class user_room_RoomManager : System.Web.UI.Page
{
    /// <summary>
    /// Logged-in employee returned by NotLoginBack; its ee_role decides every role branch on this
    /// page.
    /// </summary>
    private SOLLAZO_Employee_Model LoginModel;
    /// <summary>
    /// Departments the login manages; it is filled only for DepartmentManager and stays null for
    /// other roles, so only their branches read it.
    /// </summary>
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
            SOLLAZO_Employee_Department_BLL departBll = new SOLLAZO_Employee_Department_BLL();
            userDepartList = departBll.GetDepartmentOfUserManager(SOLLAZO_Employee_BLL.GetLoginKey());
        }
        GetPageInfo();
    }

    /// <summary>
    /// 生成部门数树
    /// </summary>
    /// <returns></returns>
    public string BuilderTree()
    {
        SOLLAZO_Department_BLL dbll = new SOLLAZO_Department_BLL();
        // Managers get the full department tree and department managers get one limited to
        // userDepartList; any other role is redirected and gets an empty string.
        UserRole userRole = (UserRole)LoginModel.ee_role;
        if (userRole == UserRole.Manager)
        {
            return dbll.BuilderTree(Request["depart"]);
        }
        else if (userRole == UserRole.DepartmentManager)
        {
            return dbll.BuilderUserTree(Request["depart"], SOLLAZO_Employee_BLL.GetLoginKey(), userDepartList);
        }
        else
        {
            Response.Redirect("/user/NotPower.aspx", true);
            Response.End();
            return string.Empty;
        }
    }

    private void GetPageInfo()
    {
        #region 分页相关
        int pageCurrentIndex = 1;
        int pagesize = 24;
        if (Request["page"] != null)
            int.TryParse(Request["page"], out pageCurrentIndex);
        if (Request["rows"] != null)
            int.TryParse(Request["rows"], out pagesize);
        #endregion
        string name = string.Empty;
        if (Request["name"] != null)
            name = Request["name"].ToString();

        Guid[] depart = null;
        bool isParent = false;
        if (LoginModel.ee_role == (int)UserRole.DepartmentManager)
        {
            // An explicit depart must be one of the managed departments, or the request ends at
            // NotPower; with no depart the listing covers all of them.
            if (!string.IsNullOrEmpty(Request["depart"]))
            {
                Guid departGuid = new Guid(Request["depart"]);
                if (userDepartList.Contains(departGuid))
                {
                    depart = new Guid[] { departGuid };
                }
                else
                {
                    Response.Redirect("/user/NotPower.aspx", true);
                    Response.End();
                }
            }
            else
            {
                depart = userDepartList.ToArray();
            }
        }
        if (LoginModel.ee_role == (int)UserRole.Manager)
        {
            // Managers may name any department, or none, which leaves depart null; only managers
            // pass isParent as true to PageData.
            if (!string.IsNullOrEmpty(Request["depart"]))
            {
                Guid departGuid = new Guid(Request["depart"]);
                depart = new Guid[] { departGuid };
            }
            isParent = true;
        }

        #region 查询数据
        SOLLAZO_Room_BLL bll = new SOLLAZO_Room_BLL();
        JsonObject jsonlogo = new JsonObject();
        int count = 0;

        // Page numbers map to a 1-based, inclusive row range: page 3 with 24 rows gives startIndex
        // 49 and endIndex 72, while page 1 gives 1 to 24.
        int startIndex = (pageCurrentIndex == 1) ? 1 : ((pageCurrentIndex - 1) * pagesize + 1);
        int endIndex = startIndex == 1 ? pagesize : (startIndex + pagesize - 1);

        DataTable dt = bll.PageData(depart, name, startIndex, endIndex, isParent,
            out count);
        this.rptData.DataSource = dt;
        this.rptData.DataBind();
        #endregion
        // count is the total that PageData reports through its out parameter, and it sizes the
        // pager written into litPage.
        EvmeTix.StaticOper.markPageNav(this.Page, this.litPage, count, pageCurrentIndex, pagesize, 4, 5);
    }
}
