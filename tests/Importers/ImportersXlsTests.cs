/*
 * Builds small NPOI workbooks in memory (HSSF for .xls, XSSF for .xlsx), writes each one to a
 * temporary file, runs an importer over it with Prepare and ImportersTests.ReadAll, and checks the
 * amount of the single transaction read. The cases cover a blank row that ends an import, rows
 * that lack a cell the importer still reads past, and cash reports where the outflow counts when
 * the inflow is absent or zero. xUnit builds a new instance per test, so the constructor's shared
 * setup runs before every test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using dorvaRel.Imports;
using dorvaRel.Imports.XLS;
using dorvaRel.Imports.XLSX;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;

namespace dorvaRel.Tests.Importers
{
    /// <summary>
    /// XLS/XLSX importers (085) on sheets where a cell is absent, blank or zero.
    /// </summary>
    public class ImportersXlsTests
    {
        public ImportersXlsTests()
        {
            ImportersTests.InitExternalServicePoints();
        }

        /// <summary>
        /// Each row is given as pairs of column index and value (string or double); other cells stay absent.
        /// </summary>
        static List<ITransaction.ITransaction> Import(IFileImporter importer, IWorkbook wb, params object[][] rows)
        {
            var sheet = wb.CreateSheet("S");
            for (int r = 0; r < rows.Length; r++)
            {
                var row = sheet.CreateRow(r);
                // i steps by two, so each row array is index/value pairs: a double value becomes a
                // numeric cell and any other value is written as a string cell.
                for (int i = 0; i < rows[r].Length; i += 2)
                    if (rows[r][i + 1] is double d) row.CreateCell((int)rows[r][i]).SetCellValue(d);
                    else row.CreateCell((int)rows[r][i]).SetCellValue((string)rows[r][i + 1]);
            }
            // The extension follows the workbook type so the importer gets a file name that
            // matches its format, and the Guid keeps concurrent runs from sharing a file.
            string file = Path.Combine(Path.GetTempPath(), "xls_" + Guid.NewGuid().ToString("N") + (wb is HSSFWorkbook ? ".xls" : ".xlsx"));
            using (var fs = File.Create(file))
                wb.Write(fs);
            try
            {
                importer.Prepare(file);
                return ImportersTests.ReadAll(importer);
            }
            finally
            {
                // The list is fully read before this runs, and the file is removed even when
                // Prepare or ReadAll throws.
                File.Delete(file);
            }
        }

        [Fact]
        public void PocztaPolskaExt_BlankRowEndsTheImport()
        {
            // The second data row has an empty string in column 0 and a 10.0 amount, yet only one
            // 10 transaction is expected, so the blank first cell stops reading.
            var list = Import(new ImportPPExtXLS(), new HSSFWorkbook(), new object[] { 23, "Tytuł pobrania" },
                new object[] { 0, "1", 22, 10.0, 23, "T1" }, new object[] { 0, "", 22, 10.0 });
            Assert.Equal(10m, Assert.Single(list).TransactionAmount);
        }

        [Fact]
        public void MissingCell_DoesNotAbortTheImport()
        {
            // Poczta Polska: the total row has no date in column 5.
            var pp = Import(new ImportPPXLS(), new HSSFWorkbook(), new object[] { 6, "Tytuł przelewu zbiorczego" },
                new object[] { 0, "1", 2, 10.0, 5, "05-01-2023" }, new object[] { 0, "Razem", 2, 10.0 });
            Assert.Equal(10m, Assert.Single(pp).TransactionAmount);

            // BZ WBK: a credit row has no debit cell in column 10.
            var rows = new object[14][];
            // Rows 0 to 11 are created with no cells, which puts the header at row 12 and the data
            // row at row 13.
            for (int r = 0; r < 12; r++)
                rows[r] = new object[0];
            rows[12] = new object[] { 0, "Numer wyciągu" };
            // The amount sits in column 11 and column 10 is never created; the expected 50 shows
            // the absent cell is read past.
            rows[13] = new object[] { 0, "1", 1, "05-01-2023", 2, "05-01-2023", 11, 50.0 };
            Assert.Equal(50m, Assert.Single(Import(new ImportXLSBZWBK24(), new HSSFWorkbook(), rows)).TransactionAmount);

            // Profitravel: the amount is in column 6 and column 5 is absent.
            var pt = Import(new ImportXLSXProfitravel(), new XSSFWorkbook(), new object[] { 0, "Date" }, new object[] { 0, "05/01/2023", 6, -20.0 });
            Assert.Equal(-20m, Assert.Single(pt).TransactionAmount);
        }

        [Fact]
        public void CashReport_OutflowIsReadWhenInflowIsAbsentOrZero()
        {
            var rk = Import(new ImportXLSXRaportKasowy1(), new XSSFWorkbook(), new object[] { 0, "Lp" }, new object[] { 0, "1", 7, 30.0 });
            // Only column 7 holds 30.0, and the expected -30 shows an outflow is read as a
            // negative amount.
            Assert.Equal(-30m, Assert.Single(rk).TransactionAmount);

            // The header starts in column 1 here; column 7 holds 0.0 rather than being absent, and
            // the outcome is still -30.
            var tr = Import(new ImportXLSXTalretro(), new XSSFWorkbook(), new object[] { 1, "Lp" }, new object[] { 1, "1", 6, 30.0, 7, 0.0 });
            Assert.Equal(-30m, Assert.Single(tr).TransactionAmount);
        }
    }
}
