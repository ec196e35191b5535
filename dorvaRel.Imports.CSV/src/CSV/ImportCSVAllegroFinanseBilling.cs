/*
 * Reads Allegro Finanse account history: a semicolon-separated UTF-8 file with comma decimals and
 * dd.MM.yyyy dates, listed newest first. Both Prepare overloads open the input through the base
 * and then run PrepareCheck. PrepareCheck checks the header against two accepted spellings and
 * consumes one more line before GetNextTransactionImplementation maps rows. Each row yields one
 * signed amount from its credit and debit columns, the balance column, and a description joined
 * from the operation type, offer id, offer name and details.
 */
using System;
using System.Text;

using ITransaction;

namespace dorvaRel.Imports.CSV
{
    /// <summary>
    /// Klasa importująca historię rachunku Allegro Finanse
    /// </summary>
    public class ImportCSVAllegroFinanseBilling : ImportCSVPlatnosciInternetoweBase
    {
        /// <summary>
        /// Accepted header with the column named "Id oferty"; HEADER_2 differs only in that name,
        /// "Identyfikator oferty".
        /// </summary>
        private const String HEADER = "Data;Nazwa oferty;Id oferty;Typ operacji;Uznania;Obciążenia;Saldo;Szczegóły operacji";

        private const String HEADER_2 = "Data;Nazwa oferty;Identyfikator oferty;Typ operacji;Uznania;Obciążenia;Saldo;Szczegóły operacji";

        /// <summary>
        /// Konstruktor klasy
        /// </summary>
        public ImportCSVAllegroFinanseBilling()
            : base()
        {
            this.Separator = ";";
            this.DecimalSeparator = ",";
            this.Encoding = System.Text.Encoding.UTF8;
            this.DateTimeFormat = "dd.MM.yyyy";
            this.NewestTransactionsOnTop = true;
        }

        /// <summary>
        /// Nazwa importera
        /// </summary>
        public override string ImporterName
        {
            get
            {
                return "Allegro Finanse - historia rachunku";
            }
        }

        /// <summary>
        /// Opis wymaganego szablonu importu
        /// </summary>
        public override string TemplateDescription
        {
            get
            {
                return "Rozliczenia z Allegro - historia rachunku";
            }
        }

        /// <summary>
        /// Metoda przygotowująca do importu
        /// </summary>
        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);
            this.PrepareCheck();
        }

        /// <summary>
        /// Metoda przygotowująca do importu
        /// </summary>
        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            this.PrepareCheck();
        }

        private void PrepareCheck()
        {
            //naglowki
            String head = _sr.ReadLine();
            // Both spellings are passed together, so either header is accepted; the columns the
            // row reader uses sit at the same positions in both.
            ValidateHeaders(
                new String[] { ImportCSVAllegroFinanseBilling.HEADER, ImportCSVAllegroFinanseBilling.HEADER_2 },
                head
                );
            // One line after the header is read through GetNextLine(true), and its result is
            // discarded.
            this.GetNextLine(true);
        }

        /// <summary>
        /// Metoda zwracająca kolejny wiersz transakcji
        /// </summary>
        /// <returns>Obiekt typu Transakcja - null gdy nie ma wierszy</returns>
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            String line = this.GetNextLine(true);
            if (String.IsNullOrEmpty(line))
            {
                return null;
            }

            var val = this.GetLineDataFromCSV(line, this.Separator[0], "\"");

            // Only the first 10 characters are parsed, exactly the length of a dd.MM.yyyy date;
            // anything after it in the cell is ignored.
            DateTime tDate = DateParse(val[0].Substring(0, 10));
            string itemName = val[1];
            string itemId = val[2];
            string description1 = val[3];
            decimal in_amount = 0.0M;
            decimal out_amount = 0.0M;
            decimal amount = 0.0M;
            // Empty credit or debit cells become "0,00". For Uznania "" and Obciążenia "-12,50"
            // the amount is 0 + (-12.50) = -12.50.
            in_amount = DecimalParse((val[4] == "" ? "0,00" : val[4]));
            out_amount = DecimalParse((val[5] == "" ? "0,00" : val[5]));
            amount = in_amount + out_amount; //amount out jest ujemny

            decimal balance = DecimalParse(val[6]);
            string info = val[7];

            string description = "";
            // Fields are joined with single spaces and only the ends are trimmed. An empty middle
            // field therefore leaves a double space, e.g. type "Opłata", id "" and name "X" give
            // "Opłata  X".
            description = (description1 + " " + itemId + " " + itemName + " " + info).Trim();
            description = description.Trim();

            return new TransactionBase("", tDate, tDate, amount, balance, description1, description, "", "", "");
        }

    }
}
