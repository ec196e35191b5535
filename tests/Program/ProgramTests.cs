using System;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using dorvaRel.Configuration;
using dorvaRel.Configuration.Settings;
using dorvaRel.Imports;
using dorvaRel.ORM;
using dorvaRel.ORM.Repositories;
using Xunit;
using static dorvaRel.Tests.ScreenKit;

namespace dorvaRel.Tests.Program
{
    /// <summary>
    /// The program's own start (078): the startup dialog, logon, licence, settings and the importers' service point, over
    /// the test database (DORVAREL_TEST_CONNECTION, the SQL Server stand-in that .ci/run starts).
    /// </summary>
    public class ProgramTests
    {
        private static readonly SqlConnectionStringBuilder TestDatabase = new SqlConnectionStringBuilder(
            Environment.GetEnvironmentVariable("DORVAREL_TEST_CONNECTION") ?? "");

        /// <summary>
        /// Runs the window messages until done, closing any message box the program shows meanwhile (the test then fails on
        /// its own assertion instead of hanging).
        /// </summary>
        private static void PumpUntil(Func<bool> done, int seconds)
        {
            var closer = new Timer { Interval = 200 };
            closer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    box.Close();
            };
            closer.Start();
            DateTime until = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < until)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            closer.Stop();
        }

        /// <summary>
        /// The startup dialog as the user fills it in: server (with the connection and command timeouts after it), database,
        /// SQL login, the startup parameters; OK connects, prepares the database and the repository.
        /// </summary>
        private static XtraFormSystemStartup StartProgramDatabase(string startupParams)
        {
            Assert.False(string.IsNullOrEmpty(TestDatabase.DataSource), "DORVAREL_TEST_CONNECTION is not set.");
            AppConfiguration.Instance.ApplicationStartupPath = AppDomain.CurrentDomain.BaseDirectory;
            dorvaRelApp.Command = startupParams;

            // The dialog's background work reports back through the window messages, as in the program.
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var form = new XtraFormSystemStartup();
            var handle = form.Handle;
            Click(form, "XtraFormSystemStartup_Load");
            Field<DevExpress.XtraEditors.LookUpEdit>(form, "lookUpEditServer").EditValue = TestDatabase.DataSource + " 30 120";
            Field<DevExpress.XtraEditors.LookUpEdit>(form, "lookUpEditDatabase").EditValue = TestDatabase.InitialCatalog;
            Field<DevExpress.XtraEditors.CheckEdit>(form, "checkEditUseUserAndPass").Checked = !TestDatabase.IntegratedSecurity;
            Field<DevExpress.XtraEditors.TextEdit>(form, "textEditLogin").Text = TestDatabase.UserID;
            Field<DevExpress.XtraEditors.TextEdit>(form, "textEditPassword").Text = TestDatabase.Password;
            Field<DevExpress.XtraEditors.CheckEdit>(form, "checkEditCreateNewDBIfNotExists").Checked = true;
            Field<CheckBox>(form, "checkBoxSaveDatabaseSettings").Checked = false;

            Click(form, "simpleButtonOK_Click");
            PumpUntil(() => form.DialogResult == DialogResult.OK, 120);
            return form;
        }

        [Fact]
        public void SystemStartup_ConnectsWithTheDialogsValues()
        {
            using (var form = StartProgramDatabase("silent;-ForceUseTLS_1_2_Only"))
            {
                Assert.Equal(DialogResult.OK, form.DialogResult);
                var connection = new SqlConnectionStringBuilder(BaseRepository.ConnectionString);
                Assert.Equal(TestDatabase.DataSource, connection.DataSource);
                Assert.Equal(TestDatabase.InitialCatalog, connection.InitialCatalog);
                Assert.Equal(30, connection.ConnectTimeout);
                Assert.Equal(TestDatabase.InitialCatalog, dorvaRelRepository.DBName);
                Assert.Equal("silent;-ForceUseTLS_1_2_Only", AppConfiguration.Instance.ApplicationStartupParams);
                Assert.True(dorvaRelRepository.Instance.DefaultSzefId > 0);
            }
        }

        [Fact]
        public void Logon_AcceptsTheAdministratorInAdminMode()
        {
            StartProgramDatabase("").Dispose();
            var admin = dorvaRelRepository.Instance.SecurityRep.GetSecurityUserById(dorvaRelRepository.Instance.DefaultSzefId);
            using (var logon = new XtraFormSecurityAppLogon())
            {
                logon.SetAutoStartUserAndPassword(admin.SecurityUserName, dorvaRelApp.Encrypter.Decrypt(admin.SecurityUserPassword));
                Click(logon, "simpleButtonOK_Click");

                Assert.Equal(DialogResult.OK, logon.DialogResult);
                Assert.Equal(admin.SecurityUserId, logon.SecurityUser.SecurityUserId);
                Assert.True(logon.IsAdminMode);
            }
        }

        [Fact]
        public void ConfigureLicense_KeepsACopyWithoutAValidKeyUnregistered()
        {
            StartProgramDatabase("").Dispose();
            dorvaRelApp.SecurityManager.Init(dorvaRelRepository.Instance.DefaultSzefId, true);
            ConfigurationManager.Instance.LoadConfiguration();
            var made = new LicenseSettings { LicenseID = dorvaRel.UI.dorvaRelUI.MainFormAppName + " PRO 12M test@firma.example 01.12.2026", LicenseKey = "00-11-22-33" };
            ConfigurationManager.Instance.SaveSettings(LicenseSettings.SettingsName, made);
            try
            {
                ConfigurationManager.Instance.LoadConfiguration();
                LicenseSettings license = ConfigurationManager.Instance.LicenseSettings;
                license.IsRegisteredVersion = true;
                license.IsTrialVersionExpired = true;

                dorvaRelApp.ConfigureLicense(ConfigurationManager.Instance);

                Assert.Equal(made.LicenseID, license.LicenseID);
                Assert.False(license.IsRegisteredVersion);
                Assert.False(license.HasRequiredLicense("PRO"));
                Assert.Equal(DateTime.Today > dorvaRelApp.APP_VALID_THRU, license.IsTrialVersionExpired);
            }
            finally
            {
                ConfigurationManager.Instance.SaveSettings(LicenseSettings.SettingsName, new LicenseSettings());
            }
        }

        [Fact]
        public void SystemSettings_SavesASettingsObjectWithoutItsOwnEditor()
        {
            StartProgramDatabase("").Dispose();
            dorvaRelApp.SecurityManager.Init(dorvaRelRepository.Instance.DefaultSzefId, true);
            ConfigurationManager.Instance.LoadConfiguration();
            try
            {
                using (var settings = new XtraFormSystemSettings(false))
                {
                    settings.RegisterSettingsObject("Ustawienia proxy", ConfigurationManager.Instance.ProxySettings);
                    var grid = settings.Controls.Find("tabControlSettings", true).OfType<TabControl>().Single().TabPages[0].Controls.OfType<PropertyGrid>().Single();
                    Assert.Same(ConfigurationManager.Instance.ProxySettings, grid.SelectedObject);
                    ConfigurationManager.Instance.ProxySettings.Host = "proxy.firma.example";
                    Click(settings, "simpleButtonOK_Click");
                }

                ConfigurationManager.Instance.LoadConfiguration();
                Assert.Equal("proxy.firma.example", ConfigurationManager.Instance.ProxySettings.Host);
            }
            finally
            {
                ConfigurationManager.Instance.SaveSettings(ProxySettings.SettingsName, new ProxySettings());
            }
        }

        [Fact]
        public void UserSecurityDetails_SavesAUserThatTheLogonFormAccepts()
        {
            StartProgramDatabase("").Dispose();
            string name = "Księgowa" + Guid.NewGuid().ToString("N").Substring(0, 6);
            using (var details = new XtraFormUserSecurityDetails())
            {
                var user = details.XtraUserControlSecurityUserDetails;
                Field<DevExpress.XtraEditors.TextEdit>(user, "textEditUserName").Text = name;
                Field<DevExpress.XtraEditors.TextEdit>(user, "textEditPassword").Text = "tajne";
                Field<DevExpress.XtraEditors.TextEdit>(user, "textEditPasswordRepeat").Text = "tajne";
                Click(details, "simpleButtonOK_Click");
                Assert.Equal(DialogResult.OK, details.DialogResult);
            }
            using (var logon = new XtraFormSecurityAppLogon())
            {
                logon.SetAutoStartUserAndPassword(name, "tajne");
                Click(logon, "simpleButtonOK_Click");
                Assert.Equal(DialogResult.OK, logon.DialogResult);
                Assert.Equal(name, logon.SecurityUser.SecurityUserName);
            }
        }

        [Fact]
        public void SystemRefTables_AddsTheNewRowToTheChosenDictionary()
        {
            StartProgramDatabase("").Dispose();
            using (var form = new XtraFormSystemRefTables())
            {
                form.Show();
                var refTables = form.XtraUserControlSystemRefTables;
                Field<DevExpress.XtraEditors.ComboBoxEdit>(refTables, "comboBoxEditSelectRefTable").SelectedIndex = 1;
                // typed on the grid's new-row line, then the row is left, as the user does
                var grid = Field<DevExpress.XtraGrid.GridControl>(refTables, "gridControlRefTables").Controls.OfType<DataGridView>().Single();
                var valueColumn = grid.Columns.Cast<DataGridViewColumn>().Single(c => c.HeaderText == Field<DevExpress.XtraGrid.Columns.GridColumn>(refTables, "gridColumnValue").Caption).Index;
                grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells[valueColumn];
                grid.BeginEdit(false);
                grid.EditingControl.Text = "Paliwo";
                grid.EndEdit();
                grid.CurrentCell = grid.Rows[0].Cells[valueColumn];
                PumpUntil(() => dorvaRelRepository.Instance.DictionaryRep.GetTransactionGroupList().Any(g => g.transactionGroupName == "Paliwo"), 10);
            }
            Assert.Contains(dorvaRelRepository.Instance.DictionaryRep.GetTransactionGroupList(), g => g.transactionGroupName == "Paliwo");
        }

        /// <summary>
        /// A new account as the account dialog saves it (row, settings, link to the logged user), taken into the program's
        /// accounts manager the way the main window loads it.
        /// </summary>
        private static Classes.Account AddAccount(int? accountProviderId, string accountNumber)
        {
            StartProgramDatabase("").Dispose();
            dorvaRelApp.SecurityManager.Init(dorvaRelRepository.Instance.DefaultSzefId, true);
            ConfigurationManager.Instance.LoadConfiguration();
            var accounts = dorvaRelRepository.Instance.AccountRep;
            accounts.AddAccountGroup(new ORM.Models.MojeRachunki.AccountGroup { AccountGroupName = "Grupa " + accountNumber });
            var account = new ORM.Models.MojeRachunki.Account { AccountName = "Rachunek " + accountNumber, AccountNumber = accountNumber, AccountCurrency = "PLN",
                AccountGroupId = accounts.GetAccountGroupList()[0].AccountGroupId, AccountProviderId = accountProviderId };
            accounts.AddAccount(account);
            accounts.AddAccountSettings(account.AccountId, new ORM.Models.MojeRachunki.AccountSettings(), null);
            accounts.AddSecurityUserAccount(new ORM.Models.MojeRachunki.SecurityUserAccount { AccountId = account.AccountId, SecurityUserId = dorvaRelRepository.Instance.DefaultSzefId });
            dorvaRelApp.AccountsManager.AccountManagerSMEventsDefaultHandler = sm => { };
            return dorvaRelApp.AccountsManager.AddAccount(account.AccountId, accountProviderId);
        }

        [Fact]
        public void TransactionDownloader_ImportsTheServicesTransactions()
        {
            // The test service (provider 0) as "Pobierz operacje z... serwisu transakcyjnego (tylko najnowsze)" runs it.
            var account = Assert.IsType<Classes.AccountManaged>(AddAccount(0, "13101010100070702221000000"));
            account.GetLatestTransactionList(false);
            using (var form = Application.OpenForms.OfType<XtraFormTransactionImportInternet>().Single())
            {
                var import = Field<DevExpress.XtraEditors.SimpleButton>(form, "simpleButtonImport");
                PumpUntil(() => import.Enabled, 30);

                Click(form, "simpleButtonImport_Click");
                PumpUntil(() => import.Text == "Zamknij", 30);
                Assert.Equal(1, account.GetTransactionsCount());
            }
        }

        [Fact]
        public void TransactionImportFile_ImportsTheFilesRows()
        {
            var account = AddAccount(1, "11114020040000350230599137");
            string file = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(file, "mBank S.A. Bankowość Detaliczna;\r\n#Data operacji;#Opis operacji;#Rachunek;#Kategoria;#Kwota;#Saldo po operacji;\r\n" +
                "2026-12-05;\"PRZELEW ZEWNĘTRZNY\";\"eKonto\";\"Bez kategorii\";-150,00 PLN;850,00 PLN;\r\n2026-12-06;\"WYNAGRODZENIE\";\"eKonto\";\"Wpływy\";2 500,50 PLN;3 350,50 PLN;\r\n", System.Text.Encoding.UTF8);
            dorvaRelApp.InitExternalServicePoints();
            var importer = new dorvaRel.Imports.Banks.ImportCSVmBankListaOperacji { Encoding = System.Text.Encoding.UTF8, AccountNumber = account.AccountNumber, AccountCurrency = "PLN" };
            importer.Prepare(file);
            using (var form = new XtraFormTransactionImportFile())
            {
                form.Init(account, importer, false, false);
                form.Show();
                form.GetTransactions();
                var import = Field<DevExpress.XtraEditors.SimpleButton>(form, "simpleButtonImport");
                PumpUntil(() => import.Enabled, 30);

                Click(form, "simpleButtonImport_Click");
                PumpUntil(() => import.Text == "Zamknij", 30);
                Assert.Equal(2, account.GetTransactionsCount());
            }
        }

        [Fact]
        public void TransactionDetails_ShowsTheStoredValuesOfARowChangedMeanwhile()
        {
            var account = AddAccount(1, "12109010140000071219812874");
            var transactions = dorvaRelRepository.Instance.TransactionRep;
            var stored = transactions.AddTransaction(new ORM.Models.HistoriaOperacji.Transaction { TransactionAccountId = account.AccountId, TransactionBookingDate = new DateTime(2026, 12, 7),
                TransactionOperationDate = new DateTime(2026, 12, 7), TransactionAmount = -40m, TransactionBalance = 960m, TransactionType = "PRZELEW", TransactionDescription = "Opłata",
                TransactionRefNumber = "", TransactionNote = "stara notatka", TransactionHash = Guid.NewGuid().ToString("N") });
            // the row as the grid read it, then another user's edit of its note
            var row = transactions.GetTransactionById(stored.TransactionId);
            var changed = transactions.GetTransactionById(stored.TransactionId);
            changed.TransactionNote = "nowa notatka";
            transactions.UpdateTransaction(changed);

            using (var form = new XtraFormTransactionDetails())
            {
                form.LoadData(account, row);
                Assert.Equal("nowa notatka", Field<DevExpress.XtraEditors.MemoEdit>(form.XtraUserControlTransactionDetails, "memoEditNote").EditValue);
            }
        }

        [Fact]
        public void TransactionFilter_DropsTheDecimalSuffixOfNumbersOnly()
        {
            // a filter as the filter editor writes it: an amount and a fragment of the description
            string filter = "[transactionAmount] > 100.5m And Contains([transactionDescription], 'rura 15mm')";
            Assert.Equal("[transactionAmount] > 100.5 And ([transactionDescription] LIKE '%rura 15mm%')",
                dorvaRel.Utils.Funct.EscapeFilterSqlString(dorvaRel.Utils.Funct.ExpandFilterCriteria(filter)));
        }

        [Fact]
        public void InitExternalServicePoints_LetsAnImporterRun()
        {
            ImporterTools.MyServicePoint = null;
            Assert.ThrowsAny<Exception>(() => new ImportCSVSpreadsheetBase());

            dorvaRelApp.InitExternalServicePoints();

            var importer = new ImportCSVSpreadsheetBase();
            importer.SetDataSource(new System.Collections.Generic.List<ITransaction.TransactionBase>
            {
                new ITransaction.TransactionBase { TransactionAmount = 12.34m, TransactionDescription = "Wpłata" }
            });
            var transaction = importer.GetNextTransaction();
            Assert.Equal(12.34m, transaction.TransactionAmount);
            Assert.Null(importer.GetNextTransaction());
        }
    }
}
