/*
 * Configures a tab-separated variant of the Credit Agricole CA24 eBank importer. It changes only
 * the separator, the decimal comma, the dd.MM.yyyy date format, the windows-1250 encoding and the
 * set of header lines it accepts. Reading and parsing rows stay with the class it extends, which
 * gets the accepted headers through the GetAcceptedHeaders override.
 */
using System.Text;
using ITransaction;

namespace dorvaRel.Imports.Banks
{
    public class ImportCSVCreditAgricoleCA24eBankTab : ImportCSVCreditAgricoleCA24eBank
    {
        /// <summary>
        /// One of the two accepted header lines. It differs from the next constant only in its
        /// first column name, "Na rachunku" versus "Z rachunku", so exports starting with either
        /// name are recognised. Columns are tab-separated to match the Separator set below. Several
        /// names such as Adres, Kraj, Okres, Kwota and Prowizja repeat, so a column cannot be found
        /// by its name alone.
        /// </summary>
        private const string HEADER_101_1_202011_OpisSzczegolowy_Tab = "Na rachunku\tKategoria transakcji\tZlecona w\tRodzaj transakcji\tNumer rachunku\tNadawca\tAdres\tKraj\tRachunek nadawcy\tSkrócony numer rachunku\tOdbiorca\tBIC (kod SWIFT) banku odbiorcy\tNazwa banku odbiorcy\tAdres\tKraj\tRachunek odbiorcy\tSkrócony numer rachunku\tTytuł\tZlecający\tNumer telefonu\tOperator\tIdentyfikator doładowania\tNumer karty\tMiejsce transakcji\tMiasto akceptanta\tKraj akceptanta\tNIP płatnika\tTyp identyfikatora uzupełniającego\tIdentyfikator uzupełniający\tTyp wpłaty\tDeklaracja\tNumer deklaracji\tNumer decyzji\tTyp identyfikatora płatnika\tIdentyfikator płatnika\tSymbol formularza lub płatności\tOkres\tIdentyfikator zobowiązania\tNumer zlecenia nabycia\tFundusz\tSubfundusz\tNumer rejestru\tNumer polisy\tOkres\tW tym gotówką\tNIP/NIW\tIdentyfikator płatności\tNumer lokaty\tKrótka nazwa\tProdukt\tOkres\tOpcja odsetkowa\tOpcja zakończenia\tKapitał lokaty\tNaliczone odsetki\tOdsetki bonusowe\tOdsetki\tOdsetki obniżone\tObniżenie oprocentowania\tPodatek od odsetek\tNumer referencyjny\tPriorytet przelewu\tKoszty przelewu pokrywa\tNumer identyfikacyjny przelewu\tData waluty pierwotnego przelewu\tKwota pierwotnego przelewu\tPrzyczyna zwrotu przelewu\tRachunek operacji\tOperacja\tData operacji\tData księgowania\tData waluty\tKwota\tKurs wymiany\tOdsetki od salda pożyczki\tOdsetki karne\tProwizja\tKwota przelewu po pobraniu prowizji\tOpłata pobrana przez Bank zwracający\tKwota transakcji\tKurs\tKwota\tProwizja\tRachunek pobrania prowizji\tSaldo po operacji\tOpis\tUsługa reprezentatywna\tIdentyfikator płatności EE\tNumer transakcji BLIK\tAdres www sklepu\tOpis szczegółowy\tNumer transakcji\tData zawarcia transakcji\tData rozliczenia transakcji\tKwota waluty kupowanej przez Bank\tKwota waluty sprzedawanej przez Bank\tKurs walutowy\tNumer faktury\tNIP odbiorcy\tTekst wolny\tKwota VAT";
        private const string HEADER_101_2_202011_OpisSzczegolowy_Tab = "Z rachunku\tKategoria transakcji\tZlecona w\tRodzaj transakcji\tNumer rachunku\tNadawca\tAdres\tKraj\tRachunek nadawcy\tSkrócony numer rachunku\tOdbiorca\tBIC (kod SWIFT) banku odbiorcy\tNazwa banku odbiorcy\tAdres\tKraj\tRachunek odbiorcy\tSkrócony numer rachunku\tTytuł\tZlecający\tNumer telefonu\tOperator\tIdentyfikator doładowania\tNumer karty\tMiejsce transakcji\tMiasto akceptanta\tKraj akceptanta\tNIP płatnika\tTyp identyfikatora uzupełniającego\tIdentyfikator uzupełniający\tTyp wpłaty\tDeklaracja\tNumer deklaracji\tNumer decyzji\tTyp identyfikatora płatnika\tIdentyfikator płatnika\tSymbol formularza lub płatności\tOkres\tIdentyfikator zobowiązania\tNumer zlecenia nabycia\tFundusz\tSubfundusz\tNumer rejestru\tNumer polisy\tOkres\tW tym gotówką\tNIP/NIW\tIdentyfikator płatności\tNumer lokaty\tKrótka nazwa\tProdukt\tOkres\tOpcja odsetkowa\tOpcja zakończenia\tKapitał lokaty\tNaliczone odsetki\tOdsetki bonusowe\tOdsetki\tOdsetki obniżone\tObniżenie oprocentowania\tPodatek od odsetek\tNumer referencyjny\tPriorytet przelewu\tKoszty przelewu pokrywa\tNumer identyfikacyjny przelewu\tData waluty pierwotnego przelewu\tKwota pierwotnego przelewu\tPrzyczyna zwrotu przelewu\tRachunek operacji\tOperacja\tData operacji\tData księgowania\tData waluty\tKwota\tKurs wymiany\tOdsetki od salda pożyczki\tOdsetki karne\tProwizja\tKwota przelewu po pobraniu prowizji\tOpłata pobrana przez Bank zwracający\tKwota transakcji\tKurs\tKwota\tProwizja\tRachunek pobrania prowizji\tSaldo po operacji\tOpis\tUsługa reprezentatywna\tIdentyfikator płatności EE\tNumer transakcji BLIK\tAdres www sklepu\tOpis szczegółowy\tNumer transakcji\tData zawarcia transakcji\tData rozliczenia transakcji\tKwota waluty kupowanej przez Bank\tKwota waluty sprzedawanej przez Bank\tKurs walutowy\tNumer faktury\tNIP odbiorcy\tTekst wolny\tKwota VAT";


        public ImportCSVCreditAgricoleCA24eBankTab()
        {
            // These assignments replace whatever the base constructor set, because in C# the base
            // constructor runs before this body.
            this.Separator = "\t";
            this.DecimalSeparator = ",";
            this.DateTimeFormat = "dd.MM.yyyy";
            this.Encoding = Encoding.GetEncoding("windows-1250");
            // Tells the base import logic that rows in these files are listed newest first.
            NewestTransactionsOnTop = true;
        }

        public override string ImporterName => "Credit Agricole (CA24 eBank) - tab";

        /// <summary>
        /// Returns both header variants. Matching the file's first line against them is left to the
        /// class this one extends.
        /// </summary>
        protected override string[] GetAcceptedHeaders()
        {
            return new string[] {
                HEADER_101_1_202011_OpisSzczegolowy_Tab,
                HEADER_101_2_202011_OpisSzczegolowy_Tab,
            };
        }
    }
}
