/*
 * Imports a list of cash documents from the first sheet of an .xlsx file. VerifyFile only checks
 * that A1 begins with the list title, and ResetToPos starts reading at row 3. Each
 * GetNextTransactionImplementation call reads row _pos, advances it, and returns null when the row
 * or its first cell is missing or blank. Otherwise it takes the amount from column 7 as income or,
 * when that gives zero, from column 8 as a negative amount. It then joins name, postal code and
 * city into the description.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using ITransaction;
using System.Runtime.Remoting.Contexts;





namespace dorvaRel.Imports.XLSX
{
    public class ImportXLSXSaldeoSMARTRaportKasowy : ImportXLSXBase
    {
        public ImportXLSXSaldeoSMARTRaportKasowy()
        {
            NewestTransactionsOnTop = false;
            ImporterCategory = "Inne formaty";

        }
        public override string ImporterName
        {
            get
            {
                return "SaldeoSMART - Raport Kasowy";
            }
        }

        public override string TemplateDescription
        {
            get
            {
                return "Lista dokumentów kasowych";
            }
        }
        protected override void VerifyFile()
        {
            ICell cell = _xssfwb.GetSheetAt(0).GetRow(0).GetCell(0);
            if (cell == null)
            {
                throw new Exception("Plik xlsx ma niezidentyfikowany format.");
            }
            // StartsWith accepts any text after the title in A1.
            if (!cell.StringCellValue.StartsWith("Lista dokumentów kasowych"))
            {
                throw new Exception("Plik xlsx ma niezidentyfikowany format (2).");
            }


        }
        protected override void ResetToPos()
        {
            // Reading starts at row 3, so rows 0 to 2 never become transactions.
            _pos = 3;
        }
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            IRow dataRow = _xssfwb.GetSheetAt(0).GetRow(_pos++);
            if (dataRow == null) return null;
            ICell Data = dataRow.GetCell(0);
            if (Data == null) return null;
            // A cell that exists but is blank ends the rows the same way a missing cell does.
            if (Data.CellType == CellType.Blank) return null;
            string NrDokumentu = (dataRow.GetCellAsString(1, false) ?? "").Trim();
            DateTime DataDokumentu = dataRow.GetCellAsDateTime(2);
            decimal KwotaWplywu = new Decimal(0.0);
            Data = dataRow.GetCell(7);
            if (Data!=null)
            if (Data.CellType != CellType.Blank)
            {
                    // The amount is read from the text of the cell and parsed by DecimalParse.
                    KwotaWplywu = DecimalParse(Data.StringCellValue);
            }
            // Column 8 is used only when column 7 gave zero, so an explicit 0 in column 7 also
            // falls through. With column 7 blank and column 8 parsing to 150, the amount is -150.
            if (KwotaWplywu == Decimal.Zero)
            {
                Data = dataRow.GetCell(8);
                if (Data != null)
                    if (Data.CellType != CellType.Blank)
                    {
                        KwotaWplywu = Decimal.MinusOne * DecimalParse(Data.StringCellValue);
                    }
            }
            string OpisOperacji = (dataRow.GetCellAsString(3, false) ?? "").Trim();
            string NazwaKontrahenta = (dataRow.GetCellAsString(4, false) ?? "").Trim();
            string kod = (dataRow.GetCellAsString(5, false) ?? "").Trim();
            string miasto = (dataRow.GetCellAsString(6, false) ?? "").Trim();
            string Opis = "";
            if (!string.IsNullOrEmpty(NazwaKontrahenta))
            {
                Opis += NazwaKontrahenta;
            }
            if (!string.IsNullOrEmpty(kod))
            {
                Opis += Environment.NewLine + kod;
            }
            if (!string.IsNullOrEmpty(miasto))
            {
                Opis = Opis + Environment.NewLine + miasto;
            }

            Opis = Opis.Trim();
            // Column 3 goes in the first slot and the document number from column 1 goes in the
            // slot before the description. The contractor name and the city follow the
            // description.
            return new TransactionBase(OpisOperacji, DataDokumentu, DataDokumentu, KwotaWplywu, new decimal(0.0), NrDokumentu, Opis, NazwaKontrahenta, miasto, "");

        }

    }
}
