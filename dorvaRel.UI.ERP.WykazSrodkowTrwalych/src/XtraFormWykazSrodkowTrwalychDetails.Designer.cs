namespace dorvaRel.UI.ERP.WykazSrodkowTrwalych
{
    public partial class XtraFormWykazSrodkowTrwalychDetails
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
            simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            xtraUserControlWykazSrodkowTrwalychDetails1 = new XtraUserControlWykazSrodkowTrwalychDetails();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemOK = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItemCancel = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)layoutControlFormMain).BeginInit();
            layoutControlFormMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemOK).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemCancel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).BeginInit();
            SuspendLayout();
            // 
            // layoutControlFormMain
            // 
            layoutControlFormMain.Controls.Add(simpleButtonOK);
            layoutControlFormMain.Controls.Add(simpleButtonCancel);
            layoutControlFormMain.Controls.Add(xtraUserControlWykazSrodkowTrwalychDetails1);
            layoutControlFormMain.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControlFormMain.Location = new System.Drawing.Point(0, 0);
            layoutControlFormMain.Name = "layoutControlFormMain";
            layoutControlFormMain.Root = layoutControlGroup1;
            layoutControlFormMain.Size = new System.Drawing.Size(900, 640);
            layoutControlFormMain.TabIndex = 0;
            layoutControlFormMain.Text = "Okno";
            // 
            // simpleButtonOK
            // 
            simpleButtonOK.Location = new System.Drawing.Point(490, 597);
            simpleButtonOK.Name = "simpleButtonOK";
            simpleButtonOK.Size = new System.Drawing.Size(194, 27);
            simpleButtonOK.StyleController = layoutControlFormMain;
            simpleButtonOK.TabIndex = 5;
            simpleButtonOK.Text = "OK";
            simpleButtonOK.Click += simpleButtonOK_Click;
            // 
            // simpleButtonCancel
            // 
            simpleButtonCancel.Location = new System.Drawing.Point(690, 597);
            simpleButtonCancel.Name = "simpleButtonCancel";
            simpleButtonCancel.Size = new System.Drawing.Size(194, 27);
            simpleButtonCancel.StyleController = layoutControlFormMain;
            simpleButtonCancel.TabIndex = 6;
            simpleButtonCancel.Text = "Anuluj";
            simpleButtonCancel.Click += simpleButtonCancel_Click;
            // 
            // xtraUserControlWykazSrodkowTrwalychDetails1
            // 
            xtraUserControlWykazSrodkowTrwalychDetails1.Location = new System.Drawing.Point(16, 16);
            xtraUserControlWykazSrodkowTrwalychDetails1.Name = "xtraUserControlWykazSrodkowTrwalychDetails1";
            xtraUserControlWykazSrodkowTrwalychDetails1.Size = new System.Drawing.Size(868, 575);
            xtraUserControlWykazSrodkowTrwalychDetails1.TabIndex = 4;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem1, layoutControlItemOK, layoutControlItemCancel, emptySpaceItem1 });
            layoutControlGroup1.Name = "layoutControlGroup1";
            layoutControlGroup1.Size = new System.Drawing.Size(900, 640);
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = xtraUserControlWykazSrodkowTrwalychDetails1;
            layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(874, 581);
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItemOK
            // 
            layoutControlItemOK.Control = simpleButtonOK;
            layoutControlItemOK.CustomizationFormText = "layoutControlItemOK";
            layoutControlItemOK.Location = new System.Drawing.Point(474, 581);
            layoutControlItemOK.Name = "layoutControlItemOK";
            layoutControlItemOK.Size = new System.Drawing.Size(200, 33);
            layoutControlItemOK.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemOK.TextVisible = false;
            // 
            // layoutControlItemCancel
            // 
            layoutControlItemCancel.Control = simpleButtonCancel;
            layoutControlItemCancel.CustomizationFormText = "layoutControlItemCancel";
            layoutControlItemCancel.Location = new System.Drawing.Point(674, 581);
            layoutControlItemCancel.Name = "layoutControlItemCancel";
            layoutControlItemCancel.Size = new System.Drawing.Size(200, 33);
            layoutControlItemCancel.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemCancel.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            emptySpaceItem1.Location = new System.Drawing.Point(0, 581);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(474, 33);
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // XtraFormWykazSrodkowTrwalychDetails
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(900, 640);
            Controls.Add(layoutControlFormMain);
            Name = "XtraFormWykazSrodkowTrwalychDetails";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Środek trwały";
            ((System.ComponentModel.ISupportInitialize)layoutControlFormMain).EndInit();
            layoutControlFormMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemOK).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemCancel).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).EndInit();
            ResumeLayout(false);
        }
        #endregion
        private DevExpress.XtraLayout.LayoutControl layoutControlFormMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private XtraUserControlWykazSrodkowTrwalychDetails xtraUserControlWykazSrodkowTrwalychDetails1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemOK;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCancel;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
    }
}
