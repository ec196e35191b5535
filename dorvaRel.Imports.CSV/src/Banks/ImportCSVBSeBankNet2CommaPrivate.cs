using ITransaction;
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Klasa importu do plików CSV z eBankNet z przecinkami jako oddzielnikiem
    /// </summary>
    public class ImportCSVBSeBankNet2CommaPrivate : ImportCSVBSeBankNet2CommaBase, IFileImporterInternal
    {
        /// <summary>
        /// Tylko dla niektórych BS.
        /// true - dla operacji MA dane kontrahenta pobierane są z kolumn MA, false - zawsze z kolumn WN
        /// </summary>
        public bool TrybMaWn { get; set; } = true;

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            var line = GetNextLine(false);
            if (string.IsNullOrEmpty(line))
                return null;

            // Niektóre banki wygenerowały pliki z wpisami,
            // gdzie występują pola w cudzysłowach, które porozdzielane są cudzysłowem pomiędzy przecinkami i nie ma przecinka jako rozdzielnika.
            // Należy temu zapobiec.

            if (line.StartsWith("\"") && line.Contains("\"\",\"\"") && line[11] == Separator[0])
            {
                line = line.TrimEnd(new char[] { '\"' }).TrimStart(new char[] { '\"' });
                line = line.Replace(",\"\"", ",\"").Replace("\"\",", "\",");
            }

            var subString = GetLineDataFromCSV(line, Separator[0], "\"");

            var ksiegowania = subString[0];
            var operacji = subString[1];
            var ma_wn = subString[2];
            // The MA columns are used only when the row is a credit and TrybMaWn is true.
            var partner_nr = ma_wn == "M" && TrybMaWn ? subString[3] : subString[4];

            // A last field that contains three capital letters is taken as a currency code. That
            // shifts the amount one column to the right and means there is no balance.
            var foreignCurrency = System.Text.RegularExpressions.Regex.Match(subString[subString.Length - 1].Trim(), @"[A-Z]{3}").Success;

            // Walutę, która nie pochodzi ze stanowanej listy wymaga oddzielenia od kwoty operacji.
            string kwota = "0,00";
            // Without a currency code the amount is third from the end and the balance is the last
            // field. For example, with 20 fields the amount is at 17 and the balance at 19.
            if (!foreignCurrency)
                kwota = subString[subString.Length - 3].Trim();
            else
                kwota = subString[subString.Length - 2].Trim();

            // Anything other than "M" is negated without checking for an existing minus.
            if (ma_wn != "M")
                kwota = "-" + kwota;

            // potem oddzielenie waluty transakcji od salda.
            string balance = "0,00";

            // Rows with a currency code keep a zero balance.
            if (!foreignCurrency)
            {
                balance = subString[subString.Length - 1].Trim();
                if (balance == "")
                    balance = "0,00";
            }

            StringBuilder description = new StringBuilder();
            String buffer = "";

            if (ma_wn == "M" && TrybMaWn)
            {
                for (int i = 5; i < 9; i++)
                {
                    if (!String.IsNullOrEmpty(subString[i]))
                    {
                        if (i == 5)
                            buffer = subString[i].Trim();

                        description.Append(subString[i] + " ");
                    }
                }
            }
            else
            {
                for (int i = 9; i < 12; i++)
                {
                    if (!String.IsNullOrEmpty(subString[i]))
                    {
                        if (i == 9)
                            buffer = subString[i].Trim();

                        description.Append(subString[i] + " ");
                    }
                }
            }

            if (!String.IsNullOrEmpty(partner_nr))
                description.Append(Environment.NewLine + partner_nr);

            var operation_description = "";
            for (int i = 13; i < 17; i++)
                if (!String.IsNullOrEmpty(subString[i]))
                    operation_description += subString[i];

            operation_description = operation_description.Trim();

            if (!String.IsNullOrEmpty(operation_description))
                description.Append(Environment.NewLine + operation_description);

            var descriptionValue = description.ToString().Trim();

            descriptionValue = Regex.Replace(descriptionValue, "[ ]{2,}", " ");

            return new TransactionBase("", DateParse(ksiegowania), DateParse(operacji), DecimalParse(kwota), DecimalParse(balance),
                "", descriptionValue, buffer, operation_description, partner_nr);
        }
    }
}
