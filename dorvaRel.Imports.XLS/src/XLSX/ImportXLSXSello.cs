/*
 * Imports Sello statements from the first sheet of an XLSX workbook whose cell A1 reads "S",
 * keeping only rows whose column 0 status is OK. VerifyFile checks the marker, and ResetToPos
 * starts at row 1. Each call skips rows until it finds an OK status, so _pos can move ahead by
 * several rows in one call. The date is parsed from column 16, the amount is taken from column 15,
 * and the title joins the address, the recipient and the phone number.
 */
using ITransaction;
using System;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.POIFS.FileSystem;

namespace dorvaRel.Imports.XLSX
{
    public class ImportXLSXSello : ImportXLSXBase
    {
        public override string ImporterName
        {
	        get
	        {
		        return "Sello";
	        }
        }

        public override string TemplateDescription
        {
	        get
	        {
		        return "Zestawienie (status = OK)";
	        }
        }

        public ImportXLSXSello ()
        {
            NewestTransactionsOnTop = false;
            DateTimeFormat = "yyyy-MM-dd";
            LicensedTo = "owner@vendor.example,office@client-c.example";
            ImporterCategory = "Inne formaty - na zamówienie";
        }

        protected override void VerifyFile ()
        {
            var sheet = _xssfwb.GetSheetAt(0);
            var row = sheet.GetRow(0);

            var cell = row.GetCell(0);
            if (cell == null)
            {
                throw new Exception("Plik xls ma niezidentyfikowany format.");
            }
            if (cell.StringCellValue != "S")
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
            NPOI.SS.UserModel.IRow row = null;
            NPOI.SS.UserModel.ICell cell = null;
            // Rows with any other status are skipped, compared without regard to case. A missing
            // row or missing first cell stops the search with null. For example, rows "ERR" then
            // "ok" return the second row and leave _pos two rows further on.
            do
            {
                row = sheet.GetRow(_pos++);
                if (row == null)
                {
                    return null;
                }
                cell = row.GetCell(0);
                if (cell == null)
                {
                    return null;
                }
            }
            while (cell.StringCellValue.ToUpper() != "OK");

            string id = "";
            // Only the first ten characters are parsed, the length of the yyyy-MM-dd format set in
            // the constructor, so a time part after the date is dropped. Column 16 must hold at
            // least ten characters for Substring to succeed.
            var date = DateParse(row.GetCellAsString(16).Substring(0, 10));
            string opis = "";

            decimal amount = row.GetCellAsDecimal(15);

            decimal balance = 0.1M;
            string tel = (row.GetCellAsString(19) ?? "").Trim();
            string adres = (row.GetCellAsString(10) ?? "").Trim();
            string odbiorca = (row.GetCellAsString(9) ?? "").Trim();
            // Title lines are address, recipient and phone, each added only when non-empty, and a
            // leading newline is trimmed away.
            string title = "";
            if (!string.IsNullOrEmpty(adres))
            {
                title += adres;
            }
            if (!string.IsNullOrEmpty(odbiorca))
            {
                title = title + Environment.NewLine + odbiorca;
            }
            if (!string.IsNullOrEmpty(tel))
            {
                title = title + Environment.NewLine + tel;
            }
            title = title.Trim();
            // The address and the phone are passed separately, while the recipient appears only in
            // the title.
            return new TransactionBase(id, date, date, amount, balance, opis, title, adres, tel);

        }
    }
}
