namespace dorvaRel.UI.ERP.RejestrVAT
{
    partial class XtraUserControlRejestrVATDetails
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.comboBoxEditNumerKSeF = new DevExpress.XtraEditors.ComboBoxEdit();
            this.bindingSourceRejestrVATDetails = new System.Windows.Forms.BindingSource(this.components);
            this.dateEditKorektaPODataZaplaty = new DevExpress.XtraEditors.DateEdit();
            this.dateEditKorektaPOTerminPlatnosci = new DevExpress.XtraEditors.DateEdit();
            this.dateEditDataOperacjiGospodarczej = new DevExpress.XtraEditors.DateEdit();
            this.checkEditVATMarzaBrutto = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditImportPodatekNaliczony = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditKorektaPodstawyOpodt = new DevExpress.XtraEditors.CheckEdit();
            this.checkedComboBoxEditProceduraAtrybuty = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.checkEditMPP = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditMetodaKasowa = new DevExpress.XtraEditors.CheckEdit();
            this.checkedComboBoxEditGTUAtrybuty = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.lookUpEditTypDokumentu = new DevExpress.XtraEditors.LookUpEdit();
            this.xtraUserControlDokumentChooser1 = new dorvaRel.UI.ERP.Dokumenty.XtraUserControlDokumentChooser();
            this.lookUpEditKontrahentNIPEU = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditPrzedmiotOpodatkowania = new DevExpress.XtraEditors.LookUpEdit();
            this.myXtraGridControlDaneVat = new MyXtraGridControl();
            this.bindingSourceRejestrVATPozycje = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewDaneVatPozycje = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnPrzedmiotOpodatkowaniaOpis = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStawkaVatId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditSlownikStawkiVat = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colKwotaNetto = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPodatekVat = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKwotaBrutto = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDelete = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditDelete = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.radioGroupTypRejestruVat = new DevExpress.XtraEditors.RadioGroup();
            this.xtraUserControlAdresKontrahenta = new dorvaRel.UI.ERP.Kontrahenci.XtraUserControlAdres();
            this.textEditKontrahentNIP = new DevExpress.XtraEditors.TextEdit();
            this.textEditKontrahentNazwa = new DevExpress.XtraEditors.TextEdit();
            this.xtraUserControlKontrahentChooser1 = new dorvaRel.UI.ERP.Kontrahenci.XtraUserControlKontrahentChooser();
            this.dateEditDataOtrzymaniaDokumentu = new DevExpress.XtraEditors.DateEdit();
            this.dateEditDataWystawieniaDokumentu = new DevExpress.XtraEditors.DateEdit();
            this.dateEditDataObowiazkuPodatkowego = new DevExpress.XtraEditors.DateEdit();
            this.dateEditDataZapisu = new DevExpress.XtraEditors.DateEdit();
            this.textEditNumerDokumentu = new DevExpress.XtraEditors.TextEdit();
            this.textEditLp = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tabbedControlGroupKontrahent = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlGroupInformacjeOgolne = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupDaneVAT = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemDaneVAT = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroupPodstawaZapisu = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemDataObowiazkuPodatkowego = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDataWystawieniaDokumentu = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemLp = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNaliczonyNalezny = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPrzedmiotOpodatkowania = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDokumentPowiazany = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemTypDokumentu = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemGTUAtrybuty = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemProceduraAtrybuty = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDataZapisu = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDataOtrzymaniaDokumentu = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDataOperacjiGospodarczej = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNumerDokumentu = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNumerKSeF = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemKorektaPOTerminPlatnosci = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemKorektaPODataZaplaty = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupKontrahent = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupKontrahentAdres = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemKontrahentAdres = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupDaneKontrahenta = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemKontrahent = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemKontrahentNazwa = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemKontrahentNIP = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemKontrahentNIPEU = new DevExpress.XtraLayout.LayoutControlItem();
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditNumerKSeF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceRejestrVATDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditKorektaPODataZaplaty.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditKorektaPODataZaplaty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditKorektaPOTerminPlatnosci.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditKorektaPOTerminPlatnosci.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataOperacjiGospodarczej.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataOperacjiGospodarczej.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditVATMarzaBrutto.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditImportPodatekNaliczony.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditKorektaPodstawyOpodt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedComboBoxEditProceduraAtrybuty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMPP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMetodaKasowa.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedComboBoxEditGTUAtrybuty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTypDokumentu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditKontrahentNIPEU.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditPrzedmiotOpodatkowania.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myXtraGridControlDaneVat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceRejestrVATPozycje)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDaneVatPozycje)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditSlownikStawkiVat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupTypRejestruVat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKontrahentNIP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKontrahentNazwa.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataOtrzymaniaDokumentu.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataOtrzymaniaDokumentu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataWystawieniaDokumentu.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataWystawieniaDokumentu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataObowiazkuPodatkowego.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataObowiazkuPodatkowego.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataZapisu.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataZapisu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNumerDokumentu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroupKontrahent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupInformacjeOgolne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDaneVAT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDaneVAT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupPodstawaZapisu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataObowiazkuPodatkowego)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataWystawieniaDokumentu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNaliczonyNalezny)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrzedmiotOpodatkowania)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDokumentPowiazany)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTypDokumentu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGTUAtrybuty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemProceduraAtrybuty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataZapisu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataOtrzymaniaDokumentu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataOperacjiGospodarczej)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNumerDokumentu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNumerKSeF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKorektaPOTerminPlatnosci)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKorektaPODataZaplaty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupKontrahent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupKontrahentAdres)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKontrahentAdres)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDaneKontrahenta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKontrahent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKontrahentNazwa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKontrahentNIP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKontrahentNIPEU)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.comboBoxEditNumerKSeF);
            this.layoutControlMain.Controls.Add(this.dateEditKorektaPODataZaplaty);
            this.layoutControlMain.Controls.Add(this.dateEditKorektaPOTerminPlatnosci);
            this.layoutControlMain.Controls.Add(this.dateEditDataOperacjiGospodarczej);
            this.layoutControlMain.Controls.Add(this.checkEditVATMarzaBrutto);
            this.layoutControlMain.Controls.Add(this.checkEditImportPodatekNaliczony);
            this.layoutControlMain.Controls.Add(this.checkEditKorektaPodstawyOpodt);
            this.layoutControlMain.Controls.Add(this.checkedComboBoxEditProceduraAtrybuty);
            this.layoutControlMain.Controls.Add(this.checkEditMPP);
            this.layoutControlMain.Controls.Add(this.checkEditMetodaKasowa);
            this.layoutControlMain.Controls.Add(this.checkedComboBoxEditGTUAtrybuty);
            this.layoutControlMain.Controls.Add(this.lookUpEditTypDokumentu);
            this.layoutControlMain.Controls.Add(this.xtraUserControlDokumentChooser1);
            this.layoutControlMain.Controls.Add(this.lookUpEditKontrahentNIPEU);
            this.layoutControlMain.Controls.Add(this.lookUpEditPrzedmiotOpodatkowania);
            this.layoutControlMain.Controls.Add(this.myXtraGridControlDaneVat);
            this.layoutControlMain.Controls.Add(this.radioGroupTypRejestruVat);
            this.layoutControlMain.Controls.Add(this.xtraUserControlAdresKontrahenta);
            this.layoutControlMain.Controls.Add(this.textEditKontrahentNIP);
            this.layoutControlMain.Controls.Add(this.textEditKontrahentNazwa);
            this.layoutControlMain.Controls.Add(this.xtraUserControlKontrahentChooser1);
            this.layoutControlMain.Controls.Add(this.dateEditDataOtrzymaniaDokumentu);
            this.layoutControlMain.Controls.Add(this.dateEditDataWystawieniaDokumentu);
            this.layoutControlMain.Controls.Add(this.dateEditDataObowiazkuPodatkowego);
            this.layoutControlMain.Controls.Add(this.dateEditDataZapisu);
            this.layoutControlMain.Controls.Add(this.textEditNumerDokumentu);
            this.layoutControlMain.Controls.Add(this.textEditLp);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(649, 238, 250, 350);
            this.layoutControlMain.Root = this.layoutControlGroupMain;
            this.layoutControlMain.Size = new System.Drawing.Size(700, 665);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "Okno";
            // 
            // comboBoxEditNumerKSeF
            // 
            this.comboBoxEditNumerKSeF.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRejestrVATDetails, "NumerKSeF", true));
            this.comboBoxEditNumerKSeF.Location = new System.Drawing.Point(526, 221);
            this.comboBoxEditNumerKSeF.Name = "comboBoxEditNumerKSeF";
            this.comboBoxEditNumerKSeF.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditNumerKSeF.Properties.Items.AddRange(new object[] {
            "BFK",
            "DI",
            "OFF"});
            this.comboBoxEditNumerKSeF.Size = new System.Drawing.Size(128, 22);
            this.comboBoxEditNumerKSeF.StyleController = this.layoutControlMain;
            this.comboBoxEditNumerKSeF.TabIndex = 30;
            // 
            // bindingSourceRejestrVATDetails
            // 
            this.bindingSourceRejestrVATDetails.DataSource = typeof(dorvaRel.ORM.Models.RejestrVAT.RejestrVATDetails);
            // 
            // dateEditKorektaPODataZaplaty
            // 
            this.dateEditKorektaPODataZaplaty.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRejestrVATDetails, "KorektaPODataZaplaty", true));
            this.dateEditKorektaPODataZaplaty.EditValue = null;
            this.dateEditKorektaPODataZaplaty.Enabled = false;
            this.dateEditKorektaPODataZaplaty.Location = new System.Drawing.Point(524, 598);
            this.dateEditKorektaPODataZaplaty.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dateEditKorektaPODataZaplaty.Name = "dateEditKorektaPODataZaplaty";
            this.dateEditKorektaPODataZaplaty.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditKorektaPODataZaplaty.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditKorektaPODataZaplaty.Size = new System.Drawing.Size(145, 22);
            this.dateEditKorektaPODataZaplaty.StyleController = this.layoutControlMain;
            this.dateEditKorektaPODataZaplaty.TabIndex = 29;
            // 
            // dateEditKorektaPOTerminPlatnosci
            // 
            this.dateEditKorektaPOTerminPlatnosci.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRejestrVATDetails, "KorektaPOTerminPlatnosci", true));
            this.dateEditKorektaPOTerminPlatnosci.EditValue = null;
            this.dateEditKorektaPOTerminPlatnosci.Enabled = false;
            this.dateEditKorektaPOTerminPlatnosci.Location = new System.Drawing.Point(227, 598);
            this.dateEditKorektaPOTerminPlatnosci.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dateEditKorektaPOTerminPlatnosci.Name = "dateEditKorektaPOTerminPlatnosci";
            this.dateEditKorektaPOTerminPlatnosci.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditKorektaPOTerminPlatnosci.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditKorektaPOTerminPlatnosci.Size = new System.Drawing.Size(120, 22);
            this.dateEditKorektaPOTerminPlatnosci.StyleController = this.layoutControlMain;
            this.dateEditKorektaPOTerminPlatnosci.TabIndex = 28;
            // 
            // dateEditDataOperacjiGospodarczej
            // 
            this.dateEditDataOperacjiGospodarczej.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRejestrVATDetails, "DataOperacjiGospodarczej", true));
            this.dateEditDataOperacjiGospodarczej.EditValue = null;
            this.dateEditDataOperacjiGospodarczej.Location = new System.Drawing.Point(219, 277);
            this.dateEditDataOperacjiGospodarczej.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dateEditDataOperacjiGospodarczej.Name = "dateEditDataOperacjiGospodarczej";
            this.dateEditDataOperacjiGospodarczej.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditDataOperacjiGospodarczej.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditDataOperacjiGospodarczej.Size = new System.Drawing.Size(128, 22);
            this.dateEditDataOperacjiGospodarczej.StyleController = this.layoutControlMain;
            this.dateEditDataOperacjiGospodarczej.TabIndex = 27;
            // 
            // checkEditVATMarzaBrutto
            // 
            this.checkEditVATMarzaBrutto.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRejestrVATDetails, "VATMarzaBrutto", true));
            this.checkEditVATMarzaBrutto.Location = new System.Drawing.Point(496, 389);
            this.checkEditVATMarzaBrutto.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkEditVATMarzaBrutto.Name = "checkEditVATMarzaBrutto";
            this.checkEditVATMarzaBrutto.Properties.Caption = "VAT Marża (Brutto)";
            this.checkEditVATMarzaBrutto.Size = new System.Drawing.Size(133, 20);
            this.checkEditVATMarzaBrutto.StyleController = this.layoutControlMain;
            this.checkEditVATMarzaBrutto.TabIndex = 26;
            // 
            // checkEditImportPodatekNaliczony
            // 
            this.checkEditImportPodatekNaliczony.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRejestrVATDetails, "ImportPodatekNaliczony", true));
            this.checkEditImportPodatekNaliczony.Location = new System.Drawing.Point(31, 546);
            this.checkEditImportPodatekNaliczony.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkEditImportPodatekNaliczony.Name = "checkEditImportPodatekNaliczony";
            this.checkEditImportPodatekNaliczony.Properties.Caption = "Import - podatek naliczony z tytułu importu towarów";
            this.checkEditImportPodatekNaliczony.Size = new System.Drawing.Size(638, 20);
            this.checkEditImportPodatekNaliczony.StyleController = this.layoutControlMain;
            this.checkEditImportPodatekNaliczony.TabIndex = 25;
            // 
            // checkEditKorektaPodstawyOpodt
            // 
            this.checkEditKorektaPodstawyOpodt.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRejestrVATDetails, "KorektaPodstawyOpodt", true));
            this.checkEditKorektaPodstawyOpodt.Location = new System.Drawing.Point(31, 572);
            this.checkEditKorektaPodstawyOpodt.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkEditKorektaPodstawyOpodt.Name = "checkEditKorektaPodstawyOpodt";
            this.checkEditKorektaPodstawyOpodt.Properties.Caption = "Korekta podstawy opodatkowania (art. 89a ust. 1 i 4 ustawy)";
            this.checkEditKorektaPodstawyOpodt.Size = new System.Drawing.Size(638, 20);
            this.checkEditKorektaPodstawyOpodt.StyleController = this.layoutControlMain;
            this.checkEditKorektaPodstawyOpodt.TabIndex = 24;
            this.checkEditKorektaPodstawyOpodt.CheckedChanged += new System.EventHandler(this.checkEditKorektaPodstawyOpodt_CheckedChanged);
            // 
            // checkedComboBoxEditProceduraAtrybuty
            // 
            this.checkedComboBoxEditProceduraAtrybuty.Location = new System.Drawing.Point(219, 361);
            this.checkedComboBoxEditProceduraAtrybuty.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkedComboBoxEditProceduraAtrybuty.Name = "checkedComboBoxEditProceduraAtrybuty";
            this.checkedComboBoxEditProceduraAtrybuty.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.checkedComboBoxEditProceduraAtrybuty.Properties.SelectAllItemVisible = false;
            this.checkedComboBoxEditProceduraAtrybuty.Size = new System.Drawing.Size(435, 22);
            this.checkedComboBoxEditProceduraAtrybuty.StyleController = this.layoutControlMain;
            this.checkedComboBoxEditProceduraAtrybuty.TabIndex = 23;
            this.checkedComboBoxEditProceduraAtrybuty.EditValueChanged += new System.EventHandler(this.checkedComboBoxEditProceduraAtrybuty_EditValueChanged);
            // 
            // checkEditMPP
            // 
            this.checkEditMPP.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRejestrVATDetails, "MPP", true));
            this.checkEditMPP.Location = new System.Drawing.Point(219, 389);
            this.checkEditMPP.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkEditMPP.Name = "checkEditMPP";
            this.checkEditMPP.Properties.Caption = "MPP - mechanizm podzielonej płatności";
            this.checkEditMPP.Size = new System.Drawing.Size(271, 20);
            this.checkEditMPP.StyleController = this.layoutControlMain;
            this.checkEditMPP.TabIndex = 22;
            // 
            // checkEditMetodaKasowa
            // 
            this.checkEditMetodaKasowa.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRejestrVATDetails, "MetodaKasowa", true));
            this.checkEditMetodaKasowa.Location = new System.Drawing.Point(46, 389);
            this.checkEditMetodaKasowa.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkEditMetodaKasowa.Name = "checkEditMetodaKasowa";
            this.checkEditMetodaKasowa.Properties.Caption = "MK - Metoda kasowa";
            this.checkEditMetodaKasowa.Size = new System.Drawing.Size(167, 20);
            this.checkEditMetodaKasowa.StyleController = this.layoutControlMain;
            this.checkEditMetodaKasowa.TabIndex = 21;
            // 
            // checkedComboBoxEditGTUAtrybuty
            // 
            this.checkedComboBoxEditGTUAtrybuty.Location = new System.Drawing.Point(219, 333);
            this.checkedComboBoxEditGTUAtrybuty.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkedComboBoxEditGTUAtrybuty.Name = "checkedComboBoxEditGTUAtrybuty";
            this.checkedComboBoxEditGTUAtrybuty.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.checkedComboBoxEditGTUAtrybuty.Properties.SelectAllItemVisible = false;
            this.checkedComboBoxEditGTUAtrybuty.Size = new System.Drawing.Size(435, 22);
            this.checkedComboBoxEditGTUAtrybuty.StyleController = this.layoutControlMain;
            this.checkedComboBoxEditGTUAtrybuty.TabIndex = 20;
            this.checkedComboBoxEditGTUAtrybuty.QueryCloseUp += new System.ComponentModel.CancelEventHandler(this.checkedComboBoxEditGTUAtrybuty_QueryCloseUp);
            this.checkedComboBoxEditGTUAtrybuty.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.checkedComboBoxEditGTUAtrybuty_QueryPopUp);
            this.checkedComboBoxEditGTUAtrybuty.EditValueChanged += new System.EventHandler(this.checkedComboBoxEditGTUAtrybuty_EditValueChanged);
            // 
            // lookUpEditTypDokumentu
            // 
            this.lookUpEditTypDokumentu.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRejestrVATDetails, "TypDokumentu", true));
            this.lookUpEditTypDokumentu.Location = new System.Drawing.Point(219, 153);
            this.lookUpEditTypDokumentu.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lookUpEditTypDokumentu.Name = "lookUpEditTypDokumentu";
            this.lookUpEditTypDokumentu.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditTypDokumentu.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Kod", "Kod", 40, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Typ dokumentu", 250, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.lookUpEditTypDokumentu.Properties.NullText = "(Nieokreślono)";
            this.lookUpEditTypDokumentu.Size = new System.Drawing.Size(435, 22);
            this.lookUpEditTypDokumentu.StyleController = this.layoutControlMain;
            this.lookUpEditTypDokumentu.TabIndex = 19;
            this.lookUpEditTypDokumentu.EditValueChanged += new System.EventHandler(this.lookUpEditTypDokumentu_EditValueChanged);
            // 
            // xtraUserControlDokumentChooser1
            // 
            this.xtraUserControlDokumentChooser1.DetailsButtonShown = true;
            this.xtraUserControlDokumentChooser1.ItemLabel = "Kontrahent";
            this.xtraUserControlDokumentChooser1.Location = new System.Drawing.Point(219, 181);
            this.xtraUserControlDokumentChooser1.Margin = new System.Windows.Forms.Padding(0);
            this.xtraUserControlDokumentChooser1.Name = "xtraUserControlDokumentChooser1";
            this.xtraUserControlDokumentChooser1.SearchByKontrahentId = null;
            this.xtraUserControlDokumentChooser1.SelectedItem = null;
            this.xtraUserControlDokumentChooser1.Size = new System.Drawing.Size(435, 34);
            this.xtraUserControlDokumentChooser1.TabIndex = 18;
            // 
            // lookUpEditKontrahentNIPEU
            // 
            this.lookUpEditKontrahentNIPEU.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRejestrVATDetails, "KontrahentNIPEU", true));
            this.lookUpEditKontrahentNIPEU.Location = new System.Drawing.Point(219, 162);
            this.lookUpEditKontrahentNIPEU.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lookUpEditKontrahentNIPEU.Name = "lookUpEditKontrahentNIPEU";
            this.lookUpEditKontrahentNIPEU.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditKontrahentNIPEU.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Kod", "Kod", 40, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Kraj", 120, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.lookUpEditKontrahentNIPEU.Properties.NullText = "";
            this.lookUpEditKontrahentNIPEU.Size = new System.Drawing.Size(65, 22);
            this.lookUpEditKontrahentNIPEU.StyleController = this.layoutControlMain;
            this.lookUpEditKontrahentNIPEU.TabIndex = 17;
            // 
            // lookUpEditPrzedmiotOpodatkowania
            // 
            this.lookUpEditPrzedmiotOpodatkowania.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRejestrVATDetails, "PrzedmiotOpodatkowaniaId", true));
            this.lookUpEditPrzedmiotOpodatkowania.Location = new System.Drawing.Point(219, 305);
            this.lookUpEditPrzedmiotOpodatkowania.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lookUpEditPrzedmiotOpodatkowania.Name = "lookUpEditPrzedmiotOpodatkowania";
            this.lookUpEditPrzedmiotOpodatkowania.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditPrzedmiotOpodatkowania.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Kod", "Kod", 20, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Przedmiot opodatkowania")});
            this.lookUpEditPrzedmiotOpodatkowania.Properties.NullText = "Wybierz z listy";
            this.lookUpEditPrzedmiotOpodatkowania.Size = new System.Drawing.Size(435, 22);
            this.lookUpEditPrzedmiotOpodatkowania.StyleController = this.layoutControlMain;
            this.lookUpEditPrzedmiotOpodatkowania.TabIndex = 16;
            // 
            // myXtraGridControlDaneVat
            // 
            this.myXtraGridControlDaneVat.AllowCustomization = false;
            this.myXtraGridControlDaneVat.DataSource = this.bindingSourceRejestrVATPozycje;
            this.myXtraGridControlDaneVat.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.myXtraGridControlDaneVat.IMenuStripActionsOwner = null;
            this.myXtraGridControlDaneVat.KeepLookChanges = true;
            this.myXtraGridControlDaneVat.Location = new System.Drawing.Point(46, 468);
            this.myXtraGridControlDaneVat.MainView = this.gridViewDaneVatPozycje;
            this.myXtraGridControlDaneVat.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.myXtraGridControlDaneVat.Name = "myXtraGridControlDaneVat";
            this.myXtraGridControlDaneVat.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEditSlownikStawkiVat,
            this.repositoryItemCheckEditDelete});
            this.myXtraGridControlDaneVat.Size = new System.Drawing.Size(608, 57);
            this.myXtraGridControlDaneVat.TabIndex = 15;
            this.myXtraGridControlDaneVat.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewDaneVatPozycje});
            // 
            // bindingSourceRejestrVATPozycje
            // 
            this.bindingSourceRejestrVATPozycje.DataSource = typeof(dorvaRel.ORM.Models.RejestrVAT.RejestrVATPozycja);
            // 
            // gridViewDaneVatPozycje
            // 
            this.gridViewDaneVatPozycje.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnPrzedmiotOpodatkowaniaOpis,
            this.colStawkaVatId,
            this.colKwotaNetto,
            this.colPodatekVat,
            this.colKwotaBrutto,
            this.gridColumnDelete});
            this.gridViewDaneVatPozycje.GridControl = this.myXtraGridControlDaneVat;
            this.gridViewDaneVatPozycje.Name = "gridViewDaneVatPozycje";
            this.gridViewDaneVatPozycje.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewDaneVatPozycje.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewDaneVatPozycje.OptionsBehavior.AutoPopulateColumns = false;
            this.gridViewDaneVatPozycje.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.gridViewDaneVatPozycje.OptionsCustomization.AllowFilter = false;
            this.gridViewDaneVatPozycje.OptionsCustomization.AllowGroup = false;
            this.gridViewDaneVatPozycje.OptionsCustomization.AllowSort = false;
            this.gridViewDaneVatPozycje.OptionsMenu.EnableColumnMenu = false;
            this.gridViewDaneVatPozycje.OptionsMenu.EnableFooterMenu = false;
            this.gridViewDaneVatPozycje.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewDaneVatPozycje.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Top;
            this.gridViewDaneVatPozycje.OptionsView.ShowGroupPanel = false;
            this.gridViewDaneVatPozycje.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gridViewDaneVat_RowCellClick);
            this.gridViewDaneVatPozycje.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewDaneVat_CellValueChanged);
            this.gridViewDaneVatPozycje.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewDaneVat_CellValueChanging);
            this.gridViewDaneVatPozycje.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.gridViewDaneVat_InvalidRowException);
            this.gridViewDaneVatPozycje.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.gridViewDaneVat_ValidateRow);
            // 
            // gridColumnPrzedmiotOpodatkowaniaOpis
            // 
            this.gridColumnPrzedmiotOpodatkowaniaOpis.Caption = "Przedmiot opodatkowania (opis)";
            this.gridColumnPrzedmiotOpodatkowaniaOpis.FieldName = "PrzedmiotOpodatkowaniaOpis";
            this.gridColumnPrzedmiotOpodatkowaniaOpis.Name = "gridColumnPrzedmiotOpodatkowaniaOpis";
            this.gridColumnPrzedmiotOpodatkowaniaOpis.Visible = true;
            this.gridColumnPrzedmiotOpodatkowaniaOpis.VisibleIndex = 0;
            this.gridColumnPrzedmiotOpodatkowaniaOpis.Width = 150;
            // 
            // colStawkaVatId
            // 
            this.colStawkaVatId.Caption = "Stawka VAT";
            this.colStawkaVatId.ColumnEdit = this.repositoryItemLookUpEditSlownikStawkiVat;
            this.colStawkaVatId.FieldName = "StawkaVatId";
            this.colStawkaVatId.Name = "colStawkaVatId";
            this.colStawkaVatId.Visible = true;
            this.colStawkaVatId.VisibleIndex = 1;
            this.colStawkaVatId.Width = 72;
            // 
            // repositoryItemLookUpEditSlownikStawkiVat
            // 
            this.repositoryItemLookUpEditSlownikStawkiVat.AutoHeight = false;
            this.repositoryItemLookUpEditSlownikStawkiVat.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEditSlownikStawkiVat.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Stawka VAT")});
            this.repositoryItemLookUpEditSlownikStawkiVat.Name = "repositoryItemLookUpEditSlownikStawkiVat";
            this.repositoryItemLookUpEditSlownikStawkiVat.NullText = "";
            // 
            // colKwotaNetto
            // 
            this.colKwotaNetto.Caption = "Kwota netto";
            this.colKwotaNetto.FieldName = "KwotaNetto";
            this.colKwotaNetto.Name = "colKwotaNetto";
            this.colKwotaNetto.Visible = true;
            this.colKwotaNetto.VisibleIndex = 2;
            this.colKwotaNetto.Width = 72;
            // 
            // colPodatekVat
            // 
            this.colPodatekVat.Caption = "Podatek VAT";
            this.colPodatekVat.FieldName = "PodatekVat";
            this.colPodatekVat.Name = "colPodatekVat";
            this.colPodatekVat.Visible = true;
            this.colPodatekVat.VisibleIndex = 3;
            this.colPodatekVat.Width = 72;
            // 
            // colKwotaBrutto
            // 
            this.colKwotaBrutto.Caption = "Kwota brutto";
            this.colKwotaBrutto.FieldName = "KwotaBrutto";
            this.colKwotaBrutto.Name = "colKwotaBrutto";
            this.colKwotaBrutto.Visible = true;
            this.colKwotaBrutto.VisibleIndex = 4;
            this.colKwotaBrutto.Width = 72;
            // 
            // gridColumnDelete
            // 
            this.gridColumnDelete.Caption = " ";
            this.gridColumnDelete.ColumnEdit = this.repositoryItemCheckEditDelete;
            this.gridColumnDelete.FieldName = "gridColumnDelete";
            this.gridColumnDelete.Name = "gridColumnDelete";
            this.gridColumnDelete.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.gridColumnDelete.Visible = true;
            this.gridColumnDelete.VisibleIndex = 5;
            this.gridColumnDelete.Width = 72;
            // 
            // repositoryItemCheckEditDelete
            // 
            this.repositoryItemCheckEditDelete.AutoHeight = false;
            this.repositoryItemCheckEditDelete.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.repositoryItemCheckEditDelete.ImageOptions.ImageChecked = global::dorvaRel.UI.ERP.Properties.Resources.delete_20x20;
            this.repositoryItemCheckEditDelete.ImageOptions.ImageGrayed = global::dorvaRel.UI.ERP.Properties.Resources.delete_20x20;
            this.repositoryItemCheckEditDelete.ImageOptions.ImageUnchecked = global::dorvaRel.UI.ERP.Properties.Resources.delete_20x20;
            this.repositoryItemCheckEditDelete.Name = "repositoryItemCheckEditDelete";
            // 
            // radioGroupTypRejestruVat
            // 
            this.radioGroupTypRejestruVat.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRejestrVATDetails, "TypRejestru", true));
            this.radioGroupTypRejestruVat.Location = new System.Drawing.Point(219, 96);
            this.radioGroupTypRejestruVat.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radioGroupTypRejestruVat.Name = "radioGroupTypRejestruVat";
            this.radioGroupTypRejestruVat.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radioGroupTypRejestruVat.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupTypRejestruVat.Properties.Columns = 2;
            this.radioGroupTypRejestruVat.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.radioGroupTypRejestruVat.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("S", "SPRZEDAŻ - podatek należny"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Z", "ZAKUP - podatek naliczony")});
            this.radioGroupTypRejestruVat.Size = new System.Drawing.Size(435, 23);
            this.radioGroupTypRejestruVat.StyleController = this.layoutControlMain;
            this.radioGroupTypRejestruVat.TabIndex = 14;
            this.radioGroupTypRejestruVat.EditValueChanged += new System.EventHandler(this.radioGroupNaliczonyNalezny_EditValueChanged);
            // 
            // xtraUserControlAdresKontrahenta
            // 
            this.xtraUserControlAdresKontrahenta.Item = null;
            this.xtraUserControlAdresKontrahenta.Location = new System.Drawing.Point(46, 243);
            this.xtraUserControlAdresKontrahenta.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.xtraUserControlAdresKontrahenta.Name = "xtraUserControlAdresKontrahenta";
            this.xtraUserControlAdresKontrahenta.Size = new System.Drawing.Size(608, 376);
            this.xtraUserControlAdresKontrahenta.TabIndex = 12;
            // 
            // textEditKontrahentNIP
            // 
            this.textEditKontrahentNIP.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRejestrVATDetails, "KontrahentNIP", true));
            this.textEditKontrahentNIP.Location = new System.Drawing.Point(290, 162);
            this.textEditKontrahentNIP.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditKontrahentNIP.Name = "textEditKontrahentNIP";
            this.textEditKontrahentNIP.Size = new System.Drawing.Size(364, 22);
            this.textEditKontrahentNIP.StyleController = this.layoutControlMain;
            this.textEditKontrahentNIP.TabIndex = 11;
            // 
            // textEditKontrahentNazwa
            // 
            this.textEditKontrahentNazwa.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRejestrVATDetails, "KontrahentNazwa", true));
            this.textEditKontrahentNazwa.Location = new System.Drawing.Point(219, 134);
            this.textEditKontrahentNazwa.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditKontrahentNazwa.Name = "textEditKontrahentNazwa";
            this.textEditKontrahentNazwa.Size = new System.Drawing.Size(435, 22);
            this.textEditKontrahentNazwa.StyleController = this.layoutControlMain;
            this.textEditKontrahentNazwa.TabIndex = 10;
            // 
            // xtraUserControlKontrahentChooser1
            // 
            this.xtraUserControlKontrahentChooser1.AddButtonShown = false;
            this.xtraUserControlKontrahentChooser1.ItemLabel = "Kontrahent";
            this.xtraUserControlKontrahentChooser1.Location = new System.Drawing.Point(219, 96);
            this.xtraUserControlKontrahentChooser1.Margin = new System.Windows.Forms.Padding(0);
            this.xtraUserControlKontrahentChooser1.Name = "xtraUserControlKontrahentChooser1";
            this.xtraUserControlKontrahentChooser1.SelectedItem = null;
            this.xtraUserControlKontrahentChooser1.ShowButtonShown = true;
            this.xtraUserControlKontrahentChooser1.Size = new System.Drawing.Size(435, 32);
            this.xtraUserControlKontrahentChooser1.TabIndex = 9;
            // 
            // dateEditDataOtrzymaniaDokumentu
            // 
            this.dateEditDataOtrzymaniaDokumentu.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRejestrVATDetails, "DataOtrzymaniaDokumentu", true));
            this.dateEditDataOtrzymaniaDokumentu.EditValue = null;
            this.dateEditDataOtrzymaniaDokumentu.Location = new System.Drawing.Point(526, 249);
            this.dateEditDataOtrzymaniaDokumentu.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dateEditDataOtrzymaniaDokumentu.Name = "dateEditDataOtrzymaniaDokumentu";
            this.dateEditDataOtrzymaniaDokumentu.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditDataOtrzymaniaDokumentu.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEditDataOtrzymaniaDokumentu.Size = new System.Drawing.Size(128, 22);
            this.dateEditDataOtrzymaniaDokumentu.StyleController = this.layoutControlMain;
            this.dateEditDataOtrzymaniaDokumentu.TabIndex = 8;
            // 
            // dateEditDataWystawieniaDokumentu
            // 
            this.dateEditDataWystawieniaDokumentu.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRejestrVATDetails, "DataWystawieniaDokumentu", true));
            this.dateEditDataWystawieniaDokumentu.EditValue = null;
            this.dateEditDataWystawieniaDokumentu.Location = new System.Drawing.Point(219, 249);
            this.dateEditDataWystawieniaDokumentu.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dateEditDataWystawieniaDokumentu.Name = "dateEditDataWystawieniaDokumentu";
            this.dateEditDataWystawieniaDokumentu.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditDataWystawieniaDokumentu.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEditDataWystawieniaDokumentu.Size = new System.Drawing.Size(128, 22);
            this.dateEditDataWystawieniaDokumentu.StyleController = this.layoutControlMain;
            this.dateEditDataWystawieniaDokumentu.TabIndex = 7;
            // 
            // dateEditDataObowiazkuPodatkowego
            // 
            this.dateEditDataObowiazkuPodatkowego.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRejestrVATDetails, "DataObowiazkuPodatkowego", true));
            this.dateEditDataObowiazkuPodatkowego.EditValue = null;
            this.dateEditDataObowiazkuPodatkowego.Location = new System.Drawing.Point(526, 277);
            this.dateEditDataObowiazkuPodatkowego.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dateEditDataObowiazkuPodatkowego.Name = "dateEditDataObowiazkuPodatkowego";
            this.dateEditDataObowiazkuPodatkowego.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditDataObowiazkuPodatkowego.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEditDataObowiazkuPodatkowego.Size = new System.Drawing.Size(128, 22);
            this.dateEditDataObowiazkuPodatkowego.StyleController = this.layoutControlMain;
            this.dateEditDataObowiazkuPodatkowego.TabIndex = 6;
            // 
            // dateEditDataZapisu
            // 
            this.dateEditDataZapisu.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRejestrVATDetails, "DataZapisu", true));
            this.dateEditDataZapisu.EditValue = null;
            this.dateEditDataZapisu.Location = new System.Drawing.Point(526, 125);
            this.dateEditDataZapisu.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dateEditDataZapisu.Name = "dateEditDataZapisu";
            this.dateEditDataZapisu.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditDataZapisu.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEditDataZapisu.Size = new System.Drawing.Size(128, 22);
            this.dateEditDataZapisu.StyleController = this.layoutControlMain;
            this.dateEditDataZapisu.TabIndex = 5;
            // 
            // textEditNumerDokumentu
            // 
            this.textEditNumerDokumentu.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRejestrVATDetails, "NumerDokumentu", true));
            this.textEditNumerDokumentu.Location = new System.Drawing.Point(219, 221);
            this.textEditNumerDokumentu.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditNumerDokumentu.Name = "textEditNumerDokumentu";
            this.textEditNumerDokumentu.Size = new System.Drawing.Size(128, 22);
            this.textEditNumerDokumentu.StyleController = this.layoutControlMain;
            this.textEditNumerDokumentu.TabIndex = 4;
            // 
            // textEditLp
            // 
            this.textEditLp.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRejestrVATDetails, "Lp", true));
            this.textEditLp.Location = new System.Drawing.Point(219, 125);
            this.textEditLp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditLp.Name = "textEditLp";
            this.textEditLp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.textEditLp.Properties.Items.AddRange(new object[] {
            "@AUTO@",
            "@AUTO_R@",
            "@AUTO_M@"});
            this.textEditLp.Size = new System.Drawing.Size(128, 22);
            this.textEditLp.StyleController = this.layoutControlMain;
            this.textEditLp.TabIndex = 13;
            // 
            // layoutControlGroupMain
            // 
            this.layoutControlGroupMain.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupMain.GroupBordersVisible = false;
            this.layoutControlGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedControlGroupKontrahent});
            this.layoutControlGroupMain.Name = "layoutControlGroupMain";
            this.layoutControlGroupMain.Size = new System.Drawing.Size(700, 665);
            this.layoutControlGroupMain.TextVisible = false;
            // 
            // tabbedControlGroupKontrahent
            // 
            this.tabbedControlGroupKontrahent.CustomizationFormText = "Kontrahent";
            this.tabbedControlGroupKontrahent.Location = new System.Drawing.Point(0, 0);
            this.tabbedControlGroupKontrahent.Name = "tabbedControlGroupKontrahent";
            this.tabbedControlGroupKontrahent.SelectedTabPage = this.layoutControlGroupInformacjeOgolne;
            this.tabbedControlGroupKontrahent.SelectedTabPageIndex = 0;
            this.tabbedControlGroupKontrahent.Size = new System.Drawing.Size(674, 639);
            this.tabbedControlGroupKontrahent.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupInformacjeOgolne,
            this.layoutControlGroupKontrahent});
            this.tabbedControlGroupKontrahent.Text = "Kontrahent";
            // 
            // layoutControlGroupInformacjeOgolne
            // 
            this.layoutControlGroupInformacjeOgolne.CustomizationFormText = "Informacje ogólne";
            this.layoutControlGroupInformacjeOgolne.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupDaneVAT,
            this.emptySpaceItem2,
            this.layoutControlGroupPodstawaZapisu,
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlItemKorektaPOTerminPlatnosci,
            this.layoutControlItemKorektaPODataZaplaty});
            this.layoutControlGroupInformacjeOgolne.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupInformacjeOgolne.Name = "layoutControlGroupInformacjeOgolne";
            this.layoutControlGroupInformacjeOgolne.Size = new System.Drawing.Size(644, 582);
            this.layoutControlGroupInformacjeOgolne.Text = "Informacje ogólne";
            // 
            // layoutControlGroupDaneVAT
            // 
            this.layoutControlGroupDaneVAT.CustomizationFormText = "Dane VAT";
            this.layoutControlGroupDaneVAT.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemDaneVAT});
            this.layoutControlGroupDaneVAT.Location = new System.Drawing.Point(0, 372);
            this.layoutControlGroupDaneVAT.Name = "layoutControlGroupDaneVAT";
            this.layoutControlGroupDaneVAT.Size = new System.Drawing.Size(644, 116);
            this.layoutControlGroupDaneVAT.Text = "Dane VAT";
            // 
            // layoutControlItemDaneVAT
            // 
            this.layoutControlItemDaneVAT.Control = this.myXtraGridControlDaneVat;
            this.layoutControlItemDaneVAT.CustomizationFormText = "Dane VAT";
            this.layoutControlItemDaneVAT.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemDaneVAT.Name = "layoutControlItemDaneVAT";
            this.layoutControlItemDaneVAT.Size = new System.Drawing.Size(614, 63);
            this.layoutControlItemDaneVAT.Text = "Dane VAT";
            this.layoutControlItemDaneVAT.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemDaneVAT.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 568);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(644, 14);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroupPodstawaZapisu
            // 
            this.layoutControlGroupPodstawaZapisu.CustomizationFormText = "Podstawa zapisu w rejestrze VAT";
            this.layoutControlGroupPodstawaZapisu.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemDataObowiazkuPodatkowego,
            this.layoutControlItemDataWystawieniaDokumentu,
            this.layoutControlItemLp,
            this.layoutControlItemNaliczonyNalezny,
            this.layoutControlItemPrzedmiotOpodatkowania,
            this.layoutControlItemDokumentPowiazany,
            this.layoutControlItemTypDokumentu,
            this.layoutControlItemGTUAtrybuty,
            this.layoutControlItemProceduraAtrybuty,
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.emptySpaceItem3,
            this.layoutControlItem5,
            this.layoutControlItemDataZapisu,
            this.layoutControlItemDataOtrzymaniaDokumentu,
            this.layoutControlItemDataOperacjiGospodarczej,
            this.layoutControlItemNumerDokumentu,
            this.layoutControlItemNumerKSeF});
            this.layoutControlGroupPodstawaZapisu.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupPodstawaZapisu.Name = "layoutControlGroupPodstawaZapisu";
            this.layoutControlGroupPodstawaZapisu.Size = new System.Drawing.Size(644, 372);
            this.layoutControlGroupPodstawaZapisu.Text = "Podstawa zapisu w rejestrze VAT";
            // 
            // layoutControlItemDataObowiazkuPodatkowego
            // 
            this.layoutControlItemDataObowiazkuPodatkowego.Control = this.dateEditDataObowiazkuPodatkowego;
            this.layoutControlItemDataObowiazkuPodatkowego.CustomizationFormText = "Data obowiązku podatkowego";
            this.layoutControlItemDataObowiazkuPodatkowego.Location = new System.Drawing.Point(307, 181);
            this.layoutControlItemDataObowiazkuPodatkowego.Name = "layoutControlItemDataObowiazkuPodatkowego";
            this.layoutControlItemDataObowiazkuPodatkowego.Size = new System.Drawing.Size(307, 28);
            this.layoutControlItemDataObowiazkuPodatkowego.Text = "Data obowiązku podatkowego";
            this.layoutControlItemDataObowiazkuPodatkowego.TextSize = new System.Drawing.Size(170, 16);
            // 
            // layoutControlItemDataWystawieniaDokumentu
            // 
            this.layoutControlItemDataWystawieniaDokumentu.Control = this.dateEditDataWystawieniaDokumentu;
            this.layoutControlItemDataWystawieniaDokumentu.CustomizationFormText = "Data wystawienia dokumentu";
            this.layoutControlItemDataWystawieniaDokumentu.Location = new System.Drawing.Point(0, 153);
            this.layoutControlItemDataWystawieniaDokumentu.Name = "layoutControlItemDataWystawieniaDokumentu";
            this.layoutControlItemDataWystawieniaDokumentu.Size = new System.Drawing.Size(307, 28);
            this.layoutControlItemDataWystawieniaDokumentu.Text = "Data wystawienia dokumentu";
            this.layoutControlItemDataWystawieniaDokumentu.TextSize = new System.Drawing.Size(170, 16);
            // 
            // layoutControlItemLp
            // 
            this.layoutControlItemLp.Control = this.textEditLp;
            this.layoutControlItemLp.CustomizationFormText = "Lp";
            this.layoutControlItemLp.Location = new System.Drawing.Point(0, 29);
            this.layoutControlItemLp.Name = "layoutControlItemLp";
            this.layoutControlItemLp.Size = new System.Drawing.Size(307, 28);
            this.layoutControlItemLp.Text = "Lp";
            this.layoutControlItemLp.TextSize = new System.Drawing.Size(170, 16);
            // 
            // layoutControlItemNaliczonyNalezny
            // 
            this.layoutControlItemNaliczonyNalezny.Control = this.radioGroupTypRejestruVat;
            this.layoutControlItemNaliczonyNalezny.CustomizationFormText = "Ewidencja VAT";
            this.layoutControlItemNaliczonyNalezny.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemNaliczonyNalezny.MaxSize = new System.Drawing.Size(0, 29);
            this.layoutControlItemNaliczonyNalezny.MinSize = new System.Drawing.Size(201, 29);
            this.layoutControlItemNaliczonyNalezny.Name = "layoutControlItemNaliczonyNalezny";
            this.layoutControlItemNaliczonyNalezny.Size = new System.Drawing.Size(614, 29);
            this.layoutControlItemNaliczonyNalezny.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemNaliczonyNalezny.Text = "Ewidencja VAT";
            this.layoutControlItemNaliczonyNalezny.TextSize = new System.Drawing.Size(170, 16);
            // 
            // layoutControlItemPrzedmiotOpodatkowania
            // 
            this.layoutControlItemPrzedmiotOpodatkowania.Control = this.lookUpEditPrzedmiotOpodatkowania;
            this.layoutControlItemPrzedmiotOpodatkowania.Location = new System.Drawing.Point(0, 209);
            this.layoutControlItemPrzedmiotOpodatkowania.Name = "layoutControlItemPrzedmiotOpodatkowania";
            this.layoutControlItemPrzedmiotOpodatkowania.Size = new System.Drawing.Size(614, 28);
            this.layoutControlItemPrzedmiotOpodatkowania.Text = "Przedmiot opodatkowania";
            this.layoutControlItemPrzedmiotOpodatkowania.TextSize = new System.Drawing.Size(170, 16);
            // 
            // layoutControlItemDokumentPowiazany
            // 
            this.layoutControlItemDokumentPowiazany.Control = this.xtraUserControlDokumentChooser1;
            this.layoutControlItemDokumentPowiazany.CustomizationFormText = "Dokument księgowy (lista)";
            this.layoutControlItemDokumentPowiazany.Location = new System.Drawing.Point(0, 85);
            this.layoutControlItemDokumentPowiazany.MaxSize = new System.Drawing.Size(0, 40);
            this.layoutControlItemDokumentPowiazany.MinSize = new System.Drawing.Size(235, 40);
            this.layoutControlItemDokumentPowiazany.Name = "layoutControlItemDokumentPowiazany";
            this.layoutControlItemDokumentPowiazany.Size = new System.Drawing.Size(614, 40);
            this.layoutControlItemDokumentPowiazany.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemDokumentPowiazany.Text = "Dokument księgowy (lista)";
            this.layoutControlItemDokumentPowiazany.TextSize = new System.Drawing.Size(170, 16);
            // 
            // layoutControlItemTypDokumentu
            // 
            this.layoutControlItemTypDokumentu.Control = this.lookUpEditTypDokumentu;
            this.layoutControlItemTypDokumentu.Location = new System.Drawing.Point(0, 57);
            this.layoutControlItemTypDokumentu.Name = "layoutControlItemTypDokumentu";
            this.layoutControlItemTypDokumentu.Size = new System.Drawing.Size(614, 28);
            this.layoutControlItemTypDokumentu.Text = "Typ dokumentu";
            this.layoutControlItemTypDokumentu.TextSize = new System.Drawing.Size(170, 16);
            // 
            // layoutControlItemGTUAtrybuty
            // 
            this.layoutControlItemGTUAtrybuty.Control = this.checkedComboBoxEditGTUAtrybuty;
            this.layoutControlItemGTUAtrybuty.Location = new System.Drawing.Point(0, 237);
            this.layoutControlItemGTUAtrybuty.Name = "layoutControlItemGTUAtrybuty";
            this.layoutControlItemGTUAtrybuty.Size = new System.Drawing.Size(614, 28);
            this.layoutControlItemGTUAtrybuty.Text = "GTU (oznaczenie dostaw)";
            this.layoutControlItemGTUAtrybuty.TextSize = new System.Drawing.Size(170, 16);
            // 
            // layoutControlItemProceduraAtrybuty
            // 
            this.layoutControlItemProceduraAtrybuty.Control = this.checkedComboBoxEditProceduraAtrybuty;
            this.layoutControlItemProceduraAtrybuty.Location = new System.Drawing.Point(0, 265);
            this.layoutControlItemProceduraAtrybuty.Name = "layoutControlItemProceduraAtrybuty";
            this.layoutControlItemProceduraAtrybuty.Size = new System.Drawing.Size(614, 28);
            this.layoutControlItemProceduraAtrybuty.Text = "Procedury";
            this.layoutControlItemProceduraAtrybuty.TextSize = new System.Drawing.Size(170, 16);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.checkEditMetodaKasowa;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 293);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(173, 26);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.checkEditMPP;
            this.layoutControlItem2.Location = new System.Drawing.Point(173, 293);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(277, 26);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(589, 293);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(25, 26);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.checkEditVATMarzaBrutto;
            this.layoutControlItem5.Location = new System.Drawing.Point(450, 293);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(139, 26);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItemDataZapisu
            // 
            this.layoutControlItemDataZapisu.Control = this.dateEditDataZapisu;
            this.layoutControlItemDataZapisu.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItemDataZapisu.Location = new System.Drawing.Point(307, 29);
            this.layoutControlItemDataZapisu.Name = "layoutControlItemDataZapisu";
            this.layoutControlItemDataZapisu.Size = new System.Drawing.Size(307, 28);
            this.layoutControlItemDataZapisu.Text = "Data zapisu do rejestru";
            this.layoutControlItemDataZapisu.TextSize = new System.Drawing.Size(170, 16);
            // 
            // layoutControlItemDataOtrzymaniaDokumentu
            // 
            this.layoutControlItemDataOtrzymaniaDokumentu.Control = this.dateEditDataOtrzymaniaDokumentu;
            this.layoutControlItemDataOtrzymaniaDokumentu.CustomizationFormText = "Data otrzymania dokumentu";
            this.layoutControlItemDataOtrzymaniaDokumentu.Location = new System.Drawing.Point(307, 153);
            this.layoutControlItemDataOtrzymaniaDokumentu.Name = "layoutControlItemDataOtrzymaniaDokumentu";
            this.layoutControlItemDataOtrzymaniaDokumentu.Size = new System.Drawing.Size(307, 28);
            this.layoutControlItemDataOtrzymaniaDokumentu.Text = "Data otrzymania dokumentu";
            this.layoutControlItemDataOtrzymaniaDokumentu.TextSize = new System.Drawing.Size(170, 16);
            // 
            // layoutControlItemDataOperacjiGospodarczej
            // 
            this.layoutControlItemDataOperacjiGospodarczej.Control = this.dateEditDataOperacjiGospodarczej;
            this.layoutControlItemDataOperacjiGospodarczej.Location = new System.Drawing.Point(0, 181);
            this.layoutControlItemDataOperacjiGospodarczej.Name = "layoutControlItemDataOperacjiGospodarczej";
            this.layoutControlItemDataOperacjiGospodarczej.Size = new System.Drawing.Size(307, 28);
            this.layoutControlItemDataOperacjiGospodarczej.Text = "Data operacji gospodarczej";
            this.layoutControlItemDataOperacjiGospodarczej.TextSize = new System.Drawing.Size(170, 16);
            // 
            // layoutControlItemNumerDokumentu
            // 
            this.layoutControlItemNumerDokumentu.Control = this.textEditNumerDokumentu;
            this.layoutControlItemNumerDokumentu.CustomizationFormText = "Numer dokumentu";
            this.layoutControlItemNumerDokumentu.Location = new System.Drawing.Point(0, 125);
            this.layoutControlItemNumerDokumentu.Name = "layoutControlItemNumerDokumentu";
            this.layoutControlItemNumerDokumentu.Size = new System.Drawing.Size(307, 28);
            this.layoutControlItemNumerDokumentu.Text = "Numer dokumentu";
            this.layoutControlItemNumerDokumentu.TextSize = new System.Drawing.Size(170, 16);
            // 
            // layoutControlItemNumerKSeF
            // 
            this.layoutControlItemNumerKSeF.Control = this.comboBoxEditNumerKSeF;
            this.layoutControlItemNumerKSeF.Location = new System.Drawing.Point(307, 125);
            this.layoutControlItemNumerKSeF.Name = "layoutControlItemNumerKSeF";
            this.layoutControlItemNumerKSeF.Size = new System.Drawing.Size(307, 28);
            this.layoutControlItemNumerKSeF.Text = "Numer KSeF";
            this.layoutControlItemNumerKSeF.TextSize = new System.Drawing.Size(170, 16);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.checkEditKorektaPodstawyOpodt;
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 514);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(644, 26);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.checkEditImportPodatekNaliczony;
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 488);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(644, 26);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItemKorektaPOTerminPlatnosci
            // 
            this.layoutControlItemKorektaPOTerminPlatnosci.Control = this.dateEditKorektaPOTerminPlatnosci;
            this.layoutControlItemKorektaPOTerminPlatnosci.Location = new System.Drawing.Point(0, 540);
            this.layoutControlItemKorektaPOTerminPlatnosci.Name = "layoutControlItemKorektaPOTerminPlatnosci";
            this.layoutControlItemKorektaPOTerminPlatnosci.Size = new System.Drawing.Size(322, 28);
            this.layoutControlItemKorektaPOTerminPlatnosci.Text = "Termin płatności (art. 89a ust. 1)";
            this.layoutControlItemKorektaPOTerminPlatnosci.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItemKorektaPOTerminPlatnosci.TextSize = new System.Drawing.Size(191, 16);
            this.layoutControlItemKorektaPOTerminPlatnosci.TextToControlDistance = 5;
            // 
            // layoutControlItemKorektaPODataZaplaty
            // 
            this.layoutControlItemKorektaPODataZaplaty.Control = this.dateEditKorektaPODataZaplaty;
            this.layoutControlItemKorektaPODataZaplaty.Location = new System.Drawing.Point(322, 540);
            this.layoutControlItemKorektaPODataZaplaty.Name = "layoutControlItemKorektaPODataZaplaty";
            this.layoutControlItemKorektaPODataZaplaty.Size = new System.Drawing.Size(322, 28);
            this.layoutControlItemKorektaPODataZaplaty.Text = "Data zapłaty (art. 89a ust. 4)";
            this.layoutControlItemKorektaPODataZaplaty.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItemKorektaPODataZaplaty.TextSize = new System.Drawing.Size(166, 16);
            this.layoutControlItemKorektaPODataZaplaty.TextToControlDistance = 5;
            // 
            // layoutControlGroupKontrahent
            // 
            this.layoutControlGroupKontrahent.CustomizationFormText = "Kontrahent";
            this.layoutControlGroupKontrahent.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupKontrahentAdres,
            this.layoutControlGroupDaneKontrahenta});
            this.layoutControlGroupKontrahent.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupKontrahent.Name = "layoutControlGroupKontrahent";
            this.layoutControlGroupKontrahent.Size = new System.Drawing.Size(644, 582);
            this.layoutControlGroupKontrahent.Text = "Kontrahent";
            // 
            // layoutControlGroupKontrahentAdres
            // 
            this.layoutControlGroupKontrahentAdres.CustomizationFormText = "Adres kontrahenta";
            this.layoutControlGroupKontrahentAdres.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemKontrahentAdres});
            this.layoutControlGroupKontrahentAdres.Location = new System.Drawing.Point(0, 147);
            this.layoutControlGroupKontrahentAdres.Name = "layoutControlGroupKontrahentAdres";
            this.layoutControlGroupKontrahentAdres.Size = new System.Drawing.Size(644, 435);
            this.layoutControlGroupKontrahentAdres.Text = "Adres kontrahenta";
            // 
            // layoutControlItemKontrahentAdres
            // 
            this.layoutControlItemKontrahentAdres.Control = this.xtraUserControlAdresKontrahenta;
            this.layoutControlItemKontrahentAdres.CustomizationFormText = "Adres kontrahenta";
            this.layoutControlItemKontrahentAdres.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemKontrahentAdres.Name = "layoutControlItemKontrahentAdres";
            this.layoutControlItemKontrahentAdres.Size = new System.Drawing.Size(614, 382);
            this.layoutControlItemKontrahentAdres.Text = "Adres kontrahenta";
            this.layoutControlItemKontrahentAdres.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemKontrahentAdres.TextVisible = false;
            // 
            // layoutControlGroupDaneKontrahenta
            // 
            this.layoutControlGroupDaneKontrahenta.CustomizationFormText = "Dane kontrahenta";
            this.layoutControlGroupDaneKontrahenta.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemKontrahent,
            this.layoutControlItemKontrahentNazwa,
            this.layoutControlItemKontrahentNIP,
            this.layoutControlItemKontrahentNIPEU});
            this.layoutControlGroupDaneKontrahenta.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupDaneKontrahenta.Name = "layoutControlGroupDaneKontrahenta";
            this.layoutControlGroupDaneKontrahenta.Size = new System.Drawing.Size(644, 147);
            this.layoutControlGroupDaneKontrahenta.Text = "Dane kontrahenta";
            // 
            // layoutControlItemKontrahent
            // 
            this.layoutControlItemKontrahent.Control = this.xtraUserControlKontrahentChooser1;
            this.layoutControlItemKontrahent.CustomizationFormText = "Kontrahent";
            this.layoutControlItemKontrahent.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemKontrahent.MaxSize = new System.Drawing.Size(0, 38);
            this.layoutControlItemKontrahent.MinSize = new System.Drawing.Size(235, 38);
            this.layoutControlItemKontrahent.Name = "layoutControlItemKontrahent";
            this.layoutControlItemKontrahent.Size = new System.Drawing.Size(614, 38);
            this.layoutControlItemKontrahent.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemKontrahent.Text = "Kontrahent";
            this.layoutControlItemKontrahent.TextSize = new System.Drawing.Size(170, 16);
            // 
            // layoutControlItemKontrahentNazwa
            // 
            this.layoutControlItemKontrahentNazwa.Control = this.textEditKontrahentNazwa;
            this.layoutControlItemKontrahentNazwa.CustomizationFormText = "Nazwa kontrahenta";
            this.layoutControlItemKontrahentNazwa.Location = new System.Drawing.Point(0, 38);
            this.layoutControlItemKontrahentNazwa.Name = "layoutControlItemKontrahentNazwa";
            this.layoutControlItemKontrahentNazwa.Size = new System.Drawing.Size(614, 28);
            this.layoutControlItemKontrahentNazwa.Text = "Nazwa kontrahenta";
            this.layoutControlItemKontrahentNazwa.TextSize = new System.Drawing.Size(170, 16);
            // 
            // layoutControlItemKontrahentNIP
            // 
            this.layoutControlItemKontrahentNIP.Control = this.textEditKontrahentNIP;
            this.layoutControlItemKontrahentNIP.CustomizationFormText = "NIP kontrahenta";
            this.layoutControlItemKontrahentNIP.Location = new System.Drawing.Point(244, 66);
            this.layoutControlItemKontrahentNIP.Name = "layoutControlItemKontrahentNIP";
            this.layoutControlItemKontrahentNIP.Size = new System.Drawing.Size(370, 28);
            this.layoutControlItemKontrahentNIP.Text = "NIP kontrahenta";
            this.layoutControlItemKontrahentNIP.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemKontrahentNIP.TextVisible = false;
            // 
            // layoutControlItemKontrahentNIPEU
            // 
            this.layoutControlItemKontrahentNIPEU.Control = this.lookUpEditKontrahentNIPEU;
            this.layoutControlItemKontrahentNIPEU.Location = new System.Drawing.Point(0, 66);
            this.layoutControlItemKontrahentNIPEU.Name = "layoutControlItemKontrahentNIPEU";
            this.layoutControlItemKontrahentNIPEU.Size = new System.Drawing.Size(244, 28);
            this.layoutControlItemKontrahentNIPEU.Text = "NIP (EU) kontrahenta";
            this.layoutControlItemKontrahentNIPEU.TextSize = new System.Drawing.Size(170, 16);
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            // 
            // XtraUserControlRejestrVATDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControlMain);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "XtraUserControlRejestrVATDetails";
            this.Size = new System.Drawing.Size(700, 665);
            this.Load += new System.EventHandler(this.XtraUserControlRejestrVATDetails_Load);
            this.Validating += new System.ComponentModel.CancelEventHandler(this.XtraUserControlRejestrVATDetails_Validating);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditNumerKSeF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceRejestrVATDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditKorektaPODataZaplaty.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditKorektaPODataZaplaty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditKorektaPOTerminPlatnosci.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditKorektaPOTerminPlatnosci.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataOperacjiGospodarczej.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataOperacjiGospodarczej.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditVATMarzaBrutto.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditImportPodatekNaliczony.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditKorektaPodstawyOpodt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedComboBoxEditProceduraAtrybuty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMPP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMetodaKasowa.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedComboBoxEditGTUAtrybuty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTypDokumentu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditKontrahentNIPEU.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditPrzedmiotOpodatkowania.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myXtraGridControlDaneVat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceRejestrVATPozycje)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDaneVatPozycje)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditSlownikStawkiVat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupTypRejestruVat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKontrahentNIP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKontrahentNazwa.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataOtrzymaniaDokumentu.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataOtrzymaniaDokumentu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataWystawieniaDokumentu.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataWystawieniaDokumentu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataObowiazkuPodatkowego.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataObowiazkuPodatkowego.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataZapisu.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataZapisu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNumerDokumentu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroupKontrahent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupInformacjeOgolne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDaneVAT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDaneVAT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupPodstawaZapisu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataObowiazkuPodatkowego)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataWystawieniaDokumentu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNaliczonyNalezny)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrzedmiotOpodatkowania)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDokumentPowiazany)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTypDokumentu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGTUAtrybuty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemProceduraAtrybuty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataZapisu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataOtrzymaniaDokumentu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataOperacjiGospodarczej)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNumerDokumentu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNumerKSeF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKorektaPOTerminPlatnosci)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKorektaPODataZaplaty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupKontrahent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupKontrahentAdres)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKontrahentAdres)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDaneKontrahenta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKontrahent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKontrahentNazwa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKontrahentNIP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKontrahentNIPEU)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMain;
        private DevExpress.XtraEditors.TextEdit textEditNumerDokumentu;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroupKontrahent;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupInformacjeOgolne;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNumerDokumentu;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupKontrahent;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupDaneVAT;
        private DevExpress.XtraEditors.DateEdit dateEditDataZapisu;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDataZapisu;
        private DevExpress.XtraEditors.DateEdit dateEditDataObowiazkuPodatkowego;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDataObowiazkuPodatkowego;
        private System.Windows.Forms.BindingSource bindingSourceRejestrVATDetails;
        private DevExpress.XtraEditors.DateEdit dateEditDataWystawieniaDokumentu;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDataWystawieniaDokumentu;
        private DevExpress.XtraEditors.DateEdit dateEditDataOtrzymaniaDokumentu;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDataOtrzymaniaDokumentu;
        private DevExpress.XtraEditors.TextEdit textEditKontrahentNIP;
        private DevExpress.XtraEditors.TextEdit textEditKontrahentNazwa;
        private dorvaRel.UI.ERP.Kontrahenci.XtraUserControlKontrahentChooser xtraUserControlKontrahentChooser1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKontrahent;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKontrahentNazwa;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKontrahentNIP;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupKontrahentAdres;
        private dorvaRel.UI.ERP.Kontrahenci.XtraUserControlAdres xtraUserControlAdresKontrahenta;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKontrahentAdres;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupDaneKontrahenta;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemLp;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupPodstawaZapisu;
        private DevExpress.XtraEditors.RadioGroup radioGroupTypRejestruVat;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNaliczonyNalezny;
        private MyXtraGridControl myXtraGridControlDaneVat;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewDaneVatPozycje;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDaneVAT;
        private System.Windows.Forms.BindingSource bindingSourceRejestrVATPozycje;
        private DevExpress.XtraGrid.Columns.GridColumn colStawkaVatId;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditSlownikStawkiVat;
        private DevExpress.XtraGrid.Columns.GridColumn colKwotaNetto;
        private DevExpress.XtraGrid.Columns.GridColumn colPodatekVat;
        private DevExpress.XtraGrid.Columns.GridColumn colKwotaBrutto;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDelete;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditDelete;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditPrzedmiotOpodatkowania;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPrzedmiotOpodatkowania;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditKontrahentNIPEU;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKontrahentNIPEU;
        private dorvaRel.UI.ERP.Dokumenty.XtraUserControlDokumentChooser xtraUserControlDokumentChooser1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDokumentPowiazany;
        private DevExpress.XtraEditors.ComboBoxEdit textEditLp;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnPrzedmiotOpodatkowaniaOpis;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditTypDokumentu;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTypDokumentu;
        private DevExpress.XtraEditors.CheckedComboBoxEdit checkedComboBoxEditGTUAtrybuty;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemGTUAtrybuty;
        private DevExpress.XtraEditors.CheckEdit checkEditMetodaKasowa;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.CheckEdit checkEditMPP;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.CheckedComboBoxEdit checkedComboBoxEditProceduraAtrybuty;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemProceduraAtrybuty;
        private DevExpress.XtraEditors.CheckEdit checkEditKorektaPodstawyOpodt;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraEditors.CheckEdit checkEditImportPodatekNaliczony;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraEditors.CheckEdit checkEditVATMarzaBrutto;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraEditors.DateEdit dateEditDataOperacjiGospodarczej;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDataOperacjiGospodarczej;
        private DevExpress.XtraEditors.DateEdit dateEditKorektaPODataZaplaty;
        private DevExpress.XtraEditors.DateEdit dateEditKorektaPOTerminPlatnosci;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKorektaPOTerminPlatnosci;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKorektaPODataZaplaty;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditNumerKSeF;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNumerKSeF;
    }
}
