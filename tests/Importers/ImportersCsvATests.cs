/*
 * Checks marketplace and payment-provider CSV importers by feeding them small files and comparing
 * the returned amounts with expected ones. Amounts flattens the result of ImportersTests.Import
 * into an array of TransactionAmount values. Header reads an importer's non-public static header
 * constant by reflection, so each test file starts with exactly the header that importer matches.
 * Row builds a separated line of empty fields with chosen cells filled. Parameters such as
 * -AgregujKwoty, -Brutto and -Netto are passed in the way the import dialog passes them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using dorvaRel.Imports;
using dorvaRel.Imports.CSV;
using Xunit;

namespace dorvaRel.Tests.Importers
{
    /// <summary>
    /// CSV importers of 084: Allegro Finanse, Blue Media, Ceneo, Empik, Erli, Etsy, ING iMoje, Temu.
    /// </summary>
    public class ImportersCsvATests
    {
        /// <summary>
        /// A fresh instance per test, so the static service point is set before any importer is
        /// created.
        /// </summary>
        public ImportersCsvATests()
        {
            ImportersTests.InitExternalServicePoints();
        }

        /// <summary>
        /// Uses the same defaults as ImportersTests.Import: no parameters and PLN as the account
        /// currency.
        /// </summary>
        static decimal[] Amounts(IFileImporter importer, string content, string importParams = "", string currency = "PLN")
            => ImportersTests.Import(importer, content, importParams, currency).Select(t => t.TransactionAmount).ToArray();

        /// <summary>The importer's own header constant.</summary>
        static string Header<T>(string name) => (string)typeof(T).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

        /// <summary>A row of count empty fields but the given ones.</summary>
        static string Row(char sep, int count, params (int i, string v)[] cells)
        {
            // All count cells start empty. A cell index at or above count throws
            // IndexOutOfRangeException.
            var f = Enumerable.Repeat("", count).ToArray();
            foreach (var c in cells)
                f[c.i] = c.v;
            // For example, Row(';', 3, (1, "x")) gives ";x;": three fields joined by two
            // separators.
            return string.Join(sep.ToString(), f);
        }

        [Fact]
        public void AllegroFinanseOutgoing_ForintAmount_IsRead()
        {
            // "-5 000,00 Ft" has a space as thousands separator, a decimal comma and a currency
            // suffix. All of these must be handled to give -5000.00.
            Assert.Equal(new[] { -5000.00m }, Amounts(new ImportCSVAllegroFinanseOutgoing(), "header\nW1;Zakończona;-5 000,00 Ft;2024-01-05 10:00;2024-01-06 10:00;;P1\n"));
        }

        [Fact]
        public void BlueMedia_RowWithoutBankId_IsRead()
        {
            // Eight comma-separated fields with no bank identifier. The row must still be
            // imported, with 100.00 as its amount.
            Assert.Equal(new[] { 100.00m }, Amounts(new ImportCSVBlueMedia(), "header\n2024-01-05,P,Wpłata,K1,100.00,100.00,1.20,x\n"));
        }

        [Fact]
        public void Ceneo_EightColumns_AmountIsTheGrossColumn()
        {
            // HEADER_08 selects the eight-column layout. The seventh field, 100,00, is the
            // expected amount, not the eighth, 250,00.
            string file = Header<ImportCSVCeneo>("HEADER_08") + "\nW1;2024-01-05;Payments;Sprzedaż;Z1;;100,00;250,00\n";
            Assert.Equal(new[] { 100.00m }, Amounts(new ImportCSVCeneo(), file));
        }

        [Fact]
        public void Empik_AggregationLeavesAnUnpaidRowOut()
        {
            // Fills an 18-field row: date at 0, transaction id at 6, status at 12, amount at 13,
            // 0.00 at 16 and currency at 17.
            string Empik(string status, string amount) => Row(';', 18, (0, "05.01.2024"), (6, "T1"), (12, status), (13, amount), (16, "0.00"), (17, "PLN"));
            // Both rows share the id T1 at index 6: a paid row of 100.00 and a waiting row of
            // 20.00. With -AgregujKwoty the result is a single 100.00, so the unpaid row is left
            // out rather than summed into 120.00.
            string file = Header<ImportCSVEmpik>("HEADER_COL_00_17") + "\n" + Empik("Zapłacono", "100.00") + "\n" + Empik("Oczekuje", "20.00") + "\n";
            Assert.Equal(new[] { 100.00m }, Amounts(new ImportCSVEmpik(), file, "-AgregujKwoty"));
        }

        [Fact]
        public void Erli_BruttoIsTheAmount_NettoLessTheCommission_InEveryLayout()
        {
            // The 26-field layout: dates at 1 and 2, the gross at 16 and the commission at 18. The
            // amounts are quoted because they contain decimal commas.
            string col25 = Header<ImportCSVErli>("HEADER_COL_00_25") + "\n" + Row(',', 26, (1, "2024-01-05"), (2, "2024-01-04"), (16, "\"100,00\""), (18, "\"-5,00\""));
            // Column 6 of the 18-column layout is the operation type.
            string col17 = Header<ImportCSVErli>("HEADER_COL_00_17") + "\n" + Row(',', 18, (1, "2024-01-05"), (2, "2024-01-04"), (4, "\"100,00\""), (5, "\"-5,00\""), (6, "Sprzedaż"));
            // Both layouts must give the same results. -Brutto returns 100.00, and -Netto returns
            // 100.00 plus the -5.00 commission, which is 95.00.
            foreach (var file in new[] { col25, col17 })
            {
                Assert.Equal(new[] { 100.00m }, Amounts(new ImportCSVErli(), file, "-Brutto"));
                Assert.Equal(new[] { 95.00m }, Amounts(new ImportCSVErli(), file, "-Netto"));
            }
        }

        [Fact]
        public void Etsy_Temu_SkipRowsInAnotherCurrency()
        {
            // The amounts carry a currency sign, and the Net column differs from Amount. With USD
            // as the account currency only the $ row is kept, and its net $18.00, not $20.00, is
            // expected.
            const string etsy = "Date,Type,Title,Info,Currency,Amount,Fees & Taxes,Net,Tax Details\n" +
                "\"March 5, 2024\",Sale,Payment,Order #1,EUR,€10.00,--,€9.00,--\n" +
                "\"March 6, 2024\",Sale,Payment,Order #2,USD,$20.00,--,$18.00,--\n";
            Assert.Equal(new[] { 18.00m }, Amounts(new ImportCSVEtsy(), etsy, currency: "USD"));

            // This file has 23 fields, with the amount at 21 and the currency at 22. With the
            // default PLN account currency only the 20,00 PLN row is kept.
            string temu = Header<ImportCSVTemu>("HEADER") + "\n" +
                Row(',', 23, (0, "2024-03-05 10:00"), (21, "\"10,00\""), (22, "EUR")) + "\n" +
                Row(',', 23, (0, "2024-03-06 10:00"), (21, "\"20,00\""), (22, "PLN")) + "\n";
            Assert.Equal(new[] { 20.00m }, Amounts(new ImportCSVTemu(), temu));
        }

        [Fact]
        public void INGiMoje_Quoted38ColumnHeader_UsesThe38ColumnLayout()
        {
            // Every name in the header constant is wrapped in quotes, giving "a";"b" form, and the
            // header must still match the 38-column layout. The 39-field row has several amounts;
            // 100,00 at index 2 is the expected one, not 99,00 at 33 or 34.
            string file = "\"" + Header<ImportCSVINGiMoje>("HEADER_COL38").Replace(";", "\";\"") + "\"\n" +
                Row(';', 39, (0, "T1"), (1, "Płatność"), (2, "100,00"), (10, "2024-01-05"), (11, "2024-01-05"), (12, "2024-01-05"), (13, "PLN"), (32, "1,00"), (33, "99,00"), (34, "99,00"));
            Assert.Equal(new[] { 100.00m }, Amounts(new ImportCSVINGiMoje(), file));
        }
    }
}
