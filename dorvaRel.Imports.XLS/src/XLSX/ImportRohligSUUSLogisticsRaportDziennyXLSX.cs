/*
 * Reads a daily COD report from the first sheet of an XLSX workbook. VerifyFile only checks that
 * cell A1 reads "Lp". From row 1 onward, each row becomes a TransactionBase carrying the dates
 * from columns 3 and 5 and the COD amount from column 6. It also carries a multi-line description
 * built from the recipient, city, country and both order numbers.
 */
using ITransaction;
using System;
using NPOI.SS.UserModel;

namespace dorvaRel.Imports.XLSX
{
    public class ImportRohligSUUSLogisticsRaportDziennyXLSX : ImportXLSXBase
    {
        public ImportRohligSUUSLogisticsRaportDziennyXLSX() : base()
        {
            this.Separator = "";

            this.DateTimeFormat = "yyyy-MM-dd";

            this.ImporterCategory = "Pobrania kurierskie";
        }

        public override string ImporterName
        {
            get { return "Rohlig SUUS Logistics"; }
        }

        public override string TemplateDescription
        {
            get { return "Raport COD dzienny - XLSX"; }
        }

        protected override void VerifyFile()
        {
            ISheet sheet = _xssfwb.GetSheetAt(0);
            var c = sheet.GetRow(0).GetCell(0);
            if (c == null)
                throw new Exception("Plik Rohlig SUUS xlsx ma niezidentyfikowany format.");
            // Only this first caption is checked; the positions of the later columns are assumed.
            if (c.StringCellValue != "Lp")
                throw new Exception("Plik Rohlig SUUS xlsx ma niezidentyfikowany format (2).");
        }

        protected override void ResetToPos()
        {
            this._pos = 1;
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            ISheet sheet = _xssfwb.GetSheetAt(0);
            // _pos advances before the checks, so a missing row or an absent first cell returns
            // null and the next call looks one row further.
            IRow row = sheet.GetRow(_pos++);
            if (row == null)
                return null;
            if (row.GetCell(0) == null)
                return null;

            var lp = row.GetCellAsString(0);
            var zlecId1 = row.GetCellAsString(1);
            var zlecId2 = row.GetCellAsString(2);
            var naDzien = row.GetCellAsDateTime(3);
            var rozId = row.GetCellAsDateTime(4);
            var dataDostawy = row.GetCellAsDateTime(5);
            var cod = row.GetCellAsDecimal(6);
            var opl = row.GetCellAsDecimal(7);
            // Turns HTML quote entities into a plain double quote. The full "&quot;" form is
            // replaced first so its semicolon is not left behind by the shorter pattern.
            var adresat = row.GetCellAsString(8).Replace("&quot;", "\"").Replace("&quot", "\"");
            var miasto = row.GetCellAsString(9);
            var kraj1 = row.GetCellAsString(10);
            var kraj2 = row.GetCellAsString(11);
            // The two country columns are joined by a space, and Trim leaves a single value clean
            // when the other is empty.
            var kraj = (kraj1 + " " + kraj2).Trim();

            var c1 = zlecId1;
            // With first number "A1" and an empty second, this gives "A1 NR ZEW:". Because the
            // label is always present, c2 is never empty and always ends up in the description.
            var c2 = (c1 + " NR ZEW:" + zlecId2).Trim();

            // Recipient, city, country and the order-number line each go on their own line, with
            // empty parts skipped. The final Trim removes the leading newline when the recipient
            // is empty.
            var o = "";
            if (!string.IsNullOrEmpty(adresat))
                o += adresat;
            if (!string.IsNullOrEmpty(miasto))
                o += Environment.NewLine + miasto;
            if (!string.IsNullOrEmpty(kraj))
                o += Environment.NewLine + kraj;
            if (!string.IsNullOrEmpty(c2))
                o += Environment.NewLine + c2;
            o = o.Trim();

            // Column 3 and column 5 fill the two date slots, and c2 is passed as the note.
            return new ITransaction.TransactionBase(
                "",
                naDzien,
                dataDostawy,
                cod,
                0.0M,
                "",
                o,
                adresat,
                c2,
                "");
        }

    }
}
