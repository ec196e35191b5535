/*
 * Imports a COD transfer specification from the first sheet of an XLSX workbook. VerifyFile reads
 * the header from row 1 into _header and checks it against the single expected tab-joined caption
 * list. Data rows are then read from row 2 onward, one TransactionBase per call. Each row supplies
 * the transfer date, LP number, COD amount, recipient and reference from columns 0 to 4.
 */
using ITransaction;
using System;
using NPOI.SS.UserModel;

namespace dorvaRel.Imports.XLSX
{
    public class ImportJASFBGXLSX : ImportXLSXBase
    {
        public ImportJASFBGXLSX() : base()
        {

            this.DateTimeFormat = "yyyy-MM-dd";

            this.ImporterCategory = "Pobrania kurierskie";
        }

        public override string ImporterName
        {
            get { return "JAS-FBG"; }
        }

        public override string TemplateDescription
        {
            get { return "Specyfikacja przelewu COD - XLSX"; }
        }

        /// <summary>
        /// Captions are joined with tabs so they can be compared with the header text GetHeader
        /// returns for row 1.
        /// </summary>
        const string HEADER = "DATA PRZELEWU\tNR LP\tKWOTA COD\tADRESAT\tNUMER REF";
        protected string _header = "";
        protected override void VerifyFile()
        {
            ISheet sheet = _xssfwb.GetSheetAt(0);
            _header = GetHeader(sheet, 1);

            this.ValidateHeaders(new[] { HEADER }, this._header);
        }

        protected override void ResetToPos()
        {
            // Captions sit in row 1, so data starts at row 2 and row 0 is never read as data.
            this._pos = 2;
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            return this.GetNextTransactionImplementation_HEADER();
        }

        private ITransaction.ITransaction GetNextTransactionImplementation_HEADER()
        {
            ISheet sheet = _xssfwb.GetSheetAt(0);
            // The row index moves on before the null checks. A missing row or an absent first cell
            // returns null.
            IRow row = sheet.GetRow(_pos++);
            if (row == null)
                return null;
            if (row.GetCell(0) == null)
                return null;

            DateTime dataPrzelewu = row.GetCellAsDateTime(0);
            String nrLp = row.GetCellAsString(1);
            decimal kwotaCod = row.GetCellAsDecimal(2);
            string adresat = row.GetCellAsString(3);
            string refNumber = row.GetCellAsString(4);


            // The description is the recipient, LP number and reference on separate lines, with
            // empty ones skipped. Trim removes the leading newline when the recipient is empty.
            var o = adresat;
            if (!string.IsNullOrEmpty(nrLp))
                o += Environment.NewLine + nrLp;
            if (!string.IsNullOrEmpty(refNumber))
                o += Environment.NewLine + refNumber;
            o = o.Trim();

            // Unlike the description, the "Nr LP:" label is always written. An empty LP number
            // with reference "R1" gives "Nr LP: R1".
            string op = "";
            op += "Nr LP:" + nrLp + " ";
            op += refNumber;
            op = op.Trim();


            // The first argument is empty, and the transfer date fills both date slots.
            return new ITransaction.TransactionBase(
                "",
                dataPrzelewu,
                dataPrzelewu,
                kwotaCod,
                0.0M,
                "",
                o,
                adresat,
                op,
                "");
        }

    }
}
