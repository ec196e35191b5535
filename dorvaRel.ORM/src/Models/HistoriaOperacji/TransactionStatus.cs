/*
 * Pairs an id with a name for one transaction status.
 */
namespace dorvaRel.ORM.Models.HistoriaOperacji
{
	public class TransactionStatus
	{
        public int TransactionStatusId { get; set; }
        public string TransactionStatusName { get; set; }
	}
}
