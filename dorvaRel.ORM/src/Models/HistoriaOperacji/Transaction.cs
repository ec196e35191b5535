/*
 * Adds a byte-array TimeStamp to the fields inherited from TransactionBase.
 */
namespace dorvaRel.ORM.Models.HistoriaOperacji
{
	public class Transaction : ITransaction.TransactionBase
	{
        public byte[] TimeStamp { get; set; }
	}
}
