using dorvaRel.UI.Common;
namespace dorvaRel.UI.ERP.Dokumenty {
    partial class XtraFormDokumentFAPreviewWebView2 {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMain;

        private XtraUserControlWebBrowserWebView2 xtraUserControlWebBrowserWebView21;
        private DevExpress.XtraRichEdit.RichEditControl richEditControlXML;

        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroupMain;

        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupXML;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemXML;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupHTML;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemHTML;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez program Projektanta formularzy systemu Windows

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent() {
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.richEditControlXML = new DevExpress.XtraRichEdit.RichEditControl();
            this.xtraUserControlWebBrowserWebView21 = new dorvaRel.UI.Common.XtraUserControlWebBrowserWebView2();
            this.layoutControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tabbedControlGroupMain = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlGroupHTML = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemHTML = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupXML = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemXML = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupHTML)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemHTML)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupXML)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemXML)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.Controls.Add(this.richEditControlXML);
            this.layoutControlMain.Controls.Add(this.xtraUserControlWebBrowserWebView21);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroupMain;
            this.layoutControlMain.Size = new System.Drawing.Size(982, 753);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "Main";
            // 
            // richEditControlXML
            // 
            this.richEditControlXML.Location = new System.Drawing.Point(31, 31);
            this.richEditControlXML.Name = "richEditControlXML";
            this.richEditControlXML.ReadOnly = true;
            this.richEditControlXML.Size = new System.Drawing.Size(920, 664);
            this.richEditControlXML.TabIndex = 5;
            this.richEditControlXML.Text = "richEditControl1";
            // 
            // xtraUserControlWebBrowserWebView21
            // 
            this.xtraUserControlWebBrowserWebView21.Location = new System.Drawing.Point(31, 31);
            this.xtraUserControlWebBrowserWebView21.Name = "xtraUserControlWebBrowserWebView21";
            this.xtraUserControlWebBrowserWebView21.Size = new System.Drawing.Size(920, 664);
            this.xtraUserControlWebBrowserWebView21.TabIndex = 4;
            // 
            // layoutControlGroupMain
            // 
            this.layoutControlGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupMain.GroupBordersVisible = false;
            this.layoutControlGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedControlGroupMain});
            this.layoutControlGroupMain.Name = "layoutControlGroupMain";
            this.layoutControlGroupMain.OptionsItemText.TextToControlDistance = 4;
            this.layoutControlGroupMain.Size = new System.Drawing.Size(982, 753);
            this.layoutControlGroupMain.Text = "Okno";
            this.layoutControlGroupMain.TextVisible = false;
            // 
            // tabbedControlGroupMain
            // 
            this.tabbedControlGroupMain.Location = new System.Drawing.Point(0, 0);
            this.tabbedControlGroupMain.Name = "tabbedControlGroupMain";
            this.tabbedControlGroupMain.SelectedTabPage = this.layoutControlGroupHTML;
            this.tabbedControlGroupMain.SelectedTabPageIndex = 0;
            this.tabbedControlGroupMain.Size = new System.Drawing.Size(956, 727);
            this.tabbedControlGroupMain.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupHTML,
            this.layoutControlGroupXML});
            this.tabbedControlGroupMain.TextLocation = DevExpress.Utils.Locations.Bottom;
            // 
            // layoutControlGroupHTML
            // 
            this.layoutControlGroupHTML.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemHTML});
            this.layoutControlGroupHTML.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupHTML.Name = "layoutControlGroupHTML";
            this.layoutControlGroupHTML.OptionsItemText.TextToControlDistance = 4;
            this.layoutControlGroupHTML.Size = new System.Drawing.Size(926, 670);
            this.layoutControlGroupHTML.Text = "HTML";
            // 
            // layoutControlItemHTML
            // 
            this.layoutControlItemHTML.Control = this.xtraUserControlWebBrowserWebView21;
            this.layoutControlItemHTML.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemHTML.Name = "layoutControlItemHTML";
            this.layoutControlItemHTML.Size = new System.Drawing.Size(926, 670);
            this.layoutControlItemHTML.Text = "HTML";
            this.layoutControlItemHTML.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemHTML.TextVisible = false;
            // 
            // layoutControlGroupXML
            // 
            this.layoutControlGroupXML.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemXML});
            this.layoutControlGroupXML.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupXML.Name = "layoutControlGroupXML";
            this.layoutControlGroupXML.OptionsItemText.TextToControlDistance = 4;
            this.layoutControlGroupXML.Size = new System.Drawing.Size(926, 670);
            this.layoutControlGroupXML.Text = "XML";
            // 
            // layoutControlItemXML
            // 
            this.layoutControlItemXML.Control = this.richEditControlXML;
            this.layoutControlItemXML.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemXML.Name = "layoutControlItemXML";
            this.layoutControlItemXML.Size = new System.Drawing.Size(926, 670);
            this.layoutControlItemXML.Text = "XML";
            this.layoutControlItemXML.TextLocation = DevExpress.Utils.Locations.Right;
            this.layoutControlItemXML.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemXML.TextVisible = false;
            // 
            // XtraFormDokumentFAPreviewWebView2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(982, 753);
            this.Controls.Add(this.layoutControlMain);
            this.Name = "XtraFormDokumentFAPreviewWebView2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Wizualizacja e-Faktury";
            this.Load += new System.EventHandler(this.XtraFormDokumentFAPreviewWebView2_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupHTML)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemHTML)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupXML)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemXML)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
