// Stands in for DevExpress (DevExpress.Utils, DevExpress.Data, look-and-feel and skins): a plain working replacement built on WinForms.
// Only the types and members the program uses; values set are kept and read back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>
    /// Imitates DevExpress utility, look-and-feel, skin, data and filter types on plain WinForms.
    /// Menus become ToolStrip items, tool tips go through a WinForms ToolTip, and row values are
    /// read through DataRow or TypeDescriptor.
    /// </summary>
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum Locations { Default, Left, Top, Right, Bottom }
    public enum GroupElementLocation { Default, BeforeText, AfterText }
    public enum EditorShowMode { Default, MouseDown, MouseUp, Click, MouseDownFocused }
    public enum ToolTipAnchor { Default, Object, Cursor }
    public enum ToolTipType { Default, Standard, SuperTip, Flyout }

    /// <summary>Float point used by report controls.</summary>
    public struct PointFloat
    {
        public PointFloat(float x, float y) { X = x; Y = y; }
        public float X { get; set; }
        public float Y { get; set; }
    }

    /// <summary>Text options of an appearance: alignment and wrapping.</summary>
    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
    }

    /// <summary>Which parts of an appearance are in force.</summary>
    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseImage { get; set; }
    }

    /// <summary>Font, colours and text options of an element.</summary>
    public class AppearanceObject
    {
        public static Font DefaultFont { get; } = Control.DefaultFont;
        public int FontHeight { get { return GetFont().Height; } }
        public int GetFontHeight() { return GetFont().Height; }
        /// <summary>The height of one line of the font as drawn on the cache's graphics.</summary>
        public int GetFontHeight(DevExpress.Utils.Drawing.GraphicsCache cache) { return cache?.Graphics == null ? GetFont().Height : (int)Math.Ceiling(GetFont().GetHeight(cache.Graphics)); }
        readonly AppearanceOptions options = new AppearanceOptions();
        readonly TextOptions textOptions = new TextOptions();
        Font font;
        Color foreColor = Color.Empty, backColor = Color.Empty;
        public event EventHandler Changed;
        public Font Font { get { return font; } set { font = value; options.UseFont = value != null; OnChanged(); } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; options.UseForeColor = !value.IsEmpty; OnChanged(); } }
        public Color BackColor { get { return backColor; } set { backColor = value; options.UseBackColor = !value.IsEmpty; OnChanged(); } }
        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public FontStyle FontStyleDelta { get; set; }
        public float FontSizeDelta { get; set; }
        public AppearanceOptions Options { get { return options; } }
        public TextOptions TextOptions { get { return textOptions; } }
        protected void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
        public Font GetFont() { return font ?? Control.DefaultFont; }
        /// <summary>
        /// Assign copies only the font, the fore and back colours and the text options, and leaves
        /// Options, BackColor2 and BorderColor as they were; the DevExpress Assign copies every
        /// setting of the appearance.
        /// </summary>
        public void Assign(AppearanceObject source)
        {
            if (source == null) return;
            font = source.font; foreColor = source.foreColor; backColor = source.backColor;
            textOptions.HAlignment = source.textOptions.HAlignment; textOptions.VAlignment = source.textOptions.VAlignment; textOptions.WordWrap = source.textOptions.WordWrap;
            OnChanged();
        }
    }

    public class SerializableAppearanceObject : AppearanceObject { }

    /// <summary>A caption written with HTML tags, as plain text: a line break for &lt;br&gt;, other tags left out.</summary>
    internal static class HtmlCaption
    {
        public static string ToText(string caption)
        {
            if (string.IsNullOrEmpty(caption)) return caption;
            string text = System.Text.RegularExpressions.Regex.Replace(caption, @"<br\s*/?>", "\n", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            return System.Net.WebUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Replace(text, @"</?[a-zA-Z][^>]*>", string.Empty));
        }
    }

    /// <summary>Default appearance plus the appearance of the pressed/hovered/disabled states.</summary>
    public class AppearanceObjectEx : AppearanceObject { }

    /// <summary>Keyboard shortcut of an item.</summary>
    public class KeyShortcut
    {
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
        public static readonly KeyShortcut Empty = new KeyShortcut(Keys.None);
    }

    /// <summary>An image list.</summary>
    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection() { Images = new Images(this); }
        public ImageCollection(IContainer container) : this() { container?.Add(this); }
        public Images Images { get; }
        public Size ImageSize { get; set; } = new Size(16, 16);
        /// <summary>
        /// Setting ImageStream loads no images in this stub, and the streamer ignores its owner; in
        /// DevExpress the streamer carries the images the collection loads from it.
        /// </summary>
        public ImageCollectionStreamer ImageStream { get; set; }
        public void InsertImage(Image image, string name, Type resourceType, string resourceName) { if (image != null) Images.Add(name, image); }
        public void InsertImage(Image image, string name, Type resourceType, int index)
        {
            if (image == null) return;
            if (index >= 0 && index < Images.Count) Images.Insert(index, name, image); else Images.Add(name, image);
        }
        public void InsertImage(Image image, string name) { if (image != null) Images.Add(name, image); }
        public void BeginInit() { }
        public void EndInit() { }
        public void AddImage(Image image) { if (image != null) Images.Add(image); }
    }

    /// <summary>The images of an ImageCollection with their key names; naming an index past the end fills the gap with blank images.</summary>
    public class Images : IEnumerable<Image>
    {
        readonly ImageCollection owner;
        readonly List<Image> images = new List<Image>();
        readonly List<string> keys = new List<string>();
        readonly HashSet<Image> placeholders = new HashSet<Image>();
        internal Images(ImageCollection owner) { this.owner = owner; }
        /// <summary>A blank image that only holds the place of an image the collection lacks.</summary>
        internal bool IsPlaceholder(int index) { return index >= 0 && index < images.Count && placeholders.Contains(images[index]); }
        public int Count { get { return images.Count; } }
        public Image this[int index] { get { return index >= 0 && index < images.Count ? images[index] : null; } }
        public Image this[string key] { get { int i = keys.IndexOf(key); return i < 0 ? null : images[i]; } }
        public IList<string> Keys { get { return keys.AsReadOnly(); } }
        public void Add(Image image) { Add(string.Empty, image); }
        public void Add(string key, Image image) { images.Add(image); keys.Add(key ?? string.Empty); }
        internal void Insert(int index, string key, Image image) { images.Insert(index, image); keys.Insert(index, key ?? string.Empty); }
        public void Clear() { images.Clear(); keys.Clear(); placeholders.Clear(); }
        public void SetKeyName(int index, string name)
        {
            while (images.Count <= index) { var blank = new Bitmap(Math.Max(1, owner.ImageSize.Width), Math.Max(1, owner.ImageSize.Height)); placeholders.Add(blank); Add(blank); }
            keys[index] = name ?? string.Empty;
        }
        public IEnumerator<Image> GetEnumerator() { return images.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    [Serializable]
    public class ImageCollectionStreamer
    {
        public ImageCollectionStreamer() { }
        public ImageCollectionStreamer(ImageCollection owner) { }
    }

    public delegate void LayoutUpgradeEventHandler(object sender, LayoutUpgradeEventArgs e);
    public class LayoutUpgradeEventArgs : EventArgs
    {
        public LayoutUpgradeEventArgs(string previousVersion) { PreviousVersion = previousVersion; }
        public string PreviousVersion { get; }
        public string NewHostVersion { get; set; }
    }

    /// <summary>Formatting of a displayed value.</summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = string.Empty;
        public IFormatProvider Format { get; set; }
        /// <summary>
        /// FormatType is never read here, so FormatString is applied even when FormatType is None;
        /// DevExpress formats the value only for a FormatType other than None.
        /// </summary>
        public string GetDisplayText(object value)
        {
            if (value == null || value is DBNull) return string.Empty;
            if (!string.IsNullOrEmpty(FormatString))
            {
                try
                {
                    if (FormatString.Contains("{")) return string.Format(FormatString, value);
                    if (value is IFormattable f) return f.ToString(FormatString, Format ?? System.Globalization.CultureInfo.CurrentCulture);
                }
                catch (FormatException) { }
            }
            return Convert.ToString(value);
        }
    }

    /// <summary>Tool tip of several lines.</summary>
    public class SuperToolTip
    {
        readonly ToolTipItemCollection items = new ToolTipItemCollection();
        public ToolTipItemCollection Items { get { return items; } }
        public void Setup(SuperToolTipSetupArgs args)
        {
            items.Clear();
            if (args.Title?.Text != null) items.Add(new ToolTipTitleItem { Text = args.Title.Text });
            if (args.Contents?.Text != null) items.Add(new ToolTipItem { Text = args.Contents.Text });
        }
        public override string ToString() { return string.Join(Environment.NewLine, items.ConvertAll(i => i.Text)); }
    }
    public class ToolTipItem { public string Text { get; set; } public Image Image { get; set; } }
    public class ToolTipItemCollection : List<ToolTipItem>
    {
        public ToolTipItem Add(string text) { var i = new ToolTipItem { Text = text }; Add(i); return i; }
    }
    public class ToolTipTitleItem : ToolTipItem { }
    public class SuperToolTipSetupArgs
    {
        public ToolTipItem Title { get; } = new ToolTipTitleItem();
        public ToolTipItem Contents { get; } = new ToolTipItem();
    }

    /// <summary>Shows tool tips over controls.</summary>
    public class ToolTipController : Component
    {
        readonly ToolTip tip = new ToolTip();
        public ToolTipController() { }
        public ToolTipController(IContainer container) { container?.Add(this); }
        public static ToolTipController DefaultController { get; } = new ToolTipController();
        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;
        /// <summary>Asks the handlers what to show for a point of a control and shows it.</summary>
        public void ShowFor(Control control, Point point)
        {
            if (GetActiveObjectInfo == null) return;
            var e = new ToolTipControllerGetActiveObjectInfoEventArgs(control, point);
            GetActiveObjectInfo(this, e);
            if (e.Info == null) { tip.Hide(control); lastObject = null; return; }
            if (Equals(e.Info.Object, lastObject)) return;
            lastObject = e.Info.Object;
            // Only Info.Text is shown, as plain text: Title and SuperTip are not drawn, and
            // AllowHtmlText and ToolTipType change nothing; the DevExpress controller draws
            // titles, super tips and HTML text.
            tip.Show(e.Info.Text, control, point.X + 12, point.Y + 18, AutoPopDelay);
        }
        object lastObject;
        public ToolTipType ToolTipType { get; set; }
        public bool AllowHtmlText { get; set; }
        public int AutoPopDelay { get { return tip.AutoPopDelay; } set { tip.AutoPopDelay = value; } }
        public int InitialDelay { get { return tip.InitialDelay; } set { tip.InitialDelay = value; } }
        public void SetToolTip(Control control, string text) { tip.SetToolTip(control, text); }
        public void ShowHint(string text, Point location) { tip.Show(text, Form.ActiveForm ?? new Form(), Form.ActiveForm != null ? Form.ActiveForm.PointToClient(location) : location, 3000); }
        public void HideHint() { if (Form.ActiveForm != null) tip.Hide(Form.ActiveForm); }
        protected override void Dispose(bool disposing) { if (disposing) tip.Dispose(); base.Dispose(disposing); }
    }
}

namespace DevExpress.Utils
{
    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);
    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, Point point) { SelectedControl = control; ControlMousePosition = point; }
        public Control SelectedControl { get; }
        public Point ControlMousePosition { get; }
        public ToolTipControlInfo Info { get; set; }
    }
    public class ToolTipControlInfo
    {
        public ToolTipControlInfo() { }
        public ToolTipControlInfo(object obj, string text) { Object = obj; Text = text; }
        public ToolTipControlInfo(object obj, string text, string title) : this(obj, text) { Title = title; }
        public object Object { get; set; }
        public string Text { get; set; }
        public string Title { get; set; }
        public SuperToolTip SuperTip { get; set; }
    }
}

namespace DevExpress.Utils.Menu
{
    /// <summary>A menu item of a popup menu.</summary>
    public class DXMenuItem
    {
        public DXMenuItem() { }
        public DXMenuItem(string caption) { Caption = caption; }
        public DXMenuItem(string caption, EventHandler click) { Caption = caption; if (click != null) Click += click; }
        public DXMenuItem(string caption, EventHandler click, Image image) : this(caption, click) { Image = image; }
        public string Caption { get; set; }
        public Image Image { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool BeginGroup { get; set; }
        public object Tag { get; set; }
        public event EventHandler Click;
        public void PerformClick() { Click?.Invoke(this, EventArgs.Empty); }
        internal virtual ToolStripItem ToToolStripItem()
        {
            var item = new ToolStripMenuItem(Caption, Image) { Enabled = Enabled, Visible = Visible, Tag = this };
            item.Click += (s, e) => PerformClick();
            return item;
        }
    }
    public class DXMenuCheckItem : DXMenuItem
    {
        public DXMenuCheckItem() { }
        public DXMenuCheckItem(string caption, bool check) : base(caption) { Checked = check; }
        public bool Checked { get; set; }
        public event EventHandler CheckedChanged;
        internal override ToolStripItem ToToolStripItem()
        {
            var item = new ToolStripMenuItem(Caption, Image) { Enabled = Enabled, Visible = Visible, Checked = Checked, CheckOnClick = true, Tag = this };
            item.CheckedChanged += (s, e) => { Checked = item.Checked; CheckedChanged?.Invoke(this, EventArgs.Empty); };
            item.Click += (s, e) => PerformClick();
            return item;
        }
    }
    public class DXMenuItemCollection : List<DXMenuItem> { }
    public class DXSubMenuItem : DXMenuItem
    {
        public DXSubMenuItem() { }
        public DXSubMenuItem(string caption) : base(caption) { }
        public DXMenuItemCollection Items { get; } = new DXMenuItemCollection();
        internal override ToolStripItem ToToolStripItem()
        {
            var item = (ToolStripMenuItem)base.ToToolStripItem();
            // BeginGroup adds a separator only among the top-level items in ShowPopup, so items of
            // a submenu get no separator; DevExpress draws one before a grouped item at any level.
            foreach (var i in Items) item.DropDownItems.Add(i.ToToolStripItem());
            return item;
        }
    }
    public class DXPopupMenu : DXSubMenuItem
    {
        public void ShowPopup(Control control, Point point)
        {
            var strip = new ContextMenuStrip();
            foreach (var i in Items) { if (i.BeginGroup && strip.Items.Count > 0) strip.Items.Add(new ToolStripSeparator()); strip.Items.Add(i.ToToolStripItem()); }
            strip.Show(control, point);
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    /// <summary>State of a drawn object.</summary>
    public enum ObjectState { Normal = 0, Hot = 1, Pressed = 2, Disabled = 4, Selected = 8 }

    /// <summary>Cache of drawing objects given to custom-draw handlers.</summary>
    public class GraphicsCache : IDisposable
    {
        readonly bool ownsGraphics;
        public GraphicsCache(Graphics g) { Graphics = g; }
        internal GraphicsCache(Graphics g, bool ownsGraphics) { Graphics = g; this.ownsGraphics = ownsGraphics; }
        public Graphics Graphics { get; }
        public void DrawImage(Image image, Rectangle r) { if (image != null) Graphics.DrawImage(image, r); }
        public void DrawImage(Image image, int x, int y) { if (image != null) Graphics.DrawImage(image, x, y); }
        public void FillRectangle(Brush brush, Rectangle r) { Graphics.FillRectangle(brush, r); }
        public void FillRectangle(Color color, Rectangle r) { using (var b = new SolidBrush(color)) Graphics.FillRectangle(b, r); }
        public void DrawString(string text, Font font, Brush brush, Rectangle r, StringFormat format) { Graphics.DrawString(text, font, brush, r, format); }
        public void Dispose() { if (ownsGraphics) Graphics?.Dispose(); }
    }
}


namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

    /// <summary>Look and feel: keeps the chosen skin name and style, changes nothing else.</summary>
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        string skinName = "DevExpress Style";
        public event EventHandler StyleChanged;
        public string SkinName { get { return skinName; } set { skinName = value; StyleChanged?.Invoke(this, EventArgs.Empty); } }
        public string ActiveSkinName { get { return UseDefaultLookAndFeel && this != Default ? Default.SkinName : skinName; } }
        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public bool UseWindowsXPTheme { get; set; }
        public void SetSkinStyle(string skinName) { SkinName = skinName; }
    }

    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel() { }
        public DefaultLookAndFeel(IContainer container) { container?.Add(this); }
        public UserLookAndFeel LookAndFeel { get { return UserLookAndFeel.Default; } }
        /// <summary>
        /// Setting EnableBonusSkins registers no skins in this stub, unlike DevExpress, where
        /// setting it to true registers the bonus skins.
        /// </summary>
        public bool EnableBonusSkins { get; set; }
    }
}

namespace DevExpress.Skins
{
    /// <summary>The list of skins the program can choose from.</summary>
    public class SkinContainer { public SkinContainer(string name) { SkinName = name; } public string SkinName { get; } }
    public class SkinContainerCollection : List<SkinContainer> { }
    public class SkinManager
    {
        public static SkinManager Default { get; } = new SkinManager();
        /// <summary>
        /// The list is fixed at these three names; the DevExpress SkinManager lists every
        /// registered skin.
        /// </summary>
        public SkinContainerCollection Skins { get; } = new SkinContainerCollection
        {
            new SkinContainer("DevExpress Style"), new SkinContainer("Office 2019 Colorful"), new SkinContainer("Basic"),
        };
        /// <summary>
        /// Empty here: form title bars keep the Windows look, whereas DevExpress turns on skinned
        /// form borders.
        /// </summary>
        public static void EnableFormSkins() { }
    }
}

namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        /// <summary>
        /// Empty here, so no bonus skins are added to SkinManager.Default.Skins; the DevExpress
        /// call registers them.
        /// </summary>
        public static void Register() { }
    }
}

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
    public enum CustomSummaryProcess { Start, Calculate, Finalize }

    public delegate void CustomSummaryEventHandler(object sender, CustomSummaryEventArgs e);
    public class CustomSummaryEventArgs : EventArgs
    {
        public CustomSummaryEventArgs() { }
        public CustomSummaryProcess SummaryProcess { get; set; }
        public object TotalValue { get; set; }
        public bool TotalValueReady { get; set; }
        public object FieldValue { get; set; }
        public object Item { get; set; }
        public int RowHandle { get; set; }
        public int GroupRowHandle { get; set; }
        public int GroupLevel { get; set; }
        public bool IsGroupSummary { get { return GroupRowHandle != 0 && GroupRowHandle != int.MinValue; } }
        public bool IsTotalSummary { get { return !IsGroupSummary; } }
        public object Row { get; set; }
        public object GetValue(string fieldName) { return DevExpress.Data.Helpers.RowValues.Get(Row, fieldName); }
    }
}

namespace DevExpress.Data.Helpers
{
    /// <summary>Reads and writes a field of a data row (DataRowView, DataRow or object property).</summary>
    public static class RowValues
    {
        public static PropertyDescriptor Find(object row, string field)
        {
            if (row == null || string.IsNullOrEmpty(field)) return null;
            return TypeDescriptor.GetProperties(row).Find(field, true);
        }
        public static object Get(object row, string field)
        {
            if (row == null || string.IsNullOrEmpty(field)) return null;
            if (row is System.Data.DataRow dr) return dr.Table.Columns.Contains(field) ? dr[field] : null;
            var pd = Find(row, field);
            return pd?.GetValue(row);
        }
        public static void Set(object row, string field, object value)
        {
            if (row == null || string.IsNullOrEmpty(field)) return;
            if (row is System.Data.DataRow dr) { dr[field] = value ?? DBNull.Value; return; }
            var pd = Find(row, field);
            if (pd == null || pd.IsReadOnly) return;
            if (value is DBNull) value = null;
            if (value != null && !pd.PropertyType.IsInstanceOfType(value))
            {
                var t = Nullable.GetUnderlyingType(pd.PropertyType) ?? pd.PropertyType;
                try
                {
                    if (value is string s && s.Length == 0 && t != typeof(string)) value = null;
                    else if (t.IsEnum) value = Enum.ToObject(t, value);
                    else value = Convert.ChangeType(value, t);
                }
                catch (Exception) { return; }
            }
            if (value == null && pd.PropertyType.IsValueType && Nullable.GetUnderlyingType(pd.PropertyType) == null) return;
            pd.SetValue(row, value);
        }
        /// <summary>The rows of a data source (list, list source, binding source, table).</summary>
        public static IList GetList(object dataSource, string dataMember = null)
        {
            if (dataSource == null) return null;
            if (dataSource is System.Data.DataSet ds && !string.IsNullOrEmpty(dataMember)) return ((IListSource)ds.Tables[dataMember]).GetList();
            if (dataSource is IListSource ls) return ls.GetList();
            if (dataSource is IList l) return l;
            if (dataSource is IEnumerable e && !(dataSource is string)) { var list = new ArrayList(); foreach (var o in e) list.Add(o); return list; }
            return null;
        }
        public static PropertyDescriptorCollection GetProperties(IList list)
        {
            if (list is ITypedList tl) return tl.GetItemProperties(null);
            if (list != null && list.Count > 0 && list[0] != null) return TypeDescriptor.GetProperties(list[0]);
            if (list != null)
            {
                var t = list.GetType();
                foreach (var i in t.GetInterfaces())
                    if (i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>)) return TypeDescriptor.GetProperties(i.GetGenericArguments()[0]);
            }
            return PropertyDescriptorCollection.Empty;
        }
    }
}

namespace DevExpress.Data.Filtering
{
    public enum FunctionOperatorType
    {
        None, Custom,
        IsOutlookIntervalBeyondThisYear, IsOutlookIntervalLaterThisYear, IsOutlookIntervalLaterThisMonth, IsOutlookIntervalNextWeek,
        IsOutlookIntervalLaterThisWeek, IsOutlookIntervalTomorrow, IsOutlookIntervalToday, IsOutlookIntervalYesterday,
        IsOutlookIntervalEarlierThisWeek, IsOutlookIntervalLastWeek, IsOutlookIntervalEarlierThisMonth, IsOutlookIntervalEarlierThisYear,
        IsOutlookIntervalPriorThisYear,
        LocalDateTimeThisYear, LocalDateTimeThisMonth, LocalDateTimeLastWeek, LocalDateTimeThisWeek, LocalDateTimeYesterday,
        LocalDateTimeToday, LocalDateTimeNow, LocalDateTimeTomorrow, LocalDateTimeDayAfterTomorrow, LocalDateTimeNextWeek,
        LocalDateTimeTwoWeeksAway, LocalDateTimeNextMonth, LocalDateTimeNextYear,
    }

    /// <summary>A filter criterion; LegacyToString gives its text.</summary>
    public abstract class CriteriaOperator
    {
        public abstract string LegacyToString();
        public override string ToString() { return LegacyToString(); }
    }
    /// <summary>A criterion given as text.</summary>
    public class TextCriteria : CriteriaOperator
    {
        readonly string text;
        public TextCriteria(string text) { this.text = text; }
        public override string LegacyToString() { return text; }
    }
    public class OperandProperty : CriteriaOperator
    {
        public OperandProperty(string propertyName) { PropertyName = propertyName; }
        public string PropertyName { get; set; }
        public override string LegacyToString() { return "[" + PropertyName + "]"; }
    }
    public class FunctionOperator : CriteriaOperator
    {
        public FunctionOperator(FunctionOperatorType type, params CriteriaOperator[] operands) { OperatorType = type; Operands = new List<CriteriaOperator>(operands); }
        public FunctionOperatorType OperatorType { get; set; }
        public List<CriteriaOperator> Operands { get; }
        public override string LegacyToString() { return OperatorType + "(" + string.Join(", ", Operands.ConvertAll(o => o.LegacyToString())) + ")"; }
    }
}

namespace DevExpress.Data.Filtering.Helpers
{
    /// <summary>Date helpers used by filters: outlook intervals as ranges of local dates (weeks start on Monday).</summary>
    public static class EvalHelpers
    {
        static DateTime WeekStart(DateTime d) { int day = d.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)d.DayOfWeek; return d.AddDays(1 - day); }
        public static DateTime EvaluateLocalDateTime(FunctionOperatorType type)
        {
            var today = DateTime.Today;
            switch (type)
            {
                case FunctionOperatorType.LocalDateTimeThisYear: return new DateTime(today.Year, 1, 1);
                case FunctionOperatorType.LocalDateTimeThisMonth: return new DateTime(today.Year, today.Month, 1);
                case FunctionOperatorType.LocalDateTimeLastWeek: return WeekStart(today).AddDays(-7);
                case FunctionOperatorType.LocalDateTimeThisWeek: return WeekStart(today);
                case FunctionOperatorType.LocalDateTimeYesterday: return today.AddDays(-1);
                case FunctionOperatorType.LocalDateTimeNow: return DateTime.Now;
                case FunctionOperatorType.LocalDateTimeTomorrow: return today.AddDays(1);
                case FunctionOperatorType.LocalDateTimeDayAfterTomorrow: return today.AddDays(2);
                case FunctionOperatorType.LocalDateTimeNextWeek: return WeekStart(today).AddDays(7);
                case FunctionOperatorType.LocalDateTimeTwoWeeksAway: return WeekStart(today).AddDays(14);
                case FunctionOperatorType.LocalDateTimeNextMonth: return new DateTime(today.Year, today.Month, 1).AddMonths(1);
                case FunctionOperatorType.LocalDateTimeNextYear: return new DateTime(today.Year + 1, 1, 1);
                default: return today;
            }
        }
        /// <summary>Turns IsOutlookIntervalX([col]) into a range over LocalDateTimeX() functions.</summary>
        public static CriteriaOperator ExpandIsOutlookInterval(FunctionOperator op)
        {
            string col = op.Operands.Count > 0 ? op.Operands[0].LegacyToString() : "[]";
            string from = null, to = null;
            switch (op.OperatorType)
            {
                case FunctionOperatorType.IsOutlookIntervalBeyondThisYear: from = "LocalDateTimeNextYear"; break;
                case FunctionOperatorType.IsOutlookIntervalLaterThisYear: from = "LocalDateTimeNextMonth"; to = "LocalDateTimeNextYear"; break;
                case FunctionOperatorType.IsOutlookIntervalLaterThisMonth: from = "LocalDateTimeTwoWeeksAway"; to = "LocalDateTimeNextMonth"; break;
                case FunctionOperatorType.IsOutlookIntervalNextWeek: from = "LocalDateTimeNextWeek"; to = "LocalDateTimeTwoWeeksAway"; break;
                case FunctionOperatorType.IsOutlookIntervalLaterThisWeek: from = "LocalDateTimeDayAfterTomorrow"; to = "LocalDateTimeNextWeek"; break;
                case FunctionOperatorType.IsOutlookIntervalTomorrow: from = "LocalDateTimeTomorrow"; to = "LocalDateTimeDayAfterTomorrow"; break;
                case FunctionOperatorType.IsOutlookIntervalToday: from = "LocalDateTimeToday"; to = "LocalDateTimeTomorrow"; break;
                case FunctionOperatorType.IsOutlookIntervalYesterday: from = "LocalDateTimeYesterday"; to = "LocalDateTimeToday"; break;
                case FunctionOperatorType.IsOutlookIntervalEarlierThisWeek: from = "LocalDateTimeThisWeek"; to = "LocalDateTimeYesterday"; break;
                case FunctionOperatorType.IsOutlookIntervalLastWeek: from = "LocalDateTimeLastWeek"; to = "LocalDateTimeThisWeek"; break;
                case FunctionOperatorType.IsOutlookIntervalEarlierThisMonth: from = "LocalDateTimeThisMonth"; to = "LocalDateTimeLastWeek"; break;
                case FunctionOperatorType.IsOutlookIntervalEarlierThisYear: from = "LocalDateTimeThisYear"; to = "LocalDateTimeThisMonth"; break;
                case FunctionOperatorType.IsOutlookIntervalPriorThisYear: to = "LocalDateTimeThisYear"; break;
                default: return op;
            }
            string text = from != null && to != null ? string.Format("{0} >= {1}() And {0} < {2}()", col, from, to)
                : from != null ? string.Format("{0} >= {1}()", col, from) : string.Format("{0} < {1}()", col, to);
            return new TextCriteria(text);
        }
    }
}
