<?xml version="1.0" encoding="utf-8"?>
<!--
  JPK_VAT (3): the VAT register alone (XtraUserControlRejestrVATExport's XML, root VAT; the screen hides the
  declaration for it) as the older audit file: header with the period DataOd-DataDo and the correction's number as
  CelZlozenia (0: filed the first time), the subject, and, when Naglowek/Ewidencja is set, one SprzedazWiersz or
  ZakupWiersz per entry of Lista by TypRejestru S or Z with their control sums. The amount columns of the sales
  rows are those of JPK_V7M (1), whose templates it imports; purchases carry K_45 (net) and K_46 (tax).
-->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:import href="JPK_V7M%20(1).xslt"/>

  <xsl:variable name="ns" select="'http://jpk.mf.gov.pl/wzor/2017/11/13/1113/'"/>
  <xsl:variable name="kodSystemowy" select="'JPK_VAT (3)'"/>
  <xsl:variable name="wersjaSchemy" select="'1-1'"/>
  <xsl:variable name="wariant" select="'3'"/>

  <xsl:template match="VAT" mode="jpk">
    <JPK>
      <Naglowek>
        <KodFormularza kodSystemowy="{$kodSystemowy}" wersjaSchemy="{$wersjaSchemy}"><xsl:value-of select="$kodFormularza"/></KodFormularza>
        <WariantFormularza><xsl:value-of select="$wariant"/></WariantFormularza>
        <CelZlozenia><xsl:value-of select="Naglowek/Korekta"/></CelZlozenia>
        <DataOd><xsl:call-template name="data"><xsl:with-param name="v" select="Naglowek/DataOd"/></xsl:call-template></DataOd>
        <DataDo><xsl:call-template name="data"><xsl:with-param name="v" select="Naglowek/DataDo"/></xsl:call-template></DataDo>
      </Naglowek>
      <xsl:for-each select="Podmiot">
        <Podmiot1>
          <NIP><xsl:value-of select="translate(NIP, '- ', '')"/></NIP>
          <PelnaNazwa><xsl:value-of select="Nazwa"/></PelnaNazwa>
          <xsl:call-template name="opcja"><xsl:with-param name="nazwa" select="'Email'"/><xsl:with-param name="v" select="Email"/></xsl:call-template>
        </Podmiot1>
      </xsl:for-each>
      <xsl:if test="Naglowek/Ewidencja = 'true'">
        <xsl:variable name="es" select="Lista/SprzedazZakup[TypRejestru = 'S']"/>
        <xsl:variable name="ez" select="Lista/SprzedazZakup[TypRejestru = 'Z']"/>
        <xsl:for-each select="$es">
          <SprzedazWiersz>
            <LpSprzedazy><xsl:value-of select="position()"/></LpSprzedazy>
            <xsl:call-template name="kontrahent"><xsl:with-param name="nr" select="'NrKontrahenta'"/><xsl:with-param name="nazwa" select="'NazwaKontrahenta'"/><xsl:with-param name="adres" select="'AdresKontrahenta'"/></xsl:call-template>
            <DowodSprzedazy><xsl:value-of select="NumerDokumentu"/></DowodSprzedazy>
            <DataWystawienia><xsl:call-template name="data"><xsl:with-param name="v" select="DataWystawieniaDokumentu"/></xsl:call-template></DataWystawienia>
            <xsl:call-template name="opcja"><xsl:with-param name="nazwa" select="'DataSprzedazy'"/><xsl:with-param name="v" select="substring(DataOperacjiGospodarczej, 1, 10)"/></xsl:call-template>
            <xsl:call-template name="k"><xsl:with-param name="n" select="'K_10'"/><xsl:with-param name="v" select="NaleznyVatZWSumaNetto"/></xsl:call-template>
            <xsl:call-template name="k"><xsl:with-param name="n" select="'K_11'"/><xsl:with-param name="v" select="NaleznyVatNPSumaNetto"/></xsl:call-template>
            <xsl:call-template name="k"><xsl:with-param name="n" select="'K_13'"/><xsl:with-param name="v" select="NaleznyVat0SumaNetto"/></xsl:call-template>
            <xsl:call-template name="k"><xsl:with-param name="n" select="'K_15'"/><xsl:with-param name="v" select="NaleznyVat5SumaNetto"/></xsl:call-template>
            <xsl:call-template name="k"><xsl:with-param name="n" select="'K_16'"/><xsl:with-param name="v" select="NaleznyVat5SumaPodatek"/></xsl:call-template>
            <xsl:call-template name="k"><xsl:with-param name="n" select="'K_17'"/><xsl:with-param name="v" select="NaleznyVat8SumaNetto"/></xsl:call-template>
            <xsl:call-template name="k"><xsl:with-param name="n" select="'K_18'"/><xsl:with-param name="v" select="NaleznyVat8SumaPodatek"/></xsl:call-template>
            <xsl:call-template name="k"><xsl:with-param name="n" select="'K_19'"/><xsl:with-param name="v" select="NaleznyVat23SumaNetto"/></xsl:call-template>
            <xsl:call-template name="k"><xsl:with-param name="n" select="'K_20'"/><xsl:with-param name="v" select="NaleznyVat23SumaPodatek"/></xsl:call-template>
            <xsl:call-template name="k"><xsl:with-param name="n" select="'K_31'"/><xsl:with-param name="v" select="NaleznyVatOOSumaNetto"/></xsl:call-template>
          </SprzedazWiersz>
        </xsl:for-each>
        <SprzedazCtrl>
          <LiczbaWierszySprzedazy><xsl:value-of select="count($es)"/></LiczbaWierszySprzedazy>
          <PodatekNalezny><xsl:call-template name="kwota"><xsl:with-param name="v" select="sum($es/NaleznyVat5SumaPodatek | $es/NaleznyVat8SumaPodatek | $es/NaleznyVat23SumaPodatek)"/></xsl:call-template></PodatekNalezny>
        </SprzedazCtrl>
        <xsl:for-each select="$ez">
          <ZakupWiersz>
            <LpZakupu><xsl:value-of select="position()"/></LpZakupu>
            <xsl:call-template name="kontrahent"><xsl:with-param name="nr" select="'NrDostawcy'"/><xsl:with-param name="nazwa" select="'NazwaDostawcy'"/><xsl:with-param name="adres" select="'AdresDostawcy'"/></xsl:call-template>
            <DowodZakupu><xsl:value-of select="NumerDokumentu"/></DowodZakupu>
            <DataZakupu><xsl:call-template name="data"><xsl:with-param name="v" select="DataWystawieniaDokumentu"/></xsl:call-template></DataZakupu>
            <xsl:call-template name="opcja"><xsl:with-param name="nazwa" select="'DataWplywu'"/><xsl:with-param name="v" select="substring(DataOtrzymaniaDokumentu, 1, 10)"/></xsl:call-template>
            <xsl:call-template name="k"><xsl:with-param name="n" select="'K_45'"/><xsl:with-param name="v" select="sum(NaliczonyVat23SumaNetto | NaliczonyVat8SumaNetto | NaliczonyVat5SumaNetto | NaliczonyVat0SumaNetto | NaliczonyVatZWSumaNetto | NaliczonyVatNPSumaNetto | NaliczonyVatOOSumaNetto)"/></xsl:call-template>
            <xsl:call-template name="k"><xsl:with-param name="n" select="'K_46'"/><xsl:with-param name="v" select="sum(NaliczonyVat23SumaPodatek | NaliczonyVat8SumaPodatek | NaliczonyVat5SumaPodatek)"/></xsl:call-template>
          </ZakupWiersz>
        </xsl:for-each>
        <ZakupCtrl>
          <LiczbaWierszyZakupow><xsl:value-of select="count($ez)"/></LiczbaWierszyZakupow>
          <PodatekNaliczony><xsl:call-template name="kwota"><xsl:with-param name="v" select="sum($ez/NaliczonyVat23SumaPodatek | $ez/NaliczonyVat8SumaPodatek | $ez/NaliczonyVat5SumaPodatek)"/></xsl:call-template></PodatekNaliczony>
        </ZakupCtrl>
      </xsl:if>
    </JPK>
  </xsl:template>

  <!-- The contractor: the number as it is kept (a foreign one with its country prefix; BRAK where there is none), the name and the address. -->
  <xsl:template name="kontrahent">
    <xsl:param name="nr"/>
    <xsl:param name="nazwa"/>
    <xsl:param name="adres"/>
    <xsl:element name="{$nr}">
      <xsl:choose>
        <xsl:when test="normalize-space(KontrahentNIP) != ''"><xsl:value-of select="translate(KontrahentNIP, '- ', '')"/></xsl:when>
        <xsl:when test="normalize-space(KontrahentNIPEU) != ''"><xsl:value-of select="translate(KontrahentNIPEU, '- ', '')"/></xsl:when>
        <xsl:otherwise>BRAK</xsl:otherwise>
      </xsl:choose>
    </xsl:element>
    <xsl:element name="{$nazwa}">
      <xsl:choose>
        <xsl:when test="normalize-space(KontrahentNazwa) != ''"><xsl:value-of select="KontrahentNazwa"/></xsl:when>
        <xsl:otherwise>BRAK</xsl:otherwise>
      </xsl:choose>
    </xsl:element>
    <xsl:element name="{$adres}">
      <xsl:choose>
        <xsl:when test="normalize-space(KontrahentAdresFull) != ''"><xsl:value-of select="normalize-space(KontrahentAdresFull)"/></xsl:when>
        <xsl:otherwise>BRAK</xsl:otherwise>
      </xsl:choose>
    </xsl:element>
  </xsl:template>

</xsl:stylesheet>
