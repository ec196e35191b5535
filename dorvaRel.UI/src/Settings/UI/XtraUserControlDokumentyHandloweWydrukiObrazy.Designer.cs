namespace dorvaRel.Settings.UI
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraLayout;
    using DevExpress.XtraLayout.Utils;

    partial class XtraUserControlDokumentyHandloweWydrukiObrazy
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod wygenerowany przez Projektanta składników

        private void InitializeComponent()
        {
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.checkEditPokazKodQRKSeF = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditPokazNumerKSeF = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditPokazLinkPlatniczyKodQR = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditPokazLinkPlatniczy = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditPokazSekcjeAtrybuty = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditPokazSekcjeUwagi = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditPokazSekcjePodpisy = new DevExpress.XtraEditors.CheckEdit();
            this.textEditGenerujObrazDokumentuSciezka = new DevExpress.XtraEditors.TextEdit();
            this.textEditGenerujObrazDokumentuTypyDokumentow = new DevExpress.XtraEditors.TextEdit();
            this.checkEditGenerujObrazDokumentu = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroupObraz = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemGenerujObrazDokumentu = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemGenerujObrazDokumentuTypyDokumentow = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemGenerujObrazDokumentuSciezka = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupWydruk = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemPokazSekcjePodpisy = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPokazSekcjeUwagi = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPokazSekcjeAtrybuty = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPokazLinkPlatniczy = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPokazLinkPlatniczyKodQR = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPokazNumerKSeF = new DevExpress.XtraLayout.LayoutControlItem();
            this.simpleSeparator1 = new DevExpress.XtraLayout.SimpleSeparator();
            this.simpleSeparator2 = new DevExpress.XtraLayout.SimpleSeparator();
            this.layoutControlItemPokazKodQRKSeF = new DevExpress.XtraLayout.LayoutControlItem();
            this.checkEditGenerujObrazEFaktury = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPokazKodQRKSeF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPokazNumerKSeF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPokazLinkPlatniczyKodQR.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPokazLinkPlatniczy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPokazSekcjeAtrybuty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPokazSekcjeUwagi.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPokazSekcjePodpisy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditGenerujObrazDokumentuSciezka.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditGenerujObrazDokumentuTypyDokumentow.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditGenerujObrazDokumentu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupObraz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGenerujObrazDokumentu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGenerujObrazDokumentuTypyDokumentow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGenerujObrazDokumentuSciezka)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupWydruk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPokazSekcjePodpisy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPokazSekcjeUwagi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPokazSekcjeAtrybuty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPokazLinkPlatniczy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPokazLinkPlatniczyKodQR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPokazNumerKSeF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPokazKodQRKSeF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditGenerujObrazEFaktury.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            //
            // layoutControlMain
            //
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.checkEditGenerujObrazEFaktury);
            this.layoutControlMain.Controls.Add(this.checkEditPokazKodQRKSeF);
            this.layoutControlMain.Controls.Add(this.checkEditPokazNumerKSeF);
            this.layoutControlMain.Controls.Add(this.checkEditPokazLinkPlatniczyKodQR);
            this.layoutControlMain.Controls.Add(this.checkEditPokazLinkPlatniczy);
            this.layoutControlMain.Controls.Add(this.checkEditPokazSekcjeAtrybuty);
            this.layoutControlMain.Controls.Add(this.checkEditPokazSekcjeUwagi);
            this.layoutControlMain.Controls.Add(this.checkEditPokazSekcjePodpisy);
            this.layoutControlMain.Controls.Add(this.textEditGenerujObrazDokumentuSciezka);
            this.layoutControlMain.Controls.Add(this.textEditGenerujObrazDokumentuTypyDokumentow);
            this.layoutControlMain.Controls.Add(this.checkEditGenerujObrazDokumentu);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroup1;
            this.layoutControlMain.Size = new System.Drawing.Size(509, 402);
            this.layoutControlMain.TabIndex = 3;
            this.layoutControlMain.Text = "Profil firmy";
            //
            // checkEditPokazKodQRKSeF
            //
            this.checkEditPokazKodQRKSeF.Location = new System.Drawing.Point(31, 241);
            this.checkEditPokazKodQRKSeF.Name = "checkEditPokazKodQRKSeF";
            this.checkEditPokazKodQRKSeF.Properties.Caption = "Pokaż link weryfikacyjny i kod QR KSeF";
            this.checkEditPokazKodQRKSeF.Size = new System.Drawing.Size(426, 20);
            this.checkEditPokazKodQRKSeF.StyleController = this.layoutControlMain;
            this.checkEditPokazKodQRKSeF.TabIndex = 15;
            //
            // checkEditPokazNumerKSeF
            //
            this.checkEditPokazNumerKSeF.Location = new System.Drawing.Point(31, 215);
            this.checkEditPokazNumerKSeF.Name = "checkEditPokazNumerKSeF";
            this.checkEditPokazNumerKSeF.Properties.Caption = "Pokaż numer KSeF";
            this.checkEditPokazNumerKSeF.Size = new System.Drawing.Size(426, 20);
            this.checkEditPokazNumerKSeF.StyleController = this.layoutControlMain;
            this.checkEditPokazNumerKSeF.TabIndex = 14;
            //
            // checkEditPokazLinkPlatniczyKodQR
            //
            this.checkEditPokazLinkPlatniczyKodQR.Location = new System.Drawing.Point(31, 377);
            this.checkEditPokazLinkPlatniczyKodQR.Name = "checkEditPokazLinkPlatniczyKodQR";
            this.checkEditPokazLinkPlatniczyKodQR.Properties.Caption = "Pokaż link płatniczy (kod QR)";
            this.checkEditPokazLinkPlatniczyKodQR.Size = new System.Drawing.Size(426, 20);
            this.checkEditPokazLinkPlatniczyKodQR.StyleController = this.layoutControlMain;
            this.checkEditPokazLinkPlatniczyKodQR.TabIndex = 13;
            //
            // checkEditPokazLinkPlatniczy
            //
            this.checkEditPokazLinkPlatniczy.Location = new System.Drawing.Point(31, 351);
            this.checkEditPokazLinkPlatniczy.Name = "checkEditPokazLinkPlatniczy";
            this.checkEditPokazLinkPlatniczy.Properties.Caption = "Pokaż link płatniczy";
            this.checkEditPokazLinkPlatniczy.Size = new System.Drawing.Size(426, 20);
            this.checkEditPokazLinkPlatniczy.StyleController = this.layoutControlMain;
            this.checkEditPokazLinkPlatniczy.TabIndex = 12;
            //
            // checkEditPokazSekcjeAtrybuty
            //
            this.checkEditPokazSekcjeAtrybuty.Location = new System.Drawing.Point(31, 296);
            this.checkEditPokazSekcjeAtrybuty.Name = "checkEditPokazSekcjeAtrybuty";
            this.checkEditPokazSekcjeAtrybuty.Properties.Caption = "Pokaż sekcję atrybuty";
            this.checkEditPokazSekcjeAtrybuty.Size = new System.Drawing.Size(426, 20);
            this.checkEditPokazSekcjeAtrybuty.StyleController = this.layoutControlMain;
            this.checkEditPokazSekcjeAtrybuty.TabIndex = 11;
            //
            // checkEditPokazSekcjeUwagi
            //
            this.checkEditPokazSekcjeUwagi.Location = new System.Drawing.Point(31, 270);
            this.checkEditPokazSekcjeUwagi.Name = "checkEditPokazSekcjeUwagi";
            this.checkEditPokazSekcjeUwagi.Properties.Caption = "Pokaż sekcję uwagi";
            this.checkEditPokazSekcjeUwagi.Size = new System.Drawing.Size(426, 20);
            this.checkEditPokazSekcjeUwagi.StyleController = this.layoutControlMain;
            this.checkEditPokazSekcjeUwagi.TabIndex = 10;
            //
            // checkEditPokazSekcjePodpisy
            //
            this.checkEditPokazSekcjePodpisy.Location = new System.Drawing.Point(31, 322);
            this.checkEditPokazSekcjePodpisy.Name = "checkEditPokazSekcjePodpisy";
            this.checkEditPokazSekcjePodpisy.Properties.Caption = "Pokaż sekcję podpisów wystawcy / odbiorcy dokumentu";
            this.checkEditPokazSekcjePodpisy.Size = new System.Drawing.Size(426, 20);
            this.checkEditPokazSekcjePodpisy.StyleController = this.layoutControlMain;
            this.checkEditPokazSekcjePodpisy.TabIndex = 9;
            //
            // textEditGenerujObrazDokumentuSciezka
            //
            this.textEditGenerujObrazDokumentuSciezka.Location = new System.Drawing.Point(190, 134);
            this.textEditGenerujObrazDokumentuSciezka.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditGenerujObrazDokumentuSciezka.Name = "textEditGenerujObrazDokumentuSciezka";
            this.textEditGenerujObrazDokumentuSciezka.Size = new System.Drawing.Size(267, 22);
            this.textEditGenerujObrazDokumentuSciezka.StyleController = this.layoutControlMain;
            this.textEditGenerujObrazDokumentuSciezka.TabIndex = 8;
            //
            // textEditGenerujObrazDokumentuTypyDokumentow
            //
            this.textEditGenerujObrazDokumentuTypyDokumentow.Location = new System.Drawing.Point(190, 106);
            this.textEditGenerujObrazDokumentuTypyDokumentow.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditGenerujObrazDokumentuTypyDokumentow.Name = "textEditGenerujObrazDokumentuTypyDokumentow";
            this.textEditGenerujObrazDokumentuTypyDokumentow.Size = new System.Drawing.Size(267, 22);
            this.textEditGenerujObrazDokumentuTypyDokumentow.StyleController = this.layoutControlMain;
            this.textEditGenerujObrazDokumentuTypyDokumentow.TabIndex = 7;
            //
            // checkEditGenerujObrazDokumentu
            //
            this.checkEditGenerujObrazDokumentu.Location = new System.Drawing.Point(31, 80);
            this.checkEditGenerujObrazDokumentu.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkEditGenerujObrazDokumentu.Name = "checkEditGenerujObrazDokumentu";
            this.checkEditGenerujObrazDokumentu.Properties.Caption = "Generuj obraz dokumentu w formacie PDF przy zapisie";
            this.checkEditGenerujObrazDokumentu.Size = new System.Drawing.Size(426, 20);
            this.checkEditGenerujObrazDokumentu.StyleController = this.layoutControlMain;
            this.checkEditGenerujObrazDokumentu.TabIndex = 6;
            //
            // layoutControlGroup1
            //
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem1,
            this.layoutControlGroupObraz,
            this.layoutControlGroupWydruk});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(488, 438);
            this.layoutControlGroup1.TextVisible = false;
            //
            // emptySpaceItem1
            //
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 402);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(462, 10);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            //
            // layoutControlGroupObraz
            //
            this.layoutControlGroupObraz.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemGenerujObrazDokumentu,
            this.layoutControlItemGenerujObrazDokumentuTypyDokumentow,
            this.layoutControlItemGenerujObrazDokumentuSciezka,
            this.layoutControlItem1});
            this.layoutControlGroupObraz.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupObraz.Name = "layoutControlGroupObraz";
            this.layoutControlGroupObraz.Size = new System.Drawing.Size(462, 161);
            this.layoutControlGroupObraz.Text = "Obraz dokumentu";
            //
            // layoutControlItemGenerujObrazDokumentu
            //
            this.layoutControlItemGenerujObrazDokumentu.Control = this.checkEditGenerujObrazDokumentu;
            this.layoutControlItemGenerujObrazDokumentu.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItemGenerujObrazDokumentu.Name = "layoutControlItemGenerujObrazDokumentu";
            this.layoutControlItemGenerujObrazDokumentu.Size = new System.Drawing.Size(432, 26);
            this.layoutControlItemGenerujObrazDokumentu.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemGenerujObrazDokumentu.TextVisible = false;
            //
            // layoutControlItemGenerujObrazDokumentuTypyDokumentow
            //
            this.layoutControlItemGenerujObrazDokumentuTypyDokumentow.Control = this.textEditGenerujObrazDokumentuTypyDokumentow;
            this.layoutControlItemGenerujObrazDokumentuTypyDokumentow.Location = new System.Drawing.Point(0, 52);
            this.layoutControlItemGenerujObrazDokumentuTypyDokumentow.Name = "layoutControlItemGenerujObrazDokumentuTypyDokumentow";
            this.layoutControlItemGenerujObrazDokumentuTypyDokumentow.Size = new System.Drawing.Size(432, 28);
            this.layoutControlItemGenerujObrazDokumentuTypyDokumentow.Text = "Typ dokumentu (kod)";
            this.layoutControlItemGenerujObrazDokumentuTypyDokumentow.TextSize = new System.Drawing.Size(156, 16);
            //
            // layoutControlItemGenerujObrazDokumentuSciezka
            //
            this.layoutControlItemGenerujObrazDokumentuSciezka.Control = this.textEditGenerujObrazDokumentuSciezka;
            this.layoutControlItemGenerujObrazDokumentuSciezka.Location = new System.Drawing.Point(0, 80);
            this.layoutControlItemGenerujObrazDokumentuSciezka.Name = "layoutControlItemGenerujObrazDokumentuSciezka";
            this.layoutControlItemGenerujObrazDokumentuSciezka.Size = new System.Drawing.Size(432, 28);
            this.layoutControlItemGenerujObrazDokumentuSciezka.Text = "Lokalizacja zapisu na dysku";
            this.layoutControlItemGenerujObrazDokumentuSciezka.TextSize = new System.Drawing.Size(156, 16);
            //
            // layoutControlGroupWydruk
            //
            this.layoutControlGroupWydruk.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemPokazSekcjePodpisy,
            this.layoutControlItemPokazSekcjeUwagi,
            this.layoutControlItemPokazSekcjeAtrybuty,
            this.layoutControlItemPokazLinkPlatniczy,
            this.layoutControlItemPokazLinkPlatniczyKodQR,
            this.layoutControlItemPokazNumerKSeF,
            this.simpleSeparator1,
            this.simpleSeparator2,
            this.layoutControlItemPokazKodQRKSeF});
            this.layoutControlGroupWydruk.Location = new System.Drawing.Point(0, 161);
            this.layoutControlGroupWydruk.Name = "layoutControlGroupWydruk";
            this.layoutControlGroupWydruk.OptionsItemText.TextToControlDistance = 4;
            this.layoutControlGroupWydruk.Size = new System.Drawing.Size(462, 241);
            this.layoutControlGroupWydruk.Text = "Ustawienia wydruku";
            //
            // layoutControlItemPokazSekcjePodpisy
            //
            this.layoutControlItemPokazSekcjePodpisy.Control = this.checkEditPokazSekcjePodpisy;
            this.layoutControlItemPokazSekcjePodpisy.Location = new System.Drawing.Point(0, 107);
            this.layoutControlItemPokazSekcjePodpisy.Name = "layoutControlItemPokazSekcjePodpisy";
            this.layoutControlItemPokazSekcjePodpisy.Size = new System.Drawing.Size(432, 26);
            this.layoutControlItemPokazSekcjePodpisy.Text = "Pokaż sekcję podpisy";
            this.layoutControlItemPokazSekcjePodpisy.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemPokazSekcjePodpisy.TextVisible = false;
            //
            // layoutControlItemPokazSekcjeUwagi
            //
            this.layoutControlItemPokazSekcjeUwagi.Control = this.checkEditPokazSekcjeUwagi;
            this.layoutControlItemPokazSekcjeUwagi.Location = new System.Drawing.Point(0, 55);
            this.layoutControlItemPokazSekcjeUwagi.Name = "layoutControlItemPokazSekcjeUwagi";
            this.layoutControlItemPokazSekcjeUwagi.Size = new System.Drawing.Size(432, 26);
            this.layoutControlItemPokazSekcjeUwagi.Text = "Pokaż sekcję uwagi";
            this.layoutControlItemPokazSekcjeUwagi.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemPokazSekcjeUwagi.TextVisible = false;
            //
            // layoutControlItemPokazSekcjeAtrybuty
            //
            this.layoutControlItemPokazSekcjeAtrybuty.Control = this.checkEditPokazSekcjeAtrybuty;
            this.layoutControlItemPokazSekcjeAtrybuty.Location = new System.Drawing.Point(0, 81);
            this.layoutControlItemPokazSekcjeAtrybuty.Name = "layoutControlItemPokazSekcjeAtrybuty";
            this.layoutControlItemPokazSekcjeAtrybuty.Size = new System.Drawing.Size(432, 26);
            this.layoutControlItemPokazSekcjeAtrybuty.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemPokazSekcjeAtrybuty.TextVisible = false;
            //
            // layoutControlItemPokazLinkPlatniczy
            //
            this.layoutControlItemPokazLinkPlatniczy.Control = this.checkEditPokazLinkPlatniczy;
            this.layoutControlItemPokazLinkPlatniczy.Location = new System.Drawing.Point(0, 136);
            this.layoutControlItemPokazLinkPlatniczy.Name = "layoutControlItemPokazLinkPlatniczy";
            this.layoutControlItemPokazLinkPlatniczy.Size = new System.Drawing.Size(432, 26);
            this.layoutControlItemPokazLinkPlatniczy.Text = "Pokaż link płatniczy";
            this.layoutControlItemPokazLinkPlatniczy.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemPokazLinkPlatniczy.TextVisible = false;
            //
            // layoutControlItemPokazLinkPlatniczyKodQR
            //
            this.layoutControlItemPokazLinkPlatniczyKodQR.Control = this.checkEditPokazLinkPlatniczyKodQR;
            this.layoutControlItemPokazLinkPlatniczyKodQR.Location = new System.Drawing.Point(0, 162);
            this.layoutControlItemPokazLinkPlatniczyKodQR.Name = "layoutControlItemPokazLinkPlatniczyKodQR";
            this.layoutControlItemPokazLinkPlatniczyKodQR.Size = new System.Drawing.Size(432, 26);
            this.layoutControlItemPokazLinkPlatniczyKodQR.Text = "Pokaż link płatniczy (kod QR)";
            this.layoutControlItemPokazLinkPlatniczyKodQR.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemPokazLinkPlatniczyKodQR.TextVisible = false;
            //
            // layoutControlItemPokazNumerKSeF
            //
            this.layoutControlItemPokazNumerKSeF.Control = this.checkEditPokazNumerKSeF;
            this.layoutControlItemPokazNumerKSeF.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemPokazNumerKSeF.Name = "layoutControlItemPokazNumerKSeF";
            this.layoutControlItemPokazNumerKSeF.Size = new System.Drawing.Size(432, 26);
            this.layoutControlItemPokazNumerKSeF.Text = "Pokaż numer KSeF";
            this.layoutControlItemPokazNumerKSeF.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemPokazNumerKSeF.TextVisible = false;
            //
            // simpleSeparator1
            //
            this.simpleSeparator1.AllowHotTrack = false;
            this.simpleSeparator1.Location = new System.Drawing.Point(0, 52);
            this.simpleSeparator1.Name = "simpleSeparator1";
            this.simpleSeparator1.Size = new System.Drawing.Size(432, 3);
            //
            // simpleSeparator2
            //
            this.simpleSeparator2.AllowHotTrack = false;
            this.simpleSeparator2.Location = new System.Drawing.Point(0, 133);
            this.simpleSeparator2.Name = "simpleSeparator2";
            this.simpleSeparator2.Size = new System.Drawing.Size(432, 3);
            //
            // layoutControlItemPokazKodQRKSeF
            //
            this.layoutControlItemPokazKodQRKSeF.Control = this.checkEditPokazKodQRKSeF;
            this.layoutControlItemPokazKodQRKSeF.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItemPokazKodQRKSeF.Name = "layoutControlItemPokazKodQRKSeF";
            this.layoutControlItemPokazKodQRKSeF.Size = new System.Drawing.Size(432, 26);
            this.layoutControlItemPokazKodQRKSeF.Text = "Pokaż link weryfikacyjny i kod QR KSeF";
            this.layoutControlItemPokazKodQRKSeF.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemPokazKodQRKSeF.TextVisible = false;
            //
            // checkEditGenerujObrazEFaktury
            //
            this.checkEditGenerujObrazEFaktury.Location = new System.Drawing.Point(31, 54);
            this.checkEditGenerujObrazEFaktury.Name = "checkEditGenerujObrazEFaktury";
            this.checkEditGenerujObrazEFaktury.Properties.Caption = "Generuj obraz e-faktury przy zapisie";
            this.checkEditGenerujObrazEFaktury.Size = new System.Drawing.Size(426, 20);
            this.checkEditGenerujObrazEFaktury.StyleController = this.layoutControlMain;
            this.checkEditGenerujObrazEFaktury.TabIndex = 16;
            //
            // layoutControlItem1
            //
            this.layoutControlItem1.Control = this.checkEditGenerujObrazEFaktury;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(432, 26);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            //
            // XtraUserControlDokumentyHandloweWydrukiObrazy
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControlMain);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "XtraUserControlDokumentyHandloweWydrukiObrazy";
            this.Size = new System.Drawing.Size(509, 402);
            this.Load += new System.EventHandler(this.XtraUserControlDokumentyHandloweWydrukiObrazy_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPokazKodQRKSeF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPokazNumerKSeF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPokazLinkPlatniczyKodQR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPokazLinkPlatniczy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPokazSekcjeAtrybuty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPokazSekcjeUwagi.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPokazSekcjePodpisy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditGenerujObrazDokumentuSciezka.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditGenerujObrazDokumentuTypyDokumentow.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditGenerujObrazDokumentu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupObraz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGenerujObrazDokumentu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGenerujObrazDokumentuTypyDokumentow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGenerujObrazDokumentuSciezka)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupWydruk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPokazSekcjePodpisy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPokazSekcjeUwagi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPokazSekcjeAtrybuty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPokazLinkPlatniczy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPokazLinkPlatniczyKodQR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPokazNumerKSeF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPokazKodQRKSeF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditGenerujObrazEFaktury.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupObraz;
        private DevExpress.XtraEditors.CheckEdit checkEditGenerujObrazDokumentu;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemGenerujObrazDokumentu;
        private DevExpress.XtraEditors.TextEdit textEditGenerujObrazDokumentuSciezka;
        private DevExpress.XtraEditors.TextEdit textEditGenerujObrazDokumentuTypyDokumentow;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupWydruk;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemGenerujObrazDokumentuTypyDokumentow;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemGenerujObrazDokumentuSciezka;
        private DevExpress.XtraEditors.CheckEdit checkEditPokazSekcjePodpisy;
        private DevExpress.XtraEditors.CheckEdit checkEditPokazLinkPlatniczyKodQR;
        private DevExpress.XtraEditors.CheckEdit checkEditPokazLinkPlatniczy;
        private DevExpress.XtraEditors.CheckEdit checkEditPokazSekcjeAtrybuty;
        private DevExpress.XtraEditors.CheckEdit checkEditPokazSekcjeUwagi;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPokazSekcjePodpisy;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPokazSekcjeUwagi;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPokazSekcjeAtrybuty;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPokazLinkPlatniczy;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPokazLinkPlatniczyKodQR;
        private DevExpress.XtraEditors.CheckEdit checkEditPokazNumerKSeF;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPokazNumerKSeF;
        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator1;
        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator2;
        private DevExpress.XtraEditors.CheckEdit checkEditPokazKodQRKSeF;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPokazKodQRKSeF;
        private DevExpress.XtraEditors.CheckEdit checkEditGenerujObrazEFaktury;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
    }
}
