/*
 * Reads a bank's operation history exported as xls, where row 0 holds the column titles.
 * VerifyFile requires "Data księgowania" in the first cell, and rows from 1 on are read one per
 * call. Each row gives the booking and value dates as text, a reference number, a name, a title, a
 * signed amount and a balance. Reading stops at the first missing row or missing first cell.
 */
using System;
using ITransaction;
using NPOI.HSSF.UserModel;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;
using dorvaRel.Imports;

namespace dorvaRel.Imports.XLS
{
    ///<summary>
    ///Klasa wykorzystująca bibilotekę NPOI do obsługi wyciągów RBPol R-Online v3 w formacie XLS.
    ///</summary>
    public class ImportXLSROnline : ImportXLSBase
    {
        public ImportXLSROnline()
            : base()
        {
            DateTimeFormat = "dd-MM-yyyy";
            // Marks this export as listing the newest operations first.
            NewestTransactionsOnTop = true;
            ImporterCategory = "Wyciągi - banki komercyjne";
        }

        public override string ImporterName
        {
            get { return "Raiffeisen Bank Polska (Nowy R-Online)"; }
        }

        public override string TemplateDescription
        {
            get { return "Historia operacji (*.xls)"; }
        }

        protected override void VerifyFile()
        {
            //sprawdź, czy plik w nagłówku jest uczciwym plikiem od R-Online
            ICell acell = _hssfwb.GetSheetAt(0).GetRow(0).GetCell(0);
            if (acell == null)
                throw new System.Exception("Plik xls ma niezidentyfikowany format.");

            // Exact match on the first column title. Any other text rejects the file.
            if (acell.StringCellValue != "Data księgowania")
                throw new System.Exception("Plik xls ma niezidentyfikowany format (2).");
        }

        protected override void ResetToPos()
        {
            // Data starts right after the header row.
            _pos = 1;
        }

        ///<summary>
        ///Pobierz dane kolejnej transakcji.
        ///</summary>
        ///<returns>Kolejna transakcja lub null jeśli nie ma więcej danych.</returns>
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            IRow row = _hssfwb.GetSheetAt(0).GetRow(_pos++);
            if (row == null)
                return null;

            if (row.GetCell(0) == null)
                return null;

            string dataKsiegowania, dataWalut;

            // Both dates are read as cell text and converted later with DateParse, using the
            // importer's day-month-year format.
            dataKsiegowania = row.GetCellAsString(0) ?? "";

            dataWalut = row.GetCellAsString(1) ?? "";

            string nrR = (row.GetCellAsString(2) ?? "").Trim();
            string nazwa = (row.GetCellAsString(3) ?? "").Trim();
            string tyt = (row.GetCellAsString(4) ?? "").Trim();

            // The amount is taken with its sign as stored in column 5. Column 6 is the running
            // balance.
            decimal kwota = row.GetCellAsDecimal(5);

            decimal saldo = row.GetCellAsDecimal(6);

            string desc = "";

            // The name and the title are placed on separate lines, and the trim removes a leading
            // newline when the name is empty.
            if (!string.IsNullOrEmpty(nazwa))
                desc += nazwa;
            if (!string.IsNullOrEmpty(tyt))
                desc += Environment.NewLine + tyt;

            desc = desc.Trim();

            // The value date comes before the booking date, and the reference number from column 2
            // is passed as the sixth argument.
            return new TransactionBase("", DateParse(dataWalut), DateParse(dataKsiegowania), kwota, saldo, nrR, desc, nazwa, tyt, "");
        }
    }
}
