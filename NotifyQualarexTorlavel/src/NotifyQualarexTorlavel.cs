/*
 * Writes queued bank transactions into a SQL Server database as header rows in RK_WB and line rows
 * in NAGL_DOK. AddTransaction filters incoming transactions by sign before they reach the
 * inherited queue. PerformSendNotifyImplementation then checks the database version, stores the
 * matching SYMBOL_KAS from KASY in _symbolKasy and drains the queue one transaction at a time.
 * Each transaction gets its own SqlTransaction: GetRKWBKluczDokumentu finds or creates the RK_WB
 * header, InsertNAGL_DOK identifies the counterparty through a chain of optional lookups and
 * inserts the line, and after the commit UpdateSaldoWB recomputes the header totals. GetSymbolKasy
 * must run before InsertNAGL_DOK, which reads _symbolKasy; most steps read NotifySettings.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using INotify;
using INotify.StatementExportNotify;
using ITransaction;
using ITransaction.Extensions;
using System.Data.SqlClient;
using System.Globalization;
using System.Text.RegularExpressions;
using INotify.Events;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

namespace dorvaRel
{
    /// <summary>
    /// Adds the database-specific export on top of StatementExportNotifyBase. The queue, the toast
    /// and exception events and the text-parsing helpers used below come from that base class, so
    /// the work here is SQL lookups and inserts.
    /// </summary>
    public class NotifyQualarexTorlavel : INotify.StatementExportNotify.StatementExportNotifyBase, INotify.INotify4, INotify.INotify3, INotify.INotify2, INotify.INotify
    {
        /// <summary>
        /// Holds SYMBOL_KAS from the KASY row matched by GetSymbolKasy. It is null until that
        /// method succeeds. It is then read by InsertNAGL_DOK for document keys, SYMBOL_REJ and
        /// SYMBOL_KAS, and passed to GetRKWBKluczDokumentu by the send loop.
        /// </summary>
        string _symbolKasy = null;

        /// <summary>
        /// The values are character codes, so casting one back to char gives the one-letter prefix
        /// that GetPodmiotIdByAccountNumber matches against SYMBOL_KTR, for example Urzad gives
        /// "U".
        /// </summary>
        enum PodmiotTyp { Kontrahent = (int)'K', Pracownik = (int)'P', Urzad = (int)'U', InnyPodmiot = (int)'I', Wlasciciel = (int)'W' };

        /// <summary>
        /// Starts with a fresh NotifySettings so the property is not null right after construction;
        /// the public setter can replace it later.
        /// </summary>
        public NotifyQualarexTorlavel()
        {
            NotifySettings = new NotifySettings();

        }

        /// <summary>
        /// Also used as the message box caption, as the title of every toast raised here and as the
        /// prefix of the missing-exchange-rate error.
        /// </summary>
        public override string GateName
        {
            get
            {
                return @"Eksport wyciągów do Qualarex Torlavel \\ Hermes";
            }
        }

        public override string GateVer
        {
            get { return @"5.3"; }
        }

        /// <summary>
        /// Read by almost every method: the sign filters, the connection data, the statement type
        /// and number template, the identification switches and the values written into NAGL_DOK.
        /// </summary>
        public NotifySettings NotifySettings
        {
            get;
            set;
        }

        /// <summary>
        /// Drops transactions whose direction is switched off before the base class queues them. A
        /// zero amount counts as a credit, the same rule InsertNAGL_DOK uses to choose BP over BW.
        /// </summary>
        public override void AddTransaction(ITransaction.ITransaction t)
        {
            // For example, with ImportCreditTransactions off, an amount of 0.00 or 150.00 returns
            // here and never reaches the queue.
            if (!NotifySettings.ImportCreditTransactions && t.TransactionAmount >= 0)
                return;
            if (!NotifySettings.ImportDebitTransactions && t.TransactionAmount < 0)
                return;

            base.AddTransaction(t);
        }


        /// <summary>
        /// Opens the settings form modally, passing this instance so the form can work with
        /// NotifySettings. The dialog result is not read, and the using block disposes the form
        /// when it closes.
        /// </summary>
        public override void Configure(object o)
        {

            using (FormNotifySettings f = new FormNotifySettings(this))
            {
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Builds the connection string for every SqlConnection opened here from the
        /// DatabaseConnectivity settings.
        /// </summary>
        string GetConnectionString()
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = NotifySettings.DatabaseConnectivity.Host;
            builder.InitialCatalog = NotifySettings.DatabaseConnectivity.Database;

            // An empty login switches to Windows integrated security. UserID and Password are
            // still assigned, even when they are empty.
            builder.IntegratedSecurity = string.IsNullOrEmpty(NotifySettings.DatabaseConnectivity.UserLogin);
            builder.UserID = NotifySettings.DatabaseConnectivity.UserLogin;
            builder.Password = NotifySettings.DatabaseConnectivity.UserPassword;

            return builder.ConnectionString;
        }

        /// <summary>
        /// Reports true when a connection opens and a command against RK_WB runs without throwing.
        /// Any exception is shown to the user and turns into false instead of propagating.
        /// </summary>
        public bool TestConnectivity()
        {

            try
            {
                using (SqlConnection conn = new SqlConnection(GetConnectionString()))
                {
                    conn.Open();
                    SqlCommand command = conn.CreateCommand();

                    // Success is judged only by the absence of an exception, so a missing or
                    // unreadable RK_WB table fails the test even when the server itself is
                    // reachable.
                    command.CommandText = "SELECT COUNT(*) FROM [RK_WB]";
                    int rows = command.ExecuteNonQuery();

                    return true;
                }
            }
            catch (Exception ex)
            {
                MsgBox("qualarex Torlavel: Błąd połączenia z bazą danych:\r\n" + ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Produces a text dump of column metadata for the named tables, reusing one connection and
        /// running one INFORMATION_SCHEMA query per table. The result is only passed along when the
        /// version check fails.
        /// </summary>
        string GetTableSchema(string[] tableNames)
        {
            StringBuilder sb = new StringBuilder();
            using (SqlConnection conn = new SqlConnection(GetConnectionString()))
            {
                conn.Open();

                //Przykładowe nazwy tabel: "NAGL_DOK", "RK_WB"

                foreach (string tableName in tableNames)
                {
                    SqlCommand comm = conn.CreateCommand();
                    comm.CommandText = @"
SELECT 
    ORDINAL_POSITION, COLUMN_NAME, DATA_TYPE, CHARACTER_MAXIMUM_LENGTH, NUMERIC_PRECISION, NUMERIC_SCALE, IS_NULLABLE
FROM 
    INFORMATION_SCHEMA.COLUMNS
WHERE 
    TABLE_NAME = @tableName";
                    // The table name is bound as a parameter, so it is compared as a value and not
                    // spliced into the SQL.
                    comm.Parameters.AddWithValue("@tableName", tableName);

                    sb.AppendLine("TABLE " + tableName + " {");
                    using (SqlDataReader r = comm.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            sb.AppendLine(string.Format("{0}\t{1}\t{2}\t{3},{4}\t{5}",
                                Convert.ToString(r["COLUMN_NAME"]).Trim(),
                                Convert.ToString(r["DATA_TYPE"]).Trim(),
                                r["CHARACTER_MAXIMUM_LENGTH"],
                                r["NUMERIC_PRECISION"],
                                r["NUMERIC_SCALE"],
                                r["IS_NULLABLE"]
                                ));
                        }
                    }
                    sb.AppendLine("}");
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Limits the dump to the two tables this export writes to.
        /// </summary>
        string CollectSchema()
        {
            return GetTableSchema(new string[] { "NAGL_DOK", "RK_WB" });
        }

        /// <summary>
        /// Shows an informational box with no owner window, titled with GateName.
        /// </summary>
        public void MsgBox(string msg)
        {
            MessageBox.Show(null, msg, this.GateName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Reads the highest NR_WERSJI from FIRMA and turns it into a dotted string that the caller
        /// splits on ".". A NULL or empty result becomes 0.
        /// </summary>
        string GetDBVersion()
        {
            using (SqlConnection conn = new SqlConnection(GetConnectionString()))
            {
                conn.Open();

                SqlCommand comm = conn.CreateCommand();

                comm.CommandType = CommandType.Text;
                comm.CommandText = @"
SELECT 
    MAX(NR_WERSJI)
FROM 
    [FIRMA]
";

                int wersja = 0;

                object wersjaDB = comm.ExecuteScalar();
                if (wersjaDB != null && wersjaDB != DBNull.Value)
                {
                    wersja = System.Convert.ToInt32(wersjaDB);
                }

                // Dots go after the first digit and then at index 4 of the new string. For
                // example, 39205 becomes "3.9205" and then "3.92.05". The value needs at least
                // four digits, or the second Insert throws because index 4 is past the end, as
                // with 0 giving "0.".
                return wersja.ToString().Insert(1, ".").Insert(4, ".");
            }
        }

        /// <summary>
        /// Finds the active bank register matching the import account and currency, stores its
        /// SYMBOL_KAS in _symbolKasy and returns it. It throws when no account number is configured
        /// or no row matches, which stops the export before the send loop opens its connection.
        /// </summary>
        string GetSymbolKasy()
        {

            using (SqlConnection conn = new SqlConnection(GetConnectionString()))
            {
                conn.Open();

                SqlCommand comm = conn.CreateCommand();

                comm.CommandType = CommandType.Text;
                // The account matches either KONTO_BAN alone or KOD_KRAJ plus KONTO_BAN, with
                // spaces removed in SQL on both. For PLN, an empty SYMBOL_WAL also matches. Only
                // rows with RODZAJ_KAS 'B' and STATUS 1 qualify, and the ORDER BY makes the first
                // name alphabetically win when several rows match.
                comm.CommandText = @"
SELECT
[SYMBOL_KAS]
      ,[NAZWA_KAS]
      ,[RODZAJ_KAS]
      ,[KONTO_BAN]
      ,[NR_START_P]
      ,[NR_START_W]
      ,[NR_START_R]
      ,[SYMBOL_WAL]
      ,[STATUS]      
FROM 
    [KASY]
WHERE
((REPLACE(KONTO_BAN,' ','') = @numerRachunku) OR (REPLACE(KOD_KRAJ + KONTO_BAN,' ','') = @numerRachunku))
    AND 
((SYMBOL_WAL = @walutaSymbol) OR ((@walutaSymbol='PLN') AND (SYMBOL_WAL='')))
    AND
([RODZAJ_KAS]='B')
AND 
([STATUS]=1)
ORDER BY 
    NAZWA_KAS ASC
";


                // The account number in the settings takes precedence; _a.AccountNumber is used
                // only when the setting is empty.
                string numerRachunkuImportu = NotifySettings.ImportAccountNo;
                if (string.IsNullOrEmpty(numerRachunkuImportu))
                    numerRachunkuImportu = _a.AccountNumber;

                if (string.IsNullOrEmpty(numerRachunkuImportu))
                    throw new Exception("Skonfiguruj numer rachunku docelowego w ustawieniach pluginu.");

                // Spaces are removed here as well, so "PL12 3456" and "PL123456" compare equal to
                // the stripped database values.
                string numerRachunku = numerRachunkuImportu.Replace(" ", "");
                string walutaSymbol = _a.AccountCurrency.ToUpper();

                comm.Parameters.AddWithValue("@walutaSymbol", walutaSymbol);
                comm.Parameters.AddWithValue("@numerRachunku", numerRachunku);
                // Cleared before the read so a failed lookup cannot leave an earlier symbol in
                // place.
                _symbolKasy = null;

                using (SqlDataReader reader = comm.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        _symbolKasy = reader["SYMBOL_KAS"] as string;
                    }
                }

                // A row whose SYMBOL_KAS is NULL or empty is treated the same as no row.
                if (string.IsNullOrEmpty(_symbolKasy))
                    throw new Exception("Brak pasującej definicji aktywnego rachunku " + _a.AccountCurrency + " o numerze " + numerRachunku + " w bazie programu Torlavel.");

            }


            return _symbolKasy;
        }

        /// <summary>
        /// Returns the KLUCZ_DOK of the RK_WB header for this register and statement date, and
        /// creates that header if it is missing. The work runs on the caller's connection and
        /// transaction, so a later failure rolls back a newly created header too.
        /// </summary>
        string GetRKWBKluczDokumentu(SqlConnection conn, SqlTransaction trans, string symbolKasy, DateTime dataWyciagu, string numerWyciagu)
        {
            DateTime dataDokumentuRK_WB = dataWyciagu.Date;
            DateTime okresTo = dataWyciagu.Date;

            // Both branches end with okresTo equal to the given date. The daily and monthly
            // difference comes from the caller, which passes the last day of the month in monthly
            // mode, so all of a month's lines share one header.
            if (NotifySettings.BankStatementType == (int)BankStatementType.Dzienny)
            {
                DateTime dtWyciagu = dataWyciagu.Date;
                okresTo = dataWyciagu.Date;
            }
            else if (NotifySettings.BankStatementType == (int)BankStatementType.Miesieczny)
            {
                DateTime dtWyciagu = new DateTime(dataWyciagu.Date.Year, dataWyciagu.Date.Month, 1);
                okresTo = dataWyciagu.Date;
            }

            SqlCommand comm = conn.CreateCommand();
            comm.Transaction = trans;
            comm.CommandType = CommandType.Text;
            // Two result sets are returned. The first is an existing header for the exact date and
            // key pattern. The second is the highest NR_DOK among headers with the same key
            // pattern on any date, with leading zeros stripped before the INT cast; appending '.'
            // makes an all-zero number such as "0000" yield an empty substring, which casts to 0.
            comm.CommandText = @"
SELECT [NR_DOK]
      ,[DATA_DOK]
      ,[KLUCZ_DOK]           
      ,[SYMBOL_WAL]
  FROM [RK_WB]
  WHERE
  ([KLUCZ_DOK] LIKE @KLUCZ_DOK)
  AND ([DATA_DOK] = @OkresTo)
  AND ([SYMBOL_DOK] = 'WB') 
  AND ([SYMBOL_KAS] = @SYMBOL_KAS)

SELECT Max(CAST ( ISNULL(SUBSTRING([NR_DOK], PATINDEX('%[^0]%', [NR_DOK]+'.'), LEN([NR_DOK])),0)  AS INT )) AS NumerSeryjny
  FROM [RK_WB]
  WHERE 
([KLUCZ_DOK] LIKE @KLUCZ_DOK)
AND ([SYMBOL_DOK] = 'WB') 
AND ([SYMBOL_KAS] = @SYMBOL_KAS)

";


            // A key containing '#' is treated as a pattern, and every '#' becomes the SQL LIKE
            // wildcard. For example, "WB/###" searches for LIKE "WB/%", so any numbered header of
            // this register can match.
            string numerUklad = numerWyciagu;
            bool czyUklad = numerWyciagu.Contains("#");
            // The padding width is the number of '#' characters in the configured template, not in
            // the formatted key.
            int ileZer = Regex.Matches(NotifySettings.BankStatementNumber, "#").Count;
            if (czyUklad)
            {
                numerUklad = numerWyciagu.Replace("#", "%");
            }

            comm.Parameters.AddWithValue("@KLUCZ_DOK", numerUklad);
            comm.Parameters.AddWithValue("@SYMBOL_KAS", symbolKasy);
            comm.Parameters.AddWithValue("@OkresTo", okresTo);

            string numerDokumentuRK_WB = null;
            int numerSeryjnyRK_WB = 0;

            using (SqlDataReader reader = comm.ExecuteReader())
            {
                if (reader.Read())
                {
                    numerDokumentuRK_WB = reader["KLUCZ_DOK"] as string;
                }

                // The serial-number result set is read only when no header exists for the date and
                // the key is a pattern; a fixed key keeps the serial at 0.
                if (string.IsNullOrEmpty(numerDokumentuRK_WB) && czyUklad)
                {
                    reader.NextResult();
                    if (reader.Read())
                    {
                        // MAX over no rows gives NULL, which becomes 0, so the first header gets
                        // serial 1. For example, an existing NR_DOK "0007" gives 7 and the new
                        // header gets 8.
                        numerSeryjnyRK_WB = reader["NumerSeryjny"] as int? ?? 0;
                        ++numerSeryjnyRK_WB;
                    }
                }
            }

            // The new header starts with zero PRZYCHODY and ROZCHODY. UpdateSaldoWB fills them in
            // later from the NAGL_DOK lines that point to this key.
            if (string.IsNullOrEmpty(numerDokumentuRK_WB))
            {
                SqlCommand commInsert = conn.CreateCommand();
                commInsert.Transaction = trans;
                commInsert.CommandType = CommandType.Text;
                commInsert.CommandText = @"
INSERT INTO RK_WB (NR_DOK,DATA_DOK,KLUCZ_DOK,SYMBOL_KAS,PRZYCHODY,ROZCHODY,SYMBOL_DOK,SYMBOL_WAL,NAGL_KURS,NAGL_TK) 
VALUES (@NR_DOK,@DATA_DOK,@KLUCZ_DOK,@SYMBOL_KAS,@PRZYCHODY,@ROZCHODY,@SYMBOL_DOK,@SYMBOL_WAL,@NAGL_KURS,@NAGL_TK)
";

                // A pattern key has its '#' runs replaced by the zero-padded serial, such as
                // "WB/###" with 8 becoming "WB/008". A fixed key is stored unchanged.
                string kluczWyciaguFormatowany = numerWyciagu;
                if (czyUklad)
                    kluczWyciaguFormatowany = GetUkladFormatZeros(kluczWyciaguFormatowany, numerSeryjnyRK_WB);

                numerDokumentuRK_WB = kluczWyciaguFormatowany;

                // For example, serial 8 with a four-'#' template gives NR_DOK "0008". For a fixed
                // key, the serial is 0, so it gives "0000".
                string numerDokumentuRK_WB_string = numerSeryjnyRK_WB.ToString().PadLeft(ileZer, '0');

                string walutaSymbol = _a.AccountCurrency.ToUpper();

                commInsert.Parameters.AddWithValue("@NR_DOK", numerDokumentuRK_WB_string);
                commInsert.Parameters.AddWithValue("@DATA_DOK", okresTo);
                commInsert.Parameters.AddWithValue("@KLUCZ_DOK", numerDokumentuRK_WB);
                commInsert.Parameters.AddWithValue("@SYMBOL_KAS", symbolKasy);
                commInsert.Parameters.AddWithValue("@PRZYCHODY", 0.0M);
                commInsert.Parameters.AddWithValue("@ROZCHODY", 0.0M);
                commInsert.Parameters.AddWithValue("@SYMBOL_DOK", "WB");
                // PLN is stored as an empty SYMBOL_WAL, matching the empty-currency rule used when
                // looking up KASY.
                commInsert.Parameters.AddWithValue("@SYMBOL_WAL", walutaSymbol == "PLN" ? "" : walutaSymbol);
                commInsert.Parameters.AddWithValue("@NAGL_KURS", 0.0M);
                commInsert.Parameters.AddWithValue("@NAGL_TK", "");

                commInsert.ExecuteNonQuery();
            }

            return numerDokumentuRK_WB;
        }

        /// <summary>
        /// Replaces runs of '#' with the serial padded to the run's length. Longer runs are
        /// replaced first because a shorter pattern would otherwise eat part of a longer run. For
        /// example, "WB/####" with serial 42 matches the four-character step and gives "WB/0042"; a
        /// lone "#" gets the bare number.
        /// </summary>
        static string GetUkladFormatZeros(string numerUklad, int numerSeryjny)
        {
            numerUklad = numerUklad.Replace(@"######", numerSeryjny.ToString().PadLeft(6,'0'));
            numerUklad = numerUklad.Replace(@"#####", numerSeryjny.ToString().PadLeft(5, '0'));
            numerUklad = numerUklad.Replace(@"####", numerSeryjny.ToString().PadLeft(4, '0'));
            numerUklad = numerUklad.Replace(@"###", numerSeryjny.ToString().PadLeft(3, '0'));
            numerUklad = numerUklad.Replace(@"##", numerSeryjny.ToString().PadLeft(2, '0'));
            numerUklad = numerUklad.Replace(@"#", numerSeryjny.ToString());
            return numerUklad;
        }

        /// <summary>
        /// Finds the first active KONTRAH symbol that has the given account number, either in
        /// BANK_KTR or on KONTRAH itself, and whose symbol starts with the letter of podmiotTyp. An
        /// empty number skips the query and leaves podmiotId null.
        /// </summary>
        void GetPodmiotIdByAccountNumber(SqlConnection conn, SqlTransaction trans, string numerRachunku, PodmiotTyp podmiotTyp, out string podmiotId)
        {
            podmiotId = null;

            if (!string.IsNullOrEmpty(numerRachunku))
            {
                SqlCommand comm = conn.CreateCommand();
                comm.Transaction = trans;
                comm.CommandType = CommandType.Text;

                // UNION merges matches from the extra bank accounts, joined to an active KONTRAH
                // row, with matches on the main account and removes duplicate pairs. Spaces and
                // hyphens are stripped from stored numbers before comparing.
                comm.CommandText = @"
SELECT 
    bk.[SYMBOL_KTR],
    bk.[KONTO_BAN]      
FROM 
    [BANK_KTR] bk
INNER JOIN
    [KONTRAH] k
ON
    k.[SYMBOL_KTR] = bk.[SYMBOL_KTR]
WHERE 
(
    (REPLACE(REPLACE(ISNULL(bk.[KONTO_BAN],''),' ',''),'-','') LIKE @NumerBezSeparatorow) 
AND
    (bk.[SYMBOL_KTR] LIKE @TypPodmiotu)
AND
	(k.[STATUS] = 1)
)

UNION 

SELECT 
    k.[SYMBOL_KTR],
    k.[KONTO_BAN]
FROM 
    [KONTRAH] k
WHERE 
(
    (REPLACE(REPLACE(ISNULL(k.[KONTO_BAN],''),' ',''),'-','') LIKE @NumerBezSeparatorow) 
AND
    (k.[SYMBOL_KTR] LIKE @TypPodmiotu)
AND
    (k.[STATUS] = 1)
)
";



                // The leading '%' makes this a suffix match, so a stored number with extra leading
                // characters still matches the normalised transaction number.
                comm.Parameters.AddWithValue("@NumerBezSeparatorow", "%" + NumberRachunkuBezSeparatorowIPL(numerRachunku));
                // For example, PodmiotTyp.Pracownik gives the LIKE pattern "P%", limiting matches
                // to symbols that begin with P.
                comm.Parameters.AddWithValue("@TypPodmiotu", ((char)((int)podmiotTyp)).ToString() + "%");

                using (SqlDataReader reader = comm.ExecuteReader())
                {
                    // Only the first row is taken, so several matching symbols do not cancel each
                    // other here, unlike most of the other lookups.
                    if (reader.Read())
                    {
                        podmiotId = reader["SYMBOL_KTR"] as string;
                    }

                }
            }
        }




        /// <summary>
        /// Narrows the payment title with the FormatDokumentuHandlowego regex, then looks the
        /// result up among documents of types F, KF, FZ and KZ.
        /// </summary>
        void GetKontrahentIdByNumerDokumentuHandlowego(SqlConnection conn, SqlTransaction trans, string tytulem, string paymentDetails, out string podmiotId)
        {

            if (!string.IsNullOrEmpty(NotifySettings.FormatDokumentuHandlowego))
            {
                MatchCollection matches = Regex.Matches(tytulem, NotifySettings.FormatDokumentuHandlowego,
                    RegexOptions.Singleline | RegexOptions.IgnoreCase);

                // The title is replaced only when every match has the same text. For example, two
                // matches of the same number narrow it, while two different numbers leave the full
                // title for the lookup.
                if (matches.OfType<Match>().Select(m => m.Value).Distinct().Count() == 1)
                {
                    tytulem = matches[0].Value;
                }
            }

            string[] typDokumentu = new string[] { "F", "KF", "FZ", "KZ" };
            GetKontrahentIdByNumerDokumentu(conn, trans, typDokumentu, tytulem, paymentDetails, out podmiotId);
        }


        /// <summary>
        /// Same flow as the trade-document lookup, for order types ZO, ZW and ZS. The configured
        /// format is split so that only its middle part is matched.
        /// </summary>
        void GetKontrahentIdByNumerZamowienia(SqlConnection conn, SqlTransaction trans, string tytulem, string paymentDetails, out string podmiotId)
        {


            if (!string.IsNullOrEmpty(NotifySettings.FormatZamowienia))
            {
                //Musimy wyciągnąć same cyfry zamówienia, jeżeli istnieją separatory, inaczej będziemy szukali zamówienia obcinając numer np 
                //2014F/1234/OP -> 2014F/1234
                string prefiks = "";
                string regularExpressionSamoZamowienia = "";
                string sufiks = "";
                // The format is split into a fixed prefix, the regex for the number itself and a
                // fixed suffix. Only the regex is matched against the title, and the prefix and
                // suffix are added back around the single distinct match.
                StatementExportNotifyBase.DecodeRegexFormatPrefixSuffixParts(NotifySettings.FormatZamowienia, out prefiks, out regularExpressionSamoZamowienia, out sufiks);

                //Filtrujemy po wyciągu z numerem zamówienia - ale tylko wtedy kiedy jednoznacznie jest wydzielony numer zamówienia z Tytułu
                MatchCollection matches = Regex.Matches(tytulem, regularExpressionSamoZamowienia, RegexOptions.Singleline | RegexOptions.IgnoreCase);
                if (matches.OfType<Match>().Select(m => m.Value).Distinct().Count() == 1)
                {
                    if (matches.OfType<Match>().Select(m => m.Value).Distinct().Count() == 1)
                    {
                        tytulem = prefiks + matches[0].Value + sufiks;
                    }
                }
            }
            string[] typDokumentu = new string[] { "ZO", "ZW", "ZS" };
            GetKontrahentIdByNumerDokumentu(conn, trans, typDokumentu, tytulem, paymentDetails, out podmiotId);

        }



        /// <summary>
        /// Looks for a recent NAGL_DOK row whose number or key matches the title and whose
        /// KLUCZ_DOK starts with one of the given types. If that finds nothing unique, it falls
        /// back to fragments extracted from paymentDetails and returns the symbol only when all
        /// matching rows belong to one contractor.
        /// </summary>
        void GetKontrahentIdByNumerDokumentu(SqlConnection conn, SqlTransaction trans, string[] typDokumentuA, string tytulem, string paymentDetails, out string podmiotId)
        {
            podmiotId = null;

            // Builds one placeholder per type, so { "ZO", "ZW", "ZS" } becomes
            // "@TYP_DOK0,@TYP_DOK1,@TYP_DOK2"; the values are bound later.
            string typyDokumentow = string.Join(",", typDokumentuA.Select((s, i) => "@TYP_DOK" + i).ToArray());

            // First stage: exact comparison after removing spaces, '-', '/', '\' and '_' from
            // NR_DOK_D and KLUCZ_DOK. Empty values in those columns are skipped.
            if (!string.IsNullOrEmpty(tytulem))
            {
                SqlCommand comm = conn.CreateCommand();
                comm.Transaction = trans;
                comm.CommandType = CommandType.Text;
                comm.CommandText = @"
SELECT
    [ID],
    [TYP_DOK],
    [RODZ_DOK],
    [DATA_DOK],
    [SYMBOL_KTR],
    [NR_DOK_D],
    [KLUCZ_DOK],
    [WARTOSC]
FROM 
    [NAGL_DOK]
WHERE
(  
    ((LEN(NR_DOK_D)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(NR_DOK_D,' ',''),'-',''),'/',''),'\',''),'_','') = @nrDokumentu)) OR
    ((LEN(KLUCZ_DOK)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(KLUCZ_DOK,' ',''),'-',''),'/',''),'\',''),'_','') = @nrDokumentu))
)
AND
    (DATA_DOK >= @DATA_DOK)
AND
    (SUBSTRING([KLUCZ_DOK],1,2) IN (" + typyDokumentow + @"))
";
                // The title passes through StripNumerDokumentuFinansowego so it can be compared
                // with the separator-free database values.
                comm.Parameters.AddWithValue("@nrDokumentu",
                    StatementExportNotifyBase.StripNumerDokumentuFinansowego(tytulem));

                // Only documents dated on or after today minus IdentifyMaxPeriodInDays count; with
                // 30, a document dated 31 days ago is ignored.
                comm.Parameters.AddWithValue("@DATA_DOK",
                    DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays));

                for (int i = 0; i < typDokumentuA.Length; i++)
                    comm.Parameters.AddWithValue("@TYP_DOK" + i, typDokumentuA[i]);

                using (SqlDataReader reader = comm.ExecuteReader())
                {
                    // In this stage, any second row clears the result, even if it has the same
                    // contractor.
                    if (reader.Read())
                    {
                        podmiotId = reader["SYMBOL_KTR"] as string;

                        if (reader.Read())
                        {
                            podmiotId = null;
                        }
                    }
                }
            }

            // The second stage runs whenever the first found nothing, including when the title was
            // empty.
            List<string> listJedenNumer = StatementExportNotifyBase.GetPossibleFragmentsForNumerDokumentu(paymentDetails, false, true);

            if (string.IsNullOrEmpty(podmiotId) && listJedenNumer.Count > 0)
            {
                // The fragments are placed verbatim into the IN lists, so each string must already
                // be valid SQL literal text.
                string fragmenty = string.Join(",", listJedenNumer);

                SqlCommand comm = conn.CreateCommand();
                comm.Transaction = trans;
                comm.CommandType = CommandType.Text;
                comm.CommandText = @"
SELECT 
    [ID],
    [TYP_DOK],
    [RODZ_DOK],
    [DATA_DOK],
    [SYMBOL_KTR],
    [NR_DOK_D],
    [KLUCZ_DOK],
    [WARTOSC]
FROM 
    [NAGL_DOK]
WHERE
(
    ((LEN(NR_DOK_D)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(NR_DOK_D,' ',''),'-',''),'/',''),'\',''),'_','') IN (" + fragmenty + @")))  OR
    ((LEN(KLUCZ_DOK)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(KLUCZ_DOK,' ',''),'-',''),'/',''),'\',''),'_','') IN (" + fragmenty + @")))
)
AND
    (DATA_DOK >= @DATA_DOK)
AND
    (SUBSTRING([KLUCZ_DOK],1,2) IN (" + typyDokumentow + @"))
";

                comm.Parameters.AddWithValue("@DATA_DOK",
                    DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays));

                for (int i = 0; i < typDokumentuA.Length; i++)
                    comm.Parameters.AddWithValue("@TYP_DOK" + i, typDokumentuA[i]);


                using (SqlDataReader reader = comm.ExecuteReader())
                {
                    // Unlike the first stage, several rows are accepted here as long as they share
                    // one SYMBOL_KTR; the first different symbol clears the result and returns.
                    if (reader.Read())
                    {
                        podmiotId = reader["SYMBOL_KTR"] as string;

                        while (reader.Read())
                        {
                            if (podmiotId != reader["SYMBOL_KTR"] as string)
                            {
                                podmiotId = null;
                                return;
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Matches a custom identifier first against a configured column of DODKOL_NAG and then
        /// against UWAGI text. In both, a result counts only when all hits in the date window share
        /// one contractor, and conflicts are reported by toast.
        /// </summary>
        void GetKontrahentIdByCustomIdentifier(SqlConnection conn, SqlTransaction trans, string customIdentifier, out string podmiotId)
        {
            podmiotId = null;

            string docKey = "";
            //Wyszukujemy z dodatkowymi atrybutami nagłówka dokumentu
            if (!string.IsNullOrEmpty(customIdentifier))
            {
                if (podmiotId == null && !string.IsNullOrEmpty(NotifySettings.CustomIdentifierNazwaPolaWlasnego))
                {
                    // Underscores, brackets and spaces are removed from the configured column name
                    // before it is put inside brackets in the SQL, so "[MY_FIELD]" becomes
                    // "MYFIELD".
                    string polewlasne = NotifySettings.CustomIdentifierNazwaPolaWlasnego.Replace("_", "").Replace("[", "").Replace("]", "").Replace(" ", "");
                    SqlCommand comm = conn.CreateCommand();
                    comm.Transaction = trans;
                    comm.CommandType = CommandType.Text;

                    comm.CommandText = @"
SELECT 
    [ID],
    [TYP_DOK],
    [RODZ_DOK],
    [DATA_DOK],
    [SYMBOL_KTR],
    [NR_DOK_D],
    [KLUCZ_DOK],
    [WARTOSC]
FROM 
    [NAGL_DOK]
WHERE
    (ID IN (SELECT [ID_NAGL] FROM [DODKOL_NAG] WHERE LOWER(LTRIM(RTRIM([" + polewlasne + @"]))) = LOWER(LTRIM(RTRIM(@customIdentifier)))  ))
AND
    (DATA_DOK >= @DATA_DOK)
";




                    comm.Parameters.AddWithValue("@customIdentifier", customIdentifier);
                    comm.Parameters.AddWithValue("@DATA_DOK",
                        DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays));


                    using (SqlDataReader reader = comm.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            podmiotId = reader["SYMBOL_KTR"] as string;

                            docKey = reader["KLUCZ_DOK"] as string ?? "";

                            // On the first row with a different contractor, the result is cleared,
                            // a toast names both document keys and the loop stops. Because
                            // podmiotId is then null, the UWAGI search below still runs.
                            while (reader.Read())
                            {
                                if (podmiotId != reader["SYMBOL_KTR"] as string)
                                {
                                    podmiotId = null;

                                    PostToastNotificationEventArgs ptne = new PostToastNotificationEventArgs("", "", null);
                                    ptne.Title = this.GateName;
                                    ptne.Message = "Nieunikatowy identyfikator własny w cesze na dokumentach: " + docKey + " i " + reader["KLUCZ_DOK"] as string + ".";
                                    base.OnPostToastNotification(ptne);
                                    break;
                                }
                            }
                        }

                    }
                }

                // Also reached when no column is configured or the column search found nothing.
                if (podmiotId == null)
                {
                    //Wyszukujemy w polu uwagi dokumentu
                    SqlCommand comm = conn.CreateCommand();
                    comm.Transaction = trans;
                    comm.CommandType = CommandType.Text;
                    comm.CommandText = @"
SELECT 
    [ID],
    [TYP_DOK],
    [RODZ_DOK],
    [DATA_DOK],
    [SYMBOL_KTR],
    [NR_DOK_D],
    [KLUCZ_DOK],
    [WARTOSC]
FROM 
    [NAGL_DOK]
WHERE
    (UWAGI LIKE @UWAGI) 
AND
    (DATA_DOK >= @DATA_DOK)
";
                    // The identifier is wrapped in '%' on both sides, so it matches anywhere
                    // inside UWAGI.
                    comm.Parameters.AddWithValue("@UWAGI", "%" + customIdentifier + "%");
                    comm.Parameters.AddWithValue("@DATA_DOK",
                        DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays));


                    using (SqlDataReader reader = comm.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            podmiotId = reader["SYMBOL_KTR"] as string;

                            docKey = reader["KLUCZ_DOK"] as string ?? "";

                            // Here a conflict clears the result and returns at once, ending the
                            // whole lookup.
                            while (reader.Read())
                            {
                                if (podmiotId != reader["SYMBOL_KTR"] as string)
                                {
                                    podmiotId = null;

                                    PostToastNotificationEventArgs ptne = new PostToastNotificationEventArgs("", "", null);
                                    ptne.Title = this.GateName;
                                    ptne.Message = "Nieunikatowy identyfikator własny w polu uwagi na dokumentach: " + docKey + " i " + reader["KLUCZ_DOK"] as string + ".";
                                    base.OnPostToastNotification(ptne);
                                    return;
                                }
                            }
                        }


                    }
                }

            }
        }

        /// <summary>
        /// Looks up an active KONTRAH row with FIRMAOSOBA = 1 by company name, first restricted to
        /// the postcode if one is known, then without it. A row counts only if
        /// IsPartnerNameContainsAllFragmentsFromCompanyName accepts its NAZWA_KTR, and a second
        /// accepted row makes the result ambiguous.
        /// </summary>
        void GetKontrahentIdByCompanyName(SqlConnection conn, SqlTransaction trans, string partnerName, string kodPocztowy, out string kontrahentId)
        {
            kontrahentId = null;


            // Each element is a ready SQL condition on NAZWA_KTR, and they are joined with OR. An
            // empty list skips both queries.
            List<string> listFragmentowNazwyKontrahenta =
                 StatementExportNotifyBase.GetPossibleLIKEFragmentsForCompanyName(partnerName, "NAZWA_KTR", false);

            if (listFragmentowNazwyKontrahenta.Count > 0)
            {
                string fragmenty = string.Join(" OR ", listFragmentowNazwyKontrahenta);
                string nazwaZBazy = "";

                if (string.IsNullOrEmpty(kontrahentId) && !string.IsNullOrEmpty(kodPocztowy))
                {

                    SqlCommand comm = conn.CreateCommand();
                    comm.Transaction = trans;
                    comm.CommandType = CommandType.Text;
                    comm.CommandText = @"
SELECT
	SYMBOL_KTR,
	NAZWA_KTR,
	KOD	
FROM 
    [KONTRAH]
WHERE 
    (" + fragmenty + @") 
AND 
    (KOD=@KOD)
AND
    (FIRMAOSOBA = 1)
AND
    (STATUS = 1)
";


                    comm.Parameters.AddWithValue("@KOD", kodPocztowy);

                    using (SqlDataReader reader = comm.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            nazwaZBazy = reader["NAZWA_KTR"] as string ?? "";

                            // SQL only pre-selects candidates; the final match is decided in C#.
                            // When a second candidate passes, the result is cleared and the loop
                            // stops.
                            if (StatementExportNotifyBase.IsPartnerNameContainsAllFragmentsFromCompanyName(partnerName, nazwaZBazy))
                            {
                                if (!string.IsNullOrEmpty(kontrahentId))
                                {
                                    kontrahentId = null;
                                    break;
                                }

                                kontrahentId = reader["SYMBOL_KTR"] as string;

                            }
                        }
                    }
                }

                // Runs when there was no postcode, no match or an ambiguous postcode match; the
                // wider search can resolve it or turn out ambiguous as well.
                if (string.IsNullOrEmpty(kontrahentId))
                {
                    SqlCommand comm = conn.CreateCommand();
                    comm.Transaction = trans;
                    comm.CommandType = CommandType.Text;
                    comm.CommandText = @"
SELECT
	SYMBOL_KTR,
	NAZWA_KTR,
	KOD	
FROM 
    [KONTRAH]
WHERE 
    (" + fragmenty + @") 
AND
    (FIRMAOSOBA = 1)
AND
    (STATUS = 1)
";



                    using (SqlDataReader reader = comm.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            nazwaZBazy = reader["NAZWA_KTR"] as string ?? "";

                            if (StatementExportNotifyBase.IsPartnerNameContainsAllFragmentsFromCompanyName(partnerName, nazwaZBazy))
                            {
                                if (!string.IsNullOrEmpty(kontrahentId))
                                {
                                    kontrahentId = null;
                                    return;
                                }

                                kontrahentId = reader["SYMBOL_KTR"] as string;

                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Looks up a unique active KONTRAH row with FIRMAOSOBA = 2 by first name combined with
        /// either surname. The search is broad first; only if it is empty or ambiguous and a
        /// postcode is known does it retry narrowed by KOD.
        /// </summary>
        void GetKontrahentIdByPersonalData(SqlConnection conn, SqlTransaction trans, string imie, string nazwiskoPo, string nazwiskoPrzed,
            string kodPocztowy, out string kontrahentId)
        {
            kontrahentId = null;

            SqlCommand comm = conn.CreateCommand();
            comm.Transaction = trans;
            comm.CommandType = CommandType.Text;
            comm.CommandText = @"
SELECT
	SYMBOL_KTR,
	NAZWA_KTR,
	KOD	
FROM 
    [KONTRAH]
WHERE 
    (  (NAZWA_KTR LIKE @ImieNazwisko) OR (NAZWA_KTR LIKE @NazwiskoImie) OR (NAZWA_KTR LIKE @ImieNazwisko2) OR (NAZWA_KTR LIKE @NazwiskoImie2)  ) 
AND
    (FIRMAOSOBA = 2)
AND
    (STATUS = 1)
";

            // Both name orders are tried for each surname. For example, imie "X" and nazwiskoPo
            // "Y" give "%X Y%" and "%Y X%".
            comm.Parameters.AddWithValue("@ImieNazwisko", "%" + imie + " " + nazwiskoPo + "%");
            comm.Parameters.AddWithValue("@NazwiskoImie", "%" + nazwiskoPo + " " + imie + "%");

            comm.Parameters.AddWithValue("@ImieNazwisko2", "%" + imie + " " + nazwiskoPrzed + "%");
            comm.Parameters.AddWithValue("@NazwiskoImie2", "%" + nazwiskoPrzed + " " + imie + "%");


            using (SqlDataReader reader = comm.ExecuteReader())
            {
                // A second row means the name is ambiguous, so no contractor is returned from this
                // query.
                if (reader.Read())
                {
                    kontrahentId = reader["SYMBOL_KTR"] as string;

                    if (reader.Read())
                    {
                        kontrahentId = null;
                    }
                }

            }

            // Adding KOD can turn an ambiguous name match into a unique one.
            if (string.IsNullOrEmpty(kontrahentId) && !string.IsNullOrEmpty(kodPocztowy))
            {
                 comm = conn.CreateCommand();
                comm.Transaction = trans;
                comm.CommandType = CommandType.Text;
                comm.CommandText = @"
SELECT
	SYMBOL_KTR,
	NAZWA_KTR,
	KOD	
FROM 
    [KONTRAH]
WHERE 
    (  (NAZWA_KTR LIKE @ImieNazwisko) OR (NAZWA_KTR LIKE @NazwiskoImie) OR (NAZWA_KTR LIKE @ImieNazwisko2) OR (NAZWA_KTR LIKE @NazwiskoImie2)  ) 
AND
    (KOD=@KOD)
AND
    (FIRMAOSOBA = 2)
AND
    (STATUS = 1)

";

                comm.Parameters.AddWithValue("@ImieNazwisko", "%" + imie + " " + nazwiskoPo + "%");
                comm.Parameters.AddWithValue("@NazwiskoImie", "%" + nazwiskoPo + " " + imie + "%");

                comm.Parameters.AddWithValue("@ImieNazwisko2", "%" + imie + " " + nazwiskoPrzed + "%");
                comm.Parameters.AddWithValue("@NazwiskoImie2", "%" + nazwiskoPrzed + " " + imie + "%");
                comm.Parameters.AddWithValue("@KOD", kodPocztowy);

                using (SqlDataReader reader = comm.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        kontrahentId = reader["SYMBOL_KTR"] as string;

                        if (reader.Read())
                        {
                            kontrahentId = null;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Tries symbol candidates extracted from the payment details against active KONTRAH
        /// symbols and returns one only if exactly one row matches.
        /// </summary>
        void GetKontrahentIdBySymbol(SqlConnection conn, SqlTransaction trans, string paymentDetails, out string kontrahentId)
        {
            kontrahentId = null;

            List<string> listSymboli = StatementExportNotifyBase.GetPossibleFragmentsForCompanySymbol(paymentDetails, false);

            if (listSymboli.Count > 0)
            {
                // The candidates are formatted verbatim into the IN list, so each must already be
                // valid SQL literal text.
                string symboleString = string.Join(",", listSymboli);

                SqlCommand comm = conn.CreateCommand();
                comm.Transaction = trans;
                comm.CommandType = CommandType.Text;
                comm.CommandText =
    string.Format(@"
SELECT
	SYMBOL_KTR,
	NAZWA_KTR	
FROM 
    [KONTRAH]
WHERE 
    (SYMBOL_KTR IN ({0}))
AND
    (STATUS = 1)
", symboleString);

                using (SqlDataReader reader = comm.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        kontrahentId = reader["SYMBOL_KTR"] as string;

                        if (reader.Read())
                        {
                            kontrahentId = null;
                        }
                    }

                }
            }


        }

        /// <summary>
        /// Tries NIP candidates from the payment details against KONTRAH.NIP with hyphens and
        /// spaces removed, and requires exactly one active match.
        /// </summary>
        void GetKontrahentIdByNIP(SqlConnection conn, SqlTransaction trans, string paymentDetails, out string kontrahentId)
        {
            kontrahentId = null;

            List<string> listNIP = StatementExportNotifyBase.GetPossibleFragmentsForCompanyNIP(paymentDetails, true);

            if (listNIP.Count > 0)
            {
                string nip = string.Join(",", listNIP);

                SqlCommand comm = conn.CreateCommand();
                comm.Transaction = trans;
                comm.CommandType = CommandType.Text;
                comm.CommandText =
    string.Format(@"
SELECT
	SYMBOL_KTR,
	NIP	
FROM 
    [KONTRAH]
WHERE 
    (REPLACE(REPLACE(NIP,'-',''),' ','') IN ({0}))
AND
    (STATUS = 1)
", nip);

                using (SqlDataReader reader = comm.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        kontrahentId = reader["SYMBOL_KTR"] as string;

                        if (reader.Read())
                        {
                            kontrahentId = null;
                        }
                    }

                }
            }


        }

        /// <summary>
        /// Finds a unique active contractor whose trimmed EMAIL matches the given address. An empty
        /// address skips the query.
        /// </summary>
        void GetKontrahentIdByEmail(SqlConnection conn, SqlTransaction trans, string email, out string kontrahentId)
        {
            kontrahentId = null;

            if (!string.IsNullOrEmpty(email))
            {

                SqlCommand comm = conn.CreateCommand();
                comm.Transaction = trans;
                comm.CommandType = CommandType.Text;
                comm.CommandText = @"
SELECT
	SYMBOL_KTR,
	EMAIL	
FROM 
    [KONTRAH]
WHERE 
    (LTRIM(RTRIM(EMAIL)) LIKE @EMAIL) 
AND
    (STATUS = 1)
";
                // No wildcards are added, so the address must match the whole trimmed value unless
                // it contains '%' or '_'.
                comm.Parameters.AddWithValue("@EMAIL", email);

                using (SqlDataReader reader = comm.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        kontrahentId = reader["SYMBOL_KTR"] as string;

                        if (reader.Read())
                        {
                            kontrahentId = null;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Returns the SYMBOL_KAT of a type P or R category for the given year, matched by name or
        /// symbol. ExecuteScalar gives null when no row matches, and the as-cast also turns DBNull
        /// into null.
        /// </summary>
        string GetKategoriaSymbol(SqlConnection conn, SqlTransaction trans, string kategoriaNazwa, int rok)
        {
            SqlCommand comm = conn.CreateCommand();
            comm.Transaction = trans;
            comm.CommandType = CommandType.Text;
            comm.CommandText = @"
SELECT 
	[SYMBOL_KAT]
FROM
	[KATEGOR]
WHERE
    (([NAZWA_KAT] = @NAZWA_KAT) OR ([SYMBOL_KAT] = @NAZWA_KAT)) 
AND     
	([ROK] = @ROK)
AND
    ([TYP] IN ('P','R'))
";
            comm.Parameters.AddWithValue("@NAZWA_KAT", kategoriaNazwa);
            comm.Parameters.AddWithValue("@ROK", rok);

            string symbol = comm.ExecuteScalar() as string;

            return symbol;
        }

        /// <summary>
        /// Returns the rate for a currency from the first exchange table dated dataWaluty whose
        /// name contains numerTabeli, and reports that table's SYMBOL_TK. It returns null when no
        /// rate exists.
        /// </summary>
        decimal? PobierzKursWaluty(SqlConnection conn, SqlTransaction trans, string numerTabeli, string symbolWaluty, DateTime dataWaluty, out string symbolTabeliKursowej)
        {
            symbolTabeliKursowej = null;

            decimal? kurs = null;

            SqlCommand commKurs = conn.CreateCommand();
            commKurs.Transaction = trans;
            commKurs.CommandType = CommandType.Text;
            // TOP 1 in the subquery keeps the comparison single-valued even when several tables
            // match the date and name.
            commKurs.CommandText = @"
SELECT 
	[KURS],
	[SYMBOL_TK]
FROM 
	[KURSY]
WHERE
  [SYMBOL_TK] = (SELECT TOP 1 [SYMBOL_TK] FROM [TAB_KURS] WHERE ([DATA_TK] = @DATA_TK) AND ([NAZWA_TK] LIKE @NAZWA_TK))
AND  
  [SYMBOL_WAL] = @SYMBOL_WAL
";

            commKurs.Parameters.AddWithValue("@NAZWA_TK", "%" + numerTabeli + "%");
            commKurs.Parameters.AddWithValue("@DATA_TK", dataWaluty);
            commKurs.Parameters.AddWithValue("@SYMBOL_WAL", symbolWaluty);

            using (SqlDataReader reader = commKurs.ExecuteReader())
            {
                if (reader.Read())
                {
                    kurs = Convert.ToDecimal(reader["KURS"]);
                    symbolTabeliKursowej = reader["SYMBOL_TK"] as string;
                }
            }

            return kurs;
        }

        /// <summary>
        /// Inserts one NAGL_DOK line for a transaction under the given RK_WB key. It resolves the
        /// contractor, numbers the document, picks a category and converts the amount. A mapping
        /// with the ignore action returns without inserting, and every validation error throws so
        /// the caller rolls back.
        /// </summary>
        void InsertNAGL_DOK(SqlConnection conn, SqlTransaction trans, string kluczDokumentuWB, DateTime dtWyciagu, ITransaction.ITransaction transaction)
        {
            string kontrahentId = null;
            // The configured technical contractor is used whenever no real contractor is
            // identified.
            string kontrahentTechnicznyId = this.NotifySettings.KontrahentTechniczny;

            string partnerName = transaction.TransactionPartnerName;
            // The virtual account number is used only when the partner account number is null or
            // empty.
            string accountNumber = transaction.TransactionPartnerAccountNo ?? "";

            if (string.IsNullOrEmpty(accountNumber))
            {
                accountNumber = transaction.TransactionPartnerAccountNoVirtual ?? "";
            }

            string paymentDetails = transaction.GetPaymentDetails();


            bool isMapped = false;
            string mappingAction = "";
            string mappedAccountNumber = "";
            string mappedObjectType = "";

            // A configured mapping of the transaction to an account and object type takes priority
            // over the automatic lookups.
            if (GetPodmiotByAccountMapping(
                transaction,
                this.NotifySettings.ContractorAccountMapping,
                out mappingAction,
                out mappedAccountNumber,
                out mappedObjectType))
            {
                // The caller still commits and dequeues after this return, so the transaction
                // counts as exported with no NAGL_DOK row.
                if (mappingAction == Defines.TRANSACTION_MAPPED_ACTION_WB_IGNORE)
                {
                    //Akcja pominięcia operacji
                    return;
                }
                else
                {
                    // Only a BANK mapping sets isMapped and skips all automatic identification.
                    // Other mappings skip the chain only if their account lookup found a
                    // contractor.
                    isMapped = mappingAction == Defines.TRANSACTION_MAPPED_OBJECT_BANK || mappedObjectType == Defines.TRANSACTION_MAPPED_OBJECT_BANK;

                    // An empty object type is treated as Kontrahent.
                    if (string.IsNullOrEmpty(mappedObjectType) || (mappedObjectType == ((char)((int)Defines.TransactionMappedObjectType.Kontrahent)).ToString()))
                    {
                        GetPodmiotIdByAccountNumber(conn, trans, mappedAccountNumber, PodmiotTyp.Kontrahent, out kontrahentId);
                    }
                    else if (mappedObjectType == ((char)((int)Defines.TransactionMappedObjectType.InnyPodmiot)).ToString())
                    {
                        GetPodmiotIdByAccountNumber(conn, trans, mappedAccountNumber, PodmiotTyp.InnyPodmiot, out kontrahentId);
                    }
                    else if (mappedObjectType == ((char)((int)Defines.TransactionMappedObjectType.Pracownik)).ToString())
                    {
                        GetPodmiotIdByAccountNumber(conn, trans, mappedAccountNumber, PodmiotTyp.Pracownik, out kontrahentId);
                    }
                    else if (mappedObjectType == ((char)((int)Defines.TransactionMappedObjectType.Urzad)).ToString())
                    {
                        GetPodmiotIdByAccountNumber(conn, trans, mappedAccountNumber, PodmiotTyp.Urzad, out kontrahentId);
                    }
                    else if (mappedObjectType == ((char)((int)Defines.TransactionMappedObjectType.Wlasciciel)).ToString())
                    {
                        GetPodmiotIdByAccountNumber(conn, trans, mappedAccountNumber, PodmiotTyp.Wlasciciel, out kontrahentId);
                    }
                }
            }

            // Identification chain: each step runs only if its setting is on and every earlier
            // step left kontrahentId null, so the order below decides which evidence wins.
            if (!isMapped)
            {
                // Kinds are tried in a fixed order by symbol prefix: K, I, P, U, then W.
                if (kontrahentId == null && this.NotifySettings.IdentifyByAccountNumber)
                {
                    //Uzupełniamy z banku kontrahenta
                    GetPodmiotIdByAccountNumber(conn, trans, accountNumber, PodmiotTyp.Kontrahent, out kontrahentId);

                    if (kontrahentId == null)
                    {
                        GetPodmiotIdByAccountNumber(conn, trans, accountNumber, PodmiotTyp.InnyPodmiot, out kontrahentId);

                        if (kontrahentId == null)
                        {
                            GetPodmiotIdByAccountNumber(conn, trans, accountNumber, PodmiotTyp.Pracownik, out kontrahentId);

                            if (kontrahentId == null)
                            {
                                GetPodmiotIdByAccountNumber(conn, trans, accountNumber, PodmiotTyp.Urzad, out kontrahentId);

                                if (kontrahentId == null)
                                {
                                    GetPodmiotIdByAccountNumber(conn, trans, accountNumber, PodmiotTyp.Wlasciciel, out kontrahentId);

                                }
                            }
                        }
                    }
                }

                if (kontrahentId == null && this.NotifySettings.IdentifyByDokumentFinansowy)
                {
                    GetKontrahentIdByNumerDokumentuHandlowego(conn, trans, paymentDetails, transaction.GetPaymentDetails() ?? "", out kontrahentId);
                }

                if (kontrahentId == null && this.NotifySettings.IdentifyByNumerZamowienia)
                {
                    GetKontrahentIdByNumerZamowienia(conn, trans, paymentDetails, transaction.GetPaymentDetails() ?? "", out kontrahentId);
                }


                if (kontrahentId == null && this.NotifySettings.IdentifyByCustomIdentifier && !string.IsNullOrEmpty(this.NotifySettings.CustomIdentifierFormat))
                {
                    string customIdentifier = GetCustomIdentifier(transaction, this.NotifySettings.CustomIdentifierFormat);
                    if (!string.IsNullOrEmpty(customIdentifier))
                    {
                        GetKontrahentIdByCustomIdentifier(conn, trans, customIdentifier, out kontrahentId);
                    }
                }


                if (kontrahentId == null && this.NotifySettings.IdentifyByCompanyName)
                {
                    // The postcode comes from the single-line description, and it narrows the
                    // company-name search when one is found.
                    string kodPocztowy = GetKodPocztowy(transaction.GetSingleLineDescription());

                    GetKontrahentIdByCompanyName(conn, trans, transaction.GetPartnerName()??"", kodPocztowy, out kontrahentId);
                }

                if (kontrahentId == null && this.NotifySettings.IdentifyByPersonalData)
                {
                    string nazwiskoPo = "";
                    string nazwiskoPrzed = "";
                    string imie = "";
                    string kodPocztowy = "";

                    // Runs only when GetOsobaFizycznaData finds personal data in the description.
                    if (GetOsobaFizycznaData(transaction.TransactionDescription, out nazwiskoPo, out nazwiskoPrzed, out imie, out kodPocztowy))
                    {
                        GetKontrahentIdByPersonalData(conn, trans, imie, nazwiskoPo, nazwiskoPrzed, kodPocztowy, out kontrahentId);
                    }
                }



                if (kontrahentId == null && this.NotifySettings.IdentifyByNIP)
                {
                    GetKontrahentIdByNIP(conn, trans, transaction.TransactionPaymentDetails ?? "", out kontrahentId);
                }


                if (kontrahentId == null && this.NotifySettings.IdentifyByEmail)
                {
                    string email = GetEmail(transaction.GetSingleLineDescription());
                    GetKontrahentIdByEmail(conn, trans, email, out kontrahentId);
                }

                if (kontrahentId == null && this.NotifySettings.IdentifyBySymbol)
                {
                    GetKontrahentIdBySymbol(conn, trans, transaction.TransactionPaymentDetails ?? "", out kontrahentId);
                }
            }

            // A real contractor replaces the technical one in both SYMBOL_KTR and KTR_ROZR.
            if (!string.IsNullOrEmpty(kontrahentId))
            {
                kontrahentTechnicznyId = kontrahentId;
            }


            DateTime dtGodzina = DateTime.Now;

            // A zero amount counts as a credit, which gives operation BP.
            bool czyWpLubWYP = transaction.TransactionAmount >= 0 ? true : false;

            string operation = "";
            if (czyWpLubWYP)
            {
                operation = "BP";
            }
            else
            {
                operation = "BW";
            }



            // The document key base is operation/register/two-digit year/. For register "B1" and a
            // credit, it becomes "BP/B1/" plus the booking year's last two digits and "/".
            string nrDokBase = operation + "/" + _symbolKasy + "/{yy}/";
            nrDokBase = nrDokBase.Replace("{yy}", transaction.TransactionBookingDate.ToString("yy", CultureInfo.InvariantCulture));

            SqlCommand comm = conn.CreateCommand();
            comm.Transaction = trans;
            comm.CommandType = CommandType.Text;

            // Finds the highest numeric NR_DOK among existing lines with this key base, using the
            // same leading-zero stripping as the RK_WB serial. The serial therefore restarts for
            // each operation, register and year.
            comm.CommandText = @"
SELECT Max(CAST ( ISNULL(SUBSTRING([NR_DOK], PATINDEX('%[^0]%', [NR_DOK]+'.'), LEN([NR_DOK])),0)  AS INT )) AS NumerSeryjny
  FROM [NAGL_DOK]
  WHERE 
([KLUCZ_DOK] LIKE @KLUCZ_DOK)

";

            comm.Parameters.AddWithValue("@KLUCZ_DOK", nrDokBase + "%");

            object obj = comm.ExecuteScalar();
            // With no existing lines the scalar is DBNull, so the serial starts at 1.
            int numerSeryjnyDebet = Convert.ToInt32(obj as int? ?? 0);
            ++numerSeryjnyDebet;


            string kategoriaSymbol = null;
            // With SetKategoria on, the transaction's group name is tried first and
            // KategoriaOperacji is the fallback; otherwise only KategoriaOperacji is used. The
            // year of the statement date selects the category year.
            if (NotifySettings.SetKategoria)
            {
                if (!string.IsNullOrEmpty(transaction.TransactionGroupName))
                {
                    kategoriaSymbol = GetKategoriaSymbol(conn, trans, transaction.TransactionGroupName, dtWyciagu.Year);
                }
                if (string.IsNullOrEmpty(kategoriaSymbol) && !string.IsNullOrEmpty(NotifySettings.KategoriaOperacji))
                {
                    kategoriaSymbol = GetKategoriaSymbol(conn, trans, NotifySettings.KategoriaOperacji, dtWyciagu.Year);
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(NotifySettings.KategoriaOperacji))
                {
                    kategoriaSymbol = GetKategoriaSymbol(conn, trans, NotifySettings.KategoriaOperacji, dtWyciagu.Year);
                }
            }


            decimal kwota = Math.Abs(transaction.TransactionAmount);

            string walutaSymbol = _a.AccountCurrency.ToUpper();

            // The rate stays 1 for PLN and also when no table template is configured, so the value
            // then equals the amount.
            decimal? kurs = 1.0M;

            DateTime dataKursu = transaction.TransactionBookingDate;
            string symbolTabeliKursowej = null;


            if (walutaSymbol != "PLN")
            {
                //Pobieramy kurs z tabeli NBP	
                string nrTabelyKursow = this.NotifySettings.TabelaKursuSymbol;

                if (!string.IsNullOrEmpty(nrTabelyKursow))
                {

                    // {NBP-1D} moves the rate date back one day, then to the date GetWorkingDay
                    // returns, and leaves a {NBP} token for the numbering below.
                    if (nrTabelyKursow.Contains("{NBP-1D}"))
                    {
                        dataKursu = dataKursu.AddDays(-1);
                        dataKursu = GetWorkingDay(dataKursu);
                        nrTabelyKursow = nrTabelyKursow.Replace("{NBP-1D}", "{NBP}");
                    }

                    nrTabelyKursow = nrTabelyKursow.Replace("{yyyy}", dataKursu.ToString("yyyy", CultureInfo.InvariantCulture));
                    nrTabelyKursow = nrTabelyKursow.Replace("{MM}", dataKursu.ToString("MM", CultureInfo.InvariantCulture));
                    nrTabelyKursow = nrTabelyKursow.Replace("{dd}", dataKursu.ToString("dd", CultureInfo.InvariantCulture));

                    // {NBP} becomes the GetWorkingDays count from 1 January to the rate date,
                    // padded to three digits; a count of 5 gives "005".
                    int numerDniaWTabeliNBP = GetWorkingDays(new DateTime(dataKursu.Year, 1, 1), dataKursu);
                    nrTabelyKursow = nrTabelyKursow.Replace("{NBP}", numerDniaWTabeliNBP.ToString().PadLeft(3, '0'));

                    kurs = PobierzKursWaluty(conn, trans, nrTabelyKursow, walutaSymbol, dataKursu, out symbolTabeliKursowej);

                    // Throwing here rolls back the whole transaction, including any RK_WB header
                    // just created.
                    if (!kurs.HasValue)
                    {
                        throw new Exception(this.GateName + ": Brak definicji kursu waluty " + walutaSymbol + " na dzień " + dataKursu.Date.ToString("dd-MM-yyyy"));
                    }
                }
            }

            // For example, 100.00 at a rate of 4.2500 gives 425.0000, which is stored in WARTOSC
            // and SUMA_BRU.
            decimal wartoscWaluta = (kwota * kurs.Value);


            comm = conn.CreateCommand();


            comm.Transaction = trans;
            comm.CommandType = CommandType.Text;



            comm.CommandText = @"

INSERT INTO NAGL_DOK 
(
NR_DOK,DATA_DOK,KLUCZ_DOK,SYMBOL_KTR,NR_DOK_D,
UWAGI,WARTOSC,SYMBOL_OPE,
SYMBOL_REJ,
DATA_DOK_D,
SUMA_BRU,WN,MA,
SYMBOL_MAG,SYMBOL_KAT,SYMBOL_KAS,NR_RK_WB,KTR_ROZR,
PRZYCHOD_K,ROZCHOD_K,
GODZINA,SYMBOL_WAL,SYMBOL_TK,KURS_WAL,WART_WAL,SYMBOL_ODZ,DATA_FK,ID_RABAT,DATA_KPR,CZY_ROZL
) 
VALUES 
(
@NR_DOK,@DATA_DOK,@KLUCZ_DOK,@SYMBOL_KTR,@NR_DOK_D,
@UWAGI,@WARTOSC,@SYMBOL_OPE,
@SYMBOL_REJ,
@DATA_DOK_D,
@SUMA_BRU,@WN,@MA,
@SYMBOL_MAG,@SYMBOL_KAT,@SYMBOL_KAS,@NR_RK_WB,@KTR_ROZR,
@PRZYCHOD_K,@ROZCHOD_K,
@GODZINA,@SYMBOL_WAL,@SYMBOL_TK,@KURS_WAL,@WART_WAL,@SYMBOL_ODZ,@DATA_FK,@ID_RABAT,@DATA_KPR,@CZY_ROZL)

select ident_current('NAGL_DOK') as id
";



            int iloscMaskowWPolu = Regex.Matches(this.NotifySettings.BankStatementNumber, "#").Count;

            // The serial is padded to the number of '#' characters in the statement template. With
            // four '#', serial 42 becomes "0042" and the key becomes the base plus "0042".
            string numerDokDebetFormatowany = numerSeryjnyDebet.ToString().PadLeft(iloscMaskowWPolu, '0');

            nrDokBase += numerDokDebetFormatowany;

            string uwagi = GetUwagi(transaction);

            // These length checks run before the insert; any failure throws, and the caller rolls
            // back the open transaction.
            if (numerDokDebetFormatowany.Length > 6)
                throw new Exception("Zbyt długi numer dokumentu - '" + numerDokDebetFormatowany + "'");


            if (nrDokBase.Length > 16)
                throw new Exception("Zbyt długi klucz dokumentu - '" + nrDokBase + "'");

            if (kluczDokumentuWB.Length > 13)
                throw new Exception("Zbyt długi klucz wyciągu bankowego - '" + kluczDokumentuWB + "'");

            if (kontrahentTechnicznyId.Length > 6)
                throw new Exception("Zbyt długi symbol kontrahenta - '" + kontrahentTechnicznyId + "'");

            comm.Parameters.AddWithValue("@NR_DOK", numerDokDebetFormatowany);
            comm.Parameters.AddWithValue("@DATA_DOK", transaction.TransactionBookingDate.Date);
            comm.Parameters.AddWithValue("@KLUCZ_DOK", nrDokBase);
            // The full key is stored both as KLUCZ_DOK and as NR_DOK_D.
            comm.Parameters.AddWithValue("@NR_DOK_D", nrDokBase);
            comm.Parameters.AddWithValue("@UWAGI", uwagi);
            comm.Parameters.AddWithValue("@WARTOSC", wartoscWaluta);
            comm.Parameters.AddWithValue("@CZY_ROZL", 0);
            comm.Parameters.AddWithValue("@SYMBOL_KTR", kontrahentTechnicznyId);
            comm.Parameters.AddWithValue("@KTR_ROZR", kontrahentTechnicznyId);

            comm.Parameters.AddWithValue("@SYMBOL_OPE", this.NotifySettings.Operator);
            // The register value is the operation and register symbol without year or serial, for
            // example "BP/B1".
            comm.Parameters.AddWithValue("@SYMBOL_REJ", operation + "/" + _symbolKasy);
            comm.Parameters.AddWithValue("@DATA_DOK_D", transaction.TransactionBookingDate.Date);
            comm.Parameters.AddWithValue("@SUMA_BRU", wartoscWaluta);

            // A credit posts the absolute amount to MA and PRZYCHOD_K, and a debit posts it to WN
            // and ROZCHOD_K. UpdateSaldoWB later sums PRZYCHOD_K and ROZCHOD_K.
            if (czyWpLubWYP)
            {
                comm.Parameters.AddWithValue("@MA", kwota);
                comm.Parameters.AddWithValue("@WN", 0.0M);
                comm.Parameters.AddWithValue("@PRZYCHOD_K", kwota);
                comm.Parameters.AddWithValue("@ROZCHOD_K", 0.0M);

            }
            else
            {
                comm.Parameters.AddWithValue("@MA", 0.0M);
                comm.Parameters.AddWithValue("@WN", kwota);
                comm.Parameters.AddWithValue("@PRZYCHOD_K", 0.0M);
                comm.Parameters.AddWithValue("@ROZCHOD_K", kwota);
            }
            comm.Parameters.AddWithValue("@SYMBOL_MAG", this.NotifySettings.Magazyn);
            comm.Parameters.AddWithValue("@SYMBOL_KAT", kategoriaSymbol ?? "");
            comm.Parameters.AddWithValue("@SYMBOL_KAS", _symbolKasy);
            comm.Parameters.AddWithValue("@NR_RK_WB", kluczDokumentuWB);
            comm.Parameters.AddWithValue("@GODZINA", dtGodzina.ToString("HH:mm:ss", CultureInfo.InvariantCulture));
            // For PLN, the currency and table symbols are empty and KURS_WAL is 0. Otherwise the
            // actual rate and table are stored.
            comm.Parameters.AddWithValue("@SYMBOL_WAL", walutaSymbol == "PLN" ? "" : walutaSymbol);
            comm.Parameters.AddWithValue("@SYMBOL_TK", walutaSymbol == "PLN" ? "" : symbolTabeliKursowej);
            comm.Parameters.AddWithValue("@KURS_WAL", walutaSymbol == "PLN" ? 0.0M : kurs.Value);
            // WART_WAL keeps the unconverted absolute amount alongside the converted WARTOSC.
            comm.Parameters.AddWithValue("@WART_WAL", kwota);
            comm.Parameters.AddWithValue("@SYMBOL_ODZ", this.NotifySettings.Oddzial);
            comm.Parameters.AddWithValue("@DATA_FK", transaction.TransactionBookingDate.Date);
            comm.Parameters.AddWithValue("@ID_RABAT", -1);
            comm.Parameters.AddWithValue("@DATA_KPR", transaction.TransactionBookingDate.Date);

            comm.ExecuteScalar();
        }

        /// <summary>
        /// Builds the multi-line UWAGI text from the transaction's direction, type, reference,
        /// account, amount, partner and payment details.
        /// </summary>
        string GetUwagi(ITransaction.ITransaction transaction)
        {
            string account = "";
            if (!string.IsNullOrEmpty(transaction.TransactionPartnerAccountNo))
            {
                account = transaction.TransactionPartnerAccountNo;
            }
            if (string.IsNullOrEmpty(account))
                account = transaction.TransactionPartnerAccountNoVirtual;

            string partnerName = transaction.GetPartnerName();
            string paymentDetails = transaction.GetPaymentDetails();

            StringBuilder sb = new StringBuilder();

            sb.AppendLine(transaction.TransactionAmount >= 0 ? "UZNANIE" : "OBCIĄŻENIE");
            sb.AppendLine("Nr wyciągu: ");
            sb.AppendLine("Opis transakcji: " + transaction.TransactionType);
            sb.AppendLine("Nr referencyjny transakcji: " + transaction.TransactionRefNumber);
            sb.AppendLine("Konto: " + account);
            // The amount uses invariant culture and the currency code follows with no space, for
            // example "-12.50PLN".
            sb.AppendLine("Kwota: " + transaction.TransactionAmount.ToString(CultureInfo.InvariantCulture) + _a.AccountCurrency.ToUpper());
            sb.AppendLine("Kontrahent: " + partnerName);
            sb.AppendLine("Płatność: " + paymentDetails);

            return sb.ToString();
        }


        /// <summary>
        /// Recomputes the header's PRZYCHODY and ROZCHODY from all NAGL_DOK lines linked to it. It
        /// runs outside any SqlTransaction, after the line has been committed.
        /// </summary>
        void UpdateSaldoWB(SqlConnection conn, string kluczDokumentuWB)
        {
            SqlCommand commUpd = conn.CreateCommand();
            commUpd.CommandType = CommandType.Text;

            // The totals are rebuilt from scratch rather than incremented, so running it again
            // gives the same result. ISNULL sets them to 0 when no lines are linked.
            commUpd.CommandText = @"
UPDATE
	RK_WB
SET	
    PRZYCHODY = (SELECT ISNULL(SUM(PRZYCHOD_K),0) FROM NAGL_DOK WHERE NR_RK_WB = @KLUCZ_DOK),
    ROZCHODY = (SELECT ISNULL(SUM(ROZCHOD_K),0) FROM NAGL_DOK WHERE NR_RK_WB = @KLUCZ_DOK)
WHERE 
    KLUCZ_DOK = @KLUCZ_DOK;
";

            commUpd.Parameters.AddWithValue("@KLUCZ_DOK", kluczDokumentuWB);

            commUpd.ExecuteNonQuery();
        }

        /// <summary>
        /// Runs the export: schema dump, version gate, KASY lookup and settings length checks, then
        /// the per-transaction loop on one connection, ending with a summary toast.
        /// </summary>
        protected override void PerformSendNotifyImplementation()
        {
            string schema = "";
            // A schema failure is ignored because the dump is only extra detail passed to
            // ThrowUnknownDatabaseVersion.
            try
            {
                schema = CollectSchema();
            }
            catch
            {
            }

            string wersjaDB = GetDBVersion();
            string[] wersjaDBsplit = wersjaDB.Split(new string[] { "." }, StringSplitOptions.None);

            // A major version above 3, or 3 with a middle part above 92, stops the export;
            // "3.92.05" passes and "3.93.00" does not.
            if (int.Parse(wersjaDBsplit[0]) > 3)
            {
                ThrowUnknownDatabaseVersion(wersjaDB.ToString(), schema);
            }

            if (int.Parse(wersjaDBsplit[0]) == 3 && int.Parse(wersjaDBsplit[1]) > 92)
            {
                ThrowUnknownDatabaseVersion(wersjaDB.ToString(), schema);
            }


            // Its return value is ignored; the call matters because it sets _symbolKasy or throws
            // before any write.
            GetSymbolKasy();


            // Operator, Magazyn and Oddzial are checked once up front because InsertNAGL_DOK
            // writes them on every line.
            if (NotifySettings.Operator.Length > 5)
                throw new Exception("Zbyt długi kod operatora - '" + NotifySettings.Operator + "'");

            if (NotifySettings.Magazyn.Length > 6)
                throw new Exception("Zbyt długi kod magazynu - '" + NotifySettings.Magazyn + "'");

            if (NotifySettings.Oddzial.Length > 6)
                throw new Exception("Zbyt długi kod oddziału - '" + NotifySettings.Oddzial + "'");

            using (SqlConnection conn = new SqlConnection(GetConnectionString()))
            {
                conn.Open();

                SqlTransaction trans = null;

                int waitingTransactionId = 0;
                // The transaction is only peeked here and dequeued after the commit. A failure
                // rethrows and leaves it at the head of the queue with everything behind it.
                while (queue.Count > 0)
                {
                    ITransaction.ITransaction transaction = queue.Peek();

                    // In daily mode, the statement date is the booking date when
                    // ImportOnTransactionDate is set and today otherwise. In monthly mode, it is
                    // the last day of the booking month, such as the 29th for February in a leap
                    // year.
                    DateTime dataOstatniegoWyciagu = DateTime.Today;
                    if (NotifySettings.BankStatementType == (int)BankStatementType.Dzienny)
                    {
                        if (NotifySettings.ImportOnTransactionDate)
                        {
                            dataOstatniegoWyciagu = transaction.TransactionBookingDate.Date;
                        }
                    }
                    else if (NotifySettings.BankStatementType == (int)BankStatementType.Miesieczny)
                    {
                        int daysInMonth = DateTime.DaysInMonth(
                        transaction.TransactionBookingDate.Year, transaction.TransactionBookingDate.Month);

                        dataOstatniegoWyciagu = new DateTime(
                            transaction.TransactionBookingDate.Year, transaction.TransactionBookingDate.Month, daysInMonth);
                    }

                    string numerWyciagu = FormatujNumerWyciagu(dataOstatniegoWyciagu, NotifySettings.BankStatementNumber);
                    string kluczDokumentuWB = null;

                    try
                    {
                        trans = conn.BeginTransaction();

                        kluczDokumentuWB = GetRKWBKluczDokumentu(conn, trans, _symbolKasy, dataOstatniegoWyciagu, numerWyciagu);

                        InsertNAGL_DOK(conn, trans, kluczDokumentuWB, dataOstatniegoWyciagu, transaction);
                        // trans is cleared right after the commit, so a later exception in this
                        // block does not try to roll back a committed transaction.
                        trans.Commit();
                        trans = null;
                        queue.Dequeue();
                        ++waitingTransactionId;

                        // This runs after the dequeue, so a failure here rethrows but does not put
                        // the transaction back in the queue.
                        UpdateTransactionGroupAndStatusAndNote(transaction,
                            NotifySettings.AssignStatusNameAfterImport, NotifySettings.AssignGroupNameAfterImport, null);

                    }
                    catch (Exception)
                    {
                        // Undoes the header and line inserts of this transaction only; earlier
                        // transactions are already committed.
                        if (trans != null)
                        {
                            trans.Rollback();
                        }
                        throw;
                    }

                    // Totals are refreshed after each commit, and their errors go to
                    // HandleUpdateStatementSummaryException instead of stopping the loop.
                    if (!string.IsNullOrEmpty(kluczDokumentuWB))
                    {
                        try
                        {
                            UpdateSaldoWB(conn, kluczDokumentuWB);
                        }
                        catch (Exception ex)
                        {
                            HandleUpdateStatementSummaryException(ex);
                        }
                    }
                }


                // Reports how many transactions were committed in this run and how many are still
                // queued.
                PostToastNotificationEventArgs ptne = new PostToastNotificationEventArgs("", "", null);
                ptne.Title = this.GateName;
                ptne.Message = string.Format("Eksport zakończony.\r\nIlość zapisanych operacji: {0}.\r\nW kolejce: {1}.",
                waitingTransactionId, queue.Count);
                OnPostToastNotification(ptne);
            }
        }

        /// <summary>
        /// Subscribers attaching through the INotify interface are forwarded to the base class
        /// event, which is the event the base raises.
        /// </summary>
        event INotify.Events.ExceptionOccurredEventHandler INotify.INotify.ExceptionOccurred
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
        /// Forwards toast subscriptions the same way, so the toasts raised here and in the lookups
        /// reach interface subscribers.
        /// </summary>
        event INotify.Events.PostToastNotificationEventHandler INotify.INotify.PostToastNotification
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
