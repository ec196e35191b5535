/*
 * Reads Fio Banka English-language CSV history: semicolon-separated, with dot decimals and
 * month/day/year dates. Prepare skips the first line without validating it. Each row yields a
 * TransactionBase dated by column 0 in both date slots, with a zero balance, and columns 7, 8, 5
 * and 21 supply the text fields.
 */
namespace dorvaRel.Imports.Banks
{
    using System;
    using System.Text;
    using ITransaction;

    //// new english format
    ////DatumOd;DatumDo;IdPohybu;IdPokynu;PopisPohybu;Vlastní poznámka;Datum zaúčtování;"Objem";Měna;"Název protiúčtu";"Kód banky";"Název banky";KS;VS;SS;"Poznámka";"Zpráva pro příjemce";"ID pokynu";"ID operace";Upřesnění;"Provedl - jméno";"Provedl - popis";"BIC";"BIC banky protiúčtu";"IBAN";"IBAN protiúčtu";"Typ pohybu";"Způsob úhrady"

    public class ImportCSVFioBankaENG : ImportCSVBankBase
    {
        public ImportCSVFioBankaENG()
        {
            Separator = ";";
            DecimalSeparator = ".";
            DateTimeFormat = "MM/dd/yyyy";
            Encoding = Encoding.UTF8;
            NewestTransactionsOnTop = false;
        }

        public override string ImporterName => "Fio Banka ENG";

        public override string TemplateDescription => "Historia operacji w języku angielskim";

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
            decimal amount = DecimalParse(data[1]);
            string partnerIBAN = data[7];

            string partnerData = "";
            // Optional columns are bounds-checked: column 8 needs at least nine fields, and column
            // 21 needs at least twenty-two.
            if (data.Length >= 9) partnerData = data[8].Trim();

            string n2 = data[5].Trim(); // message for recipient
            string n3 = "";
            if (data.Length >= 22) n3 = data[21].Trim();
            // Column 21 is appended to the message with a space. The Trim after it runs on every
            // row, whether or not anything was appended.
            if (!String.IsNullOrEmpty(n3)) n2 = n2 + " " + n3; n2 = n2.Trim();

            string info = "";
            // Info is the counterparty name and the combined message on separate lines, and Trim
            // removes a leading break when the name is empty.
            if (!String.IsNullOrEmpty(partnerData)) info = partnerData;
            if (!String.IsNullOrEmpty(n2)) info = info + Environment.NewLine + n2;
            info = info.Trim();

            return new TransactionBase("", transactionDate, transactionDate, amount, new decimal(0.00), partnerIBAN, info, partnerData, n2, "");
        }
    }
}
