<?xml version="1.0" encoding="utf-8"?>
<!--
  JPK_V7M (1): the VAT register and the monthly VAT declaration (XtraUserControlRejestrVATExport's XML, root VAT) as
  the audit file: header with the year and month, subject, the declaration (Deklaracja, when Naglowek/Deklaracja is
  set: the sums of DeklaracjaLista, the choices left empty for the declaration editor, JPK_Form, to fill in) and the
  register (Ewidencja, when Naglowek/Ewidencja is set: one SprzedazWiersz or ZakupWiersz per entry of Lista by
  TypRejestru S or Z, with their control sums). JPK_V7M (2) and (3) import this one, JPK_V7K (1) to (3) import
  the V7M of their version and set $kwartalnie (the quarterly form: the declaration only in the file of the quarter's
  last month), JPK_VAT (3) takes its amount columns.
-->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:import href="../JPK_wspolne.xsl"/>

  <xsl:variable name="ns" select="'http://crd.gov.pl/wzor/2020/05/08/9393/'"/>
  <xsl:variable name="kodFormularza" select="'JPK_VAT'"/>
  <xsl:variable name="kodSystemowy" select="'JPK_V7M (1)'"/>
  <xsl:variable name="wersjaSchemy" select="'1-2E'"/>
  <xsl:variable name="wariant" select="'1'"/>
  <xsl:variable name="kodDeklaracji" select="'VAT-7 (21)'"/>
  <xsl:variable name="wariantDeklaracji" select="'21'"/>
  <xsl:variable name="kwartalnie" select="false()"/>

  <xsl:template match="VAT" mode="jpk">
    <xsl:variable name="s" select="DeklaracjaLista/SprzedazZakup[TypRejestru = 'S']"/>
    <xsl:variable name="z" select="DeklaracjaLista/SprzedazZakup[TypRejestru = 'Z']"/>
    <JPK>
      <Naglowek>
        <KodFormularza kodSystemowy="{$kodSystemowy}" wersjaSchemy="{$wersjaSchemy}"><xsl:value-of select="$kodFormularza"/></KodFormularza>
        <WariantFormularza><xsl:value-of select="$wariant"/></WariantFormularza>
        <CelZlozenia poz="P_7">
          <xsl:choose>
            <xsl:when test="Naglowek/Korekta &gt; 0">2</xsl:when>
            <xsl:otherwise>1</xsl:otherwise>
          </xsl:choose>
        </CelZlozenia>
        <KodUrzedu><xsl:value-of select="Podmiot/UrzadSkarbowyKod"/></KodUrzedu>
        <Rok><xsl:value-of select="Naglowek/Rok"/></Rok>
        <Miesiac><xsl:value-of select="number(Naglowek/Miesiac)"/></Miesiac>
      </Naglowek>
      <xsl:for-each select="Podmiot">
        <Podmiot1 rola="Podatnik">
          <xsl:choose>
            <xsl:when test="normalize-space(Imie) != '' and normalize-space(Nazwisko) != ''">
              <OsobaFizyczna>
                <NIP><xsl:value-of select="translate(NIP, '- ', '')"/></NIP>
                <ImiePierwsze><xsl:value-of select="Imie"/></ImiePierwsze>
                <Nazwisko><xsl:value-of select="Nazwisko"/></Nazwisko>
                <DataUrodzenia><xsl:call-template name="data"><xsl:with-param name="v" select="DataUrodzenia"/></xsl:call-template></DataUrodzenia>
                <Email><xsl:value-of select="Email"/></Email>
              </OsobaFizyczna>
            </xsl:when>
            <xsl:otherwise>
              <OsobaNiefizyczna>
                <NIP><xsl:value-of select="translate(NIP, '- ', '')"/></NIP>
                <PelnaNazwa><xsl:value-of select="Nazwa"/></PelnaNazwa>
                <Email><xsl:value-of select="Email"/></Email>
              </OsobaNiefizyczna>
            </xsl:otherwise>
          </xsl:choose>
        </Podmiot1>
      </xsl:for-each>
      <xsl:if test="Naglowek/Deklaracja = 'true' and (not($kwartalnie) or number(Naglowek/Miesiac) = 3 * number(Naglowek/Kwartal))">
        <xsl:variable name="p10" select="round(sum($s/NaleznyVatZWSumaNetto))"/>
        <xsl:variable name="p11" select="round(sum($s/NaleznyVatNPSumaNetto))"/>
        <xsl:variable name="p13" select="round(sum($s/NaleznyVat0SumaNetto))"/>
        <xsl:variable name="p15" select="round(sum($s/NaleznyVat5SumaNetto))"/>
        <xsl:variable name="p16" select="round(sum($s/NaleznyVat5SumaPodatek))"/>
        <xsl:variable name="p17" select="round(sum($s/NaleznyVat8SumaNetto))"/>
        <xsl:variable name="p18" select="round(sum($s/NaleznyVat8SumaPodatek))"/>
        <xsl:variable name="p19" select="round(sum($s/NaleznyVat23SumaNetto))"/>
        <xsl:variable name="p20" select="round(sum($s/NaleznyVat23SumaPodatek))"/>
        <xsl:variable name="p31" select="round(sum($s/NaleznyVatOOSumaNetto))"/>
        <xsl:variable name="p38" select="$p16 + $p18 + $p20"/>
        <xsl:variable name="p42" select="round(sum($z/NaliczonyVat23SumaNetto | $z/NaliczonyVat8SumaNetto | $z/NaliczonyVat5SumaNetto | $z/NaliczonyVat0SumaNetto | $z/NaliczonyVatZWSumaNetto | $z/NaliczonyVatNPSumaNetto | $z/NaliczonyVatOOSumaNetto))"/>
        <xsl:variable name="p43" select="round(sum($z/NaliczonyVat23SumaPodatek | $z/NaliczonyVat8SumaPodatek | $z/NaliczonyVat5SumaPodatek))"/>
        <Deklaracja>
          <Naglowek>
            <KodFormularzaDekl kodSystemowy="{$kodDeklaracji}" kodPodatku="VAT" rodzajZobowiazania="Z" wersjaSchemy="{$wersjaSchemy}"><xsl:value-of select="substring-before($kodDeklaracji, ' ')"/></KodFormularzaDekl>
            <WariantFormularzaDekl><xsl:value-of select="$wariantDeklaracji"/></WariantFormularzaDekl>
          </Naglowek>
          <PozycjeSzczegolowe>
            <P_10><xsl:value-of select="$p10"/></P_10>
            <P_11><xsl:value-of select="$p11"/></P_11>
            <P_13><xsl:value-of select="$p13"/></P_13>
            <P_15><xsl:value-of select="$p15"/></P_15>
            <P_16><xsl:value-of select="$p16"/></P_16>
            <P_17><xsl:value-of select="$p17"/></P_17>
            <P_18><xsl:value-of select="$p18"/></P_18>
            <P_19><xsl:value-of select="$p19"/></P_19>
            <P_20><xsl:value-of select="$p20"/></P_20>
            <P_31><xsl:value-of select="$p31"/></P_31>
            <P_37><xsl:value-of select="$p10 + $p11 + $p13 + $p15 + $p17 + $p19 + $p31"/></P_37>
            <P_38><xsl:value-of select="$p38"/></P_38>
            <P_42><xsl:value-of select="$p42"/></P_42>
            <P_43><xsl:value-of select="$p43"/></P_43>
            <P_48><xsl:value-of select="$p43"/></P_48>
            <P_51>
              <xsl:choose>
                <xsl:when test="$p38 &gt; $p43"><xsl:value-of select="$p38 - $p43"/></xsl:when>
                <xsl:otherwise>0</xsl:otherwise>
              </xsl:choose>
            </P_51>
            <P_53>
              <xsl:choose>
                <xsl:when test="$p43 &gt; $p38"><xsl:value-of select="$p43 - $p38"/></xsl:when>
                <xsl:otherwise>0</xsl:otherwise>
              </xsl:choose>
            </P_53>
            <P_54/><P_540/><P_55/><P_56/><P_560/><P_57/><P_58/><P_59/><P_60/><P_61/>
            <P_62>
              <xsl:choose>
                <xsl:when test="$p43 &gt; $p38"><xsl:value-of select="$p43 - $p38"/></xsl:when>
                <xsl:otherwise>0</xsl:otherwise>
              </xsl:choose>
            </P_62>
            <P_63/><P_64/><P_65/><P_66/><P_660/><P_67/>
            <P_ORDZU/>
          </PozycjeSzczegolowe>
          <Pouczenia>0</Pouczenia>
        </Deklaracja>
      </xsl:if>
      <xsl:if test="Naglowek/Ewidencja = 'true'">
        <xsl:variable name="es" select="Lista/SprzedazZakup[TypRejestru = 'S']"/>
        <xsl:variable name="ez" select="Lista/SprzedazZakup[TypRejestru = 'Z']"/>
        <Ewidencja>
          <xsl:for-each select="$es">
            <SprzedazWiersz>
              <LpSprzedazy><xsl:value-of select="position()"/></LpSprzedazy>
              <xsl:call-template name="kontrahent"><xsl:with-param name="nr" select="'NrKontrahenta'"/><xsl:with-param name="nazwa" select="'NazwaKontrahenta'"/></xsl:call-template>
              <DowodSprzedazy><xsl:value-of select="NumerDokumentu"/></DowodSprzedazy>
              <DataWystawienia><xsl:call-template name="data"><xsl:with-param name="v" select="DataWystawieniaDokumentu"/></xsl:call-template></DataWystawienia>
              <xsl:call-template name="opcja"><xsl:with-param name="nazwa" select="'DataSprzedazy'"/><xsl:with-param name="v" select="substring(DataOperacjiGospodarczej, 1, 10)"/></xsl:call-template>
              <xsl:call-template name="wiersz-ksef"/>
              <xsl:if test="TypDokumentu = 'RO' or TypDokumentu = 'WEW' or TypDokumentu = 'FP'">
                <TypDokumentu><xsl:value-of select="TypDokumentu"/></TypDokumentu>
              </xsl:if>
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
              <xsl:call-template name="kontrahent"><xsl:with-param name="nr" select="'NrDostawcy'"/><xsl:with-param name="nazwa" select="'NazwaDostawcy'"/></xsl:call-template>
              <DowodZakupu><xsl:value-of select="NumerDokumentu"/></DowodZakupu>
              <DataZakupu><xsl:call-template name="data"><xsl:with-param name="v" select="DataWystawieniaDokumentu"/></xsl:call-template></DataZakupu>
              <xsl:call-template name="opcja"><xsl:with-param name="nazwa" select="'DataWplywu'"/><xsl:with-param name="v" select="substring(DataOtrzymaniaDokumentu, 1, 10)"/></xsl:call-template>
              <xsl:call-template name="wiersz-ksef"/>
              <xsl:call-template name="k"><xsl:with-param name="n" select="'K_42'"/><xsl:with-param name="v" select="sum(NaliczonyVat23SumaNetto | NaliczonyVat8SumaNetto | NaliczonyVat5SumaNetto | NaliczonyVat0SumaNetto | NaliczonyVatZWSumaNetto | NaliczonyVatNPSumaNetto | NaliczonyVatOOSumaNetto)"/></xsl:call-template>
              <xsl:call-template name="k"><xsl:with-param name="n" select="'K_43'"/><xsl:with-param name="v" select="sum(NaliczonyVat23SumaPodatek | NaliczonyVat8SumaPodatek | NaliczonyVat5SumaPodatek)"/></xsl:call-template>
            </ZakupWiersz>
          </xsl:for-each>
          <ZakupCtrl>
            <LiczbaWierszyZakupow><xsl:value-of select="count($ez)"/></LiczbaWierszyZakupow>
            <PodatekNaliczony><xsl:call-template name="kwota"><xsl:with-param name="v" select="sum($ez/NaliczonyVat23SumaPodatek | $ez/NaliczonyVat8SumaPodatek | $ez/NaliczonyVat5SumaPodatek)"/></xsl:call-template></PodatekNaliczony>
          </ZakupCtrl>
        </Ewidencja>
      </xsl:if>
    </JPK>
  </xsl:template>

  <!-- The contractor: the country of a foreign NIP (NIPEU), the number (BRAK where there is none) and the name. -->
  <xsl:template name="kontrahent">
    <xsl:param name="nr"/>
    <xsl:param name="nazwa"/>
    <xsl:variable name="nip" select="translate(KontrahentNIP, '- ', '')"/>
    <xsl:variable name="nipeu" select="translate(KontrahentNIPEU, '- ', '')"/>
    <xsl:choose>
      <xsl:when test="$nip != ''">
        <xsl:element name="{$nr}"><xsl:value-of select="$nip"/></xsl:element>
      </xsl:when>
      <xsl:when test="$nipeu != ''">
        <KodKrajuNadaniaTIN><xsl:value-of select="substring($nipeu, 1, 2)"/></KodKrajuNadaniaTIN>
        <xsl:element name="{$nr}"><xsl:value-of select="substring($nipeu, 3)"/></xsl:element>
      </xsl:when>
      <xsl:otherwise>
        <xsl:element name="{$nr}">BRAK</xsl:element>
      </xsl:otherwise>
    </xsl:choose>
    <xsl:element name="{$nazwa}">
      <xsl:choose>
        <xsl:when test="normalize-space(KontrahentNazwa) != ''"><xsl:value-of select="KontrahentNazwa"/></xsl:when>
        <xsl:otherwise>BRAK</xsl:otherwise>
      </xsl:choose>
    </xsl:element>
  </xsl:template>

  <!-- An amount column of a row, written only when it is not zero. -->
  <xsl:template name="k">
    <xsl:param name="n"/>
    <xsl:param name="v"/>
    <xsl:if test="number($v) != 0">
      <xsl:element name="{$n}"><xsl:call-template name="kwota"><xsl:with-param name="v" select="$v"/></xsl:call-template></xsl:element>
    </xsl:if>
  </xsl:template>

  <!-- The document's KSeF number: none in this version. -->
  <xsl:template name="wiersz-ksef"/>

</xsl:stylesheet>
