<?xml version="1.0" encoding="utf-8"?>
<!-- JPK_V7M (2): JPK_V7M (1) in the namespace and version of 2022, with the declaration VAT-7 (22). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:import href="JPK_V7M%20(1).xslt"/>

  <xsl:variable name="ns" select="'http://crd.gov.pl/wzor/2021/12/27/11148/'"/>
  <xsl:variable name="kodSystemowy" select="'JPK_V7M (2)'"/>
  <xsl:variable name="wersjaSchemy" select="'1-0E'"/>
  <xsl:variable name="wariant" select="'2'"/>
  <xsl:variable name="kodDeklaracji" select="'VAT-7 (22)'"/>
  <xsl:variable name="wariantDeklaracji" select="'22'"/>

</xsl:stylesheet>
