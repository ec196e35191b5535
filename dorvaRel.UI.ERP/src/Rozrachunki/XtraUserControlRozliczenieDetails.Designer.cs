namespace dorvaRel.UI.ERP.Rozrachunki {
    partial class XtraUserControlRozliczenieDetails {
        /// <summary> 
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta składników

        /// <summary> 
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.xtraUserControlOperacjaFinansowaChooser1 = new dorvaRel.UI.ERP.Dokumenty.XtraUserControlOperacjaFinansowaChooser();
            this.textEditTytulem = new DevExpress.XtraEditors.TextEdit();
            this.bindingSourceRozliczenieDetails = new System.Windows.Forms.BindingSource(this.components);
            this.textEditKwotaVATPozostala = new DevExpress.XtraEditors.TextEdit();
            this.textEditKwotaPozostala = new DevExpress.XtraEditors.TextEdit();
            this.textEditKwotaVATRozliczona = new DevExpress.XtraEditors.TextEdit();
            this.textEditKwotaRozliczona = new DevExpress.XtraEditors.TextEdit();
            this.textEditKwotaVAT = new DevExpress.XtraEditors.TextEdit();
            this.textEditKwota = new DevExpress.XtraEditors.TextEdit();
            this.textEditNumerDokumentuRozliczenia = new DevExpress.XtraEditors.TextEdit();
            this.dateEditDataRozliczenia = new DevExpress.XtraEditors.DateEdit();
            this.xtraUserControlKontrahentChooser1 = new dorvaRel.UI.ERP.Kontrahenci.XtraUserControlKontrahentChooser();
            this.radioGroupRodzajRozliczenia = new DevExpress.XtraEditors.RadioGroup();
            this.layoutControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemRodzajRozliczenia = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemKontrahentId = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDataRozliczenia = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNumerDokumentuRozliczenia = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.tabbedControlGroupTabsKwoty = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlGroupKwota = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemKwota = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemKwotaVAT = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupKwotaRozliczona = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemKwotaRozliczona = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemKwotaVATRozliczona = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupKwotaPozostala = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemKwotaPozostala = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemKwotaVATPozostala = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemTytulem = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTytulem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceRozliczenieDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKwotaVATPozostala.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKwotaPozostala.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKwotaVATRozliczona.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKwotaRozliczona.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKwotaVAT.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKwota.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNumerDokumentuRozliczenia.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataRozliczenia.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataRozliczenia.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupRodzajRozliczenia.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRodzajRozliczenia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKontrahentId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataRozliczenia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNumerDokumentuRozliczenia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroupTabsKwoty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupKwota)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKwota)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKwotaVAT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupKwotaRozliczona)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKwotaRozliczona)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKwotaVATRozliczona)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupKwotaPozostala)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKwotaPozostala)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKwotaVATPozostala)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTytulem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.xtraUserControlOperacjaFinansowaChooser1);
            this.layoutControlMain.Controls.Add(this.textEditTytulem);
            this.layoutControlMain.Controls.Add(this.textEditKwotaVATPozostala);
            this.layoutControlMain.Controls.Add(this.textEditKwotaPozostala);
            this.layoutControlMain.Controls.Add(this.textEditKwotaVATRozliczona);
            this.layoutControlMain.Controls.Add(this.textEditKwotaRozliczona);
            this.layoutControlMain.Controls.Add(this.textEditKwotaVAT);
            this.layoutControlMain.Controls.Add(this.textEditKwota);
            this.layoutControlMain.Controls.Add(this.textEditNumerDokumentuRozliczenia);
            this.layoutControlMain.Controls.Add(this.dateEditDataRozliczenia);
            this.layoutControlMain.Controls.Add(this.xtraUserControlKontrahentChooser1);
            this.layoutControlMain.Controls.Add(this.radioGroupRodzajRozliczenia);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroupMain;
            this.layoutControlMain.Size = new System.Drawing.Size(540, 320);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "layoutControl1";
            // 
            // xtraUserControlOperacjaFinansowaChooser1
            // 
            this.xtraUserControlOperacjaFinansowaChooser1.DetailsButtonShown = true;
            this.xtraUserControlOperacjaFinansowaChooser1.ItemLabel = "Kontrahent";
            this.xtraUserControlOperacjaFinansowaChooser1.Location = new System.Drawing.Point(156, 83);
            this.xtraUserControlOperacjaFinansowaChooser1.Margin = new System.Windows.Forms.Padding(0);
            this.xtraUserControlOperacjaFinansowaChooser1.Name = "xtraUserControlOperacjaFinansowaChooser1";
            this.xtraUserControlOperacjaFinansowaChooser1.SearchByKontrahentId = null;
            this.xtraUserControlOperacjaFinansowaChooser1.SelectedItem = null;
            this.xtraUserControlOperacjaFinansowaChooser1.Size = new System.Drawing.Size(141, 28);
            this.xtraUserControlOperacjaFinansowaChooser1.TabIndex = 15;
            // 
            // textEditTytulem
            // 
            this.textEditTytulem.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRozliczenieDetails, "Tytulem", true));
            this.textEditTytulem.Location = new System.Drawing.Point(156, 117);
            this.textEditTytulem.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditTytulem.Name = "textEditTytulem";
            this.textEditTytulem.Size = new System.Drawing.Size(368, 22);
            this.textEditTytulem.StyleController = this.layoutControlMain;
            this.textEditTytulem.TabIndex = 14;
            // 
            // bindingSourceRozliczenieDetails
            // 
            this.bindingSourceRozliczenieDetails.DataSource = typeof(dorvaRel.ORM.Models.Rozrachunki.RozliczenieDetails);
            // 
            // textEditKwotaVATPozostala
            // 
            this.textEditKwotaVATPozostala.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRozliczenieDetails, "KwotaVATPozostala", true));
            this.textEditKwotaVATPozostala.Location = new System.Drawing.Point(171, 243);
            this.textEditKwotaVATPozostala.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditKwotaVATPozostala.Name = "textEditKwotaVATPozostala";
            this.textEditKwotaVATPozostala.Properties.DisplayFormat.FormatString = "N2";
            this.textEditKwotaVATPozostala.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditKwotaVATPozostala.Properties.EditFormat.FormatString = "N2";
            this.textEditKwotaVATPozostala.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditKwotaVATPozostala.Properties.ReadOnly = true;
            this.textEditKwotaVATPozostala.Size = new System.Drawing.Size(338, 22);
            this.textEditKwotaVATPozostala.StyleController = this.layoutControlMain;
            this.textEditKwotaVATPozostala.TabIndex = 13;
            // 
            // textEditKwotaPozostala
            // 
            this.textEditKwotaPozostala.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRozliczenieDetails, "KwotaPozostala", true));
            this.textEditKwotaPozostala.Location = new System.Drawing.Point(171, 215);
            this.textEditKwotaPozostala.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditKwotaPozostala.Name = "textEditKwotaPozostala";
            this.textEditKwotaPozostala.Properties.DisplayFormat.FormatString = "N2";
            this.textEditKwotaPozostala.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditKwotaPozostala.Properties.EditFormat.FormatString = "N2";
            this.textEditKwotaPozostala.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditKwotaPozostala.Properties.ReadOnly = true;
            this.textEditKwotaPozostala.Size = new System.Drawing.Size(338, 22);
            this.textEditKwotaPozostala.StyleController = this.layoutControlMain;
            this.textEditKwotaPozostala.TabIndex = 12;
            // 
            // textEditKwotaVATRozliczona
            // 
            this.textEditKwotaVATRozliczona.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRozliczenieDetails, "KwotaVATRozliczona", true));
            this.textEditKwotaVATRozliczona.Location = new System.Drawing.Point(171, 243);
            this.textEditKwotaVATRozliczona.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditKwotaVATRozliczona.Name = "textEditKwotaVATRozliczona";
            this.textEditKwotaVATRozliczona.Properties.DisplayFormat.FormatString = "N2";
            this.textEditKwotaVATRozliczona.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditKwotaVATRozliczona.Properties.EditFormat.FormatString = "N2";
            this.textEditKwotaVATRozliczona.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditKwotaVATRozliczona.Size = new System.Drawing.Size(338, 22);
            this.textEditKwotaVATRozliczona.StyleController = this.layoutControlMain;
            this.textEditKwotaVATRozliczona.TabIndex = 11;
            this.textEditKwotaVATRozliczona.EditValueChanged += new System.EventHandler(this.textEditKwotaVATRozliczona_EditValueChanged);
            // 
            // textEditKwotaRozliczona
            // 
            this.textEditKwotaRozliczona.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRozliczenieDetails, "KwotaRozliczona", true));
            this.textEditKwotaRozliczona.Location = new System.Drawing.Point(171, 215);
            this.textEditKwotaRozliczona.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditKwotaRozliczona.Name = "textEditKwotaRozliczona";
            this.textEditKwotaRozliczona.Properties.DisplayFormat.FormatString = "N2";
            this.textEditKwotaRozliczona.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditKwotaRozliczona.Properties.EditFormat.FormatString = "N2";
            this.textEditKwotaRozliczona.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditKwotaRozliczona.Size = new System.Drawing.Size(338, 22);
            this.textEditKwotaRozliczona.StyleController = this.layoutControlMain;
            this.textEditKwotaRozliczona.TabIndex = 10;
            this.textEditKwotaRozliczona.EditValueChanged += new System.EventHandler(this.textEditKwotaRozliczona_EditValueChanged);
            // 
            // textEditKwotaVAT
            // 
            this.textEditKwotaVAT.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRozliczenieDetails, "KwotaVAT", true));
            this.textEditKwotaVAT.Location = new System.Drawing.Point(171, 243);
            this.textEditKwotaVAT.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditKwotaVAT.Name = "textEditKwotaVAT";
            this.textEditKwotaVAT.Properties.DisplayFormat.FormatString = "N2";
            this.textEditKwotaVAT.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditKwotaVAT.Properties.EditFormat.FormatString = "N2";
            this.textEditKwotaVAT.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditKwotaVAT.Size = new System.Drawing.Size(338, 22);
            this.textEditKwotaVAT.StyleController = this.layoutControlMain;
            this.textEditKwotaVAT.TabIndex = 9;
            this.textEditKwotaVAT.EditValueChanged += new System.EventHandler(this.textEditKwotaVAT_EditValueChanged);
            // 
            // textEditKwota
            // 
            this.textEditKwota.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRozliczenieDetails, "Kwota", true));
            this.textEditKwota.Location = new System.Drawing.Point(171, 215);
            this.textEditKwota.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditKwota.Name = "textEditKwota";
            this.textEditKwota.Properties.DisplayFormat.FormatString = "N2";
            this.textEditKwota.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditKwota.Properties.EditFormat.FormatString = "N2";
            this.textEditKwota.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditKwota.Size = new System.Drawing.Size(338, 22);
            this.textEditKwota.StyleController = this.layoutControlMain;
            this.textEditKwota.TabIndex = 8;
            this.textEditKwota.EditValueChanged += new System.EventHandler(this.textEditKwota_EditValueChanged);
            // 
            // textEditNumerDokumentuRozliczenia
            // 
            this.textEditNumerDokumentuRozliczenia.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRozliczenieDetails, "NumerDokumentuRozliczenia", true));
            this.textEditNumerDokumentuRozliczenia.Location = new System.Drawing.Point(443, 83);
            this.textEditNumerDokumentuRozliczenia.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditNumerDokumentuRozliczenia.Name = "textEditNumerDokumentuRozliczenia";
            this.textEditNumerDokumentuRozliczenia.Size = new System.Drawing.Size(81, 22);
            this.textEditNumerDokumentuRozliczenia.StyleController = this.layoutControlMain;
            this.textEditNumerDokumentuRozliczenia.TabIndex = 7;
            // 
            // dateEditDataRozliczenia
            // 
            this.dateEditDataRozliczenia.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRozliczenieDetails, "DataRozliczenia", true));
            this.dateEditDataRozliczenia.EditValue = null;
            this.dateEditDataRozliczenia.Location = new System.Drawing.Point(156, 145);
            this.dateEditDataRozliczenia.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dateEditDataRozliczenia.Name = "dateEditDataRozliczenia";
            this.dateEditDataRozliczenia.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditDataRozliczenia.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditDataRozliczenia.Size = new System.Drawing.Size(184, 22);
            this.dateEditDataRozliczenia.StyleController = this.layoutControlMain;
            this.dateEditDataRozliczenia.TabIndex = 6;
            // 
            // xtraUserControlKontrahentChooser1
            // 
            this.xtraUserControlKontrahentChooser1.AddButtonShown = false;
            this.xtraUserControlKontrahentChooser1.ShowButtonShown = true;
            this.xtraUserControlKontrahentChooser1.ItemLabel = "Kontrahent";
            this.xtraUserControlKontrahentChooser1.Location = new System.Drawing.Point(156, 45);
            this.xtraUserControlKontrahentChooser1.Margin = new System.Windows.Forms.Padding(0);
            this.xtraUserControlKontrahentChooser1.Name = "xtraUserControlKontrahentChooser1";
            this.xtraUserControlKontrahentChooser1.SelectedItem = null;
            this.xtraUserControlKontrahentChooser1.Size = new System.Drawing.Size(368, 32);
            this.xtraUserControlKontrahentChooser1.TabIndex = 5;
            // 
            // radioGroupRodzajRozliczenia
            // 
            this.radioGroupRodzajRozliczenia.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRozliczenieDetails, "RodzajRozliczenia", true));
            this.radioGroupRodzajRozliczenia.Location = new System.Drawing.Point(156, 16);
            this.radioGroupRodzajRozliczenia.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radioGroupRodzajRozliczenia.Name = "radioGroupRodzajRozliczenia";
            this.radioGroupRodzajRozliczenia.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("SN", "SN - Spłata należności"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("SZ", "SZ - Spłata zobowiązania")});
            this.radioGroupRodzajRozliczenia.Size = new System.Drawing.Size(368, 23);
            this.radioGroupRodzajRozliczenia.StyleController = this.layoutControlMain;
            this.radioGroupRodzajRozliczenia.TabIndex = 4;
            // 
            // layoutControlGroupMain
            // 
            this.layoutControlGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupMain.GroupBordersVisible = false;
            this.layoutControlGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemRodzajRozliczenia,
            this.layoutControlItemKontrahentId,
            this.layoutControlItemDataRozliczenia,
            this.layoutControlItemNumerDokumentuRozliczenia,
            this.emptySpaceItem2,
            this.emptySpaceItem1,
            this.tabbedControlGroupTabsKwoty,
            this.layoutControlItemTytulem,
            this.layoutControlItem1});
            this.layoutControlGroupMain.Name = "layoutControlGroupMain";
            this.layoutControlGroupMain.Size = new System.Drawing.Size(540, 320);
            this.layoutControlGroupMain.TextVisible = false;
            // 
            // layoutControlItemRodzajRozliczenia
            // 
            this.layoutControlItemRodzajRozliczenia.Control = this.radioGroupRodzajRozliczenia;
            this.layoutControlItemRodzajRozliczenia.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemRodzajRozliczenia.MaxSize = new System.Drawing.Size(0, 29);
            this.layoutControlItemRodzajRozliczenia.MinSize = new System.Drawing.Size(196, 29);
            this.layoutControlItemRodzajRozliczenia.Name = "layoutControlItemRodzajRozliczenia";
            this.layoutControlItemRodzajRozliczenia.Size = new System.Drawing.Size(514, 29);
            this.layoutControlItemRodzajRozliczenia.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemRodzajRozliczenia.Text = "Rodzaj rozliczenia";
            this.layoutControlItemRodzajRozliczenia.TextSize = new System.Drawing.Size(137, 16);
            // 
            // layoutControlItemKontrahentId
            // 
            this.layoutControlItemKontrahentId.Control = this.xtraUserControlKontrahentChooser1;
            this.layoutControlItemKontrahentId.Location = new System.Drawing.Point(0, 29);
            this.layoutControlItemKontrahentId.MaxSize = new System.Drawing.Size(0, 38);
            this.layoutControlItemKontrahentId.MinSize = new System.Drawing.Size(202, 38);
            this.layoutControlItemKontrahentId.Name = "layoutControlItemKontrahentId";
            this.layoutControlItemKontrahentId.Size = new System.Drawing.Size(514, 38);
            this.layoutControlItemKontrahentId.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemKontrahentId.Text = "Kontrahent";
            this.layoutControlItemKontrahentId.TextSize = new System.Drawing.Size(137, 16);
            // 
            // layoutControlItemDataRozliczenia
            // 
            this.layoutControlItemDataRozliczenia.Control = this.dateEditDataRozliczenia;
            this.layoutControlItemDataRozliczenia.Location = new System.Drawing.Point(0, 129);
            this.layoutControlItemDataRozliczenia.Name = "layoutControlItemDataRozliczenia";
            this.layoutControlItemDataRozliczenia.Size = new System.Drawing.Size(330, 28);
            this.layoutControlItemDataRozliczenia.Text = "Data rozliczenia";
            this.layoutControlItemDataRozliczenia.TextSize = new System.Drawing.Size(137, 16);
            // 
            // layoutControlItemNumerDokumentuRozliczenia
            // 
            this.layoutControlItemNumerDokumentuRozliczenia.Control = this.textEditNumerDokumentuRozliczenia;
            this.layoutControlItemNumerDokumentuRozliczenia.Location = new System.Drawing.Point(287, 67);
            this.layoutControlItemNumerDokumentuRozliczenia.MaxSize = new System.Drawing.Size(0, 24);
            this.layoutControlItemNumerDokumentuRozliczenia.MinSize = new System.Drawing.Size(196, 24);
            this.layoutControlItemNumerDokumentuRozliczenia.Name = "layoutControlItemNumerDokumentuRozliczenia";
            this.layoutControlItemNumerDokumentuRozliczenia.Size = new System.Drawing.Size(227, 34);
            this.layoutControlItemNumerDokumentuRozliczenia.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemNumerDokumentuRozliczenia.Text = "Nr dok. rozliczenia";
            this.layoutControlItemNumerDokumentuRozliczenia.TextSize = new System.Drawing.Size(137, 16);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 270);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(514, 24);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(330, 129);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(184, 28);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // tabbedControlGroupTabsKwoty
            // 
            this.tabbedControlGroupTabsKwoty.Location = new System.Drawing.Point(0, 157);
            this.tabbedControlGroupTabsKwoty.Name = "tabbedControlGroupTabsKwoty";
            this.tabbedControlGroupTabsKwoty.SelectedTabPage = this.layoutControlGroupKwota;
            this.tabbedControlGroupTabsKwoty.SelectedTabPageIndex = 0;
            this.tabbedControlGroupTabsKwoty.Size = new System.Drawing.Size(514, 113);
            this.tabbedControlGroupTabsKwoty.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupKwota,
            this.layoutControlGroupKwotaRozliczona,
            this.layoutControlGroupKwotaPozostala});
            // 
            // layoutControlGroupKwota
            // 
            this.layoutControlGroupKwota.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemKwota,
            this.layoutControlItemKwotaVAT});
            this.layoutControlGroupKwota.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupKwota.Name = "layoutControlGroupKwota";
            this.layoutControlGroupKwota.Size = new System.Drawing.Size(484, 56);
            this.layoutControlGroupKwota.Text = "Kwota";
            // 
            // layoutControlItemKwota
            // 
            this.layoutControlItemKwota.Control = this.textEditKwota;
            this.layoutControlItemKwota.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemKwota.Name = "layoutControlItemKwota";
            this.layoutControlItemKwota.Size = new System.Drawing.Size(484, 28);
            this.layoutControlItemKwota.Text = "Kwota";
            this.layoutControlItemKwota.TextSize = new System.Drawing.Size(137, 16);
            // 
            // layoutControlItemKwotaVAT
            // 
            this.layoutControlItemKwotaVAT.Control = this.textEditKwotaVAT;
            this.layoutControlItemKwotaVAT.Location = new System.Drawing.Point(0, 28);
            this.layoutControlItemKwotaVAT.Name = "layoutControlItemKwotaVAT";
            this.layoutControlItemKwotaVAT.Size = new System.Drawing.Size(484, 28);
            this.layoutControlItemKwotaVAT.Text = "Kwota VAT";
            this.layoutControlItemKwotaVAT.TextSize = new System.Drawing.Size(137, 16);
            // 
            // layoutControlGroupKwotaRozliczona
            // 
            this.layoutControlGroupKwotaRozliczona.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemKwotaRozliczona,
            this.layoutControlItemKwotaVATRozliczona});
            this.layoutControlGroupKwotaRozliczona.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupKwotaRozliczona.Name = "layoutControlGroupKwotaRozliczona";
            this.layoutControlGroupKwotaRozliczona.Size = new System.Drawing.Size(484, 56);
            this.layoutControlGroupKwotaRozliczona.Text = "Kwota rozliczona";
            // 
            // layoutControlItemKwotaRozliczona
            // 
            this.layoutControlItemKwotaRozliczona.Control = this.textEditKwotaRozliczona;
            this.layoutControlItemKwotaRozliczona.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemKwotaRozliczona.Name = "layoutControlItemKwotaRozliczona";
            this.layoutControlItemKwotaRozliczona.Size = new System.Drawing.Size(484, 28);
            this.layoutControlItemKwotaRozliczona.Text = "Kwota";
            this.layoutControlItemKwotaRozliczona.TextSize = new System.Drawing.Size(137, 16);
            // 
            // layoutControlItemKwotaVATRozliczona
            // 
            this.layoutControlItemKwotaVATRozliczona.Control = this.textEditKwotaVATRozliczona;
            this.layoutControlItemKwotaVATRozliczona.Location = new System.Drawing.Point(0, 28);
            this.layoutControlItemKwotaVATRozliczona.Name = "layoutControlItemKwotaVATRozliczona";
            this.layoutControlItemKwotaVATRozliczona.Size = new System.Drawing.Size(484, 28);
            this.layoutControlItemKwotaVATRozliczona.Text = "Kwota VAT";
            this.layoutControlItemKwotaVATRozliczona.TextSize = new System.Drawing.Size(137, 16);
            // 
            // layoutControlGroupKwotaPozostala
            // 
            this.layoutControlGroupKwotaPozostala.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemKwotaPozostala,
            this.layoutControlItemKwotaVATPozostala});
            this.layoutControlGroupKwotaPozostala.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupKwotaPozostala.Name = "layoutControlGroupKwotaPozostala";
            this.layoutControlGroupKwotaPozostala.Size = new System.Drawing.Size(484, 56);
            this.layoutControlGroupKwotaPozostala.Text = "Kwota pozostała";
            // 
            // layoutControlItemKwotaPozostala
            // 
            this.layoutControlItemKwotaPozostala.Control = this.textEditKwotaPozostala;
            this.layoutControlItemKwotaPozostala.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemKwotaPozostala.Name = "layoutControlItemKwotaPozostala";
            this.layoutControlItemKwotaPozostala.Size = new System.Drawing.Size(484, 28);
            this.layoutControlItemKwotaPozostala.Text = "Kwota";
            this.layoutControlItemKwotaPozostala.TextSize = new System.Drawing.Size(137, 16);
            // 
            // layoutControlItemKwotaVATPozostala
            // 
            this.layoutControlItemKwotaVATPozostala.Control = this.textEditKwotaVATPozostala;
            this.layoutControlItemKwotaVATPozostala.Location = new System.Drawing.Point(0, 28);
            this.layoutControlItemKwotaVATPozostala.Name = "layoutControlItemKwotaVATPozostala";
            this.layoutControlItemKwotaVATPozostala.Size = new System.Drawing.Size(484, 28);
            this.layoutControlItemKwotaVATPozostala.Text = "Kwota VAT";
            this.layoutControlItemKwotaVATPozostala.TextSize = new System.Drawing.Size(137, 16);
            // 
            // layoutControlItemTytulem
            // 
            this.layoutControlItemTytulem.Control = this.textEditTytulem;
            this.layoutControlItemTytulem.Location = new System.Drawing.Point(0, 101);
            this.layoutControlItemTytulem.Name = "layoutControlItemTytulem";
            this.layoutControlItemTytulem.Size = new System.Drawing.Size(514, 28);
            this.layoutControlItemTytulem.Text = "Tytułem";
            this.layoutControlItemTytulem.TextSize = new System.Drawing.Size(137, 16);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.xtraUserControlOperacjaFinansowaChooser1;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 67);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(287, 34);
            this.layoutControlItem1.Text = "Powiązana operacja fin.";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(137, 16);
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            // 
            // XtraUserControlRozliczenieDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControlMain);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "XtraUserControlRozliczenieDetails";
            this.Size = new System.Drawing.Size(540, 320);
            this.Load += new System.EventHandler(this.XtraUserControlRozliczenieDetails_Load);
            this.Validating += new System.ComponentModel.CancelEventHandler(this.XtraUserControlRozliczenieDetails_Validating);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditTytulem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceRozliczenieDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKwotaVATPozostala.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKwotaPozostala.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKwotaVATRozliczona.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKwotaRozliczona.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKwotaVAT.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKwota.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNumerDokumentuRozliczenia.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataRozliczenia.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataRozliczenia.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupRodzajRozliczenia.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRodzajRozliczenia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKontrahentId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataRozliczenia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNumerDokumentuRozliczenia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroupTabsKwoty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupKwota)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKwota)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKwotaVAT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupKwotaRozliczona)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKwotaRozliczona)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKwotaVATRozliczona)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupKwotaPozostala)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKwotaPozostala)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKwotaVATPozostala)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTytulem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMain;
        private DevExpress.XtraEditors.RadioGroup radioGroupRodzajRozliczenia;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemRodzajRozliczenia;
        private Kontrahenci.XtraUserControlKontrahentChooser xtraUserControlKontrahentChooser1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKontrahentId;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.TextEdit textEditNumerDokumentuRozliczenia;
        private DevExpress.XtraEditors.DateEdit dateEditDataRozliczenia;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDataRozliczenia;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNumerDokumentuRozliczenia;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraEditors.TextEdit textEditKwota;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroupTabsKwoty;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupKwota;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKwota;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupKwotaRozliczona;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupKwotaPozostala;
        private DevExpress.XtraEditors.TextEdit textEditKwotaVAT;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKwotaVAT;
        private DevExpress.XtraEditors.TextEdit textEditKwotaVATRozliczona;
        private DevExpress.XtraEditors.TextEdit textEditKwotaRozliczona;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKwotaRozliczona;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKwotaVATRozliczona;
        private DevExpress.XtraEditors.TextEdit textEditKwotaVATPozostala;
        private DevExpress.XtraEditors.TextEdit textEditKwotaPozostala;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKwotaPozostala;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKwotaVATPozostala;
        private DevExpress.XtraEditors.TextEdit textEditTytulem;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTytulem;
        private System.Windows.Forms.BindingSource bindingSourceRozliczenieDetails;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
        private Dokumenty.XtraUserControlOperacjaFinansowaChooser xtraUserControlOperacjaFinansowaChooser1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
    }
}
