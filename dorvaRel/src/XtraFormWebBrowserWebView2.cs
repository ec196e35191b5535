using System.ComponentModel;
using System.Windows.Forms;
using dorvaRel.Classes.WebBrowser;
using dorvaRel.UI;
using dorvaRel.UI.Common;

namespace dorvaRel
{
    /// <summary>
    /// Okno przeglądarki wbudowanej (WebView2), np. do dodania zaufanego urządzenia w serwisie banku.
    /// </summary>
    public class XtraFormWebBrowserWebView2 : MyXtraForm
    {
        public XtraFormWebBrowserWebView2()
        {
            InitializeComponent();
        }

        public WebBrowserConsumerWebView2 WebBrowserConsumer
        {
            get { return xtraUserControlWebBrowser.WebBrowserConsumer; }
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            xtraUserControlWebBrowser = new XtraUserControlWebBrowserWebView2();
            SuspendLayout();
            // 
            // xtraUserControlWebBrowser
            // 
            xtraUserControlWebBrowser.Dock = DockStyle.Fill;
            xtraUserControlWebBrowser.Name = "xtraUserControlWebBrowser";
            // 
            // XtraFormWebBrowserWebView2
            // 
            ClientSize = new System.Drawing.Size(1024, 700);
            Controls.Add(xtraUserControlWebBrowser);
            Name = "XtraFormWebBrowserWebView2";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Przeglądarka";
            ResumeLayout(false);
        }

        private IContainer components = null;
        private XtraUserControlWebBrowserWebView2 xtraUserControlWebBrowser;

        #endregion
    }
}
