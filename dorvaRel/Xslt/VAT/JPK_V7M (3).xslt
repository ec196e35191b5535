<?xml version="1.0" encoding="utf-8"?>
<!--
  JPK_V7M (3): JPK_V7M (2) in the namespace of version 3, with the declaration VAT-7 (23) and each register row
  marked with its document's KSeF number (NrKSeF) or with OFF, BFK or DI where the entry holds that mark instead.
-->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:import href="JPK_V7M%20(2).xslt"/>

  <xsl:variable name="ns" select="'http://crd.gov.pl/wzor/2025/12/19/14090/'"/>
  <xsl:variable name="kodSystemowy" select="'JPK_V7M (3)'"/>
  <xsl:variable name="wariant" select="'3'"/>
  <xsl:variable name="kodDeklaracji" select="'VAT-7 (23)'"/>
  <xsl:variable name="wariantDeklaracji" select="'23'"/>

  <xsl:template name="wiersz-ksef">
    <xsl:variable name="nr" select="normalize-space(NumerKSeF)"/>
    <xsl:choose>
      <xsl:when test="$nr = 'OFF' or $nr = 'BFK' or $nr = 'DI'">
        <xsl:element name="{$nr}">1</xsl:element>
      </xsl:when>
      <xsl:otherwise>
        <NrKSeF><xsl:value-of select="$nr"/></NrKSeF>
      </xsl:otherwise>
    </xsl:choose>
  </xsl:template>

</xsl:stylesheet>
