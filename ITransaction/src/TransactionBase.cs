/*
 * Mutable ITransaction implementation, plus static helpers that fingerprint, copy or serialize any
 * ITransaction. The text constructors replace nulls with empty strings and upper-case their input.
 * Each read of a "Virtual" property recomputes it through the Helper extension methods, and
 * assigning to it has no effect. TransactionHash is not part of the interface and is never
 * assigned here; GetTransactionHash only returns a value.
 */
using ITransaction.Extensions;
using System;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace ITransaction
{
    public class TransactionBase : ITransaction
    {
        /// <summary>
        /// One SHA1 instance shared by every call to GetTransactionHash; the static method locks it
        /// around each use.
        /// </summary>
        private static SHA1Managed _sha1 = new SHA1Managed();

        public TransactionBase()
        {
            // The three synchronized fields start empty. The Helper getters treat empty like null
            // and fall back to parsing the description.
            TransactionPartnerName = "";
            TransactionPaymentDetails = "";
            TransactionPartnerAccountNo = "";
        }

        /// <summary>
        /// typ becomes TransactionRefNumber, Kategoria TransactionType and Opis
        /// TransactionDescription. Every text argument is upper-cased with the current culture's
        /// ToUpper. Group and status ids stay null, and TransactionId stays 0.
        /// </summary>
        public TransactionBase(string typ,
            DateTime dOp,
            DateTime dKsiog,
            decimal kwota,
            decimal Saldo,
            string Kategoria,
            string Opis,
            string transactionPartnerName = "",
            string transactionPaymentDetails = "",
            string transactionPartnerAccountNo = "") : this()
        {

            TransactionRefNumber = (typ ?? "").ToUpper();
            TransactionOperationDate = dOp;
            TransactionBookingDate = dKsiog;
            TransactionAmount = kwota;
            TransactionBalance = Saldo;
            TransactionType = (Kategoria ?? "").ToUpper();
            TransactionDescription = (Opis ?? "").ToUpper();
            TransactionPartnerName = (transactionPartnerName ?? "").ToUpper();
            TransactionPaymentDetails = (transactionPaymentDetails ?? "").ToUpper();
            TransactionPartnerAccountNo = (transactionPartnerAccountNo ?? "").ToUpper();

            // Group
            TransactionGroupName = "";

            // Status
            TransactionStatusName = "";

            TransactionNote = "";
        }

        /// <summary>
        /// Chains to the short constructor, so the ten shared values are null-replaced and
        /// upper-cased there. Group, status and note are then stored exactly as given, nulls
        /// included.
        /// </summary>
        public TransactionBase(string transactionRefNumber,
            DateTime transactionOperationDate,
            DateTime transactionBookingDate,
            decimal transactionAmount,
            decimal transactionBalance,
            string transactionType,
            string transactionDescription,
            string transactionPartnerName,
            string transactionPaymentDetails,
            string transactionPartnerAccountNo,
            int? transactionGroupId,
            string transactionGroupName,
            int? transactionStatusId,
            string transactionStatusName,
            string transactionNote) : this(transactionRefNumber,
                 transactionOperationDate,
                 transactionBookingDate,
                 transactionAmount,
                 transactionBalance,
                 transactionType,
                 transactionDescription,
                 transactionPartnerName,
                 transactionPaymentDetails,
                 transactionPartnerAccountNo)
        {
            TransactionGroupId = transactionGroupId;
            TransactionGroupName = transactionGroupName;
            TransactionStatusId = transactionStatusId;
            TransactionStatusName = transactionStatusName;
            TransactionNote = transactionNote;
        }

        public int TransactionId { get; set; }

        public int TransactionAccountId { get; set; }

        public string TransactionRefNumber { get; set; }

        public DateTime TransactionOperationDate { get; set; }

        public DateTime TransactionBookingDate { get; set; }

        public int TransactionBookingDateOrder { get; set; }

        public decimal TransactionAmount { get; set; }

        public decimal TransactionBalance { get; set; }

        public int? TransactionGroupId { get; set; }
        public string TransactionGroupName { get; set; }

        public string TransactionType { get; set; }

        public string TransactionDescription { get; set; }

        public int? TransactionStatusId { get; set; }
        public string TransactionStatusName { get; set; }

        public string TransactionNote { get; set; }

        public int TransactionSortOrder { get; set; }

        public string TransactionHash { get; set; }

        #region Synchronized fields
        public string TransactionPartnerName { get; set; }
        /// <summary>
        /// The getter recomputes on every read from the stored name or the first description line.
        /// The empty setter accepts and discards any assignment.
        /// </summary>
        public string TransactionPartnerNameVirtual { get => this.GetPartnerName(); set { } }

        public string TransactionPartnerAccountNo { get; set; }
        /// <summary>
        /// FromITransaction assigns this property, but the setter drops the value; reads always
        /// recompute it from the copied fields.
        /// </summary>
        public string TransactionPartnerAccountNoVirtual { get => this.GetPartnerAccountNo(); set { } }

        public string TransactionPaymentDetails { get; set; }
        #endregion

        /// <summary>
        /// Concatenates account id, ref number, both dates, amount, balance, type and description
        /// with no separators; null strings append nothing. Invariant culture keeps date and number
        /// text the same on every machine. Id, group, status, note and partner fields are left out,
        /// so editing them leaves the hash unchanged.
        /// </summary>
        public static string GetTransactionHash(int accountId, ITransaction transaction)
        {
            StringBuilder stringBuilder = new StringBuilder();

            stringBuilder.Append(accountId.ToString());
            stringBuilder.Append(transaction.TransactionRefNumber);
            stringBuilder.Append(transaction.TransactionOperationDate.ToString(CultureInfo.InvariantCulture));
            stringBuilder.Append(transaction.TransactionBookingDate.ToString(CultureInfo.InvariantCulture));
            stringBuilder.Append(transaction.TransactionAmount.ToString(CultureInfo.InvariantCulture));
            stringBuilder.Append(transaction.TransactionBalance.ToString(CultureInfo.InvariantCulture));
            stringBuilder.Append(transaction.TransactionType);
            stringBuilder.Append(transaction.TransactionDescription);

            byte[] bytes;
            // HashAlgorithm instances are not safe for concurrent ComputeHash calls, so access to
            // the shared instance is serialized.
            lock (_sha1)
            {
                // Encoding.Unicode hashes the UTF-16 little-endian bytes, so the same text must be
                // encoded the same way to reproduce a hash.
                bytes = _sha1.ComputeHash(Encoding.Unicode.GetBytes(stringBuilder.ToString()));
            }
            // The 20-byte SHA1 digest becomes uppercase hex pairs joined by hyphens, 59 characters
            // in all.
            return BitConverter.ToString(bytes);
        }

        /// <summary>
        /// Uses the parameterless constructor, so values are copied as-is with no upper-casing.
        /// TransactionHash is not copied and stays null.
        /// </summary>
        public static TransactionBase FromITransaction(ITransaction transaction)
        {
            var tb = new TransactionBase()
            {
                TransactionAccountId = transaction.TransactionAccountId,
                TransactionAmount = transaction.TransactionAmount,
                TransactionBalance = transaction.TransactionBalance,
                TransactionBookingDate = transaction.TransactionBookingDate,
                TransactionBookingDateOrder = transaction.TransactionBookingDateOrder,
                TransactionDescription = transaction.TransactionDescription,
                TransactionGroupId = transaction.TransactionGroupId,
                TransactionGroupName = transaction.TransactionGroupName,
                TransactionId = transaction.TransactionId,
                TransactionNote = transaction.TransactionNote,
                TransactionOperationDate = transaction.TransactionOperationDate,
                TransactionPartnerAccountNo = transaction.TransactionPartnerAccountNo,
                TransactionPartnerAccountNoVirtual = transaction.TransactionPartnerAccountNoVirtual,
                TransactionPartnerName = transaction.TransactionPartnerName,
                TransactionPaymentDetails = transaction.TransactionPaymentDetails,
                TransactionRefNumber = transaction.TransactionRefNumber,
                TransactionSortOrder = transaction.TransactionSortOrder,
                TransactionStatusId = transaction.TransactionStatusId,
                TransactionStatusName = transaction.TransactionStatusName,
                TransactionType = transaction.TransactionType
            };

            return tb;
        }

        /// <summary>
        /// Writes only a subset of fields. Partner name, account number, payment details, group and
        /// status ids, sort order and hash are left out.
        /// </summary>
        public static string GetXMLString(ITransaction t)
        {
            var tx = new XElement("transaction");

            tx.Add(new XElement("transactionAccountId", t.TransactionAccountId));
            tx.Add(new XElement("transactionId", t.TransactionId));
            tx.Add(new XElement("transactionRefNumber", t.TransactionRefNumber));
            // The invariant short date pattern is MM/dd/yyyy, so the time of day is dropped.
            tx.Add(new XElement("transactionBookingDate", t.TransactionBookingDate.ToString(CultureInfo.InvariantCulture.DateTimeFormat.ShortDatePattern)));
            tx.Add(new XElement("transactionOperationDate", t.TransactionOperationDate.ToString(CultureInfo.InvariantCulture.DateTimeFormat.ShortDatePattern)));
            // XElement writes decimals in XML's culture-independent form, with a dot as the
            // decimal point.
            tx.Add(new XElement("transactionAmount", t.TransactionAmount));
            tx.Add(new XElement("transactionBalance", t.TransactionBalance));

            // Description and note go into CDATA so line breaks and markup characters are kept
            // literally. XCData rejects null, hence the fallback to an empty string.
            tx.Add(new XElement("transactionDescription", new XCData(t.TransactionDescription ?? string.Empty)));

            tx.Add(new XElement("transactionType", t.TransactionType));
            tx.Add(new XElement("transactionNote", new XCData(t.TransactionNote ?? string.Empty)));
            tx.Add(new XElement("transactionGroupName", t.TransactionGroupName ?? string.Empty));
            tx.Add(new XElement("transactionStatusName", t.TransactionStatusName ?? string.Empty));

            return tx.ToString();
        }
    }
}
