<?xml version="1.0" encoding="utf-8"?>
<!--
  Preview of a JPK_V7M / JPK_V7K file for the declaration editor (083 JPK_Form, XtraUserControlEdytorJPK*): the
  header, the subject, the declaration's positions and the register with its control sums, read by local name so
  that every version of both forms shares this page (the other *.html.xslt import it). The choices and fields that
  the program leaves to the user are inputs: a change posts {Event, Sender, XPath, Data} to the editor (WebView2:
  chrome.webview.postMessage, CEF: CefSharp.PostMessage), which writes it into the file; setReadOnly() locks them.
-->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">

  <xsl:variable name="wybory" select="' P_540 P_55 P_56 P_560 P_57 P_58 P_59 P_63 P_64 P_65 P_66 P_660 P_67 '"/>
  <xsl:variable name="pola" select="' P_54 P_60 P_61 P_ORDZU '"/>

  <xsl:template match="/">
    <html>
      <head>
        <meta charset="utf-8"/>
        <title><xsl:value-of select="/*/*[local-name() = 'Naglowek']/*[local-name() = 'KodFormularza']/@kodSystemowy"/></title>
        <style>
          body { font-family: Segoe UI, Arial, sans-serif; font-size: 12px; margin: 12px; }
          h1 { font-size: 16px; } h2 { font-size: 14px; margin-top: 18px; }
          table { border-collapse: collapse; margin-bottom: 8px; }
          td, th { border: 1px solid #999; padding: 2px 6px; text-align: left; vertical-align: top; }
          td.kwota { text-align: right; }
        </style>
        <script type="text/javascript">
          function wyslij(zdarzenie, nadawca, xpath, dane) {
            var m = { Event: zdarzenie, Sender: nadawca, XPath: xpath, Data: String(dane) };
            if (window.chrome) { if (window.chrome.webview) { window.chrome.webview.postMessage(m); return; } }
            if (window.CefSharp) { CefSharp.PostMessage(m); }
          }
          function sciezka(nazwa) { return '/jpk:JPK/jpk:Deklaracja/jpk:PozycjeSzczegolowe/jpk:' + nazwa; }
          function pole(el) { wyslij('INPUT_CHANGE', el.name, sciezka(el.name), el.value); }
          function wybor(el) { wyslij('CHECKBOX_CLICK', el.name, sciezka(el.name), el.checked); }
          function pouczenia(el) { wyslij('CHECKBOX_CLICK', 'Pouczenia', '/jpk:JPK/jpk:Deklaracja/jpk:Pouczenia', el.checked); }
          function setReadOnly() { var e = document.getElementsByTagName('input'); for (var i = 0; i != e.length; i++) { e[i].disabled = true; } }
        </script>
      </head>
      <body>
        <xsl:apply-templates select="/*[local-name() = 'JPK']"/>
      </body>
    </html>
  </xsl:template>

  <xsl:template match="*[local-name() = 'JPK']">
    <xsl:variable name="n" select="*[local-name() = 'Naglowek']"/>
    <h1>
      <xsl:value-of select="$n/*[local-name() = 'KodFormularza']/@kodSystemowy"/>
      <xsl:text> - ewidencja i deklaracja VAT</xsl:text>
    </h1>
    <table>
      <tr><th>Cel złożenia</th><td><xsl:value-of select="$n/*[local-name() = 'CelZlozenia']"/><xsl:if test="$n/*[local-name() = 'CelZlozenia'] = '2'"> (korekta)</xsl:if></td></tr>
      <tr><th>Urząd skarbowy</th><td><xsl:value-of select="$n/*[local-name() = 'KodUrzedu']"/>&#160;</td></tr>
      <tr><th>Okres</th><td><xsl:value-of select="$n/*[local-name() = 'Rok']"/> / <xsl:value-of select="$n/*[local-name() = 'Miesiac'] | $n/*[local-name() = 'Kwartal']"/></td></tr>
    </table>
    <h2>Podmiot</h2>
    <table>
      <xsl:for-each select="*[local-name() = 'Podmiot1']/*/*">
        <tr><th><xsl:value-of select="local-name()"/></th><td><xsl:value-of select="."/>&#160;</td></tr>
      </xsl:for-each>
    </table>
    <xsl:apply-templates select="*[local-name() = 'Deklaracja']"/>
    <xsl:apply-templates select="*[local-name() = 'Ewidencja']"/>
  </xsl:template>

  <xsl:template match="*[local-name() = 'Deklaracja']">
    <h2>Deklaracja <xsl:value-of select="*[local-name() = 'Naglowek']/*[local-name() = 'KodFormularzaDekl']/@kodSystemowy"/></h2>
    <table>
      <tr><th>Pozycja</th><th>Opis</th><th>Wartość</th></tr>
      <xsl:for-each select="*[local-name() = 'PozycjeSzczegolowe']/*">
        <xsl:variable name="p" select="local-name()"/>
        <tr>
          <td><xsl:value-of select="$p"/></td>
          <td><xsl:call-template name="opis"><xsl:with-param name="p" select="$p"/></xsl:call-template>&#160;</td>
          <xsl:choose>
            <xsl:when test="contains($wybory, concat(' ', $p, ' '))">
              <td>
                <input type="checkbox" name="{$p}" onclick="wybor(this)">
                  <xsl:if test=". = '1'"><xsl:attribute name="checked">checked</xsl:attribute></xsl:if>
                </input>
              </td>
            </xsl:when>
            <xsl:when test="contains($pola, concat(' ', $p, ' '))">
              <td><input type="text" name="{$p}" value="{.}" onchange="pole(this)"/></td>
            </xsl:when>
            <xsl:otherwise>
              <td class="kwota"><xsl:value-of select="."/>&#160;</td>
            </xsl:otherwise>
          </xsl:choose>
        </tr>
      </xsl:for-each>
    </table>
    <p>
      <input type="checkbox" name="Pouczenia" onclick="pouczenia(this)">
        <xsl:if test="*[local-name() = 'Pouczenia'] = '1'"><xsl:attribute name="checked">checked</xsl:attribute></xsl:if>
      </input>
      <xsl:text> Akceptuję pouczenia: w przypadku niewpłacenia w obowiązującym terminie kwoty z poz. 51 lub wpłacenia jej w niepełnej wysokości niniejsza deklaracja stanowi podstawę do wystawienia tytułu wykonawczego.</xsl:text>
    </p>
  </xsl:template>

  <xsl:template match="*[local-name() = 'Ewidencja']">
    <h2>Ewidencja sprzedaży</h2>
    <xsl:call-template name="wiersze"><xsl:with-param name="w" select="*[local-name() = 'SprzedazWiersz']"/></xsl:call-template>
    <xsl:apply-templates select="*[local-name() = 'SprzedazCtrl']" mode="ctrl"/>
    <h2>Ewidencja zakupu</h2>
    <xsl:call-template name="wiersze"><xsl:with-param name="w" select="*[local-name() = 'ZakupWiersz']"/></xsl:call-template>
    <xsl:apply-templates select="*[local-name() = 'ZakupCtrl']" mode="ctrl"/>
  </xsl:template>

  <xsl:template name="wiersze">
    <xsl:param name="w"/>
    <table>
      <tr><th>Lp</th><th>Kontrahent</th><th>Dowód</th><th>Data</th><th>Kwoty</th></tr>
      <xsl:for-each select="$w">
        <tr>
          <td><xsl:value-of select="*[1]"/></td>
          <td><xsl:value-of select="*[starts-with(local-name(), 'Nr')][1]"/>, <xsl:value-of select="*[starts-with(local-name(), 'Nazwa')]"/></td>
          <td><xsl:value-of select="*[starts-with(local-name(), 'Dowod')]"/>&#160;</td>
          <td><xsl:value-of select="*[local-name() = 'DataWystawienia' or local-name() = 'DataZakupu']"/>&#160;</td>
          <td>
            <xsl:for-each select="*[starts-with(local-name(), 'K_')]">
              <xsl:value-of select="concat(local-name(), ': ', ., ' ')"/>
            </xsl:for-each>&#160;
          </td>
        </tr>
      </xsl:for-each>
    </table>
  </xsl:template>

  <xsl:template match="*" mode="ctrl">
    <table>
      <xsl:for-each select="*">
        <tr><th><xsl:value-of select="local-name()"/></th><td class="kwota"><xsl:value-of select="."/></td></tr>
      </xsl:for-each>
    </table>
  </xsl:template>

  <xsl:template name="opis">
    <xsl:param name="p"/>
    <xsl:choose>
      <xsl:when test="$p = 'P_10'">Dostawa towarów i usług zwolnionych</xsl:when>
      <xsl:when test="$p = 'P_11'">Dostawa poza terytorium kraju</xsl:when>
      <xsl:when test="$p = 'P_13'">Dostawa w kraju, stawka 0%</xsl:when>
      <xsl:when test="$p = 'P_15' or $p = 'P_16'">Dostawa w kraju, stawka 5% (podstawa, podatek)</xsl:when>
      <xsl:when test="$p = 'P_17' or $p = 'P_18'">Dostawa w kraju, stawka 8% (podstawa, podatek)</xsl:when>
      <xsl:when test="$p = 'P_19' or $p = 'P_20'">Dostawa w kraju, stawka 23% (podstawa, podatek)</xsl:when>
      <xsl:when test="$p = 'P_31'">Dostawa, dla której podatnikiem jest nabywca</xsl:when>
      <xsl:when test="$p = 'P_37'">Razem podstawa opodatkowania</xsl:when>
      <xsl:when test="$p = 'P_38'">Razem podatek należny</xsl:when>
      <xsl:when test="$p = 'P_42' or $p = 'P_43'">Nabycie pozostałych towarów i usług (netto, podatek)</xsl:when>
      <xsl:when test="$p = 'P_48'">Razem podatek naliczony do odliczenia</xsl:when>
      <xsl:when test="$p = 'P_51'">Podatek podlegający wpłacie</xsl:when>
      <xsl:when test="$p = 'P_53'">Nadwyżka podatku naliczonego nad należnym</xsl:when>
      <xsl:when test="$p = 'P_54'">Kwota do zwrotu</xsl:when>
      <xsl:when test="$p = 'P_540' or $p = 'P_55' or $p = 'P_56' or $p = 'P_560' or $p = 'P_57' or $p = 'P_58'">Termin zwrotu</xsl:when>
      <xsl:when test="$p = 'P_59'">Zaliczenie zwrotu na poczet przyszłych zobowiązań</xsl:when>
      <xsl:when test="$p = 'P_60' or $p = 'P_61'">Kwota i rodzaj przyszłego zobowiązania</xsl:when>
      <xsl:when test="$p = 'P_62'">Nadwyżka do przeniesienia na następny okres</xsl:when>
      <xsl:when test="$p = 'P_ORDZU'">Uzasadnienie przyczyn złożenia korekty</xsl:when>
      <xsl:otherwise>Oznaczenie</xsl:otherwise>
    </xsl:choose>
  </xsl:template>

</xsl:stylesheet>
