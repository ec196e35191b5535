/*
 * Imports PayNow CSV exports in either of two layouts: the operation report or the payments list.
 * Each Prepare overload reads the first line into _header and validates it.
 * GetNextTransactionImplementation then sends every data row through the parser for that layout,
 * skipping rows whose currency does not match AccountCurrency. The payments parser also skips rows
 * whose status is not "przyjęta". The amount is chosen from the -prowizje, -brutto or -netto
 * import parameter.
 */
using dorvaRel.Base.Helpers;
using ITransaction;
using System;
using System.Text;

namespace dorvaRel.Imports.CSV
{
    public class ImportCSVPayNow : ImportCSVPlatnosciInternetoweBase
    {

        const string HEADER_OPERATION_REPORT =
@"Numer wypłaty;Numer operacji;Numer operacji sprzedawcy;Typ operacji;Email kupującego;Kwota;Prowizja;Waluta";

        const string HEADER_PAYMENTS =
@"Numer płatności;Numer zamówienia;Opis transakcji;Data utworzenia;Data rozliczenia;Adres e-mail płacącego;Kwota płatności;Kwota prowizji;Waluta;Status płatności;Typ transakcji;Numer wypłaty";

        /// <summary>
        /// Holds the header line read in Prepare, and chooses the parser. Only an exact match with
        /// HEADER_OPERATION_REPORT selects the report parser; every other value goes to the
        /// payments parser.
        /// </summary>
        protected string _header = "";

        public ImportCSVPayNow():base()
        {
            Separator = ";";
            DecimalSeparator = ",";
            Encoding = Encoding.UTF8;
            // Both Prepare overloads must read the header before any row is requested, otherwise
            // the first data row would be read in its place.
            DateTimeFormat = "dd-MM-yyyy";
            NewestTransactionsOnTop = true;

            this.Info =
@"Parametry importu:
-Brutto - import operacji w kwocie brutto (bez potrąceń)
-Netto - import operacji w kwocie netto (po odjęciu prowizji)
-Prowizje - import prowizji
" + Environment.NewLine + this.Info;
        }

        public override string ImporterName => "PayNow";
        public override string TemplateDescription => @"Lista transakcji o statusie ""przyjęta""";



        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);
            //sprawdź nagłówki
            _header = _sr.ReadLine();

            ValidateHeaders(new string[] {  HEADER_OPERATION_REPORT, 
                                            HEADER_PAYMENTS}, _header);
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            //sprawdź nagłówki
            _header = _sr.ReadLine();

            ValidateHeaders(new string[] {  HEADER_OPERATION_REPORT,
                                            HEADER_PAYMENTS}, _header);
        }


        /// <summary>
        /// The comparison is exact and case-sensitive, with no trimming.
        /// </summary>
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            if (_header == HEADER_OPERATION_REPORT)
                return GetNextTransactionImplementationReport();
            else
                return GetNextTransactionImplementationPayments();            
        }

        /// <summary>
        /// The report layout has no date column, so both dates are set to the day of the import.
        /// </summary>
        private ITransaction.ITransaction GetNextTransactionImplementationReport()
        {
            string[] data = null;
            string cur = "";

            //pobierz linie aż do końca lub do właściwej waluty
            do
            {
                string dataStr = GetNextLine(false);
                if (dataStr == null)
                    return null;
                else
                {
                    data = GetLineDataFromCSV(dataStr, Separator[0], "\"");
                    // Currency is the last report column (index 7). It is upper-cased before the
                    // comparison, so AccountCurrency must be upper case for rows to match.
                    cur = data[7].ToUpper();
                }
            }
            while (this.AccountCurrency != cur);

            DateTime dtPosting = DateTime.Today;
            string numerWyplaty = data[0];
            string numerOperacji = data[1];
            string numerOperacjiSprzedawcy = data[2];
            string typOperacji = data[3];
            string emailKupujacego = data[4];

            // With Kwota 100,00 and Prowizja 2,50, -netto gives 97.50 and -prowizje gives -2.50.
            // -brutto, or no parameter at all, leaves 100.00.
            decimal amount = DecimalParse(data[5]);
            decimal fee = DecimalParse(data[6]);
                        
            //ustal wartość zależnie od parametru
            if (ImportParams.ToLower().Contains("-prowizje"))
                amount = -1 * fee;
            else if (ImportParams.ToLower().Contains("-brutto"))
                amount = 1 * amount;
            else if (ImportParams.ToLower().Contains("-netto"))
                amount -= fee;

            //dodatkowe dane
            string additionalInfo = "";            

            // Each part is prefixed with a newline and the result is trimmed, so an empty email
            // leaves no blank first line.
            if (!String.IsNullOrEmpty(emailKupujacego))
                additionalInfo += Environment.NewLine + emailKupujacego;

            if (!String.IsNullOrEmpty(numerOperacjiSprzedawcy))
                additionalInfo += Environment.NewLine + numerOperacjiSprzedawcy;

            additionalInfo = additionalInfo.Trim();


            // This parser passes 0.0M as the fifth argument, while the payments parser passes
            // OperationExchangePriceMultiplier.
            return new TransactionBase(numerOperacji,
                                       dtPosting,
                                       dtPosting,
                                       amount,
                                       0.0M,
                                       typOperacji,
                                       additionalInfo,
                                       "",
                                       numerOperacjiSprzedawcy,
                                       "");
        }

        /// <summary>
        /// Returns the next row that has both the matching currency and the status "przyjęta".
        /// Every other row is read and dropped, and the method returns null at end of data.
        /// </summary>
        private ITransaction.ITransaction GetNextTransactionImplementationPayments()
        {
            string[] data = null;
            string cur = "";
            string status = "";

            //pobierz linie aż do końca lub do właściwej waluty
            do
            {
                string dataStr = GetNextLine(false);
                if (dataStr == null)
                    return null;
                else
                {
                    data = GetLineDataFromCSV(dataStr, Separator[0], "\"");
                    cur = data[8].ToUpper();
                    // Status is lower-cased so that any case of "przyjęta" in the file matches the
                    // lower-case literal in the loop condition.
                    status = data[9].ToLower();
                }
            }
            while (this.AccountCurrency != cur || status != "przyjęta");

            string numerPlatnosci = data[0];
            
            string numerZamowienia = data[1];
            string opisTransakcji = data[2];
            // Creation and settlement dates are cut to their first ten characters, the length of
            // the dd-MM-yyyy format. A shorter field throws.
            DateTime operationDateInternet = DateParse(data[3].Substring(0, 10));
            DateTime operationDateIntegration = DateParse(data[4].Substring(0, 10));

            string emailKupujacego = data[5];

            //wartość transakcj
            decimal amount = DecimalParse(data[6]);

            //wartość prowizji
            decimal fee = DecimalParse(data[7]);
            
            // The value in the Typ transakcji column becomes the transaction type.
            string type = data[10];

            //ewentualnie wyliczenie wartości operacji
            if (ImportParams.ToLower().Contains("-prowizje"))
                amount = -1 * fee;
            else if (ImportParams.ToLower().Contains("-brutto"))
                amount = 1 * amount;
            else if (ImportParams.ToLower().Contains("-netto"))
                amount -= fee;


            //dodatkowe dane
            string additionalInfo = "";

            // Unlike in the report parser, the amount selection above has no else branch to reach:
            // with no parameter, Kwota płatności is kept.
            if (!String.IsNullOrEmpty(emailKupujacego))
                additionalInfo += Environment.NewLine + emailKupujacego;

            if (!String.IsNullOrEmpty(opisTransakcji))
                additionalInfo += Environment.NewLine + opisTransakcji;

            additionalInfo = additionalInfo.Trim();

            //informacje podstawowe
            return new TransactionBase(numerPlatnosci,
                                       operationDateInternet,
                                       operationDateIntegration,
                                       amount,
                                       OperationExchangePriceMultiplier,
                                       type,
                                       additionalInfo,
                                       "",
                                       opisTransakcji,
                                       "");

        }


    }
}
