/*
 * Imports transactions from an .xlsx file whose first row names the columns, in any order and with
 * any subset present. VerifyFile scans row 0 and matches each text header by the prefix of its
 * lower-cased, trimmed text. It records in _importTransactionColumns which sheet column holds
 * which field. GetNextTransactionImplementation then reads row _pos through that map, starting at
 * row 1 after ResetToPos. A field whose header was not found falls back to today's date, to zero
 * or to an empty string, as the Info text tells the user. VerifyFile has to fill the map before
 * rows are read, because with an empty map every field takes its default.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using ITransaction;





namespace dorvaRel.Imports.XLSX
{
    public class ImportXLSXImportUniwersalny : ImportXLSXBase
    {
        /// <summary>
        /// These are the keys of _importTransactionColumns; they identify fields and are not sheet
        /// column positions.
        /// </summary>
        public class TransactionColumns
        {
            public const int NUMER_REFERENCYJNY = 0;
            public const int DATA_OPERACJI = 1;
            public const int DATA_KSIEGOWANIA = 2;
            public const int KWOTA_OPERACJI = 3;
            public const int SALDO_PO_OPERACJI = 4;
            public const int TYP_OPERACJI = 5;
            public const int OPIS_OPERACJI = 6;
            public const int NAZWA_KONTRAHENTA = 7;
            public const int NUMER_RACHUNKU_KONTRAHENTA = 8;
            public const int TYTULEM = 9;
            public const int NOTATKA = 10;
            public const int GRUPA_OPERACJI = 11;
            public const int STATUS_OPERACJI = 12;
        }
        /// <summary>
        /// Maps a TransactionColumns key to the zero-based sheet column where its header was found.
        /// A key is absent when no header matched it. The map is filled in VerifyFile and is not
        /// cleared in this class, so a second VerifyFile on the same instance overwrites or adds
        /// entries.
        /// </summary>
        private Dictionary<int, int> _importTransactionColumns = new Dictionary<int, int>();
        public ImportXLSXImportUniwersalny()
        {
            NewestTransactionsOnTop = false;
            ImporterCategory = "Inne formaty";
            // Info is read at the end of the expression, so the text it held before this
            // assignment stays after the new text.
            Info = "Import uniwersalny wczytuje dane z pierwszego arkusza skoroszytu xlsx, z kolumn o nazwach:\r\n" +
"\"Numer referencyjny\", \"Data operacji\", \"Data księgowania\", \"Kwota operacji\", \"Saldo po operacji\", \"Typ operacji\", \"Opis operacji\", \"Nazwa kontrahenta\", \"Numer rachunku kontrahenta\", \"Tytułem\", \"Notatka\", \"Grupa operacji\", \"Status operacji\".\r\n" +
"\r\n" +
"Kolejność kolumn w pliku *.xlsx jest dowolna, każda z wymienionych kolumn jest opcjonalna. \r\n" +
"W pliku mogą występować też inne kolumny, które nie są brane pod uwagę przy imporcie.\r\n" +
"\r\n" +
"Wartości domyślne dla kolumn:\r\n" +
"- \"Data księgowania\", \"Data operacji\" - aktualna data\r\n" +
"- \"Kwota operacji\", \"Saldo po operacji\" - wartość zero\r\n" +
"- pozostałe kolumny - pusty ciąg znaków.\r\n" +
"\r\n" + Info;
        }

        public override string ImporterName
        {
            get
            {
                return "Import uniwersalny .xlsx";
            }
        }

        public override string TemplateDescription
        {
            get
            {
                return "Import_uniwersalny.xlsx";
            }
        }
        protected override void VerifyFile()
        {
            // Only row 0 is searched for headers; no lower row is scanned.
            IRow firstRow = _xssfwb.GetSheetAt(0).GetRow(0);
            if (firstRow == null)
            {
                throw new Exception("Plik xlsx ma niepoprawny format: brak wiersza z nagłówkami kolumn.");
            }
            // LastCellNum is one past the last cell, so the loop visits each position from the
            // first cell to the last. For a row with no cells both numbers are -1, and the loop
            // does not run.
            for (int c= firstRow.FirstCellNum; c < firstRow.LastCellNum; c++)
            {
                ICell cell = firstRow.GetCell(c);
                // Gaps in the row give null cells, which are skipped. Only string cells count as
                // headers, so a numeric or formula cell in row 0 is ignored.
                if (cell!=null)
                if (cell.CellType == CellType.String)
                {
                    // Matching uses the lower-cased, trimmed text with StartsWith, so a header
                    // such as "Kwota operacji (PLN)" still maps to the amount field.
                    string headerText = (cell.StringCellValue ?? "").Trim().ToLower();
                    // The else chain stops at the first prefix that matches. A later column with
                    // the same header overwrites the earlier entry, so with "Notatka" in columns 3
                    // and 7, column 7 is kept.
                    if (headerText.StartsWith("numer referencyjny")) _importTransactionColumns[TransactionColumns.NUMER_REFERENCYJNY] = c;
                    else
                    if (headerText.StartsWith("data operacji")) _importTransactionColumns[TransactionColumns.DATA_OPERACJI] = c;
                    else
                    if (headerText.StartsWith("data księgowania")) _importTransactionColumns[TransactionColumns.DATA_KSIEGOWANIA] = c;
                    else
                    if (headerText.StartsWith("kwota operacji")) _importTransactionColumns[TransactionColumns.KWOTA_OPERACJI] = c;
                    else
                    if (headerText.StartsWith("saldo po operacji")) _importTransactionColumns[TransactionColumns.SALDO_PO_OPERACJI] = c;
                    else
                    if (headerText.StartsWith("typ operacji")) _importTransactionColumns[TransactionColumns.TYP_OPERACJI] = c;
                    else
                    if (headerText.StartsWith("opis operacji")) _importTransactionColumns[TransactionColumns.OPIS_OPERACJI] = c;
                    else
                    if (headerText.StartsWith("nazwa kontrahenta")) _importTransactionColumns[TransactionColumns.NAZWA_KONTRAHENTA] = c;
                    else
                    if (headerText.StartsWith("numer rachunku kontrahenta")) _importTransactionColumns[TransactionColumns.NUMER_RACHUNKU_KONTRAHENTA] = c;
                    else
                    if (headerText.StartsWith("tytułem")) _importTransactionColumns[TransactionColumns.TYTULEM] = c;
                    else
                    if (headerText.StartsWith("notatka")) _importTransactionColumns[TransactionColumns.NOTATKA] = c;
                    else
                    if (headerText.StartsWith("grupa operacji")) _importTransactionColumns[TransactionColumns.GRUPA_OPERACJI] = c;
                    else
                    if (headerText.StartsWith("status operacji")) _importTransactionColumns[TransactionColumns.STATUS_OPERACJI] = c;

                }

            }

        }
        protected override void ResetToPos()
        {
            _pos = 1; // first row is col. names
        }
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            // Only a missing row yields null. An existing row with empty cells still gives a
            // transaction, and any column that was not mapped takes its default.
            IRow dataRow = _xssfwb.GetSheetAt(0).GetRow(_pos++);
            if (dataRow == null) return null;
            string NumerReferencyjny = "";
            if (_importTransactionColumns.ContainsKey(TransactionColumns.NUMER_REFERENCYJNY))
            {
                NumerReferencyjny = dataRow.GetCellAsString(_importTransactionColumns[TransactionColumns.NUMER_REFERENCYJNY], false);
            }

            // Today's date is the default when no operation-date column was mapped, and the same
            // default applies to the booking date.
            DateTime DataOperacji = DateTime.Today.Date;
            if (_importTransactionColumns.ContainsKey(TransactionColumns.DATA_OPERACJI))
            {
                DataOperacji = dataRow.GetCellAsDateTime(_importTransactionColumns[TransactionColumns.DATA_OPERACJI]);
            }
            DateTime DataKsiegowania = DateTime.Today.Date;
            if (_importTransactionColumns.ContainsKey(TransactionColumns.DATA_KSIEGOWANIA))
            {
                DataKsiegowania = dataRow.GetCellAsDateTime(_importTransactionColumns[TransactionColumns.DATA_KSIEGOWANIA]);
            }
            // The amount defaults to zero when its column was not mapped, and the balance below
            // uses the same default.
            decimal KwotaOperacji = new decimal(0.0);
            if (_importTransactionColumns.ContainsKey(TransactionColumns.KWOTA_OPERACJI))
            {
                KwotaOperacji = dataRow.GetCellAsDecimal(_importTransactionColumns[TransactionColumns.KWOTA_OPERACJI], "");
            }
            decimal SaldoPoOperacji = new decimal(0.0);
            if (_importTransactionColumns.ContainsKey(TransactionColumns.SALDO_PO_OPERACJI))
            {
                SaldoPoOperacji = dataRow.GetCellAsDecimal(_importTransactionColumns[TransactionColumns.SALDO_PO_OPERACJI], "");
            }
            string TypOperacji = "";
            if (_importTransactionColumns.ContainsKey(TransactionColumns.TYP_OPERACJI))
            {
                TypOperacji = dataRow.GetCellAsString(_importTransactionColumns[TransactionColumns.TYP_OPERACJI], false);
            }
            string OpisOperacji = "";
            if (_importTransactionColumns.ContainsKey(TransactionColumns.OPIS_OPERACJI))
            {
                OpisOperacji = dataRow.GetCellAsString(_importTransactionColumns[TransactionColumns.OPIS_OPERACJI], false);
            }
            string NazwaKontrahenta = "";
            if (_importTransactionColumns.ContainsKey(TransactionColumns.NAZWA_KONTRAHENTA))
            {
                NazwaKontrahenta = dataRow.GetCellAsString(_importTransactionColumns[TransactionColumns.NAZWA_KONTRAHENTA], false);
            }
            string NumerRachunkuKontrahenta = "";
            if (_importTransactionColumns.ContainsKey(TransactionColumns.NUMER_RACHUNKU_KONTRAHENTA))
            {
                NumerRachunkuKontrahenta = dataRow.GetCellAsString(_importTransactionColumns[TransactionColumns.NUMER_RACHUNKU_KONTRAHENTA], false);
            }
            string Tytulem = "";
            if (_importTransactionColumns.ContainsKey(TransactionColumns.TYTULEM))
            {
                Tytulem = dataRow.GetCellAsString(_importTransactionColumns[TransactionColumns.TYTULEM], false);
            }
            string Notatka = "";
            if (_importTransactionColumns.ContainsKey(TransactionColumns.NOTATKA))
            {
                Notatka = dataRow.GetCellAsString(_importTransactionColumns[TransactionColumns.NOTATKA], false);
            }
            string GrupaOperacji = "";
            if (_importTransactionColumns.ContainsKey(TransactionColumns.GRUPA_OPERACJI))
            {
                GrupaOperacji = dataRow.GetCellAsString(_importTransactionColumns[TransactionColumns.GRUPA_OPERACJI], false);
            }
            string StatusOperacji = "";
            if (_importTransactionColumns.ContainsKey(TransactionColumns.STATUS_OPERACJI))
            {
                StatusOperacji = dataRow.GetCellAsString(_importTransactionColumns[TransactionColumns.STATUS_OPERACJI], false);
            }
            // This longer overload also receives the group, status and note values, and null is
            // passed at the eleventh and thirteenth positions. The Tytulem value sits between the
            // counterparty name and the account number.
            return new TransactionBase(NumerReferencyjny, DataOperacji, DataKsiegowania, KwotaOperacji, SaldoPoOperacji, TypOperacji, OpisOperacji, NazwaKontrahenta, Tytulem, NumerRachunkuKontrahenta,null, GrupaOperacji, null, StatusOperacji, Notatka);
        }

    }
}
