/*
 * Shows bank transactions in a grid so the user can review them before a TransactionImporter
 * imports them. Init must run first: it stores the account and optional file importer, builds the
 * importer and subscribes to its progress, per-transaction and completion events. For file
 * imports, LoadTransactionsFromFile starts a BackgroundWorker that pulls transactions one by one
 * and adds each to the shared list on the UI thread; the completion handler checks the dates and
 * calls OnReadyToImport, which picks the rows to import, adds warnings and enables the controls.
 * DoImport hands a copy of the list to the importer, and its events are re-posted to the UI thread
 * with BeginInvoke.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using dorvaRel.Base.Helpers;
using dorvaRel.Classes;
using dorvaRel.Imports;
using dorvaRel.ORM.Models.Imports;
using dorvaRel.ORM.Repositories;
using System;
using System.Collections.Generic;
using System.Data;

using System.Threading;
using System.Linq;

namespace dorvaRel
{

    public partial class XtraUserControlTransactionImport : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Its AccountId is used to look up the managed account in AccountsManager, and its
        /// AccountNumber is checked against MT940 statements.
        /// </summary>
        private IAccount.IAccount _account;
        /// <summary>
        /// Load hides the balance-update option when this is null, and the warning double-click
        /// acts only when it is null. The background worker calls it without a null check, so
        /// LoadTransactionsFromFile needs a non-null importer.
        /// </summary>
        private IFileImporter _fileImporter;
        /// <summary>
        /// Bound to the grid in Load and filled on the UI thread through AddTransaction. DoImport
        /// passes a clone of it to the importer, not the list itself.
        /// </summary>
        private List<TransactionImportable> _transactionImportableList = new List<TransactionImportable>();
        private TransactionImporter _transactionImporter;
        /// <summary>
        /// Copied from the checkbox when DoImport starts, so changing the checkbox during a running
        /// import does not change whether notifications are sent.
        /// </summary>
        private bool _sendPluginsNotifies;

        public XtraUserControlTransactionImport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads _fileImporter, so Init must run before the control loads; otherwise the field is
        /// still null and the balance-update row stays hidden.
        /// </summary>
        private void XtraUserControlTransactionImportExport_Load(object sender, EventArgs e)
        {
            bindingSourceTransactionImportable.DataSource = _transactionImportableList;

            if (_fileImporter == null)
                layoutControlItemUpdateAccountBalance.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
        }

        public bool UpdateAccountBalance { get {  return checkEditUpdateAccountBalance.Checked;  } }
        public TransactionImporter TransactionImporter { get { return _transactionImporter; } }

        /// <summary>
        /// Metoda incjalizuje obiekt kontrolki
        /// fileImporter == null oznacza, że import online (bank connector)
        /// </summary>
        public void Init(IAccount.IAccount account, IFileImporter fileImporter, bool importTransactionsInReverseOrder, bool updateAccountBalance = false)
        {
            _account = account;
            _fileImporter = fileImporter;
            // The handlers below re-post each event to the UI thread with BeginInvoke, so the
            // importer may raise them from any thread.
            _transactionImporter = new TransactionImporter(account, fileImporter, importTransactionsInReverseOrder, updateAccountBalance);
            _transactionImporter.ReportProgress += new TransactionImporter.ReportProgresEH(transactionImporter_ReportProgress);
            _transactionImporter.ImportCompleted += new TransactionImporter.ImportCompletedEH(transactionImporter_ImportCompleted);
            _transactionImporter.TransactionImported += new TransactionImporter.TransactionImportedEH(transactionImporter_TransactionImported);
        }

        private void transactionImporter_TransactionImported(object sender, TransactionImporter.TransactionImportedEA e)
        {
            // Before the window handle exists the event is dropped, not queued.
            if (IsHandleCreated) // dzięki temu BeginInvote nie rzuci wyjątku
                BeginInvoke(new TransactionImporter.TransactionImportedEH(transactionImporter_PerformTransactionImported), sender, e);
        }

        private void transactionImporter_PerformTransactionImported(object sender, TransactionImporter.TransactionImportedEA e)
        {
            // Each imported transaction is queued on the managed account with NotifyTransaction;
            // the queue is sent once, by SendNotifies, when the import completes.
            if (_sendPluginsNotifies)
            {
                Account accountManaged = dorvaRelApp.AccountsManager.GetAccountById(_account.AccountId);
                if (accountManaged != null)
                    accountManaged.NotifyTransaction(e.Transaction, false);
            }
        }

        private void transactionImporter_ImportCompleted(object sender, TransactionImporter.ImportCompletedEA e)
        {
            if (IsHandleCreated) // dzięki temu BeginInvote nie rzuci wyjątku
                BeginInvoke(new TransactionImporter.ImportCompletedEH(transactionImporter_PerformImportCompleted), sender, e);
        }

        private void transactionImporter_PerformImportCompleted(object sender, TransactionImporter.ImportCompletedEA e)
        {
            try
            {
                // Rethrows the deepest exception up to two levels in, so the catch below shows the
                // root cause. Example: an exception wrapping A, which wraps B, throws B; a third
                // nesting level is not unwrapped.
                if (e.Exception != null)
                {
                    if (e.Exception.InnerException != null)
                        if (e.Exception.InnerException.InnerException != null)
                            throw e.Exception.InnerException.InnerException;
                        else
                            throw e.Exception.InnerException;
                    else
                        throw e.Exception;
                }

                // A canceled run keeps the previous status text. OnImportCompleted is still raised
                // for canceled runs, but not when an exception was rethrown above.
                if (!e.Canceled)
                    SetStatus("Operacja importu została zakończona.");

                OnImportCompleted(sender, e);

                //  notify plugins
                if (_sendPluginsNotifies)
                {
                    Account accountManaged = dorvaRelApp.AccountsManager.GetAccountById(_account.AccountId);
                    if (accountManaged != null)
                    {
                        accountManaged.SendNotifies();
                        ErrorSink.Instance.ShowAlert(String.Format("Notyfikacje zostały przekazane do wszystkich aktywnych pluginów.\r\nIlość przekazanych operacji: {0}.", e.TotalImported), "");
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorSink.Instance.CatchAndDisplayError(ex, "");
            }
        }

        private void transactionImporter_ReportProgress(object sender, TransactionImporter.ReportProgresEA e)
        {
            if (IsHandleCreated) // dzięki temu BeginInvote nie rzuci wyjątku
                BeginInvoke(new TransactionImporter.ReportProgresEH(transactionImporter_PerformReportProgress), sender, e);
        }

        private void transactionImporter_PerformReportProgress(object sender, TransactionImporter.ReportProgresEA e)
        {
            SetStatus(e.State);
        }

        /// <summary>
        /// Refresh repaints the label at once, because the status often changes in the middle of
        /// UI-thread work such as the steps in OnReadyToImport.
        /// </summary>
        public void SetStatus(String status)
        {
            this.labelControlStatus.Text = status;
            this.labelControlStatus.Refresh();
        }

        public event EventHandler ImportCompleted;
        protected void OnImportCompleted(Object sender, EventArgs e)
        {
            if (ImportCompleted != null) ImportCompleted(sender, e);
        }
        /// <summary>
        /// The account's transaction count, taken when the rows to import were chosen; DoImport
        /// compares it with a fresh count to notice changes made in the meantime.
        /// </summary>
        public int TotalExistingTransactionsBeforeImport { get; private set; }

        public event EventHandler ReadyToImport;
        /// <summary>
        /// Order matters: the rows are prepared first, because both checks below read the prepared
        /// list. Each check adds its text to the warning label instead of replacing it.
        /// </summary>
        public void OnReadyToImport(Object sender, EventArgs e)
        {
            SetStatus("Wyznaczanie operacji do importu...");
            SelectTransactionsToBeImported();
            IncorrectImportOrderDetection();
            IncorrectAccountNumberDetection();
            SetStatus("Operacje gotowe do importu.");
            SetGUIEnabled(true);
            if (ReadyToImport != null) ReadyToImport(sender, e);
        }
        
        /// <summary>
        /// Compares only the first and last rows, and needs at least two. Example: a first row
        /// booked on the 10th and a last row booked on the 1st of the same month shows the warning,
        /// whatever the rows in between are.
        /// </summary>
        private void IncorrectImportOrderDetection()
        {
            if (_transactionImportableList.Count >= 2)
            {
                TransactionImportable first = _transactionImportableList[0];
                TransactionImportable last = _transactionImportableList[_transactionImportableList.Count - 1];

                if (first.TransactionBookingDate > last.TransactionBookingDate)
                {
                    simpleLabelItemWarning.Text = (simpleLabelItemWarning.Text + " Ostrzeżenie: wykryto nieprawidłową kolejność importu operacji!").Trim();
                    simpleLabelItemWarning.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                }
            }
        }

        /// <summary>
        /// Only MT940 importers are checked; online imports and other file formats skip this.
        /// </summary>
        private void IncorrectAccountNumberDetection()
        {
            if (_fileImporter is ImportMT940Base)
            {
                if (!((ImportMT940Base)_fileImporter).AllStatementsBelongToAccountNumber(_account.AccountNumber))
                {
                    simpleLabelItemWarning.Text = (simpleLabelItemWarning.Text + " Ostrzeżenie: wykryto niezgodny z plikiem MT940 numer rachunku bankowego wybrany do importu!").Trim();
                    simpleLabelItemWarning.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                }
            }
        }

        /// <summary>
        /// The count is taken before the importer prepares the list, so DoImport can tell whether
        /// the account changed after the rows were chosen.
        /// </summary>
        private void SelectTransactionsToBeImported()
        {
            TotalExistingTransactionsBeforeImport = dorvaRelApp.AccountsManager.GetAccountById(_account.AccountId).GetTransactionsCount();

            _transactionImporter.PrepareTransactionsForImport(_transactionImportableList);

            gridControlTransactionImport.RefreshDataSource();
        }

        /// <summary>
        /// Runs on the UI thread from the worker's ProgressChanged handler; it is public so other
        /// callers can add transactions one at a time.
        /// </summary>
        public void AddTransaction(ITransaction.TransactionBase t)
        {
            _transactionImporter.AddTransactionForImport(_transactionImportableList, t);
            
            gridControlTransactionImport.RefreshDataSource();
        }

        /// <summary>
        /// BackgroundWorker.RunWorkerAsync throws InvalidOperationException if the worker is still
        /// busy, so a second load cannot start before the first finishes.
        /// </summary>
        public void LoadTransactionsFromFile()
        {
            SetStatus("Przetwarzanie operacji...");
            backgroundWorkerGet.RunWorkerAsync();
        }

        /// <summary>
        /// Returns false only when the user chose to choose the rows again. It returns true in
        /// every other case, including an empty list, where no import is started.
        /// </summary>
        public Boolean DoImport()
        {
            if (_transactionImportableList.Count > 0)
            {
                List<TransactionImportable> _transactionImportableListCloned;
                lock(_transactionImportableList)
                    _transactionImportableListCloned = _transactionImportableList.Clone();

                // pobierz liczbę operacji istniejących już na koncie ////
                Int32 totalExistingTransactionsBeforeImport = dorvaRelApp.AccountsManager.GetAccountById(_account.AccountId).GetTransactionsCount();

                    // pytaj o ponowne wyznaczenie operacji do importu jeżeli liczba transakcji zmienila się po wyznaczniu operacji do importu
                if ( totalExistingTransactionsBeforeImport != TotalExistingTransactionsBeforeImport
                    && DevExpress.XtraEditors.XtraMessageBox.Show(this,
                    "Podczas przygotowywania operacji do importu lista transakcji na rachunku uległa zmianie.\r\n" + 
                    "Czy chcesz ponownie wyznaczyć transakcje do importu? (zalecane)",
                    "emSzmal 3", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
                {
                    // Stores the new count as the baseline, so the next DoImport call asks again
                    // only if the count changes once more.
                    _transactionImporter.QualifyTransactionsForImport(_transactionImportableListCloned);
                    TotalExistingTransactionsBeforeImport = totalExistingTransactionsBeforeImport;
                    return false;
                }
               
                // The controls stay disabled while the import runs; this method never turns them
                // back on.
                SetGUIEnabled(false);
                SetStatus("Importowanie operacji...");

                _sendPluginsNotifies = checkEditNotifyPlugins.Checked;
                _transactionImporter.StartImport(_transactionImportableListCloned);
            }

            return true;
        }

        public void CancelImport()
        {
            _transactionImporter.CancelImport();
        }

        /// <summary>
        /// Works on every row in the view, from handle 0 to RowCount - 1. If the user answers No,
        /// no row changes, but the view is still refreshed.
        /// </summary>
        void SelectUnselectAll(Boolean selected)
        {
            if (DevExpress.XtraEditors.XtraMessageBox.Show(this,
                    "Czy na pewno chcesz samodzielnie dokonać wyboru operacji do importu? (niezalecane)",
                    "emSzmal 3", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
            {
                for (int rowHandle = 0; rowHandle < gridViewTransactionImport.RowCount; rowHandle++)
                {
                    TransactionImportable ti = (TransactionImportable)gridViewTransactionImport.GetRow(rowHandle);
                    ti.Selected = selected;
                }
            }

            gridViewTransactionImport.RefreshData();
        }

        private void simpleButtonSelectAll_Click(object sender, EventArgs e)
        {
            SelectUnselectAll(true);
        }

        private void simpleButtonUnselectAll_Click(object sender, EventArgs e)
        {
            SelectUnselectAll(false);
        }

        /// <summary>
        /// Controls the Selected column and the buttons together. The designer starts them
        /// disabled, OnReadyToImport enables them, and DoImport disables them during the import.
        /// </summary>
        public void SetGUIEnabled(Boolean enabled)
        {
            coltransactionSelected.OptionsColumn.AllowEdit = enabled;
            coltransactionSelected.OptionsColumn.ReadOnly = !enabled;

            simpleButtonSelectAll.Enabled = enabled;
            simpleButtonUnselectAll.Enabled = enabled;
            checkEditNotifyPlugins.Enabled = enabled;
            checkEditUpdateAccountBalance.Enabled = enabled;
        }

        // backgroudnWorker doWorkmethod, An event handler for the DoWork event. Typically, 
        // this is where you will put potentially slow operations that should be performed asynchronously.
        private void backgroundWorkerGet_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Calls GetNextTransaction until it returns null and reports each transaction with a
            // counter that starts at 1 as the progress value. The 100 ms pause per call means 50
            // transactions take at least 5.1 s, counting the final null call.
            ITransaction.ITransaction t = null;
            int partNo = 1;
            do
            {
                t = _fileImporter.GetNextTransaction();
                System.Threading.Thread.Sleep(100);
                if (t != null)
                {
                    backgroundWorkerGet.ReportProgress(partNo, t);
                    partNo++;
                }       
            }
            while (t != null);

        }

        // backgroustWorker progressChangedMetod, An event handler that is called when ReportProgress is called.
        private void backgroundWorkerGet_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // ProgressPercentage holds the counter, not a percentage; the third transaction shows
            // number 3. Objects that are not TransactionBase are skipped.
            SetStatus(String.Format("Przetwarzanie linii nr {0}", e.ProgressPercentage));

            ITransaction.TransactionBase t = e.UserState as ITransaction.TransactionBase;
            if (t != null)
                AddTransaction(t);
        }

        // backgroundWorker completeMethod
        private void backgroundWorkerGet_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Rethrows the worker's error so it takes the same status and error-display path
                // as the date checks.
                if (e.Error != null)
                {
                    throw e.Error;
                }

                // Years up to and including 1753, and 9999 itself, are rejected; a date of
                // DateTime.MinValue (year 1) fails. Booking dates are checked before operation
                // dates, and only the first bad row is shown.
                TransactionImportable _outOfRangeTransactionImportable = _transactionImportableList.Where(s => s.TransactionBookingDate.Year <= 1753 || s.TransactionBookingDate.Year >= 9999).FirstOrDefault();
                if (_outOfRangeTransactionImportable!=null)
                {
                    throw new Exception("Data księgowania importowanych operacji przekracza dopuszczalny zakres.\r\nDane operacji:\r\n" + _outOfRangeTransactionImportable.TransactionDescription);
                }

                _outOfRangeTransactionImportable = _transactionImportableList.Where(s => s.TransactionOperationDate.Year <= 1753 || s.TransactionOperationDate.Year >= 9999).FirstOrDefault();
                if (_outOfRangeTransactionImportable != null)
                {
                    throw new Exception("Data operacji importowanych operacji przekracza dopuszczalny zakres.\r\nDane operacji:\r\n" + _outOfRangeTransactionImportable.TransactionDescription);
                }

                SetStatus("Zakończono wczytywanie operacji.");
                // Passes the RunWorkerCompletedEventArgs on to ReadyToImport subscribers as plain
                // EventArgs.
                OnReadyToImport(sender, e);
            }
            catch (Exception ex)
            {
                SetStatus("Operacja anulowana.");
                ErrorSink.Instance.CatchAndDisplayError(ex, "", true);
            }
        }

        private void simpleLabelItemWarning_DoubleClick(object sender, EventArgs e)
        {
            // Switches the reverse-order import setting for the account's provider.
            // AccountProviderId.Value throws InvalidOperationException when the provider id is
            // null.
            if (simpleLabelItemWarning.Visible && _fileImporter == null) // "ostrzeżenie" i import bankowy
            {
                dorvaRel.SessionManager.SessionManagerConfigurationService.ChangeImportInReverseOrderSetting(((AccountManaged)dorvaRelApp.AccountsManager.GetAccountById(_account.AccountId)).AccountProviderId.Value);
                ErrorSink.Instance.ShowInformation("Zmieniono kolejność importu operacji dla importów online (wymagany restart aplikacji).");
            }
        }
    }
}
