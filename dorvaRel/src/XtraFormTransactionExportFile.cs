using System;
using System.ComponentModel;
using System.Windows.Forms;

using dorvaRel.UI;

namespace dorvaRel
{
    /// <summary>
    /// Eksport operacji do pliku; po zakończonym eksporcie okno zamyka się z OK.
    /// </summary>
    public class XtraFormTransactionExportFile : MyXtraForm
    {
        #region Basics

        public XtraFormTransactionExportFile()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Properties

        public XtraUserControlTransactionExportFile XtraUserControlTransactionExportFile
        {
            get { return this.xtraUserControlTransactionExportFile; }
        }

        #endregion

        #region Event handlers

        private void XtraFormTransactionExportFile_Load(object sender, EventArgs e)
        {
            this.xtraUserControlTransactionExportFile.ExportCompleted += new TransactionExporter.ExportCompletedEH(xtraUserControlTransactionExportFile_ExportCompleted);
        }

        private void simpleButtonExport_Click(object sender, EventArgs e)
        {
            this.xtraUserControlTransactionExportFile.ExportToFile();
        }

        private void xtraUserControlTransactionExportFile_ExportCompleted(object sender, TransactionExporter.ExportCompletedEA e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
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
            xtraUserControlTransactionExportFile = new XtraUserControlTransactionExportFile();
            simpleButtonExport = new DevExpress.XtraEditors.SimpleButton();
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
            layoutControlMain.Controls.Add(xtraUserControlTransactionExportFile);
            layoutControlMain.Controls.Add(simpleButtonExport);
            layoutControlMain.Controls.Add(simpleButtonCancel);
            layoutControlMain.Dock = DockStyle.Fill;
            layoutControlMain.Location = new System.Drawing.Point(0, 0);
            layoutControlMain.Name = "layoutControlMain";
            layoutControlMain.Root = layoutControlGroup1;
            layoutControlMain.Size = new System.Drawing.Size(720, 600);
            layoutControlMain.TabIndex = 0;
            layoutControlMain.Text = "Okno";
            // 
            // xtraUserControlTransactionExportFile
            // 
            xtraUserControlTransactionExportFile.Location = new System.Drawing.Point(16, 16);
            xtraUserControlTransactionExportFile.Name = "xtraUserControlTransactionExportFile";
            xtraUserControlTransactionExportFile.Size = new System.Drawing.Size(688, 535);
            xtraUserControlTransactionExportFile.TabIndex = 1;
            // 
            // simpleButtonExport
            // 
            simpleButtonExport.Location = new System.Drawing.Point(430, 557);
            simpleButtonExport.Name = "simpleButtonExport";
            simpleButtonExport.Size = new System.Drawing.Size(134, 27);
            simpleButtonExport.StyleController = layoutControlMain;
            simpleButtonExport.TabIndex = 2;
            simpleButtonExport.Text = "Eksportuj";
            simpleButtonExport.Click += new EventHandler(simpleButtonExport_Click);
            // 
            // simpleButtonCancel
            // 
            simpleButtonCancel.Location = new System.Drawing.Point(570, 557);
            simpleButtonCancel.Name = "simpleButtonCancel";
            simpleButtonCancel.Size = new System.Drawing.Size(134, 27);
            simpleButtonCancel.StyleController = layoutControlMain;
            simpleButtonCancel.TabIndex = 3;
            simpleButtonCancel.Text = "Zamknij";
            simpleButtonCancel.Click += new EventHandler(simpleButtonCancel_Click);
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem1, layoutControlItem2, layoutControlItem3, emptySpaceItem1 });
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Size = new System.Drawing.Size(720, 600);
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = xtraUserControlTransactionExportFile;
            layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            layoutControlItem1.Size = new System.Drawing.Size(700, 541);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = simpleButtonExport;
            layoutControlItem2.Location = new System.Drawing.Point(420, 541);
            layoutControlItem2.Size = new System.Drawing.Size(140, 33);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = simpleButtonCancel;
            layoutControlItem3.Location = new System.Drawing.Point(560, 541);
            layoutControlItem3.Size = new System.Drawing.Size(140, 33);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem3.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new System.Drawing.Point(0, 541);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(420, 33);
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // XtraFormTransactionExportFile
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(720, 600);
            Controls.Add(layoutControlMain);
            Name = "XtraFormTransactionExportFile";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Eksport operacji do pliku";
            Load += new EventHandler(XtraFormTransactionExportFile_Load);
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
        private XtraUserControlTransactionExportFile xtraUserControlTransactionExportFile;
        private DevExpress.XtraEditors.SimpleButton simpleButtonExport;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;

        #endregion
    }
}
