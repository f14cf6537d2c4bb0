using System.Web;
using System.Web.UI;

namespace EvmeTix
{
    /// <summary>
    /// 页面消息框：在页面末尾输出脚本
    /// </summary>
    public static class MessageBox
    {
        /// <summary>
        /// 显示提示消息框（alert）
        /// </summary>
        /// <param name="page">当前页面</param>
        /// <param name="msg">提示信息</param>
        public static void Show(Page page, string msg)
        {
            page.ClientScript.RegisterStartupScript(page.GetType(), "message",
                "<script type=\"text/javascript\">alert('" + HttpUtility.JavaScriptStringEncode(msg) + "');</script>");
        }

        /// <summary>
        /// 输出脚本，如 "window.parent.reload();"
        /// </summary>
        /// <param name="page">当前页面</param>
        /// <param name="script">脚本</param>
        public static void WriterScript(Page page, string script)
        {
            page.ClientScript.RegisterStartupScript(page.GetType(), "script",
                "<script type=\"text/javascript\">" + script + "</script>");
        }
    }
}
