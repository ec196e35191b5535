/*
 * Imports TBA cash-on-delivery reports that are tab-separated and encoded in windows-1250. Prepare
 * discards the first line without checking it. Each GetNextTransactionImplementation call skips
 * blank lines, turns the next row into a transaction, and returns null at the end of input.
 */
using System;
using System.Linq.Expressions;
using System.Text;
using ITransaction;

namespace dorvaRel.Imports.CSV
{
    public class ImportTBACSV : ImportCSVPobraniaKurierskieBase
    {


        public ImportTBACSV()
        {
            this.Separator = "\t";
            this.DecimalSeparator = ",";
            this.DateTimeFormat = "yyyy-MM-dd";
            this.Encoding = Encoding.GetEncoding("windows-1250");
            NewestTransactionsOnTop = false;

        }


        public override string ImporterName
        {
            get { return "TBA"; }
        }

        public override string TemplateDescription => "Pobrania TBA - CSV";


        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);
            // The first line is read and dropped, so any header line is accepted.
            this._sr.ReadLine();
        }


        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            this._sr.ReadLine();
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string newLine = "";

            do
            {
                newLine = this.GetNextLine();
                if (newLine == null)
                    return null;
            }
            while (newLine == "");



            string[] items = this.GetLineDataFromCSV(newLine, this.Separator[0], "\"");

            string documentNumber = items[0].Trim();
            string name = items[3].Trim();
            // The "zł" suffix is stripped and the sign is dropped. For example, "-25,00 zł" gives
            // 25.00.
            string strAmount = items[2].Trim().Replace("zł", "");
            decimal amount = Math.Abs(this.DecimalParse(strAmount));

            string id = "";

            string strDate = items[5];

            DateTime transferDate = this.DateParse(strDate);

            string reference = "";
            // Since reference starts empty, it ends up as just the trimmed document number from
            // column 0.
            reference = (reference + " " + documentNumber).Trim();

            // The name comes first, with the document number on the next line when present.
            string commentstr = name;
            if (!string.IsNullOrEmpty(reference))
                commentstr += "\r\n" + reference;

            return new ITransaction.TransactionBase(id, transferDate, transferDate, amount, 0.0M, string.Empty, commentstr, name, reference, "");


        }
    }
}
