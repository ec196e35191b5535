namespace dorvaRel.UI.ERP.KsiegaPodatkowa
{
    partial class XtraUserControlKPIRDetails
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.textEditKontrahentNIP = new DevExpress.XtraEditors.TextEdit();
            this.bindingSourceZapisKsiegowyKPiRDetails = new System.Windows.Forms.BindingSource(this.components);
            this.lookUpEditKontrahentNIPEU = new DevExpress.XtraEditors.LookUpEdit();
            this.textEditNumerKSeF = new DevExpress.XtraEditors.TextEdit();
            this.xtraUserControlDokumentChooser1 = new dorvaRel.UI.ERP.Dokumenty.XtraUserControlDokumentChooser();
            this.textEditKosztyDzialalnosciBROpis = new DevExpress.XtraEditors.TextEdit();
            this.textEditKosztyDzialalnosciBR = new DevExpress.XtraEditors.TextEdit();
            this.textEditKontrahentNazwa = new DevExpress.XtraEditors.TextEdit();
            this.xtraUserControlAdresKontrahenta = new dorvaRel.UI.ERP.Kontrahenci.XtraUserControlAdres();
            this.textEditWydatkiPozostale = new DevExpress.XtraEditors.TextEdit();
            this.textEditWydatkiWynagrodzenia = new DevExpress.XtraEditors.TextEdit();
            this.textEditZakupyKosztyUboczne = new DevExpress.XtraEditors.TextEdit();
            this.textEditZakupTowary = new DevExpress.XtraEditors.TextEdit();
            this.textEditPrzychodPozostale = new DevExpress.XtraEditors.TextEdit();
            this.textEditPrzychodSprzedazTowarowIUslug = new DevExpress.XtraEditors.TextEdit();
            this.xtraUserControlKontrahentChooser1 = new dorvaRel.UI.ERP.Kontrahenci.XtraUserControlKontrahentChooser();
            this.textEditKwotaInne = new DevExpress.XtraEditors.TextEdit();
            this.dateEditDataZapisu = new DevExpress.XtraEditors.DateEdit();
            this.memoEditUwagi = new DevExpress.XtraEditors.MemoEdit();
            this.lookUpEditTypOperacjiGospodarczej = new DevExpress.XtraEditors.LookUpEdit();
            this.dateEditDataZdarzenia = new DevExpress.XtraEditors.DateEdit();
            this.textEditNumerDowoduKsiegowego = new DevExpress.XtraEditors.TextEdit();
            this.comboBoxOpisOperacji = new DevExpress.XtraEditors.ComboBoxEdit();
            this.textEditLp = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tabbedControlGroupMain = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlGroupTab1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupOpis = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemTypOperacjiGospodarczej = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemOpis = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemLp = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDokumentPowiazany = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDataZapisu = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDataZdarzenia = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemNumerDokumentuKsiegowego = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNumerKSeF = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupZapisyKsiegowe = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tabbedControlTabGroupKwoty = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlTabGroupPrzychody = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemKolumna7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemKolumna8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlTabGroupZakupy = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemKolumna11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemKolumna10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlTabGroupWydatki = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemKolumna12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemKolumna13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlTabGroupInne = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemKolumna15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlTabGroupKoszty = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemKolumna16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemKolumna16Opis = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupInformacjeDodatkowe = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemUwagi = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroupTab2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupDaneKontrahenta = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemKontrahent = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemKontrahentNazwa = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemKontrahentNIPEU = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemKontrahentNIP = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupAdresKontrahenta = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemAdresKontrahenta = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKontrahentNIP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceZapisKsiegowyKPiRDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditKontrahentNIPEU.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNumerKSeF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKosztyDzialalnosciBROpis.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKosztyDzialalnosciBR.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKontrahentNazwa.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditWydatkiPozostale.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditWydatkiWynagrodzenia.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditZakupyKosztyUboczne.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditZakupTowary.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPrzychodPozostale.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPrzychodSprzedazTowarowIUslug.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKwotaInne.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataZapisu.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataZapisu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditUwagi.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTypOperacjiGospodarczej.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataZdarzenia.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataZdarzenia.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNumerDowoduKsiegowego.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxOpisOperacji.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupTab1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupOpis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTypOperacjiGospodarczej)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOpis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDokumentPowiazany)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataZapisu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataZdarzenia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNumerDokumentuKsiegowego)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNumerKSeF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupZapisyKsiegowe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlTabGroupKwoty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlTabGroupPrzychody)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKolumna7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKolumna8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlTabGroupZakupy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKolumna11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKolumna10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlTabGroupWydatki)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKolumna12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKolumna13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlTabGroupInne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKolumna15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlTabGroupKoszty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKolumna16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKolumna16Opis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupInformacjeDodatkowe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUwagi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupTab2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDaneKontrahenta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKontrahent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKontrahentNazwa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKontrahentNIPEU)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKontrahentNIP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupAdresKontrahenta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdresKontrahenta)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.textEditKontrahentNIP);
            this.layoutControlMain.Controls.Add(this.lookUpEditKontrahentNIPEU);
            this.layoutControlMain.Controls.Add(this.textEditNumerKSeF);
            this.layoutControlMain.Controls.Add(this.xtraUserControlDokumentChooser1);
            this.layoutControlMain.Controls.Add(this.textEditKosztyDzialalnosciBROpis);
            this.layoutControlMain.Controls.Add(this.textEditKosztyDzialalnosciBR);
            this.layoutControlMain.Controls.Add(this.textEditKontrahentNazwa);
            this.layoutControlMain.Controls.Add(this.xtraUserControlAdresKontrahenta);
            this.layoutControlMain.Controls.Add(this.textEditWydatkiPozostale);
            this.layoutControlMain.Controls.Add(this.textEditWydatkiWynagrodzenia);
            this.layoutControlMain.Controls.Add(this.textEditZakupyKosztyUboczne);
            this.layoutControlMain.Controls.Add(this.textEditZakupTowary);
            this.layoutControlMain.Controls.Add(this.textEditPrzychodPozostale);
            this.layoutControlMain.Controls.Add(this.textEditPrzychodSprzedazTowarowIUslug);
            this.layoutControlMain.Controls.Add(this.xtraUserControlKontrahentChooser1);
            this.layoutControlMain.Controls.Add(this.textEditKwotaInne);
            this.layoutControlMain.Controls.Add(this.dateEditDataZapisu);
            this.layoutControlMain.Controls.Add(this.memoEditUwagi);
            this.layoutControlMain.Controls.Add(this.lookUpEditTypOperacjiGospodarczej);
            this.layoutControlMain.Controls.Add(this.dateEditDataZdarzenia);
            this.layoutControlMain.Controls.Add(this.textEditNumerDowoduKsiegowego);
            this.layoutControlMain.Controls.Add(this.comboBoxOpisOperacji);
            this.layoutControlMain.Controls.Add(this.textEditLp);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroup1;
            this.layoutControlMain.Size = new System.Drawing.Size(800, 500);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "layoutControl1";
            // 
            // textEditKontrahentNIP
            // 
            this.textEditKontrahentNIP.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceZapisKsiegowyKPiRDetails, "KontrahentNIP", true));
            this.textEditKontrahentNIP.Location = new System.Drawing.Point(428, 200);
            this.textEditKontrahentNIP.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditKontrahentNIP.Name = "textEditKontrahentNIP";
            this.textEditKontrahentNIP.Size = new System.Drawing.Size(305, 22);
            this.textEditKontrahentNIP.StyleController = this.layoutControlMain;
            this.textEditKontrahentNIP.TabIndex = 33;
            // 
            // bindingSourceZapisKsiegowyKPiRDetails
            // 
            this.bindingSourceZapisKsiegowyKPiRDetails.DataSource = typeof(dorvaRel.ORM.Models.KsiegaPodatkowa.ZapisKsiegowyKPiRDetails);
            // 
            // lookUpEditKontrahentNIPEU
            // 
            this.lookUpEditKontrahentNIPEU.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceZapisKsiegowyKPiRDetails, "KontrahentNIPEU", true));
            this.lookUpEditKontrahentNIPEU.Location = new System.Drawing.Point(224, 200);
            this.lookUpEditKontrahentNIPEU.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lookUpEditKontrahentNIPEU.Name = "lookUpEditKontrahentNIPEU";
            this.lookUpEditKontrahentNIPEU.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditKontrahentNIPEU.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Kod", "Kod", 40, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Kraj", 120, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.lookUpEditKontrahentNIPEU.Properties.NullText = "";
            this.lookUpEditKontrahentNIPEU.Size = new System.Drawing.Size(198, 22);
            this.lookUpEditKontrahentNIPEU.StyleController = this.layoutControlMain;
            this.lookUpEditKontrahentNIPEU.TabIndex = 32;
            // 
            // textEditNumerKSeF
            // 
            this.textEditNumerKSeF.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceZapisKsiegowyKPiRDetails, "NumerKSeF", true));
            this.textEditNumerKSeF.Location = new System.Drawing.Point(504, 186);
            this.textEditNumerKSeF.Name = "textEditNumerKSeF";
            this.textEditNumerKSeF.Size = new System.Drawing.Size(229, 22);
            this.textEditNumerKSeF.StyleController = this.layoutControlMain;
            this.textEditNumerKSeF.TabIndex = 26;
            // 
            // xtraUserControlDokumentChooser1
            // 
            this.xtraUserControlDokumentChooser1.DetailsButtonShown = true;
            this.xtraUserControlDokumentChooser1.ItemLabel = "Kontrahent";
            this.xtraUserControlDokumentChooser1.Location = new System.Drawing.Point(224, 152);
            this.xtraUserControlDokumentChooser1.Margin = new System.Windows.Forms.Padding(0);
            this.xtraUserControlDokumentChooser1.Name = "xtraUserControlDokumentChooser1";
            this.xtraUserControlDokumentChooser1.SearchByKontrahentId = null;
            this.xtraUserControlDokumentChooser1.SelectedItem = null;
            this.xtraUserControlDokumentChooser1.Size = new System.Drawing.Size(509, 28);
            this.xtraUserControlDokumentChooser1.TabIndex = 25;
            // 
            // textEditKosztyDzialalnosciBROpis
            // 
            this.textEditKosztyDzialalnosciBROpis.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceZapisKsiegowyKPiRDetails, "KosztyDzialalnosciBROpis", true));
            this.textEditKosztyDzialalnosciBROpis.Location = new System.Drawing.Point(239, 393);
            this.textEditKosztyDzialalnosciBROpis.Name = "textEditKosztyDzialalnosciBROpis";
            this.textEditKosztyDzialalnosciBROpis.Size = new System.Drawing.Size(479, 22);
            this.textEditKosztyDzialalnosciBROpis.StyleController = this.layoutControlMain;
            this.textEditKosztyDzialalnosciBROpis.TabIndex = 24;
            // 
            // textEditKosztyDzialalnosciBR
            // 
            this.textEditKosztyDzialalnosciBR.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceZapisKsiegowyKPiRDetails, "KosztyDzialalnosciBR", true));
            this.textEditKosztyDzialalnosciBR.Location = new System.Drawing.Point(239, 365);
            this.textEditKosztyDzialalnosciBR.Name = "textEditKosztyDzialalnosciBR";
            this.textEditKosztyDzialalnosciBR.Size = new System.Drawing.Size(479, 22);
            this.textEditKosztyDzialalnosciBR.StyleController = this.layoutControlMain;
            this.textEditKosztyDzialalnosciBR.TabIndex = 23;
            // 
            // textEditKontrahentNazwa
            // 
            this.textEditKontrahentNazwa.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceZapisKsiegowyKPiRDetails, "KontrahentNazwa", true));
            this.textEditKontrahentNazwa.Location = new System.Drawing.Point(46, 172);
            this.textEditKontrahentNazwa.Name = "textEditKontrahentNazwa";
            this.textEditKontrahentNazwa.Size = new System.Drawing.Size(687, 22);
            this.textEditKontrahentNazwa.StyleController = this.layoutControlMain;
            this.textEditKontrahentNazwa.TabIndex = 22;
            // 
            // xtraUserControlAdresKontrahenta
            // 
            this.xtraUserControlAdresKontrahenta.Location = new System.Drawing.Point(46, 281);
            this.xtraUserControlAdresKontrahenta.Name = "xtraUserControlAdresKontrahenta";
            this.xtraUserControlAdresKontrahenta.Size = new System.Drawing.Size(687, 259);
            this.xtraUserControlAdresKontrahenta.TabIndex = 21;
            // 
            // textEditWydatkiPozostale
            // 
            this.textEditWydatkiPozostale.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceZapisKsiegowyKPiRDetails, "WydatkiPozostale", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, null, "N2"));
            this.textEditWydatkiPozostale.Location = new System.Drawing.Point(239, 393);
            this.textEditWydatkiPozostale.Name = "textEditWydatkiPozostale";
            this.textEditWydatkiPozostale.Size = new System.Drawing.Size(479, 22);
            this.textEditWydatkiPozostale.StyleController = this.layoutControlMain;
            this.textEditWydatkiPozostale.TabIndex = 20;
            // 
            // textEditWydatkiWynagrodzenia
            // 
            this.textEditWydatkiWynagrodzenia.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceZapisKsiegowyKPiRDetails, "WydatkiWynagrodzenia", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, null, "N2"));
            this.textEditWydatkiWynagrodzenia.Location = new System.Drawing.Point(239, 365);
            this.textEditWydatkiWynagrodzenia.Name = "textEditWydatkiWynagrodzenia";
            this.textEditWydatkiWynagrodzenia.Size = new System.Drawing.Size(479, 22);
            this.textEditWydatkiWynagrodzenia.StyleController = this.layoutControlMain;
            this.textEditWydatkiWynagrodzenia.TabIndex = 19;
            // 
            // textEditZakupyKosztyUboczne
            // 
            this.textEditZakupyKosztyUboczne.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceZapisKsiegowyKPiRDetails, "ZakupyKosztyUboczne", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, null, "N2"));
            this.textEditZakupyKosztyUboczne.Location = new System.Drawing.Point(239, 393);
            this.textEditZakupyKosztyUboczne.Name = "textEditZakupyKosztyUboczne";
            this.textEditZakupyKosztyUboczne.Size = new System.Drawing.Size(479, 22);
            this.textEditZakupyKosztyUboczne.StyleController = this.layoutControlMain;
            this.textEditZakupyKosztyUboczne.TabIndex = 18;
            // 
            // textEditZakupTowary
            // 
            this.textEditZakupTowary.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceZapisKsiegowyKPiRDetails, "ZakupyTowarow", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, null, "N2"));
            this.textEditZakupTowary.Location = new System.Drawing.Point(239, 365);
            this.textEditZakupTowary.Name = "textEditZakupTowary";
            this.textEditZakupTowary.Size = new System.Drawing.Size(479, 22);
            this.textEditZakupTowary.StyleController = this.layoutControlMain;
            this.textEditZakupTowary.TabIndex = 17;
            // 
            // textEditPrzychodPozostale
            // 
            this.textEditPrzychodPozostale.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceZapisKsiegowyKPiRDetails, "PrzychodPozostale", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, null, "N2"));
            this.textEditPrzychodPozostale.Location = new System.Drawing.Point(239, 393);
            this.textEditPrzychodPozostale.Name = "textEditPrzychodPozostale";
            this.textEditPrzychodPozostale.Size = new System.Drawing.Size(479, 22);
            this.textEditPrzychodPozostale.StyleController = this.layoutControlMain;
            this.textEditPrzychodPozostale.TabIndex = 16;
            // 
            // textEditPrzychodSprzedazTowarowIUslug
            // 
            this.textEditPrzychodSprzedazTowarowIUslug.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceZapisKsiegowyKPiRDetails, "PrzychodSprzedazTowarowIUslug", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, null, "N2"));
            this.textEditPrzychodSprzedazTowarowIUslug.Location = new System.Drawing.Point(239, 365);
            this.textEditPrzychodSprzedazTowarowIUslug.Name = "textEditPrzychodSprzedazTowarowIUslug";
            this.textEditPrzychodSprzedazTowarowIUslug.Size = new System.Drawing.Size(479, 22);
            this.textEditPrzychodSprzedazTowarowIUslug.StyleController = this.layoutControlMain;
            this.textEditPrzychodSprzedazTowarowIUslug.TabIndex = 15;
            // 
            // xtraUserControlKontrahentChooser1
            // 
            this.xtraUserControlKontrahentChooser1.AddButtonShown = false;
            this.xtraUserControlKontrahentChooser1.ShowButtonShown = true;
            this.xtraUserControlKontrahentChooser1.ItemLabel = "Kontrahent";
            this.xtraUserControlKontrahentChooser1.Location = new System.Drawing.Point(46, 115);
            this.xtraUserControlKontrahentChooser1.Margin = new System.Windows.Forms.Padding(0);
            this.xtraUserControlKontrahentChooser1.Name = "xtraUserControlKontrahentChooser1";
            this.xtraUserControlKontrahentChooser1.SelectedItem = null;
            this.xtraUserControlKontrahentChooser1.Size = new System.Drawing.Size(687, 32);
            this.xtraUserControlKontrahentChooser1.TabIndex = 14;
            // 
            // textEditKwotaInne
            // 
            this.textEditKwotaInne.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceZapisKsiegowyKPiRDetails, "Inne", true));
            this.textEditKwotaInne.Location = new System.Drawing.Point(239, 365);
            this.textEditKwotaInne.Name = "textEditKwotaInne";
            this.textEditKwotaInne.Size = new System.Drawing.Size(479, 22);
            this.textEditKwotaInne.StyleController = this.layoutControlMain;
            this.textEditKwotaInne.TabIndex = 13;
            // 
            // dateEditDataZapisu
            // 
            this.dateEditDataZapisu.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceZapisKsiegowyKPiRDetails, "DataZapisu", true));
            this.dateEditDataZapisu.EditValue = null;
            this.dateEditDataZapisu.Location = new System.Drawing.Point(550, 96);
            this.dateEditDataZapisu.Name = "dateEditDataZapisu";
            this.dateEditDataZapisu.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditDataZapisu.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEditDataZapisu.Size = new System.Drawing.Size(183, 22);
            this.dateEditDataZapisu.StyleController = this.layoutControlMain;
            this.dateEditDataZapisu.TabIndex = 11;
            // 
            // memoEditUwagi
            // 
            this.memoEditUwagi.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceZapisKsiegowyKPiRDetails, "Uwagi", true));
            this.memoEditUwagi.Location = new System.Drawing.Point(46, 508);
            this.memoEditUwagi.Name = "memoEditUwagi";
            this.memoEditUwagi.Size = new System.Drawing.Size(687, 22);
            this.memoEditUwagi.StyleController = this.layoutControlMain;
            this.memoEditUwagi.TabIndex = 8;
            // 
            // lookUpEditTypOperacjiGospodarczej
            // 
            this.lookUpEditTypOperacjiGospodarczej.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceZapisKsiegowyKPiRDetails, "RodzajOperacjiGospodarczejId", true));
            this.lookUpEditTypOperacjiGospodarczej.Location = new System.Drawing.Point(224, 214);
            this.lookUpEditTypOperacjiGospodarczej.Name = "lookUpEditTypOperacjiGospodarczej";
            this.lookUpEditTypOperacjiGospodarczej.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.lookUpEditTypOperacjiGospodarczej.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditTypOperacjiGospodarczej.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Typ operacji gospodarczej")});
            this.lookUpEditTypOperacjiGospodarczej.Properties.NullText = "Wybierz z listy";
            this.lookUpEditTypOperacjiGospodarczej.Size = new System.Drawing.Size(509, 22);
            this.lookUpEditTypOperacjiGospodarczej.StyleController = this.layoutControlMain;
            this.lookUpEditTypOperacjiGospodarczej.TabIndex = 7;
            this.lookUpEditTypOperacjiGospodarczej.EditValueChanged += new System.EventHandler(this.lookUpEditRodzajOperacjiGospodarczej_EditValueChanged);
            this.lookUpEditTypOperacjiGospodarczej.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lookUpEditTypOperacjiGospodarczej_KeyDown);
            // 
            // dateEditDataZdarzenia
            // 
            this.dateEditDataZdarzenia.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceZapisKsiegowyKPiRDetails, "DataZdarzenia", true));
            this.dateEditDataZdarzenia.EditValue = null;
            this.dateEditDataZdarzenia.Location = new System.Drawing.Point(224, 124);
            this.dateEditDataZdarzenia.Name = "dateEditDataZdarzenia";
            this.dateEditDataZdarzenia.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditDataZdarzenia.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEditDataZdarzenia.Size = new System.Drawing.Size(198, 22);
            this.dateEditDataZdarzenia.StyleController = this.layoutControlMain;
            this.dateEditDataZdarzenia.TabIndex = 5;
            // 
            // textEditNumerDowoduKsiegowego
            // 
            this.textEditNumerDowoduKsiegowego.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceZapisKsiegowyKPiRDetails, "NumerDowoduKsiegowego", true));
            this.textEditNumerDowoduKsiegowego.Location = new System.Drawing.Point(224, 186);
            this.textEditNumerDowoduKsiegowego.Name = "textEditNumerDowoduKsiegowego";
            this.textEditNumerDowoduKsiegowego.Size = new System.Drawing.Size(198, 22);
            this.textEditNumerDowoduKsiegowego.StyleController = this.layoutControlMain;
            this.textEditNumerDowoduKsiegowego.TabIndex = 4;
            // 
            // comboBoxOpisOperacji
            // 
            this.comboBoxOpisOperacji.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceZapisKsiegowyKPiRDetails, "Opis", true));
            this.comboBoxOpisOperacji.Location = new System.Drawing.Point(224, 242);
            this.comboBoxOpisOperacji.Name = "comboBoxOpisOperacji";
            this.comboBoxOpisOperacji.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxOpisOperacji.Size = new System.Drawing.Size(509, 22);
            this.comboBoxOpisOperacji.StyleController = this.layoutControlMain;
            this.comboBoxOpisOperacji.TabIndex = 6;
            // 
            // textEditLp
            // 
            this.textEditLp.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceZapisKsiegowyKPiRDetails, "Lp", true));
            this.textEditLp.Location = new System.Drawing.Point(224, 96);
            this.textEditLp.Name = "textEditLp";
            this.textEditLp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.textEditLp.Properties.Items.AddRange(new object[] {
            "@AUTO@",
            "@AUTO_R@",
            "@AUTO_M@"});
            this.textEditLp.Size = new System.Drawing.Size(198, 22);
            this.textEditLp.StyleController = this.layoutControlMain;
            this.textEditLp.TabIndex = 12;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedControlGroupMain});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(779, 586);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // tabbedControlGroupMain
            // 
            this.tabbedControlGroupMain.CustomizationFormText = "tabbedControlGroup1";
            this.tabbedControlGroupMain.Location = new System.Drawing.Point(0, 0);
            this.tabbedControlGroupMain.Name = "tabbedControlGroupMain";
            this.tabbedControlGroupMain.SelectedTabPage = this.layoutControlGroupTab1;
            this.tabbedControlGroupMain.SelectedTabPageIndex = 0;
            this.tabbedControlGroupMain.Size = new System.Drawing.Size(753, 560);
            this.tabbedControlGroupMain.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupTab1,
            this.layoutControlGroupTab2});
            // 
            // layoutControlGroupTab1
            // 
            this.layoutControlGroupTab1.CustomizationFormText = "Informacje podstawowe";
            this.layoutControlGroupTab1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupOpis,
            this.layoutControlGroupZapisyKsiegowe,
            this.layoutControlGroupInformacjeDodatkowe});
            this.layoutControlGroupTab1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupTab1.Name = "layoutControlGroupTab1";
            this.layoutControlGroupTab1.Size = new System.Drawing.Size(723, 503);
            this.layoutControlGroupTab1.Text = "Informacje podstawowe";
            // 
            // layoutControlGroupOpis
            // 
            this.layoutControlGroupOpis.CustomizationFormText = "Opis operacji gospodarczej";
            this.layoutControlGroupOpis.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemTypOperacjiGospodarczej,
            this.layoutControlItemOpis,
            this.layoutControlItemLp,
            this.layoutControlItemDokumentPowiazany,
            this.layoutControlItemDataZapisu,
            this.layoutControlItemDataZdarzenia,
            this.emptySpaceItem3,
            this.layoutControlItemNumerDokumentuKsiegowego,
            this.layoutControlItemNumerKSeF});
            this.layoutControlGroupOpis.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupOpis.Name = "layoutControlGroupOpis";
            this.layoutControlGroupOpis.Size = new System.Drawing.Size(723, 227);
            this.layoutControlGroupOpis.Text = "Opis operacji gospodarczej";
            // 
            // layoutControlItemTypOperacjiGospodarczej
            // 
            this.layoutControlItemTypOperacjiGospodarczej.Control = this.lookUpEditTypOperacjiGospodarczej;
            this.layoutControlItemTypOperacjiGospodarczej.CustomizationFormText = "Rodzaj operacji gospodarczej";
            this.layoutControlItemTypOperacjiGospodarczej.Location = new System.Drawing.Point(0, 118);
            this.layoutControlItemTypOperacjiGospodarczej.Name = "layoutControlItemTypOperacjiGospodarczej";
            this.layoutControlItemTypOperacjiGospodarczej.Size = new System.Drawing.Size(693, 28);
            this.layoutControlItemTypOperacjiGospodarczej.Text = "Typ operacji gospodarczej";
            this.layoutControlItemTypOperacjiGospodarczej.TextSize = new System.Drawing.Size(175, 16);
            // 
            // layoutControlItemOpis
            // 
            this.layoutControlItemOpis.Control = this.comboBoxOpisOperacji;
            this.layoutControlItemOpis.CustomizationFormText = "Opis zdarzenia gospodarczego";
            this.layoutControlItemOpis.Location = new System.Drawing.Point(0, 146);
            this.layoutControlItemOpis.Name = "layoutControlItemOpis";
            this.layoutControlItemOpis.Size = new System.Drawing.Size(693, 28);
            this.layoutControlItemOpis.Text = "Opis zdarzenia gospodarczego";
            this.layoutControlItemOpis.TextSize = new System.Drawing.Size(175, 16);
            // 
            // layoutControlItemLp
            // 
            this.layoutControlItemLp.Control = this.textEditLp;
            this.layoutControlItemLp.CustomizationFormText = "Pozycja w księdze";
            this.layoutControlItemLp.DataBindings.Add(new System.Windows.Forms.Binding("CustomizationFormText", this.bindingSourceZapisKsiegowyKPiRDetails, "Lp", true));
            this.layoutControlItemLp.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemLp.Name = "layoutControlItemLp";
            this.layoutControlItemLp.Size = new System.Drawing.Size(382, 28);
            this.layoutControlItemLp.Text = "Pozycja w księdze (Lp)";
            this.layoutControlItemLp.TextSize = new System.Drawing.Size(175, 16);
            // 
            // layoutControlItemDokumentPowiazany
            // 
            this.layoutControlItemDokumentPowiazany.Control = this.xtraUserControlDokumentChooser1;
            this.layoutControlItemDokumentPowiazany.Location = new System.Drawing.Point(0, 56);
            this.layoutControlItemDokumentPowiazany.Name = "layoutControlItemDokumentPowiazany";
            this.layoutControlItemDokumentPowiazany.Size = new System.Drawing.Size(693, 34);
            this.layoutControlItemDokumentPowiazany.Text = "Dowód księgowy (lista)";
            this.layoutControlItemDokumentPowiazany.TextSize = new System.Drawing.Size(175, 16);
            // 
            // layoutControlItemDataZapisu
            // 
            this.layoutControlItemDataZapisu.Control = this.dateEditDataZapisu;
            this.layoutControlItemDataZapisu.CustomizationFormText = "Data wpisu do księgi";
            this.layoutControlItemDataZapisu.Location = new System.Drawing.Point(382, 0);
            this.layoutControlItemDataZapisu.Name = "layoutControlItemDataZapisu";
            this.layoutControlItemDataZapisu.Size = new System.Drawing.Size(311, 28);
            this.layoutControlItemDataZapisu.Text = "Data wpisu do księgi";
            this.layoutControlItemDataZapisu.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItemDataZapisu.TextSize = new System.Drawing.Size(117, 16);
            this.layoutControlItemDataZapisu.TextToControlDistance = 5;
            // 
            // layoutControlItemDataZdarzenia
            // 
            this.layoutControlItemDataZdarzenia.Control = this.dateEditDataZdarzenia;
            this.layoutControlItemDataZdarzenia.CustomizationFormText = "Data zdarzenia";
            this.layoutControlItemDataZdarzenia.Location = new System.Drawing.Point(0, 28);
            this.layoutControlItemDataZdarzenia.Name = "layoutControlItemDataZdarzenia";
            this.layoutControlItemDataZdarzenia.Size = new System.Drawing.Size(382, 28);
            this.layoutControlItemDataZdarzenia.Text = "Data zdarzenia gospodarczego";
            this.layoutControlItemDataZdarzenia.TextSize = new System.Drawing.Size(175, 16);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(382, 28);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(311, 28);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemNumerDokumentuKsiegowego
            // 
            this.layoutControlItemNumerDokumentuKsiegowego.Control = this.textEditNumerDowoduKsiegowego;
            this.layoutControlItemNumerDokumentuKsiegowego.CustomizationFormText = "Numer dokumentu księgowego";
            this.layoutControlItemNumerDokumentuKsiegowego.Location = new System.Drawing.Point(0, 90);
            this.layoutControlItemNumerDokumentuKsiegowego.Name = "layoutControlItemNumerDokumentuKsiegowego";
            this.layoutControlItemNumerDokumentuKsiegowego.Size = new System.Drawing.Size(382, 28);
            this.layoutControlItemNumerDokumentuKsiegowego.Text = "Numer dowodu księgowego";
            this.layoutControlItemNumerDokumentuKsiegowego.TextSize = new System.Drawing.Size(175, 16);
            // 
            // layoutControlItemNumerKSeF
            // 
            this.layoutControlItemNumerKSeF.Control = this.textEditNumerKSeF;
            this.layoutControlItemNumerKSeF.Location = new System.Drawing.Point(382, 90);
            this.layoutControlItemNumerKSeF.Name = "layoutControlItemNumerKSeF";
            this.layoutControlItemNumerKSeF.Size = new System.Drawing.Size(311, 28);
            this.layoutControlItemNumerKSeF.Text = "Numer KSeF";
            this.layoutControlItemNumerKSeF.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItemNumerKSeF.TextSize = new System.Drawing.Size(71, 16);
            this.layoutControlItemNumerKSeF.TextToControlDistance = 5;
            // 
            // layoutControlGroupZapisyKsiegowe
            // 
            this.layoutControlGroupZapisyKsiegowe.CustomizationFormText = "Zapisy księgowe";
            this.layoutControlGroupZapisyKsiegowe.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedControlTabGroupKwoty});
            this.layoutControlGroupZapisyKsiegowe.Location = new System.Drawing.Point(0, 227);
            this.layoutControlGroupZapisyKsiegowe.Name = "layoutControlGroupZapisyKsiegowe";
            this.layoutControlGroupZapisyKsiegowe.Size = new System.Drawing.Size(723, 166);
            this.layoutControlGroupZapisyKsiegowe.Text = "Zapisy księgowe";
            // 
            // tabbedControlTabGroupKwoty
            // 
            this.tabbedControlTabGroupKwoty.CustomizationFormText = "tabbedControlTabGroupInne";
            this.tabbedControlTabGroupKwoty.Location = new System.Drawing.Point(0, 0);
            this.tabbedControlTabGroupKwoty.Name = "tabbedControlTabGroupKwoty";
            this.tabbedControlTabGroupKwoty.SelectedTabPage = this.layoutControlTabGroupPrzychody;
            this.tabbedControlTabGroupKwoty.SelectedTabPageIndex = 0;
            this.tabbedControlTabGroupKwoty.Size = new System.Drawing.Size(693, 113);
            this.tabbedControlTabGroupKwoty.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlTabGroupPrzychody,
            this.layoutControlTabGroupZakupy,
            this.layoutControlTabGroupWydatki,
            this.layoutControlTabGroupInne,
            this.layoutControlTabGroupKoszty});
            // 
            // layoutControlTabGroupPrzychody
            // 
            this.layoutControlTabGroupPrzychody.CustomizationFormText = "Przychód";
            this.layoutControlTabGroupPrzychody.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemKolumna7,
            this.layoutControlItemKolumna8});
            this.layoutControlTabGroupPrzychody.Location = new System.Drawing.Point(0, 0);
            this.layoutControlTabGroupPrzychody.Name = "layoutControlTabGroupPrzychody";
            this.layoutControlTabGroupPrzychody.Size = new System.Drawing.Size(663, 56);
            this.layoutControlTabGroupPrzychody.Text = "Przychody";
            // 
            // layoutControlItemKolumna7
            // 
            this.layoutControlItemKolumna7.Control = this.textEditPrzychodSprzedazTowarowIUslug;
            this.layoutControlItemKolumna7.CustomizationFormText = "Sprzedaż towarów i usług [7]";
            this.layoutControlItemKolumna7.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemKolumna7.Name = "layoutControlItemKolumna7";
            this.layoutControlItemKolumna7.Size = new System.Drawing.Size(663, 28);
            this.layoutControlItemKolumna7.Text = "Sprzedaż towarów i usług";
            this.layoutControlItemKolumna7.TextSize = new System.Drawing.Size(175, 16);
            // 
            // layoutControlItemKolumna8
            // 
            this.layoutControlItemKolumna8.Control = this.textEditPrzychodPozostale;
            this.layoutControlItemKolumna8.CustomizationFormText = "Pozostałe [8]";
            this.layoutControlItemKolumna8.Location = new System.Drawing.Point(0, 28);
            this.layoutControlItemKolumna8.Name = "layoutControlItemKolumna8";
            this.layoutControlItemKolumna8.Size = new System.Drawing.Size(663, 28);
            this.layoutControlItemKolumna8.Text = "Pozostałe";
            this.layoutControlItemKolumna8.TextSize = new System.Drawing.Size(175, 16);
            // 
            // layoutControlTabGroupZakupy
            // 
            this.layoutControlTabGroupZakupy.CustomizationFormText = "Zakupy";
            this.layoutControlTabGroupZakupy.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemKolumna11,
            this.layoutControlItemKolumna10});
            this.layoutControlTabGroupZakupy.Location = new System.Drawing.Point(0, 0);
            this.layoutControlTabGroupZakupy.Name = "layoutControlTabGroupZakupy";
            this.layoutControlTabGroupZakupy.Size = new System.Drawing.Size(663, 56);
            this.layoutControlTabGroupZakupy.Text = "Zakupy";
            // 
            // layoutControlItemKolumna11
            // 
            this.layoutControlItemKolumna11.Control = this.textEditZakupyKosztyUboczne;
            this.layoutControlItemKolumna11.CustomizationFormText = "Koszty uboczne [11]";
            this.layoutControlItemKolumna11.Location = new System.Drawing.Point(0, 28);
            this.layoutControlItemKolumna11.Name = "layoutControlItemKolumna11";
            this.layoutControlItemKolumna11.Size = new System.Drawing.Size(663, 28);
            this.layoutControlItemKolumna11.Text = "Koszty uboczne";
            this.layoutControlItemKolumna11.TextSize = new System.Drawing.Size(175, 16);
            // 
            // layoutControlItemKolumna10
            // 
            this.layoutControlItemKolumna10.Control = this.textEditZakupTowary;
            this.layoutControlItemKolumna10.CustomizationFormText = "Zakup towarów handlowych [10]";
            this.layoutControlItemKolumna10.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemKolumna10.Name = "layoutControlItemKolumna10";
            this.layoutControlItemKolumna10.Size = new System.Drawing.Size(663, 28);
            this.layoutControlItemKolumna10.Text = "Zakup towarów handlowych";
            this.layoutControlItemKolumna10.TextSize = new System.Drawing.Size(175, 16);
            // 
            // layoutControlTabGroupWydatki
            // 
            this.layoutControlTabGroupWydatki.CustomizationFormText = "Wydatki";
            this.layoutControlTabGroupWydatki.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemKolumna12,
            this.layoutControlItemKolumna13});
            this.layoutControlTabGroupWydatki.Location = new System.Drawing.Point(0, 0);
            this.layoutControlTabGroupWydatki.Name = "layoutControlTabGroupWydatki";
            this.layoutControlTabGroupWydatki.Size = new System.Drawing.Size(663, 56);
            this.layoutControlTabGroupWydatki.Text = "Wydatki";
            // 
            // layoutControlItemKolumna12
            // 
            this.layoutControlItemKolumna12.Control = this.textEditWydatkiWynagrodzenia;
            this.layoutControlItemKolumna12.CustomizationFormText = "Wynagrodzenia [12]";
            this.layoutControlItemKolumna12.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemKolumna12.Name = "layoutControlItemKolumna12";
            this.layoutControlItemKolumna12.Size = new System.Drawing.Size(663, 28);
            this.layoutControlItemKolumna12.Text = "Wynagrodzenia";
            this.layoutControlItemKolumna12.TextSize = new System.Drawing.Size(175, 16);
            // 
            // layoutControlItemKolumna13
            // 
            this.layoutControlItemKolumna13.Control = this.textEditWydatkiPozostale;
            this.layoutControlItemKolumna13.CustomizationFormText = "Pozostałe [13]";
            this.layoutControlItemKolumna13.Location = new System.Drawing.Point(0, 28);
            this.layoutControlItemKolumna13.Name = "layoutControlItemKolumna13";
            this.layoutControlItemKolumna13.Size = new System.Drawing.Size(663, 28);
            this.layoutControlItemKolumna13.Text = "Pozostałe";
            this.layoutControlItemKolumna13.TextSize = new System.Drawing.Size(175, 16);
            // 
            // layoutControlTabGroupInne
            // 
            this.layoutControlTabGroupInne.CustomizationFormText = "Inne";
            this.layoutControlTabGroupInne.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemKolumna15});
            this.layoutControlTabGroupInne.Location = new System.Drawing.Point(0, 0);
            this.layoutControlTabGroupInne.Name = "layoutControlTabGroupInne";
            this.layoutControlTabGroupInne.Size = new System.Drawing.Size(663, 56);
            this.layoutControlTabGroupInne.Text = "Inne";
            // 
            // layoutControlItemKolumna15
            // 
            this.layoutControlItemKolumna15.Control = this.textEditKwotaInne;
            this.layoutControlItemKolumna15.CustomizationFormText = "Kwota inne [15]";
            this.layoutControlItemKolumna15.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemKolumna15.Name = "layoutControlItemKolumna15";
            this.layoutControlItemKolumna15.Size = new System.Drawing.Size(663, 56);
            this.layoutControlItemKolumna15.Text = "Inne";
            this.layoutControlItemKolumna15.TextSize = new System.Drawing.Size(175, 16);
            // 
            // layoutControlTabGroupKoszty
            // 
            this.layoutControlTabGroupKoszty.CustomizationFormText = "Koszty";
            this.layoutControlTabGroupKoszty.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemKolumna16,
            this.layoutControlItemKolumna16Opis});
            this.layoutControlTabGroupKoszty.Location = new System.Drawing.Point(0, 0);
            this.layoutControlTabGroupKoszty.Name = "layoutControlTabGroupKoszty";
            this.layoutControlTabGroupKoszty.Size = new System.Drawing.Size(663, 56);
            this.layoutControlTabGroupKoszty.Text = "Koszty";
            // 
            // layoutControlItemKolumna16
            // 
            this.layoutControlItemKolumna16.Control = this.textEditKosztyDzialalnosciBR;
            this.layoutControlItemKolumna16.CustomizationFormText = "Koszty działalności badawczo-rozwojowej [16]";
            this.layoutControlItemKolumna16.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemKolumna16.Name = "layoutControlItemKolumna16";
            this.layoutControlItemKolumna16.Size = new System.Drawing.Size(663, 28);
            this.layoutControlItemKolumna16.Text = "Koszty działalności b-r";
            this.layoutControlItemKolumna16.TextSize = new System.Drawing.Size(175, 16);
            // 
            // layoutControlItemKolumna16Opis
            // 
            this.layoutControlItemKolumna16Opis.Control = this.textEditKosztyDzialalnosciBROpis;
            this.layoutControlItemKolumna16Opis.CustomizationFormText = "Opis kosztu [16]";
            this.layoutControlItemKolumna16Opis.Location = new System.Drawing.Point(0, 28);
            this.layoutControlItemKolumna16Opis.Name = "layoutControlItemKolumna16Opis";
            this.layoutControlItemKolumna16Opis.Size = new System.Drawing.Size(663, 28);
            this.layoutControlItemKolumna16Opis.Text = "Opis kosztu";
            this.layoutControlItemKolumna16Opis.TextSize = new System.Drawing.Size(175, 16);
            // 
            // layoutControlGroupInformacjeDodatkowe
            // 
            this.layoutControlGroupInformacjeDodatkowe.CustomizationFormText = "Informacje dodatkowe";
            this.layoutControlGroupInformacjeDodatkowe.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemUwagi,
            this.emptySpaceItem1});
            this.layoutControlGroupInformacjeDodatkowe.Location = new System.Drawing.Point(0, 393);
            this.layoutControlGroupInformacjeDodatkowe.Name = "layoutControlGroupInformacjeDodatkowe";
            this.layoutControlGroupInformacjeDodatkowe.Size = new System.Drawing.Size(723, 110);
            this.layoutControlGroupInformacjeDodatkowe.Text = "Informacje dodatkowe";
            // 
            // layoutControlItemUwagi
            // 
            this.layoutControlItemUwagi.Control = this.memoEditUwagi;
            this.layoutControlItemUwagi.CustomizationFormText = "Uwagi";
            this.layoutControlItemUwagi.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemUwagi.Name = "layoutControlItemUwagi";
            this.layoutControlItemUwagi.Size = new System.Drawing.Size(693, 47);
            this.layoutControlItemUwagi.Text = "Uwagi";
            this.layoutControlItemUwagi.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemUwagi.TextSize = new System.Drawing.Size(175, 16);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 47);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(693, 10);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroupTab2
            // 
            this.layoutControlGroupTab2.CustomizationFormText = "Kontrahent";
            this.layoutControlGroupTab2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupDaneKontrahenta,
            this.layoutControlGroupAdresKontrahenta});
            this.layoutControlGroupTab2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupTab2.Name = "layoutControlGroupTab2";
            this.layoutControlGroupTab2.Size = new System.Drawing.Size(723, 503);
            this.layoutControlGroupTab2.Text = "Kontrahent";
            // 
            // layoutControlGroupDaneKontrahenta
            // 
            this.layoutControlGroupDaneKontrahenta.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemKontrahent,
            this.layoutControlItemKontrahentNazwa,
            this.layoutControlItemKontrahentNIPEU,
            this.layoutControlItemKontrahentNIP});
            this.layoutControlGroupDaneKontrahenta.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupDaneKontrahenta.Name = "layoutControlGroupDaneKontrahenta";
            this.layoutControlGroupDaneKontrahenta.OptionsItemText.TextToControlDistance = 4;
            this.layoutControlGroupDaneKontrahenta.Size = new System.Drawing.Size(723, 185);
            this.layoutControlGroupDaneKontrahenta.Text = "Dane kontrahenta";
            // 
            // layoutControlItemKontrahent
            // 
            this.layoutControlItemKontrahent.Control = this.xtraUserControlKontrahentChooser1;
            this.layoutControlItemKontrahent.CustomizationFormText = "Kontrahent";
            this.layoutControlItemKontrahent.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemKontrahent.MaxSize = new System.Drawing.Size(0, 57);
            this.layoutControlItemKontrahent.MinSize = new System.Drawing.Size(193, 57);
            this.layoutControlItemKontrahent.Name = "layoutControlItemKontrahent";
            this.layoutControlItemKontrahent.Size = new System.Drawing.Size(693, 57);
            this.layoutControlItemKontrahent.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemKontrahent.Text = "Kontrahent";
            this.layoutControlItemKontrahent.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemKontrahent.TextSize = new System.Drawing.Size(175, 16);
            // 
            // layoutControlItemKontrahentNazwa
            // 
            this.layoutControlItemKontrahentNazwa.Control = this.textEditKontrahentNazwa;
            this.layoutControlItemKontrahentNazwa.CustomizationFormText = "Nazwa kontrahenta";
            this.layoutControlItemKontrahentNazwa.Location = new System.Drawing.Point(0, 57);
            this.layoutControlItemKontrahentNazwa.Name = "layoutControlItemKontrahentNazwa";
            this.layoutControlItemKontrahentNazwa.Size = new System.Drawing.Size(693, 47);
            this.layoutControlItemKontrahentNazwa.Text = "Nazwa kontrahenta";
            this.layoutControlItemKontrahentNazwa.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemKontrahentNazwa.TextSize = new System.Drawing.Size(175, 16);
            // 
            // layoutControlItemKontrahentNIPEU
            // 
            this.layoutControlItemKontrahentNIPEU.Control = this.lookUpEditKontrahentNIPEU;
            this.layoutControlItemKontrahentNIPEU.Location = new System.Drawing.Point(0, 104);
            this.layoutControlItemKontrahentNIPEU.Name = "layoutControlItemKontrahentNIPEU";
            this.layoutControlItemKontrahentNIPEU.Size = new System.Drawing.Size(382, 28);
            this.layoutControlItemKontrahentNIPEU.Text = "NIP (EU) kontrahenta";
            this.layoutControlItemKontrahentNIPEU.TextSize = new System.Drawing.Size(175, 16);
            // 
            // layoutControlItemKontrahentNIP
            // 
            this.layoutControlItemKontrahentNIP.Control = this.textEditKontrahentNIP;
            this.layoutControlItemKontrahentNIP.Location = new System.Drawing.Point(382, 104);
            this.layoutControlItemKontrahentNIP.Name = "layoutControlItemKontrahentNIP";
            this.layoutControlItemKontrahentNIP.Size = new System.Drawing.Size(311, 28);
            this.layoutControlItemKontrahentNIP.Text = "NIP kontrahenta";
            this.layoutControlItemKontrahentNIP.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemKontrahentNIP.TextVisible = false;
            // 
            // layoutControlGroupAdresKontrahenta
            // 
            this.layoutControlGroupAdresKontrahenta.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemAdresKontrahenta});
            this.layoutControlGroupAdresKontrahenta.Location = new System.Drawing.Point(0, 185);
            this.layoutControlGroupAdresKontrahenta.Name = "layoutControlGroupAdresKontrahenta";
            this.layoutControlGroupAdresKontrahenta.OptionsItemText.TextToControlDistance = 4;
            this.layoutControlGroupAdresKontrahenta.Size = new System.Drawing.Size(723, 318);
            this.layoutControlGroupAdresKontrahenta.Text = "Adres kontrahenta";
            // 
            // layoutControlItemAdresKontrahenta
            // 
            this.layoutControlItemAdresKontrahenta.Control = this.xtraUserControlAdresKontrahenta;
            this.layoutControlItemAdresKontrahenta.CustomizationFormText = "layoutControlItem7";
            this.layoutControlItemAdresKontrahenta.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemAdresKontrahenta.Name = "layoutControlItemAdresKontrahenta";
            this.layoutControlItemAdresKontrahenta.Size = new System.Drawing.Size(693, 265);
            this.layoutControlItemAdresKontrahenta.Text = "Adres kontrahenta";
            this.layoutControlItemAdresKontrahenta.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemAdresKontrahenta.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemAdresKontrahenta.TextVisible = false;
            // 
            // XtraUserControlKPIRDetails
            // 
            this.Controls.Add(this.layoutControlMain);
            this.Name = "XtraUserControlKPIRDetails";
            this.Size = new System.Drawing.Size(800, 500);
            this.Load += new System.EventHandler(this.XtraUserControlKPIRDetails_Load);
            this.Validating += new System.ComponentModel.CancelEventHandler(this.XtraUserControlKPIRDetails_Validating);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditKontrahentNIP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceZapisKsiegowyKPiRDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditKontrahentNIPEU.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNumerKSeF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKosztyDzialalnosciBROpis.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKosztyDzialalnosciBR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKontrahentNazwa.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditWydatkiPozostale.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditWydatkiWynagrodzenia.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditZakupyKosztyUboczne.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditZakupTowary.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPrzychodPozostale.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPrzychodSprzedazTowarowIUslug.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKwotaInne.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataZapisu.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataZapisu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditUwagi.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTypOperacjiGospodarczej.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataZdarzenia.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataZdarzenia.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNumerDowoduKsiegowego.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxOpisOperacji.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupTab1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupOpis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTypOperacjiGospodarczej)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOpis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDokumentPowiazany)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataZapisu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataZdarzenia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNumerDokumentuKsiegowego)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNumerKSeF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupZapisyKsiegowe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlTabGroupKwoty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlTabGroupPrzychody)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKolumna7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKolumna8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlTabGroupZakupy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKolumna11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKolumna10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlTabGroupWydatki)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKolumna12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKolumna13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlTabGroupInne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKolumna15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlTabGroupKoszty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKolumna16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKolumna16Opis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupInformacjeDodatkowe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUwagi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupTab2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDaneKontrahenta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKontrahent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKontrahentNazwa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKontrahentNIPEU)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKontrahentNIP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupAdresKontrahenta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdresKontrahenta)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.DateEdit dateEditDataZdarzenia;
        private DevExpress.XtraEditors.TextEdit textEditNumerDowoduKsiegowego;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNumerDokumentuKsiegowego;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDataZdarzenia;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditTypOperacjiGospodarczej;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemOpis;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTypOperacjiGospodarczej;
        private DevExpress.XtraEditors.MemoEdit memoEditUwagi;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupOpis;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupInformacjeDodatkowe;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemUwagi;
        private DevExpress.XtraEditors.DateEdit dateEditDataZapisu;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDataZapisu;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemLp;
        private DevExpress.XtraEditors.TextEdit textEditKwotaInne;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupZapisyKsiegowe;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKolumna15;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private System.Windows.Forms.BindingSource bindingSourceZapisKsiegowyKPiRDetails;
        private dorvaRel.UI.ERP.Kontrahenci.XtraUserControlKontrahentChooser xtraUserControlKontrahentChooser1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKontrahent;
        private DevExpress.XtraEditors.TextEdit textEditPrzychodSprzedazTowarowIUslug;
        private DevExpress.XtraEditors.TextEdit textEditPrzychodPozostale;
        private DevExpress.XtraEditors.TextEdit textEditZakupyKosztyUboczne;
        private DevExpress.XtraEditors.TextEdit textEditZakupTowary;
        private DevExpress.XtraEditors.TextEdit textEditWydatkiPozostale;
        private DevExpress.XtraEditors.TextEdit textEditWydatkiWynagrodzenia;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKolumna12;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKolumna13;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlTabGroupKwoty;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlTabGroupInne;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlTabGroupPrzychody;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKolumna7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKolumna8;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlTabGroupZakupy;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKolumna11;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKolumna10;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlTabGroupWydatki;
        private dorvaRel.UI.ERP.Kontrahenci.XtraUserControlAdres xtraUserControlAdresKontrahenta;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroupMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupTab2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAdresKontrahenta;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupTab1;
        private DevExpress.XtraEditors.TextEdit textEditKontrahentNazwa;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKontrahentNazwa;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxOpisOperacji;
        private DevExpress.XtraEditors.TextEdit textEditKosztyDzialalnosciBR;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlTabGroupKoszty;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKolumna16;
        private DevExpress.XtraEditors.TextEdit textEditKosztyDzialalnosciBROpis;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKolumna16Opis;
        private dorvaRel.UI.ERP.Dokumenty.XtraUserControlDokumentChooser xtraUserControlDokumentChooser1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDokumentPowiazany;
        private DevExpress.XtraEditors.ComboBoxEdit textEditLp;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraEditors.TextEdit textEditNumerKSeF;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNumerKSeF;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupDaneKontrahenta;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupAdresKontrahenta;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditKontrahentNIPEU;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKontrahentNIPEU;
        private DevExpress.XtraEditors.TextEdit textEditKontrahentNIP;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKontrahentNIP;
    }
}
