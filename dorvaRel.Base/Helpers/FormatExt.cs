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
