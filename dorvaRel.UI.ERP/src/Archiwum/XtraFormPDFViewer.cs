using System;
using System.IO;
using System.Windows.Forms;

namespace dorvaRel.UI.ERP.Archiwum
{
    /// <summary>
    /// Shows an archived PDF file.
    /// </summary>
    public class XtraFormPDFViewer : MyXtraForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraPdfViewer.PdfViewer pdfViewerDocument;

        #region Constructor(s) & Dispose
        public XtraFormPDFViewer()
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
        public void LoadFromBytes(byte[] bytes)
        {
            // The viewer reads the document from the stream; it stays open for the viewer.
            pdfViewerDocument.LoadDocument(new MemoryStream(bytes));
        }
        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            pdfViewerDocument = new DevExpress.XtraPdfViewer.PdfViewer();
            SuspendLayout();
            // 
            // pdfViewerDocument
            // 
            pdfViewerDocument.Dock = DockStyle.Fill;
            pdfViewerDocument.Location = new System.Drawing.Point(0, 0);
            pdfViewerDocument.Name = "pdfViewerDocument";
            pdfViewerDocument.Size = new System.Drawing.Size(784, 561);
            pdfViewerDocument.TabIndex = 0;
            // 
            // XtraFormPDFViewer
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(784, 561);
            Controls.Add(pdfViewerDocument);
            Name = "XtraFormPDFViewer";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Podgląd dokumentu PDF";
            // Esc closes the viewer, as it does the program's other windows.
            KeyPreview = true;
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) Close(); };
            ResumeLayout(false);
        }
        #endregion
    }
}
