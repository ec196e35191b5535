// Stands in for DevExpress (DevExpress.XtraBars: bar manager, bar items, popup menus, ribbon, docking, alerts):
// a plain working replacement built on WinForms. Bar items become tool strip and menu items that raise ItemClick;
// the ribbon is a tab control of tool strips; dock panels are panels on the form.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }
    public enum BarCheckStyles { Standard, Radio }
    public enum CheckBoxVisibility { None, BeforeText, AfterText }
    public enum BarItemLinkAlignment { Default, Left, Right }
    public enum BarStaticItemSize { None, Content, Spring }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }

    #region event args
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);
    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }
    public delegate void ListItemClickEventHandler(object sender, ListItemClickEventArgs e);
    public class ListItemClickEventArgs : EventArgs
    {
        public ListItemClickEventArgs(BarListItem item, int index) { Item = item; Index = index; }
        public BarListItem Item { get; }
        public int Index { get; }
    }
    public delegate void ItemCancelEventHandler(object sender, ItemCancelEventArgs e);
    public class ItemCancelEventArgs : CancelEventArgs
    {
        public ItemCancelEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }
    #endregion

    public class BarManagerCategory
    {
        public BarManagerCategory() { }
        public BarManagerCategory(string name, Guid guid) { Name = name; Guid = guid; }
        public BarManagerCategory(string name, Guid guid, bool visible) : this(name, guid) { Visible = visible; }
        public string Name { get; set; }
        public Guid Guid { get; set; }
        public bool Visible { get; set; } = true;
    }
    public class BarManagerCategoryCollection : List<BarManagerCategory>
    {
        public BarManagerCategory this[string name] { get { return Find(c => c.Name == name); } }
    }

    public class BarItemImageOptions
    {
        public Image Image { get; set; }
        public Image LargeImage { get; set; }
        public Image DisabledImage { get; set; }
        public Image DisabledLargeImage { get; set; }
        public int ImageIndex { get; set; } = -1;
        public int LargeImageIndex { get; set; } = -1;
        public int DisabledImageIndex { get; set; } = -1;
        public int DisabledLargeImageIndex { get; set; } = -1;
        public object SvgImage { get; set; }
        public bool AllowGlyphSkinning { get; set; }
    }

    public class BarItemAppearance
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
        public AppearanceObject Pressed { get; } = new AppearanceObject();
        public AppearanceObject Disabled { get; } = new AppearanceObject();
    }

    /// <summary>A command (button, sub-menu, check, editor...) shown by links in menus, tool strips and the ribbon.</summary>
    public class BarItem : Component
    {
        string caption = string.Empty; bool enabled = true; BarItemVisibility visibility = BarItemVisibility.Always;
        readonly List<ToolStripItem> views = new List<ToolStripItem>();
        public BarItem() { }
        public BarManager Manager { get; set; }
        internal RibbonControl Ribbon { get; set; }
        public string Caption { get { return caption; } set { caption = value ?? string.Empty; UpdateViews(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; UpdateViews(); } }
        public BarItemVisibility Visibility { get { return visibility; } set { visibility = value; UpdateViews(); } }
        public object Tag { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public Guid CategoryGuid { get; set; }
        public BarManagerCategory Category { get; set; }
        public string Hint { get; set; }
        public string Description { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public BarShortcut ItemShortcut { get; set; }
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
        public Image Glyph { get { return ImageOptions.Image; } set { ImageOptions.Image = value; UpdateViews(); } }
        public Image LargeGlyph { get { return ImageOptions.LargeImage; } set { ImageOptions.LargeImage = value; UpdateViews(); } }
        public Image GlyphDisabled { get { return ImageOptions.DisabledImage; } set { ImageOptions.DisabledImage = value; } }
        public Image LargeGlyphDisabled { get { return ImageOptions.DisabledLargeImage; } set { ImageOptions.DisabledLargeImage = value; } }
        public int ImageIndex { get { return ImageOptions.ImageIndex; } set { ImageOptions.ImageIndex = value; UpdateViews(); } }
        public int LargeImageIndex { get { return ImageOptions.LargeImageIndex; } set { ImageOptions.LargeImageIndex = value; UpdateViews(); } }
        public int ImageIndexDisabled { get { return ImageOptions.DisabledImageIndex; } set { ImageOptions.DisabledImageIndex = value; } }
        public int LargeImageIndexDisabled { get { return ImageOptions.DisabledLargeImageIndex; } set { ImageOptions.DisabledLargeImageIndex = value; } }
        public RibbonItemStyles RibbonStyle { get; set; } = RibbonItemStyles.All;
        public BarItemPaintStyle PaintStyle { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        public BarItemAppearance ItemAppearance { get; } = new BarItemAppearance();
        public BarItemAppearance ItemInMenuAppearance { get; } = new BarItemAppearance();
        public bool AllowRightClickInMenu { get; set; } = true;
        public int Width { get; set; }
        public HorzAlignment CaptionAlignment { get; set; }
        public string AccessibleName { get; set; }
        public string AccessibleDescription { get; set; }
        public event ItemClickEventHandler ItemClick;
        public event ItemClickEventHandler ItemPress;
        public event ItemClickEventHandler ItemDoubleClick;
        public BarItemLinkCollection Links { get; } = new BarItemLinkCollection(null);

        /// <summary>Raises ItemClick (the item's, then the manager's or ribbon's).</summary>
        public virtual void PerformClick() { PerformClick(null); }
        internal virtual void PerformClick(BarItemLink link)
        {
            if (!enabled) return;
            var e = new ItemClickEventArgs(this, link);
            Ribbon?.HideOverflow();
            ItemPress?.Invoke(this, e);
            ItemClick?.Invoke(this, e);
            Manager?.RaiseItemClick(e);
            Ribbon?.RaiseItemClick(e);
        }
        internal bool IsShown { get { return visibility == BarItemVisibility.Always || visibility == BarItemVisibility.OnlyInRuntime; } }
        internal Image GetImage(bool large)
        {
            var img = large ? (ImageOptions.LargeImage ?? ImageOptions.Image) : (ImageOptions.Image ?? ImageOptions.LargeImage);
            if (img != null) return img;
            var lists = new List<object>();
            if (Ribbon != null) { lists.Add(large ? Ribbon.LargeImages : Ribbon.Images); lists.Add(large ? Ribbon.Images : Ribbon.LargeImages); }
            if (Manager != null) { lists.Add(large ? Manager.LargeImages : Manager.Images); lists.Add(large ? Manager.Images : Manager.LargeImages); }
            int[] indexes = large ? new[] { ImageOptions.LargeImageIndex, ImageOptions.ImageIndex } : new[] { ImageOptions.ImageIndex, ImageOptions.LargeImageIndex };
            foreach (var list in lists)
                foreach (int index in indexes)
                {
                    if (index < 0) continue;
                    if (list is ImageCollection ic && index < ic.Images.Count) { if (ic.Images.IsPlaceholder(index)) continue; return ic.Images[index]; }
                    if (list is ImageList il && index < il.Images.Count) return il.Images[index];
                }
            return null;
        }
        /// <summary>A new tool strip item that shows this item (kept so later changes reach it).</summary>
        internal ToolStripItem CreateView(bool inMenu, bool large, BarItemLink link)
        {
            var view = CreateToolStripItem(inMenu, large, link);
            view.Tag = this;
            views.Add(view);
            view.Disposed += (s, e) => views.Remove(view);
            ApplyView(view);
            return view;
        }
        protected virtual ToolStripItem CreateToolStripItem(bool inMenu, bool large, BarItemLink link)
        {
            ToolStripItem item = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            item.Image = GetImage(large && !inMenu);
            if (large && !inMenu) { item.TextImageRelation = TextImageRelation.ImageAboveText; item.ImageScaling = ToolStripItemImageScaling.None; }
            item.Click += (s, e) => PerformClick(link);
            return item;
        }
        protected virtual void ApplyView(ToolStripItem view)
        {
            view.Text = caption;
            view.Enabled = enabled;
            view.Available = IsShown;
            view.ToolTipText = Hint ?? SuperTip?.ToString();
        }
        protected void UpdateViews() { foreach (var v in views.ToArray()) ApplyView(v); }
        internal IEnumerable<ToolStripItem> Views { get { return views; } }
        public void Refresh() { UpdateViews(); }
    }

    public class BarShortcut
    {
        public BarShortcut() { }
        public BarShortcut(Keys key) { Key = key; }
        public Keys Key { get; set; }
    }

    public class BarButtonItem : BarItem
    {
        bool down;
        public BarButtonItem() { }
        public BarButtonItem(BarManager manager, string caption) { Manager = manager; Caption = caption; manager?.Items.Add(this); }
        public BarButtonStyle ButtonStyle { get; set; }
        public IComponent DropDownControl { get; set; }
        public bool ActAsDropDown { get; set; }
        public bool AllowAllUp { get; set; }
        public int GroupIndex { get; set; }
        public bool Down { get { return down; } set { down = value; UpdateViews(); DownChanged?.Invoke(this, new ItemClickEventArgs(this, null)); } }
        public event ItemClickEventHandler DownChanged;
        public DefaultBoolean AllowDrawArrow { get; set; }
        protected override ToolStripItem CreateToolStripItem(bool inMenu, bool large, BarItemLink link)
        {
            if (ButtonStyle == BarButtonStyle.DropDown && DropDownControl is PopupMenu pm)
            {
                ToolStripDropDownItem dd = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripSplitButton();
                dd.Image = GetImage(large && !inMenu);
                if (large && !inMenu) { dd.TextImageRelation = TextImageRelation.ImageAboveText; dd.ImageScaling = ToolStripItemImageScaling.None; }
                dd.DropDownItems.Add(new ToolStripSeparator());
                dd.DropDownOpening += (s, e) => pm.FillDropDown(dd.DropDownItems);
                if (dd is ToolStripSplitButton sb) sb.ButtonClick += (s, e) => { if (ActAsDropDown) sb.ShowDropDown(); else PerformClick(link); };
                else dd.Click += (s, e) => PerformClick(link);
                return dd;
            }
            var item = base.CreateToolStripItem(inMenu, large, link);
            if (ButtonStyle == BarButtonStyle.Check) item.Click += (s, e) => { Down = !Down; };
            return item;
        }
        protected override void ApplyView(ToolStripItem view)
        {
            base.ApplyView(view);
            if (view is ToolStripButton b) b.Checked = down;
            else if (view is ToolStripMenuItem m && ButtonStyle == BarButtonStyle.Check) m.Checked = down;
        }
    }

    public class BarLargeButtonItem : BarButtonItem { }

    /// <summary>A sub-menu: its links show in a drop-down.</summary>
    public class BarSubItem : BarItem
    {
        public BarSubItem() { ItemLinks = new BarItemLinkCollection(this); LinksPersistInfo = new LinksInfo(ItemLinks); }
        public BarSubItem(BarManager manager, string caption) : this() { Manager = manager; Caption = caption; manager?.Items.Add(this); }
        public BarItemLinkCollection ItemLinks { get; }
        public LinksInfo LinksPersistInfo { get; }
        public DefaultBoolean AllowDrawArrow { get; set; }
        public MenuDrawMode MenuDrawMode { get; set; }
        public int MenuBarWidth { get; set; }
        public event EventHandler Popup;
        public event EventHandler CloseUp;
        public BarItemLink AddItem(BarItem item) { return ItemLinks.Add(item); }
        public void AddItems(BarItem[] items) { foreach (var i in items) ItemLinks.Add(i); }
        public void ClearLinks() { ItemLinks.Clear(); }
        public BarItemLink InsertItem(BarItemLink before, BarItem item) { return ItemLinks.Insert(before, item); }
        protected override ToolStripItem CreateToolStripItem(bool inMenu, bool large, BarItemLink link)
        {
            // A menu's sub-item with no links and nothing filling it is clicked like a button (a drop-down opens on hover).
            if (inMenu && ItemLinks.Count == 0 && Popup == null) return base.CreateToolStripItem(inMenu, large, link);
            ToolStripDropDownItem dd = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton { ShowDropDownArrow = AllowDrawArrow != DefaultBoolean.False };
            dd.Image = GetImage(large && !inMenu);
            if (large && !inMenu) { dd.TextImageRelation = TextImageRelation.ImageAboveText; dd.ImageScaling = ToolStripItemImageScaling.None; }
            dd.DropDownItems.Add(new ToolStripSeparator());
            dd.DropDownOpening += (s, e) => { Popup?.Invoke(this, EventArgs.Empty); PerformClick(link); BarItemLinkCollection.Fill(dd.DropDownItems, ItemLinks, true, false); };
            dd.DropDownClosed += (s, e) => CloseUp?.Invoke(this, EventArgs.Empty);
            return dd;
        }
    }
    public enum MenuDrawMode { Default, SmallImagesText, LargeImagesText, LargeImagesTextDescription }

    /// <summary>A check item: Checked toggles on click and raises CheckedChanged.</summary>
    public class BarCheckItem : BarItem
    {
        bool isChecked;
        public BarCheckItem() { }
        public BarCheckItem(BarManager manager, bool isChecked) { Manager = manager; this.isChecked = isChecked; manager?.Items.Add(this); }
        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                UpdateViews();
                if (value && GroupIndex != 0 && Manager != null)
                    foreach (var other in Manager.Items.OfType<BarCheckItem>()) if (other != this && other.GroupIndex == GroupIndex) other.Checked = false;
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, null));
            }
        }
        [Bindable(true)]
        public bool BindableChecked { get { return Checked; } set { Checked = value; } }
        public int GroupIndex { get; set; }
        public BarCheckStyles CheckStyle { get; set; }
        public CheckBoxVisibility CheckBoxVisibility { get; set; }
        public event ItemClickEventHandler CheckedChanged;
        protected override ToolStripItem CreateToolStripItem(bool inMenu, bool large, BarItemLink link)
        {
            var item = base.CreateToolStripItem(inMenu, large, link);
            item.Click += (s, e) => { if (CheckStyle == BarCheckStyles.Radio && GroupIndex != 0) Checked = true; else Checked = !Checked; };
            return item;
        }
        internal override void PerformClick(BarItemLink link) { base.PerformClick(link); }
        protected override void ApplyView(ToolStripItem view)
        {
            base.ApplyView(view);
            if (view is ToolStripButton b) b.Checked = isChecked;
            else if (view is ToolStripMenuItem m) m.Checked = isChecked;
        }
    }

    public class BarToggleSwitchItem : BarCheckItem { }

    /// <summary>A text shown in a bar or status bar.</summary>
    public class BarStaticItem : BarItem
    {
        public DefaultBoolean AllowHtmlText { get; set; }
        public BarStaticItemSize AutoSize { get; set; } = BarStaticItemSize.Content;
        public bool ShowImageInToolbar { get; set; } = true;
        public StringAlignment TextAlignment { get; set; }
        public int LeftIndent { get; set; }
        public int RightIndent { get; set; }
        protected override ToolStripItem CreateToolStripItem(bool inMenu, bool large, BarItemLink link)
        {
            var l = new ToolStripStatusLabel { Image = GetImage(false), Spring = AutoSize == BarStaticItemSize.Spring, TextAlign = ContentAlignment.MiddleLeft };
            l.Click += (s, e) => PerformClick(link);
            return l;
        }
        protected override void ApplyView(ToolStripItem view)
        {
            base.ApplyView(view);
            if (AllowHtmlText == DefaultBoolean.True) view.Text = HtmlCaption.ToText(view.Text);
        }
    }

    /// <summary>A heading inside a menu.</summary>
    public class BarHeaderItem : BarItem
    {
        protected override ToolStripItem CreateToolStripItem(bool inMenu, bool large, BarItemLink link)
        {
            var l = new ToolStripLabel();
            l.Font = new Font(l.Font, FontStyle.Bold);
            return l;
        }
    }

    /// <summary>An editor in a bar or ribbon: Edit gives its settings, EditValue its value.</summary>
    public class BarEditItem : BarItem
    {
        object editValue;
        public BarEditItem() { }
        public BarEditItem(BarManager manager, RepositoryItem edit) { Manager = manager; Edit = edit; manager?.Items.Add(this); }
        public RepositoryItem Edit { get; set; }
        public int EditWidth { get; set; } = 100;
        public int EditHeight { get; set; }
        public event EventHandler EditValueChanged;
        public event ItemCancelEventHandler ShowingEditor;
        public event ItemClickEventHandler HiddenEditor;
        public event ItemClickEventHandler ShownEditor;
        [Bindable(true)]
        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value)) return;
                editValue = value;
                foreach (var v in Views) if (v is ToolStripControlHost h && h.Control is BaseEdit be && !Equals(be.EditValue, value)) be.EditValue = value;
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        protected override ToolStripItem CreateToolStripItem(bool inMenu, bool large, BarItemLink link)
        {
            var editor = Edit != null ? Edit.CreateEditor() : new TextEdit();
            editor.Width = EditWidth;
            editor.EditValue = editValue;
            editor.EditValueChanged += (s, e) => EditValue = editor.EditValue;
            var host = new ToolStripControlHost(editor) { AutoSize = false, Width = EditWidth, Height = Math.Max(22, editor.Height) };
            return host;
        }
        protected override void ApplyView(ToolStripItem view)
        {
            view.Enabled = Enabled;
            view.Available = IsShown;
        }
    }

    /// <summary>A list of strings shown as menu entries; a click raises ListItemClick with the index.</summary>
    public class BarListItem : BarItem
    {
        public System.Collections.Specialized.StringCollection Strings { get; } = new System.Collections.Specialized.StringCollection();
        public bool ShowChecks { get; set; }
        public int ItemIndex { get; set; } = -1;
        public int DataIndex { get { return ItemIndex; } set { ItemIndex = value; } }
        public event ListItemClickEventHandler ListItemClick;
        protected override ToolStripItem CreateToolStripItem(bool inMenu, bool large, BarItemLink link)
        {
            ToolStripDropDownItem dd = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            dd.DropDownItems.Add(new ToolStripSeparator());
            dd.DropDownOpening += (s, e) =>
            {
                dd.DropDownItems.Clear();
                for (int i = 0; i < Strings.Count; i++)
                {
                    int index = i;
                    var mi = new ToolStripMenuItem(Strings[i]) { Checked = ShowChecks && i == ItemIndex };
                    mi.Click += (s2, e2) => { ItemIndex = index; ListItemClick?.Invoke(this, new ListItemClickEventArgs(this, index)); PerformClick(link); };
                    dd.DropDownItems.Add(mi);
                }
            };
            return dd;
        }
    }

    /// <summary>A link of an item placed in a menu, bar or ribbon group.</summary>
    public class BarItemLink
    {
        bool beginGroup, visible = true;
        internal BarItemLink(BarItem item, BarItemLinkCollection owner) { Item = item; Owner = owner; }
        public BarItem Item { get; }
        internal BarItemLinkCollection Owner { get; }
        public bool BeginGroup { get { return beginGroup; } set { beginGroup = value; Owner?.OnChanged(); } }
        public bool Visible { get { return visible; } set { visible = value; Owner?.OnChanged(); } }
        public string Caption { get { return Item.Caption; } set { Item.Caption = value; } }
        public object Data { get; set; }
        public int ImageIndex { get; set; } = -1;
        public RibbonItemStyles UserRibbonStyle { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        public void Focus() { }
    }

    public class BarItemLinkCollection : IEnumerable<BarItemLink>
    {
        readonly List<BarItemLink> links = new List<BarItemLink>();
        readonly object owner;
        internal event EventHandler Changed;
        internal BarItemLinkCollection(object owner) { this.owner = owner; }
        internal void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
        public int Count { get { return links.Count; } }
        public BarItemLink this[int index] { get { return links[index]; } }
        public BarItemLink Add(BarItem item) { return Add(item, false); }
        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            var link = new BarItemLink(item, this);
            links.Add(link);
            item.Links.links.Add(link);
            if (beginGroup) link.BeginGroup = true; else OnChanged();
            return link;
        }
        public BarItemLink Insert(int index, BarItem item) { var link = new BarItemLink(item, this); links.Insert(Math.Max(0, Math.Min(index, links.Count)), link); OnChanged(); return link; }
        public BarItemLink Insert(BarItemLink before, BarItem item) { int i = before == null ? links.Count : links.IndexOf(before); return Insert(i < 0 ? links.Count : i, item); }
        public void Remove(BarItemLink link) { links.Remove(link); OnChanged(); }
        public void Remove(BarItem item) { links.RemoveAll(l => l.Item == item); OnChanged(); }
        public void RemoveAt(int index) { links.RemoveAt(index); OnChanged(); }
        public void Clear() { links.Clear(); OnChanged(); }
        public bool Contains(BarItem item) { return links.Any(l => l.Item == item); }
        public IEnumerator<BarItemLink> GetEnumerator() { return links.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return links.GetEnumerator(); }
        /// <summary>Fills tool strip items with views of the links (groups start with a separator).</summary>
        internal static void Fill(ToolStripItemCollection target, IEnumerable<BarItemLink> links, bool inMenu, bool large)
        {
            foreach (ToolStripItem old in target.Cast<ToolStripItem>().ToArray()) { target.Remove(old); old.Dispose(); }
            foreach (var link in links)
            {
                if (!link.Visible) continue;
                if (link.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                bool isLarge = large && (link.Item.RibbonStyle & RibbonItemStyles.Large) != 0;
                var view = link.Item.CreateView(inMenu, isLarge, link);
                if (link.Alignment == BarItemLinkAlignment.Right || link.Item.Alignment == BarItemLinkAlignment.Right) view.Alignment = ToolStripItemAlignment.Right;
                target.Add(view);
            }
        }
    }

    /// <summary>The designer's list of links; each entry becomes a link at once.</summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) { Item = item; }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, string caption, bool beginGroup, bool visible, bool mostRecentlyUsed, int width, object data)
            : this(item, beginGroup) { Visible = visible; }
        public BarItem Item { get; }
        public bool BeginGroup { get; }
        public bool Visible { get; } = true;
    }
    [Flags] public enum BarLinkUserDefines { None = 0, Caption = 1, PaintStyle = 2, Width = 4 }
    public class LinksInfo : List<LinkPersistInfo>
    {
        readonly BarItemLinkCollection target;
        internal LinksInfo(BarItemLinkCollection target) { this.target = target; }
        public new void AddRange(IEnumerable<LinkPersistInfo> infos)
        {
            foreach (var i in infos) { base.Add(i); if (i.Item != null) { var l = target.Add(i.Item, i.BeginGroup); if (!i.Visible) l.Visible = false; } }
        }
    }

    public class BarItems : List<BarItem>
    {
        readonly Action<BarItem> onAdd;
        internal BarItems(Action<BarItem> onAdd) { this.onAdd = onAdd; }
        public new void Add(BarItem item) { if (item == null || Contains(item)) return; base.Add(item); onAdd(item); }
        public new void AddRange(IEnumerable<BarItem> items) { foreach (var i in items) Add(i); }
        public BarItem this[string name] { get { return Find(i => i.Name == name); } }
        public BarItem FindById(int id) { return Find(i => i.Id == id); }
    }

    /// <summary>Keeps the bar items of a form and gives editors their menus.</summary>
    public class BarManager : Component, IDXMenuManager, ISupportInitialize
    {
        public BarManager() { Items = new BarItems(i => i.Manager = this); }
        public BarManager(IContainer container) : this() { container?.Add(this); }
        public Control Form { get; set; }
        public BarItems Items { get; }
        public BarManagerCategoryCollection Categories { get; } = new BarManagerCategoryCollection();
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        public List<Bar> Bars { get; } = new List<Bar>();
        public int MaxItemId { get; set; }
        public object Images { get; set; }
        public object LargeImages { get; set; }
        public bool AllowCustomization { get; set; } = true;
        public bool AllowQuickCustomization { get; set; } = true;
        public bool AllowShowToolbarsPopup { get; set; } = true;
        public DefaultBoolean TransparentEditors { get; set; }
        public DevExpress.XtraEditors.Repository.RepositoryItemCollection RepositoryItems { get; } = new DevExpress.XtraEditors.Repository.RepositoryItemCollection();
        public event ItemClickEventHandler ItemClick;
        internal void RaiseItemClick(ItemClickEventArgs e) { ItemClick?.Invoke(this, e); }
        public void BeginInit() { }
        public void EndInit() { }
        public void BeginUpdate() { }
        public void EndUpdate() { }
        public int GetNewItemId() { return ++MaxItemId; }
        /// <summary>Clicks an item of this manager.</summary>
        public void PerformClick(BarItem item) { item?.PerformClick(); }
    }

    /// <summary>A tool bar of a bar manager (shown as a tool strip on the form).</summary>
    public class Bar
    {
        public Bar() { ItemLinks = new BarItemLinkCollection(this); LinksPersistInfo = new LinksInfo(ItemLinks); }
        public string BarName { get; set; }
        public string Text { get; set; }
        public BarItemLinkCollection ItemLinks { get; }
        public LinksInfo LinksPersistInfo { get; }
        public bool Visible { get; set; } = true;
    }

    /// <summary>The strip along a form's edge where bars dock (takes no room here).</summary>
    public class BarDockControl : Control
    {
        public BarDockControl() { Size = Size.Empty; TabStop = false; }
        public BarManager Manager { get; set; }
    }
    public class StandaloneBarDockControl : Control
    {
        public BarManager Manager { get; set; }
        public bool AutoSize2 { get; set; }
    }

    /// <summary>A context menu of bar items; ShowPopup builds it from the links and shows it.</summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        ContextMenuStrip strip;
        public PopupMenu() { ItemLinks = new BarItemLinkCollection(this); LinksPersistInfo = new LinksInfo(ItemLinks); }
        public PopupMenu(IContainer container) : this() { container?.Add(this); }
        public PopupMenu(BarManager manager) : this() { Manager = manager; }
        public BarManager Manager { get; set; }
        public RibbonControl Ribbon { get; set; }
        public string Name { get; set; }
        public BarItemLinkCollection ItemLinks { get; }
        public LinksInfo LinksPersistInfo { get; }
        public string MenuCaption { get; set; }
        public bool ShowCaption { get; set; }
        public MenuDrawMode MenuDrawMode { get; set; }
        public event CancelEventHandler BeforePopup;
        public event EventHandler Popup;
        public event EventHandler CloseUp;
        public BarItemLink AddItem(BarItem item) { return ItemLinks.Add(item); }
        public void AddItems(BarItem[] items) { foreach (var i in items) ItemLinks.Add(i); }
        public void ClearLinks() { ItemLinks.Clear(); }
        public bool Visible { get { return strip != null && strip.Visible; } }
        internal void FillDropDown(ToolStripItemCollection items) { BarItemLinkCollection.Fill(items, ItemLinks, true, false); }
        /// <summary>Shows the menu at a point on the screen.</summary>
        public void ShowPopup(Point screenPoint)
        {
            var e = new CancelEventArgs();
            BeforePopup?.Invoke(this, e);
            if (e.Cancel) return;
            strip?.Dispose();
            strip = new ContextMenuStrip();
            if (ShowCaption && !string.IsNullOrEmpty(MenuCaption)) { var l = new ToolStripLabel(MenuCaption); l.Font = new Font(l.Font, FontStyle.Bold); strip.Items.Add(l); }
            var temp = new ToolStripMenuItem();
            FillDropDown(temp.DropDownItems);
            foreach (var i in temp.DropDownItems.Cast<ToolStripItem>().ToArray()) strip.Items.Add(i);
            strip.Closed += (s, a) => CloseUp?.Invoke(this, EventArgs.Empty);
            Popup?.Invoke(this, EventArgs.Empty);
            strip.Show(screenPoint);
        }
        public void ShowPopup(BarManager manager, Point screenPoint) { if (manager != null) Manager = manager; ShowPopup(screenPoint); }
        public void HidePopup() { strip?.Close(); }
        public void BeginInit() { }
        public void EndInit() { }
        protected override void Dispose(bool disposing) { if (disposing) strip?.Dispose(); base.Dispose(disposing); }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    [Flags] public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4, All = 7 }
    public enum RibbonControlStyle { Default, Office2007, Office2010, Office2013, Office2019, MacOffice, OfficeUniversal }

    public class RibbonPageGroup : Component
    {
        string text = string.Empty; bool visible = true;
        public RibbonPageGroup() { ItemLinks = new BarItemLinkCollection(this); ItemLinks.Changed += (s, e) => Page?.OnChanged(); }
        public RibbonPageGroup(string text) : this() { this.text = text; }
        public string Name { get; set; }
        public string Text { get { return text; } set { text = value; Page?.OnChanged(); } }
        public bool Visible { get { return visible; } set { visible = value; Page?.OnChanged(); } }
        public bool ShowCaptionButton { get; set; } = true;
        public bool AllowTextClipping { get; set; } = true;
        public object Tag { get; set; }
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
        public BarItemLinkCollection ItemLinks { get; }
        internal RibbonPage Page { get; set; }
        public event EventHandler CaptionButtonClick;
    }
    public class RibbonPageGroupCollection : List<RibbonPageGroup>
    {
        readonly RibbonPage page;
        internal RibbonPageGroupCollection(RibbonPage page) { this.page = page; }
        public new void Add(RibbonPageGroup g) { g.Page = page; base.Add(g); page.OnChanged(); }
        public new void AddRange(IEnumerable<RibbonPageGroup> groups) { foreach (var g in groups) { g.Page = page; base.Add(g); } page.OnChanged(); }
        public RibbonPageGroup this[string text] { get { return Find(g => g.Text == text || g.Name == text); } }
    }

    /// <summary>A page of the ribbon (a tab with a tool strip of its groups' items).</summary>
    public class RibbonPage : Component
    {
        string text = string.Empty; bool visible = true;
        public RibbonPage() { Groups = new RibbonPageGroupCollection(this); }
        public RibbonPage(string text) : this() { this.text = text; }
        public string Name { get; set; }
        public string Text { get { return text; } set { text = value; OnChanged(); } }
        public bool Visible { get { return visible; } set { visible = value; Ribbon?.RequestRebuild(); } }
        public object Tag { get; set; }
        public RibbonPageGroupCollection Groups { get; }
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
        internal RibbonControl Ribbon { get; set; }
        internal void OnChanged() { Ribbon?.RequestRebuild(); }
    }
    public class RibbonPageCollection : List<RibbonPage>
    {
        readonly RibbonControl ribbon;
        internal RibbonPageCollection(RibbonControl ribbon) { this.ribbon = ribbon; }
        public new void Add(RibbonPage p) { p.Ribbon = ribbon; base.Add(p); ribbon.RequestRebuild(); }
        public new void AddRange(IEnumerable<RibbonPage> pages) { foreach (var p in pages) { p.Ribbon = ribbon; base.Add(p); } ribbon.RequestRebuild(); }
        public new void Insert(int index, RibbonPage p) { p.Ribbon = ribbon; base.Insert(index, p); ribbon.RequestRebuild(); }
        public new bool Remove(RibbonPage p) { bool r = base.Remove(p); ribbon.RequestRebuild(); return r; }
        public RibbonPage this[string text] { get { return Find(p => p.Text == text || p.Name == text); } }
    }

    public class RibbonQuickAccessToolbar
    {
        public bool ShowCustomizeItem { get; set; } = true;
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection(null);
    }

    /// <summary>The ribbon: a tab per visible page, each holding a tool strip of its groups' items.</summary>
    public class RibbonControl : Control, IDXMenuManager, ISupportInitialize
    {
        readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        bool rebuildPending, rebuilding, minimized;
        RibbonPage selectedPage;
        public RibbonControl()
        {
            Items = new BarItems(i => i.Ribbon = this);
            Pages = new RibbonPageCollection(this);
            ExpandCollapseItem = new BarButtonItem { Visibility = BarItemVisibility.Never };
            Dock = DockStyle.Top;
            Height = 120;
            Controls.Add(tabs);
            tabs.SelectedIndexChanged += (s, e) =>
            {
                LayOutShownPage();
                if (rebuilding) return;
                HideOverflow();
                var page = tabs.SelectedTab?.Tag as RibbonPage;
                if (page != selectedPage) { selectedPage = page; SelectedPageChanged?.Invoke(this, EventArgs.Empty); }
                pageSwitched = true;
            };
            // a collapsed ribbon shows the page whose tab is clicked, until the tab is clicked again or an item is clicked
            tabs.MouseClick += (s, e) => { if (minimized) Height = Height > 28 && !pageSwitched ? 28 : 120; pageSwitched = false; };
        }
        bool pageSwitched;
        public BarItems Items { get; }
        public RibbonPageCollection Pages { get; }
        public BarManagerCategoryCollection Categories { get; } = new BarManagerCategoryCollection();
        public BarButtonItem ExpandCollapseItem { get; }
        public DevExpress.XtraEditors.Repository.RepositoryItemCollection RepositoryItems { get; } = new DevExpress.XtraEditors.Repository.RepositoryItemCollection();
        public RibbonQuickAccessToolbar Toolbar { get; } = new RibbonQuickAccessToolbar();
        public RibbonStatusBar StatusBar { get; set; }
        public int MaxItemId { get; set; }
        public object Images { get; set; }
        public object LargeImages { get; set; }
        public string ApplicationButtonText { get; set; }
        public DefaultBoolean ShowApplicationButton { get; set; }
        public DefaultBoolean ShowExpandCollapseButton { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; }
        public DefaultBoolean TransparentEditorsMode { get; set; }
        public RibbonControlStyle RibbonStyle { get; set; }
        public bool ShowPageHeadersMode { get; set; }
        public bool AutoSizeItems { get; set; }
        public event ItemClickEventHandler ItemClick;
        public event EventHandler SelectedPageChanged;
        internal void RaiseItemClick(ItemClickEventArgs e) { ItemClick?.Invoke(this, e); }
        /// <summary>Closes the drop-down of the items that don't fit the page's width (it stays open otherwise), and a collapsed ribbon's page.</summary>
        /// <summary>Lays the shown page's strip out anew: Mono leaves the items of a strip laid out while its page was hidden
        /// where its overflow drop-down put them, so they are painted over other items and a click there reaches those.</summary>
        void LayOutShownPage() { foreach (var strip in tabs.SelectedTab?.Controls.OfType<ToolStrip>() ?? Enumerable.Empty<ToolStrip>()) strip.PerformLayout(); }
        internal void HideOverflow() { if (minimized) Height = 28; foreach (TabPage tp in tabs.TabPages) foreach (var strip in tp.Controls.OfType<ToolStrip>()) strip.OverflowButton.HideDropDown(); }
        /// <summary>Collapsed: only the page tabs show (a clicked tab shows its page for a while).</summary>
        public bool Minimized { get { return minimized; } set { minimized = value; Height = value ? 28 : 120; } }
        /// <summary>The page shown (the first visible page until another is chosen); SelectedPageChanged is raised only when it changes.</summary>
        public RibbonPage SelectedPage
        {
            get { return selectedPage ?? Pages.FirstOrDefault(p => p.Visible); }
            set
            {
                if (value == SelectedPage) return;
                selectedPage = value;
                foreach (TabPage tp in tabs.TabPages) if (tp.Tag == value) { rebuilding = true; tabs.SelectedTab = tp; rebuilding = false; }
                SelectedPageChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        internal void RequestRebuild()
        {
            if (rebuildPending) return;
            rebuildPending = true;
            if (IsHandleCreated) BeginInvoke((Action)Rebuild);
        }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); if (rebuildPending) Rebuild(); }
        /// <summary>Builds the tabs and tool strips from the pages, groups and links.</summary>
        public void Rebuild()
        {
            rebuildPending = false;
            rebuilding = true;
            try
            {
                tabs.SuspendLayout();
                foreach (TabPage tp in tabs.TabPages.Cast<TabPage>().ToArray()) { tabs.TabPages.Remove(tp); tp.Dispose(); }
                foreach (var page in Pages)
                {
                    if (!page.Visible) continue;
                    var tp = new TabPage(page.Text) { Tag = page, Name = page.Name };
                    var strip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden, ImageScalingSize = new Size(32, 32), AutoSize = false, Stretch = true };
                    foreach (var g in page.Groups)
                    {
                        if (!g.Visible) continue;
                        var temp = new ToolStripMenuItem();
                        BarItemLinkCollection.Fill(temp.DropDownItems, g.ItemLinks, false, true);
                        if (temp.DropDownItems.Count == 0) continue;
                        if (strip.Items.Count > 0) strip.Items.Add(new ToolStripSeparator());
                        foreach (var i in temp.DropDownItems.Cast<ToolStripItem>().ToArray()) strip.Items.Add(i);
                    }
                    tp.Controls.Add(strip);
                    tabs.TabPages.Add(tp);
                    if (page == selectedPage) tabs.SelectedTab = tp;
                }
                tabs.ResumeLayout();
                LayOutShownPage();
            }
            finally { rebuilding = false; }
            // the first build shows the first page without a change; a chosen page that is gone gives way to the one shown
            var now = tabs.SelectedTab?.Tag as RibbonPage;
            if (now != SelectedPage) { selectedPage = now; SelectedPageChanged?.Invoke(this, EventArgs.Empty); }
            else selectedPage = now;
            StatusBar?.Rebuild();
        }
        public void BeginInit() { }
        public void EndInit() { RequestRebuild(); }
        public void Refresh2() { RequestRebuild(); }
    }

    /// <summary>The status bar under the ribbon.</summary>
    public class RibbonStatusBar : Control
    {
        readonly StatusStrip strip = new StatusStrip { Dock = DockStyle.Fill, SizingGrip = false };
        public RibbonStatusBar()
        {
            ItemLinks = new BarItemLinkCollection(this);
            ItemLinks.Changed += (s, e) => Rebuild();
            Dock = DockStyle.Bottom;
            Height = 26;
            Controls.Add(strip);
        }
        public BarItemLinkCollection ItemLinks { get; }
        public RibbonControl Ribbon { get; set; }
        internal void Rebuild() { BarItemLinkCollection.Fill(strip.Items, ItemLinks, false, false); }
    }
}

namespace DevExpress.XtraBars.Docking
{
    public enum DockVisibility { Visible, Hidden, AutoHide }
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }

    public delegate void DockPanelEventHandler(object sender, DockPanelEventArgs e);
    public class DockPanelEventArgs : EventArgs
    {
        public DockPanelEventArgs(DockPanel panel) { Panel = panel; }
        public DockPanel Panel { get; }
    }

    /// <summary>A panel on the form; Visibility shows or hides it.</summary>
    public class DockPanel : Panel
    {
        DockVisibility visibility = DockVisibility.Visible;
        DockingStyle dock = DockingStyle.Float;
        internal DockPanel(DockManager manager) { DockManager = manager; ControlContainer = this; }
        public DockManager DockManager { get; }
        public Guid ID { get; set; }
        public Size FloatSize { get; set; }
        public Point FloatLocation { get; set; }
        public Control ControlContainer { get; }
        public DockingOptionsPanel Options { get; } = new DockingOptionsPanel();
        public DockVisibility Visibility
        {
            get { return visibility; }
            set { visibility = value; Visible = value != DockVisibility.Hidden; if (Visible) BringToFront(); }
        }
        public new DockingStyle Dock
        {
            get { return dock; }
            set
            {
                dock = value;
                switch (value)
                {
                    case DockingStyle.Fill: base.Dock = DockStyle.Fill; break;
                    case DockingStyle.Top: base.Dock = DockStyle.Top; break;
                    case DockingStyle.Bottom: base.Dock = DockStyle.Bottom; break;
                    case DockingStyle.Left: base.Dock = DockStyle.Left; break;
                    case DockingStyle.Right: base.Dock = DockStyle.Right; break;
                    default: base.Dock = DockStyle.None; break;
                }
                ApplySizeLimits();
                BringToFront();
            }
        }
        Size minimumSize, maximumSize;
        /// <summary>Size limits hold for a floating panel; a docked panel takes the room its side gives it.</summary>
        public override Size MinimumSize { get { return minimumSize; } set { minimumSize = value; ApplySizeLimits(); } }
        public override Size MaximumSize { get { return maximumSize; } set { maximumSize = value; ApplySizeLimits(); } }
        void ApplySizeLimits()
        {
            bool floating = dock == DockingStyle.Float;
            base.MinimumSize = floating ? minimumSize : Size.Empty;
            base.MaximumSize = floating ? maximumSize : Size.Empty;
        }
        public void Close() { Visibility = DockVisibility.Hidden; DockManager?.RaiseClosed(this); }
        protected override void Dispose(bool disposing) { if (disposing) DockManager?.Unregister(this); base.Dispose(disposing); }
    }
    public class DockingOptionsPanel
    {
        public bool ShowCloseButton { get; set; } = true;
        public bool ShowAutoHideButton { get; set; } = true;
        public bool ShowMaximizeButton { get; set; } = true;
        public bool AllowFloating { get; set; } = true;
    }
    public class DockingOptions
    {
        public bool ShowAutoHideButton { get; set; } = true;
        public bool ShowCloseButton { get; set; } = true;
        public bool ShowMaximizeButton { get; set; } = true;
        public bool FloatOnDblClick { get; set; } = true;
    }
    public class DockPanelCollection : IEnumerable<DockPanel>
    {
        readonly List<DockPanel> panels = new List<DockPanel>();
        internal void Add(DockPanel p) { panels.Add(p); }
        internal void Remove(DockPanel p) { panels.Remove(p); }
        public int Count { get { return panels.Count; } }
        public DockPanel this[int index] { get { return panels[index]; } }
        public DockPanel this[string name] { get { return panels.Find(p => p.Name == name); } }
        public IEnumerator<DockPanel> GetEnumerator() { return panels.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return panels.GetEnumerator(); }
    }

    /// <summary>Adds panels to its form.</summary>
    public class DockManager : Component, ISupportInitialize
    {
        public DockManager() { }
        public DockManager(IContainer container) { container?.Add(this); }
        public ContainerControl Form { get; set; }
        public DockPanelCollection Panels { get; } = new DockPanelCollection();
        public DockingOptions DockingOptions { get; } = new DockingOptions();
        public List<string> TopZIndexControls { get; } = new List<string>();
        public DockPanel ActivePanel { get { foreach (var p in Panels) if (p.Visible && p.ContainsFocus) return p; foreach (var p in Panels) if (p.Visible) return p; return null; } set { value?.BringToFront(); } }
        public event DockPanelEventHandler UnregisterDockPanel;
        public event DockPanelEventHandler RegisterDockPanel;
        public event DockPanelEventHandler ClosedPanel;
        public event DockPanelEventHandler ActivePanelChanged;
        public DockPanel AddPanel(DockingStyle dock)
        {
            var p = new DockPanel(this);
            Panels.Add(p);
            Form?.Controls.Add(p);
            p.Dock = dock;
            if (dock == DockingStyle.Float) p.BringToFront();
            RegisterDockPanel?.Invoke(this, new DockPanelEventArgs(p));
            return p;
        }
        internal void Unregister(DockPanel p) { Panels.Remove(p); UnregisterDockPanel?.Invoke(this, new DockPanelEventArgs(p)); }
        internal void RaiseClosed(DockPanel p) { ClosedPanel?.Invoke(this, new DockPanelEventArgs(p)); }
        public void RemovePanel(DockPanel p) { p.Parent?.Controls.Remove(p); p.Dispose(); }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraBars.Alerter
{
    public enum AlertFormLocation { TopLeft, TopRight, BottomLeft, BottomRight }
    public delegate void AlertClickEventHandler(object sender, AlertClickEventArgs e);
    public class AlertClickEventArgs : EventArgs
    {
        public AlertClickEventArgs(AlertInfo info, AlertFormCore form) { Info = info; AlertForm = form; }
        public AlertInfo Info { get; }
        public AlertFormCore AlertForm { get; }
    }
    public delegate void AlertFormLoadEventHandler(object sender, AlertFormLoadEventArgs e);
    public class AlertFormLoadEventArgs : EventArgs
    {
        public AlertFormLoadEventArgs(AlertFormCore form) { AlertForm = form; }
        public AlertFormCore AlertForm { get; }
        public Size Size { get; set; }
        public AlertButtonCollection Buttons { get { return AlertForm.Buttons; } }
    }
    /// <summary>The window of one alert: it knows the AlertInfo it shows and its buttons.</summary>
    public class AlertFormCore : Form
    {
        internal AlertFormCore(AlertInfo info) { AlertInfo = info; }
        public AlertInfo AlertInfo { get; }
        public AlertButtonCollection Buttons { get; } = new AlertButtonCollection();
    }
    /// <summary>The alert window's buttons; a pinned alert (PinButton down) stays until closed.</summary>
    public class AlertButtonCollection
    {
        public AlertButton PinButton { get; } = new AlertButton();
    }
    public class AlertButton
    {
        bool down;
        internal event EventHandler DownChanged;
        public bool Down { get { return down; } }
        public void SetDown(bool value) { if (down == value) return; down = value; DownChanged?.Invoke(this, EventArgs.Empty); }
    }
    public class AlertInfo
    {
        public AlertInfo(string caption, string text) { Caption = caption; Text = text; }
        public AlertInfo(string caption, string text, Image image) : this(caption, text) { Image = image; }
        public AlertInfo(string caption, string text, string hotTrackedText) : this(caption, text) { HotTrackedText = hotTrackedText; }
        public string HotTrackedText { get; set; }
        public string Caption { get; set; }
        public string Text { get; set; }
        public object Tag { get; set; }
        public Image Image { get; set; }
    }
    /// <summary>Shows a small window with a caption and text in a corner of the screen for a while.</summary>
    public class AlertControl : Component
    {
        public AlertControl() { }
        public AlertControl(IContainer container) { container?.Add(this); }
        public AlertFormLocation FormLocation { get; set; } = AlertFormLocation.BottomRight;
        public int AutoFormDelay { get; set; } = 7000;
        public bool AllowHtmlText { get; set; }
        public bool ShowPinButton { get; set; } = true;
        public bool ShowCloseButton { get; set; } = true;
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public AppearanceObject AppearanceText { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHotTrackedText { get; } = new AppearanceObject();
        public event AlertClickEventHandler AlertClick;
        public event AlertFormLoadEventHandler FormLoad;
        public void Show(Form owner, string caption, string text) { Show(owner, new AlertInfo(caption, text)); }
        public void Show(Form owner, string caption, string text, Image image) { Show(owner, new AlertInfo(caption, text) { Image = image }); }
        public void Show(Form owner, string caption, string text, string hotTrackedText, Image image, object tag) { Show(owner, new AlertInfo(caption, text) { Image = image, Tag = tag }); }
        public void Show(Form owner, AlertInfo info)
        {
            var form = new AlertFormCore(info) { FormBorderStyle = FormBorderStyle.FixedToolWindow, ShowInTaskbar = false, TopMost = true, Text = info.Caption, Size = new Size(320, 110), StartPosition = FormStartPosition.Manual };
            var label = new Label { Text = info.Text, Dock = DockStyle.Fill, Padding = new Padding(6) };
            label.Click += (s, e) => AlertClick?.Invoke(this, new AlertClickEventArgs(info, form));
            form.Controls.Add(label);
            var pin = new CheckBox { Appearance = Appearance.Button, Text = "Przypnij", AutoSize = true, Dock = DockStyle.Bottom, Visible = ShowPinButton };
            pin.CheckedChanged += (s, e) => form.Buttons.PinButton.SetDown(pin.Checked);
            form.Buttons.PinButton.DownChanged += (s, e) => pin.Checked = form.Buttons.PinButton.Down;
            form.Controls.Add(pin);
            var args = new AlertFormLoadEventArgs(form) { Size = form.Size };
            FormLoad?.Invoke(this, args);
            form.Size = args.Size;
            var area = Screen.PrimaryScreen.WorkingArea;
            form.Location = new Point(FormLocation == AlertFormLocation.TopLeft || FormLocation == AlertFormLocation.BottomLeft ? area.Left : area.Right - form.Width,
                FormLocation == AlertFormLocation.TopLeft || FormLocation == AlertFormLocation.TopRight ? area.Top : area.Bottom - form.Height);
            var timer = new Timer { Interval = Math.Max(500, AutoFormDelay) };
            timer.Tick += (s, e) => { if (form.Buttons.PinButton.Down) return; timer.Dispose(); form.Close(); };
            form.FormClosed += (s, e) => { timer.Dispose(); form.Dispose(); };
            timer.Start();
            if (owner != null && !owner.IsDisposed) form.Show(owner); else form.Show();
        }
    }
}
