using System;
using System.Drawing;
using DevExpress.XtraReports.UI;
using dorvaRel.ORM.Models.Reports;

namespace IReport.Reports
{
    /// <summary>
    /// Wydruk listy operacji: data księgowania, kontrahent, opis, kwota i saldo każdej operacji.
    /// </summary>
    public class XtraReportTransactionListPrint : MyXtraReportBase, IReport
    {
        private ReportHeaderBand reportHeader;
        private DetailBand detail;
        private XRLabel xrLabelTytul;
        private XRLabel xrLabelRachunek;

        public XtraReportTransactionListPrint()
        {
            InitializeComponent();
        }

        public Guid ReportId
        {
            get { return new Guid("{5E0C2A47-7F51-4C86-9B7D-2B61F3C0A1D4}"); }
        }

        public string ReportGroupName
        {
            get { return ReportHelper.REPORT_GROUP_OPERACJE_NA_RACHUNKACH; }
        }

        public string ReportName
        {
            get { return "Historia operacji"; }
        }

        public string ReportLayoutFile
        {
            get { return "XtraReportTransactionListPrint.repx"; }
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
            // 
            // xrLabelTytul
            // 
            xrLabelTytul.Font = new Font("Verdana", 14F);
            xrLabelTytul.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrLabelTytul.Name = "xrLabelTytul";
            xrLabelTytul.SizeF = new SizeF(650F, 30F);
            xrLabelTytul.Text = "Historia operacji";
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
            // xrLabel0: data
            // 
            xrLabel0.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "FormatString('{0:yyyy-MM-dd}', [TransactionBookingDate])") });
            xrLabel0.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrLabel0.Name = "xrLabel0";
            xrLabel0.SizeF = new SizeF(80F, 20F);
            // 
            // xrLabel1: kontrahent
            // 
            xrLabel1.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "[TransactionPartnerName]") });
            xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(80F, 0F);
            xrLabel1.Name = "xrLabel1";
            xrLabel1.SizeF = new SizeF(150F, 20F);
            // 
            // xrLabel2: opis
            // 
            xrLabel2.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "[TransactionDescription]") });
            xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(230F, 0F);
            xrLabel2.Name = "xrLabel2";
            xrLabel2.SizeF = new SizeF(240F, 20F);
            // 
            // xrLabel3: kwota
            // 
            xrLabel3.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "FormatString('{0:n2}', [TransactionAmount])") });
            xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(470F, 0F);
            xrLabel3.Name = "xrLabel3";
            xrLabel3.SizeF = new SizeF(90F, 20F);
            // 
            // xrLabel4: saldo
            // 
            xrLabel4.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "FormatString('{0:n2}', [TransactionBalance])") });
            xrLabel4.LocationFloat = new DevExpress.Utils.PointFloat(560F, 0F);
            xrLabel4.Name = "xrLabel4";
            xrLabel4.SizeF = new SizeF(90F, 20F);
            // 
            // detail
            // 
            detail.Controls.AddRange(new XRControl[] { xrLabel0, xrLabel1, xrLabel2, xrLabel3, xrLabel4 });
            detail.HeightF = 22F;
            detail.Name = "detail";
            // 
            // XtraReportTransactionListPrint
            // 
            Bands.AddRange(new Band[] { reportHeader, detail });
        }
    }
}
