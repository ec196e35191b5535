/*
 * Exports queued bank transactions into a Firebird database as statement positions. Each position
 * hangs under a statement header that is found or created per bank account, statement date and
 * statement number. AddTransaction filters what enters the queue by the sign of the amount.
 * PerformSendNotifyImplementation checks the schema version, resolves the target bank account into
 * _statementAccountId, then drains the queue one item at a time, each item in its own database
 * transaction. For each position, a chain of lookups, each switched on or off in NotifySettings,
 * tries to identify the contractor, and the first lookup that yields an id ends the chain. Every
 * connection string is built from NotifySettings, so the settings must be filled before any
 * database method runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ITransaction;
using ITransaction.Extensions;
using INotify;
using INotify.StatementExportNotify;
using INotify.Events;
using System.Linq.Expressions;
using System.Security.Cryptography;
using System.Data;
using System.Data.Common;
using FirebirdSql.Data;
using FirebirdSql.Data.FirebirdClient;
using IAccount;
using Firebird = FirebirdSql.Data.FirebirdClient;

namespace dorvaRel
{
    /// <summary>
    /// Implements all four INotify levels on top of StatementExportNotifyBase; the explicit event
    /// implementations at the end forward INotify subscriptions to the base class events.
    /// </summary>
    public class NotifyRALVENIXSystem : StatementExportNotifyBase, INotify.INotify4, INotify.INotify3, INotify.INotify2, INotify.INotify
    {
        #region private 

        /// <summary>
        /// Named integer codes for document kinds; the values are not consecutive, so each name is
        /// pinned to its explicit number and reordering the members changes nothing.
        /// </summary>
        private enum TypKwitu
        {
            Paragon = 1,
            FakturaFakturaUproszczona = 3,
            FakturaExportowa = 8,
            FakturaWDT = 9,
            FakturaWew = 18,
            NotaObciazeniowa = 22
        }

        /// <summary>
        /// Bank account id resolved by GetStatementAccount, which resets it to null on each call.
        /// The export loop reads it with .Value, so GetStatementAccount must succeed before any
        /// position is inserted.
        /// </summary>
        private int? _statementAccountId = null;
        #endregion
        /// <summary>
        /// Starts with a fresh NotifySettings instance so that every member reading the settings
        /// has an object to work with before any configuration is applied.
        /// </summary>
        public NotifyRALVENIXSystem() : base()
        {
            NotifySettings = new NotifySettings();
        }

        #region INotify
        /// <summary>
        /// Used as the message box caption, the toast title and the prefix of error texts, so
        /// changing it changes all user-visible messages.
        /// </summary>
        public override string GateName { get { return "Eksport wyciągów do RALVENIX System"; } }

        public override string GateVer
        {
            get
            {
                return "6.8";
            }
        }
        #endregion

        #region INotify3
        /// <summary>
        /// Holds every option this class reads: connection data, which identification steps run,
        /// statement numbering and type, the currency table pattern and the post-import status and
        /// group. Configure hands this instance to the settings form.
        /// </summary>
        public NotifySettings NotifySettings { get; set; }

        /// <summary>
        /// Filters by sign before queueing: an amount of zero or more counts as a credit, a
        /// negative amount as a debit. Example: with ImportCreditTransactions off, an amount of
        /// 0.00 is dropped as a credit, while -12.50 reaches base.AddTransaction as long as
        /// ImportDebitTransactions is on.
        /// </summary>
        public override void AddTransaction(ITransaction.ITransaction t)
        {
            if (this.NotifySettings.ImportCreditTransactions == false && t.TransactionAmount >= 0)
            {
                return;
            }
            if (this.NotifySettings.ImportDebitTransactions == false && t.TransactionAmount < 0)
            {
                return;
            }
            base.AddTransaction(t);
        }

        /// <summary>
        /// Shows the settings form modally and disposes it when it closes; the argument o is not
        /// used.
        /// </summary>
        public override void Configure(object o)
        {
            using (FormNotifySettings frm = new FormNotifySettings(this))
            {
                frm.ShowDialog();
            }
        }
        #endregion


        /// <summary>
        /// Builds the Firebird connection string from NotifySettings.DatabaseConnectivity. Every
        /// method that opens its own connection or is given one goes through this builder.
        /// </summary>
        protected override string GetConnectionString()
        {
            Firebird.FbConnectionStringBuilder connBuilder = new Firebird.FbConnectionStringBuilder();
            // Host may carry a port after a colon. Example: "srv:3051" gives DataSource "srv" and
            // Port 3051, while "srv" alone keeps the builder's default port. A non-numeric port
            // makes int.Parse throw, and any parts after a second colon are ignored.
            string[] parts = this.NotifySettings.DatabaseConnectivity.Host.Split(new string[] { ":" }, StringSplitOptions.None);
            connBuilder.DataSource = parts[0];
            if(parts.Length > 1)
            {
                connBuilder.Port = int.Parse(parts[1]);
            }
            connBuilder.Database = this.NotifySettings.DatabaseConnectivity.Database;
            // An empty login or password is replaced by fixed default credentials; only the empty
            // string triggers this, so a null value is passed through unchanged.
            connBuilder.UserID = ((this.NotifySettings.DatabaseConnectivity.UserLogin == "") ? "SYSDBA" : this.NotifySettings.DatabaseConnectivity.UserLogin ); ;
            connBuilder.Password = ((this.NotifySettings.DatabaseConnectivity.UserPassword == "") ? "masterkey" : this.NotifySettings.DatabaseConnectivity.UserPassword);
            return connBuilder.ConnectionString;
        }


        #region Public 

        /// <summary>
        /// Opens a connection and runs a count on the statement header table, so success proves
        /// both that the server is reachable and that the table exists. Any exception is shown in a
        /// message box instead of being rethrown, which leaves the caller with just false.
        /// </summary>
        public bool TestConnectivity()
        {
            try
            {
                using (Firebird.FbConnection conn = new Firebird.FbConnection(GetConnectionString()))
                {
                    conn.Open();
                    Firebird.FbCommand command = conn.CreateCommand();
                    command.CommandText = "SELECT COUNT(*) FROM \"@WYCIAGI_WYCIAG\"";
                    command.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception e)
            {
                MsgBox(GateName + ": Błąd połączenia z bazą danych:\r\n" + e.Message);
            }
            return false;
        }

        /// <summary>
        /// Shows an OK box with an information icon and no owner window, using GateName as the
        /// caption.
        /// </summary>
        public void MsgBox(string msg)
        {
            System.Windows.Forms.MessageBox.Show(null, msg, GateName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
        }

        #endregion

        #region Private 


        /// <summary>
        /// MAX(VV) na maksymalna zgodna wersja systemu RALVENIX
        /// </summary>
        private int GetDBVersion()
        {
            // Opens its own connection, separate from the export connection.
            // PerformSendNotifyImplementation refuses any value above 568.
            int retVal = 0;
            using (Firebird.FbConnection conn = new Firebird.FbConnection(GetConnectionString()))
            {
                conn.Open();
                Firebird.FbCommand command = conn.CreateCommand();
                command.CommandType = CommandType.Text;
                command.CommandText = @"
SELECT 
    MAX(VV)
FROM 
    IRST
";
                retVal = Convert.ToInt32(command.ExecuteScalar());
            }

            return retVal;
        }

        /// <summary>
        /// Returns the id of the matched contractor-account row and sets kontrahentId to the
        /// contractor that owns it. Both stay null when the number is empty or nothing matches.
        /// Only visible contractors are considered, and when several accounts match, the first row
        /// read wins.
        /// </summary>
        private int? GetKontrahentIdByAccountNumber(Firebird.FbConnection conn, Firebird.FbTransaction trans, string numerRachunku, out int? kontrahentId)
        {
            kontrahentId = null;
            int? retVal = null;
            if (!string.IsNullOrEmpty(numerRachunku))
            {
                Firebird.FbCommand command = conn.CreateCommand();
                command.Transaction = trans;
                command.CommandType = CommandType.Text;
                // Stored account numbers are compared with spaces and dashes removed and case
                // ignored. The parameter starts with % and has no trailing wildcard, so the stored
                // number has to end with the normalised input, which makes this a suffix match.
                command.CommandText = @"
SELECT 
    a.IDSIKONTRKONTA,
    a.IDSIKONTR
FROM 
    SIKONTRKONTA a
INNER JOIN
    SIKONTR k
ON
    (a.IDSIKONTR = k.IDSIKONTR)
WHERE
    (UPPER(REPLACE(REPLACE(a.KONTO,' ',''),'-','')) LIKE UPPER(@NumerBezSeparatorow)) 
AND
    (k.WIDOCZNY = 1)
";
                // The input is cut to 254 characters before it is normalised by
                // NumberRachunkuBezSeparatorowIPL.
                numerRachunku = (numerRachunku.Length > 254) ? numerRachunku.Substring(0, 254) : numerRachunku;
                command.Parameters.AddWithValue("@NumerBezSeparatorow", "%"+NumberRachunkuBezSeparatorowIPL(numerRachunku));
                using (Firebird.FbDataReader r = command.ExecuteReader())
                {
                    if (r.Read())
                    {
                        retVal = Convert.ToInt32(r["IDSIKONTRKONTA"]);
                        kontrahentId = Convert.ToInt32(r["IDSIKONTR"]);
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Runs up to three lookups over sales documents dated within the last
        /// IdentifyMaxPeriodInDays days. Each lookup runs only while kontrahentId is still null.
        /// The first matches the KSeF number on the document header, the second matches the
        /// normalised document number against the title, and the third matches any fragment taken
        /// from paymentDetails.
        /// </summary>
        private void GetKontrahentIdByNumerDokumentuOrNumerKSeF(Firebird.FbConnection conn, Firebird.FbTransaction trans, string numerKSeF, string tytulem, string paymentDetails, out int? kontrahentId)
        {
            kontrahentId = null;

            if ((kontrahentId.HasValue == false) && (string.IsNullOrEmpty(numerKSeF) == false))
            {
                Firebird.FbCommand command = conn.CreateCommand();
                command.Transaction = trans;
                command.CommandType = CommandType.Text;
                // Documents whose header has an empty KSeF number are excluded, and the comparison
                // ignores case.
                command.CommandText = @"
SELECT 
    k.IDSIKONTR,
    d.NUMER
FROM 
    KWITY d 
INNER JOIN NAGLOWEK n
    ON n.IDNAGLOWEK = d.IDNAGLOWEK
INNER JOIN WYD w 
    ON d.IDKWITY=w.IDKWITY
INNER JOIN SIKONTR k 
    ON w.INDEKSKONTR=k.INDEKSKONTR
WHERE
    ((CHAR_LENGTH(n.NUMER_KSEF)>0) AND (UPPER(n.NUMER_KSEF)) = UPPER(@numerKSeF)) 
AND
    (d.DATA >= @DATA)
";
                command.Parameters.AddWithValue("@numerKSeF", numerKSeF);
                // Example of the cutoff: run on the 20th of a month with IdentifyMaxPeriodInDays
                // set to 10, documents dated on or after the 10th qualify. DateTime.Today carries
                // no time part, so the whole cutoff day counts.
                command.Parameters.AddWithValue("@DATA", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));
                using (Firebird.FbDataReader r = command.ExecuteReader())
                {
                    // A second row makes the result ambiguous and clears the id, whether or not
                    // both rows belong to the same contractor.
                    if (r.Read())
                    {
                        kontrahentId = Convert.ToInt32(r["IDSIKONTR"]);
                        if (r.Read())
                        {
                            kontrahentId = null;
                        }
                    }
                }
            }

            if ((kontrahentId.HasValue == false) && (string.IsNullOrEmpty(tytulem) == false))
            {
                Firebird.FbCommand command = conn.CreateCommand();
                command.Transaction = trans;
                command.CommandType = CommandType.Text;
                // The stored number is upper-cased and stripped of spaces, '-', '/', '\' and '_'
                // before it is compared. The parameter is only upper-cased on the SQL side, so a
                // match needs StripNumerDokumentuFinansowego to return text already free of those
                // characters. Example: a stored "fv-12/03_a" is compared as "FV1203A".
                command.CommandText = @"
SELECT 
    k.IDSIKONTR,
    d.NUMER
FROM 
    KWITY d 
INNER JOIN WYD w 
    ON d.IDKWITY=w.IDKWITY
INNER JOIN SIKONTR k 
    ON w.INDEKSKONTR=k.INDEKSKONTR
WHERE
    ((CHAR_LENGTH(d.NUMER)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(UPPER(d.NUMER),' ',''),'-',''),'/',''),'\',''),'_','') = UPPER(@nrDokumentu))) 
AND
    (d.DATA >= @DATA)
";
                // The title is cut to 50 characters before it is stripped.
                command.Parameters.AddWithValue("@nrDokumentu", StripNumerDokumentuFinansowego( (tytulem.Length > 50) ? tytulem.Substring(0, 50) : tytulem ));
                command.Parameters.AddWithValue("@DATA", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));
                using (Firebird.FbDataReader r = command.ExecuteReader())
                {
                    if (r.Read())
                    {
                        kontrahentId = Convert.ToInt32(r["IDSIKONTR"]);
                        if (r.Read())
                        {
                            kontrahentId = null;
                        }
                    }
                }
            }


            if (kontrahentId.HasValue == false)
            {
                // Each fragment goes into the SQL text unchanged as an item of the IN list, so
                // every fragment has to be a complete SQL literal. An empty list skips this
                // lookup.
                List<string> possibleNumerDokumentuFragments = GetPossibleFragmentsForNumerDokumentu(paymentDetails, true, true);
                if (possibleNumerDokumentuFragments.Count > 0)
                {
                    string strNrDokumentowWhereIn = string.Join(",", possibleNumerDokumentuFragments);
                    Firebird.FbCommand command = conn.CreateCommand();
                    command.Transaction = trans;
                    command.CommandType = CommandType.Text;
                    command.CommandText = @"
SELECT 
    k.IDSIKONTR,
    d.NUMER
FROM 
    KWITY d 
INNER JOIN WYD w 
    ON d.IDKWITY=w.IDKWITY
INNER JOIN SIKONTR k 
    ON w.INDEKSKONTR=k.INDEKSKONTR
WHERE
    ((CHAR_LENGTH(d.NUMER)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(UPPER(d.NUMER),' ',''),'-',''),'/',''),'\',''),'_','') IN (" + strNrDokumentowWhereIn + @")))  
AND
    (d.DATA >= @DATA)
";
                    command.Parameters.AddWithValue("@DATA", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));
                    using (Firebird.FbDataReader r = command.ExecuteReader())
                    {
                        // Unlike the first two lookups, several rows are accepted here as long as
                        // they all carry the same contractor. The first row with a different
                        // contractor clears the id and returns at once.
                        if (r.Read())
                        {
                            kontrahentId = Convert.ToInt32(r["IDSIKONTR"]);
                            while (r.Read())
                            {
                                if (kontrahentId != Convert.ToInt32(r["IDSIKONTR"]))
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
        /// Runs the same title and fragment lookups as GetKontrahentIdByNumerDokumentuOrNumerKSeF,
        /// without the KSeF step. InsertWyciagPozycjaWyciagu uses it when the description holds no
        /// valid KSeF number.
        /// </summary>
        private void GetKontrahentIdByNumerDokumentu(Firebird.FbConnection conn, Firebird.FbTransaction trans, string tytulem, string paymentDetails, out int? kontrahentId)
        {
            kontrahentId = null;

            if ((kontrahentId.HasValue == false) && (string.IsNullOrEmpty(tytulem) == false))
            {
                Firebird.FbCommand command = conn.CreateCommand();
                command.Transaction = trans;
                command.CommandType = CommandType.Text;
                command.CommandText = @"
SELECT 
    k.IDSIKONTR,
    d.NUMER
FROM 
    KWITY d 
INNER JOIN WYD w 
    ON d.IDKWITY=w.IDKWITY
INNER JOIN SIKONTR k 
    ON w.INDEKSKONTR=k.INDEKSKONTR
WHERE
    ((CHAR_LENGTH(d.NUMER)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(UPPER(d.NUMER),' ',''),'-',''),'/',''),'\',''),'_','') = UPPER(@nrDokumentu))) 
AND
    (d.DATA >= @DATA)
";
                // Same limits as the KSeF variant: the title is cut to 50 characters, then
                // stripped, and only documents within the configured period qualify.
                command.Parameters.AddWithValue("@nrDokumentu", StripNumerDokumentuFinansowego((tytulem.Length > 50) ? tytulem.Substring(0, 50) : tytulem));
                command.Parameters.AddWithValue("@DATA", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));
                using (Firebird.FbDataReader r = command.ExecuteReader())
                {
                    if (r.Read())
                    {
                        kontrahentId = Convert.ToInt32(r["IDSIKONTR"]);
                        // Two matching documents clear the id even when they share one contractor;
                        // this differs from the fragment lookup below, which tolerates duplicates
                        // of one contractor.
                        if (r.Read())
                        {
                            kontrahentId = null;
                        }
                    }
                }
            }


            if (kontrahentId.HasValue == false)
            {
                // Runs only when the title gave no unique match. The fragments are spliced into
                // the IN list exactly as returned.
                List<string> possibleNumerDokumentuFragments = GetPossibleFragmentsForNumerDokumentu(paymentDetails, true, true);
                if (possibleNumerDokumentuFragments.Count > 0)
                {
                    string strNrDokumentowWhereIn = string.Join(",", possibleNumerDokumentuFragments);
                    Firebird.FbCommand command = conn.CreateCommand();
                    command.Transaction = trans;
                    command.CommandType = CommandType.Text;
                    command.CommandText = @"
SELECT 
    k.IDSIKONTR,
    d.NUMER
FROM 
    KWITY d 
INNER JOIN WYD w 
    ON d.IDKWITY=w.IDKWITY
INNER JOIN SIKONTR k 
    ON w.INDEKSKONTR=k.INDEKSKONTR
WHERE
    ((CHAR_LENGTH(d.NUMER)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(UPPER(d.NUMER),' ',''),'-',''),'/',''),'\',''),'_','') IN (" + strNrDokumentowWhereIn + @")))  
AND
    (d.DATA >= @DATA)
";
                    command.Parameters.AddWithValue("@DATA", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));
                    using (Firebird.FbDataReader r = command.ExecuteReader())
                    {
                        if (r.Read())
                        {
                            // The first contractor found is kept only if every further row agrees
                            // with it.
                            kontrahentId = Convert.ToInt32(r["IDSIKONTR"]);
                            while (r.Read())
                            {
                                if (kontrahentId != Convert.ToInt32(r["IDSIKONTR"]))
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
        /// Matches orders instead of sales documents, using the same normalisation and date window.
        /// The title is tried first and must hit exactly one order. After that, fragments from
        /// paymentDetails may match several orders, provided they all belong to one contractor.
        /// </summary>
        private void GetKontrahentIdByNumerZamowienia(Firebird.FbConnection conn, Firebird.FbTransaction trans, string tytulem, string paymentDetails, out int? kontrahentId)
        {
            kontrahentId = null;
            if (string.IsNullOrEmpty(tytulem) == false)
            {
                Firebird.FbCommand command = conn.CreateCommand();
                command.Transaction = trans;
                command.CommandType = CommandType.Text;
                command.CommandText = @"
SELECT 
    k.IDSIKONTR,
    d.NUMER, 
    d.UWAGI
FROM 
    ZAMOWIENIA d 
INNER JOIN 
    SIKONTR k 
ON 
    d.INDEKSKONTR=k.INDEKSKONTR
WHERE
    ((CHAR_LENGTH(d.NUMER)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(UPPER(d.NUMER),' ',''),'-',''),'/',''),'\',''),'_','') = UPPER(@nrDokumentu)))
AND
    (DATA >= @DATA)
";
                // The title is cut to 50 characters and stripped exactly as in the document
                // lookups, so the normalisation rule is shared across all of them.
                command.Parameters.AddWithValue("@nrDokumentu", StripNumerDokumentuFinansowego((tytulem.Length > 50) ? tytulem.Substring(0, 50) : tytulem));
                command.Parameters.AddWithValue("@DATA", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));
                using (Firebird.FbDataReader r = command.ExecuteReader())
                {
                    if (r.Read())
                    {
                        kontrahentId = Convert.ToInt32(r["IDSIKONTR"]);
                        if (r.Read())
                        {
                            kontrahentId = null;
                        }
                    }

                }
            }

            // The fragment list is built even when the title already matched; it is only used
            // while kontrahentId is still null.
            List<string> possibleNumerDokumentuFragments = GetPossibleFragmentsForNumerDokumentu(paymentDetails, true, true);
            if ((kontrahentId.HasValue == false) && (possibleNumerDokumentuFragments.Count > 0))
            {
                string strNrDokumentowWhereIn = string.Join(",", possibleNumerDokumentuFragments);
                Firebird.FbCommand command = conn.CreateCommand();
                command.Transaction = trans;
                command.CommandType = CommandType.Text;
                command.CommandText = @"
SELECT 
    k.IDSIKONTR,
    d.NUMER, 
    d.UWAGI
FROM 
    ZAMOWIENIA d 
INNER JOIN 
    SIKONTR k 
ON 
    d.INDEKSKONTR=k.INDEKSKONTR
WHERE
    ((CHAR_LENGTH(d.NUMER)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(UPPER(d.NUMER),' ',''),'-',''),'/',''),'\',''),'_','') IN (" + strNrDokumentowWhereIn + @")))
AND
    (DATA >= @DATA)
";
                command.Parameters.AddWithValue("@DATA", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));
                using (Firebird.FbDataReader r = command.ExecuteReader())
                {
                    if (r.Read())
                    {
                        // Any row whose contractor differs from the first row's contractor clears
                        // the id and ends the method.
                        kontrahentId = Convert.ToInt32(r["IDSIKONTR"]);
                        while (r.Read())
                        {
                            if (kontrahentId != Convert.ToInt32(r["IDSIKONTR"]))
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
        /// Searches document remarks (UWAGI) within the date window. podmiotId is set when every
        /// matching document belongs to one contractor. numerPelny receives the first document's
        /// number, and numerObcy is never filled, so it stays empty.
        /// </summary>
        private void GetKontrahentIdByCustomIdentifier(Firebird.FbConnection conn, Firebird.FbTransaction trans, string customIdentifier, out int? podmiotId, out string numerPelny, out string numerObcy)
        {
            podmiotId = null;
            numerPelny = "";
            numerObcy = "";
            if (string.IsNullOrEmpty(customIdentifier) == false)
            {
                Firebird.FbCommand command = conn.CreateCommand();
                command.Transaction = trans;
                command.CommandType = CommandType.Text;
                // The identifier is wrapped in % on both sides and sent as a VarChar of length
                // 1000. It therefore matches any remark that contains it anywhere, with case
                // ignored.
                command.CommandText = @"
SELECT 
    k.IDSIKONTR,
    d.NUMER
FROM 
    KWITY d 
INNER JOIN WYD w 
    ON d.IDKWITY=w.IDKWITY
INNER JOIN SIKONTR k 
    ON w.INDEKSKONTR=k.INDEKSKONTR
WHERE
    (UPPER(d.UWAGI) LIKE UPPER(@UWAGI))
AND
    (d.DATA >= @DATA)
";
                ((Firebird.FbParameter)command.Parameters.Add("@UWAGI", Firebird.FbDbType.VarChar, 1000)).Value = "%" + customIdentifier + "%";
                command.Parameters.AddWithValue("@DATA", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));

                using (Firebird.FbDataReader r = command.ExecuteReader())
                {
                    if (r.Read())
                    {
                        podmiotId = Convert.ToInt32(r["IDSIKONTR"]);
                        numerPelny = (r["NUMER"] as string) ?? "";
                        while (r.Read())
                        {
                            if (podmiotId != Convert.ToInt32(r["IDSIKONTR"]))
                            {
                                podmiotId = null;
                                // On a conflict a toast names the first document and the first
                                // document with a different contractor; numerPelny still holds the
                                // first document's number when the method returns.
                                PostToastNotificationEventArgs postToastNotificationEventArgs = new PostToastNotificationEventArgs("", "", null);
                                postToastNotificationEventArgs.Title = this.GateName;
                                postToastNotificationEventArgs.Message = "Nieunikatowy identyfikator własny w polu opis na dokumentach: " + numerPelny + " i " + ((r["NUMER"] as string) ?? "") + ".";
                                base.OnPostToastNotification(postToastNotificationEventArgs);
                                return;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Metoda sprawdza, czy w bazie danych w tabeli kontrahanów znajduje sie jedno unikatowe odwzorowanie dla podanej nazwy firmy - oraz kodu pocztowego - wysyłającej/odbierającej transfer
        /// </summary>
        /// <param name="kolumnaNazwa">NAZWAKONTR/NAZWASKROCONA</param>
        private void GetKontrahentIdByCompanyName(Firebird.FbConnection conn, Firebird.FbTransaction trans, string partnerName, string kodPocztowy, string kolumnaNazwa, out int? kontrahentId)
        {
            // kolumnaNazwa selects which name column both the LIKE fragments and the per-row check
            // read. The fragments are joined with OR into the WHERE text as returned by
            // GetPossibleLIKEFragmentsForCompanyName, and no fragments means no lookup at all.
            kontrahentId = null;

            List<string> possibleLIKEFragments = GetPossibleLIKEFragmentsForCompanyName(partnerName, kolumnaNazwa, true);
            if (possibleLIKEFragments.Count > 0)
            {
                string strWherePartnerName = string.Join(" OR ", possibleLIKEFragments);

                // Pierwsza szansa na rozpoznanie. Tylko w kontrahentach o dokładnie takim samym kodzie pocztowym jak podany
                // Nie dopuszczamy przypisania do wielu kontrahentów z tym samym kodem pocztowym i nazwą
                string guessedPartner = "";
                if ((kontrahentId.HasValue == false) && (string.IsNullOrEmpty(kodPocztowy) == false))
                {
                    Firebird.FbCommand command = conn.CreateCommand();
                    command.Transaction = trans;
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = @"
SELECT
    IDSIKONTR, 
    NAZWAKONTR, 
    NAZWASKROCONA,
    KODMIASTAKONTR 
FROM
	SIKONTR
WHERE 
    (" + strWherePartnerName + @") 
AND 
    (KODMIASTAKONTR = @KODMIASTAKONTR)
AND
    (WIDOCZNY = 1)
";
                    command.Parameters.AddWithValue("@KODMIASTAKONTR", kodPocztowy);
                    using (Firebird.FbDataReader r = command.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            guessedPartner = (string)r[kolumnaNazwa] ?? "";
                            // The LIKE filter is loose, so each returned row is confirmed with
                            // IsPartnerNameContainsAllFragmentsFromCompanyName. Example: if two
                            // confirmed rows share the postal code, the id is cleared here. The
                            // second pass then runs without the postal code, sees the same two
                            // rows and also ends with null.
                            if (IsPartnerNameContainsAllFragmentsFromCompanyName(partnerName, guessedPartner))
                            {
                                if (kontrahentId.HasValue)
                                {
                                    kontrahentId = null;
                                    break;
                                }
                                kontrahentId = Convert.ToInt32(r["IDSIKONTR"]);
                            }
                        }
                    }
                }

                // Druga szansa na rozpoznanie
                // Nie dopuszczamy przypisania do wielu kontrahentów z tą samą nazwą
                if (kontrahentId.HasValue == false)
                {
                    Firebird.FbCommand command = conn.CreateCommand();
                    command.Transaction = trans;
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = @"
SELECT
    IDSIKONTR, 
    NAZWAKONTR, 
    NAZWASKROCONA,
    KODMIASTAKONTR 
FROM
	SIKONTR
WHERE 
    (" + strWherePartnerName + @") 
AND
    (WIDOCZNY = 1)
";
                    using (Firebird.FbDataReader r = command.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            guessedPartner = (string)r[kolumnaNazwa] ?? "";

                            // A second confirmed row clears the id and stops the loop, so only a
                            // single confirmed contractor is returned.
                            if (IsPartnerNameContainsAllFragmentsFromCompanyName(partnerName, guessedPartner))
                            {
                                if (kontrahentId.HasValue)
                                {
                                    kontrahentId = null;
                                    break;
                                }
                                kontrahentId = Convert.ToInt32(r["IDSIKONTR"]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks for visible contractors whose full name contains the first name and a surname in
        /// either order, trying both surnames. Exactly one row counts as a match. If the first
        /// search finds nothing or finds several rows and a postal code is known, the same search
        /// is repeated restricted to that code.
        /// </summary>
        private void GetKontrahentIdByPersonalData(Firebird.FbConnection conn, Firebird.FbTransaction trans, string imie, string nazwiskoPo, string nazwiskoPrzed, string kodPocztowy, out int? kontrahentId)
        {
            kontrahentId = null;

            Firebird.FbCommand command = conn.CreateCommand();
            command.Transaction = trans;
            command.CommandType = System.Data.CommandType.Text;
            command.CommandText = @"
SELECT
	IDSIKONTR,
	NAZWAKONTR,
	KODMIASTAKONTR
FROM
	SIKONTR
WHERE 
    (  (UPPER(NAZWAKONTR) LIKE UPPER(@ImieNazwisko)) OR (UPPER(NAZWAKONTR) LIKE UPPER(@NazwiskoImie)) OR (UPPER(NAZWAKONTR) LIKE UPPER(@ImieNazwisko2)) OR (UPPER(NAZWAKONTR) LIKE UPPER(@NazwiskoImie2))  ) 
AND
    (WIDOCZNY = 1)
";
            // Example with first name "I" and surnames "P" (nazwiskoPo) and "Q" (nazwiskoPrzed):
            // the patterns are "%I P%", "%P I%", "%I Q%" and "%Q I%". An empty surname reduces a
            // pair to "%I %" and "% I%".
            command.Parameters.AddWithValue("@ImieNazwisko", "%" + imie + " " + nazwiskoPo + "%");
            command.Parameters.AddWithValue("@NazwiskoImie", "%" + nazwiskoPo + " " + imie + "%");
            command.Parameters.AddWithValue("@ImieNazwisko2", "%" + imie + " " + nazwiskoPrzed + "%");
            command.Parameters.AddWithValue("@NazwiskoImie2", "%" + nazwiskoPrzed + " " + imie + "%");
            using (Firebird.FbDataReader r = command.ExecuteReader())
            {
                if (r.Read())
                {
                    kontrahentId = Convert.ToInt32(r["IDSIKONTR"]);
                    if (r.Read())
                    {
                        kontrahentId = null;
                    }
                }
            }

            // The narrowed search also runs when the first search was ambiguous, because ambiguity
            // leaves kontrahentId null just like no match.
            if (kontrahentId.HasValue == false)
            {
                if (string.IsNullOrEmpty(kodPocztowy) == false)
                {
                    command = conn.CreateCommand();
                    command.Transaction = trans;
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = @"
SELECT
	IDSIKONTR,
	NAZWAKONTR,
	KODMIASTAKONTR
FROM
	SIKONTR
WHERE 
    (  (UPPER(NAZWAKONTR) LIKE UPPER(@ImieNazwisko)) OR (UPPER(NAZWAKONTR) LIKE UPPER(@NazwiskoImie)) OR (UPPER(NAZWAKONTR) LIKE UPPER(@ImieNazwisko2)) OR (UPPER(NAZWAKONTR) LIKE UPPER(@NazwiskoImie2))  ) 
AND
    (KODMIASTAKONTR=@KODMIASTAKONTR)
AND
    (WIDOCZNY = 1)

";
                    command.Parameters.AddWithValue("@ImieNazwisko", "%" + imie + " " + nazwiskoPo + "%");
                    command.Parameters.AddWithValue("@NazwiskoImie", "%" + nazwiskoPo + " " + imie + "%");
                    command.Parameters.AddWithValue("@ImieNazwisko2", "%" + imie + " " + nazwiskoPrzed + "%");
                    command.Parameters.AddWithValue("@NazwiskoImie2", "%" + nazwiskoPrzed + " " + imie + "%");
                    command.Parameters.AddWithValue("@KODMIASTAKONTR", kodPocztowy);
                    using (Firebird.FbDataReader r = command.ExecuteReader())
                    {
                        if (r.Read())
                        {
                            kontrahentId = Convert.ToInt32(r["IDSIKONTR"]);
                            if (r.Read())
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
        /// Extracts NIP candidates from paymentDetails and compares them with stored NIP values
        /// after dashes and spaces are removed. The candidates are placed into the IN list through
        /// string.Format as returned, and exactly one visible contractor must match.
        /// </summary>
        private void GetKontrahentIdByNIP(Firebird.FbConnection conn, Firebird.FbTransaction trans, string paymentDetails, out int? kontrahentId)
        {
            kontrahentId = null;
            List<string> possibleNIPFragments = GetPossibleFragmentsForCompanyNIP(paymentDetails, true);
            if (possibleNIPFragments.Count > 0)
            {
                string strNIPWhereIn = string.Join(",", possibleNIPFragments);
                Firebird.FbCommand command = conn.CreateCommand();
                command.Transaction = trans;
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = string.Format(@"
SELECT
	IDSIKONTR,
	NIPKONTR
FROM
	SIKONTR
WHERE 
    (REPLACE(REPLACE(NIPKONTR,'-',''),' ','') IN ({0})) 
AND
    (WIDOCZNY = 1)
", strNIPWhereIn);
                using (Firebird.FbDataReader r = command.ExecuteReader())
                {
                    if (r.Read())
                    {
                        kontrahentId = Convert.ToInt32(r["IDSIKONTR"]);
                        if (r.Read())
                        {
                            kontrahentId = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The address is used as the LIKE pattern with no wildcards added, so it must equal the
        /// whole stored EMAIL apart from case. Any % or _ inside the address still acts as a
        /// wildcard.
        /// </summary>
        private void GetKontrahentIdByEmail(Firebird.FbConnection conn, Firebird.FbTransaction trans, string email, out int? kontrahentId)
        {
            kontrahentId = null;
            if (string.IsNullOrEmpty(email) == false)
            {
                Firebird.FbCommand command = conn.CreateCommand();
                command.Transaction = trans;
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = @"
SELECT
	IDSIKONTR,
	EMAIL
FROM
	SIKONTR
WHERE 
    (UPPER(EMAIL) LIKE UPPER(@EMAIL)) 
AND
    (WIDOCZNY = 1)
";
                command.Parameters.AddWithValue("@EMAIL", email);
                using (Firebird.FbDataReader r = command.ExecuteReader())
                {
                    if (r.Read())
                    {
                        kontrahentId = Convert.ToInt32(r["IDSIKONTR"]);
                        if (r.Read())
                        {
                            kontrahentId = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the contractor's INDEKSKONTR code, or an empty string when the id has no row or
        /// the column is null.
        /// </summary>
        private string GetKontrahentIndeksByKontrahentId(Firebird.FbConnection conn, Firebird.FbTransaction trans, int kontrahentId)
        {
            string retVal = "";
            Firebird.FbCommand command = conn.CreateCommand();
            command.Transaction = trans;
            command.CommandType = System.Data.CommandType.Text;
            command.CommandText = @"
SELECT 
    a.INDEKSKONTR
FROM 
    SIKONTR a
WHERE
    a.IDSIKONTR = @IDSIKONTR
";
            command.Parameters.AddWithValue("@IDSIKONTR", kontrahentId);
            using (Firebird.FbDataReader r = command.ExecuteReader())
            {
                if (r.Read())
                {
                    retVal = (r["INDEKSKONTR"] as string ?? "");
                }
            }
            return retVal;
        }

        /// <summary>
        /// Takes the symbol of the operation type whose name equals the given text exactly, limited
        /// to MODUL 2; the result is empty when no such type exists or its symbol is null.
        /// </summary>
        private string GetTypOperacjiSymbol(Firebird.FbConnection conn, Firebird.FbTransaction trans, string typOperacjiNazwa)
        {
            string retVal = "";
            Firebird.FbCommand command = conn.CreateCommand();
            command.Transaction = trans;
            command.CommandType = System.Data.CommandType.Text;
            command.CommandText = @"
SELECT SYMBOL FROM ""@FIK_TYPYOPERACJI"" WHERE NAZWA = @NAZWA AND MODUL = 2;
";
            command.Parameters.AddWithValue("@NAZWA", typOperacjiNazwa);
            using (Firebird.FbDataReader r = command.ExecuteReader())
            {
                if (r.Read())
                {
                    retVal = (r["SYMBOL"] as string ?? "");
                }
            }
            return retVal;
        }

        /// <summary>
        /// Reuses the operation type of the newest earlier position, the one with the highest
        /// IDPOZYCJE, that has the same contractor name and account and a non-empty type. Both
        /// values are compared exactly, after the same truncation applied on insert.
        /// </summary>
        private string GetTypOperacjiSymbolByKontrahent(Firebird.FbConnection conn, Firebird.FbTransaction trans, string nazwaKontrahenta, string kontoKontrahenta)
        {
            string retVal = "";
            Firebird.FbCommand command = conn.CreateCommand();
            command.Transaction = trans;
            command.CommandType = System.Data.CommandType.Text;
            command.CommandText = @"
SELECT FIRST 1 
    TYPOPERACJI 
FROM 
    ""@WYCIAGI_WYC_POZ"" 
WHERE 
    (NAZWA_KONTRAHENTA = @NAZWA_KONTRAHENTA) 
AND 
    (KONTO_KONTRAHENTA = @KONTO_KONTRAHENTA)
AND
    (TYPOPERACJI <> '')
ORDER BY 
    IDPOZYCJE DESC
";
            command.Parameters.AddWithValue("@NAZWA_KONTRAHENTA", nazwaKontrahenta);
            command.Parameters.AddWithValue("@KONTO_KONTRAHENTA", kontoKontrahenta);
            using (Firebird.FbDataReader r = command.ExecuteReader())
            {
                if (r.Read())
                {
                    retVal = (r["TYPOPERACJI"] as string ?? "");
                }
            }
            return retVal;
        }

        /// <summary>
        /// Opens its own connection, resolves the target bank account by number and currency, and
        /// caches the id in _statementAccountId. It throws when no number can be found or no
        /// account matches.
        /// </summary>
        private int GetStatementAccount()
        {
            _statementAccountId = null;
            using (Firebird.FbConnection conn = new Firebird.FbConnection(GetConnectionString()))
            {
                conn.Open();
                Firebird.FbCommand command = conn.CreateCommand();
                command.CommandType = CommandType.Text;
                // The number may match either the KONTO column or the IBAN column, and the
                // currency symbol must match exactly. When several accounts match, the first row
                // read is used.
                command.CommandText = @"
SELECT
a.IDKONTABANKOWE 
FROM ""KONTABANKOWE"" a 
JOIN ""WALUTY"" w 
ON a.IDWALUTY = w.IDWALUTY WHERE
    ((a.KONTO  = @numerRachunku) OR (a.IBAN = @numerRachunku)) AND
    (w.SYMBOL = @walutaSymbol)
   
";
                // An empty ImportAccountNo is filled from _a.AccountNumber and written back into
                // the settings. It stays there for later calls, including the header insert in
                // GetWyciagId.
                if (string.IsNullOrEmpty(this.NotifySettings.ImportAccountNo) == true)
                {
                    this.NotifySettings.ImportAccountNo = _a.AccountNumber;
                }
                if (string.IsNullOrEmpty(this.NotifySettings.ImportAccountNo) == true)
                {
                    throw new Exception("Skonfiguruj numer rachunku docelowego w ustawieniach pluginu.");
                }
                string numerRachunku = this.NotifySettings.ImportAccountNo;
                // The symbol is upper-cased here, so the WALUTY symbols must be stored upper-case
                // to match.
                string walutaSymbol = _a.AccountCurrency.ToUpper();
                command.Parameters.AddWithValue("@walutaSymbol", walutaSymbol);
                command.Parameters.AddWithValue("@numerRachunku", numerRachunku);
                using (Firebird.FbDataReader r = command.ExecuteReader())
                {
                    if (r.Read())
                    {
                        _statementAccountId = Convert.ToInt32(r["IDKONTABANKOWE"]);
                    }
                }
                if (_statementAccountId.HasValue == false)
                {
                    throw new Exception("Brak pasującej definicji aktywnego rachunku " + _a.AccountCurrency + " o numerze "+numerRachunku+" w bazie programu.");
                }
            }
            return _statementAccountId.Value;
        }

        /// <summary>
        /// Finds the statement header for this account, number and date, or inserts a new one with
        /// IMPORTOWANY 0 and a null IDNAGLOWEK. It runs inside the caller's transaction, so a
        /// failed position also rolls back a header that was created for it.
        /// </summary>
        private int GetWyciagId(Firebird.FbConnection conn, Firebird.FbTransaction trans, int statementAccountId, DateTime dataWyciagu, string numerWyciagu)
        {
            // Only the date part is used, so every transaction mapped to the same statement date
            // and number shares one header.
            DateTime dataDo = dataWyciagu.Date;

            Firebird.FbCommand command = conn.CreateCommand();
            command.Transaction = trans;
            command.CommandType = System.Data.CommandType.Text;
            command.CommandText = @"
SELECT 
a.IDWYCIAG, 
a.NUMER_RACHUNKU, 
a.NUMER_WYCIAGU, 
a.IDKONTO, 
a.DATA, 
a.IMPORTOWANY, 
a.IDNAGLOWEK
FROM ""@WYCIAGI_WYCIAG"" a
WHERE
(a.NUMER_WYCIAGU = @NUMER_WYCIAGU) AND
(a.IDKONTO = @IDKONTO) AND
(a.DATA = @OkresTo)
";
            command.Parameters.AddWithValue("@NUMER_WYCIAGU", numerWyciagu);
            command.Parameters.AddWithValue("@IDKONTO", statementAccountId);
            command.Parameters.AddWithValue("@OkresTo", dataDo);

            int? retVal = null;
            using (Firebird.FbDataReader r = command.ExecuteReader())
            {
                if (r.Read())
                {
                    // When duplicate headers exist, the first row read is used.
                    retVal = Convert.ToInt32(r["IDWYCIAG"]);
                }
            }
            if (retVal.HasValue == false)
            {
                command = conn.CreateCommand();
                command.Transaction = trans;
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = @"
INSERT INTO ""@WYCIAGI_WYCIAG"" 
(
IDWYCIAG, 
NUMER_RACHUNKU, 
NUMER_WYCIAGU, 
IDKONTO, 
DATA, 
IMPORTOWANY, 
IDNAGLOWEK
)
VALUES
(
@IDWYCIAG,
@NUMER_RACHUNKU,
@NUMER_WYCIAGU,
@IDKONTO,
@DATA,
0,
@IDNAGLOWEK
)
RETURNING IDWYCIAG
";
                // IDWYCIAG is sent as null, so the key comes from the database side of the insert
                // rather than from this code.
                command.Parameters.AddWithValue("@IDWYCIAG", DBNull.Value);
                command.Parameters.AddWithValue("@NUMER_RACHUNKU", this.NotifySettings.ImportAccountNo);
                command.Parameters.AddWithValue("@NUMER_WYCIAGU", numerWyciagu);
                command.Parameters.AddWithValue("@IDKONTO", statementAccountId);
                command.Parameters.AddWithValue("@DATA", dataDo);
                command.Parameters.AddWithValue("@IDNAGLOWEK", DBNull.Value);
                // The id assigned to the new row is returned by the insert itself.
                retVal = Convert.ToInt32(command.ExecuteScalar());
            }

            return retVal.Value;
        }

        /// <summary>
        /// Pobiera kurs waluty z bazy danych
        /// </summary>
        private decimal? PobierzKursWaluty(Firebird.FbConnection conn, Firebird.FbTransaction trans, string numerTabeli, string symbolWaluty, DateTime dataWaluty)
        {
            // Reads the rate for the currency symbol from the rate table identified by both its
            // number and its rate date. The result is null when no row matches.
            decimal? retVal = null;

            Firebird.FbCommand command = conn.CreateCommand();
            command.Transaction = trans;
            command.CommandType = System.Data.CommandType.Text;
            command.CommandText = @"
SELECT 
    a.KURS
FROM 
    WALUTYKURSY a
WHERE
    a.IDWALUTY = (SELECT IDWALUTY FROM WALUTY WHERE SYMBOL = @SYMBOL) 
AND
    a.IDWALUTYTAB = (SELECT IDWALUTYTAB FROM WALUTYTAB WHERE (NUMERTAB = @NUMERTAB) AND (DATAKURSU = @DATAKURSU))
";
            command.Parameters.AddWithValue("@NUMERTAB", numerTabeli);
            // Only the date part is compared, so the time of the booking date never affects the
            // lookup.
            command.Parameters.AddWithValue("@DATAKURSU", dataWaluty.Date);
            command.Parameters.AddWithValue("@SYMBOL", symbolWaluty);
            using (Firebird.FbDataReader r = command.ExecuteReader())
            {
                if (r.Read())
                {
                    retVal = Convert.ToDecimal(r["KURS"]);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Identifies the contractor, then chooses the title, name, account, operation type and
        /// exchange rate, and inserts one position row under wyciagId. It runs inside the caller's
        /// transaction, and any exception here aborts that transaction.
        /// </summary>
        private void InsertWyciagPozycjaWyciagu(Firebird.FbConnection conn, Firebird.FbTransaction trans, int wyciagId, DateTime dtWyciagu, ITransaction.ITransaction transaction)
        {
            // Falls back to the virtual account number when the partner account is null or empty;
            // the result is never null.
            string contractorAccountNo = transaction.TransactionPartnerAccountNo ?? "";
            if (string.IsNullOrEmpty(contractorAccountNo))
            {
                contractorAccountNo = transaction.TransactionPartnerAccountNoVirtual ?? "";
            }

            string opis = transaction.GetPaymentDetails();

            int? kontrahentId = null;
            string sikontrkonto_Konto = "";
            string sikontrkonto_Nazwa = "";
            // A configured account mapping is tried first, and the mapped account is then looked
            // up like a bank account number.
            if (base.GetPodmiotByAccountMapping(transaction, this.NotifySettings.ContractorAccountMapping, out sikontrkonto_Konto, out sikontrkonto_Nazwa))
            {
                GetKontrahentIdByAccountNumber(conn, trans, sikontrkonto_Konto, out kontrahentId);
            }
            // Each later step runs only when no contractor is known yet and its setting is on, so
            // the order of these blocks is the priority order of the identification methods.
            if (kontrahentId.HasValue == false && this.NotifySettings.IdentifyByAccountNumber)
            {
                GetKontrahentIdByAccountNumber(conn, trans, contractorAccountNo, out kontrahentId);
            }
            if (kontrahentId.HasValue == false && this.NotifySettings.IdentifyByDokumentHandlowy)
            {
                string numerKSeF = "";
                // With a valid KSeF number in the description, the KSeF header match is tried
                // before the document numbers; otherwise only document numbers are tried. Both
                // variants receive the payment details, with opis as the title.
                bool wasKSeFMatch = IsValidNumerKSeF(transaction.TransactionDescription, out numerKSeF);
                string paymentDetails = transaction.GetPaymentDetails() ?? "";
                if(wasKSeFMatch == false)
                {
                    GetKontrahentIdByNumerDokumentu(conn, trans, opis, paymentDetails, out kontrahentId);
                }
                else
                {
                    GetKontrahentIdByNumerDokumentuOrNumerKSeF(conn, trans, numerKSeF, opis, paymentDetails, out kontrahentId);
                }
            }
            if (kontrahentId.HasValue == false && this.NotifySettings.IdentifyByNumerZamowienia)
            {
                GetKontrahentIdByNumerZamowienia(conn, trans, opis, transaction.GetPaymentDetails() ?? "", out kontrahentId);
            }
            // Requires both the setting and a non-empty identifier format; an empty result from
            // GetCustomIdentifier skips the lookup.
            if ((kontrahentId.HasValue == false) && (this.NotifySettings.IdentifyByCustomIdentifier) && (string.IsNullOrEmpty(NotifySettings.CustomIdentifierFormat) == false))
            {
                string customIdentifier = GetCustomIdentifier(transaction, this.NotifySettings.CustomIdentifierFormat);
                if (string.IsNullOrEmpty(customIdentifier) == false)
                {
                    string numerPelny = "";
                    string numerObcy = "";
                    GetKontrahentIdByCustomIdentifier(conn, trans, customIdentifier, out kontrahentId, out numerPelny, out numerObcy);
                }
            }
            // The single-line description feeds the postal code for the name lookups and the
            // e-mail lookup.
            string description = transaction.GetSingleLineDescription();
            if (kontrahentId.HasValue == false && this.NotifySettings.IdentifyByCompanyName)
            {
                // The full name column is tried first, and the short name column only if that gave
                // no unique contractor.
                string kodPocztowy = GetKodPocztowy( description );
                GetKontrahentIdByCompanyName(conn, trans, transaction.GetPartnerName() ?? "", kodPocztowy, "NAZWAKONTR", out kontrahentId);
            }
            if (kontrahentId.HasValue == false && this.NotifySettings.IdentifyByCompanyNameShort)
            {
                string kodPocztowy = GetKodPocztowy(description);
                GetKontrahentIdByCompanyName(conn, trans, transaction.GetPartnerName() ?? "", kodPocztowy, "NAZWASKROCONA", out kontrahentId);

            }
            if (kontrahentId.HasValue == false && this.NotifySettings.IdentifyByPersonalData)
            {
                string nazwisko = "";
                string nazwiskoPrzed = "";
                string imie = "";
                string kodPocztowy = "";
                // The personal data is parsed from the raw TransactionDescription, not the
                // single-line form, and the lookup runs only when parsing succeeds.
                if (GetOsobaFizycznaData(transaction.TransactionDescription, out nazwisko, out nazwiskoPrzed, out imie, out kodPocztowy))
                {
                    GetKontrahentIdByPersonalData(conn, trans, imie, nazwisko, nazwiskoPrzed, kodPocztowy, out kontrahentId);
                }
            }
            // sprawdzamy, czy w podanym w transakcji opisie znajdzie się nip firmy
            if (kontrahentId.HasValue == false && this.NotifySettings.IdentifyByNIP)
            {
                // Reads TransactionPaymentDetails directly instead of GetPaymentDetails, so this
                // step can see different text than the document lookups.
                GetKontrahentIdByNIP(conn, trans, transaction.TransactionPaymentDetails ?? "", out kontrahentId);
            }
            if (kontrahentId.HasValue == false && this.NotifySettings.IdentifyByEmail)
            {
                string email = GetEmail(description);
                GetKontrahentIdByEmail(conn, trans, email, out kontrahentId);
            }

            // Without a contractor, INDEKSKONTR is written as an empty string.
            string kontrahentIndeks = "";
            if (kontrahentId.HasValue)
            {
                kontrahentIndeks = GetKontrahentIndeksByKontrahentId(conn, trans, kontrahentId.Value);
            }

            string tytulem = "";
            // With ImportOnlyPaymentDetails on, the payment details become the title, and the
            // single-line description is used only when they are empty. The title is cut to 255
            // characters at insert.
            if (this.NotifySettings.ImportOnlyPaymentDetails)
            {
                tytulem = transaction.GetPaymentDetails();
                if (string.IsNullOrEmpty(tytulem))
                {
                    tytulem = transaction.GetSingleLineDescription() ?? "";
                }
            }
            else
            {
                tytulem = transaction.GetSingleLineDescription() ?? "";
            }
            string nazwaKontrahenta = (transaction.TransactionPartnerName ?? "");
            // Name and account are cut to 255 and 50 characters. The same cut values are used for
            // the history lookup of the operation type and for the insert, so they match later
            // positions.
            nazwaKontrahenta = nazwaKontrahenta.Length > 255 ? nazwaKontrahenta.Substring(0, 255) : nazwaKontrahenta;
            string kontoKontrahenta = contractorAccountNo;
            kontoKontrahenta = (kontoKontrahenta.Length > 50 ? kontoKontrahenta.Substring(0, 50) : kontoKontrahenta);
            // The operation type is taken by transaction type name first, then from the last
            // position of the same contractor, then from the type named "Wszystkie". It can still
            // end up empty.
            string typOperacji = GetTypOperacjiSymbol(conn, trans, transaction.TransactionType);
            if (string.IsNullOrEmpty(typOperacji))
            {
                typOperacji = GetTypOperacjiSymbolByKontrahent(conn, trans, nazwaKontrahenta, kontoKontrahenta);
            }
            if (string.IsNullOrEmpty(typOperacji))
            {
                typOperacji = GetTypOperacjiSymbol(conn, trans, "Wszystkie");
            }

            Firebird.FbCommand command = conn.CreateCommand();
            command.CommandType = System.Data.CommandType.Text;
            command.Transaction = trans;
            // IDPOZYCJE is sent as null, so the key comes from the database side, and
            // IDOPERACJIBANKU is always stored as an empty string.
            command.CommandText = @"
INSERT INTO ""@WYCIAGI_WYC_POZ"" 
(
IDPOZYCJE, 
DATA_KSIEGOWANIA, 
DATA_WALUTY, 
KWOTA, 
WALUTA, 
KURS, 
NAZWA_KONTRAHENTA, 
KONTO_KONTRAHENTA, 
TYTUL_PLATNOSCI, 
ID_WYCIAG, 
INDEKSKONTR, 
TYPOPERACJI, 
NUMERTABWAL, 
IDOPERACJIBANKU
)
VALUES(
@IDPOZYCJE,
@DATA_KSIEGOWANIA,
@DATA_WALUTY,
@KWOTA,
@WALUTA,
@KURS,
@NAZWA_KONTRAHENTA,
@KONTO_KONTRAHENTA,
@TYTUL_PLATNOSCI,
@ID_WYCIAG,
@INDEKSKONTR,
@TYPOPERACJI,
@NUMERTABWAL,
''
);

";

            decimal kwota = transaction.TransactionAmount;
            string waluta = _a.AccountCurrency.ToUpper();
            // A rate of 1.0 stays in place for PLN and whenever no rate table pattern is
            // configured.
            decimal? kurs = 1.0M;
            DateTime dataKursu = transaction.TransactionBookingDate;
            string nrTabeli = "";
            // For other currencies the rate comes from the database only when TabelaKursuSymbol is
            // set; otherwise kurs stays 1.0 and NUMERTABWAL is written empty.
            if (waluta != "PLN")
            {
                nrTabeli = this.NotifySettings.TabelaKursuSymbol;
                if (string.IsNullOrEmpty(nrTabeli) == false)
                {
                    // {NBP-1D} moves the rate date to the day before booking, passed through
                    // GetWorkingDay, and is then replaced by {NBP} so that the number is computed
                    // from the shifted date.
                    if (nrTabeli.Contains("{NBP-1D}"))
                    {
                        dataKursu = dataKursu.AddDays(-1);
                        dataKursu = GetWorkingDay(dataKursu);
                        nrTabeli = nrTabeli.Replace("{NBP-1D}", "{NBP}");
                    }
                    // The date tokens are filled from the rate date with invariant culture.
                    // Example: a rate date on 5 March gives {MM} "03" and {dd} "05".
                    nrTabeli = nrTabeli.Replace("{yyyy}", dataKursu.ToString("yyyy", System.Globalization.CultureInfo.InvariantCulture));
                    nrTabeli = nrTabeli.Replace("{MM}", dataKursu.ToString("MM", System.Globalization.CultureInfo.InvariantCulture));
                    nrTabeli = nrTabeli.Replace("{dd}", dataKursu.ToString("dd", System.Globalization.CultureInfo.InvariantCulture));

                    // {NBP} becomes the GetWorkingDays count from 1 January of the rate year to
                    // the rate date, padded to three digits. Example: a count of 7 gives "007",
                    // and 123 stays "123". The count is computed even when the pattern has no
                    // {NBP} token.
                    int numerTabeliString = GetWorkingDays(new DateTime(dataKursu.Year, 1, 1), dataKursu);
                    nrTabeli = nrTabeli.Replace("{NBP}", numerTabeliString.ToString().PadLeft(3, '0'));

                    kurs = PobierzKursWaluty(conn, trans, nrTabeli, waluta, dataKursu);
                    // A missing rate throws, which rolls back the caller's transaction and stops
                    // the export; this transaction and all later ones stay queued.
                    if (kurs.HasValue == false)
                    {
                        throw new Exception(GateName + ": Brak definicji kursu waluty " + waluta + " na dzień " + dataKursu.Date.ToString("dd-MM-yyyy"));
                    }
                }
            }

            command.Parameters.AddWithValue("@IDPOZYCJE", DBNull.Value);
            command.Parameters.AddWithValue("@DATA_KSIEGOWANIA", transaction.TransactionBookingDate.Date);
            // DATA_WALUTY holds the rate date, which equals the booking date unless {NBP-1D}
            // shifted it.
            command.Parameters.AddWithValue("@DATA_WALUTY", dataKursu.Date);
            command.Parameters.AddWithValue("@KWOTA", kwota);
            command.Parameters.AddWithValue("@WALUTA", waluta);
            command.Parameters.AddWithValue("@KURS", kurs.Value);
            command.Parameters.AddWithValue("@NAZWA_KONTRAHENTA", nazwaKontrahenta);
            command.Parameters.AddWithValue("@KONTO_KONTRAHENTA", kontoKontrahenta);
            command.Parameters.AddWithValue("@TYTUL_PLATNOSCI", (tytulem.Length > 255) ? tytulem.Substring(0, 255) : tytulem);
            command.Parameters.AddWithValue("@ID_WYCIAG", wyciagId);
            command.Parameters.AddWithValue("@INDEKSKONTR", kontrahentIndeks);
            command.Parameters.AddWithValue("@TYPOPERACJI", typOperacji);
            command.Parameters.AddWithValue("@NUMERTABWAL", nrTabeli );
            command.ExecuteNonQuery();

            // gen_id with a step of 0 reads the generator's current value without advancing it.
            command = conn.CreateCommand();
            command.Transaction = trans;
            command.CommandType = System.Data.CommandType.Text;
            command.CommandText = @"
select gen_id(""@WYCIAGI_WYC_POZ_IDPOZYCJE_GEN"", 0)
from rdb$database;
";
            int wyciagPozycjaId = Convert.ToInt32(command.ExecuteScalar());
        }
        #endregion
        /// <summary>
        /// Checks the schema version, resolves the bank account, then inserts the queued
        /// transactions from the front of the queue, each one in its own database transaction.
        /// </summary>
        protected override void PerformSendNotifyImplementation()
        {
            int actualImportPlikuVersion = GetDBVersion();
            // Versions above 568 are rejected through ThrowUnknownDatabaseVersion; 568 and lower
            // pass.
            if (actualImportPlikuVersion > 568)
            {
                ThrowUnknownDatabaseVersion(actualImportPlikuVersion.ToString());
            }

            // Fills _statementAccountId, which is read with .Value below. It throws before the
            // export connection opens when no account matches.
            GetStatementAccount();

            using (Firebird.FbConnection conn = new Firebird.FbConnection(GetConnectionString()))
            {
                conn.Open();
                Firebird.FbTransaction trans = null;
                int transactionsInserted = 0;

                // Each item is peeked and dequeued only after its commit, so a failing item stays
                // at the head of the queue and its exception ends the loop.
                while (queue.Count > 0)
                {
                    ITransaction.ITransaction transaction = queue.Peek();
                    DateTime dataWyciagu = DateTime.Today;
                    // For daily statements the date is today, or the booking date when
                    // ImportOnTransactionDate is on. For monthly statements it is the last day of
                    // the booking month; a booking in February of a leap year gives the 29th. Any
                    // other type uses today.
                    if (this.NotifySettings.BankStatementType == (int)BankStatementType.Dzienny)
                    {
                        if (this.NotifySettings.ImportOnTransactionDate)
                        {
                            dataWyciagu = transaction.TransactionBookingDate.Date;
                        }
                    }
                    else if (this.NotifySettings.BankStatementType == (int)BankStatementType.Miesieczny)
                    {
                        int ostatniDzienMiesiaca = DateTime.DaysInMonth(transaction.TransactionBookingDate.Year, transaction.TransactionBookingDate.Month);
                        dataWyciagu = new DateTime(transaction.TransactionBookingDate.Year, transaction.TransactionBookingDate.Month, ostatniDzienMiesiaca);
                    }
                    // The statement number is derived from the chosen statement date and the
                    // configured BankStatementNumber, so it changes together with the date rule
                    // above.
                    string numerWyciagu = FormatujNumerWyciagu(dataWyciagu, this.NotifySettings.BankStatementNumber);
                   

                    int? wyciagId = null;
                    try
                    {
                        trans = conn.BeginTransaction();
                        // The header and the position are written in the same transaction, so
                        // either both are saved or neither is.
                        wyciagId = GetWyciagId(conn, trans, _statementAccountId.Value, dataWyciagu, numerWyciagu);
                        InsertWyciagPozycjaWyciagu(conn, trans, wyciagId.Value, dataWyciagu, transaction);
                        trans.Commit();
                        trans = null;
                        queue.Dequeue();
                        transactionsInserted++;
                        // Status and group are applied after the commit and the dequeue, so an
                        // exception here propagates without undoing the saved position.
                        base.UpdateTransactionGroupAndStatusAndNote(transaction, this.NotifySettings.AssignStatusNameAfterImport, this.NotifySettings.AssignGroupNameAfterImport, null);
                    }
                    catch (Exception)
                    {
                        // trans is null if the exception came from BeginTransaction or after the commit.
                        trans?.Rollback();
                        throw;
                    }
                }
                // Reached only once the queue is empty, so the reported queue count is 0 here; an
                // earlier exception skips this summary.
                base.OnPostToastNotification(new PostToastNotificationEventArgs("", "", null) { Title = this.GateName, Message = string.Format("Eksport zakończony.\r\nIlość zapisanych operacji: {0}.\r\nW kolejce: {1}.", transactionsInserted, queue.Count) });
            }
        }

        /// <summary>
        /// Forwards add and remove to the base class event, so handlers attached through the
        /// INotify interface share the base class subscription list.
        /// </summary>
        event ExceptionOccurredEventHandler INotify.INotify.ExceptionOccurred
        {
            add
            {
                base.ExceptionOccurred += value;
            }
            remove
            {
                base.ExceptionOccurred -= value;
            }
        }

        /// <summary>
        /// Forwards to the base class PostToastNotification event in the same way, so toasts raised
        /// by this class reach subscribers attached through the interface.
        /// </summary>
        event PostToastNotificationEventHandler INotify.INotify.PostToastNotification
        {
            add
            {
                base.PostToastNotification += value;
            }
            remove
            {
                base.PostToastNotification -= value;
            }
        }
    }
}
