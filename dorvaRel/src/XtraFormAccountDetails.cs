using System;
using System.ComponentModel;
using System.Windows.Forms;

using dorvaRel.UI;

namespace dorvaRel
{
    /// <summary>
    /// Dialog rachunku: dodanie lub edycja. Zamyka się z OK dopiero po poprawnej walidacji i zapisie.
    /// </summary>
    public class XtraFormAccountDetails : MyXtraForm
    {
        #region Basics

        public XtraFormAccountDetails()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Properties

        public XtraUserControlAccountDetails XtraUserControlAccountDetails
        {
            get { return this.xtraUserControlAccountDetails; }
        }

        #endregion

        #region Event handlers

        private void simpleButtonOK_Click(object sender, EventArgs e)
        {
            // On failed validation the dialog stays open and nothing is saved.
            if (this.xtraUserControlAccountDetails.ValidateData())
            {
                this.xtraUserControlAccountDetails.SaveData();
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
            xtraUserControlAccountDetails = new XtraUserControlAccountDetails();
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
            layoutControlMain.Controls.Add(xtraUserControlAccountDetails);
            layoutControlMain.Controls.Add(simpleButtonOK);
            layoutControlMain.Controls.Add(simpleButtonCancel);
            layoutControlMain.Dock = DockStyle.Fill;
            layoutControlMain.Location = new System.Drawing.Point(0, 0);
            layoutControlMain.Name = "layoutControlMain";
            layoutControlMain.Root = layoutControlGroup1;
            layoutControlMain.Size = new System.Drawing.Size(640, 520);
            layoutControlMain.TabIndex = 0;
            layoutControlMain.Text = "Okno";
            // 
            // xtraUserControlAccountDetails
            // 
            xtraUserControlAccountDetails.Location = new System.Drawing.Point(16, 16);
            xtraUserControlAccountDetails.Name = "xtraUserControlAccountDetails";
            xtraUserControlAccountDetails.Size = new System.Drawing.Size(608, 455);
            xtraUserControlAccountDetails.TabIndex = 1;
            // 
            // simpleButtonOK
            // 
            simpleButtonOK.Location = new System.Drawing.Point(350, 477);
            simpleButtonOK.Name = "simpleButtonOK";
            simpleButtonOK.Size = new System.Drawing.Size(134, 27);
            simpleButtonOK.StyleController = layoutControlMain;
            simpleButtonOK.TabIndex = 2;
            simpleButtonOK.Text = "OK";
            simpleButtonOK.Click += new EventHandler(simpleButtonOK_Click);
            // 
            // simpleButtonCancel
            // 
            simpleButtonCancel.Location = new System.Drawing.Point(490, 477);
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
            layoutControlGroup1.Size = new System.Drawing.Size(640, 520);
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = xtraUserControlAccountDetails;
            layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            layoutControlItem1.Size = new System.Drawing.Size(620, 461);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = simpleButtonOK;
            layoutControlItem2.Location = new System.Drawing.Point(340, 461);
            layoutControlItem2.Size = new System.Drawing.Size(140, 33);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = simpleButtonCancel;
            layoutControlItem3.Location = new System.Drawing.Point(480, 461);
            layoutControlItem3.Size = new System.Drawing.Size(140, 33);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem3.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new System.Drawing.Point(0, 461);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(340, 33);
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // XtraFormAccountDetails
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(640, 520);
            Controls.Add(layoutControlMain);
            Name = "XtraFormAccountDetails";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Szczegóły rachunku";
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
        private XtraUserControlAccountDetails xtraUserControlAccountDetails;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;

        #endregion
    }
}
