/*
 * Reads tables of account history from the first sheet of an .xlsx file made by converting a
 * statement PDF. ResetToPos sets _pos to 0, and VerifyFile scans column 0 down from that position
 * until it finds the header cell Data\noperacji. This leaves _pos on the row after the header,
 * where the data begins. GetNextTransactionImplementation reads row _pos, advances it, and returns
 * null at a missing row, at an empty first cell or at a first cell containing Strona. The
 * remaining columns give two dates, the amount, the balance and a description.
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
    public class ImportXLSXmBankPDFTables : ImportXLSXBase
    {
        public ImportXLSXmBankPDFTables()
        {
            DateTimeFormat = "yyyy-MM-dd";
            NewestTransactionsOnTop = false;
            ImporterCategory = "Wyciągi - banki komercyjne";

        }

        public override string ImporterName
        {
            get
            {
                return "mBank (konwersja PDFTables.com)";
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
            ISheet Sheet = _xssfwb.GetSheetAt(0);
            ICell cell = Sheet.GetRow(0).GetCell(0);
            if (cell == null)
            {
                throw new Exception("Plik xlsx ma niezidentyfikowany format.");
            }
            do
            {
                // Each pass advances _pos, so when the loop ends _pos already points past the
                // header row. A row with no cell in column 0 before the header is found rejects
                // the file.
                cell = Sheet.GetRow(_pos++).GetCell(0);
                if (cell == null)
                {
                    throw new Exception("Plik xlsx ma niezidentyfikowany format (2).");
                }
            } while (cell.StringCellValue != "Data\noperacji");

        }
        protected override void ResetToPos()
        {
            _pos = 0; // nie ustawiamy pozycji, bedzie szukac naglowka od poczatku.
        }
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            IRow dataRow = _xssfwb.GetSheetAt(0).GetRow(_pos++);
            if (dataRow == null) return null;
            ICell Data = dataRow.GetCell(0);
            if (Data == null) return null;
            // Reading stops at the first row whose column 0 text contains Strona, and no later row
            // is read.
            if (Data.StringCellValue.Contains("Strona")) return null;
            string DataDate = dataRow.GetCellAsString(0,false)?? "";
            string DataWalutowaDate = dataRow.GetCellAsString(1, false) ?? "";
            string OpisDaneNadawcyOdbiorcy = (dataRow.GetCellAsString(2, false) ?? "").Trim();
            string TytulemKwota = (dataRow.GetCellAsString(3, false) ?? "").Trim();
            string SaldoPoOperacji = (dataRow.GetCellAsString(4, false) ?? "").Trim();
            // Column 2 is split at line breaks. The first line becomes the operation description
            // and the rest are joined again with CRLF, so "AB\nC\nD" gives "AB" and "C\r\nD". A
            // single-line cell keeps its full text in both description slots.
            string[] OpisTytul = OpisDaneNadawcyOdbiorcy.Split(new string[] { "\n" }, StringSplitOptions.None);
            string OpisOperacji = OpisTytul[0].Trim();
            if (OpisTytul.Length > 1)
            {
                OpisDaneNadawcyOdbiorcy = string.Join("\r\n", OpisTytul, 1, OpisTytul.Length - 1);
            }

            // Column 0 gives the first date and column 1 the second. The column 3 text becomes the
            // amount and the column 4 text the balance, both through DecimalParse.
            return new TransactionBase("", DateParse(DataDate), DateParse(DataWalutowaDate),DecimalParse(TytulemKwota), DecimalParse(SaldoPoOperacji), OpisOperacji, OpisDaneNadawcyOdbiorcy, "", "", "");

        }

    }
}
