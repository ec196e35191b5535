/*
 * Shows the plugin's notification settings in a five-tab dialog and writes the edits back into the
 * same NotifySettings object held by the NotifyWFMag instance. On Load, each stored setting is
 * copied into its text box, check box or combo box, and the contractor mapping is handed to the
 * mapping control through LoadData. On FormClosed, SaveNotifySettings copies the edited fields
 * back onto the same properties. Closing by the OK button or by the title-bar button both take
 * that path. The connectivity button runs the same save before asking NotifyWFMag to test the
 * database, so the test uses what is on screen. Numeric fields go through int.TryParse and keep
 * their stored value when the text does not parse.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using INotify;

namespace dorvaRel
{
    /// <summary>
    /// The layout built by InitializeComponent is a docked tab control above a bottom panel with
    /// one OK button. That button's DialogResult is OK, so it closes the form when shown modally.
    /// </summary>
    public class FormNotifySettings : Form
    {
        /// <summary>
        /// Plugin object whose NotifySettings this form reads and overwrites in place. It also
        /// supplies the window title parts, MsgBox and TestConnectivity.
        /// </summary>
        NotifyWFMag _notifyWFMag;

        /// <summary>
        /// Container for designer components. Dispose releases it only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControlSettings;
        private System.Windows.Forms.TabPage tabPageDatabase;
        private System.Windows.Forms.TextBox textBoxUserLogin;
        private System.Windows.Forms.TextBox textBoxUserPassword;
        private System.Windows.Forms.TextBox textBoxDatabase;
        private System.Windows.Forms.Label labelUserLogin;
        private System.Windows.Forms.Label labelUserPassword;
        private System.Windows.Forms.Label labelDatabase;
        private System.Windows.Forms.Label labelHost;
        private System.Windows.Forms.TextBox textBoxHost;
        private System.Windows.Forms.TabPage tabPageImportSettings;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Button buttonOK;
        private CheckBox checkBoxImportCreditTransactions;
        private CheckBox checkBoxImportDebitTransactions;
        private Button buttonTestConnectivity;
        private TextBox textBoxBankStatementNumber;
        private Label labelBankStatementNumber;
        private CheckBox checkBoxImportOnlyPaymentDetails;
        private TabPage tabPagePartnerIdentification;
        private CheckBox checkBoxIdentifyByAccountNumber;
        private TextBox textBoxImportAccountNo;
        private Label labelImportAccountNo;
        private CheckBox checkBoxIdentifyByCompanyName;
        private CheckBox checkBoxIdentifyByPersonalData;
        private Label labelAssignGroupName;
        private TextBox textBoxAssignGroupName;
        private Label labelAssignStatusName;
        private TextBox textBoxAssignStatusName;
        private TextBox textBoxUzytkownikNazwa;
        private Label labelUzytkownikNazwa;
        private TextBox textBoxImportAccountNumberForUnknownPartner;
        private Label labelImportAccountNumberForUnknownPartner;
        private CheckBox checkBoxImportNewAccountNumbers;
        private TabPage tabPageContractorsMapping;
        /// <summary>
        /// Grid editor for the contractor account mapping. The designer sets MapToKontoKsiegowe to
        /// false, and Load fills it through LoadData.
        /// </summary>
        private INotify.StatementExportNotify.UI.ucContractorAccountMapping ucContractorAccountMapping1;
        private Label labelMaskaPW;
        private TextBox textBoxMaskaPW;
        private Label labelMaskaPO;
        private TextBox textBoxMaskaPO;
        private Label labelMaskaBW;
        private TextBox textBoxMaskaBW;
        private Label labelMaskaBP;
        private TextBox textBoxMaskaBP;
        private Label labelOkresNumeracji;
        private ComboBox comboBoxOkresNumeracji;
        private CheckBox checkBoxIdentifyByDokumentHandlowy;
        private CheckBox checkBoxNumeracjaZalezna;
        private TabPage tabPageRozliczanieDokumentow;
        private CheckBox checkBoxUtworzZaliczkePOPWGdyBrakRozliczenia;
        private CheckBox checkBoxRozliczByDokumentFinansowy;
        private TextBox textBoxPracownikNazwa;
        private Label labelPracownikNazwa;
        private Label labelIdentifyMaxPeriodInDays;
        private ComboBox comboBoxIdentifyMaxPeriodInDays;
        private TextBox textBoxCustomIdentifierFormat;
        private CheckBox checkBoxIdentifyByCustomIdentifier;
        private CheckBox checkBoxRozliczByCustomIdentifier;
        private CheckBox checkBoxRozliczByKwota;
        private CheckBox checkBoxUtworzZaliczkeBPBWGdyBrakRozliczenia;
        private CheckBox checkBoxPlatnoscGdyZaliczkaBPBW;
        private CheckBox checkBoxPlatnoscGdyZaliczkaPOPW;
        private CheckBox checkBoxIdentifyByCompanyNameShort;
        private TextBox textBoxTypKursu;
        private Label labelTabelaKursuSymbol;
        /// <summary>
        /// Fixed DropDownList with two entries, "dzienne" (index 0) and "miesięczne" (index 1). The
        /// stored BankStatementType is that index.
        /// </summary>
        private ComboBox comboBoxBankStatementType;
        private Label label1;
        private CheckBox checkBoxRozrachunkiWWalucieBazowej;
        private CheckBox checkBoxUtworzZaliczkeBPBWDataUstalona;
        private CheckBox checkBoxUtworzZaliczkePOPWDataUstalona;
        private CheckBox checkBoxIdentifyByZamowienie;
        private Label label2;
        private TextBox textBoxFormatZamowienia;
        private Label label3;
        private TextBox textBoxFormatDokumentuHandlowego;
        private CheckBox checkBoxIdentifyByNIP;
        private CheckBox checkBoxPodepnijZaliczkePOPWPodZamowienie;
        private CheckBox checkBoxIdentifyByEmail;
        private CheckBox checkBoxIdentifyBySymbol;
        private CheckBox checkBoxPodepnijZaliczkeBPBWPodZamowienie;
        private Label labelInfoTypPodmiotu;
        private Label labelInfoAkcja;
        private TextBox textBoxCommandTimeout;
        private Label labelCommandTimeout;
        private TextBox textBoxConnectionTimeout;
        private Label labelConnectionTimeout;

        #region Constructors

        /// <summary>
        /// Controls exist after InitializeComponent, but they stay empty until the Load event
        /// copies the settings in.
        /// </summary>
        public FormNotifySettings(NotifyWFMag notifyWFMag)
        {
            InitializeComponent();

            _notifyWFMag = notifyWFMag;
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Runs once before the form is first shown and fills every control from
        /// _notifyWFMag.NotifySettings. The order matters only for the day-range combo box, whose
        /// TextChanged handler fires during this method.
        /// </summary>
        private void FormNotifySettings_Load(object sender, EventArgs e)
        {
            Icon = Resource.dorvaRel;
            // Title becomes, for example, "Name - wersja 1.2" from GateName and GateVer.
            Text = string.Format("{0} - wersja {1}", this._notifyWFMag.GateName, _notifyWFMag.GateVer);

            textBoxHost.Text = _notifyWFMag.NotifySettings.DatabaseConnectivity.Host;
            textBoxDatabase.Text = _notifyWFMag.NotifySettings.DatabaseConnectivity.Database;
            textBoxUserLogin.Text = _notifyWFMag.NotifySettings.DatabaseConnectivity.UserLogin;
            // The password text box masks input with '*', but it holds the same plain string as
            // the setting.
            textBoxUserPassword.Text = _notifyWFMag.NotifySettings.DatabaseConnectivity.UserPassword;
            // Timeouts are shown as plain integers and are read back with int.TryParse in
            // SaveNotifySettings.
            textBoxConnectionTimeout.Text = _notifyWFMag.NotifySettings.DatabaseConnectivity.ConnectionTimeout.ToString();
            textBoxCommandTimeout.Text = _notifyWFMag.NotifySettings.DatabaseConnectivity.CommandTimeout.ToString();
            textBoxUzytkownikNazwa.Text = _notifyWFMag.NotifySettings.UzytkownikNazwa;
            textBoxPracownikNazwa.Text = _notifyWFMag.NotifySettings.PracownikNazwa;

            checkBoxImportCreditTransactions.Checked = _notifyWFMag.NotifySettings.ImportCreditTransactions;
            checkBoxImportDebitTransactions.Checked = _notifyWFMag.NotifySettings.ImportDebitTransactions;
            textBoxImportAccountNo.Text = _notifyWFMag.NotifySettings.ImportAccountNo;
            textBoxBankStatementNumber.Text = _notifyWFMag.NotifySettings.BankStatementNumber;
            // SelectedIndex accepts only -1, 0 or 1 here. Any other stored value makes this
            // assignment throw ArgumentOutOfRangeException and stops the rest of Load.
            comboBoxBankStatementType.SelectedIndex = _notifyWFMag.NotifySettings.BankStatementType;
            textBoxTypKursu.Text = _notifyWFMag.NotifySettings.TypKursu;
            checkBoxRozrachunkiWWalucieBazowej.Checked = _notifyWFMag.NotifySettings.RozrachunkiWWalucieBazowej;
            textBoxMaskaBP.Text = _notifyWFMag.NotifySettings.MaskaBP;
            textBoxMaskaBW.Text = _notifyWFMag.NotifySettings.MaskaBW;
            textBoxMaskaPO.Text = _notifyWFMag.NotifySettings.MaskaPO;
            textBoxMaskaPW.Text = _notifyWFMag.NotifySettings.MaskaPW;
            checkBoxNumeracjaZalezna.Checked = _notifyWFMag.NotifySettings.NumeracjaZalezna;
            // Indexes map to "ciągły" (0), "roczny" (1), "miesięczny" (2) and "dzienny" (3).
            // Values outside -1..3 throw here as above.
            comboBoxOkresNumeracji.SelectedIndex = _notifyWFMag.NotifySettings.OkresNumeracji;

            checkBoxIdentifyByAccountNumber.Checked = _notifyWFMag.NotifySettings.IdentifyByAccountNumber;
            // The check box named for the commercial document maps to IdentifyByDokumentFinansowy.
            // SaveNotifySettings writes it back to the same property, so both lines must change
            // together.
            checkBoxIdentifyByDokumentHandlowy.Checked = _notifyWFMag.NotifySettings.IdentifyByDokumentFinansowy;
            checkBoxIdentifyByZamowienie.Checked = _notifyWFMag.NotifySettings.IdentifyByZamowienie;
            checkBoxIdentifyByCompanyName.Checked = _notifyWFMag.NotifySettings.IdentifyByCompanyName;
            checkBoxIdentifyByCompanyNameShort.Checked = _notifyWFMag.NotifySettings.IdentifyByCompanyNameShort;
            checkBoxIdentifyByPersonalData.Checked = _notifyWFMag.NotifySettings.IdentifyByPersonalData;
            checkBoxIdentifyBySymbol.Checked = _notifyWFMag.NotifySettings.IdentifyBySymbol;
            checkBoxIdentifyByNIP.Checked = _notifyWFMag.NotifySettings.IdentifyByNIP;
            checkBoxIdentifyByEmail.Checked = _notifyWFMag.NotifySettings.IdentifyByEmail;
            checkBoxIdentifyByCustomIdentifier.Checked = _notifyWFMag.NotifySettings.IdentifyByCustomIdentifier;
            textBoxCustomIdentifierFormat.Text = _notifyWFMag.NotifySettings.CustomIdentifierFormat;
            // Setting Text raises comboBoxIdentifyMaxPeriodInDays_TextChanged. A stored value such
            // as 120 therefore shows the warning message as soon as the form loads.
            comboBoxIdentifyMaxPeriodInDays.Text = _notifyWFMag.NotifySettings.IdentifyMaxPeriodInDays.ToString();
            textBoxFormatDokumentuHandlowego.Text = _notifyWFMag.NotifySettings.FormatDokumentuHandlowego;
            textBoxFormatZamowienia.Text = _notifyWFMag.NotifySettings.FormatZamowienia;

            checkBoxImportOnlyPaymentDetails.Checked = _notifyWFMag.NotifySettings.ImportOnlyPaymentDetails;
            checkBoxRozliczByDokumentFinansowy.Checked = _notifyWFMag.NotifySettings.RozliczByDokumentFinansowy;
            checkBoxRozliczByCustomIdentifier.Checked = _notifyWFMag.NotifySettings.RozliczByCustomIdentifier;
            checkBoxRozliczByKwota.Checked = _notifyWFMag.NotifySettings.RozliczByKwota; 
            checkBoxUtworzZaliczkePOPWGdyBrakRozliczenia.Checked = _notifyWFMag.NotifySettings.UtworzZaliczkeGdyBrakRozliczeniaPOPW;
            checkBoxUtworzZaliczkeBPBWGdyBrakRozliczenia.Checked = _notifyWFMag.NotifySettings.UtworzZaliczkeGdyBrakRozliczeniaBPBW;
            checkBoxUtworzZaliczkePOPWDataUstalona.Checked = _notifyWFMag.NotifySettings.UtworzZaliczkePOPWDataUstalona;
            checkBoxUtworzZaliczkeBPBWDataUstalona.Checked = _notifyWFMag.NotifySettings.UtworzZaliczkeBPBWDataUstalona;
            checkBoxPlatnoscGdyZaliczkaPOPW.Checked = _notifyWFMag.NotifySettings.PlatnoscGdyZaliczkaPOPW;
            checkBoxPlatnoscGdyZaliczkaBPBW.Checked = _notifyWFMag.NotifySettings.PlatnoscGdyZaliczkaBPBW;
            checkBoxPodepnijZaliczkePOPWPodZamowienie.Checked = _notifyWFMag.NotifySettings.PodepnijZaliczkePOPWPodZamowienie;
            checkBoxPodepnijZaliczkeBPBWPodZamowienie.Checked = _notifyWFMag.NotifySettings.PodepnijZaliczkeBPBWPodZamowienie;

            textBoxImportAccountNumberForUnknownPartner.Text = _notifyWFMag.NotifySettings.ImportAccountNumberForUnknownPartner;
            checkBoxImportNewAccountNumbers.Checked = _notifyWFMag.NotifySettings.ImportNewAccountNumbers;
            textBoxAssignStatusName.Text = _notifyWFMag.NotifySettings.AssignStatusNameAfterImport;
            textBoxAssignGroupName.Text = _notifyWFMag.NotifySettings.AssignGroupNameAfterImport;

            // The mapping is passed to the control as a whole object. No text box on this form
            // holds it.
            ucContractorAccountMapping1.LoadData(_notifyWFMag.NotifySettings.ContractorAccountMapping);
        }

        /// <summary>
        /// Fires on every close route, including the title-bar button and Alt+F4, so any close
        /// saves the edits.
        /// </summary>
        private void FormNotifySettings_FormClosed(object sender, FormClosedEventArgs e)
        {
            SaveNotifySettings();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Copies control values into NotifySettings in the same grouping as Load. Each setting
        /// added to the form needs a matching line in both methods. Nothing is validated except the
        /// integer parses: text fields are stored as typed, including empty strings.
        /// </summary>
        private void SaveNotifySettings()
        {
            _notifyWFMag.NotifySettings.DatabaseConnectivity.Host = textBoxHost.Text;
            _notifyWFMag.NotifySettings.DatabaseConnectivity.Database = textBoxDatabase.Text;
            _notifyWFMag.NotifySettings.DatabaseConnectivity.UserLogin = textBoxUserLogin.Text;
            _notifyWFMag.NotifySettings.DatabaseConnectivity.UserPassword = textBoxUserPassword.Text;
            // An empty, non-numeric or out-of-range timeout keeps its stored value.
            int parsed;
            if (int.TryParse(textBoxConnectionTimeout.Text, out parsed)) _notifyWFMag.NotifySettings.DatabaseConnectivity.ConnectionTimeout = parsed;
            if (int.TryParse(textBoxCommandTimeout.Text, out parsed)) _notifyWFMag.NotifySettings.DatabaseConnectivity.CommandTimeout = parsed;
            _notifyWFMag.NotifySettings.UzytkownikNazwa = textBoxUzytkownikNazwa.Text;
            _notifyWFMag.NotifySettings.PracownikNazwa = textBoxPracownikNazwa.Text;

            _notifyWFMag.NotifySettings.ImportCreditTransactions = checkBoxImportCreditTransactions.Checked;
            _notifyWFMag.NotifySettings.ImportDebitTransactions = checkBoxImportDebitTransactions.Checked;
            _notifyWFMag.NotifySettings.ImportAccountNo = textBoxImportAccountNo.Text;
            _notifyWFMag.NotifySettings.BankStatementNumber = textBoxBankStatementNumber.Text;
            // Returns -1 if nothing is selected, and that -1 is stored. Load can restore -1
            // without error.
            _notifyWFMag.NotifySettings.BankStatementType = comboBoxBankStatementType.SelectedIndex;
            _notifyWFMag.NotifySettings.TypKursu = textBoxTypKursu.Text;
            _notifyWFMag.NotifySettings.RozrachunkiWWalucieBazowej = checkBoxRozrachunkiWWalucieBazowej.Checked;
            _notifyWFMag.NotifySettings.MaskaBP = textBoxMaskaBP.Text;
            _notifyWFMag.NotifySettings.MaskaBW = textBoxMaskaBW.Text;
            _notifyWFMag.NotifySettings.MaskaPO = textBoxMaskaPO.Text;
            _notifyWFMag.NotifySettings.MaskaPW = textBoxMaskaPW.Text;
            _notifyWFMag.NotifySettings.NumeracjaZalezna = checkBoxNumeracjaZalezna.Checked;
            // Same index meaning as in Load: 0 ciągły, 1 roczny, 2 miesięczny, 3 dzienny.
            _notifyWFMag.NotifySettings.OkresNumeracji = comboBoxOkresNumeracji.SelectedIndex;

            _notifyWFMag.NotifySettings.IdentifyByAccountNumber = checkBoxIdentifyByAccountNumber.Checked;
            // Writes back the pairing explained in Load: the commercial-document check box goes to
            // IdentifyByDokumentFinansowy.
            _notifyWFMag.NotifySettings.IdentifyByDokumentFinansowy = checkBoxIdentifyByDokumentHandlowy.Checked;
            _notifyWFMag.NotifySettings.IdentifyByZamowienie = checkBoxIdentifyByZamowienie.Checked;
            _notifyWFMag.NotifySettings.IdentifyByCompanyName = checkBoxIdentifyByCompanyName.Checked;
            _notifyWFMag.NotifySettings.IdentifyByCompanyNameShort = checkBoxIdentifyByCompanyNameShort.Checked;
            _notifyWFMag.NotifySettings.IdentifyByPersonalData = checkBoxIdentifyByPersonalData.Checked;
            _notifyWFMag.NotifySettings.IdentifyBySymbol = checkBoxIdentifyBySymbol.Checked;
            _notifyWFMag.NotifySettings.IdentifyByNIP = checkBoxIdentifyByNIP.Checked;
            _notifyWFMag.NotifySettings.IdentifyByEmail = checkBoxIdentifyByEmail.Checked;
            _notifyWFMag.NotifySettings.IdentifyByCustomIdentifier = checkBoxIdentifyByCustomIdentifier.Checked;
            _notifyWFMag.NotifySettings.CustomIdentifierFormat = textBoxCustomIdentifierFormat.Text;
            // The combo box is editable, so any text can reach here. "14" through "90" parse, and
            // so does a typed "120". Blank or non-numeric text keeps the stored value.
            if (int.TryParse(comboBoxIdentifyMaxPeriodInDays.Text, out parsed)) _notifyWFMag.NotifySettings.IdentifyMaxPeriodInDays = parsed;
            _notifyWFMag.NotifySettings.FormatDokumentuHandlowego = textBoxFormatDokumentuHandlowego.Text;
            _notifyWFMag.NotifySettings.FormatZamowienia = textBoxFormatZamowienia.Text;

            // The options from here to the end of the group come from the "Rozliczanie dokumentów"
            // tab, except ImportOnlyPaymentDetails, which sits on the import tab.
            _notifyWFMag.NotifySettings.ImportOnlyPaymentDetails = checkBoxImportOnlyPaymentDetails.Checked;
            _notifyWFMag.NotifySettings.RozliczByDokumentFinansowy = checkBoxRozliczByDokumentFinansowy.Checked;
            _notifyWFMag.NotifySettings.RozliczByCustomIdentifier = checkBoxRozliczByCustomIdentifier.Checked;
            _notifyWFMag.NotifySettings.RozliczByKwota = checkBoxRozliczByKwota.Checked;
            _notifyWFMag.NotifySettings.UtworzZaliczkeGdyBrakRozliczeniaPOPW = checkBoxUtworzZaliczkePOPWGdyBrakRozliczenia.Checked;
            _notifyWFMag.NotifySettings.UtworzZaliczkeGdyBrakRozliczeniaBPBW = checkBoxUtworzZaliczkeBPBWGdyBrakRozliczenia.Checked;
            _notifyWFMag.NotifySettings.UtworzZaliczkePOPWDataUstalona = checkBoxUtworzZaliczkePOPWDataUstalona.Checked;
            _notifyWFMag.NotifySettings.UtworzZaliczkeBPBWDataUstalona = checkBoxUtworzZaliczkeBPBWDataUstalona.Checked;
            _notifyWFMag.NotifySettings.PlatnoscGdyZaliczkaPOPW = checkBoxPlatnoscGdyZaliczkaPOPW.Checked;
            _notifyWFMag.NotifySettings.PlatnoscGdyZaliczkaBPBW = checkBoxPlatnoscGdyZaliczkaBPBW.Checked;
            _notifyWFMag.NotifySettings.PodepnijZaliczkePOPWPodZamowienie = checkBoxPodepnijZaliczkePOPWPodZamowienie.Checked;
            _notifyWFMag.NotifySettings.PodepnijZaliczkeBPBWPodZamowienie = checkBoxPodepnijZaliczkeBPBWPodZamowienie.Checked;

            _notifyWFMag.NotifySettings.ImportAccountNumberForUnknownPartner = textBoxImportAccountNumberForUnknownPartner.Text;
            _notifyWFMag.NotifySettings.ImportNewAccountNumbers = checkBoxImportNewAccountNumbers.Checked;
            _notifyWFMag.NotifySettings.AssignStatusNameAfterImport = textBoxAssignStatusName.Text;
            _notifyWFMag.NotifySettings.AssignGroupNameAfterImport = textBoxAssignGroupName.Text;
        }

        /// <summary>
        /// Tests the database with the values currently typed, not the ones the form opened with.
        /// </summary>
        private void buttonTestConnectivity_Click(object sender, EventArgs e)
        {
            // Saving first puts the on-screen host, database, login, password and timeouts into
            // NotifySettings, where TestConnectivity reads them. Those values stay saved even if
            // the test fails.
            SaveNotifySettings();

            try
            {
                // Wait cursor covers the call to TestConnectivity, which can take up to the
                // connection timeout.
                Cursor.Current = Cursors.WaitCursor;

                // Only success is reported here. A false result shows nothing from this method,
                // and an exception passes out of the handler after the finally block runs.
                if (_notifyWFMag.TestConnectivity())
                {
                    _notifyWFMag.MsgBox("Połączenie poprawne.");
                }
            }
            finally
            {
                // Restores the cursor even when TestConnectivity throws.
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion

        /// <summary>
        /// Gives a soft warning only: large values are still accepted and saved. Because the combo
        /// box is editable, this runs on every keystroke as well as on list selection and on the
        /// Load assignment.
        /// </summary>
        private void comboBoxIdentifyMaxPeriodInDays_TextChanged(object sender, EventArgs e)
        {
            int val = 0;
            // The check is strictly greater than 90, so 90 is silent and 91 warns. While typing
            // "1000", the warning appears at "100" and again at "1000". Text that does not parse,
            // including an empty box, is ignored.
            if (int.TryParse(comboBoxIdentifyMaxPeriodInDays.Text, out val) && val > 90)
            {
                _notifyWFMag.MsgBox(string.Format("Wartość {0} jest większa niż zalecana.\r\nPlugin może nie pracować optymalnie.", val));
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Runs only when disposing is true, which means this is an explicit Dispose call
            // rather than finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControlSettings = new System.Windows.Forms.TabControl();
            this.tabPageDatabase = new System.Windows.Forms.TabPage();
            this.textBoxCommandTimeout = new System.Windows.Forms.TextBox();
            this.labelCommandTimeout = new System.Windows.Forms.Label();
            this.textBoxConnectionTimeout = new System.Windows.Forms.TextBox();
            this.labelConnectionTimeout = new System.Windows.Forms.Label();
            this.textBoxPracownikNazwa = new System.Windows.Forms.TextBox();
            this.labelPracownikNazwa = new System.Windows.Forms.Label();
            this.textBoxUzytkownikNazwa = new System.Windows.Forms.TextBox();
            this.labelUzytkownikNazwa = new System.Windows.Forms.Label();
            this.buttonTestConnectivity = new System.Windows.Forms.Button();
            this.textBoxUserLogin = new System.Windows.Forms.TextBox();
            this.textBoxUserPassword = new System.Windows.Forms.TextBox();
            this.textBoxDatabase = new System.Windows.Forms.TextBox();
            this.labelUserLogin = new System.Windows.Forms.Label();
            this.labelUserPassword = new System.Windows.Forms.Label();
            this.labelDatabase = new System.Windows.Forms.Label();
            this.labelHost = new System.Windows.Forms.Label();
            this.textBoxHost = new System.Windows.Forms.TextBox();
            this.tabPageImportSettings = new System.Windows.Forms.TabPage();
            this.checkBoxRozrachunkiWWalucieBazowej = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxBankStatementType = new System.Windows.Forms.ComboBox();
            this.textBoxTypKursu = new System.Windows.Forms.TextBox();
            this.labelTabelaKursuSymbol = new System.Windows.Forms.Label();
            this.checkBoxNumeracjaZalezna = new System.Windows.Forms.CheckBox();
            this.labelOkresNumeracji = new System.Windows.Forms.Label();
            this.comboBoxOkresNumeracji = new System.Windows.Forms.ComboBox();
            this.labelMaskaPW = new System.Windows.Forms.Label();
            this.textBoxMaskaPW = new System.Windows.Forms.TextBox();
            this.labelMaskaPO = new System.Windows.Forms.Label();
            this.textBoxMaskaPO = new System.Windows.Forms.TextBox();
            this.labelMaskaBW = new System.Windows.Forms.Label();
            this.textBoxMaskaBW = new System.Windows.Forms.TextBox();
            this.labelMaskaBP = new System.Windows.Forms.Label();
            this.textBoxMaskaBP = new System.Windows.Forms.TextBox();
            this.checkBoxImportNewAccountNumbers = new System.Windows.Forms.CheckBox();
            this.labelAssignGroupName = new System.Windows.Forms.Label();
            this.textBoxAssignGroupName = new System.Windows.Forms.TextBox();
            this.labelAssignStatusName = new System.Windows.Forms.Label();
            this.textBoxAssignStatusName = new System.Windows.Forms.TextBox();
            this.textBoxImportAccountNo = new System.Windows.Forms.TextBox();
            this.labelImportAccountNo = new System.Windows.Forms.Label();
            this.checkBoxImportOnlyPaymentDetails = new System.Windows.Forms.CheckBox();
            this.textBoxBankStatementNumber = new System.Windows.Forms.TextBox();
            this.labelBankStatementNumber = new System.Windows.Forms.Label();
            this.checkBoxImportDebitTransactions = new System.Windows.Forms.CheckBox();
            this.checkBoxImportCreditTransactions = new System.Windows.Forms.CheckBox();
            this.tabPagePartnerIdentification = new System.Windows.Forms.TabPage();
            this.checkBoxIdentifyBySymbol = new System.Windows.Forms.CheckBox();
            this.checkBoxIdentifyByEmail = new System.Windows.Forms.CheckBox();
            this.checkBoxIdentifyByNIP = new System.Windows.Forms.CheckBox();
            this.textBoxFormatDokumentuHandlowego = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxFormatZamowienia = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.checkBoxIdentifyByZamowienie = new System.Windows.Forms.CheckBox();
            this.checkBoxIdentifyByCompanyNameShort = new System.Windows.Forms.CheckBox();
            this.textBoxCustomIdentifierFormat = new System.Windows.Forms.TextBox();
            this.checkBoxIdentifyByCustomIdentifier = new System.Windows.Forms.CheckBox();
            this.labelIdentifyMaxPeriodInDays = new System.Windows.Forms.Label();
            this.comboBoxIdentifyMaxPeriodInDays = new System.Windows.Forms.ComboBox();
            this.checkBoxIdentifyByDokumentHandlowy = new System.Windows.Forms.CheckBox();
            this.textBoxImportAccountNumberForUnknownPartner = new System.Windows.Forms.TextBox();
            this.labelImportAccountNumberForUnknownPartner = new System.Windows.Forms.Label();
            this.checkBoxIdentifyByPersonalData = new System.Windows.Forms.CheckBox();
            this.checkBoxIdentifyByCompanyName = new System.Windows.Forms.CheckBox();
            this.checkBoxIdentifyByAccountNumber = new System.Windows.Forms.CheckBox();
            this.tabPageContractorsMapping = new System.Windows.Forms.TabPage();
            this.labelInfoTypPodmiotu = new System.Windows.Forms.Label();
            this.labelInfoAkcja = new System.Windows.Forms.Label();
            this.ucContractorAccountMapping1 = new INotify.StatementExportNotify.UI.ucContractorAccountMapping();
            this.tabPageRozliczanieDokumentow = new System.Windows.Forms.TabPage();
            this.checkBoxPodepnijZaliczkeBPBWPodZamowienie = new System.Windows.Forms.CheckBox();
            this.checkBoxPodepnijZaliczkePOPWPodZamowienie = new System.Windows.Forms.CheckBox();
            this.checkBoxUtworzZaliczkeBPBWDataUstalona = new System.Windows.Forms.CheckBox();
            this.checkBoxUtworzZaliczkePOPWDataUstalona = new System.Windows.Forms.CheckBox();
            this.checkBoxPlatnoscGdyZaliczkaBPBW = new System.Windows.Forms.CheckBox();
            this.checkBoxPlatnoscGdyZaliczkaPOPW = new System.Windows.Forms.CheckBox();
            this.checkBoxUtworzZaliczkeBPBWGdyBrakRozliczenia = new System.Windows.Forms.CheckBox();
            this.checkBoxRozliczByKwota = new System.Windows.Forms.CheckBox();
            this.checkBoxRozliczByCustomIdentifier = new System.Windows.Forms.CheckBox();
            this.checkBoxUtworzZaliczkePOPWGdyBrakRozliczenia = new System.Windows.Forms.CheckBox();
            this.checkBoxRozliczByDokumentFinansowy = new System.Windows.Forms.CheckBox();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.buttonOK = new System.Windows.Forms.Button();
            this.tabControlSettings.SuspendLayout();
            this.tabPageDatabase.SuspendLayout();
            this.tabPageImportSettings.SuspendLayout();
            this.tabPagePartnerIdentification.SuspendLayout();
            this.tabPageContractorsMapping.SuspendLayout();
            this.tabPageRozliczanieDokumentow.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlSettings
            // 
            this.tabControlSettings.Controls.Add(this.tabPageDatabase);
            this.tabControlSettings.Controls.Add(this.tabPageImportSettings);
            this.tabControlSettings.Controls.Add(this.tabPagePartnerIdentification);
            this.tabControlSettings.Controls.Add(this.tabPageContractorsMapping);
            this.tabControlSettings.Controls.Add(this.tabPageRozliczanieDokumentow);
            this.tabControlSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlSettings.Location = new System.Drawing.Point(0, 0);
            this.tabControlSettings.Margin = new System.Windows.Forms.Padding(4);
            this.tabControlSettings.Name = "tabControlSettings";
            this.tabControlSettings.SelectedIndex = 0;
            this.tabControlSettings.Size = new System.Drawing.Size(1008, 579);
            this.tabControlSettings.TabIndex = 0;
            // 
            // tabPageDatabase
            // 
            this.tabPageDatabase.Controls.Add(this.textBoxCommandTimeout);
            this.tabPageDatabase.Controls.Add(this.labelCommandTimeout);
            this.tabPageDatabase.Controls.Add(this.textBoxConnectionTimeout);
            this.tabPageDatabase.Controls.Add(this.labelConnectionTimeout);
            this.tabPageDatabase.Controls.Add(this.textBoxPracownikNazwa);
            this.tabPageDatabase.Controls.Add(this.labelPracownikNazwa);
            this.tabPageDatabase.Controls.Add(this.textBoxUzytkownikNazwa);
            this.tabPageDatabase.Controls.Add(this.labelUzytkownikNazwa);
            this.tabPageDatabase.Controls.Add(this.buttonTestConnectivity);
            this.tabPageDatabase.Controls.Add(this.textBoxUserLogin);
            this.tabPageDatabase.Controls.Add(this.textBoxUserPassword);
            this.tabPageDatabase.Controls.Add(this.textBoxDatabase);
            this.tabPageDatabase.Controls.Add(this.labelUserLogin);
            this.tabPageDatabase.Controls.Add(this.labelUserPassword);
            this.tabPageDatabase.Controls.Add(this.labelDatabase);
            this.tabPageDatabase.Controls.Add(this.labelHost);
            this.tabPageDatabase.Controls.Add(this.textBoxHost);
            this.tabPageDatabase.Location = new System.Drawing.Point(4, 25);
            this.tabPageDatabase.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageDatabase.Name = "tabPageDatabase";
            this.tabPageDatabase.Padding = new System.Windows.Forms.Padding(4);
            this.tabPageDatabase.Size = new System.Drawing.Size(1000, 550);
            this.tabPageDatabase.TabIndex = 0;
            this.tabPageDatabase.Text = "Ustawienia bazy danych";
            this.tabPageDatabase.UseVisualStyleBackColor = true;
            // 
            // textBoxCommandTimeout
            // 
            this.textBoxCommandTimeout.Location = new System.Drawing.Point(335, 229);
            this.textBoxCommandTimeout.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxCommandTimeout.Name = "textBoxCommandTimeout";
            this.textBoxCommandTimeout.Size = new System.Drawing.Size(267, 22);
            this.textBoxCommandTimeout.TabIndex = 23;
            // 
            // labelCommandTimeout
            // 
            this.labelCommandTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCommandTimeout.AutoSize = true;
            this.labelCommandTimeout.Location = new System.Drawing.Point(328, 209);
            this.labelCommandTimeout.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelCommandTimeout.Name = "labelCommandTimeout";
            this.labelCommandTimeout.Size = new System.Drawing.Size(145, 17);
            this.labelCommandTimeout.TabIndex = 24;
            this.labelCommandTimeout.Text = "Timeout zapytania (s)";
            // 
            // textBoxConnectionTimeout
            // 
            this.textBoxConnectionTimeout.Location = new System.Drawing.Point(15, 229);
            this.textBoxConnectionTimeout.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxConnectionTimeout.Name = "textBoxConnectionTimeout";
            this.textBoxConnectionTimeout.Size = new System.Drawing.Size(267, 22);
            this.textBoxConnectionTimeout.TabIndex = 21;
            // 
            // labelConnectionTimeout
            // 
            this.labelConnectionTimeout.AutoSize = true;
            this.labelConnectionTimeout.Location = new System.Drawing.Point(11, 209);
            this.labelConnectionTimeout.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelConnectionTimeout.Name = "labelConnectionTimeout";
            this.labelConnectionTimeout.Size = new System.Drawing.Size(152, 17);
            this.labelConnectionTimeout.TabIndex = 22;
            this.labelConnectionTimeout.Text = "Timeout połączenia (s)";
            // 
            // textBoxPracownikNazwa
            // 
            this.textBoxPracownikNazwa.Location = new System.Drawing.Point(335, 160);
            this.textBoxPracownikNazwa.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxPracownikNazwa.Name = "textBoxPracownikNazwa";
            this.textBoxPracownikNazwa.Size = new System.Drawing.Size(267, 22);
            this.textBoxPracownikNazwa.TabIndex = 14;
            // 
            // labelPracownikNazwa
            // 
            this.labelPracownikNazwa.AutoSize = true;
            this.labelPracownikNazwa.Location = new System.Drawing.Point(331, 140);
            this.labelPracownikNazwa.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPracownikNazwa.Name = "labelPracownikNazwa";
            this.labelPracownikNazwa.Size = new System.Drawing.Size(232, 17);
            this.labelPracownikNazwa.TabIndex = 13;
            this.labelPracownikNazwa.Text = "Nazwa pracownika (nazwisko i imię)";
            // 
            // textBoxUzytkownikNazwa
            // 
            this.textBoxUzytkownikNazwa.Location = new System.Drawing.Point(15, 160);
            this.textBoxUzytkownikNazwa.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxUzytkownikNazwa.Name = "textBoxUzytkownikNazwa";
            this.textBoxUzytkownikNazwa.Size = new System.Drawing.Size(267, 22);
            this.textBoxUzytkownikNazwa.TabIndex = 12;
            // 
            // labelUzytkownikNazwa
            // 
            this.labelUzytkownikNazwa.AutoSize = true;
            this.labelUzytkownikNazwa.Location = new System.Drawing.Point(11, 140);
            this.labelUzytkownikNazwa.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelUzytkownikNazwa.Name = "labelUzytkownikNazwa";
            this.labelUzytkownikNazwa.Size = new System.Drawing.Size(130, 17);
            this.labelUzytkownikNazwa.TabIndex = 11;
            this.labelUzytkownikNazwa.Text = "Nazwa użytkownika";
            // 
            // buttonTestConnectivity
            // 
            this.buttonTestConnectivity.Location = new System.Drawing.Point(8, 292);
            this.buttonTestConnectivity.Margin = new System.Windows.Forms.Padding(4);
            this.buttonTestConnectivity.Name = "buttonTestConnectivity";
            this.buttonTestConnectivity.Size = new System.Drawing.Size(187, 28);
            this.buttonTestConnectivity.TabIndex = 9;
            this.buttonTestConnectivity.Text = "Testuj połączenie";
            this.buttonTestConnectivity.Click += new System.EventHandler(this.buttonTestConnectivity_Click);
            this.buttonTestConnectivity.UseVisualStyleBackColor = true;
            // 
            // textBoxUserLogin
            // 
            this.textBoxUserLogin.Location = new System.Drawing.Point(15, 91);
            this.textBoxUserLogin.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxUserLogin.Name = "textBoxUserLogin";
            this.textBoxUserLogin.Size = new System.Drawing.Size(267, 22);
            this.textBoxUserLogin.TabIndex = 5;
            // 
            // textBoxUserPassword
            // 
            this.textBoxUserPassword.Location = new System.Drawing.Point(335, 91);
            this.textBoxUserPassword.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxUserPassword.Name = "textBoxUserPassword";
            this.textBoxUserPassword.PasswordChar = '*';
            this.textBoxUserPassword.Size = new System.Drawing.Size(267, 22);
            this.textBoxUserPassword.TabIndex = 7;
            // 
            // textBoxDatabase
            // 
            this.textBoxDatabase.Location = new System.Drawing.Point(335, 32);
            this.textBoxDatabase.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxDatabase.Name = "textBoxDatabase";
            this.textBoxDatabase.Size = new System.Drawing.Size(267, 22);
            this.textBoxDatabase.TabIndex = 3;
            // 
            // labelUserLogin
            // 
            this.labelUserLogin.AutoSize = true;
            this.labelUserLogin.Location = new System.Drawing.Point(11, 71);
            this.labelUserLogin.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelUserLogin.Name = "labelUserLogin";
            this.labelUserLogin.Size = new System.Drawing.Size(43, 17);
            this.labelUserLogin.TabIndex = 4;
            this.labelUserLogin.Text = "Login";
            // 
            // labelUserPassword
            // 
            this.labelUserPassword.AutoSize = true;
            this.labelUserPassword.Location = new System.Drawing.Point(331, 71);
            this.labelUserPassword.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelUserPassword.Name = "labelUserPassword";
            this.labelUserPassword.Size = new System.Drawing.Size(44, 17);
            this.labelUserPassword.TabIndex = 6;
            this.labelUserPassword.Text = "Hasło";
            // 
            // labelDatabase
            // 
            this.labelDatabase.AutoSize = true;
            this.labelDatabase.Location = new System.Drawing.Point(331, 12);
            this.labelDatabase.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelDatabase.Name = "labelDatabase";
            this.labelDatabase.Size = new System.Drawing.Size(162, 17);
            this.labelDatabase.TabIndex = 2;
            this.labelDatabase.Text = "Baza danych (podmiotu)";
            // 
            // labelHost
            // 
            this.labelHost.AutoSize = true;
            this.labelHost.Location = new System.Drawing.Point(11, 12);
            this.labelHost.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelHost.Name = "labelHost";
            this.labelHost.Size = new System.Drawing.Size(136, 17);
            this.labelHost.TabIndex = 0;
            this.labelHost.Text = "Serwer bazy danych";
            // 
            // textBoxHost
            // 
            this.textBoxHost.Location = new System.Drawing.Point(15, 32);
            this.textBoxHost.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxHost.Name = "textBoxHost";
            this.textBoxHost.Size = new System.Drawing.Size(267, 22);
            this.textBoxHost.TabIndex = 1;
            // 
            // tabPageImportSettings
            // 
            this.tabPageImportSettings.Controls.Add(this.checkBoxRozrachunkiWWalucieBazowej);
            this.tabPageImportSettings.Controls.Add(this.label1);
            this.tabPageImportSettings.Controls.Add(this.comboBoxBankStatementType);
            this.tabPageImportSettings.Controls.Add(this.textBoxTypKursu);
            this.tabPageImportSettings.Controls.Add(this.labelTabelaKursuSymbol);
            this.tabPageImportSettings.Controls.Add(this.checkBoxNumeracjaZalezna);
            this.tabPageImportSettings.Controls.Add(this.labelOkresNumeracji);
            this.tabPageImportSettings.Controls.Add(this.comboBoxOkresNumeracji);
            this.tabPageImportSettings.Controls.Add(this.labelMaskaPW);
            this.tabPageImportSettings.Controls.Add(this.textBoxMaskaPW);
            this.tabPageImportSettings.Controls.Add(this.labelMaskaPO);
            this.tabPageImportSettings.Controls.Add(this.textBoxMaskaPO);
            this.tabPageImportSettings.Controls.Add(this.labelMaskaBW);
            this.tabPageImportSettings.Controls.Add(this.textBoxMaskaBW);
            this.tabPageImportSettings.Controls.Add(this.labelMaskaBP);
            this.tabPageImportSettings.Controls.Add(this.textBoxMaskaBP);
            this.tabPageImportSettings.Controls.Add(this.checkBoxImportNewAccountNumbers);
            this.tabPageImportSettings.Controls.Add(this.labelAssignGroupName);
            this.tabPageImportSettings.Controls.Add(this.textBoxAssignGroupName);
            this.tabPageImportSettings.Controls.Add(this.labelAssignStatusName);
            this.tabPageImportSettings.Controls.Add(this.textBoxAssignStatusName);
            this.tabPageImportSettings.Controls.Add(this.textBoxImportAccountNo);
            this.tabPageImportSettings.Controls.Add(this.labelImportAccountNo);
            this.tabPageImportSettings.Controls.Add(this.checkBoxImportOnlyPaymentDetails);
            this.tabPageImportSettings.Controls.Add(this.textBoxBankStatementNumber);
            this.tabPageImportSettings.Controls.Add(this.labelBankStatementNumber);
            this.tabPageImportSettings.Controls.Add(this.checkBoxImportDebitTransactions);
            this.tabPageImportSettings.Controls.Add(this.checkBoxImportCreditTransactions);
            this.tabPageImportSettings.Location = new System.Drawing.Point(4, 25);
            this.tabPageImportSettings.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageImportSettings.Name = "tabPageImportSettings";
            this.tabPageImportSettings.Padding = new System.Windows.Forms.Padding(4);
            this.tabPageImportSettings.Size = new System.Drawing.Size(1000, 550);
            this.tabPageImportSettings.TabIndex = 1;
            this.tabPageImportSettings.Text = "Ustawienia importu";
            this.tabPageImportSettings.UseVisualStyleBackColor = true;
            // 
            // checkBoxRozrachunkiWWalucieBazowej
            // 
            this.checkBoxRozrachunkiWWalucieBazowej.AutoSize = true;
            this.checkBoxRozrachunkiWWalucieBazowej.Location = new System.Drawing.Point(536, 308);
            this.checkBoxRozrachunkiWWalucieBazowej.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxRozrachunkiWWalucieBazowej.Name = "checkBoxRozrachunkiWWalucieBazowej";
            this.checkBoxRozrachunkiWWalucieBazowej.Size = new System.Drawing.Size(227, 21);
            this.checkBoxRozrachunkiWWalucieBazowej.TabIndex = 59;
            this.checkBoxRozrachunkiWWalucieBazowej.Text = "Rozrachunki w walucie bazowej";
            this.checkBoxRozrachunkiWWalucieBazowej.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(416, 146);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(165, 17);
            this.label1.TabIndex = 58;
            this.label1.Text = "Okres numeracji wyciągu";
            // 
            // comboBoxBankStatementType
            // 
            this.comboBoxBankStatementType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBankStatementType.FormattingEnabled = true;
            this.comboBoxBankStatementType.Items.AddRange(new object[] {
            "dzienne",
            "miesięczne"});
            this.comboBoxBankStatementType.Location = new System.Drawing.Point(609, 143);
            this.comboBoxBankStatementType.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxBankStatementType.Name = "comboBoxBankStatementType";
            this.comboBoxBankStatementType.Size = new System.Drawing.Size(187, 24);
            this.comboBoxBankStatementType.TabIndex = 57;
            // 
            // textBoxTypKursu
            // 
            this.textBoxTypKursu.Location = new System.Drawing.Point(239, 304);
            this.textBoxTypKursu.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxTypKursu.Name = "textBoxTypKursu";
            this.textBoxTypKursu.Size = new System.Drawing.Size(276, 22);
            this.textBoxTypKursu.TabIndex = 56;
            // 
            // labelTabelaKursuSymbol
            // 
            this.labelTabelaKursuSymbol.AutoSize = true;
            this.labelTabelaKursuSymbol.Location = new System.Drawing.Point(9, 308);
            this.labelTabelaKursuSymbol.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelTabelaKursuSymbol.Name = "labelTabelaKursuSymbol";
            this.labelTabelaKursuSymbol.Size = new System.Drawing.Size(223, 17);
            this.labelTabelaKursuSymbol.TabIndex = 55;
            this.labelTabelaKursuSymbol.Text = "Typ kursu dla operacji walutowych";
            // 
            // checkBoxNumeracjaZalezna
            // 
            this.checkBoxNumeracjaZalezna.AutoSize = true;
            this.checkBoxNumeracjaZalezna.Location = new System.Drawing.Point(420, 257);
            this.checkBoxNumeracjaZalezna.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxNumeracjaZalezna.Name = "checkBoxNumeracjaZalezna";
            this.checkBoxNumeracjaZalezna.Size = new System.Drawing.Size(151, 21);
            this.checkBoxNumeracjaZalezna.TabIndex = 54;
            this.checkBoxNumeracjaZalezna.Text = "Numeracja zależna";
            this.checkBoxNumeracjaZalezna.UseVisualStyleBackColor = true;
            // 
            // labelOkresNumeracji
            // 
            this.labelOkresNumeracji.AutoSize = true;
            this.labelOkresNumeracji.Location = new System.Drawing.Point(9, 258);
            this.labelOkresNumeracji.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelOkresNumeracji.Name = "labelOkresNumeracji";
            this.labelOkresNumeracji.Size = new System.Drawing.Size(165, 17);
            this.labelOkresNumeracji.TabIndex = 52;
            this.labelOkresNumeracji.Text = "Okres numeracji dok. fin.";
            // 
            // comboBoxOkresNumeracji
            // 
            this.comboBoxOkresNumeracji.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOkresNumeracji.FormattingEnabled = true;
            this.comboBoxOkresNumeracji.Items.AddRange(new object[] {
            "ciągły",
            "roczny",
            "miesięczny",
            "dzienny"});
            this.comboBoxOkresNumeracji.Location = new System.Drawing.Point(183, 254);
            this.comboBoxOkresNumeracji.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxOkresNumeracji.Name = "comboBoxOkresNumeracji";
            this.comboBoxOkresNumeracji.Size = new System.Drawing.Size(183, 24);
            this.comboBoxOkresNumeracji.TabIndex = 51;
            // 
            // labelMaskaPW
            // 
            this.labelMaskaPW.AutoSize = true;
            this.labelMaskaPW.Location = new System.Drawing.Point(335, 218);
            this.labelMaskaPW.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelMaskaPW.Name = "labelMaskaPW";
            this.labelMaskaPW.Size = new System.Drawing.Size(156, 17);
            this.labelMaskaPW.TabIndex = 50;
            this.labelMaskaPW.Text = "Numeracja dok. fin. PW";
            // 
            // textBoxMaskaPW
            // 
            this.textBoxMaskaPW.Location = new System.Drawing.Point(511, 214);
            this.textBoxMaskaPW.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxMaskaPW.Name = "textBoxMaskaPW";
            this.textBoxMaskaPW.Size = new System.Drawing.Size(125, 22);
            this.textBoxMaskaPW.TabIndex = 49;
            // 
            // labelMaskaPO
            // 
            this.labelMaskaPO.AutoSize = true;
            this.labelMaskaPO.Location = new System.Drawing.Point(8, 218);
            this.labelMaskaPO.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelMaskaPO.Name = "labelMaskaPO";
            this.labelMaskaPO.Size = new System.Drawing.Size(154, 17);
            this.labelMaskaPO.TabIndex = 48;
            this.labelMaskaPO.Text = "Numeracja dok. fin. PO";
            // 
            // textBoxMaskaPO
            // 
            this.textBoxMaskaPO.Location = new System.Drawing.Point(183, 214);
            this.textBoxMaskaPO.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxMaskaPO.Name = "textBoxMaskaPO";
            this.textBoxMaskaPO.Size = new System.Drawing.Size(112, 22);
            this.textBoxMaskaPO.TabIndex = 47;
            // 
            // labelMaskaBW
            // 
            this.labelMaskaBW.AutoSize = true;
            this.labelMaskaBW.Location = new System.Drawing.Point(335, 185);
            this.labelMaskaBW.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelMaskaBW.Name = "labelMaskaBW";
            this.labelMaskaBW.Size = new System.Drawing.Size(156, 17);
            this.labelMaskaBW.TabIndex = 46;
            this.labelMaskaBW.Text = "Numeracja dok. fin. BW";
            // 
            // textBoxMaskaBW
            // 
            this.textBoxMaskaBW.Location = new System.Drawing.Point(511, 182);
            this.textBoxMaskaBW.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxMaskaBW.Name = "textBoxMaskaBW";
            this.textBoxMaskaBW.Size = new System.Drawing.Size(125, 22);
            this.textBoxMaskaBW.TabIndex = 45;
            // 
            // labelMaskaBP
            // 
            this.labelMaskaBP.AutoSize = true;
            this.labelMaskaBP.Location = new System.Drawing.Point(8, 186);
            this.labelMaskaBP.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelMaskaBP.Name = "labelMaskaBP";
            this.labelMaskaBP.Size = new System.Drawing.Size(152, 17);
            this.labelMaskaBP.TabIndex = 44;
            this.labelMaskaBP.Text = "Numeracja dok. fin. BP";
            // 
            // textBoxMaskaBP
            // 
            this.textBoxMaskaBP.Location = new System.Drawing.Point(183, 182);
            this.textBoxMaskaBP.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxMaskaBP.Name = "textBoxMaskaBP";
            this.textBoxMaskaBP.Size = new System.Drawing.Size(112, 22);
            this.textBoxMaskaBP.TabIndex = 43;
            // 
            // checkBoxImportNewAccountNumbers
            // 
            this.checkBoxImportNewAccountNumbers.AutoSize = true;
            this.checkBoxImportNewAccountNumbers.Location = new System.Drawing.Point(11, 354);
            this.checkBoxImportNewAccountNumbers.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxImportNewAccountNumbers.Name = "checkBoxImportNewAccountNumbers";
            this.checkBoxImportNewAccountNumbers.Size = new System.Drawing.Size(403, 21);
            this.checkBoxImportNewAccountNumbers.TabIndex = 42;
            this.checkBoxImportNewAccountNumbers.Text = "Importuj rachunki bankowe dla rozpoznanych kontrahentów";
            this.checkBoxImportNewAccountNumbers.UseVisualStyleBackColor = true;
            // 
            // labelAssignGroupName
            // 
            this.labelAssignGroupName.AutoSize = true;
            this.labelAssignGroupName.Location = new System.Drawing.Point(9, 459);
            this.labelAssignGroupName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAssignGroupName.Name = "labelAssignGroupName";
            this.labelAssignGroupName.Size = new System.Drawing.Size(348, 17);
            this.labelAssignGroupName.TabIndex = 41;
            this.labelAssignGroupName.Text = "Przypisz podaną grupę po imporcie operacji bankowej";
            // 
            // textBoxAssignGroupName
            // 
            this.textBoxAssignGroupName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAssignGroupName.Location = new System.Drawing.Point(364, 455);
            this.textBoxAssignGroupName.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxAssignGroupName.Name = "textBoxAssignGroupName";
            this.textBoxAssignGroupName.Size = new System.Drawing.Size(432, 22);
            this.textBoxAssignGroupName.TabIndex = 40;
            // 
            // labelAssignStatusName
            // 
            this.labelAssignStatusName.AutoSize = true;
            this.labelAssignStatusName.Location = new System.Drawing.Point(9, 425);
            this.labelAssignStatusName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAssignStatusName.Name = "labelAssignStatusName";
            this.labelAssignStatusName.Size = new System.Drawing.Size(332, 17);
            this.labelAssignStatusName.TabIndex = 39;
            this.labelAssignStatusName.Text = "Nadaj podany status po imporcie operacji bankowej";
            // 
            // textBoxAssignStatusName
            // 
            this.textBoxAssignStatusName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAssignStatusName.Location = new System.Drawing.Point(364, 421);
            this.textBoxAssignStatusName.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxAssignStatusName.Name = "textBoxAssignStatusName";
            this.textBoxAssignStatusName.Size = new System.Drawing.Size(432, 22);
            this.textBoxAssignStatusName.TabIndex = 38;
            // 
            // textBoxImportAccountNo
            // 
            this.textBoxImportAccountNo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxImportAccountNo.Location = new System.Drawing.Point(12, 41);
            this.textBoxImportAccountNo.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxImportAccountNo.Name = "textBoxImportAccountNo";
            this.textBoxImportAccountNo.Size = new System.Drawing.Size(460, 22);
            this.textBoxImportAccountNo.TabIndex = 24;
            // 
            // labelImportAccountNo
            // 
            this.labelImportAccountNo.AutoSize = true;
            this.labelImportAccountNo.Location = new System.Drawing.Point(8, 21);
            this.labelImportAccountNo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelImportAccountNo.Name = "labelImportAccountNo";
            this.labelImportAccountNo.Size = new System.Drawing.Size(192, 17);
            this.labelImportAccountNo.TabIndex = 23;
            this.labelImportAccountNo.Text = "Numer rachunku docelowego";
            // 
            // checkBoxImportOnlyPaymentDetails
            // 
            this.checkBoxImportOnlyPaymentDetails.AutoSize = true;
            this.checkBoxImportOnlyPaymentDetails.Location = new System.Drawing.Point(11, 383);
            this.checkBoxImportOnlyPaymentDetails.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxImportOnlyPaymentDetails.Name = "checkBoxImportOnlyPaymentDetails";
            this.checkBoxImportOnlyPaymentDetails.Size = new System.Drawing.Size(361, 21);
            this.checkBoxImportOnlyPaymentDetails.TabIndex = 22;
            this.checkBoxImportOnlyPaymentDetails.Text = "Importuj do pola \'tytułem\' jedynie szczegóły płatności";
            this.checkBoxImportOnlyPaymentDetails.UseVisualStyleBackColor = true;
            // 
            // textBoxBankStatementNumber
            // 
            this.textBoxBankStatementNumber.Location = new System.Drawing.Point(149, 143);
            this.textBoxBankStatementNumber.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxBankStatementNumber.Name = "textBoxBankStatementNumber";
            this.textBoxBankStatementNumber.Size = new System.Drawing.Size(247, 22);
            this.textBoxBankStatementNumber.TabIndex = 21;
            // 
            // labelBankStatementNumber
            // 
            this.labelBankStatementNumber.AutoSize = true;
            this.labelBankStatementNumber.Location = new System.Drawing.Point(8, 146);
            this.labelBankStatementNumber.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelBankStatementNumber.Name = "labelBankStatementNumber";
            this.labelBankStatementNumber.Size = new System.Drawing.Size(130, 17);
            this.labelBankStatementNumber.TabIndex = 20;
            this.labelBankStatementNumber.Text = "Numeracja wyciągu";
            // 
            // checkBoxImportDebitTransactions
            // 
            this.checkBoxImportDebitTransactions.AutoSize = true;
            this.checkBoxImportDebitTransactions.Location = new System.Drawing.Point(11, 107);
            this.checkBoxImportDebitTransactions.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxImportDebitTransactions.Name = "checkBoxImportDebitTransactions";
            this.checkBoxImportDebitTransactions.Size = new System.Drawing.Size(221, 21);
            this.checkBoxImportDebitTransactions.TabIndex = 1;
            this.checkBoxImportDebitTransactions.Text = "Importuj transakcje obciążenia";
            this.checkBoxImportDebitTransactions.UseVisualStyleBackColor = true;
            // 
            // checkBoxImportCreditTransactions
            // 
            this.checkBoxImportCreditTransactions.AutoSize = true;
            this.checkBoxImportCreditTransactions.Location = new System.Drawing.Point(11, 79);
            this.checkBoxImportCreditTransactions.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxImportCreditTransactions.Name = "checkBoxImportCreditTransactions";
            this.checkBoxImportCreditTransactions.Size = new System.Drawing.Size(203, 21);
            this.checkBoxImportCreditTransactions.TabIndex = 0;
            this.checkBoxImportCreditTransactions.Text = "Importuj transakcje uznania";
            this.checkBoxImportCreditTransactions.UseVisualStyleBackColor = true;
            // 
            // tabPagePartnerIdentification
            // 
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyBySymbol);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByEmail);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByNIP);
            this.tabPagePartnerIdentification.Controls.Add(this.textBoxFormatDokumentuHandlowego);
            this.tabPagePartnerIdentification.Controls.Add(this.label2);
            this.tabPagePartnerIdentification.Controls.Add(this.textBoxFormatZamowienia);
            this.tabPagePartnerIdentification.Controls.Add(this.label3);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByZamowienie);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByCompanyNameShort);
            this.tabPagePartnerIdentification.Controls.Add(this.textBoxCustomIdentifierFormat);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByCustomIdentifier);
            this.tabPagePartnerIdentification.Controls.Add(this.labelIdentifyMaxPeriodInDays);
            this.tabPagePartnerIdentification.Controls.Add(this.comboBoxIdentifyMaxPeriodInDays);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByDokumentHandlowy);
            this.tabPagePartnerIdentification.Controls.Add(this.textBoxImportAccountNumberForUnknownPartner);
            this.tabPagePartnerIdentification.Controls.Add(this.labelImportAccountNumberForUnknownPartner);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByPersonalData);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByCompanyName);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByAccountNumber);
            this.tabPagePartnerIdentification.Location = new System.Drawing.Point(4, 25);
            this.tabPagePartnerIdentification.Margin = new System.Windows.Forms.Padding(4);
            this.tabPagePartnerIdentification.Name = "tabPagePartnerIdentification";
            this.tabPagePartnerIdentification.Padding = new System.Windows.Forms.Padding(4);
            this.tabPagePartnerIdentification.Size = new System.Drawing.Size(1000, 550);
            this.tabPagePartnerIdentification.TabIndex = 2;
            this.tabPagePartnerIdentification.Text = "Identyfikacja kontrahentów";
            this.tabPagePartnerIdentification.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyBySymbol
            // 
            this.checkBoxIdentifyBySymbol.AutoSize = true;
            this.checkBoxIdentifyBySymbol.Location = new System.Drawing.Point(11, 335);
            this.checkBoxIdentifyBySymbol.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyBySymbol.Name = "checkBoxIdentifyBySymbol";
            this.checkBoxIdentifyBySymbol.Size = new System.Drawing.Size(356, 21);
            this.checkBoxIdentifyBySymbol.TabIndex = 74;
            this.checkBoxIdentifyBySymbol.Text = "Identyfikacja po symbolu kontrahenta (login Allegro)";
            this.checkBoxIdentifyBySymbol.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByEmail
            // 
            this.checkBoxIdentifyByEmail.AutoSize = true;
            this.checkBoxIdentifyByEmail.Location = new System.Drawing.Point(11, 420);
            this.checkBoxIdentifyByEmail.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyByEmail.Name = "checkBoxIdentifyByEmail";
            this.checkBoxIdentifyByEmail.Size = new System.Drawing.Size(221, 21);
            this.checkBoxIdentifyByEmail.TabIndex = 73;
            this.checkBoxIdentifyByEmail.Text = "Identyfikacja po adresie e-mail";
            this.checkBoxIdentifyByEmail.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByNIP
            // 
            this.checkBoxIdentifyByNIP.AutoSize = true;
            this.checkBoxIdentifyByNIP.Location = new System.Drawing.Point(11, 391);
            this.checkBoxIdentifyByNIP.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyByNIP.Name = "checkBoxIdentifyByNIP";
            this.checkBoxIdentifyByNIP.Size = new System.Drawing.Size(293, 21);
            this.checkBoxIdentifyByNIP.TabIndex = 72;
            this.checkBoxIdentifyByNIP.Text = "Identyfikacja po numerze NIP kontrahenta";
            this.checkBoxIdentifyByNIP.UseVisualStyleBackColor = true;
            // 
            // textBoxFormatDokumentuHandlowego
            // 
            this.textBoxFormatDokumentuHandlowego.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFormatDokumentuHandlowego.Location = new System.Drawing.Point(425, 121);
            this.textBoxFormatDokumentuHandlowego.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxFormatDokumentuHandlowego.Name = "textBoxFormatDokumentuHandlowego";
            this.textBoxFormatDokumentuHandlowego.Size = new System.Drawing.Size(301, 22);
            this.textBoxFormatDokumentuHandlowego.TabIndex = 71;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(51, 156);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(325, 17);
            this.label2.TabIndex = 70;
            this.label2.Text = "Format numeracji zamówień (wyrażenie regularne)";
            // 
            // textBoxFormatZamowienia
            // 
            this.textBoxFormatZamowienia.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFormatZamowienia.Location = new System.Drawing.Point(425, 153);
            this.textBoxFormatZamowienia.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxFormatZamowienia.Name = "textBoxFormatZamowienia";
            this.textBoxFormatZamowienia.Size = new System.Drawing.Size(299, 22);
            this.textBoxFormatZamowienia.TabIndex = 69;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(51, 124);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(368, 17);
            this.label3.TabIndex = 68;
            this.label3.Text = "Format numeracji dok. handlowych (wyrażenie regularne)";
            // 
            // checkBoxIdentifyByZamowienie
            // 
            this.checkBoxIdentifyByZamowienie.AutoSize = true;
            this.checkBoxIdentifyByZamowienie.Location = new System.Drawing.Point(428, 50);
            this.checkBoxIdentifyByZamowienie.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyByZamowienie.Name = "checkBoxIdentifyByZamowienie";
            this.checkBoxIdentifyByZamowienie.Size = new System.Drawing.Size(285, 21);
            this.checkBoxIdentifyByZamowienie.TabIndex = 65;
            this.checkBoxIdentifyByZamowienie.Text = "numeru zamówienia / zamówienia klienta";
            this.checkBoxIdentifyByZamowienie.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByCompanyNameShort
            // 
            this.checkBoxIdentifyByCompanyNameShort.AutoSize = true;
            this.checkBoxIdentifyByCompanyNameShort.Location = new System.Drawing.Point(11, 306);
            this.checkBoxIdentifyByCompanyNameShort.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyByCompanyNameShort.Name = "checkBoxIdentifyByCompanyNameShort";
            this.checkBoxIdentifyByCompanyNameShort.Size = new System.Drawing.Size(209, 21);
            this.checkBoxIdentifyByCompanyNameShort.TabIndex = 36;
            this.checkBoxIdentifyByCompanyNameShort.Text = "Identyfikacja po nazwie firmy";
            this.checkBoxIdentifyByCompanyNameShort.UseVisualStyleBackColor = true;
            // 
            // textBoxCustomIdentifierFormat
            // 
            this.textBoxCustomIdentifierFormat.Location = new System.Drawing.Point(37, 231);
            this.textBoxCustomIdentifierFormat.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxCustomIdentifierFormat.Name = "textBoxCustomIdentifierFormat";
            this.textBoxCustomIdentifierFormat.Size = new System.Drawing.Size(321, 22);
            this.textBoxCustomIdentifierFormat.TabIndex = 35;
            // 
            // checkBoxIdentifyByCustomIdentifier
            // 
            this.checkBoxIdentifyByCustomIdentifier.AutoSize = true;
            this.checkBoxIdentifyByCustomIdentifier.Location = new System.Drawing.Point(11, 202);
            this.checkBoxIdentifyByCustomIdentifier.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyByCustomIdentifier.Name = "checkBoxIdentifyByCustomIdentifier";
            this.checkBoxIdentifyByCustomIdentifier.Size = new System.Drawing.Size(600, 21);
            this.checkBoxIdentifyByCustomIdentifier.TabIndex = 34;
            this.checkBoxIdentifyByCustomIdentifier.Text = "Identyfikacja po identyfikatorze własnym z pola \'uwagi\' dokumentu handlowego wg f" +
                "ormatu:";
            this.checkBoxIdentifyByCustomIdentifier.UseVisualStyleBackColor = true;
            // 
            // labelIdentifyMaxPeriodInDays
            // 
            this.labelIdentifyMaxPeriodInDays.AutoSize = true;
            this.labelIdentifyMaxPeriodInDays.Location = new System.Drawing.Point(51, 91);
            this.labelIdentifyMaxPeriodInDays.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelIdentifyMaxPeriodInDays.Name = "labelIdentifyMaxPeriodInDays";
            this.labelIdentifyMaxPeriodInDays.Size = new System.Drawing.Size(338, 17);
            this.labelIdentifyMaxPeriodInDays.TabIndex = 33;
            this.labelIdentifyMaxPeriodInDays.Text = "Uwzględnij dokumenty / zamówienia z ostatnich (dni)";
            // 
            // comboBoxIdentifyMaxPeriodInDays
            // 
            this.comboBoxIdentifyMaxPeriodInDays.FormattingEnabled = true;
            this.comboBoxIdentifyMaxPeriodInDays.Items.AddRange(new object[] {
            "14",
            "30",
            "60",
            "90"});
            this.comboBoxIdentifyMaxPeriodInDays.Location = new System.Drawing.Point(425, 87);
            this.comboBoxIdentifyMaxPeriodInDays.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxIdentifyMaxPeriodInDays.Name = "comboBoxIdentifyMaxPeriodInDays";
            this.comboBoxIdentifyMaxPeriodInDays.Size = new System.Drawing.Size(160, 24);
            this.comboBoxIdentifyMaxPeriodInDays.TabIndex = 32;
            this.comboBoxIdentifyMaxPeriodInDays.TextChanged += new System.EventHandler(this.comboBoxIdentifyMaxPeriodInDays_TextChanged);
            // 
            // checkBoxIdentifyByDokumentHandlowy
            // 
            this.checkBoxIdentifyByDokumentHandlowy.AutoSize = true;
            this.checkBoxIdentifyByDokumentHandlowy.Location = new System.Drawing.Point(11, 50);
            this.checkBoxIdentifyByDokumentHandlowy.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyByDokumentHandlowy.Name = "checkBoxIdentifyByDokumentHandlowy";
            this.checkBoxIdentifyByDokumentHandlowy.Size = new System.Drawing.Size(401, 21);
            this.checkBoxIdentifyByDokumentHandlowy.TabIndex = 22;
            this.checkBoxIdentifyByDokumentHandlowy.Text = "Identyfikacja na podstawie numeru dokumentu handlowego";
            this.checkBoxIdentifyByDokumentHandlowy.UseVisualStyleBackColor = true;
            // 
            // textBoxImportAccountNumberForUnknownPartner
            // 
            this.textBoxImportAccountNumberForUnknownPartner.Location = new System.Drawing.Point(11, 500);
            this.textBoxImportAccountNumberForUnknownPartner.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxImportAccountNumberForUnknownPartner.Name = "textBoxImportAccountNumberForUnknownPartner";
            this.textBoxImportAccountNumberForUnknownPartner.Size = new System.Drawing.Size(479, 22);
            this.textBoxImportAccountNumberForUnknownPartner.TabIndex = 21;
            // 
            // labelImportAccountNumberForUnknownPartner
            // 
            this.labelImportAccountNumberForUnknownPartner.AutoSize = true;
            this.labelImportAccountNumberForUnknownPartner.Location = new System.Drawing.Point(7, 480);
            this.labelImportAccountNumberForUnknownPartner.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelImportAccountNumberForUnknownPartner.Name = "labelImportAccountNumberForUnknownPartner";
            this.labelImportAccountNumberForUnknownPartner.Size = new System.Drawing.Size(334, 17);
            this.labelImportAccountNumberForUnknownPartner.TabIndex = 20;
            this.labelImportAccountNumberForUnknownPartner.Text = "Nr rachunku kontrahenta technicznego (wymagany)";
            // 
            // checkBoxIdentifyByPersonalData
            // 
            this.checkBoxIdentifyByPersonalData.AutoSize = true;
            this.checkBoxIdentifyByPersonalData.Location = new System.Drawing.Point(11, 363);
            this.checkBoxIdentifyByPersonalData.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyByPersonalData.Name = "checkBoxIdentifyByPersonalData";
            this.checkBoxIdentifyByPersonalData.Size = new System.Drawing.Size(278, 21);
            this.checkBoxIdentifyByPersonalData.TabIndex = 6;
            this.checkBoxIdentifyByPersonalData.Text = "Identyfikacja po danych osoby fizycznej";
            this.checkBoxIdentifyByPersonalData.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByCompanyName
            // 
            this.checkBoxIdentifyByCompanyName.AutoSize = true;
            this.checkBoxIdentifyByCompanyName.Location = new System.Drawing.Point(11, 278);
            this.checkBoxIdentifyByCompanyName.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyByCompanyName.Name = "checkBoxIdentifyByCompanyName";
            this.checkBoxIdentifyByCompanyName.Size = new System.Drawing.Size(251, 21);
            this.checkBoxIdentifyByCompanyName.TabIndex = 5;
            this.checkBoxIdentifyByCompanyName.Text = "Identyfikacja po pełnej nazwie firmy";
            this.checkBoxIdentifyByCompanyName.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByAccountNumber
            // 
            this.checkBoxIdentifyByAccountNumber.AutoSize = true;
            this.checkBoxIdentifyByAccountNumber.Location = new System.Drawing.Point(11, 18);
            this.checkBoxIdentifyByAccountNumber.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyByAccountNumber.Name = "checkBoxIdentifyByAccountNumber";
            this.checkBoxIdentifyByAccountNumber.Size = new System.Drawing.Size(326, 21);
            this.checkBoxIdentifyByAccountNumber.TabIndex = 2;
            this.checkBoxIdentifyByAccountNumber.Text = "Identyfikacja po numerze rachunku bankowego";
            this.checkBoxIdentifyByAccountNumber.UseVisualStyleBackColor = true;
            // 
            // tabPageContractorsMapping
            // 
            this.tabPageContractorsMapping.Controls.Add(this.labelInfoTypPodmiotu);
            this.tabPageContractorsMapping.Controls.Add(this.labelInfoAkcja);
            this.tabPageContractorsMapping.Controls.Add(this.ucContractorAccountMapping1);
            this.tabPageContractorsMapping.Location = new System.Drawing.Point(4, 25);
            this.tabPageContractorsMapping.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageContractorsMapping.Name = "tabPageContractorsMapping";
            this.tabPageContractorsMapping.Padding = new System.Windows.Forms.Padding(4);
            this.tabPageContractorsMapping.Size = new System.Drawing.Size(1000, 550);
            this.tabPageContractorsMapping.TabIndex = 3;
            this.tabPageContractorsMapping.Text = "Mapowanie kontrahentów";
            this.tabPageContractorsMapping.UseVisualStyleBackColor = true;
            // 
            // labelInfoTypPodmiotu
            // 
            this.labelInfoTypPodmiotu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelInfoTypPodmiotu.AutoSize = true;
            this.labelInfoTypPodmiotu.Location = new System.Drawing.Point(4, 528);
            this.labelInfoTypPodmiotu.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelInfoTypPodmiotu.Name = "labelInfoTypPodmiotu";
            this.labelInfoTypPodmiotu.Size = new System.Drawing.Size(498, 17);
            this.labelInfoTypPodmiotu.TabIndex = 4;
            this.labelInfoTypPodmiotu.Text = "Kolumna \"Typ podmiotu\": K - kontrahent (domyślnie); P - pracownik; U - urząd";
            // 
            // labelInfoAkcja
            // 
            this.labelInfoAkcja.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelInfoAkcja.AutoSize = true;
            this.labelInfoAkcja.Location = new System.Drawing.Point(4, 493);
            this.labelInfoAkcja.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelInfoAkcja.Name = "labelInfoAkcja";
            this.labelInfoAkcja.Size = new System.Drawing.Size(960, 17);
            this.labelInfoAkcja.TabIndex = 3;
            this.labelInfoAkcja.Text = "Kolumna \"Akcja\": M - mapuj typ/opis operacji na kontrahenta o podanym numerze ra" +
                "chunku; Mbz - mapuj bez zaliczki; P - pomiń operację przy imporcie";
            // 
            // ucContractorAccountMapping1
            // 
            this.ucContractorAccountMapping1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucContractorAccountMapping1.BackColor = System.Drawing.SystemColors.Control;
            this.ucContractorAccountMapping1.Location = new System.Drawing.Point(4, 4);
            this.ucContractorAccountMapping1.MapToKontoKsiegowe = false;
            this.ucContractorAccountMapping1.Margin = new System.Windows.Forms.Padding(5);
            this.ucContractorAccountMapping1.Name = "ucContractorAccountMapping1";
            this.ucContractorAccountMapping1.Size = new System.Drawing.Size(989, 465);
            this.ucContractorAccountMapping1.TabIndex = 0;
            // 
            // tabPageRozliczanieDokumentow
            // 
            this.tabPageRozliczanieDokumentow.Controls.Add(this.checkBoxPodepnijZaliczkeBPBWPodZamowienie);
            this.tabPageRozliczanieDokumentow.Controls.Add(this.checkBoxPodepnijZaliczkePOPWPodZamowienie);
            this.tabPageRozliczanieDokumentow.Controls.Add(this.checkBoxUtworzZaliczkeBPBWDataUstalona);
            this.tabPageRozliczanieDokumentow.Controls.Add(this.checkBoxUtworzZaliczkePOPWDataUstalona);
            this.tabPageRozliczanieDokumentow.Controls.Add(this.checkBoxPlatnoscGdyZaliczkaBPBW);
            this.tabPageRozliczanieDokumentow.Controls.Add(this.checkBoxPlatnoscGdyZaliczkaPOPW);
            this.tabPageRozliczanieDokumentow.Controls.Add(this.checkBoxUtworzZaliczkeBPBWGdyBrakRozliczenia);
            this.tabPageRozliczanieDokumentow.Controls.Add(this.checkBoxRozliczByKwota);
            this.tabPageRozliczanieDokumentow.Controls.Add(this.checkBoxRozliczByCustomIdentifier);
            this.tabPageRozliczanieDokumentow.Controls.Add(this.checkBoxUtworzZaliczkePOPWGdyBrakRozliczenia);
            this.tabPageRozliczanieDokumentow.Controls.Add(this.checkBoxRozliczByDokumentFinansowy);
            this.tabPageRozliczanieDokumentow.Location = new System.Drawing.Point(4, 25);
            this.tabPageRozliczanieDokumentow.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageRozliczanieDokumentow.Name = "tabPageRozliczanieDokumentow";
            this.tabPageRozliczanieDokumentow.Padding = new System.Windows.Forms.Padding(4);
            this.tabPageRozliczanieDokumentow.Size = new System.Drawing.Size(1000, 550);
            this.tabPageRozliczanieDokumentow.TabIndex = 4;
            this.tabPageRozliczanieDokumentow.Text = "Rozliczanie dokumentów";
            this.tabPageRozliczanieDokumentow.UseVisualStyleBackColor = true;
            // 
            // checkBoxPodepnijZaliczkeBPBWPodZamowienie
            // 
            this.checkBoxPodepnijZaliczkeBPBWPodZamowienie.AutoSize = true;
            this.checkBoxPodepnijZaliczkeBPBWPodZamowienie.Location = new System.Drawing.Point(11, 281);
            this.checkBoxPodepnijZaliczkeBPBWPodZamowienie.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxPodepnijZaliczkeBPBWPodZamowienie.Name = "checkBoxPodepnijZaliczkeBPBWPodZamowienie";
            this.checkBoxPodepnijZaliczkeBPBWPodZamowienie.Size = new System.Drawing.Size(506, 21);
            this.checkBoxPodepnijZaliczkeBPBWPodZamowienie.TabIndex = 68;
            this.checkBoxPodepnijZaliczkeBPBWPodZamowienie.Text = "Podepnij zaliczkę dla BP/BW pod istniejące zamówienie odbiorcy / dostawcy";
            this.checkBoxPodepnijZaliczkeBPBWPodZamowienie.UseVisualStyleBackColor = true;
            // 
            // checkBoxPodepnijZaliczkePOPWPodZamowienie
            // 
            this.checkBoxPodepnijZaliczkePOPWPodZamowienie.AutoSize = true;
            this.checkBoxPodepnijZaliczkePOPWPodZamowienie.Location = new System.Drawing.Point(11, 252);
            this.checkBoxPodepnijZaliczkePOPWPodZamowienie.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxPodepnijZaliczkePOPWPodZamowienie.Name = "checkBoxPodepnijZaliczkePOPWPodZamowienie";
            this.checkBoxPodepnijZaliczkePOPWPodZamowienie.Size = new System.Drawing.Size(508, 21);
            this.checkBoxPodepnijZaliczkePOPWPodZamowienie.TabIndex = 67;
            this.checkBoxPodepnijZaliczkePOPWPodZamowienie.Text = "Podepnij zaliczkę dla PO/PW pod istniejące zamówienie odbiorcy / dostawcy";
            this.checkBoxPodepnijZaliczkePOPWPodZamowienie.UseVisualStyleBackColor = true;
            // 
            // checkBoxUtworzZaliczkeBPBWDataUstalona
            // 
            this.checkBoxUtworzZaliczkeBPBWDataUstalona.AutoSize = true;
            this.checkBoxUtworzZaliczkeBPBWDataUstalona.Location = new System.Drawing.Point(469, 203);
            this.checkBoxUtworzZaliczkeBPBWDataUstalona.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxUtworzZaliczkeBPBWDataUstalona.Name = "checkBoxUtworzZaliczkeBPBWDataUstalona";
            this.checkBoxUtworzZaliczkeBPBWDataUstalona.Size = new System.Drawing.Size(118, 21);
            this.checkBoxUtworzZaliczkeBPBWDataUstalona.TabIndex = 66;
            this.checkBoxUtworzZaliczkeBPBWDataUstalona.Text = "Data ustalona";
            this.checkBoxUtworzZaliczkeBPBWDataUstalona.UseVisualStyleBackColor = true;
            // 
            // checkBoxUtworzZaliczkePOPWDataUstalona
            // 
            this.checkBoxUtworzZaliczkePOPWDataUstalona.AutoSize = true;
            this.checkBoxUtworzZaliczkePOPWDataUstalona.Location = new System.Drawing.Point(469, 175);
            this.checkBoxUtworzZaliczkePOPWDataUstalona.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxUtworzZaliczkePOPWDataUstalona.Name = "checkBoxUtworzZaliczkePOPWDataUstalona";
            this.checkBoxUtworzZaliczkePOPWDataUstalona.Size = new System.Drawing.Size(118, 21);
            this.checkBoxUtworzZaliczkePOPWDataUstalona.TabIndex = 65;
            this.checkBoxUtworzZaliczkePOPWDataUstalona.Text = "Data ustalona";
            this.checkBoxUtworzZaliczkePOPWDataUstalona.UseVisualStyleBackColor = true;
            // 
            // checkBoxPlatnoscGdyZaliczkaBPBW
            // 
            this.checkBoxPlatnoscGdyZaliczkaBPBW.AutoSize = true;
            this.checkBoxPlatnoscGdyZaliczkaBPBW.Location = new System.Drawing.Point(635, 203);
            this.checkBoxPlatnoscGdyZaliczkaBPBW.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxPlatnoscGdyZaliczkaBPBW.Name = "checkBoxPlatnoscGdyZaliczkaBPBW";
            this.checkBoxPlatnoscGdyZaliczkaBPBW.Size = new System.Drawing.Size(84, 21);
            this.checkBoxPlatnoscGdyZaliczkaBPBW.TabIndex = 64;
            this.checkBoxPlatnoscGdyZaliczkaBPBW.Text = "Płatność";
            this.checkBoxPlatnoscGdyZaliczkaBPBW.UseVisualStyleBackColor = true;
            // 
            // checkBoxPlatnoscGdyZaliczkaPOPW
            // 
            this.checkBoxPlatnoscGdyZaliczkaPOPW.AutoSize = true;
            this.checkBoxPlatnoscGdyZaliczkaPOPW.Location = new System.Drawing.Point(635, 175);
            this.checkBoxPlatnoscGdyZaliczkaPOPW.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxPlatnoscGdyZaliczkaPOPW.Name = "checkBoxPlatnoscGdyZaliczkaPOPW";
            this.checkBoxPlatnoscGdyZaliczkaPOPW.Size = new System.Drawing.Size(84, 21);
            this.checkBoxPlatnoscGdyZaliczkaPOPW.TabIndex = 63;
            this.checkBoxPlatnoscGdyZaliczkaPOPW.Text = "Płatność";
            this.checkBoxPlatnoscGdyZaliczkaPOPW.UseVisualStyleBackColor = true;
            // 
            // checkBoxUtworzZaliczkeBPBWGdyBrakRozliczenia
            // 
            this.checkBoxUtworzZaliczkeBPBWGdyBrakRozliczenia.AutoSize = true;
            this.checkBoxUtworzZaliczkeBPBWGdyBrakRozliczenia.Location = new System.Drawing.Point(11, 203);
            this.checkBoxUtworzZaliczkeBPBWGdyBrakRozliczenia.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxUtworzZaliczkeBPBWGdyBrakRozliczenia.Name = "checkBoxUtworzZaliczkeBPBWGdyBrakRozliczenia";
            this.checkBoxUtworzZaliczkeBPBWGdyBrakRozliczenia.Size = new System.Drawing.Size(439, 21);
            this.checkBoxUtworzZaliczkeBPBWGdyBrakRozliczenia.TabIndex = 62;
            this.checkBoxUtworzZaliczkeBPBWGdyBrakRozliczenia.Text = "Utwórz zaliczkę, gdy nie zidentyfikowano rozrachunku dla BP/BW";
            this.checkBoxUtworzZaliczkeBPBWGdyBrakRozliczenia.UseVisualStyleBackColor = true;
            // 
            // checkBoxRozliczByKwota
            // 
            this.checkBoxRozliczByKwota.AutoSize = true;
            this.checkBoxRozliczByKwota.Location = new System.Drawing.Point(11, 82);
            this.checkBoxRozliczByKwota.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxRozliczByKwota.Name = "checkBoxRozliczByKwota";
            this.checkBoxRozliczByKwota.Size = new System.Drawing.Size(343, 21);
            this.checkBoxRozliczByKwota.TabIndex = 61;
            this.checkBoxRozliczByKwota.Text = "Rozliczaj faktury na podstawie kontrahenta, kwoty";
            this.checkBoxRozliczByKwota.UseVisualStyleBackColor = true;
            // 
            // checkBoxRozliczByCustomIdentifier
            // 
            this.checkBoxRozliczByCustomIdentifier.AutoSize = true;
            this.checkBoxRozliczByCustomIdentifier.Location = new System.Drawing.Point(11, 54);
            this.checkBoxRozliczByCustomIdentifier.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxRozliczByCustomIdentifier.Name = "checkBoxRozliczByCustomIdentifier";
            this.checkBoxRozliczByCustomIdentifier.Size = new System.Drawing.Size(499, 21);
            this.checkBoxRozliczByCustomIdentifier.TabIndex = 60;
            this.checkBoxRozliczByCustomIdentifier.Text = "Rozliczaj faktury na podstawie kontrahenta, kwoty, identyfikatora własnego";
            this.checkBoxRozliczByCustomIdentifier.UseVisualStyleBackColor = true;
            // 
            // checkBoxUtworzZaliczkePOPWGdyBrakRozliczenia
            // 
            this.checkBoxUtworzZaliczkePOPWGdyBrakRozliczenia.AutoSize = true;
            this.checkBoxUtworzZaliczkePOPWGdyBrakRozliczenia.Location = new System.Drawing.Point(11, 175);
            this.checkBoxUtworzZaliczkePOPWGdyBrakRozliczenia.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxUtworzZaliczkePOPWGdyBrakRozliczenia.Name = "checkBoxUtworzZaliczkePOPWGdyBrakRozliczenia";
            this.checkBoxUtworzZaliczkePOPWGdyBrakRozliczenia.Size = new System.Drawing.Size(441, 21);
            this.checkBoxUtworzZaliczkePOPWGdyBrakRozliczenia.TabIndex = 57;
            this.checkBoxUtworzZaliczkePOPWGdyBrakRozliczenia.Text = "Utwórz zaliczkę, gdy nie zidentyfikowano rozrachunku dla PO/PW";
            this.checkBoxUtworzZaliczkePOPWGdyBrakRozliczenia.UseVisualStyleBackColor = true;
            // 
            // checkBoxRozliczByDokumentFinansowy
            // 
            this.checkBoxRozliczByDokumentFinansowy.AutoSize = true;
            this.checkBoxRozliczByDokumentFinansowy.Location = new System.Drawing.Point(11, 26);
            this.checkBoxRozliczByDokumentFinansowy.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxRozliczByDokumentFinansowy.Name = "checkBoxRozliczByDokumentFinansowy";
            this.checkBoxRozliczByDokumentFinansowy.Size = new System.Drawing.Size(553, 21);
            this.checkBoxRozliczByDokumentFinansowy.TabIndex = 56;
            this.checkBoxRozliczByDokumentFinansowy.Text = "Rozliczaj faktury na podstawie kontrahenta, kwoty, numeru dokumentu handlowego";
            this.checkBoxRozliczByDokumentFinansowy.UseVisualStyleBackColor = true;
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.buttonOK);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 579);
            this.panelBottom.Margin = new System.Windows.Forms.Padding(4);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(1008, 55);
            this.panelBottom.TabIndex = 1;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(892, 12);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(4);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(100, 28);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // FormNotifySettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 634);
            this.Controls.Add(this.tabControlSettings);
            this.Controls.Add(this.panelBottom);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormNotifySettings";
            this.Text = "Ustawienia";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormNotifySettings_FormClosed);
            this.Load += new System.EventHandler(this.FormNotifySettings_Load);
            this.tabControlSettings.ResumeLayout(false);
            this.tabPageDatabase.ResumeLayout(false);
            this.tabPageDatabase.PerformLayout();
            this.tabPageImportSettings.ResumeLayout(false);
            this.tabPageImportSettings.PerformLayout();
            this.tabPagePartnerIdentification.ResumeLayout(false);
            this.tabPagePartnerIdentification.PerformLayout();
            this.tabPageContractorsMapping.ResumeLayout(false);
            this.tabPageContractorsMapping.PerformLayout();
            this.tabPageRozliczanieDokumentow.ResumeLayout(false);
            this.tabPageRozliczanieDokumentow.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
