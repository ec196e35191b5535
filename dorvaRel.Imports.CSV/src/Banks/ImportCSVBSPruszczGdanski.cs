/*
 * Sets semicolon fields, comma decimals, yyyy-MM-dd dates, windows-1250 and oldest-first order;
 * all parsing comes from ImportCSVAssecoEBPBase.
 */
using ITransaction;
using System.Text;

namespace dorvaRel.Imports.Banks
{
    //! Description of ImportCSVBSPruszczGdanski
    public class ImportCSVBSPruszczGdanski : ImportCSVAssecoEBPBase
    {
        public ImportCSVBSPruszczGdanski()
        {
            Separator = ";";
            DecimalSeparator = ",";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = System.Text.Encoding.GetEncoding("windows-1250");
            NewestTransactionsOnTop = false;

        }


        public override string ImporterName
        {
            get { return "BS w Pruszczu Gdańskim"; }
        }
    }
}
