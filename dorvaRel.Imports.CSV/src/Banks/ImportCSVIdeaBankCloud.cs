/*
 * Reads the old Idea Bank cloud CSV layout. Prepare skips one header line without validating it.
 * Each row is parsed by fixed column indices, except the transaction number, which is counted from
 * the end of the row. Column 15 decides whether the row is a debit, which sets the amount's sign,
 * the category text and which column is used as the counterparty.
 */
namespace dorvaRel.Imports.Banks
{
    using System;
    using System.Text;
    using ITransaction;
    
    ////emSzmal - odczyt CSV Idea Bank Chmura
    ////Data_waluty;Data_ksiegowania;Konto;Kwota;Waluta;Nazwa_konta;Tresc_1;Tresc_2;Tresc_3;Nadawca;Nadawca_ulica;Tresc_4;Tresc_5;Nadawca_kod_poczt;Obciazenie_lub_uznanie;Kategoria_1;Kategoria_2

    public class ImportCSVIdeaBankCloud : ImportCSVBankBase
    {
        public ImportCSVIdeaBankCloud()
        {
            Separator = ";";
            DecimalSeparator = ",";
            DateTimeFormat = "yyyyMMdd";
            Encoding = Encoding.UTF8;
            NewestTransactionsOnTop = true;
        }

        public override string ImporterName => "Idea Bank (IdeaCloud) - stary format";

        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);
            string line = _sr.ReadLine();
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            string line = _sr.ReadLine();
        }

        public override ITransaction GetNextTransactionImplementation()
        {
            string line = GetNextLine(false); if (string.IsNullOrEmpty(line)) return null;
            string[] data = GetLineDataFromCSV(line, this.Separator[0], "\"");

            string dateBook = data[0];
            string dateTransaction = data[1];
            decimal amount = new decimal(0.00);
            string amountData = data[4];
            bool isDebit = false;
            string partnerData = data[15];
            // Only the text obciążenie, in any letter case, marks a debit. Every other value,
            // including an empty one, is treated as a credit.
            if (partnerData.ToLower() == "obciążenie") { isDebit = true; }
            string partnerName1 = data[2];
            string partnerName2 = data[8];
            string partnerName3 = data[9];
            string partnerId = "";
            // Counting from the end lets rows with a varying number of fields still find the
            // transaction number; in a 20-field row this is index 17.
            string transactionId = data[data.Length - 3];
            string info = "";
            
            // Adds every non-empty field from index 9 up to five places from the end, each on its
            // own line. For 20 fields that covers indices 9 to 15.
            for (int i = 9; i < data.Length - 4; i++)
            {
                if (!string.IsNullOrEmpty(data[i])) info = info + data[i].Trim() + Environment.NewLine;
            }

            // The counterparty identifier is column 8 for debits and column 2 for credits, and it
            // is added to info in either case.
            if (isDebit)
            {
                partnerId = partnerName2;
                info = info + partnerId + Environment.NewLine;
            }
            else
            {
                partnerId = partnerName1;
                info = info + partnerId + Environment.NewLine;
            }

            if (!string.IsNullOrEmpty(transactionId)) { info = info + transactionId; }
            info = info.Trim();

            DateTime dt1 = DateTime.Today;
            DateTime dt2 = DateTime.Today;
            dt1 = DateParse(dateBook);
            dt2 = DateParse(dateTransaction);
            amount = DecimalParse(amountData);
            // Debits are negated after parsing, so a positive value on a debit row becomes
            // negative.
            if (isDebit) { amount = amount * decimal.MinusOne; }

            return new TransactionBase(string.Empty, dt1, dt2, amount, new decimal(0.00), isDebit ? "Obciążenie" : "Uznanie", info, partnerName3, transactionId, partnerId);
        }

    }
}
