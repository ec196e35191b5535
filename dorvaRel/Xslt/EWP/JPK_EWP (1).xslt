<?xml version="1.0" encoding="utf-8"?>
<!--
  JPK_EWP (1): the register of revenue taxed at lump-sum rates (XtraUserControlEwPrzychodowExport's XML, root EWP) as
  the audit file: header, subject, one EWPWiersz per entry with the revenue at each rate of the version ($stawki,
  the suffixes of the PrzychodStawka fields, in column order from K_5), their total and the remarks, and the control
  sums (EWPCtrl). The later versions import this one and change the rates, the namespace and a few fields.
-->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:import href="../JPK_wspolne.xsl"/>

  <xsl:variable name="ns" select="'http://jpk.mf.gov.pl/wzor/2016/03/09/03097/'"/>
  <xsl:variable name="kodFormularza" select="'JPK_EWP'"/>
  <xsl:variable name="kodSystemowy" select="'JPK_EWP (1)'"/>
  <xsl:variable name="wersjaSchemy" select="'1-0'"/>
  <xsl:variable name="wariant" select="'1'"/>
  <xsl:variable name="stawki" select="' 20_00 17_00 8_50 5_50 3_00 '"/>

  <xsl:template match="EWP" mode="jpk">
    <JPK>
      <xsl:call-template name="naglowek"/>
      <xsl:call-template name="podmiot1"/>
      <xsl:apply-templates select="Lista/ZapisKsiegowyEwPrzychodow" mode="jpk"/>
      <EWPCtrl>
        <LiczbaWierszy><xsl:value-of select="count(Lista/ZapisKsiegowyEwPrzychodow)"/></LiczbaWierszy>
        <SumaPrzychodow><xsl:call-template name="kwota"><xsl:with-param name="v" select="sum(Lista/ZapisKsiegowyEwPrzychodow/*[starts-with(local-name(), 'PrzychodStawka') and contains($stawki, concat(' ', substring-after(local-name(), 'PrzychodStawka'), ' '))])"/></xsl:call-template></SumaPrzychodow>
      </EWPCtrl>
      <xsl:call-template name="wykaz"/>
    </JPK>
  </xsl:template>

  <xsl:template match="ZapisKsiegowyEwPrzychodow" mode="jpk">
    <xsl:variable name="n" select="string-length(normalize-space($stawki)) - string-length(translate(normalize-space($stawki), ' ', '')) + 1"/>
    <EWPWiersz typ="G">
      <K_1><xsl:value-of select="Lp"/></K_1>
      <K_2><xsl:call-template name="data"><xsl:with-param name="v" select="DataZapisu"/></xsl:call-template></K_2>
      <K_3><xsl:call-template name="data"><xsl:with-param name="v" select="DataZdarzenia"/></xsl:call-template></K_3>
      <K_4><xsl:value-of select="NumerDowoduKsiegowego"/></K_4>
      <xsl:call-template name="wiersz-dokument"/>
      <xsl:call-template name="kolumny">
        <xsl:with-param name="reszta" select="normalize-space($stawki)"/>
        <xsl:with-param name="k" select="5"/>
      </xsl:call-template>
      <xsl:element name="K_{5 + $n}">
        <xsl:call-template name="kwota"><xsl:with-param name="v" select="sum(*[starts-with(local-name(), 'PrzychodStawka') and contains($stawki, concat(' ', substring-after(local-name(), 'PrzychodStawka'), ' '))])"/></xsl:call-template>
      </xsl:element>
      <xsl:call-template name="opcja"><xsl:with-param name="nazwa" select="concat('K_', 6 + $n)"/><xsl:with-param name="v" select="Uwagi"/></xsl:call-template>
    </EWPWiersz>
  </xsl:template>

  <!-- The revenue at each rate of $stawki, K_5 onwards. -->
  <xsl:template name="kolumny">
    <xsl:param name="reszta"/>
    <xsl:param name="k"/>
    <xsl:if test="$reszta != ''">
      <xsl:variable name="stawka">
        <xsl:choose>
          <xsl:when test="contains($reszta, ' ')"><xsl:value-of select="substring-before($reszta, ' ')"/></xsl:when>
          <xsl:otherwise><xsl:value-of select="$reszta"/></xsl:otherwise>
        </xsl:choose>
      </xsl:variable>
      <xsl:element name="K_{$k}">
        <xsl:call-template name="kwota"><xsl:with-param name="v" select="*[local-name() = concat('PrzychodStawka', $stawka)]"/></xsl:call-template>
      </xsl:element>
      <xsl:call-template name="kolumny">
        <xsl:with-param name="reszta" select="substring-after($reszta, ' ')"/>
        <xsl:with-param name="k" select="$k + 1"/>
      </xsl:call-template>
    </xsl:if>
  </xsl:template>

  <!-- The document's KSeF number and the contractor's NIP: none in this version. -->
  <xsl:template name="wiersz-dokument"/>

  <!-- The fixed assets (Wykaz): not part of this version. -->
  <xsl:template name="wykaz"/>

</xsl:stylesheet>
