/*
 * Shows a signed-in user one page of allowed equipment records plus a link to the next page.
 * Page_Load runs the login check first, then GetPageInfo reads page and rows from the request. It
 * builds the column, table, filter and order descriptions with the Builder methods and passes
 * them, with a row range, to the business layer's Pageing call. The returned table is bound to the
 * repeater, and markPageNav uses the total count from that call to write the next-page link into
 * the literal.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Jayrock.Json;
using TorleNo;
using EB_BLL;

public class weixin_EquipmentSelect : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected weixin_MyHeader MyHeader;
    protected Repeater rptData;
    protected HtmlForm form1;
    protected Literal litPage;

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)this.Context.Profile); }
    }
    protected HttpApplication ApplicationInstance
    {
        get { return Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        SOLLAZO_User_BLL.NotLoginBack();
        GetPageInfo();
    }
    private void GetPageInfo()
    {
        // Defaults apply when a parameter is absent; a present but non-numeric value makes
        // TryParse set the variable to 0.
        int page = 1;
        int rows = 50;
        if (Request["page"] != null)
            int.TryParse(Request["page"], out page);
        if (Request["rows"] != null)
            int.TryParse(Request["rows"], out rows);

        SOLLAZO_Equipment_BLL func = new SOLLAZO_Equipment_BLL();
        SqlColumn sc = this.BuilderColumn();
        SqlFrom sf = this.BuilderFrom();
        SqlWhere sw = this.BuilderWhere();
        SqlOrder so = this.BuilderOrder();
        JsonObject json = new JsonObject();

        int iCount = 0;
        // Turns the page number into 1-based inclusive first and last row numbers: page 3 with 50
        // rows gives 101 and 150, page 1 gives 1 and 50.
        int pageIndex = page == 1 ? 1 : (page - 1) * rows + 1;
        int pageSize = pageIndex == 1 ? rows : pageIndex + rows - 1;
        // iCount receives the total number of matching rows, which markPageNav needs to work out
        // the page count.
        DataTable dt = func.Pageing(sc.ToColumn(), sf.ToFrom(), sw.ToWhere(), so.ToOrder(), sw.ToParameter(), pageIndex, pageSize, out iCount);

        rptData.DataSource = dt;
        rptData.DataBind();

        markPageNav(this.Page, this.litPage, iCount, page, rows, "下一页");
    }

    public static void markPageNav(Page page, Literal litPageNav, int count, int pageindex, int pageSize, string msg)
    {
        string url = page.Request.Url.AbsolutePath;
        // Keeps only the page's file name, so the generated link is relative to the current
        // directory.
        string thisPageName = url.Substring(url.LastIndexOf('/') + 1);
        System.Collections.Specialized.NameValueCollection qs = page.Request.QueryString;
        StringBuilder sb = new StringBuilder();
        // Copies every query parameter except page, each prefixed with '&', so they can follow the
        // new page value in the link.
        foreach (string key in qs)
        {
            if (key == "page") continue;
            sb.Append('&');
            sb.Append(HttpContext.Current.Server.UrlEncode(key));
            sb.Append('=');
            sb.Append(HttpContext.Current.Server.UrlEncode(qs[key]));
        }
        // Analyze the variables, external request
        string tmpQuery = sb.ToString();

        // There are calculating total pages
        int pageCount = (int)Math.Ceiling(count / (double)pageSize);
        // Treats an empty result as one page.
        pageCount = pageCount == 0 ? 1 : pageCount;

        // Writes a link only when a later page exists; otherwise the literal keeps its existing
        // text. For example, 120 records at 50 per page make 3 pages, so page 2 links to page=3.
        if (pageindex < pageCount)  // Has next
        {
            string href = HttpUtility.HtmlAttributeEncode(string.Format("{0}?page={1}{2}", thisPageName, pageindex + 1, tmpQuery));
            litPageNav.Text = string.Format(" <a href = '{0}' class='list-group-item text-center' >{1}...</a>", href, msg);
        }


    }

    /// <summary>
    /// 构建SqlColumn。
    /// </summary>
    /// <returns>返回构建好的SqlColumn。</returns>
    private SqlColumn BuilderColumn()
    {
        SqlColumn sc = new SqlColumn();
        sc.Add("e_id");
        sc.Add("e_index");
        sc.Add("e_name");
        sc.Add("e_note");
        return sc;
    }
    /// <summary>
    /// 构建SqlFrom。
    /// </summary>
    /// <returns>返回构建好的SqlFrom。</returns>
    private SqlFrom BuilderFrom()
    {
        SqlFrom sf = new SqlFrom(EB_DAL.SOLLAZO_Equipment_DAL.TableName);

        return sf;
    }
    /// <summary>
    /// 构建SqlWhere。
    /// </summary>
    /// <returns>返回构建好的SqlWhere。</returns>
    private SqlWhere BuilderWhere()
    {
        SqlWhere sw = new SqlWhere();
        // Only rows whose e_allow equals true are returned.
        sw.Add("e_allow", true, OperType.Equals);
        
        return sw;
    }

    /// <summary>
    /// Returns true for a non-null value whose string form is not blank after trimming.
    /// </summary>
    private bool NotEmptyAndNull(object value) {
        return value != null && value.ToString().Trim() != string.Empty;
    }


    /// <summary>
    /// 构建SqlOrder。
    /// </summary>
    /// <returns>返回构建好的SqlOrder。</returns>
    private SqlOrder BuilderOrder()
    {

        SqlOrder so = new SqlOrder();
        // Sorts by e_name first, with e_index breaking ties.
        so.Add("e_name", true);
        so.Add("e_index", true);
        return so;
    }
}
