<?xml version="1.0" encoding="utf-8"?>
<!-- JPK_V7K (3): JPK_V7M (3) (each row with its KSeF number) as the quarterly form (see JPK_V7K (1)), with the declaration VAT-7K (17). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:import href="JPK_V7M%20(3).xslt"/>

  <xsl:variable name="ns" select="'http://crd.gov.pl/wzor/2025/12/19/14089/'"/>
  <xsl:variable name="kodSystemowy" select="'JPK_V7K (3)'"/>
  <xsl:variable name="kodDeklaracji" select="'VAT-7K (17)'"/>
  <xsl:variable name="wariantDeklaracji" select="'17'"/>
  <xsl:variable name="kwartalnie" select="true()"/>

</xsl:stylesheet>
