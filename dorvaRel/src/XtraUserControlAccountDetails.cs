/*
 * Provides a WinForms panel for adding or editing one account and its settings row. A caller may
 * call LoadData with an id before the control loads. Load then binds the group, provider and
 * currency lists, pre-selects values for a new account and caps input lengths. Each provider
 * change runs SetAccountProviderGUI, which sets the number field's caption, mask and help tooltip
 * and enables or disables the settings checkboxes. SaveData runs ValidateData first, then either
 * inserts the account, its settings row and a user link, or updates the account and updates or
 * inserts the settings row. The field _account is the shared state: null means adding, non-null
 * means editing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using dorvaRel.ORM;
using dorvaRel.UI;
using dorvaRel.Configuration;
using dorvaRel.UI.ERP;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using Account = dorvaRel.ORM.Models.MojeRachunki.Account;

namespace dorvaRel
{
    using dorvaRel.ORM.Models.MojeRachunki;
    /// <summary>
    /// This is the add/edit panel for one account. It covers account fields on the first tab and
    /// per-account settings on the second.
    /// </summary>
    public class XtraUserControlAccountDetails : MyXtraUserControl
    {
        /// <summary>
        /// Holds the record being edited, or null while adding. LoadData sets it, and so does the
        /// first successful SaveData. IsEdit, Item, ValidateData and SaveData all branch on whether
        /// it is null.
        /// </summary>
        private Account _account;

        /// <summary>
        /// Owns the three binding sources and the error provider created in InitializeComponent, so
        /// Dispose releases them through this container.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Hosts every editor on both tabs. Its LayoutVersion and LayoutUpgrade handler decide how
        /// a saved layout from an older build is migrated when it is restored.
        /// </summary>
        private LayoutControl layoutControlMain;
        /// <summary>
        /// Group picker bound to bindingSourceAccountGroup with AccountGroupId as its value. Its
        /// Standard text style lets the user type a name, and an unknown name reaches
        /// lookUpEditAccountGroup_ProcessNewValue.
        /// </summary>
        private LookUpEdit lookUpEditAccountGroup;
        /// <summary>
        /// Available funds and balance editors start at 0 from the designer. SaveData reads both
        /// with Convert.ToDecimal, and LoadData fills them from the stored record.
        /// </summary>
        private SpinEdit spinEditAvailableFunds;
        private SpinEdit spinEditBalance;
        private TextEdit textEditAccountName;
        private LayoutControlGroup layoutControlGroupMain;
        private BindingSource bindingSourceAccountGroup;
        /// <summary>
        /// Holds a bank account number or, for non-bank providers, a login, shop name or
        /// identifier. SetAccountProviderGUI changes its caption, mask and tooltip, and LoadData
        /// can lock it as read-only.
        /// </summary>
        private TextEdit textEditAccountNumber;
        /// <summary>
        /// Provider picker whose value is AccountProviderId. Every change of its EditValue runs
        /// SetAccountProviderGUI through the EditValueChanged handler.
        /// </summary>
        private LookUpEdit lookUpEditAccountProvider;
        private BindingSource bindingSourceAccountProvider;
        /// <summary>
        /// Shows error icons beside invalid fields. ValidateData sets or clears an entry for each
        /// field it checks, so an icon left from an earlier run disappears once that field passes.
        /// </summary>
        private DXErrorProvider dxErrorProvider1;
        /// <summary>
        /// This checkbox, the auto-download checkbox below it and
        /// checkEditAccountSettingsNotChecked are enabled and disabled together by
        /// EnableAccountManagedSettings.
        /// </summary>
        private CheckEdit checkEditAccountSettingsMonitoring;
        private CheckEdit checkEditAccountSettingsAutoDownloadTransactions;
        /// <summary>
        /// Tab 0 is the account details page and tab 1 is the settings page. Load and a failed
        /// ValidateData both switch back to tab 0.
        /// </summary>
        private TabbedControlGroup tabbedControlGroupMain;
        private LayoutControlGroup layoutControlGroupAccountSettings;
        private LayoutControlItem layoutControlItemAutodownload;
        private LayoutControlItem layoutControlItemMonitoring;
        private LayoutControlGroup layoutControlGroupAccount;
        private LayoutControlItem layoutControlItemAccountName;
        private LayoutControlItem layoutControlItemAccountNumber;
        private LayoutControlItem layoutControlItemAccountGroup;
        private LayoutControlItem layoutControlItemAccountProvider;
        private LayoutControlItem layoutControlItemBalance;
        private LayoutControlItem layoutControlItemAvailableFunds;
        private EmptySpaceItem emptySpaceItem1;
        private EmptySpaceItem emptySpaceItem2;
        /// <summary>
        /// Currency picker whose display and value are both CurrencyCode. Code therefore casts its
        /// EditValue to string, and a null value is treated as PLN.
        /// </summary>
        private LookUpEdit lookUpEditAccountCurrency;
        private LayoutControlItem layoutControlItemAccountCurrency;
        private BindingSource bindingSourceAccountCurrency;
        private CheckEdit checkEditAccountSettingsNotChecked;
        private LayoutControlItem layoutControlItemNotChecked;
        /// <summary>
        /// Free-text settings string saved as AccountSettingsCustom. The user can type into it
        /// directly, and the Set button appends entries chosen from lookUpEditCustomSettings.
        /// </summary>
        private TextEdit textEditAccountSettingsCustom;
        private LayoutControlItem layoutControlItemAccountSettingsCustom;
        private EmptySpaceItem emptySpaceItemAccountSettingsCustomBefore;
        /// <summary>
        /// Picker over the fixed list built in FillData. Its value is the key=value text that the
        /// Set button appends to textEditAccountSettingsCustom.
        /// </summary>
        private LookUpEdit lookUpEditCustomSettings;
        /// <summary>
        /// Layout items for the settings picker and its button. For layouts saved by older builds,
        /// layoutControlMain_LayoutUpgrade inserts them into the restored layout.
        /// </summary>
        private LayoutControlItem layoutControlItemCustomSettingsList;
        private SimpleButton simpleButtonCustomSettingsSet;
        private LayoutControlItem layoutControlItemCustomSettingsSet;

        /// <summary>
        /// Builds the controls only. No repository call happens until Load, so a caller can run
        /// LoadData between construction and display.
        /// </summary>
        public XtraUserControlAccountDetails()
        {
            // Besides creating the editors, InitializeComponent wires Load, LayoutUpgrade,
            // ProcessNewValue, both EditValueChanged handlers and the button click. No handler is
            // attached anywhere else in this class.
            InitializeComponent();
        }

        /// <summary>
        /// FillData must run before SetDefaults, because SetDefaults reads the lists bound in
        /// FillDictionaries. Nothing is loaded in the designer.
        /// </summary>
        private void XtraUserControlAccountDetails_Load(object sender, EventArgs e)
        {
            // In design mode the repository work and the tooltip change are skipped, but the tab
            // reset below still runs.
            if (!dorvaRelApp.IsDesignMode)
            {
                // Besides binding the three lookup lists, FillData fills the custom-settings
                // picker, so the picker is empty until Load has run outside design mode.
                FillData();
                SetDefaults();
                // This runs after LoadData has already put the stored values in place, so the
                // limits apply only to what the user types afterwards.
                SetConstraints();
                // This changes the shared default tooltip controller, so the 10-second delay
                // applies to every control using it.
                ToolTipController.DefaultController.AutoPopDelay = 10000;
            }
            // The first tab is always opened, whatever tab a restored layout had selected.
            tabbedControlGroupMain.SelectedTabPageIndex = 0;
        }

        /// <summary>
        /// Pre-selects group, provider and currency for a new account only. Setting the provider
        /// EditValue raises EditValueChanged, so the caption, mask and checkbox state for that
        /// provider are applied at once.
        /// </summary>
        private void SetDefaults()
        {
            // Defaults apply only to new accounts and pick the first item of each list as returned
            // by the repository.
            if (!IsEdit)
            {
                // An empty group list leaves the editor null, and ValidateData later reports that
                // as a missing group.
                if (bindingSourceAccountGroup.List.Count > 0)
                {
                    // The key is assigned rather than the object because the editor's ValueMember
                    // is AccountGroupId.
                    AccountGroup accountGroup = (AccountGroup) bindingSourceAccountGroup.List[0];
                    lookUpEditAccountGroup.EditValue = accountGroup.AccountGroupId;
                }
                // An empty provider list leaves the provider null. SetAccountProviderGUI then
                // changes nothing, and ValidateData asks the user to pick a provider.
                if (bindingSourceAccountProvider.List.Count > 0)
                {
                    AccountProvider accountProvider = (AccountProvider)bindingSourceAccountProvider.List[0];
                    // This assignment runs SetAccountProviderGUI for the first provider in
                    // repository order.
                    lookUpEditAccountProvider.EditValue = accountProvider.AccountProviderId;
                }
                // PLN is the default currency. Validation and save also fall back to it when
                // nothing is selected.
                lookUpEditAccountCurrency.EditValue = "PLN";
            }
        }

        /// <summary>
        /// Caps how many characters can be typed into the name and number fields, using the limits
        /// defined on the ORM column metadata.
        /// </summary>
        private void SetConstraints()
        {
            // These limits replace the designer MaxLength of 26 for the number field.
            textEditAccountName.Properties.MaxLength = ORM.Account.Columns.AccountNameMaxLength;
            textEditAccountNumber.Properties.MaxLength = ORM.Account.Columns.AccountNumberMaxLength;
        }

        /// <summary>
        /// A restored layout can bring back saved captions. Re-applying the provider UI afterwards
        /// keeps the number caption and mask in line with the selected provider.
        /// </summary>
        protected override void OnLayoutRestored()
        {
            base.OnLayoutRestored();
            SetAccountProviderGUI();
        }

        /// <summary>
        /// Item stays null for a new account until SaveData succeeds.
        /// </summary>
        public IAccount.IAccount Item
        {
            // Returns the same object SaveData filled and handed to the repository, so after a
            // save the caller sees the stored record with the form's values.
            get { return _account; }
        }

        /// <summary>
        /// After a new account is saved, _account is set, so IsEdit turns true and a second save
        /// updates the account instead of adding it.
        /// </summary>
        public bool IsEdit
        {
            get { return _account != null; }
        }

        /// <summary>
        /// Call this before the control loads for editing. Load skips SetDefaults once _account is
        /// set.
        /// </summary>
        public void LoadData(int accountId)
        {
            // Loads the stored record, including the TimeStamp that ValidateData later compares
            // against the database to detect changes made by someone else.
            _account = dorvaRelRepository.Instance.AccountRep.GetAccountById(accountId);
            // Providers numbered above "no online banking" are linked providers. For them the
            // stored number identifies the account to that provider, so it is locked against
            // editing. AccountProviderId.Value throws if the loaded account has no provider.
            if (_account.AccountProviderId.Value > (int) AccountSettings.AccountProviders.BrakInternetowychBankowosciowychRachunkow)
            {
                // ReadOnly is set only here and never cleared in this class, so the number stays
                // locked for the life of the control even if the user switches the provider.
                textEditAccountNumber.Properties.ReadOnly = true;
            }
            textEditAccountName.EditValue = _account.AccountName;
            // The number is filled before the provider on purpose in effect: the provider
            // assignment below runs SetAccountProviderGUI, which can strip spaces from this loaded
            // text.
            textEditAccountNumber.EditValue = _account.AccountNumber;
            lookUpEditAccountGroup.EditValue = _account.AccountGroupId;
            // Assigning the stored provider raises EditValueChanged. For Tinkoff, Globehouse and
            // default providers this also removes spaces from the number just loaded, so a stored
            // "12 34" is shown as "1234".
            lookUpEditAccountProvider.EditValue = _account.AccountProviderId;
            spinEditBalance.EditValue = _account.AccountBalance;
            // These loaded values are what SaveData copies into the Prev fields when the account
            // is saved again.
            spinEditAvailableFunds.EditValue = _account.AccountAvailableFunds;
            // A stored null currency leaves the editor empty. Validation and saving then treat it
            // as PLN.
            lookUpEditAccountCurrency.EditValue = _account.AccountCurrency;

            int? securityUserId = null;
            // When individual settings are off, settings are read for a null user, meaning the
            // shared row.
            if (ConfigurationManager.Instance.GlobalSettings.EnableIndividualAccountsSettings)
            {
                securityUserId = dorvaRelRepository.Instance.CurrentLoggedSecurityUserId;
            }
            // Reads the row using the same account and user key that SaveData writes to, so each
            // user sees their own row when individual settings are on.
            AccountSettings accountSettings = dorvaRelRepository.Instance.AccountRep.GetAccountSettingsByAccountId(_account.AccountId, securityUserId);

            // Missing settings leave the checkboxes at their designer defaults.
            if (accountSettings != null)
            {
                checkEditAccountSettingsMonitoring.Checked = accountSettings.AccountSettingsMonitored;
                checkEditAccountSettingsAutoDownloadTransactions.Checked = accountSettings.AccountSettingsAutoDownloadTransactions;
                checkEditAccountSettingsNotChecked.Checked = accountSettings.AccountSettingsNotChecked;
                // A null custom string is shown as empty, matching what SaveData stores.
                textEditAccountSettingsCustom.EditValue = accountSettings.AccountSettingsCustom ?? "";
            }
        }

        /// <summary>
        /// This is also called after adding a group, so it must be safe to repeat.
        /// </summary>
        private void FillDictionaries()
        {
            // Each call replaces the whole DataSource with fresh lists from the repository, so the
            // editors rebind and a group added since the last call appears.
            bindingSourceAccountGroup.DataSource = dorvaRelRepository.Instance.AccountRep.GetAccountGroupList();
            // The dropdown sorts providers by name for display. SetDefaults, however, reads
            // List[0] of this binding source, which is the repository's first item and may not be
            // the first one shown.
            bindingSourceAccountProvider.DataSource = dorvaRelRepository.Instance.AccountRep.GetAccountProviderList();
            //listę walut
            bindingSourceAccountCurrency.DataSource = dorvaRelRepository.Instance.AccountRep.GetAccountCurrencyList();
        }

        /// <summary>
        /// Binds the lookups, then builds the fixed catalog of custom setting entries offered in
        /// the settings picker.
        /// </summary>
        private void FillData()
        {
            //Wypełnienie słowników
            FillDictionaries();

            // Item1 is the shown description and Item2 the key=value text that the Set button
            // appends.
            var customSettingsList = new List<Tuple<string, string>>();

            // Each tuple pairs a display text with the exact fragment appended to the custom
            // settings string. Editing Item2 here changes what gets stored.
            customSettingsList.Add(new Tuple<string, string>("Ogranicz import operacji do ostatnich 31 dni", "ImportMaxPeriod=31"));
            customSettingsList.Add(new Tuple<string, string>("Ogranicz przedział dat importowanych operacji do 31 dni", "ImportMaxRange=31"));
            customSettingsList.Add(new Tuple<string, string>("Przesuń domyślną datę 'od' importu o 3 dni wstecz", "ImportPeriodOffset=3"));
            // This fragment is appended as literal text. Nothing in this control expands the date
            // pattern it contains.
            customSettingsList.Add(new Tuple<string, string>("Określona data 'do' importu (np. DZIŚ-1)", "ImportCustomDateTo=yyyy-MM-dd-1"));
            customSettingsList.Add(new Tuple<string, string>("Zmień znak kwot importowanych operacji na przeciwny", "TransactionAmountImportSign=-1"));
            // This entry and the next use the same key with opposite values. The Set button does
            // not remove an earlier entry, so both can end up in the text.
            customSettingsList.Add(new Tuple<string, string>("Źródło operacji jest w kolejności od najnowszej do najstarszej", "ImportTransactionsInReverseOrder=True"));
            customSettingsList.Add(new Tuple<string, string>("Źródło operacji jest w kolejności od najstarszej do najnowszej", "ImportTransactionsInReverseOrder=False"));
            customSettingsList.Add(new Tuple<string, string>("Wyznaczaj operacje do importu na podstawie numeru referencyjnego", "QualifyTransactionsByRefNumber=True"));
            customSettingsList.Add(new Tuple<string, string>("Wyłącz mechanizm detekcji duplikatów operacji", "DisableUniqueTransactionDetection=True"));
            customSettingsList.Add(new Tuple<string, string>("Oznacz jako rachunek karty kredytowej", "AccountType=CreditCard"));

            // A plain list of tuples serves as the data source. Tuples expose Item1 and Item2 as
            // properties, which is what DisplayMember, ValueMember and the designer's picker
            // columns name.
            lookUpEditCustomSettings.Properties.DataSource = customSettingsList;
            lookUpEditCustomSettings.Properties.DisplayMember = "Item1";
            // EditValue therefore becomes the key=value string, not the description.
            // simpleButtonCustomSettingsSet_Click relies on that.
            lookUpEditCustomSettings.Properties.ValueMember = "Item2";
        }

        /// <summary>
        /// Checks concurrency, name, provider-specific identifier, archive, uniqueness and then
        /// group, setting or clearing each field's error icon. It is public so a caller can
        /// validate without saving. It also shows message boxes and may restore an archived
        /// account, so calling it is not free of side effects.
        /// </summary>
        public bool ValidateData()
        {
            // This is an optimistic concurrency check against the stored TimeStamp. It returns at
            // once, so field errors are not refreshed when another user has changed the record.
            if (IsEdit && !dorvaRelRepository.Instance.AccountRep.IsAccountUpToDate(_account.AccountId, _account.TimeStamp))
            {
                // The message goes through the shared ErrorSink. The field icons keep whatever
                // state the previous validation left.
                ErrorSink.Instance.ShowError("Rachunek został zmodyfikowany przez innego użytkownika.");
                return false;
            }

            // This flag collects failures so every field gets its icon in a single pass. Only the
            // concurrency and license checks leave early.
            bool result = true;
            // The name is checked after trimming, so whitespace alone counts as empty.
            if (textEditAccountName.Text.Trim().Length < 1)
            {
                dxErrorProvider1.SetError(textEditAccountName, "Podaj nazwę rachunku");
                result = false;
            }
            else
            {
                dxErrorProvider1.SetError(textEditAccountName, String.Empty);
            }
            // A null provider skips every number check.
            if (lookUpEditAccountProvider.EditValue == null)
            {
                dxErrorProvider1.SetError(lookUpEditAccountProvider, "Wybierz bank");
                result = false;
            }
            else
            {
                dxErrorProvider1.SetError(lookUpEditAccountProvider, String.Empty);

                // ValueMember is AccountProviderId, so the boxed id is converted back to int for
                // the comparisons against the provider enum below.
                int accountProviderId = Convert.ToInt32(lookUpEditAccountProvider.EditValue);

                // Only linked providers get number checks, the license check, and the archive and
                // uniqueness lookups. A manual account passes with any text, including an empty
                // one.
                if (accountProviderId > (int) AccountSettings.AccountProviders.BrakInternetowychBankowosciowychRachunkow)
                {
                    // This returns false before the group check and before the first tab is
                    // selected. The user sees only this message.
                    if (!ConfigurationManager.Instance.LicenseSettings.IsRegisteredVersion)
                    {
                        ErrorSink.Instance.ShowInformation("Aby dodać rachunek powiązany z bankowością internetową, poproś o wygenerowanie licencji testowej.");
                        return false;
                    }

                    // Each non-bank provider below requires only a non-empty identifier. The
                    // messages differ to match the caption set in SetAccountProviderGUI.
                    if (accountProviderId == (int)AccountSettings.AccountProviders.Allegro)
                    {
                        if (textEditAccountNumber.Text.Length == 0)
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, "Podaj login użytkownika Allegro.pl");
                            result = false;
                        }
                        else
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, String.Empty);
                        }
                    }
                    else if (accountProviderId == (int)AccountSettings.AccountProviders.SimplePOS)
                    {
                        if (textEditAccountNumber.Text.Length == 0)
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, "Podaj nazwę sklepu");
                            result = false;
                        }
                        else
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, String.Empty);
                        }
                    }
                    else if (accountProviderId == (int)AccountSettings.AccountProviders.SimpleFakturaVat)
                    {
                        if (textEditAccountNumber.Text.Length == 0)
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, "Podaj nazwę sklepu");
                            result = false;
                        }
                        else
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, String.Empty);
                        }
                    }
                    else if (accountProviderId == (int)AccountSettings.AccountProviders.Sorbum)
                    {
                        if (textEditAccountNumber.Text.Length == 0)
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, "Podaj ID punktu sprzedaży");
                            result = false;
                        }
                        else
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, String.Empty);
                        }
                    }
                    else if (accountProviderId == (int)AccountSettings.AccountProviders.BlueMedia)
                    {
                        if (textEditAccountNumber.Text.Length == 0)
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, "Podaj identyfikator konta");
                            result = false;
                        }
                        else
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, String.Empty);
                        }
                    }
                    else if (accountProviderId == (int)AccountSettings.AccountProviders.SimpleCRM)
                    {
                        if (textEditAccountNumber.Text.Length == 0)
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, "Podaj nazwę sklepu");
                            result = false;
                        }
                        else
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, String.Empty);
                        }
                    }
                    else if (accountProviderId == (int)AccountSettings.AccountProviders.Lozaprodukt)
                    {
                        if (textEditAccountNumber.Text.Length == 0)
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, "Podaj identyfikator konta");
                            result = false;
                        }
                        else
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, String.Empty);
                        }
                    }
                    else if (accountProviderId == (int)AccountSettings.AccountProviders.Faktury)
                    {
                        if (textEditAccountNumber.Text.Length == 0)
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, "Podaj identyfikator sklepu");
                            result = false;
                        }
                        else
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, String.Empty);
                        }
                    }
                    else if (accountProviderId == (int)AccountSettings.AccountProviders.Smsapi)
                    {
                        if (textEditAccountNumber.Text.Length == 0)
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, "Podaj login użytkownika");
                            result = false;
                        }
                        else
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, String.Empty);
                        }
                    }
                    else if (accountProviderId == (int)AccountSettings.AccountProviders.Smsapi2)
                    {
                        if (textEditAccountNumber.Text.Length == 0)
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, "Podaj login użytkownika");
                            result = false;
                        }
                        else
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, String.Empty);
                        }
                    }
                    else if ((accountProviderId == (int)AccountSettings.AccountProviders.Paypal) || (accountProviderId == (int)AccountSettings.AccountProviders.PaypalKonto))
                    {
                        if (textEditAccountNumber.Text.Length == 0)
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, "Podaj email użytkownika");
                            result = false;
                        }
                        else
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, String.Empty);
                        }
                    }
                    else if (accountProviderId == (int)AccountSettings.AccountProviders.PayPro)
                    {
                        if (textEditAccountNumber.Text.Length == 0)
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, "Podaj identyfikator konta - merchant account id");
                            result = false;
                        }
                        else
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, String.Empty);
                        }
                    }
                    else if (accountProviderId == (int)AccountSettings.AccountProviders.Pocztapolska)
                    {
                        if (textEditAccountNumber.Text.Length == 0)
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, "Podaj identyfikator konta");
                            result = false;
                        }
                        else
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, String.Empty);
                        }
                    }
                    else if (accountProviderId == (int)AccountSettings.AccountProviders.Flukto)
                    {
                        if (textEditAccountNumber.Text.Length == 0)
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, "Podaj identyfikator konta");
                            result = false;
                        }
                        else
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, String.Empty);
                        }
                    }
                    else if (accountProviderId == (int)AccountSettings.AccountProviders.RevolutKonto)
                    {
                        if (textEditAccountNumber.Text.Length == 0)
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, "Podaj unikatową nazwę konta w Revolut");
                            result = false;
                        }
                        else
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, String.Empty);
                        }
                    }
                    else if (accountProviderId == (int)AccountSettings.AccountProviders.NatureCart)
                    {
                        if (textEditAccountNumber.Text.Length == 0)
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, "Podaj unikatową nazwę konta w Revolut");
                            result = false;
                        }
                        else
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, String.Empty);
                        }
                    }
                    else if (accountProviderId == (int)AccountSettings.AccountProviders.ZooplusKonto)
                    {
                        if (textEditAccountNumber.Text.Length == 0)
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, "Podaj unikatową nazwę konta (np. ID serwisu)");
                            result = false;
                        }
                        else
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, String.Empty);
                        }
                    }
                    else if (accountProviderId == (int)AccountSettings.AccountProviders.EmpirebankKonto)
                    {
                        if (textEditAccountNumber.Text.Length == 0)
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, "Podaj unikatową nazwę konta");
                            result = false;
                        }
                        else
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, String.Empty);
                        }
                    }
                    else if (accountProviderId == (int)AccountSettings.AccountProviders.Sellingo)
                    {
                        if (textEditAccountNumber.Text.Length == 0)
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, "Podaj nazwę sklepu");
                            result = false;
                        }
                        else
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, String.Empty);
                        }
                    }
                    else if (accountProviderId == (int)AccountSettings.AccountProviders.Comgateway)
                    {
                        if (textEditAccountNumber.Text.Length == 0)
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, "Podaj unikatową nazwę konta");
                            result = false;
                        }
                        else
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, String.Empty);
                        }
                    }
                    else if (accountProviderId == (int)AccountSettings.AccountProviders.Tinkoff)
                    {
                        // Tinkoff needs exactly 22 characters. This matches the \d{22} mask
                        // applied in SetAccountProviderGUI.
                        if (textEditAccountNumber.Text.Length != 22)
                        {
                            // Only a length of exactly 22 passes. For example, 21 or 26 characters
                            // both set the error.
                            dxErrorProvider1.SetError(textEditAccountNumber, "Podaj poprawny 22-cyfrowy numer rachunku");
                            result = false;
                        }
                        else
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, String.Empty);
                        }
                    }
                    else if (accountProviderId == (int)AccountSettings.AccountProviders.Globehouse)
                    {
                        if (textEditAccountNumber.Text.Length == 0)
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, "Podaj poprawny numer IBAN rachunku");
                            result = false;
                        }
                        else
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, String.Empty);
                        }
                    }
                    else if ((accountProviderId == (int)AccountSettings.AccountProviders.SantanderDSUZBankomatem) || (accountProviderId == (int)AccountSettings.AccountProviders.SantanderPrzelewy24) || (accountProviderId == (int)AccountSettings.AccountProviders.SantanderDSUZKartami))
                    {
                        // An unselected currency counts as PLN here, the same fallback SaveData
                        // uses when storing it.
                        if ((((string)lookUpEditAccountCurrency.EditValue) ?? "PLN") == "PLN")
                        {
                            // With PLN, two lengths are accepted: 26 for an account number and 16
                            // for a masked card number. For example, a 20-character entry fails
                            // with this message.
                            if ((textEditAccountNumber.Text.Length != 26) && (textEditAccountNumber.Text.Length != 16))
                            {
                                dxErrorProvider1.SetError(textEditAccountNumber, "Podaj poprawny 26-cyfrowy numer rachunku lub zamaskowany 16-cyfrowy numer karty kredytowej");
                                result = false;
                            }
                            else
                            {
                                dxErrorProvider1.SetError(textEditAccountNumber, String.Empty);
                            }
                        }
                        else
                        {
                            if (textEditAccountNumber.Text.Length == 0)
                            {
                                dxErrorProvider1.SetError(textEditAccountNumber, "Podaj poprawny numer rachunku IBAN");
                                result = false;
                            }
                            else
                            {
                                dxErrorProvider1.SetError(textEditAccountNumber, String.Empty);
                            }
                        }
                    }
                    else
                    {
                        // Every linked provider not named above is treated as a bank. With PLN the
                        // number must have exactly 26 characters; with any other currency it only
                        // has to be non-empty. For example, switching from PLN to EUR relaxes a
                        // 26-character rule to a non-empty rule.
                        if ((((string)lookUpEditAccountCurrency.EditValue) ?? "PLN") == "PLN")
                        {
                            if (textEditAccountNumber.Text.Length != 26)
                            {
                                dxErrorProvider1.SetError(textEditAccountNumber, "Podaj poprawny 26-cyfrowy numer rachunku");
                                result = false;
                            }
                            else
                            {
                                dxErrorProvider1.SetError(textEditAccountNumber, String.Empty);
                            }
                        }
                        else
                        {
                            if (textEditAccountNumber.Text.Length == 0)
                            {
                                dxErrorProvider1.SetError(textEditAccountNumber, "Podaj poprawny numer rachunku IBAN");
                                result = false;
                            }
                            else
                            {
                                dxErrorProvider1.SetError(textEditAccountNumber, String.Empty);
                            }
                        }
                    }

                    // The length checks above use the untrimmed Text. The archive and uniqueness
                    // lookups, and the saved value, use this trimmed form.
                    string accountNumber = textEditAccountNumber.Text.Trim();

                    // The archive lookup runs only when every earlier check passed, so it sees a
                    // well-formed number.
                    if (result)
                    {
                        // The archive search is keyed by the provider id together with the trimmed
                        // number.
                        if (dorvaRelRepository.Instance.AccountRep.IsAccountNumberInArchive(accountProviderId, accountNumber))
                        {
                            // The icon is set before the question is asked, so the error stays
                            // visible whatever the user answers.
                            dxErrorProvider1.SetError(textEditAccountNumber, "Podany rachunek znajduje się w archiwum.");
                            // Validation still fails even if the user agrees to restore. The
                            // restored account appears only after a restart, and this form never
                            // saves a second copy of it.
                            result = false;

                            // No is the default button, so pressing Enter does not restore an
                            // archived account.
                            if (XtraMessageBox.Show(this, "Rachunek o podanym numerze znajduje się w archiwum." + Environment.NewLine +
                                                          "Czy chcesz przywrócić rachunek z archiwum?" + Environment.NewLine + Environment.NewLine +
                                                          "Uwaga: aby zmiana odniosła skutek wymagany jest restart aplikacji.", "emSzmal 3", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            {
                                // The restore is written to the repository at once, inside
                                // validation and before any save of this form.
                                dorvaRelRepository.Instance.AccountRep.RestoreClosedAccountByNumber(accountProviderId, accountNumber);
                            }
                        }
                        else
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, String.Empty);
                        }
                    }

                    // The uniqueness check runs only after the archive check passed. An archived
                    // number reports the archive message, not a duplicate.
                    if (result)
                    {
                        // A new account passes -1 as its own id, so no existing account is
                        // excluded from the duplicate search.
                        if (!dorvaRelRepository.Instance.AccountRep.IsAccountNumberUnique((_account != null) ? _account.AccountId : -1, accountProviderId, accountNumber))
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, "Podaj unikatowy numer / identyfikator konta dla wybranej bankowości internetowej.");
                            // A duplicate leaves result false, so SaveData writes nothing.
                            result = false;
                        }
                        else
                        {
                            dxErrorProvider1.SetError(textEditAccountNumber, String.Empty);
                        }
                    }
                }
            }
            // The group is checked last. It is skipped only when the license check returned early.
            if (lookUpEditAccountGroup.EditValue == null)
            {
                dxErrorProvider1.SetError(lookUpEditAccountGroup, "Wybierz grupę");
                result = false;
            }
            else
            {
                dxErrorProvider1.SetError(lookUpEditAccountGroup, string.Empty);
            }

            // All fields that can be marked invalid sit on the first tab, so that tab is shown to
            // reveal the error icons.
            if (!result)
            {
                tabbedControlGroupMain.SelectedTabPageIndex = 0;
            }

            // SaveData treats false as do nothing, so a caller that needs feedback should call
            // this method itself.
            return result;
        }

        /// <summary>
        /// Writes the form into _account and then to the repository. A new account is added first,
        /// then its settings row, then its user link. An existing account is updated, then this
        /// user's settings row is updated or inserted.
        /// </summary>
        public void SaveData()
        {
            // SaveData validates on its own and silently does nothing when validation fails.
            // Callers get no return value and must check state another way.
            if (ValidateData())
            {
                bool isNew = false;
                // isNew is captured here because _account stops being null on the next line, after
                // which IsEdit can no longer tell a new account from an existing one.
                if (_account == null)
                {
                    isNew = true;
                    // From here on _account is non-null. If a repository call below throws, IsEdit
                    // already reports true and a retry would take the update path.
                    _account = new Account();
                }

                // The name and number are stored trimmed, matching the trimmed number used in the
                // lookups.
                _account.AccountName = textEditAccountName.Text.Trim();

                _account.AccountNumber = textEditAccountNumber.Text.Trim();

                // ValidateData rejected a null group, so this is the selected AccountGroupId.
                _account.AccountGroupId = Convert.ToInt32(lookUpEditAccountGroup.EditValue);
                int newAccountProviderId = Convert.ToInt32(lookUpEditAccountProvider.EditValue);

                // A new account has no provider yet, so the change confirmation only ever applies
                // when editing.
                if (_account.AccountProviderId != null)
                {
                    // An int compared with an int? that holds a value compares the numbers. For
                    // example, stored 5 and selected 5 means no prompt.
                    if (newAccountProviderId != _account.AccountProviderId)
                    {
                        // The confirmation is skipped when the new provider id is 1. Answering No
                        // keeps the old provider.
                        if (newAccountProviderId != (int)AccountSettings.AccountProviders.BrakInternetowychBankowosciowychRachunkow && XtraMessageBox.Show(this, "Czy na pewno chcesz zmienić skojarzony bank?" + Environment.NewLine + "Zmiana bankowości internetowej może powodować wystąpienie duplikatów już pobranych operacji." + Environment.NewLine + "Aby zmiana odniosła skutek wymagany jest restart aplikacji.", "emSzmal 3", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        {
                            // For example, with stored provider 5, the user picks 7 and answers
                            // No. Then 7 is dropped and 5 is written back to both the editor and
                            // the account.
                            newAccountProviderId = (int) _account.AccountProviderId;
                            // Writing EditValue raises EditValueChanged, which re-runs
                            // SetAccountProviderGUI so caption and mask match the restored
                            // provider.
                            lookUpEditAccountProvider.EditValue = newAccountProviderId;
                        }
                    }
                }
                // The id saved here is either the selection or the stored id that was kept after a
                // No.
                _account.AccountProviderId = newAccountProviderId;

                // Previous balance and funds are copied before being overwritten. A new account
                // has none to keep.
                if (!isNew)
                {
                    // These copies take the values that LoadData read, so a loaded balance of
                    // 100.00 changed to 150.00 saves Prev 100.00 and Balance 150.00. An unchanged
                    // balance makes Prev equal the current value.
                    _account.AccountPrevBalance = _account.AccountBalance;
                    _account.AccountPrevAvailableFunds = _account.AccountAvailableFunds;
                }

                // Convert.ToDecimal returns 0 for a null value, and the designer starts both spin
                // editors at 0, so an untouched new account stores 0 for both amounts.
                _account.AccountBalance = Convert.ToDecimal(spinEditBalance.EditValue);

                _account.AccountAvailableFunds = Convert.ToDecimal(spinEditAvailableFunds.EditValue);

                // A null currency is stored as PLN.
                _account.AccountCurrency = ((string) lookUpEditAccountCurrency.EditValue) ?? "PLN";

                if (isNew)
                {
                    // AddAccount runs before the settings and user link, which both read
                    // _account.AccountId after it.
                    dorvaRelRepository.Instance.AccountRep.AddAccount(_account);

                    // add account settings
                    AccountSettings accountSettings = new AccountSettings();

                    // The checkbox states are written even when the checkboxes are disabled for a
                    // manual provider.
                    accountSettings.AccountSettingsMonitored = checkEditAccountSettingsMonitoring.Checked;
                    accountSettings.AccountSettingsAutoDownloadTransactions = checkEditAccountSettingsAutoDownloadTransactions.Checked;
                    accountSettings.AccountSettingsNotChecked = checkEditAccountSettingsNotChecked.Checked;
                    // A non-string or null edit value is stored as an empty string.
                    accountSettings.AccountSettingsCustom = textEditAccountSettingsCustom.EditValue as string ?? "";

                    // With individual settings on, the settings row belongs to the logged user;
                    // otherwise a null user id marks a shared row.
                    int? securityUserId = null;
                    if (ConfigurationManager.Instance.GlobalSettings.EnableIndividualAccountsSettings)
                    {
                        securityUserId = dorvaRelRepository.Instance.CurrentLoggedSecurityUserId;
                    }
                    dorvaRelRepository.Instance.AccountRep.AddAccountSettings(_account.AccountId, accountSettings, securityUserId);
     
                    SecurityUserAccount securityUserAccount = new SecurityUserAccount();
                    securityUserAccount.AccountId = _account.AccountId;
                    // The account is always linked to the current user from SecurityManager,
                    // whether or not individual settings are enabled.
                    securityUserAccount.SecurityUserId = dorvaRelApp.SecurityManager.CurrentLoggedSecurityUser.SecurityUserId;
                    dorvaRelRepository.Instance.AccountRep.AddSecurityUserAccount(securityUserAccount);
                }
                else
                {
                    // Writes the loaded object with the changed fields. Its TimeStamp is the one
                    // ValidateData just compared.
                    dorvaRelRepository.Instance.AccountRep.UpdateAccount(_account);

                    // Records whether the settings row must be inserted instead of updated, since
                    // the lookup below may find nothing.
                    bool isAccountSettingsNew = false;
                    int? securityUserId = null;
                    if (ConfigurationManager.Instance.GlobalSettings.EnableIndividualAccountsSettings)
                    {
                        securityUserId = dorvaRelRepository.Instance.CurrentLoggedSecurityUserId;
                    }
                    // Uses the same lookup key as LoadData, so the row read here is the one the
                    // form displayed.
                    AccountSettings accountSettings = dorvaRelRepository.Instance.AccountRep.GetAccountSettingsByAccountId(_account.AccountId, securityUserId);
                    // When individual settings are on, this user may have no row yet for an
                    // existing account. It is created here instead of updated.
                    if (accountSettings == null)
                    {
                        isAccountSettingsNew = true;
                        accountSettings = new AccountSettings();
                    }

                    accountSettings.AccountSettingsMonitored = checkEditAccountSettingsMonitoring.Checked;
                    accountSettings.AccountSettingsAutoDownloadTransactions = checkEditAccountSettingsAutoDownloadTransactions.Checked;
                    accountSettings.AccountSettingsNotChecked = checkEditAccountSettingsNotChecked.Checked;
                    accountSettings.AccountSettingsCustom = textEditAccountSettingsCustom.EditValue as string ?? "";

                    if (isAccountSettingsNew)
                    {
                        dorvaRelRepository.Instance.AccountRep.AddAccountSettings(_account.AccountId, accountSettings, securityUserId);
                    }
                    else
                    {
                        // An existing row is updated in place with the four values just copied
                        // from the form.
                        dorvaRelRepository.Instance.AccountRep.UpdateAccountSettings(accountSettings);
                    }
                }
            }
        }

        /// <summary>
        /// Raised when the user types a group name that is not in the list. The group is inserted
        /// into the repository immediately, so it remains even if the account itself is never
        /// saved.
        /// </summary>
        private void lookUpEditAccountGroup_ProcessNewValue(object sender, ProcessNewValueEventArgs e)
        {
            // Only a non-blank typed name creates a group. A blank entry leaves Handled false, so
            // the editor does not accept it as a new value.
            string accountGroupName = e.DisplayValue.ToString().Trim();

            // For example, typing "  Savings " adds a group named "Savings", while typing only
            // spaces adds nothing.
            if (!String.IsNullOrEmpty(accountGroupName))
            {
                AccountGroup accountGroup = new AccountGroup();
                accountGroup.AccountGroupName = accountGroupName;
                dorvaRelRepository.Instance.AccountRep.AddAccountGroup(accountGroup);

                // The group list is reloaded so the new group is in the data source before the
                // editor looks the typed name up.
                FillDictionaries();
                // Handled tells the editor that the typed value has been taken care of, and the
                // editor then resolves it against the reloaded list.
                e.Handled = true;
            }
        }

        private void lookUpEditAccountProvider_EditValueChanged(object sender, EventArgs e)
        {
            // This also fires when code assigns EditValue, as SetDefaults, LoadData and the revert
            // in SaveData do, so the number field always follows the provider shown.
            SetAccountProviderGUI();
        }

        /// <summary>
        /// A null provider leaves caption, mask and the settings checkboxes untouched.
        /// </summary>
        private void SetAccountProviderGUI()
        {
            if (lookUpEditAccountProvider.EditValue != null)
            {
                // The previous help tooltip is cleared, because cases without one would otherwise
                // keep it.
                textEditAccountNumber.SuperTip = null;

                // The switch sets caption, mask and tooltip per provider. The identifier-style
                // branches clear any mask, and the bank-style branches also strip spaces from the
                // current text.
                int accountProviderId = Convert.ToInt32(lookUpEditAccountProvider.EditValue);

                switch (accountProviderId)
                {
                    // For this provider the caption becomes generic and no help tooltip is added,
                    // since the SuperTip was cleared above.
                    case (int)AccountSettings.AccountProviders.BrakInternetowychBankowosciowychRachunkow:
                    {
                        layoutControlItemAccountNumber.Text = "Identyfikator konta";
                        textEditAccountNumber.Properties.Mask.EditMask = string.Empty;
                        textEditAccountNumber.Properties.Mask.MaskType = MaskType.None;
                    
                        break;
                    }
                    // Both PayPal ids fall through to one branch with the same caption and
                    // tooltip.
                    case (int) AccountSettings.AccountProviders.PaypalKonto:
                    case (int)AccountSettings.AccountProviders.Paypal:
                    {
                        layoutControlItemAccountNumber.Text = "Identyfikator konta";
                        textEditAccountNumber.Properties.Mask.EditMask = string.Empty;
                        textEditAccountNumber.Properties.Mask.MaskType = MaskType.None;

                        MyXtraForm.CreateHelpSuperToolTipFor(textEditAccountNumber, "Podaj unikatowy identyfikator konta - np. adres e-mail skojarzony z kontem.");

                        break;
                    }
                    case (int)AccountSettings.AccountProviders.RevolutKonto:
                    {
                        layoutControlItemAccountNumber.Text = "Nazwa konta w Revolut";
                        textEditAccountNumber.Properties.Mask.EditMask = string.Empty;
                        textEditAccountNumber.Properties.Mask.MaskType = MaskType.None;

                        MyXtraForm.CreateHelpSuperToolTipFor(textEditAccountNumber, "Podaj unikatową nazwę konta zdefiniowaną w szczegółach konta Revolut.");

                        break;
                    }
                    case (int)AccountSettings.AccountProviders.EmpirebankKonto:
                    {
                        layoutControlItemAccountNumber.Text = "Nazwa konta";
                        textEditAccountNumber.Properties.Mask.EditMask = string.Empty;
                        textEditAccountNumber.Properties.Mask.MaskType = MaskType.None;

                        MyXtraForm.CreateHelpSuperToolTipFor(textEditAccountNumber, "Podaj unikatową nazwę konta.");

                        break;
                    }
                    case (int)AccountSettings.AccountProviders.PayPro:
                    {
                        layoutControlItemAccountNumber.Text = "Merchant Account Id";
                        textEditAccountNumber.Properties.Mask.EditMask = string.Empty;
                        textEditAccountNumber.Properties.Mask.MaskType = MaskType.None;

                        MyXtraForm.CreateHelpSuperToolTipFor(textEditAccountNumber, "Podaj unikatowy identyfikator konta - Merchant Account Id.");

                        break;
                    }
                    case (int)AccountSettings.AccountProviders.Pocztapolska:
                    {
                        layoutControlItemAccountNumber.Text = "Identyfikator konta";
                        textEditAccountNumber.Properties.Mask.EditMask = string.Empty;
                        textEditAccountNumber.Properties.Mask.MaskType = MaskType.None;

                        MyXtraForm.CreateHelpSuperToolTipFor(textEditAccountNumber, "Podaj unikatowy identyfikator konta.");

                        break;
                    }
                    case (int)AccountSettings.AccountProviders.Flukto:
                    {
                        layoutControlItemAccountNumber.Text = "Identyfikator konta";
                        textEditAccountNumber.Properties.Mask.EditMask = string.Empty;
                        textEditAccountNumber.Properties.Mask.MaskType = MaskType.None;

                        MyXtraForm.CreateHelpSuperToolTipFor(textEditAccountNumber, "Podaj unikatowy identyfikator konta.");

                        break;
                    }

                    case (int)AccountSettings.AccountProviders.SimplePOS:
                    {
                        layoutControlItemAccountNumber.Text = "Nazwa sklepu";
                        textEditAccountNumber.Properties.Mask.EditMask = string.Empty;
                        textEditAccountNumber.Properties.Mask.MaskType = MaskType.None;

                        MyXtraForm.CreateHelpSuperToolTipFor(textEditAccountNumber, "Podaj nazwę sklepu wyświetlaną w sekcji \"Punkt Płatności Sklep Internetowy\" w panelu administracyjnym.");

                        break;
                    }
                    case (int)AccountSettings.AccountProviders.SimpleFakturaVat:
                    {
                        layoutControlItemAccountNumber.Text = "Nazwa sklepu";
                        textEditAccountNumber.Properties.Mask.EditMask = string.Empty;
                        textEditAccountNumber.Properties.Mask.MaskType = MaskType.None;

                        MyXtraForm.CreateHelpSuperToolTipFor(textEditAccountNumber, "Podaj nazwę sklepu z panelu administracyjnego.");

                        break;
                    }

                    case (int)AccountSettings.AccountProviders.SimpleCRM:
                    {
                        layoutControlItemAccountNumber.Text = "Nazwa sklepu";
                        textEditAccountNumber.Properties.Mask.EditMask = string.Empty;
                        textEditAccountNumber.Properties.Mask.MaskType = MaskType.None;

                        MyXtraForm.CreateHelpSuperToolTipFor(textEditAccountNumber, "Podaj nazwę sklepu wyświetlaną w panelu administracyjnym.");

                        break;
                    }

                    case (int)AccountSettings.AccountProviders.Lozaprodukt:
                    {
                        layoutControlItemAccountNumber.Text = "Identyfikator konta";
                        textEditAccountNumber.Properties.Mask.EditMask = string.Empty;
                        textEditAccountNumber.Properties.Mask.MaskType = MaskType.None;

                        MyXtraForm.CreateHelpSuperToolTipFor(textEditAccountNumber, "Podaj unikatowy identyfikator konta.");

                        break;
                    }

                    case (int)AccountSettings.AccountProviders.Smsapi:
                    {
                        layoutControlItemAccountNumber.Text = "Identyfikator konta";
                        textEditAccountNumber.Properties.Mask.EditMask = string.Empty;
                        textEditAccountNumber.Properties.Mask.MaskType = MaskType.None;

                        MyXtraForm.CreateHelpSuperToolTipFor(textEditAccountNumber, "Podaj numeryczny identyfikator konta, tożsamy z ID sprzedawcy.");

                        break;
                    }

                    case (int)AccountSettings.AccountProviders.Sorbum:
                    {
                        layoutControlItemAccountNumber.Text = "Identyfikator punktu sprzedaży";
                        textEditAccountNumber.Properties.Mask.EditMask = string.Empty;
                        textEditAccountNumber.Properties.Mask.MaskType = MaskType.None;

                        MyXtraForm.CreateHelpSuperToolTipFor(textEditAccountNumber, "Podaj alfanumeryczny identyfikator konta, tożsamy z ID sklepu.");

                        break;
                    }

                    case (int)AccountSettings.AccountProviders.Smsapi2:
                    {
                        layoutControlItemAccountNumber.Text = "Identyfikator konta";
                        textEditAccountNumber.Properties.Mask.EditMask = string.Empty;
                        textEditAccountNumber.Properties.Mask.MaskType = MaskType.None;

                        MyXtraForm.CreateHelpSuperToolTipFor(textEditAccountNumber, "Podaj numeryczny identyfikator konta, tożsamy z loginem użytkownika.");

                        break;
                    }

                    case (int)AccountSettings.AccountProviders.BlueMedia:
                    {
                        layoutControlItemAccountNumber.Text = "Identyfikator konta";
                        textEditAccountNumber.Properties.Mask.EditMask = string.Empty;
                        textEditAccountNumber.Properties.Mask.MaskType = MaskType.None;

                        MyXtraForm.CreateHelpSuperToolTipFor(textEditAccountNumber, "Podaj numeryczny identyfikator konta z adresu panelu administracyjnego.");
                    
                        break;
                    }

                    case (int)AccountSettings.AccountProviders.Allegro:
                    {
                        layoutControlItemAccountNumber.Text = "Nazwa oraz waluta konta";
                        textEditAccountNumber.Properties.Mask.EditMask = string.Empty;
                        textEditAccountNumber.Properties.Mask.MaskType = MaskType.None;

                        MyXtraForm.CreateHelpSuperToolTipFor(textEditAccountNumber, "Podaj nazwę (login) oraz walutę konta.");

                        break;
                    }

                    case (int)AccountSettings.AccountProviders.Sellingo:
                    {
                        layoutControlItemAccountNumber.Text = "Nazwa sklepu";
                        textEditAccountNumber.Properties.Mask.EditMask = string.Empty;
                        textEditAccountNumber.Properties.Mask.MaskType = MaskType.None;

                        MyXtraForm.CreateHelpSuperToolTipFor(textEditAccountNumber, "Podaj nazwę sklepu wyświetlaną w sekcji \"Płatności elektroniczne\"->\"Moje sklepy\" w panelu administracyjnym.");
                        break;
                    }

                    case (int)AccountSettings.AccountProviders.Faktury:
                    {
                        layoutControlItemAccountNumber.Text = "Identyfikator sklepu";
                        textEditAccountNumber.Properties.Mask.EditMask = string.Empty;
                        textEditAccountNumber.Properties.Mask.MaskType = MaskType.None;

                        MyXtraForm.CreateHelpSuperToolTipFor(textEditAccountNumber, "Podaj numeryczny identyfikator sklepu wyświetlany na liście wyboru w panelu administracyjnym.");

                        break;
                    }

                    case (int)AccountSettings.AccountProviders.Comgateway:
                    {
                        layoutControlItemAccountNumber.Text = "Identyfikator konta";
                        textEditAccountNumber.Properties.Mask.EditMask = string.Empty;
                        textEditAccountNumber.Properties.Mask.MaskType = MaskType.None;

                        MyXtraForm.CreateHelpSuperToolTipFor(textEditAccountNumber, "Podaj unikatowy identyfikator konta.");

                        break;
                    }

                    case (int)AccountSettings.AccountProviders.Tinkoff:
                    {
                        // The text is cleaned before the RegEx mask is switched on, so the mask is
                        // applied to digits without spaces.
                        layoutControlItemAccountNumber.Text = "Numer rachunku";
                        // Spaces are stripped when switching to a numeric provider. A pasted "12
                        // 3456 ..." then fits the length checks and the mask.
                        textEditAccountNumber.Text = textEditAccountNumber.Text.Replace(" ", string.Empty);

                        // The RegEx mask lets only digits be typed, up to 22 of them. ValidateData
                        // separately requires exactly 22.
                        textEditAccountNumber.Properties.Mask.EditMask = @"\d{22}";
                        textEditAccountNumber.Properties.Mask.MaskType = MaskType.RegEx;

                        break;
                    }

                    case (int)AccountSettings.AccountProviders.Globehouse:
                    {
                        layoutControlItemAccountNumber.Text = "Numer rachunku";
                        // Spaces are stripped here too, but no mask is set, so IBAN letters stay
                        // allowed.
                        textEditAccountNumber.Text = textEditAccountNumber.Text.Replace(" ", string.Empty);
                        textEditAccountNumber.Properties.Mask.EditMask = string.Empty;
                        textEditAccountNumber.Properties.Mask.MaskType = MaskType.None;

                        break;
                    }

                    default:
                    {
                        // Every provider id not listed above lands here, including the bank
                        // providers and the Santander ones, so they share the caption "Numer
                        // rachunku".
                        layoutControlItemAccountNumber.Text = "Numer rachunku";
                        // Spaces are stripped and any mask from the previous provider is cleared.
                        textEditAccountNumber.Text = textEditAccountNumber.Text.Replace(" ", string.Empty);
                        textEditAccountNumber.Properties.Mask.EditMask = string.Empty;
                        textEditAccountNumber.Properties.Mask.MaskType = MaskType.None;
                        break;
                    }
                }

                // Monitoring, auto-download and skip-on-check apply only to linked providers, so a
                // manual account has them disabled. Their stored values are still saved unchanged.
                if (accountProviderId == (int)AccountSettings.AccountProviders.BrakInternetowychBankowosciowychRachunkow)
                {
                    EnableAccountManagedSettings(false);
                }
                else
                {
                    EnableAccountManagedSettings(true);
                }
            }
        }

        /// <summary>
        /// The chained assignment keeps the three checkboxes in the same enabled state.
        /// </summary>
        private void EnableAccountManagedSettings(bool enable)
        {
            // Disabling a checkbox does not change its Checked value, which SaveData still writes
            // to the settings row.
            checkEditAccountSettingsMonitoring.Enabled = 
                checkEditAccountSettingsAutoDownloadTransactions.Enabled = 
                checkEditAccountSettingsNotChecked.Enabled = 
                enable;
        }

        /// <summary>
        /// Each block upgrades a saved layout older than its threshold. A missing previous version
        /// becomes 0, so every step runs in order. A non-numeric previous version makes long.Parse
        /// throw.
        /// </summary>
        private void layoutControlMain_LayoutUpgrade(object sender, LayoutUpgradeEventArgs e)
        {
            // For example, a layout saved at version 2006271400 runs only the last two blocks,
            // because it is not below 1503291000 or 2006271400.
            long previousVersion = 0L;
            if (!String.IsNullOrEmpty(e.PreviousVersion))
            {
                previousVersion = long.Parse(e.PreviousVersion);
            }

            // The currency item is placed under available funds for layouts saved before it
            // existed.
            if (previousVersion < 1503291000L)
            {
                // RestoreFromCustomization moves an item out of the hidden customization list and
                // inserts it beside the given anchor item.
                layoutControlItemAccountCurrency.RestoreFromCustomization(layoutControlItemAvailableFunds, InsertType.Bottom);
            }

            // This threshold is strict, so a layout saved exactly at 2006271400 skips this block.
            if (previousVersion < 2006271400L)
            {
                // The custom-settings item is placed only when its anchor, the skip-on-check item,
                // is visible. Otherwise it stays in the customization list.
                if (layoutControlItemNotChecked.Visibility == LayoutVisibility.Always)
                {
                    layoutControlItemAccountSettingsCustom.RestoreFromCustomization(layoutControlItemNotChecked, InsertType.Bottom);
                }
            }

            // Each item is attached to layoutControlMain before it is restored, so it belongs to
            // this layout when it is inserted.
            if (previousVersion < 2202261000L)
            {
                // dodanie layoutControlItemCustomSettingsList
                layoutControlItemCustomSettingsList.Owner = layoutControlMain;
                // A non-null Parent means the custom-settings text item is placed, either by the
                // block above or by the saved layout. Otherwise the picker stays hidden.
                if (layoutControlItemAccountSettingsCustom.Parent != null)
                {
                    layoutControlItemCustomSettingsList.RestoreFromCustomization(layoutControlItemAccountSettingsCustom, InsertType.Bottom);
                }

                // dodanie layoutControlItemCustomSettingsSet
                layoutControlItemCustomSettingsSet.Owner = layoutControlMain;
                // The button sits to the right of the list and depends on the list having been
                // placed first.
                if (layoutControlItemCustomSettingsList.Parent != null)
                {
                    layoutControlItemCustomSettingsSet.RestoreFromCustomization(layoutControlItemCustomSettingsList, InsertType.Right);
                }
            }

            if (previousVersion < 2401281000L)
            {
                // The button is hidden and placed again so older layouts get its current position
                // and caption. RestoreLayoutItemText is off, so the caption is set in code.
                layoutControlItemCustomSettingsSet.HideToCustomization();
                // The caption and its customization-form text are set together so both show the
                // same word.
                layoutControlItemCustomSettingsSet.CustomizationFormText = layoutControlItemCustomSettingsSet.Text = "Ustaw";

                layoutControlItemCustomSettingsSet.Owner = layoutControlMain;
                // This is the same guard as in the earlier block: without a placed picker there is
                // no anchor, so the button stays in the customization list.
                if (layoutControlItemCustomSettingsList.Parent != null)
                {
                    layoutControlItemCustomSettingsSet.RestoreFromCustomization(layoutControlItemCustomSettingsList, InsertType.Right);
                }
            }
        }

        /// <summary>
        /// This appends the chosen key=value plus ";". For example, "" becomes
        /// "ImportMaxPeriod=31;". A second click appends the same entry again.
        /// </summary>
        private void simpleButtonCustomSettingsSet_Click(object sender, EventArgs e)
        {
            if (lookUpEditCustomSettings.EditValue != null)
            {
                // A null or non-string value in the custom field starts from an empty string, so
                // the first click yields just the chosen entry and ";".
                string value = textEditAccountSettingsCustom.EditValue as string ?? "";
                value += (lookUpEditCustomSettings.EditValue ?? "") + ";";
                // Assigning EditValue replaces the whole text, and the user can still edit the
                // result by hand before saving.
                textEditAccountSettingsCustom.EditValue = value;
            }
        }

        private void lookUpEditCustomSettings_EditValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Follows the standard designer dispose pattern. Releasing components only when disposing
        /// is true keeps finalizer runs from touching other managed objects.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Releases the binding sources and the error provider that InitializeComponent
                // registered with this container.
                components.Dispose();
            }
            // Base disposal handles the child controls, including layoutControlMain and every
            // editor it hosts.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The LayoutVersion here must match the newest threshold in
        /// layoutControlMain_LayoutUpgrade, or saved layouts are not upgraded.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            layoutControlMain = new LayoutControl();
            simpleButtonCustomSettingsSet = new SimpleButton();
            lookUpEditCustomSettings = new LookUpEdit();
            textEditAccountSettingsCustom = new TextEdit();
            checkEditAccountSettingsNotChecked = new CheckEdit();
            lookUpEditAccountCurrency = new LookUpEdit();
            bindingSourceAccountCurrency = new BindingSource(components);
            checkEditAccountSettingsMonitoring = new CheckEdit();
            checkEditAccountSettingsAutoDownloadTransactions = new CheckEdit();
            lookUpEditAccountProvider = new LookUpEdit();
            bindingSourceAccountProvider = new BindingSource(components);
            textEditAccountNumber = new TextEdit();
            lookUpEditAccountGroup = new LookUpEdit();
            bindingSourceAccountGroup = new BindingSource(components);
            spinEditAvailableFunds = new SpinEdit();
            spinEditBalance = new SpinEdit();
            textEditAccountName = new TextEdit();
            layoutControlGroupMain = new LayoutControlGroup();
            tabbedControlGroupMain = new TabbedControlGroup();
            layoutControlGroupAccount = new LayoutControlGroup();
            layoutControlItemAccountName = new LayoutControlItem();
            layoutControlItemAccountNumber = new LayoutControlItem();
            layoutControlItemAccountGroup = new LayoutControlItem();
            layoutControlItemBalance = new LayoutControlItem();
            layoutControlItemAvailableFunds = new LayoutControlItem();
            emptySpaceItem1 = new EmptySpaceItem();
            layoutControlItemAccountProvider = new LayoutControlItem();
            layoutControlItemAccountCurrency = new LayoutControlItem();
            layoutControlGroupAccountSettings = new LayoutControlGroup();
            layoutControlItemAutodownload = new LayoutControlItem();
            layoutControlItemMonitoring = new LayoutControlItem();
            emptySpaceItem2 = new EmptySpaceItem();
            layoutControlItemNotChecked = new LayoutControlItem();
            layoutControlItemAccountSettingsCustom = new LayoutControlItem();
            emptySpaceItemAccountSettingsCustomBefore = new EmptySpaceItem();
            layoutControlItemCustomSettingsList = new LayoutControlItem();
            layoutControlItemCustomSettingsSet = new LayoutControlItem();
            dxErrorProvider1 = new DXErrorProvider(components);
            ((ISupportInitialize)(layoutControlMain)).BeginInit();
            layoutControlMain.SuspendLayout();
            ((ISupportInitialize)(lookUpEditCustomSettings.Properties)).BeginInit();
            ((ISupportInitialize)(textEditAccountSettingsCustom.Properties)).BeginInit();
            ((ISupportInitialize)(checkEditAccountSettingsNotChecked.Properties)).BeginInit();
            ((ISupportInitialize)(lookUpEditAccountCurrency.Properties)).BeginInit();
            ((ISupportInitialize)(bindingSourceAccountCurrency)).BeginInit();
            ((ISupportInitialize)(checkEditAccountSettingsMonitoring.Properties)).BeginInit();
            ((ISupportInitialize)(checkEditAccountSettingsAutoDownloadTransactions.Properties)).BeginInit();
            ((ISupportInitialize)(lookUpEditAccountProvider.Properties)).BeginInit();
            ((ISupportInitialize)(bindingSourceAccountProvider)).BeginInit();
            ((ISupportInitialize)(textEditAccountNumber.Properties)).BeginInit();
            ((ISupportInitialize)(lookUpEditAccountGroup.Properties)).BeginInit();
            ((ISupportInitialize)(bindingSourceAccountGroup)).BeginInit();
            ((ISupportInitialize)(spinEditAvailableFunds.Properties)).BeginInit();
            ((ISupportInitialize)(spinEditBalance.Properties)).BeginInit();
            ((ISupportInitialize)(textEditAccountName.Properties)).BeginInit();
            ((ISupportInitialize)(layoutControlGroupMain)).BeginInit();
            ((ISupportInitialize)(tabbedControlGroupMain)).BeginInit();
            ((ISupportInitialize)(layoutControlGroupAccount)).BeginInit();
            ((ISupportInitialize)(layoutControlItemAccountName)).BeginInit();
            ((ISupportInitialize)(layoutControlItemAccountNumber)).BeginInit();
            ((ISupportInitialize)(layoutControlItemAccountGroup)).BeginInit();
            ((ISupportInitialize)(layoutControlItemBalance)).BeginInit();
            ((ISupportInitialize)(layoutControlItemAvailableFunds)).BeginInit();
            ((ISupportInitialize)(emptySpaceItem1)).BeginInit();
            ((ISupportInitialize)(layoutControlItemAccountProvider)).BeginInit();
            ((ISupportInitialize)(layoutControlItemAccountCurrency)).BeginInit();
            ((ISupportInitialize)(layoutControlGroupAccountSettings)).BeginInit();
            ((ISupportInitialize)(layoutControlItemAutodownload)).BeginInit();
            ((ISupportInitialize)(layoutControlItemMonitoring)).BeginInit();
            ((ISupportInitialize)(emptySpaceItem2)).BeginInit();
            ((ISupportInitialize)(layoutControlItemNotChecked)).BeginInit();
            ((ISupportInitialize)(layoutControlItemAccountSettingsCustom)).BeginInit();
            ((ISupportInitialize)(emptySpaceItemAccountSettingsCustomBefore)).BeginInit();
            ((ISupportInitialize)(layoutControlItemCustomSettingsList)).BeginInit();
            ((ISupportInitialize)(layoutControlItemCustomSettingsSet)).BeginInit();
            ((ISupportInitialize)(dxErrorProvider1)).BeginInit();
            SuspendLayout();
            // 
            // layoutControlMain
            // 
            layoutControlMain.Controls.Add(simpleButtonCustomSettingsSet);
            layoutControlMain.Controls.Add(lookUpEditCustomSettings);
            layoutControlMain.Controls.Add(textEditAccountSettingsCustom);
            layoutControlMain.Controls.Add(checkEditAccountSettingsNotChecked);
            layoutControlMain.Controls.Add(lookUpEditAccountCurrency);
            layoutControlMain.Controls.Add(checkEditAccountSettingsMonitoring);
            layoutControlMain.Controls.Add(checkEditAccountSettingsAutoDownloadTransactions);
            layoutControlMain.Controls.Add(lookUpEditAccountProvider);
            layoutControlMain.Controls.Add(textEditAccountNumber);
            layoutControlMain.Controls.Add(lookUpEditAccountGroup);
            layoutControlMain.Controls.Add(spinEditAvailableFunds);
            layoutControlMain.Controls.Add(spinEditBalance);
            layoutControlMain.Controls.Add(textEditAccountName);
            layoutControlMain.Dock = DockStyle.Fill;
            layoutControlMain.LayoutVersion = "2401281000";
            layoutControlMain.Location = new Point(0, 0);
            layoutControlMain.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            layoutControlMain.Name = "layoutControlMain";
            layoutControlMain.OptionsCustomizationForm.EnableUndoManager = false;
            layoutControlMain.OptionsCustomizationForm.ShowLoadButton = false;
            layoutControlMain.OptionsCustomizationForm.ShowRedoButton = false;
            layoutControlMain.OptionsCustomizationForm.ShowSaveButton = false;
            layoutControlMain.OptionsCustomizationForm.ShowUndoButton = false;
            layoutControlMain.OptionsSerialization.RestoreLayoutItemCustomizationFormText = false;
            layoutControlMain.OptionsSerialization.RestoreLayoutItemText = false;
            layoutControlMain.Root = layoutControlGroupMain;
            layoutControlMain.Size = new Size(460, 386);
            layoutControlMain.TabIndex = 1;
            layoutControlMain.Text = "Okno";
            layoutControlMain.LayoutUpgrade += new LayoutUpgradeEventHandler(layoutControlMain_LayoutUpgrade);
            // 
            // simpleButtonCustomSettingsSet
            // 
            simpleButtonCustomSettingsSet.Location = new Point(341, 239);
            simpleButtonCustomSettingsSet.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            simpleButtonCustomSettingsSet.Name = "simpleButtonCustomSettingsSet";
            simpleButtonCustomSettingsSet.Size = new Size(88, 27);
            simpleButtonCustomSettingsSet.StyleController = layoutControlMain;
            simpleButtonCustomSettingsSet.TabIndex = 18;
            simpleButtonCustomSettingsSet.Text = "Ustaw";
            simpleButtonCustomSettingsSet.Click += new EventHandler(simpleButtonCustomSettingsSet_Click);
            // 
            // lookUpEditCustomSettings
            // 
            lookUpEditCustomSettings.Location = new Point(31, 239);
            lookUpEditCustomSettings.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            lookUpEditCustomSettings.Name = "lookUpEditCustomSettings";
            lookUpEditCustomSettings.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            lookUpEditCustomSettings.Properties.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo("Item1", "Opis", 300, FormatType.None, "", true, HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DefaultBoolean.Default),
                new LookUpColumnInfo("Item2", "Ustawienie", 160, FormatType.None, "", true, HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DefaultBoolean.Default)});
            lookUpEditCustomSettings.Properties.NullText = "";
            lookUpEditCustomSettings.Size = new Size(304, 22);
            lookUpEditCustomSettings.StyleController = layoutControlMain;
            lookUpEditCustomSettings.TabIndex = 17;
            lookUpEditCustomSettings.EditValueChanged += new EventHandler(lookUpEditCustomSettings_EditValueChanged);
            // 
            // textEditAccountSettingsCustom
            // 
            textEditAccountSettingsCustom.Location = new Point(31, 211);
            textEditAccountSettingsCustom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            textEditAccountSettingsCustom.Name = "textEditAccountSettingsCustom";
            textEditAccountSettingsCustom.Size = new Size(398, 22);
            textEditAccountSettingsCustom.StyleController = layoutControlMain;
            textEditAccountSettingsCustom.TabIndex = 16;
            // 
            // checkEditAccountSettingsNotChecked
            // 
            checkEditAccountSettingsNotChecked.Location = new Point(31, 110);
            checkEditAccountSettingsNotChecked.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            checkEditAccountSettingsNotChecked.Name = "checkEditAccountSettingsNotChecked";
            checkEditAccountSettingsNotChecked.Properties.Caption = "Pomiń rachunek przy sprawdzaniu sald na rachunkach";
            checkEditAccountSettingsNotChecked.Size = new Size(398, 20);
            checkEditAccountSettingsNotChecked.StyleController = layoutControlMain;
            checkEditAccountSettingsNotChecked.TabIndex = 15;
            // 
            // lookUpEditAccountCurrency
            // 
            lookUpEditAccountCurrency.Location = new Point(216, 226);
            lookUpEditAccountCurrency.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            lookUpEditAccountCurrency.Name = "lookUpEditAccountCurrency";
            lookUpEditAccountCurrency.Properties.Appearance.Options.UseTextOptions = true;
            lookUpEditAccountCurrency.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            lookUpEditAccountCurrency.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            lookUpEditAccountCurrency.Properties.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo("CurrencyCode", "Symbol waluty", 93, FormatType.None, "", true, HorzAlignment.Near, DevExpress.Data.ColumnSortOrder.None, DefaultBoolean.Default)});
            lookUpEditAccountCurrency.Properties.DataSource = bindingSourceAccountCurrency;
            lookUpEditAccountCurrency.Properties.DisplayMember = "CurrencyCode";
            lookUpEditAccountCurrency.Properties.NullText = "Wybierz symbol waluty";
            lookUpEditAccountCurrency.Properties.ValueMember = "CurrencyCode";
            lookUpEditAccountCurrency.Size = new Size(213, 22);
            lookUpEditAccountCurrency.StyleController = layoutControlMain;
            lookUpEditAccountCurrency.TabIndex = 14;
            // 
            // bindingSourceAccountCurrency
            // 
            bindingSourceAccountCurrency.AllowNew = false;
            bindingSourceAccountCurrency.DataSource = typeof(AccountCurrency);
            // 
            // checkEditAccountSettingsMonitoring
            // 
            checkEditAccountSettingsMonitoring.Location = new Point(31, 58);
            checkEditAccountSettingsMonitoring.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            checkEditAccountSettingsMonitoring.Name = "checkEditAccountSettingsMonitoring";
            checkEditAccountSettingsMonitoring.Properties.Caption = "Monitoruj rachunek bankowy";
            checkEditAccountSettingsMonitoring.Size = new Size(398, 20);
            checkEditAccountSettingsMonitoring.StyleController = layoutControlMain;
            checkEditAccountSettingsMonitoring.TabIndex = 13;
            // 
            // checkEditAccountSettingsAutoDownloadTransactions
            // 
            checkEditAccountSettingsAutoDownloadTransactions.Location = new Point(31, 84);
            checkEditAccountSettingsAutoDownloadTransactions.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            checkEditAccountSettingsAutoDownloadTransactions.Name = "checkEditAccountSettingsAutoDownloadTransactions";
            checkEditAccountSettingsAutoDownloadTransactions.Properties.Caption = "Automatycznie pobieraj historię operacji przy sprawdzaniu salda";
            checkEditAccountSettingsAutoDownloadTransactions.Size = new Size(398, 20);
            checkEditAccountSettingsAutoDownloadTransactions.StyleController = layoutControlMain;
            checkEditAccountSettingsAutoDownloadTransactions.TabIndex = 12;
            // 
            // lookUpEditAccountProvider
            // 
            lookUpEditAccountProvider.Location = new Point(216, 58);
            lookUpEditAccountProvider.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            lookUpEditAccountProvider.Name = "lookUpEditAccountProvider";
            lookUpEditAccountProvider.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            lookUpEditAccountProvider.Properties.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo("AccountProviderName", "Bankowość internetowa", 121, FormatType.None, "", true, HorzAlignment.Near, DevExpress.Data.ColumnSortOrder.Ascending, DefaultBoolean.True)});
            lookUpEditAccountProvider.Properties.DataSource = bindingSourceAccountProvider;
            lookUpEditAccountProvider.Properties.DisplayMember = "AccountProviderName";
            lookUpEditAccountProvider.Properties.NullText = "Wybierz skojarzony bank";
            lookUpEditAccountProvider.Properties.ValueMember = "AccountProviderId";
            lookUpEditAccountProvider.Size = new Size(213, 22);
            lookUpEditAccountProvider.StyleController = layoutControlMain;
            lookUpEditAccountProvider.TabIndex = 11;
            lookUpEditAccountProvider.EditValueChanged += new EventHandler(lookUpEditAccountProvider_EditValueChanged);
            // 
            // bindingSourceAccountProvider
            // 
            bindingSourceAccountProvider.DataSource = typeof(AccountProvider);
            // 
            // textEditAccountNumber
            // 
            textEditAccountNumber.Location = new Point(216, 114);
            textEditAccountNumber.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            textEditAccountNumber.Name = "textEditAccountNumber";
            textEditAccountNumber.Properties.MaxLength = 26;
            textEditAccountNumber.Size = new Size(213, 22);
            textEditAccountNumber.StyleController = layoutControlMain;
            textEditAccountNumber.TabIndex = 10;
            // 
            // lookUpEditAccountGroup
            // 
            lookUpEditAccountGroup.Location = new Point(216, 142);
            lookUpEditAccountGroup.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            lookUpEditAccountGroup.Name = "lookUpEditAccountGroup";
            lookUpEditAccountGroup.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            lookUpEditAccountGroup.Properties.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo("AccountGroupId", "Id", 106, FormatType.Numeric, "", false, HorzAlignment.Far, DevExpress.Data.ColumnSortOrder.None, DefaultBoolean.Default),
                new LookUpColumnInfo("AccountGroupName", "Nazwa grupy", 110, FormatType.None, "", true, HorzAlignment.Near, DevExpress.Data.ColumnSortOrder.Ascending, DefaultBoolean.True)});
            lookUpEditAccountGroup.Properties.DataSource = bindingSourceAccountGroup;
            lookUpEditAccountGroup.Properties.DisplayMember = "AccountGroupName";
            lookUpEditAccountGroup.Properties.NullText = "Podaj nazwę grupy";
            lookUpEditAccountGroup.Properties.TextEditStyle = TextEditStyles.Standard;
            lookUpEditAccountGroup.Properties.ValueMember = "AccountGroupId";
            lookUpEditAccountGroup.Size = new Size(213, 22);
            lookUpEditAccountGroup.StyleController = layoutControlMain;
            lookUpEditAccountGroup.TabIndex = 9;
            lookUpEditAccountGroup.ProcessNewValue += new ProcessNewValueEventHandler(lookUpEditAccountGroup_ProcessNewValue);
            // 
            // bindingSourceAccountGroup
            // 
            bindingSourceAccountGroup.DataSource = typeof(AccountGroup);
            // 
            // spinEditAvailableFunds
            // 
            spinEditAvailableFunds.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            spinEditAvailableFunds.Location = new Point(216, 198);
            spinEditAvailableFunds.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            spinEditAvailableFunds.Name = "spinEditAvailableFunds";
            spinEditAvailableFunds.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton()});
            spinEditAvailableFunds.Properties.DisplayFormat.FormatString = "0.00";
            spinEditAvailableFunds.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            spinEditAvailableFunds.Properties.EditFormat.FormatString = "0.00";
            spinEditAvailableFunds.Properties.EditFormat.FormatType = FormatType.Numeric;
            spinEditAvailableFunds.Properties.Mask.EditMask = "g";
            spinEditAvailableFunds.Size = new Size(213, 22);
            spinEditAvailableFunds.StyleController = layoutControlMain;
            spinEditAvailableFunds.TabIndex = 8;
            // 
            // spinEditBalance
            // 
            spinEditBalance.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            spinEditBalance.Location = new Point(216, 170);
            spinEditBalance.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            spinEditBalance.Name = "spinEditBalance";
            spinEditBalance.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton()});
            spinEditBalance.Properties.DisplayFormat.FormatString = "0.00";
            spinEditBalance.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            spinEditBalance.Properties.EditFormat.FormatString = "0.00";
            spinEditBalance.Properties.EditFormat.FormatType = FormatType.Numeric;
            spinEditBalance.Properties.Mask.EditMask = "g";
            spinEditBalance.Size = new Size(213, 22);
            spinEditBalance.StyleController = layoutControlMain;
            spinEditBalance.TabIndex = 7;
            // 
            // textEditAccountName
            // 
            textEditAccountName.Location = new Point(216, 86);
            textEditAccountName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            textEditAccountName.Name = "textEditAccountName";
            textEditAccountName.Size = new Size(213, 22);
            textEditAccountName.StyleController = layoutControlMain;
            textEditAccountName.TabIndex = 4;
            // 
            // layoutControlGroupMain
            // 
            layoutControlGroupMain.CustomizationFormText = "Okno";
            layoutControlGroupMain.EnableIndentsWithoutBorders = DefaultBoolean.True;
            layoutControlGroupMain.GroupBordersVisible = false;
            layoutControlGroupMain.Items.AddRange(new BaseLayoutItem[] {
                tabbedControlGroupMain});
            layoutControlGroupMain.Name = "layoutControlGroupMain";
            layoutControlGroupMain.Size = new Size(460, 386);
            layoutControlGroupMain.Text = "Okno";
            layoutControlGroupMain.TextVisible = false;
            // 
            // tabbedControlGroupMain
            // 
            tabbedControlGroupMain.CustomizationFormText = "Zakładki";
            tabbedControlGroupMain.Location = new Point(0, 0);
            tabbedControlGroupMain.Name = "tabbedControlGroupMain";
            tabbedControlGroupMain.SelectedTabPage = layoutControlGroupAccount;
            tabbedControlGroupMain.SelectedTabPageIndex = 0;
            tabbedControlGroupMain.Size = new Size(434, 360);
            tabbedControlGroupMain.TabPages.AddRange(new BaseLayoutItem[] {
                layoutControlGroupAccount,
                layoutControlGroupAccountSettings});
            // 
            // layoutControlGroupAccount
            // 
            layoutControlGroupAccount.CustomizationFormText = "Szczegóły rachunku";
            layoutControlGroupAccount.Items.AddRange(new BaseLayoutItem[] {
                layoutControlItemAccountName,
                layoutControlItemAccountNumber,
                layoutControlItemAccountGroup,
                layoutControlItemBalance,
                layoutControlItemAvailableFunds,
                emptySpaceItem1,
                layoutControlItemAccountProvider,
                layoutControlItemAccountCurrency});
            layoutControlGroupAccount.Location = new Point(0, 0);
            layoutControlGroupAccount.Name = "layoutControlGroupAccount";
            layoutControlGroupAccount.Size = new Size(404, 303);
            layoutControlGroupAccount.Text = "Szczegóły rachunku";
            // 
            // layoutControlItemAccountName
            // 
            layoutControlItemAccountName.Control = textEditAccountName;
            layoutControlItemAccountName.CustomizationFormText = "Nazwa rachunku";
            layoutControlItemAccountName.Location = new Point(0, 28);
            layoutControlItemAccountName.Name = "layoutControlItemAccountName";
            layoutControlItemAccountName.Size = new Size(404, 28);
            layoutControlItemAccountName.Text = "Nazwa rachunku";
            layoutControlItemAccountName.TextAlignMode = TextAlignModeItem.CustomSize;
            layoutControlItemAccountName.TextSize = new Size(180, 13);
            layoutControlItemAccountName.TextToControlDistance = 5;
            // 
            // layoutControlItemAccountNumber
            // 
            layoutControlItemAccountNumber.Control = textEditAccountNumber;
            layoutControlItemAccountNumber.CustomizationFormText = "Identyfikator rachunku";
            layoutControlItemAccountNumber.Location = new Point(0, 56);
            layoutControlItemAccountNumber.Name = "layoutControlItemAccountNumber";
            layoutControlItemAccountNumber.Size = new Size(404, 28);
            layoutControlItemAccountNumber.Text = "Identyfikator rachunku";
            layoutControlItemAccountNumber.TextAlignMode = TextAlignModeItem.CustomSize;
            layoutControlItemAccountNumber.TextSize = new Size(180, 13);
            layoutControlItemAccountNumber.TextToControlDistance = 5;
            // 
            // layoutControlItemAccountGroup
            // 
            layoutControlItemAccountGroup.Control = lookUpEditAccountGroup;
            layoutControlItemAccountGroup.CustomizationFormText = "Grupa";
            layoutControlItemAccountGroup.Location = new Point(0, 84);
            layoutControlItemAccountGroup.Name = "layoutControlItemAccountGroup";
            layoutControlItemAccountGroup.Size = new Size(404, 28);
            layoutControlItemAccountGroup.Text = "Grupa";
            layoutControlItemAccountGroup.TextAlignMode = TextAlignModeItem.CustomSize;
            layoutControlItemAccountGroup.TextSize = new Size(180, 13);
            layoutControlItemAccountGroup.TextToControlDistance = 5;
            // 
            // layoutControlItemBalance
            // 
            layoutControlItemBalance.Control = spinEditBalance;
            layoutControlItemBalance.CustomizationFormText = "Saldo";
            layoutControlItemBalance.Location = new Point(0, 112);
            layoutControlItemBalance.Name = "layoutControlItemBalance";
            layoutControlItemBalance.Size = new Size(404, 28);
            layoutControlItemBalance.Text = "Saldo";
            layoutControlItemBalance.TextAlignMode = TextAlignModeItem.CustomSize;
            layoutControlItemBalance.TextSize = new Size(180, 13);
            layoutControlItemBalance.TextToControlDistance = 5;
            // 
            // layoutControlItemAvailableFunds
            // 
            layoutControlItemAvailableFunds.Control = spinEditAvailableFunds;
            layoutControlItemAvailableFunds.CustomizationFormText = "Dostępne środki";
            layoutControlItemAvailableFunds.Location = new Point(0, 140);
            layoutControlItemAvailableFunds.Name = "layoutControlItemAvailableFunds";
            layoutControlItemAvailableFunds.Size = new Size(404, 28);
            layoutControlItemAvailableFunds.Text = "Dostępne środki";
            layoutControlItemAvailableFunds.TextAlignMode = TextAlignModeItem.CustomSize;
            layoutControlItemAvailableFunds.TextSize = new Size(180, 13);
            layoutControlItemAvailableFunds.TextToControlDistance = 5;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            emptySpaceItem1.Location = new Point(0, 196);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new Size(404, 107);
            emptySpaceItem1.TextSize = new Size(0, 0);
            // 
            // layoutControlItemAccountProvider
            // 
            layoutControlItemAccountProvider.Control = lookUpEditAccountProvider;
            layoutControlItemAccountProvider.CustomizationFormText = "Bankowość internetowa";
            layoutControlItemAccountProvider.Location = new Point(0, 0);
            layoutControlItemAccountProvider.Name = "layoutControlItemAccountProvider";
            layoutControlItemAccountProvider.Size = new Size(404, 28);
            layoutControlItemAccountProvider.Text = "Bankowość internetowa";
            layoutControlItemAccountProvider.TextAlignMode = TextAlignModeItem.CustomSize;
            layoutControlItemAccountProvider.TextSize = new Size(180, 13);
            layoutControlItemAccountProvider.TextToControlDistance = 5;
            // 
            // layoutControlItemAccountCurrency
            // 
            layoutControlItemAccountCurrency.Control = lookUpEditAccountCurrency;
            layoutControlItemAccountCurrency.CustomizationFormText = "Waluta";
            layoutControlItemAccountCurrency.Location = new Point(0, 168);
            layoutControlItemAccountCurrency.Name = "layoutControlItemAccountCurrency";
            layoutControlItemAccountCurrency.Size = new Size(404, 28);
            layoutControlItemAccountCurrency.Text = "Waluta";
            layoutControlItemAccountCurrency.TextAlignMode = TextAlignModeItem.CustomSize;
            layoutControlItemAccountCurrency.TextSize = new Size(180, 13);
            layoutControlItemAccountCurrency.TextToControlDistance = 5;
            // 
            // layoutControlGroupAccountSettings
            // 
            layoutControlGroupAccountSettings.CustomizationFormText = "Ustawienia rachunku";
            layoutControlGroupAccountSettings.Items.AddRange(new BaseLayoutItem[] {
                layoutControlItemAutodownload,
                layoutControlItemMonitoring,
                emptySpaceItem2,
                layoutControlItemNotChecked,
                layoutControlItemAccountSettingsCustom,
                emptySpaceItemAccountSettingsCustomBefore,
                layoutControlItemCustomSettingsList,
                layoutControlItemCustomSettingsSet});
            layoutControlGroupAccountSettings.Location = new Point(0, 0);
            layoutControlGroupAccountSettings.Name = "layoutControlGroupAccountSettings";
            layoutControlGroupAccountSettings.Size = new Size(404, 303);
            layoutControlGroupAccountSettings.Text = "Ustawienia rachunku";
            // 
            // layoutControlItemAutodownload
            // 
            layoutControlItemAutodownload.Control = checkEditAccountSettingsAutoDownloadTransactions;
            layoutControlItemAutodownload.CustomizationFormText = "Automatyczne pobieranie operacji";
            layoutControlItemAutodownload.Location = new Point(0, 26);
            layoutControlItemAutodownload.Name = "layoutControlItemAutodownload";
            layoutControlItemAutodownload.Size = new Size(404, 26);
            layoutControlItemAutodownload.Text = "Automatyczne pobieranie operacji";
            layoutControlItemAutodownload.TextSize = new Size(0, 0);
            layoutControlItemAutodownload.TextVisible = false;
            // 
            // layoutControlItemMonitoring
            // 
            layoutControlItemMonitoring.Control = checkEditAccountSettingsMonitoring;
            layoutControlItemMonitoring.CustomizationFormText = "Monitoruj rachunek";
            layoutControlItemMonitoring.Location = new Point(0, 0);
            layoutControlItemMonitoring.Name = "layoutControlItemMonitoring";
            layoutControlItemMonitoring.Size = new Size(404, 26);
            layoutControlItemMonitoring.Text = "Monitoruj rachunek";
            layoutControlItemMonitoring.TextSize = new Size(0, 0);
            layoutControlItemMonitoring.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            emptySpaceItem2.AllowHotTrack = false;
            emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            emptySpaceItem2.Location = new Point(0, 214);
            emptySpaceItem2.Name = "emptySpaceItem2";
            emptySpaceItem2.Size = new Size(404, 89);
            emptySpaceItem2.TextSize = new Size(0, 0);
            // 
            // layoutControlItemNotChecked
            // 
            layoutControlItemNotChecked.Control = checkEditAccountSettingsNotChecked;
            layoutControlItemNotChecked.CustomizationFormText = "Pomiń rachunek przy sprawdzaniu";
            layoutControlItemNotChecked.Location = new Point(0, 52);
            layoutControlItemNotChecked.Name = "layoutControlItemNotChecked";
            layoutControlItemNotChecked.Size = new Size(404, 26);
            layoutControlItemNotChecked.Text = "Pomiń rachunek przy sprawdzaniu";
            layoutControlItemNotChecked.TextSize = new Size(0, 0);
            layoutControlItemNotChecked.TextVisible = false;
            // 
            // layoutControlItemAccountSettingsCustom
            // 
            layoutControlItemAccountSettingsCustom.Control = textEditAccountSettingsCustom;
            layoutControlItemAccountSettingsCustom.Location = new Point(0, 134);
            layoutControlItemAccountSettingsCustom.Name = "layoutControlItemAccountSettingsCustom";
            layoutControlItemAccountSettingsCustom.Size = new Size(404, 47);
            layoutControlItemAccountSettingsCustom.Text = "Ustawienia zaawansowane (wymaga restartu aplikacji)";
            layoutControlItemAccountSettingsCustom.TextLocation = Locations.Top;
            layoutControlItemAccountSettingsCustom.TextSize = new Size(315, 16);
            // 
            // emptySpaceItemAccountSettingsCustomBefore
            // 
            emptySpaceItemAccountSettingsCustomBefore.AllowHotTrack = false;
            emptySpaceItemAccountSettingsCustomBefore.Location = new Point(0, 78);
            emptySpaceItemAccountSettingsCustomBefore.Name = "emptySpaceItemAccountSettingsCustomBefore";
            emptySpaceItemAccountSettingsCustomBefore.Size = new Size(404, 56);
            emptySpaceItemAccountSettingsCustomBefore.TextSize = new Size(0, 0);
            // 
            // layoutControlItemCustomSettingsList
            // 
            layoutControlItemCustomSettingsList.Control = lookUpEditCustomSettings;
            layoutControlItemCustomSettingsList.Location = new Point(0, 181);
            layoutControlItemCustomSettingsList.Name = "layoutControlItemCustomSettingsList";
            layoutControlItemCustomSettingsList.Size = new Size(310, 33);
            layoutControlItemCustomSettingsList.Text = "Lista ustawień zaawansowanych";
            layoutControlItemCustomSettingsList.TextSize = new Size(0, 0);
            layoutControlItemCustomSettingsList.TextVisible = false;
            // 
            // layoutControlItemCustomSettingsSet
            // 
            layoutControlItemCustomSettingsSet.Control = simpleButtonCustomSettingsSet;
            layoutControlItemCustomSettingsSet.ControlAlignment = ContentAlignment.MiddleCenter;
            layoutControlItemCustomSettingsSet.Location = new Point(310, 181);
            layoutControlItemCustomSettingsSet.Name = "layoutControlItemCustomSettingsSet";
            layoutControlItemCustomSettingsSet.Size = new Size(94, 33);
            layoutControlItemCustomSettingsSet.Text = "Ustaw";
            layoutControlItemCustomSettingsSet.TextSize = new Size(0, 0);
            layoutControlItemCustomSettingsSet.TextVisible = false;
            // 
            // dxErrorProvider1
            // 
            dxErrorProvider1.ContainerControl = this;
            // 
            // XtraUserControlAccountDetails
            // 
            AutoScaleDimensions = new SizeF(7F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(layoutControlMain);
            Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            Name = "XtraUserControlAccountDetails";
            Size = new Size(460, 386);
            Load += new EventHandler(XtraUserControlAccountDetails_Load);
            ((ISupportInitialize)(layoutControlMain)).EndInit();
            layoutControlMain.ResumeLayout(false);
            ((ISupportInitialize)(lookUpEditCustomSettings.Properties)).EndInit();
            ((ISupportInitialize)(textEditAccountSettingsCustom.Properties)).EndInit();
            ((ISupportInitialize)(checkEditAccountSettingsNotChecked.Properties)).EndInit();
            ((ISupportInitialize)(lookUpEditAccountCurrency.Properties)).EndInit();
            ((ISupportInitialize)(bindingSourceAccountCurrency)).EndInit();
            ((ISupportInitialize)(checkEditAccountSettingsMonitoring.Properties)).EndInit();
            ((ISupportInitialize)(checkEditAccountSettingsAutoDownloadTransactions.Properties)).EndInit();
            ((ISupportInitialize)(lookUpEditAccountProvider.Properties)).EndInit();
            ((ISupportInitialize)(bindingSourceAccountProvider)).EndInit();
            ((ISupportInitialize)(textEditAccountNumber.Properties)).EndInit();
            ((ISupportInitialize)(lookUpEditAccountGroup.Properties)).EndInit();
            ((ISupportInitialize)(bindingSourceAccountGroup)).EndInit();
            ((ISupportInitialize)(spinEditAvailableFunds.Properties)).EndInit();
            ((ISupportInitialize)(spinEditBalance.Properties)).EndInit();
            ((ISupportInitialize)(textEditAccountName.Properties)).EndInit();
            ((ISupportInitialize)(layoutControlGroupMain)).EndInit();
            ((ISupportInitialize)(tabbedControlGroupMain)).EndInit();
            ((ISupportInitialize)(layoutControlGroupAccount)).EndInit();
            ((ISupportInitialize)(layoutControlItemAccountName)).EndInit();
            ((ISupportInitialize)(layoutControlItemAccountNumber)).EndInit();
            ((ISupportInitialize)(layoutControlItemAccountGroup)).EndInit();
            ((ISupportInitialize)(layoutControlItemBalance)).EndInit();
            ((ISupportInitialize)(layoutControlItemAvailableFunds)).EndInit();
            ((ISupportInitialize)(emptySpaceItem1)).EndInit();
            ((ISupportInitialize)(layoutControlItemAccountProvider)).EndInit();
            ((ISupportInitialize)(layoutControlItemAccountCurrency)).EndInit();
            ((ISupportInitialize)(layoutControlGroupAccountSettings)).EndInit();
            ((ISupportInitialize)(layoutControlItemAutodownload)).EndInit();
            ((ISupportInitialize)(layoutControlItemMonitoring)).EndInit();
            ((ISupportInitialize)(emptySpaceItem2)).EndInit();
            ((ISupportInitialize)(layoutControlItemNotChecked)).EndInit();
            ((ISupportInitialize)(layoutControlItemAccountSettingsCustom)).EndInit();
            ((ISupportInitialize)(emptySpaceItemAccountSettingsCustomBefore)).EndInit();
            ((ISupportInitialize)(layoutControlItemCustomSettingsList)).EndInit();
            ((ISupportInitialize)(layoutControlItemCustomSettingsSet)).EndInit();
            ((ISupportInitialize)(dxErrorProvider1)).EndInit();
            ResumeLayout(false);
        }
    }
}
