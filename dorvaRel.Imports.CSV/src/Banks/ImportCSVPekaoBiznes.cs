/*
 * Reads Pekao bank statement exports in four header layouts and turns each data row into a
 * TransactionBase. Either Prepare overload runs the base preparation and then PrepareVerify, which
 * reads the first line and stores it in _header. Each call to GetNextTransactionImplementation
 * compares _header with the layout constants, sets Separator for that layout and hands off to one
 * reader. That reader takes one line through GetNextLine, splits it and maps fixed field
 * positions. Prepare must run first, because the readers share _sr, Separator and DateTimeFormat,
 * and the 35- and 48-column readers can switch DateTimeFormat to dots for every later row.
 */
using System;
using ITransaction;
using dorvaRel.Base;
using System.Text;
using System.Text.RegularExpressions;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Line reading, splitting, date and decimal parsing come from ImportCSVBankBase; this class
    /// only picks the layout and maps field positions.
    /// </summary>
    public class ImportCSVPekaoBiznes : ImportCSVBankBase
    {

        #region String Constants
        /// <summary>
        /// Prawid particular data table header
        /// Collum 35
        /// </summary>
        private const string HEADER_COL_35 = "Adres kontrahenta|Adres właściciela|Bank kontrahenta|Bank prowadzący rachunek|Data księgowania|Data waluty|Informacje dodatkowe|Kod operacji|Kwota|Nazwa kontrahenta|Nazwa rachunku|Nazwa właściciela|Numer sekwencyjny|Opis kodu operacji|Rachunek kontrahenta|Rachunek kontrahenta - oryginalny (IBAN)|Rachunek właściciela|Referencje banku|Referencje klienta|Saldo po operacji|Sygnatura|Typ operacji|Tytuł operacji|Waluta|Załączniki|Identyfikator End-to-End|Zleceniodawca - Indentyfikator BIC|Zleceniodawca - Identyfikator organizacji|Odbiorca - Indentyfikator BIC|Odbiorca - Identyfikator organizacji|Odbiorca - Inna identyfikacja osoby|Odbiorca - Data urodzenia|Odbiorca - Miasto urodzenia|Odbiorca - Województwo urodzenia|Odbiorca - Kraj urodzenia";
        /// <summary>
        /// Prawid particular data table header
        /// Collum 48
        /// </summary>
        private const string HEADER_COL_48 = "Adres kontrahenta|Bank kontrahenta|Data do|Data księgowania|Data od|Data waluty|Data wyciągu|Id. banku prow. rachunek|Informacje dodatkowe|Kod operacji|Kwota|Kwota zablokowana|Nazwa kontrahenta|Nazwa rachunku|Nazwa właściciela|Numer rachunku|Numer sekwencyjny|Numer wyciągu|Obciążenia|Opis kodu operacji|Oprocentowanie overdraftu|Oprocentowanie rachunku|Rachunek kontrahenta|Rachunek kontrahenta - oryginalny (IBAN)|Referencje banku|Referencje klienta|Saldo dostępne|Saldo końcowe|Saldo po operacji|Saldo początkowe|Sygnatura|Typ operacji|Typ rachunku|Typ zlecenia - kod|Tytuł operacji|Uznania|Waluta|Załączniki|Identyfikator End-to-End|Zleceniodawca - Indentyfikator BIC|Zleceniodawca - Identyfikator organizacji|Odbiorca - Indentyfikator BIC|Odbiorca - Identyfikator organizacji|Odbiorca - Inna identyfikacja osoby|Odbiorca - Data urodzenia|Odbiorca - Miasto urodzenia|Odbiorca - Województwo urodzenia|Odbiorca - Kraj urodzenia";

        /// <summary>
        /// Prawid particular data table header
        /// Collum 5
        /// </summary>
        private const string HEADER_COL_5_PRZECINEK = "Rachunek kontrahenta,Nazwa kontrahenta,Data księgowania,Kwota,Tytuł operacji,Sygnatura";

        /// <summary>
        /// Prawid particular data table header
        /// Collum X with TAB separator
        /// </summary>
        private const string HEADER_COL_X_TAB = "Data waluty\tData księgowania\tKwota operacji\tKod operacji\tOpis kodu operacji\tDane osobowe stron transakcji\tRachunki stron transakcji\tRozszerzony opis operacji\tContract number\tNumer referencyjny\tSaldo po operacji\tSaldo po każdym dniu operacji\tID pracownika wykonującego operację\tKwota VAT\tWaluta kwoty VAT\tID podatkowy (NIP)\tNumer faktury\tNumer referencyjny VAT\tNumer referencyjny Klienta";

        #endregion

        /// <summary>
        /// Holds the first line with surrounding quotes and whitespace removed. It stays empty
        /// until Prepare runs, and an empty value matches no constant, so the dispatcher would fall
        /// through to the 48-column reader.
        /// </summary>
        private string _header = "";

        /// <summary>
        /// konstruktor
        /// </summary>
        public ImportCSVPekaoBiznes()
        {
            // This "|" default fits only the 35- and 48-column layouts; the dispatcher overwrites
            // it on every call.
            Separator = "|";

            // Dash-separated dates by default; the 35- and 48-column readers replace the dashes
            // with dots when a booking date contains a dot.
            DateTimeFormat = "yyyy-MM-dd";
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
                return "Pekao (PekaoBiznes24)";
            }
        }

        public override string TemplateDescription
        {
            get
            {
                // The text names the 5, 35 and 48 column exports; the tab layout is also accepted
                // by PrepareVerify.
                return "Historia operacji (5/35/48 kolumn)";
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
            // The header check must follow base.Prepare, because it reads the first line from the
            // _sr that the base set up.
            this.PrepareVerify();
        }

        /// <summary>
        /// przygotowuje klase do pracy na podstawie podanego fileName
        /// </summary>
        /// <param name="fileName">plik do wykorzystania</param>
        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            // Same order as the content overload, so both entry points leave _sr on the first data
            // row.
            this.PrepareVerify();
        }

        /// <summary>
        /// Checking source file format
        /// </summary>
        private void PrepareVerify()
        {
            // Surrounding quotes are stripped, and the trimmed header must match one of the four
            // layouts. The trimmed _header then picks the row reader.
            this._header = this._sr.ReadLine().Trim('"').Trim();
            // The read header is checked against all four layouts at once. Matching is exact text,
            // so a header with an extra, missing or reordered column does not match any layout.
            this.ValidateHeaders(new string[] {
                HEADER_COL_35.Trim(),
                HEADER_COL_48.Trim(),
                HEADER_COL_5_PRZECINEK.Trim(),
                HEADER_COL_X_TAB.Trim()
                }, this._header.Trim());
        }

        /// <summary>
        /// Implementacja pobierania transakcji
        /// </summary>
        /// <returns>informacje o transakcji, lub w przypadku błedu null</returns>
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            // The separator is switched per layout on every call, because the constructor's "|"
            // only fits the 35 and 48 column files. Any header other than tab, comma or 35 falls
            // through to the 48-column reader.
            if (this._header == HEADER_COL_X_TAB)
            {
                this.Separator = "\t";
                return this.GetNextTransactionImplementation_HEADER_COL_X_TAB();
            }

            if (this._header == HEADER_COL_5_PRZECINEK)
            {
                this.Separator = ",";
                return this.GetNextTransactionImplementation_HEADER_COL_5_PRZECINEK();
            }

            if (this._header == HEADER_COL_35)
            {
                this.Separator = "|";
                return this.GetNextTransactionImplementation_HEADER_COL_35();
            }

            this.Separator = "|";
            return this.GetNextTransactionImplementation_HEADER_COL_48();
        }

        /// <summary>
        /// Tab layout: field 0 is the value date, 1 the booking date, 2 the amount, 4 the operation
        /// code description, 5 party data, 6 party accounts, 7 the extended description and 9 the
        /// reference number.
        /// </summary>
        private ITransaction.ITransaction GetNextTransactionImplementation_HEADER_COL_X_TAB()
        {
            string line = this.GetNextLine(false);
            if (String.IsNullOrEmpty(line))
                return null;


            // Quotes around the whole row are stripped before splitting.
            line = line.Trim('"');
            // At least 10 fields are needed, since positions up to 9 are read; a shorter row
            // throws.
            String[] arr = this.GetLineDataFromCSV(line, Separator[0]);

            // Only the first 10 characters of the value date are parsed, which drops any time
            // part. This throws if the field is shorter than 10 characters.
            var operationDate = DateParse(arr[0].Substring(0, 10));
            var pubDate = DateParse(arr[1]);
            // The amount comes straight from field 2; DecimalParse and its separator rules apply
            // unchanged.
            decimal transactionValue = this.DecimalParse(arr[2]);
            var operationCodeDescription = arr[4];
            var partnerName = arr[5].Trim();
            // Runs of two or more spaces collapse to one, so "Jan   Kowalski" becomes "Jan
            // Kowalski".
            partnerName = Regex.Replace(partnerName, @"[ ]{2,}", " ");
            partnerName = partnerName.Trim();
            var targetAccountNumber = arr[6].Trim();
            // Only the last space-separated token of the accounts field is kept, so "A 111 222"
            // gives "222".
            targetAccountNumber = targetAccountNumber.Split(' ')[targetAccountNumber.Split(' ').Length - 1];

            var transactionTitle = arr[7].Trim();
            transactionTitle = Regex.Replace(transactionTitle, @"[ ]{2,}", " ");
            transactionTitle = transactionTitle.Trim();

            var referenceNumber = arr[9];

            string partnerDescription = "";

            // Name, account and title are joined with line breaks, and the final Trim removes the
            // break left by an empty name. For example, name "" with account "123" and title
            // "Rent" gives "\n123\nRent", which trims to "123\nRent".
            if (!String.IsNullOrEmpty(partnerName))
                partnerDescription += partnerName;
            if (!String.IsNullOrEmpty(targetAccountNumber))
                partnerDescription += Environment.NewLine + targetAccountNumber;
            if (!String.IsNullOrEmpty(transactionTitle))
                partnerDescription += Environment.NewLine + transactionTitle;

            partnerDescription = partnerDescription.Trim();

            // The booking date is used for both date arguments.
            return new TransactionBase(
                "",
                pubDate,
                pubDate,
                transactionValue,
                0.0m,
                "",
                partnerDescription,
                partnerName,
                transactionTitle,
                targetAccountNumber
            );
        }

        /// <summary>
        /// Comma layout: six fields, with 0 the counterparty account, 1 the name, 2 the booking
        /// date, 3 the amount, 4 the title and 5 the signature.
        /// </summary>
        private ITransaction.ITransaction GetNextTransactionImplementation_HEADER_COL_5_PRZECINEK()
        {
            string line = this.GetNextLine(false);
            if (String.IsNullOrEmpty(line))
                return null;

            // No column count check is made here, so a row with fewer than six fields throws an
            // index error.
            String[] arr = this.GetLineDataFromCSV(line, Separator[0]);

            // Field 1 holds the counterparty name and field 0 the counterparty account.
            var partnerName = arr[1].Trim();
            partnerName = Regex.Replace(partnerName, @"[ ]{2,}", " ");
            partnerName = partnerName.Trim();

            var partnerAccountNumber = arr[0].Trim();

            var transactionTitle = arr[4].Trim();
            transactionTitle = Regex.Replace(transactionTitle, @"[ ]{2,}", " ");
            transactionTitle = transactionTitle.Trim();


            // DateParse uses the current DateTimeFormat, normally dash-separated; this reader
            // never switches it.
            var operationDate = this.DateParse(arr[2]);
            decimal transactionValue = this.DecimalParse(arr[3]);

            var signature = arr[5];

            string partnerDescription = "";

            if (!String.IsNullOrEmpty(partnerName)) partnerDescription += partnerName;
            if (!String.IsNullOrEmpty(partnerAccountNumber)) partnerDescription += Environment.NewLine + partnerAccountNumber;
            if (!String.IsNullOrEmpty(transactionTitle)) partnerDescription += Environment.NewLine + transactionTitle;

            partnerDescription = partnerDescription.Trim();

            // Both date arguments get the booking date and the balance is zero, because this
            // layout has no balance column.
            return new TransactionBase(
                "",
                operationDate,
                operationDate,
                transactionValue,
                0.0m,
                "",
                partnerDescription,
                partnerName,
                transactionTitle,
                partnerAccountNumber
            );
        }

        /// <summary>
        /// 48-column layout: field 3 is the booking date, 5 the value date, 10 the amount, 12 the
        /// counterparty name, 0 its address, 19 the operation code description, 22 its account, 24
        /// the bank references, 28 the balance after the operation and 34 the title.
        /// </summary>
        private ITransaction.ITransaction GetNextTransactionImplementation_HEADER_COL_48()
        {
            string line = this.GetNextLine(false);
            if (String.IsNullOrEmpty(line))
                return null;

            String[] arr = this.GetLineDataFromCSV(line, Separator[0]);

            // A wrong column count throws instead of returning null, so the import stops rather
            // than skipping the row.
            if (arr.Length != 48)
            {
                throw new System.FormatException(String.Format("Niepoprawna ilość kolumn: {0}, oczekiwana: {1}", arr.Length, 48));
            }

            // The bank references column serves as the transaction number.
            string transactionNumber = arr[24];

            var operationDate = arr[3];
            var pubDate = arr[5];

            var transactionValue = arr[10];
            var balanceValue = arr[28];

            var partnerName = arr[12].Trim();
            // The address is appended directly to the name with no separator.
            if (!String.IsNullOrEmpty(arr[0])) partnerName += arr[0];
            // Collapsing spaces after the address is appended also catches double spaces at the
            // join.
            partnerName = Regex.Replace(partnerName, @"[ ]{2,}", " ");
            partnerName = partnerName.Trim();

            var partnerAccountNumber = arr[22];

            var transactionTitle = "";
            transactionTitle = arr[34].Trim();
            transactionTitle = Regex.Replace(transactionTitle, @"[ ]{2,}", " ");
            transactionTitle = transactionTitle.Trim();

            string partnerDescription = "";

            // An empty name, account or title adds nothing, so the description has only the parts
            // that exist.
            if (!String.IsNullOrEmpty(partnerName)) partnerDescription += partnerName;
            if (!String.IsNullOrEmpty(partnerAccountNumber)) partnerDescription += Environment.NewLine + partnerAccountNumber;
            if (!String.IsNullOrEmpty(transactionTitle)) partnerDescription += Environment.NewLine + transactionTitle;

            partnerDescription = partnerDescription.Trim();

            var operationCodeDescription = arr[19];

            // datetimeformat ..
            if (operationDate.Contains("."))
                DateTimeFormat = DateTimeFormat.Replace("-", ".");

            // The booking date fills both date arguments, and pubDate is not used. The value of
            // field 10 and the balance of field 28 go in as amount and balance.
            return new TransactionBase(
                transactionNumber,
                DateParse(operationDate),
                DateParse(operationDate),
                DecimalParse(transactionValue),
                DecimalParse(balanceValue),
                operationCodeDescription,
                partnerDescription,
                partnerName,
                transactionTitle,
                partnerAccountNumber
            );
        }

        /// <summary>
        /// 35-column layout: field 4 is the booking date, 5 the value date, 8 the amount, 9 the
        /// name, 0 the address, 13 the operation code description, 14 the account, 17 the bank
        /// references, 19 the balance after the operation and 22 the title.
        /// </summary>
        private ITransaction.ITransaction GetNextTransactionImplementation_HEADER_COL_35()
        {
            string line = this.GetNextLine(false);
            if (String.IsNullOrEmpty(line))
                return null;

            String[] arr = this.GetLineDataFromCSV(line, Separator[0]);

            // Same rule as the 48-column reader: any other field count throws.
            if (arr.Length != 35)
            {
                throw new System.FormatException(String.Format("Niepoprawna ilość kolumn: {0}, oczekiwana: {1}", arr.Length, 35));
            }

            // As in the 48-column reader, the bank references column becomes the transaction
            // number.
            string transactionNumer = arr[17];

            var operationDate = arr[4];
            var pubDate = arr[5];

            var transactionValue = arr[8];
            var balanceValue = arr[19];

            var partnerName = arr[9].Trim();
            if (!String.IsNullOrEmpty(arr[0])) partnerName += arr[0];
            partnerName = Regex.Replace(partnerName, @"[ ]{2,}", " ");
            partnerName = partnerName.Trim();

            string partnerDescription = "";

            if (!String.IsNullOrEmpty(partnerName)) partnerDescription += partnerName;

            var partnerAccountNumber = "";
            // The counterparty account is added as its own line only when it is present.
            if (!String.IsNullOrEmpty(arr[14]))
            {
                partnerAccountNumber = arr[14];
                partnerDescription += Environment.NewLine + partnerAccountNumber;
            }

            var transactionTitle = "";
            // An empty title adds no line, so a row with name only ends as just the name.
            if (!String.IsNullOrEmpty(arr[22]))
            {
                transactionTitle = arr[22].Trim();
                transactionTitle = Regex.Replace(transactionTitle, @"[ ]{2,}", " ");
                transactionTitle = transactionTitle.Trim();

                partnerDescription += Environment.NewLine + transactionTitle;
            }

            // The Trim removes a leading line break when the name is empty but the account or
            // title is present.
            partnerDescription = partnerDescription.Trim();

            var operationCodeDescription = arr[13];

            // datetimeformat ..
            if (operationDate.Contains("."))
                DateTimeFormat = DateTimeFormat.Replace("-", ".");

            // Both date arguments are parsed from the booking date in field 4; the value date from
            // field 5 is read but not passed.
            return new TransactionBase(
                transactionNumer,
                DateParse(operationDate),
                DateParse(operationDate),
                DecimalParse(transactionValue),
                DecimalParse(balanceValue),
                operationCodeDescription,
                partnerDescription,
                partnerName,
                transactionTitle,
                partnerAccountNumber
            );
        }

        /// <summary>
        /// Same mapping as the 35-column reader, but without a column count check. This method is
        /// not called from GetNextTransactionImplementation.
        /// </summary>
        private ITransaction.ITransaction GetNextTransactionImplementation_HEADER_XXX()
        {
            // Returns null on an empty or missing line, which ends the import in the same way as
            // the other readers.
            string line = this.GetNextLine(false);
            if (String.IsNullOrEmpty(line))
                return null;

            String[] arr = this.GetLineDataFromCSV(line, Separator[0]);

            string transactionNumer = arr[17];

            var operationDate = arr[4];
            // Both date variables come from field 4, so the two date arguments below are always
            // equal.
            var pubDate = arr[4];

            var transactionValue = arr[8];
            var balanceValue = arr[19];

            var partnerName = arr[9].Trim();
            if (!String.IsNullOrEmpty(arr[0])) partnerName += arr[0];
            partnerName = Regex.Replace(partnerName, @"[ ]{2,}", " ");
            partnerName = partnerName.Trim();

            string partnerDescription = "";

            if (!String.IsNullOrEmpty(partnerName)) partnerDescription += partnerName;

            var partnerAccountNumber = "";
            if (!String.IsNullOrEmpty(arr[14]))
            {
                partnerAccountNumber = arr[14];
                partnerDescription += Environment.NewLine + partnerAccountNumber;
            }

            var transactionTitle = "";
            if (!String.IsNullOrEmpty(arr[22]))
            {
                // Unlike the 35-column reader, the title keeps runs of spaces, and the description
                // is never trimmed, so an empty name leaves it starting with a line break.
                transactionTitle = arr[22].Trim();
                partnerDescription += Environment.NewLine + transactionTitle;
            }

            var operationCodeDescription = arr[13];

            // datetimeformat ..
            if (operationDate.Contains("."))
                DateTimeFormat = DateTimeFormat.Replace("-", ".");

            // The dates are passed in reverse order compared with the other readers, which has no
            // effect because both come from field 4.
            return new TransactionBase(
                transactionNumer,
                DateParse(pubDate),
                DateParse(operationDate),
                DecimalParse(transactionValue),
                DecimalParse(balanceValue),
                operationCodeDescription,
                partnerDescription,
                partnerName,
                transactionTitle,
                partnerAccountNumber
            );
        }

    }
}
