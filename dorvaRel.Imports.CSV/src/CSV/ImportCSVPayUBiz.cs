/*
 * Turns semicolon-separated PayU exports, read as windows-1250, into TransactionBase objects, one
 * data row per call. Prepare opens the input through the base class, and when the first line
 * matches a known header it drops that line and keeps it in _header.
 * GetNextTransactionImplementation uses _header to send the HEADER_COL31 layout to its own parser.
 * Every other file goes to a parser that picks a column mapping from the field count of each row.
 * Every mapping reads the import parameters to decide whether the amount is the gross value, the
 * commission, or their sum.
 */
using ITransaction;
using System;
using System.Linq;
using System.Text;

namespace dorvaRel.Imports.CSV
{
    public class ImportCSVPayUBiz : ImportCSVPlatnosciInternetoweBase
    {
        /// <summary>
        /// The header constants double as column maps, and the parsers read fields by their
        /// zero-based position in them. They list 6, 20, 22, 19, 20, 30, 30, 31 and 31 fields in
        /// declaration order, and the row-based parser compares each row's field count with
        /// GetHeaderLength of these constants.
        /// </summary>
        private const string HEADER_06 = "Kwota;Imie i Nazwisko;email;ID;Opis;Prowizja";
        private const string HEADER_20_SALDO = "Typ operacji;Data;Trans ID;Kwota;Saldo;Zmiana salda;Order ID;Opis;Opis2/nr konta;Typ płatności; Id sesji;Miasto;Kod;Telefon;E-mail;Adres;Imię i nazwisko;Prowizja;Waluta;Płatność podzielona";
        private const string HEADER_22_SALDO = "Typ operacji;Data;Trans ID;Kwota;Saldo;Zmiana salda;Order ID;Opis;Opis2/nr konta;Typ płatności; Id sesji;Miasto;Kod;Telefon;E-mail;Adres;Imię i nazwisko;Prowizja;Waluta;Płatność podzielona;Publiczny identyfikator wypłaty;Zewnętrzny identyfikator wypłaty";
        private const string HEADER_19_BEZ_SALDA = "Typ operacji;Data;Czas;Trans ID;Kwota;Order ID;Opis;Typ płatności;Miasto;Kod;Telefon;E-mail;Adres;Imię i nazwisko;Prowizja;Płatność podzielona;Publiczny identyfikator wypłaty;Zewnętrzny identyfikator wypłaty;Kwota operacji";
        private const string HEADER_20_BEZ_SALDA = "Typ operacji;Data;Czas;Trans ID;Kwota;Order ID;Opis;Typ płatności;Miasto;Kod;Telefon;E-mail;Adres;Imię i nazwisko;Prowizja;Płatność podzielona;Publiczny identyfikator wypłaty;Zewnętrzny identyfikator wypłaty;Kwota operacji;Waluta operacji";
        private const string HEADER_30_SALDO = "Typ operacji;Data;Czas;Trans ID;Kwota;Saldo;Zmiana salda;Pos ID;Nazwa Pos;Order ID;Opis;Opis2/nr konta;Typ płatności; Id sesji;Miasto;Kod;Telefon;E-mail;Adres;Imię i nazwisko;Prowizja;Waluta prowizji;Waluta;Płatność podzielona;Publiczny identyfikator wypłaty;Zewnętrzny identyfikator wypłaty;Kurs wymiany;Kwota operacji;Waluta operacji;Nazwa sklepu";
        private const string HEADER_30_SALDO_NEW = "Typ operacji;Data;Czas;Trans ID;Kwota;Saldo;Zmiana salda;Pos ID;Nazwa Pos;Id zamówienia;Opis;Opis2/nr konta;Typ płatności; Id sesji;Miasto;Kod;Telefon;E-mail;Adres;Imię i nazwisko;Prowizja;Waluta prowizji;Waluta;Płatność podzielona;Publiczny identyfikator wypłaty;Zewnętrzny identyfikator wypłaty;Kurs wymiany;Kwota operacji;Waluta operacji;Nazwa sklepu";
        private const string HEADER_31_SALDO = "Typ operacji;Data;Czas;Trans ID;Kwota;Saldo;Zmiana salda;Pos ID;Nazwa Pos;id;Order ID;Opis;Opis2/nr konta;Typ płatności; Id sesji;Miasto;Kod;Telefon;E-mail;Adres;Imię i nazwisko;Prowizja;Waluta prowizji;Waluta;Płatność podzielona;Publiczny identyfikator wypłaty;Zewnętrzny identyfikator wypłaty;Kurs wymiany;Kwota operacji;Waluta operacji;Nazwa sklepu";
        /// <summary>
        /// Both 31-column layouts have the same field count. Here the extra REST API order ID sits
        /// after Płatność podzielona, while HEADER_31_SALDO has an extra id column after Nazwa Pos.
        /// A field count alone cannot tell them apart, so this layout is chosen from the stored
        /// header instead.
        /// </summary>
        private const string HEADER_COL31 = "Typ operacji;Data;Czas;Trans ID;Kwota;Saldo;Zmiana salda;Pos ID;Nazwa Pos;Order ID;Opis;Opis2/nr konta;Typ płatności; Id sesji;Miasto;Kod;Telefon;E-mail;Adres;Imię i nazwisko;Prowizja;Waluta prowizji;Waluta;Płatność podzielona;REST API order ID;Publiczny identyfikator wypłaty;Zewnętrzny identyfikator wypłaty;Kurs wymiany;Kwota operacji;Waluta operacji;Nazwa sklepu";

        /// <summary>
        /// Starts as an empty string rather than null because the row-based parser calls
        /// _header.Contains even when no header line was recognised.
        /// </summary>
        protected string _header = "";

        public ImportCSVPayUBiz()
        {
            Separator = ";";
            DecimalSeparator = ".";
            Encoding = Encoding.GetEncoding("windows-1250");
            DateTimeFormat = "dd-MM-yyyy";

            // The parameter help is placed in front of the Info text the base class already set,
            // which follows after a blank line.
            Info =
                "Parametry importu:\r\n"
                + "-Brutto - import operacji w kwocie brutto (bez potrąceń)\r\n"
                + "-Netto - import operacji w kwocie netto (po odjęciu prowizji)\r\n"
                + "-Prowizje - import prowizji\r\n"
                + Environment.NewLine + Info;
        }

        public override string ImporterName => "PayU Biz";
        public override string TemplateDescription => "Zestawienie - wszystkie kolumny";

        public override void Prepare(string content, Encoding enc)
        {
            // The first line is only peeked. It is read and dropped only when VerifyIfHeader
            // recognises it, so a headerless file keeps its first data row.
            base.Prepare(content, enc);

            if (VerifyIfHeader(PeekNextLine(false)))
            {
                _sr.ReadLine();
            }
        }

        public override void Prepare(string fileName)
        {
            // Same header handling as the content overload, for input opened from a file name.
            base.Prepare(fileName);

            if (VerifyIfHeader(PeekNextLine(false)))
            {
                _sr.ReadLine();
            }
        }

        protected override bool VerifyIfHeader(string line)
        {
            bool h = false;
            // A null line becomes empty, so null and blank input both return false and leave
            // _header unchanged. Matching uses Contains, so text around a header still counts.
            // Each match only sets h, so the order of the checks does not change the result, even
            // though some headers contain others (the 20-column no-balance header contains the
            // 19-column one).
            line = (line ?? "").Trim();
            if (!string.IsNullOrEmpty(line))
            {
                if (line.Contains(HEADER_06))
                {
                    h = true;
                }
                else if (line.Contains(HEADER_19_BEZ_SALDA))
                {
                    h = true;
                }
                else if (line.Contains(HEADER_20_BEZ_SALDA))
                {
                    h = true;
                }
                else if (line.Contains(HEADER_20_SALDO))
                {
                    h = true;
                }
                else if (line.Contains(HEADER_22_SALDO))
                {
                    h = true;
                }
                else if (line.Contains(HEADER_30_SALDO))
                {
                    h = true;
                }
                else if (line.Contains(HEADER_30_SALDO_NEW))
                {
                    h = true;
                }
                else if (line.Contains(HEADER_31_SALDO))
                {
                    h = true;
                }
                else if (line.Contains(HEADER_COL31))
                {
                    h = true;
                }

                if (h)
                {
                    // Storing the trimmed header is a side effect that later decides which parser
                    // GetNextTransactionImplementation uses.
                    _header = line;
                }
            }
            return h;
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            // Only a header containing HEADER_COL31 selects the dedicated parser. An empty _header
            // (no header seen) and every other recognised layout go to the parser that branches on
            // row length.
            if (!string.IsNullOrEmpty(_header) && (_header.Contains(HEADER_COL31)))
            {
                return GetNextTransactionImplementation_COL31();
            }
            else
            {
                return GetNextTransactionImplementationOLD();
            }
        }

        private ITransaction.ITransaction GetNextTransactionImplementation_COL31()
        {
            // Column positions follow HEADER_COL31. Every column read here comes before the REST
            // API order ID column, so the positions match the 30-column branch of the row-based
            // parser.
            string line = GetNextLine(true);

            // An empty line ends the import by returning null.
            if (string.IsNullOrEmpty(line)) return null;

            // Fields are split on the first character of Separator, with a double quote as the
            // quote character.
            string[] s = GetLineDataFromCSV(line, Separator[0], "\"");

            string transactionID = "";
            string dateField = s[1];
            // clientAccount takes column 3 (Trans ID) and balanceField takes column 5 (Saldo).
            string clientAccount = s[3];
            decimal amount;
            string amountField = s[4];
            string balanceField = s[5];
            string payuTransactionID = s[9].Trim();
            string payuClientTransactionID = s[10];
            // Column 19 is labelled Imię i nazwisko in the header and column 20 Prowizja. An empty
            // commission becomes "0.0" so it still parses as zero.
            string operationType = s[19];
            string account = string.IsNullOrEmpty(s[20]) ? "0.0" : s[20];
            // Joins Adres, a line break, then Kod and Miasto (columns 18, 15, 14). When all three
            // are empty, Trim removes the break and the space, leaving an empty string.
            string addresInfo = (s[18] + Environment.NewLine + s[15] + " " + s[14]).Trim();
            string emailInfo = s[17];

            string comment = "";
            // Example: Order ID "123" and Opis "abc" give "Order ID:123 abc". Without an order ID
            // the leading space is trimmed off, giving "abc".
            if (!string.IsNullOrEmpty(payuTransactionID))
            {
                comment = comment + "Order ID:" + payuTransactionID;
            }

            if (!string.IsNullOrEmpty(payuClientTransactionID))
            {
                comment = comment + " " + payuClientTransactionID;
            }

            comment = comment.Trim();

            string fullComment = "";
            // Non-empty parts are joined with line breaks. If the first part is empty the text
            // starts with a break, which the final Trim removes.
            if (!string.IsNullOrEmpty(operationType))
            {
                fullComment += operationType;
            }

            if (!string.IsNullOrEmpty(addresInfo))

            {
                fullComment = fullComment + Environment.NewLine + (addresInfo);
            }

            if (!string.IsNullOrEmpty(emailInfo))

            {
                fullComment = fullComment + Environment.NewLine + (emailInfo);
            }

            if (!string.IsNullOrEmpty(comment))

            {
                fullComment = fullComment + Environment.NewLine + (comment);
            }

            fullComment = fullComment.Trim();

            // Parameters are lowered and searched as substrings, checked in the order -prowizje,
            // -brutto, -netto, so -prowizje wins when several are given and no parameter behaves
            // like -brutto. -netto adds the commission to the amount: Kwota 100.00 with Prowizja
            // -2.50 gives 97.50.
            if (ImportParams.ToLower().Contains("-prowizje"))
            {
                amount = DecimalParse(account);
            }
            else if (ImportParams.ToLower().Contains("-brutto"))
            {
                amount = DecimalParse(amountField);
            }
            else if (ImportParams.ToLower().Contains("-netto"))
            {
                amount = DecimalParse(amountField) + DecimalParse(account);
            }
            else
            {
                amount = DecimalParse(amountField);
            }

            // The same parsed date goes to both date arguments, and transactionID stays empty.
            return new TransactionBase(clientAccount, DateParse(dateField), DateParse(dateField), amount, DecimalParse(balanceField), transactionID,
            fullComment, operationType, comment);
        }

        private ITransaction.ITransaction GetNextTransactionImplementationOLD()
        {
            // The branch is chosen per row from its field count, so a row matching no known layout
            // throws instead of being skipped.
            string line = GetNextLine(true);

            if (string.IsNullOrEmpty(line)) return null;

            string[] s = GetLineDataFromCSV(line, Separator[0], "\"");

            if (s.Length == GetHeaderLength(HEADER_06))
            {
                // HEADER_06 has no date column, so the row is dated with today's date and the
                // balance is zero. Column 3 (ID) is the first argument, column 0 (Kwota) the
                // amount and column 5 the commission.
                string clientAccount = s[3];

                DateTime dateField = DateTime.Today.Date;
                string transactionID = "";

                decimal amount = 0.00M;
                string account = s[0];
                string imie = s[1];
                // An empty commission becomes "0.0" so the parse below yields zero.
                string account1 = string.IsNullOrEmpty(s[5]) ? "0.0" : s[5]; //prowizja
                string emailInfo = s[2];
                string comment = s[4];

                string fullComment = "";
                if (!string.IsNullOrEmpty(imie))

                {
                    fullComment += imie;
                }


                if (!string.IsNullOrEmpty(emailInfo))

                {
                    fullComment = fullComment + Environment.NewLine + (emailInfo);
                }

                if (!string.IsNullOrEmpty(comment))

                {
                    fullComment = fullComment + Environment.NewLine + (comment);
                }

                fullComment = fullComment.Trim();

                if (ImportParams.ToLower().Contains("-prowizje"))
                {
                    amount = DecimalParse(account1);
                }
                else if (ImportParams.ToLower().Contains("-brutto"))
                {
                    amount = DecimalParse(account);
                }
                else if (ImportParams.ToLower().Contains("-netto"))
                {
                    amount = DecimalParse(account) + DecimalParse(account1);
                }
                else
                {
                    amount = DecimalParse(account);
                }

                return new TransactionBase(clientAccount, dateField, dateField, amount, 0.0M, transactionID,
                    fullComment, imie, comment);
            }
            else if (s.Length == GetHeaderLength(HEADER_19_BEZ_SALDA)
                || _header.Contains(HEADER_20_BEZ_SALDA))
            {
                // This branch is entered for 19 fields, or when the stored header contains the
                // 20-column no-balance layout. The second test relies on _header never being null.
                // Both layouts share the first 19 positions, so the extra Waluta operacji column
                // is not read.
                string transactionID = s[3];
                // Columns used: 1 Data, 3 Trans ID, 4 Kwota, 6 Opis, 11 E-mail, 13 Imię i nazwisko
                // (kept in addressInfo), 14 Prowizja. addresInfo joins Adres, Kod and Miasto from
                // columns 12, 9 and 8.
                string dateField = s[1];
                string paymentID = "";
                decimal amount;
                string sAmount = s[4];
                // These layouts carry no balance, so the balance is zero and paymentID is empty.
                decimal balance = 0.0M;
                string addressInfo = s[13];
                string account = string.IsNullOrEmpty(s[14]) ? "0.0" : s[14];
                string addresInfo = (s[12] + Environment.NewLine + s[9] + " " + s[8]).Trim();
                string emailInfo = s[11];
                string comment = s[6];

                string fullComment = "";
                if (!string.IsNullOrEmpty(addressInfo))

                {
                    fullComment += addressInfo;
                }

                if (!string.IsNullOrEmpty(addresInfo))

                {
                    fullComment = fullComment + Environment.NewLine + (addresInfo);
                }

                if (!string.IsNullOrEmpty(emailInfo))

                {
                    fullComment = fullComment + Environment.NewLine + (emailInfo);
                }

                if (!string.IsNullOrEmpty(comment))

                {
                    fullComment = fullComment + Environment.NewLine + (comment);
                }

                fullComment = fullComment.Trim();

                if (ImportParams.ToLower().Contains("-prowizje"))
                {
                    amount = DecimalParse(account);
                }
                else if (ImportParams.ToLower().Contains("-brutto"))
                {
                    amount = DecimalParse(sAmount);
                }
                else if (ImportParams.ToLower().Contains("-netto"))
                {
                    amount = DecimalParse(sAmount) + DecimalParse(account);
                }
                else
                {
                    amount = DecimalParse(sAmount);
                }

                return new TransactionBase(transactionID, DateParse(dateField), DateParse(dateField), amount, balance, paymentID,
                    fullComment, addressInfo, comment);
            }
            else if (s.Length == GetHeaderLength(HEADER_20_SALDO)
                                  || s.Length == GetHeaderLength(HEADER_22_SALDO))
            {
                // Covers 20 and 22 fields. The 22-field layout only appends two payout
                // identifiers, so the positions read are the same.
                string transactionID = s[2];
                string saleDate = s[1];
                string id = "";
                decimal amount;
                // Columns used: 1 Data, 2 Trans ID, 3 Kwota, 4 Saldo, 7 Opis, 14 E-mail (kept in
                // managmentInfo), 16 Imię i nazwisko (kept in emailInfo), 17 Prowizja.
                string amount2 = s[3];
                decimal balance = DecimalParse(s[4]);
                string emailInfo = s[16];
                string account = string.IsNullOrEmpty(s[17]) ? "0.0" : s[17];

                // Adres, a line break, then Kod and Miasto from columns 15, 12 and 11.
                string addressInfo = (s[15] + Environment.NewLine + s[12] + " " + s[11]).Trim();

                string managmentInfo = s[14];

                string comment = s[7];

                string fullComment = "";
                if (!string.IsNullOrEmpty(emailInfo))
                {
                    fullComment += emailInfo;
                }

                if (!string.IsNullOrEmpty(addressInfo))
                {
                    fullComment = fullComment + Environment.NewLine + addressInfo;
                }

                if (!string.IsNullOrEmpty(managmentInfo))
                {
                    fullComment = fullComment + Environment.NewLine + managmentInfo;
                }

                if (!string.IsNullOrEmpty(comment))
                {
                    fullComment = fullComment + Environment.NewLine + comment;
                }

                fullComment = fullComment.Trim();

                if (ImportParams.ToLower().Contains("-prowizje"))
                {
                    amount = DecimalParse(account);
                }
                else if (ImportParams.ToLower().Contains("-brutto"))
                {
                    amount = DecimalParse(amount2);
                }
                else if (ImportParams.ToLower().Contains("-netto"))
                {
                    amount = DecimalParse(amount2) + DecimalParse(account);
                }
                else
                {
                    amount = DecimalParse(amount2);
                }

                return new TransactionBase(transactionID, DateParse(saleDate), DateParse(saleDate), amount, balance,
                    id, fullComment, emailInfo, comment);

            }
            else if (s.Length == GetHeaderLength(HEADER_30_SALDO)
                                     || s.Length == GetHeaderLength(HEADER_30_SALDO_NEW))
            {
                // Covers both 30-field headers, which differ only in naming the order column, so
                // positions match. The first argument is column 3 (Trans ID) and the balance is
                // column 5 (Saldo, held in imie2). Column 19, Imię i nazwisko, is held in account,
                // and column 20, Prowizja, in account2.
                string transactionID = "";
                string saleDate = s[1];
                string id = s[3];
                decimal amount;
                string sAmount = s[4];
                string imie2 = s[5];
                string payuInfo = s[9].Trim();
                string payuTransaction = s[10];
                string account = s[19];
                string account2 = string.IsNullOrEmpty(s[20]) ? "0.0" : s[20];
                // Adres, a line break, then Kod and Miasto from columns 18, 15 and 14.
                string addresInfo = (s[18] + Environment.NewLine + s[15] + " " + s[14]).Trim();
                string emailInfo = s[17];

                string comment = "";
                if (!string.IsNullOrEmpty(payuInfo))
                {
                    comment = comment + "Order ID:" + payuInfo;
                }

                if (!string.IsNullOrEmpty(payuTransaction))
                {
                    comment = comment + " " + payuTransaction;
                }

                comment = comment.Trim();

                string fullComment = "";
                if (!string.IsNullOrEmpty(account))
                {
                    fullComment += account;
                }

                if (!string.IsNullOrEmpty(addresInfo))

                {
                    fullComment = fullComment + Environment.NewLine + (addresInfo);
                }



                if (!string.IsNullOrEmpty(emailInfo))

                {
                    fullComment = fullComment + Environment.NewLine + (emailInfo);
                }

                if (!string.IsNullOrEmpty(comment))

                {
                    fullComment = fullComment + Environment.NewLine + (comment);
                }

                fullComment = fullComment.Trim();

                if (ImportParams.ToLower().Contains("-prowizje"))
                {
                    amount = DecimalParse(account2);
                }
                else if (ImportParams.ToLower().Contains("-brutto"))
                {
                    amount = DecimalParse(sAmount);
                }
                else if (ImportParams.ToLower().Contains("-netto"))
                {
                    amount = DecimalParse(sAmount) + DecimalParse(account2);
                }
                else
                {
                    amount = DecimalParse(sAmount);
                }

                return new TransactionBase(id, DateParse(saleDate), DateParse(saleDate), amount, DecimalParse(imie2), transactionID,
                    fullComment, account, comment);

            }

            else if (s.Length == GetHeaderLength(HEADER_31_SALDO))
            {
                // Layout for HEADER_31_SALDO. Its extra id column at position 9 shifts everything
                // after Nazwa Pos by one compared with the 30-field branch: Order ID 10, Opis 11,
                // E-mail 18, Adres 19, name 20, commission 21. A file whose header contains
                // HEADER_COL31 never reaches this branch.
                string transactionID = "";
                string saleDate = s[1];
                string id = s[3];
                decimal amount;
                string sAmount = s[4];
                string balance = s[5];
                string payuInfo = s[10].Trim();
                string payuTransaction = s[11];
                string account = s[20];
                string account2 = string.IsNullOrEmpty(s[21]) ? "0.0" : s[21];
                string addresInfo = (s[19] + Environment.NewLine + s[16] + " " + s[15]).Trim();
                string emailInfo = s[18];

                string comment = "";
                if (!string.IsNullOrEmpty(payuInfo))
                {
                    comment = comment + "Order ID:" + payuInfo;
                }

                if (!string.IsNullOrEmpty(payuTransaction))
                {
                    comment = comment + " " + payuTransaction;
                }

                comment = comment.Trim();

                string fullComment = "";
                if (!string.IsNullOrEmpty(account))
                {
                    fullComment += account;
                }

                if (!string.IsNullOrEmpty(addresInfo))

                {
                    fullComment = fullComment + Environment.NewLine + (addresInfo);
                }



                if (!string.IsNullOrEmpty(emailInfo))

                {
                    fullComment = fullComment + Environment.NewLine + (emailInfo);
                }

                if (!string.IsNullOrEmpty(comment))

                {
                    fullComment = fullComment + Environment.NewLine + (comment);
                }

                fullComment = fullComment.Trim();

                if (ImportParams.ToLower().Contains("-prowizje"))
                {
                    amount = DecimalParse(account2);
                }
                else if (ImportParams.ToLower().Contains("-brutto"))
                {
                    amount = DecimalParse(sAmount);
                }
                else if (ImportParams.ToLower().Contains("-netto"))
                {
                    amount = DecimalParse(sAmount) + DecimalParse(account2);
                }
                else
                {
                    amount = DecimalParse(sAmount);
                }

                return new TransactionBase(id, DateParse(saleDate), DateParse(saleDate), amount, DecimalParse(balance), transactionID,
                    fullComment, account, comment);
            }
            else
            {
                // The exception reports the field count and the raw line.
                throw new Exception(string.Format("Błędny format linii danych - długość linii: {0}.\r\nDane:\r\n{1}", s.Length, line));
            }
        }
    }
}
