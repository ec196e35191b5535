/*
 * Imports Spółdzielczy Bank Rozwoju CSV statements into TransactionBase objects; the files are
 * semicolon separated with comma decimals, oldest first. Prepare reads past one header line
 * without validating it. Each row has a fixed layout: columns 1 to 4 form an account number,
 * columns 5 to 14 hold two blocks of counterparty data, and columns 15 to 17 hold date, amount and
 * balance. The sign of the amount picks which block becomes the description.
 */
using dorvaRel.Base.Helpers;
using ITransaction;
using System;
using System.Text;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Importer dla banku: Spółdzielczy Bank Rozwoju
    /// </summary>
    public class ImportCSVSBRBank : ImportCSVBankBSBase
    {
        public ImportCSVSBRBank()
        {
            Separator = ";";
            DecimalSeparator = ",";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = Encoding.GetEncoding("windows-1250");
            NewestTransactionsOnTop = false;
        }

        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);
            var line = _sr.ReadLine();
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            var line = _sr.ReadLine();
        }

        public override string ImporterName { get { return "Spółdzielczy Bank Rozwoju"; } }

        /// <summary>
        /// Funkcja parsuje dane z linii pliku.
        /// </summary>
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            var line = GetNextLine();
            if (string.IsNullOrEmpty(line))
                return null; // koniec pliku

            if (line.Contains("OPŁATY I PROWIZJE-prow. INTERNET"))
            {
                // Rows of this fee type have their quotes stripped before splitting.
                line = line.RemoveQuotes();
            }

            var lines = GetLineDataFromCSV(line, Separator[0], "\"");

            var octype = lines[0];

            // Only column 15 holds a date, so both dates come from it.
            var date = DateParse(lines[15]);
            var date2 = DateParse(lines[15]);
            var amount = DecimalParse(lines[16]);
            var balance = DecimalParse(lines[17]);

            // Zero counts as income and yields the "Uznanie" type.
            bool isIncome = amount >= 0;
            var accountNo = "";
            // Concatenates columns 1 to 4 with no separator.
            for (int i = 1; i < 5; i++)
            {
                accountNo += lines[i];
            }

            
            var client = lines[5].Replace("-", "");
            var bankaccountclient = lines[10].Replace("-", "");

            string description = "";
            string address = "";
            string bankaccount = "";
            // Outgoing rows read columns 6 to 9: columns 6 and 7 form the address, and a newline
            // precedes column 8. For example "A","B","C","D" gives address "AB" and description
            // "AB" + newline + "CD". The account comes from column 10.
            if (!isIncome)
            {
                
                for (int i = 6; i < 10; i++)
                {
                    string item = lines[i];

                    if (i < 8)
                    {
                        address += item;
                    }

                    if (i == 8 && !string.IsNullOrEmpty(address))
                    {
                        description += Environment.NewLine;
                    }

                    description += item;
                }
                bankaccount = bankaccountclient;
            }
            else
            {
                
                // Incoming rows use the same pattern on columns 11 to 14 and take the account from
                // column 5.
                for (int i = 11; i < 15; i++)
                {
                    string item = lines[i];

                    if (i < 13)
                    {
                        address += item;
                    }

                    if (i == 13 && !string.IsNullOrEmpty(address))
                    {
                        description += Environment.NewLine;
                    }

                    description += item;
                }
                bankaccount = client;
            }

            if (!string.IsNullOrEmpty(bankaccount))
            {
                description += Environment.NewLine + bankaccount;
            }

            if (!string.IsNullOrEmpty(accountNo))
            {
                description += Environment.NewLine + accountNo;

            }


            description = description.Trim();
            // The address, the number built from columns 1 to 4 and the counterparty account fill
            // the last three arguments.
            return new TransactionBase("",
                date, date2,
                amount, balance,
                isIncome ? "Uznanie" : "Obciążenie",
                description,
                address,
                accountNo,
                bankaccount
                );
        }
    }
}
