using System;
using ITransaction;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Import pliku CSV PKO Biznes
    /// </summary>
    public class ImportCSVPKOBiznesWewnetrzny : ImportCSVBankBase
    {
        /// <summary>
        /// konstruktor
        /// </summary>
        public ImportCSVPKOBiznesWewnetrzny()
        {
            Separator = "|";  // format wewnetrzny dla konwersji pdf->csv
            DecimalSeparator = ".";   // format wewnetrzny dla konwersji pdf->csv
            DateTimeFormat = "yyyy/MM/dd"; // format wewnetrzny dla konwersji pdf->csv
            Encoding = System.Text.Encoding.GetEncoding("windows-1250");
        }

        /// <summary>
        /// nazwa dostepna zewnętrznie
        /// </summary>
        /// <example>PKO Biznes</example>
        public override string ImporterName
        {
            get
            {
                return "PKO - PKO Biznes - historia archiwalna";
            }
        }

        /// <summary>
        /// Sposób przygotowania plików
        /// </summary>
        public override string TemplateDescription
        {
            get
            {
                return "Archiwalna historia operacji (format wewnętrzny)";
            }
        }

        /// <summary>
        /// przygotowuje klase do pracy na podstawie zawartości 
        /// </summary>
        /// <param name="content">zawartość pliku do wykorzystania</param>
        /// <param name="enc">znaki</param>
        public override void Prepare(string content, System.Text.Encoding enc)
        {
            // The converted format must start with a line beginning "R" followed by a line
            // beginning "N". These two lines are consumed here, so reading starts at the data.
            base.Prepare(content, enc);

            // dodatkowe sprawdzenia
            string line = null;

            line = _sr.ReadLine();
            if (line == null || !line.StartsWith("R"))
                throw new Exception("Błędny format pliku importu.");

            line = _sr.ReadLine();
            if (line == null || !line.StartsWith("N"))
                throw new Exception("Błędny format pliku importu.");
        }

        /// <summary>
        /// przygotowuje klase do pracy na podstawie zawartości 
        /// </summary>
        /// <param name="fileName">plik do wykorzystania</param>
        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);

            // dodatkowe sprawdzenia
            string line;

            line = _sr.ReadLine();
            if (line == null || !line.StartsWith("R"))
                throw new Exception("Błędny format pliku importu.");

            line = _sr.ReadLine();
            if (line == null || !line.StartsWith("N"))
                throw new Exception("Błędny format pliku importu.");
        }

        /// <summary>
        /// StreamReader pozycjonowany na początku danych
        /// </summary>
        /// <returns>informacje o transakcji, lub w przypadku błedu null</returns>
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string line = this.GetNextLine(false);
            if (String.IsNullOrEmpty(line))
                return null;

            // Only lines beginning "O" are operations. Any other line returns null, which ends
            // reading at that point.
            if (!line.StartsWith("O"))
                return null;

            // dane z treści wiersza
            String[] arr = this.GetLineDataFromCSV(line, Separator[0]);
            string transactionNumber = "";
            string operationDate = arr[1];
            string pubDate = arr[2];
            string transactionCode = arr[3];
            // The amount and balance are taken from the end of the row (Length-3 and Length-2), so
            // the last field is ignored. Commas are removed, so "1,234.56" becomes "1234.56" with
            // "." as DecimalSeparator.
            string transactionValue = arr[arr.Length - 2 - 1].Replace(",", "");
            string transactionBalanceBefore = arr[arr.Length - 1 - 1].Replace(",", "");
            string transactionTitle = arr[arr.Length - 4 - 1];
            string partnerName = "";

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Fields 4 to 7 are joined with no separator. Afterwards, gaps of three or more spaces
            // become line breaks, so "ACC   NAME" becomes "ACC\r\nNAME".
            for (int i = 4; i < 8; i++)
            {
                string val = arr[i];
                if (!String.IsNullOrEmpty(val)) sb.Append(val);
            }
            string partnerAccountNo = sb.ToString().Trim();
            partnerAccountNo = System.Text.RegularExpressions.Regex.Replace(partnerAccountNo, @"[ ]{3,}", "\r\n");

            sb = new System.Text.StringBuilder();
            // Fields 8 and 9 are concatenated to form the description.
            for (int i = 8; i < 10; i++)
            {
                string val = arr[i];
                if (!String.IsNullOrEmpty(val)) sb.Append(val);
            }
            string description = sb.ToString().Trim();

            // utworzenie wpisu 
            return new TransactionBase(
                transactionNumber,
                DateParse(operationDate),
                DateParse(pubDate),
                DecimalParse(transactionValue),
                DecimalParse(transactionBalanceBefore),
                transactionCode,
                partnerAccountNo,
                description,
                partnerName,
                transactionTitle
                );
        }
    }
}
