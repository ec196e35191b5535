/*
 * Imports Apaczka cash-on-delivery transfer reports in semicolon-separated form. Prepare checks
 * the first line against the one expected header. Each GetNextTransactionImplementation call then
 * turns the next non-blank line into a transaction. A row may have 15 columns, as in the header,
 * or fewer, and the columns used for the sender and the amount depend on that count.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using ITransaction;

namespace dorvaRel.Imports.CSV
{
    public class ImportApaczkaCSV : ImportCSVPobraniaKurierskieBase
    {
        /// <summary>
        /// The quoting must match the file exactly, because the header is passed to ValidateHeaders
        /// without trimming or removing quotes.
        /// </summary>
        private const string HEADER = @"""Data przelewu"";""Nr konta"";""Tytul przelewu"";""Kwota przelewu"";Waluta;""Nr listu przewozowego"";Zawartosc;""Dodatkowy opis"";Nadawca;Miasto;Odbiorca;Miasto;""Kwota pobrania"";Waluta;""Data doręczenia""";



        public ImportApaczkaCSV()
        {
            Separator = ";";
            DateTimeFormat = "yyyy-MM-dd";
            DecimalSeparator = ",";
            NewestTransactionsOnTop = false;



        }


        public override string ImporterName
        {
            get { return "Apaczka"; }
        }

        public override string TemplateDescription => "Pobrania Apaczka - CSV";


        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);

            string header = this._sr.ReadLine();


            this.ValidateHeaders(new string[] { HEADER }, header);


        }


        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);

            string header = this._sr.ReadLine();


            this.ValidateHeaders(new string[] { HEADER }, header);

        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string newLine = "";

            // Blank lines are skipped, and only null (end of input) stops the import.
            do
            {
                newLine = this.GetNextLine();
                if (newLine == null)
                    return null;
            }
            while (newLine == "");


            string[] items = this.GetLineDataFromCSV(newLine, this.Separator[0], "\"");

            string strDate = items[0];
            DateTime transferDate = this.DateParse(strDate);


            string nr_konta = items[1].Trim();
            string nr_listu = items[5].Trim();
            string ref1 = items[6].Trim();
            // With 15 columns, the sender is Odbiorca (index 10) and the amount is Kwota pobrania
            // (index 12). Any other count falls back to indexes 8 and 10.
            string from = items.Length == 15 ? items[10].Trim() : items[8].Trim();

            // For example, account "123", empty content and waybill "W1" give "123  W1". The inner
            // double space stays because only the ends are trimmed.
            string to = (nr_konta + " " + ref1 + " " + nr_listu).Trim();

            string comment = "";

            if (!string.IsNullOrEmpty(from))
                comment += "\r\n" + from;

            if (!string.IsNullOrEmpty(to))
                comment += "\r\n" + to;

            // Trim drops the CR LF added before the first part.
            comment = comment.Trim();



            decimal amount = items.Length == 15 ? this.DecimalParse(items[12]) : this.DecimalParse(items[10]);

            return new ITransaction.TransactionBase("", transferDate, transferDate, amount, 0.0M, "", comment, from, to, "");


        }


    }
}
