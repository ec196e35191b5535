/*
 * Imports K-EX cash-on-delivery rows from the first sheet of an .xls workbook. VerifyFile requires
 * the header text Status przesyłki in column 22 of row 0 and at least one row after it, and
 * ResetToPos starts the row cursor _pos at row 1. Each GetNextTransactionImplementation call reads
 * one row, advances _pos, and returns null when the row, its column 0 cell or that cell's text is
 * missing. Column 12 gives the date, column 16 the amount, and the column 0 text becomes the
 * address field.
 */
using System;
using ITransaction;

namespace dorvaRel.Imports.XLS
{
    public class ImportKEXXLS : ImportXLSBase
    {
        public ImportKEXXLS()
            : base()
        {
            Separator = "";
            DateTimeFormat = "yyyy-MM-dd";
            ImporterCategory = "Pobrania kurierskie";

        }

        public override string ImporterName
        {
            get { return "K-EX"; }
        }

        public override string TemplateDescription
        {
            get { return @"Pobrania K-EX - XLS"; }
        }

        protected override void VerifyFile()
        {
            NPOI.SS.UserModel.ISheet sheet = _hssfwb.GetSheetAt(0);  // zero based index of you want to access
            NPOI.SS.UserModel.ICell header = sheet.GetRow(0).GetCell(22);

            if (header == null)
            {
                throw new Exception("Plik K-EX xls ma niezidentyfikowany format.");
            }

            if (header.StringCellValue != "Status przesyłki")
            {
                throw new Exception("Plik K-EX xls ma niezidentyfikowany format (2).");
            }

            if (sheet.GetRow(1) == null)
            {
                throw new Exception("Brak wierszy danych w pliku K-EX xls.");
            }
        }

        protected override void ResetToPos()
        {
            _pos = 1;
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
            // The date is read before the empty-text check below, so it is read even for rows that
            // then return null.
            DateTime dData = row.GetCellAsDateTime(12); // Data

            string sKontrahent = cella.ToString();
            if (String.IsNullOrEmpty(sKontrahent))
            {
                return null;
            }
            sKontrahent = sKontrahent ?? "";
            decimal dKwota = row.GetCellAsDecimal(16, ""); // pobranie

            string sUlica = "";
            // Joining with an empty string and trimming leaves the column 0 text without
            // surrounding spaces; an all-space value becomes empty and is then left out of the
            // description.
            sUlica = (sUlica + " " + sKontrahent).Trim();
            
            // Columns 7, 8, 11 and 13 each take one line even when empty, and the description is
            // not trimmed, so the lines keep fixed positions.
            string sOpis = row.GetCellAsString(7, false) + Environment.NewLine +
                row.GetCellAsString(8, false) + Environment.NewLine +
                row.GetCellAsString(11, false) + Environment.NewLine +
                row.GetCellAsString(13, false);

            if (!String.IsNullOrEmpty(sUlica))
            {
                sOpis = sOpis + Environment.NewLine + sUlica;
            }

            return new ITransaction.TransactionBase(
			/* id */            "",
            /* dataZlec */      dData,
            /* dataPrzelewu */  dData,
            /* kwota */         dKwota,
            /* prowizja */      0.0m,
            /* typ */           "",
            /* opis */          sOpis,
            /* nadawca */		"",
            /* adres */			sUlica,
            /* uwagi */         ""
                );


        }

    }
}
