using System;
using System.IO;
using System.Windows.Forms;

namespace dorvaRel.UI.ERP.Archiwum
{
    /// <summary>
    /// Shows an archived XLS or XLSX workbook.
    /// </summary>
    public class XtraFormSpreadSheetViewer : MyXtraForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraSpreadsheet.SpreadsheetControl spreadsheetControlDocument;

        #region Constructor(s) & Dispose
        public XtraFormSpreadSheetViewer()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Public methods
        /// <summary>
        /// The extension (XLS or XLSX) picks the workbook format.
        /// </summary>
        public void LoadFromBytes(byte[] bytes, string ext)
        {
            DevExpress.Spreadsheet.DocumentFormat format = ext == "XLS" ? DevExpress.Spreadsheet.DocumentFormat.Xls : DevExpress.Spreadsheet.DocumentFormat.Xlsx;
            spreadsheetControlDocument.LoadDocument(new MemoryStream(bytes), format);
        }
        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            spreadsheetControlDocument = new DevExpress.XtraSpreadsheet.SpreadsheetControl();
            SuspendLayout();
            // 
            // spreadsheetControlDocument
            // 
            spreadsheetControlDocument.Dock = DockStyle.Fill;
            spreadsheetControlDocument.Location = new System.Drawing.Point(0, 0);
            spreadsheetControlDocument.Name = "spreadsheetControlDocument";
            spreadsheetControlDocument.Size = new System.Drawing.Size(784, 561);
            spreadsheetControlDocument.TabIndex = 0;
            spreadsheetControlDocument.ReadOnly = true;
            // 
            // XtraFormSpreadSheetViewer
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(784, 561);
            Controls.Add(spreadsheetControlDocument);
            Name = "XtraFormSpreadSheetViewer";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Podgląd arkusza";
            // Esc closes the viewer, as it does the program's other windows.
            KeyPreview = true;
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) Close(); };
            ResumeLayout(false);
        }
        #endregion
    }
}
