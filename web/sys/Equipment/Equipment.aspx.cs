/*
 * Serves an admin page listing equipment records. After a login check, a request carrying a single
 * id or a comma-separated list deletes the records and ends the response with a JSON state and
 * message. Otherwise a page of rows is queried and bound to a repeater with page navigation. The
 * listing feeds the column, source, filter and order builders into one paging call, and restricts
 * sorting to a fixed set of columns.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using EB_BLL;
using TorleNo;
using Jayrock.Json;
using EvmeTix;
using EB_DAL;

public partial class sys_Equipment_Equipment : System.Web.UI.Page
{
    /// <summary>
    /// Columns a client may sort by; BuilderOrder falls back to the default order for any other
    /// sort value.
    /// </summary>
    private static readonly string[] sortColumns = { "id", "e_id", "e_index", "e_name", "e_note", "e_udate" };

    protected void Page_Load(object sender, EventArgs e)
    {
        //需要登录后才能访问
        SOLLAZO_SystemAdmin_BLL.NotLoginBack();
        //相应操作
        if (Request["did"] != null && Request["did"].ToString() != string.Empty) Delete(Request["did"].ToString());
        // Each Delete overload calls Response.End, so when "did" is present this line and the
        // listing are not reached.
        if (Request["dlist"] != null && Request["dlist"].ToString() != string.Empty) Delete(Request["dlist"].ToString().Split(','));
        GetPageInfo();
    }

    /// <!-- 删除指定栏目 -->
    private void Delete(string did)
    {
        StaticOper.NotLocalRefererBack(this);
        SOLLAZO_Equipment_BLL eBLL = new SOLLAZO_Equipment_BLL();
        JsonObject jResObject = new JsonObject();
        try
        {
            // new Guid throws on a malformed id; that exception, like any thrown by the delete,
            // lands in the catch and reports state -1.
            if (eBLL.Delete(new Guid(did)))
            {
                jResObject.Accumulate("state", 1);
                jResObject.Accumulate("data", "已成功删除该项！");
            }
            else
            {
                jResObject.Accumulate("state", -1);
                jResObject.Accumulate("data", "失败！删除操作失败，该项可能已被删除，请刷新！");
            }
        }
        catch (Exception)
        {
            jResObject.Accumulate("state", -1);
            jResObject.Accumulate("data", "删除失败！是否存在关联信息");
        }
        Response.Write(jResObject);
        Response.End();
    }
    private void Delete(string[] list)
    {
        StaticOper.NotLocalRefererBack(this);
        SOLLAZO_Equipment_BLL eBLL = new SOLLAZO_Equipment_BLL();
        JsonObject jResObject = new JsonObject();
        // The reply always has state 1, even when the reported count is zero.
        int count = eBLL.Delete(list);
        jResObject.Accumulate("state", 1);
        jResObject.Accumulate("data", string.Format("共删除{0}项！", count));
        Response.Write(jResObject);
        Response.End();
    }
    /// <!-- 获取并绑定栏目信息 -->
    private void GetPageInfo()
    {
        int page = 1, rows = 14;
        // TryParse writes 0 into the variable when parsing fails, replacing the default.
        if (Request["page"] != null) int.TryParse(Request["page"], out page);
        if (Request["rows"] != null) int.TryParse(Request["rows"], out rows);
        SOLLAZO_Equipment_BLL bll = new SOLLAZO_Equipment_BLL();
        SqlColumn columns = BuilderColumn();
        SqlFrom from = BuilderFrom();
        SqlWhere where = BuilderWhere();
        SqlOrder order = BuilderOrder();
        int total = 0;
        // Example: page 3 with rows 14 gives records 29 to 42; page 1 gives 1 to 14.
        int recordBegin = (page == 1) ? 1 : (page - 1) * rows + 1;
        int recordEnd = (recordBegin == 1) ? rows : recordBegin + rows - 1;
        //转换到数组
        System.Data.DataTable data = bll.Pageing(columns.ToColumn(), from.ToFrom(), where.ToWhere(), order.ToOrder(), where.ToParameter(), recordBegin, recordEnd, out total);
        rptData.DataSource = data;
        rptData.DataBind();
        StaticOper.markPageNav(this.Page, litPage, total, page, rows, 4, 5);
    }

    private SqlColumn BuilderColumn()
    {
        SqlColumn columns = new SqlColumn();
        columns.Add("e_id", "id");
        columns.Add("e_index");
        columns.Add("e_name");
        columns.Add("e_note");
        columns.Add("e_udate");
        return columns;
    }
    private SqlFrom BuilderFrom()
    {
        SqlFrom from = new SqlFrom(SOLLAZO_Equipment_DAL.TableName);
        return from;
    }
    /// <!-- 生成查询条件 -->
    private SqlWhere BuilderWhere()
    {
        SqlWhere where = new SqlWhere();
        // A name that is empty or only whitespace adds no filter, so all records are listed.
        if (NotEmptyAndNull(Request["name"]))
            where.Add("e_name", Request["name"].ToString().Trim(), OperType.Contains, false);
        return where;

    }

    /// <!-- 检测是否存在并且是否为空 -->
    private bool NotEmptyAndNull(object value)
    {
        return value != null && value.ToString().Trim() != string.Empty;
    }

    /// <!-- 生成排序 -->
    private SqlOrder BuilderOrder()
    {
        SqlOrder order = new SqlOrder();//生成排序对象
        if (Request["sort"] != null && Request["order"] != null && Request["sort"].ToString() != string.Empty
            && Array.IndexOf(sortColumns, Request["sort"].ToString()) >= 0)
        {
            string orderName = Request["sort"].ToString();
            // Any order value other than "desc", in any letter case, sorts ascending.
            bool desc = ((Request["order"].ToString().ToLower() == "desc") ? true : false);
            order.Add(orderName, desc);
            // e_index ascending breaks ties within the chosen sort column.
            order.Add("e_index", false);
        }
        else
        {
            // Without a valid sort column, rows are ordered by e_index descending.
            order.Add("e_index", true);
        }
        return order;

    }

}
