/*
 * Hosts the application's main ribbon window and connects it to the error reporter, the accounts
 * manager and the account monitor. The constructor only builds the designer controls and attaches
 * handlers. The real setup runs in FormMain_Load: it initializes session management, then InitCtrl
 * publishes this form and applies configuration, and ApplySecurity hides or disables ribbon items
 * the logged-in user may not use. After that it loads plugins and accounts and opens the first
 * ribbon page still visible. InitCtrl and ApplySecurity only hide or disable ribbon items and
 * never re-enable them, so their effects add up rather than override each other. Alert clicks are
 * routed to web pages or the error viewer, and the Activated handler repeats a lighter update
 * check.
 */
using System;
using System.Windows.Forms;
using dorvaRel.SessionManager;
using dorvaRel.SessionManager.Base;
using dorvaRel.UI;
using dorvaRel.ORM;
using DevExpress.XtraEditors;
using dorvaRel.Utils;
using dorvaRel.Base;
using dorvaRel.Configuration;
using dorvaRel.Configuration.Settings;
using System.Linq;



using emSzmalPSPLinks.Common;
using dorvaRel.Classes;

namespace dorvaRel
{
    using static Funct;
    using static UI.MyXtraForm;
    using static Configuration.ConfigurationManager;

    public partial class XtraFormMain : MyXtraForm
    {
        /// <summary>
        /// The four content controls below are not created by the designer. InitCtrl creates them,
        /// so they stay null until FormMain_Load has called InitCtrl, and any code that reaches
        /// them earlier would find no instance.
        /// </summary>
        private XtraUserControlAccountList xtraUserControlAccountList;
        private XtraUserControlTransactionList xtraUserControlTransactionList;
        private XtraUserControlAbout xtraUserControlAbout;
        private UI.MojaFirma.XtraUserControlMojaFirma xtraUserControlMojaFirma;        
        /// <summary>
        /// Designer-managed container for components such as the timer, image collection and alert
        /// control; the designer's Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControlMain;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageMyAccounts;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupZarzadzanieRachunkami;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageAbout;
        private DevExpress.XtraBars.BarButtonItem barButtonItemAccountAdd;
        private DevExpress.XtraBars.BarButtonItem barButtonItemAccountDelete;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupMonitorRachunkow;
        private DevExpress.Utils.ImageCollection imageCollectionRibbonMain2;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageAccountTransactions;
        private DevExpress.XtraBars.BarButtonItem barButtonItemProvideAccountLogonData;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupAccountTransactionsAccountSelector;
        private DevExpress.XtraBars.BarButtonItem barButtonItemAccountEdit;
        private DevExpress.XtraBars.BarButtonItem barButtonItemUpdateAccountsBalances;
        private DevExpress.XtraBars.BarEditItem barEditItemSelectedAccount;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditAccount;
        private System.Windows.Forms.BindingSource accountsManagerBindingSource;
        private DevExpress.XtraBars.BarButtonItem barButtonItemTransactionAdd;
        private DevExpress.XtraBars.BarButtonItem barButtonItemTransactionDelete;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupTransactions;
        private DevExpress.XtraBars.BarButtonItem barButtonItemTransactionEdit;
        private DevExpress.XtraBars.BarStaticItem barStaticItemAccountSelected;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupTransactionsImport;
        private DevExpress.XtraBars.BarSubItem barSubItemTransactionsImport;
        private DevExpress.XtraBars.BarEditItem barEditItemAccountFilterAll;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditFilterAll;
        private DevExpress.XtraBars.BarEditItem barEditItemAccountMonitoringInterval;
        private DevExpress.XtraBars.BarSubItem barSubItemTransactionDownload;
        private DevExpress.XtraBars.BarButtonItem barButtonItemDownloadTransLatest;
        private DevExpress.XtraBars.BarButtonItem barButtonItemDownloadTransPeriod;
        private DevExpress.XtraBars.BarButtonItem barButtonItemVisitHomepage;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupAboutVisit;
        private DevExpress.XtraBars.BarButtonItem barButtonItemMojeRachunkiRefresh;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupMojeRachunkiRefresh;
        private DevExpress.XtraBars.BarButtonItem barButtonItemEnableAccountMonitoring;
        /// <summary>
        /// Timer for account monitoring; its interval and start/stop handling are not set anywhere
        /// in the code shown here.
        /// </summary>
        private System.Windows.Forms.Timer timerAccountMonitor;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEditInterval;
        private DevExpress.XtraBars.BarButtonItem barButtonItemTansactionCopyClipBoard;
        private DevExpress.XtraBars.BarButtonItem barButtonItemUsersAndSecurity;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupSettings;
        private DevExpress.XtraBars.BarButtonItem barButtonItemAppSettings;
        private NotifyIcon notifyIconApp;
        private DevExpress.XtraBars.BarButtonItem barButtonItemErrorList;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBarMain;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraBars.BarButtonItem barButtonItemTransactionListRefresh;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupTransactionsRefresh;
        private DevExpress.XtraBars.BarButtonItem barButtonItemRefresh;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupTransactionExportData;
        private DevExpress.XtraBars.BarSubItem barSubItemTransactionExportTo;
        private DevExpress.XtraBars.BarButtonItem barButtonItemTransactionExportSelected;
        private DevExpress.XtraBars.BarButtonItem barButtonItemTransactionExportAll;
        private DevExpress.XtraBars.BarSubItem barSubItemTransactionPrint;
        private DevExpress.XtraBars.BarButtonItem barButtonItemTransactionPrintAll;
        private DevExpress.XtraBars.BarButtonItem barButtonItemTransactionPrintSelected;
        private DevExpress.XtraBars.BarButtonItem barButtonItemTransactionPrintOne;       
        private DevExpress.XtraBars.BarButtonItem barButtonItemAboutProgramCalc;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupAboutProgramTools;
        private DevExpress.XtraBars.BarStaticItem barStaticItemStatus;
        private DevExpress.XtraBars.Alerter.AlertControl alertControl1;
        private DevExpress.XtraBars.BarButtonItem barButtonItemUpdateAccountBalance;
        private DevExpress.XtraBars.BarButtonItem barButtonItemPlugins;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupPlugin;
        private DevExpress.XtraBars.BarSubItem barSubItemDisconnect;
        private DevExpress.XtraBars.BarButtonItem barButtonItemDisconnectSelected;
        private DevExpress.XtraBars.BarButtonItem barButtonItemDisconnectAll;
        private DevExpress.XtraBars.BarButtonItem barButtonItemHelp;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupReportsSelectReport;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditReportsReportSelect;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSystemRefTables;
        private DevExpress.XtraBars.BarSubItem barSubItemRenotify;
        private DevExpress.XtraBars.Docking.DockManager dockManagerMain;
        private DevExpress.XtraBars.BarButtonItem barButtonItemKontrahentAdd;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageMojaFirma;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupKontrahenci;
        private DevExpress.XtraBars.BarButtonItem barButtonItemKontrahentList;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupKPiR;
        private DevExpress.XtraBars.BarButtonItem barButtonItemKPiRDodajWpis;
        private DevExpress.XtraBars.BarButtonItem barButtonItemKPiRWpisy;
        private DevExpress.XtraBars.BarButtonItem barButtonItemUstawieniaSlowniki;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupUstawienia;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupMagazyn;
        private DevExpress.XtraBars.BarButtonItem barButtonItemAsortymentAdd;
        private DevExpress.XtraBars.BarButtonItem barButtonItemAsortymentList;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupHandelSprzedaz;
        private DevExpress.XtraBars.BarButtonItem barButtonItemDokumentyList;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCennik;
        private DevExpress.XtraBars.BarButtonItem barButtonItemImportFromFile;
        private DevExpress.XtraBars.BarButtonItem barButtonItemExportPaymentOrders;
        private DevExpress.XtraBars.BarButtonItem barButtonItemDokumentAdd;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupRejestrVAT;
        private DevExpress.XtraBars.BarButtonItem barButtonItemRejestrVATAdd;
        private DevExpress.XtraBars.BarButtonItem barButtonItemRejestrVATList;
        private DevExpress.XtraBars.BarButtonItem barButtonItemEwidencjaPrzychodowAdd;
        private DevExpress.XtraBars.BarButtonItem barButtonItemEwidencjaPrzychodowZapisy;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupEwidencjaPrzychodow;
        private DevExpress.XtraBars.BarButtonItem barButtonItemUstawieniaFirmy;
        private DevExpress.XtraBars.BarButtonItem barButtonItemStanyMagazynowe;
        private DevExpress.XtraBars.BarSubItem barSubItemTransactionsReports;
        private DevExpress.XtraBars.BarButtonItem barButtonItemEmail;
        private DevExpress.XtraBars.BarButtonItem barButtonItemRozrachunekRozliczenieAdd;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupFinanseRozrachunki;
        private DevExpress.XtraBars.BarButtonItem barButtonItemRozliczenieAdd;
        private DevExpress.XtraBars.BarButtonItem barButtonItemRozrachunkiList;
        private DevExpress.XtraBars.BarButtonItem barButtonItemOperacjeFinansoweList;
        private DevExpress.XtraBars.PopupMenu popupMenuAddDokument;
        private DevExpress.XtraBars.BarButtonItem barButtonItemAddFVS;
        private DevExpress.XtraBars.BarButtonItem barButtonItemAddFS;
        private DevExpress.XtraBars.BarButtonItem barButtonItemAddFVZ;
        private DevExpress.XtraBars.PopupMenu popupMenuAddRozrachunekRozliczenie;
        private DevExpress.XtraBars.BarButtonItem barButtonItemRozrachunek2Add;
        private DevExpress.XtraBars.BarButtonItem barButtonItemRozliczenie2Add;
        private DevExpress.XtraBars.BarButtonItem barButtonItemArchwiumList;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupInne;
        private DevExpress.XtraBars.BarButtonItem barButtonItemAddPROV;
        private DevExpress.XtraBars.BarButtonItem barButtonItemAddPRO;
        private DevExpress.XtraBars.BarButtonItem barButtonItemDownloadTransLast90Days;
        private DevExpress.XtraBars.BarButtonItem barButtonItemTrustedDeviceEdge;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
        private DevExpress.XtraBars.BarStaticItem barStaticItemDataKsięgowania;
        private DevExpress.XtraBars.BarEditItem barEditItemReNotifyBookingDate;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit2;
        private DevExpress.XtraBars.BarCheckItem barCheckItemReNotifyReverseOrder;
        private DevExpress.XtraBars.BarCheckItem barCheckItemReNotifyChangeAmountSign;
        private DevExpress.XtraBars.BarButtonItem barButtonItemImportFormSpreadsheet;
        private DevExpress.XtraBars.BarButtonItem barButtonItemWykazSrodkowTrwalych;
        private DevExpress.XtraBars.BarButtonItem barButtonItemTrustedDeviceCEF;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupTransactionsExportToPlugins;
        private DevExpress.XtraBars.BarSubItem barSubItemShowPluginExported;
        private DevExpress.XtraBars.BarSubItem barSubItemTaskCounter;
        private DevExpress.XtraBars.BarButtonItem barButtonItemTaskCounterClearTasks;
        /// <summary>
        /// Starts at DateTime.MinValue, the earliest representable DateTime, rather than at a real
        /// check time.
        /// </summary>
        private DateTime _lastUpdateCheck = DateTime.MinValue;

        /// <summary>
        /// Builds the main form and subscribes it to app-wide events. Controls come from
        /// InitializeComponent, so they exist before any handler can touch them. The handlers stay
        /// attached for the life of the singletons ErrorSink and dorvaRelApp, so the form should be
        /// created once per process.
        /// </summary>
        public XtraFormMain()
        {
            InitializeComponent();

            // ErrorSink is a single shared instance, so these subscriptions route every reported
            // exception and every error-viewer display in the process to this form.
            ErrorSink.Instance.ExceptionRaised += ErrorSink_ExceptionRaised;
            ErrorSink.Instance.ErrorViewerShown += ErrorSink_ErrorViewerShown;


            // This subscribes AttachSMCommonAndAccountsEvents as the accounts manager's default
            // handler for session manager events, so per-account session events get this form's
            // handling without it subscribing account by account.
            dorvaRelApp.AccountsManager.AccountManagerSMEventsDefaultHandler += AttachSMCommonAndAccountsEvents;
            dorvaRelApp.AccountsManager.AccountCreated += AccountsManager_AccountCreated;
            dorvaRelApp.AccountsManager.AccountDeleted += AccountsManager_AccountDeleted;
            dorvaRelApp.AccountsMonitor.MonitorOnOff += AccountsMonitor_MonitorOnOff;
            dorvaRelApp.AccountsMonitor.MonitorTaskQueueCountersChanged += AccountsMonitor_MonitorTaskQueueCountersChanged;
        }

        /// <summary>
        /// Copies the pinned flag from an extended alert onto the alert window's pin button as it
        /// opens. Alerts whose info is a plain AlertInfo rather than AlertInfoEx are left with the
        /// button's default state.
        /// </summary>
        private void alertControl1_FormLoad(object sender, DevExpress.XtraBars.Alerter.AlertFormLoadEventArgs e)
        {
            if (e.AlertForm.AlertInfo is AlertInfoEx ai)
            {
                // SetDown shows the pin button as pressed when Pinned is true and as released when
                // it is false.
                e.Buttons.PinButton.SetDown(ai.Pinned);
            }
        }

        /// <summary>
        /// Routes a click on an alert according to the extra data in AlertInfoEx. Alerts with
        /// neither a hyperlink nor an action, and alerts that are not AlertInfoEx, stay open after
        /// a click.
        /// </summary>
        private void alertControl1_AlertClick(object sender, DevExpress.XtraBars.Alerter.AlertClickEventArgs e)
        {
            if (e.AlertForm.AlertInfo is AlertInfoEx ai)
            {
                // A hyperlink alert opens the link in a web page and then closes itself.
                if (!string.IsNullOrEmpty(ai.Hyperlink))
                {
                    Funct.OpenWebPage(ai.Hyperlink);
                    e.AlertForm.Close();
                }

                // Any non-empty action closes the alert, even if it is not a recognized name; only
                // the exact, case-sensitive string "ShowErrors" does anything more. If an alert
                // carries both a hyperlink and an action, both branches run.
                if (!string.IsNullOrEmpty(ai.Action))
                {
                    if (ai.Action == "ShowErrors")
                    {
                        ErrorSink.Instance.ShowErrors();
                    }

                    e.AlertForm.Close();
                }
            }
        }

        /// <summary>
        /// Publishes this form to the shared UI and app holders and applies saved configuration to
        /// the controls. It then creates the content user controls and hides the bookkeeping ribbon
        /// groups the company profile does not use. FormMain_Load calls it before ApplySecurity and
        /// before any account data is loaded.
        /// </summary>
        private void InitCtrl()
        {
            // Other parts of the program reach the main window, its display name and its version
            // through these static holders, so they must be set before anything that reports or
            // displays through them runs.
            dorvaRelUI.MainForm = this;
            // This name is also used later in FormMain_Load as the prefix of the plugin-load error
            // alert title.
            dorvaRelUI.MainFormAppName = "emSzmal 3";
            dorvaRelUI.AppVersion = dorvaRelApp.APP_VER;
            dorvaRelUI.ApplicationOpenForms = Application.OpenForms;

            dorvaRelApp.MainForm = this;

            // Giving ErrorSink this form's alert control lets error and information alerts appear
            // as popups on the main window, and lets alertControl1_AlertClick handle clicks on
            // them.
            ErrorSink.Instance.AlertControl = alertControl1;
            MyXtraForm.DefaultLookAndFeel = defaultLookAndFeel1;
            // DefaultLookAndFeel has to be assigned before ChangeSkin, so the skin change is
            // applied through this form's look-and-feel component.
            MyXtraForm.ChangeSkin(ConfigurationManager.Instance.LookSettings.SkinName);

            if (ConfigurationManager.Instance.LookSettings.MinimizeOnStartup)
            {
                this.WindowState = FormWindowState.Minimized;
            }

            // The interval editor shows the saved monitor interval. Schedule-based monitoring
            // disables the editor, and ApplySecurity may disable it again when the user may not
            // enable monitoring; neither step ever turns it back on.
            barEditItemAccountMonitoringInterval.EditValue = ConfigurationManager.Instance.MonitorSettings.MonitorInterval;

            if (ConfigurationManager.Instance.MonitorSettings.MonitorBasedOnSchedule)
            {
                barEditItemAccountMonitoringInterval.Enabled = false;
            }

            // This asks the monitor to read its own settings from configuration after the interval
            // editor has been filled, so the screen and the monitor start from the same saved
            // values.
            dorvaRelApp.AccountsMonitor.ReadSettingsFormConfiguration();

            // The spin editor's lower bound comes from MONITOR_MIN_INTERVAL_IN_MIN, so the user
            // cannot type an interval below that minimum.
            repositoryItemSpinEditInterval.MinValue = MonitorSettings.MONITOR_MIN_INTERVAL_IN_MIN;

            CreateTransactionsReportsMenu();

            // Each content control fills its host. The account list reports navigation to an
            // account and selection changes back to this form through the two handlers.
            xtraUserControlAccountList = new XtraUserControlAccountList { Dock = DockStyle.Fill };
            xtraUserControlAccountList.GoToAccountPress += xtraUserControlAccountList_GoToAccountPress;
            xtraUserControlAccountList.SelectedAccountChanged += xtraUserControlAccountList_SelectedAccountChanged;

            xtraUserControlTransactionList = new XtraUserControlTransactionList { Dock = DockStyle.Fill };
            // The transaction list exposes its filter and grid as sub-controls; the form listens
            // to the filter's account change and the grid's selection change to keep ribbon items
            // in step.
            xtraUserControlTransactionList.XtraUserControlTransactionListFilter.AccountFilterChanged += new AccountFilterChangedEH(XtraUserControlTransactionListFilter_AccountFilterChanged);
            xtraUserControlTransactionList.XtraUserControlTransactionListGrid.SelectedItemsChanged += new EventHandler(XtraUserControlTransactionListGrid_SelectedItemsChanged);

            xtraUserControlAbout = new XtraUserControlAbout { Dock = DockStyle.Fill };

            xtraUserControlMojaFirma = new UI.MojaFirma.XtraUserControlMojaFirma { Dock = DockStyle.Fill };
            

            // This restores the saved reverse-order choice for re-sending notifications;
            // ApplySecurity may later disable the item without changing its checked state.
            barCheckItemReNotifyReverseOrder.Checked = ConfigurationManager.Instance.GeneralSettings.ReNotifyReverseOrder;

            // The three checks below hide the VAT register, income register and KPiR groups when
            // the company profile turns that bookkeeping off. This is separate from security: a
            // group can be hidden here even for a user allowed to use the MojaFirma page.
            if (ConfigurationManager.Instance.ProfilFirmySettings.RejestrVAT == false)
            {
                ribbonPageGroupRejestrVAT.Visible = false;
            }

            if (ConfigurationManager.Instance.ProfilFirmySettings.EwidencjaPrzychodow == false)
            {
                ribbonPageGroupEwidencjaPrzychodow.Visible = false;
            }

            if (ConfigurationManager.Instance.ProfilFirmySettings.PKPIR == false)
            {
                ribbonPageGroupKPiR.Visible = false;
            }
        }

        /// <summary>
        /// Hides ribbon pages and disables ribbon items the logged-in user's security attributes do
        /// not allow. Each check only turns something off and never on, so an allowed item keeps
        /// its designer or InitCtrl state. Page visibility set here decides which page
        /// FormMain_Load opens first.
        /// </summary>
        private void ApplySecurity()
        {
            // In design mode there is no logged-in user to read attributes from, so the designer
            // shows every item unchanged.
            if (dorvaRelApp.IsDesignMode)
            {
                return;
            }

            if (!dorvaRelRepository.Instance.SecurityRep.CurrentLoggedSecurityUserSecurityAttributes.AllowAccessAccountsScreen)
            {
                ribbonPageMyAccounts.Visible = false;
            }

            if (!dorvaRelRepository.Instance.SecurityRep.CurrentLoggedSecurityUserSecurityAttributes.AllowAddAccount)
            {
                barButtonItemAccountAdd.Enabled = false;
            }


            if (!dorvaRelRepository.Instance.SecurityRep.CurrentLoggedSecurityUserSecurityAttributes.AllowEditAccount)
            {
                barButtonItemAccountEdit.Enabled = false;
            }

            if (!dorvaRelRepository.Instance.SecurityRep.CurrentLoggedSecurityUserSecurityAttributes.AllowDeleteAccount)
            {
                barButtonItemAccountDelete.Enabled = false;
            }
            
            // Denying balance updates disables both the single-account and the all-accounts update
            // buttons.
            if (!dorvaRelRepository.Instance.SecurityRep.CurrentLoggedSecurityUserSecurityAttributes.AllowUpdateAccountBalance)
            {
                barButtonItemUpdateAccountBalance.Enabled = false;
                barButtonItemUpdateAccountsBalances.Enabled = false;
            }

            if (!dorvaRelRepository.Instance.SecurityRep.CurrentLoggedSecurityUserSecurityAttributes.AllowProvideAccountLogonData)
            {
                barButtonItemProvideAccountLogonData.Enabled = false;
            }

            // Denying monitoring also disables the interval editor, in addition to any disabling
            // done by InitCtrl for schedule-based monitoring.
            if (!dorvaRelRepository.Instance.SecurityRep.CurrentLoggedSecurityUserSecurityAttributes.AllowEnableAccountMonitoring)
            {
                barButtonItemEnableAccountMonitoring.Enabled = false;
                barEditItemAccountMonitoringInterval.Enabled = false;
            }

            // The disconnect submenu is disabled only when both balance updates and monitoring are
            // denied. For example, a user allowed to monitor but not to update balances keeps the
            // submenu enabled.
            if ((!dorvaRelRepository.Instance.SecurityRep.CurrentLoggedSecurityUserSecurityAttributes.AllowUpdateAccountBalance) && (!dorvaRelRepository.Instance.SecurityRep.CurrentLoggedSecurityUserSecurityAttributes.AllowEnableAccountMonitoring))
            {
                barSubItemDisconnect.Enabled = false;
            }

            if (!dorvaRelRepository.Instance.SecurityRep.CurrentLoggedSecurityUserSecurityAttributes.AllowAccessPlugins)
            {
                barButtonItemPlugins.Enabled = false;
            }

            if (!dorvaRelRepository.Instance.SecurityRep.CurrentLoggedSecurityUserSecurityAttributes.AllowAccessTransactionScreen)
            {
                ribbonPageAccountTransactions.Visible = false;
            }


            if (!dorvaRelRepository.Instance.SecurityRep.CurrentLoggedSecurityUserSecurityAttributes.AllowAddTransaction)
            {
                barButtonItemTransactionAdd.Enabled = false;
            }

            if (!dorvaRelRepository.Instance.SecurityRep.CurrentLoggedSecurityUserSecurityAttributes.AllowEditTransaction)
            {
                barButtonItemTransactionEdit.Enabled = false;
            }

            if (!dorvaRelRepository.Instance.SecurityRep.CurrentLoggedSecurityUserSecurityAttributes.AllowDeleteTransaction)
            {
                barButtonItemTransactionDelete.Enabled = false;
            }

            if (!dorvaRelRepository.Instance.SecurityRep.CurrentLoggedSecurityUserSecurityAttributes.AllowClipboardCopy)
            {
                barButtonItemTansactionCopyClipBoard.Enabled = false;
            }

            // One permission governs the whole re-notify feature, so all five related items are
            // disabled together: the submenu, the exported-items list, the booking date editor and
            // both option checkboxes.
            if (!dorvaRelRepository.Instance.SecurityRep.CurrentLoggedSecurityUserSecurityAttributes.AllowSendNotificationToPlugin)
            {
                barSubItemRenotify.Enabled = false;
                barSubItemShowPluginExported.Enabled = false;
                barEditItemReNotifyBookingDate.Enabled = false;
                barCheckItemReNotifyReverseOrder.Enabled = false;
                barCheckItemReNotifyChangeAmountSign.Enabled = false;
            }

            if (!dorvaRelRepository.Instance.SecurityRep.CurrentLoggedSecurityUserSecurityAttributes.AllowPrintTransactions)
            {
                barSubItemTransactionPrint.Enabled = false;
            }

            if (!dorvaRelRepository.Instance.SecurityRep.CurrentLoggedSecurityUserSecurityAttributes.AllowImportTransactionsFrom)
            {
                barSubItemTransactionsImport.Enabled = false;
            }

            if (!dorvaRelRepository.Instance.SecurityRep.CurrentLoggedSecurityUserSecurityAttributes.AllowDownloadTransactionsFrom)
            {
                barSubItemTransactionDownload.Enabled = false;
            }


            if (!dorvaRelRepository.Instance.SecurityRep.CurrentLoggedSecurityUserSecurityAttributes.AllowExportTransactionsTo)
            {
                barSubItemTransactionExportTo.Enabled = false;
            }

            if (!dorvaRelRepository.Instance.SecurityRep.CurrentLoggedSecurityUserSecurityAttributes.AllowExportPaymentOrders)
            {
                barButtonItemExportPaymentOrders.Enabled = false;
            }


            if (!dorvaRelRepository.Instance.SecurityRep.CurrentLoggedSecurityUserSecurityAttributes.AllowAccessAboutProgramScreen)
            {
                ribbonPageAbout.Visible = false;
            }

            if (!dorvaRelRepository.Instance.SecurityRep.CurrentLoggedSecurityUserSecurityAttributes.AllowEditAppSettings)
            {
                barButtonItemAppSettings.Enabled = false;
            }

            if (!dorvaRelRepository.Instance.SecurityRep.CurrentLoggedSecurityUserSecurityAttributes.AllowEditUsersAndSecurity)
            {
                barButtonItemUsersAndSecurity.Enabled = false;
            }

            if (!dorvaRelRepository.Instance.SecurityRep.CurrentLoggedSecurityUserSecurityAttributes.AllowEditRefTables)
            {
                barButtonItemSystemRefTables.Enabled = false;
            }

            if (!dorvaRelRepository.Instance.SecurityRep.CurrentLoggedSecurityUserSecurityAttributes.AllowGenerateReport)
            {
                barSubItemTransactionsReports.Enabled = false;
            }

            if (!dorvaRelRepository.Instance.SecurityRep.CurrentLoggedSecurityUserSecurityAttributes.AllowAccessMojaFirmaScreen)
            {
                ribbonPageMojaFirma.Visible = false;
            }
        }

        /// <summary>
        /// Runs the startup sequence in order. Session management is initialized and its
        /// configuration loaded before the controls are set up; then controls, security, plugins
        /// and accounts are prepared under a wait cursor. License, caption, error reporting and
        /// update checks follow after the cursor is restored.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            // The external service points and session manager are set up before InitCtrl, so
            // anything InitCtrl or the account loading relies on from them is already in place.
            dorvaRelApp.InitExternalServicePoints();

            dorvaRelApp.InitSessionManager();
            dorvaRelApp.LoadSessionManagerConfig();

            try
            {
                Cursor.Current = Cursors.WaitCursor;


                // When the startup parameters contain this flag, the web-request layer is switched
                // to TLS 1.2 only. This happens before plugins and accounts are loaded, so those
                // steps already run with the setting in effect.
                if (AppConfiguration.Instance.ApplicationStartupParams.Contains("-ForceUseTLS_1_2_Only"))
                {
                    WebRequestBase.ForceUseTLS_1_2_Only = true;
                }
                


                // InitCtrl must precede ApplySecurity and the page choice below, because both hide
                // or disable items and the page choice reads the resulting Visible flags.
                InitCtrl();

                ApplySecurity();

                try
                {
                    // A failure while loading plugins is caught here, so startup continues with
                    // accounts and the rest of the sequence.
                    LoadPluginAssembles();
                }
                catch (Exception ex)
                {                    
                    // Only exceptions whose message contains one of these two markers produce an
                    // alert, advising the user to check the Windows application control policy or
                    // unblock the installer file. Other plugin-load exceptions are not reported by
                    // this block.
                    if (ex.Message.Contains("Zasady kontroli aplikacji") || ex.Message.Contains("HRESULT: 0x800711C7"))
                    {
                        ErrorSink.Instance.ShowAlert("Sprawdź ustawienia zasad kontroli aplikacji w systemie Windows lub odblokuj pakiet instalacyjny we właściwościach pliku *.exe, przed jego instalacją.", dorvaRelUI.MainFormAppName + "- Błąd ładowania pluginów!", true);
                    }                    
                }

                LoadAndBindAccounts();

                // This picks the first page left visible after security, in the fixed order
                // accounts, transactions, about, then MojaFirma. For example, a user denied the
                // accounts screen but allowed transactions starts on the transactions page.
                DevExpress.XtraBars.Ribbon.RibbonPage rp = null;
                if (ribbonPageMyAccounts.Visible) rp = ribbonPageMyAccounts;
                else if (ribbonPageAccountTransactions.Visible) rp = ribbonPageAccountTransactions;
                else if (ribbonPageAbout.Visible) rp = ribbonPageAbout;
                else if (ribbonPageMojaFirma.Visible) rp = ribbonPageMojaFirma;
                
                // If security hid all four pages, rp stays null, the selected page is not changed,
                // and OpenDockedWindow still receives null.
                if (rp != null)
                {
                    ribbonControlMain.SelectedPage = rp;
                }

                OpenDockedWindow(rp);
            }
            finally
            {
                // The finally block restores the normal cursor even when a step above throws, so
                // the window is never left showing the wait cursor.
                Cursor.Current = Cursors.Arrow;
            }


            // License validation and the caption come after the controls and accounts are ready;
            // the caption reads the current user and license values at this point.
            ValidateLicensePolicy();

            SetApplicationCaption();

            SetLicenseLimitedAndBetaFeatures();

            // These two error-reporting settings are applied only after all the steps above have
            // run. Silent mode is the inverse of the ShowErrors setting, so ShowErrors false makes
            // IsSilentMode true.
            ErrorSink.Instance.IsSilentMode = !ConfigurationManager.Instance.GeneralSettings.ShowErrors;
            ErrorSink.Instance.ReportErrorsByEmail = ConfigurationManager.Instance.GeneralSettings.ReportErrorsByEmail;

            AutoStartScript();

            // Startup passes true to this check, while the Activated handler passes false on each
            // activation.
            CheckForUpdatesAndRevokedVersions(true);
            // This only shows an informational message when connection pooling is off; startup
            // continues the same way either way.
            if (!ConfigurationManager.Instance.MonitorSettings.SessionManagerPoolingEnabled)
            {
                ErrorSink.Instance.ShowInformation("Wykryto nieoptymalną konfigurację programu." + Environment.NewLine + "Włącz opcję ponownego użycia otwartych połączeń w ustawieniach dla tego użytkownika.");
            }

            Classes.WebBrowser.WebBrowserConsumerWebView2.CleanUp();
        }

        /// <summary>
        /// Runs on each activation of the window, including the first, and repeats the update check
        /// with false, unlike the call from FormMain_Load.
        /// </summary>
        private void XtraFormMain_Activated(object sender, EventArgs e)
        {
            CheckForUpdatesAndRevokedVersions(false);
        }

        /// <summary>
        /// Builds the window title from a fixed product name, the app version, the database name,
        /// the logged-in user name and the license. An unregistered license shows DEMO in the last
        /// field and adds nothing more. A registered one shows its license ID, then the days left
        /// of free updates and the end date in brackets.
        /// </summary>
        private void SetApplicationCaption()
        {            
            LicenseSettings l = ConfigurationManager.Instance.LicenseSettings;
            this.Text = string.Format("{0} {1} - baza: {2} - użytkownik: {3} - licencja: {4}",
                "emSzmal", dorvaRelApp.APP_VER, dorvaRelRepository.DBName,
                dorvaRelApp.SecurityManager.CurrentLoggedSecurityUser.SecurityUserName,
                (l.IsRegisteredVersion ? l.LicenseID : "DEMO"));

            if (l.IsRegisteredVersion)
            {
                this.Text += ", pozostałe dni okresu bezpłatnych aktualizacji: " + l.LicenseValidToDaysLeft;
                // The end date uses the yyyy-MM-dd pattern with the invariant culture, so it reads
                // the same whatever regional settings the user has.
                this.Text += " (do " + l.LicenseValidTo.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture) + ")";
            }
        }
    }
}
