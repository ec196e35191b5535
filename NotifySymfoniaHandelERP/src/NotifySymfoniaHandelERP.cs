/*
 * Exports queued bank statement transactions into the ERP database as bank payment documents.
 * AddTransaction drops transactions by sign according to the settings before they reach the
 * inherited queue. PerformSendNotifyImplementation first reads the database version, the operator
 * id and the operation register id, and checks that the BP and BW document types exist with their
 * series. It then inserts each queued transaction inside its own SQL transaction. For every
 * transaction, InsertTransactionV2020_5AndAbove runs a fixed chain of contractor lookups that
 * stops at the first unambiguous match, converts foreign currency amounts with a rate read from
 * the database, and calls the [HM].[hm_PN_insert] stored procedure. The fields _dbVersion and
 * _operatorId are filled at the start of each export and read during the inserts.
 */
using INotify.Events;
using INotify.StatementExportNotify;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace dorvaRel
{
    using ITransaction;
    using ITransaction.Extensions;

    /// <summary>
    /// The inherited base class supplies the transaction queue, the notification event and the
    /// helper parsers used below. This class adds the database lookups, the per-transaction insert
    /// and the export loop that drives them.
    /// </summary>
    public class NotifySymfoniaHandelERP : StatementExportNotifyBase, INotify.INotify4
    {

        /// <summary>
        /// Display name used as the title of message boxes and of every toast notification raised
        /// here.
        /// </summary>
        public override String GateName
        {
            get { return "Eksport wyciągów do Symfonia ERP Handel"; }
        }

        public override String GateVer
        {
            get { return "4.5"; }
        }

        /// <summary>
        /// Holds the numeric version from GetDBVersion2, set at the start of each export. The
        /// insert compares it with 2410 to decide whether extra procedure parameters are sent. It
        /// is 0 until an export has run.
        /// </summary>
        private int _dbVersion = 0;

        private Int32? _operatorId = null;

        /// <summary>
        /// Value of [HM].[KH].[typ] that GetRejestrOperacjiId requires together with the configured
        /// register code.
        /// </summary>
        private const int HM_KH_TYP_REJESTR_PIENIEZNY = 104;

        private const int HM_PN_TYP_BANK_KP = 60;
        private const int HM_PN_TYP_BANK_KW = 61;
        private const int HM_PN_TYP_BANK_BP = 62;
        private const int HM_PN_TYP_BANK_BW = 63;

        /// <summary>
        /// Document type codes matched against [HM].[TD].[kod]. The series code is formed by
        /// prefixing 's', so BP gives sBP and BW gives sBW.
        /// </summary>
        private const string HM_TD_KOD_KP = "KP";
        private const string HM_TD_KOD_KW = "KW";
        private const string HM_TD_KOD_BP = "BP";
        private const string HM_TD_KOD_BW = "BW";

        private const int HM_PN_TYP_BANK_PP_PLUS = 66;
        private const int HM_PN_TYP_BANK_TR_PLUS = 66;
        private const int HM_PN_TYP_BANK_TR_MINUS = 67;
        private const int HM_PN_TYP_BANK_PP_MINUS = 67;

        private const string HM_TD_KOD_TR_PLUS = "TR+";
        private const string HM_TD_KOD_PP_PLUS = "PP+";
        private const string HM_TD_KOD_TR_MINUS = "TR-";
        private const string HM_TD_KOD_PP_MINUS = "PP-";

        /// <summary>
        /// Settlement status codes. Each new document is inserted as Nierozliczono.
        /// </summary>
        private enum StatusRozliczenia
        {
            Nierozliczono = 4,
            CzescioweRozliczenie = 8,
            Rozliczone = 32
        }

        /// <summary>
        /// Values of [STContractors].[NaturalPerson]. The personal data lookup keeps only rows with
        /// OsobaFizyczna.
        /// </summary>
        private enum NaturalPerson
        {
            Firma = 0,
            FirmaOsobaFizyczna = 1,
            OsobaFizyczna = 2
        }

        private enum PodmiotTyp
        {
            Kontrahent
        }

        /// <summary>
        /// Posting scheme codes. The insert sends WPL for non-negative amounts and WYPL for
        /// negative ones.
        /// </summary>
        private class SchematKsiegowania
        {
            public const string PP_OBCIAZENIE = "PP-";
            public const string PP_UZNANIE = "PP+";
            public const string WYPLATA_WEW = "TR-";
            public const string WPLATA_WEW = "TR+";
            public const string WYPLATA_KONTRAHENTOWI = "WYPL";
            public const string WPLATA_KONTRAHENTA = "WPL";
        }
        private enum TypKursu
        {
            Brak = 0,
            Kupna = 1,
            Sprzedazy = 2,
            Sredni = 3
        }
        /// <summary>
        /// Subtype codes of commercial documents, matched against [subtyp] in [HM].[DK] and
        /// [HM].[ZO] when a contractor is sought by document number. Members with equal values,
        /// such as SZA and FK, put the same number into the IN list twice, which leaves the result
        /// unchanged.
        /// </summary>
        private enum TypDokumentuHandlowego
        {
            FVS = 40,
            FKS = 41,
            RUS = 42,
            RKS = 43,

            PAR = 50,
            PRK = 51,
            FVZ = 68,
            FKZ = 69,
            RUZ = 70,
            RKZ = 71,

            FVR = 99,
            FRK = 100,
            FVW = 101,
            FKW = 102,
            FVM = 106,
            FMK = 107,
            FVSM = 124,
            FVMK = 125,

            SZA = 136,
            FK = 136,
            SZK = 137,
            FZKK = 137,

            FKWW = 152,
            FKWK = 153
        }

        /// <summary>
        /// Placeholder for empty dates in the insert. 1753-01-01 is the earliest value the SQL
        /// Server datetime type accepts.
        /// </summary>
        private readonly DateTime DATE_NULL = new DateTime(1753, 1, 1);

        /// <summary>
        /// Subtype codes of orders. They are used by the order number lookup and, together with the
        /// commercial codes, by the custom identifier lookup.
        /// </summary>
        private enum TypDokumentuZamowienia
        {
            ZMO = 86,
            ZMW = 87,
            ZWO = 103,
            ZWW = 104
        }

        public NotifySymfoniaHandelERP()
        {
            // Starts with a fresh settings object, so filters and lookups read defaults until the
            // settings are replaced.
            NotifySettings = new NotifySettings();
        }

        /// <summary>
        /// Read by every step: connection data, operator and register codes, which lookups are
        /// enabled, the lookup period in days, and the status and group to assign after import.
        /// </summary>
        public NotifySettings NotifySettings { get; set; }

        /// <summary>
        /// Dodaje transakcję do kolejki eksportu.
        /// </summary>
        public override void AddTransaction(ITransaction t)
        {
            // Sprawdź, czy transakcja uznaniowa, a w ustawieniach wyłączono eksport uznań.
            bool isCreditTransaction =  t.TransactionAmount >= 0;
            // A zero amount counts as a credit. With credit import off, a zero transaction is
            // dropped even if debit import is on.
            if (isCreditTransaction && !NotifySettings.ImportCreditTransactions)
            {
                return;
            }

            // Sprawdź, czy transakcja obciążeniowa, a w ustawieniach wyłączono eksport obciążeń.
            bool isDebitTransaction = t.TransactionAmount < 0;
            if (isDebitTransaction && !NotifySettings.ImportDebitTransactions)
            {
                return;
            }

            // Only transactions that pass both sign filters are queued; rejected ones are ignored
            // without any message.
            base.AddTransaction(t);
        }

        /// <summary>
        /// Wyświetla formatkę ze specyficznymi ustawieniami komponentu (programu, wtyczki) wysyłającego wyciąg.
        /// </summary>
        public override void Configure(object o)
        {
            // The form receives this instance so it can edit NotifySettings. It is disposed once
            // the modal dialog closes.
            using (FormNotifySettings frm = new FormNotifySettings(this))
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Sprawdza czy można nawiązać połączenie z bazą danych
        /// </summary>
        public bool TestConnectivity()
        {
            try
            {
                // Reading the version opens a connection and also parses the version string. A
                // login error, a missing table or an unexpected version format all land in the
                // catch and give false.
                GetDBVersion2();
                return true;
            }
            catch (System.Exception e)
            {
                MsgBox("Symfonia Handel ERP: Błąd połączenia z bazą danych:\r\n" + e.Message);
            }

            return false;
        }

        /// <summary>
        /// Pobiera wersję bazy danych Symfonia Handel ERP.
        /// </summary>
        private int GetDBVersion()
        {

            int version = 0;

            // Reads the largest [wersja] from [FK].[config]; COALESCE gives 0 when the table has
            // no rows.
            using (SqlConnection conn = new SqlConnection(GetConnectionString()))
            {
                conn.Open();
                SqlCommand cmdQuery = conn.CreateCommand();
                cmdQuery.CommandText =
                    $@"SELECT COALESCE(MAX([wersja]),0) FROM [FK].[config]";
                version = Convert.ToInt32(cmdQuery.ExecuteScalar());
            }

            // Versions above 1090 are handed to ThrowUnknownDatabaseVersion as text.
            if (version > 1090)
            {
                ThrowUnknownDatabaseVersion(version.ToString());
            }

            return version;
        }

        private int GetDBVersion2()
        {

            string version = "";

            using (SqlConnection conn = new SqlConnection(GetConnectionString()))
            {
                // Reads the version text of the module with code 'HMF' from
                // [SSCommon].[STModulesVersions].
                conn.Open();
                SqlCommand cmdQuery = conn.CreateCommand();
                cmdQuery.CommandText =
                    $@" SELECT 
	COALESCE([Version],'0')
  FROM 
	SSCommon.[STModulesVersions]
  WHERE
	Code = 'HMF'";
                // When no row exists, ExecuteScalar returns null and Convert.ToString turns it
                // into an empty string.
                version = Convert.ToString(cmdQuery.ExecuteScalar());
            }

            string[] version_parts = version.Split('.');

            // Joins the first two dot-separated parts and pads a one-digit second part with a
            // zero, so '24.1' gives 2401 and '24.10' gives 2410. Parts after the second are
            // ignored. A string without a dot, such as the COALESCE default '0' or the empty
            // result of a missing row, has no second part, and indexing it throws
            // IndexOutOfRangeException.
            int versionINT = int.Parse(version_parts[0] + (version_parts[1].Length == 1 ? "0" + version_parts[1] : version_parts[1]));

            // Only values up to 2700 pass. A larger one goes to ThrowUnknownDatabaseVersion with
            // the raw string.
            if (versionINT > 2700)
            {
                ThrowUnknownDatabaseVersion(version.ToString());
            }

            return versionINT;
        }

        /// <summary>
        /// Wyświetla MessageBox z podaną wiadomością oraz domyślnym tytułem.
        /// </summary>
        public void MsgBox(string msg)
        {
            // No owner window is given, and the information icon is shown for error messages as
            // well.
            MessageBox.Show(
                null,
                msg,
                GateName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Information
                );
        }

        protected override string GetConnectionString()
        {
            // Built from NotifySettings.DatabaseConnectivity on every call, so changed settings
            // take effect at the next connection opened.
            SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder();
            csb.DataSource = NotifySettings.DatabaseConnectivity.Host;
            csb.InitialCatalog = NotifySettings.DatabaseConnectivity.Database;
            // Windows authentication is used exactly when the login is null or empty. Otherwise
            // the stored login and password form a SQL login.
            csb.IntegratedSecurity = String.IsNullOrEmpty(NotifySettings.DatabaseConnectivity.UserLogin);
            csb.UserID = NotifySettings.DatabaseConnectivity.UserLogin;
            csb.Password = NotifySettings.DatabaseConnectivity.UserPassword;

            return csb.ConnectionString;
        }

        private int? GetOperatorId()
        {
            int? operatorId = null;
            // Without an operator name no query runs and null is returned, which makes
            // PerformSendNotifyImplementation stop with an error.
            if (!String.IsNullOrEmpty(NotifySettings.OperatorNazwa))
            {
                using (SqlConnection conn = new SqlConnection(GetConnectionString()))
                {
                    conn.Open();

                    SqlCommand cmdGetOperator = conn.CreateCommand();
                    cmdGetOperator.CommandText = @"
SELECT 
    [Id] 
FROM
    [SSCommon].[STUsers]
WHERE 
    ([LoginName] = @LoginName)
";
                    cmdGetOperator.CommandType = CommandType.Text;

                    cmdGetOperator.Parameters.AddWithValue("@LoginName", NotifySettings.OperatorNazwa);

                    // The as int? cast yields null when no user has this login. If several users
                    // match, ExecuteScalar takes the first row.
                    operatorId = cmdGetOperator.ExecuteScalar() as int?;
                }
            }

            return operatorId;
        }

        private int? GetRejestrOperacjiId()
        {
            int? rejestrId = null;
            using (SqlConnection conn = new SqlConnection(GetConnectionString()))
            {
                conn.Open();

                var cmdGetData = conn.CreateCommand();
                cmdGetData.CommandType = CommandType.Text;
                // Picks the register of type 104 with the configured code. ORDER BY id DESC makes
                // the highest id win when the code repeats.
                cmdGetData.CommandText = @"
SELECT
    id
FROM
    [HM].[KH]
WHERE
    ([kod] = @kod) AND
    ([typ] = @typ)
ORDER BY 
    id DESC  
";
                cmdGetData.Parameters.AddWithValue("@kod", NotifySettings.RejestrOperacjiKod);
                cmdGetData.Parameters.AddWithValue("@typ", HM_KH_TYP_REJESTR_PIENIEZNY);

                // Null means no such register, and PerformSendNotifyImplementation then stops
                // before any insert.
                rejestrId = cmdGetData.ExecuteScalar() as int?;
            }
            return rejestrId;
        }

        private int? GetKontrahentIdByAccountNumber(
            SqlConnection conn,
            SqlTransaction trans,
            string numerRachunku)
        {
            int? contractorId = null;
            // An empty account number skips the query and leaves null.
            if (!string.IsNullOrEmpty(numerRachunku))
            {
                var cmdQuery = conn.CreateCommand();
                cmdQuery.Transaction = trans;
                cmdQuery.CommandType = CommandType.Text;
                // Compares the stored number with spaces removed, and also with 'PL' and spaces
                // removed, so stored values 'PL12 3456' and '12 3456' can both match. Only
                // contractors whose main element is active are considered.
                cmdQuery.CommandText = @"
SELECT 
    k.[Id],     
    e.[Position]
FROM 
    [SSCommon].[STContractors] k
INNER JOIN 
    [SSCommon].[STElements] e ON k.[MainElement] = e.[Guid]
INNER JOIN 
    [SSCommon].[STBankingInfos] bi ON k.[BankingInfoGuid]=bi.[Guid]
INNER JOIN 
    [SSCommon].[STAccounts] a ON bi.[Guid] = a.[BankingInfosGuid]
WHERE 
    ((REPLACE(a.[AccountNo],' ','') = @NUMER_RACHUNKU) OR (REPLACE(REPLACE(a.[AccountNo],'PL',''),' ','') = @NUMER_RACHUNKU_BEZ_PL))
AND
    (e.[Active] = 1)
";
                // With input 'PL12 3456', @NUMER_RACHUNKU is 'PL123456' and @NUMER_RACHUNKU_BEZ_PL
                // is '123456'. With input '12 3456', both parameters are '123456'.
                cmdQuery.Parameters.AddWithValue("@NUMER_RACHUNKU", numerRachunku.Replace(" ", ""));
                cmdQuery.Parameters.AddWithValue("@NUMER_RACHUNKU_BEZ_PL", (numerRachunku.StartsWith("PL")) ? numerRachunku.Substring(2).Replace(" ", "") : numerRachunku.Replace(" ", ""));

                using (var reader = cmdQuery.ExecuteReader())
                {
                    // Only the first row returned is used; further rows are not read.
                    if (reader.Read())
                    {
                        contractorId = (int?)reader["Id"];
                    }
                }
            }
            return contractorId;
        }

        private void GetKontrahentIdByCompanyName(
            SqlConnection conn,
            SqlTransaction trans,
            string partnerName,
            string kodPocztowy,
            out int? contractorId,
            out PodmiotTyp podmiotTyp)
        {
            // These defaults hold on every exit path: no contractor and entity type Kontrahent.
            contractorId = null;
            podmiotTyp = PodmiotTyp.Kontrahent;

            // The fragments are SQL LIKE conditions on k.[Name] built from the partner name. They
            // are spliced into the WHERE clause joined by OR, so each must already be valid SQL.
            // An empty list skips both searches and returns null.
            var likeFragments = GetPossibleLIKEFragmentsForCompanyName(partnerName, "k.[Name]");
            if (likeFragments.Count > 0)
            {
                string likeFragmentsStr = string.Join(" OR ", likeFragments);
                string kontrahentNazwa = "";

                // The first pass also requires the postal code of the main postal address to equal
                // the one found in the description. It runs only when such a code was found.
                if (!contractorId.HasValue && !string.IsNullOrEmpty(kodPocztowy)) // Szukaj po nazwie, które zawierają odpowiedni kod pocztowy
                {
                    var cmdQuery = conn.CreateCommand();
                    cmdQuery.Transaction = trans;
                    cmdQuery.CommandType = CommandType.Text;
                    cmdQuery.CommandText = $@"
SELECT 
    k.[Id],
    k.[Shortcut],
    k.[Name],
    a.[PostCode],
    e.[Position]
FROM
    [SSCommon].[STContractors] k
JOIN
    [SSCommon].[STElements] e ON k.[MainElement] = e.[Guid] 
JOIN 
    [SSCommon].[STContacts] c ON k.[ContactGuid] = c.[Guid]
JOIN 
    [SSCommon].[STPostOfficeAddresses] a ON c.[MainPostOfficeAddress] = a.[Guid] 
WHERE 
    ({likeFragmentsStr}) 
AND 
    (a.[PostCode] = @PostCode)
AND
    (e.[Active] = 1)
";
                    cmdQuery.Parameters.AddWithValue("@PostCode", kodPocztowy);

                    using (var reader = cmdQuery.ExecuteReader())
                    {
                        // Each row is checked again in code with
                        // IsPartnerNameContainsAllFragmentsFromCompanyName. The first accepted row
                        // sets the id; a second accepted row clears it and stops the loop, so only
                        // a unique match survives.
                        while (reader.Read())
                        {
                            kontrahentNazwa = (string)reader["Name"] ?? "";
                            if (IsPartnerNameContainsAllFragmentsFromCompanyName(partnerName, kontrahentNazwa))
                            {
                                if (contractorId.HasValue)
                                {
                                    contractorId = null;
                                    break;
                                }
                                else
                                {
                                    contractorId = (int?)reader["Id"];
                                }
                            }
                        }
                    }
                }

                // The second pass drops the postal code filter and applies the same uniqueness
                // rule to all active contractors. It also runs when the first pass found two
                // candidates.
                if (!contractorId.HasValue) // Szukaj po luźnych kolejności fragmentach nazwy
                {
                    var cmdQuery = conn.CreateCommand();
                    cmdQuery.Transaction = trans;
                    cmdQuery.CommandType = CommandType.Text;
                    cmdQuery.CommandText = $@"
SELECT
    k.[Id],
    k.[Shortcut],
    k.[Name],
    a.[PostCode],
    e.[Position]
FROM 
    [SSCommon].[STContractors] k 
JOIN 
    [SSCommon].[STElements] e ON k.[MainElement] = e.[Guid] 
JOIN 
    [SSCommon].[STContacts] c ON k.[ContactGuid] = c.[Guid]
JOIN 
    [SSCommon].[STPostOfficeAddresses] a ON c.[MainPostOfficeAddress] = a.[Guid] 
WHERE 
    ({likeFragmentsStr})
AND
    (e.[Active] = 1)
";
                    using (var reader = cmdQuery.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            kontrahentNazwa = (string)reader["Name"] ?? "";
                            if (IsPartnerNameContainsAllFragmentsFromCompanyName(partnerName, kontrahentNazwa))
                            {
                                if (contractorId.HasValue)
                                {
                                    contractorId = null;
                                    break;
                                }
                                else
                                {
                                    contractorId = (int?)reader["Id"];
                                }
                            }
                        }
                    }
                }
            }
        }

        private void GetKontrahentIdByPersonalData(
            SqlConnection conn,
            SqlTransaction trans,
            string imie,
            string nazwiskoPo,
            string nazwiskoPrzed,
            string kodPocztowy,
            out int? contractorId,
            out PodmiotTyp podmiotTyp)
        {
            contractorId = null;
            podmiotTyp = PodmiotTyp.Kontrahent;

            var cmdQuery = conn.CreateCommand();
            cmdQuery.Transaction = trans;
            cmdQuery.CommandType = CommandType.Text;
            // Matches names that contain the first name next to either surname in both orders,
            // restricted to active natural persons.
            cmdQuery.CommandText = $@"
SELECT
    k.[Id],
    k.[Shortcut],
    k.[Name],
    a.[PostCode],
    e.[Position]
FROM 
    [SSCommon].[STContractors] k 
JOIN
    [SSCommon].[STElements] e ON k.[MainElement] = e.[Guid] 
JOIN
    [SSCommon].[STContacts] c ON k.[ContactGuid] = c.[Guid]
JOIN
    [SSCommon].[STPostOfficeAddresses] a ON c.[MainPostOfficeAddress] = a.[Guid] 
WHERE 
    (  (k.[Name] LIKE @ImieNazwisko) OR (k.[Name] LIKE @NazwiskoImie) OR (k.[Name] LIKE @ImieNazwisko2) OR (k.[Name] LIKE @NazwiskoImie2)  ) 
AND
    (k.[NaturalPerson] IN ({(int)NaturalPerson.OsobaFizyczna}))
AND
    (e.[Active] = 1)
";
            // With imie 'I', nazwiskoPo 'N' and nazwiskoPrzed 'M', the four patterns are '%I N%',
            // '%N I%', '%I M%' and '%M I%'. An empty surname still yields a pattern such as '%I
            // %', which matches broadly.
            cmdQuery.Parameters.AddWithValue("@ImieNazwisko", $"%{imie} {nazwiskoPo}%");
            cmdQuery.Parameters.AddWithValue("@NazwiskoImie", $"%{nazwiskoPo} {imie}%");
            cmdQuery.Parameters.AddWithValue("@ImieNazwisko2", $"%{imie} {nazwiskoPrzed}%");
            cmdQuery.Parameters.AddWithValue("@NazwiskoImie2", $"%{nazwiskoPrzed} {imie}%");

            using (var reader = cmdQuery.ExecuteReader())
            {
                // Exactly one row gives the id; a second row clears it.
                if (reader.Read())
                {
                    contractorId = (int?)reader["Id"];

                    // Sprawdź czy poprzedni punkt nie znalazł dwóch pasujących pozycji
                    if (reader.Read())
                    {
                        contractorId = null;
                    }
                }
            }

            // Retries with the postal code added when the broad search found nothing or found
            // several persons, narrowing the candidates to one address.
            if (!contractorId.HasValue && !string.IsNullOrEmpty(kodPocztowy)) // Szukaj po nazwie które zawieraja odpowiedni kod pocztowy
            {
                cmdQuery = conn.CreateCommand();
                cmdQuery.Transaction = trans;
                cmdQuery.CommandType = CommandType.Text;
                cmdQuery.CommandText = $@"
SELECT
    k.[Id],
    k.[Shortcut],
    k.[Name],
    a.[PostCode],
    e.[Position]
FROM 
    [SSCommon].[STContractors] k
JOIN
    [SSCommon].[STElements] e ON k.[MainElement] = e.[Guid]
JOIN
    [SSCommon].[STContacts] c ON k.[ContactGuid] = c.[Guid]
JOIN
    [SSCommon].[STPostOfficeAddresses] a ON c.[MainPostOfficeAddress] = a.[Guid] 
WHERE 
    (  (k.[Name] LIKE @ImieNazwisko) OR (k.[Name] LIKE @NazwiskoImie) OR (k.[Name] LIKE @ImieNazwisko2) OR (k.[Name] LIKE @NazwiskoImie2)  ) 
AND
    (k.[NaturalPerson] IN ({(int)NaturalPerson.OsobaFizyczna}))
AND
    (a.[PostCode] = @PostCode)
AND
    (e.[Active] = 1)
";
                cmdQuery.Parameters.AddWithValue("@ImieNazwisko", $"%{imie} {nazwiskoPo}%");
                cmdQuery.Parameters.AddWithValue("@NazwiskoImie", $"%{nazwiskoPo} {imie}%");
                cmdQuery.Parameters.AddWithValue("@ImieNazwisko2", $"%{imie} {nazwiskoPrzed}%");
                cmdQuery.Parameters.AddWithValue("@NazwiskoImie2", $"%{nazwiskoPrzed} {imie}%");
                cmdQuery.Parameters.AddWithValue("@PostCode", kodPocztowy);

                using (var reader = cmdQuery.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        contractorId = (int?)reader["Id"];

                        // Sprawdź czy poprzedni punkt nie znalazł dwóch pasujących pozycji
                        if (reader.Read())
                        {
                            contractorId = null;
                        }
                    }
                }
            }
        }

        private void GetKontrahentIdByNumerDokumentuHandlowego(
            SqlConnection conn,
            SqlTransaction trans,
            string tytulem,
            ITransaction transaction,
            bool takzeZbufora,
            out int? contractorId,
            out PodmiotTyp podmiotTyp)
        {
            string numberKSeF = "";
            // A valid KSeF number in the transaction description switches to the variant that
            // tries that number before the document number searches.
            bool isKSeFNumber = IsValidNumerKSeF(transaction.TransactionDescription, out numberKSeF);

            // Null payment details become an empty string, so the fragment search that follows
            // receives text.
            string paymentDetails = transaction.GetPaymentDetails() ?? "";
            // Every commercial subtype, sales and purchase alike, is allowed in the document
            // search.
            var typDokumentuA = new[] {
                    (int)TypDokumentuHandlowego.FVS,
                    (int)TypDokumentuHandlowego.FKS,
                    (int)TypDokumentuHandlowego.RUS,
                    (int)TypDokumentuHandlowego.RKS,
                    (int)TypDokumentuHandlowego.PAR,
                    (int)TypDokumentuHandlowego.PRK,
                    (int)TypDokumentuHandlowego.FVZ,
                    (int)TypDokumentuHandlowego.FKZ,
                    (int)TypDokumentuHandlowego.RUZ,
                    (int)TypDokumentuHandlowego.RKZ,
                    (int)TypDokumentuHandlowego.FVR,
                    (int)TypDokumentuHandlowego.FRK,
                    (int)TypDokumentuHandlowego.FVW,
                    (int)TypDokumentuHandlowego.FKW,
                    (int)TypDokumentuHandlowego.FVM,
                    (int)TypDokumentuHandlowego.FMK,
                    (int)TypDokumentuHandlowego.FVSM,
                    (int)TypDokumentuHandlowego.FVMK,
                    (int)TypDokumentuHandlowego.SZA,
                    (int)TypDokumentuHandlowego.FK,
                    (int)TypDokumentuHandlowego.SZK,
                    (int)TypDokumentuHandlowego.FZKK,
                    (int)TypDokumentuHandlowego.FKWW,
                    (int)TypDokumentuHandlowego.FKWK
                };

            if (!isKSeFNumber)
                GetKontrahentIdByNumerDokumentu(conn, trans, typDokumentuA, tytulem, paymentDetails, takzeZbufora, out contractorId, out podmiotTyp);
            else
                GetKontrahentIdByNumerDokumentuOrNumerKSeF(conn, trans, typDokumentuA, numberKSeF, tytulem, paymentDetails, takzeZbufora, out contractorId, out podmiotTyp);
        }

        private void GetKontrahentIdByNumerZamowienia(
            SqlConnection conn,
            SqlTransaction trans,
            string tytulem,
            ITransaction transaction,
            bool takzeZbufora,
            out int? contractorId,
            out PodmiotTyp podmiotTyp)
        {
            // Runs the same document search as the commercial one but limits it to the four order
            // subtypes, with no KSeF step.
            string paymentDetails = transaction.GetPaymentDetails() ?? "";
            var typDokumentuA = new[] {
                        (int)TypDokumentuZamowienia.ZMO,
                        (int)TypDokumentuZamowienia.ZMW,
                        (int)TypDokumentuZamowienia.ZWO,
                        (int)TypDokumentuZamowienia.ZWW
                    };

            GetKontrahentIdByNumerDokumentu(conn, trans, typDokumentuA, tytulem, paymentDetails, takzeZbufora, out contractorId, out podmiotTyp);
        }

        /// <summary>
        /// Runs three steps, each only while no contractor is known yet: the KSeF number in
        /// [HM].[DK], then the title as a whole document number in [HM].[DK] and [HM].[ZO], then
        /// number fragments taken from the payment details.
        /// </summary>
        private void GetKontrahentIdByNumerDokumentuOrNumerKSeF(
            SqlConnection conn,
            SqlTransaction trans,
            int[] typDokumentuA,
            string numerKSeF,
            string tytulem,
            string paymentDetails,
            bool takzeZbufora,
            out int? contractorId,
            out PodmiotTyp podmiotTyp)
        {
            contractorId = null;
            podmiotTyp = PodmiotTyp.Kontrahent;

            if (!contractorId.HasValue && !string.IsNullOrEmpty(numerKSeF))
            {
                SqlCommand cmdQuery = conn.CreateCommand();
                cmdQuery.Transaction = trans;
                cmdQuery.CommandType = CommandType.Text;
                // This step reads only [HM].[DK]; orders in [HM].[ZO] are searched from the next
                // step on.
                cmdQuery.CommandText =
                    $@"
SELECT
    khid,
    kod,
    kod_obcy,
    data,
    walBrutto
FROM
    [HM].[DK]
WHERE
(   
    ([numberKsef] = @numberKsef)
)
AND
    ([khid] IS NOT NULL)
AND
    ([data] >= @data)
AND
    (([bufor] = 0) OR (@takzeZbufora = 1))
AND
    ([subtyp] IN ({String.Join(",", typDokumentuA)}))


";
                cmdQuery.Parameters.AddWithValue("@numberKsef", numerKSeF);
                // The window starts IdentifyMaxPeriodInDays before today, not before the booking
                // date. With 30, documents dated more than 30 days before the run date are
                // skipped.
                cmdQuery.Parameters.AddWithValue("@data", DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays));
                // When @takzeZbufora is 1, documents whose bufor is not 0 are admitted too. The
                // callers in this file pass true.
                cmdQuery.Parameters.AddWithValue("@takzeZbufora", takzeZbufora);

                using (SqlDataReader reader = cmdQuery.ExecuteReader())
                {
                    // A single row gives the contractor. A second row, even one for the same
                    // contractor, clears it.
                    if (reader.Read())
                    {
                        contractorId = Convert.ToInt32(reader["khid"]);

                        // Sprawdzanie, czy znaleziono więcej niż 1 rekord
                        if (reader.Read())
                        {
                            contractorId = null;
                        }
                    }
                }
            }

            if (!contractorId.HasValue && !string.IsNullOrEmpty(tytulem))
            {
                SqlCommand cmdQuery = conn.CreateCommand();
                cmdQuery.Transaction = trans;
                cmdQuery.CommandType = CommandType.Text;
                // Normalizes kod and kod_obcy by stripping spaces, '-', '/', '_' and the backslash
                // literal, and skips empty codes, so a stored 'FVS 12/05' is compared as
                // 'FVS1205'.
                cmdQuery.CommandText =
                    $@"
SELECT
    khid,
    kod,
    kod_obcy,
    data,
    walBrutto
FROM
    [HM].[DK]
WHERE
(  
    ((LEN([kod])>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE([kod],' ',''),'-',''),'/',''),'\\',''),'_','') = @nrDokumentu)) OR
    ((LEN([kod_obcy])>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE([kod_obcy],' ',''),'-',''),'/',''),'\\',''),'_','') = @nrDokumentu))
)
AND
    ([khid] IS NOT NULL)
AND
    ([data] >= @data)
AND
    (([bufor] = 0) OR (@takzeZbufora = 1))
AND
    ([subtyp] IN ({String.Join(",", typDokumentuA)}))

UNION

SELECT
    khid,
    kod,
    kod_obcy,
    data,
    walBrutto
FROM
    [HM].[ZO]
WHERE
(  
    ((LEN([kod])>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE([kod],' ',''),'-',''),'/',''),'\\',''),'_','') = @nrDokumentu)) OR
    ((LEN([kod_obcy])>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE([kod_obcy],' ',''),'-',''),'/',''),'\\',''),'_','') = @nrDokumentu))
)
AND
    ([khid] IS NOT NULL)
AND
    ([data] >= @data)
AND
    (([bufor] = 0) OR (@takzeZbufora = 1))
AND
    ([subtyp] IN ({String.Join(",", typDokumentuA)}))

";
                // The title is reduced by StripNumerDokumentuFinansowego before the equality test
                // against the normalized codes.
                cmdQuery.Parameters.AddWithValue("@nrDokumentu", StatementExportNotifyBase.StripNumerDokumentuFinansowego(tytulem));
                cmdQuery.Parameters.AddWithValue("@data", DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays));
                cmdQuery.Parameters.AddWithValue("@takzeZbufora", takzeZbufora);

                using (SqlDataReader reader = cmdQuery.ExecuteReader())
                {
                    // UNION removes identical rows only. Two documents with the same normalized
                    // code still produce two rows, which leaves the contractor unknown.
                    if (reader.Read())
                    {
                        contractorId = Convert.ToInt32(reader["khid"]);

                        // Sprawdzanie, czy znaleziono więcej niż 1 rekord
                        if (reader.Read())
                        {
                            contractorId = null;
                        }
                    }
                }
            }

            if (!contractorId.HasValue) // Szukaj w szczegółach płatności
            {
                // Fragment candidates come from the payment details and are pasted into both IN
                // lists as they are, so each must already be a quoted SQL literal. An empty list
                // skips the query.
                var fragments = StatementExportNotifyBase.GetPossibleFragmentsForNumerDokumentu(paymentDetails);
                if (fragments.Count > 0)
                {
                    string fragmentsStr = string.Join(",", fragments);
                    SqlCommand cmdQuery = conn.CreateCommand();
                    cmdQuery.Transaction = trans;
                    cmdQuery.CommandType = CommandType.Text;
                    cmdQuery.CommandText =
                        $@"
SELECT
    khid,
    kod,
    kod_obcy,
    data,
    walBrutto
FROM
    [HM].[DK]
WHERE
(
    ((LEN([kod])>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE([kod],' ',''),'-',''),'/',''),'\\',''),'_','') IN ({fragmentsStr})))  OR
    ((LEN([kod_obcy])>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE([kod_obcy],' ',''),'-',''),'/',''),'\\',''),'_','') IN ({fragmentsStr})))
)
AND
    ([khid] IS NOT NULL)
AND
    ([data] >= @data)
AND
    (([bufor] = 0) OR (@takzeZbufora = 1))
AND
    ([subtyp] IN ({String.Join(",", typDokumentuA)}))

UNION

SELECT
    khid,
    kod,
    kod_obcy,
    data,
    walBrutto
FROM
    [HM].[ZO]
WHERE
(
    ((LEN([kod])>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE([kod],' ',''),'-',''),'/',''),'\\',''),'_','') IN ({fragmentsStr})))  OR
    ((LEN([kod_obcy])>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE([kod_obcy],' ',''),'-',''),'/',''),'\\',''),'_','') IN ({fragmentsStr})))
)
AND
    ([khid] IS NOT NULL)
AND
    ([data] >= @data)
AND
    (([bufor] = 0) OR (@takzeZbufora = 1))
AND
    ([subtyp] IN ({String.Join(",", typDokumentuA)}))

";
                    cmdQuery.Parameters.AddWithValue("@data", DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays));
                    cmdQuery.Parameters.AddWithValue("@takzeZbufora", takzeZbufora);

                    using (SqlDataReader reader = cmdQuery.ExecuteReader())
                    {
                        // Several rows are allowed here as long as they all belong to one
                        // contractor. The first differing khid clears the result.
                        if (reader.Read())
                        {
                            contractorId = Convert.ToInt32(reader["khid"]);

                            // Sprawdzanie, czy wszystkie znalezione rekordy mają ten sam identyfikator kontrahenta
                            while (reader.Read())
                            {
                                if (contractorId != Convert.ToInt32(reader["khid"]))
                                {
                                    contractorId = null;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works like the KSeF variant without its first step: a whole-title match that needs
        /// exactly one row, then a fragment match that needs a single contractor across all rows.
        /// </summary>
        private void GetKontrahentIdByNumerDokumentu(
            SqlConnection conn,
            SqlTransaction trans,
            int[] typDokumentuA,
            string tytulem,
            string paymentDetails,
            bool takzeZbufora,
            out int? contractorId,
            out PodmiotTyp podmiotTyp)
        {
            contractorId = null;
            podmiotTyp = PodmiotTyp.Kontrahent;

            if (!string.IsNullOrEmpty(tytulem))
            {
                SqlCommand cmdQuery = conn.CreateCommand();
                cmdQuery.Transaction = trans;
                cmdQuery.CommandType = CommandType.Text;
                cmdQuery.CommandText =
                    $@"
SELECT
    khid,
    kod,
    kod_obcy,
    data,
    walBrutto
FROM
    [HM].[DK]
WHERE
(  
    ((LEN([kod])>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE([kod],' ',''),'-',''),'/',''),'\\',''),'_','') = @nrDokumentu)) OR
    ((LEN([kod_obcy])>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE([kod_obcy],' ',''),'-',''),'/',''),'\\',''),'_','') = @nrDokumentu))
)
AND
    ([khid] IS NOT NULL)
AND
    ([data] >= @data)
AND
    (([bufor] = 0) OR (@takzeZbufora = 1))
AND
    ([subtyp] IN ({String.Join(",", typDokumentuA)}))

UNION

SELECT
    khid,
    kod,
    kod_obcy,
    data,
    walBrutto
FROM
    [HM].[ZO]
WHERE
(  
    ((LEN([kod])>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE([kod],' ',''),'-',''),'/',''),'\\',''),'_','') = @nrDokumentu)) OR
    ((LEN([kod_obcy])>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE([kod_obcy],' ',''),'-',''),'/',''),'\\',''),'_','') = @nrDokumentu))
)
AND
    ([khid] IS NOT NULL)
AND
    ([data] >= @data)
AND
    (([bufor] = 0) OR (@takzeZbufora = 1))
AND
    ([subtyp] IN ({String.Join(",", typDokumentuA)}))

";
                cmdQuery.Parameters.AddWithValue("@nrDokumentu", StatementExportNotifyBase.StripNumerDokumentuFinansowego(tytulem));
                cmdQuery.Parameters.AddWithValue("@data", DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays));
                cmdQuery.Parameters.AddWithValue("@takzeZbufora", takzeZbufora);

                using (SqlDataReader reader = cmdQuery.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        contractorId = Convert.ToInt32(reader["khid"]);

                        // Sprawdzanie, czy znaleziono więcej niż 1 rekord
                        if (reader.Read())
                        {
                            contractorId = null;
                        }
                    }
                }
            }

            // Fragments are computed before the check, even when the title match has already
            // succeeded.
            var fragments = StatementExportNotifyBase.GetPossibleFragmentsForNumerDokumentu(paymentDetails);
            if (!contractorId.HasValue && (fragments.Count > 0)) // Szukaj w szczegółach płatności
            {
                string fragmentsStr = string.Join(",", fragments);
                SqlCommand cmdQuery = conn.CreateCommand();
                cmdQuery.Transaction = trans;
                cmdQuery.CommandType = CommandType.Text;
                cmdQuery.CommandText =
                    $@"
SELECT
    khid,
    kod,
    kod_obcy,
    data,
    walBrutto
FROM
    [HM].[DK]
WHERE
(
    ((LEN([kod])>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE([kod],' ',''),'-',''),'/',''),'\\',''),'_','') IN ({fragmentsStr})))  OR
    ((LEN([kod_obcy])>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE([kod_obcy],' ',''),'-',''),'/',''),'\\',''),'_','') IN ({fragmentsStr})))
)
AND
    ([khid] IS NOT NULL)
AND
    ([data] >= @data)
AND
    (([bufor] = 0) OR (@takzeZbufora = 1))
AND
    ([subtyp] IN ({String.Join(",", typDokumentuA)}))

UNION

SELECT
    khid,
    kod,
    kod_obcy,
    data,
    walBrutto
FROM
    [HM].[ZO]
WHERE
(
    ((LEN([kod])>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE([kod],' ',''),'-',''),'/',''),'\\',''),'_','') IN ({fragmentsStr})))  OR
    ((LEN([kod_obcy])>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE([kod_obcy],' ',''),'-',''),'/',''),'\\',''),'_','') IN ({fragmentsStr})))
)
AND
    ([khid] IS NOT NULL)
AND
    ([data] >= @data)
AND
    (([bufor] = 0) OR (@takzeZbufora = 1))
AND
    ([subtyp] IN ({String.Join(",", typDokumentuA)}))

";
                cmdQuery.Parameters.AddWithValue("@data", DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays));
                cmdQuery.Parameters.AddWithValue("@takzeZbufora", takzeZbufora);

                using (SqlDataReader reader = cmdQuery.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        contractorId = Convert.ToInt32(reader["khid"]);

                        // Sprawdzanie, czy wszystkie znalezione rekordy mają ten sam identyfikator kontrahenta
                        while (reader.Read())
                        {
                            if (contractorId != Convert.ToInt32(reader["khid"]))
                            {
                                contractorId = null;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Searches the descriptions of commercial documents and orders together for the custom
        /// identifier, within the same date window and buffer rule as the number searches.
        /// </summary>
        private void GetKontrahentIdByCustomIdentifier(
            SqlConnection conn,
            SqlTransaction trans,
            string customIdentifier,
            bool takzeZbufora,
            out int? contractorId,
            out PodmiotTyp podmiotTyp)
        {
            contractorId = null;
            podmiotTyp = PodmiotTyp.Kontrahent;

            var typDokumentuA = new[] {
                (int)TypDokumentuHandlowego.FVS,
                (int)TypDokumentuHandlowego.FKS,
                (int)TypDokumentuHandlowego.RUS,
                (int)TypDokumentuHandlowego.RKS,
                (int)TypDokumentuHandlowego.PAR,
                (int)TypDokumentuHandlowego.PRK,
                (int)TypDokumentuHandlowego.FVZ,
                (int)TypDokumentuHandlowego.FKZ,
                (int)TypDokumentuHandlowego.RUZ,
                (int)TypDokumentuHandlowego.RKZ,
                (int)TypDokumentuHandlowego.FVR,
                (int)TypDokumentuHandlowego.FRK,
                (int)TypDokumentuHandlowego.FVW,
                (int)TypDokumentuHandlowego.FKW,
                (int)TypDokumentuHandlowego.FVM,
                (int)TypDokumentuHandlowego.FMK,
                (int)TypDokumentuHandlowego.FVSM,
                (int)TypDokumentuHandlowego.FVMK,
                (int)TypDokumentuHandlowego.SZA,
                (int)TypDokumentuHandlowego.FK,
                (int)TypDokumentuHandlowego.SZK,
                (int)TypDokumentuHandlowego.FZKK,
                (int)TypDokumentuHandlowego.FKWW,
                (int)TypDokumentuHandlowego.FKWK,
                (int)TypDokumentuZamowienia.ZMO,
                (int)TypDokumentuZamowienia.ZMW,
                (int)TypDokumentuZamowienia.ZWO,
                (int)TypDokumentuZamowienia.ZWW
            };
            string kodDokumentu = "";

            // Szukaj w opisie dokumentu
            if (!string.IsNullOrEmpty(customIdentifier))
            {
                SqlCommand cmdQuery = conn.CreateCommand();
                cmdQuery.Transaction = trans;
                cmdQuery.CommandType = CommandType.Text;
                cmdQuery.CommandText =
                    $@"
SELECT
    khid,
    kod,
    kod_obcy,
    data,
    walBrutto
FROM
    [HM].[DK]
WHERE
    ([opis] LIKE @opis)
AND
    ([khid] IS NOT NULL)
AND
    ([data] >= @data)
AND
    (([bufor] = 0) OR (@takzeZbufora = 1))
AND
    ([subtyp] IN ({String.Join(",", typDokumentuA)}))

UNION

SELECT
    khid,
    kod,
    kod_obcy,
    data,
    walBrutto
FROM
    [HM].[ZO]
WHERE
    ([opis] LIKE @opis)
AND
    ([khid] IS NOT NULL)
AND
    ([data] >= @data)
AND
    (([bufor] = 0) OR (@takzeZbufora = 1))
AND
    ([subtyp] IN ({String.Join(",", typDokumentuA)}))

";
                // The identifier is wrapped in '%' so it can appear anywhere in [opis]. Any '%' or
                // '_' inside it acts as a LIKE wildcard.
                cmdQuery.Parameters.AddWithValue("@opis", $"%{customIdentifier}%");
                cmdQuery.Parameters.AddWithValue("@data", DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays));
                cmdQuery.Parameters.AddWithValue("@takzeZbufora", takzeZbufora);

                using (SqlDataReader reader = cmdQuery.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        contractorId = Convert.ToInt32(reader["khid"]);
                        // The first document code is kept only to name it in the warning below.
                        kodDokumentu = (reader["kod"] as string) ?? "";

                        // Sprawdzanie, czy wszystkie znalezione rekordy mają ten sam identyfikator kontrahenta
                        while (reader.Read())
                        {
                            // Documents that share the identifier but belong to different
                            // contractors clear the result. A toast names the first document and
                            // the conflicting one, and the lookup chain moves on to its next step.
                            if (contractorId != Convert.ToInt32(reader["khid"]))
                            {
                                contractorId = null;
                                PostToastNotificationEventArgs args = new PostToastNotificationEventArgs();
                                args.Title = GateName;
                                args.Message = $"Nieunikatowy identyfikator własny w polu opis na dokumentach: {kodDokumentu} i {reader["kod"] as string}.";
                                OnPostToastNotification(args);
                                break;
                            }
                        }
                    }
                }
            }
        }

        private void GetKontrahentIdByNIP(
            SqlConnection conn,
            SqlTransaction trans,
            string paymentDetails,
            out int? contractorId,
            out PodmiotTyp podmiotTyp)
        {
            contractorId = null;
            podmiotTyp = PodmiotTyp.Kontrahent;

            // NIP candidates are taken from the raw payment details and spliced into the IN list,
            // so they must already be SQL literals. An empty list skips the query.
            var fragments = GetPossibleFragmentsForCompanyNIP(paymentDetails);
            if (fragments.Count > 0)
            {
                string fragmentsStr = string.Join(",", fragments);
                SqlCommand cmdQuery = conn.CreateCommand();
                cmdQuery.Transaction = trans;
                cmdQuery.CommandType = CommandType.Text;
                // Stored NIP values are compared with '-' and spaces removed. Exactly one active
                // contractor must match.
                cmdQuery.CommandText =
                    $@"
SELECT
    k.[Id],
    e.[Position]
FROM
    [SSCommon].[STContractors] k 
JOIN
    [SSCommon].[STElements] e ON k.[MainElement] = e.[Guid] 
WHERE 
    (REPLACE(REPLACE(k.[NIP],'-',''),' ','') IN ({fragmentsStr}))
AND
    (e.[Active] = 1)
";

                using (SqlDataReader reader = cmdQuery.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        contractorId = (int?)reader["Id"];

                        // Sprawdź czy poprzedni punkt nie znalazł dwóch pasujących pozycji
                        if (reader.Read())
                        {
                            contractorId = null;
                        }
                    }
                }
            }
        }

        private void GetKontrahentIdByEmail(
            SqlConnection conn,
            SqlTransaction trans,
            string email,
            out int? contractorId,
            out PodmiotTyp podmiotTyp)
        {
            contractorId = null;
            podmiotTyp = PodmiotTyp.Kontrahent;

            if (!string.IsNullOrEmpty(email))
            {
                SqlCommand cmdQuery = conn.CreateCommand();
                cmdQuery.Transaction = trans;
                cmdQuery.CommandType = CommandType.Text;
                cmdQuery.CommandText =
                    $@"
SELECT
    k.[Id],
    tic.[Email1],
    e.[Position]
FROM
    [SSCommon].[STContractors] k 
JOIN
    [SSCommon].[STElements] e ON k.[MainElement] = e.[Guid] 
JOIN
    [SSCommon].[STContacts] c ON k.[ContactGuid] = c.[Guid]
JOIN 
    [SSCommon].[STTeleItContacts] tic ON c.[MainTeleITContact] = tic.[Guid]
WHERE 
    (tic.[Email1] LIKE @Email1)
AND
    (e.[Active] = 1)
";
                // The address is passed without added wildcards, so LIKE acts as equality except
                // that '_' or '%' in the address matches other characters.
                cmdQuery.Parameters.AddWithValue("@Email1", email);

                using (SqlDataReader reader = cmdQuery.ExecuteReader())
                {
                    // One row gives the id; a second row clears it.
                    if (reader.Read())
                    {
                        contractorId = (int?)reader["Id"];

                        // Sprawdź czy poprzedni punkt nie znalazł dwóch pasujących pozycji
                        if (reader.Read())
                        {
                            contractorId = null;
                        }
                    }
                }
            }
        }

        private void GetKontrahentIdBySymbol(
            SqlConnection conn,
            SqlTransaction trans,
            string paymentDetails,
            out int? contractorId,
            out PodmiotTyp podmiotTyp)
        {
            contractorId = null;
            podmiotTyp = PodmiotTyp.Kontrahent;

            // Candidate symbols keep their original case and are compared with k.[ShortCut]
            // through an IN list. One active contractor must match, and an empty list skips the
            // query.
            var fragments = GetPossibleFragmentsForCompanySymbol(paymentDetails, upperCase: false);
            if (fragments.Count > 0)
            {
                string fragmentsStr = string.Join(",", fragments);
                SqlCommand cmdQuery = conn.CreateCommand();
                cmdQuery.Transaction = trans;
                cmdQuery.CommandType = CommandType.Text;
                cmdQuery.CommandText =
                    $@"
SELECT
    k.[Id],
    e.[Position]
FROM
    [SSCommon].[STContractors] k 
JOIN
    [SSCommon].[STElements] e ON k.[MainElement] = e.[Guid] 
WHERE 
    (k.[ShortCut] IN ({fragmentsStr})) 
AND
    (e.[Active] = 1)
";

                using (SqlDataReader reader = cmdQuery.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        contractorId = (int?)reader["Id"];

                        // Sprawdź czy poprzedni punkt nie znalazł dwóch pasujących pozycji
                        if (reader.Read())
                        {
                            contractorId = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the id of an active document type with typ 3 and the given charakter and kod
        /// that has a series with code sdKod. The newest id wins when several match; null means
        /// none exists.
        /// </summary>
        private int? VerifyTypPlatnosciDokumentu(
            int charakter,
            string tdKod,
            string sdKod)
        {
            int? id = null;
            using (SqlConnection conn = new SqlConnection(GetConnectionString()))
            {
                conn.Open();

                var cmdGetData = conn.CreateCommand();
                cmdGetData.CommandType = CommandType.Text;
                cmdGetData.CommandText = @"
SELECT
    td.id
FROM
    [HM].[TD] td
INNER JOIN
	[HM].[SD] sd
ON 
	td.[Id] = sd.[idTypDok]
WHERE
    (td.[typ] = 3) AND
    (td.[charakter] = @charakter) AND 
    (td.[kod] = @tdKod) AND
    (sd.[kod] = @sdKod) AND
    (td.[aktywny] = 1)
ORDER BY 
    td.id DESC  
";
                cmdGetData.Parameters.AddWithValue("@charakter", charakter);
                cmdGetData.Parameters.AddWithValue("@tdKod", tdKod);
                cmdGetData.Parameters.AddWithValue("@sdKod", sdKod);

                id = cmdGetData.ExecuteScalar() as int?;
            }
            return id;
        }
        /// <summary>
        /// Wprowadza operację do systemu Symfonia Handel ERP.
        /// </summary>
        private void InsertTransactionV2020_5AndAbove(SqlConnection conn, SqlTransaction trans, int _rejestrId, ITransaction transaction)
        {
            int? khId = null;
            PodmiotTyp podmiotTyp = PodmiotTyp.Kontrahent;

            // 0. Identyfikuj kontrahenta

            // 0.1 Ustal numer rachunku
            string partnerAccountNumber = transaction.TransactionPartnerAccountNo ?? "";
            // An empty real account number falls back to the virtual account number. Both fall
            // back to an empty string, which GetKontrahentIdByAccountNumber skips.
            if (string.IsNullOrEmpty(partnerAccountNumber))
            {
                partnerAccountNumber = transaction.TransactionPartnerAccountNoVirtual ?? "";
            }

            // 0.2 Skorzystaj z tablicy dekodowania kontrachentów na podstawie numeru rachunku.
            string accountNumberRemapped = "";
            string accountNumberRemappedLogMessage = "";
            // A configured mapping may supply another account number to look up. This step runs
            // even when IdentifyByAccountNumber is off.
            if (GetPodmiotByAccountMapping(transaction, NotifySettings.ContractorAccountMapping, out accountNumberRemapped, out accountNumberRemappedLogMessage))
            {
                khId = GetKontrahentIdByAccountNumber(conn, trans, accountNumberRemapped);
            }

            // 0.3 Identyfikuj kontrahenta na podstawie numeru rachunku.
            if (!khId.HasValue && NotifySettings.IdentifyByAccountNumber)
            {
                // Each later step runs only while khId is still null and its own setting is on.
                // The order of steps therefore sets priority, and the first unambiguous match
                // wins.
                khId = GetKontrahentIdByAccountNumber(conn, trans, partnerAccountNumber);
            }

            // Pobierz szczegóły płatności z uwzględnieniem przykrojenia do wielu linii.
            var paymentDetails = transaction.GetPaymentDetails();

            // 0.4 Identyfikuj na podstawie numeru dokumentu finansowego.
            if (!khId.HasValue && NotifySettings.IdentifyByDokumentFinansowy)
            {
                // The payment details serve as the title, and documents still in the buffer are
                // included.
                GetKontrahentIdByNumerDokumentuHandlowego(conn, trans, paymentDetails, transaction, true, out khId, out podmiotTyp);
            }

            // 0.5 Identyfikuj na podstawie numeru zamówienia.
            if (!khId.HasValue && NotifySettings.IdentifyByNumerZamowienia)
            {
                // Reached only when the document search left khId null or was disabled. It uses
                // the same title and buffer choice but limits the search to orders.
                GetKontrahentIdByNumerZamowienia(conn, trans, paymentDetails, transaction, true, out khId, out podmiotTyp);
            }

            // 0.6 Identyfikuj kontrahenta wyciągając własny identyfikator z template string np. {client-id-12-15}.
            if (!khId.HasValue && NotifySettings.IdentifyByCustomIdentifier && !string.IsNullOrEmpty(NotifySettings.CustomIdentifierFormat))
            {
                // The identifier is cut out of the transaction with the configured template. An
                // empty result skips the lookup.
                var customIdentifier = StatementExportNotifyBase.GetCustomIdentifier(transaction, NotifySettings.CustomIdentifierFormat);
                if (!string.IsNullOrEmpty(customIdentifier))
                {
                    GetKontrahentIdByCustomIdentifier(conn, trans, customIdentifier, true, out khId, out podmiotTyp);
                }
            }

            // 0.7 Identyfikuj na podstawie nazwy firmy.
            if (!khId.HasValue && NotifySettings.IdentifyByCompanyName)
            {
                // The postal code is parsed from the single-line description and narrows the first
                // company name pass.
                var kodPocztowy = StatementExportNotifyBase.GetKodPocztowy(transaction.GetSingleLineDescription());
                GetKontrahentIdByCompanyName(conn, trans, transaction.GetPartnerName() ?? "", kodPocztowy, out khId, out podmiotTyp);
            }

            // 0.8 Identyfikuj na podstawie danych osobowych kontrahenta (bez firm i tylko gdy zidentyfikowano osobę fizyczną).
            if (!khId.HasValue && NotifySettings.IdentifyByPersonalData)
            {
                string kodPocztowy = "";
                string nazwiskoPo = "";
                string nazwiskoPrzed = "";
                string imie = "";

                // The lookup runs only when the description parses as a natural person's data.
                // Otherwise khId stays null for the next steps.
                if (StatementExportNotifyBase.GetOsobaFizycznaData(transaction.TransactionDescription, out nazwiskoPo, out nazwiskoPrzed, out imie, out kodPocztowy))
                {
                    GetKontrahentIdByPersonalData(conn, trans, imie, nazwiskoPo, nazwiskoPrzed, kodPocztowy, out khId, out podmiotTyp);
                }
            }

            // 0.9 Identyfikuj na podstawie numeru NIP firmy.
            if (!khId.HasValue && NotifySettings.IdentifyByNIP)
            {
                // The NIP and symbol lookups read the raw TransactionPaymentDetails rather than
                // GetPaymentDetails.
                GetKontrahentIdByNIP(conn, trans, transaction.TransactionPaymentDetails ?? "", out khId, out podmiotTyp);
            }

            // 0.10 Identyfikuj na podstawie symbolu.
            if (!khId.HasValue && NotifySettings.IdentifyBySymbol)
            {
                GetKontrahentIdBySymbol(conn, trans, transaction.TransactionPaymentDetails ?? "", out khId, out podmiotTyp);
            }

            //0.11 Identyfikuj na podstawie adresu e-mail albo w tytule która znana istnieje w bazie danych.
            if (!khId.HasValue && NotifySettings.IdentifyByEmail)
            {
                string emailAddress = StatementExportNotifyBase.GetEmail(transaction.GetSingleLineDescription());
                // The address is taken from the single-line description. An empty one makes
                // GetKontrahentIdByEmail return null without a query.
                GetKontrahentIdByEmail(conn, trans, emailAddress, out khId, out podmiotTyp);
            }

            //1. Przygotuj dane.
            string description = "";
            string dictionaryData = NotifySettings.TabelaKursuSymbol;
            // With ImportOnlyPaymentDetails, the payment details become the description, falling
            // back to the single-line description when they are empty.
            if (NotifySettings.ImportOnlyPaymentDetails)
            {
                description = transaction.GetPaymentDetails();
                if (string.IsNullOrEmpty(description))
                {
                    description = transaction.GetSingleLineDescription();
                }
            }
            else
            {
                description = transaction.GetSingleLineDescription();
            }

            decimal kwotaOriginalna = transaction.TransactionAmount;
            decimal kwota = transaction.TransactionAmount;
            // The currency code is upper-cased, so 'pln' and 'PLN' both take the PLN path.
            string waluta = _a.AccountCurrency.ToUpper();

            // The rate stays 1 for PLN, so kwota equals the original amount.
            decimal cena = 1.0m;

            // Foreign currency accounts need a rate for the rate date. Without one, the
            // transaction throws and stays queued.
            if (_a.AccountCurrency.ToUpper() != "PLN") // Sprawdź czy nie PLN i wygeneruj numer tabeli kursu na podstawie daty zaksięgowania (table_id)
            {
                DateTime transactionBookingDate = transaction.TransactionBookingDate;

                // Pobierz numer tabeli kursów NBP {NBP-1D}
                if (dictionaryData.Contains("{NBP-1D}"))
                {
                    // {NBP-1D} moves the rate date to the working day before the booking date.
                    // That shifted date is also the one used in the rate query below.
                    transactionBookingDate = transactionBookingDate.AddDays(-1);
                    transactionBookingDate = StatementExportNotifyBase.GetWorkingDay(transactionBookingDate);
                    dictionaryData = dictionaryData.Replace("{NBP-1D}", "{NBP}");
                }

                // Pobierz rok {yyyy}
                dictionaryData = dictionaryData.Replace("{yyyy}", transactionBookingDate.ToString("yyyy", CultureInfo.InvariantCulture));

                // Pobierz miesiąc {MM}
                dictionaryData = dictionaryData.Replace("{MM}", transactionBookingDate.ToString("MM", CultureInfo.InvariantCulture));

                // Pobierz dzień tygodnia {dd}
                dictionaryData = dictionaryData.Replace("{dd}", transactionBookingDate.ToString("dd", CultureInfo.InvariantCulture));

                // Pobierz dzień roboczy banku {NBP}
                int workingDays = StatementExportNotifyBase.GetWorkingDays(new DateTime(transactionBookingDate.Year, 1, 1), transactionBookingDate);
                // The working day number is padded to three digits, so 7 becomes '007'.
                dictionaryData = dictionaryData.Replace("{NBP}", workingDays.ToString().PadLeft(3, '0'));

                // Pobierz kurs waluty.
                var cmdQuery3 = conn.CreateCommand();
                cmdQuery3.Transaction = trans;
                cmdQuery3.CommandType = CommandType.Text;
                // Looks up the price row for the currency item (TW typ 109 with kod equal to the
                // currency) whose datastart equals the rate date exactly. No earlier date is
                // tried.
                cmdQuery3.CommandText = @"
SELECT  
	id, idpm, idpd, aktywna, cena, datastart, typ  
FROM 
	[HM].CN 
WHERE 
	(idpm = (SELECT [id] FROM [HM].[TW]	WHERE [typ] = 109 AND [kod] = @waluta))
AND
    datastart = @datastart
";
                cmdQuery3.Parameters.AddWithValue("@waluta", waluta);
                cmdQuery3.Parameters.AddWithValue("@datastart", transactionBookingDate);

                using (var reader = cmdQuery3.ExecuteReader())
                {
                    // The first matching row is used. A row with a NULL price throws just like a
                    // missing row.
                    if (reader.Read())
                    {
                        if (reader["cena"] != DBNull.Value)
                        {
                            cena = Convert.ToDecimal(reader["cena"]);
                        }
                        else
                        {
                            throw new Exception($"Symfonia Handel ERP: Błąd eksportu transakcji: Brak kursu waluty {waluta} na datę {transactionBookingDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)}.\r\nOperacja pozostanie w kolejce.");
                        }
                        // kwota becomes the PLN value and keeps its sign, so -100 at rate 4.30
                        // gives -430.0.
                        kwota = transaction.TransactionAmount * cena;
                    }
                    else
                    {
                        throw new Exception($"Symfonia Handel ERP: Błąd eksportu transakcji: Brak kursu waluty {waluta} na datę {transactionBookingDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)}.\r\nOperacja pozostanie w kolejce.");
                    }
                }
            }

            // The sign of the converted amount picks BP or BW and the series sBP or sBW, the same
            // pairs verified in PerformSendNotifyImplementation.
            string typDK = (kwota >= decimal.Zero) ? HM_TD_KOD_BP : HM_TD_KOD_BW;
            string seria = "s" + typDK;

            SqlCommand cmdQuery = conn.CreateCommand();
            cmdQuery.Transaction = trans;
            cmdQuery.CommandType = CommandType.Text;
            // hm_GetCurrPer gives the numbering period for the booking date from the series'
            // numbering setting. If no series row matches, ExecuteScalar returns null and
            // Convert.ToInt16 turns it into 0.
            cmdQuery.CommandText = "SELECT HM.hm_GetCurrPer(numeracja,@termin,0) AS okres from [HM].SD join [HM].TD on [HM].TD.id = [HM].SD.idTypDok and [HM].TD.kod = @typdk where [HM].SD.kod = @seria";
            cmdQuery.Parameters.AddWithValue("@termin", transaction.TransactionBookingDate.Date);
            cmdQuery.Parameters.AddWithValue("@typdk", typDK);
            cmdQuery.Parameters.AddWithValue("@seria", seria);

            Int16 dkOkres = Convert.ToInt16(cmdQuery.ExecuteScalar());

            // 1.1 Pobierz nazwę kontrahenta na podstawie zidentyfikowanego rekordu
            object khNameObj = null;
            string khName = "";
            Int32? adrId = null;

            cmdQuery = conn.CreateCommand();
            cmdQuery.Transaction = trans;
            cmdQuery.CommandType = CommandType.Text;
            // The batch returns NULL when @khid is NULL or no contractor has that id. Both cases
            // leave khName empty.
            cmdQuery.CommandText =
@"
DECLARE @khName nvarchar(150); 

IF @khid IS NOT NULL
BEGIN
    SELECT @khName = [Name] FROM [SSCommon].[STContractors] WHERE Id = @khid
END

SELECT @khName;
";
            if (khId.HasValue)
            {
                cmdQuery.Parameters.AddWithValue("@khid", khId);
            }
            else
            {
                cmdQuery.Parameters.AddWithValue("@khid", DBNull.Value);
            }

            khNameObj = cmdQuery.ExecuteScalar();
            khName = Convert.IsDBNull(khNameObj) ? "" : Convert.ToString(khNameObj) ?? "";

            // 2. Utwórz wpis w tabeli dokumentów bankowych.
            cmdQuery = conn.CreateCommand();
            cmdQuery.Transaction = trans;
            cmdQuery.CommandType = CommandType.Text;
            // The insert runs under the database user context set here. The REVERT after it
            // restores the connection's context, so commands for the next transaction on the same
            // connection are not run as that user.
            cmdQuery.CommandText = "EXECUTE AS USER = 'dorvaRel'";
            cmdQuery.ExecuteNonQuery();

            cmdQuery = conn.CreateCommand();
            cmdQuery.Transaction = trans;
            cmdQuery.CommandType = CommandType.StoredProcedure;
            cmdQuery.CommandText = "[HM].[hm_PN_insert]";
            // @id is InputOutput: 0 goes in and the new document id comes back.
            cmdQuery.Parameters.AddWithValue("@id", 0);
            cmdQuery.Parameters["@id"].Direction = ParameterDirection.InputOutput;

            cmdQuery.Parameters.AddWithValue("@kod", System.DBNull.Value);
            cmdQuery.Parameters.AddWithValue("@serianr", System.DBNull.Value);
            cmdQuery.Parameters.AddWithValue("@flag", 0);
            cmdQuery.Parameters.AddWithValue("@aktywny", 1);
            cmdQuery.Parameters.AddWithValue("@typ", 2);
            // Subtype, @wyplata, @typdk and @schemat all follow the sign of kwota, so a zero
            // amount is treated as an incoming payment.
            cmdQuery.Parameters.AddWithValue("@subtyp", (kwota >= 0) ? HM_PN_TYP_BANK_BP : HM_PN_TYP_BANK_BW); // Bank B
            cmdQuery.Parameters.AddWithValue("@rejestr", _rejestrId);
            cmdQuery.Parameters.AddWithValue("@znacznik", 0);
            // _operatorId is never null here, because PerformSendNotifyImplementation stops when
            // no operator is found.
            cmdQuery.Parameters.AddWithValue("@wystawil", _operatorId);
            cmdQuery.Parameters.AddWithValue("@plattyp", System.DBNull.Value);
            cmdQuery.Parameters.AddWithValue("@typdk", typDK);
            cmdQuery.Parameters.AddWithValue("@seria", seria);
            cmdQuery.Parameters.AddWithValue("@okres", dkOkres);
            cmdQuery.Parameters.AddWithValue("@seriadzial", System.DBNull.Value);
            cmdQuery.Parameters.AddWithValue("@data", transaction.TransactionBookingDate.Date);
            cmdQuery.Parameters.AddWithValue("@termin", transaction.TransactionBookingDate.Date);
            cmdQuery.Parameters.AddWithValue("@dkid", System.DBNull.Value);
            // The description is cut to its first 80 characters.
            cmdQuery.Parameters.AddWithValue("@opis", (description.Length > 80) ? description.Substring(0, 80) : description);
            if (khId.HasValue)
                cmdQuery.Parameters.AddWithValue("@khid", khId);
            else
                cmdQuery.Parameters.AddWithValue("@khid", System.DBNull.Value);

            if (adrId.HasValue)
                cmdQuery.Parameters.AddWithValue("@khadid", adrId);
            else
                cmdQuery.Parameters.AddWithValue("@khadid", System.DBNull.Value);

            cmdQuery.Parameters.AddWithValue("@khdzial", 0);
            // @kwota carries the amount in account currency and @wartosc the PLN value. For PLN
            // both are equal and @kurs is 1.
            cmdQuery.Parameters.AddWithValue("@kwota", Convert.ToDouble(kwotaOriginalna));
            cmdQuery.Parameters.AddWithValue("@wyplata", (kwota >= decimal.Zero) ? 0 : 1);
            cmdQuery.Parameters.AddWithValue("@kwotarozl", Convert.ToDouble(0.0m));
            cmdQuery.Parameters.AddWithValue("@stan", 0);
            cmdQuery.Parameters.AddWithValue("@kwotarozlpln", Convert.ToDouble(0.0m));
            cmdQuery.Parameters.AddWithValue("@wartosc", Convert.ToDouble(kwota));
            // PLN is sent as an empty currency code; other currencies are sent upper-cased.
            cmdQuery.Parameters.AddWithValue("@waluta", waluta == "PLN" ? "" : waluta);
            cmdQuery.Parameters.AddWithValue("@kurs", Convert.ToDouble(cena));
            // The enum member is sent as its underlying integer, 0.
            cmdQuery.Parameters.AddWithValue("@typkh", PodmiotTyp.Kontrahent);
            cmdQuery.Parameters.AddWithValue("@exp_fk", 0);
            cmdQuery.Parameters.AddWithValue("@schemat", (kwota >= decimal.Zero) ? SchematKsiegowania.WPLATA_KONTRAHENTA : SchematKsiegowania.WYPLATA_KONTRAHENTOWI);
            cmdQuery.Parameters.AddWithValue("@bufor", 0);
            cmdQuery.Parameters.AddWithValue("@anulowany", 0);
            cmdQuery.Parameters.AddWithValue("@ok", 0);
            // The document starts unsettled, with zero settled amounts and DATE_NULL as its
            // settlement date.
            cmdQuery.Parameters.AddWithValue("@status", (int)(StatusRozliczenia.Nierozliczono));
            cmdQuery.Parameters.AddWithValue("@datarozl", DATE_NULL);
            cmdQuery.Parameters.AddWithValue("@createdBy", _operatorId);
            cmdQuery.Parameters.AddWithValue("@createdDate", DATE_NULL);
            cmdQuery.Parameters.AddWithValue("@modifiedBy", System.DBNull.Value);
            cmdQuery.Parameters.AddWithValue("@modifiedDate", DATE_NULL);
            cmdQuery.Parameters.AddWithValue("@guid", "");
            cmdQuery.Parameters.AddWithValue("@related_fk", 2);
            cmdQuery.Parameters.AddWithValue("@e_status", 0);
            cmdQuery.Parameters.AddWithValue("@accountId", System.DBNull.Value);
            cmdQuery.Parameters.AddWithValue("@spitPayment", 0);
            cmdQuery.Parameters.AddWithValue("@forcesplitpayment", 0);
            cmdQuery.Parameters.AddWithValue("@checkwl", 0);
            cmdQuery.Parameters.AddWithValue("@khIdFk", System.DBNull.Value);
            cmdQuery.Parameters.AddWithValue("@Adnip", "");
            cmdQuery.Parameters.AddWithValue("@Adnazwa", khName);
            cmdQuery.Parameters.AddWithValue("@Admiejscowosc", "");
            cmdQuery.Parameters.AddWithValue("@Adkodpocz", "");
            cmdQuery.Parameters.AddWithValue("@Adulica", "");
            cmdQuery.Parameters.AddWithValue("@Addom", "");
            cmdQuery.Parameters.AddWithValue("@Adlokal", "");
            cmdQuery.Parameters.AddWithValue("@AdidKraju", System.DBNull.Value);
            cmdQuery.Parameters.AddWithValue("@nazwaAdr", "");

            //Department for KSeF, third party data added
            if (_dbVersion >= 2410)
            {
                // These five parameters are added only when _dbVersion is at least 2410, for
                // example '24.10' from GetDBVersion2, and all are sent as NULL.
                cmdQuery.Parameters.AddWithValue("@ksefDepartmentValue", System.DBNull.Value);
                cmdQuery.Parameters.AddWithValue("@surnameThirdParty", System.DBNull.Value);
                cmdQuery.Parameters.AddWithValue("@firstNameThirdParty", System.DBNull.Value);
                cmdQuery.Parameters.AddWithValue("@emailThirdParty", System.DBNull.Value);
                cmdQuery.Parameters.AddWithValue("@telThirdParty", System.DBNull.Value);
            }

            try
            {
                cmdQuery.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Adds the parsed version and the WersjaBazy setting to the message. The caller
                // then rolls back and stops the export.
                throw new Exception($"Błąd: {ex.Message}\r\nWersja bazy:{_dbVersion}\r\nUstawienie bazy:{NotifySettings.WersjaBazy}");
            }
            int pnId = 0;
            // The new id is read from the output parameter when the procedure returned a non-NULL
            // value.
            if (!Convert.IsDBNull(cmdQuery.Parameters["@id"].Value))
            {
                pnId = Convert.ToInt32(cmdQuery.Parameters["@id"].Value);
            }

            // 3. Cofnij uprawnienia
            cmdQuery = conn.CreateCommand();
            cmdQuery.Transaction = trans;
            cmdQuery.CommandType = CommandType.Text;
            cmdQuery.CommandText = "REVERT";
            cmdQuery.ExecuteNonQuery();
        }

        protected override void PerformSendNotifyImplementation()
        {
            // The version is read first because the insert reads _dbVersion when building the
            // procedure call.
            _dbVersion = GetDBVersion2();

            _operatorId = GetOperatorId();
            // A missing operator stops the export before any connection is held open for inserts.
            if (!_operatorId.HasValue)
            {
                throw new Exception($"Nie znaleziono loginu użytkownika o nazwie '{NotifySettings.OperatorNazwa}' w tabeli [SSCommon].[STUsers].");
            }

            int? rejestrId = GetRejestrOperacjiId();
            // A missing register stops the export; its id is passed to every insert as @rejestr.
            if (!rejestrId.HasValue)
            {
                throw new Exception($"Nieprawidłowe określenie rejestru.\r\nSprawdź wpisany kod rejestru ({NotifySettings.RejestrOperacjiKod})");
            }

            // Both BW and BP document types, with their sBW and sBP series, must exist and be
            // active before any insert, because the insert chooses between them by sign.
            var typPlatnosciDokumentuBW = VerifyTypPlatnosciDokumentu(HM_PN_TYP_BANK_BW, HM_TD_KOD_BW, "sBW");
            if (!typPlatnosciDokumentuBW.HasValue)
            {
                throw new Exception($"Nieprawidłowe określenie typu lub serii dokumentu płatności - 'BW'");
            }

            var typPlatnosciDokumentuBP = VerifyTypPlatnosciDokumentu(HM_PN_TYP_BANK_BP, HM_TD_KOD_BP, "sBP");
            if (!typPlatnosciDokumentuBP.HasValue)
            {
                throw new Exception($"Nieprawidłowe określenie typu lub serii dokumentu płatności - 'BP'");
            }

            // One connection serves all inserts, and each queued transaction gets its own SQL
            // transaction on it.
            using (SqlConnection conn = new SqlConnection(GetConnectionString()))
            {
                conn.Open();

                SqlTransaction trans = null;
                int count = 0;
                while (queue.Count > 0)
                {
                    // Peek is used instead of Dequeue, so the transaction leaves the queue only
                    // after its commit and a failed one stays at the head for the next run.
                    ITransaction transaction = queue.Peek();

                    try
                    {
                        trans = conn.BeginTransaction();

                        InsertTransactionV2020_5AndAbove(conn, trans, rejestrId.Value, transaction);

                        trans.Commit();
                        // Clearing trans marks the commit as done, so an exception from the status
                        // update below does not try to roll back a committed transaction.
                        trans = null;
                        queue.Dequeue();
                        count++;

                        // The status and group update runs after the commit. If it throws, the
                        // committed document remains and the exception still ends the export.
                        UpdateTransactionGroupAndStatusAndNote(
                            transaction,
                            NotifySettings.AssignStatusNameAfterImport,
                            NotifySettings.AssignGroupNameAfterImport);
                    }
                    catch (Exception)
                    {
                        try
                        {
                            // trans is null when the failure happened after the commit.
                            if (trans != null)
                            {
                                trans.Rollback();
                            }
                        }
                        catch (Exception ex2)
                        {
                            // A failed rollback is reported as a toast, and the original exception
                            // is still rethrown.
                            PostToastNotificationEventArgs args = new PostToastNotificationEventArgs();
                            args.Title = GateName;
                            args.Message = "Nieudana próba wycofania operacji: " + ex2.Message;
                            OnPostToastNotification(args);
                        }
                        // Rethrowing ends the loop at the first failure. Later transactions stay
                        // queued and no summary toast is sent.
                        throw;
                    }
                }

                // Reached only after the loop has emptied the queue, and reports how many
                // transactions were committed in this run.
                PostToastNotificationEventArgs argsFinal = new PostToastNotificationEventArgs();
                argsFinal.Title = GateName;
                argsFinal.Message = $"Eksport zakończony.\r\nIlość zapisanych operacji: {count}.\r\nW kolejce: {queue.Count}.";
                OnPostToastNotification(argsFinal);
            }
        }
    }
}
