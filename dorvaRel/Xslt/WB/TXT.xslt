<?xml version="1.0" encoding="utf-8"?>
<!-- Eksport operacji do pliku tekstowego: nagłówek z rachunkiem, okresem i saldami wyciągu, potem jedna operacja
     w wierszu, pola rozdzielone tabulatorem. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="text" encoding="utf-8"/>

  <xsl:variable name="nl" select="'&#13;&#10;'"/>
  <xsl:variable name="tab" select="'&#9;'"/>
  <xsl:variable name="dec">
    <xsl:choose>
      <xsl:when test="/DocumentElement/@decimal-format-name = 'US'">.</xsl:when>
      <xsl:otherwise>,</xsl:otherwise>
    </xsl:choose>
  </xsl:variable>

  <xsl:template match="/DocumentElement">
    <xsl:text>Rachunek: </xsl:text><xsl:value-of select="Account/AccountNumber"/>
    <xsl:text> (</xsl:text><xsl:value-of select="Account/AccountName" disable-output-escaping="yes"/><xsl:text>)</xsl:text><xsl:value-of select="$nl"/>
    <xsl:text>Wyciąg: </xsl:text><xsl:value-of select="BankStatement/StatementName" disable-output-escaping="yes"/><xsl:value-of select="$nl"/>
    <xsl:text>Okres: </xsl:text><xsl:value-of select="substring(BankStatement/StartDate, 1, 10)"/>
    <xsl:text> - </xsl:text><xsl:value-of select="substring(BankStatement/EndDate, 1, 10)"/><xsl:value-of select="$nl"/>
    <xsl:text>Saldo początkowe: </xsl:text><xsl:call-template name="kwota"><xsl:with-param name="v" select="BankStatement/StartBalance"/></xsl:call-template>
    <xsl:text> </xsl:text><xsl:value-of select="Account/AccountCurrency"/><xsl:value-of select="$nl"/>
    <xsl:text>Saldo końcowe: </xsl:text><xsl:call-template name="kwota"><xsl:with-param name="v" select="BankStatement/EndBalance"/></xsl:call-template>
    <xsl:text> </xsl:text><xsl:value-of select="Account/AccountCurrency"/><xsl:value-of select="$nl"/>
    <xsl:value-of select="$nl"/>
    <xsl:text>Data księgowania&#9;Data operacji&#9;Kwota&#9;Saldo&#9;Kontrahent&#9;Rachunek kontrahenta&#9;Tytuł&#9;Opis</xsl:text><xsl:value-of select="$nl"/>
    <xsl:for-each select="TransactionList">
      <xsl:value-of select="TransactionBookingDate"/><xsl:value-of select="$tab"/>
      <xsl:value-of select="TransactionOperationDate"/><xsl:value-of select="$tab"/>
      <xsl:call-template name="kwota"><xsl:with-param name="v" select="TransactionAmount"/></xsl:call-template><xsl:value-of select="$tab"/>
      <xsl:call-template name="kwota"><xsl:with-param name="v" select="TransactionBalance"/></xsl:call-template><xsl:value-of select="$tab"/>
      <xsl:value-of select="translate(TransactionPartnerName, '&#9;&#13;&#10;', '   ')" disable-output-escaping="yes"/><xsl:value-of select="$tab"/>
      <xsl:value-of select="TransactionPartnerAccountNo"/><xsl:value-of select="$tab"/>
      <xsl:value-of select="translate(TransactionPaymentDetails, '&#9;&#13;&#10;', '   ')" disable-output-escaping="yes"/><xsl:value-of select="$tab"/>
      <xsl:value-of select="translate(TransactionDescription, '&#9;&#13;&#10;', '   ')" disable-output-escaping="yes"/>
      <xsl:value-of select="$nl"/>
    </xsl:for-each>
  </xsl:template>

  <xsl:template name="kwota">
    <xsl:param name="v"/>
    <xsl:value-of select="translate(format-number($v, '0.00'), '.', $dec)"/>
  </xsl:template>
</xsl:stylesheet>
