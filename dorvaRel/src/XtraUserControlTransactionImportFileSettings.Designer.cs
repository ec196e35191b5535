namespace dorvaRel
{
    partial class XtraUserControlTransactionImportFileSettings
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
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.dropDownButtonCreateConfigFile = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenuCreateConfigFile = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barHeaderItemImportSource = new DevExpress.XtraBars.BarHeaderItem();
            this.barCheckItemImportFromFile = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItemImportFromFolder = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItemImportFromHTTP = new DevExpress.XtraBars.BarCheckItem();
            this.barHeaderItemImportSettings = new DevExpress.XtraBars.BarHeaderItem();
            this.barCheckItemDeleteFileAfterImport = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItemCreateFileBackup = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItemMultiFileImport = new DevExpress.XtraBars.BarCheckItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barToggleSwitchItem1 = new DevExpress.XtraBars.BarToggleSwitchItem();
            this.comboBoxEditImporterCategory = new DevExpress.XtraEditors.ComboBoxEdit();
            this.dateEditImportDate = new DevExpress.XtraEditors.DateEdit();
            this.textEditImportParams = new DevExpress.XtraEditors.TextEdit();
            this.textEditImportAccount = new DevExpress.XtraEditors.TextEdit();
            this.checkEditUpdateAccountBalance = new DevExpress.XtraEditors.CheckEdit();
            this.comboBoxEditEncoding = new DevExpress.XtraEditors.ComboBoxEdit();
            this.checkEditNewestTransactionsOnTop = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditCalculateTransactionsBalances = new DevExpress.XtraEditors.CheckEdit();
            this.memoEditNotes = new DevExpress.XtraEditors.MemoEdit();
            this.lookUpEditImporter = new DevExpress.XtraEditors.LookUpEdit();
            this.buttonEditInputFile = new DevExpress.XtraEditors.ButtonEdit();
            this.comboBoxEditImporterType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemFormat = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemInputFile = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemImporter = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNotes = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemCalculateTransactionsBalances = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNewestTransactionsOnTop = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemEncoding = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemImportAccount = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemImportParams = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemImportDate = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemImporterCategory = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuCreateConfigFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditImporterCategory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditImportDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditImportDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditImportParams.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditImportAccount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUpdateAccountBalance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditEncoding.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNewestTransactionsOnTop.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCalculateTransactionsBalances.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditNotes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditImporter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditInputFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditImporterType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFormat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemInputFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemImporter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCalculateTransactionsBalances)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNewestTransactionsOnTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEncoding)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemImportAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemImportParams)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemImportDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemImporterCategory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.dropDownButtonCreateConfigFile);
            this.layoutControlMain.Controls.Add(this.comboBoxEditImporterCategory);
            this.layoutControlMain.Controls.Add(this.dateEditImportDate);
            this.layoutControlMain.Controls.Add(this.textEditImportParams);
            this.layoutControlMain.Controls.Add(this.textEditImportAccount);
            this.layoutControlMain.Controls.Add(this.checkEditUpdateAccountBalance);
            this.layoutControlMain.Controls.Add(this.comboBoxEditEncoding);
            this.layoutControlMain.Controls.Add(this.checkEditNewestTransactionsOnTop);
            this.layoutControlMain.Controls.Add(this.checkEditCalculateTransactionsBalances);
            this.layoutControlMain.Controls.Add(this.memoEditNotes);
            this.layoutControlMain.Controls.Add(this.lookUpEditImporter);
            this.layoutControlMain.Controls.Add(this.buttonEditInputFile);
            this.layoutControlMain.Controls.Add(this.comboBoxEditImporterType);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroupMain;
            this.layoutControlMain.Size = new System.Drawing.Size(653, 788);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "layoutControl1";
            // 
            // dropDownButtonCreateConfigFile
            // 
            this.dropDownButtonCreateConfigFile.DropDownControl = this.popupMenuCreateConfigFile;
            this.dropDownButtonCreateConfigFile.Location = new System.Drawing.Point(16, 745);
            this.dropDownButtonCreateConfigFile.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dropDownButtonCreateConfigFile.MenuManager = this.barManager1;
            this.dropDownButtonCreateConfigFile.Name = "dropDownButtonCreateConfigFile";
            this.dropDownButtonCreateConfigFile.Size = new System.Drawing.Size(621, 27);
            this.dropDownButtonCreateConfigFile.StyleController = this.layoutControlMain;
            this.dropDownButtonCreateConfigFile.TabIndex = 18;
            this.dropDownButtonCreateConfigFile.Text = "Utwórz plik konfiguracyjny dla automatycznych importów";
            this.dropDownButtonCreateConfigFile.Click += new System.EventHandler(this.dropDownButtonCreateConfigFile_Click);
            // 
            // popupMenuCreateConfigFile
            // 
            this.popupMenuCreateConfigFile.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barHeaderItemImportSource),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemImportFromFile),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemImportFromFolder),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemImportFromHTTP),
            new DevExpress.XtraBars.LinkPersistInfo(this.barHeaderItemImportSettings),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemDeleteFileAfterImport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemCreateFileBackup),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemMultiFileImport)});
            this.popupMenuCreateConfigFile.Manager = this.barManager1;
            this.popupMenuCreateConfigFile.Name = "popupMenuCreateConfigFile";
            // 
            // barHeaderItemImportSource
            // 
            this.barHeaderItemImportSource.Caption = "Źródło importu:";
            this.barHeaderItemImportSource.Id = 2;
            this.barHeaderItemImportSource.Name = "barHeaderItemImportSource";
            // 
            // barCheckItemImportFromFile
            // 
            this.barCheckItemImportFromFile.BindableChecked = true;
            this.barCheckItemImportFromFile.Caption = "Import z pliku";
            this.barCheckItemImportFromFile.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.barCheckItemImportFromFile.Checked = true;
            this.barCheckItemImportFromFile.CheckStyle = DevExpress.XtraBars.BarCheckStyles.Radio;
            this.barCheckItemImportFromFile.GroupIndex = 1;
            this.barCheckItemImportFromFile.Id = 5;
            this.barCheckItemImportFromFile.Name = "barCheckItemImportFromFile";
            this.barCheckItemImportFromFile.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemImportFromFile_CheckedChanged);
            // 
            // barCheckItemImportFromFolder
            // 
            this.barCheckItemImportFromFolder.Caption = "Import z folderu";
            this.barCheckItemImportFromFolder.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.barCheckItemImportFromFolder.CheckStyle = DevExpress.XtraBars.BarCheckStyles.Radio;
            this.barCheckItemImportFromFolder.GroupIndex = 1;
            this.barCheckItemImportFromFolder.Id = 6;
            this.barCheckItemImportFromFolder.Name = "barCheckItemImportFromFolder";
            this.barCheckItemImportFromFolder.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemImportFromFolder_CheckedChanged);
            // 
            // barCheckItemImportFromHTTP
            // 
            this.barCheckItemImportFromHTTP.Caption = "Import z adresu HTTP(s)";
            this.barCheckItemImportFromHTTP.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.barCheckItemImportFromHTTP.CheckStyle = DevExpress.XtraBars.BarCheckStyles.Radio;
            this.barCheckItemImportFromHTTP.GroupIndex = 1;
            this.barCheckItemImportFromHTTP.Id = 7;
            this.barCheckItemImportFromHTTP.Name = "barCheckItemImportFromHTTP";
            this.barCheckItemImportFromHTTP.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemImportFromHTTP_CheckedChanged);
            // 
            // barHeaderItemImportSettings
            // 
            this.barHeaderItemImportSettings.Caption = "Ustawienia importu:";
            this.barHeaderItemImportSettings.Id = 3;
            this.barHeaderItemImportSettings.Name = "barHeaderItemImportSettings";
            // 
            // barCheckItemDeleteFileAfterImport
            // 
            this.barCheckItemDeleteFileAfterImport.BindableChecked = true;
            this.barCheckItemDeleteFileAfterImport.Caption = "Usuń plik po imporcie";
            this.barCheckItemDeleteFileAfterImport.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.barCheckItemDeleteFileAfterImport.Checked = true;
            this.barCheckItemDeleteFileAfterImport.Id = 0;
            this.barCheckItemDeleteFileAfterImport.Name = "barCheckItemDeleteFileAfterImport";
            // 
            // barCheckItemCreateFileBackup
            // 
            this.barCheckItemCreateFileBackup.BindableChecked = true;
            this.barCheckItemCreateFileBackup.Caption = "Utwórz kopię pliku przy imporcie";
            this.barCheckItemCreateFileBackup.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.barCheckItemCreateFileBackup.Checked = true;
            this.barCheckItemCreateFileBackup.Id = 1;
            this.barCheckItemCreateFileBackup.Name = "barCheckItemCreateFileBackup";
            // 
            // barCheckItemMultiFileImport
            // 
            this.barCheckItemMultiFileImport.Caption = "Importuj wiele plików jednocześnie";
            this.barCheckItemMultiFileImport.Id = 8;
            this.barCheckItemMultiFileImport.Name = "barCheckItemMultiFileImport";
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barCheckItemDeleteFileAfterImport,
            this.barCheckItemCreateFileBackup,
            this.barHeaderItemImportSource,
            this.barHeaderItemImportSettings,
            this.barToggleSwitchItem1,
            this.barCheckItemImportFromFile,
            this.barCheckItemImportFromFolder,
            this.barCheckItemImportFromHTTP,
            this.barCheckItemMultiFileImport});
            this.barManager1.MaxItemId = 9;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barDockControlTop.Size = new System.Drawing.Size(653, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 788);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barDockControlBottom.Size = new System.Drawing.Size(653, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 788);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(653, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 788);
            // 
            // barToggleSwitchItem1
            // 
            this.barToggleSwitchItem1.Caption = "barToggleSwitchItem1";
            this.barToggleSwitchItem1.Id = 4;
            this.barToggleSwitchItem1.Name = "barToggleSwitchItem1";
            // 
            // comboBoxEditImporterCategory
            // 
            this.comboBoxEditImporterCategory.Location = new System.Drawing.Point(16, 129);
            this.comboBoxEditImporterCategory.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxEditImporterCategory.Name = "comboBoxEditImporterCategory";
            this.comboBoxEditImporterCategory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditImporterCategory.Properties.DropDownRows = 10;
            this.comboBoxEditImporterCategory.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditImporterCategory.Size = new System.Drawing.Size(621, 22);
            this.comboBoxEditImporterCategory.StyleController = this.layoutControlMain;
            this.comboBoxEditImporterCategory.TabIndex = 17;
            this.comboBoxEditImporterCategory.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditImporterCategory_SelectedIndexChanged);
            // 
            // dateEditImportDate
            // 
            this.dateEditImportDate.EditValue = null;
            this.dateEditImportDate.Location = new System.Drawing.Point(16, 364);
            this.dateEditImportDate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dateEditImportDate.Name = "dateEditImportDate";
            this.dateEditImportDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditImportDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditImportDate.Size = new System.Drawing.Size(621, 22);
            this.dateEditImportDate.StyleController = this.layoutControlMain;
            this.dateEditImportDate.TabIndex = 16;
            // 
            // textEditImportParams
            // 
            this.textEditImportParams.Location = new System.Drawing.Point(16, 317);
            this.textEditImportParams.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditImportParams.Name = "textEditImportParams";
            this.textEditImportParams.Size = new System.Drawing.Size(621, 22);
            this.textEditImportParams.StyleController = this.layoutControlMain;
            this.textEditImportParams.TabIndex = 15;
            // 
            // textEditImportAccount
            // 
            this.textEditImportAccount.Location = new System.Drawing.Point(16, 35);
            this.textEditImportAccount.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditImportAccount.Name = "textEditImportAccount";
            this.textEditImportAccount.Properties.AllowFocused = false;
            this.textEditImportAccount.Properties.ReadOnly = true;
            this.textEditImportAccount.Size = new System.Drawing.Size(621, 22);
            this.textEditImportAccount.StyleController = this.layoutControlMain;
            this.textEditImportAccount.TabIndex = 14;
            this.textEditImportAccount.TabStop = false;
            // 
            // checkEditUpdateAccountBalance
            // 
            this.checkEditUpdateAccountBalance.Location = new System.Drawing.Point(16, 444);
            this.checkEditUpdateAccountBalance.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkEditUpdateAccountBalance.Name = "checkEditUpdateAccountBalance";
            this.checkEditUpdateAccountBalance.Properties.Caption = "Aktualizuj saldo na rachunku na podstawie ostatniej z zaimportowanych operacji";
            this.checkEditUpdateAccountBalance.Size = new System.Drawing.Size(621, 20);
            this.checkEditUpdateAccountBalance.StyleController = this.layoutControlMain;
            this.checkEditUpdateAccountBalance.TabIndex = 13;
            // 
            // comboBoxEditEncoding
            // 
            this.comboBoxEditEncoding.EditValue = "";
            this.comboBoxEditEncoding.Location = new System.Drawing.Point(16, 223);
            this.comboBoxEditEncoding.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxEditEncoding.Name = "comboBoxEditEncoding";
            this.comboBoxEditEncoding.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditEncoding.Size = new System.Drawing.Size(621, 22);
            this.comboBoxEditEncoding.StyleController = this.layoutControlMain;
            this.comboBoxEditEncoding.TabIndex = 11;
            // 
            // checkEditNewestTransactionsOnTop
            // 
            this.checkEditNewestTransactionsOnTop.Location = new System.Drawing.Point(16, 392);
            this.checkEditNewestTransactionsOnTop.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkEditNewestTransactionsOnTop.Name = "checkEditNewestTransactionsOnTop";
            this.checkEditNewestTransactionsOnTop.Properties.Caption = "Operacje w pliku importu ułożone są w kolejności od najnowszej do najstarszej";
            this.checkEditNewestTransactionsOnTop.Size = new System.Drawing.Size(621, 20);
            this.checkEditNewestTransactionsOnTop.StyleController = this.layoutControlMain;
            this.checkEditNewestTransactionsOnTop.TabIndex = 10;
            // 
            // checkEditCalculateTransactionsBalances
            // 
            this.checkEditCalculateTransactionsBalances.Location = new System.Drawing.Point(16, 418);
            this.checkEditCalculateTransactionsBalances.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkEditCalculateTransactionsBalances.Name = "checkEditCalculateTransactionsBalances";
            this.checkEditCalculateTransactionsBalances.Properties.Caption = "Wyznacz salda po operacji na podstawie salda otwarcia wyciągu";
            this.checkEditCalculateTransactionsBalances.Size = new System.Drawing.Size(621, 20);
            this.checkEditCalculateTransactionsBalances.StyleController = this.layoutControlMain;
            this.checkEditCalculateTransactionsBalances.TabIndex = 9;
            // 
            // memoEditNotes
            // 
            this.memoEditNotes.Location = new System.Drawing.Point(16, 489);
            this.memoEditNotes.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.memoEditNotes.Name = "memoEditNotes";
            this.memoEditNotes.Properties.ReadOnly = true;
            this.memoEditNotes.Size = new System.Drawing.Size(621, 250);
            this.memoEditNotes.StyleController = this.layoutControlMain;
            this.memoEditNotes.TabIndex = 8;
            // 
            // lookUpEditImporter
            // 
            this.lookUpEditImporter.Location = new System.Drawing.Point(16, 176);
            this.lookUpEditImporter.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lookUpEditImporter.Name = "lookUpEditImporter";
            this.lookUpEditImporter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditImporter.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ImporterName", "Nazwa importu", 80, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Ascending, DevExpress.Utils.DefaultBoolean.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("TemplateDescription", "Szablon", 80, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("SeparatorDescription", "Separator danych", 60, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("EncodingDescription", "Kodowanie znaków", 40, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DateTimeFormat", "Format daty", 40, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DecimalSeparatorDescription", "Separator dziesiętny", 40, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.lookUpEditImporter.Properties.DisplayMember = "ImporterName";
            this.lookUpEditImporter.Properties.NullText = "Wybierz szablon importu";
            this.lookUpEditImporter.Size = new System.Drawing.Size(621, 22);
            this.lookUpEditImporter.StyleController = this.layoutControlMain;
            this.lookUpEditImporter.TabIndex = 7;
            this.lookUpEditImporter.EditValueChanged += new System.EventHandler(this.lookUpEditImporter_EditValueChanged);
            // 
            // buttonEditInputFile
            // 
            this.buttonEditInputFile.Location = new System.Drawing.Point(16, 270);
            this.buttonEditInputFile.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonEditInputFile.Name = "buttonEditInputFile";
            this.buttonEditInputFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditInputFile.Properties.ReadOnly = true;
            this.buttonEditInputFile.Size = new System.Drawing.Size(621, 22);
            this.buttonEditInputFile.StyleController = this.layoutControlMain;
            this.buttonEditInputFile.TabIndex = 5;
            this.buttonEditInputFile.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditInputFile_ButtonClick);
            // 
            // comboBoxEditImporterType
            // 
            this.comboBoxEditImporterType.Location = new System.Drawing.Point(16, 82);
            this.comboBoxEditImporterType.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxEditImporterType.Name = "comboBoxEditImporterType";
            this.comboBoxEditImporterType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditImporterType.Properties.Items.AddRange(new object[] {
            "CSV",
            "XML",
            "MT940",
            "XLS",
            "XLSX",
            "Inne - własne"});
            this.comboBoxEditImporterType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditImporterType.Size = new System.Drawing.Size(621, 22);
            this.comboBoxEditImporterType.StyleController = this.layoutControlMain;
            this.comboBoxEditImporterType.TabIndex = 4;
            this.comboBoxEditImporterType.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditImporterType_SelectedIndexChanged);
            // 
            // layoutControlGroupMain
            // 
            this.layoutControlGroupMain.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupMain.GroupBordersVisible = false;
            this.layoutControlGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemFormat,
            this.layoutControlItemInputFile,
            this.layoutControlItemImporter,
            this.layoutControlItemNotes,
            this.layoutControlItemCalculateTransactionsBalances,
            this.layoutControlItemNewestTransactionsOnTop,
            this.layoutControlItemEncoding,
            this.layoutControlItem2,
            this.layoutControlItemImportAccount,
            this.layoutControlItemImportParams,
            this.layoutControlItemImportDate,
            this.layoutControlItemImporterCategory,
            this.layoutControlItem3});
            this.layoutControlGroupMain.Name = "layoutControlGroupMain";
            this.layoutControlGroupMain.Size = new System.Drawing.Size(653, 788);
            this.layoutControlGroupMain.TextVisible = false;
            // 
            // layoutControlItemFormat
            // 
            this.layoutControlItemFormat.Control = this.comboBoxEditImporterType;
            this.layoutControlItemFormat.CustomizationFormText = "Format pliku";
            this.layoutControlItemFormat.Location = new System.Drawing.Point(0, 47);
            this.layoutControlItemFormat.Name = "layoutControlItemFormat";
            this.layoutControlItemFormat.Size = new System.Drawing.Size(627, 47);
            this.layoutControlItemFormat.Text = "Format pliku";
            this.layoutControlItemFormat.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemFormat.TextSize = new System.Drawing.Size(338, 16);
            // 
            // layoutControlItemInputFile
            // 
            this.layoutControlItemInputFile.Control = this.buttonEditInputFile;
            this.layoutControlItemInputFile.CustomizationFormText = "Wskaż plik importu";
            this.layoutControlItemInputFile.Location = new System.Drawing.Point(0, 235);
            this.layoutControlItemInputFile.Name = "layoutControlItemInputFile";
            this.layoutControlItemInputFile.Size = new System.Drawing.Size(627, 47);
            this.layoutControlItemInputFile.Text = "Wskaż plik do importu";
            this.layoutControlItemInputFile.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemInputFile.TextSize = new System.Drawing.Size(338, 16);
            // 
            // layoutControlItemImporter
            // 
            this.layoutControlItemImporter.Control = this.lookUpEditImporter;
            this.layoutControlItemImporter.CustomizationFormText = "Szablon importu";
            this.layoutControlItemImporter.Location = new System.Drawing.Point(0, 141);
            this.layoutControlItemImporter.Name = "layoutControlItemImporter";
            this.layoutControlItemImporter.Size = new System.Drawing.Size(627, 47);
            this.layoutControlItemImporter.Text = "Szablon importu";
            this.layoutControlItemImporter.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemImporter.TextSize = new System.Drawing.Size(338, 16);
            // 
            // layoutControlItemNotes
            // 
            this.layoutControlItemNotes.Control = this.memoEditNotes;
            this.layoutControlItemNotes.CustomizationFormText = "Uwagi:";
            this.layoutControlItemNotes.Location = new System.Drawing.Point(0, 454);
            this.layoutControlItemNotes.Name = "layoutControlItemNotes";
            this.layoutControlItemNotes.Size = new System.Drawing.Size(627, 275);
            this.layoutControlItemNotes.Text = "Uwagi:";
            this.layoutControlItemNotes.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemNotes.TextSize = new System.Drawing.Size(338, 16);
            // 
            // layoutControlItemCalculateTransactionsBalances
            // 
            this.layoutControlItemCalculateTransactionsBalances.Control = this.checkEditCalculateTransactionsBalances;
            this.layoutControlItemCalculateTransactionsBalances.CustomizationFormText = "layoutControlItemCalculateTransactionsBalances";
            this.layoutControlItemCalculateTransactionsBalances.Location = new System.Drawing.Point(0, 402);
            this.layoutControlItemCalculateTransactionsBalances.Name = "layoutControlItemCalculateTransactionsBalances";
            this.layoutControlItemCalculateTransactionsBalances.Size = new System.Drawing.Size(627, 26);
            this.layoutControlItemCalculateTransactionsBalances.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemCalculateTransactionsBalances.TextVisible = false;
            // 
            // layoutControlItemNewestTransactionsOnTop
            // 
            this.layoutControlItemNewestTransactionsOnTop.Control = this.checkEditNewestTransactionsOnTop;
            this.layoutControlItemNewestTransactionsOnTop.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItemNewestTransactionsOnTop.Location = new System.Drawing.Point(0, 376);
            this.layoutControlItemNewestTransactionsOnTop.Name = "layoutControlItemTransactionsInReverseOrder";
            this.layoutControlItemNewestTransactionsOnTop.Size = new System.Drawing.Size(627, 26);
            this.layoutControlItemNewestTransactionsOnTop.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemNewestTransactionsOnTop.TextVisible = false;
            // 
            // layoutControlItemEncoding
            // 
            this.layoutControlItemEncoding.Control = this.comboBoxEditEncoding;
            this.layoutControlItemEncoding.Location = new System.Drawing.Point(0, 188);
            this.layoutControlItemEncoding.Name = "layoutControlItemEncoding";
            this.layoutControlItemEncoding.Size = new System.Drawing.Size(627, 47);
            this.layoutControlItemEncoding.Text = "Kodowanie znaków";
            this.layoutControlItemEncoding.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemEncoding.TextSize = new System.Drawing.Size(338, 16);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.checkEditUpdateAccountBalance;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 428);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(627, 26);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItemImportAccount
            // 
            this.layoutControlItemImportAccount.Control = this.textEditImportAccount;
            this.layoutControlItemImportAccount.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemImportAccount.Name = "layoutControlItemImportAccount";
            this.layoutControlItemImportAccount.Size = new System.Drawing.Size(627, 47);
            this.layoutControlItemImportAccount.Text = "Import na rachunek";
            this.layoutControlItemImportAccount.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemImportAccount.TextSize = new System.Drawing.Size(338, 16);
            // 
            // layoutControlItemImportParams
            // 
            this.layoutControlItemImportParams.Control = this.textEditImportParams;
            this.layoutControlItemImportParams.Location = new System.Drawing.Point(0, 282);
            this.layoutControlItemImportParams.Name = "layoutControlItemImportParams";
            this.layoutControlItemImportParams.Size = new System.Drawing.Size(627, 47);
            this.layoutControlItemImportParams.Text = "Parametry importu (opcjonalnie)";
            this.layoutControlItemImportParams.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemImportParams.TextSize = new System.Drawing.Size(338, 16);
            // 
            // layoutControlItemImportDate
            // 
            this.layoutControlItemImportDate.Control = this.dateEditImportDate;
            this.layoutControlItemImportDate.Location = new System.Drawing.Point(0, 329);
            this.layoutControlItemImportDate.Name = "layoutControlItemImportDate";
            this.layoutControlItemImportDate.Size = new System.Drawing.Size(627, 47);
            this.layoutControlItemImportDate.Text = "Ustalona data importu \\ księgowania operacji (opcjonalnie)";
            this.layoutControlItemImportDate.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemImportDate.TextSize = new System.Drawing.Size(338, 16);
            // 
            // layoutControlItemImporterCategory
            // 
            this.layoutControlItemImporterCategory.Control = this.comboBoxEditImporterCategory;
            this.layoutControlItemImporterCategory.Location = new System.Drawing.Point(0, 94);
            this.layoutControlItemImporterCategory.Name = "layoutControlItemImporterCategory";
            this.layoutControlItemImporterCategory.Size = new System.Drawing.Size(627, 47);
            this.layoutControlItemImporterCategory.Text = "Kategoria importu - filtr (opcjonalnie)";
            this.layoutControlItemImporterCategory.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemImporterCategory.TextSize = new System.Drawing.Size(338, 16);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.dropDownButtonCreateConfigFile;
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 729);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(627, 33);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Pliki tekstowe (*.csv,*.txt)|*.csv;*.txt|Pliki xml (*.xml)|*.xml|Arkusze Excel (*." +
    "xls)|*.xls|Arkusze Excel (*.xlsx)|*.xlsx|Wszystkie pliki (*.*)|*.*";
            // 
            // XtraUserControlTransactionImportFileSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControlMain);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "XtraUserControlTransactionImportFileSettings";
            this.Size = new System.Drawing.Size(653, 788);
            this.Load += new System.EventHandler(this.XtraUserControlTransactionImportFileSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuCreateConfigFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditImporterCategory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditImportDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditImportDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditImportParams.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditImportAccount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUpdateAccountBalance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditEncoding.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNewestTransactionsOnTop.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCalculateTransactionsBalances.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditNotes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditImporter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditInputFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditImporterType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFormat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemInputFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemImporter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCalculateTransactionsBalances)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNewestTransactionsOnTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEncoding)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemImportAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemImportParams)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemImportDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemImporterCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMain;
        private DevExpress.XtraEditors.ButtonEdit buttonEditInputFile;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditImporterType;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFormat;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemInputFile;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditImporter;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemImporter;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private DevExpress.XtraEditors.MemoEdit memoEditNotes;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNotes;
        private DevExpress.XtraEditors.CheckEdit checkEditCalculateTransactionsBalances;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCalculateTransactionsBalances;
        private DevExpress.XtraEditors.CheckEdit checkEditNewestTransactionsOnTop;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNewestTransactionsOnTop;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditEncoding;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemEncoding;
        private DevExpress.XtraEditors.CheckEdit checkEditUpdateAccountBalance;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.TextEdit textEditImportAccount;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemImportAccount;
        private DevExpress.XtraEditors.TextEdit textEditImportParams;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemImportParams;
        private DevExpress.XtraEditors.DateEdit dateEditImportDate;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemImportDate;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditImporterCategory;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemImporterCategory;
        private DevExpress.XtraEditors.DropDownButton dropDownButtonCreateConfigFile;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarCheckItem barCheckItemDeleteFileAfterImport;
        private DevExpress.XtraBars.BarCheckItem barCheckItemCreateFileBackup;
        private DevExpress.XtraBars.PopupMenu popupMenuCreateConfigFile;
        private DevExpress.XtraBars.BarHeaderItem barHeaderItemImportSource;
        private DevExpress.XtraBars.BarHeaderItem barHeaderItemImportSettings;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private DevExpress.XtraBars.BarCheckItem barCheckItemImportFromFile;
        private DevExpress.XtraBars.BarCheckItem barCheckItemImportFromFolder;
        private DevExpress.XtraBars.BarToggleSwitchItem barToggleSwitchItem1;
        private DevExpress.XtraBars.BarCheckItem barCheckItemImportFromHTTP;
        private DevExpress.XtraBars.BarCheckItem barCheckItemMultiFileImport;
    }
}
