using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using ITransaction;
using ITransaction.Extensions;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Import kont bankowych Banku Spółdzielczego
    /// <remarks>
    /// Column delimiter: ","
    /// Column include header: false
    /// Number columns: 20
    /// Column "Column1": Text
    /// Column "Column2": Text
    /// Column "Column3": Text
    /// Column "Column4": Text
    /// Column "Column5": Text
    /// Column "Column6": Number
    /// Column "Column7": Text
    /// Column "Column8": Text
    /// Column "Column9": Text
    /// Column "Column10": Text
    /// Column "Column11": Text
    /// Column "Column12": Text
    /// Column "Column13": Text
    /// Column "Column14": Text
    /// Column "Column15": Text
    /// Column "Column16": Text
    /// Column "Column17": Text
    /// Column "Column18": Number
    /// Column "Column19": Text
    /// Column "Column20": Text
    ///
    /// Column1       Data operacji	
    /// Column2       Data waluty	Data operacji
    /// Column3       Wn/Ma	Rodzaj Operacji
    /// Column4       Nr Operacji	Nr Rachunku
    /// Column5       Nr Rachunku	
    /// Column6       Ds. dodatkowe	Nr listy
    /// Column7       Informacje obciążenia	
    /// Column8       Informacje obciążenia	
    /// Column9       Informacje obciążenia	
    /// Column10     Informacje obciążenia	
    /// Column11     Informacje obciążenia	
    /// Column12     Informacje obciążenia	
    /// Column13     Informacje obciążenia	
    /// Column14     Informacje obciążenia	
    /// Column15     Informacje obciążenia	
    /// Column16     Informacje obciążenia	
    /// Column17     Informacje obciążenia	
    /// Column18     Saldo	
    /// Column19     Saldo	
    /// Column20     Saldo	
    /// 
    /// </remarks>
    /// </summary>
    public class ImportCSVBSeBankNet2Comma2Base : ImportCSVBankBSBase
    {
        public ImportCSVBSeBankNet2Comma2Base()
            : base()
        {
            Separator = ",";
            DecimalSeparator = ",";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = Encoding.GetEncoding("iso-8859-2");
            NewestTransactionsOnTop = true;
        }

        public override string ImporterName => "BS eBankNet2 Base";

        public override string TemplateDescription => "Historia operacji WN/MA (eBankNet)";

        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);

        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);

        }

        /// <summary>
        /// Pobranie nastepnych wierszy
        /// </summary>
        /// <returns></returns>
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            var line = this.GetNextLine(false);
            if (String.IsNullOrEmpty(line))
            {
                return null;
            }

            if (line.StartsWith("\"") && line.Contains("\"\",\"\"") && line[11] == Separator[0])
            {
                line = line.TrimEnd('"');
                line = line.TrimStart('"');

                line = line.Replace(",\"\"", ",\"").Replace("\"\",", "\",");
            }

            var lineData = GetLineDataFromCSV(line, Separator[0], "\"");

            var dataOp = lineData[0];
            var dataKs = lineData[1];
            var mozeMa = (lineData[2] == "M" ? true : false);
            // The account always comes from column 4, regardless of the W/M flag.
            var nrKontaW = lineData[4];

            // This always evaluates to index 17, e.g. with 18 columns: 18-3+(20-18)=17.
            var kwota = lineData[lineData.Length - 3 + (20 - lineData.Length)];
            if (!mozeMa)
            {
                kwota = "-" + kwota;
            }
            var oplaty = "0,00";
            // A fee is read only when there are exactly 20 columns. The index always evaluates to
            // 19, and an empty value falls back to "0,00".
            if (lineData.Length == 20)
            {
                oplaty = lineData[lineData.Length - 1 + (20 - lineData.Length)].Trim();
            }
            if (oplaty == "")
            {
                oplaty = "0,00";
            }

            var opis = new StringBuilder();
            var kontra = "";
            // The description comes from columns 9–11, and column 9, trimmed, is the counterparty.
            for (int i = 9; i < 12; i++)
            {
                if (!String.IsNullOrEmpty(lineData[i]))
                {
                    if (i == 9)
                    {
                        kontra = lineData[i].Trim();
                    }

                    opis.Append(lineData[i] + " ");
                }
            }
            if (!String.IsNullOrEmpty(nrKontaW))
            {
                opis.Append(Environment.NewLine + nrKontaW);
            }
            var nrKonK = "";
            // Columns 13–16 are concatenated and trimmed.
            for (int i = 13; i < 17; i++)
            {
                if (!String.IsNullOrEmpty(lineData[i]))
                {
                    nrKonK += lineData[i];
                }
            }
            nrKonK = nrKonK.Trim();
            if (!String.IsNullOrEmpty(nrKonK))
            {
                opis.Append(Environment.NewLine + nrKonK);
            }

            var opiString = opis.ToString().Trim();
            opiString = Regex.Replace(opiString, @"[ ]{2,}", " ");

            return new TransactionBase("", DateParse(dataOp), DateParse(dataKs), DecimalParse(kwota), DecimalParse(oplaty), "", opiString,
                kontra, nrKonK, nrKontaW);
        }
    }

    /// <summary>
    /// BSKA Krzyż
    /// </summary>
    public class ImportCSVBSKarpatia : ImportCSVBSeBankNet2Comma2Base
    {
        public ImportCSVBSKarpatia()
            : base()
        {
            // Repeats the base setting.
            NewestTransactionsOnTop = true;
        }

        public override string ImporterName => "Karpatia Bank Spółdzielczy";
    }
}
