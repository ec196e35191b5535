/*
 * Imports PayU Biz Marketplace CSV exports in a 9-column or a 15-column layout. The header is not
 * read directly. Prepare peeks at the first line, and the overridden VerifyIfHeader recognises
 * either header and stores it in _header. Each row parser then skips rows whose Status is not
 * COMPLETED and chooses the amount from the -prowizje, -brutto or -netto parameter. The 9-column
 * parser also rejects rows whose field count differs from the header's.
 */
using dorvaRel.Base.Helpers;
using ITransaction;
using System;
using System.Text;

namespace dorvaRel.Imports.CSV
{
    public class ImportCSVPayUBizMarketplace : ImportCSVPlatnosciInternetoweBase
    {
        //nagłówek z importu Marketplace, domyślnie przecinkowy
        //Czas,"Kwota","Prowizja","Typ operacji","Nazwa operacji","Status","Kupujący","ID płatności","ID Zamówień"
        const string HEADER_09 = @"Czas,""Kwota"",""Prowizja"",Typ operacji,""Nazwa operacji"",Status,""Kupujący"",ID płatności,ID Zamówień";

        //Description,Type,Operation Request Date,Operation Request Time,Operation Ending Date,Operation Ending Time,Status,Amount,Fee Amount,Currency Code,Order ID,Ext Order ID,Buyer name,Buyer Ext Customer ID,Buyer Email
        const string HEADER_15 = @"Description,Type,Operation Request Date,Operation Request Time,Operation Ending Date,Operation Ending Time,Status,Amount,Fee Amount,Currency Code,Order ID,Ext Order ID,Buyer name,Buyer Ext Customer ID,Buyer Email";

        /// <summary>
        /// Starts empty rather than null, so the Contains check in GetNextTransactionImplementation
        /// does not throw if no header was recognised. In that case every row goes to the 15-column
        /// parser.
        /// </summary>
        protected string _header = "";

        public ImportCSVPayUBizMarketplace():base()
        {
            // The separator and the decimal separator are both commas. A comma-decimal amount
            // splits correctly only when it is quoted, and GetLineDataFromCSV is given the double
            // quote as its quote character.
            Separator = ",";
            DecimalSeparator = ",";
            Encoding = Encoding.UTF8;
            DateTimeFormat = "yyyy-MM-dd";
            // Unlike the other PayU-style importers here, rows are not treated as newest first.
            NewestTransactionsOnTop = false;

            this.Info = 
@"Parametry importu:
-Brutto - import operacji w kwocie brutto (bez potrąceń)
-Netto - import operacji w kwocie netto (po odjęciu prowizji)
-Prowizje - import prowizji
" + Environment.NewLine + this.Info;
        }

        public override string ImporterName => "PayU Biz - Marketplace";
        public override string TemplateDescription => @"Płatności status COMPLETED";

        
        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);
            // Peeking runs VerifyIfHeader on the first line, so _header is set before the first row is dispatched.
            PeekNextLine(false);
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            PeekNextLine(false);
        }


        /// <summary>
        /// The match uses Contains, so a header line with extra leading or trailing text is still
        /// accepted. _header keeps the whole trimmed line, which must contain the constant
        /// for the 9-column parser to be chosen.
        /// </summary>
        protected override bool VerifyIfHeader(string line)
        {
            bool result = false;

            // A null line is treated as empty, and surrounding whitespace is removed before
            // matching.
            line = (line ?? "").Trim();

            if (!String.IsNullOrEmpty(line))
            {
                // HEADER_09 is tested first. Whichever header matches, the whole trimmed line is
                // stored, not the constant.
                if (line.Contains(HEADER_09))
                    result = true;
                else if (line.Contains(HEADER_15))
                    result = true;

                if (result)
                    _header = line;
            }

            return result;
        }


        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            // Any header that does not contain HEADER_09 is parsed as the 15-column layout.
            if (_header.Contains(HEADER_09))
                return GetNextTransactionImplementation_HEADER_09();
            else //HEADER_15
                return GetNextTransactionImplementation_HEADER_15();
        }

        //Czas,"Kwota","Prowizja","Typ operacji","Nazwa operacji","Status","Kupujący","ID płatności","ID Zamówień"
        private ITransaction.ITransaction GetNextTransactionImplementation_HEADER_09()
        {
            string[] data = null;
            string dataStr = "";
            string status = "";

            //pobierz linie aż do końca lub do operacji o statusie COMPLETED
            do
            {
                // A null or empty line ends the import. Rows of any currency are accepted, because
                // the currency is not checked.
                dataStr = GetNextLine(true);
                if (String.IsNullOrEmpty(dataStr))
                    return null;
                else
                {
                    data = GetLineDataFromCSV(dataStr, Separator[0], "\"");
                    // The match is case-insensitive; "completed" in the file also passes.
                    status = data[5].ToUpper();
                }
            }
            while (status != "COMPLETED");


            // If quoting splits a row into more or fewer fields than the header has, the method
            // throws an Exception with the field count and the raw line instead of reading wrong
            // columns.
            if (data.Length == GetHeaderLength(HEADER_09))
            {
                //Czas
                //"Kwota"	
                //"Prowizja"	
                //Typ operacji
                //"Nazwa operacji"	
                //Status	
                //"Kupujący"	
                //ID płatności	
                //ID Zamówień

                string externalTransactionID = data[7];
                
                // Only the date part of Czas is parsed. The same value is passed for both date
                // arguments.
                DateTime internetDate = DateParse(data[0].Substring(0, 10));                                
                string additionalInfo = data[3];                
                decimal exchangeRate = 0.0M;
                string type = data[4];
                string recepient = data[6];
                // An empty Prowizja becomes "0,00", so DecimalParse always gets a number in the
                // comma-decimal form set in the constructor.
                string fee = String.IsNullOrEmpty(data[2]) ? "0,00" : data[2];
                string extOrderId = data[8];


                string finAddInfo = "";
                if (!String.IsNullOrEmpty(recepient))
                    finAddInfo += recepient;

                if (!String.IsNullOrEmpty(extOrderId))
                    finAddInfo += Environment.NewLine + extOrderId;

                finAddInfo = finAddInfo.Trim();


                // The fee is added, not subtracted, and -prowizje keeps the fee's sign as it is.
                // With Kwota 100,00 and Prowizja -1,50, -netto gives 98.50 and -prowizje gives
                // -1.50.
                decimal amount = 0.00M;
                if (ImportParams.ToLower().Contains("-prowizje"))            
                    amount = DecimalParse(fee);
                else if (ImportParams.ToLower().Contains("-brutto"))
                    amount = DecimalParse(data[1]);
                else if (ImportParams.ToLower().Contains("-netto"))
                    amount = DecimalParse(data[1]) + DecimalParse(fee);
                else
                    amount = DecimalParse(data[1]);                    


                // The payment ID (index 7) becomes the transaction id and ID Zamówień (index 8)
                // becomes the reference. The exchange-rate argument is zero.
                return new ITransaction.TransactionBase(externalTransactionID,
                                                        internetDate, 
                                                        internetDate, 
                                                        amount,
                                                        exchangeRate,
                                                        type,
                                                        finAddInfo,
                                                        recepient,
                                                        extOrderId,
                                                        "");
            }
            else
                throw new Exception($"Błędny format linii danych - długość linii: {data.Length}.\r\nDane:\r\n{dataStr}");
        }

        //Description,Type,Operation Request Date,Operation Request Time,Operation Ending Date,Operation Ending Time,Status,Amount,Fee Amount,Currency Code,Order ID,Ext Order ID,Buyer name,Buyer Ext Customer ID,Buyer Email
        private ITransaction.ITransaction GetNextTransactionImplementation_HEADER_15()
        {
            // Reads the English-header layout. Status is at index 6, and there is no field-count
            // check before indexing.
            string[] data = null;
            string dataStr = "";
            string status = "";

            //pobierz linie aż do końca lub do operacji o statusie COMPLETED
            do
            {
                dataStr = GetNextLine(true);
                if (String.IsNullOrEmpty(dataStr))
                    return null;
                else
                {
                    data = GetLineDataFromCSV(dataStr, Separator[0], "\"");
                    status = data[6].ToUpper();
                }
            }
            while (status != "COMPLETED");


            string description = data[0];
            string type = data[1];
            // The request date (index 2) and the ending date (index 4) become the two dates; the
            // time columns are not used.
            DateTime internetDate = DateParse(data[2].Substring(0, 10));
            DateTime integrationDate = DateParse(data[4].Substring(0, 10));            
            decimal exchangeRate = 0.0M;            
            string amountStr = data[7];
            // An empty Fee Amount defaults to "0,00", as in the 9-column parser.
            string fee = String.IsNullOrEmpty(data[8]) ? "0,00" : data[8];

            // Order ID becomes the transaction id, and Ext Order ID goes into the info text with
            // an "extOrderId:" label.
            string externalTransactionID = data[10];
            string extOrderId = data[11];
            string recepient = data[12];            
            string externalCustomerId = data[13];
            string recepientEmail = data[14];
            
            string additionalInfo = "";
            if (!String.IsNullOrEmpty(recepient))
                additionalInfo += recepient;

            if (!String.IsNullOrEmpty(description))
                additionalInfo += Environment.NewLine + description;

            if (!String.IsNullOrEmpty(extOrderId))
                additionalInfo += Environment.NewLine + "extOrderId:" + extOrderId;

            additionalInfo = additionalInfo.Trim();

                        
            // Same parameter order and arithmetic as the 9-column parser: -netto adds the fee to
            // the amount, and -prowizje returns the fee unchanged.
            decimal amount = 0.00M;
            if (ImportParams.ToLower().Contains("-prowizje"))
                amount = DecimalParse(fee);
            else if (ImportParams.ToLower().Contains("-brutto"))
                amount = DecimalParse(amountStr);
            else if (ImportParams.ToLower().Contains("-netto"))
                amount = DecimalParse(amountStr) + DecimalParse(fee);
            else
                amount = DecimalParse(amountStr);


            // Description is passed as the reference argument, and the buyer name as the
            // counterparty argument.
            return new ITransaction.TransactionBase(externalTransactionID,
                                                    internetDate,
                                                    integrationDate,
                                                    amount,
                                                    exchangeRate,
                                                    type,
                                                    additionalInfo,
                                                    recepient,
                                                    description,
                                                    "");
        }

    }
}
