/*
 * An admin page that lists rooms joined to their departments one page at a time, and deletes a
 * single room when asked through the query string. Page_Load first runs the login check. If a
 * "did" value is present, Delete writes a JSON reply with state and data and ends the response, so
 * the listing is not built for that request. Otherwise GetPageInfo builds the column, from, where
 * and order pieces from the request. It then asks the room BLL for one window of rows plus the
 * total count, binds the rows to the repeater and renders the page navigation.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using EB_BLL;
using Jayrock.Json;
using EB_DAL;
using TorleNo;
using EvmeTix;
using EldaTor;

public partial class admin_Room_Room : System.Web.UI.Page
{
    /// <summary>
    /// Whitelist for the "sort" parameter. A value outside this list is ignored and ordering falls
    /// back to the default r_index order. "id" is the alias set in BuilderColumn.
    /// </summary>
    private static readonly string[] SortColumns = { "id", "d_name", "d_index", "r_index", "r_name", "r_size", "r_maxNumber", "r_disable", "r_bespeak", "r_udate" };

    #region 页面加载

    protected void Page_Load(object sender, EventArgs e)
    {
        SOLLAZO_SystemAdmin_BLL.NotLoginBack();
        if (Request["did"] != null && Request["did"].ToString() != string.Empty)
            Delete(Request["did"].ToString());

        GetPageInfo();
    }

    #endregion

    #region 用于外部调用的方法

    /// <summary>
    /// 组织树状JS
    /// </summary>
    /// <returns>树状JS</returns>
    public string BuilderTree()
    {
        SOLLAZO_Department_BLL dep_bll = new SOLLAZO_Department_BLL();
        // Passes the same "depart" value that BuilderWhere filters on.
        return dep_bll.BuilderTree(Request["depart"]);
    }

    #endregion

    #region 删除

    private void Delete(string did)
    {
        StaticOper.NotLocalRefererBack(this);
        SOLLAZO_Room_BLL dep_bll = new SOLLAZO_Room_BLL();
        JsonObject ret = new JsonObject();
        try
        {
            // new Guid throws on a malformed id. The catch below reports that with the same
            // message as any other exception.
            if (dep_bll.DeleteRoom(new Guid(did)))
            {
                ret.Accumulate("state", 1);
                ret.Accumulate("data", "已成功删除该项！");
            }
            else
            {
                ret.Accumulate("state", -1);
                ret.Accumulate("data", "失败！删除操作失败，该项可能已被删除，请刷新！");
            }
        }
        catch (Exception)
        {
            ret.Accumulate("state", -1);
            ret.Accumulate("data", "删除失败！是否存在关联信息");
        }
        Response.Write(ret);
        Response.End();

    }

    #endregion

    #region 批量删除

    private void Delete(string[] list)
    {
        StaticOper.NotLocalRefererBack(this);
        SOLLAZO_Room_BLL dep_bll = new SOLLAZO_Room_BLL();
        JsonObject ret = new JsonObject();
        int result = dep_bll.Delete(list);
        // State is 1 whatever the BLL returns, so zero deletions still report success with a count
        // of 0.
        ret.Accumulate("state", 1);
        ret.Accumulate("data", string.Format("共删除{0}项！", result));
        Response.Write(ret);
        Response.End();
    }

    #endregion

    #region 数据库操作

    /// <summary>
    /// 分页实现方法，核心功能。
    /// 数据如何组织？
    /// 样式如何选择？
    /// 什么条件下什么数据组织方式和样式？
    /// 如有其它组织方式，继续写新方法。
    /// </summary>
    private void GetPageInfo()
    {
        int page = 1;//当前页面
        int pageSize = 24;//一页显示记录数
        //如果页面传递进来的参数有效
        if (Request["page"] != null)
            int.TryParse(Request["page"], out page);
        if (Request["rows"] != null)
            int.TryParse(Request["rows"], out pageSize);

        SOLLAZO_Room_BLL bll = new SOLLAZO_Room_BLL();

        SqlColumn columns = BuilderColumn();
        SqlFrom from = BuilderFrom();
        SqlWhere where = BuilderWhere();
        SqlOrder order = BuilderOrder();

        int allCount = 0;

        // Rows are 1-based and inclusive. For example, page 3 with rows 24 gives startRow 49 and
        // endRow 72, and page 1 gives 1 to 24.
        int startRow = page == 1 ? 1 : ((page - 1) * pageSize + 1);
        int endRow = startRow == 1 ? pageSize : (startRow + pageSize - 1);

        // allCount comes back as the total number of matching rows, not just this window, and
        // feeds the page navigation below.
        DataTable dt = bll.Pageing(columns.ToColumn(), from.ToFrom(), where.ToWhere(), order.ToOrder(), where.ToParameter(), startRow, endRow, out allCount);

        rptData.DataSource = dt;
        rptData.DataBind();

        //把页码绘制到界面上
        StaticOper.markPageNav(this.Page, litPage, allCount, page, pageSize, 4, 5);
    }

    /// <summary>
    /// SqlColumn。如果不指定别名则默认和字段名一致。
    /// </summary>
    private SqlColumn BuilderColumn()
    {
        SqlColumn columns = new SqlColumn();
        // r_id is exposed as "id", which is the name the sort whitelist accepts.
        columns.Add("r_id", "id");
        columns.Add("d_name");
        columns.Add("d_index");
        columns.Add("r_index");
        columns.Add("r_name");
        columns.Add("r_size");
        columns.Add("r_maxNumber");
        columns.Add("r_disable");
        columns.Add("r_bespeak");
        columns.Add("r_udate");

        return columns;
    }

    /// <summary>
    /// SqlForm，表个关系
    /// </summary>
    /// <returns></returns>
    private SqlFrom BuilderFrom()
    {
        SqlFrom from = new SqlFrom(SOLLAZO_Room_DAL.TableName);
        //InnerJoin查看相关信息
        from.InnerJoin(SOLLAZO_Room_DAL.TableName, SOLLAZO_Department_DAL.TableName, "r_did", "d_id");
        return from;
    }

    private SqlWhere BuilderWhere()
    {
        SqlWhere where = new SqlWhere();
        // Both filters can apply together: name as a contains match on r_name, depart as an
        // equality match on r_did.
        if (NotEmptyAndNull(Request["name"]))
            where.Add("r_name", Request["name"].ToString(), OperType.Contains, false);
        if (NotEmptyAndNull(Request["depart"]))
            where.Add("r_did", Request["depart"].ToString(), OperType.Equals, false);

        return where;
    }

    private bool NotEmptyAndNull(object value)
    {
        // Whitespace-only input counts as empty. The untrimmed value is what BuilderWhere passes
        // on.
        return value != null && value.ToString().Trim() != string.Empty;
    }

    private SqlOrder BuilderOrder()
    {
        SqlOrder order = new SqlOrder();
        if (Request["sort"] != null && Request["order"] != null && Request["sort"].ToString() != string.Empty
            && SortColumns.Contains(Request["sort"].ToString()))
        {
            string desc = Request["sort"].ToString();
            //升序还是降序
            bool isAscOrDesc = Request["order"].ToString().ToLower() == "desc";
            order.Add(desc, isAscOrDesc);
            // Secondary key, so rows tied on the chosen column still come out in a fixed r_index
            // order.
            order.Add("r_index", false);
        }
        else
            order.Add("r_index", true);
        return order;
    }

    #endregion

}
