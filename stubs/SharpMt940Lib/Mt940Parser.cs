// Stands in for Raptorious.SharpMt940Lib.Mt940Parser (customised library, not served): reads the statements of an MT940 file.
using Raptorious.SharpMt940Lib.Mt940Format;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Raptorious.SharpMt940Lib
{
    /// <summary>
    /// Reads MT940 statements: :20: opens a statement, :25: its account, :28C: its number, :60F:/:60M: the
    /// opening balance, :61: a transaction, :86: that transaction's details, :62F:/:62M: the closing balance.
    /// The format's header, trailer and footer lines frame the statements; a line that is no field tag
    /// continues the field before it.
    /// </summary>
    public static class Mt940Parser
    {
        private static readonly Regex TagRegex = new Regex(@"^:(?<tag>\d{2}[A-Z]?):(?<value>.*)$");
        private static readonly Regex StatementLineRegex = new Regex(
            @"^(?<valueDate>\d{6})(?<entryDate>\d{4})?(?<mark>RC|RD|C|D)(?<funds>[A-Z])?(?<amount>\d[\d,\.]*)(?<type>[NSF][A-Z0-9]{3})?(?<reference>.*?)(//.*)?$");
        private static readonly Regex BalanceRegex = new Regex(@"^(?<mark>C|D)(?<date>\d{6})(?<currency>[A-Z]{3})(?<amount>\d[\d,\.]*)");

        public static ICollection<CustomerStatementMessage> Parse(GenericFormat format, string fileName, CultureInfo cultureInfo, MT940Params mt940Params, Encoding encoding)
        {
            using (var reader = new StreamReader(fileName, encoding ?? Encoding.UTF8))
            {
                return Parse(format, reader, cultureInfo, mt940Params);
            }
        }

        public static ICollection<CustomerStatementMessage> Parse(GenericFormat format, TextReader reader, CultureInfo cultureInfo, MT940Params mt940Params)
        {
            format = format ?? new GenericFormat(new Separator(), new Separator("-"), new Separator());
            mt940Params = mt940Params ?? new MT940Params();

            string content = reader.ReadToEnd();
            string[] lines = format.LineBreak == GenericFormat.AnyLineBreak
                ? Regex.Split(content, "\r\n|\n|\r")
                : content.Split(new[] { format.LineBreak }, StringSplitOptions.None);

            var statements = new List<CustomerStatementMessage>();
            CustomerStatementMessage statement = null;
            string tag = null, previousTag = null;
            var value = new List<string>();

            foreach (string rawLine in lines)
            {
                string line = rawLine.TrimEnd('\r', '\n');
                Match m = TagRegex.Match(line);
                bool boundary = !m.Success && (format.Header.Matches(line, format.SeparatorsAtLineStart)
                    || format.Trailer.Matches(line, format.SeparatorsAtLineStart)
                    || format.Footer.Matches(line, format.SeparatorsAtLineStart));

                if (m.Success || boundary)
                {
                    // The field read so far is complete.
                    if (tag != null)
                        statement = ApplyField(statements, statement, tag, previousTag, value, cultureInfo, mt940Params);
                    previousTag = tag;
                    tag = null;
                    value.Clear();
                }

                if (m.Success)
                {
                    tag = m.Groups["tag"].Value;
                    value.Add(m.Groups["value"].Value);
                }
                else if (boundary)
                {
                    if (format.Trailer.Matches(line, format.SeparatorsAtLineStart))
                        statement = null;
                }
                else if (tag != null && line.Trim().Length > 0)
                {
                    value.Add(line);
                }
            }
            if (tag != null)
                ApplyField(statements, statement, tag, previousTag, value, cultureInfo, mt940Params);

            return statements;
        }

        private static CustomerStatementMessage ApplyField(List<CustomerStatementMessage> statements, CustomerStatementMessage statement,
            string tag, string previousTag, List<string> value, CultureInfo cultureInfo, MT940Params mt940Params)
        {
            if (tag == "20" || statement == null)
            {
                statement = new CustomerStatementMessage();
                statements.Add(statement);
            }

            string text = string.Join("\r\n", value);
            switch (tag)
            {
                case "25":
                    statement.Account = text.Trim();
                    break;
                case "60F":
                case "60M":
                    statement.OpeningBalance = ParseBalance(text, cultureInfo);
                    break;
                case "62F":
                case "62M":
                    statement.ClosingBalance = ParseBalance(text, cultureInfo);
                    break;
                case "61":
                    statement.Transactions.Add(ParseStatementLine(text, cultureInfo));
                    break;
                case "86":
                    // Only the :86: right after a :61: belongs to that transaction.
                    if (previousTag == "61" && statement.Transactions.Count > 0)
                    {
                        Transaction t = statement.Transactions[statement.Transactions.Count - 1];
                        t.Description = text;
                        t.Details = ParseDetails(value, mt940Params);
                    }
                    break;
            }
            return statement;
        }

        private static Transaction ParseStatementLine(string text, CultureInfo cultureInfo)
        {
            string firstLine = text.Split(new[] { "\r\n" }, StringSplitOptions.None)[0];
            Match m = StatementLineRegex.Match(firstLine);
            if (!m.Success)
                throw new FormatException("Niepoprawny wiersz :61: '" + firstLine + "'.");

            var t = new Transaction();
            t.Value = text;
            t.ValueDate = DateTime.ParseExact(m.Groups["valueDate"].Value, "yyMMdd", CultureInfo.InvariantCulture);
            if (m.Groups["entryDate"].Success)
                t.EntryDate = new DateTime(t.ValueDate.Year, int.Parse(m.Groups["entryDate"].Value.Substring(0, 2)), int.Parse(m.Groups["entryDate"].Value.Substring(2, 2)));
            string mark = m.Groups["mark"].Value;
            t.DebitCredit = mark == "C" || mark == "RD" ? DebitCredit.Credit : DebitCredit.Debit;
            t.Amount = ParseAmount(m.Groups["amount"].Value, cultureInfo);
            t.Reference = m.Groups["reference"].Value.Trim();
            return t;
        }

        private static TransactionBalance ParseBalance(string text, CultureInfo cultureInfo)
        {
            Match m = BalanceRegex.Match(text.Trim());
            if (!m.Success)
                throw new FormatException("Niepoprawne saldo '" + text + "'.");
            return new TransactionBalance
            {
                DebitCredit = m.Groups["mark"].Value == "C" ? DebitCredit.Credit : DebitCredit.Debit,
                EntryDate = DateTime.ParseExact(m.Groups["date"].Value, "yyMMdd", CultureInfo.InvariantCulture),
                Balance = ParseAmount(m.Groups["amount"].Value, cultureInfo),
            };
        }

        /// <summary>
        /// Amounts are read in the importer's culture; without one, the comma of MT940 is the decimal separator.
        /// </summary>
        private static decimal ParseAmount(string amount, CultureInfo cultureInfo)
        {
            if (cultureInfo == null)
                return decimal.Parse(amount.Replace(',', '.'), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture);
            return decimal.Parse(amount, NumberStyles.AllowDecimalPoint, cultureInfo);
        }

        /// <summary>
        /// Splits :86: at its subfield markers (the codes' marker and two digits) and adds each subfield
        /// whose code the importer lists to its detail. Lines are joined as MT940Params.MaxLineLength says.
        /// </summary>
        private static TransactionDetails ParseDetails(List<string> lines, MT940Params mt940Params)
        {
            var details = new TransactionDetails();
            var markers = mt940Params.GetCodeMarkers().OrderByDescending(s => s.Length).ToList();
            if (markers.Count == 0)
                return details;

            var sb = new StringBuilder();
            for (int i = 0; i < lines.Count; i++)
            {
                // A line that fills MaxLineLength (the first one with its ":86:") was cut by the bank;
                // one that opens a subfield needs no space.
                bool cut = i > 0 && mt940Params.MaxLineLength > 0 && lines[i - 1].Length + (i == 1 ? 4 : 0) >= mt940Params.MaxLineLength;
                if (i > 0 && !cut && !markers.Any(mk => lines[i].StartsWith(mk)))
                    sb.Append(' ');
                sb.Append(lines[i]);
            }

            var codeRegex = new Regex("(?<code>(" + string.Join("|", markers.Select(Regex.Escape)) + @")\d{2})");
            MatchCollection codes = codeRegex.Matches(sb.ToString());
            for (int i = 0; i < codes.Count; i++)
            {
                int start = codes[i].Index + codes[i].Length;
                int end = i + 1 < codes.Count ? codes[i + 1].Index : sb.Length;
                MT940TrDetail detail;
                if (mt940Params.TryGetDetail(codes[i].Groups["code"].Value, out detail))
                    details.Add(detail, sb.ToString(start, end - start), mt940Params);
            }
            return details;
        }
    }
}
