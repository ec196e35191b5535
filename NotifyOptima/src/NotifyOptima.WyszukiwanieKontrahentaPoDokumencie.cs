/*
 * Looks up which counterparty a set of text values points to, by querying VAT register headers in
 * [CDN].[VatNag], commercial document headers in [CDN].[TraNag] and contractor records in
 * [CDN].[Kontrahenci]. Each of the four methods runs its queries in a fixed order on the caller's
 * connection and transaction. After the first query, each stage runs only while podmiotId (or
 * knt_KntId) is still null, so a stage that finds nothing, or finds an ambiguous set of rows and
 * clears the id, hands over to the next one. Document searches only look at documents dated within
 * NotifySettings.IdentifyMaxPeriodInDays days before today, while the name search has no date
 * limit. Results come back through out parameters, and a null id means no unique match was found.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

using INotify.Events;
using OutputData = INotify;

using System.Data.Odbc;
using System.Data.SqlClient;

using ITransaction;

namespace dorvaRel
{
    public partial class NotifyOptima : INotify.StatementExportNotify.StatementExportNotifyBase
    {
        /// <summary>
        /// Tries three stages against the VAT register: an exact KSeF number, then the normalized
        /// tytulem text, then document-number fragments taken from paymentDetails. If none of them
        /// yields one unique counterparty, podmiotId stays null. The outs are preset so every path
        /// leaves them assigned. podmiotTyp and numerDokumetu can still hold values from a row
        /// whose match was later rejected, so callers should test podmiotId before using them.
        /// </summary>
        private void GetKontrahentIdByNumerDokumentuOrNumerKSeFRejestrVAT(SqlConnection conn, SqlTransaction trans, string numerKSeF, string tytulem, string paymentDetails, out int? podmiotId, out PodmiotTyp podmiotTyp, out string numerDokumetu)
        {
            podmiotId = null;
            podmiotTyp = PodmiotTyp.Kontrahent;
            numerDokumetu = "";

            // A null or empty numerKSeF skips this stage and falls straight through to the
            // document-number stages.
            if ((podmiotId == null) && (!String.IsNullOrEmpty(numerKSeF)))
            {
                SqlCommand command = conn.CreateCommand();
                command.CommandTimeout = this.NotifySettings.DatabaseConnectivity.CommandTimeout;
                // The command must carry the caller's transaction, because SqlClient refuses to
                // execute a command on a connection with a pending local transaction unless
                // Transaction is set.
                command.Transaction = trans;
                command.CommandType = System.Data.CommandType.Text;
                // The NOLOCK hint reads without taking shared locks, so the lookup does not wait
                // on writers but can see uncommitted rows.
                command.CommandText = @"
SELECT
    VaN_PodID,
    VaN_PodmiotTyp,
    VaN_Dokument,
    VaN_DataWys,
    VaN_RazemBrutto
FROM
    [CDN].[VatNag]
WITH 
    (NOLOCK)
WHERE
(  
    (VaN_NrKSeF = @numerKSeF)
)
AND
    (VaN_DataWys >= @VaN_DataWys)
";
                command.Parameters.AddWithValue("@numerKSeF", numerKSeF);
                // The cutoff is local midnight today minus IdentifyMaxPeriodInDays. With 30 and
                // today being day D, only rows with VaN_DataWys on or after midnight of D-30
                // qualify.
                command.Parameters.AddWithValue("@VaN_DataWys", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));

                using (var reader = command.ExecuteReader())
                {
                    // Only the first row is taken. A second row of any kind, even one for the same
                    // counterparty, marks the KSeF number as ambiguous.
                    if (reader.Read())
                    {
                        podmiotId = Convert.ToInt32(reader["VaN_PodID"]);
                        // The type code is read through Convert.ToInt16 and cast to the enum, so a
                        // code with no named PodmiotTyp member still casts without error.
                        podmiotTyp = (PodmiotTyp)Convert.ToInt16(reader["VaN_PodmiotTyp"]);
                        // A NULL column arrives as DBNull, which the as-cast turns into null and
                        // then into "".
                        numerDokumetu = reader["VaN_Dokument"] as string ?? "";

                        if (reader.Read())
                        {
                            // Clearing podmiotId lets the next stage run, while podmiotTyp and
                            // numerDokumetu keep the first row's values.
                            podmiotId = null;
                        }
                    }
                }
            }

            // Runs when the KSeF stage found nothing or was ambiguous, provided tytulem is not
            // empty.
            if ((podmiotId == null) && (!String.IsNullOrEmpty(tytulem)))
            {
                #region match by numer dokumentu field

                //check VAT
                SqlCommand command = conn.CreateCommand();
                command.CommandTimeout = this.NotifySettings.DatabaseConnectivity.CommandTimeout;
                command.Transaction = trans;
                command.CommandType = System.Data.CommandType.Text;
                // The SQL strips spaces, hyphens, slashes, backslashes and underscores from
                // VaN_Dokument before comparing, so "FV 12/05-A" in the register compares as
                // "FV1205A". The LEN check excludes empty document numbers.
                command.CommandText = @"
SELECT
    VaN_PodID,
    VaN_PodmiotTyp,
    VaN_Dokument,
    VaN_DataWys,
    VaN_RazemBrutto
FROM
    [CDN].[VatNag]
WITH 
    (NOLOCK)
WHERE
(  
    ((LEN(VaN_Dokument)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(VaN_Dokument,' ',''),'-',''),'/',''),'\',''),'_','') = @nrDokumentu))
)
AND
    (VaN_DataWys >= @VaN_DataWys)
";
                // StripNumerDokumentuFinansowego must turn tytulem into that same separator-free
                // form, or the equality can never hold.
                command.Parameters.AddWithValue("@nrDokumentu", StripNumerDokumentuFinansowego(tytulem));
                command.Parameters.AddWithValue("@VaN_DataWys", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));

                using (var reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        podmiotId = Convert.ToInt32(reader["VaN_PodID"]);
                        podmiotTyp = (PodmiotTyp)Convert.ToInt16(reader["VaN_PodmiotTyp"]);
                        numerDokumetu = reader["VaN_Dokument"] as string ?? "";

                        if (reader.Read())
                        {
                            podmiotId = null;
                        }
                    }
                }

                #endregion
            }

            // This is the last stage, reached only when both earlier stages left podmiotId null.
            if (podmiotId == null)
            {
                const bool allowLong = false; //will find too many not used VAT documents in the system
                const bool allowChangeMarkers = true;
                // The fragments come from paymentDetails rather than tytulem, so this stage
                // searches the wider payment text.
                List<string> possibleFragmentsForTytulem = GetPossibleFragmentsForNumerDokumentu(paymentDetails, allowLong, allowChangeMarkers);

                // With no fragments the stage is skipped, which also keeps an empty "IN ()" list,
                // a SQL syntax error, out of the command.
                if (possibleFragmentsForTytulem.Count > 0)
                {
                    #region copletly identical NUMER DOKUMENTU

                    // The entries are joined with commas and spliced into the IN clause as they
                    // stand. Each one must therefore already be written as a SQL value in the
                    // separator-free form.
                    string possibleFragmentsForTytulemQMarkSeparated = String.Join(",", possibleFragmentsForTytulem);

                    //check VAT
                    SqlCommand command = conn.CreateCommand();
                    command.CommandTimeout = this.NotifySettings.DatabaseConnectivity.CommandTimeout;
                    command.Transaction = trans;
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = @"
SELECT
    VaN_PodID,
    VaN_PodmiotTyp,
    VaN_Dokument,
    VaN_DataWys,
    VaN_RazemBrutto
FROM
    [CDN].[VatNag]
WITH 
    (NOLOCK)
WHERE
(
    ((LEN(VaN_Dokument)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(VaN_Dokument,' ',''),'-',''),'/',''),'\',''),'_','') IN (" + possibleFragmentsForTytulemQMarkSeparated + @")))
)
AND
    (VaN_DataWys >= @VaN_DataWys)
";
                    // Only the date is a real parameter here; the fragment list is part of the
                    // command text itself.
                    command.Parameters.AddWithValue("@VaN_DataWys", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));

                    using (var reader = command.ExecuteReader())
                    {
                        // Unlike the earlier stages, several rows are accepted as long as they all
                        // share one VaN_PodID. The first row supplies podmiotTyp and
                        // numerDokumetu.
                        if (reader.Read())
                        {
                            podmiotId = Convert.ToInt32(reader["VaN_PodID"]);
                            podmiotTyp = (PodmiotTyp)Convert.ToInt16(reader["VaN_PodmiotTyp"]);
                            numerDokumetu = reader["VaN_Dokument"] as string ?? "";

                            // Example: rows for PodIDs 7, 7, 7 keep 7, whereas rows 7, 7, 9 clear
                            // podmiotId when the third row is read.
                            while (reader.Read())
                            {
                                if (podmiotId != Convert.ToInt32(reader["VaN_PodID"]))
                                {
                                    podmiotId = null;
                                    // Returning here leaves the method at once, with podmiotTyp
                                    // and numerDokumetu still describing the first row.
                                    return;
                                }
                            }
                        }
                    }

                    #endregion
                }
            }
        }

        /// <summary>
        /// Works like the method above but without the KSeF stage. It tries an exact match on the
        /// normalized tytulem, then the fragment search over paymentDetails, with the same
        /// duplicate-row rules: any second row rejects the exact match, while fragment rows may
        /// repeat one counterparty.
        /// </summary>
        private void GetKontrahentIdByNumerDokumentuRejestrVAT(SqlConnection conn, SqlTransaction trans, string tytulem, string paymentDetails, out int? podmiotId, out PodmiotTyp podmiotTyp, out string numerDokumetu)
        {
            podmiotId = null;
            podmiotTyp = PodmiotTyp.Kontrahent;
            numerDokumetu = "";

            // The podmiotId test always passes here because podmiotId was just cleared, so the
            // stage depends only on tytulem being non-empty.
            if ((podmiotId == null) && (!String.IsNullOrEmpty(tytulem)))
            {
                #region match by numer dokumentu field

                //check VAT
                SqlCommand command = conn.CreateCommand();
                command.CommandTimeout = this.NotifySettings.DatabaseConnectivity.CommandTimeout;
                command.Transaction = trans;
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = @"
SELECT
    VaN_PodID,
    VaN_PodmiotTyp,
    VaN_Dokument,
    VaN_DataWys,
    VaN_RazemBrutto
FROM
    [CDN].[VatNag]
WITH 
    (NOLOCK)
WHERE
(  
    ((LEN(VaN_Dokument)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(VaN_Dokument,' ',''),'-',''),'/',''),'\',''),'_','') = @nrDokumentu))
)
AND
    (VaN_DataWys >= @VaN_DataWys)
";
                // The stripped tytulem must equal VaN_Dokument with its spaces, hyphens, slashes,
                // backslashes and underscores removed.
                command.Parameters.AddWithValue("@nrDokumentu", StripNumerDokumentuFinansowego(tytulem));
                command.Parameters.AddWithValue("@VaN_DataWys", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));

                using (var reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        podmiotId = Convert.ToInt32(reader["VaN_PodID"]);
                        podmiotTyp = (PodmiotTyp)Convert.ToInt16(reader["VaN_PodmiotTyp"]);
                        numerDokumetu = reader["VaN_Dokument"] as string ?? "";

                        if (reader.Read())
                        {
                            podmiotId = null;
                        }
                    }
                }

                #endregion
            }

            if (podmiotId == null)
            {
                const bool allowLong = false; //will find too many not used VAT documents in the system
                const bool allowChangeMarkers = true;
                // Reached after no match or an ambiguous match on tytulem, and searches fragments
                // of paymentDetails instead.
                List<string> possibleFragmentsForTytulem = GetPossibleFragmentsForNumerDokumentu(paymentDetails, allowLong, allowChangeMarkers);

                if (possibleFragmentsForTytulem.Count > 0)
                {
                    #region copletly identical NUMER DOKUMENTU

                    // Spliced into the IN list as text, so each fragment must already be a SQL
                    // value.
                    string possibleFragmentsForTytulemQMarkSeparated = String.Join(",", possibleFragmentsForTytulem);

                    //check VAT
                    SqlCommand command = conn.CreateCommand();
                    command.CommandTimeout = this.NotifySettings.DatabaseConnectivity.CommandTimeout;
                    command.Transaction = trans;
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = @"
SELECT
    VaN_PodID,
    VaN_PodmiotTyp,
    VaN_Dokument,
    VaN_DataWys,
    VaN_RazemBrutto
FROM
    [CDN].[VatNag]
WITH 
    (NOLOCK)
WHERE
(
    ((LEN(VaN_Dokument)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(VaN_Dokument,' ',''),'-',''),'/',''),'\',''),'_','') IN (" + possibleFragmentsForTytulemQMarkSeparated + @")))
)
AND
    (VaN_DataWys >= @VaN_DataWys)
";
                    command.Parameters.AddWithValue("@VaN_DataWys", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));

                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            podmiotId = Convert.ToInt32(reader["VaN_PodID"]);
                            podmiotTyp = (PodmiotTyp)Convert.ToInt16(reader["VaN_PodmiotTyp"]);
                            numerDokumetu = reader["VaN_Dokument"] as string ?? "";

                            while (reader.Read())
                            {
                                // A second counterparty among the rows ends the method with
                                // podmiotId null.
                                if (podmiotId != Convert.ToInt32(reader["VaN_PodID"]))
                                {
                                    podmiotId = null;
                                    return;
                                }
                            }
                        }
                    }

                    #endregion
                }
            }
        }

        /// <summary>
        /// Searches for customIdentifier in up to five places, in this order: a text attribute on
        /// commercial documents, TrN_NrListuPrzewozowego, TrN_Opis, VaN_Opis, and a text attribute
        /// on VAT register entries. numerPelny and numerObcy describe the matched document.
        /// Exact-match stages reject any second row, while description and VAT-attribute stages
        /// accept repeats of one counterparty and raise a toast notification when two
        /// counterparties conflict.
        /// </summary>
        private void GetKontrahentIdByCustomIdentifier(SqlConnection conn, SqlTransaction trans, string customIdentifier, out int? podmiotId, out PodmiotTyp podmiotTyp, out string numerPelny, out string numerObcy)
        {
            podmiotId = null;
            podmiotTyp = PodmiotTyp.Kontrahent;
            numerPelny = "";
            numerObcy = "";

            // A null or empty identifier skips every stage and returns the defaults: null
            // podmiotId, Kontrahent, and two empty strings.
            if (!String.IsNullOrEmpty(customIdentifier))
            {
                // The commercial-document attribute stage needs the attribute name from settings.
                // Without that name the search starts at the TrN_NrListuPrzewozowego stage.
                if ((podmiotId == null) && (!String.IsNullOrEmpty(this.NotifySettings.CustomIdentifierNazwaPolaWlasnego)))
                {
                    #region match by ID - GetKontrahentIdByCustomIdentifier

                    // These commands set no CommandTimeout, so the SqlCommand default applies
                    // instead of the configured value.
                    SqlCommand command = conn.CreateCommand();
                    command.Transaction = trans;
                    command.CommandType = System.Data.CommandType.Text;
                    // The inner subquery selects attribute definitions by the configured name plus
                    // the fixed DeA_Typ and DeA_Format codes. The outer subquery then picks the
                    // documents whose attribute text equals customIdentifier exactly.
                    command.CommandText = @"
 SELECT
 TrN_PodID,
 TrN_PodmiotTyp,
 TrN_NumerPelny,
 TrN_NumerObcy,
 TrN_DataDok,
 TrN_RazemBrutto
  FROM [CDN].[TraNag]
  WHERE
(TrN_TrNID IN 
(
SELECT      
	[DAt_TrNId]      
FROM 
	[CDN].[DokAtrybuty]
WHERE 
	([DAt_WartoscTxt] = @DAt_WartoscTxt) AND 
	([DAt_DeAId] IN  (SELECT [DeA_DeAId] FROM [CDN].[DefAtrybuty] WHERE ([DeA_Typ] = 4) AND ([DeA_Format] = 1) AND ([DeA_Nazwa] = @DeA_Nazwa)))
)
)
AND
(TrN_DataDok >= @TrN_DataDok)
";
                    command.Parameters.AddWithValue("@DeA_Nazwa", this.NotifySettings.CustomIdentifierNazwaPolaWlasnego);
                    command.Parameters.AddWithValue("@DAt_WartoscTxt", customIdentifier);
                    // Only documents with TrN_DataDok within the configured window are considered.
                    command.Parameters.AddWithValue("@TrN_DataDok", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));

                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            podmiotId = Convert.ToInt32(reader["TrN_PodID"]);
                            podmiotTyp = (PodmiotTyp)Convert.ToInt16(reader["TrN_PodmiotTyp"]);
                            numerPelny = reader["TrN_NumerPelny"] as string ?? "";
                            numerObcy = reader["TrN_NumerObcy"] as string ?? "";

                            // A second matching document, even one for the same counterparty,
                            // makes the result ambiguous and passes the search to the next stage.
                            if (reader.Read())
                            {
                                podmiotId = null;
                            }
                        }
                    }

                    #endregion
                }

                // Matches TrN_NrListuPrzewozowego by exact equality, with the same single-row
                // rule.
                if (podmiotId == null)
                {
                    #region match by ID - GetKontrahentIdByCustomIdentifier

                    SqlCommand command = conn.CreateCommand();
                    command.Transaction = trans;
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = @"
 SELECT
 TrN_PodID,
 TrN_PodmiotTyp,
 TrN_NumerPelny,
 TrN_NumerObcy,
 TrN_DataDok,
 TrN_RazemBrutto
  FROM [CDN].[TraNag]
  WHERE
(TrN_NrListuPrzewozowego = @TrN_NrListuPrzewozowego)
AND
(TrN_DataDok >= @TrN_DataDok)
";
                    command.Parameters.AddWithValue("@TrN_NrListuPrzewozowego", customIdentifier);
                    command.Parameters.AddWithValue("@TrN_DataDok", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));

                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            podmiotId = Convert.ToInt32(reader["TrN_PodID"]);
                            podmiotTyp = (PodmiotTyp)Convert.ToInt16(reader["TrN_PodmiotTyp"]);
                            numerPelny = reader["TrN_NumerPelny"] as string ?? "";
                            numerObcy = reader["TrN_NumerObcy"] as string ?? "";

                            if (reader.Read())
                            {
                                podmiotId = null;
                            }
                        }
                    }

                    #endregion
                }

                // This is a substring search: customIdentifier wrapped as %...% matches anywhere
                // in TrN_Opis, so a short identifier can hit many documents.
                if (podmiotId == null)
                {
                    #region match by ID - GetKontrahentIdByCustomIdentifier

                    SqlCommand command = conn.CreateCommand();
                    command.Transaction = trans;
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = @"
SELECT
 TrN_PodID,
 TrN_PodmiotTyp,
 TrN_NumerPelny,
 TrN_NumerObcy,
 TrN_DataDok,
 TrN_RazemBrutto
FROM 
    [CDN].[TraNag]
WHERE
    (TrN_Opis LIKE @TrN_Opis)
AND
    (TrN_DataDok >= @TrN_DataDok)
";
                    command.Parameters.AddWithValue("@TrN_Opis", "%" + customIdentifier + "%");
                    command.Parameters.AddWithValue("@TrN_DataDok", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));

                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            podmiotId = Convert.ToInt32(reader["TrN_PodID"]);
                            podmiotTyp = (PodmiotTyp)Convert.ToInt16(reader["TrN_PodmiotTyp"]);
                            numerPelny = reader["TrN_NumerPelny"] as string ?? "";
                            numerObcy = reader["TrN_NumerObcy"] as string ?? "";

                            // Several documents are accepted if they share one TrN_PodID. At the
                            // first document with a different one, the match is dropped, a toast
                            // is posted and the loop stops.
                            while (reader.Read())
                            {
                                if (podmiotId != Convert.ToInt32(reader["TrN_PodID"]))
                                {
                                    podmiotId = null;
                                    // Title and Message are set after construction. The message
                                    // names numerPelny from the first row and the conflicting
                                    // row's TrN_NumerPelny.
                                    var args1 = new PostToastNotificationEventArgs("", "", null);
                                    args1.Title = this.GateName;
                                    args1.Message = "Nieunikatowy identyfikator własny w polu opis na dokumentach: " + numerPelny + " i " + (reader["TrN_NumerPelny"] as string) + ".";
                                    base.OnPostToastNotification(args1);
                                    break;
                                }
                            }
                        }
                    }

                    #endregion
                }

                // Runs the same substring search on VaN_Opis in the VAT register, within the
                // VaN_DataWys window.
                if (podmiotId == null)
                {
                    #region match by ID - GetKontrahentIdByCustomIdentifier

                    SqlCommand command = conn.CreateCommand();
                    command.Transaction = trans;
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = @"
SELECT
    [VaN_PodID],
    [VaN_PodmiotTyp],
    [VaN_Dokument],
    [VaN_RazemBrutto],
    [VaN_DataWys]
FROM 
    [CDN].[VatNag]
WHERE
    (VaN_Opis LIKE @VaN_Opis)
AND
    (VaN_DataWys >= @VaN_DataWys)
";
                    command.Parameters.AddWithValue("@VaN_Opis", "%" + customIdentifier + "%");
                    command.Parameters.AddWithValue("@VaN_DataWys", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));

                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            podmiotId = Convert.ToInt32(reader["VaN_PodID"]);
                            podmiotTyp = (PodmiotTyp)Convert.ToInt16(reader["VaN_PodmiotTyp"]);
                            // Only VaN_Dokument is available from the VAT register, so it fills
                            // both numerPelny and numerObcy.
                            numerPelny = reader["VaN_Dokument"] as string ?? "";
                            numerObcy = reader["VaN_Dokument"] as string ?? "";

                            while (reader.Read())
                            {
                                if (podmiotId != Convert.ToInt32(reader["VaN_PodID"]))
                                {
                                    podmiotId = null;
                                    var args1 = new PostToastNotificationEventArgs("", "", null);
                                    args1.Title = this.GateName;
                                    args1.Message = "Nieunikatowy identyfikator własny w polu opis w rej. VAT na dok: " + numerPelny + " i " + (reader["VaN_Dokument"] as string) + ".";
                                    base.OnPostToastNotification(args1);
                                    break;
                                }
                            }
                        }
                    }

                    #endregion
                }

                // In this final stage the attribute lookup is repeated for VAT register entries
                // through DAt_VaNID. Unlike the first stage, it runs even when the attribute name
                // setting is empty.
                if (podmiotId == null)
                {
                    #region match by ID - GetKontrahentIdByCustomIdentifier

                    SqlCommand command = conn.CreateCommand();
                    command.Transaction = trans;
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = @"
SELECT
    [VaN_PodID],
    [VaN_PodmiotTyp],
    [VaN_Dokument],
    [VaN_RazemBrutto],
    [VaN_DataWys]
FROM 
    [CDN].[VatNag]
WHERE
([VaN_VaNID] IN 
(
SELECT      
	[DAt_VaNID]      
FROM 
	[CDN].[DokAtrybuty]
WHERE 
	([DAt_WartoscTxt] = @DAt_WartoscTxt) AND 
	([DAt_DeAId] IN  (SELECT [DeA_DeAId] FROM [CDN].[DefAtrybuty] WHERE ([DeA_Typ] = 4) AND ([DeA_Format] = 1) AND ([DeA_Nazwa] = @DeA_Nazwa)))
)
)
AND
    (VaN_DataWys >= @VaN_DataWys)
";
                    // A null setting is sent as DBNull.Value so that the parameter is still
                    // supplied to the command.
                    command.Parameters.AddWithValue("@DeA_Nazwa", (object)this.NotifySettings.CustomIdentifierNazwaPolaWlasnego ?? DBNull.Value);
                    command.Parameters.AddWithValue("@DAt_WartoscTxt", customIdentifier);
                    command.Parameters.AddWithValue("@VaN_DataWys", DateTime.Today.AddDays(-1 * this.NotifySettings.IdentifyMaxPeriodInDays));

                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            podmiotId = Convert.ToInt32(reader["VaN_PodID"]);
                            podmiotTyp = (PodmiotTyp)Convert.ToInt16(reader["VaN_PodmiotTyp"]);
                            numerPelny = reader["VaN_Dokument"] as string ?? "";
                            numerObcy = reader["VaN_Dokument"] as string ?? "";

                            while (reader.Read())
                            {
                                // Follows the same toast pattern as the description stages, naming
                                // the first and the conflicting VaN_Dokument.
                                if (podmiotId != Convert.ToInt32(reader["VaN_PodID"]))
                                {
                                    podmiotId = null;

                                    var args1 = new PostToastNotificationEventArgs("", "", null);
                                    args1.Title = this.GateName;
                                    args1.Message = "Nieunikatowy identyfikator własny w atrybucie dla zapisu w rej. VAT na dok: " + numerPelny + " i " + (reader["VaN_Dokument"] as string) + ".";
                                    base.OnPostToastNotification(args1);
                                    break;
                                }
                            }
                        }
                    }

                    #endregion
                }
            }
        }

        /// <summary>
        /// Finds an active contractor whose name contains the first name next to either of two
        /// surnames, in either order. It searches without the postal code first, then with it.
        /// There is no date limit, and contractors with a NULL Knt_PodmiotTyp or a nonzero
        /// Knt_Nieaktywny are excluded.
        /// </summary>
        private void GetKontrahentIdByPersonalData(SqlConnection conn, SqlTransaction trans, string imie, string nazwiskoPo, string nazwiskoPrzed, string kodPocztowy, out int? knt_KntId, out PodmiotTyp podmiotTyp)
        {
            knt_KntId = null;
            podmiotTyp = PodmiotTyp.Kontrahent;

            SqlCommand command = conn.CreateCommand();
            command.CommandTimeout = this.NotifySettings.DatabaseConnectivity.CommandTimeout;
            command.Transaction = trans;
            // Each pattern is tried against Knt_Nazwa1 alone and against Knt_Nazwa1, Knt_Nazwa2
            // and Knt_Nazwa3 joined with spaces and trimmed, so a name split across the columns
            // can still match.
            command.CommandText = @"
SELECT 
    [Knt_KntId],
    [Knt_PodmiotTyp]
FROM 
    [CDN].[Kontrahenci] 
WHERE
(
(  (Knt_Nazwa1 LIKE @ImieNazwisko) OR (Knt_Nazwa1 LIKE @NazwiskoImie) OR (Knt_Nazwa1 LIKE @ImieNazwisko2) OR (Knt_Nazwa1 LIKE @NazwiskoImie2)  ) OR
(  (LTRIM(RTRIM(Knt_Nazwa1+' '+Knt_Nazwa2+' '+Knt_Nazwa3)) LIKE @ImieNazwisko) OR (LTRIM(RTRIM(Knt_Nazwa1+' '+Knt_Nazwa2+' '+Knt_Nazwa3)) LIKE @NazwiskoImie) OR (LTRIM(RTRIM(Knt_Nazwa1+' '+Knt_Nazwa2+' '+Knt_Nazwa3)) LIKE @ImieNazwisko2) OR (LTRIM(RTRIM(Knt_Nazwa1+' '+Knt_Nazwa2+' '+Knt_Nazwa3)) LIKE @NazwiskoImie2)  ) 
)
AND
    ([Knt_PodmiotTyp] IS NOT NULL)
AND
    (Knt_Nieaktywny = 0)
";
            command.CommandType = System.Data.CommandType.Text;
            // With imie "X", nazwiskoPo "Y" and nazwiskoPrzed "Z", the four patterns are "%X Y%",
            // "%Y X%", "%X Z%" and "%Z X%". An empty nazwiskoPrzed gives "%X %" and "% X%", which
            // match any name with the first name next to a space.
            command.Parameters.AddWithValue("@ImieNazwisko", '%' + imie + ' ' + nazwiskoPo + '%');
            command.Parameters.AddWithValue("@NazwiskoImie", '%' + nazwiskoPo + ' ' + imie + '%');
            command.Parameters.AddWithValue("@ImieNazwisko2", '%' + imie + ' ' + nazwiskoPrzed + '%');
            command.Parameters.AddWithValue("@NazwiskoImie2", '%' + nazwiskoPrzed + ' ' + imie + '%');

            using (var reader = command.ExecuteReader())
            {
                if (reader.Read())
                {
                    // The id is unboxed straight to int?, so the column must hold an int.
                    knt_KntId = (int?)reader["Knt_KntId"];
                    podmiotTyp = (PodmiotTyp)Convert.ToInt16(reader["Knt_PodmiotTyp"]);

                    // Two or more matching contractors leave knt_KntId null, which triggers the
                    // postal-code retry when a postal code is given.
                    if (reader.Read())
                    {
                        knt_KntId = null;
                    }
                }
            }

            // This query only adds Knt_KodPocztowy equality to the first one, so it can narrow
            // several name matches down to one but cannot find a contractor the first query
            // missed.
            if ((knt_KntId == null) && (!String.IsNullOrEmpty(kodPocztowy)))
            {
                command = conn.CreateCommand();
                command.CommandTimeout = this.NotifySettings.DatabaseConnectivity.CommandTimeout;
                command.Transaction = trans;
                command.CommandText = @"
SELECT 
    [Knt_KntId],
    [Knt_PodmiotTyp]
FROM 
    [CDN].[Kontrahenci] 
WHERE
(
(  (Knt_Nazwa1 LIKE @ImieNazwisko) OR (Knt_Nazwa1 LIKE @NazwiskoImie) OR (Knt_Nazwa1 LIKE @ImieNazwisko2) OR (Knt_Nazwa1 LIKE @NazwiskoImie2)  ) OR
(  (LTRIM(RTRIM(Knt_Nazwa1+' '+Knt_Nazwa2+' '+Knt_Nazwa3)) LIKE @ImieNazwisko) OR (LTRIM(RTRIM(Knt_Nazwa1+' '+Knt_Nazwa2+' '+Knt_Nazwa3)) LIKE @NazwiskoImie) OR (LTRIM(RTRIM(Knt_Nazwa1+' '+Knt_Nazwa2+' '+Knt_Nazwa3)) LIKE @ImieNazwisko2) OR (LTRIM(RTRIM(Knt_Nazwa1+' '+Knt_Nazwa2+' '+Knt_Nazwa3)) LIKE @NazwiskoImie2)  ) 
)
AND
    (Knt_KodPocztowy=@Knt_KodPocztowy)
AND
    ([Knt_PodmiotTyp] IS NOT NULL)
AND
    (Knt_Nieaktywny = 0)
";
                command.CommandType = System.Data.CommandType.Text;
                command.Parameters.AddWithValue("@ImieNazwisko", '%' + imie + ' ' + nazwiskoPo + '%');
                command.Parameters.AddWithValue("@NazwiskoImie", '%' + nazwiskoPo + ' ' + imie + '%');
                command.Parameters.AddWithValue("@ImieNazwisko2", '%' + imie + ' ' + nazwiskoPrzed + '%');
                command.Parameters.AddWithValue("@NazwiskoImie2", '%' + nazwiskoPrzed + ' ' + imie + '%');
                command.Parameters.AddWithValue("@Knt_KodPocztowy", kodPocztowy);

                using (var reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        knt_KntId = (int?)reader["Knt_KntId"];
                        podmiotTyp = (PodmiotTyp)Convert.ToInt16(reader["Knt_PodmiotTyp"]);
                        // If the name and postal code together still match more than one
                        // contractor, the result stays null.
                        if (reader.Read())
                        {
                            knt_KntId = null;
                        }
                    }
                }
            }
        }
    }
}
