/*
 * Shows a paged list of bookings that have passed the first verification (b_tVerify) but not yet
 * the second (b_mVerify), with optional name and equipment filters and a sortable column.
 * Page_Load binds the equipment options, then GetPageInfo assembles column, join, filter and order
 * builders into one Pageing call and renders the navigation bar from the total it returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TorleNo;
using EB_BLL;
using EB_DAL;
using EldaTor;
using Jayrock.Json;
using System.Web.SessionState;
using EvmeTix;
using System.Data;

public class sadmin_Booking_BookingNotAudit : System.Web.UI.Page, IRequiresSessionState
{
    protected sysadmin_NewHeader NewHeader;
    protected Repeater rptEquipment;
    protected Repeater rptData;
    protected Literal litPage;
    protected sadmin_NewFooter NewFooter;

    /// <summary>
    /// Sort columns accepted from the request, matched case-insensitively; any other "sort" value
    /// falls back to the default order in BuilderOrder.
    /// </summary>
    private static readonly HashSet<string> SortColumns = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
    {
        "id", "b_id", "b_index", "u_id", "u_user", "u_name", "e_name", "b_note", "b_stype",
        "b_start", "b_end", "b_tVerify", "b_tVerifyNote", "b_mVerify", "b_mVerifyNote", "b_cdate", "b_udate"
    };

    /// <summary>
    /// Runs on every load, including postbacks, so the equipment list and the booking page are
    /// rebound each time.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        EB_BLL.SOLLAZO_Equipment_BLL bEquipment = new SOLLAZO_Equipment_BLL();
        DataTable dt = bEquipment.GetOption();
        rptEquipment.DataSource = dt;
        rptEquipment.DataBind();

        GetPageInfo();
    }


    /// <summary>
    /// Maps the stored use-time type to its label; a value outside the three known cases yields an
    /// empty string.
    /// </summary>
    public string GetName(int stype)
    {
        string val = string.Empty;
        switch ((UseTimeDistribution)stype)
        {
            case EldaTor.UseTimeDistribution.Fixed:
                val = "指定使用时间";
                break;
            case EldaTor.UseTimeDistribution.Distribution:
                val = "由管理员分配";
                break;
            case EldaTor.UseTimeDistribution.Fixed_Distribution:
                val = "优先指定/允许分配";
                break;
        }
        return val;
    }
    /// <summary>
    /// Returns icon markup rather than text: a remove glyph for rejected, an ok glyph for passed,
    /// and an empty string for not yet verified or unknown values.
    /// </summary>
    public string GetVerify(int v)
    {
        string val = string.Empty;
        Verify veirfy = (Verify)v;
        switch (veirfy)
        {
            case Verify.NotVerify:
                val = "";
                break;
            case Verify.Not_Passed:
                val = "<i class='glyphicon glyphicon-remove'></i>";
                break;
            case Verify.Passed:
                val = "<i class='glyphicon glyphicon-ok'></i>";
                break;
        }
        return val;
    }

    /// <summary>
    /// int.TryParse writes 0 when parsing fails, so a non-numeric "page" or "rows" gives 0 instead
    /// of keeping the default.
    /// </summary>
    private void GetPageInfo()
    {
        //当前页1
        int CurrPageIndex = 1;
        //每页20条
        int OnePageOfDataCount = 20;
        //当前页
        if (Request["page"] != null) int.TryParse(Request["page"], out CurrPageIndex);
        //每行数量   
        if (Request["rows"] != null) int.TryParse(Request["rows"], out OnePageOfDataCount);

        EB_BLL.SOLLAZO_Booking_BLL bBooking = new SOLLAZO_Booking_BLL();

        TorleNo.SqlColumn sqlColumn = BuilderColumn();
        TorleNo.SqlFrom sqlFrom = BuilderFrom();
        TorleNo.SqlWhere sqlWhere = BuilderWhere();
        TorleNo.SqlOrder sqlOrder = BuilderOrder();
        int totalCount = 0;
        // Row bounds are 1-based and inclusive: page 3 with 20 rows gives firstNum (3-1)*20+1 = 41
        // and lastNum 41+20-1 = 60; page 1 gives 1 to 20.
        int firstNum = CurrPageIndex == 1 ? 1 : (CurrPageIndex - 1) * OnePageOfDataCount + 1;
        int lastNum = firstNum == 1 ? OnePageOfDataCount : firstNum + OnePageOfDataCount - 1;

        // The where clause and its parameters come from the same SqlWhere, so the parameter values
        // line up with the filters added in BuilderWhere.
        System.Data.DataTable dtBook = bBooking.Pageing(sqlColumn.ToColumn(), sqlFrom.ToFrom(), sqlWhere.ToWhere(), sqlOrder.ToOrder(), sqlWhere.ToParameter(), firstNum, lastNum, out totalCount);
        rptData.DataSource = dtBook;
        rptData.DataBind();

        StaticOper.markPageNav(this.Page, this.litPage, totalCount, CurrPageIndex, OnePageOfDataCount, BarDataMode.Client, 5);
    }

    private SqlColumn BuilderColumn()
    {
        SqlColumn sqlColumn = new SqlColumn();

        sqlColumn.Add("b_id", "id");
        sqlColumn.Add("b_index");
        sqlColumn.Add("u_id");
        sqlColumn.Add("u_user");
        sqlColumn.Add("u_name");
        sqlColumn.Add("e_name");
        sqlColumn.Add("b_note");
        sqlColumn.Add("b_stype");
        sqlColumn.Add("b_start");
        sqlColumn.Add("b_end");
        sqlColumn.Add("b_tVerify");
        sqlColumn.Add("b_tVerifyNote");
        sqlColumn.Add("b_mVerify");
        sqlColumn.Add("b_mVerifyNote");
        sqlColumn.Add("b_cdate");
        sqlColumn.Add("b_udate");

        return sqlColumn;
    }

    private SqlFrom BuilderFrom()
    {
        // Each booking row is joined to its equipment (b_eid = e_id) and its user (b_uid = u_id),
        // which supplies e_name and the u_ columns.
        SqlFrom sqlFrom = new SqlFrom(SOLLAZO_Booking_DAL.TableName);
        sqlFrom.InnerJoin(SOLLAZO_Booking_DAL.TableName, SOLLAZO_Equipment_DAL.TableName, "b_eid", "e_id");

        sqlFrom.InnerJoin(SOLLAZO_Booking_DAL.TableName, SOLLAZO_User_DAL.TableName, "b_uid", "u_id");

        return sqlFrom;
    }

    private SqlWhere BuilderWhere()
    {
        SqlWhere sqlWhere = new SqlWhere();

        // These two fixed conditions keep the list to bookings awaiting the second verification;
        // the request filters below are only added on top of them.
        sqlWhere.Add("b_tVerify", (int)EldaTor.Verify.Passed, needQuotationStrVal: false);
        sqlWhere.Add("b_mVerify", (int)EldaTor.Verify.NotVerify, needQuotationStrVal: false);

        if (NotEmptyAndNull(Request["u_name"])) sqlWhere.Add("u_name", Request["u_name"].ToString(), OperType.Contains, needQuotationStrVal: false);
        if (NotEmptyAndNull(Request["eid"])) sqlWhere.Add("e_id", Request["eid"].ToString(), needQuotationStrVal: false);

        return sqlWhere;
    }

    /// <summary>
    /// Whitespace-only values count as empty, so a blank search box adds no filter.
    /// </summary>
    private bool NotEmptyAndNull(object value)
    {
        return value != null && value.ToString().Trim() != string.Empty;
    }

    private SqlOrder BuilderOrder()
    {
        SqlOrder sqlOrder = new SqlOrder();

        // The sort column is used only when it is in SortColumns; the direction is descending only
        // for "desc" in any letter case, otherwise ascending.
        if (Request["sort"] != null && Request["order"] != null && Request["sort"].ToString() != string.Empty && SortColumns.Contains(Request["sort"].ToString()))
        {
            string order = Request["sort"].ToString();
            bool desc = Request["order"].ToString().ToLower() == "desc" ? true : false;

            sqlOrder.Add(order, desc);
            // b_index is added as an ascending secondary key, so rows with equal sort values keep
            // a stable order across pages.
            sqlOrder.Add("b_index", false);
        }
        else
        {
            sqlOrder.Add("b_index", false);
        }
        return sqlOrder;
    }
}
