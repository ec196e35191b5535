// Stand-in for Microsoft SQL Server (stubs/SqlServer): writes TDS tokens (result sets, DONE, ERROR, ENVCHANGE, ...).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Text;
using SqlServerStandIn.Sql;

namespace SqlServerStandIn.Tds
{
    public sealed class TdsWriter
    {
        public readonly MemoryStream Buf = new MemoryStream();
        /// <summary>
        /// Every character column is described with this one fixed collation, whereas SQL Server
        /// sends each column's own collation.
        /// </summary>
        public static readonly byte[] Collation = { 0x15, 0x04, 0xD0, 0x00, 0x00 }; // Polish_CI_AS
        int _lastDone = -1;

        public void B(byte b) => Buf.WriteByte(b);
        public void U16(int v) { B((byte)v); B((byte)(v >> 8)); }
        public void I32(int v) { U16(v & 0xFFFF); U16((v >> 16) & 0xFFFF); }
        public void U32(uint v) => I32((int)v);
        public void I64(long v) { I32((int)v); I32((int)(v >> 32)); }
        public void Bytes(byte[] b) => Buf.Write(b, 0, b.Length);
        public void UcsB(string s) { s ??= ""; B((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public void UcsUS(string s) { s ??= ""; U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

        int BeginLen() { var p = (int)Buf.Position; U16(0); return p; }
        void EndLen(int p)
        {
            int len = (int)Buf.Position - p - 2;
            var save = Buf.Position;
            Buf.Position = p; U16(len); Buf.Position = save;
        }

        #region Tokens
        public void EnvChange(byte type, string newV, string oldV)
        {
            B(0xE3); int p = BeginLen(); B(type); UcsB(newV); UcsB(oldV); EndLen(p);
        }

        public void EnvChangeBytes(byte type, byte[] newV, byte[] oldV)
        {
            B(0xE3); int p = BeginLen(); B(type);
            B((byte)(newV?.Length ?? 0)); if (newV != null) Bytes(newV);
            B((byte)(oldV?.Length ?? 0)); if (oldV != null) Bytes(oldV);
            EndLen(p);
        }

        public void Message(bool error, int number, byte state, byte cls, string msg, string proc, int line)
        {
            B(error ? (byte)0xAA : (byte)0xAB);
            int p = BeginLen();
            I32(number); B(state); B(cls); UcsUS(msg); UcsB(Server.ServerName); UcsB(proc ?? ""); I32(line);
            EndLen(p);
        }

        public void LoginAck(uint tdsVersion)
        {
            B(0xAD); int p = BeginLen();
            B(1);
            B((byte)(tdsVersion >> 24)); B((byte)(tdsVersion >> 16)); B((byte)(tdsVersion >> 8)); B((byte)tdsVersion);
            // The product name and version in the login acknowledgement are fixed here, whereas
            // SQL Server reports its own build.
            UcsB("Microsoft SQL Server");
            B(15); B(0); B(0x07); B(0xD0); // 15.0.2000
            EndLen(p);
        }

        public void Done(byte token, ushort status, ushort curCmd, long count)
        {
            _lastDone = (int)Buf.Position;
            B(token); U16(status | 0x0001); U16(curCmd); I64(count);
        }

        /// <summary>Clears the MORE bit of the last DONE token (the end of the response).</summary>
        public void FinishDone()
        {
            if (_lastDone < 0) { Done(0xFD, 0, 0, 0); }
            var save = Buf.Position;
            Buf.Position = _lastDone + 1;
            var buf = Buf.GetBuffer();
            int status = buf[_lastDone + 1] | (buf[_lastDone + 2] << 8);
            status &= ~0x0001;
            U16(status);
            Buf.Position = save;
        }

        public bool HasDone => _lastDone >= 0;
        public byte LastDoneToken => _lastDone >= 0 ? Buf.GetBuffer()[_lastDone] : (byte)0;
        public void SetLastDoneToken(byte t) { if (_lastDone >= 0) Buf.GetBuffer()[_lastDone] = t; }
        #endregion

        #region Types and values
        static bool IsMax(SqlType t) => t.Length == -1 || t.Name == "text" || t.Name == "ntext" || t.Name == "xml" || t.Name == "image" || t.Name == "sql_variant";

        /// <summary>The wire form chosen for a SQL Server type.</summary>
        public static SqlType Wire(SqlType t)
        {
            // Unlike SQL Server, which sends these types in their own wire forms, the stub sends
            // varchar and char as nvarchar and nchar, text, ntext, xml and sql_variant as
            // nvarchar(max), image as varbinary(max) and smalldatetime as datetime, so clients see
            // the converted types in column metadata.
            switch (t.Name)
            {
                case "text": case "ntext": case "xml": case "sql_variant": return SqlType.NVarCharMax;
                case "image": return SqlType.VarBinaryMax;
                case "varchar": case "char": return new SqlType(t.Name == "char" ? "nchar" : "nvarchar", t.Length == -1 || t.Length > 4000 ? -1 : Math.Max(1, t.Length));
                case "nvarchar": case "nchar": return new SqlType(t.Name, t.Length == -1 || t.Length > 4000 ? -1 : Math.Max(1, t.Length));
                case "binary": case "varbinary": return new SqlType(t.Name, t.Length == -1 || t.Length > 8000 ? -1 : Math.Max(1, t.Length));
                case "smalldatetime": return SqlType.DateTime;
            }
            return t;
        }

        public void TypeInfo(SqlType t)
        {
            switch (t.Name)
            {
                case "tinyint": B(0x26); B(1); return;
                case "smallint": B(0x26); B(2); return;
                case "int": B(0x26); B(4); return;
                case "bigint": B(0x26); B(8); return;
                case "bit": B(0x68); B(1); return;
                case "decimal": case "numeric": B(t.Name == "decimal" ? (byte)0x6A : (byte)0x6C); B(DecLen(t.Precision)); B((byte)t.Precision); B((byte)t.Scale); return;
                case "money": B(0x6E); B(8); return;
                case "smallmoney": B(0x6E); B(4); return;
                case "float": B(0x6D); B(8); return;
                case "real": B(0x6D); B(4); return;
                case "datetime": B(0x6F); B(8); return;
                case "date": B(0x28); return;
                case "time": B(0x29); B((byte)t.Scale); return;
                case "datetime2": B(0x2A); B((byte)t.Scale); return;
                case "datetimeoffset": B(0x2B); B((byte)t.Scale); return;
                case "uniqueidentifier": B(0x24); B(16); return;
                case "timestamp": B(0xAD); U16(8); return;
                case "nvarchar": case "nchar":
                    B(t.Name == "nchar" && t.Length != -1 ? (byte)0xEF : (byte)0xE7); U16(t.Length == -1 ? 0xFFFF : t.Length * 2); Bytes(Collation); return;
                case "varbinary": case "binary":
                    B(t.Name == "binary" && t.Length != -1 ? (byte)0xAD : (byte)0xA5); U16(t.Length == -1 ? 0xFFFF : t.Length); return;
            }
            throw new SqlError(50000, 16, $"Type {t} cannot be sent by this server.");
        }

        static byte DecLen(int p) => p <= 9 ? (byte)5 : p <= 19 ? (byte)9 : p <= 28 ? (byte)13 : (byte)17;

        public void ColMetadata(List<ColInfo> cols, List<SqlType> wire)
        {
            B(0x81); U16(cols.Count);
            for (int i = 0; i < cols.Count; i++)
            {
                var t = wire[i];
                I32(t.Name == "timestamp" ? 0x50 : 0);
                // Every column is flagged nullable, with updatability unknown and never as
                // identity, whereas SQL Server sets these flags from the column's definition.
                U16(0x0001 | 0x0008);
                TypeInfo(t);
                UcsB(cols[i].Name ?? "");
            }
        }

        public void Value(SqlType t, object v)
        {
            bool n = Values.IsNull(v);
            switch (t.Name)
            {
                case "tinyint": case "smallint": case "int": case "bigint":
                    {
                        if (n) { B(0); return; }
                        // A double is rounded to the nearest integer here, while SQL Server
                        // truncates float when converting it to an integer type.
                        long l = Values.ToLong(v is double d0 ? (object)(long)Math.Round(d0) : v, t.Name);
                        switch (t.Name)
                        {
                            case "tinyint": if (l < 0 || l > 255) throw Overflow(t); B(1); B((byte)l); return;
                            case "smallint": if (l < short.MinValue || l > short.MaxValue) throw Overflow(t); B(2); U16((int)l); return;
                            case "int": if (l < int.MinValue || l > int.MaxValue) throw Overflow(t); B(4); I32((int)l); return;
                            default: B(8); I64(l); return;
                        }
                    }
                case "bit":
                    if (n) { B(0); return; }
                    B(1); B((byte)((long)Values.ToStorage(v, SqlType.Bit) != 0 ? 1 : 0)); return;
                case "decimal": case "numeric":
                    {
                        if (n) { B(0); return; }
                        var d = Math.Round(Values.ToDecimal(v), t.Scale, MidpointRounding.AwayFromZero);
                        var digits = Math.Abs(d).ToString("F" + t.Scale, CultureInfo.InvariantCulture).Replace(".", "");
                        var big = BigInteger.Parse(digits, CultureInfo.InvariantCulture);
                        if (digits.TrimStart('0').Length > t.Precision) throw Overflow(t);
                        int len = DecLen(t.Precision);
                        B((byte)len); B((byte)(d < 0 ? 0 : 1));
                        var bytes = big.ToByteArray(isUnsigned: true, isBigEndian: false);
                        var outb = new byte[len - 1];
                        Array.Copy(bytes, outb, Math.Min(bytes.Length, outb.Length));
                        Bytes(outb);
                        return;
                    }
                case "money": case "smallmoney":
                    {
                        if (n) { B(0); return; }
                        var d = Math.Round(Values.ToDecimal(v), 4, MidpointRounding.AwayFromZero);
                        long units = (long)(d * 10000m);
                        if (t.Name == "smallmoney") { B(4); I32((int)units); return; }
                        B(8); I32((int)(units >> 32)); I32((int)(units & 0xFFFFFFFF)); return;
                    }
                case "float":
                    if (n) { B(0); return; }
                    B(8); Bytes(BitConverter.GetBytes(Values.ToDouble(v))); return;
                case "real":
                    if (n) { B(0); return; }
                    B(4); Bytes(BitConverter.GetBytes((float)Values.ToDouble(v))); return;
                case "datetime":
                    {
                        if (n) { B(0); return; }
                        var d = Values.ToDate(v);
                        int days = (int)(d.Date - Values.Base1900).TotalDays;
                        long ticks300 = (long)Math.Round(d.TimeOfDay.Ticks / (double)TimeSpan.TicksPerSecond * 300);
                        if (ticks300 >= 300L * 86400) { days++; ticks300 = 0; }
                        B(8); I32(days); I32((int)ticks300); return;
                    }
                case "date":
                    {
                        if (n) { B(0); return; }
                        var d = Values.ToDate(v);
                        int days = (int)(d.Date - DateTime.MinValue).TotalDays;
                        B(3); B((byte)days); B((byte)(days >> 8)); B((byte)(days >> 16)); return;
                    }
                case "time": case "datetime2": case "datetimeoffset":
                    {
                        if (n) { B(0); return; }
                        var d = Values.ToDate(v);
                        int scale = t.Scale;
                        int tlen = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                        long units = d.TimeOfDay.Ticks / (long)Math.Pow(10, 7 - scale);
                        int len = tlen + (t.Name == "time" ? 0 : 3) + (t.Name == "datetimeoffset" ? 2 : 0);
                        B((byte)len);
                        for (int i = 0; i < tlen; i++) B((byte)(units >> (8 * i)));
                        if (t.Name != "time")
                        {
                            int days = (int)(d.Date - DateTime.MinValue).TotalDays;
                            B((byte)days); B((byte)(days >> 8)); B((byte)(days >> 16));
                        }
                        // The offset is always written as zero and the time is not shifted to UTC,
                        // whereas SQL Server sends a datetimeoffset as UTC time plus its stored
                        // offset.
                        if (t.Name == "datetimeoffset") U16(0);
                        return;
                    }
                case "uniqueidentifier":
                    if (n) { B(0); return; }
                    B(16); Bytes(Values.ToGuid(v).ToByteArray()); return;
                case "timestamp":
                    {
                        if (n) { U16(0xFFFF); return; }
                        var b = v as byte[] ?? (byte[])Values.ToStorage(v, new SqlType("varbinary", 8));
                        var outb = new byte[8];
                        Array.Copy(b, Math.Max(0, b.Length - 8), outb, Math.Max(0, 8 - b.Length), Math.Min(8, b.Length));
                        U16(8); Bytes(outb); return;
                    }
                case "nvarchar": case "nchar":
                    {
                        string s = n ? null : v is byte[] bb ? Values.Ansi.GetString(bb) : t.Name == "nchar" ? Values.ToText(v) : Values.ToText(v);
                        if (s != null && t.Name == "nchar" && t.Length > 0 && s.Length < t.Length) s = s.PadRight(t.Length);
                        var bytes = s == null ? null : Encoding.Unicode.GetBytes(s);
                        if (t.Length == -1) Plp(bytes);
                        else if (bytes == null) U16(0xFFFF);
                        else
                        {
                            if (bytes.Length > t.Length * 2) bytes = bytes.Take(t.Length * 2).ToArray();
                            U16(bytes.Length); Bytes(bytes);
                        }
                        return;
                    }
                case "varbinary": case "binary":
                    {
                        byte[] bytes = n ? null : v as byte[] ?? (byte[])Values.ToStorage(v, t);
                        if (t.Length == -1) Plp(bytes);
                        else if (bytes == null) U16(0xFFFF);
                        else
                        {
                            if (t.Name == "binary" && bytes.Length < t.Length) { var pad = new byte[t.Length]; Array.Copy(bytes, pad, bytes.Length); bytes = pad; }
                            if (bytes.Length > t.Length) bytes = bytes.Take(t.Length).ToArray();
                            U16(bytes.Length); Bytes(bytes);
                        }
                        return;
                    }
            }
            throw new SqlError(50000, 16, $"Type {t} cannot be sent by this server.");
        }

        static SqlError Overflow(SqlType t) => new SqlError(8115, 16, $"Arithmetic overflow error converting expression to data type {t.Name}.");

        void Plp(byte[] data)
        {
            if (data == null) { I64(-1); return; }
            I64(data.Length);
            int off = 0;
            while (off < data.Length)
            {
                int chunk = Math.Min(8000, data.Length - off);
                I32(chunk);
                Buf.Write(data, off, chunk);
                off += chunk;
            }
            I32(0);
        }

        public void Row(List<SqlType> wire, object[] row)
        {
            B(0xD1);
            for (int i = 0; i < wire.Count; i++) Value(wire[i], row[i]);
        }

        public void ReturnStatus(int status) { B(0x79); I32(status); }

        public void ReturnValue(int ordinal, string name, SqlType t, object value)
        {
            var w = Wire(t);
            B(0xAC); U16(ordinal); UcsB(name); B(0x01); I32(0); U16(0x0001 | 0x0008); TypeInfo(w); Value(w, value);
        }
        #endregion
    }
}
