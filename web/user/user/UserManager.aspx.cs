/*
 * Serves an employee list page that, by the logged-in user's role, denies access, lists all
 * employees, or limits them to the departments the user manages. Page_Load loads the login model
 * and, for department managers, fills userDepartList, which Delete, BuilderTree and GetPageInfo
 * all read. A did parameter turns the request into a JSON delete reply that ends the response.
 * Otherwise filtered, paged employee rows are bound to rptData and page navigation is written to
 * litPage.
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
using EB_BLL;
using EvmeTix;
using Jayrock.Json;

public partial class user_user_UserManager : System.Web.UI.Page
{
    /// <summary>
    /// Record of the logged-in user; its ee_role picks every permission branch below.
    /// </summary>
    private SOLLAZO_Employee_Model LoginModel;
    /// <summary>
    /// Stays null for every role except DepartmentManager, and Delete reads null as leave to delete
    /// any employee.
    /// </summary>
    private List<Guid> userDepartList;
    protected void Page_Load(object sender, EventArgs e)
    {
        LoginModel = SOLLAZO_Employee_BLL.NotLoginBack();
        if (LoginModel.ee_role == (int)UserRole.User)
        {
            // Redirect with endResponse true stops the request here, so plain users never reach
            // deletion or listing.
            Response.Redirect("/user/NotPower.aspx", true);
            Response.End();
        }
        else if (LoginModel.ee_role == (int)UserRole.DepartmentManager)
        {
            SOLLAZO_Employee_Department_BLL departBll = new SOLLAZO_Employee_Department_BLL();
            userDepartList = departBll.GetDepartmentOfUserManager(SOLLAZO_Employee_BLL.GetLoginKey());
        }
        // Delete ends the response itself, so GetPageInfo only runs when no did value is given.
        if (Request["did"] != null && Request["did"].ToString() != string.Empty)
        {
            Delete(Request["did"].ToString());
        }
        GetPageInfo();
    }


    private void Delete(string did)
    {
        StaticOper.NotLocalRefererBack(this);
        SOLLAZO_Employee_BLL bll = new SOLLAZO_Employee_BLL();
        JsonObject json = new JsonObject();
        try
        {
            // For a department manager, refuses unless at least one of the employee's department
            // keys is in userDepartList.
            if (userDepartList != null && !new SOLLAZO_Employee_Department_BLL().GetEmployeeDepartmentKeys(new Guid(did)).Exists(k => userDepartList.Contains(new Guid(k))))
            {
                json.Accumulate("state", -1);
                json.Accumulate("data", "失败！该员工不在您管理的部门中！");
            }
            else if (bll.Delete(new Guid(did)))
            {
                json.Accumulate("state", 1);
                json.Accumulate("data", "已成功删除该项！");
            }
            else
            {
                json.Accumulate("state", -1);
                json.Accumulate("data", "失败！删除操作失败，该项可能已被删除，请刷新！");
            }
        }
        catch (System.Exception)
        {
            json.Accumulate("state", -1);
            json.Accumulate("data", "删除失败！是否存在关联信息");
        }
        Response.Write(json);
        Response.End();
    }

    /// <summary>
    /// 生成部门数树
    /// </summary>
    /// <returns></returns>
    public string BuilderTree()
    {
        SOLLAZO_Department_BLL dbll = new SOLLAZO_Department_BLL();
        // Manager gets the full tree, DepartmentManager a tree limited to their departments; other
        // roles are redirected.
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
        // Roles other than the two manager roles reach PageData with a null depart and isParent
        // false.
        Guid[] depart = null;
        bool isParent = false;
        if (LoginModel.ee_role == (int)UserRole.DepartmentManager)
        {
            if (!string.IsNullOrEmpty(Request["depart"]))
            {
                Guid departGuid = new Guid(Request["depart"]);
                // Keeps a department manager from listing another department by editing the depart
                // parameter.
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
            if (!string.IsNullOrEmpty(Request["depart"]))
            {
                Guid departGuid = new Guid(Request["depart"]);
                depart = new Guid[] { departGuid };
            }
            isParent = true;
        }
        #region 分页相关
        int pageCurrentIndex = 1;
        int pagesize = 14;
        if (Request["page"] != null)
            int.TryParse(Request["page"], out pageCurrentIndex);
        if (Request["rows"] != null)
            int.TryParse(Request["rows"], out pagesize);
        #endregion
        string name = string.Empty, phone = string.Empty, Email = string.Empty, initials = string.Empty;
        if (!string.IsNullOrEmpty(Request["name"]))
            name = Request["name"].Trim();
        if (!string.IsNullOrEmpty(Request["phone"]))
            phone = Request["phone"].Trim();
        if (!string.IsNullOrEmpty(Request["Email"]))
            Email = Request["Email"].Trim();
        if (!string.IsNullOrEmpty(Request["initials"]))
            initials = Request["initials"].Trim();
        #region 查询数据
        SOLLAZO_Employee_BLL bll = new SOLLAZO_Employee_BLL();
        JsonObject jsonlogo = new JsonObject();
        int count = 0;

        // Turns the 1-based page into an inclusive row range: page 3 with 14 rows gives 29 to 42,
        // page 1 gives 1 to 14. A non-numeric page makes TryParse store 0, giving -13 to 0.
        int startIndex = (pageCurrentIndex == 1) ? 1 : ((pageCurrentIndex - 1) * pagesize + 1);
        int endIndex = startIndex == 1 ? pagesize : (startIndex + pagesize - 1);

        // count receives the total number of matching rows, which sizes the page navigation below.
        DataTable dt = bll.PageData(depart, initials, name, phone, Email, startIndex, endIndex, isParent,
            out count);

        this.rptData.DataSource = dt;
        this.rptData.DataBind();
        #endregion

        EvmeTix.StaticOper.markPageNav(this.Page, this.litPage, count, pageCurrentIndex, pagesize, 4, 5);

    }
}
