/*
 * Finds or creates the bank-statement row for one account, date and formatted statement number,
 * using a connection and transaction supplied by the caller. GetInsertNexoWyciagIdV52AndAbove
 * first looks up [Wyciagi]; if a row is found, it returns that row's Id and accounting-document
 * number. If none is found, it resolves the operator and the document type, then inserts rows in
 * dependency order: an entity header, the accounting document, currency and account usage rows
 * with their link rows, an XML row, a second header, an accounting description in full mode only,
 * and finally the statement row. Every command is enlisted in the same transaction, so the
 * caller's commit or rollback covers all of these inserts together.
 */
using System;
using ITransaction;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using INotify;

namespace dorvaRel
{
    public partial class NotifySubiektNexo : INotify.StatementExportNotify.StatementExportNotifyBase, INotify.INotify4
    {
        /// <summary>
        /// Returns the [Wyciagi] Id for the account and statement date, creating the statement and
        /// its supporting rows when none exists. The out parameter receives the
        /// [DokumentyDoKsiegowania] Nr tied to that statement, whether the row was found or
        /// created. Any failed lookup or insert throws, and the partial inserts stay in trans.
        /// </summary>
        private int GetInsertNexoWyciagIdV52AndAbove(SqlConnection conn, SqlTransaction trans, int rachunekId, Guid walutaId, out int dokumentDoKsiegowaniaNr, DateTime dtWyciagu)
        {
            // An out parameter must be assigned on every path, so it starts at -1. The found-row
            // branch and the insert branch both overwrite it before a normal return.
            dokumentDoKsiegowaniaNr = -1;
            // The number is built from the statement date and the configured numbering setting.
            // The same string is used for the lookup, for the accounting document's NumerDokumentu
            // and for the new statement's Numer, so a later run with the same inputs finds this
            // row again.
            string numerWyciagu = FormatujNumerWyciagu(dtWyciagu, this.NotifySettings.BankStatementNumber);

            SqlCommand cmd = conn.CreateCommand();
            // SqlCommand refuses to execute on a connection with a pending local transaction
            // unless its Transaction is set. For that reason, each command created below is
            // assigned trans right after CreateCommand.
            cmd.Transaction = trans;

            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = @"
SELECT 
    Id, 
    [DokumentDoKsiegowania_Nr]
FROM 
    [ModelDanychContainer].[Wyciagi] 
WHERE 
    (Rachunek_Id=@Rachunek_Id) 
AND 
    (Data=@Data) 
AND 
    (Numer=@Numer)";
            cmd.Parameters.AddWithValue("@Rachunek_Id", rachunekId);
            cmd.Parameters.AddWithValue("@Data", dtWyciagu);
            cmd.Parameters.AddWithValue("@Numer", numerWyciagu);
            // -1 marks "not found" and decides, below, whether the insert branch runs.
            int id = -1;

            using (SqlDataReader rs = cmd.ExecuteReader())
            {
                // Only the first matching row is read. If several statements share account, date
                // and number, the first one the server returns is used.
                if (rs.Read())
                {
                    id = (int)rs["Id"];
                    dokumentDoKsiegowaniaNr = (int)rs["DokumentDoKsiegowania_Nr"];
                }
            }

            // Everything inside this block runs only when no statement exists yet. On the found
            // path the method returns the existing Id with no writes.
            if (id == -1)
            {
                // The operator name from the settings must match [Uzytkownicy].[Nazwa] exactly.
                // Its Guid is stamped as creator, owner and modifier on both entity headers
                // created below.
                string operatorNazwa = this.NotifySettings.OperatorNazwa;

                cmd = conn.CreateCommand();
                cmd.Transaction = trans;

                cmd.CommandText = @"
SELECT Id 
FROM [ModelDanychContainer].[Uzytkownicy]
WHERE [Nazwa] = @Nazwa";
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Parameters.AddWithValue("@Nazwa", operatorNazwa);

                // ExecuteScalar returns null when no row matches, and the cast to Guid? then
                // yields an empty value, which the next check turns into an exception.
                Guid? operatorId = (Guid?)cmd.ExecuteScalar();

                if (!operatorId.HasValue) throw new Exception(String.Format("Nie znaleziono operatora o nazwie {0} w tabeli [Uzytkownicy] kolumna [Nazwa]", operatorNazwa));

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
                // Selects the single accounting-document type whose kind equals 13 and that has no
                // configuration or ownership-settlement link. The Guid found here becomes
                // TypDokumentuDoKsiegowania_Id of the new document.
                cmd.Parameters.AddWithValue("@p__linq__0", 13);

                Guid? typDokumentuDoKsiegowaniaId = (Guid?)cmd.ExecuteScalar();

                if (!typDokumentuDoKsiegowaniaId.HasValue) throw new Exception(String.Format("Nie znaleziono identyfikatora dla TypyDokumentowDoKsiegowania - 'Wyciąg Bankowy'."));

                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                // The header insert is followed by a SELECT filtered on @@ROWCOUNT > 0 and
                // scope_identity(). This returns the identity just generated in this scope, so the
                // batch yields the new header Id as its scalar result.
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
                // One timestamp is reused for Utworzono, Zmieniono and the document's creation and
                // update dates, so all of them carry the same value.
                DateTimeOffset now = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Utc);
                cmd.Parameters.AddWithValue("@0", now);
                cmd.Parameters.AddWithValue("@1", operatorId);
                cmd.Parameters.AddWithValue("@2", operatorNazwa);

                cmd.Parameters.AddWithValue("@3", operatorId);
                cmd.Parameters.AddWithValue("@4", operatorNazwa);

                cmd.Parameters.AddWithValue("@5", now);
                cmd.Parameters.AddWithValue("@6", operatorId);
                cmd.Parameters.AddWithValue("@7", operatorNazwa);

                // The accounting document needs this header Id for Naglowek_Id, so the header must
                // be inserted first.
                int newNaglowekId = (int)cmd.ExecuteScalar();

                // DokumentyDoKsiegowania takes a client-generated Guid as Id, while its integer Nr
                // comes from the server identity and is read back below.
                Guid newDokInt32 = Guid.NewGuid();

                cmd = conn.CreateCommand();
                cmd.Transaction = trans;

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
 ,[BrakTresciDokumentu]         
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
            ,@BrakTresciDokumentu
)


select [Nr]
from [ModelDanychContainer].[DokumentyDoKsiegowania]
where @@ROWCOUNT > 0 and [Nr] = scope_identity()
";

                cmd.Parameters.AddWithValue("@Id", newDokInt32);
                // Only the date part is stored; the time of dtWyciagu is dropped here and for the
                // statement's Data and period columns.
                cmd.Parameters.AddWithValue("@Data", dtWyciagu.Date);
                // The document starts with zero value; the same zero is used for the statement's
                // balances and sums.
                cmd.Parameters.AddWithValue("@Wartosc", 0.0m);
                cmd.Parameters.AddWithValue("@StatusWysylki", 0);
                // The initial accounting status is taken from the notify settings after mapping
                // through GetStatusKsiegowyNotifySetting.
                cmd.Parameters.AddWithValue("@StatusKsiegowy", GetStatusKsiegowyNotifySetting(this.NotifySettings.StatusKsiegowyWyciagu));
                cmd.Parameters.AddWithValue("@NumerDokumentu", numerWyciagu);
                cmd.Parameters.AddWithValue("@Wersja", 1);
                cmd.Parameters.AddWithValue("@StatusWysylkiStatusuKsiegowego", 0);
                cmd.Parameters.AddWithValue("@WyslanoDoBiuraRachunkowego", 0);
                cmd.Parameters.AddWithValue("@UsunietoDokumentZrodlowy", 0);
                cmd.Parameters.AddWithValue("@WersjaDlaKtorejStatusKsiegowy", 0);
                cmd.Parameters.AddWithValue("@WersjaOpisuKsiegowego", 1);
                // The configured accounting-handling mode is stored on the document. It also
                // decides, further down, whether an accounting description is created.
                TrybObslugiKsiegowej tryb = GetTrybObslugiKsiegowejNotifySetting();
                cmd.Parameters.AddWithValue("@TrybObslugiKsiegowej", tryb);

                // The document is flagged Nieaktualny (1) only when the mode is Brak; in every
                // other mode it gets 0.
                cmd.Parameters.AddWithValue("@Nieaktualny", tryb == TrybObslugiKsiegowej.Brak ? 1 : 0);
                cmd.Parameters.AddWithValue("@DataUtworzenia", now);
                cmd.Parameters.AddWithValue("@DataAktualizacjiTresci", now);
                cmd.Parameters.AddWithValue("@ImportNiezgodnyZeZrodlem", 0);
                cmd.Parameters.AddWithValue("@Niedostepny", 0);
                cmd.Parameters.AddWithValue("@TypWynikowegoDokumentuKsiegowego", 0);
                cmd.Parameters.AddWithValue("@OczekujaceAkcjeNaprawcze", 0);
                cmd.Parameters.AddWithValue("@NumerDokumentuSortowalny", "");
                cmd.Parameters.AddWithValue("@ProgramZrodlowy", this.NotifySettings.ImportProgram + 1);

                cmd.Parameters.AddWithValue("@TypDokumentuDoKsiegowania_Id", typDokumentuDoKsiegowaniaId);
                cmd.Parameters.AddWithValue("@Waluta_Id", walutaId);
                cmd.Parameters.AddWithValue("@Obslugujacy_Id", 1);
                cmd.Parameters.AddWithValue("@Naglowek_Id", newNaglowekId);
                cmd.Parameters.AddWithValue("@RachunekBankowyId", rachunekId);
                cmd.Parameters.AddWithValue("@BrakTresciDokumentu", 1);

                // This Nr is the key the usage link rows, the XML row, the accounting description
                // and the statement row all point to, so these later inserts depend on this step.
                dokumentDoKsiegowaniaNr = (int)cmd.ExecuteScalar();

                cmd = conn.CreateCommand();
                cmd.Transaction = trans;

                // Looks for an existing currency usage row in this instance, matched on walutaId
                // stored in IdWInstancjiGuid. If one exists it is shared instead of being
                // duplicated.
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


                // The cast gives an empty int? when no usage row matches, which sends control into
                // the insert below.
                int? uzyciaKartotekId = (int?)cmd.ExecuteScalar();



                if (!uzyciaKartotekId.HasValue)
                {
                    cmd = conn.CreateCommand();
                    cmd.Transaction = trans;

                    // A new currency usage row stores walutaId both as the Guid instance key and
                    // as Waluta_Id, and ties it to _instancjaId. The SELECT after the insert
                    // returns its identity.
                    cmd.CommandText = @"
insert [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania]([IdWInstancjiInt32], [IdWInstancjiGuid], [StanowiskoKasowe_Id], [FormaPlatnosci_Id], [AdresHistoria_Id], [PodmiotHistoria_Id], [Waluta_Id], [Magazyn_Id], [Instancja_Id], [StawkaVat_Id], [Kasa_Id], [RodzajOperacjiKasowej_Id], [MiejsceSprzedazy_Id], [RachunekBankowy_Id], [KategoriaDokumentu_Id], [FunduszPromocji_Id], [JednostkaOrganizacyjna_Id], [PodtypRozrachunku_Id], [RodzajOperacjiBankowej_Id], [GrupaAsortymentu_Id])
values (null, @0, null, null, null, null, @1, null, @2, null, null, null, null, null, null, null, null, null, null, null)

select [Id]
from [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania]
where @@ROWCOUNT > 0 and [Id] = scope_identity()
";
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Parameters.AddWithValue("@0", walutaId);
                    cmd.Parameters.AddWithValue("@1", walutaId);
                    cmd.Parameters.AddWithValue("@2", _instancjaId);
                    uzyciaKartotekId = (int?)cmd.ExecuteScalar();
                }

                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                // Links the new document to the currency usage row, whether that row was found or
                // newly inserted.
                cmd.CommandText = @"
INSERT INTO [ModelDanychContainer].[DokumentDoKsiegowaniaUzycieWDokumencieDoKsiegowania]
           ([DokumentyDoKsiegowania_Nr]
           ,[UzyciaKartotek_Id])
     VALUES
           (@DokumentyDoKsiegowania_Nr
           ,@UzyciaKartotek_Id)

";
                cmd.Parameters.AddWithValue("@DokumentyDoKsiegowania_Nr", dokumentDoKsiegowaniaNr);
                cmd.Parameters.AddWithValue("@UzyciaKartotek_Id", uzyciaKartotekId);
                cmd.ExecuteNonQuery();
                //===========================================dla rachunkow 

                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                // Same find-or-insert for the bank account, keyed this time by rachunekId in
                // IdWInstancjiInt32 rather than by a Guid.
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

                uzyciaKartotekId = (int?)cmd.ExecuteScalar();

                if (!uzyciaKartotekId.HasValue)
                {
                    cmd = conn.CreateCommand();
                    cmd.Transaction = trans;

                    // A new account usage row carries rachunekId both as the integer instance key
                    // and as RachunekBankowy_Id.
                    cmd.CommandText = @"
insert [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania]([IdWInstancjiInt32], [IdWInstancjiGuid], [StanowiskoKasowe_Id], [FormaPlatnosci_Id], [AdresHistoria_Id], [PodmiotHistoria_Id], [Waluta_Id], [Magazyn_Id], [Instancja_Id], [StawkaVat_Id], [Kasa_Id], [RodzajOperacjiKasowej_Id], [MiejsceSprzedazy_Id], [RachunekBankowy_Id], [KategoriaDokumentu_Id], [FunduszPromocji_Id], [JednostkaOrganizacyjna_Id], [PodtypRozrachunku_Id], [RodzajOperacjiBankowej_Id], [GrupaAsortymentu_Id])
values (@0, null, null, null, null, null, null, null, @1, null, null, null, null, @2, null, null, null, null, null, null)

select [Id]
from [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania]
where @@ROWCOUNT > 0 and [Id] = scope_identity()
";
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Parameters.AddWithValue("@0", rachunekId);
                    cmd.Parameters.AddWithValue("@1", _instancjaId);
                    cmd.Parameters.AddWithValue("@2", rachunekId);
                    // Only this insert is wrapped. A SqlException first shows a message naming the
                    // account id, then is rethrown with throw; so the original exception and its
                    // stack trace still reach the caller.
                    try
                    {
                        uzyciaKartotekId = (int?)cmd.ExecuteScalar();
                    }
                    catch (SqlException)
                    {
                        MsgBox(String.Format("Wystąpił problem z użyciem identyfikatora rachunku ({0}) we wpisie dla wyciągu.", rachunekId));
                        throw;
                    }
                }
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                // Second link row; the document ends up tied to exactly one currency usage and one
                // account usage.
                cmd.CommandText = @"
INSERT INTO [ModelDanychContainer].[DokumentDoKsiegowaniaUzycieWDokumencieDoKsiegowania]
           ([DokumentyDoKsiegowania_Nr]
           ,[UzyciaKartotek_Id])
     VALUES
           (@DokumentyDoKsiegowania_Nr
           ,@UzyciaKartotek_Id)

";
                cmd.Parameters.AddWithValue("@DokumentyDoKsiegowania_Nr", dokumentDoKsiegowaniaNr);
                cmd.Parameters.AddWithValue("@UzyciaKartotek_Id", uzyciaKartotekId);
                cmd.ExecuteNonQuery();

                cmd = conn.CreateCommand();
                cmd.Transaction = trans;

                // Each document gets a companion XML row keyed by its Nr, holding empty text and a
                // null compressed payload.
                cmd.CommandText = @"
INSERT INTO [ModelDanychContainer].[DokumentyDoKsiegowaniaXML]
([Id], [XML], [XMLSkompresowany], [StatusKompresji])
values 
(@Id, @XML, @XMLSkompresowany, @StatusKompresji)

";
                cmd.Parameters.AddWithValue("@Id", dokumentDoKsiegowaniaNr);
                // A size of -1 declares NVARCHAR(MAX); the VarBinary parameter below likewise uses
                // -1 for VARBINARY(MAX).
                cmd.Parameters.Add("@XML", System.Data.SqlDbType.NVarChar, -1).Value = "";
                cmd.Parameters.Add("@XMLSkompresowany", System.Data.SqlDbType.VarBinary, -1).Value = DBNull.Value;
                cmd.Parameters.AddWithValue("@StatusKompresji", 1);
                cmd.ExecuteNonQuery();

                // A second, separate entity header is created for the statement row, stamped with
                // the same operator but a fresh timestamp.
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = System.Data.CommandType.Text;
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
                now = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Utc);
                cmd.Parameters.AddWithValue("@0", now);
                cmd.Parameters.AddWithValue("@1", operatorId);
                cmd.Parameters.AddWithValue("@2", operatorNazwa);

                cmd.Parameters.AddWithValue("@3", operatorId);
                cmd.Parameters.AddWithValue("@4", operatorNazwa);

                cmd.Parameters.AddWithValue("@5", now);
                cmd.Parameters.AddWithValue("@6", operatorId);
                cmd.Parameters.AddWithValue("@7", operatorNazwa);

                int newNaglowekId2 = (int)cmd.ExecuteScalar();

                // The value stays null unless the full-mode block below creates a description, and
                // null is written to OpisKsiegowy_Id.
                int? opisKsiegowyId = null;

                // Only in Pelny mode does the statement get an accounting description. In every
                // other mode no description rows are inserted.
                if (tryb == TrybObslugiKsiegowej.Pelny)
                {
                    cmd = conn.CreateCommand();
                    cmd.Transaction = trans;

                    cmd.CommandType = System.Data.CommandType.Text;
                    // Inserts an all-default row only to obtain a new identity for the
                    // description's WartosciPolWlasnych_Id.
                    cmd.CommandText = @"
insert [ModelDanychContainer].[WartosciPolWlasnychOpisowKsiegowych]
default values

select [Id]
from [ModelDanychContainer].[WartosciPolWlasnychOpisowKsiegowych]
where @@ROWCOUNT > 0 and [Id] = scope_identity()
";
                    int? wartosciPolWlasnychOpisowKsiegowychId = (int?)cmd.ExecuteScalar();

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
                    cmd.Parameters.AddWithValue("@0", TrybObslugiKsiegowejTypDokumentu.WyciagBankowy);
                    cmd.Parameters.AddWithValue("@1", "");
                    cmd.Parameters.AddWithValue("@2", DBNull.Value);
                    // The document Nr is written both as Dokument_Nr and as
                    // DokumentDoKsiegowania_Nr.
                    cmd.Parameters.AddWithValue("@3", dokumentDoKsiegowaniaNr);
                    cmd.Parameters.AddWithValue("@4", wartosciPolWlasnychOpisowKsiegowychId);
                    cmd.Parameters.AddWithValue("@5", 0);
                    cmd.Parameters.AddWithValue("@6", dokumentDoKsiegowaniaNr);

                    opisKsiegowyId = (int?)cmd.ExecuteScalar();
                }



                cmd = conn.CreateCommand();
                cmd.Transaction = trans;

                // The statement row itself, inserted last because it references the document Nr,
                // the optional description and the second header.
                cmd.CommandText = @"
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
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Parameters.AddWithValue("@Numer", numerWyciagu);
                cmd.Parameters.AddWithValue("@SaldoPoczatkowe", 0.0m);
                cmd.Parameters.AddWithValue("@SaldoKoncowe", 0.0m);
                cmd.Parameters.AddWithValue("@Data", dtWyciagu.Date);
                // The period end is always the statement date, while the start depends on the
                // statement type. Type 0 (daily) and any value other than 0 or 1 give a one-day
                // period starting on that same date.
                if (this.NotifySettings.BankStatementType == 0) //dziennik - wyciag za dzien - od daty do daty to dzień
                {

                    cmd.Parameters.AddWithValue("@Okres_DataPoczatkowa", dtWyciagu.Date);
                }
                else if (this.NotifySettings.BankStatementType == 1) //miesięczny - wyciąg za miesiąc - od DATA roku do DATA roku
                {
                    // Type 1 (monthly) starts the period on the first of the statement's month.
                    // For example, a statement on the 17th covers the 1st through the 17th of that
                    // month.
                    cmd.Parameters.AddWithValue("@Okres_DataPoczatkowa", new DateTime(dtWyciagu.Date.Year, dtWyciagu.Date.Month, 1).Date);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@Okres_DataPoczatkowa", dtWyciagu.Date);
                }

                cmd.Parameters.AddWithValue("@Okres_DataKoncowa", dtWyciagu.Date);
                cmd.Parameters.AddWithValue("@Status", 0);
                cmd.Parameters.AddWithValue("@SumaUznan", 0.0m);                
                cmd.Parameters.AddWithValue("@SumaObciazen", 0.0m);
                cmd.Parameters.AddWithValue("@ProgramZrodlowy", this.NotifySettings.ImportProgram + 1);
                cmd.Parameters.AddWithValue("@Rachunek_Id", rachunekId);
                cmd.Parameters.AddWithValue("@DokumentDoKsiegowania_Nr", dokumentDoKsiegowaniaNr);
                // AddWithValue with a null value sends no value at all, so an empty description id
                // is passed as DBNull.Value to store SQL NULL.
                if (opisKsiegowyId.HasValue)
                {
                    cmd.Parameters.AddWithValue("@OpisKsiegowy_Id", opisKsiegowyId.Value);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@OpisKsiegowy_Id", DBNull.Value);
                }
                cmd.Parameters.AddWithValue("@Naglowek_Id", newNaglowekId2);

                // SCOPE_IDENTITY() returns a numeric value that arrives as decimal, so
                // Convert.ToInt32 is used here; a direct (int) unboxing cast would throw.
                id = Convert.ToInt32(cmd.ExecuteScalar());
            }

            // The returned value is either the existing statement's Id or the identity of the row
            // just inserted.
            return id;
        }
    }
}
