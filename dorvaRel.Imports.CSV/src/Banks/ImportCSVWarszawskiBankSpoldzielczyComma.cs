namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Importuje pliki CSV Warszawskiego Banku Spółdzielczego.
    ///
    /// Bank używa poprzednio przecinków jako oddzielnika danych.
    ///
    /// Po serii eksperymentów okazało się, że plik z operacjami jest traktowany jako UTF8,
    /// poprzedni plik z bankowości internetowej jest w starej kodowaniu.
    /// </summary>
    public class ImportCSVWarszawskiBankSpoldzielczyComma : ImportCSVeBankNetCommaBase
    {
        /// <summary>
        /// Same layout as the comma base, but the file is read as UTF-8 instead of ISO-8859-2.
        /// </summary>
        public ImportCSVWarszawskiBankSpoldzielczyComma()
            : base()
        {
            Encoding = System.Text.Encoding.UTF8;
        }

        public override string ImporterName { get { return "Warszawski Bank Spółdzielczy - przecinek"; } }
    }
}
