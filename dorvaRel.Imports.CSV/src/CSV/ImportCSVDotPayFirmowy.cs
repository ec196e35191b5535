/*
 * Reads a semicolon-separated UTF-8 transaction list for a business account. Prepare skips the
 * first line, which holds the period. Each call to GetNextTransactionImplementation skips empty
 * lines and rows whose currency column differs from AccountCurrency, then builds a TransactionBase
 * from the first matching row. ImportParams picks which amount column becomes the transaction
 * amount, and the raw amount, fee and payout are kept in the description.
 */
using System;
using ITransaction;

namespace dorvaRel.Imports.CSV
{
    public class ImportCSVDotPayFirmowy : ImportCSVPlatnosciInternetoweBase
    {
        public ImportCSVDotPayFirmowy()
        {
            Separator = ";";
            DecimalSeparator = ".";
            Encoding = System.Text.Encoding.UTF8;
            DateTimeFormat = "dd-MM-yyyy";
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
            get { return "Dotpay (konto firmowe)"; }
        }

        public override string TemplateDescription
        {
            get
            {
                return "Płatności->Lista transakcji";
                
            }
        }


        #region IImportFile Members


        public override void Prepare(string content, System.Text.Encoding enc)
        {
            base.Prepare(content, enc);

            //pierwsza linia zawiera informację o okresie
            _sr.ReadLine();          
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);

            //pierwsza linia zawiera informację o okresie
            _sr.ReadLine();          
        }


        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string [] dane = new string[]{};
            string waluta = "";
            
            do
            {
                var s = GetNextLine(false);

                if (s == null) return null;

                // continue jumps to the while test; waluta still holds a value that did not match,
                // so reading goes on to the next line.
                if (s == "") continue;

                dane = GetLineDataFromCSV(s, Separator[0], "\"");

                // dane[1] is the currency column, upper-cased before comparing.
                waluta = dane[1].ToUpper();
            } while (AccountCurrency != waluta);

         
            // ID sprzedawcy;Waluta;Data transakcji;Kwota transakcji;Wpłata do sprzedawcy;
            // Bonus z tytułu 15 zakupów;Prowizja należna Dotpay;Opłata za ;Opłata za ;Opłata za ;Kwota do

            string numerOryginalny = dane[4]; // ID transakcji
            // Only the first ten characters, the dd-MM-yyyy date, are parsed.
            string data = dane[2].Substring(0, 10); // Data transakcji
            
            decimal kwota = DecimalParse(dane[7]); //Kwota
            string kwotaBrutto = dane[8]; // kwota
            string wplataDoSprzedawcy = dane[10]; // Wpłaty na rachunek sprzedawcy
            string prowizja = dane[9]; // Prowizja należna Dotpay

            // The first flag found in ImportParams wins, in any letter case: -prowizje uses
            // dane[9], -brutto uses dane[8], and -netto uses the payout dane[10]. With no flag the
            // gross dane[8] is used, so -brutto and no flag give the same amount.
            if(ImportParams.ToLower().Contains("-prowizje"))
                kwota = DecimalParse(prowizja);
            else if (ImportParams.ToLower().Contains("-brutto"))
                kwota = DecimalParse(kwotaBrutto);
            else if (ImportParams.ToLower().Contains("-netto"))
                kwota = DecimalParse(wplataDoSprzedawcy);
            else //domyślnie
                kwota = DecimalParse(kwotaBrutto);

            // The two columns are joined with a space; Trim removes that space when either column
            // is empty.
            var typ = (dane[15] + " " + dane[16]).Trim(); // Imię i nazwisko kupującego, Adres email kupującego
            string opis = dane[12].Trim(); // wartości subskrybenta
            string opisUzupelniajacy = dane[17].Trim(); // Opis
            string opisDodatkowy = dane[11].Trim();


            string opis2 = "";
            if (!String.IsNullOrEmpty(typ)) opis2 += typ;
            if (!String.IsNullOrEmpty(opisUzupelniajacy)) opis2 += Environment.NewLine + opisUzupelniajacy;
            // The raw gross, fee and payout texts are always appended as "gross|fee|payout", e.g.
            // "100.00|2.50|97.50", whatever amount was chosen.
            opis2 += Environment.NewLine + kwotaBrutto + "|" + prowizja + "|" + wplataDoSprzedawcy;
            if (!String.IsNullOrEmpty(opisDodatkowy)) opis2 += Environment.NewLine + opisDodatkowy;
            if (!String.IsNullOrEmpty(opis)) opis2 += Environment.NewLine + opis;
            opis2 = opis2.Trim();

            // dane[5] goes in the sixth position; typ and opis are also passed separately.
            return new TransactionBase(numerOryginalny, DateParse(data), DateParse(data), kwota, 0.0M, dane[5], opis2, typ, opis, "");
            
        }



        #endregion
 



    }
}
