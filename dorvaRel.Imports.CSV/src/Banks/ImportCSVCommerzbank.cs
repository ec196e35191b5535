using dorvaRel.Base.Helpers;
using ITransaction;
using System;
using System.Text;


namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Commerzbank
    /// </summary>
    public class ImportCSVCommerzbank : ImportCSVBankBase
    {
        /// <summary>
        /// Commerzbank export: semicolons, German dates, comma decimals, newest first.
        /// </summary>
        public ImportCSVCommerzbank()
        {

            Separator = ";";
            DecimalSeparator = ",";
            DateTimeFormat = "dd.MM.yyyy";
            Encoding = System.Text.Encoding.UTF8;
            NewestTransactionsOnTop = true;
            LicensedTo = "licencja@producent.example,biuro@klient.example"; // wyłącznie dla klientów

        }

        //nazwa importera
        public override string ImporterName
        {
            get
            {
                return "Commerzbank";
            }
        }
        public override string TemplateDescription
        {
            get
            {
                return "Historia operacji";
            }
        }

        void PrepareImpl()
        {
            // Buchungstag;Wertstellung;Vorgang/Verwendungszweck;Kontonummer;BLZ;Betrag;Währung;Info
            string header1 = null;

            // liczba pominietych linii podczas wczytywania naglowka
            int i = 0;

            // Lines before the "Buchungstag" header are skipped; running out of lines first
            // throws, so files without that header are rejected.
            do
            {

                header1 = _sr.ReadLine();
                if (header1 == null)
                    throw new Exception("Błędny format pliku importu.");

                i++;

            } while (!header1.StartsWith("Buchungstag"));

        }

        public override void Prepare(string content, System.Text.Encoding enc)
        {
            // wywol bazowa implementacje
            base.Prepare(content, enc);

            PrepareImpl();

        }

        public override void Prepare(string fileName)
        {
            // wywol bazowa implementacje
            base.Prepare(fileName);

            PrepareImpl();
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            // w trakcie inicjalizacji nie czytaj naglowkow tylko od razu zwracaj pierwszy rekord
            var line = GetNextLine(nonEmpty: false);
            if (string.IsNullOrEmpty(line))
                // jezeli linia z importowanymi danymi jest pusta (lub koniec pliku) - zasugeruj wyczyszczenie stanu operacji importu (zwroc nulla)
                return null;

            #region wczytanie danych

            // wiersz importu ma format:
            //
            // Buchungstag;Wertstellung;Vorgang/Verwendungszweck;Kontonummer;BLZ;Betrag;Währung;Info
            //
            // kodowanie pliku UTF8, bez BOM (dziala tez z BOM)


            string[] oneLineContent = GetLineDataFromCSV(line, Separator[0], ('"').ToString());

            string typ = "";
            DateTime DataOperacji = DateParse(oneLineContent[0]);
            DateTime DataKsięgowania = DateParse(oneLineContent[1]);

            // Column 4 is read as the amount, although the header lists it as the bank code
            // column.
            decimal Kwota = DecimalParse(oneLineContent[4]); // Kwota

            string Opis = oneLineContent[2];
            string Opisy = oneLineContent[3]; // Opisy

            Opisy = Opisy.Trim();

            // Column 8 is read, so rows need at least nine fields.
            string Info = oneLineContent[8];

            // definicja rekordu z transakcją (pusty)
            return new TransactionBase(
                typ: typ, 
                dKsiog: DataKsięgowania, 
                dOp: DataOperacji,
                kwota: Kwota,
                Saldo: 0.0m,
                Kategoria: Opis,
                Opis: Opisy,
                transactionPartnerName: "",
                transactionPaymentDetails: "",
                transactionPartnerAccountNo: Info
                
            );

            #endregion

        }

    }
}
