/*
 * Reads a comma-separated ISO-8859-2 transaction list for a private account. Prepare skips the
 * header line. Each call to GetNextTransactionImplementation turns the next line into a
 * TransactionBase until an empty line or the end of data, without filtering by currency.
 * ImportParams picks which amount column becomes the transaction amount, and the raw gross, fee
 * and payout texts stay in the description.
 */
using System;
using ITransaction;

namespace dorvaRel.Imports.CSV
{
    public class ImportCSVDotPayPrywatny : ImportCSVPlatnosciInternetoweBase
    {
        public ImportCSVDotPayPrywatny()
        {
            Separator = ",";
            DecimalSeparator = ".";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = System.Text.Encoding.GetEncoding("ISO-8859-2");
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
            get { return "Dotpay (konto prywatne)"; }
        }

        public override string TemplateDescription
        {
            get
            {
                return "Płatności internetowe->Transakcje";
            }
        }

        #region IImportFile Members


        public override void Prepare(string content, System.Text.Encoding enc)
        {
            base.Prepare(content, enc);

            //nagłówek:
            _sr.ReadLine();          
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);

            //nagłówek:
            _sr.ReadLine();        
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string s = GetNextLine(false);

            if (String.IsNullOrEmpty(s)) return null;

            string[] dane = GetLineDataFromCSV(s, Separator[0], "\"");

            //Numer transakcji,Dane kupującego,Data transakcji,Kwota,Wpłata do sprzedawcy,
            //Prowizja,Bonus Dotpay,Opis,Typ transakcji,Adres internetowy do zwrotu prowizji,
            //Imię i nazwisko kupującego,Adres email kupującego,Pocztowy adres kupującego,Znacznik czasu


            string numerOryginalny = dane[1]; // Numer transakcji,Dane kupującego
            // The first ten characters, the yyyy-MM-dd date, are used for both transaction dates.
            string data = dane[2].Substring(0, 10); // Data transakcji
            decimal kwota = DecimalParse(dane[3]); //Kwota
            string kwotaBrutto = dane[3]; // Kwota
            string wplataDoSprzedawcy = dane[4]; // Wpłata do sprzedawcy
            string prowizja = dane[5]; // Prowizja
            string bonus = dane[6]; // Bonus Dotpay

            // The first flag found wins, in any letter case: -prowizje uses the fee dane[5],
            // -brutto uses dane[3], and -netto uses the payout dane[4]. Without a flag dane[3] is
            // used, so -brutto matches the default. For example, gross 50.00, fee 1.90 and payout
            // 48.10 with -netto gives 48.10.
            if (ImportParams.ToLower().Contains("-prowizje"))
                kwota = DecimalParse(prowizja);
            else if (ImportParams.ToLower().Contains("-brutto"))
                kwota = DecimalParse(kwotaBrutto);
            else if (ImportParams.ToLower().Contains("-netto"))
                kwota = DecimalParse(wplataDoSprzedawcy);
            else //domyślnie
                kwota = DecimalParse(kwotaBrutto);

            // The two columns are joined with a space; Trim removes that space when either one is
            // empty.
            string typ = (dane[12] + " " + dane[11]).Trim(); // Imię i nazwisko kupującego,Adres email kupującego
            string opis = dane[9].Trim(); //Typ transakcji
            string opisUzupelniajacy = dane[8].Trim(); //Opis

            //Znacznik czasu
            string znacznikCzasu = dane[13].Trim();

            string opis2 = "";
            if (!String.IsNullOrEmpty(typ)) opis2 += typ;
            if (!String.IsNullOrEmpty(opisUzupelniajacy)) opis2 += Environment.NewLine + opisUzupelniajacy;
            // The raw texts are always added as "gross|fee|payout", e.g. "50.00|1.90|48.10",
            // whatever amount was chosen.
            opis2 += Environment.NewLine + kwotaBrutto + "|" + prowizja + "|" + wplataDoSprzedawcy;
            if (!String.IsNullOrEmpty(znacznikCzasu)) opis2 += Environment.NewLine + znacznikCzasu;
            if (!String.IsNullOrEmpty(opis)) opis2 += Environment.NewLine + opis;
            opis2 = opis2.Trim();

            // The bonus column goes in the sixth position; typ and opis are also passed
            // separately.
            return new TransactionBase(numerOryginalny, DateParse(data), DateParse(data), kwota, 0.0M, bonus, opis2, typ, opis, "");
            
        }

        #endregion



    }
}
