/*
 * Imports tab-separated UTF-8 rows listed newest first, and both Prepare overloads check the first
 * line against a fixed header. Each row gives booking and operation dates, a signed amount, a
 * balance and a free-text description. The account and counterparty fields are left empty.
 */
using ITransaction;
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace dorvaRel.Imports.Banks
{
    //! Description of ImportCSVNeoBank
    public class ImportCSVNeoBank : ImportCSVBankBSBase
    {
        /// <summary>
        /// Tab-separated header text, ending in a tab; both sides are trimmed before the check, so
        /// the trailing tab and stray line ends do not matter.
        /// </summary>
        private const string HEADER = "Data księgowania\tData operacji\tOpis operacji\tKwota ze znakiem\tSymbol waluty dla operacji\tSaldo rachunku\tSymbol waluty dla rachunku\t";
        public ImportCSVNeoBank()
        {
            Separator = "\t";
            DecimalSeparator = ",";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = System.Text.Encoding.UTF8;
            NewestTransactionsOnTop = true;
        }

        public override string ImporterName
        {
            get { return "neoBANK (Wielkopolski Bank Spółdzielczy)"; }
        }

        public override void Prepare(string content, System.Text.Encoding enc)
        {
            base.Prepare(content, enc);

            string line = _sr.ReadLine(); //header
            // Empty content gives a null header line, and Trim then throws.
            ValidateHeader(HEADER.Trim(), line.Trim());
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);

            string line = _sr.ReadLine(); //header
            ValidateHeader(HEADER.Trim(), line.Trim());
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string line = GetNextLine(false);
            if (line == null)
                return null;

            // A whitespace-only line ends the import.
            if (string.IsNullOrEmpty(line.Trim()))
                return null; //End of file

            string[] element = GetLineDataFromCSV(line, Separator[0], "\"");

            string DataKsiegowania = element[0];
            string DataOperacji = element[1];

            // Field 3 already carries its sign; the currency symbol columns 4 and 6 are not read.
            decimal Kwota = base.DecimalParse(element[3]);
            decimal Saldo = base.DecimalParse(element[5]);

            string nr_rachunku = "";
            string rachunek_protekcji = "";
            string nazwa_przeciwnika = "";
            // Pipes become spaces, then outer spaces, double quotes and spaces again are stripped,
            // so a quoted, padded text comes out bare.
            string opis_operacji = element[2].Replace("|", " ").Trim().Trim(new char[]{'"'}).Trim();
            opis_operacji = Regex.Replace(opis_operacji, "[ ]{2,}", " ");
            // The operation date is passed before the booking date, and the type and account
            // fields are empty.
            return new TransactionBase(
                            "",
                            DateParse(DataOperacji),
                            DateParse(DataKsiegowania),
                            Kwota,
                            Saldo,
                            "",
                            opis_operacji,
                            nr_rachunku,
                            rachunek_protekcji,
                            nazwa_przeciwnika
                            );
        }


    }
}
