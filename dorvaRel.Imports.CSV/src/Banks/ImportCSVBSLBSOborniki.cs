/*
 * Gives the eBankNet2 comma importer this bank's display name; it changes nothing else.
 */
namespace dorvaRel.Imports.Banks
{
    public class ImportCSVBSLBSOborniki : ImportCSVBSeBankNet2CommaBase
    {
        public override string ImporterName { get { return "Ludowy Bank Spółdzielczy w Obornikach"; } }
    }
}
