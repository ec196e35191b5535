using dorvaRel.Base.Helpers;
using ITransaction;
using System;
using System.Text;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// BRE Bank S.A.
    /// </summary>
    public class ImportCSVBRE : ImportCSVBankBase
    {
        /// <summary>
        /// Importer for the BRE .dat export: bar-separated, day/month/year dates, ibm852 text.
        /// </summary>
        public ImportCSVBRE()
        {

            Separator = "|";
            DateTimeFormat = "dd/MM/yyyy"; // domyslny wskaxnik
            Encoding = System.Text.Encoding.GetEncoding("ibm852");
        }

        //nazwa importera
        public override string ImporterName
        {
            get
            {
                return "BRE Bank (.dat)";
            }
        }

        /// <summary>
        /// Inicjalizuje importer dla tresci pliku
        /// </summary>
        /// <param name="content"></param>
        public override void Prepare(string content, Encoding enc)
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

        /// <summary>
        /// Pobiera pojedyncza transakcje z pliku CSV, obslugujac typy importu
        /// </summary>
        /// <returns></returns>
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            // w trakcie inicjalizacji nie czytaj naglowkow tylko od razu zwracaj pierwszy rekord
            var line = GetNextLine(nonEmpty: false);
            if (string.IsNullOrEmpty(line))
                // jezeli linia z importowanymi danymi jest pusta (lub koniec pliku) - zasugeruj wyczyszczenie stanu operacji importu (zwroc nulla)
                return null;

            #region wczytanie danych

            // CSV przykladowy:
            //;BIEŻĄCE;1010100045;"PLN";;"";;"11/12/2014";"11/12/2014";;0.00;0.00;0.00;0.00
            //;BIEŻĄCE;1010100045;"PLN";;"0123456789AK45";"PLN";"11/12/2014";"11/12/2014";"Przelew internetowy wychodzący elixir";-250.00;250.00;0.00;0.00

            string[] oneLineContent = GetLineDataFromCSV(line, Separator[0], ('"').ToString());

            // definicja rekordu z transakcją (pusty)
            string Typ = oneLineContent[9];
            string DataOperacji = oneLineContent[7];
            string DataKsięgowania = oneLineContent[8];
            // Column 10 is the amount.
            string Kwota = oneLineContent[10];
            string Opis = oneLineContent[5];
            
            string Opisy = string.Empty;

            // Column 5 holds several sub-fields split by semicolons; the first becomes the
            // category and the rest, non-empty and trimmed, the description lines.
            string[] tabOpisy = oneLineContent[5].Split(new string[] { ";" }, StringSplitOptions.None);

            StringBuilder sb = new StringBuilder();

            // Starts at 1 since part 0 is taken as the category below.
            for (int i = 1; i <= tabOpisy.Length - 1; i++)
            {
                string add = tabOpisy[i].ToString().Trim();

                if (!string.IsNullOrEmpty(add))
                    sb.Append(add + System.Environment.NewLine);

            }

            Opisy = sb.ToString().Trim();
         

            Opis = tabOpisy[0];
            



            // definicja rekordu z transakcją (pusty)
            return new TransactionBase(
                typ: Typ, 
                dKsiog: DateParse(DataKsięgowania),
                dOp: DateParse(DataOperacji),
                kwota: DecimalParse(Kwota),
                Saldo: 0.0m,
                Kategoria: Opis,
                Opis: Opisy,
                transactionPartnerName: string.Empty,
                transactionPaymentDetails: "",
                transactionPartnerAccountNo: ""
                
            );

            #endregion

        }

    }
}
