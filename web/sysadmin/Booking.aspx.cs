/*
 * Serves an admin page that lists bookings. The equipment list is bound to one repeater.
 * Query-string values for paging, filtering and sorting are then turned into column, from, where
 * and order builders, whose text and parameters feed one paged query bound to a second repeater.
 * Rows are always limited to bookings with b_tVerify equal to 1, and the total count drives the
 * page navigation literal. GetName and GetVerify turn stored numeric codes into display text.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EB_BLL;
using TorleNo;
using EB_DAL;
using EldaTor;
using EvmeTix;
using System.Data;
using Jayrock.Json;
using System.Text.RegularExpressions;

public partial class sysadmin_Booking : System.Web.UI.Page
{
    /// <summary>
    /// Runs on every request, postbacks included, and the login check comes before any data is
    /// queried.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        SOLLAZO_SystemAdmin_BLL.NotLoginBack();
        SOLLAZO_Equipment_BLL bll = new SOLLAZO_Equipment_BLL();
        DataTable dt = bll.GetOption();
        rptEquipment.DataSource = dt;
        rptEquipment.DataBind();


        GetPageInfo();
    }

    public string GetName(int stype)
    {
        string result = string.Empty;
        // Maps the stored time-distribution code to a label; a code outside the three cases
        // returns an empty string.
        switch ((UseTimeDistribution)stype)
        {
            case UseTimeDistribution.Fixed:
                result = "指定使用时间";
                break;
            case UseTimeDistribution.Distribution:
                result = "由管理员分配";
                break;
            case UseTimeDistribution.Fixed_Distribution:
                result = "优先指定/允许分配";
                break;
        }
        return result;
    }
    public string GetVerify(int v)
    {
        string result = string.Empty;
        // Returns icon markup for rejected or passed bookings, and an empty string for not yet
        // verified or any other code.
        Verify va = (Verify)v;
        switch (va)
        {
            case Verify.NotVerify:
                result = "";
                break;
            case Verify.Not_Passed:
                result = "<i class='glyphicon glyphicon-remove'></i>";
                break;
            case Verify.Passed:
                result = "<i class='glyphicon glyphicon-ok'></i>";
                break;
            default:
                break;
        }
        return result;
    }
    private void GetPageInfo()
    {
        int pageIndex = 1;
        int pageSize = 20;
        // If page or rows is absent, the defaults of page 1 and 20 rows are kept.
        if (Request["page"] != null)
        {
            int.TryParse(Request["page"], out pageIndex);
        }
        if (Request["rows"] != null)
        {
            int.TryParse(Request["rows"], out pageSize);
        }
        SOLLAZO_Booking_BLL bll = new SOLLAZO_Booking_BLL();
        SqlColumn column = BuilderColumn();
        SqlFrom from = BuilderFrom();
        SqlWhere where = BuilderWhere();
        SqlOrder order = BuilderOrder();
        JsonObject json = new JsonObject();
        int totalCount = 0;
        // Converts a 1-based page number into an inclusive row range: page 3 with 20 rows gives 41
        // to 60, and page 1 gives 1 to 20.
        int startIndex = pageIndex == 1 ? 1 : (pageIndex - 1) * pageSize + 1;
        int endIndex = startIndex == 1 ? pageSize : startIndex + pageSize - 1;
        // The where text and its parameters both come from the same SqlWhere instance, so they
        // stay matched.
        DataTable dt = bll.Pageing(column.ToColumn(), from.ToFrom(), where.ToWhere(), order.ToOrder(), where.ToParameter(), startIndex, endIndex, out totalCount);
        rptData.DataSource = dt;
        rptData.DataBind();
        StaticOper.markPageNav(this.Page, litPage, totalCount, pageIndex, pageSize);
    }
    private SqlColumn BuilderColumn()
    {
        SqlColumn column = new SqlColumn();
        column.Add("b_id", "id");
        column.Add("b_index");
        column.Add("u_id");
        column.Add("u_user");
        column.Add("u_name");
        column.Add("e_name");
        column.Add("b_note");
        column.Add("b_stype");
        column.Add("b_start");
        column.Add("b_end");
        column.Add("b_tVerify");
        column.Add("b_tVerifyNote");
        column.Add("b_mVerify");
        column.Add("b_mVerifyNote");
        column.Add("b_cdate");
        column.Add("b_udate");
        column.Add("p_name");
        return column;
    }
    private SqlFrom BuilderFrom()
    {
        SqlFrom from = new SqlFrom(SOLLAZO_Booking_DAL.TableName);
        // The inner joins drop bookings without a matching equipment or user row, while the left
        // outer join keeps bookings with no project and leaves p_name null.
        from.InnerJoin(SOLLAZO_Booking_DAL.TableName, SOLLAZO_Equipment_DAL.TableName, "b_eid", "e_id");
        from.InnerJoin(SOLLAZO_Booking_DAL.TableName, SOLLAZO_User_DAL.TableName, "b_uid", "u_id");
        from.LeftOutJoin(SOLLAZO_Booking_DAL.TableName, SOLLAZO_Project_DAL.TableName, "b_pid", "p_id");
        return from;
    }
    private SqlWhere BuilderWhere()
    {
        SqlWhere where = new SqlWhere();
        //前端，只查已经通过【技术员】审核的
        where.Add("b_tVerify", 1, OperType.Equals);
        // Whitespace-only values count as absent, and a state that does not parse as an integer
        // adds no filter.
        if (NotEmptyAndNull(Request["state"]))
        {
            int state=-2;
            if (int.TryParse(Request["state"], out state))
            {
                where.Add("b_mVerify", state, OperType.Equals);
            }
        }
        if (NotEmptyAndNull(Request["u_name"]))
        {
            where.Add("u_name", Request["u_name"].ToString(), OperType.Contains);
        }
        if (NotEmptyAndNull(Request["eid"]))
        {
            where.Add("e_id", Request["eid"].ToString(), OperType.Equals);
        }
        return where;
    }
    private bool NotEmptyAndNull(object value)
    {
        // Trimming makes a value of only spaces count as empty.
        return value != null && value.ToString().Trim() != string.Empty;
    }
    private SqlOrder BuilderOrder()
    {
        SqlOrder order = new SqlOrder();
        // The sort column is used only if it matches the identifier pattern of a letter or
        // underscore followed by letters, digits or underscores; otherwise, or when order is
        // missing, the default order applies.
        if (Request["sort"] != null && Request["order"] != null && Request["sort"].ToString() != string.Empty
            && Regex.IsMatch(Request["sort"].ToString(), "^[A-Za-z_][A-Za-z0-9_]*$"))
        {
            string sort = Request["sort"].ToString();
            // Any order value other than desc, in any letter case, sorts ascending.
            bool desc = Request["order"].ToString().ToLower() == "desc" ? true : false;
            order.Add(sort, desc);
            // After the chosen column, b_index ascending breaks ties.
            order.Add("b_index", false);
        }
        else
        {
            order.Add("b_index", true);
        }
        return order;
    }
}
