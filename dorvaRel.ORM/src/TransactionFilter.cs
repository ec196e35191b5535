/*
 * A saved filter: a name and a string value owned by securityUserId, with flags for shared and
 * embedded use, and no navigation properties.
 */
namespace dorvaRel.ORM
{
    public class TransactionFilter
    {
        public int transactionFilterId { get; set; }
        public string transactionFilterName { get; set; }
        public string transactionFilterValue { get; set; }
        public int securityUserId { get; set; }
        public bool transactionFilterShared { get; set; }
        public bool transactionFilterEmbeded { get; set; }
    }
}
