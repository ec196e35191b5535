using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using dorvaRel.Configuration;
using dorvaRel.Imports;
using dorvaRel.Imports.Banks;
using dorvaRel.Imports.XLSX;
using dorvaRel.ORM;
using NPOI.XSSF.UserModel;
using Xunit;
using static dorvaRel.Tests.ScreenKit;
using Account = dorvaRel.Classes.Account;

namespace dorvaRel.Tests.ProgramJobs
{
    /// <summary>
    /// The program started as Program.Main and XtraFormMain's Load start it, over the test database
    /// (DORVAREL_TEST_CONNECTION): the administrator logged on, the settings and the licence (an unregistered copy) loaded,
    /// the importers' service point handed over.
    /// </summary>
    public class ProgramStarted : DataLayer.DataLayerDatabase
    {
        public ProgramStarted()
        {
            AppConfiguration.Instance.ApplicationStartupPath = dorvaRelApp.GetAppPath();
            dorvaRelApp.SecurityManager.Init(Repo.DefaultSzefId, true);
            Repo.SecurityRep.ReadSecurityPriviliges(Repo.DefaultSzefId, true);
            ConfigurationManager.Instance.LoadConfiguration();
            dorvaRelApp.ConfigureLicense(ConfigurationManager.Instance);
            dorvaRelApp.InitExternalServicePoints();
            ErrorSink.Instance.IsSilentMode = true;
        }

        /// <summary>
        /// A plain account saved as the account form saves a new one (XtraUserControlAccountDetails.SaveData).
        /// </summary>
        public int NewAccountRow(string name)
        {
            var a = new ORM.Models.MojeRachunki.Account { AccountName = name, AccountNumber = "61109010140000071219812874", AccountProviderId = 1, AccountCurrency = "PLN" };
            Repo.AccountRep.AddAccount(a);
            Repo.AccountRep.AddAccountSettings(a.AccountId, new ORM.Models.MojeRachunki.AccountSettings(), null);
            Repo.AccountRep.AddSecurityUserAccount(new ORM.Models.MojeRachunki.SecurityUserAccount { AccountId = a.AccountId, SecurityUserId = Repo.DefaultSzefId });
            return a.AccountId;
        }

        /// <summary>
        /// The account as the main window's AccountsManager.ReloadAccounts takes in one it doesn't hold yet: with its plug-ins.
        /// </summary>
        public Account LoadAccount(int accountId)
        {
            Account account = dorvaRelApp.AccountsManager.AddAccount(accountId, 1);
            Classes.AccountEx.LoadAccountPlugins(account);
            return account;
        }

        public Account NewAccount(string name)
        {
            return LoadAccount(NewAccountRow(name));
        }
    }

    /// <summary>
    /// "Importuj z pliku" as the main window runs it: the settings dialog lists each format's importers, the
    /// import window reads the chosen file and TransactionImporter saves its rows into the account.
    /// </summary>
    public class ImportThroughProgramTests : IClassFixture<ProgramStarted>
    {
        private readonly ProgramStarted _program;

        public ImportThroughProgramTests(ProgramStarted program)
        {
            _program = program;
            dorvaRelRepository.Instance = program.Repo;
        }

        /// <summary>The format chosen in the dialog's "Format" list; the importers it then offers.</summary>
        private static List<IFileImporter> Choose(XtraUserControlTransactionImportFileSettings c, string format)
        {
            Field<DevExpress.XtraEditors.ComboBoxEdit>(c, "comboBoxEditImporterType").Text = format;
            return (List<IFileImporter>)Field<DevExpress.XtraEditors.LookUpEdit>(c, "lookUpEditImporter").Properties.DataSource;
        }

        [Fact]
        public void ImportFromFile_ListsTheImportersOfEachFormat()
        {
            using (var dialog = new XtraFormTransactionImportFileSettings())
            {
                var c = dialog.XtraUserControlTransactionImportFileSettings;
                c.SelectedAccount = _program.NewAccount("Lista importerów");
                dialog.Show();

                // The dialog opens on CSV; every importer of a format but those licensed to named firms (an unregistered
                // copy has none of them): 206 CSV less 9, 38 MT940 less 1, 25 XML, 34 XLS/XLSX less 5.
                var csv = (List<IFileImporter>)Field<DevExpress.XtraEditors.LookUpEdit>(c, "lookUpEditImporter").Properties.DataSource;
                Assert.Contains(csv, i => i is ImportCSVmBankListaOperacji);
                Assert.Equal(197, csv.Count);
                Assert.All(csv, i => Assert.IsAssignableFrom<ImportCSVBase>(i));
                Assert.Contains(Choose(c, "MT940"), i => i is ImportMT940PKO);
                Assert.Equal(37, Choose(c, "MT940").Count);
                Assert.Contains(Choose(c, "XML"), i => i is ImportXMLINGBUSINESS);
                Assert.Equal(25, Choose(c, "XML").Count);
                Assert.Contains(Choose(c, "XLSX"), i => i is ImportINPOSTXLSX);
                Assert.Equal(29, Choose(c, "XLS").Count + Choose(c, "XLSX").Count);
                Assert.Empty(Choose(c, "Inne - własne"));
            }
        }

        [Theory]
        [InlineData("MT940", typeof(ImportMT940PKO), 2, 2500.50)]
        [InlineData("CSV", typeof(ImportCSVmBankListaOperacji), 2, 2500.50)]
        [InlineData("XML", typeof(ImportXMLINGBUSINESS), 1, -150.25)]
        [InlineData("XLSX", typeof(ImportINPOSTXLSX), 1, 123.45)]
        public void ImportFromFile_ImportsTheFilesRowsIntoTheAccount(string format, Type importerType, int rows, double latestAmount)
        {
            var account = _program.NewAccount("Import " + format);
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + "." + format.ToLower());
            IFileImporter importer;
            using (var dialog = new XtraFormTransactionImportFileSettings())
            {
                var c = dialog.XtraUserControlTransactionImportFileSettings;
                c.SelectedAccount = account;
                dialog.Show();
                Field<DevExpress.XtraEditors.LookUpEdit>(c, "lookUpEditImporter").EditValue = Choose(c, format).Single(i => i.GetType() == importerType);
                WriteFile(format, file, ImporterTools.GetEncoding(c.Encoding));
                Field<DevExpress.XtraEditors.ButtonEdit>(c, "buttonEditInputFile").EditValue = file;
                Assert.True(c.ValidateData());
                importer = c.SelectedIFileImporter;
                Assert.Equal(file, c.FileName);
            }

            // what the main window's "Importuj z pliku" does once the dialog is accepted
            importer.AccountNumber = account.AccountNumber;
            importer.AccountCurrency = account.AccountCurrency;
            importer.Prepare(file);
            using (var window = new XtraFormTransactionImportFile())
            {
                window.Init(account, importer, false, false);
                window.Show();
                window.GetTransactions();
                var button = Field<DevExpress.XtraEditors.SimpleButton>(window, "simpleButtonImport");
                PumpUntil(() => button.Enabled);
                Call(window, "simpleButtonImport_Click", button, EventArgs.Empty);
                PumpUntil(() => button.Text == "Zamknij");
            }
            File.Delete(file);

            Assert.Equal(rows, account.GetTransactionsCount());
            Assert.Equal((decimal)latestAmount, dorvaRelRepository.Instance.TransactionRep.GetLatestTransaction(account.AccountId).TransactionAmount);
        }

        private static void WriteFile(string format, string file, System.Text.Encoding encoding)
        {
            if (format == "MT940")
                File.WriteAllText(file, ":20:ST230105\r\n:25:/PL61102010260000042270201111\r\n:28C:1/1\r\n:60F:C230104PLN1000,00\r\n" +
                    ":61:2301050105D150,00NTRFNONREF//BANKREF1\r\n:86:020>00PRZELEW ZEWNĘTRZNY\r\n>20Faktura FV/1/2023\r\n>32JAN KOWALSKI\r\n" +
                    ":61:2301060107C2500,50NTRFREF2//BANKREF2\r\n:86:020>00PRZELEW PRZYCHODZĄCY\r\n>20Wynagrodzenie\r\n>32FIRMA SP. Z O.O.\r\n" +
                    ":62F:C230107PLN3350,50\r\n-\r\n", encoding);
            else if (format == "CSV")
                File.WriteAllText(file, "mBank S.A. Bankowość Detaliczna;\r\n#Data operacji;#Opis operacji;#Rachunek;#Kategoria;#Kwota;#Saldo po operacji;\r\n" +
                    "2023-01-05;\"PRZELEW ZEWNĘTRZNY\";\"eKonto\";\"Bez kategorii\";-150,00 PLN;850,00 PLN;\r\n" +
                    "2023-01-06;\"WYNAGRODZENIE\";\"eKonto\";\"Wpływy\";2 500,50 PLN;3 350,50 PLN;\r\n", encoding);
            else if (format == "XML")
                File.WriteAllText(file, "<?xml version=\"1.0\"?><Document xmlns=\"urn:iso:std:iso:20022:tech:xsd:camt.053.001.02\"><BkToCstmrStmt><Stmt>" +
                    "<Ntry><Amt Ccy=\"PLN\">150.25</Amt><CdtDbtInd>DBIT</CdtDbtInd><BookgDt><Dt>2023-01-05</Dt></BookgDt><ValDt><Dt>2023-01-04</Dt></ValDt>" +
                    "<NtryDtls><TxDtls><Refs><TxId>TX1</TxId></Refs><RltdPties><Cdtr><Nm>JAN KOWALSKI</Nm></Cdtr></RltdPties>" +
                    "<RmtInf><Ustrd>Faktura FV/1/2023</Ustrd></RmtInf></TxDtls></NtryDtls></Ntry></Stmt></BkToCstmrStmt></Document>", encoding);
            else
            {
                var workbook = new XSSFWorkbook();
                var sheet = workbook.CreateSheet("Raport");
                object[][] cells = { new object[] { "Lp", "Status", "Numer przesyłki", "Gabaryt", "Na dzień", "Kwota pobrania", "Uwagi", "Data rozliczenia" },
                    new object[] { "1", "Dostarczona", "620000000000001", "A", new DateTime(2023, 1, 5), 123.45, "", new DateTime(2023, 1, 9) } };
                for (int r = 0; r < cells.Length; r++)
                {
                    var row = sheet.CreateRow(r);
                    for (int i = 0; i < cells[r].Length; i++)
                    {
                        var cell = row.CreateCell(i);
                        if (cells[r][i] is DateTime d) cell.SetCellValue(d); else if (cells[r][i] is double v) cell.SetCellValue(v); else cell.SetCellValue((string)cells[r][i]);
                    }
                }
                using (var stream = File.Create(file))
                    workbook.Write(stream);
            }
        }
    }
}
