<?xml version="1.0" encoding="utf-8"?>
<!-- The e-invoice image (FA (3)) of a sales document: turns the document as XMLExporter writes it (<Dokument>, the
     DokumentDetails fields, its firm's data in DaneFirmy) into the invoice that KSeF takes; DokumentImportFA3 reads it back.
     Written for the program (the stylesheet installed with the program is not in the tree): sales invoices and their lines,
     VAT rates 23, 8, 5, 0 and zw. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns="http://crd.gov.pl/wzor/2025/06/25/13775/">
  <xsl:output method="xml" encoding="utf-8" indent="yes"/>

  <xsl:template name="data">
    <xsl:param name="v"/>
    <xsl:value-of select="substring($v, 1, 10)"/>
  </xsl:template>

  <xsl:template name="kwota">
    <xsl:param name="v"/>
    <xsl:value-of select="format-number($v, '0.00')"/>
  </xsl:template>

  <xsl:template name="adres">
    <xsl:param name="a"/>
    <Adres>
      <KodKraju>
        <xsl:choose>
          <xsl:when test="string($a/PanstwoKod) != ''"><xsl:value-of select="$a/PanstwoKod"/></xsl:when>
          <xsl:otherwise>PL</xsl:otherwise>
        </xsl:choose>
      </KodKraju>
      <AdresL1><xsl:value-of select="$a/AdresLinia1"/></AdresL1>
      <xsl:if test="string($a/AdresLinia2) != ''"><AdresL2><xsl:value-of select="$a/AdresLinia2"/></AdresL2></xsl:if>
    </Adres>
  </xsl:template>

  <!-- net and VAT sums of one rate, under the element names of that rate -->
  <xsl:template name="stawka">
    <xsl:param name="kod"/>
    <xsl:param name="netto"/>
    <xsl:param name="vat"/>
    <xsl:variable name="s" select="/Dokument/PodsumowanieVAT/StawkaVATSuma[StawkaVatKod = $kod]"/>
    <xsl:if test="$s">
      <xsl:element name="{$netto}"><xsl:call-template name="kwota"><xsl:with-param name="v" select="sum($s/WartoscNetto)"/></xsl:call-template></xsl:element>
      <xsl:if test="$vat != ''">
        <xsl:element name="{$vat}"><xsl:call-template name="kwota"><xsl:with-param name="v" select="sum($s/WartoscVat)"/></xsl:call-template></xsl:element>
      </xsl:if>
    </xsl:if>
  </xsl:template>

  <xsl:template match="/Dokument">
    <Faktura>
      <Naglowek>
        <KodFormularza kodSystemowy="FA (3)" wersjaSchemy="1-0E">FA</KodFormularza>
        <WariantFormularza>3</WariantFormularza>
        <DataWytworzeniaFa><xsl:value-of select="DataWytworzenia"/></DataWytworzeniaFa>
        <SystemInfo>dorvaRel</SystemInfo>
      </Naglowek>
      <Podmiot1>
        <DaneIdentyfikacyjne>
          <NIP><xsl:value-of select="DaneFirmy/NIP"/></NIP>
          <Nazwa><xsl:value-of select="DaneFirmy/NazwaFirmy"/></Nazwa>
        </DaneIdentyfikacyjne>
        <xsl:call-template name="adres"><xsl:with-param name="a" select="DaneFirmy/FirmaAdres"/></xsl:call-template>
      </Podmiot1>
      <Podmiot2>
        <DaneIdentyfikacyjne>
          <xsl:choose>
            <xsl:when test="string(KontrahentNip) != ''"><NIP><xsl:value-of select="KontrahentNip"/></NIP></xsl:when>
            <xsl:otherwise><BrakID>1</BrakID></xsl:otherwise>
          </xsl:choose>
          <Nazwa><xsl:value-of select="KontrahentNazwa"/></Nazwa>
        </DaneIdentyfikacyjne>
        <xsl:call-template name="adres"><xsl:with-param name="a" select="KontrahentAdres"/></xsl:call-template>
        <JST>2</JST>
        <GV>2</GV>
      </Podmiot2>
      <Fa>
        <KodWaluty>
          <xsl:choose>
            <xsl:when test="string(WalutaSymbol) != ''"><xsl:value-of select="WalutaSymbol"/></xsl:when>
            <xsl:otherwise>PLN</xsl:otherwise>
          </xsl:choose>
        </KodWaluty>
        <P_1><xsl:call-template name="data"><xsl:with-param name="v" select="DataWystawieniaDokumentu"/></xsl:call-template></P_1>
        <xsl:if test="string(MiejsceWystawieniaDokumentu) != ''"><P_1M><xsl:value-of select="MiejsceWystawieniaDokumentu"/></P_1M></xsl:if>
        <P_2><xsl:value-of select="NumerWewnetrzny"/></P_2>
        <xsl:if test="string(DataOperacjiGospodarczej) != ''">
          <P_6><xsl:call-template name="data"><xsl:with-param name="v" select="DataOperacjiGospodarczej"/></xsl:call-template></P_6>
        </xsl:if>
        <xsl:call-template name="stawka"><xsl:with-param name="kod" select="'23'"/><xsl:with-param name="netto" select="'P_13_1'"/><xsl:with-param name="vat" select="'P_14_1'"/></xsl:call-template>
        <xsl:call-template name="stawka"><xsl:with-param name="kod" select="'8'"/><xsl:with-param name="netto" select="'P_13_2'"/><xsl:with-param name="vat" select="'P_14_2'"/></xsl:call-template>
        <xsl:call-template name="stawka"><xsl:with-param name="kod" select="'5'"/><xsl:with-param name="netto" select="'P_13_3'"/><xsl:with-param name="vat" select="'P_14_3'"/></xsl:call-template>
        <xsl:call-template name="stawka"><xsl:with-param name="kod" select="'0'"/><xsl:with-param name="netto" select="'P_13_6_1'"/><xsl:with-param name="vat" select="''"/></xsl:call-template>
        <xsl:call-template name="stawka"><xsl:with-param name="kod" select="'ZW'"/><xsl:with-param name="netto" select="'P_13_7'"/><xsl:with-param name="vat" select="''"/></xsl:call-template>
        <P_15><xsl:call-template name="kwota"><xsl:with-param name="v" select="WartoscBrutto"/></xsl:call-template></P_15>
        <Adnotacje>
          <P_16><xsl:choose><xsl:when test="MetodaKasowa = 'true'">1</xsl:when><xsl:otherwise>2</xsl:otherwise></xsl:choose></P_16>
          <P_17><xsl:choose><xsl:when test="Samofakturowanie = 'true'">1</xsl:when><xsl:otherwise>2</xsl:otherwise></xsl:choose></P_17>
          <P_18><xsl:choose><xsl:when test="OdwrotneObciazenie = 'true'">1</xsl:when><xsl:otherwise>2</xsl:otherwise></xsl:choose></P_18>
          <P_18A><xsl:choose><xsl:when test="MPP = 'true'">1</xsl:when><xsl:otherwise>2</xsl:otherwise></xsl:choose></P_18A>
          <Zwolnienie>
            <xsl:choose>
              <xsl:when test="ZwolnienieVAT = 'true'"><P_19>1</P_19><P_19A><xsl:value-of select="AdnotacjaPrawna"/></P_19A></xsl:when>
              <xsl:otherwise><P_19N>1</P_19N></xsl:otherwise>
            </xsl:choose>
          </Zwolnienie>
          <NoweSrodkiTransportu><P_22N>1</P_22N></NoweSrodkiTransportu>
          <P_23>2</P_23>
          <PMarzy><P_PMarzyN>1</P_PMarzyN></PMarzy>
        </Adnotacje>
        <RodzajFaktury>VAT</RodzajFaktury>
        <xsl:for-each select="Pozycje/DokumentPozycja">
          <FaWiersz>
            <NrWierszaFa><xsl:value-of select="position()"/></NrWierszaFa>
            <P_7><xsl:value-of select="Nazwa"/></P_7>
            <P_8A><xsl:value-of select="JednostkaMiary"/></P_8A>
            <P_8B><xsl:value-of select="Ilosc"/></P_8B>
            <P_9A><xsl:call-template name="kwota"><xsl:with-param name="v" select="CenaNetto"/></xsl:call-template></P_9A>
            <P_11><xsl:call-template name="kwota"><xsl:with-param name="v" select="WartoscNetto"/></xsl:call-template></P_11>
            <P_12><xsl:value-of select="translate(StawkaVatKod, 'ZW', 'zw')"/></P_12>
          </FaWiersz>
        </xsl:for-each>
        <xsl:if test="FormaPlatnosci/Kod or string(TerminPlatnosci) != ''">
          <Platnosc>
            <xsl:if test="Zaplacono = 'true'">
              <Zaplacono>1</Zaplacono>
              <DataZaplaty><xsl:call-template name="data"><xsl:with-param name="v" select="DataZaplaty"/></xsl:call-template></DataZaplaty>
            </xsl:if>
            <xsl:if test="string(TerminPlatnosci) != ''">
              <TerminPlatnosci><Termin><xsl:call-template name="data"><xsl:with-param name="v" select="TerminPlatnosci"/></xsl:call-template></Termin></TerminPlatnosci>
            </xsl:if>
            <xsl:variable name="f" select="FormaPlatnosci/Kod"/>
            <xsl:choose>
              <xsl:when test="$f = 'GOTOWKA'"><FormaPlatnosci>1</FormaPlatnosci></xsl:when>
              <xsl:when test="$f = 'KARTA'"><FormaPlatnosci>2</FormaPlatnosci></xsl:when>
              <xsl:when test="$f = 'BON'"><FormaPlatnosci>3</FormaPlatnosci></xsl:when>
              <xsl:when test="$f = 'CZEK'"><FormaPlatnosci>4</FormaPlatnosci></xsl:when>
              <xsl:when test="$f = 'KREDYT'"><FormaPlatnosci>5</FormaPlatnosci></xsl:when>
              <xsl:when test="$f = 'PRZELEW'"><FormaPlatnosci>6</FormaPlatnosci></xsl:when>
              <xsl:when test="$f = 'P_MOBILNA'"><FormaPlatnosci>7</FormaPlatnosci></xsl:when>
            </xsl:choose>
          </Platnosc>
        </xsl:if>
      </Fa>
    </Faktura>
  </xsl:template>
</xsl:stylesheet>
