/*
 * Reads comma-separated PKO Biznes operation history exports and turns each line into a
 * TransactionBase. Either Prepare overload lets the base class set up the reader and then consumes
 * the first line, so later transaction reads start after it. GetNextTransactionImplementation
 * takes the dates and operation code from the first three fields and the amount and balance
 * counted from the end. It scans every field in between for the description, title, partner name
 * and partner account.
 */
using System;
using dorvaRel.Base.Helpers;
using ITransaction;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Importer wyciągów bankowych CSV PKO Biznes
    /// </summary>
    public class ImportCSVPKOBiznesNorbeVia : ImportCSVBankBase
    {
        /// <summary>
        /// konstruktor
        /// </summary>
        public ImportCSVPKOBiznesNorbeVia()
        {
            Separator = ",";

            DateTimeFormat = "dd/MM/yyyy";
            Encoding = System.Text.Encoding.GetEncoding("iso-8859-2");
            NewestTransactionsOnTop = true;

            LicensedTo = "owner@licensing.example,shop@customer-two.example";
        }

        /// <summary>
        /// Nazwa importera (używana we wszystkich miejscach gdzie wyświetlamy tą wartośc użytkownikowi)
        /// </summary>
        public override string ImporterName
        {
            get
            {
                return "PKO Biznes (NorbeVia)";
            }
        }

        public override string TemplateDescription
        {
            get
            {
                return "Historia operacji (bez cudzysłowu)";
            }
        }

        /// <summary>
        /// przygotowuje klase do pracy na podstawie zawartości 
        /// </summary>
        /// <param name="content">zawartość pliku do wykorzystania</param>
        /// <param name="enc">znaki</param>
        public override void Prepare(string content, System.Text.Encoding enc)
        {
            base.Prepare(content, enc);

            // dodatkowe sprawdzenia
            string line = null;
            // Consumes the first line without checking its content. The only input rejected here
            // is one with no line at all, which throws.
            line = _sr.ReadLine();
            if (line == null)
            {
                throw new Exception("Błędny format pliku importu.");
            }
        }

        /// <summary>
        /// przygotowuje klase do pracy na podstawie zawartości 
        /// </summary>
        /// <param name="fileName">plik do wykorzystania</param>
        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);

            // dodatkowe sprawdzenia
            string line = null;
            line = _sr.ReadLine();
            if (line == null)
            {
                throw new Exception("Błędny format pliku importu.");
            }
        }

        /// <summary>
        /// StreamReader pozycjonowany na początku danych
        /// </summary>
        /// <returns>informacje o transakcji, lub w przypadku błedu null</returns>
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string line = this.GetNextLine(false);
            if (String.IsNullOrEmpty(line))
                return null;


            // Trailing commas are stripped before splitting, so the indices counted from the end
            // below point at the last non-empty fields rather than at empty ones left by trailing
            // separators.
            line = line.TrimEnd(',');
            String[] arr = this.GetLineDataFromCSV(line, Separator[0]);

            string transactionNumer = "";

            string operationDate = arr[0].Replace("\"", string.Empty);
            String pubDate = arr[1].Replace("\"", string.Empty);

            string transactionCode = arr[2].Replace("\"", string.Empty);
            // The amount is the third field from the end and the balance the last one; the field
            // between them is not read. Dots become commas and quotes are dropped before
            // DecimalParse, so "1234.56" in quotes becomes 1234,56.
            String transactionValue = arr[arr.Length - 2 - 1].Replace(".", ",").Replace("\"", string.Empty);
            string transactionBalanceBefore = arr[arr.Length - 1].Replace(".", ",").Replace("\"", string.Empty);
            string partnerName = "";

            string partnerAccountNo = "";
            string description = "";
            string transactionDetails = "";

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Every field from index 3 up to the one before the amount is free text, so its count
            // can vary per line. With 10 fields, indices 3 to 6 are scanned, 7 is the amount, 8 is
            // skipped and 9 is the balance.
            for (int i = 3; i < arr.Length - 2 - 1; i++)
            {
                string val = arr[i].ToString().Replace("\"", string.Empty);
                if (!String.IsNullOrEmpty(val))
                {
                    sb.Append(val + Environment.NewLine);

                    // A field starting with "Tytuł: " gives the title with that prefix cut off. A
                    // later field of this kind overwrites an earlier one.
                    if (val.StartsWith("Tytuł: "))
                    {
                        transactionDetails = val.Substring("Tytuł: ".Length).Trim();
                    }

                    // The account is 32 digits-or-spaces after the recipient or sender account
                    // label, with the counterpart account label as a fallback. The value then goes
                    // through RemoveSpaces, and a later matching field overwrites an earlier one.
                    var match = System.Text.RegularExpressions.Regex.Match(val, @"Rachunek (odbiorcy|nadawcy):\s+(?<partnerAccountNo>[ 0-9]{32})");
                    if (match.Success)
                    {
                        partnerAccountNo = match.Groups["partnerAccountNo"].Value.RemoveSpaces();

                    }
                    else
                    {
                        match = System.Text.RegularExpressions.Regex.Match(val, @"Nr rach\. przeciwst\.:\s+(?<partnerAccountNo>[ 0-9]{32})");
                        if (match.Success)
                        {
                            partnerAccountNo = match.Groups["partnerAccountNo"].Value.RemoveSpaces();
                        }
                    }


                    // The partner name is the rest of the field after the recipient or sender name
                    // label, or else after the counterpart address label.
                    match = System.Text.RegularExpressions.Regex.Match(val, @"Nazwa (odbiorcy|nadawcy): (?<partnerName>.*)");
                    if (match.Success)
                    {
                        partnerName = match.Groups["partnerName"].Value.Trim();
                    }
                    else
                    {
                        match = System.Text.RegularExpressions.Regex.Match(val, @"Dane adr\. rach\. przeciwst\.: (?<partnerName>.*)");
                        if (match.Success)
                        {
                            partnerName = match.Groups["partnerName"].Value.Trim();
                        }
                    }
                }
            }
            description = sb.ToString().Trim();
            // Runs of two or more spaces collapse to one in both description and title. The line
            // breaks added in the loop are not spaces, so they are kept.
            description = System.Text.RegularExpressions.Regex.Replace(description, @"[ ]{2,}", " ");

            transactionDetails = System.Text.RegularExpressions.Regex.Replace(transactionDetails, @"[ ]{2,}", " ");

            // utworzenie wpisu 
            return new TransactionBase(
                transactionNumer,
                DateParse(operationDate),
                DateParse(pubDate),
                DecimalParse(transactionValue),
                DecimalParse(transactionBalanceBefore),
                transactionCode,
                description,
                partnerName,
                transactionDetails,
                partnerAccountNo
                );
        }
    }
}
