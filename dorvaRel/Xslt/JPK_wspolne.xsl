<?xml version="1.0" encoding="utf-8"?>
<!--
  Shared part of the JPK export stylesheets (PKPIR, EWP, ST, VAT): the stylesheet of a format imports this one,
  sets $ns, $kodFormularza, $kodSystemowy, $wersjaSchemy and $wariant, and writes its document from the screen's
  own XML (root PKPIR, EWP, ST or VAT, with the Podmiot element the screen inserts) in the mode "jpk", with
  elements in no namespace. The last pass here moves every element into the format's namespace $ns, so the
  versions of one format that differ in namespace share one stylesheet.
-->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:msxsl="urn:schemas-microsoft-com:xslt" exclude-result-prefixes="msxsl">

  <xsl:variable name="ns" select="''"/>
  <xsl:variable name="kodFormularza" select="''"/>
  <xsl:variable name="kodSystemowy" select="''"/>
  <xsl:variable name="wersjaSchemy" select="'1-0'"/>
  <xsl:variable name="wariant" select="'1'"/>

  <xsl:template match="/">
    <xsl:variable name="jpk">
      <xsl:apply-templates select="*" mode="jpk"/>
    </xsl:variable>
    <xsl:apply-templates select="msxsl:node-set($jpk)/*" mode="ns"/>
  </xsl:template>

  <xsl:template match="*" mode="ns">
    <xsl:element name="{local-name()}" namespace="{$ns}">
      <xsl:copy-of select="@*"/>
      <xsl:apply-templates mode="ns"/>
    </xsl:element>
  </xsl:template>

  <!-- Date part (yyyy-MM-dd) of a serialized DateTime. -->
  <xsl:template name="data">
    <xsl:param name="v" select="."/>
    <xsl:value-of select="substring($v, 1, 10)"/>
  </xsl:template>

  <!-- An amount with two decimals; an empty or nil value is 0.00. -->
  <xsl:template name="kwota">
    <xsl:param name="v" select="."/>
    <xsl:choose>
      <xsl:when test="string(number($v)) = 'NaN'">0.00</xsl:when>
      <xsl:otherwise><xsl:value-of select="format-number($v, '0.00')"/></xsl:otherwise>
    </xsl:choose>
  </xsl:template>

  <!-- An element written only when the value is not empty. -->
  <xsl:template name="opcja">
    <xsl:param name="nazwa"/>
    <xsl:param name="v"/>
    <xsl:if test="normalize-space($v) != ''">
      <xsl:element name="{$nazwa}"><xsl:value-of select="normalize-space($v)"/></xsl:element>
    </xsl:if>
  </xsl:template>

  <!-- Naglowek: the form's code and version, the purpose, the period, the currency (where given) and the tax office. -->
  <xsl:template name="naglowek">
    <xsl:param name="waluta" select="Naglowek/DomyslnyKodWaluty"/>
    <xsl:param name="po"/>
    <Naglowek>
      <KodFormularza kodSystemowy="{$kodSystemowy}" wersjaSchemy="{$wersjaSchemy}"><xsl:value-of select="$kodFormularza"/></KodFormularza>
      <WariantFormularza><xsl:value-of select="$wariant"/></WariantFormularza>
      <CelZlozenia><xsl:value-of select="Naglowek/CelZlozenia"/></CelZlozenia>
      <DataOd><xsl:call-template name="data"><xsl:with-param name="v" select="Naglowek/DataOd"/></xsl:call-template></DataOd>
      <DataDo><xsl:call-template name="data"><xsl:with-param name="v" select="Naglowek/DataDo"/></xsl:call-template></DataDo>
      <xsl:copy-of select="$po"/>
      <xsl:if test="$waluta">
        <DomyslnyKodWaluty><xsl:value-of select="$waluta"/></DomyslnyKodWaluty>
      </xsl:if>
      <KodUrzedu><xsl:value-of select="Podmiot/UrzadSkarbowyKod"/></KodUrzedu>
    </Naglowek>
  </xsl:template>

  <!-- Podmiot1: the firm's identity and address from the Podmiot element. -->
  <xsl:template name="podmiot1">
    <xsl:for-each select="Podmiot">
      <Podmiot1>
        <IdentyfikatorPodmiotu>
          <NIP><xsl:value-of select="translate(NIP, '- ', '')"/></NIP>
          <PelnaNazwa><xsl:value-of select="Nazwa"/></PelnaNazwa>
          <xsl:call-template name="opcja"><xsl:with-param name="nazwa" select="'REGON'"/><xsl:with-param name="v" select="REGON"/></xsl:call-template>
        </IdentyfikatorPodmiotu>
        <xsl:for-each select="PodmiotAdres">
          <AdresPodmiotu>
            <KodKraju>
              <xsl:choose>
                <xsl:when test="normalize-space(KodKraju) != ''"><xsl:value-of select="normalize-space(KodKraju)"/></xsl:when>
                <xsl:otherwise>PL</xsl:otherwise>
              </xsl:choose>
            </KodKraju>
            <Wojewodztwo><xsl:value-of select="Wojewodztwo"/></Wojewodztwo>
            <Powiat><xsl:value-of select="Powiat"/></Powiat>
            <Gmina><xsl:value-of select="Gmina"/></Gmina>
            <xsl:call-template name="opcja"><xsl:with-param name="nazwa" select="'Ulica'"/><xsl:with-param name="v" select="Ulica"/></xsl:call-template>
            <NrDomu><xsl:value-of select="NrDomu"/></NrDomu>
            <xsl:call-template name="opcja"><xsl:with-param name="nazwa" select="'NrLokalu'"/><xsl:with-param name="v" select="NrLokalu"/></xsl:call-template>
            <Miejscowosc><xsl:value-of select="Miejscowosc"/></Miejscowosc>
            <KodPocztowy><xsl:value-of select="KodPocztowy"/></KodPocztowy>
            <xsl:call-template name="opcja"><xsl:with-param name="nazwa" select="'Poczta'"/><xsl:with-param name="v" select="Poczta"/></xsl:call-template>
          </AdresPodmiotu>
        </xsl:for-each>
      </Podmiot1>
    </xsl:for-each>
  </xsl:template>

  <!-- One fixed asset (WykazSrodkowTrwalych of the screen's XML) as a row of the register of fixed assets. -->
  <xsl:template match="WykazSrodkowTrwalych" mode="st">
    <STWiersz typ="G">
      <Lp><xsl:value-of select="Lp"/></Lp>
      <xsl:call-template name="opcja"><xsl:with-param name="nazwa" select="'DataNabycia'"/><xsl:with-param name="v" select="substring(DataNabycia, 1, 10)"/></xsl:call-template>
      <xsl:call-template name="opcja"><xsl:with-param name="nazwa" select="'DataPrzyjecia'"/><xsl:with-param name="v" select="substring(DataRozpoczeciaUzytkowania, 1, 10)"/></xsl:call-template>
      <xsl:call-template name="opcja"><xsl:with-param name="nazwa" select="'RodzajDowoduNabycia'"/><xsl:with-param name="v" select="DokumentNabyciaRodzaj"/></xsl:call-template>
      <xsl:call-template name="opcja"><xsl:with-param name="nazwa" select="'DowodNabycia'"/><xsl:with-param name="v" select="DokumentNabycia"/></xsl:call-template>
      <Nazwa><xsl:value-of select="Nazwa"/></Nazwa>
      <xsl:call-template name="opcja"><xsl:with-param name="nazwa" select="'SymbolKST'"/><xsl:with-param name="v" select="SymbolKST"/></xsl:call-template>
      <xsl:call-template name="opcja"><xsl:with-param name="nazwa" select="'NrInwentarzowy'"/><xsl:with-param name="v" select="NrInwentarzowy"/></xsl:call-template>
      <WartoscPoczatkowa><xsl:call-template name="kwota"><xsl:with-param name="v" select="WartoscPoczatkowa"/></xsl:call-template></WartoscPoczatkowa>
      <xsl:call-template name="opcja"><xsl:with-param name="nazwa" select="'StawkaAmortyzacji'"/><xsl:with-param name="v" select="StawkaAmoryzacyjna"/></xsl:call-template>
      <xsl:call-template name="opcja"><xsl:with-param name="nazwa" select="'MetodaAmortyzacji'"/><xsl:with-param name="v" select="MetodaAmortyzacji"/></xsl:call-template>
      <OdpisRoczny><xsl:call-template name="kwota"><xsl:with-param name="v" select="SumaOdpisowRoczna"/></xsl:call-template></OdpisRoczny>
      <OdpisNarastajaco><xsl:call-template name="kwota"><xsl:with-param name="v" select="SumaOdpisowNarastajaco"/></xsl:call-template></OdpisNarastajaco>
      <xsl:call-template name="opcja"><xsl:with-param name="nazwa" select="'DataZbycia'"/><xsl:with-param name="v" select="substring(DataZbyciaLikwidacji, 1, 10)"/></xsl:call-template>
      <xsl:call-template name="opcja"><xsl:with-param name="nazwa" select="'PrzyczynaZbycia'"/><xsl:with-param name="v" select="PrzyczynaLikwidacji"/></xsl:call-template>
      <xsl:call-template name="opcja"><xsl:with-param name="nazwa" select="'DowodZbycia'"/><xsl:with-param name="v" select="DokumentZbyciaLikwidacji"/></xsl:call-template>
      <xsl:call-template name="opcja"><xsl:with-param name="nazwa" select="'NrKSeFZbycia'"/><xsl:with-param name="v" select="DokumentZbyciaNumerKSeF"/></xsl:call-template>
    </STWiersz>
  </xsl:template>

  <!-- STCtrl: the number of fixed assets and the sum of their initial values. -->
  <xsl:template name="stctrl">
    <xsl:param name="wiersze"/>
    <STCtrl>
      <LiczbaWierszy><xsl:value-of select="count($wiersze)"/></LiczbaWierszy>
      <SumaWartosciPoczatkowej><xsl:call-template name="kwota"><xsl:with-param name="v" select="sum($wiersze/WartoscPoczatkowa[number(.) = number(.)])"/></xsl:call-template></SumaWartosciPoczatkowej>
    </STCtrl>
  </xsl:template>

</xsl:stylesheet>
