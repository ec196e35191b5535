namespace dorvaRel.Imports.Banks
{
    using System.Text;
    using ITransaction;

    //// Data operacji;Data księgowania;Nr transakcji;Numer rachunku nadawcy;Numer rachunku odbiorcy; Nazwa nadawcy;Nazwa odbiorcy;Opis transakcji; Kwota operacji; Waluta;Kwota rozliczenia;Waluta rozliczenia;Kurs;Opłaty;Typ transakcji

    public class ImportCSVGBSBank : ImportCSVAssecoEBPBase
    {
        /// <summary>
        /// All parsing comes from ImportCSVAssecoEBPBase; this class only sets the file format.
        /// </summary>
        public ImportCSVGBSBank()
        {
            Separator = ";";
            DecimalSeparator = ",";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = Encoding.GetEncoding("ISO-8859-2");
            NewestTransactionsOnTop = false;
        }

        public override string ImporterName => "GBS Bank";
    }
}
