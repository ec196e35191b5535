/*
 * Maps semicolon-separated rows, read after one header line, to TransactionBase objects by fixed
 * field positions. Dates come from fields 2 and 3, the amount from field 7, and text from fields 4
 * to 6 and 9. The account number is always empty and the second amount is always the constant
 * "0,00".
 */
using System;
using System.Text;
using ITransaction;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Import rozszerzonego pliku CSV z separatorem średnik z banku Santander Bank
    /// </summary>
    public class ImportCSVSantanderIBiznesSrednik : ImportCSVBankBase
    {
        /// <summary>
        /// Inicjalizacja importera
        /// </summary>
        public ImportCSVSantanderIBiznesSrednik()
        {
            // The file is decoded with the windows-1250 code page, and dates are read as
            // year-month-day.
            Separator = ";";
            Encoding = System.Text.Encoding.GetEncoding("windows-1250");
            DateTimeFormat = "yyyy-MM-dd";
            NewestTransactionsOnTop = false;
        }

        /// <summary>
        /// Nazwa importer
        /// </summary>
        public override string ImporterName
        {
            get { return "Erste Bank - iBiznes - średnik"; }
        }

        /// <summary>
        /// Przygotowanie do importu
        /// </summary>
        /// <param name="content">Zawartość pliku</param>
        /// <param name="enc">Kodowanie pliku</param>
        public override void Prepare(string content, Encoding enc)
        {
            // The header line is dropped in both overloads, so parsing starts on the second line.
            base.Prepare(content, enc);

            // nagłówki
            _sr.ReadLine();
        }

        /// <summary>
        /// Przygotowanie importu z pliku
        /// </summary>
        /// <param name="fileName">Nazwa pliku0</param>
        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);

            // nagłówki
            _sr.ReadLine();
        }

        /// <summary>
        /// Pobieranie kolejnej transakcji
        /// </summary>
        /// <returns>Transakcja</returns>
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string line = GetNextLine();
            if (string.IsNullOrEmpty(line))
                return null;
            // Fields up to index 9 are read, so a row needs at least ten fields.
            var lineData = GetLineDataFromCSV(line, Separator[0], "\"");
            string accountNumber = "";
            string dateIndex = lineData[2];
            string setleDate = lineData[3];
            string inflow = lineData[9];
            string contorantName = lineData[4];
            string partner = lineData[5];
            string contoranAccount = lineData[6];
            // Field 7, held in title2, is parsed as the transaction amount in the constructor
            // call.
            string title2 = lineData[7];

            // The second amount is always "0,00", so every row gets the same value in that
            // position.
            string amount2 = "0,00";
            string partnerTest = lineData[8];

            // The title holds the name, partner and account on separate lines. Trim removes the
            // leading newline when the name is empty, so a partner "X" alone gives "X".
            string title = "";
            if (!string.IsNullOrEmpty(contorantName))
            {
                title += contorantName;
            }
            if (!string.IsNullOrEmpty(partner))
                title = title + Environment.NewLine + partner;
            if (!string.IsNullOrEmpty(contoranAccount))
                title = title + Environment.NewLine + contoranAccount;

            title = title.Trim();

            // setleDate from field 3 is passed before dateIndex from field 2, and field 9 goes
            // through as text.
            return new TransactionBase(accountNumber,
                DateParse(setleDate), DateParse(dateIndex), DecimalParse(title2),
                DecimalParse(amount2), inflow, title, contorantName, contoranAccount, partner);
        }

    }
}
