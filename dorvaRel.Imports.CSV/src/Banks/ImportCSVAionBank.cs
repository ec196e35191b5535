/*
 * Reads Aion Bank CSV exports (comma-separated, UTF-8, yyyy-MM-dd dates) and turns each line into
 * a TransactionBase. Neither Prepare overload reads or checks a header line here; both only defer
 * to the base class. GetNextTransactionImplementation reads one line per call through GetNextLine
 * and stops at the first null or empty line.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using ITransaction;

namespace dorvaRel.Imports.Banks
{
    public class ImportCSVAionBank : ImportCSVBankBase
    {
        public ImportCSVAionBank()
        {
            this.Separator = ",";
            this.DecimalSeparator = ".";
            this.Encoding = Encoding.UTF8;
            this.DateTimeFormat = "yyyy-MM-dd";
            NewestTransactionsOnTop = true;


        }

        public override string ImporterName
        {
            get { return "Aion Bank"; }
        }





        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);
        }


        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);

        }


        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {


            string newLine = this.GetNextLine();

            if (string.IsNullOrEmpty(newLine))
                return null;

            string[] items = GetLineDataFromCSV(newLine, Separator[0], "\"");


            // Only the first ten characters of column 0 are parsed, so anything after the
            // yyyy-MM-dd part is dropped. A value shorter than ten characters makes Substring
            // throw.
            DateTime transferDate = this.DateParse(items[0].Substring(0, 10));

            string from = items[6];
            string name = items[5];
            string desc = items[8];
            string id = items[9];

            decimal amount = this.DecimalParse(items[10]);
            // An empty balance column is read as zero instead of being passed to the parser.
            decimal balance = this.DecimalParse(string.IsNullOrEmpty(items[15]) ? "0" : items[15]);

            // Columns 6, 5 and 8 are joined with new lines, and empty ones are skipped. The Trim
            // below removes the leading new line that is left when column 6 is empty.
            string description = "";
            if (!string.IsNullOrEmpty(from))
                description += from;
            if (!string.IsNullOrEmpty(name))
                description += Environment.NewLine + name;
            if (!string.IsNullOrEmpty(desc))
                description += Environment.NewLine + desc;

            description = description.Trim();


            return new ITransaction.TransactionBase(id, transferDate, transferDate, amount, balance, "", description, from, desc, name);


        }



    }

}
