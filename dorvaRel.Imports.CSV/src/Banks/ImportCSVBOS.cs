using dorvaRel.Base.Helpers;
using ITransaction;
using System;
using System.Text.RegularExpressions;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// BOŚ
    /// </summary>
    public class ImportCSVBOS : ImportCSVBankBase
    {
        /// <summary>
        /// Importer for the BOŚ e-Konto export; rows are in newest-first order.
        /// </summary>
        public ImportCSVBOS()
        {

            Separator = ";";
            DecimalSeparator = ".";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = System.Text.Encoding.GetEncoding("ISO-8859-2");
            NewestTransactionsOnTop  = true;
        }

        //nazwa importera
        public override string ImporterName
        {
            get
            {
                return "BOŚ Bank (Twoje e-Konto)";
            }
        }

        /// <summary>
        /// Inicjalizuje importer dla tresci pliku
        /// </summary>
        /// <param name="content"></param>
        public override void Prepare(string content, System.Text.Encoding enc)
        {
            // wywol bazowa implementacje
            base.Prepare(content, enc);
        }

        /// <summary>
        /// Inicjalizuje importer dla pliku
        /// </summary>
        /// <param name="fileName"></param>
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

            // wiersz importu dla Twoje eKonto ma format:
            //
            // Data operacji;Data Operacji (oryginalna);Opis operacji;Rachunek;Kategoria;Nazwa banku;Szczegóły;Nr transakcji;Kwota;Kwota w PLN
            //
            // Kodowanie pliku: ISO-8859-2

            string[] oneLineContent = GetLineDataFromCSV(line, Separator[0], ('"').ToString());

            // definicja rekordu z transakcją (pusty)
            string Typ = string.Empty;
            string DataOperacji = oneLineContent[1];
            string DataKsięgowania = oneLineContent[0];
            string Opis = oneLineContent[3];
            string Kategoria = oneLineContent[5];

            string NrWlasny = "";  
            // Split never returns an empty array, so the first part of column 6 is always taken,
            // even when it has no bar.
            string[] tabNrWlasny = oneLineContent[6].Split(new string[] { "|" }, StringSplitOptions.None);
            if (tabNrWlasny.Length > 0)
                NrWlasny = tabNrWlasny[0];

            string Opisy = string.Empty;

            // Joins columns from 6 up to five before the end; the last five columns hold the
            // amounts and are not part of the description.
            for (int ctr = 6; ctr <= oneLineContent.Length - 1 - 5; ctr++)
                Opisy = Opisy + (oneLineContent[ctr].Trim() + System.Environment.NewLine);

            // Oczyszczanie Pola Opisy (Zamień wiele kolejnych pionowych kresek na jedną) by było krócej
            Opisy = Regex.Replace(Opisy, @"(\|){1,}", "|"); 
            Opisy = Opisy.Replace("|", System.Environment.NewLine);
            Opisy = Opisy.Trim(); // usunięcie zbędnego spacji



            // Second-to-last column is the operation amount.
            string Kwota = oneLineContent[oneLineContent.Length - 1 - 1].RemoveSpaces(); // String Kwota [bez waluty]

            // Third-to-last column is parsed as the balance.
            string Saldo = oneLineContent[oneLineContent.Length - 1 - 2].RemoveSpaces();



            DateTime mdataOp = DateTime.MinValue;
            DateTime mdataKsieg = DateTime.MinValue;
            decimal mkwotaOp = 0.0m;
            decimal msaldo = 0.0m;

            string strDWaluta = "";

            mkwotaOp = DecimalParse(Kwota);
            msaldo = DecimalParse(Saldo);

            // Credits take the counterparty from column 2 and debits from column 4.
            if (mkwotaOp >= 0)
            {
                strDWaluta = oneLineContent[2];
                Opisy = Opisy + System.Environment.NewLine + strDWaluta;
            }
            else
            {
                strDWaluta = oneLineContent[4];
                Opisy = Opisy + System.Environment.NewLine + strDWaluta;
            }

            mdataOp = DateParse(DataOperacji);
            mdataKsieg = DateParse(DataKsięgowania);
             

            if (!string.IsNullOrEmpty(Kategoria))
            {
                Opisy = Opisy + System.Environment.NewLine + Kategoria;
            }

            // definicja rekordu z transakcją (pusty)
            return new TransactionBase(
                typ: Typ, 
                dKsiog: mdataKsieg,
                dOp: mdataOp,
                kwota: mkwotaOp,
                Saldo: msaldo,
                Kategoria: Opis,
                Opis: Opisy,
                transactionPartnerName: NrWlasny,
                transactionPaymentDetails: Kategoria,
                transactionPartnerAccountNo: strDWaluta
                
            );

            #endregion
        }

    }
}
