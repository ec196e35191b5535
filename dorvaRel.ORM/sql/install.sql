-- dorvaRel database install script: schema (tables of the EF model dorvaRel.ssdl), then seed rows.
-- <DBO> is replaced by the schema name; batches are separated by lines starting with GO.

CREATE TABLE [<DBO>].[Kontrahent] (
    [Id] int IDENTITY(1,1) NOT NULL,
    [Kod] nvarchar(max) NULL,
    [Nip] nvarchar(max) NULL,
    [NipEU] nvarchar(max) NULL,
    [Regon] nvarchar(max) NULL,
    [Pesel] nvarchar(max) NULL,
    [Nazwa] nvarchar(max) NULL,
    [Komentarz] nvarchar(max) NULL,
    [CzyOdbiorca] bit NULL,
    [CzyDostawca] bit NULL,
    [NazwaSkrocona] nvarchar(max) NULL,
    [TypKontrahentaId] int NULL,
    [PodatnikVATCzynny] bit NULL,
    [ZgodaPrzetwarzanieDanychOs] bit NULL,
    [ZgodaPrzetwarzanieDanychOsMarketing] bit NULL,
    [ZgodaOtrzymywanieInfoHandlowejDrogaElektroniczna] bit NULL,
    [NrEORI] nvarchar(max) NULL,
    [Imie] nvarchar(max) NULL,
    [Nazwisko] nvarchar(max) NULL,
    [RachunekBankowy] nvarchar(max) NULL,
    [RachunkiBankowe] nvarchar(max) NULL,
    CONSTRAINT [PK_Kontrahent] PRIMARY KEY ([Id])
);

CREATE TABLE [<DBO>].[Adres] (
    [Id] int IDENTITY(1,1) NOT NULL,
    [Miejscowosc] nvarchar(max) NULL,
    [KodPocztowy] nvarchar(max) NULL,
    [Poczta] nvarchar(max) NULL,
    [Ulica] nvarchar(max) NULL,
    [NrDomu] nvarchar(max) NULL,
    [NrLokalu] nvarchar(max) NULL,
    [PanstwoId] int NULL,
    [Wojewodztwo] nvarchar(max) NULL,
    [Powiat] nvarchar(max) NULL,
    [Gmina] nvarchar(max) NULL,
    [Uproszczony] bit NOT NULL,
    [AdresUprLinia1] nvarchar(max) NULL,
    [AdresUprLinia2] nvarchar(max) NULL,
    CONSTRAINT [PK_Adres] PRIMARY KEY ([Id])
);

CREATE TABLE [<DBO>].[KontrahentAdres] (
    [Id] int IDENTITY(1,1) NOT NULL,
    [KontrahentId] int NOT NULL,
    [AdresId] int NOT NULL,
    [TypAdresuId] int NOT NULL,
    CONSTRAINT [PK_KontrahentAdres] PRIMARY KEY ([Id])
);

CREATE TABLE [<DBO>].[Slownik] (
    [Id] int IDENTITY(1,1) NOT NULL,
    [Kod] nvarchar(max) NULL,
    [Wartosc] nvarchar(max) NULL,
    [CzyUsuwalny] bit NOT NULL,
    [CzyEdytowalny] bit NOT NULL,
    [CzyEdytowalnyKod] bit NOT NULL,
    [SlownikNaglowekId] int NOT NULL,
    [Powiazanie] nvarchar(max) NULL,
    [CzyEdytowalnePowiazanie] bit NOT NULL,
    [Pozycja] int NULL,
    CONSTRAINT [PK_Slownik] PRIMARY KEY ([Id])
);

CREATE TABLE [<DBO>].[ZapisKsiegowy] (
    [Id] int IDENTITY(1,1) NOT NULL,
    [Lp] int NOT NULL,
    [DataZdarzenia] datetime NOT NULL,
    [DataZapisu] datetime NOT NULL,
    [NumerDowoduKsiegowego] nvarchar(max) NULL,
    [KontrahentId] int NULL,
    [KontrahentAdresId] int NULL,
    [RodzajOperacjiGospodarczejId] int NULL,
    [Opis] nvarchar(max) NULL,
    [Uwagi] nvarchar(max) NULL,
    [KontrahentNazwa] nvarchar(max) NULL,
    [DokumentPowiazanyId] int NULL,
    [KontrahentNIP] nvarchar(max) NULL,
    [KontrahentNIPEU] nvarchar(max) NULL,
    [NumerKSeF] nvarchar(max) NULL,
    CONSTRAINT [PK_ZapisKsiegowy] PRIMARY KEY ([Id])
);

CREATE TABLE [<DBO>].[ZapisKsiegowyKPiR] (
    [Id] int IDENTITY(1,1) NOT NULL,
    [ZapisKsiegowyId] int NOT NULL,
    [PrzychodSprzedazTowarowIUslug] decimal(19, 4) NOT NULL,
    [PrzychodPozostale] decimal(19, 4) NOT NULL,
    [PrzychodRazem] decimal(19, 4) NOT NULL,
    [ZakupyTowarow] decimal(19, 4) NOT NULL,
    [ZakupyKosztyUboczne] decimal(19, 4) NOT NULL,
    [WydatkiWynagrodzenia] decimal(19, 4) NOT NULL,
    [WydatkiPozostale] decimal(19, 4) NOT NULL,
    [WydatkiRazem] decimal(19, 4) NOT NULL,
    [Inne] decimal(19, 4) NOT NULL,
    [KosztyDzialalnosciBR] decimal(19, 4) NOT NULL,
    [KosztyDzialalnosciBROpis] nvarchar(max) NULL,
    CONSTRAINT [PK_ZapisKsiegowyKPiR] PRIMARY KEY ([Id])
);

CREATE TABLE [<DBO>].[AccountGroup] (
    [accountGroupId] int IDENTITY(1,1) NOT NULL,
    [accountGroupName] nvarchar(max) NULL,
    CONSTRAINT [PK_AccountGroup] PRIMARY KEY ([accountGroupId])
);

CREATE TABLE [<DBO>].[TransactionGroup] (
    [transactionGroupId] int IDENTITY(1,1) NOT NULL,
    [transactionGroupName] nvarchar(max) NULL,
    CONSTRAINT [PK_TransactionGroup] PRIMARY KEY ([transactionGroupId])
);

CREATE TABLE [<DBO>].[TransactionStatus] (
    [transactionStatusId] int IDENTITY(1,1) NOT NULL,
    [transactionStatusName] nvarchar(max) NULL,
    CONSTRAINT [PK_TransactionStatus] PRIMARY KEY ([transactionStatusId])
);

CREATE TABLE [<DBO>].[SlownikNaglowek] (
    [Id] int IDENTITY(1,1) NOT NULL,
    [Kod] nvarchar(max) NULL,
    [Nazwa] nvarchar(max) NULL,
    [CzySystemowy] bit NOT NULL,
    [CzyRozszerzalny] bit NOT NULL,
    CONSTRAINT [PK_SlownikNaglowek] PRIMARY KEY ([Id])
);

CREATE TABLE [<DBO>].[SystemHistoriaEncji] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [Tabela] nvarchar(max) NULL,
    [EncjaId] int NOT NULL,
    [Kolumna] nvarchar(max) NULL,
    [WartoscAktualna] nvarchar(max) NULL,
    [WartoscPoprzednia] nvarchar(max) NULL,
    [DataUtworzeniaWpisu] datetime NULL,
    [DataModyfikacjiWpisu] datetime NULL,
    [Uzytkownik] nvarchar(max) NULL,
    [DataSystemowa] datetime NOT NULL,
    CONSTRAINT [PK_SystemHistoriaEncji] PRIMARY KEY ([Id])
);

CREATE TABLE [<DBO>].[SystemVersion] (
    [systemVersionId] int IDENTITY(1,1) NOT NULL,
    [systemVersionNumer] bigint NULL,
    [systemVersionData] datetime NULL,
    CONSTRAINT [PK_SystemVersion] PRIMARY KEY ([systemVersionId])
);

CREATE TABLE [<DBO>].[Asortyment] (
    [Id] int IDENTITY(1,1) NOT NULL,
    [Symbol] nvarchar(max) NULL,
    [Nazwa] nvarchar(max) NULL,
    [Opis] nvarchar(max) NULL,
    [PKWiU] nvarchar(max) NULL,
    [JednostkaMiaryId] int NULL,
    [StawkaVatSprzedazId] int NULL,
    [StawkaVatKupnoId] int NULL,
    [RodzajId] int NULL,
    [GrupaId] int NULL,
    [Niemagazynowany] bit NOT NULL,
    [Nielimitowany] bit NOT NULL,
    CONSTRAINT [PK_Asortyment] PRIMARY KEY ([Id])
);

CREATE TABLE [<DBO>].[Dokument] (
    [Id] int IDENTITY(1,1) NOT NULL,
    [TypDokumentuId] int NOT NULL,
    [TytulDokumentu] nvarchar(max) NULL,
    [NumerWewnetrznyPrefix] nvarchar(max) NULL,
    [NumerWewnetrznyNumer] nvarchar(max) NULL,
    [NumerWewnetrznySuffix] nvarchar(max) NULL,
    [NumerWewnetrzny] nvarchar(max) NULL,
    [NumerZewnetrzny] nvarchar(max) NULL,
    [DataOperacjiGospodarczej] datetime NULL,
    [DataWystawieniaDokumentu] datetime NULL,
    [MiejsceWystawieniaDokumentu] nvarchar(max) NULL,
    [KontrahentId] int NULL,
    [KontrahentAdresId] int NULL,
    [Odebral] nvarchar(max) NULL,
    [Wystawil] nvarchar(max) NULL,
    [RodzajOperacjiGospodarczejId] int NULL,
    [Uwagi] nvarchar(max) NULL,
    [WartoscNetto] decimal(19, 4) NOT NULL,
    [WartoscBrutto] decimal(19, 4) NOT NULL,
    [KontrahentaNazwa] nvarchar(max) NULL,
    [KontrahentNip] nvarchar(max) NULL,
    [TerminPlatnosci] datetime NULL,
    [Zaplacono] bit NOT NULL,
    [ZaplaconoKwota] decimal(19, 4) NULL,
    [FormaPlatnosciId] int NULL,
    [AdnotacjaPrawna] nvarchar(max) NULL,
    [SprzedawcaId] int NULL,
    [NabywcaId] int NULL,
    [OznaczenieFakturyId] int NULL,
    [KontrahentNipEU] nvarchar(max) NULL,
    [DokumentKorygowanyId] int NULL,
    [PrzyczynaKorekty] nvarchar(max) NULL,
    [DokumentKorygowanyNumer] nvarchar(max) NULL,
    [DokumentPowiazanyId] int NULL,
    [SkutekMagazynowy] bit NOT NULL,
    [KontrahentNipTyp] nvarchar(max) NULL,
    [NiePodlegaKsiegowaniu] bit NULL,
    [KsiegujNaPozycji] int NULL,
    [MetodaKasowa] bit NOT NULL,
    [MPP] bit NOT NULL,
    [DataZaplaty] datetime NULL,
    [OdwrotneObciazenie] bit NOT NULL,
    [Samofakturowanie] bit NOT NULL,
    [ProceduraMarzy] nvarchar(max) NULL,
    [ZwolnienieVAT] bit NOT NULL,
    [DaneFirmyId] int NULL,
    [WalutaSymbol] nvarchar(max) NULL,
    [KontrahentImie] nvarchar(max) NULL,
    [KontrahentNazwisko] nvarchar(max) NULL,
    [DokumentKorygowanyDataWystawienia] datetime NULL,
    [NumerKSeF] nvarchar(max) NULL,
    [DokumentKorygowanyNumerKSeF] nvarchar(max) NULL,
    [LiczOdCenBrutto] bit NULL,
    [NieOdliczajVAT] bit NULL,
    [KontrahentRola] nvarchar(max) NULL,
    [ObrazXMLKSeF] nvarchar(max) NULL,
    [StatusKSeF] nvarchar(max) NULL,
    [NumerRefSesjiKSeF] nvarchar(max) NULL,
    [HashObrazuXMLKSeF] nvarchar(max) NULL,
    [NumerRefDokKSeF] nvarchar(max) NULL,
    [SrodowiskoKSeF] nvarchar(max) NULL,
    [HashBlednegoObrazuXMLKSeF] nvarchar(max) NULL,
    [TrybOfflineKSeF] bit NULL,
    [ImportKSeF] bit NOT NULL,
    CONSTRAINT [PK_Dokument] PRIMARY KEY ([Id])
);

CREATE TABLE [<DBO>].[DokumentPozycja] (
    [Id] int IDENTITY(1,1) NOT NULL,
    [DokumentId] int NOT NULL,
    [Nazwa] nvarchar(max) NULL,
    [PKWIU] nvarchar(max) NULL,
    [JednostkaMiary] nvarchar(max) NULL,
    [Ilosc] decimal(19, 4) NOT NULL,
    [CenaNetto] decimal(19, 4) NOT NULL,
    [WartoscNetto] decimal(19, 4) NOT NULL,
    [StawkaVat] decimal(19, 4) NULL,
    [CenaBrutto] decimal(19, 4) NOT NULL,
    [WartoscBrutto] decimal(19, 4) NOT NULL,
    [AsortymentId] int NULL,
    [JednostkaMiaryId] int NULL,
    [StawkaVatId] int NULL,
    [DokumentPozycjaKorygowanaId] int NULL,
    [MagazynZrodlowyId] int NULL,
    [CenaNabycia] decimal(19, 4) NOT NULL,
    CONSTRAINT [PK_DokumentPozycja] PRIMARY KEY ([Id])
);

CREATE TABLE [<DBO>].[KontrahentKontakt] (
    [Id] int IDENTITY(1,1) NOT NULL,
    [TypKontaktuId] int NOT NULL,
    [Wartosc] nvarchar(max) NULL,
    [CzyGlowny] bit NOT NULL,
    [KontahentId] int NOT NULL,
    CONSTRAINT [PK_KontrahentKontakt] PRIMARY KEY ([Id])
);

CREATE TABLE [<DBO>].[Cennik] (
    [Id] int IDENTITY(1,1) NOT NULL,
    [AsortymentId] int NOT NULL,
    [RodzajCennikaId] int NOT NULL,
    [JednostkaMiaryId] int NOT NULL,
    [CenaNetto] decimal(19, 4) NOT NULL,
    [CenaBrutto] decimal(19, 4) NOT NULL,
    [DataAktualizacji] datetime NOT NULL,
    CONSTRAINT [PK_Cennik] PRIMARY KEY ([Id])
);

CREATE TABLE [<DBO>].[Transaction] (
    [transactionId] int IDENTITY(1,1) NOT NULL,
    [transactionAccountId] int NOT NULL,
    [transactionRefNumber] nvarchar(max) NULL,
    [transactionOperationDate] datetime NOT NULL,
    [transactionBookingDate] datetime NOT NULL,
    [transactionAmount] decimal(19, 4) NOT NULL,
    [transactionBalance] decimal(19, 4) NOT NULL,
    [transactionGroupId] int NULL,
    [transactionStatusId] int NULL,
    [transactionType] nvarchar(max) NULL,
    [transactionDescription] nvarchar(max) NULL,
    [transactionNote] nvarchar(max) NULL,
    [transactionHash] nvarchar(max) NULL,
    [transactionSortOrder] int NOT NULL,
    [timeStamp] rowversion NOT NULL,
    [createdOn] datetime NULL,
    [modifiedOn] datetime NULL,
    [transactionBookingDateOrder] int NOT NULL,
    [transactionPartnerName] nvarchar(max) NULL,
    [transactionPaymentDetails] nvarchar(max) NULL,
    [transactionPartnerAccountNo] nvarchar(max) NULL,
    CONSTRAINT [PK_Transaction] PRIMARY KEY ([transactionId])
);

CREATE TABLE [<DBO>].[Account] (
    [accountId] int IDENTITY(1,1) NOT NULL,
    [accountName] nvarchar(max) NULL,
    [accountNumber] nvarchar(max) NULL,
    [accountProviderId] int NULL,
    [accountGroupId] int NULL,
    [accountBalance] decimal(19, 4) NOT NULL,
    [accountAvailableFunds] decimal(19, 4) NOT NULL,
    [accountPrevBalance] decimal(19, 4) NOT NULL,
    [accountPrevAvailableFunds] decimal(19, 4) NOT NULL,
    [timeStamp] rowversion NOT NULL,
    [createdOn] datetime NULL,
    [modifiedOn] datetime NULL,
    [accountCurrency] nvarchar(max) NULL,
    [accountIsClosed] bit NOT NULL,
    CONSTRAINT [PK_Account] PRIMARY KEY ([accountId])
);

CREATE TABLE [<DBO>].[TransactionFilter] (
    [transactionFilterId] int IDENTITY(1,1) NOT NULL,
    [transactionFilterName] nvarchar(max) NULL,
    [transactionFilterValue] nvarchar(max) NULL,
    [securityUserId] int NOT NULL,
    [transactionFilterShared] bit NOT NULL,
    [transactionFilterEmbeded] bit NOT NULL,
    CONSTRAINT [PK_TransactionFilter] PRIMARY KEY ([transactionFilterId])
);

CREATE TABLE [<DBO>].[AccountProvider] (
    [accountProviderId] int NOT NULL,
    [accountProviderName] nvarchar(max) NULL,
    CONSTRAINT [PK_AccountProvider] PRIMARY KEY ([accountProviderId])
);

CREATE TABLE [<DBO>].[AccountSettings] (
    [accountSettingsId] int IDENTITY(1,1) NOT NULL,
    [accountSettingsMonitored] bit NOT NULL,
    [accountSettingsMonitoredInterval] int NOT NULL,
    [accountSettingsLogin] nvarchar(max) NULL,
    [accountSettingsPassword] nvarchar(max) NULL,
    [accountSettingsAutoDownloadTransactions] bit NOT NULL,
    [accountSettingsToken] nvarchar(max) NULL,
    [accountSettingsNoToken] bit NULL,
    [accountSettingsUserContext] nvarchar(max) NULL,
    [accountSettingsNotChecked] bit NOT NULL,
    [accountId] int NOT NULL,
    [securityUserId] int NULL,
    [accountSettingsCustom] nvarchar(max) NULL,
    CONSTRAINT [PK_AccountSettings] PRIMARY KEY ([accountSettingsId])
);

CREATE TABLE [<DBO>].[SecurityUserAccount] (
    [securityUserAccountId] int IDENTITY(1,1) NOT NULL,
    [accountId] int NOT NULL,
    [securityUserId] int NULL,
    CONSTRAINT [PK_SecurityUserAccount] PRIMARY KEY ([securityUserAccountId])
);

CREATE TABLE [<DBO>].[SecurityPrivilege] (
    [securityPrivilegeId] uniqueidentifier NOT NULL,
    [securityPrivilegeName] nvarchar(max) NULL,
    [securityPrivilegeGroup] nvarchar(max) NULL,
    [securityPrivilegePart] nvarchar(max) NULL,
    [securityPrivilegeSortOrder] int NOT NULL,
    CONSTRAINT [PK_SecurityPrivilege] PRIMARY KEY ([securityPrivilegeId])
);

CREATE TABLE [<DBO>].[SecurityUser] (
    [securityUserId] int IDENTITY(1,1) NOT NULL,
    [securityUserName] nvarchar(max) NULL,
    [securityUserPassword] nvarchar(max) NULL,
    CONSTRAINT [PK_SecurityUser] PRIMARY KEY ([securityUserId])
);

CREATE TABLE [<DBO>].[SecurityUserPrivilege] (
    [securityUserPrivilegeId] int IDENTITY(1,1) NOT NULL,
    [securityPrivilegeId] uniqueidentifier NOT NULL,
    [securityUserId] int NOT NULL,
    CONSTRAINT [PK_SecurityUserPrivilege] PRIMARY KEY ([securityUserPrivilegeId])
);

CREATE TABLE [<DBO>].[SystemSetting] (
    [systemSettingId] uniqueidentifier NOT NULL,
    [systemSettingType] nvarchar(max) NULL,
    [systemSettingName] nvarchar(max) NULL,
    [systemSettingValue] varbinary(max) NULL,
    [securityUserId] int NULL,
    [encrypted] bit NOT NULL,
    CONSTRAINT [PK_SystemSetting] PRIMARY KEY ([systemSettingId])
);

CREATE TABLE [<DBO>].[AccountPlugin] (
    [accountPluginId] uniqueidentifier NOT NULL,
    [accountId] int NOT NULL,
    [securityUserId] int NULL,
    [accountPluginType] nvarchar(max) NULL,
    [accountPluginData] varbinary(max) NULL,
    CONSTRAINT [PK_AccountPlugin] PRIMARY KEY ([accountPluginId])
);

CREATE TABLE [<DBO>].[TransactionPluginExportHistory] (
    [transactionPluginExportHistoryId] int IDENTITY(1,1) NOT NULL,
    [accountPluginId] uniqueidentifier NOT NULL,
    [transactionId] int NOT NULL,
    [exportDate] datetime NOT NULL,
    CONSTRAINT [PK_TransactionPluginExportHistory] PRIMARY KEY ([transactionPluginExportHistoryId])
);

CREATE TABLE [<DBO>].[RejestrVAT] (
    [Id] int IDENTITY(1,1) NOT NULL,
    [Lp] int NOT NULL,
    [NumerDokumentu] nvarchar(max) NULL,
    [DataObowiazkuPodatkowego] datetime NULL,
    [DataWystawieniaDokumentu] datetime NULL,
    [DataOtrzymaniaDokumentu] datetime NULL,
    [DataZapisu] datetime NOT NULL,
    [KontrahentNazwa] nvarchar(max) NULL,
    [KontrahentId] int NULL,
    [KontrahentAdresId] int NULL,
    [KontrahentNIP] nvarchar(max) NULL,
    [TypRejestru] nvarchar(max) NULL,
    [PrzedmiotOpodatkowaniaId] int NULL,
    [KontrahentNIPEU] nvarchar(max) NULL,
    [DokumentPowiazanyId] int NULL,
    [TypDokumentu] nvarchar(max) NULL,
    [GTUAtrybuty] nvarchar(max) NULL,
    [MetodaKasowa] bit NULL,
    [MPP] bit NULL,
    [ProceduraAtrybuty] nvarchar(max) NULL,
    [VATMarzaBrutto] bit NULL,
    [ImportPodatekNaliczony] bit NULL,
    [KorektaPodstawyOpodt] bit NULL,
    [DataOperacjiGospodarczej] datetime NULL,
    [KorektaPOTerminPlatnosci] datetime NULL,
    [KorektaPODataZaplaty] datetime NULL,
    [NumerKSeF] nvarchar(max) NULL,
    CONSTRAINT [PK_RejestrVAT] PRIMARY KEY ([Id])
);

CREATE TABLE [<DBO>].[RejestrVATPozycja] (
    [Id] int IDENTITY(1,1) NOT NULL,
    [RejestrVATId] int NOT NULL,
    [KwotaNetto] decimal(19, 4) NOT NULL,
    [StawkaVatId] int NULL,
    [StawkaVat] decimal(19, 4) NULL,
    [PodatekVat] decimal(19, 4) NOT NULL,
    [KwotaBrutto] decimal(19, 4) NOT NULL,
    [PrzedmiotOpodatkowaniaOpis] nvarchar(max) NULL,
    CONSTRAINT [PK_RejestrVATPozycja] PRIMARY KEY ([Id])
);

CREATE TABLE [<DBO>].[ZapisKsiegowyEwPrzychodow] (
    [Id] int IDENTITY(1,1) NOT NULL,
    [ZapisKsiegowyId] int NOT NULL,
    [PrzychodStawka20_00] decimal(19, 4) NOT NULL,
    [PrzychodStawka17_00] decimal(19, 4) NOT NULL,
    [PrzychodStawka8_50] decimal(19, 4) NOT NULL,
    [PrzychodStawka5_50] decimal(19, 4) NOT NULL,
    [PrzychodStawka3_00] decimal(19, 4) NOT NULL,
    [PrzychodStawka10_00] decimal(19, 4) NOT NULL,
    [PrzychodStawka15_00] decimal(19, 4) NOT NULL,
    [PrzychodStawka12_50] decimal(19, 4) NOT NULL,
    [PrzychodStawka14_00] decimal(19, 4) NOT NULL,
    [PrzychodStawka12_00] decimal(19, 4) NOT NULL,
    CONSTRAINT [PK_ZapisKsiegowyEwPrzychodow] PRIMARY KEY ([Id])
);

CREATE TABLE [<DBO>].[StanMagazynowy] (
    [Id] int IDENTITY(1,1) NOT NULL,
    [MagazynId] int NOT NULL,
    [AsortymentId] int NOT NULL,
    [Stan] decimal(19, 4) NOT NULL,
    CONSTRAINT [PK_StanMagazynowy] PRIMARY KEY ([Id])
);

CREATE TABLE [<DBO>].[AtrybutEncji] (
    [Id] int IDENTITY(1,1) NOT NULL,
    [TypEncji] nvarchar(max) NULL,
    [EncjaId] int NOT NULL,
    [TypAtrybutuId] int NOT NULL,
    [Wartosc] nvarchar(max) NULL,
    CONSTRAINT [PK_AtrybutEncji] PRIMARY KEY ([Id])
);

CREATE TABLE [<DBO>].[Rozrachunek] (
    [Id] int IDENTITY(1,1) NOT NULL,
    [RodzajRozrachunku] nvarchar(max) NULL,
    [KontrahentId] int NULL,
    [Kwota] decimal(19, 4) NOT NULL,
    [KwotaVAT] decimal(19, 4) NOT NULL,
    [DataRozrachunku] datetime NOT NULL,
    [TerminPlatnosci] datetime NULL,
    [NumerDokumentuRozrachunku] nvarchar(max) NULL,
    [DokumentRozrachunkuId] int NULL,
    [KwotaPozostala] decimal(19, 4) NOT NULL,
    [KwotaVATPozostala] decimal(19, 4) NOT NULL,
    [KwotaRozliczona] decimal(19, 4) NOT NULL,
    [KwotaVATRozliczona] decimal(19, 4) NOT NULL,
    CONSTRAINT [PK_Rozrachunek] PRIMARY KEY ([Id])
);

CREATE TABLE [<DBO>].[Rozliczenie] (
    [Id] int IDENTITY(1,1) NOT NULL,
    [RodzajRozliczenia] nvarchar(max) NULL,
    [KontrahentId] int NULL,
    [KwotaPozostala] decimal(19, 4) NOT NULL,
    [KwotaVATPozostala] decimal(19, 4) NOT NULL,
    [KwotaRozliczona] decimal(19, 4) NOT NULL,
    [KwotaVATRozliczona] decimal(19, 4) NOT NULL,
    [DataRozliczenia] datetime NOT NULL,
    [NumerDokumentuRozliczenia] nvarchar(max) NULL,
    [RozrachunekId] int NULL,
    [OperacjaFinansowaId] int NULL,
    [Tytulem] nvarchar(max) NULL,
    [Kwota] decimal(19, 4) NOT NULL,
    [KwotaVAT] decimal(19, 4) NOT NULL,
    CONSTRAINT [PK_Rozliczenie] PRIMARY KEY ([Id])
);

CREATE TABLE [<DBO>].[OperacjaFinansowa] (
    [Id] int IDENTITY(1,1) NOT NULL,
    [RejestrFinansowyId] int NULL,
    [RodzajOperacji] nvarchar(max) NULL,
    [NumerWewnetrznyPrefix] nvarchar(max) NULL,
    [NumerWewnetrznyNumer] int NOT NULL,
    [NumerWewnetrznySuffix] nvarchar(max) NULL,
    [NumerWewnetrzny] nvarchar(max) NULL,
    [DataOperacji] datetime NOT NULL,
    [DataKsiegowania] datetime NOT NULL,
    [Kwota] decimal(19, 4) NOT NULL,
    [KwotaVAT] decimal(19, 4) NOT NULL,
    [KontrahentId] int NULL,
    [Opis] nvarchar(max) NULL,
    [Tytulem] nvarchar(max) NULL,
    [BezDanychKontrahenta] bit NOT NULL,
    [Rozliczono] nvarchar(max) NULL,
    CONSTRAINT [PK_OperacjaFinansowa] PRIMARY KEY ([Id])
);

CREATE TABLE [<DBO>].[OperacjaFinansowaBankowa] (
    [Id] int IDENTITY(1,1) NOT NULL,
    [OperacjaFinansowaId] int NOT NULL,
    [KontrahentNazwa] nvarchar(max) NULL,
    [KontrahentRachunek] nvarchar(max) NULL,
    [TransactionId] int NULL,
    CONSTRAINT [PK_OperacjaFinansowaBankowa] PRIMARY KEY ([Id])
);

CREATE TABLE [<DBO>].[OperacjaFinansowaKasowa] (
    [Id] int IDENTITY(1,1) NOT NULL,
    [OperacjaFinansowaId] int NOT NULL,
    CONSTRAINT [PK_OperacjaFinansowaKasowa] PRIMARY KEY ([Id])
);

CREATE TABLE [<DBO>].[RejestrFinansowy] (
    [Id] int IDENTITY(1,1) NOT NULL,
    [TypRejestru] nvarchar(max) NULL,
    [Kod] nvarchar(max) NULL,
    [Nazwa] nvarchar(max) NULL,
    [Numer] nvarchar(max) NULL,
    [Saldo] decimal(19, 4) NOT NULL,
    [ImportAccountId] int NULL,
    [ImportLastTransactionId] int NULL,
    [RejestrVAT] bit NOT NULL,
    CONSTRAINT [PK_RejestrFinansowy] PRIMARY KEY ([Id])
);

CREATE TABLE [<DBO>].[DaneFirmy] (
    [Id] int IDENTITY(1,1) NOT NULL,
    [DataOd] datetime NOT NULL,
    [DataDo] datetime NULL,
    [NazwaFirmy] nvarchar(max) NULL,
    [NIP] nvarchar(max) NULL,
    [NIPEU] nvarchar(max) NULL,
    [REGON] nvarchar(max) NULL,
    [UrzadSkarbowyId] int NULL,
    [RachunekBankowy] nvarchar(max) NULL,
    [DaneAdresowe] nvarchar(max) NULL,
    [Imie] nvarchar(max) NULL,
    [Nazwisko] nvarchar(max) NULL,
    [DataUrodzenia] datetime NULL,
    [Email] nvarchar(max) NULL,
    [Telefon] nvarchar(max) NULL,
    [FirmaAdresId] int NULL,
    [NrEORI] nvarchar(max) NULL,
    [BankNazwa] nvarchar(max) NULL,
    [BankSWIFT] nvarchar(max) NULL,
    CONSTRAINT [PK_DaneFirmy] PRIMARY KEY ([Id])
);

CREATE TABLE [<DBO>].[Archiwum] (
    [Id] int IDENTITY(1,1) NOT NULL,
    [DataDodania] datetime NOT NULL,
    [Folder] nvarchar(max) NULL,
    [NazwaPliku] nvarchar(max) NULL,
    [ZawartoscPliku] varbinary(max) NULL,
    [RozmiarPliku] int NOT NULL,
    [Opis] nvarchar(max) NULL,
    CONSTRAINT [PK_Archiwum] PRIMARY KEY ([Id])
);

CREATE TABLE [<DBO>].[WykazSrodkowTrwalych] (
    [Id] int IDENTITY(1,1) NOT NULL,
    [Lp] int NOT NULL,
    [Nazwa] nvarchar(max) NULL,
    [NrInwentarzowy] nvarchar(max) NULL,
    [Typ] nvarchar(max) NULL,
    [Stan] nvarchar(max) NULL,
    [SymbolKST] nvarchar(max) NULL,
    [Opis] nvarchar(max) NULL,
    [DataNabycia] datetime NULL,
    [DokumentNabycia] nvarchar(max) NULL,
    [WartoscNabycia] decimal(19, 4) NULL,
    [DataRozpoczeciaUzytkowania] datetime NULL,
    [WartoscPoczatkowa] decimal(19, 4) NULL,
    [WartoscPoczatkowaZaktualizowana] decimal(19, 4) NULL,
    [StawkaAmoryzacyjna] decimal(19, 4) NULL,
    [DataZbyciaLikwidacji] datetime NULL,
    [DokumentZbyciaLikwidacji] nvarchar(max) NULL,
    [PrzyczynaLikwidacji] nvarchar(max) NULL,
    [DokumentNabyciaRodzaj] nvarchar(max) NULL,
    [PrzyczynaWykreslenia] nvarchar(max) NULL,
    [DokumentZbyciaNumerKSeF] nvarchar(max) NULL,
    [Reklasyfikacja] bit NOT NULL,
    [MetodaAmortyzacji] nvarchar(max) NULL,
    [StawkaAmoryzacyjnaPoKorekcie] decimal(19, 4) NULL,
    [SumaOdpisowRoczna] decimal(19, 4) NOT NULL,
    [SumaOdpisowNarastajaco] decimal(19, 4) NOT NULL,
    [SumaOdpisowZaktualizowana] decimal(19, 4) NULL,
    [WartoscPoczatkowaZmianaRoczna] decimal(19, 4) NULL,
    CONSTRAINT [PK_WykazSrodkowTrwalych] PRIMARY KEY ([Id])
);

GO

ALTER TABLE [<DBO>].[Kontrahent] ADD CONSTRAINT [FK_Kontrahent_TypKontrahentaId] FOREIGN KEY ([TypKontrahentaId]) REFERENCES [<DBO>].[Slownik] ([Id]);
ALTER TABLE [<DBO>].[KontrahentAdres] ADD CONSTRAINT [FK_KontrahentAdres_KontrahentId] FOREIGN KEY ([KontrahentId]) REFERENCES [<DBO>].[Kontrahent] ([Id]) ON DELETE CASCADE;
ALTER TABLE [<DBO>].[KontrahentAdres] ADD CONSTRAINT [FK_KontrahentAdres_AdresId] FOREIGN KEY ([AdresId]) REFERENCES [<DBO>].[Adres] ([Id]);
ALTER TABLE [<DBO>].[KontrahentAdres] ADD CONSTRAINT [FK_KontrahentAdres_TypAdresuId] FOREIGN KEY ([TypAdresuId]) REFERENCES [<DBO>].[Slownik] ([Id]);
ALTER TABLE [<DBO>].[Adres] ADD CONSTRAINT [FK_Adres_PanstwoId] FOREIGN KEY ([PanstwoId]) REFERENCES [<DBO>].[Slownik] ([Id]);
ALTER TABLE [<DBO>].[Slownik] ADD CONSTRAINT [FK_Slownik_SlownikNaglowekId] FOREIGN KEY ([SlownikNaglowekId]) REFERENCES [<DBO>].[SlownikNaglowek] ([Id]);
ALTER TABLE [<DBO>].[ZapisKsiegowy] ADD CONSTRAINT [FK_ZapisKsiegowy_KontrahentId] FOREIGN KEY ([KontrahentId]) REFERENCES [<DBO>].[Kontrahent] ([Id]);
ALTER TABLE [<DBO>].[ZapisKsiegowy] ADD CONSTRAINT [FK_ZapisKsiegowy_KontrahentAdresId] FOREIGN KEY ([KontrahentAdresId]) REFERENCES [<DBO>].[Adres] ([Id]);
ALTER TABLE [<DBO>].[ZapisKsiegowy] ADD CONSTRAINT [FK_ZapisKsiegowy_RodzajOperacjiGospodarczejId] FOREIGN KEY ([RodzajOperacjiGospodarczejId]) REFERENCES [<DBO>].[Slownik] ([Id]);
ALTER TABLE [<DBO>].[ZapisKsiegowy] ADD CONSTRAINT [FK_ZapisKsiegowy_DokumentPowiazanyId] FOREIGN KEY ([DokumentPowiazanyId]) REFERENCES [<DBO>].[Dokument] ([Id]);
ALTER TABLE [<DBO>].[ZapisKsiegowyKPiR] ADD CONSTRAINT [FK_ZapisKsiegowyKPiR_ZapisKsiegowyId] FOREIGN KEY ([ZapisKsiegowyId]) REFERENCES [<DBO>].[ZapisKsiegowy] ([Id]) ON DELETE CASCADE;
ALTER TABLE [<DBO>].[ZapisKsiegowyEwPrzychodow] ADD CONSTRAINT [FK_ZapisKsiegowyEwPrzychodow_ZapisKsiegowyId] FOREIGN KEY ([ZapisKsiegowyId]) REFERENCES [<DBO>].[ZapisKsiegowy] ([Id]) ON DELETE CASCADE;
ALTER TABLE [<DBO>].[Account] ADD CONSTRAINT [FK_Account_accountGroupId] FOREIGN KEY ([accountGroupId]) REFERENCES [<DBO>].[AccountGroup] ([accountGroupId]);
ALTER TABLE [<DBO>].[Account] ADD CONSTRAINT [FK_Account_accountProviderId] FOREIGN KEY ([accountProviderId]) REFERENCES [<DBO>].[AccountProvider] ([accountProviderId]);
ALTER TABLE [<DBO>].[Transaction] ADD CONSTRAINT [FK_Transaction_transactionAccountId] FOREIGN KEY ([transactionAccountId]) REFERENCES [<DBO>].[Account] ([accountId]) ON DELETE CASCADE;
ALTER TABLE [<DBO>].[Transaction] ADD CONSTRAINT [FK_Transaction_transactionGroupId] FOREIGN KEY ([transactionGroupId]) REFERENCES [<DBO>].[TransactionGroup] ([transactionGroupId]);
ALTER TABLE [<DBO>].[Transaction] ADD CONSTRAINT [FK_Transaction_transactionStatusId] FOREIGN KEY ([transactionStatusId]) REFERENCES [<DBO>].[TransactionStatus] ([transactionStatusId]);
ALTER TABLE [<DBO>].[AccountPlugin] ADD CONSTRAINT [FK_AccountPlugin_accountId] FOREIGN KEY ([accountId]) REFERENCES [<DBO>].[Account] ([accountId]) ON DELETE CASCADE;
ALTER TABLE [<DBO>].[AccountPlugin] ADD CONSTRAINT [FK_AccountPlugin_securityUserId] FOREIGN KEY ([securityUserId]) REFERENCES [<DBO>].[SecurityUser] ([securityUserId]) ON DELETE CASCADE;
ALTER TABLE [<DBO>].[AccountSettings] ADD CONSTRAINT [FK_AccountSettings_accountId] FOREIGN KEY ([accountId]) REFERENCES [<DBO>].[Account] ([accountId]) ON DELETE CASCADE;
ALTER TABLE [<DBO>].[AccountSettings] ADD CONSTRAINT [FK_AccountSettings_securityUserId] FOREIGN KEY ([securityUserId]) REFERENCES [<DBO>].[SecurityUser] ([securityUserId]) ON DELETE CASCADE;
ALTER TABLE [<DBO>].[RejestrFinansowy] ADD CONSTRAINT [FK_RejestrFinansowy_ImportAccountId] FOREIGN KEY ([ImportAccountId]) REFERENCES [<DBO>].[Account] ([accountId]);
ALTER TABLE [<DBO>].[RejestrFinansowy] ADD CONSTRAINT [FK_RejestrFinansowy_ImportLastTransactionId] FOREIGN KEY ([ImportLastTransactionId]) REFERENCES [<DBO>].[Transaction] ([transactionId]);
ALTER TABLE [<DBO>].[SecurityUserPrivilege] ADD CONSTRAINT [FK_SecurityUserPrivilege_securityPrivilegeId] FOREIGN KEY ([securityPrivilegeId]) REFERENCES [<DBO>].[SecurityPrivilege] ([securityPrivilegeId]) ON DELETE CASCADE;
ALTER TABLE [<DBO>].[SecurityUserPrivilege] ADD CONSTRAINT [FK_SecurityUserPrivilege_securityUserId] FOREIGN KEY ([securityUserId]) REFERENCES [<DBO>].[SecurityUser] ([securityUserId]) ON DELETE CASCADE;
ALTER TABLE [<DBO>].[SystemSetting] ADD CONSTRAINT [FK_SystemSetting_securityUserId] FOREIGN KEY ([securityUserId]) REFERENCES [<DBO>].[SecurityUser] ([securityUserId]) ON DELETE CASCADE;
ALTER TABLE [<DBO>].[Asortyment] ADD CONSTRAINT [FK_Asortyment_JednostkaMiaryId] FOREIGN KEY ([JednostkaMiaryId]) REFERENCES [<DBO>].[Slownik] ([Id]);
ALTER TABLE [<DBO>].[Asortyment] ADD CONSTRAINT [FK_Asortyment_StawkaVatSprzedazId] FOREIGN KEY ([StawkaVatSprzedazId]) REFERENCES [<DBO>].[Slownik] ([Id]);
ALTER TABLE [<DBO>].[Asortyment] ADD CONSTRAINT [FK_Asortyment_StawkaVatKupnoId] FOREIGN KEY ([StawkaVatKupnoId]) REFERENCES [<DBO>].[Slownik] ([Id]);
ALTER TABLE [<DBO>].[Asortyment] ADD CONSTRAINT [FK_Asortyment_RodzajId] FOREIGN KEY ([RodzajId]) REFERENCES [<DBO>].[Slownik] ([Id]);
ALTER TABLE [<DBO>].[Asortyment] ADD CONSTRAINT [FK_Asortyment_GrupaId] FOREIGN KEY ([GrupaId]) REFERENCES [<DBO>].[Slownik] ([Id]);
ALTER TABLE [<DBO>].[Dokument] ADD CONSTRAINT [FK_Dokument_KontrahentAdresId] FOREIGN KEY ([KontrahentAdresId]) REFERENCES [<DBO>].[Adres] ([Id]);
ALTER TABLE [<DBO>].[Dokument] ADD CONSTRAINT [FK_Dokument_KontrahentId] FOREIGN KEY ([KontrahentId]) REFERENCES [<DBO>].[Kontrahent] ([Id]);
ALTER TABLE [<DBO>].[Dokument] ADD CONSTRAINT [FK_Dokument_TypDokumentuId] FOREIGN KEY ([TypDokumentuId]) REFERENCES [<DBO>].[Slownik] ([Id]);
ALTER TABLE [<DBO>].[Dokument] ADD CONSTRAINT [FK_Dokument_FormaPlatnosciId] FOREIGN KEY ([FormaPlatnosciId]) REFERENCES [<DBO>].[Slownik] ([Id]);
ALTER TABLE [<DBO>].[Dokument] ADD CONSTRAINT [FK_Dokument_OznaczenieFakturyId] FOREIGN KEY ([OznaczenieFakturyId]) REFERENCES [<DBO>].[Slownik] ([Id]);
ALTER TABLE [<DBO>].[Dokument] ADD CONSTRAINT [FK_Dokument_RodzajOperacjiGospodarczejId] FOREIGN KEY ([RodzajOperacjiGospodarczejId]) REFERENCES [<DBO>].[Slownik] ([Id]);
ALTER TABLE [<DBO>].[Dokument] ADD CONSTRAINT [FK_Dokument_SprzedawcaId] FOREIGN KEY ([SprzedawcaId]) REFERENCES [<DBO>].[Kontrahent] ([Id]);
ALTER TABLE [<DBO>].[Dokument] ADD CONSTRAINT [FK_Dokument_NabywcaId] FOREIGN KEY ([NabywcaId]) REFERENCES [<DBO>].[Kontrahent] ([Id]);
ALTER TABLE [<DBO>].[Dokument] ADD CONSTRAINT [FK_Dokument_DokumentKorygowanyId] FOREIGN KEY ([DokumentKorygowanyId]) REFERENCES [<DBO>].[Dokument] ([Id]);
ALTER TABLE [<DBO>].[Dokument] ADD CONSTRAINT [FK_Dokument_DokumentPowiazanyId] FOREIGN KEY ([DokumentPowiazanyId]) REFERENCES [<DBO>].[Dokument] ([Id]);
ALTER TABLE [<DBO>].[Dokument] ADD CONSTRAINT [FK_Dokument_DaneFirmyId] FOREIGN KEY ([DaneFirmyId]) REFERENCES [<DBO>].[DaneFirmy] ([Id]);
ALTER TABLE [<DBO>].[DokumentPozycja] ADD CONSTRAINT [FK_DokumentPozycja_DokumentId] FOREIGN KEY ([DokumentId]) REFERENCES [<DBO>].[Dokument] ([Id]) ON DELETE CASCADE;
ALTER TABLE [<DBO>].[DokumentPozycja] ADD CONSTRAINT [FK_DokumentPozycja_AsortymentId] FOREIGN KEY ([AsortymentId]) REFERENCES [<DBO>].[Asortyment] ([Id]);
ALTER TABLE [<DBO>].[DokumentPozycja] ADD CONSTRAINT [FK_DokumentPozycja_JednostkaMiaryId] FOREIGN KEY ([JednostkaMiaryId]) REFERENCES [<DBO>].[Slownik] ([Id]);
ALTER TABLE [<DBO>].[DokumentPozycja] ADD CONSTRAINT [FK_DokumentPozycja_StawkaVatId] FOREIGN KEY ([StawkaVatId]) REFERENCES [<DBO>].[Slownik] ([Id]);
ALTER TABLE [<DBO>].[DokumentPozycja] ADD CONSTRAINT [FK_DokumentPozycja_MagazynZrodlowyId] FOREIGN KEY ([MagazynZrodlowyId]) REFERENCES [<DBO>].[Slownik] ([Id]);
ALTER TABLE [<DBO>].[DokumentPozycja] ADD CONSTRAINT [FK_DokumentPozycja_DokumentPozycjaKorygowanaId] FOREIGN KEY ([DokumentPozycjaKorygowanaId]) REFERENCES [<DBO>].[DokumentPozycja] ([Id]);
ALTER TABLE [<DBO>].[KontrahentKontakt] ADD CONSTRAINT [FK_KontrahentKontakt_TypKontaktuId] FOREIGN KEY ([TypKontaktuId]) REFERENCES [<DBO>].[Slownik] ([Id]);
ALTER TABLE [<DBO>].[KontrahentKontakt] ADD CONSTRAINT [FK_KontrahentKontakt_KontahentId] FOREIGN KEY ([KontahentId]) REFERENCES [<DBO>].[Kontrahent] ([Id]) ON DELETE CASCADE;
ALTER TABLE [<DBO>].[Cennik] ADD CONSTRAINT [FK_Cennik_AsortymentId] FOREIGN KEY ([AsortymentId]) REFERENCES [<DBO>].[Asortyment] ([Id]) ON DELETE CASCADE;
ALTER TABLE [<DBO>].[Cennik] ADD CONSTRAINT [FK_Cennik_JednostkaMiaryId] FOREIGN KEY ([JednostkaMiaryId]) REFERENCES [<DBO>].[Slownik] ([Id]);
ALTER TABLE [<DBO>].[Cennik] ADD CONSTRAINT [FK_Cennik_RodzajCennikaId] FOREIGN KEY ([RodzajCennikaId]) REFERENCES [<DBO>].[Slownik] ([Id]);
ALTER TABLE [<DBO>].[RejestrVAT] ADD CONSTRAINT [FK_RejestrVAT_KontrahentAdresId] FOREIGN KEY ([KontrahentAdresId]) REFERENCES [<DBO>].[Adres] ([Id]);
ALTER TABLE [<DBO>].[RejestrVAT] ADD CONSTRAINT [FK_RejestrVAT_KontrahentId] FOREIGN KEY ([KontrahentId]) REFERENCES [<DBO>].[Kontrahent] ([Id]);
ALTER TABLE [<DBO>].[RejestrVAT] ADD CONSTRAINT [FK_RejestrVAT_PrzedmiotOpodatkowaniaId] FOREIGN KEY ([PrzedmiotOpodatkowaniaId]) REFERENCES [<DBO>].[Slownik] ([Id]);
ALTER TABLE [<DBO>].[RejestrVAT] ADD CONSTRAINT [FK_RejestrVAT_DokumentPowiazanyId] FOREIGN KEY ([DokumentPowiazanyId]) REFERENCES [<DBO>].[Dokument] ([Id]);
ALTER TABLE [<DBO>].[RejestrVATPozycja] ADD CONSTRAINT [FK_RejestrVATPozycja_RejestrVATId] FOREIGN KEY ([RejestrVATId]) REFERENCES [<DBO>].[RejestrVAT] ([Id]) ON DELETE CASCADE;
ALTER TABLE [<DBO>].[RejestrVATPozycja] ADD CONSTRAINT [FK_RejestrVATPozycja_StawkaVatId] FOREIGN KEY ([StawkaVatId]) REFERENCES [<DBO>].[Slownik] ([Id]);
ALTER TABLE [<DBO>].[StanMagazynowy] ADD CONSTRAINT [FK_StanMagazynowy_AsortymentId] FOREIGN KEY ([AsortymentId]) REFERENCES [<DBO>].[Asortyment] ([Id]) ON DELETE CASCADE;
ALTER TABLE [<DBO>].[StanMagazynowy] ADD CONSTRAINT [FK_StanMagazynowy_MagazynId] FOREIGN KEY ([MagazynId]) REFERENCES [<DBO>].[Slownik] ([Id]);
ALTER TABLE [<DBO>].[AtrybutEncji] ADD CONSTRAINT [FK_AtrybutEncji_TypAtrybutuId] FOREIGN KEY ([TypAtrybutuId]) REFERENCES [<DBO>].[Slownik] ([Id]);
ALTER TABLE [<DBO>].[Rozrachunek] ADD CONSTRAINT [FK_Rozrachunek_DokumentRozrachunkuId] FOREIGN KEY ([DokumentRozrachunkuId]) REFERENCES [<DBO>].[Dokument] ([Id]);
ALTER TABLE [<DBO>].[Rozrachunek] ADD CONSTRAINT [FK_Rozrachunek_KontrahentId] FOREIGN KEY ([KontrahentId]) REFERENCES [<DBO>].[Kontrahent] ([Id]);
ALTER TABLE [<DBO>].[Rozliczenie] ADD CONSTRAINT [FK_Rozliczenie_KontrahentId] FOREIGN KEY ([KontrahentId]) REFERENCES [<DBO>].[Kontrahent] ([Id]);
ALTER TABLE [<DBO>].[Rozliczenie] ADD CONSTRAINT [FK_Rozliczenie_RozrachunekId] FOREIGN KEY ([RozrachunekId]) REFERENCES [<DBO>].[Rozrachunek] ([Id]);
ALTER TABLE [<DBO>].[Rozliczenie] ADD CONSTRAINT [FK_Rozliczenie_OperacjaFinansowaId] FOREIGN KEY ([OperacjaFinansowaId]) REFERENCES [<DBO>].[OperacjaFinansowa] ([Id]);
ALTER TABLE [<DBO>].[OperacjaFinansowa] ADD CONSTRAINT [FK_OperacjaFinansowa_KontrahentId] FOREIGN KEY ([KontrahentId]) REFERENCES [<DBO>].[Kontrahent] ([Id]);
ALTER TABLE [<DBO>].[OperacjaFinansowa] ADD CONSTRAINT [FK_OperacjaFinansowa_RejestrFinansowyId] FOREIGN KEY ([RejestrFinansowyId]) REFERENCES [<DBO>].[RejestrFinansowy] ([Id]);
ALTER TABLE [<DBO>].[OperacjaFinansowaBankowa] ADD CONSTRAINT [FK_OperacjaFinansowaBankowa_OperacjaFinansowaId] FOREIGN KEY ([OperacjaFinansowaId]) REFERENCES [<DBO>].[OperacjaFinansowa] ([Id]) ON DELETE CASCADE;
ALTER TABLE [<DBO>].[OperacjaFinansowaBankowa] ADD CONSTRAINT [FK_OperacjaFinansowaBankowa_TransactionId] FOREIGN KEY ([TransactionId]) REFERENCES [<DBO>].[Transaction] ([transactionId]);
ALTER TABLE [<DBO>].[OperacjaFinansowaKasowa] ADD CONSTRAINT [FK_OperacjaFinansowaKasowa_OperacjaFinansowaId] FOREIGN KEY ([OperacjaFinansowaId]) REFERENCES [<DBO>].[OperacjaFinansowa] ([Id]) ON DELETE CASCADE;
ALTER TABLE [<DBO>].[DaneFirmy] ADD CONSTRAINT [FK_DaneFirmy_UrzadSkarbowyId] FOREIGN KEY ([UrzadSkarbowyId]) REFERENCES [<DBO>].[Slownik] ([Id]);
ALTER TABLE [<DBO>].[DaneFirmy] ADD CONSTRAINT [FK_DaneFirmy_FirmaAdresId] FOREIGN KEY ([FirmaAdresId]) REFERENCES [<DBO>].[Adres] ([Id]);

GO

-- Seed rows
INSERT INTO [<DBO>].[SystemVersion] ([systemVersionNumer], [systemVersionData]) VALUES (3000, GETDATE());
INSERT INTO [<DBO>].[SecurityUser] ([securityUserName], [securityUserPassword]) VALUES (N'Szef', N'');

INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (0, N'Serwis testowy');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (1, N'Brak powiązania z bankowością internetową');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (4, N'Inteligo');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (8, N'Erste Bank Online');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (15, N'VWBank');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (24, N'm Bank Venezia');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (25, N'Toyota Bank');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (27, N'Velo Bank');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (29, N'PKOi PKO2');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (30, N'Pekao Biznes24');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (32, N'Alior Bank Business Pro');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (33, N'BNPParibas GOonline Biznes');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (34, N'BNPParibas GOoptima');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (37, N'Bank Pocztowy Pocztowy24');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (39, N'Kompakt Finanse');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (40, N'BOSi BOSS');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (41, N'Alior Bank Kantor');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (42, N'Millenet');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (44, N'INGMoje ING');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (48, N'TPay');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (49, N'Przelewy24');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (51, N'Pay UBiz');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (54, N'Millenet Biznes');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (56, N'Dot Pay Firmowe');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (58, N'Velo Bank GB24');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (59, N'm Bank Company Net');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (64, N'Citi Bank Online');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (65, N'INGBusiness');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (67, N'Pay Pal NVPSOAPAPI');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (68, N'Alior Bank Alior Online');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (69, N'PKOi PKOBiznes2');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (70, N'Plus Bank');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (71, N'Bank Pocztowy Nowy Pocztowy24');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (72, N'Cash Bill');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (73, N'Nest Bank');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (74, N'CA24e Bank');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (75, N'Fiobanka');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (76, N'BOSBank24');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (77, N'BNPParibas GOonline');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (78, N'Allegro Finanse API');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (79, N'Pekao24');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (80, N'INGPay');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (81, N'Pe POnline');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (82, N'Braintree');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (83, N'Stripe');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (84, N'Pay Pal RESTAPI');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (85, N'Erste Bank IBiznes24');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (86, N'SGBBank SGB24');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (87, N'Asseco EBP');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (88, N'Soft Nete Bank Net');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (89, N'IBSe Bank Online');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (90, N'Novum Internet Banking');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (91, N'Santander Consumer Bank');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (93, N'Revolut Business API');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (94, N'Wise API');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (95, N'Klarna API');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (96, N'Bank Nowy Bank NOWY24');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (98, N'Revolut Merchant API');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (99, N'Autopay');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (100, N'Soft Net ECorpo Net');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (101, N'Go Cardless Bank Account Data API');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (102, N'In Post Pay API');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (103, N'Bank BPSOnline');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (104, N'Erli API');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (105, N'Uni Credit Bank');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (106, N'Alior Bank Alior Business');
INSERT INTO [<DBO>].[AccountProvider] ([accountProviderId], [accountProviderName]) VALUES (900, N'Automatyczny Import Plikowy');

INSERT INTO [<DBO>].[SlownikNaglowek] ([Kod], [Nazwa], [CzySystemowy], [CzyRozszerzalny]) VALUES (N'PANSTWA', N'Państwa', 0, 1);
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'PL', N'Polska', 0, 1, 0, h.[Id], NULL, 0, 0 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'PANSTWA';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'AT', N'Austria', 0, 1, 0, h.[Id], NULL, 0, 1 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'PANSTWA';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'BE', N'Belgia', 0, 1, 0, h.[Id], NULL, 0, 2 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'PANSTWA';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'BG', N'Bułgaria', 0, 1, 0, h.[Id], NULL, 0, 3 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'PANSTWA';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'CY', N'Cypr', 0, 1, 0, h.[Id], NULL, 0, 4 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'PANSTWA';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'CZ', N'Czechy', 0, 1, 0, h.[Id], NULL, 0, 5 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'PANSTWA';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'DK', N'Dania', 0, 1, 0, h.[Id], NULL, 0, 6 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'PANSTWA';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'EE', N'Estonia', 0, 1, 0, h.[Id], NULL, 0, 7 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'PANSTWA';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'FI', N'Finlandia', 0, 1, 0, h.[Id], NULL, 0, 8 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'PANSTWA';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'FR', N'Francja', 0, 1, 0, h.[Id], NULL, 0, 9 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'PANSTWA';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'DE', N'Niemcy', 0, 1, 0, h.[Id], NULL, 0, 10 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'PANSTWA';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'GR', N'Grecja', 0, 1, 0, h.[Id], NULL, 0, 11 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'PANSTWA';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'HR', N'Chorwacja', 0, 1, 0, h.[Id], NULL, 0, 12 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'PANSTWA';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'HU', N'Węgry', 0, 1, 0, h.[Id], NULL, 0, 13 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'PANSTWA';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'IE', N'Irlandia', 0, 1, 0, h.[Id], NULL, 0, 14 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'PANSTWA';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'IT', N'Włochy', 0, 1, 0, h.[Id], NULL, 0, 15 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'PANSTWA';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'LV', N'Łotwa', 0, 1, 0, h.[Id], NULL, 0, 16 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'PANSTWA';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'LT', N'Litwa', 0, 1, 0, h.[Id], NULL, 0, 17 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'PANSTWA';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'LU', N'Luksemburg', 0, 1, 0, h.[Id], NULL, 0, 18 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'PANSTWA';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'MT', N'Malta', 0, 1, 0, h.[Id], NULL, 0, 19 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'PANSTWA';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'NL', N'Holandia', 0, 1, 0, h.[Id], NULL, 0, 20 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'PANSTWA';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'PT', N'Portugalia', 0, 1, 0, h.[Id], NULL, 0, 21 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'PANSTWA';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'RO', N'Rumunia', 0, 1, 0, h.[Id], NULL, 0, 22 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'PANSTWA';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'SK', N'Słowacja', 0, 1, 0, h.[Id], NULL, 0, 23 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'PANSTWA';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'SI', N'Słowenia', 0, 1, 0, h.[Id], NULL, 0, 24 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'PANSTWA';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'ES', N'Hiszpania', 0, 1, 0, h.[Id], NULL, 0, 25 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'PANSTWA';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'SE', N'Szwecja', 0, 1, 0, h.[Id], NULL, 0, 26 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'PANSTWA';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'GB', N'Wielka Brytania', 0, 1, 0, h.[Id], NULL, 0, 27 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'PANSTWA';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'NO', N'Norwegia', 0, 1, 0, h.[Id], NULL, 0, 28 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'PANSTWA';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'CH', N'Szwajcaria', 0, 1, 0, h.[Id], NULL, 0, 29 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'PANSTWA';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'UA', N'Ukraina', 0, 1, 0, h.[Id], NULL, 0, 30 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'PANSTWA';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'US', N'Stany Zjednoczone', 0, 1, 0, h.[Id], NULL, 0, 31 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'PANSTWA';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'CN', N'Chiny', 0, 1, 0, h.[Id], NULL, 0, 32 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'PANSTWA';

INSERT INTO [<DBO>].[SlownikNaglowek] ([Kod], [Nazwa], [CzySystemowy], [CzyRozszerzalny]) VALUES (N'TYPY_KONTRAHENTOW', N'Typy kontrahentów', 1, 0);
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'PG', N'Podmiot gospodarczy', 0, 0, 0, h.[Id], NULL, 0, 0 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'TYPY_KONTRAHENTOW';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'OF', N'Osoba fizyczna', 0, 0, 0, h.[Id], NULL, 0, 1 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'TYPY_KONTRAHENTOW';

INSERT INTO [<DBO>].[SlownikNaglowek] ([Kod], [Nazwa], [CzySystemowy], [CzyRozszerzalny]) VALUES (N'ATRYBUTY_KONTRAHENTOW', N'Atrybuty kontrahentów', 0, 1);
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'STALY', N'Stały klient', 1, 1, 1, h.[Id], NULL, 1, 0 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'ATRYBUTY_KONTRAHENTOW';

INSERT INTO [<DBO>].[SlownikNaglowek] ([Kod], [Nazwa], [CzySystemowy], [CzyRozszerzalny]) VALUES (N'ATRYBUTY_DOKUMENTOW', N'Atrybuty dokumentów', 0, 1);
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'PSPLINK', N'Link do płatności', 0, 1, 0, h.[Id], NULL, 0, 0 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'ATRYBUTY_DOKUMENTOW';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'WDT_NŚT_RODZAJ_ŚRODKA_TRANSPORTU', N'WDT nowego środka transportu - rodzaj środka transportu', 0, 1, 0, h.[Id], NULL, 0, 1 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'ATRYBUTY_DOKUMENTOW';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'WDT_NŚT_PRZEBIEG_LICZBA_GODZIN_ROBOCZYCH', N'WDT nowego środka transportu - przebieg / liczba godzin roboczych', 0, 1, 0, h.[Id], NULL, 0, 2 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'ATRYBUTY_DOKUMENTOW';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'WDT_NŚT_DATA_DOPUSZCZENIA_DO_UŻYTKU', N'WDT nowego środka transportu - data dopuszczenia do użytku', 0, 1, 0, h.[Id], NULL, 0, 3 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'ATRYBUTY_DOKUMENTOW';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'WDT_NŚT_OBOWIAZEK_WYSTAWIENIA_DOK_VAT22', N'WDT nowego środka transportu - obowiązek wystawienia dokumentu VAT-22', 0, 1, 0, h.[Id], NULL, 0, 4 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'ATRYBUTY_DOKUMENTOW';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'WDT_NŚT_NR_WIERSZA_FAKTURY', N'WDT nowego środka transportu - numer wiersza faktury', 0, 1, 0, h.[Id], NULL, 0, 5 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'ATRYBUTY_DOKUMENTOW';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'WSTO_PROCEDURA_VAT_OSS', N'WSTO - procedura VAT OSS', 0, 1, 0, h.[Id], NULL, 0, 6 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'ATRYBUTY_DOKUMENTOW';

INSERT INTO [<DBO>].[SlownikNaglowek] ([Kod], [Nazwa], [CzySystemowy], [CzyRozszerzalny]) VALUES (N'TYPY_ADRESOW', N'Typy adresów', 1, 0);
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'G', N'Główny', 0, 0, 0, h.[Id], NULL, 0, 0 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'TYPY_ADRESOW';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'K', N'Korespondencyjny', 0, 0, 0, h.[Id], NULL, 0, 1 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'TYPY_ADRESOW';

INSERT INTO [<DBO>].[SlownikNaglowek] ([Kod], [Nazwa], [CzySystemowy], [CzyRozszerzalny]) VALUES (N'TYPY_OPERACJI_GOSPODARCZYCH', N'Rodzaje operacji gospodarczych', 0, 1);
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'SPRZ', N'Sprzedaż towarów i usług', 1, 1, 1, h.[Id], N'OPISY_DOMYSLNE_KPIR:SPRZ OPISY_DOMYSLNE_EWP:SPRZ', 1, 0 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'TYPY_OPERACJI_GOSPODARCZYCH';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'PRZ', N'Pozostałe przychody', 1, 1, 1, h.[Id], N'OPISY_DOMYSLNE_KPIR:PRZ OPISY_DOMYSLNE_EWP:PRZ', 1, 1 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'TYPY_OPERACJI_GOSPODARCZYCH';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'ZAK', N'Zakup towarów handlowych i materiałów', 1, 1, 1, h.[Id], N'OPISY_DOMYSLNE_KPIR:ZAK', 1, 2 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'TYPY_OPERACJI_GOSPODARCZYCH';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'KOSZT', N'Pozostałe wydatki', 1, 1, 1, h.[Id], N'OPISY_DOMYSLNE_KPIR:KOSZT', 1, 3 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'TYPY_OPERACJI_GOSPODARCZYCH';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'WYN', N'Wynagrodzenia', 1, 1, 1, h.[Id], N'OPISY_DOMYSLNE_KPIR:WYN', 1, 4 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'TYPY_OPERACJI_GOSPODARCZYCH';

INSERT INTO [<DBO>].[SlownikNaglowek] ([Kod], [Nazwa], [CzySystemowy], [CzyRozszerzalny]) VALUES (N'OPISY_DOMYSLNE_KPIR', N'Opisy domyślne KPiR', 0, 1);
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'SPRZ', N'Sprzedaż towarów i usług', 1, 1, 1, h.[Id], NULL, 1, 0 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'OPISY_DOMYSLNE_KPIR';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'PRZ', N'Pozostałe przychody', 1, 1, 1, h.[Id], NULL, 1, 1 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'OPISY_DOMYSLNE_KPIR';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'ZAK', N'Zakup towarów handlowych', 1, 1, 1, h.[Id], NULL, 1, 2 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'OPISY_DOMYSLNE_KPIR';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'KOSZT', N'Zakup usług i materiałów', 1, 1, 1, h.[Id], NULL, 1, 3 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'OPISY_DOMYSLNE_KPIR';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'WYN', N'Wynagrodzenia', 1, 1, 1, h.[Id], NULL, 1, 4 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'OPISY_DOMYSLNE_KPIR';

INSERT INTO [<DBO>].[SlownikNaglowek] ([Kod], [Nazwa], [CzySystemowy], [CzyRozszerzalny]) VALUES (N'OPISY_DOMYSLNE_EWP', N'Opisy domyślne ewidencji przychodów', 0, 1);
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'SPRZ', N'Sprzedaż usług', 1, 1, 1, h.[Id], NULL, 1, 0 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'OPISY_DOMYSLNE_EWP';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'PRZ', N'Pozostałe przychody', 1, 1, 1, h.[Id], NULL, 1, 1 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'OPISY_DOMYSLNE_EWP';

INSERT INTO [<DBO>].[SlownikNaglowek] ([Kod], [Nazwa], [CzySystemowy], [CzyRozszerzalny]) VALUES (N'RODZAJE_ASORTYMENTU', N'Rodzaje asortymentu', 0, 1);
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'T', N'Towar', 1, 1, 1, h.[Id], NULL, 1, 0 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'RODZAJE_ASORTYMENTU';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'U', N'Usługa', 1, 1, 1, h.[Id], NULL, 1, 1 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'RODZAJE_ASORTYMENTU';

INSERT INTO [<DBO>].[SlownikNaglowek] ([Kod], [Nazwa], [CzySystemowy], [CzyRozszerzalny]) VALUES (N'GRUPY_ASORTYMENTU', N'Grupy asortymentu', 0, 1);
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'OGOLNA', N'Ogólna', 1, 1, 1, h.[Id], NULL, 1, 0 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'GRUPY_ASORTYMENTU';

INSERT INTO [<DBO>].[SlownikNaglowek] ([Kod], [Nazwa], [CzySystemowy], [CzyRozszerzalny]) VALUES (N'JEDNOSTKI_MIARY', N'Jednostki miary', 0, 1);
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'szt', N'szt.', 1, 1, 1, h.[Id], NULL, 1, 0 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'JEDNOSTKI_MIARY';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'kg', N'kg', 1, 1, 1, h.[Id], NULL, 1, 1 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'JEDNOSTKI_MIARY';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'l', N'l', 1, 1, 1, h.[Id], NULL, 1, 2 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'JEDNOSTKI_MIARY';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'm', N'm', 1, 1, 1, h.[Id], NULL, 1, 3 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'JEDNOSTKI_MIARY';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'm2', N'm2', 1, 1, 1, h.[Id], NULL, 1, 4 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'JEDNOSTKI_MIARY';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'm3', N'm3', 1, 1, 1, h.[Id], NULL, 1, 5 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'JEDNOSTKI_MIARY';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'usł', N'usł.', 1, 1, 1, h.[Id], NULL, 1, 6 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'JEDNOSTKI_MIARY';

INSERT INTO [<DBO>].[SlownikNaglowek] ([Kod], [Nazwa], [CzySystemowy], [CzyRozszerzalny]) VALUES (N'STAWKI_VAT', N'Stawki VAT', 1, 0);
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'23', N'23%', 0, 0, 0, h.[Id], NULL, 0, 0 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'STAWKI_VAT';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'8', N'8%', 0, 0, 0, h.[Id], NULL, 0, 1 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'STAWKI_VAT';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'5', N'5%', 0, 0, 0, h.[Id], NULL, 0, 2 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'STAWKI_VAT';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'0', N'0%', 0, 0, 0, h.[Id], NULL, 0, 3 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'STAWKI_VAT';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'0-WDT', N'0%', 0, 0, 0, h.[Id], NULL, 0, 4 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'STAWKI_VAT';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'0-EXP', N'0%', 0, 0, 0, h.[Id], NULL, 0, 5 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'STAWKI_VAT';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'ZW', N'zw', 0, 0, 0, h.[Id], NULL, 0, 6 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'STAWKI_VAT';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'OO', N'oo', 0, 0, 0, h.[Id], NULL, 0, 7 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'STAWKI_VAT';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'NP', N'np', 0, 0, 0, h.[Id], NULL, 0, 8 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'STAWKI_VAT';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'NP-UE', N'np', 0, 0, 0, h.[Id], NULL, 0, 9 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'STAWKI_VAT';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'22', N'22%', 0, 0, 0, h.[Id], NULL, 0, -1 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'STAWKI_VAT';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'7', N'7%', 0, 0, 0, h.[Id], NULL, 0, -1 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'STAWKI_VAT';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'4', N'4%', 0, 0, 0, h.[Id], NULL, 0, -1 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'STAWKI_VAT';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'3', N'3%', 0, 0, 0, h.[Id], NULL, 0, -1 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'STAWKI_VAT';

INSERT INTO [<DBO>].[SlownikNaglowek] ([Kod], [Nazwa], [CzySystemowy], [CzyRozszerzalny]) VALUES (N'TYPY_DOKUMENTOW', N'Typy dokumentów', 1, 0);
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'FS', N'Faktura', 0, 0, 0, h.[Id], NULL, 0, 0 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'TYPY_DOKUMENTOW';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'FSK', N'Faktura korygująca', 0, 0, 0, h.[Id], NULL, 0, 1 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'TYPY_DOKUMENTOW';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'FVS', N'Faktura VAT sprzedaży', 0, 0, 0, h.[Id], NULL, 0, 2 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'TYPY_DOKUMENTOW';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'FVSK', N'Faktura VAT korygująca sprzedaży', 0, 0, 0, h.[Id], NULL, 0, 3 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'TYPY_DOKUMENTOW';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'FZ', N'Faktura zakupu', 0, 0, 0, h.[Id], NULL, 0, 4 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'TYPY_DOKUMENTOW';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'FZK', N'Faktura korygująca zakupu', 0, 0, 0, h.[Id], NULL, 0, 5 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'TYPY_DOKUMENTOW';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'FVZ', N'Faktura VAT zakupu', 0, 0, 0, h.[Id], NULL, 0, 6 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'TYPY_DOKUMENTOW';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'FVZK', N'Faktura VAT korygująca zakupu', 0, 0, 0, h.[Id], NULL, 0, 7 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'TYPY_DOKUMENTOW';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'PVS', N'Paragon VAT sprzedaży', 0, 0, 0, h.[Id], NULL, 0, 8 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'TYPY_DOKUMENTOW';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'PRO', N'Faktura pro forma', 0, 0, 0, h.[Id], NULL, 0, 9 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'TYPY_DOKUMENTOW';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'PROV', N'Faktura pro forma VAT', 0, 0, 0, h.[Id], NULL, 0, 10 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'TYPY_DOKUMENTOW';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'NW', N'Nota wewnętrzna', 0, 0, 0, h.[Id], NULL, 0, 11 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'TYPY_DOKUMENTOW';

INSERT INTO [<DBO>].[SlownikNaglowek] ([Kod], [Nazwa], [CzySystemowy], [CzyRozszerzalny]) VALUES (N'REJESTR_VAT_PRZEDMIOT_OPODATKOWANIA', N'Przedmioty opodatkowania rejestru VAT', 1, 0);
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'DTIU', N'Dostawa towarów oraz świadczenie usług', 0, 0, 0, h.[Id], NULL, 0, 0 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'REJESTR_VAT_PRZEDMIOT_OPODATKOWANIA';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'DTIU-Z', N'Dostawa towarów oraz świadczenie usług poza terytorium kraju', 0, 0, 0, h.[Id], NULL, 0, 1 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'REJESTR_VAT_PRZEDMIOT_OPODATKOWANIA';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'NTIU', N'Nabycie towarów i usług pozostałych', 0, 0, 0, h.[Id], NULL, 0, 2 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'REJESTR_VAT_PRZEDMIOT_OPODATKOWANIA';

INSERT INTO [<DBO>].[SlownikNaglowek] ([Kod], [Nazwa], [CzySystemowy], [CzyRozszerzalny]) VALUES (N'TYPY_KONTAKTOW', N'Typy kontaktów', 1, 0);
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'TEL', N'Telefon', 0, 0, 0, h.[Id], NULL, 0, 0 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'TYPY_KONTAKTOW';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'FAX', N'Faks', 0, 0, 0, h.[Id], NULL, 0, 1 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'TYPY_KONTAKTOW';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'EMAIL', N'E-mail', 0, 0, 0, h.[Id], NULL, 0, 2 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'TYPY_KONTAKTOW';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'WWW', N'Strona WWW', 0, 0, 0, h.[Id], NULL, 0, 3 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'TYPY_KONTAKTOW';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'OS.KONTAKT.', N'Osoba kontaktowa', 0, 0, 0, h.[Id], NULL, 0, 4 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'TYPY_KONTAKTOW';

INSERT INTO [<DBO>].[SlownikNaglowek] ([Kod], [Nazwa], [CzySystemowy], [CzyRozszerzalny]) VALUES (N'FORMY_PLATNOSCI', N'Formy płatności', 0, 1);
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'GOTOWKA', N'gotówka', 0, 1, 0, h.[Id], NULL, 0, 0 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'FORMY_PLATNOSCI';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'PRZELEW', N'przelew', 0, 1, 0, h.[Id], NULL, 0, 1 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'FORMY_PLATNOSCI';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'KARTA', N'karta', 0, 1, 0, h.[Id], NULL, 0, 2 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'FORMY_PLATNOSCI';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'KOMPENSATA', N'kompensata', 0, 1, 0, h.[Id], NULL, 0, 3 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'FORMY_PLATNOSCI';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'BON', N'bon', 0, 1, 0, h.[Id], NULL, 0, 4 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'FORMY_PLATNOSCI';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'CZEK', N'czek', 0, 1, 0, h.[Id], NULL, 0, 5 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'FORMY_PLATNOSCI';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'KREDYT', N'kredyt', 0, 1, 0, h.[Id], NULL, 0, 6 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'FORMY_PLATNOSCI';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'P_MOBILNA', N'płatność mobilna', 0, 1, 0, h.[Id], NULL, 0, 7 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'FORMY_PLATNOSCI';

INSERT INTO [<DBO>].[SlownikNaglowek] ([Kod], [Nazwa], [CzySystemowy], [CzyRozszerzalny]) VALUES (N'CENNIKI', N'Cenniki', 0, 1);
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'DETAL', N'Cennik detaliczny', 1, 1, 1, h.[Id], NULL, 1, 0 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'CENNIKI';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'HURT', N'Cennik hurtowy', 1, 1, 1, h.[Id], NULL, 1, 1 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'CENNIKI';

INSERT INTO [<DBO>].[SlownikNaglowek] ([Kod], [Nazwa], [CzySystemowy], [CzyRozszerzalny]) VALUES (N'MAGAZYNY', N'Magazyny', 0, 1);
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'MAG', N'Magazyn główny', 1, 1, 1, h.[Id], NULL, 1, 0 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'MAGAZYNY';

INSERT INTO [<DBO>].[SlownikNaglowek] ([Kod], [Nazwa], [CzySystemowy], [CzyRozszerzalny]) VALUES (N'URZEDY_SKARBOWE', N'Urzędy skarbowe', 0, 1);
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'1471', N'Pierwszy Urząd Skarbowy Warszawa-Śródmieście', 1, 1, 1, h.[Id], NULL, 1, 0 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'URZEDY_SKARBOWE';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'1472', N'Drugi Urząd Skarbowy Warszawa-Śródmieście', 1, 1, 1, h.[Id], NULL, 1, 1 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'URZEDY_SKARBOWE';

INSERT INTO [<DBO>].[SlownikNaglowek] ([Kod], [Nazwa], [CzySystemowy], [CzyRozszerzalny]) VALUES (N'OZNACZENIA_FAKTUR', N'Oznaczenia faktur', 1, 0);
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'MK', N'metoda kasowa', 0, 0, 0, h.[Id], NULL, 0, 0 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'OZNACZENIA_FAKTUR';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'SF', N'samofakturowanie', 0, 0, 0, h.[Id], NULL, 0, 1 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'OZNACZENIA_FAKTUR';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'OO', N'odwrotne obciążenie', 0, 0, 0, h.[Id], NULL, 0, 2 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'OZNACZENIA_FAKTUR';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'ZW', N'zwolnienie z podatku VAT', 0, 0, 0, h.[Id], NULL, 0, 3 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'OZNACZENIA_FAKTUR';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'MT', N'procedura marży dla biur podróży', 0, 0, 0, h.[Id], NULL, 0, 4 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'OZNACZENIA_FAKTUR';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'MS', N'procedura marży - dzieła sztuki', 0, 0, 0, h.[Id], NULL, 0, 5 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'OZNACZENIA_FAKTUR';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'MA', N'procedura marży - przedmioty kolekcjonerskie i antyki', 0, 0, 0, h.[Id], NULL, 0, 6 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'OZNACZENIA_FAKTUR';
INSERT INTO [<DBO>].[Slownik] ([Kod], [Wartosc], [CzyUsuwalny], [CzyEdytowalny], [CzyEdytowalnyKod], [SlownikNaglowekId], [Powiazanie], [CzyEdytowalnePowiazanie], [Pozycja]) SELECT N'MU', N'procedura marży - towary używane', 0, 0, 0, h.[Id], NULL, 0, 7 FROM [<DBO>].[SlownikNaglowek] h WHERE h.[Kod] = N'OZNACZENIA_FAKTUR';

