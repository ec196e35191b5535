/*
 * Reads a comma-separated UTF-8 card payment report. Prepare skips two lines and requires the
 * third to start with the payment-reference column name, throwing otherwise. Each call to
 * GetNextTransactionImplementation then turns one line into a TransactionBase until an empty line
 * or the end of data.
 */
using System;
using System.Text;
using ITransaction;
using dorvaRel.Base.Helpers;

namespace dorvaRel.Imports.CSV
{
    public class ImportCSVElavon : ImportCSVPlatnosciInternetoweBase
    {
        public ImportCSVElavon()
        {
            Separator = ",";
            DecimalSeparator = ".";
            Encoding = System.Text.Encoding.UTF8;
            DateTimeFormat = "dd/MM/yyyy";
        }


        public override string ImporterName
        {
            get { return "Elavon"; }
        }

        public override void Prepare(string content, System.Text.Encoding enc)
        {
            base.Prepare(content, enc);

            //nagłówek:
            _sr.ReadLine();
            _sr.ReadLine();

            string nagl = _sr.ReadLine();

            // A missing third line is shown as "NULL" in the message; both overloads run the same
            // check, so the file path and the text path fail in the same way.
            if (nagl == null || !nagl.StartsWith("NR REF. PŁATNOŚCI"))
            {
                throw new Exception("Błędny nagłówek pliku CSV:\r\n" + (nagl ?? "NULL"));
            }

        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);

            //nagłówek:
            _sr.ReadLine();
            _sr.ReadLine();

            string nagl = _sr.ReadLine();

            if (nagl == null || !nagl.StartsWith("NR REF. PŁATNOŚCI"))
            {
                throw new Exception("Błędny nagłówek pliku CSV:\r\n" + (nagl ?? "NULL"));
            }

        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            // NR REF. PŁATNOŚCI,Identyfikator,Przedsiębiorstwo,Terminal,Nr produktu,Karta do wyboru,Nr karty,Status,Status karty,Kod autoryzacji,

            string s = GetNextLine(false);

            if (String.IsNullOrEmpty(s)) return null;

            string[] dane = GetLineDataFromCSV(s, Separator[0], "\"");

            string numerOryginalny = dane[0];

            string waluta = dane[18];
            // dane[8] is parsed whole with dd/MM/yyyy and fills both dates.
            string data = dane[8];
            string kwota = dane[11];
            // An empty additional amount becomes "0.00", so the description always shows two
            // values.
            string kwotaDodatkowa = dane[14] == "" ? "0.00" : dane[14];

            string opis = "";

            // Three text columns each get their own line, followed by "kwota|extra", e.g.
            // "25.00|0.00"; Trim strips only the outer ends.
            opis = dane[19] + Environment.NewLine + dane[20] + Environment.NewLine + dane[21] + Environment.NewLine + kwota + "|" + kwotaDodatkowa;

            opis = opis.Trim();

            // The currency column goes in the sixth position.
            return new TransactionBase(numerOryginalny, DateParse(data), DateParse(data), DecimalParse(kwota), 0.0M, waluta, opis,"","","");
        }
    }
}
