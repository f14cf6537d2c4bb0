/*
 * Lists administrator records in a paged, sortable Repeater and also serves delete requests.
 * Page_Load checks the login first. When a non-empty "did" value is present, Delete writes a JSON
 * result and ends the response, so the list is not built on that request. Otherwise GetPageInfo
 * builds the column, table, filter and sort parts, passes them to the BLL paging call, binds the
 * returned rows and renders the page navigation.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using EB_BLL;
using TorleNo;
using EB_DAL;
using Jayrock.Json;
using EvmeTix;

/// <summary>
/// 用户管理
/// </summary>
public class sadmin_User_Admin : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected sysadmin_NewHeader NewHeader1;
    protected Repeater rptData;
    protected Literal litPage;
    protected sadmin_NewFooter NewFooter;

    /// <summary>
    /// 所有参数列表
    /// </summary>
    private string RemoveParams = string.Empty;

    /// <summary>
    /// 允许排序的字段
    /// </summary>
    private static readonly string[] SortColumns = new string[]
    {
        "id", "sa_id", "sa_index", "sa_user", "sa_pass", "sa_name", "sa_phone", "sa_note", "sa_cdate", "sa_udate"
    };

    protected void Page_Load(object sender, EventArgs e)
    {
        //未登录返回到登录页
        SOLLAZO_SystemAdmin_BLL.NotLoginBack();

        if (Request["did"] != null && Request["did"].ToString() != string.Empty)
        {
            // Delete calls Response.End, which stops the request before GetPageInfo runs.
            Delete(Request["did"].ToString());
        }

        GetPageInfo();
    }

    #region  公用方法区
    /// <summary>
    /// 删除当前所有参数
    /// </summary>
    /// <returns></returns>
    public string DeleteParams()
    {
        if (RemoveParams == string.Empty)
        {
            // The current query string without "did", so links built from it do not repeat the
            // delete.
            RemoveParams = StaticOper.GetUrlQuery(this.Page, "did");
        }
        return RemoveParams;
    }
    #endregion
    #region 初始化数据列表

    /// <summary>
    /// 获及列表数据
    /// </summary>
    private void GetPageInfo()
    {
        int page = 1;//当前页
        int rows = 14;//每页的记录数
        if (Request["page"] != null)
            int.TryParse(Request["page"], out page);
        if (Request["rows"] != null)
            int.TryParse(Request["rows"], out rows);

        SOLLAZO_User_BLL bll = new SOLLAZO_User_BLL();
        SqlColumn column = BuilderColumn();//字段
        SqlFrom from = BuilderFrom();//表
        SqlWhere where = BuilderWhere();
        SqlOrder order = BuilderOrder();
        int totalCount = 0;//记录总数
        // Converts the page number into an inclusive 1-based row range; for example, page 3 with
        // 14 rows gives rows 29 to 42.
        int beginIndex = page == 1 ? 1 : (page - 1) * rows + 1;
        int endIndex = beginIndex == 1 ? rows : beginIndex + rows - 1;
        DataTable dt = bll.Pageing(column.ToColumn(), from.ToFrom(), where.ToWhere(), order.ToOrder(), where.ToParameter(), beginIndex, endIndex, out totalCount);
        rptData.DataSource = dt;
        rptData.DataBind();
        StaticOper.markPageNav(this, litPage, totalCount, page, rows, 4, 5);

    }
    /// <summary>
    /// 构建查询字段
    /// </summary>
    /// <returns></returns>
    private SqlColumn BuilderColumn()
    {
        SqlColumn column = new SqlColumn();
        column.Add("sa_id", "id");
        column.Add("sa_index");
        column.Add("sa_user");
        column.Add("sa_pass");
        column.Add("sa_name");
        column.Add("sa_phone");
        column.Add("sa_note");
        column.Add("sa_cdate");
        column.Add("sa_udate");
        return column;
    }
    /// <summary>
    /// 构建查询表
    /// </summary>
    /// <returns></returns>
    private SqlFrom BuilderFrom()
    {
        SqlFrom from = new SqlFrom(EB_DAL.SOLLAZO_SystemAdmin_DAL.TableName);
        return from;
    }

    /// <summary>
    /// 构建条件
    /// </summary>
    /// <returns></returns>
    private SqlWhere BuilderWhere()
    {
        SqlWhere where = new SqlWhere();

        // A missing or whitespace-only "u_name" adds no filter, so every row is listed.
        if (NotEmptyAndNull(Request["u_name"]))
        {
            where.Add("sa_name", Request["u_name"].ToString(), OperType.Contains, false);
        }

        return where;
    }

    private bool NotEmptyAndNull(object value)
    {
        return value != null && value.ToString().Trim() != string.Empty;
    }

    /// <summary>
    /// 构建排序
    /// </summary>
    /// <returns></returns>
    private SqlOrder BuilderOrder()
    {
        SqlOrder order = new SqlOrder();

        if (Request["sort"] != null && Request["order"] != null &&
            Request["sort"].ToString() != string.Empty &&
            Array.Exists(SortColumns, c => string.Equals(c, Request["sort"].ToString(), StringComparison.OrdinalIgnoreCase)))
        {
            string sort = Request["sort"].ToString();
            // Only "desc" (in any case) sorts descending; any other "order" value sorts ascending.
            bool desc = Request["order"].ToString().ToLower() == "desc" ? true : false;
            order.Add(sort, desc);
            // sa_index is a secondary ascending key that orders rows tied on the chosen column.
            order.Add("sa_index", false);
        }
        else
        {
            // With no valid sort request, rows come in descending sa_index order.
            order.Add("sa_index", true);
        }
        return order;
    }


    #endregion

    #region 点击删除行操作
    /// <summary>
    /// 删除行记录
    /// </summary>
    private void Delete(string did)
    {
        // The referer check runs before any delete work.
        StaticOper.NotLocalRefererBack(this);
        SOLLAZO_SystemAdmin_BLL bll = new SOLLAZO_SystemAdmin_BLL();
        JsonObject json = new JsonObject();
        string login_id = SOLLAZO_SystemAdmin_BLL.GetLoginKey().ToString();

        // This compares strings, so the current administrator's own id is refused before the BLL
        // is called.
        if (login_id.Equals(did))
        {
            json.Accumulate("state", -1);
            json.Accumulate("data", "不能删除当前管理员");
            Response.Write(json);
            Response.End();
            return;
        }

        try
        {
            // new Guid throws on a malformed id, and the catch below reports that as a failure
            // too.
            if (bll.Delete(new Guid(did)))
            {
                json.Accumulate("state", 1);
                json.Accumulate("data", "已成功删除该项！");
            }
            else
            {
                json.Accumulate("state", -1);
                json.Accumulate("data", "失败！删除操作失败！");
            }
        }
        catch (Exception)
        {
            json.Accumulate("state", -1);
            json.Accumulate("data", "删除失败！是否存在关联的设备");
        }
        // Every path writes a JSON object with "state" (1 on success, -1 on failure) and a message
        // in "data".
        Response.Write(json);
        Response.End();
    }

    #endregion
}
