/*
 * Wraps a transaction record with a Selected flag so single import rows can be marked, and lets a
 * row be duplicated through Clone. The full constructor fills the descriptive fields from its
 * arguments. The parameterless one leaves every field at its default.
 */
using System;

namespace dorvaRel.ORM.Models.Imports
{
    public class TransactionImportable : ITransaction.TransactionBase, ICloneable
    {
        public TransactionImportable()
        {

        }

        /// <summary>
        /// Assigns Selected and seventeen transaction fields from the arguments. TransactionId,
        /// TransactionGroupId and TransactionStatusId are not parameters, so they keep their
        /// defaults. The assignments run in a different order from the parameter list, so callers
        /// must match arguments to the declared parameter positions.
        /// </summary>
        public TransactionImportable(bool selected, int transactionAccountId, string transactionRefNumber, decimal transactionAmount, decimal transactionBalance, DateTime transactionBookingDate, int transactionBookingDateOrder, DateTime transactionOperationDate, string transactionDescription, string transactionPartnerName, string transactionPartnerAccountNo, string transactionPaymentDetails, string transactionGroupName, string transactionStatusName, string transactionHash, string transactionType, string transactionNote, int transactionSortOrder)
        {
            this.Selected = selected;
            this.TransactionAccountId = transactionAccountId;
            this.TransactionAmount = transactionAmount;
            this.TransactionBalance = transactionBalance;
            this.TransactionBookingDate = transactionBookingDate;
            this.TransactionBookingDateOrder = transactionBookingDateOrder;
            this.TransactionDescription = transactionDescription;
            this.TransactionPartnerName = transactionPartnerName;
            this.TransactionPartnerAccountNo = transactionPartnerAccountNo;
            this.TransactionPaymentDetails = transactionPaymentDetails;
            this.TransactionGroupName = transactionGroupName;
            this.TransactionHash = transactionHash;
            this.TransactionNote = transactionNote;
            this.TransactionOperationDate = transactionOperationDate;
            this.TransactionRefNumber = transactionRefNumber;
            this.TransactionSortOrder = transactionSortOrder;
            this.TransactionStatusName = transactionStatusName;
            this.TransactionType = transactionType;
        }

        public bool Selected { get; set; }

        /// <summary>
        /// Builds a new instance through property setters. It copies Selected and each listed base
        /// property, including TransactionId, TransactionGroupId and TransactionStatusId, which the
        /// full constructor never sets, so a clone keeps the source's identifiers. Any base
        /// property missing from this list stays at its default in the copy. The result is typed
        /// object, as ICloneable requires, so callers cast it back.
        /// </summary>
        public object Clone()
        {
            return new TransactionImportable
            {
                Selected = this.Selected,
                TransactionAccountId = base.TransactionAccountId,
                TransactionAmount = base.TransactionAmount,
                TransactionBalance = base.TransactionBalance,
                TransactionBookingDate = base.TransactionBookingDate,
                TransactionBookingDateOrder = base.TransactionBookingDateOrder,
                TransactionDescription = base.TransactionDescription,
                TransactionPartnerName = base.TransactionPartnerName,
                TransactionPartnerAccountNo = base.TransactionPartnerAccountNo,
                TransactionPaymentDetails = base.TransactionPaymentDetails,
                TransactionGroupId = base.TransactionGroupId,
                TransactionGroupName = base.TransactionGroupName,
                TransactionHash = base.TransactionHash,
                TransactionId = base.TransactionId,
                TransactionNote = base.TransactionNote,
                TransactionOperationDate = base.TransactionOperationDate,
                TransactionRefNumber = base.TransactionRefNumber,
                TransactionSortOrder = base.TransactionSortOrder,
                TransactionStatusId = base.TransactionStatusId,
                TransactionStatusName = base.TransactionStatusName,
                TransactionType = base.TransactionType
            };
        }
    }



}
