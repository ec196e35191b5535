/*
 * Edits a shared settings object held by the owning gate object, and can create or drop a database
 * role on a PostgreSQL server. Load copies every setting into the controls, and SaveNotifySettings
 * copies them back in place. Saving runs when the form closes and before a connectivity test. The
 * install and uninstall actions build their own connection from the text boxes and run one command
 * each; they do not go through the saved settings.
 */
using INotify;
using Npgsql;
using System;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ComboBox = System.Windows.Forms.ComboBox;
using Form = System.Windows.Forms.Form;
using Label = System.Windows.Forms.Label;
using TextBox = System.Windows.Forms.TextBox;

namespace dorvaRel
{
    public partial class FormNotifySettings : System.Windows.Forms.Form
    {
        /// <summary>
        /// Owner whose NotifySettings this form reads and writes in place; the form keeps no
        /// separate copy of the values.
        /// </summary>
        private NotifyValdazaValbeBex _notifyValdazaValbeBex;
        
        public FormNotifySettings(NotifyValdazaValbeBex notifyValdazaValbeBex)
        {
            InitializeComponent();
            _notifyValdazaValbeBex = notifyValdazaValbeBex;
        }

        private void FormNotifySettings_Load(object sender, EventArgs e)
        {
            this.Icon = Resource.dorvaRel;
            this.Text = $"{_notifyValdazaValbeBex.GateName} - wersja {_notifyValdazaValbeBex.GateVer}";
            
            textBoxHost.Text = _notifyValdazaValbeBex.NotifySettings.DatabaseConnectivity.Host;
            textBoxDatabase.Text = _notifyValdazaValbeBex.NotifySettings.DatabaseConnectivity.Database;
            textBoxUserLogin.Text = _notifyValdazaValbeBex.NotifySettings.DatabaseConnectivity.UserLogin;
            textBoxUserPassword.Text = _notifyValdazaValbeBex.NotifySettings.DatabaseConnectivity.UserPassword;
            textBoxFirma.Text = _notifyValdazaValbeBex.NotifySettings.Firma;
            
            checkBoxImportCreditTransactions.Checked = _notifyValdazaValbeBex.NotifySettings.ImportCreditTransactions;
            checkBoxImportDebitTransactions.Checked = _notifyValdazaValbeBex.NotifySettings.ImportDebitTransactions;

            checkBoxCreateBankStatement.Checked = _notifyValdazaValbeBex.NotifySettings.CreateBankStatement;
            // Setting SelectedIndex raises SelectedIndexChanged, so the enabled state of the
            // transaction-date checkbox follows the loaded type. A stored value other than -1, 0
            // or 1 makes the ComboBox throw ArgumentOutOfRangeException.
            comboBoxBankStatementType.SelectedIndex = _notifyValdazaValbeBex.NotifySettings.BankStatementType;

            checkBoxImportOnTransactionDate.Checked = _notifyValdazaValbeBex.NotifySettings.ImportOnTransactionDate;
            checkBoxImportOnlyPaymentDetails.Checked = _notifyValdazaValbeBex.NotifySettings.ImportOnlyPaymentDetails;

            textBoxBankStatementNumber.Text = _notifyValdazaValbeBex.NotifySettings.BankStatementNumber;
            textBoxImportAccountNo.Text = _notifyValdazaValbeBex.NotifySettings.ImportAccountNo;
            textBoxKontoKontrahentowOdbiorcy.Text = _notifyValdazaValbeBex.NotifySettings.KontoKontrahentowOdbiorcy;
            textBoxKontoKontrahentowDostawcy.Text = _notifyValdazaValbeBex.NotifySettings.KontoKontrahentowDostawcow;
            textBoxKontoKsiegowe.Text = _notifyValdazaValbeBex.NotifySettings.KontoKsiegowe;
            textBoxKontoKontrahentowTechniczne.Text = _notifyValdazaValbeBex.NotifySettings.KontoKontrahentowTechniczne;

            checkBoxIdentifyByAccountNumber.Checked = _notifyValdazaValbeBex.NotifySettings.IdentifyByAccountNumber;
            checkBoxIdentifyByCompanyName.Checked = _notifyValdazaValbeBex.NotifySettings.IdentifyByCompanyName;
            checkBoxIdentifyByPersonalData.Checked = _notifyValdazaValbeBex.NotifySettings.IdentifyByPersonalData;
            checkBoxIdentifyByNIP.Checked = _notifyValdazaValbeBex.NotifySettings.IdentifyByNIP;

            textBoxAssignStatusName.Text = _notifyValdazaValbeBex.NotifySettings.AssignStatusNameAfterImport;
            textBoxAssignGroupName.Text = _notifyValdazaValbeBex.NotifySettings.AssignGroupNameAfterImport;

            ucContractorAccountMapping1.EnableMapToKontoKsiegowe(true);
            // Only MapToKontoKsiegowe is read back in SaveNotifySettings; the mapping list given
            // to LoadData is not reassigned on save.
            ucContractorAccountMapping1.LoadData(_notifyValdazaValbeBex.NotifySettings.ContractorAccountMapping);
            ucContractorAccountMapping1.MapToKontoKsiegowe = _notifyValdazaValbeBex.NotifySettings.MapujBezposrednioNaKontoKsiegowe;

        }
        
        private void FormNotifySettings_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs however the form is closed, whether by OK or by the window's close box, so
            // edits are always written back.
            SaveNotifySettings();
        }

        /// <summary>
        /// Writes each control back to the field Load read it from, so the two methods must list
        /// the same settings. Example: the Odbiorcy text box maps to KontoKontrahentowOdbiorcy, and
        /// the Dostawcy text box maps to KontoKontrahentowDostawcow.
        /// </summary>
        private void SaveNotifySettings()
        {
            _notifyValdazaValbeBex.NotifySettings.DatabaseConnectivity.Host = textBoxHost.Text;
            _notifyValdazaValbeBex.NotifySettings.DatabaseConnectivity.Database = textBoxDatabase.Text;
            _notifyValdazaValbeBex.NotifySettings.DatabaseConnectivity.UserLogin = textBoxUserLogin.Text;
            _notifyValdazaValbeBex.NotifySettings.DatabaseConnectivity.UserPassword = textBoxUserPassword.Text;
            _notifyValdazaValbeBex.NotifySettings.Firma = textBoxFirma.Text;
            
            _notifyValdazaValbeBex.NotifySettings.ImportCreditTransactions = checkBoxImportCreditTransactions.Checked;
            _notifyValdazaValbeBex.NotifySettings.ImportDebitTransactions = checkBoxImportDebitTransactions.Checked; 
            
            _notifyValdazaValbeBex.NotifySettings.CreateBankStatement = checkBoxCreateBankStatement.Checked;
            _notifyValdazaValbeBex.NotifySettings.BankStatementType = comboBoxBankStatementType.SelectedIndex;

            _notifyValdazaValbeBex.NotifySettings.ImportOnTransactionDate = checkBoxImportOnTransactionDate.Checked;
            _notifyValdazaValbeBex.NotifySettings.ImportOnlyPaymentDetails = checkBoxImportOnlyPaymentDetails.Checked;

            _notifyValdazaValbeBex.NotifySettings.BankStatementNumber = textBoxBankStatementNumber.Text;
            _notifyValdazaValbeBex.NotifySettings.ImportAccountNo = textBoxImportAccountNo.Text;
            _notifyValdazaValbeBex.NotifySettings.KontoKontrahentowOdbiorcy = textBoxKontoKontrahentowOdbiorcy.Text;
            _notifyValdazaValbeBex.NotifySettings.KontoKontrahentowDostawcow = textBoxKontoKontrahentowDostawcy.Text;
            _notifyValdazaValbeBex.NotifySettings.KontoKsiegowe = textBoxKontoKsiegowe.Text;
            _notifyValdazaValbeBex.NotifySettings.KontoKontrahentowTechniczne = textBoxKontoKontrahentowTechniczne.Text;

            _notifyValdazaValbeBex.NotifySettings.IdentifyByAccountNumber = checkBoxIdentifyByAccountNumber.Checked;
            _notifyValdazaValbeBex.NotifySettings.IdentifyByCompanyName = checkBoxIdentifyByCompanyName.Checked;
            _notifyValdazaValbeBex.NotifySettings.IdentifyByPersonalData = checkBoxIdentifyByPersonalData.Checked;
            _notifyValdazaValbeBex.NotifySettings.IdentifyByNIP = checkBoxIdentifyByNIP.Checked;

            _notifyValdazaValbeBex.NotifySettings.AssignStatusNameAfterImport = textBoxAssignStatusName.Text;
            _notifyValdazaValbeBex.NotifySettings.AssignGroupNameAfterImport = textBoxAssignGroupName.Text;

            _notifyValdazaValbeBex.NotifySettings.MapujBezposrednioNaKontoKsiegowe = ucContractorAccountMapping1.MapToKontoKsiegowe;
        }

        private void buttonTestConnectivity_Click(object sender, EventArgs e)
        {
            // Copies the on-screen values into the settings first, so the test sees what the user
            // typed and not the values from the last close.
            SaveNotifySettings();
            
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // A false result shows no message here. The finally block restores the cursor even
                // if the test throws.
                if (_notifyValdazaValbeBex.TestConnectivity())
                    _notifyValdazaValbeBex.MsgBox("Połączenie poprawne.");
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void comboBoxBankStatementType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index -1 (no selection) matches neither branch and leaves the checkbox as it was.
            // Disabling the checkbox does not clear its Checked value, so a monthly type still
            // saves whatever was ticked before.
            if (comboBoxBankStatementType.SelectedIndex == 0)          // dzienne
                checkBoxImportOnTransactionDate.Enabled = true;
            else if (comboBoxBankStatementType.SelectedIndex == 1)     // miesięczne
                checkBoxImportOnTransactionDate.Enabled = false;
        }

        private void buttonChooseDBFile_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog when the block ends, whether or not a file was
            // chosen.
            using (var o = new OpenFileDialog()) 
            {
                if (o.ShowDialog() == DialogResult.OK)
                {
                    // Puts the file name without folder or extension into the database field. That
                    // text is later quoted as an identifier in the GRANT and REVOKE statements.
                    textBoxDatabase.Text = Path.GetFileNameWithoutExtension(o.FileName);
                }
            }
        }

        /// <summary>
        /// Builds the connection from the text boxes directly, not from the saved settings.
        /// </summary>
        private string GetConnectionString()
        {
            var csb = new NpgsqlConnectionStringBuilder();

            // Splits host and port on colons. "dbserver:5433" gives Host "dbserver" and Port 5433.
            // "dbserver" leaves the port at the builder's default. In "a:1:2" the trailing part is
            // ignored. A non-numeric port makes int.Parse throw FormatException.
            var hostParts = textBoxHost.Text.Split(new string[]{":"}, StringSplitOptions.None);
            csb.Host = hostParts[0];

            if (hostParts.Length > 1)
                csb.Port = int.Parse( hostParts[1] );

            // Always connects to the database named postgres; the entered database name is used
            // only inside the GRANT and REVOKE text.
            csb.Database = "postgres";
            csb.Username = textBoxUserLogin.Text;
            csb.Password = textBoxUserPassword.Text;
            
            return csb.ConnectionString;
        }

        /// <summary>
        /// Returns a name unchanged when it is a letter or underscore followed by letters, digits,
        /// underscores or dollar signs. Otherwise it wraps the name in double quotes and doubles
        /// any quote inside. Examples: "ksiegi_2" stays as is, "my db" becomes "\"my db\"", and
        /// "a\"b" becomes "\"a\"\"b\"". A null name is treated as empty text.
        /// </summary>
        private static string QuoteDatabaseName(string name)
        {
            if (Regex.IsMatch(name ?? string.Empty, @"^[A-Za-z_][A-Za-z0-9_$]*$"))
                return name;
            return "\"" + (name ?? string.Empty).Replace("\"", "\"\"") + "\"";
        }

        private void InstallSQLScript()
        {
            string connString = GetConnectionString();

            // The connection is disposed when the using block ends, including when Open or
            // ExecuteNonQuery throws.
            using (var conn = new NpgsqlConnection(connString))
            {
                conn.Open();
                
                DbCommand command = conn.CreateCommand();
                // Both statements go in one command text and are sent together. The role is
                // created before the GRANT because the GRANT names it. The role takes the password of
                // the settings, quoted as a literal because CREATE USER accepts no parameters.
                command.CommandText = @"
CREATE USER dorvarel WITH SUPERUSER ENCRYPTED PASSWORD '" + textBoxUserPassword.Text.Replace("'", "''") + @"';   
GRANT ALL PRIVILEGES ON DATABASE " + QuoteDatabaseName(textBoxDatabase.Text) + @" TO dorvarel;
";
                command.ExecuteNonQuery();
            }
        }

        private void UninstallSQLScript()
        {
            string connString = GetConnectionString();

            using (var conn = new NpgsqlConnection(connString))
            {
                conn.Open();

                DbCommand command = conn.CreateCommand();
                // REVOKE comes before DROP USER because PostgreSQL refuses to drop a role that
                // still holds privileges. Both statements go in one command text, matching the
                // install step, and the role name dorvarel is fixed in both.
                command.CommandText = @"
REVOKE ALL PRIVILEGES ON DATABASE " + QuoteDatabaseName(textBoxDatabase.Text) + @" FROM dorvarel;
DROP USER dorvarel";
                command.ExecuteNonQuery();
            }
        }

        private void buttonInstallSQLScript_Click(object sender, EventArgs e)
        {
            // If the install throws, the exception leaves the handler before the success message
            // is shown.
            InstallSQLScript();
            _notifyValdazaValbeBex.MsgBox("Skrypt został zainstalowany.");
        }

        private void buttonUninstallSQLScript_Click(object sender, EventArgs e)
        {
            // Same pattern as install: the message appears only after UninstallSQLScript returns
            // without an exception.
            UninstallSQLScript();
            _notifyValdazaValbeBex.MsgBox("Skrypt został odinstalowany.");
        }
    }
}
