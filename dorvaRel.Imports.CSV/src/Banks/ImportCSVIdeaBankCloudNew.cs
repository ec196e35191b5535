/*
 * Reads the current Idea Bank cloud CSV export, which comes in two header layouts. Prepare skips
 * an optional Zestawienie transakcji title line, validates the header against both known forms and
 * stores it in _header. Each GetNextTransactionImplementation call then picks the 14-column parser
 * on an exact match and the 25-column parser otherwise. Both parsers strip a plus sign from the
 * amount, negate it for debits, choose sender or recipient fields as the counterparty by the debit
 * flag, and pass the central transaction number as the identifier.
 */
namespace dorvaRel.Imports.Banks
{
    using System;
    using System.Text;
    using ITransaction;
    
    ////emSzmal - odczyt CSV Idea Bank Chmura
    ////Data_waluty;Data_ksiegowania;Konto;Kwota;Waluta;Nazwa_konta;Tresc_1;Tresc_2;Tresc_3;Nadawca;Nadawca_ulica;Tresc_4;Tresc_5;Nadawca_kod_poczt;Obciazenie_lub_uznanie;Kategoria_1;Kategoria_2

    ////nowy format IdeaCloud
    ////Data waluty;Data zlecenia;	Numer rachunku nadawcy;			Nadawca;				Numer banku nadawcy;	Kwota w walucie rachunku;	Waluta;	Kurs;	Kwota w walucie zlecenia;	Kwota VAT;			Numer rachunku odbiorcy;	NIP odbiorcy;		Odbiorca;				Numer banku odbiorcy;	Tytuł;	Numer faktury;		Rodzaj operacji;	Numer transakcji w systemie centralnym		(kolumny bez nagłówka)

    public class ImportCSVIdeaBankCloudNew : ImportCSVBankBase
    {
        /// <summary>
        /// The name fields repeat: Nadawca spans indices 4 to 7 and Odbiorca spans indices 16 to
        /// 19, and the 25-column parser joins each group.
        /// </summary>
        private const string HEADER_NEW = "Data waluty;Data zlecenia;Numer rachunku nadawcy;Numer konta VAT;Nadawca;Nadawca;Nadawca;Nadawca;Numer banku nadawcy;Kwota w walucie rachunku;Waluta;Kurs;Kwota w walucie zlecenia;Kwota VAT;Numer rachunku odbiorcy;NIP odbiorcy;Odbiorca;Odbiorca;Odbiorca;Odbiorca;Numer banku odbiorcy;Tytuł;Numer faktury;Rodzaj operacji;Numer transakcji w systemie centralnym";
        /// <summary>
        /// This header ends with a separator, so the 14-column parser counts its last columns from
        /// the end with one trailing field allowed for.
        /// </summary>
        private const string HEADER_14_COL = "Data waluty;Data zlecenia;Numer rachunku nadawcy;Numer banku nadawcy;Kwota w walucie rachunku;Waluta;Kurs;Kwota w walucie zlecenia;Numer rachunku odbiorcy;Odbiorca;Numer banku odbiorcy;Tytuł;Obciążenie/uznanie;Numer transakcji w systemie centralnym;";

        /// <summary>
        /// Holds the header line accepted by Prepare. It drives the parser choice and is empty
        /// before Prepare runs.
        /// </summary>
        private string _header = "";

        public ImportCSVIdeaBankCloudNew()
        {
            Separator = ";";
            DecimalSeparator = ",";
            DateTimeFormat = "yyyyMMdd";
            Encoding = Encoding.UTF8;
            NewestTransactionsOnTop = true;
        }

        public override string ImporterName => "Idea Bank (IdeaCloud)";

        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);
            string line = _sr.ReadLine();
            // A leading title line is skipped so that the line after it is validated as the
            // header.
            if (line.StartsWith("Zestawienie transakcji")) { line = _sr.ReadLine(); }
            ValidateHeaders(new string[] { HEADER_NEW, HEADER_14_COL }, line);
            _header = line;
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            string line = _sr.ReadLine();
            if (line.StartsWith("Zestawienie transakcji")) { line = _sr.ReadLine(); }
            ValidateHeaders(new string[] { HEADER_NEW, HEADER_14_COL }, line);
            _header = line;
        }

        public override ITransaction GetNextTransactionImplementation()
        {
            // Only an exact match selects this parser; any other header goes to the 25-column
            // parser.
            if (_header == HEADER_14_COL)
            {
                return GetNextTransactionImplementation_HEADER_14_COL();
            }

            return GetNextTransactionImplementation_HEADER_NEW();
        }

        private ITransaction GetNextTransactionImplementation_HEADER_14_COL()
        {
            string line = GetNextLine(false); if (string.IsNullOrEmpty(line)) return null;
            string[] data = GetLineDataFromCSV(line, this.Separator[0], "\"");
            string dateValidity = data[0];
            string dateTransaction = data[1];
            decimal amount = new decimal(0.00);
            // Column 4 is the amount in the account currency. A leading plus is removed, so
            // +120,00 parses as 120,00.
            string amountData = data[4].Replace("+", "").Trim();
            // Per HEADER_14_COL, index 2 is the sender account, 8 the recipient account, 9 the
            // recipient and 11 the title, whatever the variable names say.
            string debitOrCredit = data[2];
            string partnerName1 = data[8];
            string partnerName2 = data[9];
            string partnerName3 = "";
            string bIC = data[11];
            bool isDebit = false;

            // Counting from the end, a 15-field row (14 named columns plus the empty trailing one)
            // has Obciążenie/uznanie at index 12 and the transaction number at index 13. Both
            // obciążenie and obiciążenie mark a debit.
            if (data[data.Length - 1 - 2].ToLower() == "obciążenie" || data[data.Length - 1 - 2].ToLower() == "Obiciążenie".ToLower()) { isDebit = true; }
            string transactionId = data[data.Length - 1 - 1];

            string info = "";
            if (!string.IsNullOrEmpty(partnerName2)) info = partnerName2;

            // Debits show the recipient account and credits the sender account, after the
            // recipient name.
            if (isDebit)
            {
                partnerName3 = partnerName1;
                info = info + Environment.NewLine + partnerName3;
            }
            else
            {
                partnerName3 = debitOrCredit;
                info = info + Environment.NewLine + partnerName3;
            }

            if (!string.IsNullOrEmpty(bIC)) { info = info + Environment.NewLine + bIC; }
            info = info.Trim();

            DateTime dt1 = DateTime.Today;
            DateTime dt2 = DateTime.Today;
            dt1 = DateParse(dateValidity);
            dt2 = DateParse(dateTransaction);
            amount = DecimalParse(amountData);
            if (isDebit) { amount = amount * decimal.MinusOne; }

            // The counterpart account chosen above is passed last, with the title from column 11
            // in the slot before it.
            return new TransactionBase(transactionId, dt1, dt2, amount, new decimal(0.00), isDebit ? "Obciążenie" : "Uznanie", info, partnerName2, bIC, partnerName3);
        }

        private ITransaction GetNextTransactionImplementation_HEADER_NEW()
        {
            string line = GetNextLine(false);
            if (string.IsNullOrEmpty(line)) return null;

            string[] data = GetLineDataFromCSV(line, Separator[0], "\"");
            string dateValidity = data[0];
            string dateTransaction = data[1];
            string debitOrCredit = data[2];
            string partnerName1 = "";
            // The sender name is the non-empty parts of indices 4 to 7 joined with single spaces;
            // for example, parts A, empty, B, empty give A B.
            for (int i = 4; i < 8; i++) { if (!string.IsNullOrEmpty(data[i])) partnerName1 = partnerName1 + " " + data[i]; }
            partnerName1 = partnerName1.Trim();
            decimal amount = new decimal(0.00);
            string amountData = data[9].Replace("+", "").Trim();
            string partnerName2 = data[14];
            string partnerName3 = "";
            // The recipient name is built the same way from indices 16 to 19.
            for (int i = 16; i < 20; i++) { if (!string.IsNullOrEmpty(data[i])) partnerName3 = partnerName3 + " " + data[i]; }
            partnerName3 = partnerName3.Trim();
            string partnerName2Next = "";
            string bIC2 = "";
            string titleNo = data[21];
            bool isDebit = false;

            // Index 23 (Rodzaj operacji) decides the sign, and only obciążenie in any letter case
            // means debit.
            if (data[23].ToLower() == "obciążenie") { isDebit = true; }
            string transactionId = data[24]; // Numer transakcji w systemie centralnym

            string info = "";
            // For debits the counterparty is the recipient, with the name from indices 16 to 19
            // and the account from 14. For credits it is the sender, with the name from 4 to 7 and
            // the account from 2.
            if (isDebit)
            {
                partnerName2Next = partnerName3;
                if (!string.IsNullOrEmpty(partnerName3)) info = partnerName3;
                bIC2 = partnerName2;
                if (!string.IsNullOrEmpty(partnerName2)) info = info + Environment.NewLine + partnerName2;
            }
            else
            {
                partnerName2Next = partnerName1;
                if (!string.IsNullOrEmpty(partnerName1)) info = partnerName1;
                bIC2 = debitOrCredit;
                if (!string.IsNullOrEmpty(debitOrCredit)) info = info + Environment.NewLine + debitOrCredit;
            }

            // The title (index 21) is added last, and Trim drops a leading break when the name was
            // empty.
            if (!string.IsNullOrEmpty(titleNo)) info = info + Environment.NewLine + titleNo;
            info = info.Trim();

            DateTime dt1 = DateTime.Today;
            DateTime dt2 = DateTime.Today;
            dt1 = DateParse(dateValidity);
            dt2 = DateParse(dateTransaction);
            amount = DecimalParse(amountData);
            // Debits become negative, so 120 on a debit row is stored as -120.
            if (isDebit) amount = amount * decimal.MinusOne;

            return new TransactionBase(transactionId, dt1, dt2, amount, new decimal(0.00), isDebit ? "Obciążenie" : "Uznanie", info, partnerName2Next, titleNo, bIC2);
        }
    }
}
