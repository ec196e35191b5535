/*
 * Imports the delivered cash-on-delivery rows of an older Rohlig SUUS export. VerifyFile requires
 * "Status" in cell A1, and ResetToPos starts reading at row 1. Each
 * GetNextTransactionImplementation call scans forward from _pos, skips rows whose status is not
 * "Dostarczone", and returns the first match as a transaction. The scan returns null at a missing
 * row or a missing first cell, so rows it skipped are never revisited.
 */
using ITransaction;
using System;
using NPOI.SS.UserModel;

namespace dorvaRel.Imports.XLSX
{
    /// <summary>
    /// Older Rohlig SUUS export; only rows with status "Dostarczone" are imported.
    /// </summary>
    public class ImportRohligSUUSLogisticsXLSX : ImportXLSXBase
    {
        public ImportRohligSUUSLogisticsXLSX() : base()
        {
            this.Separator = "";

            this.DateTimeFormat = "yyyy-MM-dd";

            this.ImporterCategory = "Pobrania kurierskie";
        }

        public override string ImporterName
        {
            get { return "Rohlig SUUS Logistics (stary format)"; }
        }

        public override string TemplateDescription
        {
            get { return "Pobrania Rohlig SUUS status 'Dostarczone' - XLSX (po konwersji)"; }
        }

        protected override void VerifyFile()
        {
            ISheet sheet = _xssfwb.GetSheetAt(0);
            var c = sheet.GetRow(0).GetCell(0);
            if (c == null)
                throw new Exception("Plik Rohlig SUUS xlsx ma niezidentyfikowany format.");
            if (c.StringCellValue != "Status")
                throw new Exception("Plik Rohlig SUUS xlsx ma niezidentyfikowany format (2).");
        }

        protected override void ResetToPos()
        {
            this._pos = 1;
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            ISheet sheet = _xssfwb.GetSheetAt(0);
            IRow row = null;
            String stat = "";
            // _pos stays past every skipped row, so the next call resumes after the returned one.
            // A null return inside the loop ends the import, even if delivered rows follow the
            // gap.
            do
            {
                row = sheet.GetRow(_pos++);
                if (row == null)
                    return null;
                if (row.GetCell(0) == null)
                    return null;

                // The match is exact and case-sensitive, so "dostarczone" or a status with
                // trailing spaces is skipped.
                stat = row.GetCellAsString(0);
            } while (stat != "Dostarczone");

            var zlecId1 = row.GetCellAsString(1);
            var zlecId2 = row.GetCellAsString(2);
            var cod = row.GetCellAsDecimal(3);
            var zlecId3 = row.GetCellAsString(4);
            var zlecId4 = row.GetCellAsString(5);
            var naDzien = row.GetCellAsDateTime(6);
            var rozId = row.GetCellAsDateTime(7);
            var edited = row.GetCellAsString(8);

            var c1 = zlecId1;
            var c2 = zlecId2;
            // Joins the two order IDs with a space; Trim handles either one being empty.
            c2 = (c1 + " " + c2).Trim();

            // Column 4 starts the description, and the joined IDs go on the next line, e.g.
            // "Kowal" and "A1 B2" give "Kowal\nA1 B2".
            var o = zlecId3;
            if (!string.IsNullOrEmpty(c2))
                o += Environment.NewLine + c2;
            o = o.Trim();

            // The booking date is column 6 and the second date is column 7.
            return new ITransaction.TransactionBase(
                "",
                naDzien,
                rozId,
                cod,
                0.0M,
                "",
                o,
                zlecId3,
                c2,
                "");
        }

    }
}
