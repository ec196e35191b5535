using dorvaRel.Base.Helpers;
using ITransaction;
using System;
using System.Text.RegularExpressions;
using System.Text;


namespace dorvaRel.Imports.Banks
{
    //  ,
    public class ImportCSVCitiBankPrzecinek : ImportCSVBankBase
    {
        /// <summary>
        /// Citi export with comma separators and comma decimals; rows are newest-first.
        /// </summary>
        public ImportCSVCitiBankPrzecinek()
        {

            Separator = ",";
            DecimalSeparator = ",";
            DateTimeFormat = "dd/MM/yyyy";
            Encoding = System.Text.Encoding.UTF8;
            NewestTransactionsOnTop = true;
        }

        //nazwa importera
        public override string ImporterName
        {
            get
            {
                return "Citi Bank - przecinek";
            }
        }

        public override void Prepare(string content, Encoding enc)
        {
            // wywol bazowa implementacje
            base.Prepare(content, enc);
                                    
        }

        public override void Prepare(string fileName)
        {
            // wywol bazowa implementacje
            base.Prepare(fileName);

        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            // w trakcie inicjalizacji nie czytaj naglowkow tylko od razu zwracaj pierwszy rekord
            var line = GetNextLine(nonEmpty: false);
            if (string.IsNullOrEmpty(line))
                // jezeli linia z importowanymi danymi jest pusta (lub koniec pliku) - zasugeruj wyczyszczenie stanu operacji importu (zwroc nulla)
                return null;

            #region wczytanie danych
           
            // kodowanie pliku UTF8, bez BOM (dziala tez z BOM)


            // potrojne cudzyslowy aby przetworzyc wyrazenie regexowe z \" oraz liczby bez cudzyslowia 
            bool containsTripleQuotesAround = false;
            // Some rows wrap each field in doubled quotes; the line is reshaped so the splitter
            // can use "\"\"" as the quote mark.
            if (line.Contains("\"\",\"\"") && line.EndsWith("\"\"\""))
            {
                containsTripleQuotesAround = true;
                // Drops the last quote and prepends one so every field, including the first and
                // last, has a doubled quote.
                line = line.Remove(line.Length - 1); // usun ostatni znak
                line = "\"" + line;                  // dodaj cudzyslow na poczatku
                // Index 12 fits a leading quote pair plus a ten-character date such as 13/08/2015;
                // other date lengths break the reshaping.
                line = line.Insert(12, "\"\"");      // daj potrojne cudzyslowy w dacie
            }

            string[] oneLineContent = GetLineDataFromCSV(line, Separator[0], (containsTripleQuotesAround ? "\"\"" : "\""));


            // definicja rekordu z transakcją (pusty)        
            string Typ = "";
            string Opis = oneLineContent[5];
            DateTime DataOperacji = DateParse(oneLineContent[0]); // format: 13/08/2015, numer dnia-miesiącaRok
            // The file has one date, used for both operation and booking date.
            DateTime DataSystemowa = DateParse(oneLineContent[0]);
            string Kategoria = "";
            string NumerZrodlowy = "";
            string NumerDocelowy = "";
            string LiniaOpisu = oneLineContent[1].Trim();                   
            
            // oczyszczanie z podwojnych (i wiecej) spacji
            LiniaOpisu = Regex.Replace(LiniaOpisu, @"[ ]{2,}", " ");
                                                                     
            // Dots are thousand separators here and are removed before the comma-decimal parse, so
            // "1.234,56" gives 1234.56.
            decimal Kwota = DecimalParse(oneLineContent[2].Replace(".", ""));
            decimal Saldo = DecimalParse(oneLineContent[3].Replace(".", ""));


            // definicja rekordu z transakcją (pusty)
            return new TransactionBase(
                typ: Typ, 
                dKsiog: DataSystemowa,
                dOp: DataOperacji,
                kwota: Kwota,
                Saldo: Saldo,
                Kategoria: Opis, 
                Opis: LiniaOpisu, 
                transactionPartnerName: NumerDocelowy,
                transactionPaymentDetails: NumerZrodlowy,
                transactionPartnerAccountNo: Kategoria
                
            );

            #endregion
        }

    }

    //  TAB
    public class ImportCSVCitiBankTab : ImportCSVBankBase
    {
        /// <summary>
        /// Same Citi layout as the comma variant, but tab-separated and with no doubled-quote
        /// handling.
        /// </summary>
        public ImportCSVCitiBankTab()
        {

            Separator = "\t";
            DecimalSeparator = ",";
            DateTimeFormat = "dd/MM/yyyy";
            Encoding = System.Text.Encoding.UTF8;
            NewestTransactionsOnTop = true;
        }

        //nazwa importera
        public override string ImporterName
        {
            get
            {
                return "Citi Bank - tab";
            }
        }

        public override void Prepare(string content, Encoding enc)
        {
            // wywol bazowa implementacje
            base.Prepare(content, enc);
                                    
        }

        public override void Prepare(string fileName)
        {
            // wywol bazowa implementacje
            base.Prepare(fileName);

        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            // w trakcie inicjalizacji nie czytaj naglowkow tylko od razu zwracaj pierwszy rekord
            var line = GetNextLine(nonEmpty: false);
            if (string.IsNullOrEmpty(line))
                // jezeli linia z importowanymi danymi jest pusta (lub koniec pliku) - zasugeruj wyczyszczenie stanu operacji importu (zwroc nulla)
                return null;

            #region wczytanie danych

            // kodowanie pliku UTF8, bez BOM (dziala tez z BOM)
            
            string[] oneLineContent = GetLineDataFromCSV(line, Separator[0], ('"').ToString());


            // definicja rekordu z transakcją (pusty)        
            string Typ = "";
            string Opis = oneLineContent[5];
            DateTime DataOperacji = DateParse(oneLineContent[0]); // format: 13/08/2015, numer dnia-miesiącaRok
            DateTime DataSystemowa = DateParse(oneLineContent[0]);
            string Kategoria = "";
            string NumerZrodlowy = "";
            string NumerDocelowy = "";
            string LiniaOpisu = oneLineContent[1].Trim();                   
            
            // oczyszczanie z podwojnych (i wiecej) spacji
            LiniaOpisu = Regex.Replace(LiniaOpisu, @"[ ]{2,}", " ");
                                                                     
            // Dots are removed as thousand separators before parsing with a comma decimal.
            decimal Kwota = DecimalParse(oneLineContent[2].Replace(".", ""));
            decimal Saldo = DecimalParse(oneLineContent[3].Replace(".", ""));


            // definicja rekordu z transakcją (pusty)
            return new TransactionBase(
                typ: Typ, 
                dKsiog: DataSystemowa,
                dOp: DataOperacji,
                kwota: Kwota,
                Saldo: Saldo,
                Kategoria: Opis, 
                Opis: LiniaOpisu, 
                transactionPartnerName: NumerDocelowy,
                transactionPaymentDetails: NumerZrodlowy,
                transactionPartnerAccountNo: Kategoria
                
            );

            #endregion
        }

    }
}
