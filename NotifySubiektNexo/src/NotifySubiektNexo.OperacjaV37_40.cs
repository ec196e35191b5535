/*
 * Imports one bank transaction into the accounting database as an ordered series of inserts, all
 * inside the SQL transaction the caller passes in. The order matters because each later row points
 * at identities returned by earlier ones. The counterpart is resolved first, either from an
 * account mapping or through a chain of configurable lookups that stops at the first hit. The
 * method then writes a header, a document-to-book row with its catalogue-usage links, a
 * financial-flow row with its bank-operation extension, and a statement line. When configured, it
 * also opens a settlement and tries to settle it automatically.
 */
using System;
using System.Data.SqlClient;
using INotify;
using INotify.StatementExportNotify;
using ITransaction;
using ITransaction.Extensions;

namespace dorvaRel
{
    public partial class NotifySubiektNexo : StatementExportNotifyBase, INotify.INotify4, INotify.INotify3, INotify.INotify2, INotify.INotify
    {
        /// <summary>
        /// Writes one transaction onto statement wyciagId for bank account rachunekId in currency
        /// walutaId, using conn and trans for every command. Any exception thrown here leaves the
        /// rows already inserted inside trans, so rolling back is up to the caller. rozliczono
        /// reports whether one of the automatic settlement routines at the end succeeded.
        /// </summary>
        private void AddInsertNexoTransactionV37_40(SqlConnection conn, SqlTransaction trans, int rachunekId,
            Guid walutaId, int dokumentDoKsiegowaniaGlownyNr, int wyciagId, ITransaction.ITransaction transaction, out bool rozliczono)
        {
            // Assigned before anything else so that the early return for mapping flag "P", and
            // every path that never reaches the settlement block, report false.
            rozliczono = false;

            // Filled only near the end, after the flow row exists, and used solely as the category
            // of the accounting description.
            Guid? kategoriaCGFId = null;
            int? adresHistoriaId = null;
            int? podmiotHistoriaId = null;
            // A null kontrahentId means "not identified yet". Every identification step below runs
            // only while it is still null, so the first lookup that finds a counterpart wins.
            int? kontrahentId = null;
            int? rachunekKontrahentaId = null;
            // Falls back to the virtual partner account when the real one is null or empty. The ??
            // "" keeps the value non-null, which the later Length checks, the 64-character
            // truncation and the Replace calls depend on.
            string rachunekKontrahentaNr = transaction.TransactionPartnerAccountNo ?? "";
            if(String.IsNullOrEmpty(rachunekKontrahentaNr))
                rachunekKontrahentaNr = transaction.TransactionPartnerAccountNoVirtual ?? "";
            // The payment details, read once and passed to the document-number lookups. It is
            // reused at the end by the settlement-by-document step.
            string operacjaSzczegol = transaction.GetPaymentDetails();

            // Set when the account mapping marks the transaction with "X". In that case the
            // automatic identification chain is skipped and the operation kind is forced to
            // Pozostale further down.
            bool operacjaZszMapowania = false;
            string standardProcessingFlagValue = "";
            string operacjaOpisRachunek = "";
            string operacjaOpisNazwa = "";

            // Returns true when the transaction matches an entry of the contractor account
            // mapping. Its out values are then a processing flag, an account number and a name,
            // and they drive everything inside this block.
            if (GetPodmiotByAccountMapping(transaction, NotifySettings.ContractorAccountMapping,
                out standardProcessingFlagValue, out operacjaOpisRachunek, out operacjaOpisNazwa)) {

                // A mapping flag of "P" stops the import before any row is written. Nothing is
                // inserted for this transaction and rozliczono stays false.
                if (standardProcessingFlagValue == "P")
                    return;

                // "X" in either the flag or the mapped account field turns on mapped processing.
                // For example, flag "" with account "X" still sets operacjaZszMapowania to true.
                operacjaZszMapowania = (standardProcessingFlagValue == "X") ||
                                       (operacjaOpisRachunek == "X");

                int[] searchPodmTypIDs = new int[] {7, 1, 0, 3, 4, 5, 6, 8, 9, 10, 12};
                // Looks up the counterpart by the account number taken from the mapping, not by
                // the transaction's own partner account. It fills both the counterpart-account id
                // and, through the out parameter, kontrahentId.
                rachunekKontrahentaId = GetPodmiotIdByAccountNumber(conn, trans,
                    operacjaOpisRachunek, searchPodmTypIDs, out kontrahentId);
            }

            // With mapped processing on, none of the lookups below run. kontrahentId keeps
            // whatever the mapping lookup produced, and that may be null.
            if (!operacjaZszMapowania)
            {
                // First fallback: match the partner account (real or virtual) against stored
                // counterpart accounts. This step can also set rachunekKontrahentaId, which is
                // later stored on the bank-operation row.
                if (kontrahentId == null && NotifySettings.IdentifyByAccountNumber)
                {
                    int[] searchPodmTypIDs = new int[] {7, 1, 0, 3, 4, 5, 6, 8, 9, 10, 12};
                    rachunekKontrahentaId = GetPodmiotIdByAccountNumber(conn, trans, rachunekKontrahentaNr,
                        searchPodmTypIDs, out kontrahentId);
                }

                // Identifies the counterpart from a trade-document number found in the payment
                // details. The inflow and outflow format strings it returns are not used here; the
                // settlement step at the end asks for them again through its own lookup.
                if (kontrahentId == null && NotifySettings.IdentifyByDokumentFinansowy)
                {
                    string identyfikatorFormatNumeruDokumentuHandlowegoWplata = "";
                    string identyfikatorFormatNumeruDokumentuHandlowegoWyplata = "";

                    GetKontrahentIdByNumerDokumentuHandlowego(conn, trans, operacjaSzczegol, transaction,
                        out kontrahentId, out identyfikatorFormatNumeruDokumentuHandlowegoWplata, out identyfikatorFormatNumeruDokumentuHandlowegoWyplata);
                }

                // Identifies the counterpart from an order number. The payment details are passed
                // twice, once as the read value and once re-read with a null guard.
                if (kontrahentId == null && NotifySettings.IdentifyByNumerZamowienia)
                {
                    string identyfikatorNumeruZamowienia = "";
                    string identyfikatorNumeruZamowieniaSeparator = "";

                    GetKontrahentIdByNumerZamowienia(conn, trans, operacjaSzczegol, transaction.GetPaymentDetails() ?? "", out kontrahentId,
                        out identyfikatorNumeruZamowienia, out identyfikatorNumeruZamowieniaSeparator);
                }

                // Runs only when a custom identifier format is configured, because the identifier
                // is extracted from the transaction using that format. An empty extraction result
                // skips the database lookup entirely.
                if (kontrahentId == null && NotifySettings.IdentifyByCustomIdentifier && !String.IsNullOrEmpty(NotifySettings.CustomIdentifierFormat))
                {
                    string identyfikator = GetCustomIdentifier(transaction, NotifySettings.CustomIdentifierFormat);
                    if (!String.IsNullOrEmpty(identyfikator))
                    {
                        string identyfikatorWynik = "";
                        string identyfikatorSeparator = "";
                        // The document prefixes accepted for the custom identifier. This list has
                        // 15 entries, while the settlement lookup near the end uses only the first
                        // 12 (without ZK, ZD and FP), so changing one list does not change the
                        // other.
                        string[] identyfikatorListaPrefiksow = new string[] { "FS", "KFS", "FZ", "KFZ", "FM", "KFM", "PA", "PI", "FD", "FU", "FL", "RR", "ZK", "ZD", "FP" };
                        GetKontrahentIdByCustomIdentifier(conn, trans, identyfikatorListaPrefiksow, identyfikator, out kontrahentId,
                            out identyfikatorWynik, out identyfikatorSeparator);
                    }
                }

                if (kontrahentId == null && NotifySettings.IdentifyByPersonalData)
                {
                    string imie = ""; string nazwisko = ""; string identyfikator = ""; string miasto = "";
                    // The person's name, identifier and city are parsed out of the transaction
                    // description. The database lookup is attempted only when parsing reports
                    // success.
                    if (GetOsobaFizycznaData(transaction.TransactionDescription, out imie, out nazwisko, out identyfikator, out miasto))
                    {
                        GetKontrahentIdByPersonalData(conn, trans, identyfikator, imie, nazwisko, miasto, out kontrahentId);
                    }
                }

                if (kontrahentId == null && NotifySettings.IdentifyByCompanyName)
                {
                    // Extracts a postal code from the single-line description. It is combined with
                    // the partner name, which is null-guarded to "", to narrow the company-name
                    // lookup.
                    string kodPocztowySkrot = GetKodPocztowy(transaction.GetSingleLineDescription());
                    GetKontrahentIdByCompanyNameShort(conn, trans, transaction.GetPartnerName() ?? "", kodPocztowySkrot, out kontrahentId);
                }

                if (kontrahentId == null && NotifySettings.IdentifyBySymbol)
                {
                    // Both the symbol lookup and the NIP lookup below search the raw payment
                    // details, null-guarded to "". The NIP lookup runs only if the symbol lookup
                    // found nothing.
                    GetKontrahentIdBySymbol(conn, trans, transaction.TransactionPaymentDetails ?? "", out kontrahentId);
                }

                if (kontrahentId == null && NotifySettings.IdentifyByNIP)
                {
                    GetKontrahentIdByNIP(conn, trans, transaction.TransactionPaymentDetails ?? "", out kontrahentId);
                }

                if (kontrahentId == null && NotifySettings.IdentifyByEmail)
                {
                    // The last fallback takes an email address out of the single-line description
                    // and looks the counterpart up by it. If this also fails, kontrahentId stays
                    // null and the rows below store NULL as the counterpart.
                    string email = GetEmail(transaction.GetSingleLineDescription());
                    GetKontrahentIdByEmail(conn, trans, email, out kontrahentId);
                }
            }

            // Chooses the text used as the title of the document, the flow and the settlement.
            // With ImportOnlyPaymentDetails set and empty details, it falls back to the full
            // description; otherwise the description is used directly. The ?? "" keeps the later
            // Length checks from failing.
            string opisOperacji = "";
            if (NotifySettings.ImportOnlyPaymentDetails)
            {
                opisOperacji = transaction.GetPaymentDetails();
                if (String.IsNullOrEmpty(opisOperacji))
                    opisOperacji = transaction.TransactionDescription ?? "";
            }
            else
            {
                opisOperacji = transaction.TransactionDescription ?? "";
            }

            // Znajdź NazwaOperatora
            string operatorNazwa = NotifySettings.OperatorNazwa;
            // Resolves the configured operator name to its user Id, which the three header rows
            // below record as creator, owner and modifier.
            SqlCommand cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = @"
SELECT 
    Id 
FROM 
    [ModelDanychContainer].[Uzytkownicy]
WHERE 
    [Nazwa] = @Nazwa
";
            cmd.Parameters.AddWithValue("@Nazwa", operatorNazwa);
            // ExecuteScalar returns null when no user has that name, and the cast then yields a
            // null Guid?. The method throws before any insert, so nothing is written for this
            // transaction.
            Guid? operatorId = (Guid?)cmd.ExecuteScalar();
            if (operatorId == null)
            {
                throw new Exception("Nie znaleziono operatora (nazwa) o nazwie " + operatorNazwa +
                    " w [Uzytkownicy].");
            }

            // Znajdź TypDokumentDoKsiegowania
            Guid? typDokumentuDoKsiegowaniaId = Guid.Empty;

            // The sign of the amount chooses the document type. Zero counts as an inflow, so an
            // amount of 0.00 takes this branch with kind 11, which the error message calls the
            // incoming bank-operation type.
            if (transaction.TransactionAmount >= 0)
            {
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandText = @"
SELECT 
[Extent1].[Id] AS [Id]
FROM [ModelDanychContainer].[TypyDokumentowDoKsiegowania] AS [Extent1]
WHERE ([Extent1].[Konfiguracja_Id] IS NULL) AND 
( CAST( [Extent1].[RodzajDokumentuDoKsiegowania] AS int) = @p__linq__0) AND 
([Extent1].[RodzajRozliczeniaWlascicielskiego_Id] IS NULL)";
                cmd.CommandType = System.Data.CommandType.Text;
                // Only the kind parameter differs between the two branches: 11 here and 12 in the
                // else branch. The query also requires the configuration and owner-settlement
                // columns to be NULL.
                cmd.Parameters.AddWithValue("@p__linq__0", 11);
                typDokumentuDoKsiegowaniaId = (Guid?)cmd.ExecuteScalar();
                if (typDokumentuDoKsiegowaniaId == null)
                {
                    // Throwing here aborts the import before any row is inserted.
                    throw new Exception("Nie znaleziono identyfikatora dla TypyDokumentowDoKsiegowania - 'Operacja bankowa wpłata'.");
                }
            }
            else
            {
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandText = @"
SELECT 
[Extent1].[Id] AS [Id]
FROM [ModelDanychContainer].[TypyDokumentowDoKsiegowania] AS [Extent1]
WHERE ([Extent1].[Konfiguracja_Id] IS NULL) AND 
( CAST( [Extent1].[RodzajDokumentuDoKsiegowania] AS int) = @p__linq__0) AND 
([Extent1].[RodzajRozliczeniaWlascicielskiego_Id] IS NULL)";
                cmd.CommandType = System.Data.CommandType.Text;
                // Kind 12 covers strictly negative amounts. The error message names it as the
                // outgoing bank-operation type.
                cmd.Parameters.AddWithValue("@p__linq__0", 12);
                typDokumentuDoKsiegowaniaId = (Guid?)cmd.ExecuteScalar();
                if (typDokumentuDoKsiegowaniaId == null)
                {
                    throw new Exception("Nie znaleziono identyfikatora dla TypyDokumentowDoKsiegowania - 'Operacja bankowa wypłata'.");
                }
            }

            // Utwórz nagłówek
            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            // Inserts an entity header and, in the same batch, selects back its identity with
            // scope_identity(). The @@ROWCOUNT > 0 guard makes the select return no row if the
            // insert affected none, and ExecuteScalar then returns null.
            cmd.CommandText = @"
insert [ModelDanychContainer].[NaglowkiEncji](
[Usunieto], [UsunietoOperatorId], [UsunietoOperatorNazwa], [UsunietoSupervisorId], [UsunietoSupervisorNazwa], 
[Utworzono], [UtworzonoOperatorId], [UtworzonoOperatorNazwa], 
[UtworzonoSupervisorId], [UtworzonoSupervisorNazwa], 
[WlascicielId], [WlascicielNazwa], 
[Zmieniono], [ZmienionoOperatorId], [ZmienionoOperatorNazwa], 
[ZmienionoSupervisorId], [ZmienionoSupervisorNazwa])
values (null, null, null, null, null, @0, @1, @2, null, null, @3, @4, @5, @6, @7, null, null)
select [Id]
from [ModelDanychContainer].[NaglowkiEncji]
where @@ROWCOUNT > 0 and [Id] = scope_identity()
";
            // One timestamp is shared by this header and by the creation and content-update dates
            // of the document inserted next, so all of them match exactly.
            DateTimeOffset dataSystemDT = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Utc);
            cmd.Parameters.AddWithValue("@0", dataSystemDT);
            // The operator is stored three times, as creator (@1/@2), owner (@3/@4) and modifier
            // (@6/@7). The deletion and supervisor columns stay NULL.
            cmd.Parameters.AddWithValue("@1", operatorId);
            cmd.Parameters.AddWithValue("@2", operatorNazwa);
            cmd.Parameters.AddWithValue("@3", operatorId);
            cmd.Parameters.AddWithValue("@4", operatorNazwa);
            cmd.Parameters.AddWithValue("@5", dataSystemDT);
            cmd.Parameters.AddWithValue("@6", operatorId);
            cmd.Parameters.AddWithValue("@7", operatorNazwa);
            // The cast to int assumes the select returned a row. This header's Id becomes
            // Naglowek_Id of the document-to-book row.
            int naglowekIdWplata = (int)cmd.ExecuteScalar();

            // Utwórz dokument księgowy
            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            // Creates the document-to-book row. Its Id is a GUID generated in C#, while its Nr is
            // an identity column returned by the trailing select. Every later link row uses Nr,
            // not Id.
            cmd.CommandText = @"
INSERT INTO [ModelDanychContainer].[DokumentyDoKsiegowania]
           ([Id]
           ,[Data]
           ,[Wartosc]           
           ,[StatusWysylki]
           ,[StatusKsiegowy]
           ,[NumerDokumentu]
           ,[Wersja]
           ,[StatusWysylkiStatusuKsiegowego]
           ,[WyslanoDoBiuraRachunkowego]
           ,[UsunietoDokumentZrodlowy]
           ,[WersjaDlaKtorejStatusKsiegowy]
           ,[WersjaOpisuKsiegowego]
           ,[Nieaktualny]
,[ZdalneZrodloOffline]
           ,[TrybObslugiKsiegowej]
           ,[DataUtworzenia]
           ,[DataAktualizacjiTresci]
           ,[ImportNiezgodnyZeZrodlem]
           ,[Niedostepny]
           ,[TypWynikowegoDokumentuKsiegowego]
,[IdentyfikatorZewnetrzny]
           ,[OczekujaceAkcjeNaprawcze]           
           ,[NumerDokumentuSortowalny]
            ,[ProgramZrodlowy]
            ,[TypDokumentuDoKsiegowania_Id]
,[DowodWewnetrzny_Id]
, [OdbiorSprzedazy_Id]
, [KorektaKUPNiezaplaconegoDokumentu_Id]
, [PonowneNaliczenieKUPNiezaplaconegoDokumentu_Id]
, [KorektaVATNiezaplaconegoDokumentu_Id]
, [PonowneNaliczenieVATNiezaplaconegoDokumentu_Id]
, [PozycjaRozliczenia_Id]
, [Kompensata_Id]
           ,[Waluta_Id]
,[AdresHistoria_Id] 
           ,[PodmiotHistoria_Id]
,[ZdalneZrodlo_Id]
           ,[Obslugujacy_Id]
,[RaportKasowy_Id]
, [DokumentDoKsiegowaniaGlowny_Nr]
, [DokumentDoKsiegowaniaPowiazanePrzyjecie_Nr]
, [SchematImportu_Id]
, [ZapisWEP_Id]
, [ZapisWZPiK_Id]
, [NaliczenieKosztuEksploatacjiPojazdu_Id]
           ,[Naglowek_Id]
,[FlagaWlasna_Id]
,[FlagHeader_Id]
,[Tytulem]
,[TytulemZRozrachunku]
           
           )
     VALUES
           (@Id
           ,@Data
           ,@Wartosc           
           ,@StatusWysylki
           ,@StatusKsiegowy
           ,@NumerDokumentu
           ,@Wersja
           ,@StatusWysylkiStatusuKsiegowego
           ,@WyslanoDoBiuraRachunkowego
           ,@UsunietoDokumentZrodlowy
           ,@WersjaDlaKtorejStatusKsiegowy
           ,@WersjaOpisuKsiegowego
           ,@Nieaktualny
,NULL           
           ,@TrybObslugiKsiegowej
           ,@DataUtworzenia
           ,@DataAktualizacjiTresci
           ,@ImportNiezgodnyZeZrodlem
           ,@Niedostepny
           ,@TypWynikowegoDokumentuKsiegowego
,NULL           
           ,@OczekujaceAkcjeNaprawcze           
           ,@NumerDokumentuSortowalny
            ,@ProgramZrodlowy
           ,@TypDokumentuDoKsiegowania_Id 
,NULL
,NULL
,NULL
,NULL
,NULL
,NULL
,NULL
,NULL
           ,@Waluta_Id
,@AdresHistoria_Id
,@PodmiotHistoria_Id
,NULL          
           ,@Obslugujacy_Id
,NULL
,@DokumentDoKsiegowaniaGlowny_Nr
,NULL           
,NULL
,NULL
,NULL
,NULL
           ,@Naglowek_Id
,NULL
,NULL
    ,@Tytulem
    ,@TytulemZRozrachunku
           
)

select [Nr]
from [ModelDanychContainer].[DokumentyDoKsiegowania]
where @@ROWCOUNT > 0 and [Nr] = scope_identity()

";

            // Generated here rather than by the database, because the Id column is filled
            // explicitly by the insert.
            Guid dokumentDoKsiegowaniaId = Guid.NewGuid();

            cmd.Parameters.AddWithValue("@Id", dokumentDoKsiegowaniaId);
            // Only the date part of the booking date is stored here. The flow, bank-operation and
            // settlement rows below get the full booking date value.
            cmd.Parameters.AddWithValue("@Data", transaction.TransactionBookingDate.Date);
            // The signed amount is stored here, while the flow, settlement and schedule rows store
            // Math.Abs of it. For example, -150.00 gives Wartosc -150.00 here but Kwota 150.00
            // with Wplyw 0 on the flow.
            cmd.Parameters.AddWithValue("@Wartosc", transaction.TransactionAmount);
            cmd.Parameters.AddWithValue("@StatusWysylki", 0);
            // The accounting status comes from the StatusKsiegowyOperacji setting, converted by
            // the helper.
            cmd.Parameters.AddWithValue("@StatusKsiegowy", GetStatusKsiegowyNotifySetting(NotifySettings.StatusKsiegowyOperacji));
            cmd.Parameters.AddWithValue("@NumerDokumentu", String.Empty);
            cmd.Parameters.AddWithValue("@Wersja", 1);
            cmd.Parameters.AddWithValue("@StatusWysylkiStatusuKsiegowego", 0);
            cmd.Parameters.AddWithValue("@WyslanoDoBiuraRachunkowego", 0);
            cmd.Parameters.AddWithValue("@UsunietoDokumentZrodlowy", 0);
            cmd.Parameters.AddWithValue("@WersjaDlaKtorejStatusKsiegowy", 0);
            cmd.Parameters.AddWithValue("@WersjaOpisuKsiegowego", 1);
            // The accounting mode is kept in a local because it decides two things: whether the
            // document is marked Nieaktualny here, and whether an accounting description is
            // created further down (only in mode Pelny).
            var trybObslugiKsiegowej = GetTrybObslugiKsiegowejNotifySetting();
            cmd.Parameters.AddWithValue("@TrybObslugiKsiegowej", trybObslugiKsiegowej);
            // Nieaktualny is 1 only when the mode is Brak; every other mode stores 0.
            cmd.Parameters.AddWithValue("@Nieaktualny", (trybObslugiKsiegowej == TrybObslugiKsiegowej.Brak) ? 1 : 0);
            cmd.Parameters.AddWithValue("@DataUtworzenia", dataSystemDT);
            cmd.Parameters.AddWithValue("@DataAktualizacjiTresci", dataSystemDT);
            cmd.Parameters.AddWithValue("@ImportNiezgodnyZeZrodlem", 0);
            cmd.Parameters.AddWithValue("@Niedostepny", 0);
            cmd.Parameters.AddWithValue("@TypWynikowegoDokumentuKsiegowego", 0);
            cmd.Parameters.AddWithValue("@OczekujaceAkcjeNaprawcze", 0);
            cmd.Parameters.AddWithValue("@NumerDokumentuSortowalny", "");
            // ImportProgram + 1 is the source-program value. The same expression is written to the
            // flow and the settlement rows, so all three must be kept in step.
            cmd.Parameters.AddWithValue("@ProgramZrodlowy", NotifySettings.ImportProgram + 1);
            cmd.Parameters.AddWithValue("@TypDokumentuDoKsiegowania_Id", typDokumentuDoKsiegowaniaId);
            cmd.Parameters.AddWithValue("@Waluta_Id", walutaId);

            // A null value has to be sent as DBNull.Value. ADO.NET treats a parameter whose Value
            // is null as not supplied, and the command would then fail.
            if (adresHistoriaId != null)
                cmd.Parameters.AddWithValue("@AdresHistoria_Id", adresHistoriaId);
            else
                cmd.Parameters.AddWithValue("@AdresHistoria_Id", DBNull.Value);

            if (podmiotHistoriaId != null)
                cmd.Parameters.AddWithValue("@PodmiotHistoria_Id", podmiotHistoriaId);
            else
                cmd.Parameters.AddWithValue("@PodmiotHistoria_Id", DBNull.Value);

            cmd.Parameters.AddWithValue("@Obslugujacy_Id", 1);
            cmd.Parameters.AddWithValue("@DokumentDoKsiegowaniaGlowny_Nr", DBNull.Value);
            cmd.Parameters.AddWithValue("@Naglowek_Id", naglowekIdWplata);
            // Truncates the title to the first 4000 characters. A 4500-character description keeps
            // characters 0 to 3999; a shorter one is passed unchanged.
            cmd.Parameters.AddWithValue("@Tytulem", opisOperacji.Length <= 4000 ? opisOperacji : opisOperacji.Substring(0, 4000));
            cmd.Parameters.AddWithValue("@TytulemZRozrachunku", opisOperacji.Length <= 4000 ? opisOperacji : opisOperacji.Substring(0, 4000));

            // The new document Nr. It keys the usage links, the XML row, the accounting
            // description and the bank-operation row written below.
            int dokumentDoKsiegowaniaNr = (int)cmd.ExecuteScalar();

            // Walucta
            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            // Find-or-create step: looks for the catalogue-usage row for this currency within the
            // current instance (_instancjaId). One shared row per currency and instance is reused
            // across documents.
            cmd.CommandText = @"
SELECT 
[Extent1].[Id] AS [Id]
FROM [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania] AS [Extent1]
WHERE 
([Extent1].[Waluta_Id] IS NOT NULL) AND 
([Extent1].[IdWInstancjiGuid] IS NOT NULL) AND
([Extent1].[Instancja_Id] = @p__linq__0) AND
([Extent1].[IdWInstancjiGuid] IN (@p__linq__1))
";
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.Parameters.AddWithValue("@p__linq__0", _instancjaId);
            cmd.Parameters.AddWithValue("@p__linq__1", walutaId);
            // A null result means no usage row exists yet for this currency in this instance, so
            // one is inserted below.
            int? uzyciaKartotekIdWaluta = (int?)cmd.ExecuteScalar();
            if (uzyciaKartotekIdWaluta == null)
            {
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                // The new usage row carries walutaId both as its Guid instance key and as
                // Waluta_Id, matching the lookup condition above so that the next import finds and
                // reuses it.
                cmd.CommandText = @"
insert [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania]([IdWInstancjiInt32], [IdWInstancjiGuid], [StanowiskoKasowe_Id], [FormaPlatnosci_Id], [AdresHistoria_Id], [PodmiotHistoria_Id], [Waluta_Id], [Magazyn_Id], [Instancja_Id], [StawkaVat_Id], [Kasa_Id], [RodzajOperacjiKasowej_Id], [MiejsceSprzedazy_Id], [RachunekBankowy_Id], [KategoriaDokumentu_Id], [FunduszPromocji_Id], [JednostkaOrganizacyjna_Id], [Grupa_Id], [PodtypRozrachunku_Id], [RodzajOperacjiBankowej_Id], [GrupaAsortymentu_Id])
values (null, @0, null, null, null, null, @1, null, @2, null, null, null, null, null, null, null, null, null, null, null, null)

select [Id]
from [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania]
where @@ROWCOUNT > 0 and [Id] = scope_identity()
";

                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Parameters.AddWithValue("@0", walutaId);
                cmd.Parameters.AddWithValue("@1", walutaId);
                cmd.Parameters.AddWithValue("@2", _instancjaId);
                uzyciaKartotekIdWaluta = (int?)cmd.ExecuteScalar();
            }       

            // DokumentDoKsiegowania_UzycieWDokumencieDoKsiegowania
            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            // UzyciaKartotek_Id - waluta

            cmd.CommandText = @"
INSERT INTO [ModelDanychContainer].[DokumentDoKsiegowaniaUzycieWDokumencieDoKsiegowania]
           ([DokumentyDoKsiegowania_Nr]
           ,[UzyciaKartotek_Id])
     VALUES
           (@DokumentyDoKsiegowania_Nr
           ,@UzyciaKartotek_Id)

";

            // Links the document Nr to the currency usage row. The same two-column insert follows
            // for the bank account, the operation kind and, when a settlement is made, the
            // settlement subtype.
            cmd.Parameters.AddWithValue("@DokumentyDoKsiegowania_Nr", dokumentDoKsiegowaniaNr);
            cmd.Parameters.AddWithValue("@UzyciaKartotek_Id", uzyciaKartotekIdWaluta);
            cmd.ExecuteNonQuery();            
            
            // RachunekBankowy
            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            // Same find-or-create as for the currency, but for the bank account, which is keyed
            // through the int column IdWInstancjiInt32 instead of the Guid one.
            cmd.CommandText = @"
SELECT 
[Extent1].[Id] AS [Id]
FROM [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania] AS [Extent1]
WHERE 
([Extent1].[RachunekBankowy_Id] IS NOT NULL) AND 
([Extent1].[IdWInstancjiInt32] IS NOT NULL) AND 
([Extent1].[Instancja_Id] = @p__linq__0) AND 
([Extent1].[IdWInstancjiInt32] IN (@p__linq__1))
";
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.Parameters.AddWithValue("@p__linq__0", _instancjaId);
            cmd.Parameters.AddWithValue("@p__linq__1", rachunekId);
            int? uzyciaKartotekIdRachunek = (int?)cmd.ExecuteScalar();

            if (uzyciaKartotekIdRachunek == null)
            {
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandText = @"
insert [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania]([IdWInstancjiInt32], [IdWInstancjiGuid], [StanowiskoKasowe_Id], [FormaPlatnosci_Id], [AdresHistoria_Id], [PodmiotHistoria_Id], [Waluta_Id], [Magazyn_Id], [Instancja_Id], [StawkaVat_Id], [Kasa_Id], [RodzajOperacjiKasowej_Id], [MiejsceSprzedazy_Id], [RachunekBankowy_Id], [KategoriaDokumentu_Id], [FunduszPromocji_Id], [JednostkaOrganizacyjna_Id], [Grupa_Id], [PodtypRozrachunku_Id], [RodzajOperacjiBankowej_Id], [GrupaAsortymentu_Id])
values (@0, null, null, null, null, null, null, null, @1, null, null, null, null, @2, null, null, null, null, null, null, null)

select [Id]
from [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania]
where @@ROWCOUNT > 0 and [Id] = scope_identity()
";

                cmd.CommandType = System.Data.CommandType.Text;
                // rachunekId is written both as the int instance key and as RachunekBankowy_Id, so
                // the lookup above matches this row next time.
                cmd.Parameters.AddWithValue("@0", rachunekId);
                cmd.Parameters.AddWithValue("@1", _instancjaId);
                cmd.Parameters.AddWithValue("@2", rachunekId);
                // If the insert fails, the user sees a message naming the account id, and the
                // exception is rethrown unchanged so the caller's error handling still runs.
                try
                {
                    uzyciaKartotekIdRachunek = (int?)cmd.ExecuteScalar();
                }
                catch (SqlException)
                {
                    MsgBox(String.Format("Wystąpił problem z użyciem identyfikatora rachunku ({0}) we wpisie dla transakcji.", rachunekId));
                    throw;
                }
            }

            // DokumentDoKsiegowania_UzycieWDokumencieDoKsiegowania
            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            // UzyciaKartotek_Id - rachunek_bankowy

            cmd.CommandText = @"
INSERT INTO [ModelDanychContainer].[DokumentDoKsiegowaniaUzycieWDokumencieDoKsiegowania]
           ([DokumentyDoKsiegowania_Nr]
           ,[UzyciaKartotek_Id])
     VALUES
           (@DokumentyDoKsiegowania_Nr
           ,@UzyciaKartotek_Id)

";

            // Links the document to the bank-account usage row.
            cmd.Parameters.AddWithValue("@DokumentyDoKsiegowania_Nr", dokumentDoKsiegowaniaNr);
            cmd.Parameters.AddWithValue("@UzyciaKartotek_Id", uzyciaKartotekIdRachunek);
            cmd.ExecuteNonQuery();
            
            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            // Adds the XML companion row. It is keyed by the document's integer Nr, not its GUID
            // Id, and starts with an empty XML text, no compressed payload and compression status
            // 1.
            cmd.CommandText = @"
INSERT INTO [ModelDanychContainer].[DokumentyDoKsiegowaniaXML]
([Id], [XML], [XMLSkompresowany], [StatusKompresji])
values 
(@Id, @XML, @XMLSkompresowany, @StatusKompresji)

";
            cmd.Parameters.AddWithValue("@Id", dokumentDoKsiegowaniaNr);
            // A size of -1 declares the parameters as nvarchar(max) and varbinary(max), so the
            // values are not limited by an inferred length.
            cmd.Parameters.Add("@XML", System.Data.SqlDbType.NVarChar, -1).Value = "";
            cmd.Parameters.Add("@XMLSkompresowany", System.Data.SqlDbType.VarBinary, -1).Value = DBNull.Value;
            cmd.Parameters.AddWithValue("@StatusKompresji", 1);
            cmd.ExecuteNonQuery();

            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            // A second header, for the financial-flow row. It takes a fresh timestamp, so its
            // creation time can differ slightly from the first header's.
            cmd.CommandText = @"
insert [ModelDanychContainer].[NaglowkiEncji](
[Usunieto], [UsunietoOperatorId], [UsunietoOperatorNazwa], [UsunietoSupervisorId], [UsunietoSupervisorNazwa], 
[Utworzono], [UtworzonoOperatorId], [UtworzonoOperatorNazwa], 
[UtworzonoSupervisorId], [UtworzonoSupervisorNazwa], 
[WlascicielId], [WlascicielNazwa], 
[Zmieniono], [ZmienionoOperatorId], [ZmienionoOperatorNazwa], 
[ZmienionoSupervisorId], [ZmienionoSupervisorNazwa])
values (null, null, null, null, null, @0, @1, @2, null, null, @3, @4, @5, @6, @7, null, null)

select [Id]
from [ModelDanychContainer].[NaglowkiEncji]
where @@ROWCOUNT > 0 and [Id] = scope_identity()
";
            dataSystemDT = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Utc);
            cmd.Parameters.AddWithValue("@0", dataSystemDT);
            cmd.Parameters.AddWithValue("@1", operatorId);
            cmd.Parameters.AddWithValue("@2", operatorNazwa);
            cmd.Parameters.AddWithValue("@3", operatorId);
            cmd.Parameters.AddWithValue("@4", operatorNazwa);
            cmd.Parameters.AddWithValue("@5", dataSystemDT);
            cmd.Parameters.AddWithValue("@6", operatorId);
            cmd.Parameters.AddWithValue("@7", operatorNazwa);
            
            // This header Id becomes Naglowek_Id of the flow row.
            int naglowekIdOperacja = (int)cmd.ExecuteScalar();

            // Builds the imported-content text as labelled lines, one line per non-empty field.
            // For example, reference "R1" with type "T" gives two lines before the payment-details
            // or title line.
            string operacjaOpisKontrahenta = "";
            if (!String.IsNullOrEmpty(transaction.TransactionRefNumber))
                operacjaOpisKontrahenta += "Numer referencyjny operacji nadawany przez bank: " + transaction.TransactionRefNumber + Environment.NewLine;
            if (!String.IsNullOrEmpty(transaction.TransactionType))
                operacjaOpisKontrahenta += "Typ operacji (opis): " + transaction.TransactionType + Environment.NewLine;
            // Exactly one of the two lines is added: payment details when present, otherwise the
            // single-line description as the title.
            if (!String.IsNullOrEmpty(transaction.TransactionPaymentDetails))
                operacjaOpisKontrahenta += "Szczegóły płatności: " + transaction.TransactionPaymentDetails + Environment.NewLine;
            else
                operacjaOpisKontrahenta += "Tytuł operacji: " + transaction.GetSingleLineDescription() + Environment.NewLine;
            if (!String.IsNullOrEmpty(rachunekKontrahentaNr))
                operacjaOpisKontrahenta += "Rachunek kontrahenta: " + rachunekKontrahentaNr + Environment.NewLine;

            // The counterpart's name and address are derived by removing the virtual account and
            // the payment-details text from the single-line description. Anything left over is
            // reported as the name-and-address line.
            string nazwaAdresKontrahenta = transaction.GetSingleLineDescription();
            if (!String.IsNullOrEmpty(transaction.TransactionPartnerAccountNoVirtual))
                nazwaAdresKontrahenta = nazwaAdresKontrahenta.Replace(transaction.TransactionPartnerAccountNoVirtual, "");
            if (!String.IsNullOrEmpty(transaction.TransactionPaymentDetails))
                nazwaAdresKontrahenta = nazwaAdresKontrahenta.Replace(transaction.TransactionPaymentDetails, "");
            if (!String.IsNullOrEmpty(nazwaAdresKontrahenta))
                operacjaOpisKontrahenta += "Nazwa i adres kontrahenta: " + nazwaAdresKontrahenta + Environment.NewLine;
            if (!String.IsNullOrEmpty(transaction.TransactionPartnerName))
                operacjaOpisKontrahenta += "Skrócona nazwa kontrahenta: " + transaction.TransactionPartnerName + Environment.NewLine;
            // Trim removes the trailing newline left by the last appended line, and any leading or
            // trailing whitespace.
            operacjaOpisKontrahenta = operacjaOpisKontrahenta.Trim();

            // Przelew requires a known partner account and no mapped "X" processing; anything else
            // is Pozostale. This value also selects the usage row and decides whether a settlement
            // is created.
            RodzajOperacji rodzajOperacji = RodzajOperacji.Pozostale;
            if (!String.IsNullOrEmpty(rachunekKontrahentaNr) && !operacjaZszMapowania)
                rodzajOperacji = RodzajOperacji.Przelew;

            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            // Inserts the financial flow and returns its identity. The direction is stored as
            // Wplyw (1 for amounts of zero or more), so Kwota holds only the absolute value.
            cmd.CommandText = @"
insert [ModelDanychContainer].[PrzeplywyFinansowe](
[Data], 
[Kwota], 
[Wplyw], 
[TypCGFTransferu], 
[ProgramZrodlowy], 
[Tytul], 
[PozycjaZdarzeniaSesjiKasowejDlaKtorejTransfer_Id],
[CentrumGromadzeniaFinansow_Id], 
[Waluta_Id],

[Naglowek_Id],
[FlagaWlasna_Id], 
[FlagHeader_Id]
)
values (
@Data, 
@Kwota, 
@Wplyw, 
NULL,
@ProgramZrodlowy, 
@Tytul, 
NULL,
@CentrumGromadzeniaFinansow_Id, 
@Waluta_Id,

@Naglowek_Id,
NULL,
NULL
)

select [Id]
from [ModelDanychContainer].[PrzeplywyFinansowe]
where @@ROWCOUNT > 0 and [Id] = scope_identity()
";
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.Parameters.AddWithValue("@Data", transaction.TransactionBookingDate);
            cmd.Parameters.AddWithValue("@Kwota", Math.Abs(transaction.TransactionAmount));
            cmd.Parameters.AddWithValue("@Wplyw", transaction.TransactionAmount >= 0 ? 1 : 0);
            cmd.Parameters.AddWithValue("@ProgramZrodlowy", NotifySettings.ImportProgram + 1);
            // The flow title is limited to 512 characters, unlike the 4000 used on the document.
            cmd.Parameters.AddWithValue("@Tytul", opisOperacji.Length <= 512 ? opisOperacji : opisOperacji.Substring(0, 512));
            // The bank account id serves as the funds-centre reference of the flow.
            cmd.Parameters.AddWithValue("@CentrumGromadzeniaFinansow_Id", rachunekId);
            cmd.Parameters.AddWithValue("@Waluta_Id", walutaId);
            cmd.Parameters.AddWithValue("@Naglowek_Id", naglowekIdOperacja);

            // Kept as object because it is only passed on as a parameter: as the Id of the
            // bank-operation row (shared key), as the statement line's operation, and as the key
            // of the later settlement update.
            object operacjaId = cmd.ExecuteScalar();

            // Category choice: with SetKategoria on, the transaction's group name is tried first
            // and the configured category is the fallback. For example, a group whose category is
            // not found still ends up with KategoriaOperacji if that is set. With SetKategoria
            // off, only the configured category is used.
            kategoriaCGFId = null;
            if (NotifySettings.SetKategoria)
            {
                if (!String.IsNullOrEmpty(transaction.TransactionGroupName))
                {
                    kategoriaCGFId = GetKategoriaId(conn, trans, transaction.TransactionGroupName);
                }
                if (kategoriaCGFId == null && !String.IsNullOrEmpty(NotifySettings.KategoriaOperacji))
                {
                    kategoriaCGFId = GetKategoriaId(conn, trans, NotifySettings.KategoriaOperacji);
                }
            }
            else
            {
                if (!String.IsNullOrEmpty(NotifySettings.KategoriaOperacji))
                {
                    kategoriaCGFId = GetKategoriaId(conn, trans, NotifySettings.KategoriaOperacji);
                }
            }

            // Stays null unless the accounting mode is Pelny, and the bank-operation row then
            // stores NULL as its description.
            int? opisKsiegowyId = null;

            if (trybObslugiKsiegowej == TrybObslugiKsiegowej.Pelny)
            {
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                // Inserts an empty custom-field values row with default values, only to obtain an
                // Id for the accounting description.
                cmd.CommandText = @"
insert [ModelDanychContainer].[WartosciPolWlasnychOpisowKsiegowych]
default values

select [Id]
from [ModelDanychContainer].[WartosciPolWlasnychOpisowKsiegowych]
where @@ROWCOUNT > 0 and [Id] = scope_identity()
";
                int? wartoscPolWlasnychOpisowKsiegowychId = (int?)cmd.ExecuteScalar();

                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = @"
insert [ModelDanychContainer].[OpisyKsiegoweElementowDokumentow](
[ElementDokumentu], [Opis], [KategoriaKsiegowa_Id], [Dokument_Nr], [WartosciPolWlasnych_Id], [MaWartosciKsiegowychSlownikowUzytkownika], [DokumentDoKsiegowania_Nr]
 )
values (@0, @1, @2, @3, @4, @5, @6)

select [Id]
from [ModelDanychContainer].[OpisyKsiegoweElementowDokumentow]
where @@ROWCOUNT > 0 and [Id] = scope_identity()
";
                // The document element is chosen by the sign of the amount, with zero treated as
                // an inflow, matching the document-type choice above.
                cmd.Parameters.AddWithValue("@0", transaction.TransactionAmount >= 0 ? TrybObslugiKsiegowejTypDokumentu.OperacjaBankowaWplata : TrybObslugiKsiegowejTypDokumentu.OperacjaBankowaWyplata);
                cmd.Parameters.AddWithValue("@1", "");
                // The category may be null when none was configured or found, in which case NULL
                // is written.
                if (kategoriaCGFId != null)
                    cmd.Parameters.AddWithValue("@2", kategoriaCGFId.Value);
                else
                    cmd.Parameters.AddWithValue("@2", DBNull.Value);
                // The document Nr fills both Dokument_Nr and DokumentDoKsiegowania_Nr of the
                // description.
                cmd.Parameters.AddWithValue("@3", dokumentDoKsiegowaniaNr);
                cmd.Parameters.AddWithValue("@4", wartoscPolWlasnychOpisowKsiegowychId);
                cmd.Parameters.AddWithValue("@5", 0);
                cmd.Parameters.AddWithValue("@6", dokumentDoKsiegowaniaNr);
                opisKsiegowyId = (int?)cmd.ExecuteScalar();
            }

            // PrzeplywyFinansowe_OperacjaBankowa
            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            // Adds the bank-operation extension of the flow. Its Id is the flow's own Id
            // (operacjaId), so the two rows share a key and the flow must already exist.
            cmd.CommandText = @"
INSERT [ModelDanychContainer].[PrzeplywyFinansowe_OperacjaBankowa](
[Id], 
[DataEfektywna], 
[Status], 
[TrescZaimportowana], 
[TNR], 
[NumerRachunkuKontrahenta], 
[RodzajOperacji_Id], 
[Dyspozycja_Id], 
[RachunekKontrahenta_Id], 
[Kontrahent_Id], 
[Rachunek_Id], 
[FormaPlatnosci_Id], 
[DokumentDoKsiegowania_Nr], 
[OpisKsiegowy_Id],
[OperacjaBankowaWNaliczeniuRoznicKursowych_Id]
)
values (
@Id, 
@DataEfektywna, 
@Status, 
@TrescZaimportowana, 
@TNR, 
@NumerRachunkuKontrahenta, 
@RodzajOperacji_Id, 
NULL, 
@RachunekKontrahenta_Id, 
@Kontrahent_Id, 
@Rachunek_Id, 
NULL, 
@DokumentDoKsiegowania_Nr, 
@OpisKsiegowy_Id,
NULL
)

select [Id]
from [ModelDanychContainer].[PrzeplywyFinansowe_OperacjaBankowa]
where @@ROWCOUNT > 0 and [Id] = scope_identity()

";
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.Parameters.AddWithValue("@Id", operacjaId);
            cmd.Parameters.AddWithValue("@DataEfektywna", transaction.TransactionBookingDate);
            cmd.Parameters.AddWithValue("@Status", 1);
            // The imported content is limited to 512 characters and the partner account below to
            // 64. Both are cut from the start, for example a 70-character account keeps its first
            // 64 characters.
            cmd.Parameters.AddWithValue("@TrescZaimportowana", operacjaOpisKontrahenta.Length <= 512 ? operacjaOpisKontrahenta : operacjaOpisKontrahenta.Substring(0, 512));
            cmd.Parameters.AddWithValue("@TNR", String.Empty);
            cmd.Parameters.AddWithValue("@NumerRachunkuKontrahenta", rachunekKontrahentaNr.Length <= 64 ? rachunekKontrahentaNr : rachunekKontrahentaNr.Substring(0, 64));
            // The enum value is sent as its underlying integer.
            cmd.Parameters.AddWithValue("@RodzajOperacji_Id", rodzajOperacji);
            // The counterpart account, counterpart and description ids are each optional and
            // written as NULL when not found.
            if (rachunekKontrahentaId != null)
                cmd.Parameters.AddWithValue("@RachunekKontrahenta_Id", rachunekKontrahentaId);
            else
                cmd.Parameters.AddWithValue("@RachunekKontrahenta_Id", DBNull.Value);
            if (kontrahentId != null)
                cmd.Parameters.AddWithValue("@Kontrahent_Id", kontrahentId);
            else
                cmd.Parameters.AddWithValue("@Kontrahent_Id", DBNull.Value);
            cmd.Parameters.AddWithValue("@Rachunek_Id", rachunekId);
            cmd.Parameters.AddWithValue("@DokumentDoKsiegowania_Nr", dokumentDoKsiegowaniaNr);
            if (opisKsiegowyId != null)
                cmd.Parameters.AddWithValue("@OpisKsiegowy_Id", opisKsiegowyId);
            else
                cmd.Parameters.AddWithValue("@OpisKsiegowy_Id", DBNull.Value);
            cmd.ExecuteScalar();

            int liczbaPorzadkowa = 0;
            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = @"
SELECT
ISNULL(MAX(LiczbaPorzadkowa), 0)
FROM [ModelDanychContainer].[PozycjeWyciagu]
WHERE (Wyciag_Id=@Wyciag_Id)
";
            cmd.Parameters.AddWithValue("@Wyciag_Id", wyciagId);
            object maxLiczbaPorzadkowa = cmd.ExecuteScalar();
            // The null and DBNull checks keep liczbaPorzadkowa at 0 if the query yields no usable
            // value.
            if (maxLiczbaPorzadkowa != null && maxLiczbaPorzadkowa != DBNull.Value)
                liczbaPorzadkowa = Convert.ToInt32(maxLiczbaPorzadkowa);

            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandText = @"
INSERT [ModelDanychContainer].[PozycjeWyciagu]
(
[LiczbaPorzadkowa], 
[SaldoPoOperacji], 
[Wyciag_Id], 
[Operacja_Id], 
[OpisKsiegowy_Id]
)
values (
@LiczbaPorzadkowa, 
@SaldoPoOperacji, 
@Wyciag_Id,
@Operacja_Id, 
NULL
)

select [Id]
from [ModelDanychContainer].[PozycjeWyciagu]
where @@ROWCOUNT > 0 and [Id] = scope_identity()

";
            cmd.CommandType = System.Data.CommandType.Text;
            // Pre-increment, so the stored ordinal is the maximum plus one.
            cmd.Parameters.AddWithValue("@LiczbaPorzadkowa", ++liczbaPorzadkowa);
            // The balance after the operation is taken from the bank transaction, not computed
            // here.
            cmd.Parameters.AddWithValue("@SaldoPoOperacji", transaction.TransactionBalance);
            cmd.Parameters.AddWithValue("@Wyciag_Id", wyciagId);
            cmd.Parameters.AddWithValue("@Operacja_Id", operacjaId);
            cmd.ExecuteScalar();

            // RodzajOperacjiBankowej
            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            // Find-or-create for the operation-kind usage row, keyed by the int value of
            // rodzajOperacji in the current instance.
            cmd.CommandText = @"
SELECT 
[Extent1].[Id] AS [Id]
FROM [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania] AS [Extent1]
WHERE 
([Extent1].[RodzajOperacjiBankowej_Id] IS NOT NULL) AND 
([Extent1].[IdWInstancjiInt32] IS NOT NULL) AND 
([Extent1].[Instancja_Id] = @p__linq__0) AND 
([Extent1].[IdWInstancjiInt32] IN (@p__linq__1))
";
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.Parameters.AddWithValue("@p__linq__0", _instancjaId);
            cmd.Parameters.AddWithValue("@p__linq__1", rodzajOperacji);
            int? uzyciaKartotekIdRodzajOperacjiBankowej = (int?)cmd.ExecuteScalar();

            if (uzyciaKartotekIdRodzajOperacjiBankowej == null)
            {
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandText = @"
insert [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania]([IdWInstancjiInt32], [IdWInstancjiGuid], [StanowiskoKasowe_Id], [FormaPlatnosci_Id], [AdresHistoria_Id], [PodmiotHistoria_Id], [Waluta_Id], [Magazyn_Id], [Instancja_Id], [StawkaVat_Id], [Kasa_Id], [RodzajOperacjiKasowej_Id], [MiejsceSprzedazy_Id], [RachunekBankowy_Id], [KategoriaDokumentu_Id], [FunduszPromocji_Id], [JednostkaOrganizacyjna_Id], [Grupa_Id], [PodtypRozrachunku_Id], [RodzajOperacjiBankowej_Id], [GrupaAsortymentu_Id])
values (@0, null, null, null, null, null, null, null, @1, null, null, null, null, null, null, null, null, null, null, @2, null)

select [Id]
from [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania]
where @@ROWCOUNT > 0 and [Id] = scope_identity()
";

                cmd.CommandType = System.Data.CommandType.Text;
                // The operation kind is written both as the int instance key and as
                // RodzajOperacjiBankowej_Id, so the lookup above matches it next time.
                cmd.Parameters.AddWithValue("@0", rodzajOperacji);
                cmd.Parameters.AddWithValue("@1", _instancjaId);
                cmd.Parameters.AddWithValue("@2", rodzajOperacji);
                uzyciaKartotekIdRodzajOperacjiBankowej = (int?)cmd.ExecuteScalar();
            }

            // DokumentDoKsiegowania_UzycieWDokumencieDoKsiegowania
            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            // UzyciaKartotek_Id - rodzaj_operacji

            cmd.CommandText = @"
INSERT INTO [ModelDanychContainer].[DokumentDoKsiegowaniaUzycieWDokumencieDoKsiegowania]
           ([DokumentyDoKsiegowania_Nr]
           ,[UzyciaKartotek_Id])
     VALUES
           (@DokumentyDoKsiegowania_Nr
           ,@UzyciaKartotek_Id)

";

            // Links the document to the operation-kind usage row.
            cmd.Parameters.AddWithValue("@DokumentyDoKsiegowania_Nr", dokumentDoKsiegowaniaNr);
            cmd.Parameters.AddWithValue("@UzyciaKartotek_Id", uzyciaKartotekIdRodzajOperacjiBankowej);
            cmd.ExecuteNonQuery();
            
            // A settlement is created only when the setting for this operation kind is on.
            // SetFlagSplataPrzelew covers Przelew and SetFlagSplataPozostale covers Pozostale.
            if ((NotifySettings.SetFlagSplataPrzelew && rodzajOperacji == RodzajOperacji.Przelew) ||
                (NotifySettings.SetFlagSplataPozostale && rodzajOperacji == RodzajOperacji.Pozostale))
            {
                // The subtype is looked up by its exact name, "Spłata należności" for amounts of
                // zero or more and "Spłata zobowiązania" for negative ones. A missing name throws.
                Guid? podtypRozrachunkowId = null;
                if (transaction.TransactionAmount >= 0)
                {
                    cmd = conn.CreateCommand();
                    cmd.Transaction = trans;
                    cmd.CommandText = @"
SELECT 
[Id]
FROM [ModelDanychContainer].[PodtypyRozrachunkow]
WHERE (Nazwa=@Nazwa)";
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Parameters.AddWithValue("@Nazwa", "Spłata należności");
                    podtypRozrachunkowId = (Guid?)cmd.ExecuteScalar();
                    if (podtypRozrachunkowId == null)
                    {
                        throw new Exception("Nie znaleziono identyfikatora dla podtypRozrachunkow - 'Spłata należności'.");
                    }
                }
                else
                {
                    cmd = conn.CreateCommand();
                    cmd.Transaction = trans;
                    cmd.CommandText = @"
SELECT 
[Id]
FROM [ModelDanychContainer].[PodtypyRozrachunkow]
WHERE (Nazwa=@Nazwa)";
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Parameters.AddWithValue("@Nazwa", "Spłata zobowiązania");
                    podtypRozrachunkowId = (Guid?)cmd.ExecuteScalar();
                    if (podtypRozrachunkowId == null)
                    {
                        throw new Exception("Nie znaleziono identyfikatora dla podtypRozrachunkow - 'Spłata zobowiązania'.");
                    }
                }

                // Find-or-create for the subtype usage row, keyed by the subtype's Guid in the
                // current instance.
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandText = @"
SELECT 
[Extent1].[Id] AS [Id]
FROM [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania] AS [Extent1]
WHERE 
([Extent1].[PodtypRozrachunku_Id] IS NOT NULL) AND 
([Extent1].[IdWInstancjiGuid] IS NOT NULL) AND
([Extent1].[Instancja_Id] = @p__linq__0) AND
([Extent1].[IdWInstancjiGuid] IN (@p__linq__1))
";
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Parameters.AddWithValue("@p__linq__0", _instancjaId);
                cmd.Parameters.AddWithValue("@p__linq__1", podtypRozrachunkowId);
                int? uzyciaKartotekIdPodtypRozrachunku = (int?)cmd.ExecuteScalar();
                if (uzyciaKartotekIdPodtypRozrachunku == null)
                {
                    cmd = conn.CreateCommand();
                    cmd.Transaction = trans;
                    cmd.CommandText = @"
insert [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania]
(
[IdWInstancjiInt32], 
[IdWInstancjiGuid], [StanowiskoKasowe_Id], [FormaPlatnosci_Id], [AdresHistoria_Id], [PodmiotHistoria_Id], [Waluta_Id], [Magazyn_Id], 
[Instancja_Id], [StawkaVat_Id], [Kasa_Id], [RodzajOperacjiKasowej_Id], [MiejsceSprzedazy_Id], [RachunekBankowy_Id], [KategoriaDokumentu_Id], [FunduszPromocji_Id], [JednostkaOrganizacyjna_Id], [Grupa_Id], 
[PodtypRozrachunku_Id], [RodzajOperacjiBankowej_Id], [GrupaAsortymentu_Id])
values 
(
null, @0, null, null, null, null, null, null, @2, null, null, null, null, null, null, null, null, null, @1, null, null)

select [Id]
from [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania]
where @@ROWCOUNT > 0 and [Id] = scope_identity()
";

                    cmd.CommandType = System.Data.CommandType.Text;
                    // The subtype Guid is both the instance key and PodtypRozrachunku_Id. Note
                    // that @1 and @2 swap places compared with the other usage inserts.
                    cmd.Parameters.AddWithValue("@0", podtypRozrachunkowId);
                    cmd.Parameters.AddWithValue("@1", podtypRozrachunkowId);
                    cmd.Parameters.AddWithValue("@2", _instancjaId);
                    uzyciaKartotekIdPodtypRozrachunku = (int?)cmd.ExecuteScalar();
                }
                
                // DokumentDoKsiegowania_UzycieWDokumencieDoKsiegowania
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandText = @"
INSERT INTO [ModelDanychContainer].[DokumentDoKsiegowaniaUzycieWDokumencieDoKsiegowania]
           ([DokumentyDoKsiegowania_Nr]
           ,[UzyciaKartotek_Id])
     VALUES
           (@DokumentyDoKsiegowania_Nr
           ,@UzyciaKartotek_Id)

";

                // Links the document to the subtype usage row.
                cmd.Parameters.AddWithValue("@DokumentyDoKsiegowania_Nr", dokumentDoKsiegowaniaNr);
                cmd.Parameters.AddWithValue("@UzyciaKartotek_Id", uzyciaKartotekIdPodtypRozrachunku);
                cmd.ExecuteNonQuery();

                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                // A third header, for the settlement row, with its own fresh timestamp.
                cmd.CommandText = @"
insert [ModelDanychContainer].[NaglowkiEncji](
[Usunieto], [UsunietoOperatorId], [UsunietoOperatorNazwa], [UsunietoSupervisorId], [UsunietoSupervisorNazwa], 
[Utworzono], [UtworzonoOperatorId], [UtworzonoOperatorNazwa], 
[UtworzonoSupervisorId], [UtworzonoSupervisorNazwa], 
[WlascicielId], [WlascicielNazwa], 
[Zmieniono], [ZmienionoOperatorId], [ZmienionoOperatorNazwa], 
[ZmienionoSupervisorId], [ZmienionoSupervisorNazwa])
values (null, null, null, null, null, @0, @1, @2, null, null, @3, @4, @5, @6, @7, null, null)
select [Id]
from [ModelDanychContainer].[NaglowkiEncji]
where @@ROWCOUNT > 0 and [Id] = scope_identity()
";
                dataSystemDT = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Utc);
                cmd.Parameters.AddWithValue("@0", dataSystemDT);
                cmd.Parameters.AddWithValue("@1", operatorId);
                cmd.Parameters.AddWithValue("@2", operatorNazwa);
                cmd.Parameters.AddWithValue("@3", operatorId);
                cmd.Parameters.AddWithValue("@4", operatorNazwa);
                cmd.Parameters.AddWithValue("@5", dataSystemDT);
                cmd.Parameters.AddWithValue("@6", operatorId);
                cmd.Parameters.AddWithValue("@7", operatorNazwa);
                int naglowekIdRozrachunek = (int)cmd.ExecuteScalar();

                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                // Opens a settlement for the full absolute amount. Kwota, KwotaPozostala and
                // KwotaNierozliczona all start equal, so nothing is settled yet, and the book
                // value and compensation proposal start at 0.
                cmd.CommandText = @"
insert [ModelDanychContainer].[Rozrachunki]
(
[Typ], 
[Kwota], 
[DataPowstania], 
[DokumentZrodlowy], 
[StopaProcentowa], 
[DataDokumentuZrodlowego], 
[Tytul], 
[Zrodlo], 
[TerminPlatnosci], 
[KwotaPozostala],
[ProgramZrodlowy], 
[WartoscKsiegowa], 
[KwotaNierozliczona], 
[DataOstatniegoRozliczenia], 
[PodlegaKorekcieKUP], 
[PodlegaKorekcieVAT], 
[KwotaPropozycjiKompensaty], 
[Podmiot_Id],
[Sciagalny],
[Waluta_Id], 
[Podtyp_Id], 
[SplataCesyjna_Id], 
[RozliczenieDlaRoznicyKursowej_Id], 
[RozrachunekZrodlowy_Id], 
[RozrachunekWyceny_Id], 
[RozrachunekStorna_Id], 
[RozliczenieStorna_Id], 
[Dokument_Id], 
[PlatnoscDokumentu_Id], 
[OdbiorSprzedazy_Id], 
[ZapisWKPiR_Id], 
[ZapisWZPiK_Id],
[BazowyZapisWEwidencjiVAT_Id], 
[Naglowek_Id],
[FlagaWlasna_Id],
[FlagHeader_Id]
)
values 
(
@Typ, 
@Kwota, 
@DataPowstania, 
@DokumentZrodlowy, 
NULL, 
@DataDokumentuZrodlowego, 
@Tytul, 
@Zrodlo, 
NULL, 
@KwotaPozostala,
@ProgramZrodlowy, 
@WartoscKsiegowa, 
@KwotaNierozliczona, 
NULL, 
@PodlegaKorekcieKUP, 
@PodlegaKorekcieVAT, 
@KwotaPropozycjiKompensaty, 
@Podmiot_Id,
@Sciagalny, 
@Waluta_Id, 
@Podtyp_Id, 
null, null, null, null, null, null, null, null, null, null, null, null,
@Naglowek_Id,
NULL,
NULL

)

select [Id]
from [ModelDanychContainer].[Rozrachunki]
where @@ROWCOUNT > 0 and [Id] = scope_identity()
";
                cmd.CommandType = System.Data.CommandType.Text;
                // Typ is 2 for amounts of zero or more and 1 for negative ones. DokumentZrodlowy
                // uses the class's inflow or outflow constant on the same sign split.
                cmd.Parameters.AddWithValue("@Typ", transaction.TransactionAmount >= 0 ? 2 : 1);
                cmd.Parameters.AddWithValue("@Kwota", Math.Abs(transaction.TransactionAmount));
                cmd.Parameters.AddWithValue("@DataPowstania", transaction.TransactionBookingDate);
                cmd.Parameters.AddWithValue("@DokumentZrodlowy", transaction.TransactionAmount >= 0 ? WPLATA_BANKOWA : WYPLATA_BANKOWA);
                cmd.Parameters.AddWithValue("@DataDokumentuZrodlowego", transaction.TransactionBookingDate);
                // The settlement title is limited to 255 characters.
                cmd.Parameters.AddWithValue("@Tytul", opisOperacji.Length <= 255 ? opisOperacji : opisOperacji.Substring(0, 255));
                cmd.Parameters.AddWithValue("@Zrodlo", 3);
                cmd.Parameters.AddWithValue("@KwotaPozostala", Math.Abs(transaction.TransactionAmount));
                cmd.Parameters.AddWithValue("@ProgramZrodlowy", NotifySettings.ImportProgram + 1);
                cmd.Parameters.AddWithValue("@WartoscKsiegowa", 0.0m);
                cmd.Parameters.AddWithValue("@KwotaNierozliczona", Math.Abs(transaction.TransactionAmount));
                cmd.Parameters.AddWithValue("@PodlegaKorekcieKUP", true);
                cmd.Parameters.AddWithValue("@PodlegaKorekcieVAT", true);
                cmd.Parameters.AddWithValue("@KwotaPropozycjiKompensaty", 0.0m);
                // With no identified counterpart the settlement has no Podmiot. The automatic
                // settlement steps below then do not run, because they require kontrahentId.
                if (kontrahentId != null)
                    cmd.Parameters.AddWithValue("@Podmiot_Id", kontrahentId);
                else
                    cmd.Parameters.AddWithValue("@Podmiot_Id", DBNull.Value);
                cmd.Parameters.AddWithValue("@Sciagalny", 1);
                cmd.Parameters.AddWithValue("@Waluta_Id", walutaId);
                cmd.Parameters.AddWithValue("@Podtyp_Id", podtypRozrachunkowId);
                cmd.Parameters.AddWithValue("@Naglowek_Id", naglowekIdRozrachunek);
                // Cast to int? so that a missing row gives null rather than throwing, and that
                // null is checked before settling.
                int? rozrachunekId = (int?)cmd.ExecuteScalar();

                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                // Attaches the new settlement to the flow only if the flow has no settlement yet,
                // so an existing link is never overwritten.
                cmd.CommandText = @"
update [ModelDanychContainer].[PrzeplywyFinansowe]
set [Rozrachunek_Id] = @Rozrachunek_Id
where ([Id] = @Id) and ([Rozrachunek_Id] is null)

";
                cmd.Parameters.AddWithValue("@Rozrachunek_Id", rozrachunekId);
                cmd.Parameters.AddWithValue("@Id", operacjaId);
                cmd.ExecuteNonQuery();

                // PozycjeHarmonogramowRozrachunkow
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                // Adds a single schedule item, ordinal 1, covering the whole settlement amount,
                // with no due date and no funds centre.
                cmd.CommandText = @"
insert [ModelDanychContainer].[PozycjeHarmonogramowRozrachunkow]
(
[Kwota], 
[KwotaPozostala], 
[TerminPlatnosci], 
[WTrakcieRozliczenia], 
[FunkcjaWyliczaniaOdsetek], 
[KwotaNierozliczona], 
[LiczbaPorzadkowa], 
[RodzajPlatnosci], 
[RodzajZaplaty], 
[WartoscKsiegowa], 
[DoPonownegoNaliczeniaKUP], 
[DataOstatniegoRozliczenia], 
[DoPonownegoNaliczeniaVAT], 
[KwotaPropozycjiKompensaty], 
[ScenariuszWindykacyjnyId],
[CentrumGromadzeniaFinansow_Id], 
[Rozrachunek_Id]
)
values 
(
@Kwota, 
@KwotaPozostala, 
NULL, 
@WTrakcieRozliczenia, 
NULL, 
@KwotaNierozliczona, 
@LiczbaPorzadkowa, 
NULL, 
NULL, 
@WartoscKsiegowa, 
@DoPonownegoNaliczeniaKUP, 
NULL, 
@DoPonownegoNaliczeniaVAT, 
@KwotaPropozycjiKompensaty, 
NULL, 
NULL,
@Rozrachunek_Id
)

";

                cmd.Parameters.AddWithValue("@Kwota", Math.Abs(transaction.TransactionAmount));
                cmd.Parameters.AddWithValue("@KwotaPozostala", Math.Abs(transaction.TransactionAmount));
                cmd.Parameters.AddWithValue("@WTrakcieRozliczenia", false);
                cmd.Parameters.AddWithValue("@KwotaNierozliczona", Math.Abs(transaction.TransactionAmount));
                cmd.Parameters.AddWithValue("@LiczbaPorzadkowa", 1);
                cmd.Parameters.AddWithValue("@WartoscKsiegowa", 0.0m);
                cmd.Parameters.AddWithValue("@DoPonownegoNaliczeniaKUP", false);
                cmd.Parameters.AddWithValue("@DoPonownegoNaliczeniaVAT", false);
                cmd.Parameters.AddWithValue("@KwotaPropozycjiKompensaty", 0.0m);
                cmd.Parameters.AddWithValue("@Rozrachunek_Id", rozrachunekId);
                cmd.ExecuteNonQuery();

                // Automatic settlement is attempted only when the settlement row was created.
                // Settlement by document number is tried first, and settlement by amount only if
                // that did not succeed.
                if (rozrachunekId != null)
                {
                    if (NotifySettings.RozliczajByDokumentFinansowy && !rozliczono && kontrahentId != null)
                    {
                        string identyfikatorFormatNumeruDokumentuHandlowegoWplata = "";
                        string identyfikatorFormatNumeruDokumentuHandlowegoWyplata = "";
                        int? identyfikatorNumeruKontrahentaIdDokumentuHandlowego = null;
                        string[] identyfikatorListaPrefiksow = new string[] { "FS", "KFS", "FZ", "KFZ", "FM", "KFM", "PA", "PI", "FD", "FU", "FL", "RR" };
                        // Looks the document number up again, this time with the 12-prefix list,
                        // to get the inflow and outflow number formats and the counterpart that
                        // owns the document.
                        GetKontrahentIdByNumerDokumentu(conn, trans, identyfikatorListaPrefiksow, operacjaSzczegol, transaction.GetPaymentDetails() ?? "", out identyfikatorNumeruKontrahentaIdDokumentuHandlowego,
                            out identyfikatorFormatNumeruDokumentuHandlowegoWplata, out identyfikatorFormatNumeruDokumentuHandlowegoWyplata);
                        // The document is settled only if the counterpart owning it is the same
                        // one identified for the transaction.
                        if ((identyfikatorNumeruKontrahentaIdDokumentuHandlowego != null) && (kontrahentId != null) && (identyfikatorNumeruKontrahentaIdDokumentuHandlowego.Value == kontrahentId.Value))
                        {
                            // The format is chosen by the strict sign of the amount. An amount of
                            // exactly 0 matches neither branch, so no settlement by document is
                            // tried for it.
                            if ((transaction.TransactionAmount > 0) && (!String.IsNullOrEmpty(identyfikatorFormatNumeruDokumentuHandlowegoWplata)))
                                rozliczono = RozliczDokumentByKontrahentKwotaDokumentFinansowy(conn, trans,
                                    rozrachunekId.Value, walutaId, transaction, kontrahentId.Value, identyfikatorFormatNumeruDokumentuHandlowegoWplata);
                            else if ((transaction.TransactionAmount < 0) && (!String.IsNullOrEmpty(identyfikatorFormatNumeruDokumentuHandlowegoWyplata)))
                                rozliczono = RozliczDokumentByKontrahentKwotaDokumentFinansowy(conn, trans,
                                    rozrachunekId.Value, walutaId, transaction, kontrahentId.Value, identyfikatorFormatNumeruDokumentuHandlowegoWyplata);
                        }
                    }

                    // Fallback: settle against the counterpart's open items by amount. It runs
                    // only when settlement by document was not enabled or did not succeed.
                    if (NotifySettings.RozliczajByKwota && !rozliczono && kontrahentId != null)
                    {
                        rozliczono = RozliczDokumentByKontrahentKwota(conn, trans, rozrachunekId.Value, walutaId, transaction,
                            kontrahentId.Value);
                    }
                }

            }


        }

    }
}
