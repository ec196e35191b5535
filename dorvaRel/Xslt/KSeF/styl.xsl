<?xml version="1.0" encoding="utf-8"?>
<!-- Podgląd e-Faktury KSeF (FA (2) i FA (3)): sprzedawca, nabywca, dane faktury, wiersze, stawki i płatność jako
     strona HTML. Elementy wybierane po nazwie lokalnej, więc ten sam plik czyta obie wersje schematu. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="yes"/>

  <xsl:template match="/">
    <xsl:variable name="f" select="*[local-name() = 'Faktura']"/>
    <xsl:variable name="fa" select="$f/*[local-name() = 'Fa']"/>
    <html>
      <head>
        <title>e-Faktura <xsl:value-of select="$fa/*[local-name() = 'P_2']"/></title>
        <style>body{font-family:sans-serif;font-size:10pt} table{border-collapse:collapse;margin-top:8px} td,th{border:1px solid #999;padding:2px 6px} td.k{text-align:right} .strony td{vertical-align:top;width:50%}</style>
      </head>
      <body>
        <h2>
          <xsl:choose>
            <xsl:when test="$fa/*[local-name() = 'RodzajFaktury'] = 'KOR'">Faktura korygująca</xsl:when>
            <xsl:otherwise>Faktura VAT</xsl:otherwise>
          </xsl:choose>
          <xsl:text> </xsl:text><xsl:value-of select="$fa/*[local-name() = 'P_2']"/>
        </h2>
        <p>
          Data wystawienia: <xsl:value-of select="$fa/*[local-name() = 'P_1']"/>
          <xsl:if test="$fa/*[local-name() = 'P_1M']">, <xsl:value-of select="$fa/*[local-name() = 'P_1M']"/></xsl:if>
          <xsl:if test="$fa/*[local-name() = 'P_6']"><br/>Data dostawy / wykonania usługi: <xsl:value-of select="$fa/*[local-name() = 'P_6']"/></xsl:if>
          <br/>Schemat: <xsl:value-of select="$f/*[local-name() = 'Naglowek']/*[local-name() = 'KodFormularza']/@kodSystemowy"/>
        </p>
        <xsl:if test="$fa/*[local-name() = 'DaneFaKorygowanej']">
          <p>Korekta faktury <xsl:value-of select="$fa/*[local-name() = 'DaneFaKorygowanej']/*[local-name() = 'NrFaKorygowanej']"/>
            z dnia <xsl:value-of select="$fa/*[local-name() = 'DaneFaKorygowanej']/*[local-name() = 'DataWystFaKorygowanej']"/>
            <xsl:if test="$fa/*[local-name() = 'PrzyczynaKorekty']">, przyczyna: <xsl:value-of select="$fa/*[local-name() = 'PrzyczynaKorekty']"/></xsl:if></p>
        </xsl:if>
        <table class="strony">
          <tr><th>Sprzedawca</th><th>Nabywca</th></tr>
          <tr>
            <td><xsl:apply-templates select="$f/*[local-name() = 'Podmiot1']"/></td>
            <td><xsl:apply-templates select="$f/*[local-name() = 'Podmiot2']"/></td>
          </tr>
        </table>
        <table>
          <tr><th>Lp.</th><th>Nazwa</th><th>J.m.</th><th>Ilość</th><th>Cena netto</th><th>Wartość netto</th><th>Stawka</th></tr>
          <xsl:for-each select="$fa/*[local-name() = 'FaWiersz']">
            <tr>
              <td><xsl:value-of select="*[local-name() = 'NrWierszaFa']"/></td>
              <td><xsl:value-of select="*[local-name() = 'P_7']"/><xsl:if test="*[local-name() = 'StanPrzed']"> (przed korektą)</xsl:if></td>
              <td><xsl:value-of select="*[local-name() = 'P_8A']"/>&#160;</td>
              <td class="k"><xsl:value-of select="*[local-name() = 'P_8B']"/>&#160;</td>
              <td class="k"><xsl:value-of select="*[local-name() = 'P_9A']"/>&#160;</td>
              <td class="k"><xsl:value-of select="*[local-name() = 'P_11']"/>&#160;</td>
              <td><xsl:value-of select="*[local-name() = 'P_12']"/>&#160;</td>
            </tr>
          </xsl:for-each>
        </table>
        <table>
          <tr><th>Pole</th><th>Kwota</th></tr>
          <xsl:for-each select="$fa/*[starts-with(local-name(), 'P_13_') or starts-with(local-name(), 'P_14_')]">
            <tr><td><xsl:call-template name="opis-sumy"><xsl:with-param name="n" select="local-name()"/></xsl:call-template></td><td class="k"><xsl:value-of select="."/></td></tr>
          </xsl:for-each>
          <tr><th>Razem do zapłaty (<xsl:value-of select="$fa/*[local-name() = 'KodWaluty']"/>)</th><th class="k"><xsl:value-of select="$fa/*[local-name() = 'P_15']"/></th></tr>
        </table>
        <xsl:apply-templates select="$fa/*[local-name() = 'Platnosc']"/>
      </body>
    </html>
  </xsl:template>

  <xsl:template match="*[local-name() = 'Podmiot1' or local-name() = 'Podmiot2']">
    <xsl:variable name="d" select="*[local-name() = 'DaneIdentyfikacyjne']"/>
    <b><xsl:value-of select="$d/*[local-name() = 'Nazwa']"/>&#160;</b><br/>
    <xsl:for-each select="*[local-name() = 'Adres']/*[local-name() = 'AdresL1' or local-name() = 'AdresL2']"><xsl:value-of select="."/><br/></xsl:for-each>
    <xsl:choose>
      <xsl:when test="$d/*[local-name() = 'NIP']">NIP: <xsl:value-of select="$d/*[local-name() = 'NIP']"/></xsl:when>
      <xsl:when test="$d/*[local-name() = 'NrVatUE']">VAT UE: <xsl:value-of select="concat($d/*[local-name() = 'KodUE'], $d/*[local-name() = 'NrVatUE'])"/></xsl:when>
    </xsl:choose>
  </xsl:template>

  <xsl:template match="*[local-name() = 'Platnosc']">
    <p>
      <xsl:if test="*[local-name() = 'Zaplacono']">Zapłacono: <xsl:value-of select="*[local-name() = 'DataZaplaty']"/><br/></xsl:if>
      <xsl:if test="*[local-name() = 'TerminPlatnosci']">Termin płatności: <xsl:value-of select="*[local-name() = 'TerminPlatnosci']/*[local-name() = 'Termin']"/><br/></xsl:if>
      <xsl:if test="*[local-name() = 'FormaPlatnosci']">Forma płatności: <xsl:call-template name="forma"><xsl:with-param name="k" select="*[local-name() = 'FormaPlatnosci']"/></xsl:call-template><br/></xsl:if>
      <xsl:if test="*[local-name() = 'OpisPlatnosci']">Forma płatności: <xsl:value-of select="*[local-name() = 'OpisPlatnosci']"/><br/></xsl:if>
      <xsl:for-each select="*[local-name() = 'RachunekBankowy']">Rachunek: <xsl:value-of select="*[local-name() = 'NrRB']"/><br/></xsl:for-each>
    </p>
  </xsl:template>

  <xsl:template name="forma">
    <xsl:param name="k"/>
    <xsl:choose>
      <xsl:when test="$k = 1">gotówka</xsl:when>
      <xsl:when test="$k = 2">karta</xsl:when>
      <xsl:when test="$k = 3">bon</xsl:when>
      <xsl:when test="$k = 4">czek</xsl:when>
      <xsl:when test="$k = 5">kredyt</xsl:when>
      <xsl:when test="$k = 6">przelew</xsl:when>
      <xsl:when test="$k = 7">płatność mobilna</xsl:when>
      <xsl:otherwise><xsl:value-of select="$k"/></xsl:otherwise>
    </xsl:choose>
  </xsl:template>

  <xsl:template name="opis-sumy">
    <xsl:param name="n"/>
    <xsl:choose>
      <xsl:when test="$n = 'P_13_1'">Netto 23% / 22%</xsl:when>
      <xsl:when test="$n = 'P_14_1'">VAT 23% / 22%</xsl:when>
      <xsl:when test="$n = 'P_13_2'">Netto 8% / 7%</xsl:when>
      <xsl:when test="$n = 'P_14_2'">VAT 8% / 7%</xsl:when>
      <xsl:when test="$n = 'P_13_3'">Netto 5%</xsl:when>
      <xsl:when test="$n = 'P_14_3'">VAT 5%</xsl:when>
      <xsl:when test="starts-with($n, 'P_13_6')">Netto 0%</xsl:when>
      <xsl:when test="$n = 'P_13_7'">Zwolnione</xsl:when>
      <xsl:when test="$n = 'P_13_8' or $n = 'P_13_9'">Niepodlegające</xsl:when>
      <xsl:when test="$n = 'P_13_10'">Odwrotne obciążenie</xsl:when>
      <xsl:when test="$n = 'P_13_11'">Marża</xsl:when>
      <xsl:otherwise><xsl:value-of select="$n"/></xsl:otherwise>
    </xsl:choose>
  </xsl:template>
</xsl:stylesheet>
