/*
 * Reads a comma-separated UTF-8 statement in which the oldest entries come first. Prepare skips
 * lines until the one starting with "Date," and passes it with HEADER to ValidateHeader.
 * GetNextTransactionImplementation then skips rows whose settlement currency differs from
 * AccountCurrency and stops at a single-field line. It builds a TransactionBase whose amount
 * ImportParams chooses from the settlement amount and the fee.
 */
using System;
using ITransaction;

namespace dorvaRel.Imports.CSV
{
    public class ImportCSVZen : ImportCSVPlatnosciInternetoweBase
    {
        private const string HEADER =
            "Date,Transaction type,Description,Settlement amount,Settlement currency,Original amount,Original currency,Currency rate,Fee description,Fee amount,Fee currency,Balance";

        protected string _header;

        public ImportCSVZen()
        {
            Separator = ",";
            DecimalSeparator = ".";
            Encoding = System.Text.Encoding.UTF8;
            DateTimeFormat = "d MMM yyyy";
            NewestTransactionsOnTop = false;
            Info =
                @"Parametry importu:
-Brutto - import operacji w kwocie brutto (bez potrąceń)
-Netto - import operacji w kwocie netto (po odjęciu prowizji)
-Prowizje - import prowizji
" + Environment.NewLine +
                Info;
        }




        public override string ImporterName
        {
            get { return "Zen - transakcje (CSV)"; }
        }

        public override string TemplateDescription
        {
            get
            {
                return "Lista transakcji w walucie rachunku";
            }
        }

        public override void Prepare(string content, System.Text.Encoding enc)
        {
            base.Prepare(content, enc);
            PrepareCheck();
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            PrepareCheck();
        }

        private void PrepareCheck()
        {
            do
            {
                _header = GetNextLine(false);
            } while (_header != null && !_header.StartsWith("Date,")); //pomijamy linie nagłówka
            this.ValidateHeader(HEADER, _header);
        }




        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            var dane = new string[] { };

            var waluta = "";

            do
            {
                var s = GetNextLine(true);

                if (s == null) return null;

                dane = GetLineDataFromCSV(s, Separator[0], "\"");

                if (dane.Length == 1) return null; //jesteśmy już za linią zakończeniową

                waluta = dane[4].ToUpper(); // konto w tej samej walucie co konto importu
            } while (AccountCurrency != waluta); // tej samej walucie co konto importu

            var data = DateParse(dane[0]);
            var typ = dane[1].Trim();
            var opisUzupelniajacy = dane[2];
            var kwotaBrutto = 0.0M;

            var kwotaNetto = 0.0M;
            // An empty amount cell or fee cell leaves 0.0M instead of being parsed.
            if (!String.IsNullOrEmpty(dane[3])) kwotaNetto = DecimalParse(dane[3]);

            var prowizja = 0.0M;
            if (!String.IsNullOrEmpty(dane[9])) prowizja = DecimalParse(dane[9]); //ujemna prowizja jest dodatnia!
            // The balance comes from the last column. In the checks below, the first flag found
            // wins, in any letter case: -prowizje takes the fee, -brutto and no flag keep the
            // settlement amount, and -netto adds the fee, so -10.00 with fee 0.50 gives -9.50.
            var saldo = DecimalParse(dane[11]);

            //wg parametrów uzgadniana jest kwota transakcji
            if (ImportParams.ToLower().Contains("-prowizje"))
                kwotaBrutto = prowizja;
            else if (ImportParams.ToLower().Contains("-brutto"))
                kwotaBrutto = Decimal.One * kwotaNetto;
            else if (ImportParams.ToLower().Contains("-netto"))
                kwotaBrutto = kwotaNetto + prowizja;
            else
                kwotaBrutto = kwotaNetto;

            var opis = "";
            // The description holds only the description column, with the leading newline trimmed
            // away.
            if (!String.IsNullOrEmpty(opisUzupelniajacy)) opis += Environment.NewLine + opisUzupelniajacy;
            opis = opis.Trim();

            // No transaction number is passed, and the same date fills both dates.
            return new TransactionBase("", data, data, kwotaBrutto, saldo, typ, opis, "", opisUzupelniajacy, "");
        }
    }
}
