/*
 * Matches a bank transaction to documents in the [ModelDanychContainer] database. The
 * GetKontrahentId... methods look up a document's PodmiotId and its two numbers from a KSeF
 * number, a title, fragments of the payment details or a custom identifier. The
 * GetNierozliczonyRozrachunek... methods find a wholly unsettled Rozrachunki row for a PodmiotId
 * and amount. Every query runs on the caller's connection and transaction and is bounded by today
 * minus NotifySettings.IdentifyMaxPeriodInDays. Ambiguous results become null rather than a guess.
 * The two RozliczDokument... methods chain a Rozrachunki lookup, a payment-count check and
 * RozliczDokument.
 */
using System;
using System.Security.Cryptography;
using System.Xml.XPath;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using INotify;
using INotify.Events;
using IAccount;
using ITransaction;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Runtime.InteropServices;
using System.Net.NetworkInformation;
using INotify.StatementExportNotify;

namespace dorvaRel
{
    public partial class NotifySubiektNexo : StatementExportNotifyBase, INotify.INotify4, INotify.INotify3, INotify.INotify2, INotify.INotify
    {
        private static string AddSymbolParameters(SqlCommand cmd, string[] typDokumentuA)
        {
            List<string> names = new List<string>();
            for (int i = 0; i < typDokumentuA.Length; i++)
            {
                string name = "@Symbol" + i;
                cmd.Parameters.AddWithValue(name, typDokumentuA[i]);
                names.Add(name);
            }
            return string.Join(",", names);
        }

        /// <summary>
        /// Tries three lookups in order, each only while podmiotId is still null: the exact KSeF
        /// number, then the normalized title, then any fragment taken from paymentDetails. When
        /// nothing matches, the outputs keep their starting null and empty strings. After an
        /// ambiguous match podmiotId is null, but numerPelny and numerZewnetrzny may still hold the
        /// first row's numbers.
        /// </summary>
        private void GetKontrahentIdByNumerDokumentuOrNumerKSeF(SqlConnection conn, SqlTransaction trans, string[] typDokumentuA, string numerKSeF, string tytulem, string paymentDetails, out int? podmiotId, out string numerPelny, out string numerZewnetrzny)
        {
            podmiotId = null;
            numerPelny = "";
            numerZewnetrzny = "";
            // podmiotId was just set to null, so only the KSeF number decides whether this step
            // runs.
            if (!podmiotId.HasValue && !string.IsNullOrEmpty(numerKSeF))      //po numerze KSeF
            {
                SqlCommand selectCmd = conn.CreateCommand();
                selectCmd.Transaction = trans;
                selectCmd.CommandType = CommandType.Text;
                // The join to DokumentyElektroniczne keeps only documents with a linked electronic
                // record whose NumerKSeF matches. The symbol parameters are added to selectCmd
                // while this text is being built, so the command must already exist.
                selectCmd.CommandText = @"
SELECT 
    d.[DataWprowadzenia],
    d.[DataWydaniaWystawienia],
    d.[NumerWewnetrzny_PelnaSygnatura],
    d.[NumerZewnetrzny],
    d.[PodmiotId]
FROM 
    [ModelDanychContainer].[Dokumenty] d 
INNER JOIN
    [ModelDanychContainer].[DokumentyElektroniczne] de 
ON
    de.[DokumentPowiazanyId] = d.[Id]
WHERE
(  
    (de.[NumerKSeF] = @numerKSeF)    
)
AND
    (d.DataWprowadzenia >= @DataWprowadzenia)
AND
    (d.PodmiotId IS NOT NULL)
AND
    (d.Symbol IN (" + AddSymbolParameters(selectCmd, typDokumentuA) + @"))
";

                selectCmd.Parameters.AddWithValue("@numerKSeF", numerKSeF);
                // The window starts at midnight today minus the configured days, so 30 admits
                // documents entered on the 30th day back or later. The same expression bounds
                // every query in this file.
                selectCmd.Parameters.AddWithValue("@DataWprowadzenia", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));

                using (SqlDataReader reader = selectCmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        podmiotId = Convert.ToInt32(reader["PodmiotId"]);
                        numerPelny = reader["NumerWewnetrzny_PelnaSygnatura"] as string ?? string.Empty;
                        numerZewnetrzny = reader["NumerZewnetrzny"] as string ?? string.Empty;

                        // Any second row clears the match, even one with the same PodmiotId. The
                        // query has no ORDER BY, so which row counts as first is up to the server.
                        if (reader.Read())       //jeżeli mamy więcej niż jeden wynik, odpuszczamy na rzecz następnych metod
                            podmiotId = null;
                    }
                }
            }

            // Runs after no KSeF match or an ambiguous one; an empty title skips it.
            if (!podmiotId.HasValue && !string.IsNullOrEmpty(tytulem))      //po numerze dokumentu
            {
                SqlCommand selectCmd = conn.CreateCommand();
                selectCmd.Transaction = trans;
                selectCmd.CommandType = CommandType.Text;
                // Both document numbers are compared after removing spaces, '-', '/', '_' and the
                // '\\' sequence, and empty numbers are skipped via LEN > 0. So a stored "FS 12/05"
                // compares as "FS1205".
                selectCmd.CommandText = @"
SELECT 
    d.[DataWprowadzenia],
    d.[DataWydaniaWystawienia],
    d.[NumerWewnetrzny_PelnaSygnatura],
    d.[NumerZewnetrzny],
    d.[PodmiotId]
FROM 
    [ModelDanychContainer].[Dokumenty] d 
WHERE
(  
    ((LEN(NumerWewnetrzny_PelnaSygnatura)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(NumerWewnetrzny_PelnaSygnatura,' ',''),'-',''),'/',''),'\\',''),'_','') = @nrDokumentu)) OR
    ((LEN(NumerZewnetrzny)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(NumerZewnetrzny,' ',''),'-',''),'/',''),'\\',''),'_','') = @nrDokumentu))
)
AND
    (DataWprowadzenia >= @DataWprowadzenia)
AND
    (PodmiotId IS NOT NULL)
AND
    (Symbol IN (" + AddSymbolParameters(selectCmd, typDokumentuA) + @"))
";

                // The title goes through StripNumerDokumentuFinansowego first and must equal the
                // normalized column text exactly.
                selectCmd.Parameters.AddWithValue("@nrDokumentu", StripNumerDokumentuFinansowego(tytulem));
                selectCmd.Parameters.AddWithValue("@DataWprowadzenia", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));

                using (SqlDataReader reader = selectCmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        podmiotId = Convert.ToInt32(reader["PodmiotId"]);
                        numerPelny = reader["NumerWewnetrzny_PelnaSygnatura"] as string ?? string.Empty;
                        numerZewnetrzny = reader["NumerZewnetrzny"] as string ?? string.Empty;

                        if (reader.Read())       //jeżeli mamy więcej niż jeden wynik, odpuszczamy na rzecz następnych metod
                            podmiotId = null;
                    }
                }
            }

            // Last resort, also reached when tytulem is empty. It needs at least one fragment from
            // GetPossibleFragmentsForNumerDokumentu.
            if (!podmiotId.HasValue)      //po numerze dokumentu
            {
                List<string> possibleNrDokumentu = GetPossibleFragmentsForNumerDokumentu(paymentDetails, false, true);
                if (possibleNrDokumentu.Count > 0)
                {
                    // The fragments are joined with commas and placed into both IN lists as they
                    // are, not as parameters, so each item must already be valid SQL list text.
                    string nrDokumentuSelectCondition = string.Join(",", possibleNrDokumentu);

                    SqlCommand selectCmd = conn.CreateCommand();
                    selectCmd.Transaction = trans;
                    selectCmd.CommandType = CommandType.Text;
                    selectCmd.CommandText = @"
SELECT 
    d.[DataWprowadzenia],
    d.[DataWydaniaWystawienia],
    d.[NumerWewnetrzny_PelnaSygnatura],
    d.[NumerZewnetrzny],
    d.[PodmiotId]
FROM
    [ModelDanychContainer].[Dokumenty] d 
WHERE
(
    ((LEN(NumerWewnetrzny_PelnaSygnatura)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(NumerWewnetrzny_PelnaSygnatura,' ',''),'-',''),'/',''),'\\',''),'_','') IN (" + nrDokumentuSelectCondition + @")))  OR
    ((LEN(NumerZewnetrzny)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(NumerZewnetrzny,' ',''),'-',''),'/',''),'\\',''),'_','') IN (" + nrDokumentuSelectCondition + @")))
)
AND
    (DataWprowadzenia >= @DataWprowadzenia)
AND
    (PodmiotId IS NOT NULL)
AND
    (Symbol IN (" + AddSymbolParameters(selectCmd, typDokumentuA) + @"))
";

                    // Only the date and the symbols are parameters here; there is no @nrDokumentu.
                    selectCmd.Parameters.AddWithValue("@DataWprowadzenia", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));

                    using (SqlDataReader reader = selectCmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            podmiotId = Convert.ToInt32(reader["PodmiotId"]);
                            numerPelny = reader["NumerWewnetrzny_PelnaSygnatura"] as string ?? string.Empty;
                            numerZewnetrzny = reader["NumerZewnetrzny"] as string ?? string.Empty;

                            // Unlike the steps above, several rows are accepted while they share
                            // one PodmiotId, keeping the first row's numbers. The first different
                            // PodmiotId clears it and returns at once.
                            while (reader.Read())       //jeżeli mamy więcej niż jeden wynik, odpuszczamy na rzecz następnych metod
                                if (podmiotId != Convert.ToInt32(reader["PodmiotId"]))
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
        /// Same as the title and fragment steps of GetKontrahentIdByNumerDokumentuOrNumerKSeF
        /// without the KSeF lookup: exact normalized title first, then paymentDetails fragments,
        /// with the same treatment of several rows.
        /// </summary>
        private void GetKontrahentIdByNumerDokumentu(SqlConnection conn, SqlTransaction trans, string[] typDokumentuA, string tytulem, string paymentDetails, out int? podmiotId, out string numerPelny, out string numerZewnetrzny)
        {
            podmiotId = null;
            numerPelny = "";
            numerZewnetrzny = "";
            if (!podmiotId.HasValue && !string.IsNullOrEmpty(tytulem))      //po numerze dokumentu
            {
                SqlCommand selectCmd = conn.CreateCommand();
                selectCmd.Transaction = trans;
                selectCmd.CommandType = CommandType.Text;
                selectCmd.CommandText = @"
SELECT 
    d.[DataWprowadzenia],
    d.[DataWydaniaWystawienia],
    d.[NumerWewnetrzny_PelnaSygnatura],
    d.[NumerZewnetrzny],
    d.[PodmiotId]
FROM 
    [ModelDanychContainer].[Dokumenty] d 
WHERE
(  
    ((LEN(NumerWewnetrzny_PelnaSygnatura)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(NumerWewnetrzny_PelnaSygnatura,' ',''),'-',''),'/',''),'\\',''),'_','') = @nrDokumentu)) OR
    ((LEN(NumerZewnetrzny)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(NumerZewnetrzny,' ',''),'-',''),'/',''),'\\',''),'_','') = @nrDokumentu))
)
AND
    (DataWprowadzenia >= @DataWprowadzenia)
AND
    (PodmiotId IS NOT NULL)
AND
    (Symbol IN (" + AddSymbolParameters(selectCmd, typDokumentuA) + @"))
";

                selectCmd.Parameters.AddWithValue("@nrDokumentu", StripNumerDokumentuFinansowego(tytulem));
                // Same window as the KSeF variant, so both methods see the same set of documents.
                selectCmd.Parameters.AddWithValue("@DataWprowadzenia", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));

                using (SqlDataReader reader = selectCmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        podmiotId = Convert.ToInt32(reader["PodmiotId"]);
                        numerPelny = reader["NumerWewnetrzny_PelnaSygnatura"] as string ?? string.Empty;
                        numerZewnetrzny = reader["NumerZewnetrzny"] as string ?? string.Empty;

                        // Any second row clears the match here, even one with the same PodmiotId.
                        if (reader.Read())       //jeżeli mamy więcej niż jeden wynik, odpuszczamy na rzecz następnych metod
                            podmiotId = null;
                    }
                }
            }

            // Also reached when tytulem is empty or matched more than one document.
            if (!podmiotId.HasValue)      //po numerze dokumentu
            {
                List<string> possibleNrDokumentu = GetPossibleFragmentsForNumerDokumentu(paymentDetails, false, true);
                if (possibleNrDokumentu.Count > 0)
                {
                    string nrDokumentuSelectCondition = string.Join(",", possibleNrDokumentu);

                    SqlCommand selectCmd = conn.CreateCommand();
                    selectCmd.Transaction = trans;
                    selectCmd.CommandType = CommandType.Text;
                    selectCmd.CommandText = @"
SELECT 
    d.[DataWprowadzenia],
    d.[DataWydaniaWystawienia],
    d.[NumerWewnetrzny_PelnaSygnatura],
    d.[NumerZewnetrzny],
    d.[PodmiotId]
FROM
    [ModelDanychContainer].[Dokumenty] d 
WHERE
(
    ((LEN(NumerWewnetrzny_PelnaSygnatura)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(NumerWewnetrzny_PelnaSygnatura,' ',''),'-',''),'/',''),'\\',''),'_','') IN (" + nrDokumentuSelectCondition + @")))  OR
    ((LEN(NumerZewnetrzny)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(NumerZewnetrzny,' ',''),'-',''),'/',''),'\\',''),'_','') IN (" + nrDokumentuSelectCondition + @")))
)
AND
    (DataWprowadzenia >= @DataWprowadzenia)
AND
    (PodmiotId IS NOT NULL)
AND
    (Symbol IN (" + AddSymbolParameters(selectCmd, typDokumentuA) + @"))
";

                    selectCmd.Parameters.AddWithValue("@DataWprowadzenia", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));

                    using (SqlDataReader reader = selectCmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            podmiotId = Convert.ToInt32(reader["PodmiotId"]);
                            numerPelny = reader["NumerWewnetrzny_PelnaSygnatura"] as string ?? string.Empty;
                            numerZewnetrzny = reader["NumerZewnetrzny"] as string ?? string.Empty;

                            // Several documents of one PodmiotId still count as a single match.
                            while (reader.Read())       //jeżeli mamy więcej niż jeden wynik, odpuszczamy na rzecz następnych metod
                                if (podmiotId != Convert.ToInt32(reader["PodmiotId"]))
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
        /// Looks for documents carrying customIdentifier, first in the configured custom field,
        /// then as a substring of Uwagi. An empty customIdentifier returns the starting null and
        /// empty outputs without querying.
        /// </summary>
        private void GetKontrahentIdByCustomIdentifier(SqlConnection conn, SqlTransaction trans, string[] typDokumentuA, string customIdentifier, out int? podmiotId, out string numerPelny, out string numerZewnetrzny)
        {
            podmiotId = null;
            numerPelny = "";
            numerZewnetrzny = "";

            if (!string.IsNullOrEmpty(customIdentifier))
            {
                SqlCommand selectCmd = null;

                // Skipped when no custom field name is configured; podmiotId is still null at this
                // point.
                if (!podmiotId.HasValue && !string.IsNullOrEmpty(this.NotifySettings.CustomIdentifierNazwaPolaWlasnego))     //identyfikator transakcji w definiowalnym polu FV
                {
                    // Underscores, brackets and spaces are removed before the name is wrapped in
                    // brackets as a column of Dokumenty_PolaWlasneDokumentDS_Adv. For example,
                    // "[Pole_Wlasne 1]" becomes column [PoleWlasne1].
                    string nazwaPolaNormalized = this.NotifySettings.CustomIdentifierNazwaPolaWlasnego.Replace("_", "").Replace("[", "").Replace("]", "").Replace(" ", "");
                    // The command must exist before CommandText is built, because
                    // AddSymbolParameters adds its parameters to selectCmd during the
                    // concatenation.
                    selectCmd = conn.CreateCommand();
                    selectCmd.Transaction = trans;
                    selectCmd.CommandType = CommandType.Text;
                    selectCmd.CommandText = @"
SELECT 
    d.[DataWprowadzenia],
    d.[NumerWewnetrzny_PelnaSygnatura],
    d.[NumerZewnetrzny],
    d.[PodmiotId]
FROM 
    [ModelDanychContainer].[Dokumenty] d 
WHERE
    (d.[Id] IN (SELECT [Id] FROM [ModelDanychContainer].[Dokumenty_PolaWlasneDokumentDS_Adv] WHERE [" + nazwaPolaNormalized + @"] = @WartoscPola))
AND
    (d.[DataWprowadzenia] >= @DataWprowadzenia)
AND
    (d.[PodmiotId] IS NOT NULL)
AND
    (Symbol IN (" + AddSymbolParameters(selectCmd, typDokumentuA) + @"))
";
                    selectCmd.Parameters.AddWithValue("@WartoscPola", customIdentifier);
                    selectCmd.Parameters.AddWithValue("@DataWprowadzenia", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));

                    using (SqlDataReader reader = selectCmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            podmiotId = Convert.ToInt32(reader["PodmiotId"]);
                            numerPelny = reader["NumerWewnetrzny_PelnaSygnatura"] as string ?? string.Empty;
                            numerZewnetrzny = reader["NumerZewnetrzny"] as string ?? string.Empty;

                            // Here any second row clears podmiotId without a toast, so the Uwagi
                            // search runs next.
                            if (reader.Read())       //jeżeli mamy więcej niż jeden wynik, odpuszczamy na rzecz następnych metod
                                podmiotId = null;
                        }
                    }
                }

                // Runs when the custom field found nothing, found several rows, or is not
                // configured.
                if (!podmiotId.HasValue)
                {
                    // A fresh command replaces the first one, so its @Symbol names do not clash
                    // with earlier parameters.
                    selectCmd = conn.CreateCommand();
                    selectCmd.Transaction = trans;
                    selectCmd.CommandType = CommandType.Text;
                    selectCmd.CommandText = @"
SELECT
    d.[DataWprowadzenia],
    d.[NumerWewnetrzny_PelnaSygnatura],
    d.[NumerZewnetrzny],
    d.[PodmiotId]
FROM
    [ModelDanychContainer].[Dokumenty] d 
WHERE
    (d.[Uwagi] LIKE @Uwagi)
AND
    (d.[DataWprowadzenia] >= @DataWprowadzenia)
AND
    (d.[PodmiotId] IS NOT NULL)
AND
    (Symbol IN (" + AddSymbolParameters(selectCmd, typDokumentuA) + @"))
";
                    // The % on both sides makes this a contains match, so identifier ABC matches
                    // Uwagi "zam. ABC/1".
                    selectCmd.Parameters.AddWithValue("@Uwagi", "%" + customIdentifier + "%");
                    selectCmd.Parameters.AddWithValue("@DataWprowadzenia", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));

                    using (SqlDataReader reader = selectCmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            podmiotId = Convert.ToInt32(reader["PodmiotId"]);
                            numerPelny = reader["NumerWewnetrzny_PelnaSygnatura"] as string ?? string.Empty;
                            numerZewnetrzny = reader["NumerZewnetrzny"] as string ?? string.Empty;

                            // Rows with the same PodmiotId are tolerated; the first different one
                            // triggers the toast and ends the method.
                            while (reader.Read())       //jeżeli mamy więcej niż jeden wynik, odpuszczamy na rzecz następnych metod
                                if (podmiotId != Convert.ToInt32(reader["PodmiotId"]))
                                {
                                    podmiotId = null;

                                    // The toast uses GateName as its title and names both the
                                    // first document and the conflicting one, which is read from
                                    // the current reader row before returning.
                                    PostToastNotificationEventArgs ptne = new PostToastNotificationEventArgs("", "", null);
                                    ptne.Title = this.GateName;
                                    ptne.Message = "Nieunikatowy identyfikator własny w polu uwagi na dokumentach: " + numerPelny + " i " + (reader["NumerWewnetrzny_PelnaSygnatura"] as string) + ".";
                                    this.OnPostToastNotification(ptne);
                                    return;
                                }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds one Rozrachunki row for podmiotId whose document has nrDokumentu as either of its
        /// numbers and whose amount is wholly unsettled. On success nrDokumentu is replaced with
        /// the number stored for the row's Typ. Returns null when nrDokumentu is empty, when no row
        /// matches, or when two or more do.
        /// </summary>
        private int? GetNierozliczonyRozrachunekDokumentu(SqlConnection conn, SqlTransaction trans, int podmiotId, decimal kwota, ref string nrDokumentu)
        {
            int? id = null;

            if (!string.IsNullOrEmpty(nrDokumentu))
            {
                SqlCommand selectCmd = conn.CreateCommand();
                selectCmd.Transaction = trans;
                selectCmd.CommandType = CommandType.Text;
                // Requiring KwotaPozostala and KwotaNierozliczona to equal Kwota excludes any
                // partly settled row. The document number match uses the raw stored numbers, not
                // the normalized form used in the PodmiotId lookups.
                selectCmd.CommandText = @"
SELECT 
r.[Id], 
 CASE r.[Typ] WHEN 1 THEN
 d.[NumerWewnetrzny_PelnaSygnatura]
 ELSE
  d.[NumerZewnetrzny]
  END AS NrDokumentu    
 
FROM [ModelDanychContainer].[Rozrachunki] r
    JOIN [ModelDanychContainer].[Dokumenty] d 
    ON d.[Id] = r.[Dokument_Id]
WHERE 
  (r.[Typ] = @Typ) AND 
  ((d.[NumerWewnetrzny_PelnaSygnatura] = @DokumentZrodlowy) OR (d.[NumerZewnetrzny] = @DokumentZrodlowy)) AND 
  (r.[DataDokumentuZrodlowego] > @DataDokumentuZrodlowego) AND  
  (r.[Kwota] = @Kwota) AND
  (r.[KwotaPozostala] = r.[Kwota]) AND 
  (r.[KwotaNierozliczona] = r.[Kwota]) AND 
  (r.[Podmiot_Id] = @Podmiot_Id) 
  
";

                // The sign picks the Typ and the absolute value is compared. Kwota 150.00 gives
                // Typ 1 with NrDokumentu from NumerWewnetrzny_PelnaSygnatura, while -150.00 gives
                // Typ 2 with NumerZewnetrzny. Kwota 0 falls to Typ 2.
                selectCmd.Parameters.AddWithValue("@Typ", kwota > 0 ? 1 : 2);
                selectCmd.Parameters.AddWithValue("@Podmiot_Id", podmiotId);
                selectCmd.Parameters.AddWithValue("@DokumentZrodlowy", nrDokumentu);
                selectCmd.Parameters.AddWithValue("@Kwota", Math.Abs(kwota));
                // Unlike the document queries, this compares DataDokumentuZrodlowego with a strict
                // >, so a row dated exactly at the window start is left out.
                selectCmd.Parameters.AddWithValue("@DataDokumentuZrodlowego", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));

                using (SqlDataReader reader = selectCmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // A second row clears id and stops reading; nrDokumentu keeps the first
                        // row's number in that case.
                        if (id.HasValue)
                        {
                            id = null;              //jeżeli mamy więcej niż jeden wynik, odpuszczamy na rzecz następnych metod
                            break;
                        }
                        else
                        {
                            id = Convert.ToInt32(reader["Id"]);
                            nrDokumentu = reader["NrDokumentu"] as string ?? string.Empty;
                        }
                    }
                }
            }

            return id;
        }

        /// <summary>
        /// Same search as GetNierozliczonyRozrachunekDokumentu but with no document number filter,
        /// so any single wholly unsettled row of the right Typ and amount for podmiotId matches.
        /// nrDokumentu stays null when no row is read.
        /// </summary>
        private int? GetNierozliczonyRozrachunekDokumentuBis(SqlConnection conn, SqlTransaction trans, int podmiotId, decimal kwota, out string nrDokumentu)
        {
            nrDokumentu = null;
            int? id = null;

            SqlCommand selectCmd = conn.CreateCommand();
            selectCmd.Transaction = trans;
            selectCmd.CommandType = CommandType.Text;
            selectCmd.CommandText = @"
SELECT 
r.[Id], 
 CASE r.[Typ] WHEN 1 THEN
 d.[NumerWewnetrzny_PelnaSygnatura]
 ELSE
  d.[NumerZewnetrzny]
  END AS NrDokumentu    
 
FROM [ModelDanychContainer].[Rozrachunki] r
    JOIN [ModelDanychContainer].[Dokumenty] d 
    ON d.[Id] = r.[Dokument_Id]
WHERE 
  (r.[Typ] = @Typ) AND 
  (r.[DataDokumentuZrodlowego] > @DataDokumentuZrodlowego) AND  
  (r.[Kwota] = @Kwota) AND
  (r.[KwotaPozostala] = r.[Kwota]) AND 
  (r.[KwotaNierozliczona] = r.[Kwota]) AND 
  (r.[Podmiot_Id] = @Podmiot_Id) 
  
";

            selectCmd.Parameters.AddWithValue("@Typ", kwota > 0 ? 1 : 2);
            selectCmd.Parameters.AddWithValue("@Podmiot_Id", podmiotId);
            selectCmd.Parameters.AddWithValue("@Kwota", Math.Abs(kwota));
            selectCmd.Parameters.AddWithValue("@DataDokumentuZrodlowego", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));

            using (SqlDataReader reader = selectCmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    if (id.HasValue)
                    {
                        id = null;              //jeżeli mamy więcej niż jeden wynik, odpuszczamy na rzecz następnych metod
                        break;
                    }
                    else
                    {
                        id = Convert.ToInt32(reader["Id"]);
                        nrDokumentu = reader["NrDokumentu"] as string ?? string.Empty;
                    }
                }
            }

            return id;
        }

        /// <summary>
        /// Settles by PodmiotId and amount alone. It goes ahead only when exactly one candidate row
        /// exists and GetLiczbaPlatnosciRozrachunku returns 1 for it, then returns
        /// RozliczDokument's result. Any other outcome returns false without calling
        /// RozliczDokument.
        /// </summary>
        private bool RozliczDokumentByKontrahentKwota(SqlConnection conn, SqlTransaction trans, int rozrachunekOperacjiBankowejId, Guid walutaId, ITransaction.ITransaction t, int podmiotId)
        {
            string nrDokumentu = null;

            // t.TransactionAmount keeps its sign, which selects the Typ inside the lookup.
            int? rozrachunekDemandId = GetNierozliczonyRozrachunekDokumentuBis(conn, trans, podmiotId, t.TransactionAmount, out nrDokumentu);
            if (rozrachunekDemandId.HasValue)
            {
                if (GetLiczbaPlatnosciRozrachunku(conn, trans, rozrachunekDemandId.Value) == 1)
                {
                    return RozliczDokument(conn, trans, rozrachunekOperacjiBankowejId, walutaId, t, podmiotId, rozrachunekDemandId.Value, nrDokumentu);
                }
            }

            return false;
        }

        /// <summary>
        /// Variant narrowed by nrDokumentu; an empty number returns false before any query. The
        /// number passed to RozliczDokument is the one GetNierozliczonyRozrachunekDokumentu rewrote
        /// through ref, not the caller's input.
        /// </summary>
        private bool RozliczDokumentByKontrahentKwotaDokumentFinansowy(SqlConnection conn, SqlTransaction trans, int rozrachunekOperacjiBankowejId, Guid walutaId, ITransaction.ITransaction t, int podmiotId, string nrDokumentu)
        {
            if (!string.IsNullOrEmpty(nrDokumentu))
            {
                int? rozrachunekDemandId = GetNierozliczonyRozrachunekDokumentu(conn, trans, podmiotId, t.TransactionAmount, ref nrDokumentu);
                if (rozrachunekDemandId.HasValue)
                {
                    if (GetLiczbaPlatnosciRozrachunku(conn, trans, rozrachunekDemandId.Value) == 1)
                    {
                        return RozliczDokument(conn, trans, rozrachunekOperacjiBankowejId, walutaId, t, podmiotId, rozrachunekDemandId.Value, nrDokumentu);
                    }
                }
            }

            return false;
        }
    }
}
