/*
 * Imports UPS cash-on-delivery reports from a fixed-width text file. VerifyFile, run by both
 * Prepare overloads, walks a fixed preamble. It checks that the first line starts with "UPS",
 * reads eleven lines, takes the transfer date from the next one, skips one line, checks that the
 * column line starts with "Numer Listu", and skips one more. After that, each transaction is cut
 * by character positions from one row, and every row gets the single date kept in _transferDate.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using ITransaction;

namespace dorvaRel.Imports.CSV
{
    public class ImportUPSTXT : ImportCSVPobraniaKurierskieBase
    {
        /// <summary>
        /// Holds the date read from the preamble; DateTime.Now is only the value before VerifyFile
        /// runs.
        /// </summary>
        private DateTime _transferDate = DateTime.Now;

        public ImportUPSTXT()
        {
            // Left empty because rows are cut by character positions rather than split.
            this.Separator = "";
            this.DecimalSeparator = ",";
            this.DateTimeFormat = "ddMMyyyy";

        }


        public override string ImporterName
        {
            get { return "UPS (TXT)"; }
        }

        public override string TemplateDescription => "Pobrania UPS - TXT";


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
            string firstLine = this.GetNextLine();

            if (firstLine == null)
                throw new Exception("Plik UPS txt ma niezidentyfikowany format.");

            if (firstLine.StartsWith("UPS") == false)
                throw new Exception("Plik UPS txt ma niezidentyfikowany format (2).");

            string boxNo;

            for (int i = 1; i <= 11; i++)
                this.GetNextLine();

            string info = this.GetNextLine();

            // Takes the eight characters right after "P/" and parses them as ddMMyyyy. Fewer than
            // eight characters after it make Substring throw.
            boxNo = info.Substring(info.IndexOf("P/") + 2).Substring(0, 8);

            this._transferDate = this.DateParse(boxNo);

            this.GetNextLine();

            string columnsLine = this.GetNextLine();


            if (columnsLine.StartsWith("Numer Listu") == false)
                throw new Exception("Plik UPS txt ma niezidentyfikowany format (3).");


            this.GetNextLine();
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {

            string newLine = "";

            do
            {
                newLine = this.GetNextLine();
                if (newLine == null)
                    return null;

                // A row ending in a run of dashes closes the table and ends the import.
                if (newLine.EndsWith("--------------"))
                    return null;
            }
            while (newLine == "");

            // Each data row is followed by one line that is read and discarded.
            this.GetNextLine();

            // Fixed positions are 0–24 recipient, 25–75 comment, 76–100 document number, and 101
            // to the end amount. A row shorter than 101 characters makes Substring throw.
            string to = newLine.Substring(0, 25).Trim();

            string comment = newLine.Substring(25, 51).Trim();
            string strAmount = newLine.Substring(101, newLine.Length - 101).Trim();

            decimal amount = this.DecimalParse(strAmount);

            string docNumber = newLine.Substring(76, 25).Trim();
            string nr_ref = "";

            // Recipient and document number are joined with a space and placed on their own line
            // under the comment.
            nr_ref = (to + " " + docNumber).Trim();


            string from = comment;

            if (!string.IsNullOrEmpty(nr_ref))
                from += Environment.NewLine + nr_ref;

            return new ITransaction.TransactionBase(string.Empty, this._transferDate, this._transferDate, amount, 0.0M, string.Empty, from, comment, nr_ref, "");
        }
    }
}
