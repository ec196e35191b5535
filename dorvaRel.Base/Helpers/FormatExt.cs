using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace dorvaRel.Base.Helpers
{
    /// <summary>
    /// Rozszerzenia formatujące łańcuchy znaków, wspólne dla części programu.
    /// </summary>
    public static class FormatExt
    {
        #region Usuwanie znaków

        /// <summary>
        /// Usuwa wszystkie spacje (także twarde) z tekstu.
        /// </summary>
        public static string RemoveSpaces(this string s)
        {
            return s?.Replace(" ", "").Replace("\u00A0", "");
        }

        /// <summary>
        /// Usuwa wszystkie cudzysłowy z tekstu.
        /// </summary>
        public static string RemoveQuotes(this string s)
        {
            return s?.Replace("\"", "");
        }

        /// <summary>
        /// Usuwa wszystkie apostrofy z tekstu.
        /// </summary>
        public static string RemoveApostrophe(this string s)
        {
            return s?.Replace("'", "");
        }

        /// <summary>
        /// Usuwa wszystkie białe znaki (spacje, tabulatory, znaki nowej linii) z tekstu.
        /// </summary>
        public static string RemoveWhitechars(this string s)
        {
            return s == null ? null : Regex.Replace(s, @"\s", "");
        }


        /// <summary>
        /// Znaki nowej linii i tabulatory na spacje, wielokrotne spacje na jedną.
        /// </summary>
        public static string RemoveWhitecharsWithTabs(this string s)
        {
            return s == null ? null : Regex.Replace(Regex.Replace(s, @"[\r\n\t]+", " "), " {2,}", " ");
        }

        #endregion

        #region Daty i numery rachunków

        /// <summary>
        /// Data według wzorca: y lub Y - rok (4 cyfry), M - miesiąc, d - dzień, pozostałe znaki bez zmian
        /// (np. "y-M-d" daje 2024-05-01, "d.M.y" 01.05.2024, "yMd" 20240501); leadingZeros: miesiąc i dzień dwucyfrowe.
        /// </summary>
        public static string DateTimeToString(this DateTime dateTime, string format, bool leadingZeros = true)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in format ?? "")
            {
                switch (c)
                {
                    case 'y':
                    case 'Y':
                        sb.Append(dateTime.Year.ToString("0000", CultureInfo.InvariantCulture));
                        break;
                    case 'M':
                        sb.Append(dateTime.Month.ToString(leadingZeros ? "00" : "0", CultureInfo.InvariantCulture));
                        break;
                    case 'd':
                        sb.Append(dateTime.Day.ToString(leadingZeros ? "00" : "0", CultureInfo.InvariantCulture));
                        break;
                    default:
                        sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Polski numer rachunku: 26 cyfr, z przedrostkiem PL lub bez (spacje pomijane).
        /// </summary>
        public static bool IsIBANPL(string accountNo)
        {
            return Regex.IsMatch(RemoveSpaces(accountNo ?? ""), @"^(PL)?\d{26}$", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Numer IBAN z kodem kraju (dowolnego, nie tylko PL): 2 litery, 2 cyfry kontrolne, 11-30 znaków (spacje pomijane).
        /// </summary>
        public static bool IsIBANNONPL(string accountNo)
        {
            return Regex.IsMatch(RemoveSpaces(accountNo ?? ""), @"^[A-Z]{2}\d{2}[A-Z0-9]{11,30}$", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Numer rachunku w grupach: 2 cyfry kontrolne (z kodem kraju, gdy jest), potem po 4 znaki, np. "61 1090 1014 ...".
        /// </summary>
        public static string GetIBANFormatedAccountNo(this string accountNo, string separator)
        {
            string s = RemoveSpaces(accountNo ?? "");
            int first = (s.Length > 1 && char.IsLetter(s[0]) && char.IsLetter(s[1])) ? 4 : 2;
            if (s.Length <= first)
            {
                return s;
            }
            StringBuilder sb = new StringBuilder(s.Substring(0, first));
            for (int i = first; i < s.Length; i += 4)
            {
                sb.Append(separator).Append(s.Substring(i, Math.Min(4, s.Length - i)));
            }
            return sb.ToString();
        }

        #endregion

        #region Dekodowanie

        /// <summary>
        /// Zamienia encje HTML (&amp;amp;, &amp;#243;, ...) na odpowiadające im znaki.
        /// </summary>
        public static string HtmlEntitiesDecode(this string s)
        {
            return HttpUtility.HtmlDecode(s);
        }

        #endregion
    }
}
