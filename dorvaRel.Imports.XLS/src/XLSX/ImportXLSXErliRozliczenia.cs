/*
 * Imports Erli settlement entries from the first XLSX sheet, accepting only one tab-joined header
 * in row 0. Each row from row 1 becomes a TransactionBase. It takes the date from column 1, the
 * operation type from column 6, and the amount and balance from the numeric cells in columns 10
 * and 11. Order and invoice ids go into the note. The constructor sets a comma DecimalSeparator
 * and sets NewestTransactionsOnTop.
 */
using ITransaction;
using System;
using NPOI.SS.UserModel;

namespace dorvaRel.Imports.XLSX
{
    public class ImportXLSXErliRozliczenia : ImportXLSXBase
    {
        /// <summary>
        /// Column positions follow this list: Data is 1, Typ operacji 6, Do/Z zamówienia 7 and 8,
        /// Kwota 10, Saldo rozrachunków 11, ID faktury 12.
        /// </summary>
        private const string HEADER_COL = "ID operacji;Data;Godzina;Produkt;ID zewnętrzne produktu;Sklep;Typ operacji;Do zamówienia;Z zamówienia;ID pobranej opłaty;Kwota;Saldo rozrachunków;ID faktury;Koryguje operację";

        public ImportXLSXErliRozliczenia() : base()
        {
            this.DecimalSeparator = ",";

            this.DateTimeFormat = "yyyy-MM-dd";

            this.NewestTransactionsOnTop = true;

            this.ImporterCategory = "Transakcje eCommerce";
        }

        public override string ImporterName
        {
            get { return "Erli - rozliczenia z Erli"; }
        }

        public override string TemplateDescription
        {
            get { return "Rozliczenia z Erli (*.xlsx)"; }
        }

        protected string _header = "";
        protected override void VerifyFile()
        {
            var sheet = _xssfwb.GetSheetAt(0);

            this._header = this.GetHeader(sheet, 0);

            this.ValidateHeaders(new[] { HEADER_COL.Replace(";", "\t") }, this._header);
        }

        protected override void ResetToPos()
        {
            this._pos = 1;
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            return this.GetNextTransactionImplementation_COL();
        }

        private ITransaction.ITransaction GetNextTransactionImplementation_COL()
        {
            ISheet sheet = _xssfwb.GetSheetAt(0);
            // _pos advances before the checks, so a missing row or an absent first cell returns
            // null without stopping later calls from moving on.
            IRow row = sheet.GetRow(_pos++);
            if (row == null)
                return null;
            if (row.GetCell(0) == null)
                return null;

            String mId = row.GetCellAsString(0, false) ?? "";
            // The date cell is read as text and handed to DateParse rather than to
            // GetCellAsDateTime as in the other readers.
            DateTime orderedAt = this.DateParse(row.GetCellAsString(1, false) ?? "");
            String op = row.GetCellAsString(6, false) ?? "";
            string orderIDs = row.GetCellAsString(7, false) ?? "";
            string orderIDs2 = row.GetCellAsString(8, false) ?? "";
            // NumericCellValue is a double, and its ToString formats it with the current culture
            // before DecimalParse reads it back. For example, 12.5 becomes "12,5" under a culture
            // that uses a decimal comma.
            decimal kwota = this.DecimalParse(row.GetCell(10).NumericCellValue.ToString());
            decimal saldo = this.DecimalParse(row.GetCell(11).NumericCellValue.ToString());
            string invoiceID = row.GetCellAsString(12, false) ?? "";

            // Order and invoice ids each go on their own labelled line, and Trim removes the
            // newline before the first one.
            string note2 = "";
            if (!string.IsNullOrEmpty(orderIDs))
                note2 += Environment.NewLine + "DO ZAM.:" + orderIDs;
            if (!string.IsNullOrEmpty(orderIDs2))
                note2 += Environment.NewLine + "Z ZAM.:" + orderIDs2;
            if (!string.IsNullOrEmpty(invoiceID))
                note2 += Environment.NewLine + "ID FAKTURY:" + invoiceID;
            note2 = note2.Trim();

            // The balance fills the second amount slot, where the other importers pass 0.0M.
            return new ITransaction.TransactionBase(
                "",
                orderedAt,
                orderedAt,
                kwota,
                saldo,
                op,
                note2,
                "",
                "",
                ""
                );
        }

    }
}
