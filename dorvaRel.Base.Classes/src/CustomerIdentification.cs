using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace dorvaRel.Base.Classes
{
    /// <summary>
    /// Finds who paid from the texts of a bank operation: e-mail, postal code, a person's names,
    /// and the fragments (SQL literals or LIKE conditions) that the callers put into their queries
    /// to look up contractors by name, symbol, NIP or document number.
    /// </summary>
    public static class CustomerIdentification
    {
        #region Constants

        private const string EMAIL_REGEX = @"[A-Za-z0-9._%+\-]+@[A-Za-z0-9.\-]+\.[A-Za-z]{2,}";
        private const string KOD_POCZTOWY_REGEX = @"(?<!\d)\d{2}-\d{3}(?!\d)";
        private const string NIP_REGEX = @"(?<![0-9])(?:PL)?\s?([0-9]{3}[- ]?[0-9]{3}[- ]?[0-9]{2}[- ]?[0-9]{2}|[0-9]{3}[- ]?[0-9]{2}[- ]?[0-9]{2}[- ]?[0-9]{3})(?![0-9])";

        /// <summary>
        /// Words of a company name that say nothing about which company it is.
        /// </summary>
        private static readonly string[] COMPANY_NAME_NOISE = { "SP", "Z", "O", "OO", "SPÓŁKA", "SPOLKA", "S", "A", "SA", "SJ", "SK", "SKA", "JAWNA", "KOMANDYTOWA", "CYWILNA", "FIRMA", "PPHU", "PHU", "FHU", "PW", "PUH", "OGRANICZONĄ", "OGRANICZONA", "ODPOWIEDZIALNOŚCIĄ", "ODPOWIEDZIALNOSCIA", "I", "W", "UL", "UL." };

        #endregion

        #region Contact data

        /// <summary>
        /// The first e-mail address in the text, or "".
        /// </summary>
        public static string GetEmail(string text)
        {
            Match m = Regex.Match(text ?? "", EMAIL_REGEX);
            return m.Success ? m.Value : "";
        }

        /// <summary>
        /// The first postal code (NN-NNN) in the text, or "".
        /// </summary>
        public static string GetKodPocztowy(string text)
        {
            Match m = Regex.Match(text ?? "", KOD_POCZTOWY_REGEX);
            return m.Success ? m.Value : "";
        }

        /// <summary>
        /// Reads a person from the start of the text: the first word is taken as the first name,
        /// the next as the surname after it, and a third word (a second surname or name) as the
        /// surname to try before it. False when the text does not start with two words of letters.
        /// </summary>
        public static bool GetOsobaFizycznaData(string text, out string nazwiskoPo, out string nazwiskoPrzed, out string imie, out string kodPocztowy)
        {
            kodPocztowy = GetKodPocztowy(text);
            List<string> words = new List<string>();
            foreach (string word in Regex.Split((text ?? "").Trim(), @"[\s,;]+"))
            {
                // The name ends where the address or anything else with digits or dots begins.
                if (!Regex.IsMatch(word, @"^[\p{L}\-]{2,}$"))
                    break;
                words.Add(word);
                if (words.Count == 3)
                    break;
            }

            if (words.Count < 2)
            {
                nazwiskoPo = nazwiskoPrzed = imie = "";
                return false;
            }

            imie = words[0];
            nazwiskoPo = words[1];
            nazwiskoPrzed = words.Count > 2 ? words[2] : words[1];
            return true;
        }

        #endregion

        #region Company name

        private static List<string> GetCompanyNameWords(string companyName)
        {
            return Regex.Split((companyName ?? "").ToUpper(), @"[^\p{L}\p{N}]+")
                .Where(w => w.Length > 1 && !COMPANY_NAME_NOISE.Contains(w))
                .Distinct()
                .ToList();
        }

        /// <summary>
        /// True when every significant word of the contractor's name occurs in the partner's name.
        /// </summary>
        public static bool IsPartnerNameContainsAllFragmentsFromCompanyName(string partnerName, string kontrahentNazwa)
        {
            List<string> companyWords = GetCompanyNameWords(kontrahentNazwa);
            if (companyWords.Count == 0)
                return false;

            List<string> partnerWords = GetCompanyNameWords(partnerName);
            return companyWords.All(w => partnerWords.Contains(w));
        }

        /// <summary>
        /// One "column LIKE '%word%'" condition per significant word of the partner's name, for the
        /// callers to join with OR.
        /// </summary>
        public static List<string> GetPossibleLIKEFragmentsForCompanyName(string partnerName, string companyNameColumn, bool upperCase = false)
        {
            return GetCompanyNameWords(partnerName)
                .Select(w => string.Format("{0} LIKE {1}", upperCase ? "UPPER(" + companyNameColumn + ")" : companyNameColumn, ToSqlLiteral("%" + w + "%")))
                .ToList();
        }

        #endregion

        #region Symbols and numbers

        /// <summary>
        /// Each word of the payment details that could be a contractor's symbol, as SQL literals.
        /// </summary>
        public static List<string> GetPossibleFragmentsForCompanySymbol(string paymentDetails, bool upperCase = false)
        {
            return Regex.Split(paymentDetails ?? "", @"[\s,;:]+")
                .Where(w => w.Length > 2)
                .Select(w => upperCase ? w.ToUpper() : w)
                .Distinct()
                .Select(ToSqlLiteral)
                .ToList();
        }

        /// <summary>
        /// Each NIP found in the payment details, as SQL literals; without separators when
        /// removeSeparators.
        /// </summary>
        public static List<string> GetPossibleFragmentsForCompanyNIP(string paymentDetails, bool removeSeparators = true)
        {
            return Regex.Matches(paymentDetails ?? "", NIP_REGEX, RegexOptions.IgnoreCase)
                .Cast<Match>()
                .Select(m => m.Groups[1].Value)
                .Select(nip => removeSeparators ? nip.Replace("-", "").Replace(" ", "") : nip)
                .Distinct()
                .Select(ToSqlLiteral)
                .ToList();
        }

        /// <summary>
        /// Each tax identifier (NIP) found in the text, without separators, as SQL literals.
        /// </summary>
        public static List<string> GetPossibleFragmentsForIdentyfikatorPodatkowy(string text)
        {
            return GetPossibleFragmentsForCompanyNIP(text, true);
        }

        /// <summary>
        /// The document number without the characters people leave out or change in a transfer
        /// title: spaces, '-', '/', '\' and '_'.
        /// </summary>
        public static string StripNumerDokumentuFinansowego(string nrDokumentu)
        {
            return (nrDokumentu ?? "").Replace(" ", "").Replace("-", "").Replace("/", "").Replace("\\", "").Replace("_", "");
        }

        /// <summary>
        /// Each word of the payment details that holds a digit and so could be a document number,
        /// as SQL literals; stripped like StripNumerDokumentuFinansowego when stripMaskChars.
        /// </summary>
        public static List<string> GetPossibleFragmentsForNumerDokumentu(string paymentDetails, bool upperCase = false, bool stripMaskChars = true)
        {
            return Regex.Split(paymentDetails ?? "", @"[\s,;:]+")
                .Where(w => w.Length > 2 && w.Any(char.IsDigit))
                .Select(w => stripMaskChars ? StripNumerDokumentuFinansowego(w) : w)
                .Select(w => upperCase ? w.ToUpper() : w)
                .Where(w => w.Length > 0)
                .Distinct()
                .Select(ToSqlLiteral)
                .ToList();
        }

        private static string ToSqlLiteral(string value)
        {
            return "'" + value.Replace("'", "''") + "'";
        }

        #endregion
    }
}
