/*
 * Exports queued bank statement transactions into the Firebird database of a bookkeeping program,
 * turning each one into a cash/bank document row in DOKKAS plus a copy in DOKKASHISTORIA. Before
 * any insert, PerformSendNotifyImplementation checks the program variant and database version,
 * then resolves the operator and the bank register ids into the fields _userId and _kasaBankId,
 * which InsertDOKKAS later reads. For each transaction, InsertDOKKAS runs the client
 * identification strategies enabled in NotifySettings in a fixed order and stops at the first one
 * that yields an id. Every queued item is written in its own database transaction and leaves the
 * queue only after its commit. AddTransaction filters items by the sign of the amount before they
 * are queued.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using ITransaction;
using ITransaction.Extensions;
using INotify.Events;
using INotify.StatementExportNotify;

namespace dorvaRel
{
    /// <summary>
    /// Adds to StatementExportNotifyBase the sign filter, the settings dialog and the database
    /// write; the inherited queue and the event raising come from the base class.
    /// </summary>
    public class NotifyDorsatorKPR : StatementExportNotifyBase, INotify.INotify4, INotify.INotify3, INotify.INotify2, INotify.INotify
    { 
        public NotifyDorsatorKPR()
        {
            // A fresh settings object is created here, so the getters below can dereference
            // NotifySettings without a null check unless a caller replaces the instance.
            NotifySettings = new NotifySettings();
        }
        public override string GateName
        {
            get
            {
                // Also used as the caption of message boxes and as the title of toast
                // notifications.
                return "Eksport wyciągów do Dorsator FK \\ KPR";
            }
        }

        public override string GateVer
        {
            get
            {
                return "1.9";
            }
        }

        /// <summary>
        /// Read on every export and every lookup, so changed property values take effect on the
        /// next call without re-creating this object.
        /// </summary>
        public NotifySettings NotifySettings { get; set; }

        public override void AddTransaction(ITransaction.ITransaction t)
        {
            // A zero amount counts as a credit here, which matches the T/N choice for KASWPLATA in
            // InsertDOKKAS.
            if ((!NotifySettings.ImportCreditTransactions) && (t.TransactionAmount >= 0))
                return;

            if ((!NotifySettings.ImportDebitTransactions) && (t.TransactionAmount < 0))
                return;

            // Only transactions that pass both sign checks reach the inherited queue that
            // PerformSendNotifyImplementation drains.
            base.AddTransaction(t);
        }

        public override void Configure(object o)
        {
            // The dialog receives this instance, and the using block disposes the form once the
            // modal ShowDialog call returns.
            using (FormNotifySettings dialog = new FormNotifySettings(this))
            {
                dialog.ShowDialog();
                return;
            }
        }


        /// <summary>
        /// Builds the Firebird connection string from NotifySettings.DatabaseConnectivity; every
        /// database method in this class opens its connection through it.
        /// </summary>
        private string GetConnectionString()
        {
            var csb = new FbConnectionStringBuilder();

            // Rozdzielenie hosta i portu
            string[] hostParts = NotifySettings.DatabaseConnectivity.Host.Split(':');
            // A Host of "srv:3051" gives DataSource "srv" and Port 3051; without a colon the
            // builder keeps its default port. A non-numeric port makes int.Parse throw, and any
            // text after a second colon is ignored.
            csb.DataSource = hostParts[0];
            if (hostParts.Length > 1)
                csb.Port = int.Parse(hostParts[1]);

            csb.Database = NotifySettings.DatabaseConnectivity.Database;
            // Empty login and password fall back to the fixed values below; only an empty string
            // triggers this, not a null.
            csb.UserID = (NotifySettings.DatabaseConnectivity.UserLogin == "") ? "SYSDBA" : NotifySettings.DatabaseConnectivity.UserLogin;
            csb.Password = (NotifySettings.DatabaseConnectivity.UserPassword == "") ? "masterkey" : NotifySettings.DatabaseConnectivity.UserPassword;

            return csb.ConnectionString;
        }


        /// <summary>
        /// Returns true only if a connection opens and a query against DOKKAS runs. Any exception,
        /// including a missing table, is shown to the user and turns into false instead of
        /// propagating.
        /// </summary>
        public bool TestConnectivity()
        {
            try
            { 
                using (var conn = new FbConnection(this.GetConnectionString()))
                {
                    conn.Open();

                    DbCommand cmd = conn.CreateCommand();
                    cmd.CommandText = "SELECT COUNT(*) FROM DOKKAS";
                    cmd.ExecuteNonQuery();

                }
                return true;
            }
            catch (Exception ex)
            {
                MsgBox(GateName + ": Błąd połączenia z bazą danych:\r\n" + ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Passing a null owner means the box is not tied to any window; the gate name serves as
        /// the caption.
        /// </summary>
        public void MsgBox(string msg)
        {
            MessageBox.Show(null, msg, this.GateName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }


        /// <summary>
        /// Decides the program variant: "FK" when FIRWERSJA holds at least one row named
        /// DOKKHPLUGIN, otherwise "KPR". PerformSendNotifyImplementation uses the result to pick
        /// the version limits.
        /// </summary>
        private string GetProgramName()
        {
            string result = "";

            using (var conn = new FbConnection(this.GetConnectionString()))
            {
                conn.Open();

                var cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"
SELECT 
    Iif(COUNT(*) > 0, 'FK','KPR')
FROM 
    FIRWERSJA r
WHERE 
    (r.NAZWA_OBIEKTU = 'DOKKHPLUGIN')
";
                result = Convert.ToString(cmd.ExecuteScalar());
            }

            return result;
        }

        /// <summary>
        /// Builds "Major.Minor.Release" from three FIRWERSJA rows of type PROGRAM, using three
        /// commands on one connection.
        /// </summary>
        private string GetDBVersion()
        {
            string result = "";

            FbCommand cmd = null;

            using (var conn = new FbConnection(this.GetConnectionString()))
            {
                conn.Open();

                // Major
                cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"
SELECT 
    NUMER_WERSJI
FROM 
    FIRWERSJA
WHERE
    (TYP_OBIEKTU = 'PROGRAM')
AND
    (NAZWA_OBIEKTU = 'Major')
";
                // A missing row makes ExecuteScalar return null, and Convert.ToInt32 turns null
                // into 0. A database without these rows therefore yields "0.0.0", which the caller
                // rejects.
                result = Convert.ToInt32(cmd.ExecuteScalar()).ToString();

                // Minor
                cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"
SELECT 
    NUMER_WERSJI
FROM 
    FIRWERSJA
WHERE
    (TYP_OBIEKTU = 'PROGRAM')
AND
    (NAZWA_OBIEKTU = 'Minor')
";
                result += "." + Convert.ToInt32(cmd.ExecuteScalar()).ToString();

                // Release
                cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"
SELECT 
    NUMER_WERSJI
FROM 
    FIRWERSJA
WHERE
    (TYP_OBIEKTU = 'PROGRAM')
AND
    (NAZWA_OBIEKTU = 'Release')
";
                result += "." + Convert.ToInt32(cmd.ExecuteScalar()).ToString();
            }
            
            return result;
        }



        /// <summary>
        /// Cached operator id. InsertDOKKAS binds it to IUSERID, so GetUserId must have run first;
        /// PerformSendNotifyImplementation does this before opening the export connection.
        /// </summary>
        private int? _userId = null;
        private int GetUserId()
        {

            // The operator name is required, so an empty setting stops the export before any
            // database work.
            if (string.IsNullOrEmpty(this.NotifySettings.OperatorNazwa))
                throw new Exception("Skonfiguruj nazwę operatora w ustawieniach pluginu.");

            using (var conn = new FbConnection(this.GetConnectionString()))
            {
                conn.Open();

                // Odczyt identyfikatora aktywnego użytkownika o podanej nazwie
                var cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.Text;

                // Only active, non-deleted users are considered. If several share the name, the
                // first row the reader returns wins.
                cmd.CommandText = @"
SELECT
	IORIGID,
	NAZWA
FROM
	UZYTKOWNICY 
WHERE 
    (NAZWA = @NAZWA)
AND
    (BINACTIVE = 'N')
AND
    (BDELETED = 'N')
";
                cmd.Parameters.AddWithValue("@NAZWA", this.NotifySettings.OperatorNazwa);
                // Reset before the read, so a failed lookup never leaves the id from an earlier
                // export in place.
                _userId = null;

                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        _userId = Convert.ToInt32(reader["IORIGID"]);
                    }
                }

                // No matching user aborts the export with a message naming the table and column to
                // check.
                if (!_userId.HasValue)
                {
                    throw new Exception("Brak pasującej definicji aktywnego użytkownika '" + NotifySettings.OperatorNazwa + "' w bazie programu - tabela UZYTKOWNICY kolumna NAZWA.");
                }
            }

            return _userId.Value;
        }


        /// <summary>
        /// Cached id of the bank register. InsertDOKKAS binds it to KASKASRODZORIGID, so
        /// GetKasaBankId must run before any insert.
        /// </summary>
        private int? _kasaBankId = null;
        private int GetKasaBankId()
        {
            string numerRachunkuImportu = this.NotifySettings.ImportAccountNo;
            // The account number configured in the plugin takes precedence; _a.AccountNumber is
            // used only when that setting is empty.
            if (string.IsNullOrEmpty(numerRachunkuImportu))
                numerRachunkuImportu = _a.AccountNumber;

            if (string.IsNullOrEmpty(numerRachunkuImportu))
                throw new Exception("Skonfiguruj numer rachunku docelowego w ustawieniach pluginu.");

            using (var conn = new FbConnection(this.GetConnectionString()))
            {
                conn.Open();

                // Pobranie definicji rachunku bankowego o podanym numerze
                var cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.Text;

                cmd.CommandText = @"
SELECT
	a.IORIGID,
	a.SLKOLUMN2
FROM
	SLOWNIKLIST a 
WHERE 
    (REPLACE(a.SLKOLUMN2,' ','') = @numerRachunku) 
AND
    (a.SLKolumn12 = 0) 
AND
    (a.SLRODZ = 'KASA')
AND
    (a.SLKolumn1 = 'b')
AND
    (a.BINACTIVE = 'N')
AND
    (a.BDELETED = 'N')
";

                // Spaces are removed on both sides of the comparison, so "12 3456 7890" in either
                // place matches "1234567890".
                string numerRachunku = numerRachunkuImportu.Replace(" ", "");
                _a.AccountCurrency.ToUpper();

                cmd.Parameters.AddWithValue("@numerRachunku", numerRachunku);
                // Reset before the query, so that a failure cannot reuse a stale value.
                _kasaBankId = null;

                using (var reader = cmd.ExecuteReader())
                {

                    if (reader.Read())
                    {
                        _kasaBankId = Convert.ToInt32(reader["IORIGID"]);
                    }

                }

                if (!_kasaBankId.HasValue)
                {
                    throw new Exception("Brak pasującej definicji aktywnego rachunku " + _a.AccountCurrency + " o numerze " + numerRachunku + " w bazie programu.");
                }
            }

            return _kasaBankId.Value;
        }

        /// <summary>
        /// Finds a client whose stored account number, with spaces and hyphens stripped, ends with
        /// the given number. Unlike the other lookups, the first matching row is taken even if more
        /// rows match.
        /// </summary>
        private void GetKontrahentIdByAccountNumber(FbConnection conn, FbTransaction trans, string numerRachunku, out int? kontrahentId)
        {
            // Pobieranie identyfikatora kontrahenta po numerze rachunku
            kontrahentId = null;
            if (!string.IsNullOrEmpty(numerRachunku))
            {
                var cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"
SELECT 
    k.ID,
    k.IORIGID
FROM 
    KLIENT k
WHERE
    (UPPER(REPLACE(REPLACE(k.KLIKONTOB,' ',''),'-','')) LIKE UPPER(@NumerBezSeparatorow)) 
AND
    (k.BDELETED = 'N')
AND
    (k.BINACTIVE = 'N')
";
                // Input longer than 45 characters is cut to its first 45 before the separators are
                // stripped.
                numerRachunku = numerRachunku.Length > 45 ? numerRachunku.Substring(0, 45) : numerRachunku;
                // Only a leading % is added, so LIKE performs a suffix match of the stored number
                // against the stripped input.
                cmd.Parameters.AddWithValue("@NumerBezSeparatorow", "%" + NumberRachunkuBezSeparatorowIPL(numerRachunku));

                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        kontrahentId = Convert.ToInt32(reader["ID"]);
                    }
                }
            }
        }

        /// <summary>
        /// Tries three ways in turn, each only if the previous one left no id: an exact KSeF
        /// number, then the whole title as a document number, then document-number fragments found
        /// in the payment details.
        /// </summary>
        private void GetKontrahentIdByNumerDokumentuOrNumerKSeF(FbConnection conn, FbTransaction trans, string numerKSeF, string tytulem, string paymentDetails, out int? kontrahentId)
        {
            // Pobieranie identyfikatora kontrahenta
            kontrahentId = null;

            // The KSeF match ignores case and considers only invoice-type definitions (DEFFAKTURA
            // F, T, Z or P) issued within IdentifyMaxPeriodInDays of today.
            if ((!kontrahentId.HasValue) && (!string.IsNullOrEmpty(numerKSeF)))
            {
                // Ze wszystkich dokumentów finansowych pod uwagę brane są jedynie te, 
                // które mają numer KSeF identyczny z numerem podanym w tytule operacji z wyciągu.
                var cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"
SELECT 
    d.MDKLIID,
    d.MDDATAWYST,
    d.MDNRDOK
FROM 
    MDOK d 
JOIN
    DOKDEF def ON d.mddokdeforigid=def.iorigid
WHERE
    ((CHAR_LENGTH(d.KSEF_NUMER)>0) AND (UPPER(d.KSEF_NUMER) = UPPER(@numerKSeF))) 
AND
    (d.MDDATAWYST >= @MDDATAWYST)
AND 
    ((def.DEFFAKTURA='F') OR (def.DEFFAKTURA='T') OR (def.DEFFAKTURA='Z') OR (def.DEFFAKTURA='P'))
AND
    (d.MDKLIID IS NOT NULL)
AND
    (d.BDELETED = 'N')
AND
    (d.BINACTIVE = 'N')
";

                cmd.Parameters.AddWithValue("@numerKSeF", numerKSeF);
                // Setting IdentifyMaxPeriodInDays to 30 limits the search to documents issued on
                // or after the date 30 days before today.
                cmd.Parameters.AddWithValue("@MDDATAWYST", DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays));

                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // A second row clears the id even if it belongs to the same client, so
                        // this step accepts exactly one matching document.
                        kontrahentId = Convert.ToInt32(reader["MDKLIID"]);
                        if (reader.Read())
                        {
                            kontrahentId = null;
                        }
                    }
                }
            }


            if ((!kontrahentId.HasValue) && (!string.IsNullOrEmpty(tytulem)))
            {
                // Ze wszystkich dokumentów finansowych pod uwagę brane są jedynie te, 
                // które mają treść identyczną z zawartością pola numer dokumentu zewnętrznego w tytule operacji z wyciągu.
                var cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"
SELECT 
    d.MDKLIID,
    d.MDDATAWYST,
    d.MDNRDOK
FROM 
    MDOK d 
JOIN
    DOKDEF def ON d.mddokdeforigid=def.iorigid
WHERE
    ((CHAR_LENGTH(MDNRDOK)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(UPPER(MDNRDOK),' ',''),'-',''),'/',''),'\',''),'_','') = UPPER(@MDNRDOK))) 
AND
    (d.MDDATAWYST >= @MDDATAWYST)
AND 
    ((def.DEFFAKTURA='F') OR (def.DEFFAKTURA='T') OR (def.DEFFAKTURA='Z') OR (def.DEFFAKTURA='P'))
AND
    (d.MDKLIID IS NOT NULL)
AND
    (d.BDELETED = 'N')
AND
    (d.BINACTIVE = 'N')
";

                // The title is cut to 60 characters before StripNumerDokumentuFinansowego runs. On
                // the database side the stored number is uppercased and stripped of space, -, /, \
                // and _, so "FV/12/2024" is compared as "FV122024".
                cmd.Parameters.AddWithValue("@MDNRDOK", StripNumerDokumentuFinansowego(tytulem.Length > 60 ? tytulem.Substring(0,60) : tytulem));
                cmd.Parameters.AddWithValue("@MDDATAWYST", DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays));

                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        kontrahentId = Convert.ToInt32(reader["MDKLIID"]);
                        if (reader.Read())
                        {
                            kontrahentId = null;
                        }
                    }
                }
            }


            // Runs only if neither earlier step found a client; the fragments come from the full
            // payment details.
            if (!kontrahentId.HasValue)
            {
                // Ze wszystkich dokumentów finansowych pod uwagę brane są jedynie te, 
                // które mają treść identyczną z zawartością pola numer dokumentu zewnętrznego w tytule operacji z wyciągu.
                List<string> fragmenty_numerdokumentu = GetPossibleFragmentsForNumerDokumentu(paymentDetails, true, true);
                if (fragmenty_numerdokumentu.Count > 0)
                {
                    // Trzeba wyszukać zapisy finansowe, które pasują do jednego ze zidentyfikowanych fragmentów
                    var paramfrag = string.Join(",", fragmenty_numerdokumentu);

                    var cmd = conn.CreateCommand();
                    cmd.Transaction = trans;
                    cmd.CommandType = CommandType.Text;

                    cmd.CommandText = @"
SELECT 
    d.MDKLIID,
    d.MDDATAWYST,
    d.MDNRDOK
FROM 
    MDOK d 
JOIN
    DOKDEF def ON d.mddokdeforigid=def.iorigid
WHERE
    ((CHAR_LENGTH(MDNRDOK)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(UPPER(MDNRDOK),' ',''),'-',''),'/',''),'\',''),'_','') IN (" + paramfrag + ")))  \r\n" +
@"
AND
    (d.MDDATAWYST >= @MDDATAWYST)
AND 
    ((def.DEFFAKTURA='F') OR (def.DEFFAKTURA='T') OR (def.DEFFAKTURA='Z') OR (def.DEFFAKTURA='P'))
AND
    (d.MDKLIID IS NOT NULL)
AND
    (d.BDELETED = 'N')
AND
    (d.BINACTIVE = 'N')
";

                    cmd.Parameters.AddWithValue("@MDDATAWYST", DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays));

                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            kontrahentId = Convert.ToInt32(reader["MDKLIID"]);
                            // Unlike the earlier steps, several matching documents are accepted
                            // here as long as they all point to the same client; the first
                            // different client clears the id and returns.
                            while (reader.Read())
                            {
                                if (kontrahentId != Convert.ToInt32(reader["MDKLIID"]))
                                {
                                    kontrahentId = null;
                                    return;
                                }
                            }
                        }
                    }

                }
            }
        }
        /// <summary>
        /// Same as the last two steps of the KSeF variant: first the whole title as a document
        /// number, exactly one document allowed; then payment-detail fragments, where all matches
        /// must share one client.
        /// </summary>
        private void GetKontrahentIdByNumerDokumentu(FbConnection conn, FbTransaction trans, string tytulem, string paymentDetails, out int? kontrahentId)
        {
            // Pobieranie identyfikatora kontrahenta
            kontrahentId = null;

            if ((!kontrahentId.HasValue) && (!string.IsNullOrEmpty(tytulem)))
            {
                // Ze wszystkich dokumentów finansowych pod uwagę brane są jedynie te, 
                // które mają treść identyczną z zawartością pola numer dokumentu zewnętrznego w tytule operacji z wyciągu.
                var cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"
SELECT 
    d.MDKLIID,
    d.MDDATAWYST,
    d.MDNRDOK
FROM 
    MDOK d 
JOIN
    DOKDEF def ON d.mddokdeforigid=def.iorigid
WHERE
    ((CHAR_LENGTH(MDNRDOK)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(UPPER(MDNRDOK),' ',''),'-',''),'/',''),'\',''),'_','') = UPPER(@MDNRDOK))) 
AND
    (d.MDDATAWYST >= @MDDATAWYST)
AND 
    ((def.DEFFAKTURA='F') OR (def.DEFFAKTURA='T') OR (def.DEFFAKTURA='Z') OR (def.DEFFAKTURA='P'))
AND
    (d.MDKLIID IS NOT NULL)
AND
    (d.BDELETED = 'N')
AND
    (d.BINACTIVE = 'N')
";

                // Cut to 60 characters and stripped before comparison, like the stored MDNRDOK,
                // which the query normalises.
                cmd.Parameters.AddWithValue("@MDNRDOK", StripNumerDokumentuFinansowego(tytulem.Length > 60 ? tytulem.Substring(0,60) : tytulem));
                cmd.Parameters.AddWithValue("@MDDATAWYST", DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays));

                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        kontrahentId = Convert.ToInt32(reader["MDKLIID"]);
                        if (reader.Read())
                        {
                            kontrahentId = null;
                        }
                    }
                }
            }


            // Reached when the title gave no match or matched more than one document.
            if (!kontrahentId.HasValue)
            {
                // Ze wszystkich dokumentów finansowych pod uwagę brane są jedynie te, 
                // które mają treść identyczną z zawartością pola numer dokumentu zewnętrznego w tytule operacji z wyciągu.
                List<string> fragmenty_numerdokumentu = GetPossibleFragmentsForNumerDokumentu(paymentDetails, true, true);
                if (fragmenty_numerdokumentu.Count > 0)
                {
                    // Trzeba wyszukać zapisy finansowe, które pasują do jednego ze zidentyfikowanych fragmentów
                    var paramfrag = string.Join(",", fragmenty_numerdokumentu);

                    var cmd = conn.CreateCommand();
                    cmd.Transaction = trans;
                    cmd.CommandType = CommandType.Text;

                    cmd.CommandText = @"
SELECT 
    d.MDKLIID,
    d.MDDATAWYST,
    d.MDNRDOK
FROM 
    MDOK d 
JOIN
    DOKDEF def ON d.mddokdeforigid=def.iorigid
WHERE
    ((CHAR_LENGTH(MDNRDOK)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(UPPER(MDNRDOK),' ',''),'-',''),'/',''),'\',''),'_','') IN (" + paramfrag + ")))  \r\n" +
@"
AND
    (d.MDDATAWYST >= @MDDATAWYST)
AND 
    ((def.DEFFAKTURA='F') OR (def.DEFFAKTURA='T') OR (def.DEFFAKTURA='Z') OR (def.DEFFAKTURA='P'))
AND
    (d.MDKLIID IS NOT NULL)
AND
    (d.BDELETED = 'N')
AND
    (d.BINACTIVE = 'N')
";

                    cmd.Parameters.AddWithValue("@MDDATAWYST", DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays));

                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            kontrahentId = Convert.ToInt32(reader["MDKLIID"]);
                            while (reader.Read())
                            {
                                if (kontrahentId != Convert.ToInt32(reader["MDKLIID"]))
                                {
                                    kontrahentId = null;
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same two-step scheme as the document-number lookup, but against the order number
        /// MDDOKZAM of invoice-type documents.
        /// </summary>
        private void GetKontrahentIdByNumerZamowienia(FbConnection conn, FbTransaction trans, string tytulem, string paymentDetails, out int? kontrahentId)
        {
            // Pobieranie identyfikatora kontrahenta
            kontrahentId = null;

            if (!string.IsNullOrEmpty(tytulem))
            {
                // Ze wszystkich dokumentów finansowych pod uwagę brane są jedynie te, 
                // które mają numer zamówienia identyczny z zawartością tytułu operacji z wyciągu.
                var cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"
SELECT 
    d.MDKLIID,
    d.MDDATAWYST,
    d.MDDOKZAM
FROM 
    MDOK d 
JOIN
    DOKDEF def ON d.mddokdeforigid=def.iorigid
WHERE
    (
    ((CHAR_LENGTH(MDDOKZAM)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(UPPER(MDDOKZAM),' ',''),'-',''),'/',''),'\',''),'_','') = UPPER(@MDDOKZAM))) 
    ) 
AND
    (d.MDDATAWYST >= @MDDATAWYST)
AND 
    ((def.DEFFAKTURA='F') OR (def.DEFFAKTURA='T') OR (def.DEFFAKTURA='Z') OR (def.DEFFAKTURA='P'))
AND
    (d.MDKLIID IS NOT NULL)
AND
    (d.BDELETED = 'N')
AND
    (d.BINACTIVE = 'N')
";

                // The whole title, cut to 60 characters, must match a single order number; two
                // matching documents clear the id.
                cmd.Parameters.AddWithValue("@MDDOKZAM", StripNumerDokumentuFinansowego(tytulem.Length > 60 ? tytulem.Substring(0,60) : tytulem));
                cmd.Parameters.AddWithValue("@MDDATAWYST", DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays));

                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        kontrahentId = Convert.ToInt32(reader["MDKLIID"]);
                        if (reader.Read())
                        {
                            kontrahentId = null;
                        }
                    }
                }

            }


            // The fragment list is built even when the title step already found a client, but it
            // is queried only while no id has been found.
            List<string> fragmenty_numerdokumentu = GetPossibleFragmentsForNumerDokumentu(paymentDetails, true, true);
            if ((!kontrahentId.HasValue) && (fragmenty_numerdokumentu.Count > 0))
            {
                // Trzeba wyszukać zapisy finansowe, które pasują do jednego ze zidentyfikowanych fragmentów
                var paramfrag = string.Join(",", fragmenty_numerdokumentu);

                var cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;

                cmd.CommandText = @"
SELECT 
    d.MDKLIID,
    d.MDDATAWYST,
    d.MDDOKZAM
FROM 
    MDOK d 
JOIN
    DOKDEF def ON d.mddokdeforigid=def.iorigid
WHERE
    (
    ((CHAR_LENGTH(MDDOKZAM)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(UPPER(MDDOKZAM),' ',''),'-',''),'/',''),'\',''),'_','') IN (" + paramfrag + ")))\r\n" +
@"    )
AND
    (d.MDDATAWYST >= @MDDATAWYST)
AND 
    ((def.DEFFAKTURA='F') OR (def.DEFFAKTURA='T') OR (def.DEFFAKTURA='Z') OR (def.DEFFAKTURA='P'))
AND
    (d.MDKLIID IS NOT NULL)
AND
    (d.BDELETED = 'N')
AND
    (d.BINACTIVE = 'N')
";

                cmd.Parameters.AddWithValue("@MDDATAWYST", DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays));

                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        kontrahentId = Convert.ToInt32(reader["MDKLIID"]);
                        while (reader.Read())
                        {
                            if (kontrahentId != Convert.ToInt32(reader["MDKLIID"]))
                            {
                                kontrahentId = null;
                                return;
                            }
                        }
                    }
                }

            }
        }


        /// <summary>
        /// Looks for the identifier anywhere in the document remarks. Matches are accepted if they
        /// all belong to one client, and the first document number is returned in numerPelny.
        /// numerObcy stays empty.
        /// </summary>
        private void GetKontrahentIdByCustomIdentifier(FbConnection conn, FbTransaction trans, string customIdentifier, out int? podmiotId, out string numerPelny, out string numerObcy)
        {
            // Pobieranie identyfikatora kontrahenta
            podmiotId = null;
            numerPelny = "";
            numerObcy = "";


            if (!string.IsNullOrEmpty(customIdentifier))
            { 
                var cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"
SELECT 
    d.MDKLIID,
    d.MDDATAWYST,
    d.MDNRDOK
FROM 
    MDOK d 
JOIN
    DOKDEF def ON d.mddokdeforigid=def.iorigid
WHERE
    (UPPER(d.MDUWAGITEKST) LIKE UPPER(@MDUWAGITEKST))
AND
    (d.MDDATAWYST >= @MDDATAWYST)
AND 
    ((def.DEFFAKTURA='F') OR (def.DEFFAKTURA='T') OR (def.DEFFAKTURA='Z') OR (def.DEFFAKTURA='P'))
AND
    (d.MDKLIID IS NOT NULL)
AND
    (d.BDELETED = 'N')
AND
    (d.BINACTIVE = 'N')

";
                // Wrapped in % on both sides, so the identifier may sit anywhere in the remarks;
                // the parameter is typed as VarChar of 2000.
                cmd.Parameters.Add("@MDUWAGITEKST", FbDbType.VarChar, 2000).Value = "%" + customIdentifier + "%";
                cmd.Parameters.AddWithValue("@MDDATAWYST", DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays));

                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        podmiotId = Convert.ToInt32(reader["MDKLIID"]);
                        // A NULL document number gives an empty string through the as-cast rather
                        // than an exception.
                        numerPelny = (reader["MDNRDOK"] as string) ?? "";
                        while (reader.Read())
                        {
                            // When two matches point to different clients, the id is cleared and a
                            // toast names both document numbers, so the operator sees the conflict
                            // during the import.
                            if (podmiotId != Convert.ToInt32(reader["MDKLIID"]))
                            {
                                podmiotId = null;

                                PostToastNotificationEventArgs postargs = new PostToastNotificationEventArgs("", "", null);
                                postargs.Title = GateName;
                                postargs.Message = "Nieunikatowy identyfikator własny w polu opis na dokumentach: " + numerPelny + " i " + (reader["MDNRDOK"] as string) + ".";
                                OnPostToastNotification(postargs);

                                return;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Matches the partner name against the KLIENT column named by kolumnaNazwa (KLINAZ or
        /// KLINAZSKROT), restricted to clients of type X. It searches with the postal code first,
        /// then without it.
        /// </summary>
        private void GetKontrahentIdByCompanyName(FbConnection conn, FbTransaction trans, string partnerName, string kodPocztowy, string kolumnaNazwa, out int? kontrahentId)
        {
            // Pobieranie identyfikatora kontrahenta
            kontrahentId = null;

            // Każdy wyraz wyciągnięty z nazwy firmy musi wystąpić w kolumnie z nazwą kontrahenta w bazie danych programu
            List<string> fragmenty_nazwafirmy = GetPossibleLIKEFragmentsForCompanyName(partnerName, kolumnaNazwa, true);
            if (fragmenty_nazwafirmy.Count > 0)
            {
                string paramfrag = String.Join(" OR ", fragmenty_nazwafirmy);
                string kontrahent_nazwa = "";

                // The postal-code search runs only when a code was found in the description. Such
                // a code must equal KLIADRKOD exactly.
                if ((!kontrahentId.HasValue) && (!string.IsNullOrEmpty(kodPocztowy)))
                {
                    var cmd = conn.CreateCommand();
                    cmd.Transaction = trans;
                    cmd.CommandType = CommandType.Text;

                    cmd.CommandText = @"
SELECT 
    k.ID,
    k.IORIGID,
    k.KLINAZ,
    k.KLINAZSKROT,
    k.KLIADRKOD
FROM 
    KLIENT k
WHERE 
    (" + paramfrag + ") " + @"
AND
    (k.KLIADRKOD = @KLIADRKOD) 
AND
    (k.KLITYP = 'X')
AND
    (k.BDELETED = 'N')
AND
    (k.BINACTIVE = 'N')
";

                    cmd.Parameters.AddWithValue("@KLIADRKOD", kodPocztowy);

                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // The column read is the same one that was passed in, so the full name
                            // and the short name are checked by the same code path.
                            kontrahent_nazwa = (string)reader[kolumnaNazwa] ?? "";
                            if (IsPartnerNameContainsAllFragmentsFromCompanyName(partnerName, kontrahent_nazwa))
                            {
                                // A second row that passes the fragment check clears the id and
                                // stops reading, so an ambiguous name yields no client.
                                if (kontrahentId.HasValue)
                                {
                                    kontrahentId = null;
                                    break;
                                }
                                kontrahentId = Convert.ToInt32(reader["ID"]);
                            }
                        }
                    }
                }


                // Also reached when the postal-code search was ambiguous. The wider search without
                // the code then runs over the same fragments.
                if (!kontrahentId.HasValue)
                {
                    var cmd = conn.CreateCommand();
                    cmd.Transaction = trans;
                    cmd.CommandType = CommandType.Text;

                    cmd.CommandText = @"
SELECT 
    k.ID,
    k.IORIGID,
    k.KLINAZ,
    k.KLINAZSKROT
FROM 
    KLIENT k
WHERE 
    (" + paramfrag + ") " + @"
AND
    (k.KLITYP = 'X')
AND
    (k.BDELETED = 'N')
AND
    (k.BINACTIVE = 'N')
";


                    using (var reader = cmd.ExecuteReader())
                    {

                        while (reader.Read())
                        {
                            kontrahent_nazwa = (string)reader[kolumnaNazwa] ?? "";
                            if (IsPartnerNameContainsAllFragmentsFromCompanyName(partnerName, kontrahent_nazwa))
                            {
                                if (kontrahentId.HasValue)
                                {
                                    kontrahentId = null;
                                    break;
                                }
                                kontrahentId = Convert.ToInt32(reader["ID"]);
                            }
                        }

                    }
                }

            }

        }

        /// <summary>
        /// Compares four "%x y%" patterns against first name plus surname, because the description
        /// may put either name first. It searches without the postal code, and with the code only
        /// when that gave no unique client.
        /// </summary>
        private void GetKontrahentIdByPersonalData(FbConnection conn, FbTransaction trans, string imie, string nazwiskoPo, string nazwiskoPrzed, string kodPocztowy, out int? kontrahentId)
        {
            // Pobieranie identyfikatora kontrahenta
            kontrahentId = null;

            // Ponieważ nie wiadomo, czy w systemie imię występuje przed nazwiskiem, czy po nim,
            // to należy sprawdzić obie kombinacje
            var cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;

            cmd.CommandText = @"
SELECT 
    k.ID,
    k.IORIGID,
    k.KLINAZ,
    k.KLINAZSKROT,
    k.KLIADRKOD
FROM 
    KLIENT k
WHERE 
    (  (UPPER(k.KLIFIZIMIE || ' ' || k.KLIFIZNAZWISKO) LIKE UPPER(@ImieNazwisko)) 
    OR (UPPER(k.KLIFIZIMIE || ' ' || k.KLIFIZNAZWISKO) LIKE UPPER(@NazwiskoImie)) 
    OR (UPPER(k.KLIFIZIMIE || ' ' || k.KLIFIZNAZWISKO) LIKE UPPER(@ImieNazwisko2)) 
    OR (UPPER(k.KLIFIZIMIE || ' ' || k.KLIFIZNAZWISKO) LIKE UPPER(@NazwiskoImie2))  ) 
AND
    (k.KLITYP = 'X')
AND
    (k.BDELETED = 'N')
AND
    (k.BINACTIVE = 'N')
";

            // With imie "Jan" and nazwiskoPo "Nowak", the patterns are "%Jan Nowak%" and "%Nowak
            // Jan%"; nazwiskoPrzed fills the other two.
            cmd.Parameters.AddWithValue("@ImieNazwisko", "%" + imie + " " + nazwiskoPo + "%");
            cmd.Parameters.AddWithValue("@NazwiskoImie", "%" + nazwiskoPo + " " + imie + "%");
            cmd.Parameters.AddWithValue("@ImieNazwisko2", "%" + imie + " " + nazwiskoPrzed + "%");
            cmd.Parameters.AddWithValue("@NazwiskoImie2", "%" + nazwiskoPrzed + " " + imie + "%");

            using (var reader = cmd.ExecuteReader())
            {
                if (reader.Read())
                {
                    kontrahentId = Convert.ToInt32(reader["ID"]);
                    // Any second row clears the id; for example, two clients named Jan Nowak leave
                    // the id null here.
                    if (reader.Read())
                    {
                        kontrahentId = null;
                    }
                }
            }

            // The postal code narrows the ambiguous or empty first result. With one Jan Nowak at
            // the given KLIADRKOD, that client is chosen.
            if ((!kontrahentId.HasValue) && (!string.IsNullOrEmpty(kodPocztowy)))
            {
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;

                cmd.CommandText = @"
SELECT 
    k.ID,
    k.IORIGID,
    k.KLINAZ,
    k.KLINAZSKROT,
    k.KLIADRKOD
FROM 
    KLIENT k
WHERE 
    (  (UPPER(k.KLIFIZIMIE || ' ' || k.KLIFIZNAZWISKO) LIKE UPPER(@ImieNazwisko)) 
    OR (UPPER(k.KLIFIZIMIE || ' ' || k.KLIFIZNAZWISKO) LIKE UPPER(@NazwiskoImie)) 
    OR (UPPER(k.KLIFIZIMIE || ' ' || k.KLIFIZNAZWISKO) LIKE UPPER(@ImieNazwisko2)) 
    OR (UPPER(k.KLIFIZIMIE || ' ' || k.KLIFIZNAZWISKO) LIKE UPPER(@NazwiskoImie2))  ) 
AND
    (k.KLIADRKOD = @KLIADRKOD) 
AND
    (k.KLITYP = 'X')
AND
    (k.BDELETED = 'N')
AND
    (k.BINACTIVE = 'N')
";

                cmd.Parameters.AddWithValue("@ImieNazwisko", "%" + imie + " " + nazwiskoPo + "%");
                cmd.Parameters.AddWithValue("@NazwiskoImie", "%" + nazwiskoPo + " " + imie + "%");
                cmd.Parameters.AddWithValue("@ImieNazwisko2", "%" + imie + " " + nazwiskoPrzed + "%");
                cmd.Parameters.AddWithValue("@NazwiskoImie2", "%" + nazwiskoPrzed + " " + imie + "%");
                cmd.Parameters.AddWithValue("@KLIADRKOD", kodPocztowy);

                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        kontrahentId = Convert.ToInt32(reader["ID"]);

                        if (reader.Read())
                        {
                            kontrahentId = null;
                        }
                    }
                }
            }



        }


        /// <summary>
        /// Compares the stored NIP, stripped of hyphens and spaces, with every NIP-like fragment
        /// found in the payment details. The match must be unique.
        /// </summary>
        private void GetKontrahentIdByNIP(FbConnection conn, FbTransaction trans, string paymentDetails, out int? kontrahentId)
        {
            // Pobieranie identyfikatora kontrahenta
            kontrahentId = null;

            List<string> fragmenty_nip = GetPossibleFragmentsForCompanyNIP(paymentDetails, true);

            if (fragmenty_nip.Count > 0)
            {
                // The fragments go into the IN list through string.Format as they are, so each one
                // must already be a valid SQL literal.
                var paramfrag = string.Join(",", fragmenty_nip);


                var cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = string.Format(@"
SELECT 
    k.ID,
    k.IORIGID
FROM 
    KLIENT k
WHERE 
    (REPLACE(REPLACE(k.KLINIP,'-',''),' ','') IN ({0})) 
AND
    (k.BDELETED = 'N')
AND
    (k.BINACTIVE = 'N')
", paramfrag);

                using (var reader = cmd.ExecuteReader())
                {

                    if (reader.Read())
                    {
                        kontrahentId = Convert.ToInt32(reader["ID"]);

                        // Two rows give no id, even if both stand for the same tax number.
                        if (reader.Read())
                        {
                            kontrahentId = null;
                        }
                    }

                }
            }

        }


        /// <summary>
        /// Finds a single active client by e-mail address, ignoring case.
        /// </summary>
        private void GetKontrahentIdByEmail(FbConnection conn, FbTransaction trans, string email, out int? kontrahentId)
        {
            // Pobieranie identyfikatora kontrahenta
            kontrahentId = null;

            if (!string.IsNullOrEmpty(email))
            {

                var cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"
SELECT 
    k.ID,
    k.IORIGID
FROM 
    KLIENT k
WHERE 
    (UPPER(k.KLIMAIL) LIKE UPPER(@KLIMAIL)) 
AND
    (k.BDELETED = 'N')
AND
    (k.BINACTIVE = 'N')
";
                // No % is added, so the address must match the whole KLIMAIL value; only wildcard
                // characters inside the address widen the match.
                cmd.Parameters.AddWithValue("@KLIMAIL", email);

                using (var reader = cmd.ExecuteReader())
                {

                    if (reader.Read())
                    {
                        kontrahentId = Convert.ToInt32(reader["ID"]);

                        if (reader.Read())
                        {
                            kontrahentId = null;
                        }
                    }

                }
            }

        }



        /// <summary>
        /// Turns the client ID found by the lookups into its IORIGID. It returns 0 when no KLIENT
        /// row has that ID.
        /// </summary>
        private int GetKontrahentOrigIdByKontrahentId(FbConnection conn, FbTransaction trans, int kontrahentId)
        {
            // Pobieranie IORIGID
            int result = 0;

            var cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = @"
SELECT 
    k.IORIGID
FROM 
    KLIENT k
WHERE
    k.ID = @ID
";

            cmd.Parameters.AddWithValue("@ID", kontrahentId);

            using (var reader = cmd.ExecuteReader())
            {
                if (reader.Read())
                {
                    result = Convert.ToInt32(reader["IORIGID"]);
                }
            }

            return result;

        }

        /// <summary>
        /// Identifies the client for one statement transaction, reserves a new id, inserts the
        /// DOKKAS row and copies it to DOKKASHISTORIA, all inside the caller's transaction. Any
        /// exception leaves the rollback to PerformSendNotifyImplementation.
        /// </summary>
        private void InsertDOKKAS(FbConnection conn, FbTransaction trans, int wyciagId, DateTime dtWyciagu, ITransaction.ITransaction transaction)
        {
            // The virtual partner account is used only when the regular one is null or empty.
            string wlasciciel_PA = transaction.TransactionPartnerAccountNo ?? "";

            if (string.IsNullOrEmpty(wlasciciel_PA))
                wlasciciel_PA = transaction.TransactionPartnerAccountNoVirtual ?? "";

            string tytulem = transaction.GetPaymentDetails();


            // Pobieranie identyfikatora kontrahenta
            int? kontrahentId = null;


            // Po IBAN z interfejsu
            string iban_PA = "";
            string typPodmiotu = "";
            // The account-mapping check runs first and does not depend on a settings flag. When it
            // succeeds, a unique result stops all the later strategies.
            if (GetPodmiotByAccountMapping(transaction, NotifySettings.ContractorAccountMapping, out iban_PA, out typPodmiotu))
            {
                GetKontrahentIdByAccountNumber(conn, trans, iban_PA, out kontrahentId);
            }

            // Po polu "Numer rachunku korespondenta"
            if (!kontrahentId.HasValue)
                if (NotifySettings.IdentifyByAccountNumber == true)
                    GetKontrahentIdByAccountNumber(conn, trans, wlasciciel_PA, out kontrahentId);

            // Po numerze dokumentu podanym w Tytule (możliwe wyszukiwanie numerów ksef)
            if (!kontrahentId.HasValue)
                if (NotifySettings.IdentifyByDokumentHandlowy == true)
                {
                    // Numer KSeF w opisie operacji?
                    string numerKSeF = "";
                    // A KSeF number in the description switches to the variant that tries the KSeF
                    // match before the document-number steps.
                    bool jestnumerksef = IsValidNumerKSeF(transaction.TransactionDescription, out numerKSeF);
                    string tytul = transaction.GetPaymentDetails() ?? "";
                    if (jestnumerksef == false)
                    {
                        GetKontrahentIdByNumerDokumentu(conn, trans, tytulem, tytul, out kontrahentId);
                    }
                    else
                    {
                        GetKontrahentIdByNumerDokumentuOrNumerKSeF(conn, trans, numerKSeF, tytulem, tytul, out kontrahentId);
                    }
                }

            // Po numerze zamówienia podanym w Tytule (dowolnym)
            if (!kontrahentId.HasValue)
                if (NotifySettings.IdentifyByNumerZamowienia == true)
                {
                    GetKontrahentIdByNumerZamowienia(conn, trans, tytulem, transaction.GetPaymentDetails() ?? "", out kontrahentId);
                }

            // Po identyfikatorze własnym podanym w formacie Regex
            if (!kontrahentId.HasValue)
                if (NotifySettings.IdentifyByCustomIdentifier == true)
                {
                    // A custom identifier is searched only when a format is configured and the
                    // transaction yields a non-empty identifier.
                    if (string.IsNullOrEmpty(NotifySettings.CustomIdentifierFormat) == false)
                    {
                        // Pobranie fragmentu Regex ze wskazanego pola
                        string customIdentifier = GetCustomIdentifier(transaction, NotifySettings.CustomIdentifierFormat);

                        if (string.IsNullOrEmpty(customIdentifier) == false)
                        {


                            string numerpelny;
                            string numerobcy;

                            // Nie odrzucamy intencjonalnie konfliktów tylko z dowolnymi prefiksami, na przykład w autoimporcie
                            // normalnym jest, że wyciągi miewają w tytule zdefiniowany przez sprzedawcę prefix VAT/FK/WPR
                            // dlatego prefiks nie jest sprawdzany. Ale błąd konfliktu powinien dać kontrolę operatorowi na bieżąco
                            GetKontrahentIdByCustomIdentifier(conn, trans, customIdentifier, out kontrahentId, out numerpelny, out numerobcy);
                        }

                    }
                }


            // Po nazwie firmy z uwzględnieniem reguł, opisanych w FormNotifySettings
            if (!kontrahentId.HasValue)
                if (NotifySettings.IdentifyByCompanyName == true)
                {
                    // The postal code comes from the single-line description and only narrows the
                    // name search; an empty code skips the narrowed query.
                    string kodPocztowy = GetKodPocztowy(transaction.GetSingleLineDescription());

                    GetKontrahentIdByCompanyName(conn, trans, transaction.GetPartnerName() ?? "", kodPocztowy, "KLINAZ", out kontrahentId);
                }


            // Po nazwie skróconej firmy z uwzględnieniem reguł, opisanych w FormNotifySettings
            if (!kontrahentId.HasValue)
                if (NotifySettings.IdentifyByCompanyNameShort == true)
                {
                    string kodPocztowy = GetKodPocztowy(transaction.GetSingleLineDescription());

                    GetKontrahentIdByCompanyName(conn, trans, transaction.GetPartnerName() ?? "", kodPocztowy, "KLINAZSKROT", out kontrahentId);

                }

            // Po imieniu i nazwisku występującym w opisie operacji (jeżeli obecny jest także kod pocztowy, to wyszukiwanie jest zawężane)
            if (!kontrahentId.HasValue)
                if (NotifySettings.IdentifyByPersonalData == true)
                {
                    string kodPocztowy = "";
                    string nazwiskoPo = "";
                    string nazwiskoPrzed = "";
                    string imie = "";

                    // The personal-data search runs only when GetOsobaFizycznaData recognises a
                    // person in the description.
                    if (GetOsobaFizycznaData(transaction.TransactionDescription, out nazwiskoPo, out nazwiskoPrzed, out imie, out kodPocztowy))
                    {
                        GetKontrahentIdByPersonalData(conn, trans, nazwiskoPo, nazwiskoPrzed, imie, kodPocztowy, out kontrahentId);
                    }
                }

            // Po NIP 
            if (!kontrahentId.HasValue)
                if (NotifySettings.IdentifyByNIP == true)
                {
                    GetKontrahentIdByNIP(conn, trans, transaction.TransactionPaymentDetails ?? "", out kontrahentId);
                }

            // Po adresie email
            if (!kontrahentId.HasValue)
                if (NotifySettings.IdentifyByEmail == true)
                {
                    string adresEmail = GetEmail(transaction.GetSingleLineDescription());
                    GetKontrahentIdByEmail(conn, trans, adresEmail, out kontrahentId);
                }


            // Stays 0 for an unidentified transaction, and both client id columns are then written
            // as 0.
            int kontrahent_iOrigId = 0;
            if (kontrahentId.HasValue)
            {
                // Uzupełnienie wartości IORIGID na podstawie wartości ID pobranego w procesie identyfikacji kontrahenta
                kontrahent_iOrigId = GetKontrahentOrigIdByKontrahentId(conn, trans, kontrahentId.Value);
            }


            // Odczyt aktualnej wartości generatora ID
            int newID;
            var cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = @"
select gen_id(GENERATORID, 1) from rdb$database;
";
            // gen_id increments GENERATORID by 1 and returns the new value, which becomes both ID
            // and IORIGID. In Firebird a generator increment is not undone by a rollback.
            newID = Convert.ToInt32(cmd.ExecuteScalar());

            // Stworzenie rekordu dokumentu kasowo bankowego na podstawie danych wejściowych
            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            // Most columns get constant empty or zero values; only the id, operator, register,
            // direction, date, amount, titles, person and client fields come from parameters.
            cmd.CommandText = @"
insert into DOKKAS 
(
ID,IORIGID,
DMODDATE,
IUSERID,
sSrcSystem,sSrcData,iSrcId,iSrcOrigId,iPrevYearId,iPrevYearOrigId,bDeleted,bInactive,
KASKASRODZORIGID,
KASKASABANK,KASWPLATA,KASMODE,
KASDATA,
KASPRZELEWDATA,KASPRZELEWDRUK,
KASKLIID,
KASKLIORIGID,
KASFKORIGID,KASKONWNORIGID,KASKONMAORIGID,KASRAPORIGID,
KASSUMA,KASTYT1,KASTYT2,KASOSOBA,
MDNRCLASS,MDNRTEXT1,MDNRTEXT2,MDNRSORTKEY,MDNRNUM,MDNRDOK,KASPODROK,KASPODOKRESRODZ,KASPODOKRESNUM,KASPODSYMFORM,KASPODDECYZJA,
KASPODATNIKID,
KASPODATNIKORIGID,
KASUSORIGID,KASUSNRRACH,KASZUSPRZEKAZRODZ,KASZUSWPLATATYP,KASZUSDEKLARACJANUMER,KASZUSDEKLARACJAMC,KASZUSDEKLARACJAROK,KASZUSDECYZJANR,KASRELMSTORIGID,KASDATAHOMEBANK,KASKLIRACHBANK,KASKLIBANKKRAJ,KASKLIBANKBIC,
KASROZLRODZ,KASWERSTATUS,
KASVAT,KASNIP,KASNRDOKSP,
KASORGANPODATKOWY,KASDEWORIGID,KASDEWTABKURSORIGID,KASDEWKURS,KASDEWSUMA,KASDEWVAT,KASZALACZNIKI) 
values 
(
@ID,@IORIGID,
current_timestamp,
@IUSERID,
'','',0,0,0,0,'N','N',
@KASKASRODZORIGID,
@KASKASABANK,@KASWPLATA,@KASMODE,
@KASDATA,
NULL,'',
@KASKLIID,
@KASKLIORIGID,
0,0,0,0,
@KASSUMA,@KASTYT1,@KASTYT2,@KASOSOBA,
'','','','',0,'',0,'',0,'','',
@KASPODATNIKID,
@KASPODATNIKORIGID,
0,'','','','','','','',0,NULL,'','','',
@KASROZLRODZ,@KASWERSTATUS,
0,'','',
'',0,0,0,0,0,'')
";

            string company = transaction.TransactionPartnerName ?? "";

            string title = "";
            // With ImportOnlyPaymentDetails set, the payment details are used, and the single-line
            // description is a fallback when they are empty.
            if (NotifySettings.ImportOnlyPaymentDetails)
            {
                title = transaction.GetPaymentDetails();
                if (string.IsNullOrEmpty(title))
                    title = transaction.GetSingleLineDescription() ?? "";
            }
            else
                title = transaction.GetSingleLineDescription() ?? "";

            var amount = transaction.TransactionAmount;
            // A currency other than PLN throws before anything is inserted, and the caller then
            // rolls back this transaction.
            if (_a.AccountCurrency.ToUpper() != "PLN")
                throw new Exception("Import z rachunków innych niż w walucie PLN nie jest obecnie możliwy.");

            cmd.Parameters.AddWithValue("@ID", newID);
            cmd.Parameters.AddWithValue("@IORIGID", newID);

            cmd.Parameters.AddWithValue("@IUSERID", _userId);

            cmd.Parameters.AddWithValue("@KASKASRODZORIGID", _kasaBankId); 
            cmd.Parameters.AddWithValue("@KASKASABANK", "b"); 
            // The direction is stored as a flag and the amount as an absolute value: -120.50 gives
            // KASWPLATA "N" and KASSUMA 120.50, and 0 gives "T".
            cmd.Parameters.AddWithValue("@KASWPLATA", (amount >= 0) ? "T" : "N");
            cmd.Parameters.AddWithValue("@KASMODE", "X");

            cmd.Parameters.AddWithValue("@KASDATA", transaction.TransactionBookingDate.Date);


            cmd.Parameters.AddWithValue("@KASSUMA", Math.Abs(transaction.TransactionAmount));

            cmd.Parameters.AddWithValue("@KASROZLRODZ", "K");
            cmd.Parameters.AddWithValue("@KASWERSTATUS", "N");


            string pozycjaFiltr = title;

            // KASTYT1 keeps at most the first 150 characters of the title.
            if (pozycjaFiltr.Length > 150)
                pozycjaFiltr = pozycjaFiltr.Substring(0, 150);
            cmd.Parameters.AddWithValue("@KASTYT1", pozycjaFiltr);



            // KASTYT2 is filled only for transactions without an identified client; for identified
            // ones it stays empty.
            if (kontrahentId.HasValue == false)
            {
                // Wstawienie do pola Tyt2 fragmentów tytułu rozdzielonych wskazanymi separatorami
                string[] tytul_fragmenty = title.Split((NotifySettings.TitleSplitRegex + "").ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                title = "";
                foreach (string tf in tytul_fragmenty)
                    title = title + " " + tf.Trim();

                title = title.Trim();
            }
            else
            {
                title = "";
            }


            if (title.Length > 150)
                title = title.Substring(0, 150);
            
            cmd.Parameters.AddWithValue("@KASTYT2", title);

            // The partner name goes to KASOSOBA, cut to 50 characters.
            if (company.Length > 50)
                company = company.Substring(0, 50);
            
            cmd.Parameters.AddWithValue("@KASOSOBA", company);



            // The client ID and IORIGID are written both as the client and as the taxpayer of the
            // document.
            cmd.Parameters.AddWithValue("@KASKLIID", (kontrahentId.HasValue ? kontrahentId.Value : 0));
            cmd.Parameters.AddWithValue("@KASKLIORIGID", kontrahent_iOrigId); 

            cmd.Parameters.AddWithValue("@KASPODATNIKID", (kontrahentId.HasValue ? kontrahentId.Value : 0));
            cmd.Parameters.AddWithValue("@KASPODATNIKORIGID", kontrahent_iOrigId); 

            cmd.ExecuteNonQuery();

            // Konieczne jest dodatkowe napisanie rekordu w DOKKASHISTORIA
            var cmdhi = conn.CreateCommand();
            cmdhi.Transaction = trans;
            cmdhi.CommandType = CommandType.Text;
            // Copies the row just inserted, by its new ID, inside the same transaction. The select
            // * form needs DOKKASHISTORIA to have the same column layout as DOKKAS.
            cmdhi.CommandText = @"
insert into DOKKASHISTORIA select * from DOKKAS where id=@ID 
";
            cmdhi.Parameters.AddWithValue("@ID", newID);

            cmdhi.ExecuteNonQuery();
        }

        /// <summary>
        /// Validates the target database, resolves the cached operator and register ids, then
        /// drains the queue item by item. Each item is inserted, committed and dequeued in that
        /// order, and a toast reports the counts at the end.
        /// </summary>
        protected override void PerformSendNotifyImplementation()
        {
            // Odczyt rodzaju bazy programu

            string appname = GetProgramName();
            

            // Odczyt wersji bazy danych
            string dbversion = GetDBVersion();
            // "0.0.0" means the version rows were missing.
            if (dbversion == "0.0.0")
                ThrowUnknownDatabaseVersion(dbversion.ToString());

            string[] parts = dbversion.Split('.');

            // KPR is accepted up to 17.9; for example 17.10.0 and 18.0.0 are passed to
            // ThrowUnknownDatabaseVersion, while 17.9.5 passes. The release part is never checked.
            if (appname == "KPR")
            {
                if (int.Parse(parts[0]) > 17)
                    ThrowUnknownDatabaseVersion(dbversion.ToString());

                if (int.Parse(parts[0]) == 17)
                {
                    if (int.Parse(parts[1]) > 9)
                        ThrowUnknownDatabaseVersion(dbversion.ToString());
                }
            }
            else
            {
                // The FK variant is accepted up to 19.10; 19.11.0 and 20.0.0 are passed to
                // ThrowUnknownDatabaseVersion.
                if (int.Parse(parts[0]) > 19)
                    ThrowUnknownDatabaseVersion(dbversion.ToString());

                if (int.Parse(parts[0]) == 19)
                {
                    if (int.Parse(parts[1]) > 10)
                        ThrowUnknownDatabaseVersion(dbversion.ToString());
                }

            }

            // These calls fill _userId and _kasaBankId, which InsertDOKKAS binds as parameters.
            // They also throw before any row is written when the operator or the account is not
            // configured or not found.
            GetUserId();
            GetKasaBankId();

            // Wyslanie transakcji do bazy danych
            int queueCnt = 0;
            using (var conn = new FbConnection(this.GetConnectionString()))
            {
                conn.Open();

                FbTransaction tran = null;

                // The item is only peeked, so a failed insert leaves it at the head of the queue
                // for the next export.
                while (queue.Count > 0)
                {
                    ITransaction.ITransaction t = queue.Peek();
                    var wyciagDate = DateTime.Today;

                    // Type 0 uses today's date, or the booking date when ImportOnTransactionDate
                    // is set; type 1 uses the last day of the booking month.
                    if (NotifySettings.BankStatementType == 0)
                    {
                        if (NotifySettings.ImportOnTransactionDate)
                        {
                            wyciagDate = t.TransactionBookingDate.Date;
                        }
                    }
                    else if(NotifySettings.BankStatementType == 1)
                    {

                        // wyciąg ze stycznia jest z datą 31.01, wyciąg z lutego jest z datą 29.02
                        int dniwmiesiacu = DateTime.DaysInMonth(t.TransactionBookingDate.Year, t.TransactionBookingDate.Month);
                        // For a booking in a 30-day month, the day becomes 30.
                        wyciagDate = new DateTime(t.TransactionBookingDate.Year, t.TransactionBookingDate.Month, dniwmiesiacu);
                    }

                    try
                    {
                        // One database transaction per item: earlier items stay committed when a
                        // later one fails.
                        tran = conn.BeginTransaction();
                        InsertDOKKAS(conn, tran, -1, wyciagDate, t);
                        tran.Commit();
                        tran = null;
                        // Dequeued only after a successful commit, so the queue and the database
                        // agree on what was written.
                        queue.Dequeue();
                        ++queueCnt;

                        // Runs after the dequeue. If it throws, tran is already null, so nothing
                        // is rolled back and the item does not return to the queue.
                        UpdateTransactionGroupAndStatusAndNote(t, NotifySettings.AssignStatusNameAfterImport, NotifySettings.AssignGroupNameAfterImport, null);
                    }
                    catch (Exception)
                    {
                        // Rolls back the failed item's insert and rethrows, which ends the loop
                        // and skips the summary toast.
                        if (tran != null)
                            tran.Rollback();
                        throw;
                    }
                }

                // Reports how many items were written and how many are still queued; the second
                // count is 0 after a full run.
                OnPostToastNotification(new PostToastNotificationEventArgs("", "", null)
                {
                    Title = GateName,
                    Message = string.Format("Eksport zakończony.\r\nIlość zapisanych operacji: {0}.\r\nW kolejce: {1}.", queueCnt, queue.Count)
                });
            }
        }


        #region INotify2 Members

        /// <summary>
        /// Explicit interface event that forwards subscriptions to the base class event, so
        /// handlers attached through INotify receive the events the base class raises.
        /// </summary>
        event ExceptionOccurredEventHandler INotify.INotify.ExceptionOccurred
        {
            add { base.ExceptionOccurred += value; }
            remove { base.ExceptionOccurred -= value; }
        }

        /// <summary>
        /// Toasts raised through OnPostToastNotification, such as the export summary and the custom
        /// identifier conflict, reach subscribers through this forwarding.
        /// </summary>
        event PostToastNotificationEventHandler INotify.INotify.PostToastNotification
        {
            add { base.PostToastNotification += value; }
            remove { base.PostToastNotification -= value; }
        }

        #endregion


    }
}
