/*
 * Turns a comma-separated Akirix export into transactions. The constructor sets the separator, dot
 * decimals, yyyy-MM-dd dates and ISO-8859-2 encoding. Each Prepare overload lets the base open the
 * input and then drops one line. GetNextTransactionImplementation then maps one row per call.
 * Amounts are read as whole units and divided by 100, and the sign of the amount decides which of
 * two text columns becomes the main description.
 */
using System;
using System.Text;

using ITransaction;

namespace dorvaRel.Imports.CSV
{
    /// <summary>
    /// Klasa importująca pliki z Akirix
    /// </summary>
    public class ImportCSVAkirix : ImportCSVPlatnosciInternetoweBase
    {
        /// <summary>
        /// Konstruktor klasy
        /// </summary>
        public ImportCSVAkirix()
            : base()
        {
            this.Separator = ",";
            this.DecimalSeparator = ".";
            this.DateTimeFormat = "yyyy-MM-dd";
            this.Encoding = System.Text.Encoding.GetEncoding("ISO-8859-2");
        }

        /// <summary>
        /// Nazwa importera
        /// </summary>
        public override string ImporterName
        {
            get
            {
                return "Akirix";
            }
        }

        /// <summary>
        /// Metoda przygotowująca do importu
        /// </summary>
        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);
            // Consumes one line from _sr directly after base.Prepare has set it up; the text
            // itself is not used.
            String line1 = _sr.ReadLine();
        }

        /// <summary>
        /// Metoda przygotowująca do importu
        /// </summary>
        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            // Same single-line skip as in the content overload, for input opened from a file.
            String line1 = _sr.ReadLine();
        }

        /// <summary>
        /// Metoda zwracająca kolejny wiersz transakcji
        /// </summary>
        /// <returns>Obiekt typu Transakcja - null gdy nie ma wierszy</returns>
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            String line = this.GetNextLine(false);
            if (String.IsNullOrEmpty(line))
            {
                return null;
            }

            String[] val = this.GetLineDataFromCSV(line, this.Separator[0], "\"");

            // Only the first 10 characters of column 0 are kept, which is the length of a
            // yyyy-MM-dd date.
            string date1 = val[0].Substring(0, 10);
            string description1 = val[1];
            // Column 5 holds the amount; when it is empty the value is taken from column 6
            // instead.
            string valueC = val[5];
            if (valueC == "")
                valueC = val[6];
            // The text is parsed with ImportBase.US and divided by 100, so "1250" becomes 12.50
            // and "-300" becomes -3.00.
            decimal value1 = Convert.ToDecimal(valueC, ImportBase.US) / 100;

            // Positive amounts take column 2, and zero or negative ones take column 3; this text
            // also starts desc.
            string description2 = value1 > 0 ? val[2] : val[3];
            string description3 = val[4];

            String desc = description2;
            // Column 4 goes on a second line only when non-empty, so desc is never left with a
            // trailing blank line.
            if (!String.IsNullOrEmpty(description3))
            {
                desc = desc + Environment.NewLine + description3;
            }
            desc = desc.Trim();

            return new TransactionBase("", DateParse(date1), DateParse(date1), value1, 0.0M, description1, desc, description2, description3, "");
        }

    }
}
