<?xml version="1.0" encoding="utf-8"?>
<!-- JPK_EWP (2): JPK_EWP (1) with the rates of 2021 (17, 15, 12.5, 10, 8.5, 5.5 and 3 per cent) in its namespace. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:import href="JPK_EWP%20(1).xslt"/>

  <xsl:variable name="ns" select="'http://jpk.mf.gov.pl/wzor/2021/01/25/01251/'"/>
  <xsl:variable name="kodSystemowy" select="'JPK_EWP (2)'"/>
  <xsl:variable name="wariant" select="'2'"/>
  <xsl:variable name="stawki" select="' 17_00 15_00 12_50 10_00 8_50 5_50 3_00 '"/>

</xsl:stylesheet>
