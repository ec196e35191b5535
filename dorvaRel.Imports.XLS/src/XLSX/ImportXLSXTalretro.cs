/*
 * Imports the Talretro cash report from the first sheet of an XLSX workbook, recognised by "Lp" in
 * cell B1. ResetToPos starts reading at row 1, and each call consumes one row. A row ends the
 * import when it is missing or has no column 1 cell. Each row gives the date from column 3, a
 * signed amount from column 7 or column 6, and a title made from column 4.
 */
using ITransaction;
using System;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.POIFS.FileSystem;

namespace dorvaRel.Imports.XLSX
{
    public class ImportXLSXTalretro : ImportXLSXBase
    {
        public override string ImporterName
        {
	        get
	        {
		        return "Talretro";
	        }
        }

        public override string TemplateDescription
        {
	        get
	        {
		        return "Raport kasowy";
	        }
        }


        public ImportXLSXTalretro ()
        {
            NewestTransactionsOnTop = false;
            LicensedTo = "owner@vendor.example,accounts@client-b.example";
            ImporterCategory = "Inne formaty - na zamówienie";
        }

        protected override void VerifyFile ()
        {
            var sheet = _xssfwb.GetSheetAt(0);
            var row = sheet.GetRow(0);

            // This layout carries the "Lp" marker in the second column, index 1, not the first.
            var cell = row.GetCell(1);
            if (cell == null)
            {
                throw new Exception("Plik xls ma niezidentyfikowany format.");
            }
            if (cell.StringCellValue != "Lp")
            {
                throw new Exception("Plik xls ma niezidentyfikowany format (2).");
            }
        }

        protected override void ResetToPos ()
        {
            _pos = 1;
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation ()
        {
            var sheet = _xssfwb.GetSheetAt(0);
            var row = sheet.GetRow(_pos++);

            if (row == null)
            {
                return null;
            }

            // Only a missing column 1 cell stops reading; a present blank cell is still turned
            // into a transaction.
            var cell = row.GetCell(1);
            if (cell == null)
            {
                return null;
            }

            string id = "";
            var date = row.GetCellAsDateTime(3);

            string opis = "";

            // Column 7 is the inflow; when that cell is missing, empty or zero, column 6 is read
            // as an outflow and negated.
            decimal amount = 0.1M;
            cell = row.GetCell(7);
            if (cell != null && (cell.NumericCellValue != 0 || row.GetCell(6) == null))
            {
                amount = Convert.ToDecimal(cell.NumericCellValue);
            }
            else
            {
                // For example, 0 in column 7 and 80 in column 6 give -80.
                amount = -1M * Convert.ToDecimal(row.GetCell(6).NumericCellValue);
            }

            decimal balance = 0.1M;

            // The ?? "" guard keeps Trim from running on a null cell value.
            string nrp = (row.GetCellAsString(4) ?? "").Trim();
            string odbiorca = "";

            string title = "";
            if (!string.IsNullOrEmpty(odbiorca))
            {
                title += odbiorca;
            }
            if (!string.IsNullOrEmpty(nrp))
            {
                title = title + Environment.NewLine + nrp;
            }
            // With odbiorca empty, Trim strips the leading newline, so the title equals the column
            // 4 text.
            title = title.Trim();
            return new TransactionBase(id, date, date, amount, balance, opis, title, odbiorca, nrp);

        }
    }
}
