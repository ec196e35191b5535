/*
 * Converts DevExpress filter-criteria text into SQL Server WHERE syntax, escapes text for SQL
 * string and LIKE literals, and opens web pages. ExpandFilterCriteria rewrites function-style
 * criteria (Outlook date intervals, LocalDateTime functions, Between, Contains, StartsWith,
 * EndsWith, IsNullOrEmpty) into SQL operators. EscapeFilterSqlString then turns #date# literals
 * into convert(smalldatetime, ..., 101) calls and strips the m decimal suffix. The #MM/dd/yyyy#
 * literals that the interval expansion writes are in a form EscapeFilterSqlString converts. Every
 * step is a regex or text replacement over the whole string, so text that matches no pattern
 * passes through unchanged.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Diagnostics;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraLayout.Customization;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using System.Windows.Forms;

namespace dorvaRel.Utils
{
    public class Funct
    {
        #region fix SQL string
        public static string EscapeSqlString(string stringToEscape)
        {
            // The order matters: '[' is escaped before '*' and '%', so the brackets those later
            // replacements add are not escaped again. For example, O'Brien 50% becomes O''Brien
            // 50[%].
            StringBuilder sb = new StringBuilder(stringToEscape);
            sb.Replace("'", "''");
            sb.Replace("[", "[[]");
            sb.Replace("*", "[*]");
            sb.Replace("%", "[%]");
            return sb.ToString();
        }

        public static string ExpandFilterCriteria(string sql)
        {
            if (sql.Contains("IsOutlookInterval"))
            {
                sql = Regex.Replace(sql, @"(?<name>IsOutlookInterval\S+)\(\[(?<column>\S+)\]\)", IsOutlookIntervalFix);
                // This runs after the interval expansion, so it also sees the text that expansion
                // produced.
                sql = Regex.Replace(sql, @"(?<name>LocalDateTime\S+)\(\)", LocalDateTimeFix);
            }
            // The argument list must contain no parentheses to match. The case-insensitive match
            // lets BETWEEN(1, 5) become BETWEEN 1 AND  5.
            foreach (Match match in Regex.Matches(sql, @"BETWEEN\((?<between>[^\(\)]*)\)", RegexOptions.IgnoreCase | RegexOptions.Singleline))
                sql = sql.Replace(match.Value, "BETWEEN " + match.Groups["between"].Value.Replace(",", " AND "));
            // Values that contain a quote or parenthesis do not match and stay unchanged.
            // Contains([Name], 'ab') becomes ([Name] LIKE '%ab%'), and StartsWith and EndsWith
            // below place the % on one side only.
            foreach (Match match in Regex.Matches(sql, @"Contains\((?<col>[^\(\),]*), '(?<val>[^\(\)']*)'\)", RegexOptions.IgnoreCase | RegexOptions.Singleline))
                sql = sql.Replace(match.Value, "(" + match.Groups["col"].Value + " LIKE '%" + match.Groups["val"].Value + "%')");
            foreach (Match match in Regex.Matches(sql, @"StartsWith\((?<col>[^\(\),]*), '(?<val>[^\(\)']*)'\)", RegexOptions.IgnoreCase | RegexOptions.Singleline))
                sql = sql.Replace(match.Value, "(" + match.Groups["col"].Value + " LIKE '" + match.Groups["val"].Value + "%')");
            foreach (Match match in Regex.Matches(sql, @"EndsWith\((?<col>[^\(\),]*), '(?<val>[^\(\)']*)'\)", RegexOptions.IgnoreCase | RegexOptions.Singleline))
                sql = sql.Replace(match.Value, "(" + match.Groups["col"].Value + " LIKE '%" + match.Groups["val"].Value + "')");
            foreach (Match match in Regex.Matches(sql, @"IsNullOrEmpty\((?<col>[^\(\)]*)\)", RegexOptions.IgnoreCase | RegexOptions.Singleline))
                sql = sql.Replace(match.Value, "(" + match.Groups["col"].Value + " IS NULL)");
            return sql;
        }

        private static string IsOutlookIntervalFix(Match m)
        {
            string name = m.Groups["name"].Value;
            string column = m.Groups["column"].Value;
            // These six intervals are built locally from today's date. All other IsOutlookInterval
            // names go to the DevExpress expansion.
            if (name == "IsOutlookIntervalEarlierThisWeek" ||
                name == "IsOutlookIntervalEarlierThisMonth" ||
                name == "IsOutlookIntervalEarlierThisYear" ||
                name == "IsOutlookIntervalLaterThisWeek" ||
                name == "IsOutlookIntervalLaterThisMonth" ||
                name == "IsOutlookIntervalLaterThisYear")
                return MyExpandIsOutlookInterval(name, column);
            return ExpandIsOutlookInterval(name, column);
        }

        private static string MyExpandIsOutlookInterval(string name, string column)
        {
            string result = "";
            DateTime dtToday = DateTime.Today;
            // Maps the day to Monday=1 … Sunday=7, so weeks start on Monday.
            int iDay = dtToday.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)dtToday.DayOfWeek;
            // Each case yields a half-open range, start inclusive and end exclusive. Only the six
            // names filtered by IsOutlookIntervalFix reach this point, so the empty result is
            // never returned for them.
            switch (name)
            {
                case "IsOutlookIntervalEarlierThisYear":
                    result = string.Format("{0} >= {1} AND {0} < {2}", column,
                        new DateTime(dtToday.Year, 1, 1).ToString("#MM/dd/yyyy#", CultureInfo.InvariantCulture),
                        dtToday.ToString("#MM/dd/yyyy#", CultureInfo.InvariantCulture));
                    break;
                case "IsOutlookIntervalEarlierThisMonth":
                    result = string.Format("{0} >= {1} AND {0} < {2}", column,
                        new DateTime(dtToday.Year, dtToday.Month, 1).ToString("#MM/dd/yyyy#", CultureInfo.InvariantCulture),
                        dtToday.ToString("#MM/dd/yyyy#", CultureInfo.InvariantCulture));
                    break;
                case "IsOutlookIntervalEarlierThisWeek":
                    result = string.Format("{0} >= {1} AND {0} < {2}", column,
                        dtToday.AddDays(-(iDay - 1)).ToString("#MM/dd/yyyy#", CultureInfo.InvariantCulture),
                        dtToday.ToString("#MM/dd/yyyy#", CultureInfo.InvariantCulture));
                    break;
                // If today is a Wednesday, iDay is 3, so the range runs from tomorrow up to today
                // plus 5 days, which is the next Monday, excluded.
                case "IsOutlookIntervalLaterThisWeek":
                    result = string.Format("{0} >= {1} AND {0} < {2}", column,
                        dtToday.AddDays(+1).ToString("#MM/dd/yyyy#", CultureInfo.InvariantCulture),
                        dtToday.AddDays(7 - iDay + 1).ToString("#MM/dd/yyyy#", CultureInfo.InvariantCulture));
                    break;
                case "IsOutlookIntervalLaterThisMonth":
                    result = string.Format("{0} >= {1} AND {0} < {2}", column,
                        dtToday.AddDays(+1).ToString("#MM/dd/yyyy#", CultureInfo.InvariantCulture),
                        (new DateTime(dtToday.Year, dtToday.Month, DateTime.DaysInMonth(dtToday.Year, dtToday.Month)).AddDays(+1)).ToString("#MM/dd/yyyy#", CultureInfo.InvariantCulture));
                    break;
                case "IsOutlookIntervalLaterThisYear":
                    result = string.Format("{0} >= {1} AND {0} < {2}", column,
                        dtToday.AddDays(+1).ToString("#MM/dd/yyyy#", CultureInfo.InvariantCulture),
                        (new DateTime(dtToday.Year + 1, 1, 1)).ToString("#MM/dd/yyyy#", CultureInfo.InvariantCulture));
                    break;
            }
            return result;
        }
        private static string ExpandIsOutlookInterval(string name, string column)
        {
            // Enum.Parse throws ArgumentException when the matched name is not a
            // FunctionOperatorType member.
            return DevExpress.Data.Filtering.Helpers.EvalHelpers.ExpandIsOutlookInterval(new DevExpress.Data.Filtering.FunctionOperator(
                (DevExpress.Data.Filtering.FunctionOperatorType)Enum.Parse(typeof(DevExpress.Data.Filtering.FunctionOperatorType), name),
                new DevExpress.Data.Filtering.OperandProperty(column))).LegacyToString();
        }

        private static string LocalDateTimeFix(Match m)
        {
            string name = m.Groups["name"].Value;
            return string.Format(CultureInfo.InvariantCulture, "#{0:MM/dd/yyyy}#",
                DevExpress.Data.Filtering.Helpers.EvalHelpers.EvaluateLocalDateTime(
                (DevExpress.Data.Filtering.FunctionOperatorType)Enum.Parse(typeof(DevExpress.Data.Filtering.FunctionOperatorType), name)));
        }

        public static string EscapeFilterSqlString(string sql)
        {
            // The patterns run in this order. Slashes are excluded from the second pattern, so
            // #MM/dd/yyyy# literals fall through to the third. Every result uses SQL Server style
            // 101 (mm/dd/yyyy). For example, #yyyy-MM-dd# becomes convert(smalldatetime,
            // 'MM/dd/yyyy', 101).
            sql = Regex.Replace(sql, @"#([0-9]{4})[\-\./]([0-9]{2})[\-\./]([0-9]{2})#", SQLDatesPolishyyyyMMdd, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            sql = Regex.Replace(sql, @"#([0-9]{2})[\-\.]([0-9]{2})[\-\.]([0-9]{4})#", SQLDatesPolishddMMyyyy, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            sql = Regex.Replace(sql, @"#[0-9]{2}/[0-9]{2}/[0-9]{4}#", SQLDates, RegexOptions.IgnoreCase | RegexOptions.Singleline);

            // Removes the decimal suffix from filter literals such as 10m or 10.5m so SQL Server
            // gets a plain number; quoted values and [column] names are matched whole and kept.
            sql = Regex.Replace(sql, @"('[^']*'|\[[^\]]*\])|(?<![\w.])([0-9]+(?:\.[0-9]+)?)m\b", "$1$2");

            return sql;
        }

        static private string SQLDatesPolishyyyyMMdd(Match m)
        {
            return "convert(smalldatetime, '" + m.Groups[2].Value + "/" + m.Groups[3].Value + "/" + m.Groups[1].Value + "', 101)";
        }

        static private string SQLDatesPolishddMMyyyy(Match m)
        {
            // The dd.MM.yyyy form has its day and month swapped into month/day order for style
            // 101.
            return "convert(smalldatetime, '" + m.Groups[2].Value + "/" + m.Groups[1].Value + "/" + m.Groups[3].Value + "', 101)";
        }

        static private string SQLDates(Match m)
        {
            string value = m.Groups[0].Value.Replace("#", "");
            return "convert(smalldatetime, '" + value + "', 101)";
        }
        #endregion

        #region otwórz stronę www
        public static void OpenWebPage(string url)
        {
            // Nothing catches an exception from Process.Start, so it reaches the caller.
            Process.Start(url);
        }
        #endregion
    }
}
