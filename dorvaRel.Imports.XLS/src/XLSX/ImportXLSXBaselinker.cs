/*
 * Maps the first worksheet of an .xlsx order listing onto transactions, one per row below the
 * header. VerifyFile requires A1 to read exactly obecnie_w_statusie, and ResetToPos starts the
 * data at row 1. GetNextTransactionImplementation reads row _pos, advances it, and returns null at
 * a missing row or at an empty first cell. The constructor sets a comma decimal separator, which
 * the amount read passes on. Each transaction is dated by the booking date in column 12.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using ITransaction;

namespace dorvaRel.Imports.XLSX
{
    public class ImportXLSXBaselinker : ImportXLSXBase
    {
        public ImportXLSXBaselinker()
        {
            NewestTransactionsOnTop = true;
            DecimalSeparator = ",";
            DateTimeFormat = "dd.MM.yyyy";
            LicensedTo = "owner@vendor.example,office@client.example";
            ImporterCategory = "Inne formaty - na zamówienie";
        }

        public override string ImporterName
        {
            get
            {
                return "Baselinker";
            }
        }

        public override string TemplateDescription
        {
            get
            {
                return "Zestawienie zamówień";
            }
        }
        protected override void VerifyFile()
        {
            ICell cell = _xssfwb.GetSheetAt(0).GetRow(0).GetCell(0);
            if (cell == null)
            {
                throw new Exception("Plik xls ma niezidentyfikowany format.");
            }
            if (cell.StringCellValue != "obecnie_w_statusie")
            {
                throw new Exception("Plik xls ma niezidentyfikowany format (2).");
            }


        }
        protected override void ResetToPos()
        {
            _pos = 1; // first row is col. names
        }
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {

            ISheet Sheet = _xssfwb.GetSheetAt(0);
            IRow dataRow = null;
            dataRow = Sheet.GetRow(_pos++);
            if (dataRow == null) return null;
            if (dataRow.GetCell(0) == null) return null;

            string DataNumer = dataRow.GetCellAsString(0,false);
            string NrFaktury = dataRow.GetCellAsString(1, false);
            DateTime DataDokumentu = dataRow.GetCellAsDateTime(2);
            // The amount in column 8 is read with the comma separator set in the constructor.
            decimal Kwota = dataRow.GetCellAsDecimal(8, DecimalSeparator);
            string FormaPlatnosci = dataRow.GetCellAsString(11, false);
            // Column 12 supplies both dates of the transaction, not the column 2 date.
            DateTime DataZaksiegowania = dataRow.GetCellAsDateTime(12);
            string NmPatron = dataRow.GetCellAsString(17, false);
            string NmPatron2 = dataRow.GetCellAsString(18, false);
            string AdPatron = dataRow.GetCellAsString(19, false);
            string AdPatron2 = dataRow.GetCellAsString(21, false);

            // The description lines come in the order of columns 19, 17, 18 and 21, each only when
            // it is non-empty. When column 19 is empty the text starts with a line break, which
            // the final Trim removes.
            string Opis = "";
            if (!string.IsNullOrEmpty(AdPatron))
            {
                Opis += AdPatron;
            }
            if (!string.IsNullOrEmpty(NmPatron))
            {
                Opis = Opis + Environment.NewLine + NmPatron;
            }
            if (!string.IsNullOrEmpty(NmPatron2))
            {
                Opis = Opis + Environment.NewLine + NmPatron2;
            }
            if (!string.IsNullOrEmpty(AdPatron2))
            {
                Opis = Opis + Environment.NewLine + AdPatron2;
            }
            // Trim strips leading and trailing line breaks, so with only column 18 filled the
            // description is just that text.
            Opis = Opis.Trim();

            // The first party text joins column 19 and column 17, and trimming drops the space
            // when either is empty; "" and "ABC" give "ABC".
            string Odbiorca = (AdPatron + " " + NmPatron).Trim();
            // The second party text joins column 21 with column 17.
            string Nadawca = (AdPatron2 + " " + NmPatron).Trim();
            // The invoice number from column 1 goes in the first slot, and the second amount is
            // zero.
            return new TransactionBase(NrFaktury, DataZaksiegowania, DataZaksiegowania, Kwota, new decimal(0.0), "", Opis, Odbiorca, Nadawca, "");

        }

    }
}
