using System;
using System.ComponentModel;
using System.Windows.Forms;
using dorvaRel.Classes;
using dorvaRel.ORM.Models.HistoriaOperacji;

using dorvaRel.UI;

namespace dorvaRel
{
    /// <summary>
    /// Dialog operacji: dodanie lub edycja. Zapis może od razu przekazać operację do pluginów.
    /// </summary>
    public class XtraFormTransactionDetails : MyXtraForm
    {
        #region Basics

        public XtraFormTransactionDetails()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Properties

        public XtraUserControlTransactionDetails XtraUserControlTransactionDetails
        {
            get { return this.xtraUserControlTransactionDetails; }
        }

        #endregion

        #region Methods

        public void LoadData(Account account, Transaction transaction)
        {
            this.xtraUserControlTransactionDetails.LoadData(account, transaction);
        }

        #endregion

        #region Event handlers

        private void simpleButtonOK_Click(object sender, EventArgs e)
        {
            Save(false);
        }

        private void simpleButtonOKNotify_Click(object sender, EventArgs e)
        {
            Save(true);
        }

        /// <summary>
        /// On failed validation the dialog stays open; withNotify also sends the saved operation to
        /// the account's plugins.
        /// </summary>
        private void Save(bool withNotify)
        {
            if (this.xtraUserControlTransactionDetails.ValidateData())
            {
                this.xtraUserControlTransactionDetails.SaveData(withNotify);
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
            xtraUserControlTransactionDetails = new XtraUserControlTransactionDetails();
            simpleButtonOKNotify = new DevExpress.XtraEditors.SimpleButton();
            simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((ISupportInitialize)(layoutControlMain)).BeginInit();
            layoutControlMain.SuspendLayout();
            ((ISupportInitialize)(layoutControlGroup1)).BeginInit();
            ((ISupportInitialize)(layoutControlItem1)).BeginInit();
            ((ISupportInitialize)(layoutControlItem2)).BeginInit();
            ((ISupportInitialize)(layoutControlItem3)).BeginInit();
            ((ISupportInitialize)(layoutControlItem4)).BeginInit();
            ((ISupportInitialize)(emptySpaceItem1)).BeginInit();
            SuspendLayout();
            // 
            // layoutControlMain
            // 
            layoutControlMain.AllowCustomization = false;
            layoutControlMain.Controls.Add(xtraUserControlTransactionDetails);
            layoutControlMain.Controls.Add(simpleButtonOKNotify);
            layoutControlMain.Controls.Add(simpleButtonOK);
            layoutControlMain.Controls.Add(simpleButtonCancel);
            layoutControlMain.Dock = DockStyle.Fill;
            layoutControlMain.Location = new System.Drawing.Point(0, 0);
            layoutControlMain.Name = "layoutControlMain";
            layoutControlMain.Root = layoutControlGroup1;
            layoutControlMain.Size = new System.Drawing.Size(640, 560);
            layoutControlMain.TabIndex = 0;
            layoutControlMain.Text = "Okno";
            // 
            // xtraUserControlTransactionDetails
            // 
            xtraUserControlTransactionDetails.Location = new System.Drawing.Point(16, 16);
            xtraUserControlTransactionDetails.Name = "xtraUserControlTransactionDetails";
            xtraUserControlTransactionDetails.Size = new System.Drawing.Size(608, 495);
            xtraUserControlTransactionDetails.TabIndex = 1;
            // 
            // simpleButtonOKNotify
            // 
            simpleButtonOKNotify.Location = new System.Drawing.Point(210, 517);
            simpleButtonOKNotify.Name = "simpleButtonOKNotify";
            simpleButtonOKNotify.Size = new System.Drawing.Size(134, 27);
            simpleButtonOKNotify.StyleController = layoutControlMain;
            simpleButtonOKNotify.TabIndex = 2;
            simpleButtonOKNotify.Text = "Zapisz i powiadom";
            simpleButtonOKNotify.Click += new EventHandler(simpleButtonOKNotify_Click);
            // 
            // simpleButtonOK
            // 
            simpleButtonOK.Location = new System.Drawing.Point(350, 517);
            simpleButtonOK.Name = "simpleButtonOK";
            simpleButtonOK.Size = new System.Drawing.Size(134, 27);
            simpleButtonOK.StyleController = layoutControlMain;
            simpleButtonOK.TabIndex = 3;
            simpleButtonOK.Text = "OK";
            simpleButtonOK.Click += new EventHandler(simpleButtonOK_Click);
            // 
            // simpleButtonCancel
            // 
            simpleButtonCancel.Location = new System.Drawing.Point(490, 517);
            simpleButtonCancel.Name = "simpleButtonCancel";
            simpleButtonCancel.Size = new System.Drawing.Size(134, 27);
            simpleButtonCancel.StyleController = layoutControlMain;
            simpleButtonCancel.TabIndex = 4;
            simpleButtonCancel.Text = "Anuluj";
            simpleButtonCancel.Click += new EventHandler(simpleButtonCancel_Click);
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem1, layoutControlItem2, layoutControlItem3, layoutControlItem4, emptySpaceItem1 });
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Size = new System.Drawing.Size(640, 560);
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = xtraUserControlTransactionDetails;
            layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            layoutControlItem1.Size = new System.Drawing.Size(620, 501);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = simpleButtonOKNotify;
            layoutControlItem2.Location = new System.Drawing.Point(200, 501);
            layoutControlItem2.Size = new System.Drawing.Size(140, 33);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = simpleButtonOK;
            layoutControlItem3.Location = new System.Drawing.Point(340, 501);
            layoutControlItem3.Size = new System.Drawing.Size(140, 33);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            layoutControlItem4.Control = simpleButtonCancel;
            layoutControlItem4.Location = new System.Drawing.Point(480, 501);
            layoutControlItem4.Size = new System.Drawing.Size(140, 33);
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem4.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new System.Drawing.Point(0, 501);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(200, 33);
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // XtraFormTransactionDetails
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(640, 560);
            Controls.Add(layoutControlMain);
            Name = "XtraFormTransactionDetails";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Szczegóły operacji";
            ((ISupportInitialize)(layoutControlMain)).EndInit();
            layoutControlMain.ResumeLayout(false);
            ((ISupportInitialize)(layoutControlGroup1)).EndInit();
            ((ISupportInitialize)(layoutControlItem1)).EndInit();
            ((ISupportInitialize)(layoutControlItem2)).EndInit();
            ((ISupportInitialize)(layoutControlItem3)).EndInit();
            ((ISupportInitialize)(layoutControlItem4)).EndInit();
            ((ISupportInitialize)(emptySpaceItem1)).EndInit();
            ResumeLayout(false);
        }

        private IContainer components = null;
        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private XtraUserControlTransactionDetails xtraUserControlTransactionDetails;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOKNotify;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;

        #endregion
    }
}
