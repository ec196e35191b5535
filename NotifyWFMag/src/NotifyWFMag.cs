/*
 * Exports queued bank transactions into a SQL Server accounting database as financial documents.
 * PerformSendNotifyImplementation opens one connection and checks the program version. It then
 * resolves the company's own bank account, user and employee in a short setup transaction, and
 * feeds each queued transaction to InsertTransaction inside its own SQL transaction.
 * InsertTransaction runs a chain of payer lookups enabled by NotifySettings, each tried only while
 * no payer id is known, with a technical account as the last resort. It then creates the document
 * header, either settles it against a matched settlement record or adds a position, and finally
 * sums and approves the document. The fields _idFirmy, _idUzytkownika and _idPracownika are filled
 * during setup and read by the later queries, and most lookups treat more than one match as no
 * match.
 */
using dorvaRel.Base.Helpers;
using IAccount;
using INotify;
using INotify.Events;
using INotify.StatementExportNotify;
using ITransaction;
using ITransaction.Extensions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace dorvaRel
{
    /// <summary>
    /// Export gateway built on StatementExportNotifyBase, which supplies the transaction queue, the
    /// _a account data and the text-parsing helpers called without qualification here. The two
    /// INotify events at the end are forwarded to this class's own events, so interface subscribers
    /// receive the toasts posted during export.
    /// </summary>
    public class NotifyWFMag : StatementExportNotifyBase, INotify4
    {
        /// <summary>
        /// Reference date for GetDateTimeAsNumber, which counts days from here and adds
        /// DATE_SYS_OFFSET, so DATE_SYS itself maps to 36163 and the next day to 36164.
        /// </summary>
        static readonly DateTime DATE_SYS = new DateTime(1900, 01, 01, 0, 0, 0, 0);

        /// <summary>
        /// Kind of entity a payer id refers to; it selects the account table searched by
        /// GetPodmiotIdByAccountNumber and is turned into a one-letter code by TypPlatnikaToString,
        /// which switches on the names, not on the numeric values.
        /// </summary>
        private enum TypPlatnika
        {
            Kontrahent = 107, // k
            Pracownik = 112, // p
            Urzad = 117 // u
        }

        private enum OkresNumeracji
        {
            Ciagly = 0,
            Roczny = 1,
            Miesieczny = 2,
            Dzienny = 3
        }

        /// <summary>
        /// Company id taken from the matched own bank account in GetOwnRachId; it stays 0 until
        /// then, so every company-filtered lookup has to run after that call or it finds nothing.
        /// </summary>
        private int _idFirmy = 0;
        /// <summary>
        /// User id found by GetUzytkownikId and passed as the user and session id to the stored
        /// procedures; GetUzytkownikId throws instead of leaving it null, so an export never
        /// reaches InsertTransaction without it.
        /// </summary>
        private int? _idUzytkownika = null;
        private int? _idPracownika = null;
        /// <summary>
        /// Day number added in GetDateTimeAsNumber to the day count since DATE_SYS.
        /// </summary>
        const int DATE_SYS_OFFSET = 36163;

        public NotifyWFMag()
        {
            // Start from default settings so Configure and the export can read NotifySettings
            // before anything has been loaded into it.
            NotifySettings = new NotifySettings();
        }

        public override string GateName
        {
            // Used as the caption of message boxes and the title of toast notifications raised by
            // this class.
            get { return "Eksport wyciągów do WAPRO Mag"; }
        }

        public override string GateVer
        {
            get { return "8.3"; }
        }

        /// <summary>
        /// All options read during export come from this object, including the connection data, the
        /// lookup switches, the document masks and the settlement switches.
        /// </summary>
        public NotifySettings NotifySettings { get; set; }

        /// <summary>
        /// Filters transactions before they are queued: a zero or positive amount counts as a
        /// credit and a negative one as a debit. For example, with ImportCreditTransactions off an
        /// amount of 0.00 is dropped, while -5.00 is queued only when ImportDebitTransactions is
        /// on.
        /// </summary>
        public override void AddTransaction(ITransaction.ITransaction t)
        {
            if (!NotifySettings.ImportCreditTransactions && t.TransactionAmount >= 0)
                return;
            if (!NotifySettings.ImportDebitTransactions && t.TransactionAmount < 0)
                return;
            base.AddTransaction(t);
        }

        /// <summary>
        /// Shows the settings form modally and disposes it when it closes; the form is given this
        /// instance rather than a copy of the settings.
        /// </summary>
        public override void Configure(object o)
        {
            using (FormNotifySettings form = new FormNotifySettings(this))
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Opens a connection built from the current settings and runs a count against
        /// RACHUNEK_FIRMY, so both the login and the presence of that table are checked. A failure
        /// of any kind is shown in a message box and reported as false instead of propagating.
        /// </summary>
        public bool TestConnectivity()
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(GetConnectionString()))
                {
                    conn.Open();
                    SqlCommand cmd = conn.CreateCommand();
                    // The command timeout comes from its own setting, separate from the connect
                    // timeout in the connection string.
                    cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                    cmd.CommandText = "SELECT COUNT(*) FROM [RACHUNEK_FIRMY]";
                    cmd.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception ex)
            {
                // The exception text is shown to the user, and the method then falls through to
                // return false.
                MsgBox("WF-MAG: Błąd połączenia z bazą danych:\r\n" + ex.Message);
            }
            return false;
        }

        #region Override methods

        /// <summary>
        /// Uses no owner window, GateName as the caption and the Information icon, even when the
        /// text reports an error.
        /// </summary>
        public void MsgBox(string msg)
        {
            MessageBox.Show(null, msg, GateName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Builds the connection string from NotifySettings.DatabaseConnectivity and is called both
        /// by TestConnectivity and by the export.
        /// </summary>
        protected override string GetConnectionString()
        {
            SqlConnectionStringBuilder cb = new SqlConnectionStringBuilder();
            cb.DataSource = NotifySettings.DatabaseConnectivity.Host;
            cb.InitialCatalog = NotifySettings.DatabaseConnectivity.Database;
            // An empty login switches to Windows authentication; user id and password are still
            // assigned, and SqlClient ignores them while IntegratedSecurity is true.
            cb.IntegratedSecurity = String.IsNullOrEmpty(NotifySettings.DatabaseConnectivity.UserLogin);
            cb.UserID = NotifySettings.DatabaseConnectivity.UserLogin;
            cb.Password = NotifySettings.DatabaseConnectivity.UserPassword;
            cb.ConnectTimeout = NotifySettings.DatabaseConnectivity.ConnectionTimeout;
            return cb.ConnectionString;
        }

        /// <summary>
        /// Reads the stored version of the first program whose upper-cased name contains prgNazwa.
        /// The search text itself is not upper-cased here, so callers pass it in upper case, as the
        /// export does with "MAG".
        /// </summary>
        private string GetPrgVersion(SqlConnection conn, string prgNazwa)
        {
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = @"
SELECT 
      [PRGWER]
FROM 
	[WAPRODBSTATE]
WHERE
	(UPPER([PRGNAZWA]) LIKE @PRGNAZWA)
";
            // Wrapping the name in percent signs turns the LIKE into a contains test.
            cmd.Parameters.AddWithValue("@PRGNAZWA", "%" + prgNazwa + "%");
            object o = cmd.ExecuteScalar();
            // No row, a NULL or a non-string value all give an empty string, which the export then
            // fails to parse because it takes a three-character substring.
            return o as string ?? "";
        }

        /// <summary>
        /// Finds the active company account whose country code plus number, with spaces removed,
        /// equals the configured import account with spaces removed, in the account's currency.
        /// Besides returning the account id it sets _idFirmy, which the later queries depend on.
        /// </summary>
        private int GetOwnRachId(SqlConnection conn, SqlTransaction trans)
        {
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
            cmd.Transaction = trans;
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = @"
SELECT 
    [ID_RACHUNKU],
    [ID_FIRMY],
    [SYM_WALUTY]
FROM 
    [RACHUNEK_FIRMY]
WHERE 
    (REPLACE(COALESCE(LK,'') + NUMER_RACHUNKU,' ','')=@IBAN) AND 
    (SYM_WALUTY=@SYM_WALUTY) AND 
    (AKTYWNY=1)
";
            // Only spaces are removed, so a setting of "12 3456 7890" matches LK "12" with number
            // "3456 7890"; a leading letter prefix is kept and has to be part of LK to match.
            string iban = NotifySettings.ImportAccountNo.Replace(" ", "");
            cmd.Parameters.AddWithValue("@IBAN", iban);
            // The currency is upper-cased so it compares with the stored currency symbol
            // regardless of how the account reports it.
            cmd.Parameters.AddWithValue("@SYM_WALUTY", _a.AccountCurrency.ToUpper());
            int? ownRachId = null;
            using (SqlDataReader result = cmd.ExecuteReader())
            {
                // Only the first matching row is used; further matches are ignored.
                if (result.Read())
                {
                    ownRachId = Convert.ToInt32(result["ID_RACHUNKU"]);
                    _idFirmy = Convert.ToInt32(result["ID_FIRMY"]);
                }
            }
            // No active account in that currency means no company id, so the export stops here
            // before any document is created.
            if (ownRachId == null)
            {
                throw new Exception(String.Format("Brak pasującej definicji aktywnego rachunku {1} o numerze {0} w bazie programu WF-MAG.", NotifySettings.ImportAccountNo, _a.AccountCurrency));
            }
            return ownRachId.Value;
        }

        /// <summary>
        /// Resolves the financial document type whose signature equals sygnatura within the given
        /// company. InsertTransaction passes the first two characters of the chosen numbering mask,
        /// so the mask has to start with an existing type signature or the transaction fails.
        /// </summary>
        private int GetTypDokumentuFinId(SqlConnection conn, SqlTransaction trans, string sygnatura, int idFirmy)
        {
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
            cmd.Transaction = trans;
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = @"
SELECT [ID_TYPU]      
  FROM [TYP_DOKUMENTU_FINANSOWEGO]
  WHERE ([SYGNATURA] = @SYGNATURA) AND ([ID_FIRMY] = @ID_FIRMY)
";
            cmd.Parameters.AddWithValue("@SYGNATURA", sygnatura);
            cmd.Parameters.AddWithValue("@ID_FIRMY", idFirmy);
            int? dokTypId = null;
            using (SqlDataReader result = cmd.ExecuteReader())
            {
                if (result.Read())
                {
                    dokTypId = Convert.ToInt32(result["ID_TYPU"]);
                }
            }
            // A missing type definition throws, and the caller rolls back that transaction's SQL
            // transaction.
            if (dokTypId == null)
            {
                throw new Exception(String.Format("Brak definicji dokumentu finansowego o sygnaturze {0}.", sygnatura));
            }
            return dokTypId.Value;
        }

        /// <summary>
        /// Looks up the configured user by either the name column or the identifier column and
        /// stores the id in _idUzytkownika; ExecuteScalar takes the first column of the first row,
        /// so with several matches the first one wins.
        /// </summary>
        private void GetUzytkownikId(SqlConnection conn, SqlTransaction trans)
        {
            // Reset first so that an id from an earlier run cannot survive a failed lookup.
            _idUzytkownika = null;
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
            cmd.Transaction = trans;
            cmd.CommandText = @"
SELECT 
    [ID_UZYTKOWNIKA] 
FROM 
    [UZYTKOWNIK]
WHERE 
    (NAZWA=@Nazwa) OR (IDENTYFIKATOR=@Nazwa)";
            cmd.CommandType = System.Data.CommandType.Text;
            string uzyt_nazwa = NotifySettings.UzytkownikNazwa;
            cmd.Parameters.AddWithValue("@Nazwa", uzyt_nazwa);
            object idUzytkownika = cmd.ExecuteScalar();
            if (idUzytkownika != null)
                _idUzytkownika = Convert.ToInt32(idUzytkownika);
            // Throwing here aborts the export during setup, because the stored procedures later
            // need a user id.
            if (_idUzytkownika == null)
            {
                throw new Exception(String.Format("Nie znaleziono użytkownika o nazwie '{0}' w tabeli [UZYTKOWNIK].", uzyt_nazwa));
            }
        }

        /// <summary>
        /// Optionally resolves the configured employee within the current company. The name must
        /// equal either "surname firstname" or "firstname surname" built from NAZWISKO and IMIE_1
        /// with one space, so this needs _idFirmy from GetOwnRachId first.
        /// </summary>
        private void GetPracownikId(SqlConnection conn, SqlTransaction trans)
        {
            _idPracownika = null;
            // With no employee name configured the id stays null and no query runs.
            if (!String.IsNullOrEmpty(NotifySettings.PracownikNazwa))
            {
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                cmd.Transaction = trans;
                cmd.CommandText = @"
SELECT 
    [ID_PRACOWNIKA] 
FROM
    [PRACOWNIK]
WHERE 
    ([ID_FIRMY] = @ID_FIRMY) 
AND
    (([NAZWISKO] + ' ' + [IMIE_1] = @Nazwa) OR ([IMIE_1] + ' ' + [NAZWISKO] = @Nazwa))
";
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);
                string prac_nazwa = NotifySettings.PracownikNazwa;
                cmd.Parameters.AddWithValue("@Nazwa", prac_nazwa);
                object idPracownika = cmd.ExecuteScalar();
                if (idPracownika != null)
                    _idPracownika = Convert.ToInt32(idPracownika);
                // A name that is configured but not found is an error rather than a silent
                // fallback to no employee.
                if (_idPracownika == null)
                {
                    throw new Exception(String.Format("Nie znaleziono pracownika o nazwie (nazwisko imię) '{0}' w tabeli [PRACOWNIK] dla firmy o id: {1}.", prac_nazwa, _idFirmy));
                }
            }
        }

        /// <summary>
        /// Finds a contractor by partner name: the name fragments become OR-joined LIKE conditions
        /// on kolumnaNazwa, and each returned row must then contain all fragments of partnerName in
        /// that column. Exactly one passing row gives its payer id; two give null. podmiotTyp is
        /// always Kontrahent.
        /// </summary>
        private void GetKontrahentIdByCompanyName(SqlConnection conn, SqlTransaction trans, string partnerName, string kodPocztowy, string kolumnaNazwa, out int? idPlatnika, out TypPlatnika podmiotTyp)
        {
            idPlatnika = null;
            podmiotTyp = TypPlatnika.Kontrahent;
            List<string> companyParts = GetPossibleLIKEFragmentsForCompanyName(partnerName, kolumnaNazwa, false);
            if (companyParts.Count > 0)
            {
                // The fragments are inserted into the SQL text as they are, so they must already
                // be complete conditions on the name column.
                string companyLIKE = String.Join(" OR ", companyParts);
                string nazwa = "";
                // The postal-code pass runs only when a postal code was extracted from the
                // description.
                if ((idPlatnika == null) && (!String.IsNullOrEmpty(kodPocztowy)))
                {
                    SqlCommand cmd = conn.CreateCommand();
                    cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                    cmd.Transaction = trans;
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = @"
SELECT 
    [ID_KONTRAHENTA],
    [ID_PLATNIKA],
    [NAZWA],
    [NAZWA_PELNA]
FROM 
    [KONTRAHENT] 
WHERE 
(" + companyLIKE + @") 
AND 
    (KOD_POCZTOWY=@KOD_POCZTOWY) 
AND
    (ID_FIRMY=@ID_FIRMY)
";
                    cmd.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);
                    cmd.Parameters.AddWithValue("@KOD_POCZTOWY", kodPocztowy);
                    using (SqlDataReader result = cmd.ExecuteReader())
                    {
                        while (result.Read())
                        {
                            // Reads whichever name column the caller chose; the SELECT returns
                            // both NAZWA and NAZWA_PELNA so that either column name works here.
                            nazwa = result[kolumnaNazwa] as string ?? "";
                            if (IsPartnerNameContainsAllFragmentsFromCompanyName(partnerName, nazwa))
                            {
                                // czy 2 kontrahentów?
                                if (idPlatnika != null)
                                {
                                    // A second passing row makes the match ambiguous; after the
                                    // break the id is null, so the wider search without postal
                                    // code below runs and usually hits the same two rows again.
                                    idPlatnika = null;
                                    break; // exit
                                }
                                else
                                {
                                    idPlatnika = Convert.ToInt32(result["ID_PLATNIKA"]);
                                }
                            }
                        }
                    }
                }
                // w przypadku braku wyniku uwzglęniając KOD_POCZTOWY - szukać bez niego.
                if (idPlatnika == null)
                {
                    SqlCommand cmd = conn.CreateCommand();
                    cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                    cmd.Transaction = trans;
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = @"
SELECT 
    [ID_KONTRAHENTA],
    [ID_PLATNIKA],
    [NAZWA],
    [NAZWA_PELNA]
FROM 
    [KONTRAHENT] 
WHERE 
    (" + companyLIKE + @") 
AND 
    (ID_FIRMY=@ID_FIRMY)
";
                    cmd.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);
                    using (SqlDataReader result = cmd.ExecuteReader())
                    {
                        while (result.Read())
                        {
                            nazwa = result[kolumnaNazwa] as string ?? "";
                            if (IsPartnerNameContainsAllFragmentsFromCompanyName(partnerName, nazwa))
                            {
                                // czy 2 kontrahentów?
                                if (idPlatnika != null)
                                {
                                    // Ambiguity in the wide search is final: the method returns
                                    // with a null id.
                                    idPlatnika = null;
                                    return; // exit
                                }
                                else
                                {
                                    idPlatnika = Convert.ToInt32(result["ID_PLATNIKA"]);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds a contractor whose login column equals one of the candidate symbols taken from the
        /// payment details. The candidates are comma-joined into an IN list inside the SQL text, so
        /// each must already be a quoted SQL literal. Exactly one row is needed for a result.
        /// </summary>
        private void GetKontrahentIdBySymbol(SqlConnection conn, SqlTransaction trans, string paymentDetails, out int? idPlatnika, out TypPlatnika podmiotTyp)
        {
            idPlatnika = null;
            podmiotTyp = TypPlatnika.Kontrahent;
            List<string> companyParts = GetPossibleFragmentsForCompanySymbol(paymentDetails, false);
            if (companyParts.Count > 0)
            {
                string companySymbolIn = String.Join(",", companyParts);
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = String.Format(@"
SELECT 
    [ID_KONTRAHENTA],
    [ID_PLATNIKA]
FROM 
    [KONTRAHENT] 
WHERE 
    ([LOGIN_ALLEGRO] IN ({0})) 
AND
    (ID_FIRMY=@ID_FIRMY)
", companySymbolIn);
                cmd.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);
                using (SqlDataReader result = cmd.ExecuteReader())
                {
                    // The first row supplies the id; a second row makes the match ambiguous and
                    // resets it to null.
                    if (result.Read())
                    {
                        idPlatnika = Convert.ToInt32(result["ID_PLATNIKA"]);
                        podmiotTyp = TypPlatnika.Kontrahent;
                        // czy 2 kontrahentów?
                        if (result.Read())
                        {
                            idPlatnika = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds a contractor whose tax number, with dashes and spaces removed in the database, is
        /// one of the candidates from the payment details. The candidates go into an IN list as
        /// literals, and as with the symbol search only a single matching row is accepted.
        /// </summary>
        private void GetKontrahentIdByNIP(SqlConnection conn, SqlTransaction trans, string paymentDetails, out int? idPlatnika, out TypPlatnika podmiotTyp)
        {
            idPlatnika = null;
            podmiotTyp = TypPlatnika.Kontrahent;
            List<string> companyParts = GetPossibleFragmentsForCompanyNIP(paymentDetails, true);
            if (companyParts.Count > 0)
            {
                string companyNipIn = String.Join(",", companyParts);
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = String.Format(@"
SELECT 
    [ID_KONTRAHENTA],
    [ID_PLATNIKA]
FROM 
    [KONTRAHENT] 
WHERE 
    (REPLACE(REPLACE(NIP,'-',''),' ','') IN ({0})) 
AND
    (ID_FIRMY=@ID_FIRMY)
", companyNipIn);
                cmd.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);
                using (SqlDataReader result = cmd.ExecuteReader())
                {
                    if (result.Read())
                    {
                        idPlatnika = Convert.ToInt32(result["ID_PLATNIKA"]);
                        podmiotTyp = TypPlatnika.Kontrahent;
                        // czy 2 kontrahentów?
                        if (result.Read())
                        {
                            idPlatnika = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds a contractor by first name and surname in NAZWA_PELNA. The first pass ignores the
        /// postal code and needs exactly one row. Only when it finds none or several, and a postal
        /// code is known, does a second pass narrow the same patterns to that postal code.
        /// </summary>
        private void GetKontrahentIdByPersonalData(SqlConnection conn, SqlTransaction trans, string imie, string nazwiskoPo, string nazwiskoPrzed, string kodPocztowy, out int? idPlatnika, out TypPlatnika podmiotTyp)
        {
            idPlatnika = null;
            podmiotTyp = TypPlatnika.Kontrahent;
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
            cmd.Transaction = trans;
            cmd.CommandText = @"
SELECT 
[ID_KONTRAHENTA],
[ID_PLATNIKA],
[NAZWA_PELNA]
FROM [KONTRAHENT] 
WHERE 
(  (NAZWA_PELNA LIKE @ImieNazwisko) OR (NAZWA_PELNA LIKE @NazwiskoImie) OR (NAZWA_PELNA LIKE @ImieNazwisko2) OR (NAZWA_PELNA LIKE @NazwiskoImie2)  ) 
AND
(ID_FIRMY=@ID_FIRMY)
";
            cmd.CommandType = System.Data.CommandType.Text;
            // The four patterns cover both name orders for both surname variants; for first name A
            // and surname B the first two are "%A B%" and "%B A%".
            cmd.Parameters.AddWithValue("@ImieNazwisko", "%" + imie + " " + nazwiskoPo + "%");
            cmd.Parameters.AddWithValue("@NazwiskoImie", "%" + nazwiskoPo + " " + imie + "%");
            cmd.Parameters.AddWithValue("@ImieNazwisko2", "%" + imie + " " + nazwiskoPrzed + "%");
            cmd.Parameters.AddWithValue("@NazwiskoImie2", "%" + nazwiskoPrzed + " " + imie + "%");
            cmd.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);
            using (SqlDataReader result = cmd.ExecuteReader())
            {
                if (result.Read())
                {
                    idPlatnika = Convert.ToInt32(result["ID_PLATNIKA"]);
                    // czy 2 kontrahentów?
                    if (result.Read())
                    {
                        idPlatnika = null;
                    }
                }
            }
            // z KOD_POCZTOWY ?
            if ((idPlatnika == null) && (!String.IsNullOrEmpty(kodPocztowy)))
            {
                cmd = conn.CreateCommand();
                cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                cmd.Transaction = trans;
                cmd.CommandText = @"
SELECT 
[ID_KONTRAHENTA],
[ID_PLATNIKA],
[NAZWA_PELNA]
FROM [KONTRAHENT] 
WHERE 
(  (NAZWA_PELNA LIKE @ImieNazwisko) OR (NAZWA_PELNA LIKE @NazwiskoImie) OR (NAZWA_PELNA LIKE @ImieNazwisko2) OR (NAZWA_PELNA LIKE @NazwiskoImie2)  ) 
AND
(KOD_POCZTOWY=@KOD_POCZTOWY)
AND
(ID_FIRMY=@ID_FIRMY)
";
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Parameters.AddWithValue("@ImieNazwisko", "%" + imie + " " + nazwiskoPo + "%");
                cmd.Parameters.AddWithValue("@NazwiskoImie", "%" + nazwiskoPo + " " + imie + "%");
                cmd.Parameters.AddWithValue("@ImieNazwisko2", "%" + imie + " " + nazwiskoPrzed + "%");
                cmd.Parameters.AddWithValue("@NazwiskoImie2", "%" + nazwiskoPrzed + " " + imie + "%");
                cmd.Parameters.AddWithValue("@KOD_POCZTOWY", kodPocztowy);
                cmd.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);
                using (SqlDataReader result = cmd.ExecuteReader())
                {
                    if (result.Read())
                    {
                        idPlatnika = Convert.ToInt32(result["ID_PLATNIKA"]);
                        // czy 2 kontrahentów?
                        if (result.Read())
                        {
                            idPlatnika = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds a contractor by the address extracted from the description. The address is used as
        /// a LIKE pattern without added wildcards, so it matches equal addresses, except that an
        /// underscore in it matches any single character.
        /// </summary>
        private void GetKontrahentIdByEmail(SqlConnection conn, SqlTransaction trans, string email, out int? idPlatnika, out TypPlatnika podmiotTyp)
        {
            idPlatnika = null;
            podmiotTyp = TypPlatnika.Kontrahent;
            if (!String.IsNullOrEmpty(email))
            {
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"
SELECT 
    [ID_KONTRAHENTA],
    [ID_PLATNIKA]    
FROM 
    [KONTRAHENT] 
WHERE 
    ([ADRES_EMAIL] LIKE @ADRES_EMAIL) 
AND
    (ID_FIRMY=@ID_FIRMY)
";
                cmd.Parameters.AddWithValue("@ADRES_EMAIL", email);
                cmd.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);
                using (SqlDataReader result = cmd.ExecuteReader())
                {
                    // As in the other contractor lookups, a second row cancels the match.
                    if (result.Read())
                    {
                        idPlatnika = Convert.ToInt32(result["ID_PLATNIKA"]);
                        // czy 2 kontrahentów?
                        if (result.Read())
                        {
                            idPlatnika = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resolves an account number to its active account row and owner for the given entity
        /// kind. It returns the account id, puts the owner id in idPodmiotu and, through ref,
        /// replaces numerRachunku with the stored NUMER_RACHUNKU. An empty number leaves everything
        /// null and unchanged.
        /// </summary>
        private int? GetPodmiotIdByAccountNumber(SqlConnection conn, SqlTransaction trans, ref string numerRachunku, TypPlatnika podmiotTyp, out int? idPodmiotu)
        {
            idPodmiotu = null;
            int? idRachunku = null;
            if (!String.IsNullOrEmpty(numerRachunku))
            {
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                // Each entity kind has its own account table; only the contractor and employee
                // queries filter by company, while the office query searches all offices.
                if (podmiotTyp == TypPlatnika.Kontrahent)
                {
                    cmd.CommandText = @"
SELECT
rk.[ID_RACHUNKU],
k.[ID_KONTRAHENTA] AS ENTITY_ID,
rk.NUMER_RACHUNKU
FROM 
[RACHUNEK_KONTRAHENTA] rk 
INNER JOIN
[KONTRAHENT] k ON (rk.ID_KONTRAHENTA = k.ID_KONTRAHENTA) AND (k.ID_FIRMY=@ID_FIRMY)
WHERE
(rk.AKTYWNY = 1) AND
( 
(REPLACE(REPLACE(ISNULL(rk.LK,'') + rk.NUMER_RACHUNKU,' ',''),'-','')=@NumerRachunku) OR
(REPLACE(REPLACE(rk.NUMER_RACHUNKU,' ',''),'-','')=@NumerRachunku)
)
";
                }
                else if (podmiotTyp == TypPlatnika.Pracownik)
                {
                    cmd.CommandText = @"
SELECT
rp.[ID_RACHUNKU],
p.[ID_PRACOWNIKA] AS ENTITY_ID,
rp.NUMER_RACHUNKU
FROM 
[RACHUNEK_PRACOWNIKA] rp 
INNER JOIN
[PRACOWNIK] p ON (rp.ID_PRACOWNIKA = p.ID_PRACOWNIKA) AND (p.ID_FIRMY=@ID_FIRMY)
WHERE
(rp.AKTYWNY = 1) AND
( 
(REPLACE(REPLACE(ISNULL(rp.LK,'') + rp.NUMER_RACHUNKU,' ',''),'-','')=@NumerRachunku) OR
(REPLACE(REPLACE(rp.NUMER_RACHUNKU,' ',''),'-','')=@NumerRachunku)
)
";
                }
                else if (podmiotTyp == TypPlatnika.Urzad)
                {
                    cmd.CommandText = @"
SELECT
ru.[ID_RACHUNKU],
u.[ID_URZEDU] AS ENTITY_ID,
ru.NUMER_RACHUNKU
FROM 
[RACHUNEK_URZEDU] ru
INNER JOIN
[URZEDY] u ON (ru.ID_URZEDU = u.ID_URZEDU)
WHERE
(ru.AKTYWNY = 1) AND
(
(REPLACE(REPLACE(ISNULL(ru.LK,'') + ru.NUMER_RACHUNKU,' ',''),'-','')=@NumerRachunku) OR
(REPLACE(REPLACE(ru.NUMER_RACHUNKU,' ',''),'-','')=@NumerRachunku)
)
";
                }
                // Spaces and dashes are removed on both sides, and the database side is compared
                // both with and without LK. For example, "12 3456-7890" becomes "1234567890",
                // which matches LK "12" with number "34567890"; numerRachunku then becomes
                // "34567890".
                cmd.Parameters.AddWithValue("@NumerRachunku", numerRachunku.Replace(" ", "").Replace("-",""));
                cmd.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);
                using (SqlDataReader result = cmd.ExecuteReader())
                {
                    // The first matching row is taken without an ambiguity check.
                    if (result.Read())
                    {
                        idPodmiotu = Convert.ToInt32(result["ENTITY_ID"]);
                        idRachunku = Convert.ToInt32(result["ID_RACHUNKU"]);
                        // The stored form, without LK, is what later goes to the document as the
                        // payer's account.
                        numerRachunku = result["NUMER_RACHUNKU"] as string ?? "";
                    }
                }
            }
            return idRachunku;
        }

        /// <summary>
        /// Identifies the contractor from settlement records of the last IdentifyMaxPeriodInDays
        /// days, measured back from today rather than from the booking date. It tries three stages
        /// in turn, each only while no id is known: the KSeF id, the document number, and then
        /// every document number found in the description.
        /// </summary>
        private void GetKontrahentIdByNumerDokumentuOrNumerKSeF(SqlConnection conn, SqlTransaction trans, string numerKSeF, string nrDokumentu, string paymentDetails, out int? kontrahentId, out int? kontrahentKod, out TypPlatnika podmiotTyp)
        {
            kontrahentId = null;
            kontrahentKod = null;
            podmiotTyp = TypPlatnika.Kontrahent;
            // szukaj za pomocą numeru KSeF faktury z odpowiednim okresem tolerancji daty.
            if ((kontrahentId == null) && (!String.IsNullOrEmpty(numerKSeF)))
            {
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;

                cmd.CommandText = @"
 SELECT
    v.ID_KONTRAHENTA,
    k.KOD_KONTRAHENTA,
    TYP_KARTOTEKI,
    SYMBOL,
    NR_DOK,
    KWOTA,
    POZOSTALO,
    SYM_WALUTY,
    STRONA,
    RODZAJ,
    ID_ROZRACHUNKU  
 FROM 
    rozrachunek_mag_v v
 INNER JOIN 
    [KONTRAHENT] k 
ON 
    (v.ID_KONTRAHENTA = k.ID_KONTRAHENTA)
WHERE
    (v.ID_FIRMY = @ID_FIRMY) 
AND 
    (TYP_KARTOTEKI = 'k') 
AND
    ((LEN(KSEF_ID)>0) AND (KSEF_ID = @numerKSeF)) 
AND
    (DATA_DOK >= @DATA_DOK)
";

                cmd.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);
                cmd.Parameters.AddWithValue("@numerKSeF", numerKSeF);
                // With IdentifyMaxPeriodInDays 30, @DATA_DOK is the day number of the date 30 days
                // before today, compared with the numeric DATA_DOK of the settlement.
                cmd.Parameters.AddWithValue("@DATA_DOK", GetDateTimeAsNumber(DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays)));
                using (SqlDataReader result = cmd.ExecuteReader())
                {
                    if (result.Read())
                    {
                        kontrahentId = Convert.ToInt32(result["ID_KONTRAHENTA"]);
                        // The code is kept only when the column holds a boxed int; any other value
                        // type gives null without an error.
                        kontrahentKod = result["KOD_KONTRAHENTA"] as int?;
                        // czy 2 kontrahentów?
                        if (result.Read())
                        {
                            kontrahentId = null;
                        }
                    }
                }
            }
            // szukaj za pomocą nr dokumentu z odpowiednim okresem tolerancji daty.
            if ((kontrahentId == null) && (!String.IsNullOrEmpty(nrDokumentu)))
            {
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;

                cmd.CommandText = @"
 SELECT
    v.ID_KONTRAHENTA,
    k.KOD_KONTRAHENTA,
    TYP_KARTOTEKI,
    SYMBOL,
    NR_DOK,
    KWOTA,
    POZOSTALO,
    SYM_WALUTY,
    STRONA,
    RODZAJ,
    ID_ROZRACHUNKU  
 FROM 
    rozrachunek_mag_v v
 INNER JOIN 
    [KONTRAHENT] k 
ON 
    (v.ID_KONTRAHENTA = k.ID_KONTRAHENTA)
WHERE
    (v.ID_FIRMY = @ID_FIRMY) 
AND 
    (TYP_KARTOTEKI = 'k') 
AND
    ((LEN(NR_DOK)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(NR_DOK,' ',''),'-',''),'/',''),'\',''),'_','') = @NR_DOK)) 
AND
    (DATA_DOK >= @DATA_DOK)
";

                cmd.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);
                // The SQL side removes spaces, '-', '/', '\' and '_' from NR_DOK, so the value
                // passed here must be stripped the same way for the equality to hit.
                cmd.Parameters.AddWithValue("@NR_DOK", StripNumerDokumentuFinansowego(nrDokumentu));
                cmd.Parameters.AddWithValue("@DATA_DOK", GetDateTimeAsNumber(DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays)));
                using (SqlDataReader result = cmd.ExecuteReader())
                {
                    if (result.Read())
                    {
                        kontrahentId = Convert.ToInt32(result["ID_KONTRAHENTA"]);
                        kontrahentKod = result["KOD_KONTRAHENTA"] as int?;
                        // czy 2 kontrahentów?
                        if (result.Read())
                        {
                            kontrahentId = null;
                        }
                    }
                }
            }
            // sprawdź czy opis nalezy _nadal_ do jednego kontrahenta z tolerancją okresu.
            // pobierzmy wszystkie możliwe num_dok z opisu i pobierzmy dla nich rozrachunki. 
            // jeżeli ich zbiór jest jednoelementowy - jest to identyczny kontrahent. 
            if (kontrahentId == null)
            {
                // Last resort: every candidate number in the description is looked up at once, and
                // the records may be many as long as they all belong to one contractor.
                List<string> companyParts = GetPossibleFragmentsForNumerDokumentu(paymentDetails, false, true);
                if (companyParts.Count > 0)
                {
                    string splitedNumDokIn = String.Join(",", companyParts);
                    SqlCommand cmd = conn.CreateCommand();
                    cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                    cmd.Transaction = trans;
                    cmd.CommandType = System.Data.CommandType.Text;

                    cmd.CommandText = @"
 SELECT
    v.ID_KONTRAHENTA,
    k.KOD_KONTRAHENTA,
    TYP_KARTOTEKI,
    SYMBOL,
    NR_DOK,
    KWOTA,
    POZOSTALO,
    SYM_WALUTY,
    STRONA,
    RODZAJ,
    ID_ROZRACHUNKU  
 FROM 
    rozrachunek_mag_v v
 INNER JOIN 
    [KONTRAHENT] k 
ON 
    (v.ID_KONTRAHENTA = k.ID_KONTRAHENTA)
WHERE
    (v.ID_FIRMY = @ID_FIRMY) 
AND 
    (TYP_KARTOTEKI = 'k') 
AND
    ((LEN(NR_DOK)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(NR_DOK,' ',''),'-',''),'/',''),'\',''),'_','') IN (" + splitedNumDokIn + "))) \r\n" +
@"AND
    (DATA_DOK >= @DATA_DOK)
";

                    cmd.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);
                    cmd.Parameters.AddWithValue("@DATA_DOK", GetDateTimeAsNumber(DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays)));
                    using (SqlDataReader result = cmd.ExecuteReader())
                    {
                        if (result.Read())
                        {
                            kontrahentId = Convert.ToInt32(result["ID_KONTRAHENTA"]);
                            kontrahentKod = result["KOD_KONTRAHENTA"] as int?;
                            // czy 2 kontrahentów?
                            while (result.Read())
                            {
                                if (kontrahentId != Convert.ToInt32(result["ID_KONTRAHENTA"]))
                                {
                                    kontrahentId = null;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same as GetKontrahentIdByNumerDokumentuOrNumerKSeF without the KSeF stage;
        /// InsertTransaction uses it when no KSeF number was found in the description.
        /// </summary>
        private void GetKontrahentIdByNumerDokumentu(SqlConnection conn, SqlTransaction trans, string nrDokumentu, string paymentDetails, out int? kontrahentId, out int? kontrahentKod, out TypPlatnika podmiotTyp)
        {
            kontrahentId = null;
            kontrahentKod = null;
            podmiotTyp = TypPlatnika.Kontrahent;
            // szukaj za pomocą nr dokumentu z odpowiednim okresem tolerancji daty.
            if ((kontrahentId == null) && (!String.IsNullOrEmpty(nrDokumentu)))
            {
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                
                cmd.CommandText = @"
 SELECT
    v.ID_KONTRAHENTA,
    k.KOD_KONTRAHENTA,
    TYP_KARTOTEKI,
    SYMBOL,
    NR_DOK,
    KWOTA,
    POZOSTALO,
    SYM_WALUTY,
    STRONA,
    RODZAJ,
    ID_ROZRACHUNKU  
 FROM 
    rozrachunek_mag_v v
 INNER JOIN 
    [KONTRAHENT] k 
ON 
    (v.ID_KONTRAHENTA = k.ID_KONTRAHENTA)
WHERE
    (v.ID_FIRMY = @ID_FIRMY) 
AND 
    (TYP_KARTOTEKI = 'k') 
AND
    ((LEN(NR_DOK)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(NR_DOK,' ',''),'-',''),'/',''),'\',''),'_','') = @NR_DOK)) 
AND
    (DATA_DOK >= @DATA_DOK)
";

                cmd.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);
                cmd.Parameters.AddWithValue("@NR_DOK", StripNumerDokumentuFinansowego(nrDokumentu));
                cmd.Parameters.AddWithValue("@DATA_DOK", GetDateTimeAsNumber(DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays)));
                using (SqlDataReader result = cmd.ExecuteReader())
                {
                    if (result.Read())
                    {
                        kontrahentId = Convert.ToInt32(result["ID_KONTRAHENTA"]);
                        kontrahentKod = result["KOD_KONTRAHENTA"] as int?;
                        // czy 2 kontrahentów?
                        if (result.Read())
                        {
                            kontrahentId = null;
                        }
                    }
                }
            }
            // sprawdź czy opis nalezy _nadal_ do jednego kontrahenta z tolerancją okresu.
            // pobierzmy wszystkie możliwe num_dok z opisu i pobierzmy dla nich rozrachunki. 
            // jeżeli ich zbiór jest jednoelementowy - jest to identyczny kontrahent. 
            if (kontrahentId == null)
            {
                List<string> companyParts = GetPossibleFragmentsForNumerDokumentu(paymentDetails, false, true);
                if (companyParts.Count > 0)
                {
                    string splitedNumDokIn = String.Join(",", companyParts);
                    SqlCommand cmd = conn.CreateCommand();
                    cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                    cmd.Transaction = trans;
                    cmd.CommandType = System.Data.CommandType.Text;
                    
                    cmd.CommandText = @"
 SELECT
    v.ID_KONTRAHENTA,
    k.KOD_KONTRAHENTA,
    TYP_KARTOTEKI,
    SYMBOL,
    NR_DOK,
    KWOTA,
    POZOSTALO,
    SYM_WALUTY,
    STRONA,
    RODZAJ,
    ID_ROZRACHUNKU  
 FROM 
    rozrachunek_mag_v v
 INNER JOIN 
    [KONTRAHENT] k 
ON 
    (v.ID_KONTRAHENTA = k.ID_KONTRAHENTA)
WHERE
    (v.ID_FIRMY = @ID_FIRMY) 
AND 
    (TYP_KARTOTEKI = 'k') 
AND
    ((LEN(NR_DOK)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(NR_DOK,' ',''),'-',''),'/',''),'\',''),'_','') IN (" + splitedNumDokIn + "))) \r\n" +
@"AND
    (DATA_DOK >= @DATA_DOK)
";

                    cmd.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);
                    cmd.Parameters.AddWithValue("@DATA_DOK", GetDateTimeAsNumber(DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays)));
                    using (SqlDataReader result = cmd.ExecuteReader())
                    {
                        if (result.Read())
                        {
                            kontrahentId = Convert.ToInt32(result["ID_KONTRAHENTA"]);
                            kontrahentKod = result["KOD_KONTRAHENTA"] as int?;
                            // czy 2 kontrahentów?
                            while (result.Read())
                            {
                                if (kontrahentId != Convert.ToInt32(result["ID_KONTRAHENTA"]))
                                {
                                    kontrahentId = null;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Identifies the contractor through orders of TYP 1 or 2 dated strictly after the window
        /// start. It first tries the extracted order number against both the order number and the
        /// customer's order number, then falls back to numbers found in the description. The first
        /// stage needs a single hit; the fallback takes the first row.
        /// </summary>
        private void GetKontrahentIdByZamowienie(SqlConnection conn, SqlTransaction trans, string nrZamowienia, string paymentDetails, out int? kontrahentId, out int? kontrahentKod, out TypPlatnika podmiotTyp)
        {
            kontrahentId = null;
            kontrahentKod = null;
            podmiotTyp = TypPlatnika.Kontrahent;
            // szukaj za pomocą nr zamowienia z odpowiednim okresem tolerancji daty.
            if (!String.IsNullOrEmpty(nrZamowienia))
            {
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                
                cmd.CommandText = @"
 SELECT 
       [ID_ZAMOWIENIA]
      ,[TYP]
      ,[NUMER]
      ,[NR_ZAMOWIENIA_KLIENTA]
      ,[DATA]
      ,k.[ID_KONTRAHENTA]
      ,k.[KOD_KONTRAHENTA]
      ,z.[UWAGI]
      ,[NUMER_PRZESYLKI]
      ,[STATUS_ZAM]
  FROM 
	[ZAMOWIENIE] z
  JOIN [KONTRAHENT] k 
    ON k.[ID_KONTRAHENTA] = z.[ID_KONTRAHENTA]
  WHERE 
    (z.[ID_FIRMY] = @ID_FIRMY) AND
    (z.[TYP] IN (1,2)) AND
	(z.[DATA] > @DATA) AND
    (
    ((LEN(z.[NUMER])>0) AND (LEFT(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(z.[NUMER],' ',''),'-',''),'/',''),'\',''),'_',''),@NUMER_LEN) = @NUMER)) OR
    ((LEN(z.[NR_ZAMOWIENIA_KLIENTA])>0) AND (LEFT(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(z.[NR_ZAMOWIENIA_KLIENTA],' ',''),'-',''),'/',''),'\',''),'_',''),@NUMER_LEN)) = @NUMER)
    )
";

                cmd.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);
                cmd.Parameters.AddWithValue("@DATA", GetDateTimeAsNumber(DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays)));
                cmd.Parameters.AddWithValue("@NUMER", StripNumerDokumentuFinansowego(nrZamowienia));
                // The column value is stripped and then cut to the length of nrZamowienia before
                // stripping, so the comparison is a prefix match whose width is the raw length of
                // the number.
                cmd.Parameters.AddWithValue("@NUMER_LEN", nrZamowienia.Length);
                using (SqlDataReader result = cmd.ExecuteReader())
                {
                    if (result.Read())
                    {
                        kontrahentId = Convert.ToInt32(result["ID_KONTRAHENTA"]);
                        kontrahentKod = result["KOD_KONTRAHENTA"] as int?;
                        // czy 2 kontrahentów?
                        if (result.Read())
                        {
                            kontrahentId = null;
                        }
                    }
                }
            }

            // nie znaleziono - sprawdź czy opis zawiera nr zamówienia.
            List<string> companyParts = GetPossibleFragmentsForNumerDokumentu(paymentDetails, false, true);
            if ((kontrahentId == null) && (companyParts.Count > 0))
            {
                string splitedNumZamIn = String.Join(",", companyParts);
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;

                cmd.CommandText = @"
 SELECT 
       [ID_ZAMOWIENIA]
      ,[TYP]
      ,[NUMER]
      ,[NR_ZAMOWIENIA_KLIENTA]
      ,[DATA]
      ,k.[ID_KONTRAHENTA]
      ,k.[KOD_KONTRAHENTA]
      ,z.[UWAGI]
      ,[NUMER_PRZESYLKI]
      ,[STATUS_ZAM]
  FROM 
	[ZAMOWIENIE] z
  JOIN [KONTRAHENT] k 
    ON k.[ID_KONTRAHENTA] = z.[ID_KONTRAHENTA]
  WHERE 
    (z.[ID_FIRMY] = @ID_FIRMY) AND
    (z.[TYP] IN (1,2)) AND
	(z.[DATA] > @DATA) AND
    (
    ((LEN(z.[NUMER])>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(z.[NUMER],' ',''),'-',''),'/',''),'\',''),'_','') IN (" + splitedNumZamIn + @"))) OR
    ((LEN(z.[NR_ZAMOWIENIA_KLIENTA])>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(z.[NR_ZAMOWIENIA_KLIENTA],' ',''),'-',''),'/',''),'\',''),'_','') IN (" + splitedNumZamIn + "))) \r\n" +
    @")
";

                cmd.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);
                cmd.Parameters.AddWithValue("@DATA", GetDateTimeAsNumber(DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays)));
                using (SqlDataReader result = cmd.ExecuteReader())
                {
                    // The fallback accepts the first row without checking whether other orders
                    // point to other contractors.
                    if (result.Read())
                    {
                        kontrahentId = Convert.ToInt32(result["ID_KONTRAHENTA"]);
                        kontrahentKod = result["KOD_KONTRAHENTA"] as int?;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the id of the one order matched by the same prefix rule as
        /// GetKontrahentIdByZamowienie, or null for no order or for several. InsertTransaction
        /// calls it after approval to attach an advance payment to that order.
        /// </summary>
        private int? GetZamowienieId(SqlConnection conn, SqlTransaction trans, string nrZamowienia)
        {
            int? zamowienieId = null;
            // szukaj za pomocą nr zamowienia z odpowiednim okresem tolerancji daty.
            if (!String.IsNullOrEmpty(nrZamowienia))
            {
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;

                cmd.CommandText = @"
 SELECT 
       [ID_ZAMOWIENIA]
      ,[TYP]
      ,[NUMER]
      ,[NR_ZAMOWIENIA_KLIENTA]
      ,[DATA]
  FROM 
	[ZAMOWIENIE] z
  WHERE 
    (z.[ID_FIRMY] = @ID_FIRMY) AND
    (z.[TYP] IN (1,2)) AND
	(z.[DATA] > @DATA) AND
    (
    ((LEN(z.[NUMER])>0) AND (LEFT(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(z.[NUMER],' ',''),'-',''),'/',''),'\',''),'_',''),@NUMER_LEN) = @NUMER)) OR
    ((LEN(z.[NR_ZAMOWIENIA_KLIENTA])>0) AND (LEFT(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(z.[NR_ZAMOWIENIA_KLIENTA],' ',''),'-',''),'/',''),'\',''),'_',''),@NUMER_LEN)) = @NUMER)
    )
";

                cmd.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);
                cmd.Parameters.AddWithValue("@DATA", GetDateTimeAsNumber(DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays)));
                cmd.Parameters.AddWithValue("@NUMER", StripNumerDokumentuFinansowego(nrZamowienia));
                cmd.Parameters.AddWithValue("@NUMER_LEN", nrZamowienia.Length);
                using (SqlDataReader result = cmd.ExecuteReader())
                {
                    if (result.Read())
                    {
                        zamowienieId = Convert.ToInt32(result["ID_ZAMOWIENIA"]);
                        // czy 2 zamówienia?
                        if (result.Read())
                        {
                            zamowienieId = null;
                        }
                    }
                }
            }
            return zamowienieId;
        }


        /// <summary>
        /// Identifies the contractor from settlement records in the date window whose notes contain
        /// customIdentifier. Several records are accepted only if they all share one contractor.
        /// numerPelny carries the document number of the first record, and it is not cleared when a
        /// conflict later resets the id.
        /// </summary>
        private void GetKontrahentIdByCustomIdentifier(SqlConnection conn, SqlTransaction trans, string customIdentifier, out int? kontrahentId, out int? kontrahentKod, out TypPlatnika podmiotTyp, out string numerPelny)
        {
            kontrahentId = null;
            kontrahentKod = null;
            podmiotTyp = TypPlatnika.Kontrahent;
            numerPelny = "";
            // szukaj za pomocą własnego identyfikatora
            if ((!String.IsNullOrEmpty(customIdentifier)))
            {
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"
SELECT
     v.ID_KONTRAHENTA,
     k.KOD_KONTRAHENTA,
     TYP_KARTOTEKI,
     SYMBOL,
     NR_DOK,
     KWOTA,
     POZOSTALO,
     SYM_WALUTY,
     STRONA,
     RODZAJ,
     ID_ROZRACHUNKU  
FROM 
    rozrachunek_mag_v v
 INNER JOIN 
    [KONTRAHENT] k ON (v.ID_KONTRAHENTA = k.ID_KONTRAHENTA)
 WHERE
    (v.ID_FIRMY = @ID_FIRMY) 
AND 
    (TYP_KARTOTEKI = 'k') 
AND
    (v.UWAGI LIKE @UWAGI) 
AND
    (DATA_DOK >= @DATA_DOK)
";
                cmd.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);
                // The identifier is wrapped in percent signs, so it may appear anywhere in the
                // notes; any percent sign or underscore it contains acts as a wildcard too.
                cmd.Parameters.AddWithValue("@UWAGI", "%" + customIdentifier + "%");
                cmd.Parameters.AddWithValue("@DATA_DOK", GetDateTimeAsNumber(DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays)));
                using (SqlDataReader result = cmd.ExecuteReader())
                {
                    if (result.Read())
                    {
                        kontrahentId = Convert.ToInt32(result["ID_KONTRAHENTA"]);
                        kontrahentKod = result["KOD_KONTRAHENTA"] as int?;
                        numerPelny = result["NR_DOK"] as string ?? "";
                        // czy 2 kontrahentów?
                        while (result.Read())
                        {
                            int num = Convert.ToInt32(result["ID_KONTRAHENTA"]);
                            // A record of another contractor makes the identifier ambiguous; the
                            // user is told which two documents share it, and the lookup ends with
                            // a null id.
                            if (kontrahentId != num)
                            {
                                kontrahentId = null;
                                PostToastNotificationEventArgs e = new PostToastNotificationEventArgs("", "", null)
                                {
                                    Title = GateName,
                                    Message = "Nieunikatowy identyfikator własny w polu uwagi na dokumentach: " + numerPelny + " i " + (result["NR_DOK"] as string) + "."
                                };
                                OnPostToastNotification(e);
                                return;
                            }
                        }
                    }
                }
            }
        }

        private int? GetRozrachunekIdByKontrahentKwotaDokumentHandlowy(SqlConnection conn, SqlTransaction trans, int platnikId, string numerKSeF, string nrDokumentu, string paymentDetails, decimal kwota)
        {
            int? rozrId = null;
            // szukaj za pomocą numeru KSeF faktury z odpowiednim okresem tolerancji daty.
            if ((rozrId == null) && (!String.IsNullOrEmpty(numerKSeF)))
            {
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;

                cmd.CommandText = @"
 SELECT 
ID_ROZRACHUNKU, 
SYMBOL,
 NR_DOK,
 KWOTA,
 POZOSTALO,
 SYM_WALUTY,
 STRONA,
 RODZAJ 
  FROM rozrachunek_mag_v
WHERE
(ID_FIRMY = @ID_FIRMY) 
AND
(ID_KONTRAHENTA = @ID_KONTRAHENTA) 
AND
((LEN(KSEF_ID)>0) AND (KSEF_ID = @numerKSeF)) 
AND
(((POZOSTALO = @KWOTA) AND (@WALUTOWY = 0)) OR ((POZOSTALO_W = @KWOTA) AND (@WALUTOWY = 1))) 
AND
(STRONA = @STRONA) 
AND
(DATA_DOK >= @DATA_DOK)
";

                cmd.Parameters.AddWithValue("@ID_KONTRAHENTA", platnikId);
                cmd.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);
                cmd.Parameters.AddWithValue("@numerKSeF", numerKSeF);
                cmd.Parameters.AddWithValue("@KWOTA", Math.Abs(kwota));
                // Only a PLN account compares the base-currency remainder; any other currency
                // compares the foreign-currency remainder.
                cmd.Parameters.AddWithValue("@WALUTOWY", _a.AccountCurrency.ToUpper() == "PLN" ? 0 : 1);
                // Zero and positive amounts look for the "WN" side, negative ones for "MA".
                cmd.Parameters.AddWithValue("@STRONA", kwota >= 0 ? "WN" : "MA");
                cmd.Parameters.AddWithValue("@DATA_DOK", GetDateTimeAsNumber(DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays)));
                using (SqlDataReader result = cmd.ExecuteReader())
                {
                    if (result.Read())
                    {
                        rozrId = Convert.ToInt32(result["ID_ROZRACHUNKU"]);
                    }
                }
            }
            // szukaj za pomocą nr dokumentu z odpowiednim okresem tolerancji daty.
            if ((rozrId == null) && (!String.IsNullOrEmpty(nrDokumentu)))
            {
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;

                cmd.CommandText = @"
 SELECT 
ID_ROZRACHUNKU, 
SYMBOL,
 NR_DOK,
 KWOTA,
 POZOSTALO,
 SYM_WALUTY,
 STRONA,
 RODZAJ 
  FROM rozrachunek_mag_v
WHERE
(ID_FIRMY = @ID_FIRMY) 
AND
(ID_KONTRAHENTA = @ID_KONTRAHENTA) 
AND
((LEN(NR_DOK)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(NR_DOK,' ',''),'-',''),'/',''),'\',''),'_','') = @NR_DOK))
AND
(((POZOSTALO = @KWOTA) AND (@WALUTOWY = 0)) OR ((POZOSTALO_W = @KWOTA) AND (@WALUTOWY = 1))) 
AND
(STRONA = @STRONA) 
AND
(DATA_DOK >= @DATA_DOK)
";

                cmd.Parameters.AddWithValue("@ID_KONTRAHENTA", platnikId);
                cmd.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);
                cmd.Parameters.AddWithValue("@NR_DOK", StripNumerDokumentuFinansowego(nrDokumentu));
                cmd.Parameters.AddWithValue("@KWOTA", Math.Abs(kwota));
                cmd.Parameters.AddWithValue("@WALUTOWY", _a.AccountCurrency.ToUpper() == "PLN" ? 0 : 1);
                cmd.Parameters.AddWithValue("@STRONA", kwota >= 0 ? "WN" : "MA");
                cmd.Parameters.AddWithValue("@DATA_DOK", GetDateTimeAsNumber(DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays)));
                using (SqlDataReader result = cmd.ExecuteReader())
                {
                    if (result.Read())
                    {
                        rozrId = Convert.ToInt32(result["ID_ROZRACHUNKU"]);
                    }
                }
            }
            // Description fallback, limited to this payer, the exact remaining amount and the
            // side, so the first row is taken without an ambiguity check.
            if (rozrId == null)
            {
                // pobierzmy wszystkie możliwe num_dok z opisu i pobierzmy dla nich rozrachunki. 
                // zwróć pierwszy na liście.

                List<string> companyParts = GetPossibleFragmentsForNumerDokumentu(paymentDetails, false, true);
                if (companyParts.Count > 0)
                {
                    string splitedNumDokIn = String.Join(",", companyParts);
                    SqlCommand cmd = conn.CreateCommand();
                    cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                    cmd.Transaction = trans;
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = @"
 SELECT 
ID_ROZRACHUNKU, 
SYMBOL,
 NR_DOK,
 KWOTA,
 POZOSTALO,
 SYM_WALUTY,
 STRONA,
 RODZAJ 
  FROM rozrachunek_mag_v
WHERE
(ID_FIRMY = @ID_FIRMY) 
AND
(ID_KONTRAHENTA = @ID_KONTRAHENTA) 
AND
(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(NR_DOK,' ',''),'-',''),'/',''),'\',''),'_','') IN (" + splitedNumDokIn + @")) 
AND
(((POZOSTALO = @KWOTA) AND (@WALUTOWY = 0)) OR ((POZOSTALO_W = @KWOTA) AND (@WALUTOWY = 1))) 
AND
(STRONA = @STRONA) 
AND
(DATA_DOK >= @DATA_DOK)
";
                    cmd.Parameters.AddWithValue("@ID_KONTRAHENTA", platnikId);
                    cmd.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);
                    cmd.Parameters.AddWithValue("@KWOTA", Math.Abs(kwota));
                    cmd.Parameters.AddWithValue("@WALUTOWY", _a.AccountCurrency.ToUpper() == "PLN" ? 0 : 1);
                    cmd.Parameters.AddWithValue("@STRONA", kwota >= 0 ? "WN" : "MA");
                    cmd.Parameters.AddWithValue("@DATA_DOK", GetDateTimeAsNumber(DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays)));
                    using (SqlDataReader result = cmd.ExecuteReader())
                    {
                        if (result.Read())
                        {
                            rozrId = Convert.ToInt32(result["ID_ROZRACHUNKU"]);
                        }
                    }
                }
            }
            return rozrId;
        }

        /// <summary>
        /// Finds an open settlement of the payer whose notes contain customIdentifier and whose
        /// remaining amount and side match the transaction. An empty identifier returns null
        /// without a query, which covers the case where no identifier could be extracted from the
        /// transaction.
        /// </summary>
        private int? GetRozrachunekIdByKontrahentKwotaCustomIdentifier(SqlConnection conn, SqlTransaction trans, int platnikId, string customIdentifier, decimal kwota)
        {
            int? rozrId = null;
            // szukaj za pomocą wlasnego identyfikatora
            if ((rozrId == null) && (!String.IsNullOrEmpty(customIdentifier)))
            {
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"
 SELECT 
ID_ROZRACHUNKU, 
SYMBOL,
 NR_DOK,
 KWOTA,
 POZOSTALO,
 SYM_WALUTY,
 STRONA,
 RODZAJ 
  FROM rozrachunek_mag_v
  WHERE
(ID_FIRMY = @ID_FIRMY) AND
(ID_KONTRAHENTA = @ID_KONTRAHENTA) AND
(UWAGI LIKE @UWAGI) AND
(((POZOSTALO = @KWOTA) AND (@WALUTOWY = 0)) OR ((POZOSTALO_W = @KWOTA) AND (@WALUTOWY = 1))) AND
(STRONA = @STRONA) AND
(DATA_DOK >= @DATA_DOK)
";
                cmd.Parameters.AddWithValue("@ID_KONTRAHENTA", platnikId);
                cmd.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);
                cmd.Parameters.AddWithValue("@UWAGI", "%" + customIdentifier + "%");
                cmd.Parameters.AddWithValue("@KWOTA", Math.Abs(kwota));
                cmd.Parameters.AddWithValue("@WALUTOWY", _a.AccountCurrency.ToUpper() == "PLN" ? 0 : 1);
                cmd.Parameters.AddWithValue("@STRONA", kwota >= 0 ? "WN" : "MA");
                cmd.Parameters.AddWithValue("@DATA_DOK", GetDateTimeAsNumber(DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays)));
                using (SqlDataReader result = cmd.ExecuteReader())
                {
                    if (result.Read())
                    {
                        // dla danego kontrahenta zwracamy pierwsze trafienie bez patrzenia czy jest ich wiele.
                        rozrId = Convert.ToInt32(result["ID_ROZRACHUNKU"]);
                    }
                }
            }
            return rozrId;
        }

        /// <summary>
        /// Finds the single open settlement of the payer with exactly this remaining amount and
        /// side in the date window. It needs no document reference, so it returns an id only when
        /// the amount alone is unique.
        /// </summary>
        private int? GetRozrachunekIdByKontrahentKwota(SqlConnection conn, SqlTransaction trans, int platnikId, decimal kwota)
        {
            int? rozrId = null;
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
            cmd.Transaction = trans;
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = @"
 SELECT 
ID_ROZRACHUNKU, 
SYMBOL,
 NR_DOK,
 KWOTA,
 POZOSTALO,
 SYM_WALUTY,
 STRONA,
 RODZAJ 
  FROM rozrachunek_mag_v
  WHERE
(ID_FIRMY = @ID_FIRMY) AND
(ID_KONTRAHENTA = @ID_KONTRAHENTA) AND
(((POZOSTALO = @KWOTA) AND (@WALUTOWY = 0)) OR ((POZOSTALO_W = @KWOTA) AND (@WALUTOWY = 1))) AND
(STRONA = @STRONA) AND
(DATA_DOK >= @DATA_DOK)
";
            cmd.Parameters.AddWithValue("@ID_KONTRAHENTA", platnikId);
            cmd.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);
            cmd.Parameters.AddWithValue("@KWOTA", Math.Abs(kwota));
            cmd.Parameters.AddWithValue("@WALUTOWY", _a.AccountCurrency.ToUpper() == "PLN" ? 0 : 1);
            cmd.Parameters.AddWithValue("@STRONA", kwota >= 0 ? "WN" : "MA");
            cmd.Parameters.AddWithValue("@DATA_DOK", GetDateTimeAsNumber(DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays)));
            using (SqlDataReader result = cmd.ExecuteReader())
            {
                // The first row sets the id; on the second row the id is already set, so it is
                // cleared and the loop ends. One match gives its id, two or more give null.
                while (result.Read())
                {
                    if (rozrId != null)
                    {
                        rozrId = null;
                        break; // exit with null result!
                    }
                    rozrId = Convert.ToInt32(result["ID_ROZRACHUNKU"]);
                }
            }
            return rozrId;
        }

        /// <summary>
        /// Turns one bank transaction into one financial document inside the caller's SQL
        /// transaction. It picks the payer account, identifies the payer, chooses the numbering
        /// mask and document type, and converts the amount. It then creates the header and either
        /// settles a matched record or adds a plain position, sums and approves the document, and
        /// can attach the resulting advance to an order. Any exception leaves the rollback to the
        /// caller.
        /// </summary>
        private void InsertTransaction(SqlConnection conn, SqlTransaction trans, int idRachunku, DateTime dtWyciagu, ITransaction.ITransaction transaction)
        {
            int? idPodmiotu = null;
            TypPlatnika podmiotTyp = TypPlatnika.Kontrahent;
            int? idRachunkuCzlkZpl = null;
            // The statement number is formatted from the statement date and the configured
            // pattern, then adjusted with data of this transaction.
            string numerWyciagu = FormatujNumerWyciagu(dtWyciagu, NotifySettings.BankStatementNumber);
            numerWyciagu = FormatujNumerWyciaguEx(numerWyciagu, transaction);
            // The real partner account is preferred; the virtual account is used only when the
            // real one is empty.
            string numerRachunku = transaction.TransactionPartnerAccountNo ?? "";
            if (String.IsNullOrEmpty(numerRachunku))
            {
                numerRachunku = transaction.TransactionPartnerAccountNoVirtual ?? "";
            }
            // The country prefix is dropped so the number compares with stored LK plus number, or
            // with the number alone.
            if (numerRachunku.StartsWith("PL"))
                numerRachunku = numerRachunku.Substring(2);
            // szukaj zgodności definicji zgodnie z mapowaniem
            string akcjaMapowania = "";
            string rachunekMapowania = "";
            string podmiotMapowania = "";
            // A configured mapping can override the account used to find the payer and say which
            // kind of entity owns it.
            if (GetPodmiotByAccountMapping(transaction, NotifySettings.ContractorAccountMapping, out akcjaMapowania, out rachunekMapowania, out podmiotMapowania))
            {
                // Action "P" skips the transaction: nothing is written, but the caller still
                // commits, dequeues and counts it as imported.
                if (akcjaMapowania == "P")
                {
                    return;
                }
                numerRachunku = rachunekMapowania;
                // An empty entity letter or "K" means a contractor, "P" an employee and "U" an
                // office; the mapped account is looked up even when account-number identification
                // is turned off.
                if (String.IsNullOrEmpty(podmiotMapowania) || (podmiotMapowania == "K"))
                {
                    idRachunkuCzlkZpl = GetPodmiotIdByAccountNumber(conn, trans, ref numerRachunku, TypPlatnika.Kontrahent, out idPodmiotu);
                    if (idPodmiotu != null)
                        podmiotTyp = TypPlatnika.Kontrahent;
                }
                else if (podmiotMapowania == "P")
                {
                    idRachunkuCzlkZpl = GetPodmiotIdByAccountNumber(conn, trans, ref numerRachunku, TypPlatnika.Pracownik, out idPodmiotu);
                    if (idPodmiotu != null)
                        podmiotTyp = TypPlatnika.Pracownik;
                }
                else if (podmiotMapowania == "U")
                {
                    idRachunkuCzlkZpl = GetPodmiotIdByAccountNumber(conn, trans, ref numerRachunku, TypPlatnika.Urzad, out idPodmiotu);
                    if (idPodmiotu != null)
                        podmiotTyp = TypPlatnika.Urzad;
                }
            }
            // Account-number identification tries contractors, then employees, then offices.
            // idRachunkuCzlkZpl is overwritten by each attempt, so it ends as the account id of
            // the attempt that found the payer, or null when all fail.
            if ((idPodmiotu == null) && (NotifySettings.IdentifyByAccountNumber))
            {
                idRachunkuCzlkZpl = GetPodmiotIdByAccountNumber(conn, trans, ref numerRachunku, TypPlatnika.Kontrahent, out idPodmiotu);
                if (idPodmiotu != null)
                {
                    podmiotTyp = TypPlatnika.Kontrahent;
                }
                else
                {
                    idRachunkuCzlkZpl = GetPodmiotIdByAccountNumber(conn, trans, ref numerRachunku, TypPlatnika.Pracownik, out idPodmiotu);
                    if (idPodmiotu != null)
                    {
                        podmiotTyp = TypPlatnika.Pracownik;
                    }
                    else
                    {
                        idRachunkuCzlkZpl = GetPodmiotIdByAccountNumber(conn, trans, ref numerRachunku, TypPlatnika.Urzad, out idPodmiotu);
                        if (idPodmiotu != null)
                        {
                            podmiotTyp = TypPlatnika.Urzad;
                        }
                    }
                }
            }
            string numerKSeF = "";
            // A KSeF number found in the description switches document identification to the
            // variant that tries it first.
            bool hasNumerKSeF = IsValidNumerKSeF(transaction.TransactionDescription, out numerKSeF);
            string paymentDetails = transaction.GetPaymentDetails() ?? "";
            string numerZamowienia = "";
            if (!String.IsNullOrEmpty(NotifySettings.FormatZamowienia))
            {
                string prefix = "";
                string value = "";
                string suffix = "";
                // The configured order format is split into prefix, pattern and suffix; only the
                // pattern is searched in the text.
                DecodeRegexFormatPrefixSuffixParts(NotifySettings.FormatZamowienia, out prefix, out value, out suffix);
                MatchCollection results = Regex.Matches(transaction.GetPaymentDetails() ?? "", value, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                // A number is built only when every match has the same text; matches "123" and
                // "123" give prefix+"123"+suffix, while "123" and "456" leave it empty.
                if (results.OfType<Match>().Select(m => m.Value).Distinct().Count() == 1)
                {
                    numerZamowienia = prefix + results[0].Value + suffix;
                }
            }
            string numerDokFin = "";
            if (!String.IsNullOrEmpty(NotifySettings.FormatDokumentuHandlowego))
            {
                string prefix = "";
                string value = "";
                string suffix = "";
                DecodeRegexFormatPrefixSuffixParts(NotifySettings.FormatDokumentuHandlowego, out prefix, out value, out suffix);
                MatchCollection results = Regex.Matches(transaction.GetPaymentDetails() ?? "", value, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (results.OfType<Match>().Select(m => m.Value).Distinct().Count() == 1)
                {
                    numerDokFin = prefix + results[0].Value + suffix;
                    // An extracted document number also replaces paymentDetails, which the
                    // settlement search later uses as the document number.
                    paymentDetails = numerDokFin;
                }
            }
            // Each lookup below runs only while the payer is still unknown, and each one writes
            // podmiotTyp through its out parameter, resetting it to Kontrahent even when it finds
            // nothing.
            if ((idPodmiotu == null) && (NotifySettings.IdentifyByDokumentFinansowy))
            {
                int? kontrahentKod;
                if (!hasNumerKSeF)
                {
                    GetKontrahentIdByNumerDokumentu(conn, trans, numerDokFin, transaction.GetPaymentDetails() ?? "", out idPodmiotu, out kontrahentKod, out podmiotTyp);
                }
                else
                {
                    GetKontrahentIdByNumerDokumentuOrNumerKSeF(conn, trans, numerKSeF, numerDokFin, transaction.GetPaymentDetails() ?? "", out idPodmiotu, out kontrahentKod, out podmiotTyp);
                }
            }
            if ((idPodmiotu == null) && (NotifySettings.IdentifyByZamowienie))
            {
                podmiotTyp = TypPlatnika.Kontrahent;
                int? kontrahentKod;
                GetKontrahentIdByZamowienie(conn, trans, numerZamowienia, transaction.GetPaymentDetails() ?? "", out idPodmiotu, out kontrahentKod, out podmiotTyp);
            }
            // Custom-identifier identification needs both the switch and a non-empty format.
            if ((idPodmiotu == null) && (NotifySettings.IdentifyByCustomIdentifier) && (!String.IsNullOrEmpty(NotifySettings.CustomIdentifierFormat)))
            {
                string customIdentifier = GetCustomIdentifier(transaction, NotifySettings.CustomIdentifierFormat);
                if (!String.IsNullOrEmpty(customIdentifier))
                {
                    string nrPelnyDok = "";
                    int? kontrahentKod;
                    GetKontrahentIdByCustomIdentifier(conn, trans, customIdentifier, out idPodmiotu, out kontrahentKod, out podmiotTyp, out nrPelnyDok);
                }
            }
            if ((idPodmiotu == null) && (NotifySettings.IdentifyByPersonalData))
            {
                string nazwiskoPo = "";
                string nazwiskoPrzed = "";
                string imie = "";
                string kodPocztowy = "";
                // Name parts and postal code come from the description; the lookup runs only when
                // they could be extracted.
                if (GetOsobaFizycznaData(transaction.TransactionDescription, out nazwiskoPo, out nazwiskoPrzed, out imie, out kodPocztowy))
                {
                    GetKontrahentIdByPersonalData(conn, trans, imie, nazwiskoPo, nazwiskoPrzed, kodPocztowy, out idPodmiotu, out podmiotTyp);
                }
            }
            // The full-name search runs before the short-name search; both take the postal code
            // from the single-line description.
            if ((idPodmiotu == null) && (NotifySettings.IdentifyByCompanyName))
            {
                string kodPocztowy = GetKodPocztowy(transaction.GetSingleLineDescription());
                GetKontrahentIdByCompanyName(conn, trans, transaction.GetPartnerName() ?? "", kodPocztowy, "NAZWA_PELNA", out idPodmiotu, out podmiotTyp);
            }
            if ((idPodmiotu == null) && (NotifySettings.IdentifyByCompanyNameShort))
            {
                string kodPocztowy = GetKodPocztowy(transaction.GetSingleLineDescription());
                GetKontrahentIdByCompanyName(conn, trans, transaction.GetPartnerName() ?? "", kodPocztowy, "NAZWA", out idPodmiotu, out podmiotTyp);
            }
            // Symbol and tax-number searches read the raw TransactionPaymentDetails rather than
            // GetPaymentDetails.
            if ((idPodmiotu == null) && (NotifySettings.IdentifyBySymbol))
            {
                GetKontrahentIdBySymbol(conn, trans, transaction.TransactionPaymentDetails ?? "", out idPodmiotu, out podmiotTyp);
            }
            if ((idPodmiotu == null) && (NotifySettings.IdentifyByNIP))
            {
                GetKontrahentIdByNIP(conn, trans, transaction.TransactionPaymentDetails ?? "", out idPodmiotu, out podmiotTyp);
            }
            if ((idPodmiotu == null) && (NotifySettings.IdentifyByEmail))
            {
                string email = GetEmail(transaction.GetSingleLineDescription());
                GetKontrahentIdByEmail(conn, trans, email, out idPodmiotu, out podmiotTyp);
            }
            // New partner accounts are added only for a contractor found by something other than
            // its account number, when a number is available. A null result throws, so the whole
            // transaction is rolled back.
            if ((NotifySettings.ImportNewAccountNumbers) && (idPodmiotu != null) &&
                (podmiotTyp == TypPlatnika.Kontrahent) &&
                (idRachunkuCzlkZpl == null) && (!String.IsNullOrEmpty(numerRachunku)))
            {
                idRachunkuCzlkZpl = InsertRachBankowy(conn, trans, ref numerRachunku, podmiotTyp, idPodmiotu.Value, transaction.TransactionPartnerName);
                if (idRachunkuCzlkZpl == null)
                {
                    throw new Exception(String.Format("WF-Mag: Nie zaimportowano rachunku kontrahenta: id={0}, numer rach={1}.", idPodmiotu, numerRachunku));
                }
            }
            bool KsPayment = false;
            // No payer found: the document is booked against whoever owns the configured technical
            // account, and KsPayment later blocks any settlement attempt.
            if (idPodmiotu == null)
            {
                // przelew na rachunek kontrahenta technicznego.
                string technicalAccountNo = NotifySettings.ImportAccountNumberForUnknownPartner;
                int? technicalAccountId = GetPodmiotIdByAccountNumber(conn, trans, ref technicalAccountNo, TypPlatnika.Kontrahent, out idPodmiotu);
                if (idPodmiotu != null)
                {
                    KsPayment = true;
                    // The owner's stored account number replaces the partner's number on the
                    // document.
                    numerRachunku = technicalAccountNo;
                }
                // A missing technical account stops this transaction, because no document can be
                // created without a payer.
                if (technicalAccountId == null)
                {
                    throw new Exception("WF-Mag: Nie znaleziono rachunku kontrahenta technicznego (" + technicalAccountNo + ").");
                }
            }
            // numeracja okresowa
            OkresNumeracji okresNumeracji = (OkresNumeracji)NotifySettings.OkresNumeracji;
            string maskaNum = "";
            bool czyPlatnoscPOPW = false;
            // A transfer counts as PO/PW when either the real or the virtual partner account is
            // present.
            if (!String.IsNullOrEmpty(transaction.TransactionPartnerAccountNoVirtual))
            {
                czyPlatnoscPOPW = true;
            }
            else if (!String.IsNullOrEmpty(transaction.TransactionPartnerAccountNo))
            {
                czyPlatnoscPOPW = true;
            }
            // Amounts above zero use the incoming masks and all others the outgoing ones, so a
            // zero amount that AddTransaction let through as a credit is numbered as outgoing
            // here.
            if (transaction.TransactionAmount > 0)
            {
                maskaNum = NotifySettings.MaskaBP;
                // The PO/PW mask is used only when it is configured; otherwise the flag is
                // cleared, and later steps treat the transfer as a plain BP/BW entry.
                if ((czyPlatnoscPOPW) && (!String.IsNullOrEmpty(NotifySettings.MaskaPO)))
                {
                    maskaNum = NotifySettings.MaskaPO;
                }
                else
                {
                    czyPlatnoscPOPW = false;
                }
            }
            else
            {
                maskaNum = NotifySettings.MaskaBW;
                if ((czyPlatnoscPOPW) && (!String.IsNullOrEmpty(NotifySettings.MaskaPW)))
                {
                    maskaNum = NotifySettings.MaskaPW;
                }
                else
                {
                    czyPlatnoscPOPW = false;
                }
            }
            // The first two characters of the mask are the document type signature; a mask shorter
            // than two characters throws here.
            string typDokFinSygn = maskaNum.Substring(0, 2);
            if ((czyPlatnoscPOPW) && (idPodmiotu == null))
            {
                throw new Exception("WF-Mag: brak możliwości importu operacji bankowej - brak kontrahenta technicznego powiązanego z rachunkiem: " + NotifySettings.ImportAccountNumberForUnknownPartner);
            }
            int typDokFinId = GetTypDokumentuFinId(conn, trans, typDokFinSygn, _idFirmy);
            string opis = "";
            // With ImportOnlyPaymentDetails the title is the payment details, or the full
            // description when they are empty, optionally narrowed to a single document number.
            if (NotifySettings.ImportOnlyPaymentDetails)
            {
                opis = transaction.GetPaymentDetails();
                if (String.IsNullOrEmpty(opis))
                    opis = transaction.TransactionDescription ?? "";
                // obsługa formatów dokumentów => filtruj opis na cześć numeru dokumentu.
                if (!String.IsNullOrEmpty(NotifySettings.FormatDokumentuHandlowego))
                {
                    // Unlike the number extraction above, this uses the whole format setting as
                    // the pattern, without splitting off prefix and suffix.
                    MatchCollection results = Regex.Matches(opis, NotifySettings.FormatDokumentuHandlowego, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    if (results.OfType<Match>().Select(m => m.Value).Distinct().Count() == 1)
                    {
                        opis = results[0].Value;
                    }
                }
            }
            else
            {
                opis = transaction.TransactionDescription ?? "";
            }
            // Apostrophes are replaced with backticks before the text goes into the document title
            // and position.
            opis = opis.Replace("'", "`");
            // kwota becomes the base-currency amount and kwotaWaluta keeps the account-currency
            // amount; for PLN both are equal and the rate stays 1.
            decimal kwota = Math.Abs(transaction.TransactionAmount);
            decimal kwotaWaluta = Math.Abs(transaction.TransactionAmount);
            string typKursu = NotifySettings.TypKursu;
            decimal kurs = 1.0M; // dla PLNa.
            string opis_sym_wal = _a.AccountCurrency.ToUpper();
            bool rozliczeniaWWalucieBazowej = NotifySettings.RozrachunkiWWalucieBazowej;
            SqlCommand cmd = null;
            if (opis_sym_wal != "PLN")
            {
                DateTime dateRateBase = transaction.TransactionBookingDate.Date;
                // "{NBP-1D}" moves the rate date to the previous day, adjusted by GetWorkingDay,
                // and is then handled as "{NBP}".
                if (typKursu.Contains("{NBP-1D}"))
                {
                    dateRateBase = dateRateBase.AddDays(-1);
                    dateRateBase = StatementExportNotifyBase.GetWorkingDay(dateRateBase);
                    typKursu = typKursu.Replace("{NBP-1D}", "{NBP}");
                }
                if (typKursu.Contains("{NBP}"))
                {
                    cmd = conn.CreateCommand();
                    cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                    cmd.Transaction = trans;
                    cmd.CommandType = System.Data.CommandType.Text;

                    cmd.CommandText = "SELECT kurs_nbp FROM AP_Func_PodajKursy_NBPECB (@d,@sym)";
                    cmd.Parameters.AddWithValue("@d", GetDateTimeAsNumber(dateRateBase));
                    cmd.Parameters.AddWithValue("@sym", opis_sym_wal);
                    object kursWal = cmd.ExecuteScalar();
                    // A missing rate leaves kurs at 1, and so does a rate type without either
                    // token; the base amount then equals the foreign amount.
                    if (kursWal != null && kursWal != DBNull.Value)
                    {
                        kurs = Convert.ToDecimal(kursWal);
                    }
                }
                // For example, 100.00 at a rate of 4.30 gives kwota 430.00 while kwotaWaluta stays
                // 100.00.
                kwota = kurs * kwotaWaluta;
            }


            // *******************************************
            // DODAJ NAG. DOKUMENTU FINANSOWEGO
            // *******************************************
            cmd = conn.CreateCommand();
            cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
            cmd.Transaction = trans;
            // The procedure creates the document header and returns the new document id, which
            // every later step refers to.
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.CommandText = "DodajDokumentFinansowy";
            cmd.Parameters.AddWithValue("@idfir", _idFirmy);
            cmd.Parameters.AddWithValue("@idt", typDokFinId);
            if (idPodmiotu != null)
                cmd.Parameters.AddWithValue("@id_plat", idPodmiotu.Value);
            else
                cmd.Parameters.AddWithValue("@id_plat", DBNull.Value);
            cmd.Parameters.AddWithValue("@typ_plat", TypPlatnikaToString(podmiotTyp));
            cmd.Parameters.AddWithValue("@iduzyt", _idUzytkownika);
            // The scalar result is the header id; the positions, the summing and the approval all
            // use it.
            int dokFinId = Convert.ToInt32(cmd.ExecuteScalar());

            bool rozliczyc = false;
            bool czyPlatnosc = false;
            int? rozliczId = null;

            // oblicz id rozrachunku z opcjami
            if ((idPodmiotu != null) && (!KsPayment))
            {
                if ((NotifySettings.RozliczByDokumentFinansowy) && (rozliczId == null))
                {
                    // paymentDetails is passed as the document number; it holds either the
                    // extracted document number or the whole payment details.
                    rozliczId = GetRozrachunekIdByKontrahentKwotaDokumentHandlowy(conn, trans, idPodmiotu.Value, numerKSeF, paymentDetails, transaction.GetPaymentDetails() ?? "", transaction.TransactionAmount);
                }
                if ((NotifySettings.RozliczByCustomIdentifier) && (rozliczId == null))
                {
                    // The identifier is recomputed here and can be empty, in which case the
                    // custom-identifier search returns null.
                    string customIdentifier = GetCustomIdentifier(transaction, NotifySettings.CustomIdentifierFormat);
                    rozliczId = GetRozrachunekIdByKontrahentKwotaCustomIdentifier(conn, trans, idPodmiotu.Value, customIdentifier, transaction.TransactionAmount);
                }
                if ((NotifySettings.RozliczByKwota) && (rozliczId == null))
                {
                    rozliczId = GetRozrachunekIdByKontrahentKwota(conn, trans, idPodmiotu.Value, transaction.TransactionAmount);
                }
            }

            // A copy is passed by ref so the lookup cannot replace numerRachunku, which still goes
            // to the document.
            string rachNadawcyTmp = numerRachunku;
            int? podm_poprawny_id = null;
            if (czyPlatnoscPOPW)
            {
                if (String.IsNullOrEmpty(numerRachunku))
                {
                    OnPostToastNotification(new PostToastNotificationEventArgs(GateName, "Wykryto nieprawidłowość przy imporcie przelewu PO/PW: brak rachunku.\r\na:" + transaction.TransactionPartnerAccountNo + "\r\nva:" + transaction.TransactionPartnerAccountNoVirtual + ".", null));
                }
                // Resolves which entity of the payer's kind owns the sender's account, so the
                // settled payer can be compared with it.
                GetPodmiotIdByAccountNumber(conn, trans, ref rachNadawcyTmp, podmiotTyp, out podm_poprawny_id);
            }

            // Settlement sequence: clear the user's marks, mark the found record, let
            // AP_CzyRozliczycRozrachunki settle the marked records for the payer, pull them onto
            // the document's positions, and clear the marks again. The user id is the session id
            // and 5 the use code in each call, and marking has to come before the check.
            if ((rozliczId != null) && (idPodmiotu != null) && (KsPayment == false))
            {
                // sprawdzenie kontrahenta dla rachunku nadawcy przelewu PO/PW.
                if (czyPlatnoscPOPW)
                {
                    // A payer that differs from the account owner only raises a notification; the
                    // settlement still goes ahead.
                    if ((podm_poprawny_id == null) ||
                        (podm_poprawny_id.Value != idPodmiotu.Value))
                    {
                        OnPostToastNotification(new PostToastNotificationEventArgs(GateName, "Wykryto nieprawidłowość przy sprawdzaniu rozrachunku.\r\n" +
                            "Niepoprawny kontrahent rozrachunku dla rachunku: " + rachNadawcyTmp + ", p:" + idPodmiotu + ", k:" + podm_poprawny_id + ".", null));
                    }
                }

                // Odznacz wszystkie
                cmd = conn.CreateCommand();
                cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "JL_OdznaczAll";
                cmd.Parameters.AddWithValue("@id_sesji", _idUzytkownika);
                cmd.Parameters.AddWithValue("@uzycie", 5);
                cmd.ExecuteNonQuery();

                // Zaznacz do rozliczenia
                cmd = conn.CreateCommand();
                cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "JL_Zaznacz";
                cmd.Parameters.AddWithValue("@id_sesji", _idUzytkownika);
                cmd.Parameters.AddWithValue("@uzycie", 5);
                cmd.Parameters.AddWithValue("@id", rozliczId);
                cmd.ExecuteNonQuery();

                // Rozlicz zaznaczone
                cmd = conn.CreateCommand();
                cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "AP_CzyRozliczycRozrachunki";
                cmd.Parameters.AddWithValue("@iduzyt", _idUzytkownika);
                // Both outputs are unbounded strings; @err carries the procedure's error text used
                // in the exception below.
                cmd.Parameters.Add("@sym_wal", SqlDbType.NVarChar, -1).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@err", SqlDbType.NVarChar, -1).Direction = ParameterDirection.Output;
                cmd.Parameters.AddWithValue("@id_plat", idPodmiotu);
                cmd.Parameters.AddWithValue("@typ_plat", TypPlatnikaToString(podmiotTyp));
                cmd.Parameters.AddWithValue("@r", DBNull.Value).Direction = ParameterDirection.ReturnValue;
                cmd.ExecuteNonQuery();

                // Any return value other than the integer 0, including no integer at all, is
                // treated as a failure.
                if ((cmd.Parameters["@r"].Value as int?) != 0)
                {
                    throw new Exception("WF-Mag: błąd przy tworzeniu rozrachunku: " + cmd.Parameters["@err"].Value);
                }

                // wciągnij rozrachunki na pozycje
                cmd = conn.CreateCommand();
                cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "AP_WciagnijRozrachunkiNaPozycje";
                cmd.Parameters.AddWithValue("@idf", dokFinId);
                cmd.Parameters.AddWithValue("@iduzyt", _idUzytkownika);
                // PLN is passed as an empty currency, as in the other procedure calls.
                cmd.Parameters.AddWithValue("@sym_wal", opis_sym_wal == "PLN" ? "" : opis_sym_wal);
                cmd.ExecuteNonQuery();

                // Odznacz wszystkie
                cmd = conn.CreateCommand();
                cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // Clearing again leaves no marks for this session behind for the next transaction.
                cmd.CommandText = "JL_OdznaczAll";
                cmd.Parameters.AddWithValue("@id_sesji", _idUzytkownika);
                cmd.Parameters.AddWithValue("@uzycie", 5);
                cmd.ExecuteNonQuery();
            }
            else
            {
                // Without a settlement, whether an advance is created depends on the PO/PW or
                // BP/BW setting matching this transfer.
                rozliczyc = (NotifySettings.UtworzZaliczkeGdyBrakRozliczeniaPOPW && czyPlatnoscPOPW) ||
                    (NotifySettings.UtworzZaliczkeGdyBrakRozliczeniaBPBW && !czyPlatnoscPOPW);
                // Mapping action "Mbz", compared case-insensitively, turns the advance off
                // regardless of the settings.
                if (akcjaMapowania.ToUpper() == "Mbz".ToUpper())
                    rozliczyc = false;
                czyPlatnosc = (NotifySettings.PlatnoscGdyZaliczkaPOPW && czyPlatnoscPOPW) ||
                    (NotifySettings.PlatnoscGdyZaliczkaBPBW && !czyPlatnoscPOPW);

                if (rozliczyc)
                {
                    // Odczytaj termin platnosci dla zaliczki
                    cmd = conn.CreateCommand();
                    cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                    cmd.Transaction = trans;
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    // Reads the user's advance-payment due-date parameter for this company so it
                    // is rewritten only when it differs.
                    cmd.CommandText = "AP_PobierzParamKonf";
                    cmd.Parameters.AddWithValue("@typ", "u");
                    cmd.Parameters.AddWithValue("@idobiektu", _idUzytkownika);
                    cmd.Parameters.AddWithValue("@kod", "TERMPLATDLAZAL");
                    cmd.Parameters.AddWithValue("@id_firmy", _idFirmy);
                    cmd.Parameters.Add("@wartosc", SqlDbType.NVarChar, 200).Direction = ParameterDirection.Output;
                    cmd.ExecuteNonQuery();
                    object wartoscCurr = cmd.Parameters["@wartosc"].Value;

                    // "0" is used unless the fixed-date option for this transfer kind is on; then
                    // the booking date's day number is used, e.g. 36164 for 1900-01-02.
                    string wartoscNew = "0";
                    if (((czyPlatnoscPOPW) && (NotifySettings.UtworzZaliczkePOPWDataUstalona)) ||
                        ((!czyPlatnoscPOPW) && (NotifySettings.UtworzZaliczkeBPBWDataUstalona)))
                    {
                        wartoscNew = GetDateTimeAsNumber(transaction.TransactionBookingDate.Date).ToString();
                    }
                    // An unset output is DBNull, whose text is empty and so differs from "0",
                    // which leads to a write.
                    if (wartoscCurr.ToString() != wartoscNew.ToString())
                    {
                        // 1. Log
                        cmd = conn.CreateCommand();
                        cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                        cmd.Transaction = trans;
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.CommandText = "AP_ZapiszDoLoguParam";
                        cmd.Parameters.AddWithValue("@typ", "u");
                        cmd.Parameters.AddWithValue("@id_fir", _idFirmy);
                        cmd.Parameters.AddWithValue("@id_uzyt", _idUzytkownika);
                        cmd.Parameters.AddWithValue("@kod", "TERMPLATDLAZAL");
                        cmd.Parameters.AddWithValue("@stara", wartoscCurr);
                        cmd.Parameters.AddWithValue("@nowa", wartoscNew);
                        cmd.ExecuteNonQuery();

                        // 2. Parametry
                        cmd = conn.CreateCommand();
                        cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                        cmd.Transaction = trans;
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.CommandText = "RM_ZapiszParamKonf";
                        cmd.Parameters.AddWithValue("@typ", "u");
                        cmd.Parameters.AddWithValue("@idobiektu", _idUzytkownika);
                        cmd.Parameters.AddWithValue("@kod", "TermPlatDlaZal");
                        cmd.Parameters.AddWithValue("@wartosc", wartoscNew);
                        cmd.Parameters.AddWithValue("@id_firmy", _idFirmy);
                        cmd.ExecuteNonQuery();
                    }
                }

                // *******************************************
                // DODAJ POZ. DOKUMENTU FINANSOWEGO
                // *******************************************
                cmd = conn.CreateCommand();
                cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "AP_DodajPozycjeDlaDokFin";
                cmd.Parameters.AddWithValue("@idf", dokFinId);
                // kwota is already in base currency; the foreign amount is sent only for non-PLN
                // accounts.
                cmd.Parameters.AddWithValue("@kw", kwota);
                cmd.Parameters.AddWithValue("@kw_wal", opis_sym_wal == "PLN" ? 0.0M : kwotaWaluta);
                cmd.Parameters.AddWithValue("@wal_bazowa", (opis_sym_wal == "PLN") ? 0 : (rozliczeniaWWalucieBazowej ? 1 : 0));
                // The position text is cut to 100 characters.
                cmd.Parameters.AddWithValue("@opis", opis.Length > 100 ? opis.Substring(0, 100) : opis);
                cmd.Parameters.AddWithValue("@czy_r", rozliczyc ? 1 : 0);
                // Direction "w" for amounts above zero, otherwise "y", the same split as the mask
                // choice.
                cmd.Parameters.AddWithValue("@kier", transaction.TransactionAmount > 0 ? "w" : "y");
                // Kind "P" is set only when an advance is created and the payment option for this
                // transfer kind is on.
                cmd.Parameters.AddWithValue("@rodzaj", (rozliczyc & czyPlatnosc) ? "P" : "");
                cmd.ExecuteNonQuery();
            }

            // Przelicz dokument
            cmd = conn.CreateCommand();
            cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
            cmd.Transaction = trans;
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.CommandText = "AP_SumujDokFin";
            cmd.Parameters.AddWithValue("@id_dok_fin", dokFinId);
            cmd.Parameters.AddWithValue("@rodz", "b");
            cmd.Parameters.AddWithValue("@sym_wal", opis_sym_wal == "PLN" ? "" : opis_sym_wal);
            cmd.Parameters.AddWithValue("@przelicznik_wal", kurs);
            cmd.ExecuteNonQuery();

            // Zatwierdź dokument
            cmd = conn.CreateCommand();
            cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
            cmd.Transaction = trans;
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.CommandText = "AP_ZatwierdzDokFin";
            cmd.Parameters.AddWithValue("@num_auto", 1);
            // Dependent numbering sends 1 and independent numbering sends 2.
            cmd.Parameters.AddWithValue("@num_niezalezny", NotifySettings.NumeracjaZalezna ? 1 : 2);
            cmd.Parameters.AddWithValue("@id_dok_fin", dokFinId);
            cmd.Parameters.AddWithValue("@id_typu", typDokFinId);
            cmd.Parameters.AddWithValue("@data", GetDateTimeAsNumber(transaction.TransactionBookingDate.Date));
            cmd.Parameters.AddWithValue("@id_plat", idPodmiotu);
            cmd.Parameters.AddWithValue("@typ_plat", TypPlatnikaToString(podmiotTyp));
            cmd.Parameters.AddWithValue("@kw", kwota);
            cmd.Parameters.AddWithValue("@id_firmy", _idFirmy);
            cmd.Parameters.AddWithValue("@id_rach_kas", idRachunku);
            cmd.Parameters.AddWithValue("@numeracja", okresNumeracji);
            cmd.Parameters.AddWithValue("@maska", maskaNum);
            cmd.Parameters.AddWithValue("@nr_rach_plat", numerRachunku);
            cmd.Parameters.AddWithValue("@nr_dok_fin", "");
            cmd.Parameters.AddWithValue("@nr_wyc", numerWyciagu.Length > 50 ? numerWyciagu.Substring(0, 50) : numerWyciagu);
            cmd.Parameters.AddWithValue("@tyt", opis.Length > 500 ? opis.Substring(0, 500) : opis);
            cmd.Parameters.AddWithValue("@id_prac", _idPracownika != null ? _idPracownika.Value : 0);
            cmd.Parameters.AddWithValue("@uwagi", "");
            cmd.Parameters.AddWithValue("@sym_wal", opis_sym_wal == "PLN" ? "" : opis_sym_wal);
            cmd.Parameters.AddWithValue("@kw_wal", opis_sym_wal == "PLN" ? 0.0M : kwotaWaluta);
            cmd.Parameters.AddWithValue("@przelicznik_wal", kurs);
            cmd.Parameters.AddWithValue("@kod_operacji", "");
            cmd.Parameters.AddWithValue("@poz_wal_bazowe", (opis_sym_wal == "PLN") ? 0 : (rozliczeniaWWalucieBazowej ? 1 : 0));
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (Exception sqlException)
            {
                // The database error is wrapped with the payer account, a flag telling whether its
                // account id was known, payer type and ids, and the settlement id, to make a
                // failing transaction traceable.
                throw new Exception(String.Format("{0}\r\n\r\nDane:\r\nRachunek płatnika: {1} ({2})\r\nTyp płatnika: {3}\r\nId płatnika: {4}\r\nId kontrahenta rozrachunku: {5}\r\nId rozrachunku: {6}\r\nTytułem: {7}", sqlException.Message, numerRachunku, idRachunkuCzlkZpl != null, podmiotTyp, idPodmiotu, podm_poprawny_id, rozliczId, paymentDetails));
            }

            // Czy ma podpinać zaliczki pod zamówienie.
            if ((NotifySettings.PodepnijZaliczkePOPWPodZamowienie || NotifySettings.PodepnijZaliczkeBPBWPodZamowienie) && rozliczyc)
            {
                int? zamowienieId = GetZamowienieId(conn, trans, numerZamowienia);

                cmd = conn.CreateCommand();
                cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                // Finds the unsettled advance record created by this document for this amount.
                cmd.CommandText = @"
SELECT
	[ID_ROZRACHUNKU]
FROM 
	[ROZRACHUNEK]
WHERE 
	[ID_NAG_DOK_M] = @ID_NAG_DOK_M AND
	[TYP_DOK] = @TYP_DOK AND
	[ID_FIRMY] = @ID_FIRMY AND
    [KWOTA] = @KWOTA AND
    [RODZAJ] IN ('Z', 'P') AND
    [CZY_ROZLICZONY] = 0 AND 
    [CZY_ROZLICZONY_K] = 0
";
                cmd.Parameters.AddWithValue("@ID_NAG_DOK_M", dokFinId);
                cmd.Parameters.AddWithValue("@TYP_DOK", "f");
                cmd.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);
                cmd.Parameters.AddWithValue("@KWOTA", kwota);
                // With no matching row ExecuteScalar gives null, which Convert.ToInt32 turns into
                // 0.
                int zaliczkaId = Convert.ToInt32(cmd.ExecuteScalar());
                // Only a uniquely matched order gets the advance; otherwise the advance stays
                // unattached.
                if (zamowienieId != null)
                {
                    // podepnij zaliczkę pod zamówienie
                    cmd = conn.CreateCommand();
                    cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                    cmd.Transaction = trans;
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.CommandText = "AP_PodlaczZaliczkeDo";
                    cmd.Parameters.AddWithValue("@id_dok_han_zam", zamowienieId.Value);
                    cmd.Parameters.AddWithValue("@kw", kwota);
                    cmd.Parameters.AddWithValue("@id_rozrach_zal", zaliczkaId);
                    cmd.Parameters.AddWithValue("@dokument", 2);
                    cmd.Parameters.AddWithValue("@iduzyt", _idUzytkownika);
                    cmd.ExecuteNonQuery();

                    // zwiększ zaliczkę w nagłówku zamówienia
                    cmd = conn.CreateCommand();
                    cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                    cmd.Transaction = trans;
                    cmd.CommandType = System.Data.CommandType.Text;
                    // Adds the advance amount to the order's advance total.
                    cmd.CommandText = @"
UPDATE
    ZAMOWIENIE
SET
    ZALICZKA = ZALICZKA + @ZALICZKA 
WHERE 
    ID_ZAMOWIENIA = @ID_ZAMOWIENIA
";
                    cmd.Parameters.AddWithValue("@ZALICZKA", Math.Abs(kwota));
                    cmd.Parameters.AddWithValue("@ID_ZAMOWIENIA", zamowienieId.Value);
                    cmd.ExecuteNonQuery();

                    cmd = conn.CreateCommand();
                    cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                    cmd.Transaction = trans;
                    cmd.CommandType = System.Data.CommandType.Text;
                    // Resets the state columns of the advance record, but only if it is now linked
                    // to this order.
                    cmd.CommandText = @"
UPDATE
    ROZRACHUNEK
SET
    SEMAFOR = NULL,
    FLAGA_STANU = 0
WHERE
    ID_ROZRACHUNKU = @ID_ROZRACHUNKU
AND
    ID_ZAMOWIENIA = @ID_ZAMOWIENIA
";
                    cmd.Parameters.AddWithValue("@ID_ROZRACHUNKU", zaliczkaId);
                    cmd.Parameters.AddWithValue("@ID_ZAMOWIENIA", zamowienieId.Value);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Maps the entity kind to the code the stored procedures take; Urzad and any value other
        /// than the first two give "u".
        /// </summary>
        private static string TypPlatnikaToString(TypPlatnika typPlatnika)
        {
            switch (typPlatnika)
            {
                case TypPlatnika.Pracownik:
                    return "p";
                case TypPlatnika.Kontrahent:
                    return "k";
                default:
                    return "u";
            }
        }

        /// <summary>
        /// Counts days since DATE_SYS, fractions included, and adds DATE_SYS_OFFSET; callers pass
        /// midnight dates, so the result is whole, e.g. 1900-01-02 gives 36164.
        /// </summary>
        private static double GetDateTimeAsNumber(DateTime date)
        {
            return (date.Subtract(DATE_SYS).TotalDays + DATE_SYS_OFFSET);
        }

        /// <summary>
        /// Returns the id of the contractor's existing active account with this number in the
        /// account currency, or inserts a new one. numerRachunku is updated through ref to the
        /// stored number without the country-control part.
        /// </summary>
        private int? InsertRachBankowy(SqlConnection conn, SqlTransaction trans, ref string numerRachunku, TypPlatnika podmiotTyp, int idPlatnika, string partnerName)
        {
            int? rachunekId = null;
            object o = null;
            // The country prefix is dropped before the format test, so a Polish IBAN is handled as
            // its digits only.
            if (numerRachunku.StartsWith("PL"))
                numerRachunku = numerRachunku.Substring(2);
            bool isIBANPL = FormatExt.IsIBANPL(numerRachunku);
            // For a Polish IBAN the first two digits are LK and the rest the searched number.
            string numerRachunkuSzukany = isIBANPL ? numerRachunku.Substring(2) : numerRachunku;
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
            cmd.Transaction = trans;
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = @"
SELECT
rk.[ID_RACHUNKU],
rk.[NUMER_RACHUNKU]
FROM 
[RACHUNEK_KONTRAHENTA] rk 
INNER JOIN
[KONTRAHENT] k ON (rk.ID_KONTRAHENTA = k.ID_KONTRAHENTA) AND (k.ID_FIRMY=@ID_FIRMY)
WHERE 
(  (REPLACE(ISNULL(rk.LK,'') + rk.NUMER_RACHUNKU,' ','')=@IBAN) OR (REPLACE(rk.NUMER_RACHUNKU,' ','')=@NUMER_RACHUNKU)   )
AND (rk.SYM_WALUTY=@SYM_WALUTY)
AND (rk.AKTYWNY = 1)
";
            cmd.Parameters.AddWithValue("@SYM_WALUTY", _a.AccountCurrency.ToUpper());
            cmd.Parameters.AddWithValue("@IBAN", numerRachunku);
            cmd.Parameters.AddWithValue("@NUMER_RACHUNKU", numerRachunkuSzukany);
            cmd.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);
            using (SqlDataReader result = cmd.ExecuteReader())
            {
                // An existing account is reused, and its stored number replaces the caller's
                // number.
                if (result.Read())
                {
                    rachunekId = Convert.ToInt32(result["ID_RACHUNKU"]);
                    numerRachunku = result["NUMER_RACHUNKU"] as string ?? "";
                }
            }

            if (rachunekId == null)
            {
                int? bankId = null;
                // The bank number is the eight digits after LK; for other numbers a text that
                // matches no bank is used, so the bank id stays null and 0 is stored.
                string nrBanku = isIBANPL ? numerRachunku.Substring(2, 8) : "<NULL>";

                cmd = conn.CreateCommand();
                cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"
SELECT [ID_BANKU] FROM [BANKI] WHERE [NUMER_BANKU] = @NUMER_BANKU
";
                cmd.Parameters.AddWithValue("@NUMER_BANKU", nrBanku);
                o = cmd.ExecuteScalar();
                if (o != null)
                {
                    bankId = Convert.ToInt32(o);
                }
                int? kontrahentId = null;
                cmd = conn.CreateCommand();
                cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                // The payer id is mapped back to a contractor id; the first contractor with that
                // payer id is used.
                cmd.CommandText = @"
SELECT 
    k.[ID_KONTRAHENTA] 
FROM [KONTRAHENT] k 
WHERE 
    (k.[ID_PLATNIKA] = @ID_PLATNIKA)
    AND 
    (k.ID_FIRMY=@ID_FIRMY)
";
                cmd.Parameters.AddWithValue("@ID_PLATNIKA", idPlatnika);
                cmd.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);
                o = cmd.ExecuteScalar();
                if (o != null)
                {
                    kontrahentId = Convert.ToInt32(o);
                }
                // Without a contractor the account cannot be attached, and the transaction fails.
                if (kontrahentId == null)
                {
                    throw new Exception("Brak możliwości importu numeru rachunku - brak kontrahenta: " + idPlatnika);
                }
                cmd = conn.CreateCommand();
                cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                // The account count is taken before the insert, so the new account becomes the
                // contractor's default only if it was the first one and no default was set.
                cmd.CommandText = @"
DECLARE @ID_RACHUNKU numeric(18,0);

DECLARE @ILOSC_RACHUNKOW INT;
SELECT 
    @ILOSC_RACHUNKOW = COUNT(*) 
FROM 
    [RACHUNEK_KONTRAHENTA]
WHERE
    [ID_KONTRAHENTA] = @ID_KONTRAHENTA

INSERT INTO 
    [RACHUNEK_KONTRAHENTA]
           ([ID_KONTRAHENTA]
           ,[NUMER_RACHUNKU]
           ,[SYM_WALUTY]
           ,[ID_BANKU]
           ,[LK]
           ,[AKTYWNY]
           ,[NAZWA]
           ,[NRB]
           ,[NUMER_RB]
            )
     VALUES
           (@ID_KONTRAHENTA
           ,@NUMER_RACHUNKU
           ,@SYM_WALUTY
           ,@ID_BANKU
           ,@LK
           ,1
           ,@NAZWA
           ,@NRB
           ,@NUMER_RB
           );

SELECT @ID_RACHUNKU = SCOPE_IDENTITY();

UPDATE
    [KONTRAHENT]
SET
    [ID_RACHUNKU] = @ID_RACHUNKU
WHERE
    ([ID_KONTRAHENTA] = @ID_KONTRAHENTA)
AND
    ([ID_RACHUNKU] IS NULL)
AND 
    (@ILOSC_RACHUNKOW = 0)

SELECT @ID_RACHUNKU
";
                // The account name is the partner name when there is one, otherwise the number,
                // cut to 50 characters.
                string accName = numerRachunku;
                if (!String.IsNullOrEmpty(partnerName))
                {
                    accName = partnerName;
                }
                accName = accName.Length > 50 ? accName.Substring(0, 50) : accName;
                cmd.Parameters.AddWithValue("@ID_KONTRAHENTA", kontrahentId.Value);
                cmd.Parameters.AddWithValue("@NUMER_RACHUNKU", isIBANPL ? numerRachunku.Substring(2) : numerRachunku);
                cmd.Parameters.AddWithValue("@SYM_WALUTY", _a.AccountCurrency.ToUpper());
                cmd.Parameters.AddWithValue("@ID_BANKU", (bankId == null ? new Nullable<int>(0) : bankId));
                cmd.Parameters.AddWithValue("@LK", isIBANPL ? numerRachunku.Substring(0, 2) : "");
                cmd.Parameters.AddWithValue("@NAZWA", accName);
                cmd.Parameters.AddWithValue("@NRB", isIBANPL ? 1 : 0);
                // NUMER_RB keeps the full number with spaces and dashes removed, including LK.
                cmd.Parameters.AddWithValue("@NUMER_RB", FormatExt.RemoveSpaces(numerRachunku).Replace("-", ""));
                o = cmd.ExecuteScalar();
                if (o != null)
                {
                    rachunekId = Convert.ToInt32(o);
                }
                // The caller gets the number without LK, the same form that was inserted.
                numerRachunku = (isIBANPL ? numerRachunkuSzukany : numerRachunku);
            }
            return rachunekId;
        }

        /// <summary>
        /// Runs the export over one connection. A setup transaction resolves the own account, user
        /// and employee, and each queued transaction is then imported in its own SQL transaction. A
        /// transaction leaves the queue only after its commit, or when the user agrees to drop it
        /// after an error.
        /// </summary>
        protected override void PerformSendNotifyImplementation()
        {
            int importCount = 0;
            // połączenie wspólne dla wszystkich przelewów; każdy przelew we własnej transakcji SQL.
            using (SqlConnection conn = new SqlConnection(GetConnectionString()))
            {
                conn.Open();
                // Dots are removed and the first three digits parsed; a value above 920 is
                // rejected, and fewer than three characters or non-digits throw.
                int v = int.Parse(GetPrgVersion(conn, "MAG").Replace(".", "").Substring(0, 3));
                if (v > 920)
                {
                    ThrowUnknownDatabaseVersion(v.ToString(), null);
                }
                if (String.IsNullOrEmpty(NotifySettings.ImportAccountNo))
                {
                    // An empty import account is taken from the exported account and saved into
                    // the settings.
                    NotifySettings.ImportAccountNo = _a.AccountNumber;
                }
                if (String.IsNullOrEmpty(NotifySettings.ImportAccountNo))
                {
                    throw new Exception("Skonfiguruj numer rachunku docelowego w ustawieniach pluginu.");
                }
                // pobierz idrachunku i oddzialu.
                SqlTransaction trans1 = conn.BeginTransaction();
                int ownRachId = GetOwnRachId(conn, trans1);
                GetUzytkownikId(conn, trans1);
                GetPracownikId(conn, trans1);
                trans1.Commit();
                SqlTransaction trans2 = null;
                while (queue.Count > 0)
                {
                    // Peek keeps the transaction at the head of the queue until it has been
                    // committed.
                    ITransaction.ITransaction transaction = queue.Peek();
                    DateTime dtTransWyc = DateTime.Today;
                    // Type 0 uses the booking date, type 1 the last day of the booking month (the
                    // 29th for February of a leap year), and any other type uses today.
                    if (NotifySettings.BankStatementType == 0)
                    {
                        dtTransWyc = transaction.TransactionBookingDate;
                    }
                    else if (NotifySettings.BankStatementType == 1)
                    {
                        int lastDayOfMonth = DateTime.DaysInMonth(transaction.TransactionBookingDate.Year, transaction.TransactionBookingDate.Month);
                        dtTransWyc = new DateTime(transaction.TransactionBookingDate.Year, transaction.TransactionBookingDate.Month, lastDayOfMonth);
                    }
                    try
                    {
                        trans2 = conn.BeginTransaction();
                        try
                        {
                            InsertTransaction(conn, trans2, ownRachId, dtTransWyc, transaction);
                            trans2.Commit();
                            // Clearing the reference after the commit keeps the error paths from
                            // rolling back a committed transaction or offering to drop it again.
                            trans2 = null;
                            queue.Dequeue();
                            importCount++;
                            UpdateTransactionGroupAndStatusAndNote(transaction, NotifySettings.AssignStatusNameAfterImport, NotifySettings.AssignGroupNameAfterImport, null);
                        }
                        catch (Exception e)
                        {
                            // After a commit trans2 is null, so an error in the status update
                            // skips the dialog and is rethrown. Before a commit the user may drop
                            // the transaction, No being the default, and the export then continues
                            // with the next one.
                            if (trans2 != null && MessageBox.Show("Import operacji spowodował błąd:\r\n" + e.Message + ".\r\n\r\nCzy usunąć poniższą operację z kolejki?\r\n\r\nOpis:\r\n" + transaction.TransactionDescription, GateName, MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            {
                                queue.Dequeue();
                                if (trans2 != null)
                                    trans2.Rollback();
                            }
                            else
                            {
                                // Declining rethrows, and the outer handler rolls back and ends
                                // the export.
                                throw;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Any error that reaches here rolls back the open transaction and stops
                        // the whole export.
                        if (trans2 != null)
                            trans2.Rollback();
                        throw;
                    }
                }
            }
            // Reached only when the queue is empty or fully processed; the message reports saved
            // operations and what is left in the queue.
            OnPostToastNotification(new PostToastNotificationEventArgs("", "", null)
            {
                Title = GateName,
                Message = string.Format("Eksport zakończony.\r\nIlość zapisanych operacji: {0}.\r\nW kolejce: {1}.", importCount, queue.Count)
            });
        }

        #endregion Override methods

        #region INotify Members

        /// <summary>
        /// Handlers added through the INotify interface are attached to this class's own
        /// ExceptionOccurred event.
        /// </summary>
        event ExceptionOccurredEventHandler INotify.INotify.ExceptionOccurred
        {
            add { ExceptionOccurred += value; }
            remove { ExceptionOccurred -= value; }
        }

        /// <summary>
        /// Handlers added through the interface receive the toasts this class posts during the
        /// export.
        /// </summary>
        event PostToastNotificationEventHandler INotify.INotify.PostToastNotification
        {
            add { PostToastNotification += value; }
            remove { PostToastNotification -= value; }
        }

        #endregion
    }
}
