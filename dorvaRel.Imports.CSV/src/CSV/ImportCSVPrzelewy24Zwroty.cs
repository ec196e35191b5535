/*
 * Turns Przelewy24 refund exports, which are tab-separated ISO-8859-2 text, into transactions.
 * Prepare loads the input through the base class and then drops four leading lines before any row
 * is read. Each call of GetNextTransactionImplementation turns one row into a TransactionBase, and
 * the first empty line ends the import with null. _lastId carries the previous LP value from call
 * to call, so rows must arrive in order and be numbered from 1 without gaps.
 */
using ITransaction;
using System;
using System.Text;

namespace dorvaRel.Imports.CSV
{
    public class ImportCSVPrzelewy24Zwroty : ImportCSVPlatnosciInternetoweBase
    {
        /// <summary>
        /// Last LP value accepted. It starts at 0, so the first data row must carry LP 1.
        /// </summary>
        int _lastId;

        public ImportCSVPrzelewy24Zwroty()
            : base()
        {
            this.Separator = "\t";
            // Input is decoded as ISO-8859-2, with '.' as the decimal point and yyyy-MM-dd dates.
            Encoding = System.Text.Encoding.GetEncoding("ISO-8859-2");
            NewestTransactionsOnTop = true;
            DecimalSeparator = ".";
            DateTimeFormat = "yyyy-MM-dd";
        }

        public override string ImporterName
        {
            get { return "Przelewy24 - zwroty"; }
        }

        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);
            // Four lines come before the first data row. Both Prepare overloads must skip the same
            // count so that file and in-memory imports line up.
            _sr.ReadLine();
            _sr.ReadLine();
            _sr.ReadLine();
            _sr.ReadLine();
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            _sr.ReadLine();
            _sr.ReadLine();
            _sr.ReadLine();
            _sr.ReadLine();
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            //LP	DATA TRANSAKCJI	TYTUŁEM	KWOTA BRUTTO	KWOTA PROWIZJI	ID PŁATNOŚCI - P24	SESJA/ ID ZAMÓWIENIA	NUMER REFERENCYJNY - P24	KANAL ATRYBUTOWANIA	OPIS PRODUKTU	KLIENT	
            string line = GetNextLine(false);
            // Null or empty both end the import, so a blank line inside the data stops reading
            // there.
            if (string.IsNullOrEmpty(line))
                return null;

            // Trim also strips leading and trailing tab characters, so empty columns at either
            // edge of the row vanish before splitting.
            line = line.Trim();
            string[] splitted = GetLineDataFromCSV(line, Separator[0], "'");

            // With fewer than 12 fields the next physical line is read and dropped, and the
            // current row is still parsed from the fields it has.
            if (splitted.Length < 12)
                _sr.ReadLine();

            int lp = int.Parse(splitted[0]);
            // The difference must be exactly 1. After LP 7, a row with LP 9 throws, and a repeated
            // 7 also throws because the difference is 0.
            if (lp - _lastId != 1)
                throw new Exception("Wykryto nieciągłość po numerze LP przy imporcie danych.");

            _lastId = lp;

            string beneficiaryPayer = splitted[2];
            // The first 10 characters keep the yyyy-MM-dd part and drop any time. A shorter value
            // makes Substring throw.
            string dateexecution = splitted[1].Substring(0, 10);
            // Column 3 is parsed as an integer, divided by 100 and negated, so "1250" gives
            // -12.50. A value that contains a decimal point makes int.Parse throw.
            Decimal amount = (Decimal)(-1 * int.Parse(splitted[3])) / 100;
            // Parsed below with '.' as the separator, so the fee passed on is always zero.
            string scoringReason = "0.00";
            string p24SystemTransactionId = "";
            // A column 5 that begins with a quoted dash counts as no payment ID.
            if (!splitted[5].StartsWith(@"""-"""))
            {
                p24SystemTransactionId = splitted[5];
            }



            string p24Session_OrderId = "";
            // Takes column 6 as the session/order id.
            p24Session_OrderId = splitted[6];

            // The title holds the payment ID and the session/order id on separate lines. Trim
            // drops the leading newline when the ID is empty.
            string title = "";
            if (!string.IsNullOrEmpty(p24SystemTransactionId))
                title += p24SystemTransactionId; //Tytułem

            if (!string.IsNullOrEmpty(p24Session_OrderId))
                title += Environment.NewLine + p24Session_OrderId;

            title = title.Trim();
            string debitCreditIndicator = "";
            return new TransactionBase(beneficiaryPayer, DateParse(dateexecution), DateParse(dateexecution), amount, DecimalParse(scoringReason), debitCreditIndicator, title, p24SystemTransactionId, p24Session_OrderId, "");
        }
    }
}
