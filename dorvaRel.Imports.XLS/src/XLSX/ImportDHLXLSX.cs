    /*
     * Turns rows of the first worksheet of an .xlsx report into transactions. VerifyFile accepts
     * the workbook only when cell A1 holds the exact header text LICZBA_PORZADKOWA, and ResetToPos
     * points _pos at row 1 so that header row is skipped. Each GetNextTransactionImplementation
     * call reads row _pos, advances _pos and builds one TransactionBase. That transaction is dated
     * by column 1, takes its amount from column 6 and gets a multi-line description built from the
     * text columns. A missing row or an empty first cell yields null.
     */
    using System;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using ITransaction;
    using System.Runtime.Remoting.Contexts;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;






namespace dorvaRel.Imports.XLSX
{
    public class ImportDHLXLSX : ImportXLSXBase
    {
        public ImportDHLXLSX()
        {
            Separator = ""; // separator character for Import files
            DateTimeFormat = "yyyy-MM-dd";
            ImporterCategory = "Pobrania kurierskie";

        }

        public override string ImporterName
        {
            get
            {
                return "DHL Express XLSX";
            }
        }

        public override string TemplateDescription
        {
            get
            {
                return "Pobrania DHL - XLSX";
            }
        }

        protected override void VerifyFile()
        {
            ICell cell = _xssfwb.GetSheetAt(0).GetRow(0).GetCell(0);
            if (cell == null)
            {
                throw new Exception("Plik DHL xlsx ma niezidentyfikowany format.");
            }
            // The comparison is exact and case-sensitive, so a header with another case or with
            // extra spaces is rejected.
            if (cell.StringCellValue != "LICZBA_PORZADKOWA")
            {
                throw new Exception("Plik DHL xlsx ma niezidentyfikowany format (2).");
            }
        }

        protected override void ResetToPos()
        {
            _pos = 1; // first row is col. names
        }
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            // The post-increment reads row _pos and moves on even when this row returns null, so a
            // further call looks one row lower.
            IRow dataRow = _xssfwb.GetSheetAt(0).GetRow(_pos++);
            if (dataRow == null) return null;
            // A row that exists but has no cell in column 0 is handled like a missing row.
            if (dataRow.GetCell(0) == null) return null;
            DateTime DataDokumentu = dataRow.GetCellAsDateTime(1);
            string FakturaNr = dataRow.GetCellAsString(4, false);
            string InformacjaGenerator = dataRow.GetCellAsString(7, false);
            // Columns 8 and 9 are joined with a space and then trimmed, so no stray space is left
            // when either is empty; "ABC" and "" give "ABC".
            string NadawcaPostWiad = (dataRow.GetCellAsString(8, false) + " " + dataRow.GetCellAsString(9, false)).Trim();
            string OPOSTYPE = dataRow.GetCellAsString(10, false);
            string OPOS = dataRow.GetCellAsString(11, false);
            string NadawcaPostWiadFRAIGHT = dataRow.GetCellAsString(12, false);
            decimal Amount = dataRow.GetCellAsDecimal(6, "");

            string AdresatPostWiad = dataRow.GetCellAsString(13, false);
            // When column 13 is empty, the text of column 12 takes its place.
            if (string.IsNullOrEmpty(AdresatPostWiad))
            {
                AdresatPostWiad = NadawcaPostWiadFRAIGHT;
            }
            // The invoice number from column 4 is appended, so this text is not empty whenever the
            // invoice cell has text.
            AdresatPostWiad = (AdresatPostWiad + " " + FakturaNr).Trim();
            string Opis = "";
            // Without text in column 7, the lines for column 7, the joined columns 8 and 9, and
            // columns 10 and 11 are all left out.
            if (!string.IsNullOrEmpty(InformacjaGenerator))
            {
                Opis += InformacjaGenerator + Environment.NewLine + NadawcaPostWiad + Environment.NewLine + OPOSTYPE + " " + OPOS;
            }
            if (!string.IsNullOrEmpty(AdresatPostWiad))
            {
                // Opis is not trimmed, so when the block above was skipped the description starts
                // with a line break.
                Opis = Opis + Environment.NewLine + AdresatPostWiad;
            }
            return new TransactionBase("", DataDokumentu, DataDokumentu, Amount,new decimal(0.0), "", Opis, InformacjaGenerator, AdresatPostWiad, "");

        }

    }
}
