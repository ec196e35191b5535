/*
 * Reads a courier's cash-on-delivery CSV export with semicolon separators and dot decimals, in two
 * header layouts that differ only by an extra column at index 10. PrepareValidate runs after
 * either base Prepare; it reads the header from the reader, keeps it in _header and validates it
 * against both layouts. GetNextTransactionImplementation sends HEADER_COD_PL files to one parser
 * and everything else to the other. Both parsers read the same columns up to index 9, take the
 * transaction date from the last column, and stop only when the reader returns null.
 */
using ITransaction;
using System;

namespace dorvaRel.Imports.CSV
{
    public class ImportPaxyCSV : ImportCSVPobraniaKurierskieBase
    {
        /// <summary>
        /// The quotes around header names are part of the constant, because the header line is
        /// compared as raw text rather than split.
        /// </summary>
        private const string HEADER = "\"Report number\";\"Internal number\";\"Tracking number\";\"Receiver name\";Street;Address;\"Zip code\";City;Info;COD;Info;DocWZ;Delivered";

        /// <summary>
        /// The extra column at index 10 moves Info, DocWZ and Delivered one place right, so the
        /// delivery date is column 13 here and 12 in HEADER.
        /// </summary>
        private const string HEADER_COD_PL = "\"Report number\";\"Internal number\";\"Tracking number\";\"Receiver name\";Street;Address;\"Zip code\";City;Info;COD;\"COD PLN\";Info;DocWZ;Delivered";

        
        private string _header;

        public ImportPaxyCSV()
        {
            Separator = ";";
            DateTimeFormat = "yyyy-MM-dd";
            // Amounts use a dot as the decimal separator, unlike the comma set by the other
            // courier importers.
            DecimalSeparator = ".";
            NewestTransactionsOnTop = false;
            Encoding = System.Text.Encoding.UTF8;
        }

        public override string ImporterName => "Paxy";

        public override string TemplateDescription => "Paxy - CSV";

        public override void Prepare(string content, System.Text.Encoding enc)
		{
            base.Prepare(content, enc);
            PrepareValidate();
        }

		public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            PrepareValidate();
        }

        private void PrepareValidate()
        {
            _header = _sr.ReadLine();
            ValidateHeaders(new string[] { HEADER, HEADER_COD_PL }, _header);
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            // Only an exact match selects the extra-column parser; any other stored header uses
            // the plain layout.
            if(_header == HEADER_COD_PL)
            {
                return GetNextTransactionImplementation_HEADER_COD_PL();
            }
            else
            {
                return GetNextTransactionImplementation_HEADER();
            }
        }

        private ITransaction.ITransaction GetNextTransactionImplementation_HEADER_COD_PL()
        {
            var line = "";

            // Blank lines are skipped, and there is no end-marker check, so every non-empty line
            // up to the end is parsed as data.
            line = GetNextLine(true);

            if (line == null)
                return null;

            var data = GetLineDataFromCSV(line, Separator[0]);

            /*
            Index Kolumna
            0   "Report number"
            1   "Internal number"
            2   "Tracking number"
            3   "Receiver name"
            4   Street
            5   Address
            6   "Zip code"
            7   City
            8   Info
            9   COD
            10  "COD PLN"
            11  Info
            12  DocWZ
            13  Delivered
            */

            string trackingNumber = data[2].Trim();
            string payer = data[3].Trim();
            string address = data[4].Trim();
            string postalCode = data[6].Trim();
            string city = data[7].Trim();
            string info = data[8].Trim();
            decimal amount = DecimalParse(data[9]);
            DecimalParse(data[10]);
            // The Delivered column supplies both dates of the transaction.
            DateTime transferDate = DateParse(data[13]);

            // The reference is the tracking number followed by the Info column; when Info is empty
            // it is just the tracking number.
            string payerInfo = (trackingNumber + " " + info).Trim();

            string description = "";
            // Each non-empty part is prefixed with a newline, and the final Trim removes the first
            // one. The postal code appears only together with a non-empty city.
            if (!string.IsNullOrEmpty(payer)) description += Environment.NewLine + payer;
            if (!string.IsNullOrEmpty(address)) description += Environment.NewLine + address;
            if (!string.IsNullOrEmpty(city)) description += Environment.NewLine + (postalCode + " " + city).Trim();
            if (!string.IsNullOrEmpty(payerInfo)) description += Environment.NewLine + payerInfo;
            description = description.Trim();

            return new TransactionBase(
                "", transferDate, transferDate, amount, 0.0m, string.Empty,
                description, payer, payerInfo, "");
        }

        private ITransaction.ITransaction GetNextTransactionImplementation_HEADER()
        {
            var line = "";
            
            line = GetNextLine(true);

            if (line == null)
                return null;

            var data = GetLineDataFromCSV(line, Separator[0]);

            /*
            Index Kolumna
            0   "Report number"
            1   "Internal number"
            2   "Tracking number"
            3   "Receiver name"
            4   Street
            5   Address
            6   "Zip code"
            7   City
            8   Info
            9   COD
            10  Info
            11  DocWZ
            12  Delivered
            */

            string trackingNumber = data[2].Trim();
            string payer = data[3].Trim();
            string address = data[4].Trim();
            string postalCode = data[6].Trim();
            string city = data[7].Trim();
            string info = data[8].Trim();
            decimal amount = DecimalParse(data[9]);
            // In this layout Delivered is at index 12.
            DateTime transferDate = DateParse(data[12]);

            string payerInfo = (trackingNumber + " " + info).Trim();

            string description = "";
            if (!string.IsNullOrEmpty(payer)) description += Environment.NewLine + payer;
            if (!string.IsNullOrEmpty(address)) description += Environment.NewLine + address;
            if (!string.IsNullOrEmpty(city)) description += Environment.NewLine + (postalCode + " " + city).Trim();
            if (!string.IsNullOrEmpty(payerInfo)) description += Environment.NewLine + payerInfo;
            description = description.Trim();

            return new TransactionBase(
                "", transferDate, transferDate, amount, 0.0m, string.Empty,
                description, payer, payerInfo, "");
        }
    }
}
