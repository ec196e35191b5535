/*
 * Imports a courier cash-on-delivery list from an xls sheet whose first row holds column titles.
 * VerifyFile requires the exact title "Numer listu przewozowego" in the first cell, and reading
 * starts on the next row. Each row becomes one transaction. The amount comes from column 2, the
 * recipient name and address are joined into the description, and the waybill number plus the
 * content text form the title. Reading stops at the first missing row or missing first cell.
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
    ///Klasa do importu załączników do przelewu DHL z wykorzystaniem NPOI.
    ///</summary>
    ///<remarks>
    ///Uwagi: Jako nazwa tytułu przelewu zwracany jest tytuł przelewu.
    ///Jako dane odbiorcy przelewu zwracane są nazwa i adres nadawcy.
    ///</remarks>
    public class ImportDHLMojeWlasneZestawienieXLS : ImportXLSBase
    {
        ///<summary>
        ///Konstruktor.
        ///</summary>
        public ImportDHLMojeWlasneZestawienieXLS()
            : base()
        {
            Separator = "";
            // Dot decimal separator for amounts. GetCellAsDecimal is called here without a
            // separator, so this setting does not reach it.
            DecimalSeparator = ".";
            DateTimeFormat = "yyyy-MM-dd";
            NewestTransactionsOnTop = true;
            ImporterCategory = "Pobrania kurierskie";

            // The list of required columns, in sheet order, is put in front of any existing Info
            // text.
            Info = "Wymagane kolumny:\r\n" +
                "Numer listu przewozowego\tData nadania\tKwota pobrania\tOdbiorca: nazwa\tOdbiorca: ulica\tOdbiorca: kod pocztowy\tOdbiorca: miejscowość\tInna zawartość" + "\r\n\r\n" + Info;
        }

        public override string ImporterName
        {
            get { return "DHL (2) - XLS"; }
        }

        public override string TemplateDescription
        {
            get { return "Pobrania DHL - Moje własne zestawienie - XLS"; }
        }

        protected override void VerifyFile()
        {
            //sprawdź, czy plik nie jest uszkodzony, tzn. czy w pierwszej komórce jest właściwy tytuł kolumny.
            ICell acell = _hssfwb.GetSheetAt(0).GetRow(0).GetCell(0);
            if (acell == null)
                throw new System.Exception("Plik DHL xls ma niezidentyfikowany format.");

            if (acell.StringCellValue != "Numer listu przewozowego")
                throw new System.Exception("Plik DHL xls ma niezidentyfikowany format (2).");
        }

        protected override void ResetToPos()
        {
            // Row 0 is the header, so data begins at row 1.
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

            // Only a missing first cell ends the data here. A present but empty first cell still
            // produces a transaction.
            if (row.GetCell(0) == null)
                return null;

            string nadawcaListuPrzewozowego = row.GetCellAsString(0);
            // Columns 0 to 7 hold, in order: waybill number, sending date, amount, recipient name,
            // street, postal code, city and content.
            DateTime dataNadaniaPrzesylki = row.GetCellAsDateTime(1);
            decimal kwotaPobrania = row.GetCellAsDecimal(2);
            string nazwaOdbiorcy = row.GetCellAsString(3);
            string ulicaOdbiorcy = row.GetCellAsString(4);
            string kodOdbiorcy = row.GetCellAsString(5);
            string mscOdbiorcy = row.GetCellAsString(6);
            string tytul = row.GetCellAsString(7);

            string odbiorca = "";
            odbiorca = nazwaOdbiorcy;

            string tytul2 = "";
            // Waybill number followed by the content, trimmed so that an empty part leaves no
            // stray space.
            tytul2 = (nadawcaListuPrzewozowego + " " + tytul).Trim();

            string opis = "";
            if (!string.IsNullOrEmpty(nazwaOdbiorcy))
                opis += nazwaOdbiorcy;
            if (!string.IsNullOrEmpty(ulicaOdbiorcy))
                opis += Environment.NewLine + ulicaOdbiorcy;
            // The postal code is added only together with a non-empty city. A code with no city is
            // dropped.
            if (!string.IsNullOrEmpty(mscOdbiorcy))
                opis += Environment.NewLine + (kodOdbiorcy + " " + mscOdbiorcy).Trim();
            if (!string.IsNullOrEmpty(tytul))
                opis += Environment.NewLine + tytul;

            opis = opis.Trim();


            // The sending date fills both dates and the balance is 0. The recipient name and the
            // waybill-plus-content title are passed as the eighth and ninth arguments.
            return new TransactionBase("", dataNadaniaPrzesylki, dataNadaniaPrzesylki, kwotaPobrania, 0.0M, "", opis, odbiorca, tytul2, "");
        }
    }
}
