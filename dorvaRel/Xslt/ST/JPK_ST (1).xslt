<?xml version="1.0" encoding="utf-8"?>
<!--
  JPK_ST (1): the register of fixed assets (XtraUserControlWykazSrodkowTrwalychExport's XML, root ST) as the audit
  file: header with the register's marker (ZnacznikST: 1 KPiR, 2 revenue register), subject, one STWiersz per asset
  and the control sums (STCtrl).
-->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:import href="../JPK_wspolne.xsl"/>

  <xsl:variable name="ns" select="'http://jpk.mf.gov.pl/wzor/2024/11/26/11262/'"/>
  <xsl:variable name="kodFormularza" select="'JPK_ST'"/>
  <xsl:variable name="kodSystemowy" select="'JPK_ST (1)'"/>
  <xsl:variable name="wersjaSchemy" select="'1-0'"/>
  <xsl:variable name="wariant" select="'1'"/>

  <xsl:template match="ST" mode="jpk">
    <JPK>
      <xsl:call-template name="naglowek">
        <xsl:with-param name="po"><ZnacznikST><xsl:value-of select="Naglowek/ZnacznikST"/></ZnacznikST></xsl:with-param>
      </xsl:call-template>
      <xsl:call-template name="podmiot1"/>
      <xsl:apply-templates select="Lista/WykazSrodkowTrwalych" mode="st"/>
      <xsl:call-template name="stctrl"><xsl:with-param name="wiersze" select="Lista/WykazSrodkowTrwalych"/></xsl:call-template>
    </JPK>
  </xsl:template>

</xsl:stylesheet>
