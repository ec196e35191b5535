/*
 * Shows an e-invoice on two tabs: callers fill the HTML tab through the exposed browser control,
 * and LoadXML fills the read-only XML tab, with the HTML tab selected first.
 */
using System;
using System.IO;
using dorvaRel.UI.Common;

namespace dorvaRel.UI.ERP.Dokumenty {
    public partial class XtraFormDokumentFAPreviewWebView2 : MyXtraForm {
        public XtraFormDokumentFAPreviewWebView2() {
            InitializeComponent();
        }

        /// <summary>
        /// Callers load the HTML view through this property.
        /// </summary>
        public XtraUserControlWebBrowserWebView2 XtraUserControlWebBrowserWebView2 {
            get {
                return xtraUserControlWebBrowserWebView21;
            }
        }

        private void XtraFormDokumentFAPreviewWebView2_Load(object sender, EventArgs e) {
        }

        /// <summary>
        /// The bytes are shown as plain text, so the XML stays raw and unformatted; null input
        /// throws in the MemoryStream constructor.
        /// </summary>
        public void LoadXML(byte[] xmlBytes) {
            MemoryStream stream = new MemoryStream(xmlBytes);
            richEditControlXML.LoadDocument(stream, DevExpress.XtraRichEdit.DocumentFormat.PlainText);
        }
    }
}
