using System;
using System.Drawing;
using DevExpress.XtraReports.UI;
using dorvaRel.ORM.Models.Reports;

namespace IReport.Reports
{
    /// <summary>
    /// Wydruk jednej operacji z danymi rachunku, którego dotyczy.
    /// </summary>
    public class XtraReportTransactionDetailsPrint : MyXtraReportBase, IReport
    {
        private ReportHeaderBand reportHeader;
        private DetailBand detail;
        private XRLabel xrLabelTytul;
        private XRLabel xrLabelRachunek;

        public XtraReportTransactionDetailsPrint()
        {
            InitializeComponent();
        }

        public Guid ReportId
        {
            get { return new Guid("{9A1F6D3B-2C84-4E5A-8F07-6B3D2E91C4A8}"); }
        }

        public string ReportGroupName
        {
            get { return ReportHelper.REPORT_GROUP_OPERACJE_NA_RACHUNKACH; }
        }

        public string ReportName
        {
            get { return "Potwierdzenie operacji"; }
        }

        public string ReportLayoutFile
        {
            get { return "XtraReportTransactionDetailsPrint.repx"; }
        }

        public IMyXtraReport Report
        {
            get { return this; }
        }

        public string DocumentName { get; set; }

        public override void LoadData(object o)
        {
            LoadData(o, null);
        }

        /// <summary>
        /// Expects a ReportTransactionList; the detail band repeats for each of its transactions.
        /// </summary>
        public override void LoadData(object o, object configuration = null)
        {
            var reportTransactionList = (ReportTransactionList)o;
            DataSource = reportTransactionList.Transactions;
            xrLabelRachunek.Text = reportTransactionList.Account.AccountName + " " + reportTransactionList.Account.AccountNumber;
        }

        private void InitializeComponent()
        {
            reportHeader = new ReportHeaderBand();
            detail = new DetailBand();
            xrLabelTytul = new XRLabel();
            xrLabelRachunek = new XRLabel();
            XRLabel xrLabel0 = new XRLabel();
            XRLabel xrLabel1 = new XRLabel();
            XRLabel xrLabel2 = new XRLabel();
            XRLabel xrLabel3 = new XRLabel();
            XRLabel xrLabel4 = new XRLabel();
            XRLabel xrLabel5 = new XRLabel();
            XRLabel xrLabel6 = new XRLabel();
            // 
            // xrLabelTytul
            // 
            xrLabelTytul.Font = new Font("Verdana", 14F);
            xrLabelTytul.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrLabelTytul.Name = "xrLabelTytul";
            xrLabelTytul.SizeF = new SizeF(650F, 30F);
            xrLabelTytul.Text = "Potwierdzenie operacji";
            // 
            // xrLabelRachunek
            // 
            xrLabelRachunek.LocationFloat = new DevExpress.Utils.PointFloat(0F, 35F);
            xrLabelRachunek.Name = "xrLabelRachunek";
            xrLabelRachunek.SizeF = new SizeF(650F, 20F);
            // 
            // reportHeader
            // 
            reportHeader.Controls.AddRange(new XRControl[] { xrLabelTytul, xrLabelRachunek });
            reportHeader.HeightF = 60F;
            reportHeader.Name = "reportHeader";
            // 
            // xrLabel0: data księgowania
            // 
            xrLabel0.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "'Data księgowania: ' + FormatString('{0:yyyy-MM-dd}', [TransactionBookingDate])") });
            xrLabel0.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrLabel0.Name = "xrLabel0";
            xrLabel0.SizeF = new SizeF(650F, 20F);
            // 
            // xrLabel1: data operacji
            // 
            xrLabel1.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "'Data operacji: ' + FormatString('{0:yyyy-MM-dd}', [TransactionOperationDate])") });
            xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 22F);
            xrLabel1.Name = "xrLabel1";
            xrLabel1.SizeF = new SizeF(650F, 20F);
            // 
            // xrLabel2: kwota
            // 
            xrLabel2.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "'Kwota: ' + FormatString('{0:n2}', [TransactionAmount])") });
            xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 44F);
            xrLabel2.Name = "xrLabel2";
            xrLabel2.SizeF = new SizeF(650F, 20F);
            // 
            // xrLabel3: kontrahent
            // 
            xrLabel3.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "'Kontrahent: ' + [TransactionPartnerName]") });
            xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 66F);
            xrLabel3.Name = "xrLabel3";
            xrLabel3.SizeF = new SizeF(650F, 20F);
            // 
            // xrLabel4: rachunek kontrahenta
            // 
            xrLabel4.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "'Rachunek kontrahenta: ' + [TransactionPartnerAccountNo]") });
            xrLabel4.LocationFloat = new DevExpress.Utils.PointFloat(0F, 88F);
            xrLabel4.Name = "xrLabel4";
            xrLabel4.SizeF = new SizeF(650F, 20F);
            // 
            // xrLabel5: tytuł
            // 
            xrLabel5.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "'Tytuł: ' + [TransactionPaymentDetails]") });
            xrLabel5.LocationFloat = new DevExpress.Utils.PointFloat(0F, 110F);
            xrLabel5.Name = "xrLabel5";
            xrLabel5.SizeF = new SizeF(650F, 20F);
            // 
            // xrLabel6: opis
            // 
            xrLabel6.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "'Opis: ' + [TransactionDescription]") });
            xrLabel6.LocationFloat = new DevExpress.Utils.PointFloat(0F, 132F);
            xrLabel6.Name = "xrLabel6";
            xrLabel6.SizeF = new SizeF(650F, 20F);
            // 
            // detail
            // 
            detail.Controls.AddRange(new XRControl[] { xrLabel0, xrLabel1, xrLabel2, xrLabel3, xrLabel4, xrLabel5, xrLabel6 });
            detail.HeightF = 164F;
            detail.Name = "detail";
            // 
            // XtraReportTransactionDetailsPrint
            // 
            Bands.AddRange(new Band[] { reportHeader, detail });
        }
    }
}
