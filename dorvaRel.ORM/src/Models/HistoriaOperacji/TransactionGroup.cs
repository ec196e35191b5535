/*
 * Pairs an id with a name for one transaction group.
 */
namespace dorvaRel.ORM.Models.HistoriaOperacji
{
	public class TransactionGroup
	{
        public int TransactionGroupId { get; set; }
        public string TransactionGroupName { get; set; }
	}
}
