/*
 * Filters bank-statement transactions by sign according to the plugin settings and provides the
 * SQL Server access helpers for the export. The constructor creates a fresh NotifySettings, and
 * GetConnectionString builds every connection from its DatabaseConnectivity values. The private
 * lookup helpers each take the caller's open connection and transaction and attach that
 * transaction to their commands, so all their reads run inside one transaction.
 * GetInstancjaBazyDanych stores its result in _instancjaId for later use instead of returning it.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace dorvaRel
{
    public partial class NotifySubiektNexo : INotify.StatementExportNotify.StatementExportNotifyBase
    {
        /// <summary>
        /// Stays null until GetInstancjaBazyDanych finds the instance row; a failed lookup throws
        /// instead of leaving it null.
        /// </summary>
        private Guid? _instancjaId = null;

        private const string WPLATA_BANKOWA = "Wpłata bankowa";
        private const string WYPLATA_BANKOWA = "Wypłata bankowa";

        public NotifySubiektNexo()
        {
            NotifySettings = new NotifySettings();
        }

        public override string GateName { get { return "Eksport wyciągów do Insert (Su\\Re\\Ra\\Gr) nexo"; } }

        public override string GateVer => "15.0";

        public NotifySettings NotifySettings { get; set; }

        public override void AddTransaction(ITransaction.ITransaction t)
        {
            // A zero amount counts as a credit, so with ImportCreditTransactions off both 0.00 and
            // 120.50 are dropped here, while -40.00 passes on to the debit check.
            if (!NotifySettings.ImportCreditTransactions && t.TransactionAmount >= 0.0m) return;
            if (!NotifySettings.ImportDebitTransactions && t.TransactionAmount < 0.0m) return;

            base.AddTransaction(t);
        }

        public override void Configure(object o)
        {
            // The form receives this gate instance; ShowDialog blocks until the form is closed,
            // and the using block disposes the form afterwards.
            using (var formNotifySettings = new FormNotifySettings(this))
            {
                formNotifySettings.ShowDialog();
            }
        }

        protected override string GetConnectionString()
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = NotifySettings.DatabaseConnectivity.Host;
            builder.InitialCatalog = NotifySettings.DatabaseConnectivity.Database;
            // An empty login switches to Windows authentication, e.g. UserLogin "" gives
            // IntegratedSecurity true; UserID and Password are still copied from the settings
            // either way.
            builder.IntegratedSecurity = String.IsNullOrEmpty(NotifySettings.DatabaseConnectivity.UserLogin);
            builder.UserID = NotifySettings.DatabaseConnectivity.UserLogin;
            builder.Password = NotifySettings.DatabaseConnectivity.UserPassword;

            return builder.ConnectionString;
        }

        public bool TestConnectivity()
        {
            try
            {
                // testing just to check SQL server's host connectivity
                using (SqlConnection conn = new SqlConnection(GetConnectionString()))
                {
                    // Any failure here, whether opening the connection, a login error or a missing
                    // table, lands in the catch below, which shows the message and returns false.
                    conn.Open();
                    SqlCommand cmd = conn.CreateCommand();
                    cmd.CommandText = "SELECT COUNT(*) FROM [ModelDanychContainer].[Uzytkownicy]";
                    cmd.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception ex)
            {
                MsgBox("Insert nexo: Błąd połączenia z bazą danych:\r\n" + ex.Message);
            }
            return false;
        }

        public void MsgBox(string msg)
        {
            // Passing null as the owner leaves the box without a parent window; the gate name is
            // used as its caption.
            MessageBox.Show(null, msg, GateName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void GetInstancjaBazyDanych(SqlConnection conn, SqlTransaction trans)
        {
            {
                SqlCommand cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"
SELECT TOP 1 [Id]
    FROM [ModelDanychContainer].[InstancjeBazDanych]
    WHERE
        Nazwa = 'Instancja lokalna'
";
                // When no row matches, ExecuteScalar returns null, so the nullable Guid has no
                // value and the check below throws.
                _instancjaId = (Guid?)cmd.ExecuteScalar();
                if (!_instancjaId.HasValue) throw new Exception(String.Format("Nie znaleziono instancji w [InstancjeBazDanych]."));
            }
        }

        private string GetInsertNexoDBVersion(SqlConnection conn, SqlTransaction trans)
        {
            // Stays empty when no row is found, and when UpdateTag is NULL or not a string,
            // because the as-cast then yields null and falls back to "".
            string dbVersion = "";
            using (SqlCommand cmd = conn.CreateCommand())
            {
                cmd.Transaction = trans;
                cmd.CommandText = @"
SELECT 
    [UpdateTag] 
FROM 
    [DatabaseManagement].[InstallationStatus]
WHERE 
    [ArtifactIdentity]='InsERT.Moria.DaneDomyslne'
";
                cmd.CommandType = System.Data.CommandType.Text;
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                        dbVersion = reader["UpdateTag"] as string ?? "";
                }
            }
            return dbVersion;
        }

        private int GetLiczbaPlatnosciRozrachunku(SqlConnection conn, SqlTransaction trans, int rozrachunekId)
        {
            int result;
            {
                SqlCommand cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                // The CAST makes the scalar an int. A settlement id with no schedule rows returns
                // 0.
                cmd.CommandText = @"
SELECT
    CAST(COUNT(*) AS INT)
FROM 
    [ModelDanychContainer].[PozycjeHarmonogramowRozrachunkow]
WHERE 
    [Rozrachunek_Id] = @Rozrachunek_Id
";
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Parameters.AddWithValue("@Rozrachunek_Id", rozrachunekId);
                result = Convert.ToInt32(cmd.ExecuteScalar());
            }
            return result;
        }

        // jeśli konto przekazane w statement do exportu to brak numeru konta w karcie konfiguracji pluginu to używamy konta z wyciągu
        private int? GetInsertNexoRachId(SqlConnection conn, SqlTransaction trans, out Guid walutaId)
        {
            int? rachId = null;
            walutaId = Guid.Empty;

            // An empty account number in the plugin settings is taken from the exported
            // statement's account; the settings stay as they are.
            string accNum = NotifySettings.ImportAccountNo;
            if (String.IsNullOrEmpty(accNum))
                accNum = _a.AccountNumber;

            if (String.IsNullOrEmpty(accNum))
                throw new Exception("Skonfiguruj numer rachunku docelowego w ustawieniach pluginu.");

            using (SqlCommand cmd = conn.CreateCommand())
            {
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                // Spaces and hyphens are removed from the stored number before comparing, and the
                // parameter is tried both as given and with a PL prefix. Only active accounts in
                // the statement's currency whose owner has the given subtype qualify.
                cmd.CommandText = @"
SELECT 
    rb.Id AS rachunekId, 
    w.Id AS walutaId 
FROM 
    [ModelDanychContainer].[CentraGromadzeniaFinansow_RachunekBankowy] rb 
INNER JOIN 
    [ModelDanychContainer].[Podmioty] p ON rb.Wlasciciel_Id = p.Id
INNER JOIN 
    [ModelDanychContainer].[Waluty] w 
ON 
    rb.Waluta_Id = w.Id
WHERE 
    (
    (REPLACE(REPLACE(rb.NumerBezSeparatorow,' ',''),'-','') LIKE @NumerBezSeparatorow) 
    OR
    (REPLACE(REPLACE(rb.NumerBezSeparatorow,' ',''),'-','') LIKE 'PL' + @NumerBezSeparatorow)
    )
AND 
    (w.Symbol=@Symbol)  
AND 
    (rb.Aktywny=1)
AND
    (p.Podtyp = @Podtyp) 
";
                // The currency code is upper-cased before it is compared with the currency symbol,
                // e.g. "pln" becomes "PLN".
                string currency = _a.AccountCurrency.ToUpper();
                cmd.Parameters.AddWithValue("@Symbol", currency);
                cmd.Parameters.AddWithValue("@NumerBezSeparatorow", NumberRachunkuBezSeparatorowIPL(accNum));
                cmd.Parameters.AddWithValue("@Podtyp", PodTypPodmiotu.MojaFirma);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // A second matching row means the number is ambiguous, so the method
                        // throws rather than picking one. With zero rows the check after the loop
                        // throws, so a returned value always carries an account id together with
                        // its currency id in walutaId.
                        if (rachId.HasValue)
                            throw new Exception("Nieunikatowy numer rachunku w bazie Insert nexo: " + accNum);
                        rachId = Convert.ToInt32(reader["rachunekId"]);
                        walutaId = (Guid)reader["walutaId"];
                    }
                    if (!rachId.HasValue)
                        throw new Exception("Brak pasującej definicji aktywnego rachunku " + _a.AccountCurrency + " o numerze " + accNum + " w bazie programu Insert nexo.");
                }
            }
            return rachId;
        }
    }
}
