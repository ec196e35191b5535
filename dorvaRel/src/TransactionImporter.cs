/*
 * Turns bank transactions into import candidates, decides which of them to write to the account,
 * and writes the chosen ones on a separate thread. A caller wraps each transaction with
 * AddTransactionForImport, then calls PrepareTransactionsForImport, which orders the list, numbers
 * the transactions within each booking date and sets Selected through uniqueness checks against
 * the repository. StartImport then runs PerformImportTransactions on a foreground thread, which
 * gives the selected rows sort order values after those already stored, saves each one and raises
 * events for progress, for each imported transaction and for completion. Flags read from the
 * account settings in the constructor, and whether a file importer was given, decide which checks
 * apply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using dorvaRel.Configuration;
using dorvaRel.Configuration.Settings;
using dorvaRel.Imports;
using dorvaRel.Imports.Banks;
using dorvaRel.Imports.CSV;
using dorvaRel.ORM;
using dorvaRel.ORM.Models.HistoriaOperacji;
using dorvaRel.ORM.Models.Imports;
using IAccount;
using ITransaction;
using dorvaRel.SessionManager.Interfaces;

namespace dorvaRel
{
    using dorvaRel.Classes;
    public class TransactionImporter
    {
        /// <summary>
        /// Supplies the account id and provider id for every repository check and for the hash.
        /// </summary>
        private IAccount.IAccount _account;
        /// <summary>
        /// Set by the worker after each save; its balance is written to the account when the import
        /// ends.
        /// </summary>
        private ITransaction.ITransaction _lastImportedTransaction;
        /// <summary>
        /// Null means an online import: QualifyTransactionsForImport then takes the online path,
        /// and no importer-specific sort or hash rule applies.
        /// </summary>
        private IFileImporter                               _fileImporter;
        /// <summary>
        /// Read by SortTransactionsInAscOrder; SetImportTransactionsInReverseOrderOverride can
        /// replace the constructor value.
        /// </summary>
        private bool _importTransactionsInReverseOrder;
        private bool _importAll;
        private bool _qualifyTransactionsByRefNumber;
        /// <summary>
        /// Off unless the four-argument constructor is called with true.
        /// </summary>
        private bool _updateAccountBalance;
        /// <summary>
        /// Set by CancelImport on the caller's thread or by the license check on the worker; the
        /// worker reads it before each row.
        /// </summary>
        private bool _importCanceled;

        /// <summary>
        /// Starting value for both the per-date booking date order and the per-date sort order
        /// counters.
        /// </summary>
        public const int FIRST_SORT_OR_BOOKINGDATE_ORDER_VALUE = 1;

        /// <summary>
        /// Searched for without regard to case in the account's custom settings string.
        /// </summary>
        public const string QUALIFY_TRANSACTIONS_BY_REF_NUMBER = @"QualifyTransactionsByRefNumber";
        public const string IMPORT_ALL_TRANSACTIONS = @"ImportAll";


        /// <summary>
        /// Passes a null file importer, so an account built this way is always qualified through
        /// the online checks.
        /// </summary>
        public TransactionImporter(IAccount.IAccount account, bool importTransactionsInReverseOrder) : this(account, null, importTransactionsInReverseOrder)
        {
        }

        public TransactionImporter(IAccount.IAccount account, IFileImporter fileImporter, bool importTransactionsInReverseOrder, bool updateAccountBalance = false)
        {
            _account = account;
            _fileImporter = fileImporter;
            _importTransactionsInReverseOrder = importTransactionsInReverseOrder;
            _updateAccountBalance = updateAccountBalance;
            bool importAll = false;
            bool qualifyTransactionsByRefNumber = false;

            // Only the concrete Account type carries settings and a full name, so for any other
            // IAccount both flags stay false.
            if (_account is Account)
            {
                Account account2 = (Account)_account;
                if (account2.AccountSettings != null)
                {
                    // A null settings string counts as empty, so neither token matches; the match
                    // is a plain substring test, so "xImportAllx" also turns the flag on.
                    if ((account2.AccountSettings.AccountSettingsCustom ?? "").ToUpper().Contains(IMPORT_ALL_TRANSACTIONS.ToUpper()))
                    {
                        importAll = true;
                    }
                    if ((account2.AccountSettings.AccountSettingsCustom ?? "").ToUpper().Contains(QUALIFY_TRANSACTIONS_BY_REF_NUMBER.ToUpper()))
                    {
                        qualifyTransactionsByRefNumber = true;
                    }
                }
                // An account whose full name contains IMPORTALL in any casing also imports
                // everything, whatever its settings say.
                if (account2.AccountFullName.ToUpper().Contains("IMPORTALL"))
                {
                    importAll = true;
                }
            }

            _importAll = importAll;
            _qualifyTransactionsByRefNumber = qualifyTransactionsByRefNumber;
        }

        public delegate void TransactionImportedEH(object sender, TransactionImportedEA e);

        public class TransactionImportedEA : EventArgs
        {
            public TransactionImportedEA(ITransaction.ITransaction t)
            {
                Transaction = t;
            }

            public ITransaction.ITransaction Transaction { get; private set; }
        }

        /// <summary>
        /// Raised on the import thread once per saved transaction, so handlers that touch UI must
        /// marshal back themselves.
        /// </summary>
        public event TransactionImportedEH TransactionImported;

        protected void OnTransactionImported(TransactionImportedEA e)
        {
            if (TransactionImported != null)
                TransactionImported(this, e);
        }

        public delegate void ImportCompletedEH(object sender, ImportCompletedEA e);

        public class ImportCompletedEA : EventArgs
        {
            /// <summary>
            /// Canceled is true both after CancelImport and when the license check stops the
            /// import.
            /// </summary>
            public ImportCompletedEA(int totalImported, Exception ex, bool canceled)
            {
                TotalImported = totalImported;
                Exception = ex;
                Canceled = canceled;
            }

            public int TotalImported { get; private set; }
            public bool Canceled { get; private set; }

            public Exception Exception { get; private set; }
        }

        /// <summary>
        /// Raised once per run of PerformImportTransactions, from its finally block.
        /// </summary>
        public event ImportCompletedEH ImportCompleted;

        protected void OnImportCompleted(ImportCompletedEA e)
        {
            if (ImportCompleted != null)
                ImportCompleted(this, e);
        }

        public delegate void ReportProgresEH(object sender, ReportProgresEA e);

        public class ReportProgresEA : EventArgs
        {
            public ReportProgresEA(string state)
            {
                State = state;
            }

            public string State { get; private set; }
        }


        /// <summary>
        /// Raised on the import thread before each row and once more when the import is canceled.
        /// </summary>
        public event ReportProgresEH ReportProgress;

        protected void OnReportProgress(ReportProgresEA e)
        {
            if (ReportProgress != null)
                ReportProgress(this, e);
        }

        public void AddTransactionForImport(List<TransactionImportable> list, TransactionBase t)
        {
            // The hash is built from the account id and the incoming transaction; the online
            // fallback check compares it with stored hashes.
            string transactionHash = TransactionBase.GetTransactionHash(_account.AccountId, t);

            bool isAvaliable = false;

            // The constant is passed twice, so every new row starts with order values of 1 until
            // PrepareTransactionsForImport and the import renumber them.
            list.Add(new TransactionImportable(isAvaliable, _account.AccountId, t.TransactionRefNumber, t.TransactionAmount, t.TransactionBalance, t.TransactionBookingDate, FIRST_SORT_OR_BOOKINGDATE_ORDER_VALUE, 
                t.TransactionOperationDate, t.TransactionDescription, t.TransactionPartnerName, t.TransactionPartnerAccountNo, t.TransactionPaymentDetails, t.TransactionGroupName, t.TransactionStatusName, transactionHash, t.TransactionType, 
                t.TransactionNote, FIRST_SORT_OR_BOOKINGDATE_ORDER_VALUE));
        }

        public void PrepareTransactionsForImport(List<TransactionImportable> list)
        {
            // Sorting must come first, because booking date order numbers follow list position,
            // and qualifying must come last, because the fallback checks compare
            // TransactionBookingDateOrder.
            SortTransactionsInAscOrder(list);
            SetBookingDateOrderForTransactions(list, _importAll);
            QualifyTransactionsForImport(list, _importAll);
        }

        /// <summary>
        /// For an online import the session manager tells in which order it delivered the history.
        /// </summary>
        public void SetImportTransactionsInReverseOrderOverride(ISessionManagerAccounts smAccounts)
        {
            // Replaces the constructor value, so it must be called before
            // PrepareTransactionsForImport for the sort to honour it.
            _importTransactionsInReverseOrder = smAccounts.AccountHistoryImportedInReverseOrder;
        }

        private void SortTransactionsInAscOrder(List<TransactionImportable> list)
        {
            // Only this one importer type is sorted by reference number, with culture-aware string
            // comparison, so "10" sorts before "9"; every other importer keeps the file order.
            if (_fileImporter != null && _fileImporter is ImportCSVCitiDirectPRGST)
            {
                list.Sort(delegate (TransactionImportable x, TransactionImportable y)
                {
                    return x.TransactionRefNumber.CompareTo(y.TransactionRefNumber);
                });
            }

            // Reversal runs after any sort, so for the sorted importer the reference numbers end
            // up in descending order.
            if (_importTransactionsInReverseOrder)
            {
                list.Reverse();
            }
        }

        /// <summary>
        /// Numbers the rows that share a booking date 1, 2, 3 in list order, or continues from the
        /// next value stored for that date when continueOrderDBBased is true.
        /// </summary>
        private void SetBookingDateOrderForTransactions(List<TransactionImportable> list, bool continueOrderDBBased)
        {
            if (list.Count > 0)
            {
                var lastIndexForDate = new Dictionary<DateTime, int>();

                int index = FIRST_SORT_OR_BOOKINGDATE_ORDER_VALUE;

                for (int i = 0; i < list.Count; i++)
                {
                    var current = list[i];
                    DateTime date = current.TransactionBookingDate;

                    // Example without DB numbering: dates A, A, B give orders 1, 2, 1. With DB
                    // numbering, where the repository says the next value for A is 4, the two A
                    // rows get 4 and 5.
                    if (lastIndexForDate.ContainsKey(date))
                    {
                        index = lastIndexForDate[date];
                        index++;
                        lastIndexForDate[date] = index;
                    }
                    else
                    {
                        if (continueOrderDBBased)
                        {
                            // Queried only for the first row of each date; later rows of that date
                            // count up from the cached value.
                            index = dorvaRelRepository.Instance.TransactionRep.GetNextBookingDateOrderValueOnBookingDate(_account.AccountId, date);
                        }
                        else
                        {
                            index = FIRST_SORT_OR_BOOKINGDATE_ORDER_VALUE;
                        }
                        lastIndexForDate.Add(date, index);
                    }

                    current.TransactionBookingDateOrder = index;
                }
            }
        }

        /// <summary>
        /// Qualifies again with the account's own import-all setting, as PrepareTransactionsForImport does.
        /// </summary>
        public void QualifyTransactionsForImport(List<TransactionImportable> list)
        {
            QualifyTransactionsForImport(list, _importAll);
        }

        /// <summary>
        /// qualifyAll skips every repository lookup and selects all rows, including duplicates of
        /// stored transactions.
        /// </summary>
        public void QualifyTransactionsForImport(List<TransactionImportable> list, bool qualifyAll)
        {
            if(qualifyAll)
            {
                list.ForEach(o => o.Selected = true);
            }
            else if (_fileImporter == null)
            {
                QualifyTransactionsForImportOnline(list, _qualifyTransactionsByRefNumber);
            }
            else
            {
                QualifyTransactionsForImportOffline(list, _qualifyTransactionsByRefNumber);
            }
        }

        private void QualifyTransactionsForImportOnline(List<TransactionImportable> list, bool qualifyTransactionsByRefNumber)
        {
            // For the listed provider ids the online check goes by reference number instead of
            // booking date order.
            bool importDemoUsingHash = false;
            if (_account.AccountProviderId != null)
            {
                switch (_account.AccountProviderId.Value)
                {
                    case 30:
                    case 42:
                    case 48:
                    case 49:
                    case 51:
                    case 56:
                    case 67:
                    case 72:
                    case 80:
                    case 81:
                    case 82:
                    case 83:
                    case 84:
                    case 93:
                    case 94:
                    case 95:
                    case 98:
                    case 99:
                    case 102:
                    case 104:
                        importDemoUsingHash = true;
                        break;
                }
            }

            foreach (var transactionImportable in list)
            {
                bool existInDataBase;
                // The branches are tried in order and the first match decides which lookup runs; a
                // true result from IsTransactionUnique selects the row.
                if (qualifyTransactionsByRefNumber && !String.IsNullOrEmpty(transactionImportable.TransactionRefNumber))
                {
                    existInDataBase = dorvaRelRepository.Instance.TransactionRep.IsTransactionUnique(_account.AccountId, transactionImportable.TransactionBookingDate, transactionImportable.TransactionRefNumber, transactionImportable.TransactionAmount);
                }
                else if (_account.AccountProviderId == 24 && qualifyTransactionsByRefNumber && !String.IsNullOrEmpty(transactionImportable.TransactionRefNumber))
                {
                    existInDataBase = dorvaRelRepository.Instance.TransactionRep.IsTransactionUnique(_account.AccountId, transactionImportable.TransactionBookingDate, transactionImportable.TransactionRefNumber, transactionImportable.TransactionAmount);
                }
                else if (_account.AccountProviderId == 48 && importDemoUsingHash)
                {
                    existInDataBase = dorvaRelRepository.Instance.TransactionRep.IsTransactionUnique(_account.AccountId, transactionImportable.TransactionBookingDate, transactionImportable.TransactionRefNumber, transactionImportable.TransactionAmount);
                }
                else if (_account.AccountProviderId == 64 && importDemoUsingHash && !String.IsNullOrEmpty(transactionImportable.TransactionRefNumber) && transactionImportable.TransactionType.ToUpper().Contains("PRZELEW"))
                {
                    existInDataBase = dorvaRelRepository.Instance.TransactionRep.IsTransactionUnique(_account.AccountId, transactionImportable.TransactionBookingDate, transactionImportable.TransactionRefNumber, transactionImportable.TransactionAmount);
                }
                else if (_account.AccountProviderId != 64 && importDemoUsingHash && !String.IsNullOrEmpty(transactionImportable.TransactionRefNumber))
                {
                    existInDataBase = dorvaRelRepository.Instance.TransactionRep.IsTransactionUnique(_account.AccountId, transactionImportable.TransactionBookingDate, transactionImportable.TransactionRefNumber, transactionImportable.TransactionAmount);
                }
                else
                {
                    // The fallback relies on TransactionBookingDateOrder, so it gives the intended
                    // result only after SetBookingDateOrderForTransactions has numbered the list.
                    existInDataBase = dorvaRelRepository.Instance.TransactionRep.IsTransactionUnique(_account.AccountId, transactionImportable.TransactionBookingDate, transactionImportable.TransactionBookingDateOrder, transactionImportable.TransactionAmount);
                    // A row that passes the order check is checked again by hash unless its
                    // balance is exactly zero, in which case the first result stands.
                    if (existInDataBase && transactionImportable.TransactionBalance != 0.00M)
                    {
                        existInDataBase = dorvaRelRepository.Instance.TransactionRep.IsTransactionUnique(_account.AccountId, transactionImportable.TransactionBookingDate, transactionImportable.TransactionHash);
                    }
                }

                if (existInDataBase)
                {
                    transactionImportable.Selected = true;
                }
                else
                {
                    transactionImportable.Selected = false;
                }
            }
        }

        /// <summary>
        /// Same selection rule as the online path but with fewer branches: by reference number when
        /// enabled and present, by reference number for the hash importer types, otherwise by
        /// booking date order.
        /// </summary>
        private void QualifyTransactionsForImportOffline(List<TransactionImportable> list, bool qualifyTransactionsByRefNumber)
        {
            // The initial value is always overwritten inside the loop.
            bool existInDataBase = true;
            bool useHASH = false;

            // For these four importer types every row is checked by reference number and amount,
            // whatever the account setting is, even when the reference number is empty.
            if (_fileImporter is ImportCSVCitiDirectPRGST || _fileImporter is ImportCSVDotPayPrywatny || _fileImporter is ImportCSVDotPayFirmowy || _fileImporter is ImportCSVPayPal)
            {
                useHASH = true;
            }

            foreach (var transactionImportable in list)
            {
                if(qualifyTransactionsByRefNumber && !String.IsNullOrEmpty(transactionImportable.TransactionRefNumber))
                {
                    existInDataBase = dorvaRelRepository.Instance.TransactionRep.IsTransactionUnique(_account.AccountId, transactionImportable.TransactionBookingDate, transactionImportable.TransactionRefNumber, transactionImportable.TransactionAmount);

                }else if(useHASH)
                {
                    existInDataBase = dorvaRelRepository.Instance.TransactionRep.IsTransactionUnique(_account.AccountId, transactionImportable.TransactionBookingDate, transactionImportable.TransactionRefNumber, transactionImportable.TransactionAmount);

                }
                else
                {
                    existInDataBase = dorvaRelRepository.Instance.TransactionRep.IsTransactionUnique(_account.AccountId, transactionImportable.TransactionBookingDate, transactionImportable.TransactionBookingDateOrder, transactionImportable.TransactionAmount);

                }

                if (existInDataBase)
                {
                    transactionImportable.Selected = true;
                }
                else
                {
                    transactionImportable.Selected = false;
                }
            }
        }

        public void StartImport(List<TransactionImportable> list)
        {
            // IsBackground is false, so the process stays alive until the import thread finishes;
            // the list is handed over as the thread's object argument.
            new Thread(PerformImportTransactions) { IsBackground = false }.Start(list);
        }

        public void CancelImport()
        {
            // Only sets a flag; the worker stops before the next row, so the row being saved still
            // completes.
            _importCanceled = true;
        }

        private void PerformImportTransactions(object o)
        {
            Exception exception = null;
            int imported = 0;
            try
            {
                List<dorvaRel.ORM.Models.Imports.TransactionImportable> list = (List<TransactionImportable>)o;
                // Sort order is assigned to the whole list before any row is written, so a cancel
                // partway through leaves later selected rows renumbered but unsaved.
                SetSortOrderForTransactions(list);
                for (int i = 0, totalCount = list.Count; i < totalCount; i++)
                {
                    if (_importCanceled)
                    {
                        OnReportProgress(new ReportProgresEA(@"Operacja anulowana."));
                        exception = null;

                        return;
                    }
                    // i is zero-based, so a list of 5 reports 0/5 through 4/5 and never 5/5.
                    OnReportProgress(new ReportProgresEA(String.Format(@"Importownie operacji {0}/{1}", i, totalCount)));
                    dorvaRel.ORM.Models.Imports.TransactionImportable t = list[i];
                    if (t.Selected)
                    {
                        // License settings are read again for each selected row, so a change made
                        // during the import applies from the next row on.
                        LicenseSettings licenseSettings = ConfigurationManager.Instance.LicenseSettings;
                        if (!licenseSettings.IsRegisteredVersion)
                        {
                            // A selected row booked after APP_VALID_THRU stops an unregistered
                            // import at that row; earlier rows stay saved and the completion event
                            // reports Canceled.
                            if (licenseSettings.IsDemoKeyExpired || licenseSettings.IsTrialVersionExpired || t.TransactionBookingDate > dorvaRelApp.APP_VALID_THRU)
                            {
                                _importCanceled = true;
                                if (_importCanceled)
                                {
                                    OnReportProgress(new ReportProgresEA(@"Operacja anulowana - ważność Twojej wersji aplikacji wygasła."));
                                    exception = null;
                                    return;
                                }
                            }
                            if (!licenseSettings.IsRegisteredVersion)
                            {
                                // Descriptions shorter than 10 characters are kept; longer ones
                                // are cut, for example a 19-character text keeps its first 10
                                // characters followed by the demo marker.
                                t.TransactionDescription = t.TransactionDescription.Length < 10 ? t.TransactionDescription : t.TransactionDescription.Substring(0, 10) + @"...TO JEST WERSJA DEMO...";
                                t.TransactionPartnerName = @"DEMO";
                                t.TransactionPartnerAccountNo = @"DEMO";
                                t.TransactionPaymentDetails = @"DEMO";
                            }
                        }
                        // The row goes to the repository as modified above, so an unregistered
                        // version stores the masked partner fields.
                        ITransaction.ITransaction transaction = dorvaRelRepository.Instance.TransactionRep.ImportTransaction(t);
                        OnTransactionImported(new TransactionImportedEA(transaction));
                        _lastImportedTransaction = transaction;
                        imported++;
                    }
                }
                // Uses the last selected row in list order, which after reversal may not be the
                // newest by date; it is skipped when nothing was imported.
                if (_updateAccountBalance && _lastImportedTransaction != null)
                {
                    dorvaRelRepository.Instance.AccountRep.UpdateAccountBalance(_lastImportedTransaction.TransactionAccountId, _lastImportedTransaction.TransactionBalance);
                }

            }
            catch (Exception ex)
            {
                // An exception stops the loop; rows saved before it stay saved and their count is
                // still reported.
                exception = ex;
            }
            finally
            {
                // Runs on every exit, including the early returns for cancel and license expiry,
                // so ImportCompleted is raised exactly once per run.
                OnImportCompleted(new ImportCompletedEA(imported, exception, _importCanceled));
            }
        }

        /// <summary>
        /// Gives each selected row the next sort order value for its booking date, after the
        /// highest value already stored; unselected rows keep their current value.
        /// </summary>
        private void SetSortOrderForTransactions(List<TransactionImportable> list)
        {
            if (list.Count > 0)
            {
                var nextSortOrderValueByBookingDate = new Dictionary<DateTime, int>();

                // Only selected rows set the date range, so the repository is queried just for the
                // dates that will be written.
                List<TransactionImportable> listForDateRange = list.Where(w => w.Selected == true).ToList();

                if (listForDateRange.Count > 0)
                {
                    DateTime dateMin = listForDateRange.Select(s => s.TransactionBookingDate).Min();

                    DateTime dateMax = listForDateRange.Select(s => s.TransactionBookingDate).Max();

                    List<MaxSortOrderValuesByBookingDates> maxSortOrderValues = dorvaRelRepository.Instance.TransactionRep.GetMaxSortOrderValuesByBookingDates(_account.AccountId, dateMin, dateMax);

                    foreach (var max in maxSortOrderValues)
                    {
                        // Dictionary.Add throws if the repository returns the same booking date
                        // twice.
                        nextSortOrderValueByBookingDate.Add(max.TransactionBookingDate, max.MaxSortOrderValue);
                    }
                }

                int index = FIRST_SORT_OR_BOOKINGDATE_ORDER_VALUE;

                for (int i = 0; i < list.Count; i++)
                {
                    TransactionImportable current = list[i];
                    DateTime date = current.TransactionBookingDate;
                    // Example: if the stored maximum for date D is 5, two selected rows on D get 6
                    // and 7; a selected row on a date with nothing stored gets 1, and the next one
                    // on that date gets 2.
                    if (listForDateRange.Contains(current))
                    {
                        if (nextSortOrderValueByBookingDate.ContainsKey(date))
                        {
                            index = nextSortOrderValueByBookingDate[date];
                            index++;
                            nextSortOrderValueByBookingDate[date] = index;
                        }
                        else
                        {
                            index = FIRST_SORT_OR_BOOKINGDATE_ORDER_VALUE;
                            nextSortOrderValueByBookingDate.Add(date, index);
                        }
                        current.TransactionSortOrder = index;
                    }
                }
            }
        }
    }
}
