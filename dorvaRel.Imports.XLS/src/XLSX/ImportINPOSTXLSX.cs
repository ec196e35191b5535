/*
 * Reads an InPost cash-on-delivery XLSX sheet into transactions, one per call. VerifyFile checks
 * that cell 7 of row 0 reads "Data rozliczenia", ResetToPos puts the cursor on row 1, and
 * GetNextTransactionImplementation then reads the row at _pos and advances it each time. Reading
 * stops with null when a row or its first cell is missing.
 */
using ITransaction;
using System;
using NPOI.SS.UserModel;

namespace dorvaRel.Imports.XLSX
{
    /// <summary>
    /// InPost COD report, identified by "Data rozliczenia" in column 7 of the header.
    /// </summary>
    public class ImportINPOSTXLSX : ImportXLSXBase
    {
        public ImportINPOSTXLSX() : base()
        {
            this.Separator = "";

            this.DateTimeFormat = "yyyy-MM-dd";

            this.ImporterCategory = "Pobrania kurierskie";
        }

        public override string ImporterName
        {
            get { return "InPost"; }
        }

        public override string TemplateDescription
        {
            get { return "Pobrania InPost - XLSX"; }
        }

        protected override void VerifyFile()
        {
            ISheet sheet = _xssfwb.GetSheetAt(0);
            // A sheet without row 0 throws here, before either format message is reached.
            var c = sheet.GetRow(0).GetCell(7);
            if (c == null)
                throw new Exception("Plik Inpost xlsx ma niezidentyfikowany format.");
            if (c.StringCellValue != "Data rozliczenia")
                throw new Exception("Plik Inpost xlsx ma niezidentyfikowany format (2).");
        }

        protected override void ResetToPos()
        {
            this._pos = 1;
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            ISheet sheet = _xssfwb.GetSheetAt(0);
            // The position moves on before the checks, so a row that ends the import is still
            // consumed.
            IRow row = sheet.GetRow(_pos++);
            if (row == null)
                return null;
            if (row.GetCell(0) == null)
                return null;

            var lp = row.GetCellAsString(0);
            var status = row.GetCellAsString(1);
            var zlecId = row.GetCellAsString(2);
            var waga = row.GetCellAsString(3);
            var naDzien = row.GetCellAsDateTime(4);
            var cod = row.GetCellAsDecimal(5);
            var uwagi = row.GetCellAsString(6);
            var pobranie = row.GetCellAsDateTime(7);

            // c2 is the weight followed by " U: " and the remarks, e.g. "2 kg U: ostrożnie"; with
            // no weight, Trim drops the leading space, giving "U: ostrożnie".
            var c2 = "";
            if (!string.IsNullOrEmpty(waga))
                c2 += waga;
            if (!string.IsNullOrEmpty(uwagi))
                c2 += " U: " + uwagi;
            c2 = c2.Trim();

            // The order ID comes first in the description, with c2 on the next line; Trim removes
            // the leading newline when the ID is empty.
            var o = "";
            if (!string.IsNullOrEmpty(zlecId))
                o += zlecId;
            if (!string.IsNullOrEmpty(c2))
                o += Environment.NewLine + c2;
            o = o.Trim();

            // The first date is column 4 and the second is the settlement date from column 7.
            return new ITransaction.TransactionBase(
                "",
                naDzien,
                pobranie,
                cod,
                0.0M,
                "",
                o,
                zlecId,
                c2,
                "");
        }

    }
}
