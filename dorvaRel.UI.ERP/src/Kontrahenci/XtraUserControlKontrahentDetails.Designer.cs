namespace dorvaRel.UI.ERP.Kontrahenci
{
    partial class XtraUserControlKontrahentDetails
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
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.memoEditRachunkiBankowe = new DevExpress.XtraEditors.MemoEdit();
            this.kontahentBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.textEditRachunekBankowy = new DevExpress.XtraEditors.TextEdit();
            this.textEditNazwisko = new DevExpress.XtraEditors.TextEdit();
            this.textEditImie = new DevExpress.XtraEditors.TextEdit();
            this.textEditNrEORI = new DevExpress.XtraEditors.TextEdit();
            this.checkEditOtrzymywanieInfoHandlowejDrogaElektroniczna = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditPrzetwarzanieDanychOsMarketing = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditZgodaPrzetwarzanieDanychOs = new DevExpress.XtraEditors.CheckEdit();
            this.labelControlPodatnikVATSprawdzStatus = new DevExpress.XtraEditors.LabelControl();
            this.checkEditPodatnikVATCzynny = new DevExpress.XtraEditors.CheckEdit();
            this.xtraUserControlAtrybutyEncjiList1 = new dorvaRel.UI.ERP.Ogolne.XtraUserControlAtrybutyEncjiList();
            this.xtraUserControlKontaktList1 = new XtraUserControlKontaktList();
            this.simpleButtonPasteAddress = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCopyAddress = new DevExpress.XtraEditors.SimpleButton();
            this.lookUpEditTypAdresu = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditTypKontrahenta = new DevExpress.XtraEditors.LookUpEdit();
            this.memoEditKomentarz = new DevExpress.XtraEditors.MemoEdit();
            this.memoEditNazwa = new DevExpress.XtraEditors.MemoEdit();
            this.xtraUserControlAdres = new XtraUserControlAdres();
            this.textEditNazwaSkrocona = new DevExpress.XtraEditors.TextEdit();
            this.checkEditDostawca = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditOdbiorca = new DevExpress.XtraEditors.CheckEdit();
            this.lookUpEditNIPEU = new DevExpress.XtraEditors.LookUpEdit();
            this.textEditKod = new DevExpress.XtraEditors.TextEdit();
            this.textEditPesel = new DevExpress.XtraEditors.TextEdit();
            this.textEditRegon = new DevExpress.XtraEditors.TextEdit();
            this.buttonEditNIP = new DevExpress.XtraEditors.ButtonEdit();
            this.layoutControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tabbedControlGroupKontrahentDetailsKontakt = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlGroupTabOgolne = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupIdentyfikacja = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemKod = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemRegon = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPesel = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNIP = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemTypKontrahenta = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemCzyOdbiorca = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemCzyDostawca = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNIPEU = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNrEORI = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupUwagi = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemNotatka = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroupNazwa = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemNazwaSkrocona = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNazwa = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemImie = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNazwisko = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupTabAdresy = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupAdresy = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemAdresGlowny = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemTypAdresu = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem7 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroupTabKontakt = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupDaneKontaktowe = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupTabRachunkiBankowe = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupRachunkiBankowe = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemRachunekBankowy = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemRachunkiBankowe = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroupTabAtrybuty = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupAtrybutyWlasne = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupTabZgody = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroupZgody = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.errorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditRachunkiBankowe.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kontahentBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditRachunekBankowy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNazwisko.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditImie.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNrEORI.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditOtrzymywanieInfoHandlowejDrogaElektroniczna.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPrzetwarzanieDanychOsMarketing.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditZgodaPrzetwarzanieDanychOs.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPodatnikVATCzynny.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTypAdresu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTypKontrahenta.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditKomentarz.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditNazwa.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNazwaSkrocona.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDostawca.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditOdbiorca.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditNIPEU.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPesel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditRegon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditNIP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroupKontrahentDetailsKontakt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupTabOgolne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupIdentyfikacja)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRegon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPesel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNIP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTypKontrahenta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCzyOdbiorca)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCzyDostawca)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNIPEU)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNrEORI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupUwagi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNotatka)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupNazwa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNazwaSkrocona)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNazwa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemImie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNazwisko)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupTabAdresy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupAdresy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdresGlowny)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTypAdresu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupTabKontakt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDaneKontaktowe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupTabRachunkiBankowe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupRachunkiBankowe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRachunekBankowy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRachunkiBankowe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupTabAtrybuty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupAtrybutyWlasne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupTabZgody)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupZgody)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.memoEditRachunkiBankowe);
            this.layoutControlMain.Controls.Add(this.textEditRachunekBankowy);
            this.layoutControlMain.Controls.Add(this.textEditNazwisko);
            this.layoutControlMain.Controls.Add(this.textEditImie);
            this.layoutControlMain.Controls.Add(this.textEditNrEORI);
            this.layoutControlMain.Controls.Add(this.checkEditOtrzymywanieInfoHandlowejDrogaElektroniczna);
            this.layoutControlMain.Controls.Add(this.checkEditPrzetwarzanieDanychOsMarketing);
            this.layoutControlMain.Controls.Add(this.checkEditZgodaPrzetwarzanieDanychOs);
            this.layoutControlMain.Controls.Add(this.labelControlPodatnikVATSprawdzStatus);
            this.layoutControlMain.Controls.Add(this.checkEditPodatnikVATCzynny);
            this.layoutControlMain.Controls.Add(this.xtraUserControlAtrybutyEncjiList1);
            this.layoutControlMain.Controls.Add(this.xtraUserControlKontaktList1);
            this.layoutControlMain.Controls.Add(this.simpleButtonPasteAddress);
            this.layoutControlMain.Controls.Add(this.simpleButtonCopyAddress);
            this.layoutControlMain.Controls.Add(this.lookUpEditTypAdresu);
            this.layoutControlMain.Controls.Add(this.lookUpEditTypKontrahenta);
            this.layoutControlMain.Controls.Add(this.memoEditKomentarz);
            this.layoutControlMain.Controls.Add(this.memoEditNazwa);
            this.layoutControlMain.Controls.Add(this.xtraUserControlAdres);
            this.layoutControlMain.Controls.Add(this.textEditNazwaSkrocona);
            this.layoutControlMain.Controls.Add(this.checkEditDostawca);
            this.layoutControlMain.Controls.Add(this.checkEditOdbiorca);
            this.layoutControlMain.Controls.Add(this.lookUpEditNIPEU);
            this.layoutControlMain.Controls.Add(this.textEditKod);
            this.layoutControlMain.Controls.Add(this.textEditPesel);
            this.layoutControlMain.Controls.Add(this.textEditRegon);
            this.layoutControlMain.Controls.Add(this.buttonEditNIP);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroupMain;
            this.layoutControlMain.Size = new System.Drawing.Size(900, 550);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "Dostawca";
            // 
            // memoEditRachunkiBankowe
            // 
            this.memoEditRachunkiBankowe.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.kontahentBindingSource, "RachunkiBankowe", true));
            this.memoEditRachunkiBankowe.Location = new System.Drawing.Point(158, 124);
            this.memoEditRachunkiBankowe.Name = "memoEditRachunkiBankowe";
            this.memoEditRachunkiBankowe.Size = new System.Drawing.Size(696, 196);
            this.memoEditRachunkiBankowe.StyleController = this.layoutControlMain;
            this.memoEditRachunkiBankowe.TabIndex = 34;
            // 
            // kontahentBindingSource
            // 
            this.kontahentBindingSource.AllowNew = false;
            this.kontahentBindingSource.DataSource = typeof(dorvaRel.ORM.Models.Kontrahenci.KontrahentDetails);
            // 
            // textEditRachunekBankowy
            // 
            this.textEditRachunekBankowy.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.kontahentBindingSource, "RachunekBankowy", true));
            this.textEditRachunekBankowy.Location = new System.Drawing.Point(158, 96);
            this.textEditRachunekBankowy.Name = "textEditRachunekBankowy";
            this.textEditRachunekBankowy.Size = new System.Drawing.Size(696, 22);
            this.textEditRachunekBankowy.StyleController = this.layoutControlMain;
            this.textEditRachunekBankowy.TabIndex = 33;
            // 
            // textEditNazwisko
            // 
            this.textEditNazwisko.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.kontahentBindingSource, "Nazwisko", true));
            this.textEditNazwisko.Location = new System.Drawing.Point(565, 261);
            this.textEditNazwisko.Name = "textEditNazwisko";
            this.textEditNazwisko.Size = new System.Drawing.Size(289, 22);
            this.textEditNazwisko.StyleController = this.layoutControlMain;
            this.textEditNazwisko.TabIndex = 32;
            this.textEditNazwisko.EditValueChanged += new System.EventHandler(this.textEditNazwisko_EditValueChanged);
            // 
            // textEditImie
            // 
            this.textEditImie.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.kontahentBindingSource, "Imie", true));
            this.textEditImie.Location = new System.Drawing.Point(158, 261);
            this.textEditImie.Name = "textEditImie";
            this.textEditImie.Size = new System.Drawing.Size(289, 22);
            this.textEditImie.StyleController = this.layoutControlMain;
            this.textEditImie.TabIndex = 31;
            this.textEditImie.EditValueChanged += new System.EventHandler(this.textEditImie_EditValueChanged);
            // 
            // textEditNrEORI
            // 
            this.textEditNrEORI.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.kontahentBindingSource, "NrEORI", true));
            this.textEditNrEORI.Location = new System.Drawing.Point(617, 180);
            this.textEditNrEORI.Name = "textEditNrEORI";
            this.textEditNrEORI.Size = new System.Drawing.Size(237, 22);
            this.textEditNrEORI.StyleController = this.layoutControlMain;
            this.textEditNrEORI.TabIndex = 30;
            // 
            // checkEditOtrzymywanieInfoHandlowejDrogaElektroniczna
            // 
            this.checkEditOtrzymywanieInfoHandlowejDrogaElektroniczna.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.kontahentBindingSource, "ZgodaOtrzymywanieInfoHandlowejDrogaElektroniczna", true));
            this.checkEditOtrzymywanieInfoHandlowejDrogaElektroniczna.Location = new System.Drawing.Point(46, 148);
            this.checkEditOtrzymywanieInfoHandlowejDrogaElektroniczna.Name = "checkEditOtrzymywanieInfoHandlowejDrogaElektroniczna";
            this.checkEditOtrzymywanieInfoHandlowejDrogaElektroniczna.Properties.Caption = "Otrzymywanie informacji handlowej drogą elektroniczną";
            this.checkEditOtrzymywanieInfoHandlowejDrogaElektroniczna.Size = new System.Drawing.Size(808, 20);
            this.checkEditOtrzymywanieInfoHandlowejDrogaElektroniczna.StyleController = this.layoutControlMain;
            this.checkEditOtrzymywanieInfoHandlowejDrogaElektroniczna.TabIndex = 29;
            // 
            // checkEditPrzetwarzanieDanychOsMarketing
            // 
            this.checkEditPrzetwarzanieDanychOsMarketing.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.kontahentBindingSource, "ZgodaPrzetwarzanieDanychOsMarketing", true));
            this.checkEditPrzetwarzanieDanychOsMarketing.Location = new System.Drawing.Point(46, 122);
            this.checkEditPrzetwarzanieDanychOsMarketing.Name = "checkEditPrzetwarzanieDanychOsMarketing";
            this.checkEditPrzetwarzanieDanychOsMarketing.Properties.Caption = "Przetwarzanie danych osobowych w celach marketingowych";
            this.checkEditPrzetwarzanieDanychOsMarketing.Size = new System.Drawing.Size(808, 20);
            this.checkEditPrzetwarzanieDanychOsMarketing.StyleController = this.layoutControlMain;
            this.checkEditPrzetwarzanieDanychOsMarketing.TabIndex = 28;
            // 
            // checkEditZgodaPrzetwarzanieDanychOs
            // 
            this.checkEditZgodaPrzetwarzanieDanychOs.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.kontahentBindingSource, "ZgodaPrzetwarzanieDanychOs", true));
            this.checkEditZgodaPrzetwarzanieDanychOs.Location = new System.Drawing.Point(46, 96);
            this.checkEditZgodaPrzetwarzanieDanychOs.Name = "checkEditZgodaPrzetwarzanieDanychOs";
            this.checkEditZgodaPrzetwarzanieDanychOs.Properties.Caption = "Przetwarzanie danych osobowych";
            this.checkEditZgodaPrzetwarzanieDanychOs.Size = new System.Drawing.Size(808, 20);
            this.checkEditZgodaPrzetwarzanieDanychOs.StyleController = this.layoutControlMain;
            this.checkEditZgodaPrzetwarzanieDanychOs.TabIndex = 27;
            // 
            // labelControlPodatnikVATSprawdzStatus
            // 
            this.labelControlPodatnikVATSprawdzStatus.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelControlPodatnikVATSprawdzStatus.Appearance.Options.UseFont = true;
            this.labelControlPodatnikVATSprawdzStatus.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelControlPodatnikVATSprawdzStatus.Location = new System.Drawing.Point(46, 178);
            this.labelControlPodatnikVATSprawdzStatus.Name = "labelControlPodatnikVATSprawdzStatus";
            this.labelControlPodatnikVATSprawdzStatus.Size = new System.Drawing.Size(298, 17);
            this.labelControlPodatnikVATSprawdzStatus.StyleController = this.layoutControlMain;
            this.labelControlPodatnikVATSprawdzStatus.TabIndex = 26;
            this.labelControlPodatnikVATSprawdzStatus.Text = "Pobierz status podatnika VAT i rachunki bankowe";
            this.labelControlPodatnikVATSprawdzStatus.Click += new System.EventHandler(this.labelControlPodatnikVATSprawdzStatus_Click);
            // 
            // checkEditPodatnikVATCzynny
            // 
            this.checkEditPodatnikVATCzynny.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.kontahentBindingSource, "PodatnikVATCzynny", true));
            this.checkEditPodatnikVATCzynny.Location = new System.Drawing.Point(103, 152);
            this.checkEditPodatnikVATCzynny.Name = "checkEditPodatnikVATCzynny";
            this.checkEditPodatnikVATCzynny.Properties.Caption = "Podatnik VAT (czynny)";
            this.checkEditPodatnikVATCzynny.Size = new System.Drawing.Size(241, 20);
            this.checkEditPodatnikVATCzynny.StyleController = this.layoutControlMain;
            this.checkEditPodatnikVATCzynny.TabIndex = 25;
            // 
            // xtraUserControlAtrybutyEncjiList1
            // 
            this.xtraUserControlAtrybutyEncjiList1.Location = new System.Drawing.Point(46, 96);
            this.xtraUserControlAtrybutyEncjiList1.Name = "xtraUserControlAtrybutyEncjiList1";
            this.xtraUserControlAtrybutyEncjiList1.Size = new System.Drawing.Size(808, 408);
            this.xtraUserControlAtrybutyEncjiList1.TabIndex = 24;
            // 
            // xtraUserControlKontaktList1
            // 
            this.xtraUserControlKontaktList1.Location = new System.Drawing.Point(46, 96);
            this.xtraUserControlKontaktList1.Name = "xtraUserControlKontaktList1";
            this.xtraUserControlKontaktList1.Size = new System.Drawing.Size(808, 408);
            this.xtraUserControlKontaktList1.TabIndex = 23;
            // 
            // simpleButtonPasteAddress
            // 
            this.simpleButtonPasteAddress.Location = new System.Drawing.Point(589, 454);
            this.simpleButtonPasteAddress.Name = "simpleButtonPasteAddress";
            this.simpleButtonPasteAddress.Size = new System.Drawing.Size(265, 27);
            this.simpleButtonPasteAddress.StyleController = this.layoutControlMain;
            this.simpleButtonPasteAddress.TabIndex = 22;
            this.simpleButtonPasteAddress.Text = "Wklej tutaj adres";
            this.simpleButtonPasteAddress.Click += new System.EventHandler(this.simpleButtonPasteAddress_Click);
            // 
            // simpleButtonCopyAddress
            // 
            this.simpleButtonCopyAddress.Location = new System.Drawing.Point(317, 454);
            this.simpleButtonCopyAddress.Name = "simpleButtonCopyAddress";
            this.simpleButtonCopyAddress.Size = new System.Drawing.Size(266, 27);
            this.simpleButtonCopyAddress.StyleController = this.layoutControlMain;
            this.simpleButtonCopyAddress.TabIndex = 21;
            this.simpleButtonCopyAddress.Text = "Kopiuj ten adres";
            this.simpleButtonCopyAddress.Click += new System.EventHandler(this.simpleButtonCopyAddress_Click);
            // 
            // lookUpEditTypAdresu
            // 
            this.lookUpEditTypAdresu.Location = new System.Drawing.Point(46, 115);
            this.lookUpEditTypAdresu.Name = "lookUpEditTypAdresu";
            this.lookUpEditTypAdresu.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditTypAdresu.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Typ adresu")});
            this.lookUpEditTypAdresu.Properties.NullText = "Wybierz z listy";
            this.lookUpEditTypAdresu.Size = new System.Drawing.Size(808, 22);
            this.lookUpEditTypAdresu.StyleController = this.layoutControlMain;
            this.lookUpEditTypAdresu.TabIndex = 20;
            this.lookUpEditTypAdresu.EditValueChanged += new System.EventHandler(this.lookUpEditTypAdresu_EditValueChanged);
            // 
            // lookUpEditTypKontrahenta
            // 
            this.lookUpEditTypKontrahenta.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.kontahentBindingSource, "TypKontrahentaId", true));
            this.lookUpEditTypKontrahenta.Location = new System.Drawing.Point(158, 96);
            this.lookUpEditTypKontrahenta.Name = "lookUpEditTypKontrahenta";
            this.lookUpEditTypKontrahenta.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditTypKontrahenta.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Typ kontrahenta")});
            this.lookUpEditTypKontrahenta.Properties.NullText = "Wybierz z listy";
            this.lookUpEditTypKontrahenta.Size = new System.Drawing.Size(186, 22);
            this.lookUpEditTypKontrahenta.StyleController = this.layoutControlMain;
            this.lookUpEditTypKontrahenta.TabIndex = 19;
            this.lookUpEditTypKontrahenta.EditValueChanged += new System.EventHandler(this.lookUpEditTypKontrahenta_EditValueChanged);
            // 
            // memoEditKomentarz
            // 
            this.memoEditKomentarz.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.kontahentBindingSource, "Komentarz", true));
            this.memoEditKomentarz.Location = new System.Drawing.Point(158, 442);
            this.memoEditKomentarz.Name = "memoEditKomentarz";
            this.memoEditKomentarz.Size = new System.Drawing.Size(696, 28);
            this.memoEditKomentarz.StyleController = this.layoutControlMain;
            this.memoEditKomentarz.TabIndex = 18;
            // 
            // memoEditNazwa
            // 
            this.memoEditNazwa.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.kontahentBindingSource, "Nazwa", true));
            this.memoEditNazwa.Location = new System.Drawing.Point(158, 289);
            this.memoEditNazwa.Name = "memoEditNazwa";
            this.memoEditNazwa.Size = new System.Drawing.Size(696, 66);
            this.memoEditNazwa.StyleController = this.layoutControlMain;
            this.memoEditNazwa.TabIndex = 17;
            // 
            // xtraUserControlAdres
            // 
            this.xtraUserControlAdres.Item = null;
            this.xtraUserControlAdres.Location = new System.Drawing.Point(46, 143);
            this.xtraUserControlAdres.Name = "xtraUserControlAdres";
            this.xtraUserControlAdres.Size = new System.Drawing.Size(808, 305);
            this.xtraUserControlAdres.TabIndex = 15;
            // 
            // textEditNazwaSkrocona
            // 
            this.textEditNazwaSkrocona.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.kontahentBindingSource, "NazwaSkrocona", true));
            this.textEditNazwaSkrocona.Location = new System.Drawing.Point(158, 361);
            this.textEditNazwaSkrocona.Name = "textEditNazwaSkrocona";
            this.textEditNazwaSkrocona.Size = new System.Drawing.Size(696, 22);
            this.textEditNazwaSkrocona.StyleController = this.layoutControlMain;
            this.textEditNazwaSkrocona.TabIndex = 13;
            // 
            // checkEditDostawca
            // 
            this.checkEditDostawca.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.kontahentBindingSource, "CzyDostawca", true));
            this.checkEditDostawca.Location = new System.Drawing.Point(350, 96);
            this.checkEditDostawca.Name = "checkEditDostawca";
            this.checkEditDostawca.Properties.Caption = "Dostawca";
            this.checkEditDostawca.Size = new System.Drawing.Size(149, 20);
            this.checkEditDostawca.StyleController = this.layoutControlMain;
            this.checkEditDostawca.TabIndex = 10;
            // 
            // checkEditOdbiorca
            // 
            this.checkEditOdbiorca.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.kontahentBindingSource, "CzyOdbiorca", true));
            this.checkEditOdbiorca.Location = new System.Drawing.Point(350, 122);
            this.checkEditOdbiorca.Name = "checkEditOdbiorca";
            this.checkEditOdbiorca.Properties.Caption = "Odbiorca";
            this.checkEditOdbiorca.Size = new System.Drawing.Size(149, 20);
            this.checkEditOdbiorca.StyleController = this.layoutControlMain;
            this.checkEditOdbiorca.TabIndex = 9;
            // 
            // lookUpEditNIPEU
            // 
            this.lookUpEditNIPEU.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.kontahentBindingSource, "NipEU", true));
            this.lookUpEditNIPEU.Location = new System.Drawing.Point(617, 96);
            this.lookUpEditNIPEU.Name = "lookUpEditNIPEU";
            this.lookUpEditNIPEU.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditNIPEU.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Kod", "Kod"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Kraj")});
            this.lookUpEditNIPEU.Properties.NullText = "";
            this.lookUpEditNIPEU.Size = new System.Drawing.Size(66, 22);
            this.lookUpEditNIPEU.StyleController = this.layoutControlMain;
            this.lookUpEditNIPEU.TabIndex = 8;
            // 
            // textEditKod
            // 
            this.textEditKod.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.kontahentBindingSource, "Kod", true));
            this.textEditKod.Location = new System.Drawing.Point(158, 124);
            this.textEditKod.Name = "textEditKod";
            this.textEditKod.Size = new System.Drawing.Size(186, 22);
            this.textEditKod.StyleController = this.layoutControlMain;
            this.textEditKod.TabIndex = 6;
            // 
            // textEditPesel
            // 
            this.textEditPesel.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.kontahentBindingSource, "Pesel", true));
            this.textEditPesel.Location = new System.Drawing.Point(617, 152);
            this.textEditPesel.Name = "textEditPesel";
            this.textEditPesel.Size = new System.Drawing.Size(237, 22);
            this.textEditPesel.StyleController = this.layoutControlMain;
            this.textEditPesel.TabIndex = 5;
            // 
            // textEditRegon
            // 
            this.textEditRegon.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.kontahentBindingSource, "Regon", true));
            this.textEditRegon.Location = new System.Drawing.Point(617, 124);
            this.textEditRegon.Name = "textEditRegon";
            this.textEditRegon.Size = new System.Drawing.Size(237, 22);
            this.textEditRegon.StyleController = this.layoutControlMain;
            this.textEditRegon.TabIndex = 4;
            // 
            // buttonEditNIP
            // 
            this.buttonEditNIP.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.kontahentBindingSource, "Nip", true));
            this.buttonEditNIP.Location = new System.Drawing.Point(689, 96);
            this.buttonEditNIP.Name = "buttonEditNIP";
            this.buttonEditNIP.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Redo, "Pobierz firmy dane z GUS", -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.buttonEditNIP.Size = new System.Drawing.Size(165, 22);
            this.buttonEditNIP.StyleController = this.layoutControlMain;
            this.buttonEditNIP.TabIndex = 7;
            this.buttonEditNIP.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditNIP_ButtonPressed);
            // 
            // layoutControlGroupMain
            // 
            this.layoutControlGroupMain.CustomizationFormText = "layoutControlGroupMain";
            this.layoutControlGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupMain.GroupBordersVisible = false;
            this.layoutControlGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedControlGroupKontrahentDetailsKontakt});
            this.layoutControlGroupMain.Name = "layoutControlGroupMain";
            this.layoutControlGroupMain.Size = new System.Drawing.Size(900, 550);
            this.layoutControlGroupMain.TextVisible = false;
            // 
            // tabbedControlGroupKontrahentDetailsKontakt
            // 
            this.tabbedControlGroupKontrahentDetailsKontakt.CustomizationFormText = "tabbedControlGroupKontrahentDetails";
            this.tabbedControlGroupKontrahentDetailsKontakt.Location = new System.Drawing.Point(0, 0);
            this.tabbedControlGroupKontrahentDetailsKontakt.Name = "tabbedControlGroupKontrahentDetailsKontakt";
            this.tabbedControlGroupKontrahentDetailsKontakt.SelectedTabPage = this.layoutControlGroupTabOgolne;
            this.tabbedControlGroupKontrahentDetailsKontakt.SelectedTabPageIndex = 0;
            this.tabbedControlGroupKontrahentDetailsKontakt.Size = new System.Drawing.Size(874, 524);
            this.tabbedControlGroupKontrahentDetailsKontakt.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupTabOgolne,
            this.layoutControlGroupTabAdresy,
            this.layoutControlGroupTabKontakt,
            this.layoutControlGroupTabRachunkiBankowe,
            this.layoutControlGroupTabAtrybuty,
            this.layoutControlGroupTabZgody});
            this.tabbedControlGroupKontrahentDetailsKontakt.Text = "Kontakt";
            // 
            // layoutControlGroupTabOgolne
            // 
            this.layoutControlGroupTabOgolne.CustomizationFormText = "Dane ogólne";
            this.layoutControlGroupTabOgolne.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupIdentyfikacja,
            this.layoutControlGroupUwagi,
            this.layoutControlGroupNazwa});
            this.layoutControlGroupTabOgolne.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupTabOgolne.Name = "layoutControlGroupTabOgolne";
            this.layoutControlGroupTabOgolne.Size = new System.Drawing.Size(844, 467);
            this.layoutControlGroupTabOgolne.Text = "Dane ogólne";
            // 
            // layoutControlGroupIdentyfikacja
            // 
            this.layoutControlGroupIdentyfikacja.CustomizationFormText = "Identyfikacja";
            this.layoutControlGroupIdentyfikacja.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemKod,
            this.layoutControlItemRegon,
            this.layoutControlItemPesel,
            this.layoutControlItemNIP,
            this.emptySpaceItem2,
            this.layoutControlItemTypKontrahenta,
            this.layoutControlItemCzyOdbiorca,
            this.layoutControlItemCzyDostawca,
            this.layoutControlItemNIPEU,
            this.layoutControlItem6,
            this.layoutControlItemNrEORI,
            this.layoutControlItem7});
            this.layoutControlGroupIdentyfikacja.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupIdentyfikacja.Name = "layoutControlGroupIdentyfikacja";
            this.layoutControlGroupIdentyfikacja.Size = new System.Drawing.Size(844, 165);
            this.layoutControlGroupIdentyfikacja.Text = "Identyfikacja kontrahenta";
            // 
            // layoutControlItemKod
            // 
            this.layoutControlItemKod.Control = this.textEditKod;
            this.layoutControlItemKod.CustomizationFormText = "Kod";
            this.layoutControlItemKod.Location = new System.Drawing.Point(0, 28);
            this.layoutControlItemKod.Name = "layoutControlItemKod";
            this.layoutControlItemKod.Size = new System.Drawing.Size(304, 28);
            this.layoutControlItemKod.Text = "Kod kontrahenta";
            this.layoutControlItemKod.TextSize = new System.Drawing.Size(109, 16);
            // 
            // layoutControlItemRegon
            // 
            this.layoutControlItemRegon.Control = this.textEditRegon;
            this.layoutControlItemRegon.CustomizationFormText = "REGON";
            this.layoutControlItemRegon.Location = new System.Drawing.Point(459, 28);
            this.layoutControlItemRegon.Name = "layoutControlItemRegon";
            this.layoutControlItemRegon.Size = new System.Drawing.Size(355, 28);
            this.layoutControlItemRegon.Text = "REGON";
            this.layoutControlItemRegon.TextSize = new System.Drawing.Size(109, 16);
            // 
            // layoutControlItemPesel
            // 
            this.layoutControlItemPesel.Control = this.textEditPesel;
            this.layoutControlItemPesel.CustomizationFormText = "PESEL";
            this.layoutControlItemPesel.Location = new System.Drawing.Point(459, 56);
            this.layoutControlItemPesel.Name = "layoutControlItemPesel";
            this.layoutControlItemPesel.Size = new System.Drawing.Size(355, 28);
            this.layoutControlItemPesel.Text = "PESEL";
            this.layoutControlItemPesel.TextSize = new System.Drawing.Size(109, 16);
            // 
            // layoutControlItemNIP
            // 
            this.layoutControlItemNIP.Control = this.buttonEditNIP;
            this.layoutControlItemNIP.CustomizationFormText = "NIP";
            this.layoutControlItemNIP.Location = new System.Drawing.Point(643, 0);
            this.layoutControlItemNIP.Name = "layoutControlItemNIP";
            this.layoutControlItemNIP.Size = new System.Drawing.Size(171, 28);
            this.layoutControlItemNIP.Text = "NIP";
            this.layoutControlItemNIP.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemNIP.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 56);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(57, 26);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemTypKontrahenta
            // 
            this.layoutControlItemTypKontrahenta.Control = this.lookUpEditTypKontrahenta;
            this.layoutControlItemTypKontrahenta.CustomizationFormText = "Typ kontrahenta";
            this.layoutControlItemTypKontrahenta.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemTypKontrahenta.Name = "layoutControlItemTypKontrahenta";
            this.layoutControlItemTypKontrahenta.Size = new System.Drawing.Size(304, 28);
            this.layoutControlItemTypKontrahenta.Text = "Typ kontrahenta";
            this.layoutControlItemTypKontrahenta.TextSize = new System.Drawing.Size(109, 16);
            // 
            // layoutControlItemCzyOdbiorca
            // 
            this.layoutControlItemCzyOdbiorca.Control = this.checkEditOdbiorca;
            this.layoutControlItemCzyOdbiorca.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItemCzyOdbiorca.Location = new System.Drawing.Point(304, 26);
            this.layoutControlItemCzyOdbiorca.Name = "layoutControlItemCzyOdbiorca";
            this.layoutControlItemCzyOdbiorca.Size = new System.Drawing.Size(155, 86);
            this.layoutControlItemCzyOdbiorca.Text = "Odbiorca?";
            this.layoutControlItemCzyOdbiorca.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemCzyOdbiorca.TextVisible = false;
            // 
            // layoutControlItemCzyDostawca
            // 
            this.layoutControlItemCzyDostawca.Control = this.checkEditDostawca;
            this.layoutControlItemCzyDostawca.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItemCzyDostawca.Location = new System.Drawing.Point(304, 0);
            this.layoutControlItemCzyDostawca.Name = "layoutControlItemCzyDostawca";
            this.layoutControlItemCzyDostawca.Size = new System.Drawing.Size(155, 26);
            this.layoutControlItemCzyDostawca.Text = "Dostawca?";
            this.layoutControlItemCzyDostawca.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemCzyDostawca.TextVisible = false;
            // 
            // layoutControlItemNIPEU
            // 
            this.layoutControlItemNIPEU.Control = this.lookUpEditNIPEU;
            this.layoutControlItemNIPEU.CustomizationFormText = "NIP (EU)";
            this.layoutControlItemNIPEU.Location = new System.Drawing.Point(459, 0);
            this.layoutControlItemNIPEU.Name = "layoutControlItemNIPEU";
            this.layoutControlItemNIPEU.Size = new System.Drawing.Size(184, 28);
            this.layoutControlItemNIPEU.Text = "NIP (EU)";
            this.layoutControlItemNIPEU.TextSize = new System.Drawing.Size(109, 16);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.checkEditPodatnikVATCzynny;
            this.layoutControlItem6.Location = new System.Drawing.Point(57, 56);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(247, 26);
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItemNrEORI
            // 
            this.layoutControlItemNrEORI.Control = this.textEditNrEORI;
            this.layoutControlItemNrEORI.Location = new System.Drawing.Point(459, 84);
            this.layoutControlItemNrEORI.Name = "layoutControlItemNrEORI";
            this.layoutControlItemNrEORI.Size = new System.Drawing.Size(355, 28);
            this.layoutControlItemNrEORI.Text = "Numer EORI";
            this.layoutControlItemNrEORI.TextSize = new System.Drawing.Size(109, 16);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.labelControlPodatnikVATSprawdzStatus;
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 82);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(304, 30);
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextVisible = false;
            // 
            // layoutControlGroupUwagi
            // 
            this.layoutControlGroupUwagi.CustomizationFormText = "Uwagi";
            this.layoutControlGroupUwagi.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemNotatka,
            this.emptySpaceItem3});
            this.layoutControlGroupUwagi.Location = new System.Drawing.Point(0, 346);
            this.layoutControlGroupUwagi.Name = "layoutControlGroupUwagi";
            this.layoutControlGroupUwagi.Size = new System.Drawing.Size(844, 121);
            this.layoutControlGroupUwagi.Text = "Uwagi";
            // 
            // layoutControlItemNotatka
            // 
            this.layoutControlItemNotatka.Control = this.memoEditKomentarz;
            this.layoutControlItemNotatka.CustomizationFormText = "Notatka";
            this.layoutControlItemNotatka.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemNotatka.Name = "layoutControlItemNotatka";
            this.layoutControlItemNotatka.Size = new System.Drawing.Size(814, 34);
            this.layoutControlItemNotatka.Text = "Notatka";
            this.layoutControlItemNotatka.TextSize = new System.Drawing.Size(109, 16);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(0, 34);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(814, 34);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroupNazwa
            // 
            this.layoutControlGroupNazwa.CustomizationFormText = "Nazwa";
            this.layoutControlGroupNazwa.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemNazwaSkrocona,
            this.layoutControlItemNazwa,
            this.layoutControlItemImie,
            this.layoutControlItemNazwisko});
            this.layoutControlGroupNazwa.Location = new System.Drawing.Point(0, 165);
            this.layoutControlGroupNazwa.Name = "layoutControlGroupNazwa";
            this.layoutControlGroupNazwa.Size = new System.Drawing.Size(844, 181);
            this.layoutControlGroupNazwa.Text = "Nazwa kontrahenta";
            // 
            // layoutControlItemNazwaSkrocona
            // 
            this.layoutControlItemNazwaSkrocona.Control = this.textEditNazwaSkrocona;
            this.layoutControlItemNazwaSkrocona.CustomizationFormText = "Nazwa (linia 2)";
            this.layoutControlItemNazwaSkrocona.Location = new System.Drawing.Point(0, 100);
            this.layoutControlItemNazwaSkrocona.Name = "layoutControlItemNazwaSkrocona";
            this.layoutControlItemNazwaSkrocona.Size = new System.Drawing.Size(814, 28);
            this.layoutControlItemNazwaSkrocona.Text = "Nazwa skrócona";
            this.layoutControlItemNazwaSkrocona.TextSize = new System.Drawing.Size(109, 16);
            // 
            // layoutControlItemNazwa
            // 
            this.layoutControlItemNazwa.AllowHtmlStringInCaption = true;
            this.layoutControlItemNazwa.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItemNazwa.AppearanceItemCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.layoutControlItemNazwa.Control = this.memoEditNazwa;
            this.layoutControlItemNazwa.CustomizationFormText = "Nazwa";
            this.layoutControlItemNazwa.Location = new System.Drawing.Point(0, 28);
            this.layoutControlItemNazwa.MaxSize = new System.Drawing.Size(0, 72);
            this.layoutControlItemNazwa.MinSize = new System.Drawing.Size(112, 72);
            this.layoutControlItemNazwa.Name = "layoutControlItemNazwa";
            this.layoutControlItemNazwa.Size = new System.Drawing.Size(814, 72);
            this.layoutControlItemNazwa.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemNazwa.Text = "Nazwa (handlowa)";
            this.layoutControlItemNazwa.TextSize = new System.Drawing.Size(109, 16);
            // 
            // layoutControlItemImie
            // 
            this.layoutControlItemImie.Control = this.textEditImie;
            this.layoutControlItemImie.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemImie.Name = "layoutControlItemImie";
            this.layoutControlItemImie.Size = new System.Drawing.Size(407, 28);
            this.layoutControlItemImie.Text = "Imię";
            this.layoutControlItemImie.TextSize = new System.Drawing.Size(109, 16);
            // 
            // layoutControlItemNazwisko
            // 
            this.layoutControlItemNazwisko.Control = this.textEditNazwisko;
            this.layoutControlItemNazwisko.Location = new System.Drawing.Point(407, 0);
            this.layoutControlItemNazwisko.Name = "layoutControlItemNazwisko";
            this.layoutControlItemNazwisko.Size = new System.Drawing.Size(407, 28);
            this.layoutControlItemNazwisko.Text = "Nazwisko";
            this.layoutControlItemNazwisko.TextSize = new System.Drawing.Size(109, 16);
            // 
            // layoutControlGroupTabAdresy
            // 
            this.layoutControlGroupTabAdresy.CustomizationFormText = "Adresy";
            this.layoutControlGroupTabAdresy.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupAdresy});
            this.layoutControlGroupTabAdresy.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupTabAdresy.Name = "layoutControlGroupTabAdresy";
            this.layoutControlGroupTabAdresy.Size = new System.Drawing.Size(844, 467);
            this.layoutControlGroupTabAdresy.Text = "Adresy";
            // 
            // layoutControlGroupAdresy
            // 
            this.layoutControlGroupAdresy.CustomizationFormText = "Adres główny";
            this.layoutControlGroupAdresy.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemAdresGlowny,
            this.layoutControlItemTypAdresu,
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.emptySpaceItem5,
            this.emptySpaceItem7});
            this.layoutControlGroupAdresy.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupAdresy.Name = "layoutControlGroupAdresy";
            this.layoutControlGroupAdresy.Size = new System.Drawing.Size(844, 467);
            this.layoutControlGroupAdresy.Text = "Adresy kontrahenta";
            // 
            // layoutControlItemAdresGlowny
            // 
            this.layoutControlItemAdresGlowny.Control = this.xtraUserControlAdres;
            this.layoutControlItemAdresGlowny.CustomizationFormText = "Adres główny";
            this.layoutControlItemAdresGlowny.Location = new System.Drawing.Point(0, 47);
            this.layoutControlItemAdresGlowny.Name = "layoutControlItemAdresGlowny";
            this.layoutControlItemAdresGlowny.Size = new System.Drawing.Size(814, 311);
            this.layoutControlItemAdresGlowny.Text = "Adres główny";
            this.layoutControlItemAdresGlowny.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemAdresGlowny.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemAdresGlowny.TextVisible = false;
            // 
            // layoutControlItemTypAdresu
            // 
            this.layoutControlItemTypAdresu.Control = this.lookUpEditTypAdresu;
            this.layoutControlItemTypAdresu.CustomizationFormText = "Typ adresu";
            this.layoutControlItemTypAdresu.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemTypAdresu.Name = "layoutControlItemTypAdresu";
            this.layoutControlItemTypAdresu.Size = new System.Drawing.Size(814, 47);
            this.layoutControlItemTypAdresu.Text = "Typ adresu";
            this.layoutControlItemTypAdresu.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemTypAdresu.TextSize = new System.Drawing.Size(109, 16);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.simpleButtonCopyAddress;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(271, 358);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(272, 33);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.simpleButtonPasteAddress;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(543, 358);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(271, 33);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.AllowHotTrack = false;
            this.emptySpaceItem5.CustomizationFormText = "emptySpaceItem5";
            this.emptySpaceItem5.Location = new System.Drawing.Point(0, 358);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(271, 33);
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem7
            // 
            this.emptySpaceItem7.AllowHotTrack = false;
            this.emptySpaceItem7.Location = new System.Drawing.Point(0, 391);
            this.emptySpaceItem7.Name = "emptySpaceItem7";
            this.emptySpaceItem7.Size = new System.Drawing.Size(814, 23);
            this.emptySpaceItem7.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroupTabKontakt
            // 
            this.layoutControlGroupTabKontakt.CustomizationFormText = "Kontakty";
            this.layoutControlGroupTabKontakt.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupDaneKontaktowe});
            this.layoutControlGroupTabKontakt.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupTabKontakt.Name = "layoutControlGroupTabKontakt";
            this.layoutControlGroupTabKontakt.Size = new System.Drawing.Size(844, 467);
            this.layoutControlGroupTabKontakt.Text = "Kontakty";
            // 
            // layoutControlGroupDaneKontaktowe
            // 
            this.layoutControlGroupDaneKontaktowe.CustomizationFormText = "Dane kontaktowe";
            this.layoutControlGroupDaneKontaktowe.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem4});
            this.layoutControlGroupDaneKontaktowe.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupDaneKontaktowe.Name = "layoutControlGroupDaneKontaktowe";
            this.layoutControlGroupDaneKontaktowe.Size = new System.Drawing.Size(844, 467);
            this.layoutControlGroupDaneKontaktowe.Text = "Dane kontaktowe";
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.xtraUserControlKontaktList1;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(814, 414);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlGroupTabRachunkiBankowe
            // 
            this.layoutControlGroupTabRachunkiBankowe.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupRachunkiBankowe});
            this.layoutControlGroupTabRachunkiBankowe.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupTabRachunkiBankowe.Name = "layoutControlGroupTabRachunkiBankowe";
            this.layoutControlGroupTabRachunkiBankowe.OptionsItemText.TextToControlDistance = 4;
            this.layoutControlGroupTabRachunkiBankowe.Size = new System.Drawing.Size(844, 467);
            this.layoutControlGroupTabRachunkiBankowe.Text = "Rachunki bankowe";
            // 
            // layoutControlGroupRachunkiBankowe
            // 
            this.layoutControlGroupRachunkiBankowe.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemRachunekBankowy,
            this.layoutControlItemRachunkiBankowe,
            this.emptySpaceItem1});
            this.layoutControlGroupRachunkiBankowe.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupRachunkiBankowe.Name = "layoutControlGroupRachunkiBankowe";
            this.layoutControlGroupRachunkiBankowe.OptionsItemText.TextToControlDistance = 4;
            this.layoutControlGroupRachunkiBankowe.Size = new System.Drawing.Size(844, 467);
            this.layoutControlGroupRachunkiBankowe.Text = "Rachunki bankowe";
            // 
            // layoutControlItemRachunekBankowy
            // 
            this.layoutControlItemRachunekBankowy.Control = this.textEditRachunekBankowy;
            this.layoutControlItemRachunekBankowy.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemRachunekBankowy.Name = "layoutControlItemRachunekBankowy";
            this.layoutControlItemRachunekBankowy.Size = new System.Drawing.Size(814, 28);
            this.layoutControlItemRachunekBankowy.Text = "Rachunek bankowy";
            this.layoutControlItemRachunekBankowy.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItemRachunekBankowy.TextSize = new System.Drawing.Size(109, 16);
            // 
            // layoutControlItemRachunkiBankowe
            // 
            this.layoutControlItemRachunkiBankowe.Control = this.memoEditRachunkiBankowe;
            this.layoutControlItemRachunkiBankowe.Location = new System.Drawing.Point(0, 28);
            this.layoutControlItemRachunkiBankowe.Name = "layoutControlItemRachunkiBankowe";
            this.layoutControlItemRachunkiBankowe.Size = new System.Drawing.Size(814, 202);
            this.layoutControlItemRachunkiBankowe.Text = "Rachunki bankowe";
            this.layoutControlItemRachunkiBankowe.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItemRachunkiBankowe.TextSize = new System.Drawing.Size(109, 16);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 230);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(814, 184);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroupTabAtrybuty
            // 
            this.layoutControlGroupTabAtrybuty.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupAtrybutyWlasne});
            this.layoutControlGroupTabAtrybuty.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupTabAtrybuty.Name = "layoutControlGroupTabAtrybuty";
            this.layoutControlGroupTabAtrybuty.Size = new System.Drawing.Size(844, 467);
            this.layoutControlGroupTabAtrybuty.Text = "Atrybuty";
            // 
            // layoutControlGroupAtrybutyWlasne
            // 
            this.layoutControlGroupAtrybutyWlasne.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem5});
            this.layoutControlGroupAtrybutyWlasne.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupAtrybutyWlasne.Name = "layoutControlGroupAtrybutyWlasne";
            this.layoutControlGroupAtrybutyWlasne.Size = new System.Drawing.Size(844, 467);
            this.layoutControlGroupAtrybutyWlasne.Text = "Atrybuty własne";
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.xtraUserControlAtrybutyEncjiList1;
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(814, 414);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlGroupTabZgody
            // 
            this.layoutControlGroupTabZgody.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem6,
            this.layoutControlGroupZgody});
            this.layoutControlGroupTabZgody.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupTabZgody.Name = "layoutControlGroupTabZgody";
            this.layoutControlGroupTabZgody.Size = new System.Drawing.Size(844, 467);
            this.layoutControlGroupTabZgody.Text = "Zgody";
            // 
            // emptySpaceItem6
            // 
            this.emptySpaceItem6.AllowHotTrack = false;
            this.emptySpaceItem6.Location = new System.Drawing.Point(0, 131);
            this.emptySpaceItem6.Name = "emptySpaceItem6";
            this.emptySpaceItem6.Size = new System.Drawing.Size(844, 336);
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroupZgody
            // 
            this.layoutControlGroupZgody.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem8,
            this.layoutControlItem9,
            this.layoutControlItem10});
            this.layoutControlGroupZgody.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupZgody.Name = "layoutControlGroupZgody";
            this.layoutControlGroupZgody.Size = new System.Drawing.Size(844, 131);
            this.layoutControlGroupZgody.Text = "Zgody handlowe i marketingowe";
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.checkEditZgodaPrzetwarzanieDanychOs;
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(814, 26);
            this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem8.TextVisible = false;
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.checkEditPrzetwarzanieDanychOsMarketing;
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(814, 26);
            this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem9.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.checkEditOtrzymywanieInfoHandlowejDrogaElektroniczna;
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 52);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(814, 26);
            this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem10.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.textEditRegon;
            this.layoutControlItem1.CustomizationFormText = "Regon";
            this.layoutControlItem1.Location = new System.Drawing.Point(185, 0);
            this.layoutControlItem1.Name = "layoutControlItemRegon";
            this.layoutControlItem1.Size = new System.Drawing.Size(183, 24);
            this.layoutControlItem1.Text = "Regon";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(31, 13);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // XtraUserControlKontrahentDetails
            // 
            this.Controls.Add(this.layoutControlMain);
            this.Name = "XtraUserControlKontrahentDetails";
            this.Size = new System.Drawing.Size(900, 550);
            this.Load += new System.EventHandler(this.XtraUserControlKontrahentSzczegoly_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEditRachunkiBankowe.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kontahentBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditRachunekBankowy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNazwisko.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditImie.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNrEORI.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditOtrzymywanieInfoHandlowejDrogaElektroniczna.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPrzetwarzanieDanychOsMarketing.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditZgodaPrzetwarzanieDanychOs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPodatnikVATCzynny.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTypAdresu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTypKontrahenta.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditKomentarz.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditNazwa.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNazwaSkrocona.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDostawca.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditOdbiorca.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditNIPEU.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPesel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditRegon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditNIP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroupKontrahentDetailsKontakt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupTabOgolne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupIdentyfikacja)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRegon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPesel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNIP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTypKontrahenta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCzyOdbiorca)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCzyDostawca)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNIPEU)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNrEORI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupUwagi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNotatka)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupNazwa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNazwaSkrocona)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNazwa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemImie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNazwisko)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupTabAdresy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupAdresy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdresGlowny)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTypAdresu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupTabKontakt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDaneKontaktowe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupTabRachunkiBankowe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupRachunkiBankowe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRachunekBankowy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRachunkiBankowe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupTabAtrybuty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupAtrybutyWlasne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupTabZgody)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupZgody)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMain;
        private DevExpress.XtraEditors.TextEdit textEditKod;
        private DevExpress.XtraEditors.TextEdit textEditPesel;
        private DevExpress.XtraEditors.TextEdit textEditRegon;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupNazwa;
        private System.Windows.Forms.BindingSource kontahentBindingSource;
        private DevExpress.XtraEditors.CheckEdit checkEditDostawca;
        private DevExpress.XtraEditors.CheckEdit checkEditOdbiorca;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditNIPEU;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.TextEdit textEditNazwaSkrocona;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNazwaSkrocona;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroupKontrahentDetailsKontakt;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupTabOgolne;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupIdentyfikacja;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKod;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemRegon;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPesel;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNIP;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNIPEU;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCzyOdbiorca;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCzyDostawca;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupTabAdresy;
        private XtraUserControlAdres xtraUserControlAdres;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupAdresy;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAdresGlowny;
        private DevExpress.XtraEditors.MemoEdit memoEditNazwa;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNazwa;
        private DevExpress.XtraEditors.MemoEdit memoEditKomentarz;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupUwagi;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNotatka;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditTypKontrahenta;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTypKontrahenta;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditTypAdresu;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTypAdresu;
        private DevExpress.XtraEditors.SimpleButton simpleButtonPasteAddress;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCopyAddress;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupTabKontakt;
        private XtraUserControlKontaktList xtraUserControlKontaktList1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupDaneKontaktowe;
        private DevExpress.XtraEditors.ButtonEdit buttonEditNIP;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupTabAtrybuty;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupAtrybutyWlasne;
        private dorvaRel.UI.ERP.Ogolne.XtraUserControlAtrybutyEncjiList xtraUserControlAtrybutyEncjiList1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraEditors.CheckEdit checkEditPodatnikVATCzynny;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraEditors.LabelControl labelControlPodatnikVATSprawdzStatus;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupTabZgody;
        private DevExpress.XtraEditors.CheckEdit checkEditOtrzymywanieInfoHandlowejDrogaElektroniczna;
        private DevExpress.XtraEditors.CheckEdit checkEditPrzetwarzanieDanychOsMarketing;
        private DevExpress.XtraEditors.CheckEdit checkEditZgodaPrzetwarzanieDanychOs;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupZgody;
        private DevExpress.XtraEditors.TextEdit textEditNrEORI;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNrEORI;
        private DevExpress.XtraEditors.TextEdit textEditNazwisko;
        private DevExpress.XtraEditors.TextEdit textEditImie;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemImie;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNazwisko;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem7;
        private DevExpress.XtraEditors.MemoEdit memoEditRachunkiBankowe;
        private DevExpress.XtraEditors.TextEdit textEditRachunekBankowy;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupTabRachunkiBankowe;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemRachunekBankowy;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemRachunkiBankowe;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupRachunkiBankowe;
    }
}
