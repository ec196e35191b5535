/*
 * Reads a bank e-statement in xls format, one transaction per row below the header row found at
 * sheet row 12. For each row it takes the booking and value dates from text or date cells, the
 * counterparty name, address and title, and the operation type. The signed amount comes from one
 * of two amount columns, and the balance from the column after them. Reading stops at the first
 * missing row or missing first cell.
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
    ///Klasa wykorzystująca bibilotekę NPOI do obsługi wyciągów BZ WBK w formacie XLS.
    ///</summary>
    public class ImportXLSBZWBK24 : ImportXLSBase
    {
        public ImportXLSBZWBK24()
            : base()
        {
            // Dash-separated day-month-year format. String date cells have dots replaced with
            // dashes before DateParse, so both styles are accepted.
            DateTimeFormat = "dd-MM-yyyy";
            ImporterCategory = "Wyciągi - banki komercyjne";
        }

        public override string ImporterName
        {
            get { return "Bank Zachodni WBK"; }
        }

        public override string TemplateDescription
        {
            get { return "eWyciąg (*.xls)"; }
        }

        protected override void VerifyFile()
        {
            //sprawdź, czy plik w nagłówku jest uczciwym plikiem od BZ WBK24
            ICell acell = _hssfwb.GetSheetAt(0).GetRow(12).GetCell(0);
            if (acell == null)
                throw new System.Exception("Plik xls ma niezidentyfikowany format.");

            if (acell.StringCellValue != "Numer wyciągu")
                throw new System.Exception("Plik xls ma niezidentyfikowany format (2).");
        }

        protected override void ResetToPos()
        {
            // Data rows start directly below the header row.
            _pos = 13;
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

            ICell cell = row.GetCell(0);
            if (cell == null)
                return null;


            DateTime dataKsiegowania = DateTime.Today;
            // A text date goes through DateParse after its dots are replaced. Any other cell type
            // is read through NPOI's DateCellValue.
            cell = row.GetCell(1);
            if (cell.CellType == CellType.String)
                dataKsiegowania = DateParse((cell.StringCellValue ?? "").Replace(".", "-"));
            else
                dataKsiegowania = row.GetCell(1).DateCellValue;

            DateTime dataWaluty = DateTime.Today;
            cell = row.GetCell(2);
            if (cell.CellType == CellType.String)
                dataWaluty = DateParse((cell.StringCellValue ?? "").Replace(".", "-"));
            else
                dataWaluty = row.GetCell(2).DateCellValue;

            // Columns 3, 4, 5 and 8 are the name, address, title and operation type. Missing cells
            // become empty strings.
            string nazwa = (row.GetCellAsString(3) ?? "").Trim();
            string adres = (row.GetCellAsString(4) ?? "").Trim();
            string tyt = (row.GetCellAsString(5) ?? "").Trim();
            string typ = (row.GetCellAsString(8) ?? "").Trim();

            // signA tells which amount column was used.
            bool signA = false;
            decimal kwota = 0.0M;

            // A filled column 10 is taken as a debit and negated. If column 10 is missing or
            // blank, column 11 is used as a positive credit. For example, column 10 = 150 gives
            // -150, while a blank column 10 with column 11 = 200 gives 200.
            cell = row.GetCell(10);
            if (cell == null || cell.CellType == CellType.Blank)
            {
                cell = row.GetCell(11);
                signA = true;
            }
            kwota = Convert.ToDecimal(cell.NumericCellValue);

            if (signA == false)
                kwota *= -1;

            // The balance after the operation is in column 12. It reads as 0 when missing.
            decimal saldo = row.GetCellAsDecimal(12);

            string desc = "";

            // The description lists the address, the title and the name, each non-empty part on
            // its own line.
            if (!string.IsNullOrEmpty(adres))
                desc += adres;
            if (!string.IsNullOrEmpty(tyt))
                desc += Environment.NewLine + tyt;
            if (!string.IsNullOrEmpty(nazwa))
                desc += Environment.NewLine + nazwa;

            // The value date comes before the booking date, and the operation type is passed as
            // the sixth argument.
            return new TransactionBase("", dataWaluty, dataKsiegowania, kwota, saldo, typ, desc, adres, nazwa, tyt);
        }
    }
}
