<?xml version="1.0" encoding="utf-8"?>
<!-- Eksport operacji do pliku CSV: jeden wiersz nagłówka, jedna operacja w wierszu, pola rozdzielone średnikiem,
     teksty w cudzysłowie. Separator dziesiętny z ustawienia eksportu (atrybut decimal-format-name dokumentu). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="text" encoding="utf-8"/>

  <xsl:variable name="nl" select="'&#13;&#10;'"/>
  <xsl:variable name="sep" select="';'"/>
  <xsl:variable name="dec">
    <xsl:choose>
      <xsl:when test="/DocumentElement/@decimal-format-name = 'US'">.</xsl:when>
      <xsl:otherwise>,</xsl:otherwise>
    </xsl:choose>
  </xsl:variable>

  <xsl:template match="/">
    <xsl:text>Data księgowania;Data operacji;Kwota;Saldo;Waluta;Kontrahent;Rachunek kontrahenta;Tytuł;Opis;Typ operacji</xsl:text>
    <xsl:value-of select="$nl"/>
    <xsl:for-each select="DocumentElement/TransactionList">
      <xsl:value-of select="TransactionBookingDate"/><xsl:value-of select="$sep"/>
      <xsl:value-of select="TransactionOperationDate"/><xsl:value-of select="$sep"/>
      <xsl:call-template name="kwota"><xsl:with-param name="v" select="TransactionAmount"/></xsl:call-template><xsl:value-of select="$sep"/>
      <xsl:call-template name="kwota"><xsl:with-param name="v" select="TransactionBalance"/></xsl:call-template><xsl:value-of select="$sep"/>
      <xsl:value-of select="/DocumentElement/Account/AccountCurrency"/><xsl:value-of select="$sep"/>
      <xsl:call-template name="tekst"><xsl:with-param name="v" select="TransactionPartnerName"/></xsl:call-template><xsl:value-of select="$sep"/>
      <xsl:call-template name="tekst"><xsl:with-param name="v" select="TransactionPartnerAccountNo"/></xsl:call-template><xsl:value-of select="$sep"/>
      <xsl:call-template name="tekst"><xsl:with-param name="v" select="TransactionPaymentDetails"/></xsl:call-template><xsl:value-of select="$sep"/>
      <xsl:call-template name="tekst"><xsl:with-param name="v" select="TransactionDescription"/></xsl:call-template><xsl:value-of select="$sep"/>
      <xsl:call-template name="tekst"><xsl:with-param name="v" select="TransactionType"/></xsl:call-template>
      <xsl:value-of select="$nl"/>
    </xsl:for-each>
  </xsl:template>

  <xsl:template name="kwota">
    <xsl:param name="v"/>
    <xsl:value-of select="translate(format-number($v, '0.00'), '.', $dec)"/>
  </xsl:template>

  <!-- tekst w cudzysłowie, cudzysłów wewnątrz podwojony -->
  <xsl:template name="tekst">
    <xsl:param name="v"/>
    <xsl:text>"</xsl:text>
    <xsl:call-template name="podwoj"><xsl:with-param name="s" select="string($v)"/></xsl:call-template>
    <xsl:text>"</xsl:text>
  </xsl:template>

  <xsl:template name="podwoj">
    <xsl:param name="s"/>
    <xsl:choose>
      <xsl:when test="contains($s, '&quot;')">
        <xsl:value-of select="substring-before($s, '&quot;')" disable-output-escaping="yes"/>
        <xsl:text>""</xsl:text>
        <xsl:call-template name="podwoj"><xsl:with-param name="s" select="substring-after($s, '&quot;')"/></xsl:call-template>
      </xsl:when>
      <xsl:otherwise><xsl:value-of select="$s" disable-output-escaping="yes"/></xsl:otherwise>
    </xsl:choose>
  </xsl:template>
</xsl:stylesheet>
