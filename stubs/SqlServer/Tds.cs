// Part of the SQL Server stand-in (see Program.cs): the TDS packets, tokens and values that System.Data.SqlClient exchanges.
using System.Buffers.Binary;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>SQL types as the stand-in types its results and parameters.</summary>
    public enum T { Guid, Int, BigInt, Bit, DateTime, Decimal, Float, Str, Bin }

    /// <summary>A column or parameter type: kind, decimal scale, declared nvarchar length (0 = unknown, -1 = max).</summary>
    public record SqlType(T Kind, byte Scale = 0, int Length = 0)
    {
        /// <summary>Reads a declared SQL type name ("uniqueidentifier", "decimal(18,2)", "nvarchar(50)"...); null when unknown.</summary>
        public static SqlType Parse(string decl)
        {
            if (string.IsNullOrEmpty(decl)) return null;
            var d = decl.ToLowerInvariant().Replace("[", "").Replace("]", "").Replace(" ", "");
            var m = System.Text.RegularExpressions.Regex.Match(d, @"\((\d+)(?:,(\d+))?\)");
            if (d.StartsWith("uniqueidentifier")) return new SqlType(T.Guid);
            if (d.StartsWith("bigint")) return new SqlType(T.BigInt);
            if (d.Contains("int")) return new SqlType(T.Int);
            if (d.StartsWith("bit")) return new SqlType(T.Bit);
            if (d.Contains("date")) return new SqlType(T.DateTime);
            if (d.StartsWith("decimal") || d.StartsWith("numeric")) return new SqlType(T.Decimal, (byte)(m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : 0));
            if (d.Contains("money")) return new SqlType(T.Decimal, 4);
            if (d.StartsWith("float") || d.StartsWith("real") || d.StartsWith("double")) return new SqlType(T.Float);
            if (d.Contains("char") || d.Contains("text") || d.StartsWith("sysname"))
                return new SqlType(T.Str, 0, d.Contains("max") || d.Contains("text") ? -1 : m.Success ? int.Parse(m.Groups[1].Value) : 0);
            if (d.Contains("binary") || d.Contains("image") || d.Contains("blob")) return new SqlType(T.Bin);
            return null;
        }
    }

    /// <summary>Reads TDS messages (packets put together) and writes reply messages cut into packets.</summary>
    public class TdsStream
    {
        readonly Stream s;
        public int PacketSize = 4096;

        public TdsStream(Stream stream) { s = stream; }

        /// <summary>One whole client message: its type, whether its first packet asked for a connection reset, and its payload.</summary>
        public (byte type, bool reset, byte[] data) Read()
        {
            var ms = new MemoryStream();
            var head = new byte[8];
            byte type = 0; bool reset = false, first = true;
            while (true)
            {
                if (!Fill(head)) return (0, false, null);
                int len = BinaryPrimitives.ReadUInt16BigEndian(head.AsSpan(2));
                var body = new byte[len - 8];
                if (!Fill(body)) return (0, false, null);
                if (first) { type = head[0]; reset = (head[1] & 0x08) != 0; first = false; }
                ms.Write(body);
                if ((head[1] & 0x01) != 0) return (type, reset, ms.ToArray());
            }
        }

        bool Fill(byte[] b)
        {
            int n = 0;
            while (n < b.Length)
            {
                int r = s.Read(b, n, b.Length - n);
                if (r <= 0) return false;
                n += r;
            }
            return true;
        }

        /// <summary>Sends a reply message (type 0x04 unless given) in packets of the negotiated size.</summary>
        public void Write(byte[] data, byte type = 0x04)
        {
            int max = PacketSize - 8, off = 0; byte id = 1;
            do
            {
                int n = Math.Min(max, data.Length - off);
                var p = new byte[n + 8];
                p[0] = type; p[1] = (byte)(off + n >= data.Length ? 1 : 0);
                BinaryPrimitives.WriteUInt16BigEndian(p.AsSpan(2), (ushort)(n + 8));
                p[4] = 0; p[5] = 51; p[6] = id++;
                Array.Copy(data, off, p, 8, n);
                s.Write(p);
                off += n;
            } while (off < data.Length);
            s.Flush();
        }
    }

    /// <summary>Builds the tokens of a reply (little-endian, UTF-16 strings).</summary>
    public class TokenWriter
    {
        public readonly MemoryStream Ms = new MemoryStream();
        public static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 }; // Chinese_PRC_CI_AS (LCID 0x0804, code page 936)
        public const string CollationName = "Chinese_PRC_CI_AS";

        public void B(byte b) => Ms.WriteByte(b);
        public void Bytes(byte[] b) => Ms.Write(b);
        public void U16(int v) { Span<byte> b = stackalloc byte[2]; BinaryPrimitives.WriteUInt16LittleEndian(b, (ushort)v); Ms.Write(b); }
        public void I32(int v) { Span<byte> b = stackalloc byte[4]; BinaryPrimitives.WriteInt32LittleEndian(b, v); Ms.Write(b); }
        public void I64(long v) { Span<byte> b = stackalloc byte[8]; BinaryPrimitives.WriteInt64LittleEndian(b, v); Ms.Write(b); }
        public void BVarChar(string s) { B((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public void UsVarChar(string s) { U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public byte[] ToArray() => Ms.ToArray();

        /// <summary>A token with a 2-byte length before its body.</summary>
        public void Token(byte tok, Action<TokenWriter> body)
        {
            var w = new TokenWriter(); body(w);
            var b = w.ToArray();
            B(tok); U16(b.Length); Bytes(b);
        }

        public void EnvChange(byte type, Action<TokenWriter> newOld) => Token(0xE3, w => { w.B(type); newOld(w); });

        public void Done(byte tok, int status, int cmd, long count) { B(tok); U16(status); U16(cmd); I64(count); }

        public void Error(int number, string msg, int cls = 16)
        {
            Token(0xAA, w => { w.I32(number); w.B(1); w.B((byte)cls); w.UsVarChar(msg); w.BVarChar("EB"); w.BVarChar(""); w.I32(1); });
        }

        /// <summary>COLMETADATA for the given columns; identity columns get the identity flag.</summary>
        public void ColMetadata(IList<(string name, SqlType type, bool identity)> cols)
        {
            B(0x81); U16(cols.Count);
            foreach (var (name, t, identity) in cols)
            {
                I32(0); U16(identity ? 0x0010 : 0x0009);
                switch (t.Kind)
                {
                    case T.Guid: B(0x24); B(16); break;
                    case T.Int: B(0x26); B(4); break;
                    case T.BigInt: B(0x26); B(8); break;
                    case T.Bit: B(0x68); B(1); break;
                    case T.DateTime: B(0x6F); B(8); break;
                    case T.Float: B(0x6D); B(8); break;
                    case T.Decimal: B(0x6A); B(17); B(38); B(t.Scale); break;
                    case T.Bin: B(0xA5); U16(t.Length == -1 ? 0xFFFF : 8000); break;
                    default: B(0xE7); U16(t.Length == -1 ? 0xFFFF : t.Length > 0 ? t.Length * 2 : 8000); Bytes(Collation); break;
                }
                BVarChar(name ?? "");
            }
        }

        /// <summary>One ROW with every value in its column's form (values already converted to the column's CLR type or null).</summary>
        public void Row(IList<(string name, SqlType type, bool identity)> cols, object[] vals)
        {
            B(0xD1);
            for (int i = 0; i < cols.Count; i++)
            {
                var t = cols[i].type; var v = vals[i];
                bool nul = v == null || v is DBNull;
                switch (t.Kind)
                {
                    case T.Guid: if (nul) B(0); else { B(16); Bytes(((Guid)v).ToByteArray()); } break;
                    case T.Int: if (nul) B(0); else { B(4); I32((int)v); } break;
                    case T.BigInt: if (nul) B(0); else { B(8); I64((long)v); } break;
                    case T.Bit: if (nul) B(0); else { B(1); B((bool)v ? (byte)1 : (byte)0); } break;
                    case T.Float: if (nul) B(0); else { B(8); I64(BitConverter.DoubleToInt64Bits((double)v)); } break;
                    case T.DateTime:
                        if (nul) B(0);
                        else
                        {
                            var d = (DateTime)v; var day = (d.Date - new DateTime(1900, 1, 1)).Days;
                            B(8); I32(day); I32((int)Math.Round((d - d.Date).Ticks * 300m / TimeSpan.TicksPerSecond));
                        }
                        break;
                    case T.Decimal:
                        if (nul) B(0);
                        else
                        {
                            var bi = new BigInteger(Math.Abs((decimal)v) * Pow10(t.Scale));
                            var bytes = new byte[16]; bi.TryWriteBytes(bytes, out _, isUnsigned: true);
                            B(17); B((decimal)v < 0 ? (byte)0 : (byte)1); Bytes(bytes);
                        }
                        break;
                    case T.Bin:
                    case T.Str:
                        var data = nul ? null : v is byte[] bb ? bb : Encoding.Unicode.GetBytes((string)v);
                        if (t.Length == -1)
                        {
                            if (nul) { I64(-1); break; }
                            I64(data.Length);
                            if (data.Length > 0) { I32(data.Length); Bytes(data); }
                            I32(0);
                        }
                        else if (nul) U16(0xFFFF);
                        else { U16(data.Length); Bytes(data); }
                        break;
                }
            }
        }

        static decimal Pow10(int n) { decimal r = 1; while (n-- > 0) r *= 10; return r; }
    }

    /// <summary>Reads the parts of client messages: TYPE_INFO and values of RPC parameters and bulk-load rows.</summary>
    public class TdsReader
    {
        public readonly byte[] D;
        public int P;
        public TdsReader(byte[] d, int p = 0) { D = d; P = p; }

        public byte U8() => D[P++];
        public int U16() { var v = BinaryPrimitives.ReadUInt16LittleEndian(D.AsSpan(P)); P += 2; return v; }
        public int I32() { var v = BinaryPrimitives.ReadInt32LittleEndian(D.AsSpan(P)); P += 4; return v; }
        public uint U32() { var v = BinaryPrimitives.ReadUInt32LittleEndian(D.AsSpan(P)); P += 4; return v; }
        public long I64() { var v = BinaryPrimitives.ReadInt64LittleEndian(D.AsSpan(P)); P += 8; return v; }
        public byte[] Take(int n) { var b = D.AsSpan(P, n).ToArray(); P += n; return b; }
        public string Unicode(int chars) { var s = Encoding.Unicode.GetString(D, P, chars * 2); P += chars * 2; return s; }
        public string BVarChar() => Unicode(U8());
        public bool End => P >= D.Length;

        /// <summary>Skips ALL_HEADERS at the start of a batch, RPC or transaction request.</summary>
        public void SkipAllHeaders() { int len = I32(); P += len - 4; }

        /// <summary>A TYPE_INFO: the TDS type byte, its maximum length (-1 for PLP) and decimal scale.</summary>
        public record TypeInfo(byte Type, int MaxLen, byte Scale);

        public TypeInfo ReadTypeInfo()
        {
            byte t = U8();
            switch (t)
            {
                case 0x30: case 0x32: return new TypeInfo(t, 1, 0);
                case 0x34: return new TypeInfo(t, 2, 0);
                case 0x38: return new TypeInfo(t, 4, 0);
                case 0x7F: case 0x3D: case 0x3E: case 0x3C: return new TypeInfo(t, 8, 0);
                case 0x24: case 0x26: case 0x68: case 0x6F: case 0x6D: case 0x6E: return new TypeInfo(t, U8(), 0);
                case 0x6A: case 0x6C: { int len = U8(); U8(); return new TypeInfo(t, len, U8()); }
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: { int len = U16(); P += 5; return new TypeInfo(t, len == 0xFFFF ? -1 : len, 0); }
                case 0xA5: case 0xAD: { int len = U16(); return new TypeInfo(t, len == 0xFFFF ? -1 : len, 0); }
                case 0x63: case 0x23: { int len = I32(); P += 5; return new TypeInfo(t, len, 0); }
                case 0x22: { int len = I32(); return new TypeInfo(t, len, 0); }
                default: throw new NotSupportedException($"TDS type 0x{t:X2} is not supported by the stand-in");
            }
        }

        /// <summary>The SQL type a TYPE_INFO stands for.</summary>
        public static SqlType TypeOf(TypeInfo ti) => ti.Type switch
        {
            0x24 => new SqlType(T.Guid),
            0x30 or 0x34 or 0x38 => new SqlType(T.Int),
            0x26 => new SqlType(ti.MaxLen == 8 ? T.BigInt : T.Int),
            0x7F => new SqlType(T.BigInt),
            0x32 or 0x68 => new SqlType(T.Bit),
            0x3D or 0x6F => new SqlType(T.DateTime),
            0x6A or 0x6C => new SqlType(T.Decimal, ti.Scale),
            0x3C or 0x6E => new SqlType(T.Decimal, 4),
            0x3E or 0x6D => new SqlType(T.Float),
            0xA5 or 0xAD or 0x22 => new SqlType(T.Bin),
            _ => new SqlType(T.Str, 0, ti.MaxLen == -1 || ti.Type == 0x63 || ti.Type == 0x23 ? -1 : 0),
        };

        /// <summary>A value in the form its TYPE_INFO gives, as a CLR value (null for NULL).</summary>
        public object ReadValue(TypeInfo ti)
        {
            switch (ti.Type)
            {
                case 0x30: return (int)U8();
                case 0x32: return U8() != 0;
                case 0x34: return (int)(short)U16();
                case 0x38: return I32();
                case 0x7F: return I64();
                case 0x3D: return DateTimeOf(I32(), U32());
                case 0x3E: return BitConverter.Int64BitsToDouble(I64());
                case 0x3C: return Money(I32(), U32());
            }
            if (ti.MaxLen == -1 && ti.Type != 0x63 && ti.Type != 0x23) return Text(ti.Type, Plp());
            switch (ti.Type)
            {
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
                    { int len = U16(); return len == 0xFFFF ? null : Text(ti.Type, Take(len)); }
                case 0x63: case 0x23: case 0x22:
                    {
                        int len = I32();
                        return len == -1 ? null : Text(ti.Type, Take(len));
                    }
            }
            int n = U8();
            if (n == 0) return null;
            switch (ti.Type)
            {
                case 0x24: return new Guid(Take(16));
                case 0x26: return n == 1 ? U8() : n == 2 ? (short)U16() : n == 4 ? I32() : (object)I64();
                case 0x68: return U8() != 0;
                case 0x6F: return n == 8 ? DateTimeOf(I32(), U32()) : new DateTime(1900, 1, 1).AddDays(U16()).AddMinutes(U16());
                case 0x6D: return n == 4 ? BitConverter.Int32BitsToSingle(I32()) : BitConverter.Int64BitsToDouble(I64());
                case 0x6E: return n == 4 ? I32() / 10000m : Money(I32(), U32());
                default:
                    {
                        bool pos = U8() == 1;
                        var mag = new BigInteger(Take(n - 1), isUnsigned: true);
                        decimal v = (decimal)mag;
                        for (int i = 0; i < ti.Scale; i++) v /= 10;
                        return pos ? v : -v;
                    }
            }
        }

        byte[] Plp()
        {
            long total = I64();
            if (total == -1) return null;
            var ms = new MemoryStream();
            while (true)
            {
                int len = I32();
                if (len == 0) break;
                ms.Write(D, P, len); P += len;
            }
            return ms.ToArray();
        }

        static object Text(byte type, byte[] b)
        {
            if (b == null) return null;
            return type switch
            {
                0xE7 or 0xEF or 0x63 => Encoding.Unicode.GetString(b),
                0xA7 or 0xAF or 0x23 => Encoding.GetEncoding(936).GetString(b),
                _ => b,
            };
        }

        static DateTime DateTimeOf(int days, uint ticks) =>
            new DateTime(1900, 1, 1).AddDays(days).AddTicks((long)Math.Round(ticks * (decimal)TimeSpan.TicksPerSecond / 300m / TimeSpan.TicksPerMillisecond) * TimeSpan.TicksPerMillisecond);

        static decimal Money(int hi, uint lo) => (((long)hi << 32) | lo) / 10000m;
    }
}
