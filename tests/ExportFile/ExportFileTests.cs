using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using dorvaRel.Configuration;
using dorvaRel.ORM;
using dorvaRel.ORM.Models.HistoriaOperacji;
using Xunit;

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
    }

    /// <summary>
    /// "Eksportuj operacje do pliku..." as the main window's TransactionHistoryExportToFile runs it: the export dialog
    /// loaded with the account, the grid's rows and the firm's JPK subject, the built-in "XML" format, the export button.
    /// </summary>
    public class ExportFileTests : IClassFixture<ExportFileProgram>
    {
        private readonly ExportFileProgram _program;

        public ExportFileTests(ExportFileProgram program)
        {
            _program = program;
            dorvaRelRepository.Instance = program.Repo;
        }

        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        private static void PumpUntil(Func<bool> done, int seconds = 60)
        {
            for (DateTime until = DateTime.Now.AddSeconds(seconds); !done() && DateTime.Now < until; System.Threading.Thread.Sleep(20))
                Application.DoEvents();
        }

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
                form.GetType().GetMethod("simpleButtonExport_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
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
