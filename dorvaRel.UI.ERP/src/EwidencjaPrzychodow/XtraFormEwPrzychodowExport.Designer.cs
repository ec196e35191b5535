namespace dorvaRel.UI.ERP.EwidencjaPrzychodow
{
    public partial class XtraFormEwPrzychodowExport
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
            xtraUserControlEwPrzychodowExport1 = new XtraUserControlEwPrzychodowExport();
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
            layoutControlFormMain.Controls.Add(xtraUserControlEwPrzychodowExport1);
            layoutControlFormMain.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControlFormMain.Location = new System.Drawing.Point(0, 0);
            layoutControlFormMain.Name = "layoutControlFormMain";
            layoutControlFormMain.Root = layoutControlGroup1;
            layoutControlFormMain.Size = new System.Drawing.Size(800, 560);
            layoutControlFormMain.TabIndex = 0;
            layoutControlFormMain.Text = "Okno";
            // 
            // simpleButtonCancel
            // 
            simpleButtonCancel.Location = new System.Drawing.Point(590, 517);
            simpleButtonCancel.Name = "simpleButtonCancel";
            simpleButtonCancel.Size = new System.Drawing.Size(194, 27);
            simpleButtonCancel.StyleController = layoutControlFormMain;
            simpleButtonCancel.TabIndex = 5;
            simpleButtonCancel.Text = "Zamknij";
            simpleButtonCancel.Click += simpleButtonCancel_Click;
            // 
            // xtraUserControlEwPrzychodowExport1
            // 
            xtraUserControlEwPrzychodowExport1.Location = new System.Drawing.Point(16, 16);
            xtraUserControlEwPrzychodowExport1.Name = "xtraUserControlEwPrzychodowExport1";
            xtraUserControlEwPrzychodowExport1.Size = new System.Drawing.Size(768, 495);
            xtraUserControlEwPrzychodowExport1.TabIndex = 4;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem1, layoutControlItemCancel, emptySpaceItem1 });
            layoutControlGroup1.Name = "layoutControlGroup1";
            layoutControlGroup1.Size = new System.Drawing.Size(800, 560);
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = xtraUserControlEwPrzychodowExport1;
            layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(774, 501);
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItemCancel
            // 
            layoutControlItemCancel.Control = simpleButtonCancel;
            layoutControlItemCancel.CustomizationFormText = "layoutControlItemCancel";
            layoutControlItemCancel.Location = new System.Drawing.Point(574, 501);
            layoutControlItemCancel.Name = "layoutControlItemCancel";
            layoutControlItemCancel.Size = new System.Drawing.Size(200, 33);
            layoutControlItemCancel.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemCancel.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            emptySpaceItem1.Location = new System.Drawing.Point(0, 501);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(574, 33);
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // XtraFormEwPrzychodowExport
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(800, 560);
            Controls.Add(layoutControlFormMain);
            Name = "XtraFormEwPrzychodowExport";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Eksport ewidencji do pliku JPK_EWP";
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
        private XtraUserControlEwPrzychodowExport xtraUserControlEwPrzychodowExport1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCancel;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
    }
}
