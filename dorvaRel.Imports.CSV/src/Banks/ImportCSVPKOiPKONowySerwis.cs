/*
 * Reads a comma-separated PKO history export one row per call and turns each row into a
 * transaction. PrepareCheck reads the header from _sr right after the base Prepare call and checks
 * it against the single accepted layout. Each later call reads the next line, takes dates, type,
 * amount and balance from the six fixed columns, and runs every further column through a chain of
 * label patterns. That chain fills the counterparty account and name, the title and tax details,
 * which are added to the title after the loop. All non-empty description parts are also kept, one
 * per line, as the extra details text.
 */
using System;
using dorvaRel.Base.Helpers;
using ITransaction;
using System.Text;
using System.Text.RegularExpressions;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Importer for the newer PKO personal history export, with fixed leading columns and the
    /// description parts after them.
    /// </summary>
    public class ImportCSVPKOiPKONowySerwis : ImportCSVBankBase
    {
        public ImportCSVPKOiPKONowySerwis()
        {
            // Separator is a string, but only its first character is passed to the CSV splitter.
            Separator = ",";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = Encoding.GetEncoding("windows-1250");
            NewestTransactionsOnTop = true;
        }

        public override string ImporterName
        {
            get { return "PKO - iPKO - nowy serwis"; }
        }

        public override string TemplateDescription
        {
            get { return "Historia operacji"; }
        }

        /// <summary>
        /// The header names only the six fixed columns; description columns appear only in data
        /// rows. The trailing comma is removed by the normalisation in PrepareCheck, so headers
        /// with or without it both match.
        /// </summary>
        private const string HEADER = "Data operacji,Data waluty,Typ transakcji,Kwota,Waluta,Saldo po transakcji,";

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

        private void PrepareCheck()
        {
            string header = _sr.ReadLine();
            // Both sides are normalised the same way: quotes removed, then whitespace, semicolons
            // and commas trimmed from the ends. A quoted header with a trailing comma and a bare
            // one without it compare equal.
            ValidateHeader(FormatExt.RemoveQuotes(HEADER).Trim().Trim(';').Trim(','), FormatExt.RemoveQuotes(header).Trim().Trim(';').Trim(','));
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string line = GetNextLine();
            // An empty line and end of input both return null without building a transaction, so a
            // blank line also stops the rows after it from being read here.
            if (string.IsNullOrEmpty(line))
                return null;

            // The column count varies from row to row, because each row carries as many
            // description parts as it has.
            string[] data = GetLineDataFromCSV(line, Separator[0], "\"");

            string idTransakcji = "";

            string dataTransakcji = data[0];
            string dataKsiegowania = data[1];
            string typTransakcji = data[2];
            // Dots become commas and a plus sign is dropped, so "+1234.56" reaches DecimalParse as
            // "1234,56". This constructor does not set DecimalSeparator, so parsing relies on the
            // base default accepting a comma.
            string kwota = data[3].Replace(".", ",").Replace("+", "");
            // The currency column is read but not passed on to the transaction.
            string walutaTransakcji = data[4];
            // Unlike the description columns, the balance column is always read, so a row with
            // fewer than six columns throws here.
            string saldo = data[5].Replace(".", ",").Replace("+", "");

            string daneDodatkowe = "";
            string kontrahentNazwa = "";
            string kontrahentNrRachunku = "";
            string opisTransakcji = "";
            // These tax fields are collected per part and combined into the title only after every
            // part has been seen.
            string daneDodatkoweVAT = "";
            string daneDodatkoweIDC = "";
            string daneDodatkoweINV = "";
            string daneDodatkoweUSNazwa = "";
            string daneDodatkoweUSSymbol = "";
            string daneDodatkoweUSOkres = "";

            Match m = null;

            StringBuilder desc = new StringBuilder();

            // Description parts start after the six fixed columns.
            for (int i = 6; i < data.Length; i++)
            {
                string quote = data[i].ToString();
                if (string.IsNullOrEmpty(quote))
                    continue;

                desc.Append(quote + Environment.NewLine);

                //konto przeciwstawne
                m = Regex.Match(quote, @"Rachunek (odbiorcy|nadawcy)\s*:\s+(?<partnerAccountNo>.*)");
                // Labels are tried in a fixed order and the first match wins, so each part fills
                // at most one field. A later part with the same label overwrites the earlier
                // value.
                if (m.Success)
                {
                    // The whole rest of the part after the label is taken as the account number,
                    // with no check on its length or on digits.
                    kontrahentNrRachunku = m.Groups["partnerAccountNo"].Value.RemoveSpaces().Trim();
                }
                else
                {
                    //nazwa kontrahenta
                    m = Regex.Match(quote, @"Nazwa (odbiorcy|nadawcy)\s*:\s+(?<partnerName>.*)");
                    if (m.Success)
                    {
                        kontrahentNazwa = m.Groups["partnerName"].Value.Trim();
                    }
                    else
                    {
                        // Location only fills the name when no counterparty name was found
                        // earlier, and that part then skips the remaining labels.
                        if (string.IsNullOrEmpty(kontrahentNazwa))
                        {
                            m = Regex.Match(quote, @"Lokalizacja\s*:\s+(?<partnerName>.*)");
                            if (m.Success)
                            {
                                kontrahentNazwa = m.Groups["partnerName"].Value.Trim();
                                continue;
                            }
                        }

                        // The title comes from the last part carrying a title label. A card number
                        // found in an earlier part is therefore lost when a title follows it.
                        m = Regex.Match(quote, @"Tytuł\s*:\s+(?<paymentDetails>.*)");
                        if (m.Success)
                        {
                            opisTransakcji = m.Groups["paymentDetails"].Value.Trim();
                        }
                        else
                        {
                            m = Regex.Match(quote, @"Numer karty\s*:\s+(?<paymentDetails>.*)");
                            if (m.Success)
                            {
                                // The card number is put in front of any title already found, so
                                // the order of parts within the row changes the result.
                                opisTransakcji = (m.Groups["paymentDetails"].Value.Trim() + " " + opisTransakcji).Trim();
                            }
                            else
                            {
                                // This label also contains the words of the payment period label
                                // tested further down. Because it is tried first, such a part sets
                                // the invoice field and never the period.
                                m = Regex.Match(quote, @"Numer faktury VAT lub okres płatności zbiorczej\s*:\s+(?<ppINV>.*)");
                                if (m.Success)
                                {
                                    daneDodatkoweINV = m.Groups["ppINV"].Value.Trim();
                                }
                                else
                                {
                                    m = Regex.Match(quote, @"Identyfikator (odbiorcy|nadawcy)\s*:\s+(?<ppIDC>.*)");
                                    if (m.Success)
                                    {
                                        daneDodatkoweIDC = m.Groups["ppIDC"].Value.Trim();
                                    }
                                    else
                                    {
                                        m = Regex.Match(quote, @"Kwota VAT\s*:\s+(?<ppVAT>.*)");
                                        if (m.Success)
                                        {
                                            // PLN is removed after RemoveSpaces, so only the
                                            // amount itself is left for the "/VAT/" text added
                                            // after the loop.
                                            daneDodatkoweVAT = m.Groups["ppVAT"].Value.RemoveSpaces().Replace("PLN", "").Trim();
                                        }
                                        else
                                        {
                                            m = Regex.Match(quote, @"Nazwa i nr identyfikatora\s*:\s+(?<usNazwa>.*)");
                                            if (m.Success)
                                            {
                                                daneDodatkoweUSNazwa = m.Groups["usNazwa"].Value.Trim();
                                            }
                                            else
                                            {
                                                m = Regex.Match(quote, @"Symbol formularza\s*:\s+(?<usSymbol>.*)");
                                                if (m.Success)
                                                {
                                                    daneDodatkoweUSSymbol = m.Groups["usSymbol"].Value.Trim();
                                                }
                                                else
                                                {
                                                    m = Regex.Match(quote, @"Okres płatności\s*:\s+(?<usOkres>.*)");
                                                    if (m.Success)
                                                    {
                                                        daneDodatkoweUSOkres = m.Groups["usOkres"].Value.Trim();
                                                    }
                                                }
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Every non-empty part is kept here, including those already parsed into fields. Runs
            // of two or more spaces collapse to one.
            daneDodatkowe = desc.ToString().Trim();
            daneDodatkowe = Regex.Replace(daneDodatkowe, @"[ ]{2,}", " ");

            // Tax payment details are added to the title only when a VAT amount is present; the ID
            // and invoice may still be empty.
            if (!string.IsNullOrEmpty(daneDodatkoweVAT))
                opisTransakcji = opisTransakcji + "/VAT/" + daneDodatkoweVAT + "/IDC/" + daneDodatkoweIDC + "/INV/" + daneDodatkoweINV;

            // Tax office details are appended without a separator, straight after the existing
            // title.
            if (!string.IsNullOrEmpty(daneDodatkoweUSSymbol))
                opisTransakcji = opisTransakcji + "Nazwa: " + daneDodatkoweUSNazwa + ", symbol formularza: " + daneDodatkoweUSSymbol + ", okres: " + daneDodatkoweUSOkres ;

            // Runs of spaces are collapsed again because the appended tax text may bring in new
            // runs.
            opisTransakcji = Regex.Replace(opisTransakcji, @"[ ]{2,}", " ");

            // The transaction id stays empty for this layout, as no part sets it.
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
