/*
 * Parses semicolon-separated UTF-8 rows with dot decimals and compact yyyyMMdd dates, with no
 * header skip and the newest-first flag left at its base value. Each row gives the account number,
 * one date used for both dates, the operation type, and an amount signed by a debit marker. The
 * description joins the glued title fields, the counterparty name and the glued trailing account
 * fields, one per line.
 */
using ITransaction;
using System;
using System.Linq;
using System.Text;

namespace dorvaRel.Imports.Banks
{
    //! Description of ImportCSVBankBPSFirmowe
    public class ImportCSVBankBPSFirmowe : ImportCSVBankBSBase
    {
        public ImportCSVBankBPSFirmowe()
        {
            Separator = ";";
            DecimalSeparator = ".";
            DateTimeFormat = "yyyyMMdd";  //20221001
            Encoding = System.Text.Encoding.UTF8;
        }

        public override string ImporterName
        {
            get { return "Bank BPS (firmowe)"; }
        }

        public override void Prepare(string content, System.Text.Encoding enc)
        {
            base.Prepare(content, enc);
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
        }


        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string line = GetNextLine(false);
            if (string.IsNullOrEmpty(line))
                return null;

            string[] element = GetLineDataFromCSV(line, Separator[0], "\"");


            string   NrRachunku = element[0];
            string   DataOperacji = element[1];
            // Both dates are read from field 1.
            string   DataKsiegowania = element[1];
            string   TypOperacji = element[2];
            string   Kwota = element[5];
            // Only "D" negates the amount, e.g. "50.00" becomes "-50.00"; any other marker leaves
            // it positive.
            if (element[6] == "D")
                Kwota = "-" + Kwota;
            // The balance is a fixed zero written with a dot, matching the dot decimal separator.
            string   Saldo = "0.00";
            string   NazwaKontrahenta = element[4];


            string   Tytulem = "";

            // Fields 8 to 10 are concatenated with no separator into the title.
            for (int n = 8; n < 11; n++)
            {
                if (string.IsNullOrEmpty(element[n]) == false)
                    Tytulem += element[n];
            }


            string   RachunekProtekcji = "";

            // Every field from 12 to the end of the row is glued into the account text, so the row
            // length can vary.
            for (int n = 12; n < element.Length; n++)
            {
                if (string.IsNullOrEmpty(element[n]) == false)
                    RachunekProtekcji += element[n];
            }

            // The title starts the description without a newline; an empty title leaves a leading
            // newline, since nothing is trimmed.
            StringBuilder sb = new StringBuilder();
            if (string.IsNullOrEmpty(Tytulem) == false)
            {
                sb.Append(Tytulem);
            }
            if (string.IsNullOrEmpty(NazwaKontrahenta) == false)
            {
                sb.Append(Environment.NewLine + NazwaKontrahenta);
            }
            if (string.IsNullOrEmpty(RachunekProtekcji) == false)
            {
                sb.Append(Environment.NewLine + RachunekProtekcji);
            }

            string Opis = sb.ToString();
            // The account number goes in the first argument, the booking date before the operation
            // date (both the same value), and the type comes from field 2.
            return new TransactionBase(
                            NrRachunku,
                            DateParse(DataKsiegowania),
                            DateParse(DataOperacji),
                            DecimalParse(Kwota),
                            DecimalParse(Saldo),
                            TypOperacji,
                            Opis,
                            Tytulem,
                            RachunekProtekcji,
                            NazwaKontrahenta
                            );
        }


    }
}
