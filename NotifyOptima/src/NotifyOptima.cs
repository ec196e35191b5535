/*
 * Exports bank statement transactions into the SQL Server database of an ERP program, as a gate
 * built on StatementExportNotifyBase. AddTransaction filters incoming transactions by sign before
 * they reach the base class. The other methods are lookups and inserts against the CDN schema,
 * built from NotifySettings.DatabaseConnectivity; most throw an Exception with a user-facing
 * Polish message when a required row is missing. GetOwnRachId must run before
 * GetRaportRBKIdVLatest, because it stores the matched account's document definition id in
 * _dokDefRBKId, which the report method uses for numbering, matching and inserting. Methods that
 * take a SqlTransaction attach it to every command, so their reads and writes share the caller's
 * transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using INotify;
using INotify.StatementExportNotify;
using ITransaction;
using System.Linq;
using IAccount;
using System.Globalization;

namespace dorvaRel
{
    public partial class NotifyOptima : StatementExportNotifyBase, INotify4
    {
        /// <summary>
        /// Fixed document symbols, paired by name with the class numbers below; GetDokDefId looks
        /// up definitions by such a class and symbol pair.
        /// </summary>
        private const string DOK_DEF_SYMBOL = "RBK";
        private const string RKUR_DOK_SYMBOL = "RKUR";

        private const int RBK_DOK_KLASA = 211;
        private const int KP_DOK_KLASA = 202;
        private const int KW_DOK_KLASA = 201;
        private const int RKUR_DOK_KLASA = 224;


        /// <summary>
        /// Defaults that stay in effect until GetOwnRachId overwrites them with the BRa_Typ and
        /// BRa_DDfID of the matched bank account.
        /// </summary>
        int _rachunekIdTyp = 2;
        int _dokDefRBKId = 3;
        /// <summary>
        /// Station and operator values start as -1 or empty; GetRaportRBKIdVLatest writes
        /// _operatorId and _stacjaId, as they stand at that moment, into the creator and modifier
        /// columns of a new report.
        /// </summary>
        int _stacjaId = -1;
        string _stanowiskoNazwa = "";
        int _operatorId = -1;
        string _operatorKod = "";
        string _operatorNazwisko = "";

        int _typKursuWalutyNieokreslony = -1;
        int _typKursuWalutyNBPSredni = 3;
        int _typKursuWalutyUzytkownika = -1;

        //id dla wpisu z Nieznany
        int _kontrahentNieokreslony = 1;

        /// <summary>
        /// Starts with a fresh NotifySettings object; the settings form opened by Configure
        /// receives this instance and works on it.
        /// </summary>
        public NotifyOptima() : base()
        {
            NotifySettings = new NotifySettings();
        }

        public override string GateName
        {
            get
            {
                return "Eksport wyciągów do Comarch ERP Optima";
            }
        }

        public override string GateVer
        {
            get
            {
                return "17.5";
            }
        }

        public NotifySettings NotifySettings
        {
            get;
            set;
        }

        /// <summary>
        /// Drops transactions before they reach the base list. A positive amount is dropped when
        /// credit import is off, and a negative one when debit import is off. For example, -50 with
        /// ImportDebitTransactions false returns at the second check. A zero amount counts as
        /// credit in the first check, and the third check drops it in every case.
        /// </summary>
        public override void AddTransaction(ITransaction.ITransaction t)
        {
            if (!NotifySettings.ImportCreditTransactions && t.TransactionAmount >= 0) return;
            if (!NotifySettings.ImportDebitTransactions && t.TransactionAmount < 0) return;

            if (t.TransactionAmount==0) return;

            base.AddTransaction(t);
        }

        /// <summary>
        /// Shows the settings form modally; the using block disposes the form once the dialog
        /// closes.
        /// </summary>
        public override void Configure(object o)
        {
            using (FormNotifySettings f = new FormNotifySettings(this))
            {
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Runs two probes and reports the result as a bool, never as an exception. The first opens
        /// the main company database and requires at least one row in BnkRachunki. The second opens
        /// the configuration database and queries WalKursy. Any failure, including the explicit
        /// empty-table exception, ends in the catch, which shows a message box and returns false.
        /// </summary>
        public bool TestConnectivity()
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(GetConnectionString()))
                {
                    conn.Open();

                    //sprawdzenie czy rachunek bankowy istnieje w tabeli CDN.BnkRachunki
                    SqlCommand cmd = conn.CreateCommand();
                    cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                    cmd.CommandText = @"SELECT Count(*) FROM [CDN].[BnkRachunki]";

                    // COUNT(*) comes back as an int, so the as int? cast yields the count itself,
                    // and zero rows counts as failure.
                    if (cmd.ExecuteScalar() as int? == 0)
                        throw new Exception("ERP Optima: Brak rachunków bankowych użytkownika w tabeli BnkRachunki.");
                }

                using (SqlConnection conn = new SqlConnection(GetConnectionString(true)))
                {
                    conn.Open();
                    
                    SqlCommand cmd = conn.CreateCommand();
                    cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                    cmd.CommandText = @"SELECT COUNT(*) FROM [CDN].[WalKursy]";
                    // Only whether the query runs without error matters here; its count is not
                    // read.
                    cmd.ExecuteNonQuery();
                }

                return true;
            }
            catch (Exception ex)
            {
                MsgBox("ERP Optima: Błąd połączenia z bazą danych:\r\n" + ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Passes no owner window, so the box is not tied to a form, and uses GateName as its
        /// caption.
        /// </summary>
        public void MsgBox(string msg)
        {
            MessageBox.Show(null, msg, GateName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Builds the connection string for either the main or the configuration database. Host may
        /// hold two servers separated by ';'. For example, "srv1;srv2" sends main connections to
        /// srv1 and configuration connections to srv2, while a single host serves both.
        /// </summary>
        string GetConnectionString(bool configDatabase = false)
        {
            SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder();
            string[] host = NotifySettings.DatabaseConnectivity.Host.Split(new string[] { ";" }, StringSplitOptions.None);
            csb.DataSource = host[0];
            csb.InitialCatalog = NotifySettings.DatabaseConnectivity.Database;
            if (configDatabase)
            {
                if (host.Length > 1)
                {
                    csb.DataSource = host[1];
                }
                // When no configuration database name is set, the fixed name CDN_KNF_Konfiguracja
                // is used.
                if (string.IsNullOrEmpty(NotifySettings.DatabaseConnectivity.ConfigDatabase))
                {
                    csb.InitialCatalog = @"CDN_KNF_Konfiguracja";
                }
                else
                {
                    csb.InitialCatalog = NotifySettings.DatabaseConnectivity.ConfigDatabase;
                }

            }
            // An empty login switches to Windows integrated security; UserID and Password are
            // still assigned from settings.
            csb.IntegratedSecurity = string.IsNullOrEmpty(NotifySettings.DatabaseConnectivity.UserLogin);
            csb.UserID = NotifySettings.DatabaseConnectivity.UserLogin;
            csb.Password = NotifySettings.DatabaseConnectivity.UserPassword;
            csb.ConnectTimeout = NotifySettings.DatabaseConnectivity.ConnectionTimeout;
            return csb.ConnectionString;
        }

        /// <summary>
        /// Finds the active bank account that matches the statement's account number and currency,
        /// and returns its BRa_BRaID. Through the out parameter it returns BRa_Symbol as the
        /// register, and as a side effect it stores the account type and document definition id in
        /// fields. It throws when no row matches or the symbol is empty. When several rows match,
        /// only the first is read.
        /// </summary>
        int GetOwnRachId(SqlConnection conn, SqlTransaction trans, out string rejestr)
        {
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText =
@"
SELECT
    [BRa_BRaID],
    [BRa_DDfID],
    [BRa_Akronim],
    [BRa_Symbol],
    [BRa_Typ]
FROM 
    [CDN].[BnkRachunki]
WHERE 
    (REPLACE(REPLACE(BRa_RachunekNr,' ',''),'-','') = @BRa_RachunekNr) 
AND 
    (BRa_Waluta = @BRa_Waluta) 
AND 
    (BRa_Nieaktywny = 0)
";


            // The first run fills an empty ImportAccountNo with the account number of _a and keeps
            // it in the settings, so later runs use the stored number.
            if (string.IsNullOrEmpty(NotifySettings.ImportAccountNo))
                NotifySettings.ImportAccountNo = _a.AccountNumber;

            // Spaces and dashes are stripped from both sides of the comparison, so "12 3456-78" in
            // settings matches "12-3456 78" in the table, since both reduce to "12345678".
            string rachunekNrWyciagu = (NotifySettings.ImportAccountNo ?? "").Replace(" ", "").Replace("-", "");
            string bra_Waluta = _a.AccountCurrency.ToUpper();
            // PLN is searched as an empty currency string, while any other currency is matched by
            // its upper-cased code.
            cmd.Parameters.AddWithValue("@BRa_Waluta", (bra_Waluta=="PLN" ? "" : bra_Waluta));
            cmd.Parameters.AddWithValue("@BRa_RachunekNr", rachunekNrWyciagu);
            // This check runs after the parameters are built but before the query executes, so an
            // unconfigured account number stops the method before any database read.
            if (string.IsNullOrEmpty(_a.AccountNumber))
                throw new Exception("ERP Optima: Skonfiguruj numer rachunku w programie emSzmal 3.");

            int result = -1;
            rejestr = "";

            using (SqlDataReader dr = cmd.ExecuteReader())
                if (dr.Read())
                {
                    result = Convert.ToInt32(dr["BRa_BRaID"]);
                    rejestr = dr["BRa_Symbol"] as string ?? string.Empty;
                    _rachunekIdTyp = Convert.ToInt32(dr["BRa_Typ"]);
                    // Later report lookups and inserts in GetRaportRBKIdVLatest depend on this
                    // assignment.
                    _dokDefRBKId = Convert.ToInt32(dr["BRa_DDfID"]);
                }

            if (result == -1)
                throw new Exception("ERP Optima: Brak pasującej definicji aktywnego rachunku " + _a.AccountCurrency + " o numerze " + NotifySettings.ImportAccountNo + " w bazie programu.");

            if (string.IsNullOrEmpty(rejestr))
                throw new Exception("ERP Optima: Wykryto problem - nieokreślony symbol rachunku (rejestr).");
            return result;
        }

        /// <summary>
        /// Looks up the id of a type-1 row in PodmiotyView by its code, taking the first column of
        /// the first row, and throws when none exists.
        /// </summary>
        int GetPodmiotNieokreslonyId(SqlConnection conn, SqlTransaction trans, string kod)
        {
            int? result = null;
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;

            cmd.CommandText =
@"
SELECT 
    [Pod_PodId]      
FROM 
    [CDN].[PodmiotyView]
WHERE 
    ([Pod_Kod] = @Pod_Kod) 
AND 
    ([Pod_PodmiotTyp] = 1)
";
            cmd.Parameters.AddWithValue("@Pod_Kod", kod);

            object ret = cmd.ExecuteScalar();
            if ((ret != null) && (ret != DBNull.Value))
                result = Convert.ToInt32(ret);

            if (result == null)
                throw new Exception("ERP Optima: Brak definicji kontrahenta technicznego o kodzie '" + NotifySettings.KodKontrahentaTechnicznego + "'.");
            else
                return (int)result;
        }

        /// <summary>
        /// Confirms that an id exists with the given type and is active. It returns that id, or
        /// null when it is absent or inactive, and never throws on a miss.
        /// </summary>
        int? VerifyPodmiotIdLatest(SqlConnection conn, SqlTransaction trans, int podmiotId, int podmiotTyp)
        {
            int? result = null;
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText =
@"
SELECT 
    [Pod_PodId]      
FROM 
    [CDN].[PodmiotyView]
WHERE 
    ([Pod_PodId] = @podmiotId) 
AND 
    ([Pod_PodmiotTyp] = @podmiotTyp)
AND
    ([Pod_Nieaktywny] = 0)
";
            cmd.Parameters.AddWithValue("@podmiotId", podmiotId);
            cmd.Parameters.AddWithValue("@podmiotTyp", podmiotTyp);

            object ret = cmd.ExecuteScalar();
            if ((ret != null) && (ret != DBNull.Value))
                result = Convert.ToInt32(ret);

            return result;
        }

        /// <summary>
        /// Same check as VerifyPodmiotIdLatest, but inactive rows also count as found.
        /// </summary>
        int? VerifyPodmiotIdWithoutNieaktywny(SqlConnection conn, SqlTransaction trans, int podmiotId, int podmiotTyp)
        {
            int? result = null;
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText =
@"
SELECT 
    [Pod_PodId]      
FROM 
    [CDN].[PodmiotyView]
WHERE 
    ([Pod_PodId] = @podmiotId) 
AND 
    ([Pod_PodmiotTyp] = @podmiotTyp)
";
            cmd.Parameters.AddWithValue("@podmiotId", podmiotId);
            cmd.Parameters.AddWithValue("@podmiotTyp", podmiotTyp);

            object ret = cmd.ExecuteScalar();
            if ((ret != null) && (ret != DBNull.Value))
                result = Convert.ToInt32(ret);

            return result;
        }

        /// <summary>
        /// Resolves an operator code to Ope_OpeID and returns the surname through the out
        /// parameter. The command gets no transaction, so SqlClient requires it to run on a
        /// connection that has no pending local transaction.
        /// </summary>
        int GetOperatorId(SqlConnection conn, string operatorKod, out string operatorNazwisko)
        {
            int? result = null;
            operatorNazwisko = "";
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
            cmd.CommandType = CommandType.Text;

            cmd.CommandText =
@"
SELECT [Ope_OpeID]
      ,[Ope_Kod]
      ,[Ope_Nazwisko]      
FROM 
    [CDN].[Operatorzy]
WHERE
    Ope_Kod = @Ope_Kod
";
            // An empty code is rejected before the query runs; a code with no matching row is
            // rejected after it.
            if(string.IsNullOrEmpty(operatorKod))
                throw new Exception("ERP Optima: Podaj poprawny identyfikator operatora w ustawieniach pluginu.");

            cmd.Parameters.AddWithValue("@Ope_Kod", operatorKod);

            using (SqlDataReader dr = cmd.ExecuteReader())
                if (dr.Read())
                {
                    result = Convert.ToInt32(dr["Ope_OpeID"]);
                    operatorNazwisko = dr["Ope_Nazwisko"] as string ?? "";
                }

            if (result == null)
                throw new Exception("ERP Optima: Brak definicji operatora o kodzie '" + operatorKod + "'.");
            else
                return (int)result;
        }

        /// <summary>
        /// Resolves a workstation name to Sta_StaID by exact match and throws the long instruction
        /// message when none is found. Like GetOperatorId, the command runs without a transaction.
        /// </summary>
        int GetStanowiskoId(SqlConnection conn, string stacjaNazwa)
        {
            int? result = null;
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
            cmd.CommandType = CommandType.Text;

            cmd.CommandText =
@"
SELECT 
    [Sta_StaID]
FROM 
    [CDN].[StanowiskaKomp]
WHERE
    Sta_Nazwa = @Sta_Nazwa
";
            cmd.Parameters.AddWithValue("@Sta_Nazwa", stacjaNazwa);

            object ret = cmd.ExecuteScalar();
            if ((ret != null) && (ret != DBNull.Value))
                result = Convert.ToInt32(ret);

            if (result == null)
                throw new Exception(
@"ERP Optima: Brak definicji stacji roboczej: " + stacjaNazwa + @".
Zaloguj się do danego podmiotu (bazy danych) w programie ERP Optima z podanej stacji roboczej.
Jeśli nie jest to możliwe, w polu nazwa operatora w konfiguracji pluginu należy dopisać znak ""@"" i bezpośrednio po nim nazwę maszyny (komputera), z której operator zazwyczaj loguje się do programu ERP Optima.");
            else
                return (int)result;
        }

        //W bazie danych jest wartość wersji typu 16.5.0.2345
        //https://pomoc.comarch.pl/optima/pl/2018_5/index.php/dokumentacja/baza-danych-encji-cdn/
        string GetDBVersion(SqlConnection conn)
        {
            // Returns an empty string when the row is missing or its value is not a string, so
            // callers never receive null.
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText =
@"
SELECT 
    [SYK_Wartosc] 
FROM 
    [CDN].[KonfigCDN] 
WHERE 
    [SYK_ID] = 3
";
            return (cmd.ExecuteScalar() as string) ?? "";
        }

        /// <summary>
        /// Returns the id of the active rate type with the given symbol and throws when none
        /// exists.
        /// </summary>
        int GetTypKursuId(SqlConnection conn, string symbol)
        {
            int? result = null;
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
            cmd.CommandType = CommandType.Text;

            cmd.CommandText =
@"
SELECT 
    [WKu_WKuID]
FROM 
    [CDN].[WalKursy]
WHERE
    ([WKu_Symbol] = @WKu_Symbol) 
AND 
    ([WKu_NieAktywny] = 0)

";
            cmd.Parameters.AddWithValue("@WKu_Symbol", symbol);

            object ret = cmd.ExecuteScalar();
            if ((ret != null) && (ret != DBNull.Value))
                result = Convert.ToInt32(ret);

            if (result == null)
                throw new Exception("ERP Optima: Brak definicji kursu o symbolu " + symbol + " w tabeli typów kursów.");
            else
                return (int)result;
        }

        /// <summary>
        /// Reads the active document definition for a class and symbol pair. NOLOCK lets the read
        /// skip waiting on locks held by other sessions. It throws when no active definition
        /// matches.
        /// </summary>
        int GetDokDefId(SqlConnection conn, SqlTransaction trans, int klasa, string symbol)
        {
            int? result = null;
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText =
@"
SELECT 
    [DDf_DDfID]
FROM 
    [CDN].[DokDefinicje]
WITH 
    (NOLOCK)
WHERE
    ([DDf_Klasa] = @DDf_Klasa)
AND
    ([DDf_Symbol] = @DDf_Symbol) 
AND 
    ([DDf_Nieaktywna] = 0)
";
            cmd.Parameters.AddWithValue("@DDf_Klasa", klasa);
            cmd.Parameters.AddWithValue("@DDf_Symbol", symbol);

            object ret = cmd.ExecuteScalar();
            if ((ret != null) && (ret != DBNull.Value))
                result = Convert.ToInt32(ret);

            if (result == null)
                throw new Exception("ERP Optima: Brak definicji dokumentu o symbolu: " + symbol + ".");
            else
                return (int)result;
        }

        string DekodujNumerator(string schematNumeracji, DateTime dtWyciagu, string rejestr, string symbol)
        {
            schematNumeracji = schematNumeracji.Replace("@symbol", symbol);
            schematNumeracji = schematNumeracji.Replace("@rok_kal", dtWyciagu.ToString("yyyy", CultureInfo.InvariantCulture));
            schematNumeracji = schematNumeracji.Replace("@rok_obr", dtWyciagu.ToString("yyyy", CultureInfo.InvariantCulture));
            schematNumeracji = schematNumeracji.Replace("@miesiac", dtWyciagu.ToString("MM", CultureInfo.InvariantCulture));
            schematNumeracji = schematNumeracji.Replace("@rejestr", rejestr);
            schematNumeracji = schematNumeracji.Replace("@brak", "");
            // Only slashes at the ends are trimmed, so an @brak between two other tokens leaves a
            // double slash, as in "A/@brak/B" becoming "A//B".
            schematNumeracji = schematNumeracji.TrimEnd(new char[] { '/' });
            schematNumeracji = schematNumeracji.TrimStart(new char[] { '/' });

            return schematNumeracji;
        }

        /// <summary>
        /// Zwraca ID raportu bankowego z tabeli CDN.BnkRaporty za wskazaną datę (w razie potrzeby tworzy nowy raport)
        /// </summary>
        int GetRaportRBKIdVLatest(SqlConnection conn, SqlTransaction trans, int rachunekId, string rejestr, DateTime dtWyciagu)
        {
            // Returns the id of the open bank report for the statement date, creating one when
            // none matches. The numbering scheme comes from the definition in _dokDefRBKId, so
            // GetOwnRachId must have run first.
            object result = -1;
            string symbol = null;
            string schematNumeracji = "";
            GetDokDefNumerator(conn, trans, _dokDefRBKId, ref symbol, out schematNumeracji);

            //ustawienie schematu numerowania dla gniazda
            string numerDok = schematNumeracji;
            numerDok = DekodujNumerator(numerDok, dtWyciagu, rejestr, symbol);

            //pobranie kolejnego najwyższego numeru dla serii raportów ewidencyjnych bankowych
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText =
@"
SELECT
    ISNULL(MAX(BRp_NumerNr), 0)
FROM 
    [CDN].[BnkRaporty] 
WHERE 
    (BRp_NumerString=@BRp_NumerString)
";

            // MAX over rows with the same decoded prefix gives the last sequence number in that
            // series, or 0 when the series is empty; a new report takes the next number.
            cmd.Parameters.AddWithValue("@BRp_NumerString", numerDok);

            int numer = 0;
            object ret = cmd.ExecuteScalar();
            if ((ret != null) && (ret != DBNull.Value))
                numer = Convert.ToInt32(ret);

            // The foreign (bank) number is one of the keys used below both to find a report and to
            // create one.
            string nazwaObca = FormatujNumerWyciagu(dtWyciagu, NotifySettings.BankStatementNumber);

            //próba znalezienia raportu
            cmd = conn.CreateCommand();
            cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText =
@"
SELECT 
    BRp_BRpID 
FROM 
    [CDN].[BnkRaporty] 
WHERE 
    (BRp_BRaID=@BRp_BRaID) 
AND
    (BRp_DDfID=@BRp_DDfID) 
AND
    (BRp_NumerObcy=@BRp_NumerObcy) 
AND
    (BRp_DataDok=@BRp_DataDok) 
AND
    (BRp_DataZam=@BRp_DataZam) 
AND
    (BRp_Zamkniety=@BRp_Zamkniety)
";
            cmd.Parameters.AddWithValue("@BRp_BRaID", rachunekId);
            cmd.Parameters.AddWithValue("@BRp_DDfID", _dokDefRBKId);
            cmd.Parameters.AddWithValue("@BRp_NumerObcy", nazwaObca);

            // BankStatementType 0 means one report per day, so the document and closing dates both
            // equal the statement date. Type 1 means a monthly report: a statement dated the 15th
            // looks for a report dated the 1st of that month and closing on the 15th. A report is
            // reused only when account, definition, foreign number, both dates and the open flag
            // all match exactly.
            if (NotifySettings.BankStatementType == 0)
            {
                cmd.Parameters.AddWithValue("@BRp_DataDok", dtWyciagu.Date);
                cmd.Parameters.AddWithValue("@BRp_DataZam", dtWyciagu.Date);
            }
            else if (NotifySettings.BankStatementType == 1)
            {
                cmd.Parameters.AddWithValue("@BRp_DataDok", new DateTime(dtWyciagu.Year, dtWyciagu.Month, 1).Date);
                cmd.Parameters.AddWithValue("@BRp_DataZam", dtWyciagu.Date);
            }

            cmd.Parameters.AddWithValue("@BRp_Zamkniety", 0);

            // ExecuteScalar returns null when no report matches, and only that case leads to the
            // insert.
            result = cmd.ExecuteScalar();

            //utworzenie raportu
            if (result == null)
            {
                cmd = conn.CreateCommand();
                cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText =
@"
INSERT INTO [CDN].[BnkRaporty] 
(
            [BRp_BRaID]
           ,[BRp_DDfID]
           ,[BRp_NumerNr]
           ,[BRp_NumerString]
           ,[BRp_NumerObcy]
           ,[BRp_DataDok]
           ,[BRp_DataZam]
          
           ,[BRp_Zamkniety]
           
           ,[BRp_SaldoBO]
           ,[BRp_Przychody]
           ,[BRp_Rozchody]
           ,[BRp_SaldoBOSys]
           ,[BRp_PrzychodySys]
           ,[BRp_RozchodySys]
           ,[BRp_RoznicaKursowaSysMW]
           ,[BRp_CDCWB]
           ,[BRp_ImportRowId]
           ,[BRp_OpeZalID]
      ,[BRp_StaZalId]
      ,[BRp_TS_Zal]
      ,[BRp_OpeModID]
      ,[BRp_StaModId]
      ,[BRp_TS_Mod]
)
VALUES
(
            @BRp_BRaID
           ,@BRp_DDfID
           ,@BRp_NumerNr
           ,@BRp_NumerString
           ,@BRp_NumerObcy
           ,@BRp_DataDok,
@BRp_DataZam
           
           ,@BRp_Zamkniety
           
           ,0
           ,@BRp_Przychody
           ,@BRp_Rozchody
           ,0
           ,@BRp_PrzychodySys
           ,@BRp_RozchodySys
           ,0
           ,@BRp_CDCWB
           ,@BRp_ImportRowId
      ,@BRp_OpeZalID
      ,@BRp_StaZalId
      ,@BRp_TS_Zal
      ,@BRp_OpeModID
      ,@BRp_StaModId
      ,@BRp_TS_Mod
);

SELECT SCOPE_IDENTITY();
";
                // The insert uses one timestamp for both creation and modification time. The two
                // dates start as today and are replaced with the same type 0 or type 1 dates that
                // the lookup used.
                var ts = DateTime.Now;
                DateTime dtStatementDok = ts.Date;
                DateTime dtStatementZam = ts.Date;

                cmd.Parameters.AddWithValue("@BRp_BRaID", rachunekId);
                cmd.Parameters.AddWithValue("@BRp_DDfID", _dokDefRBKId);
                // When the highest existing number in the series is 4, the new report gets 5.
                cmd.Parameters.AddWithValue("@BRp_NumerNr", ++numer);
                cmd.Parameters.AddWithValue("@BRp_NumerString", numerDok);
                cmd.Parameters.AddWithValue("@BRp_NumerObcy", nazwaObca);

                if (NotifySettings.BankStatementType == 0)
                {
                    dtStatementDok = dtWyciagu.Date;
                    dtStatementZam = dtWyciagu.Date;
                }
                else if (NotifySettings.BankStatementType == 1)
                {
                    dtStatementDok = new DateTime(dtWyciagu.Year, dtWyciagu.Month, 1).Date;
                    dtStatementZam = dtWyciagu.Date;
                }

                cmd.Parameters.AddWithValue("@BRp_DataDok", dtStatementDok);
                cmd.Parameters.AddWithValue("@BRp_DataZam", dtStatementZam);

                cmd.Parameters.AddWithValue("@BRp_Zamkniety", 0);
                // A new report starts with zero opening balance, income and expenses, in both the
                // account currency and the system currency.
                cmd.Parameters.AddWithValue("@BRp_Przychody", 0.0m);
                cmd.Parameters.AddWithValue("@BRp_Rozchody", 0.0m);
                cmd.Parameters.AddWithValue("@BRp_PrzychodySys", 0.0m);
                cmd.Parameters.AddWithValue("@BRp_RozchodySys", 0.0m);
                // For PLN accounts this column is stored as NULL; for any other currency it is 0.
                if (this._a.AccountCurrency.ToUpper() == "PLN")
                {
                    cmd.Parameters.AddWithValue("@BRp_CDCWB", DBNull.Value);
                }
                else {
                    cmd.Parameters.AddWithValue("@BRp_CDCWB", 0);
                }

                // Each created report gets a new upper-cased GUID string as its import row id.
                cmd.Parameters.AddWithValue("@BRp_ImportRowId", Guid.NewGuid().ToString().ToUpper());

                cmd.Parameters.AddWithValue("@BRp_OpeZalId", this._operatorId);
                cmd.Parameters.AddWithValue("@BRp_StaZalId", this._stacjaId);
                cmd.Parameters.AddWithValue("@BRp_OpeModId", this._operatorId);
                cmd.Parameters.AddWithValue("@BRp_StaModId", this._stacjaId);
                cmd.Parameters.AddWithValue("@BRp_TS_Zal", ts);
                cmd.Parameters.AddWithValue("@BRp_TS_Mod", ts);

                try
                {
                    result = cmd.ExecuteScalar();
                }
                catch (SqlException se)
                {
                    // A duplicate-key or OPT32250 error is rethrown as a readable message that
                    // gives the foreign number and period, with the SQL text appended. Any other
                    // SqlException is rethrown unchanged.
                    if (se.Message.Contains("Cannot insert duplicate key row in object") || se.Message.Contains("OPT32250"))
                        throw new Exception("Nie można utworzyć nowego raportu bankowego o nazwie obcej '" + nazwaObca + "' za okres " + dtStatementDok.ToString("dd-MM-yyyy") + " - " + dtStatementZam.ToString("dd-MM-yyyy") + ".\r\nIstnieje już inny raport bankowy za podany okres.\r\nUsuń istniejący raport bankowy lub uwspólnij numer obcy wyciągu.\r\n\r\nKomunikat błędu:\r\n" + se.Message);
                    throw;
                }
            }

            // This converts either the id found by the lookup or the SCOPE_IDENTITY value returned
            // by the insert into an int.
            return Convert.ToInt32(result);
        }

        /// <summary>
        /// Reads the symbol and numbering scheme of an active document definition by id. The symbol
        /// is a ref parameter, and GetRaportRBKIdVLatest passes it in as null; both values are
        /// overwritten only when a row is found.
        /// </summary>
        void GetDokDefNumerator(SqlConnection conn, SqlTransaction trans, int DDfID, ref string symbol, out string numeracja)
        {
            numeracja = "";
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText =
@"
SELECT 
      [DDf_Symbol],
      [DDf_Nazwa],
      [DDf_Numeracja]      
FROM 
    [CDN].[DokDefinicje]
WITH 
    (NOLOCK)
WHERE 
    ([DDf_DDfID] = @DDf_DDfID)
AND
    ([DDf_Nieaktywna] = 0)
";
            cmd.Parameters.AddWithValue("@DDf_DDfID", DDfID);

            using (SqlDataReader dr = cmd.ExecuteReader())
                if (dr.Read())
                {
                    symbol = (dr["DDf_Symbol"] as string) ?? "";
                    numeracja = (dr["DDf_Numeracja"] as string) ?? "";
                }

            // A missing or inactive definition leaves both values empty, so this single check
            // covers a missing row as well as blank columns.
            if (string.IsNullOrEmpty(symbol) || string.IsNullOrEmpty(numeracja))
                throw new Exception("ERP Optima: Brak informacji o numeratorze lub symbolu raportu bankowego dla DDfID=" + DDfID);
        }
    }
}
