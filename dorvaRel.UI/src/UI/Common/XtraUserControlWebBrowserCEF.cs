/*
 * Hosts a Chromium browser that fills a layout control and, outside the designer, wraps it in a
 * WebBrowserConsumerCEF and starts that consumer's asynchronous initialization while the control
 * is being constructed.
 */
using System;
using System.Windows.Forms;
using CefSharp;
using dorvaRel.Classes.WebBrowser;

namespace dorvaRel.UI.Common
{
    public partial class XtraUserControlWebBrowserCEF : DevExpress.XtraEditors.XtraUserControl
    {

        public WebBrowserConsumerCEF WebBrowserConsumer;

        public XtraUserControlWebBrowserCEF()
        {
            this.InitializeComponent();

            if (!dorvaRelUI.IsDesignMode)
                this.WebBrowserConsumer = new WebBrowserConsumerCEF(this.chromiumWebBrowser1, true);

            // The call is not awaited, so the constructor returns before initialization finishes.
            if (!dorvaRelUI.IsDesignMode)
                this.WebBrowserConsumer.InitializeAsync();


        }

        private void XtraUserControlWebBrowserCEF_Load(object sender, EventArgs e)
        {

        }
    }
}
