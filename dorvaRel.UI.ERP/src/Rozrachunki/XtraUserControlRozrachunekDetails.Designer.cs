namespace dorvaRel.UI.ERP.Rozrachunki
{
    partial class XtraUserControlRozrachunekDetails
    {
        /// <summary> 
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta składników

        /// <summary> 
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bindingSourceRozrachunekDetails = new System.Windows.Forms.BindingSource(this.components);
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.simpleButtonRozliczKwoteVATKwotowo = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonRozliczKwoteKwotowo = new DevExpress.XtraEditors.SimpleButton();
            this.textEditKwotaVATRozliczona = new DevExpress.XtraEditors.TextEdit();
            this.textEditKwotaRozliczona = new DevExpress.XtraEditors.TextEdit();
            this.textEditKwotaVATPozostala = new DevExpress.XtraEditors.TextEdit();
            this.textEditKwotaPozostala = new DevExpress.XtraEditors.TextEdit();
            this.textEditKwotaVAT = new DevExpress.XtraEditors.TextEdit();
            this.textEditKwota = new DevExpress.XtraEditors.TextEdit();
            this.dateEditTerminPlatnosci = new DevExpress.XtraEditors.DateEdit();
            this.dateEditDataRozrachunku = new DevExpress.XtraEditors.DateEdit();
            this.xtraUserControlDokumentChooser1 = new dorvaRel.UI.ERP.Dokumenty.XtraUserControlDokumentChooser();
            this.xtraUserControlKontrahentChooser1 = new dorvaRel.UI.ERP.Kontrahenci.XtraUserControlKontrahentChooser();
            this.textEditNumerDokumentuRozrachunku = new DevExpress.XtraEditors.TextEdit();
            this.radioGroupRodzajRozrachunku = new DevExpress.XtraEditors.RadioGroup();
            this.layoutControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemRodzajRozrachunku = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNumerDokumentuRozrachunku = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemKontrahentId = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDokumentRozrachunkuId = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemDataRozrachunku = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemTerminPlatnosci = new DevExpress.XtraLayout.LayoutControlItem();
            this.tabbedControlGroupTabsKwoty = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlGroupKwota = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemKwota = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemKwotaVAT = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupKwotaRozliczona = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemKwotaRozliczona = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemKwotaVATRozliczona = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupKwotaPozostala = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemKwotaPozostala = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemKwotaVATPozostala = new DevExpress.XtraLayout.LayoutControlItem();
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceRozrachunekDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKwotaVATRozliczona.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKwotaRozliczona.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKwotaVATPozostala.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKwotaPozostala.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKwotaVAT.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKwota.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTerminPlatnosci.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTerminPlatnosci.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataRozrachunku.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataRozrachunku.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNumerDokumentuRozrachunku.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupRodzajRozrachunku.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRodzajRozrachunku)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNumerDokumentuRozrachunku)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKontrahentId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDokumentRozrachunkuId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataRozrachunku)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTerminPlatnosci)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroupTabsKwoty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupKwota)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKwota)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKwotaVAT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupKwotaRozliczona)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKwotaRozliczona)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKwotaVATRozliczona)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupKwotaPozostala)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKwotaPozostala)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKwotaVATPozostala)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // bindingSourceRozrachunekDetails
            // 
            this.bindingSourceRozrachunekDetails.DataSource = typeof(dorvaRel.ORM.Models.Rozrachunki.RozrachunekDetails);
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.simpleButtonRozliczKwoteVATKwotowo);
            this.layoutControlMain.Controls.Add(this.simpleButtonRozliczKwoteKwotowo);
            this.layoutControlMain.Controls.Add(this.textEditKwotaVATRozliczona);
            this.layoutControlMain.Controls.Add(this.textEditKwotaRozliczona);
            this.layoutControlMain.Controls.Add(this.textEditKwotaVATPozostala);
            this.layoutControlMain.Controls.Add(this.textEditKwotaPozostala);
            this.layoutControlMain.Controls.Add(this.textEditKwotaVAT);
            this.layoutControlMain.Controls.Add(this.textEditKwota);
            this.layoutControlMain.Controls.Add(this.dateEditTerminPlatnosci);
            this.layoutControlMain.Controls.Add(this.dateEditDataRozrachunku);
            this.layoutControlMain.Controls.Add(this.xtraUserControlDokumentChooser1);
            this.layoutControlMain.Controls.Add(this.xtraUserControlKontrahentChooser1);
            this.layoutControlMain.Controls.Add(this.textEditNumerDokumentuRozrachunku);
            this.layoutControlMain.Controls.Add(this.radioGroupRodzajRozrachunku);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroupMain;
            this.layoutControlMain.Size = new System.Drawing.Size(545, 320);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "layoutControl1";
            // 
            // simpleButtonRozliczKwoteVATKwotowo
            // 
            this.simpleButtonRozliczKwoteVATKwotowo.Location = new System.Drawing.Point(369, 220);
            this.simpleButtonRozliczKwoteVATKwotowo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.simpleButtonRozliczKwoteVATKwotowo.Name = "simpleButtonRozliczKwoteVATKwotowo";
            this.simpleButtonRozliczKwoteVATKwotowo.Size = new System.Drawing.Size(145, 27);
            this.simpleButtonRozliczKwoteVATKwotowo.StyleController = this.layoutControlMain;
            this.simpleButtonRozliczKwoteVATKwotowo.TabIndex = 17;
            this.simpleButtonRozliczKwoteVATKwotowo.Text = "Rozlicz całość kwotowo";
            this.simpleButtonRozliczKwoteVATKwotowo.Click += new System.EventHandler(this.simpleButtonRozliczKwoteVATKwotowo_Click);
            // 
            // simpleButtonRozliczKwoteKwotowo
            // 
            this.simpleButtonRozliczKwoteKwotowo.Location = new System.Drawing.Point(369, 187);
            this.simpleButtonRozliczKwoteKwotowo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.simpleButtonRozliczKwoteKwotowo.Name = "simpleButtonRozliczKwoteKwotowo";
            this.simpleButtonRozliczKwoteKwotowo.Size = new System.Drawing.Size(145, 27);
            this.simpleButtonRozliczKwoteKwotowo.StyleController = this.layoutControlMain;
            this.simpleButtonRozliczKwoteKwotowo.TabIndex = 16;
            this.simpleButtonRozliczKwoteKwotowo.Text = "Rozlicz całość kwotowo";
            this.simpleButtonRozliczKwoteKwotowo.Click += new System.EventHandler(this.simpleButtonRozliczKwoteKwotowo_Click);
            // 
            // textEditKwotaVATRozliczona
            // 
            this.textEditKwotaVATRozliczona.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRozrachunekDetails, "KwotaVATRozliczona", true));
            this.textEditKwotaVATRozliczona.Location = new System.Drawing.Point(180, 215);
            this.textEditKwotaVATRozliczona.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditKwotaVATRozliczona.Name = "textEditKwotaVATRozliczona";
            this.textEditKwotaVATRozliczona.Properties.DisplayFormat.FormatString = "N2";
            this.textEditKwotaVATRozliczona.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditKwotaVATRozliczona.Properties.EditFormat.FormatString = "N2";
            this.textEditKwotaVATRozliczona.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditKwotaVATRozliczona.Size = new System.Drawing.Size(334, 22);
            this.textEditKwotaVATRozliczona.StyleController = this.layoutControlMain;
            this.textEditKwotaVATRozliczona.TabIndex = 15;
            this.textEditKwotaVATRozliczona.EditValueChanged += new System.EventHandler(this.textEditKwotaVATRozliczona_EditValueChanged);
            // 
            // textEditKwotaRozliczona
            // 
            this.textEditKwotaRozliczona.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRozrachunekDetails, "KwotaRozliczona", true));
            this.textEditKwotaRozliczona.Location = new System.Drawing.Point(180, 187);
            this.textEditKwotaRozliczona.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditKwotaRozliczona.Name = "textEditKwotaRozliczona";
            this.textEditKwotaRozliczona.Properties.DisplayFormat.FormatString = "N2";
            this.textEditKwotaRozliczona.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditKwotaRozliczona.Properties.EditFormat.FormatString = "N2";
            this.textEditKwotaRozliczona.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditKwotaRozliczona.Size = new System.Drawing.Size(334, 22);
            this.textEditKwotaRozliczona.StyleController = this.layoutControlMain;
            this.textEditKwotaRozliczona.TabIndex = 14;
            this.textEditKwotaRozliczona.EditValueChanged += new System.EventHandler(this.textEditKwotaRozliczona_EditValueChanged);
            // 
            // textEditKwotaVATPozostala
            // 
            this.textEditKwotaVATPozostala.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRozrachunekDetails, "KwotaVATPozostala", true));
            this.textEditKwotaVATPozostala.Location = new System.Drawing.Point(180, 215);
            this.textEditKwotaVATPozostala.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditKwotaVATPozostala.Name = "textEditKwotaVATPozostala";
            this.textEditKwotaVATPozostala.Properties.DisplayFormat.FormatString = "N2";
            this.textEditKwotaVATPozostala.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditKwotaVATPozostala.Properties.EditFormat.FormatString = "N2";
            this.textEditKwotaVATPozostala.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditKwotaVATPozostala.Properties.ReadOnly = true;
            this.textEditKwotaVATPozostala.Size = new System.Drawing.Size(334, 22);
            this.textEditKwotaVATPozostala.StyleController = this.layoutControlMain;
            this.textEditKwotaVATPozostala.TabIndex = 13;
            // 
            // textEditKwotaPozostala
            // 
            this.textEditKwotaPozostala.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRozrachunekDetails, "KwotaPozostala", true));
            this.textEditKwotaPozostala.Location = new System.Drawing.Point(180, 187);
            this.textEditKwotaPozostala.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditKwotaPozostala.Name = "textEditKwotaPozostala";
            this.textEditKwotaPozostala.Properties.DisplayFormat.FormatString = "N2";
            this.textEditKwotaPozostala.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditKwotaPozostala.Properties.EditFormat.FormatString = "N2";
            this.textEditKwotaPozostala.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditKwotaPozostala.Properties.ReadOnly = true;
            this.textEditKwotaPozostala.Size = new System.Drawing.Size(334, 22);
            this.textEditKwotaPozostala.StyleController = this.layoutControlMain;
            this.textEditKwotaPozostala.TabIndex = 12;
            // 
            // textEditKwotaVAT
            // 
            this.textEditKwotaVAT.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRozrachunekDetails, "KwotaVAT", true));
            this.textEditKwotaVAT.Location = new System.Drawing.Point(180, 220);
            this.textEditKwotaVAT.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditKwotaVAT.Name = "textEditKwotaVAT";
            this.textEditKwotaVAT.Properties.DisplayFormat.FormatString = "N2";
            this.textEditKwotaVAT.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditKwotaVAT.Properties.EditFormat.FormatString = "N2";
            this.textEditKwotaVAT.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditKwotaVAT.Size = new System.Drawing.Size(183, 22);
            this.textEditKwotaVAT.StyleController = this.layoutControlMain;
            this.textEditKwotaVAT.TabIndex = 11;
            this.textEditKwotaVAT.EditValueChanged += new System.EventHandler(this.textEditKwotaVAT_EditValueChanged);
            // 
            // textEditKwota
            // 
            this.textEditKwota.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRozrachunekDetails, "Kwota", true));
            this.textEditKwota.Location = new System.Drawing.Point(180, 187);
            this.textEditKwota.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditKwota.Name = "textEditKwota";
            this.textEditKwota.Properties.DisplayFormat.FormatString = "N2";
            this.textEditKwota.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditKwota.Properties.EditFormat.FormatString = "N2";
            this.textEditKwota.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditKwota.Size = new System.Drawing.Size(183, 22);
            this.textEditKwota.StyleController = this.layoutControlMain;
            this.textEditKwota.TabIndex = 10;
            this.textEditKwota.EditValueChanged += new System.EventHandler(this.textEditKwota_EditValueChanged);
            // 
            // dateEditTerminPlatnosci
            // 
            this.dateEditTerminPlatnosci.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRozrachunekDetails, "TerminPlatnosci", true));
            this.dateEditTerminPlatnosci.EditValue = null;
            this.dateEditTerminPlatnosci.Location = new System.Drawing.Point(434, 117);
            this.dateEditTerminPlatnosci.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dateEditTerminPlatnosci.Name = "dateEditTerminPlatnosci";
            this.dateEditTerminPlatnosci.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditTerminPlatnosci.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditTerminPlatnosci.Size = new System.Drawing.Size(95, 22);
            this.dateEditTerminPlatnosci.StyleController = this.layoutControlMain;
            this.dateEditTerminPlatnosci.TabIndex = 9;
            // 
            // dateEditDataRozrachunku
            // 
            this.dateEditDataRozrachunku.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRozrachunekDetails, "DataRozrachunku", true));
            this.dateEditDataRozrachunku.EditValue = null;
            this.dateEditDataRozrachunku.Location = new System.Drawing.Point(165, 117);
            this.dateEditDataRozrachunku.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dateEditDataRozrachunku.Name = "dateEditDataRozrachunku";
            this.dateEditDataRozrachunku.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditDataRozrachunku.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditDataRozrachunku.Size = new System.Drawing.Size(114, 22);
            this.dateEditDataRozrachunku.StyleController = this.layoutControlMain;
            this.dateEditDataRozrachunku.TabIndex = 8;
            // 
            // xtraUserControlDokumentChooser1
            // 
            this.xtraUserControlDokumentChooser1.DetailsButtonShown = true;
            this.xtraUserControlDokumentChooser1.ItemLabel = "Kontrahent";
            this.xtraUserControlDokumentChooser1.Location = new System.Drawing.Point(165, 83);
            this.xtraUserControlDokumentChooser1.Margin = new System.Windows.Forms.Padding(0);
            this.xtraUserControlDokumentChooser1.Name = "xtraUserControlDokumentChooser1";
            this.xtraUserControlDokumentChooser1.SearchByKontrahentId = null;
            this.xtraUserControlDokumentChooser1.SelectedItem = null;
            this.xtraUserControlDokumentChooser1.Size = new System.Drawing.Size(114, 28);
            this.xtraUserControlDokumentChooser1.TabIndex = 7;
            // 
            // xtraUserControlKontrahentChooser1
            // 
            this.xtraUserControlKontrahentChooser1.AddButtonShown = false;
            this.xtraUserControlKontrahentChooser1.ShowButtonShown = true;
            this.xtraUserControlKontrahentChooser1.ItemLabel = "Kontrahent";
            this.xtraUserControlKontrahentChooser1.Location = new System.Drawing.Point(165, 45);
            this.xtraUserControlKontrahentChooser1.Margin = new System.Windows.Forms.Padding(0);
            this.xtraUserControlKontrahentChooser1.Name = "xtraUserControlKontrahentChooser1";
            this.xtraUserControlKontrahentChooser1.SelectedItem = null;
            this.xtraUserControlKontrahentChooser1.Size = new System.Drawing.Size(364, 32);
            this.xtraUserControlKontrahentChooser1.TabIndex = 6;
            // 
            // textEditNumerDokumentuRozrachunku
            // 
            this.textEditNumerDokumentuRozrachunku.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRozrachunekDetails, "NumerDokumentuRozrachunku", true));
            this.textEditNumerDokumentuRozrachunku.Location = new System.Drawing.Point(434, 83);
            this.textEditNumerDokumentuRozrachunku.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditNumerDokumentuRozrachunku.Name = "textEditNumerDokumentuRozrachunku";
            this.textEditNumerDokumentuRozrachunku.Size = new System.Drawing.Size(95, 22);
            this.textEditNumerDokumentuRozrachunku.StyleController = this.layoutControlMain;
            this.textEditNumerDokumentuRozrachunku.TabIndex = 5;
            // 
            // radioGroupRodzajRozrachunku
            // 
            this.radioGroupRodzajRozrachunku.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRozrachunekDetails, "RodzajRozrachunku", true));
            this.radioGroupRodzajRozrachunku.Location = new System.Drawing.Point(165, 16);
            this.radioGroupRodzajRozrachunku.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radioGroupRodzajRozrachunku.Name = "radioGroupRodzajRozrachunku";
            this.radioGroupRodzajRozrachunku.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("N", "N - Należność"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Z", "Z - Zobowiązanie")});
            this.radioGroupRodzajRozrachunku.Size = new System.Drawing.Size(364, 23);
            this.radioGroupRodzajRozrachunku.StyleController = this.layoutControlMain;
            this.radioGroupRodzajRozrachunku.TabIndex = 4;
            // 
            // layoutControlGroupMain
            // 
            this.layoutControlGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupMain.GroupBordersVisible = false;
            this.layoutControlGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemRodzajRozrachunku,
            this.layoutControlItemNumerDokumentuRozrachunku,
            this.layoutControlItemKontrahentId,
            this.layoutControlItemDokumentRozrachunkuId,
            this.emptySpaceItem1,
            this.layoutControlItemDataRozrachunku,
            this.layoutControlItemTerminPlatnosci,
            this.tabbedControlGroupTabsKwoty});
            this.layoutControlGroupMain.Name = "layoutControlGroupMain";
            this.layoutControlGroupMain.Size = new System.Drawing.Size(545, 320);
            this.layoutControlGroupMain.TextVisible = false;
            // 
            // layoutControlItemRodzajRozrachunku
            // 
            this.layoutControlItemRodzajRozrachunku.Control = this.radioGroupRodzajRozrachunku;
            this.layoutControlItemRodzajRozrachunku.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemRodzajRozrachunku.MaxSize = new System.Drawing.Size(0, 29);
            this.layoutControlItemRodzajRozrachunku.MinSize = new System.Drawing.Size(159, 29);
            this.layoutControlItemRodzajRozrachunku.Name = "layoutControlItemRodzajRozrachunku";
            this.layoutControlItemRodzajRozrachunku.Size = new System.Drawing.Size(519, 29);
            this.layoutControlItemRodzajRozrachunku.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemRodzajRozrachunku.Text = "Rodzaj rozrachunku";
            this.layoutControlItemRodzajRozrachunku.TextSize = new System.Drawing.Size(146, 16);
            // 
            // layoutControlItemNumerDokumentuRozrachunku
            // 
            this.layoutControlItemNumerDokumentuRozrachunku.Control = this.textEditNumerDokumentuRozrachunku;
            this.layoutControlItemNumerDokumentuRozrachunku.Location = new System.Drawing.Point(269, 67);
            this.layoutControlItemNumerDokumentuRozrachunku.Name = "layoutControlItemNumerDokumentuRozrachunku";
            this.layoutControlItemNumerDokumentuRozrachunku.Size = new System.Drawing.Size(250, 34);
            this.layoutControlItemNumerDokumentuRozrachunku.Text = "Nr dok. rozrachunku";
            this.layoutControlItemNumerDokumentuRozrachunku.TextSize = new System.Drawing.Size(146, 16);
            // 
            // layoutControlItemKontrahentId
            // 
            this.layoutControlItemKontrahentId.Control = this.xtraUserControlKontrahentChooser1;
            this.layoutControlItemKontrahentId.Location = new System.Drawing.Point(0, 29);
            this.layoutControlItemKontrahentId.MaxSize = new System.Drawing.Size(0, 38);
            this.layoutControlItemKontrahentId.MinSize = new System.Drawing.Size(211, 38);
            this.layoutControlItemKontrahentId.Name = "layoutControlItemKontrahentId";
            this.layoutControlItemKontrahentId.Size = new System.Drawing.Size(519, 38);
            this.layoutControlItemKontrahentId.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemKontrahentId.Text = "Kontrahent";
            this.layoutControlItemKontrahentId.TextSize = new System.Drawing.Size(146, 16);
            // 
            // layoutControlItemDokumentRozrachunkuId
            // 
            this.layoutControlItemDokumentRozrachunkuId.Control = this.xtraUserControlDokumentChooser1;
            this.layoutControlItemDokumentRozrachunkuId.Location = new System.Drawing.Point(0, 67);
            this.layoutControlItemDokumentRozrachunkuId.Name = "layoutControlItemDokumentRozrachunkuId";
            this.layoutControlItemDokumentRozrachunkuId.Size = new System.Drawing.Size(269, 34);
            this.layoutControlItemDokumentRozrachunkuId.Text = "Powiązany dok. handlowy";
            this.layoutControlItemDokumentRozrachunkuId.TextSize = new System.Drawing.Size(146, 16);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 252);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(519, 42);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemDataRozrachunku
            // 
            this.layoutControlItemDataRozrachunku.Control = this.dateEditDataRozrachunku;
            this.layoutControlItemDataRozrachunku.Location = new System.Drawing.Point(0, 101);
            this.layoutControlItemDataRozrachunku.Name = "layoutControlItemDataRozrachunku";
            this.layoutControlItemDataRozrachunku.Size = new System.Drawing.Size(269, 28);
            this.layoutControlItemDataRozrachunku.Text = "Data rozrachunku";
            this.layoutControlItemDataRozrachunku.TextSize = new System.Drawing.Size(146, 16);
            // 
            // layoutControlItemTerminPlatnosci
            // 
            this.layoutControlItemTerminPlatnosci.Control = this.dateEditTerminPlatnosci;
            this.layoutControlItemTerminPlatnosci.Location = new System.Drawing.Point(269, 101);
            this.layoutControlItemTerminPlatnosci.Name = "layoutControlItemTerminPlatnosci";
            this.layoutControlItemTerminPlatnosci.Size = new System.Drawing.Size(250, 28);
            this.layoutControlItemTerminPlatnosci.Text = "Termin płatności";
            this.layoutControlItemTerminPlatnosci.TextSize = new System.Drawing.Size(146, 16);
            // 
            // tabbedControlGroupTabsKwoty
            // 
            this.tabbedControlGroupTabsKwoty.Location = new System.Drawing.Point(0, 129);
            this.tabbedControlGroupTabsKwoty.Name = "tabbedControlGroupTabsKwoty";
            this.tabbedControlGroupTabsKwoty.SelectedTabPage = this.layoutControlGroupKwota;
            this.tabbedControlGroupTabsKwoty.SelectedTabPageIndex = 0;
            this.tabbedControlGroupTabsKwoty.Size = new System.Drawing.Size(519, 123);
            this.tabbedControlGroupTabsKwoty.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupKwota,
            this.layoutControlGroupKwotaRozliczona,
            this.layoutControlGroupKwotaPozostala});
            // 
            // layoutControlGroupKwota
            // 
            this.layoutControlGroupKwota.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemKwota,
            this.layoutControlItemKwotaVAT,
            this.layoutControlItem1,
            this.layoutControlItem2});
            this.layoutControlGroupKwota.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupKwota.Name = "layoutControlGroupKwota";
            this.layoutControlGroupKwota.Size = new System.Drawing.Size(489, 66);
            this.layoutControlGroupKwota.Text = "Kwota";
            // 
            // layoutControlItemKwota
            // 
            this.layoutControlItemKwota.Control = this.textEditKwota;
            this.layoutControlItemKwota.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemKwota.Name = "layoutControlItemKwota";
            this.layoutControlItemKwota.Size = new System.Drawing.Size(338, 33);
            this.layoutControlItemKwota.Text = "Kwota";
            this.layoutControlItemKwota.TextSize = new System.Drawing.Size(146, 16);
            // 
            // layoutControlItemKwotaVAT
            // 
            this.layoutControlItemKwotaVAT.Control = this.textEditKwotaVAT;
            this.layoutControlItemKwotaVAT.Location = new System.Drawing.Point(0, 33);
            this.layoutControlItemKwotaVAT.Name = "layoutControlItemKwotaVAT";
            this.layoutControlItemKwotaVAT.Size = new System.Drawing.Size(338, 33);
            this.layoutControlItemKwotaVAT.Text = "Kwota VAT";
            this.layoutControlItemKwotaVAT.TextSize = new System.Drawing.Size(146, 16);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.simpleButtonRozliczKwoteKwotowo;
            this.layoutControlItem1.Location = new System.Drawing.Point(338, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(151, 33);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.simpleButtonRozliczKwoteVATKwotowo;
            this.layoutControlItem2.Location = new System.Drawing.Point(338, 33);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(151, 33);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlGroupKwotaRozliczona
            // 
            this.layoutControlGroupKwotaRozliczona.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemKwotaRozliczona,
            this.layoutControlItemKwotaVATRozliczona});
            this.layoutControlGroupKwotaRozliczona.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupKwotaRozliczona.Name = "layoutControlGroupKwotaRozliczona";
            this.layoutControlGroupKwotaRozliczona.Size = new System.Drawing.Size(489, 66);
            this.layoutControlGroupKwotaRozliczona.Text = "Kwota rozliczona";
            // 
            // layoutControlItemKwotaRozliczona
            // 
            this.layoutControlItemKwotaRozliczona.Control = this.textEditKwotaRozliczona;
            this.layoutControlItemKwotaRozliczona.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemKwotaRozliczona.Name = "layoutControlItemKwotaRozliczona";
            this.layoutControlItemKwotaRozliczona.Size = new System.Drawing.Size(489, 28);
            this.layoutControlItemKwotaRozliczona.Text = "Kwota";
            this.layoutControlItemKwotaRozliczona.TextSize = new System.Drawing.Size(146, 16);
            // 
            // layoutControlItemKwotaVATRozliczona
            // 
            this.layoutControlItemKwotaVATRozliczona.Control = this.textEditKwotaVATRozliczona;
            this.layoutControlItemKwotaVATRozliczona.Location = new System.Drawing.Point(0, 28);
            this.layoutControlItemKwotaVATRozliczona.Name = "layoutControlItemKwotaVATRozliczona";
            this.layoutControlItemKwotaVATRozliczona.Size = new System.Drawing.Size(489, 38);
            this.layoutControlItemKwotaVATRozliczona.Text = "Kwota VAT";
            this.layoutControlItemKwotaVATRozliczona.TextSize = new System.Drawing.Size(146, 16);
            // 
            // layoutControlGroupKwotaPozostala
            // 
            this.layoutControlGroupKwotaPozostala.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemKwotaPozostala,
            this.layoutControlItemKwotaVATPozostala});
            this.layoutControlGroupKwotaPozostala.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupKwotaPozostala.Name = "layoutControlGroupKwotaPozostala";
            this.layoutControlGroupKwotaPozostala.Size = new System.Drawing.Size(489, 66);
            this.layoutControlGroupKwotaPozostala.Text = "Kwota pozostała";
            // 
            // layoutControlItemKwotaPozostala
            // 
            this.layoutControlItemKwotaPozostala.Control = this.textEditKwotaPozostala;
            this.layoutControlItemKwotaPozostala.CustomizationFormText = "Kwota";
            this.layoutControlItemKwotaPozostala.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemKwotaPozostala.Name = "layoutControlItemKwotaPozostala";
            this.layoutControlItemKwotaPozostala.Size = new System.Drawing.Size(489, 28);
            this.layoutControlItemKwotaPozostala.Text = "Kwota";
            this.layoutControlItemKwotaPozostala.TextSize = new System.Drawing.Size(146, 16);
            // 
            // layoutControlItemKwotaVATPozostala
            // 
            this.layoutControlItemKwotaVATPozostala.Control = this.textEditKwotaVATPozostala;
            this.layoutControlItemKwotaVATPozostala.Location = new System.Drawing.Point(0, 28);
            this.layoutControlItemKwotaVATPozostala.Name = "layoutControlItemKwotaVATPozostala";
            this.layoutControlItemKwotaVATPozostala.Size = new System.Drawing.Size(489, 38);
            this.layoutControlItemKwotaVATPozostala.Text = "Kwota VAT";
            this.layoutControlItemKwotaVATPozostala.TextSize = new System.Drawing.Size(146, 16);
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            // 
            // XtraUserControlRozrachunekDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControlMain);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "XtraUserControlRozrachunekDetails";
            this.Size = new System.Drawing.Size(545, 320);
            this.Load += new System.EventHandler(this.XtraUserControlRozrachunekDetails_Load);
            this.Validating += new System.ComponentModel.CancelEventHandler(this.XtraUserControlRozrachunekDetails_Validating);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceRozrachunekDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditKwotaVATRozliczona.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKwotaRozliczona.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKwotaVATPozostala.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKwotaPozostala.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKwotaVAT.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKwota.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTerminPlatnosci.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTerminPlatnosci.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataRozrachunku.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataRozrachunku.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNumerDokumentuRozrachunku.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupRodzajRozrachunku.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRodzajRozrachunku)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNumerDokumentuRozrachunku)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKontrahentId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDokumentRozrachunkuId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataRozrachunku)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTerminPlatnosci)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroupTabsKwoty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupKwota)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKwota)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKwotaVAT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupKwotaRozliczona)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKwotaRozliczona)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKwotaVATRozliczona)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupKwotaPozostala)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKwotaPozostala)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKwotaVATPozostala)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource bindingSourceRozrachunekDetails;
        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMain;
        private DevExpress.XtraEditors.RadioGroup radioGroupRodzajRozrachunku;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemRodzajRozrachunku;
        private Dokumenty.XtraUserControlDokumentChooser xtraUserControlDokumentChooser1;
        private Kontrahenci.XtraUserControlKontrahentChooser xtraUserControlKontrahentChooser1;
        private DevExpress.XtraEditors.TextEdit textEditNumerDokumentuRozrachunku;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNumerDokumentuRozrachunku;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKontrahentId;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDokumentRozrachunkuId;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.DateEdit dateEditTerminPlatnosci;
        private DevExpress.XtraEditors.DateEdit dateEditDataRozrachunku;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDataRozrachunku;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTerminPlatnosci;
        private DevExpress.XtraEditors.TextEdit textEditKwotaVAT;
        private DevExpress.XtraEditors.TextEdit textEditKwota;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroupTabsKwoty;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupKwota;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKwota;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKwotaVAT;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupKwotaPozostala;
        private DevExpress.XtraEditors.TextEdit textEditKwotaVATPozostala;
        private DevExpress.XtraEditors.TextEdit textEditKwotaPozostala;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKwotaPozostala;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKwotaVATPozostala;
        private DevExpress.XtraEditors.TextEdit textEditKwotaVATRozliczona;
        private DevExpress.XtraEditors.TextEdit textEditKwotaRozliczona;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupKwotaRozliczona;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKwotaRozliczona;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKwotaVATRozliczona;
        private DevExpress.XtraEditors.SimpleButton simpleButtonRozliczKwoteVATKwotowo;
        private DevExpress.XtraEditors.SimpleButton simpleButtonRozliczKwoteKwotowo;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
    }
}
