/*
 * Reads a semicolon-separated UTF-8 statement that uses a comma as the decimal separator. Prepare
 * skips one header line. Each call to GetNextTransactionImplementation turns the next line into a
 * TransactionBase with an empty number and a zero balance, until an empty line or the end of data.
 */
using System;
using ITransaction;

namespace dorvaRel.Imports.CSV
{
    public class ImportCSVCredemIT : ImportCSVBase
    {
        public ImportCSVCredemIT()
        {
            Separator = ";";
            DecimalSeparator = ",";
            DateTimeFormat = "dd/MM/yyyy";
            Encoding = System.Text.Encoding.UTF8; 
            LicensedTo = "licencja@producent.example,klient@firma.example";
            NewestTransactionsOnTop = true;
            ImporterCategory = "Inne formaty - na zamówienie";
        }

        public override string ImporterName
        {
            get { return "Credem IT"; }
        }






        #region IImportFile(part implemented on this level) Members


        public override void Prepare(string content, System.Text.Encoding enc)
        {
            base.Prepare(content, enc);
            _sr.ReadLine();
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
           
            //nagłówek:
            _sr.ReadLine();
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string s = GetNextLine(false);

            // An empty line ends the import, the same as null.
            if (String.IsNullOrEmpty(s)) return null;

            string[] dane = GetLineDataFromCSV(s, Separator[0], "\"");

            string data = dane[0];
            string numerOryginalny = "";
            // Dots are thousands separators here because DecimalSeparator is ','; for example
            // "1.234,56" becomes "1234,56".
            string kwota = dane[5].Replace(".", "");
            string saldo = "0,00";
            string typ = dane[2];
            typ = System.Text.RegularExpressions.Regex.Replace(typ, "[ ]{2,}", " "); // remove double spaces
            // After collapsing, a single space may remain at either end, e.g. " a  b " becomes " a
            // b ", which Trim removes.
            typ = typ.Trim();

            // Only the date, amount and operation text come from the file; the number is empty and
            // the balance is parsed from "0,00".
            return new TransactionBase(
                numerOryginalny, DateParse(data), DateParse(data), 
                DecimalParse(kwota), DecimalParse(saldo), 
                numerOryginalny, typ, "", "", "");

        }
        #endregion



    }
}
