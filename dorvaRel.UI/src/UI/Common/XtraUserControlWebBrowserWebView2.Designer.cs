using System.ComponentModel;
using DevExpress.XtraEditors;

using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;

using Newtonsoft.Json;

namespace dorvaRel.UI.Common
{
    public class XtraUserControlWebBrowserWebView2 : XtraUserControl
    {
        public dorvaRel.Classes.WebBrowser.WebBrowserConsumerWebView2 WebBrowserConsumer;
        private WebView2 webView21;
        private IContainer components = null;
        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMain;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemWebView2;

        public XtraUserControlWebBrowserWebView2()
        {
            InitializeComponent();

            // Under Mono the control has no engine and paints through Windows' BeginPaint, which fails at every paint (an
            // endless run of errors): it stays hidden, and the engine's start reports its own error.
            if (System.Type.GetType("Mono.Runtime") != null)
                layoutControlItemWebView2.ContentVisible = false;

            if (!dorvaRelUI.IsDesignMode)
            {
                WebBrowserConsumer = new dorvaRel.Classes.WebBrowser.WebBrowserConsumerWebView2(this.webView21, true);
            }
           
        }

        private void XtraUserControlWebBrowserWebView2_Load(object sender, System.EventArgs e)
        {
            if (!dorvaRelUI.IsDesignMode)
            {
                WebBrowserConsumer.InitializeAsync();
            }
        }

        #region Component Designer generated code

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
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.webView21 = new WebView2();
            this.layoutControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemWebView2 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.webView21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemWebView2)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.Controls.Add(this.webView21);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroupMain;
            this.layoutControlMain.Size = new System.Drawing.Size(490, 407);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "layoutControl1";
            // 
            // webView21
            // 
            this.webView21.AllowExternalDrop = true;
            this.webView21.CreationProperties = null;
            this.webView21.DefaultBackgroundColor = System.Drawing.Color.White;
            this.webView21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webView21.Location = new System.Drawing.Point(16, 16);
            this.webView21.Name = "webView21";
            this.webView21.Size = new System.Drawing.Size(458, 375);
            this.webView21.TabIndex = 4;
            this.webView21.ZoomFactor = 1D;
            // 
            // layoutControlGroupMain
            // 
            this.layoutControlGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroupMain.GroupBordersVisible = false;
            this.layoutControlGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemWebView2});
            this.layoutControlGroupMain.Name = "layoutControlGroupMain";
            this.layoutControlGroupMain.OptionsItemText.TextToControlDistance = 4;
            this.layoutControlGroupMain.Size = new System.Drawing.Size(490, 407);
            this.layoutControlGroupMain.Text = "Okno";
            this.layoutControlGroupMain.TextVisible = false;
            // 
            // layoutControlItemWebView2
            // 
            this.layoutControlItemWebView2.Control = this.webView21;
            this.layoutControlItemWebView2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemWebView2.Name = "layoutControlItemWebView2";
            this.layoutControlItemWebView2.Size = new System.Drawing.Size(464, 381);
            this.layoutControlItemWebView2.Text = "WebView2";
            this.layoutControlItemWebView2.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemWebView2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemWebView2.TextVisible = false;
            // 
            // XtraUserControlWebBrowserWebView2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControlMain);
            this.Name = "XtraUserControlWebBrowserWebView2";
            this.Size = new System.Drawing.Size(490, 407);
            this.Load += new System.EventHandler(this.XtraUserControlWebBrowserWebView2_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.webView21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemWebView2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
