// Stands in for DevExpress (DevExpress.XtraNavBar, the PDF viewer, the report document viewer and designer, the filter control):
// a plain working replacement built on WinForms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevExpress.XtraNavBar
{
    public enum NavBarGroupStyle { Default, SmallIconsText, LargeIconsText, SmallIconsList, LargeIconsList, ControlContainer }
    public enum NavBarViewKind { Default, ExplorerBar, SideBar, NavigationPane, Skin }

    public delegate void NavBarGroupEventHandler(object sender, NavBarGroupEventArgs e);
    public class NavBarGroupEventArgs : EventArgs
    {
        public NavBarGroupEventArgs(NavBarGroup group) { Group = group; }
        public NavBarGroup Group { get; }
    }

    public class NavBarItem : Component
    {
        public string Caption { get; set; }
        public string Name { get; set; }
        public bool Visible { get; set; } = true;
    }

    /// <summary>A group: a header button and, when active, its container of controls.</summary>
    public class NavBarGroup : Component
    {
        bool visible = true;
        public NavBarGroup() { ControlContainer = new NavBarGroupControlContainer(); }
        public string Caption { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Expanded is read only in EndInit, to choose the first active group; changing it later
        /// does nothing in this stub, while the real group expands or collapses when it is set.
        /// </summary>
        public bool Expanded { get; set; }
        public NavBarGroupStyle GroupStyle { get; set; }
        public NavBarGroupControlContainer ControlContainer { get; }
        public bool Visible { get { return visible; } set { visible = value; NavBar?.LayoutGroups(); } }
        internal NavBarControl NavBar { get; set; }
    }
    public class NavBarGroupControlContainer : Panel { public NavBarGroupControlContainer() { AutoScroll = true; } }

    public class NavPaneOptions
    {
        public int ExpandedWidth { get; set; }
        public bool ShowOverflowPanel { get; set; } = true;
    }

    /// <summary>Shows the active group's controls under a header button per group; a click on a header makes it active.</summary>
    public class NavBarControl : Control, ISupportInitialize
    {
        readonly List<Button> headers = new List<Button>();
        NavBarGroup active;
        public NavBarControl() { Groups = new NavBarGroupCollection(this); }
        public NavBarGroupCollection Groups { get; }
        /// <summary>
        /// Items are kept but never shown here; the real control draws them as links inside their
        /// groups.
        /// </summary>
        public List<NavBarItem> Items { get; } = new List<NavBarItem>();
        public NavPaneOptions OptionsNavPane { get; } = new NavPaneOptions();
        /// <summary>
        /// PaintStyleKind, StoreDefaultPaintStyleName, OptionsNavPane and ContentButtonHint are
        /// stored and never read, so every view kind looks the same: header buttons with the active
        /// group's container between them. In the real control the paint style changes how groups
        /// are drawn.
        /// </summary>
        public NavBarViewKind PaintStyleKind { get; set; }
        public bool StoreDefaultPaintStyleName { get; set; }
        public string ContentButtonHint { get; set; }
        public event NavBarGroupEventHandler ActiveGroupChanged;
        public NavBarGroup ActiveGroup
        {
            get { return active; }
            set { if (active == value) return; active = value; LayoutGroups(); ActiveGroupChanged?.Invoke(this, new NavBarGroupEventArgs(value)); }
        }
        internal void LayoutGroups()
        {
            foreach (var h in headers) { Controls.Remove(h); h.Dispose(); }
            headers.Clear();
            foreach (var g in Groups)
            {
                if (!Controls.Contains(g.ControlContainer)) Controls.Add(g.ControlContainer);
                g.ControlContainer.Visible = g.Visible && g == active;
                if (!g.Visible) continue;
                var b = new Button { Text = g.Caption, Tag = g, FlatStyle = FlatStyle.Flat, TextAlign = ContentAlignment.MiddleLeft, Height = 28, Font = new Font(Font, FontStyle.Bold) };
                var group = g;
                b.Click += (s, e) => ActiveGroup = group;
                headers.Add(b);
                Controls.Add(b);
            }
            PerformLayout();
        }
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int y = 0, bottomHeaders = 0;
            bool afterActive = false;
            foreach (var b in headers) if (afterActive) bottomHeaders += b.Height; else if (b.Tag == active) afterActive = true;
            afterActive = false;
            foreach (var b in headers)
            {
                var g = (NavBarGroup)b.Tag;
                if (afterActive) { b.SetBounds(0, ClientSize.Height - bottomHeaders, ClientSize.Width, b.Height); bottomHeaders -= b.Height; continue; }
                b.SetBounds(0, y, ClientSize.Width, b.Height); y += b.Height;
                if (g == active) { g.ControlContainer.SetBounds(0, y, ClientSize.Width, Math.Max(0, ClientSize.Height - y - HeadersBelow(g))); afterActive = true; }
            }
        }
        int HeadersBelow(NavBarGroup g) { int i = headers.FindIndex(b => b.Tag == g); return headers.Skip(i + 1).Sum(b => b.Height); }
        /// <summary>
        /// BeginInit does nothing in this stub, so each Groups.Add still lays the control out at
        /// once, unlike the real control, which holds updates until EndInit. EndInit picks the
        /// first Expanded group when no group is active, or the first group if none is Expanded,
        /// and then lays out again.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { if (active == null) active = Groups.FirstOrDefault(g => g.Expanded) ?? Groups.FirstOrDefault(); LayoutGroups(); }
    }
    public class NavBarGroupCollection : List<NavBarGroup>
    {
        readonly NavBarControl owner;
        internal NavBarGroupCollection(NavBarControl owner) { this.owner = owner; }
        public new void Add(NavBarGroup g) { g.NavBar = owner; base.Add(g); owner.LayoutGroups(); }
        public new void AddRange(IEnumerable<NavBarGroup> groups) { foreach (var g in groups) { g.NavBar = owner; base.Add(g); } owner.LayoutGroups(); }
    }
}

namespace DevExpress.XtraPdfViewer
{
    /// <summary>Keeps a PDF document and offers to open it in the system's viewer.</summary>
    public class PdfViewer : Control
    {
        readonly Label info = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
        readonly Button open = new Button { Dock = DockStyle.Bottom, Height = 30, Text = "Otwórz w domyślnej przeglądarce PDF", Enabled = false };
        byte[] document;
        public PdfViewer()
        {
            Controls.Add(info); Controls.Add(open);
            open.Click += (s, e) =>
            {
                if (document == null) return;
                string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdf");
                File.WriteAllBytes(path, document);
                try { System.Diagnostics.Process.Start(path); } catch (Exception ex) { MessageBox.Show(ex.Message); }
            };
        }
        public byte[] DocumentBytes { get { return document; } }
        /// <summary>
        /// ReadOnly is stored and never read in this stub.
        /// </summary>
        public bool ReadOnly { get; set; }
        /// <summary>
        /// Only the bytes are kept and their count shown; no page is drawn, unlike the real viewer,
        /// which renders the document. Each click on the button writes the bytes to a new file in
        /// the temp folder and hands that file to the system's PDF program.
        /// </summary>
        public void LoadDocument(Stream stream)
        {
            using (var ms = new MemoryStream()) { stream.CopyTo(ms); document = ms.ToArray(); }
            info.Text = string.Format("Dokument PDF ({0:N0} bajtów)", document.Length);
            open.Enabled = true;
        }
        public void LoadDocument(string path) { using (var s = File.OpenRead(path)) LoadDocument(s); }
        public void CloseDocument() { document = null; info.Text = string.Empty; open.Enabled = false; }
    }
}

namespace DevExpress.XtraPrinting.Preview
{
    /// <summary>Shows the text of a report's document (a panel: Mono lays a plain control's filling child out only once).</summary>
    public class DocumentViewer : Panel
    {
        /// <summary>
        /// The report is shown as its lines of plain text in a monospaced box, not as rendered
        /// pages as in the real viewer.
        /// </summary>
        readonly TextBox box = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, WordWrap = false, Font = new Font(FontFamily.GenericMonospace, 9f) };
        object source;
        /// <summary>Over the text the preview's commands: export to PDF and close the window.</summary>
        public DocumentViewer()
        {
            var bar = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
            bar.Items.Add("Eksportuj do PDF...", null, (s, e) => ExportToPdf());
            bar.Items.Add("Zamknij", null, (s, e) => FindForm()?.Close());
            Controls.Add(box);
            Controls.Add(bar);
        }
        void ExportToPdf()
        {
            var report = source as DevExpress.XtraReports.UI.XtraReport;
            if (report == null) return;
            using (var dialog = new SaveFileDialog { Filter = "PDF (*.pdf)|*.pdf", FileName = (report.PrintingSystem.Document.Name ?? "Raport") + ".pdf" })
                if (dialog.ShowDialog(FindForm()) == DialogResult.OK) report.PrintingSystem.ExportToPdf(dialog.FileName);
        }
        public object DocumentSource
        {
            get { return source; }
            set
            {
                source = value;
                if (value is DevExpress.XtraReports.UI.XtraReport r)
                {
                    if (r.PrintingSystem.Document.Lines.Count == 0) r.CreateDocument(false);
                    box.Text = string.Join(Environment.NewLine, r.PrintingSystem.Document.Lines);
                }
                else box.Text = Convert.ToString(value);
            }
        }
        /// <summary>
        /// Here this runs at once on the calling thread, and it builds the document only if the
        /// report has no lines yet. The real viewer starts creating the document in the background.
        /// </summary>
        public void InitiateDocumentCreation() { DocumentSource = source; }
    }
}

namespace DevExpress.XtraReports.UserDesigner
{
    public delegate void DesignerLoadedEventHandler(object sender, DesignerLoadedEventArgs e);
    public class DesignerLoadedEventArgs : EventArgs
    {
        public DesignerLoadedEventArgs(IServiceProvider designerHost) { DesignerHost = designerHost; }
        public IServiceProvider DesignerHost { get; }
    }
    /// <summary>The designed report and the file its layout is saved to.</summary>
    public class XRDesignPanel : Control
    {
        public DevExpress.XtraReports.UI.XtraReport Report { get; internal set; }
        public string FileName { get; set; }
    }
    public class XRDesignMdiController
    {
        public event DesignerLoadedEventHandler DesignPanelLoaded;
        /// <summary>
        /// The event's DesignerHost is always null in this stub, and the panel it passes has only
        /// Report set, whereas the real designer hands over its designer host.
        /// </summary>
        internal void RaiseLoaded(XRDesignPanel p) { DesignPanelLoaded?.Invoke(p, new DesignerLoadedEventArgs(null)); }
    }
    public class XRDesignRibbonForm { public XRDesignMdiController DesignMdiController { get; } = new XRDesignMdiController(); }
}

namespace DevExpress.XtraReports.UI
{
    using DevExpress.XtraReports.UserDesigner;

    /// <summary>A band printing its own bands once per row of its data source.</summary>
    public class DetailReportBand : Band
    {
        public DetailReportBand() { Bands = new BandCollection(null); }
        public BandCollection Bands { get; }
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        /// <summary>
        /// The output is text lines, not laid-out pages. Header bands get the first row, or null
        /// when the list is empty, and footer bands get the same. Detail bands print once per row.
        /// Any other band kind in Bands prints nothing here.
        /// </summary>
        internal override void Render(List<string> lines, object row, System.Collections.IList rows)
        {
            if (!Visible || !RaiseBeforePrint()) return;
            var own = DataSource ?? (string.IsNullOrEmpty(DataMember) ? null : DevExpress.Data.Helpers.RowValues.Get(row, DataMember));
            var list = DevExpress.Data.Helpers.RowValues.GetList(own) ?? new object[0];
            foreach (var b in Bands.Where(b => !(b is DetailBand))) if (b is ReportHeaderBand || b is GroupHeaderBand) b.Render(lines, list.Count > 0 ? list[0] : null, list);
            foreach (var b in Bands.OfType<DetailBand>()) foreach (var r in list) b.Render(lines, r, list);
            foreach (var b in Bands.Where(b => b is ReportFooterBand || b is GroupFooterBand)) b.Render(lines, list.Count > 0 ? list[0] : null, list);
        }
    }

    /// <summary>Edits the texts of a report's controls in a table and saves the layout to the panel's file.</summary>
    public class ReportDesignTool : IDisposable
    {
        public ReportDesignTool(XtraReport report) { Report = report; }
        public XtraReport Report { get; }
        public XRDesignRibbonForm DesignRibbonForm { get; } = new XRDesignRibbonForm();
        public XRDesignRibbonForm DesignForm { get { return DesignRibbonForm; } }
        public void ShowRibbonDesignerDialog() { ShowRibbonDesignerDialog(null, DesignDockPanelType.All); }
        public void ShowRibbonDesignerDialog(DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel) { ShowRibbonDesignerDialog(lookAndFeel, DesignDockPanelType.All); }
        /// <summary>
        /// lookAndFeel and panels are ignored, and no designer opens. The dialog lists every named
        /// control with its text and visibility in a grid, and the edits are written into Report
        /// itself only when Zapisz closes it. The layout is saved only when a DesignPanelLoaded
        /// handler has set the panel's FileName. The real tool opens the full report designer.
        /// </summary>
        public void ShowRibbonDesignerDialog(DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel, DesignDockPanelType panels)
        {
            var panel = new XRDesignPanel { Report = Report };
            DesignRibbonForm.DesignMdiController.RaiseLoaded(panel);
            var controls = new List<XRControl>();
            void Walk(XRControl c) { foreach (var i in c.Controls) { controls.Add(i); Walk(i); } if (c is XRTable t) foreach (var r in t.Rows) foreach (var cell in r.Cells) controls.Add(cell); }
            foreach (var b in Report.Bands) Walk(b);
            var named = controls.Where(c => !string.IsNullOrEmpty(c.Name)).ToList();
            using (var form = new Form { Text = "Szablon raportu", Size = new Size(700, 600), StartPosition = FormStartPosition.CenterParent })
            {
                var grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
                grid.Columns.Add("Name", "Element"); grid.Columns.Add("Text", "Tekst");
                grid.Columns.Add(new DataGridViewCheckBoxColumn { Name = "Visible", HeaderText = "Widoczny" });
                grid.Columns[0].ReadOnly = true;
                foreach (var c in named) grid.Rows.Add(c.Name, c.Text, c.Visible);
                var save = new Button { Text = "Zapisz", Dock = DockStyle.Bottom, Height = 30, DialogResult = DialogResult.OK };
                form.Controls.Add(grid); form.Controls.Add(save);
                if (form.ShowDialog() != DialogResult.OK) return;
                for (int i = 0; i < named.Count; i++) { named[i].Text = Convert.ToString(grid.Rows[i].Cells[1].Value); named[i].Visible = grid.Rows[i].Cells[2].Value is bool v && v; }
                if (!string.IsNullOrEmpty(panel.FileName)) { Directory.CreateDirectory(Path.GetDirectoryName(panel.FileName)); Report.SaveLayout(panel.FileName); }
            }
        }
        public void ShowDesignerDialog() { ShowRibbonDesignerDialog(); }
        /// <summary>
        /// Dispose releases nothing in this stub.
        /// </summary>
        public void Dispose() { }
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Builds a filter over the columns of its SourceControl (a DataTable, a DataView or a list): one line per condition
    /// (column, operator, value), joined by And or Or. FilterString gives the filter in the criteria language
    /// ([col] = 'x' And Contains([col], 'y') And [amount] > 10m And [date] >= #2024-03-05#); a string set is read back into
    /// conditions, or kept as it is (editable text) when it has another form.
    /// </summary>
    public class FilterControl : Control
    {
        #region model
        class Field { public string Name, Caption; public Type Type; public override string ToString() { return Caption; } }
        class Operator
        {
            public string Id, Caption; public int Values;
            public Operator(string id, string caption, int values) { Id = id; Caption = caption; Values = values; }
            public override string ToString() { return Caption; }
        }
        static readonly Operator[] Operators =
        {
            new Operator("=", "równa się", 1), new Operator("<>", "różne od", 1),
            new Operator(">", "większe niż", 1), new Operator(">=", "większe lub równe", 1),
            new Operator("<", "mniejsze niż", 1), new Operator("<=", "mniejsze lub równe", 1),
            new Operator("Between", "pomiędzy", 2),
            new Operator("Contains", "zawiera", 1), new Operator("NotContains", "nie zawiera", 1),
            new Operator("StartsWith", "zaczyna się od", 1), new Operator("EndsWith", "kończy się na", 1),
            new Operator("IsNull", "jest puste", 0), new Operator("IsNotNull", "nie jest puste", 0),
        };
        /// <summary>One condition; Raw holds a condition text kept as it was given.</summary>
        class Condition
        {
            public string Field, Op = "=", Value1 = string.Empty, Value2 = string.Empty, Raw;
            /// <summary>The literals read from a given filter, written back as they were while their values stay untouched.</summary>
            public string Literal1, Literal2, Read1, Read2;
        }
        /// <summary>
        /// The conditions form one flat list joined by a single And or Or, where the real control
        /// edits a tree of nested groups. A filter that mixes And and Or at its top level is kept
        /// whole as one Raw line of editable text. The same happens when any of its parts matches
        /// none of the forms ParseCondition reads.
        /// </summary>
        readonly List<Condition> conditions = new List<Condition>();
        readonly List<Field> fields = new List<Field>();
        bool any;
        object sourceControl;
        #endregion

        readonly ComboBox groupBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        readonly Button addButton = new Button { Text = "Dodaj warunek" };
        readonly Panel rowsPanel = new Panel { AutoScroll = true, BackColor = SystemColors.Window, BorderStyle = BorderStyle.FixedSingle };
        const int LineHeight = 24;

        public FilterControl()
        {
            Size = new Size(260, 200);
            groupBox.Items.AddRange(new object[] { "Spełnione wszystkie warunki (I)", "Spełniony dowolny warunek (LUB)" });
            groupBox.SelectedIndex = 0;
            groupBox.SelectedIndexChanged += (s, e) => any = groupBox.SelectedIndex == 1;
            addButton.Click += (s, e) => { conditions.Add(new Condition { Field = fields.Count > 0 ? fields[0].Name : string.Empty }); BuildRows(); };
            Controls.Add(rowsPanel); Controls.Add(addButton); Controls.Add(groupBox);
            rowsPanel.Resize += (s, e) => LayoutRows();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int w = ClientSize.Width, bw = Math.Min(TextRenderer.MeasureText(addButton.Text, addButton.Font).Width + 16, w / 2);
            groupBox.SetBounds(0, 0, Math.Max(10, w - bw - 4), LineHeight);
            addButton.SetBounds(w - bw, 0, bw, LineHeight);
            rowsPanel.SetBounds(0, LineHeight + 4, w, Math.Max(10, ClientSize.Height - LineHeight - 4));
        }

        /// <summary>The data whose columns the conditions are built on.</summary>
        public object SourceControl
        {
            get { return sourceControl; }
            set
            {
                sourceControl = value;
                fields.Clear();
                if (value is System.Data.DataTable table)
                    foreach (System.Data.DataColumn c in table.Columns) fields.Add(new Field { Name = c.ColumnName, Caption = string.IsNullOrEmpty(c.Caption) ? c.ColumnName : c.Caption, Type = c.DataType });
                else
                    foreach (PropertyDescriptor pd in DevExpress.Data.Helpers.RowValues.GetProperties(DevExpress.Data.Helpers.RowValues.GetList(value)))
                        fields.Add(new Field { Name = pd.Name, Caption = pd.DisplayName, Type = Nullable.GetUnderlyingType(pd.PropertyType) ?? pd.PropertyType });
                BuildRows();
            }
        }

        /// <summary>The filter in the criteria language; empty when there is no condition.</summary>
        public string FilterString
        {
            get
            {
                var parts = conditions.Select(c => new { c.Raw, Text = ToCriteria(c) }).Where(p => !string.IsNullOrEmpty(p.Text)).ToList();
                return string.Join(any ? " Or " : " And ", parts.Select(p => parts.Count > 1 && p.Raw != null ? "(" + p.Text + ")" : p.Text));
            }
            set
            {
                conditions.Clear(); any = false;
                string text = (value ?? string.Empty).Trim();
                if (text.Length > 0)
                {
                    var parts = SplitTop(text, out string joiner);
                    var parsed = parts?.Select(ParseCondition).ToList();
                    if (parsed == null || parsed.Any(c => c == null)) conditions.Add(new Condition { Raw = text });
                    else { conditions.AddRange(parsed); any = joiner == "Or"; }
                }
                groupBox.SelectedIndex = any ? 1 : 0;
                BuildRows();
            }
        }

        #region criteria text
        Type FieldType(string name) { return fields.FirstOrDefault(f => f.Name == name)?.Type ?? typeof(string); }
        static bool IsNumber(Type t) { return t == typeof(decimal) || t == typeof(double) || t == typeof(float) || t == typeof(int) || t == typeof(long) || t == typeof(short) || t == typeof(byte); }

        /// <summary>A value typed for a column of the given type, as a literal; null when it can't be read.</summary>
        static string Literal(string text, Type t)
        {
            text = (text ?? string.Empty).Trim();
            if (t == typeof(DateTime))
                return DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out DateTime d) ? "#" + d.ToString(d.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "#" : null;
            if (t == typeof(bool)) return bool.TryParse(text, out bool b) ? (b ? "True" : "False") : text == "Tak" ? "True" : text == "Nie" ? "False" : null;
            if (IsNumber(t))
            {
                string norm = text.Replace(" ", string.Empty).Replace("\u00a0", string.Empty);
                if (!decimal.TryParse(norm, NumberStyles.Number, CultureInfo.CurrentCulture, out decimal m) && !decimal.TryParse(norm.Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out m)) return null;
                if (t == typeof(decimal)) return m.ToString(CultureInfo.InvariantCulture) + "m";
                if (t == typeof(double) || t == typeof(float)) return m.ToString(CultureInfo.InvariantCulture);
                return decimal.Truncate(m) == m ? m.ToString("0", CultureInfo.InvariantCulture) : null;
            }
            return "'" + text.Replace("'", "''") + "'";
        }

        /// <summary>A literal of the criteria language as the text shown in the value box.</summary>
        static string Unliteral(string literal)
        {
            literal = literal.Trim();
            if (literal.Length >= 2 && literal[0] == '\'' && literal[literal.Length - 1] == '\'') return literal.Substring(1, literal.Length - 2).Replace("''", "'");
            if (literal.Length >= 2 && literal[0] == '#' && literal[literal.Length - 1] == '#')
            {
                string d = literal.Substring(1, literal.Length - 2);
                if (DateTime.TryParse(d, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dt)) return dt.TimeOfDay == TimeSpan.Zero ? dt.ToShortDateString() : dt.ToString("g");
                return d;
            }
            string n = literal.TrimEnd('m', 'M');
            if (decimal.TryParse(n, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal m)) return m.ToString(CultureInfo.CurrentCulture);
            return literal;
        }

        string ToCriteria(Condition c)
        {
            if (c.Raw != null) return c.Raw.Trim();
            if (string.IsNullOrEmpty(c.Field)) return null;
            var t = FieldType(c.Field);
            string col = "[" + c.Field + "]";
            switch (c.Op)
            {
                case "IsNull": return t == typeof(string) ? "IsNullOrEmpty(" + col + ")" : col + " Is Null";
                case "IsNotNull": return t == typeof(string) ? "Not IsNullOrEmpty(" + col + ")" : col + " Is Not Null";
                case "Contains": case "StartsWith": case "EndsWith": case "NotContains":
                    string s = "'" + (c.Value1 ?? string.Empty).Replace("'", "''") + "'";
                    return c.Op == "NotContains" ? "Not Contains(" + col + ", " + s + ")" : c.Op + "(" + col + ", " + s + ")";
                case "Between":
                    string a = c.Literal1 != null && c.Value1 == c.Read1 ? c.Literal1 : Literal(c.Value1, t), b = c.Literal2 != null && c.Value2 == c.Read2 ? c.Literal2 : Literal(c.Value2, t);
                    return a == null || b == null ? null : col + " Between(" + a + ", " + b + ")";
                default:
                    string v = c.Literal1 != null && c.Value1 == c.Read1 ? c.Literal1 : Literal(c.Value1, t);
                    return v == null ? null : col + " " + c.Op + " " + v;
            }
        }

        /// <summary>Splits the top level of a filter at And/Or (outside quotes and brackets); null when both are mixed.</summary>
        static List<string> SplitTop(string text, out string joiner)
        {
            joiner = null;
            var parts = new List<string>();
            int depth = 0, from = 0; bool quoted = false, dated = false;
            for (int i = 0; i < text.Length; i++)
            {
                char ch = text[i];
                if (ch == '\'' && !dated) { quoted = !quoted; continue; }
                if (quoted) continue;
                if (ch == '#') { dated = !dated; continue; }
                if (dated) continue;
                if (ch == '(' || ch == '[') depth++;
                else if (ch == ')' || ch == ']') depth--;
                else if (depth == 0 && ch == ' ')
                {
                    foreach (var j in new[] { "And", "Or" })
                        if (string.Compare(text, i + 1, j, 0, j.Length, StringComparison.OrdinalIgnoreCase) == 0 && i + 1 + j.Length < text.Length && text[i + 1 + j.Length] == ' ')
                        {
                            if (joiner != null && joiner != j) return null;
                            joiner = j;
                            parts.Add(text.Substring(from, i - from).Trim());
                            from = i + 2 + j.Length; i = from - 1;
                            break;
                        }
                }
            }
            parts.Add(text.Substring(from).Trim());
            return parts;
        }

        static readonly Regex FunctionForm = new Regex(@"^(?<not>Not\s+)?(?<op>Contains|StartsWith|EndsWith)\(\[(?<col>[^\]]+)\],\s*(?<val>'(?:[^']|'')*')\)$", RegexOptions.IgnoreCase);
        static readonly Regex BlankForm = new Regex(@"^(?<not>Not\s+)?IsNullOrEmpty\(\[(?<col>[^\]]+)\]\)$", RegexOptions.IgnoreCase);
        static readonly Regex NullForm = new Regex(@"^\[(?<col>[^\]]+)\]\s+Is\s+(?<not>Not\s+)?Null$", RegexOptions.IgnoreCase);
        static readonly Regex BetweenForm = new Regex(@"^\[(?<col>[^\]]+)\]\s+Between\s*\((?<a>'(?:[^']|'')*'|#[^#]*#|[^,()]+),\s*(?<b>'(?:[^']|'')*'|#[^#]*#|[^,()]+)\)$", RegexOptions.IgnoreCase);
        static readonly Regex CompareForm = new Regex(@"^\[(?<col>[^\]]+)\]\s*(?<op><>|>=|<=|=|>|<)\s*(?<val>'(?:[^']|'')*'|#[^#]*#|[-0-9.]+[mM]?|True|False)$", RegexOptions.IgnoreCase);

        /// <summary>Reads one condition written in one of the forms above; null for any other form.</summary>
        static Condition ParseCondition(string text)
        {
            text = text.Trim();
            while (text.StartsWith("(") && text.EndsWith(")") && SplitTop(text.Substring(1, text.Length - 2), out string j)?.Count == 1 && j == null && Balanced(text.Substring(1, text.Length - 2))) text = text.Substring(1, text.Length - 2).Trim();
            Match m;
            if ((m = FunctionForm.Match(text)).Success)
            {
                string op = m.Groups["op"].Value;
                if (m.Groups["not"].Success && !op.Equals("Contains", StringComparison.OrdinalIgnoreCase)) return null;
                return new Condition { Field = m.Groups["col"].Value, Op = m.Groups["not"].Success ? "NotContains" : Operators.First(o => o.Id.Equals(op, StringComparison.OrdinalIgnoreCase)).Id, Value1 = Unliteral(m.Groups["val"].Value) };
            }
            if ((m = BlankForm.Match(text)).Success || (m = NullForm.Match(text)).Success)
                return new Condition { Field = m.Groups["col"].Value, Op = m.Groups["not"].Success ? "IsNotNull" : "IsNull" };
            if ((m = BetweenForm.Match(text)).Success)
            {
                string a = m.Groups["a"].Value.Trim(), b = m.Groups["b"].Value.Trim();
                return new Condition { Field = m.Groups["col"].Value, Op = "Between", Value1 = Unliteral(a), Value2 = Unliteral(b), Literal1 = a, Literal2 = b, Read1 = Unliteral(a), Read2 = Unliteral(b) };
            }
            if ((m = CompareForm.Match(text)).Success)
            {
                string literal = m.Groups["val"].Value, v = Unliteral(literal);
                return new Condition { Field = m.Groups["col"].Value, Op = m.Groups["op"].Value, Value1 = v, Literal1 = literal, Read1 = v };
            }
            return null;
        }
        static bool Balanced(string text)
        {
            int depth = 0; bool quoted = false;
            foreach (char ch in text)
            {
                if (ch == '\'') quoted = !quoted;
                else if (!quoted && ch == '(') depth++;
                else if (!quoted && ch == ')' && --depth < 0) return false;
            }
            return depth == 0;
        }
        #endregion

        #region lines
        /// <summary>One line per condition: column, operator, value(s) and a remove button (or the kept text).</summary>
        void BuildRows()
        {
            rowsPanel.SuspendLayout();
            foreach (Control c in rowsPanel.Controls.Cast<Control>().ToList()) c.Dispose();
            rowsPanel.Controls.Clear();
            foreach (var condition in conditions) rowsPanel.Controls.Add(CreateRow(condition));
            rowsPanel.ResumeLayout();
            LayoutRows();
        }

        Control CreateRow(Condition condition)
        {
            var row = new Panel { Tag = condition, Height = condition.Raw != null ? LineHeight * 2 : LineHeight * 2 + 4 };
            var remove = new Button { Text = "×", Width = LineHeight, Height = LineHeight };
            remove.Click += (s, e) => { conditions.Remove(condition); BuildRows(); };
            row.Controls.Add(remove);
            if (condition.Raw != null)
            {
                var raw = new TextBox { Multiline = true, Text = condition.Raw };
                raw.TextChanged += (s, e) => condition.Raw = raw.Text;
                row.Controls.Add(raw);
                row.Layout += (s, e) => { remove.Location = new Point(row.Width - remove.Width, 0); raw.SetBounds(0, 0, Math.Max(10, row.Width - remove.Width - 2), row.Height - 2); };
                return row;
            }
            var field = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            field.Items.AddRange(fields.ToArray());
            var known = fields.FirstOrDefault(f => f.Name == condition.Field);
            if (known == null && !string.IsNullOrEmpty(condition.Field)) { known = new Field { Name = condition.Field, Caption = condition.Field, Type = typeof(string) }; field.Items.Add(known); }
            field.SelectedItem = known;
            var op = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            op.Items.AddRange(Operators);
            op.SelectedItem = Operators.FirstOrDefault(o => o.Id == condition.Op) ?? Operators[0];
            var value1 = new TextBox { Text = condition.Value1 };
            var value2 = new TextBox { Text = condition.Value2 };
            Action showValues = () =>
            {
                int n = ((Operator)op.SelectedItem).Values;
                value1.Visible = n >= 1; value2.Visible = n >= 2;
                row.PerformLayout();
            };
            field.SelectedIndexChanged += (s, e) => condition.Field = (field.SelectedItem as Field)?.Name;
            op.SelectedIndexChanged += (s, e) => { condition.Op = ((Operator)op.SelectedItem).Id; showValues(); };
            value1.TextChanged += (s, e) => condition.Value1 = value1.Text;
            value2.TextChanged += (s, e) => condition.Value2 = value2.Text;
            row.Controls.AddRange(new Control[] { field, op, value1, value2 });
            row.Layout += (s, e) =>
            {
                int w = Math.Max(40, row.Width - remove.Width - 2);
                field.SetBounds(0, 0, w, LineHeight);
                remove.Location = new Point(w + 2, 0);
                int half = w / 2;
                op.SetBounds(0, LineHeight + 2, half - 2, LineHeight);
                if (value2.Visible) { int q = (w - half) / 2; value1.SetBounds(half, LineHeight + 2, q - 2, LineHeight); value2.SetBounds(half + q, LineHeight + 2, w - half - q, LineHeight); }
                else value1.SetBounds(half, LineHeight + 2, w - half, LineHeight);
            };
            showValues();
            return row;
        }

        void LayoutRows()
        {
            int y = -rowsPanel.VerticalScroll.Value, w = rowsPanel.ClientSize.Width - (rowsPanel.VerticalScroll.Visible ? 0 : 2);
            foreach (Control row in rowsPanel.Controls)
            {
                row.SetBounds(1, y + 1, Math.Max(40, w - 2), row.Height);
                y += row.Height + 4;
            }
        }
        #endregion
    }
}

namespace DevExpress.XtraRichEdit.Export { internal static class NamespaceMarker { } }
