/*
 * Row of totals for one group, holding the group's id and name, its transaction count, and income,
 * outgo and difference totals. Nothing here computes them.
 */
using dorvaRel.Services;

namespace dorvaRel.ORM.Models.HistoriaOperacji
{
	public class TransactionListGroupSummary
	{
        public int TransactionGroupId { get; set; }
        public string TransactionGroupName { get; set; }
        public int TransactionCount { get; set; }
        public decimal IncomeTotal { get; set; }
        public decimal OutgoTotal { get; set; }
        public decimal DiffTotal { get; set; }
	}
}
