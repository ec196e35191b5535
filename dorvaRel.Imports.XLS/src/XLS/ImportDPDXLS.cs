using System;
using ITransaction;
using NPOI.HSSF.UserModel;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;
using dorvaRel.Imports;

namespace dorvaRel.Imports.XLS
{
    ///<summary>
    ///Klasa do importu załączników do przelewu DPD z wykorzystaniem NPOI.
    ///</summary>
    ///<remarks>
    ///Uwagi: Jako nazwa tytułu przelewu zwracany jest tytuł przelewu.
    ///Jako dane odbiorcy przelewu zwracane są nazwa i adres nadawcy.
    ///</remarks>
    public class ImportDPDXLS : ImportXLSBase
    {
        public ImportDPDXLS()
            : base()
        {
            Separator = "";
            DateTimeFormat = "yyyy-MM-dd";
            ImporterCategory = "Pobrania kurierskie";
        }

        public override string ImporterName
        {
            get { return "DPD - XLS"; }
        }

        public override string TemplateDescription
        {
            get { return "Pobrania DPD - XLS"; }
        }

        protected override void VerifyFile()
        {
            //sprawdź, czy plik nie jest uszkodzony, tzn. czy w pierwszej komórce jest właściwy tytuł kolumny.
            ICell acell = _hssfwb.GetSheetAt(0).GetRow(0).GetCell(0);
            if (acell == null)
                throw new System.Exception("Plik DPD xls ma niezidentyfikowany format.");

            // Headers are in row 0 and data begins in row 1.
            if (acell.StringCellValue != "Nr_klienta")
                throw new System.Exception("Plik DPD xls ma niezidentyfikowany format (2).");
        }

        protected override void ResetToPos()
        {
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

            ICell cell = row.GetCell(0);
            if (cell == null)
                return null;

            DateTime dataNadaniaPrzesylki = row.GetCellAsDateTime(12);
            
            // A first cell with empty text ends the import as well as a missing one.
            if (String.IsNullOrEmpty(cell.ToString()))
                return null;

            string nadawcaListuPrzewozowego = (row.GetCellAsString(2) ?? "").Trim();
            string nazwaOdbiorcy = (row.GetCellAsString(6) ?? "").Trim();

            string tytul = (row.GetCellAsString(10) ?? "").Trim();

            string tytul2 = "";
            tytul2 = (tytul + " " + nadawcaListuPrzewozowego).Trim();

            decimal kwotaPobrania = row.GetCellAsDecimal(4);

            // Lines hold name, column 9, then columns 7 and 8 together; blank parts still leave
            // their line breaks inside.
            string opis = nazwaOdbiorcy + Environment.NewLine + row.GetCellAsString(9) + Environment.NewLine + row.GetCellAsString(7) + " " + row.GetCellAsString(8);

            if (!string.IsNullOrEmpty(tytul2))
                opis += Environment.NewLine + tytul2;
            opis = opis.Trim();

            return new TransactionBase("", dataNadaniaPrzesylki, dataNadaniaPrzesylki, kwotaPobrania, 0.0M, "", opis, nazwaOdbiorcy, tytul2, "");
        }
    }
}
