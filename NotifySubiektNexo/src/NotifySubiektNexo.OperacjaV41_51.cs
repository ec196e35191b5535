/*
 * Turns one bank transaction from an imported statement into a set of related rows in the
 * ModelDanychContainer schema. Every command runs on the caller's connection and transaction, and
 * the method itself never commits or rolls back. It first works out the contractor, using a
 * configured account mapping and then a chain of optional lookups. It then inserts an entity
 * header and a document to be booked, and links that document to usage rows for the currency, the
 * bank account and the operation kind. Next it writes the financial flow with its bank-operation
 * row and appends the operation to the statement. When settings allow, it also creates a
 * settlement record and tries to settle it, reporting success through the out flag.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data.Odbc;
using System.Linq;

namespace dorvaRel
{
public partial class NotifySubiektNexo : INotify.StatementExportNotify.StatementExportNotifyBase, INotify.INotify4, INotify.INotify3, INotify.INotify2, INotify.INotify {
	/// <summary>
	/// Stores the transaction under bank account rachunekId, currency walutaId and statement
	/// wyciagId. rachunekId is also written as the flow's CentrumGromadzeniaFinansow_Id and as the
	/// operation's Rachunek_Id. Steps must keep their order, because later inserts take the
	/// identities returned by earlier ones: header Id, document Nr and flow Id. A failed required
	/// lookup throws and leaves rows already written inside trans, so the transaction owner decides
	/// their fate.
	/// </summary>
	void AddInsertNexoTransactionV41_51(SqlConnection conn, SqlTransaction trans, int rachunekId, Guid walutaId, int dokumentDoKsiegowaniaGlownyNr, int wyciagId, ITransaction.ITransaction transaction, out bool rozliczono)
	{
		// The flag starts false and becomes true only when one of the two settlement helpers at
		// the end reports success, so an early return or any skipped settlement leaves it false.
		rozliczono = false;
		// These ids stay null until some lookup fills them; a null id is later written as DBNull.
		int? kontrahentId = null;
		int? rachunekKontrahentaId = null;
		int? adresHistoriaId = null;
		int? podmiotHistoriaId = null;
		// The real partner account number is preferred; the virtual account number is used only
		// when the real one is null or empty, and the result is never null. Example: real "" and
		// virtual "PL12..." gives "PL12...".
		string numerRachunkuOdbiorcy = transaction.TransactionPartnerAccountNo ?? "";
		if (string.IsNullOrEmpty(numerRachunkuOdbiorcy))
			numerRachunkuOdbiorcy = transaction.TransactionPartnerAccountNoVirtual ?? "";
		// Computed once and reused by the document and order lookups and by the settlement step.
		string paymentDetails =
			ITransaction.Extensions.Helper.GetPaymentDetails(transaction);
		bool odbiorcaIsZewnetrznyUrzad = false;
		bool odbiorcaIsMbrFirma = false;
		string typPodmiotuByKonto = "";
		string zewnPodmiotByKonto = "";
		string mbrFirmaKontoByKonto = "";
		// The account mapping is checked before any other identification, and its outcome can stop
		// the whole import, mark the partner as type "X" or as "Mbr", or supply an account to look
		// up.
		if (GetPodmiotByAccountMapping(transaction, NotifySettings.ContractorAccountMapping, out typPodmiotuByKonto, out zewnPodmiotByKonto, out mbrFirmaKontoByKonto))
		{
			// A mapping of type "P" ends the method before anything is written, leaving rozliczono
			// false.
			if (typPodmiotuByKonto == "P")
			{
				//pomijamy operację
				return;
			}
			// Either the type or the mapped partner value being "X" sets this flag, which later
			// skips all other contractor lookups and keeps the operation kind at Pozostale.
			odbiorcaIsZewnetrznyUrzad = typPodmiotuByKonto == "X" || zewnPodmiotByKonto == "X";
			// Both sides are upper-cased, so "MBR", "mbr" and "Mbr" all match; this flag later
			// skips the whole settlement section.
			if (typPodmiotuByKonto.ToUpper() == "Mbr".ToUpper())
				odbiorcaIsMbrFirma = true;
			var kindTypes = new[]
			{
				7, 1, 0, 3, 4, 5, 6, 8, 9, 10, 12,
			};
			// The mapped partner value is passed as the account number to search, and a found
			// contractor fills kontrahentId, which stops every lookup below.
			rachunekKontrahentaId = GetPodmiotIdByAccountNumber(conn, trans, zewnPodmiotByKonto, kindTypes, out kontrahentId);
		}
		// For a partner flagged "X" none of the lookups below run, so kontrahentId keeps only what
		// the mapping gave.
		if (!odbiorcaIsZewnetrznyUrzad)
		{
			// Each lookup below runs only while no contractor has been found and its own setting
			// is on, so their order sets the priority. Example: with account-number identification
			// on and a match found, the document, order, name and other lookups are skipped.
			if (!kontrahentId.HasValue && NotifySettings.IdentifyByAccountNumber)
			{
				var kindTypes = new[]
				{
					7, 1, 0, 3, 4, 5, 6, 8, 9, 10, 12,
				};
				rachunekKontrahentaId = GetPodmiotIdByAccountNumber(conn, trans, numerRachunkuOdbiorcy, kindTypes, out kontrahentId);
			}
			if (!kontrahentId.HasValue && NotifySettings.IdentifyByDokumentFinansowy)
			{
				string dokumentNazwa = "";
				string dokumentOpis = "";
				// Searches trade documents by the payment details text; the name and description
				// outputs are not used afterwards.
				GetKontrahentIdByNumerDokumentuHandlowego(conn, trans, paymentDetails, transaction,  out kontrahentId, out dokumentNazwa, out dokumentOpis);
			}
			if (!kontrahentId.HasValue && NotifySettings.IdentifyByNumerZamowienia)
			{
				string zamowienieNazwa = "";
				string zamowienieOpis = "";
				// Identifies the contractor through an order number found in the payment details.
				GetKontrahentIdByNumerZamowienia(conn, trans, paymentDetails, ITransaction.Extensions.Helper.GetPaymentDetails(transaction) ?? "", out kontrahentId, out zamowienieNazwa, out zamowienieOpis);
			}
			// Needs both the setting and a non-empty format string; the extracted identifier must
			// also be non-empty before the database is queried.
			if (!kontrahentId.HasValue && NotifySettings.IdentifyByCustomIdentifier && !string.IsNullOrEmpty(NotifySettings.CustomIdentifierFormat))
			{
				var customIdentifier = GetCustomIdentifier(transaction, NotifySettings.CustomIdentifierFormat);
				if (!string.IsNullOrEmpty(customIdentifier))
				{
					// Document type codes handed to the custom-identifier search; this list is
					// longer than the one used for settlement further down.
					var doc_types = new[]
					{
						"FS", "KFS", "FZ", "KFZ", "FM", "KFM", "PA", "PI", "FD", "FU", "FL", "RR", "ZK", "ZD", "FP",
					};
					string identifierName = "";
					string identifierOpis = "";
					GetKontrahentIdByCustomIdentifier(conn, trans, doc_types, customIdentifier, out kontrahentId, out identifierName, out identifierOpis);
				}
			}
			if (!kontrahentId.HasValue && NotifySettings.IdentifyByPersonalData)
			{
				string personalPesel = "";
				string personalContractorId = "";
				string personalBirthDate = "";
				string personalId = "";
				// The database is queried only when personal data could be parsed from the
				// transaction description.
				if (GetOsobaFizycznaData(transaction.TransactionDescription, out personalPesel, out personalContractorId, out personalBirthDate, out personalId))
				{
					GetKontrahentIdByPersonalData(conn, trans, personalBirthDate, personalPesel, personalContractorId, personalId, out kontrahentId);
				}
			}
			// The short-name search runs first; the full-name search in the next block runs only
			// if it found nothing. Both use the same setting and the postal code taken from the
			// single-line description.
			if (!kontrahentId.HasValue && NotifySettings.IdentifyByCompanyName)
			{
				var contractorPostalCode = GetKodPocztowy(ITransaction.Extensions.Helper.GetSingleLineDescription(transaction));
				GetKontrahentIdByCompanyNameShort(conn, trans, ITransaction.Extensions.Helper.GetPartnerName(transaction) ?? "", contractorPostalCode, out kontrahentId);
			}
			if (!kontrahentId.HasValue && NotifySettings.IdentifyByCompanyName)
			{
				var contractorPostalCode = GetKodPocztowy(ITransaction.Extensions.Helper.GetSingleLineDescription(transaction));
				GetKontrahentIdByCompanyName(conn, trans, ITransaction.Extensions.Helper.GetPartnerName(transaction) ?? "", contractorPostalCode, out kontrahentId);
			}
			if (!kontrahentId.HasValue && NotifySettings.IdentifyBySymbol)
			{
				// Symbol and NIP searches use the raw TransactionPaymentDetails, not the helper's
				// payment-details text, and an empty string when it is null.
				GetKontrahentIdBySymbol(conn, trans, transaction.TransactionPaymentDetails ?? "", out kontrahentId);
			}
			if (!kontrahentId.HasValue && NotifySettings.IdentifyByNIP)
			{
				GetKontrahentIdByNIP(conn, trans, transaction.TransactionPaymentDetails ?? "", out kontrahentId);
			}
			if (!kontrahentId.HasValue && NotifySettings.IdentifyByEmail)
			{
				// The e-mail is extracted from the single-line description before it is looked up.
				var contractorEmail = GetEmail(ITransaction.Extensions.Helper.GetSingleLineDescription(transaction));
				GetKontrahentIdByEmail(conn, trans, contractorEmail, out kontrahentId);
			}
		}
		// This text becomes the document title, the flow title and the settlement title, each cut
		// to its own length limit.
		string whichPartOfDescriptionCompareWithContractorAndAccountTable = "";
		// In payment-details-only mode the helper's payment details are used, falling back to the
		// full description when they are empty; otherwise the full description is used. Null
		// becomes "", so later Length calls never see null.
		if (NotifySettings.ImportOnlyPaymentDetails)
		{
			whichPartOfDescriptionCompareWithContractorAndAccountTable =
				ITransaction.Extensions.Helper.GetPaymentDetails(transaction);
			if (string.IsNullOrEmpty(whichPartOfDescriptionCompareWithContractorAndAccountTable))
				whichPartOfDescriptionCompareWithContractorAndAccountTable =
					transaction.TransactionDescription ?? "";
		}
		else
		{
			whichPartOfDescriptionCompareWithContractorAndAccountTable =
				transaction.TransactionDescription ?? "";
		}
		// The configured operator name must exist in Uzytkownicy; its Id is stamped as creator,
		// owner and modifier on every entity header below.
		var operator_nazwa = NotifySettings.OperatorNazwa;
		var command = conn.CreateCommand();
		command.Transaction = trans;
		command.CommandType = System.Data.CommandType.Text;
		command.CommandText = @"
SELECT 
    Id 
FROM 
    [ModelDanychContainer].[Uzytkownicy]
WHERE 
    [Nazwa] = @Nazwa
";
		command.Parameters.AddWithValue("@Nazwa", operator_nazwa);
		// ExecuteScalar returns null when no user matches, which the nullable cast turns into a
		// missing value and the code below turns into an exception.
		var wlasciciel = (Guid?)command.ExecuteScalar();
		if (!wlasciciel.HasValue)
		{
			throw new Exception("Nie znaleziono operatora (nazwa) o nazwie " + operator_nazwa + " w [Uzytkownicy].");
		}		
		Guid? typDokumentuDoKsiegowania = Guid.Empty;		
		Guid? przepIdentyfikatorDlaWydrukuKP = Guid.Empty; 
		// An amount of zero counts as an inflow here and everywhere else the code tests >= 0.
		if (transaction.TransactionAmount >= 0)
		{
			command = conn.CreateCommand();
			command.Transaction = trans;
			command.CommandText = @"
SELECT 
[Extent1].[Id] AS [Id]
FROM [ModelDanychContainer].[TypyDokumentowDoKsiegowania] AS [Extent1]
WHERE ([Extent1].[Konfiguracja_Id] IS NULL) AND 
( CAST( [Extent1].[RodzajDokumentuDoKsiegowania] AS int) = @p__linq__0) AND 
([Extent1].[RodzajRozliczeniaWlascicielskiego_Id] IS NULL)";
			command.CommandType = System.Data.CommandType.Text;
			// Kind code 11 is selected for non-negative amounts; the exception text below names it
			// as the incoming bank operation type.
			command.Parameters.AddWithValue("@p__linq__0", 11);
			typDokumentuDoKsiegowania = (Guid?)command.ExecuteScalar();
			if (!typDokumentuDoKsiegowania.HasValue)
				throw new Exception("Nie znaleziono identyfikatora dla TypyDokumentowDoKsiegowania - 'Operacja bankowa wpłata'.");
		}
		else
		{
			command = conn.CreateCommand();
			command.Transaction = trans;
			command.CommandText = @"
SELECT 
[Extent1].[Id] AS [Id]
FROM [ModelDanychContainer].[TypyDokumentowDoKsiegowania] AS [Extent1]
WHERE ([Extent1].[Konfiguracja_Id] IS NULL) AND 
( CAST( [Extent1].[RodzajDokumentuDoKsiegowania] AS int) = @p__linq__0) AND 
([Extent1].[RodzajRozliczeniaWlascicielskiego_Id] IS NULL)";
			command.CommandType = System.Data.CommandType.Text;
			// Kind code 12 is selected for negative amounts; the exception text below names it as
			// the outgoing bank operation type.
			command.Parameters.AddWithValue("@p__linq__0", 12);
			typDokumentuDoKsiegowania = (Guid?)command.ExecuteScalar();
			if (!typDokumentuDoKsiegowania.HasValue)
				throw new Exception("Nie znaleziono identyfikatora dla TypyDokumentowDoKsiegowania - 'Operacja bankowa wypłata'.");
		}
		// Entity header for the document. The @@ROWCOUNT > 0 and scope_identity() select returns
		// the Id of the row just inserted in this batch, and later inserts store it as
		// Naglowek_Id.
		command = conn.CreateCommand();
		command.Transaction = trans;
		command.CommandText = @"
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
		// One timestamp is taken here and used for both the created and the modified columns of
		// this header and for the document's creation and content-update dates.
		DateTimeOffset _dateTimeOffset = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Utc);
		command.Parameters.AddWithValue("@0", _dateTimeOffset);
		command.Parameters.AddWithValue("@1", wlasciciel);
		command.Parameters.AddWithValue("@2", operator_nazwa);
		command.Parameters.AddWithValue("@3", wlasciciel);
		command.Parameters.AddWithValue("@4", operator_nazwa);
		command.Parameters.AddWithValue("@5", _dateTimeOffset);
		command.Parameters.AddWithValue("@6", wlasciciel);
		command.Parameters.AddWithValue("@7", operator_nazwa);
		// The cast to int expects the insert to have returned a row; a missing result would throw
		// here.
		int dokumenty_naglowek_id = (int)command.ExecuteScalar();
		command = conn.CreateCommand();
		command.Transaction = trans;
		command.CommandText = @"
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

      ,[StanowiskoKasoweId]
      ,[RachunekBankowyId]
      ,[MagazynId]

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
      ,@RachunekBankowyId
      ,NULL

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
		// The document gets a new GUID Id, while the database assigns its numeric Nr, which the
		// rest of the method uses as the document key.
		Guid document_id = Guid.NewGuid();
		command.Parameters.AddWithValue("@Id", document_id);
		// Only the date part of the booking date is stored for the document, while the flow and
		// the bank operation below keep the full value.
		command.Parameters.AddWithValue("@Data", transaction.TransactionBookingDate.Date);
		command.Parameters.AddWithValue("@Wartosc", transaction.TransactionAmount);
		command.Parameters.AddWithValue("@StatusWysylki", 0);
		// The posting status comes from the configured operation status, converted by a helper.
		command.Parameters.AddWithValue("@StatusKsiegowy", GetStatusKsiegowyNotifySetting(NotifySettings.StatusKsiegowyOperacji));
		command.Parameters.AddWithValue("@NumerDokumentu", string.Empty);
		command.Parameters.AddWithValue("@Wersja", 1);
		command.Parameters.AddWithValue("@StatusWysylkiStatusuKsiegowego", 0);
		command.Parameters.AddWithValue("@WyslanoDoBiuraRachunkowego", 0);
		command.Parameters.AddWithValue("@UsunietoDokumentZrodlowy", 0);
		command.Parameters.AddWithValue("@WersjaDlaKtorejStatusKsiegowy", 0);
		command.Parameters.AddWithValue("@WersjaOpisuKsiegowego", 1);
		// The accounting mode is read once; it sets Nieaktualny here and later decides whether an
		// accounting description row is created.
		TrybObslugiKsiegowej trybObslugiKsiegowejNotifySetting = GetTrybObslugiKsiegowejNotifySetting();
		command.Parameters.AddWithValue("@TrybObslugiKsiegowej", trybObslugiKsiegowejNotifySetting);
		// Nieaktualny is 1 only when the mode is Brak and 0 for every other mode.
		command.Parameters.AddWithValue("@Nieaktualny", trybObslugiKsiegowejNotifySetting == TrybObslugiKsiegowej.Brak ? 1 : 0);		
		command.Parameters.AddWithValue("@DataUtworzenia", _dateTimeOffset);
		command.Parameters.AddWithValue("@DataAktualizacjiTresci", _dateTimeOffset);
		command.Parameters.AddWithValue("@ImportNiezgodnyZeZrodlem", 0);
		command.Parameters.AddWithValue("@Niedostepny", 0);
		command.Parameters.AddWithValue("@TypWynikowegoDokumentuKsiegowego", 0);
		command.Parameters.AddWithValue("@OczekujaceAkcjeNaprawcze", 0);
		command.Parameters.AddWithValue("@NumerDokumentuSortowalny", "");
		// The stored source program value is the configured ImportProgram plus one; the same
		// expression is used for the flow and the settlement.
		command.Parameters.AddWithValue("@ProgramZrodlowy", NotifySettings.ImportProgram + 1);
		command.Parameters.AddWithValue("@TypDokumentuDoKsiegowania_Id", typDokumentuDoKsiegowania);
		command.Parameters.AddWithValue("@Waluta_Id", walutaId);
		if (adresHistoriaId != null)
			command.Parameters.AddWithValue("@AdresHistoria_Id", adresHistoriaId);
		else
			command.Parameters.AddWithValue("@AdresHistoria_Id", DBNull.Value);
		if (podmiotHistoriaId != null)
			command.Parameters.AddWithValue("@PodmiotHistoria_Id", podmiotHistoriaId);
		else
			command.Parameters.AddWithValue("@PodmiotHistoria_Id", DBNull.Value);
		command.Parameters.AddWithValue("@Obslugujacy_Id", 1);
		command.Parameters.AddWithValue("@DokumentDoKsiegowaniaGlowny_Nr", DBNull.Value);		
		command.Parameters.AddWithValue("@Naglowek_Id", dokumenty_naglowek_id);
		// Title and settlement title are cut to the first 4000 characters; shorter text is stored
		// as is.
		command.Parameters.AddWithValue("@Tytulem", whichPartOfDescriptionCompareWithContractorAndAccountTable.Length <= 4000 ? whichPartOfDescriptionCompareWithContractorAndAccountTable : whichPartOfDescriptionCompareWithContractorAndAccountTable.Substring(0, 4000));
		command.Parameters.AddWithValue("@TytulemZRozrachunku", whichPartOfDescriptionCompareWithContractorAndAccountTable.Length <= 4000 ? whichPartOfDescriptionCompareWithContractorAndAccountTable : whichPartOfDescriptionCompareWithContractorAndAccountTable.Substring(0, 4000));
		command.Parameters.AddWithValue("@RachunekBankowyId", rachunekId);
		// Nr of the new document, used as the key for usage links, the XML row, the accounting
		// description and the bank operation.
		int _dokument_nr = (int)command.ExecuteScalar();
		command = conn.CreateCommand();
		command.Transaction = trans;
		// Find-or-create: looks for a currency usage row for this instance whose Guid key equals
		// walutaId, and inserts one only when none exists. Either way the resulting Id is linked
		// to the document below.
		command.CommandText = @"
SELECT 
[Extent1].[Id] AS [Id]
FROM [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania] AS [Extent1]
WHERE 
([Extent1].[Waluta_Id] IS NOT NULL) AND 
([Extent1].[IdWInstancjiGuid] IS NOT NULL) AND
([Extent1].[Instancja_Id] = @p__linq__0) AND
([Extent1].[IdWInstancjiGuid] IN (@p__linq__1))
";
		command.CommandType = System.Data.CommandType.Text;
		// _instancjaId scopes every usage-row search and insert in this method.
		command.Parameters.AddWithValue("@p__linq__0", _instancjaId);
		command.Parameters.AddWithValue("@p__linq__1", walutaId);
		int? uzyciaWDokumencieDoKsiegowania_id_waluta = (int?)command.ExecuteScalar();
		// tworzenie nowego wpisu
		if (!uzyciaWDokumencieDoKsiegowania_id_waluta.HasValue)
		{
			command = conn.CreateCommand();
			command.Transaction = trans;
			command.CommandText = @"
insert [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania]([IdWInstancjiInt32], [IdWInstancjiGuid], [StanowiskoKasowe_Id], [FormaPlatnosci_Id], [AdresHistoria_Id], [PodmiotHistoria_Id], [Waluta_Id], [Magazyn_Id], [Instancja_Id], [StawkaVat_Id], [Kasa_Id], [RodzajOperacjiKasowej_Id], [MiejsceSprzedazy_Id], [RachunekBankowy_Id], [KategoriaDokumentu_Id], [FunduszPromocji_Id], [JednostkaOrganizacyjna_Id], [Grupa_Id], [PodtypRozrachunku_Id], [RodzajOperacjiBankowej_Id], [GrupaAsortymentu_Id])
values (null, @0, null, null, null, null, @1, null, @2, null, null, null, null, null, null, null, null, null, null, null, null)

select [Id]
from [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania]
where @@ROWCOUNT > 0 and [Id] = scope_identity()
";
			command.CommandType = System.Data.CommandType.Text;
			// The currency Id goes both into the Guid key and into Waluta_Id, matching what the
			// search above filters on.
			command.Parameters.AddWithValue("@0", walutaId);
			command.Parameters.AddWithValue("@1", walutaId);
			command.Parameters.AddWithValue("@2", _instancjaId);			
			uzyciaWDokumencieDoKsiegowania_id_waluta = (int?)command.ExecuteScalar();
		}
		// Link table row tying the document Nr to the currency usage row.
		command = conn.CreateCommand();
		command.Transaction = trans;
		command.CommandText = @"
INSERT INTO [ModelDanychContainer].[DokumentDoKsiegowaniaUzycieWDokumencieDoKsiegowania]
           ([DokumentyDoKsiegowania_Nr]
           ,[UzyciaKartotek_Id])
     VALUES
           (@DokumentyDoKsiegowania_Nr
           ,@UzyciaKartotek_Id)

";
		command.Parameters.AddWithValue("@DokumentyDoKsiegowania_Nr", _dokument_nr);
		command.Parameters.AddWithValue("@UzyciaKartotek_Id", uzyciaWDokumencieDoKsiegowania_id_waluta);
		command.ExecuteNonQuery();
		command = conn.CreateCommand();
		command.Transaction = trans;
		// Same find-or-create pattern for the bank account, keyed by rachunekId in the Int32 key
		// column with RachunekBankowy_Id set.
		command.CommandText = @"
SELECT 
[Extent1].[Id] AS [Id]
FROM [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania] AS [Extent1]
WHERE 
([Extent1].[RachunekBankowy_Id] IS NOT NULL) AND 
([Extent1].[IdWInstancjiInt32] IS NOT NULL) AND 
([Extent1].[Instancja_Id] = @p__linq__0) AND 
([Extent1].[IdWInstancjiInt32] IN (@p__linq__1))
";
		command.CommandType = System.Data.CommandType.Text;
		command.Parameters.AddWithValue("@p__linq__0", _instancjaId);
		command.Parameters.AddWithValue("@p__linq__1", rachunekId);		
		int? uzyciaWDokumencieDoKsiegowania_id_rachunek = (int?)command.ExecuteScalar();
		// tworzenie nowego wpisu
		if (!uzyciaWDokumencieDoKsiegowania_id_rachunek.HasValue)
		{
			command = conn.CreateCommand();
			command.Transaction = trans;
			command.CommandText = @"
insert [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania]([IdWInstancjiInt32], [IdWInstancjiGuid], [StanowiskoKasowe_Id], [FormaPlatnosci_Id], [AdresHistoria_Id], [PodmiotHistoria_Id], [Waluta_Id], [Magazyn_Id], [Instancja_Id], [StawkaVat_Id], [Kasa_Id], [RodzajOperacjiKasowej_Id], [MiejsceSprzedazy_Id], [RachunekBankowy_Id], [KategoriaDokumentu_Id], [FunduszPromocji_Id], [JednostkaOrganizacyjna_Id], [Grupa_Id], [PodtypRozrachunku_Id], [RodzajOperacjiBankowej_Id], [GrupaAsortymentu_Id])
values (@0, null, null, null, null, null, null, null, @1, null, null, null, null, @2, null, null, null, null, null, null, null)

select [Id]
from [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania]
where @@ROWCOUNT > 0 and [Id] = scope_identity()
";
			command.CommandType = System.Data.CommandType.Text;
			command.Parameters.AddWithValue("@0", rachunekId);
			command.Parameters.AddWithValue("@1", _instancjaId);
			command.Parameters.AddWithValue("@2", rachunekId);
			// A SQL error while creating the account usage row is shown to the user with the
			// account Id and then rethrown, so the import still fails.
			try
			{
				uzyciaWDokumencieDoKsiegowania_id_rachunek = (int?)command.ExecuteScalar();
			}
			catch (SqlException)
			{
				MsgBox(string.Format("Wystąpił problem z użyciem identyfikatora rachunku ({0}) we wpisie dla transakcji.", rachunekId));
				throw;
			}
		}
		// Links the document to the bank account usage row.
		command = conn.CreateCommand();
		command.Transaction = trans;
		command.CommandText = @"
INSERT INTO [ModelDanychContainer].[DokumentDoKsiegowaniaUzycieWDokumencieDoKsiegowania]
           ([DokumentyDoKsiegowania_Nr]
           ,[UzyciaKartotek_Id])
     VALUES
           (@DokumentyDoKsiegowania_Nr
           ,@UzyciaKartotek_Id)

";
		command.Parameters.AddWithValue("@DokumentyDoKsiegowania_Nr", _dokument_nr);
		command.Parameters.AddWithValue("@UzyciaKartotek_Id", uzyciaWDokumencieDoKsiegowania_id_rachunek);
		command.ExecuteNonQuery();
		command = conn.CreateCommand();
		command.Transaction = trans;
		// The XML row reuses the document Nr as its Id and starts with empty XML, no compressed
		// data and StatusKompresji 1.
		command.CommandText = @"
INSERT INTO [ModelDanychContainer].[DokumentyDoKsiegowaniaXML]
([Id], [XML], [XMLSkompresowany], [StatusKompresji])
values 
(@Id, @XML, @XMLSkompresowany, @StatusKompresji)

";
		command.Parameters.AddWithValue("@Id", _dokument_nr);
		command.Parameters.Add("@XML", System.Data.SqlDbType.NVarChar, -1).Value = (object)"";
		command.Parameters.Add("@XMLSkompresowany", System.Data.SqlDbType.VarBinary, -1).Value = (object)DBNull.Value;
		command.Parameters.AddWithValue("@StatusKompresji", 1);
		command.ExecuteNonQuery();
		// A second, separate entity header, owned by the financial flow inserted below.
		command = conn.CreateCommand();
		command.Transaction = trans;
		command.CommandText = @"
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
		// A fresh timestamp is taken for this header, so it can differ slightly from the
		// document's.
		_dateTimeOffset = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Utc);
		command.Parameters.AddWithValue("@0", _dateTimeOffset);
		command.Parameters.AddWithValue("@1", wlasciciel);
		command.Parameters.AddWithValue("@2", operator_nazwa);
		command.Parameters.AddWithValue("@3", wlasciciel);
		command.Parameters.AddWithValue("@4", operator_nazwa);
		command.Parameters.AddWithValue("@5", _dateTimeOffset);
		command.Parameters.AddWithValue("@6", wlasciciel);
		command.Parameters.AddWithValue("@7", operator_nazwa);
		int ciag_dalszy_naglowek_id = (int)command.ExecuteScalar();
		// Builds the imported text line by line, adding only the parts that are present, with
		// payment details preferred over the single-line description as the title line. Example:
		// ref "R1", payment details "FV 10" and nothing else gives two lines, "Numer referencyjny
		// ... R1" and "Szczegóły płatności: FV 10".
		string popis_ksiegowy = "";
		if (!string.IsNullOrEmpty(transaction.TransactionRefNumber))
			popis_ksiegowy += "Numer referencyjny operacji nadawany przez bank: " + transaction.TransactionRefNumber + Environment.NewLine;
		if (!string.IsNullOrEmpty(transaction.TransactionType))
			popis_ksiegowy += "Typ operacji (opis): " + transaction.TransactionType + Environment.NewLine;
		if (!string.IsNullOrEmpty(transaction.TransactionPaymentDetails))
			popis_ksiegowy += "Szczegóły płatności: " + transaction.TransactionPaymentDetails + Environment.NewLine;
		else
			popis_ksiegowy += "Tytuł operacji: " + ITransaction.Extensions.Helper.GetSingleLineDescription(transaction) + Environment.NewLine;
		if (!string.IsNullOrEmpty(numerRachunkuOdbiorcy))
			popis_ksiegowy += "Rachunek kontrahenta: " + numerRachunkuOdbiorcy + Environment.NewLine;
		// Name and address are estimated by removing the virtual account number and the payment
		// details from the single-line description. Example: "ACME ul. X 1 FV 10" minus "FV 10"
		// leaves "ACME ul. X 1 ", which is added only if non-empty.
		var GetContractorNameAddress = ITransaction.Extensions.Helper.GetSingleLineDescription(transaction);
		if (!string.IsNullOrEmpty(transaction.TransactionPartnerAccountNoVirtual))
			GetContractorNameAddress = GetContractorNameAddress.Replace(transaction.TransactionPartnerAccountNoVirtual, "");
		if (!string.IsNullOrEmpty(transaction.TransactionPaymentDetails))
			GetContractorNameAddress = GetContractorNameAddress.Replace(transaction.TransactionPaymentDetails, "");
		if (!string.IsNullOrEmpty(GetContractorNameAddress))
			popis_ksiegowy += "Nazwa i adres kontrahenta: " + GetContractorNameAddress + Environment.NewLine;
		if (!string.IsNullOrEmpty(transaction.TransactionPartnerName))
			popis_ksiegowy += "Skrócona nazwa kontrahenta: " + transaction.TransactionPartnerName + Environment.NewLine;
		// Trim drops the trailing newline left by the last appended line.
		popis_ksiegowy = popis_ksiegowy.Trim();
		var rodzaj_operacji_bankowa = RodzajOperacji.Pozostale;		

		// A known partner account makes the operation a transfer (Przelew), unless the partner was
		// mapped as "X"; otherwise it stays Pozostale.
		if (!string.IsNullOrEmpty(numerRachunkuOdbiorcy) && !odbiorcaIsZewnetrznyUrzad)
		{
			rodzaj_operacji_bankowa = RodzajOperacji.Przelew;
		}
		// If the configured init script contains this exact assignment text, the operation is
		// forced to Przelew regardless of the checks above.
		if (NotifySettings.ScriptSQLInit.Contains("SET @RodzajOperacji = 3;"))
		{
			rodzaj_operacji_bankowa = RodzajOperacji.Przelew;
		}
		command = conn.CreateCommand();
		command.Transaction = trans;
		command.CommandText = @"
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
		command.CommandType = System.Data.CommandType.Text;
		command.Parameters.AddWithValue("@Data", transaction.TransactionBookingDate);
		// The flow stores the absolute amount and carries the direction in Wplyw. Example: -150.00
		// is stored as Kwota 150.00 with Wplyw 0.
		command.Parameters.AddWithValue("@Kwota", Math.Abs(transaction.TransactionAmount));
		command.Parameters.AddWithValue("@Wplyw", transaction.TransactionAmount >= 0 ? 1 : 0);
		command.Parameters.AddWithValue("@ProgramZrodlowy", NotifySettings.ImportProgram + 1);
		// The flow title is cut to 512 characters.
		command.Parameters.AddWithValue("@Tytul", whichPartOfDescriptionCompareWithContractorAndAccountTable.Length <= 512 ? whichPartOfDescriptionCompareWithContractorAndAccountTable : whichPartOfDescriptionCompareWithContractorAndAccountTable.Substring(0, 512));
		command.Parameters.AddWithValue("@CentrumGromadzeniaFinansow_Id", rachunekId);
		command.Parameters.AddWithValue("@Waluta_Id", walutaId);
		command.Parameters.AddWithValue("@Naglowek_Id", ciag_dalszy_naglowek_id);

		// The new flow Id is kept as an object and reused as the bank operation's Id, the
		// statement item's Operacja_Id and the key of the settlement update.
		var przeplywFinansyOperacjaId = command.ExecuteScalar();

		Guid? kategoriaId = null;
		// With SetKategoria on, the transaction's group name is tried first and the configured
		// category is the fallback. With it off, only the configured category is used. If nothing
		// is found, the category stays null.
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
		Int32? opisId = null;
		// An accounting description is created only in Pelny mode, and its Id is then set on the
		// bank operation; in other modes OpisKsiegowy_Id stays null.
		if (trybObslugiKsiegowejNotifySetting == TrybObslugiKsiegowej.Pelny)
		{
			command = conn.CreateCommand();
			command.Transaction = trans;
			command.CommandType = System.Data.CommandType.Text;
			command.CommandText = @"
insert [ModelDanychContainer].[WartosciPolWlasnychOpisowKsiegowych]
default values

select [Id]
from [ModelDanychContainer].[WartosciPolWlasnychOpisowKsiegowych]
where @@ROWCOUNT > 0 and [Id] = scope_identity()
";
			// Inserts an all-default row of custom field values, whose Id the description row
			// below references.
			var wartosci_wlasne = (int?)command.ExecuteScalar();
			command = conn.CreateCommand();
			command.Transaction = trans;
			command.CommandType = System.Data.CommandType.Text;
			command.CommandText = @"
insert [ModelDanychContainer].[OpisyKsiegoweElementowDokumentow](
[ElementDokumentu], [Opis], [KategoriaKsiegowa_Id], [Dokument_Nr], [WartosciPolWlasnych_Id], [MaWartosciKsiegowychSlownikowUzytkownika], [DokumentDoKsiegowania_Nr]
 )
values (@0, @1, @2, @3, @4, @5, @6)

select [Id]
from [ModelDanychContainer].[OpisyKsiegoweElementowDokumentow]
where @@ROWCOUNT > 0 and [Id] = scope_identity()
";
			// Element type 5 is chosen for non-negative amounts and 6 for negative ones; the
			// document Nr fills both Dokument_Nr and DokumentDoKsiegowania_Nr.
			command.Parameters.AddWithValue("@0", (TrybObslugiKsiegowejTypDokumentu)(transaction.TransactionAmount >= 0 ? 5 : 6));
			command.Parameters.AddWithValue("@1", "");
			if (kategoriaId.HasValue)
				command.Parameters.AddWithValue("@2", kategoriaId.Value);
			else
				command.Parameters.AddWithValue("@2", DBNull.Value);
			command.Parameters.AddWithValue("@3", _dokument_nr);
			command.Parameters.AddWithValue("@4", wartosci_wlasne);
			command.Parameters.AddWithValue("@5", 0);
			command.Parameters.AddWithValue("@6", _dokument_nr);
			opisId = (int?)command.ExecuteScalar();
		}		
		command = conn.CreateCommand();
		command.Transaction = trans;
		// The bank-operation row shares its Id with the flow row inserted above, so it must come
		// after that insert.
		command.CommandText = @"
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
		command.CommandType = System.Data.CommandType.Text;
		command.Parameters.AddWithValue("@Id", przeplywFinansyOperacjaId);
		command.Parameters.AddWithValue("@DataEfektywna", transaction.TransactionBookingDate);
		command.Parameters.AddWithValue("@Status", 1);
		// Imported text is cut to 512 characters and the partner account number to 64.
		command.Parameters.AddWithValue("@TrescZaimportowana", popis_ksiegowy.Length <= 512 ? popis_ksiegowy : popis_ksiegowy.Substring(0, 512));
		command.Parameters.AddWithValue("@TNR", string.Empty);
		command.Parameters.AddWithValue("@NumerRachunkuKontrahenta", numerRachunkuOdbiorcy.Length <= 64 ? numerRachunkuOdbiorcy : numerRachunkuOdbiorcy.Substring(0, 64));
		command.Parameters.AddWithValue("@RodzajOperacji_Id", rodzaj_operacji_bankowa);
		if (rachunekKontrahentaId != null)
			command.Parameters.AddWithValue("@RachunekKontrahenta_Id", rachunekKontrahentaId);
		else
			command.Parameters.AddWithValue("@RachunekKontrahenta_Id", DBNull.Value);
		if (kontrahentId != null)
			command.Parameters.AddWithValue("@Kontrahent_Id", kontrahentId);
		else
			command.Parameters.AddWithValue("@Kontrahent_Id", DBNull.Value);
		command.Parameters.AddWithValue("@Rachunek_Id", rachunekId);
		command.Parameters.AddWithValue("@DokumentDoKsiegowania_Nr", _dokument_nr);
		if (opisId != null)
			command.Parameters.AddWithValue("@OpisKsiegowy_Id", opisId);
		else
			command.Parameters.AddWithValue("@OpisKsiegowy_Id", DBNull.Value);
		// The returned Id is not needed, because it equals the flow Id passed in.
		command.ExecuteScalar();
		// update pozycji na wyciagu
		// podpięcie pod wyciąg wszystkich operacji
		int liczbaPorzadkowaNextId = 0;
		command = conn.CreateCommand();
		command.Transaction = trans;
		command.CommandType = System.Data.CommandType.Text;
		// Next ordinal on the statement is the current maximum plus one; ISNULL makes an empty
		// statement start from 0, so its first item gets 1. Example: items up to 7 give 8. The
		// read and the insert are separate commands within trans.
		command.CommandText = @"
SELECT
ISNULL(MAX(LiczbaPorzadkowa), 0)
FROM [ModelDanychContainer].[PozycjeWyciagu]
WHERE (Wyciag_Id=@Wyciag_Id)
";
		command.Parameters.AddWithValue("@Wyciag_Id", wyciagId);
		var dbValue = command.ExecuteScalar();
		if (dbValue != null && dbValue != DBNull.Value)
		{
			liczbaPorzadkowaNextId = Convert.ToInt32(dbValue);
		}
		command = conn.CreateCommand();
		command.Transaction = trans;
		command.CommandText = @"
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
		command.CommandType = System.Data.CommandType.Text;
		// Leaves the value one higher than the maximum read above.
		liczbaPorzadkowaNextId = ++liczbaPorzadkowaNextId;
		command.Parameters.AddWithValue("@LiczbaPorzadkowa", liczbaPorzadkowaNextId);
		// Balance after the operation is taken from the transaction as given.
		command.Parameters.AddWithValue("@SaldoPoOperacji", transaction.TransactionBalance);
		command.Parameters.AddWithValue("@Wyciag_Id", wyciagId);
		command.Parameters.AddWithValue("@Operacja_Id", przeplywFinansyOperacjaId);
		command.ExecuteScalar();
		command = conn.CreateCommand();
		command.Transaction = trans;
		// Find-or-create for the operation kind, keyed by the RodzajOperacji value in the Int32
		// key column; this uses the kind settled above, including the init-script override.
		command.CommandText = @"
SELECT 
[Extent1].[Id] AS [Id]
FROM [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania] AS [Extent1]
WHERE 
([Extent1].[RodzajOperacjiBankowej_Id] IS NOT NULL) AND 
([Extent1].[IdWInstancjiInt32] IS NOT NULL) AND 
([Extent1].[Instancja_Id] = @p__linq__0) AND 
([Extent1].[IdWInstancjiInt32] IN (@p__linq__1))
";
		command.CommandType = System.Data.CommandType.Text;
		command.Parameters.AddWithValue("@p__linq__0", _instancjaId);
		command.Parameters.AddWithValue("@p__linq__1", rodzaj_operacji_bankowa);		
		int? uzyciaWDokumencieDoKsiegowania_id_rodzaj_operacji_bankowej = (int?)command.ExecuteScalar();
		// tworzenie nowego wpisu
		if (!uzyciaWDokumencieDoKsiegowania_id_rodzaj_operacji_bankowej.HasValue)
		{
			command = conn.CreateCommand();
			command.Transaction = trans;
			command.CommandText = @"
insert [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania]([IdWInstancjiInt32], [IdWInstancjiGuid], [StanowiskoKasowe_Id], [FormaPlatnosci_Id], [AdresHistoria_Id], [PodmiotHistoria_Id], [Waluta_Id], [Magazyn_Id], [Instancja_Id], [StawkaVat_Id], [Kasa_Id], [RodzajOperacjiKasowej_Id], [MiejsceSprzedazy_Id], [RachunekBankowy_Id], [KategoriaDokumentu_Id], [FunduszPromocji_Id], [JednostkaOrganizacyjna_Id], [Grupa_Id], [PodtypRozrachunku_Id], [RodzajOperacjiBankowej_Id], [GrupaAsortymentu_Id])
values (@0, null, null, null, null, null, null, null, @1, null, null, null, null, null, null, null, null, null, null, @2, null)

select [Id]
from [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania]
where @@ROWCOUNT > 0 and [Id] = scope_identity()
";
			command.CommandType = System.Data.CommandType.Text;
			command.Parameters.AddWithValue("@0", rodzaj_operacji_bankowa);
			command.Parameters.AddWithValue("@1", _instancjaId);
			command.Parameters.AddWithValue("@2", rodzaj_operacji_bankowa);
			uzyciaWDokumencieDoKsiegowania_id_rodzaj_operacji_bankowej = (int?)command.ExecuteScalar();
		}
		// Links the document to the operation kind usage row.
		command = conn.CreateCommand();
		command.Transaction = trans;
		command.CommandText = @"
INSERT INTO [ModelDanychContainer].[DokumentDoKsiegowaniaUzycieWDokumencieDoKsiegowania]
           ([DokumentyDoKsiegowania_Nr]
           ,[UzyciaKartotek_Id])
     VALUES
           (@DokumentyDoKsiegowania_Nr
           ,@UzyciaKartotek_Id)

";
		command.Parameters.AddWithValue("@DokumentyDoKsiegowania_Nr", _dokument_nr);
		command.Parameters.AddWithValue("@UzyciaKartotek_Id", uzyciaWDokumencieDoKsiegowania_id_rodzaj_operacji_bankowej);
		command.ExecuteNonQuery();
		// rozliczenia
		if (!odbiorcaIsMbrFirma)
		{
		// A settlement is created only when the setting for the operation's kind is on: one for
		// transfers and one for other operations.
		if (
			(NotifySettings.SetFlagSplataPrzelew && rodzaj_operacji_bankowa == RodzajOperacji.Przelew) ||
			(NotifySettings.SetFlagSplataPozostale && rodzaj_operacji_bankowa == RodzajOperacji.Pozostale))
		{
			// The settlement subtype is found by name: "Spłata należności" for non-negative
			// amounts and "Spłata zobowiązania" for negative ones. A missing name throws.
			if (transaction.TransactionAmount >= 0)
			{
				command = conn.CreateCommand();
				command.Transaction = trans;
				command.CommandText = @"
SELECT 
[Id]
FROM [ModelDanychContainer].[PodtypyRozrachunkow]
WHERE (Nazwa=@Nazwa)";
				command.CommandType = System.Data.CommandType.Text;
				command.Parameters.AddWithValue("@Nazwa", "Spłata należności");
				przepIdentyfikatorDlaWydrukuKP = (Guid?)command.ExecuteScalar();
				if (!przepIdentyfikatorDlaWydrukuKP.HasValue)
					throw new Exception("Nie znaleziono identyfikatora dla podtypRozrachunkow - 'Spłata należności'.");
			}
			else
			{
				command = conn.CreateCommand();
				command.Transaction = trans;
				command.CommandText = @"
SELECT 
[Id]
FROM [ModelDanychContainer].[PodtypyRozrachunkow]
WHERE (Nazwa=@Nazwa)";
				command.CommandType = System.Data.CommandType.Text;
				command.Parameters.AddWithValue("@Nazwa", "Spłata zobowiązania");
				przepIdentyfikatorDlaWydrukuKP = (Guid?)command.ExecuteScalar();
				if (!przepIdentyfikatorDlaWydrukuKP.HasValue)
					throw new Exception("Nie znaleziono identyfikatora dla podtypRozrachunkow - 'Spłata zobowiązania'.");
			}
			// Find-or-create for the settlement subtype usage row, keyed by the subtype Guid, then
			// linked to the document.
			command = conn.CreateCommand();
			command.Transaction = trans;
			command.CommandText = @"
SELECT 
[Extent1].[Id] AS [Id]
FROM [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania] AS [Extent1]
WHERE 
([Extent1].[PodtypRozrachunku_Id] IS NOT NULL) AND 
([Extent1].[IdWInstancjiGuid] IS NOT NULL) AND
([Extent1].[Instancja_Id] = @p__linq__0) AND
([Extent1].[IdWInstancjiGuid] IN (@p__linq__1))
";
			command.CommandType = System.Data.CommandType.Text;
			command.Parameters.AddWithValue("@p__linq__0", _instancjaId);
			command.Parameters.AddWithValue("@p__linq__1", przepIdentyfikatorDlaWydrukuKP);
			int? uzyciaWDokumencieDoKsiegowania_id_podtyp_rozrachunku = (int?)command.ExecuteScalar();
			if (!uzyciaWDokumencieDoKsiegowania_id_podtyp_rozrachunku.HasValue)
			{
				command = conn.CreateCommand();
				command.Transaction = trans;
				command.CommandText = @"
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
				command.CommandType = System.Data.CommandType.Text;
				command.Parameters.AddWithValue("@0", przepIdentyfikatorDlaWydrukuKP);
				command.Parameters.AddWithValue("@1", przepIdentyfikatorDlaWydrukuKP);
				command.Parameters.AddWithValue("@2", _instancjaId);
				uzyciaWDokumencieDoKsiegowania_id_podtyp_rozrachunku = (int?)command.ExecuteScalar();
			}
			command = conn.CreateCommand();
			command.Transaction = trans;
			command.CommandText = @"
INSERT INTO [ModelDanychContainer].[DokumentDoKsiegowaniaUzycieWDokumencieDoKsiegowania]
           ([DokumentyDoKsiegowania_Nr]
           ,[UzyciaKartotek_Id])
     VALUES
           (@DokumentyDoKsiegowania_Nr
           ,@UzyciaKartotek_Id)

";
			command.Parameters.AddWithValue("@DokumentyDoKsiegowania_Nr", _dokument_nr);
			command.Parameters.AddWithValue("@UzyciaKartotek_Id", uzyciaWDokumencieDoKsiegowania_id_podtyp_rozrachunku);
			command.ExecuteNonQuery();
			// Third entity header, owned by the settlement record.
			command = conn.CreateCommand();
			command.Transaction = trans;
			command.CommandText = @"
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
			_dateTimeOffset = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Utc);
			command.Parameters.AddWithValue("@0", _dateTimeOffset);
			command.Parameters.AddWithValue("@1", wlasciciel);
			command.Parameters.AddWithValue("@2", operator_nazwa);
			command.Parameters.AddWithValue("@3", wlasciciel);
			command.Parameters.AddWithValue("@4", operator_nazwa);
			command.Parameters.AddWithValue("@5", _dateTimeOffset);
			command.Parameters.AddWithValue("@6", wlasciciel);
			command.Parameters.AddWithValue("@7", operator_nazwa);
			var rozrachunki_naglowek_id = (int)command.ExecuteScalar();
			command = conn.CreateCommand();
			command.Transaction = trans;
			command.CommandText = @"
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
			command.CommandType = System.Data.CommandType.Text;
			// Type 2 for non-negative amounts, 1 for negative ones; amount, remaining and
			// unsettled amounts all start at the absolute transaction amount.
			command.Parameters.AddWithValue("@Typ", transaction.TransactionAmount >= 0 ? 2 : 1);
			command.Parameters.AddWithValue("@Kwota", Math.Abs(transaction.TransactionAmount));
			command.Parameters.AddWithValue("@DataPowstania", transaction.TransactionBookingDate);
			command.Parameters.AddWithValue("@DokumentZrodlowy", (transaction.TransactionAmount >= 0 ? WPLATA_BANKOWA : WYPLATA_BANKOWA));
			command.Parameters.AddWithValue("@DataDokumentuZrodlowego", transaction.TransactionBookingDate);
			// Settlement title is cut to 255 characters.
			command.Parameters.AddWithValue("@Tytul", whichPartOfDescriptionCompareWithContractorAndAccountTable.Length <= 255 ? whichPartOfDescriptionCompareWithContractorAndAccountTable : whichPartOfDescriptionCompareWithContractorAndAccountTable.Substring(0, 255));
			command.Parameters.AddWithValue("@Zrodlo", 3);
			command.Parameters.AddWithValue("@KwotaPozostala", Math.Abs(transaction.TransactionAmount));
			command.Parameters.AddWithValue("@ProgramZrodlowy", NotifySettings.ImportProgram + 1);
			// new decimal(0, 0, 0, false, 1) is zero with one decimal place, 0.0, used for book
			// value and compensation proposal here and in the schedule item.
			command.Parameters.AddWithValue("@WartoscKsiegowa", new decimal(0, 0, 0, false, 1));
			command.Parameters.AddWithValue("@KwotaNierozliczona", Math.Abs(transaction.TransactionAmount));
			command.Parameters.AddWithValue("@PodlegaKorekcieKUP", true);
			command.Parameters.AddWithValue("@PodlegaKorekcieVAT", true);
			command.Parameters.AddWithValue("@KwotaPropozycjiKompensaty", new decimal(0, 0, 0, false, 1));
			// Without an identified contractor the settlement is stored with no party, and both
			// settlement attempts below are skipped.
			if (kontrahentId.HasValue)
				command.Parameters.AddWithValue("@Podmiot_Id", kontrahentId.Value);
			else
				command.Parameters.AddWithValue("@Podmiot_Id", DBNull.Value);
			command.Parameters.AddWithValue("@Sciagalny", 1);
			command.Parameters.AddWithValue("@Waluta_Id", walutaId);
			// The subtype Id has a value here, because both lookup branches above throw when it is
			// missing.
			command.Parameters.AddWithValue("@Podtyp_Id", przepIdentyfikatorDlaWydrukuKP.Value);
			command.Parameters.AddWithValue("@Naglowek_Id", rozrachunki_naglowek_id);
			var rozrachunkiId = (int?)command.ExecuteScalar();
			command = conn.CreateCommand();
			command.Transaction = trans;
			// Attaches the settlement to the flow only while the flow has none, so an already
			// linked flow keeps its first settlement.
			command.CommandText = @"
update 
    [ModelDanychContainer].[PrzeplywyFinansowe]
set 
    [Rozrachunek_Id] = @Rozrachunek_Id
where 
    ([Id] = @Id) 
and 
    ([Rozrachunek_Id] is null)

";
			command.Parameters.AddWithValue("@Rozrachunek_Id", rozrachunkiId);
			command.Parameters.AddWithValue("@Id", przeplywFinansyOperacjaId);
			command.ExecuteNonQuery();
			command = conn.CreateCommand();
			command.Transaction = trans;
			// A single schedule item, ordinal 1, carries the full absolute amount with no due
			// date.
			command.CommandText = @"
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
			command.Parameters.AddWithValue("@Kwota", Math.Abs(transaction.TransactionAmount));
			command.Parameters.AddWithValue("@KwotaPozostala", Math.Abs(transaction.TransactionAmount));
			command.Parameters.AddWithValue("@WTrakcieRozliczenia", false);
			command.Parameters.AddWithValue("@KwotaNierozliczona", Math.Abs(transaction.TransactionAmount));
			command.Parameters.AddWithValue("@LiczbaPorzadkowa", 1);
			command.Parameters.AddWithValue("@WartoscKsiegowa", new decimal(0, 0, 0, false, 1));
			command.Parameters.AddWithValue("@DoPonownegoNaliczeniaKUP", false);
			command.Parameters.AddWithValue("@DoPonownegoNaliczeniaVAT", false);
			command.Parameters.AddWithValue("@KwotaPropozycjiKompensaty", new decimal(0, 0, 0, false, 1));
			command.Parameters.AddWithValue("@Rozrachunek_Id", rozrachunkiId);
			command.ExecuteNonQuery();		
			if (rozrachunkiId != null)
			{
				//rozliczenie dokument p.finansowe
				if (NotifySettings.RozliczajByDokumentFinansowy && !rozliczono && kontrahentId != null)
				{
					string dokumentDoRozliczeniaWplata = "";
					string dokumentDoRozliczeniaWyplata = "";
					int? wplata_kontrahent_id = null;
					// Document type codes considered for settlement; unlike the identification
					// list they exclude "ZK", "ZD" and "FP".
					var doc_types_finansowe = new[]
					{
						"FS", "KFS", "FZ", "KFZ", "FM", "KFM", "PA", "PI", "FD", "FU", "FL", "RR"
					};
					GetKontrahentIdByNumerDokumentu(conn, trans, doc_types_finansowe, paymentDetails, ITransaction.Extensions.Helper.GetPaymentDetails(transaction) ?? "", out wplata_kontrahent_id, out dokumentDoRozliczeniaWplata, out dokumentDoRozliczeniaWyplata);
					if (wplata_kontrahent_id != null && wplata_kontrahent_id.Value == kontrahentId.Value)
					{
						// Inflows settle against the incoming document and outflows against the
						// outgoing one; an amount of exactly zero matches neither branch, so
						// nothing is settled here.
						if (transaction.TransactionAmount > 0 && !string.IsNullOrEmpty(dokumentDoRozliczeniaWplata))
						{
							rozliczono = RozliczDokumentByKontrahentKwotaDokumentFinansowy(conn, trans, rozrachunkiId.Value, walutaId, transaction, kontrahentId.Value, dokumentDoRozliczeniaWplata);
						}
						else if (transaction.TransactionAmount < 0 && !string.IsNullOrEmpty(dokumentDoRozliczeniaWyplata))
						{
							rozliczono = RozliczDokumentByKontrahentKwotaDokumentFinansowy(conn, trans, rozrachunkiId.Value, walutaId, transaction, kontrahentId.Value, dokumentDoRozliczeniaWyplata);
						}
					}
				}
				//rozliczenie na podstawie kwot
				if (NotifySettings.RozliczajByKwota && !rozliczono && kontrahentId != null)
				{
					// Settlement by amount is attempted only when the document step did not settle
					// the operation and a contractor is known.
					rozliczono = RozliczDokumentByKontrahentKwota(conn, trans, rozrachunkiId.Value, walutaId, transaction, kontrahentId.Value);
				}
			}
		}
		}
	}
}
}
