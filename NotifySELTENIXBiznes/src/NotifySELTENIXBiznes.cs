/*
 * Writes queued bank-statement transactions into the ediDokumentFinansowy table of an SQL Server
 * database, one inserted row per transaction. AddTransaction filters incoming transactions by sign
 * before they reach the base-class queue. PerformSendNotifyImplementation first checks the
 * database product version on a short-lived connection, then drains the queue on a second
 * connection and commits each row in its own SqlTransaction. For every transaction,
 * InsertEDIDokumentFinansowy runs a chain of entity lookups, each enabled by a NotifySettings flag
 * and each tried only while no IdPodmiotu has been found, then stores the result or NULL. Most
 * lookups reject a match when more than one entity fits. NotifySettings is shared state read by
 * every step and edited through FormNotifySettings in Configure.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using ITransaction;
using ITransaction.Extensions;
using INotify.Events;

namespace dorvaRel
{
	public partial class NotifySELTENIXBiznes : INotify.StatementExportNotify.StatementExportNotifyBase, INotify.INotify4
    {

        /// <summary>
        /// Creates a default settings object so filtering, Configure and export have settings to
        /// read straight after construction; the public setter lets a host replace the instance
        /// later.
        /// </summary>
        public NotifySELTENIXBiznes()
        {
            NotifySettings = new NotifySettings();
        }

        /// <summary>
        /// Used as the caption of MsgBox dialogs and as the Title of every toast raised by this
        /// class.
        /// </summary>
        public override string GateName { get { return "Eksport wyciągów do SELTENIX Biznes"; } }

        /// <summary>
        /// Fixed version string reported to the host. It is not compared with the database version
        /// that PerformSendNotifyImplementation checks.
        /// </summary>
        public override string GateVer { get { return "3.5"; } }

        /// <summary>
        /// Holds every flag and value read by filtering, identification, statement numbering and
        /// the insert itself. Configure hands this same instance to FormNotifySettings, so edits
        /// made in the dialog affect the next export directly.
        /// </summary>
        public NotifySettings NotifySettings { get; set; }

        /// <summary>
        /// Filters by the sign of TransactionAmount before queueing: zero and positive amounts
        /// count as credits, negative amounts as debits. For example, an amount of 0 with
        /// ImportCreditTransactions off is dropped, while -5 with ImportDebitTransactions on is
        /// queued.
        /// </summary>
        public override void AddTransaction(ITransaction.ITransaction t)
        {
            if (!NotifySettings.ImportCreditTransactions && t.TransactionAmount >= 0)
                return;

            if (!NotifySettings.ImportDebitTransactions && t.TransactionAmount < 0)
                return;

            // Only transactions that pass both sign checks reach the base queue, which
            // PerformSendNotifyImplementation later drains.
            base.AddTransaction(t);
        }

        /// <summary>
        /// The argument o is not used. The modal dialog is bound to this instance, and the using
        /// block disposes the form once ShowDialog returns.
        /// </summary>
        public override void Configure(object o)
        {
            using (var f = new FormNotifySettings(this))
            {
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Builds the connection string from DatabaseConnectivity. A null or empty UserLogin
        /// switches to integrated Windows authentication; otherwise SQL authentication with
        /// UserLogin and UserPassword is used. Both connections in PerformSendNotifyImplementation
        /// and the one in TestConnectivity come from here.
        /// </summary>
        protected override string GetConnectionString()
        {
            return new SqlConnectionStringBuilder
            {
                DataSource = NotifySettings.DatabaseConnectivity.Host,
                InitialCatalog = NotifySettings.DatabaseConnectivity.Database,

                IntegratedSecurity = string.IsNullOrEmpty(NotifySettings.DatabaseConnectivity.UserLogin),
                UserID = NotifySettings.DatabaseConnectivity.UserLogin,
                Password = NotifySettings.DatabaseConnectivity.UserPassword
            }.ConnectionString;
        }

        /// <summary>
        /// Returns true only when the connection opens and a statement against ediDokumentFinansowy
        /// runs without error. A missing table therefore fails the test just like a wrong host. Any
        /// exception is shown through MsgBox and turned into false, so callers never see it thrown.
        /// </summary>
        public bool TestConnectivity()
        {
            try
            {
                using (var conn = new SqlConnection(GetConnectionString()))
                {
                    conn.Open();
                    var cmd = conn.CreateCommand();
                    cmd.CommandText = @"SELECT COUNT(*) FROM [ediDokumentFinansowy]";
                    // The statement is only executed; the row count is not read. Success only
                    // shows that the target table is reachable with these credentials.
                    cmd.ExecuteNonQuery();
                    return (true);
                }
            }
            catch (Exception x)
            {
                MsgBox("SELTENIX: Błąd połączenia z bazą danych:\r\n" + x.Message);
            }

            return false;
        }

        /// <summary>
        /// Shows an information box with no owner window and GateName as caption. It blocks until
        /// the user presses OK.
        /// </summary>
        public void MsgBox(string msg)
        {
            System.Windows.Forms.MessageBox.Show(null, msg, GateName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
        }
        private enum PodmiotTyp
        {
            Kontrahent = 1,
            Pracownik = 2,
            Urzad = 3,
            Kontakt = 4
        }

        /// <summary>
        /// Finds a bank account in finRachunekBankowy whose owner in wspPodmiot has the given type
        /// and is not deleted. It returns IdRachunku and sets podmiotId to the owner's IdPodmiotu;
        /// callers in this class use only podmiotId. When numerRachunku is null or empty, no query
        /// runs and both results stay null.
        /// </summary>
        private long? GetKontrahentIdByAccountNumber(SqlConnection conn, SqlTransaction trans, string numerRachunku, PodmiotTyp podmiotTyp, out long? podmiotId)
        {
            podmiotId = null;
            long? id = null;

            if (!string.IsNullOrEmpty(numerRachunku))
            {
                var cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                // The stored NumerKonta has spaces and hyphens removed before matching, and the
                // pattern starts with %, so the stored number may carry extra leading characters.
                // For example, a stored 'XX 12-34' becomes 'XX1234' and matches the pattern
                // '%1234'.
                cmd.CommandText = @"
SELECT 
    rb.[IdRachunku],
    p.[IdPodmiotu]
FROM 
    [finRachunekBankowy] rb
JOIN 
    [wspPodmiot] p 
ON 
    (rb.IdPodmiotu = p.IdPodmiotu) AND (p.[IdTypuPodmiotu] = @IdTypuPodmiotu) AND (p.[CzyUsuniety] = 0)
WHERE 
(
    (REPLACE(REPLACE(ISNULL([NumerKonta],''),' ',''),'-','') LIKE @NumerBezSeparatorow)
)

";
                cmd.Parameters.AddWithValue("@IdTypuPodmiotu", podmiotTyp);
                cmd.Parameters.AddWithValue("@NumerBezSeparatorow", "%" + NumberRachunkuBezSeparatorowIPL(numerRachunku));

                using (var r = cmd.ExecuteReader())
                {
                    // Only the first row the server returns is used; further matching accounts are
                    // not examined, so this lookup does not reject ambiguous matches.
                    if (r.Read())
                    {
                        // The unboxing cast works only when IdRachunku is read as a 64-bit
                        // integer. IdPodmiotu goes through Convert.ToInt64 and accepts any
                        // integral type.
                        id = (long?)r["IdRachunku"];
                        podmiotId = Convert.ToInt64(r["IdPodmiotu"]);
                    }
                }
            }


            return (id);
        }
        /// <summary>
        /// Identifies a contractor from a trade document in up to three stages, each run only while
        /// podmiotId is still null: an exact KSeF number, then the stripped payment title, then
        /// fragments taken from paymentDetails. The first two stages reject any second row, even
        /// one for the same contractor. The third stage accepts several rows as long as they all
        /// share one IdKontrahenta. podmiotTyp is reported as Kontrahent in every case.
        /// </summary>
        private void GetKontrahentIdByNumerDokumentuHandlowegoOrNumerKSeF(SqlConnection conn, SqlTransaction trans, string numerKSeF, string tytulem, string paymentDetails, out long? podmiotId, out PodmiotTyp podmiotTyp)
        {
            podmiotId = null;
            podmiotTyp = PodmiotTyp.Kontrahent;

            if ((!podmiotId.HasValue) && (!string.IsNullOrEmpty(numerKSeF)))
            {
                var cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                // Joins trade documents to ediDokumentKsef rows. The LEN guard keeps empty stored
                // numbers from matching, and the date and document-type filters are shared by all
                // three stages. Only documents whose type symbol is in the fixed list take part.
                cmd.CommandText = @"
SELECT 
    d.[IdKontrahenta],
    d.[IdPlatnika],
    d.[DataWystawienia],
    d.[Numer],
    d.[NumerObcy],
    d.[WartoscBrutto]
FROM 
    [hanDokumentHandlowy] d
INNER JOIN
    [ediDokumentKsef] k
ON
  d.[IdDokumentu] = k.[IdDokumentu]  
WHERE
(  
    ((LEN(k.[NumerKsef])>0) AND (k.[NumerKsef] = @numerKSeF))
)
AND
    (d.DataWystawienia >= @DataWystawienia)
AND
    (d.[IdTypuDokumentu] IN (SELECT [IdTypuDokumentu] FROM [wspTypDokumentu] WHERE [Symbol] IN ('FZ','FS', 'KFZ', 'KFS', 'PA', 'ZPA', 'FSZC', 'FZZC', 'FSZK', 'FZZK', 'KFSZ', 'KFZZ', 'FSM', 'DZ', 'FEX', 'FIT', 'FIU', 'FRR', 'KFRR', 'RACH', 'KWNT', 'KWDT', 'KFIT', 'KFEX', 'KFIU', 'KFSP', 'KFKZ', 'KFKS', 'FSO', 'FZO', 'KFSO', 'KFZO', 'KZS', 'KZZ', 'KSM', 'KDZ', 'NK')))
";
                cmd.Parameters.AddWithValue("@numerKSeF", numerKSeF);
                // The cutoff is midnight IdentifyMaxPeriodInDays days before today. With 30,
                // documents issued on or after the date thirty days back qualify; with 0, only
                // today's documents do.
                cmd.Parameters.AddWithValue("@DataWystawienia", DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays));

                using (var r = cmd.ExecuteReader())
                {
                    if (r.Read())
                    {
                        // IdKontrahenta must be non-NULL here. Convert.ToInt64 throws on DBNull,
                        // and the exception propagates through InsertEDIDokumentFinansowy into the
                        // export loop.
                        podmiotId = Convert.ToInt64(r["IdKontrahenta"]);
                        podmiotTyp = PodmiotTyp.Kontrahent;

                        // A second row clears the match even if it belongs to the same contractor.
                        // For example, two documents carrying one KSeF number leave the
                        // transaction unidentified at this stage.
                        if (r.Read())
                            podmiotId = null;

                    }
                }
            }

            // Numer and NumerObcy are compared after removing spaces, '-', '/', '\' and '_', so
            // the parameter must be stripped the same way. For example, a stored 'FS 12/A' becomes
            // 'FS12A', and it matches only if StripNumerDokumentuFinansowego turns the title into
            // exactly 'FS12A'.
            if ((!podmiotId.HasValue) && (!string.IsNullOrEmpty(tytulem)))
            {
                var cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"
SELECT 
    [IdKontrahenta],
    [IdPlatnika],
    [DataWystawienia],
    [Numer],
    [NumerObcy],
    [WartoscBrutto]
FROM 
    [hanDokumentHandlowy]
WHERE
(  
    ((LEN(Numer)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(Numer,' ',''),'-',''),'/',''),'\',''),'_','') = @nrDokumentu)) OR
    ((LEN(NumerObcy)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(NumerObcy,' ',''),'-',''),'/',''),'\',''),'_','') = @nrDokumentu))
)
AND
    (DataWystawienia >= @DataWystawienia)
AND
    ([IdTypuDokumentu] IN (SELECT [IdTypuDokumentu] FROM [wspTypDokumentu] WHERE [Symbol] IN ('FZ','FS', 'KFZ', 'KFS', 'PA', 'ZPA', 'FSZC', 'FZZC', 'FSZK', 'FZZK', 'KFSZ', 'KFZZ', 'FSM', 'DZ', 'FEX', 'FIT', 'FIU', 'FRR', 'KFRR', 'RACH', 'KWNT', 'KWDT', 'KFIT', 'KFEX', 'KFIU', 'KFSP', 'KFKZ', 'KFKS', 'FSO', 'FZO', 'KFSO', 'KFZO', 'KZS', 'KZZ', 'KSM', 'KDZ', 'NK')))
";
                cmd.Parameters.AddWithValue("@nrDokumentu", StripNumerDokumentuFinansowego(tytulem));
                cmd.Parameters.AddWithValue("@DataWystawienia", DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays));

                using (var r = cmd.ExecuteReader())
                {
                    if (r.Read())
                    {
                        podmiotId = Convert.ToInt64(r["IdKontrahenta"]);
                        podmiotTyp = PodmiotTyp.Kontrahent;

                        if (r.Read())
                            podmiotId = null;

                    }
                }
            }

            if (!podmiotId.HasValue)
            {
                // This stage does not depend on the title. It runs on paymentDetails whenever the
                // earlier stages left podmiotId null, and it is skipped when no fragments are
                // found.
                var lstNrDok = GetPossibleFragmentsForNumerDokumentu(paymentDetails, false, true);
                if (lstNrDok.Count > 0)
                {
                    // The fragments are joined with commas and placed inside both IN (...) lists,
                    // so each item must already be a valid SQL value expression. No parameter is
                    // added for them.
                    var sFrags = string.Join(",", lstNrDok);

                    var cmd = conn.CreateCommand();
                    cmd.Transaction = trans;
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = @"
SELECT 
    [IdKontrahenta],
    [IdPlatnika],
    [DataWystawienia],
    [Numer],
    [NumerObcy],
    [WartoscBrutto]
FROM 
    [hanDokumentHandlowy]
WHERE
(
    ((LEN(Numer)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(Numer,' ',''),'-',''),'/',''),'\',''),'_','') IN (" + sFrags + @")))  OR
    ((LEN(NumerObcy)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(NumerObcy,' ',''),'-',''),'/',''),'\',''),'_','') IN (" + sFrags + @")))
)
AND
    (DataWystawienia >= @DataWystawienia)
AND
    ([IdTypuDokumentu] IN (SELECT [IdTypuDokumentu] FROM [wspTypDokumentu] WHERE [Symbol] IN ('FZ','FS', 'KFZ', 'KFS', 'PA', 'ZPA', 'FSZC', 'FZZC', 'FSZK', 'FZZK', 'KFSZ', 'KFZZ', 'FSM', 'DZ', 'FEX', 'FIT', 'FIU', 'FRR', 'KFRR', 'RACH', 'KWNT', 'KWDT', 'KFIT', 'KFEX', 'KFIU', 'KFSP', 'KFKZ', 'KFKS', 'FSO', 'FZO', 'KFSO', 'KFZO', 'KZS', 'KZZ', 'KSM', 'KDZ', 'NK')))
";
                    cmd.Parameters.AddWithValue("@DataWystawienia", DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays));

                    using (var r = cmd.ExecuteReader())
                    {
                        if (r.Read())
                        {
                            podmiotId = Convert.ToInt64(r["IdKontrahenta"]);
                            podmiotTyp = PodmiotTyp.Kontrahent;

                            // Further rows for the same contractor are tolerated; the first row
                            // with a different IdKontrahenta clears the result and stops reading.
                            // For example, rows for contractors 5, 5 and 5 give 5, while 5, 5 and
                            // 8 give null.
                            while (r.Read())
                            {
                                if (podmiotId != Convert.ToInt64(r["IdKontrahenta"]))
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
        /// Same trade-document search as GetKontrahentIdByNumerDokumentuHandlowegoOrNumerKSeF
        /// without the KSeF stage. InsertEDIDokumentFinansowy calls it when no valid KSeF number is
        /// found in the description.
        /// </summary>
        private void GetKontrahentIdByNumerDokumentuHandlowego(SqlConnection conn, SqlTransaction trans, string tytulem, string paymentDetails, out long? podmiotId, out PodmiotTyp podmiotTyp)
        {
            podmiotId = null;
            podmiotTyp = PodmiotTyp.Kontrahent;


            // The exact-title stage runs only for a non-empty title; an empty title goes straight
            // to the fragment stage.
            if ((!podmiotId.HasValue) && (!string.IsNullOrEmpty(tytulem)))
            {
                var cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"
SELECT 
    [IdKontrahenta],
    [IdPlatnika],
    [DataWystawienia],
    [Numer],
    [NumerObcy],
    [WartoscBrutto]
FROM 
    [hanDokumentHandlowy]
WHERE
(  
    ((LEN(Numer)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(Numer,' ',''),'-',''),'/',''),'\',''),'_','') = @nrDokumentu)) OR
    ((LEN(NumerObcy)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(NumerObcy,' ',''),'-',''),'/',''),'\',''),'_','') = @nrDokumentu))
)
AND
    (DataWystawienia >= @DataWystawienia)
AND
    ([IdTypuDokumentu] IN (SELECT [IdTypuDokumentu] FROM [wspTypDokumentu] WHERE [Symbol] IN ('FZ','FS', 'KFZ', 'KFS', 'PA', 'ZPA', 'FSZC', 'FZZC', 'FSZK', 'FZZK', 'KFSZ', 'KFZZ', 'FSM', 'DZ', 'FEX', 'FIT', 'FIU', 'FRR', 'KFRR', 'RACH', 'KWNT', 'KWDT', 'KFIT', 'KFEX', 'KFIU', 'KFSP', 'KFKZ', 'KFKS', 'FSO', 'FZO', 'KFSO', 'KFZO', 'KZS', 'KZZ', 'KSM', 'KDZ', 'NK')))
";
                cmd.Parameters.AddWithValue("@nrDokumentu", StripNumerDokumentuFinansowego(tytulem));
                cmd.Parameters.AddWithValue("@DataWystawienia", DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays));

                using (var r = cmd.ExecuteReader())
                {
                    if (r.Read())
                    {
                        podmiotId = Convert.ToInt64(r["IdKontrahenta"]);
                        podmiotTyp = PodmiotTyp.Kontrahent;

                        // As in the KSeF variant, two matching documents reject the title match
                        // even when they share one contractor.
                        if (r.Read())
                            podmiotId = null;

                    }
                }
            }

            if (!podmiotId.HasValue)
            {
                // Fragments come from paymentDetails, not from the possibly narrowed title. This
                // lets a title that was cut down by the document-format regex still be covered by
                // fragments from the full details.
                var lstNrDok = GetPossibleFragmentsForNumerDokumentu(paymentDetails, false, true);
                if (lstNrDok.Count > 0)
                {
                    var sFrags = string.Join(",", lstNrDok);

                    var cmd = conn.CreateCommand();
                    cmd.Transaction = trans;
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = @"
SELECT 
    [IdKontrahenta],
    [IdPlatnika],
    [DataWystawienia],
    [Numer],
    [NumerObcy],
    [WartoscBrutto]
FROM 
    [hanDokumentHandlowy]
WHERE
(
    ((LEN(Numer)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(Numer,' ',''),'-',''),'/',''),'\',''),'_','') IN (" + sFrags + @")))  OR
    ((LEN(NumerObcy)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(NumerObcy,' ',''),'-',''),'/',''),'\',''),'_','') IN (" + sFrags + @")))
)
AND
    (DataWystawienia >= @DataWystawienia)
AND
    ([IdTypuDokumentu] IN (SELECT [IdTypuDokumentu] FROM [wspTypDokumentu] WHERE [Symbol] IN ('FZ','FS', 'KFZ', 'KFS', 'PA', 'ZPA', 'FSZC', 'FZZC', 'FSZK', 'FZZK', 'KFSZ', 'KFZZ', 'FSM', 'DZ', 'FEX', 'FIT', 'FIU', 'FRR', 'KFRR', 'RACH', 'KWNT', 'KWDT', 'KFIT', 'KFEX', 'KFIU', 'KFSP', 'KFKZ', 'KFKS', 'FSO', 'FZO', 'KFSO', 'KFZO', 'KZS', 'KZZ', 'KSM', 'KDZ', 'NK')))
";
                    cmd.Parameters.AddWithValue("@DataWystawienia", DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays));

                    using (var r = cmd.ExecuteReader())
                    {
                        if (r.Read())
                        {
                            podmiotId = Convert.ToInt64(r["IdKontrahenta"]);
                            podmiotTyp = PodmiotTyp.Kontrahent;

                            // Several documents are accepted only when all of them share one
                            // contractor, so a repeated document number across two contractors
                            // leaves the transaction unidentified.
                            while (r.Read())
                            {
                                if (podmiotId != Convert.ToInt64(r["IdKontrahenta"]))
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
        /// Looks up the contractor of an order in hanZamowienie, limited to the type symbols ZO and
        /// ZD. It first tries an exact match on the stripped title, optionally narrowed by the
        /// FormatZamowienia regex, and then tries fragments from paymentDetails. Uniqueness rules
        /// match the document lookups: the exact stage rejects any second row, while the fragment
        /// stage accepts several rows that share one contractor.
        /// </summary>
        private void GetKontrahentIdByNumerZamowienia(SqlConnection conn, SqlTransaction trans, string tytulem, string paymentDetails, out long? podmiotId, out PodmiotTyp podmiotTyp)
        {
            podmiotId = null;
            podmiotTyp = PodmiotTyp.Kontrahent;

            if (!string.IsNullOrEmpty(tytulem))
            {
                if (!string.IsNullOrEmpty(NotifySettings.FormatZamowienia))
                {
                    // An invalid FormatZamowienia pattern makes Regex.Matches throw, which aborts
                    // the export. Singleline lets '.' in the pattern cross line breaks in the
                    // title.
                    var matches = Regex.Matches(tytulem, NotifySettings.FormatZamowienia, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    // The title is narrowed only when every match has the same text. For example,
                    // 'ZO-15 and ZO-15' gives one distinct value and becomes 'ZO-15', while 'ZO-15
                    // ZO-16' or no match at all keeps the whole title.
                    if (matches.OfType<Match>().Select(m => m.Value).Distinct().Count() == 1)
                    {
                        //rozszerzamy tytuł do fragmentu, który pasuje do formatu zamówienia
                        tytulem = matches[0].Value;
                    }
                }

                var cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"
SELECT 
    [IdKontrahenta],
    [DataWystawienia],
    [Numer],
    [NumerZamowieniaKlienta],
    [WartoscBrutto]
FROM 
    [hanZamowienie]
WHERE
(  
    ((LEN(Numer)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(Numer,' ',''),'-',''),'/',''),'\',''),'_','') = @nrDokumentu)) OR
    ((LEN(NumerZamowieniaKlienta)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(NumerZamowieniaKlienta,' ',''),'-',''),'/',''),'\',''),'_','') = @nrDokumentu))
)
AND
    (DataWystawienia >= @DataWystawienia)
AND
    ([IdTypuDokumentu] IN (SELECT [IdTypuDokumentu] FROM [wspTypDokumentu] WHERE [Symbol] IN ('ZO','ZD')))
";
                // Numer and NumerZamowieniaKlienta are stripped in SQL of the same five separator
                // characters, so StripNumerDokumentuFinansowego must produce the same form for a
                // match.
                cmd.Parameters.AddWithValue("@nrDokumentu", StripNumerDokumentuFinansowego(tytulem));
                cmd.Parameters.AddWithValue("@DataWystawienia", DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays));

                using (var r = cmd.ExecuteReader())
                {
                    if (r.Read())
                    {
                        podmiotId = Convert.ToInt64(r["IdKontrahenta"]);
                        podmiotTyp = PodmiotTyp.Kontrahent;

                        if (r.Read())
                            podmiotId = null;

                    }
                }
            }

            // Fragments are computed even when the exact stage already found a contractor; the
            // query itself runs only when podmiotId is still null and at least one fragment
            // exists.
            var lstNrDok = GetPossibleFragmentsForNumerDokumentu(paymentDetails, false, true);
            if ((!podmiotId.HasValue) && (lstNrDok.Count > 0))
            {
                var sFrags = string.Join(",", lstNrDok);
                var cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"
SELECT 
    [IdKontrahenta],
    [DataWystawienia],
    [Numer],
    [NumerZamowieniaKlienta],
    [WartoscBrutto]
FROM 
    [hanZamowienie]
WHERE
(
    ((LEN(Numer)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(Numer,' ',''),'-',''),'/',''),'\',''),'_','') IN (" + sFrags + @")))  OR
    ((LEN(NumerZamowieniaKlienta)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(NumerZamowieniaKlienta,' ',''),'-',''),'/',''),'\',''),'_','') IN (" + sFrags + @")))
)
AND
    (DataWystawienia >= @DataWystawienia)
AND
    ([IdTypuDokumentu] IN (SELECT [IdTypuDokumentu] FROM [wspTypDokumentu] WHERE [Symbol] IN ('ZO','ZD')))
";
                cmd.Parameters.AddWithValue("@DataWystawienia", DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays));

                using (var r = cmd.ExecuteReader())
                {
                    if (r.Read())
                    {
                        podmiotId = Convert.ToInt64(r["IdKontrahenta"]);
                        podmiotTyp = PodmiotTyp.Kontrahent;

                        while (r.Read())
                        {
                            if (podmiotId != Convert.ToInt64(r["IdKontrahenta"]))
                            {
                                podmiotId = null;
                                break;
                            }

                        }
                    }
                }


            }


        }
        /// <summary>
        /// Searches the Uwagi field of both trade documents and ZO/ZD orders for customIdentifier
        /// as a substring, inside the usual date window. UNION removes duplicate (IdKontrahenta,
        /// Numer) pairs. When rows point to different contractors, the result is cleared and a
        /// toast names the first and the conflicting document number.
        /// </summary>
        private void GetKontrahentIdByCustomIdentifier(SqlConnection conn, SqlTransaction trans, string customIdentifier, out long? podmiotId, out PodmiotTyp podmiotTyp)
        {
            podmiotId = null;
            podmiotTyp = PodmiotTyp.Kontrahent;

            var nrWlasny = "";

            if (!string.IsNullOrEmpty(customIdentifier))
            {
                var cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"
SELECT 
    [IdKontrahenta],
    [Numer]
FROM 
    [hanDokumentHandlowy]
WHERE
(
    [Uwagi] LIKE @Uwagi
)
AND
    (DataWystawienia >= @DataWystawienia)
AND
    ([IdTypuDokumentu] IN (SELECT [IdTypuDokumentu] FROM [wspTypDokumentu] WHERE [Symbol] IN ('FZ','FS', 'KFZ', 'KFS', 'PA', 'ZPA', 'FSZC', 'FZZC', 'FSZK', 'FZZK', 'KFSZ', 'KFZZ', 'FSM', 'DZ', 'FEX', 'FIT', 'FIU', 'FRR', 'KFRR', 'RACH', 'KWNT', 'KWDT', 'KFIT', 'KFEX', 'KFIU', 'KFSP', 'KFKZ', 'KFKS', 'FSO', 'FZO', 'KFSO', 'KFZO', 'KZS', 'KZZ', 'KSM', 'KDZ', 'NK')))

UNION

SELECT 
    [IdKontrahenta],
    [Numer]
FROM 
    [hanZamowienie]
WHERE
(  
    [Uwagi] LIKE @Uwagi
)
AND
    (DataWystawienia >= @DataWystawienia)
AND
    ([IdTypuDokumentu] IN (SELECT [IdTypuDokumentu] FROM [wspTypDokumentu] WHERE [Symbol] IN ('ZO','ZD')))
";
                // The identifier is wrapped in % on both sides. Any % or _ inside it also act as
                // LIKE wildcards, so such characters widen the match.
                cmd.Parameters.AddWithValue("@Uwagi", $"%{customIdentifier}%");
                cmd.Parameters.AddWithValue("@DataWystawienia", DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays));

                using (var r = cmd.ExecuteReader())
                {
                    if (r.Read())
                    {
                        podmiotId = Convert.ToInt64(r["IdKontrahenta"]);
                        podmiotTyp = PodmiotTyp.Kontrahent;
                        // The first row's Numer is kept so the toast can name both documents that
                        // carry the same identifier.
                        nrWlasny = (r["Numer"] as string) ?? "";

                        while (r.Read())
                        {
                            if (podmiotId != Convert.ToInt64(r["IdKontrahenta"]))
                            {
                                podmiotId = null;
                                OnPostToastNotification(new PostToastNotificationEventArgs("", "", null) { Title = GateName, Message = $"Nieunikatowy identyfikator własny w polu opis na dokumentach: {nrWlasny} i {(r["Numer"] as string)}." });
                                break;
                            }
                        }
                    }
                }

            }

        }
        /// <summary>
        /// Extracts candidate NIP fragments from paymentDetails and compares them with
        /// konKontrahent.NIP after removing '-' and spaces. Only non-deleted wspPodmiot rows of the
        /// given type count. Any second row, including a second contractor sharing one NIP, leaves
        /// podmiotId null. Unlike the document lookups, podmiotTyp is an input here.
        /// </summary>
        private void GetKontrahentIdByNIP(SqlConnection conn, SqlTransaction trans, string paymentDetails, PodmiotTyp podmiotTyp, out long? podmiotId)
        {
            podmiotId = null;

            var lst = GetPossibleFragmentsForCompanyNIP(paymentDetails, true);


            if (lst.Count > 0)
            {
                var sFrags = string.Join(",", lst);

                var cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                // The $@ string places sFrags directly in the IN list, so the fragments must
                // already be valid SQL value expressions.
                cmd.CommandText = $@"
SELECT 
    k.[IdKontrahenta],
    p.[IdPodmiotu]
FROM 
    [konKontrahent] k
JOIN 
    [wspPodmiot] p ON (k.[IdKontrahenta] = p.IdPodmiotu) AND (p.[IdTypuPodmiotu] = @IdTypuPodmiotu) AND (p.[CzyUsuniety] = 0)
WHERE 
    (REPLACE(REPLACE(k.[NIP],'-',''),' ','') IN ({sFrags}))
";
                cmd.Parameters.AddWithValue("@IdTypuPodmiotu", podmiotTyp);

                using (var r = cmd.ExecuteReader())
                {
                    if (r.Read())
                    {
                        podmiotId = Convert.ToInt64(r["IdPodmiotu"]);

                        if (r.Read())
                            podmiotId = null;
                    }
                }
            }


        }
        /// <summary>
        /// Matches konKontrahent.AdresEmail against the address with no added wildcards, which
        /// makes it an equality test unless the address itself holds % or _; an '_' in an address
        /// matches any single character. A null or empty email runs no query. More than one
        /// matching entity leaves podmiotId null.
        /// </summary>
        private void GetKontrahentIdByEmail(SqlConnection conn, SqlTransaction trans, string email, PodmiotTyp podmiotTyp, out long? podmiotId)
        {
            podmiotId = null;


            if (!string.IsNullOrEmpty(email))
            {
                var cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = $@"
SELECT 
    k.[IdKontrahenta],
    p.[IdPodmiotu]
FROM 
    [konKontrahent] k
JOIN 
    [wspPodmiot] p ON (k.[IdKontrahenta] = p.IdPodmiotu) AND (p.[IdTypuPodmiotu] = @IdTypuPodmiotu) AND (p.[CzyUsuniety] = 0)
WHERE 
    ([AdresEmail] LIKE @AdresEmail) 
";
                cmd.Parameters.AddWithValue("@IdTypuPodmiotu", podmiotTyp);
                cmd.Parameters.AddWithValue("@AdresEmail", email);

                using (var r = cmd.ExecuteReader())
                {
                    if (r.Read())
                    {
                        podmiotId = Convert.ToInt64(r["IdPodmiotu"]);

                        if (r.Read())
                            podmiotId = null;
                    }
                }
            }
        }
        /// <summary>
        /// Builds LIKE conditions on kolumnaNazwa from partnerName as a coarse SQL filter, then
        /// checks each returned row again in C# with
        /// IsPartnerNameContainsAllFragmentsFromCompanyName. It first searches with the postal code
        /// and, if that gives no unique hit, without it. A second verified row clears the result
        /// and stops reading. kolumnaNazwa must be Nazwa or NazwaKrotka, because only those name
        /// columns are selected.
        /// </summary>
        private void GetKontrahentIdByCompanyName(SqlConnection conn, SqlTransaction trans, string partnerName, string kodPocztowy, string kolumnaNazwa, PodmiotTyp podmiotTyp, out long? podmiotId)
        {
            podmiotId = null;

            var lst = GetPossibleLIKEFragmentsForCompanyName(partnerName, kolumnaNazwa, false);

            if (lst.Count > 0)
            {
                // The conditions are joined with OR, so a row passes SQL if any single fragment
                // matches; precision comes from the C# check below.
                var sFrags = string.Join(" OR ", lst);
                var nazwa = "";


                //filtrujemy kilka spółek o tej samej nazwie z tym samym kodem pocztowym
                if ((!podmiotId.HasValue) && (!string.IsNullOrEmpty(kodPocztowy)))
                {
                    var cmd = conn.CreateCommand();
                    cmd.Transaction = trans;
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = $@"
  SELECT 
    k.[IdKontrahenta],
    k.[Nazwa],
    k.[NazwaKrotka],
    p.[IdPodmiotu]
FROM 
    [konKontrahent] k
JOIN 
    [wspPodmiot] p ON (k.[IdKontrahenta] = p.IdPodmiotu) AND (p.[IdTypuPodmiotu] = @IdTypuPodmiotu) AND (p.[CzyUsuniety] = 0)
JOIN
	[wspAdres] a ON a.IdAdresu = k.IdAdresu
WHERE
	({sFrags}) 
AND 
    (a.[KodPocztowy]=@KodPocztowy) 
";
                    cmd.Parameters.AddWithValue("@IdTypuPodmiotu", podmiotTyp);
                    cmd.Parameters.AddWithValue("@KodPocztowy", kodPocztowy);

                    using (var r = cmd.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            nazwa = (r[kolumnaNazwa] as string) ?? "";
                            // The else belongs to the inner if. Rows failing the name check are
                            // skipped without touching podmiotId, and only verified rows can set
                            // or clear it.
                            if (IsPartnerNameContainsAllFragmentsFromCompanyName(partnerName, nazwa))
                                if (podmiotId.HasValue)
                                {
                                    podmiotId = null;
                                    break;
                                }
                                else
                                    podmiotId = Convert.ToInt64(r["IdPodmiotu"]);
                        }
                    }

                }

                //filtrujemy kilka spółek o tej samej nazwie (bez kodu pocztowego)
                if (!podmiotId.HasValue)
                {
                    var cmd = conn.CreateCommand();
                    cmd.Transaction = trans;
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = $@"
  SELECT 
    k.[IdKontrahenta],
    k.[Nazwa],
    k.[NazwaKrotka],
    p.[IdPodmiotu]
FROM 
    [konKontrahent] k
JOIN 
    [wspPodmiot] p ON (k.[IdKontrahenta] = p.IdPodmiotu) AND (p.[IdTypuPodmiotu] = @IdTypuPodmiotu) AND (p.[CzyUsuniety] = 0)
JOIN
	[wspAdres] a ON a.IdAdresu = k.IdAdresu
WHERE
	({sFrags}) 
";
                    cmd.Parameters.AddWithValue("@IdTypuPodmiotu", podmiotTyp);

                    using (var r = cmd.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            nazwa = (r[kolumnaNazwa] as string) ?? "";
                            if (IsPartnerNameContainsAllFragmentsFromCompanyName(partnerName, nazwa))
                                if (podmiotId.HasValue)
                                {
                                    podmiotId = null;
                                    break;
                                }
                                else
                                    podmiotId = Convert.ToInt64(r["IdPodmiotu"]);
                        }

                    }

                }


            }


        }
        /// <summary>
        /// Matches konKontrahent.Nazwa against four patterns: imie followed by nazwiskoPo or by
        /// nazwiskoPrzed, in both orders. For example, imie 'I' and nazwiskoPo 'P' give '%I P%' and
        /// '%P I%'. An empty surname turns a pattern into '%I %', which matches any name containing
        /// 'I' followed by a space. The postal-code query runs first; any second row rejects the
        /// match, with no further name check in C#.
        /// </summary>
        private void GetKontrahentIdByPersonalData(SqlConnection conn, SqlTransaction trans, string imie, string nazwiskoPo, string nazwiskoPrzed, string kodPocztowy, PodmiotTyp podmiotTyp, out long? podmiotId)
        {
            podmiotId = null;

            // One command variable serves both stages; each stage creates a fresh command before
            // assigning it.
            SqlCommand cmd = null;

            if ((!podmiotId.HasValue) && (!string.IsNullOrEmpty(kodPocztowy)))
            {
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = $@"
  SELECT 
    k.[IdKontrahenta],
    k.[Nazwa],
    p.[IdPodmiotu]
FROM 
    [konKontrahent] k
JOIN 
    [wspPodmiot] p ON (k.[IdKontrahenta] = p.IdPodmiotu) AND (p.[IdTypuPodmiotu] = @IdTypuPodmiotu) AND (p.[CzyUsuniety] = 0)
JOIN
	[wspAdres] a ON a.IdAdresu = k.IdAdresu
WHERE
	(  (k.[Nazwa] LIKE @ImieNazwisko) OR (k.[Nazwa] LIKE @NazwiskoImie) OR (k.[Nazwa] LIKE @ImieNazwisko2) OR (k.[Nazwa] LIKE @NazwiskoImie2)  ) 
AND 
    (a.[KodPocztowy]=@KodPocztowy) 
";
                cmd.Parameters.AddWithValue("@IdTypuPodmiotu", podmiotTyp);
                cmd.Parameters.AddWithValue("@ImieNazwisko", "%" + imie + " " + nazwiskoPo + "%");
                cmd.Parameters.AddWithValue("@NazwiskoImie", "%" + nazwiskoPo + " " + imie + "%");
                cmd.Parameters.AddWithValue("@ImieNazwisko2", "%" + imie + " " + nazwiskoPrzed + "%");
                cmd.Parameters.AddWithValue("@NazwiskoImie2", "%" + nazwiskoPrzed + " " + imie + "%");
                cmd.Parameters.AddWithValue("@KodPocztowy", kodPocztowy);

                // The first row sets the id and any second row clears it, so only exactly one
                // matching contractor is accepted.
                using (var r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        if (podmiotId.HasValue)
                        {
                            podmiotId = null;
                            break;
                        }
                        else
                            podmiotId = Convert.ToInt64(r["IdPodmiotu"]);
                    }
                }
            }

            if (!podmiotId.HasValue)
            {
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = $@"
  SELECT 
    k.[IdKontrahenta],
    k.[Nazwa],
    p.[IdPodmiotu]
FROM 
    [konKontrahent] k
JOIN 
    [wspPodmiot] p ON (k.[IdKontrahenta] = p.IdPodmiotu) AND (p.[IdTypuPodmiotu] = @IdTypuPodmiotu) AND (p.[CzyUsuniety] = 0)
JOIN
	[wspAdres] a ON a.IdAdresu = k.IdAdresu
WHERE
	(  (k.[Nazwa] LIKE @ImieNazwisko) OR (k.[Nazwa] LIKE @NazwiskoImie) OR (k.[Nazwa] LIKE @ImieNazwisko2) OR (k.[Nazwa] LIKE @NazwiskoImie2)  ) 
";
                cmd.Parameters.AddWithValue("@IdTypuPodmiotu", podmiotTyp);
                cmd.Parameters.AddWithValue("@ImieNazwisko", "%" + imie + " " + nazwiskoPo + "%");
                cmd.Parameters.AddWithValue("@NazwiskoImie", "%" + nazwiskoPo + " " + imie + "%");
                cmd.Parameters.AddWithValue("@ImieNazwisko2", "%" + imie + " " + nazwiskoPrzed + "%");
                cmd.Parameters.AddWithValue("@NazwiskoImie2", "%" + nazwiskoPrzed + " " + imie + "%");

                using (var r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        if (podmiotId.HasValue)
                        {
                            podmiotId = null;
                            break;
                        }
                        else
                            podmiotId = Convert.ToInt64(r["IdPodmiotu"]);
                    }
                }
            }

        }

        /// <summary>
        /// Identifies the counterparty and inserts one ediDokumentFinansowy row inside trans. The
        /// order of the checks sets priority: account mapping, partner account, personal data, full
        /// name, short name, NIP, e-mail, trade document or KSeF number, order number and custom
        /// identifier. Each later step runs only while podmiotId is null, so the first unique match
        /// wins. Text fields are truncated to fixed lengths before insert.
        /// </summary>
        private void InsertEDIDokumentFinansowy(SqlConnection conn, SqlTransaction trans, string numerWyciagu, ITransaction.ITransaction transaction)
        {
            long? podmiotId = null;
            var podmiotTyp = PodmiotTyp.Kontrahent;



            var sPodmiotNazwa = transaction.TransactionPartnerName ?? "";
            // When the partner has no ordinary account number, the virtual account number is used
            // both for the lookup and for PodmiotRachunekBankowy.
            var sPodmiotRachunek = transaction.TransactionPartnerAccountNo ?? "";
            if (string.IsNullOrEmpty(sPodmiotRachunek))
                sPodmiotRachunek = transaction.TransactionPartnerAccountNoVirtual ?? "";

            var sMapowanieNrRachunkuPracownicy = "";
            var sMapowanieNrRachunkuKontrahenci = "";
            // Account mapping is tried before, and independently of, IdentifyByAccountNumber. The
            // contractor account it yields is looked up as a Kontrahent account.
            if (GetPodmiotByAccountMapping(transaction, NotifySettings.ContractorAccountMapping, out sMapowanieNrRachunkuKontrahenci, out sMapowanieNrRachunkuPracownicy))
            {
                GetKontrahentIdByAccountNumber(conn, trans, sMapowanieNrRachunkuKontrahenci, PodmiotTyp.Kontrahent, out podmiotId);
                if (podmiotId.HasValue)
                    podmiotTyp = PodmiotTyp.Kontrahent;

            }

            if ((!podmiotId.HasValue) && (NotifySettings.IdentifyByAccountNumber))
            {
                GetKontrahentIdByAccountNumber(conn, trans, sPodmiotRachunek, PodmiotTyp.Kontrahent, out podmiotId);
                if (podmiotId.HasValue)
                    podmiotTyp = PodmiotTyp.Kontrahent;

            }

            if ((!podmiotId.HasValue) && (NotifySettings.IdentifyByPersonalData))
            {
                var sOsobaFizyczna_NazwiskoPrzed = "";
                var sOsobaFizyczna_NazwiskoPo = "";
                var sOsobaFizyczna_Imie = "";
                var sOsobaFizyczna_KodPocztowy = "";
                // When GetOsobaFizycznaData cannot extract personal data from
                // TransactionDescription, the personal-data lookup is skipped entirely.
                if (GetOsobaFizycznaData(transaction.TransactionDescription, out sOsobaFizyczna_NazwiskoPrzed, out sOsobaFizyczna_NazwiskoPo, out sOsobaFizyczna_Imie, out sOsobaFizyczna_KodPocztowy))
                {
                    GetKontrahentIdByPersonalData(conn, trans, sOsobaFizyczna_Imie, sOsobaFizyczna_NazwiskoPo, sOsobaFizyczna_NazwiskoPrzed, sOsobaFizyczna_KodPocztowy, PodmiotTyp.Kontrahent, out podmiotId);
                    if (podmiotId.HasValue)
                        podmiotTyp = PodmiotTyp.Kontrahent;
                }
            }

            if ((!podmiotId.HasValue) && (NotifySettings.IdentifyByCompanyName))
            {
                // The postal code comes from the single-line description, while the name comes
                // from GetPartnerName. An empty code makes GetKontrahentIdByCompanyName skip
                // straight to its name-only query.
                var kodPocztowy = GetKodPocztowy(transaction.GetSingleLineDescription());
                GetKontrahentIdByCompanyName(conn, trans, transaction.GetPartnerName() ?? "", kodPocztowy, "Nazwa", PodmiotTyp.Kontrahent, out podmiotId);
                if (podmiotId.HasValue)
                    podmiotTyp = PodmiotTyp.Kontrahent;
            }

            if ((!podmiotId.HasValue) && (NotifySettings.IdentifyByCompanyNameShort))
            {
                // Same search as above, run against NazwaKrotka instead of Nazwa, and tried only
                // when the full-name search left no unique match.
                var kodPocztowy = GetKodPocztowy(transaction.GetSingleLineDescription());
                GetKontrahentIdByCompanyName(conn, trans, transaction.GetPartnerName() ?? "", kodPocztowy, "NazwaKrotka", PodmiotTyp.Kontrahent, out podmiotId);
                if (podmiotId.HasValue)
                    podmiotTyp = PodmiotTyp.Kontrahent;
            }

            if ((!podmiotId.HasValue) && (NotifySettings.IdentifyByNIP))
            {
                GetKontrahentIdByNIP(conn, trans, transaction.TransactionPaymentDetails ?? "", PodmiotTyp.Kontrahent, out podmiotId);
                if (podmiotId.HasValue)
                    podmiotTyp = PodmiotTyp.Kontrahent;
            }

            if ((!podmiotId.HasValue) && (NotifySettings.IdentifyByEmail))
            {
                // GetEmail parses the single-line description; a null or empty result makes
                // GetKontrahentIdByEmail return without querying.
                var email = GetEmail(transaction.GetSingleLineDescription());
                GetKontrahentIdByEmail(conn, trans, email, PodmiotTyp.Kontrahent, out podmiotId);
                if (podmiotId.HasValue)
                    podmiotTyp = PodmiotTyp.Kontrahent;
            }

            // tytulem is shared by the document and order stages. If the document-format regex
            // narrows it below, the order stage receives the narrowed text.
            var tytulem = transaction.GetPaymentDetails();

            if ((!podmiotId.HasValue) && (NotifySettings.IdentifyByDokumentFinansowy))
            {
                if (!string.IsNullOrEmpty(NotifySettings.FormatDokumentuHandlowego))
                {
                    var matches = Regex.Matches(tytulem, NotifySettings.FormatDokumentuHandlowego, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    // The title is replaced only when all regex matches have identical text; with
                    // several different matches or none, the full payment details stay in use.
                    if (matches.OfType<Match>().Select(m => m.Value).Distinct().Count() == 1)
                    {
                        //rozszerzamy tytuł do fragmentu, który pasuje do formatu dokumentu
                        tytulem = matches[0].Value;
                    }
                }

                var sNumerKSeF = "";
                // A valid KSeF number found in TransactionDescription selects the variant that
                // tries that number before the title and fragment stages.
                var isNumerKSeF = IsValidNumerKSeF(transaction.TransactionDescription, out sNumerKSeF);

                var paymentDetails = transaction.TransactionPaymentDetails ?? "";

                if (!isNumerKSeF)
                    GetKontrahentIdByNumerDokumentuHandlowego(conn, trans, tytulem, paymentDetails, out podmiotId, out podmiotTyp);
                else
                    GetKontrahentIdByNumerDokumentuHandlowegoOrNumerKSeF(conn, trans, sNumerKSeF, tytulem, paymentDetails, out podmiotId, out podmiotTyp);
                if (podmiotId.HasValue)
                    podmiotTyp = PodmiotTyp.Kontrahent;
            }

            if ((!podmiotId.HasValue) && (NotifySettings.IdentifyByNumerZamowienia))
            {
                GetKontrahentIdByNumerZamowienia(conn, trans, tytulem, transaction.TransactionPaymentDetails ?? "", out podmiotId, out podmiotTyp);
                if (podmiotId.HasValue)
                    podmiotTyp = PodmiotTyp.Kontrahent;
            }


            // Requires both the flag and a non-empty CustomIdentifierFormat, and runs only when
            // GetCustomIdentifier extracts a non-empty value.
            if ((!podmiotId.HasValue) && (NotifySettings.IdentifyByCustomIdentifier) && (!string.IsNullOrEmpty(NotifySettings.CustomIdentifierFormat)))
            {
                var customIdentifier = GetCustomIdentifier(transaction, NotifySettings.CustomIdentifierFormat);
                if (!string.IsNullOrEmpty(customIdentifier))
                {
                    GetKontrahentIdByCustomIdentifier(conn, trans, customIdentifier, out podmiotId, out podmiotTyp);
                }
            }


            // With ImportOnlyPaymentDetails, Tytulem holds the payment details, or the full
            // description when those are empty. Otherwise it holds the whole single-line
            // description.
            var sTreServiceTytulem = transaction.TransactionPaymentDetails ?? "";
            if (NotifySettings.ImportOnlyPaymentDetails)
            {
                if (string.IsNullOrEmpty(sTreServiceTytulem))
                    sTreServiceTytulem = transaction.TransactionDescription ?? "";
            }
            else
                sTreServiceTytulem = transaction.GetSingleLineDescription() ?? "";

            // PodmiotDane starts as the single-line description with the virtual account and the
            // title text removed. When Tytulem is the whole description and no virtual account was
            // removed first, the Replace leaves an empty string.
            var sTreServicePodmiotDane = transaction.GetSingleLineDescription();


            if (!string.IsNullOrEmpty(transaction.TransactionPartnerAccountNoVirtual))
                sTreServicePodmiotDane = sTreServicePodmiotDane.Replace(transaction.TransactionPartnerAccountNoVirtual, "");

            if (!string.IsNullOrEmpty(sTreServiceTytulem))
                sTreServicePodmiotDane = sTreServicePodmiotDane.Replace(sTreServiceTytulem, "");

            var cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandType = System.Data.CommandType.Text;
            // Most columns get fixed empty or NULL values. SELECT SCOPE_IDENTITY in the same batch
            // returns the identity created by this INSERT within this scope.
            cmd.CommandText = @"

INSERT INTO [ediDokumentFinansowy]
           ([Status]
           ,[RodzajOperacji]
           ,[DataKsiegowania]
           ,[DataOperacji]
           ,[Uwagi]
           ,[Waluta]
           ,[PodmiotDane]
           ,[PodmiotNIP]
           ,[PodmiotNazwa]
           ,[PodmiotUlicaLokal]
           ,[PodmiotMiejscowosc]
           ,[PodmiotKodPocztowy]
           ,[PodmiotKraj]
           ,[PodmiotRachunekBankowy]
           ,[Wartosc]
           ,[DokumentDoRozliczenia]
           ,[Tytulem]
           ,[FormatWyciagu]
           ,[DaneTekstowe]
           ,[DataImportu]
           ,[IdPodmiotu]
           ,[IdTypuPodmiotu]
           ,[IdUzytkownika]
           ,[IdTypuDokumentu]
           ,[IdKasy]
           ,[IdDokumentuFinansowego]
           ,[Komunikat]
           ,[IdDefinicji]
           ,[NumerWyciagu]
           ,[Kierunek]
           ,[RodzajOperacjiSwift]
           ,[KodOperacji]
           ,[DataWaluty]
           ,[NumerOperacjiBanku]
           ,[NumerOperacjiKlienta]
           ,[WyciagRachunekBankowy]
           ,[Odrzucony])
     VALUES
           (NULL
           ,@RodzajOperacji
           ,@DataKsiegowania
           ,@DataOperacji
           ,N''
           ,''
           ,@PodmiotDane
           ,''
           ,@PodmiotNazwa
           ,N''
           ,N''
           ,N''
           ,N''
           ,@PodmiotRachunekBankowy
           ,@Wartosc
           ,''
           ,@Tytulem
           ,''
           ,@DaneTekstowe
           ,@DataImportu
           ,@IdPodmiotu
           ,@IdTypuPodmiotu
           ,NULL
           ,NULL
           ,NULL
           ,NULL
           ,''
           ,@IdDefinicji
           ,@NumerWyciagu
           ,@Kierunek
           ,''
           ,''
           ,NULL
           ,@NumerOperacjiBanku
           ,''
           ,@WyciagRachunekBankowy
           ,0)

SELECT SCOPE_IDENTITY();

";
            // Each text value is cut to its column length: 50 for RodzajOperacji, NumerWyciagu and
            // NumerOperacjiBanku, 200 for PodmiotDane, PodmiotNazwa and Tytulem, and 35 for the
            // account. A 60-character type keeps its first 50 characters.
            cmd.Parameters.AddWithValue("@RodzajOperacji", (transaction.TransactionType.Length > 50 ? transaction.TransactionType.Substring(0, 50) : transaction.TransactionType));
            cmd.Parameters.AddWithValue("@DataKsiegowania", transaction.TransactionBookingDate.Date);
            cmd.Parameters.AddWithValue("@DataOperacji", transaction.TransactionOperationDate.Date);
            cmd.Parameters.AddWithValue("@PodmiotDane", (sTreServicePodmiotDane.Length > 200 ? sTreServicePodmiotDane.Substring(0, 200) : sTreServicePodmiotDane));
            cmd.Parameters.AddWithValue("@PodmiotNazwa", (sPodmiotNazwa.Length > 200 ? sPodmiotNazwa.Substring(0, 200) : sPodmiotNazwa));
            // The amount is stored without sign, and direction goes to Kierunek: -120.50 is
            // written as Wartosc 120.50 with Kierunek 0, and 0 or more as Kierunek 1.
            cmd.Parameters.AddWithValue("@Wartosc", Math.Abs(transaction.TransactionAmount));
            cmd.Parameters.AddWithValue("@Tytulem", (sTreServiceTytulem.Length > 200 ? sTreServiceTytulem.Substring(0, 200) : sTreServiceTytulem));
            cmd.Parameters.AddWithValue("@DaneTekstowe", (transaction.GetSingleLineDescription() ?? ""));
            // DataImportu is the current date, independent of the date used for the statement
            // number.
            cmd.Parameters.AddWithValue("@DataImportu", DateTime.Today);
            // IdPodmiotu and IdTypuPodmiotu are set together or both left NULL, so a type is never
            // stored without an entity.
            if (podmiotId.HasValue)
            {
                cmd.Parameters.AddWithValue("@IdPodmiotu", podmiotId.Value);
                cmd.Parameters.AddWithValue("@IdTypuPodmiotu", (int)podmiotTyp);
            }
            else
            {
                cmd.Parameters.AddWithValue("@IdPodmiotu", DBNull.Value);
                cmd.Parameters.AddWithValue("@IdTypuPodmiotu", DBNull.Value);
            }
            cmd.Parameters.AddWithValue("@IdDefinicji", DBNull.Value);
            cmd.Parameters.AddWithValue("@NumerWyciagu", (numerWyciagu.Length > 50 ? numerWyciagu.Substring(0, 50) : numerWyciagu));
            cmd.Parameters.AddWithValue("@Kierunek", transaction.TransactionAmount >= 0 ? 1 : 0);
            cmd.Parameters.AddWithValue("@NumerOperacjiBanku", (transaction.TransactionRefNumber.Length > 50 ? transaction.TransactionRefNumber.Substring(0, 50) : transaction.TransactionRefNumber));
            // ?? falls back to _a.AccountNumber only when ImportAccountNo is null, not when it is
            // an empty string; this value is not truncated.
            cmd.Parameters.AddWithValue("@WyciagRachunekBankowy", (NotifySettings.ImportAccountNo ?? _a.AccountNumber));
            cmd.Parameters.AddWithValue("@PodmiotRachunekBankowy", (sPodmiotRachunek.Length > 35 ? sPodmiotRachunek.Substring(0, 35) : sPodmiotRachunek));

            // ExecuteScalar runs the INSERT and SCOPE_IDENTITY batch; the returned identity is
            // assigned to r.
            var r = cmd.ExecuteScalar();
        }

        /// <summary>
        /// Returns the highest WersjaProduktu recorded for the module in sysHistoriaAktualizacji,
        /// or an empty string when MAX yields NULL. It runs without a transaction on the connection
        /// it is given.
        /// </summary>
        private string GetDBVersion(SqlConnection conn)
        {
            var cmd = conn.CreateCommand();
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = @"
SELECT 
    Max(WersjaProduktu) AS WersjaProduktu
FROM
    [sysHistoriaAktualizacji]
WHERE 
    Modul = 'SELTENIX.ERP.Sys'
";

            var requiredVer = (cmd.ExecuteScalar() as string) ?? "";

            return (requiredVer);
        }
        /// <summary>
        /// Checks the database version on its own connection, which closes before the export
        /// starts. It then drains the queue on a second connection with one committed
        /// SqlTransaction per transaction. A failure stops the loop and rethrows, leaving the
        /// failed transaction and everything after it in the queue.
        /// </summary>
        protected override void PerformSendNotifyImplementation()
        {
            {
                using (var conn = new SqlConnection(GetConnectionString()))
                {
                    conn.Open();

                    var ver = GetDBVersion(conn);
                    // Accepted versions have a major part below 7, or major 7 with minor 0: '6.5'
                    // and '7.0.3' pass, '7.1' and '8.0' are rejected. An empty string makes
                    // int.Parse throw a FormatException, and a plain '7' with no minor part makes
                    // verParts[1] throw IndexOutOfRangeException.
                    var verParts = ver.Split(new[] { "." }, StringSplitOptions.None);
                    if (int.Parse(verParts[0]) > 7)
                        ThrowUnknownDatabaseVersion(ver.ToString());
                    else if ((int.Parse(verParts[0]) == 7) && (int.Parse(verParts[1]) > 0))
                        ThrowUnknownDatabaseVersion(ver.ToString());
                }
            }

            using (var conn = new SqlConnection(GetConnectionString()))
            {
                conn.Open();

                SqlTransaction trans = null;

                int liczbaDodanychOperacji = 0;

                // Peek leaves the transaction queued until its row is committed, so a failed
                // insert stays at the head of the queue for the next run.
                while (queue.Count > 0)
                {
                    var t = queue.Peek();

                    var dImport = DateTime.Today;

                    // Type 0 uses today's date, or the booking date when ImportOnTransactionDate
                    // is set. Type 1 uses the last day of the booking month, so a booking in a
                    // 28-day month gives day 28 of that month. Any other value uses the booking
                    // date.
                    if (NotifySettings.BankStatementType == 0)
                    {
                        if (NotifySettings.ImportOnTransactionDate)
                            dImport = t.TransactionBookingDate.Date;
                    }
                    else if (NotifySettings.BankStatementType == 1)
                    {
                        var days = DateTime.DaysInMonth(t.TransactionBookingDate.Year, t.TransactionBookingDate.Month);
                        dImport = new DateTime(t.TransactionBookingDate.Year, t.TransactionBookingDate.Month, days);
                    }
                    else
                        dImport = t.TransactionBookingDate.Date;


                    // The statement number is derived from dImport and the BankStatementNumber
                    // setting, so all transactions mapped to the same date get the same number.
                    var sNrWyciagu = FormatujNumerWyciagu(dImport, NotifySettings.BankStatementNumber);
                    try
                    {
                        trans = conn.BeginTransaction();
                        InsertEDIDokumentFinansowy(conn, trans, sNrWyciagu, t);
                        trans.Commit();
                        // Clearing trans after Commit stops the catch block from trying to roll
                        // back a committed transaction.
                        trans = null;
                        queue.Dequeue();
                        liczbaDodanychOperacji++;
                        // Runs after commit and dequeue. If it throws, trans is already null, so
                        // the row stays committed and out of the queue, and the exception is
                        // rethrown.
                        UpdateTransactionGroupAndStatusAndNote(t, NotifySettings.AssignStatusNameAfterImport, NotifySettings.AssignGroupNameAfterImport, null);
                    }
                    catch (Exception)
                    {
                        // A rollback failure is reported as a toast only. The bare throw below
                        // still rethrows the original insert exception with its stack trace.
                        try
                        {
                            if (trans != null)
                                trans.Rollback();
                        }
                        catch (Exception y)
                        {
                            OnPostToastNotification(new PostToastNotificationEventArgs("", "", null) { Title = GateName, Message = "Nieudana próba wycofania operacji: " + y.Message });
                        }
                        throw;
                    }

                }

                // Reached only when the whole queue was drained without an exception, so the
                // remaining count shown is normally zero.
                OnPostToastNotification(new PostToastNotificationEventArgs("", "", null) { Title = GateName, Message = $"Eksport zakończony.\r\nIlość zapisanych operacji: {liczbaDodanychOperacji}.\r\nW kolejce: {queue.Count}." });

            }

        }
        /// <summary>
        /// Explicit interface event that forwards subscriptions to the base class event, so
        /// handlers added through INotify.INotify receive events the base class raises.
        /// </summary>
        event INotify.Events.ExceptionOccurredEventHandler INotify.INotify.ExceptionOccurred
        {
            add { base.ExceptionOccurred += value; }
            remove { base.ExceptionOccurred -= value; }
        }
        /// <summary>
        /// Same forwarding for toast notifications; handlers added here receive the toasts this
        /// class raises through OnPostToastNotification.
        /// </summary>
        event INotify.Events.PostToastNotificationEventHandler INotify.INotify.PostToastNotification
        {
            add { base.PostToastNotification += value; }
            remove { base.PostToastNotification -= value; }
        }
    }
}
