using IAutoOrderBooking;
using System;
using System.Net.Mail;
using System.Security;

namespace INotify
{
    /// <summary>
    /// Base 2 class introduces Certificate and CustomName
    /// </summary>
    public class NotifyBase2 : NotifyBase
    {
        public NotifyBase2() : base()
        {
            // Keep empty
        }

        protected void UpdateTransactionGroupAndStatusAndNote(ITransaction.ITransaction transaction,
            string assignStatusNameAfterImport = null, string assignGroupNameAfterImport = null, string assignNoteAfterImport = null)
        {
            if (!string.IsNullOrEmpty(assignStatusNameAfterImport) || !string.IsNullOrEmpty(assignGroupNameAfterImport) || !string.IsNullOrEmpty(assignNoteAfterImport))
            {
                if (!string.IsNullOrEmpty(assignGroupNameAfterImport))
                {
                    transaction.TransactionGroupName = assignGroupNameAfterImport;
                }
                else
                {
                    transaction.TransactionGroupName = null;
                }

                if (!string.IsNullOrEmpty(assignStatusNameAfterImport))
                {
                    transaction.TransactionStatusName = assignStatusNameAfterImport;
                }
                else
                {
                    transaction.TransactionStatusName = null;
                }

                if (!string.IsNullOrEmpty(assignNoteAfterImport))
                {
                    transaction.TransactionNote = assignNoteAfterImport;
                }
                else
                {
                    transaction.TransactionNote = null;
                }

                _a.UpdateTransaction(transaction);
            }
        }

        public virtual string Certificate { get; set; }

        public virtual string CustomName { get; set; }

        protected virtual void CheckNotifyCertificate()
        {
        }

        public string ConvertToUnsecureString(SecureString securePassword)
        {
            if (securePassword == null)
                throw new ArgumentNullException("securePassword");

            IntPtr unmanagedString = IntPtr.Zero;
            try
            {
                unmanagedString = System.Runtime.InteropServices.Marshal.SecureStringToGlobalAllocUnicode(securePassword);
                return System.Runtime.InteropServices.Marshal.PtrToStringUni(unmanagedString);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.ZeroFreeGlobalAllocUnicode(unmanagedString);
            }
        }
    }
}
