using System;
using System.IO;
using System.Windows.Forms;

namespace dorvaRel.UI.ERP.Archiwum
{
    /// <summary>
    /// Shows an archived text document: plain text, XML, RTF, DOC, DOCX or ODT.
    /// </summary>
    public class XtraFormTextViewer : MyXtraForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraRichEdit.RichEditControl richEditControlText;

        #region Constructor(s) & Dispose
        public XtraFormTextViewer()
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
        /// The extension (upper case, without the dot) picks the document format; anything else
        /// is shown as plain text.
        /// </summary>
        public void LoadFromBytes(byte[] bytes, string ext)
        {
            DevExpress.XtraRichEdit.DocumentFormat format = DevExpress.XtraRichEdit.DocumentFormat.PlainText;
            switch (ext)
            {
                case "RFT": format = DevExpress.XtraRichEdit.DocumentFormat.Rtf; break;
                case "DOC": format = DevExpress.XtraRichEdit.DocumentFormat.Doc; break;
                case "DOCX": format = DevExpress.XtraRichEdit.DocumentFormat.OpenXml; break;
                case "ODT": format = DevExpress.XtraRichEdit.DocumentFormat.OpenDocument; break;
            }
            richEditControlText.LoadDocument(new MemoryStream(bytes), format);
        }
        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            richEditControlText = new DevExpress.XtraRichEdit.RichEditControl();
            SuspendLayout();
            // 
            // richEditControlText
            // 
            richEditControlText.Dock = DockStyle.Fill;
            richEditControlText.Location = new System.Drawing.Point(0, 0);
            richEditControlText.Name = "richEditControlText";
            richEditControlText.Size = new System.Drawing.Size(784, 561);
            richEditControlText.TabIndex = 0;
            richEditControlText.ReadOnly = true;
            // 
            // XtraFormTextViewer
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(784, 561);
            Controls.Add(richEditControlText);
            Name = "XtraFormTextViewer";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Podgląd dokumentu";
            // Esc closes the viewer, as it does the program's other windows.
            KeyPreview = true;
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) Close(); };
            ResumeLayout(false);
        }
        #endregion
    }
}
