namespace dorvaRel.Settings.UI
{
    partial class XtraUserControlMojaFirmaSettings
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
            this.dateEditDataUrodzenia = new DevExpress.XtraEditors.DateEdit();
            this.textEditNazwisko = new DevExpress.XtraEditors.TextEdit();
            this.textEditImie = new DevExpress.XtraEditors.TextEdit();
            this.textEditEmail = new DevExpress.XtraEditors.TextEdit();
            this.comboBoxEditNIPEU = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lookUpEditUrzadSkarbowy = new DevExpress.XtraEditors.LookUpEdit();
            this.comboBoxEditAdresKodKraju = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditAdresWojewodztwo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.textEditAdresGmina = new DevExpress.XtraEditors.TextEdit();
            this.textEditAdresPowiat = new DevExpress.XtraEditors.TextEdit();
            this.textEditAdresPoczta = new DevExpress.XtraEditors.TextEdit();
            this.textEditAdresKodPocztowy = new DevExpress.XtraEditors.TextEdit();
            this.textEditAdresNrLokalu = new DevExpress.XtraEditors.TextEdit();
            this.textEditAdresNrDomu = new DevExpress.XtraEditors.TextEdit();
            this.textEditAdresUlica = new DevExpress.XtraEditors.TextEdit();
            this.textEditAdresMiejscowosc = new DevExpress.XtraEditors.TextEdit();
            this.textEditREGON = new DevExpress.XtraEditors.TextEdit();
            this.textEditNIP = new DevExpress.XtraEditors.TextEdit();
            this.textEditNazwa = new DevExpress.XtraEditors.TextEdit();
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
            this.layoutControlItemAdresKodKraju = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupDanePodmiotu = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemNazwaFirmy = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNIP = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemREGON = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemUrzadSkarbowy = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNIPEU = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemEmail = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroupDanePodmiotuOsobaFizyczna = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemImie = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNazwisko = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDataUrodzenia = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataUrodzenia.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataUrodzenia.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNazwisko.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditImie.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditNIPEU.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditUrzadSkarbowy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAdresKodKraju.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAdresWojewodztwo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAdresGmina.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAdresPowiat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAdresPoczta.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAdresKodPocztowy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAdresNrLokalu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAdresNrDomu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAdresUlica.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAdresMiejscowosc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditREGON.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNIP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNazwa.Properties)).BeginInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdresKodKraju)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDanePodmiotu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNazwaFirmy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNIP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemREGON)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUrzadSkarbowy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNIPEU)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEmail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDanePodmiotuOsobaFizyczna)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemImie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNazwisko)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataUrodzenia)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.dateEditDataUrodzenia);
            this.layoutControlMain.Controls.Add(this.textEditNazwisko);
            this.layoutControlMain.Controls.Add(this.textEditImie);
            this.layoutControlMain.Controls.Add(this.textEditEmail);
            this.layoutControlMain.Controls.Add(this.comboBoxEditNIPEU);
            this.layoutControlMain.Controls.Add(this.lookUpEditUrzadSkarbowy);
            this.layoutControlMain.Controls.Add(this.comboBoxEditAdresKodKraju);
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
            this.layoutControlMain.Controls.Add(this.textEditNIP);
            this.layoutControlMain.Controls.Add(this.textEditNazwa);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroup1;
            this.layoutControlMain.Size = new System.Drawing.Size(436, 453);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "Moja firma";
            // 
            // dateEditDataUrodzenia
            // 
            this.dateEditDataUrodzenia.EditValue = null;
            this.dateEditDataUrodzenia.Location = new System.Drawing.Point(104, 252);
            this.dateEditDataUrodzenia.Name = "dateEditDataUrodzenia";
            this.dateEditDataUrodzenia.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditDataUrodzenia.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditDataUrodzenia.Size = new System.Drawing.Size(308, 20);
            this.dateEditDataUrodzenia.StyleController = this.layoutControlMain;
            this.dateEditDataUrodzenia.TabIndex = 27;
            // 
            // textEditNazwisko
            // 
            this.textEditNazwisko.Location = new System.Drawing.Point(104, 228);
            this.textEditNazwisko.Name = "textEditNazwisko";
            this.textEditNazwisko.Size = new System.Drawing.Size(308, 20);
            this.textEditNazwisko.StyleController = this.layoutControlMain;
            this.textEditNazwisko.TabIndex = 26;
            // 
            // textEditImie
            // 
            this.textEditImie.Location = new System.Drawing.Point(104, 204);
            this.textEditImie.Name = "textEditImie";
            this.textEditImie.Size = new System.Drawing.Size(308, 20);
            this.textEditImie.StyleController = this.layoutControlMain;
            this.textEditImie.TabIndex = 25;
            // 
            // textEditEmail
            // 
            this.textEditEmail.Location = new System.Drawing.Point(104, 138);
            this.textEditEmail.Name = "textEditEmail";
            this.textEditEmail.Size = new System.Drawing.Size(308, 20);
            this.textEditEmail.StyleController = this.layoutControlMain;
            this.textEditEmail.TabIndex = 24;
            // 
            // comboBoxEditNIPEU
            // 
            this.comboBoxEditNIPEU.Location = new System.Drawing.Point(104, 66);
            this.comboBoxEditNIPEU.Name = "comboBoxEditNIPEU";
            this.comboBoxEditNIPEU.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditNIPEU.Properties.Items.AddRange(new object[] {
            "",
            "PL"});
            this.comboBoxEditNIPEU.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditNIPEU.Size = new System.Drawing.Size(113, 20);
            this.comboBoxEditNIPEU.StyleController = this.layoutControlMain;
            this.comboBoxEditNIPEU.TabIndex = 19;
            // 
            // lookUpEditUrzadSkarbowy
            // 
            this.lookUpEditUrzadSkarbowy.EditValue = "";
            this.lookUpEditUrzadSkarbowy.Location = new System.Drawing.Point(104, 114);
            this.lookUpEditUrzadSkarbowy.Name = "lookUpEditUrzadSkarbowy";
            this.lookUpEditUrzadSkarbowy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditUrzadSkarbowy.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Kod", "Kod urzędu"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Nazwa urzędu")});
            this.lookUpEditUrzadSkarbowy.Properties.NullText = "";
            this.lookUpEditUrzadSkarbowy.Size = new System.Drawing.Size(308, 20);
            this.lookUpEditUrzadSkarbowy.StyleController = this.layoutControlMain;
            this.lookUpEditUrzadSkarbowy.TabIndex = 18;
            // 
            // comboBoxEditAdresKodKraju
            // 
            this.comboBoxEditAdresKodKraju.EditValue = "PL";
            this.comboBoxEditAdresKodKraju.Location = new System.Drawing.Point(92, 288);
            this.comboBoxEditAdresKodKraju.Name = "comboBoxEditAdresKodKraju";
            this.comboBoxEditAdresKodKraju.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditAdresKodKraju.Properties.Items.AddRange(new object[] {
            "PL"});
            this.comboBoxEditAdresKodKraju.Properties.ReadOnly = true;
            this.comboBoxEditAdresKodKraju.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditAdresKodKraju.Size = new System.Drawing.Size(104, 20);
            this.comboBoxEditAdresKodKraju.StyleController = this.layoutControlMain;
            this.comboBoxEditAdresKodKraju.TabIndex = 17;
            // 
            // comboBoxEditAdresWojewodztwo
            // 
            this.comboBoxEditAdresWojewodztwo.Location = new System.Drawing.Point(280, 288);
            this.comboBoxEditAdresWojewodztwo.Name = "comboBoxEditAdresWojewodztwo";
            this.comboBoxEditAdresWojewodztwo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditAdresWojewodztwo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditAdresWojewodztwo.Size = new System.Drawing.Size(104, 20);
            this.comboBoxEditAdresWojewodztwo.StyleController = this.layoutControlMain;
            this.comboBoxEditAdresWojewodztwo.TabIndex = 16;
            // 
            // textEditAdresGmina
            // 
            this.textEditAdresGmina.Location = new System.Drawing.Point(280, 312);
            this.textEditAdresGmina.Name = "textEditAdresGmina";
            this.textEditAdresGmina.Size = new System.Drawing.Size(104, 20);
            this.textEditAdresGmina.StyleController = this.layoutControlMain;
            this.textEditAdresGmina.TabIndex = 15;
            // 
            // textEditAdresPowiat
            // 
            this.textEditAdresPowiat.Location = new System.Drawing.Point(92, 312);
            this.textEditAdresPowiat.Name = "textEditAdresPowiat";
            this.textEditAdresPowiat.Size = new System.Drawing.Size(104, 20);
            this.textEditAdresPowiat.StyleController = this.layoutControlMain;
            this.textEditAdresPowiat.TabIndex = 14;
            // 
            // textEditAdresPoczta
            // 
            this.textEditAdresPoczta.Location = new System.Drawing.Point(280, 408);
            this.textEditAdresPoczta.Name = "textEditAdresPoczta";
            this.textEditAdresPoczta.Size = new System.Drawing.Size(104, 20);
            this.textEditAdresPoczta.StyleController = this.layoutControlMain;
            this.textEditAdresPoczta.TabIndex = 13;
            // 
            // textEditAdresKodPocztowy
            // 
            this.textEditAdresKodPocztowy.Location = new System.Drawing.Point(92, 408);
            this.textEditAdresKodPocztowy.Name = "textEditAdresKodPocztowy";
            this.textEditAdresKodPocztowy.Size = new System.Drawing.Size(104, 20);
            this.textEditAdresKodPocztowy.StyleController = this.layoutControlMain;
            this.textEditAdresKodPocztowy.TabIndex = 12;
            // 
            // textEditAdresNrLokalu
            // 
            this.textEditAdresNrLokalu.Location = new System.Drawing.Point(280, 384);
            this.textEditAdresNrLokalu.Name = "textEditAdresNrLokalu";
            this.textEditAdresNrLokalu.Size = new System.Drawing.Size(104, 20);
            this.textEditAdresNrLokalu.StyleController = this.layoutControlMain;
            this.textEditAdresNrLokalu.TabIndex = 11;
            // 
            // textEditAdresNrDomu
            // 
            this.textEditAdresNrDomu.Location = new System.Drawing.Point(92, 384);
            this.textEditAdresNrDomu.Name = "textEditAdresNrDomu";
            this.textEditAdresNrDomu.Size = new System.Drawing.Size(104, 20);
            this.textEditAdresNrDomu.StyleController = this.layoutControlMain;
            this.textEditAdresNrDomu.TabIndex = 10;
            // 
            // textEditAdresUlica
            // 
            this.textEditAdresUlica.Location = new System.Drawing.Point(92, 360);
            this.textEditAdresUlica.Name = "textEditAdresUlica";
            this.textEditAdresUlica.Size = new System.Drawing.Size(292, 20);
            this.textEditAdresUlica.StyleController = this.layoutControlMain;
            this.textEditAdresUlica.TabIndex = 9;
            // 
            // textEditAdresMiejscowosc
            // 
            this.textEditAdresMiejscowosc.Location = new System.Drawing.Point(92, 336);
            this.textEditAdresMiejscowosc.Name = "textEditAdresMiejscowosc";
            this.textEditAdresMiejscowosc.Size = new System.Drawing.Size(292, 20);
            this.textEditAdresMiejscowosc.StyleController = this.layoutControlMain;
            this.textEditAdresMiejscowosc.TabIndex = 8;
            // 
            // textEditREGON
            // 
            this.textEditREGON.Location = new System.Drawing.Point(104, 90);
            this.textEditREGON.Name = "textEditREGON";
            this.textEditREGON.Size = new System.Drawing.Size(308, 20);
            this.textEditREGON.StyleController = this.layoutControlMain;
            this.textEditREGON.TabIndex = 7;
            // 
            // textEditNIP
            // 
            this.textEditNIP.Location = new System.Drawing.Point(221, 66);
            this.textEditNIP.Name = "textEditNIP";
            this.textEditNIP.Size = new System.Drawing.Size(191, 20);
            this.textEditNIP.StyleController = this.layoutControlMain;
            this.textEditNIP.TabIndex = 5;
            // 
            // textEditNazwa
            // 
            this.textEditNazwa.Location = new System.Drawing.Point(104, 42);
            this.textEditNazwa.Name = "textEditNazwa";
            this.textEditNazwa.Size = new System.Drawing.Size(308, 20);
            this.textEditNazwa.StyleController = this.layoutControlMain;
            this.textEditNazwa.TabIndex = 4;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupAdresPodmiotu,
            this.layoutControlGroupDanePodmiotu,
            this.emptySpaceItem1,
            this.layoutControlGroupDanePodmiotuOsobaFizyczna});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(436, 453);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlGroupAdresPodmiotu
            // 
            this.layoutControlGroupAdresPodmiotu.CustomizationFormText = "Adres firmy";
            this.layoutControlGroupAdresPodmiotu.ExpandButtonVisible = true;
            this.layoutControlGroupAdresPodmiotu.Expanded = false;
            this.layoutControlGroupAdresPodmiotu.HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText;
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
            this.layoutControlItemAdresKodKraju});
            this.layoutControlGroupAdresPodmiotu.Location = new System.Drawing.Point(0, 276);
            this.layoutControlGroupAdresPodmiotu.Name = "layoutControlGroupAdresPodmiotu";
            this.layoutControlGroupAdresPodmiotu.Size = new System.Drawing.Size(416, 27);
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
            this.layoutControlItemAdresMiejscowosc.TextSize = new System.Drawing.Size(77, 13);
            // 
            // layoutControlItemAdresUlica
            // 
            this.layoutControlItemAdresUlica.Control = this.textEditAdresUlica;
            this.layoutControlItemAdresUlica.CustomizationFormText = "Ulica";
            this.layoutControlItemAdresUlica.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItemAdresUlica.Name = "layoutControlItemAdresUlica";
            this.layoutControlItemAdresUlica.Size = new System.Drawing.Size(376, 24);
            this.layoutControlItemAdresUlica.Text = "Ulica";
            this.layoutControlItemAdresUlica.TextSize = new System.Drawing.Size(77, 13);
            // 
            // layoutControlItemAdresNrDomu
            // 
            this.layoutControlItemAdresNrDomu.Control = this.textEditAdresNrDomu;
            this.layoutControlItemAdresNrDomu.CustomizationFormText = "Nr domu";
            this.layoutControlItemAdresNrDomu.Location = new System.Drawing.Point(0, 96);
            this.layoutControlItemAdresNrDomu.Name = "layoutControlItemAdresNrDomu";
            this.layoutControlItemAdresNrDomu.Size = new System.Drawing.Size(188, 24);
            this.layoutControlItemAdresNrDomu.Text = "Nr domu";
            this.layoutControlItemAdresNrDomu.TextSize = new System.Drawing.Size(77, 13);
            // 
            // layoutControlItemAdresNrLokalu
            // 
            this.layoutControlItemAdresNrLokalu.Control = this.textEditAdresNrLokalu;
            this.layoutControlItemAdresNrLokalu.CustomizationFormText = "Nr lokalu";
            this.layoutControlItemAdresNrLokalu.Location = new System.Drawing.Point(188, 96);
            this.layoutControlItemAdresNrLokalu.Name = "layoutControlItemAdresNrLokalu";
            this.layoutControlItemAdresNrLokalu.Size = new System.Drawing.Size(188, 24);
            this.layoutControlItemAdresNrLokalu.Text = "Nr lokalu";
            this.layoutControlItemAdresNrLokalu.TextSize = new System.Drawing.Size(77, 13);
            // 
            // layoutControlItemAdresKodPocztowy
            // 
            this.layoutControlItemAdresKodPocztowy.Control = this.textEditAdresKodPocztowy;
            this.layoutControlItemAdresKodPocztowy.CustomizationFormText = "Kod pocztowy";
            this.layoutControlItemAdresKodPocztowy.Location = new System.Drawing.Point(0, 120);
            this.layoutControlItemAdresKodPocztowy.Name = "layoutControlItemAdresKodPocztowy";
            this.layoutControlItemAdresKodPocztowy.Size = new System.Drawing.Size(188, 24);
            this.layoutControlItemAdresKodPocztowy.Text = "Kod pocztowy";
            this.layoutControlItemAdresKodPocztowy.TextSize = new System.Drawing.Size(77, 13);
            // 
            // layoutControlItemAdresPoczta
            // 
            this.layoutControlItemAdresPoczta.Control = this.textEditAdresPoczta;
            this.layoutControlItemAdresPoczta.CustomizationFormText = "Poczta";
            this.layoutControlItemAdresPoczta.Location = new System.Drawing.Point(188, 120);
            this.layoutControlItemAdresPoczta.Name = "layoutControlItemAdresPoczta";
            this.layoutControlItemAdresPoczta.Size = new System.Drawing.Size(188, 24);
            this.layoutControlItemAdresPoczta.Text = "Poczta";
            this.layoutControlItemAdresPoczta.TextSize = new System.Drawing.Size(77, 13);
            // 
            // layoutControlItemAdresPowiat
            // 
            this.layoutControlItemAdresPowiat.Control = this.textEditAdresPowiat;
            this.layoutControlItemAdresPowiat.CustomizationFormText = "Powiat";
            this.layoutControlItemAdresPowiat.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItemAdresPowiat.Name = "layoutControlItemAdresPowiat";
            this.layoutControlItemAdresPowiat.Size = new System.Drawing.Size(188, 24);
            this.layoutControlItemAdresPowiat.Text = "Powiat";
            this.layoutControlItemAdresPowiat.TextSize = new System.Drawing.Size(77, 13);
            // 
            // layoutControlItemAdresGmina
            // 
            this.layoutControlItemAdresGmina.Control = this.textEditAdresGmina;
            this.layoutControlItemAdresGmina.CustomizationFormText = "Gmina";
            this.layoutControlItemAdresGmina.Location = new System.Drawing.Point(188, 24);
            this.layoutControlItemAdresGmina.Name = "layoutControlItemAdresGmina";
            this.layoutControlItemAdresGmina.Size = new System.Drawing.Size(188, 24);
            this.layoutControlItemAdresGmina.Text = "Gmina";
            this.layoutControlItemAdresGmina.TextSize = new System.Drawing.Size(77, 13);
            // 
            // layoutControlItemAdresWojewodztwo
            // 
            this.layoutControlItemAdresWojewodztwo.Control = this.comboBoxEditAdresWojewodztwo;
            this.layoutControlItemAdresWojewodztwo.CustomizationFormText = "Województwo";
            this.layoutControlItemAdresWojewodztwo.Location = new System.Drawing.Point(188, 0);
            this.layoutControlItemAdresWojewodztwo.Name = "layoutControlItemAdresWojewodztwo";
            this.layoutControlItemAdresWojewodztwo.Size = new System.Drawing.Size(188, 24);
            this.layoutControlItemAdresWojewodztwo.Text = "Województwo";
            this.layoutControlItemAdresWojewodztwo.TextSize = new System.Drawing.Size(77, 13);
            // 
            // layoutControlItemAdresKodKraju
            // 
            this.layoutControlItemAdresKodKraju.Control = this.comboBoxEditAdresKodKraju;
            this.layoutControlItemAdresKodKraju.CustomizationFormText = "Kod kraju";
            this.layoutControlItemAdresKodKraju.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemAdresKodKraju.Name = "layoutControlItemAdresKodKraju";
            this.layoutControlItemAdresKodKraju.Size = new System.Drawing.Size(188, 24);
            this.layoutControlItemAdresKodKraju.Text = "Kod kraju";
            this.layoutControlItemAdresKodKraju.TextSize = new System.Drawing.Size(77, 13);
            // 
            // layoutControlGroupDanePodmiotu
            // 
            this.layoutControlGroupDanePodmiotu.CustomizationFormText = "Dane podmiotu";
            this.layoutControlGroupDanePodmiotu.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemNazwaFirmy,
            this.layoutControlItemNIP,
            this.layoutControlItemREGON,
            this.layoutControlItemUrzadSkarbowy,
            this.layoutControlItemNIPEU,
            this.layoutControlItemEmail});
            this.layoutControlGroupDanePodmiotu.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupDanePodmiotu.Name = "layoutControlGroupDanePodmiotu";
            this.layoutControlGroupDanePodmiotu.Size = new System.Drawing.Size(416, 162);
            this.layoutControlGroupDanePodmiotu.Text = "Dane podmiotu";
            // 
            // layoutControlItemNazwaFirmy
            // 
            this.layoutControlItemNazwaFirmy.Control = this.textEditNazwa;
            this.layoutControlItemNazwaFirmy.CustomizationFormText = "Nazwa";
            this.layoutControlItemNazwaFirmy.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemNazwaFirmy.Name = "layoutControlItemNazwaFirmy";
            this.layoutControlItemNazwaFirmy.Size = new System.Drawing.Size(392, 24);
            this.layoutControlItemNazwaFirmy.Text = "Nazwa firmy";
            this.layoutControlItemNazwaFirmy.TextSize = new System.Drawing.Size(77, 13);
            // 
            // layoutControlItemNIP
            // 
            this.layoutControlItemNIP.Control = this.textEditNIP;
            this.layoutControlItemNIP.CustomizationFormText = "NIP";
            this.layoutControlItemNIP.Location = new System.Drawing.Point(197, 24);
            this.layoutControlItemNIP.Name = "layoutControlItemNIP";
            this.layoutControlItemNIP.Size = new System.Drawing.Size(195, 24);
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
            this.layoutControlItemREGON.Size = new System.Drawing.Size(392, 24);
            this.layoutControlItemREGON.Text = "REGON";
            this.layoutControlItemREGON.TextSize = new System.Drawing.Size(77, 13);
            // 
            // layoutControlItemUrzadSkarbowy
            // 
            this.layoutControlItemUrzadSkarbowy.Control = this.lookUpEditUrzadSkarbowy;
            this.layoutControlItemUrzadSkarbowy.CustomizationFormText = "Urząd skarbowy";
            this.layoutControlItemUrzadSkarbowy.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItemUrzadSkarbowy.Name = "layoutControlItemUrzadSkarbowy";
            this.layoutControlItemUrzadSkarbowy.Size = new System.Drawing.Size(392, 24);
            this.layoutControlItemUrzadSkarbowy.Text = "Urząd skarbowy";
            this.layoutControlItemUrzadSkarbowy.TextSize = new System.Drawing.Size(77, 13);
            // 
            // layoutControlItemNIPEU
            // 
            this.layoutControlItemNIPEU.Control = this.comboBoxEditNIPEU;
            this.layoutControlItemNIPEU.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItemNIPEU.Name = "layoutControlItemNIPEU";
            this.layoutControlItemNIPEU.Size = new System.Drawing.Size(197, 24);
            this.layoutControlItemNIPEU.Text = "NIP (EU)";
            this.layoutControlItemNIPEU.TextSize = new System.Drawing.Size(77, 13);
            // 
            // layoutControlItemEmail
            // 
            this.layoutControlItemEmail.Control = this.textEditEmail;
            this.layoutControlItemEmail.Location = new System.Drawing.Point(0, 96);
            this.layoutControlItemEmail.Name = "layoutControlItemEmail";
            this.layoutControlItemEmail.Size = new System.Drawing.Size(392, 24);
            this.layoutControlItemEmail.Text = "E-mail";
            this.layoutControlItemEmail.TextSize = new System.Drawing.Size(77, 13);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 303);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(416, 130);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroupDanePodmiotuOsobaFizyczna
            // 
            this.layoutControlGroupDanePodmiotuOsobaFizyczna.HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.layoutControlGroupDanePodmiotuOsobaFizyczna.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemImie,
            this.layoutControlItemNazwisko,
            this.layoutControlItemDataUrodzenia});
            this.layoutControlGroupDanePodmiotuOsobaFizyczna.Location = new System.Drawing.Point(0, 162);
            this.layoutControlGroupDanePodmiotuOsobaFizyczna.Name = "layoutControlGroupDanePodmiotuOsobaFizyczna";
            this.layoutControlGroupDanePodmiotuOsobaFizyczna.Size = new System.Drawing.Size(416, 114);
            this.layoutControlGroupDanePodmiotuOsobaFizyczna.Text = "Dane podmiotu (osoby fizycznej)";
            // 
            // layoutControlItemImie
            // 
            this.layoutControlItemImie.Control = this.textEditImie;
            this.layoutControlItemImie.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemImie.Name = "layoutControlItemImie";
            this.layoutControlItemImie.Size = new System.Drawing.Size(392, 24);
            this.layoutControlItemImie.Text = "Imię";
            this.layoutControlItemImie.TextSize = new System.Drawing.Size(77, 13);
            // 
            // layoutControlItemNazwisko
            // 
            this.layoutControlItemNazwisko.Control = this.textEditNazwisko;
            this.layoutControlItemNazwisko.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItemNazwisko.Name = "layoutControlItemNazwisko";
            this.layoutControlItemNazwisko.Size = new System.Drawing.Size(392, 24);
            this.layoutControlItemNazwisko.Text = "Nazwisko";
            this.layoutControlItemNazwisko.TextSize = new System.Drawing.Size(77, 13);
            // 
            // layoutControlItemDataUrodzenia
            // 
            this.layoutControlItemDataUrodzenia.Control = this.dateEditDataUrodzenia;
            this.layoutControlItemDataUrodzenia.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItemDataUrodzenia.Name = "layoutControlItemDataUrodzenia";
            this.layoutControlItemDataUrodzenia.Size = new System.Drawing.Size(392, 24);
            this.layoutControlItemDataUrodzenia.Text = "Data urodzenia";
            this.layoutControlItemDataUrodzenia.TextSize = new System.Drawing.Size(77, 13);
            // 
            // XtraUserControlMojaFirmaSettings
            // 
            this.Controls.Add(this.layoutControlMain);
            this.Name = "XtraUserControlMojaFirmaSettings";
            this.Size = new System.Drawing.Size(436, 453);
            this.Load += new System.EventHandler(this.XtraUserControlMojaFirma_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataUrodzenia.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDataUrodzenia.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNazwisko.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditImie.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditNIPEU.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditUrzadSkarbowy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAdresKodKraju.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAdresWojewodztwo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAdresGmina.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAdresPowiat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAdresPoczta.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAdresKodPocztowy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAdresNrLokalu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAdresNrDomu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAdresUlica.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAdresMiejscowosc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditREGON.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNIP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNazwa.Properties)).EndInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdresKodKraju)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDanePodmiotu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNazwaFirmy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNIP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemREGON)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUrzadSkarbowy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNIPEU)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEmail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDanePodmiotuOsobaFizyczna)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemImie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNazwisko)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataUrodzenia)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.TextEdit textEditNIP;
        private DevExpress.XtraEditors.TextEdit textEditNazwa;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNazwaFirmy;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNIP;
        private DevExpress.XtraEditors.TextEdit textEditREGON;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemREGON;
        private DevExpress.XtraEditors.TextEdit textEditAdresMiejscowosc;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupAdresPodmiotu;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAdresMiejscowosc;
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
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditAdresKodKraju;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAdresKodKraju;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditUrzadSkarbowy;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemUrzadSkarbowy;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditNIPEU;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNIPEU;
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
    }
}
