/*
 * Shows a user-security-details control in a fixed-size dialog with OK and Cancel buttons. OK
 * saves and closes with DialogResult.OK only when the control's validation passes; otherwise the
 * dialog stays open. Cancel closes with DialogResult.Cancel and saves nothing. The hosted control
 * is exposed through a read-only property for callers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using dorvaRel.UI;

namespace dorvaRel
{
    public class XtraFormUserSecurityDetails : MyXtraForm
    {
        #region Basics

        public XtraFormUserSecurityDetails()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the instance created in InitializeComponent, so it is available as soon as the
        /// constructor has run.
        /// </summary>
        public XtraUserControlSecurityUserDetails XtraUserControlSecurityUserDetails
        {
            get { return this.xtraUserControlSecurityUserDetails; }
        }

        #endregion

        #region Event handlers

        private void simpleButtonOK_Click(object sender, EventArgs e)
        {
            // SaveData runs only after ValidateData returns true; a failed validation leaves
            // DialogResult unset and the form open.
            if (this.xtraUserControlSecurityUserDetails.ValidateData())
            {
                this.xtraUserControlSecurityUserDetails.SaveData();
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            // SaveData is not called here, so any edits made in the control are not saved by this
            // form.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #endregion


        #region Windows Form Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(XtraFormUserSecurityDetails));
            layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            xtraUserControlSecurityUserDetails = new XtraUserControlSecurityUserDetails();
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
            layoutControlMain.Controls.Add(simpleButtonCancel);
            layoutControlMain.Controls.Add(simpleButtonOK);
            layoutControlMain.Controls.Add(xtraUserControlSecurityUserDetails);
            layoutControlMain.Dock = DockStyle.Fill;
            layoutControlMain.Location = new System.Drawing.Point(0, 0);
            layoutControlMain.Margin = new Padding(3, 4, 3, 4);
            layoutControlMain.Name = "layoutControlMain";
            layoutControlMain.Root = layoutControlGroup1;
            layoutControlMain.Size = new System.Drawing.Size(378, 284);
            layoutControlMain.TabIndex = 0;
            layoutControlMain.Text = "Okno";
            // 
            // simpleButtonCancel
            // 
            simpleButtonCancel.Location = new System.Drawing.Point(228, 241);
            simpleButtonCancel.Margin = new Padding(3, 4, 3, 4);
            simpleButtonCancel.Name = "simpleButtonCancel";
            simpleButtonCancel.Size = new System.Drawing.Size(134, 27);
            simpleButtonCancel.StyleController = layoutControlMain;
            simpleButtonCancel.TabIndex = 6;
            simpleButtonCancel.Text = "Anuluj";
            simpleButtonCancel.Click += new System.EventHandler(simpleButtonCancel_Click);
            // 
            // simpleButtonOK
            // 
            simpleButtonOK.Location = new System.Drawing.Point(88, 241);
            simpleButtonOK.Margin = new Padding(3, 4, 3, 4);
            simpleButtonOK.Name = "simpleButtonOK";
            simpleButtonOK.Size = new System.Drawing.Size(134, 27);
            simpleButtonOK.StyleController = layoutControlMain;
            simpleButtonOK.TabIndex = 5;
            simpleButtonOK.Text = "OK";
            simpleButtonOK.Click += new System.EventHandler(simpleButtonOK_Click);
            // 
            // xtraUserControlSecurityUserDetails
            // 
            xtraUserControlSecurityUserDetails.Location = new System.Drawing.Point(16, 16);
            xtraUserControlSecurityUserDetails.Margin = new Padding(3, 5, 3, 5);
            xtraUserControlSecurityUserDetails.Name = "xtraUserControlSecurityUserDetails";
            xtraUserControlSecurityUserDetails.Size = new System.Drawing.Size(346, 219);
            xtraUserControlSecurityUserDetails.TabIndex = 4;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.CustomizationFormText = "Root";
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem1, layoutControlItem2, layoutControlItem3, emptySpaceItem1 });
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Size = new System.Drawing.Size(378, 284);
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = xtraUserControlSecurityUserDetails;
            layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(352, 225);
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = simpleButtonOK;
            layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            layoutControlItem2.Location = new System.Drawing.Point(72, 225);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new System.Drawing.Size(140, 33);
            layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = simpleButtonCancel;
            layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            layoutControlItem3.Location = new System.Drawing.Point(212, 225);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new System.Drawing.Size(140, 33);
            layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem3.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            emptySpaceItem1.Location = new System.Drawing.Point(0, 225);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(72, 33);
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // XtraFormUserSecurityDetails
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(378, 284);
            Controls.Add(layoutControlMain);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            Margin = new Padding(3, 4, 3, 4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "XtraFormUserSecurityDetails";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Szczegóły użytkownika";
            ((ISupportInitialize)(layoutControlMain)).EndInit();
            layoutControlMain.ResumeLayout(false);
            ((ISupportInitialize)(layoutControlGroup1)).EndInit();
            ((ISupportInitialize)(layoutControlItem1)).EndInit();
            ((ISupportInitialize)(layoutControlItem2)).EndInit();
            ((ISupportInitialize)(layoutControlItem3)).EndInit();
            ((ISupportInitialize)(emptySpaceItem1)).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private IContainer components;
        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
        private XtraUserControlSecurityUserDetails xtraUserControlSecurityUserDetails;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;

        #endregion
    }
}
