/*
 * Imports Poczta Polska cash-on-delivery rows from the first sheet of an .xls workbook. VerifyFile
 * requires the header Tytuł pobrania in column 23 of row 0, and ResetToPos starts the row cursor
 * _pos at row 1. Each GetNextTransactionImplementation call turns the row at _pos into a
 * transaction and advances _pos. No date column is read, so both dates are set to today's date at
 * the moment the row is read.
 */
using System;
using ITransaction;

namespace dorvaRel.Imports.XLS
{
    public class ImportPPExtXLS : ImportXLSBase
    {
        public ImportPPExtXLS()
            : base()
        {
            Separator = "";
            DateTimeFormat = "dd-MM-yyyy";
            ImporterCategory = "Pobrania kurierskie";

        }

        public override string ImporterName
        {
            get { return "Poczta Polska (2)"; }
        }

        public override string TemplateDescription
        {
            get { return @"Pobrania Poczta Polska - XLS"; }
        }

        protected override void VerifyFile()
        {
            NPOI.SS.UserModel.ISheet sheet = _hssfwb.GetSheetAt(0);  // zero based index of you want to access
            NPOI.SS.UserModel.ICell header = sheet.GetRow(0).GetCell(23);

            if (header == null)
            {
                throw new Exception("Plik PP xls ma niezidentyfikowany format.");
            }

            if (header.StringCellValue != "Tytuł pobrania")
            {
                throw new Exception("Plik PP xls ma niezidentyfikowany format (2). Kolumna: " + header.StringCellValue);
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

            // IsNullOrWhiteSpace also rejects a column 0 that holds only spaces.
            if (cella == null || String.IsNullOrWhiteSpace(cella.ToString()))
            {
                return null;
            }

            string sKontrahent = row.GetCellAsString(25,false) ?? "";

            // Column 22 gives the amount, read with the same empty second argument that the other
            // importers pass.
            decimal dKwota = row.GetCellAsDecimal(22, ""); // Przekazana kwota do rozliczenia w PLN

            string sUlica = (row.GetCellAsString(23, false) ?? "").Trim();
            // The title from column 23 comes first and column 25 follows, so title T and value K
            // give T K, and a missing title leaves just K.
            sUlica = (sUlica + " " + sKontrahent).Trim();

            // Columns 2 and 3 are joined with one space. The joined text is passed untrimmed as
            // the sender, so an empty column 3 leaves a trailing space there, while the
            // description uses the trimmed form.
            string adresMiasto = (row.GetCellAsString(2, false) ?? "").Trim() + " " + (row.GetCellAsString(3, false) ?? "").Trim();

            string sOpis = adresMiasto.Trim();
            if (!String.IsNullOrEmpty(sUlica))
            {
                sOpis = sOpis + Environment.NewLine + sUlica;
            }

            sOpis = sOpis.Trim();

            return new ITransaction.TransactionBase(
			/* id */            "",
            /* dataZlec */      System.DateTime.Today,
            /* dataPrzelewu */  System.DateTime.Today,
            /* kwota */         dKwota,
            /* prowizja */      0.0m,
            /* typ */           "",
            /* opis */          sOpis,
            /* nadawca */		adresMiasto,
            /* adres */			sUlica,
            /* uwagi */         ""
                );


        }

    }
}
