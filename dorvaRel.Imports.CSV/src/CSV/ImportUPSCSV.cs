/*
 * Turns each row of a UPS semicolon-separated cash-on-delivery report into a transaction. Either
 * Prepare overload opens the input through the base class and then discards the first line. Each
 * GetNextTransactionImplementation call then reads on to the next non-empty row and maps its
 * fields by fixed column position, returning null at end of input.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using ITransaction;

namespace dorvaRel.Imports.CSV
{
    /// <summary>
    /// Importer for UPS semicolon-separated COD reports; the first line is skipped without
    /// validation.
    /// </summary>
    public class ImportUPSCSV : ImportCSVPobraniaKurierskieBase
    {

        public ImportUPSCSV()
        {
            this.Separator = ";";
            this.DecimalSeparator = ",";
            this.DateTimeFormat = "yyyy-MM-dd";

        }


        public override string ImporterName
        {
            get { return "UPS - CSV - średnik"; }
        }

        public override string TemplateDescription => "Pobrania UPS - CSV - średnik";


        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);
            // Both overloads must discard this line, or the header would be read as the first data
            // row.
            this._sr.ReadLine();

        }


        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            this._sr.ReadLine();
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string reference;
            string newLine = "";

            // Only truly empty lines are skipped, so a whitespace-only line reaches parsing.
            do
            {
                newLine = this.GetNextLine();
                if (newLine == null)
                    return null;
            }
            while (newLine == "");

            // Columns used: 0 shipment number, 1 reference, 4 receiver, 5 address, 6 amount. A row
            // with fewer than seven fields throws.
            string[] items = this.GetLineDataFromCSV(newLine, this.Separator[0], "\"");

            // The rows carry no date, so every transaction gets the day of import.
            DateTime transferDate = DateTime.Today;

            string documentNumber = items[0].Trim();
            // The sign is kept as in the file, and commas are decimals, so "12,50" gives 12.50.
            decimal amount = this.DecimalParse(items[6]);
            string receiver = items[4].Trim();
            string address = items[5].Trim();
            reference = items[1].Trim();

            // Receiver, address and shipment number are joined on one line; the reference goes
            // first in the comment.
            string from = (receiver + " " + address + " " + documentNumber).Trim();
            string comment = "";
            if (!string.IsNullOrEmpty(reference))
                comment += reference;
            // With an empty reference the comment begins with a line break, which the Trim below
            // removes.
            if (!string.IsNullOrEmpty(from))
                comment += Environment.NewLine + from;

            comment = comment.Trim();


            // Balance is zero because the report has none.
            return new ITransaction.TransactionBase("", transferDate, transferDate, amount, 0.0M, "", comment, reference, from, "");


        }



    }
}
