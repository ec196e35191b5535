// Stands in for DevExpress (DevExpress.XtraEditors: the editors): a plain working replacement built on WinForms.
// Each editor hosts a plain WinForms control, holds its EditValue, shows it, takes what is typed or picked and raises its events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.Utils.Menu
{
    /// <summary>Something that gives editors their context menus (a bar manager or ribbon).</summary>
    public interface IDXMenuManager { }
}

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    /// <summary>Something that gives editors a common look (a layout control or style controller).</summary>
    public interface IStyleController { }

    public class StyleController : Component, IStyleController
    {
        public StyleController() { }
        public StyleController(IContainer container) { container?.Add(this); }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    public class SimpleButtonImageOptions
    {
        public event EventHandler Changed;
        Image image;
        public Image Image { get { return image; } set { image = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public ImageLocation Location { get; set; }
        public object SvgImage { get; set; }
        public Size SvgImageSize { get; set; }
        public object ImageList { get; set; }
        public int ImageIndex { get; set; } = -1;
    }

    internal static class Colors
    {
        /// <summary>A see-through colour (Transparent) as the parent's colour: WinForms controls take no see-through back colour.</summary>
        public static Color Solid(Color c) { return c.A < 255 ? Color.Empty : c; }
    }

    #region forms
    /// <summary>A form.</summary>
    public class XtraForm : Form
    {
        public XtraForm() { }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool AllowFormGlass { get; set; }
        public DefaultBoolean AllowMdiBar { get; set; }
        public object IconOptions { get { return this; } }
        public Image Image { get { return Icon?.ToBitmap(); } set { if (value is Bitmap b) Icon = Icon.FromHandle(b.GetHicon()); } }
    }

    /// <summary>A user control.</summary>
    public class XtraUserControl : UserControl
    {
        public XtraUserControl() { }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>Its editors take their bound values after its Load has run, as when they are first shown: defaults that Load puts on the bound object show.</summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ReadBindings(this);
        }
        /// <summary>The editors under the control take their bound values, or with write give them back.</summary>
        internal static void ReadBindings(Control parent, bool write = false)
        {
            foreach (Control c in parent.Controls)
            {
                foreach (Binding b in c.DataBindings) if (b.IsBinding) { if (write) b.WriteValue(); else b.ReadValue(); }
                ReadBindings(c, write);
            }
        }
    }

    public class XtraScrollableControl : ScrollableControl
    {
        public XtraScrollableControl() { AutoScroll = true; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    /// <summary>Message boxes.</summary>
    public static class XtraMessageBox
    {
        /// <summary>
        /// AllowHtmlText is only stored in this stub, so any tags in the message show as typed. In
        /// DevExpress, setting it makes the message box render its HTML-inspired formatting tags.
        /// </summary>
        public static bool AllowHtmlText { get; set; }
        public static DialogResult Show(string text) { return MessageBox.Show(text); }
        public static DialogResult Show(string text, string caption) { return MessageBox.Show(text, caption); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(text, caption, buttons); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(text, caption, buttons, icon); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) { return MessageBox.Show(text, caption, buttons, icon, defaultButton); }
        public static DialogResult Show(IWin32Window owner, string text) { return MessageBox.Show(owner, text); }
        public static DialogResult Show(IWin32Window owner, string text, string caption) { return MessageBox.Show(owner, text, caption); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(owner, text, caption, buttons); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(owner, text, caption, buttons, icon); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) { return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton); }
        /// <summary>
        /// This overload and the ones below it ignore the look-and-feel argument and show a plain
        /// WinForms message box. DevExpress uses that argument to skin the box.
        /// </summary>
        public static DialogResult Show(UserLookAndFeel lookAndFeel, string text) { return MessageBox.Show(text); }
        public static DialogResult Show(UserLookAndFeel lookAndFeel, string text, string caption) { return MessageBox.Show(text, caption); }
        public static DialogResult Show(UserLookAndFeel lookAndFeel, string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(text, caption, buttons); }
        public static DialogResult Show(UserLookAndFeel lookAndFeel, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(text, caption, buttons, icon); }
        public static DialogResult Show(UserLookAndFeel lookAndFeel, IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(owner, text, caption, buttons, icon); }
    }

    /// <summary>Asks the user for a line of text.</summary>
    public static class XtraInputBox
    {
        public static string Show(string prompt, string title, string defaultResponse) { return Show(null, prompt, title, defaultResponse); }
        public static string Show(IWin32Window owner, string prompt, string title, string defaultResponse)
        {
            using (var form = new Form { Text = title, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false, ClientSize = new Size(380, 110) })
            {
                var label = new Label { Text = prompt, Left = 10, Top = 10, Width = 360, Height = 20 };
                var box = new TextBox { Text = defaultResponse ?? string.Empty, Left = 10, Top = 35, Width = 360 };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 210, Top = 70, Width = 75 };
                var cancel = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel, Left = 295, Top = 70, Width = 75 };
                form.Controls.AddRange(new Control[] { label, box, ok, cancel });
                form.AcceptButton = ok; form.CancelButton = cancel;
                return (owner != null ? form.ShowDialog(owner) : form.ShowDialog()) == DialogResult.OK ? box.Text : null;
            }
        }
    }
    #endregion

    #region base
    /// <summary>Base of the controls: style controller, menu manager and tool tip are kept.</summary>
    public class BaseControl : Control
    {
        static readonly ToolTip toolTips = new ToolTip();
        string toolTip;
        public BaseControl() { }
        /// <summary>
        /// A style controller set here is only kept, and the stub applies none of its appearance or
        /// look. DevExpress editors take their appearance and look from the style controller they
        /// are given.
        /// </summary>
        public IStyleController StyleController { get; set; }
        public IDXMenuManager MenuManager { get; set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        /// <summary>
        /// SuperTip is only stored in this stub and never shown. In DevExpress it appears as the
        /// control's tool tip.
        /// </summary>
        public SuperToolTip SuperTip { get; set; }
        public ToolTipController ToolTipController { get; set; }
        public string ToolTipTitle { get; set; }
        public string ToolTip { get { return toolTip; } set { toolTip = value; toolTips.SetToolTip(this, value); foreach (Control c in Controls) toolTips.SetToolTip(c, value); } }
    }

    /// <summary>Base of the editors: holds the EditValue and raises EditValueChanging/EditValueChanged.</summary>
    [DefaultBindingProperty("EditValue")]
    public class BaseEdit : BaseControl, ISupportInitialize
    {
        readonly RepositoryItem properties;
        object editValue;
        bool isModified;
        string errorText;
        PictureBox errorIcon;
        static ToolTip errorTip;
        public BaseEdit()
        {
            properties = CreateRepositoryItem();
            properties.OwnerEdit = this;
            properties.PropertiesChanged += (s, e) => OnPropertiesChanged();
            SetStyle(ControlStyles.Selectable, false);
            Size = new Size(100, 20);
            // An empty editor stores null, as .NET's bindings do for reference and nullable properties; Mono's default (DBNull)
            // fails to store into them, so the binding cancels Validating and the focus stays locked in the empty editor. Mono
            // also shows a null value as DBNull in the editor (.NET leaves null in an object property): that DBNull stores null.
            DataBindings.CollectionChanged += (s, e) =>
            {
                if (e.Action == CollectionChangeAction.Add && e.Element is Binding b && b.DataSourceNullValue is DBNull)
                {
                    b.DataSourceNullValue = null;
                    b.Parse += (o, a) => { if (a.Value is DBNull && b.DataSourceNullValue == null) a.Value = null; };
                }
                // the bound item changed (BindingSource.ResetCurrentItem after the screen's code set it): the editor shows it again,
                // as .NET's bindings do; Mono's leave the editor as it was
                if (e.Action == CollectionChangeAction.Add && e.Element is Binding item && item.DataSource is IBindingList list)
                    list.ListChanged += (o, a) => { if (a.ListChangedType == ListChangedType.ItemChanged && item.IsBinding && a.NewIndex == item.BindingManagerBase.Position) item.ReadValue(); };
            };
        }
        protected virtual RepositoryItem CreateRepositoryItem() { return new RepositoryItem(); }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItem Properties { get { return properties; } }
        protected virtual void OnPropertiesChanged() { UpdateDisplay(); }

        [Bindable(true)]
        public virtual object EditValue { get { return editValue; } set { SetEditValue(value, true); } }
        public object OldEditValue { get; private set; }
        public bool IsModified { get { return isModified; } set { isModified = value; } }
        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event EventHandler Modified;
        public event CustomDisplayTextEventHandler CustomDisplayText { add { properties.CustomDisplayText += value; } remove { properties.CustomDisplayText -= value; } }
        public event ConvertEditValueEventHandler ParseEditValue { add { properties.ParseEditValue += value; } remove { properties.ParseEditValue -= value; } }
        public event ConvertEditValueEventHandler FormatEditValue { add { properties.FormatEditValue += value; } remove { properties.FormatEditValue -= value; } }

        /// <summary>Sets the value; raises EditValueChanging (which may cancel) and EditValueChanged. Returns false when cancelled.</summary>
        protected bool SetEditValue(object value, bool updateDisplay)
        {
            if (ValuesEqual(value, editValue)) { if (updateDisplay) UpdateDisplay(); return true; }
            var args = new ChangingEventArgs(editValue, value);
            EditValueChanging?.Invoke(this, args);
            properties.RaiseEditValueChanging(this, args);
            if (args.Cancel) { UpdateDisplay(); return false; }
            OldEditValue = editValue;
            editValue = args.NewValue;
            if (updateDisplay) UpdateDisplay();
            OnEditValueChanged();
            return true;
        }
        static bool ValuesEqual(object a, object b)
        {
            if (a is DBNull) a = null; if (b is DBNull) b = null;
            if (a == null || b == null) return a == b;
            return a.GetType() == b.GetType() && Equals(a, b);
        }
        /// <summary>Sets the value from what the user did (no re-display).</summary>
        internal bool SetEditValueFromUser(object value) { bool ok = SetEditValue(value, false); if (ok) { isModified = true; Modified?.Invoke(this, EventArgs.Empty); } return ok; }
        protected virtual void OnEditValueChanged()
        {
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            properties.RaiseEditValueChanged(this);
        }
        /// <summary>Shows the current value in the hosted control.</summary>
        protected virtual void UpdateDisplay() { }
        public virtual string GetDisplayText() { return properties.GetDisplayText(EditValue); }
        public string DisplayText { get { return GetDisplayText(); } }
        public bool ReadOnly { get { return properties.ReadOnly; } set { properties.ReadOnly = value; } }
        public virtual void Reset() { EditValue = null; }
        public void BeginInit() { }
        public void EndInit() { UpdateDisplay(); }
        public virtual void SelectAll() { }
        public virtual void DeselectAll() { }
        public new bool Focus() { var inner = FocusTarget; return inner != null && inner != this ? inner.Focus() : base.Focus(); }
        public new bool Focused { get { return ContainsFocus; } }
        protected virtual Control FocusTarget { get { return Controls.Cast<Control>().FirstOrDefault(c => c != errorIcon) ?? this; } }
        /// <summary>The focus given to the editor itself (Mono gives it back to the container's active control) goes on to its hosted control, which takes the typing.</summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            var inner = FocusTarget;
            if (base.Focused && inner != null && inner != this && inner.CanFocus) inner.Focus();
        }
        public bool DoValidate() { var e = new CancelEventArgs(); OnValidating(e); if (e.Cancel) return false; OnValidated(EventArgs.Empty); return true; }
        public bool DoValidate(PopupCloseMode mode) { return DoValidate(); }
        public virtual void RefreshEditValue() { UpdateDisplay(); }
        public string ErrorText
        {
            get { return errorText; }
            set { errorText = value; ShowErrorIcon(); }
        }
        /// <summary>The error icon inside the editor's right edge (its text as a tool tip), over the hosted control.</summary>
        void ShowErrorIcon()
        {
            bool show = !string.IsNullOrEmpty(errorText);
            if (errorIcon == null)
            {
                if (!show) return;
                errorIcon = new PictureBox { Size = new Size(16, 16), SizeMode = PictureBoxSizeMode.StretchImage, Image = SystemIcons.Error.ToBitmap(), Anchor = AnchorStyles.Top | AnchorStyles.Right };
                Controls.Add(errorIcon);
                if (errorTip == null) errorTip = new ToolTip { ShowAlways = true };
            }
            errorIcon.Location = new Point(Math.Max(0, ClientSize.Width - 18), Math.Max(0, (ClientSize.Height - 16) / 2));
            errorIcon.Visible = show;
            if (show) errorIcon.BringToFront();
            errorTip.SetToolTip(errorIcon, errorText ?? string.Empty);
        }
        public bool CausesValidationOnFocus { get; set; }
        public bool EnterMoveNextControl { get; set; }
        /// <summary>
        /// BorderStyle is only stored, and the hosted control keeps its own border. In DevExpress
        /// this property sets how the editor's border is drawn.
        /// </summary>
        public BorderStyles BorderStyle { get; set; }
        public virtual string EditorTypeName { get { return GetType().Name; } }
        internal void ForwardKeys(Control inner)
        {
            inner.KeyDown += (s, e) => OnKeyDown(e);
            inner.KeyUp += (s, e) => OnKeyUp(e);
            inner.KeyPress += (s, e) => OnKeyPress(e);
            inner.Click += (s, e) => OnClick(e);
            inner.DoubleClick += (s, e) => OnDoubleClick(e);
            inner.MouseDown += (s, e) => OnMouseDown(e);
            inner.MouseUp += (s, e) => OnMouseUp(e);
            inner.GotFocus += (s, e) => OnGotFocus(e);
            inner.LostFocus += (s, e) => OnLostFocus(e);
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled && EnterMoveNextControl && e.KeyCode == Keys.Enter && FindForm() != null) { FindForm().SelectNextControl(this, true, true, true, true); e.Handled = true; }
        }
        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); UpdateDisplay(); }
    }
    public enum PopupCloseMode { Normal, Cancel, Immediate, CloseUpKey, ButtonClick }
    #endregion

    #region text editors
    /// <summary>A text editor hosting a TextBox (or another control given by a derived editor), with editor buttons on the right.</summary>
    public class TextEdit : BaseEdit
    {
        readonly Control inner;
        readonly List<Button> buttonControls = new List<Button>();
        string buttonsSignature;
        bool updating;
        public TextEdit()
        {
            inner = CreateInnerControl();
            Controls.Add(inner);
            ForwardKeys(inner);
            inner.TextChanged += (s, e) => { if (!updating) OnInnerTextChanged(); };
            inner.Validating += (s, e) => OnInnerValidating(e);
            Size = new Size(100, 20);
            UpdateDisplay();
        }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemTextEdit(); }
        public new RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)base.Properties; } }
        protected virtual Control CreateInnerControl() { return new TextBox(); }
        protected Control Inner { get { return inner; } }
        protected TextBox InnerTextBox { get { return inner as TextBox; } }
        protected override Control FocusTarget { get { return inner; } }
        protected bool Updating { get { return updating; } }
        protected void RunUpdating(Action action) { bool old = updating; updating = true; try { action(); } finally { updating = old; } }

        /// <summary>The typed text became the value (a number or date when the mask asks for one).</summary>
        protected virtual void OnInnerTextChanged()
        {
            string text = inner.Text;
            object value = text;
            var mask = Properties.Mask;
            if (mask.MaskType == Mask.MaskType.Numeric)
                value = decimal.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out decimal d) ? (object)d : null;
            else if (mask.MaskType == Mask.MaskType.DateTime || mask.MaskType == Mask.MaskType.DateTimeAdvancingCaret)
                value = DateTime.TryParse(text, out DateTime dt) ? (object)dt : null;
            else if (text.Length == 0 && (EditValue == null || EditValue is DBNull)) value = EditValue;
            if (!SetEditValueFromUser(value)) RunUpdating(() => inner.Text = base.GetDisplayText());
            OnTextChanged(EventArgs.Empty);
        }
        /// <summary>
        /// Of all the mask types, only a RegEx mask is checked here, and only when the focus leaves
        /// the hosted control. DevExpress masks, RegEx included, check while the user types and
        /// refuse characters that do not fit.
        /// </summary>
        protected virtual void OnInnerValidating(CancelEventArgs e)
        {
            var mask = Properties.Mask;
            if (mask.MaskType == Mask.MaskType.RegEx && !string.IsNullOrEmpty(mask.EditMask) && inner.Text.Length > 0 &&
                !System.Text.RegularExpressions.Regex.IsMatch(inner.Text, "^(" + mask.EditMask + ")$"))
                ErrorText = "Nieprawidłowa wartość";
        }
        protected override void UpdateDisplay()
        {
            if (inner == null) return;
            RunUpdating(() =>
            {
                if (!ContainsFocus || !(EditValue is string) || inner.Text != (string)EditValue)
                {
                    string text = EditValue is string s ? s : base.GetDisplayText();
                    if (EditValue == null || EditValue is DBNull) text = string.Empty;
                    if (inner.Text != text) inner.Text = text;
                }
                ApplyProperties();
            });
            UpdateButtons();
        }
        /// <summary>Copies the settings to the hosted control.</summary>
        protected virtual void ApplyProperties()
        {
            if (inner is TextBox tb)
            {
                tb.ReadOnly = Properties.ReadOnly || (Properties is RepositoryItemButtonEdit be && be.TextEditStyle == TextEditStyles.DisableTextEditor);
                tb.MaxLength = Properties.MaxLength > 0 ? Properties.MaxLength : 32767;
                if (Properties.PasswordChar != '\0') tb.PasswordChar = Properties.PasswordChar; else tb.UseSystemPasswordChar = Properties.UseSystemPasswordChar;
                tb.CharacterCasing = Properties.CharacterCasing;
                tb.TextAlign = Properties.Appearance.TextOptions.HAlignment == HorzAlignment.Far ? HorizontalAlignment.Right : Properties.Appearance.TextOptions.HAlignment == HorzAlignment.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left;
            }
            if (Properties.Appearance.Options.UseFont && Properties.Appearance.Font != null) inner.Font = Properties.Appearance.Font;
            if (Properties.Appearance.Options.UseBackColor) inner.BackColor = Colors.Solid(Properties.Appearance.BackColor);
            if (Properties.Appearance.Options.UseForeColor) inner.ForeColor = Properties.Appearance.ForeColor;
        }
        /// <summary>Whether a button of this kind is shown as a button (editors with their own drop-down arrow hide the combo button).</summary>
        protected virtual bool ShowsButton(EditorButton button) { return button.Visible; }
        void UpdateButtons()
        {
            var be = Properties as RepositoryItemButtonEdit;
            var shown = new List<EditorButton>();
            if (be != null) foreach (EditorButton b in be.Buttons) if (ShowsButton(b)) shown.Add(b);
            string sig = string.Join("|", shown.Select(b => b.Kind + ":" + b.DisplayCaption + ":" + b.Enabled + ":" + (b.Image != null)));
            if (sig == buttonsSignature) { foreach (var c in buttonControls) c.Enabled = Enabled && ((EditorButton)c.Tag).Enabled; return; }
            buttonsSignature = sig;
            foreach (var c in buttonControls) { Controls.Remove(c); c.Dispose(); }
            buttonControls.Clear();
            foreach (var b in shown)
            {
                var btn = new EditorButtonControl { Tag = b, TabStop = false, FlatStyle = FlatStyle.System, Enabled = b.Enabled };
                if (b.Image != null) btn.Image = b.Image; else btn.Caption = b.DisplayCaption;
                btn.Width = b.Width > 0 ? b.Width : (b.Image != null ? b.Image.Width + 8 : Math.Max(22, TextRenderer.MeasureText(btn.Caption, Font).Width + 10));
                if (!string.IsNullOrEmpty(b.ToolTip)) new ToolTip().SetToolTip(btn, b.ToolTip);
                var button = b;
                btn.Click += (s, e) => PerformButtonClick(button);
                buttonControls.Add(btn);
                Controls.Add(btn);
            }
            PerformLayout();
        }
        /// <summary>Raises ButtonPressed and ButtonClick for a button.</summary>
        public void PerformButtonClick(EditorButton button)
        {
            if (!Enabled || button == null) return;
            var e = new ButtonPressedEventArgs(button);
            OnButtonPressed(e);
            (Properties as RepositoryItemButtonEdit)?.RaiseButtonClick(this, e);
            OnButtonClick(e);
        }
        protected virtual void OnButtonPressed(ButtonPressedEventArgs e) { }
        protected virtual void OnButtonClick(ButtonPressedEventArgs e) { }
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (inner == null) return;
            int right = ClientSize.Width;
            for (int i = buttonControls.Count - 1; i >= 0; i--)
            {
                var b = buttonControls[i];
                right -= b.Width;
                b.SetBounds(right, 0, b.Width, Math.Max(ClientSize.Height, 20));
            }
            bool hide = Properties is RepositoryItemButtonEdit be && be.TextEditStyle == TextEditStyles.HideTextEditor;
            inner.Visible = !hide;
            inner.SetBounds(0, 0, Math.Max(0, right), LayoutInnerHeight());
        }
        protected virtual int LayoutInnerHeight() { return ClientSize.Height; }
        protected void UpdateButtonsOnly() { UpdateButtons(); }
        public override string Text
        {
            get { return inner == null ? base.Text : inner.Text; }
            set { if (inner == null) base.Text = value; else inner.Text = value ?? string.Empty; }
        }
        public override void SelectAll() { if (inner is TextBox tb) tb.SelectAll(); else if (inner is ComboBox cb && cb.DropDownStyle != ComboBoxStyle.DropDownList) cb.SelectAll(); }
        public override void DeselectAll() { if (inner is TextBox tb) tb.SelectionLength = 0; }
        public int SelectionStart { get { return inner is TextBox tb ? tb.SelectionStart : 0; } set { if (inner is TextBox tb) tb.SelectionStart = value; } }
        public int SelectionLength { get { return inner is TextBox tb ? tb.SelectionLength : 0; } set { if (inner is TextBox tb) tb.SelectionLength = value; } }
        public string SelectedText { get { return inner is TextBox tb ? tb.SelectedText : string.Empty; } set { if (inner is TextBox tb) tb.SelectedText = value; } }
        public void Select(int start, int length) { if (inner is TextBox tb) tb.Select(start, length); }
        public void ScrollToCaret() { if (inner is TextBox tb) tb.ScrollToCaret(); }
        public void Paste() { if (inner is TextBox tb) tb.Paste(); }
        public void Copy() { if (inner is TextBox tb) tb.Copy(); }
        public override bool AllowDrop { get { return base.AllowDrop; } set { base.AllowDrop = value; if (inner != null) inner.AllowDrop = value; } }
    }

    /// <summary>An editor's button; draws its caption itself, so that it shows on a button as low as the editor.</summary>
    internal class EditorButtonControl : Button
    {
        public string Caption { get; set; } = string.Empty;
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Caption.Length > 0)
                TextRenderer.DrawText(e.Graphics, Caption, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPadding | TextFormatFlags.NoClipping);
        }
    }

    public class ButtonEdit : TextEdit
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemButtonEdit(); }
        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }
        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;
        protected override void OnButtonPressed(ButtonPressedEventArgs e) { ButtonPressed?.Invoke(this, e); }
        protected override void OnButtonClick(ButtonPressedEventArgs e) { ButtonClick?.Invoke(this, e); }
    }

    /// <summary>An editor with a drop-down.</summary>
    public class PopupBaseEdit : ButtonEdit
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemPopupBase(); }
        public new RepositoryItemPopupBase Properties { get { return (RepositoryItemPopupBase)base.Properties; } }
        public event CancelEventHandler QueryPopUp { add { Properties.QueryPopUp += value; } remove { Properties.QueryPopUp -= value; } }
        public event CancelEventHandler QueryCloseUp { add { Properties.QueryCloseUp += value; } remove { Properties.QueryCloseUp -= value; } }
        public event EventHandler Popup { add { Properties.Popup += value; } remove { Properties.Popup -= value; } }
        public event CloseUpEventHandler CloseUp { add { Properties.CloseUp += value; } remove { Properties.CloseUp -= value; } }
        protected override bool ShowsButton(EditorButton button) { return button.Visible && button.Kind != ButtonPredefines.Combo && button.Kind != ButtonPredefines.DropDown; }
        public virtual bool IsPopupOpen { get { return false; } }
        public virtual void ShowPopup() { }
        public virtual void ClosePopup() { }
        public void CancelPopup() { ClosePopup(); }
        protected bool CanOpenPopup() { return Enabled && (!Properties.ReadOnly || Properties.AllowDropDownWhenReadOnly == DefaultBoolean.True) && Properties.RaiseQueryPopUp(this); }
    }

    public class MemoEdit : TextEdit
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemMemoEdit(); }
        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }
        protected override Control CreateInnerControl() { return new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true, WordWrap = true }; }
        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            var tb = InnerTextBox;
            tb.ScrollBars = Properties.ScrollBars; tb.WordWrap = Properties.WordWrap; tb.AcceptsReturn = Properties.AcceptsReturn; tb.AcceptsTab = Properties.AcceptsTab;
        }
        public string[] Lines { get { return InnerTextBox.Lines; } set { InnerTextBox.Lines = value; } }
    }
    #endregion

    #region combo box, lookup
    /// <summary>A combo box: picks from Properties.Items; with the text editor enabled, what is typed is the value.</summary>
    public class ComboBoxEdit : PopupBaseEdit
    {
        int lastIndex = -1;
        public ComboBoxEdit()
        {
            var cb = Combo;
            cb.SelectedIndexChanged += (s, e) =>
            {
                if (Updating) return;
                if (cb.SelectedIndex >= 0) SetEditValueFromUser(ItemValue(cb.SelectedIndex));
                RaiseIndexChanged();
            };
            cb.DropDown += (s, e) => Properties.RaisePopup(this);
            cb.DropDownClosed += (s, e) => Properties.RaiseCloseUp(this, new CloseUpEventArgs(true) { Value = EditValue });
        }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemComboBox(); }
        public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }
        protected override Control CreateInnerControl() { return new ComboBox { IntegralHeight = false }; }
        protected ComboBox Combo { get { return (ComboBox)Inner; } }
        protected virtual IList SourceItems { get { return Properties.Items; } }
        protected virtual object ItemValue(int index) { return SourceItems[index]; }
        protected virtual string ItemText(int index) { return Convert.ToString(SourceItems[index]); }
        protected virtual int FindIndex(object value)
        {
            if (value == null || value is DBNull) return -1;
            var items = SourceItems;
            for (int i = 0; i < items.Count; i++) if (Equals(ItemValue(i), value)) return i;
            string s = Convert.ToString(value);
            for (int i = 0; i < items.Count; i++) if (ItemText(i) == s) return i;
            return -1;
        }
        void RaiseIndexChanged()
        {
            if (Combo.SelectedIndex == lastIndex) return;
            lastIndex = Combo.SelectedIndex;
            OnSelectedIndexChanged(EventArgs.Empty);
        }
        protected virtual void OnSelectedIndexChanged(EventArgs e)
        {
            SelectedIndexChanged?.Invoke(this, e);
            SelectedValueChanged?.Invoke(this, e);
            Properties.RaiseSelectedIndexChanged(this);
        }
        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;
        protected override void OnInnerTextChanged()
        {
            if (Combo.DropDownStyle == ComboBoxStyle.DropDownList) return;
            int index = Combo.SelectedIndex >= 0 && ItemText(Combo.SelectedIndex) == Combo.Text ? Combo.SelectedIndex : -1;
            if (index < 0) SetEditValueFromUser(Combo.Text.Length == 0 && (EditValue == null || EditValue is DBNull) ? EditValue : Combo.Text);
            OnTextChanged(EventArgs.Empty);
        }
        string itemsSignature;
        protected override void UpdateDisplay()
        {
            if (Inner == null) return;
            RunUpdating(() =>
            {
                var cb = Combo;
                var items = SourceItems;
                var texts = new string[items.Count];
                for (int i = 0; i < texts.Length; i++) texts[i] = ItemText(i);
                string sig = texts.Length + "\u0001" + string.Join("\u0001", texts);
                if (sig != itemsSignature)
                {
                    itemsSignature = sig;
                    cb.BeginUpdate(); cb.Items.Clear(); cb.Items.AddRange(texts); cb.EndUpdate();
                }
                var style = TextStyle() == TextEditStyles.Standard && !Properties.ReadOnly ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
                if (cb.DropDownStyle != style) cb.DropDownStyle = style;
                cb.MaxDropDownItems = Math.Max(1, DropDownRows());
                int index = FindIndex(EditValue);
                if (cb.SelectedIndex != index) cb.SelectedIndex = index;
                if (index < 0 && cb.DropDownStyle != ComboBoxStyle.DropDownList)
                {
                    string text = EditValue == null || EditValue is DBNull ? string.Empty : Convert.ToString(EditValue);
                    if (cb.Text != text) cb.Text = text;
                }
                cb.Enabled = Enabled && (!Properties.ReadOnly || Properties.AllowDropDownWhenReadOnly == DefaultBoolean.True);
                ApplyProperties();
            });
            RaiseIndexChanged();
            base.UpdateButtonsOnly();
        }
        protected virtual TextEditStyles TextStyle() { return Properties.TextEditStyle; }
        protected virtual int DropDownRows() { return Properties.DropDownRows; }
        public int SelectedIndex
        {
            get { return Combo.SelectedIndex; }
            set { EditValue = value >= 0 && value < SourceItems.Count ? ItemValue(value) : null; }
        }
        public object SelectedItem
        {
            get { return Combo.SelectedIndex >= 0 ? SourceItems[Combo.SelectedIndex] : null; }
            set { int i = SourceItems.IndexOf(value); EditValue = i >= 0 ? ItemValue(i) : value; }
        }
        public override bool IsPopupOpen { get { return Combo.DroppedDown; } }
        public override void ShowPopup() { if (CanOpenPopup()) Combo.DroppedDown = true; }
        public override void ClosePopup() { Combo.DroppedDown = false; }
    }

    public class ImageComboBoxEdit : ComboBoxEdit
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemImageComboBox(); }
        public new RepositoryItemImageComboBox Properties { get { return (RepositoryItemImageComboBox)base.Properties; } }
        protected override IList SourceItems { get { return Properties.Items; } }
        protected override object ItemValue(int index) { return Properties.Items[index].Value; }
        protected override string ItemText(int index) { return Properties.Items[index].Description; }
    }

    /// <summary>Base of the lookup editors: offers the rows of Properties.DataSource, shows DisplayMember, holds ValueMember.</summary>
    public class LookUpEditBase : PopupBaseEdit
    {
        object lastSource; string lastMembers; int lastCount = -1, lastChanges;
        List<object> rows = new List<object>();
        public LookUpEditBase()
        {
            var cb = Combo;
            cb.SelectedIndexChanged += (s, e) =>
            {
                if (Updating || cb.SelectedIndex < 0) return;
                object key = Properties.GetKeyValue(rows[cb.SelectedIndex]);
                if (!SetEditValueFromUser(key)) UpdateDisplay();
            };
            cb.DropDown += (s, e) => { RefillIfNeeded(); Properties.RaisePopup(this); };
            cb.DropDownClosed += (s, e) => Properties.RaiseCloseUp(this, new CloseUpEventArgs(true) { Value = EditValue });
            // Enter takes the typed text as leaving the editor does (a search handler then opens the popup with what it found)
            cb.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter && !cb.DroppedDown && cb.Text.Length > 0) { TakeTypedText(); e.Handled = true; } };
        }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemLookUpEditBase(); }
        public new RepositoryItemLookUpEditBase Properties { get { return (RepositoryItemLookUpEditBase)base.Properties; } }
        protected override Control CreateInnerControl() { return new ComboBox { IntegralHeight = false, AutoCompleteMode = AutoCompleteMode.SuggestAppend, AutoCompleteSource = AutoCompleteSource.ListItems }; }
        protected ComboBox Combo { get { return (ComboBox)Inner; } }
        public event ProcessNewValueEventHandler ProcessNewValue { add { Properties.ProcessNewValue += value; } remove { Properties.ProcessNewValue -= value; } }
        void RefillIfNeeded()
        {
            var list = Properties.GetRows();
            if (list.Count != rows.Count) { lastSource = null; UpdateDisplay(); }
        }
        protected override void OnInnerTextChanged()
        {
            if (Combo.DropDownStyle == ComboBoxStyle.DropDownList) return;
            if (Combo.Text.Length == 0 && Combo.SelectedIndex < 0 && Properties.AllowNullInput != DefaultBoolean.False) SetEditValueFromUser(null);
            OnTextChanged(EventArgs.Empty);
        }
        /// <summary>Typed text that names no row goes to ProcessNewValue; a handled new value is looked up again.</summary>
        protected override void OnInnerValidating(CancelEventArgs e) { TakeTypedText(); }
        void TakeTypedText()
        {
            var cb = Combo;
            if (cb.DropDownStyle == ComboBoxStyle.DropDownList || cb.Text.Length == 0) return;
            for (int i = 0; i < rows.Count; i++)
                if (string.Equals(Properties.GetRowDisplayText(rows[i]), cb.Text, StringComparison.CurrentCultureIgnoreCase))
                {
                    SetEditValueFromUser(Properties.GetKeyValue(rows[i]));
                    return;
                }
            if (Properties.HasProcessNewValue)
            {
                var args = new ProcessNewValueEventArgs(cb.Text);
                Properties.RaiseProcessNewValue(this, args);
                if (args.Handled)
                {
                    lastSource = null;
                    object key = Properties.GetKeyValueByDisplayText(Convert.ToString(args.DisplayValue));
                    if (key != null) SetEditValueFromUser(key);
                }
            }
            UpdateDisplay();
        }
        protected override void UpdateDisplay()
        {
            if (Inner == null) return;
            RunUpdating(() =>
            {
                var cb = Combo;
                var list = Properties.GetRows();
                string members = Properties.DisplayMember + "|" + Properties.ValueMember;
                if (!ReferenceEquals(list, lastSource) || members != lastMembers || list.Count != lastCount || Properties.ListChanges != lastChanges)
                {
                    lastSource = list; lastMembers = members; lastCount = list.Count; lastChanges = Properties.ListChanges;
                    rows = new List<object>(); foreach (var r in list) rows.Add(r);
                    cb.BeginUpdate(); cb.Items.Clear();
                    foreach (var r in rows) cb.Items.Add(Properties.GetRowDisplayText(r));
                    cb.EndUpdate();
                }
                var style = Properties.TextEditStyle == TextEditStyles.Standard && !Properties.ReadOnly ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
                if (cb.DropDownStyle != style) cb.DropDownStyle = style;
                cb.MaxDropDownItems = Math.Max(1, Properties.DropDownRows);
                if (Properties.PopupWidth > 0) cb.DropDownWidth = Math.Max(cb.Width, Properties.PopupWidth);
                int index = -1;
                if (EditValue != null && !(EditValue is DBNull))
                    for (int i = 0; i < rows.Count; i++) if (RepositoryItemLookUpEditBase.KeysEqual(Properties.GetKeyValue(rows[i]), EditValue)) { index = i; break; }
                if (cb.SelectedIndex != index) cb.SelectedIndex = index;
                if (index < 0 && cb.DropDownStyle == ComboBoxStyle.DropDown) cb.Text = string.Empty;
                cb.Enabled = Enabled && (!Properties.ReadOnly || Properties.AllowDropDownWhenReadOnly == DefaultBoolean.True);
                ApplyProperties();
            });
            UpdateButtonsOnly();
        }
        /// <summary>The index of the chosen row in the data source.</summary>
        public int ItemIndex { get { return Combo.SelectedIndex; } set { EditValue = value >= 0 && value < rows.Count ? Properties.GetKeyValue(rows[value]) : null; } }
        public object GetSelectedDataRow() { return Properties.GetDataSourceRowByKeyValue(EditValue); }
        public object GetColumnValue(string fieldName) { return DevExpress.Data.Helpers.RowValues.Get(GetSelectedDataRow(), fieldName); }
        public object GetColumnValue(LookUpColumnInfo column) { return GetColumnValue(column.FieldName); }
        public override string Text { get { return Properties.GetDisplayText(EditValue) ?? string.Empty; } set { base.Text = value; } }
        public override bool IsPopupOpen { get { return Combo.DroppedDown; } }
        public override void ShowPopup() { if (CanOpenPopup()) Combo.DroppedDown = true; }
        public override void ClosePopup() { Combo.DroppedDown = false; }
    }

    public class LookUpEdit : LookUpEditBase
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemLookUpEdit(); }
        public new RepositoryItemLookUpEdit Properties { get { return (RepositoryItemLookUpEdit)base.Properties; } }
    }

    public class GridLookUpEdit : LookUpEditBase
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemGridLookUpEdit(); }
        public new RepositoryItemGridLookUpEdit Properties { get { return (RepositoryItemGridLookUpEdit)base.Properties; } }
    }
    #endregion

    #region date, spin
    /// <summary>A date editor hosting a DateTimePicker; its check box clears the value (null).</summary>
    public class DateEdit : PopupBaseEdit
    {
        public DateEdit()
        {
            var p = Picker;
            p.ValueChanged += (s, e) =>
            {
                if (Updating) return;
                object v = p.Checked ? (object)p.Value : null;
                if (!SetEditValueFromUser(v)) UpdateDisplay();
            };
            p.DropDown += (s, e) => Properties.RaisePopup(this);
            p.CloseUp += (s, e) => Properties.RaiseCloseUp(this, new CloseUpEventArgs(true) { Value = EditValue });
            // the picker's check box raises no ValueChanged here: a tick or untick sets or clears the value
            EventHandler checkedChanged = (s, e) => { if (!Updating && p.Checked != (EditValue is DateTime)) { if (!SetEditValueFromUser(p.Checked ? (object)p.Value : null)) UpdateDisplay(); } };
            p.MouseUp += (s, e) => checkedChanged(s, e);
            p.KeyUp += (s, e) => checkedChanged(s, e);
        }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemDateEdit(); }
        public new RepositoryItemDateEdit Properties { get { return (RepositoryItemDateEdit)base.Properties; } }
        protected override Control CreateInnerControl() { return new DateTimePicker { ShowCheckBox = true, Format = DateTimePickerFormat.Short, Checked = false }; }
        DateTimePicker Picker { get { return (DateTimePicker)Inner; } }
        protected override void OnInnerTextChanged() { }
        protected override void UpdateDisplay()
        {
            if (Inner == null) return;
            RunUpdating(() =>
            {
                var p = Picker;
                string format = !string.IsNullOrEmpty(Properties.Mask.EditMask) && Properties.Mask.EditMask.Length > 1 ? Properties.Mask.EditMask : Properties.DisplayFormat.FormatString;
                if (!string.IsNullOrEmpty(format) && format.Length > 1) { p.Format = DateTimePickerFormat.Custom; p.CustomFormat = format; }
                else if (format == "g" || format == "G") { p.Format = DateTimePickerFormat.Custom; p.CustomFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " HH:mm"; }
                else p.Format = DateTimePickerFormat.Short;
                object v = EditValue;
                if (v is string s && DateTime.TryParse(s, out DateTime parsed)) v = parsed;
                if (v is DateTime d && d >= DateTimePicker.MinimumDateTime && d <= DateTimePicker.MaximumDateTime) { p.Value = d; p.Checked = true; }
                // an empty editor ticked gives today's date, as a day picked in the calendar (the picker's own value held the time it was made)
                else { p.Value = DateTime.Today; p.Checked = false; }
                p.Enabled = Enabled && !Properties.ReadOnly;
            });
            UpdateButtonsOnly();
        }
        /// <summary>The date held (DateTime.MinValue when there is none).</summary>
        public DateTime DateTime
        {
            get { return EditValue is DateTime d ? d : (EditValue is string s && DateTime.TryParse(s, out DateTime p) ? p : DateTime.MinValue); }
            set { EditValue = value == DateTime.MinValue ? null : (object)value; }
        }
        public DateTime? DateTimeOffset { get { return EditValue as DateTime?; } }
        public override string Text { get { return EditValue == null || EditValue is DBNull ? string.Empty : Properties.GetDisplayText(EditValue); } set { EditValue = DateTime.TryParse(value, out DateTime d) ? (object)d : null; } }
        public override void ShowPopup() { if (CanOpenPopup()) Picker.Focus(); }
    }

    /// <summary>A number editor hosting a NumericUpDown; the value is a decimal (null shows empty).</summary>
    public class SpinEdit : ButtonEdit
    {
        public SpinEdit()
        {
            var n = Spin;
            n.ValueChanged += (s, e) => { if (!Updating) { if (!SetEditValueFromUser(n.Value)) UpdateDisplay(); } };
            n.Validating += (s, e) => { if (!Updating && n.Text.Trim().Length == 0 && Properties.AllowNullInput == DefaultBoolean.True) SetEditValueFromUser(null); };
            EditValue = 0m;
        }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemSpinEdit(); }
        public new RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)base.Properties; } }
        protected override Control CreateInnerControl() { return new SpinBox { Minimum = -1000000000000m, Maximum = 1000000000000m, DecimalPlaces = 2, ThousandsSeparator = false }; }
        NumericUpDown Spin { get { return (NumericUpDown)Inner; } }
        /// <summary>Mono lays the text box under the up-down buttons, which hide a right-aligned value: the text box ends where they begin.</summary>
        class SpinBox : NumericUpDown
        {
            protected override void OnLayout(LayoutEventArgs e)
            {
                base.OnLayout(e);
                if (Controls.Count == 2 && Controls[1] is TextBox && Controls[1].Right > Controls[0].Left) Controls[1].Width = Math.Max(0, Controls[0].Left - Controls[1].Left);
            }
        }
        /// <summary>The typed number is the value at once: the spin box takes it only when it loses focus, after the editor's binding has read the value.</summary>
        protected override void OnInnerTextChanged()
        {
            if (decimal.TryParse(Spin.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out decimal d) && d != Value) SetEditValueFromUser(d);
        }
        protected override bool ShowsButton(EditorButton button) { return false; }
        static int DecimalsOf(string format)
        {
            if (string.IsNullOrEmpty(format)) return -1;
            var m = System.Text.RegularExpressions.Regex.Match(format, @"^[nNfFcCpP](\d+)$");
            if (m.Success) return int.Parse(m.Groups[1].Value);
            int dot = format.IndexOf('.');
            if (dot >= 0) return format.Length - dot - 1 - format.Substring(dot + 1).Count(c => c != '0' && c != '#');
            return format.Trim('{', '}').EndsWith("0") || format == "d" || format == "D" ? 0 : -1;
        }
        protected override void UpdateDisplay()
        {
            if (Inner == null) return;
            RunUpdating(() =>
            {
                var n = Spin;
                int dec = DecimalsOf(Properties.Mask.EditMask);
                if (dec < 0) dec = DecimalsOf(Properties.DisplayFormat.FormatString);
                if (dec < 0) dec = Properties.IsFloatValue ? 2 : 0;
                if (!Properties.IsFloatValue) dec = 0;
                n.DecimalPlaces = Math.Min(dec, 10);
                bool bounded = Properties.MinValue != 0 || Properties.MaxValue != 0;
                n.Minimum = bounded ? Properties.MinValue : -1000000000000m;
                n.Maximum = bounded && Properties.MaxValue > Properties.MinValue ? Properties.MaxValue : 1000000000000m;
                n.Increment = Properties.Increment;
                n.ReadOnly = Properties.ReadOnly; n.InterceptArrowKeys = !Properties.ReadOnly;
                decimal v = Value;
                if (v < n.Minimum) v = n.Minimum; if (v > n.Maximum) v = n.Maximum;
                n.Value = v;
                if (EditValue == null || EditValue is DBNull) n.Text = string.Empty;
                n.TextAlign = HorizontalAlignment.Right;
            });
            UpdateButtonsOnly();
        }
        /// <summary>The value as a decimal (0 when there is none).</summary>
        public decimal Value
        {
            get { try { return EditValue == null || EditValue is DBNull ? 0m : Convert.ToDecimal(EditValue); } catch (Exception) { return 0m; } }
            set { EditValue = value; }
        }
        public override string Text { get { return EditValue == null || EditValue is DBNull ? string.Empty : Value.ToString(CultureInfo.CurrentCulture); } set { EditValue = decimal.TryParse(value, out decimal d) ? (object)d : null; } }
    }
    #endregion

    #region check editors
    /// <summary>A check box; the value is ValueChecked/ValueUnchecked (true/false by default).</summary>
    public class CheckEdit : BaseEdit
    {
        readonly CheckBox box;
        bool updating;
        public CheckEdit()
        {
            box = CreateCheckBox();
            box.AutoCheck = true;
            box.Dock = DockStyle.Fill;
            Controls.Add(box);
            ForwardKeys(box);
            box.CheckStateChanged += (s, e) =>
            {
                if (updating) return;
                if (!SetEditValueFromUser(Properties.GetValueByState(box.CheckState))) UpdateDisplay();
                else RaiseCheckEvents();
            };
            SetEditValue(Properties.ValueUnchecked, true);
        }
        protected virtual CheckBox CreateCheckBox() { return new CheckBox(); }
        protected CheckBox Box { get { return box; } }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemCheckEdit(); }
        public new RepositoryItemCheckEdit Properties { get { return (RepositoryItemCheckEdit)base.Properties; } }
        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;
        protected virtual void RaiseCheckEvents()
        {
            CheckedChanged?.Invoke(this, EventArgs.Empty);
            CheckStateChanged?.Invoke(this, EventArgs.Empty);
            Properties.RaiseCheckedChanged(this);
        }
        protected override void UpdateDisplay()
        {
            if (box == null) return;
            updating = true;
            try
            {
                box.ThreeState = Properties.AllowGrayed;
                var state = Properties.GetStateByValue(EditValue);
                if (box.CheckState != state) box.CheckState = state;
                box.Text = DisplayCaption();
                box.AutoCheck = !Properties.ReadOnly;
                if (Properties.Appearance.Options.UseFont && Properties.Appearance.Font != null) box.Font = Properties.Appearance.Font;
                if (Properties.Appearance.Options.UseForeColor) box.ForeColor = Properties.Appearance.ForeColor;
                if (Properties.Appearance.Options.UseBackColor) box.BackColor = Colors.Solid(Properties.Appearance.BackColor);
            }
            finally { updating = false; }
        }
        protected virtual string DisplayCaption() { return Properties.Caption; }
        public bool Checked
        {
            get { return Properties.GetStateByValue(EditValue) == CheckState.Checked; }
            set { if (Checked != value && SetEditValue(Properties.GetValueByState(value ? CheckState.Checked : CheckState.Unchecked), true)) RaiseCheckEvents(); }
        }
        public CheckState CheckState
        {
            get { return Properties.GetStateByValue(EditValue); }
            set { if (CheckState != value && SetEditValue(Properties.GetValueByState(value), true)) RaiseCheckEvents(); }
        }
        public override object EditValue
        {
            get { return base.EditValue; }
            set { bool before = Checked; base.EditValue = value; if (before != Checked) RaiseCheckEvents(); }
        }
        public override string Text { get { return Properties.Caption; } set { Properties.Caption = value; } }
    }

    /// <summary>An on/off switch.</summary>
    public class ToggleSwitch : CheckEdit
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemToggleSwitch(); }
        public new RepositoryItemToggleSwitch Properties { get { return (RepositoryItemToggleSwitch)base.Properties; } }
        protected override CheckBox CreateCheckBox() { return new CheckBox { Appearance = System.Windows.Forms.Appearance.Button, TextAlign = ContentAlignment.MiddleCenter }; }
        public event EventHandler Toggled;
        protected override void RaiseCheckEvents() { base.RaiseCheckEvents(); Toggled?.Invoke(this, EventArgs.Empty); }
        protected override string DisplayCaption() { return Properties.ShowText ? (Checked ? Properties.OnText : Properties.OffText) : string.Empty; }
        public bool IsOn { get { return Checked; } set { Checked = value; } }
        public void Toggle() { IsOn = !IsOn; }
    }

    /// <summary>Radio buttons, one per Properties.Items; the value is the chosen item's Value.</summary>
    public class RadioGroup : BaseEdit
    {
        readonly List<RadioButton> buttons = new List<RadioButton>();
        string signature;
        bool updating;
        public RadioGroup() { Size = new Size(200, 24); }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemRadioGroup(); }
        public new RepositoryItemRadioGroup Properties { get { return (RepositoryItemRadioGroup)base.Properties; } }
        public event EventHandler SelectedIndexChanged;
        protected override Control FocusTarget { get { return buttons.FirstOrDefault(b => b.Checked) ?? (Control)buttons.FirstOrDefault() ?? this; } }
        protected override void UpdateDisplay()
        {
            var items = Properties.Items;
            string sig = string.Join("\u0001", items.Cast<RadioGroupItem>().Select(i => i.Description + ":" + i.Enabled));
            if (sig != signature)
            {
                signature = sig;
                foreach (var b in buttons) { Controls.Remove(b); b.Dispose(); }
                buttons.Clear();
                for (int i = 0; i < items.Count; i++)
                {
                    var rb = new RadioButton { Text = items[i].Description, Enabled = items[i].Enabled, AutoSize = false, Tag = i };
                    int index = i;
                    rb.CheckedChanged += (s, e) =>
                    {
                        if (updating || !rb.Checked) return;
                        if (!SetEditValueFromUser(Properties.Items[index].Value)) UpdateDisplay();
                        else SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
                    };
                    ForwardKeys(rb);
                    buttons.Add(rb);
                    Controls.Add(rb);
                }
                PerformLayout();
            }
            updating = true;
            try
            {
                int sel = SelectedIndex;
                for (int i = 0; i < buttons.Count; i++) { buttons[i].Checked = i == sel; buttons[i].AutoCheck = !Properties.ReadOnly; }
                if (Properties.Appearance.Options.UseBackColor) BackColor = Colors.Solid(Properties.Appearance.BackColor);
            }
            finally { updating = false; }
        }
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (buttons.Count == 0) return;
            int cols = Properties.Columns > 0 ? Properties.Columns : buttons.Count;
            int rowsCount = (buttons.Count + cols - 1) / cols;
            int w = Math.Max(1, ClientSize.Width / cols), h = Math.Max(20, ClientSize.Height / Math.Max(1, rowsCount));
            for (int i = 0; i < buttons.Count; i++) buttons[i].SetBounds((i % cols) * w + 2, (i / cols) * h, w - 2, Math.Min(h, 24));
        }
        public int SelectedIndex
        {
            get { return Properties.Items.GetItemIndexByValue(EditValue is DBNull ? null : EditValue); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null; }
        }
        public override object EditValue
        {
            get { return base.EditValue; }
            set { int before = SelectedIndex; base.EditValue = value; if (before != SelectedIndex) SelectedIndexChanged?.Invoke(this, EventArgs.Empty); }
        }
    }
    #endregion

    #region check lists
    /// <summary>A combo of check boxes: the value is the checked values joined with ", " (or a list).</summary>
    public class CheckedComboBoxEdit : PopupBaseEdit
    {
        ToolStripDropDown dropDown;
        bool syncing;
        public CheckedComboBoxEdit()
        {
            Properties.Items.Changed += (s, e) => { if (!syncing) SyncValueFromItems(); };
            InnerTextBox.ReadOnly = true;
            InnerTextBox.Click += (s, e) => ShowPopup();
        }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemCheckedComboBoxEdit(); }
        public new RepositoryItemCheckedComboBoxEdit Properties { get { return (RepositoryItemCheckedComboBoxEdit)base.Properties; } }
        protected override void OnInnerTextChanged() { }
        protected override bool ShowsButton(EditorButton button) { return button.Visible && button.Kind != ButtonPredefines.DropDown; }
        protected override void OnButtonClick(ButtonPressedEventArgs e) { if (e.Button.Kind == ButtonPredefines.Combo) ShowPopup(); base.OnButtonClick(e); }
        void SyncValueFromItems()
        {
            if (!Properties.SynchronizeEditValueWithCheckedItems) { UpdateDisplay(); return; }
            SetEditValueFromUser(Properties.GetCheckedItems());
            UpdateDisplay();
        }
        /// <summary>Checks the items named by the value (text joined with the separator, or a list).</summary>
        void CheckItemsFromValue(object value)
        {
            var wanted = new List<string>();
            if (value is string s) wanted.AddRange(s.Split(Properties.SeparatorChar).Select(x => x.Trim()).Where(x => x.Length > 0));
            else if (value is IEnumerable e) foreach (var o in e) wanted.Add(Convert.ToString(o));
            else if (value != null && !(value is DBNull)) wanted.Add(Convert.ToString(value));
            syncing = true;
            try
            {
                Properties.Items.BeginUpdate();
                foreach (CheckedListBoxItem i in Properties.Items) i.CheckState = wanted.Contains(Convert.ToString(i.Value)) ? CheckState.Checked : CheckState.Unchecked;
                Properties.Items.EndUpdate();
            }
            finally { syncing = false; }
        }
        public override object EditValue { get { return base.EditValue; } set { CheckItemsFromValue(value); base.EditValue = value; } }
        public void SetEditValue(object value) { EditValue = value; }
        public void CheckAll() { foreach (CheckedListBoxItem i in Properties.Items) i.CheckState = CheckState.Checked; }
        public void UnCheckAll() { foreach (CheckedListBoxItem i in Properties.Items) i.CheckState = CheckState.Unchecked; }
        public void RefreshEditValue() { SyncValueFromItems(); }
        protected override void UpdateDisplay()
        {
            if (Inner == null) return;
            RunUpdating(() => { InnerTextBox.Text = Properties.GetDisplayText(EditValue); });
            UpdateButtonsOnly();
        }
        public override string Text { get { return Properties.GetDisplayText(EditValue); } set { } }
        public override bool IsPopupOpen { get { return dropDown != null && dropDown.Visible; } }
        public override void ShowPopup()
        {
            if (!CanOpenPopup()) return;
            var list = new CheckedListBox { CheckOnClick = true, IntegralHeight = false, BorderStyle = System.Windows.Forms.BorderStyle.None };
            if (Properties.SelectAllItemVisible) list.Items.Add(Properties.SelectAllItemCaption);
            int offset = Properties.SelectAllItemVisible ? 1 : 0;
            foreach (CheckedListBoxItem i in Properties.Items) list.Items.Add(i.ToString(), i.CheckState == CheckState.Checked);
            if (offset == 1) list.SetItemChecked(0, Properties.Items.Count > 0 && Properties.Items.Cast<CheckedListBoxItem>().All(i => i.CheckState == CheckState.Checked));
            bool inner = false;
            list.ItemCheck += (s, e) =>
            {
                if (inner) return;
                inner = true;
                try
                {
                    if (offset == 1 && e.Index == 0)
                        for (int i = 1; i < list.Items.Count; i++) list.SetItemChecked(i, e.NewValue == CheckState.Checked);
                }
                finally { inner = false; }
            };
            list.Size = new Size(Math.Max(Width, 150), Math.Min(20 * Math.Max(1, Properties.DropDownRows), 18 * (list.Items.Count + 1)));
            var host = new ToolStripControlHost(list) { AutoSize = false, Size = list.Size, Margin = Padding.Empty, Padding = Padding.Empty };
            dropDown = new ToolStripDropDown { Padding = Padding.Empty };
            dropDown.Items.Add(host);
            dropDown.Closing += (s, e) => { if (!Properties.RaiseQueryCloseUp(this)) e.Cancel = true; };
            dropDown.Closed += (s, e) =>
            {
                syncing = true;
                try
                {
                    Properties.Items.BeginUpdate();
                    for (int i = 0; i < Properties.Items.Count; i++) Properties.Items[i].CheckState = list.GetItemChecked(i + offset) ? CheckState.Checked : CheckState.Unchecked;
                    Properties.Items.EndUpdate();
                }
                finally { syncing = false; }
                SyncValueFromItems();
                Properties.RaiseCloseUp(this, new CloseUpEventArgs(true) { Value = EditValue });
            };
            Properties.RaisePopup(this);
            dropDown.Show(this, new Point(0, Height));
        }
        public override void ClosePopup() { dropDown?.Close(); }
    }

    /// <summary>A list box; with a DataSource it offers its rows.</summary>
    public class ListBoxControl : ListBox, ISupportInitialize
    {
        public ListBoxControl() { IntegralHeight = false; }
        /// <summary>
        /// Rows are read through the list's declared row type, as DevExpress reads them: WinForms here would read every row
        /// through the first row's class, which fails for rows of other classes behind one interface.
        /// </summary>
        protected override void OnDataSourceChanged(EventArgs e)
        {
            if (DataSource is IList list && !(DataSource is ITypedList)) { DataSource = new DeclaredRowTypeList(list); return; }
            base.OnDataSourceChanged(e);
        }
        class DeclaredRowTypeList : IList, ITypedList
        {
            readonly IList list;
            public DeclaredRowTypeList(IList list) { this.list = list; }
            public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
            {
                var item = list.GetType().GetProperty("Item", new[] { typeof(int) });
                return item != null && item.PropertyType != typeof(object) ? TypeDescriptor.GetProperties(item.PropertyType) : ListBindingHelper.GetListItemProperties(list);
            }
            public string GetListName(PropertyDescriptor[] listAccessors) { return string.Empty; }
            public object this[int index] { get { return list[index]; } set { list[index] = value; } }
            public bool IsReadOnly { get { return list.IsReadOnly; } }
            public bool IsFixedSize { get { return list.IsFixedSize; } }
            public int Count { get { return list.Count; } }
            public object SyncRoot { get { return list.SyncRoot; } }
            public bool IsSynchronized { get { return list.IsSynchronized; } }
            public int Add(object value) { return list.Add(value); }
            public void Clear() { list.Clear(); }
            public bool Contains(object value) { return list.Contains(value); }
            public int IndexOf(object value) { return list.IndexOf(value); }
            public void Insert(int index, object value) { list.Insert(index, value); }
            public void Remove(object value) { list.Remove(value); }
            public void RemoveAt(int index) { list.RemoveAt(index); }
            public void CopyTo(Array array, int index) { list.CopyTo(array, index); }
            public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
        }
        public IStyleController StyleController { get; set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// ToolTip is only stored in this stub and no tool tip appears. DevExpress shows it when
        /// the pointer rests on the list.
        /// </summary>
        public string ToolTip { get; set; }
        public bool HighlightedItemStyle { get; set; }
        public object GetItem(int index) { return index >= 0 && index < Items.Count ? Items[index] : null; }
        public string GetItemText(int index) { return GetItemText(GetItem(index)); }
        public object GetItemValue(int index) { var item = GetItem(index); return string.IsNullOrEmpty(ValueMember) ? item : FilterItemOnProperty(item, ValueMember); }
        public void UnCheckAll() { ClearSelected(); }
        public IList CheckedItems { get { return SelectedItems; } }
        public bool CheckOnClick { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A list of check boxes; with a DataSource it offers its rows and CheckedItems gives the checked rows.</summary>
    public class CheckedListBoxControl : BaseControl, ISupportInitialize
    {
        readonly CheckedListBox list = new CheckedListBox { IntegralHeight = false, Dock = DockStyle.Fill };
        object dataSource; string displayMember = string.Empty, valueMember = string.Empty;
        IList rows;
        bool filling;
        public CheckedListBoxControl()
        {
            Controls.Add(list);
            Items.Changed += (s, e) => { if (!filling) Refill(); };
            list.ItemCheck += (s, e) =>
            {
                if (filling) return;
                var args = new DevExpress.XtraEditors.Controls.ItemCheckEventArgs(e.Index, e.NewValue);
                if (e.Index < Items.Count) { filling = true; Items[e.Index].CheckState = e.NewValue; filling = false; }
                BeginInvokeIfPossible(() => ItemCheck?.Invoke(this, args));
            };
            list.SelectedIndexChanged += (s, e) => SelectedIndexChanged?.Invoke(this, e);
        }
        void BeginInvokeIfPossible(Action a) { if (IsHandleCreated) BeginInvoke(a); else a(); }
        public CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();
        public object DataSource { get { return dataSource; } set { dataSource = value; FillFromSource(); } }
        public string DisplayMember { get { return displayMember; } set { displayMember = value ?? string.Empty; FillFromSource(); } }
        public string ValueMember { get { return valueMember; } set { valueMember = value ?? string.Empty; FillFromSource(); } }
        public bool CheckOnClick { get { return list.CheckOnClick; } set { list.CheckOnClick = value; } }
        public int SelectedIndex { get { return list.SelectedIndex; } set { list.SelectedIndex = value; } }
        public object SelectedItem { get { return list.SelectedIndex >= 0 ? GetItem(list.SelectedIndex) : null; } }
        public object SelectedValue { get { return list.SelectedIndex >= 0 ? GetItemValue(list.SelectedIndex) : null; } }
        public event DevExpress.XtraEditors.Controls.ItemCheckEventHandler ItemCheck;
        public event EventHandler SelectedIndexChanged;
        void FillFromSource()
        {
            if (dataSource == null) return;
            rows = DevExpress.Data.Helpers.RowValues.GetList(dataSource);
            filling = true;
            Items.BeginUpdate(); Items.Clear();
            if (rows != null)
                foreach (var row in rows)
                {
                    object value = string.IsNullOrEmpty(valueMember) ? row : DevExpress.Data.Helpers.RowValues.Get(row, valueMember);
                    string text = string.IsNullOrEmpty(displayMember) ? Convert.ToString(row) : Convert.ToString(DevExpress.Data.Helpers.RowValues.Get(row, displayMember));
                    Items.Add(new CheckedListBoxItem(value, text));
                }
            Items.EndUpdate();
            filling = false;
            Refill();
        }
        void Refill()
        {
            filling = true;
            list.BeginUpdate(); list.Items.Clear();
            foreach (CheckedListBoxItem i in Items) list.Items.Add(i.ToString(), i.CheckState);
            list.EndUpdate();
            filling = false;
        }
        public object GetItem(int index) { return rows != null && index < rows.Count ? rows[index] : (index < Items.Count ? Items[index] : null); }
        public object GetItemValue(int index) { return index < Items.Count ? Items[index].Value : null; }
        public string GetItemText(int index) { return index < Items.Count ? Items[index].ToString() : string.Empty; }
        public bool GetItemChecked(int index) { return Items[index].CheckState == CheckState.Checked; }
        public CheckState GetItemCheckState(int index) { return Items[index].CheckState; }
        public void SetItemChecked(int index, bool value) { Items[index].CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        public void SetItemCheckState(int index, CheckState state) { Items[index].CheckState = state; }
        public void CheckAll() { Items.BeginUpdate(); foreach (CheckedListBoxItem i in Items) i.CheckState = CheckState.Checked; Items.EndUpdate(); }
        public void UnCheckAll() { Items.BeginUpdate(); foreach (CheckedListBoxItem i in Items) i.CheckState = CheckState.Unchecked; Items.EndUpdate(); }
        /// <summary>The checked rows (or items when there is no data source).</summary>
        public IList CheckedItems
        {
            get
            {
                var result = new ArrayList();
                for (int i = 0; i < Items.Count; i++) if (Items[i].CheckState == CheckState.Checked) result.Add(rows != null ? rows[i] : (object)Items[i]);
                return result;
            }
        }
        public IList CheckedIndices { get { var r = new List<int>(); for (int i = 0; i < Items.Count; i++) if (Items[i].CheckState == CheckState.Checked) r.Add(i); return r; } }
        public int ItemCount { get { return Items.Count; } }
        public void BeginInit() { }
        public void EndInit() { }
    }
    #endregion

    #region buttons, labels, pictures, progress
    /// <summary>A push button.</summary>
    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            ImageOptions.Changed += (s, e) => { Image = ImageOptions.Image; TextImageRelation = Image != null ? TextImageRelation.ImageBeforeText : TextImageRelation.Overlay; };
            Appearance.Changed += (s, e) => { if (Appearance.Options.UseFont && Appearance.Font != null) Font = Appearance.Font; if (Appearance.Options.UseForeColor) ForeColor = Appearance.ForeColor; if (Appearance.Options.UseBackColor) BackColor = Colors.Solid(Appearance.BackColor); };
        }
        public IStyleController StyleController { get; set; }
        public new AppearanceObject Appearance { get; } = new AppearanceObject();
        public SimpleButtonImageOptions ImageOptions { get; } = new SimpleButtonImageOptions();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public bool AutoWidthInLayoutControl { get; set; }
        public bool AllowFocus { get { return GetStyle(ControlStyles.Selectable); } set { SetStyle(ControlStyles.Selectable, value); } }
        /// <summary>
        /// ToolTip is only stored in this stub and no tool tip appears over the button. DevExpress
        /// shows it on hover.
        /// </summary>
        public string ToolTip { get; set; }
        public SuperToolTip SuperTip { get; set; }
        /// <summary>
        /// AllowHtmlDraw is only stored, so any tags in the caption are drawn as typed. In
        /// DevExpress it turns on HTML-inspired formatting of the caption.
        /// </summary>
        public bool AllowHtmlDraw { get; set; }
        public DefaultBoolean ShowFocusRectangle { get; set; }
        static readonly bool onMono = Type.GetType("Mono.Runtime") != null;
        /// <summary>Mono leaves out the caption of a button lower than its text and 9 pixels; the caption is drawn here then.</summary>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (!onMono || string.IsNullOrEmpty(Text) || ClientSize.Height >= Font.Height + 9) return;
            var r = ClientRectangle;
            if (Image != null) r = Rectangle.FromLTRB(r.Left + Image.Width + 4, r.Top, r.Right, r.Bottom);
            TextRenderer.DrawText(pevent.Graphics, Text, Font, r, Enabled ? ForeColor : SystemColors.GrayText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPadding | TextFormatFlags.NoClipping | TextFormatFlags.EndEllipsis);
        }
    }

    /// <summary>A button that stays pressed (Checked) after a click.</summary>
    public class CheckButton : SimpleButton
    {
        bool isChecked;
        public event EventHandler CheckedChanged;
        public bool Checked
        {
            get { return isChecked; }
            set { if (isChecked == value) return; isChecked = value; FlatStyle = value ? FlatStyle.Flat : FlatStyle.Standard; CheckedChanged?.Invoke(this, EventArgs.Empty); }
        }
        public int GroupIndex { get; set; } = -1;
        public bool AllowAllUnchecked { get; set; }
        protected override void OnClick(EventArgs e)
        {
            if (GroupIndex < 0 || !Checked || AllowAllUnchecked) Checked = !Checked;
            if (Checked && GroupIndex >= 0 && Parent != null)
                foreach (Control c in Parent.Controls) if (c is CheckButton cb && cb != this && cb.GroupIndex == GroupIndex) cb.Checked = false;
            base.OnClick(e);
        }
    }

    /// <summary>A button with a drop-down menu (a popup menu or context menu).</summary>
    public class DropDownButton : SimpleButton
    {
        public IComponent DropDownControl { get; set; }
        public IDXMenuManager MenuManager { get; set; }
        public bool ActAsDropDown { get; set; }
        public DevExpress.XtraEditors.DropDownArrowStyle DropDownArrowStyle { get; set; }
        public event EventHandler ArrowButtonClick;
        public event EventHandler ShowDropDownControl;
        public void ShowDropDown()
        {
            ShowDropDownControl?.Invoke(this, EventArgs.Empty);
            var p = new Point(0, Height);
            if (DropDownControl is DevExpress.XtraBars.PopupMenu pm) pm.ShowPopup(PointToScreen(p));
            else if (DropDownControl is ContextMenuStrip cms) cms.Show(this, p);
        }
        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);
            if (mevent.Button == MouseButtons.Left && (ActAsDropDown || mevent.X > Width - 18) && ClientRectangle.Contains(mevent.Location))
            {
                ArrowButtonClick?.Invoke(this, EventArgs.Empty);
                ShowDropDown();
            }
        }
        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (DropDownControl != null) TextRenderer.DrawText(pevent.Graphics, "▾", Font, new Rectangle(Width - 18, 0, 16, Height), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
        }
    }
    public enum DropDownArrowStyle { Default, SplitButton, Show, Hide }

    /// <summary>A text label.</summary>
    public class LabelControl : Label
    {
        LabelAutoSizeMode autoSizeMode = LabelAutoSizeMode.Default;
        public LabelControl()
        {
            AutoSize = true;
            Appearance.Changed += (s, e) => ApplyAppearance();
            AppearanceHovered.Changed += (s, e) => { };
        }
        void ApplyAppearance()
        {
            if (Appearance.Options.UseFont && Appearance.Font != null) Font = Appearance.Font;
            if (Appearance.Options.UseForeColor) ForeColor = Appearance.ForeColor;
            if (Appearance.Options.UseBackColor) BackColor = Colors.Solid(Appearance.BackColor);
            var h = Appearance.TextOptions.HAlignment; var v = Appearance.TextOptions.VAlignment;
            int col = h == HorzAlignment.Center ? 1 : h == HorzAlignment.Far ? 2 : 0;
            int row = v == VertAlignment.Center ? 1 : v == VertAlignment.Bottom ? 2 : 0;
            TextAlign = (ContentAlignment)(1 << (row * 4 + col));
        }
        public IStyleController StyleController { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHovered { get; } = new AppearanceObject();
        public AppearanceObject AppearancePressed { get; } = new AppearanceObject();
        public LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            set
            {
                autoSizeMode = value;
                AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal;
                if (value == LabelAutoSizeMode.Vertical) { Height = Math.Max(Height, GetPreferredSize(new Size(Width, 0)).Height); }
            }
        }
        /// <summary>
        /// AllowHtmlString is only stored, so any tags in the text show as typed. In DevExpress it
        /// makes the label render its HTML-inspired formatting tags.
        /// </summary>
        public bool AllowHtmlString { get; set; }
        public DevExpress.XtraEditors.LabelLineOrientation LineOrientation { get; set; }
        /// <summary>
        /// LineVisible is only stored in this stub and no line is drawn. DevExpress draws a line
        /// beside the label's text when it is set.
        /// </summary>
        public bool LineVisible { get; set; }
        /// <summary>
        /// ToolTip is only stored in this stub and no tool tip appears. DevExpress shows it on
        /// hover.
        /// </summary>
        public string ToolTip { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public ImageAlignToText ImageAlignToText { get; set; }
        public event HyperlinkClickEventHandler HyperlinkClick;
        protected void RaiseHyperlinkClick(HyperlinkClickEventArgs e) { HyperlinkClick?.Invoke(this, e); }
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (autoSizeMode == LabelAutoSizeMode.Vertical && Width > 0) Height = GetPreferredSize(new Size(Width, 0)).Height;
        }
    }
    public enum LabelLineOrientation { Default, Horizontal, Vertical }
    public enum ImageAlignToText { None, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom, TopLeft, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight }
    public delegate void HyperlinkClickEventHandler(object sender, HyperlinkClickEventArgs e);
    public class HyperlinkClickEventArgs : EventArgs { public string Link { get; set; } public string Text { get; set; } public MouseEventArgs MouseArgs { get; set; } }

    /// <summary>A label that looks and acts as a link.</summary>
    public class HyperlinkLabelControl : LabelControl
    {
        public HyperlinkLabelControl() { ForeColor = Color.Blue; Cursor = Cursors.Hand; Font = new Font(Font, FontStyle.Underline); }
        public LinkBehavior LinkBehavior { get; set; }
        /// <summary>
        /// The whole label text is passed as both Link and Text. DevExpress takes the link from the
        /// href tag of the part of the text that was clicked.
        /// </summary>
        protected override void OnClick(EventArgs e) { base.OnClick(e); RaiseHyperlinkClick(new HyperlinkClickEventArgs { Text = Text, Link = Text }); }
    }

    /// <summary>A picture; the value is an image or its bytes.</summary>
    public class PictureEdit : BaseEdit
    {
        readonly PictureBox box = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
        public PictureEdit() { Controls.Add(box); ForwardKeys(box); }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemPictureEdit(); }
        public new RepositoryItemPictureEdit Properties { get { return (RepositoryItemPictureEdit)base.Properties; } }
        public Image Image
        {
            get { return box.Image; }
            set { EditValue = value; }
        }
        protected override void UpdateDisplay()
        {
            var v = EditValue;
            if (v is Image img) box.Image = img;
            else if (v is byte[] bytes && bytes.Length > 0) { try { box.Image = Image.FromStream(new System.IO.MemoryStream(bytes)); } catch (ArgumentException) { box.Image = null; } }
            else box.Image = null;
            switch (Properties.SizeMode)
            {
                case PictureSizeMode.Stretch: box.SizeMode = PictureBoxSizeMode.StretchImage; break;
                case PictureSizeMode.Clip: box.SizeMode = PictureBoxSizeMode.Normal; break;
                default: box.SizeMode = PictureBoxSizeMode.Zoom; break;
            }
            if (Properties.Appearance.Options.UseBackColor) box.BackColor = Colors.Solid(Properties.Appearance.BackColor);
        }
    }

    /// <summary>A progress bar; Position is the value.</summary>
    public class ProgressBarControl : BaseEdit
    {
        readonly ProgressBar bar = new ProgressBar { Dock = DockStyle.Fill };
        public ProgressBarControl() { Controls.Add(bar); EditValue = 0; }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemProgressBar(); }
        public new RepositoryItemProgressBar Properties { get { return (RepositoryItemProgressBar)base.Properties; } }
        public int Position { get { try { return Convert.ToInt32(EditValue ?? 0); } catch (Exception) { return 0; } } set { EditValue = value; } }
        public event EventHandler PositionChanged;
        protected override void OnEditValueChanged() { base.OnEditValueChanged(); PositionChanged?.Invoke(this, EventArgs.Empty); }
        protected override void UpdateDisplay()
        {
            bar.Minimum = Properties.Minimum; bar.Maximum = Math.Max(Properties.Minimum, Properties.Maximum); bar.Step = Properties.Step;
            bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, Position));
        }
        public void PerformStep() { Position = Math.Min(Properties.Maximum, Position + Properties.Step); }
        public void Increment(int value) { Position = Math.Min(Properties.Maximum, Position + value); }
    }

    /// <summary>A progress bar that keeps moving while not stopped.</summary>
    public class MarqueeProgressBarControl : BaseEdit
    {
        readonly ProgressBar bar = new ProgressBar { Dock = DockStyle.Fill, Style = ProgressBarStyle.Marquee };
        public MarqueeProgressBarControl() { Controls.Add(bar); }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemMarqueeProgressBar(); }
        public new RepositoryItemMarqueeProgressBar Properties { get { return (RepositoryItemMarqueeProgressBar)base.Properties; } }
        protected override void UpdateDisplay()
        {
            bar.Style = Properties.Stopped ? ProgressBarStyle.Continuous : ProgressBarStyle.Marquee;
            bar.MarqueeAnimationSpeed = Properties.MarqueeAnimationSpeed;
        }
    }
    #endregion

    #region panels
    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl() { }
        public IStyleController StyleController { get; set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// This property hides Panel's own BorderStyle and is only stored, so the panel's border
        /// never changes. DevExpress draws the panel's border according to it.
        /// </summary>
        public new BorderStyles BorderStyle { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class GroupControl : GroupBox
    {
        public GroupControl() { }
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        /// <summary>
        /// ShowCaption is only stored, so the GroupBox always shows its Text. DevExpress hides the
        /// caption bar when this is false.
        /// </summary>
        public bool ShowCaption { get; set; } = true;
    }

    public class VScrollBar : System.Windows.Forms.VScrollBar
    {
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }
    public class HScrollBar : System.Windows.Forms.HScrollBar
    {
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    /// <summary>The panel a PopupContainerEdit drops down; hidden where the designer put it, and again once closed.</summary>
    public class PopupContainerControl : Panel, ISupportInitialize
    {
        public PopupContainerControl() { Visible = false; }
        public PopupContainerEdit OwnerEdit { get; internal set; }
        public void BeginInit() { }
        public void EndInit() { }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    /// <summary>An editor whose drop-down shows a PopupContainerControl; QueryResultValue gives the value at close, QueryDisplayText its text.</summary>
    public class PopupContainerEdit : PopupBaseEdit
    {
        ToolStripDropDown dropDown;
        public PopupContainerEdit() { InnerTextBox.ReadOnly = true; InnerTextBox.Click += (s, e) => ShowPopup(); }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemPopupContainerEdit(); }
        public new RepositoryItemPopupContainerEdit Properties { get { return (RepositoryItemPopupContainerEdit)base.Properties; } }
        public event QueryResultValueEventHandler QueryResultValue;
        public event QueryDisplayTextEventHandler QueryDisplayText;
        protected override void OnInnerTextChanged() { }
        protected override bool ShowsButton(EditorButton button) { return button.Visible && button.Kind != ButtonPredefines.DropDown; }
        protected override void OnButtonClick(ButtonPressedEventArgs e) { if (e.Button.Kind == ButtonPredefines.Combo) ShowPopup(); base.OnButtonClick(e); }
        public override string GetDisplayText()
        {
            string text = Properties.GetDisplayText(EditValue);
            if (QueryDisplayText != null) { var e = new QueryDisplayTextEventArgs(EditValue, text); QueryDisplayText(this, e); text = e.DisplayText; }
            return text;
        }
        protected override void UpdateDisplay()
        {
            if (Inner == null) return;
            RunUpdating(() => InnerTextBox.Text = GetDisplayText() ?? string.Empty);
            UpdateButtonsOnly();
        }
        public override bool IsPopupOpen { get { return dropDown != null && dropDown.Visible; } }
        public override void ShowPopup()
        {
            var pc = Properties.PopupControl;
            if (pc == null || !CanOpenPopup()) return;
            pc.OwnerEdit = this;
            var host = new ToolStripControlHost(pc) { AutoSize = false, Size = pc.Size, Margin = Padding.Empty, Padding = Padding.Empty };
            // the host leaves it where the designer put it, beside the editor, outside the drop-down
            pc.Location = Point.Empty;
            pc.Visible = true;
            dropDown = new ToolStripDropDown { Padding = Padding.Empty, Font = Font };
            dropDown.Items.Add(host);
            dropDown.Closing += (s, e) => { if (!Properties.RaiseQueryCloseUp(this)) e.Cancel = true; };
            dropDown.Closed += (s, e) =>
            {
                // what was typed goes to the bound object, as the CloseUp handlers' Validate (which does nothing under Mono) would
                XtraUserControl.ReadBindings(pc, true);
                var args = new QueryResultValueEventArgs { Value = EditValue };
                QueryResultValue?.Invoke(this, args);
                SetEditValueFromUser(args.Value);
                UpdateDisplay();
                Properties.RaiseCloseUp(this, new CloseUpEventArgs(true) { Value = EditValue });
                dropDown.Items.Clear();
                pc.Visible = false;
            };
            Properties.RaisePopup(this);
            dropDown.Show(this, new Point(0, Height));
        }
        public override void ClosePopup() { dropDown?.Close(); }
    }
    #endregion

    #region bread crumb
    public class BreadCrumbNode
    {
        public BreadCrumbNode() { }
        public BreadCrumbNode(string caption, object value) { Caption = caption; Value = value; }
        public BreadCrumbNode(string caption) : this(caption, caption) { }
        public string Caption { get; set; }
        public object Value { get; set; }
        public bool PopulateOnDemand { get; set; }
        public BreadCrumbNodeCollection ChildNodes { get; } = new BreadCrumbNodeCollection();
        public BreadCrumbNode ParentNode { get; internal set; }
        public string Path { get { return ParentNode == null ? Caption : ParentNode.Path + "\\" + Caption; } }
    }
    public class BreadCrumbNodeCollection : List<BreadCrumbNode> { }
    public delegate void BreadCrumbNewNodeAddingEventHandler(object sender, BreadCrumbNewNodeAddingEventArgs e);
    public class BreadCrumbNewNodeAddingEventArgs : EventArgs
    {
        public BreadCrumbNewNodeAddingEventArgs(BreadCrumbNode node) { Node = node; }
        public BreadCrumbNode Node { get; }
        public bool Cancel { get; set; }
    }
    public delegate void BreadCrumbValidatePathEventHandler(object sender, BreadCrumbValidatePathEventArgs e);
    public enum BreadCrumbValidatePathResult { Cancel, CreateNodes }
    public class BreadCrumbValidatePathEventArgs : EventArgs
    {
        public BreadCrumbValidatePathEventArgs(string path) { Path = path; }
        public string Path { get; }
        public BreadCrumbValidatePathResult ValidationResult { get; set; } = BreadCrumbValidatePathResult.CreateNodes;
    }
    public delegate void BreadCrumbPathChangedEventHandler(object sender, BreadCrumbPathChangedEventArgs e);
    public class BreadCrumbPathChangedEventArgs : EventArgs
    {
        public BreadCrumbPathChangedEventArgs(string oldPath, string newPath) { OldPath = oldPath; Path = newPath; }
        public string OldPath { get; }
        public string Path { get; }
    }
    public class RepositoryItemBreadCrumbEdit : RepositoryItemButtonEdit
    {
        public BreadCrumbNodeCollection Nodes { get; } = new BreadCrumbNodeCollection();
        public bool ValidateOnEnterKey { get; set; }
        public event BreadCrumbNewNodeAddingEventHandler NewNodeAdding;
        public event BreadCrumbValidatePathEventHandler ValidatePath;
        internal BreadCrumbValidatePathResult RaiseValidatePath(object sender, string path)
        {
            var e = new BreadCrumbValidatePathEventArgs(path);
            ValidatePath?.Invoke(sender, e);
            return e.ValidationResult;
        }
        internal bool RaiseNewNodeAdding(object sender, BreadCrumbNode node) { var e = new BreadCrumbNewNodeAddingEventArgs(node); NewNodeAdding?.Invoke(sender, e); return !e.Cancel; }
    }
    /// <summary>A path editor: the typed path (folders joined by \) is the value; Enter or leaving validates it.</summary>
    public class BreadCrumbEdit : ButtonEdit
    {
        string path = string.Empty;
        public BreadCrumbEdit()
        {
            InnerTextBox.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter && Properties.ValidateOnEnterKey) { CommitPath(); e.Handled = true; } };
            InnerTextBox.Leave += (s, e) => CommitPath();
        }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemBreadCrumbEdit(); }
        public new RepositoryItemBreadCrumbEdit Properties { get { return (RepositoryItemBreadCrumbEdit)base.Properties; } }
        public event BreadCrumbPathChangedEventHandler PathChanged;
        protected override void OnInnerTextChanged() { }
        void CommitPath()
        {
            string typed = InnerTextBox.Text;
            if (typed == path) return;
            if (Properties.RaiseValidatePath(this, typed) == BreadCrumbValidatePathResult.Cancel) { RunUpdating(() => InnerTextBox.Text = path); return; }
            Path = typed;
        }
        public string Path
        {
            get { return path; }
            set
            {
                value = value ?? string.Empty;
                if (value == path) return;
                string old = path; path = value;
                RunUpdating(() => InnerTextBox.Text = value);
                SetEditValueFromUser(value);
                PathChanged?.Invoke(this, new BreadCrumbPathChangedEventArgs(old, value));
            }
        }
        BreadCrumbNode selectedNode;
        public BreadCrumbNode SelectedNode { get { return selectedNode; } set { selectedNode = value; if (value != null) Path = value.Path; } }
        protected override void UpdateDisplay()
        {
            if (Inner == null) return;
            RunUpdating(() => InnerTextBox.Text = path);
            UpdateButtonsOnly();
        }
    }
    #endregion
}

namespace DevExpress.XtraEditors.Controls
{
    public delegate void ItemCheckEventHandler(object sender, ItemCheckEventArgs e);
    public class ItemCheckEventArgs : EventArgs
    {
        public ItemCheckEventArgs(int index, CheckState state) { Index = index; State = state; }
        public int Index { get; }
        public CheckState State { get; }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { None, Default, Information, Warning, Critical, User1, User2, User3, User4, User5, User6, User7, User8, User9 }

    /// <summary>Shows error icons next to controls.</summary>
    public class DXErrorProvider : Component, ISupportInitialize
    {
        readonly ErrorProvider provider = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
        readonly Dictionary<Control, string> errorsByControl = new Dictionary<Control, string>();
        public DXErrorProvider() { }
        public DXErrorProvider(IContainer container) { container?.Add(this); }
        public ContainerControl ContainerControl { get { return provider.ContainerControl; } set { provider.ContainerControl = value; } }
        public object DataSource { get { return provider.DataSource; } set { provider.DataSource = value; } }
        public string DataMember { get { return provider.DataMember; } set { provider.DataMember = value; } }
        public void SetError(Control control, string errorText) { SetError(control, errorText, ErrorType.Default); }
        /// <summary>
        /// The errorType argument is only used to call the other overload with Default and is
        /// otherwise ignored: every error gets the same error icon. DevExpress picks the icon by
        /// type, such as a warning or an information icon.
        /// </summary>
        public void SetError(Control control, string errorText, ErrorType errorType)
        {
            if (control == null) return;
            if (string.IsNullOrEmpty(errorText)) errorsByControl.Remove(control); else errorsByControl[control] = errorText;
            // an editor shows the error itself (an icon inside it), as the editors do; other controls get the WinForms icon beside them
            if (control is BaseEdit edit) edit.ErrorText = errorText; else provider.SetError(control, errorText ?? string.Empty);
        }
        public string GetError(Control control) { return control != null && errorsByControl.TryGetValue(control, out string t) ? t : string.Empty; }
        public void SetIconAlignment(Control control, ErrorIconAlignment alignment) { provider.SetIconAlignment(control, alignment); }
        public void ClearErrors() { foreach (var c in new List<Control>(errorsByControl.Keys)) SetError(c, string.Empty); }
        public bool HasErrors { get { return errorsByControl.Count > 0; } }
        public Control[] GetControlsWithError() { return errorsByControl.Keys.ToArray(); }
        public void UpdateBinding() { provider.UpdateBinding(); }
        public void BeginInit() { }
        public void EndInit() { }
        protected override void Dispose(bool disposing) { if (disposing) provider.Dispose(); base.Dispose(disposing); }
    }
}

namespace DevExpress.XtraEditors.ButtonPanel
{
    public interface IBaseButton
    {
        IButtonProperties Properties { get; }
        bool? IsChecked { get; }
    }
    public interface IButtonProperties
    {
        string Caption { get; set; }
        bool Checked { get; set; }
        bool Visible { get; set; }
        bool Enabled { get; set; }
        object Tag { get; set; }
        DevExpress.XtraBars.Docking2010.ButtonStyle Style { get; set; }
    }
}

namespace DevExpress.XtraEditors.ButtonsPanelControl
{
    public class ButtonImageOptions
    {
        public Image Image { get; set; }
        public object SvgImage { get; set; }
    }
    /// <summary>A header button of a group (a check button shown next to its caption).</summary>
    public class GroupBoxButton : DevExpress.XtraEditors.ButtonPanel.IBaseButton, DevExpress.XtraEditors.ButtonPanel.IButtonProperties
    {
        public DevExpress.XtraEditors.ButtonPanel.IButtonProperties Properties { get { return this; } }
        public bool? IsChecked { get { return Style == DevExpress.XtraBars.Docking2010.ButtonStyle.CheckButton ? Checked : (bool?)null; } }
        public GroupBoxButton() { }
        public GroupBoxButton(string caption, bool useCaption, ButtonImageOptions imageOptions, DevExpress.XtraBars.Docking2010.ButtonStyle style, string toolTip,
            int width, bool enabled, SuperToolTip superTip, bool useImage, bool isChecked, bool visible, object tag, int groupIndex)
        {
            Caption = caption; UseCaption = useCaption; ImageOptions = imageOptions; Style = style; ToolTip = toolTip; Width = width; Enabled = enabled;
            Checked = isChecked; Visible = visible; Tag = tag; GroupIndex = groupIndex;
        }
        public string Caption { get; set; }
        public bool UseCaption { get; set; }
        public ButtonImageOptions ImageOptions { get; set; }
        public DevExpress.XtraBars.Docking2010.ButtonStyle Style { get; set; }
        public string ToolTip { get; set; }
        public int Width { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Checked { get; set; }
        public bool Visible { get; set; } = true;
        public object Tag { get; set; }
        public int GroupIndex { get; set; }
    }
}

namespace DevExpress.XtraBars.Docking2010
{
    public enum ButtonStyle { PushButton, CheckButton }
}

