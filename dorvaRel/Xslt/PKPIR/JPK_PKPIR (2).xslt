<?xml version="1.0" encoding="utf-8"?>
<!--
  JPK_PKPIR (2): the tax book of revenue and expense (XtraUserControlKPIRExport's XML, root PKPIR) as the audit file:
  header, subject, the yearly figures (PKPIRInfo), one PKPIRWiersz per entry and the control sums (PKPIRCtrl).
  JPK_PKPIR (3) imports this one and adds its own fields to the row.
-->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:import href="../JPK_wspolne.xsl"/>

  <xsl:variable name="ns" select="'http://jpk.mf.gov.pl/wzor/2016/10/26/10262/'"/>
  <xsl:variable name="kodFormularza" select="'JPK_PKPIR'"/>
  <xsl:variable name="kodSystemowy" select="'JPK_PKPIR (2)'"/>
  <xsl:variable name="wersjaSchemy" select="'1-0'"/>
  <xsl:variable name="wariant" select="'2'"/>

  <xsl:template match="PKPIR" mode="jpk">
    <JPK>
      <xsl:call-template name="naglowek"/>
      <xsl:call-template name="podmiot1"/>
      <PKPIRInfo>
        <P_1><xsl:call-template name="kwota"><xsl:with-param name="v" select="PKPIRInfo/SpisZNaturyPoczatkowy"/></xsl:call-template></P_1>
        <P_2><xsl:call-template name="kwota"><xsl:with-param name="v" select="PKPIRInfo/SpisZNaturyKoncowy"/></xsl:call-template></P_2>
        <P_3><xsl:call-template name="kwota"><xsl:with-param name="v" select="PKPIRInfo/KosztyUzyskaniaPrzychodu"/></xsl:call-template></P_3>
        <P_4><xsl:call-template name="kwota"><xsl:with-param name="v" select="PKPIRInfo/Dochod"/></xsl:call-template></P_4>
      </PKPIRInfo>
      <xsl:apply-templates select="Lista/ZapisKsiegowyPKPIR" mode="jpk"/>
      <PKPIRCtrl>
        <LiczbaWierszy><xsl:value-of select="count(Lista/ZapisKsiegowyPKPIR)"/></LiczbaWierszy>
        <SumaPrzychodow><xsl:call-template name="kwota"><xsl:with-param name="v" select="sum(Lista/ZapisKsiegowyPKPIR/PrzychodRazem)"/></xsl:call-template></SumaPrzychodow>
      </PKPIRCtrl>
    </JPK>
  </xsl:template>

  <xsl:template match="ZapisKsiegowyPKPIR" mode="jpk">
    <PKPIRWiersz typ="G">
      <K_1><xsl:value-of select="Lp"/></K_1>
      <K_2><xsl:call-template name="data"><xsl:with-param name="v" select="DataZdarzenia"/></xsl:call-template></K_2>
      <K_3><xsl:value-of select="NumerDowoduKsiegowego"/></K_3>
      <xsl:call-template name="wiersz-kontrahent"/>
      <K_4><xsl:value-of select="KontrahentNazwa"/></K_4>
      <K_5><xsl:value-of select="normalize-space(KontrahentAdresFull)"/></K_5>
      <K_6><xsl:value-of select="Opis"/></K_6>
      <K_7><xsl:call-template name="kwota"><xsl:with-param name="v" select="PrzychodSprzedazTowarowIUslug"/></xsl:call-template></K_7>
      <K_8><xsl:call-template name="kwota"><xsl:with-param name="v" select="PrzychodPozostale"/></xsl:call-template></K_8>
      <K_9><xsl:call-template name="kwota"><xsl:with-param name="v" select="PrzychodRazem"/></xsl:call-template></K_9>
      <K_10><xsl:call-template name="kwota"><xsl:with-param name="v" select="ZakupyTowarow"/></xsl:call-template></K_10>
      <K_11><xsl:call-template name="kwota"><xsl:with-param name="v" select="ZakupyKosztyUboczne"/></xsl:call-template></K_11>
      <K_12><xsl:call-template name="kwota"><xsl:with-param name="v" select="WydatkiWynagrodzenia"/></xsl:call-template></K_12>
      <K_13><xsl:call-template name="kwota"><xsl:with-param name="v" select="WydatkiPozostale"/></xsl:call-template></K_13>
      <K_14><xsl:call-template name="kwota"><xsl:with-param name="v" select="WydatkiRazem"/></xsl:call-template></K_14>
      <K_15><xsl:call-template name="kwota"><xsl:with-param name="v" select="Inne"/></xsl:call-template></K_15>
      <xsl:call-template name="opcja"><xsl:with-param name="nazwa" select="'K_16A'"/><xsl:with-param name="v" select="KosztyDzialalnosciBROpis"/></xsl:call-template>
      <K_16B><xsl:call-template name="kwota"><xsl:with-param name="v" select="KosztyDzialalnosciBR"/></xsl:call-template></K_16B>
      <xsl:call-template name="opcja"><xsl:with-param name="nazwa" select="'K_17'"/><xsl:with-param name="v" select="Uwagi"/></xsl:call-template>
    </PKPIRWiersz>
  </xsl:template>

  <!-- The contractor's identifiers: none in this version. -->
  <xsl:template name="wiersz-kontrahent"/>

</xsl:stylesheet>
