/*
 * Reads ING Belgium CSV statements in windows-1250, with semicolons and day/month/year dates.
 * Prepare skips the first line without checking it. Each row's amount comes straight from column
 * 6. The counterparty name, account and message are cut out of the free-text column 9 by searching
 * for Dutch marker words, then joined into the info text.
 */
namespace dorvaRel.Imports.Banks
{
    using ITransaction;
    using System;
    using System.Text;
    using System.Text.RegularExpressions;

    // Kontoauszug - Belgien
    public class ImportCSVINGBankBelgia : ImportCSVBankBase
    {
        public ImportCSVINGBankBelgia()
        {
            Separator = ";";
            DecimalSeparator = ",";
            DateTimeFormat = "dd/MM/yyyy";
            Encoding = Encoding.GetEncoding("windows-1250");
            NewestTransactionsOnTop = false;
        }

        public override string ImporterName => "ING Bank Belgia";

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
            // Columns 4 and 5 are read here but passed in swapped order: column 5 fills the first
            // date slot and column 4 the second.
            DateTime dt1 = DateParse(data[4]);
            DateTime dt2 = DateParse(data[5]);
            decimal amount = DecimalParse(data[6]);
            string partnerName = "";
            string partnerData = "";
            string info = "";
            string description = data[9];
            // Spaces are collapsed first, so the markers below, which contain single spaces, still
            // match padded text.
            description = Regex.Replace(description, "[ ]+", " "); // wyeliminowanie wielu spacji pod rząd

            int e1 = -1;
            int e2 = -1;

            // The first account form is the text after Begunstigde rek. up to the last
            // Begunstigde.
            e1 = description.IndexOf("Begunstigde rek.");
            // Uses LastIndexOf for the end marker; if that marker comes before the start, the
            // rest of the text is taken.
            if (e1 != -1) { e1 = e1 + "Begunstigde rek.".Length; e2 = description.LastIndexOf("Begunstigde"); if (e2 < e1) e2 = -1; partnerData = description.Substring(e1, e2 != -1 ? e2 - e1 : description.Length - e1); partnerData = partnerData.Trim(); }

            // The second account form replaces any value found above when Rekeningnummer is
            // present, and ends at the last Opdrachtgever or at the end of the text.
            e1 = description.IndexOf("Rekeningnummer"); 
            if (e1 != -1) { e1 = e1 + "Rekeningnummer".Length; e2 = description.LastIndexOf("Opdrachtgever"); partnerData = description.Substring(e1, e2 != -1 ? e2 - e1 : description.Length - e1); partnerData = partnerData.Trim(); }

            // The counterparty name after Begunstigde : runs up to the last Mededeling.
            e1 = description.IndexOf("Begunstigde :"); 
            if (e1 != -1) { e1 = e1 + "Begunstigde :".Length; e2 = description.LastIndexOf("Mededeling"); partnerName = description.Substring(e1, e2 != -1 ? e2 - e1 : description.Length - e1); partnerName = partnerName.Trim(); }

            // This is a second name form; if both name markers occur, this later block's value
            // wins.
            e1 = description.IndexOf("Opdrachtgever:"); 
            if (e1 != -1) { e1 = e1 + "Opdrachtgever:".Length; e2 = description.LastIndexOf("Mededeling"); partnerName = description.Substring(e1, e2 != -1 ? e2 - e1 : description.Length - e1); partnerName = partnerName.Trim(); }

            // The message is the text after the first Mededeling. It ends at the next
            // Correspondent, else at the next semicolon, else at the end of the text. For example,
            // Mededeling invoice 12 Correspondent X gives invoice 12.
            e1 = description.IndexOf("Mededeling"); 
            if (e1 != -1)
            {
                e1 = e1 + "Mededeling".Length;
                e2 = description.IndexOf("Correspondent", e1);
                if (e2 == -1) e2 = description.IndexOf(";", e1);
                info = description.Substring(e1, e2 != -1 ? e2 - e1 : description.Length - e1);
                info = info.Trim();
            }

            StringBuilder sb2 = new StringBuilder();
            // Name, account and message go on separate lines with empty ones skipped, and Trim
            // removes the leading break.
            if (!string.IsNullOrEmpty(partnerName)) sb2.Append(Environment.NewLine + partnerName);
            if (!string.IsNullOrEmpty(partnerData)) sb2.Append(Environment.NewLine + partnerData);
            if (!string.IsNullOrEmpty(info)) sb2.Append(Environment.NewLine + info);
            string rInfo = sb2.ToString().Trim();

            return new TransactionBase("", dt2, dt1, amount, new decimal(0.00), string.Empty, rInfo, partnerName, info, partnerData);
        }
    }
}
