/*
 * Declares five bank importers that differ from their base parsers only in display name. The
 * Tomaszów Mazowiecki bank uses the comma eBankNet parser without a balance. The Kielce,
 * Piaseczno, Puck and Wschodni banks all use ImportCSVBSeBankNet2BezSaldaBase.
 */
using ITransaction;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Importuje pliki CSV Powiatowego Banku Spółdzielczego w Tomaszowie Mazowieckim
    /// </summary>
    public class ImportCSVPowiatowyBankSpoldzielczyWTomaszowieMazowieckim : ImportCSVeBankNetCommaBezSaldaBase
    {
        public override string ImporterName { get { return "Powiatowy Bank Spółdzielczy w Tomaszowie Mazowieckim"; } }
    }

    public class ImportCSVBSKielce : ImportCSVBSeBankNet2BezSaldaBase
    {
        public override string ImporterName { get { return "BS w Kielcach"; } }
    }

    /// <summary>
    /// Returns the same display name as ImportCSVBSPiaseczno2, which uses the semicolon eBankNet
    /// parser instead.
    /// </summary>
    public class ImportCSVBSPiaseczno : ImportCSVBSeBankNet2BezSaldaBase
    {
        public override string ImporterName { get { return "BS w Piasecznie"; } }
    }

    public class ImportCSVBSPuck : ImportCSVBSeBankNet2BezSaldaBase
    {
        public override string ImporterName { get { return "BS w Pucku"; } }
    }

    public class ImportCSVWschodniBankSpoldzielczy : ImportCSVBSeBankNet2BezSaldaBase
    {
        public override string ImporterName { get { return "Wschodni Bank Spółdzielczy"; } }
    }
}
