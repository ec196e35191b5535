/*
 * Implements the accounts session-manager interface without any remote connection: each query
 * answers synchronously with fixed data and raises the same begin, item and end events a real
 * provider would. GetAccountDetails reports one hard-coded account, and GetAccountHistory reports
 * one hard-coded transaction followed by a list-completed notice. Both raise their closing event
 * from a finally block. The async variants call the synchronous ones on the caller's thread, so
 * handlers run before the call returns. Credentials and tokens are constants, and only
 * SelfManaged, ConnectionStatus and AuthCodeReqAutoCancelledCounter keep values that callers
 * assign.
 */
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Events.Classes;
using dorvaRel.SessionManager.Interfaces;
using ITransaction;
using System;
using System.Text;

namespace dorvaRel.SessionManager.Providers
{
    public class FakeProvider : ISessionManagerAccounts
    {
        public bool SelfManaged { get; set; }
        /// <summary>
        /// Reading always yields true, and the empty setter discards assignments, so the provider
        /// never appears unauthorized.
        /// </summary>
        public bool Authorized { get => true; set { } }
        public IAccount.BankInstitutions BankInstitution => IAccount.BankInstitutions.biUnknown;
        /// <summary>
        /// These events start with an empty handler, so the delegate is never null; this class
        /// itself never raises them.
        /// </summary>
        public event ConnectionStatusChangedEH ConnectionStatusChanged = (a, b) => { };
        public event ExceptionOccurredEH ExceptionOccurred = (a, b) => { };
        public event StatusChangedEH StatusChanged = (a, b) => { };
        public event TaskFinishedEH TaskFinished = (a, b) => { };
        public event TaskStartedEH TaskStarted = (a, b) => { };

        /// <summary>
        /// These events have no default handler, so each raise below uses ?. and is skipped when
        /// nothing is subscribed.
        /// </summary>
        public event AccountProcessedEH AccountProcessed;
        public event BeginGetAccountHistoryEH BeginGetAccountHistory;
        public event EventHandler BeginGetAccountsList;
        public event EndGetAccountHistoryEH EndGetAccountHistory;
        public event EventHandler EndGetAccountsList;
        public event TransactionListCompletedEH TransactionListCompleted;
        public event TransactionProcessedEH TransactionProcessed;

        public bool AccountHistoryImportedInReverseOrder => false;

        public event AuthenticationCodeRequestedEH AuthenticationCodeRequested = (a, b) => { };
        public event AuthenticationRequestedEH AuthenticationRequested = (a, b) => { };

        /// <summary>
        /// This class never changes the counter; it holds whatever callers assign, starting at
        /// zero.
        /// </summary>
        public int AuthCodeReqAutoCancelledCounter { get; set; } = 0;

        /// <summary>
        /// Setting ConnectionStatus only stores the value here and does not raise
        /// ConnectionStatusChanged.
        /// </summary>
        private ConnectionStatusEnum _connectionStatus;

        public ConnectionStatusEnum ConnectionStatus { get => _connectionStatus; set => _connectionStatus = value; }
        public string Login => "Login";
        public bool NoToken => true;

        public event TokenRefreshedEH TokenRefreshed = (a, b) => { };
        public string Password => "Password";
        public Encoding SessionManagerEncoding => Encoding.UTF8;
        public Encoding SessionManagerEncodingResponse => Encoding.UTF8;
        public string Token => "";
        public string UserContext => "";

        public void ChangeUser(string login, string password, string token, bool noToken, string userContext)
        {
        }

        public void SetAccountAuthorizationData(IAccount.IAccount account, AuthenticationData authenticationData, bool fromDB)
        {
        }

        /// <summary>
        /// Always reports that no authorization data is stored: the out value is null and the
        /// result is false.
        /// </summary>
        public bool GetAccountAuthorizationData(IAccount.IAccount account, out AuthenticationData authenticationData)
        {
            authenticationData = null;
            return false;
        }

        /// <summary>
        /// The account argument is ignored, and the reported account is built from fixed values
        /// with BankInstitution set to biUnknown. Subscribers see BeginGetAccountsList, then one
        /// AccountProcessed, then EndGetAccountsList.
        /// </summary>
        public void GetAccountDetails(IAccount.IAccount account)
        {
            try
            {
                BeginGetAccountsList?.Invoke(this, EventArgs.Empty);
                var acc = new IAccount.AccountBase(BankInstitution, "13101010100070702221000000", "Konto testowe", 52.0m, 652.40m, "PLN");
                AccountProcessed?.Invoke(this, new AccountProcessedEA(acc));
            }
            finally
            {
                // Placed in finally so the end event fires even if building the account or a
                // handler throws, which keeps begin and end paired for listeners.
                EndGetAccountsList?.Invoke(this, EventArgs.Empty);
            }
        }

        public void GetAccountDetailsAsync(IAccount.IAccount account)
        {
            GetAccountDetails(account);
        }

        /// <summary>
        /// The date range and latestTransaction are ignored, so every call yields the same single
        /// transaction. Its dates are relative to the current day: booked today, with the operation
        /// three days earlier.
        /// </summary>
        public void GetAccountHistory(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction = null)
        {
            try
            {
                BeginGetAccountHistory?.Invoke(this, new BeginGetAccountHistoryEA(account));
                var a = new TransactionBase()
                {
                    TransactionAmount = 123.0m,
                    TransactionBalance = 523.0m,
                    TransactionBookingDate = DateTime.Today,
                    TransactionOperationDate = DateTime.Today.AddDays(-3),
                    TransactionDescription = "EURONET 123XXX KARTA 1234xxxx5222",
                    TransactionRefNumber = "ref001",
                    TransactionType = "WYPŁATA W BANKOMACIE"
                };
                TransactionProcessed?.Invoke(this, new TransactionProcessedEA(account, a));
                // Raised after the only TransactionProcessed, and before EndGetAccountHistory.
                TransactionListCompleted?.Invoke(this, new TransactionListCompletedEA(account));
            }
            finally
            {
                // Runs even when an earlier step throws, so it stays paired with
                // BeginGetAccountHistory; in that case TransactionListCompleted is skipped.
                EndGetAccountHistory?.Invoke(this, new EndGetAccountHistoryEA(account));
            }
        }

        public void GetAccountHistoryAsync(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction = null)
        {
            // Runs synchronously; latestTransaction is not passed on, and the called method
            // ignores it anyway.
            GetAccountHistory(account, dateSince, dateTo);
        }

        /// <summary>
        /// There is no session to end, so this does nothing and leaves ConnectionStatus unchanged.
        /// </summary>
        public void Logout()
        {
        }
    }
}
