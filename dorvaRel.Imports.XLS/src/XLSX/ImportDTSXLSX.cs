/*
 * Imports DTS cash-on-delivery rows from the first sheet of an .xlsx workbook. VerifyFile requires
 * the header LP in column 0 of row 0, and ResetToPos starts the row cursor _pos at row 1. Each
 * GetNextTransactionImplementation call converts the row at _pos into a transaction and advances
 * _pos. Reading returns null at a missing row, a missing column 0 cell, or a row whose column 0
 * reads SUMA.
 */
using System;
using ITransaction;

namespace dorvaRel.Imports.XLSX
{
    public class ImportDTSXLSX : ImportXLSXBase
    {
        public ImportDTSXLSX()
            : base()
        {
            Separator = "";
            DateTimeFormat = "yyyy-MM-dd";
            ImporterCategory = "Pobrania kurierskie";

        }

        public override string ImporterName
        {
            get { return "DTS"; }
        }

        public override string TemplateDescription
        {
            get { return @"Pobrania DTS - XLSX"; }
        }

        protected override void VerifyFile()
        {
            NPOI.SS.UserModel.ISheet sheet = _xssfwb.GetSheetAt(0);  // zero based index of you want to access
            NPOI.SS.UserModel.ICell header = sheet.GetRow(0).GetCell(0);

            if (header == null)
            {
                throw new Exception("Plik DTS xls ma niezidentyfikowany format.");
            }

            if (header.StringCellValue != "LP")
            {
                throw new Exception("Plik DTS xls ma niezidentyfikowany format (2).");
            }

        }

        protected override void ResetToPos()
        {
            _pos = 1;
        }

        // SPECJALNE

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            NPOI.SS.UserModel.ISheet sheet = _xssfwb.GetSheetAt(0);  // zero based index of you want to access

            NPOI.SS.UserModel.IRow row = sheet.GetRow(_pos++);
            if (row == null)
            {
                return null;
            }

            if ( row.GetCell( 0 ) == null ) {
                return null;
            }

            // The comparison is exact and case-sensitive, so a row whose column 0 reads exactly
            // SUMA returns null.
            if( row.GetCellAsString( 0, false ) == "SUMA" ) {
                return null;
            }

            string sNrPrzelewu = row.GetCellAsString(0,false); // Nr doręczenia

            string sKontrahent = row.GetCellAsString(1, false); // Nadawca
            string sAdres = row.GetCellAsString(3, false); // adres
            string sKodMiasto = row.GetCellAsString(4, false);  // kod, miasto
            DateTime dData = row.GetCellAsDateTime(5); // data lezec

            decimal dKwota = row.GetCellAsDecimal(7, ""); // wartość

            string sUwagi = row.GetCellAsString( 8, false );

            string sKodMiastoTytul = "";
            // The column 1 text and the column 4 text are joined with a space, so N and M give N
            // M, and with column 1 empty the Trim leaves just M.
            sKodMiastoTytul = (sKontrahent + " " + sKodMiasto).Trim();
                        
            // The description is column 3, then the joined text, then the column 8 remarks, each
            // non-empty part on its own line; Trim removes the leading break when column 3 is
            // empty.
            string sOpis = sAdres;
            if (!String.IsNullOrEmpty(sKodMiastoTytul))
            {
                sOpis = sOpis + Environment.NewLine + sKodMiastoTytul;
            }
            if (!String.IsNullOrEmpty(sUwagi))
            {
                sOpis = sOpis + Environment.NewLine + sUwagi;
            }

            sOpis = sOpis.Trim();

            // Column 3 is passed as the sender argument and the joined column 1 and column 4 text
            // as the address argument.
            return new ITransaction.TransactionBase(
			/* id */            "",
            /* dataZlec */      dData,
            /* dataPrzelewu */  dData,
            /* kwota */         dKwota,
            /* prowizja */      0.0m,
            /* typ */           "",
            /* opis */          sOpis,
            /* nadawca */			sAdres,
            /* adres */			sKodMiastoTytul,
            /* uwagi */         ""
                );


        }

    }
}
