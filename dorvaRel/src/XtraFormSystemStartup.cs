/*
 * Collects SQL Server connection settings and drives application startup. Load fills the server
 * and database lists from the saved settings, the database history and network discovery, and
 * starts at once when the settings are protected. The OK click builds a connection string,
 * replaces the repository singleton and passes a snapshot of the options to the install worker.
 * That worker restores, tests, creates or backs up the database, upgrades it and initializes the
 * repository, reporting status text to the UI thread. A second worker loads context views in
 * parallel, and the two meet at an AutoResetEvent before repository Init. The completion handler
 * shows the error by its kind, or saves the settings with an encrypted password and closes the
 * dialog with OK.
 */
using DevExpress.XtraEditors;
using dorvaRel.Configuration;
using dorvaRel.ORM;
using dorvaRel.ORM.Repositories;
using dorvaRel.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using dorvaRel.ORM.Models.Aplikacja;

namespace dorvaRel
{
    /// <summary>
    /// The Cancel button closes the dialog with DialogResult.Cancel, and only a successful install
    /// run closes it with OK; both buttons are disabled while the run is in progress.
    /// </summary>
    public class XtraFormSystemStartup : MyXtraForm
    {
        /// <summary>
        /// Holds the two binding sources created with this container, so they are disposed together
        /// in Dispose.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Receives a StartupParams snapshot as its argument; its DoWork, ProgressChanged and
        /// RunWorkerCompleted handlers are wired in InitializeComponent.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorkerInstall;
        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraEditors.MarqueeProgressBarControl marqueeProgressBarControl1;
        private DevExpress.XtraEditors.LabelControl labelControlStatus;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditServer;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditDatabase;
        private DevExpress.XtraEditors.TextEdit textEditPassword;
        private DevExpress.XtraEditors.TextEdit textEditLogin;
        private DevExpress.XtraEditors.CheckEdit checkEditUseUserAndPass;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupProgressBar;
        /// <summary>
        /// Typed to HostDatabaseData for the designer; Load rebinds the lookup editors to
        /// listServers and listDatabases instead.
        /// </summary>
        private BindingSource bindingSourceServers;
        private BindingSource bindingSourceDatabases;
        /// <summary>
        /// Backing list of the server editor; entries carry only Server, and every add path checks
        /// the name first so an entry appears once.
        /// </summary>
        private List<HostDatabaseData> listServers = new List<HostDatabaseData>();
        /// <summary>
        /// Backing list of the database editor; after a successful run with saving enabled, the
        /// whole list is stored as the database history.
        /// </summary>
        private List<HostDatabaseData> listDatabases = new List<HostDatabaseData>();
        private CheckBox checkBoxSaveDatabaseSettings;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        /// <summary>
        /// Started from the install worker's DoWork after InitDBConfiguration, so it runs on a pool
        /// thread in parallel with the remaining install steps.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorkerEFLoader;
        /// <summary>
        /// Starts unsignaled; each WaitOne in DoWork consumes one Set from the loader's completion,
        /// so every run needs its own loader completion.
        /// </summary>
        private AutoResetEvent areEFLoadingFinished = new AutoResetEvent(false);
        private DevExpress.XtraEditors.CheckEdit checkEditUseSSL;
        private DevExpress.XtraEditors.ButtonEdit buttonEditRestoreDatabaseBAKFilePath;
        private DevExpress.XtraEditors.CheckEdit checkEditRestoreDatabaseFromBackup;
        private DevExpress.XtraEditors.MemoEdit memoEditServiceSQL;
        private DevExpress.XtraEditors.CheckEdit checkEditCreateDatabaseBackup;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroupSQL;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupTabDatabase;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemServer;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDatabase;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemUseSSL;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupTabSQLAuth;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupTabDatabaseBackup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupParametryStartowe;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSQL;
        private CheckEdit checkEditOverrideExisitngDB;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private TextEdit textEditRestoreDatabaseBAKDatabase;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemRestoreDatabaseBAKDatabase;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private TextEdit textEditRestoreDatabaseDestinationDatabase;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemRestoreDatabaseDestinationDatabase;
        private CheckEdit checkEditMoveDBFiles;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private TextEdit textEditStartupParams;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemStartupParams;
        private CheckEdit checkEditCreateNewDBIfNotExists;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemUseNewDBIfNotExists;

        public XtraFormSystemStartup()
        {
            // Builds the controls and wires every event handler; no settings are read until Load.
            InitializeComponent();
        }

        private void XtraFormSystemStartup_Load(object sender, EventArgs e)
        {
            try
            {
                // Runs before the saved settings are read; a failure is only shown to the user,
                // and loading continues.
                dorvaRelApp.InstallZipHotFixes();
            }
            catch (Exception ex)
            {
                ErrorSink.Instance.ShowError("Wystąpił błąd podczas wczytywania pakietu aktualizacji Hot Fix.\r\nSzczegóły:\r\n" + ex.Message);
            }

            // Always opens on the first tab page, the server and database page, whatever tab the
            // designer last selected.
            tabbedControlGroupSQL.SelectedTabPageIndex = 0;
            // Pre-filled from the application command; the OK click writes the possibly edited
            // text back to the configuration.
            textEditStartupParams.Text = dorvaRelApp.Command;

            // A backup is proposed only on the first start after an update and never in debug
            // mode.
            checkEditCreateDatabaseBackup.Checked = !dorvaRelApp.IsDebugMode && dorvaRelApp.IsFirstStartupAfterUpdate();

            bool isProtected;
            bool securityException;
            // Returns the saved connection settings and sets two flags: isProtected locks the
            // dialog and starts at once, and securityException turns off server discovery.
            DatabaseData appDBData = dorvaRelApp.GetDatabaseData(out isProtected, out securityException);
            if (!string.IsNullOrEmpty(appDBData.Server))
            {
                // The saved server goes in first, so the discovery loop below skips a discovered
                // name equal to it.
                listServers.Add(new HostDatabaseData { Server = appDBData.Server });
            }
            if (!string.IsNullOrEmpty(appDBData.Database))
            {
                listDatabases.Add(new HostDatabaseData { Database = appDBData.Database });
            }
            if (appDBData.DatabaseHistory != null)
            {
                // The current database is already first in the list; history entries equal to it
                // are skipped to avoid a duplicate.
                listDatabases.AddRange(appDBData.DatabaseHistory.Where(w => w != appDBData.Database).Select(s => new HostDatabaseData { Database = s }));
            }

            // Network discovery of servers is skipped when reading the settings raised a security
            // exception.
            if (!securityException)
            {
                try
                {
                // GetDataSources returns one row per visible instance, with ServerName and
                // InstanceName columns.
                foreach (DataRow row in SqlDataSourceEnumerator.Instance.GetDataSources().Rows)
                {
                    string sqlServerName = "";
                    // A named instance is joined as server and instance, so ServerName "PC1" with
                    // InstanceName "SQLEXPRESS" becomes "PC1\SQLEXPRESS"; an empty InstanceName
                    // means the default instance, written as the server name alone.
                    if (!string.IsNullOrEmpty(row["InstanceName"].ToString()))
                    {
                        sqlServerName = row["ServerName"].ToString() + "\\" + row["InstanceName"].ToString();
                    }
                    else
                    {
                        sqlServerName = row["ServerName"].ToString();
                    }
                    // The comparison is an exact string match, so names that differ only in letter
                    // case are both listed.
                    if (!listServers.Any(c => c.Server == sqlServerName)) listServers.Add(new HostDatabaseData { Server = sqlServerName });
                }
                }
                // Mono's SqlClient has no network discovery of SQL Server instances.
                catch (NotImplementedException) { }
            }

            // Fallbacks so the editors always have at least one entry to select, letting the [0]
            // lookups below never fail.
            if (listServers.Count == 0) listServers.Add(new HostDatabaseData { Server = @".\SQLEXPRESS2017" });
            if (listDatabases.Count == 0) listDatabases.Add(new HostDatabaseData { Database = "dorvaRel" });

            // DisplayMember and ValueMember are both the name column, so EditValue is the plain
            // name string that the OK click reads with "as string".
            this.lookUpEditServer.Properties.DataSource = listServers;
            this.lookUpEditDatabase.Properties.DataSource = listDatabases;

            // Wczytaj pamiętane ustawienia
            if (!string.IsNullOrEmpty(appDBData.Server))
                this.lookUpEditServer.EditValue = listServers.Where(w => w.Server == appDBData.Server).Select(s => s.Server).FirstOrDefault();
            else
                this.lookUpEditServer.EditValue = listServers[0].Server;

            // As with the server above, a saved name was put into the list earlier, so the lookup
            // returns the saved name itself; with no saved name the first list entry is selected.
            if (!string.IsNullOrEmpty(appDBData.Database))
                this.lookUpEditDatabase.EditValue = listDatabases.Where(w => w.Database == appDBData.Database).Select(s => s.Database).FirstOrDefault();
            else
                this.lookUpEditDatabase.EditValue = listDatabases[0].Database;

            // Setting Checked raises CheckedChanged, which enables the login and password boxes
            // that the designer leaves disabled.
            if (appDBData.SqlAuth)
            {
                this.checkEditUseUserAndPass.Checked = true;
                this.textEditLogin.EditValue = appDBData.SqlAuthLogin;

                // Secured marks an encrypted password; settings saved by this form always set it,
                // and a password without the flag is shown as stored.
                if (appDBData.Secured)
                    this.textEditPassword.EditValue = dorvaRelApp.Encrypter.Decrypt(appDBData.SqlAuthPassword);
                else
                    this.textEditPassword.EditValue = appDBData.SqlAuthPassword;
            }

            if (appDBData.UseSSL)
            {
                // Feeds builder.Encrypt on the OK click.
                this.checkEditUseSSL.Checked = true;
            }

            // When the stored settings are protected the user cannot edit or cancel, and the
            // connection starts at once with the loaded values.
            if (isProtected)
            {
                simpleButtonOK.Enabled = simpleButtonCancel.Enabled = false;
                // The click handler runs the same check as a real click: when the saved server or
                // database is empty nothing starts, and both buttons stay disabled because only
                // RunWorkerCompleted enables them again.
                this.simpleButtonOK_Click(this, EventArgs.Empty);
            }
        }

        private void simpleButtonOK_Click(object sender, EventArgs e)
        {
            // Stored before validation, so the startup parameters are set even when server or
            // database is empty and nothing else happens.
            dorvaRel.Configuration.AppConfiguration.Instance.ApplicationStartupParams = textEditStartupParams.Text ?? "";

            // Nothing starts unless both a server and a database are chosen.
            if (!string.IsNullOrEmpty(this.lookUpEditServer.EditValue as string) && !string.IsNullOrEmpty(this.lookUpEditDatabase.EditValue as string))
            {
                // Status and marquee are set here on the UI thread before the worker starts; later
                // status texts arrive through ReportProgress.
                labelControlStatus.Text = "Łączenie do bazy danych...";
                marqueeProgressBarControl1.Properties.Stopped = false;

                // Both values are already known to be non-empty strings at this point; the ?? only
                // guards the types.
                string server = this.lookUpEditServer.EditValue as string ?? "";
                string database = this.lookUpEditDatabase.EditValue as string ?? "";

                // Defaults used when the server field carries no timeout numbers.
                int connectionTimeout = BaseRepository.ConnectionTimeout;
                int commandTimeout = BaseRepository.CommandTimeout;

                // The server field may carry up to two space-separated integers after the name:
                // "host\inst 30 600" gives connection timeout 30 and command timeout 600; a
                // non-numeric token makes int.Parse throw.
                string[] serverSplit = server.Split(' ');
                if (serverSplit.Length > 1)
                {
                    connectionTimeout = int.Parse(serverSplit[1]);
                }

                if (serverSplit.Length > 2)
                {
                    commandTimeout = int.Parse(serverSplit[2]);
                }

                // Keeps only the first token as the data source, so "host\inst 30 600" becomes
                // "host\inst"; a server name that itself contains a space would be cut here too.
                server = string.Join(" ", serverSplit, 0, serverSplit.Length > 1 ? 1 : serverSplit.Length);

                // For "PC1\SQLEXPRESS" with database "dorvaRel" and the default options, this
                // yields Windows authentication, MARS and pooling on, and Encrypt set from the SSL
                // checkbox.
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
                builder.DataSource = server;
                builder.ConnectTimeout = connectionTimeout;
                // A catalog that does not exist surfaces later as SQL error 4060 from
                // TestDatabase.
                builder.InitialCatalog = database;
                builder.Encrypt = checkEditUseSSL.Checked;

                // Login and password come straight from the text boxes when SQL authentication is
                // ticked; otherwise integrated Windows authentication is used and the text boxes
                // are ignored.
                if (checkEditUseUserAndPass.Checked)
                {
                    builder.UserID = textEditLogin.Text;
                    builder.Password = textEditPassword.Text;
                }
                else
                {
                    builder.IntegratedSecurity = true;
                }

                // Pooling stays on, which is why the worker clears all pools after creating a
                // database and after a failed step.
                builder.MultipleActiveResultSets = true;
                builder.Pooling = true;

                // The singleton is replaced on every click, so a retry after a failure uses a new
                // instance built from the current form values; SQL scripts are read from the "sql"
                // folder under the startup path.
                dorvaRelRepository.Instance = dorvaRelRepository.CreateInstance(builder.ToString(), Path.Combine(AppConfiguration.Instance.ApplicationStartupPath, "sql"), connectionTimeout, commandTimeout);
                dorvaRelRepository.DBName = builder.InitialCatalog;

                // Disabled for the duration of the run and re-enabled only in RunWorkerCompleted.
                this.checkBoxSaveDatabaseSettings.Enabled = simpleButtonOK.Enabled = simpleButtonCancel.Enabled = false;

                // Control values are copied here on the UI thread because DoWork must not read
                // controls; the snapshot also fixes the options for the whole run.
                var paramsData = new StartupParams
                {
                    CreateNewDBIfNotExists = checkEditCreateNewDBIfNotExists.Checked,
                    CreateDBBackup = checkEditCreateDatabaseBackup.Checked,
                    RestoreDBBackup = checkEditRestoreDatabaseFromBackup.Checked,
                    BackupFilePath = buttonEditRestoreDatabaseBAKFilePath.Text,
                    BackupDatabaseName = textEditRestoreDatabaseBAKDatabase.Text,
                    DestinationDatabaseName = textEditRestoreDatabaseDestinationDatabase.Text,
                    OverrideExisitngDB = checkEditOverrideExisitngDB.Checked,
                    MoveDBFiles = checkEditMoveDBFiles.Checked,

                    ServiceSQL = ""
                };

                // The service script is taken only when the first line is a license ID and the
                // second equals the key derived from it; otherwise ServiceSQL stays empty and no
                // script runs.
                if (this.memoEditServiceSQL.Lines.Length >= 2)
                {
                    // Both header lines are trimmed before the check, so surrounding spaces in the
                    // memo do not matter.
                    string licenseID = this.memoEditServiceSQL.Lines[0].Trim();
                    string passwordHash = this.memoEditServiceSQL.Lines[1].Trim();

                    // The expected second line is derived from the first line only; no other part
                    // of the memo enters the check.
                    string serviceSQLCode = LicenseKeyHelper.GetKeyForLicenseID2(licenseID);
                    if (serviceSQLCode == passwordHash)
                    {
                        paramsData.ServiceSQL = this.memoEditServiceSQL.Text.Trim();
                        // Both header values are removed with Replace, so any other occurrence of
                        // the same text inside the script body is removed as well.
                        paramsData.ServiceSQL = paramsData.ServiceSQL.Replace(licenseID, "");
                        paramsData.ServiceSQL = paramsData.ServiceSQL.Replace(passwordHash, "");
                    }
                }

                // A second click while the worker runs is ignored; the buttons are disabled above
                // as well.
                if (!backgroundWorkerInstall.IsBusy)
                    backgroundWorkerInstall.RunWorkerAsync(paramsData);
                    
            }
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            // Reachable only while no run is in progress, because the button is disabled until the
            // worker completes.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Runs on the worker thread: optional restore, connection test, optional create or backup,
        /// configuration, service script, upgrade, then repository init. Status text goes through
        /// ReportProgress because controls must not be touched from here.
        /// </summary>
        private void backgroundWorkerInstall_DoWork(object sender, DoWorkEventArgs e)
        {
            // The snapshot built by the OK click; it is the only source of options for this run.
            StartupParams startupParams = (StartupParams)e.Argument;

            // Becomes true only in the 4060 branch below, when the user allowed creating a missing
            // database.
            bool createDB = false;

            try
            {
                if (startupParams.RestoreDBBackup)
                {
                    backgroundWorkerInstall.ReportProgress(0, "Przywracanie kopii zapasowej...");
                    // The restore runs before the connection test, so the test and all later steps
                    // work against the restored database.
                    dorvaRelRepository.Instance.SystemRep.RestoreDBBackup(startupParams.BackupFilePath, startupParams.BackupDatabaseName, startupParams.DestinationDatabaseName, startupParams.OverrideExisitngDB, startupParams.MoveDBFiles);
                }
            }
            catch (SqlException)
            {
                throw;
            }

            try
            {
                backgroundWorkerInstall.ReportProgress(0, "Uruchamiane systemu...");
                // Two messages are reported back to back, so the label mostly shows the second
                // one.
                backgroundWorkerInstall.ReportProgress(0, "Otwieranie połączenia...");
                // TestDatabase and then InitDBSchema; a SqlException from either is classified
                // below by severity and number.
                dorvaRelRepository.Instance.SystemRep.TestDatabase();
                dorvaRelRepository.Instance.InitDBSchema();
            }
            catch (SqlException ex)
            {
                // Severity 20 and above is treated as a connection-level failure and wrapped with
                // the SQL error number in the message; 1225 gets an extra hint to check that the
                // server service is running.
                if (ex.Class >= 20)
                {
                    if (ex.Number == 1225)
                    {
                        throw new Exception(string.Format("Wystąpił problem z połączeniem do bazy danych SQL Server ({0}).\r\nSprawdź, czy usługa o nazwie SQL Server (NAZWA_INSTANCJI) jest uruchomiona.\r\nSzczegóły:\r\n{1}", ex.Number, ex.Message), ex);
                    }
                    else
                    {
                        throw new Exception(string.Format("Wystąpił problem z połączeniem do bazy danych SQL Server ({0}).\r\nSzczegóły:\r\n{1}", ex.Number, ex.Message), ex);
                    }
                }
                else
                {
                    // Errors below severity 20 are sorted by number: timeout, missing database, or
                    // anything else.
                    switch (ex.Number)
                    {
                        // -2 is the client-side timeout number; the user is told to retry.
                        case -2:
                            throw new Exception(string.Format("Serwer bazy danych nie odpowiedział w wyznaczonym czasie - spróbuj ponownie ({0}).", ex.Number), ex);
                        // Error 4060 (cannot open the requested database) is the only case that
                        // leads to creating a database, and only when the user asked for it;
                        // createDB then drives the next block.
                        case 4060:
                            if (startupParams.CreateNewDBIfNotExists)
                            {
                                createDB = true;
                            }
                            else
                            {
                                throw new Exception(string.Format("Podana baza danych nie istnieje na wskazanym serwerze ({0}).\r\nZaznacz opcję \"Utwórz nową bazę danych, jeśli nie istnieje\", aby założyć nową bazę danych dla programu emSzmal 3.", ex.Number), ex);
                            }
                            break;
                        default:
                            // Any other SQL error reaches RunWorkerCompleted unchanged and is
                            // reported through the SqlException branch there.
                            throw;
                    }
                }
            }

            try
            {
                // A newly created database gets the install script and skips the backup, since
                // there is nothing to back up yet.
                if (createDB)
                {
                    backgroundWorkerInstall.ReportProgress(0, "Tworzenie nowej bazy danych...");
                    // Created through the repository already built for this catalog.
                    dorvaRelRepository.Instance.SystemRep.CreateEmptyDB();

                    // Pooled connections opened before the database existed are dropped, and the
                    // pause gives the new database time to become available before the schema is
                    // read again.
                    SqlConnection.ClearAllPools();
                    Thread.Sleep(5000);
                    // Repeats the schema step that failed with 4060 before the database existed.
                    dorvaRelRepository.Instance.InitDBSchema();

                    backgroundWorkerInstall.ReportProgress(0, "Inicjacja nowej bazy danych...");
                    // Fills the new, empty database; UpgradeDB then finds it non-empty and runs
                    // only the version check and upgrade.
                    dorvaRelRepository.Instance.SystemRep.RunSQLInstallScript();
                }
                else if (startupParams.CreateDBBackup)
                {
                    backgroundWorkerInstall.ReportProgress(0, "Tworzenie kopii zapasowej...");
                    // Only for a database that already existed, since the create branch takes
                    // precedence.
                    dorvaRelRepository.Instance.SystemRep.CreateDBBackup();
                }

                // Runs after any create, restore or backup, and before the loader is started.
                dorvaRelRepository.Instance.InitDBConfiguration();

                // Started only after InitDBConfiguration so view loading overlaps with the service
                // script and the upgrade; starting it a second time while it still runs would
                // throw.
                this.backgroundWorkerEFLoader.RunWorkerAsync();

                if (!string.IsNullOrEmpty(startupParams.ServiceSQL))
                {
                    backgroundWorkerInstall.ReportProgress(0, "Wykonywanie skryptu serwisowego...");
                    // Runs before UpgradeDB, so the script sees the database at its current
                    // version.
                    dorvaRelRepository.Instance.SystemRep.ExecuteServiceSQL(startupParams.ServiceSQL);
                }

                backgroundWorkerInstall.ReportProgress(0, "Aktualizacja bazy danych...");
                // A database newer than the application throws a plain Exception here; it is not a
                // SqlException, so it skips the pool clearing below and reaches RunWorkerCompleted
                // as a general error.
                UpgradeDB();

                backgroundWorkerInstall.ReportProgress(0, "Inicjalizacja dostępu do bazy...");
                // Blocks until backgroundWorkerEFLoader_RunWorkerCompleted sets the event; Init
                // must not run before the context views are loaded, and if the loader never
                // completes this wait does not return.
                this.areEFLoadingFinished.WaitOne();
                // Runs only after both the install steps and the view loading have finished.
                dorvaRelRepository.Instance.Init();
                // The last status text, which stays visible only until the completion handler
                // closes the dialog.
                backgroundWorkerInstall.ReportProgress(0, "Zakończono pomyślnie.");
            }
            catch (SqlException)
            {
                // Pools are cleared so a later retry from this dialog does not reuse connections
                // from the failed attempt; an error while clearing must not hide the original
                // exception.
                try
                {
                    SqlConnection.ClearAllPools();
                }
                catch { }
                throw;
            }
        }

        /// <summary>
        /// Order matters: fill an empty database, reject a database newer than the application,
        /// then upgrade.
        /// </summary>
        private void UpgradeDB()
        {
            // An existing but empty database is filled by the install script before the version
            // check, so the check always sees an initialized schema.
            if (dorvaRelRepository.Instance.SystemRep.IsDatabaseEmpty())
            {
                dorvaRelRepository.Instance.SystemRep.RunSQLInstallScript();
            }

            // The version string has its dots removed and is read as a number, so "3.1.2" becomes
            // 312; the database is rejected when its recorded version is higher.
            long curentAppVersion = long.Parse(dorvaRelApp.APP_VER.Replace(".", ""));
            // The database version read through plain SQL is compared as a number with the
            // dot-free application version.
            if (dorvaRelRepository.Instance.SystemRep.GetLatestSystemVersionNumerPureSQL() > curentAppVersion)
                throw new Exception("Wersja bazy danych jest nowsza niż wersja aplikacji. Wymagana aktualizacja aplikacji.");

            // Reached only when the database version is not higher than the application version.
            dorvaRelRepository.Instance.SystemRep.UpgradeDB();
        }

        /// <summary>
        /// Re-enables the controls in every case; only a successful run may save settings and close
        /// the dialog with OK.
        /// </summary>
        private void backgroundWorkerInstall_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.checkBoxSaveDatabaseSettings.Enabled = simpleButtonOK.Enabled = simpleButtonCancel.Enabled = true;

            if (e.Error != null)
            {
                // The marquee is stopped only on failure, since on success the dialog closes right
                // away.
                marqueeProgressBarControl1.Properties.Stopped = true;
                labelControlStatus.Text = "Operacja przerwana.";

                if (e.Error is SqlException)
                {
                    SqlException ex = (SqlException)e.Error;

                    // MSDTC failures are recognized by a fragment of the message text and get
                    // instructions to start the Windows service instead of the raw details.
                    if (ex.Message.Contains("MSDTC on server"))
                    {
                        ErrorSink.Instance.ShowError("Usługa MSDTC jest niedostępna.\r\nWłącz usługę o nazwie \"Koordynator transakcji rozproszonych\" (\"Distributed Transaction Coordinator\") w\r\nPanel sterowania > Narzędzia administracyjne > Usługi");
                    }
                    else
                    {
                        // Shows server, number and state, the message, the inner message if any,
                        // and the stack trace.
                        ErrorSink.Instance.ShowError(string.Format("Wystąpił problem z serwerem bazy danych {0} ({1}/{2}).\r\n{3}\r\n{4}\r\n\r\nŹródło błędu:\r\n{5}",
                            ex.Server,
                            ex.Number, ex.State,
                            ex.Message,
                            ex.InnerException == null ? "Szczegółowe dane są niedostępne." : ex.InnerException.Message,
                            ex.StackTrace));
                    }
                }
                else
                {
                    // The wrappers thrown in DoWork for severity 20 and above, timeout -2 and
                    // error 4060 keep the SqlException as InnerException, so they land here with
                    // class, number and server shown after the user-facing text.
                    if (e.Error.InnerException != null && e.Error.InnerException is SqlException)
                    {
                        SqlException ie = (SqlException)e.Error.InnerException;
                        ErrorSink.Instance.ShowError(string.Format("{0} ({1}/{2})\r\n\r\n{3}:\r\n{4}\r\n\r\nŹródło błędu:\r\n{5}", e.Error.Message,
                            ie.Class, ie.Number, ie.Server, ie.Message, ie.StackTrace == null ? "Szczegółowe dane są niedostępne." : ie.StackTrace));
                    }
                    else
                    {
                        // Other failures, such as the version check in UpgradeDB or an invalid
                        // timeout number, show message and stack trace.
                        ErrorSink.Instance.ShowError("Wystąpił błąd podczas uruchamiania aplikacji:" + Environment.NewLine + e.Error.Message + Environment.NewLine + "Źródło błędu:" + Environment.NewLine + e.Error.StackTrace);
                    }
                }
            }
            else
            {
                // Settings are saved only after a successful run and only when "remember" is
                // ticked.
                if (checkBoxSaveDatabaseSettings.Checked)
                {
                    DatabaseData appDBData = new DatabaseData();
                    // Text is used rather than EditValue, so a name typed in this session is saved
                    // as shown.
                    appDBData.Server = this.lookUpEditServer.Text;
                    appDBData.Database = this.lookUpEditDatabase.Text;
                    // The whole list shown in the database editor, including names typed in during
                    // this session, is saved as history.
                    appDBData.DatabaseHistory = ((List<HostDatabaseData>)this.lookUpEditDatabase.Properties.DataSource).Select(s => s.Database).ToList();
                    appDBData.SqlAuth = checkEditUseUserAndPass.Checked;
                    appDBData.SqlAuthLogin = this.textEditLogin.Text;
                    appDBData.SqlAuthPassword = this.textEditPassword.Text;
                    appDBData.UseSSL = this.checkEditUseSSL.Checked;
                    // The password is always stored encrypted, so Load decrypts it whenever
                    // Secured is set.
                    appDBData.Secured = true;

                    // Encrypter.Encrypt is paired with the Decrypt call in Load when Secured is
                    // set.
                    appDBData.SqlAuthPassword = dorvaRelApp.Encrypter.Encrypt(appDBData.SqlAuthPassword);

                    dorvaRelApp.SaveDatabaseData(appDBData);
                }

                // Setting DialogResult on a modal form is enough to end it; Close follows the same
                // path as Cancel.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void backgroundWorkerInstall_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread; every ReportProgress call in this form passes a string as
            // user state.
            labelControlStatus.Text = e.UserState.ToString();
        }

        /// <summary>
        /// A typed name is added only when it is new; for a name already in the list the event is
        /// left unhandled and the editor selects the existing entry.
        /// </summary>
        private void lookUpEditServer_ProcessNewValue(object sender, DevExpress.XtraEditors.Controls.ProcessNewValueEventArgs e)
        {
            // The typed text is trimmed, so " PC1 " is added as "PC1", and a name already listed
            // is not added again.
            string server = e.DisplayValue.ToString().Trim();
            if (!listServers.Any(a => a.Server == server))
            {
                listServers.Add(new HostDatabaseData { Server = server });
                // Handled tells the editor that the value was added to its data source, so it can
                // select the new entry.
                e.Handled = true;
            }
        }

        private void lookUpEditDatabase_ProcessNewValue(object sender, DevExpress.XtraEditors.Controls.ProcessNewValueEventArgs e)
        {
            string database = e.DisplayValue.ToString().Trim();
            if (!listDatabases.Any(a => a.Database == database))
            {
                // Names added here become part of the database history saved after a successful
                // run.
                listDatabases.Add(new HostDatabaseData { Database = database });
                e.Handled = true;
            }
        }

        private void checkEditUseUserAndPass_CheckedChanged(object sender, EventArgs e)
        {
            // Login and password can be edited only while SQL authentication is ticked.
            bool enabled = checkEditUseUserAndPass.Checked;
            textEditLogin.Enabled = enabled;
            textEditPassword.Enabled = enabled;
        }

        private void backgroundWorkerEFLoader_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a pool thread while the install worker continues with the service script and
            // the upgrade.
            dorvaRelRepository.LoadDBContextViewsIntoAppDomain();
        }

        private void backgroundWorkerEFLoader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The event is set whether or not loading raised an error, because e.Error is not
            // inspected here; the install worker then goes on to Init.
            this.areEFLoadingFinished.Set();
        }

        private void buttonEditRestoreDatabaseBAKFilePath_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The dialog is disposed after use; cancelling it leaves the current path unchanged.
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.DefaultExt = "bak";
                // Only .bak files are offered in the picker, but the path box itself accepts any
                // typed text.
                dialog.Filter = "Pliki kopii zapasowej (*.bak)|*.bak";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    buttonEditRestoreDatabaseBAKFilePath.Text = dialog.FileName;
                }
            }
        }

        /// <summary>
        /// All five restore controls follow this checkbox; the designer starts them disabled.
        /// </summary>
        private void checkEditRestoreDatabaseFromBackup_CheckedChanged(object sender, EventArgs e)
        {
            if (checkEditRestoreDatabaseFromBackup.Checked)
            {
                checkEditOverrideExisitngDB.Enabled = true;
                checkEditMoveDBFiles.Enabled = true;
                textEditRestoreDatabaseBAKDatabase.Enabled = true;
                buttonEditRestoreDatabaseBAKFilePath.Enabled = true;
                textEditRestoreDatabaseDestinationDatabase.Enabled = true;
            }
            else
            {
                checkEditOverrideExisitngDB.Enabled = false;
                checkEditMoveDBFiles.Enabled = false;
                textEditRestoreDatabaseBAKDatabase.Enabled = false;
                buttonEditRestoreDatabaseBAKFilePath.Enabled = false;
                textEditRestoreDatabaseDestinationDatabase.Enabled = false;
            }

            // Called after the enable or disable step, so it cannot undo a disable.
            this.SetRestoreDatabaseWithReplaceFlag();
        }

        /// <summary>
        /// Restore source and target names follow the chosen database, with "dorvaRel" used when
        /// the field is empty.
        /// </summary>
        private void lookUpEditDatabase_EditValueChanged(object sender, EventArgs e)
        {
            // Text is used, so a name typed but not yet committed is also copied into both restore
            // fields.
            if (!string.IsNullOrEmpty(this.lookUpEditDatabase.Text))
            {
                this.textEditRestoreDatabaseBAKDatabase.EditValue = this.lookUpEditDatabase.Text;
                this.textEditRestoreDatabaseDestinationDatabase.EditValue = this.lookUpEditDatabase.Text;
            }
            else
            {
                // The same name Load uses when no database is known.
                this.textEditRestoreDatabaseBAKDatabase.EditValue = "dorvaRel";
                this.textEditRestoreDatabaseDestinationDatabase.EditValue = "dorvaRel";
            }

            this.SetRestoreDatabaseWithReplaceFlag();
        }

        private void textEditRestoreDatabaseBAKDatabase_EditValueChanged(object sender, EventArgs e)
        {
            // Editing the source name keeps the override option enabled while restore is ticked.
            this.SetRestoreDatabaseWithReplaceFlag();
        }

        /// <summary>
        /// Only ever enables the override option; disabling is left to the restore checkbox
        /// handler.
        /// </summary>
        private void SetRestoreDatabaseWithReplaceFlag()
        {
            // With restore unticked this does nothing, leaving the state set by the restore
            // checkbox handler.
            if (checkEditRestoreDatabaseFromBackup.Checked)
            {
                checkEditOverrideExisitngDB.Enabled = true;
            }
        }

        /// <summary>
        /// Shows the warning each time the option is ticked, using the names and path filled in at
        /// that moment.
        /// </summary>
        private void checkEditOverrideExisitngDB_CheckedChanged(object sender, EventArgs e)
        {
            if (checkEditOverrideExisitngDB.Checked)
            {
                // The warning only informs; the option stays ticked, and unticking it shows
                // nothing.
                ErrorSink.Instance.ShowWarning(
                    "OSTRZEŻENIE!\r\n\r\n" +
                    "Baza danych '" + textEditRestoreDatabaseDestinationDatabase.Text + "' na serwerze " + this.lookUpEditServer.Text + " zostanie zastąpiona\r\n" +
                    "bazą danych '" + textEditRestoreDatabaseBAKDatabase.Text + "' z pliku kopii zapasowej:\r\n" + buttonEditRestoreDatabaseBAKFilePath.Text + "\r\n" +
                    "\r\n" +
                    "Operacja nieodwracalna!"
                    );
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the container, and with it the binding sources, before the base form
            // disposes its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: four tab pages for connection, authentication, backup and startup
        /// options, then status, progress bar and buttons. It wires every handler in this form,
        /// makes OK the AcceptButton so Enter runs the OK click, keeps the form TopMost with a
        /// fixed border, and starts the login, password and restore controls disabled and the
        /// marquee stopped.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XtraFormSystemStartup));
            this.backgroundWorkerInstall = new System.ComponentModel.BackgroundWorker();
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.checkEditCreateNewDBIfNotExists = new DevExpress.XtraEditors.CheckEdit();
            this.checkBoxSaveDatabaseSettings = new System.Windows.Forms.CheckBox();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.labelControlStatus = new DevExpress.XtraEditors.LabelControl();
            this.marqueeProgressBarControl1 = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.checkEditUseSSL = new DevExpress.XtraEditors.CheckEdit();
            this.lookUpEditServer = new DevExpress.XtraEditors.LookUpEdit();
            this.bindingSourceServers = new System.Windows.Forms.BindingSource(this.components);
            this.lookUpEditDatabase = new DevExpress.XtraEditors.LookUpEdit();
            this.bindingSourceDatabases = new System.Windows.Forms.BindingSource(this.components);
            this.checkEditMoveDBFiles = new DevExpress.XtraEditors.CheckEdit();
            this.textEditRestoreDatabaseDestinationDatabase = new DevExpress.XtraEditors.TextEdit();
            this.textEditRestoreDatabaseBAKDatabase = new DevExpress.XtraEditors.TextEdit();
            this.checkEditOverrideExisitngDB = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditCreateDatabaseBackup = new DevExpress.XtraEditors.CheckEdit();
            this.buttonEditRestoreDatabaseBAKFilePath = new DevExpress.XtraEditors.ButtonEdit();
            this.checkEditRestoreDatabaseFromBackup = new DevExpress.XtraEditors.CheckEdit();
            this.textEditStartupParams = new DevExpress.XtraEditors.TextEdit();
            this.memoEditServiceSQL = new DevExpress.XtraEditors.MemoEdit();
            this.textEditPassword = new DevExpress.XtraEditors.TextEdit();
            this.textEditLogin = new DevExpress.XtraEditors.TextEdit();
            this.checkEditUseUserAndPass = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tabbedControlGroupSQL = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlGroupTabDatabase = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemServer = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDatabase = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemUseSSL = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemUseNewDBIfNotExists = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupTabSQLAuth = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupTabDatabaseBackup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemRestoreDatabaseBAKDatabase = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemRestoreDatabaseDestinationDatabase = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupParametryStartowe = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemSQL = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemStartupParams = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroupProgressBar = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.backgroundWorkerEFLoader = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCreateNewDBIfNotExists.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseSSL.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditServer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceServers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDatabase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceDatabases)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMoveDBFiles.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditRestoreDatabaseDestinationDatabase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditRestoreDatabaseBAKDatabase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditOverrideExisitngDB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCreateDatabaseBackup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditRestoreDatabaseBAKFilePath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRestoreDatabaseFromBackup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditStartupParams.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditServiceSQL.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLogin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseUserAndPass.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroupSQL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupTabDatabase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemServer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDatabase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUseSSL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUseNewDBIfNotExists)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupTabSQLAuth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupTabDatabaseBackup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRestoreDatabaseBAKDatabase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRestoreDatabaseDestinationDatabase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupParametryStartowe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSQL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStartupParams)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupProgressBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            this.SuspendLayout();
            // 
            // backgroundWorkerInstall
            // 
            this.backgroundWorkerInstall.WorkerReportsProgress = true;
            this.backgroundWorkerInstall.WorkerSupportsCancellation = true;
            this.backgroundWorkerInstall.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerInstall_DoWork);
            this.backgroundWorkerInstall.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerInstall_ProgressChanged);
            this.backgroundWorkerInstall.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerInstall_RunWorkerCompleted);
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.checkEditCreateNewDBIfNotExists);
            this.layoutControlMain.Controls.Add(this.checkBoxSaveDatabaseSettings);
            this.layoutControlMain.Controls.Add(this.simpleButtonCancel);
            this.layoutControlMain.Controls.Add(this.simpleButtonOK);
            this.layoutControlMain.Controls.Add(this.labelControlStatus);
            this.layoutControlMain.Controls.Add(this.marqueeProgressBarControl1);
            this.layoutControlMain.Controls.Add(this.checkEditUseSSL);
            this.layoutControlMain.Controls.Add(this.lookUpEditServer);
            this.layoutControlMain.Controls.Add(this.lookUpEditDatabase);
            this.layoutControlMain.Controls.Add(this.checkEditMoveDBFiles);
            this.layoutControlMain.Controls.Add(this.textEditRestoreDatabaseDestinationDatabase);
            this.layoutControlMain.Controls.Add(this.textEditRestoreDatabaseBAKDatabase);
            this.layoutControlMain.Controls.Add(this.checkEditOverrideExisitngDB);
            this.layoutControlMain.Controls.Add(this.checkEditCreateDatabaseBackup);
            this.layoutControlMain.Controls.Add(this.buttonEditRestoreDatabaseBAKFilePath);
            this.layoutControlMain.Controls.Add(this.checkEditRestoreDatabaseFromBackup);
            this.layoutControlMain.Controls.Add(this.textEditStartupParams);
            this.layoutControlMain.Controls.Add(this.memoEditServiceSQL);
            this.layoutControlMain.Controls.Add(this.textEditPassword);
            this.layoutControlMain.Controls.Add(this.textEditLogin);
            this.layoutControlMain.Controls.Add(this.checkEditUseUserAndPass);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.LookAndFeel.SkinName = "Black";
            this.layoutControlMain.LookAndFeel.UseDefaultLookAndFeel = false;
            this.layoutControlMain.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroup1;
            this.layoutControlMain.Size = new System.Drawing.Size(622, 353);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "Okno";
            // 
            // checkEditCreateNewDBIfNotExists
            // 
            this.checkEditCreateNewDBIfNotExists.Location = new System.Drawing.Point(273, 153);
            this.checkEditCreateNewDBIfNotExists.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkEditCreateNewDBIfNotExists.Name = "checkEditCreateNewDBIfNotExists";
            this.checkEditCreateNewDBIfNotExists.Properties.Caption = "Utwórz nową bazę danych, gdy podana nie istnieje";
            this.checkEditCreateNewDBIfNotExists.Size = new System.Drawing.Size(317, 20);
            this.checkEditCreateNewDBIfNotExists.StyleController = this.layoutControlMain;
            this.checkEditCreateNewDBIfNotExists.TabIndex = 25;
            // 
            // checkBoxSaveDatabaseSettings
            // 
            this.checkBoxSaveDatabaseSettings.Location = new System.Drawing.Point(16, 310);
            this.checkBoxSaveDatabaseSettings.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBoxSaveDatabaseSettings.Name = "checkBoxSaveDatabaseSettings";
            this.checkBoxSaveDatabaseSettings.Size = new System.Drawing.Size(110, 25);
            this.checkBoxSaveDatabaseSettings.TabIndex = 12;
            this.checkBoxSaveDatabaseSettings.Text = "Zapamiętaj";
            this.checkBoxSaveDatabaseSettings.UseVisualStyleBackColor = true;
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Location = new System.Drawing.Point(374, 310);
            this.simpleButtonCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(232, 27);
            this.simpleButtonCancel.StyleController = this.layoutControlMain;
            this.simpleButtonCancel.TabIndex = 8;
            this.simpleButtonCancel.Text = "Anuluj";
            this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.Location = new System.Drawing.Point(154, 310);
            this.simpleButtonOK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.Size = new System.Drawing.Size(214, 27);
            this.simpleButtonOK.StyleController = this.layoutControlMain;
            this.simpleButtonOK.TabIndex = 7;
            this.simpleButtonOK.Text = "OK";
            this.simpleButtonOK.Click += new System.EventHandler(this.simpleButtonOK_Click);
            // 
            // labelControlStatus
            // 
            this.labelControlStatus.Location = new System.Drawing.Point(31, 224);
            this.labelControlStatus.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControlStatus.Name = "labelControlStatus";
            this.labelControlStatus.Size = new System.Drawing.Size(560, 16);
            this.labelControlStatus.StyleController = this.layoutControlMain;
            this.labelControlStatus.TabIndex = 2;
            // 
            // marqueeProgressBarControl1
            // 
            this.marqueeProgressBarControl1.EditValue = 0;
            this.marqueeProgressBarControl1.Location = new System.Drawing.Point(31, 246);
            this.marqueeProgressBarControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.marqueeProgressBarControl1.Name = "marqueeProgressBarControl1";
            this.marqueeProgressBarControl1.Properties.Stopped = true;
            this.marqueeProgressBarControl1.Size = new System.Drawing.Size(560, 18);
            this.marqueeProgressBarControl1.StyleController = this.layoutControlMain;
            this.marqueeProgressBarControl1.TabIndex = 3;
            // 
            // checkEditUseSSL
            // 
            this.checkEditUseSSL.Location = new System.Drawing.Point(31, 153);
            this.checkEditUseSSL.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkEditUseSSL.Name = "checkEditUseSSL";
            this.checkEditUseSSL.Properties.Caption = "Użyj szyfrowanego połączenia SSL";
            this.checkEditUseSSL.Size = new System.Drawing.Size(236, 20);
            this.checkEditUseSSL.StyleController = this.layoutControlMain;
            this.checkEditUseSSL.TabIndex = 14;
            // 
            // lookUpEditServer
            // 
            this.lookUpEditServer.Location = new System.Drawing.Point(31, 76);
            this.lookUpEditServer.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lookUpEditServer.Name = "lookUpEditServer";
            this.lookUpEditServer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditServer.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Server", "Nazwa serwera", 49, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near, DevExpress.Data.ColumnSortOrder.Ascending, DevExpress.Utils.DefaultBoolean.Default)});
            this.lookUpEditServer.Properties.DataSource = this.bindingSourceServers;
            this.lookUpEditServer.Properties.DisplayMember = "Server";
            this.lookUpEditServer.Properties.NullText = "";
            this.lookUpEditServer.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.lookUpEditServer.Properties.ValueMember = "Server";
            this.lookUpEditServer.Size = new System.Drawing.Size(559, 23);
            this.lookUpEditServer.StyleController = this.layoutControlMain;
            this.lookUpEditServer.TabIndex = 6;
            this.lookUpEditServer.ProcessNewValue += new DevExpress.XtraEditors.Controls.ProcessNewValueEventHandler(this.lookUpEditServer_ProcessNewValue);
            // 
            // bindingSourceServers
            // 
            this.bindingSourceServers.DataSource = typeof(dorvaRel.ORM.Models.Aplikacja.HostDatabaseData);
            // 
            // lookUpEditDatabase
            // 
            this.lookUpEditDatabase.Location = new System.Drawing.Point(31, 124);
            this.lookUpEditDatabase.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lookUpEditDatabase.Name = "lookUpEditDatabase";
            this.lookUpEditDatabase.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditDatabase.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Database", "Nazwa bazy", 49, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near, DevExpress.Data.ColumnSortOrder.Ascending, DevExpress.Utils.DefaultBoolean.True)});
            this.lookUpEditDatabase.Properties.DataSource = this.bindingSourceDatabases;
            this.lookUpEditDatabase.Properties.DisplayMember = "Database";
            this.lookUpEditDatabase.Properties.NullText = "";
            this.lookUpEditDatabase.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.lookUpEditDatabase.Properties.ValueMember = "Database";
            this.lookUpEditDatabase.Size = new System.Drawing.Size(559, 23);
            this.lookUpEditDatabase.StyleController = this.layoutControlMain;
            this.lookUpEditDatabase.TabIndex = 5;
            this.lookUpEditDatabase.ProcessNewValue += new DevExpress.XtraEditors.Controls.ProcessNewValueEventHandler(this.lookUpEditDatabase_ProcessNewValue);
            this.lookUpEditDatabase.EditValueChanged += new System.EventHandler(this.lookUpEditDatabase_EditValueChanged);
            // 
            // bindingSourceDatabases
            // 
            this.bindingSourceDatabases.DataSource = typeof(dorvaRel.ORM.Models.Aplikacja.HostDatabaseData);
            // 
            // checkEditMoveDBFiles
            // 
            this.checkEditMoveDBFiles.Enabled = false;
            this.checkEditMoveDBFiles.Location = new System.Drawing.Point(334, 167);
            this.checkEditMoveDBFiles.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkEditMoveDBFiles.Name = "checkEditMoveDBFiles";
            this.checkEditMoveDBFiles.Properties.Caption = "Przenieś pliki bazy danych";
            this.checkEditMoveDBFiles.Size = new System.Drawing.Size(256, 20);
            this.checkEditMoveDBFiles.StyleController = this.layoutControlMain;
            this.checkEditMoveDBFiles.TabIndex = 23;
            // 
            // textEditRestoreDatabaseDestinationDatabase
            // 
            this.textEditRestoreDatabaseDestinationDatabase.Enabled = false;
            this.textEditRestoreDatabaseDestinationDatabase.Location = new System.Drawing.Point(482, 138);
            this.textEditRestoreDatabaseDestinationDatabase.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditRestoreDatabaseDestinationDatabase.Name = "textEditRestoreDatabaseDestinationDatabase";
            this.textEditRestoreDatabaseDestinationDatabase.Properties.ReadOnly = true;
            this.textEditRestoreDatabaseDestinationDatabase.Size = new System.Drawing.Size(108, 23);
            this.textEditRestoreDatabaseDestinationDatabase.StyleController = this.layoutControlMain;
            this.textEditRestoreDatabaseDestinationDatabase.TabIndex = 22;
            // 
            // textEditRestoreDatabaseBAKDatabase
            // 
            this.textEditRestoreDatabaseBAKDatabase.Enabled = false;
            this.textEditRestoreDatabaseBAKDatabase.Location = new System.Drawing.Point(193, 138);
            this.textEditRestoreDatabaseBAKDatabase.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditRestoreDatabaseBAKDatabase.Name = "textEditRestoreDatabaseBAKDatabase";
            this.textEditRestoreDatabaseBAKDatabase.Size = new System.Drawing.Size(135, 23);
            this.textEditRestoreDatabaseBAKDatabase.StyleController = this.layoutControlMain;
            this.textEditRestoreDatabaseBAKDatabase.TabIndex = 21;
            this.textEditRestoreDatabaseBAKDatabase.EditValueChanged += new System.EventHandler(this.textEditRestoreDatabaseBAKDatabase_EditValueChanged);
            // 
            // checkEditOverrideExisitngDB
            // 
            this.checkEditOverrideExisitngDB.Enabled = false;
            this.checkEditOverrideExisitngDB.Location = new System.Drawing.Point(45, 167);
            this.checkEditOverrideExisitngDB.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkEditOverrideExisitngDB.Name = "checkEditOverrideExisitngDB";
            this.checkEditOverrideExisitngDB.Properties.Caption = "Zastąp istniejącą bazę danych (ostrzeżenie!)";
            this.checkEditOverrideExisitngDB.Size = new System.Drawing.Size(283, 20);
            this.checkEditOverrideExisitngDB.StyleController = this.layoutControlMain;
            this.checkEditOverrideExisitngDB.TabIndex = 20;
            this.checkEditOverrideExisitngDB.CheckedChanged += new System.EventHandler(this.checkEditOverrideExisitngDB_CheckedChanged);
            // 
            // checkEditCreateDatabaseBackup
            // 
            this.checkEditCreateDatabaseBackup.Location = new System.Drawing.Point(31, 57);
            this.checkEditCreateDatabaseBackup.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkEditCreateDatabaseBackup.Name = "checkEditCreateDatabaseBackup";
            this.checkEditCreateDatabaseBackup.Properties.Caption = "Wykonaj kopię zapasową";
            this.checkEditCreateDatabaseBackup.Size = new System.Drawing.Size(559, 20);
            this.checkEditCreateDatabaseBackup.StyleController = this.layoutControlMain;
            this.checkEditCreateDatabaseBackup.TabIndex = 19;
            // 
            // buttonEditRestoreDatabaseBAKFilePath
            // 
            this.buttonEditRestoreDatabaseBAKFilePath.Enabled = false;
            this.buttonEditRestoreDatabaseBAKFilePath.Location = new System.Drawing.Point(193, 109);
            this.buttonEditRestoreDatabaseBAKFilePath.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonEditRestoreDatabaseBAKFilePath.Name = "buttonEditRestoreDatabaseBAKFilePath";
            this.buttonEditRestoreDatabaseBAKFilePath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditRestoreDatabaseBAKFilePath.Size = new System.Drawing.Size(397, 23);
            this.buttonEditRestoreDatabaseBAKFilePath.StyleController = this.layoutControlMain;
            this.buttonEditRestoreDatabaseBAKFilePath.TabIndex = 17;
            this.buttonEditRestoreDatabaseBAKFilePath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditRestoreDatabaseBAKFilePath_ButtonClick);
            // 
            // checkEditRestoreDatabaseFromBackup
            // 
            this.checkEditRestoreDatabaseFromBackup.Location = new System.Drawing.Point(31, 83);
            this.checkEditRestoreDatabaseFromBackup.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkEditRestoreDatabaseFromBackup.Name = "checkEditRestoreDatabaseFromBackup";
            this.checkEditRestoreDatabaseFromBackup.Properties.Caption = "Przywróć kopię zapasową";
            this.checkEditRestoreDatabaseFromBackup.Size = new System.Drawing.Size(559, 20);
            this.checkEditRestoreDatabaseFromBackup.StyleController = this.layoutControlMain;
            this.checkEditRestoreDatabaseFromBackup.TabIndex = 15;
            this.checkEditRestoreDatabaseFromBackup.CheckedChanged += new System.EventHandler(this.checkEditRestoreDatabaseFromBackup_CheckedChanged);
            // 
            // textEditStartupParams
            // 
            this.textEditStartupParams.Location = new System.Drawing.Point(31, 164);
            this.textEditStartupParams.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditStartupParams.Name = "textEditStartupParams";
            this.textEditStartupParams.Size = new System.Drawing.Size(559, 23);
            this.textEditStartupParams.StyleController = this.layoutControlMain;
            this.textEditStartupParams.TabIndex = 24;
            // 
            // memoEditServiceSQL
            // 
            this.memoEditServiceSQL.Location = new System.Drawing.Point(31, 76);
            this.memoEditServiceSQL.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.memoEditServiceSQL.Name = "memoEditServiceSQL";
            this.memoEditServiceSQL.Size = new System.Drawing.Size(559, 63);
            this.memoEditServiceSQL.StyleController = this.layoutControlMain;
            this.memoEditServiceSQL.TabIndex = 18;
            // 
            // textEditPassword
            // 
            this.textEditPassword.Enabled = false;
            this.textEditPassword.Location = new System.Drawing.Point(31, 150);
            this.textEditPassword.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditPassword.Name = "textEditPassword";
            this.textEditPassword.Properties.PasswordChar = '*';
            this.textEditPassword.Size = new System.Drawing.Size(559, 23);
            this.textEditPassword.StyleController = this.layoutControlMain;
            this.textEditPassword.TabIndex = 11;
            // 
            // textEditLogin
            // 
            this.textEditLogin.Enabled = false;
            this.textEditLogin.Location = new System.Drawing.Point(31, 102);
            this.textEditLogin.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditLogin.Name = "textEditLogin";
            this.textEditLogin.Size = new System.Drawing.Size(559, 23);
            this.textEditLogin.StyleController = this.layoutControlMain;
            this.textEditLogin.TabIndex = 10;
            // 
            // checkEditUseUserAndPass
            // 
            this.checkEditUseUserAndPass.Location = new System.Drawing.Point(31, 57);
            this.checkEditUseUserAndPass.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkEditUseUserAndPass.Name = "checkEditUseUserAndPass";
            this.checkEditUseUserAndPass.Properties.Caption = "Użyj loginu i hasła";
            this.checkEditUseUserAndPass.Size = new System.Drawing.Size(559, 20);
            this.checkEditUseUserAndPass.StyleController = this.layoutControlMain;
            this.checkEditUseUserAndPass.TabIndex = 9;
            this.checkEditUseUserAndPass.CheckedChanged += new System.EventHandler(this.checkEditUseUserAndPass_CheckedChanged);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "Root";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedControlGroupSQL,
            this.layoutControlItem5,
            this.layoutControlItem4,
            this.emptySpaceItem3,
            this.layoutControlGroupProgressBar,
            this.layoutControlItem9});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(622, 353);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // tabbedControlGroupSQL
            // 
            this.tabbedControlGroupSQL.CustomizationFormText = "Parametry startowe";
            this.tabbedControlGroupSQL.Location = new System.Drawing.Point(0, 0);
            this.tabbedControlGroupSQL.Name = "tabbedControlGroupSQL";
            this.tabbedControlGroupSQL.SelectedTabPage = this.layoutControlGroupTabDatabase;
            this.tabbedControlGroupSQL.SelectedTabPageIndex = 0;
            this.tabbedControlGroupSQL.Size = new System.Drawing.Size(596, 193);
            this.tabbedControlGroupSQL.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupTabDatabase,
            this.layoutControlGroupTabSQLAuth,
            this.layoutControlGroupTabDatabaseBackup,
            this.layoutControlGroupParametryStartowe});
            this.tabbedControlGroupSQL.Text = "Parametry startowe";
            // 
            // layoutControlGroupTabDatabase
            // 
            this.layoutControlGroupTabDatabase.CustomizationFormText = "Logowanie do systemu";
            this.layoutControlGroupTabDatabase.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemServer,
            this.layoutControlItemDatabase,
            this.layoutControlItemUseSSL,
            this.layoutControlItemUseNewDBIfNotExists});
            this.layoutControlGroupTabDatabase.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupTabDatabase.Name = "layoutControlGroupTabDatabase";
            this.layoutControlGroupTabDatabase.Size = new System.Drawing.Size(565, 136);
            this.layoutControlGroupTabDatabase.Text = "Logowanie do systemu";
            // 
            // layoutControlItemServer
            // 
            this.layoutControlItemServer.Control = this.lookUpEditServer;
            this.layoutControlItemServer.CustomizationFormText = "Serwer baz danych";
            this.layoutControlItemServer.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemServer.Name = "layoutControlItemServer";
            this.layoutControlItemServer.Size = new System.Drawing.Size(565, 48);
            this.layoutControlItemServer.Text = "Serwer baz danych";
            this.layoutControlItemServer.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemServer.TextSize = new System.Drawing.Size(145, 16);
            // 
            // layoutControlItemDatabase
            // 
            this.layoutControlItemDatabase.Control = this.lookUpEditDatabase;
            this.layoutControlItemDatabase.CustomizationFormText = "Nazwa bazy danych";
            this.layoutControlItemDatabase.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItemDatabase.Name = "layoutControlItemDatabase";
            this.layoutControlItemDatabase.Size = new System.Drawing.Size(565, 48);
            this.layoutControlItemDatabase.Text = "Nazwa bazy danych";
            this.layoutControlItemDatabase.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemDatabase.TextSize = new System.Drawing.Size(145, 16);
            // 
            // layoutControlItemUseSSL
            // 
            this.layoutControlItemUseSSL.Control = this.checkEditUseSSL;
            this.layoutControlItemUseSSL.CustomizationFormText = "layoutControlItem11";
            this.layoutControlItemUseSSL.Location = new System.Drawing.Point(0, 96);
            this.layoutControlItemUseSSL.Name = "layoutControlItemUseSSL";
            this.layoutControlItemUseSSL.Size = new System.Drawing.Size(242, 40);
            this.layoutControlItemUseSSL.Text = "Użyj szyfrowanego połączenia SSL";
            this.layoutControlItemUseSSL.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemUseSSL.TextVisible = false;
            // 
            // layoutControlItemUseNewDBIfNotExists
            // 
            this.layoutControlItemUseNewDBIfNotExists.Control = this.checkEditCreateNewDBIfNotExists;
            this.layoutControlItemUseNewDBIfNotExists.Location = new System.Drawing.Point(242, 96);
            this.layoutControlItemUseNewDBIfNotExists.Name = "layoutControlItemUseNewDBIfNotExists";
            this.layoutControlItemUseNewDBIfNotExists.Size = new System.Drawing.Size(323, 40);
            this.layoutControlItemUseNewDBIfNotExists.Text = "Utwórz nową bazę danych, gdy nie istnieje";
            this.layoutControlItemUseNewDBIfNotExists.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemUseNewDBIfNotExists.TextVisible = false;
            // 
            // layoutControlGroupTabSQLAuth
            // 
            this.layoutControlGroupTabSQLAuth.CustomizationFormText = "Autoryzacja użytkownika";
            this.layoutControlGroupTabSQLAuth.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem6,
            this.layoutControlItem8,
            this.layoutControlItem7});
            this.layoutControlGroupTabSQLAuth.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupTabSQLAuth.Name = "layoutControlGroupTabSQLAuth";
            this.layoutControlGroupTabSQLAuth.Size = new System.Drawing.Size(565, 136);
            this.layoutControlGroupTabSQLAuth.Text = "Uwierzytelnianie użytkownika";
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.checkEditUseUserAndPass;
            this.layoutControlItem6.CustomizationFormText = "layoutControlItem6";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(565, 26);
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.textEditPassword;
            this.layoutControlItem8.CustomizationFormText = "Hasło";
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 74);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(565, 62);
            this.layoutControlItem8.Text = "Hasło";
            this.layoutControlItem8.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem8.TextSize = new System.Drawing.Size(145, 16);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.textEditLogin;
            this.layoutControlItem7.CustomizationFormText = "Login";
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(565, 48);
            this.layoutControlItem7.Text = "Login";
            this.layoutControlItem7.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem7.TextSize = new System.Drawing.Size(145, 16);
            // 
            // layoutControlGroupTabDatabaseBackup
            // 
            this.layoutControlGroupTabDatabaseBackup.CustomizationFormText = "Kopia zapasowa";
            this.layoutControlGroupTabDatabaseBackup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem12,
            this.layoutControlItem13,
            this.layoutControlItem14,
            this.emptySpaceItem1,
            this.layoutControlItemRestoreDatabaseBAKDatabase,
            this.layoutControlItemRestoreDatabaseDestinationDatabase,
            this.layoutControlItem10,
            this.layoutControlItem15});
            this.layoutControlGroupTabDatabaseBackup.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupTabDatabaseBackup.Name = "layoutControlGroupTabDatabaseBackup";
            this.layoutControlGroupTabDatabaseBackup.Size = new System.Drawing.Size(565, 136);
            this.layoutControlGroupTabDatabaseBackup.Text = "Kopia zapasowa";
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.checkEditRestoreDatabaseFromBackup;
            this.layoutControlItem12.CustomizationFormText = "layoutControlItem12";
            this.layoutControlItem12.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(565, 26);
            this.layoutControlItem12.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem12.TextVisible = false;
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.checkEditCreateDatabaseBackup;
            this.layoutControlItem13.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(565, 26);
            this.layoutControlItem13.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem13.TextVisible = false;
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.buttonEditRestoreDatabaseBAKFilePath;
            this.layoutControlItem14.CustomizationFormText = "Ścieżka do pliku *.BAK";
            this.layoutControlItem14.Location = new System.Drawing.Point(14, 52);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Size = new System.Drawing.Size(551, 29);
            this.layoutControlItem14.Text = "Ścieżka do pliku *.bak";
            this.layoutControlItem14.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem14.TextSize = new System.Drawing.Size(145, 16);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 52);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(14, 84);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemRestoreDatabaseBAKDatabase
            // 
            this.layoutControlItemRestoreDatabaseBAKDatabase.Control = this.textEditRestoreDatabaseBAKDatabase;
            this.layoutControlItemRestoreDatabaseBAKDatabase.Location = new System.Drawing.Point(14, 81);
            this.layoutControlItemRestoreDatabaseBAKDatabase.Name = "layoutControlItemRestoreDatabaseBAKDatabase";
            this.layoutControlItemRestoreDatabaseBAKDatabase.Size = new System.Drawing.Size(289, 29);
            this.layoutControlItemRestoreDatabaseBAKDatabase.Text = "Nazwa bazy z pliku *.bak";
            this.layoutControlItemRestoreDatabaseBAKDatabase.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItemRestoreDatabaseBAKDatabase.TextSize = new System.Drawing.Size(145, 16);
            // 
            // layoutControlItemRestoreDatabaseDestinationDatabase
            // 
            this.layoutControlItemRestoreDatabaseDestinationDatabase.Control = this.textEditRestoreDatabaseDestinationDatabase;
            this.layoutControlItemRestoreDatabaseDestinationDatabase.Location = new System.Drawing.Point(303, 81);
            this.layoutControlItemRestoreDatabaseDestinationDatabase.Name = "layoutControlItemRestoreDatabaseDestinationDatabase";
            this.layoutControlItemRestoreDatabaseDestinationDatabase.Size = new System.Drawing.Size(262, 29);
            this.layoutControlItemRestoreDatabaseDestinationDatabase.Text = "Docelowa nazwa bazy";
            this.layoutControlItemRestoreDatabaseDestinationDatabase.TextSize = new System.Drawing.Size(145, 16);
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.checkEditOverrideExisitngDB;
            this.layoutControlItem10.Location = new System.Drawing.Point(14, 110);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(289, 26);
            this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem10.TextVisible = false;
            // 
            // layoutControlItem15
            // 
            this.layoutControlItem15.Control = this.checkEditMoveDBFiles;
            this.layoutControlItem15.Location = new System.Drawing.Point(303, 110);
            this.layoutControlItem15.Name = "layoutControlItem15";
            this.layoutControlItem15.Size = new System.Drawing.Size(262, 26);
            this.layoutControlItem15.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem15.TextVisible = false;
            // 
            // layoutControlGroupParametryStartowe
            // 
            this.layoutControlGroupParametryStartowe.CustomizationFormText = "Parametry startowe";
            this.layoutControlGroupParametryStartowe.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemSQL,
            this.layoutControlItemStartupParams});
            this.layoutControlGroupParametryStartowe.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupParametryStartowe.Name = "layoutControlGroupParametryStartowe";
            this.layoutControlGroupParametryStartowe.Size = new System.Drawing.Size(565, 136);
            this.layoutControlGroupParametryStartowe.Text = "Parametry startowe";
            // 
            // layoutControlItemSQL
            // 
            this.layoutControlItemSQL.Control = this.memoEditServiceSQL;
            this.layoutControlItemSQL.CustomizationFormText = "Skrypt SQL";
            this.layoutControlItemSQL.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemSQL.Name = "layoutControlItemSQL";
            this.layoutControlItemSQL.Size = new System.Drawing.Size(565, 88);
            this.layoutControlItemSQL.Text = "Skrypt SQL";
            this.layoutControlItemSQL.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemSQL.TextSize = new System.Drawing.Size(145, 16);
            // 
            // layoutControlItemStartupParams
            // 
            this.layoutControlItemStartupParams.Control = this.textEditStartupParams;
            this.layoutControlItemStartupParams.Location = new System.Drawing.Point(0, 88);
            this.layoutControlItemStartupParams.Name = "layoutControlItemStartupParams";
            this.layoutControlItemStartupParams.Size = new System.Drawing.Size(565, 48);
            this.layoutControlItemStartupParams.Text = "Parametry";
            this.layoutControlItemStartupParams.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemStartupParams.TextSize = new System.Drawing.Size(145, 16);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.simpleButtonCancel;
            this.layoutControlItem5.CustomizationFormText = "Anuluj";
            this.layoutControlItem5.Location = new System.Drawing.Point(358, 294);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(238, 33);
            this.layoutControlItem5.Text = "Anuluj";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.simpleButtonOK;
            this.layoutControlItem4.CustomizationFormText = "OK";
            this.layoutControlItem4.Location = new System.Drawing.Point(138, 294);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(220, 33);
            this.layoutControlItem4.Text = "OK";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(116, 294);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(22, 33);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroupProgressBar
            // 
            this.layoutControlGroupProgressBar.CustomizationFormText = "layoutControlGroupProgress";
            this.layoutControlGroupProgressBar.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlItem1,
            this.emptySpaceItem2});
            this.layoutControlGroupProgressBar.Location = new System.Drawing.Point(0, 193);
            this.layoutControlGroupProgressBar.Name = "layoutControlGroupProgressBar";
            this.layoutControlGroupProgressBar.Size = new System.Drawing.Size(596, 101);
            this.layoutControlGroupProgressBar.Text = "Postęp operacji";
            this.layoutControlGroupProgressBar.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.marqueeProgressBarControl1;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 22);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(566, 24);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.labelControlStatus;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(566, 22);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 46);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(566, 25);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.checkBoxSaveDatabaseSettings;
            this.layoutControlItem9.CustomizationFormText = "layoutControlItem9";
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 294);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(116, 33);
            this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem9.TextVisible = false;
            // 
            // backgroundWorkerEFLoader
            // 
            this.backgroundWorkerEFLoader.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerEFLoader_DoWork);
            this.backgroundWorkerEFLoader.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerEFLoader_RunWorkerCompleted);
            // 
            // XtraFormSystemStartup
            // 
            this.AcceptButton = this.simpleButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(622, 353);
            this.Controls.Add(this.layoutControlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LookAndFeel.SkinName = "Black";
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "XtraFormSystemStartup";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "emSzmal 3";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.XtraFormSystemStartup_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCreateNewDBIfNotExists.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseSSL.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditServer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceServers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDatabase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceDatabases)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMoveDBFiles.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditRestoreDatabaseDestinationDatabase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditRestoreDatabaseBAKDatabase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditOverrideExisitngDB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCreateDatabaseBackup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditRestoreDatabaseBAKFilePath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRestoreDatabaseFromBackup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditStartupParams.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditServiceSQL.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLogin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseUserAndPass.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroupSQL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupTabDatabase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemServer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDatabase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUseSSL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUseNewDBIfNotExists)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupTabSQLAuth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupTabDatabaseBackup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRestoreDatabaseBAKDatabase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRestoreDatabaseDestinationDatabase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupParametryStartowe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSQL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStartupParams)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupProgressBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
