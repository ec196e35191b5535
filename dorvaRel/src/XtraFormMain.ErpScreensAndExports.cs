/*
 * Handles the main window's menu and tray commands: it prints and exports transaction history,
 * checks, configures and disconnects monitored accounts, shows connection status, and opens help,
 * reports, settings and the accounting screens. Transaction commands read rows from the
 * transaction list grid and pass them to report or export forms. The export path remembers the
 * chosen exporter, folder and encoding per account in configuration and saves them at once.
 * Account commands go through the application's accounts manager and monitor, which hold the
 * accounts and their session managers. Closing first asks the document list whether to block;
 * settings are saved only if it may proceed, and after closing session events are detached and
 * managed accounts disconnected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using dorvaRel.ORM;
using dorvaRel.ORM.Models.HistoriaOperacji;
using dorvaRel.SessionManager;
using dorvaRel.Configuration.Settings;
using IReport;
using IReport.Reports;
using System.Diagnostics;
using dorvaRel.ORM.Models.Reports;
using dorvaRel.Configuration;
using static dorvaRel.Configuration.Settings.DefaultFileExportersSettings;
using dorvaRel.ORM.Models.JPK;
using System.Threading;
using DevExpress.XtraBars.Docking;
using dorvaRel.UI;
using dorvaRel.UI.ERP.Kontrahenci;
using dorvaRel.UI.ERP.KsiegaPodatkowa;
using dorvaRel.UI.ERP.Ustawienia;
using dorvaRel.UI.ERP.Magazyn;
using dorvaRel.UI.ERP.Dokumenty;
using dorvaRel.UI.ERP.RejestrVAT;
using dorvaRel.UI.ERP.EwidencjaPrzychodow;
using dorvaRel.SessionManager.Interfaces;
using dorvaRel.UI.ERP.OperacjeFinansowe;
using dorvaRel.UI.ERP.Rozrachunki;

namespace dorvaRel
{
    using dorvaRel.Classes;
    public partial class XtraFormMain : MyXtraForm
    {
        #region transakcje
        /// <summary>
        /// Prints the details of exactly one transaction. With zero or several rows selected it
        /// only shows a hint, because the report is built for a single transaction and its account.
        /// </summary>
        private void barButtonItemTransactionPrintOne_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (xtraUserControlTransactionList.XtraUserControlTransactionListGrid.SelectedItems.Count == 1)
            {
                var report = new ReportTransactionList();

                var trans = xtraUserControlTransactionList.XtraUserControlTransactionListGrid.SelectedItems[0];

                // The report needs the owning account as well as the row, so the account is looked
                // up by the transaction's account id rather than taken from the current account
                // selection.
                report.Account = dorvaRelRepository.Instance.AccountRep.GetAccountById(trans.TransactionAccountId);
                report.Transactions.Add(trans);

                // The report object is created from the details-print report type and then filled
                // with the one-row list before the preview opens; the preview only shows what
                // LoadData received.
                IReport.IReport selectedReport = IReport.ReportHelper.CreateFromReportType(typeof(XtraReportTransactionDetailsPrint), "");

                selectedReport.Report.LoadData(report);

                XtraFormReportPreview.OpenForm(selectedReport);
            }
            else
            {
                ErrorSink.Instance.ShowInformation("Zaznacz jedną, wybraną operację z listy.");
            }
        }

        /// <summary>
        /// metoda aktualizuje informację do statusowego okna głównego
        /// </summary>
        private void UpdateGUIConnectionStatus()
        {
            // The caption is rebuilt from scratch on every call: with an account selected it
            // starts with the status prefix and then appends a part for the account kind; with
            // none it gets a fixed slogan.
            var account = xtraUserControlAccountList.GetSelectedAccount();
            if (account != null)
            {
                barStaticItemStatus.Caption = "STATUS: ";

                // Only managed accounts have a session manager, so only they can report a
                // connection state; any other account gets the "not linked to internet banking"
                // text.
                if (account is AccountManaged)
                {
                    var accM = account as AccountManaged;

                    // Two separate sources are combined: the accounts manager holds the timestamps
                    // of the last successful check and history download, and the session pooler
                    // holds the live connection state of this account's session manager.
                    SessionManagerStateInfoAccounts smAccounts = dorvaRelApp.AccountsManager.GetStateInfoByAccountId(accM.AccountId);
                    SessionManager.SessionManagerStateInfo smInfo = SessionManagerPooler.Instance.GetStateInfoBySessionManager(accM.SessionManager);

                    // The branches are chosen by connection state. Outside the Login state the
                    // caption shows the state plus both timestamps, with "Brak" for one that was
                    // never set; for example, a checked account with no history download yet ends
                    // in "<time> \ Brak". During Login it shows the state and, if present, the
                    // details in parentheses.
                    if (smInfo.ConnectionStatus != SessionManager.Events.ConnectionStatusEnum.Login)
                    {
                        barStaticItemStatus.Caption += string.Format("{0}, Ostatnie pomyślne sprawdzenie konta \\ pobranie historii operacji: {1} \\ {2}",
                            SessionManagerStateInfo.ConnectionStatusToString(smInfo.ConnectionStatus),
                            smAccounts.LastSucessfulAccountCheck.HasValue ? smAccounts.LastSucessfulAccountCheck.Value.ToString() : "Brak",
                            smAccounts.LastTransactionListCompleted.HasValue ? smAccounts.LastTransactionListCompleted.Value.ToString() : "Brak");
                    }
                    else
                    {
                        barStaticItemStatus.Caption += string.Format("{0}{1}", SessionManagerStateInfo.ConnectionStatusToString(smInfo.ConnectionStatus),
                            smInfo.ConnectionStateDetails != string.Empty ? "(" + smInfo.ConnectionStateDetails + ")" : string.Empty);
                    }

                }
                else
                {
                    barStaticItemStatus.Caption += string.Format("Konto niepowiązane z bankowością internetową.");
                }
            }
            else
            {
                barStaticItemStatus.Caption = "dalriRa 3... i masz przelewy pod kontrolą";
            }
        }

        /// <summary>
        /// Exports every row loaded in the grid, while the next handler exports only the selected
        /// rows; both share the same dialog and settings logic.
        /// </summary>
        private void barButtonItemTransactionExportAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            List<TransactionList> list = xtraUserControlTransactionList.XtraUserControlTransactionListGrid.Items;
            TransactionHistoryExportToFile(list);
        }

        private void barButtonItemTransactionExportSelected_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            List<TransactionList> list = xtraUserControlTransactionList.XtraUserControlTransactionListGrid.SelectedItems;
            TransactionHistoryExportToFile(list);
        }

        /// <summary>
        /// Opens the export dialog for the given rows and, once the user picks a file, stores the
        /// exporter name, target folder and encoding as the default for the current account. Those
        /// values are passed back into the dialog next time.
        /// </summary>
        private void TransactionHistoryExportToFile(List<TransactionList> list)
        {
            // Default exporters are keyed by provider id and account number joined with a dash,
            // e.g. provider 3 and number "1234" give "3-1234". With no selected account the key
            // stays at its initial value.
            string accountIdNumber = "";
            var account = dorvaRelApp.AccountsManager.SelectedAccount;
            if (account != null)
            {
                accountIdNumber = string.Format("{0}-{1}", account.AccountProviderId, account.AccountNumber);
            }

            // At most one default exporter may exist per key: SingleOrDefault returns null when
            // none matches and throws if two entries share the key. That is why the add branch
            // below only runs when no entry was found.
            DefaultFileExporter defaultFileExporter = ConfigurationManager.Instance.DefaultFileExportersSettings.DefaultFileExporters.
                Where(w => w.Account == accountIdNumber)
                .SingleOrDefault<DefaultFileExporter>();

            //otwieranie formy eksportu
            using (XtraFormTransactionExportFile form = new XtraFormTransactionExportFile())
            {
                // The company data from settings is converted to the JPK entity form, because the
                // export dialog's LoadData takes it together with the account and the rows.
                var podmiot = ORM.Models.JPK.Podmiot.ToJPKPodmiot(ConfigurationManager.Instance.MojaFirmaSettings);

                // The remembered exporter has to be set before LoadData, so the dialog can
                // preselect the previous exporter, folder and encoding.
                form.XtraUserControlTransactionExportFile.DefaultFileExporter = defaultFileExporter;
                form.XtraUserControlTransactionExportFile.LoadData(dorvaRelApp.AccountsManager.SelectedAccount, list, podmiot);

                // The dialog result itself is not checked. Whether a file was chosen is judged
                // only by the file name read back after the dialog closes.
                form.ShowDialog();
                string exporterName = String.Empty;
                string encoding = String.Empty;
                string filename = String.Empty;

                exporterName = form.XtraUserControlTransactionExportFile.ExporterName;
                encoding = form.XtraUserControlTransactionExportFile.Encoding;
                filename = form.XtraUserControlTransactionExportFile.FileName;

                // An empty file name counts as a cancelled export, so no defaults are created or
                // changed and nothing is saved.
                if (string.IsNullOrEmpty(filename))
                {
                    return;
                }

                //nowa lista eksporterów
                if (defaultFileExporter == null)
                {
                    // The first export for this key adds a new entry. Only the directory of the
                    // chosen file is kept, e.g. "C:\Eksport\historia.csv" keeps "C:\Eksport".
                    ConfigurationManager.Instance.DefaultFileExportersSettings.DefaultFileExporters.Add(
                        new DefaultFileExporter
                        {
                            Account = accountIdNumber,
                            ExportName = exporterName,
                            ExportFolderPath = Path.GetDirectoryName(filename),
                            Encoding = encoding
                        });
                }
                else
                {
                    //istniejący eksporter znaleziony w ConfigurationManager.Instance.DefaultFileExportersSettings.DefaultFileExporters
                    defaultFileExporter.ExportName = exporterName;
                    // The found entry is the same object held in the configuration list, so
                    // changing its properties updates the configuration without re-adding it.
                    defaultFileExporter.ExportFolderPath = Path.GetDirectoryName(filename);
                    defaultFileExporter.Encoding = encoding;
                }

                DefaultFileExportersSettings settings = ConfigurationManager.Instance.DefaultFileExportersSettings;
                // The settings are saved after every export dialog that chose a file. This persists both a newly
                // added entry and changes to an existing one.
                ConfigurationManager.Instance.SaveSettings(DefaultFileExportersSettings.SettingsName, settings);
            }
        }

        /// <summary>
        /// The document list decides whether closing must be blocked for KSeF reasons. If it
        /// returns true, the close is cancelled and nothing is saved, so settings are written only
        /// when the window really closes.
        /// </summary>
        private void XtraFormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = dorvaRel.UI.ERP.Dokumenty.XtraFormDokumentList.ZablokujZeWzgleduNaKSeF();
            if (e.Cancel == false)
            {
                // General settings, monitor settings and the session manager configuration are
                // saved in this event, before the form closes and before the handler below
                // disconnects the accounts.
                GeneralSettings generalSettings = ConfigurationManager.Instance.GeneralSettings;
                ConfigurationManager.Instance.SaveSettings(GeneralSettings.SettingsName, generalSettings);

                MonitorSettings monitorSettings = ConfigurationManager.Instance.MonitorSettings;
                ConfigurationManager.Instance.SaveSettings(MonitorSettings.SettingsName, monitorSettings);

                dorvaRelApp.SaveSessionManagerConfig();
            }
        }

        /// <summary>
        /// Runs after a successful close. Each managed account first has its session events
        /// detached, where its session manager supports the accounts interface, and is then
        /// disconnected through the monitor. Unmanaged accounts have no session and are skipped.
        /// </summary>
        private void XtraFormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            foreach (Account account in dorvaRelApp.AccountsManager.Accounts)
            {
                if (account is AccountManaged)
                {
                    if ((account as AccountManaged).SessionManager is ISessionManagerAccounts)
                    {
                        DetachSMCommonAndAccountsEvents((account as AccountManaged).SessionManager as ISessionManagerAccounts);
                    }

                    dorvaRelApp.AccountsMonitor.DisconnectSelected(account);
                }
            }

            // Clears the error sink's link to its view form, so later errors are not sent to a
            // form that belongs to the closed window.
            ErrorSink.Instance.XtraFormErrorView = null;
        }
        #endregion

        #region konta

        /// <summary>
        /// Queues an account check for the selected account or, when a group is selected instead,
        /// for every account in that group. The monitor's CanCheckAccount filters out accounts that
        /// cannot be checked now.
        /// </summary>
        private void barButtonItemUpdateSelectedAccount_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            List<Account> accounts = new List<Account>();
            bool formMessage = false;

            // sprawdź, czy wybrano konto, lub grupę kont
            if (xtraUserControlAccountList.GetSelectedAccount() != null)
            {
                accounts.Add(xtraUserControlAccountList.GetSelectedAccount());
            }
            else
            {
                // formMessage is true only for the group case and is passed to CanCheckAccount, so
                // the monitor can treat a group request differently from a single account.
                formMessage = true;
                accounts.AddRange(xtraUserControlAccountList.GetAccountsInSelectedGroup());
            }

            List<AccountManaged> accountsToCkeck = new List<AccountManaged>();
            foreach (Account account in accounts)
            {
                bool transactionInWaitQueue;
                // For each rejected account the out flag tells whether it is already waiting in
                // the queue. Only that case raises an alert here; other rejections are left to the
                // monitor.
                if (dorvaRelApp.AccountsMonitor.CanCheckAccount(account, false, formMessage, out transactionInWaitQueue))
                {
                    accountsToCkeck.Add(account as AccountManaged);
                }
                else
                {
                    // komunikat dla konta wybranego w formatce
                    if (transactionInWaitQueue)
                    {
                        ErrorSink.Instance.ShowAlert("Konto " + account.AccountFullName + " oczekuje już w kolejce.", "Monitor rachunków", false);
                    }
                }
            }

            // The filtered list is handed over in one call, even when it is empty because every
            // account was rejected.
            dorvaRelApp.AccountsMonitor.CheckChosenAccounts(accountsToCkeck);
        }

        private void barButtonItemPlugins_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Plugins are configured per account, so an account must be selected. After the modal
            // dialog closes, the notification menu is rebuilt, since plugin changes can alter the
            // notifications shown.
            Account account = xtraUserControlAccountList.GetSelectedAccount();
            if (account != null)
            {
                // otwórz konfigurator pluginów dostępnych w sessionManager
                using (XtraFormAccountPlugins plugins = new XtraFormAccountPlugins())
                {
                    plugins.XtraUserControlAccountPluginManager.Init(account);
                    plugins.ShowDialog();

                    // odśwież ewentualne powiadomienia w aplikacji (konfiguracja pluginów, listy, ...)
                    CreateAppliedNotifiesMenu(dorvaRelApp.AccountsManager.SelectedAccount);
                }
            }
            else
            {
                ErrorSink.Instance.ShowInformation("Wybierz rachunek, dla którego chcesz skonfigurować plugin(y).");
            }
        }

        // rozłącz konto
        private void barButtonItemDisconnectSelected_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Account account = xtraUserControlAccountList.GetSelectedAccount();
            if (account != null)
            {
                dorvaRelApp.AccountsMonitor.DisconnectSelected(account);
            }
        }

        // rozłącz wszystkie rachunki
        private void barButtonItemDisconnectAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            dorvaRelApp.AccountsMonitor.DisconnectAll();
        }

        #endregion

        #region about / help

        private void barButtonItemHelp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens the help PDF next to the application through the shell's file association. If
            // the file is missing, the click does nothing and shows no message.
            string file = Path.Combine(dorvaRelApp.GetAppPath(), "dorvaRel.pdf");
            if (File.Exists(file))
            {
                Process.Start(file);
            }
        }

        #endregion

        #region Raporty

        /// <summary>
        /// Builds a preview of the chosen report type from every row loaded in the transaction
        /// grid, not only the selected ones. If the grid is empty, it shows a hint asking the user
        /// to filter transactions first.
        /// </summary>
        private void GenerujRaport(IReport.IReport selectedReport)
        {
            try
            {
                // The wait cursor is reset to the arrow in the finally block, so it is restored
                // after an early return or an exception while the report is built.
                Cursor.Current = Cursors.WaitCursor;
                //ustawia wybraną przez użytkownika zawartość elementu list na używane w raportach
                if (xtraUserControlTransactionList.XtraUserControlTransactionListGrid.Items != null && xtraUserControlTransactionList.XtraUserControlTransactionListGrid.Items.Count > 0)
                {
                    Type type = selectedReport.GetType();
                    IReport.IReport report = (IReport.IReport)Activator.CreateInstance(type);
                    if (type != null)
                    {
                        // A fresh report instance is created through ReportHelper from the
                        // selected report's runtime type, so the report passed in serves only as a
                        // template for its type and is not filled itself.
                        report = IReport.ReportHelper.CreateFromReportType(type, "");
                        if (report != null)
                        {
                            ReportTransactionList reportTransactionList = new ReportTransactionList();
                            // The grid rows are copied into a new ReportTransactionList. Unlike
                            // the single-transaction print, no account is set here.
                            reportTransactionList.Transactions.AddRange(xtraUserControlTransactionList.XtraUserControlTransactionListGrid.Items);

                            report.Report.XtraReport.LoadData(reportTransactionList);
                            XtraFormReportPreview.OpenForm(report);
                            return;
                        }
                    }
                }
                else
                {
                    ErrorSink.Instance.ShowInformation("Nie załadowano żadnych danych dla raportu." + Environment.NewLine + "Odfiltruj wybrane transakcje w sekcji \"Operacje na rachunku\", aby na ich podstawie wygenerować raport.");
                }
            }
            finally
            {
                Cursor.Current = Cursors.Arrow;
            }
        }
        #endregion

        #region Systemy referencyjne

        // systemy referencyjne
        private void barButtonItemSystemRefTables_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (XtraFormSystemRefTables form = new XtraFormSystemRefTables())
            {
                form.ShowDialog();
            }

        }
        #endregion

        #region Notifications

        /// <summary>
        /// A single click on the tray icon restores the window to normal size; a double click,
        /// handled below, maximizes it instead.
        /// </summary>
        private void notifyIconApp_Click(object sender, EventArgs e)
        {
            Show();
            WindowState = FormWindowState.Normal;
        }

        private void notifyIconApp_DoubleClick(object sender, EventArgs e)
        {
            Show();
            WindowState = FormWindowState.Maximized;
        }
        #endregion

        /// <summary>
        /// The ERP menu handlers below each open a new, non-modal instance of their screen, so
        /// repeated clicks open several independent windows.
        /// </summary>
        private void barButtonItemKontrahentAdd_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var kontr = new XtraFormKontrahentDetails();
            kontr.Show();
        }

        private void barButtonItemKontrahentList_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var kon = new XtraFormKontrahentList();
            kon.Show();
        }

        private void barButtonItemKPiRDodajWpis_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var kpir = new XtraFormKPIRDetails();
            kpir.Show();
        }

        private void barButtonItemKPiRWpisy_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var kpir = new XtraFormKPIRList();
            kpir.Show();
        }

        private void barButtonItemUstawieniaSlowniki_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var slow = new XtraFormSlowniki();
            slow.Show();
        }

        private void barButtonItemAsortymentAdd_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var ast = new XtraFormAsortymentDetails();
            ast.Show();
        }

        private void barButtonItemAsortymentList_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var ast = new XtraFormAsortymentList();
            ast.Show();
        }

        /// <summary>
        /// Loads the document by id and opens the tax book entry form prefilled from it. An unknown
        /// id leads to no form and no message; the two methods below follow the same pattern for
        /// the revenue register and the VAT register.
        /// </summary>
        private void ImportToKPIR(int dokumentId)
        {
            var d = dorvaRelRepository.Instance.Dokumenty.GetDokumentById(dokumentId);
            if (d != null)
            {
                XtraFormKPIRDetails.ShowImportFromDokument(d);
            }
        }

        private void ImportToEWP(int dokumentId)
        {
            var d = dorvaRelRepository.Instance.Dokumenty.GetDokumentById(dokumentId);
            if (d != null)
            {
                XtraFormEwPrzychodowDetails.ShowImportFromDokument(d);
            }
        }

        private void ImportToRejestrVAT(int dokumentId)
        {
            var d = dorvaRelRepository.Instance.Dokumenty.GetDokumentById(dokumentId);
            if (d != null)
            {
                XtraFormRejestrVATDetails.ShowImportFromDokument(d);
            }
        }

        private void barButtonItemFakturaList_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var doc = new XtraFormDokumentList();
            doc.Show();
        }

        private void barButtonItemCennik_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var cen = new XtraFormCennik();
            cen.Show();
        }

        private void barButtonItemStanyMagazynowe_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var sm = new XtraFormStanyMagazynowe();
            sm.Show();
        }

        /// <summary>
        /// Zapisuje pozycje kontrolek w panelu, który jest zamykany (opcja dotyczy, dla paneli dockujących:  konta \ transakcje)
        /// </summary>
        private void dockManagerMain_UnregisterDockPanel(object sender, DevExpress.XtraBars.Docking.DockPanelEventArgs e)
        {
            // When a dock panel is unregistered, the layouts of the user controls it directly
            // holds are saved to the database before the panel goes away.
            if (e.Panel != null)
            {
                PresistLayoutControls(e.Panel.Controls);
            }
        }

        /// <summary>
        /// Zapisuje układ kontrolek programu spośród podanych (każda zapisuje też swoje kontrolki podrzędne).
        /// </summary>
        private void PresistLayoutControls(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                // Only controls derived from MyXtraUserControl know how to save a layout. Other
                // controls in the collection are skipped, and their children are not searched.
                MyXtraUserControl myXtraUserControl = control as MyXtraUserControl;
                if (myXtraUserControl != null)
                    myXtraUserControl.SaveLayoutToDB();
            }
        }

        private void barButtonItemExportTransferOrders_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ShowTransferOrdersForm();
        }

        /// <summary>
        /// Opens the transfer orders settings for the selected account only after three checks: an
        /// account is selected, it is managed (has an internet banking session), and its provider's
        /// session manager supports importing payment orders. Each failed check shows its own
        /// message.
        /// </summary>
        private void ShowTransferOrdersForm()
        {
            var account = dorvaRelApp.AccountsManager.SelectedAccount;
            if (account != null)
            {
                var accM = account as AccountManaged;
                if (accM != null)
                {
                    // The session manager is created from the account's provider id and cast with
                    // as, so a provider without the import interface yields null and gets the "no
                    // transfer order export" message.
                    var session = SessionManagerFactory.GetSessionManagerForAccountProvider(accM.AccountProviderId.Value) as ISessionManagerImportPaymentOrders;
                    if (session != null)
                    {
                        using (XtraFormTransactionExportTransferOrdersSettings form = new XtraFormTransactionExportTransferOrdersSettings())
                        {
                            form.XtraUserControlExportTransferOrdersSettings.Init(accM, session);
                            form.ShowDialog();
                        }
                    }
                    else
                    {
                        ErrorSink.Instance.ShowInformation("Wybrany rachunek nie posiada funkcji eksportu zleceń przelewów.");
                        return;
                    }
                }
                else
                {
                    ErrorSink.Instance.ShowInformation("Wybrany rachunek nie posiada skojarzonego serwisu bankowości internetowej.");
                    return;
                }
            }
            else
            {
                ErrorSink.Instance.ShowInformation("Wybierz rachunek na który chcesz zaimportować zlecenia przelewów.");
            }
        }

        private void barButtonItemRejestrVATAdd_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var rvdd = new XtraFormRejestrVATDetails();
            rvdd.Show();
        }

        private void barButtonItemRejestrVATList_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var rvl = new XtraFormRejestrVATList();
            rvl.Show();
        }

        private void barButtonItemEwidencjaPrzychodowAdd_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            XtraFormEwPrzychodowDetails epd = new XtraFormEwPrzychodowDetails();
            epd.Show();
        }

        private void barButtonItemEwidencjaPrzychodowZapisy_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var epl = new XtraFormEwPrzychodowList();
            epl.Show();
        }

        private void barButtonItemUstawieniaFirmy_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens one settings window with the company, document, numbering, KSeF, accounting,
            // finance and settlement settings objects. Each is registered under the caption shown
            // to the user and is the live instance held by ConfigurationManager.
            XtraFormSystemSettings frm = new XtraFormSystemSettings(true);

            frm.RegisterSettingsObject("Moja firma - dane firmy", dorvaRel.Configuration.ConfigurationManager.Instance.DaneFirmySettings);
            frm.RegisterSettingsObject("Moja firma - podmiot JPK", dorvaRel.Configuration.ConfigurationManager.Instance.MojaFirmaSettings);
            frm.RegisterSettingsObject("Profil firmy", dorvaRel.Configuration.ConfigurationManager.Instance.ProfilFirmySettings);
            frm.RegisterSettingsObject("Dokumenty handlowe - obrazy i wydruki", dorvaRel.Configuration.ConfigurationManager.Instance.DokumentyHandloweWydrukiObrazySettings);
            frm.RegisterSettingsObject("Dokumenty handlowe - parametry domyślne", dorvaRel.Configuration.ConfigurationManager.Instance.DokumentyKsiegoweDomyslneSettings);
            frm.RegisterSettingsObject("Dokumenty handlowe - walidacja", dorvaRel.Configuration.ConfigurationManager.Instance.DokumentyHandloweWalidacjaSettings);
            frm.RegisterSettingsObject("Dokumenty handlowe - linki płatnicze", ConfigurationManager.Instance.PSPLinksSettings);
            frm.RegisterSettingsObject("Księgowość", dorvaRel.Configuration.ConfigurationManager.Instance.KsiegowoscSettings);
            frm.RegisterSettingsObject("KSeF - Krajowy System e-Faktur", dorvaRel.Configuration.ConfigurationManager.Instance.KSeFSettings);
            frm.RegisterSettingsObject("Numeracje dokumentów", dorvaRel.Configuration.ConfigurationManager.Instance.NumeracjeDokumentowSettings);
            frm.RegisterSettingsObject("Operacje finansowe", dorvaRel.Configuration.ConfigurationManager.Instance.OperacjeFinansoweSettings);
            frm.RegisterSettingsObject("Operacje kasowe", dorvaRel.Configuration.ConfigurationManager.Instance.OperacjeKasoweSettings);
            frm.RegisterSettingsObject("Rozrachunki", dorvaRel.Configuration.ConfigurationManager.Instance.RozrachunkiSettings);
            frm.Show();
        }

        private void barButtonItemEmail_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens a new e-mail to the support address with a fixed subject and opening sentence.
            dorvaRel.Base.Classes.App.SendEmail("support@helpdesk.example", "Kontakt z aplikacji dalriRa", "Mam pytanie odnośnie aplikacji...");
        }

        private void barButtonItemRozrachunkiList_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var o = new XtraFormRozrachunekRozliczenieList();
            o.Show();
        }

        private void barButtonItemOperacjeFinansoweList_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var o = new XtraFormOperacjaFinansowaList();
            o.Show();
        }

        /// <summary>
        /// Each "add document" handler sets the document type code on the new item before Show, so
        /// the form opens already set to that type. It also attaches a FormClosed handler for
        /// follow-up actions once the document is saved.
        /// </summary>
        private void barButtonItemAddFVS_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var formDokNew = new XtraFormDokumentDetails();
            formDokNew.XtraUserControlDokumentDetails.Item.TypDokumentuKod = "FVS";
            formDokNew.FormClosed += DokumentDetailsFSV_FormClosed;
            formDokNew.Show();
        }

        private void barButtonItemAddFS_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var formDokNew = new XtraFormDokumentDetails();
            formDokNew.XtraUserControlDokumentDetails.Item.TypDokumentuKod = "FS";
            formDokNew.FormClosed += DokumentDetailsFS_FormClosed;
            formDokNew.Show();
        }

        private void barButtonItemAddPROV_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var formDokNew = new XtraFormDokumentDetails();
            formDokNew.XtraUserControlDokumentDetails.Item.TypDokumentuKod = "PROV";
            formDokNew.FormClosed += DokumentDetailsPROV_FormClosed;
            formDokNew.Show();
        }

        private void barButtonItemAddPRO_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var formDokNew = new XtraFormDokumentDetails();
            formDokNew.XtraUserControlDokumentDetails.Item.TypDokumentuKod = "PRO";
            formDokNew.FormClosed += DokumentDetailsPRO_FormClosed;
            formDokNew.Show();
        }

        private void barButtonItemAddFVZ_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var formDokNew = new XtraFormDokumentDetails();
            formDokNew.XtraUserControlDokumentDetails.Item.TypDokumentuKod = "FVZ";
            formDokNew.FormClosed += DokumentDetailsFVZ_FormClosed;
            formDokNew.Show();
        }

        /// <summary>
        /// Runs after a new FS document form closes. Only an OK result counts as saved; then the
        /// stored document id and the actions the user picked in the form go to
        /// PerformDokumentActions, and any other result leaves nothing to do.
        /// </summary>
        private void DokumentDetailsFS_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The sender is always the details form this handler was attached to, so the direct
            // cast matches how the handler is wired.
            var form = (XtraFormDokumentDetails)sender;

            if (form.DialogResult == DialogResult.OK)
            {
                var documentId = form.XtraUserControlDokumentDetails.Item.Id;
                var dokumentActions = form.GetDokumentActions();

                PerformDokumentActions(documentId, dokumentActions);
            }
        }

        /// <summary>
        /// Same steps as the FS handler, attached to forms opened through the FVS command.
        /// </summary>
        private void DokumentDetailsFSV_FormClosed(object sender, FormClosedEventArgs e)
        {
            var form = (XtraFormDokumentDetails)sender;

            if (form.DialogResult == DialogResult.OK)
            {
                var documentId = form.XtraUserControlDokumentDetails.Item.Id;
                var dokumentActions = form.GetDokumentActions();

                PerformDokumentActions(documentId, dokumentActions);
            }
        }
    }
}
