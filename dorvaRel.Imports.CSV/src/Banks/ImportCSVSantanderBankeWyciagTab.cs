/*
 * Imports a tab-separated statement after Prepare drops two header lines.
 * GetNextTransactionImplementation trims each row, splits it on tabs and skips every row whose
 * last field is "N", reading on until it finds another row or reaches the end. A kept row gives
 * dates, counterparty fields, a signed amount and a balance from fixed positions.
 */
using System;
using System.Text;
using ITransaction;
using ITransaction.Extensions;
using dorvaRel.Base.Helpers;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Import rozszerzonego pliku CSV z separatorem tabulacja z banku Santander Bank
    /// </summary>
    public class ImportCSVSantanderBankeWyciagTab : ImportCSVBankBase
    {
        /// <summary>
        /// Inicjalizacja importera
        /// </summary>
        public ImportCSVSantanderBankeWyciagTab()
        {
            Separator = "\t";
            DecimalSeparator = ",";
            DateTimeFormat = "dd-MM-yyyy";
            base.Encoding = System.Text.Encoding.UTF8;
        }

        /// <summary>
        /// Nazwa importer
        /// </summary>
        public override string ImporterName
        {
            get { return "Erste Bank - eWyciąg - tab"; }
        }

        /// <summary>
        /// Opis szablonu
        /// </summary>
        public override string TemplateDescription
        {
            get { return "eWyciąg / Moja Firma Plus"; }
        }

        /// <summary>
        /// Przygotowanie do importu
        /// </summary>
        /// <param name="content">Zawartość pliku</param>
        /// <param name="enc">Kodowanie pliku</param>
        public override void Prepare(string content, Encoding enc)
        {
            // Two lines are discarded in both overloads before any row is parsed.
            base.Prepare(content, enc);

            // nagłówki
            _sr.ReadLine();
            _sr.ReadLine();
        }

        /// <summary>
        /// Przygotowanie importu z pliku
        /// </summary>
        /// <param name="fileName">Nazwa pliku0</param>
        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);

            // nagłówki
            _sr.ReadLine();
            _sr.ReadLine();
        }

        /// <summary>
        /// Pobieranie kolejnej transakcji
        /// </summary>
        /// <returns>Transakcja</returns>
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string line = GetNextLine();
            if (string.IsNullOrEmpty(line))
                return null;
            // najpierw czyszczenie średników i cudzysłowów z poczatku i konca
            line = line.Trim().TrimEnd(new char[] { ';' }).Trim(new char[] { '"' });
            var lineData = GetLineDataFromCSV(line, this.Separator[0], "\"");
            // Rows marked "N" in their last field are passed over, and each new row gets the same
            // trimming before it is split. If the input ends during the skip, null is returned, as
            // it is for an empty line.
            while (lineData[lineData.Length - 1] == "N")
            {
                line = GetNextLine();
                if (string.IsNullOrEmpty(line))
                    return null;
                line = line.Trim().TrimEnd(new char[] { ';' }).Trim(new char[] { '"' });
                lineData = GetLineDataFromCSV(line, this.Separator[0], "\"");
            }
            string contoranDate = lineData[1];
            string bookingDate = lineData[2];
            string contorantAccountNo = lineData[3].Trim();
            string contorantName = lineData[4].Trim();
            string partner = lineData[5].Trim();

            // The title lists the name, the partner and the account number, each only when
            // non-empty, with a newline after each of the first two.
            string title = "";
            if (!string.IsNullOrEmpty(contorantName))
                title += contorantName + Environment.NewLine;
            if (!string.IsNullOrEmpty(partner))
                title += partner + Environment.NewLine;
            if (!string.IsNullOrEmpty(contorantAccountNo))
                title += contorantAccountNo;

            // Field 8 is passed on as text and is not parsed.
            string inflow = lineData[8].Trim();

            // Field 11 holds the amount. When it is empty, field 10 is used with a minus sign in
            // front, so "25,00" becomes "-25,00" and parses as a negative value.
            string amount1 = lineData[11].Trim();
            if (string.IsNullOrEmpty(amount1))
                amount1 = "-" + lineData[10].Trim();
            // The balance comes from field 12, so a kept row needs at least 13 fields.
            string saldo = lineData[12].Trim();

            // The booking date from field 2 is passed before the date from field 1.
            return new TransactionBase(string.Empty,
                DateParse(bookingDate), DateParse(contoranDate), DecimalParse(amount1),
                DecimalParse(saldo),inflow,  title, contorantName, contorantAccountNo, partner);
        }
    }
}
