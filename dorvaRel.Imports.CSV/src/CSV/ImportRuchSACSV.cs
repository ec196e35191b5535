/*
 * Turns Ruch SA semicolon-separated UTF-8 files into transactions, one row per call. Both Prepare
 * overloads only delegate to the base class, so no header is skipped and the first line is already
 * data. Blank lines are skipped, and null ends the import.
 */
using ITransaction;
using System.Text;
using System;

namespace dorvaRel.Imports.CSV
{
    public class ImportRuchSACSV : ImportCSVPobraniaKurierskieBase
    {
        public ImportRuchSACSV()
            : base()
        {
            this.Separator = ";";
            // Dates are eight digits with no separators, day first. Amounts use '.'.
            this.DateTimeFormat = "ddMMyyyy";
            this.DecimalSeparator = ".";
            this.Encoding = System.Text.Encoding.UTF8;
 
        }

        public override string ImporterName
        {
            get { return "Ruch SA"; }
        }

        public override string TemplateDescription
        {
            get
            {
                return "Pobrania Ruch SA - CSV";
            }
        }

        public override void Prepare(string content, Encoding enc)
        {
            // No line is skipped here, unlike in the other importers.
            base.Prepare(content, enc);
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string row = "";
           do
           {
                // Only end of input stops the loop. Blank lines are passed over.
                row = GetNextLine(false);
                if (row == null)
                    return null;
            } while (row == "");
           string[] cells = GetLineDataFromCSV(row, Separator[0], "\"");
            
            //dt
            //amount
            //orderid
            //title1
            DateTime dt = DateParse(cells[0]);
            decimal amount = DecimalParse(cells[1]);

            string orderId = cells[2];
            // The text and the order id are joined by a space, so "Pobranie" and "123" give
            // "Pobranie 123". If both are empty the title is empty.
            string title = (cells[3] + " " + orderId).Trim();
            string title2 = "";
            if (!string.IsNullOrEmpty(title))
                title2 += Environment.NewLine + title;
            title2 = title2.Trim();

            // The combined text goes in both the title and the payer slot, and the fee is always
            // zero.
            return new TransactionBase("",dt, dt, amount, 0.0M, "", title2, "", title, "");
        }
    }
}
