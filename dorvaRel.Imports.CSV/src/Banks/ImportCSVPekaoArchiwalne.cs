/*
 * Reads tab-separated Pekao24 archived operation exports into TransactionBase objects. Either
 * Prepare overload sets up the base reader, and then PrepareCheck reads the first line and hands
 * it to ValidateHeader together with HEADER, so the header is consumed before any transaction is
 * read. GetNextTransactionImplementation maps one data line to one transaction. It uses the value
 * date for both dates and builds a multi-line description from the partner, account and title
 * columns.
 */
using System;
using System.Text;
using dorvaRel.Base.Helpers;
using ITransaction;

namespace dorvaRel.Imports.Banks
{
    public class ImportCSVPekaoArchiwalne : ImportCSVBankBase
    {
        /// <summary>
        /// The seven tab-separated column titles of the expected header. The Waluta column at index
        /// 5 is never read by the parser.
        /// </summary>
        private const string HEADER = "Data waluty\tSzczegóły odbiorcy/nadawcy\tRachunek odbiorcy/nadawcy\tTytułem\tKwota operacji\tWaluta\tTyp operacji";

        /// <summary>
        /// konstruktor
        /// </summary>
        public ImportCSVPekaoArchiwalne()
        {
            Separator = "\t";

            DateTimeFormat = "yyyyMMdd";
            Encoding = System.Text.Encoding.GetEncoding("ISO-8859-2");
            NewestTransactionsOnTop = true;
        }

        /// <summary>
        /// Nazwa importera (używana we wszystkich miejscach gdzie wyświetlamy tą wartośc użytkownikowi)
        /// </summary>
        public override string ImporterName
        {
            get
            {
                return "Pekao (Pekao24) - archiwalne";
            }
        }

        public override string TemplateDescription
        {
            get
            {
                return "Operacje archiwalne";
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

            // Runs after base.Prepare so that the header is read from the reader that call
            // prepared.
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
            string header = this._sr.ReadLine();
            this.ValidateHeader(HEADER, header);
        }

        /// <summary>
        /// Implementacja pobierania transakcji
        /// </summary>
        /// <returns>informacje o transakcji, lub w przypadku błedu null</returns>
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string line = this.GetNextLine(false);
            if (String.IsNullOrEmpty(line))
                return null;

            String[] arr = this.GetLineDataFromCSV(line, Separator[0]);

            string transactionPartner = arr[1].Trim();
            string transactionPartnerAccountNo = arr[2].Trim().RemoveSpaces();
            string transactionDescription = arr[3].Trim();

            // podmiot
            StringBuilder partnerDescriptionSb = new StringBuilder();
            // Only non-empty parts are joined, each followed by a line break, so a line without an
            // account gives just the partner and the title.
            if (!String.IsNullOrEmpty(transactionPartner))
                partnerDescriptionSb.Append(transactionPartner + Environment.NewLine);

            if (!String.IsNullOrEmpty(transactionPartnerAccountNo))
                partnerDescriptionSb.Append(transactionPartnerAccountNo + Environment.NewLine);

            if (!String.IsNullOrEmpty(transactionDescription))
                partnerDescriptionSb.Append(transactionDescription + Environment.NewLine);

            string partnerDescription = partnerDescriptionSb.ToString().Trim();
            // Collapses runs of spaces inside each part. The line breaks between parts are not
            // spaces and stay.
            partnerDescription = System.Text.RegularExpressions.Regex.Replace(partnerDescription, "[ ]+", " ");

            string transactionNumer = "";
            string transactionValue = "0,00";
            string operationDate = arr[0];
            // The layout has a single date column, the value date, so both transaction dates come
            // from it.
            string pubDate = arr[0];
            string transactionNewBalanceValue = arr[4];
            string transactionBase = arr[6];
            // The amount column goes into the value position, and the fixed text "0,00" is parsed
            // for the balance position, because the HEADER layout has no balance column. The Typ
            // operacji column is passed as the operation code.
            return new TransactionBase(
                transactionNumer,
                DateParse(operationDate),
                DateParse(pubDate),
                DecimalParse(transactionNewBalanceValue),
                DecimalParse(transactionValue),
                transactionBase,
                partnerDescription,
                transactionPartner,
                transactionDescription,
                transactionPartnerAccountNo
                );
        }
    }
}
