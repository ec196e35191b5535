/*
 * Reads comma-separated, windows-1250 exports in one of three header layouts and turns each data
 * row into a transaction. Both Prepare overloads open the input through the base class and then
 * call PrepareCheck. PrepareCheck stores the first line in _header, validates it and sets
 * _blednyPodwojnyCudzyslow when the column names are wrapped in doubled quotes. On every call,
 * GetNextTransactionImplementation normalises _header again and dispatches to one of three row
 * parsers: MultiOpis (balance, descriptions from column 6), MultiOpisBezSalda (no balance,
 * descriptions from column 5) or StaryNowy (single description block, amount and balance counted
 * from the end). Because _header starts empty, Prepare must run before any rows are read.
 */
using System;
using dorvaRel.Base.Helpers;
using ITransaction;
using System.Text;
using System.Text.RegularExpressions;

namespace dorvaRel.Imports.Banks
{
    public class ImportCSVPKOiPKOBiznesNowyStarySerwis : ImportCSVBankBase
    {
        public ImportCSVPKOiPKOBiznesNowyStarySerwis()
        {
            Separator = ",";
            DateTimeFormat = "yyyy-MM-dd";
            // No DecimalSeparator is set here; instead, each parser turns '.' into ',' before
            // calling DecimalParse.
            Encoding = Encoding.GetEncoding("windows-1250");
            NewestTransactionsOnTop = true;
        }

        public override string ImporterName
        {
            get { return "PKO - iPKO Biznes - historia"; }
        }

        public override string TemplateDescription
        {
            get { return "Historia operacji"; }
        }


        /// <summary>
        /// Seven quoted columns: the description sits at index 3, between the type and the amount,
        /// and the balance is last.
        /// </summary>
        private const string HEADER = "\"Data operacji\",\"Data waluty\",\"Typ transakcji\",\"Opis transakcji\",\"Kwota\",\"Waluta\",\"Saldo po transakcji\"";
        /// <summary>
        /// The description comes last and may spread over any number of trailing columns. The
        /// trailing comma is removed by normalisation.
        /// </summary>
        private const string HEADER_MULTIOPIS = "Data operacji,Data waluty,Typ transakcji,Kwota,Waluta,Saldo po transakcji,Opis transakcji,";
        /// <summary>
        /// Like HEADER_MULTIOPIS but without the balance column, so descriptions start at index 5.
        /// </summary>
        private const string HEADER_MULTIOPIS_BEZ_SALDA = "Data operacji,Data waluty,Typ transakcji,Kwota,Waluta,Opis transakcji,";

        private bool _blednyPodwojnyCudzyslow = false;
        /// <summary>
        /// Holds the raw header line. Dispatch compares it again on every row.
        /// </summary>
        private string _header = "";

        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);
            PrepareCheck();
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            PrepareCheck();
        }

        /// <summary>
        /// Normalises all three layouts and the actual header the same way, removing quotes and
        /// trimming whitespace, ';' and ',' from the ends. Any of the three is therefore accepted.
        /// </summary>
        private void PrepareCheck()
        {
            _header = _sr.ReadLine();
            ValidateHeaders(new string[] {
                FormatExt.RemoveQuotes(HEADER).Trim().Trim(';').Trim(','),
                FormatExt.RemoveQuotes(HEADER_MULTIOPIS).Trim().Trim(';').Trim(','),
                FormatExt.RemoveQuotes(HEADER_MULTIOPIS_BEZ_SALDA).Trim().Trim(';').Trim(',') }
                , FormatExt.RemoveQuotes(_header).Trim().Trim(';').Trim(','));
            // The doubled-quote check uses the raw header, because normalisation would hide the
            // doubled quotes.
            if (_header.Contains("\"\"Kwota\"\",\"\"Waluta\"\""))
                _blednyPodwojnyCudzyslow = true;
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            // The two multi-description layouts are recognised by exact match. Any other accepted
            // header, in practice HEADER, goes to the StaryNowy parser.
            if (FormatExt.RemoveQuotes(_header).Trim().Trim(';').Trim(',') == FormatExt.RemoveQuotes(HEADER_MULTIOPIS).Trim().Trim(';').Trim(','))
                return GetNextTransactionImplementationMultiOpis();
            else if (FormatExt.RemoveQuotes(_header).Trim().Trim(';').Trim(',') == FormatExt.RemoveQuotes(HEADER_MULTIOPIS_BEZ_SALDA).Trim().Trim(';').Trim(','))
                return GetNextTransactionImplementationMultiOpisBezSalda();
            else
                return GetNextTransactionImplementationStaryNowy();
        }

        private ITransaction.ITransaction GetNextTransactionImplementationMultiOpis()
        {
            string line = GetNextLine();
            // Trailing semicolons are trimmed before the empty check, so a row made only of ';'
            // also returns null.
            if (line != null && line.EndsWith(";"))
                line = line.TrimEnd(';');

            if (string.IsNullOrEmpty(line))
                return null;

            // When the header had doubled quotes, the row gets the same repair as in the other
            // parsers: the last character is dropped and a quote is prepended. A doubled quote is
            // then inserted at index 12, right after the ten-character date that follows the two
            // leading quotes.
            if (_blednyPodwojnyCudzyslow)
            {
                if (line.StartsWith("\""))
                {
                    line = line.Remove(line.Length - 1);
                    line = "\"" + line;
                    line = line.Insert(12, "\"\"");
                }
                else
                {
                    line = "\"\"" + line;
                }
            }

            // A row wrapped in single quotes loses all quote characters at both ends. Trim removes
            // every consecutive '"', not just one.
            if (!_blednyPodwojnyCudzyslow && line.StartsWith("\"") && line.EndsWith("\"") && !line.StartsWith("\"\"") && !line.EndsWith("\"\""))
            {
                line = line.Trim(new char[] { '"' });
            }

            string[] data = GetLineDataFromCSV(line, Separator[0], _blednyPodwojnyCudzyslow ? "\"\"" : "\"");

            string idTransakcji = "";

            string dataTransakcji = FormatExt.RemoveQuotes(data[0]);
            string dataKsiegowania = FormatExt.RemoveQuotes(data[1]);
            string typTransakcji = FormatExt.RemoveQuotes(data[2]);
            // The amount is at index 3. For example, "+1234.56" becomes "1234,56" before parsing.
            decimal kwota = DecimalParse(FormatExt.RemoveQuotes(data[3].Replace(".", ",").Replace("+", "")));
            decimal saldo = 0.0M;
            // An empty balance field at index 5 leaves the balance at 0.
            if (data[5].Length > 0)
                saldo = DecimalParse(FormatExt.RemoveQuotes(data[5].Replace(".", ",").Replace("+", "")));

            string daneDodatkowe = "";
            string kontrahentNazwa = "";
            string kontrahentNrRachunku = "";
            string opisTransakcji = "";

            Match m = null;


            StringBuilder desc = new StringBuilder();

            // Unlike the chain in the statement parser, the title, account and name tests here are
            // independent. One column can fill several fields, and later columns overwrite earlier
            // values. Every non-empty column is also appended to the combined text.
            for (int i = 6; i < data.Length; i++)
            {
                string quote = FormatExt.RemoveQuotes(data[i].ToString());
                if (string.IsNullOrEmpty(quote))
                    continue;

                desc.Append(quote + Environment.NewLine);

                m = null;

                // The lazy capture anchored at $ takes the rest of the column. Edge '|' characters
                // are trimmed, and inner ones become spaces.
                m = Regex.Match(quote, @"(Tytuł|Tytułem)\s*:\s+(?<paymentDetails>.*?)$");
                if (m.Success)
                {
                    opisTransakcji = m.Groups["paymentDetails"].Value.Trim('|').Replace("|", " ");
                }

                //konto przeciwstawne - z rachunkometru
                m = Regex.Match(quote, @"Rachunek (odbiorcy|nadawcy)\s*:\s+(?<partnerAccountNo>.*?)(Nazwa (odbiorcy|nadawcy)|$)");
                if (m.Success)
                {
                    kontrahentNrRachunku = m.Groups["partnerAccountNo"].Value.RemoveSpaces().Trim('|');
                }
                else
                {
                    //konto przeciwstawne - z wyciągu
                    m = Regex.Match(quote, @"Nr rach\. przeciwst\.:\s+(?<partnerAccountNo>[ 0-9]{32})");
                    if (m.Success)
                        kontrahentNrRachunku = m.Groups["partnerAccountNo"].Value.RemoveSpaces();
                }

                //nazwa kontrahenta - z rachunkometru
                m = Regex.Match(quote, @"Nazwa (odbiorcy|nadawcy)\s*:\s+(?<partnerName>.*?)(Adres (odbiorcy|nadawcy)|$)");
                if (m.Success)
                {
                    kontrahentNazwa = m.Groups["partnerName"].Value.Trim().Trim('|');
                }
                else
                {
                    //nazwa kontrahenta - z wyciągu
                    m = Regex.Match(quote, @"Dane adr\. rach\. przeciwst\.: (?<partnerName>.*)");
                    if (m.Success)
                        kontrahentNazwa = m.Groups["partnerName"].Value.Trim();
                }
            }

            // The combined text has one line per non-empty description column, with runs of two or
            // more spaces collapsed.
            daneDodatkowe = desc.ToString().Trim();
            daneDodatkowe = Regex.Replace(daneDodatkowe, @"[ ]{2,}", " ");

            opisTransakcji = Regex.Replace(opisTransakcji, @"[ ]{2,}", " ");

            return new ITransaction.TransactionBase(
                idTransakcji,
                DateParse(dataTransakcji),
                DateParse(dataKsiegowania),
                kwota,
                saldo,
                typTransakcji,
                daneDodatkowe,
                kontrahentNazwa,
                opisTransakcji,
                kontrahentNrRachunku);
        }

        /// <summary>
        /// Same flow as the MultiOpis parser, but there is no balance column and no stripping of
        /// single outer quotes.
        /// </summary>
        private ITransaction.ITransaction GetNextTransactionImplementationMultiOpisBezSalda()
        {
            string line = GetNextLine();
            if (line != null && line.EndsWith(";"))
                line = line.TrimEnd(';');

            if (string.IsNullOrEmpty(line))
                return null;

            if (_blednyPodwojnyCudzyslow)
            {
                if (line.StartsWith("\""))
                {
                    line = line.Remove(line.Length - 1);
                    line = "\"" + line;
                    line = line.Insert(12, "\"\"");
                }
                else
                {
                    line = "\"\"" + line;
                }
            }

            string[] data = GetLineDataFromCSV(line, Separator[0], _blednyPodwojnyCudzyslow ? "\"\"" : "\"");

            string idTransakcji = "";

            string dataTransakcji = FormatExt.RemoveQuotes(data[0]);
            string dataKsiegowania = FormatExt.RemoveQuotes(data[1]);
            string typTransakcji = FormatExt.RemoveQuotes(data[2]);
            // The amount is kept as a string here and parsed when the transaction is built; the
            // balance is always passed as 0.
            string kwota = FormatExt.RemoveQuotes(data[3].Replace(".", ",").Replace("+", ""));

            string daneDodatkowe = "";
            string kontrahentNazwa = "";
            string kontrahentNrRachunku = "";
            string opisTransakcji = "";

            Match m = null;


            StringBuilder desc = new StringBuilder();

            // Description columns start right after the currency column at index 4.
            for (int i = 5; i < data.Length; i++)
            {
                string quote = FormatExt.RemoveQuotes(data[i].ToString());
                if (string.IsNullOrEmpty(quote))
                    continue;

                desc.Append(quote + Environment.NewLine);

                m = null;

                m = Regex.Match(quote, @"(Tytuł|Tytułem)\s*:\s+(?<paymentDetails>.*?)$");
                if (m.Success)
                {
                    opisTransakcji = m.Groups["paymentDetails"].Value.Trim('|').Replace("|", " ");
                }

                //konto przeciwstawne - z rachunkometru
                m = Regex.Match(quote, @"Rachunek (odbiorcy|nadawcy)\s*:\s+(?<partnerAccountNo>.*?)(Nazwa (odbiorcy|nadawcy)|$)");
                if (m.Success)
                {
                    kontrahentNrRachunku = m.Groups["partnerAccountNo"].Value.RemoveSpaces().Trim('|');
                }
                else
                {
                    //konto przeciwstawne - z wyciągu
                    m = Regex.Match(quote, @"Nr rach\. przeciwst\.:\s+(?<partnerAccountNo>[ 0-9]{32})");
                    if (m.Success)
                        kontrahentNrRachunku = m.Groups["partnerAccountNo"].Value.RemoveSpaces();
                }

                //nazwa kontrahenta - z rachunkometru
                m = Regex.Match(quote, @"Nazwa (odbiorcy|nadawcy)\s*:\s+(?<partnerName>.*?)(Adres (odbiorcy|nadawcy)|$)");
                if (m.Success)
                {
                    kontrahentNazwa = m.Groups["partnerName"].Value.Trim().Trim('|');
                }
                else
                {
                    //nazwa kontrahenta - z wyciągu
                    m = Regex.Match(quote, @"Dane adr\. rach\. przeciwst\.: (?<partnerName>.*)");
                    if (m.Success)
                        kontrahentNazwa = m.Groups["partnerName"].Value.Trim();
                }
            }

            daneDodatkowe = desc.ToString().Trim();
            daneDodatkowe = Regex.Replace(daneDodatkowe, @"[ ]{2,}", " ");

            opisTransakcji = Regex.Replace(opisTransakcji, @"[ ]{2,}", " ");

            return new ITransaction.TransactionBase(
                idTransakcji,
                DateParse(dataTransakcji),
                DateParse(dataKsiegowania),
                DecimalParse(kwota.ToString()),
                0.0M,
                typTransakcji,
                daneDodatkowe,
                kontrahentNazwa,
                opisTransakcji,
                kontrahentNrRachunku);
        }

        /// <summary>
        /// Handles the quoted seven-column HEADER layout. A description containing commas can split
        /// into extra fields, so the amount and balance are located from the end of the row.
        /// </summary>
        private ITransaction.ITransaction GetNextTransactionImplementationStaryNowy()
        {
            string line = GetNextLine();
            if (string.IsNullOrEmpty(line))
                return null;
            if (_blednyPodwojnyCudzyslow)
            {
                if (line.StartsWith("\""))
                {
                    line = line.Remove(line.Length - 1);
                    line = "\"" + line;
                    line = line.Insert(12, "\"\"");
                }
                else
                {
                    line = "\"\"" + line;
                }
            }

            string[] data = GetLineDataFromCSV(line, Separator[0], _blednyPodwojnyCudzyslow ? "\"\"" : "\"");

            string idTransakcji = "";
            string dataTransakcji = data[0];
            string dataKsiegowania = data[1];
            string typTransakcji = data[2];
            // The amount is third from the end, skipping the currency. With exactly seven fields,
            // the amount is index 4, the currency 5 and the balance 6.
            string kwota = data[data.Length - 2 - 1].Trim('"').Replace(".", ",").Replace("+", "");
            string saldo = data[data.Length - 1].Trim('"').Replace(".", ",").Replace("+", "");

            string daneDodatkowe = "";
            string kontrahentNazwa = "";
            string kontrahentNrRachunku = "";
            string opisTransakcji = "";

            StringBuilder desc = new StringBuilder();
            // Description fields run from index 3 up to just before the amount. With seven fields
            // that is only index 3.
            for (int i = 3; i < data.Length - 2 - 1; i++)
            {
                string quote = data[i].ToString();
                if (string.IsNullOrEmpty(quote))
                    continue;

                desc.Append(quote + Environment.NewLine);
                // Title text is taken after the "Tytuł: " prefix. Account and name are tested
                // independently on the same field.
                if (quote.StartsWith("Tytuł: "))
                {
                    opisTransakcji = quote.Substring("Tytuł: ".Length).Trim();
                }

                // Both account patterns need exactly 32 digits or spaces.
                Match m = Regex.Match(quote, @"Rachunek (odbiorcy|nadawcy):\s+(?<partnerAccountNo>[ 0-9]{32})");
                if (m.Success)
                    kontrahentNrRachunku = m.Groups["partnerAccountNo"].Value.RemoveSpaces();
                else
                {
                    m = Regex.Match(quote, @"Nr rach\. przeciwst\.:\s+(?<partnerAccountNo>[ 0-9]{32})");
                    if (m.Success)
                        kontrahentNrRachunku = m.Groups["partnerAccountNo"].Value.RemoveSpaces();
                }

                // The name takes everything after the label, up to the end of the field.
                m = Regex.Match(quote, @"Nazwa (odbiorcy|nadawcy): (?<partnerName>.*)");
                if (m.Success)
                    kontrahentNazwa = m.Groups["partnerName"].Value.Trim();
                else
                {
                    //przelew z konta osobistego
                    m = Regex.Match(quote, @"Dane adr\. rach\. przeciwst\.: (?<partnerName>.*)");
                    if (m.Success)
                        kontrahentNazwa = m.Groups["partnerName"].Value.Trim();
                }
            }

            daneDodatkowe = desc.ToString().Trim();
            daneDodatkowe = Regex.Replace(daneDodatkowe, @"[ ]{2,}", " ");

            opisTransakcji = Regex.Replace(opisTransakcji, @"[ ]{2,}", " ");

            return new ITransaction.TransactionBase(
                idTransakcji,
                DateParse(dataTransakcji),
                DateParse(dataKsiegowania),
                DecimalParse(kwota),
                DecimalParse(saldo),
                typTransakcji,
                daneDodatkowe,
                kontrahentNazwa,
                opisTransakcji,
                kontrahentNrRachunku);
        }
    }
}
