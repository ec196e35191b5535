/*
 * Reads FedEx cash-on-delivery payouts from the first sheet of an .xls workbook, one transaction
 * per row. VerifyFile checks two text markers, one in row 0 and one in row 9, and ResetToPos
 * starts the row cursor _pos at row 10, the first row below the second marker. Each
 * GetNextTransactionImplementation call reads the row at _pos, advances _pos, and returns null for
 * a missing row or for a missing or empty column 0. Every text read, including the date in column
 * 0, passes through FixInvisibleChars and Trim before use.
 */
using System;
using System.Linq;
using ITransaction;

namespace dorvaRel.Imports.XLS
{
    public class ImportFEDEXXLS : ImportXLSBase
    {
        public ImportFEDEXXLS()
            : base()
        {
            Separator = "";
            DateTimeFormat = "yyyy-MM-dd";
            ImporterCategory = "Pobrania kurierskie";

        }

        public override string ImporterName
        {
            get { return "FedEx"; }
        }

        public override string TemplateDescription
        {
            get { return @"Pobrania FedEx - (po konwersji) - XLS"; }
        }

        protected override void VerifyFile()
        {
            NPOI.SS.UserModel.ISheet sheet = _hssfwb.GetSheetAt(0);  // zero based index of you want to access
            NPOI.SS.UserModel.ICell header = sheet.GetRow(0).GetCell(0);

            if (header == null)
            {
                throw new Exception("Plik FedEx xls ma niezidentyfikowany format.");
            }

            // Contains is used rather than equality, so the row 0 cell may hold further text
            // around the marker.
            if (!header.StringCellValue.Contains("Przelewy wykonane"))
            {
                throw new Exception("Plik FedEx xls ma niezidentyfikowany format (2).");
            }

            NPOI.SS.UserModel.ICell header2 = sheet.GetRow(9).GetCell(0);
            if (!header2.StringCellValue.Contains("Data przekazania do banku"))
            {
                throw new Exception("Plik FedEx xls ma niezidentyfikowany format (3).");
            }
        }

        protected override void ResetToPos()
        {
            _pos = 10;
        }

        // SPECJALNE

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            NPOI.SS.UserModel.ISheet sheet = _hssfwb.GetSheetAt(0);  // zero based index of you want to access
            NPOI.SS.UserModel.IRow row = sheet.GetRow(_pos++);
            if (row == null)
            {
                return null;
            }
            NPOI.SS.UserModel.ICell cella = row.GetCell(0);

            if (cella == null)
            {
                return null;
            }

            string sData = cella.ToString();
            if (String.IsNullOrEmpty(sData))
            {
                return null;
            }

            // Column 0 is taken as a string cell, not through GetCellAsDateTime, so the date
            // arrives as text for DateParse below.
            sData = FixInvisibleChars(cella.StringCellValue ?? "").Trim(); // data przekazania do banku

            string sNrPrzelewu = FixInvisibleChars(row.GetCellAsString(1,false) ?? "").Trim();
            string sNrPali = FixInvisibleChars(row.GetCellAsString(6, false) ?? "").Trim(); // Nr palety
            // Column 5 is preferred; column 4 is read only when column 5 is empty after cleaning.
            string sOdbiorca = FixInvisibleChars(row.GetCellAsString(5, false) ?? "").Trim(); // ODBIORCA
            if( String.IsNullOrEmpty(sOdbiorca)) {
                sOdbiorca = FixInvisibleChars(row.GetCellAsString(4, false) ?? "").Trim(); // ADRESAT
            }

            // The transfer number from column 1 is appended, so recipient A and transfer 77 give A
            // 77; with no recipient, Trim leaves just 77.
            sOdbiorca = (sOdbiorca + " " + sNrPrzelewu).Trim();
            
            decimal dKwota = row.GetCellAsDecimal(7, ""); // kwota do wyplaty

            // The pallet number from column 6 is the first line of the description and is also the
            // sender argument.
            string sOpis = sNrPali;
            if (!String.IsNullOrEmpty(sOdbiorca))
            {
                sOpis = sOpis + Environment.NewLine + sOdbiorca;
            }
            sOpis = sOpis.Trim();

            DateTime dData = DateParse(sData);

            return new ITransaction.TransactionBase(
			/* id */            "",
            /* dataZlec */      dData,
            /* dataPrzelewu */  dData,
            /* kwota */         dKwota,
            /* prowizja */      0.0m,
            /* typ */           "",
            /* opis */          sOpis,
            /* nadawca */		sNrPali,
            /* adres */			sOdbiorca,
            /* uwagi */         ""
                );


        }

        /// <summary>
        /// Strips the Unicode directional-formatting characters U+202D and U+202C, which do not
        /// show on screen but would otherwise stay in the text fields and in the date string given
        /// to DateParse.
        /// </summary>
        private string FixInvisibleChars(string s)
        {
            s = s.Replace("\u202D", "");
            s = s.Replace("\u202C", "");
            return s;
        }

    }
}
