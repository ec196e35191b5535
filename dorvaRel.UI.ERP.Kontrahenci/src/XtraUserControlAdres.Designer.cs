namespace dorvaRel.UI.ERP.Kontrahenci
{
    partial class XtraUserControlAdres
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
            this.textEditGmina = new DevExpress.XtraEditors.TextEdit();
            this.adresBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.textEditPowiat = new DevExpress.XtraEditors.TextEdit();
            this.textEditPoczta = new DevExpress.XtraEditors.TextEdit();
            this.lookUpEditKraj = new DevExpress.XtraEditors.LookUpEdit();
            this.textEditNrLokalu = new DevExpress.XtraEditors.TextEdit();
            this.textEditNrDomu = new DevExpress.XtraEditors.TextEdit();
            this.textEditUlica = new DevExpress.XtraEditors.TextEdit();
            this.textEditMiejscowosc = new DevExpress.XtraEditors.TextEdit();
            this.textEditKodPocztowy = new DevExpress.XtraEditors.TextEdit();
            this.comboBoxEditWojewodztwo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControlGroupMainAdres = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemUlica = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNrDomu = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNrLokalu = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPoczta = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemKodPocztowy = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemMiejscowosc = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemWojewodztwo = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPowiat = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemGmina = new DevExpress.XtraLayout.LayoutControlItem();
            this.tabbedControlGroupFormatAdresu = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlGroupAdresPelny = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemPanstwo = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupAdresUproszczony = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.memoEditAdresUprLinia1 = new DevExpress.XtraEditors.MemoEdit();
            this.layoutControlItemAdresUprLinia1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.memoEditAdresUprLinia2 = new DevExpress.XtraEditors.MemoEdit();
            this.layoutControlItemAdresUprLinia2 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditGmina.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.adresBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPowiat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPoczta.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditKraj.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNrLokalu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNrDomu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditUlica.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMiejscowosc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKodPocztowy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditWojewodztwo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMainAdres)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUlica)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNrDomu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNrLokalu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPoczta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKodPocztowy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMiejscowosc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemWojewodztwo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPowiat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGmina)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroupFormatAdresu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupAdresPelny)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPanstwo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupAdresUproszczony)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditAdresUprLinia1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdresUprLinia1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditAdresUprLinia2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdresUprLinia2)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.memoEditAdresUprLinia2);
            this.layoutControlMain.Controls.Add(this.memoEditAdresUprLinia1);
            this.layoutControlMain.Controls.Add(this.textEditGmina);
            this.layoutControlMain.Controls.Add(this.textEditPowiat);
            this.layoutControlMain.Controls.Add(this.textEditPoczta);
            this.layoutControlMain.Controls.Add(this.lookUpEditKraj);
            this.layoutControlMain.Controls.Add(this.textEditNrLokalu);
            this.layoutControlMain.Controls.Add(this.textEditNrDomu);
            this.layoutControlMain.Controls.Add(this.textEditUlica);
            this.layoutControlMain.Controls.Add(this.textEditMiejscowosc);
            this.layoutControlMain.Controls.Add(this.textEditKodPocztowy);
            this.layoutControlMain.Controls.Add(this.comboBoxEditWojewodztwo);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroupMainAdres;
            this.layoutControlMain.Size = new System.Drawing.Size(499, 276);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "Okno";
            // 
            // textEditGmina
            // 
            this.textEditGmina.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.adresBindingSource, "Gmina", true));
            this.textEditGmina.Location = new System.Drawing.Point(58, 99);
            this.textEditGmina.Name = "textEditGmina";
            this.textEditGmina.Size = new System.Drawing.Size(124, 22);
            this.textEditGmina.StyleController = this.layoutControlMain;
            this.textEditGmina.TabIndex = 13;
            // 
            // adresBindingSource
            // 
            this.adresBindingSource.DataSource = typeof(dorvaRel.ORM.Models.Adresy.Adres);
            // 
            // textEditPowiat
            // 
            this.textEditPowiat.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.adresBindingSource, "Powiat", true));
            this.textEditPowiat.Location = new System.Drawing.Point(348, 50);
            this.textEditPowiat.Name = "textEditPowiat";
            this.textEditPowiat.Size = new System.Drawing.Size(120, 22);
            this.textEditPowiat.StyleController = this.layoutControlMain;
            this.textEditPowiat.TabIndex = 12;
            // 
            // textEditPoczta
            // 
            this.textEditPoczta.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.adresBindingSource, "Poczta", true));
            this.textEditPoczta.Location = new System.Drawing.Point(58, 146);
            this.textEditPoczta.Name = "textEditPoczta";
            this.textEditPoczta.Size = new System.Drawing.Size(124, 22);
            this.textEditPoczta.StyleController = this.layoutControlMain;
            this.textEditPoczta.TabIndex = 10;
            // 
            // lookUpEditKraj
            // 
            this.lookUpEditKraj.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.adresBindingSource, "PanstwoId", true));
            this.lookUpEditKraj.Location = new System.Drawing.Point(58, 52);
            this.lookUpEditKraj.Name = "lookUpEditKraj";
            this.lookUpEditKraj.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditKraj.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Kraj")});
            this.lookUpEditKraj.Properties.NullText = "Wybierz z listy";
            this.lookUpEditKraj.Size = new System.Drawing.Size(124, 22);
            this.lookUpEditKraj.StyleController = this.layoutControlMain;
            this.lookUpEditKraj.TabIndex = 9;
            // 
            // textEditNrLokalu
            // 
            this.textEditNrLokalu.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.adresBindingSource, "NumerLokalu", true));
            this.textEditNrLokalu.Location = new System.Drawing.Point(359, 193);
            this.textEditNrLokalu.Name = "textEditNrLokalu";
            this.textEditNrLokalu.Size = new System.Drawing.Size(109, 22);
            this.textEditNrLokalu.StyleController = this.layoutControlMain;
            this.textEditNrLokalu.TabIndex = 8;
            // 
            // textEditNrDomu
            // 
            this.textEditNrDomu.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.adresBindingSource, "NumerDomu", true));
            this.textEditNrDomu.Location = new System.Drawing.Point(244, 193);
            this.textEditNrDomu.Name = "textEditNrDomu";
            this.textEditNrDomu.Size = new System.Drawing.Size(109, 22);
            this.textEditNrDomu.StyleController = this.layoutControlMain;
            this.textEditNrDomu.TabIndex = 7;
            // 
            // textEditUlica
            // 
            this.textEditUlica.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.adresBindingSource, "Ulica", true));
            this.textEditUlica.Location = new System.Drawing.Point(58, 193);
            this.textEditUlica.Name = "textEditUlica";
            this.textEditUlica.Size = new System.Drawing.Size(180, 22);
            this.textEditUlica.StyleController = this.layoutControlMain;
            this.textEditUlica.TabIndex = 6;
            // 
            // textEditMiejscowosc
            // 
            this.textEditMiejscowosc.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.adresBindingSource, "Miejscowosc", true));
            this.textEditMiejscowosc.Location = new System.Drawing.Point(188, 97);
            this.textEditMiejscowosc.Name = "textEditMiejscowosc";
            this.textEditMiejscowosc.Size = new System.Drawing.Size(280, 22);
            this.textEditMiejscowosc.StyleController = this.layoutControlMain;
            this.textEditMiejscowosc.TabIndex = 5;
            // 
            // textEditKodPocztowy
            // 
            this.textEditKodPocztowy.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.adresBindingSource, "KodPocztowy", true));
            this.textEditKodPocztowy.Location = new System.Drawing.Point(188, 144);
            this.textEditKodPocztowy.Name = "textEditKodPocztowy";
            this.textEditKodPocztowy.Size = new System.Drawing.Size(280, 22);
            this.textEditKodPocztowy.StyleController = this.layoutControlMain;
            this.textEditKodPocztowy.TabIndex = 4;
            // 
            // comboBoxEditWojewodztwo
            // 
            this.comboBoxEditWojewodztwo.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.adresBindingSource, "Wojewodztwo", true));
            this.comboBoxEditWojewodztwo.Location = new System.Drawing.Point(188, 50);
            this.comboBoxEditWojewodztwo.Name = "comboBoxEditWojewodztwo";
            this.comboBoxEditWojewodztwo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditWojewodztwo.Size = new System.Drawing.Size(154, 22);
            this.comboBoxEditWojewodztwo.StyleController = this.layoutControlMain;
            this.comboBoxEditWojewodztwo.TabIndex = 11;
            // 
            // layoutControlGroupMainAdres
            // 
            this.layoutControlGroupMainAdres.CustomizationFormText = "layoutControlGroupMain";
            this.layoutControlGroupMainAdres.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupMainAdres.GroupBordersVisible = false;
            this.layoutControlGroupMainAdres.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedControlGroupFormatAdresu});
            this.layoutControlGroupMainAdres.Name = "layoutControlGroupMainAdres";
            this.layoutControlGroupMainAdres.Size = new System.Drawing.Size(499, 276);
            this.layoutControlGroupMainAdres.TextVisible = false;
            // 
            // layoutControlItemUlica
            // 
            this.layoutControlItemUlica.Control = this.textEditUlica;
            this.layoutControlItemUlica.CustomizationFormText = "Ulica";
            this.layoutControlItemUlica.Location = new System.Drawing.Point(0, 143);
            this.layoutControlItemUlica.Name = "layoutControlItemUlica";
            this.layoutControlItemUlica.Size = new System.Drawing.Size(186, 77);
            this.layoutControlItemUlica.Text = "Ulica";
            this.layoutControlItemUlica.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemUlica.TextSize = new System.Drawing.Size(109, 16);
            // 
            // layoutControlItemNrDomu
            // 
            this.layoutControlItemNrDomu.Control = this.textEditNrDomu;
            this.layoutControlItemNrDomu.CustomizationFormText = "Nr domu";
            this.layoutControlItemNrDomu.Location = new System.Drawing.Point(186, 143);
            this.layoutControlItemNrDomu.Name = "layoutControlItemNrDomu";
            this.layoutControlItemNrDomu.Size = new System.Drawing.Size(115, 77);
            this.layoutControlItemNrDomu.Text = "Nr domu / budynku";
            this.layoutControlItemNrDomu.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemNrDomu.TextSize = new System.Drawing.Size(109, 16);
            // 
            // layoutControlItemNrLokalu
            // 
            this.layoutControlItemNrLokalu.Control = this.textEditNrLokalu;
            this.layoutControlItemNrLokalu.CustomizationFormText = "Nr lokalu";
            this.layoutControlItemNrLokalu.Location = new System.Drawing.Point(301, 143);
            this.layoutControlItemNrLokalu.Name = "layoutControlItemNrLokalu";
            this.layoutControlItemNrLokalu.Size = new System.Drawing.Size(115, 77);
            this.layoutControlItemNrLokalu.Text = "Nr lokalu";
            this.layoutControlItemNrLokalu.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemNrLokalu.TextSize = new System.Drawing.Size(109, 16);
            // 
            // layoutControlItemPoczta
            // 
            this.layoutControlItemPoczta.Control = this.textEditPoczta;
            this.layoutControlItemPoczta.CustomizationFormText = "Poczta";
            this.layoutControlItemPoczta.Location = new System.Drawing.Point(0, 96);
            this.layoutControlItemPoczta.Name = "layoutControlItemPoczta";
            this.layoutControlItemPoczta.Size = new System.Drawing.Size(130, 47);
            this.layoutControlItemPoczta.Text = "Poczta";
            this.layoutControlItemPoczta.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemPoczta.TextSize = new System.Drawing.Size(109, 16);
            // 
            // layoutControlItemKodPocztowy
            // 
            this.layoutControlItemKodPocztowy.Control = this.textEditKodPocztowy;
            this.layoutControlItemKodPocztowy.CustomizationFormText = "Kod pocztowy";
            this.layoutControlItemKodPocztowy.Location = new System.Drawing.Point(130, 94);
            this.layoutControlItemKodPocztowy.Name = "layoutControlItemKodPocztowy";
            this.layoutControlItemKodPocztowy.Size = new System.Drawing.Size(286, 49);
            this.layoutControlItemKodPocztowy.Text = "Kod pocztowy";
            this.layoutControlItemKodPocztowy.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemKodPocztowy.TextSize = new System.Drawing.Size(109, 16);
            // 
            // layoutControlItemMiejscowosc
            // 
            this.layoutControlItemMiejscowosc.Control = this.textEditMiejscowosc;
            this.layoutControlItemMiejscowosc.CustomizationFormText = "Miejscowość";
            this.layoutControlItemMiejscowosc.Location = new System.Drawing.Point(130, 47);
            this.layoutControlItemMiejscowosc.Name = "layoutControlItemMiejscowosc";
            this.layoutControlItemMiejscowosc.Size = new System.Drawing.Size(286, 47);
            this.layoutControlItemMiejscowosc.Text = "Miejscowość";
            this.layoutControlItemMiejscowosc.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemMiejscowosc.TextSize = new System.Drawing.Size(109, 16);
            // 
            // layoutControlItemWojewodztwo
            // 
            this.layoutControlItemWojewodztwo.Control = this.comboBoxEditWojewodztwo;
            this.layoutControlItemWojewodztwo.Location = new System.Drawing.Point(130, 0);
            this.layoutControlItemWojewodztwo.Name = "layoutControlItemWojewodztwo";
            this.layoutControlItemWojewodztwo.Size = new System.Drawing.Size(160, 47);
            this.layoutControlItemWojewodztwo.Text = "Województwo";
            this.layoutControlItemWojewodztwo.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemWojewodztwo.TextSize = new System.Drawing.Size(109, 16);
            // 
            // layoutControlItemPowiat
            // 
            this.layoutControlItemPowiat.Control = this.textEditPowiat;
            this.layoutControlItemPowiat.Location = new System.Drawing.Point(290, 0);
            this.layoutControlItemPowiat.Name = "layoutControlItemPowiat";
            this.layoutControlItemPowiat.Size = new System.Drawing.Size(126, 47);
            this.layoutControlItemPowiat.Text = "Powiat";
            this.layoutControlItemPowiat.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemPowiat.TextSize = new System.Drawing.Size(109, 16);
            // 
            // layoutControlItemGmina
            // 
            this.layoutControlItemGmina.Control = this.textEditGmina;
            this.layoutControlItemGmina.Location = new System.Drawing.Point(0, 49);
            this.layoutControlItemGmina.Name = "layoutControlItemGmina";
            this.layoutControlItemGmina.Size = new System.Drawing.Size(130, 47);
            this.layoutControlItemGmina.Text = "Gmina";
            this.layoutControlItemGmina.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemGmina.TextSize = new System.Drawing.Size(109, 16);
            // 
            // tabbedControlGroupFormatAdresu
            // 
            this.tabbedControlGroupFormatAdresu.Location = new System.Drawing.Point(0, 0);
            this.tabbedControlGroupFormatAdresu.Name = "tabbedControlGroupFormatAdresu";
            this.tabbedControlGroupFormatAdresu.SelectedTabPage = this.layoutControlGroupAdresPelny;
            this.tabbedControlGroupFormatAdresu.SelectedTabPageIndex = 0;
            this.tabbedControlGroupFormatAdresu.Size = new System.Drawing.Size(473, 250);
            this.tabbedControlGroupFormatAdresu.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupAdresPelny,
            this.layoutControlGroupAdresUproszczony});
            this.tabbedControlGroupFormatAdresu.Text = "Format adresu";
            this.tabbedControlGroupFormatAdresu.TextLocation = DevExpress.Utils.Locations.Left;
            this.tabbedControlGroupFormatAdresu.SelectedPageChanged += new DevExpress.XtraLayout.LayoutTabPageChangedEventHandler(this.tabbedControlGroupFormatAdresu_SelectedPageChanged);
            // 
            // layoutControlGroupAdresPelny
            // 
            this.layoutControlGroupAdresPelny.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemPanstwo,
            this.layoutControlItemWojewodztwo,
            this.layoutControlItemPowiat,
            this.layoutControlItemGmina,
            this.layoutControlItemMiejscowosc,
            this.layoutControlItemPoczta,
            this.layoutControlItemKodPocztowy,
            this.layoutControlItemUlica,
            this.layoutControlItemNrDomu,
            this.layoutControlItemNrLokalu});
            this.layoutControlGroupAdresPelny.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupAdresPelny.Name = "layoutControlGroupAdresPelny";
            this.layoutControlGroupAdresPelny.OptionsItemText.TextToControlDistance = 4;
            this.layoutControlGroupAdresPelny.Size = new System.Drawing.Size(416, 220);
            this.layoutControlGroupAdresPelny.Text = "Adres pełny";
            // 
            // layoutControlItemPanstwo
            // 
            this.layoutControlItemPanstwo.Control = this.lookUpEditKraj;
            this.layoutControlItemPanstwo.CustomizationFormText = "Kraj";
            this.layoutControlItemPanstwo.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemPanstwo.Name = "layoutControlItemPanstwo";
            this.layoutControlItemPanstwo.Size = new System.Drawing.Size(130, 49);
            this.layoutControlItemPanstwo.Text = "Kraj";
            this.layoutControlItemPanstwo.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItemPanstwo.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemPanstwo.TextSize = new System.Drawing.Size(23, 16);
            this.layoutControlItemPanstwo.TextToControlDistance = 5;
            // 
            // layoutControlGroupAdresUproszczony
            // 
            this.layoutControlGroupAdresUproszczony.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem1,
            this.layoutControlItemAdresUprLinia1,
            this.layoutControlItemAdresUprLinia2});
            this.layoutControlGroupAdresUproszczony.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupAdresUproszczony.Name = "layoutControlGroupAdresUproszczony";
            this.layoutControlGroupAdresUproszczony.OptionsItemText.TextToControlDistance = 4;
            this.layoutControlGroupAdresUproszczony.Size = new System.Drawing.Size(416, 220);
            this.layoutControlGroupAdresUproszczony.Text = "Adres uproszczony";
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 94);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(416, 126);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // memoEditAdresUprLinia1
            // 
            this.memoEditAdresUprLinia1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.adresBindingSource, "AdresUprLinia1", true));
            this.memoEditAdresUprLinia1.Location = new System.Drawing.Point(58, 50);
            this.memoEditAdresUprLinia1.Name = "memoEditAdresUprLinia1";
            this.memoEditAdresUprLinia1.Size = new System.Drawing.Size(410, 22);
            this.memoEditAdresUprLinia1.StyleController = this.layoutControlMain;
            this.memoEditAdresUprLinia1.TabIndex = 14;
            // 
            // layoutControlItemAdresUprLinia1
            // 
            this.layoutControlItemAdresUprLinia1.Control = this.memoEditAdresUprLinia1;
            this.layoutControlItemAdresUprLinia1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemAdresUprLinia1.Name = "layoutControlItemAdresUprLinia1";
            this.layoutControlItemAdresUprLinia1.Size = new System.Drawing.Size(416, 47);
            this.layoutControlItemAdresUprLinia1.Text = "Adres - linia 1";
            this.layoutControlItemAdresUprLinia1.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemAdresUprLinia1.TextSize = new System.Drawing.Size(109, 16);
            // 
            // memoEditAdresUprLinia2
            // 
            this.memoEditAdresUprLinia2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.adresBindingSource, "AdresUprLinia2", true));
            this.memoEditAdresUprLinia2.Location = new System.Drawing.Point(58, 97);
            this.memoEditAdresUprLinia2.Name = "memoEditAdresUprLinia2";
            this.memoEditAdresUprLinia2.Size = new System.Drawing.Size(410, 22);
            this.memoEditAdresUprLinia2.StyleController = this.layoutControlMain;
            this.memoEditAdresUprLinia2.TabIndex = 15;
            // 
            // layoutControlItemAdresUprLinia2
            // 
            this.layoutControlItemAdresUprLinia2.Control = this.memoEditAdresUprLinia2;
            this.layoutControlItemAdresUprLinia2.Location = new System.Drawing.Point(0, 47);
            this.layoutControlItemAdresUprLinia2.Name = "layoutControlItemAdresUprLinia2";
            this.layoutControlItemAdresUprLinia2.Size = new System.Drawing.Size(416, 47);
            this.layoutControlItemAdresUprLinia2.Text = "Adres - linia 2";
            this.layoutControlItemAdresUprLinia2.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemAdresUprLinia2.TextSize = new System.Drawing.Size(109, 16);
            // 
            // XtraUserControlAdres
            // 
            this.Controls.Add(this.layoutControlMain);
            this.Name = "XtraUserControlAdres";
            this.Size = new System.Drawing.Size(499, 276);
            this.Load += new System.EventHandler(this.XtraUserControlAdres_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditGmina.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.adresBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPowiat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPoczta.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditKraj.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNrLokalu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNrDomu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditUlica.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMiejscowosc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKodPocztowy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditWojewodztwo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMainAdres)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUlica)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNrDomu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNrLokalu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPoczta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKodPocztowy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMiejscowosc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemWojewodztwo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPowiat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGmina)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroupFormatAdresu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupAdresPelny)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPanstwo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupAdresUproszczony)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditAdresUprLinia1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdresUprLinia1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditAdresUprLinia2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdresUprLinia2)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraEditors.TextEdit textEditNrLokalu;
        private DevExpress.XtraEditors.TextEdit textEditNrDomu;
        private DevExpress.XtraEditors.TextEdit textEditUlica;
        private DevExpress.XtraEditors.TextEdit textEditMiejscowosc;
        private DevExpress.XtraEditors.TextEdit textEditKodPocztowy;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMainAdres;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemMiejscowosc;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKodPocztowy;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemUlica;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNrDomu;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNrLokalu;
        private System.Windows.Forms.BindingSource adresBindingSource;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditKraj;
        private DevExpress.XtraEditors.TextEdit textEditPoczta;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPoczta;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemWojewodztwo;
        private DevExpress.XtraEditors.TextEdit textEditPowiat;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPowiat;
        private DevExpress.XtraEditors.TextEdit textEditGmina;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemGmina;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditWojewodztwo;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroupFormatAdresu;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupAdresUproszczony;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupAdresPelny;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPanstwo;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.MemoEdit memoEditAdresUprLinia2;
        private DevExpress.XtraEditors.MemoEdit memoEditAdresUprLinia1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAdresUprLinia1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAdresUprLinia2;
    }
}
