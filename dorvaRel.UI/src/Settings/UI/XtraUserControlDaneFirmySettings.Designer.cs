namespace dorvaRel.Settings.UI
{
    partial class XtraUserControlDaneFirmySettings
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">Prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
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
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.textEditNrEORI = new DevExpress.XtraEditors.TextEdit();
            this.bindingSourceDaneFirmy = new System.Windows.Forms.BindingSource(this.components);
            this.textEditTelefon = new DevExpress.XtraEditors.TextEdit();
            this.simpleButtonZmienDane = new DevExpress.XtraEditors.SimpleButton();
            this.lookUpEditDaneFirmyHistoria = new DevExpress.XtraEditors.LookUpEdit();
            this.dateEditDataUrodzenia = new DevExpress.XtraEditors.DateEdit();
            this.textEditNazwisko = new DevExpress.XtraEditors.TextEdit();
            this.textEditImie = new DevExpress.XtraEditors.TextEdit();
            this.textEditEmail = new DevExpress.XtraEditors.TextEdit();
            this.dateEditDaneFirmyDataDo = new DevExpress.XtraEditors.DateEdit();
            this.dateEditDaneFirmyDataOd = new DevExpress.XtraEditors.DateEdit();
            this.simpleButtonSetDaneFirmy = new DevExpress.XtraEditors.SimpleButton();
            this.textEditRachunekBankowy = new DevExpress.XtraEditors.TextEdit();
            this.comboBoxEditNIPEU = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lookUpEditUrzadSkarbowy = new DevExpress.XtraEditors.LookUpEdit();
            this.comboBoxEditAdresWojewodztwo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.bindingSourceDaneFirmyFirmaAdres = new System.Windows.Forms.BindingSource(this.components);
            this.textEditAdresGmina = new DevExpress.XtraEditors.TextEdit();
            this.textEditAdresPowiat = new DevExpress.XtraEditors.TextEdit();
            this.textEditAdresPoczta = new DevExpress.XtraEditors.TextEdit();
            this.textEditAdresKodPocztowy = new DevExpress.XtraEditors.TextEdit();
            this.textEditAdresNrLokalu = new DevExpress.XtraEditors.TextEdit();
            this.textEditAdresNrDomu = new DevExpress.XtraEditors.TextEdit();
            this.textEditAdresUlica = new DevExpress.XtraEditors.TextEdit();
            this.textEditAdresMiejscowosc = new DevExpress.XtraEditors.TextEdit();
            this.textEditREGON = new DevExpress.XtraEditors.TextEdit();
            this.memoEditAdresDoFaktury = new DevExpress.XtraEditors.MemoEdit();
            this.textEditNIP = new DevExpress.XtraEditors.TextEdit();
            this.textEditNazwa = new DevExpress.XtraEditors.TextEdit();
            this.lookUpEditAdresPanstwo = new DevExpress.XtraEditors.LookUpEdit();
            this.slownikBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupAdresPodmiotu = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemAdresMiejscowosc = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemAdresUlica = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemAdresNrDomu = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemAdresNrLokalu = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemAdresKodPocztowy = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemAdresPoczta = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemAdresPowiat = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemAdresGmina = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemAdresWojewodztwo = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemAdresPanstwo = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupAdresDoFaktury = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemAdres = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemRachunekBankowy = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupDanePodmiotu = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemNazwaFirmy = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNIP = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemREGON = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemUrzadSkarbowy = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNIPEU = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemEmail = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemTelefon = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNrEORI = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroupDanePodmiotuOsobaFizyczna = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemImie = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNazwisko = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDataUrodzenia = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupSetDaneFirmy = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemDataOd = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemSetDaneFirmy = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDataDo = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDaneFirmyHistoria = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemZmienDane = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.textEditBankNazwa = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlItemBankNazwa = new DevExpress.XtraLayout.LayoutControlItem();
            this.textEditBankSWIFT = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlItemBankSWIFT = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNrEORI.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceDaneFirmy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTelefon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDaneFirmyHistoria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataUrodzenia.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataUrodzenia.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNazwisko.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditImie.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDaneFirmyDataDo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDaneFirmyDataDo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDaneFirmyDataOd.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDaneFirmyDataOd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditRachunekBankowy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditNIPEU.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditUrzadSkarbowy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAdresWojewodztwo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceDaneFirmyFirmaAdres)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAdresGmina.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAdresPowiat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAdresPoczta.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAdresKodPocztowy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAdresNrLokalu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAdresNrDomu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAdresUlica.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAdresMiejscowosc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditREGON.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditAdresDoFaktury.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNIP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNazwa.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditAdresPanstwo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.slownikBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupAdresPodmiotu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdresMiejscowosc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdresUlica)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdresNrDomu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdresNrLokalu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdresKodPocztowy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdresPoczta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdresPowiat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdresGmina)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdresWojewodztwo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdresPanstwo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupAdresDoFaktury)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdres)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRachunekBankowy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDanePodmiotu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNazwaFirmy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNIP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemREGON)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUrzadSkarbowy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNIPEU)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEmail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTelefon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNrEORI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDanePodmiotuOsobaFizyczna)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemImie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNazwisko)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataUrodzenia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupSetDaneFirmy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataOd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSetDaneFirmy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataDo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDaneFirmyHistoria)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemZmienDane)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBankNazwa.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBankNazwa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBankSWIFT.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBankSWIFT)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.textEditBankSWIFT);
            this.layoutControlMain.Controls.Add(this.textEditBankNazwa);
            this.layoutControlMain.Controls.Add(this.textEditNrEORI);
            this.layoutControlMain.Controls.Add(this.textEditTelefon);
            this.layoutControlMain.Controls.Add(this.simpleButtonZmienDane);
            this.layoutControlMain.Controls.Add(this.lookUpEditDaneFirmyHistoria);
            this.layoutControlMain.Controls.Add(this.dateEditDataUrodzenia);
            this.layoutControlMain.Controls.Add(this.textEditNazwisko);
            this.layoutControlMain.Controls.Add(this.textEditImie);
            this.layoutControlMain.Controls.Add(this.textEditEmail);
            this.layoutControlMain.Controls.Add(this.dateEditDaneFirmyDataDo);
            this.layoutControlMain.Controls.Add(this.dateEditDaneFirmyDataOd);
            this.layoutControlMain.Controls.Add(this.simpleButtonSetDaneFirmy);
            this.layoutControlMain.Controls.Add(this.textEditRachunekBankowy);
            this.layoutControlMain.Controls.Add(this.comboBoxEditNIPEU);
            this.layoutControlMain.Controls.Add(this.lookUpEditUrzadSkarbowy);
            this.layoutControlMain.Controls.Add(this.comboBoxEditAdresWojewodztwo);
            this.layoutControlMain.Controls.Add(this.textEditAdresGmina);
            this.layoutControlMain.Controls.Add(this.textEditAdresPowiat);
            this.layoutControlMain.Controls.Add(this.textEditAdresPoczta);
            this.layoutControlMain.Controls.Add(this.textEditAdresKodPocztowy);
            this.layoutControlMain.Controls.Add(this.textEditAdresNrLokalu);
            this.layoutControlMain.Controls.Add(this.textEditAdresNrDomu);
            this.layoutControlMain.Controls.Add(this.textEditAdresUlica);
            this.layoutControlMain.Controls.Add(this.textEditAdresMiejscowosc);
            this.layoutControlMain.Controls.Add(this.textEditREGON);
            this.layoutControlMain.Controls.Add(this.memoEditAdresDoFaktury);
            this.layoutControlMain.Controls.Add(this.textEditNIP);
            this.layoutControlMain.Controls.Add(this.textEditNazwa);
            this.layoutControlMain.Controls.Add(this.lookUpEditAdresPanstwo);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroup1;
            this.layoutControlMain.Size = new System.Drawing.Size(436, 453);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "Moja firma";
            // 
            // textEditNrEORI
            // 
            this.textEditNrEORI.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDaneFirmy, "NrEORI", true));
            this.textEditNrEORI.Location = new System.Drawing.Point(168, 52);
            this.textEditNrEORI.Name = "textEditNrEORI";
            this.textEditNrEORI.Size = new System.Drawing.Size(227, 20);
            this.textEditNrEORI.StyleController = this.layoutControlMain;
            this.textEditNrEORI.TabIndex = 31;
            // 
            // bindingSourceDaneFirmy
            // 
            this.bindingSourceDaneFirmy.DataSource = typeof(dorvaRel.ORM.Models.Ogolne.DaneFirmy);
            // 
            // textEditTelefon
            // 
            this.textEditTelefon.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDaneFirmy, "Telefon", true));
            this.textEditTelefon.Location = new System.Drawing.Point(168, 124);
            this.textEditTelefon.Name = "textEditTelefon";
            this.textEditTelefon.Size = new System.Drawing.Size(227, 20);
            this.textEditTelefon.StyleController = this.layoutControlMain;
            this.textEditTelefon.TabIndex = 30;
            // 
            // simpleButtonZmienDane
            // 
            this.simpleButtonZmienDane.Location = new System.Drawing.Point(227, -88);
            this.simpleButtonZmienDane.Name = "simpleButtonZmienDane";
            this.simpleButtonZmienDane.Size = new System.Drawing.Size(168, 22);
            this.simpleButtonZmienDane.StyleController = this.layoutControlMain;
            this.simpleButtonZmienDane.TabIndex = 29;
            this.simpleButtonZmienDane.Text = "Zmień zapisane dane na poniższe";
            this.simpleButtonZmienDane.Click += new System.EventHandler(this.simpleButtonZmienDane_Click);
            // 
            // lookUpEditDaneFirmyHistoria
            // 
            this.lookUpEditDaneFirmyHistoria.Location = new System.Drawing.Point(24, -86);
            this.lookUpEditDaneFirmyHistoria.Name = "lookUpEditDaneFirmyHistoria";
            this.lookUpEditDaneFirmyHistoria.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditDaneFirmyHistoria.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Id", "Pozycja"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("NazwaFirmy", "Nazwa firmy"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("NIP", "NIP"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DataOd", "Data od", 20, DevExpress.Utils.FormatType.DateTime, "yyyy-MM-dd", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DataDo", "Data do", 20, DevExpress.Utils.FormatType.DateTime, "yyyy-MM-dd", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DaneAdresowe", "Dane adresowe")});
            this.lookUpEditDaneFirmyHistoria.Properties.DisplayMember = "DisplayMember";
            this.lookUpEditDaneFirmyHistoria.Properties.NullText = "Lista zmian";
            this.lookUpEditDaneFirmyHistoria.Properties.ValueMember = "Id";
            this.lookUpEditDaneFirmyHistoria.Size = new System.Drawing.Size(199, 20);
            this.lookUpEditDaneFirmyHistoria.StyleController = this.layoutControlMain;
            this.lookUpEditDaneFirmyHistoria.TabIndex = 28;
            this.lookUpEditDaneFirmyHistoria.EditValueChanged += new System.EventHandler(this.lookUpEditDaneFirmyHistoria_EditValueChanged);
            // 
            // dateEditDataUrodzenia
            // 
            this.dateEditDataUrodzenia.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDaneFirmy, "DataUrodzenia", true));
            this.dateEditDataUrodzenia.EditValue = null;
            this.dateEditDataUrodzenia.Location = new System.Drawing.Point(168, 238);
            this.dateEditDataUrodzenia.Name = "dateEditDataUrodzenia";
            this.dateEditDataUrodzenia.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditDataUrodzenia.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditDataUrodzenia.Size = new System.Drawing.Size(227, 20);
            this.dateEditDataUrodzenia.StyleController = this.layoutControlMain;
            this.dateEditDataUrodzenia.TabIndex = 27;
            // 
            // textEditNazwisko
            // 
            this.textEditNazwisko.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDaneFirmy, "Nazwisko", true));
            this.textEditNazwisko.Location = new System.Drawing.Point(168, 214);
            this.textEditNazwisko.Name = "textEditNazwisko";
            this.textEditNazwisko.Size = new System.Drawing.Size(227, 20);
            this.textEditNazwisko.StyleController = this.layoutControlMain;
            this.textEditNazwisko.TabIndex = 26;
            // 
            // textEditImie
            // 
            this.textEditImie.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDaneFirmy, "Imie", true));
            this.textEditImie.Location = new System.Drawing.Point(168, 190);
            this.textEditImie.Name = "textEditImie";
            this.textEditImie.Size = new System.Drawing.Size(227, 20);
            this.textEditImie.StyleController = this.layoutControlMain;
            this.textEditImie.TabIndex = 25;
            // 
            // textEditEmail
            // 
            this.textEditEmail.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDaneFirmy, "Email", true));
            this.textEditEmail.Location = new System.Drawing.Point(168, 100);
            this.textEditEmail.Name = "textEditEmail";
            this.textEditEmail.Size = new System.Drawing.Size(227, 20);
            this.textEditEmail.StyleController = this.layoutControlMain;
            this.textEditEmail.TabIndex = 24;
            // 
            // dateEditDaneFirmyDataDo
            // 
            this.dateEditDaneFirmyDataDo.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDaneFirmy, "DataDo", true));
            this.dateEditDaneFirmyDataDo.EditValue = null;
            this.dateEditDaneFirmyDataDo.Location = new System.Drawing.Point(145, -128);
            this.dateEditDaneFirmyDataDo.Name = "dateEditDaneFirmyDataDo";
            this.dateEditDaneFirmyDataDo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditDaneFirmyDataDo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditDaneFirmyDataDo.Size = new System.Drawing.Size(78, 20);
            this.dateEditDaneFirmyDataDo.StyleController = this.layoutControlMain;
            this.dateEditDaneFirmyDataDo.TabIndex = 23;
            // 
            // dateEditDaneFirmyDataOd
            // 
            this.dateEditDaneFirmyDataOd.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDaneFirmy, "DataOd", true));
            this.dateEditDaneFirmyDataOd.EditValue = null;
            this.dateEditDaneFirmyDataOd.Location = new System.Drawing.Point(43, -128);
            this.dateEditDaneFirmyDataOd.Name = "dateEditDaneFirmyDataOd";
            this.dateEditDaneFirmyDataOd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditDaneFirmyDataOd.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditDaneFirmyDataOd.Size = new System.Drawing.Size(80, 20);
            this.dateEditDaneFirmyDataOd.StyleController = this.layoutControlMain;
            this.dateEditDaneFirmyDataOd.TabIndex = 22;
            this.dateEditDaneFirmyDataOd.EditValueChanged += new System.EventHandler(this.dateEditDaneFirmyDataOd_EditValueChanged);
            // 
            // simpleButtonSetDaneFirmy
            // 
            this.simpleButtonSetDaneFirmy.Location = new System.Drawing.Point(227, -128);
            this.simpleButtonSetDaneFirmy.Name = "simpleButtonSetDaneFirmy";
            this.simpleButtonSetDaneFirmy.Size = new System.Drawing.Size(168, 22);
            this.simpleButtonSetDaneFirmy.StyleController = this.layoutControlMain;
            this.simpleButtonSetDaneFirmy.TabIndex = 21;
            this.simpleButtonSetDaneFirmy.Text = "Wprowadź poniższe dane firmy";
            this.simpleButtonSetDaneFirmy.Click += new System.EventHandler(this.simpleButtonSetDaneFirmy_Click);
            // 
            // textEditRachunekBankowy
            // 
            this.textEditRachunekBankowy.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDaneFirmy, "RachunekBankowy", true));
            this.textEditRachunekBankowy.Location = new System.Drawing.Point(168, 351);
            this.textEditRachunekBankowy.Name = "textEditRachunekBankowy";
            this.textEditRachunekBankowy.Size = new System.Drawing.Size(227, 20);
            this.textEditRachunekBankowy.StyleController = this.layoutControlMain;
            this.textEditRachunekBankowy.TabIndex = 20;
            // 
            // comboBoxEditNIPEU
            // 
            this.comboBoxEditNIPEU.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDaneFirmy, "NIPEU", true));
            this.comboBoxEditNIPEU.Location = new System.Drawing.Point(168, 4);
            this.comboBoxEditNIPEU.Name = "comboBoxEditNIPEU";
            this.comboBoxEditNIPEU.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditNIPEU.Properties.Items.AddRange(new object[] {
            "",
            "PL"});
            this.comboBoxEditNIPEU.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditNIPEU.Size = new System.Drawing.Size(50, 20);
            this.comboBoxEditNIPEU.StyleController = this.layoutControlMain;
            this.comboBoxEditNIPEU.TabIndex = 19;
            // 
            // lookUpEditUrzadSkarbowy
            // 
            this.lookUpEditUrzadSkarbowy.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDaneFirmy, "UrzadSkarbowyId", true));
            this.lookUpEditUrzadSkarbowy.EditValue = "";
            this.lookUpEditUrzadSkarbowy.Location = new System.Drawing.Point(168, 76);
            this.lookUpEditUrzadSkarbowy.Name = "lookUpEditUrzadSkarbowy";
            this.lookUpEditUrzadSkarbowy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditUrzadSkarbowy.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Kod", "Kod urzędu"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Nazwa urzędu")});
            this.lookUpEditUrzadSkarbowy.Properties.NullText = "";
            this.lookUpEditUrzadSkarbowy.Size = new System.Drawing.Size(227, 20);
            this.lookUpEditUrzadSkarbowy.StyleController = this.layoutControlMain;
            this.lookUpEditUrzadSkarbowy.TabIndex = 18;
            // 
            // comboBoxEditAdresWojewodztwo
            // 
            this.comboBoxEditAdresWojewodztwo.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDaneFirmyFirmaAdres, "Wojewodztwo", true));
            this.comboBoxEditAdresWojewodztwo.Location = new System.Drawing.Point(344, 274);
            this.comboBoxEditAdresWojewodztwo.Name = "comboBoxEditAdresWojewodztwo";
            this.comboBoxEditAdresWojewodztwo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditAdresWojewodztwo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditAdresWojewodztwo.Size = new System.Drawing.Size(40, 20);
            this.comboBoxEditAdresWojewodztwo.StyleController = this.layoutControlMain;
            this.comboBoxEditAdresWojewodztwo.TabIndex = 16;
            // 
            // bindingSourceDaneFirmyFirmaAdres
            // 
            this.bindingSourceDaneFirmyFirmaAdres.DataSource = typeof(dorvaRel.ORM.Models.Adresy.Adres);
            // 
            // textEditAdresGmina
            // 
            this.textEditAdresGmina.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDaneFirmyFirmaAdres, "Gmina", true));
            this.textEditAdresGmina.Location = new System.Drawing.Point(344, 298);
            this.textEditAdresGmina.Name = "textEditAdresGmina";
            this.textEditAdresGmina.Size = new System.Drawing.Size(40, 20);
            this.textEditAdresGmina.StyleController = this.layoutControlMain;
            this.textEditAdresGmina.TabIndex = 15;
            // 
            // textEditAdresPowiat
            // 
            this.textEditAdresPowiat.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDaneFirmyFirmaAdres, "Powiat", true));
            this.textEditAdresPowiat.Location = new System.Drawing.Point(156, 298);
            this.textEditAdresPowiat.Name = "textEditAdresPowiat";
            this.textEditAdresPowiat.Size = new System.Drawing.Size(40, 20);
            this.textEditAdresPowiat.StyleController = this.layoutControlMain;
            this.textEditAdresPowiat.TabIndex = 14;
            // 
            // textEditAdresPoczta
            // 
            this.textEditAdresPoczta.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDaneFirmyFirmaAdres, "Poczta", true));
            this.textEditAdresPoczta.Location = new System.Drawing.Point(344, 394);
            this.textEditAdresPoczta.Name = "textEditAdresPoczta";
            this.textEditAdresPoczta.Size = new System.Drawing.Size(40, 20);
            this.textEditAdresPoczta.StyleController = this.layoutControlMain;
            this.textEditAdresPoczta.TabIndex = 13;
            // 
            // textEditAdresKodPocztowy
            // 
            this.textEditAdresKodPocztowy.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDaneFirmyFirmaAdres, "KodPocztowy", true));
            this.textEditAdresKodPocztowy.Location = new System.Drawing.Point(156, 394);
            this.textEditAdresKodPocztowy.Name = "textEditAdresKodPocztowy";
            this.textEditAdresKodPocztowy.Size = new System.Drawing.Size(40, 20);
            this.textEditAdresKodPocztowy.StyleController = this.layoutControlMain;
            this.textEditAdresKodPocztowy.TabIndex = 12;
            // 
            // textEditAdresNrLokalu
            // 
            this.textEditAdresNrLokalu.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDaneFirmyFirmaAdres, "NumerLokalu", true));
            this.textEditAdresNrLokalu.Location = new System.Drawing.Point(344, 370);
            this.textEditAdresNrLokalu.Name = "textEditAdresNrLokalu";
            this.textEditAdresNrLokalu.Size = new System.Drawing.Size(40, 20);
            this.textEditAdresNrLokalu.StyleController = this.layoutControlMain;
            this.textEditAdresNrLokalu.TabIndex = 11;
            // 
            // textEditAdresNrDomu
            // 
            this.textEditAdresNrDomu.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDaneFirmyFirmaAdres, "NumerDomu", true));
            this.textEditAdresNrDomu.Location = new System.Drawing.Point(156, 370);
            this.textEditAdresNrDomu.Name = "textEditAdresNrDomu";
            this.textEditAdresNrDomu.Size = new System.Drawing.Size(40, 20);
            this.textEditAdresNrDomu.StyleController = this.layoutControlMain;
            this.textEditAdresNrDomu.TabIndex = 10;
            // 
            // textEditAdresUlica
            // 
            this.textEditAdresUlica.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDaneFirmyFirmaAdres, "Ulica", true));
            this.textEditAdresUlica.Location = new System.Drawing.Point(156, 346);
            this.textEditAdresUlica.Name = "textEditAdresUlica";
            this.textEditAdresUlica.Size = new System.Drawing.Size(228, 20);
            this.textEditAdresUlica.StyleController = this.layoutControlMain;
            this.textEditAdresUlica.TabIndex = 9;
            // 
            // textEditAdresMiejscowosc
            // 
            this.textEditAdresMiejscowosc.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDaneFirmyFirmaAdres, "Miejscowosc", true));
            this.textEditAdresMiejscowosc.Location = new System.Drawing.Point(156, 322);
            this.textEditAdresMiejscowosc.Name = "textEditAdresMiejscowosc";
            this.textEditAdresMiejscowosc.Size = new System.Drawing.Size(228, 20);
            this.textEditAdresMiejscowosc.StyleController = this.layoutControlMain;
            this.textEditAdresMiejscowosc.TabIndex = 8;
            // 
            // textEditREGON
            // 
            this.textEditREGON.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDaneFirmy, "REGON", true));
            this.textEditREGON.Location = new System.Drawing.Point(168, 28);
            this.textEditREGON.Name = "textEditREGON";
            this.textEditREGON.Size = new System.Drawing.Size(227, 20);
            this.textEditREGON.StyleController = this.layoutControlMain;
            this.textEditREGON.TabIndex = 7;
            // 
            // memoEditAdresDoFaktury
            // 
            this.memoEditAdresDoFaktury.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDaneFirmy, "DaneAdresowe", true));
            this.memoEditAdresDoFaktury.Location = new System.Drawing.Point(168, 331);
            this.memoEditAdresDoFaktury.Name = "memoEditAdresDoFaktury";
            this.memoEditAdresDoFaktury.Size = new System.Drawing.Size(227, 16);
            this.memoEditAdresDoFaktury.StyleController = this.layoutControlMain;
            this.memoEditAdresDoFaktury.TabIndex = 6;
            // 
            // textEditNIP
            // 
            this.textEditNIP.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDaneFirmy, "NIP", true));
            this.textEditNIP.Location = new System.Drawing.Point(222, 4);
            this.textEditNIP.Name = "textEditNIP";
            this.textEditNIP.Size = new System.Drawing.Size(173, 20);
            this.textEditNIP.StyleController = this.layoutControlMain;
            this.textEditNIP.TabIndex = 5;
            // 
            // textEditNazwa
            // 
            this.textEditNazwa.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDaneFirmy, "NazwaFirmy", true));
            this.textEditNazwa.Location = new System.Drawing.Point(168, -20);
            this.textEditNazwa.Name = "textEditNazwa";
            this.textEditNazwa.Size = new System.Drawing.Size(227, 20);
            this.textEditNazwa.StyleController = this.layoutControlMain;
            this.textEditNazwa.TabIndex = 4;
            // 
            // lookUpEditAdresPanstwo
            // 
            this.lookUpEditAdresPanstwo.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDaneFirmyFirmaAdres, "PanstwoId", true));
            this.lookUpEditAdresPanstwo.EditValue = "";
            this.lookUpEditAdresPanstwo.Location = new System.Drawing.Point(156, 274);
            this.lookUpEditAdresPanstwo.Name = "lookUpEditAdresPanstwo";
            this.lookUpEditAdresPanstwo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditAdresPanstwo.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Id", "Id", 33, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Near, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Kod", "Kod państwa", 28, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Near, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Państwo", 50, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.lookUpEditAdresPanstwo.Properties.DataSource = this.slownikBindingSource;
            this.lookUpEditAdresPanstwo.Properties.DisplayMember = "Wartosc";
            this.lookUpEditAdresPanstwo.Properties.NullText = "";
            this.lookUpEditAdresPanstwo.Properties.PopupSizeable = false;
            this.lookUpEditAdresPanstwo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.lookUpEditAdresPanstwo.Properties.ValueMember = "Id";
            this.lookUpEditAdresPanstwo.Size = new System.Drawing.Size(40, 20);
            this.lookUpEditAdresPanstwo.StyleController = this.layoutControlMain;
            this.lookUpEditAdresPanstwo.TabIndex = 17;
            // 
            // slownikBindingSource
            // 
            this.slownikBindingSource.DataSource = typeof(dorvaRel.ORM.Models.Ustawienia.Slownik);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupAdresPodmiotu,
            this.layoutControlGroupAdresDoFaktury,
            this.layoutControlGroupDanePodmiotu,
            this.emptySpaceItem1,
            this.layoutControlGroupDanePodmiotuOsobaFizyczna,
            this.layoutControlGroupSetDaneFirmy});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(419, 623);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlGroupAdresPodmiotu
            // 
            this.layoutControlGroupAdresPodmiotu.CustomizationFormText = "Adres firmy";
            this.layoutControlGroupAdresPodmiotu.ExpandButtonVisible = true;
            this.layoutControlGroupAdresPodmiotu.Expanded = false;
            this.layoutControlGroupAdresPodmiotu.HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.BeforeText;
            this.layoutControlGroupAdresPodmiotu.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemAdresMiejscowosc,
            this.layoutControlItemAdresUlica,
            this.layoutControlItemAdresNrDomu,
            this.layoutControlItemAdresNrLokalu,
            this.layoutControlItemAdresKodPocztowy,
            this.layoutControlItemAdresPoczta,
            this.layoutControlItemAdresPowiat,
            this.layoutControlItemAdresGmina,
            this.layoutControlItemAdresWojewodztwo,
            this.layoutControlItemAdresPanstwo});
            this.layoutControlGroupAdresPodmiotu.Location = new System.Drawing.Point(0, 432);
            this.layoutControlGroupAdresPodmiotu.Name = "layoutControlGroupAdresPodmiotu";
            this.layoutControlGroupAdresPodmiotu.Size = new System.Drawing.Size(399, 27);
            this.layoutControlGroupAdresPodmiotu.Text = "Adres podmiotu";
            // 
            // layoutControlItemAdresMiejscowosc
            // 
            this.layoutControlItemAdresMiejscowosc.Control = this.textEditAdresMiejscowosc;
            this.layoutControlItemAdresMiejscowosc.CustomizationFormText = "Miejscowość";
            this.layoutControlItemAdresMiejscowosc.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItemAdresMiejscowosc.Name = "layoutControlItemAdresMiejscowosc";
            this.layoutControlItemAdresMiejscowosc.Size = new System.Drawing.Size(376, 24);
            this.layoutControlItemAdresMiejscowosc.Text = "Miejscowość";
            this.layoutControlItemAdresMiejscowosc.TextSize = new System.Drawing.Size(141, 13);
            // 
            // layoutControlItemAdresUlica
            // 
            this.layoutControlItemAdresUlica.Control = this.textEditAdresUlica;
            this.layoutControlItemAdresUlica.CustomizationFormText = "Ulica";
            this.layoutControlItemAdresUlica.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItemAdresUlica.Name = "layoutControlItemAdresUlica";
            this.layoutControlItemAdresUlica.Size = new System.Drawing.Size(376, 24);
            this.layoutControlItemAdresUlica.Text = "Ulica";
            this.layoutControlItemAdresUlica.TextSize = new System.Drawing.Size(141, 13);
            // 
            // layoutControlItemAdresNrDomu
            // 
            this.layoutControlItemAdresNrDomu.Control = this.textEditAdresNrDomu;
            this.layoutControlItemAdresNrDomu.CustomizationFormText = "Nr domu";
            this.layoutControlItemAdresNrDomu.Location = new System.Drawing.Point(0, 96);
            this.layoutControlItemAdresNrDomu.Name = "layoutControlItemAdresNrDomu";
            this.layoutControlItemAdresNrDomu.Size = new System.Drawing.Size(188, 24);
            this.layoutControlItemAdresNrDomu.Text = "Nr domu";
            this.layoutControlItemAdresNrDomu.TextSize = new System.Drawing.Size(141, 13);
            // 
            // layoutControlItemAdresNrLokalu
            // 
            this.layoutControlItemAdresNrLokalu.Control = this.textEditAdresNrLokalu;
            this.layoutControlItemAdresNrLokalu.CustomizationFormText = "Nr lokalu";
            this.layoutControlItemAdresNrLokalu.Location = new System.Drawing.Point(188, 96);
            this.layoutControlItemAdresNrLokalu.Name = "layoutControlItemAdresNrLokalu";
            this.layoutControlItemAdresNrLokalu.Size = new System.Drawing.Size(188, 24);
            this.layoutControlItemAdresNrLokalu.Text = "Nr lokalu";
            this.layoutControlItemAdresNrLokalu.TextSize = new System.Drawing.Size(141, 13);
            // 
            // layoutControlItemAdresKodPocztowy
            // 
            this.layoutControlItemAdresKodPocztowy.Control = this.textEditAdresKodPocztowy;
            this.layoutControlItemAdresKodPocztowy.CustomizationFormText = "Kod pocztowy";
            this.layoutControlItemAdresKodPocztowy.Location = new System.Drawing.Point(0, 120);
            this.layoutControlItemAdresKodPocztowy.Name = "layoutControlItemAdresKodPocztowy";
            this.layoutControlItemAdresKodPocztowy.Size = new System.Drawing.Size(188, 24);
            this.layoutControlItemAdresKodPocztowy.Text = "Kod pocztowy";
            this.layoutControlItemAdresKodPocztowy.TextSize = new System.Drawing.Size(141, 13);
            // 
            // layoutControlItemAdresPoczta
            // 
            this.layoutControlItemAdresPoczta.Control = this.textEditAdresPoczta;
            this.layoutControlItemAdresPoczta.CustomizationFormText = "Poczta";
            this.layoutControlItemAdresPoczta.Location = new System.Drawing.Point(188, 120);
            this.layoutControlItemAdresPoczta.Name = "layoutControlItemAdresPoczta";
            this.layoutControlItemAdresPoczta.Size = new System.Drawing.Size(188, 24);
            this.layoutControlItemAdresPoczta.Text = "Poczta";
            this.layoutControlItemAdresPoczta.TextSize = new System.Drawing.Size(141, 13);
            // 
            // layoutControlItemAdresPowiat
            // 
            this.layoutControlItemAdresPowiat.Control = this.textEditAdresPowiat;
            this.layoutControlItemAdresPowiat.CustomizationFormText = "Powiat";
            this.layoutControlItemAdresPowiat.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItemAdresPowiat.Name = "layoutControlItemAdresPowiat";
            this.layoutControlItemAdresPowiat.Size = new System.Drawing.Size(188, 24);
            this.layoutControlItemAdresPowiat.Text = "Powiat";
            this.layoutControlItemAdresPowiat.TextSize = new System.Drawing.Size(141, 13);
            // 
            // layoutControlItemAdresGmina
            // 
            this.layoutControlItemAdresGmina.Control = this.textEditAdresGmina;
            this.layoutControlItemAdresGmina.CustomizationFormText = "Gmina";
            this.layoutControlItemAdresGmina.Location = new System.Drawing.Point(188, 24);
            this.layoutControlItemAdresGmina.Name = "layoutControlItemAdresGmina";
            this.layoutControlItemAdresGmina.Size = new System.Drawing.Size(188, 24);
            this.layoutControlItemAdresGmina.Text = "Gmina";
            this.layoutControlItemAdresGmina.TextSize = new System.Drawing.Size(141, 13);
            // 
            // layoutControlItemAdresWojewodztwo
            // 
            this.layoutControlItemAdresWojewodztwo.Control = this.comboBoxEditAdresWojewodztwo;
            this.layoutControlItemAdresWojewodztwo.CustomizationFormText = "Województwo";
            this.layoutControlItemAdresWojewodztwo.Location = new System.Drawing.Point(188, 0);
            this.layoutControlItemAdresWojewodztwo.Name = "layoutControlItemAdresWojewodztwo";
            this.layoutControlItemAdresWojewodztwo.Size = new System.Drawing.Size(188, 24);
            this.layoutControlItemAdresWojewodztwo.Text = "Województwo";
            this.layoutControlItemAdresWojewodztwo.TextSize = new System.Drawing.Size(141, 13);
            // 
            // layoutControlItemAdresPanstwo
            // 
            this.layoutControlItemAdresPanstwo.Control = this.lookUpEditAdresPanstwo;
            this.layoutControlItemAdresPanstwo.CustomizationFormText = "Kod kraju";
            this.layoutControlItemAdresPanstwo.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemAdresPanstwo.Name = "layoutControlItemAdresPanstwo";
            this.layoutControlItemAdresPanstwo.Size = new System.Drawing.Size(188, 24);
            this.layoutControlItemAdresPanstwo.Text = "Państwo";
            this.layoutControlItemAdresPanstwo.TextSize = new System.Drawing.Size(141, 13);
            // 
            // layoutControlGroupAdresDoFaktury
            // 
            this.layoutControlGroupAdresDoFaktury.CustomizationFormText = "Dane do faktury (wydruk)";
            this.layoutControlGroupAdresDoFaktury.ExpandButtonVisible = true;
            this.layoutControlGroupAdresDoFaktury.HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.BeforeText;
            this.layoutControlGroupAdresDoFaktury.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemAdres,
            this.layoutControlItemRachunekBankowy,
            this.layoutControlItemBankSWIFT,
            this.layoutControlItemBankNazwa});
            this.layoutControlGroupAdresDoFaktury.Location = new System.Drawing.Point(0, 459);
            this.layoutControlGroupAdresDoFaktury.Name = "layoutControlGroupAdresDoFaktury";
            this.layoutControlGroupAdresDoFaktury.Size = new System.Drawing.Size(399, 134);
            this.layoutControlGroupAdresDoFaktury.Text = "Dane do faktury (wydruk)";
            // 
            // layoutControlItemAdres
            // 
            this.layoutControlItemAdres.Control = this.memoEditAdresDoFaktury;
            this.layoutControlItemAdres.CustomizationFormText = "Adres firmowy";
            this.layoutControlItemAdres.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemAdres.Name = "layoutControlItemAdres";
            this.layoutControlItemAdres.Size = new System.Drawing.Size(375, 20);
            this.layoutControlItemAdres.Text = "Dane adresowe";
            this.layoutControlItemAdres.TextSize = new System.Drawing.Size(141, 13);
            // 
            // layoutControlItemRachunekBankowy
            // 
            this.layoutControlItemRachunekBankowy.Control = this.textEditRachunekBankowy;
            this.layoutControlItemRachunekBankowy.Location = new System.Drawing.Point(0, 20);
            this.layoutControlItemRachunekBankowy.Name = "layoutControlItemRachunekBankowy";
            this.layoutControlItemRachunekBankowy.Size = new System.Drawing.Size(375, 24);
            this.layoutControlItemRachunekBankowy.Text = "Rachunek bankowy";
            this.layoutControlItemRachunekBankowy.TextSize = new System.Drawing.Size(141, 13);
            // 
            // layoutControlGroupDanePodmiotu
            // 
            this.layoutControlGroupDanePodmiotu.CustomizationFormText = "Dane podmiotu";
            this.layoutControlGroupDanePodmiotu.ExpandButtonVisible = true;
            this.layoutControlGroupDanePodmiotu.HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.BeforeText;
            this.layoutControlGroupDanePodmiotu.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemNazwaFirmy,
            this.layoutControlItemNIP,
            this.layoutControlItemREGON,
            this.layoutControlItemUrzadSkarbowy,
            this.layoutControlItemNIPEU,
            this.layoutControlItemEmail,
            this.layoutControlItemTelefon,
            this.layoutControlItemNrEORI});
            this.layoutControlGroupDanePodmiotu.Location = new System.Drawing.Point(0, 108);
            this.layoutControlGroupDanePodmiotu.Name = "layoutControlGroupDanePodmiotu";
            this.layoutControlGroupDanePodmiotu.Size = new System.Drawing.Size(399, 210);
            this.layoutControlGroupDanePodmiotu.Text = "Dane podmiotu";
            // 
            // layoutControlItemNazwaFirmy
            // 
            this.layoutControlItemNazwaFirmy.Control = this.textEditNazwa;
            this.layoutControlItemNazwaFirmy.CustomizationFormText = "Nazwa";
            this.layoutControlItemNazwaFirmy.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemNazwaFirmy.Name = "layoutControlItemNazwaFirmy";
            this.layoutControlItemNazwaFirmy.Size = new System.Drawing.Size(375, 24);
            this.layoutControlItemNazwaFirmy.Text = "Nazwa firmy";
            this.layoutControlItemNazwaFirmy.TextSize = new System.Drawing.Size(141, 13);
            // 
            // layoutControlItemNIP
            // 
            this.layoutControlItemNIP.Control = this.textEditNIP;
            this.layoutControlItemNIP.CustomizationFormText = "NIP";
            this.layoutControlItemNIP.Location = new System.Drawing.Point(198, 24);
            this.layoutControlItemNIP.Name = "layoutControlItemNIP";
            this.layoutControlItemNIP.Size = new System.Drawing.Size(177, 24);
            this.layoutControlItemNIP.Text = "NIP";
            this.layoutControlItemNIP.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemNIP.TextVisible = false;
            // 
            // layoutControlItemREGON
            // 
            this.layoutControlItemREGON.Control = this.textEditREGON;
            this.layoutControlItemREGON.CustomizationFormText = "REGON";
            this.layoutControlItemREGON.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItemREGON.Name = "layoutControlItemREGON";
            this.layoutControlItemREGON.Size = new System.Drawing.Size(375, 24);
            this.layoutControlItemREGON.Text = "REGON";
            this.layoutControlItemREGON.TextSize = new System.Drawing.Size(141, 13);
            // 
            // layoutControlItemUrzadSkarbowy
            // 
            this.layoutControlItemUrzadSkarbowy.Control = this.lookUpEditUrzadSkarbowy;
            this.layoutControlItemUrzadSkarbowy.CustomizationFormText = "Urząd skarbowy";
            this.layoutControlItemUrzadSkarbowy.Location = new System.Drawing.Point(0, 96);
            this.layoutControlItemUrzadSkarbowy.Name = "layoutControlItemUrzadSkarbowy";
            this.layoutControlItemUrzadSkarbowy.Size = new System.Drawing.Size(375, 24);
            this.layoutControlItemUrzadSkarbowy.Text = "Urząd skarbowy";
            this.layoutControlItemUrzadSkarbowy.TextSize = new System.Drawing.Size(141, 13);
            // 
            // layoutControlItemNIPEU
            // 
            this.layoutControlItemNIPEU.Control = this.comboBoxEditNIPEU;
            this.layoutControlItemNIPEU.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItemNIPEU.Name = "layoutControlItemNIPEU";
            this.layoutControlItemNIPEU.Size = new System.Drawing.Size(198, 24);
            this.layoutControlItemNIPEU.Text = "NIP (EU)";
            this.layoutControlItemNIPEU.TextSize = new System.Drawing.Size(141, 13);
            // 
            // layoutControlItemEmail
            // 
            this.layoutControlItemEmail.Control = this.textEditEmail;
            this.layoutControlItemEmail.Location = new System.Drawing.Point(0, 120);
            this.layoutControlItemEmail.Name = "layoutControlItemEmail";
            this.layoutControlItemEmail.Size = new System.Drawing.Size(375, 24);
            this.layoutControlItemEmail.Text = "E-mail";
            this.layoutControlItemEmail.TextSize = new System.Drawing.Size(141, 13);
            // 
            // layoutControlItemTelefon
            // 
            this.layoutControlItemTelefon.Control = this.textEditTelefon;
            this.layoutControlItemTelefon.Location = new System.Drawing.Point(0, 144);
            this.layoutControlItemTelefon.Name = "layoutControlItemTelefon";
            this.layoutControlItemTelefon.Size = new System.Drawing.Size(375, 24);
            this.layoutControlItemTelefon.Text = "Telefon";
            this.layoutControlItemTelefon.TextSize = new System.Drawing.Size(141, 13);
            // 
            // layoutControlItemNrEORI
            // 
            this.layoutControlItemNrEORI.Control = this.textEditNrEORI;
            this.layoutControlItemNrEORI.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItemNrEORI.Name = "layoutControlItemNrEORI";
            this.layoutControlItemNrEORI.Size = new System.Drawing.Size(375, 24);
            this.layoutControlItemNrEORI.Text = "Numer EORI";
            this.layoutControlItemNrEORI.TextSize = new System.Drawing.Size(141, 13);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 593);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(399, 10);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroupDanePodmiotuOsobaFizyczna
            // 
            this.layoutControlGroupDanePodmiotuOsobaFizyczna.ExpandButtonVisible = true;
            this.layoutControlGroupDanePodmiotuOsobaFizyczna.HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.BeforeText;
            this.layoutControlGroupDanePodmiotuOsobaFizyczna.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemImie,
            this.layoutControlItemNazwisko,
            this.layoutControlItemDataUrodzenia});
            this.layoutControlGroupDanePodmiotuOsobaFizyczna.Location = new System.Drawing.Point(0, 318);
            this.layoutControlGroupDanePodmiotuOsobaFizyczna.Name = "layoutControlGroupDanePodmiotuOsobaFizyczna";
            this.layoutControlGroupDanePodmiotuOsobaFizyczna.Size = new System.Drawing.Size(399, 114);
            this.layoutControlGroupDanePodmiotuOsobaFizyczna.Text = "Dane podmiotu (osoby fizycznej)";
            // 
            // layoutControlItemImie
            // 
            this.layoutControlItemImie.Control = this.textEditImie;
            this.layoutControlItemImie.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemImie.Name = "layoutControlItemImie";
            this.layoutControlItemImie.Size = new System.Drawing.Size(375, 24);
            this.layoutControlItemImie.Text = "Imię";
            this.layoutControlItemImie.TextSize = new System.Drawing.Size(141, 13);
            // 
            // layoutControlItemNazwisko
            // 
            this.layoutControlItemNazwisko.Control = this.textEditNazwisko;
            this.layoutControlItemNazwisko.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItemNazwisko.Name = "layoutControlItemNazwisko";
            this.layoutControlItemNazwisko.Size = new System.Drawing.Size(375, 24);
            this.layoutControlItemNazwisko.Text = "Nazwisko";
            this.layoutControlItemNazwisko.TextSize = new System.Drawing.Size(141, 13);
            // 
            // layoutControlItemDataUrodzenia
            // 
            this.layoutControlItemDataUrodzenia.Control = this.dateEditDataUrodzenia;
            this.layoutControlItemDataUrodzenia.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItemDataUrodzenia.Name = "layoutControlItemDataUrodzenia";
            this.layoutControlItemDataUrodzenia.Size = new System.Drawing.Size(375, 24);
            this.layoutControlItemDataUrodzenia.Text = "Data urodzenia";
            this.layoutControlItemDataUrodzenia.TextSize = new System.Drawing.Size(141, 13);
            // 
            // layoutControlGroupSetDaneFirmy
            // 
            this.layoutControlGroupSetDaneFirmy.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemDataOd,
            this.layoutControlItemSetDaneFirmy,
            this.layoutControlItemDataDo,
            this.layoutControlItemDaneFirmyHistoria,
            this.layoutControlItemZmienDane,
            this.emptySpaceItem2});
            this.layoutControlGroupSetDaneFirmy.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupSetDaneFirmy.Name = "layoutControlGroupSetDaneFirmy";
            this.layoutControlGroupSetDaneFirmy.Size = new System.Drawing.Size(399, 108);
            this.layoutControlGroupSetDaneFirmy.Text = "Okres obowiązywania danych podmiotu";
            // 
            // layoutControlItemDataOd
            // 
            this.layoutControlItemDataOd.Control = this.dateEditDaneFirmyDataOd;
            this.layoutControlItemDataOd.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemDataOd.Name = "layoutControlItemDataOd";
            this.layoutControlItemDataOd.Size = new System.Drawing.Size(103, 26);
            this.layoutControlItemDataOd.Text = "Od";
            this.layoutControlItemDataOd.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItemDataOd.TextSize = new System.Drawing.Size(14, 13);
            this.layoutControlItemDataOd.TextToControlDistance = 5;
            // 
            // layoutControlItemSetDaneFirmy
            // 
            this.layoutControlItemSetDaneFirmy.Control = this.simpleButtonSetDaneFirmy;
            this.layoutControlItemSetDaneFirmy.Location = new System.Drawing.Point(203, 0);
            this.layoutControlItemSetDaneFirmy.Name = "layoutControlItemSetDaneFirmy";
            this.layoutControlItemSetDaneFirmy.Size = new System.Drawing.Size(172, 26);
            this.layoutControlItemSetDaneFirmy.Text = "Wprowadź dane firmy";
            this.layoutControlItemSetDaneFirmy.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemSetDaneFirmy.TextVisible = false;
            // 
            // layoutControlItemDataDo
            // 
            this.layoutControlItemDataDo.Control = this.dateEditDaneFirmyDataDo;
            this.layoutControlItemDataDo.Location = new System.Drawing.Point(103, 0);
            this.layoutControlItemDataDo.Name = "layoutControlItemDataDo";
            this.layoutControlItemDataDo.Size = new System.Drawing.Size(100, 26);
            this.layoutControlItemDataDo.Text = "Do";
            this.layoutControlItemDataDo.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItemDataDo.TextSize = new System.Drawing.Size(13, 13);
            this.layoutControlItemDataDo.TextToControlDistance = 5;
            // 
            // layoutControlItemDaneFirmyHistoria
            // 
            this.layoutControlItemDaneFirmyHistoria.Control = this.lookUpEditDaneFirmyHistoria;
            this.layoutControlItemDaneFirmyHistoria.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItemDaneFirmyHistoria.Name = "layoutControlItemDaneFirmyHistoria";
            this.layoutControlItemDaneFirmyHistoria.Size = new System.Drawing.Size(203, 40);
            this.layoutControlItemDaneFirmyHistoria.Text = "Historia i edycja danych firmy";
            this.layoutControlItemDaneFirmyHistoria.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemDaneFirmyHistoria.TextSize = new System.Drawing.Size(141, 13);
            // 
            // layoutControlItemZmienDane
            // 
            this.layoutControlItemZmienDane.Control = this.simpleButtonZmienDane;
            this.layoutControlItemZmienDane.Location = new System.Drawing.Point(203, 40);
            this.layoutControlItemZmienDane.Name = "layoutControlItemZmienDane";
            this.layoutControlItemZmienDane.Size = new System.Drawing.Size(172, 26);
            this.layoutControlItemZmienDane.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemZmienDane.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(203, 26);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(172, 14);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // textEditBankNazwa
            // 
            this.textEditBankNazwa.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDaneFirmy, "BankNazwa", true));
            this.textEditBankNazwa.Location = new System.Drawing.Point(168, 375);
            this.textEditBankNazwa.Name = "textEditBankNazwa";
            this.textEditBankNazwa.Size = new System.Drawing.Size(227, 20);
            this.textEditBankNazwa.StyleController = this.layoutControlMain;
            this.textEditBankNazwa.TabIndex = 32;
            // 
            // layoutControlItemBankNazwa
            // 
            this.layoutControlItemBankNazwa.Control = this.textEditBankNazwa;
            this.layoutControlItemBankNazwa.Location = new System.Drawing.Point(0, 44);
            this.layoutControlItemBankNazwa.Name = "layoutControlItemBankNazwa";
            this.layoutControlItemBankNazwa.Size = new System.Drawing.Size(375, 24);
            this.layoutControlItemBankNazwa.Text = "Nazwa banku";
            this.layoutControlItemBankNazwa.TextSize = new System.Drawing.Size(141, 13);
            // 
            // textEditBankSWIFT
            // 
            this.textEditBankSWIFT.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceDaneFirmy, "BankSWIFT", true));
            this.textEditBankSWIFT.Location = new System.Drawing.Point(168, 399);
            this.textEditBankSWIFT.Name = "textEditBankSWIFT";
            this.textEditBankSWIFT.Size = new System.Drawing.Size(227, 20);
            this.textEditBankSWIFT.StyleController = this.layoutControlMain;
            this.textEditBankSWIFT.TabIndex = 33;
            // 
            // layoutControlItemBankSWIFT
            // 
            this.layoutControlItemBankSWIFT.Control = this.textEditBankSWIFT;
            this.layoutControlItemBankSWIFT.Location = new System.Drawing.Point(0, 68);
            this.layoutControlItemBankSWIFT.Name = "layoutControlItemBankSWIFT";
            this.layoutControlItemBankSWIFT.Size = new System.Drawing.Size(375, 24);
            this.layoutControlItemBankSWIFT.Text = "Kod SWIFT banku";
            this.layoutControlItemBankSWIFT.TextSize = new System.Drawing.Size(141, 13);
            // 
            // XtraUserControlDaneFirmySettings
            // 
            this.Controls.Add(this.layoutControlMain);
            this.Name = "XtraUserControlDaneFirmySettings";
            this.Size = new System.Drawing.Size(436, 453);
            this.Load += new System.EventHandler(this.XtraUserControlDaneFirmy_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditNrEORI.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceDaneFirmy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTelefon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDaneFirmyHistoria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataUrodzenia.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataUrodzenia.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNazwisko.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditImie.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDaneFirmyDataDo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDaneFirmyDataDo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDaneFirmyDataOd.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDaneFirmyDataOd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditRachunekBankowy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditNIPEU.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditUrzadSkarbowy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAdresWojewodztwo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceDaneFirmyFirmaAdres)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAdresGmina.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAdresPowiat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAdresPoczta.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAdresKodPocztowy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAdresNrLokalu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAdresNrDomu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAdresUlica.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAdresMiejscowosc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditREGON.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditAdresDoFaktury.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNIP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNazwa.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditAdresPanstwo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.slownikBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupAdresPodmiotu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdresMiejscowosc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdresUlica)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdresNrDomu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdresNrLokalu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdresKodPocztowy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdresPoczta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdresPowiat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdresGmina)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdresWojewodztwo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdresPanstwo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupAdresDoFaktury)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdres)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRachunekBankowy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDanePodmiotu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNazwaFirmy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNIP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemREGON)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUrzadSkarbowy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNIPEU)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEmail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTelefon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNrEORI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDanePodmiotuOsobaFizyczna)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemImie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNazwisko)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataUrodzenia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupSetDaneFirmy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataOd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSetDaneFirmy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataDo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDaneFirmyHistoria)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemZmienDane)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBankNazwa.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBankNazwa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBankSWIFT.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBankSWIFT)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.MemoEdit memoEditAdresDoFaktury;
        private DevExpress.XtraEditors.TextEdit textEditNIP;
        private DevExpress.XtraEditors.TextEdit textEditNazwa;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNazwaFirmy;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNIP;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAdres;
        private DevExpress.XtraEditors.TextEdit textEditREGON;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemREGON;
        private DevExpress.XtraEditors.TextEdit textEditAdresMiejscowosc;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupAdresPodmiotu;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAdresMiejscowosc;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupAdresDoFaktury;
        private DevExpress.XtraEditors.TextEdit textEditAdresUlica;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAdresUlica;
        private DevExpress.XtraEditors.TextEdit textEditAdresNrDomu;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAdresNrDomu;
        private DevExpress.XtraEditors.TextEdit textEditAdresNrLokalu;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAdresNrLokalu;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupDanePodmiotu;
        private DevExpress.XtraEditors.TextEdit textEditAdresKodPocztowy;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAdresKodPocztowy;
        private DevExpress.XtraEditors.TextEdit textEditAdresPoczta;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAdresPoczta;
        private DevExpress.XtraEditors.TextEdit textEditAdresPowiat;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAdresPowiat;
        private DevExpress.XtraEditors.TextEdit textEditAdresGmina;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAdresGmina;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditAdresWojewodztwo;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAdresWojewodztwo;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAdresPanstwo;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditUrzadSkarbowy;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemUrzadSkarbowy;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditNIPEU;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNIPEU;
        private DevExpress.XtraEditors.TextEdit textEditRachunekBankowy;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemRachunekBankowy;
        private DevExpress.XtraEditors.DateEdit dateEditDaneFirmyDataDo;
        private DevExpress.XtraEditors.DateEdit dateEditDaneFirmyDataOd;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSetDaneFirmy;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupSetDaneFirmy;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDataOd;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSetDaneFirmy;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDataDo;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.TextEdit textEditEmail;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemEmail;
        private DevExpress.XtraEditors.DateEdit dateEditDataUrodzenia;
        private DevExpress.XtraEditors.TextEdit textEditNazwisko;
        private DevExpress.XtraEditors.TextEdit textEditImie;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemImie;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNazwisko;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDataUrodzenia;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupDanePodmiotuOsobaFizyczna;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditDaneFirmyHistoria;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDaneFirmyHistoria;
        private System.Windows.Forms.BindingSource bindingSourceDaneFirmy;
        private DevExpress.XtraEditors.SimpleButton simpleButtonZmienDane;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemZmienDane;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraEditors.TextEdit textEditTelefon;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTelefon;
        private DevExpress.XtraEditors.TextEdit textEditNrEORI;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNrEORI;
        private System.Windows.Forms.BindingSource bindingSourceDaneFirmyFirmaAdres;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditAdresPanstwo;
        private System.Windows.Forms.BindingSource slownikBindingSource;
        private DevExpress.XtraEditors.TextEdit textEditBankNazwa;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemBankNazwa;
        private DevExpress.XtraEditors.TextEdit textEditBankSWIFT;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemBankSWIFT;
    }
}
