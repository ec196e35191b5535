/*
 * Holds one mapping rule as five string properties plus string codes for its mapping action, with
 * every property starting as an empty string.
 */
#nullable enable

namespace INotify.StatementExportNotify
{
    public class ContractorAccountMapping
    {
        public const string MAPPING_ACTION_MAPUJ = "M";
        public const string MAPPING_ACTION_BEZ_IDENTYFIKACJI = "X";
        public const string MAPPING_ACTION_POMIN = "P";
        public const string MAPPING_ACTION_DOMYSLNA = "";

        /// <summary>
        /// Setting each property here keeps the non-nullable string properties from starting out
        /// null under the enabled nullable context.
        /// </summary>
        public ContractorAccountMapping()
        {
            TransactionType = "";
            Keywords = "";
            MappingAction = "";
            ContractorAccount = "";
            ContractorType = "";
        }

        public string TransactionType { get; set; }
        public string Keywords { get; set; }
        public string MappingAction { get; set; }
        public string ContractorAccount { get; set; }
        public string ContractorType { get; set; }
    }
}
