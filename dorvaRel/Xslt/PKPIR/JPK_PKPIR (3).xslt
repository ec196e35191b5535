<?xml version="1.0" encoding="utf-8"?>
<!--
  JPK_PKPIR (3): JPK_PKPIR (2) in the namespace of version 3, each row with the document's KSeF number and the
  contractor's NIP where the entry has them.
-->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:import href="JPK_PKPIR%20(2).xslt"/>

  <xsl:variable name="ns" select="'http://jpk.mf.gov.pl/wzor/2024/10/30/10302/'"/>
  <xsl:variable name="kodSystemowy" select="'JPK_PKPIR (3)'"/>
  <xsl:variable name="wariant" select="'3'"/>

  <xsl:template name="wiersz-kontrahent">
    <xsl:call-template name="opcja"><xsl:with-param name="nazwa" select="'K_3A'"/><xsl:with-param name="v" select="NumerKSeF"/></xsl:call-template>
    <xsl:call-template name="opcja"><xsl:with-param name="nazwa" select="'K_4A'"/><xsl:with-param name="v" select="translate(KontrahentNIP, '- ', '')"/></xsl:call-template>
  </xsl:template>

</xsl:stylesheet>
