/*
 * Exports queued bank-statement transactions into an accounting SQL Server database as posting
 * lines of a bank document. PerformSendNotifyImplementation reads the program version, resolves
 * the configured own bank account to a company id kept in _idFirmy and a ledger account, then
 * processes the queue one item at a time, each in its own SQL transaction: find or create a
 * TRANSAKCJA record, find or create an MK_NAG_DOK header for the statement date, and insert an
 * MK_POZ_DOK line. The insert methods identify the counterparty through a fixed chain of lookups,
 * each tried only while earlier ones found nothing, and turn the result into a ledger account
 * suffix. Every lookup filters by _idFirmy, so GetOwnRachId must run first. An item leaves the
 * queue only after its SQL transaction commits; any exception rolls that item back and stops the
 * run.
 */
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
    /// The queue, helpers such as FormatujNumerWyciagu and the toast and exception events are not
    /// declared in this class and come from the base class; the explicit interface events below
    /// forward to those base events.
    /// </summary>
    public class NotifyWFFaKir : StatementExportNotifyBase, INotify4
    {
        /// <summary>
        /// Plugin version string reported to the host; it is unrelated to the database version
        /// checked in PerformSendNotifyImplementation.
        /// </summary>
        public override string GateVer
        {
            get { return "7.9"; }
        }

        public override string GateName
        {
            get { return "Eksport wyciągów do WAPRO Fakir"; }
        }

        /// <summary>
        /// Explicit interface events add and remove handlers on the base events, so a subscriber
        /// that only knows INotify.INotify still receives what the base raises, such as the toasts
        /// sent through OnPostToastNotification.
        /// </summary>
        event ExceptionOccurredEventHandler INotify.INotify.ExceptionOccurred
        {
            add { base.ExceptionOccurred += value; }
            remove { base.ExceptionOccurred -= value; }
        }

        event PostToastNotificationEventHandler INotify.INotify.PostToastNotification
        {
            add { base.PostToastNotification += value; }
            remove { base.PostToastNotification -= value; }
        }

        /// <summary>
        /// Used only by GetDateTimeAsNumber, which returns a date's day count since DATE_SYS plus
        /// this constant, so DATE_SYS itself maps to 36163 and the following day to 36164.
        /// </summary>
        private const int DATE_SYS_OFFSET = 36163;
        private static readonly DateTime DATE_SYS = new DateTime(1900, 1, 1);

        /// <summary>
        /// Name of the data-source row that GetImportTransactionId looks up in MK_ZRDANYCH, tried
        /// both as written and with all spaces removed; if neither matches, the import stops with
        /// an error.
        /// </summary>
        private const string ZR_DANYCH_NAZWA = "dalriRa 3";
        /// <summary>
        /// Company id filled once by GetOwnRachId through an out argument; every lookup and insert
        /// filters or stores by it, so before that call it holds the int default 0.
        /// </summary>
        private int _idFirmy;
        /// <summary>
        /// Base of the whole-day numbers written to DATA, DATA_DOK_ORG, DATA_OKRESU, DATA_BIEZACA
        /// and DATA_NOT: a date is stored as (date - DT_BASE).Days, so the day after DT_BASE
        /// becomes 1. The DATA_DOK filters use GetDateTimeAsNumber instead, which has a different
        /// base.
        /// </summary>
        private readonly DateTime DT_BASE = new DateTime(1800, 12, 28);


#region "Private Classes"

        /// <summary>
        /// Definicje Typ kursu używane podczas importu transakcji i szukane w rejestrze Windows.
        /// </summary>
        private enum TypKursu
        {
            /// <summary>
            /// Cast from NotifySettings.TypKursu; Brak skips the rate lookup, so foreign-currency
            /// amounts are posted unconverted.
            /// </summary>
            Brak = 0,

            /// <summary>
            /// Makes PobierzKursWaluty read the KURS_ZAKUPU column.
            /// </summary>
            Kupna = 1,

            /// <summary>
            /// Makes PobierzKursWaluty read the KURS_SPRZEDAZY column.
            /// </summary>
            Sprzedazy = 2,

            /// <summary>
            /// Makes PobierzKursWaluty read KURS_SREDNI, which it also reads for any other value
            /// that is not Brak.
            /// </summary>
            Sredni = 3
        }

        /// <summary>
        /// Definicje typu płatnika używane podczas importu transakcji.
        /// </summary>
        private enum TypPlatnika
        {
            // Kontrahent
            Kontrahent = 107,

            // Pracownik
            Pracownik = 112,

            // Urząd
            Urzad = 117
        }

#endregion

        /// <summary>
        /// Customowe parametry wtyczki.
        /// </summary>
        public NotifySettings NotifySettings { get; set; }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public NotifyWFFaKir()
        {
            // Starts with a fresh settings object; the public setter or the configuration form can
            // replace or edit it before an export runs.
            NotifySettings = new NotifySettings();
        }

        #region Przeciążenie metod z klasy bazowej

        /// <summary>
        /// Wyświetl okno konfiguracji.
        /// </summary>
        /// <param name="o"></param>
        public override void Configure(object o)
        {
            // The modal dialog receives this instance so it can edit NotifySettings directly; the
            // using block disposes the form once the dialog closes.
            using (FormNotifySettings f = new FormNotifySettings(this))
            {
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Filters transactions before they reach the base queue: with credit import off, amounts
        /// of zero or more are dropped; with debit import off, negative amounts are dropped; with
        /// both off, nothing is queued.
        /// </summary>
        public override void AddTransaction(ITransaction.ITransaction transaction)
        {
            if (!NotifySettings.ImportCreditTransactions && (transaction.TransactionAmount >= 0))
                return;
            if (!NotifySettings.ImportDebitTransactions && (transaction.TransactionAmount < 0))
                return;
            base.AddTransaction(transaction);
        }

        /// <summary>
        /// Sprawdź połączenie z bazą danych.
        /// </summary>
        public bool TestConnectivity()
        {
            // Any failure while building the connection string, opening the connection or running
            // the query is shown in a message box and turned into false; true is returned only
            // after the query completes.
            try
            {
                using (var conn = new SqlConnection(GetConnectionString()))
                {
                    conn.Open();

                    var comm = conn.CreateCommand();
                    // Querying RACHUNEK_FIRMY checks that the catalog holds the expected table,
                    // not only that the server accepts the login.
                    comm.CommandText = "SELECT COUNT(*) FROM [RACHUNEK_FIRMY]";
                    comm.ExecuteNonQuery();

                    return true;
                }
            }
            catch (Exception ex)
            {
                MsgBox("WF-FaKir: Błąd połączenia z bazą danych:\r\n" + ex.Message);
            }
            return false;
        }

        /// <summary>
        /// MessageBox
        /// </summary>
        /// <param name="msg"></param>
        public void MsgBox(string msg)
        {
            // Shown without an owner window and captioned with GateName.
            MessageBox.Show(null, msg, GateName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion


        /// <summary>
        /// Pobierz ciąg połaczenia ze zdefniowaniami ustawień z okna NotifyFaKir.Settings.
        /// </summary>
        /// <returns>Ciąg połączenia.</returns>
        protected override string GetConnectionString()
        {
            string constr = "";

            // Settings fields map one to one onto the builder; a null or empty login switches to
            // integrated security, while UserID and Password are still assigned from the same
            // settings.
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();

            builder.DataSource = NotifySettings.DatabaseConnectivity.Host;
            builder.InitialCatalog = NotifySettings.DatabaseConnectivity.Database;
            builder.IntegratedSecurity = string.IsNullOrEmpty(NotifySettings.DatabaseConnectivity.UserLogin); // Uwierzytelnianie Windows
            builder.UserID = NotifySettings.DatabaseConnectivity.UserLogin;
            builder.Password = NotifySettings.DatabaseConnectivity.UserPassword;

            constr = builder.ConnectionString;

            return constr;
        }

        /// <summary>
        /// Pobiera wersję programu z tabeli bazodanowej.
        /// </summary>
        /// <param name="conn">Aktywne połączenie do bazy danych.</param>
        /// <param name="prgNazwa">Nazwa programu.</param>
        /// <returns>Wersja programu.</returns>
        private string GetPrgVersion(SqlConnection conn, string prgNazwa)
        {
            // No SqlTransaction is attached, so this must run before BeginTransaction on the same
            // connection, which is the order PerformSendNotifyImplementation uses.
            var comm = conn.CreateCommand();
            comm.CommandType = CommandType.Text;
            comm.CommandText = @"
SELECT 
      [PRGWER]
FROM 
	[WAPRODBSTATE]
WHERE
	(UPPER([PRGNAZWA]) LIKE @PRGNAZWA)
";
            // The column is upper-cased but the argument is not, so the match is case-insensitive
            // only for upper-case names such as the FAKIR passed by the caller; the surrounding %
            // makes it a substring match.
            comm.Parameters.AddWithValue("@PRGNAZWA", "%" + prgNazwa + "%");

            // ExecuteScalar yields the first column of the first row, so when several program rows
            // match, the first one returned wins.
            var result = comm.ExecuteScalar();

            // No row, DBNull or a non-string value all become an empty string.
            return (result as string) ?? "";
        }

        /// <summary>
        /// Pobiera identyfikator rachunku na podstawie ciągu IBAN i symbolu waluty.
        /// </summary>
        /// <param name="conn">Aktywne połączenie do bazy danych.</param>
        /// <param name="trans">Aktywna transakcja SQL.</param>
        /// <param name="firmaId">Identyfikator firmy.</param>
        /// <param name="kontoFK">numer konta w planie księgowym.</param>
        /// <returns>Identyfikator rachunku.</returns>
        private int GetOwnRachId(SqlConnection conn, SqlTransaction trans, out int firmaId, out string kontoFK)
        {
            // Finds the own bank account row: LK prefix plus NUMER_RACHUNKU with spaces removed
            // must equal the configured account without spaces, the currency must equal the
            // upper-cased account currency, and the row must be active.
            var comm = conn.CreateCommand();
            comm.Transaction = trans;
            comm.CommandType = CommandType.Text;
            comm.CommandText = @"
SELECT 
    rf.ID_RACHUNKU, 
    rf.ID_FIRMY, 
    rf.SYM_WALUTY,
    rf.KONTO_FK,
    f.NAZWA_PELNA
FROM 
    [RACHUNEK_FIRMY] rf
INNER JOIN
    [FIRMA] f
ON
    f.ID_FIRMY = rf.ID_FIRMY
WHERE 
    (REPLACE(COALESCE(rf.LK,'') + rf.NUMER_RACHUNKU,' ','')=@IBAN) 
AND 
    (rf.SYM_WALUTY=@SYM_WALUTY) 
AND 
    (rf.AKTYWNY=1)
";
            // Example: a configured 'PL 00 1111' becomes 'PL001111' and matches a row with LK 'PL'
            // and NUMER_RACHUNKU '00 1111'.
            var iban = NotifySettings.ImportAccountNo.Replace(" ", "");
            comm.Parameters.AddWithValue("@IBAN", iban);
            comm.Parameters.AddWithValue("@SYM_WALUTY", _a.AccountCurrency.ToUpper());

            Int32? id = null;
            firmaId = -1;
            kontoFK = "";
            string nazwaFirmy = "";

            // Several matching rows are accepted only if they all belong to one company, and the
            // values of the last row are returned; a row from another company raises an error
            // naming both companies.
            using (var reader = comm.ExecuteReader())
            {
                if (reader.Read())
                {
                    id = Convert.ToInt32(reader["ID_RACHUNKU"]);
                    firmaId = Convert.ToInt32(reader["ID_FIRMY"]);
                    kontoFK = (reader["KONTO_FK"] as string) ?? "";
                    // The company name is kept from the first row only and serves just the error
                    // message.
                    nazwaFirmy = (reader["NAZWA_PELNA"] as string) ?? "";

                    while (reader.Read())
                    {
                        if (firmaId != Convert.ToInt32(reader["ID_FIRMY"]))
                        {
                            id = null;
                            throw new Exception("Rachunek bankowy '" + iban + "' " + _a.AccountCurrency.ToUpper() + " jest przypisany do więcej niż jednej firmy: '" + nazwaFirmy + "' i '" + (reader["NAZWA_PELNA"] as string) + 
                                "' w bazie '" + NotifySettings.DatabaseConnectivity.Database + "' tabela '[RACHUNEK_FIRMY]'.");
                        }

                        id = Convert.ToInt32(reader["ID_RACHUNKU"]);
                        firmaId = Convert.ToInt32(reader["ID_FIRMY"]);
                        kontoFK = (reader["KONTO_FK"] as string) ?? "";
                    }
                }
            }

            // Reached without a value only when no row matched, because the case with two
            // companies throws earlier.
            if (!id.HasValue)
                throw new Exception("Brak pasującej definicji rachunku " + _a.AccountCurrency + " o numerze '" + NotifySettings.ImportAccountNo + "' w bazie '" + NotifySettings.DatabaseConnectivity.Database + "' programu WAPRO FAKIR.");

            return id.Value;
        }

        /// <summary>
        /// Pobierz datę jako liczbę.
        /// </summary>
        /// <param name="date">Data.</param>
        /// <returns>Liczba.</returns>
        private static double GetDateTimeAsNumber(DateTime date)
        {
            // TotalDays keeps the time of day as a fraction, so midday of DATE_SYS gives 36163.5;
            // callers pass values based on DateTime.Today, which yield whole numbers for the
            // DATA_DOK and DATA filters.
            return date.Subtract(DATE_SYS).TotalDays + DATE_SYS_OFFSET;
        }

        /// <summary>
        /// Pobiera identyfikator transakcji programu FAKIR.
        /// </summary>
        /// <param name="conn">Aktywne połączenie do bazy danych.</param>
        /// <param name="trans">Aktywna transakcja SQL.</param>
        /// <param name="dtWyciagu">Data wyciągu bankowego.</param>
        /// <returns>Identyfikator transakcji.</returns>
        private int GetImportTransactionId(SqlConnection conn, SqlTransaction trans, DateTime dtWyciagu)
        {
            // FormatujNumerWyciagu builds both the statement number and the transaction name from
            // their templates for the statement date; the {NAZWA_WYCIAGU} token in the name
            // template is then replaced by the formatted statement number.
            string filedName = FormatujNumerWyciagu(dtWyciagu, NotifySettings.BankStatementNumber);
            string transactionName = FormatujNumerWyciagu(dtWyciagu, NotifySettings.NazwaTransakcji);
            transactionName = transactionName.Replace("{NAZWA_WYCIAGU}", filedName);

            var comm = conn.CreateCommand();
            comm.Transaction = trans;
            comm.CommandType = CommandType.Text;
            // A TRANSAKCJA record is identified by company and name, so every queued item with the
            // same statement date reuses one record.
            comm.CommandText = @"
SELECT 
    ID_TRANSAKCJI
FROM 
    [TRANSAKCJA] 
WHERE 
    (ID_FIRMY = @ID_FIRMY) 
AND 
    (NAZWA = @NAZWA)
";
            comm.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);
            comm.Parameters.AddWithValue("@NAZWA", transactionName);
            Object result = comm.ExecuteScalar();
            // Null means no record exists yet; creating one first requires the data-source id.
            if (result == null)
            {
                var comm2 = conn.CreateCommand();
                comm2.Transaction = trans;
                comm2.CommandType = CommandType.Text;
                comm2.CommandText = @"
SELECT 
    ID_MK_ZRDANYCH
FROM 
    [MK_ZRDANYCH] 
WHERE 
    (ID_FIRMY = @ID_FIRMY) 
AND 
    ((NAZWA = @NAZWA) OR (NAZWA = @NAZWA2))
";
                comm2.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);
                comm2.Parameters.AddWithValue("@NAZWA", ZR_DANYCH_NAZWA);
                // The second spelling lets the data source match whether or not it was saved with
                // spaces.
                comm2.Parameters.AddWithValue("@NAZWA2", ZR_DANYCH_NAZWA.Replace(" ", ""));
                Object idZrDanych = comm2.ExecuteScalar();
                if (idZrDanych == null)
                {
                    throw new Exception("Zdefiniuj nowe źródło danych w programie WAPRO Fakir o typie \"Elektroniczny wyciąg bankowy\" i nazwie '" + ZR_DANYCH_NAZWA + "' w bazie '" + NotifySettings.DatabaseConnectivity.Database + "' firmy posiadającej rachunek '" + NotifySettings.ImportAccountNo + "'.");
                }

                // Inserts the record and returns its identity in the same batch; SCOPE_IDENTITY
                // limits the id to this insert.
                var comm3 = conn.CreateCommand();
                comm3.Transaction = trans;
                comm3.CommandType = CommandType.Text;
                comm3.CommandText = @"
    INSERT INTO
    [TRANSAKCJA]
    (
    [NAZWA],[DATA],[CZAS],[KONTEKST],[ID_FIRMY],[ID_MK_ZRDANYCH]
    )
    VALUES
    (
    @NAZWA,@DATA,@CZAS,@KONTEKST,@ID_FIRMY,@ID_MK_ZRDANYCH
    )
    SELECT SCOPE_IDENTITY();
    ";
                // The name is cut to its first 50 characters.
                comm3.Parameters.AddWithValue("@NAZWA", transactionName.Length > 50 ? transactionName.Substring(0, 50) : transactionName);
                // DATA is today's day number counted from DT_BASE, not the statement date.
                comm3.Parameters.AddWithValue("@DATA", (DateTime.Now - DT_BASE).Days);
                // CZAS is the time of day in hundredths of a second: at 10:30 that is 630 minutes
                // * 100 * 60 = 3,780,000.
                comm3.Parameters.AddWithValue("@CZAS", Convert.ToInt32((DateTime.Now - DateTime.Today).TotalMinutes * 100 * 60));
                comm3.Parameters.AddWithValue("@KONTEKST", 50);
                comm3.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);
                comm3.Parameters.AddWithValue("@ID_MK_ZRDANYCH", idZrDanych);
                result = comm3.ExecuteScalar();
            }

            // SCOPE_IDENTITY returns a numeric value rather than an int, so Convert.ToInt32
            // handles both the found id and the new id.
            return Convert.ToInt32(result);
        }

        /// <summary>
        /// Pobiera identyfikator dokumentu programu FAKIR.
        /// </summary>
        /// <param name="conn">Aktywne połączenie do bazy danych.</param>
        /// <param name="trans">Aktywna transakcja SQL.</param>
        /// <param name="rachunekId">Kod rachunku w firmie programu FAKIR.</param>
        /// <param name="importTransactionId">Kod transakcji tworzonej przez import w programie FAKIR.</param>
        /// <param name="dtWyciagu">Data wyciągu bankowego.</param>
        /// <returns>Identyfikator nagłóka dokumentu.</returns>
        private int GetDocNaglowekId(SqlConnection conn, SqlTransaction trans, int rachunekId, int importTransactionId, DateTime dtWyciagu)
        {
            // Looks for an existing header by transaction record, document type, statement number
            // and statement day number, so one header per statement serves all items of that date.
            Object result = -1;
            // Example: a statement dated 10 days after DT_BASE gives 10.
            int dataWyciagu = (dtWyciagu - DT_BASE).Days;
            string numerDokumentu = FormatujNumerWyciagu(dtWyciagu, NotifySettings.BankStatementNumber);
            string opis = FormatujNumerWyciagu(dtWyciagu, NotifySettings.BankStatementDescription);

            var comm = conn.CreateCommand();
            comm.Transaction = trans;
            comm.CommandType = CommandType.Text;
            comm.CommandText =
@"
SELECT 
    ID_NAG_DOK 
FROM 
    [MK_NAG_DOK] 
WHERE 
    (ID_TRANSAKCJI = @ID_TRANSAKCJI) 
AND
    (KOD_TYPU_DOK = @KOD_TYPU_DOK) 
AND
    (NR_DOK_ORG = @NR_DOK_ORG) 
AND
    (DATA_DOK_ORG = @DATA_DOK_ORG)
";
            comm.Parameters.AddWithValue("@ID_TRANSAKCJI", importTransactionId);
            comm.Parameters.AddWithValue("@NR_DOK_ORG", numerDokumentu);
            comm.Parameters.AddWithValue("@KOD_TYPU_DOK", NotifySettings.TypDokumentu);
            comm.Parameters.AddWithValue("@DATA_DOK_ORG", dataWyciagu);

            result = comm.ExecuteScalar();
            if (result == null)
            {
                // Both stay -1 when no PACZKA row matches the configured journal code, and are
                // then inserted as -1.
                Object result2 = -1;
                Object result3 = -1;

                var comm2 = conn.CreateCommand();
                comm2.Transaction = trans;
                comm2.CommandType = CommandType.Text;
                // Picks the journal row for the configured code (NotifySettings.Dziennik) and
                // company with the highest ID_LATA_OBROT; the outer filter repeats the code and
                // company so rows of other journals sharing that maximum are excluded, and if
                // several rows remain, the first one read wins.
                comm2.CommandText =
@"
SELECT 
    ID_PACZKA, 
    ID_LATA_OBROT
FROM 
    PACZKA
WHERE 
    ID_LATA_OBROT = 
    (SELECT Max(ID_LATA_OBROT) FROM PACZKA 
    WHERE 
    (KOD_PACZKI = @KOD_PACZKI) AND (ID_FIRMY = @ID_FIRMY)
    )
AND 
(KOD_PACZKI = @KOD_PACZKI) AND (ID_FIRMY = @ID_FIRMY)";
                comm2.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);
                comm2.Parameters.AddWithValue("@KOD_PACZKI", NotifySettings.Dziennik);
                using (var reader2 = comm2.ExecuteReader())
                {
                    if (reader2.Read())
                    {
                        result2 = Convert.ToInt32(reader2["ID_PACZKA"]);
                        result3 = Convert.ToInt32(reader2["ID_LATA_OBROT"]);
                    }
                }

                // DATA_BIEZACA is today; DATA_OKRESU is January 1 of the statement year plus one;
                // both are counted from DT_BASE.
                int dataBiezaca = (DateTime.Today - DT_BASE).Days;
                int dataOkresu = (new DateTime(dtWyciagu.Year, 1, 1) - DT_BASE).Days + 1;

                var comm3 = conn.CreateCommand();
                comm3.Transaction = trans;
                comm3.CommandType = CommandType.Text;
                comm3.CommandText =
@"
INSERT INTO [MK_NAG_DOK] 
(
      ID_TRANSAKCJI,
ID_FIRMY,
 ID_LATA_OBROT,
KOD_TYPU_DOK,
ID_PACZKA,
KOD_KONTRAHENTA,
NR_DOK_ORG,
DATA_DOK_ORG,
DATA_OKRESU,
DATA_BIEZACA,
TERMIN_PLATNOSCI,
SYM_WALUTY,
KURS_WALUTY,
KOD_PACZKI,
CZY_KOREKTA,
OPIS,
MNOZNIK,
MP,
DATA_OPER_GOSP,
DATA_WPLYWU
)
VALUES
(
      @ID_TRANSAKCJI,
@ID_FIRMY,
      @ID_LATA_OBROT,
      @KOD_TYPU_DOK,
@ID_PACZKA,
@KOD_KONTRAHENTA,
      @NR_DOK_ORG,
      @DATA_DOK_ORG,
@DATA_OKRESU,
@DATA_BIEZACA,
@TERMIN_PLATNOSCI,
      @SYM_WALUTY,
@KURS_WALUTY,
@KOD_PACZKI,
@CZY_KOREKTA,
@OPIS,
@MNOZNIK,
@MP,
@DATA_OPER_GOSP,
@DATA_WPLYWU
);
SELECT SCOPE_IDENTITY();
";
                // The header's currency, rate, multiplier and contractor code are left NULL;
                // currency values are written on each line instead.
                comm3.Parameters.AddWithValue("@ID_TRANSAKCJI", importTransactionId);
                comm3.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);
                comm3.Parameters.AddWithValue("@ID_LATA_OBROT", result3);
                comm3.Parameters.AddWithValue("@KOD_TYPU_DOK", NotifySettings.TypDokumentu);
                comm3.Parameters.AddWithValue("@ID_PACZKA", result2);
                comm3.Parameters.AddWithValue("@KOD_KONTRAHENTA", DBNull.Value);
                // The document number is cut to 30 characters and the description to 1000.
                comm3.Parameters.AddWithValue("@NR_DOK_ORG", numerDokumentu.Length > 30 ? numerDokumentu.Substring(0, 30) : numerDokumentu);
                comm3.Parameters.AddWithValue("@DATA_DOK_ORG", dataWyciagu);
                comm3.Parameters.AddWithValue("@DATA_OKRESU", dataOkresu);
                comm3.Parameters.AddWithValue("@DATA_BIEZACA", dataBiezaca);
                comm3.Parameters.AddWithValue("@TERMIN_PLATNOSCI", 0);
                comm3.Parameters.AddWithValue("@SYM_WALUTY", DBNull.Value);
                comm3.Parameters.AddWithValue("@KURS_WALUTY", DBNull.Value);
                comm3.Parameters.AddWithValue("@KOD_PACZKI", NotifySettings.Dziennik);
                comm3.Parameters.AddWithValue("@CZY_KOREKTA", 0);
                comm3.Parameters.AddWithValue("@OPIS", opis.Length > 1000 ? opis.Substring(0, 1000) : opis);
                comm3.Parameters.AddWithValue("@MNOZNIK", DBNull.Value);
                comm3.Parameters.AddWithValue("@MP", 0);
                comm3.Parameters.AddWithValue("@DATA_OPER_GOSP", 0);
                comm3.Parameters.AddWithValue("@DATA_WPLYWU", 0);

                result = comm3.ExecuteScalar();
            }
            // Convert.ToInt32 handles both the int from the lookup and the numeric SCOPE_IDENTITY
            // result.
            return Convert.ToInt32(result);
        }

        /// <summary>
        /// Pobierz identyfikator kontrahenta na podstawie numeru konta.
        /// </summary>
        /// <param name="conn">Aktywne połączenie do bazy danych.</param>
        /// <param name="trans">Aktywna transakcja SQL.</param>
        /// <param name="numerRachunku">Numer konta z wyciągu.</param>
        /// <param name="podmiotTyp">'P' - pracownik, 'K' - kontrahent.</param>
        /// <param name="podmiotId">Identyfikator podmiotu.</param>
        /// <param name="podmiotKod">Kod podmiotu.</param>
        /// <returns>Identyfikator rachunku podmiotu.</returns>
		private int? GetPodmiotIdByAccountNumber(SqlConnection conn, SqlTransaction trans, string numerRachunku, char podmiotTyp, out int? podmiotId, out int? podmiotKod)
        {
            // Outputs start as null so every early exit reports no match: an empty account number,
            // or a podmiotTyp other than 'K' or 'P', returns null without running a query.
            podmiotId = null;
            podmiotKod = null;

            int? result = null;

            if (!string.IsNullOrEmpty(numerRachunku))
            {
                if (podmiotTyp == 'K')
                {
                    var comm = conn.CreateCommand();
                    comm.Transaction = trans;
                    comm.CommandType = CommandType.Text;
                    // A stored account matches in three ways: its number alone equals the input
                    // without spaces; LK plus number equals the input without a leading 'PL'; or
                    // its number equals the input minus its first two characters while LK equals
                    // those two characters.
                    comm.CommandText = @"
SELECT
    rk.ID_RACHUNKU,
    rk.ID_KONTRAHENTA,
    k.KOD_KONTRAHENTA
FROM 
    RACHUNEK_KONTRAHENTA rk 
INNER JOIN 
    KONTRAHENT k ON (k.ID_KONTRAHENTA = rk.ID_KONTRAHENTA) AND (k.ID_FIRMY=@ID_FIRMY) 
WHERE 
    ((REPLACE(NUMER_RACHUNKU,' ','')=@NUMER_RACHUNKU) OR (REPLACE(ISNULL(LK,'') + NUMER_RACHUNKU,' ','')=@NUMER_RACHUNKU_BEZ_PL) OR ((REPLACE(NUMER_RACHUNKU,' ','')=@NUMER_RACHUNKU_NRB) AND (LK=@LK_NRB))) 
AND 
    (AKTYWNY=1)
";
                    // Example: the input 'PL 00 1111 2222 3333 4444 5555 6666' gives
                    // 'PL00111122223333444455556666' here, the same value without 'PL' for the
                    // second clause, and LK 'PL' with number '00111122223333444455556666' for the
                    // third.
                    comm.Parameters.AddWithValue("@NUMER_RACHUNKU", numerRachunku.Replace(" ", ""));
                    comm.Parameters.AddWithValue("@NUMER_RACHUNKU_BEZ_PL", (numerRachunku.StartsWith("PL") ? numerRachunku.Substring(2).Replace(" ", "") : numerRachunku.Replace(" ", "")));
                    // The length check uses the raw input including spaces; below 26 characters
                    // the third clause gets the whole number and an LK of '', so only rows with an
                    // empty LK can match it.
                    comm.Parameters.AddWithValue("@NUMER_RACHUNKU_NRB", (numerRachunku.Length >= 26 ? numerRachunku.Replace(" ", "").Substring(2) : numerRachunku.Replace(" ", "")));
                    comm.Parameters.AddWithValue("@LK_NRB", (numerRachunku.Length >= 26 ? numerRachunku.Replace(" ", "").Substring(0, 2) : ""));
                    comm.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);

                    using (var reader = comm.ExecuteReader())
                    {
                        // Only the first matching row is read; further matches are ignored.
                        if (reader.Read())
                        {
                            result = Convert.ToInt32(reader["ID_RACHUNKU"]);
                            podmiotId = Convert.ToInt32(reader["ID_KONTRAHENTA"]);
                            // as int? gives null for DBNull or for a value not stored as int, so a
                            // contractor can be found while its code stays null, which later
                            // leaves the ledger account without a code suffix.
                            podmiotKod = reader["KOD_KONTRAHENTA"] as int?;
                        }
                    }
                }

                // Runs the same three match forms against employee accounts; the K branch above
                // never runs when podmiotTyp is 'P', so this query runs for every 'P' request.
                if (!podmiotId.HasValue && podmiotTyp == 'P')
                {
                    var comm = conn.CreateCommand();
                    comm.Transaction = trans;
                    comm.CommandType = CommandType.Text;
                    comm.CommandText = @"
SELECT
    rp.ID_RACHUNKU,
    rp.ID_PRACOWNIKA,
    p.KOD_PRACOWNIKA
FROM 
    RACHUNEK_PRACOWNIKA rp 
INNER JOIN 
    PRACOWNIK p ON (p.ID_PRACOWNIKA = rp.ID_PRACOWNIKA) AND (p.ID_FIRMY=@ID_FIRMY) 
WHERE 
    ((REPLACE(NUMER_RACHUNKU,' ','')=@NUMER_RACHUNKU) OR (REPLACE(ISNULL(LK,'') + NUMER_RACHUNKU,' ','')=@NUMER_RACHUNKU_BEZ_PL) OR ((REPLACE(NUMER_RACHUNKU,' ','')=@NUMER_RACHUNKU_NRB) AND (LK=@LK_NRB))) 
AND 
    (AKTYWNY=1)
";
                    comm.Parameters.AddWithValue("@NUMER_RACHUNKU", numerRachunku.Replace(" ", ""));
                    comm.Parameters.AddWithValue("@NUMER_RACHUNKU_BEZ_PL", (numerRachunku.StartsWith("PL") ? numerRachunku.Substring(2).Replace(" ", "") : numerRachunku.Replace(" ", "")));
                    comm.Parameters.AddWithValue("@NUMER_RACHUNKU_NRB", (numerRachunku.Length >= 26 ? numerRachunku.Replace(" ", "").Substring(2) : numerRachunku.Replace(" ", "")));
                    comm.Parameters.AddWithValue("@LK_NRB", (numerRachunku.Length >= 26 ? numerRachunku.Replace(" ", "").Substring(0, 2) : ""));
                    comm.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);

                    using (var reader = comm.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            result = Convert.ToInt32(reader["ID_RACHUNKU"]);
                            podmiotId = Convert.ToInt32(reader["ID_PRACOWNIKA"]);
                            podmiotKod = reader["KOD_PRACOWNIKA"] as int?;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Pobierz identyfikator kontrahenta na podstawie nazwy.
        /// </summary>
        /// <param name="conn">Aktywne połączenie do bazy danych.</param>
        /// <param name="trans">Aktywna transakcja SQL.</param>
        /// <param name="partnerName">Nazwa z wyciągu.</param>
        /// <param name="idKontrahenta">Identyfikator kontrahenta.</param>
        /// <param name="kodKontrahenta">Kod kontrahenta.</param>
        private void GetKontrahentIdByCompanyName(SqlConnection conn, SqlTransaction trans, string partnerName, string kodPocztowy, string kolumnaNazwa, out int? idKontrahenta, out int? kodKontrahenta)
        {
            // Both outputs start as null; a result is kept only when exactly one row passes the
            // name check done in code.
            idKontrahenta = null;
            kodKontrahenta = null;
            // GetPossibleLIKEFragmentsForCompanyName returns SQL condition fragments for the given
            // column, which are OR-joined and spliced into the WHERE text; an empty list means no
            // query and no match.
            List<string> comparisonItems = GetPossibleLIKEFragmentsForCompanyName(partnerName, kolumnaNazwa, false);
            if (comparisonItems.Count > 0)
            {
                var likePart = string.Join(" OR ", comparisonItems);
                var currentCompanyName = "";

                // When the description yields a postal code, the narrower query filtered by
                // KOD_POCZTOWY runs first.
                if (!idKontrahenta.HasValue && !string.IsNullOrEmpty(kodPocztowy))
                {
                    var comm = conn.CreateCommand();
                    comm.Transaction = trans;
                    comm.CommandType = CommandType.Text;
                    comm.CommandText = @"
SELECT 
    [ID_KONTRAHENTA],
    [KOD_KONTRAHENTA],
    [NAZWA],
    [NAZWA_PELNA]
FROM 
    [KONTRAHENT] 
WHERE 
(" + likePart + @") 
AND 
    (KOD_POCZTOWY=@KOD_POCZTOWY)
AND 
    (ID_FIRMY=@ID_FIRMY)
";
                    comm.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);
                    comm.Parameters.AddWithValue("@KOD_POCZTOWY", kodPocztowy);
                    using (var reader = comm.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // kolumnaNazwa must be NAZWA or NAZWA_PELNA, both of which are
                            // selected above; the reader indexer throws for a column name that is
                            // not in the result.
                            currentCompanyName = (reader[kolumnaNazwa] as string) ?? "";
                            // The SQL fragments only preselect candidates; each row must still
                            // pass IsPartnerNameContainsAllFragmentsFromCompanyName against the
                            // partner name.
                            if (IsPartnerNameContainsAllFragmentsFromCompanyName(partnerName, currentCompanyName))
                            {
                                if (idKontrahenta.HasValue)
                                {
                                    idKontrahenta = null;
                                    kodKontrahenta = null;
                                    break; // mamy więcej niż dwa rezultaty
                                }

                                // The first accepted row fills the outputs; a later accepted row
                                // clears them and stops reading.
                                idKontrahenta = Convert.ToInt32(reader["ID_KONTRAHENTA"]);
                                kodKontrahenta = reader["KOD_KONTRAHENTA"] as int?;
                            }
                        }
                    }
                }

                // Runs without the postal filter when no code was found, when nothing matched it,
                // or when the postal query was ambiguous.
                if (!idKontrahenta.HasValue)
                {
                    var comm = conn.CreateCommand();
                    comm.Transaction = trans;
                    comm.CommandType = CommandType.Text;
                    comm.CommandText = @"
SELECT 
    [ID_KONTRAHENTA],
    [KOD_KONTRAHENTA],
    [NAZWA],
    [NAZWA_PELNA]
FROM 
    [KONTRAHENT] 
WHERE 
(" + likePart + @") 
AND 
    (ID_FIRMY=@ID_FIRMY)
";
                    comm.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);
                    using (var reader = comm.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            currentCompanyName = (reader[kolumnaNazwa] as string) ?? "";
                            if (IsPartnerNameContainsAllFragmentsFromCompanyName(partnerName, currentCompanyName))
                            {
                                if (idKontrahenta.HasValue)
                                {
                                    idKontrahenta = null;
                                    kodKontrahenta = null;
                                    break; // mamy więcej niż dwa rezultaty
                                }

                                idKontrahenta = Convert.ToInt32(reader["ID_KONTRAHENTA"]);
                                kodKontrahenta = reader["KOD_KONTRAHENTA"] as int?;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pobierz identyfikator kontrahenta na podstawie numeru dokumentu.
        /// </summary>
        /// <param name="conn">Aktywne połączenie do bazy danych.</param>
        /// <param name="trans">Aktywna transakcja SQL.</param>
        /// <param name="nrDokumentu">Numer dokumentu z wyciągu.</param>
        /// <param name="kontrahentId">Identyfikator kontrahenta.</param>
        /// <param name="kontrahentKod">Kod kontrahenta.</param>
        /// <param name="podmiotTyp">Typ podmiotu.</param>
        private void GetKontrahentIdByNumerDokumentuOrNumerKSeF(SqlConnection conn, SqlTransaction trans, string numerKSeF, string nrDokumentu, string paymentDetails, out int? kontrahentId, out int? kontrahentKod, out TypPlatnika podmiotTyp)
        {
            // Runs three stages, each only while no contractor is known: the exact KSeF id, then
            // the document number cut out by the caller's regex, then a list of candidate numbers
            // from the payment details. All stages are limited to rows with TYP_KARTOTEKI 'k'
            // dated no earlier than today minus IdentifyMaxPeriodInDays, and podmiotTyp always
            // stays Kontrahent.
            kontrahentId = null;
            kontrahentKod = null;
            podmiotTyp = TypPlatnika.Kontrahent;

            // W przypadku dokumentów dla faktur KSeF numer zapisany na rachunku będzie miał postać numer_ksef.
            // W takim przypadku będziemy szukali dokumentu po samym numerze ksef, niezależnie od typu dokumentu i jego daty.
            if (!kontrahentId.HasValue && !string.IsNullOrEmpty(numerKSeF))
            {
                var comm1 = conn.CreateCommand();
                comm1.Transaction = trans;
                comm1.CommandType = CommandType.Text;
                comm1.CommandText = @"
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
                comm1.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);
                comm1.Parameters.AddWithValue("@numerKSeF", numerKSeF);
                // The window start uses the GetDateTimeAsNumber encoding of DATA_DOK: with
                // IdentifyMaxPeriodInDays set to 30, documents dated from 30 days before today
                // onward qualify.
                comm1.Parameters.AddWithValue("@DATA_DOK", GetDateTimeAsNumber(DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays)));

                using (var reader1 = comm1.ExecuteReader())
                {
                    if (reader1.Read())
                    {
                        kontrahentId = Convert.ToInt32(reader1["ID_KONTRAHENTA"]);
                        kontrahentKod = reader1["KOD_KONTRAHENTA"] as int?;

                        // A second row clears the result even if it belongs to the same
                        // contractor, so the KSeF id must be unique within the window.
                        if (reader1.Read())
                        {
                            kontrahentId = null;
                            kontrahentKod = null;
                        }
                    }
                }
            }
            if (!kontrahentId.HasValue && !string.IsNullOrEmpty(nrDokumentu))
            {
                var comm1 = conn.CreateCommand();
                comm1.Transaction = trans;
                comm1.CommandType = CommandType.Text;
                // NR_DOK is compared after removing spaces, '-', '/', '\' and '_' in SQL, so a
                // stored 'FV/12-3' is compared as 'FV123' against the output of
                // StripNumerDokumentuFinansowego.
                comm1.CommandText = @"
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
                comm1.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);
                comm1.Parameters.AddWithValue("@NR_DOK", StripNumerDokumentuFinansowego(nrDokumentu));
                comm1.Parameters.AddWithValue("@DATA_DOK", GetDateTimeAsNumber(DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays)));

                using (var reader1 = comm1.ExecuteReader())
                {
                    if (reader1.Read())
                    {
                        kontrahentId = Convert.ToInt32(reader1["ID_KONTRAHENTA"]);
                        kontrahentKod = reader1["KOD_KONTRAHENTA"] as int?;

                        // The exact-number stage also requires exactly one row.
                        if (reader1.Read())
                        {
                            kontrahentId = null;
                            kontrahentKod = null;
                        }
                    }
                }
            }

            if (!kontrahentId.HasValue)
            {
                // Candidates from GetPossibleFragmentsForNumerDokumentu are comma-joined into an
                // IN list inside the SQL text, so each item must already be a valid SQL value
                // expression; an empty list skips the stage.
                List<string> comparisonItems = GetPossibleFragmentsForNumerDokumentu(paymentDetails, false, true);
                if (comparisonItems.Count > 0)
                {
                    var inPart = string.Join(",", comparisonItems);

                    var comm1 = conn.CreateCommand();
                    comm1.Transaction = trans;
                    comm1.CommandType = CommandType.Text;
                    comm1.CommandText = @"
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
    ((LEN(NR_DOK)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(NR_DOK,' ',''),'-',''),'/',''),'\',''),'_','') IN (" + inPart + @"))) 
AND
    (DATA_DOK >= @DATA_DOK)
";
                    comm1.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);
                    comm1.Parameters.AddWithValue("@DATA_DOK", GetDateTimeAsNumber(DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays)));

                    using (var reader1 = comm1.ExecuteReader())
                    {
                        if (reader1.Read())
                        {
                            kontrahentId = Convert.ToInt32(reader1["ID_KONTRAHENTA"]);
                            kontrahentKod = reader1["KOD_KONTRAHENTA"] as int?;

                            // Unlike the exact stages, several rows are accepted here as long as
                            // they all share one contractor; the first row with a different
                            // contractor clears the result.
                            while (reader1.Read())
                            {
                                if (kontrahentId != Convert.ToInt32(reader1["ID_KONTRAHENTA"]))
                                {
                                    kontrahentId = null;
                                    kontrahentKod = null;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pobierz identyfikator kontrahenta na podstawie numeru dokumentu.
        /// </summary>
        /// <param name="conn">Aktywne połączenie do bazy danych.</param>
        /// <param name="trans">Aktywna transakcja SQL.</param>
        /// <param name="nrDokumentu">Numer dokumentu z wyciągu.</param>
        /// <param name="kontrahentId">Identyfikator kontrahenta.</param>
        /// <param name="kontrahentKod">Kod kontrahenta.</param>
        /// <param name="podmiotTyp">Typ podmiotu.</param>
        private void GetKontrahentIdByNumerDokumentu(SqlConnection conn, SqlTransaction trans, string nrDokumentu, string paymentDetails, out int? kontrahentId, out int? kontrahentKod, out TypPlatnika podmiotTyp)
        {
            // Runs the same exact-number and candidate-list stages as
            // GetKontrahentIdByNumerDokumentuOrNumerKSeF, without the KSeF stage; the 8.70 path
            // uses it, and the 8.80 path uses it when the description holds no valid KSeF number.
            kontrahentId = null;
            kontrahentKod = null;
            podmiotTyp = TypPlatnika.Kontrahent;

            if (!kontrahentId.HasValue && !string.IsNullOrEmpty(nrDokumentu))
            {
                var comm1 = conn.CreateCommand();
                comm1.Transaction = trans;
                comm1.CommandType = CommandType.Text;
                comm1.CommandText = @"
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
((LEN(NR_DOK)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(NR_DOK,' ',''),'-',''),'/',''),'\',''),'_','') = @NR_DOK)) 
AND
(DATA_DOK >= @DATA_DOK)
";
                comm1.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);
                comm1.Parameters.AddWithValue("@NR_DOK", StripNumerDokumentuFinansowego(nrDokumentu));
                comm1.Parameters.AddWithValue("@DATA_DOK", GetDateTimeAsNumber(DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays)));

                using (var reader1 = comm1.ExecuteReader())
                {
                    if (reader1.Read())
                    {
                        kontrahentId = Convert.ToInt32(reader1["ID_KONTRAHENTA"]);
                        kontrahentKod = reader1["KOD_KONTRAHENTA"] as int?;

                        // Exactly one row is required; two rows clear the outputs even when they
                        // name one contractor.
                        if (reader1.Read())
                        {
                            kontrahentId = null;
                            kontrahentKod = null;
                        }
                    }
                }
            }

            if (!kontrahentId.HasValue)
            {
                List<string> comparisonItems = GetPossibleFragmentsForNumerDokumentu(paymentDetails, false, true);
                if (comparisonItems.Count > 0)
                {
                    var inPart = string.Join(",", comparisonItems);

                    var comm1 = conn.CreateCommand();
                    comm1.Transaction = trans;
                    comm1.CommandType = CommandType.Text;
                    comm1.CommandText = @"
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
    ((LEN(NR_DOK)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(NR_DOK,' ',''),'-',''),'/',''),'\',''),'_','') IN (" + inPart + @"))) 
AND
    (DATA_DOK >= @DATA_DOK)
";
                    comm1.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);
                    comm1.Parameters.AddWithValue("@DATA_DOK", GetDateTimeAsNumber(DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays)));

                    using (var reader1 = comm1.ExecuteReader())
                    {
                        if (reader1.Read())
                        {
                            kontrahentId = Convert.ToInt32(reader1["ID_KONTRAHENTA"]);
                            kontrahentKod = reader1["KOD_KONTRAHENTA"] as int?;

                            // Rows from the candidate list may repeat as long as they all name one
                            // contractor.
                            while (reader1.Read())
                            {
                                if (kontrahentId != Convert.ToInt32(reader1["ID_KONTRAHENTA"]))
                                {
                                    kontrahentId = null;
                                    kontrahentKod = null;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pobierz identyfikator kontrahenta na podstawie numeru zamówienia.
        /// </summary>
        /// <param name="conn">Aktywne połączenie do bazy danych.</param>
        /// <param name="trans">Aktywna transakcja SQL.</param>
        /// <param name="nrZamowienia">Numer zamówienia z wyciągu.</param>
        /// <param name="kontrahentId">Identyfikator kontrahenta.</param>
        /// <param name="kontrahentKod">Kod kontrahenta.</param>
        /// <param name="podmiotTyp">Typ podmiotu.</param>
        private void GetKontrahentIdByZamowienie(SqlConnection conn, SqlTransaction trans, string nrZamowienia, string paymentDetails, out int? kontrahentId, out int? kontrahentKod, out TypPlatnika podmiotTyp)
        {
            // Looks up orders of TYP 1 or 2 for the company dated strictly after the window start,
            // matching either the order number or the customer's order number after removing
            // spaces, '-', '/', '\' and '_'.
            kontrahentId = null;
            kontrahentKod = null;
            podmiotTyp = TypPlatnika.Kontrahent;

            if (!string.IsNullOrEmpty(nrZamowienia))
            {
                var comm1 = conn.CreateCommand();
                comm1.Transaction = trans;
                comm1.CommandType = CommandType.Text;
                comm1.CommandText = @"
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
    ((LEN(z.[NR_ZAMOWIENIA_KLIENTA])>0) AND (LEFT(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(z.[NR_ZAMOWIENIA_KLIENTA],' ',''),'-',''),'/',''),'\',''),'_',''),@NUMER_LEN) = @NUMER))
    )
";
                comm1.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);
                comm1.Parameters.AddWithValue("@DATA", GetDateTimeAsNumber(DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays)));
                comm1.Parameters.AddWithValue("@NUMER", StripNumerDokumentuFinansowego(nrZamowienia));
                // The prefix length comes from the raw nrZamowienia, before
                // StripNumerDokumentuFinansowego: if that method returns 'ZAM123' for a raw
                // 'ZAM123', a stored 'ZAM-123-A' normalizes to 'ZAM123A', whose first 6 characters
                // match.
                comm1.Parameters.AddWithValue("@NUMER_LEN", nrZamowienia.Length);

                using (var reader1 = comm1.ExecuteReader())
                {
                    if (reader1.Read())
                    {
                        kontrahentId = Convert.ToInt32(reader1["ID_KONTRAHENTA"]);
                        kontrahentKod = reader1["KOD_KONTRAHENTA"] as int?;

                        // This stage requires exactly one matching order.
                        if (reader1.Read())
                        {
                            kontrahentId = null;
                            kontrahentKod = null;
                        }
                    }
                }
            }

            // The candidate list is built even when the first stage succeeded, but it is used only
            // when no contractor is known yet.
            var comparisonItems = GetPossibleFragmentsForNumerDokumentu(paymentDetails, false, true);
            if (!kontrahentId.HasValue && (comparisonItems.Count > 0))
            {
                var inPart = string.Join(",", comparisonItems);

                var comm1 = conn.CreateCommand();
                comm1.Transaction = trans;
                comm1.CommandType = CommandType.Text;
                comm1.CommandText = @"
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
    ((LEN(z.[NUMER])>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(z.[NUMER],' ',''),'-',''),'/',''),'\',''),'_','') IN (" + inPart + @"))) OR
    ((LEN(z.[NR_ZAMOWIENIA_KLIENTA])>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(z.[NR_ZAMOWIENIA_KLIENTA],' ',''),'-',''),'/',''),'\',''),'_','') IN (" + inPart + @")))
    )
";
                comm1.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);
                comm1.Parameters.AddWithValue("@DATA", GetDateTimeAsNumber(DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays)));

                using (var reader1 = comm1.ExecuteReader())
                {
                    // The first matching order supplies the contractor; further rows are not read
                    // in this stage.
                    if (reader1.Read())
                    {
                        kontrahentId = Convert.ToInt32(reader1["ID_KONTRAHENTA"]);
                        kontrahentKod = reader1["KOD_KONTRAHENTA"] as int?;
                    }
                }
            }
        }

        /// <summary>
        /// Pobierz identyfikator kontrahenta na podstawie własnego identyfikatora.
        /// </summary>
        /// <param name="conn">Aktywne połączenie do bazy danych.</param>
        /// <param name="trans">Aktywna transakcja SQL.</param>
        /// <param name="customIdentifier">Własny Identyfikator z transakcji.</param>
        /// <param name="kontrahentId">Identyfikator kontrahenta.</param>
        /// <param name="kontrahentKod">Kod kontrahenta.</param>
        /// <param name="podmiotTyp">Typ podmiotu.</param>
        private void GetKontrahentIdByCustomIdentifier(SqlConnection conn, SqlTransaction trans, string customIdentifier, out int? kontrahentId, out int? kontrahentKod, out TypPlatnika podmiotTyp, out string numerPelny)
        {
            // numerPelny returns the first matching document number and keeps that value even when
            // a later conflict clears the contractor.
            kontrahentId = null;
            kontrahentKod = null;
            podmiotTyp = TypPlatnika.Kontrahent;
            numerPelny = "";

            if (!string.IsNullOrEmpty(customIdentifier))
            {
                var comm1 = conn.CreateCommand();
                comm1.Transaction = trans;
                comm1.CommandType = CommandType.Text;
                comm1.CommandText = @"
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
                comm1.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);
                // The identifier is wrapped in % for a substring match on UWAGI; any % or _ inside
                // it also acts as a LIKE wildcard.
                comm1.Parameters.AddWithValue("@UWAGI", "%" + customIdentifier + "%");
                comm1.Parameters.AddWithValue("@DATA_DOK", GetDateTimeAsNumber(DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays)));

                using (var reader1 = comm1.ExecuteReader())
                {
                    if (reader1.Read())
                    {
                        kontrahentId = Convert.ToInt32(reader1["ID_KONTRAHENTA"]);
                        kontrahentKod = reader1["KOD_KONTRAHENTA"] as int?;
                        numerPelny = (reader1["NR_DOK"] as string) ?? "";

                        // Rows for the same contractor are accepted; the first row with a
                        // different contractor clears the result, posts a toast naming both
                        // documents and stops reading.
                        while (reader1.Read())
                        {
                            if (kontrahentId != Convert.ToInt32(reader1["ID_KONTRAHENTA"]))
                            {
                                kontrahentId = null;
                                kontrahentKod = null;
								
								// The toast goes through the base raiser and reaches handlers
								// added through the explicit PostToastNotification event.
								var errMsg = new PostToastNotificationEventArgs("", "", null);
                                errMsg.Title = GateName;
                                errMsg.Message = "Nieunikatowy identyfikator własny w polu uwagi na dokumentach: " + numerPelny + " i " + (reader1["NR_DOK"] as string) + ".";
								
								base.OnPostToastNotification(errMsg);
								
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pobierz identyfikator kontrahenta na podstawie numeru NIP.
        /// </summary>
        /// <param name="conn">Aktywne połączenie do bazy danych.</param>
        /// <param name="trans">Aktywna transakcja SQL.</param>
        /// <param name="paymentDetails">Szczegóły płatności z wyciągu.</param>
        /// <param name="kontrahentId">Identyfikator kontrahenta.</param>
        /// <param name="kontrahentKod">Kod kontrahenta.</param>
        private void GetKontrahentIdByNIP(SqlConnection conn, SqlTransaction trans,
            string paymentDetails,
            out int? kontrahentId, out int? kontrahentKod)
        {
            kontrahentId = null;
            kontrahentKod = null;

            // GetPossibleFragmentsForCompanyNIP supplies candidates that string.Format joins into
            // the IN list, so each must be a valid SQL value; with no candidates, no query runs.
            List<String> possibleItems = GetPossibleFragmentsForCompanyNIP(paymentDetails, true);

            if (possibleItems.Count > 0)
            {
                var comm1 = conn.CreateCommand();
                comm1.Transaction = trans;
                comm1.CommandType = CommandType.Text;
                // The stored NIP is compared with '-' and spaces removed.
                comm1.CommandText = string.Format(@"
SELECT 
    [ID_KONTRAHENTA],
    [KOD_KONTRAHENTA]
FROM 
    [KONTRAHENT] 
WHERE 
    (REPLACE(REPLACE(NIP,'-',''),' ','') IN ({0})) 
AND
    (ID_FIRMY=@ID_FIRMY)
", string.Join(",", possibleItems));
                comm1.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);

                using (var reader1 = comm1.ExecuteReader())
                {
                    // Exactly one contractor may carry a matching NIP.
                    if (reader1.Read())
                    {
                        kontrahentId = Convert.ToInt32(reader1["ID_KONTRAHENTA"]);
                        kontrahentKod = reader1["KOD_KONTRAHENTA"] as int?;

                        if (reader1.Read()) // jest więcej pasujących
                        {
                            kontrahentId = null;
                            kontrahentKod = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pobierz identyfikator kontrahenta na podstawie adresu e-mail.
        /// </summary>
        /// <param name="conn">Aktywne połączenie do bazy danych.</param>
        /// <param name="trans">Aktywna transakcja SQL.</param>
        /// <param name="email">Adres e-mail z wyciągu.</param>
        /// <param name="kontrahentId">Identyfikator kontrahenta.</param>
        /// <param name="kontrahentKod">Kod kontrahenta.</param>
        private void GetKontrahentIdByEmail(SqlConnection conn, SqlTransaction trans,
            string email,
            out int? kontrahentId, out int? kontrahentKod)
        {
            kontrahentId = null;
            kontrahentKod = null;

            if (!string.IsNullOrEmpty(email))
            {
                var comm1 = conn.CreateCommand();
                comm1.Transaction = trans;
                comm1.CommandType = CommandType.Text;
                comm1.CommandText = @"
SELECT 
    [ID_KONTRAHENTA],
    [KOD_KONTRAHENTA]
FROM 
    [KONTRAHENT] 
WHERE 
    ([ADRES_EMAIL] LIKE @ADRES_EMAIL) 
AND
    (ID_FIRMY=@ID_FIRMY)
";
                // The address is used as a LIKE pattern without added wildcards, so it matches
                // whole values, and any '_' in it matches any single character.
                comm1.Parameters.AddWithValue("@ADRES_EMAIL", email);
                comm1.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);

                using (var reader1 = comm1.ExecuteReader())
                {
                    if (reader1.Read())
                    {
                        kontrahentId = Convert.ToInt32(reader1["ID_KONTRAHENTA"]);
                        kontrahentKod = reader1["KOD_KONTRAHENTA"] as int?;

                        if (reader1.Read()) // jest więcej pasujących
                        {
                            kontrahentId = null;
                            kontrahentKod = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pobierz identyfikator kontrahenta na podstawie imienia i nazwiska.
        /// </summary>
        /// <param name="conn">Aktywne połączenie do bazy danych.</param>
        /// <param name="trans">Aktywna transakcja SQL.</param>
        /// <param name="imie">Imię.</param>
        /// <param name="nazwiskoPo">Nazwisko.</param>
        /// <param name="nazwiskoPrzed">Nazwisko (drugi wariant).</param>
        /// <param name="kodPocztowy">Kod pocztowy.</param>
        /// <param name="kontrahentId">Identyfikator kontrahenta.</param>
        /// <param name="kontrahentKod">Kod kontrahenta.</param>
        private void GetKontrahentIdByPersonalData(SqlConnection conn, SqlTransaction trans, string imie, string nazwiskoPo, string nazwiskoPrzed, string kodPocztowy, out int? kontrahentId, out int? kontrahentKod)
        {
            // Runs a company-wide name search first and retries with the postal code only when
            // that search finds no unique row, so the code can settle a tie between contractors
            // with the same name.
            kontrahentId = null;
            kontrahentKod = null;

            var comm = conn.CreateCommand();
            comm.Transaction = trans;
            comm.CommandType = CommandType.Text;
            comm.CommandText = @"
SELECT 
[ID_KONTRAHENTA],
[KOD_KONTRAHENTA],
[NAZWA]
FROM [KONTRAHENT] 
WHERE 
(  (NAZWA LIKE @ImieNazwisko) OR (NAZWA LIKE @NazwiskoImie) OR (NAZWA LIKE @ImieNazwisko2) OR (NAZWA LIKE @NazwiskoImie2)  ) 
AND 
(ID_FIRMY=@ID_FIRMY)
";
            // Four patterns put the first name before or after each surname variant: for imie 'X'
            // and nazwiskoPo 'Y' they include '%X Y%' and '%Y X%'.
            comm.Parameters.AddWithValue("@ImieNazwisko", "%" + imie + " " + nazwiskoPo + "%");
            comm.Parameters.AddWithValue("@NazwiskoImie", "%" + nazwiskoPo + " " + imie + "%");
            comm.Parameters.AddWithValue("@ImieNazwisko2", "%" + imie + " " + nazwiskoPrzed + "%");
            comm.Parameters.AddWithValue("@NazwiskoImie2", "%" + nazwiskoPrzed + " " + imie + "%");
            comm.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);

            using (var reader = comm.ExecuteReader())
            {
                if (reader.Read())
                {
                    kontrahentId = Convert.ToInt32(reader["ID_KONTRAHENTA"]);
                    kontrahentKod = reader["KOD_KONTRAHENTA"] as int?;
                    // A second row clears the match, which sends control to the postal-code query
                    // below.
                    if (reader.Read())
                    {
                        kontrahentId = null;
                        kontrahentKod = null;
                    }
                }
            }
            // Skipped when no postal code was extracted, so an ambiguous name then stays
            // unresolved.
            if (!kontrahentId.HasValue && !string.IsNullOrEmpty(kodPocztowy))
            {
                comm = conn.CreateCommand();
                comm.Transaction = trans;
                comm.CommandType = CommandType.Text;
                comm.CommandText = @"
SELECT 
[ID_KONTRAHENTA],
[KOD_KONTRAHENTA],
[NAZWA]
FROM [KONTRAHENT] 
WHERE 
(  (NAZWA LIKE @ImieNazwisko) OR (NAZWA LIKE @NazwiskoImie) OR (NAZWA LIKE @ImieNazwisko2) OR (NAZWA LIKE @NazwiskoImie2)  ) 
AND
(KOD_POCZTOWY=@KOD_POCZTOWY)
AND
(ID_FIRMY=@ID_FIRMY)
";
                comm.Parameters.AddWithValue("@ImieNazwisko", "%" + imie + " " + nazwiskoPo + "%");
                comm.Parameters.AddWithValue("@NazwiskoImie", "%" + nazwiskoPo + " " + imie + "%");
                comm.Parameters.AddWithValue("@ImieNazwisko2", "%" + imie + " " + nazwiskoPrzed + "%");
                comm.Parameters.AddWithValue("@NazwiskoImie2", "%" + nazwiskoPrzed + " " + imie + "%");
                comm.Parameters.AddWithValue("@KOD_POCZTOWY", kodPocztowy);
                comm.Parameters.AddWithValue("@ID_FIRMY", _idFirmy);

                using (var reader = comm.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        kontrahentId = Convert.ToInt32(reader["ID_KONTRAHENTA"]);
                        kontrahentKod = reader["KOD_KONTRAHENTA"] as int?;
                        if (reader.Read())
                        {
                            kontrahentId = null;
                            kontrahentKod = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pobierz kurs waluty z tabeli kursów.
        /// </summary>
        /// <param name="conn">Aktywne połączenie do bazy danych.</param>
        /// <param name="trans">Aktywna transakcja SQL.</param>
        /// <param name="symbolWaluty">Symbol waluty.</param>
        /// <param name="nazwaBanku">Nazwa banku.</param>
        /// <param name="dataWaluty">Data notowania.</param>
        /// <param name="typKursu">Typ kursu.</param>
        /// <param name="przelicznik">Przelicznik.</param>
        /// <returns>Kurs waluty.</returns>
        private decimal? PobierzKursWaluty(SqlConnection conn, SqlTransaction trans, 
            string symbolWaluty, string nazwaBanku, DateTime dataWaluty, TypKursu typKursu, out decimal przelicznik)
        {
            // przelicznik defaults to 1 and the rate to null; the caller gets these values when no
            // quote exists for the currency, bank name and exact day.
            przelicznik = 1.0M;
            decimal? kurs = null;

            var comm = conn.CreateCommand();
            comm.Transaction = trans;
            comm.CommandType = CommandType.Text;
            comm.CommandText = @"
SELECT 
    KURS_SPRZEDAZY, KURS_ZAKUPU, KURS_SREDNI, PRZELICZNIK
FROM 
    KURSY_WALUT_VIEW
WHERE 
    (SYM_WALUTY = @SYM_WALUTY) 
AND 
    (NAZWA_BANKU = @NAZWA_BANKU) 
AND 
    (DATA_NOT = @DATA_NOT)
";
            comm.Parameters.AddWithValue("@SYM_WALUTY", symbolWaluty);
            comm.Parameters.AddWithValue("@NAZWA_BANKU", nazwaBanku);
            // The quote day is the date's whole-day number counted from DT_BASE; .Date drops the
            // booking time.
            comm.Parameters.AddWithValue("@DATA_NOT", (dataWaluty.Date - DT_BASE).Days);

            using (var reader = comm.ExecuteReader())
            {
                if (reader.Read())
                {
                    // Sprzedazy reads KURS_SPRZEDAZY, Kupna reads KURS_ZAKUPU and any other value
                    // reads KURS_SREDNI; a NULL in the chosen column makes Convert.ToDecimal
                    // throw.
                    kurs = Convert.ToDecimal(reader[
                        typKursu==TypKursu.Sprzedazy ? "KURS_SPRZEDAZY" :
                            (typKursu==TypKursu.Kupna ? "KURS_ZAKUPU" : "KURS_SREDNI")
                        ]);

                    // Only the first matching quote row is used.
                    przelicznik = Convert.ToDecimal(reader["PRZELICZNIK"]);
                }
            }

            return kurs;
        }

        /// <summary>
        /// Dodaj transakcję poprzez INSERT do pozycji dokumentu programu WAPRO FAKIR. (wersje do 8.70)
        /// </summary>
        /// <param name="conn">Aktywne połączenie do bazy danych.</param>
        /// <param name="trans">Aktywna transakcja SQL.</param>
        /// <param name="nagDokId">Id nagłówka dokumentu.</param>
        /// <param name="transaction">Transakcja.</param>
        private void InsertWFFakirTransaction_8_70_And_Below(SqlConnection conn, SqlTransaction trans, int nagDokId, string kontoFK, ITransaction.ITransaction transaction)
        {
            // Builds and inserts one posting line in these steps: next LP, counterparty
            // identification, currency conversion, ledger account choice by direction, then the
            // text fields. It runs inside the caller's SQL transaction, which also holds the
            // header.
            var maxLp = 0;

            var comm = conn.CreateCommand();
            comm.Transaction = trans;
            comm.CommandType = CommandType.Text;
            // The next line number is one past the highest LP already in this header and is read
            // in the same SQL transaction as the insert; an empty header gives LP 1.
            comm.CommandText = @"
SELECT
ISNULL(MAX(LP), 0)
FROM [MK_POZ_DOK] 
WHERE (ID_NAG_DOK=@ID_NAG_DOK)
";
            comm.Parameters.AddWithValue("@ID_NAG_DOK", nagDokId);
            var result = comm.ExecuteScalar();
            // ISNULL already turns an empty header into 0; this check keeps maxLp at 0 in any
            // other null case.
            if ((result != null) && (result != DBNull.Value))
            {
                maxLp = Convert.ToInt32(result);
            }

            // Only positive amounts count as credits; zero and negative amounts take the outgoing
            // branch.
            bool isCredit = (transaction.TransactionAmount > 0M);

            // Starts as the configured technical account; the code later compares it with that
            // setting to tell whether a mapping replaced it.
            var kontoKontrahentowTechniczne = this.NotifySettings.KontoKontrahentowTechniczne;
            int? podmiotId = null;
            int? podmiotKod = null;

            var podmiotTyp = 'K';
            // The partner account falls back to the virtual account when the real one is missing.
            var wyciagNrRachunku = transaction.TransactionPartnerAccountNo ?? "";
            if (string.IsNullOrEmpty(wyciagNrRachunku))
            {
                wyciagNrRachunku = transaction.TransactionPartnerAccountNoVirtual ?? "";
            }

            bool directFK = false;

            string accountNo2 = "";
            string podmiotType = "";
            // A mapping from GetPodmiotByAccountMapping yields accountNo2 and podmiotType. Without
            // direct ledger mapping, accountNo2 is a bank account number searched as a contractor
            // (type empty or 'K') or an employee ('P'); any other type leaves identification to
            // the stages below.
            if (GetPodmiotByAccountMapping(transaction, NotifySettings.ContractorAccountMapping,
                out accountNo2, out podmiotType))
            {
                if (!NotifySettings.MapujBezposrednioNaKontoKsiegowe)
                {
                    if (string.IsNullOrEmpty(podmiotType) || (podmiotType == "K"))
                    {
                        GetPodmiotIdByAccountNumber(conn, trans, accountNo2, 'K', out podmiotId, out podmiotKod);
                        if (podmiotId.HasValue)
                            podmiotTyp = 'K';
                    }
                    else if (podmiotType == "P")
                    {
                        GetPodmiotIdByAccountNumber(conn, trans, accountNo2, 'P', out podmiotId, out podmiotKod);
                        if (podmiotId.HasValue)
                            podmiotTyp = 'P';
                    }
                }
                else
                {
                    // With direct mapping, accountNo2 is a ledger account. Without a trailing '-X'
                    // it is posted as is, and the -1 markers stop every identification stage
                    // below. With '-X' it becomes the template whose '-X' is later replaced by the
                    // code of the counterparty those stages find.
                    if (!accountNo2.EndsWith("-X"))
                    {
                        directFK = true;
                        podmiotId = -1;
                        podmiotKod = -1;
                    }

                    kontoKontrahentowTechniczne = accountNo2;
                }
            }

            // From here on, each stage runs only while podmiotId is still null and its setting is
            // on; a stage that fails writes null back, so the order below decides which evidence
            // wins.
            if (!podmiotId.HasValue && NotifySettings.IdentifyByAccountNumber)
            {
                GetPodmiotIdByAccountNumber(conn, trans, wyciagNrRachunku, 'K', out podmiotId, out podmiotKod);
                if (podmiotId.HasValue)
                    podmiotTyp = 'K';
                else
                {
                    // Employee accounts are searched only when no contractor account matched.
                    GetPodmiotIdByAccountNumber(conn, trans, wyciagNrRachunku, 'P', out podmiotId, out podmiotKod);
                    if (podmiotId.HasValue)
                        podmiotTyp = 'P';
                }
            }

            #region Szukaj faktury po numerze dokumentu

            if (!podmiotId.HasValue && NotifySettings.IdentifyByDokumentFinansowy)
            {
                // Missing payment details become an empty string, so the regex and the lookups
                // always receive text.
                var paymentDetails = transaction.GetPaymentDetails() ?? ""; 

                var numerDokumentu = "";
                if (!string.IsNullOrEmpty(this.NotifySettings.FormatDokumentuHandlowego))
                {
                    var matchesFaktura1 =
                        Regex.Matches(
                            paymentDetails,
                            this.NotifySettings.FormatDokumentuHandlowego,
                            RegexOptions.Singleline | RegexOptions.IgnoreCase);
                    // The regex result is used only when all matches share one distinct value: the
                    // same number twice still counts, but two different numbers leave
                    // numerDokumentu empty, so only the candidate-list stage runs.
                    if (matchesFaktura1.OfType<Match>().Select(m => m.Value).Distinct().Count() == 1)
                    {
                        numerDokumentu = matchesFaktura1[0].Value;
                    }
                }

                TypPlatnika podmiotTyp2 = TypPlatnika.Kontrahent;
                // podmiotTyp2 is discarded; podmiotTyp is still 'K' at this point, so a contractor
                // found here posts to a contractor account.
                GetKontrahentIdByNumerDokumentu(conn, trans, numerDokumentu, paymentDetails, out podmiotId, out podmiotKod, out podmiotTyp2);
            }

            #endregion

            #region Szukaj faktury po numerze zamówienia

            if (!podmiotId.HasValue && NotifySettings.IdentifyByZamowienie)
            {
                var numerZamowienia = "";
                if (!string.IsNullOrEmpty(this.NotifySettings.FormatZamowienia))
                {
                    var matchesFaktura1 =
                        Regex.Matches(
                            transaction.GetPaymentDetails() ?? "",
                            this.NotifySettings.FormatZamowienia,
                            RegexOptions.Singleline | RegexOptions.IgnoreCase);
                    // Applies the same single-distinct-value rule as the document number; without
                    // a unique order number only the candidate-list stage runs.
                    if (matchesFaktura1.OfType<Match>().Select(m => m.Value).Distinct().Count() == 1)
                    {
                        numerZamowienia = matchesFaktura1[0].Value;
                    }
                }

                TypPlatnika podmiotTyp2 = TypPlatnika.Kontrahent;
                GetKontrahentIdByZamowienie(conn, trans, numerZamowienia, transaction.GetPaymentDetails() ?? "", out podmiotId, out podmiotKod, out podmiotTyp2);
            }

            #endregion

            if (!podmiotId.HasValue
                && NotifySettings.IdentifyByCustomIdentifier
                && !string.IsNullOrEmpty(NotifySettings.CustomIdentifierFormat))
            {
                // GetCustomIdentifier extracts the identifier using the configured format; an
                // empty result skips the lookup.
                string customIdentifier = GetCustomIdentifier(transaction, NotifySettings.CustomIdentifierFormat);
                if (!string.IsNullOrEmpty(customIdentifier))
                {
                    string numerPelny = "";
                    TypPlatnika podmiotTyp2 = TypPlatnika.Kontrahent;
                    GetKontrahentIdByCustomIdentifier(conn, trans, customIdentifier, out podmiotId, out podmiotKod, out podmiotTyp2, out numerPelny);
                }
            }

            if (!podmiotId.HasValue && NotifySettings.IdentifyByCompanyName)
            {
                // The postal code taken from the one-line description narrows the search by full
                // name (NAZWA_PELNA).
                var kodPocztowy = GetKodPocztowy(transaction.GetSingleLineDescription());
                GetKontrahentIdByCompanyName(conn, trans, transaction.GetPartnerName() ?? "", kodPocztowy, "NAZWA_PELNA", out podmiotId, out podmiotKod);
            }

            // The short name column NAZWA is tried only when the full-name search found nothing
            // unique, using the same postal code.
            if (!podmiotId.HasValue && NotifySettings.IdentifyByCompanyNameShort)
            {
                var kodPocztowy = GetKodPocztowy(transaction.GetSingleLineDescription());
                GetKontrahentIdByCompanyName(conn, trans, transaction.GetPartnerName() ?? "", kodPocztowy, "NAZWA", out podmiotId, out podmiotKod);
            }

            if (!podmiotId.HasValue && NotifySettings.IdentifyByPersonalData)
            {
                var kodPocztowy = "";
                var imie = "";
                var nazwiskoPo = "";
                var nazwiskoPrzed = "";
                // GetOsobaFizycznaData must succeed to supply the first name, two surname variants
                // and the postal code; otherwise this stage is skipped.
                if (GetOsobaFizycznaData(transaction.TransactionDescription, out nazwiskoPo, out nazwiskoPrzed, out imie, out kodPocztowy))
                {
                    GetKontrahentIdByPersonalData(conn, trans,
                        imie,
                        nazwiskoPo,
                        nazwiskoPrzed, kodPocztowy,
                        out podmiotId, out podmiotKod);
                }
            }

            if (!podmiotId.HasValue && NotifySettings.IdentifyByNIP)
            {
                // NIP candidates come from the raw TransactionPaymentDetails rather than from
                // GetPaymentDetails.
                GetKontrahentIdByNIP(conn, trans, transaction.TransactionPaymentDetails ?? "", out podmiotId, out podmiotKod);
            }

            if (!podmiotId.HasValue && NotifySettings.IdentifyByEmail)
            {
                // The email is extracted from the one-line description; an empty result makes the
                // lookup return nothing.
                var email = GetEmail(transaction.GetSingleLineDescription());
                GetKontrahentIdByEmail(conn, trans, email, out podmiotId, out podmiotKod);
            }

            comm = conn.CreateCommand();
            comm.Transaction = trans;
            comm.CommandType = CommandType.Text;
            comm.CommandText = @"
INSERT INTO [MK_POZ_DOK] 
(
   ID_NAG_DOK
           ,KONTO_MA
           ,KONTO_WN
           ,KWOTA_MA
           ,KWOTA_WN
           ,KWOTA_MA_W
           ,KWOTA_WN_W
           ,SYM_WALUTY_WN
           ,SYM_WALUTY_MA
           ,CZY_VAT
           ,TRESC_POZ_DOK
           ,KOD_KONTRAHENTA
           ,KURS_WALUTY_WN
           ,KURS_WALUTY_MA
,INFO_1 
,LP
,ID_ROZRACHUNKU_MAG
)
VALUES
(
    @ID_NAG_DOK
           ,@KONTO_MA
           ,@KONTO_WN
           ,@KWOTA_MA
           ,@KWOTA_WN
           ,@KWOTA_MA_W
           ,@KWOTA_WN_W
           ,@SYM_WALUTY_WN
           ,@SYM_WALUTY_MA
           ,@CZY_VAT
           ,@TRESC_POZ_DOK
           ,@KOD_KONTRAHENTA
           ,@KURS_WALUTY_WN
           ,@KURS_WALUTY_MA
,@INFO_1
           ,@LP
,@ID_ROZRACHUNKU_MAG

)
";
            comm.Parameters.AddWithValue("@ID_NAG_DOK", nagDokId);
            // The contractor code column is always NULL; the counterparty is carried only by the
            // ledger account suffix chosen below.
            comm.Parameters.AddWithValue("@KOD_KONTRAHENTA", DBNull.Value);
            #region WAL/PLN
            // The amount is stored as an absolute value; the WN and MA sides express its
            // direction.
            var kwotaPLN = Math.Abs(transaction.TransactionAmount);
            var kwotaWal = 0.0M;
            decimal? kurs = null;
            var przelicznik = 1.0M;
            // For a PLN account kwotaWal stays 0 and kurs stays null, so the line is written with
            // rate 0 and currency PLN.
            if (_a.AccountCurrency.ToUpper() != "PLN")
            {
                // For a foreign-currency account the statement amount is the currency amount, and
                // the PLN amount is that times the rate divided by the multiplier, e.g.
                // 100 * 4.30 / 1 = 430. Without a rate
                // type both stay equal.
                kwotaWal = kwotaPLN;

                var typKursu = (TypKursu)this.NotifySettings.TypKursu;
                if (typKursu != TypKursu.Brak)
                {
                    var dataWaluty = transaction.TransactionBookingDate;
                    var nazwaBanku = this.NotifySettings.KursWaluty;
                    // When the bank setting contains '{NBP-1D}', the quote date moves back one day
                    // and GetWorkingDay adjusts it; both tokens then become the literal 'NBP', and
                    // any other text is used as the bank name as is.
                    if (nazwaBanku.Contains("{NBP-1D}"))
                    {
                        dataWaluty = dataWaluty.AddDays(-1);
                        dataWaluty = GetWorkingDay(dataWaluty); 
                        nazwaBanku = nazwaBanku.Replace("{NBP-1D}", "{NBP}");
                    }
                    nazwaBanku = nazwaBanku.Replace("{NBP}", "NBP");
                    kurs = PobierzKursWaluty(
                        conn, trans,
                        _a.AccountCurrency.ToUpper(), nazwaBanku, dataWaluty,
                        typKursu, out przelicznik);
                    // A missing quote throws, so the caller rolls back this item and stops with
                    // the item still queued.
                    if (!kurs.HasValue)
                        throw new Exception("WFFakir: Brak definicji kursu waluty " + _a.AccountCurrency.ToUpper() + " na dzień " + dataWaluty.Date.ToString("dd-MM-yyyy"));

                    // The multiplier scales rates quoted per several units: 1000 units at 15.00
                    // per 100 gives 1000 * 15.00 / 100 = 150.00.
                    kwotaPLN = kwotaWal * kurs.Value / przelicznik;
                }
                else
                    kwotaPLN = kwotaWal;
            }
            #endregion

            if (isCredit) // WN FirmaKonto, MA Kontrahent
            {
                // A suffix is added only when a counterparty code exists and the account did not
                // come from a fixed direct ledger mapping; unidentified items post to the
                // technical account unchanged.
                if (podmiotKod.HasValue && !directFK)
                {
                    // If the account still equals the setting, no mapping replaced it, so the
                    // receivables account is used, or the employee account for an employee.
                    if (kontoKontrahentowTechniczne == this.NotifySettings.KontoKontrahentowTechniczne)
                    {
                        kontoKontrahentowTechniczne = podmiotTyp == 'P' ? this.NotifySettings.KontoPracownikow : this.NotifySettings.KontoKontrahentowOdbiorcy;
                    }

                    // '-X' is replaced by the code, otherwise '-code' is appended: with code 57,
                    // both '200-X' and '200' give '200-57'. Replace changes every '-X' in the
                    // string, not only the trailing one.
                    if (kontoKontrahentowTechniczne.EndsWith("-X"))
                    {
                        kontoKontrahentowTechniczne = kontoKontrahentowTechniczne.Replace("-X", "-" + podmiotKod);
                    }
                    else
                    { 
                        kontoKontrahentowTechniczne = kontoKontrahentowTechniczne + "-" + podmiotKod;
                    }
                }

                // The bank ledger account kontoFK is debited and the counterparty credited, with
                // the same amount on both sides.
                comm.Parameters.AddWithValue("@KONTO_MA", kontoKontrahentowTechniczne);
                comm.Parameters.AddWithValue("@KONTO_WN", kontoFK);
                comm.Parameters.AddWithValue("@KWOTA_MA", kwotaPLN);
                comm.Parameters.AddWithValue("@KWOTA_WN", kwotaPLN);
                comm.Parameters.AddWithValue("@KWOTA_MA_W", kwotaWal);
                comm.Parameters.AddWithValue("@KWOTA_WN_W", kwotaWal);
                comm.Parameters.AddWithValue("@SYM_WALUTY_MA", _a.AccountCurrency.ToUpper());
                comm.Parameters.AddWithValue("@SYM_WALUTY_WN", _a.AccountCurrency.ToUpper());
                // The rate is 0 for PLN accounts and when no rate type is set.
                comm.Parameters.AddWithValue("@KURS_WALUTY_MA", kurs ?? 0.0M);
                comm.Parameters.AddWithValue("@KURS_WALUTY_WN", kurs ?? 0.0M);
            }
            else // przelew wychodzący; MA FirmaKonto, WN Kontrahent
            {
                if (podmiotKod.HasValue && !directFK)
                {
                    // When no mapping replaced the technical account, outgoing items use the
                    // suppliers account instead of the receivables account.
                    if (kontoKontrahentowTechniczne == this.NotifySettings.KontoKontrahentowTechniczne)
                    {
                        kontoKontrahentowTechniczne = podmiotTyp == 'P' ? this.NotifySettings.KontoPracownikow : this.NotifySettings.KontoKontrahentowDostawcow;
                    }

                    if (kontoKontrahentowTechniczne.EndsWith("-X"))
                    {
                        kontoKontrahentowTechniczne = kontoKontrahentowTechniczne.Replace("-X", "-" + podmiotKod);
                    }
                    else
                    {
                        kontoKontrahentowTechniczne = kontoKontrahentowTechniczne + "-" + podmiotKod;
                    }
                }

                // For outgoing items the sides swap: the bank account goes on MA and the
                // counterparty on WN.
                comm.Parameters.AddWithValue("@KONTO_MA", kontoFK);
                comm.Parameters.AddWithValue("@KONTO_WN", kontoKontrahentowTechniczne);
                comm.Parameters.AddWithValue("@KWOTA_MA", kwotaPLN);
                comm.Parameters.AddWithValue("@KWOTA_WN", kwotaPLN);
                comm.Parameters.AddWithValue("@KWOTA_MA_W", kwotaWal);
                comm.Parameters.AddWithValue("@KWOTA_WN_W", kwotaWal);
                comm.Parameters.AddWithValue("@SYM_WALUTY_MA", _a.AccountCurrency.ToUpper());
                comm.Parameters.AddWithValue("@SYM_WALUTY_WN", _a.AccountCurrency.ToUpper());
                comm.Parameters.AddWithValue("@KURS_WALUTY_MA", kurs ?? 0.0M);
                comm.Parameters.AddWithValue("@KURS_WALUTY_WN", kurs ?? 0.0M);
            }

            var szczegolyPlatnosci = "";
            
            // The line text is the payment details when that setting is on and they are non-empty;
            // otherwise it is the one-line description.
            if (NotifySettings.ImportOnlyPaymentDetails)
            {
                szczegolyPlatnosci = transaction.GetPaymentDetails();
                if (string.IsNullOrEmpty(szczegolyPlatnosci))
                {
                    szczegolyPlatnosci = transaction.GetSingleLineDescription();
                }
            }
            else
            {
                szczegolyPlatnosci = transaction.GetSingleLineDescription();
            }

            // When ImportWithoutAccountNo is set, the virtual account number that
            // Helper.GetPartnerAccountNoVirtual finds in the description is removed from the line
            // text.
            var wyciagNrRachunkuWirtualnego = Helper.GetPartnerAccountNoVirtual(transaction.TransactionDescription, true);
            if (NotifySettings.ImportWithoutAccountNo && !string.IsNullOrEmpty(wyciagNrRachunkuWirtualnego))
            {
                szczegolyPlatnosci = szczegolyPlatnosci.Replace(wyciagNrRachunkuWirtualnego, "");
            }

            // INFO_1 holds the raw payment details, trimmed and cut to 30 characters; the line
            // text is cut to 1000.
            string info1 = (transaction.TransactionPaymentDetails??"").Trim();

            comm.Parameters.AddWithValue("@TRESC_POZ_DOK", szczegolyPlatnosci.Length > 1000 ? szczegolyPlatnosci.Substring(0, 1000) : szczegolyPlatnosci);
            comm.Parameters.AddWithValue("@INFO_1", info1.Length > 30 ? info1.Substring(0, 30) : info1);

            // The pre-increment writes max + 1; for example, with 4 existing lines the new line
            // gets LP 5.
            comm.Parameters.AddWithValue("@LP", ++maxLp);
            comm.Parameters.AddWithValue("@CZY_VAT", 0);
            comm.Parameters.AddWithValue("@ID_ROZRACHUNKU_MAG", 0);

            // Insert failures propagate unchanged to the caller, which rolls back the item.
            comm.ExecuteNonQuery();
        }

        /// <summary>
        /// Dodaj transakcję poprzez INSERT do pozycji dokumentu programu WAPRO FAKIR. (wersje od 8.80)
        /// </summary>
        /// <param name="conn">Aktywne połączenie do bazy danych.</param>
        /// <param name="trans">Aktywna transakcja SQL.</param>
        /// <param name="nagDokId">Id nagłówka dokumentu.</param>
        /// <param name="transaction">Transakcja.</param>
        private void InsertWFFakirTransaction_8_80_And_Above(SqlConnection conn, SqlTransaction trans, int nagDokId, string kontoFK, ITransaction.ITransaction transaction)
        {
            // Follows the same flow as the 8.70 insert, with these differences: one mapping type
            // skips the item, there is a KSeF stage, a configurable SQL prefix, multiplier
            // columns, case-insensitive '-X' handling for the suffix, 50-character account limits
            // and a detailed truncation error.
            var maxLp = 0;

            var comm = conn.CreateCommand();
            comm.Transaction = trans;
            comm.CommandType = CommandType.Text;
            comm.CommandText = @"
SELECT
    ISNULL(MAX(LP), 0)
FROM 
    [MK_POZ_DOK] 
WHERE 
    (ID_NAG_DOK=@ID_NAG_DOK)
";
            comm.Parameters.AddWithValue("@ID_NAG_DOK", nagDokId);
            var result = comm.ExecuteScalar();
            if ((result != null) && (result != DBNull.Value))
            {
                maxLp = Convert.ToInt32(result);
            }

            bool isCredit = (transaction.TransactionAmount > 0M);

            var kontoKontrahentowTechniczne = this.NotifySettings.KontoKontrahentowTechniczne;
            int? podmiotId = null;
            int? podmiotKod = null;

            var podmiotTyp = 'K';
            var wyciagNrRachunku = transaction.TransactionPartnerAccountNo ?? "";
            if (string.IsNullOrEmpty(wyciagNrRachunku))
            {
                wyciagNrRachunku = transaction.TransactionPartnerAccountNoVirtual ?? "";
            }

            bool directFK = false;

            string accountNo2 = "";
            string podmiotType = "";
            string kodDostepny = "";
            // This mapping overload returns podmiotType, accountNo2 and kodDostepny; here
            // kodDostepny, not podmiotType, chooses between the contractor and employee account
            // searches.
            if (GetPodmiotByAccountMapping(transaction, NotifySettings.ContractorAccountMapping,
                out podmiotType, out accountNo2, out kodDostepny))
            {
                if (podmiotType == "P")
                {
                    // Returning adds no line, but the caller still commits the header and record,
                    // dequeues the item and counts it as imported.
                    return; // pomijamy
                }

                if (!NotifySettings.MapujBezposrednioNaKontoKsiegowe)
                {
                    if (string.IsNullOrEmpty(kodDostepny) || (kodDostepny == "K"))
                    {
                        GetPodmiotIdByAccountNumber(conn, trans, accountNo2, 'K', out podmiotId, out podmiotKod);
                        if (podmiotId.HasValue)
                            podmiotTyp = 'K';
                    }
                    else if (kodDostepny == "P")
                    {
                        GetPodmiotIdByAccountNumber(conn, trans, accountNo2, 'P', out podmiotId, out podmiotKod);
                        if (podmiotId.HasValue)
                            podmiotTyp = 'P';
                    }
                }
                else
                {
                    // This check is case-sensitive, so a mapped account ending in '-x' is treated
                    // as a fixed account and stops further identification.
                    if (!accountNo2.EndsWith("-X"))
                    {
                        directFK = true;
                        podmiotId = -1;
                        podmiotKod = -1;
                    }

                    kontoKontrahentowTechniczne = accountNo2;
                }
            }

            if (!podmiotId.HasValue && NotifySettings.IdentifyByAccountNumber)
            {
                GetPodmiotIdByAccountNumber(conn, trans, wyciagNrRachunku, 'K', out podmiotId, out podmiotKod);
                if (podmiotId.HasValue)
                    podmiotTyp = 'K';
                else
                {
                    GetPodmiotIdByAccountNumber(conn, trans, wyciagNrRachunku, 'P', out podmiotId, out podmiotKod);
                    if (podmiotId.HasValue)
                        podmiotTyp = 'P';
                }
            }

            #region Szukaj faktury po numerze dokumentu

            if (!podmiotId.HasValue && NotifySettings.IdentifyByDokumentFinansowy)
            {
                string numerKSeF = "";
                // IsValidNumerKSeF inspects the full description; with a valid number, the
                // KSeF-aware lookup tries that number first, otherwise the plain document-number
                // lookup runs.
                var isKSeFDocument = IsValidNumerKSeF(transaction.TransactionDescription, out numerKSeF);

                var paymentDetails = transaction.GetPaymentDetails() ?? ""; 

                var numerDokumentu = "";
                if (!string.IsNullOrEmpty(this.NotifySettings.FormatDokumentuHandlowego))
                {
                    var matchesFaktura1 =
                        Regex.Matches(
                            paymentDetails,
                            this.NotifySettings.FormatDokumentuHandlowego,
                            RegexOptions.Singleline | RegexOptions.IgnoreCase);
                    if (matchesFaktura1.OfType<Match>().Select(m => m.Value).Distinct().Count() == 1)
                    {
                        numerDokumentu = matchesFaktura1[0].Value;
                    }
                }

                TypPlatnika podmiotTyp2 = TypPlatnika.Kontrahent;
                if (!isKSeFDocument)
                {
                    GetKontrahentIdByNumerDokumentu(conn, trans, numerDokumentu, paymentDetails, out podmiotId, out podmiotKod, out podmiotTyp2);
                }
                else
                {
                    GetKontrahentIdByNumerDokumentuOrNumerKSeF(conn, trans, numerKSeF, numerDokumentu, paymentDetails, out podmiotId, out podmiotKod, out podmiotTyp2);
                }
            }

            #endregion

            #region Szukaj faktury po numerze zamówienia

            if (!podmiotId.HasValue && NotifySettings.IdentifyByZamowienie)
            {
                var numerZamowienia = "";
                if (!string.IsNullOrEmpty(this.NotifySettings.FormatZamowienia))
                {
                    var matchesFaktura1 =
                        Regex.Matches(
                            transaction.GetPaymentDetails() ?? "",
                            this.NotifySettings.FormatZamowienia,
                            RegexOptions.Singleline | RegexOptions.IgnoreCase);
                    if (matchesFaktura1.OfType<Match>().Select(m => m.Value).Distinct().Count() == 1)
                    {
                        numerZamowienia = matchesFaktura1[0].Value;
                    }
                }

                TypPlatnika podmiotTyp2 = TypPlatnika.Kontrahent;
                GetKontrahentIdByZamowienie(conn, trans, numerZamowienia, transaction.GetPaymentDetails() ?? "", out podmiotId, out podmiotKod, out podmiotTyp2);
            }

            #endregion

            if (!podmiotId.HasValue
                && NotifySettings.IdentifyByCustomIdentifier
                && !string.IsNullOrEmpty(NotifySettings.CustomIdentifierFormat))
            {
                string customIdentifier = GetCustomIdentifier(transaction, NotifySettings.CustomIdentifierFormat);
                if (!string.IsNullOrEmpty(customIdentifier))
                {
                    string numerPelny = "";
                    TypPlatnika podmiotTyp2 = TypPlatnika.Kontrahent;
                    GetKontrahentIdByCustomIdentifier(conn, trans, customIdentifier, out podmiotId, out podmiotKod, out podmiotTyp2, out numerPelny);
                }
            }

            if (!podmiotId.HasValue && NotifySettings.IdentifyByCompanyName)
            {
                var kodPocztowy = GetKodPocztowy(transaction.GetSingleLineDescription());
                GetKontrahentIdByCompanyName(conn, trans, transaction.GetPartnerName() ?? "", kodPocztowy, "NAZWA_PELNA", out podmiotId, out podmiotKod);
            }

            if (!podmiotId.HasValue && NotifySettings.IdentifyByCompanyNameShort)
            {
                var kodPocztowy = GetKodPocztowy(transaction.GetSingleLineDescription());
                GetKontrahentIdByCompanyName(conn, trans, transaction.GetPartnerName() ?? "", kodPocztowy, "NAZWA", out podmiotId, out podmiotKod);
            }

            if (!podmiotId.HasValue && NotifySettings.IdentifyByPersonalData)
            {
                var kodPocztowy = "";
                var imie = "";
                var nazwiskoPo = "";
                var nazwiskoPrzed = "";
                if (GetOsobaFizycznaData(transaction.TransactionDescription, out nazwiskoPo, out nazwiskoPrzed, out imie, out kodPocztowy))
                {
                    GetKontrahentIdByPersonalData(conn, trans,
                        imie,
                        nazwiskoPo,
                        nazwiskoPrzed, kodPocztowy,
                        out podmiotId, out podmiotKod);
                }
            }

            if (!podmiotId.HasValue && NotifySettings.IdentifyByNIP)
            {
                GetKontrahentIdByNIP(conn, trans, transaction.TransactionPaymentDetails ?? "", out podmiotId, out podmiotKod);
            }

            if (!podmiotId.HasValue && NotifySettings.IdentifyByEmail)
            {
                var email = GetEmail(transaction.GetSingleLineDescription());
                GetKontrahentIdByEmail(conn, trans, email, out podmiotId, out podmiotKod);
            }

            comm = conn.CreateCommand();
            comm.Transaction = trans;
            comm.CommandType = CommandType.Text;
            // ScriptSQLBeforeImportTransaction is prepended to the INSERT and runs in the same
            // batch and SQL transaction; the parameters bound below, such as @ID_NAG_DOK, are
            // visible to it as well.
            comm.CommandText = NotifySettings.ScriptSQLBeforeImportTransaction + @"
INSERT INTO [MK_POZ_DOK] 
(
   ID_NAG_DOK
           ,KONTO_MA
           ,KONTO_WN
           ,KWOTA_MA
           ,KWOTA_WN
           ,KWOTA_MA_W
           ,KWOTA_WN_W
           ,SYM_WALUTY_WN
           ,SYM_WALUTY_MA
           ,CZY_VAT
           ,TRESC_POZ_DOK
           ,KOD_KONTRAHENTA
           ,KURS_WALUTY_WN
           ,KURS_WALUTY_MA
            ,MNOZNIK_WN
            ,MNOZNIK_MA
,INFO_1 
,LP
,ID_ROZRACHUNKU_MAG
)
VALUES
(
    @ID_NAG_DOK
           ,@KONTO_MA
           ,@KONTO_WN
           ,@KWOTA_MA
           ,@KWOTA_WN
           ,@KWOTA_MA_W
           ,@KWOTA_WN_W
           ,@SYM_WALUTY_WN
           ,@SYM_WALUTY_MA
           ,@CZY_VAT
           ,@TRESC_POZ_DOK
           ,@KOD_KONTRAHENTA
           ,@KURS_WALUTY_WN
           ,@KURS_WALUTY_MA
            ,@MNOZNIK_WN
            ,@MNOZNIK_MA
,@INFO_1
           ,@LP
,@ID_ROZRACHUNKU_MAG

)
";
            comm.Parameters.AddWithValue("@ID_NAG_DOK", nagDokId);
            comm.Parameters.AddWithValue("@KOD_KONTRAHENTA", DBNull.Value);
            #region WAL/PLN
            var kwotaPLN = Math.Abs(transaction.TransactionAmount);
            var kwotaWal = 0.0M;
            decimal? kurs = null;
            var przelicznik = 1.0M;
            if (_a.AccountCurrency.ToUpper() != "PLN")
            {
                kwotaWal = kwotaPLN;

                var typKursu = (TypKursu)this.NotifySettings.TypKursu;
                if (typKursu != TypKursu.Brak)
                {
                    var dataWaluty = transaction.TransactionBookingDate;
                    var nazwaBanku = this.NotifySettings.KursWaluty;
                    if (nazwaBanku.Contains("{NBP-1D}"))
                    {
                        dataWaluty = dataWaluty.AddDays(-1);
                        dataWaluty = GetWorkingDay(dataWaluty); 
                        nazwaBanku = nazwaBanku.Replace("{NBP-1D}", "{NBP}");
                    }
                    nazwaBanku = nazwaBanku.Replace("{NBP}", "NBP");
                    kurs = PobierzKursWaluty(
                        conn, trans,
                        _a.AccountCurrency.ToUpper(), nazwaBanku, dataWaluty,
                        typKursu, out przelicznik);
                    if (!kurs.HasValue)
                        throw new Exception("WFFakir: Brak definicji kursu waluty " + _a.AccountCurrency.ToUpper() + " na dzień " + dataWaluty.Date.ToString("dd-MM-yyyy"));

                    kwotaPLN = kwotaWal * kurs.Value / przelicznik;
                }
                else
                    kwotaPLN = kwotaWal;
            }
            #endregion

            if (isCredit) // WN FirmaKonto, MA Kontrahent
            {
                if (podmiotKod.HasValue && !directFK)
                {
                    if (kontoKontrahentowTechniczne == this.NotifySettings.KontoKontrahentowTechniczne)
                    {
                        kontoKontrahentowTechniczne = podmiotTyp == 'P' ? this.NotifySettings.KontoPracownikow : this.NotifySettings.KontoKontrahentowOdbiorcy;
                    }

                    // Upper-casing lets '-x' work as the placeholder too, but it also upper-cases
                    // the whole account: 'ab-x' with code 57 gives 'AB-57'.
                    if (kontoKontrahentowTechniczne.ToUpper().EndsWith("-X"))
                    {
                        kontoKontrahentowTechniczne = kontoKontrahentowTechniczne.ToUpper().Replace("-X", "-" + podmiotKod);
                    }
                    else
                    { 
                        kontoKontrahentowTechniczne = kontoKontrahentowTechniczne + "-" + podmiotKod;
                    }
                }

                // Both ledger accounts are cut to 50 characters.
                comm.Parameters.AddWithValue("@KONTO_MA", kontoKontrahentowTechniczne.Length > 50 ? kontoKontrahentowTechniczne.Substring(0, 50) : kontoKontrahentowTechniczne);
                comm.Parameters.AddWithValue("@KONTO_WN", kontoFK.Length > 50 ? kontoFK.Substring(0, 50) : kontoFK);
                comm.Parameters.AddWithValue("@KWOTA_MA", kwotaPLN);
                comm.Parameters.AddWithValue("@KWOTA_WN", kwotaPLN);
                comm.Parameters.AddWithValue("@KWOTA_MA_W", kwotaWal);
                comm.Parameters.AddWithValue("@KWOTA_WN_W", kwotaWal);
                comm.Parameters.AddWithValue("@SYM_WALUTY_MA", _a.AccountCurrency.ToUpper());
                comm.Parameters.AddWithValue("@SYM_WALUTY_WN", _a.AccountCurrency.ToUpper());
                comm.Parameters.AddWithValue("@KURS_WALUTY_MA", kurs ?? 0.0M);
                comm.Parameters.AddWithValue("@KURS_WALUTY_WN", kurs ?? 0.0M);
                // The multiplier columns receive przelicznik, which is 1 when no quote was read.
                comm.Parameters.AddWithValue("@MNOZNIK_MA", przelicznik);
                comm.Parameters.AddWithValue("@MNOZNIK_WN", przelicznik);
            }
            else // przelew wychodzący; MA FirmaKonto, WN Kontrahent
            {
                if (podmiotKod.HasValue && !directFK)
                {
                    if (kontoKontrahentowTechniczne == this.NotifySettings.KontoKontrahentowTechniczne)
                    {
                        kontoKontrahentowTechniczne = podmiotTyp == 'P' ? this.NotifySettings.KontoPracownikow : this.NotifySettings.KontoKontrahentowDostawcow;
                    }

                    if (kontoKontrahentowTechniczne.ToUpper().EndsWith("-X"))
                    {
                        kontoKontrahentowTechniczne = kontoKontrahentowTechniczne.ToUpper().Replace("-X", "-" + podmiotKod);
                    }
                    else
                    {
                        kontoKontrahentowTechniczne = kontoKontrahentowTechniczne + "-" + podmiotKod;
                    }
                }

                comm.Parameters.AddWithValue("@KONTO_MA", kontoFK.Length > 50 ? kontoFK.Substring(0, 50) : kontoFK);
                comm.Parameters.AddWithValue("@KONTO_WN", kontoKontrahentowTechniczne.Length > 50 ? kontoKontrahentowTechniczne.Substring(0, 50) : kontoKontrahentowTechniczne);
                comm.Parameters.AddWithValue("@KWOTA_MA", kwotaPLN);
                comm.Parameters.AddWithValue("@KWOTA_WN", kwotaPLN);
                comm.Parameters.AddWithValue("@KWOTA_MA_W", kwotaWal);
                comm.Parameters.AddWithValue("@KWOTA_WN_W", kwotaWal);
                comm.Parameters.AddWithValue("@SYM_WALUTY_MA", _a.AccountCurrency.ToUpper());
                comm.Parameters.AddWithValue("@SYM_WALUTY_WN", _a.AccountCurrency.ToUpper());
                comm.Parameters.AddWithValue("@KURS_WALUTY_MA", kurs ?? 0.0M);
                comm.Parameters.AddWithValue("@KURS_WALUTY_WN", kurs ?? 0.0M);
                comm.Parameters.AddWithValue("@MNOZNIK_MA", przelicznik);
                comm.Parameters.AddWithValue("@MNOZNIK_WN", przelicznik);
            }

            string szczegolyPlatnosci = "";
            
            if (NotifySettings.ImportOnlyPaymentDetails)
            {
                szczegolyPlatnosci = transaction.GetPaymentDetails();
                if (string.IsNullOrEmpty(szczegolyPlatnosci))
                {
                    szczegolyPlatnosci = transaction.GetSingleLineDescription();
                }
            }
            else
            {
                szczegolyPlatnosci = transaction.GetSingleLineDescription();
            }

            // Removes the virtual account number from the line text under the same setting as the
            // 8.70 path.
            var wyciagNrRachunkuWirtualnego = Helper.GetPartnerAccountNoVirtual(transaction.TransactionDescription, true);
            if (NotifySettings.ImportWithoutAccountNo && !string.IsNullOrEmpty(wyciagNrRachunkuWirtualnego))
            {
                szczegolyPlatnosci = szczegolyPlatnosci.Replace(wyciagNrRachunkuWirtualnego, "");
            }

            string info1 = (transaction.TransactionPaymentDetails ?? "").Trim();

            comm.Parameters.AddWithValue("@TRESC_POZ_DOK", szczegolyPlatnosci.Length > 1000 ? szczegolyPlatnosci.Substring(0, 1000) : szczegolyPlatnosci);
            comm.Parameters.AddWithValue("@INFO_1", info1.Length > 30 ? info1.Substring(0, 30) : info1);

            comm.Parameters.AddWithValue("@LP", ++maxLp);
            comm.Parameters.AddWithValue("@CZY_VAT", 0);
            comm.Parameters.AddWithValue("@ID_ROZRACHUNKU_MAG", 0);

            try
            {
                comm.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                // Truncation errors are rethrown with the description, the bound text values and
                // the prefix script, to show which value was too long; other SQL errors are
                // rethrown unchanged by throw, which keeps their stack trace.
                if (ex.Message.Contains("String or binary data would be truncated"))
                {
                    throw new Exception(ex.Message + "\r\nDane:\r\n"
                        + transaction.TransactionDescription +
                        "\r\nInne:\r\n@TRESC_POZ_DOK=" + comm.Parameters["@TRESC_POZ_DOK"].Value +
                        "\r\n@INFO_1=" + comm.Parameters["@INFO_1"].Value +
                        "\r\nSkrypt SQL:\r\n" + NotifySettings.ScriptSQLBeforeImportTransaction);
                }
                throw;
            }
        }

        /// <summary>
        /// Eksport transakcji.
        /// </summary>
        protected override void PerformSendNotifyImplementation()
        {
            // Counts committed items for the final toast.
            int ImportedCount = 0;

            using (SqlConnection conn = new SqlConnection(GetConnectionString()))
            {
                conn.Open();

                // The version text loses its dots and keeps its first three characters: '8.80.1'
                // becomes '8801' and then 880. Fewer than three characters make Substring throw,
                // and a non-digit makes int.Parse throw.
                int dbVersion = int.Parse(GetPrgVersion(conn, "FAKIR").Replace(".", "").Substring(0, 3));
                // Versions above 920 are handed to ThrowUnknownDatabaseVersion before anything is
                // written.
                if (dbVersion > 920)
                {
                    ThrowUnknownDatabaseVersion(dbVersion.ToString(), null);
                }

                // An empty configured account is filled from _a.AccountNumber, which also changes
                // the value held in NotifySettings.
                if (string.IsNullOrEmpty(NotifySettings.ImportAccountNo))
                {
                    NotifySettings.ImportAccountNo = _a.AccountNumber;
                }

                if (string.IsNullOrEmpty(NotifySettings.ImportAccountNo))
                    throw new Exception("Skonfiguruj numer rachunku docelowego w ustawieniach pluginu.");

                // A short SQL transaction covers only the account lookup, which also fills
                // _idFirmy; it must come before the loop because every later query filters by that
                // id.
                var trans = conn.BeginTransaction();
                string kontoFK = string.Empty;
                int RachId = GetOwnRachId(conn, trans, out _idFirmy, out kontoFK);
                // The configured ledger account overrides KONTO_FK from the account row.
                if (!string.IsNullOrEmpty(NotifySettings.KontoKsiegoweRachunkuBankowego))
                {
                    kontoFK = NotifySettings.KontoKsiegoweRachunkuBankowego;
                }
                trans.Commit();

                SqlTransaction trans2 = null;
                // Peek keeps the item at the head of the queue until its SQL transaction commits,
                // so a failure leaves it and all later items queued for the next run.
                while (queue.Count > 0)
                {
                    ITransaction.ITransaction transaction = queue.Peek();

                    DateTime dt_wyciagu = DateTime.Today;
                    // Type 0 (daily) dates the statement today, or on the booking date when
                    // ImportOnTransactionDate is set; type 1 (monthly) uses the last day of the
                    // booking month, for example day 30 for a 30-day month; any other type uses
                    // today.
                    if (NotifySettings.BankStatementType == 0) // dzienny
                    {
                        if (NotifySettings.ImportOnTransactionDate)
                        {
                            dt_wyciagu = transaction.TransactionBookingDate.Date;
                        }
                    }
                    else if (NotifySettings.BankStatementType == 1) // miesięczny
                    {
                        int dniMiesiaca = DateTime.DaysInMonth(transaction.TransactionBookingDate.Year, transaction.TransactionBookingDate.Month);
                        dt_wyciagu = new DateTime(transaction.TransactionBookingDate.Year, transaction.TransactionBookingDate.Month, dniMiesiaca);
                    }

                    try
                    {
                        // The record, header and line of one item are committed together or not at
                        // all.
                        trans2 = conn.BeginTransaction();

                        int importTranscationId = GetImportTransactionId(conn, trans2, dt_wyciagu);

                        int nagDokId = GetDocNaglowekId(conn, trans2, RachId, importTranscationId, dt_wyciagu);

                        // Databases up to 870 get the older INSERT without multiplier columns;
                        // versions 871 to 920 get the newer one.
                        if (dbVersion <= 870)
                            InsertWFFakirTransaction_8_70_And_Below(conn, trans2, nagDokId, kontoFK, transaction);
                        else
                            InsertWFFakirTransaction_8_80_And_Above(conn, trans2, nagDokId, kontoFK, transaction);

                        trans2.Commit();
                        // Clearing trans2 right after the commit keeps the catch block from
                        // rolling back a committed transaction.
                        trans2 = null;
                        queue.Dequeue();

                        ImportedCount++;

                        // Runs after the commit and dequeue; if it throws, the item stays imported
                        // and trans2 is already null, so nothing is rolled back.
                        base.UpdateTransactionGroupAndStatusAndNote(transaction, this.NotifySettings.AssignStatusNameAfterImport, this.NotifySettings.AssignGroupNameAfterImport, null);
                    }
                    catch (Exception)
                    {
                        if (trans2 != null)
                        {
                            trans2.Rollback();
                        }

                        // Rethrowing ends the loop, so the closing toast is not posted after a
                        // failure.
                        throw;
                    }
                }
            }

            var resultMsg = new PostToastNotificationEventArgs("", "", null);
            resultMsg.Title = GateName;
            // Reports the number of committed items and how many are still queued.
            resultMsg.Message = string.Format("Eksport zakończony.\r\nIlość zapisanych operacji: {0}.\r\nW kolejce: {1}.", ImportedCount, queue.Count);
			
			base.OnPostToastNotification(resultMsg);
        }
    }
}
