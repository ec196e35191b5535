/*
 * Reads Getin Bank GB24 comma-separated files in ISO-8859-2. The file has no header to skip, so
 * Prepare only opens the source and every line is parsed as a transaction. Each row's amount is
 * stored without a decimal point, and its sign is adjusted against AccountNumber. That sign then
 * decides which of the two account-and-name column pairs describes the counterparty.
 */
namespace dorvaRel.Imports.Banks
{
    using System;
    using System.Text;
    using System.Text.RegularExpressions;
    using ITransaction;

    //// DATA TRANSAKCJI;
    //// DATA KSIĘGOWANIA;
    //// DATA WALUTY; 
    //// KWOTA;
    //// WALUTA;
    //// RACHUNEK;
    //// TYP TRANSAKCJI; ,
    //// NAZWA NADAWCY/ODBIORCY; 
    //// NAZWA KONTA; 
    //// TYTUŁ; 
    //// NUMER UMOWY/ KARTY; 
    //// NAZWISKO; 
    //// RODZAJ TRANSAKCJI; 
    //// BANKOMAT; 
    //// ; ; ; ; ; ; ; ; ; 
    //// FLAGA 

    /// <summary>
    /// GETIN NOBLE BANK GB24
    /// Elektroniczna Faktura GB24
    /// </summary>
    public class ImportCSVGetinNobleBankGB24 : ImportCSVBankBase
    {
        public ImportCSVGetinNobleBankGB24()
        {
            Separator = ",";
            DecimalSeparator = ".";
            DateTimeFormat = "yyyyMMdd";
            Encoding = Encoding.GetEncoding("ISO-8859-2");
            NewestTransactionsOnTop = false;
        }

        public override string ImporterName => "Getin Bank (GB24)";

        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
        }

        public override ITransaction GetNextTransactionImplementation()
        {
            string line = GetNextLine(false); if (String.IsNullOrEmpty(line)) return null;
            string[] data = GetLineDataFromCSV(line, this.Separator[0], "\"");
            string dateBook = "";
            // Column 1 supplies both dates, and the identifier slot gets the empty dateBook.
            string dateTransaction = data[1];
            string dateValidity = data[1];
            // Amounts have an implied two decimal places: 12345 becomes 123.45, and -500 becomes
            // -5.00. A value shorter than two characters makes Insert throw.
            string amount = data[2].Insert(data[2].Length - 2, ".");
            string saldo = "0.00";
            decimal dAmount = DecimalParse(amount);
            decimal dSaldo = DecimalParse(saldo);
            string partnerIBAN = "";
            string partnerData1 = data[11].Trim();
            string account = data[5];
            string accountPartner = data[6];
            string partnerInfo = "";
            // When column 5 is our own account, the row is outgoing and the amount is negated.
            if (account == this.AccountNumber) dAmount *= decimal.MinusOne;
            string info = "";

            // Zero counts as incoming. Incoming rows use columns 5 and 7, outgoing rows use
            // columns 6 and 8, and an underscore in the account column means no value.
            if (dAmount >= decimal.Zero)
            {
                partnerInfo = account;
                if (partnerInfo == "_") partnerInfo = "";
                partnerIBAN = data[7];
                info = info + data[7] + "|" + partnerInfo + "|" + partnerData1;
            }
            else
            {
                partnerInfo = accountPartner;
                if (partnerInfo == "_") partnerInfo = "";
                partnerIBAN = data[8];
                info = info + data[8] + "|" + partnerInfo + "|" + partnerData1;
            }

            // The institution is the text before the first pipe in the chosen column, or the whole
            // column when it has no pipe.
            string[] arInstitution = partnerIBAN.Split(new string[] { "|" }, StringSplitOptions.None);
            string institution = "";
            if (arInstitution.Length > 0) institution = arInstitution[0];

            // Runs of pipes collapse to one before each pipe becomes a line break, so empty fields
            // leave no blank lines. For example, A||B|C becomes the three lines A, B and C.
            info = Regex.Replace(info, @"(\|){1,}", "|"); // zamiana pipe charakter na nowe linie
            info = info.Replace("|", Environment.NewLine);
            info = info.Trim(); 

            // In the name, pipes become spaces and repeated spaces then collapse, so the name
            // stays on one line.
            partnerData1 = Regex.Replace(partnerData1, @"(\|){1,}", " "); // zamiana pipe charakter na spacje
            partnerData1 = Regex.Replace(partnerData1, "[ ]{2,}", " "); // wyeliminowanie wielu spacji pod rząd
            partnerData1 = partnerData1.Trim();
            return new TransactionBase(dateBook, DateParse(dateTransaction), DateParse(dateValidity), dAmount, dSaldo, "", info, institution, partnerData1, partnerInfo);
        }
    }
}
