using System.Linq;
using dorvaRel.ORM.Models.HistoriaOperacji;
using dorvaRel.ORM.Models.Reports;
using IReport;
using Xunit;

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
}
