using System.Collections.Generic;

namespace TorleNo
{
    /// <summary>
    /// 查询列（SELECT 部分）
    /// </summary>
    public class SqlColumn
    {
        private readonly List<string> columns = new List<string>();

        /// <summary>
        /// 加入列
        /// </summary>
        public void Add(string column)
        {
            columns.Add(column);
        }

        /// <summary>
        /// 加入列并取别名：column AS alias
        /// </summary>
        public void Add(string column, string alias)
        {
            columns.Add(column + " AS " + alias);
        }

        /// <summary>
        /// 列清单，如 "e_id AS id, e_index, e_name"（未加列时为 "*"）
        /// </summary>
        public string ToColumn()
        {
            return columns.Count == 0 ? "*" : string.Join(", ", columns.ToArray());
        }
    }
}
