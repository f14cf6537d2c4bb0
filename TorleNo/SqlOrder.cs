using System.Collections.Generic;

namespace TorleNo
{
    /// <summary>
    /// 排序（ORDER BY 部分）
    /// </summary>
    public class SqlOrder
    {
        private readonly List<string> orders = new List<string>();

        /// <summary>
        /// 加入排序列
        /// </summary>
        /// <param name="column">列名</param>
        /// <param name="desc">true：降序；false：升序</param>
        public void Add(string column, bool desc)
        {
            orders.Add(column + (desc ? " DESC" : " ASC"));
        }

        /// <summary>
        /// 排序（不带 ORDER BY），如 "e_index DESC, e_name ASC"
        /// </summary>
        public string ToOrder()
        {
            return string.Join(", ", orders.ToArray());
        }
    }
}
