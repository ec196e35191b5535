using System;
using ITransaction;

namespace dorvaRel.Imports.XLS
{
    /// <summary>
    /// Reads the Poczta Polska "Raport pobrań PLUS" layout, where the summary-transfer title is in
    /// column 6 of row 0.
    /// </summary>
    public class ImportPPXLS : ImportXLSBase
    {
        public ImportPPXLS()
            : base()
        {
            Separator = "";
            DateTimeFormat = "dd-MM-yyyy";
            ImporterCategory = "Pobrania kurierskie";

        }

        public override string ImporterName
        {
            get { return "Poczta Polska"; }
        }

        public override string TemplateDescription
        {
            get { return @"Poczta Polska - Raport pobrań PLUS - XLS"; }
        }

        protected override void VerifyFile()
        {
            NPOI.SS.UserModel.ISheet sheet = _hssfwb.GetSheetAt(0);  // zero based index of you want to access
            NPOI.SS.UserModel.ICell header = sheet.GetRow(0).GetCell(6);
            
            if (header == null)
            {
                throw new Exception("Plik PP xls ma niezidentyfikowany format.");
            }

            if (header.StringCellValue != "Tytuł przelewu zbiorczego")
            {
                throw new Exception("Plik PP xls ma niezidentyfikowany format (2)." + header.StringCellValue); 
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

            // Column 5 holds the date as text in dd-MM-yyyy format, so it goes through DateParse
            // instead of a typed date read. If the cell is missing, GetCell returns null and the
            // text is treated as empty.
            string textData = row.GetCell(5) == null ? "" : row.GetCell(5).ToString();
            if (String.IsNullOrEmpty(textData))
            {
                return null;
            }

            DateTime dData = DateParse(textData); // Data

            string sKontrahent = row.GetCellAsString(1,false) ?? "";

            decimal dKwota = row.GetCellAsDecimal(2, ""); // Przekazana kwota do rozliczenia w PLN

            string sUlica = (row.GetCellAsString(3, false) ?? "").Trim();
            // Street and counterparty are joined, e.g. "ul. A 1" and "Jan" give "ul. A 1 Jan".
            sUlica = (sUlica + " " + sKontrahent).Trim();

            // Starting from an empty string and trimming leaves just the street and counterparty
            // text, with no leading newline.
            string sOpis = "";
            if (!String.IsNullOrEmpty(sUlica))
            {
                sOpis = sOpis + Environment.NewLine + sUlica;
            }

            sOpis = sOpis.Trim();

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
