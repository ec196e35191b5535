namespace dorvaRel.UI.ERP.EwidencjaPrzychodow
{
    partial class XtraUserControlEwPrzychodowDetails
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
            this.bindingSourceZapisKsiegowyEwPrzychodowDetails = new System.Windows.Forms.BindingSource(this.components);
            this.lookUpEditKontrahentNIPEU = new DevExpress.XtraEditors.LookUpEdit();
            this.textEditNumerKSeF = new DevExpress.XtraEditors.TextEdit();
            this.textEditPrzychodStawka12_00 = new DevExpress.XtraEditors.TextEdit();
            this.textEditPrzychodStawka14_00 = new DevExpress.XtraEditors.TextEdit();
            this.textEditPrzychodStawka12_50 = new DevExpress.XtraEditors.TextEdit();
            this.textEditPrzychodStawka15_00 = new DevExpress.XtraEditors.TextEdit();
            this.xtraUserControlDokumentChooser1 = new dorvaRel.UI.ERP.Dokumenty.XtraUserControlDokumentChooser();
            this.textEditPrzychodStawka10_00 = new DevExpress.XtraEditors.TextEdit();
            this.textEditPrzychodStawka3_00 = new DevExpress.XtraEditors.TextEdit();
            this.textEditKontrahentNazwa = new DevExpress.XtraEditors.TextEdit();
            this.xtraUserControlAdresKontrahenta = new dorvaRel.UI.ERP.Kontrahenci.XtraUserControlAdres();
            this.textEditPrzychodStawka8_50 = new DevExpress.XtraEditors.TextEdit();
            this.textEditPrzychodStawka17_00 = new DevExpress.XtraEditors.TextEdit();
            this.textEditPrzychodStawka20_00 = new DevExpress.XtraEditors.TextEdit();
            this.xtraUserControlKontrahentChooser1 = new dorvaRel.UI.ERP.Kontrahenci.XtraUserControlKontrahentChooser();
            this.textEditPrzychodStawka5_50 = new DevExpress.XtraEditors.TextEdit();
            this.dateEditDataZapisu = new DevExpress.XtraEditors.DateEdit();
            this.memoEditUwagi = new DevExpress.XtraEditors.MemoEdit();
            this.lookUpEditTypOperacjiGospodarczej = new DevExpress.XtraEditors.LookUpEdit();
            this.dateEditDataZdarzenia = new DevExpress.XtraEditors.DateEdit();
            this.textEditNumerDowoduKsiegowego = new DevExpress.XtraEditors.TextEdit();
            this.comboBoxOpisOperacji = new DevExpress.XtraEditors.ComboBoxEdit();
            this.textEditLp = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tabbedControlGroupMain = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlGroupTabInformacjePodstawowe = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupOpis = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemTypOperacjiGospodarczej = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemOpis = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemLp = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDokumentPowiazany = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDataZapisu = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDataZdarzenia = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemNumerKSeF = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNumerDokumentuKsiegowego = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupZapisyKsiegoweEwPrzychodow = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tabbedControlTabGroupKwoty = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlTabGroupStawka20_00 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemPrzychodStawka20_00 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlTabGroupStawka17_00 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemPrzychodStawka17_00 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlTabGroupStawka15_00 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemPrzychodStawka15_00 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlTabGroupStawka14_00 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemPrzychodStawka14_00 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlTabGroupStawka12_50 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemPrzychodStawka12_50 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlTabGroupStawka12_00 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemPrzychodStawka12_00 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem7 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlTabGroupStawka10_00 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemPrzychodStawka10_00 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlTabGroupStawka8_50 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemPrzychodStawka8_50 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlTabGroupStawka5_50 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemPrzychodStawka5_50 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlTabGroupStawka3_00 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemPrzychodStawka3_00 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupInformacjeDodatkowe = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemUwagi = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroupTabKontrahent = new DevExpress.XtraLayout.LayoutControlGroup();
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
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceZapisKsiegowyEwPrzychodowDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditKontrahentNIPEU.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNumerKSeF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPrzychodStawka12_00.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPrzychodStawka14_00.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPrzychodStawka12_50.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPrzychodStawka15_00.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPrzychodStawka10_00.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPrzychodStawka3_00.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKontrahentNazwa.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPrzychodStawka8_50.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPrzychodStawka17_00.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPrzychodStawka20_00.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPrzychodStawka5_50.Properties)).BeginInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupTabInformacjePodstawowe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupOpis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTypOperacjiGospodarczej)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOpis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDokumentPowiazany)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataZapisu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataZdarzenia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNumerKSeF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNumerDokumentuKsiegowego)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupZapisyKsiegoweEwPrzychodow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlTabGroupKwoty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlTabGroupStawka20_00)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrzychodStawka20_00)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlTabGroupStawka17_00)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrzychodStawka17_00)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlTabGroupStawka15_00)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrzychodStawka15_00)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlTabGroupStawka14_00)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrzychodStawka14_00)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlTabGroupStawka12_50)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrzychodStawka12_50)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlTabGroupStawka12_00)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrzychodStawka12_00)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlTabGroupStawka10_00)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrzychodStawka10_00)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlTabGroupStawka8_50)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrzychodStawka8_50)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlTabGroupStawka5_50)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrzychodStawka5_50)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlTabGroupStawka3_00)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrzychodStawka3_00)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupInformacjeDodatkowe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUwagi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupTabKontrahent)).BeginInit();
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
            this.layoutControlMain.Controls.Add(this.textEditPrzychodStawka12_00);
            this.layoutControlMain.Controls.Add(this.textEditPrzychodStawka14_00);
            this.layoutControlMain.Controls.Add(this.textEditPrzychodStawka12_50);
            this.layoutControlMain.Controls.Add(this.textEditPrzychodStawka15_00);
            this.layoutControlMain.Controls.Add(this.xtraUserControlDokumentChooser1);
            this.layoutControlMain.Controls.Add(this.textEditPrzychodStawka10_00);
            this.layoutControlMain.Controls.Add(this.textEditPrzychodStawka3_00);
            this.layoutControlMain.Controls.Add(this.textEditKontrahentNazwa);
            this.layoutControlMain.Controls.Add(this.xtraUserControlAdresKontrahenta);
            this.layoutControlMain.Controls.Add(this.textEditPrzychodStawka8_50);
            this.layoutControlMain.Controls.Add(this.textEditPrzychodStawka17_00);
            this.layoutControlMain.Controls.Add(this.textEditPrzychodStawka20_00);
            this.layoutControlMain.Controls.Add(this.xtraUserControlKontrahentChooser1);
            this.layoutControlMain.Controls.Add(this.textEditPrzychodStawka5_50);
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
            this.textEditKontrahentNIP.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceZapisKsiegowyEwPrzychodowDetails, "KontrahentNIP", true));
            this.textEditKontrahentNIP.Location = new System.Drawing.Point(392, 200);
            this.textEditKontrahentNIP.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditKontrahentNIP.Name = "textEditKontrahentNIP";
            this.textEditKontrahentNIP.Size = new System.Drawing.Size(341, 22);
            this.textEditKontrahentNIP.StyleController = this.layoutControlMain;
            this.textEditKontrahentNIP.TabIndex = 32;
            // 
            // bindingSourceZapisKsiegowyEwPrzychodowDetails
            // 
            this.bindingSourceZapisKsiegowyEwPrzychodowDetails.DataSource = typeof(dorvaRel.ORM.Models.EwidencjaPrzychodow.ZapisKsiegowyEwPrzychodowDetails);
            // 
            // lookUpEditKontrahentNIPEU
            // 
            this.lookUpEditKontrahentNIPEU.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceZapisKsiegowyEwPrzychodowDetails, "KontrahentNIPEU", true));
            this.lookUpEditKontrahentNIPEU.Location = new System.Drawing.Point(207, 200);
            this.lookUpEditKontrahentNIPEU.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lookUpEditKontrahentNIPEU.Name = "lookUpEditKontrahentNIPEU";
            this.lookUpEditKontrahentNIPEU.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditKontrahentNIPEU.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Kod", "Kod", 40, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Kraj", 120, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.lookUpEditKontrahentNIPEU.Properties.NullText = "";
            this.lookUpEditKontrahentNIPEU.Size = new System.Drawing.Size(179, 22);
            this.lookUpEditKontrahentNIPEU.StyleController = this.layoutControlMain;
            this.lookUpEditKontrahentNIPEU.TabIndex = 31;
            // 
            // textEditNumerKSeF
            // 
            this.textEditNumerKSeF.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceZapisKsiegowyEwPrzychodowDetails, "NumerKSeF", true));
            this.textEditNumerKSeF.Location = new System.Drawing.Point(498, 186);
            this.textEditNumerKSeF.Name = "textEditNumerKSeF";
            this.textEditNumerKSeF.Size = new System.Drawing.Size(235, 22);
            this.textEditNumerKSeF.StyleController = this.layoutControlMain;
            this.textEditNumerKSeF.TabIndex = 30;
            // 
            // textEditPrzychodStawka12_00
            // 
            this.textEditPrzychodStawka12_00.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceZapisKsiegowyEwPrzychodowDetails, "PrzychodStawka12_00", true));
            this.textEditPrzychodStawka12_00.Location = new System.Drawing.Point(222, 365);
            this.textEditPrzychodStawka12_00.Name = "textEditPrzychodStawka12_00";
            this.textEditPrzychodStawka12_00.Size = new System.Drawing.Size(496, 22);
            this.textEditPrzychodStawka12_00.StyleController = this.layoutControlMain;
            this.textEditPrzychodStawka12_00.TabIndex = 29;
            // 
            // textEditPrzychodStawka14_00
            // 
            this.textEditPrzychodStawka14_00.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceZapisKsiegowyEwPrzychodowDetails, "PrzychodStawka14_00", true));
            this.textEditPrzychodStawka14_00.Location = new System.Drawing.Point(222, 365);
            this.textEditPrzychodStawka14_00.Name = "textEditPrzychodStawka14_00";
            this.textEditPrzychodStawka14_00.Size = new System.Drawing.Size(496, 22);
            this.textEditPrzychodStawka14_00.StyleController = this.layoutControlMain;
            this.textEditPrzychodStawka14_00.TabIndex = 28;
            // 
            // textEditPrzychodStawka12_50
            // 
            this.textEditPrzychodStawka12_50.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceZapisKsiegowyEwPrzychodowDetails, "PrzychodStawka12_50", true));
            this.textEditPrzychodStawka12_50.Location = new System.Drawing.Point(222, 365);
            this.textEditPrzychodStawka12_50.Name = "textEditPrzychodStawka12_50";
            this.textEditPrzychodStawka12_50.Size = new System.Drawing.Size(496, 22);
            this.textEditPrzychodStawka12_50.StyleController = this.layoutControlMain;
            this.textEditPrzychodStawka12_50.TabIndex = 27;
            // 
            // textEditPrzychodStawka15_00
            // 
            this.textEditPrzychodStawka15_00.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceZapisKsiegowyEwPrzychodowDetails, "PrzychodStawka15_00", true));
            this.textEditPrzychodStawka15_00.Location = new System.Drawing.Point(222, 365);
            this.textEditPrzychodStawka15_00.Name = "textEditPrzychodStawka15_00";
            this.textEditPrzychodStawka15_00.Size = new System.Drawing.Size(496, 22);
            this.textEditPrzychodStawka15_00.StyleController = this.layoutControlMain;
            this.textEditPrzychodStawka15_00.TabIndex = 26;
            // 
            // xtraUserControlDokumentChooser1
            // 
            this.xtraUserControlDokumentChooser1.DetailsButtonShown = true;
            this.xtraUserControlDokumentChooser1.ItemLabel = "Kontrahent";
            this.xtraUserControlDokumentChooser1.Location = new System.Drawing.Point(207, 152);
            this.xtraUserControlDokumentChooser1.Margin = new System.Windows.Forms.Padding(0);
            this.xtraUserControlDokumentChooser1.Name = "xtraUserControlDokumentChooser1";
            this.xtraUserControlDokumentChooser1.SearchByKontrahentId = null;
            this.xtraUserControlDokumentChooser1.SelectedItem = null;
            this.xtraUserControlDokumentChooser1.Size = new System.Drawing.Size(526, 28);
            this.xtraUserControlDokumentChooser1.TabIndex = 25;
            // 
            // textEditPrzychodStawka10_00
            // 
            this.textEditPrzychodStawka10_00.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceZapisKsiegowyEwPrzychodowDetails, "PrzychodStawka10_00", true));
            this.textEditPrzychodStawka10_00.Location = new System.Drawing.Point(222, 365);
            this.textEditPrzychodStawka10_00.Name = "textEditPrzychodStawka10_00";
            this.textEditPrzychodStawka10_00.Size = new System.Drawing.Size(496, 22);
            this.textEditPrzychodStawka10_00.StyleController = this.layoutControlMain;
            this.textEditPrzychodStawka10_00.TabIndex = 24;
            // 
            // textEditPrzychodStawka3_00
            // 
            this.textEditPrzychodStawka3_00.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceZapisKsiegowyEwPrzychodowDetails, "PrzychodStawka3_00", true));
            this.textEditPrzychodStawka3_00.Location = new System.Drawing.Point(222, 365);
            this.textEditPrzychodStawka3_00.Name = "textEditPrzychodStawka3_00";
            this.textEditPrzychodStawka3_00.Size = new System.Drawing.Size(496, 22);
            this.textEditPrzychodStawka3_00.StyleController = this.layoutControlMain;
            this.textEditPrzychodStawka3_00.TabIndex = 23;
            // 
            // textEditKontrahentNazwa
            // 
            this.textEditKontrahentNazwa.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceZapisKsiegowyEwPrzychodowDetails, "KontrahentNazwa", true));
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
            this.xtraUserControlAdresKontrahenta.Size = new System.Drawing.Size(687, 241);
            this.xtraUserControlAdresKontrahenta.TabIndex = 21;
            // 
            // textEditPrzychodStawka8_50
            // 
            this.textEditPrzychodStawka8_50.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceZapisKsiegowyEwPrzychodowDetails, "PrzychodStawka8_50", true));
            this.textEditPrzychodStawka8_50.Location = new System.Drawing.Point(222, 365);
            this.textEditPrzychodStawka8_50.Name = "textEditPrzychodStawka8_50";
            this.textEditPrzychodStawka8_50.Size = new System.Drawing.Size(496, 22);
            this.textEditPrzychodStawka8_50.StyleController = this.layoutControlMain;
            this.textEditPrzychodStawka8_50.TabIndex = 19;
            // 
            // textEditPrzychodStawka17_00
            // 
            this.textEditPrzychodStawka17_00.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceZapisKsiegowyEwPrzychodowDetails, "PrzychodStawka17_00", true));
            this.textEditPrzychodStawka17_00.Location = new System.Drawing.Point(222, 365);
            this.textEditPrzychodStawka17_00.Name = "textEditPrzychodStawka17_00";
            this.textEditPrzychodStawka17_00.Size = new System.Drawing.Size(496, 22);
            this.textEditPrzychodStawka17_00.StyleController = this.layoutControlMain;
            this.textEditPrzychodStawka17_00.TabIndex = 17;
            // 
            // textEditPrzychodStawka20_00
            // 
            this.textEditPrzychodStawka20_00.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceZapisKsiegowyEwPrzychodowDetails, "PrzychodStawka20_00", true));
            this.textEditPrzychodStawka20_00.Location = new System.Drawing.Point(222, 365);
            this.textEditPrzychodStawka20_00.Name = "textEditPrzychodStawka20_00";
            this.textEditPrzychodStawka20_00.Size = new System.Drawing.Size(496, 22);
            this.textEditPrzychodStawka20_00.StyleController = this.layoutControlMain;
            this.textEditPrzychodStawka20_00.TabIndex = 15;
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
            // textEditPrzychodStawka5_50
            // 
            this.textEditPrzychodStawka5_50.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceZapisKsiegowyEwPrzychodowDetails, "PrzychodStawka5_50", true));
            this.textEditPrzychodStawka5_50.Location = new System.Drawing.Point(222, 365);
            this.textEditPrzychodStawka5_50.Name = "textEditPrzychodStawka5_50";
            this.textEditPrzychodStawka5_50.Size = new System.Drawing.Size(496, 22);
            this.textEditPrzychodStawka5_50.StyleController = this.layoutControlMain;
            this.textEditPrzychodStawka5_50.TabIndex = 13;
            // 
            // dateEditDataZapisu
            // 
            this.dateEditDataZapisu.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceZapisKsiegowyEwPrzychodowDetails, "DataZapisu", true));
            this.dateEditDataZapisu.EditValue = null;
            this.dateEditDataZapisu.Location = new System.Drawing.Point(566, 96);
            this.dateEditDataZapisu.Name = "dateEditDataZapisu";
            this.dateEditDataZapisu.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditDataZapisu.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEditDataZapisu.Size = new System.Drawing.Size(167, 22);
            this.dateEditDataZapisu.StyleController = this.layoutControlMain;
            this.dateEditDataZapisu.TabIndex = 11;
            // 
            // memoEditUwagi
            // 
            this.memoEditUwagi.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceZapisKsiegowyEwPrzychodowDetails, "Uwagi", true));
            this.memoEditUwagi.Location = new System.Drawing.Point(46, 490);
            this.memoEditUwagi.Name = "memoEditUwagi";
            this.memoEditUwagi.Size = new System.Drawing.Size(687, 22);
            this.memoEditUwagi.StyleController = this.layoutControlMain;
            this.memoEditUwagi.TabIndex = 8;
            // 
            // lookUpEditTypOperacjiGospodarczej
            // 
            this.lookUpEditTypOperacjiGospodarczej.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceZapisKsiegowyEwPrzychodowDetails, "RodzajOperacjiGospodarczejId", true));
            this.lookUpEditTypOperacjiGospodarczej.Location = new System.Drawing.Point(207, 214);
            this.lookUpEditTypOperacjiGospodarczej.Name = "lookUpEditTypOperacjiGospodarczej";
            this.lookUpEditTypOperacjiGospodarczej.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.lookUpEditTypOperacjiGospodarczej.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditTypOperacjiGospodarczej.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Typ operacji gospodarczej")});
            this.lookUpEditTypOperacjiGospodarczej.Properties.NullText = "Wybierz z listy";
            this.lookUpEditTypOperacjiGospodarczej.Size = new System.Drawing.Size(526, 22);
            this.lookUpEditTypOperacjiGospodarczej.StyleController = this.layoutControlMain;
            this.lookUpEditTypOperacjiGospodarczej.TabIndex = 7;
            this.lookUpEditTypOperacjiGospodarczej.EditValueChanged += new System.EventHandler(this.lookUpEditRodzajOperacjiGospodarczej_EditValueChanged);
            this.lookUpEditTypOperacjiGospodarczej.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lookUpEditTypOperacjiGospodarczej_KeyDown);
            // 
            // dateEditDataZdarzenia
            // 
            this.dateEditDataZdarzenia.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceZapisKsiegowyEwPrzychodowDetails, "DataZdarzenia", true));
            this.dateEditDataZdarzenia.EditValue = null;
            this.dateEditDataZdarzenia.Location = new System.Drawing.Point(207, 124);
            this.dateEditDataZdarzenia.Name = "dateEditDataZdarzenia";
            this.dateEditDataZdarzenia.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditDataZdarzenia.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEditDataZdarzenia.Size = new System.Drawing.Size(209, 22);
            this.dateEditDataZdarzenia.StyleController = this.layoutControlMain;
            this.dateEditDataZdarzenia.TabIndex = 5;
            // 
            // textEditNumerDowoduKsiegowego
            // 
            this.textEditNumerDowoduKsiegowego.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceZapisKsiegowyEwPrzychodowDetails, "NumerDowoduKsiegowego", true));
            this.textEditNumerDowoduKsiegowego.Location = new System.Drawing.Point(207, 186);
            this.textEditNumerDowoduKsiegowego.Name = "textEditNumerDowoduKsiegowego";
            this.textEditNumerDowoduKsiegowego.Size = new System.Drawing.Size(209, 22);
            this.textEditNumerDowoduKsiegowego.StyleController = this.layoutControlMain;
            this.textEditNumerDowoduKsiegowego.TabIndex = 4;
            // 
            // comboBoxOpisOperacji
            // 
            this.comboBoxOpisOperacji.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceZapisKsiegowyEwPrzychodowDetails, "Opis", true));
            this.comboBoxOpisOperacji.Location = new System.Drawing.Point(207, 242);
            this.comboBoxOpisOperacji.Name = "comboBoxOpisOperacji";
            this.comboBoxOpisOperacji.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxOpisOperacji.Size = new System.Drawing.Size(526, 22);
            this.comboBoxOpisOperacji.StyleController = this.layoutControlMain;
            this.comboBoxOpisOperacji.TabIndex = 6;
            // 
            // textEditLp
            // 
            this.textEditLp.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceZapisKsiegowyEwPrzychodowDetails, "Lp", true));
            this.textEditLp.Location = new System.Drawing.Point(207, 96);
            this.textEditLp.Name = "textEditLp";
            this.textEditLp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.textEditLp.Properties.Items.AddRange(new object[] {
            "@AUTO@",
            "@AUTO_R@",
            "@AUTO_M@"});
            this.textEditLp.Size = new System.Drawing.Size(209, 22);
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
            this.layoutControlGroup1.Size = new System.Drawing.Size(779, 568);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // tabbedControlGroupMain
            // 
            this.tabbedControlGroupMain.CustomizationFormText = "tabbedControlGroup1";
            this.tabbedControlGroupMain.Location = new System.Drawing.Point(0, 0);
            this.tabbedControlGroupMain.Name = "tabbedControlGroupMain";
            this.tabbedControlGroupMain.SelectedTabPage = this.layoutControlGroupTabInformacjePodstawowe;
            this.tabbedControlGroupMain.SelectedTabPageIndex = 0;
            this.tabbedControlGroupMain.Size = new System.Drawing.Size(753, 542);
            this.tabbedControlGroupMain.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupTabInformacjePodstawowe,
            this.layoutControlGroupTabKontrahent});
            // 
            // layoutControlGroupTabInformacjePodstawowe
            // 
            this.layoutControlGroupTabInformacjePodstawowe.CustomizationFormText = "Informacje podstawowe";
            this.layoutControlGroupTabInformacjePodstawowe.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupOpis,
            this.layoutControlGroupZapisyKsiegoweEwPrzychodow,
            this.layoutControlGroupInformacjeDodatkowe});
            this.layoutControlGroupTabInformacjePodstawowe.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupTabInformacjePodstawowe.Name = "layoutControlGroupTabInformacjePodstawowe";
            this.layoutControlGroupTabInformacjePodstawowe.Size = new System.Drawing.Size(723, 485);
            this.layoutControlGroupTabInformacjePodstawowe.Text = "Informacje podstawowe";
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
            this.emptySpaceItem1,
            this.layoutControlItemNumerKSeF,
            this.layoutControlItemNumerDokumentuKsiegowego});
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
            this.layoutControlItemTypOperacjiGospodarczej.TextSize = new System.Drawing.Size(158, 16);
            // 
            // layoutControlItemOpis
            // 
            this.layoutControlItemOpis.Control = this.comboBoxOpisOperacji;
            this.layoutControlItemOpis.CustomizationFormText = "Opis operacji gospodarczej";
            this.layoutControlItemOpis.Location = new System.Drawing.Point(0, 146);
            this.layoutControlItemOpis.Name = "layoutControlItemOpis";
            this.layoutControlItemOpis.Size = new System.Drawing.Size(693, 28);
            this.layoutControlItemOpis.Text = "Opis operacji gospodarczej";
            this.layoutControlItemOpis.TextSize = new System.Drawing.Size(158, 16);
            // 
            // layoutControlItemLp
            // 
            this.layoutControlItemLp.Control = this.textEditLp;
            this.layoutControlItemLp.CustomizationFormText = "Pozycja w ewidencji";
            this.layoutControlItemLp.DataBindings.Add(new System.Windows.Forms.Binding("CustomizationFormText", this.bindingSourceZapisKsiegowyEwPrzychodowDetails, "Lp", true));
            this.layoutControlItemLp.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemLp.Name = "layoutControlItemLp";
            this.layoutControlItemLp.Size = new System.Drawing.Size(376, 28);
            this.layoutControlItemLp.Text = "Pozycja w ewidencji (Lp)";
            this.layoutControlItemLp.TextSize = new System.Drawing.Size(158, 16);
            // 
            // layoutControlItemDokumentPowiazany
            // 
            this.layoutControlItemDokumentPowiazany.Control = this.xtraUserControlDokumentChooser1;
            this.layoutControlItemDokumentPowiazany.Location = new System.Drawing.Point(0, 56);
            this.layoutControlItemDokumentPowiazany.Name = "layoutControlItemDokumentPowiazany";
            this.layoutControlItemDokumentPowiazany.Size = new System.Drawing.Size(693, 34);
            this.layoutControlItemDokumentPowiazany.Text = "Dowód księgowy (lista)";
            this.layoutControlItemDokumentPowiazany.TextSize = new System.Drawing.Size(158, 16);
            // 
            // layoutControlItemDataZapisu
            // 
            this.layoutControlItemDataZapisu.Control = this.dateEditDataZapisu;
            this.layoutControlItemDataZapisu.CustomizationFormText = "Data wpisu do ewidencji";
            this.layoutControlItemDataZapisu.Location = new System.Drawing.Point(376, 0);
            this.layoutControlItemDataZapisu.Name = "layoutControlItemDataZapisu";
            this.layoutControlItemDataZapisu.Size = new System.Drawing.Size(317, 28);
            this.layoutControlItemDataZapisu.Text = "Data wpisu do ewidencji";
            this.layoutControlItemDataZapisu.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItemDataZapisu.TextSize = new System.Drawing.Size(139, 16);
            this.layoutControlItemDataZapisu.TextToControlDistance = 5;
            // 
            // layoutControlItemDataZdarzenia
            // 
            this.layoutControlItemDataZdarzenia.Control = this.dateEditDataZdarzenia;
            this.layoutControlItemDataZdarzenia.CustomizationFormText = "Data zdarzenia";
            this.layoutControlItemDataZdarzenia.Location = new System.Drawing.Point(0, 28);
            this.layoutControlItemDataZdarzenia.Name = "layoutControlItemDataZdarzenia";
            this.layoutControlItemDataZdarzenia.Size = new System.Drawing.Size(376, 28);
            this.layoutControlItemDataZdarzenia.Text = "Data uzyskania przychodu";
            this.layoutControlItemDataZdarzenia.TextSize = new System.Drawing.Size(158, 16);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(376, 28);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(317, 28);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemNumerKSeF
            // 
            this.layoutControlItemNumerKSeF.Control = this.textEditNumerKSeF;
            this.layoutControlItemNumerKSeF.Location = new System.Drawing.Point(376, 90);
            this.layoutControlItemNumerKSeF.Name = "layoutControlItemNumerKSeF";
            this.layoutControlItemNumerKSeF.Size = new System.Drawing.Size(317, 28);
            this.layoutControlItemNumerKSeF.Text = "Numer KSeF";
            this.layoutControlItemNumerKSeF.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItemNumerKSeF.TextSize = new System.Drawing.Size(71, 16);
            this.layoutControlItemNumerKSeF.TextToControlDistance = 5;
            // 
            // layoutControlItemNumerDokumentuKsiegowego
            // 
            this.layoutControlItemNumerDokumentuKsiegowego.Control = this.textEditNumerDowoduKsiegowego;
            this.layoutControlItemNumerDokumentuKsiegowego.CustomizationFormText = "Numer dokumentu księgowego";
            this.layoutControlItemNumerDokumentuKsiegowego.Location = new System.Drawing.Point(0, 90);
            this.layoutControlItemNumerDokumentuKsiegowego.Name = "layoutControlItemNumerDokumentuKsiegowego";
            this.layoutControlItemNumerDokumentuKsiegowego.Size = new System.Drawing.Size(376, 28);
            this.layoutControlItemNumerDokumentuKsiegowego.Text = "Numer dowodu księgowego";
            this.layoutControlItemNumerDokumentuKsiegowego.TextSize = new System.Drawing.Size(158, 16);
            // 
            // layoutControlGroupZapisyKsiegoweEwPrzychodow
            // 
            this.layoutControlGroupZapisyKsiegoweEwPrzychodow.CustomizationFormText = "Kwota przychodu wg stawki VAT";
            this.layoutControlGroupZapisyKsiegoweEwPrzychodow.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedControlTabGroupKwoty});
            this.layoutControlGroupZapisyKsiegoweEwPrzychodow.Location = new System.Drawing.Point(0, 227);
            this.layoutControlGroupZapisyKsiegoweEwPrzychodow.Name = "layoutControlGroupZapisyKsiegoweEwPrzychodow";
            this.layoutControlGroupZapisyKsiegoweEwPrzychodow.Size = new System.Drawing.Size(723, 148);
            this.layoutControlGroupZapisyKsiegoweEwPrzychodow.Text = "Kwota przychodu wg stawki ryczałtu";
            // 
            // tabbedControlTabGroupKwoty
            // 
            this.tabbedControlTabGroupKwoty.CustomizationFormText = "tabbedControlTabGroupInne";
            this.tabbedControlTabGroupKwoty.Location = new System.Drawing.Point(0, 0);
            this.tabbedControlTabGroupKwoty.Name = "tabbedControlTabGroupKwoty";
            this.tabbedControlTabGroupKwoty.SelectedTabPage = this.layoutControlTabGroupStawka20_00;
            this.tabbedControlTabGroupKwoty.SelectedTabPageIndex = 0;
            this.tabbedControlTabGroupKwoty.Size = new System.Drawing.Size(693, 95);
            this.tabbedControlTabGroupKwoty.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlTabGroupStawka20_00,
            this.layoutControlTabGroupStawka17_00,
            this.layoutControlTabGroupStawka15_00,
            this.layoutControlTabGroupStawka14_00,
            this.layoutControlTabGroupStawka12_50,
            this.layoutControlTabGroupStawka12_00,
            this.layoutControlTabGroupStawka10_00,
            this.layoutControlTabGroupStawka8_50,
            this.layoutControlTabGroupStawka5_50,
            this.layoutControlTabGroupStawka3_00});
            // 
            // layoutControlTabGroupStawka20_00
            // 
            this.layoutControlTabGroupStawka20_00.CustomizationFormText = "20%";
            this.layoutControlTabGroupStawka20_00.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemPrzychodStawka20_00});
            this.layoutControlTabGroupStawka20_00.Location = new System.Drawing.Point(0, 0);
            this.layoutControlTabGroupStawka20_00.Name = "layoutControlTabGroupStawka20_00";
            this.layoutControlTabGroupStawka20_00.Size = new System.Drawing.Size(663, 38);
            this.layoutControlTabGroupStawka20_00.Text = "20%";
            // 
            // layoutControlItemPrzychodStawka20_00
            // 
            this.layoutControlItemPrzychodStawka20_00.Control = this.textEditPrzychodStawka20_00;
            this.layoutControlItemPrzychodStawka20_00.CustomizationFormText = "Kwota (20%)";
            this.layoutControlItemPrzychodStawka20_00.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemPrzychodStawka20_00.Name = "layoutControlItemPrzychodStawka20_00";
            this.layoutControlItemPrzychodStawka20_00.Size = new System.Drawing.Size(663, 38);
            this.layoutControlItemPrzychodStawka20_00.Text = "Kwota";
            this.layoutControlItemPrzychodStawka20_00.TextSize = new System.Drawing.Size(158, 16);
            // 
            // layoutControlTabGroupStawka17_00
            // 
            this.layoutControlTabGroupStawka17_00.CustomizationFormText = "17%";
            this.layoutControlTabGroupStawka17_00.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemPrzychodStawka17_00});
            this.layoutControlTabGroupStawka17_00.Location = new System.Drawing.Point(0, 0);
            this.layoutControlTabGroupStawka17_00.Name = "layoutControlTabGroupStawka17_00";
            this.layoutControlTabGroupStawka17_00.Size = new System.Drawing.Size(663, 38);
            this.layoutControlTabGroupStawka17_00.Text = "17%";
            // 
            // layoutControlItemPrzychodStawka17_00
            // 
            this.layoutControlItemPrzychodStawka17_00.Control = this.textEditPrzychodStawka17_00;
            this.layoutControlItemPrzychodStawka17_00.CustomizationFormText = "Kwota (17%)";
            this.layoutControlItemPrzychodStawka17_00.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemPrzychodStawka17_00.Name = "layoutControlItemPrzychodStawka17_00";
            this.layoutControlItemPrzychodStawka17_00.Size = new System.Drawing.Size(663, 38);
            this.layoutControlItemPrzychodStawka17_00.Text = "Kwota";
            this.layoutControlItemPrzychodStawka17_00.TextSize = new System.Drawing.Size(158, 16);
            // 
            // layoutControlTabGroupStawka15_00
            // 
            this.layoutControlTabGroupStawka15_00.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemPrzychodStawka15_00,
            this.emptySpaceItem4});
            this.layoutControlTabGroupStawka15_00.Location = new System.Drawing.Point(0, 0);
            this.layoutControlTabGroupStawka15_00.Name = "layoutControlTabGroupStawka15_00";
            this.layoutControlTabGroupStawka15_00.Size = new System.Drawing.Size(663, 38);
            this.layoutControlTabGroupStawka15_00.Text = "15%";
            // 
            // layoutControlItemPrzychodStawka15_00
            // 
            this.layoutControlItemPrzychodStawka15_00.Control = this.textEditPrzychodStawka15_00;
            this.layoutControlItemPrzychodStawka15_00.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemPrzychodStawka15_00.Name = "layoutControlItemPrzychodStawka15_00";
            this.layoutControlItemPrzychodStawka15_00.Size = new System.Drawing.Size(663, 28);
            this.layoutControlItemPrzychodStawka15_00.Text = "Kwota";
            this.layoutControlItemPrzychodStawka15_00.TextSize = new System.Drawing.Size(158, 16);
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.Location = new System.Drawing.Point(0, 28);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(663, 10);
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlTabGroupStawka14_00
            // 
            this.layoutControlTabGroupStawka14_00.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemPrzychodStawka14_00,
            this.emptySpaceItem6});
            this.layoutControlTabGroupStawka14_00.Location = new System.Drawing.Point(0, 0);
            this.layoutControlTabGroupStawka14_00.Name = "layoutControlTabGroupStawka14_00";
            this.layoutControlTabGroupStawka14_00.Size = new System.Drawing.Size(663, 38);
            this.layoutControlTabGroupStawka14_00.Text = "14%";
            // 
            // layoutControlItemPrzychodStawka14_00
            // 
            this.layoutControlItemPrzychodStawka14_00.Control = this.textEditPrzychodStawka14_00;
            this.layoutControlItemPrzychodStawka14_00.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemPrzychodStawka14_00.Name = "layoutControlItemPrzychodStawka14_00";
            this.layoutControlItemPrzychodStawka14_00.Size = new System.Drawing.Size(663, 28);
            this.layoutControlItemPrzychodStawka14_00.Text = "Kwota";
            this.layoutControlItemPrzychodStawka14_00.TextSize = new System.Drawing.Size(158, 16);
            // 
            // emptySpaceItem6
            // 
            this.emptySpaceItem6.AllowHotTrack = false;
            this.emptySpaceItem6.Location = new System.Drawing.Point(0, 28);
            this.emptySpaceItem6.Name = "emptySpaceItem6";
            this.emptySpaceItem6.Size = new System.Drawing.Size(663, 10);
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlTabGroupStawka12_50
            // 
            this.layoutControlTabGroupStawka12_50.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemPrzychodStawka12_50,
            this.emptySpaceItem5});
            this.layoutControlTabGroupStawka12_50.Location = new System.Drawing.Point(0, 0);
            this.layoutControlTabGroupStawka12_50.Name = "layoutControlTabGroupStawka12_50";
            this.layoutControlTabGroupStawka12_50.Size = new System.Drawing.Size(663, 38);
            this.layoutControlTabGroupStawka12_50.Text = "12,50%";
            // 
            // layoutControlItemPrzychodStawka12_50
            // 
            this.layoutControlItemPrzychodStawka12_50.Control = this.textEditPrzychodStawka12_50;
            this.layoutControlItemPrzychodStawka12_50.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemPrzychodStawka12_50.Name = "layoutControlItemPrzychodStawka12_50";
            this.layoutControlItemPrzychodStawka12_50.Size = new System.Drawing.Size(663, 28);
            this.layoutControlItemPrzychodStawka12_50.Text = "Kwota";
            this.layoutControlItemPrzychodStawka12_50.TextSize = new System.Drawing.Size(158, 16);
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.AllowHotTrack = false;
            this.emptySpaceItem5.Location = new System.Drawing.Point(0, 28);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(663, 10);
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlTabGroupStawka12_00
            // 
            this.layoutControlTabGroupStawka12_00.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemPrzychodStawka12_00,
            this.emptySpaceItem7});
            this.layoutControlTabGroupStawka12_00.Location = new System.Drawing.Point(0, 0);
            this.layoutControlTabGroupStawka12_00.Name = "layoutControlTabGroupStawka12_00";
            this.layoutControlTabGroupStawka12_00.Size = new System.Drawing.Size(663, 38);
            this.layoutControlTabGroupStawka12_00.Text = "12%";
            // 
            // layoutControlItemPrzychodStawka12_00
            // 
            this.layoutControlItemPrzychodStawka12_00.Control = this.textEditPrzychodStawka12_00;
            this.layoutControlItemPrzychodStawka12_00.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemPrzychodStawka12_00.Name = "layoutControlItemPrzychodStawka12_00";
            this.layoutControlItemPrzychodStawka12_00.Size = new System.Drawing.Size(663, 28);
            this.layoutControlItemPrzychodStawka12_00.Text = "Kwota";
            this.layoutControlItemPrzychodStawka12_00.TextSize = new System.Drawing.Size(158, 16);
            // 
            // emptySpaceItem7
            // 
            this.emptySpaceItem7.AllowHotTrack = false;
            this.emptySpaceItem7.Location = new System.Drawing.Point(0, 28);
            this.emptySpaceItem7.Name = "emptySpaceItem7";
            this.emptySpaceItem7.Size = new System.Drawing.Size(663, 10);
            this.emptySpaceItem7.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlTabGroupStawka10_00
            // 
            this.layoutControlTabGroupStawka10_00.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemPrzychodStawka10_00});
            this.layoutControlTabGroupStawka10_00.Location = new System.Drawing.Point(0, 0);
            this.layoutControlTabGroupStawka10_00.Name = "layoutControlTabGroupStawka10_00";
            this.layoutControlTabGroupStawka10_00.Size = new System.Drawing.Size(663, 38);
            this.layoutControlTabGroupStawka10_00.Text = "10%";
            // 
            // layoutControlItemPrzychodStawka10_00
            // 
            this.layoutControlItemPrzychodStawka10_00.Control = this.textEditPrzychodStawka10_00;
            this.layoutControlItemPrzychodStawka10_00.CustomizationFormText = "Stawka (10%)";
            this.layoutControlItemPrzychodStawka10_00.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemPrzychodStawka10_00.Name = "layoutControlItemPrzychodStawka10_00";
            this.layoutControlItemPrzychodStawka10_00.Size = new System.Drawing.Size(663, 38);
            this.layoutControlItemPrzychodStawka10_00.Text = "Kwota";
            this.layoutControlItemPrzychodStawka10_00.TextSize = new System.Drawing.Size(158, 16);
            // 
            // layoutControlTabGroupStawka8_50
            // 
            this.layoutControlTabGroupStawka8_50.CustomizationFormText = "8,50%";
            this.layoutControlTabGroupStawka8_50.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemPrzychodStawka8_50});
            this.layoutControlTabGroupStawka8_50.Location = new System.Drawing.Point(0, 0);
            this.layoutControlTabGroupStawka8_50.Name = "layoutControlTabGroupStawka8_50";
            this.layoutControlTabGroupStawka8_50.Size = new System.Drawing.Size(663, 38);
            this.layoutControlTabGroupStawka8_50.Text = "8,50%";
            // 
            // layoutControlItemPrzychodStawka8_50
            // 
            this.layoutControlItemPrzychodStawka8_50.Control = this.textEditPrzychodStawka8_50;
            this.layoutControlItemPrzychodStawka8_50.CustomizationFormText = "Kwota (8,50%)";
            this.layoutControlItemPrzychodStawka8_50.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemPrzychodStawka8_50.Name = "layoutControlItemPrzychodStawka8_50";
            this.layoutControlItemPrzychodStawka8_50.Size = new System.Drawing.Size(663, 38);
            this.layoutControlItemPrzychodStawka8_50.Text = "Kwota";
            this.layoutControlItemPrzychodStawka8_50.TextSize = new System.Drawing.Size(158, 16);
            // 
            // layoutControlTabGroupStawka5_50
            // 
            this.layoutControlTabGroupStawka5_50.CustomizationFormText = "5,50%";
            this.layoutControlTabGroupStawka5_50.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemPrzychodStawka5_50});
            this.layoutControlTabGroupStawka5_50.Location = new System.Drawing.Point(0, 0);
            this.layoutControlTabGroupStawka5_50.Name = "layoutControlTabGroupStawka5_50";
            this.layoutControlTabGroupStawka5_50.Size = new System.Drawing.Size(663, 38);
            this.layoutControlTabGroupStawka5_50.Text = "5,50%";
            // 
            // layoutControlItemPrzychodStawka5_50
            // 
            this.layoutControlItemPrzychodStawka5_50.Control = this.textEditPrzychodStawka5_50;
            this.layoutControlItemPrzychodStawka5_50.CustomizationFormText = "Kwota (5,50%)";
            this.layoutControlItemPrzychodStawka5_50.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemPrzychodStawka5_50.Name = "layoutControlItemPrzychodStawka5_50";
            this.layoutControlItemPrzychodStawka5_50.Size = new System.Drawing.Size(663, 38);
            this.layoutControlItemPrzychodStawka5_50.Text = "Kwota";
            this.layoutControlItemPrzychodStawka5_50.TextSize = new System.Drawing.Size(158, 16);
            // 
            // layoutControlTabGroupStawka3_00
            // 
            this.layoutControlTabGroupStawka3_00.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemPrzychodStawka3_00});
            this.layoutControlTabGroupStawka3_00.Location = new System.Drawing.Point(0, 0);
            this.layoutControlTabGroupStawka3_00.Name = "layoutControlTabGroupStawka3_00";
            this.layoutControlTabGroupStawka3_00.Size = new System.Drawing.Size(663, 38);
            this.layoutControlTabGroupStawka3_00.Text = "3%";
            // 
            // layoutControlItemPrzychodStawka3_00
            // 
            this.layoutControlItemPrzychodStawka3_00.Control = this.textEditPrzychodStawka3_00;
            this.layoutControlItemPrzychodStawka3_00.CustomizationFormText = "Kwota (3,00%)";
            this.layoutControlItemPrzychodStawka3_00.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemPrzychodStawka3_00.Name = "layoutControlItemPrzychodStawka3_00";
            this.layoutControlItemPrzychodStawka3_00.Size = new System.Drawing.Size(663, 38);
            this.layoutControlItemPrzychodStawka3_00.Text = "Kwota";
            this.layoutControlItemPrzychodStawka3_00.TextSize = new System.Drawing.Size(158, 16);
            // 
            // layoutControlGroupInformacjeDodatkowe
            // 
            this.layoutControlGroupInformacjeDodatkowe.CustomizationFormText = "Informacje dodatkowe";
            this.layoutControlGroupInformacjeDodatkowe.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemUwagi,
            this.emptySpaceItem3});
            this.layoutControlGroupInformacjeDodatkowe.Location = new System.Drawing.Point(0, 375);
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
            this.layoutControlItemUwagi.TextSize = new System.Drawing.Size(158, 16);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(0, 47);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(693, 10);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroupTabKontrahent
            // 
            this.layoutControlGroupTabKontrahent.CustomizationFormText = "Kontrahent";
            this.layoutControlGroupTabKontrahent.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupDaneKontrahenta,
            this.layoutControlGroupAdresKontrahenta});
            this.layoutControlGroupTabKontrahent.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupTabKontrahent.Name = "layoutControlGroupTabKontrahent";
            this.layoutControlGroupTabKontrahent.Size = new System.Drawing.Size(723, 485);
            this.layoutControlGroupTabKontrahent.Text = "Kontrahent";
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
            this.layoutControlItemKontrahent.MinSize = new System.Drawing.Size(170, 57);
            this.layoutControlItemKontrahent.Name = "layoutControlItemKontrahent";
            this.layoutControlItemKontrahent.Size = new System.Drawing.Size(693, 57);
            this.layoutControlItemKontrahent.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemKontrahent.Text = "Kontrahent";
            this.layoutControlItemKontrahent.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemKontrahent.TextSize = new System.Drawing.Size(158, 16);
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
            this.layoutControlItemKontrahentNazwa.TextSize = new System.Drawing.Size(158, 16);
            // 
            // layoutControlItemKontrahentNIPEU
            // 
            this.layoutControlItemKontrahentNIPEU.Control = this.lookUpEditKontrahentNIPEU;
            this.layoutControlItemKontrahentNIPEU.Location = new System.Drawing.Point(0, 104);
            this.layoutControlItemKontrahentNIPEU.Name = "layoutControlItemKontrahentNIPEU";
            this.layoutControlItemKontrahentNIPEU.Size = new System.Drawing.Size(346, 28);
            this.layoutControlItemKontrahentNIPEU.Text = "NIP (EU) kontrahenta";
            this.layoutControlItemKontrahentNIPEU.TextSize = new System.Drawing.Size(158, 16);
            // 
            // layoutControlItemKontrahentNIP
            // 
            this.layoutControlItemKontrahentNIP.Control = this.textEditKontrahentNIP;
            this.layoutControlItemKontrahentNIP.Location = new System.Drawing.Point(346, 104);
            this.layoutControlItemKontrahentNIP.Name = "layoutControlItemKontrahentNIP";
            this.layoutControlItemKontrahentNIP.Size = new System.Drawing.Size(347, 28);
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
            this.layoutControlGroupAdresKontrahenta.Size = new System.Drawing.Size(723, 300);
            this.layoutControlGroupAdresKontrahenta.Text = "Adres kontrahenta";
            // 
            // layoutControlItemAdresKontrahenta
            // 
            this.layoutControlItemAdresKontrahenta.Control = this.xtraUserControlAdresKontrahenta;
            this.layoutControlItemAdresKontrahenta.CustomizationFormText = "layoutControlItem7";
            this.layoutControlItemAdresKontrahenta.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemAdresKontrahenta.Name = "layoutControlItemAdresKontrahenta";
            this.layoutControlItemAdresKontrahenta.Size = new System.Drawing.Size(693, 247);
            this.layoutControlItemAdresKontrahenta.Text = "Adres kontrahenta";
            this.layoutControlItemAdresKontrahenta.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemAdresKontrahenta.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemAdresKontrahenta.TextVisible = false;
            // 
            // XtraUserControlEwPrzychodowDetails
            // 
            this.Controls.Add(this.layoutControlMain);
            this.Name = "XtraUserControlEwPrzychodowDetails";
            this.Size = new System.Drawing.Size(800, 500);
            this.Load += new System.EventHandler(this.XtraUserControlEwPrzychodowDetails_Load);
            this.Validating += new System.ComponentModel.CancelEventHandler(this.XtraUserControlEwPrzychoduDetails_Validating);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditKontrahentNIP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceZapisKsiegowyEwPrzychodowDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditKontrahentNIPEU.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNumerKSeF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPrzychodStawka12_00.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPrzychodStawka14_00.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPrzychodStawka12_50.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPrzychodStawka15_00.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPrzychodStawka10_00.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPrzychodStawka3_00.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKontrahentNazwa.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPrzychodStawka8_50.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPrzychodStawka17_00.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPrzychodStawka20_00.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPrzychodStawka5_50.Properties)).EndInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupTabInformacjePodstawowe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupOpis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTypOperacjiGospodarczej)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOpis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDokumentPowiazany)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataZapisu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataZdarzenia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNumerKSeF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNumerDokumentuKsiegowego)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupZapisyKsiegoweEwPrzychodow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlTabGroupKwoty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlTabGroupStawka20_00)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrzychodStawka20_00)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlTabGroupStawka17_00)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrzychodStawka17_00)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlTabGroupStawka15_00)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrzychodStawka15_00)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlTabGroupStawka14_00)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrzychodStawka14_00)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlTabGroupStawka12_50)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrzychodStawka12_50)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlTabGroupStawka12_00)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrzychodStawka12_00)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlTabGroupStawka10_00)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrzychodStawka10_00)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlTabGroupStawka8_50)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrzychodStawka8_50)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlTabGroupStawka5_50)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrzychodStawka5_50)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlTabGroupStawka3_00)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrzychodStawka3_00)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupInformacjeDodatkowe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUwagi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupTabKontrahent)).EndInit();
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
        private DevExpress.XtraEditors.TextEdit textEditPrzychodStawka5_50;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupZapisyKsiegoweEwPrzychodow;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPrzychodStawka5_50;
        private System.Windows.Forms.BindingSource bindingSourceZapisKsiegowyEwPrzychodowDetails;
        private dorvaRel.UI.ERP.Kontrahenci.XtraUserControlKontrahentChooser xtraUserControlKontrahentChooser1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKontrahent;
        private DevExpress.XtraEditors.TextEdit textEditPrzychodStawka20_00;
        private DevExpress.XtraEditors.TextEdit textEditPrzychodStawka17_00;
        private DevExpress.XtraEditors.TextEdit textEditPrzychodStawka8_50;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPrzychodStawka8_50;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlTabGroupKwoty;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlTabGroupStawka5_50;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlTabGroupStawka20_00;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPrzychodStawka20_00;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlTabGroupStawka17_00;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPrzychodStawka17_00;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlTabGroupStawka8_50;
        private dorvaRel.UI.ERP.Kontrahenci.XtraUserControlAdres xtraUserControlAdresKontrahenta;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroupMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupTabKontrahent;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAdresKontrahenta;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupTabInformacjePodstawowe;
        private DevExpress.XtraEditors.TextEdit textEditKontrahentNazwa;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKontrahentNazwa;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxOpisOperacji;
        private DevExpress.XtraEditors.TextEdit textEditPrzychodStawka3_00;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlTabGroupStawka3_00;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPrzychodStawka3_00;
        private DevExpress.XtraEditors.TextEdit textEditPrzychodStawka10_00;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlTabGroupStawka10_00;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPrzychodStawka10_00;
        private dorvaRel.UI.ERP.Dokumenty.XtraUserControlDokumentChooser xtraUserControlDokumentChooser1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDokumentPowiazany;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraEditors.ComboBoxEdit textEditLp;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlTabGroupStawka15_00;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlTabGroupStawka12_50;
        private DevExpress.XtraEditors.TextEdit textEditPrzychodStawka15_00;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPrzychodStawka15_00;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraEditors.TextEdit textEditPrzychodStawka12_50;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPrzychodStawka12_50;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlTabGroupStawka14_00;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlTabGroupStawka12_00;
        private DevExpress.XtraEditors.TextEdit textEditPrzychodStawka14_00;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPrzychodStawka14_00;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        private DevExpress.XtraEditors.TextEdit textEditPrzychodStawka12_00;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPrzychodStawka12_00;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem7;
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
