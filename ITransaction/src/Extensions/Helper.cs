/*
 * Extension methods that produce display values for a transaction, preferring its stored partner
 * name, account number and payment details and otherwise parsing them out of the free-form
 * description. The partner name is taken from the first description line. The account number is
 * the first run of 26 digits. The payment details are the last line that is not that number.
 * Separate methods test for or extract an IBAN-shaped string. No state is kept between calls; the
 * regex patterns are constants.
 */
using System;
using System.Text.RegularExpressions;

namespace ITransaction.Extensions
{
    public static class Helper
    {
        /// <summary>
        /// Anchored pattern: the whole input must be two letters, one digit, then letters or
        /// digits, with whitespace allowed only at the ends. With IgnoreCase, lowercase letters
        /// also match.
        /// </summary>
        const string IBAN_PATTERN = @"^(?<iban>\s*[A-Z]{2}[\d]{1}[\dA-Z]+)\s*$";
        /// <summary>
        /// Unanchored pattern that finds an IBAN inside longer text and also takes space-separated
        /// groups after it. (?-i:...) turns case-insensitivity off inside that group, so only
        /// uppercase letters can follow a space.
        /// </summary>
        const string IBAN_PATTERN_SUBSTRING = @"(?<iban>[A-Z]{2}[\d]{1}[\dA-Z]+(?-i: [\dA-Z]+\b)*)";

        public static string GetSingleLineDescription(this ITransaction transaction)
        {
            // A null description gives an empty string; "A\r\nB" becomes "A B".
            return (transaction.TransactionDescription ?? string.Empty).Replace("\r", string.Empty).Replace("\n", " ").Trim();
        }

        public static string GetPartnerName(this ITransaction transaction)
        {
            if (!string.IsNullOrEmpty(transaction.TransactionPartnerName)) return transaction.TransactionPartnerName.Trim();
            return GetPartnerNameVirtual(transaction.TransactionDescription);
        }

        public static string GetPartnerNameVirtual(string transactionDescription)
        {
            if (string.IsNullOrEmpty(transactionDescription)) return string.Empty;

            // Splits only on Environment.NewLine, so text with other line breaks than the
            // platform's stays one line; empty lines are dropped.
            var lines = transactionDescription.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            if (lines.Length > 0) return lines[0].Trim();

            return string.Empty;
        }

        public static string GetPartnerAccountNo(this ITransaction transaction)
        {
            if (!string.IsNullOrEmpty(transaction.TransactionPartnerAccountNo)) return transaction.TransactionPartnerAccountNo.Trim();
            return GetPartnerAccountNoVirtual(transaction.TransactionDescription);
        }

        public static string GetPartnerAccountNoVirtual(this string transactionDescription, bool keepSpaces = false)
        {
            if (string.IsNullOrEmpty(transactionDescription)) return string.Empty;

            // fist try 26 digits in a row with whitespaces
            string result = string.Empty;
            // First pass looks for 26 consecutive digits. Leading whitespace is part of the match,
            // which is why the result is trimmed below.
            var m = Regex.Match(transactionDescription, $@"\s*(\d){{26}}", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            
            if (!m.Success)
            {
                // Second pass removes line breaks and, unless keepSpaces is set, all spaces, and
                // then allows one whitespace after each digit. This way digits split across lines
                // or into groups still match.
                transactionDescription = transactionDescription.Replace("\r", "").Replace("\n", "");
                if (!keepSpaces) transactionDescription = transactionDescription.Replace(" ", "");
                m = Regex.Match(transactionDescription, $@"\s*(\d\s?){{26}}", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            }

            if (m.Success)
            {
                // Group 0 is the whole match; internal spaces are kept only when keepSpaces is
                // true.
                result = m.Groups[0].Value.Trim();
                result = result.Replace("\r", "").Replace("\n", "");
                if (!keepSpaces) result = result.Replace(" ", "");
            }

            return result;
        }

        public static bool IsIBANAccountNumber(this string s)
        {
            // s must not be null, since Replace is called on it directly.
            var result = Regex.Match(s.Replace(" ", ""), IBAN_PATTERN, RegexOptions.IgnoreCase | RegexOptions.Singleline);

            if (result.Success) return true;
            return false;
        }

        public static string GetIBANAccountNumber(string s, bool substringMode = false)
        {
            
            // Multiline lets ^ and $ match at line ends, so a line that is only an IBAN succeeds
            // here.
            var result = Regex.Match(s.Replace(" ", ""), IBAN_PATTERN, RegexOptions.IgnoreCase | RegexOptions.Multiline);

            if (result.Success) return result.Groups["iban"].Value;

            // Only substringMode searches the unmodified text, and spaces are removed from the
            // hit, so "AB12 3456" gives "AB123456".
            if (substringMode)
            {
                result = Regex.Match(s, IBAN_PATTERN_SUBSTRING, RegexOptions.IgnoreCase | RegexOptions.Multiline);
                if (result.Success) return result.Groups["iban"].Value.Replace(" ", "");
            }

            return "";
        }

        public static string GetPaymentDetails(this ITransaction transaction)
        {
            if (!string.IsNullOrEmpty(transaction.TransactionPaymentDetails)) return transaction.TransactionPaymentDetails.Trim();
            return GetPaymentDetailsVirtual(transaction.TransactionDescription, transaction.TransactionPartnerAccountNoVirtual);
        }
        public static string GetPaymentDetailsVirtual(string transactionDescription, string partnerAccountNoVirtual)
        {
            if (string.IsNullOrEmpty(transactionDescription)) return string.Empty;

            var lines = transactionDescription.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            if (lines.Length > 0)
            {
                // Walks lines from the end and returns the first non-blank one not exactly equal
                // to the derived account number. A line that contains the number alongside other
                // text is still returned.
                for (int i = lines.Length - 1; i >= 0; i--)
                {
                    var line = lines[i].Trim();
                    if (string.IsNullOrEmpty(line)) continue;
                    if (partnerAccountNoVirtual == line) continue;

                    return line.Trim();
                }
            }

            return string.Empty;
        }


    }
}
