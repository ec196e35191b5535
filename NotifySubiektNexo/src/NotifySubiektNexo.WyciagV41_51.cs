/*
 * Finds or creates a bank statement row in the Wyciagi table for one account, date and number, and
 * runs every command on the caller's connection and transaction. If a statement with the same
 * account, date and formatted number exists, its Id and accounting document number are returned
 * and nothing is written. Otherwise the code resolves the operator and the document type. It then
 * inserts, in order, an entity header, an accounting document, currency and account usage links,
 * an empty XML row, a second header, an optional accounting description and the statement itself.
 * Each insert's generated key feeds a later one, so the order matters, and a failure leaves
 * partial rows for the caller to roll back.
 */
using INotify;
using INotify.StatementExportNotify;
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using System.Xml.XPath;

namespace dorvaRel
{
    public partial class NotifySubiektNexo : StatementExportNotifyBase, INotify.INotify4
    {
        /// <summary>
        /// Returns the statement Id, and through dokumentDoKsiegowaniaNr the Nr of its accounting
        /// document, taken either from the existing row or from the rows inserted here. The caller
        /// must pass an open connection with trans begun on it, because every command is bound to
        /// that transaction. rachunekId keys both the statement lookup and the account usage row,
        /// and walutaId is stored on the document and keys the currency usage row.
        /// </summary>
        private int GetInsertNexoWyciagIdV41_51(SqlConnection conn, SqlTransaction trans, int rachunekId, Guid walutaId, out int dokumentDoKsiegowaniaNr, DateTime dtWyciagu)
        {
            // The out parameter is set before any query so it is assigned on every path. Both the
            // found-row branch and the document insert later replace this value.
            dokumentDoKsiegowaniaNr = -1;

            // The same formatted number is used for this lookup, for the document's NumerDokumentu
            // and for the statement's Numer. A later call that produces the same number for the
            // same account and date therefore finds the row inserted now.
            String numerWyciagu = FormatujNumerWyciagu(dtWyciagu, this.NotifySettings.BankStatementNumber);

            // Sprawdzanie czy wyciąg o takiej dacie i numerze już istnieje
            SqlCommand cm = conn.CreateCommand();
            // SqlClient rejects commands on a connection with a pending local transaction unless
            // they carry that transaction, which is why every command below sets it.
            cm.Transaction = trans;
            cm.CommandText = @"
SELECT Id, [DokumentDoKsiegowania_Nr]
FROM [ModelDanychContainer].[Wyciagi] 
WHERE (Rachunek_Id=@Rachunek_Id) AND (Data=@Data) AND (Numer=@Numer)";
            cm.CommandType = System.Data.CommandType.Text;
            cm.Parameters.AddWithValue("@Rachunek_Id", rachunekId);
            cm.Parameters.AddWithValue("@Data", dtWyciagu);
            cm.Parameters.AddWithValue("@Numer", numerWyciagu);
            int wyciagId = -1;
            // Only the first matching row is read, so if several statements share account, date
            // and number, the first one returned wins.
            using (SqlDataReader rd = cm.ExecuteReader())
            {
                if (rd.Read())
                {
                    wyciagId = (int)rd["Id"];
                    dokumentDoKsiegowaniaNr = (int)rd["DokumentDoKsiegowania_Nr"];
                }
            }

            // -1 means no matching statement exists, and everything in this block builds a new
            // one.
            if (wyciagId == -1)
            {
                String operatorNazwa = this.NotifySettings.OperatorNazwa;

                cm = conn.CreateCommand();
                cm.Transaction = trans;
                cm.CommandText = @"
SELECT Id 
FROM [ModelDanychContainer].[Uzytkownicy]
WHERE [Nazwa] = @Nazwa";
                cm.CommandType = System.Data.CommandType.Text;
                cm.Parameters.AddWithValue("@Nazwa", operatorNazwa);
                // ExecuteScalar returns null when the query yields no row; the nullable cast turns
                // that into a Guid? without a value, and the check below reports the operator
                // name.
                Guid? operatorId = (Guid?)cm.ExecuteScalar();
                if (!operatorId.HasValue)
                {
                    throw new Exception(String.Format("Nie znaleziono operatora o nazwie {0} w tabeli [Uzytkownicy] kolumna [Nazwa]", operatorNazwa));
                }

                cm = conn.CreateCommand();
                cm.Transaction = trans;
                cm.CommandText = @"
SELECT 
[Extent1].[Id] AS [Id]
FROM [ModelDanychContainer].[TypyDokumentowDoKsiegowania] AS [Extent1]
WHERE ([Extent1].[Konfiguracja_Id] IS NULL) AND 
( CAST( [Extent1].[RodzajDokumentuDoKsiegowania] AS int) = @p__linq__0) AND 
([Extent1].[RodzajRozliczeniaWlascicielskiego_Id] IS NULL)";
                cm.CommandType = System.Data.CommandType.Text;
                // Only a global type row is accepted: both the configuration and the
                // ownership-settlement kind must be null, and the kind must equal this fixed
                // value.
                cm.Parameters.AddWithValue("@p__linq__0", 13);
                Guid? typDokumentuDoKsiegowaniaId = (Guid?)cm.ExecuteScalar();
                if (!typDokumentuDoKsiegowaniaId.HasValue)
                {
                    throw new Exception("Nie znaleziono identyfikatora dla TypyDokumentowDoKsiegowania - 'Wyciąg Bankowy'.");
                }

                // NaglowkiEncji
                cm = conn.CreateCommand();
                cm.Transaction = trans;
                // The trailing select returns the identity generated by this insert in the
                // column's own type, and @@ROWCOUNT > 0 keeps it empty if nothing was inserted;
                // later inserts use the same pattern. The created, owner and modified fields all
                // get the same operator and timestamp.
                cm.CommandText = @"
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
                // The current clock reading is given Utc kind, so converting it to DateTimeOffset
                // keeps the same clock value with a zero offset. This one value fills the header
                // times and the document's creation and content-update times.
                DateTimeOffset dtNow = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Utc);
                cm.Parameters.AddWithValue("@0", dtNow);
                cm.Parameters.AddWithValue("@1", operatorId);
                cm.Parameters.AddWithValue("@2", operatorNazwa);
                cm.Parameters.AddWithValue("@3", operatorId);
                cm.Parameters.AddWithValue("@4", operatorNazwa);
                cm.Parameters.AddWithValue("@5", dtNow);
                cm.Parameters.AddWithValue("@6", operatorId);
                cm.Parameters.AddWithValue("@7", operatorNazwa);
                int naglowekId = (int)cm.ExecuteScalar();


                // The document row takes a client-generated Guid as its Id, while its identity Nr
                // is what later rows reference.
                Guid id = Guid.NewGuid();

                // DokumentyDoKsiegowania
                cm = conn.CreateCommand();
                cm.Transaction = trans;
                cm.CommandText = @"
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
, [PodmiotHistoria_Id]
, [ZdalneZrodlo_Id]
           ,[Obslugujacy_Id]
,[RaportKasowy_Id]
, [DokumentDoKsiegowaniaGlowny_Nr]
, [DokumentDoKsiegowaniaPowiazanePrzyjecie_Nr]
, [SchematImportu_Id]
, [ZapisWEP_Id]
, [ZapisWZPiK_Id]
, [NaliczenieKosztuEksploatacjiPojazdu_Id]
    ,[Naglowek_Id]
, [FlagaWlasna_Id]
, [FlagHeader_Id]           
           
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
,NULL
,NULL
,NULL
           ,@Obslugujacy_Id
,NULL           
,NULL           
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
                cm.Parameters.AddWithValue("@Id", id);
                // Only the date part is stored, so a time of day on dtWyciagu does not reach the
                // document.
                cm.Parameters.AddWithValue("@Data", dtWyciagu.Date);
                // The document is created with a zero value and fixed status, version and flag
                // values.
                cm.Parameters.AddWithValue("@Wartosc", 0.0M);
                cm.Parameters.AddWithValue("@StatusWysylki", 0);
                cm.Parameters.AddWithValue("@StatusKsiegowy", GetStatusKsiegowyNotifySetting(this.NotifySettings.StatusKsiegowyWyciagu));
                cm.Parameters.AddWithValue("@NumerDokumentu", numerWyciagu);
                cm.Parameters.AddWithValue("@Wersja", 1);
                cm.Parameters.AddWithValue("@StatusWysylkiStatusuKsiegowego", 0);
                cm.Parameters.AddWithValue("@WyslanoDoBiuraRachunkowego", 0);
                cm.Parameters.AddWithValue("@UsunietoDokumentZrodlowy", 0);
                cm.Parameters.AddWithValue("@WersjaDlaKtorejStatusKsiegowy", 0);
                cm.Parameters.AddWithValue("@WersjaOpisuKsiegowego", 1);

                // The accounting handling mode is read once and drives the stored mode, the
                // Nieaktualny flag, and later whether an accounting description is created.
                TrybObslugiKsiegowej trybObslugiKsiegowej = GetTrybObslugiKsiegowejNotifySetting();

                cm.Parameters.AddWithValue("@TrybObslugiKsiegowej", trybObslugiKsiegowej);
                // Nieaktualny is 1 only for mode Brak and 0 for every other mode.
                cm.Parameters.AddWithValue("@Nieaktualny", trybObslugiKsiegowej == TrybObslugiKsiegowej.Brak ? 1 : 0);
                cm.Parameters.AddWithValue("@DataUtworzenia", dtNow);
                cm.Parameters.AddWithValue("@DataAktualizacjiTresci", dtNow);
                cm.Parameters.AddWithValue("@ImportNiezgodnyZeZrodlem", 0);
                cm.Parameters.AddWithValue("@Niedostepny", 0);
                cm.Parameters.AddWithValue("@TypWynikowegoDokumentuKsiegowego", 0);
                cm.Parameters.AddWithValue("@OczekujaceAkcjeNaprawcze", 0);
                cm.Parameters.AddWithValue("@NumerDokumentuSortowalny", "");
                // The stored source program is the configured value plus one, so a setting of 0 is
                // written as 1; the statement row below applies the same shift.
                cm.Parameters.AddWithValue("@ProgramZrodlowy", this.NotifySettings.ImportProgram + 1);
                cm.Parameters.AddWithValue("@TypDokumentuDoKsiegowania_Id", typDokumentuDoKsiegowaniaId.Value);
                cm.Parameters.AddWithValue("@Waluta_Id", walutaId);
                cm.Parameters.AddWithValue("@Obslugujacy_Id", 1);
                cm.Parameters.AddWithValue("@Naglowek_Id", naglowekId);
                cm.Parameters.AddWithValue("@RachunekBankowyId", rachunekId);

                // The Nr returned here becomes the out value and is referenced by the usage links,
                // the XML row, the accounting description and the statement.
                dokumentDoKsiegowaniaNr = (int)cm.ExecuteScalar();

                cm = conn.CreateCommand();
                cm.Transaction = trans;
                // Looks for an existing currency usage row for this instance whose Guid key equals
                // walutaId. The IN list holds one value, so it acts as an equality test, and
                // ExecuteScalar takes the first Id if several rows match.
                cm.CommandText = @"
SELECT 
[Extent1].[Id] AS [Id]
FROM [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania] AS [Extent1]
WHERE 
([Extent1].[Waluta_Id] IS NOT NULL) AND 
([Extent1].[IdWInstancjiGuid] IS NOT NULL) AND
([Extent1].[Instancja_Id] = @p__linq__0) AND
([Extent1].[IdWInstancjiGuid] IN (@p__linq__1))
";
                cm.CommandType = System.Data.CommandType.Text;
                cm.Parameters.AddWithValue("@p__linq__0", this._instancjaId);
                cm.Parameters.AddWithValue("@p__linq__1", walutaId);
                int? uzycieKartotekId = (int?)cm.ExecuteScalar();
                // A missing currency usage row is created with walutaId as both its Guid key and
                // its currency reference, which is exactly what the lookup above matches on the
                // next call.
                if (!uzycieKartotekId.HasValue)
                {
                    cm = conn.CreateCommand();
                    cm.Transaction = trans;
                    cm.CommandText = @"
insert [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania]([IdWInstancjiInt32], [IdWInstancjiGuid], [StanowiskoKasowe_Id], [FormaPlatnosci_Id], [AdresHistoria_Id], [PodmiotHistoria_Id], [Waluta_Id], [Magazyn_Id], [Instancja_Id], [StawkaVat_Id], [Kasa_Id], [RodzajOperacjiKasowej_Id], [MiejsceSprzedazy_Id], [RachunekBankowy_Id], [KategoriaDokumentu_Id], [FunduszPromocji_Id], [JednostkaOrganizacyjna_Id], [Grupa_Id], [PodtypRozrachunku_Id], [RodzajOperacjiBankowej_Id], [GrupaAsortymentu_Id])
values (null, @0, null, null, null, null, @1, null, @2, null, null, null, null, null, null, null, null, null, null, null, null)

select [Id]
from [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania]
where @@ROWCOUNT > 0 and [Id] = scope_identity()
";
                    cm.CommandType = System.Data.CommandType.Text;
                    cm.Parameters.AddWithValue("@0", walutaId);
                    cm.Parameters.AddWithValue("@1", walutaId);
                    cm.Parameters.AddWithValue("@2", this._instancjaId);
                    uzycieKartotekId = (int?)cm.ExecuteScalar();
                }

                // Links the new document to the currency usage row, whether that row was just
                // found or just inserted.
                cm = conn.CreateCommand();
                cm.Transaction = trans;
                cm.CommandText = @"
INSERT INTO [ModelDanychContainer].[DokumentDoKsiegowaniaUzycieWDokumencieDoKsiegowania]
           ([DokumentyDoKsiegowania_Nr]
           ,[UzyciaKartotek_Id])
     VALUES
           (@DokumentyDoKsiegowania_Nr
           ,@UzyciaKartotek_Id)

";
                cm.Parameters.AddWithValue("@DokumentyDoKsiegowania_Nr", dokumentDoKsiegowaniaNr);
                cm.Parameters.AddWithValue("@UzyciaKartotek_Id", uzycieKartotekId);
                cm.ExecuteNonQuery();


                // Same lookup for the bank account, matching the Int32 key against rachunekId
                // within this instance.
                cm = conn.CreateCommand();
                cm.Transaction = trans;
                cm.CommandText = @"
SELECT 
[Extent1].[Id] AS [Id]
FROM [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania] AS [Extent1]
WHERE 
([Extent1].[RachunekBankowy_Id] IS NOT NULL) AND 
([Extent1].[IdWInstancjiInt32] IS NOT NULL) AND 
([Extent1].[Instancja_Id] = @p__linq__0) AND 
([Extent1].[IdWInstancjiInt32] IN (@p__linq__1))
";
                cm.CommandType = System.Data.CommandType.Text;
                cm.Parameters.AddWithValue("@p__linq__0", this._instancjaId);
                cm.Parameters.AddWithValue("@p__linq__1", rachunekId);
                int? uzyciaId = (int?)cm.ExecuteScalar();
                // A new account usage row stores rachunekId as both its Int32 key and its account
                // reference.
                if (!uzyciaId.HasValue)
                {
                    cm = conn.CreateCommand();
                    cm.Transaction = trans;
                    cm.CommandText = @"
insert [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania]([IdWInstancjiInt32], [IdWInstancjiGuid], [StanowiskoKasowe_Id], [FormaPlatnosci_Id], [AdresHistoria_Id], [PodmiotHistoria_Id], [Waluta_Id], [Magazyn_Id], [Instancja_Id], [StawkaVat_Id], [Kasa_Id], [RodzajOperacjiKasowej_Id], [MiejsceSprzedazy_Id], [RachunekBankowy_Id], [KategoriaDokumentu_Id], [FunduszPromocji_Id], [JednostkaOrganizacyjna_Id], [Grupa_Id], [PodtypRozrachunku_Id], [RodzajOperacjiBankowej_Id], [GrupaAsortymentu_Id])
values (@0, null, null, null, null, null, null, null, @1, null, null, null, null, @2, null, null, null, null, null, null, null)

select [Id]
from [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania]
where @@ROWCOUNT > 0 and [Id] = scope_identity()
";
                    cm.CommandType = System.Data.CommandType.Text;
                    cm.Parameters.AddWithValue("@0", rachunekId);
                    cm.Parameters.AddWithValue("@1", this._instancjaId);
                    cm.Parameters.AddWithValue("@2", rachunekId);
                    // If the insert fails, the user sees the account id and the original
                    // SqlException is rethrown, so the caller still receives the failure.
                    try
                    {
                        uzyciaId = (int?)cm.ExecuteScalar();
                    }
                    catch (SqlException)
                    {
                        MsgBox(String.Format("Wystąpił problem z użyciem identyfikatora rachunku ({0}) we wpisie dla wyciągu.", rachunekId));
                        throw;
                    }
                }

                // A second link row ties the document to the account usage, so this method creates
                // two usage links for each new document.
                cm = conn.CreateCommand();
                cm.Transaction = trans;
                cm.CommandText = @"
INSERT INTO [ModelDanychContainer].[DokumentDoKsiegowaniaUzycieWDokumencieDoKsiegowania]
           ([DokumentyDoKsiegowania_Nr]
           ,[UzyciaKartotek_Id])
     VALUES
           (@DokumentyDoKsiegowania_Nr
           ,@UzyciaKartotek_Id)

";
                cm.Parameters.AddWithValue("@DokumentyDoKsiegowania_Nr", dokumentDoKsiegowaniaNr);
                cm.Parameters.AddWithValue("@UzyciaKartotek_Id", uzyciaId);
                cm.ExecuteNonQuery();

                // An XML row keyed by the document Nr is written with empty text and no compressed
                // data; the compression status is fixed.
                cm = conn.CreateCommand();
                cm.Transaction = trans;
                cm.CommandText = @"
INSERT INTO [ModelDanychContainer].[DokumentyDoKsiegowaniaXML]
([Id], [XML], [XMLSkompresowany], [StatusKompresji])
values 
(@Id, @XML, @XMLSkompresowany, @StatusKompresji)

";
                cm.Parameters.AddWithValue("@Id", dokumentDoKsiegowaniaNr);
                cm.Parameters.Add("@XML", System.Data.SqlDbType.NVarChar, -1).Value = "";
                cm.Parameters.Add("@XMLSkompresowany", System.Data.SqlDbType.VarBinary, -1).Value = System.DBNull.Value;
                cm.Parameters.AddWithValue("@StatusKompresji", 1);
                cm.ExecuteNonQuery();

                // The statement gets its own entity header, separate from the document's, with a
                // fresh timestamp taken after the earlier inserts.
                cm = conn.CreateCommand();
                cm.Transaction = trans;
                cm.CommandText = @"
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
                dtNow = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Utc);
                cm.Parameters.AddWithValue("@0", dtNow);
                cm.Parameters.AddWithValue("@1", operatorId);
                cm.Parameters.AddWithValue("@2", operatorNazwa);
                cm.Parameters.AddWithValue("@3", operatorId);
                cm.Parameters.AddWithValue("@4", operatorNazwa);
                cm.Parameters.AddWithValue("@5", dtNow);
                cm.Parameters.AddWithValue("@6", operatorId);
                cm.Parameters.AddWithValue("@7", operatorNazwa);
                int naglowekId2 = (int)cm.ExecuteScalar();

                // Stays null unless full accounting mode creates a description, in which case the
                // statement row stores its Id.
                int? opisKsiegowyId = null;

                // Only mode Pelny creates the description; for Brak or any other mode the
                // statement is saved without one.
                if (trybObslugiKsiegowej == TrybObslugiKsiegowej.Pelny)
                {
                    cm = conn.CreateCommand();
                    cm.Transaction = trans;
                    cm.CommandType = System.Data.CommandType.Text;
                    // An empty row of custom field values is inserted using only column defaults,
                    // so the description has a WartosciPolWlasnych_Id to reference.
                    cm.CommandText = @"
insert [ModelDanychContainer].[WartosciPolWlasnychOpisowKsiegowych]
default values

select [Id]
from [ModelDanychContainer].[WartosciPolWlasnychOpisowKsiegowych]
where @@ROWCOUNT > 0 and [Id] = scope_identity()
";
                    int? wartosciPolWlasnychId = (int?)cm.ExecuteScalar();

                    cm = conn.CreateCommand();
                    cm.Transaction = trans;
                    cm.CommandType = System.Data.CommandType.Text;
                    cm.CommandText = @"
insert [ModelDanychContainer].[OpisyKsiegoweElementowDokumentow](
[ElementDokumentu], [Opis], [KategoriaKsiegowa_Id], [Dokument_Nr], [WartosciPolWlasnych_Id], [MaWartosciKsiegowychSlownikowUzytkownika], [DokumentDoKsiegowania_Nr]
 )
values (@0, @1, @2, @3, @4, @5, @6)

select [Id]
from [ModelDanychContainer].[OpisyKsiegoweElementowDokumentow]
where @@ROWCOUNT > 0 and [Id] = scope_identity()
";

                    // The description is tied to the document through both Dokument_Nr and
                    // DokumentDoKsiegowania_Nr, with empty text and no accounting category.
                    cm.Parameters.AddWithValue("@0", TrybObslugiKsiegowejTypDokumentu.WyciagBankowy);
                    cm.Parameters.AddWithValue("@1", "");
                    cm.Parameters.AddWithValue("@2", DBNull.Value);
                    cm.Parameters.AddWithValue("@3", dokumentDoKsiegowaniaNr);
                    cm.Parameters.AddWithValue("@4", wartosciPolWlasnychId);
                    cm.Parameters.AddWithValue("@5", 0);
                    cm.Parameters.AddWithValue("@6", dokumentDoKsiegowaniaNr);
                    opisKsiegowyId = (int?)cm.ExecuteScalar();
                }

                cm = conn.CreateCommand();
                cm.Transaction = trans;
                // The statement row references the document Nr, the optional description and the
                // second header. Its trailing SELECT SCOPE_IDENTITY() returns a decimal, which is
                // why the result goes through Convert.ToInt32 rather than a cast.
                cm.CommandText = @"
INSERT INTO [ModelDanychContainer].[Wyciagi] 
(
      [Numer]
      ,[SaldoPoczatkowe]
      ,[SaldoKoncowe]
      ,[Data]
      ,[Status]
      ,[SumaUznan]
      ,[SumaObciazen]
      ,[ProgramZrodlowy]
      ,[Okres_DataPoczatkowa]
      ,[Okres_DataKoncowa]
      ,[Rachunek_Id]
      ,[DokumentDoKsiegowania_Nr]
      ,[OpisKsiegowy_Id]
      ,[Naglowek_Id]
,[FlagaWlasna_Id]
,[FlagHeader_Id]
)
VALUES
(
      @Numer,
@SaldoPoczatkowe,
@SaldoKoncowe,
      @Data,
@Status,
@SumaUznan,
@SumaObciazen,
@ProgramZrodlowy,
@Okres_DataPoczatkowa,
@Okres_DataKoncowa,
@Rachunek_Id,
@DokumentDoKsiegowania_Nr,
@OpisKsiegowy_Id,
@Naglowek_Id
,NULL
,NULL

);

SELECT SCOPE_IDENTITY();
";
                cm.CommandType = System.Data.CommandType.Text;
                cm.Parameters.AddWithValue("@Numer", numerWyciagu);

                // The statement starts with zero opening and closing balances, and below with zero
                // credit and debit sums and status 0.
                cm.Parameters.AddWithValue("@SaldoPoczatkowe", 0.0M);
                cm.Parameters.AddWithValue("@SaldoKoncowe", 0.0M);

                cm.Parameters.AddWithValue("@Data", dtWyciagu.Date);
                // The period start depends on BankStatementType. A value of 1 moves it to the
                // first day of the statement's month, so a statement dated day 15 covers days 1 to
                // 15. A value of 0, or any other value, gives a one-day period on the statement
                // date.
                if (this.NotifySettings.BankStatementType == 0)
                {
                    cm.Parameters.AddWithValue("@Okres_DataPoczatkowa", dtWyciagu.Date);
                }
                else if (this.NotifySettings.BankStatementType == 1)
                {
                    cm.Parameters.AddWithValue("@Okres_DataPoczatkowa", new DateTime(dtWyciagu.Date.Year, dtWyciagu.Date.Month, 1).Date);
                }
                else
                {
                    cm.Parameters.AddWithValue("@Okres_DataPoczatkowa", dtWyciagu.Date);
                }
                // The period always ends on the statement date itself.
                cm.Parameters.AddWithValue("@Okres_DataKoncowa", dtWyciagu.Date);

                cm.Parameters.AddWithValue("@Status", 0);
                cm.Parameters.AddWithValue("@SumaUznan", 0.0M);
                cm.Parameters.AddWithValue("@SumaObciazen", 0.0M);
                cm.Parameters.AddWithValue("@ProgramZrodlowy", this.NotifySettings.ImportProgram + 1);
                cm.Parameters.AddWithValue("@Rachunek_Id", rachunekId);
                cm.Parameters.AddWithValue("@DokumentDoKsiegowania_Nr", dokumentDoKsiegowaniaNr);

                // A missing description is sent as DBNull.Value, because ADO.NET does not treat a
                // parameter with a C# null value as SQL NULL.
                if (opisKsiegowyId.HasValue)
                {
                    cm.Parameters.AddWithValue("@OpisKsiegowy_Id", opisKsiegowyId.Value);
                }
                else
                {
                    cm.Parameters.AddWithValue("@OpisKsiegowy_Id", DBNull.Value);
                }

                cm.Parameters.AddWithValue("@Naglowek_Id", naglowekId2);

                wyciagId = Convert.ToInt32(cm.ExecuteScalar());
            }
            // Returns either the Id read from the existing row or the Id of the statement just
            // inserted.
            return wyciagId;
        }
    }
}
