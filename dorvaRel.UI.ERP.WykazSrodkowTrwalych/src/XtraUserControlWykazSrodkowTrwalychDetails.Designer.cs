namespace dorvaRel.UI.ERP.WykazSrodkowTrwalych {
    partial class XtraUserControlWykazSrodkowTrwalychDetails {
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
            this.spinEditSumaOdpisowZaktualizowana = new DevExpress.XtraEditors.SpinEdit();
            this.bindingSourceWykazSrodkowTrwalych = new System.Windows.Forms.BindingSource(this.components);
            this.spinEditStawkaAmortyzacyjnaPoKorekcie = new DevExpress.XtraEditors.SpinEdit();
            this.spinEditSumaOdpisowNarastajaco = new DevExpress.XtraEditors.SpinEdit();
            this.spinEditSumaOdpisowRoczna = new DevExpress.XtraEditors.SpinEdit();
            this.lookUpEditMetodaAmortyzacji = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditDokumentNabyciaRodzaj = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditPrzyczynaWykreslenia = new DevExpress.XtraEditors.LookUpEdit();
            this.textEditDokumentZbyciaNumerKSeF = new DevExpress.XtraEditors.TextEdit();
            this.checkEditReklasyfikacja = new DevExpress.XtraEditors.CheckEdit();
            this.dateEditDataRozpoczeciaUzytkowania = new DevExpress.XtraEditors.DateEdit();
            this.spinEditWartoscPoczatkowaZaktualizowana = new DevExpress.XtraEditors.SpinEdit();
            this.spinEditWartoscPoczatkowa = new DevExpress.XtraEditors.SpinEdit();
            this.spinEditStawkaAmortyzacji = new DevExpress.XtraEditors.SpinEdit();
            this.textEditPrzyczynaLikwidacji = new DevExpress.XtraEditors.TextEdit();
            this.textEditDokumentZbyciaLikwidacji = new DevExpress.XtraEditors.TextEdit();
            this.dateEditDataZbyciaLikwidacji = new DevExpress.XtraEditors.DateEdit();
            this.spinEditWartoscNabycia = new DevExpress.XtraEditors.SpinEdit();
            this.textEditDokumentNabycia = new DevExpress.XtraEditors.TextEdit();
            this.dateEditDataNabycia = new DevExpress.XtraEditors.DateEdit();
            this.radioGroupStan = new DevExpress.XtraEditors.RadioGroup();
            this.memoEditOpis = new DevExpress.XtraEditors.MemoEdit();
            this.textEditSymbolKST = new DevExpress.XtraEditors.TextEdit();
            this.textEditNrInwentarzowy = new DevExpress.XtraEditors.TextEdit();
            this.textEditNazwa = new DevExpress.XtraEditors.TextEdit();
            this.comboBoxEditLP = new DevExpress.XtraEditors.ComboBoxEdit();
            this.radioGroupTyp = new DevExpress.XtraEditors.RadioGroup();
            this.layoutControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tabbedControlGroup = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlGroupPozostale = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroupAmortyzacja = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemStawkaAmortyzacji = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemWartoscPoczatkowa = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemWartoscPoczatkowaZaktualizowana = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemMetodaAmortyzacji = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemSumaOdpisowRoczna = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemSumaOdpisowNarastajaco = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemStawkaAmortyzacjiPoKorekcie = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemSumaOdpisowZaktualizowana = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupOgolne = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupNabycie = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemDataNabycia = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDokumentNabycia = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemWartoscNabycia = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDataRozpoczeciaUzytkowania = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDokumentNabyciaRodzaj = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupZbycieLikwidacja = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemDataZbyciaLikwidacji = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDokumentZbyciaLikwidacji = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPrzyczynaLikwidacji = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDokumentZbyciaNumerKSeF = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPrzyczynaWykreslenia = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupDanePodstawowe = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemStan = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNazwa = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemTyp = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNrInwentarzowy = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemSymbolKST = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemLP = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemOpis = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemReklasyfikacja = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.spinEditWartoscPoczatkowaZmianaRoczna = new DevExpress.XtraEditors.SpinEdit();
            this.layoutControlItemWartoscPoczatkowaZmianaRoczna = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditSumaOdpisowZaktualizowana.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceWykazSrodkowTrwalych)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditStawkaAmortyzacyjnaPoKorekcie.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditSumaOdpisowNarastajaco.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditSumaOdpisowRoczna.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditMetodaAmortyzacji.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDokumentNabyciaRodzaj.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditPrzyczynaWykreslenia.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDokumentZbyciaNumerKSeF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditReklasyfikacja.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataRozpoczeciaUzytkowania.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataRozpoczeciaUzytkowania.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditWartoscPoczatkowaZaktualizowana.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditWartoscPoczatkowa.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditStawkaAmortyzacji.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPrzyczynaLikwidacji.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDokumentZbyciaLikwidacji.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataZbyciaLikwidacji.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataZbyciaLikwidacji.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditWartoscNabycia.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDokumentNabycia.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataNabycia.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataNabycia.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupStan.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditOpis.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSymbolKST.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNrInwentarzowy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNazwa.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditLP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupTyp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupPozostale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupAmortyzacja)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStawkaAmortyzacji)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemWartoscPoczatkowa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemWartoscPoczatkowaZaktualizowana)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMetodaAmortyzacji)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSumaOdpisowRoczna)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSumaOdpisowNarastajaco)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStawkaAmortyzacjiPoKorekcie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSumaOdpisowZaktualizowana)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupOgolne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupNabycie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataNabycia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDokumentNabycia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemWartoscNabycia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataRozpoczeciaUzytkowania)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDokumentNabyciaRodzaj)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupZbycieLikwidacja)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataZbyciaLikwidacji)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDokumentZbyciaLikwidacji)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrzyczynaLikwidacji)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDokumentZbyciaNumerKSeF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrzyczynaWykreslenia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDanePodstawowe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNazwa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTyp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNrInwentarzowy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSymbolKST)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOpis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemReklasyfikacja)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditWartoscPoczatkowaZmianaRoczna.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemWartoscPoczatkowaZmianaRoczna)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.spinEditWartoscPoczatkowaZmianaRoczna);
            this.layoutControlMain.Controls.Add(this.spinEditSumaOdpisowZaktualizowana);
            this.layoutControlMain.Controls.Add(this.spinEditStawkaAmortyzacyjnaPoKorekcie);
            this.layoutControlMain.Controls.Add(this.spinEditSumaOdpisowNarastajaco);
            this.layoutControlMain.Controls.Add(this.spinEditSumaOdpisowRoczna);
            this.layoutControlMain.Controls.Add(this.lookUpEditMetodaAmortyzacji);
            this.layoutControlMain.Controls.Add(this.lookUpEditDokumentNabyciaRodzaj);
            this.layoutControlMain.Controls.Add(this.lookUpEditPrzyczynaWykreslenia);
            this.layoutControlMain.Controls.Add(this.textEditDokumentZbyciaNumerKSeF);
            this.layoutControlMain.Controls.Add(this.checkEditReklasyfikacja);
            this.layoutControlMain.Controls.Add(this.dateEditDataRozpoczeciaUzytkowania);
            this.layoutControlMain.Controls.Add(this.spinEditWartoscPoczatkowaZaktualizowana);
            this.layoutControlMain.Controls.Add(this.spinEditWartoscPoczatkowa);
            this.layoutControlMain.Controls.Add(this.spinEditStawkaAmortyzacji);
            this.layoutControlMain.Controls.Add(this.textEditPrzyczynaLikwidacji);
            this.layoutControlMain.Controls.Add(this.textEditDokumentZbyciaLikwidacji);
            this.layoutControlMain.Controls.Add(this.dateEditDataZbyciaLikwidacji);
            this.layoutControlMain.Controls.Add(this.spinEditWartoscNabycia);
            this.layoutControlMain.Controls.Add(this.textEditDokumentNabycia);
            this.layoutControlMain.Controls.Add(this.dateEditDataNabycia);
            this.layoutControlMain.Controls.Add(this.radioGroupStan);
            this.layoutControlMain.Controls.Add(this.memoEditOpis);
            this.layoutControlMain.Controls.Add(this.textEditSymbolKST);
            this.layoutControlMain.Controls.Add(this.textEditNrInwentarzowy);
            this.layoutControlMain.Controls.Add(this.textEditNazwa);
            this.layoutControlMain.Controls.Add(this.comboBoxEditLP);
            this.layoutControlMain.Controls.Add(this.radioGroupTyp);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroupMain;
            this.layoutControlMain.Size = new System.Drawing.Size(710, 501);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "layoutControlMain";
            // 
            // spinEditSumaOdpisowZaktualizowana
            // 
            this.spinEditSumaOdpisowZaktualizowana.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceWykazSrodkowTrwalych, "SumaOdpisowZaktualizowana", true));
            this.spinEditSumaOdpisowZaktualizowana.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditSumaOdpisowZaktualizowana.Location = new System.Drawing.Point(313, 320);
            this.spinEditSumaOdpisowZaktualizowana.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.spinEditSumaOdpisowZaktualizowana.Name = "spinEditSumaOdpisowZaktualizowana";
            this.spinEditSumaOdpisowZaktualizowana.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.spinEditSumaOdpisowZaktualizowana.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditSumaOdpisowZaktualizowana.Properties.DisplayFormat.FormatString = "N2";
            this.spinEditSumaOdpisowZaktualizowana.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditSumaOdpisowZaktualizowana.Properties.EditFormat.FormatString = "N2";
            this.spinEditSumaOdpisowZaktualizowana.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditSumaOdpisowZaktualizowana.Size = new System.Drawing.Size(403, 22);
            this.spinEditSumaOdpisowZaktualizowana.StyleController = this.layoutControlMain;
            this.spinEditSumaOdpisowZaktualizowana.TabIndex = 29;
            // 
            // bindingSourceWykazSrodkowTrwalych
            // 
            this.bindingSourceWykazSrodkowTrwalych.DataSource = typeof(dorvaRel.ORM.Models.WykazSrodkowTrwalych.WykazSrodkowTrwalychDetails);
            // 
            // spinEditStawkaAmortyzacyjnaPoKorekcie
            // 
            this.spinEditStawkaAmortyzacyjnaPoKorekcie.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceWykazSrodkowTrwalych, "StawkaAmoryzacyjnaPoKorekcie", true));
            this.spinEditStawkaAmortyzacyjnaPoKorekcie.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditStawkaAmortyzacyjnaPoKorekcie.Location = new System.Drawing.Point(313, 208);
            this.spinEditStawkaAmortyzacyjnaPoKorekcie.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.spinEditStawkaAmortyzacyjnaPoKorekcie.Name = "spinEditStawkaAmortyzacyjnaPoKorekcie";
            this.spinEditStawkaAmortyzacyjnaPoKorekcie.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.spinEditStawkaAmortyzacyjnaPoKorekcie.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditStawkaAmortyzacyjnaPoKorekcie.Properties.DisplayFormat.FormatString = "N2";
            this.spinEditStawkaAmortyzacyjnaPoKorekcie.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditStawkaAmortyzacyjnaPoKorekcie.Properties.EditFormat.FormatString = "N2";
            this.spinEditStawkaAmortyzacyjnaPoKorekcie.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditStawkaAmortyzacyjnaPoKorekcie.Size = new System.Drawing.Size(403, 22);
            this.spinEditStawkaAmortyzacyjnaPoKorekcie.StyleController = this.layoutControlMain;
            this.spinEditStawkaAmortyzacyjnaPoKorekcie.TabIndex = 28;
            // 
            // spinEditSumaOdpisowNarastajaco
            // 
            this.spinEditSumaOdpisowNarastajaco.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceWykazSrodkowTrwalych, "SumaOdpisowNarastajaco", true));
            this.spinEditSumaOdpisowNarastajaco.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditSumaOdpisowNarastajaco.Location = new System.Drawing.Point(313, 292);
            this.spinEditSumaOdpisowNarastajaco.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.spinEditSumaOdpisowNarastajaco.Name = "spinEditSumaOdpisowNarastajaco";
            this.spinEditSumaOdpisowNarastajaco.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditSumaOdpisowNarastajaco.Properties.DisplayFormat.FormatString = "N2";
            this.spinEditSumaOdpisowNarastajaco.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditSumaOdpisowNarastajaco.Properties.EditFormat.FormatString = "N2";
            this.spinEditSumaOdpisowNarastajaco.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditSumaOdpisowNarastajaco.Size = new System.Drawing.Size(403, 22);
            this.spinEditSumaOdpisowNarastajaco.StyleController = this.layoutControlMain;
            this.spinEditSumaOdpisowNarastajaco.TabIndex = 27;
            // 
            // spinEditSumaOdpisowRoczna
            // 
            this.spinEditSumaOdpisowRoczna.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceWykazSrodkowTrwalych, "SumaOdpisowRoczna", true));
            this.spinEditSumaOdpisowRoczna.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditSumaOdpisowRoczna.Location = new System.Drawing.Point(313, 264);
            this.spinEditSumaOdpisowRoczna.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.spinEditSumaOdpisowRoczna.Name = "spinEditSumaOdpisowRoczna";
            this.spinEditSumaOdpisowRoczna.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditSumaOdpisowRoczna.Properties.DisplayFormat.FormatString = "N2";
            this.spinEditSumaOdpisowRoczna.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditSumaOdpisowRoczna.Properties.EditFormat.FormatString = "N2";
            this.spinEditSumaOdpisowRoczna.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditSumaOdpisowRoczna.Size = new System.Drawing.Size(403, 22);
            this.spinEditSumaOdpisowRoczna.StyleController = this.layoutControlMain;
            this.spinEditSumaOdpisowRoczna.TabIndex = 26;
            // 
            // lookUpEditMetodaAmortyzacji
            // 
            this.lookUpEditMetodaAmortyzacji.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceWykazSrodkowTrwalych, "MetodaAmortyzacji", true));
            this.lookUpEditMetodaAmortyzacji.Location = new System.Drawing.Point(313, 236);
            this.lookUpEditMetodaAmortyzacji.Name = "lookUpEditMetodaAmortyzacji";
            this.lookUpEditMetodaAmortyzacji.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditMetodaAmortyzacji.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Metoda amortyzacji", 120, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.lookUpEditMetodaAmortyzacji.Properties.NullText = "";
            this.lookUpEditMetodaAmortyzacji.Properties.PopupSizeable = false;
            this.lookUpEditMetodaAmortyzacji.Size = new System.Drawing.Size(403, 22);
            this.lookUpEditMetodaAmortyzacji.StyleController = this.layoutControlMain;
            this.lookUpEditMetodaAmortyzacji.TabIndex = 25;
            // 
            // lookUpEditDokumentNabyciaRodzaj
            // 
            this.lookUpEditDokumentNabyciaRodzaj.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceWykazSrodkowTrwalych, "DokumentNabyciaRodzaj", true));
            this.lookUpEditDokumentNabyciaRodzaj.Location = new System.Drawing.Point(313, 379);
            this.lookUpEditDokumentNabyciaRodzaj.Name = "lookUpEditDokumentNabyciaRodzaj";
            this.lookUpEditDokumentNabyciaRodzaj.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditDokumentNabyciaRodzaj.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Rodzaj dokumentu nabycia", 120, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.lookUpEditDokumentNabyciaRodzaj.Properties.NullText = "";
            this.lookUpEditDokumentNabyciaRodzaj.Properties.PopupSizeable = false;
            this.lookUpEditDokumentNabyciaRodzaj.Size = new System.Drawing.Size(50, 22);
            this.lookUpEditDokumentNabyciaRodzaj.StyleController = this.layoutControlMain;
            this.lookUpEditDokumentNabyciaRodzaj.TabIndex = 24;
            // 
            // lookUpEditPrzyczynaWykreslenia
            // 
            this.lookUpEditPrzyczynaWykreslenia.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceWykazSrodkowTrwalych, "PrzyczynaWykreslenia", true));
            this.lookUpEditPrzyczynaWykreslenia.Location = new System.Drawing.Point(666, 435);
            this.lookUpEditPrzyczynaWykreslenia.Name = "lookUpEditPrzyczynaWykreslenia";
            this.lookUpEditPrzyczynaWykreslenia.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditPrzyczynaWykreslenia.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Przyczyna wykreślenia", 120, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.lookUpEditPrzyczynaWykreslenia.Properties.NullText = "";
            this.lookUpEditPrzyczynaWykreslenia.Properties.PopupSizeable = false;
            this.lookUpEditPrzyczynaWykreslenia.Size = new System.Drawing.Size(50, 22);
            this.lookUpEditPrzyczynaWykreslenia.StyleController = this.layoutControlMain;
            this.lookUpEditPrzyczynaWykreslenia.TabIndex = 23;
            // 
            // textEditDokumentZbyciaNumerKSeF
            // 
            this.textEditDokumentZbyciaNumerKSeF.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceWykazSrodkowTrwalych, "DokumentZbyciaNumerKSeF", true));
            this.textEditDokumentZbyciaNumerKSeF.Location = new System.Drawing.Point(666, 407);
            this.textEditDokumentZbyciaNumerKSeF.Name = "textEditDokumentZbyciaNumerKSeF";
            this.textEditDokumentZbyciaNumerKSeF.Size = new System.Drawing.Size(50, 22);
            this.textEditDokumentZbyciaNumerKSeF.StyleController = this.layoutControlMain;
            this.textEditDokumentZbyciaNumerKSeF.TabIndex = 22;
            // 
            // checkEditReklasyfikacja
            // 
            this.checkEditReklasyfikacja.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceWykazSrodkowTrwalych, "Reklasyfikacja", true));
            this.checkEditReklasyfikacja.Location = new System.Drawing.Point(313, 244);
            this.checkEditReklasyfikacja.Name = "checkEditReklasyfikacja";
            this.checkEditReklasyfikacja.Properties.Caption = "Tak";
            this.checkEditReklasyfikacja.Size = new System.Drawing.Size(403, 20);
            this.checkEditReklasyfikacja.StyleController = this.layoutControlMain;
            this.checkEditReklasyfikacja.TabIndex = 21;
            // 
            // dateEditDataRozpoczeciaUzytkowania
            // 
            this.dateEditDataRozpoczeciaUzytkowania.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceWykazSrodkowTrwalych, "DataRozpoczeciaUzytkowania", true));
            this.dateEditDataRozpoczeciaUzytkowania.EditValue = null;
            this.dateEditDataRozpoczeciaUzytkowania.Location = new System.Drawing.Point(313, 435);
            this.dateEditDataRozpoczeciaUzytkowania.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dateEditDataRozpoczeciaUzytkowania.Name = "dateEditDataRozpoczeciaUzytkowania";
            this.dateEditDataRozpoczeciaUzytkowania.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditDataRozpoczeciaUzytkowania.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditDataRozpoczeciaUzytkowania.Size = new System.Drawing.Size(50, 22);
            this.dateEditDataRozpoczeciaUzytkowania.StyleController = this.layoutControlMain;
            this.dateEditDataRozpoczeciaUzytkowania.TabIndex = 20;
            // 
            // spinEditWartoscPoczatkowaZaktualizowana
            // 
            this.spinEditWartoscPoczatkowaZaktualizowana.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceWykazSrodkowTrwalych, "WartoscPoczatkowaZaktualizowana", true));
            this.spinEditWartoscPoczatkowaZaktualizowana.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditWartoscPoczatkowaZaktualizowana.Location = new System.Drawing.Point(313, 124);
            this.spinEditWartoscPoczatkowaZaktualizowana.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.spinEditWartoscPoczatkowaZaktualizowana.Name = "spinEditWartoscPoczatkowaZaktualizowana";
            this.spinEditWartoscPoczatkowaZaktualizowana.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.spinEditWartoscPoczatkowaZaktualizowana.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditWartoscPoczatkowaZaktualizowana.Properties.DisplayFormat.FormatString = "N2";
            this.spinEditWartoscPoczatkowaZaktualizowana.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditWartoscPoczatkowaZaktualizowana.Properties.EditFormat.FormatString = "N2";
            this.spinEditWartoscPoczatkowaZaktualizowana.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditWartoscPoczatkowaZaktualizowana.Size = new System.Drawing.Size(403, 22);
            this.spinEditWartoscPoczatkowaZaktualizowana.StyleController = this.layoutControlMain;
            this.spinEditWartoscPoczatkowaZaktualizowana.TabIndex = 19;
            // 
            // spinEditWartoscPoczatkowa
            // 
            this.spinEditWartoscPoczatkowa.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceWykazSrodkowTrwalych, "WartoscPoczatkowa", true));
            this.spinEditWartoscPoczatkowa.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditWartoscPoczatkowa.Location = new System.Drawing.Point(313, 96);
            this.spinEditWartoscPoczatkowa.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.spinEditWartoscPoczatkowa.Name = "spinEditWartoscPoczatkowa";
            this.spinEditWartoscPoczatkowa.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.spinEditWartoscPoczatkowa.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditWartoscPoczatkowa.Properties.DisplayFormat.FormatString = "N2";
            this.spinEditWartoscPoczatkowa.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditWartoscPoczatkowa.Properties.EditFormat.FormatString = "N2";
            this.spinEditWartoscPoczatkowa.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditWartoscPoczatkowa.Size = new System.Drawing.Size(403, 22);
            this.spinEditWartoscPoczatkowa.StyleController = this.layoutControlMain;
            this.spinEditWartoscPoczatkowa.TabIndex = 18;
            // 
            // spinEditStawkaAmortyzacji
            // 
            this.spinEditStawkaAmortyzacji.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceWykazSrodkowTrwalych, "StawkaAmoryzacyjna", true));
            this.spinEditStawkaAmortyzacji.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditStawkaAmortyzacji.Location = new System.Drawing.Point(313, 180);
            this.spinEditStawkaAmortyzacji.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.spinEditStawkaAmortyzacji.Name = "spinEditStawkaAmortyzacji";
            this.spinEditStawkaAmortyzacji.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.spinEditStawkaAmortyzacji.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditStawkaAmortyzacji.Properties.DisplayFormat.FormatString = "N2";
            this.spinEditStawkaAmortyzacji.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditStawkaAmortyzacji.Properties.EditFormat.FormatString = "N2";
            this.spinEditStawkaAmortyzacji.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditStawkaAmortyzacji.Size = new System.Drawing.Size(403, 22);
            this.spinEditStawkaAmortyzacji.StyleController = this.layoutControlMain;
            this.spinEditStawkaAmortyzacji.TabIndex = 17;
            // 
            // textEditPrzyczynaLikwidacji
            // 
            this.textEditPrzyczynaLikwidacji.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceWykazSrodkowTrwalych, "PrzyczynaLikwidacji", true));
            this.textEditPrzyczynaLikwidacji.Location = new System.Drawing.Point(666, 463);
            this.textEditPrzyczynaLikwidacji.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditPrzyczynaLikwidacji.Name = "textEditPrzyczynaLikwidacji";
            this.textEditPrzyczynaLikwidacji.Size = new System.Drawing.Size(50, 22);
            this.textEditPrzyczynaLikwidacji.StyleController = this.layoutControlMain;
            this.textEditPrzyczynaLikwidacji.TabIndex = 16;
            // 
            // textEditDokumentZbyciaLikwidacji
            // 
            this.textEditDokumentZbyciaLikwidacji.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceWykazSrodkowTrwalych, "DokumentZbyciaLikwidacji", true));
            this.textEditDokumentZbyciaLikwidacji.Location = new System.Drawing.Point(666, 379);
            this.textEditDokumentZbyciaLikwidacji.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditDokumentZbyciaLikwidacji.Name = "textEditDokumentZbyciaLikwidacji";
            this.textEditDokumentZbyciaLikwidacji.Size = new System.Drawing.Size(50, 22);
            this.textEditDokumentZbyciaLikwidacji.StyleController = this.layoutControlMain;
            this.textEditDokumentZbyciaLikwidacji.TabIndex = 15;
            // 
            // dateEditDataZbyciaLikwidacji
            // 
            this.dateEditDataZbyciaLikwidacji.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceWykazSrodkowTrwalych, "DataZbyciaLikwidacji", true));
            this.dateEditDataZbyciaLikwidacji.EditValue = null;
            this.dateEditDataZbyciaLikwidacji.Location = new System.Drawing.Point(666, 351);
            this.dateEditDataZbyciaLikwidacji.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dateEditDataZbyciaLikwidacji.Name = "dateEditDataZbyciaLikwidacji";
            this.dateEditDataZbyciaLikwidacji.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditDataZbyciaLikwidacji.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditDataZbyciaLikwidacji.Size = new System.Drawing.Size(50, 22);
            this.dateEditDataZbyciaLikwidacji.StyleController = this.layoutControlMain;
            this.dateEditDataZbyciaLikwidacji.TabIndex = 14;
            // 
            // spinEditWartoscNabycia
            // 
            this.spinEditWartoscNabycia.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceWykazSrodkowTrwalych, "WartoscNabycia", true));
            this.spinEditWartoscNabycia.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditWartoscNabycia.Location = new System.Drawing.Point(313, 463);
            this.spinEditWartoscNabycia.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.spinEditWartoscNabycia.Name = "spinEditWartoscNabycia";
            this.spinEditWartoscNabycia.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditWartoscNabycia.Properties.DisplayFormat.FormatString = "N2";
            this.spinEditWartoscNabycia.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditWartoscNabycia.Properties.EditFormat.FormatString = "N2";
            this.spinEditWartoscNabycia.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditWartoscNabycia.Size = new System.Drawing.Size(50, 22);
            this.spinEditWartoscNabycia.StyleController = this.layoutControlMain;
            this.spinEditWartoscNabycia.TabIndex = 13;
            // 
            // textEditDokumentNabycia
            // 
            this.textEditDokumentNabycia.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceWykazSrodkowTrwalych, "DokumentNabycia", true));
            this.textEditDokumentNabycia.Location = new System.Drawing.Point(313, 407);
            this.textEditDokumentNabycia.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditDokumentNabycia.Name = "textEditDokumentNabycia";
            this.textEditDokumentNabycia.Size = new System.Drawing.Size(50, 22);
            this.textEditDokumentNabycia.StyleController = this.layoutControlMain;
            this.textEditDokumentNabycia.TabIndex = 12;
            // 
            // dateEditDataNabycia
            // 
            this.dateEditDataNabycia.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceWykazSrodkowTrwalych, "DataNabycia", true));
            this.dateEditDataNabycia.EditValue = null;
            this.dateEditDataNabycia.Location = new System.Drawing.Point(313, 351);
            this.dateEditDataNabycia.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dateEditDataNabycia.Name = "dateEditDataNabycia";
            this.dateEditDataNabycia.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditDataNabycia.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditDataNabycia.Size = new System.Drawing.Size(50, 22);
            this.dateEditDataNabycia.StyleController = this.layoutControlMain;
            this.dateEditDataNabycia.TabIndex = 11;
            // 
            // radioGroupStan
            // 
            this.radioGroupStan.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceWykazSrodkowTrwalych, "Stan", true));
            this.radioGroupStan.Location = new System.Drawing.Point(313, 212);
            this.radioGroupStan.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radioGroupStan.Name = "radioGroupStan";
            this.radioGroupStan.Properties.Columns = 3;
            this.radioGroupStan.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("U", "W użyciu"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("L", "Zlikwidowany"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Z", "Zbyty")});
            this.radioGroupStan.Size = new System.Drawing.Size(403, 26);
            this.radioGroupStan.StyleController = this.layoutControlMain;
            this.radioGroupStan.TabIndex = 10;
            this.radioGroupStan.EditValueChanged += new System.EventHandler(this.radioGroupStan_EditValueChanged);
            // 
            // memoEditOpis
            // 
            this.memoEditOpis.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceWykazSrodkowTrwalych, "Opis", true));
            this.memoEditOpis.Location = new System.Drawing.Point(313, 270);
            this.memoEditOpis.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.memoEditOpis.Name = "memoEditOpis";
            this.memoEditOpis.Size = new System.Drawing.Size(403, 22);
            this.memoEditOpis.StyleController = this.layoutControlMain;
            this.memoEditOpis.TabIndex = 9;
            // 
            // textEditSymbolKST
            // 
            this.textEditSymbolKST.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceWykazSrodkowTrwalych, "SymbolKST", true));
            this.textEditSymbolKST.Location = new System.Drawing.Point(666, 184);
            this.textEditSymbolKST.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditSymbolKST.Name = "textEditSymbolKST";
            this.textEditSymbolKST.Size = new System.Drawing.Size(50, 22);
            this.textEditSymbolKST.StyleController = this.layoutControlMain;
            this.textEditSymbolKST.TabIndex = 8;
            // 
            // textEditNrInwentarzowy
            // 
            this.textEditNrInwentarzowy.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceWykazSrodkowTrwalych, "NrInwentarzowy", true));
            this.textEditNrInwentarzowy.Location = new System.Drawing.Point(313, 184);
            this.textEditNrInwentarzowy.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditNrInwentarzowy.Name = "textEditNrInwentarzowy";
            this.textEditNrInwentarzowy.Size = new System.Drawing.Size(80, 22);
            this.textEditNrInwentarzowy.StyleController = this.layoutControlMain;
            this.textEditNrInwentarzowy.TabIndex = 7;
            // 
            // textEditNazwa
            // 
            this.textEditNazwa.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceWykazSrodkowTrwalych, "Nazwa", true));
            this.textEditNazwa.Location = new System.Drawing.Point(313, 156);
            this.textEditNazwa.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditNazwa.Name = "textEditNazwa";
            this.textEditNazwa.Size = new System.Drawing.Size(403, 22);
            this.textEditNazwa.StyleController = this.layoutControlMain;
            this.textEditNazwa.TabIndex = 6;
            // 
            // comboBoxEditLP
            // 
            this.comboBoxEditLP.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceWykazSrodkowTrwalych, "Lp", true));
            this.comboBoxEditLP.Location = new System.Drawing.Point(313, 96);
            this.comboBoxEditLP.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxEditLP.Name = "comboBoxEditLP";
            this.comboBoxEditLP.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditLP.Properties.Items.AddRange(new object[] {
            "@AUTO@"});
            this.comboBoxEditLP.Size = new System.Drawing.Size(87, 22);
            this.comboBoxEditLP.StyleController = this.layoutControlMain;
            this.comboBoxEditLP.TabIndex = 5;
            // 
            // radioGroupTyp
            // 
            this.radioGroupTyp.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceWykazSrodkowTrwalych, "Typ", true));
            this.radioGroupTyp.Location = new System.Drawing.Point(313, 124);
            this.radioGroupTyp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radioGroupTyp.Name = "radioGroupTyp";
            this.radioGroupTyp.Properties.Columns = 3;
            this.radioGroupTyp.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("ST", "Środek trwały"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("WNP", "Wartość niematerialna (WNiP)"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("WYP", "Wyposażenie")});
            this.radioGroupTyp.Size = new System.Drawing.Size(403, 26);
            this.radioGroupTyp.StyleController = this.layoutControlMain;
            this.radioGroupTyp.TabIndex = 4;
            // 
            // layoutControlGroupMain
            // 
            this.layoutControlGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupMain.GroupBordersVisible = false;
            this.layoutControlGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedControlGroup});
            this.layoutControlGroupMain.Name = "layoutControlGroupMain";
            this.layoutControlGroupMain.Size = new System.Drawing.Size(762, 541);
            this.layoutControlGroupMain.Text = "Main";
            this.layoutControlGroupMain.TextVisible = false;
            // 
            // tabbedControlGroup
            // 
            this.tabbedControlGroup.Location = new System.Drawing.Point(0, 0);
            this.tabbedControlGroup.Name = "tabbedControlGroup";
            this.tabbedControlGroup.SelectedTabPage = this.layoutControlGroupOgolne;
            this.tabbedControlGroup.SelectedTabPageIndex = 0;
            this.tabbedControlGroup.Size = new System.Drawing.Size(736, 515);
            this.tabbedControlGroup.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupOgolne,
            this.layoutControlGroupPozostale});
            // 
            // layoutControlGroupPozostale
            // 
            this.layoutControlGroupPozostale.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem3,
            this.layoutControlGroupAmortyzacja});
            this.layoutControlGroupPozostale.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupPozostale.Name = "layoutControlGroupPozostale";
            this.layoutControlGroupPozostale.Size = new System.Drawing.Size(706, 458);
            this.layoutControlGroupPozostale.Text = "Pozostałe";
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(0, 305);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(706, 153);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroupAmortyzacja
            // 
            this.layoutControlGroupAmortyzacja.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemStawkaAmortyzacji,
            this.layoutControlItemWartoscPoczatkowa,
            this.layoutControlItemWartoscPoczatkowaZaktualizowana,
            this.layoutControlItemMetodaAmortyzacji,
            this.layoutControlItemSumaOdpisowRoczna,
            this.layoutControlItemSumaOdpisowNarastajaco,
            this.layoutControlItemStawkaAmortyzacjiPoKorekcie,
            this.layoutControlItemSumaOdpisowZaktualizowana,
            this.layoutControlItemWartoscPoczatkowaZmianaRoczna});
            this.layoutControlGroupAmortyzacja.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupAmortyzacja.Name = "layoutControlGroupAmortyzacja";
            this.layoutControlGroupAmortyzacja.Size = new System.Drawing.Size(706, 305);
            this.layoutControlGroupAmortyzacja.Text = "Amortyzacja";
            // 
            // layoutControlItemStawkaAmortyzacji
            // 
            this.layoutControlItemStawkaAmortyzacji.Control = this.spinEditStawkaAmortyzacji;
            this.layoutControlItemStawkaAmortyzacji.Location = new System.Drawing.Point(0, 84);
            this.layoutControlItemStawkaAmortyzacji.Name = "layoutControlItemStawkaAmortyzacji";
            this.layoutControlItemStawkaAmortyzacji.Size = new System.Drawing.Size(676, 28);
            this.layoutControlItemStawkaAmortyzacji.Text = "Stawka amortyzacji";
            this.layoutControlItemStawkaAmortyzacji.TextSize = new System.Drawing.Size(264, 16);
            // 
            // layoutControlItemWartoscPoczatkowa
            // 
            this.layoutControlItemWartoscPoczatkowa.Control = this.spinEditWartoscPoczatkowa;
            this.layoutControlItemWartoscPoczatkowa.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemWartoscPoczatkowa.Name = "layoutControlItemWartoscPoczatkowa";
            this.layoutControlItemWartoscPoczatkowa.Size = new System.Drawing.Size(676, 28);
            this.layoutControlItemWartoscPoczatkowa.Text = "Wartość początkowa";
            this.layoutControlItemWartoscPoczatkowa.TextSize = new System.Drawing.Size(264, 16);
            // 
            // layoutControlItemWartoscPoczatkowaZaktualizowana
            // 
            this.layoutControlItemWartoscPoczatkowaZaktualizowana.Control = this.spinEditWartoscPoczatkowaZaktualizowana;
            this.layoutControlItemWartoscPoczatkowaZaktualizowana.CustomizationFormText = "Wartość p. zaktualizowana";
            this.layoutControlItemWartoscPoczatkowaZaktualizowana.Location = new System.Drawing.Point(0, 28);
            this.layoutControlItemWartoscPoczatkowaZaktualizowana.Name = "layoutControlItemWartoscPoczatkowaZaktualizowana";
            this.layoutControlItemWartoscPoczatkowaZaktualizowana.Size = new System.Drawing.Size(676, 28);
            this.layoutControlItemWartoscPoczatkowaZaktualizowana.Text = "Wartość p. zaktualizowana (opcjonalnie)";
            this.layoutControlItemWartoscPoczatkowaZaktualizowana.TextSize = new System.Drawing.Size(264, 16);
            // 
            // layoutControlItemMetodaAmortyzacji
            // 
            this.layoutControlItemMetodaAmortyzacji.Control = this.lookUpEditMetodaAmortyzacji;
            this.layoutControlItemMetodaAmortyzacji.CustomizationFormText = "Metoda amortyzacji";
            this.layoutControlItemMetodaAmortyzacji.Location = new System.Drawing.Point(0, 140);
            this.layoutControlItemMetodaAmortyzacji.Name = "layoutControlItemMetodaAmortyzacji";
            this.layoutControlItemMetodaAmortyzacji.Size = new System.Drawing.Size(676, 28);
            this.layoutControlItemMetodaAmortyzacji.Text = "Metoda amortyzacji";
            this.layoutControlItemMetodaAmortyzacji.TextSize = new System.Drawing.Size(264, 16);
            // 
            // layoutControlItemSumaOdpisowRoczna
            // 
            this.layoutControlItemSumaOdpisowRoczna.Control = this.spinEditSumaOdpisowRoczna;
            this.layoutControlItemSumaOdpisowRoczna.CustomizationFormText = "Suma odpisów roczna";
            this.layoutControlItemSumaOdpisowRoczna.Location = new System.Drawing.Point(0, 168);
            this.layoutControlItemSumaOdpisowRoczna.Name = "layoutControlItemSumaOdpisowRoczna";
            this.layoutControlItemSumaOdpisowRoczna.Size = new System.Drawing.Size(676, 28);
            this.layoutControlItemSumaOdpisowRoczna.Text = "Suma odpisów (roczna)";
            this.layoutControlItemSumaOdpisowRoczna.TextSize = new System.Drawing.Size(264, 16);
            // 
            // layoutControlItemSumaOdpisowNarastajaco
            // 
            this.layoutControlItemSumaOdpisowNarastajaco.Control = this.spinEditSumaOdpisowNarastajaco;
            this.layoutControlItemSumaOdpisowNarastajaco.Location = new System.Drawing.Point(0, 196);
            this.layoutControlItemSumaOdpisowNarastajaco.Name = "layoutControlItemSumaOdpisowNarastajaco";
            this.layoutControlItemSumaOdpisowNarastajaco.Size = new System.Drawing.Size(676, 28);
            this.layoutControlItemSumaOdpisowNarastajaco.Text = "Suma odpisów (narastająco)";
            this.layoutControlItemSumaOdpisowNarastajaco.TextSize = new System.Drawing.Size(264, 16);
            // 
            // layoutControlItemStawkaAmortyzacjiPoKorekcie
            // 
            this.layoutControlItemStawkaAmortyzacjiPoKorekcie.Control = this.spinEditStawkaAmortyzacyjnaPoKorekcie;
            this.layoutControlItemStawkaAmortyzacjiPoKorekcie.Location = new System.Drawing.Point(0, 112);
            this.layoutControlItemStawkaAmortyzacjiPoKorekcie.Name = "layoutControlItemStawkaAmortyzacjiPoKorekcie";
            this.layoutControlItemStawkaAmortyzacjiPoKorekcie.Size = new System.Drawing.Size(676, 28);
            this.layoutControlItemStawkaAmortyzacjiPoKorekcie.Text = "Stawka amortyzacji po korekcie (opcjonalnie)";
            this.layoutControlItemStawkaAmortyzacjiPoKorekcie.TextSize = new System.Drawing.Size(264, 16);
            // 
            // layoutControlItemSumaOdpisowZaktualizowana
            // 
            this.layoutControlItemSumaOdpisowZaktualizowana.Control = this.spinEditSumaOdpisowZaktualizowana;
            this.layoutControlItemSumaOdpisowZaktualizowana.Location = new System.Drawing.Point(0, 224);
            this.layoutControlItemSumaOdpisowZaktualizowana.Name = "layoutControlItemSumaOdpisowZaktualizowana";
            this.layoutControlItemSumaOdpisowZaktualizowana.Size = new System.Drawing.Size(676, 28);
            this.layoutControlItemSumaOdpisowZaktualizowana.Text = "Suma odpisów (zaktualizowana) (opcjonalnie)";
            this.layoutControlItemSumaOdpisowZaktualizowana.TextSize = new System.Drawing.Size(264, 16);
            // 
            // layoutControlGroupOgolne
            // 
            this.layoutControlGroupOgolne.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupNabycie,
            this.layoutControlGroupZbycieLikwidacja,
            this.layoutControlGroupDanePodstawowe,
            this.emptySpaceItem1});
            this.layoutControlGroupOgolne.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupOgolne.Name = "layoutControlGroupOgolne";
            this.layoutControlGroupOgolne.Size = new System.Drawing.Size(706, 458);
            this.layoutControlGroupOgolne.Text = "Ogólne";
            // 
            // layoutControlGroupNabycie
            // 
            this.layoutControlGroupNabycie.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemDataNabycia,
            this.layoutControlItemDokumentNabycia,
            this.layoutControlItemWartoscNabycia,
            this.layoutControlItemDataRozpoczeciaUzytkowania,
            this.layoutControlItemDokumentNabyciaRodzaj});
            this.layoutControlGroupNabycie.Location = new System.Drawing.Point(0, 255);
            this.layoutControlGroupNabycie.Name = "layoutControlGroupNabycie";
            this.layoutControlGroupNabycie.Size = new System.Drawing.Size(353, 193);
            this.layoutControlGroupNabycie.Text = "Nabycie / Pozyskanie / Wytworzenie";
            // 
            // layoutControlItemDataNabycia
            // 
            this.layoutControlItemDataNabycia.Control = this.dateEditDataNabycia;
            this.layoutControlItemDataNabycia.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemDataNabycia.Name = "layoutControlItemDataNabycia";
            this.layoutControlItemDataNabycia.Size = new System.Drawing.Size(323, 28);
            this.layoutControlItemDataNabycia.Text = "Data nabycia / wytworzenia";
            this.layoutControlItemDataNabycia.TextSize = new System.Drawing.Size(264, 16);
            // 
            // layoutControlItemDokumentNabycia
            // 
            this.layoutControlItemDokumentNabycia.Control = this.textEditDokumentNabycia;
            this.layoutControlItemDokumentNabycia.Location = new System.Drawing.Point(0, 56);
            this.layoutControlItemDokumentNabycia.Name = "layoutControlItemDokumentNabycia";
            this.layoutControlItemDokumentNabycia.Size = new System.Drawing.Size(323, 28);
            this.layoutControlItemDokumentNabycia.Text = "Dokument nabycia (numer)";
            this.layoutControlItemDokumentNabycia.TextSize = new System.Drawing.Size(264, 16);
            // 
            // layoutControlItemWartoscNabycia
            // 
            this.layoutControlItemWartoscNabycia.Control = this.spinEditWartoscNabycia;
            this.layoutControlItemWartoscNabycia.Location = new System.Drawing.Point(0, 112);
            this.layoutControlItemWartoscNabycia.Name = "layoutControlItemWartoscNabycia";
            this.layoutControlItemWartoscNabycia.Size = new System.Drawing.Size(323, 28);
            this.layoutControlItemWartoscNabycia.Text = "Wartość nabycia";
            this.layoutControlItemWartoscNabycia.TextSize = new System.Drawing.Size(264, 16);
            // 
            // layoutControlItemDataRozpoczeciaUzytkowania
            // 
            this.layoutControlItemDataRozpoczeciaUzytkowania.Control = this.dateEditDataRozpoczeciaUzytkowania;
            this.layoutControlItemDataRozpoczeciaUzytkowania.Location = new System.Drawing.Point(0, 84);
            this.layoutControlItemDataRozpoczeciaUzytkowania.Name = "layoutControlItemDataRozpoczeciaUzytkowania";
            this.layoutControlItemDataRozpoczeciaUzytkowania.Size = new System.Drawing.Size(323, 28);
            this.layoutControlItemDataRozpoczeciaUzytkowania.Text = "Data przyjęcia do użytk.";
            this.layoutControlItemDataRozpoczeciaUzytkowania.TextSize = new System.Drawing.Size(264, 16);
            // 
            // layoutControlItemDokumentNabyciaRodzaj
            // 
            this.layoutControlItemDokumentNabyciaRodzaj.Control = this.lookUpEditDokumentNabyciaRodzaj;
            this.layoutControlItemDokumentNabyciaRodzaj.Location = new System.Drawing.Point(0, 28);
            this.layoutControlItemDokumentNabyciaRodzaj.Name = "layoutControlItemDokumentNabyciaRodzaj";
            this.layoutControlItemDokumentNabyciaRodzaj.Size = new System.Drawing.Size(323, 28);
            this.layoutControlItemDokumentNabyciaRodzaj.Text = "Dokument nabycia (rodzaj)";
            this.layoutControlItemDokumentNabyciaRodzaj.TextSize = new System.Drawing.Size(264, 16);
            // 
            // layoutControlGroupZbycieLikwidacja
            // 
            this.layoutControlGroupZbycieLikwidacja.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemDataZbyciaLikwidacji,
            this.layoutControlItemDokumentZbyciaLikwidacji,
            this.layoutControlItemPrzyczynaLikwidacji,
            this.layoutControlItemDokumentZbyciaNumerKSeF,
            this.layoutControlItemPrzyczynaWykreslenia});
            this.layoutControlGroupZbycieLikwidacja.Location = new System.Drawing.Point(353, 255);
            this.layoutControlGroupZbycieLikwidacja.Name = "layoutControlGroupZbycieLikwidacja";
            this.layoutControlGroupZbycieLikwidacja.Size = new System.Drawing.Size(353, 193);
            this.layoutControlGroupZbycieLikwidacja.Text = "Likwidacja / Zbycie / Wykreślenie";
            // 
            // layoutControlItemDataZbyciaLikwidacji
            // 
            this.layoutControlItemDataZbyciaLikwidacji.Control = this.dateEditDataZbyciaLikwidacji;
            this.layoutControlItemDataZbyciaLikwidacji.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemDataZbyciaLikwidacji.Name = "layoutControlItemDataZbyciaLikwidacji";
            this.layoutControlItemDataZbyciaLikwidacji.Size = new System.Drawing.Size(323, 28);
            this.layoutControlItemDataZbyciaLikwidacji.Text = "Data likwidacji / zbycia";
            this.layoutControlItemDataZbyciaLikwidacji.TextSize = new System.Drawing.Size(264, 16);
            // 
            // layoutControlItemDokumentZbyciaLikwidacji
            // 
            this.layoutControlItemDokumentZbyciaLikwidacji.Control = this.textEditDokumentZbyciaLikwidacji;
            this.layoutControlItemDokumentZbyciaLikwidacji.Location = new System.Drawing.Point(0, 28);
            this.layoutControlItemDokumentZbyciaLikwidacji.Name = "layoutControlItemDokumentZbyciaLikwidacji";
            this.layoutControlItemDokumentZbyciaLikwidacji.Size = new System.Drawing.Size(323, 28);
            this.layoutControlItemDokumentZbyciaLikwidacji.Text = "Dokument likwidacji / zbycia (numer)";
            this.layoutControlItemDokumentZbyciaLikwidacji.TextSize = new System.Drawing.Size(264, 16);
            // 
            // layoutControlItemPrzyczynaLikwidacji
            // 
            this.layoutControlItemPrzyczynaLikwidacji.Control = this.textEditPrzyczynaLikwidacji;
            this.layoutControlItemPrzyczynaLikwidacji.Location = new System.Drawing.Point(0, 112);
            this.layoutControlItemPrzyczynaLikwidacji.Name = "layoutControlItemPrzyczynaLikwidacji";
            this.layoutControlItemPrzyczynaLikwidacji.Size = new System.Drawing.Size(323, 28);
            this.layoutControlItemPrzyczynaLikwidacji.Text = "Przyczyna wykreślenia (opis)";
            this.layoutControlItemPrzyczynaLikwidacji.TextSize = new System.Drawing.Size(264, 16);
            // 
            // layoutControlItemDokumentZbyciaNumerKSeF
            // 
            this.layoutControlItemDokumentZbyciaNumerKSeF.Control = this.textEditDokumentZbyciaNumerKSeF;
            this.layoutControlItemDokumentZbyciaNumerKSeF.Location = new System.Drawing.Point(0, 56);
            this.layoutControlItemDokumentZbyciaNumerKSeF.Name = "layoutControlItemDokumentZbyciaNumerKSeF";
            this.layoutControlItemDokumentZbyciaNumerKSeF.Size = new System.Drawing.Size(323, 28);
            this.layoutControlItemDokumentZbyciaNumerKSeF.Text = "Dokument zbycia (numer KSeF)";
            this.layoutControlItemDokumentZbyciaNumerKSeF.TextSize = new System.Drawing.Size(264, 16);
            // 
            // layoutControlItemPrzyczynaWykreslenia
            // 
            this.layoutControlItemPrzyczynaWykreslenia.Control = this.lookUpEditPrzyczynaWykreslenia;
            this.layoutControlItemPrzyczynaWykreslenia.Location = new System.Drawing.Point(0, 84);
            this.layoutControlItemPrzyczynaWykreslenia.Name = "layoutControlItemPrzyczynaWykreslenia";
            this.layoutControlItemPrzyczynaWykreslenia.Size = new System.Drawing.Size(323, 28);
            this.layoutControlItemPrzyczynaWykreslenia.Text = "Przyczyna wykreślenia";
            this.layoutControlItemPrzyczynaWykreslenia.TextSize = new System.Drawing.Size(264, 16);
            // 
            // layoutControlGroupDanePodstawowe
            // 
            this.layoutControlGroupDanePodstawowe.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemStan,
            this.layoutControlItemNazwa,
            this.layoutControlItemTyp,
            this.layoutControlItemNrInwentarzowy,
            this.layoutControlItemSymbolKST,
            this.layoutControlItemLP,
            this.emptySpaceItem2,
            this.layoutControlItemOpis,
            this.layoutControlItemReklasyfikacja});
            this.layoutControlGroupDanePodstawowe.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupDanePodstawowe.Name = "layoutControlGroupDanePodstawowe";
            this.layoutControlGroupDanePodstawowe.Size = new System.Drawing.Size(706, 255);
            this.layoutControlGroupDanePodstawowe.Text = "Dane podstawowe";
            // 
            // layoutControlItemStan
            // 
            this.layoutControlItemStan.Control = this.radioGroupStan;
            this.layoutControlItemStan.Location = new System.Drawing.Point(0, 116);
            this.layoutControlItemStan.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItemStan.MinSize = new System.Drawing.Size(239, 32);
            this.layoutControlItemStan.Name = "layoutControlItemStan";
            this.layoutControlItemStan.Size = new System.Drawing.Size(676, 32);
            this.layoutControlItemStan.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemStan.Text = "Stan";
            this.layoutControlItemStan.TextSize = new System.Drawing.Size(264, 16);
            // 
            // layoutControlItemNazwa
            // 
            this.layoutControlItemNazwa.Control = this.textEditNazwa;
            this.layoutControlItemNazwa.Location = new System.Drawing.Point(0, 60);
            this.layoutControlItemNazwa.Name = "layoutControlItemNazwa";
            this.layoutControlItemNazwa.Size = new System.Drawing.Size(676, 28);
            this.layoutControlItemNazwa.Text = "Nazwa (charakterystyka)";
            this.layoutControlItemNazwa.TextSize = new System.Drawing.Size(264, 16);
            // 
            // layoutControlItemTyp
            // 
            this.layoutControlItemTyp.Control = this.radioGroupTyp;
            this.layoutControlItemTyp.Location = new System.Drawing.Point(0, 28);
            this.layoutControlItemTyp.MaxSize = new System.Drawing.Size(0, 32);
            this.layoutControlItemTyp.MinSize = new System.Drawing.Size(239, 32);
            this.layoutControlItemTyp.Name = "layoutControlItemTyp";
            this.layoutControlItemTyp.Size = new System.Drawing.Size(676, 32);
            this.layoutControlItemTyp.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemTyp.Text = "Typ";
            this.layoutControlItemTyp.TextSize = new System.Drawing.Size(264, 16);
            // 
            // layoutControlItemNrInwentarzowy
            // 
            this.layoutControlItemNrInwentarzowy.Control = this.textEditNrInwentarzowy;
            this.layoutControlItemNrInwentarzowy.Location = new System.Drawing.Point(0, 88);
            this.layoutControlItemNrInwentarzowy.Name = "layoutControlItemNrInwentarzowy";
            this.layoutControlItemNrInwentarzowy.Size = new System.Drawing.Size(353, 28);
            this.layoutControlItemNrInwentarzowy.Text = "Numer inwentarzowy";
            this.layoutControlItemNrInwentarzowy.TextSize = new System.Drawing.Size(264, 16);
            // 
            // layoutControlItemSymbolKST
            // 
            this.layoutControlItemSymbolKST.Control = this.textEditSymbolKST;
            this.layoutControlItemSymbolKST.Location = new System.Drawing.Point(353, 88);
            this.layoutControlItemSymbolKST.Name = "layoutControlItemSymbolKST";
            this.layoutControlItemSymbolKST.Size = new System.Drawing.Size(323, 28);
            this.layoutControlItemSymbolKST.Text = "Symbol KŚT";
            this.layoutControlItemSymbolKST.TextSize = new System.Drawing.Size(264, 16);
            // 
            // layoutControlItemLP
            // 
            this.layoutControlItemLP.Control = this.comboBoxEditLP;
            this.layoutControlItemLP.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemLP.Name = "layoutControlItemLP";
            this.layoutControlItemLP.Size = new System.Drawing.Size(360, 28);
            this.layoutControlItemLP.Text = "Lp.";
            this.layoutControlItemLP.TextSize = new System.Drawing.Size(264, 16);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(360, 0);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(316, 28);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemOpis
            // 
            this.layoutControlItemOpis.Control = this.memoEditOpis;
            this.layoutControlItemOpis.Location = new System.Drawing.Point(0, 174);
            this.layoutControlItemOpis.Name = "layoutControlItemOpis";
            this.layoutControlItemOpis.Size = new System.Drawing.Size(676, 28);
            this.layoutControlItemOpis.Text = "Opis (uwagi)";
            this.layoutControlItemOpis.TextSize = new System.Drawing.Size(264, 16);
            // 
            // layoutControlItemReklasyfikacja
            // 
            this.layoutControlItemReklasyfikacja.Control = this.checkEditReklasyfikacja;
            this.layoutControlItemReklasyfikacja.Location = new System.Drawing.Point(0, 148);
            this.layoutControlItemReklasyfikacja.Name = "layoutControlItemReklasyfikacja";
            this.layoutControlItemReklasyfikacja.Size = new System.Drawing.Size(676, 26);
            this.layoutControlItemReklasyfikacja.Text = "Reklasyfikacja";
            this.layoutControlItemReklasyfikacja.TextSize = new System.Drawing.Size(264, 16);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 448);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(706, 10);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            // 
            // spinEditWartoscPoczatkowaZmianaRoczna
            // 
            this.spinEditWartoscPoczatkowaZmianaRoczna.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceWykazSrodkowTrwalych, "WartoscPoczatkowaZmianaRoczna", true));
            this.spinEditWartoscPoczatkowaZmianaRoczna.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditWartoscPoczatkowaZmianaRoczna.Location = new System.Drawing.Point(313, 152);
            this.spinEditWartoscPoczatkowaZmianaRoczna.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.spinEditWartoscPoczatkowaZmianaRoczna.Name = "spinEditWartoscPoczatkowaZmianaRoczna";
            this.spinEditWartoscPoczatkowaZmianaRoczna.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.spinEditWartoscPoczatkowaZmianaRoczna.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditWartoscPoczatkowaZmianaRoczna.Properties.DisplayFormat.FormatString = "N2";
            this.spinEditWartoscPoczatkowaZmianaRoczna.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditWartoscPoczatkowaZmianaRoczna.Properties.EditFormat.FormatString = "N2";
            this.spinEditWartoscPoczatkowaZmianaRoczna.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditWartoscPoczatkowaZmianaRoczna.Size = new System.Drawing.Size(403, 22);
            this.spinEditWartoscPoczatkowaZmianaRoczna.StyleController = this.layoutControlMain;
            this.spinEditWartoscPoczatkowaZmianaRoczna.TabIndex = 30;
            // 
            // layoutControlItemWartoscPoczatkowaZmianaRoczna
            // 
            this.layoutControlItemWartoscPoczatkowaZmianaRoczna.Control = this.spinEditWartoscPoczatkowaZmianaRoczna;
            this.layoutControlItemWartoscPoczatkowaZmianaRoczna.Location = new System.Drawing.Point(0, 56);
            this.layoutControlItemWartoscPoczatkowaZmianaRoczna.Name = "layoutControlItemWartoscPoczatkowaZmianaRoczna";
            this.layoutControlItemWartoscPoczatkowaZmianaRoczna.Size = new System.Drawing.Size(676, 28);
            this.layoutControlItemWartoscPoczatkowaZmianaRoczna.Text = "Wartość p. zmiana roczna (opcjonalnie)";
            this.layoutControlItemWartoscPoczatkowaZmianaRoczna.TextSize = new System.Drawing.Size(264, 16);
            // 
            // XtraUserControlWykazSrodkowTrwalychDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControlMain);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "XtraUserControlWykazSrodkowTrwalychDetails";
            this.Size = new System.Drawing.Size(710, 501);
            this.Load += new System.EventHandler(this.XtraUserControlWykazSrodkowTrwalychDetails_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spinEditSumaOdpisowZaktualizowana.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceWykazSrodkowTrwalych)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditStawkaAmortyzacyjnaPoKorekcie.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditSumaOdpisowNarastajaco.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditSumaOdpisowRoczna.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditMetodaAmortyzacji.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDokumentNabyciaRodzaj.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditPrzyczynaWykreslenia.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDokumentZbyciaNumerKSeF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditReklasyfikacja.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataRozpoczeciaUzytkowania.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataRozpoczeciaUzytkowania.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditWartoscPoczatkowaZaktualizowana.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditWartoscPoczatkowa.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditStawkaAmortyzacji.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPrzyczynaLikwidacji.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDokumentZbyciaLikwidacji.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataZbyciaLikwidacji.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataZbyciaLikwidacji.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditWartoscNabycia.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDokumentNabycia.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataNabycia.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataNabycia.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupStan.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditOpis.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSymbolKST.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNrInwentarzowy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNazwa.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditLP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupTyp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupPozostale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupAmortyzacja)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStawkaAmortyzacji)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemWartoscPoczatkowa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemWartoscPoczatkowaZaktualizowana)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMetodaAmortyzacji)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSumaOdpisowRoczna)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSumaOdpisowNarastajaco)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStawkaAmortyzacjiPoKorekcie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSumaOdpisowZaktualizowana)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupOgolne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupNabycie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataNabycia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDokumentNabycia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemWartoscNabycia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataRozpoczeciaUzytkowania)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDokumentNabyciaRodzaj)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupZbycieLikwidacja)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataZbyciaLikwidacji)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDokumentZbyciaLikwidacji)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrzyczynaLikwidacji)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDokumentZbyciaNumerKSeF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrzyczynaWykreslenia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDanePodstawowe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNazwa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTyp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNrInwentarzowy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSymbolKST)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOpis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemReklasyfikacja)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditWartoscPoczatkowaZmianaRoczna.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemWartoscPoczatkowaZmianaRoczna)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource bindingSourceWykazSrodkowTrwalych;
        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMain;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditLP;
        private DevExpress.XtraEditors.RadioGroup radioGroupTyp;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.TextEdit textEditNazwa;
        private DevExpress.XtraEditors.TextEdit textEditNrInwentarzowy;
        private DevExpress.XtraEditors.TextEdit textEditSymbolKST;
        private DevExpress.XtraEditors.MemoEdit memoEditOpis;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemOpis;
        private DevExpress.XtraEditors.RadioGroup radioGroupStan;
        private DevExpress.XtraEditors.DateEdit dateEditDataNabycia;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDataNabycia;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupNabycie;
        private DevExpress.XtraEditors.TextEdit textEditDokumentNabycia;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDokumentNabycia;
        private DevExpress.XtraEditors.SpinEdit spinEditWartoscNabycia;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemWartoscNabycia;
        private DevExpress.XtraEditors.DateEdit dateEditDataZbyciaLikwidacji;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupZbycieLikwidacja;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDataZbyciaLikwidacji;
        private DevExpress.XtraEditors.TextEdit textEditDokumentZbyciaLikwidacji;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDokumentZbyciaLikwidacji;
        private DevExpress.XtraEditors.TextEdit textEditPrzyczynaLikwidacji;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPrzyczynaLikwidacji;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupOgolne;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTyp;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNazwa;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemStan;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNrInwentarzowy;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSymbolKST;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemLP;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupPozostale;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupDanePodstawowe;
        private DevExpress.XtraEditors.SpinEdit spinEditStawkaAmortyzacji;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemStawkaAmortyzacji;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraEditors.SpinEdit spinEditWartoscPoczatkowa;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupAmortyzacja;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemWartoscPoczatkowa;
        private DevExpress.XtraEditors.SpinEdit spinEditWartoscPoczatkowaZaktualizowana;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemWartoscPoczatkowaZaktualizowana;
        private DevExpress.XtraEditors.DateEdit dateEditDataRozpoczeciaUzytkowania;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDataRozpoczeciaUzytkowania;
        private DevExpress.XtraEditors.CheckEdit checkEditReklasyfikacja;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemReklasyfikacja;
        private DevExpress.XtraEditors.TextEdit textEditDokumentZbyciaNumerKSeF;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDokumentZbyciaNumerKSeF;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditPrzyczynaWykreslenia;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPrzyczynaWykreslenia;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditDokumentNabyciaRodzaj;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDokumentNabyciaRodzaj;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditMetodaAmortyzacji;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemMetodaAmortyzacji;
        private DevExpress.XtraEditors.SpinEdit spinEditSumaOdpisowRoczna;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSumaOdpisowRoczna;
        private DevExpress.XtraEditors.SpinEdit spinEditSumaOdpisowNarastajaco;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSumaOdpisowNarastajaco;
        private DevExpress.XtraEditors.SpinEdit spinEditStawkaAmortyzacyjnaPoKorekcie;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemStawkaAmortyzacjiPoKorekcie;
        private DevExpress.XtraEditors.SpinEdit spinEditSumaOdpisowZaktualizowana;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSumaOdpisowZaktualizowana;
        private DevExpress.XtraEditors.SpinEdit spinEditWartoscPoczatkowaZmianaRoczna;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemWartoscPoczatkowaZmianaRoczna;
    }
}
