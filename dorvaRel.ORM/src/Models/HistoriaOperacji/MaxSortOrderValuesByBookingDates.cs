/*
 * Pairs a booking date with the largest sort-order value for that date.
 */
using System;

namespace dorvaRel.ORM.Models.HistoriaOperacji
{
	public class MaxSortOrderValuesByBookingDates
	{
        public DateTime TransactionBookingDate { get; set; }
        public int MaxSortOrderValue { get; set; }
	}
}
