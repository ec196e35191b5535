using dorvaRel.UI.Common;

namespace dorvaRel.UI.ERP.Dokumenty {
    /// <summary>
    /// Shows the rendered e-invoice in the Chromium browser; only the HTML, without the source XML.
    /// </summary>
    public class XtraFormDokumentFAPreviewCEF : MyXtraForm {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMain;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemHTML;
        private XtraUserControlWebBrowserCEF xtraUserControlWebBrowserCEF1;

        public XtraFormDokumentFAPreviewCEF() {
            InitializeComponent();
        }

        /// <summary>
        /// Exposes the embedded browser so callers can load the rendered invoice.
        /// </summary>
        public XtraUserControlWebBrowserCEF XtraUserControlWebBrowserCEF {
            get {
                return xtraUserControlWebBrowserCEF1;
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.xtraUserControlWebBrowserCEF1 = new dorvaRel.UI.Common.XtraUserControlWebBrowserCEF();
            this.layoutControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemHTML = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemHTML)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.Controls.Add(this.xtraUserControlWebBrowserCEF1);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroupMain;
            this.layoutControlMain.Size = new System.Drawing.Size(982, 753);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "Main";
            // 
            // xtraUserControlWebBrowserCEF1
            // 
            this.xtraUserControlWebBrowserCEF1.Location = new System.Drawing.Point(12, 12);
            this.xtraUserControlWebBrowserCEF1.Name = "xtraUserControlWebBrowserCEF1";
            this.xtraUserControlWebBrowserCEF1.Size = new System.Drawing.Size(958, 729);
            this.xtraUserControlWebBrowserCEF1.TabIndex = 4;
            // 
            // layoutControlGroupMain
            // 
            this.layoutControlGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupMain.GroupBordersVisible = false;
            this.layoutControlGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemHTML});
            this.layoutControlGroupMain.Name = "layoutControlGroupMain";
            this.layoutControlGroupMain.Size = new System.Drawing.Size(982, 753);
            this.layoutControlGroupMain.Text = "Okno";
            this.layoutControlGroupMain.TextVisible = false;
            // 
            // layoutControlItemHTML
            // 
            this.layoutControlItemHTML.Control = this.xtraUserControlWebBrowserCEF1;
            this.layoutControlItemHTML.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemHTML.Name = "layoutControlItemHTML";
            this.layoutControlItemHTML.Size = new System.Drawing.Size(962, 733);
            this.layoutControlItemHTML.Text = "HTML";
            this.layoutControlItemHTML.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemHTML.TextVisible = false;
            // 
            // XtraFormDokumentFAPreviewCEF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(982, 753);
            this.Controls.Add(this.layoutControlMain);
            this.Name = "XtraFormDokumentFAPreviewCEF";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Wizualizacja e-Faktury";
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemHTML)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
