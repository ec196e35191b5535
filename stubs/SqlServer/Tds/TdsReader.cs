// Stand-in for Microsoft SQL Server (stubs/SqlServer): reads RPC parameters (TYPE_INFO and values) sent by the client,
// and the sink that turns a session's answers into TDS tokens.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Text;
using SqlServerStandIn.Sql;

namespace SqlServerStandIn.Tds
{
    public sealed class RpcParam { public string Name; public SqlType Type; public object Value; public bool Output; }

    public sealed class TdsReader
    {
        readonly byte[] _d;
        int _p;
        public TdsReader(byte[] d, int off) { _d = d; _p = off; }
        public bool End => _p >= _d.Length;
        public byte Peek => _d[_p];
        public void Skip(int n) => _p += n;
        public byte B() => _d[_p++];
        public int U16() { int v = _d[_p] | (_d[_p + 1] << 8); _p += 2; return v; }
        public int I32() { int v = BitConverter.ToInt32(_d, _p); _p += 4; return v; }
        public long I64() { long v = BitConverter.ToInt64(_d, _p); _p += 8; return v; }
        public byte[] Bytes(int n) { var b = new byte[n]; Array.Copy(_d, _p, b, 0, n); _p += n; return b; }
        public string Ucs(int chars) { var s = Encoding.Unicode.GetString(_d, _p, chars * 2); _p += chars * 2; return s; }

        byte[] Plp()
        {
            long total = I64();
            if (total == -1) return null;
            var ms = new MemoryStream();
            while (true)
            {
                int chunk = I32();
                if (chunk == 0) break;
                ms.Write(_d, _p, chunk);
                _p += chunk;
            }
            return ms.ToArray();
        }

        public RpcParam Param()
        {
            var p = new RpcParam();
            int nameLen = B();
            p.Name = nameLen > 0 ? Ucs(nameLen) : "";
            byte status = B();
            p.Output = (status & 0x01) != 0;
            byte type = B();
            switch (type)
            {
                case 0x26: // INTN
                    {
                        int len = B(); int vl = B();
                        p.Type = len == 1 ? new SqlType("tinyint") : len == 2 ? new SqlType("smallint") : len == 4 ? SqlType.Int : SqlType.BigInt;
                        p.Value = vl == 0 ? null : vl == 1 ? (object)(long)B() : vl == 2 ? (long)(short)U16() : vl == 4 ? (long)I32() : I64();
                        break;
                    }
                case 0x30: p.Type = new SqlType("tinyint"); p.Value = (long)B(); break;
                case 0x34: p.Type = new SqlType("smallint"); p.Value = (long)(short)U16(); break;
                case 0x38: p.Type = SqlType.Int; p.Value = (long)I32(); break;
                case 0x7F: p.Type = SqlType.BigInt; p.Value = I64(); break;
                case 0x32: p.Type = SqlType.Bit; p.Value = (long)B(); break;
                case 0x68: { B(); int vl = B(); p.Type = SqlType.Bit; p.Value = vl == 0 ? null : (object)(long)(B() != 0 ? 1 : 0); break; }
                case 0x6A: case 0x6C: case 0x37: case 0x3F:
                    {
                        B(); int prec = B(), scale = B();
                        p.Type = new SqlType("decimal", 0, prec, scale);
                        int vl = B();
                        if (vl == 0) { p.Value = null; break; }
                        int sign = B();
                        var mag = new BigInteger(Bytes(vl - 1), isUnsigned: true, isBigEndian: false);
                        // A value with more digits than .NET decimal holds makes this cast throw
                        // OverflowException, while SQL Server accepts decimal up to precision 38.
                        var dec = (decimal)mag / Pow10(scale);
                        p.Value = sign == 0 ? -dec : dec;
                        break;
                    }
                case 0x6D:
                    {
                        B(); int vl = B();
                        // The declared length byte is skipped and the type follows the value's
                        // length, so a NULL FLTN parameter is typed float even when declared real;
                        // SQL Server keeps the declared type.
                        p.Type = vl == 4 ? new SqlType("real") : SqlType.Float;
                        p.Value = vl == 0 ? null : vl == 4 ? (object)(double)BitConverter.ToSingle(Bytes(4), 0) : BitConverter.ToDouble(Bytes(8), 0);
                        break;
                    }
                case 0x3E: p.Type = SqlType.Float; p.Value = BitConverter.ToDouble(Bytes(8), 0); break;
                case 0x3B: p.Type = new SqlType("real"); p.Value = (double)BitConverter.ToSingle(Bytes(4), 0); break;
                case 0x6E: case 0x3C: case 0x7A:
                    {
                        int vl = type == 0x6E ? (B() > 0 ? B() : 0) : type == 0x3C ? 8 : 4;
                        // As with floats, a NULL MONEYN parameter is typed money here even when
                        // declared smallmoney.
                        p.Type = vl == 4 ? new SqlType("smallmoney") : SqlType.Money;
                        if (vl == 0) { p.Value = null; break; }
                        long units = vl == 4 ? I32() : ((long)I32() << 32) | (uint)I32();
                        p.Value = units / 10000m;
                        break;
                    }
                case 0x6F: case 0x3D: case 0x3A:
                    {
                        int vl = type == 0x6F ? (B() > 0 ? B() : 0) : type == 0x3D ? 8 : 4;
                        // A smalldatetime parameter is reported as datetime here, whereas SQL
                        // Server keeps smalldatetime.
                        p.Type = SqlType.DateTime;
                        if (vl == 0) { p.Value = null; break; }
                        if (vl == 8) { int days = I32(); uint t = (uint)I32(); p.Value = Values.Base1900.AddDays(days).AddTicks((long)Math.Round(t * (TimeSpan.TicksPerSecond / 300.0))); }
                        else { int days = U16(); int mins = U16(); p.Value = Values.Base1900.AddDays(days).AddMinutes(mins); }
                        break;
                    }
                case 0x28:
                    {
                        p.Type = SqlType.Date; int vl = B();
                        p.Value = vl == 0 ? null : (object)DateTime.MinValue.AddDays(Days3());
                        break;
                    }
                case 0x29: case 0x2A: case 0x2B:
                    {
                        int scale = B(); int vl = B();
                        p.Type = new SqlType(type == 0x29 ? "time" : type == 0x2A ? "datetime2" : "datetimeoffset", 0, 0, scale);
                        if (vl == 0) { p.Value = null; break; }
                        int tlen = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                        long units = 0;
                        for (int i = 0; i < tlen; i++) units |= (long)B() << (8 * i);
                        long ticks = units * (long)Math.Pow(10, 7 - scale);
                        if (type == 0x29) { p.Value = new TimeSpan(ticks); break; }
                        var date = DateTime.MinValue.AddDays(Days3()).AddTicks(ticks);
                        // The offset is folded into a plain DateTime and then lost, whereas SQL
                        // Server keeps a datetimeoffset parameter's offset with its value.
                        if (type == 0x2B) { short offset = (short)U16(); date = date.AddMinutes(offset); }
                        p.Value = date;
                        break;
                    }
                case 0x24:
                    {
                        B(); int vl = B(); p.Type = SqlType.Guid;
                        p.Value = vl == 0 ? null : (object)new Guid(Bytes(16));
                        break;
                    }
                case 0xE7: case 0xA7: case 0xEF: case 0xAF:
                    {
                        // The collation bytes are read and ignored, and non-Unicode text is
                        // decoded with Values.Ansi; SQL Server decodes it with the code page of
                        // the collation sent.
                        int max = U16(); var coll = Bytes(5);
                        bool uni = type == 0xE7 || type == 0xEF;
                        p.Type = new SqlType(uni ? (type == 0xEF ? "nchar" : "nvarchar") : (type == 0xAF ? "char" : "varchar"), max == 0xFFFF ? -1 : uni ? max / 2 : max);
                        byte[] raw;
                        if (max == 0xFFFF) raw = Plp();
                        else { int vl = U16(); raw = vl == 0xFFFF ? null : Bytes(vl); }
                        p.Value = raw == null ? null : uni ? Encoding.Unicode.GetString(raw) : Values.Ansi.GetString(raw);
                        break;
                    }
                case 0xA5: case 0xAD:
                    {
                        int max = U16();
                        p.Type = new SqlType(type == 0xAD ? "binary" : "varbinary", max == 0xFFFF ? -1 : max);
                        if (max == 0xFFFF) p.Value = Plp();
                        else { int vl = U16(); p.Value = vl == 0xFFFF ? null : Bytes(vl); }
                        break;
                    }
                case 0x63: case 0x23: case 0x22:
                    {
                        I32();
                        if (type != 0x22) Bytes(5);
                        p.Type = type == 0x63 ? new SqlType("ntext") : type == 0x23 ? new SqlType("text") : new SqlType("image");
                        int vl = I32();
                        if (vl == -1) { p.Value = null; break; }
                        var raw = Bytes(vl);
                        p.Value = type == 0x63 ? Encoding.Unicode.GetString(raw) : type == 0x23 ? (object)Values.Ansi.GetString(raw) : raw;
                        break;
                    }
                case 0xF1:
                    {
                        int schemaPresent = B();
                        if (schemaPresent != 0) { int l1 = B(); Skip(l1 * 2); int l2 = B(); Skip(l2 * 2); int l3 = U16(); Skip(l3 * 2); }
                        p.Type = new SqlType("xml");
                        var raw = Plp();
                        p.Value = raw == null ? null : raw.Length >= 2 && raw[0] == 0xFF && raw[1] == 0xFE ? Encoding.Unicode.GetString(raw, 2, raw.Length - 2) : Encoding.Unicode.GetString(raw);
                        break;
                    }
                default:
                    // Types not listed, such as sql_variant or table-valued parameters, end in
                    // this error; SQL Server accepts both in RPC calls.
                    throw new SqlError(8009, 16, $"The incoming tabular data stream (TDS) remote procedure call (RPC) protocol stream is incorrect. Parameter \"{p.Name}\": data type 0x{type:X2} is not supported by this server.");
            }
            return p;
        }

        int Days3() { int a = B(), b = B(), c = B(); return a | (b << 8) | (c << 16); }

        static decimal Pow10(int n) { decimal r = 1; for (int i = 0; i < n; i++) r *= 10; return r; }
    }

    /// <summary>Turns a session's answers into tokens: DONE for SQL batches, DONEINPROC inside RPC calls.</summary>
    public sealed class TdsSink : IResultSink
    {
        readonly TdsWriter _w;
        readonly bool _rpc;
        readonly Session _session;
        public bool AnyError;
        public Dictionary<string, int> Ordinals = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

        public TdsSink(TdsWriter w, bool rpc, Session session) { _w = w; _rpc = rpc; _session = session; }

        public void Reset() { AnyError = false; Ordinals = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase); }

        public void Result(List<ColInfo> cols, List<object[]> rows)
        {
            var wire = cols.Select(c => TdsWriter.Wire(c.Type ?? SqlType.NVarCharMax)).ToList();
            // values are encoded first so that a value that cannot be sent gives an error instead of a broken stream
            var tmp = new TdsWriter();
            foreach (var r in rows) tmp.Row(wire, r);
            _w.ColMetadata(cols, wire);
            tmp.Buf.Position = 0;
            tmp.Buf.CopyTo(_w.Buf);
        }

        ushort InXact => (ushort)(_session != null && _session.TranCount > 0 ? 0x0004 : 0);

        public void Done(long? count, bool error, ushort curCmd = 0)
        {
            if (error) AnyError = true;
            ushort status = (ushort)((count.HasValue ? 0x0010 : 0) | (error ? 0x0002 : 0) | InXact);
            _w.Done(_rpc ? (byte)0xFF : (byte)0xFD, status, curCmd, count ?? 0);
        }

        public void Info(int number, byte cls, string msg, int line) => _w.Message(false, number, 1, cls, msg, null, line);

        public void Error(SqlError e)
        {
            AnyError = true;
            if (TdsConnection.Trace) Console.Error.WriteLine($"[spid {_session?.Spid}] ERROR {e.Number}: {e.Message}");
            // The procedure name is always sent empty here, while SQL Server names the procedure
            // an error was raised in.
            _w.Message(true, e.Number, e.State, e.Class, e.Message, null, e.LineNumber);
        }

        public void EnvDatabase(string newDb, string oldDb) => _w.EnvChange(1, newDb, oldDb);

        public void EnvTran(string kind, long newDesc, long oldDesc)
        {
            byte type = kind == "begin" ? (byte)8 : kind == "commit" ? (byte)9 : (byte)10;
            _w.EnvChangeBytes(type, newDesc == 0 ? null : BitConverter.GetBytes(newDesc), oldDesc == 0 ? null : BitConverter.GetBytes(oldDesc));
        }

        public void ReturnValue(string name, SqlType type, object value)
        {
            Ordinals.TryGetValue(name, out var ord);
            _w.ReturnValue(ord, name, type, value);
        }

        public void ReturnStatus(int status) => _w.ReturnStatus(status);
    }
}
