// Stands in for DevExpress (DevExpress.Spreadsheet/XtraSpreadsheet and DevExpress.XtraRichEdit): a plain working replacement
// built on WinForms. The spreadsheet reads CSV/text (with the chosen encoding) and XLS/XLSX (NPOI) into cells shown in a
// DataGridView, with ranges and selection; the rich edit control shows the text of plain, RTF and DOCX documents.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;

namespace DevExpress.Spreadsheet
{
    public enum DocumentFormat { Undefined, Xlsx, Xls, Csv, Text, Xlsm, OpenXml }
    public enum CellValueType { None, Numeric, Text, Boolean, DateTime, Error }

    /// <summary>The value of a cell: a number, text, date, boolean or nothing.</summary>
    public class CellValue
    {
        readonly object value;
        public CellValue(object value) { this.value = value is DBNull ? null : value; }
        public static readonly CellValue Empty = new CellValue(null);
        public bool IsEmpty { get { return value == null || (value is string s && s.Length == 0); } }
        public bool IsNumeric { get { return value is double || value is decimal || value is int || value is long; } }
        public bool IsText { get { return value is string; } }
        public bool IsDateTime { get { return value is DateTime; } }
        public bool IsBoolean { get { return value is bool; } }
        /// <summary>
        /// Always false in this stub, so a cell never reports an error (NPOI error cells load as
        /// empty); DevExpress returns true for a cell holding an error value.
        /// </summary>
        public bool IsError { get { return false; } }
        public double NumericValue { get { return IsNumeric ? Convert.ToDouble(value) : 0d; } }
        public string TextValue { get { return value as string; } }
        public DateTime DateTimeValue { get { return value is DateTime d ? d : (IsNumeric ? DateTime.FromOADate(NumericValue) : DateTime.MinValue); } }
        public bool BooleanValue { get { return value is bool b && b; } }
        public CellValueType Type { get { return IsEmpty ? CellValueType.None : IsNumeric ? CellValueType.Numeric : IsDateTime ? CellValueType.DateTime : IsBoolean ? CellValueType.Boolean : CellValueType.Text; } }
        public object ToObject() { return value; }
        public override string ToString() { return value is double d ? d.ToString(System.Globalization.CultureInfo.CurrentCulture) : Convert.ToString(value); }
    }

    /// <summary>A rectangle of cells of a worksheet.</summary>
    public class Range
    {
        internal Range(Worksheet sheet, int left, int top, int right, int bottom) { Worksheet = sheet; LeftColumnIndex = left; TopRowIndex = top; RightColumnIndex = right; BottomRowIndex = bottom; }
        public Worksheet Worksheet { get; }
        public int LeftColumnIndex { get; }
        public int TopRowIndex { get; }
        public int RightColumnIndex { get; }
        public int BottomRowIndex { get; }
        public int ColumnCount { get { return RightColumnIndex - LeftColumnIndex + 1; } }
        public int RowCount { get { return BottomRowIndex - TopRowIndex + 1; } }
        public CellValue Value { get { return Worksheet.GetCellValue(LeftColumnIndex, TopRowIndex); } }
        static string ColumnName(int index) { string s = string.Empty; index++; while (index > 0) { int m = (index - 1) % 26; s = (char)('A' + m) + s; index = (index - 1) / 26; } return s; }
        public string GetReferenceA1()
        {
            string a = ColumnName(LeftColumnIndex) + (TopRowIndex + 1);
            return ColumnCount == 1 && RowCount == 1 ? a : a + ":" + ColumnName(RightColumnIndex) + (BottomRowIndex + 1);
        }
    }
    public class RangeFactory
    {
        readonly Worksheet sheet;
        internal RangeFactory(Worksheet sheet) { this.sheet = sheet; }
        public Range FromLTRB(int left, int top, int right, int bottom) { return new Range(sheet, Math.Min(left, right), Math.Min(top, bottom), Math.Max(left, right), Math.Max(top, bottom)); }
    }
    public class ColumnCollection
    {
        readonly Worksheet sheet;
        internal ColumnCollection(Worksheet sheet) { this.sheet = sheet; }
        public int LastUsedIndex { get { return sheet.Cells.Count == 0 ? 0 : Math.Max(0, sheet.Cells.Max(r => r.Count) - 1); } }
        /// <summary>
        /// Ignores first and last and fits every grid column to its displayed cells, and does
        /// nothing for a workbook without an owning control; DevExpress fits only the columns from
        /// first to last.
        /// </summary>
        public void AutoFit(int first, int last) { sheet.Workbook?.Owner?.AutoFitColumns(); }
    }
    public class RowCollection
    {
        readonly Worksheet sheet;
        internal RowCollection(Worksheet sheet) { this.sheet = sheet; }
        public int LastUsedIndex { get { return Math.Max(0, sheet.Cells.Count - 1); } }
    }

    /// <summary>A sheet of cells.</summary>
    public class Worksheet
    {
        internal readonly List<List<object>> Cells = new List<List<object>>();
        internal Worksheet(IWorkbook workbook, string name) { Workbook = workbook; Name = name; Range = new RangeFactory(this); Columns = new ColumnCollection(this); Rows = new RowCollection(this); }
        internal IWorkbook Workbook { get; }
        public string Name { get; set; }
        public RangeFactory Range { get; }
        public ColumnCollection Columns { get; }
        public RowCollection Rows { get; }
        public CellValue GetCellValue(int column, int row)
        {
            if (row < 0 || row >= Cells.Count || column < 0 || column >= Cells[row].Count) return CellValue.Empty;
            return new CellValue(Cells[row][column]);
        }
        internal void SetCell(int column, int row, object value)
        {
            while (Cells.Count <= row) Cells.Add(new List<object>());
            var r = Cells[row];
            while (r.Count <= column) r.Add(null);
            r[column] = value;
        }
        Range selection;
        public Range Selection { get { return Workbook?.Owner != null ? Workbook.Owner.Selection : selection ?? Range.FromLTRB(0, 0, 0, 0); } set { if (Workbook?.Owner != null) Workbook.Owner.Selection = value; else selection = value; } }
        public Range SelectedCell { get { var s = Selection; return Range.FromLTRB(s.LeftColumnIndex, s.TopRowIndex, s.LeftColumnIndex, s.TopRowIndex); } }
    }
    public class WorksheetCollection : List<Worksheet>
    {
        public Worksheet ActiveWorksheet { get; set; }
        public Worksheet this[string name] { get { return Find(w => w.Name == name); } }
    }

    /// <summary>A workbook of sheets.</summary>
    public class IWorkbook
    {
        internal IWorkbook(DevExpress.XtraSpreadsheet.SpreadsheetControl owner) { Owner = owner; }
        internal DevExpress.XtraSpreadsheet.SpreadsheetControl Owner { get; }
        public WorksheetCollection Worksheets { get; } = new WorksheetCollection();
        internal Worksheet AddSheet(string name) { var w = new Worksheet(this, name); Worksheets.Add(w); if (Worksheets.ActiveWorksheet == null) Worksheets.ActiveWorksheet = w; return w; }
    }

    public enum CsvValueTypeDetectMode { Default, Simple, DisableAll }
    public class DocumentImporterOptions
    {
        public Encoding Encoding { get; set; }
        public bool AutoDetectEncoding { get; set; } = true;
        public char Delimiter { get; set; }
        public CsvValueTypeDetectMode ValueTypeDetectMode { get; set; }
        public System.Globalization.CultureInfo Culture { get; set; }
    }
    public class CsvDocumentImporterOptions : DocumentImporterOptions { }
    public class TxtDocumentImporterOptions : DocumentImporterOptions { }

    public delegate void BeforeImportEventHandler(object sender, SpreadsheetBeforeImportEventArgs e);
    public class SpreadsheetBeforeImportEventArgs : EventArgs
    {
        public SpreadsheetBeforeImportEventArgs(DocumentFormat format, DocumentImporterOptions options) { DocumentFormat = format; Options = options; }
        public DocumentFormat DocumentFormat { get; }
        public DocumentImporterOptions Options { get; }
    }
}

namespace DevExpress.XtraSpreadsheet
{
    using DevExpress.Spreadsheet;

    public class SpreadsheetImportOptions
    {
        public CsvDocumentImporterOptions Csv { get; } = new CsvDocumentImporterOptions();
        public TxtDocumentImporterOptions Txt { get; } = new TxtDocumentImporterOptions();
        public bool ThrowExceptionOnInvalidDocument { get; set; } = true;
    }
    public class SpreadsheetSaveOptions
    {
        public DocumentFormat CurrentFormat { get; set; }
        public string CurrentFileName { get; set; }
    }
    public class SpreadsheetControlOptions
    {
        public SpreadsheetImportOptions Import { get; } = new SpreadsheetImportOptions();
        public SpreadsheetSaveOptions Save { get; } = new SpreadsheetSaveOptions();
    }

    /// <summary>Shows the cells of a workbook; a range of one column can be selected.</summary>
    public class SpreadsheetControl : Control
    {
        readonly DataGridView grid = new DataGridView
        {
            Dock = DockStyle.Fill, VirtualMode = true, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            SelectionMode = DataGridViewSelectionMode.CellSelect, RowHeadersWidth = 50, AutoGenerateColumns = false,
        };
        public SpreadsheetControl()
        {
            Document = new IWorkbook(this);
            Document.AddSheet("Arkusz1");
            Controls.Add(grid);
            grid.CellValueNeeded += (s, e) => { var v = ActiveWorksheet.GetCellValue(e.ColumnIndex, e.RowIndex); e.Value = v.IsDateTime ? v.DateTimeValue.ToShortDateString() : v.ToString(); };
            grid.RowPostPaint += (s, e) => TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), grid.Font, new Rectangle(e.RowBounds.X, e.RowBounds.Y, grid.RowHeadersWidth, e.RowBounds.Height), SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
            grid.SelectionChanged += (s, e) => SelectionChanged?.Invoke(this, EventArgs.Empty);
            Refill();
        }
        public IWorkbook Document { get; private set; }
        public Worksheet ActiveWorksheet { get { return Document.Worksheets.ActiveWorksheet; } }
        public SpreadsheetControlOptions Options { get; } = new SpreadsheetControlOptions();
        /// <summary>
        /// Only stored: the grid is always read-only whatever this holds, whereas in DevExpress
        /// this flag decides whether cells can be edited.
        /// </summary>
        public bool ReadOnly { get; set; }
        public event BeforeImportEventHandler BeforeImport;
        public event EventHandler DocumentLoaded;
        public event EventHandler SelectionChanged;
        /// <summary>The selected cells as a range (their bounding rectangle).</summary>
        public Range Selection
        {
            get
            {
                var cells = grid.SelectedCells.Cast<DataGridViewCell>().ToList();
                if (cells.Count == 0) return ActiveWorksheet.Range.FromLTRB(0, 0, 0, 0);
                return ActiveWorksheet.Range.FromLTRB(cells.Min(c => c.ColumnIndex), cells.Min(c => c.RowIndex), cells.Max(c => c.ColumnIndex), cells.Max(c => c.RowIndex));
            }
            set
            {
                grid.ClearSelection();
                if (value == null || grid.RowCount == 0 || grid.ColumnCount == 0) return;
                for (int r = value.TopRowIndex; r <= value.BottomRowIndex && r < grid.RowCount; r++)
                    for (int c = value.LeftColumnIndex; c <= value.RightColumnIndex && c < grid.ColumnCount; c++) grid[c, r].Selected = true;
                if (value.TopRowIndex < grid.RowCount && value.LeftColumnIndex < grid.ColumnCount) grid.FirstDisplayedScrollingRowIndex = Math.Max(0, value.TopRowIndex);
            }
        }
        /// <summary>Asks for a file and loads it.</summary>
        public void LoadDocument()
        {
            using (var dlg = new OpenFileDialog { Filter = "Arkusze i pliki tekstowe (*.xlsx;*.xls;*.csv;*.txt)|*.xlsx;*.xls;*.csv;*.txt|Wszystkie pliki (*.*)|*.*" })
                if (dlg.ShowDialog(FindForm()) == DialogResult.OK) LoadDocument(dlg.FileName);
        }
        public void LoadDocument(string fileName)
        {
            Options.Save.CurrentFileName = fileName;
            using (var s = File.OpenRead(fileName)) LoadDocument(s, FormatOf(fileName));
        }
        public void LoadDocument(string fileName, DocumentFormat format) { Options.Save.CurrentFileName = fileName; using (var s = File.OpenRead(fileName)) LoadDocument(s, format); }
        static DocumentFormat FormatOf(string fileName)
        {
            switch (Path.GetExtension(fileName ?? string.Empty).ToLowerInvariant())
            {
                case ".xlsx": case ".xlsm": return DocumentFormat.Xlsx;
                case ".xls": return DocumentFormat.Xls;
                case ".csv": return DocumentFormat.Csv;
                default: return DocumentFormat.Text;
            }
        }
        public void LoadDocument(Stream stream, DocumentFormat format)
        {
            var options = format == DocumentFormat.Csv ? (DocumentImporterOptions)Options.Import.Csv : Options.Import.Txt;
            BeforeImport?.Invoke(this, new SpreadsheetBeforeImportEventArgs(format, options));
            var book = new IWorkbook(this);
            try
            {
                if (format == DocumentFormat.Xlsx || format == DocumentFormat.Xls || format == DocumentFormat.Xlsm)
                {
                    var wb = NPOI.SS.UserModel.WorkbookFactory.Create(stream);
                    for (int i = 0; i < wb.NumberOfSheets; i++)
                    {
                        var src = wb.GetSheetAt(i);
                        var sheet = book.AddSheet(src.SheetName);
                        for (int r = src.FirstRowNum; r <= src.LastRowNum; r++)
                        {
                            var row = src.GetRow(r);
                            if (row == null) continue;
                            for (int c = 0; c < row.LastCellNum; c++) { var cell = row.GetCell(c); if (cell != null) sheet.SetCell(c, r, ReadCell(cell, cell.CellType)); }
                        }
                    }
                }
                else ReadText(book.AddSheet("Arkusz1"), stream, options, format);
            }
            catch (Exception) when (!Options.Import.ThrowExceptionOnInvalidDocument) { if (book.Worksheets.Count == 0) book.AddSheet("Arkusz1"); }
            Options.Save.CurrentFormat = format;
            Document = book;
            Refill();
            DocumentLoaded?.Invoke(this, EventArgs.Empty);
        }
        static object ReadCell(NPOI.SS.UserModel.ICell cell, NPOI.SS.UserModel.CellType type)
        {
            switch (type)
            {
                case NPOI.SS.UserModel.CellType.Numeric: return NPOI.SS.UserModel.DateUtil.IsCellDateFormatted(cell) ? (object)cell.DateCellValue : cell.NumericCellValue;
                case NPOI.SS.UserModel.CellType.Boolean: return cell.BooleanCellValue;
                case NPOI.SS.UserModel.CellType.Formula: return ReadCell(cell, cell.CachedFormulaResultType);
                case NPOI.SS.UserModel.CellType.String: return cell.StringCellValue;
                default: return null;
            }
        }
        static void ReadText(Worksheet sheet, Stream stream, DocumentImporterOptions options, DocumentFormat format)
        {
            var encoding = options.AutoDetectEncoding || options.Encoding == null ? Encoding.UTF8 : options.Encoding;
            string text;
            using (var reader = new StreamReader(stream, encoding, options.AutoDetectEncoding)) text = reader.ReadToEnd();
            var lines = text.Replace("\r\n", "\n").Split('\n');
            char delimiter = options.Delimiter != '\0' ? options.Delimiter : Detect(lines, format);
            // Numbers and dates below are parsed with the current culture, and the options'
            // Culture is never read; DevExpress parses imported text with the culture set in the
            // importer options.
            bool detect = options.ValueTypeDetectMode != CsvValueTypeDetectMode.DisableAll;
            for (int r = 0; r < lines.Length; r++)
            {
                if (r == lines.Length - 1 && lines[r].Length == 0) break;
                var fields = Split(lines[r], delimiter);
                for (int c = 0; c < fields.Count; c++)
                {
                    string f = fields[c];
                    object v = f;
                    if (detect && f.Length > 0)
                    {
                        if (double.TryParse(f, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.CurrentCulture, out double d) && !f.StartsWith("0") || f == "0") v = d;
                        else if (DateTime.TryParse(f, System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, out DateTime dt) && f.Length >= 8) v = dt;
                    }
                    sheet.SetCell(c, r, v);
                }
            }
        }
        static char Detect(string[] lines, DocumentFormat format)
        {
            string first = lines.FirstOrDefault(l => l.Length > 0) ?? string.Empty;
            foreach (var c in new[] { ';', '\t', ',', '|' }) if (first.IndexOf(c) >= 0) return c;
            return format == DocumentFormat.Csv ? ',' : '\t';
        }
        static List<string> Split(string line, char delimiter)
        {
            var result = new List<string>(); var sb = new StringBuilder(); bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char ch = line[i];
                if (ch == '"') { if (quoted && i + 1 < line.Length && line[i + 1] == '"') { sb.Append('"'); i++; } else quoted = !quoted; }
                else if (ch == delimiter && !quoted) { result.Add(sb.ToString()); sb.Clear(); }
                else sb.Append(ch);
            }
            result.Add(sb.ToString());
            return result;
        }
        void Refill()
        {
            var sheet = ActiveWorksheet;
            int cols = Math.Max(1, sheet.Cells.Count == 0 ? 1 : sheet.Cells.Max(r => r.Count));
            grid.RowCount = 0;
            grid.Columns.Clear();
            for (int c = 0; c < cols; c++) grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = sheet.Range.FromLTRB(c, 0, c, 0).GetReferenceA1().TrimEnd('1'), SortMode = DataGridViewColumnSortMode.NotSortable });
            grid.RowCount = Math.Max(1, sheet.Cells.Count);
        }
        internal void AutoFitColumns() { grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells); }
    }
}


namespace DevExpress.XtraRichEdit
{
    public enum DocumentFormat { Undefined, PlainText, Rtf, Html, OpenXml, Doc, OpenDocument, Mht, WordML, ePub }
    public enum RichEditViewType { Simple, Draft, PrintLayout }
    public enum DocumentCapability { Default, Disabled, Enabled, Hidden }

    /// <summary>Reads and writes the text of documents (plain text, RTF, DOCX paragraphs).</summary>
    internal static class DocumentText
    {
        /// <summary>
        /// Only OpenXml and Rtf are converted; HTML, Doc and every other format fall to the default
        /// branch and come back as their raw bytes read as UTF-8 text, unlike DevExpress, which
        /// converts each supported format to document content.
        /// </summary>
        public static string Read(Stream stream, DocumentFormat format)
        {
            switch (format)
            {
                case DocumentFormat.OpenXml:
                    using (var zip = new ZipArchive(stream, ZipArchiveMode.Read, true))
                    {
                        var entry = zip.GetEntry("word/document.xml");
                        if (entry == null) return string.Empty;
                        using (var s = entry.Open())
                        {
                            XNamespace w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
                            var doc = XDocument.Load(s);
                            return string.Join(Environment.NewLine, doc.Descendants(w + "p").Select(p => string.Concat(p.Descendants().Where(e => e.Name == w + "t" || e.Name == w + "tab" || e.Name == w + "br")
                                .Select(e => e.Name == w + "t" ? e.Value : e.Name == w + "tab" ? "\t" : Environment.NewLine))));
                        }
                    }
                case DocumentFormat.Rtf:
                    using (var box = new RichTextBox()) { using (var r = new StreamReader(stream, Encoding.Default)) box.Rtf = r.ReadToEnd(); return box.Text; }
                default:
                    using (var r = new StreamReader(stream, Encoding.UTF8, true)) return r.ReadToEnd();
            }
        }
        public static void Write(Stream stream, string text, DocumentFormat format)
        {
            if (format == DocumentFormat.OpenXml)
            {
                using (var zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
                {
                    void Add(string name, string content) { var e = zip.CreateEntry(name); using (var w = new StreamWriter(e.Open(), new UTF8Encoding(false))) w.Write(content); }
                    Add("[Content_Types].xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/word/document.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml\"/></Types>");
                    Add("_rels/.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"word/document.xml\"/></Relationships>");
                    XNamespace w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
                    var body = new XElement(w + "body", (text ?? string.Empty).Replace("\r\n", "\n").Split('\n').Select(l => new XElement(w + "p", new XElement(w + "r", new XElement(w + "t", new XAttribute(XNamespace.Xml + "space", "preserve"), l)))));
                    Add("word/document.xml", new XDocument(new XElement(w + "document", new XAttribute(XNamespace.Xmlns + "w", w), body)).ToString());
                }
            }
            else { var bytes = Encoding.UTF8.GetBytes(text ?? string.Empty); stream.Write(bytes, 0, bytes.Length); }
        }
    }

    /// <summary>
    /// ShowPopupMenu is only stored and changes nothing in this stub; in DevExpress it controls the
    /// control's context menu.
    /// </summary>
    public class RichEditBehaviorOptions { public DocumentCapability ShowPopupMenu { get; set; } }
    public class RichEditControlOptions { public RichEditBehaviorOptions Behavior { get; } = new RichEditBehaviorOptions(); }
    public class DocumentLayout
    {
        public event EventHandler DocumentFormatted;
        internal void RaiseFormatted(object sender) { DocumentFormatted?.Invoke(sender, EventArgs.Empty); }
    }

    /// <summary>Shows a document's text in a RichTextBox.</summary>
    public class RichEditControl : Control
    {
        readonly RichTextBox box = new RichTextBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None, DetectUrls = true };
        readonly DevExpress.XtraEditors.VScrollBar scroll = new DevExpress.XtraEditors.VScrollBar { Dock = DockStyle.Right, Visible = false };
        int updateLock;
        public RichEditControl()
        {
            Controls.Add(box);
            Controls.Add(scroll);
            Document = new DevExpress.XtraRichEdit.API.Native.Document(box);
        }
        public DevExpress.XtraRichEdit.API.Native.Document Document { get; }
        public DocumentLayout DocumentLayout { get; } = new DocumentLayout();
        public RichEditControlOptions Options { get; } = new RichEditControlOptions();
        /// <summary>
        /// ActiveViewType and ShowCaretInReadOnly are only stored and change nothing in the
        /// RichTextBox, unlike DevExpress, where they switch the view and the caret shown in
        /// read-only mode.
        /// </summary>
        public RichEditViewType ActiveViewType { get; set; }
        public bool ReadOnly { get { return box.ReadOnly; } set { box.ReadOnly = value; } }
        public bool ShowCaretInReadOnly { get; set; } = true;
        public override string Text { get { return box.Text; } set { box.Text = value; } }
        public string RtfText { get { return box.Rtf; } set { box.Rtf = value; } }
        long verticalScrollValue;
        /// <summary>How far (in pixels) the text is scrolled down; setting it scrolls the line at that height to the top.</summary>
        public long VerticalScrollValue
        {
            get { return box.IsHandleCreated && box.TextLength > 0 ? Math.Max(0, -box.GetPositionFromCharIndex(0).Y) : verticalScrollValue; }
            set
            {
                verticalScrollValue = Math.Max(0, value);
                if (!box.IsHandleCreated || box.TextLength == 0) return;
                int index = box.GetCharIndexFromPosition(new Point(0, (int)Math.Min(int.MaxValue, verticalScrollValue + box.GetPositionFromCharIndex(0).Y)));
                box.SelectionStart = box.TextLength; box.ScrollToCaret();
                box.SelectionStart = index; box.ScrollToCaret();
            }
        }
        public bool IsUpdateLocked { get { return updateLock > 0; } }
        /// <summary>
        /// BeginUpdate and EndUpdate only count calls and never suspend drawing or layout;
        /// DevExpress holds back redrawing until the matching EndUpdate.
        /// </summary>
        public void BeginUpdate() { updateLock++; }
        public void EndUpdate() { if (updateLock > 0) updateLock--; }
        public void LoadDocument(string fileName, DocumentFormat format) { using (var s = File.OpenRead(fileName)) LoadDocument(s, format); }
        public void LoadDocument(string fileName) { LoadDocument(fileName, Path.GetExtension(fileName).ToLowerInvariant() == ".docx" ? DocumentFormat.OpenXml : Path.GetExtension(fileName).ToLowerInvariant() == ".rtf" ? DocumentFormat.Rtf : DocumentFormat.PlainText); }
        public void LoadDocument(Stream stream, DocumentFormat format)
        {
            if (format == DocumentFormat.Rtf) { using (var r = new StreamReader(stream, Encoding.Default)) { try { box.Rtf = r.ReadToEnd(); } catch (ArgumentException) { box.Text = string.Empty; } } }
            else box.Text = DocumentText.Read(stream, format);
            if (IsHandleCreated) BeginInvoke((Action)(() => DocumentLayout.RaiseFormatted(this))); else DocumentLayout.RaiseFormatted(this);
        }
        /// <summary>
        /// Saves only the plain text: OpenXml gives a minimal DOCX with one paragraph per line, and
        /// any other format, RTF and HTML included, is written as UTF-8 text; DevExpress writes the
        /// requested format with its formatting.
        /// </summary>
        public void SaveDocument(Stream stream, DocumentFormat format) { DocumentText.Write(stream, box.Text, format); }
    }

    /// <summary>A document without a window.</summary>
    public class RichEditDocumentServer : IDisposable
    {
        readonly RichTextBox box = new RichTextBox();
        public RichEditDocumentServer() { Document = new DevExpress.XtraRichEdit.API.Native.Document(box); }
        public DevExpress.XtraRichEdit.API.Native.Document Document { get; }
        public string Text { get { return box.Text; } set { box.Text = value; } }
        public void LoadDocument(Stream stream, DocumentFormat format) { box.Text = DocumentText.Read(stream, format); }
        public void LoadDocument(string fileName, DocumentFormat format) { using (var s = File.OpenRead(fileName)) LoadDocument(s, format); }
        public void SaveDocument(Stream stream, DocumentFormat format) { DocumentText.Write(stream, box.Text, format); }
        public void Dispose() { box.Dispose(); }
    }
}

namespace DevExpress.XtraRichEdit.API.Native
{
    /// <summary>The text of a rich edit document.</summary>
    public class Document
    {
        readonly RichTextBox box;
        internal Document(RichTextBox box) { this.box = box; }
        public string Text { get { return box.Text; } }
        public void AppendText(string text) { box.AppendText(text); }
        public void AppendSingleLineText(string text) { box.AppendText((box.TextLength > 0 ? Environment.NewLine : string.Empty) + text); }
        public void AppendDocumentContent(Stream stream, DevExpress.XtraRichEdit.DocumentFormat format) { AppendSingleLineText(DevExpress.XtraRichEdit.DocumentText.Read(stream, format)); }
        /// <summary>
        /// Both bodies are empty in this stub; DevExpress groups the changes made between
        /// BeginUpdate and EndUpdate into one update.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { }
    }
}

