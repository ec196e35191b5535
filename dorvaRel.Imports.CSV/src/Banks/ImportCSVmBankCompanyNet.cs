/*
 * Imports semicolon-separated account and card histories in seven accepted header layouts. Prepare
 * has the base class open the input, then PrepareCheck finds the header line, validates it and
 * stores it in _header. Each GetNextTransactionImplementation call compares _header again to pick
 * one of four row parsers. Each parser reads one line, returns null at the end, and otherwise
 * builds a TransactionBase whose title is contact, account and title joined with newlines. Prepare
 * therefore has to run before rows are read, because the parser choice depends on the header it
 * stored.
 */
using dorvaRel.Base.Helpers;
using ITransaction;
using System;
using System.Text;

namespace dorvaRel.Imports.Banks
{
    public class ImportCSVmBankCompanyNet : ImportCSVBankBase
    {
        /// <summary>
        /// This oldest layout has six named columns. Items from index 6 on come from semicolons
        /// inside the description and carry prefixes such as "od: " or "tyt.: ".
        /// </summary>
        private const string HEADER =
               "#;"
            + "Data księg.;"
            + "Kod transakcji;"
            + "Kwota;"
            + "Waluta;"
            + "Opis transakcji";
        /// <summary>
        /// Same as HEADER with an extra Rachunek column at index 1, which moves every index read by
        /// its parser up by one.
        /// </summary>
        private const string HEADER_NEW =
               "#;"
            + "Rachunek;"
            + "Data księg.;"
            + "Kod transakcji;"
            + "Kwota;"
            + "Waluta;"
            + "Opis transakcji;"
            + "Data waluty";

        /// <summary>
        /// Trailing semicolons are trimmed from every header before validation and dispatch.
        /// Whether a header ends with ';' therefore makes no difference to matching.
        /// </summary>
        private const string HEADER_COL_14 =
               "Kod transakcji ERP;"
            + "Kod transakcji mBank;"
            + "Numer rachunku;"
            + "Nazwa klienta;"
            + "Kwota;"
            + "Waluta;"
            + "Strona transakcji;"
            + "Data księgowania;"
            + "Data waluty;"
            + "Rachunek kontrahenta;"
            + "Kontrahent;"
            + "Opis transakcji;"
            + "Pełny opis transakcji;"
            + "Id transakcji;";

        /// <summary>
        /// Adds "Referencje klienta" after the 14 columns of HEADER_COL_14. The indices read by the
        /// generic parser, up to Id transakcji at 13, stay the same.
        /// </summary>
        private const string HEADER_COL_15 =
               "Kod transakcji ERP;"
            + "Kod transakcji mBank;"
            + "Numer rachunku;"
            + "Nazwa klienta;"
            + "Kwota;"
            + "Waluta;"
            + "Strona transakcji;"
            + "Data księgowania;"
            + "Data waluty;"
            + "Rachunek kontrahenta;"
            + "Kontrahent;"
            + "Opis transakcji;"
            + "Pełny opis transakcji;"
            + "Id transakcji;"

            + "Referencje klienta";

        /// <summary>
        /// "Referencje banku" is inserted at index 13, which moves Id transakcji to index 14. This
        /// is why the layout has its own parser.
        /// </summary>
        private const string HEADER_COL_30 =
               "Kod transakcji ERP;"
            + "Kod transakcji mBank;"
            + "Numer rachunku;"
            + "Nazwa klienta;"
            + "Kwota;"
            + "Waluta;"
            + "Strona transakcji;"
            + "Data księgowania;"
            + "Data waluty;"
            + "Rachunek kontrahenta;"
            + "Kontrahent;"
            + "Opis transakcji;"
            + "Pełny opis transakcji;"
            + "Referencje banku;"
            + "Id transakcji;"
            + "Referencje klienta;"
            + "Kraj;"
            + "Ulica;"
            + "Numer;"
            + "Lokal;"
            + "Kod pocztowy;"
            + "Miejscowość;"
            + "Departament;"
            + "Wydział;"
            + "Nazwa budynku;"
            + "Piętro;"
            + "Skrytka pocztowa;"
            + "Dzielnica;"
            + "Dzielnica/powiat;"
            + "Prowincja/Województwo;";

        /// <summary>
        /// English headings for the same 30-column layout, so it is routed to the same parser as
        /// HEADER_COL_30.
        /// </summary>
        private const string HEADER_COL_30_ENG =
               "ERP transaction code;"
            + "mBank transaction code;"
            + "Account number;"
            + "mBank CompanyNet customer name;"
            + "Amount;"
            + "Currency;"
            + "Trade side;"
            + "Accounting date;"
            + "Value date;"
            + "Contractor's account;"
            + "Contractor;"
            + "Transaction description;"
            + "Full transaction description;"
            + "Bank reference;"
            + "Transaction ID;"
            + "Applicants reference number;"
            + "Country;"
            + "Street;"
            + "Number;"
            + "Suite no.;"
            + "Postal code;"
            + "City;"
            + "Department;"
            + "Division;"
            + "Building name;"
            + "Floor;"
            + "P.O. box;"
            + "Quarter;"
            + "County/Powiat;"
            + "Province/Voivodeship";

        /// <summary>
        /// Card history export. Columns 4 to 13 sit at the same positions as in HEADER_COL_14, so
        /// the generic parser reads it unchanged.
        /// </summary>
        private const string HEADER_KARTA_COL_17 =
               "Kod transakcji ERP;"
            + "Kod transakcji mBank;"
            + "Numer karty;"
            + "Użytkownik karty;"
            + "Kwota;"
            + "Waluta;"
            + "Strona transakcji;"
            + "Data księgowania;"
            + "Data waluty;"
            + "Rachunek kontrahenta;"
            + "Kontrahent;"
            + "Opis transakcji;"
            + "Pełny opis transakcji;"
            + "Id transakcji;"
            + "Referencje klienta;"
            + "Numer rachunku;"
            + "Nazwa klienta;";

        /// <summary>
        /// Neither DecimalSeparator nor NewestTransactionsOnTop is set here, so both keep the
        /// values ImportCSVBankBase gives them.
        /// </summary>
        public ImportCSVmBankCompanyNet()
        {
            this.Separator                      = ";";
            this.DateTimeFormat                 = "dd/MM/yyyy";
            this.Encoding                         = System.Text.Encoding.GetEncoding("iso-8859-2");
        }


        public override string ImporterName
        {
            get { return "mBank (CompanyNet) - średnik"; }
        }

        public override string TemplateDescription
        {
            get { return "Historia operacji \\ Historia obrotów z rachunków"; }
        }


        /// <summary>
        /// Written by PrepareCheck with the untrimmed header line and read by the dispatcher on
        /// every row.
        /// </summary>
        protected string _header = "";

        public override void Prepare(string content, System.Text.Encoding enc)
        {
            base.Prepare(content, enc);
            this.PrepareCheck();
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            this.PrepareCheck();
        }

        /// <summary>
        /// The loop stops at the first line containing ";Kod transakcji" or ";mBank transaction
        /// code". Because of the leading semicolon, a match needs that heading after another
        /// column: "#;Data księg.;Kod transakcji" and "Kod transakcji ERP;Kod transakcji mBank"
        /// both match. If no line matches, the last line read is what gets validated.
        /// </summary>
        private void PrepareCheck()
        {
            string l = "";
            do
            {
                l = this._sr.ReadLine();
            }
            while (!this._sr.EndOfStream
                && !l.Contains(";Kod transakcji")
                && !l.Contains(";mBank transaction code")
                );

            base.ValidateHeaders(new string[] {
                    HEADER.TrimEnd(';'),
                    HEADER_NEW.TrimEnd(';'),
                    HEADER_COL_14.TrimEnd(';'),
                    HEADER_COL_15.TrimEnd(';'),
                    HEADER_COL_30.TrimEnd(';'),
                    HEADER_COL_30_ENG.TrimEnd(';'),
                    HEADER_KARTA_COL_17.TrimEnd(';'),
                }
                , l.TrimEnd(';'));

            // Stored as read. The dispatcher trims it again before each comparison.
            this._header = l;
        }




        /// <summary>
        /// HEADER, HEADER_NEW and HEADER_COL_30 (with its English variant) have their own layouts;
        /// every other accepted header goes to the generic column parser.
        /// </summary>
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            // _header doesn't change after Prepare, so every row of one file goes to the same
            // parser. An empty _header matches none of the known headers and falls through to the
            // generic parser.
            if (this._header.TrimEnd(';') == HEADER.TrimEnd(';'))
            {
                return this.GetNextTransactionImplementationHEADER();
            }
            else if (this._header.TrimEnd(';') == HEADER_NEW.TrimEnd(';'))
            {
                return this.GetNextTransactionImplementationHEADER_NEW();
            }
            else if (this._header.TrimEnd(';') == HEADER_COL_30.TrimEnd(';')
                || this._header.TrimEnd(';') == HEADER_COL_30_ENG.TrimEnd(';'))
            {
                return this.GetNextTransactionImplementationHEADER_COLS_30();
            }
            return this.GetNextTransactionImplementationHEADER_COLS();
        }





        /// <summary>
        /// Parses a row in the six-column HEADER layout. The date, amount and code come from fixed
        /// positions, and the remaining fields are scanned for prefixed parts.
        /// </summary>
        private ITransaction.ITransaction GetNextTransactionImplementationHEADER()
        {
            string l = this.GetNextLine(false);
            if (string.IsNullOrEmpty(l))
            {
                return null;
            }

            string[] a = this.GetLineDataFromCSV(l, this.Separator[0], "\"");

            string tnr = "";
            // Keeps only the first 10 characters, the length of "dd/MM/yyyy", so anything after
            // the date is dropped.
            string data = a[1].Substring(0, 10);
            string amount = a[3].RemoveSpaces();
            // The code is a[5] with its first three characters removed and then trimmed. For
            // example, "XYZ Text" gives "Text".
            string kod = a[5].Remove(0, 3).Trim();
            string contact = "";
            string account = "";
            string title = "";

            string tytul = "";
            // Each non-empty field is checked against six prefixes, and a match has its prefix
            // stripped. A later match of the same kind overwrites an earlier one, and fields with
            // no known prefix are ignored. For example, "od: Name" sets contact to "Name", and
            // "TNR: 42" sets tnr to "42".
            for (int i = 6; i <= a.Length - 1; i++)
            {
                string item = a[i].Trim();
                if (!string.IsNullOrEmpty(item))
                {
                    if (item.StartsWith("z rach.: "))
                    {
                        account = item.Remove(0, "z rach.: ".Length).Trim();
                    }
                    else if (item.StartsWith("na rach.: "))
                    {
                        account = item.Remove(0, "na rach.: ".Length).Trim();
                    }
                    else if (item.StartsWith("od: "))
                    {
                        contact = item.Remove(0, "od: ".Length).Trim();
                    }
                    else if (item.StartsWith("dla: "))
                    {
                        contact = item.Remove(0, "dla: ".Length).Trim();
                    }
                    else if (item.StartsWith("tyt.: "))
                    {
                        title = item.Remove(0, "tyt.: ".Length).Trim();
                    }
                    else if (item.StartsWith("TNR: "))
                    {
                        tnr = item.Remove(0, "TNR: ".Length).Trim();
                    }
                }
            }


            // With an empty contact, account "123" and title "X", the text is built as
            // newline+"123"+newline+"X", and Trim turns it into "123", newline, "X".
            if (!string.IsNullOrEmpty(contact))
            {
                tytul += contact;
            }

            if (!string.IsNullOrEmpty(account))
            {
                tytul += Environment.NewLine + account;
            }

            if (!string.IsNullOrEmpty(title))
            {
                tytul += Environment.NewLine + title;
            }
            tytul = tytul.Trim();



            // The same date fills both date arguments. The constant -0.1M fills the fifth argument
            // because this layout has no value for it.
            return new TransactionBase(
                    tnr,
                    this.DateParse(data),
                    this.DateParse(data),
                    this.DecimalParse(amount),
                    -0.1M,
                    kod,
                    tytul,
                    contact,
                    title,
                    account
                    );
        }

        /// <summary>
        /// Same logic as the HEADER parser, with each index shifted by one for the Rachunek column.
        /// </summary>
        private ITransaction.ITransaction GetNextTransactionImplementationHEADER_NEW()
        {
            string l = this.GetNextLine(false);
            if (string.IsNullOrEmpty(l))
            {
                return null;
            }

            string[] a = this.GetLineDataFromCSV(l, this.Separator[0], "\"");

            string tnr = "";
            // a[2] is the booking date, cut to its first 10 characters as in the HEADER parser.
            string data = a[2].Substring(0, 10);
            string amount = a[4].RemoveSpaces();
            string kod = a[6].Remove(0, 3).Trim();
            string contact = "";
            string account = "";
            string title = "";

            string tytul = "";
            // The loop stops at a.Length-2, leaving out the last field, which falls under the Data
            // waluty heading.
            for (int i = 7; i <= a.Length - 2; i++)
            {
                string item = a[i].Trim();
                if (!string.IsNullOrEmpty(item))
                {
                    if (item.StartsWith("z rach.: "))
                    {
                        account = item.Remove(0, "z rach.: ".Length).Trim();
                    }
                    else if (item.StartsWith("na rach.: "))
                    {
                        account = item.Remove(0, "na rach.: ".Length).Trim();
                    }
                    else if (item.StartsWith("od: "))
                    {
                        contact = item.Remove(0, "od: ".Length).Trim();
                    }
                    else if (item.StartsWith("dla: "))
                    {
                        contact = item.Remove(0, "dla: ".Length).Trim();
                    }
                    else if (item.StartsWith("tyt.: "))
                    {
                        title = item.Remove(0, "tyt.: ".Length).Trim();
                    }
                    else if (item.StartsWith("TNR: "))
                    {
                        tnr = item.Remove(0, "TNR: ".Length).Trim();
                    }
                }
            }


            if (!string.IsNullOrEmpty(contact))
            {
                tytul += contact;
            }

            if (!string.IsNullOrEmpty(account))
            {
                tytul += Environment.NewLine + account;
            }

            if (!string.IsNullOrEmpty(title))
            {
                tytul += Environment.NewLine + title;
            }
            tytul = tytul.Trim();



            return new TransactionBase(
                    tnr,
                    this.DateParse(data),
                    this.DateParse(data),
                    this.DecimalParse(amount),
                    -0.1M,
                    kod,
                    tytul,
                    contact,
                    title,
                    account
                    );
        }





        /// <summary>
        /// Generic parser used for the 14-, 15- and 17-column layouts, and for any other header
        /// that PrepareCheck accepts. It reads fixed column indices rather than prefixed parts.
        /// </summary>
        private ITransaction.ITransaction GetNextTransactionImplementationHEADER_COLS()
        {
            string l = this.GetNextLine(false);
            if (string.IsNullOrEmpty(l))
            {
                return null;
            }

            //"ERP transaction code", "mBank transaction code", "Account number", "mBank CompanyNet customer name", "Amount", "Currency", "Trade side",
            //"Accounting date", "Value date", "Contractor's account", "Contractor", "Transaction description", "Full transaction description",
            //"Transaction ID", "Applicants reference number"

            string[] a = this.GetLineDataFromCSV(l, this.Separator[0], "\"");

            decimal amount      = this.DecimalParse(a[4]);
            DateTime dataBook   = this.DateParse(a[7]);
            DateTime dataReal   = this.DateParse(a[8]);
            string contact      = a[10].Trim();
            string account      = a[9].RemoveApostrophe().Trim();
            string title        = a[11].Trim();
            // The full description in a[12] is split on ';' with empty pieces dropped. The first
            // piece, minus three leading characters and trimmed, becomes the code. Because rows
            // are split with quotes honoured, this quoted field can still hold semicolons.
            string kod          = a[12].Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries)[0].Remove(0, 3).Trim();
            // Id transakcji is at index 13 in every layout this parser serves.
            string tnr          = a[13].Trim();

            string tytul = "";
            if (!string.IsNullOrEmpty(contact))
            {
                tytul += contact;
            }

            if (!string.IsNullOrEmpty(account))
            {
                tytul += Environment.NewLine + account;
            }

            if (!string.IsNullOrEmpty(title))
            {
                tytul += Environment.NewLine + title;
            }
            tytul = tytul.Trim();

            // The booking date fills both date arguments.
            return new TransactionBase(
                    tnr,
                    dataBook,
                    dataBook,
                    amount,
                    -0.1M,
                    kod,
                    tytul,
                    contact,
                    title,
                    account
                    );
        }

        /// <summary>
        /// Identical to the generic parser except that the transaction id is read from a[14], after
        /// the bank reference column at index 13.
        /// </summary>
        private ITransaction.ITransaction GetNextTransactionImplementationHEADER_COLS_30()
        {
            string l = this.GetNextLine(false);
            if (string.IsNullOrEmpty(l))
            {
                return null;
            }

            string[] a = this.GetLineDataFromCSV(l, this.Separator[0], "\"");

            decimal amount      = this.DecimalParse(a[4]);
            DateTime dataBook   = this.DateParse(a[7]);
            DateTime dataReal   = this.DateParse(a[8]);
            string contact      = a[10].Trim();
            string account      = a[9].RemoveApostrophe().Trim();
            string title        = a[11].Trim();
            string kod          = a[12].Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries)[0].Remove(0, 3).Trim();
            string tnr          = a[14].Trim();

            string tytul = "";
            if (!string.IsNullOrEmpty(contact))
            {
                tytul += contact;
            }

            if (!string.IsNullOrEmpty(account))
            {
                tytul += Environment.NewLine + account;
            }

            if (!string.IsNullOrEmpty(title))
            {
                tytul += Environment.NewLine + title;
            }
            tytul = tytul.Trim();

            return new TransactionBase(
                    tnr,
                    dataBook,
                    dataBook,
                    amount,
                    -0.1M,
                    kod,
                    tytul,
                    contact,
                    title,
                    account
                    );
        }
    }
}
