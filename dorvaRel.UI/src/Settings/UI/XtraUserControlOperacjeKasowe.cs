/*
 * A settings page that edits one check box and two codes held in an OperacjeKasoweSettings object
 * given to the constructor. When the page loads outside design mode, the object's three values are
 * copied into the editors. ApplySettings copies the editor values back into the same property and
 * saves the object through ConfigurationManager under OperacjeKasoweSettings.SettingsId.
 * InitializeComponent builds the editors and subscribes the Load handler, so it must run before
 * the settings are read.
 */
using System;
using System.Windows.Forms;

using dorvaRel.Configuration;
using dorvaRel.Configuration.Settings;

namespace dorvaRel.Settings.UI
{
    public class XtraUserControlOperacjeKasowe : dorvaRel.UI.MyXtraUserControl, dorvaRel.UI.Settings.ISettingsApplyer
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraEditors.TextEdit textEditTworzOperacjeKasoweDlaDokumentowHandlowychKasaKod;
        private DevExpress.XtraEditors.CheckEdit checkEditTworzOperacjeKasoweDlaDokumentowHandlowych;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTworzOperacjeHandloweDlaDokumentowKasowychKasaKod;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraEditors.TextEdit textEditTworzOperacjeKasoweDlaDokumentowHandlowychFormaPlatnosciKod;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTworzOperacjeKasoweDlaDokumentowHandlowychFormaPlatnosciKod;

        /// <summary>
        /// InitializeComponent runs first so the editors exist. The settings reference is stored
        /// before Load fires, because the Load handler reads it.
        /// </summary>
        public XtraUserControlOperacjeKasowe(OperacjeKasoweSettings operacjeKasowe)
        {
            InitializeComponent();
            OperacjeKasowe = operacjeKasowe;
        }
        private void XtraUserControlOperacjeKasowe_Load(object sender, EventArgs e)
        {
            // Outside design mode the editors show the settings values. In design mode they keep
            // the defaults set in InitializeComponent.
            if (!dorvaRel.UI.dorvaRelUI.IsDesignMode)
            {
                checkEditTworzOperacjeKasoweDlaDokumentowHandlowych.Checked = OperacjeKasowe.TworzOperacjeKasoweDlaDokumentowHandlowych;
                textEditTworzOperacjeKasoweDlaDokumentowHandlowychFormaPlatnosciKod.Text = OperacjeKasowe.TworzOperacjeKasoweDlaDokumentowHandlowychFormaPlatnosciKod;
                textEditTworzOperacjeKasoweDlaDokumentowHandlowychKasaKod.Text = OperacjeKasowe.TworzOperacjeKasoweDlaDokumentowHandlowychKasaKod;
            }
        }
        public OperacjeKasoweSettings OperacjeKasowe { get; private set; }
        public void ApplySettings()
        {
            OperacjeKasowe.TworzOperacjeKasoweDlaDokumentowHandlowych = checkEditTworzOperacjeKasoweDlaDokumentowHandlowych.Checked;
            // A null Text becomes an empty string, so both codes are stored as strings and never
            // as null.
            OperacjeKasowe.TworzOperacjeKasoweDlaDokumentowHandlowychFormaPlatnosciKod = textEditTworzOperacjeKasoweDlaDokumentowHandlowychFormaPlatnosciKod.Text ?? "";
            OperacjeKasowe.TworzOperacjeKasoweDlaDokumentowHandlowychKasaKod = textEditTworzOperacjeKasoweDlaDokumentowHandlowychKasaKod.Text ?? "";
            // The save comes after all three assignments, so the saved object holds every current
            // editor value.
            dorvaRel.Configuration.ConfigurationManager.Instance.SaveSettings(OperacjeKasoweSettings.SettingsId, OperacjeKasowe);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The check box fills the top row. Both text fields sit below it, indented 32 px by
        /// emptySpaceItem2, with the payment-form code above the cash-register code.
        /// emptySpaceItem1 takes the remaining height.
        /// </summary>
        private void InitializeComponent()
        {
            layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            textEditTworzOperacjeKasoweDlaDokumentowHandlowychFormaPlatnosciKod = new DevExpress.XtraEditors.TextEdit();
            textEditTworzOperacjeKasoweDlaDokumentowHandlowychKasaKod = new DevExpress.XtraEditors.TextEdit();
            checkEditTworzOperacjeKasoweDlaDokumentowHandlowych = new DevExpress.XtraEditors.CheckEdit();
            layoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItemTworzOperacjeHandloweDlaDokumentowKasowychKasaKod = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItemTworzOperacjeKasoweDlaDokumentowHandlowychFormaPlatnosciKod = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)layoutControlMain).BeginInit();
            layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)textEditTworzOperacjeKasoweDlaDokumentowHandlowychFormaPlatnosciKod.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditTworzOperacjeKasoweDlaDokumentowHandlowychKasaKod.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditTworzOperacjeKasoweDlaDokumentowHandlowych.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemTworzOperacjeHandloweDlaDokumentowKasowychKasaKod).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemTworzOperacjeKasoweDlaDokumentowHandlowychFormaPlatnosciKod).BeginInit();
            SuspendLayout();
            // 
            // layoutControlMain
            // 
            layoutControlMain.AllowCustomization = false;
            layoutControlMain.Controls.Add(textEditTworzOperacjeKasoweDlaDokumentowHandlowychFormaPlatnosciKod);
            layoutControlMain.Controls.Add(textEditTworzOperacjeKasoweDlaDokumentowHandlowychKasaKod);
            layoutControlMain.Controls.Add(checkEditTworzOperacjeKasoweDlaDokumentowHandlowych);
            layoutControlMain.Dock = DockStyle.Fill;
            layoutControlMain.Location = new System.Drawing.Point(0, 0);
            layoutControlMain.Name = "layoutControlMain";
            layoutControlMain.Root = layoutControlGroup;
            layoutControlMain.Size = new System.Drawing.Size(519, 327);
            layoutControlMain.TabIndex = 0;
            layoutControlMain.Text = "layoutControl1";
            // 
            // textEditTworzOperacjeKasoweDlaDokumentowHandlowychFormaPlatnosciKod
            // 
            textEditTworzOperacjeKasoweDlaDokumentowHandlowychFormaPlatnosciKod.Location = new System.Drawing.Point(203, 35);
            textEditTworzOperacjeKasoweDlaDokumentowHandlowychFormaPlatnosciKod.Name = "textEditTworzOperacjeKasoweDlaDokumentowHandlowychFormaPlatnosciKod";
            textEditTworzOperacjeKasoweDlaDokumentowHandlowychFormaPlatnosciKod.Size = new System.Drawing.Size(304, 20);
            textEditTworzOperacjeKasoweDlaDokumentowHandlowychFormaPlatnosciKod.StyleController = layoutControlMain;
            textEditTworzOperacjeKasoweDlaDokumentowHandlowychFormaPlatnosciKod.TabIndex = 6;
            // 
            // textEditTworzOperacjeKasoweDlaDokumentowHandlowychKasaKod
            // 
            textEditTworzOperacjeKasoweDlaDokumentowHandlowychKasaKod.Location = new System.Drawing.Point(203, 59);
            textEditTworzOperacjeKasoweDlaDokumentowHandlowychKasaKod.Name = "textEditTworzOperacjeKasoweDlaDokumentowHandlowychKasaKod";
            textEditTworzOperacjeKasoweDlaDokumentowHandlowychKasaKod.Size = new System.Drawing.Size(304, 20);
            textEditTworzOperacjeKasoweDlaDokumentowHandlowychKasaKod.StyleController = layoutControlMain;
            textEditTworzOperacjeKasoweDlaDokumentowHandlowychKasaKod.TabIndex = 5;
            // 
            // checkEditTworzOperacjeKasoweDlaDokumentowHandlowych
            // 
            checkEditTworzOperacjeKasoweDlaDokumentowHandlowych.Location = new System.Drawing.Point(12, 12);
            checkEditTworzOperacjeKasoweDlaDokumentowHandlowych.Name = "checkEditTworzOperacjeKasoweDlaDokumentowHandlowych";
            checkEditTworzOperacjeKasoweDlaDokumentowHandlowych.Properties.Caption = "Twórz operacje kasowe dla nowych dokumentów handlowych (opłaconych)";
            checkEditTworzOperacjeKasoweDlaDokumentowHandlowych.Size = new System.Drawing.Size(495, 19);
            checkEditTworzOperacjeKasoweDlaDokumentowHandlowych.StyleController = layoutControlMain;
            checkEditTworzOperacjeKasoweDlaDokumentowHandlowych.TabIndex = 4;
            // 
            // layoutControlGroup
            // 
            layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            layoutControlGroup.GroupBordersVisible = false;
            layoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { emptySpaceItem1, layoutControlItem1, layoutControlItemTworzOperacjeHandloweDlaDokumentowKasowychKasaKod, emptySpaceItem2, layoutControlItemTworzOperacjeKasoweDlaDokumentowHandlowychFormaPlatnosciKod });
            layoutControlGroup.Location = new System.Drawing.Point(0, 0);
            layoutControlGroup.Name = "layoutControlGroup1";
            layoutControlGroup.Size = new System.Drawing.Size(519, 327);
            layoutControlGroup.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = checkEditTworzOperacjeKasoweDlaDokumentowHandlowych;
            layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(499, 23);
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new System.Drawing.Point(0, 71);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(499, 236);
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemTworzOperacjeHandloweDlaDokumentowKasowychKasaKod
            // 
            layoutControlItemTworzOperacjeHandloweDlaDokumentowKasowychKasaKod.Control = textEditTworzOperacjeKasoweDlaDokumentowHandlowychKasaKod;
            layoutControlItemTworzOperacjeHandloweDlaDokumentowKasowychKasaKod.Location = new System.Drawing.Point(32, 47);
            layoutControlItemTworzOperacjeHandloweDlaDokumentowKasowychKasaKod.Name = "layoutControlItemTworzOperacjeHandloweDlaDokumentowKasowychKasaKod";
            layoutControlItemTworzOperacjeHandloweDlaDokumentowKasowychKasaKod.Size = new System.Drawing.Size(467, 24);
            layoutControlItemTworzOperacjeHandloweDlaDokumentowKasowychKasaKod.Text = "Kod rejestru finansowego (kasy)";
            layoutControlItemTworzOperacjeHandloweDlaDokumentowKasowychKasaKod.TextSize = new System.Drawing.Size(156, 13);
            // 
            // emptySpaceItem2
            // 
            emptySpaceItem2.AllowHotTrack = false;
            emptySpaceItem2.Location = new System.Drawing.Point(0, 23);
            emptySpaceItem2.Name = "emptySpaceItem2";
            emptySpaceItem2.Size = new System.Drawing.Size(32, 48);
            emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemTworzOperacjeKasoweDlaDokumentowHandlowychFormaPlatnosciKod
            // 
            layoutControlItemTworzOperacjeKasoweDlaDokumentowHandlowychFormaPlatnosciKod.Control = textEditTworzOperacjeKasoweDlaDokumentowHandlowychFormaPlatnosciKod;
            layoutControlItemTworzOperacjeKasoweDlaDokumentowHandlowychFormaPlatnosciKod.Location = new System.Drawing.Point(32, 23);
            layoutControlItemTworzOperacjeKasoweDlaDokumentowHandlowychFormaPlatnosciKod.Name = "layoutControlItemTworzOperacjeKasoweDlaDokumentowHandlowychFormaPlatnosciKod";
            layoutControlItemTworzOperacjeKasoweDlaDokumentowHandlowychFormaPlatnosciKod.Size = new System.Drawing.Size(467, 24);
            layoutControlItemTworzOperacjeKasoweDlaDokumentowHandlowychFormaPlatnosciKod.Text = "Forma płatności (kod)";
            layoutControlItemTworzOperacjeKasoweDlaDokumentowHandlowychFormaPlatnosciKod.TextSize = new System.Drawing.Size(156, 13);
            // 
            // XtraUserControlOperacjeKasowe
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(layoutControlMain);
            Name = "XtraUserControlOperacjeKasowe";
            Size = new System.Drawing.Size(519, 327);
            Load += XtraUserControlOperacjeKasowe_Load;
            ((System.ComponentModel.ISupportInitialize)layoutControlMain).EndInit();
            layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)textEditTworzOperacjeKasoweDlaDokumentowHandlowychFormaPlatnosciKod.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditTworzOperacjeKasoweDlaDokumentowHandlowychKasaKod.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditTworzOperacjeKasoweDlaDokumentowHandlowych.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemTworzOperacjeHandloweDlaDokumentowKasowychKasaKod).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemTworzOperacjeKasoweDlaDokumentowHandlowychFormaPlatnosciKod).EndInit();
            ResumeLayout(false);
        }
    }
}
