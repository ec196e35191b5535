using dorvaRel.Base.Helpers;
using ITransaction;
using System;
using System.Text.RegularExpressions;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// CitiDirect
    /// </summary>
    public class ImportCSVCitiDirect : ImportCSVBankBase
    {
        private int _LineNo = 0;
        
        /// <summary>
        /// CitiDirect export; its one header line is read and dropped in Prepare.
        /// </summary>
        public ImportCSVCitiDirect()
        {

            Separator = ",";
            DecimalSeparator = ".";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = System.Text.Encoding.UTF8;            
            NewestTransactionsOnTop = true;
        }

        //nazwa importera
        public override string ImporterName
        {
            get
            {
                return "CitiDirect";
            }
        }

        public override void Prepare(string content, System.Text.Encoding enc)
        {
            // wywol bazowa implementacje
            base.Prepare(content, enc);

            // odczytaj i porzuć naglowki pliku i ustaw na linii z danymi
            string headerLine1 = _sr.ReadLine();

        }

        public override void Prepare(string fileName)
        {
            // wywol bazowa implementacje
            base.Prepare(fileName);

            // odczytaj i porzuć naglowki pliku i ustaw na linii z danymi
            string headerLine1 = _sr.ReadLine();

        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            // w trakcie inicjalizacji nie czytaj naglowkow tylko od razu zwracaj pierwszy rekord
            var line = GetNextLine(nonEmpty: false);
            // The counter also grows on the final empty read.
            _LineNo++;
            
            if (string.IsNullOrEmpty(line))
                // jezeli linia z importowanymi danymi jest pusta (lub koniec pliku) - zasugeruj wyczyszczenie stanu operacji importu (zwroc nulla)
                return null;

            #region wczytanie danych

            // wiersz importu ma format:
            //
            //Data Fiskalna,Data Waluty,Opis klienta,Opis banku,Szczegoly transakcji,Kwota w walucie transakcji,,
            //2014-12-31,2014-12-31,,Naliczenie odsetek kapitalizowanych PLN,,0.0,PLN,,
            //
            // kodowanie pliku UTF8, bez BOM (dziala tez z BOM)
            
            string[] oneLineContent = GetLineDataFromCSV(line, Separator[0], ('"').ToString());

            string Typ = "";
            string DataOperacji = oneLineContent[0];
            string DataKsięgowania = oneLineContent[1];
            string OpisKlienta = oneLineContent[2];
            string OpisBanku = oneLineContent[3];
            string Opis = oneLineContent[4];

            Opis = Regex.Replace(Opis, @"[ ]{2,}", " ");
            // The amount is the sixth column ("Kwota w walucie transakcji"), followed by the
            // currency and trailing empty fields: "0.0" gives 0.0.
            string Kwota = oneLineContent[5]; // String Kwota [bez waluty]

            decimal Kwota2 = DecimalParse(Kwota);
            decimal Saldo = 0.0m;
            
            string Opisy = string.Empty;

                        
            if (!string.IsNullOrEmpty(OpisKlienta))           
                Opisy += OpisKlienta;
                                    
            if (!string.IsNullOrEmpty(OpisBanku))
                Opisy = Opisy + System.Environment.NewLine + OpisBanku;

            if (!string.IsNullOrEmpty(Opis))
                Opisy = Opisy + System.Environment.NewLine + Opis;
            
            // definicja rekordu z transakcją (pusty)
            return new TransactionBase(
                typ: Typ, 
                dKsiog: DateParse(DataOperacji),
                dOp: DateParse(DataKsięgowania),
                kwota: Kwota2,
                Saldo: Saldo,
                Kategoria: "", 
                Opis: Opisy,
                transactionPartnerName: OpisKlienta,
                transactionPaymentDetails: Opis,
                transactionPartnerAccountNo: OpisBanku
                
            );

            #endregion

        }

    }
    
}
