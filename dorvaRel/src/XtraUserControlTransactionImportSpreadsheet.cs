/*
 * Shows a spreadsheet or CSV file in a spreadsheet control, lets the user map one-column cell
 * ranges to transaction fields, and turns those ranges into TransactionBase objects. LoadFile
 * opens the document; changing the encoding or date format then reloads it through
 * ReloadFileWithEncoding, which drops every mapping. For the field picked in the combo box, the
 * user can have the prompt button suggest a range and then store the selection with the set
 * button. The stored ranges are kept in _rangesForTransactionColumns, keyed by combo index.
 * ValidateData must run before GetTransactionsData, because it rebuilds the list row by row from
 * the stored ranges using the GetCellAs* converters.
 */
using DevExpress.Data;
using DevExpress.Spreadsheet;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraSpreadsheet.Import;
using dorvaRel.Base.Helpers;
using ITransaction;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace dorvaRel
{
    public partial class XtraUserControlTransactionImportSpreadsheet : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Rebuilt from scratch by each ValidateData call and handed out as the same instance by
        /// GetTransactionsData.
        /// </summary>
        private List<TransactionBase> _listTransactions = new List<TransactionBase>();
        /// <summary>
        /// Key is the item index in comboBoxEditTransactionColumnName and value is the one-column
        /// range chosen for it. ValidateData reads keys 0 to 12 as fixed fields, so it depends on
        /// the item order set in SetTranscationColumns.
        /// </summary>
        private Dictionary<int, Range> _rangesForTransactionColumns = new Dictionary<int, Range>();
        /// <summary>
        /// Set by LoadFile. Until then, the encoding and date-format handlers do nothing and
        /// BeforeImport leaves value detection on, so setting the encoding index in the constructor
        /// does not trigger a reload.
        /// </summary>
        private bool _fileLoaded = false;
        /// <summary>
        /// The last range accepted by the set button. The prompt button reuses its rows so that
        /// later columns get the same height.
        /// </summary>
        private Range _lastSetArea = null;

        public XtraUserControlTransactionImportSpreadsheet()
        {
            InitializeComponent();

            // Gives the date-format editor a 1000 ms EditValueChanged delay; the handler for that
            // event reloads the whole file.
            comboBoxEditDateFormat.Properties.EditValueChangedDelay = 1000;
            // Index 0 is the "(auto)" item, which makes a later reload use encoding
            // auto-detection.
            comboBoxEditEncoding.SelectedIndex = 0;
        }

        private void XtraUserControlTransactionImportSpreadsheet_Load(object sender, EventArgs e)
        {
            SetTranscationColumns();
        }

        private void SetTranscationColumns()
        {
            // The position of each item is the dictionary key that ValidateData maps to a field,
            // for example 0 to the reference number and 3 to the amount. Inserting or reordering
            // items shifts every mapping.
            comboBoxEditTransactionColumnName.Properties.Items.AddRange(new[] { "Numer referencyjny", "Data operacji", "Data księgowania", "Kwota operacji",
                "Saldo po operacji", "Typ operacji", "Opis operacji", "Nazwa kontrahenta", "Numer rachunku kontrahenta", "Tytułem", "Notatka", "Grupa operacji", "Status operacji" });
            // Index 3 is the amount item. Its SelectedIndexChanged handler runs and selects cell
            // A1, because no range is stored yet.
            comboBoxEditTransactionColumnName.SelectedIndex = 3;
        }

        /// <summary>
        /// Opens a document chosen by the user and marks the control as loaded. From then on,
        /// encoding and date-format changes reload the file.
        /// </summary>
        public void LoadFile()
        {
            // Broken documents are loaded as far as possible instead of raising an exception.
            spreadsheetControlGrid.Options.Import.ThrowExceptionOnInvalidDocument = false;

            spreadsheetControlGrid.Options.Import.Csv.AutoDetectEncoding = true;
                
            // With no argument, the control asks the user for the file to open.
            spreadsheetControlGrid.LoadDocument();

            _fileLoaded = true;


            // The encoding picker only affects CSV and text imports, so it is shown only when the
            // loaded document has one of those formats.
            if (spreadsheetControlGrid.Options.Save.CurrentFormat == DocumentFormat.Csv || spreadsheetControlGrid.Options.Save.CurrentFormat == DocumentFormat.Text)
            {
                layoutControlItemEncoding.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }
            else
            {
                layoutControlItemEncoding.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }

            ResizeColumns();
        }

        /// <summary>
        /// Runs on every import, including the reload in ReloadFileWithEncoding.
        /// </summary>
        private void spreadsheetControlGrid_BeforeImport(object sender, DevExpress.Spreadsheet.SpreadsheetBeforeImportEventArgs e)
        {
            // Applies only once a file has been loaded and a date format is entered. Switching off
            // value-type detection keeps the cells as text, so GetCellAsDate parses them with the
            // chosen format rather than the importer's own conversion.
            if ((e.DocumentFormat == DocumentFormat.Csv) && _fileLoaded && (!String.IsNullOrEmpty(comboBoxEditDateFormat.Text)))
            {
                CsvDocumentImporterOptions options = (CsvDocumentImporterOptions)e.Options;
                options.ValueTypeDetectMode = CsvValueTypeDetectMode.DisableAll;
            }
        }

        /// <summary>
        /// Reloads with the current values of both editors. The ?? "" keeps a null Text from
        /// reaching the reload.
        /// </summary>
        private void comboBoxEditEncoding_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_fileLoaded)
            {
                ReloadFileWithEncoding(comboBoxEditEncoding.Text ?? "", comboBoxEditDateFormat.Text ?? "");
            }
        }

        private void comboBoxEditDateFormat_EditValueChanged(object sender, EventArgs e)
        {
            if (_fileLoaded)
            {
                ReloadFileWithEncoding(comboBoxEditEncoding.Text ?? "", comboBoxEditDateFormat.Text ?? "");
            }
        }

        /// <summary>
        /// Reloads the current file with the chosen encoding. When no file name is known, it does
        /// nothing.
        /// </summary>
        public void ReloadFileWithEncoding(string encodingName, string dateFormat)
        {
            string fileName = spreadsheetControlGrid.Options.Save.CurrentFileName;

            if (!String.IsNullOrEmpty(fileName))
            {
                spreadsheetControlGrid.Options.Import.ThrowExceptionOnInvalidDocument = false;

                // An empty name or the "(auto)" item switches on auto-detection for both CSV and
                // text imports.
                if (String.IsNullOrEmpty(encodingName) || (encodingName.Contains("auto")))
                {
                    spreadsheetControlGrid.Options.Import.Csv.AutoDetectEncoding = true;
                    spreadsheetControlGrid.Options.Import.Txt.AutoDetectEncoding = true;
                }
                else
                {
                    spreadsheetControlGrid.Options.Import.Csv.AutoDetectEncoding = false;
                    // The CSV and text importers are both given the encoding that
                    // ImporterTools.GetEncoding returns for the selected name.
                    spreadsheetControlGrid.Options.Import.Csv.Encoding = dorvaRel.Imports.ImporterTools.GetEncoding(encodingName);

                    spreadsheetControlGrid.Options.Import.Txt.AutoDetectEncoding = false;
                    spreadsheetControlGrid.Options.Import.Txt.Encoding = dorvaRel.Imports.ImporterTools.GetEncoding(encodingName);
                }

                // This import raises BeforeImport, which reads the date-format editor again.
                spreadsheetControlGrid.LoadDocument(fileName);

                ResizeColumns();

                // Stored ranges refer to the document that was just replaced, so all mappings are
                // dropped. _lastSetArea is left unchanged.
                ClearAreas();

                MessageBox.Show(this, String.Format("Plik został przeładowany. Ustawienia obszarów danych zostały wyczyszczone."), "dorvaRel", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void ResizeColumns()
        {
            // Fits the width of every column from 0 up to the last used one.
            spreadsheetControlGrid.ActiveWorksheet.Columns.AutoFit(0, spreadsheetControlGrid.ActiveWorksheet.Columns.LastUsedIndex);
        }

        private void ClearFormatting()
        {
        }

        /// <summary>
        /// Returns the list built by the last ValidateData call.
        /// </summary>
        public List<TransactionBase> GetTransactionsData()
        {
            if (checkEditImportInReverseOrder.Checked)
            {
                // Reverses the stored list in place, so each call with the box checked flips the
                // order again until ValidateData rebuilds the list.
                _listTransactions.Reverse();
            }

            return _listTransactions;
        }

        private Worksheet ActiveWorksheet
        {
            get
            {
                return spreadsheetControlGrid.Document.Worksheets.ActiveWorksheet;
            }
        }

        /// <summary>
        /// Cell A1 (column 0, row 0). The code selects it wherever no stored range applies.
        /// </summary>
        private Range DefaultNULLRange
        {
            get
            {
                return  ActiveWorksheet.Range.FromLTRB(0, 0, 0, 0);

            }
        }


        /// <summary>
        /// Moves the sheet selection to the range stored for the newly picked field, or to A1 when
        /// none is stored or the stored value is null.
        /// </summary>
        private void comboBoxEditTransactionColumnName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxEditTransactionColumnName.SelectedIndex != -1)
            {
                if (_rangesForTransactionColumns.ContainsKey(comboBoxEditTransactionColumnName.SelectedIndex))
                {
                    spreadsheetControlGrid.Selection = _rangesForTransactionColumns[comboBoxEditTransactionColumnName.SelectedIndex] ?? DefaultNULLRange;
                }
                else
                {
                    spreadsheetControlGrid.Selection = DefaultNULLRange;
                }
            }
            else
            {
                spreadsheetControlGrid.Selection = DefaultNULLRange;
            }
        }

        /// <summary>
        /// Returns true only when the cell in row 0 of every used column starts with a Latin
        /// letter. An empty first-row cell, or one starting with a digit such as "123", gives
        /// false.
        /// </summary>
        private bool HasHeader()
        {
            for (int col = 0; col <= ActiveWorksheet.Columns.LastUsedIndex; col++)
            {
                // [a-z] with IgnoreCase matches ASCII letters only, so a heading that starts with
                // a letter such as "Ł" does not count.
                if (!Regex.Match((ActiveWorksheet.GetCellValue(col, 0).ToObject() ?? "").ToString(), "^[a-z]+", RegexOptions.IgnoreCase).Success )
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Selects a suggested data range in the column of the selected cell.
        /// </summary>
        private void simpleButtonPromptArea_Click(object sender, EventArgs e)
        {
            int leftColumn = ActiveWorksheet.SelectedCell.LeftColumnIndex;
            int topRow = 0;
            int bottomRow = 0;

            // After an area has been set, the suggestion copies its top and bottom rows, so it
            // matches the row count the set button will demand.
            if (_lastSetArea != null)
            {
                topRow = _lastSetArea.TopRowIndex;
                bottomRow = _lastSetArea.BottomRowIndex;
            }
            else
            {
                // With no earlier area, the range runs from row 0 to the last used row, or from
                // row 1 when row 0 looks like a header. For example, with a header and data down
                // to row index 120, it selects rows 1 to 120, which is 120 rows.
                if (HasHeader())
                {
                    topRow = 1;
                }

                bottomRow = ActiveWorksheet.Rows.LastUsedIndex;
            }

            ActiveWorksheet.Selection = ActiveWorksheet.Range.FromLTRB(leftColumn, topRow, leftColumn, bottomRow);
        }

        /// <summary>
        /// Stores the current selection as the range for the picked field, after checking its
        /// shape.
        /// </summary>
        private void simpleButtonSetArea_Click(object sender, EventArgs e)
        {
            if (comboBoxEditTransactionColumnName.SelectedIndex != -1)
            {
                Range selectedRange = spreadsheetControlGrid.Selection;
                // Only a single-column selection is accepted. Each field reads one cell per row
                // from LeftColumnIndex.
                if (selectedRange.ColumnCount == 1)
                {
                    int selectedRangeRows = selectedRange.BottomRowIndex - selectedRange.TopRowIndex + 1;

                    int? maxNeededRows = null;

                    // The required height is the largest height among the stored non-null ranges.
                    // The first stored range may have any height.
                    if (_rangesForTransactionColumns.Where(w => w.Value != null).Any())
                    {
                        maxNeededRows = _rangesForTransactionColumns.Where(w => w.Value != null).Max(m => m.Value.BottomRowIndex - m.Value.TopRowIndex + 1);
                    }

                    // Any later range must have exactly that height. For example, after B2:B121
                    // (120 rows), a range of 119 or 121 rows is rejected. Re-setting a field
                    // replaces its entry, but its old range still counts toward the required
                    // height.
                    if (!maxNeededRows.HasValue || selectedRangeRows == maxNeededRows)
                    {
                        // zakres obejmuje wszystkie potrzebne wiersze
                        _rangesForTransactionColumns[comboBoxEditTransactionColumnName.SelectedIndex] = selectedRange;

                        MessageBox.Show(this, String.Format("Ustawiono obszar danych '{0}' dla kolumny '{1}'.\r\nIlość wierszy: {2}", selectedRange.GetReferenceA1(),  comboBoxEditTransactionColumnName.Text, selectedRangeRows), "dorvaRel", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        // Updated only when a range is accepted.
                        _lastSetArea = selectedRange;
                    }
                    else
                    {
                        MessageBox.Show(this, String.Format("Zaznaczono zbyt mały obszar danych dla kolumny '{0}'.\r\nIlość wierszy: {1}\r\nWymagana ilość wierszy: {2}", comboBoxEditTransactionColumnName.Text, selectedRangeRows, maxNeededRows), "dorvaRel", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MessageBox.Show(this, "Zaznacz dokładnie jedną kolumną danych.", "dorvaRel", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                MessageBox.Show(this, "Wskaż kolumnę do importu.", "dorvaRel", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Drops every mapping and selects A1.
        /// </summary>
        private void ClearAreas()
        {
            _rangesForTransactionColumns.Clear();
            spreadsheetControlGrid.Selection = DefaultNULLRange;
        }

        /// <summary>
        /// Removes the mapping for the picked field. If it has none, or no field is picked, the
        /// selection is reset to A1 instead.
        /// </summary>
        private void simpleButtonClearArea_Click(object sender, EventArgs e)
        {
            if (comboBoxEditTransactionColumnName.SelectedIndex != -1)
            {
                if (_rangesForTransactionColumns.ContainsKey(comboBoxEditTransactionColumnName.SelectedIndex))
                {
                    _rangesForTransactionColumns.Remove(comboBoxEditTransactionColumnName.SelectedIndex);
                }
                else
                {
                    spreadsheetControlGrid.Selection = DefaultNULLRange;
                }
            }
            else
            {
                spreadsheetControlGrid.Selection = DefaultNULLRange;
            }
        }

        /// <summary>
        /// Converts a cell to text: empty and error cells give "", numbers are formatted, and other
        /// values are turned into strings and trimmed.
        /// </summary>
        private string GetCellAsString(CellValue cell, bool doubleToInteger = false)
        {
            if (cell.IsEmpty || cell.IsError)
            {
                return "";
            }
            else if (cell.IsNumeric)
            {
                // When doubleToInteger is set, a whole number is written with "F0" in the
                // invariant culture: all integer digits, no decimal separator and no group
                // separators, so 1234567.0 gives "1234567". Only the account-number field (key 8)
                // asks for this.
                if ((cell.NumericValue % 1 == 0) && doubleToInteger)
                {
                    return cell.NumericValue.ToString("F0", CultureInfo.InvariantCulture);
                }
                else
                {
                    // Fractions and whole numbers without the flag use the current culture, so
                    // 12.5 gives "12,5" under pl-PL.
                    return cell.NumericValue.ToString();
                }
            }
            else
            {
                return (cell.ToObject() ?? "").ToString().Trim();
            }

        }

        /// <summary>
        /// Converts a cell to a decimal. Empty and error cells give 0, numeric cells are converted
        /// directly, and text goes through the cleanup and parsing below.
        /// </summary>
        private decimal GetCellAsDecimal(CellValue cell)
        {
            decimal result = 0.0M;
            if (cell.IsEmpty || cell.IsError)
            {
                return result;
            }
            else if (cell.IsNumeric)
            {                
                return Convert.ToDecimal(cell.NumericValue);
            }
            else
            {
                string cellObjectAsString = (cell.ToObject() ?? "").ToString().Trim();
                
                // Removes any run of three ASCII letters, such as a currency code, so "-1234,56
                // PLN" becomes "-1234,56".
                cellObjectAsString = Regex.Replace(cellObjectAsString, "[a-zA-Z]{3}", "").Trim();
                // "ł" is not an ASCII letter, so the regex above misses "zł". Its spellings are
                // therefore removed one by one.
                cellObjectAsString = cellObjectAsString.Replace("zł", "").Trim();
                cellObjectAsString = cellObjectAsString.Replace("zl", "").Trim();
                cellObjectAsString = cellObjectAsString.Replace("ZŁ", "").Trim();
                cellObjectAsString = cellObjectAsString.Replace("ZL", "").Trim();

                cellObjectAsString = cellObjectAsString.RemoveSpaces();

                // The character three places from the end decides the culture. For "1.234,56" it
                // is ','.
                if (cellObjectAsString.Length > 3)
                {
                    // A ',' there means a Polish decimal comma. Dots are removed as thousands
                    // separators, so "1.234,56" becomes "1234,56" and parses as 1234.56.
                    if ( cellObjectAsString[cellObjectAsString.Length - 1 - 2] == ',' )
                    {
                        if (Decimal.TryParse(cellObjectAsString.Replace(".", ""), NumberStyles.Any, CultureInfo.GetCultureInfo("pl-PL").NumberFormat, out result))
                            return result;
                    }
                    else if ( cellObjectAsString[cellObjectAsString.Length - 1 - 2] == '.' )
                    {
                        // A '.' there means a decimal point in US style: "1,234.56" parses as
                        // 1234.56.
                        if (Decimal.TryParse(cellObjectAsString, NumberStyles.Any, CultureInfo.GetCultureInfo("en-US").NumberFormat, out result))
                            return result;
                    }
                    else
                    {
                        // Any other shape is parsed with the current culture.
                        if (Decimal.TryParse(cellObjectAsString, out result))
                            return result;
                    }
                }

                
                // Last attempt, and the only one for strings of three characters or fewer. On
                // failure, TryParse leaves result at 0, which is returned.
                Decimal.TryParse(cellObjectAsString, out result);

                return result;
            }

        }

        /// <summary>
        /// Converts a cell to a date. Empty and error cells give today, date cells give their date,
        /// and numeric cells are read as OLE Automation day serials.
        /// </summary>
        private DateTime GetCellAsDate(CellValue cell)
        {
            if (cell.IsEmpty || cell.IsError)
            {
                return DateTime.Today.Date;
            }
            else if (cell.IsDateTime)
            {
                // Keeps only the date part, dropping any time of day.
                return cell.DateTimeValue.Date;
            }
            else if (cell.IsNumeric)
            {
                try
                {
                    // A serial out of the supported range throws ArgumentException and falls
                    // through to the text parsing below. An in-range serial keeps its time
                    // fraction here; ValidateData applies .Date to the result.
                    return DateTime.FromOADate(cell.NumericValue);
                }
                catch (ArgumentException)
                {
                }
            }

            DateTime tmp = DateTime.Today.Date;
            string cellObjectAsString = (cell.ToObject() ?? "").ToString().Trim();
            // Only '.' is recognised as another separator. The fallback attempts below turn it
            // into '-', so dd.MM.yyyy text can match the dd-MM-yyyy pattern.
            string separator = "-";
            if (cellObjectAsString.Contains("."))
            {
                separator = ".";
            }

            // With no format entered, yyyy-MM-dd is tried first.
            string dateFormat = comboBoxEditDateFormat.Text;
            if (String.IsNullOrEmpty(dateFormat))
            {
                dateFormat = "yyyy-MM-dd";
            }
            if (!DateTime.TryParseExact(cellObjectAsString, dateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out tmp))
            {
                // The pl-PL culture makes MMM patterns accept Polish month abbreviations.
                if (!DateTime.TryParseExact(cellObjectAsString, dateFormat, CultureInfo.GetCultureInfo("pl-PL"), DateTimeStyles.None, out tmp))
                {
                    // Cuts the text to the length of the format, so a value with a trailing time
                    // part can still match the date pattern.
                    if (!DateTime.TryParseExact(cellObjectAsString.Length > dateFormat.Length ? cellObjectAsString.Remove(dateFormat.Length) : cellObjectAsString, dateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out tmp))
                    {
                        if (!DateTime.TryParseExact(cellObjectAsString.Length > dateFormat.Length ? cellObjectAsString.Remove(dateFormat.Length) : cellObjectAsString, dateFormat, CultureInfo.GetCultureInfo("pl-PL"), DateTimeStyles.None, out tmp))
                        {
                            // Fixed fallback patterns follow: yyyy-MM-dd and dd-MM-yyyy after
                            // separator normalisation, then the compact yyyyMMdd and ddMMyyyy.
                            if (!DateTime.TryParseExact(cellObjectAsString.Length > "yyyy-MM-dd".Length ? cellObjectAsString.Remove("yyyy-MM-dd".Length).Replace(separator, "-") : cellObjectAsString.Replace(separator, "-"), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out tmp))
                            {
                                if (!DateTime.TryParseExact(cellObjectAsString.Length > "dd-MM-yyyy".Length ? cellObjectAsString.Remove("dd-MM-yyyy".Length).Replace(separator, "-") : cellObjectAsString.Replace(separator, "-"), "dd-MM-yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out tmp))
                                {
                                    if (!DateTime.TryParseExact(cellObjectAsString.Length > "yyyyMMdd".Length ? cellObjectAsString.Remove("yyyyMMdd".Length) : cellObjectAsString, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out tmp))
                                    {
                                        DateTime.TryParseExact(cellObjectAsString.Length > "ddMMyyyy".Length ? cellObjectAsString.Remove("ddMMyyyy".Length) : cellObjectAsString, "ddMMyyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out tmp);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Each failed TryParseExact resets tmp, so when every attempt fails the result is
            // DateTime.MinValue rather than today.
            return tmp;
        }

        /// <summary>
        /// Rebuilds the transaction list from the stored ranges. Its return value is only the
        /// result of base.Validate(), so the mappings do not affect it.
        /// </summary>
        public bool ValidateData()
        {
            _listTransactions.Clear();

            bool result = base.Validate();

            int? maxNeededRows = null;

            if (_rangesForTransactionColumns.Where(w => w.Value != null).Any())
            {
                maxNeededRows = _rangesForTransactionColumns.Where(w => w.Value != null).Max(m => m.Value.BottomRowIndex - m.Value.TopRowIndex + 1);
            }

            if (maxNeededRows.HasValue)
            {
                // One transaction per row offset. Because the set button makes every stored range
                // the same height, i covers every range. For example, an amount range B2:B121
                // gives i from 0 to 119 and reads rows 2 to 121, producing 120 transactions. With
                // no ranges stored, the list stays empty.
                for (int i = 0; i < maxNeededRows.Value; i++)
                {
                    TransactionBase tr = new TransactionBase();

                    // Initialize Non-nullable values!!
                    tr.TransactionAmount = 0.0M;
                    // Fields without a mapping keep these values: 0 for amounts, "" for text and
                    // today for dates.
                    tr.TransactionBalance = 0.0M;
                    tr.TransactionDescription = "";
                    tr.TransactionGroupName = "";
                    tr.TransactionNote = "";
                    tr.TransactionPartnerAccountNo = "";
                    tr.TransactionPartnerName = "";
                    tr.TransactionPaymentDetails = "";
                    tr.TransactionRefNumber = "";
                    tr.TransactionStatusName = "";
                    tr.TransactionType = "";
                    tr.TransactionBookingDate = DateTime.Today;                    
                    tr.TransactionOperationDate = DateTime.Today;

                    // Each key reads the cell at the range's own column and top row plus i, on the
                    // worksheet the range belongs to.
                    if (_rangesForTransactionColumns.ContainsKey(0))
                    {
                        tr.TransactionRefNumber = GetCellAsString(_rangesForTransactionColumns[0].Worksheet.GetCellValue(_rangesForTransactionColumns[0].LeftColumnIndex, _rangesForTransactionColumns[0].TopRowIndex + i), false);
                    }
                    if (_rangesForTransactionColumns.ContainsKey(1))
                    {
                        tr.TransactionOperationDate = this.GetCellAsDate(_rangesForTransactionColumns[1].Worksheet.GetCellValue(_rangesForTransactionColumns[1].LeftColumnIndex, _rangesForTransactionColumns[1].TopRowIndex + i)).Date;
                    }
                    if (_rangesForTransactionColumns.ContainsKey(2))
                    {
                        tr.TransactionBookingDate = this.GetCellAsDate(_rangesForTransactionColumns[2].Worksheet.GetCellValue(_rangesForTransactionColumns[2].LeftColumnIndex, _rangesForTransactionColumns[2].TopRowIndex + i)).Date;
                    }
                    if (_rangesForTransactionColumns.ContainsKey(3))
                    {
                        tr.TransactionAmount = GetCellAsDecimal(_rangesForTransactionColumns[3].Worksheet.GetCellValue(_rangesForTransactionColumns[3].LeftColumnIndex, _rangesForTransactionColumns[3].TopRowIndex + i));
                    }
                    if (_rangesForTransactionColumns.ContainsKey(4))
                    {
                        tr.TransactionBalance = GetCellAsDecimal(_rangesForTransactionColumns[4].Worksheet.GetCellValue(_rangesForTransactionColumns[4].LeftColumnIndex, _rangesForTransactionColumns[4].TopRowIndex + i));
                    }
                    if (_rangesForTransactionColumns.ContainsKey(5))
                    {
                        tr.TransactionType = GetCellAsString(_rangesForTransactionColumns[5].Worksheet.GetCellValue(_rangesForTransactionColumns[5].LeftColumnIndex, _rangesForTransactionColumns[5].TopRowIndex + i), false);
                    }
                    if (_rangesForTransactionColumns.ContainsKey(6))
                    {
                        tr.TransactionDescription = GetCellAsString(_rangesForTransactionColumns[6].Worksheet.GetCellValue(_rangesForTransactionColumns[6].LeftColumnIndex, _rangesForTransactionColumns[6].TopRowIndex + i), false);
                    }
                    if (_rangesForTransactionColumns.ContainsKey(7))
                    {
                        tr.TransactionPartnerName = GetCellAsString(_rangesForTransactionColumns[7].Worksheet.GetCellValue(_rangesForTransactionColumns[7].LeftColumnIndex, _rangesForTransactionColumns[7].TopRowIndex + i), false);
                    }
                    if (_rangesForTransactionColumns.ContainsKey(8))
                    {
                        // The account number is read with doubleToInteger, so a numeric cell keeps
                        // all of its digits.
                        tr.TransactionPartnerAccountNo = GetCellAsString(_rangesForTransactionColumns[8].Worksheet.GetCellValue(_rangesForTransactionColumns[8].LeftColumnIndex, _rangesForTransactionColumns[8].TopRowIndex + i), true);
                    }
                    if (_rangesForTransactionColumns.ContainsKey(9))
                    {
                        tr.TransactionPaymentDetails = GetCellAsString(_rangesForTransactionColumns[9].Worksheet.GetCellValue(_rangesForTransactionColumns[9].LeftColumnIndex, _rangesForTransactionColumns[9].TopRowIndex + i), false);
                    }
                    if (_rangesForTransactionColumns.ContainsKey(10))
                    {
                        tr.TransactionNote = GetCellAsString(_rangesForTransactionColumns[10].Worksheet.GetCellValue(_rangesForTransactionColumns[10].LeftColumnIndex, _rangesForTransactionColumns[10].TopRowIndex + i), false);
                    }
                    if (_rangesForTransactionColumns.ContainsKey(11))
                    {
                        tr.TransactionGroupName = GetCellAsString(_rangesForTransactionColumns[11].Worksheet.GetCellValue(_rangesForTransactionColumns[11].LeftColumnIndex, _rangesForTransactionColumns[11].TopRowIndex + i), false);
                    }
                    if (_rangesForTransactionColumns.ContainsKey(12))
                    {
                        tr.TransactionStatusName = GetCellAsString(_rangesForTransactionColumns[12].Worksheet.GetCellValue(_rangesForTransactionColumns[12].LeftColumnIndex, _rangesForTransactionColumns[12].TopRowIndex + i), false);
                    }

                    // Rows whose mapped cells are all empty are still added.
                    _listTransactions.Add(tr);

                }
            }

            return result;
        }
    }
}
