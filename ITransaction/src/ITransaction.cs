/*
 * Contract for one bank transaction: identity, dates, amount and running balance, grouping and
 * status, and free-text partner and payment fields.
 */
using System;

namespace ITransaction
{
    public interface ITransaction
    {
        int TransactionId { get; }
        int TransactionAccountId { get; }
        string TransactionRefNumber { get; }
        DateTime TransactionOperationDate { get; set; }
        DateTime TransactionBookingDate { get; set; }
        int TransactionBookingDateOrder { get; set; } // sort order of bookingdate as number
        decimal TransactionAmount { get; set; }
        decimal TransactionBalance { get; set; }

        int? TransactionGroupId { get; }
        string TransactionGroupName { get; set; }

        string TransactionType { get; }
        string TransactionDescription { get; }

        int? TransactionStatusId { get; }
        string TransactionStatusName { get; set; }

        string TransactionNote { get; set; }
        string TransactionPartnerName { get; set; }
        string TransactionPartnerAccountNo { get; set; }
        /// <summary>
        /// Read-only and derived. In TransactionBase it comes from the stored account number, or
        /// from the description when that is empty.
        /// </summary>
        string TransactionPartnerAccountNoVirtual { get; }
        string TransactionPaymentDetails { get; set; }
        int TransactionSortOrder { get; }
    }
}
