using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace EvmeTix
{
    /// <summary>
    /// 页面输入校验
    /// </summary>
    public static class PageValidate
    {
        /// <summary>
        /// 允许上传的图片扩展名（小写，带点）
        /// </summary>
        public static readonly List<string> allowImgList = new List<string> { ".jpg", ".jpeg", ".png", ".gif" };

        /// <summary>
        /// 清理输入文本：去首尾空白，截取到最大长度，连续空白合为一个空格，
        /// &lt;br&gt;/&lt;p&gt; 换为换行，&amp;nbsp; 换为空格，去掉其余 HTML 标记。
        /// （SQL 一律参数化，单引号原样保留。）
        /// </summary>
        /// <param name="text">输入文本</param>
        /// <param name="maxLength">最大长度（小于等于 0 表示不限）</param>
        public static string InputText(string text, int maxLength)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            text = text.Trim();
            if (maxLength > 0 && text.Length > maxLength)
            {
                text = text.Substring(0, maxLength);
            }
            text = Regex.Replace(text, "[\\s]{2,}", " ");
            text = Regex.Replace(text, "(<[b|B][r|R]/*>)+|(<[p|P](.|\\n)*?>)", "\n");
            text = Regex.Replace(text, "(\\s*&[n|N][b|B][s|S][p|P];\\s*)+", " ");
            text = Regex.Replace(text, "<(.|\\n)*?>", string.Empty);
            return text;
        }
    }
}
