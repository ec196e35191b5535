// Stand-in for Microsoft SQL Server (stubs/SqlServer): T-SQL built-in functions, LIKE and the case-insensitive collation,
// registered on every SQLite connection the server opens.
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn.Sql
{
    public static class Functions
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        static long _rowVersion = DateTime.UtcNow.Ticks;
        static readonly ConcurrentDictionary<string, Regex> LikeCache = new ConcurrentDictionary<string, Regex>();

        static bool N(object o) => Values.IsNull(o);
        static object Fail(int number, string msg) => throw new InvalidOperationException($"tsqlerr:{number}:{msg}");

        public static int CompareCi(string a, string b) => string.Compare(a.TrimEnd(' '), b.TrimEnd(' '), StringComparison.OrdinalIgnoreCase);
        public static int CompareCs(string a, string b) => string.CompareOrdinal(a.TrimEnd(' '), b.TrimEnd(' '));

        public static void Register(SqliteConnection c, Session host)
        {
            c.CreateCollation("tsql_ci", CompareCi);
            c.CreateCollation("tsql_cs", CompareCs);
            // Matching here is always case-insensitive, because the regex is built with
            // IgnoreCase. SQL Server's LIKE instead follows the collation of its operands, so
            // under a case-sensitive collation 'ABC' LIKE 'abc' is false there but true in this
            // stub.
            c.CreateFunction("like", (object p, object v) => Like(p, v, null), true);
            c.CreateFunction("like", (object p, object v, object e) => Like(p, v, e), true);

            c.CreateFunction("tsql_add", (object a, object b) => Add(a, b), true);
            c.CreateFunction("tsql_dt", (object a) => N(a) ? null : Values.FormatDate(Values.ToDate(Norm(a))), true);
            c.CreateFunction("tsql_todate", (object a) => N(a) ? null : Values.FormatDate(Values.ToDate(Norm(a)).Date), true);
            c.CreateFunction("tsql_totime", (object a) => N(a) ? null : Values.FormatTime(Values.ToDate(Norm(a)).TimeOfDay), true);
            c.CreateFunction("tsql_toguid", (object a) => N(a) ? null : Values.GuidText(Values.ToGuid(a)), true);
            c.CreateFunction("tsql_tobit", (object a) => N(a) ? null : (object)Values.ToStorage(a, SqlType.Bit), true);
            c.CreateFunction("tsql_toint", (object a) => N(a) ? null : (object)Values.ToLong(IntText(a)), true);
            c.CreateFunction("tsql_trytoint", (object a) => { if (N(a)) return null; try { return (object)Values.ToLong(IntText(a)); } catch (SqlError) { return null; } }, true);
            c.CreateFunction("tsql_todec", (object a, object s) => N(a) ? null : Values.StoreDecimal(Math.Round(Values.ToDecimal(a), (int)(long)s, MidpointRounding.AwayFromZero)), true);
            c.CreateFunction("tsql_tofloat", (object a) => N(a) ? null : (object)Values.ToDouble(a), true);
            c.CreateFunction("tsql_tonum", (object a) => N(a) ? null : a is string s ? (long.TryParse(s.Trim(), out var l) ? l : (object)Values.ToDouble(s)) : a, true);
            c.CreateFunction("tsql_tobin", (object a, object uni) => N(a) ? null : a is string s ? ((long)uni != 0 ? Encoding.Unicode.GetBytes(s) : Values.Ansi.GetBytes(s)) : a, true);
            c.CreateFunction("tsql_intbin", (object a, object len) =>
            {
                if (N(a)) return null;
                long v = Values.ToLong(a); int n = (int)(long)len; var r = new byte[n];
                for (int i = n - 1; i >= 0; i--) { r[i] = (byte)(v & 0xFF); v >>= 8; }
                return r;
            }, true);
            c.CreateFunction("tsql_trunc", (object a, object len, object type) =>
            {
                if (N(a)) return null;
                var s = Values.ToText(a); int n = (int)(long)len;
                return s.Length > n ? s.Substring(0, n) : s;
            }, true);
            c.CreateFunction("tsql_fit", (object a, object len, object col) =>
            {
                if (N(a)) return null;
                if (a is string s && s.Length > (long)len && s.TrimEnd(' ').Length > (long)len)
                    return Fail(2628, $"String or binary data would be truncated in table '{host.DatabaseName}.dbo.{col}'.");
                if (a is string s2 && s2.Length > (long)len) return s2.Substring(0, (int)(long)len);
                return a;
            }, true);
            c.CreateFunction("tsql_str", (object v, object type, object scale, object style) => Str(v, type as string, scale is long l ? (int)l : 0, style is long st ? (int?)st : null), true);
            c.CreateFunction("tsql_parsedate", (object v, object style, object type) => N(v) ? null : ParseDateStyle(Values.ToText(v), style is long st ? (int)st : 0, (string)type), true);

            c.CreateFunction("tsql_getdate", () => Values.FormatDate(DateTime.Now), false);
            c.CreateFunction("tsql_getutcdate", () => Values.FormatDate(DateTime.UtcNow), false);
            c.CreateFunction("tsql_dateadd", (object part, object n, object d) => N(n) || N(d) ? null : Values.FormatDate(DateAdd((string)part, Values.ToDouble(n), Values.ToDate(Norm(d)))), true);
            c.CreateFunction("tsql_datediff", (object part, object a, object b) => N(a) || N(b) ? null : (object)DateDiff((string)part, Values.ToDate(Norm(a)), Values.ToDate(Norm(b))), true);
            c.CreateFunction("tsql_datepart", (object part, object d) => N(d) ? null : (object)DatePart((string)part, Values.ToDate(Norm(d))), true);
            c.CreateFunction("tsql_datename", (object part, object d) => N(d) ? null : DateName((string)part, Values.ToDate(Norm(d))), true);
            c.CreateFunction("tsql_eomonth", (object d, object n) =>
            {
                if (N(d)) return null;
                var x = Values.ToDate(Norm(d)).Date.AddMonths(N(n) ? 0 : (int)Values.ToLong(n));
                return Values.FormatDate(new DateTime(x.Year, x.Month, DateTime.DaysInMonth(x.Year, x.Month)));
            }, true);
            c.CreateFunction("tsql_datefromparts", (object y, object m, object d) => N(y) || N(m) || N(d) ? null : Values.FormatDate(new DateTime((int)Values.ToLong(y), (int)Values.ToLong(m), (int)Values.ToLong(d))), true);
            c.CreateFunction("tsql_isdate", (object a) => N(a) ? 0L : a is string s && Values.TryParseDate(s, out _) && s.Trim().Length > 0 ? 1L : 0L, true);
            c.CreateFunction("tsql_isnumeric", (object a) => N(a) ? 0L : a is long || a is double ? 1L : a is string s && double.TryParse(s.Trim(), NumberStyles.Float | NumberStyles.AllowThousands | NumberStyles.AllowCurrencySymbol, Inv, out _) ? 1L : 0L, true);

            c.CreateFunction("tsql_len", (object a) => N(a) ? null : (object)(long)(a is byte[] b ? b.Length : Values.ToText(a).TrimEnd(' ').Length), true);
            // Any value that is neither binary nor a string reports 8 bytes, since integers are
            // held as long. SQL Server reports the size of the declared type instead, for example
            // 4 for an int and 1 for a tinyint.
            c.CreateFunction("tsql_datalength", (object a, object uni) => N(a) ? null : (object)(long)(a is byte[] b ? b.Length : a is string s ? ((long)uni != 0 ? s.Length * 2 : Values.Ansi.GetByteCount(s)) : 8), true);
            c.CreateFunction("tsql_substring", (object a, object st, object ln) =>
            {
                if (N(a) || N(st) || N(ln)) return null;
                long start = Values.ToLong(st), len = Values.ToLong(ln);
                if (len < 0) return Fail(537, "Invalid length parameter passed to the LEFT or SUBSTRING function.");
                if (a is byte[] b) { long f = Math.Max(1, start), t = Math.Min(b.Length, start + len - 1); return t < f ? new byte[0] : b.Skip((int)f - 1).Take((int)(t - f + 1)).ToArray(); }
                var s = Values.ToText(a);
                long from = Math.Max(1, start), to = Math.Min(s.Length, start + len - 1);
                return to < from ? "" : s.Substring((int)from - 1, (int)(to - from + 1));
            }, true);
            c.CreateFunction("tsql_left", (object a, object n) =>
            {
                if (N(a) || N(n)) return null; var s = Values.ToText(a); long k = Values.ToLong(n);
                if (k < 0) return Fail(536, "Invalid length parameter passed to the left function.");
                return k >= s.Length ? s : s.Substring(0, (int)k);
            }, true);
            c.CreateFunction("tsql_right", (object a, object n) =>
            {
                if (N(a) || N(n)) return null; var s = Values.ToText(a); long k = Values.ToLong(n);
                if (k < 0) return Fail(536, "Invalid length parameter passed to the right function.");
                return k >= s.Length ? s : s.Substring(s.Length - (int)k);
            }, true);
            c.CreateFunction("tsql_upper", (object a) => N(a) ? null : Values.ToText(a).ToUpperInvariant(), true);
            c.CreateFunction("tsql_lower", (object a) => N(a) ? null : Values.ToText(a).ToLowerInvariant(), true);
            c.CreateFunction("tsql_replace", (object s, object f, object r) =>
            {
                if (N(s) || N(f) || N(r)) return null;
                var find = Values.ToText(f);
                // The search uses OrdinalIgnoreCase whatever the collation. In SQL Server, REPLACE
                // and CHARINDEX compare by the input's collation, so a case-sensitive column would
                // leave 'ABC' untouched when searching for 'abc' there, while this stub replaces
                // it.
                return find.Length == 0 ? Values.ToText(s) : Values.ToText(s).Replace(find, Values.ToText(r), StringComparison.OrdinalIgnoreCase);
            }, true);
            c.CreateFunction("tsql_charindex", (object f, object s, object st) =>
            {
                if (N(f) || N(s)) return null;
                var find = Values.ToText(f); var str = Values.ToText(s);
                int start = N(st) ? 0 : Math.Max(0, (int)Values.ToLong(st) - 1);
                if (find.Length == 0 || start > str.Length) return (object)0L;
                return (object)(long)(str.IndexOf(find, start, StringComparison.OrdinalIgnoreCase) + 1);
            }, true);
            c.CreateFunction("tsql_patindex", (object p, object s) =>
            {
                if (N(p) || N(s)) return null;
                var pat = Values.ToText(p);
                var core = pat.StartsWith("%") ? pat.Substring(1) : pat;
                core = core.EndsWith("%") ? core.Substring(0, core.Length - 1) : core;
                var rx = new Regex(LikeToRegex(core, null).TrimStart('^').TrimEnd('$'), RegexOptions.IgnoreCase | RegexOptions.Singleline);
                var m = rx.Match(Values.ToText(s));
                return (object)(m.Success ? (long)(m.Index + 1) : 0L);
            }, true);
            c.CreateFunction("tsql_replicate", (object s, object n) => N(s) || N(n) || Values.ToLong(n) < 0 ? null : string.Concat(Enumerable.Repeat(Values.ToText(s), (int)Values.ToLong(n))), true);
            c.CreateFunction("tsql_reverse", (object s) => N(s) ? null : new string(Values.ToText(s).Reverse().ToArray()), true);
            c.CreateFunction("tsql_stuff", (object s, object st, object ln, object r) =>
            {
                if (N(s) || N(st) || N(ln)) return null;
                var str = Values.ToText(s); long start = Values.ToLong(st), len = Values.ToLong(ln);
                if (start < 1 || start > str.Length || len < 0) return null;
                int del = (int)Math.Min(len, str.Length - start + 1);
                return str.Remove((int)start - 1, del).Insert((int)start - 1, N(r) ? "" : Values.ToText(r));
            }, true);
            c.CreateFunction("tsql_concat", (object[] args) => string.Concat(args.Select(a => N(a) ? "" : Values.ToText(a))), true);
            c.CreateFunction("tsql_concat_ws", (object[] args) => N(args[0]) ? null : string.Join(Values.ToText(args[0]), args.Skip(1).Where(a => !N(a)).Select(Values.ToText)), true);
            c.CreateFunction("tsql_strfn", (object v, object len, object dec) =>
            {
                if (N(v)) return null;
                int l = (int)Values.ToLong(len), d = (int)Values.ToLong(dec);
                var s = Math.Round(Values.ToDouble(v), d, MidpointRounding.AwayFromZero).ToString("F" + d, Inv);
                return s.Length > l ? new string('*', l) : s.PadLeft(l);
            }, true);
            // The culture argument is ignored and every result is formatted with the invariant
            // culture. SQL Server's FORMAT applies the given culture, for example 'de-DE' giving a
            // comma as the decimal separator, and falls back to the session language when none is
            // passed.
            c.CreateFunction("tsql_format", (object v, object fmt, object culture, object type) =>
            {
                if (N(v) || N(fmt)) return null;
                var f = Values.ToText(fmt);
                string t = type as string;
                if (t != null && new SqlType(t).IsDate) return Values.ToDate(v).ToString(f, Inv);
                if (v is long l) return l.ToString(f, Inv);
                if (v is double d) return (t != null && (t == "decimal" || t == "numeric" || t == "money") ? ((decimal)d).ToString(f, Inv) : d.ToString(f, Inv));
                if (v is string s && Values.TryParseDate(s, out var dt)) return dt.ToString(f, Inv);
                return Values.ToText(v);
            }, true);
            c.CreateFunction("tsql_quotename", (object s, object q) =>
            {
                if (N(s)) return null; var str = Values.ToText(s); var qc = N(q) ? "[" : Values.ToText(q);
                // No length limit is applied. SQL Server returns NULL when the input is longer
                // than 128 characters. It also accepts parentheses, angle brackets, braces and the
                // backtick as quote characters, where this stub returns NULL for them.
                if (qc == "[" || qc == "]") return "[" + str.Replace("]", "]]") + "]";
                if (qc == "'") return "'" + str.Replace("'", "''") + "'";
                if (qc == "\"") return "\"" + str.Replace("\"", "\"\"") + "\"";
                return null;
            }, true);

            c.CreateFunction("tsql_sign", (object a) => N(a) ? null : a is long l ? (object)(long)Math.Sign(l) : (double)Math.Sign(Values.ToDouble(a)), true);
            c.CreateFunction("tsql_round", (object a, object n, object f) =>
            {
                if (N(a) || N(n)) return null;
                int digits = (int)Values.ToLong(n); bool trunc = !N(f) && Values.ToLong(f) != 0;
                if (a is long l && digits >= 0) return l;
                decimal d = Values.ToDecimal(a is string s ? Values.ToDouble(s) : a);
                decimal r;
                if (digits >= 0) r = trunc ? Math.Truncate(d * Pow10(digits)) / Pow10(digits) : Math.Round(d, Math.Min(digits, 28), MidpointRounding.AwayFromZero);
                else { var p = Pow10(-digits); r = trunc ? Math.Truncate(d / p) * p : Math.Round(d / p, MidpointRounding.AwayFromZero) * p; }
                return a is long ? (object)(long)r : (double)r;
            }, true);
            c.CreateFunction("tsql_floor", (object a) => N(a) ? null : a is long ? a : Values.StoreDecimal((decimal)Math.Floor(Values.ToDouble(a))), true);
            c.CreateFunction("tsql_ceiling", (object a) => N(a) ? null : a is long ? a : Values.StoreDecimal((decimal)Math.Ceiling(Values.ToDouble(a))), true);
            c.CreateFunction("tsql_power", (object a, object b) =>
            {
                if (N(a) || N(b)) return null;
                var r = Math.Pow(Values.ToDouble(a), Values.ToDouble(b));
                return a is long ? (object)(long)r : r;
            }, true);
            // Out-of-domain input gives NaN or infinity here, for example SQRT(-1), LOG(0) or
            // ASIN(2). SQL Server raises an invalid floating point operation error for these.
            c.CreateFunction("tsql_math", (object fn, object a, object b) =>
            {
                if (N(a)) return null; double x = Values.ToDouble(a);
                switch ((string)fn)
                {
                    case "SQRT": return (object)Math.Sqrt(x); case "EXP": return Math.Exp(x); case "LOG": return N(b) ? Math.Log(x) : Math.Log(x, Values.ToDouble(b));
                    case "LOG10": return Math.Log10(x); case "SIN": return Math.Sin(x); case "COS": return Math.Cos(x); case "TAN": return Math.Tan(x);
                    case "ATAN": return Math.Atan(x); case "ASIN": return Math.Asin(x); case "ACOS": return Math.Acos(x);
                    // RADIANS and DEGREES always return a double here. SQL Server returns the
                    // input's type, so RADIANS(180) with an integer argument gives 3 there but
                    // about 3.14159 in this stub.
                    case "RADIANS": return x * Math.PI / 180; case "DEGREES": return x * 180 / Math.PI;
                }
                return null;
            }, true);
            c.CreateFunction("tsql_newid", () => Values.GuidText(Guid.NewGuid()), false);
            c.CreateFunction("tsql_rowversion", () =>
            {
                // One counter is shared by every connection and database in the process, and it is
                // seeded from the clock at startup. In SQL Server each database keeps its own
                // rowversion counter.
                long v = Interlocked.Increment(ref _rowVersion);
                var b = BitConverter.GetBytes(v); Array.Reverse(b); return b;
            }, false);
            c.CreateFunction("tsql_hashbytes", (object alg, object data, object uni) =>
            {
                if (N(alg) || N(data)) return null;
                byte[] bytes = data is byte[] b ? b : (long)uni != 0 ? Encoding.Unicode.GetBytes(Values.ToText(data)) : Values.Ansi.GetBytes(Values.ToText(data));
                // Only MD5, SHA, SHA1, SHA2_256 and SHA2_512 are hashed; any other name yields
                // NULL. SQL Server also computes MD2 and MD4.
                switch (Values.ToText(alg).ToUpperInvariant())
                {
                    case "MD5": return MD5.HashData(bytes);
                    case "SHA1": case "SHA": return SHA1.HashData(bytes);
                    case "SHA2_256": return SHA256.HashData(bytes);
                    case "SHA2_512": return SHA512.HashData(bytes);
                }
                return null;
            }, true);

            // functions that read the catalog of the session's current database
            c.CreateFunction("tsql_udf", (object[] a) => { try { return host.CallFunction((string)a[0], a.Skip(1).ToArray()); } catch (SqlError e) { return Fail(e.Number, e.Message); } }, false);
            c.CreateFunction("tsql_object_id", (object name, object type) => N(name) ? null : host.ObjectId(Values.ToText(name), N(type) ? null : Values.ToText(type)), false);
            c.CreateFunction("tsql_object_name", (object id) => N(id) ? null : host.ObjectName(Values.ToLong(id)), false);
            c.CreateFunction("tsql_col_length", (object t, object col) => N(t) || N(col) ? null : host.ColLength(Values.ToText(t), Values.ToText(col)), false);
            c.CreateFunction("tsql_columnproperty", (object id, object col, object prop) => N(id) || N(col) || N(prop) ? null : host.ColumnProperty(Values.ToLong(id), Values.ToText(col), Values.ToText(prop)), false);
            c.CreateFunction("tsql_db_name", (object id) => N(id) ? host.DatabaseName : host.Server.DatabaseNameById(Values.ToLong(id)), false);
            c.CreateFunction("tsql_db_id", (object name) => host.Server.DatabaseId(N(name) ? host.DatabaseName : Values.ToText(name)), false);
            c.CreateFunction("tsql_serverproperty", (object name) => N(name) ? null : Server.Property(Values.ToText(name)), true);
            c.CreateFunction("tsql_databaseproperty", (object db, object prop) => N(db) || N(prop) || host.Server.DatabaseId(Values.ToText(db)) == null ? null : Server.DatabaseProperty(Values.ToText(prop)), false);
            c.CreateFunction("tsql_ident_current", (object t) => N(t) ? null : host.IdentCurrent(Values.ToText(t)), false);
            c.CreateFunction("tsql_ident_prop", (object t, object p) => N(t) ? null : host.IdentProp(Values.ToText(t), Values.ToText(p)), false);
        }

        static decimal Pow10(int n) { decimal r = 1; for (int i = 0; i < n; i++) r *= 10; return r; }

        static object Norm(object a) => a;

        static object IntText(object a) => a is string s && s.Trim().Contains('.') ? Fail(245, $"Conversion failed when converting the varchar value '{s}' to data type int.") : a;

        static object Add(object a, object b)
        {
            if (N(a) || N(b)) return null;
            if (a is string sa && b is string sb) return sa + sb;
            if (a is byte[] ba && b is byte[] bb) return ba.Concat(bb).ToArray();
            if (a is long la && b is long lb) return la + lb;
            if ((a is long || a is double) && (b is long || b is double)) return Values.ToDouble(a) + Values.ToDouble(b);
            if (a is string s1) { if (double.TryParse(s1, NumberStyles.Float, Inv, out var d1)) return d1 + Values.ToDouble(b); return Fail(245, $"Conversion failed when converting the varchar value '{s1}' to data type int."); }
            if (b is string s2) { if (double.TryParse(s2, NumberStyles.Float, Inv, out var d2)) return Values.ToDouble(a) + d2; return Fail(245, $"Conversion failed when converting the varchar value '{s2}' to data type int."); }
            return null;
        }

        #region LIKE
        static object Like(object p, object v, object e)
        {
            if (N(p) || N(v)) return null;
            string pattern = Values.ToText(p), value = Values.ToText(v);
            string esc = N(e) ? null : Values.ToText(e);
            var key = (esc ?? "") + "\u0001" + pattern;
            var rx = LikeCache.GetOrAdd(key, _ => new Regex(LikeToRegex(pattern, esc), RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant));
            return rx.IsMatch(value) ? 1L : 0L;
        }

        public static string LikeToRegex(string pattern, string esc)
        {
            var sb = new StringBuilder("^");
            for (int i = 0; i < pattern.Length; i++)
            {
                char ch = pattern[i];
                if (esc != null && esc.Length > 0 && ch == esc[0] && i + 1 < pattern.Length) { sb.Append(Regex.Escape(pattern[++i].ToString())); continue; }
                if (ch == '%') sb.Append(".*");
                else if (ch == '_') sb.Append('.');
                else if (ch == '[')
                {
                    int close = pattern.IndexOf(']', i + 1);
                    if (close < 0) { sb.Append("\\["); continue; }
                    var set = pattern.Substring(i + 1, close - i - 1);
                    bool neg = set.StartsWith("^");
                    if (neg) set = set.Substring(1);
                    var cls = new StringBuilder();
                    foreach (var sc in set) cls.Append(sc == '-' ? "-" : sc == '\\' || sc == ']' || sc == '[' || sc == '^' ? "\\" + sc : sc.ToString());
                    sb.Append('[').Append(neg ? "^" : "").Append(cls).Append(']');
                    i = close;
                }
                else sb.Append(Regex.Escape(ch.ToString()));
            }
            return sb.Append('$').ToString();
        }
        #endregion

        #region Dates
        public static DateTime DateAdd(string part, double n, DateTime d)
        {
            long k = (long)Math.Truncate(n);
            switch (part)
            {
                case "year": return d.AddYears((int)k);
                case "quarter": return d.AddMonths((int)k * 3);
                case "month": return d.AddMonths((int)k);
                case "dayofyear": case "day": case "weekday": return d.AddDays(k);
                case "week": return d.AddDays(k * 7);
                case "hour": return d.AddHours(k);
                case "minute": return d.AddMinutes(k);
                case "second": return d.AddSeconds(k);
                case "millisecond": return d.AddMilliseconds(k);
                case "microsecond": return d.AddTicks(k * 10);
                case "nanosecond": return d.AddTicks(k / 100);
            }
            throw new SqlError(9810, 16, $"The datepart {part} is not supported by date function dateadd.");
        }

        public static long DateDiff(string part, DateTime a, DateTime b)
        {
            switch (part)
            {
                case "year": return b.Year - a.Year;
                case "quarter": return (b.Year * 4 + (b.Month - 1) / 3) - (a.Year * 4 + (a.Month - 1) / 3);
                case "month": return (b.Year * 12 + b.Month) - (a.Year * 12 + a.Month);
                case "dayofyear": case "day": case "weekday": return (long)(b.Date - a.Date).TotalDays;
                case "week": return (long)((b.Date.AddDays(-(int)b.DayOfWeek) - a.Date.AddDays(-(int)a.DayOfWeek)).TotalDays / 7);
                case "hour": return (long)(b.Date - a.Date).TotalDays * 24 + b.Hour - a.Hour;
                case "minute": return ((long)(b.Date - a.Date).TotalDays * 24 + b.Hour - a.Hour) * 60 + b.Minute - a.Minute;
                case "second": return (((long)(b.Date - a.Date).TotalDays * 24 + b.Hour - a.Hour) * 60 + b.Minute - a.Minute) * 60 + b.Second - a.Second;
                case "millisecond": return (long)(b - a).TotalMilliseconds;
                case "microsecond": return (b - a).Ticks / 10;
                case "nanosecond": return (b - a).Ticks * 100;
            }
            throw new SqlError(9810, 16, $"The datepart {part} is not supported by date function datediff.");
        }

        public static long DatePart(string part, DateTime d)
        {
            switch (part)
            {
                case "year": return d.Year;
                case "quarter": return (d.Month - 1) / 3 + 1;
                case "month": return d.Month;
                case "dayofyear": return d.DayOfYear;
                case "day": return d.Day;
                case "week": { var jan1 = new DateTime(d.Year, 1, 1); return (d.DayOfYear - 1 + (int)jan1.DayOfWeek) / 7 + 1; }
                // Sunday is always day 1. This matches SQL Server under the us_english default
                // DATEFIRST of 7, but no setting is read, so a session that has run SET DATEFIRST
                // 1 would get Monday as 1 in SQL Server and still Sunday here. The week case above
                // makes the same Sunday assumption.
                case "weekday": return (int)d.DayOfWeek + 1;
                case "hour": return d.Hour;
                case "minute": return d.Minute;
                case "second": return d.Second;
                case "millisecond": return d.Millisecond;
                case "microsecond": return d.Ticks % 10000000 / 10;
                case "nanosecond": return d.Ticks % 10000000 * 100;
                case "iso_week": return ISOWeek.GetWeekOfYear(d);
                case "tzoffset": return 0;
            }
            throw new SqlError(9810, 16, $"The datepart {part} is not supported by date function datepart.");
        }

        static string DateName(string part, DateTime d)
        {
            // Month and weekday names always come out in English, from the invariant culture. SQL
            // Server gives them in the session language, so after SET LANGUAGE Deutsch it would
            // return 'Januar' where this stub returns 'January'.
            if (part == "month") return d.ToString("MMMM", Inv);
            if (part == "weekday") return d.ToString("dddd", Inv);
            return DatePart(part, d).ToString(Inv);
        }

        static string ParseDateStyle(string s, int style, string type)
        {
            string[] fmts = null;
            switch (style)
            {
                case 101: fmts = new[] { "MM/dd/yyyy", "M/d/yyyy" }; break;
                case 1: fmts = new[] { "MM/dd/yy" }; break;
                case 103: fmts = new[] { "dd/MM/yyyy", "d/M/yyyy" }; break;
                case 3: fmts = new[] { "dd/MM/yy" }; break;
                case 104: fmts = new[] { "dd.MM.yyyy", "d.M.yyyy", "dd.MM.yyyy HH:mm:ss" }; break;
                case 4: fmts = new[] { "dd.MM.yy" }; break;
                case 105: fmts = new[] { "dd-MM-yyyy" }; break;
                case 102: fmts = new[] { "yyyy.MM.dd", "yyyy.MM.dd HH:mm:ss" }; break;
                case 111: fmts = new[] { "yyyy/MM/dd" }; break;
                case 112: fmts = new[] { "yyyyMMdd" }; break;
            }
            DateTime d;
            if (fmts != null && DateTime.TryParseExact(s.Trim(), fmts, Inv, DateTimeStyles.AllowWhiteSpaces, out d)) { }
            else d = Values.ToDate(s);
            return Values.FormatDate(type == "date" ? d.Date : d);
        }

        static object Str(object v, string type, int scale, int? style)
        {
            if (N(v)) return null;
            var t = type == null ? null : new SqlType(type);
            if (t == null || t.IsString || t.IsGuid) return Values.ToText(v);
            if (t.IsInteger || t.Name == "bit") return Values.ToText(v is double f ? (long)f : v);
            if (t.IsDecimal || t.Name == "money" || t.Name == "smallmoney")
            {
                var d = Values.ToDecimal(v);
                int sc = t.IsDecimal ? scale : (style == 2 ? 4 : 2);
                var txt = Math.Round(d, sc, MidpointRounding.AwayFromZero).ToString("F" + sc, Inv);
                if (!t.IsDecimal && style == 1) txt = Math.Round(d, 2).ToString("#,0.00", Inv);
                return txt;
            }
            if (t.Name == "float" || t.Name == "real")
            {
                double f = Values.ToDouble(v);
                if (style == 1) return f.ToString("0.0000000e+000", Inv);
                if (style == 2) return f.ToString("0.000000000000000e+000", Inv);
                if (style == 3) return f.ToString("R", Inv);
                var g = f.ToString("G6", Inv);
                if (g.Contains("E")) { var parts = g.Split('E'); var exp = int.Parse(parts[1], Inv); g = parts[0] + "e" + (exp < 0 ? "-" : "+") + Math.Abs(exp).ToString("000", Inv); }
                return g;
            }
            if (t.IsDate || t.IsTime)
            {
                var d = Values.ToDate(v);
                int st = style ?? (t.Name == "datetime" || t.Name == "smalldatetime" ? 0 : t.Name == "date" ? 23 : t.IsTime ? 108 : 121);
                switch (st)
                {
                    case 0: case 100: return d.ToString("MMM", Inv) + " " + d.Day.ToString(Inv).PadLeft(2) + " " + d.Year + " " + d.ToString("h:mm", Inv).PadLeft(5) + d.ToString("tt", Inv);
                    case 1: return d.ToString("MM/dd/yy", Inv); case 101: return d.ToString("MM/dd/yyyy", Inv);
                    case 2: return d.ToString("yy.MM.dd", Inv); case 102: return d.ToString("yyyy.MM.dd", Inv);
                    case 3: return d.ToString("dd/MM/yy", Inv); case 103: return d.ToString("dd/MM/yyyy", Inv);
                    case 4: return d.ToString("dd.MM.yy", Inv); case 104: return d.ToString("dd.MM.yyyy", Inv);
                    case 5: return d.ToString("dd-MM-yy", Inv); case 105: return d.ToString("dd-MM-yyyy", Inv);
                    case 6: return d.ToString("dd MMM yy", Inv); case 106: return d.ToString("dd MMM yyyy", Inv);
                    case 7: return d.ToString("MMM dd, yy", Inv); case 107: return d.ToString("MMM dd, yyyy", Inv);
                    case 8: case 108: case 24: return d.ToString("HH:mm:ss", Inv);
                    case 10: return d.ToString("MM-dd-yy", Inv); case 110: return d.ToString("MM-dd-yyyy", Inv);
                    case 11: return d.ToString("yy/MM/dd", Inv); case 111: return d.ToString("yyyy/MM/dd", Inv);
                    case 12: return d.ToString("yyMMdd", Inv); case 112: return d.ToString("yyyyMMdd", Inv);
                    case 20: case 120: return d.ToString("yyyy-MM-dd HH:mm:ss", Inv);
                    case 21: case 121: case 25: return t.Name == "datetime2" ? d.ToString("yyyy-MM-dd HH:mm:ss.fffffff", Inv) : d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv);
                    case 23: return d.ToString("yyyy-MM-dd", Inv);
                    case 126: case 127: return d.ToString("yyyy-MM-ddTHH:mm:ss.fff", Inv);
                    case 114: return d.ToString("HH:mm:ss:fff", Inv);
                    default: return d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv);
                }
            }
            if (t.IsBinary && v is byte[] b) return style == 1 ? "0x" + Convert.ToHexString(b) : style == 2 ? Convert.ToHexString(b) : Values.Ansi.GetString(b);
            return Values.ToText(v);
        }
        #endregion
    }
}
