using System;
using ITransaction;
using NPOI.HSSF.UserModel;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;
using dorvaRel.Imports;

namespace dorvaRel.Imports.XLS
{
    ///<summary>
    ///Klasa do importu załączników do przelewu DHL z wykorzystaniem NPOI.
    ///</summary>
    ///<remarks>
    ///Uwagi: Jako nazwa tytułu przelewu zwracany jest tytuł przelewu.
    ///Jako dane odbiorcy przelewu zwracane są nazwa i adres nadawcy.
    ///</remarks>
    public class ImportDHLXLS : ImportXLSBase
    {
        private int _colOffset = 0;

        ///<summary>
        ///Konstruktor.
        ///</summary>
        public ImportDHLXLS()
            : base()
        {
            Separator = "";
            DateTimeFormat = "dd.MM.yyyy";
            ImporterCategory = "Pobrania kurierskie";
        }

        public override string ImporterName
        {
            get { return "DHL - XLS"; }
        }

        public override string TemplateDescription
        {
            get { return "Pobrania DHL - załącznik do przelewu - XLS"; }
        }

        protected override void VerifyFile()
        {
            var sh = _hssfwb.GetSheetAt(0);
            //sprawdź, czy plik nie jest uszkodzony, tzn. czy w pierwszej komórce jest właściwy tytuł kolumny.
            ICell acell = sh.GetRow(15).GetCell(0);
            if (acell == null)
                throw new System.Exception("Plik DHL xls ma niezidentyfikowany format.");

            if (acell.StringCellValue != "LP")
                throw new System.Exception("Plik DHL xls ma niezidentyfikowany format (2).");

            // A "Miejsce przelewu" header in column 6 means one extra column, so every later
            // column shifts right by one.
            if (sh.GetRow(15).GetCell(6).StringCellValue == "Miejsce przelewu")
                _colOffset = 1;
        }

        protected override void ResetToPos()
        {
            // Data follows the "LP" header in row 15.
            _pos = 16;
        }

        ///<summary>
        ///Pobierz dane kolejnej transakcji.
        ///</summary>
        ///<returns>Kolejna transakcja lub null jeśli nie ma więcej danych.</returns>
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            var sh = _hssfwb.GetSheetAt(0);
            IRow row = sh.GetRow(_pos++);
            if (row == null)
                return null;

            ICell cell = row.GetCell(0);
            if (cell == null)
                return null;

            // Transfer date comes from row 13, column 3 for every row, with the " r." suffix
            // removed; it is read again on each call.
            string dataS = sh.GetRow(13).GetCellAsString(3).Replace(" r.", string.Empty);

            DateTime dataP = DateParse(dataS);
            // An empty text in the first column ends the import.
            if (String.IsNullOrEmpty(cell.ToString()))
                return null;

            DateTime dataNadaniaPrzesylki = row.GetCellAsDateTime(1);

            string odbiorca = row.GetCellAsString(3);

            string miejscePrzelewu = row.GetCellAsString(6 + _colOffset);

            string tytul2 = row.GetCellAsString(12 + _colOffset);

            // Column 12 is the first choice for the title and column 11 the fallback, both shifted
            // by the offset.
            if (string.IsNullOrEmpty(tytul2))
                tytul2 = row.GetCellAsString(11 + _colOffset);

            tytul2 = (tytul2 + " " + odbiorca).Trim();

            // The amount column 5 is not shifted by _colOffset.
            decimal kwotaPrzelewu = row.GetCellAsDecimal(5);

            string opis = miejscePrzelewu + Environment.NewLine + row.GetCellAsString(7 + _colOffset) + " " + row.GetCellAsString(8 + _colOffset) + " " + row.GetCellAsString(9 + _colOffset) + " " + row.GetCellAsString(10 + _colOffset) + Environment.NewLine;
            opis += "Przelew z dn. " + dataP.ToString("yyyy-MM-dd") + Environment.NewLine;
            opis += tytul2;
            
            opis = opis.Trim();

            // Both dates are the transfer date from the header, not the shipping date read above.
            return new TransactionBase("", dataP, dataP, kwotaPrzelewu, 0.0M, "", opis, miejscePrzelewu, tytul2, "");
        }
    }
}
