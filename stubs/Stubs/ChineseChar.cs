// Stand-in for Microsoft.International.Converters.PinYinConverter.ChineseChar (ChnCharInfo.dll of the
// Microsoft Visual Studio International Pack), which no package registry here serves.
// It knows the Hanzi of GB2312 level 1 (3755 characters, stored in pinyin order), read through code page 936,
// and gives each one's pinyin initial; EB only uses Pinyins[0]'s first letter.
using System.Collections.ObjectModel;
using System.Text;

namespace Microsoft.International.Converters.PinYinConverter
{
    /// <summary>
    /// 汉字信息：拼音首字母
    /// </summary>
    public class ChineseChar
    {
        /// <summary>
        /// GB2312 一级汉字各拼音首字母的起始编码（A..Z，I/U/V 无汉字）
        /// </summary>
        private static readonly int[] areaCode = { 0xB0A1, 0xB0C5, 0xB2C1, 0xB4EE, 0xB6EA, 0xB7A2, 0xB8C1, 0xB9FE, 0xBBF7,
            0xBBF7, 0xBFA6, 0xC0AC, 0xC2E8, 0xC4C3, 0xC5B6, 0xC5BE, 0xC6DA, 0xC8BB, 0xC8F6, 0xCBFA, 0xCDDA, 0xCDDA, 0xCDDA,
            0xCEF4, 0xD1B9, 0xD4D1 };

        private const int areaEnd = 0xD7FA;

        private static readonly Encoding gb2312 = Encoding.GetEncoding(936);

        private readonly ReadOnlyCollection<string> pinyins;

        public ChineseChar(char ch)
        {
            int code = GbCode(ch);
            string initial = null;
            for (int i = areaCode.Length - 1; i >= 0; i--)
            {
                if (code >= areaCode[i] && code < areaEnd)
                {
                    initial = ((char)('A' + i)).ToString();
                    break;
                }
            }
            pinyins = new ReadOnlyCollection<string>(new string[] { initial });
        }

        /// <summary>
        /// 拼音（此处只给出首字母）
        /// </summary>
        public ReadOnlyCollection<string> Pinyins
        {
            get { return pinyins; }
        }

        /// <summary>
        /// 是否为可识别的汉字（GB2312 一级汉字）
        /// </summary>
        public static bool IsValidChar(char ch)
        {
            int code = GbCode(ch);
            return code >= areaCode[0] && code < areaEnd;
        }

        private static int GbCode(char ch)
        {
            if (ch < 0x80)
            {
                return 0;
            }
            byte[] b = gb2312.GetBytes(new char[] { ch });
            return b.Length == 2 ? b[0] << 8 | b[1] : 0;
        }
    }
}
