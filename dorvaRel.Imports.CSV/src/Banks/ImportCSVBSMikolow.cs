namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Implementuje import plików CSV BS w Mikołowie
    /// </summary>
    public class ImportCSVBSMikolow : ImportCSVeBankNetSemicolonBase
    {
        public override string ImporterName { get { return "BS w Mikołowie"; } }
    }
}
