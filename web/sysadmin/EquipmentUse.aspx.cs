/*
 * Serves an admin page that lists equipment usage records and answers delete requests with JSON.
 * Page_Load checks login first. A "did" query value deletes one record, and a comma-separated
 * "dlist" deletes several; either path writes JSON and ends the response. Otherwise the equipment
 * options are bound, and GetPageInfo builds column, join, filter and order pieces, fetches one
 * page of rows from the BLL, binds them to rptData and renders page navigation.
 */
using System;
using System.Linq;
using System.Web;
using Jayrock.Json;

using EvmeTix;
using EB_BLL;
using EB_DAL;
using TorleNo;

public partial class sysadmin_EquipmentUse : System.Web.UI.Page
{
    /// <summary>
    /// IsSortable checks against this list, ignoring case; a sort value not listed here falls back
    /// to the default eu_index order.
    /// </summary>
    private static readonly string[] SortableColumns = new string[]
    {
        "id", "eu_id", "eu_index", "u_user", "u_name", "e_name", "b_index", "eu_start", "eu_end", "p_name"
    };

    /// <summary>
    /// Cache for DeleteParams; empty means it has not yet been computed for this page instance.
    /// </summary>
    private string RemoveParams = string.Empty;
    protected void Page_Load(object sender, EventArgs e)
    {
        SOLLAZO_SystemAdmin_BLL.NotLoginBack();
        // The single delete is checked before the list delete, and both end the response, so at
        // most one runs per request.
        if (Request["did"] != null && Request["did"].ToString() != string.Empty)
        {
            Delete(Request["did"].ToString());
        }
        if (Request["dlist"] != null && Request["dlist"].ToString() != string.Empty)
        {
            Delete(Request["dlist"].ToString().Split(','));
        }
        GetEquipment();
        GetPageInfo();
    }
    public void GetEquipment()
    {
        SOLLAZO_Equipment_BLL bllEquipment = new SOLLAZO_Equipment_BLL();
        System.Data.DataTable dtEquipment = bllEquipment.GetOption();
        //绑定数据源
        rptEquipment.DataSource = dtEquipment;
        rptEquipment.DataBind();
    }
    public string DeleteParams()
    {
        if (RemoveParams == string.Empty)
        {
            // Computed on the first call and reused on later calls in the same request.
            RemoveParams = StaticOper.GetUrlQuery(this.Page, "did");
        }
        return RemoveParams;
    }
    #region 具体操作方法//扩展此处，定制删除方式
    //删除操作
    private void Delete(string did)
    {
        StaticOper.NotLocalRefererBack(this);
        SOLLAZO_EquipmentUse_BLL bllSvc = new SOLLAZO_EquipmentUse_BLL();
        JsonObject jsonReturn = new JsonObject();
        //执行数据库删除
        try
        {
            // A did value that is not a GUID makes new Guid throw FormatException, which the catch
            // below turns into state -1.
            if (bllSvc.Delete(new Guid(did)))
            {
                //删除成功返回1作为标识，表格上的操作凭此以显示提示信息
                jsonReturn.Accumulate("state", 1);
                jsonReturn.Accumulate("data", "已成功删除该项！");
            }
            else
            {
                jsonReturn.Accumulate("state", -1);
                jsonReturn.Accumulate("data", "失败！删除操作失败，该项可能已被删除，请刷新！");
            }
        }
        catch (Exception)
        {
            jsonReturn.Accumulate("state", -1);
            jsonReturn.Accumulate("data", "删除失败！是否存在关联信息");
        }
        // Response.End stops the request here, so Page_Load never reaches the grid binding.
        Response.Write(jsonReturn);
        Response.End();
    }
    //批量删除方式
    private void Delete(string[] list)
    {
        StaticOper.NotLocalRefererBack(this);
        SOLLAZO_EquipmentUse_BLL bllSvc = new SOLLAZO_EquipmentUse_BLL();
        JsonObject jsonReturn = new JsonObject();
        // The reply always carries state 1; the count from the BLL tells how many rows were
        // removed.
        int count = bllSvc.Delete(list);

        //删除成功返回1作为标识，表格上的操作凭此以显示提示信息
        jsonReturn.Accumulate("state", 1);
        jsonReturn.Accumulate("data", string.Format("共删除{0}项！", count));

        Response.Write(jsonReturn);
        Response.End();
    }
    #endregion

    #region 绑定数据表格//扩展此处，定制绑定数据表格方式
    /// <summary>
    /// 获取分页数据
    /// </summary>
    private void GetPageInfo()
    {
        //获取当前第几页（easyUI控件）
        int page = 1;
        //获取每页行数（easyUI控件）
        int rows = 14;
        //对页码和每页显示条数赋值
        if (Request["page"] != null)
        {
            // TryParse writes 0 into page when the text is not a number, which replaces the
            // default of 1.
            int.TryParse(Request["page"], out page);
        }
        if (Request["rows"] != null)
        {
            int.TryParse(Request["rows"], out rows);
        }
        SOLLAZO_EquipmentUse_BLL bllSvc = new SOLLAZO_EquipmentUse_BLL();
        //拼接SQL语句
        SqlColumn sc = BuilderColumn();
        SqlFrom sf = BuilderFrom();
        SqlWhere sw = BuilderWhere();
        SqlOrder so = BuilderOrder();
        JsonObject jo = new JsonObject();
        int count = 0;
        //生成分页后的DataTable
        int start = (page == 1) ? 1 : ((page - 1) * rows + 1);
        int end = (start == 1) ? rows : start + rows - 1;
        // count comes back as an out value and is passed to markPageNav to build the navigation.
        System.Data.DataTable dt = bllSvc.Pageing(sc.ToColumn(), sf.ToFrom(), sw.ToWhere(), so.ToOrder(),
                                            sw.ToParameter(), start, end, out count);
        //绑定数据源
        rptData.DataSource = dt;
        rptData.DataBind();
        //将分页导航绑定到控件上
        StaticOper.markPageNav(this.Page, litPage, count, page, rows, 4, 5);
    }
    //拼接列的SQL
    private SqlColumn BuilderColumn()
    {
        SqlColumn sc = new SqlColumn();
        sc.Add("eu_id", "id");
        sc.Add("eu_index");
        sc.Add("u_user");
        sc.Add("u_name");
        sc.Add("e_name");
        sc.Add("b_index");
        sc.Add("eu_start");
        sc.Add("eu_end");
        sc.Add("p_name");
        return sc;
    }
    //拼接表名的SQL
    private SqlFrom BuilderFrom()
    {
        SqlFrom sf = new SqlFrom(SOLLAZO_EquipmentUse_DAL.TableName);
        // Users and equipment are joined with inner joins, and bookings and projects with left
        // outer joins, each on a foreign column of the usage table.
        sf.InnerJoin(SOLLAZO_EquipmentUse_DAL.TableName,
            SOLLAZO_User_DAL.TableName,
            "eu_uid",
            "u_id");
        sf.InnerJoin(SOLLAZO_EquipmentUse_DAL.TableName,
            SOLLAZO_Equipment_DAL.TableName,
            "eu_eid",
            "e_id");
        sf.LeftOutJoin(SOLLAZO_EquipmentUse_DAL.TableName,
            SOLLAZO_Booking_DAL.TableName,
            "eu_bid",
            "b_id");
        sf.LeftOutJoin(SOLLAZO_EquipmentUse_DAL.TableName,
            SOLLAZO_Project_DAL.TableName,
            "eu_pid",
            "p_id");
        return sf;
    }
    //拼接条件的SQL
    private SqlWhere BuilderWhere()
    {
        SqlWhere sw = new SqlWhere();
        // Text filters are trimmed and matched with Contains; an empty or whitespace-only value
        // adds no condition.
        if (NotEmptyAndNull(Request["u_name"]))
        {
            sw.Add("u_name", Request["u_name"].ToString().Trim(), OperType.Contains, false);
        }
        if (NotEmptyAndNull(Request["u_user"]))
        {
            sw.Add("u_user", Request["u_user"].ToString().Trim(), OperType.Contains, false);
        }
        if (NotEmptyAndNull(Request["eid"]))
        {
            // eid must be a GUID string, because new Guid throws FormatException otherwise.
            sw.Add("e_id", new Guid(Request["eid"].ToString()), OperType.Equals, false);
        }
        return sw;
    }
    private bool NotEmptyAndNull(object value)
    {
        return value != null && value.ToString().Trim() != string.Empty;
    }
    private bool IsSortable(string column)
    {
        return SortableColumns.Contains(column, StringComparer.OrdinalIgnoreCase);
    }
    //拼接排序字段的SQL
    private SqlOrder BuilderOrder()
    {
        SqlOrder so = new SqlOrder();
        // A custom order needs both sort and order present, with sort listed in SortableColumns.
        if (Request["sort"] != null && Request["order"] != null && Request["sort"].ToString() != string.Empty
            && IsSortable(Request["sort"].ToString()))
        {
            string sortname = Request["sort"].ToString();
            // The flag is true only when order equals "desc", ignoring case; any other order value
            // gives false.
            bool isIncrease = Request["order"].ToString().ToLower() == "desc" ? true : false;
            so.Add(sortname, isIncrease);
            // eu_index follows the chosen column as a second sort key, so rows that tie on that
            // column are ordered by eu_index.
            so.Add("eu_index", false);
        }
        else
        {
            // Without a valid sort request, the list is ordered by eu_index alone, with true as
            // the flag.
            so.Add("eu_index", true);
        }
        return so;
    }
    #endregion
    /// <summary>
    /// Public so the page markup can call it; it loads the same option table as GetEquipment and
    /// returns what StaticOper.FillSBDWList wrote into the builder.
    /// </summary>
    public string bindEquipment()
    {
        SOLLAZO_Equipment_BLL bllSvc = new SOLLAZO_Equipment_BLL();
        System.Data.DataTable dt = bllSvc.GetOption();
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        StaticOper.FillSBDWList(dt, sb);
        return sb.ToString();;
    }
}
