/*
 * Turns Revolut personal statements into transactions. The input is semicolon-separated UTF-8 with
 * comma decimals and "d MMM yyyy" dates. Prepare skips one header line. Each call parses one row,
 * and the first empty line ends the import with null.
 */
using ITransaction;
using System.Text;
using System;

namespace dorvaRel.Imports.CSV
{
    public class ImportCSVRevolutPrywatny : ImportCSVPlatnosciInternetoweBase
    {
        public ImportCSVRevolutPrywatny()
            : base()
        {
            this.Separator = ";";
            this.Encoding = System.Text.Encoding.UTF8;
            this.DecimalSeparator = ",";
            this.DateTimeFormat = "d MMM yyyy";
            NewestTransactionsOnTop = true;
        }

        public override string ImporterName
        {
            get { return "Revolut - osobiste"; }
        }

        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);
            _sr.ReadLine();
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            _sr.ReadLine();
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string row = GetNextLine(false);
            // The first null or empty line ends the import, even if more rows follow.
            if (string.IsNullOrEmpty(row))
                return null;
            string[] cells = GetLineDataFromCSV(row, Separator[0], "\"");
            string P24 = "";
            string dateText = cells[0].Trim();
            string beneficiaryPayer = cells[1].Trim();
            // Column 3 is used when present. Otherwise column 2 is negated, so an empty column 3
            // with "12,50" in column 2 gives -12.50.
            string amountText = cells[3].Trim();
            if (string.IsNullOrEmpty(amountText))
                amountText = "-" + cells[2].Trim();
            Decimal amount_local = DecimalParse(amountText);
            // Column 5 is used, or column 4 when column 5 is empty.
            string debitCreditIndicator = cells[5].Trim(); ;
            if (string.IsNullOrEmpty(debitCreditIndicator))
                debitCreditIndicator = cells[4].Trim();
            string usedAmountText = cells[6].Trim();
            // Column 6 is passed in the constructor slot where other importers pass the fee.
            Decimal usedAmount = DecimalParse(usedAmountText);//paid amount
            string cardNumber = cells[8].Trim(); //payment card number

            // The date is parsed with ImportBase.PL, so month abbreviations must match that
            // setting.
            DateTime dt = DateParse(dateText, ImportBase.PL);


            string title2 = "";
            // The first title line is the payer and the indicator text, joined by a space. The
            // card number goes on a second line when present.
            title2 += beneficiaryPayer + " " + debitCreditIndicator;
            if (!string.IsNullOrEmpty(cardNumber))
                title2 += Environment.NewLine + cardNumber;
            title2 = title2.Trim();

            return new TransactionBase("", dt, dt, amount_local, usedAmount, P24, title2, "", cardNumber, "");
        }
    }
}
