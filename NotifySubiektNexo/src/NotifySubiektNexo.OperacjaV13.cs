/*
 * Writes one bank-statement transaction into the [ModelDanychContainer] tables, using the caller's
 * connection and SqlTransaction so that all the rows commit or roll back together.
 * AddInsertNexoTransactionV13 first tries to find the counterparty id through a chain of lookups
 * driven by NotifySettings, and the first lookup that yields an id wins. It then inserts rows in
 * dependency order: entity headers, a document-for-booking row with its usage links, a financial
 * flow with its bank-operation detail, an optional accounting description and a statement
 * position. When the settlement flags apply, it also creates a settlement record with one schedule
 * position and may try to match it against open documents, reporting the outcome through the out
 * flag.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using ITransaction.Extensions;

namespace dorvaRel
{
    public partial class NotifySubiektNexo : INotify.StatementExportNotify.StatementExportNotifyBase, INotify.INotify4, INotify.INotify3, INotify.INotify2, INotify.INotify
    {
        /// <summary>
        /// rachunekId serves as the bank-account key in the usage rows, as the flow's
        /// CentrumGromadzeniaFinansow_Id and as the operation's Rachunek_Id. walutaId is the
        /// currency on every row that has one, and wyciagId is the statement that receives the new
        /// position. Every usage lookup and insert filters by the _instancjaId field, so that field
        /// must be set first. The method throws when the operator, the document type or the
        /// settlement subtype cannot be found; rows already inserted stay in trans, so rolling back
        /// is up to the caller.
        /// </summary>
        private void AddInsertNexoTransactionV13(SqlConnection conn, SqlTransaction trans, int rachunekId, Guid walutaId, int dokumentDoKsiegowaniaGlowny_Nr, int wyciagId, ITransaction.ITransaction transaction, out bool rozliczono)
        {
            // Cleared up front so that every exit, including the early return for a "P" mapping,
            // reports that nothing was settled; only the settlement calls near the end can set it
            // to true.
            rozliczono = false;
            int? podmiotId = null;
            // Only the account-number lookups fill this value, and it ends up in the bank
            // operation's RachunekKontrahenta_Id. It stays null, and is written as NULL, when
            // neither of those lookups runs.
            int? rachunekKontrahentaId = null;
            int? adresId = null;
            int? podmiotIdTransakcji = null;
            // Prefers the real counterparty account and falls back to the virtual one. The result
            // is never null, so the later Length checks, Substring cuts and interpolations need no
            // null guard.
            string numerRachKodowany = transaction.TransactionPartnerAccountNo ?? "";
            if (string.IsNullOrEmpty(numerRachKodowany))
            {
                numerRachKodowany = transaction.TransactionPartnerAccountNoVirtual ?? "";
            }
            // The payment-details text is the search input for document-number and order-number
            // identification, and later for settlement by financial document.
            string opisTransakcji = ITransaction.Extensions.Helper.GetPaymentDetails(transaction);

            // When true, the account mapping points at a bookkeeping entity: the whole
            // identification chain is skipped and the operation kind is forced to Pozostale
            // further down.
            var używająPodmiotemKsięgworowym = false;

            string kod_operatora = "", nazwa_operatora = "", nip_operatora = "";
            // The settings mapping is consulted first, and its out values act as codes. "P" in the
            // code aborts the import of this transaction. "X" in either the code or the NIP
            // switches to the bookkeeping-entity mode. nip_operatora is what gets passed to the
            // account-number lookup.
            if (GetPodmiotByAccountMapping(transaction, NotifySettings.ContractorAccountMapping, out kod_operatora, out nip_operatora, out nazwa_operatora))
            {
                // Returns before any row is written, so this transaction is left out of the target
                // tables entirely and rozliczono stays false.
                if (kod_operatora == "P")
                    return;

                używająPodmiotemKsięgworowym = kod_operatora == "X" || nip_operatora == "X";

                // Identical to the list used by the account-number step below; keep the two in
                // step, or the mapping and the account-number lookups will search different sets.
                int[] nazwyKartotek = new int[] { 7, 1, 0, 3, 4, 5, 6, 8, 9, 10, 12 };
                rachunekKontrahentaId = GetPodmiotIdByAccountNumber(conn, trans, nip_operatora, nazwyKartotek, out podmiotId);
            }

            // Each step below runs only while podmiotId is still null and its setting is on, so
            // the order fixes the priority: account number, document, order number, custom
            // identifier, personal data, company name, symbol, NIP, then e-mail. A mapping that
            // matched without an "X" but left podmiotId null still falls through to these steps.
            if (!używająPodmiotemKsięgworowym)
            {
                // Kolejne próby identyfikacji kontrahenta (tylko jeśli nie ustalono podmiotu na podstawie mapowania)

                if (podmiotId == null && NotifySettings.IdentifyByAccountNumber)
                {
                    // Mapowanie rachunku kontrahenta do ID kontrahenta
                    int[] nazwyKartotek = new int[] { 7, 1, 0, 3, 4, 5, 6, 8, 9, 10, 12 };
                    // This can overwrite the rachunekKontrahentaId from the mapping step, but only
                    // when that step left podmiotId null.
                    rachunekKontrahentaId = GetPodmiotIdByAccountNumber(conn, trans, numerRachKodowany, nazwyKartotek, out podmiotId);
                }
                if (podmiotId == null && NotifySettings.IdentifyByDokumentFinansowy)
                {
                    var skrot_roznicaKursowa = "";
                    var kodWaluty_roznicaKursowa = "";
                    // The two currency-related out values are discarded here; identification only
                    // needs podmiotId.
                    GetKontrahentIdByNumerDokumentuHandlowego(conn, trans, opisTransakcji, transaction, out podmiotId, out skrot_roznicaKursowa, out kodWaluty_roznicaKursowa);
                }
                if (podmiotId == null && NotifySettings.IdentifyByNumerZamowienia)
                {
                    var skrot_orderId = "";
                    var kodWaluty_orderId = "";
                    // opisTransakcji and freshly computed payment details are passed as separate
                    // arguments, and the second gets an empty-string fallback when the helper
                    // returns null.
                    GetKontrahentIdByNumerZamowienia(conn, trans, opisTransakcji, ITransaction.Extensions.Helper.GetPaymentDetails(transaction) ?? "", out podmiotId, out skrot_orderId, out kodWaluty_orderId);
                }
                // Needs both the flag and a non-empty format. GetCustomIdentifier extracts an id
                // from the transaction, and an empty result skips the database lookup.
                if (podmiotId == null && NotifySettings.IdentifyByCustomIdentifier && !string.IsNullOrEmpty(NotifySettings.CustomIdentifierFormat))
                {
                    string customId = GetCustomIdentifier(transaction, NotifySettings.CustomIdentifierFormat);
                    if (!string.IsNullOrEmpty(customId))
                    {
                        var skrot_customIdentifier = "";
                        var kodWaluty_customIdentifier = "";
                        // Document-type prefixes searched for the custom identifier. This list has
                        // ZK, ZD and FP on top of the twelve prefixes used for settlement by
                        // financial document near the end.
                        var numeraCDN = new string[] { "FS", "KFS", "FZ", "KFZ", "FM", "KFM", "PA", "PI", "FD", "FU", "FL", "RR", "ZK", "ZD", "FP" };

                        GetKontrahentIdByCustomIdentifier(conn, trans, numeraCDN, customId, out podmiotId, out skrot_customIdentifier, out kodWaluty_customIdentifier);
                    }
                }

                // Unlike the earlier steps, this one parses TransactionDescription. The database
                // lookup runs only if GetOsobaFizycznaData reports success.
                if (podmiotId == null && NotifySettings.IdentifyByPersonalData)
                {
                    string imie = "", nazwisko = "", numerDowodu = "", kodPocztowy = "";
                    if (GetOsobaFizycznaData(transaction.TransactionDescription, out imie, out nazwisko, out numerDowodu, out kodPocztowy))
                    {
                        // Jeżeli pobrano dane osobowe z opisu transakcji...
                        GetKontrahentIdByPersonalData(conn, trans, numerDowodu, imie, nazwisko, kodPocztowy, out podmiotId);
                    }
                }
                if (podmiotId == null && NotifySettings.IdentifyByCompanyName)
                {
                    // The postcode is taken from the single-line description and narrows the match
                    // on the partner name; a null partner name becomes an empty string.
                    string kodPocztowy = GetKodPocztowy(transaction.GetSingleLineDescription());
                    GetKontrahentIdByCompanyNameShort(conn, trans, transaction.GetPartnerName() ?? "", kodPocztowy, out podmiotId);
                }
                if (podmiotId == null && NotifySettings.IdentifyBySymbol)
                {
                    // Both the symbol step and the NIP step search the raw
                    // TransactionPaymentDetails, not the combined text from GetPaymentDetails.
                    GetKontrahentIdBySymbol(conn, trans, transaction.TransactionPaymentDetails ?? "", out podmiotId);
                }

                if (podmiotId == null && NotifySettings.IdentifyByNIP)
                {
                    GetKontrahentIdByNIP(conn, trans, transaction.TransactionPaymentDetails ?? "", out podmiotId);
                }

                if (podmiotId == null && NotifySettings.IdentifyByEmail)
                {
                    // The e-mail is extracted from the single-line description and passed on
                    // exactly as GetEmail returns it.
                    string email = GetEmail(transaction.GetSingleLineDescription());
                    GetKontrahentIdByEmail(conn, trans, email, out podmiotId);
                }
            }

            // NEXO - dodanie wpisu do DokumentDoKsiegowania, DokumentDoKsiegowaniaXML, PrzeplywFinanswy, PozycjaWyciagu

            string nazwaOperatora = this.NotifySettings.OperatorNazwa;
            // Resolves the configured operator name to its user Id; that Id and the name stamp
            // every entity header this method inserts.
            var cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = @"
SELECT 
    Id 
FROM 
    [ModelDanychContainer].[Uzytkownicy]
WHERE 
    [Nazwa] = @Nazwa
";
            cmd.Parameters.AddWithValue("@Nazwa", nazwaOperatora);
            // ExecuteScalar yields null when no user row matches, so the nullable cast leaves
            // Wlasciciel_Id without a value and the import stops with an exception.
            var Wlasciciel_Id = (Guid?)cmd.ExecuteScalar();
            if (!Wlasciciel_Id.HasValue)
            {
                throw new Exception($"Nie znaleziono operatora (nazwa) o nazwie {nazwaOperatora} w [Uzytkownicy].");
            }

            // Guid.Empty is only a starting value: both branches below either overwrite it with
            // the query result or throw.
            Guid? TypDokumentuDoKsiegowania_Id = Guid.Empty;
            // Picks the document type by the sign of the amount: zero or positive amounts query
            // kind 11, negative amounts kind 12, matching the two error messages. A zero amount
            // therefore counts as an inflow here, and the same holds for every later sign test in
            // this method.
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
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddWithValue("@p__linq__0", 11);
                TypDokumentuDoKsiegowania_Id = (Guid?)cmd.ExecuteScalar();
                if (!TypDokumentuDoKsiegowania_Id.HasValue)
                {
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
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddWithValue("@p__linq__0", 12);
                TypDokumentuDoKsiegowania_Id = (Guid?)cmd.ExecuteScalar();
                if (!TypDokumentuDoKsiegowania_Id.HasValue)
                {
                    throw new Exception("Nie znaleziono identyfikatora dla TypyDokumentowDoKsiegowania - 'Operacja bankowa wypłata'.");
                }
            }

            // Entity header for the document-for-booking row. The same insert is repeated later
            // for the financial flow and for the settlement, and each gets its own header Id. The
            // trailing select with @@ROWCOUNT > 0 and scope_identity() returns the Id just
            // generated in this scope.
            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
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
            // SpecifyKind only relabels the clock value, so a local 14:05 is stored as 14:05
            // +00:00 rather than shifted by the offset. The same instant also feeds the creation
            // and update dates of the document row.
            DateTimeOffset dataSynchronizacji = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Utc); // Nexo zapisuje datę maszyny użytkownika
            cmd.Parameters.AddWithValue("@0", dataSynchronizacji);
            cmd.Parameters.AddWithValue("@1", Wlasciciel_Id);
            cmd.Parameters.AddWithValue("@2", nazwaOperatora);
            cmd.Parameters.AddWithValue("@3", Wlasciciel_Id);
            cmd.Parameters.AddWithValue("@4", nazwaOperatora);
            cmd.Parameters.AddWithValue("@5", dataSynchronizacji);
            cmd.Parameters.AddWithValue("@6", Wlasciciel_Id);
            cmd.Parameters.AddWithValue("@7", nazwaOperatora);
            // The direct int cast assumes the insert returned an Id; a null result would throw
            // here instead of producing an empty header reference.
            int? Naglowek_Id = (int)cmd.ExecuteScalar();

            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            // The document row gets a client-side Guid Id, while the database assigns its numeric
            // Nr. The Nr returned by the trailing select is what every later link refers to,
            // including the XML row, the accounting description and the bank operation.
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
           
)

select [Nr]
from [ModelDanychContainer].[DokumentyDoKsiegowania]
where @@ROWCOUNT > 0 and [Nr] = scope_identity()

";
            // A new Guid is created on every call, so importing the same transaction twice creates
            // a second document rather than updating the first.
            Guid dokDoKsId = Guid.NewGuid();
            cmd.Parameters.AddWithValue("@Id", dokDoKsId);
            // Data keeps only the calendar date of the booking date, while the flow, the bank
            // operation and the settlement store the full TransactionBookingDate.
            cmd.Parameters.AddWithValue("@Data", transaction.TransactionBookingDate.Date);

            // Wartosc keeps the sign of the amount, unlike the flow, settlement and schedule rows,
            // which store the absolute value.
            cmd.Parameters.AddWithValue("@Wartosc", transaction.TransactionAmount);
            cmd.Parameters.AddWithValue("@StatusWysylki", 0);
            // The accounting status comes from the setting via GetStatusKsiegowyNotifySetting; the
            // constants that follow write version 1 with zeroed send and status flags.
            cmd.Parameters.AddWithValue("@StatusKsiegowy", GetStatusKsiegowyNotifySetting(NotifySettings.StatusKsiegowyOperacji));
            cmd.Parameters.AddWithValue("@NumerDokumentu", string.Empty);
            cmd.Parameters.AddWithValue("@Wersja", 1);
            cmd.Parameters.AddWithValue("@StatusWysylkiStatusuKsiegowego", 0);
            cmd.Parameters.AddWithValue("@WyslanoDoBiuraRachunkowego", 0);
            cmd.Parameters.AddWithValue("@UsunietoDokumentZrodlowy", 0);
            cmd.Parameters.AddWithValue("@WersjaDlaKtorejStatusKsiegowy", 0);
            cmd.Parameters.AddWithValue("@WersjaOpisuKsiegowego", 1);

            // The booking mode drives two things: Nieaktualny is 1 only in mode Brak, and only
            // mode Pelny creates the accounting-description rows further down.
            TrybObslugiKsiegowej trybObslugiKsiegowej = GetTrybObslugiKsiegowejNotifySetting();

            cmd.Parameters.AddWithValue("@TrybObslugiKsiegowej", trybObslugiKsiegowej);
            cmd.Parameters.AddWithValue("@Nieaktualny", (trybObslugiKsiegowej == TrybObslugiKsiegowej.Brak) ? 1 : 0);
            cmd.Parameters.AddWithValue("@DataUtworzenia", dataSynchronizacji);
            cmd.Parameters.AddWithValue("@DataAktualizacjiTresci", dataSynchronizacji);
            cmd.Parameters.AddWithValue("@ImportNiezgodnyZeZrodlem", 0);
            cmd.Parameters.AddWithValue("@Niedostepny", 0);
            cmd.Parameters.AddWithValue("@TypWynikowegoDokumentuKsiegowego", 0);
            cmd.Parameters.AddWithValue("@OczekujaceAkcjeNaprawcze", 0);
            cmd.Parameters.AddWithValue("@NumerDokumentuSortowalny", "");
            // The stored program code is the setting shifted by one, so a setting of 0 is written
            // as 1; the flow and the settlement use the same offset.
            cmd.Parameters.AddWithValue("@ProgramZrodlowy", this.NotifySettings.ImportProgram + 1);

            cmd.Parameters.AddWithValue("@TypDokumentuDoKsiegowania_Id", TypDokumentuDoKsiegowania_Id);
            cmd.Parameters.AddWithValue("@Waluta_Id", walutaId);

            if (adresId != null)
                cmd.Parameters.AddWithValue("@AdresHistoria_Id", adresId);
            else
                cmd.Parameters.AddWithValue("@AdresHistoria_Id", DBNull.Value);

            if (podmiotIdTransakcji != null)
                cmd.Parameters.AddWithValue("@PodmiotHistoria_Id", podmiotIdTransakcji);
            else
                cmd.Parameters.AddWithValue("@PodmiotHistoria_Id", DBNull.Value);
            // Obslugujacy_Id is fixed at 1 for every imported document.
            cmd.Parameters.AddWithValue("@Obslugujacy_Id", 1);

            cmd.Parameters.AddWithValue("@DokumentDoKsiegowaniaGlowny_Nr", DBNull.Value);

            cmd.Parameters.AddWithValue("@Naglowek_Id", Naglowek_Id);

            // Id holds the document's numeric Nr, not the Guid in dokDoKsId; every later insert
            // that references the document uses this integer.
            var Id = (int)cmd.ExecuteScalar();
            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            // Find-or-create pattern for usage rows: look for an existing currency usage in this
            // instance, keyed by the currency Guid, and insert one only if missing; then link it
            // to the document through the junction table. The bank account and the operation kind
            // follow with Int32 keys, and the settlement subtype with a Guid key.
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
            cmd.CommandType = CommandType.Text;
            cmd.Parameters.AddWithValue("@p__linq__0", _instancjaId);
            cmd.Parameters.AddWithValue("@p__linq__1", walutaId);

            // Casting a null scalar to int? gives no value, which is the signal to insert a new
            // usage row.
            int? UzyciaKartotek_Id_waluta = (int?)cmd.ExecuteScalar();
            if (!UzyciaKartotek_Id_waluta.HasValue) // jeśli nie ma dodanej to dodajemy
            {
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandText = @"
insert [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania]([IdWInstancjiInt32], [IdWInstancjiGuid], [StanowiskoKasowe_Id], [FormaPlatnosci_Id], [AdresHistoria_Id], [PodmiotHistoria_Id], [Waluta_Id], [Magazyn_Id], [Instancja_Id], [StawkaVat_Id], [Kasa_Id], [RodzajOperacjiKasowej_Id], [MiejsceSprzedazy_Id], [RachunekBankowy_Id], [KategoriaDokumentu_Id], [FunduszPromocji_Id], [JednostkaOrganizacyjna_Id], [Grupa_Id], [PodtypRozrachunku_Id], [RodzajOperacjiBankowej_Id], [GrupaAsortymentu_Id])
values (null, @0, null, null, null, null, @1, null, @2, null, null, null, null, null, null, null, null, null, null, null, null)

select [Id]
from [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania]
where @@ROWCOUNT > 0 and [Id] = scope_identity()
";
                cmd.CommandType = CommandType.Text;
                // The currency Guid goes into both IdWInstancjiGuid and Waluta_Id, the two columns
                // the lookup above filters on, so later imports in the same currency reuse this
                // row.
                cmd.Parameters.AddWithValue("@0", walutaId);
                cmd.Parameters.AddWithValue("@1", walutaId);
                cmd.Parameters.AddWithValue("@2", _instancjaId);
                UzyciaKartotek_Id_waluta = (int?)cmd.ExecuteScalar();
            }
            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            // Links the document Nr to the currency usage. One junction row is added per usage
            // kind, so a document gets three links, or four on the settlement path.
            cmd.CommandText = @"
INSERT INTO [ModelDanychContainer].[DokumentDoKsiegowaniaUzycieWDokumencieDoKsiegowania]
           ([DokumentyDoKsiegowania_Nr]
           ,[UzyciaKartotek_Id])
     VALUES
           (@DokumentyDoKsiegowania_Nr
           ,@UzyciaKartotek_Id)

";

            cmd.Parameters.AddWithValue("@DokumentyDoKsiegowania_Nr", Id);
            cmd.Parameters.AddWithValue("@UzyciaKartotek_Id", UzyciaKartotek_Id_waluta);

            cmd.ExecuteNonQuery();

            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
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
            cmd.CommandType = CommandType.Text;
            cmd.Parameters.AddWithValue("@p__linq__0", _instancjaId);
            cmd.Parameters.AddWithValue("@p__linq__1", rachunekId);

            // The bank-account usage is keyed by rachunekId, stored in both IdWInstancjiInt32 and
            // RachunekBankowy_Id, mirroring the currency pattern.
            int? UzyciaKartotek_Id_RachunekBankowy = (int?)cmd.ExecuteScalar();
            if (!UzyciaKartotek_Id_RachunekBankowy.HasValue)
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
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddWithValue("@0", rachunekId);
                cmd.Parameters.AddWithValue("@1", _instancjaId);
                cmd.Parameters.AddWithValue("@2", rachunekId);
                // If this insert fails, MsgBox receives a message naming rachunekId and the
                // original SqlException is rethrown, so the caller still sees the failure and
                // nothing after this point runs.
                try
                {
                    UzyciaKartotek_Id_RachunekBankowy = (int?)cmd.ExecuteScalar();
                }
                catch (SqlException)
                {
                    MsgBox(string.Format("Wystąpił problem z użyciem identyfikatora rachunku ({0}) we wpisie dla transakcji.", rachunekId));
                    throw;
                }
            }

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

            cmd.Parameters.AddWithValue("@DokumentyDoKsiegowania_Nr", Id);
            cmd.Parameters.AddWithValue("@UzyciaKartotek_Id", UzyciaKartotek_Id_RachunekBankowy);

            cmd.ExecuteNonQuery();

            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            // Each document gets a companion XML row keyed by its Nr, written with empty XML and
            // no compressed payload.
            cmd.CommandText = @"
INSERT INTO [ModelDanychContainer].[DokumentyDoKsiegowaniaXML]
([Id], [XML], [XMLSkompresowany], [StatusKompresji])
values 
(@Id, @XML, @XMLSkompresowany, @StatusKompresji)

";
            cmd.Parameters.AddWithValue("@Id", Id); // i tak na to nie patrzymy i nie korzystamy XML-i

            // Size -1 declares max-length parameters, and the explicit types keep the null
            // compressed value typed as varbinary.
            var pXML = cmd.Parameters.Add("@XML", SqlDbType.NVarChar, -1);
            var pXMLSkompresowany = cmd.Parameters.Add("@XMLSkompresowany", SqlDbType.VarBinary, -1);

            pXML.Value = "";
            pXMLSkompresowany.Value = DBNull.Value;
            cmd.Parameters.AddWithValue("@StatusKompresji", 1);
            cmd.ExecuteNonQuery();

            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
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
            // Second entity header, this time for the financial flow. The clock is read again, so
            // its timestamp can differ slightly from the document header's.
            dataSynchronizacji = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Utc);
            cmd.Parameters.AddWithValue("@0", dataSynchronizacji);
            cmd.Parameters.AddWithValue("@1", Wlasciciel_Id);
            cmd.Parameters.AddWithValue("@2", nazwaOperatora);
            cmd.Parameters.AddWithValue("@3", Wlasciciel_Id);
            cmd.Parameters.AddWithValue("@4", nazwaOperatora);
            cmd.Parameters.AddWithValue("@5", dataSynchronizacji);
            cmd.Parameters.AddWithValue("@6", Wlasciciel_Id);
            cmd.Parameters.AddWithValue("@7", nazwaOperatora);
            int? Naglowek_Id_PrzeplyFinansowy = (int)cmd.ExecuteScalar();

            // Title text for the flow and the settlement. With ImportOnlyPaymentDetails it is the
            // payment details, falling back to the full description when those are empty;
            // otherwise it is the full description. It is never null in either case.
            string opisTransakcji2 = "";
            if (NotifySettings.ImportOnlyPaymentDetails)
            {
                opisTransakcji2 = ITransaction.Extensions.Helper.GetPaymentDetails(transaction);
                if (string.IsNullOrEmpty(opisTransakcji2))
                {
                    opisTransakcji2 = transaction.TransactionDescription ?? "";
                }
            }
            else
            {
                opisTransakcji2 = transaction.TransactionDescription ?? "";
            }

            // Builds the multi-line imported content stored on the bank operation. Each part that
            // is present adds one labelled line: reference number, type, payment details (or the
            // single-line description as the title when they are missing), counterparty account,
            // name and address, and partner name.
            var opisKontrahenta = "";
            if (!string.IsNullOrEmpty(transaction.TransactionRefNumber))
            {
                opisKontrahenta += $"Numer referencyjny operacji nadawany przez bank: {transaction.TransactionRefNumber}" + System.Environment.NewLine;
            }
            if (!string.IsNullOrEmpty(transaction.TransactionType))
            {
                opisKontrahenta += $"Typ operacji (opis): {transaction.TransactionType}" + System.Environment.NewLine;
            }
            if (!string.IsNullOrEmpty(transaction.TransactionPaymentDetails))
            {
                opisKontrahenta += $"Szczegóły płatności: {transaction.TransactionPaymentDetails}" + System.Environment.NewLine;
            }
            else
            {
                opisKontrahenta += $"Tytuł operacji: {transaction.GetSingleLineDescription()}" + System.Environment.NewLine;
            }
            if (!string.IsNullOrEmpty(numerRachKodowany))
            {
                opisKontrahenta += $"Rachunek kontrahenta: {numerRachKodowany}" + System.Environment.NewLine;
            }
            // The name-and-address text is the single-line description with the virtual account
            // and the payment details cut out. For example, the description "Name Street 1 INV/7"
            // with payment details "INV/7" leaves "Name Street 1 ". An empty remainder adds no
            // line.
            var nazwaiadressKontrahenta = transaction.GetSingleLineDescription();
            if (!string.IsNullOrEmpty(transaction.TransactionPartnerAccountNoVirtual))
            {
                nazwaiadressKontrahenta = nazwaiadressKontrahenta.Replace(transaction.TransactionPartnerAccountNoVirtual, "");
            }
            if (!string.IsNullOrEmpty(transaction.TransactionPaymentDetails))
            {
                nazwaiadressKontrahenta = nazwaiadressKontrahenta.Replace(transaction.TransactionPaymentDetails, "");
            }
            if (!string.IsNullOrEmpty(nazwaiadressKontrahenta))
            {
                opisKontrahenta += $"Nazwa i adres kontrahenta: {nazwaiadressKontrahenta}" + System.Environment.NewLine;
            }
            if (!string.IsNullOrEmpty(transaction.TransactionPartnerName))
            {
                opisKontrahenta += $"Skrócona nazwa kontrahenta: {transaction.TransactionPartnerName}" + System.Environment.NewLine;
            }
            // Trim drops the newline after the last line, and any surrounding spaces, before the
            // 512-character cut on the bank operation.
            opisKontrahenta = opisKontrahenta.Trim();


            // The kind becomes Przelew whenever an account number is known, and a virtual account
            // alone is enough because numerRachKodowany falls back to it, unless the
            // bookkeeping-entity mapping is on. The kind also selects the operation-kind usage and
            // which settlement flag applies.
            var RodzajOperacji_Id = RodzajOperacji.Pozostale;
            if (!string.IsNullOrEmpty(numerRachKodowany) && !używająPodmiotemKsięgworowym)
            {
                RodzajOperacji_Id = RodzajOperacji.Przelew;
            }


            // The financial flow stores the amount unsigned and the direction in Wplyw. For
            // -250.00 the row gets Kwota 250.00 and Wplyw 0; for 0.00 it gets Kwota 0.00 and Wplyw
            // 1.
            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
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
            cmd.CommandType = CommandType.Text;

            cmd.Parameters.AddWithValue("@Data", transaction.TransactionBookingDate);
            cmd.Parameters.AddWithValue("@Kwota", Math.Abs(transaction.TransactionAmount));
            cmd.Parameters.AddWithValue("@Wplyw", (transaction.TransactionAmount >= 0) ? 1 : 0);
            cmd.Parameters.AddWithValue("@ProgramZrodlowy", NotifySettings.ImportProgram + 1);
            // The title is cut to its first 512 characters, so a 600-character text keeps
            // characters 0 to 511.
            cmd.Parameters.AddWithValue("@Tytul", opisTransakcji2.Length <= 512 ? opisTransakcji2 : opisTransakcji2.Substring(0, 512));
            // The bank account id serves here as the financial centre reference, and again as
            // Rachunek_Id on the bank operation.
            cmd.Parameters.AddWithValue("@CentrumGromadzeniaFinansow_Id", rachunekId);
            cmd.Parameters.AddWithValue("@Waluta_Id", walutaId);
            cmd.Parameters.AddWithValue("@Naglowek_Id", Naglowek_Id_PrzeplyFinansowy);
            // The new flow Id is kept as an untyped object and reused unchanged as the bank
            // operation's Id, the statement position's Operacja_Id and the key of the settlement
            // update.
            var Id_przepływFinansowy = cmd.ExecuteScalar();


            // With SetKategoria, the transaction's own group name is tried first, and the
            // configured category is the fallback when that name is empty or resolves to nothing;
            // without the flag, only the configured category is used. Only the accounting
            // description reads the result, so the category has no effect outside mode Pelny.
            Guid? kategoriaId = null;
            if (NotifySettings.SetKategoria)
            {
                if (!string.IsNullOrEmpty(transaction.TransactionGroupName))
                {
                    kategoriaId = GetKategoriaId(conn, trans, transaction.TransactionGroupName);
                }
                if (!kategoriaId.HasValue && !string.IsNullOrEmpty(NotifySettings.KategoriaOperacji))
                {
                    kategoriaId = GetKategoriaId(conn, trans, NotifySettings.KategoriaOperacji);
                }
            }
            else if (!string.IsNullOrEmpty(NotifySettings.KategoriaOperacji))
            {
                kategoriaId = GetKategoriaId(conn, trans, NotifySettings.KategoriaOperacji);
            }

            // Stays null unless the accounting description is created, in which case it fills
            // OpisKsiegowy_Id on the bank operation.
            int? OpisKsiegowyId = null;
            if (trybObslugiKsiegowej == TrybObslugiKsiegowej.Pelny)     // tu Nexo domyślnie ma tworzony opis księgowy 
            {
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                // The custom-field values row, with all defaults, has to be inserted first because
                // its Id goes into the description's WartosciPolWlasnych_Id.
                cmd.CommandText = @"
insert [ModelDanychContainer].[WartosciPolWlasnychOpisowKsiegowych]
default values

select [Id]
from [ModelDanychContainer].[WartosciPolWlasnychOpisowKsiegowych]
where @@ROWCOUNT > 0 and [Id] = scope_identity()
";
                int? WartosciPolWlasnychOpisowKsiegowych_Id = (int?)cmd.ExecuteScalar();

                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"
insert [ModelDanychContainer].[OpisyKsiegoweElementowDokumentow](
[ElementDokumentu], [Opis], [KategoriaKsiegowa_Id], [Dokument_Nr], [WartosciPolWlasnych_Id], [MaWartosciKsiegowychSlownikowUzytkownika], [DokumentDoKsiegowania_Nr]
 )
values (@0, @1, @2, @3, @4, @5, @6)

select [Id]
from [ModelDanychContainer].[OpisyKsiegoweElementowDokumentow]
where @@ROWCOUNT > 0 and [Id] = scope_identity()
";
                // The element kind is chosen by sign: value 5 for zero or positive amounts and 6
                // for negative ones, cast to the enum. The description text is empty, and
                // Dokument_Nr and DokumentDoKsiegowania_Nr both point at the same document Nr.
                cmd.Parameters.AddWithValue("@0", transaction.TransactionAmount >= 0 ? (TrybObslugiKsiegowejTypDokumentu)5 : (TrybObslugiKsiegowejTypDokumentu)6);
                cmd.Parameters.AddWithValue("@1", "");

                if (kategoriaId.HasValue)
                    cmd.Parameters.AddWithValue("@2", kategoriaId.Value);
                else
                    cmd.Parameters.AddWithValue("@2", DBNull.Value);

                cmd.Parameters.AddWithValue("@3", Id);
                cmd.Parameters.AddWithValue("@4", WartosciPolWlasnychOpisowKsiegowych_Id);
                cmd.Parameters.AddWithValue("@5", 0);
                cmd.Parameters.AddWithValue("@6", Id);

                OpisKsiegowyId = (int?)cmd.ExecuteScalar();
            }

            // The bank-operation row reuses the flow's Id, so the flow insert must come first.
            // This row ties together the document Nr, the optional counterparty and its account,
            // the bank account and the optional accounting description.
            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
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
            cmd.CommandType = CommandType.Text;

            cmd.Parameters.AddWithValue("@Id", Id_przepływFinansowy);
            cmd.Parameters.AddWithValue("@DataEfektywna", transaction.TransactionBookingDate);
            cmd.Parameters.AddWithValue("@Status", 1);
            // Both text columns are cut to fit: the imported content to 512 characters and the
            // counterparty account number to 64.
            cmd.Parameters.AddWithValue("@TrescZaimportowana", opisKontrahenta.Length <= 512 ? opisKontrahenta : opisKontrahenta.Substring(0, 512));
            cmd.Parameters.AddWithValue("@TNR", string.Empty);
            cmd.Parameters.AddWithValue("@NumerRachunkuKontrahenta", numerRachKodowany.Length <= 64 ? numerRachKodowany : numerRachKodowany.Substring(0, 64));
            cmd.Parameters.AddWithValue("@RodzajOperacji_Id", RodzajOperacji_Id);

            // The counterparty and its account are written only when identification found them;
            // otherwise the operation is stored with NULL in both columns.
            if (rachunekKontrahentaId != null)
                cmd.Parameters.AddWithValue("@RachunekKontrahenta_Id", rachunekKontrahentaId);
            else
                cmd.Parameters.AddWithValue("@RachunekKontrahenta_Id", DBNull.Value);

            if (podmiotId != null)
                cmd.Parameters.AddWithValue("@Kontrahent_Id", podmiotId);
            else
                cmd.Parameters.AddWithValue("@Kontrahent_Id", DBNull.Value);

            cmd.Parameters.AddWithValue("@Rachunek_Id", rachunekId);
            cmd.Parameters.AddWithValue("@DokumentDoKsiegowania_Nr", Id);
            if (OpisKsiegowyId != null)
                cmd.Parameters.AddWithValue("@OpisKsiegowy_Id", OpisKsiegowyId);
            else
                cmd.Parameters.AddWithValue("@OpisKsiegowy_Id", DBNull.Value);

            cmd.ExecuteScalar();

            // The position number is the highest number already on the statement plus one. ISNULL
            // turns an empty statement into 0, so the first position gets 1; with positions 1 to 7
            // already present, the new one gets 8. The read and the insert run one after the other
            // inside trans.
            var LiczbaPorzadkowa = 0;
            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = @"
SELECT
ISNULL(MAX(LiczbaPorzadkowa), 0)
FROM [ModelDanychContainer].[PozycjeWyciagu]
WHERE (Wyciag_Id=@Wyciag_Id)
";
            cmd.Parameters.AddWithValue("@Wyciag_Id", wyciagId);

            var maxLiczbaPorzadkowaObj = cmd.ExecuteScalar();
            // The null checks only guard the conversion; because of ISNULL, an empty statement
            // yields 0 rather than DBNull.
            if ((maxLiczbaPorzadkowaObj != null) && (maxLiczbaPorzadkowaObj != DBNull.Value))
                LiczbaPorzadkowa = Convert.ToInt32(maxLiczbaPorzadkowaObj);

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
            cmd.CommandType = CommandType.Text;

            // The value is incremented inside the call, so the stored number is the maximum plus
            // one; SaldoPoOperacji is copied from TransactionBalance.
            cmd.Parameters.AddWithValue("@LiczbaPorzadkowa", (LiczbaPorzadkowa += 1));
            cmd.Parameters.AddWithValue("@SaldoPoOperacji", transaction.TransactionBalance);
            cmd.Parameters.AddWithValue("@Wyciag_Id", wyciagId);
            cmd.Parameters.AddWithValue("@Operacja_Id", Id_przepływFinansowy);

            cmd.ExecuteScalar();


            // Dane traktowane w Nexo jako UzycieKartoteki
            cmd = conn.CreateCommand();
            // The operation-kind usage is keyed by the RodzajOperacji value as an Int32, so the
            // usage rows for Przelew and Pozostale are shared by every later document in the same
            // instance.
            cmd.Transaction = trans;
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
            cmd.CommandType = CommandType.Text;
            cmd.Parameters.AddWithValue("@p__linq__0", _instancjaId);
            // The same enum value is stored by the insert below in both IdWInstancjiInt32 and
            // RodzajOperacjiBankowej_Id, the columns this lookup filters on.
            cmd.Parameters.AddWithValue("@p__linq__1", RodzajOperacji_Id);

            int? UzyciaKartotek_Id_RodzajOperacji = (int?)cmd.ExecuteScalar();

            if (!UzyciaKartotek_Id_RodzajOperacji.HasValue) // jeśli nie ma dodanej to dodajemy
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
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddWithValue("@0", RodzajOperacji_Id);
                cmd.Parameters.AddWithValue("@1", _instancjaId);
                cmd.Parameters.AddWithValue("@2", RodzajOperacji_Id);
                UzyciaKartotek_Id_RodzajOperacji = (int?)cmd.ExecuteScalar();
            }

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

            cmd.Parameters.AddWithValue("@DokumentyDoKsiegowania_Nr", Id);
            cmd.Parameters.AddWithValue("@UzyciaKartotek_Id", UzyciaKartotek_Id_RodzajOperacji);

            cmd.ExecuteNonQuery();

            // Settlement records are created only for operation kinds enabled in settings:
            // SetFlagSplataPrzelew covers Przelew and SetFlagSplataPozostale covers Pozostale.
            // Otherwise the method ends after the operation-kind link, with rozliczono still
            // false.
            if ((NotifySettings.SetFlagSplataPrzelew && RodzajOperacji_Id == RodzajOperacji.Przelew) || (NotifySettings.SetFlagSplataPozostale && RodzajOperacji_Id == RodzajOperacji.Pozostale))
            {
                // The subtype is looked up by name according to the sign: zero or positive amounts
                // use 'Spłata należności', negative amounts 'Spłata zobowiązania'. A missing row
                // aborts the import with an exception.
                Guid? PodtypRozrachunku_Id = null;
                if (transaction.TransactionAmount >= 0)
                {
                    cmd = conn.CreateCommand();
                    cmd.Transaction = trans;
                    cmd.CommandText = @"
SELECT 
[Id]
FROM [ModelDanychContainer].[PodtypyRozrachunkow]
WHERE (Nazwa=@Nazwa)";
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@Nazwa", "Spłata należności");

                    PodtypRozrachunku_Id = (Guid?)cmd.ExecuteScalar();
                    if (!PodtypRozrachunku_Id.HasValue)
                    {
                        throw new Exception($"Nie znaleziono identyfikatora dla podtypRozrachunkow - 'Spłata należności'.");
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
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@Nazwa", "Spłata zobowiązania");
                    PodtypRozrachunku_Id = (Guid?)cmd.ExecuteScalar();
                    if (!PodtypRozrachunku_Id.HasValue)
                    {
                        throw new Exception($"Nie znaleziono identyfikatora dla podtypRozrachunkow - 'Spłata zobowiązania'.");
                    }
                }

                // Dane traktowane w Nexo jako UzycieKartoteki zasilającej polę z zakładki "Księgowania" (dane występujące tylko w sekcji operacji bankowej)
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
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddWithValue("@p__linq__0", _instancjaId);
                cmd.Parameters.AddWithValue("@p__linq__1", PodtypRozrachunku_Id);


                // The same find-or-create usage step as above, keyed by the subtype Guid in
                // IdWInstancjiGuid and PodtypRozrachunku_Id; this fourth document link exists only
                // on the settlement path.
                int? UzyciaKartotek_Id_PodtypRozrachunku = (int?)cmd.ExecuteScalar();
                if (!UzyciaKartotek_Id_PodtypRozrachunku.HasValue) // jeśli nie ma dodanej to dodajemy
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
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@0", PodtypRozrachunku_Id);
                    cmd.Parameters.AddWithValue("@1", PodtypRozrachunku_Id);
                    cmd.Parameters.AddWithValue("@2", _instancjaId);
                    UzyciaKartotek_Id_PodtypRozrachunku = (int?)cmd.ExecuteScalar();
                }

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

                cmd.Parameters.AddWithValue("@DokumentyDoKsiegowania_Nr", Id);
                cmd.Parameters.AddWithValue("@UzyciaKartotek_Id", UzyciaKartotek_Id_PodtypRozrachunku);

                cmd.ExecuteNonQuery();

                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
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
                // Third entity header, for the settlement row, with its own fresh timestamp.
                dataSynchronizacji = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Utc);
                cmd.Parameters.AddWithValue("@0", dataSynchronizacji);
                cmd.Parameters.AddWithValue("@1", Wlasciciel_Id);
                cmd.Parameters.AddWithValue("@2", nazwaOperatora);
                cmd.Parameters.AddWithValue("@3", Wlasciciel_Id);
                cmd.Parameters.AddWithValue("@4", nazwaOperatora);
                cmd.Parameters.AddWithValue("@5", dataSynchronizacji);
                cmd.Parameters.AddWithValue("@6", Wlasciciel_Id);
                cmd.Parameters.AddWithValue("@7", nazwaOperatora);
                int? Naglowek_Id_Rozrachunki = (int)cmd.ExecuteScalar();

                // Settlement row: Typ is 2 for zero or positive amounts and 1 for negative ones.
                // Kwota, KwotaPozostala and KwotaNierozliczona all start at the full absolute
                // amount, so nothing counts as settled yet. For -120.50 all three are 120.50 and
                // Typ is 1.
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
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
                cmd.CommandType = CommandType.Text;

                cmd.Parameters.AddWithValue("@Typ", (transaction.TransactionAmount >= 0) ? 2 : 1);
                cmd.Parameters.AddWithValue("@Kwota", Math.Abs(transaction.TransactionAmount));
                cmd.Parameters.AddWithValue("@DataPowstania", transaction.TransactionBookingDate);
                // Uses WPLATA_BANKOWA or WYPLATA_BANKOWA, split by sign in the same way as the
                // document type.
                cmd.Parameters.AddWithValue("@DokumentZrodlowy", (transaction.TransactionAmount >= 0) ? WPLATA_BANKOWA : WYPLATA_BANKOWA);
                cmd.Parameters.AddWithValue("@DataDokumentuZrodlowego", transaction.TransactionBookingDate);
                // The title is cut to 255 characters here, tighter than the flow's 512.
                cmd.Parameters.AddWithValue("@Tytul", (opisTransakcji2.Length <= 255) ? opisTransakcji2 : opisTransakcji2.Substring(0, 255));
                cmd.Parameters.AddWithValue("@Zrodlo", 3);
                cmd.Parameters.AddWithValue("@KwotaPozostala", Math.Abs(transaction.TransactionAmount));
                cmd.Parameters.AddWithValue("@ProgramZrodlowy", NotifySettings.ImportProgram + 1);
                cmd.Parameters.AddWithValue("@WartoscKsiegowa", 0.0m);
                cmd.Parameters.AddWithValue("@KwotaNierozliczona", Math.Abs(transaction.TransactionAmount));
                cmd.Parameters.AddWithValue("@PodlegaKorekcieKUP", true);
                cmd.Parameters.AddWithValue("@PodlegaKorekcieVAT", true);
                cmd.Parameters.AddWithValue("@KwotaPropozycjiKompensaty", 0.0m);

                // Without an identified counterparty, the settlement is still created with a NULL
                // Podmiot_Id, but both settlement attempts below then skip because they require
                // podmiotId.
                if (podmiotId != null)
                    cmd.Parameters.AddWithValue("@Podmiot_Id", podmiotId);
                else
                    cmd.Parameters.AddWithValue("@Podmiot_Id", DBNull.Value);

                cmd.Parameters.AddWithValue("@Sciagalny", 1);
                cmd.Parameters.AddWithValue("@Waluta_Id", walutaId);
                cmd.Parameters.AddWithValue("@Podtyp_Id", PodtypRozrachunku_Id);
                cmd.Parameters.AddWithValue("@Naglowek_Id", Naglowek_Id_Rozrachunki);

                var Rozrachunek_Id = (int?)cmd.ExecuteScalar();

                // Links the flow to the new settlement; the IS NULL guard leaves an existing link
                // untouched, in which case the update changes no rows.
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandText = @"
update [ModelDanychContainer].[PrzeplywyFinansowe]
set [Rozrachunek_Id] = @Rozrachunek_Id
where ([Id] = @Id) and ([Rozrachunek_Id] is null)

";
                cmd.Parameters.AddWithValue("@Rozrachunek_Id", Rozrachunek_Id);
                cmd.Parameters.AddWithValue("@Id", Id_przepływFinansowy);
                cmd.ExecuteNonQuery();

                // Adds one schedule position numbered 1 that covers the whole amount, with no due
                // date; its amounts mirror the settlement's unsettled state.
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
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
null, 
@WTrakcieRozliczenia, 
null, 
@KwotaNierozliczona, 
@LiczbaPorzadkowa, 
null, 
null, 
@WartoscKsiegowa, 
@DoPonownegoNaliczeniaKUP, 
null, 
@DoPonownegoNaliczeniaVAT, 
@KwotaPropozycjiKompensaty, 
null, 
null,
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
                cmd.Parameters.AddWithValue("@Rozrachunek_Id", Rozrachunek_Id);

                cmd.ExecuteNonQuery();

                // Matching needs the settlement Id. The two strategies run in order, and the
                // amount-based one is tried only if the document-based one did not set rozliczono.
                if (Rozrachunek_Id.HasValue)
                {
                    if (NotifySettings.RozliczajByDokumentFinansowy && !rozliczono && podmiotId.HasValue)
                    {
                        var skrot = "";
                        var kodWaluty = "";
                        int? podmiotNumerDokFinansowego;
                        // Document prefixes for settlement matching: the custom-identifier list
                        // without ZK, ZD and FP.
                        var numeraCDNRiwalNazw = new string[] { "FS", "KFS", "FZ", "KFZ", "FM", "KFM", "PA", "PI", "FD", "FU", "FL", "RR" };

                        // Parses the payment text again to get the document's counterparty and two
                        // strings. Matching goes on only when that counterparty equals the one
                        // identified earlier.
                        GetKontrahentIdByNumerDokumentu(conn, trans, numeraCDNRiwalNazw, opisTransakcji, ITransaction.Extensions.Helper.GetPaymentDetails(transaction) ?? "", out podmiotNumerDokFinansowego, out skrot, out kodWaluty);
                        if (podmiotNumerDokFinansowego.HasValue && podmiotNumerDokFinansowego.Value == podmiotId.Value)
                        {
                            // An inflow passes skrot as the last argument and an outflow passes
                            // kodWaluty, each only when non-empty. A zero amount matches neither
                            // branch, so no settlement by document is attempted.
                            if (transaction.TransactionAmount > 0 && !string.IsNullOrEmpty(skrot))
                            {
                                rozliczono = RozliczDokumentByKontrahentKwotaDokumentFinansowy(conn, trans, Rozrachunek_Id.Value, walutaId, transaction, podmiotId.Value, skrot);
                            }
                            else if (transaction.TransactionAmount < 0 && !string.IsNullOrEmpty(kodWaluty))
                            {
                                rozliczono = RozliczDokumentByKontrahentKwotaDokumentFinansowy(conn, trans, Rozrachunek_Id.Value, walutaId, transaction, podmiotId.Value, kodWaluty);
                            }
                        }
                    }
                    // Settlement by amount for the identified counterparty, used when settlement
                    // by document is off, found no matching document or did not apply.
                    if (NotifySettings.RozliczajByKwota && !rozliczono && podmiotId.HasValue)
                    {
                        rozliczono = RozliczDokumentByKontrahentKwota(conn, trans, Rozrachunek_Id.Value, walutaId, transaction, podmiotId.Value);
                    }
                }
            }
        }
    }
}
