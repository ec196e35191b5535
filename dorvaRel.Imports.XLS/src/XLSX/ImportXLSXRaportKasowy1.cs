/*
 * Reads a cash report from the first sheet of an XLSX workbook whose cell A1 reads "Lp", and turns
 * each later row into a TransactionBase. VerifyFile checks the marker, and ResetToPos starts
 * reading at row 1. Each call consumes one row and returns null at a missing row or at a missing
 * or blank first cell. The amount comes from column 6, or is column 7 negated, and the title joins
 * the address and the recipient.
 */
using ITransaction;
using System;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.POIFS.FileSystem;

namespace dorvaRel.Imports.XLSX
{
    public class ImportXLSXRaportKasowy1 : ImportXLSXBase
    {
        public override string ImporterName
        {
	        get
	        {
		        return "Raport Kasowy 1";
	        }
        }

        public override string TemplateDescription
        {
	        get
	        {
		        return "Raport kasowy";
	        }
        }
        public ImportXLSXRaportKasowy1 ()
        {
            NewestTransactionsOnTop = false;
            LicensedTo = "owner@vendor.example,cashbook@client-a.example";
            ImporterCategory = "Inne formaty - na zamówienie";
        }

        protected override void VerifyFile ()
        {
            var sheet = _xssfwb.GetSheetAt(0);
            var row = sheet.GetRow(0);

            // A1 must exist and hold the text "Lp"; otherwise the file is rejected with an
            // exception.
            var cell = row.GetCell(0);
            if (cell == null)
            {
                throw new Exception("Plik xlsx ma niezidentyfikowany format.");
            }
            if (cell.StringCellValue != "Lp")
            {
                throw new Exception("Plik xlsx ma niezidentyfikowany format (2).");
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

            var cell = row.GetCell(0);
            if (cell == null)
            {
                return null;
            }
            // Unlike a missing cell, a present but blank first cell is caught by its cell type.
            if (cell.CellType == NPOI.SS.UserModel.CellType.Blank)
            {
                return null;
            }

            string id = "";
            var date = row.GetCellAsDateTime(1);
            string opis = "";

            decimal amount = 0.1M;
            // Column 6 is the inflow, and column 7 is used only when column 6 is missing or zero.
            // For example, 0 in column 6 and 150 in column 7 give -150. If both cells are missing,
            // amount keeps its initial value.
            cell = row.GetCell(6);
            if (cell != null)
            {
                amount = Convert.ToDecimal(cell.NumericCellValue);
            }
            if (cell == null || amount == 0M)
            {
                cell = row.GetCell(7);
                if (cell != null)
                {
                    amount = -1M * Convert.ToDecimal(cell.NumericCellValue);
                }
            }

            decimal balance = 0.1M;
            // The ?? "" guard keeps Trim from running on a null cell value.
            string odbiorca = (row.GetCellAsString(5) ?? "").Trim();
            string adres = (row.GetCellAsString(4) ?? "").Trim();

            string title = "";
            if (!string.IsNullOrEmpty(adres))
            {
                title += adres;
            }
            if (!string.IsNullOrEmpty(odbiorca))
            {
                title = title + Environment.NewLine + odbiorca;
            }
            // Trim removes the leading newline when the address is empty.
            title = title.Trim();
            return new TransactionBase(id, date, date, amount, balance, opis, title, adres, odbiorca);

        }
    }
}
