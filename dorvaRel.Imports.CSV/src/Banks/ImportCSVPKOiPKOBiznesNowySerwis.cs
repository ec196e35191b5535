/*
 * Turns a comma-separated, UTF-8 export with yyyy-MM-dd dates into one transaction per data row.
 * Prepare opens the input through the base class, reads the first line as the header and checks it
 * against two accepted column layouts. It also sets _blednyPodwojnyCudzyslow when that header
 * wraps its names in doubled quotes. GetNextTransactionImplementation then reads one row per call.
 * If the flag is set, it first rewrites the row so that the base CSV splitter can use a doubled
 * quote as the field delimiter. It then splits the third column on '|' and sorts each piece into
 * title, partner name, partner account, transaction id or leftover text.
 */
using System;
using dorvaRel.Base.Helpers;
using ITransaction;
using System.Text;
using System.Text.RegularExpressions;

namespace dorvaRel.Imports.Banks
{
    public class ImportCSVPKOiPKOBiznesNowySerwis : ImportCSVBankBase
    {
        public ImportCSVPKOiPKOBiznesNowySerwis()
        {
            // Amounts use '.' as the decimal separator, so the "0.0" default balance used further
            // down follows the same convention.
            Separator = ",";
            DecimalSeparator = ".";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = Encoding.UTF8;
            // Tells the base class that the rows come newest first.
            NewestTransactionsOnTop = true;
        }

        public override string ImporterName
        {
            get { return "PKO - iPKO Biznes - zestawienie"; }
        }

        public override string TemplateDescription
        {
            get { return "Zestawienie operacji"; }
        }

        /// <summary>
        /// Set only by Prepare and read by every GetNextTransactionImplementation call, so Prepare
        /// must run before rows are read.
        /// </summary>
        private bool _blednyPodwojnyCudzyslow = false;

        /// <summary>
        /// Reads and checks the header from in-memory content, leaving the reader positioned on the
        /// first data row.
        /// </summary>
        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);

            string header = _sr.ReadLine();
            // An input with no first line at all is reported through ThrowBadFormat.
            if (header == null)
                ThrowBadFormat();
            // Both accepted layouts and the actual header are normalised the same way: quotes are
            // removed, then whitespace, ';' and ',' are trimmed from the ends. Quoting styles and
            // trailing separators therefore do not affect the match. The first layout has eight
            // columns, including the balance; the second has six.
            ValidateHeaders(new string[] {
                FormatExt.RemoveQuotes("Data operacji,Data waluty,Dane operacji,Typ operacji,Kwota,Waluta,Saldo po operacji,Waluta").Trim().Trim(';').Trim(','),
                FormatExt.RemoveQuotes("Data operacji,Data waluty,Dane operacji,Typ operacji,Kwota,Waluta").Trim().Trim(';').Trim(',')}
                , FormatExt.RemoveQuotes(header).Trim().Trim(';').Trim(','));
            // Checked on the raw header, before quotes are removed. Doubled quotes around the
            // column names mean that every data row needs the repair done in
            // GetNextTransactionImplementation.
            if (header.Contains("\"\"Kwota\"\",\"\"Waluta\"\""))
                _blednyPodwojnyCudzyslow = true;

        }

        /// <summary>
        /// Same header handling as the content overload, but for a file path. The two overloads
        /// must be changed together.
        /// </summary>
        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            string header = _sr.ReadLine();
            if (header == null)
                ThrowBadFormat();
            ValidateHeaders(new string[] {
                FormatExt.RemoveQuotes("Data operacji,Data waluty,Dane operacji,Typ operacji,Kwota,Waluta,Saldo po operacji,Waluta").Trim().Trim(';').Trim(','),
                FormatExt.RemoveQuotes("Data operacji,Data waluty,Dane operacji,Typ operacji,Kwota,Waluta").Trim().Trim(';').Trim(',')}
                , FormatExt.RemoveQuotes(header).Trim().Trim(';').Trim(','));
            if (header.Contains("\"\"Kwota\"\",\"\"Waluta\"\""))
                _blednyPodwojnyCudzyslow = true;

        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string line = GetNextLine();
            // A null or empty line yields null instead of a transaction.
            if (string.IsNullOrEmpty(line))
                return null;
            // The repair gives every field a doubled quote on both sides, so the split below can
            // treat "" as the quote token.
            if (_blednyPodwojnyCudzyslow)
            {
                if (line.StartsWith("\""))
                {
                    // Drops the row's last character, then prepends a quote, so the row begins
                    // with two quote characters.
                    line = line.Remove(line.Length - 1);
                    line = "\"" + line;
                    // After the prepend, the row starts with "" followed by a ten-character
                    // yyyy-MM-dd date. Inserting at index 12 therefore closes that first date with
                    // a doubled quote.
                    line = line.Insert(12, "\"\"");
                    // Collapses four quotes on each side of a comma into two, and turns a comma
                    // followed by four quotes into a doubled-quote field boundary.
                    line = line.Replace("\"\"\"\",\"\"\"\"", "\"\",\"\"");
                    line = line.Replace(",\"\"\"\"", "\"\",\"\"");
                    // Strips any run of trailing quotes and appends exactly one doubled quote, so
                    // the last field is closed consistently.
                    line = line.Trim().TrimEnd('"') + "\"\"";
                }
                else
                {
                    // Rows that do not start with a quote only need an opening doubled quote.
                    line = "\"\"" + line;
                }
            }

            // The quote token passed to the splitter depends on the flag: "" for repaired rows, "
            // otherwise.
            string[] data = GetLineDataFromCSV(line, Separator[0], _blednyPodwojnyCudzyslow ? "\"\"" : "\"");

            string idTransakcji = "";
            string dataTransakcji = data[0];
            string dataKsiegowania = data[1];
            string typTransakcji = data[3];
            // Removes an explicit plus sign, e.g. "+125.50" becomes "125.50".
            string kwota = data[4].Replace("+", "");
            string saldo = "0.0";
            // Only the eight-column layout has a balance at index 6. With six columns, the balance
            // stays at "0.0".
            if (data.Length > 6)
                saldo = data[6].Replace("+", "");

            // Empty pieces are dropped, so "a||b" yields two pieces.
            string[] opis = data[2].Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            string kontrahentNazwa = "";
            string kontrahentNrRachunku = "";
            string opisTransakcji = "";
            StringBuilder dane_dodatkowe = new StringBuilder();
            // Each piece is claimed by the first test it passes, checked in order. A later piece
            // that fills the same field overwrites the earlier value.
            for (int i = 0; i < opis.Length; i++)
            {
                string quote = opis[i].ToString();
                if (string.IsNullOrEmpty(quote))
                    continue;

                // Text after the "Tytuł: " prefix becomes the title, with runs of two or more
                // spaces collapsed to one.
                if (quote.StartsWith("Tytuł: "))
                {
                    opisTransakcji = quote.Substring("Tytuł: ".Length).Trim();
                    opisTransakcji = Regex.Replace(opisTransakcji, @"[ ]{2,}", " ");
                    opisTransakcji = opisTransakcji.Trim();
                }
                else if (quote.StartsWith("Lokalizacja: "))
                {
                    kontrahentNazwa = quote.Substring("Lokalizacja: ".Length).Trim();
                    kontrahentNazwa = Regex.Replace(kontrahentNazwa, @"[ ]{2,}", " ");
                    kontrahentNazwa = kontrahentNazwa.Trim();
                }
                else
                {
                    // Account patterns need exactly 32 digits or spaces after the label. For
                    // example, "12 3456 7890 1234 5678 9012 3456" has 26 digits and 6 spaces, and
                    // becomes 26 digits after RemoveSpaces.
                    Match m = Regex.Match(quote, @"Rachunek kontrahenta:\s+(?<partnerAccountNo>[ 0-9]{32})");
                    if (m.Success)
                        kontrahentNrRachunku = m.Groups["partnerAccountNo"].Value.RemoveSpaces();
                    else
                    {
                        //polecenie przelewu wt.bank.
                        m = Regex.Match(quote, @"Rachunek (odbiorcy|nadawcy):\s+(?<partnerAccountNo>[ 0-9]{32})");
                        if (m.Success)
                            kontrahentNrRachunku = m.Groups["partnerAccountNo"].Value.RemoveSpaces();
                        else
                        {
                            m = Regex.Match(quote, @"Nr rach\. przeciwst\.:\s+(?<partnerAccountNo>[ 0-9]{32})");
                            if (m.Success)
                                kontrahentNrRachunku = m.Groups["partnerAccountNo"].Value.RemoveSpaces();
                            else
                            {
                                // The three name patterns take everything after the label.
                                m = Regex.Match(quote, @"Nazwa i adres Kontrahenta: (?<partnerName>.*)");
                                if (m.Success)
                                    kontrahentNazwa = m.Groups["partnerName"].Value.Trim();
                                else
                                {
                                    m = Regex.Match(quote, @"Nazwa (odbiorcy|nadawcy): (?<partnerName>.*)");
                                    if (m.Success)
                                        kontrahentNazwa = m.Groups["partnerName"].Value.Trim();
                                    else
                                    {
                                        m = Regex.Match(quote, @"Dane adr\. rach\. przeciwst\.: (?<partnerName>.*)");
                                        if (m.Success)
                                            kontrahentNazwa = m.Groups["partnerName"].Value.Trim();
                                        else
                                        {
                                            // This is the only place in the file that fills
                                            // idTransakcji; otherwise it stays empty.
                                            var mm = Regex.Match(quote, @"Identyfikator transakcji: (?<idTransakcji>.*)");
                                            if (mm.Success)
                                                idTransakcji = mm.Groups["idTransakcji"].Value.Trim();
                                            else
                                            {
                                                // A piece that matches nothing is kept verbatim, one
                                                // per line.
                                                dane_dodatkowe.Append(quote + Environment.NewLine);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Builds the combined text in a fixed order: name, account, title, then leftovers,
            // separated by newlines. When the name is empty, the text starts with a newline, which
            // the final Trim removes. For example, name "ABC" with title "Faktura 1" and nothing
            // else gives "ABC", a newline, then "Faktura 1".
            string daneDodatkowe = "";
            if (!String.IsNullOrEmpty(kontrahentNazwa))
                daneDodatkowe = kontrahentNazwa;
            if (!String.IsNullOrEmpty(kontrahentNrRachunku))
                daneDodatkowe = daneDodatkowe + Environment.NewLine + kontrahentNrRachunku;
            if (!String.IsNullOrEmpty(opisTransakcji))
                daneDodatkowe = daneDodatkowe + Environment.NewLine + opisTransakcji;

            daneDodatkowe = daneDodatkowe + Environment.NewLine + dane_dodatkowe.ToString().Trim();
            daneDodatkowe = Regex.Replace(daneDodatkowe, @"[ ]{2,}", " ");
            daneDodatkowe = daneDodatkowe.Trim();

            // The parsed name, title and account are also passed separately, beside the combined
            // text.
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
