using INotify.StatementExportNotify;

namespace dorvaRel
{
    /// <summary>
    /// Stałe mapowania operacji na podmioty (akcje i typy obiektów wiersza mapowania kontrahentów).
    /// </summary>
    public static class Defines
    {
        /// <summary>
        /// Akcja mapowania: pominięcie operacji przy eksporcie wyciągu.
        /// </summary>
        public const string TRANSACTION_MAPPED_ACTION_WB_IGNORE = ContractorAccountMapping.MAPPING_ACTION_POMIN;

        /// <summary>
        /// Operacja zmapowana bez identyfikacji podmiotu (zapis na rachunku banku).
        /// </summary>
        public const string TRANSACTION_MAPPED_OBJECT_BANK = ContractorAccountMapping.MAPPING_ACTION_BEZ_IDENTYFIKACJI;

        /// <summary>
        /// Typ podmiotu w wierszu mapowania (znak jak w PodmiotTyp).
        /// </summary>
        public enum TransactionMappedObjectType { Kontrahent = 'K', Pracownik = 'P', Urzad = 'U', InnyPodmiot = 'I', Wlasciciel = 'W' }
    }
}
