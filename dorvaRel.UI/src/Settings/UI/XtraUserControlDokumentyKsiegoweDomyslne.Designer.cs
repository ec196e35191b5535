namespace dorvaRel.Settings.UI
{
    partial class XtraUserControlDokumentyKsiegoweDomyslne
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
            this.lookUpEditFormaPlatnosciSprzedaz = new DevExpress.XtraEditors.LookUpEdit();
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.lookUpEditProceduraMarza = new DevExpress.XtraEditors.LookUpEdit();
            this.checkEditZwolnienieZVAT = new DevExpress.XtraEditors.CheckEdit();
            this.comboBoxEditAdnotacjaPrawnaSprzedaz = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lookUpEditOznaczenieSprzedaz = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditMagazynZakup = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditMagazynSprzedaz = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditCennikZakup = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditCennikSprzedaz = new DevExpress.XtraEditors.LookUpEdit();
            this.spinEditTerminPlatnosciSprzedaz = new DevExpress.XtraEditors.SpinEdit();
            this.lookUpEditFormaPlatnosciZakup = new DevExpress.XtraEditors.LookUpEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupZakup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemFormaPlatnosciZakup = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemCennikZakup = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDomyslnyMagazynZakup = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroupSprzedaz = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemOznaczenieSprzedaz = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemAdnotacjaPrawnaSprzedaz = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemFormaPlatnosciSprzedaz = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDomyslnyTerminPlatnosciSprzedaz = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemCennikSprzedaz = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDomyslnyMagazynSprzedaz = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemZwolnienieZVAT = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemProceduraMarzy = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditFormaPlatnosciSprzedaz.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditProceduraMarza.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditZwolnienieZVAT.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAdnotacjaPrawnaSprzedaz.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditOznaczenieSprzedaz.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditMagazynZakup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditMagazynSprzedaz.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCennikZakup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCennikSprzedaz.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditTerminPlatnosciSprzedaz.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditFormaPlatnosciZakup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupZakup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFormaPlatnosciZakup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCennikZakup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDomyslnyMagazynZakup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupSprzedaz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOznaczenieSprzedaz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdnotacjaPrawnaSprzedaz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFormaPlatnosciSprzedaz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDomyslnyTerminPlatnosciSprzedaz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCennikSprzedaz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDomyslnyMagazynSprzedaz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemZwolnienieZVAT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemProceduraMarzy)).BeginInit();
            this.SuspendLayout();
            // 
            // lookUpEditFormaPlatnosciSprzedaz
            // 
            this.lookUpEditFormaPlatnosciSprzedaz.Location = new System.Drawing.Point(166, 164);
            this.lookUpEditFormaPlatnosciSprzedaz.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lookUpEditFormaPlatnosciSprzedaz.Name = "lookUpEditFormaPlatnosciSprzedaz";
            this.lookUpEditFormaPlatnosciSprzedaz.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.lookUpEditFormaPlatnosciSprzedaz.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Forma płatności")});
            this.lookUpEditFormaPlatnosciSprzedaz.Properties.NullText = "";
            this.lookUpEditFormaPlatnosciSprzedaz.Size = new System.Drawing.Size(387, 22);
            this.lookUpEditFormaPlatnosciSprzedaz.StyleController = this.layoutControlMain;
            this.lookUpEditFormaPlatnosciSprzedaz.TabIndex = 0;
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.lookUpEditProceduraMarza);
            this.layoutControlMain.Controls.Add(this.checkEditZwolnienieZVAT);
            this.layoutControlMain.Controls.Add(this.comboBoxEditAdnotacjaPrawnaSprzedaz);
            this.layoutControlMain.Controls.Add(this.lookUpEditOznaczenieSprzedaz);
            this.layoutControlMain.Controls.Add(this.lookUpEditMagazynZakup);
            this.layoutControlMain.Controls.Add(this.lookUpEditMagazynSprzedaz);
            this.layoutControlMain.Controls.Add(this.lookUpEditCennikZakup);
            this.layoutControlMain.Controls.Add(this.lookUpEditCennikSprzedaz);
            this.layoutControlMain.Controls.Add(this.spinEditTerminPlatnosciSprzedaz);
            this.layoutControlMain.Controls.Add(this.lookUpEditFormaPlatnosciZakup);
            this.layoutControlMain.Controls.Add(this.lookUpEditFormaPlatnosciSprzedaz);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroup1;
            this.layoutControlMain.Size = new System.Drawing.Size(605, 427);
            this.layoutControlMain.TabIndex = 4;
            this.layoutControlMain.Text = "Dokumenty księgowe";
            // 
            // lookUpEditProceduraMarza
            // 
            this.lookUpEditProceduraMarza.Location = new System.Drawing.Point(166, 136);
            this.lookUpEditProceduraMarza.Name = "lookUpEditProceduraMarza";
            this.lookUpEditProceduraMarza.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.lookUpEditProceduraMarza.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Procedura marży")});
            this.lookUpEditProceduraMarza.Properties.NullText = "";
            this.lookUpEditProceduraMarza.Size = new System.Drawing.Size(387, 22);
            this.lookUpEditProceduraMarza.StyleController = this.layoutControlMain;
            this.lookUpEditProceduraMarza.TabIndex = 12;
            // 
            // checkEditZwolnienieZVAT
            // 
            this.checkEditZwolnienieZVAT.Location = new System.Drawing.Point(166, 82);
            this.checkEditZwolnienieZVAT.Name = "checkEditZwolnienieZVAT";
            this.checkEditZwolnienieZVAT.Properties.AllowGrayed = true;
            this.checkEditZwolnienieZVAT.Properties.Caption = "Tak";
            this.checkEditZwolnienieZVAT.Size = new System.Drawing.Size(387, 20);
            this.checkEditZwolnienieZVAT.StyleController = this.layoutControlMain;
            this.checkEditZwolnienieZVAT.TabIndex = 11;
            // 
            // comboBoxEditAdnotacjaPrawnaSprzedaz
            // 
            this.comboBoxEditAdnotacjaPrawnaSprzedaz.Location = new System.Drawing.Point(166, 108);
            this.comboBoxEditAdnotacjaPrawnaSprzedaz.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxEditAdnotacjaPrawnaSprzedaz.Name = "comboBoxEditAdnotacjaPrawnaSprzedaz";
            this.comboBoxEditAdnotacjaPrawnaSprzedaz.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.comboBoxEditAdnotacjaPrawnaSprzedaz.Size = new System.Drawing.Size(387, 22);
            this.comboBoxEditAdnotacjaPrawnaSprzedaz.StyleController = this.layoutControlMain;
            this.comboBoxEditAdnotacjaPrawnaSprzedaz.TabIndex = 10;
            // 
            // lookUpEditOznaczenieSprzedaz
            // 
            this.lookUpEditOznaczenieSprzedaz.Location = new System.Drawing.Point(166, 54);
            this.lookUpEditOznaczenieSprzedaz.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lookUpEditOznaczenieSprzedaz.Name = "lookUpEditOznaczenieSprzedaz";
            this.lookUpEditOznaczenieSprzedaz.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.lookUpEditOznaczenieSprzedaz.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Oznaczenie")});
            this.lookUpEditOznaczenieSprzedaz.Properties.NullText = "";
            this.lookUpEditOznaczenieSprzedaz.Size = new System.Drawing.Size(387, 22);
            this.lookUpEditOznaczenieSprzedaz.StyleController = this.layoutControlMain;
            this.lookUpEditOznaczenieSprzedaz.TabIndex = 9;
            // 
            // lookUpEditMagazynZakup
            // 
            this.lookUpEditMagazynZakup.Location = new System.Drawing.Point(166, 385);
            this.lookUpEditMagazynZakup.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lookUpEditMagazynZakup.Name = "lookUpEditMagazynZakup";
            this.lookUpEditMagazynZakup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.lookUpEditMagazynZakup.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Magazyn")});
            this.lookUpEditMagazynZakup.Properties.NullText = "";
            this.lookUpEditMagazynZakup.Size = new System.Drawing.Size(387, 22);
            this.lookUpEditMagazynZakup.StyleController = this.layoutControlMain;
            this.lookUpEditMagazynZakup.TabIndex = 8;
            // 
            // lookUpEditMagazynSprzedaz
            // 
            this.lookUpEditMagazynSprzedaz.Location = new System.Drawing.Point(166, 248);
            this.lookUpEditMagazynSprzedaz.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lookUpEditMagazynSprzedaz.Name = "lookUpEditMagazynSprzedaz";
            this.lookUpEditMagazynSprzedaz.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.lookUpEditMagazynSprzedaz.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Magazyn")});
            this.lookUpEditMagazynSprzedaz.Properties.NullText = "";
            this.lookUpEditMagazynSprzedaz.Size = new System.Drawing.Size(387, 22);
            this.lookUpEditMagazynSprzedaz.StyleController = this.layoutControlMain;
            this.lookUpEditMagazynSprzedaz.TabIndex = 7;
            // 
            // lookUpEditCennikZakup
            // 
            this.lookUpEditCennikZakup.Location = new System.Drawing.Point(166, 357);
            this.lookUpEditCennikZakup.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lookUpEditCennikZakup.Name = "lookUpEditCennikZakup";
            this.lookUpEditCennikZakup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.lookUpEditCennikZakup.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Cennik")});
            this.lookUpEditCennikZakup.Properties.NullText = "";
            this.lookUpEditCennikZakup.Size = new System.Drawing.Size(387, 22);
            this.lookUpEditCennikZakup.StyleController = this.layoutControlMain;
            this.lookUpEditCennikZakup.TabIndex = 6;
            // 
            // lookUpEditCennikSprzedaz
            // 
            this.lookUpEditCennikSprzedaz.Location = new System.Drawing.Point(166, 220);
            this.lookUpEditCennikSprzedaz.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lookUpEditCennikSprzedaz.Name = "lookUpEditCennikSprzedaz";
            this.lookUpEditCennikSprzedaz.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.lookUpEditCennikSprzedaz.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Cennik")});
            this.lookUpEditCennikSprzedaz.Properties.NullText = "";
            this.lookUpEditCennikSprzedaz.Size = new System.Drawing.Size(387, 22);
            this.lookUpEditCennikSprzedaz.StyleController = this.layoutControlMain;
            this.lookUpEditCennikSprzedaz.TabIndex = 5;
            // 
            // spinEditTerminPlatnosciSprzedaz
            // 
            this.spinEditTerminPlatnosciSprzedaz.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditTerminPlatnosciSprzedaz.Location = new System.Drawing.Point(166, 192);
            this.spinEditTerminPlatnosciSprzedaz.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.spinEditTerminPlatnosciSprzedaz.Name = "spinEditTerminPlatnosciSprzedaz";
            this.spinEditTerminPlatnosciSprzedaz.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.spinEditTerminPlatnosciSprzedaz.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.spinEditTerminPlatnosciSprzedaz.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditTerminPlatnosciSprzedaz.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditTerminPlatnosciSprzedaz.Properties.IsFloatValue = false;
            this.spinEditTerminPlatnosciSprzedaz.Properties.Mask.EditMask = "N00";
            this.spinEditTerminPlatnosciSprzedaz.Size = new System.Drawing.Size(387, 22);
            this.spinEditTerminPlatnosciSprzedaz.StyleController = this.layoutControlMain;
            this.spinEditTerminPlatnosciSprzedaz.TabIndex = 4;
            // 
            // lookUpEditFormaPlatnosciZakup
            // 
            this.lookUpEditFormaPlatnosciZakup.Location = new System.Drawing.Point(166, 329);
            this.lookUpEditFormaPlatnosciZakup.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lookUpEditFormaPlatnosciZakup.Name = "lookUpEditFormaPlatnosciZakup";
            this.lookUpEditFormaPlatnosciZakup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.lookUpEditFormaPlatnosciZakup.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Forma płatności")});
            this.lookUpEditFormaPlatnosciZakup.Properties.NullText = "";
            this.lookUpEditFormaPlatnosciZakup.Size = new System.Drawing.Size(387, 22);
            this.lookUpEditFormaPlatnosciZakup.StyleController = this.layoutControlMain;
            this.lookUpEditFormaPlatnosciZakup.TabIndex = 2;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupZakup,
            this.emptySpaceItem1,
            this.layoutControlGroupSprzedaz});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(584, 448);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlGroupZakup
            // 
            this.layoutControlGroupZakup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemFormaPlatnosciZakup,
            this.layoutControlItemCennikZakup,
            this.layoutControlItemDomyslnyMagazynZakup});
            this.layoutControlGroupZakup.Location = new System.Drawing.Point(0, 275);
            this.layoutControlGroupZakup.Name = "layoutControlGroupZakup";
            this.layoutControlGroupZakup.Size = new System.Drawing.Size(558, 137);
            this.layoutControlGroupZakup.Text = "Dokumenty handlowe - zakup";
            // 
            // layoutControlItemFormaPlatnosciZakup
            // 
            this.layoutControlItemFormaPlatnosciZakup.Control = this.lookUpEditFormaPlatnosciZakup;
            this.layoutControlItemFormaPlatnosciZakup.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemFormaPlatnosciZakup.Name = "layoutControlItemFormaPlatnosciZakup";
            this.layoutControlItemFormaPlatnosciZakup.Size = new System.Drawing.Size(528, 28);
            this.layoutControlItemFormaPlatnosciZakup.Text = "Forma płatności";
            this.layoutControlItemFormaPlatnosciZakup.TextSize = new System.Drawing.Size(132, 16);
            // 
            // layoutControlItemCennikZakup
            // 
            this.layoutControlItemCennikZakup.Control = this.lookUpEditCennikZakup;
            this.layoutControlItemCennikZakup.Location = new System.Drawing.Point(0, 28);
            this.layoutControlItemCennikZakup.Name = "layoutControlItemCennikZakup";
            this.layoutControlItemCennikZakup.Size = new System.Drawing.Size(528, 28);
            this.layoutControlItemCennikZakup.Text = "Cennik domyślny";
            this.layoutControlItemCennikZakup.TextSize = new System.Drawing.Size(132, 16);
            // 
            // layoutControlItemDomyslnyMagazynZakup
            // 
            this.layoutControlItemDomyslnyMagazynZakup.Control = this.lookUpEditMagazynZakup;
            this.layoutControlItemDomyslnyMagazynZakup.Location = new System.Drawing.Point(0, 56);
            this.layoutControlItemDomyslnyMagazynZakup.Name = "layoutControlItemDomyslnyMagazynZakup";
            this.layoutControlItemDomyslnyMagazynZakup.Size = new System.Drawing.Size(528, 28);
            this.layoutControlItemDomyslnyMagazynZakup.Text = "Magazyn domyślny";
            this.layoutControlItemDomyslnyMagazynZakup.TextSize = new System.Drawing.Size(132, 16);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 412);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(558, 10);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroupSprzedaz
            // 
            this.layoutControlGroupSprzedaz.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemOznaczenieSprzedaz,
            this.layoutControlItemAdnotacjaPrawnaSprzedaz,
            this.layoutControlItemFormaPlatnosciSprzedaz,
            this.layoutControlItemDomyslnyTerminPlatnosciSprzedaz,
            this.layoutControlItemCennikSprzedaz,
            this.layoutControlItemDomyslnyMagazynSprzedaz,
            this.layoutControlItemZwolnienieZVAT,
            this.layoutControlItemProceduraMarzy});
            this.layoutControlGroupSprzedaz.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupSprzedaz.Name = "layoutControlGroupSprzedaz";
            this.layoutControlGroupSprzedaz.Size = new System.Drawing.Size(558, 275);
            this.layoutControlGroupSprzedaz.Text = "Dokumenty handlowe - sprzedaż";
            // 
            // layoutControlItemOznaczenieSprzedaz
            // 
            this.layoutControlItemOznaczenieSprzedaz.Control = this.lookUpEditOznaczenieSprzedaz;
            this.layoutControlItemOznaczenieSprzedaz.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemOznaczenieSprzedaz.Name = "layoutControlItemOznaczenieSprzedaz";
            this.layoutControlItemOznaczenieSprzedaz.Size = new System.Drawing.Size(528, 28);
            this.layoutControlItemOznaczenieSprzedaz.Text = "Oznaczenie dokumentu";
            this.layoutControlItemOznaczenieSprzedaz.TextSize = new System.Drawing.Size(132, 16);
            this.layoutControlItemOznaczenieSprzedaz.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // layoutControlItemAdnotacjaPrawnaSprzedaz
            // 
            this.layoutControlItemAdnotacjaPrawnaSprzedaz.Control = this.comboBoxEditAdnotacjaPrawnaSprzedaz;
            this.layoutControlItemAdnotacjaPrawnaSprzedaz.CustomizationFormText = "Podstawa prawna";
            this.layoutControlItemAdnotacjaPrawnaSprzedaz.Location = new System.Drawing.Point(0, 54);
            this.layoutControlItemAdnotacjaPrawnaSprzedaz.Name = "layoutControlItemAdnotacjaPrawnaSprzedaz";
            this.layoutControlItemAdnotacjaPrawnaSprzedaz.Size = new System.Drawing.Size(528, 28);
            this.layoutControlItemAdnotacjaPrawnaSprzedaz.Text = "Podstawa prawna";
            this.layoutControlItemAdnotacjaPrawnaSprzedaz.TextSize = new System.Drawing.Size(132, 16);
            // 
            // layoutControlItemFormaPlatnosciSprzedaz
            // 
            this.layoutControlItemFormaPlatnosciSprzedaz.Control = this.lookUpEditFormaPlatnosciSprzedaz;
            this.layoutControlItemFormaPlatnosciSprzedaz.Location = new System.Drawing.Point(0, 110);
            this.layoutControlItemFormaPlatnosciSprzedaz.Name = "layoutControlItemFormaPlatnosciSprzedaz";
            this.layoutControlItemFormaPlatnosciSprzedaz.Size = new System.Drawing.Size(528, 28);
            this.layoutControlItemFormaPlatnosciSprzedaz.Text = "Forma płatności";
            this.layoutControlItemFormaPlatnosciSprzedaz.TextSize = new System.Drawing.Size(132, 16);
            // 
            // layoutControlItemDomyslnyTerminPlatnosciSprzedaz
            // 
            this.layoutControlItemDomyslnyTerminPlatnosciSprzedaz.Control = this.spinEditTerminPlatnosciSprzedaz;
            this.layoutControlItemDomyslnyTerminPlatnosciSprzedaz.Location = new System.Drawing.Point(0, 138);
            this.layoutControlItemDomyslnyTerminPlatnosciSprzedaz.Name = "layoutControlItemDomyslnyTerminPlatnosciSprzedaz";
            this.layoutControlItemDomyslnyTerminPlatnosciSprzedaz.Size = new System.Drawing.Size(528, 28);
            this.layoutControlItemDomyslnyTerminPlatnosciSprzedaz.Text = "Termin płatności (dni)";
            this.layoutControlItemDomyslnyTerminPlatnosciSprzedaz.TextSize = new System.Drawing.Size(132, 16);
            // 
            // layoutControlItemCennikSprzedaz
            // 
            this.layoutControlItemCennikSprzedaz.Control = this.lookUpEditCennikSprzedaz;
            this.layoutControlItemCennikSprzedaz.Location = new System.Drawing.Point(0, 166);
            this.layoutControlItemCennikSprzedaz.Name = "layoutControlItemCennikSprzedaz";
            this.layoutControlItemCennikSprzedaz.Size = new System.Drawing.Size(528, 28);
            this.layoutControlItemCennikSprzedaz.Text = "Cennik domyślny";
            this.layoutControlItemCennikSprzedaz.TextSize = new System.Drawing.Size(132, 16);
            // 
            // layoutControlItemDomyslnyMagazynSprzedaz
            // 
            this.layoutControlItemDomyslnyMagazynSprzedaz.Control = this.lookUpEditMagazynSprzedaz;
            this.layoutControlItemDomyslnyMagazynSprzedaz.Location = new System.Drawing.Point(0, 194);
            this.layoutControlItemDomyslnyMagazynSprzedaz.Name = "layoutControlItemDomyslnyMagazynSprzedaz";
            this.layoutControlItemDomyslnyMagazynSprzedaz.Size = new System.Drawing.Size(528, 28);
            this.layoutControlItemDomyslnyMagazynSprzedaz.Text = "Magazyn domyślny";
            this.layoutControlItemDomyslnyMagazynSprzedaz.TextSize = new System.Drawing.Size(132, 16);
            // 
            // layoutControlItemZwolnienieZVAT
            // 
            this.layoutControlItemZwolnienieZVAT.Control = this.checkEditZwolnienieZVAT;
            this.layoutControlItemZwolnienieZVAT.Location = new System.Drawing.Point(0, 28);
            this.layoutControlItemZwolnienieZVAT.Name = "layoutControlItemZwolnienieZVAT";
            this.layoutControlItemZwolnienieZVAT.Size = new System.Drawing.Size(528, 26);
            this.layoutControlItemZwolnienieZVAT.Text = "Zwolnienie z VAT";
            this.layoutControlItemZwolnienieZVAT.TextSize = new System.Drawing.Size(132, 16);
            // 
            // layoutControlItemProceduraMarzy
            // 
            this.layoutControlItemProceduraMarzy.Control = this.lookUpEditProceduraMarza;
            this.layoutControlItemProceduraMarzy.Location = new System.Drawing.Point(0, 82);
            this.layoutControlItemProceduraMarzy.Name = "layoutControlItemProceduraMarzy";
            this.layoutControlItemProceduraMarzy.Size = new System.Drawing.Size(528, 28);
            this.layoutControlItemProceduraMarzy.Text = "Procedura marży";
            this.layoutControlItemProceduraMarzy.TextSize = new System.Drawing.Size(132, 16);
            // 
            // XtraUserControlDokumentyKsiegoweDomyslne
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControlMain);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "XtraUserControlDokumentyKsiegoweDomyslne";
            this.Size = new System.Drawing.Size(605, 427);
            this.Load += new System.EventHandler(this.XtraUserControlDokumentyKsiegoweDomyslne_Load);
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditFormaPlatnosciSprzedaz.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditProceduraMarza.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditZwolnienieZVAT.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAdnotacjaPrawnaSprzedaz.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditOznaczenieSprzedaz.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditMagazynZakup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditMagazynSprzedaz.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCennikZakup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCennikSprzedaz.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditTerminPlatnosciSprzedaz.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditFormaPlatnosciZakup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupZakup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFormaPlatnosciZakup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCennikZakup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDomyslnyMagazynZakup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupSprzedaz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOznaczenieSprzedaz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdnotacjaPrawnaSprzedaz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFormaPlatnosciSprzedaz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDomyslnyTerminPlatnosciSprzedaz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCennikSprzedaz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDomyslnyMagazynSprzedaz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemZwolnienieZVAT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemProceduraMarzy)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LookUpEdit lookUpEditFormaPlatnosciSprzedaz;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditFormaPlatnosciZakup;
        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupZakup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFormaPlatnosciSprzedaz;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFormaPlatnosciZakup;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.SpinEdit spinEditTerminPlatnosciSprzedaz;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDomyslnyTerminPlatnosciSprzedaz;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditCennikZakup;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditCennikSprzedaz;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCennikSprzedaz;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCennikZakup;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditMagazynZakup;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditMagazynSprzedaz;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDomyslnyMagazynSprzedaz;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDomyslnyMagazynZakup;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditOznaczenieSprzedaz;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupSprzedaz;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemOznaczenieSprzedaz;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditAdnotacjaPrawnaSprzedaz;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAdnotacjaPrawnaSprzedaz;
        private DevExpress.XtraEditors.CheckEdit checkEditZwolnienieZVAT;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemZwolnienieZVAT;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditProceduraMarza;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemProceduraMarzy;
    }
}
