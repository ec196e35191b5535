<?xml version="1.0" encoding="utf-8"?>
<!-- Obraz e-Faktury KSeF w schemacie FA (2): nagłówek, sprzedawca (Podmiot1, z danych firmy dokumentu), nabywca
     (Podmiot2), Fa z sumami według stawek z podsumowania VAT, adnotacjami, wierszami i płatnością.
     Wejście: dokument "Dokument" (DokumentDetails). Faktura budowana jest bez przestrzeni nazw i na końcu
     przenoszona do przestrzeni $ns; FA (3).xslt importuje ten plik i podmienia przestrzeń i kilka pól. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:msxsl="urn:schemas-microsoft-com:xslt" exclude-result-prefixes="msxsl">
  <xsl:output method="xml" encoding="utf-8" indent="yes"/>

  <xsl:variable name="ns" select="'http://crd.gov.pl/wzor/2023/06/29/12648/'"/>
  <xsl:variable name="kodSystemowy" select="'FA (2)'"/>
  <xsl:variable name="wersjaSchemy" select="'1-0E'"/>
  <xsl:variable name="wariant" select="'2'"/>

  <xsl:template match="/">
    <xsl:variable name="fa"><xsl:apply-templates select="Dokument"/></xsl:variable>
    <xsl:apply-templates select="msxsl:node-set($fa)/*" mode="ns"/>
  </xsl:template>

  <xsl:template match="*" mode="ns">
    <xsl:element name="{local-name()}" namespace="{$ns}">
      <xsl:copy-of select="@*"/>
      <xsl:apply-templates mode="ns"/>
    </xsl:element>
  </xsl:template>

  <xsl:template match="Dokument">
    <xsl:variable name="s" select="PodsumowanieVAT/StawkaVATSuma"/>
    <Faktura>
      <Naglowek>
        <KodFormularza kodSystemowy="{$kodSystemowy}" wersjaSchemy="{$wersjaSchemy}">FA</KodFormularza>
        <WariantFormularza><xsl:value-of select="$wariant"/></WariantFormularza>
        <DataWytworzeniaFa><xsl:value-of select="DataWytworzenia"/></DataWytworzeniaFa>
        <SystemInfo>dorvaRel</SystemInfo>
      </Naglowek>
      <Podmiot1>
        <DaneIdentyfikacyjne>
          <NIP><xsl:value-of select="translate(DaneFirmy/NIP, ' -', '')"/></NIP>
          <Nazwa><xsl:value-of select="DaneFirmy/NazwaFirmy"/></Nazwa>
        </DaneIdentyfikacyjne>
        <xsl:apply-templates select="DaneFirmy/FirmaAdres"/>
      </Podmiot1>
      <Podmiot2>
        <DaneIdentyfikacyjne>
          <xsl:choose>
            <xsl:when test="normalize-space(KontrahentNip) != ''"><NIP><xsl:value-of select="translate(KontrahentNip, ' -', '')"/></NIP></xsl:when>
            <xsl:when test="normalize-space(KontrahentNipEU) != ''">
              <KodUE><xsl:value-of select="substring(normalize-space(KontrahentNipEU), 1, 2)"/></KodUE>
              <NrVatUE><xsl:value-of select="substring(normalize-space(KontrahentNipEU), 3)"/></NrVatUE>
            </xsl:when>
            <xsl:otherwise><BrakID>1</BrakID></xsl:otherwise>
          </xsl:choose>
          <Nazwa>
            <xsl:choose>
              <xsl:when test="normalize-space(KontrahentNazwa) != ''"><xsl:value-of select="KontrahentNazwa"/></xsl:when>
              <xsl:otherwise><xsl:value-of select="normalize-space(concat(KontrahentImie, ' ', KontrahentNazwisko))"/></xsl:otherwise>
            </xsl:choose>
          </Nazwa>
        </DaneIdentyfikacyjne>
        <xsl:apply-templates select="KontrahentAdres[normalize-space(Miejscowosc) != '']"/>
        <xsl:call-template name="Podmiot2Dodatkowe"/>
      </Podmiot2>
      <Fa>
        <KodWaluty>
          <xsl:choose>
            <xsl:when test="normalize-space(WalutaSymbol) != ''"><xsl:value-of select="WalutaSymbol"/></xsl:when>
            <xsl:otherwise>PLN</xsl:otherwise>
          </xsl:choose>
        </KodWaluty>
        <P_1><xsl:value-of select="substring(DataWystawieniaDokumentu, 1, 10)"/></P_1>
        <xsl:if test="normalize-space(MiejsceWystawieniaDokumentu) != ''"><P_1M><xsl:value-of select="MiejsceWystawieniaDokumentu"/></P_1M></xsl:if>
        <P_2><xsl:value-of select="NumerWewnetrzny"/></P_2>
        <xsl:if test="DataOperacjiGospodarczej != '' and substring(DataOperacjiGospodarczej, 1, 10) != substring(DataWystawieniaDokumentu, 1, 10)">
          <P_6><xsl:value-of select="substring(DataOperacjiGospodarczej, 1, 10)"/></P_6>
        </xsl:if>
        <xsl:call-template name="stawka"><xsl:with-param name="s" select="$s[StawkaVatKod = '23' or StawkaVatKod = '22']"/><xsl:with-param name="n" select="'1'"/></xsl:call-template>
        <xsl:call-template name="stawka"><xsl:with-param name="s" select="$s[StawkaVatKod = '8' or StawkaVatKod = '7']"/><xsl:with-param name="n" select="'2'"/></xsl:call-template>
        <xsl:call-template name="stawka"><xsl:with-param name="s" select="$s[StawkaVatKod = '5']"/><xsl:with-param name="n" select="'3'"/></xsl:call-template>
        <xsl:call-template name="stawka"><xsl:with-param name="s" select="$s[StawkaVatKod = '4' or StawkaVatKod = '3']"/><xsl:with-param name="n" select="'4'"/></xsl:call-template>
        <xsl:call-template name="netto"><xsl:with-param name="s" select="$s[StawkaVatKod = '0']"/><xsl:with-param name="n" select="'6_1'"/></xsl:call-template>
        <xsl:call-template name="netto"><xsl:with-param name="s" select="$s[StawkaVatKod = '0-WDT']"/><xsl:with-param name="n" select="'6_2'"/></xsl:call-template>
        <xsl:call-template name="netto"><xsl:with-param name="s" select="$s[StawkaVatKod = '0-EXP']"/><xsl:with-param name="n" select="'6_3'"/></xsl:call-template>
        <xsl:call-template name="netto"><xsl:with-param name="s" select="$s[StawkaVatKod = 'ZW']"/><xsl:with-param name="n" select="'7'"/></xsl:call-template>
        <xsl:call-template name="netto"><xsl:with-param name="s" select="$s[StawkaVatKod = 'NP']"/><xsl:with-param name="n" select="'8'"/></xsl:call-template>
        <xsl:call-template name="netto"><xsl:with-param name="s" select="$s[StawkaVatKod = 'NP-UE']"/><xsl:with-param name="n" select="'9'"/></xsl:call-template>
        <xsl:call-template name="netto"><xsl:with-param name="s" select="$s[StawkaVatKod = 'OO']"/><xsl:with-param name="n" select="'10'"/></xsl:call-template>
        <xsl:call-template name="netto"><xsl:with-param name="s" select="$s[StawkaVatKod = 'MARZA']"/><xsl:with-param name="n" select="'11'"/></xsl:call-template>
        <P_15><xsl:value-of select="format-number(WartoscBrutto, '0.00')"/></P_15>
        <Adnotacje>
          <P_16><xsl:call-template name="tak12"><xsl:with-param name="b" select="MetodaKasowa = 'true'"/></xsl:call-template></P_16>
          <P_17><xsl:call-template name="tak12"><xsl:with-param name="b" select="Samofakturowanie = 'true'"/></xsl:call-template></P_17>
          <P_18><xsl:call-template name="tak12"><xsl:with-param name="b" select="OdwrotneObciazenie = 'true'"/></xsl:call-template></P_18>
          <P_18A><xsl:call-template name="tak12"><xsl:with-param name="b" select="MPP = 'true'"/></xsl:call-template></P_18A>
          <Zwolnienie>
            <xsl:choose>
              <xsl:when test="ZwolnienieVAT = 'true' or $s[StawkaVatKod = 'ZW']">
                <P_19>1</P_19>
                <P_19A>
                  <xsl:choose>
                    <xsl:when test="normalize-space(AdnotacjaPrawna) != ''"><xsl:value-of select="AdnotacjaPrawna"/></xsl:when>
                    <xsl:otherwise>art. 43 ust. 1 ustawy o VAT</xsl:otherwise>
                  </xsl:choose>
                </P_19A>
              </xsl:when>
              <xsl:otherwise><P_19N>1</P_19N></xsl:otherwise>
            </xsl:choose>
          </Zwolnienie>
          <NoweSrodkiTransportu><P_22N>1</P_22N></NoweSrodkiTransportu>
          <P_23>2</P_23>
          <PMarzy>
            <xsl:choose>
              <xsl:when test="normalize-space(ProceduraMarzy) != ''"><P_PMarzy>1</P_PMarzy><P_PMarzy_3_1>1</P_PMarzy_3_1></xsl:when>
              <xsl:otherwise><P_PMarzyN>1</P_PMarzyN></xsl:otherwise>
            </xsl:choose>
          </PMarzy>
        </Adnotacje>
        <xsl:choose>
          <xsl:when test="TypDokumentuKod = 'FVSK' or TypDokumentuKod = 'FSK'">
            <RodzajFaktury>KOR</RodzajFaktury>
            <xsl:if test="normalize-space(PrzyczynaKorekty) != ''"><PrzyczynaKorekty><xsl:value-of select="PrzyczynaKorekty"/></PrzyczynaKorekty></xsl:if>
            <DaneFaKorygowanej>
              <DataWystFaKorygowanej><xsl:value-of select="substring(DokumentKorygowanyDataWystawienia, 1, 10)"/></DataWystFaKorygowanej>
              <NrFaKorygowanej><xsl:value-of select="DokumentKorygowanyNumer"/></NrFaKorygowanej>
              <xsl:choose>
                <xsl:when test="normalize-space(DokumentKorygowanyNumerKSeF) != ''"><NrKSeF>1</NrKSeF><NrKSeFFaKorygowanej><xsl:value-of select="DokumentKorygowanyNumerKSeF"/></NrKSeFFaKorygowanej></xsl:when>
                <xsl:otherwise><NrKSeFN>1</NrKSeFN></xsl:otherwise>
              </xsl:choose>
            </DaneFaKorygowanej>
          </xsl:when>
          <xsl:otherwise><RodzajFaktury>VAT</RodzajFaktury></xsl:otherwise>
        </xsl:choose>
        <xsl:apply-templates select="Pozycje/DokumentPozycja | PozycjeKorygowane/DokumentPozycja"/>
        <xsl:call-template name="Platnosc"/>
      </Fa>
    </Faktura>
  </xsl:template>

  <!-- nabywca: w FA (2) nic więcej; FA (3) dopisuje JST i GV -->
  <xsl:template name="Podmiot2Dodatkowe"/>

  <xsl:template match="FirmaAdres | KontrahentAdres">
    <Adres>
      <KodKraju>
        <xsl:choose>
          <xsl:when test="normalize-space(PanstwoKod) != ''"><xsl:value-of select="PanstwoKod"/></xsl:when>
          <xsl:otherwise>PL</xsl:otherwise>
        </xsl:choose>
      </KodKraju>
      <xsl:choose>
        <xsl:when test="Uproszczony = 'true'">
          <AdresL1><xsl:value-of select="AdresUprLinia1"/></AdresL1>
          <xsl:if test="normalize-space(AdresUprLinia2) != ''"><AdresL2><xsl:value-of select="AdresUprLinia2"/></AdresL2></xsl:if>
        </xsl:when>
        <xsl:otherwise>
          <xsl:variable name="lokal"><xsl:if test="normalize-space(NumerLokalu) != ''">/<xsl:value-of select="NumerLokalu"/></xsl:if></xsl:variable>
          <xsl:variable name="ulica">
            <xsl:choose>
              <xsl:when test="normalize-space(Ulica) != ''"><xsl:value-of select="Ulica"/></xsl:when>
              <xsl:otherwise><xsl:value-of select="Miejscowosc"/></xsl:otherwise>
            </xsl:choose>
          </xsl:variable>
          <AdresL1><xsl:value-of select="normalize-space(concat($ulica, ' ', NumerDomu, $lokal))"/></AdresL1>
          <AdresL2><xsl:value-of select="normalize-space(concat(KodPocztowy, ' ', Miejscowosc))"/></AdresL2>
        </xsl:otherwise>
      </xsl:choose>
    </Adres>
  </xsl:template>

  <xsl:template match="DokumentPozycja">
    <FaWiersz>
      <NrWierszaFa><xsl:value-of select="position()"/></NrWierszaFa>
      <P_7><xsl:value-of select="Nazwa"/></P_7>
      <xsl:if test="normalize-space(PKWIU) != ''"><PKWiU><xsl:value-of select="PKWIU"/></PKWiU></xsl:if>
      <xsl:if test="normalize-space(JednostkaMiary) != ''"><P_8A><xsl:value-of select="JednostkaMiary"/></P_8A></xsl:if>
      <P_8B><xsl:value-of select="Ilosc"/></P_8B>
      <P_9A><xsl:value-of select="format-number(CenaNetto, '0.00')"/></P_9A>
      <P_11><xsl:value-of select="format-number(WartoscNetto, '0.00')"/></P_11>
      <xsl:if test="StawkaVatKod != 'MARZA' and normalize-space(StawkaVatKod) != ''"><P_12><xsl:apply-templates select="StawkaVatKod"/></P_12></xsl:if>
      <xsl:if test="parent::PozycjeKorygowane"><StanPrzed>1</StanPrzed></xsl:if>
    </FaWiersz>
  </xsl:template>

  <!-- stawka wiersza (P_12) w wartościach FA (2) -->
  <xsl:template match="StawkaVatKod">
    <xsl:choose>
      <xsl:when test=". = '0-WDT' or . = '0-EXP'">0</xsl:when>
      <xsl:when test=". = 'NP-UE'">np</xsl:when>
      <xsl:otherwise><xsl:value-of select="translate(., 'ZWNPO', 'zwnpo')"/></xsl:otherwise>
    </xsl:choose>
  </xsl:template>

  <xsl:template name="Platnosc">
    <Platnosc>
      <xsl:choose>
        <xsl:when test="Zaplacono = 'true'">
          <Zaplacono>1</Zaplacono>
          <DataZaplaty>
            <xsl:choose>
              <xsl:when test="DataZaplaty != ''"><xsl:value-of select="substring(DataZaplaty, 1, 10)"/></xsl:when>
              <xsl:otherwise><xsl:value-of select="substring(DataWystawieniaDokumentu, 1, 10)"/></xsl:otherwise>
            </xsl:choose>
          </DataZaplaty>
        </xsl:when>
        <xsl:when test="TerminPlatnosci != ''">
          <TerminPlatnosci><Termin><xsl:value-of select="substring(TerminPlatnosci, 1, 10)"/></Termin></TerminPlatnosci>
        </xsl:when>
      </xsl:choose>
      <xsl:variable name="f" select="FormaPlatnosci/Kod"/>
      <xsl:choose>
        <xsl:when test="$f = 'GOTOWKA'"><FormaPlatnosci>1</FormaPlatnosci></xsl:when>
        <xsl:when test="$f = 'KARTA'"><FormaPlatnosci>2</FormaPlatnosci></xsl:when>
        <xsl:when test="$f = 'BON'"><FormaPlatnosci>3</FormaPlatnosci></xsl:when>
        <xsl:when test="$f = 'CZEK'"><FormaPlatnosci>4</FormaPlatnosci></xsl:when>
        <xsl:when test="$f = 'KREDYT'"><FormaPlatnosci>5</FormaPlatnosci></xsl:when>
        <xsl:when test="$f = 'PRZELEW'"><FormaPlatnosci>6</FormaPlatnosci></xsl:when>
        <xsl:when test="$f = 'P_MOBILNA'"><FormaPlatnosci>7</FormaPlatnosci></xsl:when>
        <xsl:when test="normalize-space(FormaPlatnosci/Wartosc) != ''"><PlatnoscInna>1</PlatnoscInna><OpisPlatnosci><xsl:value-of select="FormaPlatnosci/Wartosc"/></OpisPlatnosci></xsl:when>
      </xsl:choose>
      <xsl:if test="normalize-space(DaneFirmy/RachunekBankowy) != ''">
        <RachunekBankowy><NrRB><xsl:value-of select="translate(DaneFirmy/RachunekBankowy, ' -', '')"/></NrRB></RachunekBankowy>
      </xsl:if>
    </Platnosc>
  </xsl:template>

  <xsl:template name="stawka">
    <xsl:param name="s"/>
    <xsl:param name="n"/>
    <xsl:if test="$s">
      <xsl:element name="P_13_{$n}"><xsl:value-of select="format-number(sum($s/WartoscNetto), '0.00')"/></xsl:element>
      <xsl:element name="P_14_{$n}"><xsl:value-of select="format-number(sum($s/WartoscVat), '0.00')"/></xsl:element>
    </xsl:if>
  </xsl:template>

  <xsl:template name="netto">
    <xsl:param name="s"/>
    <xsl:param name="n"/>
    <xsl:if test="$s"><xsl:element name="P_13_{$n}"><xsl:value-of select="format-number(sum($s/WartoscNetto), '0.00')"/></xsl:element></xsl:if>
  </xsl:template>

  <xsl:template name="tak12">
    <xsl:param name="b"/>
    <xsl:choose><xsl:when test="$b">1</xsl:when><xsl:otherwise>2</xsl:otherwise></xsl:choose>
  </xsl:template>
</xsl:stylesheet>
