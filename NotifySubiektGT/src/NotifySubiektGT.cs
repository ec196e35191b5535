/*
 * Lets bank statement transactions into an export pipeline and looks up matching records in an SQL
 * Server database. AddTransaction drops transactions by amount sign and the NotifySettings flags
 * before handing them to the base class. GetConnectionString builds the connection from
 * NotifySettings.DatabaseConnectivity, and TestConnectivity uses it to check access. The private
 * lookups take an open connection and a caller-owned transaction, attach it to every command, and
 * resolve bank accounts, cash desks, linked VAT accounts, history rows and kontrahent ids. Most
 * kontrahent lookups accept only a unique match and return null when a second row appears.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using INotify;
using ITransaction;
using IAccount;
using INotify.StatementExportNotify;

namespace dorvaRel
{
    public partial class NotifySubiektGT : StatementExportNotifyBase, INotify4, INotify3, INotify2, INotify.INotify
    {
        public NotifySubiektGT()
        {
            // Starts with a fresh settings object, so Configure, GetConnectionString and the
            // lookups have settings to read before anything is assigned.
            NotifySettings = new NotifySettings();
        }

        public override string GateName => "Eksport wyciągów do Insert (Su\\Re\\Gr) GT";
        public override string GateVer => "15.2";

        public NotifySettings NotifySettings { get; set; }

        /// <summary>
        /// Filters by sign before queuing: zero amounts are always dropped, and credits and debits
        /// are each dropped when their import flag is off. For example, 12.50 with
        /// ImportCreditTransactions false returns early, while -12.50 still reaches the base class
        /// if ImportDebitTransactions is true.
        /// </summary>
        public override void AddTransaction(ITransaction.ITransaction t)
        {
            if (t.TransactionAmount == 0.0M)
            {
                return;
            }
            if (!NotifySettings.ImportCreditTransactions)
            {
                // Zero has already returned above, so ">= 0" here only catches positive amounts.
                if (t.TransactionAmount >= 0)
                {
                    return;
                }
            }
            if (!NotifySettings.ImportDebitTransactions)
            {
                if (t.TransactionAmount < 0)
                {
                    return;
                }
            }
            base.AddTransaction(t);

        }

        public override void Configure(object o)
        {
            // The dialog is modal and is given this instance. Disposal happens only after it
            // closes, so settings edits must be complete by then. The argument o is not used.
            using (FormNotifySettings form = new FormNotifySettings(this))
            {
                form.ShowDialog();
            }
        }

        protected override string GetConnectionString()
        {
            var sb = new SqlConnectionStringBuilder();
            sb.DataSource = NotifySettings.DatabaseConnectivity.Host;
            sb.InitialCatalog = NotifySettings.DatabaseConnectivity.Database;
            // An empty or null login switches to Windows authentication. The login and password
            // are still copied into the builder afterwards.
            sb.IntegratedSecurity = String.IsNullOrEmpty(NotifySettings.DatabaseConnectivity.UserLogin);
            sb.UserID = NotifySettings.DatabaseConnectivity.UserLogin;
            sb.Password = NotifySettings.DatabaseConnectivity.UserPassword;
            return sb.ConnectionString;
        }

        /// <summary>
        /// Returns true only if opening the connection, running the count query and calling
        /// GetUzytkownikId all succeed. Any exception is shown to the user through MsgBox and turns
        /// into false rather than propagating.
        /// </summary>
        public bool TestConnectivity()
        {
            try
            {
                // Create and open the connection in a using block. This ensures that 
                // all resources will be closed and disposed when the code exits.
                using (SqlConnection conn = new SqlConnection(GetConnectionString()))
                {
                    conn.Open();

                    SqlCommand cmd = conn.CreateCommand();
                    cmd.CommandText = @"SELECT COUNT(*) FROM [nz__Finanse]";
                    // The count result is discarded. The call only has to succeed, which shows the
                    // table is reachable with these credentials.
                    cmd.ExecuteNonQuery();

                    // GetUzytkownikId is called without a transaction. Its result is ignored, so
                    // only an exception from it affects the outcome.
                    int? ID = GetUzytkownikId(conn, null);

                    return true;
                }
            }
            catch (Exception ex)
            {
                MsgBox("Insert GT: Błąd połączenia z bazą danych:\r\n" + ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Shared state: holds the number of the VAT account linked by the last GetRachVATId call
        /// that found a row, and stays empty until then.
        /// </summary>
        private string _rachVATNumerRachunku = "";
        /// <summary>
        /// Convenience overload that discards is_Rodzaj. The local result only serves as the out
        /// target.
        /// </summary>
        private int? GetPodmiotIdByAccountNumber(SqlConnection conn, SqlTransaction trans, string numerRachunku, TypObiektu typObiektu, out int? rb_IdObiektu)
        {
            int? result = null;
            return GetPodmiotIdByAccountNumber(conn, trans, numerRachunku, typObiektu, out rb_IdObiektu, out result);
        }
        /// <summary>
        /// Returns the rb_Id of the first non-'U' bank account row of the given object type whose
        /// number, stripped of spaces and hyphens, matches the normalized input. The owning object
        /// id comes back through rb_IdObiektu. An empty number returns all nulls without touching
        /// the database.
        /// </summary>
        private int? GetPodmiotIdByAccountNumber(SqlConnection conn, SqlTransaction trans, string numerRachunku, TypObiektu typObiektu, out int? rb_IdObiektu, out int? is_Rodzaj)
        {
            int? result = null;
            rb_IdObiektu = null;
            is_Rodzaj = null;
            if (!String.IsNullOrEmpty(numerRachunku))
            {
                SqlCommand cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                // There are three query shapes. Instytucja joins is__Instytucja and also yields
                // is_Rodzaj, Kontrahent joins kh__Kontrahent and skips rows with kh_Zablokowany
                // other than 0, and any other type queries the account table alone.
                if (typObiektu== TypObiektu.Instytucja)
                {
                    cmd.CommandText = @"
SELECT 
    rb_Id, 
    rb_IdObiektu,
    is_Rodzaj
FROM 
    rb__RachBankowy r 
JOIN 
    [is__Instytucja] i ON r.rb_IdObiektu = i.is_Id
WHERE 
    (REPLACE(REPLACE(LTRIM(RTRIM(rb_Numer)),' ',''),'-','') LIKE @NumerBezSeparatorow)  
AND 
    (rb_TypObiektu=@rb_TypObiektu) 
AND 
    (rb_Status <> 'U')  
";
                    // The leading "%" makes this a suffix match, so the stored number only has to
                    // end with the normalized input.
                    cmd.Parameters.AddWithValue("@NumerBezSeparatorow", "%" + NumberRachunkuBezSeparatorowIPL(numerRachunku));
                    cmd.Parameters.AddWithValue("@rb_TypObiektu", (int)typObiektu);

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        // Only the first row is read, and there is no ORDER BY. If several
                        // accounts match, the server decides which one wins.
                        if (dr.Read())
                        {
                            result = (int?)dr["rb_Id"];
                            rb_IdObiektu = (int?)dr["rb_IdObiektu"];
                            is_Rodzaj = (int?)dr["is_Rodzaj"];
                        }
                    }
                }
                else
                 if (typObiektu == TypObiektu.Kontrahent)
                {
                    cmd.CommandText = @"
SELECT 
    rb_Id, 
    rb_IdObiektu
FROM 
    rb__RachBankowy r
JOIN 
    [kh__Kontrahent] k 
ON 
    r.rb_IdObiektu = k.kh_Id 
WHERE 
    (REPLACE(REPLACE(LTRIM(RTRIM(rb_Numer)),' ',''),'-','') LIKE @NumerBezSeparatorow)  
AND 
    (rb_TypObiektu=@rb_TypObiektu) 
AND 
    (rb_Status <> 'U') 
AND
    (k.[kh_Zablokowany] = 0)
";
                    cmd.Parameters.AddWithValue("@NumerBezSeparatorow", "%" + NumberRachunkuBezSeparatorowIPL(numerRachunku));
                    cmd.Parameters.AddWithValue("@rb_TypObiektu", (int)typObiektu);

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            result = (int?)dr["rb_Id"];
                            rb_IdObiektu = (int?)dr["rb_IdObiektu"]; 
                        }
                    }
                }
                else
                {
                    cmd.CommandText = @"
SELECT 
    rb_Id, 
    rb_IdObiektu
FROM 
    rb__RachBankowy 
WHERE 
    (REPLACE(REPLACE(LTRIM(RTRIM(rb_Numer)),' ',''),'-','') LIKE @NumerBezSeparatorow)  
AND 
    (rb_TypObiektu=@rb_TypObiektu) 
AND 
    (rb_Status <> 'U')  
";
                    cmd.Parameters.AddWithValue("@NumerBezSeparatorow", "%" + NumberRachunkuBezSeparatorowIPL(numerRachunku));
                    cmd.Parameters.AddWithValue("@rb_TypObiektu", (int)typObiektu);

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            result = (int?)dr["rb_Id"];
                            rb_IdObiektu = (int?)dr["rb_IdObiektu"];
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the database-level extended property named 'wer', or an empty string when it is
        /// absent or the query throws. Errors are swallowed here, so callers cannot tell a failure
        /// from a missing property.
        /// </summary>
        private string GetInsertGTDBVersion(SqlConnection conn, SqlTransaction trans)
        {
            string sResult = "";
            if (String.IsNullOrEmpty(sResult))
            {
                // get version from extended properties
                try
                {
                    SqlCommand cmd = conn.CreateCommand();
                    cmd.CommandType = CommandType.Text;
                    cmd.Transaction = trans;
                    // fn_listextendedproperty with every argument left as default lists the
                    // properties attached to the database itself.
                    cmd.CommandText = @"
                    SELECT CONVERT(sysname, value) as wer FROM ::fn_listextendedproperty( default, default, default, default, default, default, default ) WHERE name = 'wer'
";
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            sResult = (dr[$"wer"] as string) ?? "";
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            return sResult;
        }
        /// <summary>
        /// Resolves the id of the configured own bank account of type Podmiot in the currency of
        /// _a. Returns null when no row matches and throws when no account number is configured.
        /// </summary>
        private int? GetOwnRachId(SqlConnection conn, SqlTransaction trans)
        {
            int? result = null;

            // When ImportAccountNo is empty, it is filled from _a.AccountNumber and written back
            // into NotifySettings. Later calls, and GetKasaGotowkowaId, then see that value as if
            // it had been configured.
            if (String.IsNullOrEmpty(NotifySettings.ImportAccountNo))
            {
                NotifySettings.ImportAccountNo = _a.AccountNumber;
            }
            if (String.IsNullOrEmpty(NotifySettings.ImportAccountNo))
            {
                throw new Exception("Skonfiguruj numer rachunku do importu w ustawieniach pluginu.");
            }

            SqlCommand cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = @"
SELECT 
    rb_Id, 
    rb_IdObiektu
FROM 
    rb__RachBankowy 
WHERE 
    (REPLACE(REPLACE(LTRIM(RTRIM(rb_Numer)),' ',''),'-','') LIKE @NumerBezSeparatorow)  
AND 
    (rb_IdWaluty=@rb_IdWaluty)  
AND 
    (rb_TypObiektu=@rb_TypObiektu) 
AND 
    (rb_Status <> 'U')  
ORDER BY 
    rb_Nazwa DESC
";
            cmd.Parameters.AddWithValue("@rb_IdWaluty", _a.AccountCurrency);
            cmd.Parameters.AddWithValue("@NumerBezSeparatorow", "%" + NumberRachunkuBezSeparatorowIPL(NotifySettings.ImportAccountNo));
            cmd.Parameters.AddWithValue("@rb_TypObiektu", (int)TypObiektu.Podmiot);

            using (SqlDataReader dr = cmd.ExecuteReader())
            {
                if (dr.Read())
                {
                    result = (int?)dr["rb_Id"];
                }
            }
            return result;
        }
        /// <summary>
        /// Uses the same ImportAccountNo setting as GetOwnRachId, with the same fallback and
        /// write-back, but treats it as a cash desk symbol. Returns null when no desk matches.
        /// </summary>
        private int? GetKasaGotowkowaId(SqlConnection conn, SqlTransaction trans)
        {
            if (String.IsNullOrEmpty(NotifySettings.ImportAccountNo))
            {
                NotifySettings.ImportAccountNo = _a.AccountNumber;
            }
            if (String.IsNullOrEmpty(NotifySettings.ImportAccountNo))
            {
                throw new Exception("Skonfiguruj symbol kasy gotówkowej do importu w ustawieniach pluginu.");
            }
            SqlCommand cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandText = @"
SELECT
    [ks_Id] 
FROM 
    [dks_Kasa] 
WHERE 
    ([ks_Symbol]=@ks_Symbol) 
AND
    (([ks_Waluta]=@ks_Waluta) OR ([ks_Waluta] IS NULL) AND ([ks_Wielowalutowa]=1))
";
            cmd.CommandType = CommandType.Text;
            cmd.Parameters.AddWithValue("@ks_Symbol", NotifySettings.ImportAccountNo);
            // The currency is upper-cased before comparison. The symbol is passed unchanged.
            cmd.Parameters.AddWithValue("@ks_Waluta", _a.AccountCurrency.ToUpper());

            // ExecuteScalar yields the first column of the first row. "as int?" turns both "no
            // row" and DBNull into null.
            return cmd.ExecuteScalar() as int?;
        }
        /// <summary>
        /// Reads the VAT account linked to rb_Id and its number in one query. A null link gives a
        /// null id and an empty number.
        /// </summary>
        private int? GetRachVATId(SqlConnection conn, SqlTransaction trans, int rb_Id)
        {
            int? result = null;
            SqlCommand cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = @"
SELECT
    [rb_IdPowiazanyRachunekVAT],
    (SELECT [rb_Numer] FROM [rb__RachBankowy] rb2 WHERE rb2.[rb_Id] = rb.[rb_IdPowiazanyRachunekVAT]) AS rb_Numer
FROM 
    [rb__RachBankowy] rb 
WHERE 
    rb.[rb_Id] = @rb_Id
";
            cmd.Parameters.AddWithValue("@rb_Id", rb_Id);
            using(SqlDataReader dr=cmd.ExecuteReader())
            {
                if (dr.Read())
                {
                    result = dr["rb_IdPowiazanyRachunekVAT"] as int?;
                    // This is the only place the shared field is set. When rb_Id matches no row,
                    // the field keeps its previous value.
                    _rachVATNumerRachunku = (dr[$"rb_Numer"] as string) ?? "";
                }
            }


            return result;
        }
        /// <summary>
        /// Returns the highest history id for the account. MAX over no rows yields NULL, so an
        /// account without history gives null.
        /// </summary>
        private int? GetRachHId(SqlConnection conn, SqlTransaction trans, int rb_Id)
        {
            SqlCommand cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandText = @"
SELECT 
    Max(rbh_Id) 
FROM 
    rb_RachBankowyHistoria 
WHERE 
    rbh_IdRachunku=@rbh_IdRachunku
";
            cmd.CommandType = CommandType.Text;
            cmd.Parameters.AddWithValue("@rbh_IdRachunku", rb_Id);

            return cmd.ExecuteScalar() as int?;
        }

        /// <summary>
        /// Tries to find exactly one unblocked kontrahent address whose name contains the first
        /// name next to either surname, in either order. If the name search alone is ambiguous or
        /// finds nothing, it retries narrowed by postal code when one is given.
        /// </summary>
        private void GetKontrahentIdByPersonalData(SqlConnection conn, SqlTransaction trans, string imie, string nazwiskoPo, string nazwiskoPrzed, string kodPocztowy, TypAdresu typAdresu, out int? adr_IdObiektu)
        {
            adr_IdObiektu = null;
            SqlCommand cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandText = @"
SELECT 
[adr_Id],
[adr_IdObiektu]
FROM [adr__Ewid] e
JOIN [kh__Kontrahent] k ON e.adr_IdObiektu = k.kh_Id 
WHERE 
((adr_Nazwa LIKE @ImieNazwisko) OR (adr_Nazwa LIKE @NazwiskoImie) OR (adr_Nazwa LIKE @ImieNazwisko2) OR (adr_Nazwa LIKE @NazwiskoImie2) ) 
AND
(adr_TypAdresu=@adr_TypAdresu)
AND 
(k.[kh_Zablokowany] = 0)
";
            cmd.CommandType = CommandType.Text;
            // Four patterns cover both surnames in both orders. With imie "X" and nazwiskoPo "Y",
            // they are "%X Y%" and "%Y X%", and nazwiskoPrzed gives the other two the same way.
            cmd.Parameters.AddWithValue("@ImieNazwisko", "%" + imie + " " + nazwiskoPo + "%");
            cmd.Parameters.AddWithValue("@NazwiskoImie", "%" + nazwiskoPo + " " + imie + "%");
            cmd.Parameters.AddWithValue("@ImieNazwisko2", "%" + imie + " " + nazwiskoPrzed + "%");
            cmd.Parameters.AddWithValue("@NazwiskoImie2", "%" + nazwiskoPrzed + " " + imie + "%");
            cmd.Parameters.AddWithValue("@adr_TypAdresu", (int)typAdresu);
            using (SqlDataReader dr = cmd.ExecuteReader())
            {
                if (dr.Read())
                {
                    int? adr_Id1 = (int?)dr["adr_Id"];
                    adr_IdObiektu = (int?)dr["adr_IdObiektu"];
                    // Rows are address rows, not distinct kontrahents. Two matching addresses of
                    // the same kontrahent also count as ambiguous and clear the result.
                    if (dr.Read()) //but is there more than one?
                    {
                        adr_IdObiektu = null;
                    }
                }
            }
            if (adr_IdObiektu==null)
            {
                // The postal-code retry runs after no match as well as after an ambiguous one.
                // Without a code, the method ends with null.
                if (!String.IsNullOrEmpty(kodPocztowy))
                {
                    cmd = conn.CreateCommand();
                    cmd.Transaction = trans;
                    cmd.CommandText = @"
SELECT 
[adr_Id],
[adr_IdObiektu]
FROM [adr__Ewid] e
JOIN [kh__Kontrahent] k ON e.adr_IdObiektu = k.kh_Id 
WHERE 
( (adr_Nazwa LIKE @ImieNazwisko) OR (adr_Nazwa LIKE @NazwiskoImie) OR (adr_Nazwa LIKE @ImieNazwisko2) OR (adr_Nazwa LIKE @NazwiskoImie2) ) 
AND
(adr_TypAdresu=@adr_TypAdresu)
AND
(adr_Kod=@adr_Kod)
AND
(k.[kh_Zablokowany] = 0)
";
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@ImieNazwisko", "%" + imie + " " + nazwiskoPo + "%");
                    cmd.Parameters.AddWithValue("@NazwiskoImie", "%" + nazwiskoPo + " " + imie + "%");
                    cmd.Parameters.AddWithValue("@ImieNazwisko2", "%" + imie + " " + nazwiskoPrzed + "%");
                    cmd.Parameters.AddWithValue("@NazwiskoImie2", "%" + nazwiskoPrzed + " " + imie + "%");
                    cmd.Parameters.AddWithValue("@adr_TypAdresu", (int)typAdresu);
                    cmd.Parameters.AddWithValue("@adr_Kod", kodPocztowy);
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            int? adr_Id2 = (int?)dr["adr_Id"];
                            adr_IdObiektu = (int?)dr["adr_IdObiektu"];
                            if (dr.Read()) //but is there more than one?
                            {
                                adr_IdObiektu=null;
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Finds one unblocked kontrahent whose address name passes
        /// IsPartnerNameContainsAllFragmentsFromCompanyName. It tries first with the postal code
        /// and then without it. An empty fragment list returns null without any query.
        /// </summary>
        private void GetKontrahentIdByCompanyName(SqlConnection conn, SqlTransaction trans, string partnerName, string kodPocztowy, TypAdresu typAdresu, out int? adr_IdObiektu)
        { 
            adr_IdObiektu = null;
            List<String> pl_LIKE_fragmenty = GetPossibleLIKEFragmentsForCompanyName(partnerName, $"adr_Nazwa", false);
            if (pl_LIKE_fragmenty.Count > 0)
            {
                // The fragments are joined into the SQL text itself, not passed as parameters.
                // Each one must already be a complete LIKE condition on adr_Nazwa.
                string LIKE_fragmenty = String.Join(" OR ", pl_LIKE_fragmenty);
                string foundAdrNazwa = "";
                if (adr_IdObiektu == null)
                {
                    if (!String.IsNullOrEmpty(kodPocztowy))
                    {
                        SqlCommand cmd = conn.CreateCommand();
                        cmd.Transaction = trans;
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = @"
SELECT 
[adr_Id],
[adr_IdObiektu],
[adr_Nazwa],
[adr_NazwaPelna]
FROM [adr__Ewid] e
JOIN [kh__Kontrahent] k ON e.adr_IdObiektu = k.kh_Id 
WHERE 
(" + LIKE_fragmenty + @") 
AND
(adr_TypAdresu=@adr_TypAdresu) 
AND
(adr_Kod=@adr_Kod)
AND
(k.[kh_Zablokowany] = 0)
";
                        cmd.Parameters.AddWithValue("@adr_TypAdresu", (int)typAdresu);
                        cmd.Parameters.AddWithValue("@adr_Kod", kodPocztowy);
                        using (SqlDataReader dr = cmd.ExecuteReader())
                        {
                            // The SQL LIKE only pre-selects rows. The C# name check decides
                            // acceptance, and a second accepted row clears the id and stops
                            // reading, which marks the result ambiguous.
                            while (dr.Read())
                            {
                                foundAdrNazwa = (string)dr["adr_Nazwa"] ?? "";
                                string foundAdrNazwaPelna = (string)dr["adr_NazwaPelna"];
                                if (IsPartnerNameContainsAllFragmentsFromCompanyName(partnerName, foundAdrNazwa))
                                {
                                    if (adr_IdObiektu != null)
                                    {
                                        adr_IdObiektu = null;
                                        break;
                                    }
                                    adr_IdObiektu = (int?)dr["adr_IdObiektu"];
                                }
                            }
                        }
                    }
                }

                // This also runs after an ambiguous postal-code search, because that search leaves
                // the id null. The wider query can then only find the same or more candidates.
                if (adr_IdObiektu==null)
                {
                    SqlCommand cmd = conn.CreateCommand();
                    cmd.Transaction = trans;
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = @"
SELECT 
[adr_Id],
[adr_IdObiektu],
[adr_Nazwa],
[adr_NazwaPelna]
FROM [adr__Ewid] e
JOIN [kh__Kontrahent] k ON e.adr_IdObiektu = k.kh_Id 
WHERE 
(" + LIKE_fragmenty + @") 
AND
(adr_TypAdresu=@adr_TypAdresu)
AND
(k.[kh_Zablokowany] = 0)
";
                    cmd.Parameters.AddWithValue("@adr_TypAdresu", (int)typAdresu);
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            foundAdrNazwa = (string)dr["adr_Nazwa"] ?? "";
                            string foundAdrNazwaPelna = (string)dr["adr_NazwaPelna"];
                            if (IsPartnerNameContainsAllFragmentsFromCompanyName(partnerName, foundAdrNazwa))
                            {
                                if (adr_IdObiektu != null)
                                {
                                    adr_IdObiektu = null;
                                    // A second accepted match returns null at once. No narrower
                                    // search follows this one.
                                    return;
                                }
                                adr_IdObiektu = (int?)dr["adr_IdObiektu"];
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resolves a kontrahent by symbol candidates taken from paymentDetails and returns null
        /// when there are no candidates, no match or more than one match. Blocked kontrahents are
        /// excluded.
        /// </summary>
        private void GetKontrahentIdBySymbol(SqlConnection conn, SqlTransaction trans, string paymentDetails, out int? kh_Id)
        {
            kh_Id = null;
            List<String> fragmenty = GetPossibleFragmentsForCompanySymbol(paymentDetails, false);
            if (fragmenty.Count > 0)
            {
                // The candidates are spliced into the IN list as text. Each must already be a
                // valid SQL literal, or the statement fails to parse.
                string sql_fragmenty = String.Join(",", fragmenty);
                SqlCommand cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = $@"
SELECT 
[kh_Id]
FROM [kh__Kontrahent] 
WHERE 
    (kh_Symbol IN ({sql_fragmenty})) 
AND
    (kh_Zablokowany = 0)
";

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        kh_Id = (int?)dr["kh_Id"];
                        if (dr.Read()) //but is there more than one?
                        {
                            kh_Id = null;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Works like the symbol lookup but compares NIP candidates against adr_NIP with hyphens
        /// and spaces removed, through address rows of type 1. The candidate list is again spliced
        /// in as literals, and a second matching row makes the result null.
        /// </summary>
        private void GetKontrahentIdByNIP(SqlConnection conn, SqlTransaction trans, string paymentDetails, out int? kh_Id)
        {
            kh_Id = null;
            List<String> fragmenty = GetPossibleFragmentsForCompanyNIP(paymentDetails, true);
            if (fragmenty.Count > 0)
            {
                string sql_fragmenty = String.Join(",", fragmenty);
                using (SqlCommand cmd = conn.CreateCommand())
                {
                    cmd.Transaction = trans;
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = $@"
SELECT
    kh_Id
FROM 
    kh__Kontrahent INNER JOIN adr__Ewid ON kh_Id = adr_IdObiektu AND adr_TypAdresu = 1
WHERE 
    (REPLACE(REPLACE(adr_NIP,'-',''),' ','') IN ({sql_fragmenty})) 
AND
    (kh_Zablokowany = 0)
";
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            kh_Id = (int?)dr["kh_Id"];
                            if (dr.Read()) //but is there more than one?
                            {
                                kh_Id = null;
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Matches kh_EMail with LIKE using the email as given, so any % or _ inside it act as
        /// wildcards. An empty or null email returns null without a query.
        /// </summary>
        private void GetKontrahentIdByEmail(SqlConnection conn, SqlTransaction trans, string email, out int? kh_Id)
        {
            kh_Id = null;
            if (!String.IsNullOrEmpty(email))
            {
                SqlCommand cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = $@"
SELECT
    kh_Id
FROM 
    kh__Kontrahent INNER JOIN adr__Ewid ON kh_Id = adr_IdObiektu AND adr_TypAdresu = 1
WHERE 
    ([kh_EMail] LIKE @kh_EMail) 
AND
    (kh_Zablokowany = 0)
";
                cmd.Parameters.AddWithValue("kh_EMail", email);
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        kh_Id = (int?)dr["kh_Id"];
                        // The join on type-1 addresses yields one row per such address. A
                        // kontrahent with two of them counts as a duplicate, and the result is
                        // cleared.
                        if (dr.Read()) //but is there more than one?
                        {
                            kh_Id = null;
                        }
                    }
                }
            }
        }

    }
}
