/*
 * Reads Pekao24 current operation lists in several column layouts and turns each data line into a
 * TransactionBase. PrepareCheck, called by both Prepare overloads after the base setup, skips
 * lines up to the header and takes the separator from it. It then normalises the header to
 * semicolon form, validates it against six known layouts and stores it in _header.
 * GetNextTransactionImplementation picks the parser by that stored header: the two layouts with an
 * address column go to the new parser, and every other layout goes to the old one, which counts
 * most of its fields from the end of the line.
 */
using System;
using System.Linq;
using System.Text;

using dorvaRel.Base.Helpers;

using ITransaction;

namespace dorvaRel.Imports.Banks
{
    public class ImportCSVPekaoBiezaceListaOperacji : ImportCSVBankBase
    {
        /// <summary>
        /// The validated header in semicolon form. PrepareCheck sets it, and on every call it
        /// decides which parser handles the lines.
        /// </summary>
        private String _header;

        #region String Constants

        /// <summary>
        /// The accepted headers, all written with semicolons. A tab-separated header is converted
        /// to this form before it is compared.
        /// </summary>
        private const string HEADER_09_COL_BIS = "Data księgowania;Data waluty;Szczegóły odbiorcy/nadawcy;Rachunek odbiorcy/nadawcy;Tytułem;Kwota operacji;Waluta;Numer referencyjny;Typ operacji";

        // Pekao24 09 kolumn
        private const string HEADER_09_COL = "Data księgowania;Data waluty;Nadawca / Odbiorca;Rachunek docelowy / źródłowy;Tytułem;Kwota operacji;Waluta;Numer referencyjny;Typ operacji";
        // Pekao24 10 kolumn
        private const string HEADER_10_COL = "Data księgowania;Data waluty;Nadawca / Odbiorca;Rachunek źródłowy;Rachunek docelowy;Tytułem;Kwota operacji;Waluta;Numer referencyjny;Typ operacji";
        // Pekao24 11 kolumn
        private const string HEADER_11_COL = "Data księgowania;Data waluty;Nadawca / Odbiorca;Rachunek źródłowy;Rachunek docelowy;Tytułem;Kwota operacji;Waluta;Numer referencyjny;Typ operacji;Kategoria";

        /// <summary>
        /// These two layouts add the sender/recipient address column and are the only ones routed
        /// to the new parser.
        /// </summary>
        private const string HEADER_NEW_11_COL = "Data księgowania;Data waluty;Nadawca / Odbiorca;Adres nadawcy / odbiorcy;Rachunek źródłowy;Rachunek docelowy;Tytułem;Kwota operacji;Waluta;Numer referencyjny;Typ operacji";
        private const string HEADER_NEW_11_COL_KAT = "Data księgowania;Data waluty;Nadawca / Odbiorca;Adres nadawcy / odbiorcy;Rachunek źródłowy;Rachunek docelowy;Tytułem;Kwota operacji;Waluta;Numer referencyjny;Typ operacji;Kategoria";
        #endregion

        /// <summary>
        /// konstruktor
        /// </summary>
        public ImportCSVPekaoBiezaceListaOperacji()
        {
            // Tab is the default, and PrepareCheck switches to a semicolon when the header uses
            // one.
            Separator = "\t";

            DateTimeFormat = "yyyyMMdd";
            Encoding = System.Text.Encoding.UTF8;
            NewestTransactionsOnTop = true;
        }

        /// <summary>
        /// Nazwa importera (używana we wszystkich miejscach gdzie wyświetlamy tą wartośc użytkownikowi)
        /// </summary>
        public override string ImporterName
        {
            get
            {
                return "Pekao (Pekao24)";
            }
        }

        public override string TemplateDescription
        {
            get
            {
                return "Operacje bieżące / Lista operacji";
            }
        }

        /// <summary>
        /// przygotowuje klase do pracy na podstawie zawartości 
        /// </summary>
        /// <param name="content">zawartość pliku do wykorzystania</param>
        /// <param name="enc">kodowanie znaków</param>
        public override void Prepare(string content, System.Text.Encoding enc)
        {
            base.Prepare(content, enc);

            this.PrepareCheck();
        }

        /// <summary>
        /// przygotowuje klase do pracy na podstawie podanego fileName
        /// </summary>
        /// <param name="fileName">plik do wykorzystania</param>
        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);

            this.PrepareCheck();
        }

        private void PrepareCheck()
        {
            string line = null;
            int index = 0;
            do
            {
                // Lines before the header are read and discarded. Reaching the end of input
                // without a line starting with "Data ksi" throws.
                line = this._sr.ReadLine();
                if (line == null) throw new Exception("Błędny format pliku importu.");
                index++;
            } while (!line.StartsWith(@"Data ksi"));

            // The separator is taken from the character after the first column title, so data
            // lines are split the same way as the header.
            if (line.Contains("Data księgowania;")) this.Separator = ";";

            if (line.Contains("Data księgowania\t"))
            {

                // A tab header is split, its cells are trimmed and then rejoined with semicolons.
                // For example "Data księgowania\t Data waluty" becomes "Data księgowania;Data
                // waluty". Empty cells are dropped by RemoveEmptyEntries.
                string[] arr = line.Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                arr = arr.Select(s => s.Trim()).ToArray();
                line = String.Join(";", arr);
            }

            this.ValidateHeaders(new string[] {
                HEADER_09_COL_BIS,
                HEADER_09_COL,
                HEADER_10_COL,
                HEADER_11_COL,
                HEADER_NEW_11_COL,
                HEADER_NEW_11_COL_KAT
            }, line);
            _header = line;

        }

        /// <summary>
        /// Implementacja pobierania transakcji
        /// </summary>
        /// <returns>informacje o transakcji, lub w przypadku błedu null</returns>
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            if (_header == HEADER_NEW_11_COL || _header == HEADER_NEW_11_COL_KAT)
                return this.GetNextTransactionImplementationNew();
            return this.GetNextTransactionImplementationOld();
        }

        private ITransaction.ITransaction GetNextTransactionImplementationNew()
        {
            string line = this.GetNextLine(true);
            if (String.IsNullOrEmpty(line))
                return null;

            String[] arr = this.GetLineDataFromCSV(line, Separator[0]);


            string transactionBookingDate = arr[0].Trim();
            string transactionPublicationDate = arr[1].Trim();
            string transactionPartner = arr[2].Trim();
            string transactionPartnerAddress = arr[3].Trim();
            string transactionSourceAccountNumber = arr[4].Trim();
            string transactionTargetAccountNumber = arr[5].Trim();
            string transactionTitle = arr[6].Trim();
            decimal transactionAmount = this.DecimalParse(arr[7].Trim());
            string transactionCurrency = arr[8].Trim().ToUpper();
            // Apostrophes around the reference number are removed, so '12345' becomes 12345.
            string transactionOrderNumber = arr[9].Trim().Trim('\'');
            string transactionKind = arr[10].Trim();
            if (arr.Length == 12)
            {
                String category = arr[11].Trim();
            }

            // For a positive amount the partner account is the source account (column 4),
            // otherwise the target account (column 5). Spaces and apostrophes are then removed.
            string partnerAccountNo = (transactionAmount > 0 ? transactionSourceAccountNumber : transactionTargetAccountNumber).RemoveSpaces().Trim('\'');

            // Partner, address, account and title are joined on separate lines, skipping empty
            // ones. The result is then trimmed and its space runs are collapsed.
            StringBuilder partnerDescriptionSb = new StringBuilder();
            if (!string.IsNullOrEmpty(transactionPartner))
            {
                partnerDescriptionSb.Append(transactionPartner);
            }

            if (!string.IsNullOrEmpty(transactionPartnerAddress))
            {
                partnerDescriptionSb.Append(Environment.NewLine + transactionPartnerAddress);
            }

            if (!string.IsNullOrEmpty(partnerAccountNo))
            {
                partnerDescriptionSb.Append(Environment.NewLine + partnerAccountNo);
            }

            if (!string.IsNullOrEmpty(transactionTitle))
            {
                partnerDescriptionSb.Append(Environment.NewLine + transactionTitle);
            }

            string partnerDescription = partnerDescriptionSb.ToString().Trim();
            partnerDescription = System.Text.RegularExpressions.Regex.Replace(partnerDescription, "[ ]+", " ");

            // The reference number becomes the transaction number and the balance is zero, because
            // these layouts have no balance column. Typ operacji is passed as the operation code.
            return new TransactionBase(
                transactionOrderNumber,
                DateParse(transactionBookingDate),
                DateParse(transactionPublicationDate),
                transactionAmount,
                0.0m,
                transactionKind,
                partnerDescription,
                transactionPartner,
                transactionTitle,
                partnerAccountNo
                );
        }

        private ITransaction.ITransaction GetNextTransactionImplementationOld()
        {
            string line = this.GetNextLine(false);
            if (String.IsNullOrEmpty(line))
                return null;

            String[] arr = this.GetLineDataFromCSV(line, Separator[0]);

            string transactionNumer = "";
            decimal transactionValue = 0m;

            string transactionBookingDate = arr[0].Trim();
            string transactionpublicationDate = arr[1].Trim();
            string transactionPartner = arr[2].Trim();
            string transactionAddress = "";
            string transactionTitle = "";
            string transactionPartnerAccountNo = "";
            string transactionDescription;

            // Only the 11-column layout without an address column reaches this branch, since the
            // address layouts go to the new parser. Counting from the end then gives Typ operacji
            // at 9, the reference at 8, the amount at 6 and Tytułem at 5, with Kategoria last.
            if (arr.Length == 11)
            {
                transactionTitle = arr[arr.Length - 2].Trim();
                transactionNumer = arr[arr.Length - 3].Trim().Trim('\'');
                transactionValue = DecimalParse(arr[arr.Length - 5].Trim());
                transactionDescription = arr[arr.Length - 6].Trim();

                // The partner account is column 3 for a positive amount and column 4 otherwise, as
                // in the new parser.
                if (arr.Length == 11)
                    transactionPartnerAccountNo = (arr[transactionValue > 0 ? 3 : 4].Trim().RemoveSpaces().Trim('\''));
            }
            else
            {
                // The 9- and 10-column layouts end with Typ operacji. So the last field is the
                // type, the second last the reference, the fourth last the amount and the fifth
                // last Tytułem; with 9 columns these are indices 8, 7, 5 and 4.
                transactionTitle = arr[arr.Length - 1].Trim();
                transactionNumer = arr[arr.Length - 2].Trim().Trim('\'');
                transactionValue = DecimalParse(arr[arr.Length - 4].Trim());
                transactionDescription = arr[arr.Length - 5].Trim();
                // The 9-column layouts have one account column, at index 3, used whatever the
                // sign. The 10-column layout chooses the source or target account by sign, and any
                // other length leaves the account empty.
                if (arr.Length == 9)
                    transactionPartnerAccountNo = (arr[3].Trim().RemoveSpaces().Trim('\''));
                else if (arr.Length == 10)
                    transactionPartnerAccountNo = (arr[transactionValue > 0 ? 3 : 4].Trim().RemoveSpaces().Trim('\''));
            }

            // Each part here ends with a line break and Tytułem comes last; Trim removes the final
            // break.
            StringBuilder partnerDescriptionSb = new StringBuilder();
            if (!string.IsNullOrEmpty(transactionPartner))
            {
                partnerDescriptionSb.Append(transactionPartner + Environment.NewLine);
            }

            if (!string.IsNullOrEmpty(transactionPartnerAccountNo))
            {
                partnerDescriptionSb.Append(transactionPartnerAccountNo + Environment.NewLine);
            }

            if (!string.IsNullOrEmpty(transactionDescription))
            {
                partnerDescriptionSb.Append(transactionDescription + Environment.NewLine);
            }

            string partnerDescription = partnerDescriptionSb.ToString().Trim();
            partnerDescription = System.Text.RegularExpressions.Regex.Replace(partnerDescription, "[ ]+", " ");

            // Here transactionTitle holds the Typ operacji column and is passed in the same
            // position as transactionKind in the new parser. The balance is again zero.
            return new TransactionBase(
                transactionNumer,
                DateParse(transactionBookingDate),
                DateParse(transactionpublicationDate),
                transactionValue,
                0.0m,
                transactionTitle,
                partnerDescription,
                transactionPartner,
                transactionDescription,
                transactionPartnerAccountNo
                );
        }
    }
}
