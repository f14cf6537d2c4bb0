// Part of the SQL Server stand-in (see Program.cs): runs the translated statements on SQLite and types the results as SQL Server would.
using System.Globalization;
using Microsoft.Data.Sqlite;
using SQLitePCL;

namespace SqlServerStandIn
{
    /// <summary>A result set as SQL Server would type it: columns (name, type, identity) and rows of CLR values.</summary>
    public class Result
    {
        public List<(string name, SqlType type, bool identity)> Cols = new List<(string, SqlType, bool)>();
        public List<object[]> Rows = new List<object[]>();
    }

    /// <summary>An error that goes back to the client as a SqlException with this number.</summary>
    public class SqlError : Exception
    {
        public readonly int Number;
        public SqlError(int number, string msg) : base(msg) { Number = number; }
    }

    /// <summary>One session's SQLite connection: runs translated statements, types their results, keeps the transaction.</summary>
    public class Engine : IDisposable
    {
        public static string DbPath;
        readonly SqliteConnection conn;
        public bool InTran;

        public Engine()
        {
            conn = new SqliteConnection("Data Source=" + DbPath + ";Pooling=False");
            conn.Open();
            raw.sqlite3_busy_timeout(conn.Handle, 30000);
            Exec("PRAGMA foreign_keys=ON");
            conn.CreateFunction("GETDATE", () => Canon(DateTime.Now), false);
            conn.CreateFunction("NEWID", () => Guid.NewGuid().ToString(), false);
            conn.CreateFunction("LEN", (string s) => s == null ? (long?)null : s.TrimEnd(' ').Length);
            conn.CreateFunction("CHARINDEX", (string a, string b) => a == null || b == null ? (long?)null : b.IndexOf(a, StringComparison.OrdinalIgnoreCase) + 1);
            conn.CreateFunction("EB_DATE", (string d) => d == null ? null : Canon(Date(d).Date));
            conn.CreateFunction("EB_DATETIME", (string d) => d == null ? null : Canon(Date(d)));
            conn.CreateFunction("DATEADD", (string part, double n, string d) => d == null ? null : Canon(Add(part, n, Date(d))));
            conn.CreateFunction("DATEDIFF", (string part, string a, string b) => a == null || b == null ? (long?)null : Diff(part, Date(a), Date(b)));
            conn.CreateFunction("DATEPART", (string part, string d) => d == null ? (long?)null : Part(part, Date(d)));
            conn.CreateFunction("YEAR", (string d) => d == null ? (long?)null : Date(d).Year);
            conn.CreateFunction("MONTH", (string d) => d == null ? (long?)null : Date(d).Month);
            conn.CreateFunction("DAY", (string d) => d == null ? (long?)null : Date(d).Day);
            conn.CreateFunction("EB_FMT", (string d, long style, long len) => d == null ? null : Cut(Date(d).ToString(style switch
            {
                23 => "yyyy-MM-dd", 112 => "yyyyMMdd", 108 or 8 => "HH:mm:ss", 121 => "yyyy-MM-dd HH:mm:ss.fff", _ => "yyyy-MM-dd HH:mm:ss",
            }, CultureInfo.InvariantCulture), len));
        }

        static string Cut(string s, long len) => len > 0 && s.Length > len ? s.Substring(0, (int)len) : s;
        static string Canon(DateTime d) => (string)Translator.Canon(d);
        static DateTime Date(string s) => DateTime.Parse(s, CultureInfo.InvariantCulture);

        static DateTime Add(string part, double n, DateTime d) => part switch
        {
            "year" or "yy" or "yyyy" => d.AddYears((int)n),
            "month" or "mm" or "m" => d.AddMonths((int)n),
            "day" or "dd" or "d" or "dayofyear" or "dy" => d.AddDays((int)n),
            "week" or "wk" or "ww" => d.AddDays(7 * (int)n),
            "hour" or "hh" => d.AddHours((int)n),
            "minute" or "mi" or "n" => d.AddMinutes((int)n),
            "second" or "ss" or "s" => d.AddSeconds((int)n),
            _ => d.AddMilliseconds((int)n),
        };

        /// <summary>DATEDIFF as SQL Server counts it: the boundaries of the part crossed between a and b.</summary>
        static long Diff(string part, DateTime a, DateTime b) => part switch
        {
            "year" or "yy" or "yyyy" => b.Year - a.Year,
            "month" or "mm" or "m" => (b.Year - a.Year) * 12 + b.Month - a.Month,
            "day" or "dd" or "d" or "dayofyear" or "dy" => (long)(b.Date - a.Date).TotalDays,
            "week" or "wk" or "ww" => (long)((b.Date.AddDays(-(int)b.DayOfWeek) - a.Date.AddDays(-(int)a.DayOfWeek)).TotalDays / 7),
            "hour" or "hh" => (long)(Trunc(b, TimeSpan.TicksPerHour) - Trunc(a, TimeSpan.TicksPerHour)) / TimeSpan.TicksPerHour,
            "minute" or "mi" or "n" => (long)(Trunc(b, TimeSpan.TicksPerMinute) - Trunc(a, TimeSpan.TicksPerMinute)) / TimeSpan.TicksPerMinute,
            "second" or "ss" or "s" => (long)(Trunc(b, TimeSpan.TicksPerSecond) - Trunc(a, TimeSpan.TicksPerSecond)) / TimeSpan.TicksPerSecond,
            _ => (long)(b - a).TotalMilliseconds,
        };

        static long Trunc(DateTime d, long unit) => d.Ticks / unit * unit;

        static long Part(string part, DateTime d) => part switch
        {
            "year" or "yy" or "yyyy" => d.Year, "month" or "mm" or "m" => d.Month, "day" or "dd" or "d" => d.Day,
            "hour" or "hh" => d.Hour, "minute" or "mi" or "n" => d.Minute, "second" or "ss" or "s" => d.Second,
            "weekday" or "dw" => (int)d.DayOfWeek + 1, "dayofyear" or "dy" => d.DayOfYear, _ => d.Millisecond,
        };

        /// <summary>Creates the database file from the T-SQL schema when the file is missing, and reads the column types.</summary>
        public static void Init(string schemaPath)
        {
            bool fresh = !File.Exists(DbPath);
            if (fresh) Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(DbPath)));
            using (var e = new Engine())
            {
                if (fresh)
                {
                    try
                    {
                        e.Exec("PRAGMA journal_mode=WAL");
                        e.Exec("BEGIN");
                        foreach (var st in Translator.Translate(File.ReadAllText(schemaPath), null)) e.Exec(st.Sql);
                        e.Exec("COMMIT");
                    }
                    catch
                    {
                        e.Dispose();
                        SqliteConnection.ClearAllPools();
                        File.Delete(DbPath);
                        throw;
                    }
                }
                e.LoadColumns();
            }
        }

        void LoadColumns()
        {
            var map = new Dictionary<string, SqlType>();
            foreach (var table in Query("SELECT name FROM sqlite_master WHERE type='table'").Select(r => (string)r[0]))
                foreach (var c in TableColumns(table))
                    map.TryAdd(c.name.ToLowerInvariant(), c.type);
            Translator.Columns = map;
        }

        /// <summary>Columns of a table in order: name, declared type, whether it is the IDENTITY column.</summary>
        public List<(string name, SqlType type, bool identity)> TableColumns(string table) =>
            Query("SELECT name, type, pk FROM pragma_table_info('" + table.Replace("'", "''") + "')")
                .Select(r => ((string)r[0], SqlType.Parse((string)r[1]) ?? new SqlType(T.Str), (long)r[2] == 1 && ((string)r[1]).Equals("INTEGER", StringComparison.OrdinalIgnoreCase)))
                .ToList();

        List<object[]> Query(string sql)
        {
            var rows = new List<object[]>();
            Step(sql, null, (stmt, n) => { var r = new object[n]; for (int i = 0; i < n; i++) r[i] = Value(stmt, i); rows.Add(r); });
            return rows;
        }

        public void Exec(string sql) => Step(sql, null, null);

        /// <summary>Prepares, binds and steps one SQLite statement, handing each row to onRow.</summary>
        void Step(string sql, Dictionary<string, object> pars, Action<sqlite3_stmt, int> onRow)
        {
            var db = conn.Handle;
            if (raw.sqlite3_prepare_v2(db, sql, out sqlite3_stmt stmt) != raw.SQLITE_OK) throw Error(db);
            using (stmt)
            {
                for (int i = 1; i <= raw.sqlite3_bind_parameter_count(stmt); i++)
                {
                    var name = raw.sqlite3_bind_parameter_name(stmt, i).utf8_to_string();
                    if (pars == null || !pars.TryGetValue(name, out var v))
                        throw new SqlError(137, $"Must declare the scalar variable \"{name}\".");
                    switch (v)
                    {
                        case long l: raw.sqlite3_bind_int64(stmt, i, l); break;
                        case double d: raw.sqlite3_bind_double(stmt, i, d); break;
                        case string s: raw.sqlite3_bind_text(stmt, i, s); break;
                        case byte[] b: raw.sqlite3_bind_blob(stmt, i, b); break;
                        default: raw.sqlite3_bind_null(stmt, i); break;
                    }
                }
                int n = raw.sqlite3_column_count(stmt), rc;
                while ((rc = raw.sqlite3_step(stmt)) == raw.SQLITE_ROW) onRow?.Invoke(stmt, n);
                if (rc != raw.SQLITE_DONE) throw Error(db);
            }
        }

        static object Value(sqlite3_stmt s, int i) => raw.sqlite3_column_type(s, i) switch
        {
            raw.SQLITE_INTEGER => raw.sqlite3_column_int64(s, i),
            raw.SQLITE_FLOAT => raw.sqlite3_column_double(s, i),
            raw.SQLITE_TEXT => raw.sqlite3_column_text(s, i).utf8_to_string(),
            raw.SQLITE_BLOB => raw.sqlite3_column_blob(s, i).ToArray(),
            _ => null,
        };

        /// <summary>SQLite's error as the SQL Server error number the app would have got.</summary>
        static SqlError Error(sqlite3 db)
        {
            var msg = raw.sqlite3_errmsg(db).utf8_to_string();
            int n = msg.Contains("UNIQUE constraint") ? 2627 : msg.Contains("FOREIGN KEY") ? 547 : msg.Contains("NOT NULL constraint") ? 515
                : msg.StartsWith("no such table") ? 208 : msg.StartsWith("no such column") ? 207 : msg.Contains("syntax error") ? 102
                : msg.Contains("locked") || msg.Contains("busy") ? 1205 : 50000;
            return new SqlError(n, msg);
        }

        /// <summary>
        /// Runs one translated statement with the parameters (lower-case names with @, canonical values and their types).
        /// Returns its result set (SELECT) or null, and the affected-row count (INSERT/UPDATE/DELETE) or -1.
        /// </summary>
        public (Result result, long count) Run(Stmt st, Dictionary<string, (object value, SqlType type)> pars)
        {
            if (st.Kind == "SET" || st.Kind == "USE") return (null, -1);
            var vals = pars?.ToDictionary(p => p.Key, p => Translator.Canon(p.Value.value));
            var db = conn.Handle;
            Result res = null;
            string[] decl = null;
            Step(st.Sql, vals, (stmt, n) =>
            {
                if (res == null)
                {
                    res = new Result();
                    decl = Enumerable.Range(0, n).Select(i => raw.sqlite3_column_decltype(stmt, i).utf8_to_string()).ToArray();
                    for (int i = 0; i < n; i++) res.Cols.Add((raw.sqlite3_column_name(stmt, i).utf8_to_string(), null, false));
                }
                var r = new object[n];
                for (int i = 0; i < n; i++) r[i] = Value(stmt, i);
                res.Rows.Add(r);
            });
            long count = st.Kind is "INSERT" or "UPDATE" or "DELETE" ? raw.sqlite3_changes(db) : -1;
            if (st.Kind is "CREATE" or "ALTER" or "DROP") LoadColumns();
            if (res == null && st.Kind == "SELECT")
            {
                // No rows: the column names and declared types come from the prepared statement alone.
                res = new Result();
                raw.sqlite3_prepare_v2(db, st.Sql, out sqlite3_stmt stmt);
                using (stmt)
                {
                    int n = raw.sqlite3_column_count(stmt);
                    decl = Enumerable.Range(0, n).Select(i => raw.sqlite3_column_decltype(stmt, i).utf8_to_string()).ToArray();
                    for (int i = 0; i < n; i++) res.Cols.Add((raw.sqlite3_column_name(stmt, i).utf8_to_string(), null, false));
                }
            }
            if (res != null) Type(res, decl, st, pars);
            return (res, count);
        }

        /// <summary>Gives every column its SQL Server type (declared type, else inferred, else from the values) and converts the values.</summary>
        static void Type(Result res, string[] decl, Stmt st, Dictionary<string, (object value, SqlType type)> pars)
        {
            bool byPos = st.Cols != null && st.Cols.Count == res.Cols.Count;
            for (int i = 0; i < res.Cols.Count; i++)
            {
                var name = res.Cols[i].name;
                var type = SqlType.Parse(decl[i]) ?? (byPos ? st.Cols[i].type : null)
                    ?? st.Aliases.GetValueOrDefault(name.ToLowerInvariant());
                if (byPos) name = st.Cols[i].name;
                var vals = res.Rows.Select(r => r[i]).Where(v => v != null).ToList();
                if (type == null)
                {
                    if (vals.Count == 0) type = new SqlType(T.Int);
                    else if (vals.Any(v => v is string)) type = new SqlType(T.Str);
                    else if (vals.Any(v => v is double)) type = new SqlType(T.Float);
                    else if (vals.Any(v => v is byte[])) type = new SqlType(T.Bin);
                    else type = new SqlType(vals.All(v => (long)v is >= int.MinValue and <= int.MaxValue) ? T.Int : T.BigInt);
                }
                if (type.Kind == T.Str && type.Length != -1)
                {
                    int max = vals.Select(v => v.ToString().Length).DefaultIfEmpty(0).Max();
                    if (max > (type.Length > 0 ? type.Length : 4000)) type = type with { Length = max > 4000 ? -1 : 0 };
                }
                if (type.Kind == T.Bin && vals.Any(v => v is byte[] b && b.Length > 8000)) type = type with { Length = -1 };
                res.Cols[i] = (name, type, false);
                foreach (var r in res.Rows) r[i] = Convert(r[i], type);
            }
        }

        /// <summary>A SQLite value as the CLR value of its SQL Server type.</summary>
        public static object Convert(object v, SqlType t)
        {
            if (v == null) return null;
            try
            {
                switch (t.Kind)
                {
                    case T.Guid: return v is byte[] b ? new Guid(b) : Guid.Parse((string)v);
                    case T.Int: return v is double d ? (int)d : v is string s ? int.Parse(s, CultureInfo.InvariantCulture) : checked((int)(long)v);
                    case T.BigInt: return v is double d2 ? (long)d2 : System.Convert.ToInt64(v, CultureInfo.InvariantCulture);
                    case T.Bit: return v is string s2 ? s2 == "1" || s2.Equals("true", StringComparison.OrdinalIgnoreCase) : System.Convert.ToDouble(v) != 0;
                    case T.DateTime: return Date((string)v);
                    case T.Decimal: return Math.Round(System.Convert.ToDecimal(v, CultureInfo.InvariantCulture), t.Scale, MidpointRounding.AwayFromZero);
                    case T.Float: return System.Convert.ToDouble(v, CultureInfo.InvariantCulture);
                    case T.Bin: return v as byte[] ?? System.Text.Encoding.UTF8.GetBytes(System.Convert.ToString(v, CultureInfo.InvariantCulture));
                    default: return v is byte[] bb ? System.Text.Encoding.UTF8.GetString(bb) : System.Convert.ToString(v, CultureInfo.InvariantCulture);
                }
            }
            catch (Exception e) when (e is not SqlError)
            {
                throw new SqlError(245, $"Conversion failed when converting the value '{v}' to data type {t.Kind}.");
            }
        }

        /// <summary>Inserts bulk-loaded rows (SqlBulkCopy) into a table.</summary>
        public long BulkInsert(string table, List<string> cols, List<object[]> rows)
        {
            var sql = $"INSERT INTO [{table}] ({string.Join(",", cols.Select(c => "[" + c + "]"))}) VALUES ({string.Join(",", cols.Select((c, i) => "@p" + i))})";
            foreach (var r in rows)
                Step(sql, r.Select((v, i) => ("@p" + i, Translator.Canon(v))).ToDictionary(x => x.Item1, x => x.Item2), null);
            return rows.Count;
        }

        public void Dispose()
        {
            if (InTran) { try { Exec("ROLLBACK"); } catch { } InTran = false; }
            conn.Dispose();
        }
    }
}
