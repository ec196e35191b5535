/*
 * Reads Millennium prepaid-card history files into TransactionBase records. Both Prepare overloads
 * let the base class open the input and then run PrepareCheck. PrepareCheck reads exactly one line
 * and validates it against the three header constants, so the header must be the file's first
 * line. Each GetNextTransactionImplementation call then maps one semicolon row and returns null on
 * an empty or missing line.
 */
using ITransaction;
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Importer for Millennium prepaid card history; the three accepted headers share column
    /// positions 4–12.
    /// </summary>
    public class ImportCSVMillenniumCards : ImportCSVBankBase
    {
        /// <summary>
        /// HEADER and HEADER_2 differ only in the last column name. HEADER_3 renames the columns
        /// and adds a fourteenth, which is never read from rows.
        /// </summary>
        private const string HEADER = "L.p.;Numer karty;Nazwa użytkownika;Posiadacz karty;Numer transakcji;Data waluty przelewu;Data księgowania;Rodzaj operacji;Kwota źródłowa;Waluta źródłowa;Kwota;Waluta;Punkt obsługi";
        private const string HEADER_2 = "L.p.;Numer karty;Nazwa użytkownika;Posiadacz karty;Numer transakcji;Data waluty przelewu;Data księgowania;Rodzaj operacji;Kwota źródłowa;Waluta źródłowa;Kwota;Waluta;Opis";
        private const string HEADER_3 = "Nr rek.;Numer kart;Dane na karcie 1;Dane na karcie 2;Identyfikator transakcji;Data;Data transakcji;Rodzaj transakcji;Kwota w walucie transakcji;Waluta transakcji;Kwota w walucie karty;Waluta karty;Opis transakcji;Typ karty";

        public ImportCSVMillenniumCards()
        {
            this.Separator                      = ";";
            this.DecimalSeparator               = ",";
            this.DateTimeFormat                 = "dd-MM-yyyy";
            this.Encoding                       = System.Text.Encoding.UTF8;
            this.NewestTransactionsOnTop        = true;
        }


        public override string ImporterName
        {
            get { return "Millennium Bank - karty prepaid"; }
        }

        public override string TemplateDescription
        {
            get { return "Historia karty"; }
        }


        public override void Prepare(string content, System.Text.Encoding enc)
        {
            base.Prepare(content, enc);
            this.PrepareCheck();
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            this.PrepareCheck();
        }

        private void PrepareCheck()
        {

            // The header must be the first line, compared as read, quotes included.
            string l = this._sr.ReadLine();

            base.ValidateHeaders(new string[] { HEADER, HEADER_2, HEADER_3 }, l);
        }




        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string l = this.GetNextLine(false);
            if (string.IsNullOrEmpty(l))
            {
                return null;
            }

            // Fields up to a[12] are read, so a row with fewer than 13 fields throws
            // IndexOutOfRangeException.
            string[] a = this.GetLineDataFromCSV(l, this.Separator[0], "\"");

            string tnr      = a[4];
            string dataBook = a[5];
            string dataReal = a[6];
            string rodzaj   = a[7];
            // Column 10 is the amount in card currency, not the source amount in column 8.
            decimal amount  = this.DecimalParse(a[10]);
            // Example: "  SHOP   NAME " is trimmed to "SHOP   NAME", and the regex below turns it
            // into "SHOP NAME". Tabs and other whitespace are not collapsed.
            string txt      = a[12].Trim();

            // Runs of spaces in the description are collapsed to one.
            txt = Regex.Replace(txt, "[ ]{2,}", " ");
            txt = txt.Trim();

            // Column 5 becomes the first date argument and column 6 the second, both parsed as
            // dd-MM-yyyy.
            DateTime dataOut = this.DateParse(dataBook);
            DateTime dataIn = this.DateParse(dataReal);

            // No balance or counterparty data is read, so the balance is -0.1 and the last three
            // strings are empty.
            return new TransactionBase(
                tnr,
                dataOut,
                dataIn,
                amount,
                -0.1M, 
                rodzaj,
                txt,
                string.Empty,
                "",
                "");
        }
    }
}
