using System;
using System.ComponentModel;
using System.Windows.Forms;

using dorvaRel.UI;

namespace dorvaRel
{
    /// <summary>
    /// Lista użytkowników programu i ich uprawnień.
    /// </summary>
    public class XtraFormUserSecurityList : MyXtraForm
    {
        #region Basics

        public XtraFormUserSecurityList()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Properties

        public XtraUserControlSecurityUserList XtraUserControlSecurityUserList
        {
            get { return this.xtraUserControlSecurityUserList; }
        }

        #endregion

        #region Event handlers

        private void simpleButtonClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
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
            xtraUserControlSecurityUserList = new XtraUserControlSecurityUserList();
            simpleButtonClose = new DevExpress.XtraEditors.SimpleButton();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((ISupportInitialize)(layoutControlMain)).BeginInit();
            layoutControlMain.SuspendLayout();
            ((ISupportInitialize)(layoutControlGroup1)).BeginInit();
            ((ISupportInitialize)(layoutControlItem1)).BeginInit();
            ((ISupportInitialize)(layoutControlItem2)).BeginInit();
            ((ISupportInitialize)(emptySpaceItem1)).BeginInit();
            SuspendLayout();
            // 
            // layoutControlMain
            // 
            layoutControlMain.AllowCustomization = false;
            layoutControlMain.Controls.Add(xtraUserControlSecurityUserList);
            layoutControlMain.Controls.Add(simpleButtonClose);
            layoutControlMain.Dock = DockStyle.Fill;
            layoutControlMain.Location = new System.Drawing.Point(0, 0);
            layoutControlMain.Name = "layoutControlMain";
            layoutControlMain.Root = layoutControlGroup1;
            layoutControlMain.Size = new System.Drawing.Size(800, 560);
            layoutControlMain.TabIndex = 0;
            layoutControlMain.Text = "Okno";
            // 
            // xtraUserControlSecurityUserList
            // 
            xtraUserControlSecurityUserList.Location = new System.Drawing.Point(16, 16);
            xtraUserControlSecurityUserList.Name = "xtraUserControlSecurityUserList";
            xtraUserControlSecurityUserList.Size = new System.Drawing.Size(768, 495);
            xtraUserControlSecurityUserList.TabIndex = 1;
            // 
            // simpleButtonClose
            // 
            simpleButtonClose.Location = new System.Drawing.Point(650, 517);
            simpleButtonClose.Name = "simpleButtonClose";
            simpleButtonClose.Size = new System.Drawing.Size(134, 27);
            simpleButtonClose.StyleController = layoutControlMain;
            simpleButtonClose.TabIndex = 2;
            simpleButtonClose.Text = "Zamknij";
            simpleButtonClose.Click += new EventHandler(simpleButtonClose_Click);
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem1, layoutControlItem2, emptySpaceItem1 });
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Size = new System.Drawing.Size(800, 560);
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = xtraUserControlSecurityUserList;
            layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            layoutControlItem1.Size = new System.Drawing.Size(780, 501);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = simpleButtonClose;
            layoutControlItem2.Location = new System.Drawing.Point(640, 501);
            layoutControlItem2.Size = new System.Drawing.Size(140, 33);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem2.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new System.Drawing.Point(0, 501);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(640, 33);
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // XtraFormUserSecurityList
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(800, 560);
            Controls.Add(layoutControlMain);
            Name = "XtraFormUserSecurityList";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Użytkownicy i uprawnienia";
            ((ISupportInitialize)(layoutControlMain)).EndInit();
            layoutControlMain.ResumeLayout(false);
            ((ISupportInitialize)(layoutControlGroup1)).EndInit();
            ((ISupportInitialize)(layoutControlItem1)).EndInit();
            ((ISupportInitialize)(layoutControlItem2)).EndInit();
            ((ISupportInitialize)(emptySpaceItem1)).EndInit();
            ResumeLayout(false);
        }

        private IContainer components = null;
        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private XtraUserControlSecurityUserList xtraUserControlSecurityUserList;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClose;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;

        #endregion
    }
}
