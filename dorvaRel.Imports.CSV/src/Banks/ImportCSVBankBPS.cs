/*
 * Parses comma-separated windows-1250 rows with dot decimals and dd-MM-yyyy dates, with no header
 * skip since Prepare only defers to the base. The pipe-split title field supplies the counterparty
 * name from its first two parts and further description lines from the rest. The account name and
 * the second-to-last field, with pipes turned into spaces, complete the description.
 */
using ITransaction;
using System;
using System.Linq;
using System.Text;

namespace dorvaRel.Imports.Banks
{
    //! Description of ImportCSVBankBPS
    public class ImportCSVBankBPS : ImportCSVBankBSBase
    {
        public ImportCSVBankBPS()
        {
            Separator = ",";
            DecimalSeparator = ".";
            DateTimeFormat = "dd-MM-yyyy";
            Encoding = System.Text.Encoding.GetEncoding("windows-1250");
            NewestTransactionsOnTop = true;
        }

        public override string ImporterName
        {
            get { return "Bank BPS"; }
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


            string DataKsiegowania       = element[0];
            string DataOperacji          = element[1];
            // An empty operation date falls back to the booking date.
            if (string.IsNullOrEmpty(DataOperacji))
                DataOperacji = DataKsiegowania;
            
            string TypOperacji           = element[2];

            // The amount is used as written in field 4, so its sign must already be in the text.
            string Kwota                 = element[4];

            string Saldo= element[6];
            string NazwaKontaKontrahenta = element[7];

            string TytulemRaw = element[8];

            string RachunekProtekcji = "";

            // For a title "A|B|x|y" the name becomes "A B" and the lines "x" and "y" follow; when
            // part 0 is empty and part 1 is not, the name starts with a space.
            string[] czesciTytulu	= element[8].Split(new string[]{"|"} , StringSplitOptions.None);

            StringBuilder Tytulem  = new StringBuilder();
            string NazwaKontrahenta = "";

            if (string.IsNullOrEmpty(TytulemRaw) == false)
            {
                if (string.IsNullOrEmpty(czesciTytulu[0]) == false)
                {
                    NazwaKontrahenta += czesciTytulu[0];
                }
               
                if (czesciTytulu.Length>1 && string.IsNullOrEmpty(czesciTytulu[1])==false)
                {
                    NazwaKontrahenta = NazwaKontrahenta + " " + czesciTytulu[1];
                }
             }



            // The second-to-last field has its pipes replaced by spaces and is trimmed.
            if (string.IsNullOrEmpty(element[element.Length - 1 - 1]) == false)
            {
                RachunekProtekcji = element[element.Length - 1 - 1].Replace("|", " ").Trim();
            }


            // No trim is applied here, so when the name is empty the description starts with a
            // newline.
            StringBuilder sb = new StringBuilder();
            if (string.IsNullOrEmpty(NazwaKontrahenta) ==false)
            {
                sb.Append(NazwaKontrahenta);
            }

            // Title parts from index 2 on are trimmed, and each non-empty one goes on its own
            // line.
            for (int i = 2; i < czesciTytulu.Length; i++)
            {
                if (string.IsNullOrEmpty(czesciTytulu[i]) == false)
                {
                    sb.Append(Environment.NewLine + czesciTytulu[i].Trim());
                }
            }
            if (string.IsNullOrEmpty(NazwaKontaKontrahenta) == false)
            {
                sb.Append(Environment.NewLine + NazwaKontaKontrahenta);
            }

            if (string.IsNullOrEmpty(RachunekProtekcji) == false)
            {
                sb.Append(Environment.NewLine + RachunekProtekcji);
            }

            Tytulem = sb;

            // The operation date is passed before the booking date, and the balance comes from
            // field 6.
            return new TransactionBase("",
                            DateParse(DataOperacji),
                            DateParse(DataKsiegowania),
                            DecimalParse(Kwota),
                            DecimalParse(Saldo),
                            TypOperacji,
                            Tytulem.ToString(),
                            NazwaKontrahenta,
                            RachunekProtekcji,
                            NazwaKontaKontrahenta
                            );
        }


    }
}
