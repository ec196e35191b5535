/*
 * Links the main form's ribbon and bar items to the account and transaction views. Selecting a
 * ribbon page shows its docked panel, or creates the panel on first use and fills it with the
 * matching user control. Picking an account sets the shared
 * dorvaRelApp.AccountsManager.SelectedAccount and rebuilds the menus that depend on that account.
 * The download, import, add-transaction and filter handlers read that shared selection and pass
 * the work to the grid or account list controls, to a download form, or to a file importer
 * configured in a settings dialog. A timer runs account monitoring, and the settings and print
 * buttons open dialogs or report previews.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraNavBar;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars.Docking;

using IReport;
using INotify;
using IAccount;
using dorvaRel.UI;
using dorvaRel.ORM;
using dorvaRel.ORM.Models.HistoriaOperacji;
using dorvaRel.ORM.Models.Reports;
using dorvaRel.Base;
using dorvaRel.Configuration;
using dorvaRel.Imports;
using dorvaRel.SessionManager;
using dorvaRel.SessionManager.Interfaces;

namespace dorvaRel
{
    using dorvaRel.Classes;
    public partial class XtraFormMain : MyXtraForm
    {
        /// <summary>
        /// Rebuilds the status caption from three values read fresh from the accounts monitor each
        /// time it raises the event. Nothing is cached, so the caption shows the counters as they
        /// stand at that moment.
        /// </summary>
        private void AccountsMonitor_MonitorTaskQueueCountersChanged(object sender, EventArgs e)
        {
            this.barSubItemTaskCounter.Caption = string.Format("Operacje w toku: {0}, konta w kolejce: {1}, następne w kolejce: {2}"
                , dorvaRelApp.AccountsMonitor.TaskCounter
                , dorvaRelApp.AccountsMonitor.TaskQueueCounter
                , dorvaRelApp.AccountsMonitor.NextTask
                );
        }

        /// <summary>
        /// Order matters here. The grid reloads for the new filter first, and only then is its
        /// Items list handed to the summary, so the summary always totals the freshly loaded rows.
        /// </summary>
        private void XtraUserControlTransactionListFilter_AccountFilterChanged(object sender, AccountFilterChangedEA e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                xtraUserControlTransactionList.XtraUserControlTransactionListGrid.LoadData(e);
                List<TransactionList> list = xtraUserControlTransactionList.XtraUserControlTransactionListGrid.Items;
                xtraUserControlTransactionList.XtraUserControlTransactionListSummary.LoadData(list);
            }
            finally
            {
                // The cursor is reset in finally, so it returns to the arrow even when loading or
                // summing throws.
                Cursor.Current = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Recomputes the summary from the grid's current Items list without reloading the grid
        /// from the data source. The selection event only triggers the recount.
        /// </summary>
        private void XtraUserControlTransactionListGrid_SelectedItemsChanged(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                List<TransactionList> list = xtraUserControlTransactionList.XtraUserControlTransactionListGrid.Items;
                xtraUserControlTransactionList.XtraUserControlTransactionListSummary.LoadData(list);
            }
            finally
            {
                Cursor.Current = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Keeps one docked panel per ribbon page, keyed by the name "Okno:" plus the page's Name.
        /// For example, ribbonPageAbout maps to "Okno:ribbonPageAbout". Every panel is hidden
        /// first. The page's panel is then shown if it exists, or else created, sized to the client
        /// area and given that page's user control. Passing null leaves all panels hidden.
        /// </summary>
        private void OpenDockedWindow(RibbonPage rb)
        {
            // Returns before the cursor changes when the dock manager has no host form, because
            // panels cannot be shown or created without one.
            if (this.dockManagerMain.Form == null) return;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // ukrycie wszystkich paneli
                for (int i = 0; i < this.dockManagerMain.Panels.Count; i++)
                {
                    // Hiding every panel ensures the previous page's panel does not stay visible
                    // behind or over the new one.
                    this.dockManagerMain.Panels[i].Visibility = DockVisibility.Hidden;
                }

                // This return sits inside try, so the finally block still restores the cursor.
                if (rb == null) return;

                // jeśli otwarta, to odkrycie w inny wypadku utworzenie nowego.
                string windowName = "Okno:" + rb.Name;
                // A null result from the name lookup is treated as "not created yet" and leads to
                // the creation branch below.
                DockPanel dockPanel = this.dockManagerMain.Panels[windowName];
                // jeśli istnieje to wyświetl, jeśli nie to utwórz pusty
                if (dockPanel != null)
                {
                    dockManagerMain.Panels[windowName].Visibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;
                    // The About content is reloaded each time its panel is shown again. The
                    // account and transaction lists are refreshed only when their panel is first
                    // created here, and later rely on their own refresh buttons.
                    if (rb == this.ribbonPageAbout)
                    {
                        // reload about page
                        this.xtraUserControlAbout.ReloadAboutPage();
                    }
                }
                else
                {
                    // The panel is created floating and then set to Fill. Its minimum, maximum and
                    // float sizes are all pinned to the form's client size, so it covers the whole
                    // window. XtraFormMain_Resize keeps these sizes in step afterwards.
                    dockPanel = dockManagerMain.AddPanel(DevExpress.XtraBars.Docking.DockingStyle.Float);
                    dockPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
                    // A new Guid gives each created panel its own ID. The Name set below is the
                    // key that later lookups use.
                    dockPanel.ID = Guid.NewGuid();
                    dockPanel.Location = new System.Drawing.Point(0, 0);
                    dockPanel.Name = windowName;
                    dockPanel.MinimumSize = dockPanel.FloatSize = this.ClientSize;
                    dockPanel.Size = dockPanel.MaximumSize = this.ClientSize;
                    dockPanel.Text = rb.Text;


                    // Each page check is independent. A page that matches none of them gets an
                    // empty panel titled with the page text. The form's existing control instances
                    // are moved into the panels, so each control lives in a single panel.
                    if (rb == this.ribbonPageMyAccounts)
                    {
                        // [WSKAZANIE] dodanie dockPanel do XtraUserControlAccountList
                        dockPanel.Controls.Add(this.xtraUserControlAccountList);
                        this.xtraUserControlAccountList.RefreshData(false);
                    }
                    if (rb == this.ribbonPageAccountTransactions)
                    {
                        // [WSKAZANIE] dodanie dockPanel do XtraUserControlTransactionList
                        dockPanel.Controls.Add(this.xtraUserControlTransactionList);
                        this.xtraUserControlTransactionList.XtraUserControlTransactionListGrid.RefreshData();
                        // Forces controls bound to the accounts manager binding source to re-read
                        // their data. The true argument also signals a metadata change, so bound
                        // columns are refreshed.
                        this.accountsManagerBindingSource.ResetBindings(true);
                    }
                    if (rb == this.ribbonPageAbout)
                    {
                        // [WSKAZANIE] dodanie dockPanel do XtraUserControlAbout
                        dockPanel.Controls.Add(this.xtraUserControlAbout);
                        this.xtraUserControlAbout.ReloadAboutPage();
                    }
                    if (rb == this.ribbonPageMojaFirma)
                    {
                        // [WSKAZANIE] dodanie dockPanel do XtraUserControlMojaFirma
                        dockPanel.Controls.Add(this.xtraUserControlMojaFirma);
                    }
                }
            }
            finally
            {
                Cursor.Current = Cursors.Arrow;
            }
        }

        /// <summary>
        /// A null selected page is ignored, so the currently shown panels stay as they are.
        /// </summary>
        private void ribbonControlMain_SelectedPageChanged(object sender, EventArgs e)
        {
            if (this.ribbonControlMain.SelectedPage != null)
            {
                OpenDockedWindow(this.ribbonControlMain.SelectedPage);
            }
        }

        #region AccountList
        /// <summary>
        /// The add, edit and delete account buttons are thin pass-throughs to the account list
        /// control, which does the actual work.
        /// </summary>
        private void barButtonItemAccountAdd_ItemClick(object sender, ItemClickEventArgs e)
        {
            // w grupie Konto/Rachunek - strona Moje rachunki -> dodaj rachunek
            xtraUserControlAccountList.AccountAdd();
        }

        private void barButtonItemAccountEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            // w grupie Konto/Rachunek - strona Moje rachunki -> edytuj rachunek
            xtraUserControlAccountList.AccountEdit();
        }

        private void barButtonItemAccountDelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            // w grupie Konto/Rachunek - strona Moje rachunki -> usuń rachunek
            xtraUserControlAccountList.AccountDelete();
        }

        /// <summary>
        /// EditValue holds an account id and is unboxed to int. It becomes the shared
        /// SelectedAccount that the download, import and add-transaction handlers read. Both
        /// account-dependent menus are then rebuilt. When EditValue is null, the previous selection
        /// and menus are left untouched.
        /// </summary>
        private void barEditItemSelectedAccount_EditValueChanged(object sender, System.EventArgs e)
        {
            if (this.barEditItemSelectedAccount.EditValue != null)
            {
                // Both menu builders accept a null account and leave their items disabled in that
                // case.
                Account account = dorvaRelApp.AccountsManager.GetAccountById((int)this.barEditItemSelectedAccount.EditValue);
                dorvaRelApp.AccountsManager.SelectedAccount = account;
                this.CreateAppliedNotifiesMenu(account);
                this.CreateTransferOrdersMenu(account);
            }
        }

        /// <summary>
        /// Payment order export is enabled only when three checks pass: the logged-in user's
        /// security attributes allow it, the account is an AccountManaged, and its session manager
        /// implements ISessionManagerImportPaymentOrders.
        /// </summary>
        private void CreateTransferOrdersMenu(Account account)
        {
            // Disabling first means that any check that fails below, including the early
            // permission return, leaves the button off.
            this.barButtonItemExportPaymentOrders.Enabled = false;
            if (dorvaRelRepository.Instance.SecurityRep.CurrentLoggedSecurityUserSecurityAttributes.AllowExportPaymentOrders == false)
                return;

            if (account != null)
            {
                AccountManaged mngdAccount = account as AccountManaged;
                if (mngdAccount != null)
                {
                    if (mngdAccount.SessionManager is ISessionManagerImportPaymentOrders)
                    {
                        this.barButtonItemExportPaymentOrders.Enabled = true;
                    }
                }
            }
        }
        #endregion

        #region TransactionList
        /// <summary>
        /// Adds one submenu button per registered transactions report and stores the report object
        /// in Tag, so one shared click handler can generate whichever report was clicked. Each call
        /// appends items and does not clear existing ones.
        /// </summary>
        private void CreateTransactionsReportsMenu()
        {
            List<IReport.IReport> reports = ReportHelper.GetRegisteredTransactionsReports();
            foreach (var report in reports)
            {
                string reportName = report.ReportName;
                BarButtonItem bb = new BarButtonItem() { Caption = reportName, Tag = report };
                bb.ItemClick += new ItemClickEventHandler(BarButtonItemReportSub_ItemClick);
                this.barSubItemTransactionsReports.AddItem(bb);
            }
        }

        private void BarButtonItemReportSub_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Tag always holds the IReport placed there in CreateTransactionsReportsMenu. The cast
            // passes that report to GenerujRaport.
            this.GenerujRaport((IReport.IReport)e.Item.Tag);
        }

        /// <summary>
        /// Rebuilds the renotify and show-exported submenus for the given account. The renotify
        /// menu gets a leading "all enabled plugins" entry with a null Tag, then one entry per
        /// applied notify, ordered by GateName. Each notify also gets a matching entry in the
        /// exported menu. The caption is INotify2.CustomName when it is set, and GateName
        /// otherwise.
        /// </summary>
        private void CreateAppliedNotifiesMenu(Account account)
        {
            // Everything is disabled and cleared before rebuilding. With a null account the method
            // stops after this reset, leaving both menus empty and switched off.
            this.barSubItemRenotify.Enabled = this.barEditItemReNotifyBookingDate.Enabled = this.barCheckItemReNotifyChangeAmountSign.Enabled = this.barCheckItemReNotifyReverseOrder.Enabled = false;
            this.barSubItemRenotify.ClearLinks();
            this.barSubItemShowPluginExported.Enabled = false;
            this.barSubItemShowPluginExported.ClearLinks();
            if (account != null)
            {
                BarButtonItem bb = new BarButtonItem() { Caption = "Wszystkie włączone pluginy", Tag = null };
                bb.ItemClick += new ItemClickEventHandler(barButtonItemRenotifySub_ItemClick);
                this.barSubItemRenotify.AddItem(bb);
                foreach (var notify in account.AppliedNotifies.OrderBy(o => o.GateName))
                {
                    string gateName = notify.GateName;
                    INotify2 not2 = notify as INotify2;
                    if (not2 != null && !string.IsNullOrEmpty(not2.CustomName))
                        gateName = not2.CustomName;

                    // renotify
                    BarButtonItem bb2 = new BarButtonItem() { Caption = gateName, Tag = notify };
                    // Entries for disabled plugins still appear in the renotify list but cannot be
                    // clicked. Their entries in the exported menu remain clickable.
                    bb2.Enabled = notify.IsEnabled;
                    bb2.ItemClick += new ItemClickEventHandler(barButtonItemRenotifySub_ItemClick);
                    this.barSubItemRenotify.AddItem(bb2);

                    // show marked and exported
                    BarButtonItem bb3 = new BarButtonItem() { Caption = gateName, Tag = notify };
                    bb3.ItemClick += new ItemClickEventHandler(barButtonItemShowPluginExportedSub_ItemClick);
                    this.barSubItemShowPluginExported.AddItem(bb3);
                }

                // The menus are enabled only when the user may send notifications to plugins and
                // the account has at least one applied notify. With zero notifies the menus stay
                // disabled, even though the "all" entry was added.
                if (dorvaRelRepository.Instance.SecurityRep.CurrentLoggedSecurityUserSecurityAttributes.AllowSendNotificationToPlugin)
                {
                    this.barSubItemRenotify.Enabled = this.barEditItemReNotifyBookingDate.Enabled = this.barCheckItemReNotifyChangeAmountSign.Enabled = this.barCheckItemReNotifyReverseOrder.Enabled = account.AppliedNotifies.Count > 0;
                    this.barSubItemShowPluginExported.Enabled = account.AppliedNotifies.Count > 0;
                }
            }
        }

        /// <summary>
        /// Reads the three renotify options from the bar editors at click time and passes them,
        /// together with the clicked notify, to the grid.
        /// </summary>
        private void barButtonItemRenotifySub_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The as-cast gives a null booking date when the editor holds no DateTime, for example
            // when it is empty.
            DateTime? bookingDate = this.barEditItemReNotifyBookingDate.EditValue as DateTime?;
            bool reverseOrder = this.barCheckItemReNotifyReverseOrder.Checked;
            bool changeAmountSign = this.barCheckItemReNotifyChangeAmountSign.Checked;
            // The "all enabled plugins" entry has a null Tag, so notify arrives as null for that
            // entry. Plugin entries carry their INotify.
            INotify.INotify notify = e.Item.Tag as INotify.INotify;
            this.xtraUserControlTransactionList.XtraUserControlTransactionListGrid.TransactionReNotify(notify, bookingDate, reverseOrder, changeAmountSign);
        }

        private void barButtonItemShowPluginExportedSub_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Only the per-plugin entries use this handler, and each stores its notify in Tag, so
            // notify is that plugin's instance.
            INotify.INotify notify = e.Item.Tag as INotify.INotify;
            this.xtraUserControlTransactionList.XtraUserControlTransactionListGrid.MarkPluginExportedTransactions(notify);
        }

        private void barButtonItemTransactionAdd_ItemClick(object sender, ItemClickEventArgs e)
        {
            // utwórz transakcje dla wybranego rachunku
            this.xtraUserControlTransactionList.XtraUserControlTransactionListGrid.TransactionAdd(dorvaRelApp.AccountsManager.SelectedAccount);
        }

        private void barButtonItemTransactionEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            // otwórz zaznaczoną trasakcję
            this.xtraUserControlTransactionList.XtraUserControlTransactionListGrid.TransactionEdit();
        }

        private void barButtonItemTransactionDelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            // usuń zaznaczone transakcje
            this.xtraUserControlTransactionList.XtraUserControlTransactionListGrid.TransactionDelete();
        }

        private void barButtonItemTansactionCopyClipBoard_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.xtraUserControlTransactionList.XtraUserControlTransactionListGrid.TransactionClipboardCopy();
        }

        private void barButtonItemProvideAccountLogonData_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.xtraUserControlAccountList.ProvideLoginAndPassword();
        }

        private void barEditItemAccountFilterAll_EditValueChanged(object sender, EventArgs e)
        {
            //Konta - pokazywanie kont
            dorvaRelApp.AccountsManager.FilterAllAccounts = (bool)barEditItemAccountFilterAll.EditValue;
        }
        #endregion

        #region TransactionImport
        /// <summary>
        /// Fetches the newest transactions for the selected account. This works only for an
        /// AccountManaged. Any other account, or no selection at all, gets an information message
        /// instead.
        /// </summary>
        private void barButtonItemDownloadTransAllLatest_ItemClick(object sender, ItemClickEventArgs e)
        {
            var account = dorvaRelApp.AccountsManager.SelectedAccount;
            if (account != null)
            {
                AccountManaged mannagedAccount = account as AccountManaged;
                if (mannagedAccount != null)
                {
                    mannagedAccount.GetLatestTransactionList(false);
                }
                else
                {
                    ErrorSink.Instance.ShowInformation("Wybrany rachunek nie pozawala na pobieranie operacji.");
                }
            }
            else
            {
                ErrorSink.Instance.ShowInformation("Wybierz rachunek z którego chcesz pobrać operacje.");
            }
        }

        /// <summary>
        /// Downloads the last 90 days. The range runs from midnight 90 days before today to
        /// midnight today, because both ends use DateTime.Today. The import form is shown without
        /// blocking, set up with the account and a session manager resolved from the account's
        /// provider id, and then the download starts.
        /// </summary>
        private void barButtonItemDownloadTransLast90Days_ItemClick(object sender, ItemClickEventArgs e)
        {
            var account = dorvaRelApp.AccountsManager.SelectedAccount;
            if (account != null)
            {
                var dateSince = DateTime.Today.AddDays(-90).Date;
                var dateTo = DateTime.Today.Date;

                AccountManaged mannagedAccount = account as AccountManaged;
                if (mannagedAccount != null)
                {
                    XtraFormTransactionImportInternet xfTransactionImportInternet = new XtraFormTransactionImportInternet();
                    // AccountProviderId.Value requires the provider id to be set. The factory's
                    // result must also implement ISessionManagerAccounts for this cast to succeed.
                    ISessionManagerAccounts smAccounts = (ISessionManagerAccounts)SessionManagerFactory.GetSessionManagerForAccountProvider(mannagedAccount.AccountProviderId.Value);
                    xfTransactionImportInternet.Init(mannagedAccount, smAccounts);
                    xfTransactionImportInternet.Show(this);

                    // The newest stored transaction inside the range is passed to the downloader,
                    // together with the range, as the reference point for data already held.
                    var latestTransaction = dorvaRelRepository.Instance.TransactionRep.GetLatestTransactionInPeriod(mannagedAccount.AccountId, dateSince, dateTo);
                    xfTransactionImportInternet.TransactionDownloader.DownloadTransactions(dateSince, dateTo, latestTransaction);
                }
                else
                {
                    ErrorSink.Instance.ShowInformation("Wybrany rachunek nie pozawala na pobieranie operacji.");
                }
            }
            else
            {
                ErrorSink.Instance.ShowInformation("Wybierz rachunek z którego chcesz pobrać operacje.");
            }
        }

        /// <summary>
        /// Works like the 90-day download, but the user picks the range. The picker defaults to one
        /// month ago through now, including the time of day. Cancelling the picker does nothing.
        /// DateSince and DateTo are read while the dialog is still inside its using block, before
        /// it is disposed.
        /// </summary>
        private void barButtonItemDownloadTransPeriod_ItemClick(object sender, ItemClickEventArgs e)
        {
            var account = dorvaRelApp.AccountsManager.SelectedAccount;
            if (account != null)
            {
                AccountManaged mannagedAccount = account as AccountManaged;
                if (mannagedAccount != null)
                {
                    // The period dialog is disposed when this block ends, after the non-modal
                    // import form has already started its download.
                    using (XtraFormDatePeriodSelector xfDatePeriodSelector = new XtraFormDatePeriodSelector(DateTime.Now.AddMonths(-1), DateTime.Now))
                    {
                        if (xfDatePeriodSelector.ShowDialog() == DialogResult.OK)
                        {
                            XtraFormTransactionImportInternet xfTransactionImportInternet = new XtraFormTransactionImportInternet();
                            ISessionManagerAccounts smAccounts = (ISessionManagerAccounts)SessionManagerFactory.GetSessionManagerForAccountProvider(mannagedAccount.AccountProviderId.Value);
                            xfTransactionImportInternet.Init(mannagedAccount, smAccounts);
                            xfTransactionImportInternet.Show(this);

                            var dateSince = xfDatePeriodSelector.DateSince;
                            var dateTo = xfDatePeriodSelector.DateTo;
                            var latestTransaction = dorvaRelRepository.Instance.TransactionRep.GetLatestTransactionInPeriod(mannagedAccount.AccountId, dateSince, dateTo);
                            xfTransactionImportInternet.TransactionDownloader.DownloadTransactions(dateSince, dateTo, latestTransaction);
                        }
                    }
                }
                else
                {
                    ErrorSink.Instance.ShowInformation("Wybrany rachunek nie pozawala na pobieranie operacji.");
                }
            }
            else
            {
                ErrorSink.Instance.ShowInformation("Wybierz rachunek z którego chcesz pobrać operacje.");
            }
        }

        /// <summary>
        /// Imports transactions from a file into the selected account. It first looks up saved
        /// defaults under a key built from the account's provider and number, then shows a settings
        /// dialog prefilled with them. On OK it takes the importer, file, encoding and options and
        /// saves them back as defaults. It then prepares the importer and opens the import form.
        /// Cancel returns without saving anything.
        /// </summary>
        private void barButtonItemImportFromFile_ItemClick(object sender, ItemClickEventArgs e)
        {
            var account = dorvaRelApp.AccountsManager.SelectedAccount;

            if (account != null)
            {
                // This key identifies an account's saved import defaults. For example, provider 3
                // and account number "123" give "3-123".
                string accountIdNumber = string.Format("{0}-{1}", account.AccountProviderId, account.AccountNumber);
                IFileImporter fileImporter = null;
                string encoding = string.Empty;
                string fileName = string.Empty;
                bool newestTransactionOnTop = false;
                bool updateAccountBalance = false;

                // SingleOrDefault returns null when nothing matches and throws when more than one
                // entry matches. The add branch below creates an entry only when none was found,
                // keeping one entry per key.
                var defaultFileImporter = (from w in ConfigurationManager.Instance.DefaultFileImportersSettings.DefaultFileImporters
                                           where w.Account == accountIdNumber
                                           select w).SingleOrDefault();
                using (XtraFormTransactionImportFileSettings xFileSettings = new XtraFormTransactionImportFileSettings())
                {
                    xFileSettings.XtraUserControlTransactionImportFileSettings.SelectedAccount = account;
                    xFileSettings.XtraUserControlTransactionImportFileSettings.DefaultFileImporter = defaultFileImporter;

                    if (xFileSettings.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    else
                    {
                        fileImporter = xFileSettings.XtraUserControlTransactionImportFileSettings.SelectedIFileImporter;
                        fileName = xFileSettings.XtraUserControlTransactionImportFileSettings.FileName;
                        encoding = xFileSettings.XtraUserControlTransactionImportFileSettings.Encoding;

                        // Encodings are compared by WebName, for example "utf-8". The importer's
                        // encoding is replaced only when the dialog chose a different one.
                        if (fileImporter.Encoding.WebName != encoding)
                        {
                            // zmiana kodowania, jeśli wybrano inne w Importer Settings
                            fileImporter.Encoding = ImporterTools.GetEncoding(encoding);
                        }

                        // lista operacji z pliku wg terminu księgowania - od najnowszych na gorze/od najstarszych na dole
                        newestTransactionOnTop = xFileSettings.XtraUserControlTransactionImportFileSettings.NewestTransactionsOnTop;

                        // sprawdzenie aktualizacji salda rachunku (nowe pliki MT940) i aktualizacja salda
                        updateAccountBalance = xFileSettings.XtraUserControlTransactionImportFileSettings.UpdateAccountBalance;

                        // Only MT940-based importers take the option to calculate running balances
                        // for each transaction.
                        if (fileImporter is ImportMT940Base)
                        {
                            (fileImporter as ImportMT940Base).CalculateTransactionsBalances = xFileSettings.XtraUserControlTransactionImportFileSettings.CalculateTransactionsBalances;
                        }

                        fileImporter.ImportParams = xFileSettings.XtraUserControlTransactionImportFileSettings.ImportParams;

                        fileImporter.ImportDate = xFileSettings.XtraUserControlTransactionImportFileSettings.ImportDate;

                        // The first import for an account adds a defaults entry. Later imports
                        // overwrite that entry in place. The whole section is saved right away,
                        // before the file is read, so the choices persist even if the import below
                        // fails.
                        if (defaultFileImporter == null)
                        {
                            ConfigurationManager.Instance.DefaultFileImportersSettings.DefaultFileImporters.Add(
                                new dorvaRel.Configuration.Settings.DefaultFileImportersSettings.DefaultFileImporter
                                {
                                    Account = accountIdNumber,
                                    ImporterType = xFileSettings.XtraUserControlTransactionImportFileSettings.ImporterType,
                                    ImporterName = fileImporter.ImporterName,
                                    ImportFolderPath = Path.GetDirectoryName(fileName),
                                    Encoding = encoding,
                                    NewestTransactionsOnTop = newestTransactionOnTop,
                                    ImportParams = fileImporter.ImportParams
                                });
                        }
                        else
                        {
                            defaultFileImporter.ImporterType = xFileSettings.XtraUserControlTransactionImportFileSettings.ImporterType;
                            defaultFileImporter.ImporterName = fileImporter.ImporterName;
                            // Only the folder of the chosen file is stored, not the file name
                            // itself.
                            defaultFileImporter.ImportFolderPath = Path.GetDirectoryName(fileName);
                            defaultFileImporter.Encoding = encoding;
                            defaultFileImporter.NewestTransactionsOnTop = newestTransactionOnTop;
                            defaultFileImporter.ImportParams = fileImporter.ImportParams;
                        }
                        var config = ConfigurationManager.Instance.DefaultFileImportersSettings;
                        ConfigurationManager.Instance.SaveSettings(Configuration.Settings.DefaultFileImportersSettings.SettingsName, config);
                    }
                }

                try
                {
                    // A virtual account number takes precedence. The real account number is used
                    // when GetVirtualAccount returns null or an empty string.
                    fileImporter.AccountNumber = account.GetVirtualAccount();
                    if (string.IsNullOrEmpty(fileImporter.AccountNumber))
                    {
                        fileImporter.AccountNumber = account.AccountNumber;
                    }
                    fileImporter.AccountCurrency = account.AccountCurrency;
                    // Prepare runs on the chosen file before the import form opens. Any exception
                    // from Prepare, Init or GetTransactions is caught below and shown as an error
                    // that includes the exception message.
                    fileImporter.Prepare(fileName);
                    XtraFormTransactionImportFile xfTransactionImportFile = new XtraFormTransactionImportFile();
                    xfTransactionImportFile.Init(account, fileImporter, newestTransactionOnTop, updateAccountBalance);
                    xfTransactionImportFile.Show(this);
                    // The form is shown without blocking first, and only then does it start
                    // reading the transactions from the prepared importer.
                    xfTransactionImportFile.GetTransactions();
                }
                catch (Exception ex)
                {
                    string msg = "Błąd podczas wczytywania pliku importu." + Environment.NewLine + ex.Message;
                    ErrorSink.Instance.ShowError(msg);
                }
            }
            else
            {
                ErrorSink.Instance.ShowInformation("Wybierz rachunek, do którego chcesz zaimportować operacje.");
            }
        }
        #endregion

        private void barButtonItemMojeRachunkiRefresh_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.xtraUserControlAccountList.RefreshData(false);
        }

        private void barButtonItemMyAccountsMonituruj_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The monitor's state follows the Down state of barButtonItemEnableAccountMonitoring,
            // read at click time, rather than anything passed with the event.
            bool IsMonitoringActive = this.barButtonItemEnableAccountMonitoring.Down;
            dorvaRelApp.AccountsMonitor.MonitorEnabled = IsMonitoringActive;
        }

        /// <summary>
        /// On each tick the auto-exit conditions are checked first: AutoExit set, all monitored
        /// accounts checked, and account plugins ready. Application.Exit returns to this handler,
        /// so the monitoring check below can still run in the same tick.
        /// </summary>
        private void timerAccountMonitor_Tick(object sender, EventArgs e)
        {
            if (dorvaRelApp.AccountsMonitor.AutoExit == true && dorvaRelApp.AccountsMonitor.AreAllMonitoredAccountsChecked() && dorvaRelApp.AccountsManager.AreAccountsPluginsReady())
            {
                Application.Exit();
            }

            if (dorvaRelApp.AccountsMonitor.MonitorEnabled)
                dorvaRelApp.AccountsMonitor.CheckMonitoredAccounts();
        }

        private void barButtonItemMojeRachunkiCheckUpdateAccounts_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Checks all accounts on demand, whether or not periodic monitoring is enabled.
            dorvaRelApp.AccountsMonitor.CheckAllAccounts();
        }

        /// <summary>
        /// Stores the monitoring interval in minutes, raised to MONITOR_MIN_INTERVAL_IN_MIN when
        /// lower. A failed TryParse leaves interval at 0, so non-numeric text also stores the
        /// minimum. The empty catch discards any exception from reading the value or setting it.
        /// </summary>
        private void barEditItemMonitorInterval_EditValueChanged(object sender, EventArgs e)
        {
            if (this.barEditItemAccountMonitoringInterval.EditValue != null)
            {
                try
                {
                    int interval = 0;
                    int.TryParse(this.barEditItemAccountMonitoringInterval.EditValue.ToString(), out interval);
                    if (interval < Configuration.Settings.MonitorSettings.MONITOR_MIN_INTERVAL_IN_MIN)
                    {
                        ConfigurationManager.Instance.MonitorSettings.MonitorInterval = Configuration.Settings.MonitorSettings.MONITOR_MIN_INTERVAL_IN_MIN;
                    }
                    else
                    {
                        ConfigurationManager.Instance.MonitorSettings.MonitorInterval = interval;
                    }
                }
                catch
                {
                }
            }
        }

        private void barButtonItemUsersAndSecurity_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The user security list opens as a non-modal window with no owner form.
            XtraFormUserSecurityList xfUserAndSecuritySettings = new XtraFormUserSecurityList();
            xfUserAndSecuritySettings.Show();
        }

        /// <summary>
        /// When the minimize-to-icon setting is on, minimizing hides the form. The active panel is
        /// then re-pinned to the new client size, as in OpenDockedWindow, so it keeps covering the
        /// window. With no active panel, only the hide step applies.
        /// </summary>
        private void XtraFormMain_Resize(object sender, EventArgs e)
        {
            if (ConfigurationManager.Instance.LookSettings.MinimalizeToIcon)
            {
                if (System.Windows.Forms.FormWindowState.Minimized == this.WindowState)
                {
                    this.Hide();
                }
            }

            // ustawienie rozmiaru dla otwartego dockPanel aby pokrywało cale okno
            var dp = this.dockManagerMain.ActivePanel;
            if (dp != null)
            {
                dp.MinimumSize = dp.FloatSize = this.ClientSize;
                dp.Size = dp.MaximumSize = this.ClientSize;
            }
        }

        private void barButtonItemErrorList_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Shows the errors collected by ErrorSink.
            ErrorSink.Instance.ShowErrors();
        }

        /// <summary>
        /// License settings are registered for admins and for admin mode. Company and global
        /// settings are registered only for a real admin. The monitor, user, look, e-mail and proxy
        /// sections are registered for every user. After the dialog closes, whatever its result,
        /// the proxy is reconfigured from the current configuration, so proxy edits take effect at
        /// once.
        /// </summary>
        private void barButtonItemAppSettings_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (XtraFormSystemSettings xfSystemSettings = new XtraFormSystemSettings(false))
            {
                if (dorvaRelApp.SecurityManager.IsAdmin || dorvaRelApp.SecurityManager.IsAdminMode)
                {
                    xfSystemSettings.RegisterSettingsObject("Licencja", ConfigurationManager.Instance.LicenseSettings);
                    if (dorvaRelApp.SecurityManager.IsAdmin)
                    {
                        xfSystemSettings.RegisterSettingsObject("Moja firma - podmiot JPK", ConfigurationManager.Instance.MojaFirmaSettings);
                        xfSystemSettings.RegisterSettingsObject("Ustawienia globalne", ConfigurationManager.Instance.GlobalSettings);
                    }
                }

                xfSystemSettings.RegisterSettingsObject("Ustawienia monitora rachunków", ConfigurationManager.Instance.MonitorSettings);
                xfSystemSettings.RegisterSettingsObject("Ustawienia użytkownika", ConfigurationManager.Instance.GeneralSettings);
                xfSystemSettings.RegisterSettingsObject("Ustawienia wyglądu", ConfigurationManager.Instance.LookSettings);
                xfSystemSettings.RegisterSettingsObject("Ustawienia e-mail", ConfigurationManager.Instance.SmtpSettings);
                xfSystemSettings.RegisterSettingsObject("Ustawienia proxy", ConfigurationManager.Instance.ProxySettings);

                xfSystemSettings.ShowDialog();
                dorvaRelApp.ConfigureProxy(ConfigurationManager.Instance);
            }
        }

        private void barButtonItemTransactionListRefresh_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Reloads the grid's data.
            this.xtraUserControlTransactionList.XtraUserControlTransactionListGrid.RefreshData();
        }

        /// <summary>
        /// Prints every row currently loaded in the grid, not just the selected ones. A null Items
        /// list yields an empty report rather than skipping the preview.
        /// </summary>
        private void barButtonItemTransactionPrintAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            var reportTransactionList = new ReportTransactionList();
            if (xtraUserControlTransactionList.XtraUserControlTransactionListGrid.Items != null)
            {
                reportTransactionList.Transactions.AddRange(xtraUserControlTransactionList.XtraUserControlTransactionListGrid.Items);
            }
            // The report is created from the transaction list print type with an empty second
            // argument, then loaded with the collected transactions before the preview opens.
            var report = ReportHelper.CreateFromReportType(typeof(IReport.Reports.XtraReportTransactionListPrint), "");
            report.Report.LoadData(reportTransactionList);

            XtraFormReportPreview.OpenForm(report);
        }

        /// <summary>
        /// Same flow as printing all rows, but fills the report with the grid's SelectedItems only.
        /// </summary>
        private void barButtonItemTransactionPrintSelected_ItemClick(object sender, ItemClickEventArgs e)
        {
            var reportTransactionList = new ReportTransactionList();
            reportTransactionList.Transactions.AddRange(xtraUserControlTransactionList.XtraUserControlTransactionListGrid.SelectedItems);
            var report = ReportHelper.CreateFromReportType(typeof(IReport.Reports.XtraReportTransactionListPrint), "");
            report.Report.LoadData(reportTransactionList);

            XtraFormReportPreview.OpenForm(report);
        }
    }
}
