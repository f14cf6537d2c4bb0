/*
 * Shows the logged-in user's bookings whose b_mVerify is still NotVerify as a paged, sortable
 * list, and deletes one of them when a "did" query value is given. Page_Load calls the login
 * check, then either handles the delete, which writes a JSON reply and ends the response, or
 * builds the column, join, filter and order objects and asks the booking BLL for one page. The
 * rows are bound to the repeater and the page links are rendered into litPage. GetName, GetVerify
 * and DeleteParams are public and return display text or a query string.
 */
using System;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EB_BLL;
using TorleNo;
using EvmeTix;
using EldaTor;
using Jayrock.Json;
using EB_DAL;
using System.Data;


public class user_Main : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    #region 参数定义

    //转递的参数。列：参数名称
    private string RemoveParams = String.Empty;

    #endregion
    #region 控件定义
    protected user_MyHeader MyHeader;
    protected System.Web.UI.WebControls.Repeater rptData;
    protected System.Web.UI.WebControls.Literal litPage;
    #endregion
        #region 事件

        protected void Page_Load(object sender, EventArgs e)
    {


        // Called first, so it comes before both the delete branch and the listing.
        SOLLAZO_User_BLL.NotLoginBack();

        if (Request["did"] != null && Request["did"].ToString() != String.Empty)
        {
            // Delete ends the response, so a delete request returns only JSON and GetPageInfo is
            // not reached.
            Delete(Request["did"].ToString());
        }

        GetPageInfo();
    }


    //获取预约方式
    public string GetName(int stype) {
        // A value that matches no case returns an empty string.
        string tname = string.Empty;
        switch ((UseTimeDistribution)stype) { 
            case UseTimeDistribution.Fixed:
                tname = "指定预约时间";
                break;
            case UseTimeDistribution.Distribution:
                tname = "由管理员分配";
                break;
            case UseTimeDistribution.Fixed_Distribution:
                tname = "优先指定/允许分配";
                break;

        }

        return tname;
    }

    //获取审批状态
    public string GetVerify(int v)
    {

        string icon = string.Empty;

        // The cast does no range check: an unknown number and NotVerify both give an empty string.
        var typeV = (Verify)v;
        switch (typeV)
        { 

            case Verify.NotVerify:
                icon = "";
                break;
            case Verify.Not_Passed:
                icon = "<i class='glyphicon glyphicon-remove'></i>";
                break;

            case Verify.Passed:
                icon = "<i class='glyphicon glyphicon-ok'></i>";
                break;
        }

        return icon;
    }

    /// <summary>
    /// 移除指定参数后的字符串。主要用于页面传参后，页面设有刷新功能。
    /// </summary>
    public string DeleteParams()
    {
        // The result is cached in the field, so GetUrlQuery runs once per request unless it
        // returns an empty string.
        if (RemoveParams == string.Empty)
        {
            RemoveParams = StaticOper.GetUrlQuery(Page, "did");
        }

        return RemoveParams;
    }
   #endregion
    #region 私有逻辑

    /// <summary>
    /// 回退预约时的删除操作
    /// </summary>
    private void Delete(string did)
    {
        SOLLAZO_Booking_BLL bll = new SOLLAZO_Booking_BLL();
        JsonObject js = new JsonObject();
        try
        {
            // A malformed id makes the Guid constructor throw, and the catch below reports it as a
            // failed delete.
            Guid id = new Guid(did);
            // The ownership check runs before the delete, so only rows whose b_uid equals the
            // login key can be removed, and a row that is already gone gives the same message.
            if (!IsOwnBooking(id))
            {
                js.Accumulate("state", -1);
                js.Accumulate("data", "失败！删除操作失败，该项可能已被删除，请刷新！");
            }
            else if (bll.Delete(id))
            {
                js.Accumulate("state", 1);
                js.Accumulate("data", "已成功删除该项！");
            }
            else
            {
                js.Accumulate("state", -1);
                js.Accumulate("data", "失败！删除操作失败，该项可能已被删除，请刷新！");
            }
        }
        catch (Exception)
        {
            // Catches the Guid parse and any exception from the BLL, including one raised by the
            // delete itself.
            js.Accumulate("state", -1);
            js.Accumulate("data", "删除失败！是否存在关联信息");
        }

        Response.Write(js);
        Response.End();


    }

    /// <summary>
    /// 判断该预约是否属于当前登录用户
    /// </summary>
    private bool IsOwnBooking(Guid id)
    {
        SOLLAZO_Booking_BLL bll = new SOLLAZO_Booking_BLL();
        TorleNo.SqlWhere w = new TorleNo.SqlWhere();
        w.Add("b_id", id, TorleNo.OperType.Equals);
        w.Add("b_uid", SOLLAZO_User_BLL.GetLoginKey(), TorleNo.OperType.Equals);
        TorleNo.SqlOrder o = new TorleNo.SqlOrder();
        o.Add("b_index", true);

        int totalcount = 0;
        // Only totalcount is used here: a one-row page is requested and the returned table is
        // discarded.
        bll.Pageing(BuilderColumn().ToColumn(), BuilderFrom().ToFrom(), w.ToWhere(), o.ToOrder(), w.ToParameter(), 1, 1, out totalcount);
        return totalcount > 0;
    }


    #region 分页操作相关方法

    /// <summary>
    /// 获取分页信息
    /// </summary>
    private void GetPageInfo()
    {
        //默认页大小
        int page = 1;
        int rows = 10;

        if (Request["page"] != null)
        {
            // If the value does not parse, TryParse sets page to 0 rather than keeping the default
            // of 1, and rows behaves the same way below.
            int.TryParse(Request["page"], out page);
        }
        if (Request["rows"] != null)
        {
            int.TryParse(Request["rows"], out rows);
        }

        SOLLAZO_Booking_BLL bll = new SOLLAZO_Booking_BLL();
        TorleNo.SqlColumn c = BuilderColumn();
        TorleNo.SqlFrom f = BuilderFrom();
        TorleNo.SqlWhere w = BuilderWhere();
        TorleNo.SqlOrder o = BuilderOrder();


        int totalcount = 0;
        // Row indexes are 1-based and inclusive. For example, page 3 with 10 rows gives rows 21 to
        // 30, and page 1 gives rows 1 to 10.
        int firstindex = page == 1 ? 1 : (page - 1) * rows + 1;
        int lastindex = firstindex == 1 ? rows : firstindex + rows - 1;

        DataTable dt = bll.Pageing(c.ToColumn(), f.ToFrom(), w.ToWhere(), o.ToOrder(), w.ToParameter(), firstindex, lastindex, out totalcount);


        rptData.DataSource = dt;
        rptData.DataBind();

        StaticOper.markPageNav(Page, litPage, totalcount, page, rows, 4, 5);




    }


    /// <summary>
    /// 私有方法：生成列s
    /// </summary>
    private TorleNo.SqlColumn BuilderColumn()
    {

        TorleNo.SqlColumn c = new TorleNo.SqlColumn();
        // b_id is given the alias "id" in the result set.
        c.Add("b_id", "id");
        c.Add("b_index");
        c.Add("b_uid");
        c.Add("e_name");
        c.Add("b_note");
        c.Add("b_stype");
        c.Add("b_start");
        c.Add("b_end");
        c.Add("b_tVerify");
        c.Add("b_tVerifyNote");
        c.Add("b_mVerify");
        c.Add("b_mVerifyNote");
        c.Add("b_cdate");
        c.Add("b_udate");
        return c;
    }

    private TorleNo.SqlFrom BuilderFrom()
    {
        TorleNo.SqlFrom f = new TorleNo.SqlFrom(EB_DAL.SOLLAZO_Booking_DAL.TableName);
        // The inner join on b_eid = e_id supplies e_name and leaves out any booking that has no
        // matching equipment row.
        f.InnerJoin(EB_DAL.SOLLAZO_Booking_DAL.TableName, EB_DAL.SOLLAZO_Equipment_DAL.TableName, "b_eid", "e_id");




        return f;
    }

    private TorleNo.SqlWhere BuilderWhere()
    {
        TorleNo.SqlWhere w = new TorleNo.SqlWhere();
        w.Add("b_uid", SOLLAZO_User_BLL.GetLoginKey(), TorleNo.OperType.Equals);
        // Limits the list to bookings that have not yet been given a b_mVerify result.
        w.Add("b_mVerify", (int)Verify.NotVerify, TorleNo.OperType.Equals);
        return w;
    }



    /// <summary>
    /// 判断值是否非空
    /// </summary>
    private bool NotEmptyAndNull(object value)
    {
        // A value that is only whitespace counts as empty.
        return value != null && value.ToString().Trim() != string.Empty;
    }



    /// <summary>
    /// 私有方法：创建排序
    /// </summary>
    private TorleNo.SqlOrder BuilderOrder()
    {

        TorleNo.SqlOrder o = new TorleNo.SqlOrder();

        // Sorting needs both sort and order, and the pattern lets only identifier-like column
        // names reach the order clause.
        if (Request["sort"] != null && Request["order"] != null && Request["sort"].ToString() != string.Empty
            && Regex.IsMatch(Request["sort"].ToString(), "^[A-Za-z_][A-Za-z0-9_]*$"))
        {
            string f = Request["sort"].ToString();
            // "desc" in any letter case maps to true and every other value maps to false. b_index
            // is then added second as a tie-breaker.
            bool ascOrder= Request["order"].ToString().ToLower() == "desc" ? true : false;
            o.Add(f, ascOrder);
            o.Add("b_index", false);
        }
        else
        {
            //默认顺序排序
            o.Add("b_index", true);

        }

        return o;

    }
    #endregion
    #endregion
}
