namespace dorvaRel.UI.Widgets
{
    partial class XtraUserControlLinkiPlatnicze
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.simpleButtonGenerujLink = new DevExpress.XtraEditors.SimpleButton();
            this.textEditLinkPlatniczy = new DevExpress.XtraEditors.TextEdit();
            this.textEditDokumentNumer = new DevExpress.XtraEditors.TextEdit();
            this.textEditPlatnoscWaluta = new DevExpress.XtraEditors.TextEdit();
            this.textEditKontrahentEmail = new DevExpress.XtraEditors.TextEdit();
            this.spinEditPlatnoscKwota = new DevExpress.XtraEditors.SpinEdit();
            this.textEditKontrahentNazwa = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupExpand = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemKontrahentNazwa = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemKontrahentEmail = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDokumentNumer = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPlatnoscKwota = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPlatnoscWaluta = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLinkPlatniczy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDokumentNumer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPlatnoscWaluta.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKontrahentEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditPlatnoscKwota.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKontrahentNazwa.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupExpand)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKontrahentNazwa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKontrahentEmail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDokumentNumer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPlatnoscKwota)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPlatnoscWaluta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.simpleButtonGenerujLink);
            this.layoutControlMain.Controls.Add(this.textEditLinkPlatniczy);
            this.layoutControlMain.Controls.Add(this.textEditDokumentNumer);
            this.layoutControlMain.Controls.Add(this.textEditPlatnoscWaluta);
            this.layoutControlMain.Controls.Add(this.textEditKontrahentEmail);
            this.layoutControlMain.Controls.Add(this.spinEditPlatnoscKwota);
            this.layoutControlMain.Controls.Add(this.textEditKontrahentNazwa);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroup1;
            this.layoutControlMain.Size = new System.Drawing.Size(389, 147);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "layoutControl1";
            // 
            // simpleButtonGenerujLink
            // 
            this.simpleButtonGenerujLink.Location = new System.Drawing.Point(24, 138);
            this.simpleButtonGenerujLink.Name = "simpleButtonGenerujLink";
            this.simpleButtonGenerujLink.Size = new System.Drawing.Size(324, 22);
            this.simpleButtonGenerujLink.StyleController = this.layoutControlMain;
            this.simpleButtonGenerujLink.TabIndex = 10;
            this.simpleButtonGenerujLink.Text = "Generuj link płatniczy";
            this.simpleButtonGenerujLink.Click += new System.EventHandler(this.simpleButtonGenerujLink_Click);
            // 
            // textEditLinkPlatniczy
            // 
            this.textEditLinkPlatniczy.Location = new System.Drawing.Point(121, 164);
            this.textEditLinkPlatniczy.Name = "textEditLinkPlatniczy";
            this.textEditLinkPlatniczy.Properties.ReadOnly = true;
            this.textEditLinkPlatniczy.Size = new System.Drawing.Size(227, 20);
            this.textEditLinkPlatniczy.StyleController = this.layoutControlMain;
            this.textEditLinkPlatniczy.TabIndex = 9;
            // 
            // textEditDokumentNumer
            // 
            this.textEditDokumentNumer.Location = new System.Drawing.Point(121, 90);
            this.textEditDokumentNumer.Name = "textEditDokumentNumer";
            this.textEditDokumentNumer.Size = new System.Drawing.Size(227, 20);
            this.textEditDokumentNumer.StyleController = this.layoutControlMain;
            this.textEditDokumentNumer.TabIndex = 8;
            // 
            // textEditPlatnoscWaluta
            // 
            this.textEditPlatnoscWaluta.EditValue = "PLN";
            this.textEditPlatnoscWaluta.Location = new System.Drawing.Point(298, 114);
            this.textEditPlatnoscWaluta.Name = "textEditPlatnoscWaluta";
            this.textEditPlatnoscWaluta.Size = new System.Drawing.Size(50, 20);
            this.textEditPlatnoscWaluta.StyleController = this.layoutControlMain;
            this.textEditPlatnoscWaluta.TabIndex = 7;
            // 
            // textEditKontrahentEmail
            // 
            this.textEditKontrahentEmail.Location = new System.Drawing.Point(121, 66);
            this.textEditKontrahentEmail.Name = "textEditKontrahentEmail";
            this.textEditKontrahentEmail.Size = new System.Drawing.Size(227, 20);
            this.textEditKontrahentEmail.StyleController = this.layoutControlMain;
            this.textEditKontrahentEmail.TabIndex = 6;
            // 
            // spinEditPlatnoscKwota
            // 
            this.spinEditPlatnoscKwota.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditPlatnoscKwota.Location = new System.Drawing.Point(121, 114);
            this.spinEditPlatnoscKwota.Name = "spinEditPlatnoscKwota";
            this.spinEditPlatnoscKwota.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.spinEditPlatnoscKwota.Properties.DisplayFormat.FormatString = "N2";
            this.spinEditPlatnoscKwota.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditPlatnoscKwota.Properties.Mask.EditMask = "N2";
            this.spinEditPlatnoscKwota.Size = new System.Drawing.Size(134, 20);
            this.spinEditPlatnoscKwota.StyleController = this.layoutControlMain;
            this.spinEditPlatnoscKwota.TabIndex = 5;
            // 
            // textEditKontrahentNazwa
            // 
            this.textEditKontrahentNazwa.Location = new System.Drawing.Point(121, 42);
            this.textEditKontrahentNazwa.Name = "textEditKontrahentNazwa";
            this.textEditKontrahentNazwa.Size = new System.Drawing.Size(227, 20);
            this.textEditKontrahentNazwa.StyleController = this.layoutControlMain;
            this.textEditKontrahentNazwa.TabIndex = 4;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupExpand});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(372, 208);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlGroupExpand
            // 
            this.layoutControlGroupExpand.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemKontrahentNazwa,
            this.layoutControlItemKontrahentEmail,
            this.layoutControlItemDokumentNumer,
            this.layoutControlItemPlatnoscKwota,
            this.layoutControlItemPlatnoscWaluta,
            this.layoutControlItem2,
            this.layoutControlItem1});
            this.layoutControlGroupExpand.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupExpand.Name = "layoutControlGroupExpand";
            this.layoutControlGroupExpand.Size = new System.Drawing.Size(352, 188);
            this.layoutControlGroupExpand.Text = "Linki płatnicze";
            // 
            // layoutControlItemKontrahentNazwa
            // 
            this.layoutControlItemKontrahentNazwa.Control = this.textEditKontrahentNazwa;
            this.layoutControlItemKontrahentNazwa.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemKontrahentNazwa.Name = "layoutControlItemKontrahentNazwa";
            this.layoutControlItemKontrahentNazwa.Size = new System.Drawing.Size(328, 24);
            this.layoutControlItemKontrahentNazwa.Text = "Nazwa kontrahenta";
            this.layoutControlItemKontrahentNazwa.TextSize = new System.Drawing.Size(94, 13);
            // 
            // layoutControlItemKontrahentEmail
            // 
            this.layoutControlItemKontrahentEmail.Control = this.textEditKontrahentEmail;
            this.layoutControlItemKontrahentEmail.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItemKontrahentEmail.Name = "layoutControlItemKontrahentEmail";
            this.layoutControlItemKontrahentEmail.Size = new System.Drawing.Size(328, 24);
            this.layoutControlItemKontrahentEmail.Text = "E-mail kontrahenta";
            this.layoutControlItemKontrahentEmail.TextSize = new System.Drawing.Size(94, 13);
            // 
            // layoutControlItemDokumentNumer
            // 
            this.layoutControlItemDokumentNumer.Control = this.textEditDokumentNumer;
            this.layoutControlItemDokumentNumer.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItemDokumentNumer.Name = "layoutControlItemDokumentNumer";
            this.layoutControlItemDokumentNumer.Size = new System.Drawing.Size(328, 24);
            this.layoutControlItemDokumentNumer.Text = "Numer dokumentu";
            this.layoutControlItemDokumentNumer.TextSize = new System.Drawing.Size(94, 13);
            // 
            // layoutControlItemPlatnoscKwota
            // 
            this.layoutControlItemPlatnoscKwota.Control = this.spinEditPlatnoscKwota;
            this.layoutControlItemPlatnoscKwota.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItemPlatnoscKwota.Name = "layoutControlItemPlatnoscKwota";
            this.layoutControlItemPlatnoscKwota.Size = new System.Drawing.Size(235, 24);
            this.layoutControlItemPlatnoscKwota.Text = "Kwota płatności";
            this.layoutControlItemPlatnoscKwota.TextSize = new System.Drawing.Size(94, 13);
            // 
            // layoutControlItemPlatnoscWaluta
            // 
            this.layoutControlItemPlatnoscWaluta.Control = this.textEditPlatnoscWaluta;
            this.layoutControlItemPlatnoscWaluta.Location = new System.Drawing.Point(235, 72);
            this.layoutControlItemPlatnoscWaluta.Name = "layoutControlItemPlatnoscWaluta";
            this.layoutControlItemPlatnoscWaluta.Size = new System.Drawing.Size(93, 24);
            this.layoutControlItemPlatnoscWaluta.Text = "Waluta";
            this.layoutControlItemPlatnoscWaluta.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItemPlatnoscWaluta.TextSize = new System.Drawing.Size(34, 13);
            this.layoutControlItemPlatnoscWaluta.TextToControlDistance = 5;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.simpleButtonGenerujLink;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 96);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(328, 26);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.textEditLinkPlatniczy;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 122);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(328, 24);
            this.layoutControlItem1.Text = "Link płatniczy";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(94, 13);
            // 
            // XtraUserControlLinkiPlatnicze
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControlMain);
            this.Name = "XtraUserControlLinkiPlatnicze";
            this.Size = new System.Drawing.Size(389, 147);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditLinkPlatniczy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDokumentNumer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPlatnoscWaluta.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKontrahentEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditPlatnoscKwota.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKontrahentNazwa.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupExpand)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKontrahentNazwa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKontrahentEmail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDokumentNumer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPlatnoscKwota)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPlatnoscWaluta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.TextEdit textEditKontrahentNazwa;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKontrahentNazwa;
        private DevExpress.XtraEditors.TextEdit textEditKontrahentEmail;
        private DevExpress.XtraEditors.SpinEdit spinEditPlatnoscKwota;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPlatnoscKwota;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKontrahentEmail;
        private DevExpress.XtraEditors.TextEdit textEditPlatnoscWaluta;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPlatnoscWaluta;
        private DevExpress.XtraEditors.TextEdit textEditDokumentNumer;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDokumentNumer;
        private DevExpress.XtraEditors.SimpleButton simpleButtonGenerujLink;
        private DevExpress.XtraEditors.TextEdit textEditLinkPlatniczy;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupExpand;
    }
}
