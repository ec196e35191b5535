namespace dorvaRel.UI.ERP.Ustawienia
{
    partial class XtraUserControlSlowniki
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.simpleButtonDelete = new DevExpress.XtraEditors.SimpleButton();
            this.myXtraGridControlSlowniki = new dorvaRel.UI.MyXtraGridControl();
            this.slownikBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewSlowniki = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colKod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEditKod = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colWartosc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEditWartosc = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colPozycja = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEditPozycja = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colPowiazanie = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEditPowiazanie = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.lookUpEditSlownikDefinicja = new DevExpress.XtraEditors.LookUpEdit();
            this.slownikDefinicjaBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemSlownikList = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemSlownik = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDelete = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myXtraGridControlSlowniki)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.slownikBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSlowniki)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditKod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditWartosc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditPozycja)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditPowiazanie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditSlownikDefinicja.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.slownikDefinicjaBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSlownikList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSlownik)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.simpleButtonDelete);
            this.layoutControlMain.Controls.Add(this.myXtraGridControlSlowniki);
            this.layoutControlMain.Controls.Add(this.lookUpEditSlownikDefinicja);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroup1;
            this.layoutControlMain.Size = new System.Drawing.Size(600, 300);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "Okno";
            // 
            // simpleButtonDelete
            // 
            this.simpleButtonDelete.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_delete;
            this.simpleButtonDelete.Location = new System.Drawing.Point(12, 256);
            this.simpleButtonDelete.Name = "simpleButtonDelete";
            this.simpleButtonDelete.Size = new System.Drawing.Size(96, 32);
            this.simpleButtonDelete.StyleController = this.layoutControlMain;
            this.simpleButtonDelete.TabIndex = 6;
            this.simpleButtonDelete.Text = "Usuń";
            this.simpleButtonDelete.Click += new System.EventHandler(this.simpleButtonDelete_Click);
            // 
            // myXtraGridControlSlowniki
            // 
            this.myXtraGridControlSlowniki.AllowCustomization = false;
            this.myXtraGridControlSlowniki.DataSource = this.slownikBindingSource;
            this.myXtraGridControlSlowniki.IMenuStripActionsOwner = null;
            this.myXtraGridControlSlowniki.Location = new System.Drawing.Point(12, 68);
            this.myXtraGridControlSlowniki.MainView = this.gridViewSlowniki;
            this.myXtraGridControlSlowniki.Name = "myXtraGridControlSlowniki";
            this.myXtraGridControlSlowniki.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEditKod,
            this.repositoryItemTextEditWartosc,
            this.repositoryItemTextEditPowiazanie,
            this.repositoryItemTextEditPozycja});
            this.myXtraGridControlSlowniki.Size = new System.Drawing.Size(576, 184);
            this.myXtraGridControlSlowniki.TabIndex = 5;
            this.myXtraGridControlSlowniki.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewSlowniki});
            // 
            // slownikBindingSource
            // 
            this.slownikBindingSource.DataSource = typeof(dorvaRel.ORM.Models.Ustawienia.Slownik);
            // 
            // gridViewSlowniki
            // 
            this.gridViewSlowniki.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colKod,
            this.colWartosc,
            this.colPozycja,
            this.colPowiazanie});
            this.gridViewSlowniki.GridControl = this.myXtraGridControlSlowniki;
            this.gridViewSlowniki.Name = "gridViewSlowniki";
            this.gridViewSlowniki.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewSlowniki.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewSlowniki.OptionsBehavior.AutoPopulateColumns = false;
            this.gridViewSlowniki.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewSlowniki.OptionsView.ShowGroupPanel = false;
            this.gridViewSlowniki.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gridViewSlowniki_ShowingEditor);
            this.gridViewSlowniki.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewSlowniki_FocusedRowChanged);
            this.gridViewSlowniki.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.gridViewSlowniki_ValidateRow);
            // 
            // colKod
            // 
            this.colKod.Caption = "Kod";
            this.colKod.ColumnEdit = this.repositoryItemTextEditKod;
            this.colKod.FieldName = "Kod";
            this.colKod.Name = "colKod";
            this.colKod.Visible = true;
            this.colKod.VisibleIndex = 0;
            // 
            // repositoryItemTextEditKod
            // 
            this.repositoryItemTextEditKod.AutoHeight = false;
            this.repositoryItemTextEditKod.MaxLength = 50;
            this.repositoryItemTextEditKod.Name = "repositoryItemTextEditKod";
            // 
            // colWartosc
            // 
            this.colWartosc.Caption = "Wartość";
            this.colWartosc.ColumnEdit = this.repositoryItemTextEditWartosc;
            this.colWartosc.FieldName = "Wartosc";
            this.colWartosc.Name = "colWartosc";
            this.colWartosc.Visible = true;
            this.colWartosc.VisibleIndex = 1;
            // 
            // repositoryItemTextEditWartosc
            // 
            this.repositoryItemTextEditWartosc.AutoHeight = false;
            this.repositoryItemTextEditWartosc.MaxLength = 250;
            this.repositoryItemTextEditWartosc.Name = "repositoryItemTextEditWartosc";
            // 
            // colPozycja
            // 
            this.colPozycja.Caption = "Pozycja";
            this.colPozycja.ColumnEdit = this.repositoryItemTextEditPozycja;
            this.colPozycja.FieldName = "Pozycja";
            this.colPozycja.Name = "colPozycja";
            this.colPozycja.Visible = true;
            this.colPozycja.VisibleIndex = 2;
            // 
            // repositoryItemTextEditPozycja
            // 
            this.repositoryItemTextEditPozycja.AutoHeight = false;
            this.repositoryItemTextEditPozycja.Name = "repositoryItemTextEditPozycja";
            // 
            // colPowiazanie
            // 
            this.colPowiazanie.Caption = "Powiązanie";
            this.colPowiazanie.ColumnEdit = this.repositoryItemTextEditPowiazanie;
            this.colPowiazanie.FieldName = "Powiazanie";
            this.colPowiazanie.Name = "colPowiazanie";
            this.colPowiazanie.Visible = true;
            this.colPowiazanie.VisibleIndex = 3;
            // 
            // repositoryItemTextEditPowiazanie
            // 
            this.repositoryItemTextEditPowiazanie.AutoHeight = false;
            this.repositoryItemTextEditPowiazanie.MaxLength = 250;
            this.repositoryItemTextEditPowiazanie.Name = "repositoryItemTextEditPowiazanie";
            // 
            // lookUpEditSlownikDefinicja
            // 
            this.lookUpEditSlownikDefinicja.Location = new System.Drawing.Point(12, 28);
            this.lookUpEditSlownikDefinicja.Name = "lookUpEditSlownikDefinicja";
            this.lookUpEditSlownikDefinicja.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditSlownikDefinicja.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Nazwa", "Nazwa słownika", 42, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("SlownikKod", "Kod słownika", 79, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
            this.lookUpEditSlownikDefinicja.Properties.DataSource = this.slownikDefinicjaBindingSource;
            this.lookUpEditSlownikDefinicja.Properties.DisplayMember = "Nazwa";
            this.lookUpEditSlownikDefinicja.Properties.NullText = "Wybierz słownik z listy";
            this.lookUpEditSlownikDefinicja.Properties.ValueMember = "SlownikKod";
            this.lookUpEditSlownikDefinicja.Size = new System.Drawing.Size(576, 20);
            this.lookUpEditSlownikDefinicja.StyleController = this.layoutControlMain;
            this.lookUpEditSlownikDefinicja.TabIndex = 4;
            this.lookUpEditSlownikDefinicja.EditValueChanged += new System.EventHandler(this.lookUpEditSlownikDefinicja_EditValueChanged);
            // 
            // slownikDefinicjaBindingSource
            // 
            this.slownikDefinicjaBindingSource.DataSource = typeof(dorvaRel.ORM.Models.Ustawienia.SlownikDefinicja);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemSlownikList,
            this.layoutControlItemSlownik,
            this.layoutControlItemDelete,
            this.emptySpaceItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(600, 300);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItemSlownikList
            // 
            this.layoutControlItemSlownikList.Control = this.lookUpEditSlownikDefinicja;
            this.layoutControlItemSlownikList.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItemSlownikList.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemSlownikList.Name = "layoutControlItemSlownikList";
            this.layoutControlItemSlownikList.Size = new System.Drawing.Size(580, 40);
            this.layoutControlItemSlownikList.Text = "Lista słowników";
            this.layoutControlItemSlownikList.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItemSlownikList.TextSize = new System.Drawing.Size(85, 13);
            // 
            // layoutControlItemSlownik
            // 
            this.layoutControlItemSlownik.Control = this.myXtraGridControlSlowniki;
            this.layoutControlItemSlownik.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItemSlownik.Location = new System.Drawing.Point(0, 40);
            this.layoutControlItemSlownik.Name = "layoutControlItemSlownik";
            this.layoutControlItemSlownik.Size = new System.Drawing.Size(580, 204);
            this.layoutControlItemSlownik.Text = "Definicja słownika";
            this.layoutControlItemSlownik.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItemSlownik.TextSize = new System.Drawing.Size(85, 13);
            // 
            // layoutControlItemDelete
            // 
            this.layoutControlItemDelete.Control = this.simpleButtonDelete;
            this.layoutControlItemDelete.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItemDelete.Location = new System.Drawing.Point(0, 244);
            this.layoutControlItemDelete.Name = "layoutControlItemDelete";
            this.layoutControlItemDelete.Size = new System.Drawing.Size(100, 36);
            this.layoutControlItemDelete.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemDelete.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(100, 244);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(480, 36);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // XtraUserControlSlowniki
            // 
            this.Controls.Add(this.layoutControlMain);
            this.Name = "XtraUserControlSlowniki";
            this.Size = new System.Drawing.Size(600, 300);
            this.Load += new System.EventHandler(this.XtraUserControlSlowniki_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myXtraGridControlSlowniki)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.slownikBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSlowniki)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditKod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditWartosc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditPozycja)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditPowiazanie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditSlownikDefinicja.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.slownikDefinicjaBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSlownikList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSlownik)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditSlownikDefinicja;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSlownikList;
        private dorvaRel.UI.MyXtraGridControl myXtraGridControlSlowniki;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewSlowniki;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSlownik;
        private System.Windows.Forms.BindingSource slownikDefinicjaBindingSource;
        private System.Windows.Forms.BindingSource slownikBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colKod;
        private DevExpress.XtraGrid.Columns.GridColumn colWartosc;
        private DevExpress.XtraGrid.Columns.GridColumn colPowiazanie;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDelete;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDelete;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditKod;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditWartosc;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditPowiazanie;
        private DevExpress.XtraGrid.Columns.GridColumn colPozycja;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditPozycja;
    }
}
