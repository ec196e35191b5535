namespace dorvaRel
{
    partial class XtraUserControlTransactionListFilterGeneral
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
            this.simpleButtonDefaultPeriod = new DevExpress.XtraEditors.SimpleButton();
            this.checkedComboBoxEditStatus = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.checkedComboBoxEditGroup = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.checkedComboBoxEditAccounts = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.comboBoxEditDatePeriod = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lookUpEditEmbededFilter = new DevExpress.XtraEditors.LookUpEdit();
            this.bindingSourceTransactionFilter = new System.Windows.Forms.BindingSource(this.components);
            this.simpleButtonClearFilter = new DevExpress.XtraEditors.SimpleButton();
            this.spinEditAmountTo = new DevExpress.XtraEditors.SpinEdit();
            this.spinEditAmountFrom = new DevExpress.XtraEditors.SpinEdit();
            this.comboBoxEditAmount = new DevExpress.XtraEditors.ComboBoxEdit();
            this.dateEditTo = new DevExpress.XtraEditors.DateEdit();
            this.dateEditSince = new DevExpress.XtraEditors.DateEdit();
            this.simpleButtonApplyFilter = new DevExpress.XtraEditors.SimpleButton();
            this.buttonEditDescription = new DevExpress.XtraEditors.ButtonEdit();
            this.buttonEditNote = new DevExpress.XtraEditors.ButtonEdit();
            this.checkedComboBoxEditType = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.layoutControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemApplyFilter = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemDescription = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPeriodSince = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemAmountFrom = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemTransactionCreditDebit = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemPeriodTo = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemAmountTo = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemResetFilter = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemType = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNotatka = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemEmbededFilter = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDatePeriod = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemIncludeAccounts = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemGroup = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemStatus = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDefaultPeriod = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkedComboBoxEditStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedComboBoxEditGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedComboBoxEditAccounts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDatePeriod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditEmbededFilter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceTransactionFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditAmountTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditAmountFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAmount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditSince.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditSince.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditNote.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedComboBoxEditType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemApplyFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPeriodSince)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAmountFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTransactionCreditDebit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPeriodTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAmountTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemResetFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNotatka)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEmbededFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDatePeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemIncludeAccounts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDefaultPeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.Controls.Add(this.simpleButtonDefaultPeriod);
            this.layoutControlMain.Controls.Add(this.checkedComboBoxEditStatus);
            this.layoutControlMain.Controls.Add(this.checkedComboBoxEditGroup);
            this.layoutControlMain.Controls.Add(this.checkedComboBoxEditAccounts);
            this.layoutControlMain.Controls.Add(this.comboBoxEditDatePeriod);
            this.layoutControlMain.Controls.Add(this.lookUpEditEmbededFilter);
            this.layoutControlMain.Controls.Add(this.simpleButtonClearFilter);
            this.layoutControlMain.Controls.Add(this.spinEditAmountTo);
            this.layoutControlMain.Controls.Add(this.spinEditAmountFrom);
            this.layoutControlMain.Controls.Add(this.comboBoxEditAmount);
            this.layoutControlMain.Controls.Add(this.dateEditTo);
            this.layoutControlMain.Controls.Add(this.dateEditSince);
            this.layoutControlMain.Controls.Add(this.simpleButtonApplyFilter);
            this.layoutControlMain.Controls.Add(this.buttonEditDescription);
            this.layoutControlMain.Controls.Add(this.buttonEditNote);
            this.layoutControlMain.Controls.Add(this.checkedComboBoxEditType);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.LayoutVersion = "2103030000";
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.OptionsCustomizationForm.ShowLoadButton = false;
            this.layoutControlMain.OptionsCustomizationForm.ShowRedoButton = false;
            this.layoutControlMain.OptionsCustomizationForm.ShowSaveButton = false;
            this.layoutControlMain.OptionsCustomizationForm.ShowUndoButton = false;
            this.layoutControlMain.Root = this.layoutControlGroupMain;
            this.layoutControlMain.Size = new System.Drawing.Size(320, 538);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "Okno";
            this.layoutControlMain.LayoutUpgrade += new DevExpress.Utils.LayoutUpgradeEventHandler(this.layoutControlMain_LayoutUpgrade);
            // 
            // simpleButtonDefaultPeriod
            // 
            this.simpleButtonDefaultPeriod.AutoWidthInLayoutControl = true;
            this.simpleButtonDefaultPeriod.Location = new System.Drawing.Point(221, 26);
            this.simpleButtonDefaultPeriod.Name = "simpleButtonDefaultPeriod";
            this.simpleButtonDefaultPeriod.Size = new System.Drawing.Size(87, 22);
            this.simpleButtonDefaultPeriod.StyleController = this.layoutControlMain;
            this.simpleButtonDefaultPeriod.TabIndex = 24;
            this.simpleButtonDefaultPeriod.Text = "Ustaw domyślny";
            this.simpleButtonDefaultPeriod.Click += new System.EventHandler(this.simpleButtonDefaultPeriod_Click);
            // 
            // checkedComboBoxEditStatus
            // 
            this.checkedComboBoxEditStatus.Location = new System.Drawing.Point(12, 348);
            this.checkedComboBoxEditStatus.Name = "checkedComboBoxEditStatus";
            this.checkedComboBoxEditStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.checkedComboBoxEditStatus.Properties.DisplayMember = "TransactionStatusName";
            this.checkedComboBoxEditStatus.Properties.ValueMember = "TransactionStatusId";
            this.checkedComboBoxEditStatus.Properties.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.checkedComboBoxEditStatus_Properties_ButtonPressed);
            this.checkedComboBoxEditStatus.Size = new System.Drawing.Size(296, 20);
            this.checkedComboBoxEditStatus.StyleController = this.layoutControlMain;
            this.checkedComboBoxEditStatus.TabIndex = 23;
            // 
            // checkedComboBoxEditGroup
            // 
            this.checkedComboBoxEditGroup.Location = new System.Drawing.Point(12, 308);
            this.checkedComboBoxEditGroup.Name = "checkedComboBoxEditGroup";
            this.checkedComboBoxEditGroup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.checkedComboBoxEditGroup.Properties.DisplayMember = "TransactionGroupName";
            this.checkedComboBoxEditGroup.Properties.ValueMember = "TransactionGroupId";
            this.checkedComboBoxEditGroup.Properties.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.checkedComboBoxEditGroup_Properties_ButtonPressed);
            this.checkedComboBoxEditGroup.Size = new System.Drawing.Size(296, 20);
            this.checkedComboBoxEditGroup.StyleController = this.layoutControlMain;
            this.checkedComboBoxEditGroup.TabIndex = 22;
            // 
            // checkedComboBoxEditAccounts
            // 
            this.checkedComboBoxEditAccounts.EditValue = "";
            this.checkedComboBoxEditAccounts.Location = new System.Drawing.Point(12, 428);
            this.checkedComboBoxEditAccounts.Name = "checkedComboBoxEditAccounts";
            this.checkedComboBoxEditAccounts.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.checkedComboBoxEditAccounts.Properties.DisplayMember = "AccountName";
            this.checkedComboBoxEditAccounts.Properties.ValueMember = "AccountId";
            this.checkedComboBoxEditAccounts.Properties.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.checkedComboBoxEditAccounts_Properties_ButtonPressed);
            this.checkedComboBoxEditAccounts.Size = new System.Drawing.Size(296, 20);
            this.checkedComboBoxEditAccounts.StyleController = this.layoutControlMain;
            this.checkedComboBoxEditAccounts.TabIndex = 21;
            // 
            // comboBoxEditDatePeriod
            // 
            this.comboBoxEditDatePeriod.Location = new System.Drawing.Point(12, 28);
            this.comboBoxEditDatePeriod.Name = "comboBoxEditDatePeriod";
            this.comboBoxEditDatePeriod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditDatePeriod.Properties.Items.AddRange(new object[] {
            "Pełna historia",
            "Dzisiaj",
            "Ostatnie 3 dni",
            "Ostatnie 7 dni",
            "Ostatnie 14 dni",
            "Ostatnie 21 dni",
            "Bieżący miesiąc",
            "Ostatni miesiąc",
            "Ostatni miesiąc kalendarzowy",
            "Ostatnie 3 miesiące",
            "Ostatnie 6 miesiący",
            "Bieżący rok",
            "Ostatni rok",
            "Ostatni rok kalendarzowy"});
            this.comboBoxEditDatePeriod.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditDatePeriod.Size = new System.Drawing.Size(205, 20);
            this.comboBoxEditDatePeriod.StyleController = this.layoutControlMain;
            this.comboBoxEditDatePeriod.TabIndex = 19;
            this.comboBoxEditDatePeriod.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditDatePeriod_SelectedIndexChanged);
            // 
            // lookUpEditEmbededFilter
            // 
            this.lookUpEditEmbededFilter.Location = new System.Drawing.Point(12, 388);
            this.lookUpEditEmbededFilter.Name = "lookUpEditEmbededFilter";
            this.lookUpEditEmbededFilter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.lookUpEditEmbededFilter.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("TransactionFilterId", "Id", 117, DevExpress.Utils.FormatType.Numeric, "", false, DevExpress.Utils.HorzAlignment.Far, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("TransactionFilterName", "Nazwa filtru", 121, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near, DevExpress.Data.ColumnSortOrder.Ascending, DevExpress.Utils.DefaultBoolean.Default)});
            this.lookUpEditEmbededFilter.Properties.DataSource = this.bindingSourceTransactionFilter;
            this.lookUpEditEmbededFilter.Properties.DisplayMember = "TransactionFilterName";
            this.lookUpEditEmbededFilter.Properties.NullText = "";
            this.lookUpEditEmbededFilter.Properties.ValueMember = "TransactionFilterValue";
            this.lookUpEditEmbededFilter.Properties.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.lookUpEditEmbededFilter_Properties_ButtonPressed);
            this.lookUpEditEmbededFilter.Size = new System.Drawing.Size(296, 20);
            this.lookUpEditEmbededFilter.StyleController = this.layoutControlMain;
            this.lookUpEditEmbededFilter.TabIndex = 18;
            //
            // bindingSourceTransactionFilter
            // 
            this.bindingSourceTransactionFilter.DataSource = typeof(dorvaRel.ORM.Models.HistoriaOperacji.TransactionFilter);
            // 
            // simpleButtonClearFilter
            //
            this.simpleButtonClearFilter.Location = new System.Drawing.Point(12, 488);
            this.simpleButtonClearFilter.Name = "simpleButtonClearFilter";
            this.simpleButtonClearFilter.Size = new System.Drawing.Size(296, 22);
            this.simpleButtonClearFilter.StyleController = this.layoutControlMain;
            this.simpleButtonClearFilter.TabIndex = 14;
            this.simpleButtonClearFilter.Text = "Przywróć domyślne ustawienia";
            this.simpleButtonClearFilter.Click += new System.EventHandler(this.simpleButtonClearFilter_Click);
            //
            // spinEditAmountTo
            //
            this.spinEditAmountTo.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditAmountTo.Location = new System.Drawing.Point(163, 148);
            this.spinEditAmountTo.Name = "spinEditAmountTo";
            this.spinEditAmountTo.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.spinEditAmountTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditAmountTo.Properties.DisplayFormat.FormatString = "0.00";
            this.spinEditAmountTo.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditAmountTo.Properties.EditFormat.FormatString = "0.00";
            this.spinEditAmountTo.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditAmountTo.Properties.Mask.EditMask = "g";
            this.spinEditAmountTo.Size = new System.Drawing.Size(145, 20);
            this.spinEditAmountTo.StyleController = this.layoutControlMain;
            this.spinEditAmountTo.TabIndex = 13;
            //
            // spinEditAmountFrom
            //
            this.spinEditAmountFrom.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditAmountFrom.Location = new System.Drawing.Point(12, 148);
            this.spinEditAmountFrom.Name = "spinEditAmountFrom";
            this.spinEditAmountFrom.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.spinEditAmountFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditAmountFrom.Properties.DisplayFormat.FormatString = "0.00";
            this.spinEditAmountFrom.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditAmountFrom.Properties.EditFormat.FormatString = "0.00";
            this.spinEditAmountFrom.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditAmountFrom.Properties.Mask.EditMask = "g";
            this.spinEditAmountFrom.Size = new System.Drawing.Size(147, 20);
            this.spinEditAmountFrom.StyleController = this.layoutControlMain;
            this.spinEditAmountFrom.TabIndex = 12;
            //
            // comboBoxEditAmount
            //
            this.comboBoxEditAmount.Location = new System.Drawing.Point(12, 108);
            this.comboBoxEditAmount.Name = "comboBoxEditAmount";
            this.comboBoxEditAmount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditAmount.Properties.Items.AddRange(new object[] {
            "Wszystkie operacje",
            "Tylko uznania",
            "Tylko obciążenia"});
            this.comboBoxEditAmount.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditAmount.Size = new System.Drawing.Size(296, 20);
            this.comboBoxEditAmount.StyleController = this.layoutControlMain;
            this.comboBoxEditAmount.TabIndex = 11;
            this.comboBoxEditAmount.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditAmount_SelectedIndexChanged);
            //
            // dateEditTo
            //
            this.dateEditTo.EditValue = null;
            this.dateEditTo.Location = new System.Drawing.Point(163, 68);
            this.dateEditTo.Name = "dateEditTo";
            this.dateEditTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEditTo.Size = new System.Drawing.Size(145, 20);
            this.dateEditTo.StyleController = this.layoutControlMain;
            this.dateEditTo.TabIndex = 9;
            this.dateEditTo.EditValueChanged += new System.EventHandler(this.dateEditTo_EditValueChanged);
            //
            // dateEditSince
            //
            this.dateEditSince.EditValue = null;
            this.dateEditSince.Location = new System.Drawing.Point(12, 68);
            this.dateEditSince.Name = "dateEditSince";
            this.dateEditSince.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditSince.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEditSince.Size = new System.Drawing.Size(147, 20);
            this.dateEditSince.StyleController = this.layoutControlMain;
            this.dateEditSince.TabIndex = 8;
            this.dateEditSince.EditValueChanged += new System.EventHandler(this.dateEditSince_EditValueChanged);
            //
            // simpleButtonApplyFilter
            //
            this.simpleButtonApplyFilter.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.simpleButtonApplyFilter.Appearance.Options.UseFont = true;
            this.simpleButtonApplyFilter.Location = new System.Drawing.Point(12, 462);
            this.simpleButtonApplyFilter.Name = "simpleButtonApplyFilter";
            this.simpleButtonApplyFilter.Size = new System.Drawing.Size(296, 22);
            this.simpleButtonApplyFilter.StyleController = this.layoutControlMain;
            this.simpleButtonApplyFilter.TabIndex = 7;
            this.simpleButtonApplyFilter.Text = "Pokaż operacje spełniające kryteria";
            this.simpleButtonApplyFilter.Click += new System.EventHandler(this.simpleButtonApplyFilter_Click);
            //
            // buttonEditDescription
            //
            this.buttonEditDescription.Location = new System.Drawing.Point(12, 188);
            this.buttonEditDescription.Name = "buttonEditDescription";
            this.buttonEditDescription.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.buttonEditDescription.Size = new System.Drawing.Size(296, 20);
            this.buttonEditDescription.StyleController = this.layoutControlMain;
            this.buttonEditDescription.TabIndex = 10;
            this.buttonEditDescription.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditDescription_ButtonPressed);
            //
            // buttonEditNote
            //
            this.buttonEditNote.Location = new System.Drawing.Point(12, 268);
            this.buttonEditNote.Name = "buttonEditNote";
            this.buttonEditNote.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.buttonEditNote.Size = new System.Drawing.Size(296, 20);
            this.buttonEditNote.StyleController = this.layoutControlMain;
            this.buttonEditNote.TabIndex = 15;
            this.buttonEditNote.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.textEditNote_ButtonPressed);
            //
            // checkedComboBoxEditType
            //
            this.checkedComboBoxEditType.EditValue = "";
            this.checkedComboBoxEditType.Location = new System.Drawing.Point(12, 228);
            this.checkedComboBoxEditType.Name = "checkedComboBoxEditType";
            this.checkedComboBoxEditType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.checkedComboBoxEditType.Properties.DisplayMember = "TransactionTypeName";
            this.checkedComboBoxEditType.Properties.NullText = "Wszystkie typy operacji";
            this.checkedComboBoxEditType.Properties.ValueMember = "TransactionTypeName";
            this.checkedComboBoxEditType.Properties.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.checkedComboBoxEditType_Properties_ButtonPressed);
            this.checkedComboBoxEditType.Size = new System.Drawing.Size(296, 20);
            this.checkedComboBoxEditType.StyleController = this.layoutControlMain;
            this.checkedComboBoxEditType.TabIndex = 16;
            // 
            // layoutControlGroupMain
            // 
            this.layoutControlGroupMain.CustomizationFormText = "Okno";
            this.layoutControlGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupMain.GroupBordersVisible = false;
            this.layoutControlGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemApplyFilter,
            this.emptySpaceItem1,
            this.layoutControlItemDescription,
            this.layoutControlItemPeriodSince,
            this.layoutControlItemAmountFrom,
            this.layoutControlItemTransactionCreditDebit,
            this.emptySpaceItem2,
            this.layoutControlItemPeriodTo,
            this.layoutControlItemAmountTo,
            this.layoutControlItemResetFilter,
            this.layoutControlItemType,
            this.layoutControlItemNotatka,
            this.layoutControlItemEmbededFilter,
            this.layoutControlItemDatePeriod,
            this.layoutControlItemIncludeAccounts,
            this.layoutControlItemGroup,
            this.layoutControlItemStatus,
            this.layoutControlItemDefaultPeriod});
            this.layoutControlGroupMain.Name = "layoutControlGroupMain";
            this.layoutControlGroupMain.Size = new System.Drawing.Size(320, 538);
            this.layoutControlGroupMain.Text = "Okno";
            this.layoutControlGroupMain.TextVisible = false;
            // 
            // layoutControlItemApplyFilter
            // 
            this.layoutControlItemApplyFilter.Control = this.simpleButtonApplyFilter;
            this.layoutControlItemApplyFilter.CustomizationFormText = "Zastosuj filtr";
            this.layoutControlItemApplyFilter.Location = new System.Drawing.Point(0, 450);
            this.layoutControlItemApplyFilter.Name = "layoutControlItemApplyFilter";
            this.layoutControlItemApplyFilter.Size = new System.Drawing.Size(300, 26);
            this.layoutControlItemApplyFilter.Text = "Zastosuj filtr";
            this.layoutControlItemApplyFilter.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemApplyFilter.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "Separator";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 440);
            this.emptySpaceItem1.MaxSize = new System.Drawing.Size(253, 10);
            this.emptySpaceItem1.MinSize = new System.Drawing.Size(253, 10);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(300, 10);
            this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemDescription
            // 
            this.layoutControlItemDescription.Control = this.buttonEditDescription;
            this.layoutControlItemDescription.CustomizationFormText = "Opis operacji zawiera";
            this.layoutControlItemDescription.Location = new System.Drawing.Point(0, 160);
            this.layoutControlItemDescription.Name = "layoutControlItemDescription";
            this.layoutControlItemDescription.Size = new System.Drawing.Size(300, 40);
            this.layoutControlItemDescription.Text = "Opis operacji zawiera";
            this.layoutControlItemDescription.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemDescription.TextSize = new System.Drawing.Size(123, 13);
            //
            // layoutControlItemPeriodSince
            //
            this.layoutControlItemPeriodSince.Control = this.dateEditSince;
            this.layoutControlItemPeriodSince.CustomizationFormText = "Okres od";
            this.layoutControlItemPeriodSince.Location = new System.Drawing.Point(0, 40);
            this.layoutControlItemPeriodSince.Name = "layoutControlItemPeriodSince";
            this.layoutControlItemPeriodSince.Size = new System.Drawing.Size(151, 40);
            this.layoutControlItemPeriodSince.Text = "Okres od";
            this.layoutControlItemPeriodSince.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemPeriodSince.TextSize = new System.Drawing.Size(123, 13);
            //
            // layoutControlItemAmountFrom
            //
            this.layoutControlItemAmountFrom.Control = this.spinEditAmountFrom;
            this.layoutControlItemAmountFrom.CustomizationFormText = "Kwota od";
            this.layoutControlItemAmountFrom.Location = new System.Drawing.Point(0, 120);
            this.layoutControlItemAmountFrom.Name = "layoutControlItemAmountFrom";
            this.layoutControlItemAmountFrom.Size = new System.Drawing.Size(151, 40);
            this.layoutControlItemAmountFrom.Text = "Kwota od";
            this.layoutControlItemAmountFrom.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemAmountFrom.TextSize = new System.Drawing.Size(123, 13);
            //
            // layoutControlItemTransactionCreditDebit
            //
            this.layoutControlItemTransactionCreditDebit.Control = this.comboBoxEditAmount;
            this.layoutControlItemTransactionCreditDebit.CustomizationFormText = "Uznania i obciążenia";
            this.layoutControlItemTransactionCreditDebit.Location = new System.Drawing.Point(0, 80);
            this.layoutControlItemTransactionCreditDebit.Name = "layoutControlItemTransactionCreditDebit";
            this.layoutControlItemTransactionCreditDebit.Size = new System.Drawing.Size(300, 40);
            this.layoutControlItemTransactionCreditDebit.Text = "Uznania i obciążenia";
            this.layoutControlItemTransactionCreditDebit.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemTransactionCreditDebit.TextSize = new System.Drawing.Size(123, 13);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "Separator";
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 502);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(300, 16);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            //
            // layoutControlItemPeriodTo
            //
            this.layoutControlItemPeriodTo.Control = this.dateEditTo;
            this.layoutControlItemPeriodTo.CustomizationFormText = "Okres do";
            this.layoutControlItemPeriodTo.Location = new System.Drawing.Point(151, 40);
            this.layoutControlItemPeriodTo.Name = "layoutControlItemPeriodTo";
            this.layoutControlItemPeriodTo.Size = new System.Drawing.Size(149, 40);
            this.layoutControlItemPeriodTo.Text = "do";
            this.layoutControlItemPeriodTo.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemPeriodTo.TextSize = new System.Drawing.Size(123, 13);
            //
            // layoutControlItemAmountTo
            //
            this.layoutControlItemAmountTo.Control = this.spinEditAmountTo;
            this.layoutControlItemAmountTo.CustomizationFormText = "Kwota do";
            this.layoutControlItemAmountTo.Location = new System.Drawing.Point(151, 120);
            this.layoutControlItemAmountTo.Name = "layoutControlItemAmountTo";
            this.layoutControlItemAmountTo.Size = new System.Drawing.Size(149, 40);
            this.layoutControlItemAmountTo.Text = "Kwota do";
            this.layoutControlItemAmountTo.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemAmountTo.TextSize = new System.Drawing.Size(123, 13);
            //
            // layoutControlItemResetFilter
            //
            this.layoutControlItemResetFilter.Control = this.simpleButtonClearFilter;
            this.layoutControlItemResetFilter.CustomizationFormText = "Resetuj filtr";
            this.layoutControlItemResetFilter.Location = new System.Drawing.Point(0, 476);
            this.layoutControlItemResetFilter.Name = "layoutControlItemResetFilter";
            this.layoutControlItemResetFilter.Size = new System.Drawing.Size(300, 26);
            this.layoutControlItemResetFilter.Text = "Resetuj filtr";
            this.layoutControlItemResetFilter.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemResetFilter.TextVisible = false;
            //
            // layoutControlItemType
            //
            this.layoutControlItemType.Control = this.checkedComboBoxEditType;
            this.layoutControlItemType.CustomizationFormText = "Typ operacji";
            this.layoutControlItemType.Location = new System.Drawing.Point(0, 200);
            this.layoutControlItemType.Name = "layoutControlItemType";
            this.layoutControlItemType.Size = new System.Drawing.Size(300, 40);
            this.layoutControlItemType.Text = "Typ operacji";
            this.layoutControlItemType.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemType.TextSize = new System.Drawing.Size(123, 13);
            //
            // layoutControlItemNotatka
            //
            this.layoutControlItemNotatka.Control = this.buttonEditNote;
            this.layoutControlItemNotatka.CustomizationFormText = "Notatka zawiera";
            this.layoutControlItemNotatka.Location = new System.Drawing.Point(0, 240);
            this.layoutControlItemNotatka.Name = "layoutControlItemNotatka";
            this.layoutControlItemNotatka.Size = new System.Drawing.Size(300, 40);
            this.layoutControlItemNotatka.Text = "Notatka zawiera";
            this.layoutControlItemNotatka.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemNotatka.TextSize = new System.Drawing.Size(123, 13);
            //
            // layoutControlItemEmbededFilter
            //
            this.layoutControlItemEmbededFilter.Control = this.lookUpEditEmbededFilter;
            this.layoutControlItemEmbededFilter.CustomizationFormText = "Filtr uzupełniający";
            this.layoutControlItemEmbededFilter.Location = new System.Drawing.Point(0, 360);
            this.layoutControlItemEmbededFilter.Name = "layoutControlItemEmbededFilter";
            this.layoutControlItemEmbededFilter.Size = new System.Drawing.Size(300, 40);
            this.layoutControlItemEmbededFilter.Text = "Filtr uzupełniający";
            this.layoutControlItemEmbededFilter.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemEmbededFilter.TextSize = new System.Drawing.Size(123, 13);
            //
            // layoutControlItemDatePeriod
            //
            this.layoutControlItemDatePeriod.Control = this.comboBoxEditDatePeriod;
            this.layoutControlItemDatePeriod.CustomizationFormText = "Historia za okres";
            this.layoutControlItemDatePeriod.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemDatePeriod.Name = "layoutControlItemDatePeriod";
            this.layoutControlItemDatePeriod.Size = new System.Drawing.Size(209, 40);
            this.layoutControlItemDatePeriod.Text = "Historia za okres";
            this.layoutControlItemDatePeriod.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemDatePeriod.TextSize = new System.Drawing.Size(123, 13);
            //
            // layoutControlItemIncludeAccounts
            //
            this.layoutControlItemIncludeAccounts.Control = this.checkedComboBoxEditAccounts;
            this.layoutControlItemIncludeAccounts.CustomizationFormText = "Uwzględnij także rachunki";
            this.layoutControlItemIncludeAccounts.Location = new System.Drawing.Point(0, 400);
            this.layoutControlItemIncludeAccounts.Name = "layoutControlItemIncludeAccounts";
            this.layoutControlItemIncludeAccounts.Size = new System.Drawing.Size(300, 40);
            this.layoutControlItemIncludeAccounts.Text = "Uwzględnij także rachunki";
            this.layoutControlItemIncludeAccounts.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemIncludeAccounts.TextSize = new System.Drawing.Size(123, 13);
            //
            // layoutControlItemGroup
            //
            this.layoutControlItemGroup.Control = this.checkedComboBoxEditGroup;
            this.layoutControlItemGroup.Location = new System.Drawing.Point(0, 280);
            this.layoutControlItemGroup.Name = "layoutControlItemGroup";
            this.layoutControlItemGroup.Size = new System.Drawing.Size(300, 40);
            this.layoutControlItemGroup.Text = "Grupa operacji";
            this.layoutControlItemGroup.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemGroup.TextSize = new System.Drawing.Size(123, 13);
            //
            // layoutControlItemStatus
            //
            this.layoutControlItemStatus.Control = this.checkedComboBoxEditStatus;
            this.layoutControlItemStatus.Location = new System.Drawing.Point(0, 320);
            this.layoutControlItemStatus.Name = "layoutControlItemStatus";
            this.layoutControlItemStatus.Size = new System.Drawing.Size(300, 40);
            this.layoutControlItemStatus.Text = "Status operacji";
            this.layoutControlItemStatus.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemStatus.TextSize = new System.Drawing.Size(123, 13);
            // 
            // layoutControlItemDefaultPeriod
            // 
            this.layoutControlItemDefaultPeriod.Control = this.simpleButtonDefaultPeriod;
            this.layoutControlItemDefaultPeriod.ControlAlignment = System.Drawing.ContentAlignment.BottomCenter;
            this.layoutControlItemDefaultPeriod.CustomizationFormText = "Okres domyślny";
            this.layoutControlItemDefaultPeriod.Location = new System.Drawing.Point(209, 0);
            this.layoutControlItemDefaultPeriod.Name = "layoutControlItemDefaultPeriod";
            this.layoutControlItemDefaultPeriod.Size = new System.Drawing.Size(91, 40);
            this.layoutControlItemDefaultPeriod.Text = "Okres domyślny";
            this.layoutControlItemDefaultPeriod.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItemDefaultPeriod.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemDefaultPeriod.TextToControlDistance = 0;
            this.layoutControlItemDefaultPeriod.TextVisible = false;
            this.layoutControlItemDefaultPeriod.TrimClientAreaToControl = false;
            //
            // layoutControlItem4
            //
            this.layoutControlItem4.CustomizationFormText = "Okres czasu";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 180);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(277, 40);
            this.layoutControlItem4.Text = "Okres czasu";
            this.layoutControlItem4.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(58, 13);
            //
            // layoutControlItem1
            //
            this.layoutControlItem1.CustomizationFormText = "Data od";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 220);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(138, 40);
            this.layoutControlItem1.Text = "Data od";
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(58, 13);
            //
            // layoutControlItem2
            //
            this.layoutControlItem2.CustomizationFormText = "Data do";
            this.layoutControlItem2.Location = new System.Drawing.Point(138, 220);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(139, 40);
            this.layoutControlItem2.Text = "Data do";
            this.layoutControlItem2.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(58, 13);
            // 
            // XtraUserControlTransactionListFilterGeneral
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControlMain);
            this.Name = "XtraUserControlTransactionListFilterGeneral";
            this.Size = new System.Drawing.Size(320, 538);
            this.Load += new System.EventHandler(this.XtraUserControlTransactionFilterGeneral_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.XtraUserControlTransactionListFilterGeneral_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkedComboBoxEditStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedComboBoxEditGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedComboBoxEditAccounts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDatePeriod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditEmbededFilter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceTransactionFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditAmountTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditAmountFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAmount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditSince.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditSince.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditNote.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedComboBoxEditType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemApplyFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPeriodSince)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAmountFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTransactionCreditDebit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPeriodTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAmountTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemResetFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNotatka)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEmbededFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDatePeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemIncludeAccounts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDefaultPeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMain;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.SimpleButton simpleButtonApplyFilter;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemApplyFilter;
        private DevExpress.XtraEditors.DateEdit dateEditTo;
        private DevExpress.XtraEditors.DateEdit dateEditSince;
        private DevExpress.XtraEditors.SpinEdit spinEditAmountTo;
        private DevExpress.XtraEditors.SpinEdit spinEditAmountFrom;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditAmount;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDescription;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPeriodTo;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPeriodSince;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAmountFrom;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAmountTo;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTransactionCreditDebit;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClearFilter;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemResetFilter;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemType;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNotatka;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditEmbededFilter;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemEmbededFilter;
        private System.Windows.Forms.BindingSource bindingSourceTransactionFilter;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditDatePeriod;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDatePeriod;
        private DevExpress.XtraEditors.CheckedComboBoxEdit checkedComboBoxEditAccounts;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemIncludeAccounts;
        private DevExpress.XtraEditors.ButtonEdit buttonEditDescription;
        private DevExpress.XtraEditors.ButtonEdit buttonEditNote;
        private DevExpress.XtraEditors.CheckedComboBoxEdit checkedComboBoxEditGroup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemGroup;
        private DevExpress.XtraEditors.CheckedComboBoxEdit checkedComboBoxEditStatus;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemStatus;
        private DevExpress.XtraEditors.CheckedComboBoxEdit checkedComboBoxEditType;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDefaultPeriod;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDefaultPeriod;
    }
}
