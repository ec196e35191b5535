/*
 * Imports Przelewy24 transaction lists in a 12-column or an 8-column layout. Both store amounts in
 * grosze. Each Prepare overload reads the first line into _header and validates it against the two
 * headers. GetNextTransactionImplementation then parses every row with the matching layout and
 * divides the amount by 100. No row is skipped for currency or status, and there are no import
 * parameters.
 */
using dorvaRel.Base.Helpers;
using ITransaction;
using System;
using System.Text;

namespace dorvaRel.Imports.CSV
{
    public class ImportCSVPrzelewy24Wplaty2 : ImportCSVPlatnosciInternetoweBase
    {


        //wersja1 - 12 kolumn - kwoty w groszach - jako ofertant
        const string HEADER_COL_12 =
@"Sprzedawca,""ID transakcji"",Przyjęcie,Wpłata,Kwota,Waluta,Opis,""Metoda płatności"",Status,Zwroty,""ID sesji"",""Numer wypłaty""";

        //wersja2 - 8 kolumn - kwoty "opłaconych transakcji" jak wpłacający - kwoty w groszach
        const string HEADER_COL_08 =
@"""ID transakcji"",Wpłata,Kwota,Waluta,Opis,""Metoda płatności"",Status,Klient";


        /// <summary>
        /// Only an exact match with HEADER_COL_08 selects the 8-column parser; every other header
        /// value goes to the 12-column parser.
        /// </summary>
        protected string _header;

        public ImportCSVPrzelewy24Wplaty2():base()
        {
            Separator = ",";
            // A dot decimal separator is used, although the amounts are whole grosze that are
            // divided by 100 later.
            DecimalSeparator = ".";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = Encoding.UTF8;
            NewestTransactionsOnTop = true;
        }


        public override string ImporterName => "Przelewy24 - lista transakcji \\ wpłat";
        
        /// <summary>
        /// The header must be read here so that row parsing begins at the first data line.
        /// </summary>
        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);

            //sprawdź nagłówki
            _header = _sr.ReadLine();

            ValidateHeaders(new string[] { HEADER_COL_12, HEADER_COL_08 }, _header);            
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);

            //sprawdź nagłówki
            _header = _sr.ReadLine();

            ValidateHeaders(new string[] { HEADER_COL_12, HEADER_COL_08 }, _header);            
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            if (_header == HEADER_COL_08)
                return GetNextTransactionImplementation_COL_08();
            else
                return GetNextTransactionImplementation_COL_12();
        }


        /// <summary>
        /// A null or empty line ends the import. The Waluta and Status columns are read but do not
        /// filter rows.
        /// </summary>
        private ITransaction.ITransaction GetNextTransactionImplementation_COL_08()
        {
            string dataStr = GetNextLine(false);
            if (String.IsNullOrEmpty(dataStr))
                return null;

            string[] data = GetLineDataFromCSV(dataStr, Separator[0], "\"");

            string transactionId = data[0];
            // Wpłata is cut to its first ten characters, the length of the yyyy-MM-dd format, and
            // the same date is used for both dates.
            string operationDate = data[1].Substring(0, 10);
            string operationAmountStr = data[2];

            string waluta = data[3];

            string opis = data[4];

            string metodaPlatnosci = data[5];
                        
            //zawsze powinno być zapłacono
            string status = data[6];

            string addInfo = "";
                        
            string client = data[7];

            if (!String.IsNullOrEmpty(client))
                addInfo += client;

            if (!String.IsNullOrEmpty(opis))
                addInfo += Environment.NewLine + opis;

            // The transaction ID is repeated in the info text after the client and the
            // description.
            if (!String.IsNullOrEmpty(transactionId))
                addInfo += Environment.NewLine + transactionId;

            addInfo = addInfo.Trim();

            //mamy kwoty w groszach,trzeba dopasować
            return new ITransaction.TransactionBase(transactionId,
                                                    DateParse(operationDate),
                                                    DateParse(operationDate),
                                                    DecimalParse(operationAmountStr) / 100,
                                                    OperationExchangePriceMultiplier,
                                                    metodaPlatnosci,
                                                    addInfo,
                                                    client,
                                                    opis,
                                                    "");
            
        }

        /// <summary>
        /// Przyjęcie becomes the operation date and Wpłata the settlement date, both cut to ten
        /// characters. Sprzedawca, Zwroty, ID sesji and Numer wypłaty do not reach the transaction.
        /// </summary>
        private ITransaction.ITransaction GetNextTransactionImplementation_COL_12()
        {
            string dataStr = GetNextLine(false);
            if (String.IsNullOrEmpty(dataStr))
                return null;

            string[] data = GetLineDataFromCSV(dataStr, Separator[0], "\"");

            string sprzedawca = data[0];
            string transactionId = data[1];

            string operationDate = data[2].Substring(0, 10);
            string settlementDate = data[3].Substring(0, 10);
            string amountStr = data[4];

            string waluta = data[5];
            
            string opis = data[6];
            
            string metodaPlatnosci = data[7];
            
            string status = data[8];
            
            string zwroty = data[9];
                        
            string addInfo = "";
            string numerSesji = data[10];
            string numerWyplaty = data[11];

            // Here the info text holds only the description and the transaction ID. The
            // counterparty argument is left empty.
            if (!String.IsNullOrEmpty(opis))
                addInfo += Environment.NewLine + opis;

            if (!String.IsNullOrEmpty(transactionId))
                addInfo += Environment.NewLine + transactionId;

            addInfo = addInfo.Trim();

            return new ITransaction.TransactionBase(transactionId,
                                                    DateParse(operationDate),
                                                    DateParse(settlementDate),
                                                    DecimalParse(amountStr) / 100, //kwoty w groszach, trzeba przeliczyć
                                                    OperationExchangePriceMultiplier,
                                                    metodaPlatnosci,
                                                    addInfo,
                                                    "",
                                                    opis,
                                                    "");
        }
        
        

    }
}
