/*
 * Imports InPost Pay CSV exports in two layouts, both comma-separated with "." decimals.
 * PrepareCheck stores the first line in _header and passes it to ValidateHeaders with both
 * expected headers. GetNextTransactionImplementation then routes every call to the reader for the
 * matching layout. The HEADER reader keeps CAPTURED rows and returns either the funding amount or
 * the negated commission. The HEADER2 reader keeps SETTLED rows and returns the amount as given.
 * Both readers skip rows in other currencies and return null at the end of input.
 */
using System;
using ITransaction;
using System.Text;

namespace dorvaRel.Imports.CSV
{
    /// <summary>
    /// Importer historii operacji InPost Pay - CSV
    /// </summary>
    public class ImportCSVInPostPay : ImportCSVPlatnosciInternetoweBase
    {
        /// <summary>
        /// Payment layout with funding, commission and settlement-impact columns, each with its own
        /// currency column.
        /// </summary>
        private const string HEADER = @"PaymentId,FundingAmount,FundingAmountCurrency,Date,Status,IsSettled,Commission,CommissionCurrency,PaymentMethod,Description,SettlementId,SettlementImpactAmount,SettlementImpactCurrency";
        /// <summary>
        /// Financial-transaction layout with a single amount and currency.
        /// </summary>
        private const string HEADER2 = @"FinancialTransactionDate,MerchantId,EventType,Amount,Currency,OperationId,PaymentId,SettlementId,DbaName,Description,Status,TransferReference,BookingIds";

        protected string _header;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public ImportCSVInPostPay()
            : base()
        {
            Separator = ",";
            DecimalSeparator = ".";
            Encoding = Encoding.UTF8;
            DateTimeFormat = "yyyy-MM-dd";

            NewestTransactionsOnTop = true;

            Info = "Parametry importu:\r\n" +
                "-Prowizje - import prowizji\r\n" +
                Environment.NewLine + Info;
        }

        /// <summary>
        /// Nazwa importu
        /// </summary>
        public override string ImporterName
        {
            get
            {
                return "InPost Pay";
            }
        }

        /// <summary>
        /// Opis
        /// </summary>
        public override string TemplateDescription
        {
            get
            {
                return "Transakcje w walucie rachunku, status CAPTURED lub SETTLED";
            }
        }

        /// <summary>
        /// Przygotowuje do przetwarzania strumienia przez metodę GetNextTransaction()
        /// </summary>
        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);
            PrepareCheck();
        }

        /// <summary>
        /// Przygotowuje do przetwarzania strumienia przez metodę GetNextTransaction()
        /// </summary>
        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            PrepareCheck();
        }

        /// <summary>
        /// The header is read with _sr.ReadLine, so it is consumed before any row is read through
        /// GetNextLine.
        /// </summary>
        private void PrepareCheck()
        {
            // sprawdzenie czy nagłówek CSV jest odpowiedni
            _header = _sr.ReadLine();

            ValidateHeaders(new string[] { HEADER, HEADER2 }, _header);
        }

        /// <summary>
        /// Zwraca kolejną transakcję z pliku CSV
        /// </summary>
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            // The dispatch is on the exact header text; a first line matching neither constant
            // throws on every call.
            if (_header == HEADER)
            {
                return GetNextTransactionImplementation_HEADER();
            }
            if (_header == HEADER2)
            {
                return GetNextTransactionImplementation_HEADER2();
            }
            throw new Exception("Nieznany nagłówek pliku CSV");
        }

        /// <summary>
        /// Zwraca kolejną transakcję z pliku CSV
        /// </summary>
        private ITransaction.ITransaction GetNextTransactionImplementation_HEADER()
        {
            string[] record = null;
            
            string status = "";
            string currencyFunding = "";
            string currencyCommission = "";
            string currencyImpact = "";

            // pomiń transakcje o innej walucie niż waluta rachunku
            // pomiń transakcje niezaksięgowane
            while (status != "CAPTURED" || (AccountCurrency != currencyFunding && AccountCurrency != currencyCommission))
            {
                // Rows are skipped until column 4 reads CAPTURED and AccountCurrency equals the
                // funding currency in column 2 or the commission currency in column 7.
                var line = GetNextLine();

                if (line == null) return null;

                record = GetLineDataFromCSV(line, Separator[0]);

                status = record[4].ToUpper();
                currencyFunding = record[2].ToUpper();
                currencyCommission = record[7].ToUpper();
                // The impact currency in column 12 is not part of the skip test, but it decides
                // whether a commission is imported.
                currencyImpact = record[12].ToUpper();
            }

            var paymentid = record[0];
            // Column 8, PaymentMethod in HEADER, is passed as the sixth argument.
            var dataKupujacego = record[8];

            var dataSplaty = DateParse(record[3].Substring(0, 10));
            var wartoscTransakcji = 0.0M;
            if (!String.IsNullOrEmpty(record[1])) wartoscTransakcji = DecimalParse(record[1]);
            var wartoscProwizji = 0.0M;
            // The commission is stored negated, so 0.75 becomes -0.75.
            if (!String.IsNullOrEmpty(record[6])) wartoscProwizji = -1 * DecimalParse(record[6]);
            var wartoscRozliczenia = 0.0M;
            if (!String.IsNullOrEmpty(record[11])) wartoscRozliczenia = DecimalParse(record[11]);

            decimal wartoscOperacji = 0.0M;

            // Example: funding 50.00 PLN, commission 0.75 PLN and impact currency PLN with a PLN
            // account give 50.00 normally and -0.75 with -Prowizje. A row kept only because its
            // commission currency matches, while the funding currency is EUR, gives 0 in normal
            // mode.
            if (ImportParams.ToLower().Contains("-prowizje"))
            {
                if (currencyImpact == AccountCurrency)
                    wartoscOperacji = wartoscProwizji;
            }
            else
            {
                if( currencyFunding == AccountCurrency )
                    wartoscOperacji = wartoscTransakcji;
            }

            var opis = record[9];

            var desc = "";

            if (!String.IsNullOrEmpty(opis))
                desc += Environment.NewLine + opis;

            // The summary line records "funding+currency|commission+currency|impact+currency".
            desc = desc + System.Environment.NewLine +
                (wartoscTransakcji + currencyFunding).Trim() + "|" +
                (wartoscProwizji + currencyCommission).Trim() + "|" +
                (wartoscRozliczenia + currencyImpact).Trim();

            if (!String.IsNullOrEmpty(paymentid))
                desc += Environment.NewLine + "PID:" + paymentid;

            desc = desc.Trim();

            // The payment id is passed both as the first and the ninth argument; column 3 supplies
            // both dates.
            return new TransactionBase(
                paymentid,
                dataSplaty,
                dataSplaty,
                wartoscOperacji,
                0.0M,
                dataKupujacego,
                desc,
                "",
                paymentid,
                "");
        }

        /// <summary>
        /// Zwraca kolejną transakcję z pliku CSV
        /// </summary>
        private ITransaction.ITransaction GetNextTransactionImplementation_HEADER2()
        {
            string[] record = null;

            string status = "";
            string currencyFunding = "";

            // pomiń transakcje o innej walucie niż waluta rachunku
            // pomiń transakcje niezaksięgowane
            while (status != "SETTLED" || AccountCurrency != currencyFunding)
            {
                // Rows are skipped until column 10 reads SETTLED and the currency in column 4
                // equals AccountCurrency; running out of input returns null.
                var line = GetNextLine();

                if (line == null) return null;

                record = GetLineDataFromCSV(line, Separator[0]);

                status = record[10].ToUpper();
                currencyFunding = record[4].ToUpper();
            }

            // Column 2, EventType in HEADER2, is passed as the sixth argument.
            var sklep = record[2];
            var dowaluta = DateParse(record[0].Substring(0, 10));
            var wartoscOperacji = 0.0M;
            // The amount keeps its sign from the file. ImportParams is not read on this path, so
            // -Prowizje has no effect for HEADER2 files.
            if (!String.IsNullOrEmpty(record[3])) wartoscOperacji = DecimalParse(record[3]);

            var opid = record[5];
            var paymentid = record[6];
            var settlementid = record[7];
            // Column 9 becomes the first description line and is also passed as the ninth
            // argument.
            var com = record[9];

            string desc = "";

            if (!String.IsNullOrEmpty(com))
                desc += System.Environment.NewLine + com;

            // The operation, payment and settlement ids follow on labelled lines, "OID:", "PID:"
            // and "SID:", each only when present.
            if (!String.IsNullOrEmpty(opid))
                desc += System.Environment.NewLine + "OID:" + opid;

            if (!String.IsNullOrEmpty(paymentid))
                desc += System.Environment.NewLine + "PID:" + paymentid;
            
            if (!String.IsNullOrEmpty(settlementid))
                desc += System.Environment.NewLine + "SID:" + settlementid;

            desc = desc.Trim();

            return new TransactionBase(
                "",
                dowaluta,
                dowaluta,
                wartoscOperacji,
                0.0M,
                sklep,
                desc,
                "",
                com,
                "");
        }
    }
}
