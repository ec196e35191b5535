/*
 * Imports GLS cash-on-delivery reports in four semicolon-separated layouts, told apart by a header
 * line of 10, 14, 22 or 47 columns. Prepare lets the base open the input. VerifyFile then reads
 * the header, checks it against all four known headers with quotes removed, and stores it in
 * _header. On each GetNextTransactionImplementation call, _header is compared again and the row
 * reader for that layout is chosen. Every reader skips blank lines and lines starting with a
 * semicolon, ends at a line ending in nine semicolons, and maps one row into a TransactionBase
 * with a zero balance.
 */
using dorvaRel.Base.Helpers;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using ITransaction;

namespace dorvaRel.Imports.CSV
{
    public class ImportGLSCSV : ImportCSVPobraniaKurierskieBase
    {
        /// <summary>
        /// Set by VerifyFile and used to pick the layout on every transaction call, so Prepare must
        /// run before any transaction is read.
        /// </summary>
        private string _header;
        /// <summary>
        /// At the dispatch step this header is compared after trailing semicolons are trimmed from
        /// both sides, so a header line ending in extra semicolons still selects the 10-column
        /// reader.
        /// </summary>
        private const string HEADER_COL_10 = "Nr paczki;Nr SAP;Data dok;Kwota COD;nr Klienta;Ref.;Data;Nazwa odbiorcy;Adres odbiorcy;nazwa2";

        private const string HEADER_COL_14 = "date_posting;parcel_num;rec_name1;rec_country;rec_zipcode;rec_city;rec_street;reference;srv;date_delivery;srv_cod;srv_cod_amount;srv_cod_transfer_date;srv_cod_memo";
        private const string HEADER_COL_22 = "\"pfc\";\"parcel_num\";\"status_mess\";\"invoice\";\"rname1\";\"rname2\";\"rname3\";\"rcountry\";\"rpost\";\"rcity\";\"rstreet\";\"cod_amount\";\"cod_transfer\";\"cod_transfer_date\";\"cod_memo\";\"content\";\"note1\";\"weight\";\"date\";\"srv\";\"delivery_date\";\"srv_cod_amount\"";
        private const string HEADER_COL_47 = @"""date_posting"";""parcel_num"";""rec_name1"";""rec_country"";""srv_cod_transfer_date"";""rec_zipcode"";""invoice_date_sale"";""rec_city"";""rec_street"";""srv_cod_memo"";""reference"";""invoice_num"";""invoice_currency"";""srv_cod_amount"";""parcel_price_storeinmag"";""srv_cod"";""parcel_declared_weight"";""rec_phone"";""parcel_price_fuel"";""parcel_weight"";""parcel_price_toll"";""note1"";""parcel_price"";""srv"";""status"";""sap_num"";""user_id"";""consign_num"";""partner_num"";""pfc"";""sender_gepard_id"";""sender_name"";""sender_name2"";""sender_name3"";""sender_zipcode"";""sender_city"";""delivery_name"";""date_delivery"";""delivery_time"";""date_entryintomag"";""date_storeinmag_from"";""date_storeinmag_to"";""delivery_pshop_date"";""delivery_pshop_time"";""rec_name2"";""rec_name3"";""rec_contact""";

        public ImportGLSCSV()
        {
            this.Separator = ";";
            this.DecimalSeparator = ",";
            this.DateTimeFormat = "yyyy-MM-dd";
            this.Encoding = Encoding.UTF8;

            // Lists which columns feed the dates and the amount. The text is placed in front of
            // whatever Info the base constructor set.
            this.Info = "Import z kolumn:\r\n" +
                "\"Data operacji\": srv_cod_transfer_date (lub date_delivery lub date_posting)\r\n" +
                "\"Data księgowania\": srv_cod_transfer_date (lub date_delivery lub date_posting)\r\n" +
                "\"Kwota\": srv_cod_amount lub 0,00\r\n" +
                "\r\n" + this.Info;
        }


        public override string ImporterName
        {
            get { return "GLS (CSV)"; }
        }

        public override string TemplateDescription => "Pobrania GLS - CSV";


        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);

            this.VerifyFile();


        }


        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);

            this.VerifyFile();

        }

        private void VerifyFile()
        {
            // Null here means the input had no lines at all.
            string header = this.GetNextLine(false);

            if (header == null)
                throw new Exception(@"Plik GLS txt ma niezidentyfikowany format.");

            // Both sides go through RemoveQuotes, so a header is recognised whether or not the
            // file quotes its column names.
            this.ValidateHeaders(new string[] { HEADER_COL_10.RemoveQuotes(), HEADER_COL_14.RemoveQuotes(), HEADER_COL_22.RemoveQuotes(), HEADER_COL_47.RemoveQuotes() }, header.RemoveQuotes());

            this._header = header;
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            // Checked in order 10, 14, 22. Any header that matches none of them is read with the
            // 47-column layout.
            if (this._header.RemoveQuotes().TrimEnd(this.Separator[0]) == HEADER_COL_10.RemoveQuotes().TrimEnd(this.Separator[0]))
                return this.GetNextTransactionImplementationCOL10();

            if (this._header.RemoveQuotes() == HEADER_COL_14.RemoveQuotes())
                return this.GetNextTransactionImplementationCOL14();
            if (this._header.RemoveQuotes() == HEADER_COL_22.RemoveQuotes())
                return this.GetNextTransactionImplementationCOL22();

            return this.GetNextTransactionImplementationCOL47();
        }


        private ITransaction.ITransaction GetNextTransactionImplementationCOL10()
        {
            string newLine = "";

            do
            {
                newLine = this.GetNextLine();
                if (newLine == null)
                    return null;
                // This end marker is tested before the skip condition, so a line ending in nine
                // semicolons ends the import even though it also starts with a semicolon.
                if (newLine.EndsWith(";;;;;;;;;"))
                    return null;

            }
            while (newLine == "" || newLine.StartsWith(";"));


            string[] items = this.GetLineDataFromCSV(newLine, this.Separator[0], "\"");


            string docNum = items[0].Trim();

            string strAmount = items[3].Trim();
            // Amounts in this layout are negated. For example, a Kwota COD of 12,50 becomes
            // -12.50.
            decimal amount = this.DecimalParse(strAmount) * -1;

            string strTransferDate = items[2];
            DateTime transferDate = this.DateParse(strTransferDate);

            string ref1 = items[5].Trim();
            string nameSender = "";
            string refNumber = "";
            // refNumber becomes "REF: " plus Ref. plus the parcel number, or just the parcel
            // number when Ref. is empty.
            if (!string.IsNullOrEmpty(ref1))
                refNumber += "REF: " + ref1;

            refNumber = (refNumber + " " + docNum).Trim();

            string from = "";


            DateTime transactionDate = transferDate;
            // A row of six columns or fewer keeps Data dok as its date and has no recipient name.
            // A longer row must have at least nine columns, because indexes 7 and 8 are read.
            if (items.Length > 6)
            {
                string strDate = items[6];
                transactionDate = this.DateParse(strDate);

                nameSender = items[7].Trim() + "\r\n" + items[8].Trim();

                from += nameSender;
            }

            if (!string.IsNullOrEmpty(refNumber))
                from += "\r\n" + refNumber;


            from = from.Trim();

            // Only transactionDate is passed on; Data dok is used just as its fallback.
            return new ITransaction.TransactionBase("", transactionDate, transactionDate, amount, 0.0M, "", from, nameSender, refNumber, "");


        }

        private ITransaction.ITransaction GetNextTransactionImplementationCOL14()
        {
            string newLine = "";

            do
            {
                newLine = this.GetNextLine();
                if (newLine == null)
                    return null;
                if (newLine.EndsWith(";;;;;;;;;"))
                    return null;

            }
            while (newLine == "" || newLine.StartsWith(";"));



            string[] items = this.GetLineDataFromCSV(newLine, this.Separator[0], "\"");

            string documentNumber = items[1].Trim(); //parcel_num
            // Index 7 is the reference column in this header. It is later joined with the parcel
            // number into the to field.
            string nadawca = items[7].Trim();
            string strAmount = items[11]; //srv_cod_amount
            decimal amount = this.DecimalParse(strAmount);


            string strDate = items[12]; //srv_cod_transfer_date
            // Falls back to date_delivery and then date_posting only when the field is exactly
            // "0000-00-00". Any other value, including an empty one, goes straight to DateParse.
            if (strDate == "0000-00-00")
                strDate = items[9]; //date_delivery
            if (strDate == "0000-00-00")
                strDate = items[0]; //date_posting

            DateTime transferDate = this.DateParse(strDate);

            string fromName = items[2].Trim();
            // By the header, indexes 4, 5 and 6 hold zip code, city and street. So the from field
            // is the street, then the zip code and city on the next line.
            string fromCity = items[4].Trim();
            string fromZip = items[5].Trim();
            string fromStreet = items[6].Trim();

            string fromCityInformation = fromName;

            string from = (fromStreet + "\r\n" + fromCity + " " + fromZip).Trim();

            string to = nadawca;
            to = (to + " " + documentNumber).Trim();

            // Stacks the recipient name, the address and the reference with parcel number on
            // separate lines, skipping empty parts.
            string data = "";

            if (!string.IsNullOrEmpty(fromCityInformation))
                data += fromCityInformation;

            if (!string.IsNullOrEmpty(from))
                data += Environment.NewLine + from;

            if (!string.IsNullOrEmpty(to))
                data += Environment.NewLine + to;

            data = data.Trim();


            return new ITransaction.TransactionBase("", transferDate, transferDate, amount, 0.0M, "", data, fromCityInformation, to, "");


        }

        private ITransaction.ITransaction GetNextTransactionImplementationCOL22()
        {
            string newLine = "";

            do
            {
                newLine = this.GetNextLine();
                if (newLine == null)
                    return null;
                if (newLine.EndsWith(";;;;;;;;;"))
                    return null;

            }
            while (newLine == "" || newLine.StartsWith(";"));



            string[] items = this.GetLineDataFromCSV(newLine, this.Separator[0], "\"");

            string documentNumber = items[1].Trim(); //parcel_num
            // Index 15 is the content column in this header.
            string nadawca = items[15].Trim();
            string strAmount = items[21]; //srv_cod_amount
            decimal amount = this.DecimalParse(strAmount);

            // The fallback order here is delivery_date, then date, then cod_transfer_date, again
            // only for "0000-00-00".
            string strDate = items[20]; //delivery_date
            if (strDate == "0000-00-00")
                strDate = items[18]; //date
            if (strDate == "0000-00-00")
                strDate = items[13]; //cod_transfer_date

            DateTime transferDate = this.DateParse(strDate);

            string fromName = items[4].Trim();

            // rstreet, then rpost and rcity on the next line.
            string from = (items[10] + "\r\n" + items[8] + " " + items[9]).Trim();

            string to = nadawca;
            to = (to + " " + documentNumber).Trim();

            string data = "";

            if (!string.IsNullOrEmpty(fromName))
                data += fromName;

            if (!string.IsNullOrEmpty(from))
                data += Environment.NewLine + from;

            if (!string.IsNullOrEmpty(to))
                data += Environment.NewLine + to;

            data = data.Trim();


            return new ITransaction.TransactionBase("", transferDate, transferDate, amount, 0.0M, "", data, fromName, to, "");


        }

        private ITransaction.ITransaction GetNextTransactionImplementationCOL47()
        {
            string newLine = "";

            do
            {
                newLine = this.GetNextLine();
                if (newLine == null)
                    return null;
                if (newLine.EndsWith(";;;;;;;;;"))
                    return null;

            }
            while (newLine == "" || newLine.StartsWith(";"));


            string[] items = this.GetLineDataFromCSV(newLine, this.Separator[0], "\"");

            string documentNumber = items[1].Trim(); //parcel_num
            // Index 10 is the reference column in this header.
            string nadawca = items[10].Trim();

            decimal amount = 0.0M;
            // An empty srv_cod_amount gives 0 instead of a parse.
            if (!string.IsNullOrEmpty(items[13]))
                amount = this.DecimalParse(items[13]);
            string strDate = items[4]; //srv_cod_transfer_date

            // Unlike the 14- and 22-column readers, an empty date also falls back here, first to
            // date_delivery (index 37) and then to date_posting.
            if (strDate == "0000-00-00" || strDate == "")
                strDate = items[37]; //date_delivery
            if (strDate == "0000-00-00" || strDate == "")
                strDate = items[0]; //date_posting

            DateTime transferDate = this.DateParse(strDate);

            string fromName = items[2].Trim();
            // By the header, indexes 5, 7 and 8 hold zip code, city and street. So the from field
            // is the street, then the zip code and city, the same shape as the 14-column reader.
            string fromCity = items[5].Trim();
            string fromStreet = items[7].Trim();
            string fromZip = items[8].Trim();

            string fromCityInformation = fromName;

            string from = (fromZip + "\r\n" + fromCity + " " + fromStreet).Trim();

            string to = nadawca;
            to = (to + " " + documentNumber).Trim();

            string data = "";

            if (!string.IsNullOrEmpty(fromCityInformation))
                data += fromCityInformation;

            if (!string.IsNullOrEmpty(from))
                data += Environment.NewLine + from;

            if (!string.IsNullOrEmpty(to))
                data += Environment.NewLine + to;

            data = data.Trim();


            return new ITransaction.TransactionBase("", transferDate, transferDate, amount, 0.0M, "", data, fromCityInformation, to, "");


        }

    }
}
