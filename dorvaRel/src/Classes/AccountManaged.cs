/*
 * Adds bank-session handling to Account: a session manager and a background transaction
 * downloader, created by InitTransactionDownloader. GetLatestTransactionList uses the downloader
 * to fetch transactions from the latest stored operation date onward. Interactive mode instead
 * opens an import form with its own session manager, while background mode does nothing if the
 * downloader was never initialised.
 */
using System;
using dorvaRel.Configuration;
using dorvaRel.ORM;
using dorvaRel.SessionManager;
using dorvaRel.SessionManager.Interfaces;
using INotify;
using System.Windows.Forms;

namespace dorvaRel.Classes
{
    public class AccountManaged : Account, IAccountManaged
    {
        public AccountManaged()
            : base()
        {
        }

        public SessionManager.Interfaces.ISessionManager SessionManager { get; set; }

        TransactionDownloaderSelfManaged _transactionDownloaderSelfManaged = null;
        public void InitTransactionDownloader()
        {
            // SessionManager must be set and implement ISessionManagerAccounts before this call,
            // or the cast throws.
            _transactionDownloaderSelfManaged = new TransactionDownloaderSelfManaged(this, (ISessionManagerAccounts)this.SessionManager);
        }

        public void GetLatestTransactionList(bool selfManagedMode)
        {
            if (null != this)
            {
                DateTime dateFrom = DateTime.MinValue, dateTo = DateTime.MaxValue;
                DateTime? lastOperationDate = dorvaRelRepository.Instance.TransactionRep.GetLatestTransactionOperationDate(this.AccountId);
                // Without stored transactions the window starts at DateTime.MinValue and covers
                // the whole history.
                if (lastOperationDate.HasValue) dateFrom = lastOperationDate.Value;

                if (!selfManagedMode)
                {
                    XtraFormTransactionImportInternet tf = new XtraFormTransactionImportInternet();
                    // AccountProviderId must have a value here, or reading Value throws.
                    ISessionManagerAccounts smA = (ISessionManagerAccounts)SessionManagerFactory.GetSessionManagerForAccountProvider(this.AccountProviderId.Value);

                    tf.Init(this, smA);
                    tf.Show();

                    var latestTransaction = dorvaRelRepository.Instance.TransactionRep.GetLatestTransactionInPeriod(this.AccountId, dateFrom, dateTo);
                    tf.TransactionDownloader.DownloadTransactions(dateFrom, dateTo, latestTransaction);
                }
                else
                {
                    // Background runs step back the configured number of extra days: with latest
                    // date D and 3 days set, downloading starts at D minus 3. MinValue is not
                    // shifted, since subtracting from it would throw.
                    if (dateFrom != DateTime.MinValue)
                        dateFrom = dateFrom.AddDays(-1 * ConfigurationManager.Instance.MonitorSettings.GetLatestTransactionsAdditionalDays);

                    var latestTransaction = dorvaRelRepository.Instance.TransactionRep.GetLatestTransactionInPeriod(this.AccountId, dateFrom, dateTo);

                    if (null != _transactionDownloaderSelfManaged)
                        _transactionDownloaderSelfManaged.DownloadTransactions(dateFrom, dateTo, latestTransaction);
                }
            }
        }
    }
}
