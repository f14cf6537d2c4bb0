using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace TorleNo
{
    /// <summary>
    /// 查询条件（WHERE 部分）。条件以 AND 连接，值一律作为参数传递（不拼入 SQL 文本）。
    /// </summary>
    public class SqlWhere
    {
        private class Condition
        {
            public string Column;
            public object Value;
            public OperType Oper;
            public string ParameterName;
        }

        private readonly List<Condition> conditions = new List<Condition>();

        /// <summary>
        /// 加入条件
        /// </summary>
        /// <param name="column">列名</param>
        /// <param name="value">值（枚举按整数）</param>
        /// <param name="oper">操作符</param>
        /// <param name="needQuotationStrVal">字符串值是否加引号；值总是作为参数传递，故不影响结果</param>
        public void Add(string column, object value, OperType oper = OperType.Equals, bool needQuotationStrVal = true)
        {
            if (value is Enum)
            {
                value = Convert.ToInt32(value);
            }
            conditions.Add(new Condition
            {
                Column = column,
                Value = value,
                Oper = oper,
                ParameterName = string.Format("@w{0}_{1}", conditions.Count, Regex.Replace(column, @"\W", "_"))
            });
        }

        /// <summary>
        /// 条件（不带 WHERE），无条件时为空字符串
        /// </summary>
        public string ToWhere()
        {
            List<string> list = new List<string>();
            foreach (Condition c in conditions)
            {
                list.Add(string.Format(Format(c.Oper), c.Column, c.ParameterName));
            }
            return string.Join(" AND ", list.ToArray());
        }

        /// <summary>
        /// 条件的参数（每次调用都生成新的参数对象；LIKE 的值已带 %）
        /// </summary>
        public SqlParameter[] ToParameter()
        {
            List<SqlParameter> list = new List<SqlParameter>();
            foreach (Condition c in conditions)
            {
                if (c.Oper == OperType.isNull || c.Oper == OperType.isNotNull)
                {
                    continue;
                }
                object value = c.Value ?? DBNull.Value;
                switch (c.Oper)
                {
                    case OperType.Contains:
                    case OperType.NotContains:
                        value = "%" + c.Value + "%";
                        break;
                    case OperType.StartContains:
                    case OperType.NotStartContains:
                        value = c.Value + "%";
                        break;
                    case OperType.EndContains:
                    case OperType.NotEndContains:
                        value = "%" + c.Value;
                        break;
                }
                list.Add(new SqlParameter(c.ParameterName, value));
            }
            return list.ToArray();
        }

        /// <summary>
        /// 操作符对应的条件格式：{0} 列名，{1} 参数名
        /// </summary>
        private static string Format(OperType oper)
        {
            switch (oper)
            {
                case OperType.NotEquals: return "{0} <> {1}";
                case OperType.GreaterThan: return "{0} > {1}";
                case OperType.LessThan: return "{0} < {1}";
                case OperType.GreaterThanAndEquals: return "{0} >= {1}";
                case OperType.LessThanAndEquals: return "{0} <= {1}";
                case OperType.Contains:
                case OperType.StartContains:
                case OperType.EndContains: return "{0} LIKE {1}";
                case OperType.NotContains:
                case OperType.NotStartContains:
                case OperType.NotEndContains: return "{0} NOT LIKE {1}";
                case OperType.isNull: return "{0} IS NULL";
                case OperType.isNotNull: return "{0} IS NOT NULL";
                default: return "{0} = {1}";
            }
        }
    }
}
