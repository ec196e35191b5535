/*
 * Turns T-Pay semicolon-separated UTF-8 exports with comma decimals into transactions. Prepare
 * skips three leading lines. Each call reads one record, joining physical lines until the row has
 * at least 13 cells, and returns null at an empty line or at a row that starts with ";;;". The
 * source cell of the amount and its sign depend on whether cell 11 holds a date and on the text in
 * cell 9.
 */
using ITransaction;
using System.Text;
using System.Linq;
using System;

namespace dorvaRel.Imports.CSV
{
    public class ImportCSVTPay : ImportCSVPlatnosciInternetoweBase
    {
        public ImportCSVTPay()
            : base()
        {
            this.Separator = ";";
            DecimalSeparator = ",";
            this.Encoding = System.Text.Encoding.UTF8;
            DateTimeFormat = "yyyy-MM-dd";
        }

        public override string ImporterName
        {
            get { return "T-Pay.com"; }
        }

        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);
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
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string row = GetNextLine(false);
            if (string.IsNullOrEmpty(row))
                return null;
            // A row that starts with three empty cells ends the import, just as an empty line
            // does.
            if (row.StartsWith(";;;"))
            {
                return null;
            }
            string[] cells = GetLineDataFromCSV(row, Separator[0], "\"");
            // Lines are appended with no separator, so a field split across lines is rejoined
            // without its line break. Reaching an empty line or the end stops the joining and
            // leaves the short row as it is.
            while (cells.Length < 13)
            {
                string row2 = GetNextLine(false);
                if (string.IsNullOrEmpty(row2))
                {
                    break;
                }
                else
                {
                    row += row2;
                    cells = GetLineDataFromCSV(row, Separator[0], "\"");
                }
            }

            string id = cells[1];
            string ORDERID = cells[2];
            string debitName = cells[3];
            string debit = cells[4];
            string middle = cells[5];
            string middle2 = cells[6];
            string credit = cells[7];
            string date = cells[9];
            // By default the date is the first 10 characters of cell 10.
            string dt2 = cells[10].Substring(0, 10);
            Decimal amount = 0.0M;

            // Cell 11 is optional. When it is present, its first 10 characters give the date.
            string dt4 = (cells[11].Length == 0 ? cells[11] : cells[11].Substring(0, 10));

            DateTime dt = DateParse(dt2);

            // When cell 11 has a date, the debit cell is made non-positive, so "15,00" gives
            // -15.00, and that date replaces the one from cell 10.
            if (dt4.Length > 0)
            {
                amount = DecimalParse(debit);
                if (amount > Decimal.Zero)
                    amount *= new Decimal(-1);

                dt = DateParse(dt4);
            }
            else
            {
                // A row with an empty cell 3 whose cell 9 mentions "opłata" or "pakiet serwisowy"
                // takes its amount from the credit cell, made non-positive.
                if (debitName.Length == 0 && (cells[9].ToLower().Contains("opłata") || cells[9].ToLower().Contains("pakiet serwisowy")))
                {
                    amount = DecimalParse(credit);
                    if (amount > Decimal.Zero)
                        amount *= new Decimal(-1);
                }
                else if (debitName.Length == 0 && cells[9].ToLower().Contains("zwrot"))
                {
                    // For "zwrot" rows the debit cell is used with its sign unchanged.
                    amount = DecimalParse(debit);
                    if (dt4.Length > 0)
                        dt = DateParse(dt4);
                }
                else if (debitName.Length > 0)
                {
                    // Otherwise, when cell 3 is not empty, it is parsed as the amount. A row that
                    // matches no branch keeps an amount of zero.
                    amount = DecimalParse(debitName);
                }
            }
            // Reads cell 13, which exists only in rows of at least 14 cells; shorter rows leave it empty.
            string Addrese = cells.Length > 13 ? cells[13] : "";
            // Cell 9 is the payer and cell 12 the title.
            string beneficiaryPayer = cells[9];
            string title = cells[12];
            string title2 = "";
            if (!string.IsNullOrEmpty(Addrese))
                title2 = Addrese;
            if (!string.IsNullOrEmpty(title))
                title2 += Environment.NewLine + title;
            if (!string.IsNullOrEmpty(beneficiaryPayer))
                title2 += Environment.NewLine + beneficiaryPayer;
            // The last title line is "cell3|debit|credit", and an empty debit is written as
            // "0,00".
            title2 += Environment.NewLine + debitName + "|" + (debit.Length == 0 ? "0,00" : debit) + "|" + credit;
            title2 = title2.Trim();


            // ORDERID goes in the type slot, and the fee is always zero.
            return new TransactionBase(id, dt, dt, amount, 0.0M, ORDERID, title2, Addrese, beneficiaryPayer, "");
        }
    }
}
