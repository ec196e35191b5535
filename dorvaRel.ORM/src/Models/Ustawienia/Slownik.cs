/*
 * A Slownik entry with code, value, position and edit and delete flags, plus a Powiazanie string
 * that GetPowiazanieWSlowniku searches.
 */
using dorvaRel.ORM.Repositories;
using System.Text.RegularExpressions;

namespace dorvaRel.ORM.Models.Ustawienia
{
    public class Slownik
    {
        public int? Id { get; set; }
        public string Kod { get; set; }
        public string Wartosc { get; set; }
        public int? Pozycja { get; set; }
        public bool CzyUsuwalny { get; set; }
        public bool CzyEdytowalny { get; set; }
        public bool CzyEdytowalnyKod { get; set; }
        public string Powiazanie { get; set; }
        public bool CzyEdytowalnePowiazanie { get; set; }

        /// <summary>
        /// Returns the non-whitespace text after "kodSlownika:" when that entry starts Powiazanie
        /// or follows a space, and is followed by a space or the end of the string. For example,
        /// "A:1 B:xy" with "B" gives "xy". Returns null when Powiazanie is null or empty, or when
        /// nothing matches.
        /// </summary>
        public string GetPowiazanieWSlowniku(string kodSlownika)
        {
            if (!string.IsNullOrEmpty(this.Powiazanie))
            {
                Match m = Regex.Match(this.Powiazanie, "(^| )" + kodSlownika + ":(?<powiazanie>\\S+)( |$)");
                if (m.Success)
                {
                    return m.Groups["powiazanie"].Value;
                }
            }
            return null;
        }
    }
}
