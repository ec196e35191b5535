namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Implementuje import plików CSV BS w Tucholi
    /// </summary>
    public class ImportCSVBSTuchola : ImportCSVeBankNetSemicolonBase
    {
        public override string ImporterName { get { return "BS w Tucholi"; } }
    }
}
