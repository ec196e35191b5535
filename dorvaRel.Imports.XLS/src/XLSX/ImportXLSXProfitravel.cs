/*
 * Reads a funds-flow statement from the first sheet of an .xlsx file and yields one transaction
 * per row below the header. VerifyFile checks that A1 reads exactly Date, and ResetToPos starts
 * reading at row 1. Each GetNextTransactionImplementation call reads row _pos, advances it, and
 * returns null for a missing row or an empty first cell. Otherwise it parses the date from the
 * text of column 0 and takes the amount from column 5 or column 6. The invoice number, category
 * and counterparty columns then build the description.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using ITransaction;

namespace dorvaRel.Imports.XLSX
{
    public class ImportXLSXProfitravel : ImportXLSXBase
    {
        public ImportXLSXProfitravel()
        {
            DecimalSeparator = ",";
            DateTimeFormat = "dd/MM/yyyy";
            NewestTransactionsOnTop = false;
            LicensedTo = "owner@vendor.example,office@client.example";
            ImporterCategory = "Inne formaty - na zamówienie";

        }

        public override string ImporterName
        {
            get
            {
                return "Profitravel";
            }
        }

        public override string TemplateDescription
        {
            get
            {
                return "Funds Flow Statement (*.xlsx)";
            }
        }
        protected override void VerifyFile()
        {
            ICell cell = _xssfwb.GetSheetAt(0).GetRow(0).GetCell(0);
            if (cell == null)
            {
                throw new Exception("Plik xlsx ma niezidentyfikowany format.");
            }
            if (cell.StringCellValue != "Date")
            {
                throw new Exception("Plik xlsx ma niezidentyfikowany format (2).");
            }


        }
        protected override void ResetToPos()
        {
            _pos = 1; // first row is col. names
        }
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            IRow dataRow = _xssfwb.GetSheetAt(0).GetRow(_pos++);
            if (dataRow == null) return null;
            if (dataRow.GetCell(0) == null) return null;
            // This string goes in the first TransactionBase slot and stays empty for every row.
            string DataDokumentu = "";
            string DataTransakcji = (dataRow.GetCellAsString(0,false) ?? "");
            // DateParse gets the text of the cell, and an empty cell gives an empty string instead
            // of null.
            DateTime Date = DateParse(DataTransakcji);
            string NrTransakcji = (dataRow.GetCellAsString(3, false) ?? "").Trim();
            decimal Expenses = 0;
            // Column 5 is tried first and column 6 only when 5 is not numeric; a missing cell
            // counts as not numeric. The value taken keeps the sign it has
            // in the sheet.
            if (dataRow.GetCell(5) != null && dataRow.GetCell(5).CellType == CellType.Numeric)
            {
                // The double value is formatted as text and parsed back by DecimalParse.
                Expenses = DecimalParse(dataRow.GetCell(5).NumericCellValue.ToString());
            } else
            if (dataRow.GetCell(6) != null && dataRow.GetCell(6).CellType == CellType.Numeric)
            {
                Expenses = DecimalParse(dataRow.GetCell(6).NumericCellValue.ToString());
            }
            // This value goes in the second amount slot and is zero for every row.
            decimal OtherExpenses = 0;
            string TransactionCategory =(dataRow.GetCellAsString(1, false) ?? "").Trim();
            string InvoiceNr = (dataRow.GetCellAsString(2, false) ?? "").Trim();
            string Counterparty = (dataRow.GetCellAsString(4, false) ?? "").Trim();
            string Opis = "";
            // The description runs invoice number, then category, then counterparty. If the
            // invoice number is empty, the text starts with a line break that the Trim below
            // removes.
            if (!string.IsNullOrEmpty(InvoiceNr))
            {
                Opis = Opis + InvoiceNr;
            }
            if (!string.IsNullOrEmpty(TransactionCategory))
            {
                Opis = Opis + System.Environment.NewLine + TransactionCategory ;
            }
            if (!string.IsNullOrEmpty(Counterparty))
            {
                Opis = Opis + System.Environment.NewLine + Counterparty;
            }
            Opis = Opis.Trim();
            // Both dates are the parsed column 0 date. The transaction number from column 3 goes
            // in the slot before the description, and the invoice number and counterparty follow
            // it.
            return new TransactionBase(DataDokumentu, Date, Date, Expenses, OtherExpenses, NrTransakcji, Opis, InvoiceNr, Counterparty, "");

        }

    }
}
