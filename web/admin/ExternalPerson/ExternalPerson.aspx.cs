/*
 * Serves an admin list page of external persons joined to their companies. Each request first
 * passes a login check, then either deletes one record and answers with JSON, or builds column,
 * table, filter and sort pieces from query-string values, fetches one page of rows and binds them
 * with a page navigator. Company options are bound to a second repeater on every list request.
 * GetPageInfo combines the separate builders in one paging call that also returns the total row
 * count.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using EB_BLL;
using EldaTor;
using TorleNo;
using EB_DAL;
using EvmeTix;
using Jayrock.Json;

public partial class admin_ExternalPerson_ExternalPerson : System.Web.UI.Page
{
    static readonly string[] SortColumns = { "id", "dep_id", "dep_index", "cy_name", "dep_name", "dep_phone", "dep_email", "dep_company", "dep_job", "dep_cdate", "dep_udate" };

    protected void Page_Load(object sender, EventArgs e)
    {
        SOLLAZO_SystemAdmin_BLL.NotLoginBack();
        // A non-empty "did" routes to the delete path. Delete ends the response, so the list and
        // company binding below do not run in that case.
        if (Request["did"] != null && Request["did"].ToString() != string.Empty) Delete(Request["did"].ToString());
        GetPageInfo();
        bindCompany();
    }

    public void bindCompany()
    {
        SOLLAZO_Company_BLL dBll = new SOLLAZO_Company_BLL();
        DataTable dt = dBll.GetOption();
        this.rptList.DataSource = dt;
        this.rptList.DataBind();
    }

    /// <summary>
    /// 执行删除，返回JSON结果给客户端调用
    /// </summary>
    void Delete(string did)
    {
        StaticOper.NotLocalRefererBack(this);
        SOLLAZO_ExternalPerson_BLL bll = new SOLLAZO_ExternalPerson_BLL();
        JsonObject json = new JsonObject();
        try
        {
            // An id string that is not a valid Guid makes the constructor throw. That lands in the
            // catch below and reports failure state -1, the same state as a delete that found
            // nothing.
            if (bll.Delete(new Guid(did)))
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
        catch (Exception)
        {
            json.Accumulate("state", -1);
            json.Accumulate("data", "删除失败！是否存在关联信息");
        }
        // Clients read "state" (1 for success, -1 for failure) and the message in "data".
        Response.Write(json);
        Response.End();
    }

    void Delete(string[] list)
    {
        StaticOper.NotLocalRefererBack(this);
        SOLLAZO_Room_BLL bll = new SOLLAZO_Room_BLL();
        JsonObject json = new JsonObject();
        int result = bll.Delete(list);
        json.Accumulate("state", 1);
        json.Accumulate("data", string.Format("共删除{0}项！", result));
        Response.Write(json);
        Response.End();
    }

    void GetPageInfo()
    {
        //当前页、每页显示行数
        int intPage = 1, intRows = 14;
        if (Request["page"] != null)
            int.TryParse(Request["page"], out intPage);
        if (Request["rows"] != null) int.TryParse(Request["rows"], out intRows);

        SOLLAZO_ExternalPerson_BLL bll = new SOLLAZO_ExternalPerson_BLL();
        SqlColumn col = BuilderColumn();
        SqlFrom from = BuilderFrom();
        SqlWhere where = BuilderWhere();
        SqlOrder order = BuilderOrder();

        JsonObject json = new JsonObject();
        int intTotalRow = 0;

        // Row numbers are 1-based and inclusive: page 3 with 14 rows gives beginRow 29 and endRow
        // 42, and page 1 gives rows 1 to 14.
        int beginRow = intPage == 1 ? 1 : (intPage - 1) * intRows + 1;
        int endRow = beginRow == 1 ? intRows : beginRow + intRows - 1; //写分页

        // intTotalRow is filled by this call and drives the page navigator below.
        DataTable dt = bll.Pageing(col.ToColumn(), from.ToFrom(), where.ToWhere(), order.ToOrder(), where.ToParameter(), beginRow, endRow, out intTotalRow);
        this.rptData.DataSource = dt;
        this.rptData.DataBind();

        //分页 区间、对应1-10、11-20           当前页、每页显示行数、取几页分1-10、11-20、21-30           要分页的数据总数
        StaticOper.markPageNav(this.Page, this.litPage, intTotalRow, intPage, intRows, 4, 5);
    }

    SqlColumn BuilderColumn()
    {
        SqlColumn col = new SqlColumn();
        // dep_id is exposed under the alias "id", which is why "id" appears in SortColumns.
        col.Add("dep_id", "id");
        col.Add("dep_index");
        col.Add("cy_name");
        col.Add("dep_name");
        col.Add("dep_phone");
        col.Add("dep_email");
        col.Add("dep_company");
        col.Add("dep_job");
        col.Add("dep_cdate");
        col.Add("dep_udate");
        return col;
    }

    SqlFrom BuilderFrom()
    {
        SqlFrom from = new SqlFrom(SOLLAZO_ExternalPerson_DAL.TableName);
        // Each person row is matched to its company where dep_did equals cy_id, so the "depart"
        // filter on dep_did selects the persons of one company.
        from.InnerJoin(SOLLAZO_ExternalPerson_DAL.TableName, SOLLAZO_Company_DAL.TableName, "dep_did", "cy_id");
        return from;
    }

    SqlWhere BuilderWhere()
    {
        SqlWhere where = new SqlWhere();

        // Name and phone use substring matching. Blank or whitespace-only values add no condition,
        // and the depart value must match exactly.
        if (NotEmptyAndNull(Request["name"])) where.Add("dep_name", Request["name"].ToString().ToString(), OperType.Contains, false);
        if (NotEmptyAndNull(Request["phone"])) where.Add("dep_phone", Request["phone"].ToString().ToString(), OperType.Contains, false);
        if (NotEmptyAndNull(Request["depart"])) where.Add("dep_did", Request["depart"].ToString(), OperType.Equals, false);
        return where;
    }

    bool NotEmptyAndNull(object value)
    {
        // Whitespace-only input counts as empty.
        if (value != null) return value.ToString().Trim() != string.Empty;
        return false;
    }

    SqlOrder BuilderOrder()
    {
        SqlOrder order = new SqlOrder();
        // The requested sort column must be listed in SortColumns; otherwise the request's sort is
        // ignored and the default order applies. Any order value other than "desc", ignoring case,
        // sorts ascending.
        if (Request["sort"] != null && Request["order"] != null && Request["sort"].ToString() != string.Empty && Array.IndexOf(SortColumns, Request["sort"].ToString()) >= 0)
        {
            string colname = Request["sort"].ToString();
            bool desc = Request["order"].ToString().ToLower() == "desc" ? true : false;
            order.Add(colname, desc);
            // dep_index ascending breaks ties within the chosen column. Without a valid sort, rows
            // come ordered by dep_index descending.
            order.Add("dep_index", false);
        }
        else order.Add("dep_index", true);

        return order;
    }
}
