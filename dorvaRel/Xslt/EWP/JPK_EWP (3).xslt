<?xml version="1.0" encoding="utf-8"?>
<!--
  JPK_EWP (3): JPK_EWP (1) with the rates of 2022 (17, 15, 14, 12.5, 12, 10, 8.5, 5.5 and 3 per cent) in its namespace,
  and the fixed assets (STWiersz, STCtrl) when the screen adds them ("Dołącz wykaz środków trwałych").
-->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:import href="JPK_EWP%20(1).xslt"/>

  <xsl:variable name="ns" select="'http://jpk.mf.gov.pl/wzor/2022/02/01/02011/'"/>
  <xsl:variable name="kodSystemowy" select="'JPK_EWP (3)'"/>
  <xsl:variable name="wariant" select="'3'"/>
  <xsl:variable name="stawki" select="' 17_00 15_00 14_00 12_50 12_00 10_00 8_50 5_50 3_00 '"/>

  <xsl:template name="wykaz">
    <xsl:if test="Wykaz/WykazSrodkowTrwalych">
      <xsl:apply-templates select="Wykaz/WykazSrodkowTrwalych" mode="st"/>
      <xsl:call-template name="stctrl"><xsl:with-param name="wiersze" select="Wykaz/WykazSrodkowTrwalych"/></xsl:call-template>
    </xsl:if>
  </xsl:template>

</xsl:stylesheet>
