using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace EvmeTix
{
    /// <summary>
    /// 分页条的显示方式
    /// </summary>
    public static class BarDataMode
    {
        /// <summary>
        /// 完整分页条：首页、上一页、页码、下一页、末页
        /// </summary>
        public const int Client = 4;
    }

    /// <summary>
    /// 页面常用操作
    /// </summary>
    public static class StaticOper
    {
        #region 消息
        /// <summary>
        /// 弹出提示消息（同 MessageBox.Show）
        /// </summary>
        public static void MessagePop(Page page, string msg)
        {
            MessageBox.Show(page, msg);
        }
        #endregion

        #region 分页条
        /// <summary>
        /// 生成分页条写入 lit.Text。链接保留当前地址的其他参数，并带上 page=页码&amp;rows=每页记录数。
        /// </summary>
        /// <param name="page">当前页面</param>
        /// <param name="lit">显示分页条的控件</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="pageIndex">当前页码（从 1 开始）</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="mode">BarDataMode：Client(4) 完整分页条；其他值只有“更多”（下一页）链接</param>
        /// <param name="linkCount">显示的页码链接数</param>
        /// <param name="showInfo">是否显示“共 N 条 第 x/y 页”</param>
        public static void markPageNav(Page page, Literal lit, int recordCount, int pageIndex, int pageSize, int mode = BarDataMode.Client, int linkCount = 5, bool showInfo = true)
        {
            int pageCount = pageSize > 0 ? (recordCount + pageSize - 1) / pageSize : 0;
            pageCount = Math.Max(pageCount, 1);
            pageIndex = Math.Min(Math.Max(pageIndex, 1), pageCount);
            StringBuilder url = new StringBuilder(page.Request.Url.AbsolutePath).Append("?rows=").Append(pageSize);
            foreach (string key in page.Request.QueryString.AllKeys)
            {
                if (key != null && key != "page" && key != "rows")
                {
                    url.Append('&').Append(HttpUtility.UrlEncode(key)).Append('=').Append(HttpUtility.UrlEncode(page.Request.QueryString[key]));
                }
            }
            url.Append("&page=");
            string link = url.ToString();

            StringBuilder sb = new StringBuilder("<div class=\"pagenav\">");
            if (showInfo)
            {
                sb.AppendFormat("<span>共 {0} 条 第 {1}/{2} 页</span> ", recordCount, pageIndex, pageCount);
            }
            if (mode == BarDataMode.Client)
            {
                AppendLink(sb, link, 1, "首页", pageIndex > 1);
                AppendLink(sb, link, pageIndex - 1, "上一页", pageIndex > 1);
                int first = Math.Max(1, Math.Min(pageIndex - linkCount / 2, pageCount - linkCount + 1));
                for (int i = first; i < first + linkCount && i <= pageCount; i++)
                {
                    AppendLink(sb, link, i, i.ToString(), i != pageIndex);
                }
                AppendLink(sb, link, pageIndex + 1, "下一页", pageIndex < pageCount);
                AppendLink(sb, link, pageCount, "末页", pageIndex < pageCount);
            }
            else if (pageIndex < pageCount)
            {
                AppendLink(sb, link, pageIndex + 1, "更多...", true);
            }
            sb.Append("</div>");
            lit.Text = sb.ToString();
        }

        private static void AppendLink(StringBuilder sb, string url, int pageIndex, string text, bool enabled)
        {
            if (enabled)
            {
                sb.AppendFormat("<a href=\"{0}\">{1}</a> ", HttpUtility.HtmlAttributeEncode(url + pageIndex), text);
            }
            else
            {
                sb.AppendFormat("<span>{0}</span> ", text);
            }
        }

        /// <summary>
        /// 当前地址的查询参数（以 ? 开头），去掉指定参数
        /// </summary>
        public static string GetUrlQuery(Page page, string removeParam)
        {
            return new UrlQueryParam(page.Request).Remove(removeParam, '?');
        }

        /// <summary>
        /// 删除请求不是从本站页面发起（没有 Referer 或 Referer 为其他主机）时，输出失败的 JSON 并中间退出
        /// </summary>
        public static void NotLocalRefererBack(Page page)
        {
            Uri referrer = page.Request.UrlReferrer;
            if (referrer == null || !string.Equals(referrer.Host, page.Request.Url.Host, StringComparison.OrdinalIgnoreCase))
            {
                page.Response.Write("{\"state\":-1,\"data\":\"请从本站页面发起删除操作！\"}");
                page.Response.End();
            }
        }
        #endregion

        #region 下拉列表
        /// <summary>
        /// 用两列的表（第 0 列值，第 1 列文本）向列表控件追加选项
        /// </summary>
        /// <param name="dt">数据</param>
        /// <param name="ctl">DropDownList、CheckBoxList 等</param>
        /// <param name="addEmpty">是否先加一个空项“请选择”</param>
        public static void FillDwList(DataTable dt, ListControl ctl, bool addEmpty)
        {
            if (addEmpty)
            {
                ctl.Items.Add(new ListItem("请选择", string.Empty));
            }
            foreach (DataRow row in dt.Rows)
            {
                ctl.Items.Add(new ListItem(row[1].ToString(), row[0].ToString()));
            }
        }

        /// <summary>
        /// 用两列的表（第 0 列值，第 1 列文本）生成 &lt;option&gt; 清单
        /// </summary>
        /// <param name="dt">数据</param>
        /// <param name="sb">输出</param>
        /// <param name="addEmpty">是否先加一个空项“请选择”</param>
        public static void FillSBDWList(DataTable dt, StringBuilder sb, bool addEmpty = false)
        {
            if (addEmpty)
            {
                sb.Append("<option value=\"\">请选择</option>");
            }
            foreach (DataRow row in dt.Rows)
            {
                sb.AppendFormat("<option value=\"{0}\">{1}</option>", HttpUtility.HtmlAttributeEncode(row[0].ToString()), HttpUtility.HtmlEncode(row[1].ToString()));
            }
        }
        #endregion
    }
}
