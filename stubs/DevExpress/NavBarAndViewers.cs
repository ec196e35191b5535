// Stands in for DevExpress (DevExpress.XtraNavBar, the PDF viewer, the report document viewer and designer, the filter control):
// a plain working replacement built on WinForms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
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
        public List<NavBarItem> Items { get; } = new List<NavBarItem>();
        public NavPaneOptions OptionsNavPane { get; } = new NavPaneOptions();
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
        public bool ReadOnly { get; set; }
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
    /// <summary>Shows the text of a report's document.</summary>
    public class DocumentViewer : Control
    {
        readonly TextBox box = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, WordWrap = false, Font = new Font(FontFamily.GenericMonospace, 9f) };
        object source;
        public DocumentViewer() { Controls.Add(box); }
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
        public void Dispose() { }
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>A filter condition typed as text (FilterString); SourceControl is kept.</summary>
    public class FilterControl : Control
    {
        readonly TextBox box = new TextBox { Multiline = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical };
        public FilterControl() { Controls.Add(box); box.TextChanged += (s, e) => FilterChanged?.Invoke(this, EventArgs.Empty); }
        public object SourceControl { get; set; }
        public string FilterString { get { return box.Text; } set { box.Text = value ?? string.Empty; } }
        public bool ShowOperandTypeIcon { get; set; }
        public event EventHandler FilterChanged;
        public void ApplyFilter() { }
    }
}

namespace DevExpress.XtraRichEdit.Export { internal static class NamespaceMarker { } }
