namespace dorvaRel.UI.ERP.Kontrahenci
{
    public partial class XtraFormKontrahentList
    {
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #region Kod wygenerowany przez Projektanta składników

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            layoutControlFormMain = new DevExpress.XtraLayout.LayoutControl();
            simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            xtraUserControlKontrahentList1 = new XtraUserControlKontrahentList();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemCancel = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)layoutControlFormMain).BeginInit();
            layoutControlFormMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemCancel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).BeginInit();
            SuspendLayout();
            // 
            // layoutControlFormMain
            // 
            layoutControlFormMain.Controls.Add(simpleButtonCancel);
            layoutControlFormMain.Controls.Add(xtraUserControlKontrahentList1);
            layoutControlFormMain.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControlFormMain.Location = new System.Drawing.Point(0, 0);
            layoutControlFormMain.Name = "layoutControlFormMain";
            layoutControlFormMain.Root = layoutControlGroup1;
            layoutControlFormMain.Size = new System.Drawing.Size(1148, 692);
            layoutControlFormMain.TabIndex = 0;
            layoutControlFormMain.Text = "Okno";
            // 
            // simpleButtonCancel
            // 
            simpleButtonCancel.Location = new System.Drawing.Point(938, 649);
            simpleButtonCancel.Name = "simpleButtonCancel";
            simpleButtonCancel.Size = new System.Drawing.Size(194, 27);
            simpleButtonCancel.StyleController = layoutControlFormMain;
            simpleButtonCancel.TabIndex = 5;
            simpleButtonCancel.Text = "Zamknij";
            simpleButtonCancel.Click += simpleButtonCancel_Click;
            // 
            // xtraUserControlKontrahentList1
            // 
            xtraUserControlKontrahentList1.Location = new System.Drawing.Point(16, 16);
            xtraUserControlKontrahentList1.Name = "xtraUserControlKontrahentList1";
            xtraUserControlKontrahentList1.Size = new System.Drawing.Size(1116, 627);
            xtraUserControlKontrahentList1.TabIndex = 4;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem1, layoutControlItemCancel, emptySpaceItem1 });
            layoutControlGroup1.Name = "layoutControlGroup1";
            layoutControlGroup1.Size = new System.Drawing.Size(1148, 692);
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = xtraUserControlKontrahentList1;
            layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(1122, 633);
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItemCancel
            // 
            layoutControlItemCancel.Control = simpleButtonCancel;
            layoutControlItemCancel.CustomizationFormText = "layoutControlItemCancel";
            layoutControlItemCancel.Location = new System.Drawing.Point(922, 633);
            layoutControlItemCancel.Name = "layoutControlItemCancel";
            layoutControlItemCancel.Size = new System.Drawing.Size(200, 33);
            layoutControlItemCancel.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemCancel.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            emptySpaceItem1.Location = new System.Drawing.Point(0, 633);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(922, 33);
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // XtraFormKontrahentList
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1148, 692);
            Controls.Add(layoutControlFormMain);
            Name = "XtraFormKontrahentList";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Kontrahenci";
            ((System.ComponentModel.ISupportInitialize)layoutControlFormMain).EndInit();
            layoutControlFormMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemCancel).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).EndInit();
            ResumeLayout(false);
        }
        #endregion
        private DevExpress.XtraLayout.LayoutControl layoutControlFormMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private XtraUserControlKontrahentList xtraUserControlKontrahentList1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCancel;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
    }
}
