/*
 * Converts BNP Paribas eBGŻ Firma CSV rows into TransactionBase objects; the rows are comma
 * separated with dot decimals and yyyy-MM-dd dates. Prepare reads one header line and passes it to
 * ValidateHeader with HEADER before any row is parsed. The export has a single date and one
 * free-text Opis column. GetNextTransactionImplementation therefore recovers the operation type,
 * details and counterparty account from that text by prefix matching and regular expressions, then
 * turns runs of spaces into line breaks.
 */
using dorvaRel.Base.Helpers;
using ITransaction;
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Importer dla banku: BNP PARIBAS (eBGŻ Firma, RODO)
    /// </summary>
    public class ImportCSVBNPPARIBAS_BGZ : ImportCSVBankBase
    {
        // Data operacji,Opis,Kwota transakcji,Saldo po operacji
        private const string HEADER = "Data operacji,Opis,Kwota transakcji,Saldo po operacji";
        public ImportCSVBNPPARIBAS_BGZ()
        {
            Separator = ",";
            DecimalSeparator = ".";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = Encoding.GetEncoding("windows-1250");
        }

        public override string ImporterName { get { return "BNP Paribas (eBGŻ Firma)"; } }

        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);
            var line = _sr.ReadLine();
            ValidateHeader(HEADER, line);
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            var line = _sr.ReadLine();
            ValidateHeader(HEADER, line);
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            var line = GetNextLine();
            if (string.IsNullOrEmpty(line)) return null; // koniec pliku

            var lines = GetLineDataFromCSV(line, Separator[0], "\"");

            var date = lines[0];
            // Only one date column exists, so both the operation date and the booking date come
            // from column 0.
            var date2 = lines[0];
            string desc = lines[1];
            string details = "";
            string operationType = "";
            string accountNo = "";

            // A run of three spaces splits the description: the text before it becomes details and
            // the text after it becomes the main description.
            int spacesIndex = desc.IndexOf("   ");
            if (spacesIndex != -1)
            {
                // opis operacji przed wielokrotną spacją
                details = desc.Substring(0, spacesIndex);
                // The ZUS prefix must be tested before the shorter "PRZELEW OBCIĄŻENIOWY", which
                // it starts with; otherwise only the shorter text would be cut off.
                if (details.StartsWith("PRZELEW OBCIĄŻENIOWY NA RZECZ ZUS"))
                {
                    operationType = "PRZELEW OBCIĄŻENIOWY NA RZECZ ZUS";
                }
                else if (details.StartsWith("PRZELEW OBCIĄŻENIOWY"))
                {
                    operationType = "PRZELEW OBCIĄŻENIOWY";
                }
                else if (details.StartsWith("POBRANIE PROWIZJI"))
                {
                    operationType = "POBRANIE PROWIZJI";
                }
                else if (details.StartsWith("PRZELEW UZNANIOWY"))
                {
                    operationType = "PRZELEW UZNANIOWY";
                }

                if (!string.IsNullOrEmpty(operationType))
                {
                    details = details.Remove(0, operationType.Length);
                }
                // Drops markers such as "(NADANO 05-03-2024)" from the details.
                details = Regex.Replace(details, @"\(NADANO \d{2}-\d{2}-\d{4}\)", "");
                details = details.Trim();

                // Example: "PRZELEW UZNANIOWY ABC   XYZ  QWE" gives details "ABC" and desc "XYZ
                // QWE" + newline + "ABC", which the later regex turns into three lines.
                desc = desc.Substring(spacesIndex).Trim() + Environment.NewLine + details;
            }
            else
            {
                if (desc.StartsWith("PRZELEW NA RACHUNEK NUMER"))
                {
                    operationType = "PRZELEW NA RACHUNEK NUMER";
                }
                else if (desc.StartsWith("PRZELEW Z RACHUNKU NUMER"))
                {
                    operationType = "PRZELEW Z RACHUNKU NUMER";
                }

                if (!string.IsNullOrEmpty(operationType))
                {
                    desc = desc.Remove(0, operationType.Length).Trim();
                }

                // numer rachunku na początku opisu
                var accountMatch = Regex.Match(desc, @"(?<accountNo>^\d{2} \d{4} \d{4} \d{4} \d{4} \d{4} \d{4}) ");
                if (accountMatch.Success)
                {
                    accountNo = accountMatch.Groups["accountNo"].Value;
                    desc = desc.Remove(0, accountNo.Length);
                    accountNo = accountNo.RemoveSpaces().Trim();
                    // The account is moved to the end without its spaces. The leading space left
                    // by Remove is trimmed later.
                    desc = desc + " " + accountNo;
                }
            }

            // Every run of two or more spaces becomes a line break.
            desc = Regex.Replace(desc, @"[ ]{2,}", Environment.NewLine);
            desc = desc.Trim();

            var amountText = lines[2].Trim();
            var amount = DecimalParse(amountText);

            decimal balance = 0.0M;
            var balanceText = lines[3].Trim();
            // A blank balance cell keeps 0 instead of reaching DecimalParse.
            if (!string.IsNullOrEmpty(balanceText))
            {
                balance = DecimalParse(balanceText);
            }

            // operationType goes into the document-number argument and the extracted account goes
            // last. In the three-space branch accountNo stays empty.
            return new TransactionBase(
                    "", DateParse(date), DateParse(date2),
                    amount, balance, operationType, desc, "", details, accountNo
                );
        }
    }
}
