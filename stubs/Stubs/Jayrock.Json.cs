// Stand-in for Jayrock.Json (Jayrock JSON library: JsonObject, JsonArray), which no package registry here serves.
// Only what EB calls: JsonObject.Accumulate, JsonArray.Add, and ToString() writing compact JSON.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.Text;

namespace Jayrock.Json
{
    /// <summary>
    /// JSON 对象：按加入顺序保存成员，ToString() 输出紧凑的 JSON 文本。
    /// </summary>
    public class JsonObject : OrderedDictionary
    {
        /// <summary>
        /// 累加成员：名称已存在时，其值变为数组并追加（Jayrock 的语义）。
        /// </summary>
        public JsonObject Accumulate(string name, object value)
        {
            if (!Contains(name))
            {
                this[name] = value;
                return this;
            }
            JsonArray list = this[name] as JsonArray;
            if (list == null)
            {
                list = new JsonArray();
                list.Add(this[name]);
                this[name] = list;
            }
            list.Add(value);
            return this;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            Conversion.JsonText.Write(sb, this);
            return sb.ToString();
        }
    }

    /// <summary>
    /// JSON 数组，ToString() 输出紧凑的 JSON 文本。
    /// </summary>
    public class JsonArray : ArrayList
    {
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            Conversion.JsonText.Write(sb, this);
            return sb.ToString();
        }
    }
}

namespace Jayrock.Json.Conversion
{
    /// <summary>
    /// 把 .NET 值写成 JSON 文本（JsonObject/JsonArray 共用）
    /// </summary>
    internal static class JsonText
    {
        internal static void Write(StringBuilder sb, object value)
        {
            if (value == null || value is DBNull)
            {
                sb.Append("null");
            }
            else if (value is bool)
            {
                sb.Append((bool)value ? "true" : "false");
            }
            else if (value is string || value is char || value is Guid || value is Enum)
            {
                WriteString(sb, value.ToString());
            }
            else if (value is DateTime)
            {
                WriteString(sb, ((DateTime)value).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture));
            }
            else if (value is IDictionary)
            {
                IDictionary dict = (IDictionary)value;
                sb.Append('{');
                bool first = true;
                foreach (DictionaryEntry item in dict)
                {
                    if (!first)
                    {
                        sb.Append(',');
                    }
                    first = false;
                    WriteString(sb, Convert.ToString(item.Key, CultureInfo.InvariantCulture));
                    sb.Append(':');
                    Write(sb, item.Value);
                }
                sb.Append('}');
            }
            else if (value is IEnumerable)
            {
                sb.Append('[');
                bool first = true;
                foreach (object item in (IEnumerable)value)
                {
                    if (!first)
                    {
                        sb.Append(',');
                    }
                    first = false;
                    Write(sb, item);
                }
                sb.Append(']');
            }
            else if (value is IFormattable)
            {
                sb.Append(((IFormattable)value).ToString(null, CultureInfo.InvariantCulture));
            }
            else
            {
                WriteString(sb, value.ToString());
            }
        }

        private static void WriteString(StringBuilder sb, string s)
        {
            sb.Append('"');
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    default:
                        if (c < ' ')
                        {
                            sb.Append("\\u").Append(((int)c).ToString("x4"));
                        }
                        else
                        {
                            sb.Append(c);
                        }
                        break;
                }
            }
            sb.Append('"');
        }
    }
}
