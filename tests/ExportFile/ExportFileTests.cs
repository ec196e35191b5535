using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using dorvaRel.Configuration;
using dorvaRel.ORM;
using dorvaRel.ORM.Models.HistoriaOperacji;
using Xunit;
using static dorvaRel.Tests.ScreenKit;

namespace dorvaRel.Tests.ExportFile
{
    /// <summary>
    /// The program started over the test database (DORVAREL_TEST_CONNECTION) as its main window starts it: the
    /// administrator logged on, the settings and the licence (an unregistered copy) loaded.
    /// </summary>
    public class ExportFileProgram : DataLayer.DataLayerDatabase
    {
        public ExportFileProgram()
        {
            AppConfiguration.Instance.ApplicationStartupPath = dorvaRelApp.GetAppPath();
            dorvaRelApp.SecurityManager.Init(Repo.DefaultSzefId, true);
            Repo.SecurityRep.ReadSecurityPriviliges(Repo.DefaultSzefId, true);
            ConfigurationManager.Instance.LoadConfiguration();
            dorvaRelApp.ConfigureLicense(ConfigurationManager.Instance);
            ErrorSink.Instance.IsSilentMode = true;
        }

        /// <summary>The firm's name, NIP, tax office and address (in Warsaw), and its JPK subject.</summary>
        public void UstawFirme(string nazwa, string urzadSkarbowyKod)
        {
            // the firm as the settings form saves it, its JPK subject as the program's start builds it
            var firma = ConfigurationManager.Instance.MojaFirmaSettings;
            firma.Nazwa = nazwa;
            firma.NIP = "5260250274";
            firma.UrzadSkarbowyKod = urzadSkarbowyKod;
            firma.AdresFirmy.KodKraju = "PL";
            firma.AdresFirmy.Wojewodztwo = "mazowieckie";
            firma.AdresFirmy.Powiat = "Warszawa";
            firma.AdresFirmy.Gmina = "Warszawa";
            firma.AdresFirmy.Miejscowosc = "Warszawa";
            firma.AdresFirmy.Ulica = "Prosta";
            firma.AdresFirmy.NumerDomu = "1";
            firma.AdresFirmy.KodPocztowy = "00-001";
            firma.AdresFirmy.Poczta = "Warszawa";
            AppConfiguration.Instance.PodmiotJPK = ORM.Models.JPK.Podmiot.ToJPKPodmiot(firma);
        }
    }

    /// <summary>
    /// A test class over the program its fixture started: the fixture's repository is the program's while the class runs.
    /// </summary>
    public abstract class ProgramFixtureTests<TProgram> : IClassFixture<TProgram> where TProgram : ExportFileProgram
    {
        protected readonly TProgram _program;

        protected ProgramFixtureTests(TProgram program)
        {
            _program = program;
            dorvaRelRepository.Instance = program.Repo;
        }
    }

    /// <summary>
    /// "Eksportuj operacje do pliku..." as the main window's TransactionHistoryExportToFile runs it: the export dialog
    /// loaded with the account, the grid's rows and the firm's JPK subject, the built-in "XML" format, the export button.
    /// </summary>
    public class ExportFileTests : ProgramFixtureTests<ExportFileProgram>
    {
        public ExportFileTests(ExportFileProgram program) : base(program) { }

        [Fact]
        public void ExportToFile_WritesTheAccountsTransactionsAsXml()
        {
            // the account as the account form saves it and the main window's accounts manager takes it in
            var row = new ORM.Models.MojeRachunki.Account { AccountName = "Eksport XML", AccountNumber = "61109010140000071219812874", AccountProviderId = 1, AccountCurrency = "PLN" };
            _program.Repo.AccountRep.AddAccount(row);
            _program.Repo.AccountRep.AddAccountSettings(row.AccountId, new ORM.Models.MojeRachunki.AccountSettings(), null);
            _program.Repo.AccountRep.AddSecurityUserAccount(new ORM.Models.MojeRachunki.SecurityUserAccount { AccountId = row.AccountId, SecurityUserId = _program.Repo.DefaultSzefId });
            var account = dorvaRelApp.AccountsManager.AddAccount(row.AccountId, 1);

            // the grid's rows, newest first as the transaction list orders them
            var list = new List<TransactionList>
            {
                new TransactionList { TransactionAccountId = account.AccountId, TransactionBookingDate = new DateTime(2024, 3, 6), TransactionOperationDate = new DateTime(2024, 3, 6),
                    TransactionAmount = 2500.50m, TransactionBalance = 3350.50m, TransactionDescription = "WYNAGRODZENIE", TransactionPartnerName = "FIRMA SP. Z O.O.", AccountName = account.AccountName },
                new TransactionList { TransactionAccountId = account.AccountId, TransactionBookingDate = new DateTime(2024, 3, 5), TransactionOperationDate = new DateTime(2024, 3, 4),
                    TransactionAmount = -150.00m, TransactionBalance = 850.00m, TransactionDescription = "Faktura FV/1/2024", TransactionPartnerName = "JAN KOWALSKI", AccountName = account.AccountName },
            };
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");

            TransactionExporter.ExportCompletedEA completed = null;
            using (var form = new XtraFormTransactionExportFile())
            {
                var c = form.XtraUserControlTransactionExportFile;
                c.LoadData(account, list, ORM.Models.JPK.Podmiot.ToJPKPodmiot(ConfigurationManager.Instance.MojaFirmaSettings));
                c.ExportCompleted += (s, e) => completed = e;
                form.Show();

                // the dialog opens on the built-in format, which needs no template
                Assert.Equal("XML", c.ExporterName);
                Field<DevExpress.XtraEditors.ButtonEdit>(c, "buttonEditOutputFile").EditValue = file;
                Click(form, "simpleButtonExport_Click");
                PumpUntil(() => completed != null);

                Assert.NotNull(completed);
                Assert.Null(completed.Exception);
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }

            // written oldest first (the dialog reverses the grid's descending order), under the account's data
            var xml = XDocument.Load(file).Root;
            File.Delete(file);
            Assert.Equal(account.AccountNumber, (string)xml.Element("Account").Element("AccountNumber"));
            var rows = xml.Elements("TransactionList").ToList();
            Assert.Equal(new[] { "Faktura FV/1/2024", "WYNAGRODZENIE" }, rows.Select(r => (string)r.Element("TransactionDescription")));
            Assert.Equal(new[] { "2024-03-05", "2024-03-06" }, rows.Select(r => (string)r.Element("TransactionBookingDate")));
            Assert.Equal(-150.00m, decimal.Parse((string)rows[0].Element("TransactionAmount"), System.Globalization.CultureInfo.InvariantCulture));
        }
    }
}
