/*
 * Reuses the parser of ImportCSVBSeBankNet2CommaBase unchanged and overrides only the encoding,
 * setting it to UTF-8, and the importer name.
 */
using System.Text;
using ITransaction;
using ITransaction.Extensions;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// BSR w Krakowie
    /// </summary>
    public class ImportCSVBSBSRwKarakowie : ImportCSVBSeBankNet2CommaBase
    {
        public ImportCSVBSBSRwKarakowie()
            : base()
        {
            Encoding = Encoding.UTF8;
        }

        public override string ImporterName => "BSR w Krakowie";
    }
}
