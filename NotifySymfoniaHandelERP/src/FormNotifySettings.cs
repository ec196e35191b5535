/*
 * Shows a tabbed settings dialog for the gate passed to the constructor. On Load it copies the
 * gate's NotifySettings into the controls. On FormClosed, whichever way the form closes,
 * SaveNotifySettings copies them back, so closing never discards edits. The connectivity test
 * saves first, so the gate's TestConnectivity sees the values just typed. The install and
 * uninstall buttons skip the stored settings: they build a connection string straight from the
 * database tab's text boxes and then create or drop the dorvaRel database user.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

using INotify.StatementExportNotify.UI;
using INotify.StatementExportNotify;

namespace dorvaRel
{
	/// <summary>
	/// Settings dialog that loads NotifySettings into the controls on Load and writes them back on
	/// close; it also tests the connection and adds or removes the dorvaRel database user.
	/// </summary>
	public class FormNotifySettings : Form
	{
		#region Kontrolki
		/// <summary>
		/// Only Dispose reads this container. InitializeComponent never assigns it, so it stays
		/// null and Dispose's null check skips it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private TabControl tabControlSettings;
		private TabPage tabPageDatabase;
		private TextBox textBoxUserLogin;
		private TextBox textBoxUserPassword;
		private TextBox textBoxDatabase;
		private Label labelUserLogin;
		private Label labelUserPassword;
		private Label labelDatabase;
		private TabPage tabPageImportSettings;
		private Panel panelBottom;
		private Button buttonOK;
		private CheckBox checkBoxImportCreditTransactions;
		private CheckBox checkBoxImportDebitTransactions;
		private Button buttonTestConnectivity;
		private CheckBox checkBoxImportOnlyPaymentDetails;
		private TextBox textBoxTabelaKursuSymbol;
		private Label labelTabelaKursuSymbol;
		private Label labelAssignGroupName;
		private TextBox textBoxAssignGroupName;
		private Label labelAssignStatusName;
		private TextBox textBoxAssignStatusName;
		private TabPage tabPageContractorMapping;
		private ucContractorAccountMapping ucContractorAccountMapping1;
		private TextBox textBoxRejestrOperacjiKod;
		private Label labelRejestrOperacjiKod;
		private TabPage tabPagePartnerIdentification;
		private CheckBox checkBoxIdentifyByAccountNumber;
		private TextBox textBoxHost;
		private Label labelHost;
		private TextBox textBoxOperatorNazwa;
		private Label labelOperatorNazwa;
		private CheckBox checkBoxIdentifyByCompanyName;
		private CheckBox checkBoxIdentifyByPersonalData;
		private Label labelWersjaBazy;
		private ComboBox comboBoxWersjaBazy;
		private CheckBox checkBoxIdentifyByNIP;
		private Button buttonUninstallSQLScript;
		private Button buttonInstallSQLScript;
		private CheckBox checkBoxIdentifyBySymbol;
		private CheckBox checkBoxIdentifyByEmail;
		private CheckBox checkBoxIdentifyByNumerZamowienia;
		private Label labelIdentifyMaxPeriodInDays;
		private ComboBox comboBoxIdentifyMaxPeriodInDays;
		private CheckBox checkBoxIdentifyByDokumentHandlowy;
		private Label label2;
		private TextBox textBoxCustomIdentifierFormat;
		private CheckBox checkBoxIdentifyByCustomIdentifier;
		#endregion

		/// <summary>
		/// The gate whose NotifySettings object is read on Load and written on close. It also
		/// supplies the window title data, TestConnectivity and MsgBox.
		/// </summary>
		private NotifySymfoniaHandelERP _notifySymfoniaHandelERP;

		public FormNotifySettings(NotifySymfoniaHandelERP notifySymfoniaHandelERP)
		{
			// Controls must exist before Load runs and fills them. Load reads this field later,
			// after the constructor has set it.
			InitializeComponent();
			_notifySymfoniaHandelERP = notifySymfoniaHandelERP;
		}

		#region Private methods

		private void FormNotifySettings_Load(object sender, EventArgs e)
		{
			Icon = INotify.Resource.dorvaRel;
			// The title becomes the gate name, then "- wersja", then the gate version, replacing
			// the designer's "Ustawienia".
			this.Text = string.Format("{0} - wersja {1}", _notifySymfoniaHandelERP.GateName, _notifySymfoniaHandelERP.GateVer);

			#region Ustawienia bazy danych
			this.textBoxHost.Text = _notifySymfoniaHandelERP.NotifySettings.DatabaseConnectivity.Host;
			this.textBoxDatabase.Text = _notifySymfoniaHandelERP.NotifySettings.DatabaseConnectivity.Database;
			this.textBoxUserLogin.Text = _notifySymfoniaHandelERP.NotifySettings.DatabaseConnectivity.UserLogin;
			this.textBoxUserPassword.Text = _notifySymfoniaHandelERP.NotifySettings.DatabaseConnectivity.UserPassword;
			this.textBoxOperatorNazwa.Text = _notifySymfoniaHandelERP.NotifySettings.OperatorNazwa;
			// The combo is a DropDownList with four fixed items, so only a stored value equal to
			// one of them is shown as selected.
			this.comboBoxWersjaBazy.Text = _notifySymfoniaHandelERP.NotifySettings.WersjaBazy;
			#endregion

			#region Ustawienia importu
			this.textBoxRejestrOperacjiKod.Text = _notifySymfoniaHandelERP.NotifySettings.RejestrOperacjiKod;
			this.checkBoxImportCreditTransactions.Checked = _notifySymfoniaHandelERP.NotifySettings.ImportCreditTransactions;
			this.checkBoxImportDebitTransactions.Checked = _notifySymfoniaHandelERP.NotifySettings.ImportDebitTransactions;
			this.checkBoxImportOnlyPaymentDetails.Checked = _notifySymfoniaHandelERP.NotifySettings.ImportOnlyPaymentDetails;
			this.textBoxTabelaKursuSymbol.Text = _notifySymfoniaHandelERP.NotifySettings.TabelaKursuSymbol;
			#endregion

			#region Identyfikacja kontrahentów
			checkBoxIdentifyByAccountNumber.Checked = _notifySymfoniaHandelERP.NotifySettings.IdentifyByAccountNumber;
			// The IdentifyByDokumentFinansowy setting is paired with the checkbox named
			// IdentifyByDokumentHandlowy, here and in SaveNotifySettings.
			checkBoxIdentifyByDokumentHandlowy.Checked = _notifySymfoniaHandelERP.NotifySettings.IdentifyByDokumentFinansowy;
			checkBoxIdentifyByNumerZamowienia.Checked = _notifySymfoniaHandelERP.NotifySettings.IdentifyByNumerZamowienia;
			// For example, 30 becomes "30" and selects that item; a value such as 45 matches no
			// item and leaves the combo blank.
			comboBoxIdentifyMaxPeriodInDays.Text = _notifySymfoniaHandelERP.NotifySettings.IdentifyMaxPeriodInDays.ToString();
			checkBoxIdentifyByCustomIdentifier.Checked = _notifySymfoniaHandelERP.NotifySettings.IdentifyByCustomIdentifier;
			textBoxCustomIdentifierFormat.Text = _notifySymfoniaHandelERP.NotifySettings.CustomIdentifierFormat;
			checkBoxIdentifyByCompanyName.Checked = _notifySymfoniaHandelERP.NotifySettings.IdentifyByCompanyName;
			checkBoxIdentifyByPersonalData.Checked = _notifySymfoniaHandelERP.NotifySettings.IdentifyByPersonalData;
			checkBoxIdentifyByNIP.Checked = _notifySymfoniaHandelERP.NotifySettings.IdentifyByNIP;
			checkBoxIdentifyBySymbol.Checked = _notifySymfoniaHandelERP.NotifySettings.IdentifyBySymbol;
			checkBoxIdentifyByEmail.Checked = _notifySymfoniaHandelERP.NotifySettings.IdentifyByEmail;
			#endregion

			textBoxAssignStatusName.Text = _notifySymfoniaHandelERP.NotifySettings.AssignStatusNameAfterImport;
			textBoxAssignGroupName.Text = _notifySymfoniaHandelERP.NotifySettings.AssignGroupNameAfterImport;

			// The mapping tab's user control receives the settings' ContractorAccountMapping.
			// SaveNotifySettings writes nothing back for it.
			ucContractorAccountMapping1.LoadData(_notifySymfoniaHandelERP.NotifySettings.ContractorAccountMapping);
		}

		private void FormNotifySettings_FormClosed(object sender, FormClosedEventArgs e)
		{
			// FormClosed fires for OK (its DialogResult closes the form) and for the window's
			// close box alike, so both save.
			SaveNotifySettings();
		}

		/// <summary>
		/// Writes the current state of every settings control, except the mapping tab, onto the
		/// gate's NotifySettings. It mirrors Load field for field. The exchange-table symbol box is
		/// disabled in the designer, so it writes back the value Load put there.
		/// </summary>
		private void SaveNotifySettings()
		{
			_notifySymfoniaHandelERP.NotifySettings.DatabaseConnectivity.Host = this.textBoxHost.Text;
			_notifySymfoniaHandelERP.NotifySettings.DatabaseConnectivity.Database = this.textBoxDatabase.Text;
			_notifySymfoniaHandelERP.NotifySettings.DatabaseConnectivity.UserLogin = this.textBoxUserLogin.Text;
			_notifySymfoniaHandelERP.NotifySettings.DatabaseConnectivity.UserPassword = this.textBoxUserPassword.Text;
			_notifySymfoniaHandelERP.NotifySettings.OperatorNazwa = this.textBoxOperatorNazwa.Text;
			_notifySymfoniaHandelERP.NotifySettings.WersjaBazy = this.comboBoxWersjaBazy.Text;

			#region Ustawienia importu
			_notifySymfoniaHandelERP.NotifySettings.RejestrOperacjiKod = this.textBoxRejestrOperacjiKod.Text;
			_notifySymfoniaHandelERP.NotifySettings.ImportCreditTransactions = this.checkBoxImportCreditTransactions.Checked;
			_notifySymfoniaHandelERP.NotifySettings.ImportDebitTransactions = this.checkBoxImportDebitTransactions.Checked;
			_notifySymfoniaHandelERP.NotifySettings.ImportOnlyPaymentDetails = this.checkBoxImportOnlyPaymentDetails.Checked;
			_notifySymfoniaHandelERP.NotifySettings.TabelaKursuSymbol = this.textBoxTabelaKursuSymbol.Text;
			#endregion

			#region Identyfikacja kontrahentów
			_notifySymfoniaHandelERP.NotifySettings.IdentifyByAccountNumber = checkBoxIdentifyByAccountNumber.Checked;
			_notifySymfoniaHandelERP.NotifySettings.IdentifyByDokumentFinansowy = checkBoxIdentifyByDokumentHandlowy.Checked;
			_notifySymfoniaHandelERP.NotifySettings.IdentifyByNumerZamowienia = checkBoxIdentifyByNumerZamowienia.Checked;
			// The combo is a DropDownList with items 14, 30, 60 and 90, but if the loaded value is
			// not one of them, setting Text leaves no selection, Text stays empty and the stored
			// value is kept.
			int identifyMaxPeriodInDays;
			// "60" parses to 60 and is stored; an empty Text fails TryParse and leaves the setting
			// as it was.
			if (int.TryParse(comboBoxIdentifyMaxPeriodInDays.Text, out identifyMaxPeriodInDays))
				_notifySymfoniaHandelERP.NotifySettings.IdentifyMaxPeriodInDays = identifyMaxPeriodInDays;
			_notifySymfoniaHandelERP.NotifySettings.IdentifyByCustomIdentifier = checkBoxIdentifyByCustomIdentifier.Checked;
			_notifySymfoniaHandelERP.NotifySettings.CustomIdentifierFormat = textBoxCustomIdentifierFormat.Text;
			_notifySymfoniaHandelERP.NotifySettings.IdentifyByCompanyName = checkBoxIdentifyByCompanyName.Checked;
			_notifySymfoniaHandelERP.NotifySettings.IdentifyByPersonalData = checkBoxIdentifyByPersonalData.Checked;
			_notifySymfoniaHandelERP.NotifySettings.IdentifyByNIP = checkBoxIdentifyByNIP.Checked;
			_notifySymfoniaHandelERP.NotifySettings.IdentifyBySymbol = checkBoxIdentifyBySymbol.Checked;
			_notifySymfoniaHandelERP.NotifySettings.IdentifyByEmail = checkBoxIdentifyByEmail.Checked;
			#endregion

			_notifySymfoniaHandelERP.NotifySettings.AssignStatusNameAfterImport = textBoxAssignStatusName.Text;
			_notifySymfoniaHandelERP.NotifySettings.AssignGroupNameAfterImport = textBoxAssignGroupName.Text;
		}

		private void buttonTestConnectivity_Click(object sender, EventArgs e)
		{
			// Saving first pushes the typed host, database and credentials into NotifySettings
			// before the gate tests them.
			SaveNotifySettings();

			try
			{
				Cursor.Current = Cursors.WaitCursor;

				// A success message appears only when the test returns true. Nothing here reports
				// a false result.
				if (_notifySymfoniaHandelERP.TestConnectivity())
				{
					_notifySymfoniaHandelERP.MsgBox("Połączenie poprawne.");
				}
			}
			finally
			{
				// The finally block restores the normal cursor even if TestConnectivity throws.
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Reads the text boxes directly rather than NotifySettings, so unsaved edits take effect.
		/// An empty login switches to integrated security, while UserID and Password are still
		/// filled in. For example, host "srv", database "X" and an empty login give Data
		/// Source=srv, Initial Catalog=X and Integrated Security=True.
		/// </summary>
		private string GetConnectionString()
		{
			return new SqlConnectionStringBuilder()
			{
				DataSource = this.textBoxHost.Text,
				InitialCatalog = this.textBoxDatabase.Text,
				IntegratedSecurity = string.IsNullOrEmpty(this.textBoxUserLogin.Text),
				UserID = this.textBoxUserLogin.Text,
				Password = this.textBoxUserPassword.Text,
			}.ConnectionString;
		}

		/// <summary>
		/// Runs one batch. It creates a database user named dorvaRel that has no server login and
		/// default schema HM, then adds that user to the SSCommon role. If the user already exists,
		/// CREATE USER fails and the exception leaves this method.
		/// </summary>
		private void InstallSQLScript()
		{
			using (SqlConnection connection = new SqlConnection(GetConnectionString()))
			{
				connection.Open();

				SqlCommand command = connection.CreateCommand();
				command.CommandText = @"
CREATE USER dorvaRel WITHOUT LOGIN   
    WITH DEFAULT_SCHEMA = HM;  

EXEC sp_addrolemember 'SSCommon', 'dorvaRel'
";
				command.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Drops the dorvaRel database user. Like the install, it throws if the statement fails,
		/// for example when the user does not exist.
		/// </summary>
		private void UninstallSQLScript()
		{
			using (SqlConnection connection = new SqlConnection(GetConnectionString()))
			{
				connection.Open();

				SqlCommand command = connection.CreateCommand();
				command.CommandText = @"
DROP USER dorvaRel";
				command.ExecuteNonQuery();
			}
		}

		private void buttonInstallSQLScript_Click(object sender, EventArgs e)
		{
			// No catch here, so a failed connection or statement escapes the handler and the
			// confirmation below is skipped.
			InstallSQLScript();
			_notifySymfoniaHandelERP.MsgBox("Skrypt został zainstalowany.");
		}

		private void buttonUninstallSQLScript_Click(object sender, EventArgs e)
		{
			// The confirmation is shown only if UninstallSQLScript returned without throwing.
			UninstallSQLScript();
			_notifySymfoniaHandelERP.MsgBox("Skrypt został odinstalowany.");
		}
		#endregion

		#region Designer
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Besides the layout, this wires the Load, FormClosed and three button Click handlers, and
		/// gives buttonOK DialogResult.OK.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControlSettings = new System.Windows.Forms.TabControl();
			this.tabPageDatabase = new System.Windows.Forms.TabPage();
			this.buttonUninstallSQLScript = new System.Windows.Forms.Button();
			this.buttonInstallSQLScript = new System.Windows.Forms.Button();
			this.labelWersjaBazy = new System.Windows.Forms.Label();
			this.comboBoxWersjaBazy = new System.Windows.Forms.ComboBox();
			this.textBoxOperatorNazwa = new System.Windows.Forms.TextBox();
			this.labelOperatorNazwa = new System.Windows.Forms.Label();
			this.textBoxHost = new System.Windows.Forms.TextBox();
			this.labelHost = new System.Windows.Forms.Label();
			this.buttonTestConnectivity = new System.Windows.Forms.Button();
			this.textBoxUserLogin = new System.Windows.Forms.TextBox();
			this.textBoxUserPassword = new System.Windows.Forms.TextBox();
			this.textBoxDatabase = new System.Windows.Forms.TextBox();
			this.labelUserLogin = new System.Windows.Forms.Label();
			this.labelUserPassword = new System.Windows.Forms.Label();
			this.labelDatabase = new System.Windows.Forms.Label();
			this.tabPageImportSettings = new System.Windows.Forms.TabPage();
			this.textBoxRejestrOperacjiKod = new System.Windows.Forms.TextBox();
			this.labelRejestrOperacjiKod = new System.Windows.Forms.Label();
			this.labelAssignGroupName = new System.Windows.Forms.Label();
			this.textBoxAssignGroupName = new System.Windows.Forms.TextBox();
			this.labelAssignStatusName = new System.Windows.Forms.Label();
			this.textBoxAssignStatusName = new System.Windows.Forms.TextBox();
			this.textBoxTabelaKursuSymbol = new System.Windows.Forms.TextBox();
			this.labelTabelaKursuSymbol = new System.Windows.Forms.Label();
			this.checkBoxImportOnlyPaymentDetails = new System.Windows.Forms.CheckBox();
			this.checkBoxImportDebitTransactions = new System.Windows.Forms.CheckBox();
			this.checkBoxImportCreditTransactions = new System.Windows.Forms.CheckBox();
			this.tabPagePartnerIdentification = new System.Windows.Forms.TabPage();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxCustomIdentifierFormat = new System.Windows.Forms.TextBox();
			this.checkBoxIdentifyByCustomIdentifier = new System.Windows.Forms.CheckBox();
			this.checkBoxIdentifyByNumerZamowienia = new System.Windows.Forms.CheckBox();
			this.labelIdentifyMaxPeriodInDays = new System.Windows.Forms.Label();
			this.comboBoxIdentifyMaxPeriodInDays = new System.Windows.Forms.ComboBox();
			this.checkBoxIdentifyByDokumentHandlowy = new System.Windows.Forms.CheckBox();
			this.checkBoxIdentifyBySymbol = new System.Windows.Forms.CheckBox();
			this.checkBoxIdentifyByEmail = new System.Windows.Forms.CheckBox();
			this.checkBoxIdentifyByNIP = new System.Windows.Forms.CheckBox();
			this.checkBoxIdentifyByPersonalData = new System.Windows.Forms.CheckBox();
			this.checkBoxIdentifyByCompanyName = new System.Windows.Forms.CheckBox();
			this.checkBoxIdentifyByAccountNumber = new System.Windows.Forms.CheckBox();
			this.tabPageContractorMapping = new System.Windows.Forms.TabPage();
			this.ucContractorAccountMapping1 = new INotify.StatementExportNotify.UI.ucContractorAccountMapping();
			this.panelBottom = new System.Windows.Forms.Panel();
			this.buttonOK = new System.Windows.Forms.Button();
			this.tabControlSettings.SuspendLayout();
			this.tabPageDatabase.SuspendLayout();
			this.tabPageImportSettings.SuspendLayout();
			this.tabPagePartnerIdentification.SuspendLayout();
			this.tabPageContractorMapping.SuspendLayout();
			this.panelBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControlSettings
			// 
			this.tabControlSettings.Controls.Add(this.tabPageDatabase);
			this.tabControlSettings.Controls.Add(this.tabPageImportSettings);
			this.tabControlSettings.Controls.Add(this.tabPagePartnerIdentification);
			this.tabControlSettings.Controls.Add(this.tabPageContractorMapping);
			this.tabControlSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlSettings.Location = new System.Drawing.Point(0, 0);
			this.tabControlSettings.Margin = new System.Windows.Forms.Padding(4);
			this.tabControlSettings.Name = "tabControlSettings";
			this.tabControlSettings.SelectedIndex = 0;
			this.tabControlSettings.Size = new System.Drawing.Size(871, 473);
			this.tabControlSettings.TabIndex = 0;
			// 
			// tabPageDatabase
			// 
			this.tabPageDatabase.Controls.Add(this.buttonUninstallSQLScript);
			this.tabPageDatabase.Controls.Add(this.buttonInstallSQLScript);
			this.tabPageDatabase.Controls.Add(this.labelWersjaBazy);
			this.tabPageDatabase.Controls.Add(this.comboBoxWersjaBazy);
			this.tabPageDatabase.Controls.Add(this.textBoxOperatorNazwa);
			this.tabPageDatabase.Controls.Add(this.labelOperatorNazwa);
			this.tabPageDatabase.Controls.Add(this.textBoxHost);
			this.tabPageDatabase.Controls.Add(this.labelHost);
			this.tabPageDatabase.Controls.Add(this.buttonTestConnectivity);
			this.tabPageDatabase.Controls.Add(this.textBoxUserLogin);
			this.tabPageDatabase.Controls.Add(this.textBoxUserPassword);
			this.tabPageDatabase.Controls.Add(this.textBoxDatabase);
			this.tabPageDatabase.Controls.Add(this.labelUserLogin);
			this.tabPageDatabase.Controls.Add(this.labelUserPassword);
			this.tabPageDatabase.Controls.Add(this.labelDatabase);
			this.tabPageDatabase.Location = new System.Drawing.Point(4, 25);
			this.tabPageDatabase.Margin = new System.Windows.Forms.Padding(4);
			this.tabPageDatabase.Name = "tabPageDatabase";
			this.tabPageDatabase.Padding = new System.Windows.Forms.Padding(4);
			this.tabPageDatabase.Size = new System.Drawing.Size(863, 444);
			this.tabPageDatabase.TabIndex = 0;
			this.tabPageDatabase.Text = "Ustawienia bazy";
			this.tabPageDatabase.UseVisualStyleBackColor = true;
			// 
			// buttonUninstallSQLScript
			// 
			this.buttonUninstallSQLScript.Location = new System.Drawing.Point(21, 324);
			this.buttonUninstallSQLScript.Margin = new System.Windows.Forms.Padding(4);
			this.buttonUninstallSQLScript.Name = "buttonUninstallSQLScript";
			this.buttonUninstallSQLScript.Size = new System.Drawing.Size(187, 28);
			this.buttonUninstallSQLScript.TabIndex = 20;
			this.buttonUninstallSQLScript.Text = "Odinstaluj skrypt SQL";
			this.buttonUninstallSQLScript.UseVisualStyleBackColor = true;
			this.buttonUninstallSQLScript.Click += new System.EventHandler(this.buttonUninstallSQLScript_Click);
			// 
			// buttonInstallSQLScript
			// 
			this.buttonInstallSQLScript.Location = new System.Drawing.Point(21, 288);
			this.buttonInstallSQLScript.Margin = new System.Windows.Forms.Padding(4);
			this.buttonInstallSQLScript.Name = "buttonInstallSQLScript";
			this.buttonInstallSQLScript.Size = new System.Drawing.Size(187, 28);
			this.buttonInstallSQLScript.TabIndex = 19;
			this.buttonInstallSQLScript.Text = "Zainstaluj skrypt SQL";
			this.buttonInstallSQLScript.UseVisualStyleBackColor = true;
			this.buttonInstallSQLScript.Click += new System.EventHandler(this.buttonInstallSQLScript_Click);
			// 
			// labelWersjaBazy
			// 
			this.labelWersjaBazy.AutoSize = true;
			this.labelWersjaBazy.Location = new System.Drawing.Point(339, 146);
			this.labelWersjaBazy.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelWersjaBazy.Name = "labelWersjaBazy";
			this.labelWersjaBazy.Size = new System.Drawing.Size(86, 17);
			this.labelWersjaBazy.TabIndex = 18;
			this.labelWersjaBazy.Text = "Wersja bazy";
			// 
			// comboBoxWersjaBazy
			// 
			this.comboBoxWersjaBazy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxWersjaBazy.FormattingEnabled = true;
			this.comboBoxWersjaBazy.Items.AddRange(new object[] {
            "nowsza",
            "<2020.1",
            "2018",
            "2017"});
			this.comboBoxWersjaBazy.Location = new System.Drawing.Point(335, 165);
			this.comboBoxWersjaBazy.Margin = new System.Windows.Forms.Padding(4);
			this.comboBoxWersjaBazy.Name = "comboBoxWersjaBazy";
			this.comboBoxWersjaBazy.Size = new System.Drawing.Size(267, 24);
			this.comboBoxWersjaBazy.TabIndex = 17;
			// 
			// textBoxOperatorNazwa
			// 
			this.textBoxOperatorNazwa.Location = new System.Drawing.Point(21, 165);
			this.textBoxOperatorNazwa.Margin = new System.Windows.Forms.Padding(4);
			this.textBoxOperatorNazwa.Name = "textBoxOperatorNazwa";
			this.textBoxOperatorNazwa.Size = new System.Drawing.Size(263, 22);
			this.textBoxOperatorNazwa.TabIndex = 16;
			// 
			// labelOperatorNazwa
			// 
			this.labelOperatorNazwa.AutoSize = true;
			this.labelOperatorNazwa.Location = new System.Drawing.Point(21, 145);
			this.labelOperatorNazwa.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelOperatorNazwa.Name = "labelOperatorNazwa";
			this.labelOperatorNazwa.Size = new System.Drawing.Size(160, 17);
			this.labelOperatorNazwa.TabIndex = 15;
			this.labelOperatorNazwa.Text = "Nazwa operatora (login)";
			// 
			// textBoxHost
			// 
			this.textBoxHost.Location = new System.Drawing.Point(21, 36);
			this.textBoxHost.Margin = new System.Windows.Forms.Padding(4);
			this.textBoxHost.Name = "textBoxHost";
			this.textBoxHost.Size = new System.Drawing.Size(267, 22);
			this.textBoxHost.TabIndex = 14;
			// 
			// labelHost
			// 
			this.labelHost.AutoSize = true;
			this.labelHost.Location = new System.Drawing.Point(21, 10);
			this.labelHost.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelHost.Name = "labelHost";
			this.labelHost.Size = new System.Drawing.Size(37, 17);
			this.labelHost.TabIndex = 13;
			this.labelHost.Text = "Host";
			// 
			// buttonTestConnectivity
			// 
			this.buttonTestConnectivity.Location = new System.Drawing.Point(21, 226);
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
			this.textBoxUserLogin.Location = new System.Drawing.Point(21, 96);
			this.textBoxUserLogin.Margin = new System.Windows.Forms.Padding(4);
			this.textBoxUserLogin.Name = "textBoxUserLogin";
			this.textBoxUserLogin.Size = new System.Drawing.Size(267, 22);
			this.textBoxUserLogin.TabIndex = 5;
			// 
			// textBoxUserPassword
			// 
			this.textBoxUserPassword.Location = new System.Drawing.Point(335, 96);
			this.textBoxUserPassword.Margin = new System.Windows.Forms.Padding(4);
			this.textBoxUserPassword.Name = "textBoxUserPassword";
			this.textBoxUserPassword.PasswordChar = '*';
			this.textBoxUserPassword.Size = new System.Drawing.Size(267, 22);
			this.textBoxUserPassword.TabIndex = 7;
			// 
			// textBoxDatabase
			// 
			this.textBoxDatabase.Location = new System.Drawing.Point(335, 36);
			this.textBoxDatabase.Margin = new System.Windows.Forms.Padding(4);
			this.textBoxDatabase.Name = "textBoxDatabase";
			this.textBoxDatabase.Size = new System.Drawing.Size(267, 22);
			this.textBoxDatabase.TabIndex = 3;
			// 
			// labelUserLogin
			// 
			this.labelUserLogin.AutoSize = true;
			this.labelUserLogin.Location = new System.Drawing.Point(21, 76);
			this.labelUserLogin.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelUserLogin.Name = "labelUserLogin";
			this.labelUserLogin.Size = new System.Drawing.Size(43, 17);
			this.labelUserLogin.TabIndex = 4;
			this.labelUserLogin.Text = "Login";
			// 
			// labelUserPassword
			// 
			this.labelUserPassword.AutoSize = true;
			this.labelUserPassword.Location = new System.Drawing.Point(335, 76);
			this.labelUserPassword.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelUserPassword.Name = "labelUserPassword";
			this.labelUserPassword.Size = new System.Drawing.Size(44, 17);
			this.labelUserPassword.TabIndex = 6;
			this.labelUserPassword.Text = "Hasło";
			// 
			// labelDatabase
			// 
			this.labelDatabase.AutoSize = true;
			this.labelDatabase.Location = new System.Drawing.Point(335, 10);
			this.labelDatabase.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelDatabase.Name = "labelDatabase";
			this.labelDatabase.Size = new System.Drawing.Size(90, 17);
			this.labelDatabase.TabIndex = 2;
			this.labelDatabase.Text = "Baza danych";
			// 
			// tabPageImportSettings
			// 
			this.tabPageImportSettings.Controls.Add(this.textBoxRejestrOperacjiKod);
			this.tabPageImportSettings.Controls.Add(this.labelRejestrOperacjiKod);
			this.tabPageImportSettings.Controls.Add(this.labelAssignGroupName);
			this.tabPageImportSettings.Controls.Add(this.textBoxAssignGroupName);
			this.tabPageImportSettings.Controls.Add(this.labelAssignStatusName);
			this.tabPageImportSettings.Controls.Add(this.textBoxAssignStatusName);
			this.tabPageImportSettings.Controls.Add(this.textBoxTabelaKursuSymbol);
			this.tabPageImportSettings.Controls.Add(this.labelTabelaKursuSymbol);
			this.tabPageImportSettings.Controls.Add(this.checkBoxImportOnlyPaymentDetails);
			this.tabPageImportSettings.Controls.Add(this.checkBoxImportDebitTransactions);
			this.tabPageImportSettings.Controls.Add(this.checkBoxImportCreditTransactions);
			this.tabPageImportSettings.Location = new System.Drawing.Point(4, 25);
			this.tabPageImportSettings.Margin = new System.Windows.Forms.Padding(4);
			this.tabPageImportSettings.Name = "tabPageImportSettings";
			this.tabPageImportSettings.Padding = new System.Windows.Forms.Padding(4);
			this.tabPageImportSettings.Size = new System.Drawing.Size(863, 444);
			this.tabPageImportSettings.TabIndex = 1;
			this.tabPageImportSettings.Text = "Ustawienia importu";
			this.tabPageImportSettings.UseVisualStyleBackColor = true;
			// 
			// textBoxRejestrOperacjiKod
			// 
			this.textBoxRejestrOperacjiKod.Location = new System.Drawing.Point(237, 20);
			this.textBoxRejestrOperacjiKod.Margin = new System.Windows.Forms.Padding(4);
			this.textBoxRejestrOperacjiKod.Name = "textBoxRejestrOperacjiKod";
			this.textBoxRejestrOperacjiKod.Size = new System.Drawing.Size(219, 22);
			this.textBoxRejestrOperacjiKod.TabIndex = 51;
			// 
			// labelRejestrOperacjiKod
			// 
			this.labelRejestrOperacjiKod.AutoSize = true;
			this.labelRejestrOperacjiKod.Location = new System.Drawing.Point(11, 23);
			this.labelRejestrOperacjiKod.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelRejestrOperacjiKod.Name = "labelRejestrOperacjiKod";
			this.labelRejestrOperacjiKod.Size = new System.Drawing.Size(196, 17);
			this.labelRejestrOperacjiKod.TabIndex = 50;
			this.labelRejestrOperacjiKod.Text = "Rejestr operacji (kod rejestru)";
			// 
			// labelAssignGroupName
			// 
			this.labelAssignGroupName.AutoSize = true;
			this.labelAssignGroupName.Location = new System.Drawing.Point(11, 271);
			this.labelAssignGroupName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelAssignGroupName.Name = "labelAssignGroupName";
			this.labelAssignGroupName.Size = new System.Drawing.Size(348, 17);
			this.labelAssignGroupName.TabIndex = 49;
			this.labelAssignGroupName.Text = "Przypisz podaną grupę po imporcie operacji bankowej";
			// 
			// textBoxAssignGroupName
			// 
			this.textBoxAssignGroupName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxAssignGroupName.Location = new System.Drawing.Point(365, 267);
			this.textBoxAssignGroupName.Margin = new System.Windows.Forms.Padding(4);
			this.textBoxAssignGroupName.Name = "textBoxAssignGroupName";
			this.textBoxAssignGroupName.Size = new System.Drawing.Size(191, 22);
			this.textBoxAssignGroupName.TabIndex = 48;
			// 
			// labelAssignStatusName
			// 
			this.labelAssignStatusName.AutoSize = true;
			this.labelAssignStatusName.Location = new System.Drawing.Point(11, 244);
			this.labelAssignStatusName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelAssignStatusName.Name = "labelAssignStatusName";
			this.labelAssignStatusName.Size = new System.Drawing.Size(332, 17);
			this.labelAssignStatusName.TabIndex = 47;
			this.labelAssignStatusName.Text = "Nadaj podany status po imporcie operacji bankowej";
			// 
			// textBoxAssignStatusName
			// 
			this.textBoxAssignStatusName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxAssignStatusName.Location = new System.Drawing.Point(365, 240);
			this.textBoxAssignStatusName.Margin = new System.Windows.Forms.Padding(4);
			this.textBoxAssignStatusName.Name = "textBoxAssignStatusName";
			this.textBoxAssignStatusName.Size = new System.Drawing.Size(191, 22);
			this.textBoxAssignStatusName.TabIndex = 46;
			// 
			// textBoxTabelaKursuSymbol
			// 
			this.textBoxTabelaKursuSymbol.Enabled = false;
			this.textBoxTabelaKursuSymbol.Location = new System.Drawing.Point(240, 127);
			this.textBoxTabelaKursuSymbol.Margin = new System.Windows.Forms.Padding(4);
			this.textBoxTabelaKursuSymbol.Name = "textBoxTabelaKursuSymbol";
			this.textBoxTabelaKursuSymbol.Size = new System.Drawing.Size(335, 22);
			this.textBoxTabelaKursuSymbol.TabIndex = 35;
			// 
			// labelTabelaKursuSymbol
			// 
			this.labelTabelaKursuSymbol.AutoSize = true;
			this.labelTabelaKursuSymbol.Location = new System.Drawing.Point(11, 130);
			this.labelTabelaKursuSymbol.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelTabelaKursuSymbol.Name = "labelTabelaKursuSymbol";
			this.labelTabelaKursuSymbol.Size = new System.Drawing.Size(151, 17);
			this.labelTabelaKursuSymbol.TabIndex = 34;
			this.labelTabelaKursuSymbol.Text = "Symbol tabeli kursowej";
			// 
			// checkBoxImportOnlyPaymentDetails
			// 
			this.checkBoxImportOnlyPaymentDetails.AutoSize = true;
			this.checkBoxImportOnlyPaymentDetails.Location = new System.Drawing.Point(15, 182);
			this.checkBoxImportOnlyPaymentDetails.Margin = new System.Windows.Forms.Padding(4);
			this.checkBoxImportOnlyPaymentDetails.Name = "checkBoxImportOnlyPaymentDetails";
			this.checkBoxImportOnlyPaymentDetails.Size = new System.Drawing.Size(361, 21);
			this.checkBoxImportOnlyPaymentDetails.TabIndex = 27;
			this.checkBoxImportOnlyPaymentDetails.Text = "Importuj do pola \'tytułem\' jedynie szczegóły płatności";
			this.checkBoxImportOnlyPaymentDetails.UseVisualStyleBackColor = true;
			// 
			// checkBoxImportDebitTransactions
			// 
			this.checkBoxImportDebitTransactions.AutoSize = true;
			this.checkBoxImportDebitTransactions.Location = new System.Drawing.Point(11, 78);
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
			this.checkBoxImportCreditTransactions.Location = new System.Drawing.Point(11, 50);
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
			this.tabPagePartnerIdentification.Controls.Add(this.textBoxCustomIdentifierFormat);
			this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByCustomIdentifier);
			this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByNumerZamowienia);
			this.tabPagePartnerIdentification.Controls.Add(this.labelIdentifyMaxPeriodInDays);
			this.tabPagePartnerIdentification.Controls.Add(this.comboBoxIdentifyMaxPeriodInDays);
			this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByDokumentHandlowy);
			this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyBySymbol);
			this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByEmail);
			this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByNIP);
			this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByPersonalData);
			this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByCompanyName);
			this.tabPagePartnerIdentification.Controls.Add(this.checkBoxIdentifyByAccountNumber);
			this.tabPagePartnerIdentification.Location = new System.Drawing.Point(4, 25);
			this.tabPagePartnerIdentification.Margin = new System.Windows.Forms.Padding(4);
			this.tabPagePartnerIdentification.Name = "tabPagePartnerIdentification";
			this.tabPagePartnerIdentification.Padding = new System.Windows.Forms.Padding(4);
			this.tabPagePartnerIdentification.Size = new System.Drawing.Size(863, 444);
			this.tabPagePartnerIdentification.TabIndex = 3;
			this.tabPagePartnerIdentification.Text = "Identyfikacja kontrahentów";
			this.tabPagePartnerIdentification.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(29, 206);
			this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(344, 17);
			this.label2.TabIndex = 91;
			this.label2.Text = "umieszczonego w polu \"opis\" dokumentu handlowego";
			// 
			// textBoxCustomIdentifierFormat
			// 
			this.textBoxCustomIdentifierFormat.Location = new System.Drawing.Point(33, 164);
			this.textBoxCustomIdentifierFormat.Margin = new System.Windows.Forms.Padding(4);
			this.textBoxCustomIdentifierFormat.Name = "textBoxCustomIdentifierFormat";
			this.textBoxCustomIdentifierFormat.Size = new System.Drawing.Size(484, 22);
			this.textBoxCustomIdentifierFormat.TabIndex = 90;
			// 
			// checkBoxIdentifyByCustomIdentifier
			// 
			this.checkBoxIdentifyByCustomIdentifier.AutoSize = true;
			this.checkBoxIdentifyByCustomIdentifier.Location = new System.Drawing.Point(11, 135);
			this.checkBoxIdentifyByCustomIdentifier.Margin = new System.Windows.Forms.Padding(4);
			this.checkBoxIdentifyByCustomIdentifier.Name = "checkBoxIdentifyByCustomIdentifier";
			this.checkBoxIdentifyByCustomIdentifier.Size = new System.Drawing.Size(564, 21);
			this.checkBoxIdentifyByCustomIdentifier.TabIndex = 89;
			this.checkBoxIdentifyByCustomIdentifier.Text = "Identyfikacja na podstawie identyfikatora własnego w formacie (wyrażenie regularne" +
    "):";
			this.checkBoxIdentifyByCustomIdentifier.UseVisualStyleBackColor = true;
			// 
			// checkBoxIdentifyByNumerZamowienia
			// 
			this.checkBoxIdentifyByNumerZamowienia.AutoSize = true;
			this.checkBoxIdentifyByNumerZamowienia.Location = new System.Drawing.Point(452, 47);
			this.checkBoxIdentifyByNumerZamowienia.Margin = new System.Windows.Forms.Padding(4);
			this.checkBoxIdentifyByNumerZamowienia.Name = "checkBoxIdentifyByNumerZamowienia";
			this.checkBoxIdentifyByNumerZamowienia.Size = new System.Drawing.Size(277, 21);
			this.checkBoxIdentifyByNumerZamowienia.TabIndex = 88;
			this.checkBoxIdentifyByNumerZamowienia.Text = "numeru zamówienia obcego / własnego";
			this.checkBoxIdentifyByNumerZamowienia.UseVisualStyleBackColor = true;
			// 
			// labelIdentifyMaxPeriodInDays
			// 
			this.labelIdentifyMaxPeriodInDays.AutoSize = true;
			this.labelIdentifyMaxPeriodInDays.Location = new System.Drawing.Point(29, 90);
			this.labelIdentifyMaxPeriodInDays.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelIdentifyMaxPeriodInDays.Name = "labelIdentifyMaxPeriodInDays";
			this.labelIdentifyMaxPeriodInDays.Size = new System.Drawing.Size(338, 17);
			this.labelIdentifyMaxPeriodInDays.TabIndex = 87;
			this.labelIdentifyMaxPeriodInDays.Text = "Uwzględnij dokumenty / zamówienia z ostatnich (dni)";
			// 
			// comboBoxIdentifyMaxPeriodInDays
			// 
			this.comboBoxIdentifyMaxPeriodInDays.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxIdentifyMaxPeriodInDays.FormattingEnabled = true;
			this.comboBoxIdentifyMaxPeriodInDays.Items.AddRange(new object[] {
            "14",
            "30",
            "60",
            "90"});
			this.comboBoxIdentifyMaxPeriodInDays.Location = new System.Drawing.Point(400, 86);
			this.comboBoxIdentifyMaxPeriodInDays.Margin = new System.Windows.Forms.Padding(4);
			this.comboBoxIdentifyMaxPeriodInDays.Name = "comboBoxIdentifyMaxPeriodInDays";
			this.comboBoxIdentifyMaxPeriodInDays.Size = new System.Drawing.Size(160, 24);
			this.comboBoxIdentifyMaxPeriodInDays.TabIndex = 86;
			// 
			// checkBoxIdentifyByDokumentHandlowy
			// 
			this.checkBoxIdentifyByDokumentHandlowy.AutoSize = true;
			this.checkBoxIdentifyByDokumentHandlowy.Location = new System.Drawing.Point(11, 47);
			this.checkBoxIdentifyByDokumentHandlowy.Margin = new System.Windows.Forms.Padding(4);
			this.checkBoxIdentifyByDokumentHandlowy.Name = "checkBoxIdentifyByDokumentHandlowy";
			this.checkBoxIdentifyByDokumentHandlowy.Size = new System.Drawing.Size(401, 21);
			this.checkBoxIdentifyByDokumentHandlowy.TabIndex = 85;
			this.checkBoxIdentifyByDokumentHandlowy.Text = "Identyfikacja na podstawie numeru dokumentu handlowego";
			this.checkBoxIdentifyByDokumentHandlowy.UseVisualStyleBackColor = true;
			// 
			// checkBoxIdentifyBySymbol
			// 
			this.checkBoxIdentifyBySymbol.AutoSize = true;
			this.checkBoxIdentifyBySymbol.Location = new System.Drawing.Point(11, 331);
			this.checkBoxIdentifyBySymbol.Margin = new System.Windows.Forms.Padding(4);
			this.checkBoxIdentifyBySymbol.Name = "checkBoxIdentifyBySymbol";
			this.checkBoxIdentifyBySymbol.Size = new System.Drawing.Size(319, 21);
			this.checkBoxIdentifyBySymbol.TabIndex = 78;
			this.checkBoxIdentifyBySymbol.Text = "Identyfikacja po symbolu (kodzie) kontrahenta";
			this.checkBoxIdentifyBySymbol.UseVisualStyleBackColor = true;
			// 
			// checkBoxIdentifyByEmail
			// 
			this.checkBoxIdentifyByEmail.AutoSize = true;
			this.checkBoxIdentifyByEmail.Location = new System.Drawing.Point(11, 359);
			this.checkBoxIdentifyByEmail.Margin = new System.Windows.Forms.Padding(4);
			this.checkBoxIdentifyByEmail.Name = "checkBoxIdentifyByEmail";
			this.checkBoxIdentifyByEmail.Size = new System.Drawing.Size(301, 21);
			this.checkBoxIdentifyByEmail.TabIndex = 77;
			this.checkBoxIdentifyByEmail.Text = "Identyfikacja po adresie e-mail kontrahenta";
			this.checkBoxIdentifyByEmail.UseVisualStyleBackColor = true;
			// 
			// checkBoxIdentifyByNIP
			// 
			this.checkBoxIdentifyByNIP.AutoSize = true;
			this.checkBoxIdentifyByNIP.Location = new System.Drawing.Point(11, 303);
			this.checkBoxIdentifyByNIP.Margin = new System.Windows.Forms.Padding(4);
			this.checkBoxIdentifyByNIP.Name = "checkBoxIdentifyByNIP";
			this.checkBoxIdentifyByNIP.Size = new System.Drawing.Size(293, 21);
			this.checkBoxIdentifyByNIP.TabIndex = 43;
			this.checkBoxIdentifyByNIP.Text = "Identyfikacja po numerze NIP kontrahenta";
			this.checkBoxIdentifyByNIP.UseVisualStyleBackColor = true;
			// 
			// checkBoxIdentifyByPersonalData
			// 
			this.checkBoxIdentifyByPersonalData.AutoSize = true;
			this.checkBoxIdentifyByPersonalData.Location = new System.Drawing.Point(11, 274);
			this.checkBoxIdentifyByPersonalData.Margin = new System.Windows.Forms.Padding(4);
			this.checkBoxIdentifyByPersonalData.Name = "checkBoxIdentifyByPersonalData";
			this.checkBoxIdentifyByPersonalData.Size = new System.Drawing.Size(278, 21);
			this.checkBoxIdentifyByPersonalData.TabIndex = 7;
			this.checkBoxIdentifyByPersonalData.Text = "Identyfikacja po danych osoby fizycznej";
			this.checkBoxIdentifyByPersonalData.UseVisualStyleBackColor = true;
			// 
			// checkBoxIdentifyByCompanyName
			// 
			this.checkBoxIdentifyByCompanyName.AutoSize = true;
			this.checkBoxIdentifyByCompanyName.Location = new System.Drawing.Point(11, 246);
			this.checkBoxIdentifyByCompanyName.Margin = new System.Windows.Forms.Padding(4);
			this.checkBoxIdentifyByCompanyName.Name = "checkBoxIdentifyByCompanyName";
			this.checkBoxIdentifyByCompanyName.Size = new System.Drawing.Size(209, 21);
			this.checkBoxIdentifyByCompanyName.TabIndex = 6;
			this.checkBoxIdentifyByCompanyName.Text = "Identyfikacja po nazwie firmy";
			this.checkBoxIdentifyByCompanyName.UseVisualStyleBackColor = true;
			// 
			// checkBoxIdentifyByAccountNumber
			// 
			this.checkBoxIdentifyByAccountNumber.AutoSize = true;
			this.checkBoxIdentifyByAccountNumber.Location = new System.Drawing.Point(11, 18);
			this.checkBoxIdentifyByAccountNumber.Margin = new System.Windows.Forms.Padding(4);
			this.checkBoxIdentifyByAccountNumber.Name = "checkBoxIdentifyByAccountNumber";
			this.checkBoxIdentifyByAccountNumber.Size = new System.Drawing.Size(250, 21);
			this.checkBoxIdentifyByAccountNumber.TabIndex = 4;
			this.checkBoxIdentifyByAccountNumber.Text = "Identyfikacja po numerze rachunku";
			this.checkBoxIdentifyByAccountNumber.UseVisualStyleBackColor = true;
			// 
			// tabPageContractorMapping
			// 
			this.tabPageContractorMapping.Controls.Add(this.ucContractorAccountMapping1);
			this.tabPageContractorMapping.Location = new System.Drawing.Point(4, 25);
			this.tabPageContractorMapping.Margin = new System.Windows.Forms.Padding(4);
			this.tabPageContractorMapping.Name = "tabPageContractorMapping";
			this.tabPageContractorMapping.Padding = new System.Windows.Forms.Padding(4);
			this.tabPageContractorMapping.Size = new System.Drawing.Size(863, 444);
			this.tabPageContractorMapping.TabIndex = 2;
			this.tabPageContractorMapping.Text = "Mapowanie kontrahentów";
			this.tabPageContractorMapping.UseVisualStyleBackColor = true;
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
			this.ucContractorAccountMapping1.Size = new System.Drawing.Size(854, 440);
			this.ucContractorAccountMapping1.TabIndex = 0;
			// 
			// panelBottom
			// 
			this.panelBottom.Controls.Add(this.buttonOK);
			this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelBottom.Location = new System.Drawing.Point(0, 473);
			this.panelBottom.Margin = new System.Windows.Forms.Padding(4);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new System.Drawing.Size(871, 55);
			this.panelBottom.TabIndex = 1;
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(755, 12);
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
			this.ClientSize = new System.Drawing.Size(871, 528);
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
			this.panelBottom.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
