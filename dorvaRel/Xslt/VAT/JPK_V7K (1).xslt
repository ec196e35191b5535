<?xml version="1.0" encoding="utf-8"?>
<!--
  JPK_V7K (1): the quarterly form of JPK_V7M (1), with the declaration VAT-7K (15): the register of the month
  (Naglowek/Miesiac) in every file, the declaration (the sums of DeklaracjaLista, the quarter's entries) only in the
  file of the quarter's last month (Miesiac = 3 x Kwartal).
-->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:import href="JPK_V7M%20(1).xslt"/>

  <xsl:variable name="ns" select="'http://crd.gov.pl/wzor/2020/05/08/9394/'"/>
  <xsl:variable name="kodSystemowy" select="'JPK_V7K (1)'"/>
  <xsl:variable name="kodDeklaracji" select="'VAT-7K (15)'"/>
  <xsl:variable name="wariantDeklaracji" select="'15'"/>
  <xsl:variable name="kwartalnie" select="true()"/>

</xsl:stylesheet>
