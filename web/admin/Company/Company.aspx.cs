/*
 * Lists company records in a repeater, with paging, filtering and sorting taken from the request,
 * and also answers delete requests. Page_Load first calls the admin login check. If "did" or
 * "dlist" is present, it runs a delete that writes a JSON object with state and data and then ends
 * the response, so the list is built only when no delete was asked for. For the list, GetPageInfo
 * builds column, source, filter and order objects and passes them with a row range to Pageing,
 * then binds the returned table and writes page navigation into litPage.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Jayrock.Json;
using TorleNo;
using EB_BLL;
using EB_DAL;
using EldaTor;
using EvmeTix;

/// <summary>
///default 的摘要说明
/// </summary>
public partial class admin_Company_Company : System.Web.UI.Page
{
	/// <summary>
	/// Cache for DeleteParams; an empty value means the query lookup has not yet given a result, so
	/// it is repeated on the next call.
	/// </summary>
	private string RemoveParams = string.Empty;

	/// <summary>
	/// 允许排序的列
	/// </summary>
	private static readonly string[] SortColumns = { "id", "cy_id", "cy_index", "cy_name", "cy_address", "cy_note", "cy_cdate", "cy_udate" };

	/// <summary>
	/// 删除时要去掉参数
	/// </summary>
	public string DeleteParams()
	{
		if (this.RemoveParams == string.Empty)
			this.RemoveParams = StaticOper.GetUrlQuery(this.Page, "did");
		return this.RemoveParams;
	}

	protected void Page_Load(object sender, EventArgs e)
	{
        SOLLAZO_SystemAdmin_BLL.NotLoginBack();
		// A request with both "did" and "dlist" only deletes the single item, because that Delete
		// ends the response.
		if (Request["did"] != null && Request["did"].ToString() != string.Empty)
			Delete(Request["did"].ToString());
		if (Request["dlist"] != null && Request["dlist"].ToString() != string.Empty)
			Delete(Request["dlist"].ToString().Split(','));

		GetPageInfo();
	}

	
	#region 删除信息
	/// <summary>
	/// 删除单项信息，并输出json对象
	/// </summary>
	/// <param name="did">删除单项信息标识</param>
	private void Delete(string did)
	{
		// The referer check runs before the business object is created or anything is deleted.
		StaticOper.NotLocalRefererBack(this);
		SOLLAZO_Company_BLL bll = new SOLLAZO_Company_BLL();
		JsonObject json = new JsonObject();
		try
		{
			// A malformed id makes the Guid constructor throw, and the catch below answers it with
			// state -1, like any other exception.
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
		catch (Exception err)//若删除异常
		{
			json.Accumulate("state", -1);
			json.Accumulate("data", "删除失败！是否存在关联信息");
		}

		// Response.End stops the page here, so the JSON is the whole response body.
		Response.Write(json);
		Response.End();
	}

	#region 批量删除
	/// <summary>
	/// 批量删除
	/// </summary>
	/// <param name="list">删除列表</param>
	private void Delete(string[] list)
	{
		StaticOper.NotLocalRefererBack(this);
		SOLLAZO_Company_BLL bll = new SOLLAZO_Company_BLL();

		JsonObject json = new JsonObject();

		int result = bll.Delete(list);
		// State is 1 whatever count comes back, including 0.
		json.Accumulate("state", 1);
		json.Accumulate("data", string.Format("共删除{0}项！", result));

		Response.Write(json);
		Response.End();
	}
	#endregion
	#endregion

	#region 查询
	private void GetPageInfo()
	{
		// These defaults apply when "page" or "rows" is absent.
		int pageIndex = 1;
		int pageSize = 14;
		if (Request["page"] != null)
			int.TryParse(Request["page"], out pageIndex);
		if (Request["rows"] != null)
			int.TryParse(Request["rows"], out pageSize);

		SOLLAZO_Company_BLL bll = new SOLLAZO_Company_BLL();
		SqlColumn c = BuilderColumn();
		SqlFrom f = BuilderFrom();
		SqlWhere w = BuilderWhere();
		SqlOrder o = BuilderOrder();

		JsonObject json = new JsonObject();
		int recordCount = 0;

		// For example, page 3 with 14 rows gives rows 29 to 42, and page 1 gives rows 1 to 14.
		int fromIndex = pageIndex == 1 ? pageIndex : (pageIndex - 1) * pageSize + 1;
		int toIndex = fromIndex == 1 ? pageSize : fromIndex + pageSize - 1;
		DataTable rows = bll.Pageing(c.ToColumn(), f.ToFrom(), w.ToWhere(), o.ToOrder(), w.ToParameter(), fromIndex, toIndex, out recordCount);
		this.rptData.DataSource = rows;
		this.rptData.DataBind();
		StaticOper.markPageNav(this.Page, litPage, recordCount, pageIndex, pageSize, 4, 5);
	}

	/// <summary>
	/// 构造查询结果
	/// </summary>
	/// <returns>SqlColumn</returns>
	private SqlColumn BuilderColumn()
	{
		SqlColumn column = new SqlColumn();
		// cy_id is added with the second argument "id", which is also a name in SortColumns.
		column.Add("cy_id", "id");
		column.Add("cy_index");
		column.Add("cy_name");
		column.Add("cy_address");
		column.Add("cy_note");
		column.Add("cy_cdate");
		column.Add("cy_udate");
		return column;
	}

	/// <summary>
	/// 构造查询源
	/// </summary>
	/// <returns>SqlFrom</returns>
	private SqlFrom BuilderFrom()
	{
		return new SqlFrom(SOLLAZO_Company_DAL.TableName);
	}

	/// <summary>
	/// 构造筛选条件
	/// </summary>
	/// <returns>SqlWhere</returns>
	private SqlWhere BuilderWhere()
	{
		SqlWhere where = new SqlWhere();

		// Each filter is added only when its value is non-blank. Guid, Convert.ToInt32 and
		// DateTime.Parse throw on malformed values, and nothing here catches them.
		if (NotEmptyAndNull(Request["cy_id"]))
			where.Add("cy_id", new Guid(Request["cy_id"].ToString().Trim()));
		if (NotEmptyAndNull(Request["cy_index"]))
			where.Add("cy_index", Convert.ToInt32(Request["cy_index"].ToString().Trim()));
		if (NotEmptyAndNull(Request["cy_name"]))
			where.Add("cy_name", Request["cy_name"].ToString());
		if (NotEmptyAndNull(Request["cy_address"]))
			where.Add("cy_address", Request["cy_address"].ToString());
		if (NotEmptyAndNull(Request["cy_note"]))
			where.Add("cy_note", Request["cy_note"].ToString());
		if (NotEmptyAndNull(Request["cy_cdate"]))
			where.Add("cy_cdate", DateTime.Parse(Request["cy_cdate"].ToString().Trim()));
		if (NotEmptyAndNull(Request["cy_udate"]))
			where.Add("cy_udate", DateTime.Parse(Request["cy_udate"].ToString().Trim()));

		return where;
	}

	private bool NotEmptyAndNull(object value)
	{
		// A value that is only whitespace counts as empty.
		return value != null && value.ToString().Trim() != string.Empty;
	}

	/// <summary>
	/// 构造排序方方式
	/// </summary>
	/// <returns>SqlOrder</returns>
	private SqlOrder BuilderOrder()
	{
		SqlOrder order = new SqlOrder();

		// The sort column is used only if it exactly matches an entry in SortColumns. Otherwise
		// the list is ordered by cy_index, with true passed as the desc flag.
		if (Request["sort"] != null && Request["order"] != null && Request["sort"].ToString() != string.Empty && Array.IndexOf(SortColumns, Request["sort"].ToString()) >= 0)
		{
			string sort = Request["sort"].ToString();
			// Any order value other than "desc", compared case-insensitively, gives ascending.
			bool desc = Request["order"].ToString().ToLower() == "desc" ? true : false;
			order.Add(sort, desc);
			// cy_index ascending breaks ties within the chosen sort.
			order.Add("cy_index", false);
		}
		else
			order.Add("cy_index", true);

		return order;
	}
	#endregion
}
