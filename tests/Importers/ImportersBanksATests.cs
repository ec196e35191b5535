/*
 * Runs bank CSV importers over short in-memory statement texts through ImportersTests.Import and
 * checks the transactions they return. The constructor sets the importers' static service point
 * first, because xUnit builds a new instance for each test and ImportersTests shows an importer
 * refusing to be built without it. Each test covers one layout detail: which date column is the
 * operation date, where the amount sits, empty edge columns, a closing summary row, or rows
 * shorter than others.
 */
using System;
using System.Collections.Generic;
using System.Text;
using dorvaRel.Imports;
using dorvaRel.Imports.Banks;
using Xunit;

namespace dorvaRel.Tests.Importers
{
    /// <summary>
    /// Bank statement importers of 084 (Alior to Commerzbank), started the way the program starts them.
    /// </summary>
    public class ImportersBanksATests
    {
        /// <summary>
        /// Each test gets a fresh instance, so this runs before every test in the class.
        /// </summary>
        public ImportersBanksATests()
        {
            ImportersTests.InitExternalServicePoints();
        }


        [Fact]
        public void CSV_Alior_EffectiveDateIsTheOperationDate()
        {
            // This layout writes dates as yyyyMMdd and uses a decimal comma. The row's second
            // date, 20240130 under "Data efektywna", must come back as the operation date, and the
            // first, 20240131, as the booking date.
            var list = ImportersTests.Import(new ImportCSVAliorBankBusinessPro(),
                "Data księgowania;Data efektywna;Nazwa kontrahenta;Nazwa właściciela rachunku;Tytuł płatności (linia 1);Tytuł płatności (linia 2);Tytuł płatności (linia 3);Tytuł płatności (linia 4);Typ operacji;Kwota;Waluta\r\n" +
                "20240131;20240130;JAN KOWALSKI;FIRMA;Faktura 1;;;;PRZELEW;-10,00;PLN\r\n");
            Assert.Equal(new DateTime(2024, 1, 30), list[0].TransactionOperationDate);
            Assert.Equal(new DateTime(2024, 1, 31), list[0].TransactionBookingDate);

            // The second layout writes dates as dd-MM-yyyy and uses a decimal point, but the same
            // rule holds: the effective date 30-01-2024 is the operation date.
            list = ImportersTests.Import(new ImportCSVAliorKantor(),
                "Data księgowania;Data efektywna;Nazwa transakcji i opis;Kwota;Waluta;Saldo po operacji\r\n" +
                "31-01-2024;30-01-2024;Wymiana;-10.00;PLN;90.00\r\n");
            Assert.Equal(new DateTime(2024, 1, 30), list[0].TransactionOperationDate);
            Assert.Equal(new DateTime(2024, 1, 31), list[0].TransactionBookingDate);
        }
        [Fact]
        public void CSV_BRE_ReadsDatesAndAmountFromTheirColumns()
        {
            // A single row with no header line. It opens with a pipe, and its text fields are
            // quoted. Both dates are read day first: 11/12/2014 gives 11 December as the operation
            // date and 12/12/2014 gives the 12th as the booking date. The first amount field,
            // -250.00, is expected as the amount, not the 250.00 after it.
            var t = ImportersTests.Import(new ImportCSVBRE(),
                "|BIEŻĄCE|1010100045|\"PLN\"||\"PRZELEW;Faktura 1\"|\"PLN\"|\"11/12/2014\"|\"12/12/2014\"|\"Przelew wychodzący\"|-250.00|250.00|0.00|0.00\r\n")[0];
            Assert.Equal(-250.00m, t.TransactionAmount);
            Assert.Equal(new DateTime(2014, 12, 11), t.TransactionOperationDate);
            Assert.Equal(new DateTime(2014, 12, 12), t.TransactionBookingDate);
        }

        [Fact]
        public void CSV_BSBialobrzeg_KeepsEmptyEdgeColumns()
        {
            // One header line, then a tab-separated row with runs of empty fields, including three
            // trailing tabs. Those fields must stay in place so the later columns line up: the
            // time is dropped from 2023-01-05 10:00, 100,50 becomes the amount and 1000,50 the
            // balance.
            var t = ImportersTests.Import(new ImportCSVBSBialobrzeg(),
                "Naglowek\r\n" +
                "1\tJAN\tKOWALSKI\t\t\t11109010140000071219812874\t\t\t\t\t\t22109010140000071219812874\t\tFaktura 1\t\t2023-01-05 10:00\t100,50\t\t1000,50\t\t\t\r\n")[0];
            Assert.Equal(new DateTime(2023, 1, 5), t.TransactionOperationDate);
            Assert.Equal(100.50m, t.TransactionAmount);
            Assert.Equal(1000.50m, t.TransactionBalance);
        }

        [Fact]
        public void CSV_BSIBComma_SummaryRowEndsTheData()
        {
            // Comma-separated, with decimal-comma amounts quoted as "100,50". The last line holds
            // only Suma and the totals, and it must not become a second transaction.
            var list = ImportersTests.Import(new ImportCSVBSLubenia(),
                "Naglowek\r\n" +
                "1,JAN,,,,111,,,,,222,ANNA,,Faktura 1,,2023-01-05 10:00,\"100,50\",\"1000,50\"\r\n" +
                ",,,,,,,,,,,,,,,Suma,\"100,50\",\"1000,50\"\r\n");
            Assert.Single(list);
            Assert.Equal(100.50m, list[0].TransactionAmount);
        }

        [Fact]
        public void CSV_CitiDirect_AmountIsOneColumn()
        {
            // The header names a single amount column followed by two unnamed ones. The row's
            // 12.50 is expected as the whole amount.
            var t = ImportersTests.Import(new ImportCSVCitiDirect(),
                "Data Fiskalna,Data Waluty,Opis klienta,Opis banku,Szczegoly transakcji,Kwota w walucie transakcji,,\r\n" +
                "2014-12-31,2014-12-31,,Naliczenie odsetek kapitalizowanych PLN,,12.50,PLN,,\r\n")[0];
            Assert.Equal(12.50m, t.TransactionAmount);
        }

        [Fact]
        public void CSV_CitiDirectPRGST_ShortRowsAreRead()
        {
            // Rows tagged 02 follow a 01 header line. The first has 17 fields and the second 20,
            // and both must be read. Both amounts are written unsigned, yet the expected -100.00
            // and 20.00 show the first row read as a debit and the second as a credit.
            var list = ImportersTests.Import(new ImportCSVCitiDirectPRGST(),
                "01,NAGLOWEK\r\n" +
                "02,,KAT,,NR,,TYP,100.00,,,,,05/01/23,,01,Opis,A\r\n" +
                "02,,KAT,,NR,,TYP,20.00,,,,,06/01/23,,02,Opis,A,B,C,D\r\n");
            Assert.Equal(new[] { -100.00m, 20.00m }, list.ConvertAll(t => t.TransactionAmount));
        }
    }
}
