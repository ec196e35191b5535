/*
 * Hosts the document archive list control above an OK button as a dialog. Pressing OK asks the
 * embedded list to save, and the form closes with DialogResult.OK only when that save succeeds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;

namespace dorvaRel.UI.ERP.Archiwum
{
    public class XtraFormArchiwumList : MyXtraForm
    {
        private IContainer components;
        private LayoutControl layoutControlMain;
        private LayoutControlGroup layoutControlGroup1;
        private EmptySpaceItem emptySpaceItem1;
        private XtraUserControlArchiwumList xtraUserControlArchiwumList1;
        private LayoutControlItem layoutControlItem2;
        private SimpleButton simpleButtonOK;
        private LayoutControlItem layoutControlItem3;

        #region Constructor(s) & Dispose
        public XtraFormArchiwumList()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Private methods
        private void simpleButtonOK_Click(object sender, EventArgs e)
        {
            // When SaveData returns false, the form stays open and DialogResult is untouched, so a
            // caller blocked in ShowDialog keeps waiting until a save succeeds or the form is
            // closed another way.
            if (xtraUserControlArchiwumList1.SaveData())
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// The list control fills the upper 764x415 cell, and an empty space item pushes the OK
        /// button into the bottom-right 140x26 cell. The form cannot be shrunk below 400x300.
        /// </summary>
        private void InitializeComponent()
        {
            layoutControlMain = new LayoutControl();
            xtraUserControlArchiwumList1 = new XtraUserControlArchiwumList();
            layoutControlGroup1 = new LayoutControlGroup();
            emptySpaceItem1 = new EmptySpaceItem();
            layoutControlItem2 = new LayoutControlItem();
            simpleButtonOK = new SimpleButton();
            layoutControlItem3 = new LayoutControlItem();
            ((ISupportInitialize)layoutControlMain).BeginInit();
            layoutControlMain.SuspendLayout();
            ((ISupportInitialize)layoutControlGroup1).BeginInit();
            ((ISupportInitialize)emptySpaceItem1).BeginInit();
            ((ISupportInitialize)layoutControlItem2).BeginInit();
            ((ISupportInitialize)layoutControlItem3).BeginInit();
            SuspendLayout();
            // 
            // layoutControlMain
            // 
            layoutControlMain.AllowCustomization = false;
            layoutControlMain.Controls.Add(simpleButtonOK);
            layoutControlMain.Controls.Add(xtraUserControlArchiwumList1);
            layoutControlMain.Dock = DockStyle.Fill;
            layoutControlMain.Location = new Point(0, 0);
            layoutControlMain.Name = "layoutControlMain";
            layoutControlMain.Root = layoutControlGroup1;
            layoutControlMain.Size = new Size(784, 461);
            layoutControlMain.TabIndex = 0;
            layoutControlMain.Text = "layoutControl1";
            // 
            // xtraUserControlArchiwumList1
            // 
            xtraUserControlArchiwumList1.Location = new Point(12, 12);
            xtraUserControlArchiwumList1.Name = "xtraUserControlArchiwumList1";
            xtraUserControlArchiwumList1.Size = new Size(760, 411);
            xtraUserControlArchiwumList1.TabIndex = 5;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.EnableIndentsWithoutBorders = DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] { emptySpaceItem1, layoutControlItem2, layoutControlItem3 });
            layoutControlGroup1.Location = new Point(0, 0);
            layoutControlGroup1.Name = "layoutControlGroup1";
            layoutControlGroup1.Size = new Size(784, 461);
            layoutControlGroup1.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new Point(0, 415);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new Size(624, 26);
            emptySpaceItem1.TextSize = new Size(0, 0);
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = xtraUserControlArchiwumList1;
            layoutControlItem2.Location = new Point(0, 0);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new Size(764, 415);
            layoutControlItem2.TextSize = new Size(0, 0);
            layoutControlItem2.TextVisible = false;
            // 
            // simpleButtonOK
            // 
            simpleButtonOK.Location = new Point(636, 427);
            simpleButtonOK.Name = "simpleButtonOK";
            simpleButtonOK.Size = new Size(136, 22);
            simpleButtonOK.StyleController = layoutControlMain;
            simpleButtonOK.TabIndex = 6;
            simpleButtonOK.Text = "OK";
            simpleButtonOK.Click += new EventHandler(simpleButtonOK_Click);
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = simpleButtonOK;
            layoutControlItem3.Location = new Point(624, 415);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new Size(140, 26);
            layoutControlItem3.TextSize = new Size(0, 0);
            layoutControlItem3.TextVisible = false;
            // 
            // XtraFormArchiwumList
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(784, 461);
            Controls.Add(layoutControlMain);
            MinimumSize = new Size(400, 300);
            Name = "XtraFormArchiwumList";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "e-Archiwum dokumentów";
            ((ISupportInitialize)layoutControlMain).EndInit();
            layoutControlMain.ResumeLayout(false);
            ((ISupportInitialize)layoutControlGroup1).EndInit();
            ((ISupportInitialize)emptySpaceItem1).EndInit();
            ((ISupportInitialize)layoutControlItem2).EndInit();
            ((ISupportInitialize)layoutControlItem3).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
