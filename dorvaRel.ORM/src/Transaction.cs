/*
 * A bank account transaction row with operation and booking dates, amount, running balance, texts
 * and partner details. It is linked to an Account and, optionally, to a TransactionGroup and a
 * TransactionStatus. The nested Columns struct pairs each stored column name with a maximum length
 * for the text columns. The constructor starts the OperacjaFinansowaBankowa and RejestrFinansowy
 * collections empty.
 */
using System;
using System.Collections.Generic;

namespace dorvaRel.ORM
{
    public class Transaction
    {
        /// <summary>
        /// Each name equals the matching property below, and each MaxLength value is the limit for
        /// the text column named just before it, for example 250 for transactionRefNumber and 56
        /// for transactionPartnerAccountNo. Nothing in this class enforces these limits.
        /// </summary>
        public struct Columns
        {
            public static string TransactionId = "transactionId";
            public static string TransactionAccountId = "transactionAccountId";
            public static string TransactionRefNumber = "transactionRefNumber";
            public static int TransactionRefNumberMaxLength = 250;
            public static string TransactionOperationDate = "transactionOperationDate";
            public static string TransactionBookingDate = "transactionBookingDate";
            public static string TransactionAmount = "transactionAmount";
            public static string TransactionBalance = "transactionBalance";
            public static string TransactionGroupId = "transactionGroupId";
            public static string TransactionStatusId = "transactionStatusId";
            public static string TransactionType = "transactionType";
            public static int TransactionTypeMaxLength = 250;
            public static string TransactionDescription = "transactionDescription";
            /// <summary>
            /// Description and note allow 2500 characters each, ten times the 250 of the other text
            /// columns.
            /// </summary>
            public static int TransactionDescriptionMaxLength = 2500;
            public static string TransactionNote = "transactionNote";
            public static int TransactionNoteMaxLength = 2500;
            public static string TransactionHash = "transactionHash";
            public static string TransactionSortOrder = "transactionSortOrder";
            public static string TimeStamp = "timeStamp";
            public static string CreatedOn = "createdOn";
            public static string ModifiedOn = "modifiedOn";

            public static string TransactionBookingDateOrder = "transactionBookingDateOrder";
            public static string TransactionPartnerName = "transactionPartnerName";
            public static int TransactionPartnerNameMaxLength = 250;
            public static string TransactionPaymentDetails = "transactionPaymentDetails";
            public static int TransactionPaymentDetailsMaxLength = 250;
            public static string TransactionPartnerAccountNo = "transactionPartnerAccountNo";
            public static int TransactionPartnerAccountNoMaxLength = 56;
        }

        public Transaction()
        {
            // The empty sets let a new transaction take related rows without null checks.
            this.OperacjaFinansowaBankowa = new HashSet<OperacjaFinansowaBankowa>();
            this.RejestrFinansowy = new HashSet<RejestrFinansowy>();
        }
    
        public int transactionId { get; set; }
        /// <summary>
        /// Required link to the Account; unlike the group and the status, it cannot be left empty.
        /// </summary>
        public int transactionAccountId { get; set; }
        public string transactionRefNumber { get; set; }
        public System.DateTime transactionOperationDate { get; set; }
        public System.DateTime transactionBookingDate { get; set; }
        public decimal transactionAmount { get; set; }
        public decimal transactionBalance { get; set; }
        /// <summary>
        /// Nullable, so a transaction may have no TransactionGroup or TransactionStatus.
        /// </summary>
        public Nullable<int> transactionGroupId { get; set; }
        public Nullable<int> transactionStatusId { get; set; }
        public string transactionType { get; set; }
        public string transactionDescription { get; set; }
        public string transactionNote { get; set; }
        /// <summary>
        /// A string stored with each transaction; this class does not compute it.
        /// </summary>
        public string transactionHash { get; set; }
        public int transactionSortOrder { get; set; }
        public byte[] timeStamp { get; set; }
        public Nullable<System.DateTime> createdOn { get; set; }
        public Nullable<System.DateTime> modifiedOn { get; set; }
        public int transactionBookingDateOrder { get; set; }
        public string transactionPartnerName { get; set; }
        public string transactionPaymentDetails { get; set; }
        public string transactionPartnerAccountNo { get; set; }
    
        public virtual TransactionGroup TransactionGroup { get; set; }
        public virtual TransactionStatus TransactionStatus { get; set; }
        public virtual Account Account { get; set; }
        public virtual ICollection<OperacjaFinansowaBankowa> OperacjaFinansowaBankowa { get; set; }
        public virtual ICollection<RejestrFinansowy> RejestrFinansowy { get; set; }
    }
}
