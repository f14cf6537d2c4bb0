/*
 * Lists employees one page at a time, filtered by query-string values. A request with a "did"
 * value instead deletes that employee and answers with JSON. Page_Load checks login first, then
 * handles a delete before building the list, because Delete ends the response and the list is then
 * never built.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using EB_BLL;
using TorleNo;
using EldaTor;
using Jayrock.Json;
using EvmeTix;

public partial class admin_Employee_Employee : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        //需要登录后才能访问
        SOLLAZO_SystemAdmin_BLL.NotLoginBack();
        //相应操作
        if (Request["did"] != null && Request["did"].ToString() != string.Empty) Delete(Request["did"].ToString());
        GetPageInfo();
    }

    /// <!-- 删除指定栏目 -->
    private void Delete(string did)
    {
        StaticOper.NotLocalRefererBack(this);
        SOLLAZO_Employee_BLL eBLL = new SOLLAZO_Employee_BLL();
        JsonObject jResObject = new JsonObject();
        try
        {
            // A malformed id makes the Guid constructor throw, which lands in the catch and is
            // reported as state -1 like any other failure.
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
        // Ending the response here keeps the page's list markup from being written after the JSON.
        Response.End();
    }
    // 生成部门树
    public string BuilderTree()
    {
        SOLLAZO_Department_BLL dBLL = new SOLLAZO_Department_BLL();
        return dBLL.BuilderTree(Request["depart"]);
    }
    /// <!-- 获取并绑定栏目信息 -->
    private void GetPageInfo()
    {
        int page = 1, rows = 14;
        if (Request["page"] != null) int.TryParse(Request["page"], out page);
        if (Request["rows"] != null) int.TryParse(Request["rows"], out rows);
        //转换到Guid
        string name = string.Empty, phone = string.Empty, Email = string.Empty, initials = string.Empty;
        Guid depart = Guid.Empty;
        // A depart value that is not a valid Guid throws here, and nothing in this method catches
        // it.
        if (!string.IsNullOrEmpty(Request["depart"])) depart = new Guid(Request["depart"]);
        if (!string.IsNullOrEmpty(Request["name"])) name = Request["name"].Trim();
        if (!string.IsNullOrEmpty(Request["phone"])) phone = Request["phone"].Trim();
        if (!string.IsNullOrEmpty(Request["Email"])) Email = Request["Email"].Trim();
        if (!string.IsNullOrEmpty(Request["initials"])) initials = Request["initials"].Trim();
        //开始查询
        SOLLAZO_Employee_BLL bll = new SOLLAZO_Employee_BLL();
        //返回客户端
        JsonObject jResObject = new JsonObject();
        //设定查询变量
        int total = 0;
        // Converts the page number into an inclusive, 1-based record range: page 3 with 14 rows
        // gives 29 to 42, and page 1 gives 1 to 14.
        int recordBegin = (page == 1) ? 1 : (page - 1) * rows + 1;
        int recordEnd = (recordBegin == 1) ? rows : recordBegin + rows - 1;
        //转换到数组
        System.Data.DataTable data = bll.PageData(depart, initials, name, phone, Email, recordBegin, recordEnd, true, out total);
        rptData.DataSource = data;
        rptData.DataBind();
        // The total filled by PageData's out parameter feeds the page navigation, together with
        // the current page and rows.
        StaticOper.markPageNav(this.Page, litPage, total, page, rows, 4, 5);
    }


}
