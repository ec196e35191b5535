using System;
using System.ComponentModel;
using System.Windows.Forms;

using dorvaRel.UI;

namespace dorvaRel
{
    /// <summary>
    /// Wskazanie kolumn arkusza, z których powstaną importowane operacje.
    /// </summary>
    public class XtraFormTransactionImportSpreadsheet : MyXtraForm
    {
        #region Basics

        public XtraFormTransactionImportSpreadsheet()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Properties

        public XtraUserControlTransactionImportSpreadsheet XtraUserControlTransactionImportSpreadsheet
        {
            get { return this.xtraUserControlTransactionImportSpreadsheet; }
        }

        #endregion

        #region Event handlers

        private void simpleButtonOK_Click(object sender, EventArgs e)
        {
            // On failed validation the dialog stays open and nothing is saved.
            if (this.xtraUserControlTransactionImportSpreadsheet.ValidateData())
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #endregion

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            xtraUserControlTransactionImportSpreadsheet = new XtraUserControlTransactionImportSpreadsheet();
            simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((ISupportInitialize)(layoutControlMain)).BeginInit();
            layoutControlMain.SuspendLayout();
            ((ISupportInitialize)(layoutControlGroup1)).BeginInit();
            ((ISupportInitialize)(layoutControlItem1)).BeginInit();
            ((ISupportInitialize)(layoutControlItem2)).BeginInit();
            ((ISupportInitialize)(layoutControlItem3)).BeginInit();
            ((ISupportInitialize)(emptySpaceItem1)).BeginInit();
            SuspendLayout();
            // 
            // layoutControlMain
            // 
            layoutControlMain.AllowCustomization = false;
            layoutControlMain.Controls.Add(xtraUserControlTransactionImportSpreadsheet);
            layoutControlMain.Controls.Add(simpleButtonOK);
            layoutControlMain.Controls.Add(simpleButtonCancel);
            layoutControlMain.Dock = DockStyle.Fill;
            layoutControlMain.Location = new System.Drawing.Point(0, 0);
            layoutControlMain.Name = "layoutControlMain";
            layoutControlMain.Root = layoutControlGroup1;
            layoutControlMain.Size = new System.Drawing.Size(900, 640);
            layoutControlMain.TabIndex = 0;
            layoutControlMain.Text = "Okno";
            // 
            // xtraUserControlTransactionImportSpreadsheet
            // 
            xtraUserControlTransactionImportSpreadsheet.Location = new System.Drawing.Point(16, 16);
            xtraUserControlTransactionImportSpreadsheet.Name = "xtraUserControlTransactionImportSpreadsheet";
            xtraUserControlTransactionImportSpreadsheet.Size = new System.Drawing.Size(868, 575);
            xtraUserControlTransactionImportSpreadsheet.TabIndex = 1;
            // 
            // simpleButtonOK
            // 
            simpleButtonOK.Location = new System.Drawing.Point(610, 597);
            simpleButtonOK.Name = "simpleButtonOK";
            simpleButtonOK.Size = new System.Drawing.Size(134, 27);
            simpleButtonOK.StyleController = layoutControlMain;
            simpleButtonOK.TabIndex = 2;
            simpleButtonOK.Text = "OK";
            simpleButtonOK.Click += new EventHandler(simpleButtonOK_Click);
            // 
            // simpleButtonCancel
            // 
            simpleButtonCancel.Location = new System.Drawing.Point(750, 597);
            simpleButtonCancel.Name = "simpleButtonCancel";
            simpleButtonCancel.Size = new System.Drawing.Size(134, 27);
            simpleButtonCancel.StyleController = layoutControlMain;
            simpleButtonCancel.TabIndex = 3;
            simpleButtonCancel.Text = "Anuluj";
            simpleButtonCancel.Click += new EventHandler(simpleButtonCancel_Click);
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem1, layoutControlItem2, layoutControlItem3, emptySpaceItem1 });
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Size = new System.Drawing.Size(900, 640);
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = xtraUserControlTransactionImportSpreadsheet;
            layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            layoutControlItem1.Size = new System.Drawing.Size(880, 581);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = simpleButtonOK;
            layoutControlItem2.Location = new System.Drawing.Point(600, 581);
            layoutControlItem2.Size = new System.Drawing.Size(140, 33);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = simpleButtonCancel;
            layoutControlItem3.Location = new System.Drawing.Point(740, 581);
            layoutControlItem3.Size = new System.Drawing.Size(140, 33);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem3.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new System.Drawing.Point(0, 581);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(600, 33);
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // XtraFormTransactionImportSpreadsheet
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(900, 640);
            Controls.Add(layoutControlMain);
            Name = "XtraFormTransactionImportSpreadsheet";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Import operacji z arkusza";
            ((ISupportInitialize)(layoutControlMain)).EndInit();
            layoutControlMain.ResumeLayout(false);
            ((ISupportInitialize)(layoutControlGroup1)).EndInit();
            ((ISupportInitialize)(layoutControlItem1)).EndInit();
            ((ISupportInitialize)(layoutControlItem2)).EndInit();
            ((ISupportInitialize)(layoutControlItem3)).EndInit();
            ((ISupportInitialize)(emptySpaceItem1)).EndInit();
            ResumeLayout(false);
        }

        private IContainer components = null;
        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private XtraUserControlTransactionImportSpreadsheet xtraUserControlTransactionImportSpreadsheet;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;

        #endregion
    }
}
