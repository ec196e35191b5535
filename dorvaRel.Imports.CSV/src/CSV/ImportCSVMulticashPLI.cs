/*
 * Reads a comma-separated windows-1250 file with one payment order per line and no header, so
 * Prepare adds nothing to the base. Each call to GetNextTransactionImplementation parses one line
 * into a TransactionBase with an empty number and a zero balance. The operation is named by
 * DecodeTypOperacji from the operation code and the classification code.
 */
using System;
using dorvaRel.Base.Helpers;
using ITransaction;


namespace dorvaRel.Imports.CSV
{
    public class ImportCSVMulticashPLI : ImportCSVBase
    {
        public ImportCSVMulticashPLI()
        {
            Separator = ",";
            DecimalSeparator = ".";
            Encoding = System.Text.Encoding.GetEncoding("windows-1250");
            DateTimeFormat = "yyyyMMdd";
            ImporterCategory = "Inne formaty";
        }
        public override string ImporterName
        {
            get { return "Multicash PLI - Elixir 0"; }
        }
        #region IImportFile Members


        public override void Prepare(string content, System.Text.Encoding enc)
        {
            base.Prepare(content, enc);
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string s = GetNextLine(false);

            if (String.IsNullOrEmpty(s)) return null;

            string[] dane = GetLineDataFromCSV(s, Separator[0], "\"");

            var typ = DecodeTypOperacji(dane[0], dane[14]); // typ operacji
            var data = DateParse(dane[1]);
            // The amount is an integer count of hundredths, so "12345" gives 123.45. Casting to
            // decimal before dividing avoids integer division, and a value that is not an integer
            // makes int.Parse throw.
            decimal kwota = (decimal)int.Parse(dane[2]) / 100;
            decimal saldo = 0.00M;
            var kontrahent = dane[6].RemoveQuotes();
            // The '|' characters are removed from the address and description columns before
            // trimming.
            var adres = dane[8].Replace("|", "").Trim();
            var opisUzupelniajacy = dane[11].Replace("|", "").Trim();

            var opis = "";
            // Address, counterparty and description each go on their own line when non-empty.
            if (!String.IsNullOrEmpty(adres)) opis = adres;
            if (!String.IsNullOrEmpty(kontrahent)) opis += Environment.NewLine + kontrahent;
            if (!String.IsNullOrEmpty(opisUzupelniajacy)) opis += Environment.NewLine + opisUzupelniajacy;
            opis = opis.Trim();

            return new TransactionBase("",data,data,kwota,saldo,typ,opis,adres,opisUzupelniajacy,kontrahent);
            }
        #endregion

        /// <summary>
        /// Maps an operation code, refined by the classification code, to a readable name. For
        /// example, ("110", "71") gives "Przelew podatkowy", ("110", "99") falls back to "Przelew
        /// krajowy", and an unknown code such as "999" is returned unchanged.
        /// </summary>
        private static string DecodeTypOperacji(string kod, string kodKlasyfikacji)
        {
            switch (kod)
            {
                case "110":
                    if (kodKlasyfikacji == "41")
                        return "Przelew natychmiastowy";
                    if (kodKlasyfikacji == "61")
                        return "Przekaz pocztowy";
                    if (kodKlasyfikacji == "71")
                        return "Przelew podatkowy";
                    if (kodKlasyfikacji == "53")
                        return "Przelew VAT";
                    if (kodKlasyfikacji == "43")
                        return "Przelew natychmiastowy VAT";
                    return "Przelew krajowy";
                case "120":
                    return "Przelew ZUS";
                case "210":
                    if (kodKlasyfikacji == "53")
                        return "Polecenie zapłaty VAT";
                    return "Polecenie zapłaty";
                default:
                    return kod;
            }
        }
    }
}
