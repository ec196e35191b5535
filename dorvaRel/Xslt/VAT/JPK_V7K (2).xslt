<?xml version="1.0" encoding="utf-8"?>
<!-- JPK_V7K (2): JPK_V7M (2) as the quarterly form (see JPK_V7K (1)), with the declaration VAT-7K (16). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:import href="JPK_V7M%20(2).xslt"/>

  <xsl:variable name="ns" select="'http://crd.gov.pl/wzor/2021/12/27/11149/'"/>
  <xsl:variable name="kodSystemowy" select="'JPK_V7K (2)'"/>
  <xsl:variable name="kodDeklaracji" select="'VAT-7K (16)'"/>
  <xsl:variable name="wariantDeklaracji" select="'16'"/>
  <xsl:variable name="kwartalnie" select="true()"/>

</xsl:stylesheet>
