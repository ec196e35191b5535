/*
 * Reads a semicolon-separated UTF-8 list of account operations. Prepare reads the first line,
 * drops its double quotes and checks it against HEADER. GetNextTransactionImplementation then
 * skips rows whose currency column differs from AccountCurrency and builds a TransactionBase from
 * the next match. The sign of the amount decides whether the sender's or the recipient's name and
 * account describe the counterparty.
 */
using System;
using System.Text;
using ITransaction;

namespace dorvaRel.Imports.CSV
{
    public class ImportCSVWalutomat : ImportCSVPlatnosciInternetoweBase
    {
        private const string HEADER = "Ident.;Data/czas;Kwota;Saldo;Waluta;Typ;Storno;Zlecenie;Z rachunku;Na rachunek;Nazwa nadawcy;Adres nadawcy;Nazwa odbiorcy;Adres odbiorcy;Tytuł;Operator;Identyfikator operatora;Zlecony przez;SEPA TRN";
        /// <summary>
        /// Holds the header line read by PrepareCheck, with its quotes removed.
        /// </summary>
        protected string _header;

        public ImportCSVWalutomat()
        {
            Separator = ";";
            DecimalSeparator = ".";
            Encoding = System.Text.Encoding.UTF8;
            DateTimeFormat = "dd.MM.yyyy";
            NewestTransactionsOnTop = true;
        }




        public override string ImporterName
        {
            get { return "Walutomat - transakcje (CSV)"; }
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
            // GetNextLine is called with false here and with true for transaction rows.
            _header = GetNextLine(false);
            _header = _header.Replace("\"", "");
            this.ValidateHeader(HEADER.Replace("\"", ""), _header);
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

                // dane[4] is the currency column, upper-cased before comparing.
                waluta = dane[4].ToUpper();
            } while (AccountCurrency != waluta);

            var numer_oryginalny = dane[0];
            // Only the first ten characters, the dd.MM.yyyy date, are parsed.
            var data = DateParse(dane[1].Substring(0, 10));
            var kwota = DecimalParse(dane[2]);
            var saldo = DecimalParse(dane[3]);

            var typ = dane[5].Trim();
            var z_rachunku = dane[8];
            var na_rachunek = dane[9];
            var nazwa_nadawcy = dane[10];
            var nazwa_odbiorcy = dane[12];
            // A negative amount uses the recipient's name and account, any other amount the
            // sender's. For example, -50.00 takes dane[12] and dane[9], while 50.00 takes dane[10]
            // and dane[8].
            var kontrahent = kwota < 0 ? nazwa_odbiorcy : nazwa_nadawcy;
            var adres = kwota < 0 ? na_rachunek : z_rachunku;
            var opisUzupelniajacy = dane[14];

            var opis = "";
            if (!String.IsNullOrEmpty(kontrahent)) opis += Environment.NewLine + kontrahent;
            if (!String.IsNullOrEmpty(adres)) opis += Environment.NewLine + adres;
            if (!String.IsNullOrEmpty(opisUzupelniajacy)) opis += Environment.NewLine + opisUzupelniajacy;
            opis = opis.Trim();

            // If counterparty, account and title are all empty, the operation type becomes the
            // description.
            if (String.IsNullOrEmpty(opis)) opis += typ;


            return new TransactionBase(numer_oryginalny, data, data, kwota, saldo, typ, opis, kontrahent, opisUzupelniajacy, adres);
        }
    }
}
