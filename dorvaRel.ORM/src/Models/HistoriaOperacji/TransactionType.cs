/*
 * Holds just the name of one transaction type.
 */
namespace dorvaRel.ORM.Models.HistoriaOperacji
{
	public class TransactionType
	{
        public string TransactionTypeName { get; set; }
	}
}
