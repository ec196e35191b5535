/*
 * Flat record of one transaction's ids, reference number, operation and booking dates, order
 * within the booking date, amount and balance, with no behavior of its own.
 */
using System;
using dorvaRel.Services;

namespace dorvaRel.ORM.Models.HistoriaOperacji
{
	public class TransactionDetails
	{
        public int TransactionId { get; set; }
        public int TransactionAccountId { get; set; }
        public string TransactionRefNumber { get; set; }
        public DateTime TransactionOperationDate { get; set; }
        public DateTime TransactionBookingDate { get; set; }
        public int TransactionBookingDateOrder { get; set; }
        public decimal TransactionAmount { get; set; }
        public decimal TransactionBalance { get; set; }
	}
}
