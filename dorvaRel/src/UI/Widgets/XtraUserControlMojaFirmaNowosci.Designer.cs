namespace dorvaRel.UI.Widgets
{
    partial class XtraUserControlMojaFirmaNowosci
    {
        private System.ComponentModel.IContainer components = null;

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
            this.layoutControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.memoEditWhatsNew = new DevExpress.XtraEditors.MemoEdit();
            this.layoutControlItemWhatsNew = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupWhatsNew = new DevExpress.XtraLayout.LayoutControlGroup();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditWhatsNew.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemWhatsNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupWhatsNew)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.memoEditWhatsNew);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroupMain;
            this.layoutControlMain.Size = new System.Drawing.Size(259, 216);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "layoutControl1";
            // 
            // layoutControlGroupMain
            // 
            this.layoutControlGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupMain.GroupBordersVisible = false;
            this.layoutControlGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupWhatsNew});
            this.layoutControlGroupMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupMain.Name = "layoutControlGroupMain";
            this.layoutControlGroupMain.Size = new System.Drawing.Size(259, 216);
            this.layoutControlGroupMain.TextVisible = false;
            // 
            // memoEditWhatsNew
            // 
            this.memoEditWhatsNew.Location = new System.Drawing.Point(24, 44);
            this.memoEditWhatsNew.Name = "memoEditWhatsNew";
            this.memoEditWhatsNew.Properties.ReadOnly = true;
            this.memoEditWhatsNew.Size = new System.Drawing.Size(211, 148);
            this.memoEditWhatsNew.StyleController = this.layoutControlMain;
            this.memoEditWhatsNew.TabIndex = 7;
            // 
            // layoutControlItemWhatsNew
            // 
            this.layoutControlItemWhatsNew.Control = this.memoEditWhatsNew;
            this.layoutControlItemWhatsNew.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemWhatsNew.Name = "layoutControlItemWhatsNew";
            this.layoutControlItemWhatsNew.Size = new System.Drawing.Size(215, 152);
            this.layoutControlItemWhatsNew.Text = "Co nowego?";
            this.layoutControlItemWhatsNew.TextLocation = DevExpress.Utils.Locations.Right;
            this.layoutControlItemWhatsNew.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemWhatsNew.TextVisible = false;
            // 
            // layoutControlGroupWhatsNew
            // 
            this.layoutControlGroupWhatsNew.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemWhatsNew});
            this.layoutControlGroupWhatsNew.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupWhatsNew.Name = "layoutControlGroupWhatsNew";
            this.layoutControlGroupWhatsNew.Size = new System.Drawing.Size(239, 196);
            this.layoutControlGroupWhatsNew.Text = "Co nowego w module \"Moja firma\"?";
            // 
            // XtraUserControlMojaFirmaNowosci
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControlMain);
            this.Name = "XtraUserControlWhatsNew";
            this.Size = new System.Drawing.Size(259, 216);
            this.Load += new System.EventHandler(this.XtraUserControlMojaFirmaNowosci_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditWhatsNew.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemWhatsNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupWhatsNew)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMain;
        private DevExpress.XtraEditors.MemoEdit memoEditWhatsNew;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemWhatsNew;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupWhatsNew;
    }
}
