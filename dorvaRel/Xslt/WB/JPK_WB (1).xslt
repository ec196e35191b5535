<?xml version="1.0" encoding="utf-8"?>
<!-- Eksport operacji do JPK_WB (1), wyciągu bankowego jednolitego pliku kontrolnego: nagłówek z okresem i kodem
     urzędu, podmiot (dane z zakładki "Podmiot"), numer rachunku, salda, wiersze wyciągu i sumy kontrolne. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns="http://jpk.mf.gov.pl/wzor/2016/03/09/03092/">
  <xsl:output method="xml" encoding="utf-8" indent="yes"/>

  <xsl:template match="/DocumentElement">
    <JPK>
      <Naglowek>
        <KodFormularza kodSystemowy="JPK_WB (1)" wersjaSchemy="1-0">JPK_WB</KodFormularza>
        <WariantFormularza>1</WariantFormularza>
        <CelZlozenia>1</CelZlozenia>
        <DataWytworzeniaJPK><xsl:value-of select="concat(substring(BankStatement/ExportDate, 1, 10), 'T', substring(BankStatement/ExportDate, 12, 8))"/></DataWytworzeniaJPK>
        <DataOd><xsl:value-of select="substring(BankStatement/StartDate, 1, 10)"/></DataOd>
        <DataDo><xsl:value-of select="substring(BankStatement/EndDate, 1, 10)"/></DataDo>
        <DomyslnyKodWaluty><xsl:value-of select="Account/AccountCurrency"/></DomyslnyKodWaluty>
        <KodUrzedu><xsl:value-of select="Podmiot/KodUS"/></KodUrzedu>
      </Naglowek>
      <Podmiot1>
        <IdentyfikatorPodmiotu>
          <NIP><xsl:value-of select="translate(Podmiot/NIP, ' -', '')"/></NIP>
          <PelnaNazwa><xsl:value-of select="Podmiot/Nazwa"/></PelnaNazwa>
          <xsl:if test="normalize-space(Podmiot/REGON) != ''"><REGON><xsl:value-of select="Podmiot/REGON"/></REGON></xsl:if>
        </IdentyfikatorPodmiotu>
        <AdresPodmiotu>
          <KodKraju><xsl:value-of select="PodmiotAdres/KodKraju"/></KodKraju>
          <Wojewodztwo><xsl:value-of select="PodmiotAdres/Wojewodztwo"/></Wojewodztwo>
          <Powiat><xsl:value-of select="PodmiotAdres/Powiat"/></Powiat>
          <Gmina><xsl:value-of select="PodmiotAdres/Gmina"/></Gmina>
          <xsl:if test="normalize-space(PodmiotAdres/Ulica) != ''"><Ulica><xsl:value-of select="PodmiotAdres/Ulica"/></Ulica></xsl:if>
          <NrDomu><xsl:value-of select="PodmiotAdres/NumerDomu"/></NrDomu>
          <xsl:if test="normalize-space(PodmiotAdres/NumerLokalu) != ''"><NrLokalu><xsl:value-of select="PodmiotAdres/NumerLokalu"/></NrLokalu></xsl:if>
          <Miejscowosc><xsl:value-of select="PodmiotAdres/Miejscowosc"/></Miejscowosc>
          <KodPocztowy><xsl:value-of select="PodmiotAdres/KodPocztowy"/></KodPocztowy>
          <Poczta><xsl:value-of select="PodmiotAdres/Poczta"/></Poczta>
        </AdresPodmiotu>
      </Podmiot1>
      <NumerRachunku><xsl:value-of select="translate(Account/AccountNumber, ' -', '')"/></NumerRachunku>
      <Salda>
        <SaldoPoczatkowe><xsl:value-of select="format-number(BankStatement/StartBalance, '0.00')"/></SaldoPoczatkowe>
        <SaldoKoncowe><xsl:value-of select="format-number(BankStatement/EndBalance, '0.00')"/></SaldoKoncowe>
      </Salda>
      <xsl:for-each select="TransactionList">
        <WyciagWiersz>
          <NumerWiersza><xsl:value-of select="position()"/></NumerWiersza>
          <DataOperacji><xsl:value-of select="TransactionOperationDate"/></DataOperacji>
          <NazwaPodmiotu><xsl:value-of select="TransactionPartnerName"/></NazwaPodmiotu>
          <OpisOperacji><xsl:value-of select="TransactionDescription"/></OpisOperacji>
          <KwotaOperacji><xsl:value-of select="format-number(TransactionAmount, '0.00')"/></KwotaOperacji>
          <SaldoOperacji><xsl:value-of select="format-number(TransactionBalance, '0.00')"/></SaldoOperacji>
        </WyciagWiersz>
      </xsl:for-each>
      <WyciagCtrl>
        <LiczbaWierszy><xsl:value-of select="count(TransactionList)"/></LiczbaWierszy>
        <SumaObciazen><xsl:value-of select="format-number(-sum(TransactionList/TransactionAmount[. &lt; 0]), '0.00')"/></SumaObciazen>
        <SumaUznan><xsl:value-of select="format-number(sum(TransactionList/TransactionAmount[. &gt; 0]), '0.00')"/></SumaUznan>
      </WyciagCtrl>
    </JPK>
  </xsl:template>
</xsl:stylesheet>
