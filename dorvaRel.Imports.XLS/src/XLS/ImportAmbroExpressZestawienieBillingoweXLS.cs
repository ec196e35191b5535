/*
 * Imports a courier billing statement from an xls sheet as transactions, one per numbered data
 * row. VerifyFile checks the title cell and the "LP" column header. ResetToPos places the cursor
 * at the first data row. GetNextTransactionImplementation then reads the sender, the dates, the
 * title and the amount from fixed columns. Reading stops at the first row that is missing or whose
 * first cell is empty.
 */
using dorvaRel.Imports;
using ITransaction;
using NPOI.HSSF.UserModel;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;
using System;
using System.Linq;

namespace dorvaRel.Imports.XLS
{
    ///<summary>
    ///Klasa do importu załączników do przelewu Ambro Express z wykorzystaniem NPOI.
    ///</summary>
    public class ImportAmbroExpressZestawienieBillingoweXLS : ImportXLSBase
    {
        public ImportAmbroExpressZestawienieBillingoweXLS()
            : base()
        {
            // No separator, a dash-separated ISO date format, and the category under which this
            // importer is listed.
            Separator = "";
            DateTimeFormat = "yyyy-MM-dd";
            ImporterCategory = "Pobrania kurierskie";
        }

        public override string ImporterName
        {
            get { return "Ambro Express - billing"; }
        }

        public override string TemplateDescription
        {
            get { return "Zestawienie billingowe - XLS"; }
        }

        protected override void VerifyFile()
        {
            // The layout check looks at row 0, column 1 for the statement title and at row 4,
            // column 0 for the "LP" header. A missing row at either place raises an exception from
            // the lookup itself.
            var sh = _hssfwb.GetSheetAt(0);
            //sprawdź, czy plik nie jest uszkodzony, tzn. czy w nagłówku jest właściwy tytuł zestawienia.
            object tit = sh.GetRow(0).GetCell(1);
            if (tit == null)
                throw new System.Exception("Plik AmbroExpress XLS ma niezidentyfikowany.");

            if (!tit.ToString().Contains("Zestawienie bilingowe do faktury:"))
                throw new System.Exception("Plik AmbroExpress XLS ma niezidentyfikowany (2).");

            if (!sh.GetRow(4).GetCell(0).ToString().Contains("LP"))
                throw new System.Exception("Plik AmbroExpress XLS ma niezidentyfikowany format (3).");
        }

        protected override void ResetToPos()
        {
            // Data rows start at sheet row 6, two rows below the "LP" header row.
            _pos = 6;
        }

        ///<summary>
        ///Pobierz dane kolejnej transakcji.
        ///</summary>
        ///<returns>Kolejna transakcja lub null jeśli nie ma więcej danych.</returns>
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            // The cursor advances even when the row ends the data. A missing row, a missing first
            // cell or an empty first cell returns null, which GetNextTransaction treats as the end
            // of the statement.
            IRow row = _hssfwb.GetSheetAt(0).GetRow(_pos++);
            if (row == null)
                return null;

            ICell cell = row.GetCell(0);
            if (cell == null)
                return null;

            if (String.IsNullOrEmpty(cell.ToString()))
                return null;

            // Fixed columns: 2 is the sender, 4 and 5 are the sending and receipt dates, 10 is the
            // title, and 12 is the amount due.
            string nadawcaListuPrzewozowego = (row.GetCellAsString(2) ?? "").Trim();

            DateTime dataNadaniaPrzesylki = row.GetCellAsDateTime(4);
            DateTime dataOdebraniaPrzesylki = row.GetCellAsDateTime(5);

            string tytul = (row.GetCellAsString(10) ?? "").Trim();

            decimal kwotaDoZaplaty = row.GetCellAsDecimal(12);

            string odbiorca = "";
            if (!string.IsNullOrEmpty(nadawcaListuPrzewozowego))
                odbiorca = nadawcaListuPrzewozowego;

            odbiorca = odbiorca.Trim();

            // Each part is prefixed with a newline, and the final Trim removes the leading one.
            // The title and the sender end up on separate lines.
            string opis = "";
            if (!string.IsNullOrEmpty(tytul))
                opis += Environment.NewLine + tytul;
            if (!string.IsNullOrEmpty(odbiorca))
                opis += Environment.NewLine + odbiorca;

            opis = opis.Trim();


            // The receipt date is used as both transaction dates, and the balance is always 0.
            return new TransactionBase("", dataOdebraniaPrzesylki, dataOdebraniaPrzesylki, kwotaDoZaplaty, 0.0M, "", opis, tytul, odbiorca, "");
        }
    }
}
