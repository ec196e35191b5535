/*
 * Reads ING iMoje transaction exports (semicolon-separated, UTF-8) and turns each data row into a
 * TransactionBase. Either Prepare overload opens the source through the base class, then
 * PrepareCheck reads the first line into _header and validates it against the 24-, 25- and
 * 38-column layouts. GetNextTransactionImplementation uses _header to pick one of two row parsers.
 * Each parser skips rows whose currency differs from AccountCurrency, returns null when no line is
 * left, and picks the amount by the -prowizje, -brutto or -netto import parameter.
 */
using System;
using System.Text;
using ITransaction;
using dorvaRel.Base.Helpers;

namespace dorvaRel.Imports.CSV
{
    public class ImportCSVINGiMoje : ImportCSVPlatnosciInternetoweBase
    {
        //TransakcjaPrzyklad.CsvWersja24Kolumny
        const string HEADER_COL24 = @"""Identyfikator transakcji"";""Typ"";""Kwota transakcji"";""Numer zamówienia"";""Tytuł"";""Status"";""Wypłacona"";""Data rozstrzygnięcia"";""Data transakcji"";""Data aktualizacji"";""Waluta"";""Kanał płatności"";""Metoda płatności"";""Identyfikator sklepu"";""Nazwa sklepu"";""Imię i nazwisko płatnika"";""Telefon płatnika"";""Email płatnika"";""Transakcja powiązana"";""Kwota prowizji"";""Kwota wypłaty"";""Kwota wypłaty (łączna)"";""Data wypłaty"";""Numer konta wypłaty""";
        //TransakcjaPrzyklad.Csv25Kolumn - tytul wuplaty
        const string HEADER_COL25 = @"Identyfikator transakcji;Typ;Kwota transakcji;Numer zamówienia;Tytuł;Status;Wypłacona;Data rozstrzygnięcia;Data transakcji;Data aktualizacji;Waluta;Kanał płatności;Metoda płatności;Identyfikator sklepu;Nazwa sklepu;Imię i nazwisko płatnika;Telefon płatnika;Email płatnika;Transakcja powiązana;Kwota prowizji;Kwota wypłaty;Kwota wypłaty (łączna);Numer konta wypłaty;Tytuł wypłaty;Data wypłaty";
        //TransakcjaPrzyklad.Csv38kolumn - dodatkowe pola                 
        const string HEADER_COL38 = @"Identyfikator transakcji;Typ;Kwota transakcji;Numer zamówienia;RRN;BIN;Tytuł;Status;Wypłacona;Powód odrzucenia;Data rozstrzygnięcia;Data transakcji;Data aktualizacji;Waluta;Kanał płatności;Metoda płatności;Liczba rat;Identyfikator sklepu;Nazwa sklepu;Imię i nazwisko płatnika;Imię i nazwisko posiadacza karty;Telefon płatnika;Email płatnika;Identyfikator BLIK;Adres wysyłki - Imię;Adres wysyłki - Nazwisko;Adres wysyłki - Nazwa firmy;Adres wysyłki - Ulica;Adres wysyłki - Kod pocztowy;Adres wysyłki - Miasto;Adres wysyłki - Kod kraju;Transakcja powiązana;Kwota prowizji;Kwota wypłaty;Kwota wypłaty (łączna);Numer konta wypłaty;Tytuł wypłaty;Transakcje za dzień;Data wypłaty";

        /// <summary>
        /// The first line of the file, read by PrepareCheck. It stays null until one of the Prepare
        /// overloads has run, so GetNextTransactionImplementation must not be called before
        /// Prepare.
        /// </summary>
        string _header;

        public ImportCSVINGiMoje():base()
        {
            // Comma decimals match amounts such as "12,50". The yyyy-MM-dd format is ten
            // characters long, which is why the row parsers cut date fields to ten characters.
            Separator = ";";
            DecimalSeparator = ",";
            Encoding = Encoding.UTF8;
            DateTimeFormat = "yyyy-MM-dd";
            NewestTransactionsOnTop = true;

            // The parameter help is put in front of whatever Info the base constructor already
            // set, so the base text stays at the end.
            this.Info =
@"Parametry importu:
-Brutto - import operacji w kwocie brutto (Kwota wypłaty)
-Netto - import operacji w kwocie netto (po odjęciu prowizji) (Kwota wypłaty - Kwota prowizji)
-Prowizje - import prowizji (Kwota prowizji)
" + Environment.NewLine + this.Info;
        }

        public override string ImporterName => "ING iMoje";

        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);
            PrepareCheck();
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            PrepareCheck();
        }


        /// <summary>
        /// Must run right after base.Prepare so that ReadLine takes the header line and the row
        /// parsers start at the first data row. RemoveQuotes is applied to the candidate headers
        /// and to the read line alike, so the quoted 24-column header and the unquoted 25- and
        /// 38-column headers are compared in the same form.
        /// </summary>
        private void PrepareCheck()
        {
            _header = _sr.ReadLine();

            ValidateHeaders(new string[] {  HEADER_COL24.RemoveQuotes(),
                                            HEADER_COL25.RemoveQuotes(),
                                            HEADER_COL38.RemoveQuotes() }, _header.RemoveQuotes());
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            // _header must equal HEADER_COL38, with quotes removed on both sides, to use the
            // 38-column parser. Every other accepted header goes to the 24/25 parser.
            if (_header.RemoveQuotes() == HEADER_COL38.RemoveQuotes())
                return GetNextTransactionImplementation_COL38();
            else
                return GetNextTransactionImplementation_COL24_25();
        }

        /// <summary>
        /// Parses one row of the 38-column layout. In this layout the currency is at index 13 and
        /// the fee and payout amounts are at indices 32 to 34.
        /// </summary>
        private ITransaction.ITransaction GetNextTransactionImplementation_COL38()
        {

            string[] data = null;
            string cur = "";

            //pobierz linie aż do końca lub do właściwej waluty
            do
            {
                string dataStr = GetNextLine(false);
                if (dataStr == null)
                    return null;
                else
                {
                    data = GetLineDataFromCSV(dataStr, Separator[0], "\"");
                    // Upper-casing only the file value means a row matches only if AccountCurrency
                    // is itself upper case. Rows in other currencies are read and dropped inside
                    // the loop, and the method returns the next matching row or null at end of
                    // data.
                    cur = data[13].ToUpper();
                }
            }
            while (this.AccountCurrency != cur);


            string numerOperacji = data[0];
            string typOperacji = data[1];
            decimal amount = DecimalParse(data[2]);

            string zew_id = data[3];
            string tytul_operacji = data[6];
            string status = data[7];
            string wyplacona = data[8];

            // Only the first ten characters of each date field are parsed, so any time part is
            // ignored. A field shorter than ten characters makes Substring throw
            // ArgumentOutOfRangeException.
            DateTime dtData = DateParse(data[10].Substring(0, 10));
            DateTime dtData2 = DateParse(data[11].Substring(0, 10));
            DateTime dtData3 = DateParse(data[12].Substring(0, 10));

            string kanalPlatnosci = data[14];
            string metodaPlatnosci = data[15];
            string idSklepu = data[17];
            string nazwaSklepu = data[18];
            string platnik = data[19];
            
            string telefonPlatnika = data[21];
            string emailKupujacego = data[22];

            string wyplata_opis = data[30];

            decimal prowizja = DecimalParse(data[32]);
            decimal wyplata_wartosc = DecimalParse(data[33]);
            decimal wyplata_wartosc_laczna = DecimalParse(data[34]);



            // The comparison ignores case, so a Typ of "Zwrot" with Kwota transakcji "12,50"
            // becomes -12.50. This sign change reaches the result only through the -brutto branch
            // and the default branch; -netto and -prowizje use other columns.
            if (typOperacji.ToLower() == "zwrot")
                amount = amount * -1;

            // The parameters are tested in a fixed order, so -prowizje wins over the others if
            // several are given. The fee is negated, so a fee of 0,35 gives -0.35. -netto takes
            // Kwota wypłaty as it stands. If no parameter is given, the amount is the same as with
            // -brutto.
            decimal amount2 = amount;

            //ustal wartość zależnie od parametru
            if (ImportParams.ToLower().Contains("-prowizje"))
                amount2 = -1 * prowizja;
            else if (ImportParams.ToLower().Contains("-brutto"))
                amount2 = amount;
            else if (ImportParams.ToLower().Contains("-netto"))
                amount2 = wyplata_wartosc;
            else
                amount2 = amount;


            //dodatkowe dane
            string additionalInfo = "";

            // Payer, email and title are joined with newlines in that order, and each part is
            // added only when it is non-empty.
            if (!String.IsNullOrEmpty(platnik))
                additionalInfo += platnik;

            if (!String.IsNullOrEmpty(emailKupujacego))
                additionalInfo += Environment.NewLine + emailKupujacego;

            if (!String.IsNullOrEmpty(tytul_operacji))
                additionalInfo += Environment.NewLine + tytul_operacji;

            // Removes the leading newline left when the payer is empty but a later part is
            // present.
            additionalInfo = additionalInfo.Trim();

            // Data transakcji (dtData2) is passed for both date arguments. The other parsed dates
            // do not reach the transaction.
            return new TransactionBase(numerOperacji,
                                       dtData2,
                                       dtData2,
                                       amount2,
                                       OperationExchangePriceMultiplier,
                                       typOperacji,
                                       additionalInfo,
                                       platnik,
                                       tytul_operacji,
                                       "");
        }

        /// <summary>
        /// Shared by the 24- and 25-column layouts, whose columns agree from index 0 to 21. They
        /// differ only after Kwota wypłaty (łączna), and those later columns are not read.
        /// </summary>
        private ITransaction.ITransaction GetNextTransactionImplementation_COL24_25()
        {
            string[] data = null;
            string cur = "";

            //pobierz linie aż do końca lub do właściwej waluty
            do
            {
                string dataStr = GetNextLine(false);
                if (dataStr == null)
                    return null;
                else
                {
                    data = GetLineDataFromCSV(dataStr, Separator[0], "\"");
                    // Currency is at index 10 in these layouts. The same upper-case match against
                    // AccountCurrency applies as in the 38-column parser.
                    cur = data[10].ToUpper();
                }
            }
            while (this.AccountCurrency != cur);


            string numerOperacji = data[0];
            string typOperacji = data[1];
            decimal amount = DecimalParse(data[2]);

            string zew_id = data[3];
            string tytul_operacji = data[4];
            string status = data[5];
            string wyplacona = data[6];
                       

            // Indices 7 to 9 are the three date columns. As in the 38-column parser, only Data
            // transakcji (index 8) is used in the result.
            DateTime dtData = DateParse(data[7].Substring(0, 10));
            DateTime dtData2 = DateParse(data[8].Substring(0, 10));
            DateTime dtData3 = DateParse(data[9].Substring(0, 10));


            string kanalPlatnosci = data[11];
            string metodaPlatnosci = data[12];
            string idSklepu = data[13];
            string nazwaSklepu = data[14];
            string platnik = data[15];
            string telefonPlatnika = data[16];
            string emailKupujacego = data[17];
            string transakcjaPowiazana = data[18];


            // Fee, payout and total payout sit at indices 19 to 21 in both the 24- and 25-column
            // headers.
            decimal prowizja = DecimalParse(data[19]);
            decimal wyplata_wartosc = DecimalParse(data[20]);
            decimal wyplata_wartosc_laczna = DecimalParse(data[21]);


            // Same refund negation and amount selection as the 38-column parser, so the two
            // parsers give the same amounts for the same values.
            if (typOperacji.ToLower() == "zwrot")
                amount = amount * -1;

            decimal amount2 = amount;

            //ustal wartość zależnie od parametru
            if (ImportParams.ToLower().Contains("-prowizje"))
                amount2 = -1 * prowizja;
            else if (ImportParams.ToLower().Contains("-brutto"))
                amount2 = amount;
            else if (ImportParams.ToLower().Contains("-netto"))
                amount2 = wyplata_wartosc;
            else
                amount2 = amount;

            

            //dodatkowe dane
            string additionalInfo = "";            

            if (!String.IsNullOrEmpty(platnik))
                additionalInfo += platnik;

            if (!String.IsNullOrEmpty(emailKupujacego))
                additionalInfo += Environment.NewLine + emailKupujacego;
            
            if (!String.IsNullOrEmpty(tytul_operacji))
                additionalInfo += Environment.NewLine + tytul_operacji;

            additionalInfo = additionalInfo.Trim();

            // The fields passed here are the same as in the 38-column parser; only the indices
            // they were read from differ.
            return new TransactionBase(numerOperacji,
                                       dtData2,
                                       dtData2,
                                       amount2,
                                       OperationExchangePriceMultiplier,
                                       typOperacji,
                                       additionalInfo,
                                       platnik,
                                       tytul_operacji,
                                       "");
        }
        
    }
}
