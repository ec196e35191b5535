using System;
using System.Text;
using ITransaction;
using ITransaction.Extensions;
using dorvaRel.Base.Helpers;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Eksport historii kart w Santanderze
    /// </summary>
    /// <example>
    /// Numer karty,Użytkownik,Miejsce transakcji,Data płatności,Data zaksięgowania,Kwota,Waluta,Rachunek
    /// </example>
    public class ImportCSVSantanderBankCards : ImportCSVBankBase
    {
        /// <summary>
        /// Expected first line of the file. Both this and the file's line have quotes removed and
        /// are trimmed before comparing, so a quoted or space-padded header still matches.
        /// </summary>
        private const string HEADER = @"Numer karty,Użytkownik,Miejsce transakcji,Data płatności,Data zaksięgowania,Kwota,Waluta,Rachunek";

        /// <summary>
        ///
        /// </summary>
        public ImportCSVSantanderBankCards()
        {
            Separator = ",";
            DecimalSeparator = ",";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = Encoding.UTF8;
            NewestTransactionsOnTop = false;
        }

        /// <summary>
        /// Nazwa importera
        /// </summary>
        public override string ImporterName => "Erste Bank - Karty";

        /// <summary>
        /// Opis szablonu importu
        /// </summary>
        public override string TemplateDescription => "Historia karty";

        /// <summary>
        /// Przygotowanie struktur
        /// </summary>
        /// <param name="content"></param>
        /// <param name="enc"></param>
        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);
            // Reading the header here consumes it, so GetNextTransactionImplementation starts on
            // the first data row.
            var h = _sr.ReadLine();
            this.ValidateHeaders(new[] { HEADER.RemoveQuotes().Trim() }, h.RemoveQuotes().Trim());
        }

        /// <summary>
        /// Przygotowanie struktur
        /// </summary>
        /// <param name="fileName"></param>
        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            var h = _sr.ReadLine();
            this.ValidateHeaders(new[] { HEADER.RemoveQuotes().Trim() }, h.RemoveQuotes().Trim());
        }

        /// <summary>
        /// Pobranie nastepnych wierszy
        /// </summary>
        /// <returns></returns>
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            // The currency column (index 6). The loop below compares
            // it with AccountCurrency.
            var waluta = "PLN";

            string[] lineData = null;
            // Rows in another currency are skipped until a matching one appears. An empty or
            // missing line ends the import with null, so trailing rows in another currency produce
            // nothing.
            do
            {
                var line = this.GetNextLine(false);
                if (String.IsNullOrEmpty(line))
                {
                    return null;
                }

                // trim quotes in ..."""
                if (line.StartsWith("\"") && line.EndsWith("\"\"\""))
                {
                    line = line.TrimStart('"');
                    line = line.TrimEnd('"');
                    line = line + "\"\"";
                }

                // Rozdzielenie poszczególnych danych z linii pliku CSV
                lineData = GetLineDataFromCSV(line, this.Separator[0], "\"\"");
                // weź walutę
                waluta = lineData[6];
            } while (this.AccountCurrency != waluta);

            //Numer karty,
            var nrKarty = lineData[0];
            //Użytkownik,
            var uzytkownik = lineData[1];
            //Miejsce transakcji,
            var miejsce = lineData[2];
            //Data płatności,
            var dataObr = this.DateParse(lineData[3]);
            //Data zaksięgowania,
            var dataWal = this.DateParse(lineData[4]);
            //Kwota,
            var amount = this.DecimalParse(lineData[5]);
            //Waluta,
            //Rachunek

            var opis = miejsce + Environment.NewLine + nrKarty;
            // Trim drops the leading or trailing newline when the place or the card number is
            // empty.
            opis = opis.Trim();
            // The payment date becomes the operation date and the booking date becomes the value
            // date. The fee is always zero.
            return new TransactionBase("", dataObr, dataWal, amount, 0.0M, "", opis, "", "", "");
        }
    }
}
