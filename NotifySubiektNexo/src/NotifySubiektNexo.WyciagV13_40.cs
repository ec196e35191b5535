/*
 * Looks up a bank statement row in [ModelDanychContainer].[Wyciagi] by account, date and formatted
 * number and, when none matches, creates it together with the rows it depends on, all on the
 * caller's connection and SqlTransaction. Creation first resolves the operator id and the
 * posting-document type id, then inserts an entity header and a document-to-post row whose
 * identity Nr drives every later step. It then links that document to currency and bank-account
 * usage rows, reusing or creating each, and adds an XML row and a second header. A full-mode
 * setting also adds an accounting description, and the statement row itself is inserted last. Two
 * small helpers turn text settings into the enums these inserts need.
 */
using ITransaction;
using System;
using System.Data;
using System.Data.SqlClient;

namespace dorvaRel {
    public partial class NotifySubiektNexo : INotify.StatementExportNotify.StatementExportNotifyBase {

        /// <summary>
        /// Returns the Id of the matching or newly inserted Wyciagi row and, through the out
        /// parameter, the Nr of its document-to-post row. Every command is bound to trans, so all
        /// inserts stand or fall with the caller's transaction. Any failure ends in an exception
        /// rather than a partial return value.
        /// </summary>
        private int GetInsertNexoWyciagIdV13_40(SqlConnection conn, SqlTransaction trans, int rachunekId, Guid walutaId, out int dokumentDoKsiegowaniaNr, DateTime dtWyciagu)
        {
            // The out parameter must be assigned on every path; it stays -1 only until a row is
            // read or inserted.
            dokumentDoKsiegowaniaNr = -1;

            //Dla Subiekt Nexo - numer musi być unikalny (imho dla danego rachunku)
            string numerUnikalny = FormatujNumerWyciagu(dtWyciagu, this.NotifySettings.BankStatementNumber);

            //szukam czy wyciąg już jest zaimportowany
            SqlCommand cmd = conn.CreateCommand();
            // A command on a connection with an open SqlTransaction must be given that
            // transaction, otherwise ADO.NET refuses to execute it; the same pair of lines repeats
            // for every command below.
            cmd.Transaction = trans;

            cmd.CommandText = @"
SELECT Id, [DokumentDoKsiegowania_Nr]
FROM [ModelDanychContainer].[Wyciagi] 
WHERE (Rachunek_Id=@Rachunek_Id) AND (Data=@Data) AND (Numer=@Numer)";

            cmd.CommandType = CommandType.Text;
            cmd.Parameters.AddWithValue("@Rachunek_Id", rachunekId);
            cmd.Parameters.AddWithValue("@Data", dtWyciagu);
            cmd.Parameters.AddWithValue("@Numer", numerUnikalny);

            int wyciagId = -1;
            using (SqlDataReader reader = cmd.ExecuteReader())
            {
                // Only the first returned row is read; if several rows share account, date and
                // number, whichever the server returns first wins.
                if (reader.Read())
                {
                    wyciagId = (int)reader["Id"];
                    dokumentDoKsiegowaniaNr = (int)reader["DokumentDoKsiegowania_Nr"];                    
                }
            }
            

            #region dodaj jeśli nie znaleziono wpisu

            // -1 is the "not found" marker set above; the whole creation chain runs only in that
            // case, so an existing statement is returned without any writes.
            if (wyciagId == -1)
            {
                string operatorNazwa = this.NotifySettings.OperatorNazwa;

                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandText = @"
SELECT Id 
FROM [ModelDanychContainer].[Uzytkownicy]
WHERE [Nazwa] = @Nazwa";

                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddWithValue("@Nazwa", operatorNazwa);

                // ExecuteScalar gives null when no user has this name, and the cast to Guid? keeps
                // that null so the check below can throw before anything has been inserted.
                Guid? operatorId = (Guid?)cmd.ExecuteScalar();

                if (operatorId == null)
                {
                    throw new Exception($"Nie znaleziono operatora o nazwie {operatorNazwa} w tabeli [Uzytkownicy] kolumna [Nazwa]");
                }


                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                // Only a global document type qualifies: no configuration and no owner-settlement
                // kind, with the kind column compared as int against the fixed value passed below.
                // If several rows qualify, ExecuteScalar takes the first.
                cmd.CommandText = @"
SELECT 
[Extent1].[Id] AS [Id]
FROM [ModelDanychContainer].[TypyDokumentowDoKsiegowania] AS [Extent1]
WHERE ([Extent1].[Konfiguracja_Id] IS NULL) AND 
( CAST( [Extent1].[RodzajDokumentuDoKsiegowania] AS int) = @p__linq__0) AND 
([Extent1].[RodzajRozliczeniaWlascicielskiego_Id] IS NULL)";

                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddWithValue("@p__linq__0", 13);
                
                Guid? typDokumentDoKsiegowania_Id = (Guid?)cmd.ExecuteScalar();

                if (typDokumentDoKsiegowania_Id == null)
                {
                    throw new Exception($"Nie znaleziono identyfikatora dla TypyDokumentowDoKsiegowania - 'Wyciąg Bankowy'.");
                }


                #region dodaj NaglowkiEncji - osobne polecenie (bo zależy nam na identyfikatorze naglowka

                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                // The insert and the select run as one batch so scope_identity() returns the
                // identity created by this very insert; the @@ROWCOUNT > 0 guard returns no row if
                // nothing was inserted. Created, owner and changed fields all get the same
                // operator and timestamp, and the deleted fields stay null.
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

                // DateTime.Now is the local clock; marking it Utc makes the implicit
                // DateTimeOffset conversion use offset zero with the local wall time, e.g. 10:00
                // local becomes 10:00 +00:00.
                DateTimeOffset dateTimeOffsetNow = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Utc);

                cmd.Parameters.AddWithValue("@0", dateTimeOffsetNow);
                cmd.Parameters.AddWithValue("@1", operatorId);
                cmd.Parameters.AddWithValue("@2", operatorNazwa);
                cmd.Parameters.AddWithValue("@3", operatorId);
                cmd.Parameters.AddWithValue("@4", operatorNazwa);
                cmd.Parameters.AddWithValue("@5", dateTimeOffsetNow);
                cmd.Parameters.AddWithValue("@6", operatorId);
                cmd.Parameters.AddWithValue("@7", operatorNazwa);

                // The unboxing cast needs [Id] to come back as int; this header Id goes to the
                // document-to-post row, not to the statement.
                int naglowekId = (int)cmd.ExecuteScalar();
                #endregion

                #region  DokumentyDoKsiegowania

                // The Guid fills the Id column, while the identity column Nr read back by the
                // batch is what the later link, XML, description and statement rows refer to.
                Guid stanId = Guid.NewGuid();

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

                // The document starts with zero value and is dated by the statement's day only,
                // dropping any time part of dtWyciagu.
                cmd.Parameters.AddWithValue("@Id", stanId);
                cmd.Parameters.AddWithValue("@Data", dtWyciagu.Date);
                cmd.Parameters.AddWithValue("@Wartosc", 0.0m);
                cmd.Parameters.AddWithValue("@StatusWysylki", 0);
                // Unknown or missing status text maps to NiePodlegaKsiegowaniu in the helper
                // below.
                cmd.Parameters.AddWithValue("@StatusKsiegowy", this.GetStatusKsiegowyNotifySetting(this.NotifySettings.StatusKsiegowyWyciagu));
                cmd.Parameters.AddWithValue("@NumerDokumentu", numerUnikalny);
                cmd.Parameters.AddWithValue("@Wersja", 1);
                cmd.Parameters.AddWithValue("@StatusWysylkiStatusuKsiegowego", 0);
                cmd.Parameters.AddWithValue("@WyslanoDoBiuraRachunkowego", 0);
                cmd.Parameters.AddWithValue("@UsunietoDokumentZrodlowy", 0);
                cmd.Parameters.AddWithValue("@WersjaDlaKtorejStatusKsiegowy", 0);
                cmd.Parameters.AddWithValue("@WersjaOpisuKsiegowego", 1);

                // The mode is read once and used twice: for the Nieaktualny flag here and to
                // decide further down whether an accounting description is created.
                TrybObslugiKsiegowej _tryb = this.GetTrybObslugiKsiegowejNotifySetting();

                cmd.Parameters.AddWithValue("@TrybObslugiKsiegowej", _tryb);
                // Nieaktualny is 1 only when the mode is Brak, which the helper returns for any
                // text other than "Pełny".
                cmd.Parameters.AddWithValue("@Nieaktualny", (_tryb == TrybObslugiKsiegowej.Brak ? 1 : 0));
                cmd.Parameters.AddWithValue("@DataUtworzenia", dateTimeOffsetNow);
                cmd.Parameters.AddWithValue("@DataAktualizacjiTresci", dateTimeOffsetNow);
                cmd.Parameters.AddWithValue("@ImportNiezgodnyZeZrodlem", 0);
                cmd.Parameters.AddWithValue("@Niedostepny", 0);
                cmd.Parameters.AddWithValue("@TypWynikowegoDokumentuKsiegowego", 0);
                cmd.Parameters.AddWithValue("@OczekujaceAkcjeNaprawcze", 0);
                cmd.Parameters.AddWithValue("@NumerDokumentuSortowalny", "");
                // The same incremented ImportProgram value is written to the statement row further
                // down, so document and statement carry the same source program.
                cmd.Parameters.AddWithValue("@ProgramZrodlowy", this.NotifySettings.ImportProgram+1);
                cmd.Parameters.AddWithValue("@TypDokumentuDoKsiegowania_Id", typDokumentDoKsiegowania_Id.Value);
                cmd.Parameters.AddWithValue("@Waluta_Id", walutaId);
                cmd.Parameters.AddWithValue("@Obslugujacy_Id", 1);
                cmd.Parameters.AddWithValue("@Naglowek_Id", naglowekId);

                // This Nr is also the value the caller receives through the out parameter.
                dokumentDoKsiegowaniaNr = (int)cmd.ExecuteScalar();
                #endregion


                #region  [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania]

                //sprawdzić czy jest wpis dla waluty - i jeżeli jest to go użyć
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                // Looks for an existing usage row of this instance whose Guid id is the currency
                // id; the IN list holds a single parameter, so it acts as equality. Reusing the
                // row keeps one usage entry per currency per instance.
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
                cmd.Parameters.AddWithValue("@p__linq__0", this._instancjaId);
                cmd.Parameters.AddWithValue("@p__linq__1", walutaId);

                int? uzyciaKartotekWalutaId = (int?)cmd.ExecuteScalar();

                if (uzyciaKartotekWalutaId == null)
                {

                    cmd = conn.CreateCommand();
                    cmd.Transaction = trans;
                    // The new row stores walutaId both as IdWInstancjiGuid and as Waluta_Id and
                    // sets Instancja_Id, which is exactly what the lookup above tests, so the next
                    // statement in the same currency reuses it.
                    cmd.CommandText = @"
insert [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania]([IdWInstancjiInt32], [IdWInstancjiGuid], [StanowiskoKasowe_Id], [FormaPlatnosci_Id], [AdresHistoria_Id], [PodmiotHistoria_Id], [Waluta_Id], [Magazyn_Id], [Instancja_Id], [StawkaVat_Id], [Kasa_Id], [RodzajOperacjiKasowej_Id], [MiejsceSprzedazy_Id], [RachunekBankowy_Id], [KategoriaDokumentu_Id], [FunduszPromocji_Id], [JednostkaOrganizacyjna_Id], [Grupa_Id], [PodtypRozrachunku_Id], [RodzajOperacjiBankowej_Id], [GrupaAsortymentu_Id])
values (null, @0, null, null, null, null, @1, null, @2, null, null, null, null, null, null, null, null, null, null, null, null)

select [Id]
from [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania]
where @@ROWCOUNT > 0 and [Id] = scope_identity()
";

                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@0", walutaId);
                    cmd.Parameters.AddWithValue("@1", walutaId);
                    cmd.Parameters.AddWithValue("@2", this._instancjaId);

                    uzyciaKartotekWalutaId = (int?)cmd.ExecuteScalar();
                }
                
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                // Runs on both the found and the inserted path and links the document Nr to the
                // currency usage row.
                cmd.CommandText = @"
INSERT INTO [ModelDanychContainer].[DokumentDoKsiegowaniaUzycieWDokumencieDoKsiegowania]
           ([DokumentyDoKsiegowania_Nr]
           ,[UzyciaKartotek_Id])
     VALUES
           (@DokumentyDoKsiegowania_Nr
           ,@UzyciaKartotek_Id)

";
                cmd.Parameters.AddWithValue("@DokumentyDoKsiegowania_Nr", dokumentDoKsiegowaniaNr);
                cmd.Parameters.AddWithValue("@UzyciaKartotek_Id", uzyciaKartotekWalutaId);
                cmd.ExecuteNonQuery();


#endregion

                #region  [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania]

                //sprawdzić czy jest wpis dla konta driekcyjnego - i jeżeli jest to go użyć
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                // Same find-or-create step for the bank account, keyed on IdWInstancjiInt32 equal
                // to rachunekId with RachunekBankowy_Id present.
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
                cmd.Parameters.AddWithValue("@p__linq__0", this._instancjaId);
                cmd.Parameters.AddWithValue("@p__linq__1", rachunekId);

                int? uzyciaKartotekRachunekId = (int?)cmd.ExecuteScalar();

                if (uzyciaKartotekRachunekId == null)
                {

                    cmd = conn.CreateCommand();
                    cmd.Transaction = trans;
                    // The account id goes both to IdWInstancjiInt32 and RachunekBankowy_Id,
                    // matching the lookup's conditions so later calls for this account find the
                    // row.
                    cmd.CommandText = @"
insert [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania]([IdWInstancjiInt32], [IdWInstancjiGuid], [StanowiskoKasowe_Id], [FormaPlatnosci_Id], [AdresHistoria_Id], [PodmiotHistoria_Id], [Waluta_Id], [Magazyn_Id], [Instancja_Id], [StawkaVat_Id], [Kasa_Id], [RodzajOperacjiKasowej_Id], [MiejsceSprzedazy_Id], [RachunekBankowy_Id], [KategoriaDokumentu_Id], [FunduszPromocji_Id], [JednostkaOrganizacyjna_Id], [Grupa_Id], [PodtypRozrachunku_Id], [RodzajOperacjiBankowej_Id], [GrupaAsortymentu_Id])
values (@0, null, null, null, null, null, null, null, @1, null, null, null, null, @2, null, null, null, null, null, null, null)

select [Id]
from [ModelDanychContainer].[UzyciaWDokumencieDoKsiegowania]
where @@ROWCOUNT > 0 and [Id] = scope_identity()
";

                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@0", rachunekId);
                    cmd.Parameters.AddWithValue("@1", this._instancjaId);
                    cmd.Parameters.AddWithValue("@2", rachunekId);

                    // A SqlException here is first shown to the user with the account id and then
                    // rethrown with a bare throw, which keeps the original exception and stack for
                    // the caller.
                    try
                    {
                        uzyciaKartotekRachunekId = (int?)cmd.ExecuteScalar();
                    }
                    catch (SqlException)
                    {
                        MsgBox($"Wystąpił problem z użyciem identyfikatora rachunku ({rachunekId}) we wpisie dla wyciągu.");
                        throw;
                    }

                    
                }

                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                // Links the document Nr to the bank-account usage row, so each new document ends
                // with two link rows: currency and account.
                cmd.CommandText = @"
INSERT INTO [ModelDanychContainer].[DokumentDoKsiegowaniaUzycieWDokumencieDoKsiegowania]
           ([DokumentyDoKsiegowania_Nr]
           ,[UzyciaKartotek_Id])
     VALUES
           (@DokumentyDoKsiegowania_Nr
           ,@UzyciaKartotek_Id)

";
                cmd.Parameters.AddWithValue("@DokumentyDoKsiegowania_Nr", dokumentDoKsiegowaniaNr);
                cmd.Parameters.AddWithValue("@UzyciaKartotek_Id", uzyciaKartotekRachunekId);
                cmd.ExecuteNonQuery();


                #endregion

                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                // The XML row reuses the document Nr as its Id, giving one XML row per document;
                // the size -1 parameters map to the max-length nvarchar and varbinary types.
                cmd.CommandText = @"
INSERT INTO [ModelDanychContainer].[DokumentyDoKsiegowaniaXML]
([Id], [XML], [XMLSkompresowany], [StatusKompresji])
values 
(@Id, @XML, @XMLSkompresowany, @StatusKompresji)

";

                cmd.Parameters.AddWithValue("@Id", dokumentDoKsiegowaniaNr);
                cmd.Parameters.Add("@XML", System.Data.SqlDbType.NVarChar, -1).Value = "";
                cmd.Parameters.Add("@XMLSkompresowany", System.Data.SqlDbType.VarBinary, -1).Value = DBNull.Value;
                cmd.Parameters.AddWithValue("@StatusKompresji", 1);
                cmd.ExecuteNonQuery();
                #region naglowek - osobne polecenie - zależy nam na identyfikatorze

                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                // A second header, distinct from the document's, whose Id goes to
                // Wyciagi.Naglowek_Id; the timestamp is taken again so it reflects this moment.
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

                dateTimeOffsetNow = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Utc);

                cmd.Parameters.AddWithValue("@0", dateTimeOffsetNow);
                cmd.Parameters.AddWithValue("@1", operatorId);
                cmd.Parameters.AddWithValue("@2", operatorNazwa);
                cmd.Parameters.AddWithValue("@3", operatorId);
                cmd.Parameters.AddWithValue("@4", operatorNazwa);
                cmd.Parameters.AddWithValue("@5", dateTimeOffsetNow);
                cmd.Parameters.AddWithValue("@6", operatorId);
                cmd.Parameters.AddWithValue("@7", operatorNazwa);

                int naglowekDokumentuId = (int)cmd.ExecuteScalar();

                #endregion naglowek


                #region OpisyKsiegoweElementowDokumentow

                // Stays null unless the full mode branch runs, in which case the statement row
                // gets DBNull for OpisKsiegowy_Id.
                int? opisKsiegowyDokumentuId = null;
                //tylko w zależności od ustawienia opisu - tylko dla TrybuObslugiKsiegowej.Pelny
                if (_tryb == TrybObslugiKsiegowej.Pelny)
                {
                    //wymagane do dodania opisu

                    #region WartosciPolWlasnychOpisowKsiegowych

                    cmd = conn.CreateCommand();
                    cmd.Transaction = trans;
                    cmd.CommandType = CommandType.Text;
                    // Inserts an all-default row only to obtain an identity that the description
                    // row requires in WartosciPolWlasnych_Id.
                    cmd.CommandText = @"
insert [ModelDanychContainer].[WartosciPolWlasnychOpisowKsiegowych]
default values

select [Id]
from [ModelDanychContainer].[WartosciPolWlasnychOpisowKsiegowych]
where @@ROWCOUNT > 0 and [Id] = scope_identity()
";

                    int? WartosciPolWlasnychOpisowKsiegowychId = (int?)cmd.ExecuteScalar();

                    #endregion WartosciPolWlasnychOpisowKsiegowych

                    #region OpisyKsiegoweElementowDokumentow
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

                    //INSERT bo nie ma jeszcze identyfikatora
                    cmd.Parameters.AddWithValue("@0", TrybObslugiKsiegowejTypDokumentu.WyciagBankowy);
                    // Dokument_Nr and DokumentDoKsiegowania_Nr both point at the same document Nr
                    // created above, and the category is left empty as DBNull.
                    cmd.Parameters.AddWithValue("@1", "");
                    cmd.Parameters.AddWithValue("@2", DBNull.Value);
                    cmd.Parameters.AddWithValue("@3", dokumentDoKsiegowaniaNr);
                    cmd.Parameters.AddWithValue("@4", WartosciPolWlasnychOpisowKsiegowychId);
                    cmd.Parameters.AddWithValue("@5", 0);
                    cmd.Parameters.AddWithValue("@6", dokumentDoKsiegowaniaNr);

                    opisKsiegowyDokumentuId = (int?)cmd.ExecuteScalar();

                    #endregion OpisyKsiegoweElementowDokumentow
                }


                #endregion OpisyKsiegoweElementowDokumentow

                #region Wyciagi INSERT
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                // SELECT SCOPE_IDENTITY() returns a numeric value, which comes back as decimal, so
                // the result is read with Convert.ToInt32 rather than an int cast.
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

                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddWithValue("@Numer", numerUnikalny);
                cmd.Parameters.AddWithValue("@SaldoPoczatkowe", 0.0m);
                cmd.Parameters.AddWithValue("@SaldoKoncowe", 0.0m);
                cmd.Parameters.AddWithValue("@Data", dtWyciagu.Date);
                // The period always ends on the statement day; type 1 starts it on the first of
                // that month, e.g. a statement on the 17th covers the 1st to the 17th, while type
                // 0 and any other value give a one-day period.
                if (this.NotifySettings.BankStatementType == 0)
                {
                    cmd.Parameters.AddWithValue("@Okres_DataPoczatkowa", dtWyciagu.Date);
                }
                else if(this.NotifySettings.BankStatementType == 1)
                {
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
                cmd.Parameters.AddWithValue("@ProgramZrodlowy", this.NotifySettings.ImportProgram+1); //+1 dla programu subiekt nexo wg nowych wartości z 2019.2.1.848
                cmd.Parameters.AddWithValue("@Rachunek_Id", rachunekId);
                cmd.Parameters.AddWithValue("@DokumentDoKsiegowania_Nr", dokumentDoKsiegowaniaNr);
                // Set only in full mode; otherwise DBNull is written.
                if(opisKsiegowyDokumentuId != null)
                {
                    cmd.Parameters.AddWithValue("@OpisKsiegowy_Id", opisKsiegowyDokumentuId.Value);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@OpisKsiegowy_Id", DBNull.Value);
                }

                cmd.Parameters.AddWithValue("@Naglowek_Id", naglowekDokumentuId);

                // This new Id replaces the -1 marker and is what the method returns.
                wyciagId = Convert.ToInt32(cmd.ExecuteScalar());
                #endregion
            }
            #endregion

            return wyciagId;
        }

        /// <summary>
        /// Exact, case-sensitive match on the setting text; null or any other text falls to the
        /// default, NiePodlegaKsiegowaniu.
        /// </summary>
        private StatusKsiegowy GetStatusKsiegowyNotifySetting(string statusKiegowySetting)
        {
            switch (statusKiegowySetting)
            {
                case "Brak":
                    return StatusKsiegowy.Brak;
                case "Opisany":
                    return StatusKsiegowy.Opisany;
                case "Nieopisany":
                    return StatusKsiegowy.Nieopisany;
                default:
                    return StatusKsiegowy.NiePodlegaKsiegowaniu;
            }
        }

        /// <summary>
        /// Only the exact string "Pełny", with the Polish letter, selects Pelny; null, other
        /// spellings or any other value give Brak.
        /// </summary>
        private TrybObslugiKsiegowej GetTrybObslugiKsiegowejNotifySetting()
        {
            string tryb = this.NotifySettings.TrybObslugiKsiegowej;
            if (tryb == "Pełny")
            {
                return TrybObslugiKsiegowej.Pelny;
            }
            else
                return TrybObslugiKsiegowej.Brak;
        }
    }
}
