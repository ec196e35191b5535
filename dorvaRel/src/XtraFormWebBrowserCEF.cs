using System.ComponentModel;
using System.Windows.Forms;
using dorvaRel.Classes.WebBrowser;
using dorvaRel.UI;
using dorvaRel.UI.Common;

namespace dorvaRel
{
    /// <summary>
    /// Okno przeglądarki wbudowanej (CEF), np. do dodania zaufanego urządzenia w serwisie banku.
    /// </summary>
    public class XtraFormWebBrowserCEF : MyXtraForm
    {
        public XtraFormWebBrowserCEF()
        {
            InitializeComponent();
        }

        public WebBrowserConsumerCEF WebBrowserConsumer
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
            xtraUserControlWebBrowser = new XtraUserControlWebBrowserCEF();
            SuspendLayout();
            // 
            // xtraUserControlWebBrowser
            // 
            xtraUserControlWebBrowser.Dock = DockStyle.Fill;
            xtraUserControlWebBrowser.Name = "xtraUserControlWebBrowser";
            // 
            // XtraFormWebBrowserCEF
            // 
            ClientSize = new System.Drawing.Size(1024, 700);
            Controls.Add(xtraUserControlWebBrowser);
            Name = "XtraFormWebBrowserCEF";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Przeglądarka";
            ResumeLayout(false);
        }

        private IContainer components = null;
        private XtraUserControlWebBrowserCEF xtraUserControlWebBrowser;

        #endregion
    }
}
