using System.Windows.Forms;
using DevExpress.XtraPrinting.Preview;
using DevExpress.XtraReports.UI;

namespace dorvaRel
{
    /// <summary>
    /// Shows the pages of the report that XtraFormReportPreview opens.
    /// </summary>
    public class XtraUserControlReportPreview : DevExpress.XtraEditors.XtraUserControl
    {
        private System.ComponentModel.IContainer components = null;
        private DocumentViewer documentViewerReport;
        private IReport.IReport _report;

        public XtraUserControlReportPreview()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the report's pages and shows them.
        /// </summary>
        public void GenerateReport(IReport.IReport r)
        {
            _report = r;
            UpdateReport();
        }

        /// <summary>
        /// Builds the pages again, so a changed template shows.
        /// </summary>
        public void UpdateReport()
        {
            if (_report != null)
            {
                XtraReport report = _report.Report.XtraReport;
                report.CreateDocument(false);
                documentViewerReport.DocumentSource = report;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.documentViewerReport = new DocumentViewer();
            this.SuspendLayout();
            // 
            // documentViewerReport
            // 
            this.documentViewerReport.Dock = DockStyle.Fill;
            this.documentViewerReport.Location = new System.Drawing.Point(0, 0);
            this.documentViewerReport.Name = "documentViewerReport";
            this.documentViewerReport.Size = new System.Drawing.Size(800, 600);
            this.documentViewerReport.TabIndex = 0;
            // 
            // XtraUserControlReportPreview
            // 
            this.Controls.Add(this.documentViewerReport);
            this.Name = "XtraUserControlReportPreview";
            this.Size = new System.Drawing.Size(800, 600);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
