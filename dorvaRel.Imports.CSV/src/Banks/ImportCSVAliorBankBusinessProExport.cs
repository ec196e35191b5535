using System;
using ITransaction;
using dorvaRel.Base.Helpers;
using System.Text.RegularExpressions;
using System.Text;
using System.Linq;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Importer dla banku: ALIOR BANK BusinessPro - Export
    /// </summary>
    public class ImportCSVAliorBankBusinessProExport : ImportCSVBankBase
    {
        /// <summary>
        /// Headers are alphabetical, so the column indexes used below follow this order, not the
        /// logical one.
        /// </summary>
        private const string REQUIRED_HEADER = "Adres kontrahenta;Adres właściciela;Bank kontrahenta;Bank prowadzący rachunek;Data efektywna;Data księgowania;Data obciążenia rachunku nadawcy;Kod operacji;Kwota;Nazwa kontrahenta;Nazwa właściciela;Numer sekwencyjny;Opis kodu operacji;Rachunek kontrahenta;Rachunek właściciela;Referencje banku;Saldo po operacji;Sygnatura;Typ operacji;Tytuł operacji;Waluta";

        public ImportCSVAliorBankBusinessProExport()
        {
            Separator = ";";
            DateTimeFormat = "yyyy-MM-dd";
            DecimalSeparator = ",";
            Encoding = Encoding.UTF8;
            NewestTransactionsOnTop = true;
        }

        public override string ImporterName { get { return "Alior Bank (BusinessPro) - Export"; } }
        public override string TemplateDescription { get { return "Export - Historia operacji"; } }

        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);
            var header = _sr.ReadLine();
            ValidateHeader(REQUIRED_HEADER, header);
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            var header = _sr.ReadLine();
            ValidateHeader(REQUIRED_HEADER, header);
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            var line = GetNextLine();
            if (string.IsNullOrEmpty(line)) return null; // koniec pliku

            // Backticks are removed first because a backtick is used as a temporary marker below.
            line = line.Replace("`", "");

            // A quoted field with no semicolon and no quote inside is unwrapped, so only fields
            // that really need quoting stay quoted.
            line = Regex.Replace(line, "\"[^;\"]+\"", (Match m) => 
            {
                // identified a quoted field containing no delimiters
                return m.Value.Replace("\"", ""); // remove the quote characters around it
            });
            // When no quoted separator remains, quotes become backticks. Those at field edges then
            // become apostrophes, which the parser treats as quotes. Backticks inside fields stay.
            if (!line.Contains("\";\""))
            {
                line = line.Replace("\"", "`");
                line = line.Replace(";`", ";'");
                line = line.Replace("`;", "';");
            }


            // Any quotes still left decide how they are turned into apostrophes.
            int count = line.Where(w => w == '"').Count();

            // Odd count: quoted separators are hidden as ~!~ and the quotes at line start and end
            // as ~. All other quotes become apostrophes, then both markers are restored.
            if (count % 2 != 0)
            {
                // nieparzysta liczba, zamiana separatorow
                line = line.Replace("\";\"", "~!~");

                // jest wyjatek na poczatku i na koncu na ktora replaceAll nie reaguje
                if (line.StartsWith("\""))
                {
                    line = "~" + line.Substring(1);
                }
                if (line.EndsWith("\""))
                {
                    line = line.Remove(line.Length - 1) + "~";
                }
                //zamiana cudzych cudzyslowi
                line = line.Replace("\"", "'");

                //przywrocenie separatorow
                line = line.Replace("~!~", "\";\"");
                //przywrocenie wyjatkow
                line = line.Replace("~", "\"");
            }
            else if (count > 0)
            {
                //zamiana dodatkowych cudzyslowow
                line = line.Replace("\";\"", "~!~");
                // Even count: only quoted separators are protected, and every other quote becomes
                // an apostrophe.
                line = line.Replace("\"", "'");
                //przywrocenie separatorow
                line = line.Replace("~!~", "\";\"");
            }
            

            // Entities are decoded after the quote handling, so decoded characters are not touched
            // by it.
            line = line.HtmlEntitiesDecode();

            // The apostrophe is the quote character, matching the replacements above.
            var lines = GetLineDataFromCSV(line, Separator[0], "'");

            //Adres kontrahenta;          Adres właściciela;  Bank kontrahenta;

            //Bank prowadzący rachunek;   Data efektywna;     Data księgowania;           Data obciążenia rachunku nadawcy;   Kod operacji;   Kwota;

            //Nazwa kontrahenta;          Nazwa właściciela;  Numer sekwencyjny;          Opis kodu operacji;             Rachunek kontrahenta;   Rachunek właściciela;   Referencje banku;   Saldo po operacji;  Sygnatura;   Typ operacji;   Tytuł operacji;     Waluta



            string docNo = lines[11];

            // Column 5 is the booking date and column 4 the effective date.
            string date2 = lines[5];

            string date = lines[4];


            // Column 13 is the counterparty account, with dashes removed.
            string recipient = lines[13].Replace("-", string.Empty);

            string sender = "";
            string description = lines[19].Trim();

            StringBuilder recipientDescription = new StringBuilder();

            if (!string.IsNullOrEmpty(lines[9]))
            {
                // Column 9 is the counterparty name. Any leftover quotes and apostrophes around it
                // are removed.
                sender = lines[9].RemoveQuotes().Trim().TrimStart('\'').TrimEnd('\'');
                recipientDescription.Append(sender + Environment.NewLine);
            }
            // Column 0 is the counterparty address and goes below the name.
            if (!string.IsNullOrEmpty(lines[0]))
            {
                recipientDescription.Append(lines[0].Trim() + Environment.NewLine);
            }

            if (!string.IsNullOrEmpty(recipient))
            {
                recipientDescription.Append(recipient + Environment.NewLine);
            }

            if (!string.IsNullOrEmpty(description))
            {
                recipientDescription.Append(description + Environment.NewLine);
            }
                     

            string notes2 = recipientDescription.ToString().Trim();


            // The type of operation (column 18), without this prefix, is passed as the document
            // type.
            string operationType = lines[18].Replace("AHS_CATEGORY||", "");

            string amount2 = lines[8].RemoveSpaces();
            string balanceText = lines[16].RemoveSpaces();
            // An empty balance (column 16) is parsed as zero.
            balanceText = string.IsNullOrEmpty(balanceText) ? "0,00" : balanceText;

            var fulldate = DateParse(date);
            var fulldate2 = DateParse(date2);
            // amountValue holds the amount (column 8) and balanceValue holds the
            // balance. The constructor receives them in that order.
            var amountValue = DecimalParse(amount2);
            var balanceValue = DecimalParse(balanceText);

            return new TransactionBase(docNo,
                fulldate, fulldate2,
                amountValue, balanceValue, operationType,
                notes2, sender, description, recipient
                );
        }
    }
}
