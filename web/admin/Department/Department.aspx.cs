/*
 * Renders an admin page that lists departments as a nested tree table and answers delete requests
 * with JSON. When did parses as a Guid, Delete writes JSON and ends the response before any table
 * is built. Otherwise GetPageInfo and BuilderTr walk the departments depth first, numbering rows
 * from one shared counter.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EB_BLL;
using EldaTor;
using Jayrock.Json;
using System.Text;
using System.Data;
public partial class admin_Department_Department : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        SOLLAZO_SystemAdmin_BLL.NotLoginBack();
        // A did that fails to parse is ignored and the table renders; Guid.Empty parses, but
        // Delete skips it.
        if (!string.IsNullOrEmpty(Request["did"]))
        {
            Guid key = Guid.Empty;
            if (Guid.TryParse(Request["did"], out key))
                Delete(key);
        }
        GetPageInfo();
    }

    public void Delete(Guid did)
    {
        EvmeTix.StaticOper.NotLocalRefererBack(this);
        if (did != Guid.Empty)
        {
            SOLLAZO_Department_BLL bll = new SOLLAZO_Department_BLL();
            JsonObject result = new JsonObject();
            string errMsg = bll.DeleteDepartment(did);
            // An empty error string means success, giving state 1; otherwise state -1 carries the
            // message in data.
            if (errMsg == string.Empty)
                result.Accumulate("state", 1);
            else
            {
                result.Accumulate("state", -1);
                result.Accumulate("data", errMsg);
            }

            Response.Write(result);
            // Ending here keeps page HTML out of the JSON reply and skips GetPageInfo.
            Response.End();
        }
    }

    private void GetPageInfo()
    {
        SOLLAZO_Department_BLL bll = new SOLLAZO_Department_BLL();
        DataTable table = bll.GetAllDepartment();
        StringBuilder builder = new StringBuilder();
        builder.Append("<table class='table tree '>");
        builder.Append("<thead>");
        builder.Append("<th>机构名称</th>");
        builder.Append("<th>机构编号</th>");
        builder.Append("<th>拼音首字母</th>");
        builder.Append("<th>备注</th>");
        builder.Append("<th>修改日期</th>");
        builder.Append("<th>操作</th>");

        builder.Append("</thead>");
        builder.Append("<tbody>");
        int index = 0;
        // Roots have a null d_parent; index carries across them so row numbers stay unique
        // table-wide.
        DataRow[] rows = table.Select("d_parent is null ");
        foreach (DataRow row in rows)
            index = BuilderTr(table, row, builder, 0, ++index);

        builder.Append("</tbody>");
        builder.Append("</table>");

        this.litTable.Text = builder.ToString();
    }

    public int BuilderTr(DataTable data, DataRow row, StringBuilder sb, int parent, int index)
    {
        string tmp_parent = string.Empty;
        if (parent != 0)
            tmp_parent = string.Format("treegrid-parent-{0}", parent);
        sb.Append(string.Format("<tr class='treegrid-{0} {1}'><td>{2}</td><td>{3}</td><td>{4}</td><td>{5}</td><td>{6}</td><td><button type='button' onclick=\"edit('{7}')\" class='btn btn-default btn-xs' >编辑</button>|<button type='button' onclick='add({3})' class='btn btn-default btn-xs' >新增下属机构</button>|<button type='button' onclick=\"rd('{7}')\"  class='btn btn-danger btn-xs' >删除</button> </td></tr>", index, tmp_parent, row["d_name"], row["d_index"], row["d_initials"], row["d_note"], row["d_udate"], row["d_id"]));
        DataRow[] rows = data.Select(string.Format("d_parent='{0}'", row["d_id"].ToString()));
        // This row's number becomes its children's parent, and parent 0 marks a root. For root A
        // numbered 1 with child B and grandchild C, B gets 2, C gets 3, and the returned 3 makes
        // the next root 4.
        parent = index;
        foreach (DataRow r in rows)
            index = BuilderTr(data, r, sb, parent, ++index);
        return index;
    }






}
