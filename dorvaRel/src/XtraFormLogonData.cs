/*
 * Shows a modal dialog that collects a bank login, password, optional token, no-token flag and
 * user context for one account, prefilled from the account's session manager or else from its
 * stored account settings. A caller builds the form, optionally in manual mode, may call
 * SetAutoCancellation, and then must call LoadData before showing it, because Load builds
 * provider-specific help tips from that account and LoadData decides which rows are visible. On OK
 * the entered values go into the shared LogonData object and are passed to the session manager. If
 * the save box is checked they are also written to the settings record, with the password and
 * token encrypted, and the account is reloaded. Cancel and the optional timeout both close with a
 * Cancel result and leave LogonData unfilled. The no-token check box drives the token field
 * through a single-space placeholder that both the focus logic and the save path see.
 */
using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using dorvaRel.Classes;
using dorvaRel.Configuration;
using dorvaRel.ORM;
using dorvaRel.Properties;
using dorvaRel.SessionManager.Events.Classes;
using dorvaRel.SessionManager.Interfaces;
using dorvaRel.UI;

namespace dorvaRel
{
    using dorvaRel.ORM.Models.MojeRachunki;
    /// <summary>
    /// Keeps its designer-generated layout code in the same class, below the handlers; every
    /// control field at the end is created in InitializeComponent, which every constructor runs
    /// first.
    /// </summary>
    public class XtraFormLogonData : MyXtraForm
    {
        /// <summary>
        /// Set only through the bool constructor; the parameterless constructor leaves it false,
        /// which makes LoadData hide the same-for-other-banks option.
        /// </summary>
        private bool _manualMode;
        /// <summary>
        /// Read only in the Load handler; SetAutoCancellation is the only place that sets it to
        /// true.
        /// </summary>
        private bool _autoCancellation=false;
        /// <summary>
        /// Null until LoadData runs; the OK handler checks it and skips both storage steps while it
        /// is null, and the Account property returns it as is.
        /// </summary>
        private AccountManaged _account;
        /// <summary>
        /// Created once per form and handed out by LogonData; the OK handler overwrites its fields,
        /// so a caller holding the reference sees the entered values after an OK result.
        /// </summary>
        AuthenticationData _logonData = new AuthenticationData();

        /// <summary>
        /// InitializeComponent creates every control and wires the Load, Activated, click,
        /// CheckedChanged and Tick handlers, so nothing else in the class works before it has run.
        /// </summary>
        public XtraFormLogonData()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chaining to the parameterless constructor builds the controls first; the flag is stored
        /// afterwards and only read later by LoadData.
        /// </summary>
        public XtraFormLogonData(bool manualMode) : this()
        {
            _manualMode = manualMode;
        }

        /// <summary>
        /// Timer and tooltips are skipped in design mode.
        /// </summary>
        private void XtraFormLogonData_Load(object sender, EventArgs e)
        {
            if (!dorvaRelApp.IsDesignMode)
            {
                if (_autoCancellation)
                {
                    // The countdown starts when the form loads, using the interval from
                    // SetAutoCancellation or the designer's 300000 ms; the Tick handler ends it
                    // after the first tick.
                    timerAutoCancelation.Enabled = true;
                }
                // Tooltips are built here rather than in LoadData, so they use whatever account
                // LoadData stored before the form was shown.
                SetToolTips();
            }
        }

        /// <summary>
        /// Must be called before the form loads; the Load handler only starts the timer when the
        /// flag is set. Default 5 * 60 * 1000 = 300000 ms, five minutes.
        /// </summary>
        public void SetAutoCancellation(int milisec = 5 * 60 * 1000)
        {
            _autoCancellation = true;
            // The interval is in milliseconds, so SetAutoCancellation(30000) closes the dialog 30
            // seconds after it loads unless the user closes it first.
            timerAutoCancelation.Interval = milisec;
        }
        
        /// <summary>
        /// The timer is stopped first so it cancels the dialog only once.
        /// </summary>
        private void timerAutoCancelation_Tick(object sender, EventArgs e)
        {
            timerAutoCancelation.Enabled = false;
            // Goes through the same path as the Cancel button, so LogonData and the stored
            // settings are left untouched.
            Cancellation();
        }

        /// <summary>
        /// Does nothing when no account is set, and providers not listed get no help tip. Provider
        /// 73 is the only one with a tip on the token field as well.
        /// </summary>
        private void SetToolTips()
        {
            // This changes the shared default controller, so the 10000 ms (10 second) pop delay
            // applies to every tooltip using it, not only to this form.
            ToolTipController.DefaultController.AutoPopDelay = 10000;

            if (_account != null)
            {
                // AccountProviderId is nullable here; a null id matches no case, so no help tips
                // are created, just as for an unlisted id.
                switch (_account.AccountProviderId)
                {
                    case 56:
                        // Each case attaches a Polish help text to the context field only; several
                        // providers share identical texts, so changing one case does not change
                        // the others.
                        CreateHelpSuperToolTipFor(textEditUserContext, "Wypełnij pole kontekst cyfrowym identyfikatorem sklepu.");
                        break;
                    case 51:
                        CreateHelpSuperToolTipFor(textEditUserContext, "Podaj nazwę sklepu wyświetlaną w sekcji \"Płatności elektroniczne\"->\"Moje sklepy\" w panelu administracyjnym.\r\nJeśli pod jednym loginem masz dostęp do wielu firm, poprzedź nazwę sklepu id firmy i dwukropkiem, np. 256341:SklepTestowy.");
                        break;
                    case 49:
                        CreateHelpSuperToolTipFor(textEditUserContext, "Podaj numeryczny identyfikator konta, tożsamy z loginem użytkownika.");
                        break;
                    case 105:
                        CreateHelpSuperToolTipFor(textEditUserContext, "Wpisz dużą literę I, jeśli ten rachunek należy do rachunków indywidualnych.\r\nW przypadku rachunku firmowego podaj dużą literę F lub nazwę profilu firmowego.\r\nDotyczy użytkowników posiadających dostęp do więcej niż jednego profilu firmowego lub profilu indywidualnego i firmowego w serwisie transakcyjnym banku.");
                        break;
                    case 42:
                        CreateHelpSuperToolTipFor(textEditUserContext, "Podaj nazwę profilu, pod którym masz dostęp do tego rachunku.\r\nDotyczy użytkowników posiadających dostęp do więcej niż jednego profilu firmowego w serwisie transakcyjnym banku.");
                        break;
                    case 8:
                        CreateHelpSuperToolTipFor(textEditUserContext, "Podaj nazwę profilu, pod którym masz dostęp do tego rachunku.\r\nDotyczy użytkowników posiadających dostęp do więcej niż jednego profilu firmowego lub profilu indywidualnego i firmowego w serwisie transakcyjnym banku.");
                        break;
                    case 100:
                        CreateHelpSuperToolTipFor(textEditUserContext, "Podaj nazwę profilu, pod którym masz dostęp do tego rachunku.\r\nDotyczy użytkowników posiadających dostęp do więcej niż jednego profilu firmowego w serwisie transakcyjnym banku.");
                        break;
                    case 77:
                        CreateHelpSuperToolTipFor(textEditUserContext, "Jeśli posiadasz zarówno profil indywidualny i firmowy, podaj dużą literę F dla rachunków pochodzących z profilu firmowego oraz dużą literę I dla rachunków prywatnych.\r\nWpisz dużą literę O dla rachunków pochodzących z profilu GOoptima oraz dużą literę P dla profilu pełnomocnika.");
                        break;
                    case 33:
                        CreateHelpSuperToolTipFor(textEditUserContext, "Podaj alfanumeryczny identyfikator profilu firmy, pod którym masz dostęp do tego rachunku.\r\nDotyczy użytkowników posiadających dostęp do więcej niż jednego profilu firmowego w serwisie transakcyjnym banku.");
                        break;
                    case 29:
                        CreateHelpSuperToolTipFor(textEditUserContext, "Wpisz dużą literę I, jeśli ten rachunek należy do rachunków indywidualnych.\r\nW przypadku rachunku firmowego podaj dużą literę F.\r\nDotyczy użytkowników posiadających dostęp do więcej niż jednego profilu firmowego lub profilu indywidualnego i firmowego w serwisie transakcyjnym banku.");
                        break;
                    case 24:
                        CreateHelpSuperToolTipFor(textEditUserContext, "Wpisz dużą literę T, jeśli ten rachunek należy do indywidualnych \"produktów własnych\" lub dużą literę L, jeśli masz do niego dostęp w roli \"pełnomocnika\" .\r\nW przypadku rachunku firmowego podaj nazwę firmy wyświetlanej w zakładce „Profil firmowy” lub dużą literę F, jeśli masz dostęp tylko do jednego profilu firmowego.\r\nDotyczy użytkowników posiadających dostęp do więcej niż jednego profilu firmowego lub profilu indywidualnego i firmowego w serwisie transakcyjnym banku.");
                        break;
                    case 32:
                        CreateHelpSuperToolTipFor(textEditUserContext, "Podaj nazwę profilu, pod którym masz dostęp do tego rachunku, w postaci wyświetlanej na liście wyboru, przy logowaniu do serwisu BusinessPro.\r\nDotyczy użytkowników posiadających dostęp do więcej niż jednego profilu firmowego w serwisie transakcyjnym banku.");
                        break;
                    case 27:
                        CreateHelpSuperToolTipFor(textEditUserContext, "Podaj nazwę profilu, pod którym masz dostęp do tego rachunku.\r\nDotyczy użytkowników posiadających dostęp do więcej niż jednego profilu firmowego lub profilu indywidualnego i firmowego w serwisie transakcyjnym banku.");
                        break;
                    case 44:
                        CreateHelpSuperToolTipFor(textEditUserContext, "Wpisz dużą literę I, jeśli ten rachunek należy do rachunków indywidualnych.\r\nW przypadku rachunku firmowego podaj dużą literę F.\r\nDotyczy użytkowników posiadających dostęp do więcej niż jednego profilu firmowego lub profilu indywidualnego i firmowego w serwisie transakcyjnym banku.");
                        break;
                    case 15:
                        CreateHelpSuperToolTipFor(textEditUserContext, "Wpisz dużą literę I, jeśli ten rachunek należy do rachunków indywidualnych.\r\nW przypadku rachunku firmowego podaj dużą literę F lub nazwę profilu firmowego.\r\nDotyczy użytkowników posiadających dostęp do więcej niż jednego profilu firmowego lub profilu indywidualnego i firmowego w serwisie transakcyjnym banku.");
                        break;
                    case 65:
                        CreateHelpSuperToolTipFor(textEditUserContext, "Podaj nazwę profilu, pod którym masz dostęp do tego rachunku.\r\nDotyczy użytkowników posiadających dostęp do więcej niż jednego profilu firmowego w serwisie transakcyjnym banku.");
                        break;
                    case 106:
                        CreateHelpSuperToolTipFor(textEditUserContext, "Podaj nazwę profilu, pod którym masz dostęp do tego rachunku, w postaci wyświetlanej na liście wyboru, przy logowaniu do serwisu Alior Business.\r\nDotyczy użytkowników posiadających dostęp do więcej niż jednego profilu firmowego w serwisie transakcyjnym banku.");
                        break;
                    case 30:
                        CreateHelpSuperToolTipFor(textEditUserContext, "Podaj nazwę profilu, pod którym masz dostęp do tego rachunku.\r\nDotyczy użytkowników posiadających dostęp do więcej niż jednego profilu firmowego w serwisie transakcyjnym banku.");
                        break;
                    case 39:
                        CreateHelpSuperToolTipFor(textEditUserContext, "Wpisz dużą literę T, jeśli ten rachunek należy do indywidualnych \"produktów własnych\" lub dużą literę L, jeśli masz do niego dostęp w roli \"pełnomocnika\" .\r\nW przypadku rachunku firmowego podaj nazwę firmy wyświetlanej w zakładce „Profil firmowy” lub dużą literę F, jeśli masz dostęp tylko do jednego profilu firmowego.\r\nDotyczy użytkowników posiadających dostęp do więcej niż jednego profilu firmowego lub profilu indywidualnego i firmowego w serwisie transakcyjnym banku.");
                        break;
                    case 70:
                        CreateHelpSuperToolTipFor(textEditUserContext, "Podaj nazwę profilu, pod którym masz dostęp do tego rachunku.\r\nDotyczy użytkowników posiadających dostęp do więcej niż jednego profilu firmowego lub profilu indywidualnego i firmowego w serwisie transakcyjnym banku.");
                        break;
                    case 59:
                        CreateHelpSuperToolTipFor(textEditUserContext, "Podaj nazwę profilu, pod którym masz dostęp do tego rachunku.\r\nDotyczy użytkowników posiadających dostęp do więcej niż jednego profilu firmowego w serwisie transakcyjnym banku.");
                        break;
                    case 58:
                        CreateHelpSuperToolTipFor(textEditUserContext, "Podaj nazwę profilu, pod którym masz dostęp do tego rachunku.\r\nDotyczy użytkowników posiadających dostęp do więcej niż jednego profilu firmowego w serwisie transakcyjnym banku.");
                        break;
                    case 41:
                        CreateHelpSuperToolTipFor(textEditUserContext, "Podaj nazwę profilu, pod którym masz dostęp do tego rachunku.\r\nDotyczy użytkowników posiadających dostęp do więcej niż jednego profilu firmowego lub profilu indywidualnego i firmowego w serwisie transakcyjnym banku.");
                        break;
                    case 68:
                        CreateHelpSuperToolTipFor(textEditUserContext, "Wpisz dużą literę I, jeśli ten rachunek należy do rachunków indywidualnych.\r\nW przypadku rachunku firmowego podaj dużą literę F lub nazwę profilu firmowego.\r\nDotyczy użytkowników posiadających dostęp do więcej niż jednego profilu firmowego lub profilu indywidualnego i firmowego w serwisie transakcyjnym banku.");
                        break;
                    case 74:
                        CreateHelpSuperToolTipFor(textEditUserContext, "Wpisz dużą literę I, jeśli ten rachunek należy do rachunków indywidualnych.\r\nW przypadku rachunku firmowego podaj dużą literę F lub nazwę profilu firmowego.\r\nDotyczy użytkowników posiadających dostęp do więcej niż jednego profilu firmowego lub profilu indywidualnego i firmowego w serwisie transakcyjnym banku.");
                        break;
                    case 86:
                        CreateHelpSuperToolTipFor(textEditUserContext, "Wpisz dużą literę I, jeśli ten rachunek należy do rachunków indywidualnych.\r\nW przypadku rachunku firmowego podaj dużą literę F lub nazwę profilu firmowego.\r\nDotyczy użytkowników posiadających dostęp do więcej niż jednego profilu firmowego lub profilu indywidualnego i firmowego w serwisie transakcyjnym banku.");
                        break;
                    case 96:
                        CreateHelpSuperToolTipFor(textEditUserContext, "Wpisz dużą literę I, jeśli ten rachunek należy do rachunków indywidualnych.\r\nW przypadku rachunku firmowego podaj dużą literę F lub nazwę profilu firmowego.\r\nDotyczy użytkowników posiadających dostęp do więcej niż jednego profilu firmowego lub profilu indywidualnego i firmowego w serwisie transakcyjnym banku.");
                        break;
                    case 94:
                        CreateHelpSuperToolTipFor(textEditUserContext, "Wpisz dużą literę I, jeśli ten rachunek należy do rachunków indywidualnych.\r\nW przypadku rachunku firmowego podaj dużą literę F.");
                        break;
                    case 40:
                        CreateHelpSuperToolTipFor(textEditUserContext, "Podaj nazwę profilu, pod którym masz dostęp do tego rachunku.\r\nDotyczy użytkowników posiadających dostęp do więcej niż jednego profilu firmowego w serwisie transakcyjnym banku.");
                        break;
                    case 69:
                        CreateHelpSuperToolTipFor(textEditUserContext, "Podaj nazwę profilu, pod którym masz dostęp do tego rachunku.\r\nDotyczy użytkowników posiadających dostęp do więcej niż jednego profilu firmowego w serwisie transakcyjnym banku.");
                        break;
                    case 73:
                        CreateHelpSuperToolTipFor(textEditUserContext, "Podaj nazwę profilu, pod którym masz dostęp do tego rachunku.\r\nDotyczy użytkowników posiadających dostęp do więcej niż jednego profilu firmowego lub profilu indywidualnego i firmowego w serwisie transakcyjnym banku.");
                        // For this provider the token field is filled with one of the avatar names
                        // listed in the tip, so it gets its own help text.
                        CreateHelpSuperToolTipFor(textEditToken, "Wpisz nazwę swojego avatara: \r\nPIES,PTAK,PREZENT,KWIAT,DRZEWO,KUBEK,STER,ŁÓDŹ,\r\nROWER,MIŚ,KOT,SŁOŃCE,KAWA,BUT,RYBA,KORONA,DELFIN,\r\nTORT,WIATRAK,ROLKI,CZAPKA,ŚNIEG,TENIS,KWIAT.");
                        break;
                    case 79:
                        CreateHelpSuperToolTipFor(textEditUserContext, "Podaj nazwę profilu, pod którym masz dostęp do tego rachunku.\r\nDotyczy użytkowników posiadających dostęp do więcej niż jednego profilu firmowego lub profilu indywidualnego i firmowego w serwisie transakcyjnym banku.");
                        break;
                }
            }
        }

        /// <summary>
        /// Set only by the OK button; stays false after cancel or timeout.
        /// </summary>
        public bool SameForOtherBanks { get; private set; } = false;
        /// <summary>
        /// Returns the same instance every time; it is filled only when OK is pressed.
        /// </summary>
        public AuthenticationData LogonData
        {
            get { return _logonData; }
        }

        /// <summary>
        /// Returns whatever LoadData stored, or null if LoadData was never called.
        /// </summary>
        public AccountManaged Account
        {
            get => _account;
        }

        /// <summary>
        /// Must run before the form loads, because the Load handler builds the help tips from the
        /// account set here; calling it later leaves the tips empty. The account must not be null.
        /// </summary>
        public void LoadData(AccountManaged a)
        {
            _account = a;
            // AccountFullName is shown under the heading "Wprowadzasz dane dla rachunku" so the
            // user sees which account the data is for; a null account throws here before any other
            // step.
            labelControlLoginAndPasswordFor.Text = _account.AccountFullName;
            
            // The option to reuse the data for other accounts is shown only in manual mode.
            if(!_manualMode)
            {
                layoutControlItemSameForOtherBanks.Visibility = LayoutVisibility.Never;
            }
            
            // With a null provider id the whole visibility switch is skipped, so every row keeps
            // its designer setting and no SMS caption is applied.
            if (_account.AccountProviderId != null)
            {
                // Providers listed in the first group keep the layout visibility set elsewhere;
                // any other provider gets the context, token and no-token rows forced visible. The
                // case 35+29 is a constant expression and matches 64.
                switch (_account.AccountProviderId)
                {
                    case 56:
                    case 42:
                    case 54:
                    case 54442:
                    case 99449:
                    case 18:
                    case 45:
                    case 46:
                    case 0:
                    case 2:
                    case 37:
                    case 43:
                    case 71:
                    case 72:
                    case 74:
                    case 82:
                    case 83:
                    case 54445:
                    case 12:
                    case 67:
                    case 68:
                    case 71444445:
                    case 84:
                    case 54444:
                    case 81:
                    case 93:
                    case 98:
                    case 102:
                    case 104:
                    case 105:
                    case 72444:
                    case 35+29:
                    case 106:
                        break;
                    default:
                        // Context, token and no-token rows are forced visible here; SaveData later
                        // reads these Visibility values to decide which fields to blank, so this
                        // switch also controls what gets stored.
                        layoutControlItemUserContext.Visibility = LayoutVisibility.Always;
                        layoutControlItemToken.Visibility = LayoutVisibility.Always; //zawsze musi być token
                        layoutControlItemNoToken.Visibility = LayoutVisibility.Always; //pozostawienie domyślnych ustawień
                        // Only these three providers relabel the no-token check box as forcing SMS
                        // authorization; every other provider in the default branch keeps the
                        // designer caption.
                        switch (_account.AccountProviderId)
                        {
                            case 65:
                                layoutControlItemNoToken.Visibility = LayoutVisibility.Always;
                                // Both the layout item text and the check box text get the same
                                // SMS wording; the layout item's own caption is hidden by the
                                // designer (TextVisible false), so the user sees the check box
                                // text.
                                layoutControlItemNoToken.Text = "Zawsze wymuszaj autoryzację SMS";
                                checkEditNoToken.Text = "Zawsze wymuszaj autoryzację SMS";
                                break;
                            case 44:
                                layoutControlItemNoToken.Visibility = LayoutVisibility.Always;
                                layoutControlItemNoToken.Text = "Zawsze wymuszaj autoryzację SMS";
                                checkEditNoToken.Text = "Zawsze wymuszaj autoryzację SMS";
                                break;
                            case 27:
                                layoutControlItemNoToken.Visibility = LayoutVisibility.Always;
                                layoutControlItemNoToken.Text = "Zawsze wymuszaj autoryzację SMS";
                                checkEditNoToken.Text = "Zawsze wymuszaj autoryzację SMS";
                                break;
                        }
                        break;
                }
            }

            // Data held by the session manager takes precedence: when it returns true the fields
            // are filled from it and the stored account settings are never read.
            ISessionManager sm = _account.SessionManager;
            AuthenticationData logonData;
            // An account with no session manager goes straight to the stored settings.
            if (sm != null)
            {
                logonData = new AuthenticationData();
                // This call reads from the same session manager that InstanceSaveData writes to on
                // each OK; a false result falls through to the stored settings below.
                if (sm.GetAccountAuthorizationData(_account, out logonData))
                {
                    textEditLogin.EditValue = logonData.UserLogin;
                    textEditPassword.EditValue = logonData.UserPassword;
                    textEditToken.EditValue = logonData.Token;
                    // Setting Checked raises CheckedChanged only when the value changes. Going to
                    // true replaces the token just loaded with a single space, so the token
                    // assignment above is effectively lost in that case.
                    checkEditNoToken.Checked = logonData.NoToken;
                    textEditUserContext.EditValue = logonData.UserContext;
                    // Returning here keeps the label and row visibility already set above; only
                    // the field values come from the session data.
                    return;
                }
            }
            // The lookup key must match the one used in SaveData, or the dialog would load one
            // settings record and write another.
            int? userId = null; //ustawmy że domyślnie logujemy się do banku nie jako użytkownik systemu (do profili indywidualych ustawień nie mamy dostępu)
            if (ConfigurationManager.Instance.GlobalSettings.EnableIndividualAccountsSettings)
            {
                userId = dorvaRelRepository.Instance.CurrentLoggedSecurityUserId;
            }
            // A null result means no record exists for this account and scope; the editors then
            // keep their empty designer values, so Activated puts focus on the login field.
            AccountSettings ac = dorvaRelRepository.Instance.AccountRep.GetAccountSettingsByAccountId(_account.AccountId, userId);
            
            if (ac != null)
            {
                // Each field defaults to an empty string so that a null stored value never reaches
                // the editors.
                string login = "";
                if (!string.IsNullOrEmpty(ac.AccountSettingsLogin))
                {
                    login = ac.AccountSettingsLogin;
                }
                string password = "";
                // Decryption runs only for a non-empty stored value; null or empty stays as an
                // empty string instead of being passed to the decrypter.
                if (!string.IsNullOrEmpty(ac.AccountSettingsPassword))
                {
                    // SaveData writes this field through dorvaRelApp.Encrypter.Encrypt, and it is
                    // read back here through the same Encrypter's Decrypt.
                    password = dorvaRelApp.Encrypter.Decrypt(ac.AccountSettingsPassword);
                }
                string token = "";
                if (!string.IsNullOrEmpty(ac.AccountSettingsToken))
                {
                    // SaveData can store an empty string here when the token row is hidden, and
                    // that case skips decryption just like a null.
                    token = dorvaRelApp.Encrypter.Decrypt(ac.AccountSettingsToken);
                }

                bool notoken = false;
                // A null stored flag is read as false.
                if (ac.AccountSettingsNoToken != null)
                {
                    // The explicit cast unwraps the nullable flag, which the check above has
                    // already shown to hold a value.
                    notoken = (bool) ac.AccountSettingsNoToken;
                }
                
                
                string context = "";
                if (!string.IsNullOrEmpty(ac.AccountSettingsUserContext))
                {
                    context = ac.AccountSettingsUserContext;
                }
                
                textEditLogin.EditValue = login;
                textEditPassword.EditValue = password;
                textEditToken.EditValue = token;
                // Same effect as above: when the stored flag is true, the change handler
                // overwrites the decrypted token with a single space.
                checkEditNoToken.Checked = notoken;
                // Context is set last and is not touched by the check box handler.
                textEditUserContext.EditValue = context;
            }
        }

        private bool ValidateData()
        {
            return true;
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            Cancellation();
        }

        /// <summary>
        /// Shared by the Cancel button and the timeout so both end with a Cancel result.
        /// </summary>
        private void Cancellation()
        {
            // Setting DialogResult before Close makes ShowDialog return Cancel to the caller,
            // while LogonData still holds the unfilled instance created with the form.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// The entered values are copied to LogonData even when no account is set, so the caller
        /// can still read them after an OK result.
        /// </summary>
        private void simpleButtonOK_Click(object sender, EventArgs e)
        {
            // Text is read rather than EditValue, so each field reaches LogonData as the editor's
            // displayed string.
            _logonData.UserLogin = textEditLogin.Text;
            _logonData.UserPassword = textEditPassword.Text;
            // While no-token is checked the editor holds a single space, so Token becomes that
            // space rather than an empty string, and the space is what the session manager and
            // SaveData receive.
            _logonData.Token = textEditToken.Text;
            _logonData.NoToken = checkEditNoToken.Checked;
            _logonData.UserContext = textEditUserContext.Text;
            // Read even when the option row is hidden outside manual mode; the caller decides what
            // to do with it after an OK result.
            SameForOtherBanks = checkEditSameForOtherBanks.Checked;

            // With no account only LogonData and SameForOtherBanks are filled, and nothing is
            // stored.
            if (_account != null)
            {
                // Permanent storage happens only when the user asks for it; the session copy below
                // is written on every OK with an account.
                if (checkEditSaveLoginAndPassword.Checked)
                {
                    // SaveData runs before the session copy is written, and it reads the same
                    // LogonData filled above.
                    SaveData();
                }
                InstanceSaveData();
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Called only from the OK handler after its null check, so _account is set here.
        /// </summary>
        private void InstanceSaveData()
        {
            ISessionManager sm = _account.SessionManager;
            if (sm != null)
            {
                // The third argument is false on this path; the meaning of that flag is defined by
                // the session manager.
                sm.SetAccountAuthorizationData(_account, _logonData, false);
            }
        }

        /// <summary>
        /// Writes the current LogonData into the account settings record, creating it when none
        /// exists for this account and user scope. It reads LogonData, so the OK handler must fill
        /// it first.
        /// </summary>
        public void SaveData()
        {
            if (ValidateData())
            {
                // Records whether the settings object was created here, which picks Add or Update
                // at the end.
                bool isNew = false;
                
                // Same scope rule as in LoadData: null selects the shared record, a user id the
                // per-user record when individual settings are enabled.
                int? userId = null;
                if (ConfigurationManager.Instance.GlobalSettings.EnableIndividualAccountsSettings)
                {
                    userId = dorvaRelRepository.Instance.CurrentLoggedSecurityUserId;
                }
                // The record is fetched again here rather than kept from LoadData, so the
                // Add-or-Update choice below reflects the store at save time. SaveData is public,
                // and _account must already be set by LoadData or this line throws.
                AccountSettings ac = dorvaRelRepository.Instance.AccountRep.GetAccountSettingsByAccountId(_account.AccountId, userId);
                
                if (ac == null)
                {
                    isNew = true;
                    // The new object gets no account id or user scope here; those reach the store
                    // only through AddAccountSettings below.
                    ac  = new AccountSettings();
                    
                }
                // The login is stored as entered, without encryption, unlike the password and
                // token.
                ac.AccountSettingsLogin = _logonData.UserLogin;
                // The password is always re-encrypted and stored, even when empty.
                ac.AccountSettingsPassword = dorvaRelApp.Encrypter.Encrypt(_logonData.UserPassword);
                // The token is encrypted and stored only for these providers. For others an
                // existing record keeps its previous token value, and a new record leaves it unset
                // unless the token row is hidden below.
                if (_account.AccountProviderId == 42 || 
                    _account.AccountProviderId == 54 ||
                    _account.AccountProviderId == 73 ||
                    _account.AccountProviderId == 67 ||
                    _account.AccountProviderId == 84 ||
                    _account.AccountProviderId == 93 ||
                    _account.AccountProviderId == 82 ||
                    _account.AccountProviderId == 83 ||
                    _account.AccountProviderId == 101 ||
                    _account.AccountProviderId == 75 ||
                    _account.AccountProviderId == 78 ||
                    _account.AccountProviderId == 72 ||
                    _account.AccountProviderId == 104 )
                {
                    // Example: provider 73 is not in LoadData's first group, so it takes the
                    // default branch, its token row is forced visible, and the encrypted token
                    // survives the resets below. A null provider id compares unequal to every
                    // constant here, so no token is written.
                    ac.AccountSettingsToken = dorvaRelApp.Encrypter.Encrypt(_logonData.Token);
                }

                // NoToken is written for every provider, then forced to false below if its row is
                // hidden.
                ac.AccountSettingsNoToken = _logonData.NoToken;
                // Context is stored as typed, or emptied below when its row is hidden.
                ac.AccountSettingsUserContext = _logonData.UserContext;
                
                // These resets run after the assignments above on purpose, so a field whose row is
                // hidden is always stored as empty or false, whatever the editor held.
                if (layoutControlItemUserContext.Visibility == LayoutVisibility.Never)
                {
                    ac.AccountSettingsUserContext = "";
                }

                if (layoutControlItemToken.Visibility == LayoutVisibility.Never)
                {
                    ac.AccountSettingsToken = "";
                }

                if (layoutControlItemNoToken.Visibility == LayoutVisibility.Never)
                {
                    ac.AccountSettingsNoToken = false;
                }

                // New records go through Add with the account id and user scope; existing ones are
                // updated in place.
                if (isNew)
                {
                    // Add receives the same account id and userId that were used for the lookup
                    // above.
                    dorvaRelRepository.Instance.AccountRep.AddAccountSettings(_account.AccountId, ac, userId);
                }
                else
                {
                    // The fetched record is passed back with its changed fields; no account id or
                    // scope is passed.
                    dorvaRelRepository.Instance.AccountRep.UpdateAccountSettings(ac);
                }

                // Reloads the account so the rest of the application sees the newly stored
                // settings.
                dorvaRelApp.AccountsManager.ReloadAccount(_account.AccountId);
            }
        }

        /// <summary>
        /// Moves focus to the first empty field, or to OK when all are filled. With no-token
        /// checked the token holds a single space, so it counts as filled and is skipped.
        /// </summary>
        private void XtraFormLogonData_Activated(object sender, EventArgs e)
        {
            // Activated fires each time the dialog regains focus, not only when it first opens, so
            // switching back to it moves focus again by the same rules. The context field is not
            // checked, so an empty context still leads to OK.
            if (textEditLogin.Text.Length == 0)
            {
                textEditLogin.Focus();
            }
            else if (textEditPassword.Text.Length == 0)
            {
                textEditPassword.Focus();
            }
            else if (textEditToken.Text.Length == 0)
            {
                textEditToken.Focus();
            }
            else
            {
                simpleButtonOK.Focus();
            }
        }

        /// <summary>
        /// A single space, not an empty string, marks the token as deliberately absent and keeps it
        /// non-empty. Unchecking clears that space so the user starts from an empty field.
        /// </summary>
        private void checkEditNoToken_CheckedChanged(object sender, EventArgs e)
        {
            if (checkEditNoToken.Checked)
            {
                textEditToken.EditValue = " ";
                textEditToken.Properties.ReadOnly = true;
                // Disabled as well as read-only, so the user can neither type into nor tab to the
                // token field while the box is checked.
                textEditToken.Enabled = false;
            }
            else
            {
                // Whatever token was in the field before the box was checked is not restored.
                textEditToken.EditValue = string.Empty;
                textEditToken.Properties.ReadOnly = false;
                textEditToken.Enabled = true;
            }
        }

        /// <summary>
        /// Container that owns the timer, which is created with it in InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposing the container also disposes the timer, so a pending auto-cancel tick does not
        /// fire on a disposed form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places all controls inside one LayoutControl; LoadData changes, and SaveData reads, the
        /// Visibility of the layout items rather than of the editors. OK is the AcceptButton, so
        /// Enter runs the OK handler, and the timer's 300000 ms matches SetAutoCancellation's
        /// default.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XtraFormLogonData));
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.textEditUserContext = new DevExpress.XtraEditors.TextEdit();
            this.checkEditSameForOtherBanks = new DevExpress.XtraEditors.CheckEdit();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.labelControlLoginAndPasswordFor = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditNoToken = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.textEditToken = new DevExpress.XtraEditors.TextEdit();
            this.textEditPassword = new DevExpress.XtraEditors.TextEdit();
            this.checkEditSaveLoginAndPassword = new DevExpress.XtraEditors.CheckEdit();
            this.textEditLogin = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemLogin = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPassword = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemToken = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemOK = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemSameForOtherBanks = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNoToken = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemUserContext = new DevExpress.XtraLayout.LayoutControlItem();
            this.timerAutoCancelation = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditUserContext.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSameForOtherBanks.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNoToken.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditToken.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSaveLoginAndPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLogin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLogin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemToken)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSameForOtherBanks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNoToken)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUserContext)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.textEditUserContext);
            this.layoutControlMain.Controls.Add(this.checkEditSameForOtherBanks);
            this.layoutControlMain.Controls.Add(this.pictureEdit1);
            this.layoutControlMain.Controls.Add(this.labelControlLoginAndPasswordFor);
            this.layoutControlMain.Controls.Add(this.simpleButtonCancel);
            this.layoutControlMain.Controls.Add(this.checkEditNoToken);
            this.layoutControlMain.Controls.Add(this.simpleButtonOK);
            this.layoutControlMain.Controls.Add(this.textEditToken);
            this.layoutControlMain.Controls.Add(this.textEditPassword);
            this.layoutControlMain.Controls.Add(this.checkEditSaveLoginAndPassword);
            this.layoutControlMain.Controls.Add(this.textEditLogin);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroup1;
            this.layoutControlMain.Size = new System.Drawing.Size(672, 433);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "layoutControlMain";
            // 
            // textEditUserContext
            // 
            this.textEditUserContext.Location = new System.Drawing.Point(156, 202);
            this.textEditUserContext.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditUserContext.Name = "textEditUserContext";
            this.textEditUserContext.Size = new System.Drawing.Size(500, 22);
            this.textEditUserContext.StyleController = this.layoutControlMain;
            this.textEditUserContext.TabIndex = 15;
            // 
            // checkEditSameForOtherBanks
            // 
            this.checkEditSameForOtherBanks.Location = new System.Drawing.Point(16, 364);
            this.checkEditSameForOtherBanks.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkEditSameForOtherBanks.Name = "checkEditSameForOtherBanks";
            this.checkEditSameForOtherBanks.Properties.Caption = "Wprowadź te same dane do logowania dla innych rachunków z tego samego banku (bez zapisywania)";
            this.checkEditSameForOtherBanks.Size = new System.Drawing.Size(640, 20);
            this.checkEditSameForOtherBanks.StyleController = this.layoutControlMain;
            this.checkEditSameForOtherBanks.TabIndex = 13;
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.EditValue = global::dorvaRel.Properties.Resources.auth_pass;
            this.pictureEdit1.Location = new System.Drawing.Point(16, 16);
            this.pictureEdit1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Size = new System.Drawing.Size(134, 134);
            this.pictureEdit1.StyleController = this.layoutControlMain;
            this.pictureEdit1.TabIndex = 12;
            // 
            // labelControlLoginAndPasswordFor
            // 
            this.labelControlLoginAndPasswordFor.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControlLoginAndPasswordFor.Location = new System.Drawing.Point(16, 303);
            this.labelControlLoginAndPasswordFor.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControlLoginAndPasswordFor.Name = "labelControlLoginAndPasswordFor";
            this.labelControlLoginAndPasswordFor.Size = new System.Drawing.Size(640, 16);
            this.labelControlLoginAndPasswordFor.StyleController = this.layoutControlMain;
            this.labelControlLoginAndPasswordFor.TabIndex = 11;
            this.labelControlLoginAndPasswordFor.Text = "*";
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Location = new System.Drawing.Point(517, 390);
            this.simpleButtonCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(139, 27);
            this.simpleButtonCancel.StyleController = this.layoutControlMain;
            this.simpleButtonCancel.TabIndex = 8;
            this.simpleButtonCancel.Text = "Anuluj";
            this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
            // 
            // checkEditNoToken
            // 
            this.checkEditNoToken.Location = new System.Drawing.Point(156, 157);
            this.checkEditNoToken.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkEditNoToken.Name = "checkEditNoToken";
            this.checkEditNoToken.Properties.Caption = "Autoryzacja bez użycia tokena";
            this.checkEditNoToken.Size = new System.Drawing.Size(500, 20);
            this.checkEditNoToken.StyleController = this.layoutControlMain;
            this.checkEditNoToken.TabIndex = 14;
            this.checkEditNoToken.CheckedChanged += new System.EventHandler(this.checkEditNoToken_CheckedChanged);
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.Location = new System.Drawing.Point(372, 390);
            this.simpleButtonOK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.Size = new System.Drawing.Size(139, 27);
            this.simpleButtonOK.StyleController = this.layoutControlMain;
            this.simpleButtonOK.TabIndex = 7;
            this.simpleButtonOK.Text = "OK";
            this.simpleButtonOK.Click += new System.EventHandler(this.simpleButtonOK_Click);
            // 
            // textEditToken
            // 
            this.textEditToken.Location = new System.Drawing.Point(156, 129);
            this.textEditToken.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditToken.Name = "textEditToken";
            this.textEditToken.Size = new System.Drawing.Size(500, 22);
            this.textEditToken.StyleController = this.layoutControlMain;
            this.textEditToken.TabIndex = 6;
            // 
            // textEditPassword
            // 
            this.textEditPassword.Location = new System.Drawing.Point(156, 82);
            this.textEditPassword.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditPassword.Name = "textEditPassword";
            this.textEditPassword.Properties.PasswordChar = '*';
            this.textEditPassword.Size = new System.Drawing.Size(500, 22);
            this.textEditPassword.StyleController = this.layoutControlMain;
            this.textEditPassword.TabIndex = 5;
            // 
            // checkEditSaveLoginAndPassword
            // 
            this.checkEditSaveLoginAndPassword.Location = new System.Drawing.Point(16, 338);
            this.checkEditSaveLoginAndPassword.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkEditSaveLoginAndPassword.Name = "checkEditSaveLoginAndPassword";
            this.checkEditSaveLoginAndPassword.Properties.Caption = "Zapisz na stałe dane do logowania dla tego rachunku";
            this.checkEditSaveLoginAndPassword.Size = new System.Drawing.Size(640, 20);
            this.checkEditSaveLoginAndPassword.StyleController = this.layoutControlMain;
            this.checkEditSaveLoginAndPassword.TabIndex = 9;
            // 
            // textEditLogin
            // 
            this.textEditLogin.Location = new System.Drawing.Point(156, 35);
            this.textEditLogin.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditLogin.Name = "textEditLogin";
            this.textEditLogin.Size = new System.Drawing.Size(500, 22);
            this.textEditLogin.StyleController = this.layoutControlMain;
            this.textEditLogin.TabIndex = 4;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "Root";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemLogin,
            this.layoutControlItemPassword,
            this.layoutControlItemToken,
            this.layoutControlItemOK,
            this.layoutControlItemCancel,
            this.layoutControlItem2,
            this.emptySpaceItem1,
            this.layoutControlItem1,
            this.emptySpaceItem2,
            this.layoutControlItem6,
            this.emptySpaceItem3,
            this.emptySpaceItem4,
            this.layoutControlItemSameForOtherBanks,
            this.layoutControlItemNoToken,
            this.layoutControlItemUserContext});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(672, 433);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItemLogin
            // 
            this.layoutControlItemLogin.Control = this.textEditLogin;
            this.layoutControlItemLogin.CustomizationFormText = "Login użytkownika";
            this.layoutControlItemLogin.Location = new System.Drawing.Point(140, 0);
            this.layoutControlItemLogin.Name = "layoutControlItemLogin";
            this.layoutControlItemLogin.Size = new System.Drawing.Size(506, 47);
            this.layoutControlItemLogin.Text = "Login użytkownika";
            this.layoutControlItemLogin.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemLogin.TextSize = new System.Drawing.Size(218, 16);
            // 
            // layoutControlItemPassword
            // 
            this.layoutControlItemPassword.Control = this.textEditPassword;
            this.layoutControlItemPassword.CustomizationFormText = "Hasło użytkownika";
            this.layoutControlItemPassword.Location = new System.Drawing.Point(140, 47);
            this.layoutControlItemPassword.Name = "layoutControlItemPassword";
            this.layoutControlItemPassword.Size = new System.Drawing.Size(506, 47);
            this.layoutControlItemPassword.Text = "Hasło użytkownika";
            this.layoutControlItemPassword.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemPassword.TextSize = new System.Drawing.Size(218, 16);
            // 
            // layoutControlItemToken
            // 
            this.layoutControlItemToken.Control = this.textEditToken;
            this.layoutControlItemToken.CustomizationFormText = "Token do logowania (jeśli wymagany)";
            this.layoutControlItemToken.Location = new System.Drawing.Point(140, 94);
            this.layoutControlItemToken.Name = "layoutControlItemToken";
            this.layoutControlItemToken.Size = new System.Drawing.Size(506, 47);
            this.layoutControlItemToken.Text = "Token do logowania (jeśli wymagany)";
            this.layoutControlItemToken.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemToken.TextSize = new System.Drawing.Size(218, 16);
            // 
            // layoutControlItemOK
            // 
            this.layoutControlItemOK.Control = this.simpleButtonOK;
            this.layoutControlItemOK.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItemOK.Location = new System.Drawing.Point(356, 374);
            this.layoutControlItemOK.Name = "layoutControlItemOK";
            this.layoutControlItemOK.Size = new System.Drawing.Size(145, 33);
            this.layoutControlItemOK.Text = "OK";
            this.layoutControlItemOK.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemOK.TextVisible = false;
            // 
            // layoutControlItemCancel
            // 
            this.layoutControlItemCancel.Control = this.simpleButtonCancel;
            this.layoutControlItemCancel.CustomizationFormText = "layoutControlItem5";
            this.layoutControlItemCancel.Location = new System.Drawing.Point(501, 374);
            this.layoutControlItemCancel.Name = "layoutControlItemCancel";
            this.layoutControlItemCancel.Size = new System.Drawing.Size(145, 33);
            this.layoutControlItemCancel.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemCancel.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.pictureEdit1;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.MaxSize = new System.Drawing.Size(140, 140);
            this.layoutControlItem2.MinSize = new System.Drawing.Size(140, 140);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(140, 224);
            this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 374);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(356, 33);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.labelControlLoginAndPasswordFor;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 268);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(646, 41);
            this.layoutControlItem1.Text = "Wprowadzasz dane dla rachunku";
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(218, 16);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(140, 214);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(506, 10);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.checkEditSaveLoginAndPassword;
            this.layoutControlItem6.CustomizationFormText = "layoutControlItem6";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 322);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(646, 26);
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(0, 224);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(646, 44);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem4.Location = new System.Drawing.Point(0, 309);
            this.emptySpaceItem4.MaxSize = new System.Drawing.Size(0, 13);
            this.emptySpaceItem4.MinSize = new System.Drawing.Size(10, 13);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(646, 13);
            this.emptySpaceItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemSameForOtherBanks
            // 
            this.layoutControlItemSameForOtherBanks.Control = this.checkEditSameForOtherBanks;
            this.layoutControlItemSameForOtherBanks.CustomizationFormText = "layoutControlItemSameForOtherBanks";
            this.layoutControlItemSameForOtherBanks.Location = new System.Drawing.Point(0, 348);
            this.layoutControlItemSameForOtherBanks.Name = "layoutControlItemSameForOtherBanks";
            this.layoutControlItemSameForOtherBanks.Size = new System.Drawing.Size(646, 26);
            this.layoutControlItemSameForOtherBanks.Text = "Użyj tych samych danych";
            this.layoutControlItemSameForOtherBanks.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemSameForOtherBanks.TextVisible = false;
            // 
            // layoutControlItemNoToken
            // 
            this.layoutControlItemNoToken.Control = this.checkEditNoToken;
            this.layoutControlItemNoToken.CustomizationFormText = "Autoryzacja bez użycia tokenu";
            this.layoutControlItemNoToken.Location = new System.Drawing.Point(140, 141);
            this.layoutControlItemNoToken.Name = "layoutControlItemNoToken";
            this.layoutControlItemNoToken.Size = new System.Drawing.Size(506, 26);
            this.layoutControlItemNoToken.Text = "Autoryzacja bez użycia tokenu";
            this.layoutControlItemNoToken.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemNoToken.TextVisible = false;
            // 
            // layoutControlItemUserContext
            // 
            this.layoutControlItemUserContext.Control = this.textEditUserContext;
            this.layoutControlItemUserContext.CustomizationFormText = "Kontekst użytkownika (firmowego)";
            this.layoutControlItemUserContext.Location = new System.Drawing.Point(140, 167);
            this.layoutControlItemUserContext.Name = "layoutControlItemUserContext";
            this.layoutControlItemUserContext.Size = new System.Drawing.Size(506, 47);
            this.layoutControlItemUserContext.Text = "Kontekst (profil użytkownika lub firmy)";
            this.layoutControlItemUserContext.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemUserContext.TextSize = new System.Drawing.Size(218, 16);
            // 
            // timerAutoCancelation
            // 
            this.timerAutoCancelation.Interval = 300000;
            this.timerAutoCancelation.Tick += new System.EventHandler(this.timerAutoCancelation_Tick);
            // 
            // XtraFormLogonData
            // 
            this.AcceptButton = this.simpleButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(672, 433);
            this.Controls.Add(this.layoutControlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "XtraFormLogonData";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Dane do logowania";
            this.Activated += new System.EventHandler(this.XtraFormLogonData_Activated);
            this.Load += new System.EventHandler(this.XtraFormLogonData_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditUserContext.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSameForOtherBanks.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNoToken.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditToken.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSaveLoginAndPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLogin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLogin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemToken)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSameForOtherBanks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNoToken)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUserContext)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        /// <summary>
        /// Holds a single space while no-token is checked; the OK handler and the focus logic both
        /// read its Text.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit textEditToken;
        private DevExpress.XtraEditors.TextEdit textEditPassword;
        private DevExpress.XtraEditors.TextEdit textEditLogin;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemLogin;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPassword;
        /// <summary>
        /// Its Visibility decides whether SaveData blanks the stored token.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemToken;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemOK;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCancel;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        /// <summary>
        /// Its Checked state is the only thing that decides whether SaveData runs on OK.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit checkEditSaveLoginAndPassword;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraEditors.LabelControl labelControlLoginAndPasswordFor;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        /// <summary>
        /// Read into SameForOtherBanks on OK; its row is hidden unless the form is in manual mode.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit checkEditSameForOtherBanks;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSameForOtherBanks;
        /// <summary>
        /// Its CheckedChanged handler rewrites the token editor, including when LoadData sets
        /// Checked from stored data.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit checkEditNoToken;
        /// <summary>
        /// Its Visibility is read by SaveData, and Never stores the no-token flag as false.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNoToken;
        private DevExpress.XtraEditors.TextEdit textEditUserContext;
        /// <summary>
        /// Its Visibility is set by LoadData and read by SaveData, and Never stores an empty
        /// context.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemUserContext;
        /// <summary>
        /// Created with the components container; enabled only by the Load handler and disabled
        /// again by its own Tick handler.
        /// </summary>
        private System.Windows.Forms.Timer timerAutoCancelation;
    }
}
