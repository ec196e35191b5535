/*
 * Imports an Erli settlement history export from the first XLSX sheet. The three header constants
 * are stored with semicolons and converted to tab-separated text before comparison. VerifyFile
 * stores row 0's header in _header and accepts any of the three layouts.
 * GetNextTransactionImplementation uses the 13-column operation reader only when _header matches
 * that layout exactly; both longer layouts go to the other reader, since they share the columns it
 * reads. In that reader, the ImportParams flags "-brutto" and "-netto" choose between the gross
 * amount and amount plus commission.
 */
using ITransaction;
using System;
using System.Linq;
using NPOI.SS.UserModel;

namespace dorvaRel.Imports.XLSX
{
    public class ImportXLSXErli : ImportXLSXBase
    {
        /// <summary>
        /// This layout has 28 captions, columns 0 to 27. Kwota is column 16 and Prowizja column 18,
        /// the cells the long-layout reader takes its amounts from.
        /// </summary>
        private const string HEADER_COL_00_25 = "Data do sortowania;Data realizacji;Data zlecenia w PayU;Data zlecenia w Erli;Typ operacji;Nazwa operacji;Status;Kupujący;ID płatności;ID Zamówień;Wszystkie środki w PayU;Dostępne środki;Zabezpieczone środki;Środki w trakcie realizacji;Dostępne środki w PayU;Środki zabezpieczone i w trakcie realizacji;Kwota;Suma opłat;Prowizja;Prowizja za zaległe transakcje;Automatyczne zasilenie konta ERLI Campaigns;Subskrypcja ERLI Shop;Obsługa dodatkowych kosztów przesyłek;Dodatkowe koszty obsługi przesyłek wg taryfy Operatora;Metoda dostawy ERLI.pl;Dopłata do dostawy ErliPRO;Metoda dostawy ERLI.pl - usługi dodatkowe;Naliczenie opłaty za raty 0%";
        /// <summary>
        /// This layout repeats the 28 captions above and adds six more at the end, so columns 0 to
        /// 27 line up with the shorter layout.
        /// </summary>
        private const string HEADER_COL_00_32 = "Data do sortowania;Data realizacji;Data zlecenia w PayU;Data zlecenia w Erli;Typ operacji;Nazwa operacji;Status;Kupujący;ID płatności;ID Zamówień;Wszystkie środki w PayU;Dostępne środki;Zabezpieczone środki;Środki w trakcie realizacji;Dostępne środki w PayU;Środki zabezpieczone i w trakcie realizacji;Kwota;Suma opłat;Prowizja;Prowizja za zaległe transakcje;Automatyczne zasilenie konta ERLI Campaigns;Subskrypcja ERLI Shop;Obsługa dodatkowych kosztów przesyłek;Dodatkowe koszty obsługi przesyłek wg taryfy Operatora;Metoda dostawy ERLI.pl;Dopłata do dostawy ErliPRO;Metoda dostawy ERLI.pl - usługi dodatkowe;Naliczenie opłaty za raty 0%;Dodatkowa opłata za obsługę płatności;Koszt podstawowej promocji ofert;Obciążenie z tytułu Chargeback;Obciążenie z tytułu windykacji;Obciążenie z tytułu transportu;obciążenie z tytułu POK";
        /// <summary>
        /// A different layout: operation id in column 0, date in 1, operation name in 2, amount in
        /// 3, and payment, order and return ids in 6 to 8.
        /// </summary>
        private const string HEADER_COL_00_12 = "ID operacji;Data operacji;Nazwa operacji;Kwota operacji;ID powiązanej operacji;Data powiązanej operacji;ID płatności;ID zamówień dających środki;ID zwrotu;ID zwracanego zamówienia;ID wypłaty;Kwota przelewu do banku;Data zlecenia w PayU";

        public ImportXLSXErli() : base()
        {

            this.DateTimeFormat = "yyyy-MM-dd";

            this.ImporterCategory = "Transakcje eCommerce";
        }

        public override string ImporterName
        {
            get { return "Erli - historia rozliczeń"; }
        }

        public override string TemplateDescription
        {
            get { return "Historia rozliczeń (*.xlsx)"; }
        }

        protected string _header = "";
        protected override void VerifyFile()
        {
            var sheet = _xssfwb.GetSheetAt(0);

            _header = this.GetHeader(sheet, 0);

            // Each constant is converted to tabs here and again in
            // GetNextTransactionImplementation, so both comparisons use the same tab-joined form.
            this.ValidateHeaders(new[] { HEADER_COL_00_25.Replace(";", "\t"), HEADER_COL_00_32.Replace(";", "\t"), HEADER_COL_00_12.Replace(";", "\t")}, this._header);
        }

        protected override void ResetToPos()
        {
            this._pos = 1;
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            // This is an exact string match; any other accepted header falls through to the
            // long-layout reader.
            if (this._header == HEADER_COL_00_12.Replace(";", "\t"))
                return this.GetNextTransactionImplementation_COL_00_12();

            return this.GetNextTransactionImplementation_HEADER_COL_00_32();
        }

        private ITransaction.ITransaction GetNextTransactionImplementation_COL_00_12()
        {
            ISheet sheet = _xssfwb.GetSheetAt(0);
            IRow row = sheet.GetRow(_pos++);
            if (row == null)
                return null;
            if (row.GetCell(0) == null)
                return null;

            // "?? """ followed by Trim keeps every id non-null and free of surrounding spaces
            // before it is tested for emptiness below.
            String mId = (row.GetCellAsString(0, false) ?? "").Trim();
            DateTime orderedAt = row.GetCellAsDateTime(1);
            String Op = (row.GetCellAsString(2, false) ?? "").Trim();
            decimal amount = row.GetCellAsDecimal(3);
            String paymentID = (row.GetCellAsString(6, false) ?? "").Trim();
            String orderIDs = (row.GetCellAsString(7, false) ?? "").Trim();
            String returnIDs = (row.GetCellAsString(8, false) ?? "").Trim();
            String returnedOrderIDs = (row.GetCellAsString(9, false) ?? "").Trim();
            String payoutID = (row.GetCellAsString(10, false) ?? "").Trim();

            // Each present id goes on its own labelled line, and Trim removes the newline before
            // the first one. For example, payment "5" and order "9" give "ID PŁATNOŚCI:5", then
            // "ID ZAM.:9" on the next line.
            string note2 = "";
            if (!string.IsNullOrEmpty(paymentID))
                note2 += Environment.NewLine + "ID PŁATNOŚCI:" + paymentID;
            if (!string.IsNullOrEmpty(orderIDs))
                note2 += Environment.NewLine + "ID ZAM.:" + orderIDs;
            if (!string.IsNullOrEmpty(returnIDs))
                note2 += Environment.NewLine + "ID ZWROTU:" + returnIDs;
            note2 = note2.Trim();

            // The operation name goes in the sixth slot and the id note in the seventh. The
            // operation date fills both date slots.
            return new ITransaction.TransactionBase(
                "",
                orderedAt,
                orderedAt,
                amount,
                0.0M,
                Op,
                note2,
                "",
                "",
                ""
                );
        }

        private ITransaction.ITransaction GetNextTransactionImplementation_HEADER_COL_00_32()
        {
            ISheet sheet = _xssfwb.GetSheetAt(0);
            IRow row = sheet.GetRow(_pos++);
            if (row == null)
                return null;
            if (row.GetCell(0) == null)
                return null;

            // A row whose first cell exists but reads as empty text is treated like a missing row.
            if (string.IsNullOrEmpty(row.GetCellAsString(0)))
                return null;

            // The transaction date comes from column 1, "Data realizacji".
            DateTime orderedAt = row.GetCellAsDateTime(1);
            DateTime sortDate = row.GetCellAsDateTime(2);

            // Kwota (column 16) and Prowizja (column 18) default to zero when their cells read as
            // empty text, so a blank cell is never parsed as a number.
            decimal e = 0.0M;
            if (!string.IsNullOrEmpty(row.GetCellAsString(16)))
            {
                e = row.GetCellAsDecimal(16);
            }
            decimal f = 0.0M;
            if (!string.IsNullOrEmpty(row.GetCellAsString(18)))
            {
                f = row.GetCellAsDecimal(18);
            }
            // Net is amount plus commission, e.g. 100.00 + (-3.50) = 96.50.
            decimal g = e + f;

            decimal amount = 0.0M;
            // "-brutto" is checked first, so it wins when both flags are present; with no flag the
            // net value is used.
            if (ImportParams.ToLower().Contains("-brutto"))
            {
                amount = e;
            }
            else if (ImportParams.ToLower().Contains("-netto"))
            {
                amount = g;
            }
            else
            {
                amount = g;
            }


            // The operation name comes from column 5, "Nazwa operacji".
            String op = row.GetCellAsString(5, false);

            string note = "";
            var kupujacy = row.GetCellAsString(7, false).Trim();
            var paymentID = row.GetCellAsString(8, false).Trim();
            var orderIDs = row.GetCellAsString(9, false).Trim();
            // The two ids are joined by a space, such as "IDP:5 IDZ:9". When one id is empty, only
            // the other label remains, and the Trims remove the extra spaces.
            note += " ";
            note += ((string.IsNullOrEmpty(paymentID) ? "" : "IDP:" + paymentID) + " " + (string.IsNullOrEmpty(orderIDs) ? "" : "IDZ:" + orderIDs)).Trim();
            note = note.Trim();

            // The buyer and the id line each go on their own line. The leading newline is trimmed,
            // so a missing buyer leaves just the ids.
            string note2 = "";
            if (!string.IsNullOrEmpty(kupujacy))
                note2 += Environment.NewLine + kupujacy;
            if (!string.IsNullOrEmpty(note))
                note2 += Environment.NewLine + note;
            note2 = note2.Trim();

            // Besides the combined note, the buyer and the short id line are passed on separately
            // in the slots after it.
            return new ITransaction.TransactionBase(
                "",
                orderedAt,
                orderedAt,
                amount,
                0.0M,
                op,
                note2,
                kupujacy,
                note,
                ""
                );
        }

    }
}
