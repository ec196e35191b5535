/*
 * Parses a semicolon-separated, windows-1250 statement export into one TransactionBase per data
 * row. Either Prepare overload runs the base preparation first and then PrepareCheck, which
 * consumes the first line and throws unless it holds the ";Opening Bal.;" marker. Each later call
 * to GetNextTransactionImplementation reads one data line. It skips the opening and closing
 * balance rows, reads dates and the amount from fixed columns, and strips known prefixes from the
 * partner and account fields. It then splits the joined trailing columns into an operation type
 * and a description, and returns null once a line is empty.
 */
using dorvaRel.Base.Helpers;
using ITransaction;
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// BNP Paribas Bank Polska
    /// </summary>
    public class ImportCSVBNPPARIBAS_EB : ImportCSVBankBase
    {
        public ImportCSVBNPPARIBAS_EB()
        {

            Separator = ";";
            DecimalSeparator = ".";
            // Dates look like 2015.08.13, and amounts are parsed with '.' as the decimal mark.
            DateTimeFormat = "yyyy.MM.dd";
            Encoding = Encoding.GetEncoding("windows-1250");

        }

        //nazwa importera
        public override string ImporterName
        {
            get
            {
                return "BNP Paribas";
            }
        }

        public override string TemplateDescription
        {
            get { return "EB - Wyciąg bankowy CSV"; }
        }


        /// <summary>
        /// Inicjalizuje importer dla tresci pliku
        /// </summary>
        /// <param name="content"></param>
        public override void Prepare(string content, Encoding enc)
        {
            // wywol bazowa implementacje
            base.Prepare(content, enc);

            PrepareCheck();
        }

        /// <summary>
        /// Inicjalizuje importer dla pliku
        /// </summary>
        /// <param name="fileName"></param>
        public override void Prepare(string fileName)
        {
            // wywol bazowa implementacje
            base.Prepare(fileName);

            PrepareCheck();
        }

        /// <summary>
        /// This must run after base.Prepare because it reads from _sr. Consuming the header here
        /// means the first transaction call starts on the line after it.
        /// </summary>
        private void PrepareCheck()
        {
            string header1 = _sr.ReadLine();

            if (!header1.Contains(";Opening Bal.;"))
                throw new Exception("Błędny format nagłówka pliku CSV.");

        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            var line = GetNextLine(nonEmpty: false);
            if (string.IsNullOrEmpty(line))
                return null;

            // Only one line is skipped here, and the replacement line is used as the data row.
            if (line.Contains(";Opening Bal.;"))
                line = GetNextLine(nonEmpty: false); // jezeli napotkano poczatek pliku pomin ta linie bo nie jest transakcja


            // A closing balance row ends a page. The next page may begin with its own opening
            // balance row, which is skipped too. If nothing follows, the import ends with null.
            if (line.Contains(";Closing Bal.;"))
            {
                line = GetNextLine(nonEmpty: false);

                if (line != null && line.Contains(";Opening Bal.;")) // pomin dane sumaryczne na kolejnych stronach
                    line = GetNextLine(nonEmpty: false);

                if (string.IsNullOrEmpty(line))
                    return null;
            }


            // Quotes are removed before splitting. The columns used are 4 (operation date), 6
            // (type), 7 (booking date), 8 (amount), 9 (partner), 10 (account) and 11 onward
            // (description).
            string[] oneLineContent = GetLineDataFromCSV(line.RemoveQuotes(), Separator[0], ('"').ToString());

            DateTime dataOp = DateParse(oneLineContent[4]);
            DateTime dataKsieg = DateParse(oneLineContent[7]);

            string Typ = oneLineContent[6]; // Typ transakcji

            // For example, "+250.00" becomes "250.00" and parses as 250.00.
            decimal Kwota = DecimalParse(oneLineContent[8].RemoveSpaces().Replace("+", "")); // Kwota


            string Opis = oneLineContent[9].Trim();
            // The prefixes are stripped in sequence, so "Dla:/BENM/X" becomes "/BENM/X" and then
            // "X".
            if (Opis.StartsWith("Dla:")) Opis = Opis.Substring("Dla:".Length);
            if (Opis.StartsWith("Od:")) Opis = Opis.Substring("Od:".Length);
            if (Opis.StartsWith("/BENM/")) Opis = Opis.Substring("/BENM/".Length);


            string Nr = oneLineContent[10].Trim();
            if (Nr.StartsWith("ACC:")) Nr = Nr.Substring("ACC:".Length);
            if (Nr.StartsWith("/INFO/")) Nr = Nr.Substring("/INFO/".Length);



            // Opis
            string Opis1 = "";
            // Every column from 11 onward is joined with no separator between them.
            for (int ctr = 11; ctr <= oneLineContent.Length-1; ctr++)
            {
                Opis1 = Opis1 + oneLineContent[ctr];
            }
            Opis1 = Opis1.Trim();

            string Typ1 = "";

            // Typ Operacji rozpozna się po pierwszym słowie bądż kilku słowach, które są pisane wielkimi literami
            // w pozostałym ciągu znajduje się opis
            if (Opis1.ToUpper().StartsWith("PRZELEW OTRZYMANY ELIXIR"))
                Typ1 = "PRZELEW OTRZYMANY ELIXIR";

            else if (Opis1.ToUpper().StartsWith("PRZELEW INTERNETOWY"))
                Typ1 = "PRZELEW INTERNETOWY";

            else if (Opis1.ToUpper().StartsWith("EXPRESSELIXIR OTRZYMANY"))
                Typ1 = "EXPRESSELIXIR OTRZYMANY";

            else if (Opis1.ToUpper().StartsWith("EXPRESSELIXIR WYSŁANY"))
                Typ1 = "EXPRESSELIXIR WYSŁANY";

            else if (Opis1.ToUpper().StartsWith("PROWIZJA PRZELEW EXPRESSELIXIR"))
                Typ1 = "PROWIZJA PRZELEW EXPRESSELIXIR";

            else if (Opis1.ToUpper().StartsWith("OPŁ.MIES.ZA OBSŁUGĘ"))
                Typ1 = "OPŁ.MIES.ZA OBSŁUGĘ";

            else if (Opis1.ToUpper().StartsWith("TRANS.BEZGOT. KARTĄ DEBET."))
                Typ1 = "TRANS.BEZGOT. KARTĄ DEBET.";

            else if (Opis1.ToUpper().StartsWith("PROW.ZA WYPŁ.GOT.W KRAJU I EOG"))
                Typ1 = "PROW.ZA WYPŁ.GOT.W KRAJU I EOG";

            else if (Opis1.ToUpper().StartsWith("OPŁATA INTERNET"))
                Typ1 = "OPŁATA INTERNET";

            else if (Opis1.ToUpper().StartsWith("OPŁATA ZA WYCIĄGI"))
                Typ1 = "OPŁATA ZA WYCIĄGI";

            else if (Opis1.ToUpper().StartsWith("E-PLATNOŚĆ"))
                Typ1 = "E-PLATNOŚĆ";

            // The prefixes above are compared after ToUpper, so mixed-case text also matches. If
            // none fits, the fallback regex takes the leading run of upper-case letters and
            // spaces.
            if (string.IsNullOrEmpty(Typ1))
            {
                // For example, "OPLATA KARTA 123" matches "OPLATA KARTA " with its trailing space,
                // because the final \b sits between that space and "1". After the removal step and
                // Trim, the description is "123".
                var matchT = Regex.Match(Opis1, @"^\b[\p{Lu} ]+\b", RegexOptions.Singleline);
                if (matchT.Success)
                    Typ1 = matchT.Value;
            }

            // Po rozpoznaniu typu Operacji usuń ją z opisu
            if (!string.IsNullOrEmpty(Typ1))
                Opis1 = Opis1.Remove(0, Typ1.Length).Trim();

            var OpisK = "";

            // Oczyszczanie Pola Opis (Zamień wiele kolejnych spacji na jedną) by było krócej
            OpisK = Regex.Replace(Opis1, @"[ ]{2,}", " ");


            // Dodanie Wszystkich pól do Opisu bezpośrednio (poprawia czytelność)
            string AddOpis = "";

            // Partner, account and description each go on their own line, but only when non-empty.
            // For example, "Jan" and "PL12" give "Jan", newline, "PL12", plus a trailing newline.
            if (!string.IsNullOrEmpty(Opis))
                AddOpis = Opis + System.Environment.NewLine;

            if (!string.IsNullOrEmpty(Nr))
                AddOpis = AddOpis + Nr + System.Environment.NewLine;

            if (!string.IsNullOrEmpty(OpisK))
                AddOpis = AddOpis + OpisK + System.Environment.NewLine;


            // szybki fix wielu spacji powstałych niefortunnie
            AddOpis = Regex.Replace(AddOpis, @"[ ]{2,}", " ");

            // This Trim drops the trailing newline added after the last non-empty part.
            AddOpis = AddOpis.Trim();


            // definicja rekordu z transakcją (pusty)
            return new TransactionBase(
                typ: Typ,
                dKsiog: dataKsieg,
                dOp: dataOp,
                kwota: Kwota,
                Saldo: 0.0m,
                Kategoria: Typ1,
                Opis: AddOpis,
                transactionPartnerName: Opis,
                transactionPaymentDetails: OpisK,
                transactionPartnerAccountNo: Nr

            );
        }

    }
}
