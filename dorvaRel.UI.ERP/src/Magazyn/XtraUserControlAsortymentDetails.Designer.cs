using DevExpress.XtraEditors.Controls;

namespace dorvaRel.UI.ERP.Magazyn
{
    partial class XtraUserControlAsortymentDetails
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
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.checkEditNielimitowany = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditNiemagazynowany = new DevExpress.XtraEditors.CheckEdit();
            this.lookUpEditJednostkaMiary = new DevExpress.XtraEditors.LookUpEdit();
            this.asortymentDetailsBindingSource = new System.Windows.Forms.BindingSource();
            this.lookUpEditGrupa = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditStawkaVATSprzedazy = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditStawkaVATZakupu = new DevExpress.XtraEditors.LookUpEdit();
            this.memoEditOpis = new DevExpress.XtraEditors.MemoEdit();
            this.textEditNazwa = new DevExpress.XtraEditors.TextEdit();
            this.lookUpEditRodzaj = new DevExpress.XtraEditors.LookUpEdit();
            this.textEditPKWIU = new DevExpress.XtraEditors.TextEdit();
            this.textEditSymbol = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupOpis = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemNazwa = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemOpis = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemJednostkaMiary = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemSymbol = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPKWIU = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupIdentyfikacja = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemRodzaj = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemGrupa = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupStawkiVAT = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemStawkaVATZakupu = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemStawkaVATSprzedazy = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.errorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNielimitowany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNiemagazynowany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditJednostkaMiary.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.asortymentDetailsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditGrupa.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditStawkaVATSprzedazy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditStawkaVATZakupu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditOpis.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNazwa.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditRodzaj.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPKWIU.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSymbol.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupOpis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNazwa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOpis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemJednostkaMiary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSymbol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPKWIU)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupIdentyfikacja)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRodzaj)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGrupa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupStawkiVAT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStawkaVATZakupu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStawkaVATSprzedazy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.checkEditNielimitowany);
            this.layoutControlMain.Controls.Add(this.checkEditNiemagazynowany);
            this.layoutControlMain.Controls.Add(this.lookUpEditJednostkaMiary);
            this.layoutControlMain.Controls.Add(this.lookUpEditGrupa);
            this.layoutControlMain.Controls.Add(this.lookUpEditStawkaVATSprzedazy);
            this.layoutControlMain.Controls.Add(this.lookUpEditStawkaVATZakupu);
            this.layoutControlMain.Controls.Add(this.memoEditOpis);
            this.layoutControlMain.Controls.Add(this.textEditNazwa);
            this.layoutControlMain.Controls.Add(this.lookUpEditRodzaj);
            this.layoutControlMain.Controls.Add(this.textEditPKWIU);
            this.layoutControlMain.Controls.Add(this.textEditSymbol);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroupMain;
            this.layoutControlMain.Size = new System.Drawing.Size(600, 350);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "layoutControl1";
            // 
            // checkEditNielimitowany
            // 
            this.checkEditNielimitowany.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.asortymentDetailsBindingSource, "Nielimitowany", true));
            this.checkEditNielimitowany.Location = new System.Drawing.Point(418, 66);
            this.checkEditNielimitowany.Name = "checkEditNielimitowany";
            this.checkEditNielimitowany.Properties.Caption = "Nielimitowany";
            this.checkEditNielimitowany.Size = new System.Drawing.Size(158, 19);
            this.checkEditNielimitowany.StyleController = this.layoutControlMain;
            this.checkEditNielimitowany.TabIndex = 14;
            // 
            // checkEditNiemagazynowany
            // 
            this.checkEditNiemagazynowany.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.asortymentDetailsBindingSource, "Niemagazynowany", true));
            this.checkEditNiemagazynowany.Location = new System.Drawing.Point(418, 42);
            this.checkEditNiemagazynowany.Name = "checkEditNiemagazynowany";
            this.checkEditNiemagazynowany.Properties.Caption = "Niemagazynowany";
            this.checkEditNiemagazynowany.Size = new System.Drawing.Size(158, 19);
            this.checkEditNiemagazynowany.StyleController = this.layoutControlMain;
            this.checkEditNiemagazynowany.TabIndex = 13;
            // 
            // lookUpEditJednostkaMiary
            // 
            this.lookUpEditJednostkaMiary.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.asortymentDetailsBindingSource, "JednostkaMiaryId", true));
            this.lookUpEditJednostkaMiary.Location = new System.Drawing.Point(136, 216);
            this.lookUpEditJednostkaMiary.Name = "lookUpEditJednostkaMiary";
            this.lookUpEditJednostkaMiary.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditJednostkaMiary.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Jednostka miary")});
            this.lookUpEditJednostkaMiary.Properties.NullText = "Wybierz z listy";
            this.lookUpEditJednostkaMiary.Size = new System.Drawing.Size(440, 20);
            this.lookUpEditJednostkaMiary.StyleController = this.layoutControlMain;
            this.lookUpEditJednostkaMiary.TabIndex = 12;
            // 
            // asortymentDetailsBindingSource
            // 
            this.asortymentDetailsBindingSource.DataSource = typeof(dorvaRel.ORM.Models.Asortyment.AsortymentDetails);
            // 
            // lookUpEditGrupa
            // 
            this.lookUpEditGrupa.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.asortymentDetailsBindingSource, "GrupaId", true));
            this.lookUpEditGrupa.Location = new System.Drawing.Point(136, 66);
            this.lookUpEditGrupa.Name = "lookUpEditGrupa";
            this.lookUpEditGrupa.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditGrupa.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Grupa asortymentu")});
            this.lookUpEditGrupa.Properties.NullText = "Wybierz z listy";
            this.lookUpEditGrupa.Size = new System.Drawing.Size(278, 20);
            this.lookUpEditGrupa.StyleController = this.layoutControlMain;
            this.lookUpEditGrupa.TabIndex = 11;
            // 
            // lookUpEditStawkaVATSprzedazy
            // 
            this.lookUpEditStawkaVATSprzedazy.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.asortymentDetailsBindingSource, "StawkaVatSprzedazId", true));
            this.lookUpEditStawkaVATSprzedazy.Location = new System.Drawing.Point(136, 306);
            this.lookUpEditStawkaVATSprzedazy.Name = "lookUpEditStawkaVATSprzedazy";
            this.lookUpEditStawkaVATSprzedazy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditStawkaVATSprzedazy.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Stawka VAT")});
            this.lookUpEditStawkaVATSprzedazy.Properties.NullText = "Wybierz z listy";
            this.lookUpEditStawkaVATSprzedazy.Size = new System.Drawing.Size(146, 20);
            this.lookUpEditStawkaVATSprzedazy.StyleController = this.layoutControlMain;
            this.lookUpEditStawkaVATSprzedazy.TabIndex = 10;
            // 
            // lookUpEditStawkaVATZakupu
            // 
            this.lookUpEditStawkaVATZakupu.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.asortymentDetailsBindingSource, "StawkaVatKupnoId", true));
            this.lookUpEditStawkaVATZakupu.Location = new System.Drawing.Point(136, 282);
            this.lookUpEditStawkaVATZakupu.Name = "lookUpEditStawkaVATZakupu";
            this.lookUpEditStawkaVATZakupu.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditStawkaVATZakupu.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Stawka VAT")});
            this.lookUpEditStawkaVATZakupu.Properties.NullText = "Wybierz z listy";
            this.lookUpEditStawkaVATZakupu.Size = new System.Drawing.Size(146, 20);
            this.lookUpEditStawkaVATZakupu.StyleController = this.layoutControlMain;
            this.lookUpEditStawkaVATZakupu.TabIndex = 9;
            // 
            // memoEditOpis
            // 
            this.memoEditOpis.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.asortymentDetailsBindingSource, "Opis", true));
            this.memoEditOpis.Location = new System.Drawing.Point(136, 180);
            this.memoEditOpis.Name = "memoEditOpis";
            this.memoEditOpis.Size = new System.Drawing.Size(440, 32);
            this.memoEditOpis.StyleController = this.layoutControlMain;
            this.memoEditOpis.TabIndex = 8;
            // 
            // textEditNazwa
            // 
            this.textEditNazwa.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.asortymentDetailsBindingSource, "Nazwa", true));
            this.textEditNazwa.Location = new System.Drawing.Point(136, 132);
            this.textEditNazwa.Name = "textEditNazwa";
            this.textEditNazwa.Size = new System.Drawing.Size(440, 20);
            this.textEditNazwa.StyleController = this.layoutControlMain;
            this.textEditNazwa.TabIndex = 7;
            // 
            // lookUpEditRodzaj
            // 
            this.lookUpEditRodzaj.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.asortymentDetailsBindingSource, "RodzajId", true));
            this.lookUpEditRodzaj.Location = new System.Drawing.Point(136, 42);
            this.lookUpEditRodzaj.Name = "lookUpEditRodzaj";
            this.lookUpEditRodzaj.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditRodzaj.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Rodzaj asortymentu")});
            this.lookUpEditRodzaj.Properties.NullText = "Wybierz z listy";
            this.lookUpEditRodzaj.Size = new System.Drawing.Size(278, 20);
            this.lookUpEditRodzaj.StyleController = this.layoutControlMain;
            this.lookUpEditRodzaj.TabIndex = 6;
            // 
            // textEditPKWIU
            // 
            this.textEditPKWIU.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.asortymentDetailsBindingSource, "PKWiU", true));
            this.textEditPKWIU.Location = new System.Drawing.Point(414, 156);
            this.textEditPKWIU.Name = "textEditPKWIU";
            this.textEditPKWIU.Size = new System.Drawing.Size(162, 20);
            this.textEditPKWIU.StyleController = this.layoutControlMain;
            this.textEditPKWIU.TabIndex = 5;
            // 
            // textEditSymbol
            // 
            this.textEditSymbol.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.asortymentDetailsBindingSource, "Symbol", true));
            this.textEditSymbol.Location = new System.Drawing.Point(136, 156);
            this.textEditSymbol.Name = "textEditSymbol";
            this.textEditSymbol.Size = new System.Drawing.Size(162, 20);
            this.textEditSymbol.StyleController = this.layoutControlMain;
            this.textEditSymbol.TabIndex = 4;
            // 
            // layoutControlGroupMain
            // 
            this.layoutControlGroupMain.CustomizationFormText = "layoutControlGroupMain";
            this.layoutControlGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupMain.GroupBordersVisible = false;
            this.layoutControlGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupOpis,
            this.layoutControlGroupIdentyfikacja,
            this.layoutControlGroupStawkiVAT});
            this.layoutControlGroupMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupMain.Name = "layoutControlGroupMain";
            this.layoutControlGroupMain.Size = new System.Drawing.Size(600, 350);
            this.layoutControlGroupMain.TextVisible = false;
            // 
            // layoutControlGroupOpis
            // 
            this.layoutControlGroupOpis.CustomizationFormText = "Opis asortymentu";
            this.layoutControlGroupOpis.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemNazwa,
            this.layoutControlItemOpis,
            this.layoutControlItemJednostkaMiary,
            this.layoutControlItemSymbol,
            this.layoutControlItemPKWIU});
            this.layoutControlGroupOpis.Location = new System.Drawing.Point(0, 90);
            this.layoutControlGroupOpis.Name = "layoutControlGroupOpis";
            this.layoutControlGroupOpis.Size = new System.Drawing.Size(580, 150);
            this.layoutControlGroupOpis.Text = "Opis asortymentu";
            // 
            // layoutControlItemNazwa
            // 
            this.layoutControlItemNazwa.Control = this.textEditNazwa;
            this.layoutControlItemNazwa.CustomizationFormText = "Nazwa";
            this.layoutControlItemNazwa.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemNazwa.Name = "layoutControlItemNazwa";
            this.layoutControlItemNazwa.Size = new System.Drawing.Size(556, 24);
            this.layoutControlItemNazwa.Text = "Nazwa";
            this.layoutControlItemNazwa.TextSize = new System.Drawing.Size(109, 13);
            // 
            // layoutControlItemOpis
            // 
            this.layoutControlItemOpis.Control = this.memoEditOpis;
            this.layoutControlItemOpis.CustomizationFormText = "Opis";
            this.layoutControlItemOpis.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItemOpis.Name = "layoutControlItemOpis";
            this.layoutControlItemOpis.Size = new System.Drawing.Size(556, 36);
            this.layoutControlItemOpis.Text = "Opis";
            this.layoutControlItemOpis.TextSize = new System.Drawing.Size(109, 13);
            // 
            // layoutControlItemJednostkaMiary
            // 
            this.layoutControlItemJednostkaMiary.Control = this.lookUpEditJednostkaMiary;
            this.layoutControlItemJednostkaMiary.CustomizationFormText = "Jednostka miary";
            this.layoutControlItemJednostkaMiary.Location = new System.Drawing.Point(0, 84);
            this.layoutControlItemJednostkaMiary.Name = "layoutControlItemJednostkaMiary";
            this.layoutControlItemJednostkaMiary.Size = new System.Drawing.Size(556, 24);
            this.layoutControlItemJednostkaMiary.Text = "Jednostka miary";
            this.layoutControlItemJednostkaMiary.TextSize = new System.Drawing.Size(109, 13);
            // 
            // layoutControlItemSymbol
            // 
            this.layoutControlItemSymbol.Control = this.textEditSymbol;
            this.layoutControlItemSymbol.CustomizationFormText = "Symbol";
            this.layoutControlItemSymbol.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItemSymbol.Name = "layoutControlItemSymbol";
            this.layoutControlItemSymbol.Size = new System.Drawing.Size(278, 24);
            this.layoutControlItemSymbol.Text = "Symbol";
            this.layoutControlItemSymbol.TextSize = new System.Drawing.Size(109, 13);
            // 
            // layoutControlItemPKWIU
            // 
            this.layoutControlItemPKWIU.Control = this.textEditPKWIU;
            this.layoutControlItemPKWIU.CustomizationFormText = "PKWiU";
            this.layoutControlItemPKWIU.Location = new System.Drawing.Point(278, 24);
            this.layoutControlItemPKWIU.Name = "layoutControlItemPKWIU";
            this.layoutControlItemPKWIU.Size = new System.Drawing.Size(278, 24);
            this.layoutControlItemPKWIU.Text = "PKWiU";
            this.layoutControlItemPKWIU.TextSize = new System.Drawing.Size(109, 13);
            // 
            // layoutControlGroupIdentyfikacja
            // 
            this.layoutControlGroupIdentyfikacja.CustomizationFormText = "Klasyfikacja";
            this.layoutControlGroupIdentyfikacja.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemRodzaj,
            this.layoutControlItemGrupa,
            this.layoutControlItem1,
            this.layoutControlItem2});
            this.layoutControlGroupIdentyfikacja.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupIdentyfikacja.Name = "layoutControlGroupIdentyfikacja";
            this.layoutControlGroupIdentyfikacja.Size = new System.Drawing.Size(580, 90);
            this.layoutControlGroupIdentyfikacja.Text = "Klasyfikacja";
            // 
            // layoutControlItemRodzaj
            // 
            this.layoutControlItemRodzaj.Control = this.lookUpEditRodzaj;
            this.layoutControlItemRodzaj.CustomizationFormText = "Rodzaj";
            this.layoutControlItemRodzaj.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemRodzaj.Name = "layoutControlItemRodzaj";
            this.layoutControlItemRodzaj.Size = new System.Drawing.Size(394, 24);
            this.layoutControlItemRodzaj.Text = "Rodzaj";
            this.layoutControlItemRodzaj.TextSize = new System.Drawing.Size(109, 13);
            // 
            // layoutControlItemGrupa
            // 
            this.layoutControlItemGrupa.Control = this.lookUpEditGrupa;
            this.layoutControlItemGrupa.CustomizationFormText = "Grupa";
            this.layoutControlItemGrupa.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItemGrupa.Name = "layoutControlItemGrupa";
            this.layoutControlItemGrupa.Size = new System.Drawing.Size(394, 24);
            this.layoutControlItemGrupa.Text = "Grupa";
            this.layoutControlItemGrupa.TextSize = new System.Drawing.Size(109, 13);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.checkEditNiemagazynowany;
            this.layoutControlItem1.Location = new System.Drawing.Point(394, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(162, 24);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.checkEditNielimitowany;
            this.layoutControlItem2.Location = new System.Drawing.Point(394, 24);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(162, 24);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlGroupStawkiVAT
            // 
            this.layoutControlGroupStawkiVAT.CustomizationFormText = "Stawki VAT";
            this.layoutControlGroupStawkiVAT.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemStawkaVATZakupu,
            this.layoutControlItemStawkaVATSprzedazy,
            this.emptySpaceItem1});
            this.layoutControlGroupStawkiVAT.Location = new System.Drawing.Point(0, 240);
            this.layoutControlGroupStawkiVAT.Name = "layoutControlGroupStawkiVAT";
            this.layoutControlGroupStawkiVAT.Size = new System.Drawing.Size(580, 90);
            this.layoutControlGroupStawkiVAT.Text = "Stawki VAT";
            // 
            // layoutControlItemStawkaVATZakupu
            // 
            this.layoutControlItemStawkaVATZakupu.Control = this.lookUpEditStawkaVATZakupu;
            this.layoutControlItemStawkaVATZakupu.CustomizationFormText = "Stawka VAT zakupu";
            this.layoutControlItemStawkaVATZakupu.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemStawkaVATZakupu.Name = "layoutControlItemStawkaVATZakupu";
            this.layoutControlItemStawkaVATZakupu.Size = new System.Drawing.Size(262, 24);
            this.layoutControlItemStawkaVATZakupu.Text = "Stawka VAT zakupu";
            this.layoutControlItemStawkaVATZakupu.TextSize = new System.Drawing.Size(109, 13);
            // 
            // layoutControlItemStawkaVATSprzedazy
            // 
            this.layoutControlItemStawkaVATSprzedazy.Control = this.lookUpEditStawkaVATSprzedazy;
            this.layoutControlItemStawkaVATSprzedazy.CustomizationFormText = "Stawka VAT sprzedaży";
            this.layoutControlItemStawkaVATSprzedazy.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItemStawkaVATSprzedazy.Name = "layoutControlItemStawkaVATSprzedazy";
            this.layoutControlItemStawkaVATSprzedazy.Size = new System.Drawing.Size(262, 24);
            this.layoutControlItemStawkaVATSprzedazy.Text = "Stawka VAT sprzedaży";
            this.layoutControlItemStawkaVATSprzedazy.TextSize = new System.Drawing.Size(109, 13);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(262, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(294, 48);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // XtraUserControlAsortymentDetails
            // 
            this.Controls.Add(this.layoutControlMain);
            this.Name = "XtraUserControlAsortymentDetails";
            this.Size = new System.Drawing.Size(600, 350);
            this.Load += new System.EventHandler(this.XtraUserControlAsortymentDetails_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNielimitowany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNiemagazynowany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditJednostkaMiary.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.asortymentDetailsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditGrupa.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditStawkaVATSprzedazy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditStawkaVATZakupu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditOpis.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNazwa.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditRodzaj.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPKWIU.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSymbol.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupOpis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNazwa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOpis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemJednostkaMiary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSymbol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPKWIU)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupIdentyfikacja)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRodzaj)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGrupa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupStawkiVAT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStawkaVATZakupu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStawkaVATSprzedazy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMain;
        private DevExpress.XtraEditors.TextEdit textEditSymbol;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSymbol;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditStawkaVATZakupu;
        private DevExpress.XtraEditors.MemoEdit memoEditOpis;
        private DevExpress.XtraEditors.TextEdit textEditNazwa;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditRodzaj;
        private DevExpress.XtraEditors.TextEdit textEditPKWIU;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupOpis;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNazwa;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemOpis;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupIdentyfikacja;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPKWIU;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemRodzaj;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupStawkiVAT;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemStawkaVATZakupu;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditStawkaVATSprzedazy;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemStawkaVATSprzedazy;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditGrupa;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemGrupa;
        private System.Windows.Forms.BindingSource asortymentDetailsBindingSource;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditJednostkaMiary;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemJednostkaMiary;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider1;
        private DevExpress.XtraEditors.CheckEdit checkEditNielimitowany;
        private DevExpress.XtraEditors.CheckEdit checkEditNiemagazynowany;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
    }
}
