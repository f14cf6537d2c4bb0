using System.Text;

namespace TorleNo
{
    /// <summary>
    /// 数据源（FROM 部分）：主表及其联接
    /// </summary>
    public class SqlFrom
    {
        private readonly StringBuilder from = new StringBuilder();

        /// <param name="table">主表</param>
        public SqlFrom(string table)
        {
            from.Append(table);
        }

        /// <summary>
        /// 内联接：INNER JOIN rightTable ON leftTable.leftColumn=rightTable.rightColumn
        /// </summary>
        public SqlFrom InnerJoin(string leftTable, string rightTable, string leftColumn, string rightColumn)
        {
            return Join("INNER JOIN", leftTable, rightTable, leftColumn, rightColumn);
        }

        /// <summary>
        /// 左外联接：LEFT OUTER JOIN rightTable ON leftTable.leftColumn=rightTable.rightColumn
        /// </summary>
        public SqlFrom LeftOutJoin(string leftTable, string rightTable, string leftColumn, string rightColumn)
        {
            return Join("LEFT OUTER JOIN", leftTable, rightTable, leftColumn, rightColumn);
        }

        /// <summary>
        /// FROM 部分（不带 FROM）
        /// </summary>
        public string ToFrom()
        {
            return from.ToString();
        }

        private SqlFrom Join(string join, string leftTable, string rightTable, string leftColumn, string rightColumn)
        {
            from.AppendFormat(" {0} {1} ON {2}.{3}={1}.{4}", join, rightTable, leftTable, leftColumn, rightColumn);
            return this;
        }
    }
}
