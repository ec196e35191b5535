/*
 * Reads Banca Transilvania CSV account histories into TransactionBase objects; the files are comma
 * separated with dot decimals and yyyy-MM-dd dates, oldest first. Both Prepare overloads skip
 * every line up to and including the one starting with "Transaction date", so the preamble is
 * ignored and data rows follow directly. Running out of lines before that throws.
 * GetNextTransactionImplementation then takes the amount from the debit or credit column and
 * splits the semicolon-packed description into account, IBAN, recipient and bank parts.
 */
using System;
using ITransaction;
using dorvaRel.Base.Helpers;
using System.Text;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Importer dla banku: Banca Transilvania
    /// </summary>
    public class ImportCSVBancaTransilvania : ImportCSVBankBase
    {
        public ImportCSVBancaTransilvania()
        {
            Separator = ",";
            DecimalSeparator = ".";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = Encoding.UTF8;
            NewestTransactionsOnTop = false;

            LicensedTo = "owner@licensee-one.example,contact@licensee-two.example";
        }

        public override string ImporterName { get { return "Banca Transilvania"; } }
        public override string TemplateDescription { get { return "Historia operacji"; } }

        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);
            string line = null;
            int c = 0;
            // The column-header line itself is consumed by this loop, which is why no separate
            // header read follows.
            do
            {
                line = _sr.ReadLine();
                if (line == null) throw new Exception("Błędny format pliku importu.");
                c++;
            } while (!line.StartsWith("Transaction date"));
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            string line = null;
            int c = 0;
            do
            {
                line = _sr.ReadLine();
                if (line == null) throw new Exception("Błędny format pliku importu.");
                c++;
            } while (!line.StartsWith("Transaction date"));
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            var line = GetNextLine();
            if (string.IsNullOrEmpty(line)) return null; // koniec pliku

            var lines = GetLineDataFromCSV(line, Separator[0], "\"");

            //Transaction date,Booking date,Description,Beneficiary Name,Debit,Credit,Balance,Currency,Sender/Receiver account,Transaction type

            var date = DateParse(lines[0]);
            var date2 = date;
            // An empty booking date falls back to the transaction date.
            if (lines[1].Length>0)
            {
                date2 = DateParse(lines[1]);
            }
            var docNo = lines[3];
            //Debit,Credit
            decimal amount = 0.0M;
            // Debit wins when both columns are filled, and with both empty the amount stays 0.
            // Commas are thousands separators here, so "-1,234.50" becomes "-1234.50", and a
            // leading "+" is dropped.
            if (lines[4].Length > 0)
            {
                amount = DecimalParse(lines[4].Replace("+", "").Replace(",", ""));
            }
            else if (lines[5].Length > 0)
            {
                amount = DecimalParse(lines[5].Replace("+", "").Replace(",", ""));
            }

            var balance = DecimalParse(lines[6].Replace(",", ""));
            string bankAccount = "";
            string recipient = "";
            string recipientBank = "";
            string recipientCote = "";
            string recipientIBAN = "";
            // The packed parts come in this order: account, IBAN, recipient, bank. Missing
            // trailing parts stay empty.
            string[] recipients = lines[2].Split(new[] { ";" }, StringSplitOptions.None);
            if (recipients.Length>0)
            {
                if (recipients.Length >0)
                {
                    bankAccount = recipients[0];
                }
                if (recipients.Length >1)
                {
                    recipientIBAN = recipients[1];
                }
                if (recipients.Length > 2)
                {
                    recipient = recipients[2];
                }
                if (recipients.Length > 3)
                {
                    recipientBank = recipients[3];
                }

                // Puts recipient, bank and IBAN on separate lines. Trim removes the leading
                // newline when the recipient is empty.
                if (!string.IsNullOrEmpty(recipient))
                {
                    recipientCote = recipient;
                }
                if (!string.IsNullOrEmpty(recipientBank))
                {
                    recipientCote += Environment.NewLine + recipientBank;
                }
                if (!string.IsNullOrEmpty(recipientIBAN))
                {
                    recipientCote += Environment.NewLine + recipientIBAN;
                }
                recipientCote = recipientCote.Trim();
            }

            // The beneficiary name (column 3) becomes the document number and the first
            // description part becomes the account argument. The booking date precedes the
            // transaction date.
            return new TransactionBase(
                    docNo, date2, date,
                    amount, balance, bankAccount, recipientCote, recipient, recipientIBAN, recipientBank
                );
        }
    }
}
