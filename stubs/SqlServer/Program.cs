// Stand-in for Microsoft SQL Server, the database EB's System.Data.SqlClient code was written for (SQL Server
// can't be had here). It listens on 127.0.0.1 and speaks the part of TDS 7.4 that the client uses: prelogin (no
// encryption), login, SQL batches, RPC sp_executesql, transactions (every isolation level becomes SQLite's
// BEGIN IMMEDIATE), reset of pooled connections, attention, errors as SqlException, and SqlBulkCopy's bulk load.
// The data lives in one SQLite file; the T-SQL is translated (Translator.cs) and results are typed as SQL Server
// would type them (Engine.cs). A missing database file is created from the T-SQL schema (db/schema.sql).
// Settings (command line): --port 14330 --db .run/eb.sqlite --schema db/schema.sql
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using SqlServerStandIn;

var opt = new Dictionary<string, string> { ["--port"] = "14330", ["--db"] = ".run/eb.sqlite", ["--schema"] = "db/schema.sql" };
for (int i = 0; i + 1 < args.Length; i += 2) opt[args[i]] = args[i + 1];
Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
Engine.DbPath = opt["--db"];
Engine.Init(opt["--schema"]);
var listener = new TcpListener(IPAddress.Loopback, int.Parse(opt["--port"]));
listener.Start();
Console.WriteLine($"SQL Server stand-in on 127.0.0.1:{opt["--port"]}, database {Path.GetFullPath(Engine.DbPath)}");
while (true)
{
    var client = listener.AcceptTcpClient();
    new Thread(() => new Session(client).Run()) { IsBackground = true }.Start();
}

namespace SqlServerStandIn
{
    /// <summary>One client connection: reads requests one at a time and answers each.</summary>
    class Session
    {
        readonly TcpClient client;
        readonly TdsStream tds;
        Engine db;
        long tranId;
        string bulkTable;

        public Session(TcpClient c) { client = c; c.NoDelay = true; tds = new TdsStream(c.GetStream()); }

        public void Run()
        {
            try
            {
                db = new Engine();
                while (true)
                {
                    var (type, reset, data) = tds.Read();
                    if (data == null) break;
                    var w = new TokenWriter();
                    if (reset)
                    {
                        if (db.InTran) { db.Exec("ROLLBACK"); db.InTran = false; }
                        bulkTable = null;
                        w.EnvChange(18, x => { x.B(0); x.B(0); });
                    }
                    switch (type)
                    {
                        case 0x12: tds.Write(PreLogin()); continue;
                        case 0x10: Login(w); break;
                        case 0x01: Batch(w, data); break;
                        case 0x03: Rpc(w, data); break;
                        case 0x0E: Tran(w, data); break;
                        case 0x07: Bulk(w, data); break;
                        case 0x06: w.Done(0xFD, 0x20, 0, 0); break;
                        default: w.Error(4002, $"The stand-in does not handle TDS message type 0x{type:X2}.", 20); w.Done(0xFD, 0x02, 0, 0); break;
                    }
                    tds.Write(w.ToArray());
                }
            }
            catch (Exception e) when (e is IOException or SocketException or ObjectDisposedException) { }
            catch (Exception e) { Console.Error.WriteLine("session: " + e); }
            finally
            {
                db?.Dispose();
                client.Close();
            }
        }

        static byte[] PreLogin()
        {
            // VERSION, ENCRYPTION (NOT_SUP), INSTOPT, THREADID (empty), MARS; table of 5 entries + terminator = 26 bytes.
            var w = new TokenWriter();
            void Opt(byte tok, int off, int len) { w.B(tok); w.B((byte)(off >> 8)); w.B((byte)off); w.B(0); w.B((byte)len); }
            Opt(0, 26, 6); Opt(1, 32, 1); Opt(2, 33, 1); Opt(3, 34, 0); Opt(4, 34, 1); w.B(0xFF);
            w.Bytes(new byte[] { 0x0F, 0x00, 0x07, 0xD0, 0, 0, 0x02, 0x00, 0x00 });
            return w.ToArray();
        }

        void Login(TokenWriter w)
        {
            w.EnvChange(1, x => { x.BVarChar("EB"); x.BVarChar("master"); });
            w.EnvChange(7, x => { x.B(5); x.Bytes(TokenWriter.Collation); x.B(0); });
            w.EnvChange(2, x => { x.BVarChar("us_english"); x.BVarChar(""); });
            w.EnvChange(4, x => { x.BVarChar("8000"); x.BVarChar("4096"); });
            w.Token(0xAD, x => { x.B(1); x.Bytes(new byte[] { 0x74, 0, 0, 4 }); x.BVarChar("Microsoft SQL Server"); x.Bytes(new byte[] { 0x0F, 0, 0x07, 0xD0 }); });
            w.Done(0xFD, 0, 0, 0);
            tds.PacketSize = 8000;
        }

        void Batch(TokenWriter w, byte[] data)
        {
            var r = new TdsReader(data);
            r.SkipAllHeaders();
            var sql = Encoding.Unicode.GetString(data, r.P, data.Length - r.P);
            var m = Regex.Match(sql, @"^select @@trancount; SET FMTONLY ON select \* from (.+?) SET FMTONLY OFF", RegexOptions.IgnoreCase);
            if (m.Success) { BulkMetadata(w, Table(m.Groups[1].Value)); return; }
            m = Regex.Match(sql, @"^insert bulk (.+?) \(", RegexOptions.IgnoreCase);
            if (m.Success) { bulkTable = Table(m.Groups[1].Value); w.Done(0xFD, 0, 0, 0); return; }
            Execute(w, sql, null, 0xFD);
        }

        static string Table(string name) => Regex.Replace(name, @"^(\[?dbo\]?\.)|[\[\]]", "", RegexOptions.IgnoreCase);

        void Rpc(TokenWriter w, byte[] data)
        {
            var r = new TdsReader(data);
            r.SkipAllHeaders();
            int nameLen = r.U16();
            string proc = nameLen == 0xFFFF ? (r.U16() == 10 ? "sp_executesql" : "?") : r.Unicode(nameLen);
            r.U16();
            var pars = new List<(string name, object value, SqlType type)>();
            while (!r.End && r.D[r.P] != 0x80 && r.D[r.P] != 0xFF)
            {
                var name = r.BVarChar();
                r.U8();
                var ti = r.ReadTypeInfo();
                pars.Add((name, r.ReadValue(ti), TdsReader.TypeOf(ti)));
            }
            if (proc != "sp_executesql" || pars.Count == 0)
            {
                w.Error(2812, $"Could not find stored procedure '{proc}'.");
                w.Done(0xFE, 0x02, 0, 0);
                return;
            }
            var p = new Dictionary<string, (object, SqlType)>();
            foreach (var x in pars.Skip(2)) p[x.name.ToLowerInvariant()] = (x.value, x.type);
            bool ok = Execute(w, (string)pars[0].value, p, 0xFF);
            w.B(0x79); w.I32(0);
            w.Done(0xFE, ok ? 0 : 0x02, 0, 0);
        }

        /// <summary>Runs a batch statement by statement; one DONE (or DONEINPROC) each, MORE on all but the last of a batch.</summary>
        bool Execute(TokenWriter w, string sql, Dictionary<string, (object value, SqlType type)> pars, byte done)
        {
            int more = done == 0xFF ? 1 : 0;
            try
            {
                var stmts = Translator.Translate(sql, pars?.ToDictionary(x => x.Key, x => x.Value.type));
                if (stmts.Count == 0) { w.Done(done, more, 0, 0); return true; }
                for (int i = 0; i < stmts.Count; i++)
                {
                    var st = stmts[i];
                    var (res, count) = db.Run(st, pars);
                    int last = i == stmts.Count - 1 ? more : 1;
                    if (res != null)
                    {
                        w.ColMetadata(res.Cols);
                        foreach (var row in res.Rows) w.Row(res.Cols, row);
                        w.Done(done, 0x10 | last, 0xC1, res.Rows.Count);
                    }
                    else if (count >= 0)
                        w.Done(done, 0x10 | last, st.Kind == "INSERT" ? 0xC3 : st.Kind == "UPDATE" ? 0xC5 : 0xC4, count);
                    else w.Done(done, last, 0, 0);
                }
                return true;
            }
            catch (Exception e)
            {
                var se = e as SqlError ?? new SqlError(50000, e.Message);
                Console.Error.WriteLine($"error {se.Number}: {se.Message}\n  in: {sql}");
                w.Error(se.Number, se.Message);
                w.Done(done, 0x02 | more, 0, 0);
                return false;
            }
        }

        void Tran(TokenWriter w, byte[] data)
        {
            var r = new TdsReader(data);
            r.SkipAllHeaders();
            int req = r.U16();
            var id = BitConverter.GetBytes(tranId);
            try
            {
                if (req == 5)
                {
                    if (db.InTran) throw new SqlError(3902, "A transaction is already open on this connection.");
                    db.Exec("BEGIN IMMEDIATE");
                    db.InTran = true;
                    id = BitConverter.GetBytes(++tranId);
                    w.EnvChange(8, x => { x.B(8); x.Bytes(id); x.B(0); });
                }
                else if (req == 7 || req == 8)
                {
                    if (db.InTran) db.Exec(req == 7 ? "COMMIT" : "ROLLBACK");
                    db.InTran = false;
                    w.EnvChange((byte)(req == 7 ? 9 : 10), x => { x.B(0); x.B(8); x.Bytes(id); });
                }
                w.Done(0xFD, 0, 0, 0);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("transaction: " + e.Message);
                w.Error(e is SqlError se ? se.Number : 50000, e.Message);
                w.Done(0xFD, 0x02, 0, 0);
            }
        }

        /// <summary>SqlBulkCopy's first batch: @@trancount, the table's columns (no rows), sp_tablecollations_100.</summary>
        void BulkMetadata(TokenWriter w, string table)
        {
            var cols = db.TableColumns(table);
            if (cols.Count == 0)
            {
                w.Error(208, $"Invalid object name '{table}'.");
                w.Done(0xFD, 0x02, 0, 0);
                return;
            }
            var one = new List<(string, SqlType, bool)> { ("", new SqlType(T.Int), false) };
            w.ColMetadata(one); w.Row(one, new object[] { db.InTran ? 1 : 0 }); w.Done(0xFD, 0x11, 0xC1, 1);
            w.ColMetadata(cols); w.Done(0xFD, 0x11, 0xC1, 0);
            var coll = new List<(string, SqlType, bool)>
            {
                ("colid", new SqlType(T.Int), false), ("name", new SqlType(T.Str, 0, 128), false),
                ("tds_collation", new SqlType(T.Bin), false), ("collation", new SqlType(T.Str, 0, 128), false),
            };
            w.ColMetadata(coll);
            for (int i = 0; i < cols.Count; i++)
            {
                bool str = cols[i].type.Kind == T.Str;
                w.Row(coll, new object[] { i + 1, cols[i].name, str ? TokenWriter.Collation : null, str ? TokenWriter.CollationName : null });
            }
            w.Done(0xFD, 0x10, 0xC1, cols.Count);
        }

        /// <summary>The bulk-load message: COLMETADATA (the mapped columns) and ROW tokens, inserted into the table of "insert bulk".</summary>
        void Bulk(TokenWriter w, byte[] data)
        {
            try
            {
                var r = new TdsReader(data);
                if (r.U8() != 0x81) throw new SqlError(4804, "Bulk load data without column metadata.");
                int n = r.U16();
                var names = new List<string>();
                var types = new List<TdsReader.TypeInfo>();
                for (int i = 0; i < n; i++)
                {
                    r.I32(); r.U16();
                    var ti = r.ReadTypeInfo();
                    if (ti.Type is 0x63 or 0x23 or 0x22) r.Unicode(r.U16());
                    types.Add(ti);
                    names.Add(r.BVarChar());
                }
                var rows = new List<object[]>();
                while (!r.End && r.D[r.P] == 0xD1)
                {
                    r.P++;
                    var row = new object[n];
                    for (int i = 0; i < n; i++) row[i] = r.ReadValue(types[i]);
                    rows.Add(row);
                }
                long count = db.BulkInsert(bulkTable, names, rows);
                w.Done(0xFD, 0x10, 0, count);
            }
            catch (Exception e)
            {
                var se = e as SqlError ?? new SqlError(4804, e.Message);
                Console.Error.WriteLine($"bulk load into {bulkTable}: {se.Message}");
                w.Error(se.Number, se.Message);
                w.Done(0xFD, 0x02, 0, 0);
            }
            bulkTable = null;
        }
    }
}
