using dorvaRel.Base.Helpers;
using ITransaction;
using System;
using System.Text;


namespace dorvaRel.Imports.Banks
{
    public class ImportCSVCitiDirectPRGST : ImportCSVBankBase
    {
        private int _LineNo = 0;

        /// <summary>
        /// CitiDirect PRGST (.003 files): comma-separated, two-digit-year dates.
        /// </summary>
        public ImportCSVCitiDirectPRGST()
        {

            Separator = ",";
            DecimalSeparator = ".";
            DateTimeFormat = "dd/MM/yy";
            Encoding = System.Text.Encoding.GetEncoding("windows-1250");
        }

        //nazwa importera
        public override string ImporterName
        {
            get
            {
                return "CitiDirect - PRGST";
            }
        }
        public override string TemplateDescription
        {
            get
            {
                return "PRGST (pliki .003)";
            }
        }

        public override void Prepare(string content, Encoding enc)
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
        /// <summary>
        /// CitiDirect PRGST - pobiera pojedyncza transakcje z wiersza danych (wiersze zaczynajace sie od "02")
        /// </summary>
        /// <returns></returns>
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            // w trakcie inicjalizacji nie czytaj naglowkow tylko od razu zwracaj pierwszy rekord
            var line = GetNextLine(nonEmpty: false);
            _LineNo++;
            
            if (string.IsNullOrEmpty(line))
                // jezeli linia z importowanymi danymi jest pusta (lub koniec pliku) - zasugeruj wyczyszczenie stanu operacji importu (zwroc nulla)
                return null;

            // Only rows starting with "02" are transactions; any other row returns null and so
            // ends the import, not just that row.
            if (!line.StartsWith("02"))
                // nieznany typ wiersza (to nie wiersz z danymi)
                return null;

            #region wczytanie danych

            string[] oneLineContent = GetLineDataFromCSV(line, Separator[0], ("\"").ToString());

            string kategoria = oneLineContent[2].RemoveQuotes();
            string nrDocelowy = oneLineContent[4].RemoveQuotes();
            string typ = oneLineContent[6].RemoveQuotes();



            string strKwota = oneLineContent[7];
            // Codes "01" and "03" in column 14 mark debits, so the unsigned amount gets a minus
            // sign.
            if (oneLineContent[14] == "01" || oneLineContent[14] == "03") // oczekiwana debetowa kwota operacji
                strKwota = "-" + strKwota;
            
            decimal kwota = DecimalParse(strKwota);

            decimal saldo = 0; // niedostepne jawnie
            string dataOperacji = oneLineContent[12].RemoveQuotes();
            string dataKsiegowania = oneLineContent[12].RemoveQuotes();            
            string opisy = "";
            string opis2 = "";
            string opis1 = "";

            // A length above 16 does not guarantee columns 18 and 23 exist; each is read only
            // when present.
            if (oneLineContent.Length > 16)
            {
                for (int i = 15; i <= 18 && i < oneLineContent.Length; i++)
                {
                    string x = oneLineContent[i].RemoveQuotes();
                    if (!string.IsNullOrEmpty(x))
                        opis1 = opis1 + x + " ";
                }

                opis1 = opis1.Trim();


                if (oneLineContent.Length > 23)
                    opis2 = oneLineContent[23].RemoveQuotes();
            
            }           
              
            if (!string.IsNullOrEmpty(opis2))            
                opisy += opis2;
            

            if (!string.IsNullOrEmpty(nrDocelowy))            
                opisy = opisy + System.Environment.NewLine + nrDocelowy;

            if (!string.IsNullOrEmpty(opis1))
                opisy = opisy + System.Environment.NewLine + opis1;

            // definicja rekordu z transakcją (pusty)
            return new TransactionBase(
                typ: typ,
                dKsiog: DateParse(dataKsiegowania),
                dOp: DateParse(dataOperacji),
                kwota: kwota,
                Saldo: saldo,
                Kategoria: kategoria,
                Opis: opisy,
                transactionPartnerName: opis2,
                transactionPaymentDetails: opis1,
                transactionPartnerAccountNo: nrDocelowy

            );

            #endregion
        }

    }
}
