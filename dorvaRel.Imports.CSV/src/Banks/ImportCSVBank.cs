/*
 * Holds two bank importers built on shared base classes. One reads a tab-separated UTF-8 export
 * whose first line must match a fixed header. The other reads a comma-separated windows-1250
 * history with five columns. In both, Prepare lets the base open the source, then reads one line
 * from _sr as the header and validates it before any transaction is read. After that, each
 * GetNextTransactionImplementation call reads one data line, and an end of input or a blank line
 * returns null.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using ITransaction;

namespace dorvaRel.Imports.Banks
{
    public class ImportCSVBankNowy : ImportCSVBankBSBase
    {
        /// <summary>
        /// The header is compared after Trim on both sides, so the trailing tab here need not
        /// appear in the file.
        /// </summary>
        private const string HEADER = "Data księgowania\tData operacji\tOpis operacji\tKwota ze znakiem\tSymbol waluty dla operacji\tSaldo rachunku\tSymbol waluty dla rachunku\t";

        public ImportCSVBankNowy()
        {
            this.Separator = "\t";
            this.DecimalSeparator = ",";
            this.DateTimeFormat = "yyyy-MM-dd";
            this.Encoding = Encoding.UTF8;
            NewestTransactionsOnTop = true;
        }

        public override string ImporterName
        {
            get { return "Bank Nowy S.A."; }
        }

        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);

            // The header is read straight from _sr, so this must come after base.Prepare has set
            // up the reader.
            string header = this._sr.ReadLine();

            this.ValidateHeader(HEADER.Trim(), header.Trim());
        }


        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);

            string header = this._sr.ReadLine();

            base.ValidateHeader(HEADER.Trim(), header.Trim());
        }


        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {

            string item = this.GetNextLine();
            // Null means the input is exhausted. A line of only whitespace also ends the import
            // rather than being skipped.
            if (item == null)
                return null;

            if (string.IsNullOrEmpty(item.Trim()))
                return null;

            string[] values = GetLineDataFromCSV(item, Separator[0], "\"");

            string bookingDate = values[0];

            string operationDate = values[1];

            string strAmount = values[3];

            decimal amount = DecimalParse(strAmount);
            decimal saldo = DecimalParse(values[5]);

            string name = "";
            string acc = "";
            string info = "";

            // Pipes become spaces and surrounding quotes are removed, then runs of spaces are
            // collapsed. For example, "A||B" becomes "A  B" and then "A B".
            string description = values[2].Replace(@"|", " ").Trim().Trim(new char[] { '"' }).Trim();

            description = Regex.Replace(description, @"[ ]{2,}", " ");

            // The operation date fills the first date slot and the booking date the second. The
            // id, name, info and account fields stay empty.
            return new ITransaction.TransactionBase("", DateParse(operationDate), DateParse(bookingDate), amount, saldo, "", description, name, info, acc);

        }


    }

    public class ImportCSVAliorBankBusinessProCOL : ImportCSVBankBase
    {
        private const string HEADER_COL_5 = "Rachunek kontrahenta,Nazwa kontrahenta,Data księgowania,Kwota,Tytuł operacji,Sygnatura";
        private string _header = "";


        public ImportCSVAliorBankBusinessProCOL()
        {
            this.Separator = ",";
            this.DateTimeFormat = "yyyy-MM-dd";
            this.Encoding = Encoding.GetEncoding("windows-1250");
            NewestTransactionsOnTop = false;
        }

        public override string ImporterName => "Alior Bank (BusinessPro) (2)";

        public override string TemplateDescription => "Historia operacji (5 kolumn)";

        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);

            this.PrepareVerify();
        }


        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);

            this.PrepareVerify();
        }

        private void PrepareVerify()
        {
            // Runs after base.Prepare, so the first line of the source is taken as the header
            // before any data line.
            this._header = _sr.ReadLine();

            this.ValidateHeaders(new string[] { HEADER_COL_5.Trim() }, this._header.Trim());
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            // The separator is reset to a comma on every call, before the line is split.
            Separator = ",";
            return this.GetNextTransactionImplementation_HEADER_COL_5();
        }


        private ITransaction.ITransaction GetNextTransactionImplementation_HEADER_COL_5()
        {

            string newLine = this.GetNextLine();
            if (string.IsNullOrEmpty(newLine))
                return null;

            string[] items = GetLineDataFromCSV(newLine, this.Separator[0], "\"");


            // By the header, column 1 is the counterparty name, column 0 its account and column 4
            // the operation title. The name and title have runs of spaces collapsed to one.
            string comment = items[1].Trim();
            comment = Regex.Replace(comment, @"[ ]{2,}", " ");
            comment = comment.Trim();

            string info = items[0].Trim();
            string name = items[4].Trim();
            name = Regex.Replace(name, @"[ ]{2,}", " ");
            name = name.Trim();



            DateTime transferDate = DateParse(items[2]);
            decimal amount = DecimalParse(items[3]);
            string type = items[5];
            string description = "";

            if (!string.IsNullOrEmpty(comment))
                description += comment;

            if (!string.IsNullOrEmpty(info))
                description += Environment.NewLine + info;

            if (!string.IsNullOrEmpty(name))
                description += Environment.NewLine + name;

            description = description.Trim();


            // This format has no balance column, so 0 is passed, and the booking date fills both
            // date slots.
            return new ITransaction.TransactionBase("", transferDate, transferDate, amount, 0.0M, "", description, comment, name, info);
        }

    }
}
