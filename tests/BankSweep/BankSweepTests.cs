using System.Collections.Generic;
using System.Linq;
using dorvaRel.Configuration;
using dorvaRel.ORM.Models.HistoriaOperacji;
using dorvaRel.ORM.Models.Reports;
using IReport;
using Xunit;
using static dorvaRel.Tests.ScreenKit;

namespace dorvaRel.Tests.BankSweep
{
    /// <summary>
    /// "Operacje na rachunkach" → "Generuj raport": the menu (XtraFormMain.CreateTransactionsReportsMenu) offers the reports
    /// ReportHelper registers from dorvaRel.Reports.dll under "Operacje na rachunkach", and GenerujRaport fills the chosen one
    /// with the listed transactions.
    /// </summary>
    public class BankSweepTests
    {
        [Fact]
        public void GenerujRaport_OffersTheTransactionReports_AndFillsThemWithTheList()
        {
            var reports = ReportHelper.GetRegisteredTransactionsReports();
            Assert.Equal(new[] { "Historia operacji", "Potwierdzenie operacji" }, reports.Select(r => r.ReportName));

            var list = new ReportTransactionList();
            list.Transactions.Add(new TransactionList { TransactionAmount = -44.10m });
            foreach (var chosen in reports)
            {
                var report = ReportHelper.CreateFromReportType(chosen.GetType(), "");
                report.Report.XtraReport.LoadData(list);
                Assert.Same(list.Transactions, report.Report.XtraReport.DataSource);
            }
        }
    }

    /// <summary>
    /// "Eksportuj operacje do pliku..." with the JPK_WB format: the dialog (its own size, shorter than its layout) scrolls and
    /// shows the statement's editors at their height, next to the subject's page.
    /// </summary>
    public class BankSweepExportTests : ExportFile.ProgramFixtureTests<ExportFile.ExportFileProgram>
    {
        public BankSweepExportTests(ExportFile.ExportFileProgram program) : base(program) { }

        [Fact]
        public void ExportJpkWb_ShowsTheStatementsEditors()
        {
            var row = new ORM.Models.MojeRachunki.Account { AccountName = "Eksport JPK", AccountNumber = "61109010140000071219812874", AccountProviderId = 1, AccountCurrency = "PLN" };
            _program.Repo.AccountRep.AddAccount(row);
            _program.Repo.AccountRep.AddAccountSettings(row.AccountId, new ORM.Models.MojeRachunki.AccountSettings(), null);
            var account = dorvaRelApp.AccountsManager.AddAccount(row.AccountId, 1);
            using (var form = new XtraFormTransactionExportFile())
            {
                var c = form.XtraUserControlTransactionExportFile;
                c.LoadData(account, new List<TransactionList>(), ORM.Models.JPK.Podmiot.ToJPKPodmiot(ConfigurationManager.Instance.MojaFirmaSettings));
                form.Show();
                var format = Field<DevExpress.XtraEditors.ComboBoxEdit>(c, "comboBoxEditFormat");
                format.SelectedIndex = format.Properties.Items.IndexOf("JPK_WB (1)");
                Pump();

                foreach (var name in new[] { "textEditCustomAccountNumber", "textEditStatementName" })
                    Assert.True(Field<DevExpress.XtraEditors.TextEdit>(c, name).Height >= 20, name);
            }
        }
    }
}
