using System;
using System.Text;
using ITransaction;
using ITransaction.Extensions;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// <example>
    /// Data księgowania;Opis transakcji;Kwota
    /// Stan na 01.04.2019 | Wolne środki 77,04 PLN |
    /// Oczekuje;Składka ubezpieczeniowa. 1/12 3,99 PLN,;;;
    /// Oczekuje;Opłata za SMS 12/12. 2,50 PLN,;;;;;;;;;;;;;;
    /// PŁATNOŚĆ AUTORYZOWANA "SUPERSKLEP",;
    /// 07.03.2019;LIDL SP Z O O SP K RZESZOW DWORCOWA 291                    PL,-248,02;
    /// 08.03.2019;Festival Travel. Travel.pl WARSZAWA PL,-689,55;
    /// 08.03.2019;AUCHAN WARSZAWA POLNOCNA 01 00114 WARSZAWA PL,-189,46;
    /// 09.03.2019;AUCHAN WARSZAWA POLNOCNA 01 00114 WARSZAWA PL,-1380,48;
    /// </example>
    /// </summary>
    public class ImportCSVSantanderConsumerBank : ImportCSVBankBase
    {
        /// <summary>
        /// Required first line, checked by ValidateHeader in both Prepare overloads.
        /// </summary>
        private const string HEADER = "Data księgowania;Opis transakcji;Kwota";

        /// <summary>
        /// Set once a transaction has been returned. After that, any pending ("Oczekuje") row
        /// aborts the import.
        /// </summary>
        private bool _anyImported;

        public ImportCSVSantanderConsumerBank()
        {
            this.Separator = ";";
            Encoding = System.Text.Encoding.UTF8;

            DateTimeFormat = "dd.MM.yyyy";
            NewestTransactionsOnTop = true;
        }

        public override string ImporterName => "Santander Consumer Bank";

        /// <summary>
        /// Przygotowanie struktur
        /// </summary>
        /// <param name="content"></param>
        /// <param name="enc"></param>
        public override void Prepare(string content, System.Text.Encoding enc)
        {
            base.Prepare(content, enc);
            var h = this._sr.ReadLine();
            ValidateHeader(HEADER, h);
        }

        /// <summary>
        /// Przygotowanie struktur
        /// </summary>
        /// <param name="fileName"></param>
        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            var h = this._sr.ReadLine();
            ValidateHeader(HEADER, h);
        }

        /// <summary>
        /// Odczyt kolejnej transakcji
        /// </summary>
        /// <returns></returns>
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string line = "";
            do
            {
                line = this.GetNextLine(false);
                if (String.IsNullOrEmpty(line))
                {
                    return null;
                }

                // Pending rows are skipped only while nothing has been imported yet, which matches
                // files where they come first.
                if (line.StartsWith("Oczekuje"))
                {
                    if (this._anyImported)
                    {
                        // A pending row after booked rows stops the whole import with an
                        // exception.
                        throw new Exception("Brak możliwości importu - występują operacje oczekujące.");
                    }

                    // A pending row that does not split into three fields wraps onto a second
                    // line, which is consumed here as well.
                    if(this.GetLineDataFromCSV(line, Separator[0], "\"").Length != 3)
                        this.GetNextLine(false); // oczekujące transakcje
                }
            } while (line.StartsWith("Oczekuje"));

            var dataKsieg = "";
            var kwota = "";
            var wwwOp = "";
            var opJed = "";
            // Three fields means the row is date;description;amount on a single line.
            if (this.GetLineDataFromCSV(line, Separator[0], "\"").Length == 3)
            {
                var lineData = this.GetLineDataFromCSV(line, Separator[0], "\"");

                dataKsieg = lineData[0];
                opJed = lineData[1];
                kwota = lineData[2];
            } else
            {
                // PŁATNOŚĆ AUTORYZOWANA "SUPERSKLEP"",;
                // "07.03.2019;LIDL SP Z O O SP K RZESZOW DWORCOWA 291                    PL,-248,02;"

                var lineDataOperation = GetNextLine(false);

                // A closing quote is added to the first line and an opening quote to the second,
                // so each half parses as complete fields.
                var lineData = this.GetLineDataFromCSV(line +"\"", Separator[0], "\"");
                var lineDataOp = this.GetLineDataFromCSV("\"" + lineDataOperation, Separator[0], "\"");

                dataKsieg = lineData[0];
                wwwOp = lineData[1];

                opJed = lineDataOp[0];
                kwota = lineDataOp[1];
            }

            var opis = "";
            if (!String.IsNullOrEmpty(wwwOp))
            {
                opis = opis + Environment.NewLine + wwwOp;
            }
            if (!String.IsNullOrEmpty(opJed))
            {
                opis = opis + Environment.NewLine + opJed;
            }
            // Trim removes the leading newline added before the first non-empty part.
            opis = opis.Trim();
            this._anyImported = true;
            // The booking date is used for both dates, and the fee is always zero.
            return new TransactionBase("", DateParse(dataKsieg), DateParse(dataKsieg), DecimalParse(kwota), 0.0M, "", opis, wwwOp, opJed, "");
        }
    }
}
