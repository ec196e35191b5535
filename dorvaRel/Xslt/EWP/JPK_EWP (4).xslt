<?xml version="1.0" encoding="utf-8"?>
<!--
  JPK_EWP (4): JPK_EWP (3) in the namespace of version 4, each row with the document's KSeF number and the
  contractor's NIP where the entry has them, and without the fixed assets.
-->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:import href="JPK_EWP%20(3).xslt"/>

  <xsl:variable name="ns" select="'http://jpk.mf.gov.pl/wzor/2024/10/30/10301/'"/>
  <xsl:variable name="kodSystemowy" select="'JPK_EWP (4)'"/>
  <xsl:variable name="wariant" select="'4'"/>

  <xsl:template name="wiersz-dokument">
    <xsl:call-template name="opcja"><xsl:with-param name="nazwa" select="'K_4A'"/><xsl:with-param name="v" select="NumerKSeF"/></xsl:call-template>
    <xsl:call-template name="opcja"><xsl:with-param name="nazwa" select="'K_4B'"/><xsl:with-param name="v" select="translate(KontrahentNIP, '- ', '')"/></xsl:call-template>
  </xsl:template>

  <!-- The fixed assets go to their own file, JPK_ST, from this version on. -->
  <xsl:template name="wykaz"/>

</xsl:stylesheet>
