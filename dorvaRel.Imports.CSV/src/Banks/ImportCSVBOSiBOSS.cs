using dorvaRel.Base.Helpers;
using ITransaction;
using System;
using System.Text.RegularExpressions;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// BOŚ
    /// </summary>
    public class ImportCSVBOSiBOSS : ImportCSVBankBase
    {
        /// <summary>
        /// Importer for the iBOSS export: comma-separated, compact dates like 20150331.
        /// </summary>
        public ImportCSVBOSiBOSS()
        {

            Separator = ",";
            DecimalSeparator = ".";
            DateTimeFormat = "yyyyMMdd";
            Encoding = System.Text.Encoding.GetEncoding("ISO-8859-2");
            
        }

        //nazwa importera
        public override string ImporterName
        {
            get
            {
                return "BOŚ Bank (iBOSS)";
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

            // Kodowanie pliku: ISO-8859-2

            string[] oneLineContent = GetLineDataFromCSV(line, Separator[0], ('"').ToString());

            // definicja rekordu z transakcją (pusty)
            string Typ = string.Empty;
            string DataOperacji = oneLineContent[1];
            // Only one date column is used for both operation and booking date.
            string DataKsięgowania = oneLineContent[1];
            // The amount comes without a decimal point in grosze; a dot is put before the last two
            // digits, so "12345" becomes "123.45". A value shorter than two characters makes
            // Insert throw.
            string Kwota = oneLineContent[2].Insert(oneLineContent[2].Length-2,"."); // String Kwota [bez waluty]
            string Saldo = "0.00";
            decimal mkwotaOp = DecimalParse(Kwota);
            decimal msaldo = DecimalParse(Saldo);
            string Opis = string.Empty;
            string NrWlasny = "";
            string Opisy = string.Empty;

            string strNrWlasny = oneLineContent[11].Trim();
            string TypOp = oneLineContent[5];
            string strOpis = oneLineContent[6];
            string NrDoc = "";

            // Credits take the text from columns 5 and 7, debits from columns 6 and 8.
            if (mkwotaOp >= 0)
            {
                Opis = TypOp;
                NrWlasny = oneLineContent[7];
                Opisy = Opisy + oneLineContent[7] + "|" + Opis + "|" + strNrWlasny;
            }
            else
            {
                Opis = strOpis;
                NrWlasny = oneLineContent[8];
                Opisy = Opisy + oneLineContent[8] + "|" + Opis + "|" + strNrWlasny;
            }

            // Split always yields at least one part, so NrDoc is the text before the first bar, or
            // the whole field.
            string[] tabNrWlasny = NrWlasny.Split(new string[] { "|" }, StringSplitOptions.None);
            if (tabNrWlasny.Length > 0)
                NrDoc = tabNrWlasny[0];

            // Oczyszczanie Pola Opisy (Zamień wiele kolejnych pionowych kresek na jedną) by było krócej
            Opisy = Regex.Replace(Opisy, @"(\|){1,}", "|"); 
            Opisy = Opisy.Replace("|", System.Environment.NewLine);
            Opisy = Opisy.Trim(); // usunięcie zbędnego spacji

            DateTime mdataOp = DateTime.MinValue;
            DateTime mdataKsieg = DateTime.MinValue;

            mdataOp = DateParse(DataOperacji);
            mdataKsieg = DateParse(DataKsięgowania);

            // Oczyszczanie pola Typ (Zmiana wielu spacji na jedną)
            strNrWlasny = Regex.Replace(strNrWlasny, @"(\|){1,}", " ");
            strNrWlasny = Regex.Replace(strNrWlasny, @"[ ]{2,}", " ");   
            strNrWlasny = strNrWlasny.Trim(); // usunięcie zbędnego spacji

            // definicja rekordu z transakcją (pusty)
            return new TransactionBase(
                typ: Typ, 
                dKsiog: mdataOp, 
                dOp: mdataKsieg,
                kwota: mkwotaOp,
                Saldo: msaldo,
                Kategoria: "",
                Opis: Opisy,
                transactionPartnerName: NrDoc,
                transactionPaymentDetails: strNrWlasny,
                transactionPartnerAccountNo: Opis
                
            );

            #endregion

        }

    }
}
