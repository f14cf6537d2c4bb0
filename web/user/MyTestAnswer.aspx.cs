/*
 * Shows the logged-in user's questionnaire answers one page at a time. On load it runs the login
 * check, then reads page and rows from the request. It builds the column, FROM, WHERE and ORDER
 * pieces, passes them with an inclusive row range to the paging call, binds the returned table to
 * the repeater and renders page navigation from the record count. The WHERE clause ties rows to
 * the current login key, and a requested sort applies only when its column is in a fixed list.
 */
using System;
using System.Data;
using Jayrock.Json;

using EB_BLL;
using EvmeTix;
using TorleNo;
using EB_DAL;
using System.Web.UI;

public class user_MyTestAnswer : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected user_MyHeader MyHeader;
    protected System.Web.UI.WebControls.Repeater rptData;
    protected System.Web.UI.WebControls.Literal litPage;

    /// <summary>
    /// Whitelist checked by BuilderOrder; a sort name outside it falls back to the default aq_index
    /// ordering.
    /// </summary>
    private static readonly string[] SortableColumns = new string[]
    {
        "id", "aq_id", "aq_uid", "pq_name", "aq_index", "aq_answerStart", "aq_answerEnd",
        "aq_correct", "aq_error", "aq_cdate", "aq_udate"
    };

	protected System.Web.Profile.DefaultProfile Profile
	{
		get
		{
			return (System.Web.Profile.DefaultProfile)this.Context.Profile;
		}
	}
	protected System.Web.HttpApplication ApplicationInstance
	{
		get
		{
			return this.Context.ApplicationInstance;
		}
	}
    protected void Page_Load(object sender, EventArgs e)
    {
        // The login check runs before any query is built or run.
        SOLLAZO_User_BLL.NotLoginBack();

        GetPageInfo();
    }

    #region 绑定数据
    /// <summary>
    /// 获取问题
    /// </summary>
    private void GetPageInfo()
    {
        int page = 1;
        int rows = 14;
        if (Request["page"] != null)
        {
            // TryParse writes 0 to page when the text is not a number, so a bad value gives 0
            // rather than the default 1; the same holds for rows below.
            int.TryParse(Request["page"], out page);
        }
        if (Request["rows"] != null)
        {
            int.TryParse(Request["rows"], out rows);
        }
        //进入页面就加载数据
        PT_AnswerQuestionnaire_BLL tmpBLL = new PT_AnswerQuestionnaire_BLL();
        SqlColumn col = BuilderColumn();
        SqlFrom from = BuilderFrom();
        SqlWhere where = BuilderWhere();
        SqlOrder order = BuilderOrder();
        JsonObject result = new JsonObject();
        int recordCount = 0;
        // Inclusive row range: page 3 with 14 rows gives start 29 and end 42, while page 1 gives 1
        // to 14.
        int start = page == 1 ? 1 : (page - 1) * rows + 1;
        int end = start == 1 ? rows : start + rows - 1;
        DataTable dt = tmpBLL.Pageing(col.ToColumn(), from.ToFrom(), where.ToWhere(), order.ToOrder(), where.ToParameter(), start, end, out recordCount);
        this.rptData.DataSource = dt;
        this.rptData.DataBind();
        // recordCount comes from the paging call's out parameter.
        StaticOper.markPageNav(Page, litPage, recordCount, page, rows, 4, 5);
    }

    /// <summary>
    /// 填写列
    /// </summary>
    /// <returns></returns>
    private SqlColumn BuilderColumn()
    {
        SqlColumn col = new SqlColumn();
        col.Add("aq_id", "id");
        col.Add("aq_uid");
        col.Add("pq_name");
        col.Add("aq_index");
        col.Add("aq_answerStart");
        col.Add("aq_answerEnd");
        col.Add("aq_correct");
        col.Add("aq_error");
        col.Add("aq_cdate");
        col.Add("aq_udate");
        return col;
    }

    /// <summary>
    /// 创建From
    /// </summary>
    /// <returns></returns>
    private SqlFrom BuilderFrom()
    {
        SqlFrom from = new SqlFrom(PT_AnswerQuestionnaire_DAL.TableName);
        // Joins each answer row to its questionnaire on aq_pqid = pq_id, which supplies pq_name.
        from.InnerJoin(PT_AnswerQuestionnaire_DAL.TableName, PT_ProjectQuestionnaire_DAL.TableName, "aq_pqid", "pq_id");
        return from;
    }

    /// <summary>
    /// 创建where
    /// </summary>
    /// <returns></returns>
    private SqlWhere BuilderWhere()
    {
        SqlWhere where = new SqlWhere();
        where.Add("aq_uid", SOLLAZO_User_BLL.GetLoginKey(), TorleNo.OperType.Equals, false);
        return where;
    }

    private bool NotEmptyAndNull(object value)
    {
        return value != null && value.ToString().Trim() != string.Empty;
    }

    /// <summary>
    /// 创建排序
    /// </summary>
    /// <returns></returns>
    private SqlOrder BuilderOrder()
    {
        SqlOrder order = new SqlOrder();
        // Both sort and order must be present; any order value other than "desc"
        // (case-insensitive) sorts ascending, with aq_index ascending as the tie-breaker.
        if (Request["sort"] != null && Request["order"] != null && Request["sort"].ToString() != string.Empty
            && Array.IndexOf(SortableColumns, Request["sort"].ToString()) >= 0)
        {
            string sort = Request["sort"].ToString();
            bool descOrder = Request["order"].ToString().ToLower() == "desc" ? true : false;
            order.Add(sort, descOrder);
            order.Add("aq_index", false);
        }
        else
        {
            // The second argument is the descending flag, so the default order is aq_index
            // descending.
            order.Add("aq_index", true);
        }
        return order;
    }

    #endregion

    public user_MyTestAnswer()
    {
    }
}
