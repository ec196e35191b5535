using System;
using System.Text;
using ITransaction;
using ITransaction.Extensions;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Statement export separated by ';'. It has two preamble lines, and rows whose last column is
    /// "N" are skipped.
    /// </summary>
    public class ImportCSVSantanderBankeWyciagSemicolon : ImportCSVBankBase
    {
        public ImportCSVSantanderBankeWyciagSemicolon()
            : base()
        {
            Separator = ";";
            DecimalSeparator = ",";
            DateTimeFormat = "dd-MM-yyyy";
            Encoding = Encoding.UTF8;
        }

        public override string ImporterName => "Erste Bank - eWyciąg - średnik";

        public override string TemplateDescription => "eWyciąg / Moja Firma Plus";

        /// <summary>
        /// Przygotowanie struktur
        /// </summary>
        /// <param name="content"></param>
        /// <param name="enc"></param>
        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);

            // pomijamy linie 1,2
            var line = this._sr.ReadLine(); // Mam dostęp do swoich rachunków
            line = this._sr.ReadLine(); // Ostatnie operacje na rachunku
        }

        /// <summary>
        /// Przygotowanie struktur
        /// </summary>
        /// <param name="fileName"></param>
        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);

            // pomijamy linie 1,2
            var line = this._sr.ReadLine(); // Mam dostęp do swoich rachunków
            line = this._sr.ReadLine(); // Ostatnie operacje na rachunku
        }

        /// <summary>
        /// Pobranie nastepnych wierszy
        /// </summary>
        /// <returns></returns>
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            var line = this.GetNextLine(false);
            if (String.IsNullOrEmpty(line))
            {
                return null;
            }

            // Trailing separators and outer quotes are stripped before splitting, so the last
            // array element is the real last column that the "N" check reads.
            line = line.Trim().TrimEnd(';').Trim('"');
            // Rozdzielenie poszczególnych danych z linii pliku CSV
            var lineData = GetLineDataFromCSV(line, this.Separator[0], "\"");

            // Rows ending in "N" are skipped, and the next line is read and cleaned the same way.
            while (lineData[lineData.Length - 1] == "N")
            {
                line = this.GetNextLine(false);
                if (String.IsNullOrEmpty(line))
                {
                    return null;
                }
                line = line.Trim().TrimEnd(';').Trim('"');
                lineData = GetLineDataFromCSV(line, this.Separator[0], "\"");
            }

            //KSIEGOWANIE,
            //WALUTOWANIE,
            var dataKsiegowania = lineData[1];
            // Column 2 (WALUTOWANIE) becomes the operation date and column 1 (KSIEGOWANIE) the booking date.
            var dataWalutowania = lineData[2];

            //OPIS OPERACCJI - TYTUł,
            var opis1 = lineData[3].Trim();
            //OPIS2,
            var opis2 = lineData[4].Trim();
            //OPIS3,
            var opis3 = lineData[5].Trim();

            // Description order is OPIS2, OPIS3, then the title, each non-empty part on its own
            // line.
            var opis = String.Empty;
            if (!String.IsNullOrEmpty(opis2))
            {
                opis = opis + opis2 + Environment.NewLine;
            }
            if (!String.IsNullOrEmpty(opis3))
            {
                opis = opis + opis3 + Environment.NewLine;
            }
            if (!String.IsNullOrEmpty(opis1))
            {
                opis = opis + opis1;
            }

            //PRZEZ,
            var zlecen = lineData[8].Trim();
            //UZNANIE,
            var uznania = lineData[11].Trim();
            // A credit in column 11 is used as-is. Otherwise column 10 is treated as a debit and
            // negated, e.g. "12,50" becomes "-12,50".
            if (String.IsNullOrEmpty(uznania))
            {
                uznania = "-" + lineData[10].Trim();
            }
            //OBCIĄŻENIE,
            var obcia = lineData[12].Trim();
            //SALDO PO OPERACJI,LP,REFERENCJE,TYTUł,NAZWA PŁATNIKA,NAZWA ODBIORCY,ADRES PŁATNIKA,ADRES ODBIORCY,NUMER RACHUNKU PŁATNIKA,NUMER RACHUNKU ODBIORCY,KWOTA DEBETU,KWOTA KREDYTU,OPŁATY,ORYGINALNA KWOTA OPERACJI

            return new TransactionBase(string.Empty, DateParse(dataWalutowania), DateParse(dataKsiegowania),
                DecimalParse(uznania), DecimalParse(obcia), zlecen, opis, opis2, opis1, opis3);
        }
    }
}
