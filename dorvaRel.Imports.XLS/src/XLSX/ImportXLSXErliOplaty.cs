/*
 * Imports a fee listing from the first sheet of an .xlsx file as transactions. VerifyFile stores
 * the header line of row 0 in _header and hands it to ValidateHeaders together with the expected
 * header list. ResetToPos then starts reading at row 1. Each GetNextTransactionImplementation call
 * reads row _pos, advances it, and returns null on a missing row or an empty first cell. Otherwise
 * it takes the date from the text of column 1, the amount from the numeric value in column 12 and
 * the operation type from column 4, and builds a labelled description from the order and invoice
 * columns.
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
    public class ImportXLSXErliOplaty : ImportXLSXBase
    {
        /// <summary>
        /// Holds the row 0 header text as built by GetHeader in VerifyFile, and stays empty until
        /// then.
        /// </summary>
        protected string _header = "";
        /// <summary>
        /// The expected column names, separated by semicolons; VerifyFile turns the semicolons into
        /// tabs before comparing.
        /// </summary>
        const string HEADER_COL = "Sklep;Data;Godzina;ID operacji;Typ operacji;Całkowita wartość operacji;Do zamówienia;Z zamówienia;ID pobranej opłaty;Produkt;Rozlicza operację (ID);Rozlicza operację (typ);Rozlicza w kwocie;Data rozliczanej operacji;Rozlicza zamówienie;Rozlicza produkt;Nr faktury rozliczanej operacji";

        public ImportXLSXErliOplaty()
        {
            DecimalSeparator = ",";
            DateTimeFormat = "yyyy-MM-dd";
            NewestTransactionsOnTop = true;
            ImporterCategory = "Transakcje eCommerce";

        }
        public override string ImporterName
        {
            get
            {
                return "Erli - opłaty";
            }
        }

        public override string TemplateDescription
        {
            get
            {
                return "Opłaty (*.xlsx)";
            }
        }
        protected override void VerifyFile()
        {
            ISheet sheet = _xssfwb.GetSheetAt(0);
            _header = GetHeader(sheet,0);
            // The array has a single element, so only one header layout is offered for comparison.
            ValidateHeaders(new string[] { HEADER_COL.Replace(";","\t") }, _header);
        }
        protected override void ResetToPos()
        {
            _pos = 1; // wiersz 0 to nagłówek
        }
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            IRow dataRow = _xssfwb.GetSheetAt(0).GetRow(_pos++);
            if (dataRow == null) return null;
            if (dataRow.GetCell(0) == null) return null;

            // The date comes from the text of the cell through DateParse, and a null string
            // becomes empty before parsing.
            DateTime DataTransakcji = DateParse(dataRow.GetCellAsString(1, false) ?? "");
            string RodzajOperacji = (dataRow.GetCellAsString(4, false) ?? "").Trim();
            string DoZamowienia = (dataRow.GetCellAsString(6, false) ?? "").Trim();
            string ZZamowienia = (dataRow.GetCellAsString(7, false) ?? "").Trim();

            // The numeric value of column 12 is formatted as text and then parsed back by
            // DecimalParse.
            decimal Kwota = DecimalParse(dataRow.GetCell(12).NumericCellValue.ToString());
            DateTime DataRodzoperacji = dataRow.GetCellAsDateTime(13);
            string NrFakturyRozliczanej = (dataRow.GetCellAsString(16, false) ?? "").Trim();

            string Opis = "";
            // Each present value adds a labelled line that starts with a line break, and the final
            // Trim removes the leading one. With only column 7 filled, the result is "Z ZAM.:"
            // followed by its value.
            if (!string.IsNullOrEmpty(DoZamowienia))
            {
                Opis += System.Environment.NewLine + "DO ZAM.:" + DoZamowienia;
            }
            if (!string.IsNullOrEmpty(ZZamowienia))
            {
                Opis += System.Environment.NewLine + "Z ZAM.:" + ZZamowienia;
            }

            if (!string.IsNullOrEmpty(NrFakturyRozliczanej))
            {
                Opis += System.Environment.NewLine + "NR FAKTURY ROZ. O.:" + NrFakturyRozliczanej;
            }
            Opis = Opis.Trim();
            // Both dates are the transaction date, and the column 4 operation type goes in the
            // slot before the description.
            return new TransactionBase("", DataTransakcji, DataTransakcji, Kwota, new decimal(0.0), RodzajOperacji, Opis, "", "", "");
        }

    }
}
