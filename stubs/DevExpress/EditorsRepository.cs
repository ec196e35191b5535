// Stands in for DevExpress (DevExpress.XtraEditors.Repository and .Controls: editor settings, buttons, items, event args):
// a plain working replacement built on WinForms. The settings are kept and read back; editors re-read them when they change.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, Ellipsis, Combo, OK, Plus, Minus, Redo, Undo, Delete, Search, Clear, DropDown, SpinUp, SpinDown, SpinLeft, SpinRight }
    public enum TextEditStyles { Standard, HideTextEditor, DisableTextEditor }
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum CheckStyles { Standard, Radio, UserDefined, UseImageOptions }
    public enum StyleIndeterminate { Unchecked, Inactive, Grayed }
    public enum ExceptionMode { Default, DisplayError, ThrowException, NoAction, Ignore }
    public enum PictureSizeMode { Clip, Stretch, Zoom, Squeeze, StretchHorizontal, StretchVertical }
    public enum SearchMode { Default, AutoFilter, AutoComplete, OnlyInPopup, AutoSearch }
    public enum PopupFilterMode { Default, StartsWith, Contains }

    /// <summary>A button shown in a button editor.</summary>
    public class EditorButton
    {
        string caption = string.Empty; bool visible = true; bool enabled = true;
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, EditorButtonImageOptions imageOptions,
            KeyShortcut shortcut, SerializableAppearanceObject appearance, SerializableAppearanceObject appearanceHovered, SerializableAppearanceObject appearancePressed,
            SerializableAppearanceObject appearanceDisabled, string toolTip, object tag, SuperToolTip superTip, ToolTipAnchor toolTipAnchor)
            : this(kind)
        {
            this.caption = caption ?? string.Empty; Width = width; this.enabled = enabled; this.visible = visible; IsLeft = isLeft;
            ImageOptions = imageOptions ?? new EditorButtonImageOptions(); Shortcut = shortcut; ToolTip = toolTip; Tag = tag; SuperTip = superTip;
        }
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, DevExpress.XtraEditors.ImageLocation imageLocation, Image image,
            KeyShortcut shortcut, SerializableAppearanceObject appearance, SerializableAppearanceObject appearanceHovered, SerializableAppearanceObject appearancePressed,
            SerializableAppearanceObject appearanceDisabled, string toolTip, object tag, SuperToolTip superTip, bool enableImageTransparency)
            : this(kind)
        {
            this.caption = caption ?? string.Empty; Width = width; this.enabled = enabled; this.visible = visible; IsLeft = isLeft;
            ImageOptions.Image = image; Shortcut = shortcut; ToolTip = toolTip; Tag = tag; SuperTip = superTip;
        }
        internal event EventHandler Changed;
        void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
        public ButtonPredefines Kind { get; set; }
        public string Caption { get { return caption; } set { caption = value ?? string.Empty; OnChanged(); } }
        public bool Visible { get { return visible; } set { visible = value; OnChanged(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; OnChanged(); } }
        public int Width { get; set; } = -1;
        public bool IsLeft { get; set; }
        public bool IsDefaultButton { get; set; }
        public EditorButtonImageOptions ImageOptions { get; set; } = new EditorButtonImageOptions();
        public Image Image { get { return ImageOptions.Image; } set { ImageOptions.Image = value; OnChanged(); } }
        public KeyShortcut Shortcut { get; set; }
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public int Index { get { return Collection == null ? -1 : Collection.IndexOf(this); } }
        internal EditorButtonCollection Collection { get; set; }
        /// <summary>The text the button shows when it has no image: its caption for a Glyph button, else the kind's sign.</summary>
        internal string DisplayCaption
        {
            get
            {
                if (!string.IsNullOrEmpty(caption) && Kind == ButtonPredefines.Glyph) return caption;
                switch (Kind)
                {
                    case ButtonPredefines.Delete: case ButtonPredefines.Close: case ButtonPredefines.Clear: return "×";
                    case ButtonPredefines.Plus: return "+";
                    case ButtonPredefines.Minus: return "-";
                    case ButtonPredefines.Redo: return "↻";
                    case ButtonPredefines.Undo: return "↺";
                    case ButtonPredefines.OK: return "✓";
                    case ButtonPredefines.Search: return "?";
                    case ButtonPredefines.Combo: case ButtonPredefines.DropDown: case ButtonPredefines.Down: return "▼";
                    case ButtonPredefines.Up: return "▲";
                    case ButtonPredefines.Left: return "◄";
                    case ButtonPredefines.Right: return "►";
                    default: return "…";
                }
            }
        }
    }

    public class EditorButtonImageOptions
    {
        public Image Image { get; set; }
        public DevExpress.XtraEditors.ImageLocation Location { get; set; }
        public ImageList Images { get; set; }
        public int ImageIndex { get; set; } = -1;
    }

    public class EditorButtonCollection : CollectionBase
    {
        internal event EventHandler Changed;
        internal void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
        public EditorButton this[int index] { get { return (EditorButton)List[index]; } }
        public int Add(EditorButton button) { button.Collection = this; button.Changed += (s, e) => OnChanged(); int i = List.Add(button); OnChanged(); return i; }
        public void AddRange(EditorButton[] buttons) { foreach (var b in buttons) Add(b); }
        public void Insert(int index, EditorButton button) { button.Collection = this; button.Changed += (s, e) => OnChanged(); List.Insert(index, button); OnChanged(); }
        public void Remove(EditorButton button) { List.Remove(button); OnChanged(); }
        public int IndexOf(EditorButton button) { return List.IndexOf(button); }
        protected override void OnClearComplete() { OnChanged(); }
        protected override void OnRemoveComplete(int index, object value) { OnChanged(); }
    }

    /// <summary>An item of a combo box with a value and the text shown.</summary>
    public class ComboBoxItemCollection : CollectionBase
    {
        internal event EventHandler Changed;
        int updating;
        void OnChanged() { if (updating == 0) Changed?.Invoke(this, EventArgs.Empty); }
        public object this[int index] { get { return List[index]; } set { List[index] = value; OnChanged(); } }
        public int Add(object item) { int i = List.Add(item); OnChanged(); return i; }
        public void AddRange(object[] items) { updating++; foreach (var i in items) List.Add(i); updating--; OnChanged(); }
        public void AddRange(ICollection items) { updating++; foreach (var i in items) List.Add(i); updating--; OnChanged(); }
        public void Insert(int index, object item) { List.Insert(index, item); OnChanged(); }
        public void Remove(object item) { List.Remove(item); OnChanged(); }
        public bool Contains(object item) { return List.Contains(item); }
        public int IndexOf(object item) { return List.IndexOf(item); }
        public void BeginUpdate() { updating++; }
        public void EndUpdate() { if (updating > 0) updating--; OnChanged(); }
        protected override void OnClearComplete() { OnChanged(); }
        protected override void OnRemoveComplete(int index, object value) { OnChanged(); }
    }

    public class RadioGroupItem
    {
        public RadioGroupItem() { }
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public RadioGroupItem(object value, string description, bool enabled) : this(value, description) { Enabled = enabled; }
        public object Value { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; } = true;
        public object Tag { get; set; }
        public override string ToString() { return Description; }
    }
    public class RadioGroupItemCollection : CollectionBase
    {
        internal event EventHandler Changed;
        public RadioGroupItem this[int index] { get { return (RadioGroupItem)List[index]; } }
        public int Add(RadioGroupItem item) { int i = List.Add(item); Changed?.Invoke(this, EventArgs.Empty); return i; }
        public void AddRange(RadioGroupItem[] items) { foreach (var i in items) List.Add(i); Changed?.Invoke(this, EventArgs.Empty); }
        public int GetItemIndexByValue(object value) { for (int i = 0; i < Count; i++) if (Equals(this[i].Value, value)) return i; return -1; }
        protected override void OnClearComplete() { Changed?.Invoke(this, EventArgs.Empty); }
    }

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem() { }
        public ImageComboBoxItem(string description, object value, int imageIndex) { Description = description; Value = value; ImageIndex = imageIndex; }
        public ImageComboBoxItem(string description, object value) : this(description, value, -1) { }
        public string Description { get; set; }
        public object Value { get; set; }
        public int ImageIndex { get; set; }
        public override string ToString() { return Description; }
    }
    public class ImageComboBoxItemCollection : ComboBoxItemCollection
    {
        public new ImageComboBoxItem this[int index] { get { return (ImageComboBoxItem)base[index]; } }
        public void AddRange(ImageComboBoxItem[] items) { base.AddRange(items); }
        public ImageComboBoxItem GetItem(object value) { foreach (ImageComboBoxItem i in this) if (Equals(i.Value, value)) return i; return null; }
    }

    /// <summary>An item of a checked list (value, description, check state).</summary>
    public class CheckedListBoxItem
    {
        public CheckedListBoxItem() { }
        public CheckedListBoxItem(object value) { Value = value; }
        public CheckedListBoxItem(object value, string description) { Value = value; Description = description; }
        public CheckedListBoxItem(object value, bool isChecked) { Value = value; CheckState = isChecked ? CheckState.Checked : CheckState.Unchecked; }
        public CheckedListBoxItem(object value, string description, CheckState checkState) { Value = value; Description = description; CheckState = checkState; }
        public CheckedListBoxItem(object value, string description, CheckState checkState, bool enabled) : this(value, description, checkState) { Enabled = enabled; }
        internal event EventHandler Changed;
        CheckState checkState;
        public object Value { get; set; }
        public string Description { get; set; }
        public CheckState CheckState { get { return checkState; } set { checkState = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public bool Enabled { get; set; } = true;
        public object Tag { get; set; }
        public override string ToString() { return Description ?? Convert.ToString(Value); }
    }
    public class CheckedListBoxItemCollection : CollectionBase, IEnumerable<CheckedListBoxItem>
    {
        internal event EventHandler Changed;
        int updating;
        internal void OnChanged() { if (updating == 0) Changed?.Invoke(this, EventArgs.Empty); }
        public CheckedListBoxItem this[int index] { get { return (CheckedListBoxItem)List[index]; } }
        public CheckedListBoxItem this[object value] { get { foreach (CheckedListBoxItem i in List) if (Equals(i.Value, value)) return i; return null; } }
        public int Add(CheckedListBoxItem item) { item.Changed += (s, e) => OnChanged(); int i = List.Add(item); OnChanged(); return i; }
        public int Add(object value) { return Add(value as CheckedListBoxItem ?? new CheckedListBoxItem(value)); }
        public int Add(object value, bool isChecked) { return Add(new CheckedListBoxItem(value, isChecked)); }
        public int Add(object value, string description) { return Add(new CheckedListBoxItem(value, description)); }
        public int Add(object value, string description, CheckState state, bool enabled) { return Add(new CheckedListBoxItem(value, description, state, enabled)); }
        public void AddRange(CheckedListBoxItem[] items) { updating++; foreach (var i in items) Add(i); updating--; OnChanged(); }
        public void BeginUpdate() { updating++; }
        public void EndUpdate() { if (updating > 0) updating--; OnChanged(); }
        public int IndexOf(CheckedListBoxItem item) { return List.IndexOf(item); }
        public void Remove(CheckedListBoxItem item) { List.Remove(item); OnChanged(); }
        IEnumerator<CheckedListBoxItem> IEnumerable<CheckedListBoxItem>.GetEnumerator() { foreach (CheckedListBoxItem i in List) yield return i; }
        public List<object> GetCheckedValues() { var l = new List<object>(); foreach (CheckedListBoxItem i in List) if (i.CheckState == CheckState.Checked) l.Add(i.Value); return l; }
        protected override void OnClearComplete() { OnChanged(); }
    }

    /// <summary>A column shown in the drop-down of a lookup editor.</summary>
    public class LookUpColumnInfo
    {
        public LookUpColumnInfo() { }
        public LookUpColumnInfo(string fieldName) { FieldName = fieldName; Caption = fieldName; }
        public LookUpColumnInfo(string fieldName, string caption) { FieldName = fieldName; Caption = caption; }
        public LookUpColumnInfo(string fieldName, int width, string caption) { FieldName = fieldName; Width = width; Caption = caption; }
        public LookUpColumnInfo(string fieldName, string caption, int width) { FieldName = fieldName; Width = width; Caption = caption; }
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment)
            : this(fieldName, caption, width) { FormatType = formatType; FormatString = formatString; Visible = visible; Alignment = alignment; }
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment, DevExpress.Data.ColumnSortOrder sortOrder)
            : this(fieldName, caption, width, formatType, formatString, visible, alignment) { SortOrder = sortOrder; }
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment, DevExpress.Data.ColumnSortOrder sortOrder, DefaultBoolean allowSort)
            : this(fieldName, caption, width, formatType, formatString, visible, alignment, sortOrder) { AllowSort = allowSort; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; } = 20;
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
        public bool Visible { get; set; } = true;
        public HorzAlignment Alignment { get; set; }
        public DevExpress.Data.ColumnSortOrder SortOrder { get; set; }
        public DefaultBoolean AllowSort { get; set; }
    }
    public class LookUpColumnInfoCollection : CollectionBase
    {
        public LookUpColumnInfo this[int index] { get { return (LookUpColumnInfo)List[index]; } }
        public LookUpColumnInfo this[string fieldName] { get { foreach (LookUpColumnInfo c in List) if (c.FieldName == fieldName) return c; return null; } }
        public int Add(LookUpColumnInfo column) { return List.Add(column); }
        public void AddRange(LookUpColumnInfo[] columns) { foreach (var c in columns) List.Add(c); }
        public int VisibleCount { get { int n = 0; foreach (LookUpColumnInfo c in List) if (c.Visible) n++; return n; } }
    }

    #region event args
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);
    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public ChangingEventArgs(object oldValue, object newValue, bool cancel) : this(oldValue, newValue) { Cancel = cancel; }
        public object OldValue { get; }
        public object NewValue { get; set; }
    }

    public delegate void ProcessNewValueEventHandler(object sender, ProcessNewValueEventArgs e);
    public class ProcessNewValueEventArgs : EventArgs
    {
        public ProcessNewValueEventArgs(object displayValue) { DisplayValue = displayValue; }
        public object DisplayValue { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void ConvertEditValueEventHandler(object sender, ConvertEditValueEventArgs e);
    public class ConvertEditValueEventArgs : EventArgs
    {
        public ConvertEditValueEventArgs(object value) { Value = value; }
        public object Value { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);
    public class CustomDisplayTextEventArgs : EventArgs
    {
        public CustomDisplayTextEventArgs(object value, string displayText) { Value = value; DisplayText = displayText; }
        public object Value { get; }
        public string DisplayText { get; set; }
    }

    public delegate void CloseUpEventHandler(object sender, CloseUpEventArgs e);
    public class CloseUpEventArgs : EventArgs
    {
        public CloseUpEventArgs(bool accept) { AcceptValue = accept; }
        public object Value { get; set; }
        public bool AcceptValue { get; set; }
    }

    public delegate void QueryResultValueEventHandler(object sender, QueryResultValueEventArgs e);
    public class QueryResultValueEventArgs : EventArgs { public object Value { get; set; } }

    public delegate void QueryDisplayTextEventHandler(object sender, QueryDisplayTextEventArgs e);
    public class QueryDisplayTextEventArgs : EventArgs
    {
        public QueryDisplayTextEventArgs(object editValue, string displayText) { EditValue = editValue; DisplayText = displayText; }
        public object EditValue { get; }
        public string DisplayText { get; set; }
    }
    #endregion
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }

    /// <summary>Input mask settings; a RegEx mask is checked when the editor is validated.</summary>
    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; } = string.Empty;
        public bool UseMaskAsDisplayFormat { get; set; }
        public bool IgnoreMaskBlank { get; set; } = true;
        public bool ShowPlaceHolders { get; set; } = true;
        public char PlaceHolder { get; set; } = '_';
        public bool SaveLiteral { get; set; } = true;
        public bool BeepOnError { get; set; }
        public System.Globalization.CultureInfo Culture { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public enum EditValueTypeCollection { CSV, List }

    /// <summary>Settings of an editor; an editor placed in a grid column uses them too.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        readonly AppearanceObject appearance = new AppearanceObject();
        bool readOnly; string nullText = string.Empty;
        readonly FormatInfo displayFormat = new FormatInfo(), editFormat = new FormatInfo();
        internal event EventHandler PropertiesChanged;
        protected internal void OnPropertiesChanged() { PropertiesChanged?.Invoke(this, EventArgs.Empty); }
        public RepositoryItem() { appearance.Changed += (s, e) => OnPropertiesChanged(); }
        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; OnPropertiesChanged(); } }
        public bool Enabled { get; set; } = true;
        public string NullText { get { return nullText; } set { nullText = value ?? string.Empty; OnPropertiesChanged(); } }
        public AppearanceObject Appearance { get { return appearance; } }
        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();
        public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public FormatInfo DisplayFormat { get { return displayFormat; } }
        public FormatInfo EditFormat { get { return editFormat; } }
        public BorderStyles BorderStyle { get; set; }
        public bool AllowFocused { get; set; } = true;
        public bool AllowHtmlDraw { get; set; }
        public object Tag { get; set; }
        public int EditValueChangedDelay { get; set; }
        public BaseEdit OwnerEdit { get; internal set; }
        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event CustomDisplayTextEventHandler CustomDisplayText;
        public event ConvertEditValueEventHandler ParseEditValue;
        public event ConvertEditValueEventHandler FormatEditValue;
        public event EventHandler Validating;
        internal void RaiseEditValueChanged(object sender) { EditValueChanged?.Invoke(sender, EventArgs.Empty); }
        internal void RaiseEditValueChanging(object sender, ChangingEventArgs e) { EditValueChanging?.Invoke(sender, e); }
        internal bool HasEditValueChanging { get { return EditValueChanging != null; } }
        /// <summary>
        /// BeginInit and BeginUpdate do nothing in this stub, so every setter that calls
        /// OnPropertiesChanged still raises PropertiesChanged at once, and EndInit or EndUpdate
        /// raise it once more after that. In DevExpress, BeginUpdate holds back change
        /// notifications and updates until the matching EndUpdate.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { OnPropertiesChanged(); }
        public void BeginUpdate() { }
        public void EndUpdate() { OnPropertiesChanged(); }
        /// <summary>The text shown for a value.</summary>
        public virtual string GetDisplayText(object editValue)
        {
            string text = editValue == null || editValue is DBNull ? NullText : displayFormat.GetDisplayText(editValue);
            if (CustomDisplayText != null) { var e = new CustomDisplayTextEventArgs(editValue, text); CustomDisplayText(this, e); text = e.DisplayText; }
            return text;
        }
        /// <summary>A new editor of this kind with these settings (used by grid cells and bar items).</summary>
        public virtual BaseEdit CreateEditor() { var e = new TextEdit(); e.Properties.Assign(this); return e; }
        /// <summary>
        /// This stub's Assign copies only the read-only flag, null text, AutoHeight, the display
        /// and edit format type and string, and the EditValueChanged and EditValueChanging
        /// handlers, plus what the overrides below add. DevExpress's Assign also copies the
        /// appearances and the item's other settings.
        /// </summary>
        public virtual void Assign(RepositoryItem item)
        {
            if (item == null) return;
            readOnly = item.readOnly; nullText = item.nullText; AutoHeight = item.AutoHeight;
            displayFormat.FormatType = item.displayFormat.FormatType; displayFormat.FormatString = item.displayFormat.FormatString;
            editFormat.FormatType = item.editFormat.FormatType; editFormat.FormatString = item.editFormat.FormatString;
            EditValueChanged += (s, e) => item.EditValueChanged?.Invoke(s, e);
            EditValueChanging += (s, e) => item.EditValueChanging?.Invoke(s, e);
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        int maxLength; char passwordChar; string nullValuePrompt;
        public int MaxLength { get { return maxLength; } set { maxLength = value; OnPropertiesChanged(); } }
        public char PasswordChar { get { return passwordChar; } set { passwordChar = value; OnPropertiesChanged(); } }
        public bool UseSystemPasswordChar { get; set; }
        public MaskProperties Mask { get; } = new MaskProperties();
        public CharacterCasing CharacterCasing { get; set; }
        public string NullValuePrompt { get { return nullValuePrompt; } set { nullValuePrompt = value; OnPropertiesChanged(); } }
        public bool NullValuePromptShowForEmptyValue { get; set; }
        public DefaultBoolean AllowNullInput { get; set; } = DefaultBoolean.Default;
        public HorzAlignment TextAlignment { get; set; }
        public override BaseEdit CreateEditor() { var e = new TextEdit(); e.Properties.Assign(this); return e; }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemTextEdit t) { maxLength = t.maxLength; passwordChar = t.passwordChar; Mask.MaskType = t.Mask.MaskType; Mask.EditMask = t.Mask.EditMask; }
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        TextEditStyles textEditStyle;
        public RepositoryItemButtonEdit() { Buttons.Changed += (s, e) => OnPropertiesChanged(); }
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get { return textEditStyle; } set { textEditStyle = value; OnPropertiesChanged(); } }
        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;
        /// <summary>
        /// This stub raises ButtonPressed and then ButtonClick together from one call. In
        /// DevExpress, ButtonPressed fires when the button is pressed down, and ButtonClick fires
        /// only when the button is clicked.
        /// </summary>
        internal void RaiseButtonClick(object sender, ButtonPressedEventArgs e) { ButtonPressed?.Invoke(sender, e); ButtonClick?.Invoke(sender, e); }
        public override BaseEdit CreateEditor() { var e = new ButtonEdit(); e.Properties.Assign(this); return e; }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemButtonEdit b)
            {
                textEditStyle = b.textEditStyle;
                if (Buttons.Count == 0) foreach (EditorButton btn in b.Buttons) Buttons.Add(new EditorButton(btn.Kind) { Caption = btn.Caption, Visible = btn.Visible, Enabled = btn.Enabled, Tag = btn.Tag, ToolTip = btn.ToolTip, Image = btn.Image });
                ButtonClick += (s, e) => b.ButtonClick?.Invoke(s, new ButtonPressedEventArgs(b.Buttons.Count > e.Button.Index && e.Button.Index >= 0 ? b.Buttons[e.Button.Index] : e.Button));
                ButtonPressed += (s, e) => b.ButtonPressed?.Invoke(s, new ButtonPressedEventArgs(b.Buttons.Count > e.Button.Index && e.Button.Index >= 0 ? b.Buttons[e.Button.Index] : e.Button));
            }
        }
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public bool PopupSizeable { get; set; } = true;
        public Size PopupFormSize { get; set; }
        public Size PopupFormMinSize { get; set; }
        public bool ShowPopupCloseButton { get; set; } = true;
        public DefaultBoolean AllowDropDownWhenReadOnly { get; set; }
        public bool ImmediatePopup { get; set; }
        public event EventHandler Popup;
        public event CloseUpEventHandler CloseUp;
        public event CancelEventHandler QueryPopUp;
        public event CancelEventHandler QueryCloseUp;
        internal void RaisePopup(object sender) { Popup?.Invoke(sender, EventArgs.Empty); }
        internal void RaiseCloseUp(object sender, CloseUpEventArgs e) { CloseUp?.Invoke(sender, e); }
        internal bool RaiseQueryPopUp(object sender) { var e = new CancelEventArgs(); QueryPopUp?.Invoke(sender, e); return !e.Cancel; }
        internal bool RaiseQueryCloseUp(object sender) { var e = new CancelEventArgs(); QueryCloseUp?.Invoke(sender, e); return !e.Cancel; }
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public RepositoryItemComboBox() { Items.Changed += (s, e) => OnPropertiesChanged(); }
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public int DropDownRows { get; set; } = 7;
        public bool AutoComplete { get; set; } = true;
        public bool Sorted { get; set; }
        public bool CaseSensitiveSearch { get; set; }
        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;
        internal void RaiseSelectedIndexChanged(object sender) { SelectedIndexChanged?.Invoke(sender, EventArgs.Empty); SelectedValueChanged?.Invoke(sender, EventArgs.Empty); }
        public override BaseEdit CreateEditor() { var e = new ComboBoxEdit(); e.Properties.Assign(this); return e; }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemComboBox c && Items.Count == 0) Items.AddRange(c.Items);
        }
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        public new ImageComboBoxItemCollection Items { get; } = new ImageComboBoxItemCollection();
        public object SmallImages { get; set; }
        public object LargeImages { get; set; }
        public RepositoryItemImageComboBox() { Items.Changed += (s, e) => OnPropertiesChanged(); }
        public override string GetDisplayText(object editValue)
        {
            var item = Items.GetItem(editValue);
            return item != null ? item.Description : base.GetDisplayText(editValue);
        }
        public override BaseEdit CreateEditor() { var e = new ImageComboBoxEdit(); e.Properties.Assign(this); return e; }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemImageComboBox c && Items.Count == 0) foreach (ImageComboBoxItem i in c.Items) Items.Add(i);
        }
    }

    /// <summary>Lookup settings: the rows offered (DataSource) and which field is the value and which is shown.</summary>
    public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
    {
        object dataSource; string displayMember = string.Empty, valueMember = string.Empty;
        /// <summary>The rows offered; a binding list (a BindingSource filled later) shows its rows and the chosen one again when it changes.</summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                if (dataSource is IBindingList oldList) oldList.ListChanged -= DataSourceListChanged;
                dataSource = value;
                if (dataSource is IBindingList newList) newList.ListChanged += DataSourceListChanged;
                OnPropertiesChanged();
            }
        }
        void DataSourceListChanged(object sender, ListChangedEventArgs e)
        {
            // an editor that is gone (a rebuilt ribbon's) stops listening
            if (OwnerEdit != null && OwnerEdit.IsDisposed) ((IBindingList)sender).ListChanged -= DataSourceListChanged;
            else { ListChanges++; OnPropertiesChanged(); }
        }
        /// <summary>How often the binding list changed: its editor offers its rows again also when as many rows came as went.</summary>
        internal int ListChanges { get; private set; }
        public string DisplayMember { get { return displayMember; } set { displayMember = value ?? string.Empty; OnPropertiesChanged(); } }
        public string ValueMember { get { return valueMember; } set { valueMember = value ?? string.Empty; OnPropertiesChanged(); } }
        public int PopupWidth { get; set; }
        public int DropDownRows { get; set; } = 7;
        public SearchMode SearchMode { get; set; }
        public bool ShowHeader { get; set; } = true;
        public bool ShowFooter { get; set; } = true;
        public bool ShowLines { get; set; } = true;
        public bool CaseSensitiveSearch { get; set; }
        public PopupFilterMode PopupFilterMode { get; set; }
        public event ProcessNewValueEventHandler ProcessNewValue;
        internal bool HasProcessNewValue { get { return ProcessNewValue != null; } }
        internal void RaiseProcessNewValue(object sender, ProcessNewValueEventArgs e) { ProcessNewValue?.Invoke(sender, e); }

        /// <summary>The rows of the data source.</summary>
        public IList GetRows() { return DevExpress.Data.Helpers.RowValues.GetList(dataSource) ?? new object[0]; }
        public object GetKeyValue(object row) { return string.IsNullOrEmpty(valueMember) ? row : DevExpress.Data.Helpers.RowValues.Get(row, valueMember); }
        public string GetRowDisplayText(object row)
        {
            if (row == null) return string.Empty;
            if (string.IsNullOrEmpty(displayMember))
            {
                if (!string.IsNullOrEmpty(valueMember)) return Convert.ToString(DevExpress.Data.Helpers.RowValues.Get(row, valueMember));
                return Convert.ToString(row);
            }
            return Convert.ToString(DevExpress.Data.Helpers.RowValues.Get(row, displayMember));
        }
        public static bool KeysEqual(object a, object b)
        {
            if (a is DBNull) a = null; if (b is DBNull) b = null;
            if (Equals(a, b)) return true;
            if (a == null || b == null) return false;
            try { if (a is IConvertible && b is IConvertible && !(a is string) && !(b is string)) return Convert.ToDecimal(a) == Convert.ToDecimal(b); } catch (Exception) { }
            return string.Equals(Convert.ToString(a), Convert.ToString(b));
        }
        public int FindRowIndex(object keyValue)
        {
            var rows = GetRows();
            for (int i = 0; i < rows.Count; i++) if (KeysEqual(GetKeyValue(rows[i]), keyValue)) return i;
            return -1;
        }
        public object GetDataSourceRowByKeyValue(object keyValue) { int i = FindRowIndex(keyValue); return i < 0 ? null : GetRows()[i]; }
        public object GetDisplayValueByKeyValue(object keyValue) { var row = GetDataSourceRowByKeyValue(keyValue); return row == null ? null : GetRowDisplayText(row); }
        public object GetKeyValueByDisplayText(string displayText)
        {
            foreach (var row in GetRows()) if (string.Equals(GetRowDisplayText(row), displayText)) return GetKeyValue(row);
            return null;
        }
        public object GetDataSourceValue(string fieldName, int rowIndex)
        {
            var rows = GetRows();
            return rowIndex >= 0 && rowIndex < rows.Count ? DevExpress.Data.Helpers.RowValues.Get(rows[rowIndex], fieldName) : null;
        }
        public object GetDataSourceRowByDisplayValue(object displayValue)
        {
            foreach (var row in GetRows()) if (string.Equals(GetRowDisplayText(row), Convert.ToString(displayValue))) return row;
            return null;
        }
        public void ForceInitialize() { OnPropertiesChanged(); }
        public override string GetDisplayText(object editValue)
        {
            if (editValue == null || editValue is DBNull) return NullText;
            var row = GetDataSourceRowByKeyValue(editValue);
            return row != null ? GetRowDisplayText(row) : NullText;
        }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemLookUpEditBase l) { DataSource = l.dataSource; displayMember = l.displayMember; valueMember = l.valueMember; }
        }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        public bool ThrowExceptionOnInvalidLookUpEditValueType { get; set; }
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public HorzAlignment HeaderClickMode { get; set; }
        public bool AutoSearchColumnIndex { get; set; }
        public void PopulateColumns()
        {
            Columns.Clear();
            foreach (PropertyDescriptor pd in DevExpress.Data.Helpers.RowValues.GetProperties(GetRows())) Columns.Add(new LookUpColumnInfo(pd.Name, pd.DisplayName));
        }
        public override BaseEdit CreateEditor() { var e = new LookUpEdit(); e.Properties.Assign(this); return e; }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemLookUpEdit l && Columns.Count == 0) foreach (LookUpColumnInfo c in l.Columns) Columns.Add(c);
        }
    }

    public class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEditBase
    {
        /// <summary>
        /// This stub makes a LookUpEdit for grid lookup settings, where DevExpress makes a
        /// GridLookUpEdit.
        /// </summary>
        public override BaseEdit CreateEditor() { var e = new LookUpEdit(); e.Properties.Assign(this); return e; }
    }

    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        DateTime minValue = DateTime.MinValue, maxValue = DateTime.MinValue;
        public RepositoryItemDateEdit() { CalendarTimeProperties = new RepositoryItemTimeEdit(); VistaTimeProperties = new RepositoryItemTimeEdit(); }
        public RepositoryItemTimeEdit CalendarTimeProperties { get; }
        public RepositoryItemTimeEdit VistaTimeProperties { get; }
        public DateTime MinValue { get { return minValue; } set { minValue = value; OnPropertiesChanged(); } }
        public DateTime MaxValue { get { return maxValue; } set { maxValue = value; OnPropertiesChanged(); } }
        public DefaultBoolean VistaDisplayMode { get; set; }
        public DefaultBoolean VistaEditTime { get; set; }
        public bool ShowClear { get; set; } = true;
        public bool ShowToday { get; set; } = true;
        public override BaseEdit CreateEditor() { var e = new DateEdit(); e.Properties.Assign(this); return e; }
        public override string GetDisplayText(object editValue)
        {
            if (editValue is DateTime d && string.IsNullOrEmpty(DisplayFormat.FormatString)) return d.ToShortDateString();
            return base.GetDisplayText(editValue);
        }
    }

    /// <summary>
    /// This class has no CreateEditor override, so the inherited one gives a ButtonEdit, where
    /// DevExpress gives a TimeEdit.
    /// </summary>
    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit { }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        decimal minValue, maxValue; bool isFloatValue = true;
        public decimal MinValue { get { return minValue; } set { minValue = value; OnPropertiesChanged(); } }
        public decimal MaxValue { get { return maxValue; } set { maxValue = value; OnPropertiesChanged(); } }
        public bool IsFloatValue { get { return isFloatValue; } set { isFloatValue = value; OnPropertiesChanged(); } }
        public decimal Increment { get; set; } = 1;
        public override BaseEdit CreateEditor() { var e = new SpinEdit(); e.Properties.Assign(this); return e; }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemSpinEdit s) { minValue = s.minValue; maxValue = s.maxValue; isFloatValue = s.isFloatValue; }
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public int LinesCount { get; set; }
        public ScrollBars ScrollBars { get; set; } = ScrollBars.Vertical;
        public bool WordWrap { get; set; } = true;
        public bool AcceptsReturn { get; set; } = true;
        public bool AcceptsTab { get; set; }
        public override BaseEdit CreateEditor() { var e = new MemoEdit(); e.Properties.Assign(this); return e; }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        string caption = string.Empty; object valueChecked = true, valueUnchecked = false, valueGrayed;
        public string Caption { get { return caption; } set { caption = value ?? string.Empty; OnPropertiesChanged(); } }
        public CheckStyles CheckStyle { get; set; }
        public object ValueChecked { get { return valueChecked; } set { valueChecked = value; } }
        public object ValueUnchecked { get { return valueUnchecked; } set { valueUnchecked = value; } }
        public object ValueGrayed { get { return valueGrayed; } set { valueGrayed = value; } }
        public StyleIndeterminate NullStyle { get; set; }
        public bool AllowGrayed { get; set; }
        public bool FullFocusRect { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
        public HorzAlignment CaptionAlignment { get; set; }
        public CheckEditImageOptions ImageOptions { get; } = new CheckEditImageOptions();
        public event EventHandler CheckedChanged;
        internal void RaiseCheckedChanged(object sender) { CheckedChanged?.Invoke(sender, EventArgs.Empty); }
        public override BaseEdit CreateEditor() { var e = new CheckEdit(); e.Properties.Assign(this); return e; }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemCheckEdit c)
            {
                caption = c.caption; valueChecked = c.valueChecked; valueUnchecked = c.valueUnchecked; valueGrayed = c.valueGrayed; AllowGrayed = c.AllowGrayed;
                CheckedChanged += (s, e) => c.CheckedChanged?.Invoke(s, e);
            }
        }
        /// <summary>The check state a value stands for.</summary>
        public CheckState GetStateByValue(object value)
        {
            if (value is DBNull) value = null;
            if (RepositoryItemLookUpEditBase.KeysEqual(value, valueChecked)) return CheckState.Checked;
            if (RepositoryItemLookUpEditBase.KeysEqual(value, valueUnchecked)) return CheckState.Unchecked;
            if (value is bool b) return b ? CheckState.Checked : CheckState.Unchecked;
            if (value == null) return NullStyle == StyleIndeterminate.Unchecked ? CheckState.Unchecked : (AllowGrayed ? CheckState.Indeterminate : CheckState.Unchecked);
            return CheckState.Indeterminate;
        }
        public object GetValueByState(CheckState state)
        {
            switch (state) { case CheckState.Checked: return valueChecked; case CheckState.Unchecked: return valueUnchecked; default: return valueGrayed; }
        }
    }
    public class CheckEditImageOptions
    {
        public Image ImageChecked { get; set; }
        public Image ImageUnchecked { get; set; }
        public Image ImageGrayed { get; set; }
    }

    public class RepositoryItemToggleSwitch : RepositoryItemCheckEdit
    {
        string onText = "On", offText = "Off";
        public string OnText { get { return onText; } set { onText = value; OnPropertiesChanged(); } }
        public string OffText { get { return offText; } set { offText = value; OnPropertiesChanged(); } }
        public object ValueOn { get { return ValueChecked; } set { ValueChecked = value; } }
        public object ValueOff { get { return ValueUnchecked; } set { ValueUnchecked = value; } }
        public bool ShowText { get; set; } = true;
        public override BaseEdit CreateEditor() { var e = new ToggleSwitch(); e.Properties.Assign(this); return e; }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        int columns;
        public RepositoryItemRadioGroup() { Items.Changed += (s, e) => OnPropertiesChanged(); }
        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
        public int Columns { get { return columns; } set { columns = value; OnPropertiesChanged(); } }
        public HorzAlignment GlyphAlignment { get; set; }
        public bool EnableFocusRect { get; set; }
        public override BaseEdit CreateEditor() { var e = new RadioGroup(); e.Properties.Assign(this); return e; }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemRadioGroup r && Items.Count == 0) foreach (RadioGroupItem i in r.Items) Items.Add(i);
        }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public PictureSizeMode SizeMode { get; set; } = PictureSizeMode.Clip;
        public bool ShowMenu { get; set; } = true;
        public override BaseEdit CreateEditor() { var e = new PictureEdit(); e.Properties.Assign(this); return e; }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        int minimum, maximum = 100;
        public int Minimum { get { return minimum; } set { minimum = value; OnPropertiesChanged(); } }
        public int Maximum { get { return maximum; } set { maximum = value; OnPropertiesChanged(); } }
        public int Step { get; set; } = 10;
        public bool ShowTitle { get; set; }
        public bool PercentView { get; set; } = true;
        public override BaseEdit CreateEditor() { var e = new ProgressBarControl(); e.Properties.Assign(this); return e; }
    }
    /// <summary>
    /// This class has no CreateEditor override, so the base one gives a TextEdit, where DevExpress
    /// gives a MarqueeProgressBarControl.
    /// </summary>
    public class RepositoryItemMarqueeProgressBar : RepositoryItem
    {
        bool stopped;
        public bool Stopped { get { return stopped; } set { stopped = value; OnPropertiesChanged(); } }
        public int MarqueeAnimationSpeed { get; set; } = 100;
        public bool ShowTitle { get; set; }
    }

    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemPopupBase
    {
        object dataSource; string displayMember = string.Empty, valueMember = string.Empty;
        public RepositoryItemCheckedComboBoxEdit() { Items.Changed += (s, e) => OnPropertiesChanged(); }
        public CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();
        public object DataSource { get { return dataSource; } set { dataSource = value; FillFromDataSource(); } }
        public string DisplayMember { get { return displayMember; } set { displayMember = value ?? string.Empty; FillFromDataSource(); } }
        public string ValueMember { get { return valueMember; } set { valueMember = value ?? string.Empty; FillFromDataSource(); } }
        public bool SelectAllItemVisible { get; set; } = true;
        public string SelectAllItemCaption { get; set; } = "(Zaznacz wszystko)";
        public char SeparatorChar { get; set; } = ',';
        public EditValueTypeCollection EditValueType { get; set; }
        public bool SynchronizeEditValueWithCheckedItems { get; set; } = true;
        public int DropDownRows { get; set; } = 7;
        void FillFromDataSource()
        {
            if (dataSource == null) return;
            Items.BeginUpdate();
            Items.Clear();
            var list = DevExpress.Data.Helpers.RowValues.GetList(dataSource);
            if (list != null)
                foreach (var row in list)
                {
                    object value = string.IsNullOrEmpty(valueMember) ? row : DevExpress.Data.Helpers.RowValues.Get(row, valueMember);
                    string text = string.IsNullOrEmpty(displayMember) ? Convert.ToString(value) : Convert.ToString(DevExpress.Data.Helpers.RowValues.Get(row, displayMember));
                    Items.Add(new CheckedListBoxItem(value, text));
                }
            Items.EndUpdate();
        }
        /// <summary>The checked values as the edit value: a list, or text joined with the separator.</summary>
        public object GetCheckedItems()
        {
            var values = Items.GetCheckedValues();
            if (EditValueType == EditValueTypeCollection.List) return values;
            return string.Join(SeparatorChar + " ", values.ConvertAll(v => Convert.ToString(v)));
        }
        public override string GetDisplayText(object editValue)
        {
            var texts = new List<string>();
            foreach (CheckedListBoxItem i in Items) if (i.CheckState == CheckState.Checked) texts.Add(i.ToString());
            return texts.Count == 0 ? NullText : string.Join(SeparatorChar + " ", texts);
        }
        public override BaseEdit CreateEditor() { var e = new CheckedComboBoxEdit(); e.Properties.Assign(this); return e; }
    }

    public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
    {
        public PopupContainerControl PopupControl { get; set; }
        public bool CloseOnOuterMouseClick { get; set; } = true;
        public override BaseEdit CreateEditor() { var e = new PopupContainerEdit(); e.Properties.Assign(this); return e; }
    }

    /// <summary>
    /// This class has no CreateEditor override, so the inherited one gives a ButtonEdit, where
    /// DevExpress gives a HyperLinkEdit.
    /// </summary>
    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        public event OpenLinkEventHandler OpenLink;
        internal void RaiseOpenLink(object sender, OpenLinkEventArgs e) { OpenLink?.Invoke(sender, e); }
    }
    public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);
    public class OpenLinkEventArgs : EventArgs
    {
        public OpenLinkEventArgs(object editValue) { EditValue = editValue; }
        public object EditValue { get; set; }
        public bool Handled { get; set; }
    }

    public class RepositoryItemCollection : CollectionBase
    {
        public RepositoryItem this[int index] { get { return (RepositoryItem)List[index]; } }
        public int Add(RepositoryItem item) { return List.Add(item); }
        public void AddRange(RepositoryItem[] items) { foreach (var i in items) List.Add(i); }
        public bool Contains(RepositoryItem item) { return List.Contains(item); }
        /// <summary>Adds new settings of the named editor kind ("CheckEdit", "TextEdit", ...).</summary>
        public RepositoryItem Add(string editorName)
        {
            var type = typeof(RepositoryItem).Assembly.GetType("DevExpress.XtraEditors.Repository.RepositoryItem" + editorName) ?? typeof(RepositoryItemTextEdit);
            var item = (RepositoryItem)Activator.CreateInstance(type);
            List.Add(item);
            return item;
        }
    }
}
