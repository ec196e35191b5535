namespace dorvaRel
{
    partial class XtraUserControlSecurityUserList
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

        #region Kod wygenerowany przez Projektanta składników

        /// <summary> 
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.simpleButtonRestoreClosedAccount = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCreateWindowsLogin = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCreateSQLLogin = new DevExpress.XtraEditors.SimpleButton();
            this.gridControlSecurityUserPriv = new DevExpress.XtraGrid.GridControl();
            this.bindingSourceSecurityUserPriv = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewSecurityUserPriv = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colselected1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colsecurityPrivilegePart = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colsecurityPrivilegeGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colsecurityPrivilegeName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridControlSecurityUserAccount = new DevExpress.XtraGrid.GridControl();
            this.bindingSourceSecurityUserAccounts = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewSecurityUserAccount = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colselected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditSelected = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colaccountName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.simpleButtonUserEdit = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDeleteUser = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAddUser = new DevExpress.XtraEditors.SimpleButton();
            this.listBoxControlUsers = new DevExpress.XtraEditors.ListBoxControl();
            this.bindingSourceSecurityUsers = new System.Windows.Forms.BindingSource(this.components);
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tabbedControlGroup1 = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlGroupUserAccounts = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemRestoreClosedAccount = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupUserList = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemCreateSQLLogin = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemCreateWindowsLogin = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlSecurityUserPriv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSecurityUserPriv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSecurityUserPriv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlSecurityUserAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSecurityUserAccounts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSecurityUserAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditSelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControlUsers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSecurityUsers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupUserAccounts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRestoreClosedAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupUserList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCreateSQLLogin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCreateWindowsLogin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.simpleButtonRestoreClosedAccount);
            this.layoutControlMain.Controls.Add(this.simpleButtonCreateWindowsLogin);
            this.layoutControlMain.Controls.Add(this.simpleButtonCreateSQLLogin);
            this.layoutControlMain.Controls.Add(this.gridControlSecurityUserPriv);
            this.layoutControlMain.Controls.Add(this.gridControlSecurityUserAccount);
            this.layoutControlMain.Controls.Add(this.simpleButtonUserEdit);
            this.layoutControlMain.Controls.Add(this.simpleButtonDeleteUser);
            this.layoutControlMain.Controls.Add(this.simpleButtonAddUser);
            this.layoutControlMain.Controls.Add(this.listBoxControlUsers);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroup1;
            this.layoutControlMain.Size = new System.Drawing.Size(700, 500);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "layoutControl1";
            // 
            // simpleButtonRestoreClosedAccount
            // 
            this.simpleButtonRestoreClosedAccount.Location = new System.Drawing.Point(188, 454);
            this.simpleButtonRestoreClosedAccount.Name = "simpleButtonRestoreClosedAccount";
            this.simpleButtonRestoreClosedAccount.Size = new System.Drawing.Size(488, 22);
            this.simpleButtonRestoreClosedAccount.StyleController = this.layoutControlMain;
            this.simpleButtonRestoreClosedAccount.TabIndex = 14;
            this.simpleButtonRestoreClosedAccount.Text = "Przywróć zarchiwizowane konto";
            this.simpleButtonRestoreClosedAccount.Click += new System.EventHandler(this.simpleButtonRestoreClosedAccount_Click);
            // 
            // simpleButtonCreateWindowsLogin
            // 
            this.simpleButtonCreateWindowsLogin.Location = new System.Drawing.Point(24, 454);
            this.simpleButtonCreateWindowsLogin.Name = "simpleButtonCreateWindowsLogin";
            this.simpleButtonCreateWindowsLogin.Size = new System.Drawing.Size(136, 22);
            this.simpleButtonCreateWindowsLogin.StyleController = this.layoutControlMain;
            this.simpleButtonCreateWindowsLogin.TabIndex = 13;
            this.simpleButtonCreateWindowsLogin.Text = "Utwórz login Windows";
            this.simpleButtonCreateWindowsLogin.Click += new System.EventHandler(this.simpleButtonCreateWindowsLogin_Click);
            // 
            // simpleButtonCreateSQLLogin
            // 
            this.simpleButtonCreateSQLLogin.Location = new System.Drawing.Point(24, 428);
            this.simpleButtonCreateSQLLogin.Name = "simpleButtonCreateSQLLogin";
            this.simpleButtonCreateSQLLogin.Size = new System.Drawing.Size(136, 22);
            this.simpleButtonCreateSQLLogin.StyleController = this.layoutControlMain;
            this.simpleButtonCreateSQLLogin.TabIndex = 12;
            this.simpleButtonCreateSQLLogin.Text = "Utwórz login SQL";
            this.simpleButtonCreateSQLLogin.Click += new System.EventHandler(this.simpleButtonCreateSQLLogin_Click);
            // 
            // gridControlSecurityUserPriv
            // 
            this.gridControlSecurityUserPriv.DataMember = null;
            this.gridControlSecurityUserPriv.DataSource = this.bindingSourceSecurityUserPriv;
            this.gridControlSecurityUserPriv.Location = new System.Drawing.Point(188, 46);
            this.gridControlSecurityUserPriv.MainView = this.gridViewSecurityUserPriv;
            this.gridControlSecurityUserPriv.Name = "gridControlSecurityUserPriv";
            this.gridControlSecurityUserPriv.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gridControlSecurityUserPriv.Size = new System.Drawing.Size(488, 430);
            this.gridControlSecurityUserPriv.TabIndex = 11;
            this.gridControlSecurityUserPriv.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewSecurityUserPriv});
            // 
            // bindingSourceSecurityUserPriv
            // 
            this.bindingSourceSecurityUserPriv.DataSource = typeof(dorvaRel.ORM.Models.Security.SecurityUserPrivilegesList);
            // 
            // gridViewSecurityUserPriv
            // 
            this.gridViewSecurityUserPriv.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colselected1,
            this.colsecurityPrivilegePart,
            this.colsecurityPrivilegeGroup,
            this.colsecurityPrivilegeName});
            this.gridViewSecurityUserPriv.CustomizationFormBounds = new System.Drawing.Rectangle(828, 494, 208, 191);
            this.gridViewSecurityUserPriv.GridControl = this.gridControlSecurityUserPriv;
            this.gridViewSecurityUserPriv.GroupCount = 2;
            this.gridViewSecurityUserPriv.Name = "gridViewSecurityUserPriv";
            this.gridViewSecurityUserPriv.OptionsView.ShowColumnHeaders = false;
            this.gridViewSecurityUserPriv.OptionsView.ShowGroupPanel = false;
            this.gridViewSecurityUserPriv.OptionsView.ShowIndicator = false;
            this.gridViewSecurityUserPriv.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colsecurityPrivilegePart, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colsecurityPrivilegeGroup, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colsecurityPrivilegeName, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridViewSecurityUserPriv.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.gridViewSecurityUserPriv_CustomColumnSort);
            // 
            // colselected1
            // 
            this.colselected1.Caption = " ";
            this.colselected1.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colselected1.FieldName = "Selected";
            this.colselected1.Name = "colselected1";
            this.colselected1.Visible = true;
            this.colselected1.VisibleIndex = 0;
            this.colselected1.Width = 62;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.repositoryItemCheckEdit1_EditValueChanging);
            // 
            // colsecurityPrivilegePart
            // 
            this.colsecurityPrivilegePart.Caption = "Sekcja";
            this.colsecurityPrivilegePart.FieldName = "SecurityPrivilegePart";
            this.colsecurityPrivilegePart.Name = "colsecurityPrivilegePart";
            this.colsecurityPrivilegePart.OptionsColumn.AllowEdit = false;
            this.colsecurityPrivilegePart.OptionsColumn.ReadOnly = true;
            this.colsecurityPrivilegePart.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colsecurityPrivilegeGroup
            // 
            this.colsecurityPrivilegeGroup.Caption = "Grupa";
            this.colsecurityPrivilegeGroup.FieldName = "SecurityPrivilegeGroup";
            this.colsecurityPrivilegeGroup.Name = "colsecurityPrivilegeGroup";
            this.colsecurityPrivilegeGroup.OptionsColumn.AllowEdit = false;
            this.colsecurityPrivilegeGroup.OptionsColumn.ReadOnly = true;
            this.colsecurityPrivilegeGroup.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colsecurityPrivilegeName
            // 
            this.colsecurityPrivilegeName.Caption = "Nazwa";
            this.colsecurityPrivilegeName.FieldName = "SecurityPrivilegeName";
            this.colsecurityPrivilegeName.Name = "colsecurityPrivilegeName";
            this.colsecurityPrivilegeName.OptionsColumn.AllowEdit = false;
            this.colsecurityPrivilegeName.OptionsColumn.ReadOnly = true;
            this.colsecurityPrivilegeName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.colsecurityPrivilegeName.Visible = true;
            this.colsecurityPrivilegeName.VisibleIndex = 1;
            // 
            // gridControlSecurityUserAccount
            // 
            this.gridControlSecurityUserAccount.DataMember = null;
            this.gridControlSecurityUserAccount.DataSource = this.bindingSourceSecurityUserAccounts;
            this.gridControlSecurityUserAccount.Location = new System.Drawing.Point(188, 46);
            this.gridControlSecurityUserAccount.MainView = this.gridViewSecurityUserAccount;
            this.gridControlSecurityUserAccount.Name = "gridControlSecurityUserAccount";
            this.gridControlSecurityUserAccount.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEditSelected});
            this.gridControlSecurityUserAccount.Size = new System.Drawing.Size(488, 404);
            this.gridControlSecurityUserAccount.TabIndex = 10;
            this.gridControlSecurityUserAccount.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewSecurityUserAccount});
            // 
            // bindingSourceSecurityUserAccounts
            // 
            this.bindingSourceSecurityUserAccounts.DataSource = typeof(dorvaRel.ORM.Models.Security.SecurityUserAccountsList);
            // 
            // gridViewSecurityUserAccount
            // 
            this.gridViewSecurityUserAccount.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colselected,
            this.colaccountName});
            this.gridViewSecurityUserAccount.GridControl = this.gridControlSecurityUserAccount;
            this.gridViewSecurityUserAccount.Name = "gridViewSecurityUserAccount";
            this.gridViewSecurityUserAccount.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewSecurityUserAccount.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewSecurityUserAccount.OptionsView.ShowColumnHeaders = false;
            this.gridViewSecurityUserAccount.OptionsView.ShowGroupPanel = false;
            this.gridViewSecurityUserAccount.OptionsView.ShowIndicator = false;
            this.gridViewSecurityUserAccount.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridViewSecurityUserAccount_RowCellStyle);
            // 
            // colselected
            // 
            this.colselected.Caption = " ";
            this.colselected.ColumnEdit = this.repositoryItemCheckEditSelected;
            this.colselected.FieldName = "Selected";
            this.colselected.Name = "colselected";
            this.colselected.Visible = true;
            this.colselected.VisibleIndex = 0;
            this.colselected.Width = 31;
            // 
            // repositoryItemCheckEditSelected
            // 
            this.repositoryItemCheckEditSelected.AutoHeight = false;
            this.repositoryItemCheckEditSelected.Name = "repositoryItemCheckEditSelected";
            this.repositoryItemCheckEditSelected.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.repositoryItemCheckEditSelected_EditValueChanging);
            // 
            // colaccountName
            // 
            this.colaccountName.Caption = "Nazwa konta";
            this.colaccountName.FieldName = "AccountName";
            this.colaccountName.Name = "colaccountName";
            this.colaccountName.OptionsColumn.AllowEdit = false;
            this.colaccountName.OptionsColumn.ReadOnly = true;
            this.colaccountName.Visible = true;
            this.colaccountName.VisibleIndex = 1;
            this.colaccountName.Width = 397;
            // 
            // simpleButtonUserEdit
            // 
            this.simpleButtonUserEdit.Location = new System.Drawing.Point(24, 355);
            this.simpleButtonUserEdit.Name = "simpleButtonUserEdit";
            this.simpleButtonUserEdit.Size = new System.Drawing.Size(136, 22);
            this.simpleButtonUserEdit.StyleController = this.layoutControlMain;
            this.simpleButtonUserEdit.TabIndex = 9;
            this.simpleButtonUserEdit.Text = "Edytuj użytkownika";
            this.simpleButtonUserEdit.Click += new System.EventHandler(this.simpleButtonUserEdit_Click);
            // 
            // simpleButtonDeleteUser
            // 
            this.simpleButtonDeleteUser.Location = new System.Drawing.Point(24, 381);
            this.simpleButtonDeleteUser.Name = "simpleButtonDeleteUser";
            this.simpleButtonDeleteUser.Size = new System.Drawing.Size(136, 22);
            this.simpleButtonDeleteUser.StyleController = this.layoutControlMain;
            this.simpleButtonDeleteUser.TabIndex = 6;
            this.simpleButtonDeleteUser.Text = "Usuń użytkownika";
            this.simpleButtonDeleteUser.Click += new System.EventHandler(this.simpleButtonDeleteUser_Click);
            // 
            // simpleButtonAddUser
            // 
            this.simpleButtonAddUser.Location = new System.Drawing.Point(24, 329);
            this.simpleButtonAddUser.Name = "simpleButtonAddUser";
            this.simpleButtonAddUser.Size = new System.Drawing.Size(136, 22);
            this.simpleButtonAddUser.StyleController = this.layoutControlMain;
            this.simpleButtonAddUser.TabIndex = 5;
            this.simpleButtonAddUser.Text = "Dodaj użytkownika";
            this.simpleButtonAddUser.Click += new System.EventHandler(this.simpleButtonAddUser_Click);
            // 
            // listBoxControlUsers
            // 
            this.listBoxControlUsers.DataSource = this.bindingSourceSecurityUsers;
            this.listBoxControlUsers.DisplayMember = "SecurityUserName";
            this.listBoxControlUsers.Location = new System.Drawing.Point(24, 42);
            this.listBoxControlUsers.Name = "listBoxControlUsers";
            this.listBoxControlUsers.Size = new System.Drawing.Size(136, 283);
            this.listBoxControlUsers.StyleController = this.layoutControlMain;
            this.listBoxControlUsers.TabIndex = 4;
            this.listBoxControlUsers.ValueMember = "SecurityUserId";
            this.listBoxControlUsers.SelectedValueChanged += new System.EventHandler(this.listBoxControlUsers_SelectedValueChanged);
            // 
            // bindingSourceSecurityUsers
            // 
            this.bindingSourceSecurityUsers.DataSource = typeof(dorvaRel.ORM.Models.Security.SecurityUser);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "Root";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedControlGroup1,
            this.layoutControlGroupUserList});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(700, 500);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // tabbedControlGroup1
            // 
            this.tabbedControlGroup1.CustomizationFormText = "Uprawnienia";
            this.tabbedControlGroup1.Location = new System.Drawing.Point(164, 0);
            this.tabbedControlGroup1.Name = "tabbedControlGroup1";
            this.tabbedControlGroup1.SelectedTabPage = this.layoutControlGroupUserAccounts;
            this.tabbedControlGroup1.SelectedTabPageIndex = 0;
            this.tabbedControlGroup1.Size = new System.Drawing.Size(516, 480);
            this.tabbedControlGroup1.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupUserAccounts,
            this.layoutControlGroup2});
            this.tabbedControlGroup1.Text = "Uprawnienia";
            // 
            // layoutControlGroupUserAccounts
            // 
            this.layoutControlGroupUserAccounts.CustomizationFormText = "Rachunki bankowe";
            this.layoutControlGroupUserAccounts.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem4,
            this.layoutControlItemRestoreClosedAccount});
            this.layoutControlGroupUserAccounts.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupUserAccounts.Name = "layoutControlGroupUserAccounts";
            this.layoutControlGroupUserAccounts.Size = new System.Drawing.Size(492, 434);
            this.layoutControlGroupUserAccounts.Text = "Przypisane rachunki bankowe";
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.gridControlSecurityUserAccount;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(492, 408);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItemRestoreClosedAccount
            // 
            this.layoutControlItemRestoreClosedAccount.Control = this.simpleButtonRestoreClosedAccount;
            this.layoutControlItemRestoreClosedAccount.Location = new System.Drawing.Point(0, 408);
            this.layoutControlItemRestoreClosedAccount.Name = "layoutControlItemRestoreClosedAccount";
            this.layoutControlItemRestoreClosedAccount.Size = new System.Drawing.Size(492, 26);
            this.layoutControlItemRestoreClosedAccount.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemRestoreClosedAccount.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "Uprawnienia";
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem7});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(492, 434);
            this.layoutControlGroup2.Text = "Przypisane uprawnienia";
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.gridControlSecurityUserPriv;
            this.layoutControlItem7.CustomizationFormText = "layoutControlItem7";
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(492, 434);
            this.layoutControlItem7.TextLocation = DevExpress.Utils.Locations.Right;
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextVisible = false;
            // 
            // layoutControlGroupUserList
            // 
            this.layoutControlGroupUserList.CustomizationFormText = "Lista użytkowników";
            this.layoutControlGroupUserList.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.layoutControlItem6,
            this.layoutControlItemCreateSQLLogin,
            this.layoutControlItemCreateWindowsLogin,
            this.emptySpaceItem1});
            this.layoutControlGroupUserList.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupUserList.Name = "layoutControlGroupUserList";
            this.layoutControlGroupUserList.Size = new System.Drawing.Size(164, 480);
            this.layoutControlGroupUserList.Text = "Lista użytkowników";
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.listBoxControlUsers;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(140, 287);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.simpleButtonAddUser;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 287);
            this.layoutControlItem2.MaxSize = new System.Drawing.Size(140, 26);
            this.layoutControlItem2.MinSize = new System.Drawing.Size(140, 26);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(140, 26);
            this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.simpleButtonDeleteUser;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 339);
            this.layoutControlItem3.MaxSize = new System.Drawing.Size(140, 26);
            this.layoutControlItem3.MinSize = new System.Drawing.Size(140, 26);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(140, 26);
            this.layoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.simpleButtonUserEdit;
            this.layoutControlItem6.CustomizationFormText = "layoutControlItem6";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 313);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(140, 26);
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItemCreateSQLLogin
            // 
            this.layoutControlItemCreateSQLLogin.Control = this.simpleButtonCreateSQLLogin;
            this.layoutControlItemCreateSQLLogin.Location = new System.Drawing.Point(0, 386);
            this.layoutControlItemCreateSQLLogin.Name = "layoutControlItemCreateSQLLogin";
            this.layoutControlItemCreateSQLLogin.Size = new System.Drawing.Size(140, 26);
            this.layoutControlItemCreateSQLLogin.Text = "Utwórz login SQL";
            this.layoutControlItemCreateSQLLogin.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemCreateSQLLogin.TextVisible = false;
            // 
            // layoutControlItemCreateWindowsLogin
            // 
            this.layoutControlItemCreateWindowsLogin.Control = this.simpleButtonCreateWindowsLogin;
            this.layoutControlItemCreateWindowsLogin.Location = new System.Drawing.Point(0, 412);
            this.layoutControlItemCreateWindowsLogin.Name = "layoutControlItemCreateWindowsLogin";
            this.layoutControlItemCreateWindowsLogin.Size = new System.Drawing.Size(140, 26);
            this.layoutControlItemCreateWindowsLogin.Text = "Utwórz login Windows";
            this.layoutControlItemCreateWindowsLogin.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemCreateWindowsLogin.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 365);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(140, 21);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // XtraUserControlSecurityUserList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControlMain);
            this.Name = "XtraUserControlSecurityUserList";
            this.Size = new System.Drawing.Size(700, 500);
            this.Load += new System.EventHandler(this.XtraUserControlSecurityUserList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlSecurityUserPriv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSecurityUserPriv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSecurityUserPriv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlSecurityUserAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSecurityUserAccounts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSecurityUserAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditSelected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControlUsers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSecurityUsers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupUserAccounts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRestoreClosedAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupUserList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCreateSQLLogin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCreateWindowsLogin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDeleteUser;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAddUser;
        private DevExpress.XtraEditors.ListBoxControl listBoxControlUsers;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private System.Windows.Forms.BindingSource bindingSourceSecurityUsers;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupUserAccounts;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupUserList;
        private DevExpress.XtraEditors.SimpleButton simpleButtonUserEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private System.Windows.Forms.BindingSource bindingSourceSecurityUserAccounts;
        private DevExpress.XtraGrid.GridControl gridControlSecurityUserAccount;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewSecurityUserAccount;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraGrid.Columns.GridColumn colaccountName;
        private DevExpress.XtraGrid.Columns.GridColumn colselected;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditSelected;
        private DevExpress.XtraGrid.GridControl gridControlSecurityUserPriv;
        private System.Windows.Forms.BindingSource bindingSourceSecurityUserPriv;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewSecurityUserPriv;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraGrid.Columns.GridColumn colsecurityPrivilegeName;
        private DevExpress.XtraGrid.Columns.GridColumn colsecurityPrivilegeGroup;
        private DevExpress.XtraGrid.Columns.GridColumn colselected1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colsecurityPrivilegePart;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCreateSQLLogin;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCreateSQLLogin;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCreateWindowsLogin;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCreateWindowsLogin;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonRestoreClosedAccount;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemRestoreClosedAccount;
    }
}
