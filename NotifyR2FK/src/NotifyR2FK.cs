/*
 * Exports queued bank-statement transactions into the SQL Server database of the R2FK accounting
 * program. Each run first resolves the firm's bank account, currency, register, ledger account and
 * fallback contractor from the shared "_bin" database, and caches them in instance fields. It then
 * reads the operator id and checks the database version. For each queued transaction it finds or
 * creates a bank report row in [Kasa], identifies the contractor through a chain of configurable
 * lookups, and writes one PLATNOSC row, two balancing OBROTY rows and one KP row inside a single
 * SQL transaction. After each commit the report's totals are recomputed outside that transaction,
 * and a toast finally reports how many operations were saved.
 */
using INotify.StatementExportNotify;
using ITransaction;
using ITransaction.Extensions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace dorvaRel
{
    /// <summary>
    /// Export gate for R2FK. Settings come from NotifySettings, transactions enter the base class
    /// queue through AddTransaction, and PerformSendNotifyImplementation drains that queue. The
    /// private methods share state through the underscore fields, so GetBankAcc must run before any
    /// method that builds a firm-database connection string or writes rows.
    /// </summary>
    public class NotifyR2FK : INotify.StatementExportNotify.StatementExportNotifyBase, INotify.INotify4, INotify.INotify3, INotify.INotify2, INotify.INotify
    {
        /// <summary>
        /// Enum values are passed to SQL parameters with AddWithValue, which sends their underlying
        /// integers, so member order defines the stored codes: Inny is 2 and is what goes into
        /// PLATNOSC.[Typ].
        /// </summary>
        private enum TypRozrachunku
        {
            Sprzedaz,
            Zakup,
            Inny
        }

        /// <summary>
        /// Direction of a KP document. It is stored as 0 for income (amount zero or above) and 1
        /// for expense. UpdateSaldoRaportuKB counts rows per value, and the PLATNOSC query uses 0
        /// and 1 to choose the receivables or the supplier account.
        /// </summary>
        private enum RodzajKP
        {
            Przychod,
            Rozchod,
            Inny
        }

        /// <summary>
        /// Stored in [Kasa].[Rodzaj] when a new report is created; only Bankowy, value 1, is
        /// written.
        /// </summary>
        private enum RodzajRejestru
        {
            Kasowy,
            Bankowy
        }

        /// <summary>
        /// Written to KP.[RodzajKonta]: income maps to Odbiorcy (0) and expense to Dostawcy (1).
        /// </summary>
        private enum RodzajKonta
        {
            Odbiorcy,
            Dostawcy,
            OkresloneWPozycji
        }

        /// <summary>
        /// Written to KP.[KasaRodzaj]; RaportBankowy, value 1, marks the entry as part of a bank
        /// report.
        /// </summary>
        private enum KasaRodzaj
        {
            RaportKasowy,
            RaportBankowy
        }

        private enum PodmiotTyp
        {
            Kontrahent
        }

        /// <summary>
        /// Operator id loaded by GetUzytkownikId in PerformSendNotifyImplementation and stamped as
        /// creator on every inserted row; it stays null until that call.
        /// </summary>
        private int? _uzytkownikId;
        private string _firmDB = "";
        /// <summary>
        /// The fields below hold -1 or an empty string until GetBankAcc fills them from the BANKACC
        /// row matching the target account, and every later query reads them. _firmDB also
        /// completes the firm database name in GetConnectionString.
        /// </summary>
        private int _rachunekFirmyId = -1;
        private int _firmaId = -1;
        private int _walutaRachunkuId = -1;
        private int _rejestrKasaBankId = -1;
        private int _kontrahentTechnicznyId = -1;
        private int _kontoFKId = -1;
        /// <summary>
        /// Numbering template for the bank report, taken from BANKACC.[Uklad] or replaced by the
        /// BankStatementNumber setting. A "#" switches on serial numbering and "MC" makes the
        /// serial run per year; both are checked on the raw template, before placeholders are
        /// substituted.
        /// </summary>
        private string _rejestrKasaBankSymbol = "";
        /// <summary>
        /// Numbering template for KP entries, taken from REJESTR.[UKLAD_NUMERU] of the account's
        /// register; InsertPlatnosc applies the same "#" and "MC" rules to it.
        /// </summary>
        private string _kasaKPSymbol = "";

        /// <summary>
        /// Creates a fresh NotifySettings, so the property holds a settings object from
        /// construction until the host or Configure changes it.
        /// </summary>
        public NotifyR2FK()
        {
            NotifySettings = new NotifySettings();
        }

        #region INotifyItem properties and methods
        public override string GateName
        {
            get { return "Eksport wyciągów do R2FK SQL"; }
        }

        public override string GateVer
        {
            get { return "2.9"; }
        }
        #endregion

        #region INotify Properties and methods
        public NotifySettings NotifySettings
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// Filters by sign before queuing: amounts of zero or more count as credits and negative
        /// ones as debits. With ImportCreditTransactions off, a 0.00 transaction is dropped as
        /// well; with both flags off, nothing is queued.
        /// </summary>
        public override void AddTransaction(ITransaction.ITransaction t)
        {
            // check for "only credit" and "only debit" transaction settings
            // if not selected the skip this transaction
            if (!NotifySettings.ImportCreditTransactions)
                if (t.TransactionAmount >= 0) return;
            if (!NotifySettings.ImportDebitTransactions)
                if (t.TransactionAmount < 0) return;
            // ok, add transaction to the queue
            base.AddTransaction(t);
        }

        /// <summary>
        /// Shows the settings form modally and passes this gate to it; the using block disposes the
        /// form once the dialog closes.
        /// </summary>
        public override void Configure(object o)
        {
            using (FormNotifySettings fns = new FormNotifySettings( this))
            {
                fns.ShowDialog();
            }
        }

        /// <summary>
        /// Builds a connection string for either the shared database (Database + "_bin") or the
        /// firm database (Database + "_" + _firmDB, with dots turned into underscores). For
        /// example, Database "R2FK" and Katalog "F1.A" give "R2FK_F1_A". An empty login selects
        /// Windows integrated security. The firm variant only works after GetBankAcc has set
        /// _firmDB.
        /// </summary>
        private string GetConnectionString(bool dbBin = false)
        {
            SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder()
            {
                DataSource = this.NotifySettings.DatabaseConnectivity.Host,
                InitialCatalog = dbBin ? this.NotifySettings.DatabaseConnectivity.Database + "_bin" : this.NotifySettings.DatabaseConnectivity.Database + "_" + _firmDB.Replace(".","_"),
                IntegratedSecurity = string.IsNullOrEmpty(this.NotifySettings.DatabaseConnectivity.UserLogin),
                UserID = this.NotifySettings.DatabaseConnectivity.UserLogin,
                Password = this.NotifySettings.DatabaseConnectivity.UserPassword
            };
            return sb.ConnectionString;
        }

        /// <summary>
        /// Returns the shared database name in brackets for concatenation into SQL text, doubling
        /// any "]" so that a name like a]b becomes [a]]b_bin].
        /// </summary>
        private string GetBinDatabaseName()
        {
            return "[" + (this.NotifySettings.DatabaseConnectivity.Database + "_bin").Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Opens the shared database and runs a query on [FIRM]. Any exception, whether from the
        /// connect or the query, is shown in a message box and turns into false.
        /// </summary>
        public bool TestConnectivity()
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(GetConnectionString(true)))
                {
                    connection.Open();
                    SqlCommand command = connection.CreateCommand();
                    command.CommandText = @"SELECT COUNT(*) FROM [FIRM]";
                    command.ExecuteNonQuery();

                    return true;
                }
            }
            catch (Exception ex)
            {
                MsgBox("R2FK: Błąd połączenia z bazą danych:\r\n" + ex.Message);
            }
            return false;
        }
        /// <summary>
        /// Shows an informational message box with no owner window and the gate name as caption;
        /// TestConnectivity uses it for interactive feedback.
        /// </summary>
        public void MsgBox(string msg)
        {
            MessageBox.Show(
                null,
                msg,
                this.GateName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Asterisk
            );
        }


        /// <summary>
        /// Resolves and caches everything later steps need about the target account, using three
        /// separate connections. Returns the BANKACC id, or throws with a user-facing message when
        /// the account, its ledger account or the fallback contractor is not configured.
        /// </summary>
        private int GetBankAcc()
        {
            // The configured number wins; _a.AccountNumber is used only when the setting is empty,
            // and if both are empty the export stops.
            string numerRachunkuImportu = this.NotifySettings.ImportAccountNo;
            if (string.IsNullOrEmpty(numerRachunkuImportu))
            {
                numerRachunkuImportu = this._a.AccountNumber;
            }

            if (string.IsNullOrEmpty(numerRachunkuImportu))
            {
                throw new Exception("Skonfiguruj numer rachunku docelowego w ustawieniach pluginu.");
            }

            // pobierz id aktywnego konta
            using (SqlConnection conn = new SqlConnection(GetConnectionString(true)))
            {
                conn.Open();
                SqlCommand ba_command = conn.CreateCommand();
                ba_command.CommandType = CommandType.Text;
                // Resolves the currency id first through the code table KODY, then by the currency
                // name. The account number is matched after removing spaces on both sides, so "12
                // 3456" in BANKACC matches the input "123456". Only active accounts in that
                // currency qualify, and the join to FIRM supplies the firm's directory name used
                // for the firm database.
                ba_command.CommandText = @"

DECLARE @IdWaluty INT;

SELECT @IdWaluty = w.[X_I] FROM WALUTY w JOIN [KODY] k ON w.[NAZWA_NUM]=k.[VALUE] WHERE k.[TEXT] = @walutaSymbol

IF @IdWaluty IS NULL
BEGIN
    SELECT @IdWaluty = w.[X_I] FROM WALUTY w WHERE w.[Nazwa] = @walutaSymbol
END

SELECT ba.[X_I]
      ,[X_IFirma]      
      ,[Konto]
      ,[X_IWaluta]
      ,[Aktywny]
      ,[X_IRejestru]
      ,[X_IKonta]
      ,[Prefix]
      ,[Uklad]
      ,[X_IKontaFK]
,f.[Katalog]
      
  FROM [BANKACC] ba JOIN [FIRM] f ON ba.[X_IFirma] = f.[X_I] 
  WHERE 
  (REPLACE(Konto,' ','') = @numerRachunku) AND
  ([Aktywny] = 1) AND
  ([X_IWaluta] = @IdWaluty)

";
                // Spaces are stripped here to match the REPLACE applied to Konto in the query, and
                // the currency is upper-cased before it is compared with the code tables.
                string numerRachunku = numerRachunkuImportu.Replace(" ", "");
                string walutaSymbol = _a.AccountCurrency.ToUpper();
                ba_command.Parameters.AddWithValue("@walutaSymbol", walutaSymbol);
                ba_command.Parameters.AddWithValue("@numerRachunku", numerRachunku);
                // Reset so that a lookup returning no row is caught by the check below rather than
                // reusing an id from an earlier run.
                _rachunekFirmyId = -1;
                using (SqlDataReader reader = ba_command.ExecuteReader())
                {
                    // If several active accounts share the number and currency, only the first
                    // matching row is used.
                    if (reader.Read())
                    {
                        _rachunekFirmyId = Convert.ToInt32(reader["X_I"]);
                        _firmaId = Convert.ToInt32(reader["X_IFirma"]);
                        _walutaRachunkuId = Convert.ToInt32(reader["X_IWaluta"]);
                        _rejestrKasaBankId = Convert.ToInt32(reader["X_IRejestru"]);
                        _kontoFKId = Convert.ToInt32(reader["X_IKontaFK"]);
                        _firmDB = (reader["Katalog"] as string) ?? "";
                        _rejestrKasaBankSymbol = (reader["Uklad"] as string) ?? "";
                    }
                }
                if (_rachunekFirmyId == -1)
                {
                    throw new Exception("Brak pasującej definicji aktywnego rachunku " + _a.AccountCurrency + " o numerze " + numerRachunku + " w bazie programu R2FK.");
                }
                if (_kontoFKId == -1)
                {
                    throw new Exception("Brak informacji o koncie księgowym przypianym do rachunku o numerze " + numerRachunku + " w bazie programu R2FK.");
                }
            }

            // pobierz id kontrahenta technicznego na podstawie x_ifima
            string kontrahTech = "";
            // The fallback contractor is a per-firm setting stored under section "Firma_<id>" with
            // key IKontrahImpKasa; firm id 3, for example, reads section "Firma_3".
            using (SqlConnection conn = new SqlConnection(GetConnectionString(true)))
            {
                conn.Open();
                SqlCommand kt_command = conn.CreateCommand();
                kt_command.CommandType = CommandType.Text;
                kt_command.CommandText = @"
SELECT 
[VALUE]
FROM [DBASEINIT] 
WHERE [KEY] = 'IKontrahImpKasa'
AND [SECTION] = @SECTION
";
                kt_command.Parameters.AddWithValue("@SECTION", "Firma_" + _firmaId);
                using (SqlDataReader reader = kt_command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        kontrahTech = (reader["VALUE"] as string) ?? "";
                    }
                }
            }

            if (string.IsNullOrEmpty(kontrahTech))
            {
                throw new Exception("Brak ustawienia kontrahenta technicznego dla nierozpoznanych płatności, zobacz Ustawienia -> Konfiguracja -> Kasa/Bank.");
            }

            // int.Parse throws FormatException if the stored value is not a number. The resulting
            // id is used in InsertPlatnosc whenever no contractor is identified.
            _kontrahentTechnicznyId = int.Parse(kontrahTech);

            // pobierz symbol rejestru KP na podstawie rejestru BANKACC
            using (SqlConnection conn = new SqlConnection(GetConnectionString(false)))
            {
                // This query runs on the firm database, which is why _firmDB must already be set
                // above. If the register row is missing, _kasaKPSymbol keeps whatever value it
                // held before.
                conn.Open();
                SqlCommand kt_command = conn.CreateCommand();
                kt_command.CommandType = CommandType.Text;
                kt_command.CommandText = @"
SELECT 
[UKLAD_NUMERU]
FROM [REJESTR] 
WHERE [X_I] = @X_I   
";
                kt_command.Parameters.AddWithValue("@X_I", _rejestrKasaBankId);
                using (SqlDataReader reader = kt_command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        _kasaKPSymbol = (reader["UKLAD_NUMERU"] as string) ?? "";
                    }
                }
            }
            return _rachunekFirmyId;
        }

        /// <summary>
        /// Pobiera identyfikator aktywnego użytkownika używanego przez plugin na podstawie jego nazwy NazwaUzytkownika.
        /// </summary>
        /// <param name="conn"></param>
        /// <exception cref="Exception"></exception>
        private int? GetUzytkownikId(SqlConnection conn)
        {
            string NazwaUzytkownika = this.NotifySettings.OperatorNazwa;
            SqlCommand uzytkownikcommand = conn.CreateCommand();
            uzytkownikcommand.CommandType = CommandType.Text;
            uzytkownikcommand.CommandText = @"
SELECT [X_I]      
  FROM [USERS]
  WHERE NAZWA = @Nazwa";
            uzytkownikcommand.CommandType = CommandType.Text;
            uzytkownikcommand.Parameters.AddWithValue("@Nazwa", NazwaUzytkownika);
            // ExecuteScalar gives null when no user has that name, and the as-cast gives null for
            // a non-int value. Both cases throw, so the caller always receives an id.
            object uzytkownikId = uzytkownikcommand.ExecuteScalar();
            int? userId = uzytkownikId as int?;
            if (!userId.HasValue)
            {
                throw new Exception("Nie znaleziono operatora o nazwie " + NazwaUzytkownika + " w tabeli [USERS].");
            }
            return userId;
        }

        /// <summary>
        /// Pobiera wersję bazy danych FK.
        /// </summary>
        private string GetDBVersion(SqlConnection conn)
        {
            SqlCommand uzytkownikcommand = conn.CreateCommand();
            uzytkownikcommand.CommandType = CommandType.Text;
            // Concatenates the major, minor and compile numbers of the latest VERSION row, so 10,
            // 39 and 5 become "10.39.5". With no row, ExecuteScalar returns null and the method
            // returns an empty string.
            uzytkownikcommand.CommandText = @"
SELECT TOP 1
    CAST(VER_MAJOR as nvarchar) + '.' + CAST(VER_MINOR AS nvarchar) + '.' + CAST(VER_COMPILE AS nvarchar)
FROM 
    VERSION
ORDER BY 
    X_I DESC
";
            object wynik = uzytkownikcommand.ExecuteScalar();
            return ((wynik as string) ?? "");
        }

        /// <summary>
        /// Pobiera w bazie danych R2FK identyfikatory dla pozycji eksportu (raportu bankowego).
        /// </summary>
        /// <param name="conn">połączenie z bazą dancyh</param>
        private int GetRaportKBId(SqlConnection conn, SqlTransaction trans, int ewidencjaSPId, DateTime dataWyciagu, string numerWyciagu, out string numerWyciaguPelny)
        {
            // numerWyciaguPelny starts as the formatted template. With auto-numbering, its serial
            // is filled in below, and it is the Numer stored on a newly created report.
            numerWyciaguPelny = numerWyciagu;

            string numerWyciaguSzuk = numerWyciagu;

            DateTime dtOd = dataWyciagu.Date;
            DateTime dtDo = dataWyciagu.Date;
            // Statement type 0 covers one day, from 00:00 to 23:59 of dataWyciagu. Type 1 runs
            // from day 1 of the month at 00:00 to dataWyciagu at 23:59, so the 30th of a 30-day
            // month gives the 1st 00:00 to the 30th 23:59. Any other type leaves both ends at
            // midnight of that day. These exact bounds must equal [Od] and [Do] for an existing
            // report to be reused.
            if (NotifySettings.BankStatementType == 0)
            {
                dtOd = dataWyciagu.Date;
                dtDo = dtOd.AddHours(23).AddMinutes(59);
            }
            else if (NotifySettings.BankStatementType == 1)
            {
                dtOd = new DateTime(dataWyciagu.Date.Year, dataWyciagu.Date.Month, 1);
                dtOd = dtOd.Date;
                dtDo = dataWyciagu.Date.AddHours(23).AddMinutes(59);
            }

            SqlCommand command;

            command = conn.CreateCommand();
            command.Transaction = trans;
            command.CommandType = CommandType.Text;

            // One batch returns two result sets. The first is an open report (Closed IS NULL)
            // matching the number pattern, account, register, exact period and currency. The
            // second is the highest serial X_Nr, counted within the same numbering layout or, for
            // "MC" templates, within the calendar year of the period start. Both sets are always
            // returned, and the reader below consumes them in that order.
            command.CommandText = @"
SELECT [X_I]
      ,[Rodzaj]
      ,[X_IKasa]
      ,[X_IBankAcc]
      ,[Closed]
      ,[X_Nr]
      ,[X_Uklad]
      ,[X_AutoUklad]     
      ,[Od]
      ,[Do]
      ,[X_IWaluta]
      ,[X_IKonto]
      ,[Numer]
      ,[X_IRejestr]
FROM 
    [Kasa]
WHERE 
([Numer] LIKE @Numer) 
AND ([X_IBankAcc] = @X_IBankAcc)
AND ([X_IRejestr] = @X_IRejestr)
AND ([Od]=@OkresFrom) AND ([Do]=@OkresTo)
AND ([X_IWaluta] = @Waluta)
AND ([Closed] IS NULL) 

IF NOT @MC = 1
BEGIN

SELECT ISNULL(Max([X_Nr]),0) AS NumerSeryjny    
  FROM [Kasa]
  WHERE 
([X_Uklad] = @X_Uklad)
AND ([X_IBankAcc] = @X_IBankAcc)
AND ([X_IRejestr] = @X_IRejestr)

END
ELSE
BEGIN

SELECT ISNULL(Max([X_Nr]),0) AS NumerSeryjny    
  FROM [Kasa]
  WHERE 
(YEAR([Od]) = YEAR(@OkresFrom))
AND ([X_IBankAcc] = @X_IBankAcc)
AND ([X_IRejestr] = @X_IRejestr)

END

";

            string numerWyciaguOkreslone = numerWyciagu;
            bool mc = false;
            // "MC" and "#" are looked for in the raw template, because FormatujNumerWyciagu has
            // already replaced "MC" with the month digits in numerWyciagu.
            if (_rejestrKasaBankSymbol.Contains("MC"))
            {
                mc = true;
            }

            bool autoUklad = _rejestrKasaBankSymbol.Contains("#");
            if (autoUklad)
            {
                // For the lookup, "#" becomes the SQL LIKE wildcard, so "WB/#/03" matches an
                // existing "WB/12/03". X_Uklad instead gets the quoted layout from GetUkladFormat.
                numerWyciaguOkreslone = numerWyciagu.Replace("#", "%");
                numerWyciagu = GetUkladFormat(numerWyciagu);
            }

            command.Parameters.AddWithValue("@Numer", numerWyciaguOkreslone);
            command.Parameters.AddWithValue("@X_IBankAcc", _rachunekFirmyId);
            command.Parameters.AddWithValue("@X_IRejestr", _rejestrKasaBankId);
            command.Parameters.AddWithValue("@OkresFrom", dtOd);
            command.Parameters.AddWithValue("@OkresTo", dtDo);
            command.Parameters.AddWithValue("@Waluta", _walutaRachunkuId);
            command.Parameters.AddWithValue("@MC", mc);
            command.Parameters.AddWithValue("@X_Uklad", numerWyciagu);

            int numerSeryjny = 1;
            int raportId = -1;
            using (SqlDataReader reader = command.ExecuteReader())
            {
                if (reader.Read())
                {
                    raportId = (int)reader["X_I"];
                }

                // The serial is read only when no report was found and numbering is automatic;
                // NextResult moves past the first result set. The next serial is the maximum plus
                // one, so an empty table gives 1; without "#" the serial stays 1.
                if ((raportId == -1) & autoUklad)
                {
                    reader.NextResult();
                    if (reader.Read())
                    {
                        numerSeryjny = (int)reader["NumerSeryjny"];
                        numerSeryjny++;
                    }
                }
            }

            if (autoUklad)
            {
                // Fills the serial into the stored number: serial 12 and template "WB/00#/03" give
                // "WB/012/03".
                numerWyciaguPelny = GetUkladFormatZeros(numerWyciaguPelny, numerSeryjny);
            }


            if (raportId == -1)
            {
                // Creates a new open report inside the caller's transaction. The key comes from
                // the [GetNextI] procedure in the shared database, which receives the table name,
                // firm, current maximum X_I (1 for an empty table) and operator. The REFS counter
                // for Kasa is then incremented. Totals start at zero and are filled in later by
                // UpdateSaldoRaportuKB, and SELECT @X_Ide returns the new key to ExecuteScalar.
                command = conn.CreateCommand();
                command.Transaction = trans;
                command.CommandType = CommandType.Text;
                command.CommandText = @"
DECLARE @LastI int
SELECT @LastI = ISNULL(MAX(k.X_I),1) FROM Kasa k WITH(NOLOCK)

DECLARE @RC int
DECLARE @X_Ide int

EXECUTE @RC = " + GetBinDatabaseName() + @"..[GetNextI] 
   'Kasa'
  ,@X_FirmIde
  ,@LastI
  ,@UserIde
  ,@X_Ide OUTPUT

INSERT INTO [Kasa]
(
[X_I],
[X_F7],
[X_F7DataCzas],
[Rodzaj],
[X_IKasa],
[X_IBankAcc],
[Obrot_WN],
[Obrot_MA],
[Saldo],
[Stan],
[X_Nr],
[X_Uklad],
[X_AutoUklad],
[Numer],
[Od],
[Do],
[Sporzadzil],
[Obrot_MA_wal],
[Obrot_WN_wal],
[X_IWaluta],
[SaldoWaluta],
[StanWaluta],
[DivideIntoUsers],
[F7Faktury],
[X_IKonto],
[KontoMoznaZmieniac],
[KontoStatus],
[X_IRejestr]) 
VALUES 
(@X_Ide
           ,@X_F7
           ,@X_F7DataCzas
           ,@Rodzaj
           ,@X_IKasa
           ,@X_IBankAcc
           ,0.0
           ,0.0
           ,0.0
           ,0.0
           ,@X_Nr
           ,@X_Uklad
           ,@X_AutoUklad
           ,@Numer
           ,@Od
           ,@Do
           ,@Sporzadzil
           ,0.0
           ,0.0
           ,@X_IWaluta
           ,0.0
           ,0.0
           ,@DivideIntoUsers
,@F7Faktury
,@X_IKonto
,@KontoMoznaZmieniac
,@KontoStatus
,@X_IRejestr
)

UPDATE " + GetBinDatabaseName() + @"..REFS SET [X_LASTREF]=[X_LASTREF]+1 WHERE ([X_TABLENAME]='Kasa') AND ([X_FIRMIDE]=@X_FIRMIDE) 

SELECT @X_Ide
";
                command.Parameters.AddWithValue("@X_FirmIde", _firmaId);
                command.Parameters.AddWithValue("@UserIde", this._uzytkownikId);
                command.Parameters.AddWithValue("@X_F7", this._uzytkownikId);
                command.Parameters.AddWithValue("@X_F7DataCzas", DateTime.Now);
                // The enum is sent as its integer, so Rodzaj is stored as 1.
                command.Parameters.AddWithValue("@Rodzaj", RodzajRejestru.Bankowy);
                command.Parameters.AddWithValue("@X_IKasa", 0);
                command.Parameters.AddWithValue("@X_IBankAcc", _rachunekFirmyId);
                command.Parameters.AddWithValue("@X_Nr", numerSeryjny);
                command.Parameters.AddWithValue("@X_Uklad", numerWyciagu);
                command.Parameters.AddWithValue("@X_AutoUklad", autoUklad ? 1 : 0);
                command.Parameters.AddWithValue("@Numer", numerWyciaguPelny);
                command.Parameters.AddWithValue("@Od", dtOd);
                command.Parameters.AddWithValue("@Do", dtDo);
                command.Parameters.AddWithValue("@Sporzadzil", "");
                command.Parameters.AddWithValue("@X_IWaluta", _walutaRachunkuId);
                command.Parameters.AddWithValue("@DivideIntoUsers", 0);
                command.Parameters.AddWithValue("@F7Faktury", 0);
                command.Parameters.AddWithValue("@X_IKonto", _kontoFKId);
                command.Parameters.AddWithValue("@KontoMoznaZmieniac", 0);
                command.Parameters.AddWithValue("@KontoStatus", 0);
                command.Parameters.AddWithValue("@X_IRejestr", _rejestrKasaBankId);
                raportId = Convert.ToInt32(command.ExecuteScalar());
            }
            return raportId;
        }

        /// <summary>
        /// Turns a number with a "#" serial marker into a layout string in which the text before
        /// and after the numerator is wrapped in double quotes, so K/#/03 becomes "K/"#"/03".
        /// Without a "#" the regex fails and the input is returned unchanged. X_Uklad and
        /// X_UkladDek store this quoted form, and the serial queries compare against it.
        /// </summary>
        private static string GetUkladFormat(string numerSymboliczny)
        {
            Match m = Regex.Match(numerSymboliczny, @"(?<part1>.*)(?<numerator>0{0,4}#)(?<part2>.*)");
            if (m.Success)
            {
                numerSymboliczny = "";
                string part1 = m.Groups["part1"].Value;
                string part2 = m.Groups["part2"].Value;

                if (part1.Length > 0)
                {
                    numerSymboliczny = numerSymboliczny + "\"" + part1 + "\"";
                }
                numerSymboliczny = numerSymboliczny + m.Groups["numerator"].Value;
                if (part2.Length > 0)
                {
                    numerSymboliczny = numerSymboliczny + "\"" + part2 + "\"";
                }
            }

            return numerSymboliczny;
        }
        private int? XGetKontrahentIdByAccountNumber(SqlConnection conn, SqlTransaction trans, string numerRachunku, PodmiotTyp podmiotTyp, out int? podmiotId)
        {
            int? kontrahentId = null;
            podmiotId = null;

            if (!string.IsNullOrEmpty(numerRachunku))
            {

                SqlCommand command = conn.CreateCommand();
                command.Transaction = trans;
                command.CommandType = CommandType.Text;
                command.CommandText = @"
SELECT 
    [X_I]
FROM 
    [KONTRAH] k
WHERE 
    (REPLACE(REPLACE(ISNULL(k.[BankKonto],''),' ',''),'-','') LIKE @NumerBezSeparatorow)
    OR
    (REPLACE(REPLACE(ISNULL(k.[BankKonto1],''),' ',''),'-','') LIKE @NumerBezSeparatorow)
";
                command.Parameters.AddWithValue("@NumerBezSeparatorow", "%" + StatementExportNotifyBase.NumberRachunkuBezSeparatorowIPL(numerRachunku));
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        podmiotId = reader["X_I"] as int?;
                    }
                }
            }
            return kontrahentId;
        }

        /// <summary>
        /// Looks up a contractor by bank account in KONTRAH and in the additional accounts in
        /// KONTAB, comparing stored numbers with spaces and hyphens removed. The leading "%" makes
        /// this a suffix match, so a stored number with an extra prefix still matches. The id is
        /// delivered through podmiotId, which callers read. The first row wins, and the UNION names
        /// its single column X_I after the first SELECT. An empty number leaves podmiotId null
        /// without running a query.
        /// </summary>
        private int? GetKontrahentIdByAccountNumber(SqlConnection conn, SqlTransaction trans, string numerRachunku, PodmiotTyp podmiotTyp, out int? podmiotId)
        {
            podmiotId = null;
            int? kontrahentId = null;
            if (!string.IsNullOrEmpty(numerRachunku))
            {
                SqlCommand command = conn.CreateCommand();
                command.Transaction = trans;
                command.CommandType = CommandType.Text;
                command.CommandText = @"
SELECT 
    [X_I]
FROM 
    [KONTRAH] k
WHERE 
    (REPLACE(REPLACE(ISNULL(k.[BankKonto],''),' ',''),'-','') LIKE @NumerBezSeparatorow)
    OR
    (REPLACE(REPLACE(ISNULL(k.[BankKonto1],''),' ',''),'-','') LIKE @NumerBezSeparatorow)

UNION

SELECT 
	[X_IKontr]
FROM 
	[KONTAB] kb
WHERE 
    (REPLACE(REPLACE(ISNULL(kb.[BankKonto],''),' ',''),'-','') LIKE @NumerBezSeparatorow)
    OR
    (REPLACE(REPLACE(ISNULL(kb.[BankKonto1],''),' ',''),'-','') LIKE @NumerBezSeparatorow)
";
                command.Parameters.AddWithValue("@NumerBezSeparatorow", "%" + StatementExportNotifyBase.NumberRachunkuBezSeparatorowIPL(numerRachunku));
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        podmiotId = reader["X_I"] as int?;
                    }
                }
            }
            return kontrahentId;
        }

        /// <summary>
        /// Searches KONTRAH by tax id, normalising the stored Nip by removing hyphens and spaces.
        /// The candidates from GetPossibleFragmentsForCompanyNIP are inserted verbatim as the IN
        /// list. With no candidates, no query runs and the result is null. A second matching row
        /// resets the result to null, because the match is ambiguous.
        /// </summary>
        private void GetKontrahentIdByNIP(SqlConnection conn, SqlTransaction trans, string paymentDetails, PodmiotTyp podmiotTyp, out int? podmiotId)
        {
            podmiotId = null;
            List<string> nipFragments = GetPossibleFragmentsForCompanyNIP(paymentDetails, true);
            if (nipFragments.Count > 0)
            {
                string nipInSql = string.Join(",", nipFragments);
                SqlCommand command = conn.CreateCommand();
                command.Transaction = trans;
                command.CommandType = CommandType.Text;
                command.CommandText = string.Format(@"
SELECT 
    [X_I]
FROM 
    [KONTRAH] k
WHERE 
    (REPLACE(REPLACE(Nip,'-',''),' ','') IN ({0}))
", nipInSql);
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        podmiotId = (int?)reader["X_I"];
                        //jeżeli wyszukano więcej niż 1 osobę to anullujemy wszystko (niedeterministyczne)
                        if (reader.Read())
                        {
                            podmiotId = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Matches the address against KONTRAH.E_mail using LIKE, with the address as the pattern
        /// and no added wildcards. An empty address skips the query, and two or more hits give
        /// null.
        /// </summary>
        private void GetKontrahentIdByEmail(SqlConnection conn, SqlTransaction trans, string email, PodmiotTyp podmiotTyp, out int? podmiotId)
        {
            podmiotId = null;

            if (!string.IsNullOrEmpty(email))
            {
                SqlCommand command = conn.CreateCommand();
                command.Transaction = trans;
                command.CommandType = CommandType.Text;
                command.CommandText = @"
SELECT 
    [X_I]
FROM 
    [KONTRAH] k
WHERE 
    (E_mail LIKE @EMAIL) 
";
                command.Parameters.AddWithValue("@EMAIL", email);
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        podmiotId = (int?)reader["X_I"];
                        //jeżeli wyszukano więcej niż 1 osobę to anullujemy wszystko (niedeterministyczne)
                        if (reader.Read())
                        {
                            podmiotId = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Matches a partner name against the column named by kolumnaNazwa (Nazwa or Skrot) in two
        /// passes. The first pass is restricted to the postal code when one is known; the second
        /// searches by name alone if the first found nothing or found several. The SQL LIKE
        /// fragments only narrow the candidate list. Each row is then checked with
        /// IsPartnerNameContainsAllFragmentsFromCompanyName, and a second accepted row clears the
        /// result and stops reading.
        /// </summary>
        private void GetKontrahentIdByCompanyName(SqlConnection conn, SqlTransaction trans, string partnerName, string kodPocztowy, string kolumnaNazwa, PodmiotTyp podmiotTyp, out int? podmiotId)
        {
            podmiotId = null;
            // utwórz sklejkę na wyszukanie z użyciem LIKE
            List<string> companyNameFragments = GetPossibleLIKEFragmentsForCompanyName(partnerName, kolumnaNazwa, false);
            if (companyNameFragments.Count > 0)
            {
                // The fragments are SQL conditions built for kolumnaNazwa and are pasted into the
                // WHERE clause, joined with OR into one parenthesised condition.
                string companyNameFragmetsAsLIKE = string.Join(" OR ", companyNameFragments);
                // pobierz potencjalne nazwy firm z bazy
                // sprawdz czy podane nazwy zawierają wszystkie fragmenty nazw firm

                string znalezionaNazwa = "";
                if ((!podmiotId.HasValue) && (!string.IsNullOrEmpty(kodPocztowy)))
                {
                    SqlCommand command = conn.CreateCommand();
                    command.Transaction = trans;
                    command.CommandType = CommandType.Text;
                    command.CommandText = @"
SELECT 
    k.[X_I],
    k.[Nazwa],
    k.[Skrot]
FROM 
    [KONTRAH] k
WHERE
	(" + companyNameFragmetsAsLIKE + @") 
AND 
    (k.[KodPocztowy]=@KodPocztowy) 
";
                    command.Parameters.AddWithValue("@KodPocztowy", kodPocztowy);
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            znalezionaNazwa = (reader[kolumnaNazwa] as string) ?? "";
                            if (IsPartnerNameContainsAllFragmentsFromCompanyName(partnerName, znalezionaNazwa))
                            {
                                // jeżeli nie znaleźliśmy jeszcze kandydata
                                if (!podmiotId.HasValue)
                                {
                                    podmiotId = (int?)reader["X_I"];
                                }
                                else
                                {
                                    podmiotId = null;
                                    break;
                                }
                            }
                        }
                    }
                }
                // szukaj po samej nazwie podmiotu
                if (!podmiotId.HasValue)
                {
                    SqlCommand command = conn.CreateCommand();
                    command.Transaction = trans;
                    command.CommandType = CommandType.Text;
                    command.CommandText = @"
SELECT 
    k.[X_I],
    k.[Nazwa],
    k.[Skrot]
FROM 
    [KONTRAH] k
WHERE
	(" + companyNameFragmetsAsLIKE + @") 
";
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            znalezionaNazwa = (reader[kolumnaNazwa] as string) ?? "";
                            if (IsPartnerNameContainsAllFragmentsFromCompanyName(partnerName, znalezionaNazwa))
                            {
                                // jeżeli nie znaleźliśmy jeszcze kandydata
                                if (!podmiotId.HasValue)
                                {
                                    podmiotId = (int?)reader["X_I"];
                                }
                                else
                                {
                                    podmiotId = null;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds a private person by name using four patterns: the first name before or after
        /// either surname variant, so first name A and surname B give "%A B%" and "%B A%". When a
        /// postal code is known, the search is first restricted to it. If that pass yields no
        /// single hit, the search repeats without the postal code, and any second row makes the
        /// result null.
        /// </summary>
        private void GetKontrahentIdByPersonalData(SqlConnection conn, SqlTransaction trans, string imie, string nazwiskoPo, string nazwiskoPrzed, string kodPocztowy, PodmiotTyp podmiotTyp, out int? podmiotId)
        {
            podmiotId = null;
            SqlCommand command = null;

            //1. wyszukaj w oparciu o imie/nazwisko oraz kod pocztowy
            if ((!podmiotId.HasValue) && (!string.IsNullOrEmpty(kodPocztowy)))
            {
                command = conn.CreateCommand();
                command.Transaction = trans;
                command.CommandType = CommandType.Text;
                command.CommandText = @"
SELECT 
    k.[X_I],
    k.[Nazwa]
FROM 
    [KONTRAH] k
WHERE
	(  (k.[Nazwa] LIKE @ImieNazwisko) OR (k.[Nazwa] LIKE @NazwiskoImie) OR (k.[Nazwa] LIKE @ImieNazwisko2) OR (k.[Nazwa] LIKE @NazwiskoImie2)  ) 
AND 
    (k.[KodPocztowy]=@KodPocztowy) 
";
                command.Parameters.AddWithValue("@ImieNazwisko", "%" + imie + " " + nazwiskoPo + "%");
                command.Parameters.AddWithValue("@NazwiskoImie", "%" + nazwiskoPo + " " + imie + "%");
                command.Parameters.AddWithValue("@ImieNazwisko2", "%" + imie + " " + nazwiskoPrzed + "%");
                command.Parameters.AddWithValue("@NazwiskoImie2", "%" + nazwiskoPrzed + " " + imie + "%");
                command.Parameters.AddWithValue("@KodPocztowy", kodPocztowy);
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // jeżeli nie znaleźliśmy jeszcze kandydata
                        if (!podmiotId.HasValue)
                        {
                            podmiotId = (int?)reader["X_I"];
                        }
                        else
                        {
                            podmiotId = null;
                            break;
                        }
                    }
                }
            }
            //2. wyszukaj w oparciu o imie/nazwisko w oparciu
            if (!podmiotId.HasValue)
            {
                command = conn.CreateCommand();
                command.Transaction = trans;
                command.CommandType = CommandType.Text;
                command.CommandText = @"
SELECT 
    k.[X_I],
    k.[Nazwa]
FROM 
    [KONTRAH] k
WHERE
	(  (k.[Nazwa] LIKE @ImieNazwisko) OR (k.[Nazwa] LIKE @NazwiskoImie) OR (k.[Nazwa] LIKE @ImieNazwisko2) OR (k.[Nazwa] LIKE @NazwiskoImie2)  ) 
";
                command.Parameters.AddWithValue("@ImieNazwisko", "%" + imie + " " + nazwiskoPo + "%");
                command.Parameters.AddWithValue("@NazwiskoImie", "%" + nazwiskoPo + " " + imie + "%");
                command.Parameters.AddWithValue("@ImieNazwisko2", "%" + imie + " " + nazwiskoPrzed + "%");
                command.Parameters.AddWithValue("@NazwiskoImie2", "%" + nazwiskoPrzed + " " + imie + "%");
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // jeżeli nie znaleźliśmy jeszcze kandydata
                        if (!podmiotId.HasValue)
                        {
                            podmiotId = (int?)reader["X_I"];
                        }
                        else
                        {
                            podmiotId = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads an exchange rate from WALPOZ in the shared database on its own connection, outside
        /// the export transaction. The table number is matched as a substring, so "015" matches any
        /// TABELA containing it, together with the currency id and the exact day. The first row
        /// wins, and null means no rate was found.
        /// </summary>
        private decimal? PobierzKursWaluty(string numerTabeli, int idWaluty, DateTime dataWaluty)
        {
            decimal? kurs = null;
            using (SqlConnection conn = new SqlConnection(GetConnectionString(true)))
            {
                conn.Open();

                SqlCommand command = conn.CreateCommand();
                command.CommandType = CommandType.Text;
                command.CommandText = @"
SELECT 
	KURS
FROM 
    WALPOZ
WHERE 
    (TABELA LIKE @TABELA)
AND
    (X_I_WALUTY = @X_I_WALUTY) 
AND
    (DATA = @DATA) 
";
                command.Parameters.AddWithValue("@TABELA", "%" + numerTabeli + "%");
                command.Parameters.AddWithValue("@X_I_WALUTY", idWaluty);
                command.Parameters.AddWithValue("@DATA", dataWaluty.Date);
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        kurs = Convert.ToDecimal(reader["KURS"]);
                    }
                }
            }
            return kurs;
        }
        /// <summary>
        /// Writes one statement transaction into the firm database inside trans. It identifies the
        /// contractor, converts the amount to PLN and reserves a KP key, then inserts PLATNOSC, two
        /// OBROTY rows and the KP row that links them to report raportId. Any failure throws an
        /// exception prefixed with the failing table, and the caller rolls back the whole
        /// transaction.
        /// </summary>
        private void InsertPlatnosc(SqlConnection conn, SqlTransaction trans, int raportId, DateTime dtWyciagu, ITransaction.ITransaction transaction)
        {
            SqlCommand command = null;
            //wyszukaj kontrahenta docelowego
            #region Wyszukaj kontrahenta
            int? kontrahentId = null;

            string partnerName = transaction.TransactionPartnerName;

            // The real partner account is preferred and the virtual account number is the
            // fallback; the chosen number is also what ends up in KP.[KontoBankowe].
            string numerRachunku = transaction.TransactionPartnerAccountNo ?? "";
            if (string.IsNullOrEmpty(numerRachunku))
            {
                numerRachunku = transaction.TransactionPartnerAccountNoVirtual ?? "";
            }

            string numerRachunkuMapping = "";
            string typPodmiotu = "";

            // Identification runs as a chain: account mapping from settings, partner account,
            // personal data parsed from the description, full name, short name, tax id, then
            // e-mail. Each step runs only if its setting is enabled and no earlier step found a
            // contractor, so the order sets the priority.
            if (base.GetPodmiotByAccountMapping(transaction, this.NotifySettings.ContractorAccountMapping, out numerRachunkuMapping, out typPodmiotu))
            {
                this.GetKontrahentIdByAccountNumber(conn, trans, numerRachunkuMapping, PodmiotTyp.Kontrahent, out kontrahentId);
            }

            if ((!kontrahentId.HasValue) && (this.NotifySettings.IdentifyByAccountNumber))
            {
                this.GetKontrahentIdByAccountNumber(conn, trans, numerRachunku, PodmiotTyp.Kontrahent, out kontrahentId);
            }

            if ((!kontrahentId.HasValue) && (this.NotifySettings.IdentifyByPersonalData))
            {
                string nazwiskoPo = "";
                string nazwiskoPrzed = "";
                string imie = "";
                string kodPocztowy = "";
                if (StatementExportNotifyBase.GetOsobaFizycznaData(transaction.TransactionDescription, out nazwiskoPo, out nazwiskoPrzed, out imie, out kodPocztowy))
                {
                    this.GetKontrahentIdByPersonalData(conn, trans, imie, nazwiskoPo, nazwiskoPrzed, kodPocztowy, PodmiotTyp.Kontrahent, out kontrahentId);
                }

            }
            if ((!kontrahentId.HasValue) && (this.NotifySettings.IdentifyByCompanyName))
            {
                string postCode = StatementExportNotifyBase.GetKodPocztowy(transaction.GetSingleLineDescription());
                this.GetKontrahentIdByCompanyName(conn, trans, transaction.GetPartnerName() ?? "", postCode, "Nazwa", PodmiotTyp.Kontrahent, out kontrahentId);
            }
            if ((!kontrahentId.HasValue) && (this.NotifySettings.IdentifyByCompanyNameShort))
            {
                string postCode = StatementExportNotifyBase.GetKodPocztowy(transaction.GetSingleLineDescription());
                this.GetKontrahentIdByCompanyName(conn, trans, transaction.GetPartnerName() ?? "", postCode, "Skrot", PodmiotTyp.Kontrahent, out kontrahentId);
            }
            if ((!kontrahentId.HasValue) && (this.NotifySettings.IdentifyByNIP))
            {
                this.GetKontrahentIdByNIP(conn, trans, transaction.TransactionPaymentDetails ?? "", PodmiotTyp.Kontrahent, out kontrahentId);
            }
            if ((!kontrahentId.HasValue) && (this.NotifySettings.IdentifyByEmail))
            {
                string email = StatementExportNotifyBase.GetEmail(transaction.GetSingleLineDescription());
                this.GetKontrahentIdByEmail(conn, trans, email, PodmiotTyp.Kontrahent, out kontrahentId);
            }
            #endregion

            // tresc becomes the booking text. With ImportOnlyPaymentDetails it is the payment
            // details, falling back to the single-line description when they are empty. uwagi
            // always keeps the full single-line description for the KP notes.
            string tresc = "";
            if (this.NotifySettings.ImportOnlyPaymentDetails)
            {
                tresc = transaction.GetPaymentDetails();
                if (string.IsNullOrEmpty(tresc))
                {
                    tresc = transaction.GetSingleLineDescription() ?? "";
                }
            }
            else
            {
                tresc = transaction.GetSingleLineDescription() ?? "";
            }

            string uwagi = transaction.GetSingleLineDescription() ?? "";

            bool mc = false;
            if (_kasaKPSymbol.Contains("MC"))
            {
                mc = true;
            }

            // The KP entry number comes from the register's own template, formatted for the
            // statement date. With "#", the quoted layout is kept separately, because it is the
            // grouping key for the serial query and for X_UkladDek.
            string numerWyciaguOkreslone = FormatujNumerWyciagu(dtWyciagu, _kasaKPSymbol);
            string numerWyciaguAktualny = numerWyciaguOkreslone;
            bool autoUklad = _kasaKPSymbol.Contains("#");
            if (autoUklad)
            {
                numerWyciaguAktualny = GetUkladFormat(numerWyciaguAktualny);
            }

            int numerSeryjny = 1;
            DateTime data = transaction.TransactionBookingDate;
            // The sign decides the direction and amount keeps only the magnitude, so -250.00
            // becomes an expense of 250.00.
            RodzajKP rodzajKP = transaction.TransactionAmount >= 0 ? RodzajKP.Przychod : RodzajKP.Rozchod;

            decimal amount = Math.Abs(transaction.TransactionAmount);
            string walutaSymbol = _a.AccountCurrency.ToUpper();
            decimal? kurs = 1.0M;
            DateTime transactionDate = transaction.TransactionBookingDate;

            // A rate is looked up only for non-PLN accounts with a configured table symbol;
            // otherwise kurs stays 1.0 and paid equals amount.
            if (walutaSymbol != "PLN")
            {
                string tabelaKursu = this.NotifySettings.TabelaKursuSymbol;
                // load currency rate
                if (!string.IsNullOrEmpty(tabelaKursu))
                {
                    // {NBP-1D} asks for the rate from the working day before booking. The date is
                    // moved back one day, adjusted by GetWorkingDay, and the placeholder is then
                    // treated as {NBP}.
                    if (tabelaKursu.Contains("{NBP-1D}"))
                    {
                        transactionDate = transaction.TransactionBookingDate.AddDays(-1);
                        transactionDate = StatementExportNotifyBase.GetWorkingDay(transactionDate);
                        tabelaKursu = tabelaKursu.Replace("{NBP-1D}", "{NBP}");
                    }
                    tabelaKursu = tabelaKursu.Replace("{yyyy}", transactionDate.ToString("yyyy", System.Globalization.CultureInfo.InvariantCulture));
                    tabelaKursu = tabelaKursu.Replace("{MM}", transactionDate.ToString("MM", System.Globalization.CultureInfo.InvariantCulture));
                    tabelaKursu = tabelaKursu.Replace("{dd}", transactionDate.ToString("dd", System.Globalization.CultureInfo.InvariantCulture));
                    // {NBP} becomes the count of working days from January 1 to the rate date, as
                    // computed by GetWorkingDays, padded to three digits, so 7 gives "007".
                    // {yyyy}, {MM} and {dd} take the matching parts of the same date.
                    int numerDnia = StatementExportNotifyBase.GetWorkingDays(new DateTime(transactionDate.Year, 1, 1), transactionDate);
                    tabelaKursu = tabelaKursu.Replace("{NBP}", numerDnia.ToString().PadLeft(3, '0'));
                    kurs = PobierzKursWaluty(tabelaKursu, this._walutaRachunkuId, transactionDate);
                    if (!kurs.HasValue)
                    {
                        throw new Exception(this.GateName + ": Brak definicji kursu waluty " + walutaSymbol + " na dzień " + transactionDate.Date.ToString("dd-MM-yyyy"));
                    }
                }
            }

            // PLN value of the transaction, posted on both ledger sides; 100.00 at a rate of 4.30
            // gives 430.00.
            decimal paid = amount * kurs.Value;

            int? kontoId = null;

            #region sprawdz czy istnieje taki kontrahent by wstawic do klucza obcego jego rekodr
            // Unidentified payments are booked on the technical contractor from GetBankAcc, so KP
            // and PLATNOSC always receive a contractor id.
            if (!kontrahentId.HasValue)
            {
                kontrahentId = _kontrahentTechnicznyId;
            }
            #endregion

            int? dekretKPId = null;

            #region Określ Id kolejnej pozycji KP
            try
            {
                command = conn.CreateCommand();
                command.CommandType = CommandType.Text;
                command.Transaction = trans;

                // Reserves the KP primary key through [GetNextI] before any insert, because
                // PLATNOSC, both OBROTY rows and KP itself all reference it; a null result throws.
                command.CommandText = @"
DECLARE @LastI int
SELECT @LastI = ISNULL(MAX(k.X_I),1) FROM KP k WITH(NOLOCK)

DECLARE @RC int
DECLARE @X_Ide int

EXECUTE @RC = " + GetBinDatabaseName() + @"..[GetNextI] 
   'KP'
  ,@X_FirmIde
  ,@LastI
  ,@UserIde
  ,@X_Ide OUTPUT

SELECT @X_Ide
";
                command.Parameters.AddWithValue("@X_FirmIde", _firmaId);
                command.Parameters.AddWithValue("@UserIde", this._uzytkownikId);

                dekretKPId = command.ExecuteScalar() as int?;

                if (!dekretKPId.HasValue)
                {
                    throw new Exception("Brak wartości klucza głównego dekretKPId.");
                }
            }
            catch (Exception ex)
            {
                // The wrapper keeps only the inner exception's message text.
                throw new Exception("Błąd pobierania identyfikatora GetNextI: " + ex.Message);
            }
            #endregion

            int? platnoscId = null;
            #region Zapisz rekord do tabeli PLATNOSC

            try
            {
                command = conn.CreateCommand();
                command.CommandType = CommandType.Text;
                command.Transaction = trans;
                // One batch checks that the PRZELEW payment form exists, raising an error
                // otherwise. It picks the contractor's receivables account for income (@Rodzaj 0)
                // or supplier account for expense (@Rodzaj 1), inserts the PLATNOSC row and bumps
                // its REFS counter. It then returns three result sets in a fixed order: the new
                // identity, the chosen account, and the highest KP serial within the layout or,
                // for "MC", within the booking year.
                command.CommandText = @"
DECLARE @X_IForma INT

SELECT @X_IForma = [X_I]
  FROM " + GetBinDatabaseName() + @"..[FORMA]
  WHERE [Forma] = 'PRZELEW'

  IF (@X_IForma) IS NULL
  BEGIN
	RAISERROR('Brak definicji formy platności PRZELEW.',16,1)
  END;


DECLARE @X_IKonta INT

SELECT @X_IKonta = CASE
WHEN @Rodzaj = 0 THEN [X_IKontoOdbiorcy]
WHEN @Rodzaj = 1 THEN [X_IKontoDostawcy]
END
FROM [KONTRAH] WHERE X_I = @X_IKontrah

INSERT INTO PLATNOSC
(      
      [X_F7]
      ,[X_F7DataCzas]
      ,[X_IKp]      
      ,[X_IForma]
      ,[X_IWaluta]
      ,[X_IKontrah]
      ,[Rodzaj]
      ,[PaidWaluta]
      ,[Kurs]
      ,[Paid]
      ,[Data]
      ,[KP]      
      ,[Typ]
      ,[Kompensata]            
      ,[X_Nr_faktury]            
      ,[X_IKonta]   
      ,[X_IKontaKB]
      ,[X_IKontoDoc]
)
VALUES 
(
@X_F7,
@X_F7DataCzas,
@X_IKp,
@X_IForma,
@X_IWaluta,
@X_IKontrah,
@Rodzaj,
@PaidWaluta,
@Kurs,
@Paid,
@Data,
@KP,
@Typ,
@Kompensata,
@X_Nr_faktury,
@X_IKonta,
@X_IKontaKB,
@X_IKontoDoc

)

UPDATE " + GetBinDatabaseName() + @"..REFS SET [X_LASTREF]=[X_LASTREF]+1 WHERE ([X_TABLENAME]='PLATNOSC') AND ([X_FIRMIDE]=@X_FIRMIDE) 


SELECT CAST(SCOPE_IDENTITY() AS INT) AS X_I

SELECT @X_IKonta AS X_IKonta


IF NOT @MC = 1
BEGIN

SELECT CAST(ISNULL(Max([NRDEK]),0) AS INT) AS NumerSeryjny    
  FROM [KP]
  WHERE 
([X_UkladDek] = @X_UkladDek)
AND ([X_IRejestr] = @X_IRejestr)

END
ELSE
BEGIN

SELECT CAST(ISNULL(Max([NRDEK]),0) AS INT) AS NumerSeryjny    
  FROM [KP]
  WHERE 
(YEAR([Data]) = YEAR(@Data))
AND ([X_IRejestr] = @X_IRejestr)

END


";
                command.Parameters.AddWithValue("@X_IKp", dekretKPId);
                command.Parameters.AddWithValue("@X_F7", this._uzytkownikId);
                command.Parameters.AddWithValue("@X_F7DataCzas", DateTime.Now);
                // PLATNOSC gets no currency id; the raw amount goes to PaidWaluta together with
                // the rate, and the PLN value goes to Paid.
                command.Parameters.AddWithValue("@X_IWaluta", DBNull.Value);
                command.Parameters.AddWithValue("@X_IKontrah", kontrahentId);
                command.Parameters.AddWithValue("@Rodzaj", rodzajKP);
                command.Parameters.AddWithValue("@PaidWaluta", amount);
                command.Parameters.AddWithValue("@Kurs", kurs);
                command.Parameters.AddWithValue("@Paid", paid);
                command.Parameters.AddWithValue("@Data", transaction.TransactionBookingDate.Date);
                command.Parameters.AddWithValue("@KP", "");
                command.Parameters.AddWithValue("@Typ", TypRozrachunku.Inny);
                command.Parameters.AddWithValue("@Kompensata", DBNull.Value);
                command.Parameters.AddWithValue("@X_Nr_faktury", DBNull.Value);
                command.Parameters.AddWithValue("@X_IKontaKB", DBNull.Value);
                command.Parameters.AddWithValue("@X_IKontoDoc", DBNull.Value);
                command.Parameters.AddWithValue("@X_FIRMIDE", _firmaId);
                command.Parameters.AddWithValue("@MC", mc);
                command.Parameters.AddWithValue("@X_IRejestr", _rejestrKasaBankId);
                command.Parameters.AddWithValue("@X_UkladDek", numerWyciaguAktualny);
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    // The reader must walk the result sets in the batch's order: NextResult skips
                    // to the account id and, only with auto-numbering, on to the serial.
                    if (reader.Read())
                    {
                        platnoscId = (reader["X_I"]) as int?;
                    }

                    if (!platnoscId.HasValue)
                    {
                        throw new Exception("Brak wartości klucza głównego platnoscId.");
                    }
                    
                    reader.NextResult();

                    if (reader.Read())
                    {
                        kontoId = (reader["X_IKonta"]) as int?;
                    }

                    // A contractor without the matching receivables or supplier account cannot be
                    // posted, so the message includes the direction, the contractor id and the
                    // transaction text.
                    if (!kontoId.HasValue)
                    {
                        throw new Exception(string.Format("Brak zdefiniowanego konta księgowego dostawcy/odbiorcy ({0}) dla kontrahenta X_I = {1} w tabeli [KONTRAH].\r\n\r\nDane operacji:\r\n{2}",rodzajKP,kontrahentId,transaction.TransactionDescription));
                    }

                    if (autoUklad)
                    {
                        reader.NextResult();
                        if (reader.Read())
                        {
                            int? ns = (reader["NumerSeryjny"]) as int?;
                            // A null serial is mapped to -1 and rejected; otherwise the next
                            // serial is the maximum plus one. Without "#" the serial stays 1.
                            numerSeryjny = ns.HasValue ? ns.Value : -1;
                            if (numerSeryjny == -1)
                            {
                                throw new Exception(string.Format("Pobrano błędny numer seryjny = {0}.", numerSeryjny));
                            }
                            numerSeryjny++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd zapisu do tabeli [PLATNOSC]: " + ex.Message);
            }
            #endregion

            if (autoUklad)
            {
                // Fills the serial into the entry number, so template "KP/000#" with serial 123
                // gives "KP/0123".
                numerWyciaguOkreslone = GetUkladFormatZeros(numerWyciaguOkreslone, numerSeryjny);
            }

            #region Zapisz rekord do tabeli OBROTY (1)
            try
            {
                command = conn.CreateCommand();
                command.CommandType = CommandType.Text;
                command.Transaction = trans;
                // First posting line, on the contractor account: income credits it (MA) with paid
                // and expense debits it (WN). Together with the second line on the bank's ledger
                // account it forms a balanced entry; 430.00 income gives contractor MA 430.00 and
                // bank WN 430.00.
                command.CommandText = @"

INSERT INTO OBROTY 
(
[X_IKonto],
[X_IKp], 
[DATA],
[WN],
[MA],
[TRESC],
[NRDOW],
[X_IRejestr],
[NRDEK],
[WN_WAL],
[MA_WAL],
[X_UkladDek],
[NumerDek],
[X_IWaluta]
) 
VALUES
(
@X_IKonto,
@X_IKp,
@DATA,
@WN,
@MA,
@TRESC,
@NRDOW,
@X_IRejestr,
@NRDEK,
@WN_WAL,
@MA_WAL,
@X_UkladDek,
@NumerDek,
@X_IWaluta
)

UPDATE " + GetBinDatabaseName() + @"..REFS SET [X_LASTREF]=[X_LASTREF]+1 WHERE ([X_TABLENAME]='OBROTY') AND ([X_FIRMIDE]=@X_FIRMIDE) 


SELECT CAST(SCOPE_IDENTITY() AS INT)

";
                command.Parameters.AddWithValue("@X_IKonto", kontoId);
                command.Parameters.AddWithValue("@X_IKp", dekretKPId);
                command.Parameters.AddWithValue("@DATA", transaction.TransactionBookingDate.Date);
                command.Parameters.AddWithValue("@MA", rodzajKP == RodzajKP.Przychod ? paid : 0.0M);
                command.Parameters.AddWithValue("@WN", rodzajKP == RodzajKP.Przychod ? 0.0M : paid);
                // The booking text is cut to its first 100 characters.
                command.Parameters.AddWithValue("@TRESC", tresc.Length > 100 ? tresc.Substring(0, 100) : tresc);
                command.Parameters.AddWithValue("@NRDOW", "");
                command.Parameters.AddWithValue("@X_IRejestr", _rejestrKasaBankId);
                command.Parameters.AddWithValue("@NRDEK", numerSeryjny);
                // waluta
                if (walutaSymbol != "PLN")
                {
                    // Foreign-currency amounts are recorded only for non-PLN accounts; PLN
                    // accounts get zero currency columns but still carry the account's currency
                    // id.
                    command.Parameters.AddWithValue("@MA_WAL", rodzajKP == RodzajKP.Przychod ? amount : 0.0M);
                    command.Parameters.AddWithValue("@WN_WAL", rodzajKP == RodzajKP.Przychod ? 0.0M : amount);
                    command.Parameters.AddWithValue("@X_IWaluta", _walutaRachunkuId);
                }
                else
                {
                    command.Parameters.AddWithValue("@MA_WAL",0.0M);
                    command.Parameters.AddWithValue("@WN_WAL", 0.0M);
                    command.Parameters.AddWithValue("@X_IWaluta", _walutaRachunkuId);
                }
                command.Parameters.AddWithValue("@X_UkladDek", numerWyciaguAktualny);
                command.Parameters.AddWithValue("@NumerDek", numerWyciaguOkreslone);
                command.Parameters.AddWithValue("@X_FIRMIDE", _firmaId);
                command.ExecuteScalar();
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd zapisu do tabeli [OBROTY] (1): " + ex.Message);
            }
            #endregion

            #region Zapisz rekord do tabeli OBROTY (2)
            try
            {
                command = conn.CreateCommand();
                command.CommandType = CommandType.Text;
                command.Transaction = trans;
                // Second posting line, on the ledger account tied to the bank account
                // (_kontoFKId), with sides mirrored from the first line so that debits equal
                // credits.
                command.CommandText = @"


INSERT INTO OBROTY 
(
[X_IKonto],
[X_IKp], 
[DATA],
[WN],
[MA],
[TRESC],
[NRDOW],
[X_IRejestr],
[NRDEK],
[WN_WAL],
[MA_WAL],
[X_UkladDek],
[NumerDek],
[X_IWaluta]
) 
VALUES
(
@X_IKonto,
@X_IKp,
@DATA,
@WN,
@MA,
@TRESC,
@NRDOW,
@X_IRejestr,
@NRDEK,
@WN_WAL,
@MA_WAL,
@X_UkladDek,
@NumerDek,
@X_IWaluta
)

UPDATE " + GetBinDatabaseName() + @"..REFS SET [X_LASTREF]=[X_LASTREF]+1 WHERE ([X_TABLENAME]='OBROTY') AND ([X_FIRMIDE]=@X_FIRMIDE) 


SELECT CAST(SCOPE_IDENTITY() AS INT)

";
                command.Parameters.AddWithValue("@X_IKonto", _kontoFKId);
                command.Parameters.AddWithValue("@X_IKp", dekretKPId);
                command.Parameters.AddWithValue("@DATA", transaction.TransactionBookingDate.Date);
                command.Parameters.AddWithValue("@MA", rodzajKP == RodzajKP.Przychod ? 0.0M : paid);
                command.Parameters.AddWithValue("@WN", rodzajKP == RodzajKP.Przychod ? paid : 0.0M);
                command.Parameters.AddWithValue("@TRESC", tresc.Length > 100 ? tresc.Substring(0, 100) : tresc);
                command.Parameters.AddWithValue("@NRDOW", "");
                command.Parameters.AddWithValue("@X_IRejestr", _rejestrKasaBankId);
                command.Parameters.AddWithValue("@NRDEK", numerSeryjny);
                // waluta
                if (walutaSymbol != "PLN")
                {
                    command.Parameters.AddWithValue("@MA_WAL", rodzajKP == RodzajKP.Przychod ? 0.0M : amount);
                    command.Parameters.AddWithValue("@WN_WAL", rodzajKP == RodzajKP.Przychod ? amount : 0.0M);
                    command.Parameters.AddWithValue("@X_IWaluta", _walutaRachunkuId);
                }
                else
                {
                    command.Parameters.AddWithValue("@MA_WAL", 0.0M);
                    command.Parameters.AddWithValue("@WN_WAL", 0.0M);
                    command.Parameters.AddWithValue("@X_IWaluta", _walutaRachunkuId);
                }
                command.Parameters.AddWithValue("@X_UkladDek", numerWyciaguAktualny);
                command.Parameters.AddWithValue("@NumerDek", numerWyciaguOkreslone);
                command.Parameters.AddWithValue("@X_FIRMIDE", _firmaId);
                command.ExecuteScalar();
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd zapisu do tabeli [OBROTY] (2): " + ex.Message);
            }
            #endregion

            #region Zapisz rekord do tabeli KP
            try
            {
                command = conn.CreateCommand();
                command.CommandType = CommandType.Text;
                command.Transaction = trans;
                // Inserts the KP document under the reserved key and links it to report raportId
                // via X_IKB. The address is the contractor's KONTRADR row valid on the booking
                // date, where an open-ended DataDo also counts, or NULL if there is none. The REFS
                // counter for KP is incremented afterwards.
                command.CommandText = @"

DECLARE @X_IKontrAdr INT
SELECT TOP 1 @X_IKontrAdr = [X_I] FROM [KONTRADR] WHERE ([X_IKontr] = @X_IKontrah) AND ([DataOd] <= @Data)  AND (([DataDo] >= @Data) OR ([DataDo] IS NULL))

INSERT INTO KP
(
[X_I],
[X_F6],
[X_F6DataCzas],
[X_F7],
[X_F7DataCzas],
[Rodzaj],
[X_IKB],
[X_IKontrah],
[Data],
[X_IOpis1],
[Opis2],
[Obrot_WN],
[Obrot_MA],
[X_AutoUklad],
[X_Nr],
[Numer],
[X_IDoc],
[Osoba],
[Liczba_pozycji],
[Notatki],
[Kurs],
[Obrot_WN_waluta],
[X_IRejestr],
[NRDEK],
[NumerDek],
[Obrot_MA_waluta],
[X_IKontrAdr],
[RodzajKonta],
[KasaRodzaj],
[X_IWalutaR],
[KorektaDekretu],
[X_UkladDek],
[DivideIntoUsers],
[Nip],
[KontoBankowe],
[DekretSumaWn],
[DekretSumaMa]
) 
VALUES
(
@X_I,
@X_F6,
@X_F6DataCzas,
@X_F7,
@X_F7DataCzas,
@Rodzaj,
@X_IKB,
@X_IKontrah,
@Data,
@X_IOpis1,
@Opis2,
@Obrot_WN,
@Obrot_MA,
@X_AutoUklad,
@X_Nr,
@Numer,
@X_IDoc,
@Osoba,
@Liczba_pozycji,
@Notatki,
@Kurs,
@Obrot_WN_waluta,
@X_IRejestr,
@NRDEK,
@NumerDek,
@Obrot_MA_waluta,
@X_IKontrAdr,
@RodzajKonta,
@KasaRodzaj,
@X_IWalutaR,
@KorektaDekretu,
@X_UkladDek,
@DivideIntoUsers,
NULL,
@KontoBankowe,
@DekretSumaWn,
@DekretSumaMa
)

UPDATE " + GetBinDatabaseName() + @"..REFS SET [X_LASTREF]=[X_LASTREF]+1 WHERE ([X_TABLENAME]='KP') AND ([X_FIRMIDE]=@X_FIRMIDE) 


";

                DateTime dt = DateTime.Now;

                // Uses the key reserved earlier, the same value already written into
                // PLATNOSC.X_IKp and both OBROTY rows.
                command.Parameters.AddWithValue("@X_I", dekretKPId);
                command.Parameters.AddWithValue("@X_F6", DBNull.Value);
                command.Parameters.AddWithValue("@X_F6DataCzas", DBNull.Value);
                command.Parameters.AddWithValue("@X_F7", this._uzytkownikId);
                command.Parameters.AddWithValue("@X_F7DataCzas", dt);
                command.Parameters.AddWithValue("@Rodzaj", rodzajKP);
                command.Parameters.AddWithValue("@X_IKB", raportId);
                command.Parameters.AddWithValue("@X_IKontrah", kontrahentId);
                command.Parameters.AddWithValue("@Data", transaction.TransactionBookingDate.Date);
                command.Parameters.AddWithValue("@X_IOpis1", DBNull.Value);
                command.Parameters.AddWithValue("@Opis2", tresc);
                // KP sides follow the bank's view: income goes on the debit side (Obrot_WN) and
                // expense on the credit side. UpdateSaldoRaportuKB sums these columns into the
                // report.
                if (rodzajKP == RodzajKP.Przychod)
                {
                    command.Parameters.AddWithValue("@Obrot_MA", 0.0M);
                    command.Parameters.AddWithValue("@Obrot_WN", paid);
                    command.Parameters.AddWithValue("@Obrot_MA_waluta", 0.0M);
                    command.Parameters.AddWithValue("@Obrot_WN_waluta", amount);
                }
                else
                {
                    command.Parameters.AddWithValue("@Obrot_MA", paid);
                    command.Parameters.AddWithValue("@Obrot_WN", 0.0M);
                    command.Parameters.AddWithValue("@Obrot_MA_waluta", amount);
                    command.Parameters.AddWithValue("@Obrot_WN_waluta", 0.0M);
                }

                command.Parameters.AddWithValue("@X_AutoUklad", autoUklad);
                command.Parameters.AddWithValue("@X_Nr", DBNull.Value);
                command.Parameters.AddWithValue("@Numer", "");
                command.Parameters.AddWithValue("@X_IDoc", DBNull.Value);
                command.Parameters.AddWithValue("@Osoba", DBNull.Value);
                command.Parameters.AddWithValue("@Liczba_pozycji", 1);
                command.Parameters.AddWithValue("@Notatki", uwagi);
                command.Parameters.AddWithValue("@Kurs", kurs);
                command.Parameters.AddWithValue("@X_IRejestr", _rejestrKasaBankId);
                command.Parameters.AddWithValue("@NRDEK", numerSeryjny);
                command.Parameters.AddWithValue("@NumerDek", numerWyciaguOkreslone);
                command.Parameters.AddWithValue("@RodzajKonta", rodzajKP == RodzajKP.Przychod ? RodzajKonta.Odbiorcy : RodzajKonta.Dostawcy);
                command.Parameters.AddWithValue("@KasaRodzaj", KasaRodzaj.RaportBankowy);
                command.Parameters.AddWithValue("@X_IWalutaR", _walutaRachunkuId);
                command.Parameters.AddWithValue("@KorektaDekretu", 0);

                command.Parameters.AddWithValue("@X_UkladDek", numerWyciaguAktualny);
                command.Parameters.AddWithValue("@DivideIntoUsers", 0);
                command.Parameters.AddWithValue("@KontoBankowe", numerRachunku);
                // Both decree sums carry paid, because each of the two OBROTY lines posts that
                // amount, one per side.
                command.Parameters.AddWithValue("@DekretSumaWn", paid);
                command.Parameters.AddWithValue("@DekretSumaMa", paid);
                command.Parameters.AddWithValue("@X_FIRMIDE", _firmaId);
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd zapisu do tabeli [KP]: " + ex.Message);
            }
            #endregion

        }

        /// <summary>
        /// Removes the layout quotes and replaces the serial marker with the serial padded to the
        /// width given by its zeros: "000#" means four digits, so 7 gives "0007". Longer markers
        /// are replaced first; doing "0#" first would turn "000#" with serial 123 into "00123"
        /// instead of "0123".
        /// </summary>
        private static string GetUkladFormatZeros(string numerUklad, int numerSeryjny)
        {
            numerUklad = numerUklad.Replace("\"", "");
            numerUklad = numerUklad.Replace("0000#", numerSeryjny.ToString().PadLeft(5, '0'));
            numerUklad = numerUklad.Replace("000#", numerSeryjny.ToString().PadLeft(4, '0'));
            numerUklad = numerUklad.Replace("00#", numerSeryjny.ToString().PadLeft(3, '0'));
            numerUklad = numerUklad.Replace("0#", numerSeryjny.ToString().PadLeft(2, '0'));
            numerUklad = numerUklad.Replace("#", numerSeryjny.ToString());
            return numerUklad;
        }

        /// <summary>
        /// Recomputes a report's totals from all KP rows pointing at it: debit and credit sums in
        /// PLN and in currency, the balance as debit minus credit, and counts of income, expense
        /// and other entries. It runs on the connection without a transaction, after the item's
        /// transaction has committed. KP rows of 300 income and 100 expense give Obrot_WN 300,
        /// Obrot_MA 100, Saldo 200, Ile_kp 1 and Ile_kw 1.
        /// </summary>
        private void UpdateSaldoRaportuKB(SqlConnection conn, int raportId)
        {

            // stan końcowy musi mieć określoną walutę - może być zerowy
            SqlCommand command = conn.CreateCommand();
            command.CommandType = CommandType.Text;
            command.CommandText = @"

DECLARE @Obrot_WN money
SELECT @Obrot_WN = ISNULL(sum([Obrot_WN]),0)
  FROM [Kp] 
  WHERE ([X_IKB] = @X_I)

DECLARE @Obrot_WN_waluta money
SELECT @Obrot_WN_waluta = ISNULL(sum([Obrot_WN_waluta]),0)
  FROM [Kp] 
  WHERE ([X_IKB] = @X_I)


DECLARE @Obrot_MA money
SELECT @Obrot_MA = ISNULL(sum([Obrot_MA]),0)
  FROM [Kp] 
  WHERE ([X_IKB] = @X_I)

DECLARE @Obrot_MA_waluta money
SELECT @Obrot_MA_waluta = ISNULL(sum([Obrot_MA_waluta]),0)
  FROM [Kp] 
  WHERE ([X_IKB] = @X_I)


DECLARE @Ile_kp INT
SELECT @Ile_kp = ISNULL(COUNT(*),0)
  FROM [Kp] 
  WHERE ([X_IKB] = @X_I) AND (Rodzaj=@RodzajWN)

DECLARE @Ile_kw INT
SELECT @Ile_kw = ISNULL(COUNT(*),0)
  FROM [Kp] 
  WHERE ([X_IKB] = @X_I) AND (Rodzaj=@RodzajMA)

DECLARE @Ile_inny INT
SELECT @Ile_inny = ISNULL(COUNT(*),0)
  FROM [Kp] 
  WHERE ([X_IKB] = @X_I) AND (Rodzaj=@RodzajInny)


UPDATE Kasa
SET     
    Obrot_WN = @Obrot_WN,
    Obrot_MA = @Obrot_MA,
    Saldo = @Obrot_WN + (-1 * @Obrot_MA),
    Stan = @Obrot_WN + (-1 * @Obrot_MA),
    Ile_kp = @Ile_kp,
    Ile_kw = @Ile_kw,
    Ile_inny = @Ile_inny,
    KpOd = '',
    KpDo = '',
    KwDo = '',
    KwOd = '',
    Obrot_MA_wal = @Obrot_MA_waluta,
    Obrot_WN_wal = @Obrot_WN_waluta,
    SaldoWaluta = @Obrot_WN_waluta + (-1 * @Obrot_MA_waluta),
    StanWaluta = @Obrot_WN_waluta + (-1 * @Obrot_MA_waluta)
WHERE 
    X_I = @X_I

UPDATE " + GetBinDatabaseName() + @"..REFS SET [X_LASTREF]=[X_LASTREF]+1 WHERE ([X_TABLENAME]='Kasa') AND ([X_FIRMIDE]=@X_FIRMIDE) 

";
            command.Parameters.AddWithValue("@X_I", raportId);
            command.Parameters.AddWithValue("@RodzajWN", RodzajKP.Przychod);
            command.Parameters.AddWithValue("@RodzajMA", RodzajKP.Rozchod);
            command.Parameters.AddWithValue("@RodzajInny", RodzajKP.Inny);
            command.Parameters.AddWithValue("@X_FIRMIDE", _firmaId);
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Replaces the R2FK date tokens in a number template, then lets the base class apply its
        /// own placeholders. RRRR must be replaced before RR, otherwise it would become the
        /// two-digit year twice; MM and MC both become the month.
        /// </summary>
        protected override string FormatujNumerWyciagu(DateTime dtWyciagu, string numerWyciagu)
        {
            // zmień numer wyciągu podawany przez użytkownika na określony przez użytkownika
            /*
            RRRR = rok czterocyfrowo
            RR = rok dwucyfrowo (10)
            MM = miesiąc
            MC = miesiąc
             */
            numerWyciagu = numerWyciagu.Replace("RRRR", dtWyciagu.ToString("yyyy", System.Globalization.CultureInfo.InvariantCulture));
            numerWyciagu = numerWyciagu.Replace("RR", dtWyciagu.ToString("yy", System.Globalization.CultureInfo.InvariantCulture));
            numerWyciagu = numerWyciagu.Replace("MM", dtWyciagu.ToString("MM", System.Globalization.CultureInfo.InvariantCulture));
            numerWyciagu = numerWyciagu.Replace("MC", dtWyciagu.ToString("MM", System.Globalization.CultureInfo.InvariantCulture));
            numerWyciagu = base.FormatujNumerWyciagu(dtWyciagu, numerWyciagu);
            return numerWyciagu;
        }

        /// <summary>
        /// Drives the export: GetBankAcc fills the account state, and the shared database supplies
        /// the version check and operator id. Each queued transaction is then written in its own
        /// SQL transaction on one firm-database connection.
        /// </summary>
        protected override void PerformSendNotifyImplementation()
        {
            GetBankAcc();

            // pobierz identyfikatory operatora
            using (SqlConnection connection = new SqlConnection(GetConnectionString(true)))
            {
                connection.Open();

                string wersjaDBFK = this.GetDBVersion(connection);
                // Versions above 10.39 are rejected, so "11.0.0" and "10.40.1" throw through
                // ThrowUnknownDatabaseVersion while "10.39.5" and "9.99.0" pass.
                string[] wersjaDBFKParts = wersjaDBFK.Split(new string[] { "." }, StringSplitOptions.None);

                // test maksymalnej wersji bazy danych
                if (int.Parse(wersjaDBFKParts[0]) > 10)
                {
                    this.ThrowUnknownDatabaseVersion(wersjaDBFK.ToString(), null);
                }
                if ((int.Parse(wersjaDBFKParts[0]) == 10) && (int.Parse(wersjaDBFKParts[1]) > 39))
                {
                    this.ThrowUnknownDatabaseVersion(wersjaDBFK.ToString(), null);
                }

                // The operator id must be set before the write loop, because every insert stamps
                // X_F7 with it.
                _uzytkownikId = GetUzytkownikId(connection);
            }

            // wpisz wiersze bufora bazy danych do bazy danych
            using (SqlConnection connection = new SqlConnection(GetConnectionString(false)))
            {
                connection.Open();
                SqlTransaction trans = null;

                int counter = 0;

                // przerób każdy element z kolejki
                while (queue.Count > 0)
                {
                    // Peek rather than Dequeue: the item leaves the queue only after its
                    // transaction commits, so a failed item stays queued for the next run.
                    ITransaction.ITransaction t = queue.Peek();
                    DateTime dtWyciagu = DateTime.Today;

                    // Statement type 0 uses today, or the booking date when
                    // ImportOnTransactionDate is set. Type 1 uses the last day of the booking
                    // month, so a booking in February of a leap year gives the 29th.
                    if (NotifySettings.BankStatementType == 0)
                    {
                        if (NotifySettings.ImportOnTransactionDate)
                        {
                            dtWyciagu = t.TransactionBookingDate.Date;
                        }
                    }
                    else if (NotifySettings.BankStatementType == 1)
                    {
                        int numerDnia = DateTime.DaysInMonth(t.TransactionBookingDate.Year, t.TransactionBookingDate.Month);
                        dtWyciagu = new DateTime(t.TransactionBookingDate.Year, t.TransactionBookingDate.Month, numerDnia);
                    }

                    // A configured BankStatementNumber overrides the template from BANKACC for
                    // this item and all later ones.
                    if (!string.IsNullOrEmpty(NotifySettings.BankStatementNumber))
                    {
                        _rejestrKasaBankSymbol = NotifySettings.BankStatementNumber;
                    }

                    string numerWyciagu = FormatujNumerWyciagu(dtWyciagu, _rejestrKasaBankSymbol);

                    int? raportId = null;

                    try
                    {
                        // Finding or creating the report and writing the payment share one
                        // transaction, so a failure leaves neither a new report nor partial
                        // postings.
                        trans = connection.BeginTransaction();

                        // identyfikator relacji wskazujący na raport źródłowy, z którego została przeniesiona operacja do tabel docelowych
                        string numerWyciaguPelny = numerWyciagu;
                        raportId = this.GetRaportKBId(connection, trans, this._rachunekFirmyId, dtWyciagu, numerWyciagu, out numerWyciaguPelny);

                        this.InsertPlatnosc(connection, trans, raportId.Value, dtWyciagu, t);

                        trans.Commit();
                        // Cleared after commit so that a later exception in this block, such as
                        // one from the status update, does not try to roll back a committed
                        // transaction.
                        trans = null;

                        queue.Dequeue();
                        counter++;
                        // dla potrzeb zmiany stanu operacji u źródła danych kasuj pozycję która została przetworzona
                        UpdateTransactionGroupAndStatusAndNote(t, this.NotifySettings.AssignStatusNameAfterImport, this.NotifySettings.AssignGroupNameAfterImport, null);
                    }
                    catch (Exception)
                    {
                        if (trans != null)
                        {
                            trans.Rollback();
                        }
                        // Rethrowing ends the whole export; items already committed stay dequeued.
                        throw;
                    }

                    // podlicz stan salda KB, nie powoduje to rollbacku transakcji
                    if (raportId.HasValue)
                    {
                        // Errors while recomputing totals are handed to
                        // HandleUpdateStatementSummaryException and do not stop the loop, because
                        // the item is already committed.
                        try
                        {
                            this.UpdateSaldoRaportuKB(connection, raportId.Value);
                        }
                        catch (Exception ex)
                        {
                            this.HandleUpdateStatementSummaryException(ex);
                        }
                    }
                } // while

                // Reports how many items were saved and how many remain queued; it is reached only
                // when the loop finishes without an exception.
                OnPostToastNotification(
                    new INotify.Events.PostToastNotificationEventArgs("", "", null)
                    {
                        Title = this.GateName,
                        Message = string.Format("Eksport zakończony.\r\nIlość zapisanych operacji: {0}.\r\nW kolejce: {1}.", counter, queue.Count)
                    }
                );
            }
        }

        /// <summary>
        /// Explicit interface events forward subscriptions to the base class events, so handlers
        /// attached through INotify receive whatever the base class raises.
        /// </summary>
        event INotify.Events.ExceptionOccurredEventHandler INotify.INotify.ExceptionOccurred
        {
            add { base.ExceptionOccurred += value; }
            remove { base.ExceptionOccurred -= value; }
        }

        event INotify.Events.PostToastNotificationEventHandler INotify.INotify.PostToastNotification
        {
            add { base.PostToastNotification += value; }
            remove { base.PostToastNotification -= value; }
        }
    }
}
