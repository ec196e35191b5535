/*
 * Reads Fio Banka Czech-language CSV history with semicolons, comma decimals and day.month.year
 * dates. Prepare discards the first line as the header without checking it. Each
 * GetNextTransactionImplementation call maps one row and uses the single date in column 0 for both
 * date slots.
 */
namespace dorvaRel.Imports.Banks
{
    using ITransaction;
    using System;
    using System.Text;
    ////'Datum';'Castka';'Mena';'Objem';'Protiucet';'Nazev protiuctu';'Kod banky';'Nazev banky';'KS';'Nazev banky protiuctu';'VS';'SS';'MA';'Nazev MA';'Adresa MA';'Info';'Poznamka';'ID operace';'ID pokynu';'BIC';'BIC banky protiuctu';'IBAN';'IBAN protiuctu'
    public class ImportCSVFioBanka : ImportCSVBankBase
    {
        public ImportCSVFioBanka()
        {
            Separator = ";";
            DecimalSeparator = ",";
            DateTimeFormat = "dd.MM.yyyy";
            Encoding = Encoding.UTF8;
            NewestTransactionsOnTop = false;
        }

        public override string ImporterName => "Fio Banka";

        public override string TemplateDescription => "Historia operacji w języku czeskim";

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
            string line = GetNextLine(false); if (String.IsNullOrEmpty(line)) return null;
            string[] data = GetLineDataFromCSV(line, this.Separator[0], "\"");
            DateTime transactionDate = DateParse(data[0]);
            // The row's amount, passed in the amount slot; the
            // stored balance is zero.
            decimal kwota = DecimalParse(data[1]);
            // Column 7 is passed as the argument right after the balance, while the last account
            // argument stays empty.
            string partnerIBAN = data[7];
            // Column 9 is read only when the row has at least ten fields, so shorter rows leave it
            // empty.
            string n1 = ""; if (data.Length >= 10) n1 = data[9].Trim();
            string n2 = data[5];
            string info = "";
            if (!String.IsNullOrEmpty(n1)) info = n1;
            // Info joins column 9 and column 5 on separate lines. If column 9 is empty, Trim
            // removes the leading line break.
            if (!String.IsNullOrEmpty(n2)) info = info + Environment.NewLine + n2;
            info = info.Trim();
            return new TransactionBase("", transactionDate, transactionDate, kwota, new decimal(0.00), partnerIBAN, info, n1, n2, "");
        }
    }
}
