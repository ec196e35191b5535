/*
 * Reads a Telfinance operation history from the first sheet of an xlsx workbook and turns each
 * data row into a TransactionBase. VerifyFile accepts the file only when cell A1 reads "Company
 * ID", and ResetToPos sets the cursor to row 1, just below the header. Each call to
 * GetNextTransactionImplementation reads the row at _pos, moves the cursor on, and returns null at
 * the first missing row or the first row with no first cell. Inflows come from column 4, and
 * charges come from column 5 with the sign flipped.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using ITransaction;
using System.Runtime.Remoting.Contexts;





namespace dorvaRel.Imports.XLSX
{
    /// <summary>
    /// Imports a Telfinance history; header cell A1 must be "Company ID".
    /// </summary>
    public class ImportXLSXTelfinance : ImportXLSXBase
    {
        public ImportXLSXTelfinance()
        {
            NewestTransactionsOnTop = false;
            ImporterCategory = "Inne formaty - na zamówienie";

        }

        public override string ImporterName
        {
            get
            {
                return "Telfinance";
            }
        }

        public override string TemplateDescription
        {
            get
            {
                return "Historia operacji (*.xlsx)";
            }
        }
        protected override void VerifyFile()
        {
            ICell cell = _xssfwb.GetSheetAt(0).GetRow(0).GetCell(0);
            if (cell == null)
            {
                throw new Exception("Plik xlsx ma niezidentyfikowany format.");
            }
            // The match is exact and case-sensitive, so a value such as "company id" or one with
            // extra spaces is rejected.
            if (cell.StringCellValue != "Company ID")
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
            // _pos is post-incremented, so the cursor moves one row per call even when the call
            // returns null.
            IRow dataRow = _xssfwb.GetSheetAt(0).GetRow(_pos++);
            if (dataRow == null) return null;
            if (dataRow.GetCell(0) == null) return null;

            string DataNr = (dataRow.GetCellAsString(1, false) ?? "").Trim();
            DateTime DataDokumentu = dataRow.GetCellAsDateTime(2);
            string Rodzaj = (dataRow.GetCellAsString(3, false) ?? "").Trim();
            decimal KwotaWplywu = (dataRow.GetCellAsDecimal(4, ""));
            // When column 4 is zero the row is a charge, and column 5 is negated; a row with both
            // columns zero yields 0.
            if (KwotaWplywu == decimal.Zero)
            {
                // For example, column 4 = 0 and column 5 = 25.50 gives -25.50, while a nonzero
                // column 4 such as 100 is kept and column 5 is not read.
                KwotaWplywu = decimal.MinusOne * (dataRow.GetCellAsDecimal(5, ""));
            }
            // Column 6 is passed in the balance slot.
            decimal Outgoing = (dataRow.GetCellAsDecimal(6, ""));

            // Always empty here, so only the counterparty name reaches the description.
            string Counterparty = "";
            // Column 11 becomes both the description and the counterparty-name argument.
            string NazwaKontrahenta = (dataRow.GetCellAsString(11, false) ?? "").Trim();
            string Opis = "";
            if (!string.IsNullOrEmpty(NazwaKontrahenta))
            {
                Opis += NazwaKontrahenta;
            }
            if (!string.IsNullOrEmpty(Counterparty))
            {
                Opis = Opis + Environment.NewLine + Counterparty;
            }
            Opis = Opis.Trim();
            // DataNr is passed as the reference, and DataDokumentu fills both the operation and
            // booking date slots.
            return new TransactionBase(DataNr, DataDokumentu, DataDokumentu, KwotaWplywu, Outgoing, Rodzaj, Opis, NazwaKontrahenta, Counterparty, "");

        }

    }
}
