/*
 * Finds record ids in the CDN tables for matching statement data. Kontrahenci rows can be found by
 * name fragments (optionally narrowed by postal code), by NIP fragments, by e-mail or by Knt_Kod
 * symbols. A payee is found by bank account number in a table chosen by PodmiotTyp, a Kategorie id
 * by description or detail code, and a currency rate from WalNotowania. Every Kontrahenci lookup
 * counts only rows with Knt_Nieaktywny = 0 and a non-null Knt_PodmiotTyp. Each of them clears the
 * id to null when a second qualifying row appears, so an ambiguous match yields no id. All methods
 * but PobierzKursWaluty run their commands on the caller's open connection and transaction, and
 * return results through out parameters or the return value.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using INotify;
using INotify.Events;
using INotify.StatementExportNotify;

namespace dorvaRel
{
    public partial class NotifyOptima : StatementExportNotifyBase
    {
        /// <summary>
        /// Yields an id only when exactly one row in a pass passes both the SQL LIKE filter and
        /// IsPartnerNameContainsAllFragmentsFromCompanyName. With a postal code, a narrow pass
        /// restricted to that code runs first. The broad pass without it runs whenever the narrow
        /// pass ends with a null id. podmiotTyp keeps the type of the first confirmed row even if
        /// the id is later cleared.
        /// </summary>
        private void GetKontrahentIdByCompanyName(SqlConnection conn, SqlTransaction trans, string partnerName, string kodPocztowy, out int? knt_KntId, out PodmiotTyp podmiotTyp)
        {
            knt_KntId = null;
            podmiotTyp = PodmiotTyp.Kontrahent;
            // The returned fragments are SQL predicates on Knt_Nazwa1, joined with OR and spliced
            // into both queries; an empty list means no query runs and the outputs stay at their
            // defaults.
            var fragmentyLike = GetPossibleLIKEFragmentsForCompanyName(partnerName, "Knt_Nazwa1", false);
            if (fragmentyLike.Count > 0)
            {
                var likes = String.Join(" OR ", fragmentyLike);
                var knt_Nazwa1 = "";
                // knt_KntId is still null at this point, so in practice only the postal code
                // decides whether the narrow pass runs.
                if (knt_KntId == null && !String.IsNullOrEmpty(kodPocztowy))
                {
                    var cmd0 = conn.CreateCommand();
                    cmd0.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                    cmd0.Transaction = trans;
                    cmd0.CommandText = $@"
SELECT 
[Knt_KntId],
[Knt_Nazwa1],
[Knt_PodmiotTyp]
FROM [CDN].[Kontrahenci] 
WHERE 
({likes}) 
AND 
(Knt_KodPocztowy=@Knt_KodPocztowy)
AND
([Knt_PodmiotTyp] IS NOT NULL)
AND
(Knt_Nieaktywny = 0)
";
                    cmd0.CommandType = CommandType.Text;
                    cmd0.Parameters.AddWithValue("@Knt_KodPocztowy", kodPocztowy);
                    using (var reader0 = cmd0.ExecuteReader())
                    {
                        while (reader0.Read())
                        {
                            // The OR-joined LIKEs admit a row matching any single fragment, so the
                            // name is re-checked here against all fragments; e.g. with fragments
                            // for two words, a row containing only one of them passes SQL but can
                            // fail this check.
                            knt_Nazwa1 = (string)reader0["Knt_Nazwa1"] ?? "";
                            if (IsPartnerNameContainsAllFragmentsFromCompanyName(partnerName, knt_Nazwa1))
                            {
                                // A second confirmed row makes the postal-code match ambiguous;
                                // clearing the id and breaking hands control to the broad pass
                                // below.
                                if (knt_KntId != null)
                                {
                                    knt_KntId = null;
                                    break;
                                }
                                else
                                {
                                    knt_KntId = (int)reader0["Knt_KntId"];
                                    // Knt_PodmiotTyp is read as a 16-bit value and cast to the
                                    // enum.
                                    podmiotTyp = (PodmiotTyp)Convert.ToInt16(reader0["Knt_PodmiotTyp"]);
                                }
                            }
                        }
                    }
                }
                // Reached when there was no postal code, or the narrow pass found no row or more
                // than one.
                if (knt_KntId == null)
                {
                    var cmd = conn.CreateCommand();
                    cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                    cmd.Transaction = trans;
                    cmd.CommandText = $@"
SELECT 
[Knt_KntId],
[Knt_Nazwa1],
[Knt_PodmiotTyp]
FROM [CDN].[Kontrahenci] 
WHERE 
({likes}) 
AND
([Knt_PodmiotTyp] IS NOT NULL)
AND
(Knt_Nieaktywny = 0)
";
                    cmd.CommandType = CommandType.Text;
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            knt_Nazwa1 = (string)reader["Knt_Nazwa1"] ?? "";
                            if (IsPartnerNameContainsAllFragmentsFromCompanyName(partnerName, knt_Nazwa1))
                            {
                                // Here an ambiguous match ends the whole method with a null id,
                                // since no further pass exists.
                                if (knt_KntId != null)
                                {
                                    knt_KntId = null;
                                    return;
                                }
                                else
                                {
                                    knt_KntId = (int)reader["Knt_KntId"];
                                    podmiotTyp = (PodmiotTyp)Convert.ToInt16(reader["Knt_PodmiotTyp"]);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The NIP fragments are joined by commas into an IN list, so each must already be valid
        /// SQL literal text. They are compared with Knt_Nip after its hyphens and spaces are
        /// removed. No CommandTimeout is set here, so the command default applies.
        /// </summary>
        private void GetKontrahentIdByNIP(SqlConnection conn, SqlTransaction trans, string paymentDetails, out int? knt_KntId, out int podmiotTyp)
        {
            knt_KntId = null;
            podmiotTyp = (int)PodmiotTyp.Kontrahent;
            var nipFragments = GetPossibleFragmentsForCompanyNIP(paymentDetails, true);
            if (nipFragments.Count > 0)
            {
                var coalesceParam = String.Join(",", nipFragments);

                var cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = $@"
SELECT 
    [Knt_KntId],
    [Knt_PodmiotTyp]
FROM 
    [CDN].[Kontrahenci] 
WHERE 
    (REPLACE(REPLACE(Knt_Nip,'-',''),' ','') IN ({coalesceParam})) 
AND
    ([Knt_PodmiotTyp] IS NOT NULL)
AND
    (Knt_Nieaktywny = 0)
";
                using (var reader = cmd.ExecuteReader())
                {
                    // Exactly one row gives an id; a second row clears it to null while podmiotTyp
                    // keeps the first row's value.
                    if (reader.Read())
                    {
                        knt_KntId = (int)reader["Knt_KntId"];
                        podmiotTyp = Convert.ToInt16(reader["Knt_PodmiotTyp"]);
                        if (reader.Read())
                            knt_KntId = null;
                    }
                }
            }
        }

        /// <summary>
        /// The e-mail goes in as a LIKE parameter, so any % or _ it contains act as wildcards.
        /// Without them it behaves as an equality test under the column's collation. The same
        /// one-row-only rule applies as for NIP.
        /// </summary>
        private void GetKontrahentIdByEmail(SqlConnection conn, SqlTransaction trans, string email, out int? knt_KntId, out int podmiotTyp)
        {
            knt_KntId = null;
            podmiotTyp = (int)PodmiotTyp.Kontrahent;
            if (!String.IsNullOrEmpty(email))
            {
                var cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = $@"
SELECT 
    [Knt_KntId],
    [Knt_PodmiotTyp]
FROM 
    [CDN].[Kontrahenci] 
WHERE 
    ([Knt_Email] LIKE @Knt_Email) 
AND
    ([Knt_PodmiotTyp] IS NOT NULL)
AND
    (Knt_Nieaktywny = 0)
";
                cmd.Parameters.AddWithValue("@Knt_Email", email);
                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        knt_KntId = (int)reader["Knt_KntId"];
                        podmiotTyp = Convert.ToInt16(reader["Knt_PodmiotTyp"]);
                        if (reader.Read())
                            knt_KntId = null;
                    }
                }
            }
        }

        private void GetKontrahentIdBySymbol(SqlConnection conn, SqlTransaction trans, string paymentDetails, out int? knt_KntId, out int podmiotTyp)
        {
            knt_KntId = null;
            podmiotTyp = (int)PodmiotTyp.Kontrahent;
            // Symbol fragments become an IN list on Knt_Kod; an empty list skips the query and
            // leaves the id null.
            var kontrahentSymbolFragments = GetPossibleFragmentsForCompanySymbol(paymentDetails, false);
            if (kontrahentSymbolFragments.Count > 0)
            {
                var coalesceParam = String.Join(",", kontrahentSymbolFragments);

                var cmd = conn.CreateCommand();
                cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = $@"
SELECT 
    [Knt_KntId],
    [Knt_PodmiotTyp]
FROM 
    [CDN].[Kontrahenci] 
WHERE 
    (Knt_Kod IN ({coalesceParam}))
AND
    ([Knt_PodmiotTyp] IS NOT NULL)
AND
    (Knt_Nieaktywny = 0)
";
                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        knt_KntId = (int)reader["Knt_KntId"];
                        podmiotTyp = Convert.ToInt16(reader["Knt_PodmiotTyp"]);
                        if (reader.Read())
                            knt_KntId = null;
                    }
                }
            }
        }

        /// <summary>
        /// podmiotTyp picks exactly one branch. Each branch only reassigns podmiotTyp to the value
        /// that already selected it, so a failed branch never falls into another. A null or empty
        /// account number returns a null id without any query.
        /// </summary>
        private void GetPodmiotIdByAccountNumber(SqlConnection conn, SqlTransaction trans, string numerRachunku, PodmiotTyp podmiotTyp, out int? podmiotId)
        {
            podmiotId = null;
            if (!String.IsNullOrEmpty(numerRachunku))
            {
                // Joins SchematPlatnosci to active Kontrahenci rows and takes the first row read,
                // without checking whether more rows match.
                if (podmiotTyp == PodmiotTyp.Kontrahent)
                {
                    var cmd = conn.CreateCommand();
                    cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                    cmd.Transaction = trans;
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = $@"
SELECT
    SPL_SplId,
    Knt_KntId,
    SPL_PodmiotID,
    SPL_PodmiotTyp,
    SPL_BnaId
FROM 
    [CDN].[SchematPlatnosci] sp 
JOIN 
    [CDN].[Kontrahenci] k 
ON 
    sp.SPL_PodmiotID = k.[Knt_KntId]
WHERE 
    (REPLACE(REPLACE(SPL_RachunekNr0,' ',''),'-','') LIKE @NumerBezSeparatorow)
AND 
    (SPL_PodmiotTyp=@SPL_PodmiotTyp)
AND
    ([Knt_Nieaktywny] = 0)
";
                    // The leading % makes the normalized input match the end of the stored number
                    // after spaces and hyphens are stripped. For example, if the helper yields
                    // 1234, a stored value of "PL 12-34" becomes PL1234 and matches.
                    cmd.Parameters.AddWithValue("@NumerBezSeparatorow", $"%{NumberRachunkuBezSeparatorowIPL(numerRachunku)}");
                    cmd.Parameters.AddWithValue("@SPL_PodmiotTyp", podmiotTyp);
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            podmiotTyp = PodmiotTyp.Kontrahent;
                            podmiotId = Convert.ToInt32(reader["Knt_KntId"]);
                        }
                    }
                }
                // Employee accounts are joined through PracEtaty on PRE_PreId, but the id returned
                // is PRE_PraId. Several rows are accepted while they all share one PRE_PraId, such
                // as several PracEtaty rows of the same person.
                if (podmiotId == null && podmiotTyp == PodmiotTyp.PracownikWspolnik)
                {
                    var cmd2 = conn.CreateCommand();
                    cmd2.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                    cmd2.Transaction = trans;
                    cmd2.CommandType = CommandType.Text;
                    cmd2.CommandText = $@"
SELECT
    SPL_SplId,
    PRE_PraId,
    SPL_PodmiotID,
    SPL_PodmiotTyp,
    SPL_BnaId
FROM 
    [CDN].[SchematPlatnosci] sp 
JOIN 
    [CDN].[PracEtaty] pe 
ON 
    sp.SPL_PodmiotID = pe.PRE_PreId
WHERE 
    (REPLACE(REPLACE(SPL_RachunekNr0,' ',''),'-','') LIKE @NumerBezSeparatorow) 
AND 
    (SPL_PodmiotTyp=@SPL_PodmiotTyp)
";
                    cmd2.Parameters.AddWithValue("@NumerBezSeparatorow", $"%{NumberRachunkuBezSeparatorowIPL(numerRachunku)}");
                    cmd2.Parameters.AddWithValue("@SPL_PodmiotTyp", podmiotTyp);
                    using (var reader2 = cmd2.ExecuteReader())
                    {
                        if (reader2.Read())
                        {
                            podmiotTyp = PodmiotTyp.PracownikWspolnik;
                            podmiotId = Convert.ToInt32(reader2["PRE_PraId"]);
                            while (reader2.Read())
                            {
                                // A different PRE_PraId means the account belongs to more than one
                                // person; the id is cleared and a toast titled GateName reports
                                // the non-unique account.
                                if (podmiotId != Convert.ToInt32(reader2["PRE_PraId"]))
                                {
                                    podmiotId = null;
                                    OnPostToastNotification(new PostToastNotificationEventArgs("", "", null) { Title = GateName, Message = $"Nieunikatowy rachunek bankowy pracownika: '{numerRachunku}'." });
                                    break;
                                }
                            }
                        }
                    }
                }
                // Matches the account in UrzRachunki joined to Urzedy of the same PodmiotTyp and
                // takes the first row's Urz_UrzId.
                if (podmiotId == null && podmiotTyp == PodmiotTyp.USiZUS)
                {
                    var cmd3 = conn.CreateCommand();
                    cmd3.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                    cmd3.Transaction = trans;
                    cmd3.CommandType = CommandType.Text;
                    cmd3.CommandText = $@"
SELECT
    [Urz_UrzId],
    [Urz_PodmiotTyp],
    [URa_RachunekNr],
    [URa_RachunekNr0]
FROM 
    [CDN].[Urzedy] u
JOIN 
    [CDN].[UrzRachunki] ur
ON 
    (u.[Urz_UrzId] = ur.[URa_UrzId])
WHERE 
    (REPLACE(REPLACE(URa_RachunekNr0,' ',''),'-','') LIKE @NumerBezSeparatorow) 
AND 
    (Urz_PodmiotTyp=@Urz_PodmiotTyp)
";
                    cmd3.Parameters.AddWithValue("@NumerBezSeparatorow", $"%{NumberRachunkuBezSeparatorowIPL(numerRachunku)}");
                    cmd3.Parameters.AddWithValue("@Urz_PodmiotTyp", podmiotTyp);
                    using (var reader3 = cmd3.ExecuteReader())
                    {
                        if (reader3.Read())
                        {
                            podmiotTyp = PodmiotTyp.USiZUS;
                            podmiotId = Convert.ToInt32(reader3["Urz_UrzId"]);
                        }
                    }
                }
                // Unlike the other branches, this one removes only spaces, without the helper, and
                // needs an exact match rather than a suffix match.
                if (podmiotId == null && podmiotTyp == PodmiotTyp.KasaBank)
                {
                    var cmd4 = conn.CreateCommand();
                    cmd4.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                    cmd4.Transaction = trans;
                    cmd4.CommandType = CommandType.Text;
                    cmd4.CommandText = $@"
SELECT 
    [BNa_BNaId],
    [BNa_PodmiotTyp],
    [BNa_Numer]      
FROM 
    [CDN].[BnkNazwy]
WHERE 
    (REPLACE(BNa_Numer,' ','') = @BNa_Numer)
";
                    cmd4.Parameters.AddWithValue("@BNa_Numer", numerRachunku.Replace(" ", ""));
                    using (var reader4 = cmd4.ExecuteReader())
                    {
                        if (reader4.Read())
                        {
                            podmiotTyp = PodmiotTyp.KasaBank;
                            podmiotId = Convert.ToInt32(reader4["BNa_BNaId"]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens its own connection from GetConnectionString(true), so the read is outside any
        /// caller transaction. With no matching row it returns null and leaves the denominator at
        /// 1. An unknown currency symbol makes the subquery null, so no row matches.
        /// </summary>
        private decimal? PobierzKursWaluty(int typKursuWaluty, string symbolWaluty, DateTime dataWaluty, out int kursMianownik)
        {
            kursMianownik = 1;
            decimal? kurs = null;

            using (var conn = new SqlConnection(GetConnectionString(true)))
            {
                conn.Open();
                var cmd = conn.CreateCommand();
                cmd.CommandTimeout = NotifySettings.DatabaseConnectivity.CommandTimeout;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = $@"
SELECT 
    [WNo_KursL],
    [WNo_KursM]      
FROM 
    [CDN].[WalNotowania]
WHERE 
    ([WNo_TStamp] = @WNo_TStamp)  
AND 
    ([WNo_WKuID] = @WNo_WKuID)  
AND 
    ([WNo_WNaID] = (SELECT [WNa_WNaID] FROM [CDN].[WalNazwy] WHERE [WNa_Symbol]= @WNa_Symbol))
";
                // Only the date part is passed, so WNo_TStamp must hold that day at midnight to
                // match.
                cmd.Parameters.AddWithValue("@WNo_TStamp", dataWaluty.Date);
                cmd.Parameters.AddWithValue("@WNo_WKuID", typKursuWaluty);
                cmd.Parameters.AddWithValue("@WNa_Symbol", symbolWaluty);
                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        kurs = Convert.ToDecimal(reader["WNo_KursL"]);
                        // WNo_KursM is handed back separately so the caller can combine it with
                        // the returned WNo_KursL value.
                        kursMianownik = Convert.ToInt32(reader["WNo_KursM"]);
                    }
                }
            }

            return kurs;
        }

        /// <summary>
        /// The same text is tried against both Kat_Opis and Kat_KodSzczegol, among active
        /// categories of type 1 or 2 only.
        /// </summary>
        private int? GetKategoriaId(SqlConnection conn, SqlTransaction trans, string kategoriaNazwa)
        {
            var cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = $@"
SELECT 
	[Kat_KatID]
FROM 
    [CDN].[Kategorie]
WHERE
    ([Kat_Nieaktywny] = 0) 
AND
    ([Kat_Typ] IN (1,2)) 
AND
	(([Kat_Opis] = @Kat_Opis) OR ([Kat_KodSzczegol] = @Kat_KodSzczegol))
";

            cmd.Parameters.AddWithValue("@Kat_Opis", kategoriaNazwa);
            cmd.Parameters.AddWithValue("@Kat_KodSzczegol", kategoriaNazwa);

            // ExecuteScalar yields the first column of the first row, so with several matches one
            // id comes back without an ambiguity check. With no row, the cast to int? gives null.
            return cmd.ExecuteScalar() as int?;
        }
    }
}
