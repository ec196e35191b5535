// Stand-in for Microsoft SQL Server (stubs/SqlServer): how values of SQL Server types are kept in SQLite and converted.
// Storage: integers and bit as INTEGER, decimal/money/float as REAL (or INTEGER when whole), strings as TEXT,
// dates as TEXT 'yyyy-MM-dd HH:mm:ss.fff', uniqueidentifier as upper-case TEXT, binary as BLOB.
using System;
using System.Globalization;
using System.Text;

namespace SqlServerStandIn.Sql
{
    /// <summary>
    /// Converts values between .NET, SQL Server types and the forms kept in SQLite. ToStorage maps
    /// a value to the storage form of a declared SqlType. It goes through Normalize, which reduces
    /// any .NET value to long, double, string or byte[]. It also uses the To* parsers, which throw
    /// SqlError with SQL Server error numbers on bad input. InferType picks a type from stored
    /// values when the statement declares none.
    /// </summary>
    public static class Values
    {
        public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";
        public static readonly DateTime Base1900 = new DateTime(1900, 1, 1);
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        static Values() { Encoding.RegisterProvider(CodePagesEncodingProvider.Instance); }
        public static readonly Encoding Ansi = GetAnsi();
        static Encoding GetAnsi() { Encoding.RegisterProvider(CodePagesEncodingProvider.Instance); return Encoding.GetEncoding(1250); }

        public static bool IsNull(object o) => o == null || o is DBNull;

        public static string FormatDate(DateTime d) => d.ToString(DateFormat, Inv);
        public static string FormatTime(TimeSpan t) => new DateTime(2000, 1, 1).Add(t).ToString("HH:mm:ss.fff", Inv);

        static readonly string[] DateFormats =
        {
            "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-ddTHH:mm",
            "yyyy-MM-dd", "yyyyMMdd", "yyyyMMdd HH:mm:ss", "yyyyMMdd HH:mm:ss.FFFFFFF", "yyyyMMdd HH:mm", "yyyy/MM/dd", "yyyy/MM/dd HH:mm:ss", "yyyy.MM.dd", "yyyy.MM.dd HH:mm:ss",
            "MM/dd/yyyy", "M/d/yyyy", "MM/dd/yyyy HH:mm:ss", "M/d/yyyy H:mm:ss", "MM-dd-yyyy", "dd.MM.yyyy", "d.M.yyyy", "dd.MM.yyyy HH:mm:ss", "dd.MM.yyyy HH:mm",
            "MMM d yyyy h:mmtt", "MMM d yyyy  h:mmtt", "MMM  d yyyy  h:mmtt", "MMM dd yyyy hh:mm:ss:ffftt", "d MMM yyyy", "dd MMM yyyy", "yyyy-MM-ddTHH:mm:ss.FFFFFFFK", "yyyy-MM-dd HH:mm:ss.FFFFFFF zzz"
        };

        public static bool TryParseDate(object v, out DateTime d)
        {
            d = default;
            switch (v)
            {
                case string s:
                    s = s.Trim();
                    if (s.Length == 0) { d = Base1900; return true; }
                    if (DateTime.TryParseExact(s, DateFormats, Inv, DateTimeStyles.AllowWhiteSpaces, out d)) return true;
                    if (DateTime.TryParseExact(s, "HH:mm:ss.FFFFFFF", Inv, DateTimeStyles.NoCurrentDateDefault, out d)) { d = Base1900.Add(d.TimeOfDay); return true; }
                    if (DateTime.TryParseExact(s, "HH:mm:ss", Inv, DateTimeStyles.NoCurrentDateDefault, out d)) { d = Base1900.Add(d.TimeOfDay); return true; }
                    return DateTime.TryParse(s, Inv, DateTimeStyles.AllowWhiteSpaces, out d);
                case long l: d = Base1900.AddDays(l); return true;
                case double f: d = Base1900.AddDays(f); return true;
                case DateTime dt: d = dt; return true;
            }
            return false;
        }

        public static DateTime ToDate(object v, string target = "datetime")
        {
            if (TryParseDate(v, out var d)) return d;
            throw new SqlError(241, 16, "Conversion failed when converting date and/or time from character string.");
        }

        public static long ToLong(object v, string target = "int")
        {
            switch (v)
            {
                case long l: return l;
                case double f: return (long)Math.Truncate(f);
                case string s:
                    if (long.TryParse(s.Trim(), NumberStyles.AllowLeadingSign | NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite, Inv, out var r)) return r;
                    if (s.Trim().Length == 0) return 0;
                    throw new SqlError(245, 16, $"Conversion failed when converting the varchar value '{s}' to data type {target}.");
                case byte[] b:
                    {
                        long x = 0; foreach (var by in b) x = (x << 8) | by; return x;
                    }
            }
            throw new SqlError(245, 16, $"Conversion failed when converting the value to data type {target}.");
        }

        public static decimal ToDecimal(object v)
        {
            switch (v)
            {
                case long l: return l;
                case double f:
                    try { return (decimal)f; } catch (OverflowException) { throw new SqlError(8115, 16, "Arithmetic overflow error converting float to data type numeric."); }
                case string s:
                    if (decimal.TryParse(s.Trim(), NumberStyles.Float, Inv, out var r)) return r;
                    throw new SqlError(8114, 16, "Error converting data type varchar to numeric.");
                case decimal d: return d;
            }
            throw new SqlError(8114, 16, "Error converting data type to numeric.");
        }

        public static double ToDouble(object v)
        {
            switch (v)
            {
                case long l: return l;
                case double f: return f;
                case decimal d: return (double)d;
                case string s:
                    if (double.TryParse(s.Trim(), NumberStyles.Float, Inv, out var r)) return r;
                    throw new SqlError(8114, 16, "Error converting data type varchar to float.");
            }
            throw new SqlError(8114, 16, "Error converting data type to float.");
        }

        /// <summary>A decimal as stored in SQLite: INTEGER when whole, else REAL.</summary>
        public static object StoreDecimal(decimal d)
        {
            if (d == decimal.Truncate(d) && d >= long.MinValue && d <= long.MaxValue) return (long)d;
            return (double)d;
        }

        public static Guid ToGuid(object v)
        {
            switch (v)
            {
                case string s: if (Guid.TryParse(s.Trim(), out var g)) return g; break;
                case byte[] b when b.Length == 16: return new Guid(b);
                case Guid g2: return g2;
            }
            throw new SqlError(8169, 16, "Conversion failed when converting from a character string to uniqueidentifier.");
        }

        public static string GuidText(Guid g) => g.ToString("D").ToUpperInvariant();

        public static string ToText(object v)
        {
            switch (v)
            {
                case null: return null;
                case DBNull _: return null;
                case string s: return s;
                case long l: return l.ToString(Inv);
                case double f: return FloatText(f);
                case decimal d: return d.ToString(Inv);
                case byte[] b: return Ansi.GetString(b);
            }
            return Convert.ToString(v, Inv);
        }

        public static string FloatText(double f)
        {
            // Whole values below 1e15 print as integers and all others with round-trip digits, so
            // 1234567.5 gives "1234567.5". SQL Server's default float-to-string conversion keeps
            // at most six significant digits and would give "1.23457e+006".
            if (f == Math.Floor(f) && Math.Abs(f) < 1e15) return ((long)f).ToString(Inv);
            return f.ToString("R", Inv);
        }

        /// <summary>Converts any value to the storage form of a SQL Server type (used for variables and parameters).</summary>
        public static object ToStorage(object v, SqlType t)
        {
            if (IsNull(v)) return null;
            if (t == null) return Normalize(v);
            if (t.IsInteger) return v is bool bb ? (bb ? 1L : 0L) : v is int i ? (long)i : v is short sh ? (long)sh : v is byte by ? (long)by : v is decimal dd ? (long)decimal.Truncate(dd) : ToLong(Normalize(v), t.Name);
            if (t.Name == "bit")
            {
                if (v is bool b) return b ? 1L : 0L;
                var n = Normalize(v);
                if (n is string s) { s = s.Trim(); if (s.Equals("true", StringComparison.OrdinalIgnoreCase)) return 1L; if (s.Equals("false", StringComparison.OrdinalIgnoreCase)) return 0L; }
                return ToDouble(n) != 0 ? 1L : 0L;
            }
            if (t.IsDecimal || t.Name == "money" || t.Name == "smallmoney")
            {
                var d = v is decimal dec ? dec : ToDecimal(Normalize(v));
                return StoreDecimal(Math.Round(d, t.IsDecimal ? t.Scale : 4, MidpointRounding.AwayFromZero));
            }
            if (t.Name == "float" || t.Name == "real") return v is float fl ? (double)fl : ToDouble(Normalize(v));
            if (t.IsDate)
            {
                if (v is DateTime dt) return FormatDate(t.Name == "date" ? dt.Date : dt);
                if (v is DateTimeOffset dto) return FormatDate(dto.DateTime);
                var d = ToDate(Normalize(v));
                return FormatDate(t.Name == "date" ? d.Date : d);
            }
            if (t.IsTime)
            {
                if (v is TimeSpan ts) return FormatTime(ts);
                return FormatTime(ToDate(Normalize(v)).TimeOfDay);
            }
            if (t.IsGuid) return GuidText(v is Guid g ? g : ToGuid(Normalize(v)));
            if (t.IsBinary)
            {
                if (v is byte[] bytes) return bytes;
                if (v is string str) return t.IsUnicode ? Encoding.Unicode.GetBytes(str) : Ansi.GetBytes(str);
                if (v is long l) { var r = BitConverter.GetBytes(l); Array.Reverse(r); return r; }
                return v;
            }
            if (t.IsString)
            {
                string s;
                if (v is DateTime dt2) s = dt2.ToString(DateFormat, Inv);
                else if (v is Guid g2) s = GuidText(g2);
                else if (v is bool b2) s = b2 ? "1" : "0";
                else s = ToText(Normalize(v));
                if (t.Length > 0 && s.Length > t.Length) s = s.Substring(0, t.Length);
                return s;
            }
            return Normalize(v);
        }

        /// <summary>Turns a .NET value into one SQLite can hold.</summary>
        public static object Normalize(object v)
        {
            switch (v)
            {
                case null: return null;
                case DBNull _: return null;
                case string _: case long _: case double _: case byte[] _: return v;
                case int i: return (long)i;
                case short s: return (long)s;
                case byte b: return (long)b;
                case bool bo: return bo ? 1L : 0L;
                case decimal d: return StoreDecimal(d);
                case float f: return (double)f;
                case DateTime dt: return FormatDate(dt);
                case DateTimeOffset dto: return FormatDate(dto.DateTime);
                case TimeSpan ts: return FormatTime(ts);
                case Guid g: return GuidText(g);
            }
            return Convert.ToString(v, Inv);
        }

        /// <summary>Works out a SQL Server type from stored values when the statement gives none.</summary>
        public static SqlType InferType(System.Collections.Generic.IEnumerable<object> values)
        {
            bool anyLong = false, anyDouble = false, anyString = false, anyBlob = false, big = false;
            foreach (var v in values)
            {
                switch (v)
                {
                    case long l: anyLong = true; if (l > int.MaxValue || l < int.MinValue) big = true; break;
                    case double _: anyDouble = true; break;
                    case string _: anyString = true; break;
                    case byte[] _: anyBlob = true; break;
                }
            }
            if (anyString) return SqlType.NVarCharMax;
            if (anyBlob) return SqlType.VarBinaryMax;
            if (anyDouble) return SqlType.Float;
            if (anyLong) return big ? SqlType.BigInt : SqlType.Int;
            return SqlType.Int;
        }
    }
}
