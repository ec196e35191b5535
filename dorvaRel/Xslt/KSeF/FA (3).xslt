<?xml version="1.0" encoding="utf-8"?>
<!-- Obraz e-Faktury KSeF w schemacie FA (3): ten sam układ co FA (2) (import), inna przestrzeń nazw i wariant,
     nabywca z polami JST i GV, stawki wiersza 0 KR / 0 WDT / 0 EX oraz np I / np II. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:import href="FA (2).xslt"/>
  <xsl:output method="xml" encoding="utf-8" indent="yes"/>

  <xsl:variable name="ns" select="'http://crd.gov.pl/wzor/2025/06/25/13775/'"/>
  <xsl:variable name="kodSystemowy" select="'FA (3)'"/>
  <xsl:variable name="wersjaSchemy" select="'1-0E'"/>
  <xsl:variable name="wariant" select="'3'"/>

  <!-- nabywca nie jest jednostką podrzędną JST ani członkiem grupy VAT -->
  <xsl:template name="Podmiot2Dodatkowe">
    <JST>2</JST>
    <GV>2</GV>
  </xsl:template>

  <xsl:template match="StawkaVatKod">
    <xsl:choose>
      <xsl:when test=". = '0'">0 KR</xsl:when>
      <xsl:when test=". = '0-WDT'">0 WDT</xsl:when>
      <xsl:when test=". = '0-EXP'">0 EX</xsl:when>
      <xsl:when test=". = 'NP'">np I</xsl:when>
      <xsl:when test=". = 'NP-UE'">np II</xsl:when>
      <xsl:otherwise><xsl:value-of select="translate(., 'ZWO', 'zwo')"/></xsl:otherwise>
    </xsl:choose>
  </xsl:template>
</xsl:stylesheet>
