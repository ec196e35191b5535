namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Importuje pliki CSV BS w Kątach Wrocławskich
    /// </summary>
    public class ImportCSVBSKatyWroclawskie : ImportCSVeBankNetSemicolonBase
    {
        public override string ImporterName { get { return "BS w Kątach Wrocławskich"; } }
    }
}
