using dorvaRel.Base.Helpers;
using ITransaction;
using System;
using System.Text;


namespace dorvaRel.Imports.Banks
{
    public class ImportCSVCreditAgricole : ImportCSVBankBase
    {
        // "Data","Operacja","Kwota","Saldo po operacji","Etykieta","Opis"
        private const string HEADER = @"""Data"",""Operacja"",""Kwota"",""Saldo po operacji"",""Etykieta"",""Opis""";

        private string[] _headerCols = new string[] { };

        public ImportCSVCreditAgricole()
        {

            Separator = ",";
            DecimalSeparator = ".";
            Encoding = System.Text.Encoding.GetEncoding("windows-1250");
            DateTimeFormat = "yyyyMMdd";
        }

        //nazwa importera
        public override string ImporterName
        {
            get
            {
                return "Credit Agricole";
            }
        }

        public override void Prepare(string content, Encoding enc)
        {
            // wywol bazowa implementacje
            base.Prepare(content, enc);

            // odczytaj i porzuć naglowki pliku i ustaw na linii z danymi
            string headerLine1 = _sr.ReadLine();

            this.ValidateHeader(HEADER, headerLine1);

            // Header columns are kept so the loop below can tell which columns are "Etykieta"
            // labels.
            _headerCols = headerLine1.Split(new string[] { Separator }, StringSplitOptions.None);

        }

        public override void Prepare(string fileName)
        {
            // wywol bazowa implementacje
            base.Prepare(fileName);

            // odczytaj i porzuć naglowki pliku i ustaw na linii z danymi
             string headerLine1 = _sr.ReadLine();

            this.ValidateHeader(HEADER, headerLine1);

            _headerCols = headerLine1.Split(new string[] { Separator }, StringSplitOptions.None);

        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            // w trakcie inicjalizacji nie czytaj naglowkow tylko od razu zwracaj pierwszy rekord
            var line = GetNextLine(nonEmpty: false);
            if (string.IsNullOrEmpty(line))
                // jezeli linia z importowanymi danymi jest pusta (lub koniec pliku) - zasugeruj wyczyszczenie stanu operacji importu (zwroc nulla)
                return null;

            

            #region wczytanie danych

            string[] oneLineContent = GetLineDataFromCSV(line, Separator[0], ("\"").ToString());

            string sStrKwota = oneLineContent[2];
            string sStrSaldo = oneLineContent[3];

            // The amount is followed by a space and the currency; text with no space makes IndexOf
            // return -1 and Substring throw.
            sStrKwota = sStrKwota.Substring(0, sStrKwota.IndexOf(" ")).Trim();
            sStrSaldo = sStrSaldo.Substring(0, sStrSaldo.IndexOf(" ")).Trim();

            // Parsed with the US culture, so a dot is the decimal separator.
            decimal Kwota = Convert.ToDecimal(sStrKwota, US);
            decimal Saldo = Convert.ToDecimal(sStrSaldo, US);
                        
            string NrZrodlowy = "";
            string NrDocelowy = "";
            string Kategoria = "";

            StringBuilder sb = new StringBuilder();

            // Columns from 4 on hold label/value pairs; a recognised label consumes the next
            // column too.
            for (int ctr = 4; ctr < oneLineContent.Length; ctr++)
            {
                // jest to prosta implementacja, pierwszy pasujacy wiersz (tresc cecha "rachunek" etc) jest
                // zgodna z Etykieta
                if (ctr < _headerCols.Length && _headerCols[ctr].RemoveQuotes().Equals("Etykieta", StringComparison.CurrentCultureIgnoreCase))
                {

                    if (oneLineContent[ctr].Contains("adawc")) // nadawca
                    {
                        // On debits, sender labels and their values are skipped; on credits,
                        // recipient ones, so only the counterparty is kept.
                        if (Kwota < 0)
                        {
                            // pomin wiersze nadawcy przy transakcjach debetowych
                            ++ctr;
                            continue;
                        }
                        if (oneLineContent[ctr].Contains("Nadawca"))
                            NrZrodlowy = oneLineContent[ctr + 1].Trim();

                        if (oneLineContent[ctr].Contains("Rachunek nadawcy"))
                            Kategoria = oneLineContent[ctr + 1].Trim();

                        continue;
                    }
                    
                    if (oneLineContent[ctr].Contains("dbiorc")) // odbiorca, bez i by wychwycic rozne pisownie (ó) bez potwornego kodu z IgnoreCase
                    {
                        if (Kwota >= 0)
                        {
                            // pomin wiersze odbiorcy przy transakcjach kredytowych
                            ++ctr;
                            continue;
                        }
                        
                        if (oneLineContent[ctr].Contains("Odbiorca"))
                            NrZrodlowy = oneLineContent[ctr + 1].Trim();

                        if (oneLineContent[ctr].Contains("Rachunek odbiorcy"))
                            Kategoria = oneLineContent[ctr + 1].Trim();

                        continue;
                    }


                    if (oneLineContent[ctr].Contains("Tytuł"))
                    {
                        NrDocelowy = oneLineContent[ctr + 1].Trim();
                        continue;
                    }

                }

                // dodaj pozostala tresc do opisu
                sb.Append(oneLineContent[ctr] + System.Environment.NewLine);
                                
            }

            string Opisy = sb.ToString().Trim();


            // Column 1 is the "Operacja" text, not a date; it is passed as the category.
            string DataOperacji = oneLineContent[1];
            string DataKsięgowania = oneLineContent[0];
            string DataWartości = oneLineContent[0];

                     
            // definicja rekordu z transakcją (pusty)
            return new TransactionBase(
                typ: string.Empty,  
                dKsiog: DateParse(DataWartości),
                dOp: DateParse(DataKsięgowania),
                kwota: Kwota,
                Saldo: Saldo,
                Kategoria: DataOperacji,
                Opis: Opisy,
                transactionPartnerName: NrZrodlowy,
                transactionPaymentDetails: NrDocelowy,
                transactionPartnerAccountNo: Kategoria
                
            );

            #endregion

        }

    }
}
