/*
 * Turns a semicolon-separated UTF-8 export into TransactionBase objects, one for each completed
 * row in the account's currency. Prepare lets the base set up the reader _sr and then checks the
 * first line against HEADER. GetNextTransactionImplementation reads lines through GetNextLine and
 * skips rows until one matches AccountCurrency and the status "zakończona". It then maps that
 * row's columns by position, and ImportParams chooses which column becomes the amount.
 */
using System;
using System.Linq;
using System.Text;
using ITransaction;


namespace dorvaRel.Imports.CSV
{
    public class ImportCSVCashbill : ImportCSVPlatnosciInternetoweBase
    {
        //nagłówek:
        private const string HEADER =
            "\"Identyfikator\";\"Sklep\";\"Metoda płatności\";\"Data utworzenia\";\"Data zakończenia\";\"Tytuł\";\"Opis\";" +
            "\"Kwota\";\"Waluta\";\"Prowizja\";\"Zwroty kwota\";\"Zwroty liczba\";\"Email\";\"Imię i nazwisko\";\"Dane Bankowe\";" +
            "\"Status\";\"Status wewnętrzny\"";

        public ImportCSVCashbill()
        {
            Separator = ";";
            DecimalSeparator = ",";
            Encoding = System.Text.Encoding.UTF8;
            DateTimeFormat = "yyyy-MM-dd";
            NewestTransactionsOnTop = true;
            Info =
                @"Parametry importu:
-Brutto - import operacji w kwocie brutto (bez potrąceń)
-Netto - import operacji w kwocie netto (po odjęciu prowizji)
-Prowizje - import prowizji
-Zwroty - import zwrotów
" + Environment.NewLine + Info;

        }



        public override string ImporterName
        {
            get { return "Cashbill - transakcje (CSV)"; }
        }

        public override string TemplateDescription
        {
            get
            {
                return "Lista transakcji ze statusem \"zakończona\"";
            }
        }



        #region IImportFile Members


        /// <summary>
        /// PrepareCheck runs after the base call, so the header is the first line it reads from
        /// _sr.
        /// </summary>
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
            //Identyfikator;Sklep;Metoda płatności;Data utworzenia;Data zakończenia;Tytuł;Opis;Kwota;Waluta;Prowizja;
            //Zwroty kwota;Zwroty liczba;Email;Imię i nazwisko;Dane Bankowe;Status;Status wewnętrzny
            var s = _sr.ReadLine();
                // The line comes straight from _sr, not through GetNextLine; HEADER keeps the
                // double quotes around each column name.
                ValidateHeader(HEADER,s);
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            var dane = new string[]{};
            var waluta = "";
            var status = "";

            do
            {
                var s = GetNextLine(false);

                // A null line ends the import, even while rows of another currency or status are
                // being skipped.
                if (s == null) return null;

                dane = GetLineDataFromCSV(s, Separator[0], "\"");

                //Waluta,Status
                waluta = dane[8].ToUpper();
                // Casing lets "pln" or "Zakończona" match; AccountCurrency is compared as it
                // stands.
                status = dane[15].ToLower();
            } while (AccountCurrency != waluta || status != "zakończona");

            //Identyfikator;Sklep;Metoda płatności;Data utworzenia;Data zakończenia;Tytuł;Opis;Kwota;Waluta;Prowizja;
            //Zwroty kwota;Zwroty liczba;Email;Imię i nazwisko;Dane Bankowe;Status;Status wewnętrzny

            string numerOryginalny = dane[0];
            string nazwaSklepu = dane[1];
            string metoda = dane[2].Trim();
            // The first ten characters are the yyyy-MM-dd date, so any time after them is dropped;
            // a shorter value makes Substring throw.
            DateTime data = DateParse(dane[3].Substring(0, 10));
            DateTime dataKoncowa = DateParse(dane[4].Substring(0, 10));
            string tytul = dane[5];
            string opis = dane[6];
            decimal kwota = DecimalParse(dane[7]);
            decimal prowizja = DecimalParse(dane[9]);
            // dane[10] is the refund-amount column. In the checks below, the first flag found in
            // ImportParams wins, in any letter case: -prowizje takes the fee, -zwroty the refund
            // amount, -brutto keeps Kwota, and -netto adds the fee, so 100,00 with fee -2,50 gives
            // 97,50. With no flag, Kwota is kept.
            decimal prowizjaZwrot = DecimalParse(dane[10]);
            
            //wg parametrów uzgadniana jest kwota transakcji
            if(ImportParams.ToLower().Contains("-prowizje"))
                kwota = prowizja;
            else if (ImportParams.ToLower().Contains("-zwroty"))
                kwota = prowizjaZwrot;
            else if (ImportParams.ToLower().Contains("-brutto"))
                kwota = Decimal.One*kwota;
            else if (ImportParams.ToLower().Contains("-netto"))
                kwota = kwota + prowizja;

            string email = dane[12];
            string imieINazwisko = dane[13];
            string opisUzupelniajacy = "";

            // Each part goes on its own line only when it is non-empty; Trim then drops the
            // leading newline.
            if (!String.IsNullOrEmpty(imieINazwisko)) opisUzupelniajacy += Environment.NewLine + imieINazwisko;
            if (!String.IsNullOrEmpty(email)) opisUzupelniajacy += Environment.NewLine + email;
            if (!String.IsNullOrEmpty(opis)) opisUzupelniajacy += Environment.NewLine + opis;
            opisUzupelniajacy = opisUzupelniajacy.Trim();

            return new TransactionBase(numerOryginalny, data, dataKoncowa, kwota, 0.0M, 
                metoda, opisUzupelniajacy, imieINazwisko, opis, "");
        }



        #endregion

    }
}
