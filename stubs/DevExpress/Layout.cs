// Stands in for DevExpress (DevExpress.XtraLayout): a plain working replacement built on WinForms.
// The layout control places each item's control where the designer put it, draws the items' captions and the groups' frames,
// shows tabbed groups with a tab strip, honours Visibility/Text/Expanded, and stretches or shrinks the layout to the control's
// size (scaling with the form's font): rows of hidden items close up and a hidden item's room goes to its row neighbour,
// the tall items (grids, lists, memos) take the height left over, and the tallest give the height missing first, down to
// their controls' MinimumSize (one beside other editors in its rows gives none);
// items made in code without a place are stacked in their group.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Utils
{
    /// <summary>
    /// Item setters, collection changes and Expanded all call RequestLayout on the owning
    /// LayoutControl, which sets a pending flag and posts a single DoLayoutItems, so many changes
    /// in a row cost one layout. BeginInit and BeginUpdate on the control raise a counter that
    /// makes DoLayoutItems return at once; the closing EndInit or EndUpdate lowers it and asks for
    /// a layout again. DoLayoutItems first gives unplaced items a place, applies expand and
    /// collapse changes and collects hidden and tall rows into a Mapper from designer to client
    /// coordinates. It then walks the item tree, sets each control's bounds and records captions
    /// and frames in lists that OnPaint draws, shifted by any scrolling since. Nothing is laid out
    /// before the control has a window handle.
    /// </summary>
    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }
    public enum InsertType { Left, Top, Right, Bottom }
    public enum LayoutType { Horizontal, Vertical }

    /// <summary>Padding of a layout item (left, right, top, bottom).</summary>
    public struct Padding
    {
        public Padding(int all) { Left = Right = Top = Bottom = all; }
        public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
        public int Width { get { return Left + Right; } }
        public int Height { get { return Top + Bottom; } }
        public static readonly Padding Empty = new Padding(0);
    }
}


namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }
    public enum TextAlignModeItem { UseParentOptions, AutoSize, CustomSize, UseDefaultSettings }
    public enum TextAlignModeGroup { AlignLocal, AlignWithChildren, AutoSize, UseParentOptions, CustomSize }

    public delegate void LayoutTabPageChangedEventHandler(object sender, LayoutTabPageChangedEventArgs e);
    public class LayoutTabPageChangedEventArgs : EventArgs
    {
        public LayoutTabPageChangedEventArgs(LayoutGroup prevPage, LayoutGroup page) { PrevPage = prevPage; Page = page; }
        public LayoutGroup Page { get; }
        public LayoutGroup PrevPage { get; }
    }

    public class OptionsItemText
    {
        public int TextToControlDistance { get; set; } = 3;
        public TextAlignModeGroup TextAlignMode { get; set; }
    }
    public class OptionsToolTip
    {
        public string ToolTip { get; set; }
        public string ToolTipTitle { get; set; }
        public bool ToolTipAnchor { get; set; }
    }

    /// <summary>An item of a layout: where it is (designer coordinates inside its group), its caption and whether it shows.</summary>
    public class BaseLayoutItem : Component, IBindableComponent, ISupportInitialize
    {
        string text = string.Empty; LayoutVisibility visibility = LayoutVisibility.Always; bool textVisible = true;
        ControlBindingsCollection bindings; BindingContext bindingContext;
        public BaseLayoutItem() { }
        public string Name { get; set; }
        public virtual string Text { get { return text; } set { text = value ?? string.Empty; Invalidate(); } }
        public string CustomizationFormText { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public int Width { get { return Size.Width; } set { Size = new Size(value, Size.Height); Invalidate(); } }
        public int Height { get { return Size.Height; } set { Size = new Size(Size.Width, value); Invalidate(); } }
        public int X { get { return Location.X; } }
        public int Y { get { return Location.Y; } }
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public LayoutVisibility Visibility { get { return visibility; } set { visibility = value; Invalidate(); } }
        /// <summary>Shown at run time (its own visibility and its groups').</summary>
        public bool Visible { get { return IsShownSelf && (Parent == null || Parent.Visible); } }
        internal bool IsShownSelf { get { return visibility == LayoutVisibility.Always || visibility == LayoutVisibility.OnlyInRuntime; } }
        public bool IsHidden { get { return !IsShownSelf; } }
        public bool TextVisible { get { return textVisible; } set { textVisible = value; Invalidate(); } }
        public Size TextSize { get; set; }
        public Locations TextLocation { get; set; }
        public TextAlignModeItem TextAlignMode { get; set; }
        public int TextToControlDistance { get; set; } = -1;
        public DevExpress.XtraLayout.Utils.Padding Padding { get; set; } = new DevExpress.XtraLayout.Utils.Padding(2);
        public DevExpress.XtraLayout.Utils.Padding Spacing { get; set; }
        public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();
        public AppearanceObject AppearanceItemCaptionDisabled { get; } = new AppearanceObject();
        public bool AllowHotTrack { get; set; }
        public bool AllowHtmlStringInCaption { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
        public OptionsToolTip OptionsToolTip { get; } = new OptionsToolTip();
        public object Tag { get; set; }
        public LayoutGroup Parent { get; internal set; }
        LayoutControl owner;
        public LayoutControl Owner { get { return owner ?? Parent?.Owner; } set { owner = value; } }
        public Rectangle Bounds { get { return new Rectangle(Location, Size); } }
        public int TabIndex { get; set; }
        public double BestFitWeight { get; set; } = 100;
        public bool AllowHide { get; set; } = true;
        public void BeginInit() { }
        public void EndInit() { Invalidate(); }
        public event EventHandler DoubleClick;
        internal void RaiseDoubleClick() { DoubleClick?.Invoke(this, EventArgs.Empty); }
        public bool StartNewLine { get; set; }
        /// <summary>Shows a hidden item again (placed where the designer had it).</summary>
        public void RestoreFromCustomization(BaseLayoutItem baseItem, InsertType insertType)
        {
            // The insertType argument is ignored: the item joins baseItem's group at its own
            // Location, whereas DevExpress inserts it beside baseItem on the side that insertType
            // names.
            if (Parent == null && baseItem?.Parent != null) baseItem.Parent.AddItemCore(this);
            Visibility = LayoutVisibility.Always;
        }
        public void RestoreFromCustomization() { Visibility = LayoutVisibility.Always; }
        public void HideToCustomization() { Visibility = LayoutVisibility.Never; }
        /// <summary>
        /// The body is empty, so the item stays where it is; DevExpress moves the item next to
        /// baseItem on the side that type names.
        /// </summary>
        public void Move(BaseLayoutItem baseItem, InsertType type) { }
        protected void Invalidate() { Owner?.RequestLayout(); }
        #region IBindableComponent
        public ControlBindingsCollection DataBindings { get { return bindings ?? (bindings = new ControlBindingsCollection(this)); } }
        public BindingContext BindingContext { get { return bindingContext ?? Owner?.BindingContext; } set { bindingContext = value; } }
        #endregion
    }

    /// <summary>An item that shows a control with its caption.</summary>
    public class LayoutControlItem : BaseLayoutItem
    {
        Control control;
        public LayoutControlItem() { }
        public LayoutControlItem(LayoutControl layoutControl, Control control) { Owner = layoutControl; Control = control; }
        public Control Control { get { return control; } set { control = value; Invalidate(); } }
        public ContentAlignment ControlAlignment { get; set; }
        public bool TrimClientAreaToControl { get; set; } = true;
        public bool FillControlToClientArea { get; set; } = true;
        public bool ContentVisible { get; set; } = true;
        public HorzAlignment ContentHorzAlignment { get; set; }
        public VertAlignment ContentVertAlignment { get; set; }
        public override string Text { get { return base.Text; } set { base.Text = value; } }
    }
    public class EmptySpaceItem : BaseLayoutItem { public EmptySpaceItem() { TextVisible = false; } }
    public class SimpleLabelItem : BaseLayoutItem { }
    public class SimpleSeparator : BaseLayoutItem { public SimpleSeparator() { TextVisible = false; } }
    public class SplitterItem : BaseLayoutItem { public SplitterItem() { TextVisible = false; } public bool IsVertical { get; set; } }

    public class LayoutGroupItemCollection : IEnumerable<BaseLayoutItem>
    {
        readonly List<BaseLayoutItem> items = new List<BaseLayoutItem>();
        readonly LayoutGroup group;
        internal LayoutGroupItemCollection(LayoutGroup group) { this.group = group; }
        public int Count { get { return items.Count; } }
        public BaseLayoutItem this[int index] { get { return items[index]; } }
        public void Add(BaseLayoutItem item) { if (items.Contains(item)) return; item.Parent = group; items.Add(item); group.Owner?.RequestLayout(); }
        public void AddRange(BaseLayoutItem[] newItems) { foreach (var i in newItems) Add(i); }
        public void Remove(BaseLayoutItem item) { items.Remove(item); if (item.Parent == group) item.Parent = null; group.Owner?.RequestLayout(); }
        public bool Contains(BaseLayoutItem item) { return items.Contains(item); }
        public int IndexOf(BaseLayoutItem item) { return items.IndexOf(item); }
        public BaseLayoutItem FindByName(string name) { return items.Find(i => i.Name == name); }
        public IEnumerator<BaseLayoutItem> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }

    /// <summary>A group of items (or a tabbed group of pages).</summary>
    public class LayoutGroup : BaseLayoutItem
    {
        bool expanded = true;
        public LayoutGroup() { Items = new LayoutGroupItemCollection(this); }
        public LayoutGroupItemCollection Items { get; }
        public bool GroupBordersVisible { get; set; } = true;
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public bool ExpandButtonVisible { get; set; }
        public bool Expanded { get { return expanded; } set { expanded = value; Invalidate(); } }
        // The expanded state the group's designer height is for, and its height in the other state once known.
        internal bool? SizedExpanded; internal int OtherHeight;
        public GroupElementLocation HeaderButtonsLocation { get; set; }
        public List<DevExpress.XtraEditors.ButtonPanel.IBaseButton> CustomHeaderButtons { get; } = new List<DevExpress.XtraEditors.ButtonPanel.IBaseButton>();
        public OptionsItemText OptionsItemText { get; } = new OptionsItemText();
        public bool AllowCustomizeChildren { get; set; } = true;
        public bool ExpandOnDoubleClick { get; set; }
        public bool Enabled { get; set; } = true;
        public LayoutType DefaultLayoutType { get; set; }
        public AppearanceObject AppearanceGroup { get; } = new AppearanceObject();
        internal virtual void AddItemCore(BaseLayoutItem item) { Items.Add(item); }
        public LayoutControlItem AddItem(string text, Control control)
        {
            var item = new LayoutControlItem { Text = text, Control = control, Name = control?.Name };
            if (control != null) Owner?.Controls.Add(control);
            PlaceBelow(item, control != null ? control.Height + 4 : 24);
            Items.Add(item);
            return item;
        }
        public LayoutControlItem AddItem(string text) { var item = new LayoutControlItem { Text = text }; PlaceBelow(item, 24); Items.Add(item); return item; }
        public BaseLayoutItem AddItem(BaseLayoutItem item) { if (item.Size.IsEmpty) PlaceBelow(item, 24); Items.Add(item); return item; }
        /// <summary>
        /// Both baseItem and insertType are ignored, and the item is stacked under the group's
        /// other items as AddItem(item) does; DevExpress inserts it beside baseItem.
        /// </summary>
        public BaseLayoutItem AddItem(BaseLayoutItem item, BaseLayoutItem baseItem, InsertType insertType) { return AddItem(item); }
        public LayoutControlGroup AddGroup(string text) { var g = new LayoutControlGroup { Text = text }; PlaceBelow(g, 60); Items.Add(g); return g; }
        public TabbedControlGroup AddTabbedGroup() { var g = new TabbedControlGroup(); PlaceBelow(g, 120); Items.Add(g); return g; }
        void PlaceBelow(BaseLayoutItem item, int height)
        {
            int bottom = Items.Any() ? Items.Max(i => i.Y + i.Height) : 0;
            int width = Items.Any() ? Items.Max(i => i.X + i.Width) : Math.Max(100, Width - 20);
            item.Location = new Point(0, bottom);
            if (item.Size.IsEmpty) item.Size = new Size(width, height);
        }
        /// <summary>
        /// The body is empty, unlike DevExpress, where BeginUpdate holds the layout until
        /// EndUpdate; here each change in between still asks the owner for a layout, though the
        /// owner merges these into one posted pass.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { Invalidate(); }
        public void Remove(BaseLayoutItem item) { Items.Remove(item); }
        public void Clear() { foreach (var i in Items.ToArray()) Items.Remove(i); }
    }

    public class LayoutControlGroup : LayoutGroup
    {
        public LayoutControlGroup() { }
        public bool TextVisibleOverride { get; set; }
    }

    /// <summary>A group of pages shown one at a time under a tab strip.</summary>
    public class TabbedControlGroup : LayoutGroup
    {
        LayoutGroup selected;
        public TabbedControlGroup() { TabPages = new TabbedGroupPages(this); TextVisible = false; }
        public TabbedGroupPages TabPages { get; }
        public DefaultBoolean ShowTabHeader { get; set; } = DefaultBoolean.Default;
        public event LayoutTabPageChangedEventHandler SelectedPageChanged;
        public event LayoutTabPageChangingEventHandler SelectedPageChanging;
        public LayoutGroup SelectedTabPage
        {
            get { return selected ?? TabPages.FirstOrDefault(p => p.IsShownSelf); }
            set
            {
                if (value == selected) return;
                var prev = selected;
                if (SelectedPageChanging != null) { var c = new LayoutTabPageChangingEventArgs(prev, value); SelectedPageChanging(this, c); if (c.Cancel) return; }
                selected = value;
                Invalidate();
                SelectedPageChanged?.Invoke(this, new LayoutTabPageChangedEventArgs(prev, value));
            }
        }
        public int SelectedTabPageIndex
        {
            get { return TabPages.IndexOf(SelectedTabPage); }
            set { if (value >= 0 && value < TabPages.Count) SelectedTabPage = TabPages[value]; }
        }
        public LayoutControlGroup AddTabPage(string text) { var p = new LayoutControlGroup { Text = text, Size = Size }; TabPages.Add(p); return p; }
        internal override void AddItemCore(BaseLayoutItem item) { if (item is LayoutGroup g) TabPages.Add(g); }
    }
    public delegate void LayoutTabPageChangingEventHandler(object sender, LayoutTabPageChangingEventArgs e);
    public class LayoutTabPageChangingEventArgs : CancelEventArgs
    {
        public LayoutTabPageChangingEventArgs(LayoutGroup prevPage, LayoutGroup page) { PrevPage = prevPage; Page = page; }
        public LayoutGroup Page { get; }
        public LayoutGroup PrevPage { get; }
    }
    public class TabbedGroupPages : IEnumerable<LayoutGroup>
    {
        readonly List<LayoutGroup> pages = new List<LayoutGroup>();
        readonly TabbedControlGroup owner;
        internal TabbedGroupPages(TabbedControlGroup owner) { this.owner = owner; }
        public int Count { get { return pages.Count; } }
        public LayoutGroup this[int index] { get { return pages[index]; } }
        public void Add(LayoutGroup page) { page.Parent = owner; pages.Add(page); owner.Owner?.RequestLayout(); }
        public void AddRange(BaseLayoutItem[] newPages) { foreach (var p in newPages.OfType<LayoutGroup>()) Add(p); }
        public void Remove(LayoutGroup page) { pages.Remove(page); owner.Owner?.RequestLayout(); }
        public int IndexOf(LayoutGroup page) { return pages.IndexOf(page); }
        public void Insert(int index, LayoutGroup page) { page.Parent = owner; pages.Insert(index, page); }
        public IEnumerator<LayoutGroup> GetEnumerator() { return pages.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return pages.GetEnumerator(); }
    }

    public class OptionsCustomizationForm
    {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
        public bool EnableUndoManager { get; set; } = true;
        public bool ShowLoadButton { get; set; } = true;
        public bool ShowSaveButton { get; set; } = true;
        public bool ShowUndoButton { get; set; } = true;
        public bool ShowRedoButton { get; set; } = true;
        public bool ShowPropertyGrid { get; set; }
    }
    public class LayoutOptionsView
    {
        readonly LayoutControl owner;
        DefaultBoolean isReadOnly = DefaultBoolean.Default;
        internal LayoutOptionsView(LayoutControl owner) { this.owner = owner; }
        /// <summary>True makes every editor in the layout read-only; otherwise they keep their own setting.</summary>
        public DefaultBoolean IsReadOnly { get { return isReadOnly; } set { isReadOnly = value; owner.ApplyReadOnly(); } }
        public bool UseDefaultDragAndDropRendering { get; set; }
        public bool AlwaysScrollActiveControlIntoView { get; set; } = true;
        public bool DrawItemBorders { get; set; }
        public bool AllowItemSkinning { get; set; }
        public bool ShareLookAndFeelWithChildren { get; set; } = true;
    }
    public class OptionsFocus
    {
        /// <summary>
        /// None of these options is read in this stub, so the tab order is the controls' own
        /// TabIndex order; DevExpress with EnableAutoTabOrder orders tabbing by the items' places
        /// in the layout.
        /// </summary>
        public bool EnableAutoTabOrder { get; set; } = true;
        public bool AllowFocusGroups { get; set; } = true;
        public bool AllowFocusTabbedGroups { get; set; } = true;
    }

    /// <summary>Places its items' controls under their captions (see the file's head).</summary>
    public class LayoutControl : Panel, IStyleController, ISupportInitialize
    {
        LayoutControlGroup root;
        bool layoutPending, inLayout;
        int suspend;
        readonly Dictionary<TabbedControlGroup, TabControl> tabStrips = new Dictionary<TabbedControlGroup, TabControl>();
        readonly Dictionary<BaseEdit, bool> readOnlyBefore = new Dictionary<BaseEdit, bool>();
        // Captions and frames to paint, from the last layout, and the scroll position they were placed at.
        Point captionsOffset;
        readonly List<Tuple<Rectangle, string, Font, Color, ContentAlignment>> captions = new List<Tuple<Rectangle, string, Font, Color, ContentAlignment>>();
        readonly List<Tuple<Rectangle, string>> frames = new List<Tuple<Rectangle, string>>();
        readonly Dictionary<Rectangle, int> captionIndents = new Dictionary<Rectangle, int>();
        readonly Dictionary<LayoutGroup, ExpandButton> expandButtons = new Dictionary<LayoutGroup, ExpandButton>();
        public LayoutControl()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);
            OptionsView = new LayoutOptionsView(this);
            Root = new LayoutControlGroup { GroupBordersVisible = false, TextVisible = false, Name = "Root" };
        }
        public LayoutControlGroup Root
        {
            get { return root; }
            set { root = value; if (root != null) { root.Owner = this; root.Parent = null; } RequestLayout(); }
        }
        public bool AllowCustomization { get; set; } = true;
        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();
        public LayoutOptionsView OptionsView { get; }
        public OptionsFocus OptionsFocus { get; } = new OptionsFocus();
        /// <summary>
        /// LookAndFeel and Appearance are never read when painting: frames, group headers and
        /// captions are drawn in system colours, whereas DevExpress paints them with the chosen
        /// skin.
        /// </summary>
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public string LayoutVersion { get; set; }
        public event LayoutUpgradeEventHandler LayoutUpgrade;
        /// <summary>
        /// ItemAdded and ItemRemoved are never raised in this stub, while DevExpress raises them
        /// when items join or leave the layout.
        /// </summary>
        public event EventHandler ItemAdded;
        public event EventHandler ItemRemoved;
        public OptionsSerialization OptionsSerialization { get; } = new OptionsSerialization();
        public Control ActiveControl { get { var f = FindForm(); var c = f?.ActiveControl; while (c is ContainerControl cc && cc.ActiveControl != null) c = cc.ActiveControl; return c != null && Contains(c) ? c : null; } set { value?.Focus(); } }

        /// <summary>Every item of the layout.</summary>
        public List<BaseLayoutItem> Items { get { var list = new List<BaseLayoutItem>(); if (root != null) Collect(root, list); return list; } }
        static void Collect(BaseLayoutItem item, List<BaseLayoutItem> list)
        {
            list.Add(item);
            if (item is TabbedControlGroup t) foreach (var p in t.TabPages) Collect(p, list);
            else if (item is LayoutGroup g) foreach (var i in g.Items) Collect(i, list);
        }
        public LayoutControlItem GetItemByControl(Control control) { return Items.OfType<LayoutControlItem>().FirstOrDefault(i => i.Control == control); }
        public void BeginUpdate() { suspend++; }
        public void EndUpdate() { if (suspend > 0) suspend--; RequestLayout(); }
        public void BeginInit() { suspend++; }
        public void EndInit() { if (suspend > 0) suspend--; if (suspend == 0) MarkDesignExpansion(); RequestLayout(); }
        /// <summary>
        /// Only a new layout pass is requested; DevExpress resizes items to fit their contents.
        /// </summary>
        public void BestFit() { RequestLayout(); }
        /// <summary>
        /// Both bodies are empty, so no customization form ever opens and AllowCustomization
        /// changes nothing; DevExpress opens its form for dragging, hiding and restoring items.
        /// </summary>
        public void ShowCustomizationForm() { }
        public void HideCustomizationForm() { }
        public new void Refresh() { RequestLayout(); base.Refresh(); }

        internal void RequestLayout()
        {
            if (layoutPending) return;
            layoutPending = true;
            if (IsHandleCreated && !IsDisposed) BeginInvoke((Action)(() => { if (layoutPending) DoLayoutItems(); }));
        }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); DoLayoutItems(); }
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (!inLayout && IsHandleCreated) DoLayoutItems();
        }
        protected override void OnControlAdded(ControlEventArgs e) { base.OnControlAdded(e); RequestLayout(); }
        /// <summary>When the form scales to its font, the items' designer places and sizes scale with the control.</summary>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);
            float fx = (specified & BoundsSpecified.Width) != 0 ? factor.Width : 1f, fy = (specified & BoundsSpecified.Height) != 0 ? factor.Height : 1f;
            if (root == null || (fx == 1f && fy == 1f)) return;
            foreach (var item in Items)
            {
                item.Location = new Point((int)Math.Round(item.X * fx), (int)Math.Round(item.Y * fy));
                item.Size = new Size((int)Math.Round(item.Width * fx), (int)Math.Round(item.Height * fy));
                if (!item.TextSize.IsEmpty) item.TextSize = new Size((int)Math.Round(item.TextSize.Width * fx), (int)Math.Round(item.TextSize.Height * fy));
            }
            RequestLayout();
        }

        internal void ApplyReadOnly()
        {
            foreach (var edit in Items.OfType<LayoutControlItem>().Select(i => i.Control).OfType<BaseEdit>())
            {
                if (OptionsView.IsReadOnly == DefaultBoolean.True)
                {
                    if (!readOnlyBefore.ContainsKey(edit)) readOnlyBefore[edit] = edit.Properties.ReadOnly;
                    edit.Properties.ReadOnly = true;
                }
                else if (readOnlyBefore.TryGetValue(edit, out bool before)) { edit.Properties.ReadOnly = before; readOnlyBefore.Remove(edit); }
            }
        }

        #region layout
        /// <summary>Inner margins of a group, read from how far its items are from its edges in the designer's numbers.</summary>
        static void GroupInsets(LayoutGroup g, out int left, out int top, out int right, out int bottom)
        {
            IEnumerable<BaseLayoutItem> children = g is TabbedControlGroup t ? t.TabPages.Cast<BaseLayoutItem>() : g.Items;
            var list = children.Where(c => c.Size.Width > 0 || c.Size.Height > 0).ToList();
            if (list.Count == 0 || g.Size.IsEmpty) { left = right = bottom = 0; top = g is TabbedControlGroup ? 28 : 0; return; }
            int maxRight = list.Max(c => c.X + c.Width), maxBottom = list.Max(c => c.Y + c.Height);
            int extraW = Math.Max(0, g.Width - maxRight), extraH = Math.Max(0, g.Height - maxBottom);
            left = extraW / 2; right = extraW - left;
            bottom = g is TabbedControlGroup ? Math.Min(left, Math.Max(0, extraH - 24)) : Math.Min(left, extraH);
            top = extraH - bottom;
        }

        /// <summary>
        /// Maps the designer's coordinates onto the control's present size: rows that only hidden items fill are taken out,
        /// the height left over goes to the tall items by their heights, the height missing comes from the tallest ones first
        /// (a small grid keeps its designer height while a taller one can give), and the width scales; below the smallest
        /// size it can shrink to, the control scrolls.
        /// </summary>
        sealed class Mapper
        {
            const double MinScaleX = 0.75, MinTallShare = 0.4;
            readonly double sx; readonly int extraH; readonly List<Tuple<int, int>> stretch, collapse; readonly int stretchTotal;
            readonly double[] gain;
            public readonly Size MinSize;
            public Mapper(Size design, Size actual, List<Tuple<int, int, int>> tallRanges, List<Tuple<int, int>> collapseRanges)
            {
                stretch = Merge(tallRanges.Select(r => Tuple.Create(r.Item1, r.Item2)).ToList());
                stretchTotal = stretch.Sum(r => r.Item2 - r.Item1);
                // the height a range keeps so that each control in it keeps its MinimumSize (a range shrinks evenly)
                var floors = stretch.Select(s => tallRanges.Where(r => r.Item1 >= s.Item1 && r.Item2 <= s.Item2 && r.Item2 > r.Item1)
                    .Select(r => (double)r.Item3 * (s.Item2 - s.Item1) / (r.Item2 - r.Item1)).DefaultIfEmpty(0).Max()).ToList();
                collapse = Merge(collapseRanges);
                int designH = design.Height - collapse.Sum(r => r.Item2 - r.Item1);
                int canGive = (int)stretch.Select((r, i) => Math.Min((r.Item2 - r.Item1) * (1 - MinTallShare), Math.Max(0, r.Item2 - r.Item1 - floors[i]))).Sum();
                MinSize = new Size((int)Math.Ceiling(design.Width * MinScaleX), designH - canGive);
                sx = design.Width > 0 ? (double)Math.Max(actual.Width, MinSize.Width) / design.Width : 1.0;
                extraH = stretchTotal > 0 ? Math.Max(actual.Height, MinSize.Height) - designH : 0;
                // what each tall range gains (or gives): shrinking takes the tallest down to a common height, none below its floor
                var heights = stretch.Select(r => r.Item2 - r.Item1).ToList();
                double low = 0, high = heights.DefaultIfEmpty(0).Max();
                for (int k = 0; k < 40; k++)
                {
                    double level = (low + high) / 2;
                    if (heights.Select((h, i) => Math.Max(0, h - Math.Max(level, floors[i]))).Sum() > -extraH) low = level; else high = level;
                }
                gain = heights.Select((h, i) => extraH >= 0 ? (double)extraH * h / stretchTotal : -Math.Max(0, h - Math.Max(high, floors[i]))).ToArray();
            }
            static List<Tuple<int, int>> Merge(List<Tuple<int, int>> ranges)
            {
                var result = new List<Tuple<int, int>>();
                foreach (var r in ranges.Where(r => r.Item2 > r.Item1).OrderBy(r => r.Item1))
                {
                    if (result.Count > 0 && r.Item1 <= result[result.Count - 1].Item2)
                    {
                        var last = result[result.Count - 1];
                        result[result.Count - 1] = Tuple.Create(last.Item1, Math.Max(last.Item2, r.Item2));
                    }
                    else result.Add(r);
                }
                return result;
            }
            /// <summary>The ranges of <paramref name="ranges"/> that none of <paramref name="taken"/> overlaps.</summary>
            public static List<Tuple<int, int>> Subtract(List<Tuple<int, int>> ranges, List<Tuple<int, int>> taken)
            {
                var result = new List<Tuple<int, int>>();
                var cuts = Merge(taken);
                foreach (var r in Merge(ranges))
                {
                    int from = r.Item1;
                    foreach (var c in cuts)
                    {
                        if (c.Item2 <= from || c.Item1 >= r.Item2) continue;
                        if (c.Item1 > from) result.Add(Tuple.Create(from, c.Item1));
                        from = Math.Max(from, c.Item2);
                    }
                    if (from < r.Item2) result.Add(Tuple.Create(from, r.Item2));
                }
                return result;
            }
            static int Covered(List<Tuple<int, int>> ranges, int y)
            {
                int covered = 0;
                foreach (var r in ranges) { if (y <= r.Item1) break; covered += Math.Min(y, r.Item2) - r.Item1; }
                return covered;
            }
            public int X(int x) { return (int)Math.Round(x * sx); }
            public int Y(int y)
            {
                int mapped = y - Covered(collapse, y);
                if (extraH == 0 || stretchTotal == 0) return mapped;
                double moved = 0;
                for (int i = 0; i < stretch.Count && y > stretch[i].Item1; i++)
                    moved += gain[i] * (Math.Min(y, stretch[i].Item2) - stretch[i].Item1) / (stretch[i].Item2 - stretch[i].Item1);
                return mapped + (int)Math.Round(moved);
            }
        }

        /// <summary>
        /// Items given without a place or size (made in code) are stacked under the placed ones, as wide as their group,
        /// each as high as its control; their captions line up at the widest one.
        /// </summary>
        void ArrangeUnplaced(LayoutGroup g, int width)
        {
            IEnumerable<BaseLayoutItem> children = g is TabbedControlGroup tg ? tg.TabPages.Cast<BaseLayoutItem>() : g.Items;
            var unplaced = children.Where(c => c.Size.IsEmpty).ToList();
            foreach (var c in children.OfType<LayoutGroup>().Where(c => !c.Size.IsEmpty)) ArrangeUnplaced(c, c.Width);
            if (unplaced.Count == 0) return;
            int y = g is TabbedControlGroup ? 0 : children.Where(c => !c.Size.IsEmpty).Select(c => c.Y + c.Height).DefaultIfEmpty(0).Max();
            // a framed group keeps room for its frame and caption, the root for its margins
            int marginW = g.Parent == null ? 24 : g.GroupBordersVisible ? 20 : 0, marginH = g.Parent == null ? 24 : g.GroupBordersVisible ? 40 : 0;
            int inner = Math.Max(20, (g.Size.IsEmpty ? width : g.Width) - marginW);
            int textWidth = unplaced.OfType<LayoutControlItem>().Where(i => i.TextVisible && !string.IsNullOrEmpty(i.Text) && i.TextSize.IsEmpty)
                .Select(i => TextRenderer.MeasureText(i.Text, Font, Size.Empty, TextFormatFlags.NoPadding | TextFormatFlags.SingleLine).Width).DefaultIfEmpty(0).Max();
            foreach (var c in unplaced)
            {
                int h;
                if (c is LayoutGroup sub) { ArrangeUnplaced(sub, inner); h = sub.Height; }
                else if (c is LayoutControlItem lci && lci.Control != null)
                    h = lci.Control.Height + c.Padding.Height + (lci.TextVisible && !string.IsNullOrEmpty(lci.Text) && (lci.TextLocation == Locations.Top || lci.TextLocation == Locations.Bottom) ? Font.Height + 3 : 0);
                else h = c is EmptySpaceItem ? 10 : 24;
                if (c is LayoutControlItem item && item.TextSize.IsEmpty && textWidth > 0) item.TextSize = new Size(textWidth, Font.Height);
                c.Location = new Point(0, g is TabbedControlGroup ? 0 : y);
                c.Size = new Size(inner, Math.Max(1, h));
                if (!(g is TabbedControlGroup)) y += c.Height;
            }
            if (g.Size.IsEmpty || g.Height == 0) g.Size = new Size(g.Size.IsEmpty ? width : g.Width, g is TabbedControlGroup ? children.Max(c => c.Height) + 40 : y + marginH);
        }

        /// <summary>
        /// An item's place widened over the hidden items beside it in its row (same top and height in its group), as a
        /// row closes up when one of its items is hidden.
        /// </summary>
        static Rectangle WithHiddenNeighbours(BaseLayoutItem item)
        {
            var r = item.Bounds;
            var g = item.Parent;
            if (g == null || g is TabbedControlGroup || item is LayoutGroup) return r;
            var row = g.Items.Where(i => i != item && i.Y == item.Y && i.Height == item.Height).ToList();
            // hidden items on the right are taken by the item on their left
            for (var right = row.FirstOrDefault(i => i.IsHidden && i.X == r.Right); right != null; right = row.FirstOrDefault(i => i.IsHidden && i.X == r.Right))
                r.Width += right.Width;
            // hidden items at the start of the row by the first item shown
            for (var left = row.FirstOrDefault(i => i.IsHidden && i.X + i.Width == r.X); left != null; left = row.FirstOrDefault(i => i.IsHidden && i.X + i.Width == r.X))
            {
                if (row.Any(i => !i.IsHidden && i.X + i.Width <= left.X && RunOfHidden(row, i.X + i.Width, left.X))) break;
                r.Width += left.Width; r.X = left.X;
            }
            return r;
        }
        /// <summary>Whether only hidden items fill the row between two places.</summary>
        static bool RunOfHidden(List<BaseLayoutItem> row, int from, int to)
        {
            for (int x = from; x < to;)
            {
                var next = row.FirstOrDefault(i => i.X == x && i.IsHidden);
                if (next == null) return false;
                x += next.Width;
            }
            return true;
        }

        /// <summary>Rows of hidden items (y ranges, designer numbers) and rows that shown items, group captions and frames need.</summary>
        void CollectRows(BaseLayoutItem item, Point origin, bool hidden, bool shown, List<Tuple<int, int>> hiddenRows, List<Tuple<int, int>> usedRows)
        {
            var abs = new Point(origin.X + item.X, origin.Y + item.Y);
            hidden = hidden || !item.IsShownSelf;
            if (hidden) { hiddenRows.Add(Tuple.Create(abs.Y, abs.Y + item.Height)); return; }
            if (item is LayoutGroup g)
            {
                if (!g.Expanded && !(g is TabbedControlGroup)) { if (shown) usedRows.Add(Tuple.Create(abs.Y, abs.Y + g.Height)); return; }
                GroupInsets(g, out int l, out int t, out int r, out int b);
                // a tabbed group with its header hidden gives the header's room to its page
                int header = g is TabbedControlGroup th && th.ShowTabHeader == DefaultBoolean.False ? Math.Max(0, t - b) : 0;
                if (shown && header > 0) hiddenRows.Add(Tuple.Create(abs.Y, abs.Y + header));
                if (shown) { usedRows.Add(Tuple.Create(abs.Y + header, abs.Y + t)); usedRows.Add(Tuple.Create(abs.Y + g.Height - b, abs.Y + g.Height)); }
                var inner = new Point(abs.X + l, abs.Y + t);
                if (g is TabbedControlGroup tg) { var sel = tg.SelectedTabPage; foreach (var p in tg.TabPages) CollectRows(p, inner, false, shown && p == sel, hiddenRows, usedRows); }
                else foreach (var c in g.Items) CollectRows(c, inner, false, shown && g.Expanded, hiddenRows, usedRows);
                return;
            }
            if (shown && !(item is EmptySpaceItem)) usedRows.Add(Tuple.Create(abs.Y, abs.Y + item.Height));
        }

        /// <summary>The tall items' rows (designer numbers) with the height each needs for its control's MinimumSize; a collapsed
        /// group's items are left out, and when the window lacks height, so are a tabbed group's hidden pages (their rows hold the
        /// shown page's editors, which would be squeezed).</summary>
        void CollectTall(BaseLayoutItem item, Point origin, List<Tuple<int, int, int>> ranges, bool shrinking)
        {
            var abs = new Point(origin.X + item.X, origin.Y + item.Y);
            if (!item.IsShownSelf) return;
            if (item is LayoutControlItem lci && lci.Control != null && IsTallControl(lci))
            {
                int minH = lci.Control.MinimumSize.Height;
                // beside other editors in its rows it keeps its height, as they would shrink with it
                bool beside = item.Parent != null && item.Parent.Items.OfType<LayoutControlItem>().Any(o => o != item && o.IsShownSelf && o.Control != null
                    && !IsTallControl(o) && o.Y < item.Y + item.Height && item.Y < o.Y + o.Height);
                ranges.Add(Tuple.Create(abs.Y, abs.Y + item.Height, beside ? item.Height : minH > 0 ? minH + item.Padding.Height + CaptionHeight(lci) : 0));
            }
            if (item is LayoutGroup g && (g.Expanded || g is TabbedControlGroup))
            {
                GroupInsets(g, out int l, out int t, out int r, out int b);
                var inner = new Point(abs.X + l, abs.Y + t);
                IEnumerable<BaseLayoutItem> children = g is TabbedControlGroup tg ? tg.TabPages.Where(p => !shrinking || p == tg.SelectedTabPage) : g.Items;
                foreach (var c in children) CollectTall(c, inner, ranges, shrinking);
            }
        }
        static bool IsTallControl(LayoutControlItem item)
        {
            var c = item.Control;
            if (c is TextEdit && !(c is MemoEdit)) return false;
            if (c is CheckEdit || c is SimpleButton || c is LabelControl || c is Label || c is ButtonBase) return false;
            return item.Height - CaptionHeight(item) > 48;
        }
        static int CaptionHeight(LayoutControlItem item)
        {
            return item.TextVisible && (item.TextLocation == Locations.Top || item.TextLocation == Locations.Bottom) ? item.TextSize.Height : 0;
        }

        void DoLayoutItems()
        {
            layoutPending = false;
            if (root == null || suspend > 0 || inLayout) return;
            inLayout = true;
            var offset = AutoScrollPosition;
            // the controls are placed as one: the scroll range, which follows them, moves them all at once afterwards
            SuspendLayout();
            try
            {
                captions.Clear(); frames.Clear(); captionIndents.Clear();
                if (ClientSize.Width > 20) ArrangeUnplaced(root, ClientSize.Width);
                MarkDesignExpansion();
                ApplyExpansion();
                var design = root.Size.IsEmpty ? ClientSize : root.Size;
                var hiddenRows = new List<Tuple<int, int>>(); var usedRows = new List<Tuple<int, int>>();
                CollectRows(root, Point.Empty, false, true, hiddenRows, usedRows);
                var collapse = Mapper.Subtract(hiddenRows, usedRows);
                var tall = new List<Tuple<int, int, int>>();
                CollectTall(root, Point.Empty, tall, ClientSize.Height < design.Height - collapse.Sum(r => r.Item2 - r.Item1));
                var mapper = new Mapper(design, ClientSize, tall, collapse);
                AutoScrollMinSize = mapper.MinSize;
                var shownControls = new HashSet<Control>();
                var shownStrips = new HashSet<TabControl>();
                captionsOffset = offset = AutoScrollPosition;
                LayoutItem(root, new Point(offset.X, offset.Y), true, mapper, shownControls, shownStrips, offset);
                foreach (var item in Items.OfType<LayoutControlItem>())
                    if (item.Control != null && !shownControls.Contains(item.Control) && item.Control.Parent == this) item.Control.Visible = false;
                foreach (var strip in tabStrips.Values) if (!shownStrips.Contains(strip)) strip.Visible = false;
                Invalidate();
            }
            finally { ResumeLayout(true); inLayout = false; }
            // when that scrolled the control, the captions and frames follow
            if (AutoScrollPosition != offset) RequestLayout();
        }

        Rectangle MapRect(Point abs, Size size, Mapper m, Point offset)
        {
            int x1 = m.X(abs.X - offset.X) + offset.X, x2 = m.X(abs.X - offset.X + size.Width) + offset.X;
            int y1 = m.Y(abs.Y - offset.Y) + offset.Y, y2 = m.Y(abs.Y - offset.Y + size.Height) + offset.Y;
            return Rectangle.FromLTRB(x1, y1, x2, y2);
        }

        void LayoutItem(BaseLayoutItem item, Point origin, bool shown, Mapper m, HashSet<Control> shownControls, HashSet<TabControl> shownStrips, Point offset)
        {
            bool visible = shown && item.IsShownSelf;
            var own = visible ? WithHiddenNeighbours(item) : item.Bounds;
            var abs = new Point(origin.X + own.X, origin.Y + own.Y);
            var rect = MapRect(abs, own.Size, m, offset);
            if (item is TabbedControlGroup tg)
            {
                GroupInsets(tg, out int l, out int t, out int r, out int b);
                TabControl strip = null;
                if (visible && tg.ShowTabHeader != DefaultBoolean.False)
                {
                    strip = GetStrip(tg);
                    shownStrips.Add(strip);
                    var shownPages = tg.TabPages.Where(p => p.IsShownSelf).ToList();
                    SyncStrip(strip, tg, shownPages);
                    int h = Math.Max(22, Math.Min(t, strip.ItemSize.Height + 6));
                    strip.SetBounds(rect.X + l, rect.Y + Math.Max(0, t - h - 6), Math.Max(10, rect.Width - l - r), h + 4);
                    strip.Visible = true;
                    frames.Add(Tuple.Create(Rectangle.FromLTRB(rect.X + l - 2, strip.Bottom - 2, rect.Right - r + 2, rect.Bottom - b + 2), (string)null));
                }
                var inner = new Point(abs.X + l, abs.Y + t);
                var sel = tg.SelectedTabPage;
                foreach (var page in tg.TabPages) LayoutItem(page, inner, visible && page == sel, m, shownControls, shownStrips, offset);
                return;
            }
            if (item is LayoutGroup g)
            {
                GroupInsets(g, out int l, out int t, out int r, out int b);
                bool framed = g.GroupBordersVisible && g.Parent != null && !(g.Parent is TabbedControlGroup);
                if (visible && framed) frames.Add(Tuple.Create(rect, g.TextVisible ? g.Text : null));
                PlaceExpandButton(g, visible && framed && g.TextVisible && g.ExpandButtonVisible, rect, shownControls);
                PlaceHeaderButtons(g, visible && framed, rect, shownControls);
                var inner = new Point(abs.X + l, abs.Y + t);
                foreach (var c in g.Items) LayoutItem(c, inner, visible && g.Expanded, m, shownControls, shownStrips, offset);
                return;
            }
            if (!visible) return;
            var pad = item.Padding;
            var content = Rectangle.FromLTRB(rect.Left + pad.Left, rect.Top + pad.Top, rect.Right - pad.Right, rect.Bottom - pad.Bottom);
            bool hasText = item.TextVisible && !string.IsNullOrEmpty(item.Text);
            var font = item.AppearanceItemCaption.Options.UseFont && item.AppearanceItemCaption.Font != null ? item.AppearanceItemCaption.Font : Font;
            if (item.AppearanceItemCaption.FontStyleDelta != FontStyle.Regular) font = new Font(font, font.Style | item.AppearanceItemCaption.FontStyleDelta);
            var color = item.AppearanceItemCaption.Options.UseForeColor ? item.AppearanceItemCaption.ForeColor : ForeColor;
            if (item is SimpleLabelItem)
            {
                if (hasText) captions.Add(Tuple.Create(content, item.Text, font, color, ContentAlignment.MiddleLeft));
                return;
            }
            if (item is SimpleSeparator) { frames.Add(Tuple.Create(new Rectangle(content.X, content.Y + content.Height / 2, content.Width, 1), (string)null)); return; }
            var lci = item as LayoutControlItem;
            if (lci == null) return;
            int dist = item.TextToControlDistance >= 0 ? item.TextToControlDistance : (item.Parent?.OptionsItemText.TextToControlDistance ?? 3);
            var controlRect = content;
            if (hasText)
            {
                var measured = TextRenderer.MeasureText(item.Text, font, Size.Empty, TextFormatFlags.NoPadding | TextFormatFlags.SingleLine);
                // the designer's caption width, widened where this font's text needs more
                int tw = item.TextAlignMode == TextAlignModeItem.AutoSize || item.TextSize.Width <= 0 ? measured.Width : Math.Max(item.TextSize.Width, measured.Width);
                int th = item.TextSize.Height > 0 ? item.TextSize.Height : measured.Height;
                switch (item.TextLocation)
                {
                    case Locations.Top:
                        captions.Add(Tuple.Create(new Rectangle(content.X, content.Y, content.Width, th), item.Text, font, color, ContentAlignment.TopLeft));
                        controlRect = Rectangle.FromLTRB(content.Left, content.Top + th + dist, content.Right, content.Bottom);
                        break;
                    case Locations.Bottom:
                        captions.Add(Tuple.Create(new Rectangle(content.X, content.Bottom - th, content.Width, th), item.Text, font, color, ContentAlignment.BottomLeft));
                        controlRect = Rectangle.FromLTRB(content.Left, content.Top, content.Right, content.Bottom - th - dist);
                        break;
                    case Locations.Right:
                        captions.Add(Tuple.Create(new Rectangle(content.Right - tw, content.Y, tw, Math.Min(content.Height, 22)), item.Text, font, color, ContentAlignment.MiddleLeft));
                        controlRect = Rectangle.FromLTRB(content.Left, content.Top, content.Right - tw - dist, content.Bottom);
                        break;
                    default:
                        captions.Add(Tuple.Create(new Rectangle(content.X, content.Y, tw, Math.Min(content.Height, Math.Max(th, 22))), item.Text, font, color, ContentAlignment.MiddleLeft));
                        controlRect = Rectangle.FromLTRB(content.Left + tw + dist, content.Top, content.Right, content.Bottom);
                        break;
                }
            }
            var control = lci.Control;
            if (control == null) return;
            if (control.Parent == null) Controls.Add(control);
            if (!IsTallControl(lci) && control.Height > 0 && control.Height < controlRect.Height && !(control is LabelControl))
                controlRect.Height = Math.Max(control.Height, Math.Min(controlRect.Height, 24));
            if (control.Parent == this) control.SetBounds(controlRect.X, controlRect.Y, Math.Max(1, controlRect.Width), Math.Max(1, controlRect.Height));
            control.Visible = lci.ContentVisible;
            shownControls.Add(control);
        }

        /// <summary>The expand button in a group's caption (before the text or at its right end): it opens or collapses the group.</summary>
        void PlaceExpandButton(LayoutGroup g, bool shown, Rectangle rect, HashSet<Control> shownControls)
        {
            if (!expandButtons.TryGetValue(g, out ExpandButton button))
            {
                if (!shown) return;
                button = new ExpandButton { Size = new Size(18, 18), Cursor = Cursors.Hand };
                var group = g;
                button.Click += (s, e) => group.Expanded = !group.Expanded;
                expandButtons[g] = button;
                Controls.Add(button);
            }
            button.Visible = shown;
            if (!shown) return;
            if (button.Expanded != g.Expanded) { button.Expanded = g.Expanded; button.Invalidate(); }
            bool before = g.HeaderButtonsLocation == DevExpress.Utils.GroupElementLocation.BeforeText;
            button.Location = new Point(before ? rect.X + 4 : rect.Right - button.Width - 4, rect.Y + 3);
            if (before) captionIndents[rect] = button.Width + 2;
            button.BringToFront();
            shownControls.Add(button);
        }

        /// <summary>A small box showing "-" on an open group and "+" on a collapsed one.</summary>
        sealed class ExpandButton : Control
        {
            public bool Expanded;
            public ExpandButton() { SetStyle(ControlStyles.Selectable, false); }
            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                var r = new Rectangle(2, 2, Width - 5, Height - 5);
                e.Graphics.FillRectangle(SystemBrushes.Window, r);
                e.Graphics.DrawRectangle(SystemPens.ControlDarkDark, r);
                int cx = r.X + r.Width / 2, cy = r.Y + r.Height / 2;
                using (var pen = new Pen(SystemColors.ControlText, 2))
                {
                    e.Graphics.DrawLine(pen, r.X + 3, cy, r.Right - 3, cy);
                    if (!Expanded) e.Graphics.DrawLine(pen, cx, r.Y + 3, cx, r.Bottom - 3);
                }
            }
        }

        /// <summary>Notes for each group which expanded state its designer height is for.</summary>
        void MarkDesignExpansion()
        {
            if (root == null) return;
            foreach (var g in Items.OfType<LayoutGroup>()) if (g.SizedExpanded == null) g.SizedExpanded = g.Expanded;
        }
        /// <summary>A group opened or collapsed since: it takes its content's height or its caption's, and the items below it move.</summary>
        void ApplyExpansion()
        {
            foreach (var g in Items.OfType<LayoutGroup>())
            {
                if (g.SizedExpanded == null || g.SizedExpanded == g.Expanded || g is TabbedControlGroup || g.Parent == null || g.Parent is TabbedControlGroup) continue;
                int oldHeight = g.Height, newHeight;
                if (g.OtherHeight > 0) newHeight = g.OtherHeight;
                else if (g.Expanded)
                {
                    var list = g.Items.Where(c => !c.Size.IsEmpty).ToList();
                    int maxBottom = list.Count == 0 ? 0 : list.Max(c => c.Y + c.Height), maxRight = list.Count == 0 ? 0 : list.Max(c => c.X + c.Width);
                    newHeight = Math.Max(oldHeight, maxBottom + CollapsedHeight + Math.Max(0, g.Width - maxRight) / 2);
                }
                else { GroupInsets(g, out int l, out int t, out int r, out int b); newHeight = t >= 20 ? t : CollapsedHeight; }
                g.OtherHeight = oldHeight;
                g.SizedExpanded = g.Expanded;
                g.Size = new Size(g.Width, newHeight);
                MoveBelow(g, g.Y + oldHeight, newHeight - oldHeight);
            }
        }
        const int CollapsedHeight = 27;
        /// <summary>Moves the items under a group that changed height by delta, and grows its parents by as much.</summary>
        static void MoveBelow(BaseLayoutItem item, int oldBottom, int delta)
        {
            var p = item.Parent;
            if (p == null || delta == 0 || p.Size.IsEmpty) return;
            if (!(p is TabbedControlGroup))
                foreach (var s in p.Items) if (s != item && s.Y >= oldBottom) s.Location = new Point(s.X, s.Y + delta);
            int parentBottom = p.Y + p.Height;
            p.Size = new Size(p.Width, Math.Max(0, p.Height + delta));
            MoveBelow(p, parentBottom, delta);
        }

        readonly Dictionary<DevExpress.XtraEditors.ButtonsPanelControl.GroupBoxButton, CheckBox> headerBoxes = new Dictionary<DevExpress.XtraEditors.ButtonsPanelControl.GroupBoxButton, CheckBox>();
        /// <summary>Shows a group's check-style header buttons as check boxes in its caption; their state is the button's Checked.</summary>
        void PlaceHeaderButtons(LayoutGroup g, bool shown, Rectangle rect, HashSet<Control> shownControls)
        {
            captionIndents.TryGetValue(rect, out int indent);
            int x = rect.X + 8 + indent + (g.TextVisible ? TextRenderer.MeasureText(g.Text ?? string.Empty, new Font(Font, FontStyle.Bold)).Width + 8 : 0);
            foreach (var b in g.CustomHeaderButtons.OfType<DevExpress.XtraEditors.ButtonsPanelControl.GroupBoxButton>())
            {
                if (!headerBoxes.TryGetValue(b, out CheckBox box))
                {
                    box = new CheckBox { AutoSize = true, Text = b.Caption, Checked = b.Checked };
                    var button = b;
                    box.CheckedChanged += (s, e) => button.Checked = box.Checked;
                    headerBoxes[b] = box;
                    Controls.Add(box);
                }
                box.Checked = b.Checked;
                box.Visible = shown && b.Visible;
                if (!box.Visible) continue;
                box.Location = new Point(x, rect.Y + 2);
                x += box.Width + 6;
                box.BringToFront();
                shownControls.Add(box);
            }
        }

        TabControl GetStrip(TabbedControlGroup tg)
        {
            if (tabStrips.TryGetValue(tg, out TabControl strip)) return strip;
            strip = new TabControl { TabStop = false };
            strip.SelectedIndexChanged += (s, e) =>
            {
                if (strip.Tag != null) return;
                var page = strip.SelectedTab?.Tag as LayoutGroup;
                if (page != null && page != tg.SelectedTabPage) tg.SelectedTabPage = page;
                DoLayoutItems();
            };
            tabStrips[tg] = strip;
            Controls.Add(strip);
            return strip;
        }
        static void SyncStrip(TabControl strip, TabbedControlGroup tg, List<LayoutGroup> pages)
        {
            strip.Tag = "sync";
            try
            {
                bool same = strip.TabPages.Count == pages.Count && strip.TabPages.Cast<TabPage>().Select(p => p.Tag).SequenceEqual(pages);
                if (!same)
                {
                    strip.TabPages.Clear();
                    foreach (var p in pages) strip.TabPages.Add(new TabPage(p.Text) { Tag = p });
                }
                else for (int i = 0; i < pages.Count; i++) if (strip.TabPages[i].Text != pages[i].Text) strip.TabPages[i].Text = pages[i].Text;
                int index = pages.IndexOf(tg.SelectedTabPage);
                if (index >= 0 && strip.SelectedIndex != index) strip.SelectedIndex = index;
            }
            finally { strip.Tag = null; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Captions and frames are shifted by how far the panel scrolled since the layout (the mouse wheel, a control scrolled into view): they move with the controls
            e.Graphics.TranslateTransform(AutoScrollPosition.X - captionsOffset.X, AutoScrollPosition.Y - captionsOffset.Y);
            using (var pen = new Pen(SystemColors.ControlDark))
                foreach (var f in frames)
                {
                    var r = f.Item1;
                    if (f.Item2 != null)
                    {
                        var size = TextRenderer.MeasureText(f.Item2, Font);
                        int headerH = Math.Max(size.Height + 6, 24);
                        using (var b = new SolidBrush(SystemColors.ControlLight)) e.Graphics.FillRectangle(b, r.X, r.Y, r.Width, headerH);
                        captionIndents.TryGetValue(r, out int indent);
                        TextRenderer.DrawText(e.Graphics, f.Item2, new Font(Font, FontStyle.Bold), new Rectangle(r.X + 6 + indent, r.Y, r.Width - 12 - indent, headerH), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
                    }
                    if (r.Height <= 1) e.Graphics.DrawLine(pen, r.Left, r.Top, r.Right, r.Top);
                    else e.Graphics.DrawRectangle(pen, r.X, r.Y, Math.Max(0, r.Width - 1), Math.Max(0, r.Height - 1));
                }
            foreach (var c in captions)
            {
                var flags = TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine | TextFormatFlags.NoPadding;
                flags |= c.Item5 == ContentAlignment.TopLeft ? TextFormatFlags.Top : c.Item5 == ContentAlignment.BottomLeft ? TextFormatFlags.Bottom : TextFormatFlags.VerticalCenter;
                TextRenderer.DrawText(e.Graphics, c.Item2, c.Item3, c.Item1, c.Item4, flags);
            }
        }
        protected override void OnScroll(ScrollEventArgs se) { base.OnScroll(se); DoLayoutItems(); }
        #endregion

        #region saving the layout
        /// <summary>Writes each item's visibility, text, place and selected tab as XML.</summary>
        public void SaveLayoutToStream(Stream stream)
        {
            var doc = new XElement("LayoutControl", new XAttribute("Version", LayoutVersion ?? string.Empty),
                Items.Where(i => !string.IsNullOrEmpty(i.Name)).Select(i =>
                {
                    var x = new XElement("Item", new XAttribute("Name", i.Name), new XAttribute("Visibility", i.Visibility), new XAttribute("Text", i.Text ?? string.Empty),
                        new XAttribute("X", i.X), new XAttribute("Y", i.Y), new XAttribute("Width", i.Width), new XAttribute("Height", i.Height));
                    if (i is TabbedControlGroup t) x.Add(new XAttribute("SelectedTabPageIndex", t.SelectedTabPageIndex));
                    if (i is LayoutGroup g) x.Add(new XAttribute("Expanded", g.Expanded));
                    return x;
                }));
            doc.Save(stream);
        }
        /// <summary>
        /// The OptionsSerialization flags are ignored: text, bounds and visibility are always
        /// restored, while DevExpress honours flags such as RestoreLayoutItemText. Only items
        /// matched by Name are changed, and elements that name no item are skipped.
        /// </summary>
        public void RestoreLayoutFromStream(Stream stream)
        {
            var doc = XElement.Load(stream);
            string version = (string)doc.Attribute("Version") ?? string.Empty;
            if (version != (LayoutVersion ?? string.Empty)) LayoutUpgrade?.Invoke(this, new LayoutUpgradeEventArgs(version));
            var byName = Items.Where(i => !string.IsNullOrEmpty(i.Name)).GroupBy(i => i.Name).ToDictionary(g => g.Key, g => g.First());
            foreach (var x in doc.Elements("Item"))
            {
                if (!byName.TryGetValue((string)x.Attribute("Name") ?? string.Empty, out BaseLayoutItem item)) continue;
                if (Enum.TryParse((string)x.Attribute("Visibility"), out DevExpress.XtraLayout.Utils.LayoutVisibility v)) item.Visibility = v;
                item.Text = (string)x.Attribute("Text") ?? item.Text;
                item.Location = new Point((int?)x.Attribute("X") ?? item.X, (int?)x.Attribute("Y") ?? item.Y);
                item.Size = new Size((int?)x.Attribute("Width") ?? item.Width, (int?)x.Attribute("Height") ?? item.Height);
                if (item is TabbedControlGroup t && x.Attribute("SelectedTabPageIndex") != null) t.SelectedTabPageIndex = (int)x.Attribute("SelectedTabPageIndex");
                if (item is LayoutGroup g && x.Attribute("Expanded") != null) g.Expanded = (bool)x.Attribute("Expanded");
            }
            RequestLayout();
        }
        public void SaveLayoutToXml(string path) { using (var s = File.Create(path)) SaveLayoutToStream(s); }
        public void RestoreLayoutFromXml(string path) { using (var s = File.OpenRead(path)) RestoreLayoutFromStream(s); }
        #endregion
    }

    /// <summary>
    /// None of these flags is read anywhere in this stub; they only keep code that sets them
    /// compiling.
    /// </summary>
    public class OptionsSerialization
    {
        public bool RestoreAppearanceItemCaption { get; set; } = true;
        public bool RestoreAppearanceTabPage { get; set; } = true;
        public bool RestoreGroupPadding { get; set; } = true;
        public bool RestoreGroupSpacing { get; set; } = true;
        public bool RestoreLayoutGroupAppearanceGroup { get; set; } = true;
        public bool RestoreLayoutItemPadding { get; set; } = true;
        public bool RestoreLayoutItemSpacing { get; set; } = true;
        public bool RestoreLayoutItemText { get; set; } = true;
        public bool RestoreTabbedGroupAppearanceTabPage { get; set; } = true;
        public bool RestoreRootGroupPadding { get; set; } = true;
        public bool RestoreRootGroupSpacing { get; set; } = true;
        public bool RestoreTextToControlDistance { get; set; } = true;
        public bool RestoreLayoutItemCustomizationFormText { get; set; } = true;
    }
}
