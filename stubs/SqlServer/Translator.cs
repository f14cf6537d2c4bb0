// Part of the SQL Server stand-in (see Program.cs): translates the T-SQL that EB sends into SQLite's SQL.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    /// <summary>A token of T-SQL: W word or [identifier], S 'string', N number, P @parameter, O operator or punctuation.</summary>
    public record Tok(char K, string Text)
    {
        /// <summary>The word without brackets, lower case.</summary>
        public string Name => K == 'W' ? Text.Trim('[', ']', '"').ToLowerInvariant() : K == 'P' ? Text.ToLowerInvariant() : Text;
        public bool Is(string s) => (K == 'W' || K == 'O') && string.Equals(Text, s, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>One statement translated for SQLite, with what T-SQL would say about its result columns.</summary>
    public class Stmt
    {
        public string Sql;
        /// <summary>First keyword: SELECT, INSERT, UPDATE, DELETE, CREATE, SET...</summary>
        public string Kind;
        /// <summary>Name and inferred type of each result column of the outer SELECT; null when it has a *.</summary>
        public List<(string name, SqlType type)> Cols;
        /// <summary>Types of aliased expressions anywhere in the statement (columns of derived tables).</summary>
        public Dictionary<string, SqlType> Aliases = new Dictionary<string, SqlType>();
    }

    /// <summary>
    /// Translates the T-SQL that EB sends into SQLite: TOP n → LIMIT n, N'' → '', dbo. dropped, ISNULL → IFNULL,
    /// CAST/CONVERT to SQL Server types, DATEDIFF/DATEADD/DATEPART parts, + on strings → ||, SCOPE_IDENTITY(),
    /// GUID and datetime literals in one canonical form, parameter names case-insensitive, and in CREATE TABLE:
    /// IDENTITY → INTEGER PRIMARY KEY AUTOINCREMENT (the table's other key becomes UNIQUE), text columns COLLATE NOCASE.
    /// It also works out the SQL Server type of every result column (COUNT → int, SUM of decimal → decimal, aliases...).
    /// </summary>
    public class Translator
    {
        /// <summary>Type of every column of the database by name (lower case); the names are unique per table prefix.</summary>
        public static Dictionary<string, SqlType> Columns = new Dictionary<string, SqlType>();

        static readonly Regex Lex = new Regex(
            @"\s+|--[^\n]*|/\*.*?\*/|(?<S>[Nn]?'(?:[^']|'')*')|(?<W>\[[^\]]*\]|""[^""]*""|[\p{L}_#][\p{L}\p{N}_$#]*)|(?<N>\d+(?:\.\d*)?(?:[eE][-+]?\d+)?|\.\d+)|(?<P>@@?[\p{L}\p{N}_$#]+)|(?<O><>|<=|>=|!=|!<|!>|\|\||.)",
            RegexOptions.Singleline | RegexOptions.Compiled);
        static readonly Regex GuidRx = new Regex(@"^\{?[0-9a-fA-F]{8}-[0-9a-fA-F]{4}-[0-9a-fA-F]{4}-[0-9a-fA-F]{4}-[0-9a-fA-F]{12}\}?$");
        static readonly Regex DateRx = new Regex(@"^\d{4}[-/]\d{1,2}[-/]\d{1,2}(?:[ T]\d{1,2}:\d{1,2}(?::\d{1,2}(?:\.\d{1,7})?)?)?$");
        static readonly HashSet<string> ListEnd = new HashSet<string> { "from", "where", "group", "order", "having", "union", "into", "except", "intersect", "limit" };

        List<Tok> t;
        readonly Dictionary<string, SqlType> pars;

        Translator(List<Tok> toks, Dictionary<string, SqlType> p) { t = toks; pars = p; }

        /// <summary>Splits a batch into statements (at ; outside quotes and brackets) and translates each.</summary>
        public static List<Stmt> Translate(string tsql, Dictionary<string, SqlType> pars)
        {
            var all = new List<Tok>();
            foreach (Match m in Lex.Matches(tsql))
            {
                foreach (var k in new[] { "S", "W", "N", "P", "O" })
                {
                    if (!m.Groups[k].Success) continue;
                    var s = m.Value;
                    if (k == "S" && s[0] != '\'') s = s.Substring(1);
                    all.Add(new Tok(k[0], s));
                    break;
                }
            }
            var list = new List<Stmt>();
            var cur = new List<Tok>();
            int depth = 0;
            foreach (var tok in all.Append(new Tok('O', ";")))
            {
                if (tok.Is("(")) depth++;
                if (tok.Is(")")) depth--;
                if (tok.Is(";") && depth <= 0)
                {
                    if (cur.Count > 0) list.Add(new Translator(cur, pars ?? new Dictionary<string, SqlType>()).Run());
                    cur = new List<Tok>();
                    depth = 0;
                }
                else cur.Add(tok);
            }
            return list;
        }

        /// <summary>Canonical text of a value that SQLite stores: GUIDs lower case, datetimes "yyyy-MM-dd HH:mm:ss.fff".</summary>
        public static object Canon(object v)
        {
            switch (v)
            {
                case null: return DBNull.Value;
                case Guid g: return g.ToString();
                case DateTime d: return d.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
                case bool b: return b ? 1L : 0L;
                case decimal m: return (double)m;
                case float f: return (double)f;
                case byte or short or int or long: return Convert.ToInt64(v);
                case string s:
                    if (GuidRx.IsMatch(s)) return Guid.Parse(s).ToString();
                    if (DateRx.IsMatch(s) && DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out var dt)) return Canon(dt);
                    return s;
                default: return v;
            }
        }

        Stmt Run()
        {
            var st = new Stmt();
            Top();
            for (int i = t.Count - 2; i >= 0; i--)
            {
                if (t[i].Name == "dbo" && t[i + 1].Is(".")) t.RemoveRange(i, 2);
            }
            st.Kind = t.Count == 0 ? "" : t[0].Name.ToUpperInvariant();
            if (st.Kind == "WITH" || st.Kind == "(") st.Kind = "SELECT";
            for (int i = 0; i < t.Count; i++)
            {
                if (!t[i].Is("select")) continue;
                var cols = SelectList(i, t.Count, st.Aliases);
                if (st.Kind == "SELECT" && st.Cols == null && i == t.FindIndex(x => x.Is("select"))) st.Cols = cols;
            }
            Functions();
            if (st.Kind == "CREATE" && t.Count > 1 && t[1].Is("table")) CreateTable();
            Concat();
            var sb = new StringBuilder();
            for (int i = 0; i < t.Count; i++)
            {
                var k = t[i];
                string s = k.Text;
                if (k.K == 'S')
                {
                    var raw = s.Substring(1, s.Length - 2).Replace("''", "'");
                    var c = Canon(raw) as string;
                    if (c != raw) s = "'" + c.Replace("'", "''") + "'";
                }
                else if (k.K == 'P') s = k.Name;
                else if (k.Is("collate") && i + 1 < t.Count) { s = "COLLATE NOCASE"; i++; }
                if (sb.Length > 0 && !k.Is(".") && !(i > 0 && t[i - 1].Is("."))) sb.Append(' ');
                sb.Append(s);
            }
            st.Sql = sb.ToString();
            return st;
        }

        int Close(int open)
        {
            int d = 0;
            for (int i = open; i < t.Count; i++)
            {
                if (t[i].Is("(")) d++;
                else if (t[i].Is(")") && --d == 0) return i;
            }
            return t.Count;
        }

        int Open(int close)
        {
            int d = 0;
            for (int i = close; i >= 0; i--)
            {
                if (t[i].Is(")")) d++;
                else if (t[i].Is("(") && --d == 0) return i;
            }
            return 0;
        }

        /// <summary>Top-level positions of a token in [a,b).</summary>
        List<int> AtTop(int a, int b, string what)
        {
            var r = new List<int>(); int d = 0;
            for (int i = a; i < b; i++)
            {
                if (t[i].Is("(")) d++;
                else if (t[i].Is(")")) d--;
                else if (d == 0 && t[i].Is(what)) r.Add(i);
            }
            return r;
        }

        /// <summary>SELECT [DISTINCT] TOP n … → SELECT [DISTINCT] … LIMIT n (at the end of that SELECT).</summary>
        void Top()
        {
            for (int i = t.Count - 1; i >= 0; i--)
            {
                if (!t[i].Is("select")) continue;
                int p = i + 1;
                if (p < t.Count && (t[p].Is("distinct") || t[p].Is("all"))) p++;
                if (p + 1 >= t.Count || !t[p].Is("top")) continue;
                List<Tok> n;
                int len;
                if (t[p + 1].Is("(")) { int c = Close(p + 1); n = t.GetRange(p + 2, c - p - 2); len = c - p + 1; }
                else { n = new List<Tok> { t[p + 1] }; len = 2; }
                int end = p + len, d = 0;
                for (; end < t.Count; end++)
                {
                    if (t[end].Is("(")) d++;
                    else if (t[end].Is(")") && --d < 0) break;
                }
                t.Insert(end, new Tok('W', "LIMIT"));
                t.InsertRange(end + 1, n);
                t.RemoveRange(p, len);
            }
        }

        /// <summary>Names and types of the items of the SELECT at a (null if it has a *), recording aliases.</summary>
        List<(string, SqlType)> SelectList(int a, int b, Dictionary<string, SqlType> aliases)
        {
            int p = a + 1;
            if (p < b && (t[p].Is("distinct") || t[p].Is("all"))) p++;
            int end = p, d = 0;
            for (; end < b; end++)
            {
                if (t[end].Is("(")) d++;
                else if (t[end].Is(")") && --d < 0) break;
                else if (d == 0 && (t[end].K == 'W' && ListEnd.Contains(t[end].Name) || t[end].Is(";"))) break;
            }
            var cols = new List<(string, SqlType)>();
            bool star = false;
            int s = p;
            foreach (var c in AtTop(p, end, ",").Append(end))
            {
                int e = c;
                if (e <= s) { s = c + 1; continue; }
                if (t[e - 1].Is("*")) star = true;
                string alias = null;
                if (e - s >= 2 && (t[e - 1].K == 'W' || t[e - 1].K == 'S') && t[e - 2].Is("as")) { alias = t[e - 1].Text; e -= 2; }
                else if (e - s >= 2 && t[e - 1].K == 'W' && !t[e - 2].Is(".") && !t[e - 1].Is("end") && (t[e - 2].K == 'W' || t[e - 2].Is(")")) && !t[e - 2].Is("case")) { alias = t[e - 1].Text; e -= 1; }
                var type = Infer(s, e);
                if (alias != null)
                {
                    alias = alias.Trim('[', ']', '"', '\'');
                    if (type != null) aliases[alias.ToLowerInvariant()] = type;
                }
                else if (e - 1 >= s && t[e - 1].K == 'W' && (e - s == 1 || t[e - 2].Is("."))) alias = t[e - 1].Text.Trim('[', ']', '"');
                cols.Add((alias ?? "", type));
                s = c + 1;
            }
            return star ? null : cols;
        }

        /// <summary>The SQL Server type of the expression in [a,b), or null when it can't be told.</summary>
        SqlType Infer(int a, int b)
        {
            if (a >= b) return null;
            if (t[a].Is("(") && Close(a) == b - 1)
            {
                if (a + 1 < b && t[a + 1].Is("select")) { var c = SelectList(a + 1, b - 1, new Dictionary<string, SqlType>()); return c != null && c.Count > 0 ? c[0].Item2 : null; }
                return Infer(a + 1, b - 1);
            }
            if (t[a].Is("case"))
            {
                var th = AtTop(a, b, "then");
                if (th.Count == 0) return null;
                int e = th[0] + 1;
                while (e < b && !(t[e].Is("when") || t[e].Is("else") || t[e].Is("end"))) e++;
                return Infer(th[0] + 1, e) ?? Infer(th[0] + 1, b - 1);
            }
            var ops = new List<int>();
            foreach (var o in new[] { "+", "-", "*", "/", "%", "||" }) ops.AddRange(AtTop(a, b, o));
            ops.RemoveAll(i => i == a);
            if (ops.Count > 0)
            {
                ops.Sort();
                var types = new List<SqlType>(); int s = a;
                foreach (var o in ops.Append(b)) { types.Add(Infer(s, o)); s = o + 1; }
                if (types.Any(x => x?.Kind == T.Str) || ops.Any(o => t[o].Is("||"))) return new SqlType(T.Str);
                if (types.Any(x => x?.Kind == T.DateTime)) return new SqlType(T.DateTime);
                if (types.Any(x => x?.Kind == T.Float)) return new SqlType(T.Float);
                if (types.Any(x => x?.Kind == T.Decimal))
                    return new SqlType(T.Decimal, (byte)Math.Max(types.Max(x => x?.Scale ?? 0), ops.Any(o => t[o].Is("/")) ? 6 : 0));
                if (types.Any(x => x == null)) return null;
                return new SqlType(types.Any(x => x.Kind == T.BigInt) ? T.BigInt : T.Int);
            }
            if (t[a].Is("-") && b - a >= 2) return Infer(a + 1, b);
            var k = t[a];
            if (b - a == 1 || b - a == 3 && t[a + 1].Is("."))
            {
                var last = t[b - 1];
                if (last.K == 'N') return last.Text.Contains('.') ? new SqlType(T.Decimal, (byte)(last.Text.Length - last.Text.IndexOf('.') - 1)) : new SqlType(T.Int);
                if (last.K == 'S') return new SqlType(T.Str);
                if (last.K == 'P') return pars.GetValueOrDefault(last.Name) ?? (last.Name == "@@identity" || last.Name == "@@trancount" ? new SqlType(last.Name == "@@identity" ? T.Decimal : T.Int) : null);
                if (last.K == 'W') return Columns.GetValueOrDefault(last.Name);
                return null;
            }
            if (k.K == 'W' && a + 1 < b && t[a + 1].Is("("))
            {
                int c = Close(a + 1);
                var args = AtTop(a + 2, c, ",");
                int a1 = args.Count > 0 ? args[0] : c;
                switch (k.Name)
                {
                    case "count": return new SqlType(T.Int);
                    case "count_big": case "row_number": case "rank": case "dense_rank": return new SqlType(T.BigInt);
                    case "sum": case "max": case "min": case "isnull": case "ifnull": case "coalesce": case "abs": case "round": case "nullif":
                        {
                            int s = a + 2;
                            if (s < c && t[s].Is("distinct")) s++;
                            var x = Infer(s, a1);
                            if (k.Name == "sum" && x?.Kind == T.Bit) return new SqlType(T.Int);
                            if (k.Name == "round" && x?.Kind == T.Float) return x;
                            return x ?? (args.Count > 0 ? Infer(args[0] + 1, args.Count > 1 ? args[1] : c) : null);
                        }
                    case "avg":
                        {
                            var x = Infer(a + 2, c);
                            return x?.Kind == T.Decimal ? new SqlType(T.Decimal, Math.Max(x.Scale, (byte)6)) : x;
                        }
                    case "cast":
                        {
                            var asAt = AtTop(a + 2, c, "as");
                            return asAt.Count == 0 ? null : SqlType.Parse(string.Concat(t.GetRange(asAt[^1] + 1, c - asAt[^1] - 1).Select(x => x.Text)));
                        }
                    case "convert": return SqlType.Parse(string.Concat(t.GetRange(a + 2, a1 - a - 2).Select(x => x.Text)));
                    case "datediff": case "datepart": case "len": case "length": case "charindex": case "year": case "month": case "day": case "instr":
                        return new SqlType(T.Int);
                    case "getdate": case "dateadd": case "eb_date": case "eb_datetime": return new SqlType(T.DateTime);
                    case "newid": return new SqlType(T.Guid);
                    case "upper": case "lower": case "substring": case "substr": case "ltrim": case "rtrim": case "replace": case "left": case "right": case "datename": case "eb_fmt":
                        return new SqlType(T.Str);
                    case "last_insert_rowid": case "scope_identity": return new SqlType(T.Decimal);
                }
            }
            return null;
        }

        /// <summary>Rewrites T-SQL functions into SQLite ones (or into the stand-in's registered functions).</summary>
        void Functions()
        {
            for (int i = t.Count - 1; i >= 0; i--)
            {
                var k = t[i];
                if (k.K == 'P' && k.Name == "@@identity") { t[i] = new Tok('W', "last_insert_rowid()"); continue; }
                if (k.K != 'W' || i + 1 >= t.Count || !t[i + 1].Is("(")) continue;
                int c = Close(i + 1);
                switch (k.Name)
                {
                    case "isnull": t[i] = new Tok('W', "IFNULL"); break;
                    case "scope_identity": t[i] = new Tok('W', "last_insert_rowid"); break;
                    case "datediff": case "dateadd": case "datepart": case "datename":
                        if (i + 2 < t.Count && t[i + 2].K == 'W') t[i + 2] = new Tok('S', "'" + t[i + 2].Name + "'");
                        break;
                    case "convert":
                        {
                            var commas = AtTop(i + 2, c, ",");
                            if (commas.Count == 0) break;
                            var type = t.GetRange(i + 2, commas[0] - i - 2);
                            var decl = SqlType.Parse(string.Concat(type.Select(x => x.Text)));
                            if (commas.Count > 1 && decl?.Kind == T.Str)
                            {
                                t[i] = new Tok('W', "EB_FMT");
                                t.InsertRange(c, new[] { new Tok('O', ","), new Tok('N', decl.Length.ToString()) });
                                t.RemoveRange(i + 2, commas[0] - i - 1);
                                break;
                            }
                            var expr = t.GetRange(commas[0] + 1, (commas.Count > 1 ? commas[1] : c) - commas[0] - 1);
                            t.RemoveRange(i + 2, c - i - 2);
                            t.InsertRange(i + 2, expr.Append(new Tok('W', "AS")).Concat(type));
                            t[i] = new Tok('W', "CAST");
                            c = Close(i + 1);
                            goto case "cast";
                        }
                    case "cast":
                        {
                            var asAt = AtTop(i + 2, c, "as");
                            if (asAt.Count == 0) break;
                            int x = asAt[^1];
                            var name = string.Concat(t.GetRange(x + 1, c - x - 1).Select(y => y.Text)).ToLowerInvariant().Trim('[', ']');
                            var decl = SqlType.Parse(name);
                            string fn = null; var tail = new List<Tok>();
                            switch (decl?.Kind)
                            {
                                case T.DateTime: fn = name.StartsWith("date") && !name.StartsWith("datetime") ? "EB_DATE" : "EB_DATETIME"; break;
                                case T.Decimal: fn = "ROUND"; tail.Add(new Tok('O', ",")); tail.Add(new Tok('N', decl.Scale.ToString())); break;
                                case T.Guid: fn = "LOWER"; break;
                                case T.Int: case T.BigInt: case T.Bit: tail.Add(new Tok('W', "AS")); tail.Add(new Tok('W', "INTEGER")); break;
                                case T.Float: tail.Add(new Tok('W', "AS")); tail.Add(new Tok('W', "REAL")); break;
                                case T.Str: tail.Add(new Tok('W', "AS")); tail.Add(new Tok('W', "TEXT")); break;
                                default: continue;
                            }
                            t.RemoveRange(x, c - x);
                            t.InsertRange(x, tail);
                            if (fn != null) t[i] = new Tok('W', fn);
                            break;
                        }
                }
            }
        }

        /// <summary>+ between strings → ||.</summary>
        void Concat()
        {
            for (int i = 1; i < t.Count - 1; i++)
            {
                if (!t[i].Is("+")) continue;
                int la = i - 1;
                if (t[la].Is(")")) { la = Open(la); if (la > 0 && t[la - 1].K == 'W') la--; }
                else if (la >= 2 && t[la - 1].Is(".")) la -= 2;
                int rb = i + 1;
                if (t[rb].K == 'W' && rb + 1 < t.Count && t[rb + 1].Is("(")) rb = Close(rb + 1);
                else if (t[rb].Is("(")) rb = Close(rb);
                else if (rb + 2 < t.Count && t[rb + 1].Is(".")) rb += 2;
                if (Infer(la, i)?.Kind == T.Str || Infer(i + 1, rb + 1)?.Kind == T.Str) t[i] = new Tok('O', "||");
            }
        }

        /// <summary>CREATE TABLE: IDENTITY column → INTEGER PRIMARY KEY AUTOINCREMENT, the key → UNIQUE,
        /// nvarchar(max) → nvarchar_max, text and GUID columns COLLATE NOCASE, no CLUSTERED, no trailing comma.</summary>
        void CreateTable()
        {
            bool identity = t.Any(x => x.Is("identity"));
            int open = t.FindIndex(x => x.Is("("));
            if (open < 0) return;
            for (int i = t.Count - 1; i > open; i--)
            {
                if (t[i].Is("clustered") || t[i].Is("nonclustered") || t[i].Is(",") && i + 1 < t.Count && t[i + 1].Is(")")) t.RemoveAt(i);
                else if (identity && t[i].Is("primary") && t[i + 1].Is("key")) { t[i] = new Tok('W', "UNIQUE"); t.RemoveAt(i + 1); }
            }
            int close = Close(open);
            var items = AtTop(open + 1, close, ",").Prepend(open).ToList();
            for (int n = items.Count - 1; n >= 0; n--)
            {
                int s = items[n] + 1, ty = s + 1;
                if (ty >= t.Count || t[s].Is("constraint") || t[s].Is("foreign") || t[s].Is("unique") || t[s].Is("primary")) continue;
                int e = ty + 1;
                if (e < t.Count && t[e].Is("("))
                {
                    int c = Close(e);
                    if (t[e + 1].Is("max")) { t[ty] = new Tok('W', t[ty].Name + "_max"); t.RemoveRange(e, c - e + 1); }
                    else e = c + 1;
                }
                int id = t.FindIndex(ty, x => x.Is("identity") || x.Is(",") || x.Is(")"));
                if (t[id].Is("identity"))
                {
                    int ie = t[id + 1].Is("(") ? Close(id + 1) : id;
                    t.RemoveRange(id, ie - id + 1);
                    t.InsertRange(id, new[] { new Tok('W', "PRIMARY"), new Tok('W', "KEY"), new Tok('W', "AUTOINCREMENT") });
                    t[ty] = new Tok('W', "INTEGER");
                }
                var k = SqlType.Parse(t[ty].Name)?.Kind;
                int next = n + 1 < items.Count ? items[n + 1] : Close(open);
                if ((k == T.Str || k == T.Guid) && !t.GetRange(s, next - s).Any(x => x.Is("collate")))
                    t.InsertRange(e, new[] { new Tok('W', "COLLATE"), new Tok('W', "NOCASE") });
            }
        }
    }
}
