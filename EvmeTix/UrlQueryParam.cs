/*
 * Rebuilds the current request's query string without one named parameter, keeping the other pairs
 * in their original order. The constructor captures the request's query collection, and Remove
 * walks it and URL-encodes each surviving key and value.
 */
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Specialized;

/// <summary>
/// 用户查询参数
///</summary>
namespace EvmeTix
{
    public class UrlQueryParam
    {
        NameValueCollection keyVals;
        public UrlQueryParam(HttpRequest request)
        {
            keyVals = request.QueryString;
        }

        /// <summary>
        /// 移除指定参数名生成字符串
        /// </summary>
        /// <param name="paramName">参数名称</param>
        /// <param name="StartChar">开始字符：?/&</param>
        /// <returns></returns>
        public string Remove(string paramName, char StartChar)
        {
            StringBuilder sb = new StringBuilder();
            int n = 0;
            // Keys are compared case-sensitively. For query a=1&b=2&c=3, Remove("b", '?') yields
            // "?a=1&c=3". An empty query yields an empty string with no StartChar.
            for (int i = 0; i < keyVals.Keys.Count; i++)
            {
                string key = keyVals.Keys[i];
                if (key != paramName)
                {
                    if (n == 0)
                    {
                        sb.Append(StartChar);
                    }
                    else
                    {
                        sb.Append('&');
                    }
                    n++;
                    // keyVals[i] joins a repeated key's values with commas, so that key comes out
                    // as one pair.
                    sb.Append(string.Format("{0}={1}", HttpUtility.UrlEncode(key), HttpUtility.UrlEncode(keyVals[i])));
                }
            }
            return sb.ToString();
        }
    }
}
