/*
 * Reads Moje Banka semicolon exports into TransactionBase records. Either Prepare overload lets
 * the base class open the input and then consumes lines from _sr through the header, so the first
 * GetNextLine call returns the first data row. GetNextTransactionImplementation maps one row per
 * call, passes -0.1 as the balance, and returns null on an empty or missing line.
 */
using ITransaction;
using System;
using System.Text;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Importer for Moje Banka exports with semicolons, decimal commas and dotted dates.
    /// </summary>
    public class ImportCSVMojeBanka : ImportCSVBankBase
    {
        public ImportCSVMojeBanka()
        {
            this.Separator                      = ";";
            this.DecimalSeparator               = ",";
            this.DateTimeFormat                 = "dd.MM.yyyy";
            // On .NET Core and later, this code-page name resolves only if a code-pages encoding
            // provider has been registered.
            this.Encoding                       = System.Text.Encoding.GetEncoding("windows-1250");
            this.NewestTransactionsOnTop        = false;
        }


        public override string ImporterName
        {
            get { return "Moje Banka"; }
        }

        public override string TemplateDescription
        {
            get { return "Historia operacji"; }
        }        


        /// <summary>
        /// Skips lines through the quoted "Datum splatnosti" header; throws if it never appears.
        /// </summary>
        public override void Prepare(string content, System.Text.Encoding enc)
        {
            base.Prepare(content, enc);

            string l = null;
            int ii = 0;
            do
            {
                l = this._sr.ReadLine();
                if (l == null)
                {
                    throw new Exception($"Błędny format pliku importu.");
                }
                ii++;
            }
            while (!l.StartsWith("\"Datum splatnosti\""));
        }

        /// <summary>
        /// Same header skip as the content overload, run after the base class has opened the named
        /// file. The header line must start with the quote character.
        /// </summary>
        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);

            string l = null;
            int ii = 0;
            do
            {
                l = this._sr.ReadLine();
                if (l == null)
                {
                    throw new Exception($"Błędny format pliku importu.");
                }
                ii++;
            }
            while (!l.StartsWith("\"Datum splatnosti\""));
        }



        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string l = this.GetNextLine(false);
            if(string.IsNullOrEmpty(l))
            {
                return null;
            }

            // Fields up to a[12] are read, so a row with fewer than 13 fields throws
            // IndexOutOfRangeException.
            string[] a = this.GetLineDataFromCSV(l, this.Separator[0], "\"");

            DateTime dataT  = this.DateParse(a[0]);

            DateTime dataR  = dataT;
            // An empty second date falls back to the first one.
            if(a[1].Length > 0)
            {
                dataR   = this.DateParse(a[1]);
            }
            // Column 2 becomes the transaction number and column 12 the operation type.
            string vs       = a[2];
            // A leading plus sign is removed before parsing the amount.
            decimal amount  = this.DecimalParse(a[4].Replace("+", ""));
            decimal saldo   = -0.1M;
            string typeOp   = a[12];
            string rachCon  = a[8];
            // The description is trimmed before the emptiness check. Example: with description ""
            // and column 8 "CZ1", tytulP starts as a line break plus "CZ1", and Trim leaves "CZ1".
            string tytul    = a[3].Trim();
            string tytulP   = "";

            if (!string.IsNullOrEmpty(tytul))
            {
                tytulP += tytul;
            }

            if (!string.IsNullOrEmpty(rachCon))
            {
                tytulP += Environment.NewLine + rachCon;
            }
            tytulP = tytulP.Trim();


            // The second date is passed first and the first date second.
            return new TransactionBase(
                vs,
                dataR,
                dataT,
                amount,
                saldo,
                typeOp,
                tytulP,
                tytul,
                rachCon,
                ""
                );
        }
    }
}
