/*
 * Base report class that returns itself as its own report object and gives subclasses overridable
 * preview, print and PDF export. Each output method builds the document with CreateDocument before
 * previewing, printing or exporting. The print and export methods read DocumentName by casting
 * this to IReport, so the concrete subclass must implement IReport. LoadData and the settings
 * control do nothing by default.
 */
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;


namespace IReport {
	public class MyXtraReportBase : XtraReport, IMyXtraReport {
		private TopMarginBand topMarginBand1;
		private DetailBand detailBand1;
		private BottomMarginBand bottomMarginBand1;
		public virtual MyXtraReportBase XtraReport {
			get { return this; }
		}
		public virtual XtraReport BaseXtraReport {
			get { return this; }
		}
		public string XtraReportLayoutFile { get; set; }
		public virtual void LoadData(object o) {
		}
		public virtual void LoadData(object o, object configuration = null) {

		}
		public virtual void ShowPrintPreviewDialogRPT() {
			DevExpress.XtraReports.UI.ReportPrintTool tool = new DevExpress.XtraReports.UI.ReportPrintTool(this);
			tool.Report.CreateDocument(false);
			tool.ShowPreviewDialog();
		}
		public virtual void PrintIReport() {
			this.Print();
		}
		public virtual void PrintRPT() {
			// The cast throws unless the runtime type implements IReport; this name becomes the
			// print job's document name.
			string documentName = ((IReport)XtraReport).DocumentName;
			DevExpress.XtraReports.UI.ReportPrintTool tool = new DevExpress.XtraReports.UI.ReportPrintTool(this);
			tool.Report.CreateDocument(false);
			tool.PrintingSystem.Document.Name = documentName;
			tool.Print();
		}
		public virtual void ExportToPDFRPT() {
			using (SaveFileDialog dialog = new SaveFileDialog()) {
				// A slash in the name would be read as a folder separator, so "A/1" becomes "A_1".
				string reportDocumentName = ((IReport)XtraReport).DocumentName.Replace("/", "_");

				dialog.DefaultExt = "pdf";
				dialog.FileName = reportDocumentName;
				dialog.Filter = "Plik (*.pdf)|*.pdf";

				if (dialog.ShowDialog() == DialogResult.OK) {
					DevExpress.XtraReports.UI.ReportPrintTool tool = new DevExpress.XtraReports.UI.ReportPrintTool(this);
					tool.Report.CreateDocument(false);
					tool.PrintingSystem.Document.Name = reportDocumentName;
					tool.PrintingSystem.ExportToPdf(dialog.FileName);
				}
			}
		}
		public virtual void ExportToPDF(string path) {
			// Nothing is written if the folder does not exist; the file is the folder, then the
			// cleaned name, plus ".pdf".
			if (Directory.Exists(path)) {
				string reportDocumentName = ((IReport)XtraReport).DocumentName.Replace("/", "_");
				base.ExportToPdf(Path.Combine(path, reportDocumentName) + ".pdf");

			}
		}
		public virtual UserControl XtraReportSettings {
			get { return null; }
		}

		private void InitializeComponent() {
			this.topMarginBand1 = new DevExpress.XtraReports.UI.TopMarginBand();
			this.detailBand1 = new DevExpress.XtraReports.UI.DetailBand();
			this.bottomMarginBand1 = new DevExpress.XtraReports.UI.BottomMarginBand();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// topMarginBand1
			// 
			this.topMarginBand1.Name = "topMarginBand1";
			// 
			// detailBand1
			// 
			this.detailBand1.Name = "detailBand1";
			// 
			// bottomMarginBand1
			// 
			this.bottomMarginBand1.Name = "bottomMarginBand1";
			// 
			// MyXtraReportBase
			// 
			this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.topMarginBand1,
            this.detailBand1,
            this.bottomMarginBand1});
			this.Version = "10.1";
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();

		}
	}
}
