/*
 * Edits the NotifySettings held by the NotifySubiektGT instance passed to the constructor, using
 * five tabs of controls. On Load every setting is copied into its control. On FormClosed, however
 * the form is closed, SaveNotifySettings copies every control back, so no close path discards
 * edits. The connectivity button also runs SaveNotifySettings first, so the test uses edits that
 * have not been saved yet, and those edits stay in the settings object. The bank statement type
 * combo enables or disables the transaction-date checkbox whenever its selection changes,
 * including the change made during Load.
 */
using System;
using System.Windows.Forms;
using INotify;

namespace dorvaRel
{
	/// <summary>
	/// Summary description for FormNotifySettings.
	/// </summary>
	public class FormNotifySettings : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabPage tabPagePartnerIdentification;
		/// <summary>
		/// Despite its name, Load and SaveNotifySettings store this checkbox's state in
		/// NotifySettings.IdentifyByDokumentFinansowy.
		/// </summary>
		private CheckBox checkBoxIdentifyByDokumentHandlowy;
		private CheckBox checkBoxIdentifyByCompanyName;
		private CheckBox checkBoxIdentifyBySymbol;
		private CheckBox checkBoxIdentifyByPersonalData;
		private CheckBox checkBoxIdentifyByAccountNumber;
		private TabPage tabPageContractorMapping;
		/// <summary>
		/// Contractor mapping grid; Load hands it NotifySettings.ContractorAccountMapping through
		/// LoadData instead of reading it field by field.
		/// </summary>
		private INotify.StatementExportNotify.UI.ucContractorAccountMapping ucContractorAccountMapping1;
		private TextBox textBoxTabelaKursuSymbol;
		private Label labelTabelaKursuSymbol;
		private Label labelTypKursu;
		/// <summary>
		/// Holds TypKursu as an item index: 0, 1 or 2 for the three items added in
		/// InitializeComponent.
		/// </summary>
		private ComboBox comboBoxTypKursu;
		private Label labelWersjaBazy;
		/// <summary>
		/// A DropDownList whose value is stored as the item text, not as an index, unlike the other
		/// combo boxes on the form.
		/// </summary>
		private ComboBox comboBoxWersjaBazy;
		private Label labelImportAccountNo;
		private TextBox textBoxImportAccountNo;
		private TextBox textBoxKategoriaOperacji;
		private TabPage tabPageRozliczanieDokumentow;
		/// <summary>
		/// Stored in NotifySettings.RozliczajByDokumentFinansowy, not in a property named after the
		/// control.
		/// </summary>
		private CheckBox checkBoxRozliczajByDokumentHandlowy;
		private CheckBox checkBoxImportujOpisOperacjiDoPolaOpis;
		private Label labelSetConstantKategoria;
		private Label labelIdentifyMaxPeriodInDays;
		/// <summary>
		/// Editable combo box: the user may pick 14, 30, 60 or 90, or type any text, which
		/// SaveNotifySettings then has to parse.
		/// </summary>
		private ComboBox comboBoxIdentifyMaxPeriodInDays;
		private CheckBox checkBoxRozliczajByKwota;
		private TextBox textBoxCustomIdentifierFormat;
		private CheckBox checkBoxIdentifyByCustomIdentifier;
		private TextBox textBoxCustomIdentifierNazwaPolaWlasnego;
		private Label label1;
		private Label labelAssignStatusNameDlaRozliczonych;
		private TextBox textBoxAssignStatusNameDlaRozliczonych;
		private CheckBox checkBoxIdentyfikacjaPlatnosciPodzielonej;
		private CheckBox checkBoxRozliczajByDokumentHandlowyGdyInnyPlatnik;
		private CheckBox checkBoxIdentifyByNIP;
		private CheckBox checkBoxIdentifyByNumerZamowienia;
		private Label labelCustomAccountNumberFormat;
		private TextBox textBoxCustomAccountNumberFormat;
		private CheckBox checkBoxImportNewAccountNumbers;
		private Label labelInfoAkcja;
		private Label labelScriptSQLInit;
		private TextBox textBoxScriptSQLInit;
		private Label labelSQLScriptBeforeImportTransaction;
		private TextBox textBoxScriptSQLBeforeImportTransaction;
		private TextBox textBoxFormatDokumentuHandlowego;
		private Label label3;
		private CheckBox checkBoxIdentifyByEmail;
		private Label label2;
		private TextBox textBoxFormatZamowienia;
		private Label labelKategoriaWyciagu;
		private TextBox textBoxKategoriaWyciagu;
		private Label labelInfoTypPodmiotu;
		private CheckBox checkBoxRozliczajByKwotaCesja;
		private CheckBox checkBoxRozliczajByDokumentHandlowyCesja;
		/// <summary>
		/// Both tolerance spinners accept 0.00 to 1.00 with two decimal places: Minimum keeps its
		/// default of 0 and Maximum is set to 1.
		/// </summary>
		private NumericUpDown numericUpDownTolerancjaKwotyNadplata;
		private Label labelTolerancjaKwotyNadplata;
		private Label labelTolerancjaKwotyNiedoplata;
		private NumericUpDown numericUpDownTolerancjaKwotyNiedoplata;
        private Label labelImportProgram;
        private ComboBox comboBoxImportProgram;
        private CheckBox checkBoxImportOnlyPaymentDetails;
        private CheckBox checkBoxSetFlagGenerujTytulem;
        private CheckBox checkBoxSetKategoria;
        private Label labelAssignGroupName;
        private TextBox textBoxAssignGroupName;
        private Label labelAssignStatusName;
        private TextBox textBoxAssignStatusName;
        private Label labelOperatorNazwa;
        private TextBox textBoxOperatorNazwa;
		private TabPage tabPageDatabase;
		private TextBox textBoxUserLogin;
		/// <summary>
		/// Masked with '*' on screen only; the string is assigned to and from
		/// DatabaseConnectivity.UserPassword as typed.
		/// </summary>
		private TextBox textBoxUserPassword;
		private TextBox textBoxDatabase;
		private Label labelUserLogin;
		private Label labelUserPassword;
		private Label labelDatabase;
		private Label labelHost;
		private TextBox textBoxHost;
		private TabPage tabPageImportSettings;
		private Panel panelBottom;
		private Button buttonOK;
		private CheckBox checkBoxImportCreditTransactions;
		private CheckBox checkBoxImportDebitTransactions;
		private CheckBox checkBoxImportOnTransactionDate;
		private Button buttonTestConnectivity;
		private CheckBox checkBoxCreateBankStatement;
		/// <summary>
		/// Index 0 is the daily item and 1 the monthly item; NotifySettings.BankStatementType
		/// stores that index.
		/// </summary>
		private ComboBox comboBoxBankStatementType;
		private TextBox textBoxBankStatementNumber;
		private Label labelBankStatementNumber;
        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and the null check in
        /// Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;
		private TabControl tabControlSettings;

		/// <summary>
		/// The constructor only builds the controls and keeps the reference; nothing is read from
		/// it until Load, so a null argument fails there rather than here.
		/// </summary>
		public FormNotifySettings(NotifySubiektGT notifySubiektGT)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			_notifySubiektGT = notifySubiektGT;
		}

		/// <summary>
		/// Holds the edited state: every control value is read from and written back to its
		/// NotifySettings, and TestConnectivity and MsgBox are called on it.
		/// </summary>
		private NotifySubiektGT _notifySubiektGT;

		/// <summary>
		/// Fills the controls from the settings. Assigning SelectedIndex throws
		/// ArgumentOutOfRangeException outside -1..Count-1, so BankStatementType must lie between
		/// -1 and 1, and ImportProgram and TypKursu between -1 and 2. NumericUpDown.Value also
		/// throws for values outside the spinners' 0..1 range.
		/// </summary>
		private void FormNotifySettings_Load(object sender, System.EventArgs e)
		{
			Icon = INotify.Resource.dorvaRel;
			// Replaces the designer title with the gate name and version joined by " - wersja ".
			Text = string.Format("{0} - wersja {1}", _notifySubiektGT.GateName, _notifySubiektGT.GateVer);

			textBoxHost.Text = _notifySubiektGT.NotifySettings.DatabaseConnectivity.Host;
			textBoxDatabase.Text = _notifySubiektGT.NotifySettings.DatabaseConnectivity.Database;
			textBoxUserLogin.Text = _notifySubiektGT.NotifySettings.DatabaseConnectivity.UserLogin;
			textBoxUserPassword.Text = _notifySubiektGT.NotifySettings.DatabaseConnectivity.UserPassword;
			textBoxOperatorNazwa.Text = _notifySubiektGT.NotifySettings.OperatorNazwa;
			// The stored string is matched against the DropDownList items, so only one of the six
			// listed texts can show as selected.
			comboBoxWersjaBazy.Text = _notifySubiektGT.NotifySettings.WersjaBazy;
			textBoxScriptSQLInit.Text = _notifySubiektGT.NotifySettings.ScriptSQLInit;
			textBoxScriptSQLBeforeImportTransaction.Text = _notifySubiektGT.NotifySettings.ScriptSQLBeforeImportTransaction;
			checkBoxImportCreditTransactions.Checked = _notifySubiektGT.NotifySettings.ImportCreditTransactions;
			checkBoxImportDebitTransactions.Checked = _notifySubiektGT.NotifySettings.ImportDebitTransactions;
			checkBoxCreateBankStatement.Checked = _notifySubiektGT.NotifySettings.CreateBankStatement;
			// The SelectedIndexChanged handler is already wired by InitializeComponent, so this
			// assignment also sets the date checkbox's Enabled state. For example, a stored 1
			// disables it. Its Checked value is still loaded on the next line and saved later.
			comboBoxBankStatementType.SelectedIndex = _notifySubiektGT.NotifySettings.BankStatementType;
			checkBoxImportOnTransactionDate.Checked = _notifySubiektGT.NotifySettings.ImportOnTransactionDate;
			checkBoxImportujOpisOperacjiDoPolaOpis.Checked = _notifySubiektGT.NotifySettings.ImportujOpisOperacjiDoPolaOpis;
			checkBoxImportOnlyPaymentDetails.Checked = _notifySubiektGT.NotifySettings.ImportOnlyPaymentDetails;
            comboBoxImportProgram.SelectedIndex = _notifySubiektGT.NotifySettings.ImportProgram;
			textBoxKategoriaWyciagu.Text = _notifySubiektGT.NotifySettings.KategoriaWyciagu;
			textBoxTabelaKursuSymbol.Text = _notifySubiektGT.NotifySettings.TabelaKursuSymbol;
			comboBoxTypKursu.SelectedIndex = _notifySubiektGT.NotifySettings.TypKursu;
            textBoxBankStatementNumber.Text = _notifySubiektGT.NotifySettings.BankStatementNumber;
			textBoxImportAccountNo.Text = _notifySubiektGT.NotifySettings.ImportAccountNo;
			checkBoxIdentyfikacjaPlatnosciPodzielonej.Checked = _notifySubiektGT.NotifySettings.IdentyfikacjaPlatnosciPodzielonej;
            checkBoxIdentifyByAccountNumber.Checked = _notifySubiektGT.NotifySettings.IdentifyByAccountNumber;
			checkBoxIdentifyByDokumentHandlowy.Checked = _notifySubiektGT.NotifySettings.IdentifyByDokumentFinansowy;
			checkBoxIdentifyByNumerZamowienia.Checked = _notifySubiektGT.NotifySettings.IdentifyByNumerZamowienia;
			textBoxFormatDokumentuHandlowego.Text = _notifySubiektGT.NotifySettings.FormatDokumentuHandlowego;
			textBoxFormatZamowienia.Text = _notifySubiektGT.NotifySettings.FormatZamowienia;
			checkBoxIdentifyByCustomIdentifier.Checked = _notifySubiektGT.NotifySettings.IdentifyByCustomIdentifier;
			textBoxCustomIdentifierFormat.Text = _notifySubiektGT.NotifySettings.CustomIdentifierFormat;
			textBoxCustomIdentifierNazwaPolaWlasnego.Text = _notifySubiektGT.NotifySettings.CustomIdentifierNazwaPolaWlasnego;
			checkBoxIdentifyByCompanyName.Checked = _notifySubiektGT.NotifySettings.IdentifyByCompanyName;
			checkBoxIdentifyByPersonalData.Checked = _notifySubiektGT.NotifySettings.IdentifyByPersonalData;
			checkBoxIdentifyByNIP.Checked = _notifySubiektGT.NotifySettings.IdentifyByNIP;
			checkBoxIdentifyByEmail.Checked = _notifySubiektGT.NotifySettings.IdentifyByEmail;
			checkBoxIdentifyBySymbol.Checked = _notifySubiektGT.NotifySettings.IdentifyBySymbol;
			// Shown as text: 30 matches a list item, while a stored 45 simply appears as typed
			// text in the editable box.
			comboBoxIdentifyMaxPeriodInDays.Text = _notifySubiektGT.NotifySettings.IdentifyMaxPeriodInDays.ToString();
			checkBoxRozliczajByDokumentHandlowy.Checked = _notifySubiektGT.NotifySettings.RozliczajByDokumentFinansowy;
			checkBoxRozliczajByDokumentHandlowyCesja.Checked = _notifySubiektGT.NotifySettings.RozliczajByDokumentFinansowyCesja;
			checkBoxRozliczajByDokumentHandlowyGdyInnyPlatnik.Checked = _notifySubiektGT.NotifySettings.RozliczajByDokumentFinansowyGdyInnyPlatnik;
			checkBoxRozliczajByKwota.Checked = _notifySubiektGT.NotifySettings.RozliczajByKwota;
			checkBoxRozliczajByKwotaCesja.Checked = _notifySubiektGT.NotifySettings.RozliczajByKwotaCesja;
			// Throws if a stored tolerance is below 0 or above 1, the spinner's range, which stops
			// the rest of Load, including the mapping grid.
			numericUpDownTolerancjaKwotyNiedoplata.Value = _notifySubiektGT.NotifySettings.TolerancjaKwotyRozliczeniaNiedoplata;
			numericUpDownTolerancjaKwotyNadplata.Value = _notifySubiektGT.NotifySettings.TolerancjaKwotyRozliczeniaNadplata;
			textBoxCustomAccountNumberFormat.Text = _notifySubiektGT.NotifySettings.CustomAccountNumberFormat;
			checkBoxImportNewAccountNumbers.Checked = _notifySubiektGT.NotifySettings.ImportNewAccountNumbers;
			checkBoxSetFlagGenerujTytulem.Checked = _notifySubiektGT.NotifySettings.SetFlagGenerujTytulem;
			checkBoxSetKategoria.Checked = _notifySubiektGT.NotifySettings.SetKategoria;
			textBoxKategoriaOperacji.Text = _notifySubiektGT.NotifySettings.KategoriaOperacji;
            textBoxAssignStatusName.Text = _notifySubiektGT.NotifySettings.AssignStatusNameAfterImport;
			textBoxAssignStatusNameDlaRozliczonych.Text = _notifySubiektGT.NotifySettings.AssignStatusNameDlaRozliczonych;
			textBoxAssignGroupName.Text = _notifySubiektGT.NotifySettings.AssignGroupNameAfterImport;

            ucContractorAccountMapping1.LoadData(_notifySubiektGT.NotifySettings.ContractorAccountMapping);
		}

		/// <summary>
		/// Saves on every close, including the window's close box, not only on OK; buttonOK closes
		/// a modal form through its DialogResult.
		/// </summary>
		private void FormNotifySettings_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			SaveNotifySettings();
		}

		/// <summary>
		/// Copies each control into NotifySettings. Only the period field is validated. Combo
		/// indexes are saved as they are, so a combo with nothing selected stores -1. The order of
		/// the assignments carries no dependency between them.
		/// </summary>
		private void SaveNotifySettings()
		{
			_notifySubiektGT.NotifySettings.DatabaseConnectivity.Host = textBoxHost.Text;
			_notifySubiektGT.NotifySettings.DatabaseConnectivity.Database = textBoxDatabase.Text;
			_notifySubiektGT.NotifySettings.DatabaseConnectivity.UserLogin = textBoxUserLogin.Text;
			_notifySubiektGT.NotifySettings.DatabaseConnectivity.UserPassword = textBoxUserPassword.Text;
			_notifySubiektGT.NotifySettings.OperatorNazwa = textBoxOperatorNazwa.Text;
			_notifySubiektGT.NotifySettings.WersjaBazy = comboBoxWersjaBazy.Text;
			_notifySubiektGT.NotifySettings.ScriptSQLInit = textBoxScriptSQLInit.Text;
			_notifySubiektGT.NotifySettings.ScriptSQLBeforeImportTransaction = textBoxScriptSQLBeforeImportTransaction.Text;
			_notifySubiektGT.NotifySettings.ImportCreditTransactions = checkBoxImportCreditTransactions.Checked;
			_notifySubiektGT.NotifySettings.ImportDebitTransactions = checkBoxImportDebitTransactions.Checked;
			_notifySubiektGT.NotifySettings.CreateBankStatement = checkBoxCreateBankStatement.Checked;
			_notifySubiektGT.NotifySettings.BankStatementType = comboBoxBankStatementType.SelectedIndex;
			_notifySubiektGT.NotifySettings.ImportOnTransactionDate = checkBoxImportOnTransactionDate.Checked;
			_notifySubiektGT.NotifySettings.ImportujOpisOperacjiDoPolaOpis = checkBoxImportujOpisOperacjiDoPolaOpis.Checked;
			_notifySubiektGT.NotifySettings.ImportOnlyPaymentDetails = checkBoxImportOnlyPaymentDetails.Checked;
            _notifySubiektGT.NotifySettings.ImportProgram = comboBoxImportProgram.SelectedIndex;
			_notifySubiektGT.NotifySettings.KategoriaWyciagu = textBoxKategoriaWyciagu.Text;
			_notifySubiektGT.NotifySettings.TabelaKursuSymbol = textBoxTabelaKursuSymbol.Text;
			_notifySubiektGT.NotifySettings.TypKursu = comboBoxTypKursu.SelectedIndex;
			_notifySubiektGT.NotifySettings.BankStatementNumber = textBoxBankStatementNumber.Text;
			_notifySubiektGT.NotifySettings.ImportAccountNo = textBoxImportAccountNo.Text;
			_notifySubiektGT.NotifySettings.IdentyfikacjaPlatnosciPodzielonej = checkBoxIdentyfikacjaPlatnosciPodzielonej.Checked;
            _notifySubiektGT.NotifySettings.IdentifyByAccountNumber = checkBoxIdentifyByAccountNumber.Checked;
			_notifySubiektGT.NotifySettings.IdentifyByDokumentFinansowy = checkBoxIdentifyByDokumentHandlowy.Checked;
			_notifySubiektGT.NotifySettings.IdentifyByNumerZamowienia = checkBoxIdentifyByNumerZamowienia.Checked;
			_notifySubiektGT.NotifySettings.FormatDokumentuHandlowego = textBoxFormatDokumentuHandlowego.Text;
			_notifySubiektGT.NotifySettings.FormatZamowienia = textBoxFormatZamowienia.Text;
			_notifySubiektGT.NotifySettings.IdentifyByCustomIdentifier = checkBoxIdentifyByCustomIdentifier.Checked;
			_notifySubiektGT.NotifySettings.CustomIdentifierFormat = textBoxCustomIdentifierFormat.Text;
			_notifySubiektGT.NotifySettings.CustomIdentifierNazwaPolaWlasnego = textBoxCustomIdentifierNazwaPolaWlasnego.Text;
			_notifySubiektGT.NotifySettings.IdentifyByCompanyName = checkBoxIdentifyByCompanyName.Checked;
			_notifySubiektGT.NotifySettings.IdentifyByPersonalData = checkBoxIdentifyByPersonalData.Checked;
			_notifySubiektGT.NotifySettings.IdentifyByNIP = checkBoxIdentifyByNIP.Checked;
			_notifySubiektGT.NotifySettings.IdentifyByEmail = checkBoxIdentifyByEmail.Checked;
			_notifySubiektGT.NotifySettings.IdentifyBySymbol = checkBoxIdentifyBySymbol.Checked;
			// Keeps the previous IdentifyMaxPeriodInDays when the text is not an integer: "60"
			// stores 60, while "abc" or an empty box changes nothing. Zero and negative numbers
			// parse and are stored.
			int identifyMaxPeriodInDays;
			if (int.TryParse(comboBoxIdentifyMaxPeriodInDays.Text, out identifyMaxPeriodInDays))
			{
				_notifySubiektGT.NotifySettings.IdentifyMaxPeriodInDays = identifyMaxPeriodInDays;
			}
			_notifySubiektGT.NotifySettings.RozliczajByDokumentFinansowy = checkBoxRozliczajByDokumentHandlowy.Checked;
			_notifySubiektGT.NotifySettings.RozliczajByDokumentFinansowyCesja = checkBoxRozliczajByDokumentHandlowyCesja.Checked;
			_notifySubiektGT.NotifySettings.RozliczajByDokumentFinansowyGdyInnyPlatnik = checkBoxRozliczajByDokumentHandlowyGdyInnyPlatnik.Checked;
			_notifySubiektGT.NotifySettings.RozliczajByKwotaCesja = checkBoxRozliczajByKwotaCesja.Checked;
			_notifySubiektGT.NotifySettings.RozliczajByKwota = checkBoxRozliczajByKwota.Checked;
			// The spinner already confines Value to 0..1 with two decimals, so the tolerance
			// reaches the settings within that range.
			_notifySubiektGT.NotifySettings.TolerancjaKwotyRozliczeniaNiedoplata = numericUpDownTolerancjaKwotyNiedoplata.Value;
			_notifySubiektGT.NotifySettings.TolerancjaKwotyRozliczeniaNadplata = numericUpDownTolerancjaKwotyNadplata.Value;
			_notifySubiektGT.NotifySettings.CustomAccountNumberFormat = textBoxCustomAccountNumberFormat.Text;
			_notifySubiektGT.NotifySettings.ImportNewAccountNumbers = checkBoxImportNewAccountNumbers.Checked;
			_notifySubiektGT.NotifySettings.SetFlagGenerujTytulem = checkBoxSetFlagGenerujTytulem.Checked;
			_notifySubiektGT.NotifySettings.SetKategoria = checkBoxSetKategoria.Checked;
			_notifySubiektGT.NotifySettings.KategoriaOperacji = textBoxKategoriaOperacji.Text;
            _notifySubiektGT.NotifySettings.AssignStatusNameAfterImport = textBoxAssignStatusName.Text;
			_notifySubiektGT.NotifySettings.AssignStatusNameDlaRozliczonych = textBoxAssignStatusNameDlaRozliczonych.Text;
			_notifySubiektGT.NotifySettings.AssignGroupNameAfterImport = textBoxAssignGroupName.Text;
		}

		/// <summary>
		/// Saving before the test makes TestConnectivity use the host, database, login and password
		/// currently typed. Those edits stay in NotifySettings even if the test fails.
		/// </summary>
		private void buttonTestConnectivity_Click(object sender, System.EventArgs e)
		{
			SaveNotifySettings();

			try
			{
				// Shows a wait cursor during the connection attempt; the finally block restores
				// the default cursor even if TestConnectivity throws.
				Cursor.Current = Cursors.WaitCursor;

				// Only success is reported by this method; when the result is false, this method
				// shows nothing.
				if (_notifySubiektGT.TestConnectivity())
				{
					_notifySubiektGT.MsgBox("Połączenie poprawne.");
				}
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Index 0 (daily) enables the transaction-date checkbox and 1 (monthly) disables it; -1
		/// leaves Enabled as it was. Disabling does not clear Checked, and SaveNotifySettings still
		/// stores that value.
		/// </summary>
		private void comboBoxBankStatementType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (comboBoxBankStatementType.SelectedIndex == 0)
			{
				checkBoxImportOnTransactionDate.Enabled = true;
			}
			else
			{
				if (comboBoxBankStatementType.SelectedIndex == 1)
				{
					checkBoxImportOnTransactionDate.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The components container is released only when disposing is true, which is an
			// explicit Dispose call rather than finalization; base.Dispose runs in both cases so
			// the form's own controls are released too.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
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
            this.labelSQLScriptBeforeImportTransaction = new System.Windows.Forms.Label();
            this.textBoxScriptSQLBeforeImportTransaction = new System.Windows.Forms.TextBox();
            this.labelScriptSQLInit = new System.Windows.Forms.Label();
            this.textBoxScriptSQLInit = new System.Windows.Forms.TextBox();
            this.labelWersjaBazy = new System.Windows.Forms.Label();
            this.comboBoxWersjaBazy = new System.Windows.Forms.ComboBox();
            this.textBoxOperatorNazwa = new System.Windows.Forms.TextBox();
            this.labelOperatorNazwa = new System.Windows.Forms.Label();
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
            this.labelKategoriaWyciagu = new System.Windows.Forms.Label();
            this.textBoxKategoriaWyciagu = new System.Windows.Forms.TextBox();
            this.checkBoxIdentyfikacjaPlatnosciPodzielonej = new System.Windows.Forms.CheckBox();
            this.labelAssignStatusNameDlaRozliczonych = new System.Windows.Forms.Label();
            this.textBoxAssignStatusNameDlaRozliczonych = new System.Windows.Forms.TextBox();
            this.labelSetConstantKategoria = new System.Windows.Forms.Label();
            this.checkBoxImportujOpisOperacjiDoPolaOpis = new System.Windows.Forms.CheckBox();
            this.textBoxKategoriaOperacji = new System.Windows.Forms.TextBox();
            this.labelTypKursu = new System.Windows.Forms.Label();
            this.comboBoxTypKursu = new System.Windows.Forms.ComboBox();
            this.textBoxTabelaKursuSymbol = new System.Windows.Forms.TextBox();
            this.labelTabelaKursuSymbol = new System.Windows.Forms.Label();
            this.labelAssignGroupName = new System.Windows.Forms.Label();
            this.textBoxAssignGroupName = new System.Windows.Forms.TextBox();
            this.labelAssignStatusName = new System.Windows.Forms.Label();
            this.textBoxAssignStatusName = new System.Windows.Forms.TextBox();
            this.checkBoxSetKategoria = new System.Windows.Forms.CheckBox();
            this.checkBoxSetFlagGenerujTytulem = new System.Windows.Forms.CheckBox();
            this.labelImportProgram = new System.Windows.Forms.Label();
            this.comboBoxImportProgram = new System.Windows.Forms.ComboBox();
            this.checkBoxImportOnlyPaymentDetails = new System.Windows.Forms.CheckBox();
            this.textBoxBankStatementNumber = new System.Windows.Forms.TextBox();
            this.labelBankStatementNumber = new System.Windows.Forms.Label();
            this.comboBoxBankStatementType = new System.Windows.Forms.ComboBox();
            this.checkBoxCreateBankStatement = new System.Windows.Forms.CheckBox();
            this.textBoxImportAccountNo = new System.Windows.Forms.TextBox();
            this.labelImportAccountNo = new System.Windows.Forms.Label();
            this.checkBoxImportOnTransactionDate = new System.Windows.Forms.CheckBox();
            this.checkBoxImportDebitTransactions = new System.Windows.Forms.CheckBox();
            this.checkBoxImportCreditTransactions = new System.Windows.Forms.CheckBox();
            this.tabPagePartnerIdentification = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxFormatZamowienia = new System.Windows.Forms.TextBox();
            this.checkBoxIdentifyByEmail = new System.Windows.Forms.CheckBox();
            this.textBoxFormatDokumentuHandlowego = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.labelCustomAccountNumberFormat = new System.Windows.Forms.Label();
            this.textBoxCustomAccountNumberFormat = new System.Windows.Forms.TextBox();
            this.checkBoxImportNewAccountNumbers = new System.Windows.Forms.CheckBox();
            this.checkBoxIdentifyByNumerZamowienia = new System.Windows.Forms.CheckBox();
            this.checkBoxIdentifyByNIP = new System.Windows.Forms.CheckBox();
            this.textBoxCustomIdentifierNazwaPolaWlasnego = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxCustomIdentifierFormat = new System.Windows.Forms.TextBox();
            this.checkBoxIdentifyByCustomIdentifier = new System.Windows.Forms.CheckBox();
            this.labelIdentifyMaxPeriodInDays = new System.Windows.Forms.Label();
            this.comboBoxIdentifyMaxPeriodInDays = new System.Windows.Forms.ComboBox();
            this.checkBoxIdentifyByDokumentHandlowy = new System.Windows.Forms.CheckBox();
            this.checkBoxIdentifyByCompanyName = new System.Windows.Forms.CheckBox();
            this.checkBoxIdentifyBySymbol = new System.Windows.Forms.CheckBox();
            this.checkBoxIdentifyByPersonalData = new System.Windows.Forms.CheckBox();
            this.checkBoxIdentifyByAccountNumber = new System.Windows.Forms.CheckBox();
            this.tabPageContractorMapping = new System.Windows.Forms.TabPage();
            this.labelInfoTypPodmiotu = new System.Windows.Forms.Label();
            this.labelInfoAkcja = new System.Windows.Forms.Label();
            this.ucContractorAccountMapping1 = new INotify.StatementExportNotify.UI.ucContractorAccountMapping();
            this.tabPageRozliczanieDokumentow = new System.Windows.Forms.TabPage();
            this.checkBoxRozliczajByKwotaCesja = new System.Windows.Forms.CheckBox();
            this.checkBoxRozliczajByDokumentHandlowyCesja = new System.Windows.Forms.CheckBox();
            this.checkBoxRozliczajByDokumentHandlowyGdyInnyPlatnik = new System.Windows.Forms.CheckBox();
            this.checkBoxRozliczajByKwota = new System.Windows.Forms.CheckBox();
            this.checkBoxRozliczajByDokumentHandlowy = new System.Windows.Forms.CheckBox();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.buttonOK = new System.Windows.Forms.Button();
            this.numericUpDownTolerancjaKwotyNiedoplata = new System.Windows.Forms.NumericUpDown();
            this.labelTolerancjaKwotyNiedoplata = new System.Windows.Forms.Label();
            this.labelTolerancjaKwotyNadplata = new System.Windows.Forms.Label();
            this.numericUpDownTolerancjaKwotyNadplata = new System.Windows.Forms.NumericUpDown();
            this.tabControlSettings.SuspendLayout();
            this.tabPageDatabase.SuspendLayout();
            this.tabPageImportSettings.SuspendLayout();
            this.tabPagePartnerIdentification.SuspendLayout();
            this.tabPageContractorMapping.SuspendLayout();
            this.tabPageRozliczanieDokumentow.SuspendLayout();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTolerancjaKwotyNiedoplata)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTolerancjaKwotyNadplata)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControlSettings
            // 
            this.tabControlSettings.Controls.Add(this.tabPageDatabase);
            this.tabControlSettings.Controls.Add(this.tabPageImportSettings);
            this.tabControlSettings.Controls.Add(this.tabPagePartnerIdentification);
            this.tabControlSettings.Controls.Add(this.tabPageContractorMapping);
            this.tabControlSettings.Controls.Add(this.tabPageRozliczanieDokumentow);
            this.tabControlSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlSettings.Location = new System.Drawing.Point(0, 0);
            this.tabControlSettings.Margin = new System.Windows.Forms.Padding(4);
            this.tabControlSettings.Name = "tabControlSettings";
            this.tabControlSettings.SelectedIndex = 0;
            this.tabControlSettings.Size = new System.Drawing.Size(1024, 685);
            this.tabControlSettings.TabIndex = 0;
            // 
            // tabPageDatabase
            // 
            this.tabPageDatabase.Controls.Add(this.labelSQLScriptBeforeImportTransaction);
            this.tabPageDatabase.Controls.Add(this.textBoxScriptSQLBeforeImportTransaction);
            this.tabPageDatabase.Controls.Add(this.labelScriptSQLInit);
            this.tabPageDatabase.Controls.Add(this.textBoxScriptSQLInit);
            this.tabPageDatabase.Controls.Add(this.labelWersjaBazy);
            this.tabPageDatabase.Controls.Add(this.comboBoxWersjaBazy);
            this.tabPageDatabase.Controls.Add(this.textBoxOperatorNazwa);
            this.tabPageDatabase.Controls.Add(this.labelOperatorNazwa);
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
            this.tabPageDatabase.Size = new System.Drawing.Size(1016, 656);
            this.tabPageDatabase.TabIndex = 0;
            this.tabPageDatabase.Text = "Ustawienia bazy";
            this.tabPageDatabase.UseVisualStyleBackColor = true;
            // 
            // labelSQLScriptBeforeImportTransaction
            // 
            this.labelSQLScriptBeforeImportTransaction.AutoSize = true;
            this.labelSQLScriptBeforeImportTransaction.Location = new System.Drawing.Point(15, 476);
            this.labelSQLScriptBeforeImportTransaction.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelSQLScriptBeforeImportTransaction.Name = "labelSQLScriptBeforeImportTransaction";
            this.labelSQLScriptBeforeImportTransaction.Size = new System.Drawing.Size(240, 17);
            this.labelSQLScriptBeforeImportTransaction.TabIndex = 26;
            this.labelSQLScriptBeforeImportTransaction.Text = "Skrypt SQL przed importem operacji:";
            // 
            // textBoxScriptSQLBeforeImportTransaction
            // 
            this.textBoxScriptSQLBeforeImportTransaction.AcceptsReturn = true;
            this.textBoxScriptSQLBeforeImportTransaction.AcceptsTab = true;
            this.textBoxScriptSQLBeforeImportTransaction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxScriptSQLBeforeImportTransaction.Location = new System.Drawing.Point(15, 500);
            this.textBoxScriptSQLBeforeImportTransaction.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxScriptSQLBeforeImportTransaction.Multiline = true;
            this.textBoxScriptSQLBeforeImportTransaction.Name = "textBoxScriptSQLBeforeImportTransaction";
            this.textBoxScriptSQLBeforeImportTransaction.Size = new System.Drawing.Size(768, 93);
            this.textBoxScriptSQLBeforeImportTransaction.TabIndex = 25;
            // 
            // labelScriptSQLInit
            // 
            this.labelScriptSQLInit.AutoSize = true;
            this.labelScriptSQLInit.Location = new System.Drawing.Point(11, 306);
            this.labelScriptSQLInit.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelScriptSQLInit.Name = "labelScriptSQLInit";
            this.labelScriptSQLInit.Size = new System.Drawing.Size(145, 17);
            this.labelScriptSQLInit.TabIndex = 24;
            this.labelScriptSQLInit.Text = "Skrypt SQL inicjujący:";
            // 
            // textBoxScriptSQLInit
            // 
            this.textBoxScriptSQLInit.AcceptsReturn = true;
            this.textBoxScriptSQLInit.AcceptsTab = true;
            this.textBoxScriptSQLInit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxScriptSQLInit.Location = new System.Drawing.Point(15, 326);
            this.textBoxScriptSQLInit.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxScriptSQLInit.Multiline = true;
            this.textBoxScriptSQLInit.Name = "textBoxScriptSQLInit";
            this.textBoxScriptSQLInit.Size = new System.Drawing.Size(768, 125);
            this.textBoxScriptSQLInit.TabIndex = 23;
            // 
            // labelWersjaBazy
            // 
            this.labelWersjaBazy.AutoSize = true;
            this.labelWersjaBazy.Location = new System.Drawing.Point(335, 139);
            this.labelWersjaBazy.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelWersjaBazy.Name = "labelWersjaBazy";
            this.labelWersjaBazy.Size = new System.Drawing.Size(86, 17);
            this.labelWersjaBazy.TabIndex = 12;
            this.labelWersjaBazy.Text = "Wersja bazy";
            // 
            // comboBoxWersjaBazy
            // 
            this.comboBoxWersjaBazy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWersjaBazy.FormattingEnabled = true;
            this.comboBoxWersjaBazy.Items.AddRange(new object[] {
            "nowsza",
            "<1.53",
            "1.3x",
            "1.2x",
            "1.26",
            "1.25"});
            this.comboBoxWersjaBazy.Location = new System.Drawing.Point(335, 158);
            this.comboBoxWersjaBazy.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxWersjaBazy.Name = "comboBoxWersjaBazy";
            this.comboBoxWersjaBazy.Size = new System.Drawing.Size(267, 24);
            this.comboBoxWersjaBazy.TabIndex = 11;
            // 
            // textBoxOperatorNazwa
            // 
            this.textBoxOperatorNazwa.Location = new System.Drawing.Point(15, 160);
            this.textBoxOperatorNazwa.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxOperatorNazwa.Name = "textBoxOperatorNazwa";
            this.textBoxOperatorNazwa.Size = new System.Drawing.Size(267, 22);
            this.textBoxOperatorNazwa.TabIndex = 10;
            // 
            // labelOperatorNazwa
            // 
            this.labelOperatorNazwa.AutoSize = true;
            this.labelOperatorNazwa.Location = new System.Drawing.Point(11, 140);
            this.labelOperatorNazwa.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelOperatorNazwa.Name = "labelOperatorNazwa";
            this.labelOperatorNazwa.Size = new System.Drawing.Size(216, 17);
            this.labelOperatorNazwa.TabIndex = 9;
            this.labelOperatorNazwa.Text = "Nazwa operatora (imię nazwisko)";
            // 
            // buttonTestConnectivity
            // 
            this.buttonTestConnectivity.Location = new System.Drawing.Point(15, 215);
            this.buttonTestConnectivity.Margin = new System.Windows.Forms.Padding(4);
            this.buttonTestConnectivity.Name = "buttonTestConnectivity";
            this.buttonTestConnectivity.Size = new System.Drawing.Size(187, 28);
            this.buttonTestConnectivity.TabIndex = 8;
            this.buttonTestConnectivity.Text = "Testuj połączenie";
            this.buttonTestConnectivity.UseVisualStyleBackColor = true;
            this.buttonTestConnectivity.Click += new System.EventHandler(this.buttonTestConnectivity_Click);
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
            this.tabPageImportSettings.Controls.Add(this.labelKategoriaWyciagu);
            this.tabPageImportSettings.Controls.Add(this.textBoxKategoriaWyciagu);
            this.tabPageImportSettings.Controls.Add(this.checkBoxIdentyfikacjaPlatnosciPodzielonej);
            this.tabPageImportSettings.Controls.Add(this.labelAssignStatusNameDlaRozliczonych);
            this.tabPageImportSettings.Controls.Add(this.textBoxAssignStatusNameDlaRozliczonych);
            this.tabPageImportSettings.Controls.Add(this.labelSetConstantKategoria);
            this.tabPageImportSettings.Controls.Add(this.checkBoxImportujOpisOperacjiDoPolaOpis);
            this.tabPageImportSettings.Controls.Add(this.textBoxKategoriaOperacji);
            this.tabPageImportSettings.Controls.Add(this.labelTypKursu);
            this.tabPageImportSettings.Controls.Add(this.comboBoxTypKursu);
            this.tabPageImportSettings.Controls.Add(this.textBoxTabelaKursuSymbol);
            this.tabPageImportSettings.Controls.Add(this.labelTabelaKursuSymbol);
            this.tabPageImportSettings.Controls.Add(this.labelAssignGroupName);
            this.tabPageImportSettings.Controls.Add(this.textBoxAssignGroupName);
            this.tabPageImportSettings.Controls.Add(this.labelAssignStatusName);
            this.tabPageImportSettings.Controls.Add(this.textBoxAssignStatusName);
            this.tabPageImportSettings.Controls.Add(this.checkBoxSetKategoria);
            this.tabPageImportSettings.Controls.Add(this.checkBoxSetFlagGenerujTytulem);
            this.tabPageImportSettings.Controls.Add(this.labelImportProgram);
            this.tabPageImportSettings.Controls.Add(this.comboBoxImportProgram);
            this.tabPageImportSettings.Controls.Add(this.checkBoxImportOnlyPaymentDetails);
            this.tabPageImportSettings.Controls.Add(this.textBoxBankStatementNumber);
            this.tabPageImportSettings.Controls.Add(this.labelBankStatementNumber);
            this.tabPageImportSettings.Controls.Add(this.comboBoxBankStatementType);
            this.tabPageImportSettings.Controls.Add(this.checkBoxCreateBankStatement);
            this.tabPageImportSettings.Controls.Add(this.textBoxImportAccountNo);
            this.tabPageImportSettings.Controls.Add(this.labelImportAccountNo);
            this.tabPageImportSettings.Controls.Add(this.checkBoxImportOnTransactionDate);
            this.tabPageImportSettings.Controls.Add(this.checkBoxImportDebitTransactions);
            this.tabPageImportSettings.Controls.Add(this.checkBoxImportCreditTransactions);
            this.tabPageImportSettings.Location = new System.Drawing.Point(4, 25);
            this.tabPageImportSettings.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageImportSettings.Name = "tabPageImportSettings";
            this.tabPageImportSettings.Padding = new System.Windows.Forms.Padding(4);
            this.tabPageImportSettings.Size = new System.Drawing.Size(1016, 656);
            this.tabPageImportSettings.TabIndex = 1;
            this.tabPageImportSettings.Text = "Ustawienia importu";
            this.tabPageImportSettings.UseVisualStyleBackColor = true;
            // 
            // labelKategoriaWyciagu
            // 
            this.labelKategoriaWyciagu.AutoSize = true;
            this.labelKategoriaWyciagu.Location = new System.Drawing.Point(11, 286);
            this.labelKategoriaWyciagu.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelKategoriaWyciagu.Name = "labelKategoriaWyciagu";
            this.labelKategoriaWyciagu.Size = new System.Drawing.Size(506, 17);
            this.labelKategoriaWyciagu.TabIndex = 49;
            this.labelKategoriaWyciagu.Text = "Przypisz stałą (istniejącą) kategorię do wyciągu bankowego / raportu kasowego";
            // 
            // textBoxKategoriaWyciagu
            // 
            this.textBoxKategoriaWyciagu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxKategoriaWyciagu.Location = new System.Drawing.Point(532, 282);
            this.textBoxKategoriaWyciagu.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxKategoriaWyciagu.Name = "textBoxKategoriaWyciagu";
            this.textBoxKategoriaWyciagu.Size = new System.Drawing.Size(237, 22);
            this.textBoxKategoriaWyciagu.TabIndex = 48;
            // 
            // checkBoxIdentyfikacjaPlatnosciPodzielonej
            // 
            this.checkBoxIdentyfikacjaPlatnosciPodzielonej.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxIdentyfikacjaPlatnosciPodzielonej.AutoSize = true;
            this.checkBoxIdentyfikacjaPlatnosciPodzielonej.Location = new System.Drawing.Point(588, 50);
            this.checkBoxIdentyfikacjaPlatnosciPodzielonej.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentyfikacjaPlatnosciPodzielonej.Name = "checkBoxIdentyfikacjaPlatnosciPodzielonej";
            this.checkBoxIdentyfikacjaPlatnosciPodzielonej.Size = new System.Drawing.Size(170, 21);
            this.checkBoxIdentyfikacjaPlatnosciPodzielonej.TabIndex = 47;
            this.checkBoxIdentyfikacjaPlatnosciPodzielonej.Text = "Obsługa split payment";
            this.checkBoxIdentyfikacjaPlatnosciPodzielonej.UseVisualStyleBackColor = true;
            // 
            // labelAssignStatusNameDlaRozliczonych
            // 
            this.labelAssignStatusNameDlaRozliczonych.AutoSize = true;
            this.labelAssignStatusNameDlaRozliczonych.Location = new System.Drawing.Point(11, 587);
            this.labelAssignStatusNameDlaRozliczonych.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAssignStatusNameDlaRozliczonych.Name = "labelAssignStatusNameDlaRozliczonych";
            this.labelAssignStatusNameDlaRozliczonych.Size = new System.Drawing.Size(353, 17);
            this.labelAssignStatusNameDlaRozliczonych.TabIndex = 46;
            this.labelAssignStatusNameDlaRozliczonych.Text = "Nadaj podany status po rozliczeniu operacji finansowej";
            // 
            // textBoxAssignStatusNameDlaRozliczonych
            // 
            this.textBoxAssignStatusNameDlaRozliczonych.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAssignStatusNameDlaRozliczonych.Location = new System.Drawing.Point(371, 583);
            this.textBoxAssignStatusNameDlaRozliczonych.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxAssignStatusNameDlaRozliczonych.Name = "textBoxAssignStatusNameDlaRozliczonych";
            this.textBoxAssignStatusNameDlaRozliczonych.Size = new System.Drawing.Size(409, 22);
            this.textBoxAssignStatusNameDlaRozliczonych.TabIndex = 45;
            // 
            // labelSetConstantKategoria
            // 
            this.labelSetConstantKategoria.AutoSize = true;
            this.labelSetConstantKategoria.Location = new System.Drawing.Point(11, 480);
            this.labelSetConstantKategoria.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelSetConstantKategoria.Name = "labelSetConstantKategoria";
            this.labelSetConstantKategoria.Size = new System.Drawing.Size(423, 17);
            this.labelSetConstantKategoria.TabIndex = 44;
            this.labelSetConstantKategoria.Text = "Przypisz stałą (istniejącą) kategorię dla każdej operacji finansowej";
            // 
            // checkBoxImportujOpisOperacjiDoPolaOpis
            // 
            this.checkBoxImportujOpisOperacjiDoPolaOpis.AutoSize = true;
            this.checkBoxImportujOpisOperacjiDoPolaOpis.Location = new System.Drawing.Point(11, 391);
            this.checkBoxImportujOpisOperacjiDoPolaOpis.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxImportujOpisOperacjiDoPolaOpis.Name = "checkBoxImportujOpisOperacjiDoPolaOpis";
            this.checkBoxImportujOpisOperacjiDoPolaOpis.Size = new System.Drawing.Size(289, 21);
            this.checkBoxImportujOpisOperacjiDoPolaOpis.TabIndex = 43;
            this.checkBoxImportujOpisOperacjiDoPolaOpis.Text = "Importuj pełny opis operacji do pola \'opis\'";
            this.checkBoxImportujOpisOperacjiDoPolaOpis.UseVisualStyleBackColor = true;
            // 
            // textBoxKategoriaOperacji
            // 
            this.textBoxKategoriaOperacji.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxKategoriaOperacji.Location = new System.Drawing.Point(437, 476);
            this.textBoxKategoriaOperacji.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxKategoriaOperacji.Name = "textBoxKategoriaOperacji";
            this.textBoxKategoriaOperacji.Size = new System.Drawing.Size(344, 22);
            this.textBoxKategoriaOperacji.TabIndex = 42;
            // 
            // labelTypKursu
            // 
            this.labelTypKursu.AutoSize = true;
            this.labelTypKursu.Location = new System.Drawing.Point(11, 354);
            this.labelTypKursu.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelTypKursu.Name = "labelTypKursu";
            this.labelTypKursu.Size = new System.Drawing.Size(107, 17);
            this.labelTypKursu.TabIndex = 41;
            this.labelTypKursu.Text = "Typ kursu walut";
            // 
            // comboBoxTypKursu
            // 
            this.comboBoxTypKursu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTypKursu.FormattingEnabled = true;
            this.comboBoxTypKursu.Items.AddRange(new object[] {
            "Kupna",
            "Średni",
            "Sprzedaży"});
            this.comboBoxTypKursu.Location = new System.Drawing.Point(128, 351);
            this.comboBoxTypKursu.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxTypKursu.Name = "comboBoxTypKursu";
            this.comboBoxTypKursu.Size = new System.Drawing.Size(173, 24);
            this.comboBoxTypKursu.TabIndex = 40;
            // 
            // textBoxTabelaKursuSymbol
            // 
            this.textBoxTabelaKursuSymbol.Location = new System.Drawing.Point(475, 319);
            this.textBoxTabelaKursuSymbol.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxTabelaKursuSymbol.Name = "textBoxTabelaKursuSymbol";
            this.textBoxTabelaKursuSymbol.Size = new System.Drawing.Size(295, 22);
            this.textBoxTabelaKursuSymbol.TabIndex = 39;
            // 
            // labelTabelaKursuSymbol
            // 
            this.labelTabelaKursuSymbol.AutoSize = true;
            this.labelTabelaKursuSymbol.Location = new System.Drawing.Point(11, 322);
            this.labelTabelaKursuSymbol.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelTabelaKursuSymbol.Name = "labelTabelaKursuSymbol";
            this.labelTabelaKursuSymbol.Size = new System.Drawing.Size(451, 17);
            this.labelTabelaKursuSymbol.TabIndex = 38;
            this.labelTabelaKursuSymbol.Text = "Symbol użytej tabeli kursowej dla operacji finansowych w walucie obcej";
            // 
            // labelAssignGroupName
            // 
            this.labelAssignGroupName.AutoSize = true;
            this.labelAssignGroupName.Location = new System.Drawing.Point(11, 619);
            this.labelAssignGroupName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAssignGroupName.Name = "labelAssignGroupName";
            this.labelAssignGroupName.Size = new System.Drawing.Size(355, 17);
            this.labelAssignGroupName.TabIndex = 37;
            this.labelAssignGroupName.Text = "Przypisz podaną grupę po imporcie operacji finansowej";
            // 
            // textBoxAssignGroupName
            // 
            this.textBoxAssignGroupName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAssignGroupName.Location = new System.Drawing.Point(371, 615);
            this.textBoxAssignGroupName.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxAssignGroupName.Name = "textBoxAssignGroupName";
            this.textBoxAssignGroupName.Size = new System.Drawing.Size(409, 22);
            this.textBoxAssignGroupName.TabIndex = 36;
            // 
            // labelAssignStatusName
            // 
            this.labelAssignStatusName.AutoSize = true;
            this.labelAssignStatusName.Location = new System.Drawing.Point(11, 556);
            this.labelAssignStatusName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAssignStatusName.Name = "labelAssignStatusName";
            this.labelAssignStatusName.Size = new System.Drawing.Size(339, 17);
            this.labelAssignStatusName.TabIndex = 35;
            this.labelAssignStatusName.Text = "Nadaj podany status po imporcie operacji finansowej";
            // 
            // textBoxAssignStatusName
            // 
            this.textBoxAssignStatusName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAssignStatusName.Location = new System.Drawing.Point(371, 553);
            this.textBoxAssignStatusName.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxAssignStatusName.Name = "textBoxAssignStatusName";
            this.textBoxAssignStatusName.Size = new System.Drawing.Size(409, 22);
            this.textBoxAssignStatusName.TabIndex = 34;
            // 
            // checkBoxSetKategoria
            // 
            this.checkBoxSetKategoria.AutoSize = true;
            this.checkBoxSetKategoria.Location = new System.Drawing.Point(11, 510);
            this.checkBoxSetKategoria.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxSetKategoria.Name = "checkBoxSetKategoria";
            this.checkBoxSetKategoria.Size = new System.Drawing.Size(599, 21);
            this.checkBoxSetKategoria.TabIndex = 33;
            this.checkBoxSetKategoria.Text = "Nadaj kategorię operacji finansowej na podstawie przypisanej grupy operacji lub p" +
    "owyższą";
            this.checkBoxSetKategoria.UseVisualStyleBackColor = true;
            // 
            // checkBoxSetFlagGenerujTytulem
            // 
            this.checkBoxSetFlagGenerujTytulem.AutoSize = true;
            this.checkBoxSetFlagGenerujTytulem.Location = new System.Drawing.Point(11, 448);
            this.checkBoxSetFlagGenerujTytulem.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxSetFlagGenerujTytulem.Name = "checkBoxSetFlagGenerujTytulem";
            this.checkBoxSetFlagGenerujTytulem.Size = new System.Drawing.Size(473, 21);
            this.checkBoxSetFlagGenerujTytulem.TabIndex = 32;
            this.checkBoxSetFlagGenerujTytulem.Text = "Ustawiaj flagę \'generuj pole tytułem na podstawie wybranych rozliczeń\'";
            this.checkBoxSetFlagGenerujTytulem.UseVisualStyleBackColor = true;
            // 
            // labelImportProgram
            // 
            this.labelImportProgram.AutoSize = true;
            this.labelImportProgram.Location = new System.Drawing.Point(8, 98);
            this.labelImportProgram.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelImportProgram.Name = "labelImportProgram";
            this.labelImportProgram.Size = new System.Drawing.Size(179, 17);
            this.labelImportProgram.TabIndex = 31;
            this.labelImportProgram.Text = "Importuj dane do programu";
            // 
            // comboBoxImportProgram
            // 
            this.comboBoxImportProgram.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxImportProgram.FormattingEnabled = true;
            this.comboBoxImportProgram.Items.AddRange(new object[] {
            "Subiekt \\ Navireo",
            "Rewizor",
            "Gratyfikant"});
            this.comboBoxImportProgram.Location = new System.Drawing.Point(193, 95);
            this.comboBoxImportProgram.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxImportProgram.Name = "comboBoxImportProgram";
            this.comboBoxImportProgram.Size = new System.Drawing.Size(219, 24);
            this.comboBoxImportProgram.TabIndex = 30;
            // 
            // checkBoxImportOnlyPaymentDetails
            // 
            this.checkBoxImportOnlyPaymentDetails.AutoSize = true;
            this.checkBoxImportOnlyPaymentDetails.Location = new System.Drawing.Point(11, 420);
            this.checkBoxImportOnlyPaymentDetails.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxImportOnlyPaymentDetails.Name = "checkBoxImportOnlyPaymentDetails";
            this.checkBoxImportOnlyPaymentDetails.Size = new System.Drawing.Size(361, 21);
            this.checkBoxImportOnlyPaymentDetails.TabIndex = 28;
            this.checkBoxImportOnlyPaymentDetails.Text = "Importuj do pola \'tytułem\' jedynie szczegóły płatności";
            this.checkBoxImportOnlyPaymentDetails.UseVisualStyleBackColor = true;
            // 
            // textBoxBankStatementNumber
            // 
            this.textBoxBankStatementNumber.Location = new System.Drawing.Point(484, 250);
            this.textBoxBankStatementNumber.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxBankStatementNumber.Name = "textBoxBankStatementNumber";
            this.textBoxBankStatementNumber.Size = new System.Drawing.Size(285, 22);
            this.textBoxBankStatementNumber.TabIndex = 19;
            // 
            // labelBankStatementNumber
            // 
            this.labelBankStatementNumber.AutoSize = true;
            this.labelBankStatementNumber.Location = new System.Drawing.Point(11, 254);
            this.labelBankStatementNumber.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelBankStatementNumber.Name = "labelBankStatementNumber";
            this.labelBankStatementNumber.Size = new System.Drawing.Size(457, 17);
            this.labelBankStatementNumber.TabIndex = 18;
            this.labelBankStatementNumber.Text = "Nazwa (numer) generowanego wyciągu bankowego / raportu kasowego";
            // 
            // comboBoxBankStatementType
            // 
            this.comboBoxBankStatementType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBankStatementType.FormattingEnabled = true;
            this.comboBoxBankStatementType.Items.AddRange(new object[] {
            "dzienne",
            "miesięczne"});
            this.comboBoxBankStatementType.Location = new System.Drawing.Point(580, 180);
            this.comboBoxBankStatementType.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxBankStatementType.Name = "comboBoxBankStatementType";
            this.comboBoxBankStatementType.Size = new System.Drawing.Size(189, 24);
            this.comboBoxBankStatementType.TabIndex = 10;
            this.comboBoxBankStatementType.SelectedIndexChanged += new System.EventHandler(this.comboBoxBankStatementType_SelectedIndexChanged);
            // 
            // checkBoxCreateBankStatement
            // 
            this.checkBoxCreateBankStatement.AutoSize = true;
            this.checkBoxCreateBankStatement.Location = new System.Drawing.Point(11, 182);
            this.checkBoxCreateBankStatement.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxCreateBankStatement.Name = "checkBoxCreateBankStatement";
            this.checkBoxCreateBankStatement.Size = new System.Drawing.Size(541, 21);
            this.checkBoxCreateBankStatement.TabIndex = 5;
            this.checkBoxCreateBankStatement.Text = "Twórz wyciągi bankowe / raporty kasowe dla importowanych operacji finansowych";
            this.checkBoxCreateBankStatement.UseVisualStyleBackColor = true;
            // 
            // textBoxImportAccountNo
            // 
            this.textBoxImportAccountNo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxImportAccountNo.Location = new System.Drawing.Point(12, 48);
            this.textBoxImportAccountNo.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxImportAccountNo.Name = "textBoxImportAccountNo";
            this.textBoxImportAccountNo.Size = new System.Drawing.Size(549, 22);
            this.textBoxImportAccountNo.TabIndex = 4;
            // 
            // labelImportAccountNo
            // 
            this.labelImportAccountNo.AutoSize = true;
            this.labelImportAccountNo.Location = new System.Drawing.Point(8, 28);
            this.labelImportAccountNo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelImportAccountNo.Name = "labelImportAccountNo";
            this.labelImportAccountNo.Size = new System.Drawing.Size(420, 17);
            this.labelImportAccountNo.TabIndex = 3;
            this.labelImportAccountNo.Text = "Numer rachunku bankowego lub symbol kasy gotówkowej importu";
            // 
            // checkBoxImportOnTransactionDate
            // 
            this.checkBoxImportOnTransactionDate.AutoSize = true;
            this.checkBoxImportOnTransactionDate.Location = new System.Drawing.Point(11, 213);
            this.checkBoxImportOnTransactionDate.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxImportOnTransactionDate.Name = "checkBoxImportOnTransactionDate";
            this.checkBoxImportOnTransactionDate.Size = new System.Drawing.Size(667, 21);
            this.checkBoxImportOnTransactionDate.TabIndex = 2;
            this.checkBoxImportOnTransactionDate.Text = "Twórz dzienne wyciągi bankowe / raporty kasowe na datę księgowania operacji finansowej (zalecane)";
            this.checkBoxImportOnTransactionDate.UseVisualStyleBackColor = true;
            // 
            // checkBoxImportDebitTransactions
            // 
            this.checkBoxImportDebitTransactions.AutoSize = true;
            this.checkBoxImportDebitTransactions.Location = new System.Drawing.Point(264, 142);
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
            this.checkBoxImportCreditTransactions.Location = new System.Drawing.Point(12, 142);
            this.checkBoxImportCreditTransactions.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxImportCreditTransactions.Name = "checkBoxImportCreditTransactions";
            this.checkBoxImportCreditTransactions.Size = new System.Drawing.Size(203, 21);
            this.checkBoxImportCreditTransactions.TabIndex = 0;
            this.checkBoxImportCreditTransactions.Text = "Importuj transakcje uznania";
            this.checkBoxImportCreditTransactions.UseVisualStyleBackColor = true;
            // 
            // tabPagePartnerIdentification
            // 
            this.tabPagePartnerIdentification.Controls.Add(this.label2);
            this.tabPagePartnerIdentification.Controls.Add(this.textBoxFormatZamowienia);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByEmail);
            this.tabPagePartnerIdentification.Controls.Add(this.textBoxFormatDokumentuHandlowego);
            this.tabPagePartnerIdentification.Controls.Add(this.label3);
            this.tabPagePartnerIdentification.Controls.Add(this.labelCustomAccountNumberFormat);
            this.tabPagePartnerIdentification.Controls.Add(this.textBoxCustomAccountNumberFormat);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxImportNewAccountNumbers);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByNumerZamowienia);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByNIP);
            this.tabPagePartnerIdentification.Controls.Add(this.textBoxCustomIdentifierNazwaPolaWlasnego);
            this.tabPagePartnerIdentification.Controls.Add(this.label1);
            this.tabPagePartnerIdentification.Controls.Add(this.textBoxCustomIdentifierFormat);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByCustomIdentifier);
            this.tabPagePartnerIdentification.Controls.Add(this.labelIdentifyMaxPeriodInDays);
            this.tabPagePartnerIdentification.Controls.Add(this.comboBoxIdentifyMaxPeriodInDays);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByDokumentHandlowy);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByCompanyName);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyBySymbol);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByPersonalData);
            this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByAccountNumber);
            this.tabPagePartnerIdentification.Location = new System.Drawing.Point(4, 25);
            this.tabPagePartnerIdentification.Margin = new System.Windows.Forms.Padding(4);
            this.tabPagePartnerIdentification.Name = "tabPagePartnerIdentification";
            this.tabPagePartnerIdentification.Padding = new System.Windows.Forms.Padding(4);
            this.tabPagePartnerIdentification.Size = new System.Drawing.Size(1016, 656);
            this.tabPagePartnerIdentification.TabIndex = 2;
            this.tabPagePartnerIdentification.Text = "Identyfikacja kontrahentów";
            this.tabPagePartnerIdentification.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(32, 207);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(411, 17);
            this.label2.TabIndex = 81;
            this.label2.Text = "Format numeracji zamówień (wyrażenie regularne) (opcjonalnie)";
            // 
            // textBoxFormatZamowienia
            // 
            this.textBoxFormatZamowienia.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFormatZamowienia.Location = new System.Drawing.Point(509, 203);
            this.textBoxFormatZamowienia.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxFormatZamowienia.Name = "textBoxFormatZamowienia";
            this.textBoxFormatZamowienia.Size = new System.Drawing.Size(291, 22);
            this.textBoxFormatZamowienia.TabIndex = 80;
            // 
            // checkBoxIdentifyByEmail
            // 
            this.checkBoxIdentifyByEmail.AutoSize = true;
            this.checkBoxIdentifyByEmail.Location = new System.Drawing.Point(11, 459);
            this.checkBoxIdentifyByEmail.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyByEmail.Name = "checkBoxIdentifyByEmail";
            this.checkBoxIdentifyByEmail.Size = new System.Drawing.Size(301, 21);
            this.checkBoxIdentifyByEmail.TabIndex = 79;
            this.checkBoxIdentifyByEmail.Text = "Identyfikacja po adresie e-mail kontrahenta";
            this.checkBoxIdentifyByEmail.UseVisualStyleBackColor = true;
            // 
            // textBoxFormatDokumentuHandlowego
            // 
            this.textBoxFormatDokumentuHandlowego.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFormatDokumentuHandlowego.Location = new System.Drawing.Point(509, 169);
            this.textBoxFormatDokumentuHandlowego.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxFormatDokumentuHandlowego.Name = "textBoxFormatDokumentuHandlowego";
            this.textBoxFormatDokumentuHandlowego.Size = new System.Drawing.Size(291, 22);
            this.textBoxFormatDokumentuHandlowego.TabIndex = 78;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(32, 172);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(454, 17);
            this.label3.TabIndex = 77;
            this.label3.Text = "Format numeracji dok. handlowych (wyrażenie regularne) (opcjonalnie)";
            // 
            // labelCustomAccountNumberFormat
            // 
            this.labelCustomAccountNumberFormat.AutoSize = true;
            this.labelCustomAccountNumberFormat.Location = new System.Drawing.Point(32, 53);
            this.labelCustomAccountNumberFormat.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelCustomAccountNumberFormat.Name = "labelCustomAccountNumberFormat";
            this.labelCustomAccountNumberFormat.Size = new System.Drawing.Size(577, 17);
            this.labelCustomAccountNumberFormat.TabIndex = 52;
            this.labelCustomAccountNumberFormat.Text = "Identyfikator własny określający rachunek kontrahenta (wyrażenie regularne) (opcjo" +
    "nalnie)";
            // 
            // textBoxCustomAccountNumberFormat
            // 
            this.textBoxCustomAccountNumberFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxCustomAccountNumberFormat.Location = new System.Drawing.Point(616, 49);
            this.textBoxCustomAccountNumberFormat.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxCustomAccountNumberFormat.Name = "textBoxCustomAccountNumberFormat";
            this.textBoxCustomAccountNumberFormat.Size = new System.Drawing.Size(184, 22);
            this.textBoxCustomAccountNumberFormat.TabIndex = 51;
            // 
            // checkBoxImportNewAccountNumbers
            // 
            this.checkBoxImportNewAccountNumbers.AutoSize = true;
            this.checkBoxImportNewAccountNumbers.Location = new System.Drawing.Point(11, 510);
            this.checkBoxImportNewAccountNumbers.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxImportNewAccountNumbers.Name = "checkBoxImportNewAccountNumbers";
            this.checkBoxImportNewAccountNumbers.Size = new System.Drawing.Size(343, 21);
            this.checkBoxImportNewAccountNumbers.TabIndex = 50;
            this.checkBoxImportNewAccountNumbers.Text = "Importuj rachunki dla rozpoznanych kontrahentów";
            this.checkBoxImportNewAccountNumbers.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByNumerZamowienia
            // 
            this.checkBoxIdentifyByNumerZamowienia.AutoSize = true;
            this.checkBoxIdentifyByNumerZamowienia.Location = new System.Drawing.Point(443, 89);
            this.checkBoxIdentifyByNumerZamowienia.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyByNumerZamowienia.Name = "checkBoxIdentifyByNumerZamowienia";
            this.checkBoxIdentifyByNumerZamowienia.Size = new System.Drawing.Size(220, 21);
            this.checkBoxIdentifyByNumerZamowienia.TabIndex = 43;
            this.checkBoxIdentifyByNumerZamowienia.Text = "numeru zamówienia od klienta";
            this.checkBoxIdentifyByNumerZamowienia.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByNIP
            // 
            this.checkBoxIdentifyByNIP.AutoSize = true;
            this.checkBoxIdentifyByNIP.Location = new System.Drawing.Point(11, 405);
            this.checkBoxIdentifyByNIP.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyByNIP.Name = "checkBoxIdentifyByNIP";
            this.checkBoxIdentifyByNIP.Size = new System.Drawing.Size(293, 21);
            this.checkBoxIdentifyByNIP.TabIndex = 42;
            this.checkBoxIdentifyByNIP.Text = "Identyfikacja po numerze NIP kontrahenta";
            this.checkBoxIdentifyByNIP.UseVisualStyleBackColor = true;
            // 
            // textBoxCustomIdentifierNazwaPolaWlasnego
            // 
            this.textBoxCustomIdentifierNazwaPolaWlasnego.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxCustomIdentifierNazwaPolaWlasnego.Location = new System.Drawing.Point(593, 309);
            this.textBoxCustomIdentifierNazwaPolaWlasnego.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxCustomIdentifierNazwaPolaWlasnego.Name = "textBoxCustomIdentifierNazwaPolaWlasnego";
            this.textBoxCustomIdentifierNazwaPolaWlasnego.Size = new System.Drawing.Size(207, 22);
            this.textBoxCustomIdentifierNazwaPolaWlasnego.TabIndex = 41;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(32, 313);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(528, 17);
            this.label1.TabIndex = 40;
            this.label1.Text = "umieszczonego w polu \"uwagi\" dokumentu handlowego lub polu własnym o nazwie:";
            // 
            // textBoxCustomIdentifierFormat
            // 
            this.textBoxCustomIdentifierFormat.Location = new System.Drawing.Point(35, 271);
            this.textBoxCustomIdentifierFormat.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxCustomIdentifierFormat.Name = "textBoxCustomIdentifierFormat";
            this.textBoxCustomIdentifierFormat.Size = new System.Drawing.Size(640, 22);
            this.textBoxCustomIdentifierFormat.TabIndex = 39;
            // 
            // checkBoxIdentifyByCustomIdentifier
            // 
            this.checkBoxIdentifyByCustomIdentifier.AutoSize = true;
            this.checkBoxIdentifyByCustomIdentifier.Location = new System.Drawing.Point(11, 242);
            this.checkBoxIdentifyByCustomIdentifier.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyByCustomIdentifier.Name = "checkBoxIdentifyByCustomIdentifier";
            this.checkBoxIdentifyByCustomIdentifier.Size = new System.Drawing.Size(564, 21);
            this.checkBoxIdentifyByCustomIdentifier.TabIndex = 38;
            this.checkBoxIdentifyByCustomIdentifier.Text = "Identyfikacja na podstawie identyfikatora własnego w formacie (wyrażenie regularne" +
    "):";
            this.checkBoxIdentifyByCustomIdentifier.UseVisualStyleBackColor = true;
            // 
            // labelIdentifyMaxPeriodInDays
            // 
            this.labelIdentifyMaxPeriodInDays.AutoSize = true;
            this.labelIdentifyMaxPeriodInDays.Location = new System.Drawing.Point(32, 133);
            this.labelIdentifyMaxPeriodInDays.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelIdentifyMaxPeriodInDays.Name = "labelIdentifyMaxPeriodInDays";
            this.labelIdentifyMaxPeriodInDays.Size = new System.Drawing.Size(338, 17);
            this.labelIdentifyMaxPeriodInDays.TabIndex = 37;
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
            this.comboBoxIdentifyMaxPeriodInDays.Location = new System.Drawing.Point(391, 129);
            this.comboBoxIdentifyMaxPeriodInDays.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxIdentifyMaxPeriodInDays.Name = "comboBoxIdentifyMaxPeriodInDays";
            this.comboBoxIdentifyMaxPeriodInDays.Size = new System.Drawing.Size(160, 24);
            this.comboBoxIdentifyMaxPeriodInDays.TabIndex = 36;
            // 
            // checkBoxIdentifyByDokumentHandlowy
            // 
            this.checkBoxIdentifyByDokumentHandlowy.AutoSize = true;
            this.checkBoxIdentifyByDokumentHandlowy.Location = new System.Drawing.Point(11, 89);
            this.checkBoxIdentifyByDokumentHandlowy.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyByDokumentHandlowy.Name = "checkBoxIdentifyByDokumentHandlowy";
            this.checkBoxIdentifyByDokumentHandlowy.Size = new System.Drawing.Size(401, 21);
            this.checkBoxIdentifyByDokumentHandlowy.TabIndex = 23;
            this.checkBoxIdentifyByDokumentHandlowy.Text = "Identyfikacja na podstawie numeru dokumentu handlowego";
            this.checkBoxIdentifyByDokumentHandlowy.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByCompanyName
            // 
            this.checkBoxIdentifyByCompanyName.AutoSize = true;
            this.checkBoxIdentifyByCompanyName.Location = new System.Drawing.Point(11, 353);
            this.checkBoxIdentifyByCompanyName.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyByCompanyName.Name = "checkBoxIdentifyByCompanyName";
            this.checkBoxIdentifyByCompanyName.Size = new System.Drawing.Size(209, 21);
            this.checkBoxIdentifyByCompanyName.TabIndex = 4;
            this.checkBoxIdentifyByCompanyName.Text = "Identyfikacja po nazwie firmy";
            this.checkBoxIdentifyByCompanyName.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyBySymbol
            // 
            this.checkBoxIdentifyBySymbol.AutoSize = true;
            this.checkBoxIdentifyBySymbol.Location = new System.Drawing.Point(11, 431);
            this.checkBoxIdentifyBySymbol.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyBySymbol.Name = "checkBoxIdentifyBySymbol";
            this.checkBoxIdentifyBySymbol.Size = new System.Drawing.Size(264, 21);
            this.checkBoxIdentifyBySymbol.TabIndex = 3;
            this.checkBoxIdentifyBySymbol.Text = "Identyfikacja po symbolu kontrahenta";
            this.checkBoxIdentifyBySymbol.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByPersonalData
            // 
            this.checkBoxIdentifyByPersonalData.AutoSize = true;
            this.checkBoxIdentifyByPersonalData.Location = new System.Drawing.Point(11, 379);
            this.checkBoxIdentifyByPersonalData.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyByPersonalData.Name = "checkBoxIdentifyByPersonalData";
            this.checkBoxIdentifyByPersonalData.Size = new System.Drawing.Size(278, 21);
            this.checkBoxIdentifyByPersonalData.TabIndex = 2;
            this.checkBoxIdentifyByPersonalData.Text = "Identyfikacja po danych osoby fizycznej";
            this.checkBoxIdentifyByPersonalData.UseVisualStyleBackColor = true;
            // 
            // checkBoxIdentifyByAccountNumber
            // 
            this.checkBoxIdentifyByAccountNumber.AutoSize = true;
            this.checkBoxIdentifyByAccountNumber.Location = new System.Drawing.Point(11, 21);
            this.checkBoxIdentifyByAccountNumber.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxIdentifyByAccountNumber.Name = "checkBoxIdentifyByAccountNumber";
            this.checkBoxIdentifyByAccountNumber.Size = new System.Drawing.Size(326, 21);
            this.checkBoxIdentifyByAccountNumber.TabIndex = 1;
            this.checkBoxIdentifyByAccountNumber.Text = "Identyfikacja po numerze rachunku bankowego";
            this.checkBoxIdentifyByAccountNumber.UseVisualStyleBackColor = true;
            // 
            // tabPageContractorMapping
            // 
            this.tabPageContractorMapping.Controls.Add(this.labelInfoTypPodmiotu);
            this.tabPageContractorMapping.Controls.Add(this.labelInfoAkcja);
            this.tabPageContractorMapping.Controls.Add(this.ucContractorAccountMapping1);
            this.tabPageContractorMapping.Location = new System.Drawing.Point(4, 25);
            this.tabPageContractorMapping.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageContractorMapping.Name = "tabPageContractorMapping";
            this.tabPageContractorMapping.Padding = new System.Windows.Forms.Padding(4);
            this.tabPageContractorMapping.Size = new System.Drawing.Size(1016, 656);
            this.tabPageContractorMapping.TabIndex = 3;
            this.tabPageContractorMapping.Text = "Mapowanie kontrahentów";
            this.tabPageContractorMapping.UseVisualStyleBackColor = true;
            // 
            // labelInfoTypPodmiotu
            // 
            this.labelInfoTypPodmiotu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelInfoTypPodmiotu.AutoSize = true;
            this.labelInfoTypPodmiotu.Location = new System.Drawing.Point(9, 615);
            this.labelInfoTypPodmiotu.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelInfoTypPodmiotu.Name = "labelInfoTypPodmiotu";
            this.labelInfoTypPodmiotu.Size = new System.Drawing.Size(601, 17);
            this.labelInfoTypPodmiotu.TabIndex = 5;
            this.labelInfoTypPodmiotu.Text = "Kolumna \"Typ podmiotu\": K - kontrahent (domyślnie); W - wspólnik; P - pracownik; I" +
    " - instytucja";
            // 
            // labelInfoAkcja
            // 
            this.labelInfoAkcja.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelInfoAkcja.AutoSize = true;
            this.labelInfoAkcja.Location = new System.Drawing.Point(9, 577);
            this.labelInfoAkcja.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelInfoAkcja.Name = "labelInfoAkcja";
            this.labelInfoAkcja.Size = new System.Drawing.Size(929, 17);
            this.labelInfoAkcja.TabIndex = 2;
            this.labelInfoAkcja.Text = "Kolumna \"Akcja\": M - mapuj typ/opis operacji na kontrahenta o podanym numerze rac" +
    "hunku; P - pomiń operację przy imporcie; X - bez identyfikacji";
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
            this.ucContractorAccountMapping1.Size = new System.Drawing.Size(1007, 568);
            this.ucContractorAccountMapping1.TabIndex = 0;
            // 
            // tabPageRozliczanieDokumentow
            // 
            this.tabPageRozliczanieDokumentow.Controls.Add(this.numericUpDownTolerancjaKwotyNadplata);
            this.tabPageRozliczanieDokumentow.Controls.Add(this.labelTolerancjaKwotyNadplata);
            this.tabPageRozliczanieDokumentow.Controls.Add(this.labelTolerancjaKwotyNiedoplata);
            this.tabPageRozliczanieDokumentow.Controls.Add(this.numericUpDownTolerancjaKwotyNiedoplata);
            this.tabPageRozliczanieDokumentow.Controls.Add(this.checkBoxRozliczajByKwotaCesja);
            this.tabPageRozliczanieDokumentow.Controls.Add(this.checkBoxRozliczajByDokumentHandlowyCesja);
            this.tabPageRozliczanieDokumentow.Controls.Add(this.checkBoxRozliczajByDokumentHandlowyGdyInnyPlatnik);
            this.tabPageRozliczanieDokumentow.Controls.Add(this.checkBoxRozliczajByKwota);
            this.tabPageRozliczanieDokumentow.Controls.Add(this.checkBoxRozliczajByDokumentHandlowy);
            this.tabPageRozliczanieDokumentow.Location = new System.Drawing.Point(4, 25);
            this.tabPageRozliczanieDokumentow.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageRozliczanieDokumentow.Name = "tabPageRozliczanieDokumentow";
            this.tabPageRozliczanieDokumentow.Padding = new System.Windows.Forms.Padding(4);
            this.tabPageRozliczanieDokumentow.Size = new System.Drawing.Size(1016, 656);
            this.tabPageRozliczanieDokumentow.TabIndex = 4;
            this.tabPageRozliczanieDokumentow.Text = "Rozliczanie dokumentów";
            this.tabPageRozliczanieDokumentow.UseVisualStyleBackColor = true;
            // 
            // checkBoxRozliczajByKwotaCesja
            // 
            this.checkBoxRozliczajByKwotaCesja.AutoSize = true;
            this.checkBoxRozliczajByKwotaCesja.Location = new System.Drawing.Point(48, 117);
            this.checkBoxRozliczajByKwotaCesja.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxRozliczajByKwotaCesja.Name = "checkBoxRozliczajByKwotaCesja";
            this.checkBoxRozliczajByKwotaCesja.Size = new System.Drawing.Size(175, 21);
            this.checkBoxRozliczajByKwotaCesja.TabIndex = 30;
            this.checkBoxRozliczajByKwotaCesja.Text = "Obsługa cesji płatności";
            this.checkBoxRozliczajByKwotaCesja.UseVisualStyleBackColor = true;
            // 
            // checkBoxRozliczajByDokumentHandlowyCesja
            // 
            this.checkBoxRozliczajByDokumentHandlowyCesja.AutoSize = true;
            this.checkBoxRozliczajByDokumentHandlowyCesja.Location = new System.Drawing.Point(48, 50);
            this.checkBoxRozliczajByDokumentHandlowyCesja.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxRozliczajByDokumentHandlowyCesja.Name = "checkBoxRozliczajByDokumentHandlowyCesja";
            this.checkBoxRozliczajByDokumentHandlowyCesja.Size = new System.Drawing.Size(175, 21);
            this.checkBoxRozliczajByDokumentHandlowyCesja.TabIndex = 29;
            this.checkBoxRozliczajByDokumentHandlowyCesja.Text = "Obsługa cesji płatności";
            this.checkBoxRozliczajByDokumentHandlowyCesja.UseVisualStyleBackColor = true;
            // 
            // checkBoxRozliczajByDokumentHandlowyGdyInnyPlatnik
            // 
            this.checkBoxRozliczajByDokumentHandlowyGdyInnyPlatnik.AutoSize = true;
            this.checkBoxRozliczajByDokumentHandlowyGdyInnyPlatnik.Location = new System.Drawing.Point(353, 50);
            this.checkBoxRozliczajByDokumentHandlowyGdyInnyPlatnik.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxRozliczajByDokumentHandlowyGdyInnyPlatnik.Name = "checkBoxRozliczajByDokumentHandlowyGdyInnyPlatnik";
            this.checkBoxRozliczajByDokumentHandlowyGdyInnyPlatnik.Size = new System.Drawing.Size(171, 21);
            this.checkBoxRozliczajByDokumentHandlowyGdyInnyPlatnik.TabIndex = 28;
            this.checkBoxRozliczajByDokumentHandlowyGdyInnyPlatnik.Text = "Także gdy inny płatnik";
            this.checkBoxRozliczajByDokumentHandlowyGdyInnyPlatnik.UseVisualStyleBackColor = true;
            // 
            // checkBoxRozliczajByKwota
            // 
            this.checkBoxRozliczajByKwota.AutoSize = true;
            this.checkBoxRozliczajByKwota.Location = new System.Drawing.Point(11, 89);
            this.checkBoxRozliczajByKwota.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxRozliczajByKwota.Name = "checkBoxRozliczajByKwota";
            this.checkBoxRozliczajByKwota.Size = new System.Drawing.Size(343, 21);
            this.checkBoxRozliczajByKwota.TabIndex = 27;
            this.checkBoxRozliczajByKwota.Text = "Rozliczaj faktury na podstawie kontrahenta, kwoty";
            this.checkBoxRozliczajByKwota.UseVisualStyleBackColor = true;
            // 
            // checkBoxRozliczajByDokumentHandlowy
            // 
            this.checkBoxRozliczajByDokumentHandlowy.AutoSize = true;
            this.checkBoxRozliczajByDokumentHandlowy.Location = new System.Drawing.Point(11, 22);
            this.checkBoxRozliczajByDokumentHandlowy.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxRozliczajByDokumentHandlowy.Name = "checkBoxRozliczajByDokumentHandlowy";
            this.checkBoxRozliczajByDokumentHandlowy.Size = new System.Drawing.Size(553, 21);
            this.checkBoxRozliczajByDokumentHandlowy.TabIndex = 26;
            this.checkBoxRozliczajByDokumentHandlowy.Text = "Rozliczaj faktury na podstawie kontrahenta, kwoty, numeru dokumentu handlowego";
            this.checkBoxRozliczajByDokumentHandlowy.UseVisualStyleBackColor = true;
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.buttonOK);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 685);
            this.panelBottom.Margin = new System.Windows.Forms.Padding(4);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(1024, 55);
            this.panelBottom.TabIndex = 1;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(908, 12);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(4);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(100, 28);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // numericUpDownTolerancjaKwotyNiedoplata
            // 
            this.numericUpDownTolerancjaKwotyNiedoplata.DecimalPlaces = 2;
            this.numericUpDownTolerancjaKwotyNiedoplata.Location = new System.Drawing.Point(175, 188);
            this.numericUpDownTolerancjaKwotyNiedoplata.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownTolerancjaKwotyNiedoplata.Name = "numericUpDownTolerancjaKwotyNiedoplata";
            this.numericUpDownTolerancjaKwotyNiedoplata.Size = new System.Drawing.Size(120, 22);
            this.numericUpDownTolerancjaKwotyNiedoplata.TabIndex = 31;
            // 
            // labelTolerancjaKwotyNiedoplata
            // 
            this.labelTolerancjaKwotyNiedoplata.AutoSize = true;
            this.labelTolerancjaKwotyNiedoplata.Location = new System.Drawing.Point(11, 190);
            this.labelTolerancjaKwotyNiedoplata.Name = "labelTolerancjaKwotyNiedoplata";
            this.labelTolerancjaKwotyNiedoplata.Size = new System.Drawing.Size(148, 17);
            this.labelTolerancjaKwotyNiedoplata.TabIndex = 32;
            this.labelTolerancjaKwotyNiedoplata.Text = "Tolerancja niedopłaty:";
            // 
            // labelTolerancjaKwotyNadplata
            // 
            this.labelTolerancjaKwotyNadplata.AutoSize = true;
            this.labelTolerancjaKwotyNadplata.Location = new System.Drawing.Point(11, 230);
            this.labelTolerancjaKwotyNadplata.Name = "labelTolerancjaKwotyNadplata";
            this.labelTolerancjaKwotyNadplata.Size = new System.Drawing.Size(137, 17);
            this.labelTolerancjaKwotyNadplata.TabIndex = 33;
            this.labelTolerancjaKwotyNadplata.Text = "Tolerancja nadpłaty:";
            // 
            // numericUpDownTolerancjaKwotyNadplata
            // 
            this.numericUpDownTolerancjaKwotyNadplata.DecimalPlaces = 2;
            this.numericUpDownTolerancjaKwotyNadplata.Location = new System.Drawing.Point(175, 228);
            this.numericUpDownTolerancjaKwotyNadplata.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownTolerancjaKwotyNadplata.Name = "numericUpDownTolerancjaKwotyNadplata";
            this.numericUpDownTolerancjaKwotyNadplata.Size = new System.Drawing.Size(120, 22);
            this.numericUpDownTolerancjaKwotyNadplata.TabIndex = 34;
            // 
            // FormNotifySettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 740);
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
            this.tabPageContractorMapping.ResumeLayout(false);
            this.tabPageContractorMapping.PerformLayout();
            this.tabPageRozliczanieDokumentow.ResumeLayout(false);
            this.tabPageRozliczanieDokumentow.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTolerancjaKwotyNiedoplata)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTolerancjaKwotyNadplata)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

    }
}
