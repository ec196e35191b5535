/*
 * Imports transactions from an .xls workbook whose columns are found by header name instead of
 * fixed position. VerifyFile scans row 0 of the first sheet and records in
 * _importTransactionColumns the physical column index of each recognised header.
 * GetNextTransactionImplementation then reads rows from the cursor _pos, which ResetToPos sets to
 * 1, and looks up every field through that map. VerifyFile must therefore run before rows are
 * read, otherwise every field falls back to its default: today's date, zero, or an empty string.
 */
using System;
using System.Collections.Generic;
using ITransaction;

namespace dorvaRel.Imports.XLS
{
    public class ImportXLSImportUniwersalny : ImportXLSBase
    {

        /// <summary>
        /// Logical field ids used as keys of _importTransactionColumns; they do not depend on where
        /// the columns sit in the file.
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
        /// Maps a TransactionColumns id to the zero-based column index where its header was found;
        /// a field with no entry keeps its default value in every row.
        /// </summary>
        Dictionary<int, int> _importTransactionColumns = new Dictionary<int, int>();
        public ImportXLSImportUniwersalny() : base()
        {
            NewestTransactionsOnTop = false;
            ImporterCategory = "Inne formaty";


// The format description is placed before the Info text the base constructor left, because the +
// Info at the end reads that earlier value.
Info = @"Import uniwersalny wczytuje dane z pierwszego arkusza skoroszytu xls, z kolumn o nazwach:
""Numer referencyjny"", ""Data operacji"", ""Data księgowania"", ""Kwota operacji"", ""Saldo po operacji"", ""Typ operacji"", ""Opis operacji"", ""Nazwa kontrahenta"", ""Numer rachunku kontrahenta"", ""Tytułem"", ""Notatka"", ""Grupa operacji"", ""Status operacji"".

Kolejność kolumn w pliku *.xls jest dowolna, każda z wymienionych kolumn jest opcjonalna. 
W pliku mogą występować też inne kolumny, które nie są brane pod uwagę przy imporcie.

Wartości domyślne dla kolumn:
- ""Data księgowania"", ""Data operacji"" - aktualna data
- ""Kwota operacji"", ""Saldo po operacji"" - wartość zero
- pozostałe kolumny - pusty ciąg znaków.

" + Info;
        }

        public override string ImporterName
        {
            get { return "Import uniwersalny .xls"; }
        }

        public override string TemplateDescription
        {
			get { return "Import_uniwersalny.xls";  }
        }

        protected override void VerifyFile()
        {
            NPOI.SS.UserModel.IRow header = _hssfwb.GetSheetAt(0).GetRow(0);  // zero based index of you want to access

            // Without a header row nothing could be mapped, so the file is rejected here instead
            // of being imported with defaults only.
            if (header == null)
            {
                throw new Exception("Plik xls ma niepoprawny format: brak wiersza z nagłówkami kolumn.");
            }


            // NPOI's LastCellNum is one past the last cell index, so the loop covers every cell of
            // the header row; gaps give null cells, which the check below skips.
            for (int i = header.FirstCellNum; i < header.LastCellNum; i++)
            {
                NPOI.SS.UserModel.ICell headerCell = header.GetCell(i);

                // Only text cells are considered, so a numeric header cell never maps a column.
                if (headerCell != null && headerCell.CellType == NPOI.SS.UserModel.CellType.String)
                {
                    // Matching is by trimmed, lower-cased prefix, so a header Kwota operacji (PLN)
                    // still maps to KWOTA_OPERACJI; when two headers match the same field, the
                    // later column overwrites the earlier entry.
                    string s = (headerCell.StringCellValue ?? "").Trim().ToLower();
                    if (s.StartsWith("numer referencyjny"))
                    {
                        _importTransactionColumns[TransactionColumns.NUMER_REFERENCYJNY] = i;
                    }
                    else if (s.StartsWith("data operacji"))
                    {
                        _importTransactionColumns[TransactionColumns.DATA_OPERACJI] = i;
                    }
                    else if (s.StartsWith("data księgowania"))
                    {
                        _importTransactionColumns[TransactionColumns.DATA_KSIEGOWANIA] = i;
                    }
                    else if (s.StartsWith("kwota operacji"))
                    {
                        _importTransactionColumns[TransactionColumns.KWOTA_OPERACJI] = i;
                    }
                    else if (s.StartsWith("saldo po operacji"))
                    {
                        _importTransactionColumns[TransactionColumns.SALDO_PO_OPERACJI] = i;
                    }
                    else if (s.StartsWith("typ operacji"))
                    {
                        _importTransactionColumns[TransactionColumns.TYP_OPERACJI] = i;
                    }
                    else if (s.StartsWith("opis operacji"))
                    {
                        _importTransactionColumns[TransactionColumns.OPIS_OPERACJI] = i;
                    }
                    else if (s.StartsWith("nazwa kontrahenta"))
                    {
                        _importTransactionColumns[TransactionColumns.NAZWA_KONTRAHENTA] = i;
                    }
                    else if (s.StartsWith("numer rachunku kontrahenta"))
                    {
                        _importTransactionColumns[TransactionColumns.NUMER_RACHUNKU_KONTRAHENTA] = i;
                    }
                    else if (s.StartsWith("tytułem"))
                    {
                        _importTransactionColumns[TransactionColumns.TYTULEM] = i;
                    }
                    else if (s.StartsWith("notatka"))
                    {
                        _importTransactionColumns[TransactionColumns.NOTATKA] = i;
                    }
                    else if (s.StartsWith("grupa operacji"))
                    {
                        _importTransactionColumns[TransactionColumns.GRUPA_OPERACJI] = i;
                    }
                    else if (s.StartsWith("status operacji"))
                    {
                        _importTransactionColumns[TransactionColumns.STATUS_OPERACJI] = i;
                    }
                }
            }

        }

        /// <summary>
        /// Row 0 holds the headers, so data starts at row 1.
        /// </summary>
        protected override void ResetToPos()
        {
            _pos = 1;
        }

        // SPECJALNE

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            // Only a missing row returns null; a row that exists but has empty cells still
            // produces a transaction.
            NPOI.SS.UserModel.IRow row = _hssfwb.GetSheetAt(0).GetRow(_pos++);  // zero based index of you want to access
            if (row == null)
            {
                return null;
            }

            string sNrReferencyjny = "";
            if (_importTransactionColumns.ContainsKey(TransactionColumns.NUMER_REFERENCYJNY))
            {
                // Each optional field follows the same pattern: read the mapped column only if its
                // header was found, otherwise keep the default set just above.
                sNrReferencyjny = row.GetCellAsString(_importTransactionColumns[TransactionColumns.NUMER_REFERENCYJNY], false);
            }

            // This is the fallback when the file has no date column; DateTime.Today already has a
            // zero time, so .Date leaves it unchanged.
            DateTime dataOperacji = DateTime.Today.Date;
            if (_importTransactionColumns.ContainsKey(TransactionColumns.DATA_OPERACJI))
            {
                // If the header Data operacji sits in column 4, every row reads its operation date
                // from column 4.
                dataOperacji = row.GetCellAsDateTime(_importTransactionColumns[TransactionColumns.DATA_OPERACJI]);
            }

            DateTime dataKsiegowania = DateTime.Today.Date;
            if (_importTransactionColumns.ContainsKey(TransactionColumns.DATA_KSIEGOWANIA))
            {
                dataKsiegowania = row.GetCellAsDateTime(_importTransactionColumns[TransactionColumns.DATA_KSIEGOWANIA]);
            }

            // The amount and the balance default to zero when their columns are absent.
            decimal kwotaOperacji = 0.0m;
            if (_importTransactionColumns.ContainsKey(TransactionColumns.KWOTA_OPERACJI))
            {
                kwotaOperacji = row.GetCellAsDecimal(_importTransactionColumns[TransactionColumns.KWOTA_OPERACJI], "");
            }

            decimal saldoPoOperacji = 0.0m;
            if (_importTransactionColumns.ContainsKey(TransactionColumns.SALDO_PO_OPERACJI))
            {
                saldoPoOperacji = row.GetCellAsDecimal(_importTransactionColumns[TransactionColumns.SALDO_PO_OPERACJI], "");
            }

            string typOperacji = "";
            if (_importTransactionColumns.ContainsKey(TransactionColumns.TYP_OPERACJI))
            {
                typOperacji = row.GetCellAsString(_importTransactionColumns[TransactionColumns.TYP_OPERACJI], false);
            }

            string opisOperacji = "";
            if (_importTransactionColumns.ContainsKey(TransactionColumns.OPIS_OPERACJI))
            {
                opisOperacji = row.GetCellAsString(_importTransactionColumns[TransactionColumns.OPIS_OPERACJI], false);
            }

            string nazwaKontrahenta = "";
            if (_importTransactionColumns.ContainsKey(TransactionColumns.NAZWA_KONTRAHENTA))
            {
                nazwaKontrahenta = row.GetCellAsString(_importTransactionColumns[TransactionColumns.NAZWA_KONTRAHENTA], false);
            }

            string numerRachunkuKontrahenta = "";
            if (_importTransactionColumns.ContainsKey(TransactionColumns.NUMER_RACHUNKU_KONTRAHENTA))
            {
                numerRachunkuKontrahenta = row.GetCellAsString(_importTransactionColumns[TransactionColumns.NUMER_RACHUNKU_KONTRAHENTA], false);
            }

            string tytulem = "";
            if (_importTransactionColumns.ContainsKey(TransactionColumns.TYTULEM))
            {
                tytulem = row.GetCellAsString(_importTransactionColumns[TransactionColumns.TYTULEM], false);
            }

            string notatka = "";
            if (_importTransactionColumns.ContainsKey(TransactionColumns.NOTATKA))
            {
                notatka = row.GetCellAsString(_importTransactionColumns[TransactionColumns.NOTATKA], false);
            }

            string grupaOperacji = "";
            if (_importTransactionColumns.ContainsKey(TransactionColumns.GRUPA_OPERACJI))
            {
                grupaOperacji = row.GetCellAsString(_importTransactionColumns[TransactionColumns.GRUPA_OPERACJI], false);
            }

            string statusOperacji = "";
            if (_importTransactionColumns.ContainsKey(TransactionColumns.STATUS_OPERACJI))
            {
                statusOperacji = row.GetCellAsString(_importTransactionColumns[TransactionColumns.STATUS_OPERACJI], false);
            }

            // The arguments are positional and must match this TransactionBase overload. Here
            // tytulem comes before numerRachunkuKontrahenta, the reverse of their
            // TransactionColumns ids, and the two null arguments fill positions that no column of
            // this format supplies.
            return new ITransaction.TransactionBase(
                                sNrReferencyjny,
                                dataOperacji,
                                dataKsiegowania,
                                kwotaOperacji,
                                saldoPoOperacji,
                                typOperacji,
                                opisOperacji,
								nazwaKontrahenta,
                                tytulem,
								numerRachunkuKontrahenta,
                                null,
                                grupaOperacji,
                                null,
                                statusOperacji,
                                notatka );
        }
    }
}
