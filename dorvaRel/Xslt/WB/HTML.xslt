<?xml version="1.0" encoding="utf-8"?>
<!-- Eksport operacji do pliku HTML: rachunek i wyciąg w nagłówku, tabela operacji, sumy uznań i obciążeń. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="yes"/>

  <xsl:variable name="dec">
    <xsl:choose>
      <xsl:when test="/DocumentElement/@decimal-format-name = 'US'">.</xsl:when>
      <xsl:otherwise>,</xsl:otherwise>
    </xsl:choose>
  </xsl:variable>

  <xsl:template match="/DocumentElement">
    <html>
      <head>
        <title>Operacje - <xsl:value-of select="Account/AccountNumber"/></title>
        <style>body{font-family:sans-serif;font-size:10pt} table{border-collapse:collapse} td,th{border:1px solid #999;padding:2px 6px} td.k{text-align:right}</style>
      </head>
      <body>
        <h3>Rachunek: <xsl:value-of select="Account/AccountNumber"/> (<xsl:value-of select="Account/AccountName"/>)</h3>
        <p>
          Wyciąg: <xsl:value-of select="BankStatement/StatementName"/><br/>
          Okres: <xsl:value-of select="substring(BankStatement/StartDate, 1, 10)"/> - <xsl:value-of select="substring(BankStatement/EndDate, 1, 10)"/><br/>
          Saldo początkowe: <xsl:call-template name="kwota"><xsl:with-param name="v" select="BankStatement/StartBalance"/></xsl:call-template><br/>
          Saldo końcowe: <xsl:call-template name="kwota"><xsl:with-param name="v" select="BankStatement/EndBalance"/></xsl:call-template>
        </p>
        <table>
          <tr><th>Lp.</th><th>Data księgowania</th><th>Data operacji</th><th>Kontrahent</th><th>Tytuł</th><th>Opis</th><th>Kwota</th><th>Saldo</th></tr>
          <xsl:for-each select="TransactionList">
            <tr>
              <td><xsl:value-of select="position()"/></td>
              <td><xsl:value-of select="TransactionBookingDate"/></td>
              <td><xsl:value-of select="TransactionOperationDate"/></td>
              <td><xsl:value-of select="TransactionPartnerName"/>&#160;</td>
              <td><xsl:value-of select="TransactionPaymentDetails"/>&#160;</td>
              <td><xsl:value-of select="TransactionDescription"/>&#160;</td>
              <td class="k"><xsl:call-template name="kwota"><xsl:with-param name="v" select="TransactionAmount"/></xsl:call-template></td>
              <td class="k"><xsl:call-template name="kwota"><xsl:with-param name="v" select="TransactionBalance"/></xsl:call-template></td>
            </tr>
          </xsl:for-each>
          <tr>
            <th colspan="6">Uznania / obciążenia (<xsl:value-of select="count(TransactionList)"/> operacji)</th>
            <td class="k"><xsl:call-template name="kwota"><xsl:with-param name="v" select="sum(TransactionList/TransactionAmount[. &gt; 0])"/></xsl:call-template></td>
            <td class="k"><xsl:call-template name="kwota"><xsl:with-param name="v" select="sum(TransactionList/TransactionAmount[. &lt; 0])"/></xsl:call-template></td>
          </tr>
        </table>
      </body>
    </html>
  </xsl:template>

  <xsl:template name="kwota">
    <xsl:param name="v"/>
    <xsl:value-of select="translate(format-number($v, '0.00'), '.', $dec)"/>
  </xsl:template>
</xsl:stylesheet>
