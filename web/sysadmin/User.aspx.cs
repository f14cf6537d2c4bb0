/*
 * An admin page that lists user records one page at a time and deletes a single record when a
 * "did" value is in the request. Page_Load first calls the admin login check. If "did" is present,
 * Delete writes a JSON result and ends the response, so the listing never runs. Otherwise
 * GetPageInfo reads the page and rows values and builds the column, table, filter and order pieces
 * from request values. It then fetches one page of rows plus the total count, binds them to the
 * repeater and renders navigation into litPage.
 */
using EB_BLL;
using EvmeTix;
using Jayrock.Json;
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class sysadmin_User : Page, IRequiresSessionState
{
protected sysadmin_NewHeader NewHeader1;
    protected Repeater rptData;
    protected Literal litPage;
protected sadmin_NewFooter NewFooter;

    /// <summary>
    /// Only a sort value found in this list, compared case-insensitively, reaches the ORDER clause.
    /// "id" is included because BuilderColumn exposes u_id under that alias.
    /// </summary>
    private static readonly string[] SortColumns = new string[] { "id", "u_id", "u_index", "u_user", "u_pass", "u_name", "u_phone", "u_sex", "u_note", "u_islogin", "u_cdate", "u_udate" };

    protected void Page_Load(object sender, EventArgs e)
    {

        EB_BLL.SOLLAZO_SystemAdmin_BLL.NotLoginBack();
        if (Request["did"] != null && Request["did"].ToString() != string.Empty)
        {
            Delete(Request["did"].ToString());
        }

        GetPageInfo();
    }

    /// <summary>
    /// Caches the DeleteParams result for this page instance. Empty means not yet computed, so an
    /// empty result from GetUrlQuery is recomputed on every call.
    /// </summary>
    string RemoveParams = string.Empty;
    /// <summary>
    /// 获取删除时移除的参数
    /// </summary>
    /// <returns></returns>
    public string DeleteParams()
    {
        if (RemoveParams == string.Empty)
        {
            RemoveParams = StaticOper.GetUrlQuery(this.Page, "did");
        }
        return RemoveParams;
    }

    private void Delete(string did)
    {
        StaticOper.NotLocalRefererBack(this);
        SOLLAZO_User_BLL bll = new SOLLAZO_User_BLL();
        JsonObject obj = new JsonObject();
        try
        {
            // A malformed did makes new Guid throw, and the catch below reports it with the same
            // state -1 message as a failed delete.
            if (bll.Delete(new Guid(did)))
            {
                obj.Accumulate("state", 1);
                obj.Accumulate("data", "已成功删除该项！");
            }
            else
            {
                obj.Accumulate("state", -1);
                obj.Accumulate("data", "失败！删除操作失败，该项可能已被删除，请刷新！");
            }
        }

        catch (Exception)
        {
            obj.Accumulate("state", -1);
            obj.Accumulate("data", "删除失败！是否存在关联信息");
        }
        Response.Write(obj);
        // Response.End stops the request here, so the client gets only the JSON and Page_Load
        // never reaches GetPageInfo.
        Response.End();
    }

    /// <summary>
    /// 分页获取数据列表
    /// </summary>
    private void GetPageInfo()
    {
        int pageIndex = 1;
        int pageSize = 14;
        if (Request["page"] != null)
        {
            // A non-numeric page value leaves pageIndex at 0, not the default 1, because TryParse
            // zeroes its out argument on failure; the same applies to rows.
            int.TryParse(Request["page"], out pageIndex);
        }
        if (Request["rows"] != null)
        {
            int.TryParse(Request["rows"], out pageSize);
        }
        SOLLAZO_User_BLL bll = new SOLLAZO_User_BLL();
        TorleNo.SqlColumn col = this.BuilderColumn();
        TorleNo.SqlFrom from = this.BuilderFrom();
        TorleNo.SqlWhere where = this.BuilderWhere();
        TorleNo.SqlOrder order = this.BuilderOrder();

        JsonObject jsonObj = new JsonObject();
        int totalCount = 0;
        // The row range is 1-based and inclusive, e.g. page 3 with 14 rows gives startIndex 29 and
        // endIndex 42, while page 1 gives 1 to pageSize.
        int startIndex = pageIndex == 1 ? 1 : (pageIndex - 1) * pageSize + 1;
        int endIndex = startIndex == 1 ? pageSize : startIndex + pageSize - 1;
        // Pageing fills totalCount, which markPageNav uses to work out how many pages to offer.
        DataTable dt = bll.Pageing(col.ToColumn(), from.ToFrom(), where.ToWhere(), order.ToOrder(), where.ToParameter(), startIndex, endIndex, out totalCount);

        
        rptData.DataSource = dt;
        rptData.DataBind();

        StaticOper.markPageNav(this.Page, litPage, totalCount, pageIndex, pageSize, 4, 5);
    }

    /// <summary>
    /// 创建列
    /// </summary>
    /// <returns></returns>
    private TorleNo.SqlColumn BuilderColumn()
    {
        TorleNo.SqlColumn col = new TorleNo.SqlColumn();
        // u_id is exposed under the alias "id"; every other column keeps its own name.
        col.Add("u_id", "id");
        col.Add("u_index");
        col.Add("u_user");
        col.Add("u_pass");
        col.Add("u_name");
        col.Add("u_phone");
        col.Add("u_sex");
        col.Add("u_note");
        col.Add("u_islogin");
        col.Add("u_cdate");
        col.Add("u_udate");
        return col;
    }


    /// <summary>
    /// 创建表
    /// </summary>
    /// <returns></returns>
    private TorleNo.SqlFrom BuilderFrom()
    {
        TorleNo.SqlFrom from = new TorleNo.SqlFrom(EB_DAL.SOLLAZO_User_DAL.TableName);
        return from;
    }


    /// <summary>
    /// 创建查询条件
    /// </summary>
    /// <returns></returns>
    private TorleNo.SqlWhere BuilderWhere()
    {
        // A filter is added only for a non-blank request value. The Guid, Int32, Boolean and
        // DateTime conversions throw on unparsable input, and nothing here catches that.
        TorleNo.SqlWhere where = new TorleNo.SqlWhere();
        if (this.NotEmptyAndNull(Request["u_id"]))
        {
            where.Add("u_id", new Guid(Request["u_id"].ToString().Trim()));
        }
        if (this.NotEmptyAndNull(Request["u_index"]))
        {
            where.Add("u_index", Convert.ToInt32(Request["u_index"].ToString().Trim()));
        }
        if (this.NotEmptyAndNull(Request["u_user"]))
        {
            where.Add("u_user", Request["u_user"].ToString());
        }
        if (this.NotEmptyAndNull(Request["u_pass"]))
        {
            where.Add("u_pass", Request["u_pass"].ToString());
        }
        // u_name is the only filter given OperType.Contains; the others use Add's default
        // operator.
        if (this.NotEmptyAndNull(Request["u_name"]))
        {
            where.Add("u_name", Request["u_name"].ToString(),TorleNo.OperType.Contains);
        }
        if (this.NotEmptyAndNull(Request["u_phone"]))
        {
            where.Add("u_phone", Request["u_phone"].ToString());
        }
        if (this.NotEmptyAndNull(Request["u_sex"]))
        {
            where.Add("u_sex", Request["u_sex"].ToString());
        }
        if (this.NotEmptyAndNull(Request["u_note"]))
        {
            where.Add("u_note", Request["u_note"].ToString());
        }
        if (this.NotEmptyAndNull(Request["u_islogin"]))
        {
            where.Add("u_islogin", Convert.ToBoolean(Request["u_islogin"].ToString().Trim()));
        }
        if (this.NotEmptyAndNull(Request["u_cdate"]))
        {
            where.Add("u_cdate", DateTime.Parse(Request["u_cdate"].ToString().Trim()));
        }
        if (this.NotEmptyAndNull(Request["u_udate"]))
        {
            where.Add("u_udate", DateTime.Parse(Request["u_udate"].ToString().Trim()));
        }

        return where;
    }

    private bool NotEmptyAndNull(object value)
    {
        // Whitespace-only values count as empty, so they add no filter.
        return value != null && value.ToString().Trim() != string.Empty;
    }

    /// <summary>
    /// 创建排序
    /// </summary>
    /// <returns></returns>
    private TorleNo.SqlOrder BuilderOrder()
    {
        TorleNo.SqlOrder order = new TorleNo.SqlOrder();
        // A requested sort is used only when both sort and order are present and sort is in
        // SortColumns; anything else falls back to the default order.
        if (Request["sort"] != null && Request["order"] != null && Request["sort"].ToString() != string.Empty
            && SortColumns.Contains(Request["sort"].ToString(), StringComparer.OrdinalIgnoreCase))
        {
            string sort = Request["sort"].ToString();
            // Any order value other than "desc", in any letter case, sorts ascending.
            bool desc = Request["order"].ToString().ToLower() == "desc" ? true : false;
            order.Add(sort, desc);
            // u_index ascending is the second key, giving a stable order when the chosen column
            // has equal values.
            order.Add("u_index", false);
        }
        else
        {
            order.Add("u_index", true);
        }
        return order;
    }
}
