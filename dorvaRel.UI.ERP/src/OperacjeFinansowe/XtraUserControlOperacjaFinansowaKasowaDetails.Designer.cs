namespace dorvaRel.UI.ERP.OperacjeFinansowe
{
	partial class XtraUserControlOperacjaFinansowaKasowaDetails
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
			this.bindingSourceOperacjaFinansowaKasowaDetails = new System.Windows.Forms.BindingSource(this.components);
			this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
			this.lookUpEditRozliczono = new DevExpress.XtraEditors.LookUpEdit();
			this.checkEditBezDanychKontrahenta = new DevExpress.XtraEditors.CheckEdit();
			this.xtraUserControlRejestrFinansowyChooser1 = new dorvaRel.UI.ERP.OperacjeFinansowe.XtraUserControlRejestrFinansowyChooser();
			this.labelControlOperacjaFinansowaTytul = new DevExpress.XtraEditors.LabelControl();
			this.xtraUserControlKontrahentChooser1 = new dorvaRel.UI.ERP.Kontrahenci.XtraUserControlKontrahentChooser();
			this.textEditTytulem = new DevExpress.XtraEditors.TextEdit();
			this.memoEditOpis = new DevExpress.XtraEditors.MemoEdit();
			this.spinEditKwotaVAT = new DevExpress.XtraEditors.SpinEdit();
			this.spinEditKwota = new DevExpress.XtraEditors.SpinEdit();
			this.dateEditDataKsiegowania = new DevExpress.XtraEditors.DateEdit();
			this.dateEditDataOperacji = new DevExpress.XtraEditors.DateEdit();
			this.textEditNumerWewnetrznySuffix = new DevExpress.XtraEditors.TextEdit();
			this.textEditNumerWewnetrznyNumer = new DevExpress.XtraEditors.TextEdit();
			this.textEditNumerWewnetrznyPrefix = new DevExpress.XtraEditors.TextEdit();
			this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItemNumerWewnetrznyPrefix = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItemNumerWewnetrznyNumer = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItemNumerWewnetrznySuffix = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlGroupOpis = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItemTytulem = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItemOpis = new DevExpress.XtraLayout.LayoutControlItem();
			this.tabbedControlGroup1 = new DevExpress.XtraLayout.TabbedControlGroup();
			this.layoutControlGroupOgolne = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItemKontrahent = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItemKwotaVAT = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItemDataOperacji = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItemRejestrFinansowy = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItemDataKsiegowania = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItemKwota = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItemRozliczono = new DevExpress.XtraLayout.LayoutControlItem();
			this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceOperacjaFinansowaKasowaDetails)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
			this.layoutControlMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditRozliczono.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditBezDanychKontrahenta.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditTytulem.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.memoEditOpis.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditKwotaVAT.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditKwota.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditDataKsiegowania.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditDataKsiegowania.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditDataOperacji.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditDataOperacji.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditNumerWewnetrznySuffix.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditNumerWewnetrznyNumer.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditNumerWewnetrznyPrefix.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNumerWewnetrznyPrefix)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNumerWewnetrznyNumer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNumerWewnetrznySuffix)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupOpis)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTytulem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOpis)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupOgolne)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKontrahent)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKwotaVAT)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataOperacji)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRejestrFinansowy)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataKsiegowania)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKwota)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRozliczono)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
			this.SuspendLayout();
			// 
			// bindingSourceOperacjaFinansowaKasowaDetails
			// 
			this.bindingSourceOperacjaFinansowaKasowaDetails.DataSource = typeof(dorvaRel.ORM.Models.OperacjeFinansowe.OperacjaFinansowaKasowaDetails);
			// 
			// layoutControlMain
			// 
			this.layoutControlMain.AllowCustomization = false;
			this.layoutControlMain.Controls.Add(this.lookUpEditRozliczono);
			this.layoutControlMain.Controls.Add(this.checkEditBezDanychKontrahenta);
			this.layoutControlMain.Controls.Add(this.xtraUserControlRejestrFinansowyChooser1);
			this.layoutControlMain.Controls.Add(this.labelControlOperacjaFinansowaTytul);
			this.layoutControlMain.Controls.Add(this.xtraUserControlKontrahentChooser1);
			this.layoutControlMain.Controls.Add(this.textEditTytulem);
			this.layoutControlMain.Controls.Add(this.memoEditOpis);
			this.layoutControlMain.Controls.Add(this.spinEditKwotaVAT);
			this.layoutControlMain.Controls.Add(this.spinEditKwota);
			this.layoutControlMain.Controls.Add(this.dateEditDataKsiegowania);
			this.layoutControlMain.Controls.Add(this.dateEditDataOperacji);
			this.layoutControlMain.Controls.Add(this.textEditNumerWewnetrznySuffix);
			this.layoutControlMain.Controls.Add(this.textEditNumerWewnetrznyNumer);
			this.layoutControlMain.Controls.Add(this.textEditNumerWewnetrznyPrefix);
			this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
			this.layoutControlMain.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.layoutControlMain.Name = "layoutControlMain";
			this.layoutControlMain.Root = this.layoutControlGroup1;
			this.layoutControlMain.Size = new System.Drawing.Size(700, 443);
			this.layoutControlMain.TabIndex = 0;
			this.layoutControlMain.Text = "Okno";
			// 
			// lookUpEditRozliczono
			// 
			this.lookUpEditRozliczono.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceOperacjaFinansowaKasowaDetails, "Rozliczono", true));
			this.lookUpEditRozliczono.Location = new System.Drawing.Point(139, 249);
			this.lookUpEditRozliczono.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.lookUpEditRozliczono.Name = "lookUpEditRozliczono";
			this.lookUpEditRozliczono.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lookUpEditRozliczono.Properties.NullText = "(Nieokreślony)";
			this.lookUpEditRozliczono.Size = new System.Drawing.Size(509, 22);
			this.lookUpEditRozliczono.StyleController = this.layoutControlMain;
			this.lookUpEditRozliczono.TabIndex = 17;
			// 
			// checkEditBezDanychKontrahenta
			// 
			this.checkEditBezDanychKontrahenta.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceOperacjaFinansowaKasowaDetails, "BezDanychKontrahenta", true));
			this.checkEditBezDanychKontrahenta.Location = new System.Drawing.Point(489, 215);
			this.checkEditBezDanychKontrahenta.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.checkEditBezDanychKontrahenta.Name = "checkEditBezDanychKontrahenta";
			this.checkEditBezDanychKontrahenta.Properties.Caption = "Bez danych kontrahenta";
			this.checkEditBezDanychKontrahenta.Size = new System.Drawing.Size(159, 20);
			this.checkEditBezDanychKontrahenta.StyleController = this.layoutControlMain;
			this.checkEditBezDanychKontrahenta.TabIndex = 16;
			this.checkEditBezDanychKontrahenta.CheckedChanged += new System.EventHandler(this.checkEditBezDanychKontrahenta_CheckedChanged);
			// 
			// xtraUserControlRejestrFinansowyChooser1
			// 
			this.xtraUserControlRejestrFinansowyChooser1.AddButtonShown = true;
			this.xtraUserControlRejestrFinansowyChooser1.EditButtonShown = true;
			this.xtraUserControlRejestrFinansowyChooser1.ItemLabel = "layoutControlItemRejestrFinansowy";
			this.xtraUserControlRejestrFinansowyChooser1.Location = new System.Drawing.Point(139, 121);
			this.xtraUserControlRejestrFinansowyChooser1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this.xtraUserControlRejestrFinansowyChooser1.Name = "xtraUserControlRejestrFinansowyChooser1";
			this.xtraUserControlRejestrFinansowyChooser1.SelectedItem = null;
			this.xtraUserControlRejestrFinansowyChooser1.Size = new System.Drawing.Size(509, 32);
			this.xtraUserControlRejestrFinansowyChooser1.TabIndex = 15;
			// 
			// labelControlOperacjaFinansowaTytul
			// 
			this.labelControlOperacjaFinansowaTytul.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.labelControlOperacjaFinansowaTytul.Appearance.Options.UseFont = true;
			this.labelControlOperacjaFinansowaTytul.Location = new System.Drawing.Point(16, 16);
			this.labelControlOperacjaFinansowaTytul.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.labelControlOperacjaFinansowaTytul.Name = "labelControlOperacjaFinansowaTytul";
			this.labelControlOperacjaFinansowaTytul.Size = new System.Drawing.Size(88, 29);
			this.labelControlOperacjaFinansowaTytul.StyleController = this.layoutControlMain;
			this.labelControlOperacjaFinansowaTytul.TabIndex = 14;
			this.labelControlOperacjaFinansowaTytul.Text = "KP / KW";
			// 
			// xtraUserControlKontrahentChooser1
			// 
			this.xtraUserControlKontrahentChooser1.AddButtonShown = false;
			this.xtraUserControlKontrahentChooser1.ShowButtonShown = true;
			this.xtraUserControlKontrahentChooser1.ItemLabel = "Kontrahent";
			this.xtraUserControlKontrahentChooser1.Location = new System.Drawing.Point(139, 215);
			this.xtraUserControlKontrahentChooser1.Margin = new System.Windows.Forms.Padding(0);
			this.xtraUserControlKontrahentChooser1.Name = "xtraUserControlKontrahentChooser1";
			this.xtraUserControlKontrahentChooser1.SelectedItem = null;
			this.xtraUserControlKontrahentChooser1.Size = new System.Drawing.Size(344, 28);
			this.xtraUserControlKontrahentChooser1.TabIndex = 13;
			// 
			// textEditTytulem
			// 
			this.textEditTytulem.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceOperacjaFinansowaKasowaDetails, "Tytulem", true));
			this.textEditTytulem.Location = new System.Drawing.Point(31, 349);
			this.textEditTytulem.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.textEditTytulem.Name = "textEditTytulem";
			this.textEditTytulem.Size = new System.Drawing.Size(617, 22);
			this.textEditTytulem.StyleController = this.layoutControlMain;
			this.textEditTytulem.TabIndex = 12;
			// 
			// memoEditOpis
			// 
			this.memoEditOpis.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceOperacjaFinansowaKasowaDetails, "Opis", true));
			this.memoEditOpis.Location = new System.Drawing.Point(31, 396);
			this.memoEditOpis.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.memoEditOpis.Name = "memoEditOpis";
			this.memoEditOpis.Size = new System.Drawing.Size(617, 22);
			this.memoEditOpis.StyleController = this.layoutControlMain;
			this.memoEditOpis.TabIndex = 11;
			// 
			// spinEditKwotaVAT
			// 
			this.spinEditKwotaVAT.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceOperacjaFinansowaKasowaDetails, "KwotaVAT", true));
			this.spinEditKwotaVAT.EditValue = new decimal(new int[] {
			0,
			0,
			0,
			0});
			this.spinEditKwotaVAT.Location = new System.Drawing.Point(429, 187);
			this.spinEditKwotaVAT.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.spinEditKwotaVAT.Name = "spinEditKwotaVAT";
			this.spinEditKwotaVAT.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.spinEditKwotaVAT.Properties.DisplayFormat.FormatString = "N2";
			this.spinEditKwotaVAT.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.spinEditKwotaVAT.Properties.EditFormat.FormatString = "N2";
			this.spinEditKwotaVAT.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.spinEditKwotaVAT.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
			this.spinEditKwotaVAT.Size = new System.Drawing.Size(219, 22);
			this.spinEditKwotaVAT.StyleController = this.layoutControlMain;
			this.spinEditKwotaVAT.TabIndex = 10;
			// 
			// spinEditKwota
			// 
			this.spinEditKwota.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceOperacjaFinansowaKasowaDetails, "Kwota", true));
			this.spinEditKwota.EditValue = new decimal(new int[] {
			0,
			0,
			0,
			0});
			this.spinEditKwota.Location = new System.Drawing.Point(139, 187);
			this.spinEditKwota.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.spinEditKwota.Name = "spinEditKwota";
			this.spinEditKwota.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.spinEditKwota.Properties.DisplayFormat.FormatString = "N2";
			this.spinEditKwota.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.spinEditKwota.Properties.EditFormat.FormatString = "N2";
			this.spinEditKwota.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.spinEditKwota.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
			this.spinEditKwota.Size = new System.Drawing.Size(176, 22);
			this.spinEditKwota.StyleController = this.layoutControlMain;
			this.spinEditKwota.TabIndex = 9;
			// 
			// dateEditDataKsiegowania
			// 
			this.dateEditDataKsiegowania.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceOperacjaFinansowaKasowaDetails, "DataKsiegowania", true));
			this.dateEditDataKsiegowania.EditValue = null;
			this.dateEditDataKsiegowania.Location = new System.Drawing.Point(429, 159);
			this.dateEditDataKsiegowania.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.dateEditDataKsiegowania.Name = "dateEditDataKsiegowania";
			this.dateEditDataKsiegowania.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateEditDataKsiegowania.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateEditDataKsiegowania.Size = new System.Drawing.Size(219, 22);
			this.dateEditDataKsiegowania.StyleController = this.layoutControlMain;
			this.dateEditDataKsiegowania.TabIndex = 8;
			// 
			// dateEditDataOperacji
			// 
			this.dateEditDataOperacji.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceOperacjaFinansowaKasowaDetails, "DataOperacji", true));
			this.dateEditDataOperacji.EditValue = null;
			this.dateEditDataOperacji.Location = new System.Drawing.Point(139, 159);
			this.dateEditDataOperacji.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.dateEditDataOperacji.Name = "dateEditDataOperacji";
			this.dateEditDataOperacji.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateEditDataOperacji.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateEditDataOperacji.Size = new System.Drawing.Size(176, 22);
			this.dateEditDataOperacji.StyleController = this.layoutControlMain;
			this.dateEditDataOperacji.TabIndex = 7;
			// 
			// textEditNumerWewnetrznySuffix
			// 
			this.textEditNumerWewnetrznySuffix.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceOperacjaFinansowaKasowaDetails, "NumerWewnetrznySuffix", true));
			this.textEditNumerWewnetrznySuffix.Location = new System.Drawing.Point(500, 51);
			this.textEditNumerWewnetrznySuffix.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.textEditNumerWewnetrznySuffix.Name = "textEditNumerWewnetrznySuffix";
			this.textEditNumerWewnetrznySuffix.Size = new System.Drawing.Size(163, 22);
			this.textEditNumerWewnetrznySuffix.StyleController = this.layoutControlMain;
			this.textEditNumerWewnetrznySuffix.TabIndex = 6;
			// 
			// textEditNumerWewnetrznyNumer
			// 
			this.textEditNumerWewnetrznyNumer.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceOperacjaFinansowaKasowaDetails, "NumerWewnetrznyNumer", true));
			this.textEditNumerWewnetrznyNumer.EditValue = "AUTO";
			this.textEditNumerWewnetrznyNumer.Location = new System.Drawing.Point(392, 51);
			this.textEditNumerWewnetrznyNumer.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.textEditNumerWewnetrznyNumer.Name = "textEditNumerWewnetrznyNumer";
			this.textEditNumerWewnetrznyNumer.Size = new System.Drawing.Size(102, 22);
			this.textEditNumerWewnetrznyNumer.StyleController = this.layoutControlMain;
			this.textEditNumerWewnetrznyNumer.TabIndex = 5;
			// 
			// textEditNumerWewnetrznyPrefix
			// 
			this.textEditNumerWewnetrznyPrefix.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceOperacjaFinansowaKasowaDetails, "NumerWewnetrznyPrefix", true));
			this.textEditNumerWewnetrznyPrefix.Location = new System.Drawing.Point(282, 51);
			this.textEditNumerWewnetrznyPrefix.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.textEditNumerWewnetrznyPrefix.Name = "textEditNumerWewnetrznyPrefix";
			this.textEditNumerWewnetrznyPrefix.Size = new System.Drawing.Size(104, 22);
			this.textEditNumerWewnetrznyPrefix.StyleController = this.layoutControlMain;
			this.textEditNumerWewnetrznyPrefix.TabIndex = 4;
			// 
			// layoutControlGroup1
			// 
			this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroup1.GroupBordersVisible = false;
			this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.layoutControlItemNumerWewnetrznyPrefix,
			this.layoutControlItemNumerWewnetrznyNumer,
			this.layoutControlItemNumerWewnetrznySuffix,
			this.emptySpaceItem2,
			this.layoutControlItem1,
			this.emptySpaceItem3,
			this.emptySpaceItem1,
			this.layoutControlGroupOpis,
			this.tabbedControlGroup1});
			this.layoutControlGroup1.Name = "layoutControlGroup1";
			this.layoutControlGroup1.Size = new System.Drawing.Size(679, 459);
			this.layoutControlGroup1.TextVisible = false;
			// 
			// layoutControlItemNumerWewnetrznyPrefix
			// 
			this.layoutControlItemNumerWewnetrznyPrefix.Control = this.textEditNumerWewnetrznyPrefix;
			this.layoutControlItemNumerWewnetrznyPrefix.Location = new System.Drawing.Point(158, 35);
			this.layoutControlItemNumerWewnetrznyPrefix.Name = "layoutControlItemNumerWewnetrznyPrefix";
			this.layoutControlItemNumerWewnetrznyPrefix.Size = new System.Drawing.Size(218, 28);
			this.layoutControlItemNumerWewnetrznyPrefix.Text = "Numer dokumentu";
			this.layoutControlItemNumerWewnetrznyPrefix.TextSize = new System.Drawing.Size(105, 16);
			// 
			// layoutControlItemNumerWewnetrznyNumer
			// 
			this.layoutControlItemNumerWewnetrznyNumer.Control = this.textEditNumerWewnetrznyNumer;
			this.layoutControlItemNumerWewnetrznyNumer.CustomizationFormText = "Numer wewnetrzny numer";
			this.layoutControlItemNumerWewnetrznyNumer.Location = new System.Drawing.Point(376, 35);
			this.layoutControlItemNumerWewnetrznyNumer.Name = "layoutControlItemNumerWewnetrznyNumer";
			this.layoutControlItemNumerWewnetrznyNumer.Size = new System.Drawing.Size(108, 28);
			this.layoutControlItemNumerWewnetrznyNumer.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItemNumerWewnetrznyNumer.TextVisible = false;
			// 
			// layoutControlItemNumerWewnetrznySuffix
			// 
			this.layoutControlItemNumerWewnetrznySuffix.Control = this.textEditNumerWewnetrznySuffix;
			this.layoutControlItemNumerWewnetrznySuffix.Location = new System.Drawing.Point(484, 35);
			this.layoutControlItemNumerWewnetrznySuffix.Name = "layoutControlItemNumerWewnetrznySuffix";
			this.layoutControlItemNumerWewnetrznySuffix.Size = new System.Drawing.Size(169, 28);
			this.layoutControlItemNumerWewnetrznySuffix.Text = "Numer wewnetrzny suffix";
			this.layoutControlItemNumerWewnetrznySuffix.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItemNumerWewnetrznySuffix.TextVisible = false;
			// 
			// emptySpaceItem2
			// 
			this.emptySpaceItem2.AllowHotTrack = false;
			this.emptySpaceItem2.Location = new System.Drawing.Point(0, 35);
			this.emptySpaceItem2.Name = "emptySpaceItem2";
			this.emptySpaceItem2.Size = new System.Drawing.Size(158, 28);
			this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem1
			// 
			this.layoutControlItem1.Control = this.labelControlOperacjaFinansowaTytul;
			this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem1.Name = "layoutControlItem1";
			this.layoutControlItem1.Size = new System.Drawing.Size(94, 35);
			this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem1.TextVisible = false;
			// 
			// emptySpaceItem3
			// 
			this.emptySpaceItem3.AllowHotTrack = false;
			this.emptySpaceItem3.Location = new System.Drawing.Point(94, 0);
			this.emptySpaceItem3.Name = "emptySpaceItem3";
			this.emptySpaceItem3.Size = new System.Drawing.Size(559, 35);
			this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
			// 
			// emptySpaceItem1
			// 
			this.emptySpaceItem1.AllowHotTrack = false;
			this.emptySpaceItem1.Location = new System.Drawing.Point(0, 423);
			this.emptySpaceItem1.Name = "emptySpaceItem1";
			this.emptySpaceItem1.Size = new System.Drawing.Size(653, 10);
			this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlGroupOpis
			// 
			this.layoutControlGroupOpis.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.layoutControlItemTytulem,
			this.layoutControlItemOpis});
			this.layoutControlGroupOpis.Location = new System.Drawing.Point(0, 276);
			this.layoutControlGroupOpis.Name = "layoutControlGroupOpis";
			this.layoutControlGroupOpis.Size = new System.Drawing.Size(653, 147);
			this.layoutControlGroupOpis.Text = "Szczegóły płatności";
			// 
			// layoutControlItemTytulem
			// 
			this.layoutControlItemTytulem.Control = this.textEditTytulem;
			this.layoutControlItemTytulem.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItemTytulem.Name = "layoutControlItemTytulem";
			this.layoutControlItemTytulem.Size = new System.Drawing.Size(623, 47);
			this.layoutControlItemTytulem.Text = "Tytułem";
			this.layoutControlItemTytulem.TextLocation = DevExpress.Utils.Locations.Top;
			this.layoutControlItemTytulem.TextSize = new System.Drawing.Size(105, 16);
			// 
			// layoutControlItemOpis
			// 
			this.layoutControlItemOpis.Control = this.memoEditOpis;
			this.layoutControlItemOpis.Location = new System.Drawing.Point(0, 47);
			this.layoutControlItemOpis.Name = "layoutControlItemOpis";
			this.layoutControlItemOpis.Size = new System.Drawing.Size(623, 47);
			this.layoutControlItemOpis.Text = "Opis operacji";
			this.layoutControlItemOpis.TextLocation = DevExpress.Utils.Locations.Top;
			this.layoutControlItemOpis.TextSize = new System.Drawing.Size(105, 16);
			// 
			// tabbedControlGroup1
			// 
			this.tabbedControlGroup1.Location = new System.Drawing.Point(0, 63);
			this.tabbedControlGroup1.Name = "tabbedControlGroup1";
			this.tabbedControlGroup1.SelectedTabPage = this.layoutControlGroupOgolne;
			this.tabbedControlGroup1.SelectedTabPageIndex = 0;
			this.tabbedControlGroup1.Size = new System.Drawing.Size(653, 213);
			this.tabbedControlGroup1.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.layoutControlGroupOgolne});
			// 
			// layoutControlGroupOgolne
			// 
			this.layoutControlGroupOgolne.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.layoutControlItemKontrahent,
			this.layoutControlItemKwotaVAT,
			this.layoutControlItemDataOperacji,
			this.layoutControlItemRejestrFinansowy,
			this.layoutControlItemDataKsiegowania,
			this.layoutControlItemKwota,
			this.layoutControlItem2,
			this.layoutControlItemRozliczono});
			this.layoutControlGroupOgolne.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroupOgolne.Name = "layoutControlGroupOgolne";
			this.layoutControlGroupOgolne.Size = new System.Drawing.Size(623, 156);
			this.layoutControlGroupOgolne.Text = "Ogólne";
			// 
			// layoutControlItemKontrahent
			// 
			this.layoutControlItemKontrahent.Control = this.xtraUserControlKontrahentChooser1;
			this.layoutControlItemKontrahent.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.layoutControlItemKontrahent.Location = new System.Drawing.Point(0, 94);
			this.layoutControlItemKontrahent.Name = "layoutControlItemKontrahent";
			this.layoutControlItemKontrahent.Size = new System.Drawing.Size(458, 34);
			this.layoutControlItemKontrahent.Text = "Kontrahent";
			this.layoutControlItemKontrahent.TextSize = new System.Drawing.Size(105, 16);
			// 
			// layoutControlItemKwotaVAT
			// 
			this.layoutControlItemKwotaVAT.Control = this.spinEditKwotaVAT;
			this.layoutControlItemKwotaVAT.Location = new System.Drawing.Point(290, 66);
			this.layoutControlItemKwotaVAT.Name = "layoutControlItemKwotaVAT";
			this.layoutControlItemKwotaVAT.Size = new System.Drawing.Size(333, 28);
			this.layoutControlItemKwotaVAT.Text = "Kwota VAT";
			this.layoutControlItemKwotaVAT.TextSize = new System.Drawing.Size(105, 16);
			// 
			// layoutControlItemDataOperacji
			// 
			this.layoutControlItemDataOperacji.Control = this.dateEditDataOperacji;
			this.layoutControlItemDataOperacji.Location = new System.Drawing.Point(0, 38);
			this.layoutControlItemDataOperacji.Name = "layoutControlItemDataOperacji";
			this.layoutControlItemDataOperacji.Size = new System.Drawing.Size(290, 28);
			this.layoutControlItemDataOperacji.Text = "Data operacji";
			this.layoutControlItemDataOperacji.TextSize = new System.Drawing.Size(105, 16);
			// 
			// layoutControlItemRejestrFinansowy
			// 
			this.layoutControlItemRejestrFinansowy.Control = this.xtraUserControlRejestrFinansowyChooser1;
			this.layoutControlItemRejestrFinansowy.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.layoutControlItemRejestrFinansowy.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItemRejestrFinansowy.MaxSize = new System.Drawing.Size(0, 38);
			this.layoutControlItemRejestrFinansowy.MinSize = new System.Drawing.Size(170, 38);
			this.layoutControlItemRejestrFinansowy.Name = "layoutControlItemRejestrFinansowy";
			this.layoutControlItemRejestrFinansowy.Size = new System.Drawing.Size(623, 38);
			this.layoutControlItemRejestrFinansowy.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItemRejestrFinansowy.Text = "Rejestr finansowy";
			this.layoutControlItemRejestrFinansowy.TextSize = new System.Drawing.Size(105, 16);
			// 
			// layoutControlItemDataKsiegowania
			// 
			this.layoutControlItemDataKsiegowania.Control = this.dateEditDataKsiegowania;
			this.layoutControlItemDataKsiegowania.Location = new System.Drawing.Point(290, 38);
			this.layoutControlItemDataKsiegowania.Name = "layoutControlItemDataKsiegowania";
			this.layoutControlItemDataKsiegowania.Size = new System.Drawing.Size(333, 28);
			this.layoutControlItemDataKsiegowania.Text = "Data księgowania";
			this.layoutControlItemDataKsiegowania.TextSize = new System.Drawing.Size(105, 16);
			// 
			// layoutControlItemKwota
			// 
			this.layoutControlItemKwota.Control = this.spinEditKwota;
			this.layoutControlItemKwota.Location = new System.Drawing.Point(0, 66);
			this.layoutControlItemKwota.Name = "layoutControlItemKwota";
			this.layoutControlItemKwota.Size = new System.Drawing.Size(290, 28);
			this.layoutControlItemKwota.Text = "Kwota";
			this.layoutControlItemKwota.TextSize = new System.Drawing.Size(105, 16);
			// 
			// layoutControlItem2
			// 
			this.layoutControlItem2.Control = this.checkEditBezDanychKontrahenta;
			this.layoutControlItem2.Location = new System.Drawing.Point(458, 94);
			this.layoutControlItem2.Name = "layoutControlItem2";
			this.layoutControlItem2.Size = new System.Drawing.Size(165, 34);
			this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem2.TextVisible = false;
			// 
			// layoutControlItemRozliczono
			// 
			this.layoutControlItemRozliczono.Control = this.lookUpEditRozliczono;
			this.layoutControlItemRozliczono.Location = new System.Drawing.Point(0, 128);
			this.layoutControlItemRozliczono.Name = "layoutControlItemRozliczono";
			this.layoutControlItemRozliczono.Size = new System.Drawing.Size(623, 28);
			this.layoutControlItemRozliczono.Text = "Status rozliczenia";
			this.layoutControlItemRozliczono.TextSize = new System.Drawing.Size(105, 16);
			// 
			// dxErrorProvider1
			// 
			this.dxErrorProvider1.ContainerControl = this;
			// 
			// XtraUserControlOperacjaFinansowaKasowaDetails
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.layoutControlMain);
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.Name = "XtraUserControlOperacjaFinansowaKasowaDetails";
			this.Size = new System.Drawing.Size(700, 443);
			this.Load += new System.EventHandler(this.XtraUserControlOperacjaFinansowaKasowaDetails_Load);
			this.Validating += new System.ComponentModel.CancelEventHandler(this.XtraUserControlOperacjaFinansowaKasowaDetails_Validating);
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceOperacjaFinansowaKasowaDetails)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
			this.layoutControlMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditRozliczono.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditBezDanychKontrahenta.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditTytulem.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.memoEditOpis.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditKwotaVAT.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditKwota.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditDataKsiegowania.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditDataKsiegowania.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditDataOperacji.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditDataOperacji.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditNumerWewnetrznySuffix.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditNumerWewnetrznyNumer.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditNumerWewnetrznyPrefix.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNumerWewnetrznyPrefix)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNumerWewnetrznyNumer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNumerWewnetrznySuffix)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupOpis)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTytulem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOpis)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupOgolne)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKontrahent)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKwotaVAT)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataOperacji)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRejestrFinansowy)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataKsiegowania)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKwota)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRozliczono)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
			this.ResumeLayout(false);

		}

		private System.Windows.Forms.BindingSource bindingSourceOperacjaFinansowaKasowaDetails;
		private DevExpress.XtraLayout.LayoutControl layoutControlMain;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private DevExpress.XtraEditors.TextEdit textEditNumerWewnetrznySuffix;
		private DevExpress.XtraEditors.TextEdit textEditNumerWewnetrznyNumer;
		private DevExpress.XtraEditors.TextEdit textEditNumerWewnetrznyPrefix;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNumerWewnetrznyPrefix;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNumerWewnetrznyNumer;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNumerWewnetrznySuffix;
		private DevExpress.XtraEditors.DateEdit dateEditDataKsiegowania;
		private DevExpress.XtraEditors.DateEdit dateEditDataOperacji;
		private DevExpress.XtraEditors.SpinEdit spinEditKwota;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
		private DevExpress.XtraEditors.SpinEdit spinEditKwotaVAT;
		private DevExpress.XtraEditors.TextEdit textEditTytulem;
		private DevExpress.XtraEditors.MemoEdit memoEditOpis;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTytulem;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemOpis;
		private dorvaRel.UI.ERP.Kontrahenci.XtraUserControlKontrahentChooser xtraUserControlKontrahentChooser1;
		private DevExpress.XtraEditors.LabelControl labelControlOperacjaFinansowaTytul;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
		private XtraUserControlRejestrFinansowyChooser xtraUserControlRejestrFinansowyChooser1;
		private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupOpis;
		private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup1;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupOgolne;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKontrahent;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDataKsiegowania;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKwotaVAT;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKwota;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDataOperacji;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemRejestrFinansowy;
		private DevExpress.XtraEditors.CheckEdit checkEditBezDanychKontrahenta;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
		private DevExpress.XtraEditors.LookUpEdit lookUpEditRozliczono;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemRozliczono;
	}
}
