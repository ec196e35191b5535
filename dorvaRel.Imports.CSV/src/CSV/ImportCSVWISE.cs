/*
 * Imports Wise (TransferWise) statement CSVs with 15, 19 or 21 columns. Each Prepare overload
 * reads the first line into _header and validates it against the three headers.
 * GetNextTransactionImplementation then chooses the parser by exact header match. Each parser
 * reads one row, chooses the amount from the -prowizje, -brutto or -netto parameter, and builds
 * the info text from the payee, account, description and reference. Rows of every currency are
 * returned, because none of the parsers checks currency.
 */
using dorvaRel.Base.Helpers;
using ITransaction;
using System;
using System.Text;

namespace dorvaRel.Imports.CSV
{
    public class ImportCSVWise : ImportCSVPlatnosciInternetoweBase
    {
        /// <summary>
        /// The 15- and 19-column headers have the same column positions up to Merchant (index 13),
        /// so both parsers read those fields at the same indices.
        /// </summary>
        const string HEADER_15_COLS = @"TransferWise ID,Date,Amount,Currency,Description,Payment Reference,Running Balance,Exchange From,Exchange To,Exchange Rate,Payer Name,Payee Name,Payee Account Number,Merchant,Total fees";
        const string HEADER_19_COLS = @"""TransferWise ID"",Date,Amount,Currency,Description,""Payment Reference"",""Running Balance"",""Exchange From"",""Exchange To"",""Exchange Rate"",""Payer Name"",""Payee Name"",""Payee Account Number"",Merchant,""Card Last Four Digits"",""Card Holder Full Name"",Attachment,Note,""Total fees""";
        /// <summary>
        /// The 21-column layout adds "Date Time" at index 2, so every column after Date is one
        /// place later than in the 19-column layout.
        /// </summary>
        const string HEADER_21_COLS = @"""TransferWise ID"",Date,""Date Time"",Amount,Currency,Description,""Payment Reference"",""Running Balance"",""Exchange From"",""Exchange To"",""Exchange Rate"",""Payer Name"",""Payee Name"",""Payee Account Number"",Merchant,""Card Last Four Digits"",""Card Holder Full Name"",Attachment,Note,""Total fees"",""Exchange To Amount""";
                                          

        /// <summary>
        /// Holds the header line read in Prepare. Parser choice in GetNextTransactionImplementation
        /// depends on exact string equality with it.
        /// </summary>
        string _header;

        public ImportCSVWise():base()
        {
            Separator = ",";
            DecimalSeparator = ".";
            Encoding = Encoding.UTF8;
            // Date fields are passed to DateParse whole, so in this layout they must match
            // dd-MM-yyyy with no time part.
            DateTimeFormat = "dd-MM-yyyy";
            NewestTransactionsOnTop = true;

            this.Info =
@"Parametry importu:
-Brutto - import operacji w kwocie brutto (bez potrąceń)
-Netto - import operacji w kwocie netto (po odjęciu prowizji)
-Prowizje - import prowizji
" + Environment.NewLine + this.Info;
        }


        

        public override string ImporterName => "Wise";

        /// <summary>
        /// The header is read right after base.Prepare, so row parsing begins at the first data
        /// line.
        /// </summary>
        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);

            //sprawdź nagłówki
            _header = _sr.ReadLine();


            ValidateHeaders(new string[] {
                                            HEADER_15_COLS,
                                            HEADER_19_COLS,
                                            HEADER_21_COLS
                                         }, _header);
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);

            //sprawdź nagłówki
            _header = _sr.ReadLine();


            ValidateHeaders(new string[] {
                                            HEADER_15_COLS,
                                            HEADER_19_COLS,
                                            HEADER_21_COLS
                                         }, _header);
        }


        

        /// <summary>
        /// Any header other than the 15- or 19-column one goes to the 21-column parser.
        /// </summary>
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            if (_header == HEADER_15_COLS)
                return GetNextTransactionImplementation_HEADER_15_COLS();
            else if (_header == HEADER_19_COLS)
                return GetNextTransactionImplementation_HEADER_19_COLS();
            else //HEADER_21_COLS
                return GetNextTransactionImplementation_HEADER_21_COLS();
        }


        /// <summary>
        /// A null or empty line ends the import. The fee is taken from Total fees at index 14.
        /// </summary>
        private ITransaction.ITransaction GetNextTransactionImplementation_HEADER_15_COLS()
        {
            string dataStr = GetNextLine(false);
            if (String.IsNullOrEmpty(dataStr))
                return null;

            string[] data = GetLineDataFromCSV(dataStr, Separator[0], "\"");

            string transferWiseID = data[0].Trim();
            // Unlike the other importers here, the date is not cut to ten characters before
            // parsing.
            DateTime dtOperationDate = DateParse(data[1]);
            string operationAmountStr = data[2];

            string currency = data[3];

            string description = data[4].Trim();
            string paymentReference = data[5].Trim();

            decimal balance = DecimalParse(data[6]);
                        
            string PayerName = data[10].Trim();
            string PayeeName = data[11].Trim();
            string PayeeAccountNumber = data[12].Trim();
            string MerchantName = data[13].Trim();
            string fee = data[14];           


            //wyliczenie kwoty
            decimal feeMoney = 0.0M;
            // feeMoney holds whichever amount the parameters select, tested in the order
            // -prowizje, -brutto, -netto. With Amount "-50.00" and Total fees "1.20", -netto gives
            // -51.20, -prowizje gives 1.20, and -brutto or no parameter gives -50.00.
            if (ImportParams.ToLower().Contains("-prowizje"))
                feeMoney = DecimalParse(fee);
            else if (ImportParams.ToLower().Contains("-brutto"))
                feeMoney = DecimalParse(operationAmountStr);
            else if (ImportParams.ToLower().Contains("-netto"))
                feeMoney = DecimalParse(operationAmountStr) - DecimalParse(fee);
            else
                feeMoney = DecimalParse(operationAmountStr);


            // The info parts are joined with newlines in the order payee, account number,
            // description, reference, and each is added only when non-empty.
            string additionalInfo = "";            
            if (!String.IsNullOrEmpty(PayeeName))
                additionalInfo += PayeeName;

            if (!String.IsNullOrEmpty(PayeeAccountNumber))
                additionalInfo += Environment.NewLine + PayeeAccountNumber;

            if (!String.IsNullOrEmpty(description))
                additionalInfo += Environment.NewLine + description;

            if (!String.IsNullOrEmpty(paymentReference))
                additionalInfo += Environment.NewLine + paymentReference;

            additionalInfo = additionalInfo.Trim();

            // Running Balance is passed as the fifth argument. The type argument is empty, and the
            // payee account number goes in the last argument.
            return new ITransaction.TransactionBase(                                                    
                                                    transferWiseID,           
                                                    dtOperationDate,
                                                    dtOperationDate,
                                                    feeMoney,
                                                    balance,
                                                    "",
                                                    additionalInfo,
                                                    PayeeName,
                                                    paymentReference,
                                                    PayeeAccountNumber);
        }


        /// <summary>
        /// The same as the 15-column parser except that Total fees is at index 18.
        /// </summary>
        private ITransaction.ITransaction GetNextTransactionImplementation_HEADER_19_COLS()
        {
            string dataStr = GetNextLine(false);
            if (String.IsNullOrEmpty(dataStr))
                return null;

            string[] data = GetLineDataFromCSV(dataStr, Separator[0], "\"");

            string transferWiseID = data[0].Trim();
            DateTime dtOperationDate = DateParse(data[1]);
            string operationAmountStr = data[2];

            string currency = data[3];

            string description = data[4].Trim();
            string paymentReference = data[5].Trim();

            decimal balance = DecimalParse(data[6]);
            
            string PayerName = data[10].Trim();
            string PayeeName = data[11].Trim();
            string PayeeAccountNumber = data[12].Trim();
            string MerchantName = data[13].Trim();
            // Note is read but does not appear in the info text or the transaction.
            string Note = data[17].Trim();
            string fee = data[18];


            //wyliczenie kwoty
            decimal feeMoney = 0.0M;
            if (ImportParams.ToLower().Contains("-prowizje"))
                feeMoney = DecimalParse(fee);
            else if (ImportParams.ToLower().Contains("-brutto"))
                feeMoney = DecimalParse(operationAmountStr);
            else if (ImportParams.ToLower().Contains("-netto"))
                feeMoney = DecimalParse(operationAmountStr) - DecimalParse(fee);
            else
                feeMoney = DecimalParse(operationAmountStr);


            string additionalInfo = "";            
            if (!String.IsNullOrEmpty(PayeeName))
                additionalInfo += PayeeName;

            if (!String.IsNullOrEmpty(PayeeAccountNumber))
                additionalInfo += Environment.NewLine + PayeeAccountNumber;

            if (!String.IsNullOrEmpty(description))
                additionalInfo += Environment.NewLine + description;

            if (!String.IsNullOrEmpty(paymentReference))
                additionalInfo += Environment.NewLine + paymentReference;

            additionalInfo = additionalInfo.Trim();

            return new ITransaction.TransactionBase(
                                                    transferWiseID,
                                                    dtOperationDate,
                                                    dtOperationDate,
                                                    feeMoney,
                                                    balance,
                                                    "",
                                                    additionalInfo,                                                    
                                                    PayeeName,
                                                    paymentReference,
                                                    PayeeAccountNumber);
        }
        
        /// <summary>
        /// The amount is at index 3 and the fee at index 19 because of the extra "Date Time"
        /// column. The date still comes from the plain Date column at index 1.
        /// </summary>
        private ITransaction.ITransaction GetNextTransactionImplementation_HEADER_21_COLS()
        {
            string dataStr = GetNextLine(false);
            if (String.IsNullOrEmpty(dataStr))
                return null;

            string[] data = GetLineDataFromCSV(dataStr, Separator[0], "\"");

            string transferWiseID = data[0].Trim();
            DateTime dtOperationDate = DateParse(data[1]);

            // Currency is read at index 4 but is not used to filter rows.
            string operationAmountStr = data[3];

            string currency = data[4];

            string description = data[5].Trim();
            string paymentReference = data[6].Trim();

            decimal balance = DecimalParse(data[7]);
            
            string PayerName = data[11].Trim();
            string PayeeName = data[12].Trim();
            string PayeeAccountNumber = data[13].Trim();
            string MerchantName = data[14].Trim();
            string Note = data[18].Trim();
            // Exchange To Amount at index 20 is not read, so the fee is the last column used.
            string fee = data[19];
                                
            //wyliczenie kwoty
            decimal feeMoney = 0.0M;
            if (ImportParams.ToLower().Contains("-prowizje"))
                feeMoney = DecimalParse(fee);
            else if (ImportParams.ToLower().Contains("-brutto"))
                feeMoney = DecimalParse(operationAmountStr);
            else if (ImportParams.ToLower().Contains("-netto"))
                feeMoney = DecimalParse(operationAmountStr) - DecimalParse(fee);
            else
                feeMoney = DecimalParse(operationAmountStr);


            string additionalInfo = "";            
            if (!String.IsNullOrEmpty(PayeeName))
                additionalInfo += PayeeName;

            if (!String.IsNullOrEmpty(PayeeAccountNumber))
                additionalInfo += Environment.NewLine + PayeeAccountNumber;

            if (!String.IsNullOrEmpty(description))
                additionalInfo += Environment.NewLine + description;

            if (!String.IsNullOrEmpty(paymentReference))
                additionalInfo += Environment.NewLine + paymentReference;

            additionalInfo = additionalInfo.Trim();

            return new ITransaction.TransactionBase(
                                                    transferWiseID,
                                                    dtOperationDate,
                                                    dtOperationDate,
                                                    feeMoney,
                                                    balance,
                                                    "",
                                                    additionalInfo,
                                                    PayeeName,
                                                    paymentReference,
                                                    PayeeAccountNumber);
        }





    }
}
