/*
 * Serves an admin page that lists equipment records in pages and also answers delete requests with
 * JSON. Page_Load checks the login first, then handles a single delete ("did") or a
 * comma-separated batch ("dlist"). Each delete writes its JSON and calls Response.End, so the list
 * is only built when no delete parameter is sent. GetPageInfo combines the column, table, filter
 * and sort builders into one paged query and binds the result to the repeater and the page
 * navigation.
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
using Jayrock.Json.Conversion;
using Jayrock.Json;

public partial class sysadmin_Equipment : System.Web.UI.Page
{
    /// <summary>
    /// Allowed values for the "sort" request parameter. Any other name falls back to e_index, so
    /// client text never becomes the sort column. "id" is listed because BuilderColumn passes it
    /// alongside e_id.
    /// </summary>
    private static readonly string[] SortColumns = { "id", "e_id", "e_index", "e_name", "e_note", "e_allow", "e_cdate", "e_udate" };

    protected void Page_Load(object sender, EventArgs e)
    {
        EB_BLL.SOLLAZO_SystemAdmin_BLL.NotLoginBack();
        // If both "did" and "dlist" are sent, only "did" is handled, because Response.End stops
        // the request.
        if ( Request["did"] != null && Request["did"].ToString() != string.Empty )
        {
            this.Delete(Request["did"].ToString());
        }
        if ( Request["dlist"] != null && Request["dlist"].ToString() != string.Empty )
        {
            this.Delete(Request["dlist"].ToString().Split(','));
        }
        this.GetPageInfo();
    }

    private string RemoveParams = string.Empty;
    public string DeleteParams()
    {
        // The first non-empty result is cached for later calls; an empty result is fetched again
        // on each call.
        if ( RemoveParams == string.Empty )
        {
            RemoveParams = EvmeTix.StaticOper.GetUrlQuery(this.Page, "did");
        }
        return RemoveParams;
    }

    private void Delete(string did)
    {
        EvmeTix.StaticOper.NotLocalRefererBack(this);
        EB_BLL.SOLLAZO_Equipment_BLL bll = new EB_BLL.SOLLAZO_Equipment_BLL();
        JsonObject json = new JsonObject();
        try
        {
            // A "did" that is not a valid Guid makes the constructor throw, and the catch below
            // reports it like any other failed delete.
            if ( bll.Delete(new Guid(did)) )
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
        catch( System.Exception )
        {
            json.Accumulate("state", -1);
            json.Accumulate("data", "删除失败！是否存在关联信息");
        }
        Response.Write(json);
        Response.End();
    }
    private void Delete(string[] list)
    {
        EvmeTix.StaticOper.NotLocalRefererBack(this);
        EB_BLL.SOLLAZO_Equipment_BLL bll = new EB_BLL.SOLLAZO_Equipment_BLL();
        JsonObject json = new JsonObject();
        // The count comes from the BLL, and the state is 1 whatever that count is.
        int i = bll.Delete(list);
        json.Accumulate("state", 1);
        json.Accumulate("data", string.Format("共删除{0}项！", i));
        Response.Write(json);
        Response.End();
    }

    /// <summary>
    /// 获取需要显示的分页
    /// </summary>
    private void GetPageInfo()
    {
        int page = 1;
        int rows = EvmeTix.DataOper.GetPageSize();
        if ( Request["page"] != null )
        {
            // TryParse sets page to 0 when the text does not parse, so the default of 1 does not
            // survive bad input.
            int.TryParse(Request["page"], out page);
        }
        if ( Request["rows"] != null )
        {
            int.TryParse(Request["rows"], out rows);
        }
     
        EB_BLL.SOLLAZO_Equipment_BLL bll = new EB_BLL.SOLLAZO_Equipment_BLL();
        TorleNo.SqlColumn column = this.BuilderColumn();
        TorleNo.SqlFrom from = this.BuilderFrom();
        TorleNo.SqlWhere where = this.BuilderWhere();
        TorleNo.SqlOrder order = this.BuilderOrder();
        JsonObject json = new JsonObject();
        int RecordCount = 0;
        // Converts the page number into 1-based inclusive row bounds. For example, page 3 with 10
        // rows gives firstIndex 21 and topIndex 30, and page 1 gives 1 to 10.
        int firstIndex = page == 1 ? 1 : ((page - 1) * rows + 1);
        int topIndex = firstIndex == 1 ? rows : (firstIndex + rows - 1);
        DataTable dt = bll.Pageing(column.ToColumn(), from.ToFrom(), where.ToWhere(), order.ToOrder(), where.ToParameter(), firstIndex, topIndex, out RecordCount);

        rptData.DataSource = dt;
        rptData.DataBind();

        EvmeTix.StaticOper.markPageNav(this.Page, litPage, RecordCount, page, rows, 4);
    }
    /// <summary>
    /// 绑定需要查询的列
    /// </summary>
    private TorleNo.SqlColumn BuilderColumn()
    {
        TorleNo.SqlColumn column=new TorleNo.SqlColumn();
        column.Add("e_id","id");
        column.Add("e_index");
        column.Add("e_name");
        column.Add("e_note");
        column.Add("e_allow");
        column.Add("e_cdate");
        column.Add("e_udate");
        return column;
    }
    /// <summary>
    /// 绑定查询From部分的条件
    /// </summary>
    private TorleNo.SqlFrom BuilderFrom()
    {
        TorleNo.SqlFrom from = new TorleNo.SqlFrom(EB_DAL.SOLLAZO_Equipment_DAL.TableName);
        return from;
    }
    /// <summary>
    /// 查询条件
    /// </summary>
    private TorleNo.SqlWhere BuilderWhere()
    {
        TorleNo.SqlWhere where = new TorleNo.SqlWhere();
        // A value made only of whitespace adds no filter. Otherwise rows are matched with e_name
        // containing the given text.
        if ( NotEmptyAndNull(Request["e_name"]) )
        {
            where.Add("e_name", Request["e_name"].ToString(), TorleNo.OperType.Contains);
        }
        return where;
    }
    /// <summary>
    /// 不为Null且不为空值
    /// </summary>
    private bool NotEmptyAndNull(Object value)
    {
        return value != null && value.ToString().Trim() != String.Empty;
    }
    /// <summary>
    /// 绑定排序规则
    /// </summary>
    private TorleNo.SqlOrder BuilderOrder()
    {
        TorleNo.SqlOrder order = new TorleNo.SqlOrder();
        // A custom sort needs both "sort" and "order". The order is descending only when it equals
        // "desc", ignoring case, and ascending for any other value.
        if ( Request["sort"] != null && Request["order"] != null && Request["sort"].ToString() != string.Empty )
        {
            string sort = Request["sort"].ToString();
            if ( Array.IndexOf(SortColumns, sort) < 0 )
            {
                sort = "e_index";
            }
            bool isd = Request["order"].ToString().ToLower() == "desc" ? true : false;
            order.Add(sort, isd);
            // The ascending e_index tie-breaker keeps rows with equal sort values in a fixed order
            // from page to page.
            order.Add("e_index", false); //若界面排序为非编码顺序则让它的次要排序规则始终为编码顺序，防止服务器资源调度的影响
        }
        else
        {
            // With no valid sort request, rows are listed by e_index in descending order.
            order.Add("e_index", true);
        }
        return order;
    }
}
