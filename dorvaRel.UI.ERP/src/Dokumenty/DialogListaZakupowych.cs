using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using dorvaRel.Reports;
using dorvaRel.Services.KSeF;
using IReport;

namespace dorvaRel.UI.ERP.Dokumenty
{
    /// <summary>
    /// Fetches from KSeF the purchase invoices issued to the firm in a period and prepares their
    /// printout.
    /// </summary>
    public static class DialogListaZakupowych
    {
        public class DaneListyZakupowych
        {
            public List<KSeFService.InvoiceMeta> Faktury { get; set; }

            public IReport.IReport ReportBase { get; set; }
        }

        /// <summary>
        /// Null when KSeF could not give the list; the error is shown then.
        /// </summary>
        public static async Task<DaneListyZakupowych> PobierzListeZakupowych(DateTime dataOd, DateTime dataDo)
        {
            // Subject2 lists the invoices in which the firm is the buyer.
            KSeFService.InvoicesQueryResult result = await KSeFService.Instance.PobierzListeFaktur("Subject2", dataOd, dataDo);
            if (!result.Success)
            {
                ErrorSink.Instance.CatchAndDisplayError(result.CatchedException, "Nie pobrano listy faktur zakupowych z KSeF.", false);
                return null;
            }

            var report = ReportHelper.CreateFromReportType(typeof(XtraReportListaZakupowych),
                "ListaZakupowych_" + dataOd.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "_" + dataDo.ToString("yyyyMMdd", CultureInfo.InvariantCulture));
            report.Report.LoadData(result.InvoiceMetaList);

            return new DaneListyZakupowych { Faktury = result.InvoiceMetaList, ReportBase = report };
        }
    }

    /// <summary>
    /// Shows a printout in the report preview, where it can be printed or exported.
    /// </summary>
    public static class PrintoutService
    {
        public static void PreviewOrPrint(IReport.IReport report)
        {
            XtraFormReportPreview.OpenForm(report);
        }
    }
}
