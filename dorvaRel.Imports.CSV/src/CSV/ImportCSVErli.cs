/*
 * Imports Erli settlement history in several column layouts. PrepareCheck runs in both Prepare
 * overloads after the base opens the input. It reads the header with quotes removed, validates it
 * against eight known layouts, keeps it in _header, and switches to a semicolon separator for the
 * one semicolon layout. Each GetNextTransactionImplementation call compares _header exactly
 * against the constants and hands the row to one of five readers, each of which returns null on an
 * empty line. The newer layouts honour the -Brutto and -Netto parameters, while the three oldest
 * import Kwota as it stands.
 */
using System;
using System.Linq;
using System.Text;

using ITransaction;

namespace dorvaRel.Imports.CSV
{
    /// <summary>
    /// Klasa importująca historię rozliczeń z Erli
    /// </summary>
    public class ImportCSVErli : ImportCSVTransakcjeECommerceBase
    {
        /// <summary>
        /// Oldest layout: a single Czas date column, Kwota at index 1, and payment and order ids at
        /// indices 6 and 7.
        /// </summary>
        private const String HEADER_COL_00_07 = "Czas,Kwota,Prowizja,Typ operacji,Status,Kupujący,ID płatności,ID Zamówień";

        private const String HEADER_COL_00_09 = "Data realizacji, Data zlecenia,Kwota,Prowizja,Typ operacji,Nazwa operacji,Status,Kupujący,ID płatności,ID Zamówień";

        private const String HEADER_COL_00_14 = "Data realizacji,Data zlecenia w PayU,Data zlecenia w Erli,Kwota,Prowizja,Typ operacji,Nazwa operacji,Status,Kupujący,ID płatności,ID Zamówień,Wszystkie środki w PayU,Dostępne środki,Wstrzymane środki,Środki w trakcie realizacji";

        /// <summary>
        /// The three 00_17 variants share their first six columns and differ further on; all three
        /// are read by GetNextTransactionImplementation_COL_00_17.
        /// </summary>
        private const String HEADER_COL_00_17 = "Data do sortowania,Data realizacji,Data zlecenia w PayU,Data zlecenia w Erli,Kwota,Prowizja,Typ operacji,Nazwa operacji,Status,Kupujący,ID płatności,ID Zamówień,Wszystkie środki w PayU,Dostępne środki,Wstrzymane środki,Środki w trakcie realizacji,Dostępne środki w PayU,Środki wstrzymane i w trakcie realizacji";

        private const String HEADER_COL_00_17_2 = "Data do sortowania,Data realizacji,Data zlecenia w PayU,Data zlecenia w Erli,Kwota,Prowizja,Typ operacji,Nazwa operacji,Status,Kupujący,ID płatności,ID Zamówień,Wszystkie środki w PayU,Dostępne środki,Zabezpieczone środki,Środki w trakcie realizacji,Dostępne środki w PayU,Środki zabezpieczone i w trakcie realizacji";

        private const String HEADER_COL_00_17_3 = "Data do sortowania,Data realizacji,Data zlecenia w PayU,Data zlecenia w Erli,Kwota,Prowizja,Kwota sumaryczna,Nazwa operacji,Numery wewnętrzne,Kupujący,ID płatności,ID Zamówień,Wszystkie środki w PayU,Dostępne środki,Zabezpieczone środki,Środki w trakcie realizacji,Dostępne środki w PayU,Środki zabezpieczone i w trakcie realizacji";

        private const String HEADER_COL_00_25 = "Data do sortowania,Data realizacji,Data zlecenia w PayU,Data zlecenia w Erli,Typ operacji,Nazwa operacji,Status,Kupujący,ID płatności,ID Zamówień,Wszystkie środki w PayU,Dostępne środki,Zabezpieczone środki,Środki w trakcie realizacji,Dostępne środki w PayU,Środki zabezpieczone i w trakcie realizacji,Kwota,Suma opłat,Prowizja,Prowizja za zaległe transakcje,Automatyczne zasilenie konta ERLI Campaigns,Subskrypcja ERLI Shop,Obsługa dodatkowych kosztów przesyłek,Dodatkowe koszty obsługi przesyłek wg taryfy Operatora,Metoda dostawy ERLI.pl,Naliczenie opłaty za raty 0%";

        /// <summary>
        /// The only semicolon-separated layout. PrepareCheck recognises it by its first two names
        /// joined with ";" and changes Separator before any row is split. It shares a reader with
        /// HEADER_COL_00_25, since Kwota and Prowizja sit at indices 16 and 18 in both.
        /// </summary>
        private const String HEADER_COL_00_31_S = "Data do sortowania;Data realizacji;Data zlecenia w PayU;Data zlecenia w Erli;Typ operacji;Nazwa operacji;Status;Kupujący;ID płatności;ID Zamówień;Wszystkie środki w PayU;Dostępne środki;Zabezpieczone środki;Środki w trakcie realizacji;Dostępne środki w PayU;Środki zabezpieczone i w trakcie realizacji;Kwota;Suma opłat;Prowizja;Prowizja za zaległe transakcje;Automatyczne zasilenie konta ERLI Campaigns;Subskrypcja ERLI Shop;Obsługa dodatkowych kosztów przesyłek;Dodatkowe koszty obsługi przesyłek wg taryfy Operatora;Metoda dostawy ERLI.pl;Dopłata do dostawy ErliPRO;Metoda dostawy ERLI.pl - usługi dodatkowe;Naliczenie opłaty za raty 0%;Dodatkowa opłata za obsługę płatności;Obciążenie z tytułu Chargeback;Obciążenie z tytułu windykacji;Obciążenie z tytułu transportu;obciążenie z tytułu POK";

        /// <summary>
        /// Header line as read, with every double quote removed. PrepareCheck sets it once, and
        /// GetNextTransactionImplementation compares it on every call to choose the reader.
        /// </summary>
        private string _header = "";

        /// <summary>
        /// Konstruktor klasy
        /// </summary>
        public ImportCSVErli()
            : base()
        {
            this.Separator = ",";
            this.DecimalSeparator = ",";
            this.Encoding = System.Text.Encoding.UTF8;
            this.DateTimeFormat = "yyyy-MM-dd";
            this.NewestTransactionsOnTop = false;
            // Puts the -Brutto and -Netto parameter help in front of whatever Info holds at this
            // point.
            this.Info = "Parametry importu:" + Environment.NewLine + "-Brutto - import operacji w kwocie brutto (bez potrąceń)"
                + Environment.NewLine + "-Netto - import operacji w kwocie netto (po odjęciu prowizji)" + Environment.NewLine + Environment.NewLine
                + this.Info;
        }

        /// <summary>
        /// Nazwa importera
        /// </summary>
        public override string ImporterName
        {
            get
            {
                return "Erli";
            }
        }

        /// <summary>
        /// Opis wymaganego szablonu importu
        /// </summary>
        public override string TemplateDescription
        {
            get
            {
                return "Historia rozliczeń";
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
            // Quotes are stripped before validation, so a header written with quoted names still
            // equals the unquoted constants; the row readers later compare against this same
            // stripped text.
            _header = _sr.ReadLine().Replace("\"", "");
            ValidateHeaders(
                new String[]
                {
                    HEADER_COL_00_07,
                    HEADER_COL_00_09,
                    HEADER_COL_00_14,
                    HEADER_COL_00_17,
                    HEADER_COL_00_17_2,
                    HEADER_COL_00_17_3,
                    HEADER_COL_00_25,
                    HEADER_COL_00_31_S
                },
                _header
                );

            // Only HEADER_COL_00_31_S contains this pair joined by a semicolon, so every other
            // layout keeps the comma set in the constructor.
            if (_header.Contains("Data do sortowania;Data realizacji;"))
            {
                base.Separator = ";";
            }
        }

        /// <summary>
        /// Metoda zwracająca kolejny wiersz transakcji
        /// </summary>
        /// <returns>Obiekt typu Transakcja - null gdy nie ma wierszy</returns>
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            // Comparison is by exact string. A validated header that matches none of the first
            // four branches, i.e. the 00_17, 00_17_2 and 00_17_3 layouts, falls through to the
            // 00_17 reader.
            if (_header == HEADER_COL_00_07)
            {
                return GetNextTransactionImplementation_COL_00_07();
            }
            else if (_header == HEADER_COL_00_09)
            {
                return GetNextTransactionImplementation_COL_00_09();
            }
            else if (_header == HEADER_COL_00_14)
            {
                return GetNextTransactionImplementation_COL_00_14();
            }
            else if (_header == HEADER_COL_00_25
                || _header == HEADER_COL_00_31_S
                )
            {
                return GetNextTransactionImplementation_COL_00_25();
            }
            else
            {
                return GetNextTransactionImplementation_COL_00_17();
            }
        }

        /// <summary>
        /// Reads rows of the 00_25 and 00_31_S layouts, where the four date columns come first and
        /// Kwota and Prowizja follow the balance columns at indices 16 and 18.
        /// </summary>
        private ITransaction.ITransaction GetNextTransactionImplementation_COL_00_25()
        {
            String[] val = null;

            String line = this.GetNextLine(false);
            if (String.IsNullOrEmpty(line))
            {
                return null;
            }

            val = this.GetLineDataFromCSV(line, this.Separator[0], "\"");

            // Index 1 is Data realizacji; only its first 10 characters, after trimming, are parsed
            // as yyyy-MM-dd.
            var tDate = DateParse((val[1].Trim()).Substring(0, 10));
            var tOrderDate = DateParse((val[2].Trim()).Substring(0, 10));

            decimal fAmount = 0.0M;
            // An empty Kwota or Prowizja cell counts as zero instead of being parsed.
            if (!String.IsNullOrEmpty(val[16]))
            {
                fAmount = DecimalParse(val[16]);
            }
            decimal fCost = 0.0M;
            if (!String.IsNullOrEmpty(val[18]))
            {
                fCost = DecimalParse(val[18]);
            }

            // Gross is Kwota alone and net is fSum, Kwota plus Prowizja: for Kwota 100,00 and
            // Prowizja -5,00, gross gives 100,00 and net gives 95,00.
            decimal fSum = fAmount + fCost;

            decimal result = 0.0M;
            // ImportParams is matched case-insensitively as a substring. -brutto is tested first,
            // so it wins when both flags are present; with neither flag the net sum is used.
            if (ImportParams.ToLower().Contains("-brutto"))
            {
                result = fAmount;
            }
            else if (ImportParams.ToLower().Contains("-netto"))
            {
                result = fSum;
            }
            else
            {
                result = fSum;
            }

            // Index 5 is Nazwa operacji, passed on its own as the first description field.
            var description1 = val[5];
            var description = "";
            var buyer = val[7].Trim();
            var paymentId = val[8].Trim();
            var orderId = val[9].Trim();
            // Builds "IDP:<payment> IDZ:<order>" and drops the part whose id is empty, so payment
            // "P1" with no order id gives "IDP:P1" after the trim.
            var otherIds = ((!String.IsNullOrEmpty(paymentId) ? "IDP:" + paymentId : "")
                + " "
                + (!String.IsNullOrEmpty(orderId) ? "IDZ:" + orderId : "")).Trim();

            // description starts empty, so after the trim it holds just otherIds.
            description = description + " " + otherIds;
            description = description.Trim();

            var desc = "";
            if (!String.IsNullOrEmpty(buyer))
            {
                desc = desc + Environment.NewLine + buyer;
            }
            if (!String.IsNullOrEmpty(description))
            {
                desc = desc + Environment.NewLine + description;
            }
            // desc ends up as the buyer and the ids on separate lines; Trim removes the newline
            // added in front of the first part present.
            desc = desc.Trim();

            return new TransactionBase("", tDate, tDate, result, 0.0M, description1, desc, buyer, description, "");
        }

        /// <summary>
        /// Handles the 00_17, 00_17_2 and 00_17_3 layouts. fSum is read from index 6 only in the
        /// 00_17_3 layout, where it is "Kwota sumaryczna"; otherwise it is Kwota plus Prowizja.
        /// </summary>
        private ITransaction.ITransaction GetNextTransactionImplementation_COL_00_17()
        {
            String[] val = null;

            String line = this.GetNextLine(false);
            if (String.IsNullOrEmpty(line))
            {
                return null;
            }

            val = this.GetLineDataFromCSV(line, this.Separator[0], "\"");

            // Index 1, Data realizacji, supplies the transaction date in all three 00_17 variants.
            var tDate = DateParse((val[1].Trim()).Substring(0, 10));
            var tOrderDate = DateParse((val[2].Trim()).Substring(0, 10));
            decimal fAmount = 0.0M;
            if (!String.IsNullOrEmpty(val[4]))
            {
                fAmount = DecimalParse(val[4]);
            }
            decimal fCost = 0.0M;
            if (!String.IsNullOrEmpty(val[5]))
            {
                fCost = DecimalParse(val[5]);
            }
            decimal fSum = 0.0M;
            // With Kwota 100,00 and Prowizja -5,00 the first branch gives 95,00. In 00_17_3 an
            // empty Kwota sumaryczna leaves fSum at zero instead of falling back to the sum.
            if (_header != HEADER_COL_00_17_3)
            {
                fSum = fAmount + fCost;
            }
            else if (!String.IsNullOrEmpty(val[6]))
            {
                fSum = DecimalParse(val[6]);
            }
            // Buyer and ids sit at indices 9 to 11 in all three variants.
            var buyer = val[9].Trim();
            var paymentId = val[10].Trim();
            var orderId = val[11].Trim();

            decimal result = 0.0M;
            // Same parameter handling as the 00_25 reader: -brutto yields Kwota alone, anything
            // else the net fSum.
            if (ImportParams.ToLower().Contains("-brutto"))
            {
                result = fAmount;
            }
            else if (ImportParams.ToLower().Contains("-netto"))
            {
                result = fSum;
            }
            else
            {
                result = fSum;
            }

            var description1 = val[7];
            // Index 8 is Status in the 00_17 and 00_17_2 layouts but Numery wewnętrzne in 00_17_3;
            // the ids are appended to it after a space.
            var description = val[8];

            var otherIds = ((!String.IsNullOrEmpty(paymentId) ? "IDP:" + paymentId : "")
                + " "
                + (!String.IsNullOrEmpty(orderId) ? "IDZ:" + orderId : "")).Trim();

            description = description + " " + otherIds;
            description = description.Trim();

            var desc = "";
            if (!String.IsNullOrEmpty(buyer))
            {
                desc = desc + Environment.NewLine + buyer;
            }
            if (!String.IsNullOrEmpty(description))
            {
                desc = desc + Environment.NewLine + description;
            }
            desc = desc.Trim();

            return new TransactionBase("", tDate, tDate, result, 0.0M, description1, desc, buyer, description, "");
        }

        /// <summary>
        /// Reads the 00_14 layout, which has no sorting column, so the dates start at index 0 and
        /// Kwota sits at index 3. Import parameters are not consulted, and Kwota is imported as it
        /// stands.
        /// </summary>
        private ITransaction.ITransaction GetNextTransactionImplementation_COL_00_14()
        {
            String[] val = null;

            String line = this.GetNextLine(false);
            if (String.IsNullOrEmpty(line))
            {
                return null;
            }

            val = this.GetLineDataFromCSV(line, this.Separator[0], "\"");

            string status = val[7].ToUpper();

            var tDate = DateParse((val[0].Trim()).Substring(0, 10));
            DateTime tOrderDate = DateParse((val[1].Trim()).Substring(0, 10));
            var fAmount = DecimalParse(val[3]);
            string type = val[5];
            string operationName = val[6];
            string buyer = val[8].Trim();
            string paymentId = val[9].Trim();
            string orderId = val[10].Trim();
            string otherIds = ((!String.IsNullOrEmpty(paymentId) ? "IDP:" + paymentId : "") + " " + (!String.IsNullOrEmpty(orderId) ? "IDZ:" + orderId : "")).Trim();

            // desc lists the buyer, the operation name and the ids, each on its own line and only
            // when non-empty; Trim removes the newline added before the first part present.
            String desc = "";
            if (!String.IsNullOrEmpty(buyer))
            {
                desc = desc + Environment.NewLine + buyer;
            }

            if (!String.IsNullOrEmpty(operationName))
            {
                desc = desc + Environment.NewLine + operationName;
            }

            if (!String.IsNullOrEmpty(otherIds))
            {
                desc = desc + Environment.NewLine + otherIds;
            }

            desc = desc.Trim();

            // The operation type is passed as the first description field, and otherIds is passed
            // separately next to the buyer.
            return new TransactionBase("", tDate, tDate, fAmount, 0.0M, type, desc, buyer, otherIds, "");
        }

        /// <summary>
        /// Reads the 00_09 layout, which is like 00_14 with one date column fewer: Kwota at index
        /// 2, type at 4, operation name at 5, and buyer and ids at 7 to 9.
        /// </summary>
        private ITransaction.ITransaction GetNextTransactionImplementation_COL_00_09()
        {
            String[] val = null;

            String line = this.GetNextLine(false);
            if (String.IsNullOrEmpty(line))
            {
                return null;
            }

            val = this.GetLineDataFromCSV(line, this.Separator[0], "\"");

            string status = val[6].ToUpper();

            var tDate = DateParse((val[0].Trim()).Substring(0, 10));
            DateTime tOrderDate = DateParse((val[1].Trim()).Substring(0, 10));
            var fAmount = DecimalParse(val[2]);
            string type = val[4];
            string operationName = val[5];
            string buyer = val[7].Trim();
            string paymentId = val[8].Trim();
            string orderId = val[9].Trim();
            string otherIds = ((!String.IsNullOrEmpty(paymentId) ? "IDP:" + paymentId : "") + " " + (!String.IsNullOrEmpty(orderId) ? "IDZ:" + orderId : "")).Trim();

            String desc = "";
            if (!String.IsNullOrEmpty(buyer))
            {
                desc = desc + Environment.NewLine + buyer;
            }

            if (!String.IsNullOrEmpty(operationName))
            {
                desc = desc + Environment.NewLine + operationName;
            }

            if (!String.IsNullOrEmpty(otherIds))
            {
                desc = desc + Environment.NewLine + otherIds;
            }

            desc = desc.Trim();

            // Kwota is imported unchanged here too, whatever ImportParams holds.
            return new TransactionBase("", tDate, tDate, fAmount, 0.0M, type, desc, buyer, otherIds, "");
        }

        /// <summary>
        /// Reads the oldest layout: Czas at 0, Kwota at 1, type at 3, buyer and ids at 5 to 7.
        /// There is no operation name, so desc has at most a buyer line and an ids line.
        /// </summary>
        private ITransaction.ITransaction GetNextTransactionImplementation_COL_00_07()
        {
            String[] val = null;

            String line = this.GetNextLine(false);
            if (String.IsNullOrEmpty(line))
            {
                return null;
            }

            val = this.GetLineDataFromCSV(line, this.Separator[0], "\"");

            string status = val[4].ToUpper();

            // Only the first 10 characters of the Czas cell are parsed as the date.
            var tDate = DateParse((val[0].Trim()).Substring(0, 10));
            var fAmount = DecimalParse(val[1]);
            string type = val[3];
            string buyer = val[5].Trim();
            string paymentId = val[6].Trim();
            string orderId = val[7].Trim();
            string otherIds = ((!String.IsNullOrEmpty(paymentId) ? "IDP:" + paymentId : "") + " " + (!String.IsNullOrEmpty(orderId) ? "IDZ:" + orderId : "")).Trim();

            String desc = "";
            if (!String.IsNullOrEmpty(buyer))
            {
                desc = desc + Environment.NewLine + buyer;
            }

            if (!String.IsNullOrEmpty(otherIds))
            {
                desc = desc + Environment.NewLine + otherIds;
            }

            desc = desc.Trim();

            return new TransactionBase("", tDate, tDate, fAmount, 0.0M, type, desc, buyer, otherIds, "");
        }

    }
}
