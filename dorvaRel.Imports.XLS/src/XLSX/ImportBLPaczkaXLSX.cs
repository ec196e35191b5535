/*
 * Reads a courier cash-on-delivery report from the first sheet of an XLSX workbook and turns each
 * data row into a TransactionBase. VerifyFile checks the header row for a "Status" caption in
 * column 11 and a "Utworzono" caption in column 15. If the column-15 cell is absent, it checks
 * column 14 instead and stores that choice in _utworzonoPos. Row reading starts at row 1 after
 * ResetToPos and takes each row's date from _utworzonoPos, so the column picked in VerifyFile
 * carries over to every row.
 */
using ITransaction;
using System;
using NPOI.SS.UserModel;

namespace dorvaRel.Imports.XLSX
{
    public class ImportBLPaczkaXLSX : ImportXLSXBase
    {
        public ImportBLPaczkaXLSX() : base()
        {
            this.Separator = "";

            this.DateTimeFormat = "yyyy-MM-dd";

            this.ImporterCategory = "Pobrania kurierskie";
        }

        public override string ImporterName
        {
            get { return "BL Paczka"; }
        }

        public override string TemplateDescription
        {
            get { return "Raport pobrań - XLSX"; }
        }

        protected override void VerifyFile()
        {
            ISheet sheet = _xssfwb.GetSheetAt(0);
            var c = sheet.GetRow(0).GetCell(11);
            if (c == null)
                throw new Exception("Plik BLPaczka XLSX ma niezidentyfikowany format.");
            if (c.StringCellValue != "Status")
                throw new Exception("Plik BLPaczka XLSX ma niezidentyfikowany format (2).");

            // _utworzonoPos starts at 15, and only a missing cell triggers the fallback to 14. A
            // column-15 cell holding some other caption is not retried at 14 and ends in the
            // format (3) exception.
            c = sheet.GetRow(0).GetCell(_utworzonoPos);
            if (c == null)
            {
                _utworzonoPos = 14;
                c = sheet.GetRow(0).GetCell(_utworzonoPos);
            }

            if (c.StringCellValue != "Utworzono")
                throw new Exception("Plik BLPaczka XLSX ma niezidentyfikowany format (3).");
        }

        protected override void ResetToPos()
        {
            // Row 0 holds the captions, so data begins at row 1.
            this._pos = 1;
        }

        /// <summary>
        /// This is the column of the "Utworzono" date. VerifyFile changes it to 14 when no cell
        /// exists at 15, and nothing here sets it back.
        /// </summary>
        int _utworzonoPos = 15;

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            ISheet sheet = _xssfwb.GetSheetAt(0);
            // _pos is advanced before the null checks, so each call moves one row on. A missing
            // row, or a row with no first cell, yields null instead of a transaction.
            IRow row = sheet.GetRow(_pos++);
            if (row == null)
                return null;
            if (row.GetCell(0) == null)
                return null;

            String zlecId = row.GetCellAsString(0);
            decimal koszt = row.GetCellAsDecimal(1);
            String idPlatnosci = row.GetCellAsString(5);
            String idZamowienia = row.GetCellAsString(6);
            String refZam = row.GetCellAsString(7);
            String adresat = row.GetCellAsString(8);
            String typ = row.GetCellAsString(10);
            DateTime naDzien = row.GetCellAsDateTime(_utworzonoPos);

            // Joins the order reference with labelled payment id, order id and type. For example,
            // reference "A1", payment "7" and type "X" give "A1 Id p: 7 Z: X". Trim removes the
            // leading space when the reference is empty.
            string note2 = "";
            if (!string.IsNullOrEmpty(refZam))
                note2 += refZam;
            if (!string.IsNullOrEmpty(idPlatnosci))
                note2 += " Id p: " + idPlatnosci;
            if (!string.IsNullOrEmpty(idZamowienia))
                note2 += " Id z: " + idZamowienia;
            if (!string.IsNullOrEmpty(typ))
                note2 += " Z: " + typ;
            note2 = note2.Trim();

            // The description is the recipient, with the note on a new line. Trim drops the
            // leading newline when the recipient is empty.
            var o = "";
            if (!string.IsNullOrEmpty(adresat))
                o += adresat;
            if (!string.IsNullOrEmpty(note2))
                o += Environment.NewLine + note2;
            o = o.Trim();
            // The order id from column 0 goes first, the creation date fills both date slots, and
            // 0.0M follows the cost.
            return new ITransaction.TransactionBase(
                zlecId,
                naDzien,
                naDzien,
                koszt,
                0.0M,
                "",
                o,
                adresat,
                note2,
                "");
        }

    }
}
