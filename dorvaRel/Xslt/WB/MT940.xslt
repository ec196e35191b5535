<?xml version="1.0" encoding="utf-8"?>
<!-- Eksport operacji do wyciągu MT940: :20: nazwa wyciągu, :25: rachunek, :28C: numer (dzień roku daty końcowej), :60F: saldo otwarcia,
     dla każdej operacji :61: (data waluty RRMMDD, data księgowania MMDD, D/C, kwota) i :86: (kontrahent i tytuł),
     :62F: saldo zamknięcia. Kwoty z przecinkiem dziesiętnym, wiersze zakończone CRLF. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="text" encoding="utf-8"/>

  <xsl:variable name="nl" select="'&#13;&#10;'"/>
  <xsl:variable name="waluta" select="/DocumentElement/Account/AccountCurrency"/>

  <xsl:template match="/DocumentElement">
    <xsl:text>:20:</xsl:text><xsl:value-of select="substring(BankStatement/StatementName, 1, 16)"/><xsl:value-of select="$nl"/>
    <xsl:text>:25:</xsl:text><xsl:value-of select="translate(Account/AccountNumber, ' -', '')"/><xsl:value-of select="$nl"/>
    <xsl:text>:28C:</xsl:text><xsl:value-of select="format-number(substring-after(BankStatement/EndDate, ' '), '0')"/><xsl:value-of select="$nl"/>
    <xsl:text>:60F:</xsl:text>
    <xsl:call-template name="saldo">
      <xsl:with-param name="data" select="BankStatement/StartDate"/>
      <xsl:with-param name="v" select="BankStatement/StartBalance"/>
    </xsl:call-template>
    <xsl:for-each select="TransactionList">
      <xsl:text>:61:</xsl:text>
      <xsl:call-template name="rrmmdd"><xsl:with-param name="d" select="TransactionOperationDate"/></xsl:call-template>
      <xsl:value-of select="concat(substring(TransactionBookingDate, 6, 2), substring(TransactionBookingDate, 9, 2))"/>
      <xsl:call-template name="dc"><xsl:with-param name="v" select="TransactionAmount"/></xsl:call-template>
      <xsl:text>NTRFNONREF</xsl:text><xsl:value-of select="$nl"/>
      <xsl:text>:86:</xsl:text>
      <xsl:value-of select="translate(substring(normalize-space(concat(TransactionPartnerName, ' ', TransactionDescription)), 1, 390), '&#13;&#10;', '  ')" disable-output-escaping="yes"/>
      <xsl:value-of select="$nl"/>
    </xsl:for-each>
    <xsl:text>:62F:</xsl:text>
    <xsl:call-template name="saldo">
      <xsl:with-param name="data" select="BankStatement/EndDate"/>
      <xsl:with-param name="v" select="BankStatement/EndBalance"/>
    </xsl:call-template>
    <xsl:text>-</xsl:text><xsl:value-of select="$nl"/>
  </xsl:template>

  <!-- C/D, data RRMMDD, waluta, kwota -->
  <xsl:template name="saldo">
    <xsl:param name="data"/>
    <xsl:param name="v"/>
    <xsl:choose><xsl:when test="$v &lt; 0">D</xsl:when><xsl:otherwise>C</xsl:otherwise></xsl:choose>
    <xsl:call-template name="rrmmdd"><xsl:with-param name="d" select="$data"/></xsl:call-template>
    <xsl:value-of select="$waluta"/>
    <xsl:call-template name="kwota"><xsl:with-param name="v" select="$v"/></xsl:call-template>
    <xsl:value-of select="$nl"/>
  </xsl:template>

  <xsl:template name="dc">
    <xsl:param name="v"/>
    <xsl:choose><xsl:when test="$v &lt; 0">D</xsl:when><xsl:otherwise>C</xsl:otherwise></xsl:choose>
    <xsl:call-template name="kwota"><xsl:with-param name="v" select="$v"/></xsl:call-template>
  </xsl:template>

  <xsl:template name="rrmmdd">
    <xsl:param name="d"/>
    <xsl:value-of select="concat(substring($d, 3, 2), substring($d, 6, 2), substring($d, 9, 2))"/>
  </xsl:template>

  <!-- kwota bez znaku, przecinek dziesiętny -->
  <xsl:template name="kwota">
    <xsl:param name="v"/>
    <xsl:choose>
      <xsl:when test="$v &lt; 0"><xsl:value-of select="translate(format-number(-$v, '0.00'), '.', ',')"/></xsl:when>
      <xsl:otherwise><xsl:value-of select="translate(format-number($v, '0.00'), '.', ',')"/></xsl:otherwise>
    </xsl:choose>
  </xsl:template>
</xsl:stylesheet>
