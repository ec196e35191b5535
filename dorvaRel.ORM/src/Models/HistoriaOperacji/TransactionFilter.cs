/*
 * Stores a named filter value tied to a user id, with flags for sharing and embedding, and carries
 * no logic.
 */
using dorvaRel.Services;

namespace dorvaRel.ORM.Models.HistoriaOperacji
{
	public class TransactionFilter
	{
        public int TransactionFilterId { get; set; }
        public string TransactionFilterName { get; set; }
        public string TransactionFilterValue { get; set; }
        public int SecurityUserId { get; set; }
        public bool TransactionFilterShared { get; set; }
        public bool TransactionFilterEmbeded { get; set; }
	}
}
