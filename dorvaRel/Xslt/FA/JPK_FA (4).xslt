<?xml version="1.0" encoding="utf-8"?>
<!-- Eksport dokumentów do JPK_FA (4): nagłówek z okresem i kodem urzędu, podmiot (sprzedawca), faktury z sumami
     netto i VAT według stawek, kontrola faktur, wiersze faktur i kontrola wierszy. Wejście: dokument "Dokumenty"
     (Naglowek, Podmiot, Lista/Dokument z Pozycje/Pozycja). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns="http://jpk.mf.gov.pl/wzor/2022/02/17/02171/">
  <xsl:output method="xml" encoding="utf-8" indent="yes"/>

  <xsl:variable name="faktury" select="/Dokumenty/Lista/Dokument"/>
  <xsl:variable name="sprzedawca" select="/Dokumenty/Podmiot"/>

  <xsl:template match="/Dokumenty">
    <JPK>
      <Naglowek>
        <KodFormularza kodSystemowy="JPK_FA (4)" wersjaSchemy="1-0">JPK_FA</KodFormularza>
        <WariantFormularza>4</WariantFormularza>
        <CelZlozenia>1</CelZlozenia>
        <DataWytworzeniaJPK><xsl:value-of select="substring(Naglowek/DataWytworzenia, 1, 19)"/></DataWytworzeniaJPK>
        <DataOd><xsl:value-of select="substring(Naglowek/DataOd, 1, 10)"/></DataOd>
        <DataDo><xsl:value-of select="substring(Naglowek/DataDo, 1, 10)"/></DataDo>
        <KodUrzedu><xsl:value-of select="Podmiot/UrzadSkarbowyKod"/></KodUrzedu>
      </Naglowek>
      <Podmiot1>
        <IdentyfikatorPodmiotu>
          <NIP><xsl:value-of select="translate(Podmiot/NIP, ' -', '')"/></NIP>
          <PelnaNazwa><xsl:value-of select="Podmiot/Nazwa"/></PelnaNazwa>
        </IdentyfikatorPodmiotu>
        <AdresPodmiotu>
          <KodKraju><xsl:value-of select="Podmiot/PodmiotAdres/KodKraju"/></KodKraju>
          <Wojewodztwo><xsl:value-of select="Podmiot/PodmiotAdres/Wojewodztwo"/></Wojewodztwo>
          <Powiat><xsl:value-of select="Podmiot/PodmiotAdres/Powiat"/></Powiat>
          <Gmina><xsl:value-of select="Podmiot/PodmiotAdres/Gmina"/></Gmina>
          <xsl:if test="normalize-space(Podmiot/PodmiotAdres/Ulica) != ''"><Ulica><xsl:value-of select="Podmiot/PodmiotAdres/Ulica"/></Ulica></xsl:if>
          <NrDomu><xsl:value-of select="Podmiot/PodmiotAdres/NrDomu"/></NrDomu>
          <xsl:if test="normalize-space(Podmiot/PodmiotAdres/NrLokalu) != ''"><NrLokalu><xsl:value-of select="Podmiot/PodmiotAdres/NrLokalu"/></NrLokalu></xsl:if>
          <Miejscowosc><xsl:value-of select="Podmiot/PodmiotAdres/Miejscowosc"/></Miejscowosc>
          <KodPocztowy><xsl:value-of select="Podmiot/PodmiotAdres/KodPocztowy"/></KodPocztowy>
        </AdresPodmiotu>
      </Podmiot1>
      <xsl:apply-templates select="$faktury" mode="faktura"/>
      <FakturaCtrl>
        <LiczbaFaktur><xsl:value-of select="count($faktury)"/></LiczbaFaktur>
        <WartoscFaktur><xsl:value-of select="format-number(sum($faktury/WartoscBrutto), '0.00')"/></WartoscFaktur>
      </FakturaCtrl>
      <xsl:apply-templates select="$faktury/Pozycje/Pozycja" mode="wiersz"/>
      <FakturaWierszCtrl>
        <LiczbaWierszyFaktur><xsl:value-of select="count($faktury/Pozycje/Pozycja)"/></LiczbaWierszyFaktur>
        <WartoscWierszyFaktur><xsl:value-of select="format-number(sum($faktury/Pozycje/Pozycja/WartoscNetto), '0.00')"/></WartoscWierszyFaktur>
      </FakturaWierszCtrl>
    </JPK>
  </xsl:template>

  <xsl:template match="Dokument" mode="faktura">
    <xsl:variable name="p" select="Pozycje/Pozycja"/>
    <Faktura>
      <KodWaluty>
        <xsl:choose>
          <xsl:when test="normalize-space(WalutaSymbol) != ''"><xsl:value-of select="WalutaSymbol"/></xsl:when>
          <xsl:otherwise><xsl:value-of select="/Dokumenty/Naglowek/DomyslnyKodWaluty"/></xsl:otherwise>
        </xsl:choose>
      </KodWaluty>
      <P_1><xsl:value-of select="substring(DataWystawieniaDokumentu, 1, 10)"/></P_1>
      <P_2A><xsl:value-of select="NumerWewnetrzny"/></P_2A>
      <P_3A><xsl:value-of select="KontrahentNazwa"/></P_3A>
      <P_3B><xsl:value-of select="KontrahentAdres1Linia"/></P_3B>
      <P_3C><xsl:value-of select="$sprzedawca/Nazwa"/></P_3C>
      <P_3D><xsl:value-of select="$sprzedawca/PodmiotAdresFull"/></P_3D>
      <P_4A>PL</P_4A>
      <P_4B><xsl:value-of select="translate($sprzedawca/NIP, ' -', '')"/></P_4B>
      <xsl:if test="normalize-space(KontrahentNip) != ''"><P_5B><xsl:value-of select="translate(KontrahentNip, ' -', '')"/></P_5B></xsl:if>
      <xsl:if test="DataOperacjiGospodarczej != ''"><P_6><xsl:value-of select="substring(DataOperacjiGospodarczej, 1, 10)"/></P_6></xsl:if>
      <xsl:call-template name="stawka"><xsl:with-param name="p" select="$p[StawkaVatKod = '23' or StawkaVatKod = '22']"/><xsl:with-param name="n" select="'1'"/></xsl:call-template>
      <xsl:call-template name="stawka"><xsl:with-param name="p" select="$p[StawkaVatKod = '8' or StawkaVatKod = '7']"/><xsl:with-param name="n" select="'2'"/></xsl:call-template>
      <xsl:call-template name="stawka"><xsl:with-param name="p" select="$p[StawkaVatKod = '5']"/><xsl:with-param name="n" select="'3'"/></xsl:call-template>
      <xsl:if test="$p[StawkaVatKod = '0']"><P_13_6_1><xsl:value-of select="format-number(sum($p[StawkaVatKod = '0']/WartoscNetto), '0.00')"/></P_13_6_1></xsl:if>
      <xsl:if test="$p[StawkaVatKod = '0-WDT']"><P_13_6_2><xsl:value-of select="format-number(sum($p[StawkaVatKod = '0-WDT']/WartoscNetto), '0.00')"/></P_13_6_2></xsl:if>
      <xsl:if test="$p[StawkaVatKod = '0-EXP']"><P_13_6_3><xsl:value-of select="format-number(sum($p[StawkaVatKod = '0-EXP']/WartoscNetto), '0.00')"/></P_13_6_3></xsl:if>
      <xsl:if test="$p[StawkaVatKod = 'ZW']"><P_13_7><xsl:value-of select="format-number(sum($p[StawkaVatKod = 'ZW']/WartoscNetto), '0.00')"/></P_13_7></xsl:if>
      <P_15><xsl:value-of select="format-number(WartoscBrutto, '0.00')"/></P_15>
      <P_16><xsl:value-of select="MetodaKasowa = 'true'"/></P_16>
      <P_17><xsl:value-of select="Samofakturowanie = 'true'"/></P_17>
      <P_18><xsl:value-of select="OdwrotneObciazenie = 'true'"/></P_18>
      <P_18A><xsl:value-of select="MPP = 'true'"/></P_18A>
      <P_19><xsl:value-of select="ZwolnienieVAT = 'true'"/></P_19>
      <xsl:if test="ZwolnienieVAT = 'true' and normalize-space(AdnotacjaPrawna) != ''"><P_19A><xsl:value-of select="AdnotacjaPrawna"/></P_19A></xsl:if>
      <P_106E_2>false</P_106E_2>
      <P_106E_3><xsl:value-of select="normalize-space(ProceduraMarzy) != ''"/></P_106E_3>
      <xsl:choose>
        <xsl:when test="TypDokumentuKod = 'FVSK'">
          <RodzajFaktury>KOREKTA</RodzajFaktury>
          <PrzyczynaKorekty><xsl:value-of select="PrzyczynaKorekty"/></PrzyczynaKorekty>
          <NrFaKorygowanej><xsl:value-of select="DokumentKorygowanyNumer"/></NrFaKorygowanej>
        </xsl:when>
        <xsl:otherwise><RodzajFaktury>VAT</RodzajFaktury></xsl:otherwise>
      </xsl:choose>
    </Faktura>
  </xsl:template>

  <!-- P_13_n (netto) i P_14_n (VAT) dla jednej stawki, gdy faktura ma pozycje w tej stawce -->
  <xsl:template name="stawka">
    <xsl:param name="p"/>
    <xsl:param name="n"/>
    <xsl:if test="$p">
      <xsl:element name="P_13_{$n}" namespace="http://jpk.mf.gov.pl/wzor/2022/02/17/02171/"><xsl:value-of select="format-number(sum($p/WartoscNetto), '0.00')"/></xsl:element>
      <xsl:element name="P_14_{$n}" namespace="http://jpk.mf.gov.pl/wzor/2022/02/17/02171/"><xsl:value-of select="format-number(sum($p/WartoscVat), '0.00')"/></xsl:element>
    </xsl:if>
  </xsl:template>

  <xsl:template match="Pozycja" mode="wiersz">
    <FakturaWiersz>
      <P_2B><xsl:value-of select="../../NumerWewnetrzny"/></P_2B>
      <P_7><xsl:value-of select="Nazwa"/></P_7>
      <xsl:if test="normalize-space(JednostkaMiary) != ''"><P_8A><xsl:value-of select="JednostkaMiary"/></P_8A></xsl:if>
      <P_8B><xsl:value-of select="Ilosc"/></P_8B>
      <P_9A><xsl:value-of select="format-number(CenaNetto, '0.00')"/></P_9A>
      <P_11><xsl:value-of select="format-number(WartoscNetto, '0.00')"/></P_11>
      <P_12>
        <xsl:choose>
          <xsl:when test="StawkaVatKod = '0-WDT' or StawkaVatKod = '0-EXP'">0</xsl:when>
          <xsl:when test="StawkaVatKod = 'NP-UE'">np</xsl:when>
          <xsl:otherwise><xsl:value-of select="translate(StawkaVatKod, 'ZWNPO', 'zwnpo')"/></xsl:otherwise>
        </xsl:choose>
      </P_12>
    </FakturaWiersz>
  </xsl:template>
</xsl:stylesheet>
