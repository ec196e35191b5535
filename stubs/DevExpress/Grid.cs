// Stands in for DevExpress (DevExpress.XtraGrid: GridControl, GridView, columns, summaries, grid events):
// a plain working replacement built on WinForms. The grid control hosts a DataGridView in virtual mode that shows the
// rows of the DataSource in the view's visible columns; row handles are positions in the sorted rows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Data;
using DevExpress.Data.Helpers;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// GridControl keeps the data source and its main view. Setting DataSource, DataMember or
    /// MainView, or ending an update, makes the ColumnView read the list again, hook its
    /// ListChanged notices and rebuild the row order. ColumnView maps row handles to list indices
    /// through an order list of list indices, used only while a sort or group column is set. It
    /// also reads and writes cell values (keeping unbound ones in its own dictionary), validates
    /// changed rows and computes column summaries. GridView adds the option objects, some of whose
    /// setters call back into its GridViewHost. The host's DataGridView asks the view for each
    /// cell's text or check state and pushes edited values back through SetRowCellValue, and a row
    /// typed on the new-row line stays in the host's PendingNew until it passes ValidateRow and is
    /// added to the list.
    /// </summary>
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }
    public enum ColumnGroupInterval { Default, Value, Date, DateMonth, DateYear, DateRange, Alphabetical, DisplayText }

    public class GridEmbeddedNavigator
    {
        public System.Windows.Forms.Padding Margin { get; set; }
        public bool Enabled { get; set; } = true;
    }

    /// <summary>Shows its main view (a DataGridView under the hood).</summary>
    public class GridControl : Control, ISupportInitialize
    {
        public const int NewItemRowHandle = int.MinValue + 1;
        public const int InvalidRowHandle = int.MinValue;
        public const int AutoFilterRowHandle = int.MinValue + 2;
        object dataSource; string dataMember = string.Empty;
        BaseView mainView;
        int suspend;
        public GridControl() { Size = new Size(400, 200); }
        /// <summary>Raised once, when the control is first created.</summary>
        public event EventHandler Load;
        protected override void OnCreateControl() { base.OnCreateControl(); Load?.Invoke(this, EventArgs.Empty); }
        public object DataSource { get { return dataSource; } set { dataSource = value; OnDataChanged(); } }
        public string DataMember { get { return dataMember; } set { dataMember = value ?? string.Empty; OnDataChanged(); } }
        public BaseView MainView
        {
            get { return mainView; }
            set { mainView = value; if (value != null) { value.GridControl = this; if (!ViewCollection.Contains(value)) ViewCollection.Add(value); } }
        }
        public BaseView DefaultView { get { return mainView; } }
        /// <summary>
        /// The setter ignores its value and the getter always gives the main view. In DevExpress,
        /// setting FocusedView moves focus to the given view.
        /// </summary>
        public BaseView FocusedView { get { return mainView; } set { } }
        public List<BaseView> ViewCollection { get; } = new List<BaseView>();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public GridEmbeddedNavigator EmbeddedNavigator { get; } = new GridEmbeddedNavigator();
        public bool UseEmbeddedNavigator { get; set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public DevExpress.Utils.Menu.IDXMenuManager MenuManager { get; set; }
        public bool ShowOnlyPredefinedDetails { get; set; }
        public ToolTipController ToolTipController { get; set; }
        void OnDataChanged() { if (suspend == 0) (mainView as ColumnView)?.OnDataSourceChanged(); }
        internal IList GetList() { return RowValues.GetList(dataSource, dataMember); }
        public void RefreshDataSource() { (mainView as ColumnView)?.OnDataSourceChanged(); }
        public void BeginUpdate() { suspend++; }
        public void EndUpdate() { if (suspend > 0) suspend--; OnDataChanged(); }
        public void BeginInit() { suspend++; }
        public void EndInit() { if (suspend > 0) suspend--; OnDataChanged(); }
        public void ForceInitialize() { OnDataChanged(); }
        public void ExportToXlsx(string path) { (mainView as ColumnView)?.ExportToXlsx(path); }
        /// <summary>
        /// Writes an .xlsx workbook even under the .xls name. DevExpress writes the older binary
        /// XLS format here.
        /// </summary>
        public void ExportToXls(string path) { (mainView as ColumnView)?.ExportToXlsx(path); }
        public void ExportToCsv(string path) { (mainView as ColumnView)?.ExportToCsv(path); }
        public void ShowPrintPreview() { (mainView as ColumnView)?.ShowPrintPreview(); }
        /// <summary>A graphics cache over the control's own graphics, disposed with the cache.</summary>
        public GraphicsCache CreateGraphicsCache() { return new GraphicsCache(CreateGraphics(), true); }
        public void Print() { (mainView as ColumnView)?.Print(); }
        internal new void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); }
        internal new void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); }
        internal new void OnDoubleClick(EventArgs e) { base.OnDoubleClick(e); }
        internal new void OnClick(EventArgs e) { base.OnClick(e); }
        internal new void OnKeyDown(KeyEventArgs e) { base.OnKeyDown(e); }
        internal new void OnKeyPress(KeyPressEventArgs e) { base.OnKeyPress(e); }
        internal new void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); }
    }

    /// <summary>A summary of a column: Sum/Min/Max/Count/Average of its values, or Custom (CustomSummaryCalculate).</summary>
    public class GridSummaryItem
    {
        public GridSummaryItem() { }
        public GridSummaryItem(SummaryItemType type, string fieldName, string displayFormat) { SummaryType = type; FieldName = fieldName; DisplayFormat = displayFormat; }
        public SummaryItemType SummaryType { get; set; }
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; }
        public object Tag { get; set; }
        public object SummaryValue { get; internal set; }
        public string Mode { get; set; }
        public string GetDisplayText(object value)
        {
            if (value == null) return string.Empty;
            try { return string.IsNullOrEmpty(DisplayFormat) ? Convert.ToString(value) : string.Format(DisplayFormat, value); }
            catch (FormatException) { return Convert.ToString(value); }
        }
        public string GetDefaultDisplayText() { return GetDisplayText(SummaryValue); }
    }
    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem() { }
        public GridColumnSummaryItem(SummaryItemType type) { SummaryType = type; }
        public GridColumnSummaryItem(SummaryItemType type, string fieldName, string displayFormat) : base(type, fieldName, displayFormat) { }
        public GridColumnSummaryItem(SummaryItemType type, string fieldName, string displayFormat, object tag) : base(type, fieldName, displayFormat) { Tag = tag; }
    }
    public class GridGroupSummaryItem : GridSummaryItem
    {
        public GridGroupSummaryItem() { }
        public GridGroupSummaryItem(SummaryItemType type, string fieldName, GridColumn showInColumn, string displayFormat) : base(type, fieldName, displayFormat) { ShowInGroupColumnFooter = showInColumn; }
        public GridGroupSummaryItem(SummaryItemType type, string fieldName, GridColumn showInColumn, string displayFormat, object tag) : this(type, fieldName, showInColumn, displayFormat) { Tag = tag; }
        public GridColumn ShowInGroupColumnFooter { get; set; }
    }
    public class GridGroupSummaryItemCollection : List<GridSummaryItem>
    {
        public void AddRange(GridSummaryItem[] items) { base.AddRange(items); }
        public GridGroupSummaryItem Add(SummaryItemType type, string fieldName, GridColumn column) { var i = new GridGroupSummaryItem(type, fieldName, column, string.Empty); base.Add(i); return i; }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
        public bool AllowFocus { get; set; } = true;
        public DefaultBoolean AllowGroup { get; set; } = DefaultBoolean.Default;
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool ShowCaption { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool AllowShowHide { get; set; } = true;
        public bool ShowInExpressionEditor { get; set; } = true;
    }
    public class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowAutoFilter { get; set; } = true;
        public DefaultBoolean AllowFilterModeChanging { get; set; }
        public bool ImmediateUpdateAutoFilter { get; set; } = true;
    }

    /// <summary>A column of a view: the field shown, its caption, place, width, editor, format, sorting and summaries.</summary>
    public class GridColumn : Component
    {
        bool visible; int visibleIndex = -1; int width = 75; string caption;
        ColumnSortOrder sortOrder; int groupIndex = -1;
        public GridColumn() { Summary = new GridColumnSummaryItemCollection(this); }
        public string Name { get; set; }
        public string FieldName { get; set; } = string.Empty;
        /// <summary>
        /// With no caption set, this gives FieldName as it stands. DevExpress builds a default
        /// caption from the field name, splitting it into words.
        /// </summary>
        public string Caption { get { return caption ?? FieldName; } set { caption = value; View?.OnLayoutChanged(); } }
        public string CustomizationCaption { get; set; }
        public string ToolTip { get; set; }
        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value) return;
                visible = value;
                if (value && visibleIndex < 0) visibleIndex = View == null ? 0 : View.Columns.Where(c => c.Visible && c != this).Select(c => c.visibleIndex).DefaultIfEmpty(-1).Max() + 1;
                if (!value) visibleIndex = -1;
                View?.OnLayoutChanged();
            }
        }
        public int VisibleIndex
        {
            get { return visible ? visibleIndex : -1; }
            set { visibleIndex = value; visible = value >= 0; View?.OnLayoutChanged(); }
        }
        public int AbsoluteIndex { get { return View == null ? -1 : View.Columns.IndexOf(this); } }
        public int Width { get { return width; } set { width = value; View?.OnLayoutChanged(); } }
        internal void SetWidthFromGrid(int value) { width = value; }
        public int MinWidth { get; set; } = 20;
        public int MaxWidth { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        /// <summary>
        /// Gives ColumnEdit as it is, which is null when none is set. DevExpress gives the default
        /// editor it creates for the column's data type in that case.
        /// </summary>
        public RepositoryItem RealColumnEdit { get { return ColumnEdit; } }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public ColumnSortMode SortMode { get; set; }
        public ColumnSortOrder SortOrder { get { return sortOrder; } set { if (sortOrder == value) return; sortOrder = value; if (value == ColumnSortOrder.None) SortIndex = -1; else if (SortIndex < 0) SortIndex = View == null ? 0 : View.Columns.Count(c => c.SortIndex >= 0 && c != this); View?.OnDataChanged(); } }
        public int SortIndex { get; set; } = -1;
        /// <summary>
        /// Grouping here only sorts: grouped columns come first in the row order, but no group rows
        /// are made. DevExpress shows group rows with negative handles above their data rows.
        /// </summary>
        public int GroupIndex { get { return groupIndex; } set { groupIndex = value; View?.OnDataChanged(); } }
        public ColumnGroupInterval GroupInterval { get; set; }
        public UnboundColumnType UnboundType { get; set; }
        public string UnboundExpression { get; set; }
        public GridColumnSummaryItemCollection Summary { get; }
        public GridColumnSummaryItem SummaryItem { get { if (Summary.Count == 0) Summary.Add(new GridColumnSummaryItem(SummaryItemType.None)); return Summary[0]; } }
        public string SummaryText { get { return Summary.Count > 0 ? Summary[0].GetDefaultDisplayText() : string.Empty; } }
        public object Tag { get; set; }
        public bool Fixed2 { get; set; }
        public ColumnView View { get; internal set; }
        public bool ReadOnly { get { return OptionsColumn.ReadOnly || !OptionsColumn.AllowEdit; } }
        public DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum ShowButtonMode { get; set; }
        public int ColumnHandle { get { return AbsoluteIndex; } }
        /// <summary>
        /// Does nothing in this stub. In DevExpress, it resizes the column to fit its content.
        /// </summary>
        public void BestFit() { }
        public override string ToString() { return Caption; }
    }

    public class GridColumnSummaryItemCollection : List<GridColumnSummaryItem>
    {
        readonly GridColumn column;
        internal GridColumnSummaryItemCollection(GridColumn column) { this.column = column; }
        public void AddRange(GridSummaryItem[] items) { foreach (var i in items) Add(i as GridColumnSummaryItem ?? new GridColumnSummaryItem(i.SummaryType, i.FieldName, i.DisplayFormat)); column.View?.OnLayoutChanged(); }
        public GridColumnSummaryItem Add(SummaryItemType type, string fieldName, string displayFormat) { var i = new GridColumnSummaryItem(type, fieldName, displayFormat); Add(i); column.View?.OnLayoutChanged(); return i; }
        public GridColumnSummaryItem Add(SummaryItemType type) { return Add(type, column.FieldName, string.Empty); }
    }

    public class GridColumnCollection : IEnumerable<GridColumn>
    {
        readonly List<GridColumn> columns = new List<GridColumn>();
        readonly ColumnView view;
        internal GridColumnCollection(ColumnView view) { this.view = view; }
        public int Count { get { return columns.Count; } }
        public GridColumn this[int index] { get { return columns[index]; } }
        public GridColumn this[string fieldName] { get { return ColumnByFieldName(fieldName) ?? ColumnByName(fieldName); } }
        public GridColumn ColumnByFieldName(string fieldName) { return columns.Find(c => string.Equals(c.FieldName, fieldName, StringComparison.Ordinal)) ?? columns.Find(c => string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase)); }
        public GridColumn ColumnByName(string name) { return columns.Find(c => c.Name == name); }
        public void Add(GridColumn column) { if (columns.Contains(column)) return; column.View = view; columns.Add(column); view.OnLayoutChanged(); }
        public void AddRange(GridColumn[] newColumns) { foreach (var c in newColumns) { if (!columns.Contains(c)) { c.View = view; columns.Add(c); } } view.OnLayoutChanged(); }
        public GridColumn AddField(string fieldName) { var c = new GridColumn { FieldName = fieldName, Name = "col" + fieldName }; Add(c); return c; }
        public GridColumn AddVisible(string fieldName) { var c = AddField(fieldName); c.Visible = true; return c; }
        public GridColumn AddVisible(string fieldName, string caption) { var c = AddVisible(fieldName); c.Caption = caption; return c; }
        public void Remove(GridColumn column) { columns.Remove(column); view.OnLayoutChanged(); }
        public void Clear() { columns.Clear(); view.OnLayoutChanged(); }
        public int IndexOf(GridColumn column) { return columns.IndexOf(column); }
        public bool Contains(GridColumn column) { return columns.Contains(column); }
        public IEnumerator<GridColumn> GetEnumerator() { return columns.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return columns.GetEnumerator(); }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
        public GridColumn Column { get; }
        public ColumnSortOrder SortOrder { get; }
    }
    public class GridColumnSortInfoCollection : IEnumerable<GridColumnSortInfo>
    {
        readonly ColumnView view;
        internal GridColumnSortInfoCollection(ColumnView view) { this.view = view; }
        List<GridColumn> Sorted { get { return view.Columns.Where(c => c.SortOrder != ColumnSortOrder.None).OrderBy(c => c.GroupIndex >= 0 ? -1000 + c.GroupIndex : c.SortIndex).ToList(); } }
        public int Count { get { return Sorted.Count; } }
        public GridColumnSortInfo this[int index] { get { var c = Sorted[index]; return new GridColumnSortInfo(c, c.SortOrder); } }
        public void AddRange(GridColumnSortInfo[] infos)
        {
            int next = Sorted.Count;
            foreach (var i in infos) { if (i.Column == null) continue; i.Column.SortIndex = next++; i.Column.SortOrder = i.SortOrder; }
            view.OnDataChanged();
        }
        public void Add(GridColumnSortInfo info) { AddRange(new[] { info }); }
        public void Add(GridColumn column, ColumnSortOrder order) { AddRange(new[] { new GridColumnSortInfo(column, order) }); }
        public void ClearAndAddRange(GridColumnSortInfo[] infos) { Clear(); AddRange(infos); }
        /// <summary>
        /// groupCount is ignored, so the columns are sorted but none is grouped. DevExpress groups
        /// the view by the first groupCount columns.
        /// </summary>
        public void ClearAndAddRange(GridColumnSortInfo[] infos, int groupCount) { ClearAndAddRange(infos); }
        public void Clear() { foreach (var c in view.Columns) { c.SortIndex = -1; if (c.SortOrder != ColumnSortOrder.None) c.SortOrder = ColumnSortOrder.None; } view.OnDataChanged(); }
        public IEnumerator<GridColumnSortInfo> GetEnumerator() { return Sorted.Select(c => new GridColumnSortInfo(c, c.SortOrder)).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor }

    #region event args
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle; }
        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }
    public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);
    public class FocusedColumnChangedEventArgs : EventArgs
    {
        public FocusedColumnChangedEventArgs(GridColumn prev, GridColumn focused) { PrevFocusedColumn = prev; FocusedColumn = focused; }
        public GridColumn PrevFocusedColumn { get; }
        public GridColumn FocusedColumn { get; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }
    public delegate void ValidateRowEventHandler(object sender, ValidateRowEventArgs e);
    public class ValidateRowEventArgs : EventArgs
    {
        public ValidateRowEventArgs(int rowHandle, object row) { RowHandle = rowHandle; Row = row; }
        public int RowHandle { get; }
        public object Row { get; }
        public bool Valid { get; set; } = true;
        public string ErrorText { get; set; } = string.Empty;
    }
    public delegate void InvalidRowExceptionEventHandler(object sender, InvalidRowExceptionEventArgs e);
    public class InvalidRowExceptionEventArgs : EventArgs
    {
        public InvalidRowExceptionEventArgs(int rowHandle, object row, string errorText) { RowHandle = rowHandle; Row = row; ErrorText = errorText; }
        public int RowHandle { get; }
        public object Row { get; }
        public string ErrorText { get; set; }
        public string WindowCaption { get; set; } = "Błąd";
        public ExceptionMode ExceptionMode { get; set; } = ExceptionMode.DisplayError;
        public Exception Exception { get; set; }
    }
    public delegate void RowObjectEventHandler(object sender, RowObjectEventArgs e);
    public class RowObjectEventArgs : EventArgs
    {
        public RowObjectEventArgs(int rowHandle, object row) { RowHandle = rowHandle; Row = row; }
        public int RowHandle { get; }
        public object Row { get; }
    }
    public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);
    public class CustomColumnSortEventArgs : EventArgs
    {
        public GridColumn Column { get; internal set; }
        public object Value1 { get; internal set; }
        public object Value2 { get; internal set; }
        public object RowObject1 { get; internal set; }
        public object RowObject2 { get; internal set; }
        public int ListSourceRowIndex1 { get; internal set; }
        public int ListSourceRowIndex2 { get; internal set; }
        public ColumnSortOrder SortOrder { get; internal set; }
        public int Result { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
    public class RowCellCustomDrawEventArgs : EventArgs
    {
        internal Action DefaultDrawAction;
        public int RowHandle { get; internal set; }
        public GridColumn Column { get; internal set; }
        public object CellValue { get; internal set; }
        public string DisplayText { get; set; }
        public AppearanceObject Appearance { get; internal set; }
        public Graphics Graphics { get; internal set; }
        public GraphicsCache Cache { get; internal set; }
        public Rectangle Bounds { get; internal set; }
        public bool Handled { get; set; }
        public void DefaultDraw() { DefaultDrawAction?.Invoke(); Handled = true; }
    }
    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);
    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public GridColumn Column { get; internal set; }
        public object Value { get; internal set; }
        public string DisplayText { get; set; }
        public int ListSourceRowIndex { get; internal set; }
    }
    public delegate void CellValueChangingEventHandler(object sender, CellValueChangedEventArgs e);
    #endregion

    /// <summary>Base of the views.</summary>
    public class BaseView : Component, ISupportInitialize
    {
        GridControl grid;
        public GridControl GridControl { get { return grid; } set { if (grid == value) return; grid = value; OnGridControlChanged(); } }
        protected virtual void OnGridControlChanged() { }
        public string Name { get; set; }
        public object Tag { get; set; }
        public bool IsFocusedView { get { return grid != null && grid.ContainsFocus; } }
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
        public virtual void BeginUpdate() { }
        public virtual void EndUpdate() { }
        public virtual void RefreshData() { }
        public virtual void LayoutChanged() { }
        public void Invalidate() { grid?.Invalidate(true); }
        public virtual int RowCount { get { return 0; } }
        public virtual object GetRow(int rowHandle) { return null; }
        public virtual void SaveLayoutToStream(Stream stream) { }
        public virtual void RestoreLayoutFromStream(Stream stream) { }
    }

    /// <summary>The view's data handling: rows from the data source, sorting, focus, selection, cell values and events.</summary>
    public class ColumnView : BaseView
    {
        IList source;
        readonly List<int> order = new List<int>();
        // Without sorting the rows are the list itself, read live (a row added to the list shows up by its index).
        bool sorted;
        int ShownCount { get { return sorted ? order.Count : source?.Count ?? 0; } }
        int countAtRebuild;
        bool inStartSorting;
        int suspend;
        public ColumnView()
        {
            Columns = new GridColumnCollection(this);
            SortInfo = new GridColumnSortInfoCollection(this);
        }
        public GridColumnCollection Columns { get; }
        public GridColumnSortInfoCollection SortInfo { get; }
        /// <summary>
        /// The filter string is stored and saved with the layout, but the rows are never filtered
        /// by it here, and ActiveFilterEnabled is not read either. DevExpress hides the rows that
        /// do not match.
        /// </summary>
        public string ActiveFilterString { get; set; } = string.Empty;
        public bool ActiveFilterEnabled { get; set; } = true;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event ValidateRowEventHandler ValidateRow;
        public event InvalidRowExceptionEventHandler InvalidRowException;
        public event RowObjectEventHandler RowUpdated;
        public event CustomColumnSortEventHandler CustomColumnSort;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event CancelEventHandler ShowingEditor;
        public event EventHandler ShownEditor;
        public event EventHandler HiddenEditor;
        public event EventHandler StartSorting;
        public event EventHandler EndSorting;
        public event EventHandler RowCountChanged;
        public event EventHandler DataSourceChanged;
        public event DevExpress.Data.SelectionChangedEventHandler SelectionChanged;
        public event CustomSummaryEventHandler CustomSummaryCalculate;
        public event InitNewRowEventHandler InitNewRow;
        public event EventHandler ColumnFilterChanged;

        internal void RaiseFocusedRowChanged(int prev, int now) { FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, now)); }
        internal void RaiseFocusedColumnChanged(GridColumn prev, GridColumn now) { FocusedColumnChanged?.Invoke(this, new FocusedColumnChangedEventArgs(prev, now)); }
        /// <summary>
        /// The args carry no change information here: ControllerRow stays 0. DevExpress's
        /// SelectionChanged args tell which row changed and by what action.
        /// </summary>
        internal void RaiseSelectionChanged() { SelectionChanged?.Invoke(this, new DevExpress.Data.SelectionChangedEventArgs()); }
        internal bool RaiseShowingEditor() { var e = new CancelEventArgs(); ShowingEditor?.Invoke(this, e); return !e.Cancel; }
        internal void RaiseShownEditor() { ShownEditor?.Invoke(this, EventArgs.Empty); }
        internal void RaiseHiddenEditor() { HiddenEditor?.Invoke(this, EventArgs.Empty); }
        internal bool HasCustomDrawCell { get { return CustomDrawCell != null; } }
        internal void RaiseCustomDrawCell(RowCellCustomDrawEventArgs e) { CustomDrawCell?.Invoke(this, e); }
        internal void RaiseInitNewRow(int handle) { InitNewRow?.Invoke(this, new InitNewRowEventArgs(handle)); }

        #region data
        /// <summary>The data source rows.</summary>
        public IList DataSourceList { get { return source; } }
        public object DataSource { get { return GridControl?.DataSource; } }
        protected override void OnGridControlChanged() { OnDataSourceChanged(); }
        IBindingList hooked;
        internal virtual void OnDataSourceChanged()
        {
            var list = GridControl?.GetList();
            if (hooked != null) hooked.ListChanged -= OnListChanged;
            hooked = list as IBindingList;
            if (hooked != null) hooked.ListChanged += OnListChanged;
            source = list;
            if (list != null && Columns.Count == 0 && AutoPopulate) PopulateColumns();
            DataSourceChanged?.Invoke(this, EventArgs.Empty);
            OnDataChanged();
        }
        protected virtual bool AutoPopulate { get { return true; } }
        void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged) { UpdateSummaries(); OnValuesChanged(); return; }
            OnDataChanged();
        }
        public void PopulateColumns()
        {
            int i = 0;
            foreach (PropertyDescriptor pd in RowValues.GetProperties(source))
            {
                if (Columns.ColumnByFieldName(pd.Name) != null) continue;
                var t = pd.PropertyType;
                if (!(t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime) || t == typeof(Guid) || Nullable.GetUnderlyingType(t) != null)) continue;
                Columns.Add(new GridColumn { FieldName = pd.Name, Caption = pd.DisplayName, Name = "col" + pd.Name, VisibleIndex = i++ });
            }
        }
        /// <summary>
        /// The dataSource argument is ignored, and columns come from the view's current list.
        /// DevExpress creates the columns from the object passed.
        /// </summary>
        public void PopulateColumns(object dataSource) { PopulateColumns(); }
        /// <summary>Rebuilds the order of the rows (sorted as set) and shows them.</summary>
        internal void OnDataChanged()
        {
            if (suspend > 0 || inStartSorting) return;
            int before = countAtRebuild;
            object focusedRow = GetFocusedRow();
            order.Clear();
            if (source != null) for (int i = 0; i < source.Count; i++) order.Add(i);
            Func<List<GridColumn>> sortColumns = () => Columns.Where(c => c.SortOrder != ColumnSortOrder.None || c.GroupIndex >= 0)
                .OrderBy(c => c.GroupIndex >= 0 ? c.GroupIndex - 1000 : c.SortIndex).ToList();
            var sortCols = sortColumns();
            if (sortCols.Count > 0 && source != null && StartSorting != null)
            {
                // the handler may change the sorting; that is taken in here, not sorted again from inside
                inStartSorting = true;
                try { StartSorting(this, EventArgs.Empty); } finally { inStartSorting = false; }
                sortCols = sortColumns();
            }
            sorted = sortCols.Count > 0 && source != null;
            if (sorted)
            {
                var rows = source;
                var cache = new Dictionary<GridColumn, object[]>();
                foreach (var c in sortCols) { var vals = new object[rows.Count]; for (int i = 0; i < vals.Length; i++) vals[i] = GetListValue(i, c); cache[c] = vals; }
                order.Sort((a, b) =>
                {
                    foreach (var c in sortCols)
                    {
                        int r = CompareValues(c, cache[c][a], cache[c][b], a, b);
                        if (r != 0) return c.SortOrder == ColumnSortOrder.Descending ? -r : r;
                    }
                    return a.CompareTo(b);
                });
                EndSorting?.Invoke(this, EventArgs.Empty);
            }
            OnRowsRebuilt(focusedRow);
            UpdateSummaries();
            countAtRebuild = ShownCount;
            if (before != countAtRebuild) RowCountChanged?.Invoke(this, EventArgs.Empty);
        }
        int CompareValues(GridColumn c, object v1, object v2, int i1, int i2)
        {
            if (c.SortMode == DevExpress.XtraGrid.ColumnSortMode.Custom || CustomColumnSort != null)
            {
                var e = new CustomColumnSortEventArgs { Column = c, Value1 = v1, Value2 = v2, RowObject1 = source[i1], RowObject2 = source[i2], ListSourceRowIndex1 = i1, ListSourceRowIndex2 = i2, SortOrder = c.SortOrder };
                CustomColumnSort?.Invoke(this, e);
                if (e.Handled) return c.SortOrder == ColumnSortOrder.Descending ? -e.Result : e.Result;
            }
            if (c.SortMode == DevExpress.XtraGrid.ColumnSortMode.DisplayText) return string.Compare(GetDisplayText(c, v1), GetDisplayText(c, v2), StringComparison.CurrentCulture);
            return CompareObjects(v1, v2);
        }
        internal static int CompareObjects(object v1, object v2)
        {
            if (v1 is DBNull) v1 = null; if (v2 is DBNull) v2 = null;
            if (v1 == null) return v2 == null ? 0 : -1;
            if (v2 == null) return 1;
            if (v1 is string s1 && v2 is string s2) return string.Compare(s1, s2, StringComparison.CurrentCulture);
            try { if (v1.GetType() == v2.GetType() && v1 is IComparable cmp) return cmp.CompareTo(v2); } catch (ArgumentException) { }
            try { if (v1 is IConvertible && v2 is IConvertible) return Convert.ToDecimal(v1).CompareTo(Convert.ToDecimal(v2)); } catch (Exception) { }
            return string.Compare(Convert.ToString(v1), Convert.ToString(v2), StringComparison.CurrentCulture);
        }
        /// <summary>Called after the rows were re-ordered; the grid view shows them.</summary>
        protected virtual void OnRowsRebuilt(object focusedRow) { }
        protected virtual void OnValuesChanged() { }
        internal void OnLayoutChanged() { if (suspend == 0) OnColumnsChanged(); }
        protected virtual void OnColumnsChanged() { }
        public override void BeginUpdate() { suspend++; }
        public override void EndUpdate() { if (suspend > 0) suspend--; if (suspend == 0) { OnColumnsChanged(); OnDataChanged(); } }
        public override void BeginInit() { suspend++; }
        public override void EndInit() { EndUpdate(); }
        public void BeginDataUpdate() { BeginUpdate(); }
        public void EndDataUpdate() { EndUpdate(); }
        public void BeginSort() { suspend++; }
        public void EndSort() { EndUpdate(); }
        public override void RefreshData() { OnDataChanged(); }
        public void RefreshRow(int rowHandle) { OnValuesChanged(); }
        public override void LayoutChanged() { OnColumnsChanged(); }
        public void ClearSorting() { SortInfo.Clear(); }
        public void ClearColumnsFilter() { ActiveFilterString = string.Empty; }
        #endregion

        #region rows
        public override int RowCount { get { return ShownCount; } }
        public int DataRowCount { get { return ShownCount; } }
        public bool IsValidRowHandle(int rowHandle) { return rowHandle >= 0 && rowHandle < ShownCount && source != null && (!sorted || order[rowHandle] < source.Count); }
        public bool IsDataRow(int rowHandle) { return IsValidRowHandle(rowHandle); }
        public bool IsGroupRow(int rowHandle) { return false; }
        public virtual bool IsNewItemRow(int rowHandle) { return rowHandle == GridControl.NewItemRowHandle; }
        public int GetDataSourceRowIndex(int rowHandle) { return IsValidRowHandle(rowHandle) ? (sorted ? order[rowHandle] : rowHandle) : -1; }
        public int GetRowHandle(int dataSourceIndex) { int h = sorted ? order.IndexOf(dataSourceIndex) : IsValidRowHandle(dataSourceIndex) ? dataSourceIndex : -1; return h < 0 ? GridControl.InvalidRowHandle : h; }
        public int GetVisibleIndex(int rowHandle) { return rowHandle; }
        public int GetVisibleRowHandle(int visibleIndex) { return IsValidRowHandle(visibleIndex) ? visibleIndex : GridControl.InvalidRowHandle; }
        /// <summary>The data row of a row handle (null when there is none).</summary>
        public override object GetRow(int rowHandle)
        {
            if (IsValidRowHandle(rowHandle)) return source[GetDataSourceRowIndex(rowHandle)];
            if (rowHandle == GridControl.NewItemRowHandle) return PendingNewRow;
            return null;
        }
        internal virtual object PendingNewRow { get { return null; } }
        public System.Data.DataRow GetDataRow(int rowHandle) { return (GetRow(rowHandle) as System.Data.DataRowView)?.Row ?? GetRow(rowHandle) as System.Data.DataRow; }
        public object GetFocusedRow() { return GetRow(FocusedRowHandle); }
        public System.Data.DataRow GetFocusedDataRow() { return GetDataRow(FocusedRowHandle); }
        public virtual int FocusedRowHandle { get { return ShownCount > 0 ? 0 : GridControl.InvalidRowHandle; } set { } }
        public virtual GridColumn FocusedColumn { get; set; }
        public object FocusedValue { get { return FocusedColumn == null ? null : GetRowCellValue(FocusedRowHandle, FocusedColumn); } }
        public List<GridColumn> VisibleColumns { get { return Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList(); } }
        public List<GridColumn> SortedColumns { get { return Columns.Where(c => c.SortOrder != ColumnSortOrder.None).OrderBy(c => c.SortIndex).ToList(); } }
        public List<GridColumn> GroupedColumns { get { return Columns.Where(c => c.GroupIndex >= 0).OrderBy(c => c.GroupIndex).ToList(); } }
        #endregion

        #region values
        object GetListValue(int listIndex, GridColumn column)
        {
            var row = source[listIndex];
            return column.UnboundType != UnboundColumnType.Bound && RowValues.Find(row, column.FieldName) == null ? GetUnboundValue(row, listIndex, column) : RowValues.Get(row, column.FieldName);
        }
        readonly Dictionary<Tuple<object, GridColumn>, object> unboundValues = new Dictionary<Tuple<object, GridColumn>, object>();
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        object GetUnboundValue(object row, int listIndex, GridColumn column)
        {
            var e = new CustomColumnDataEventArgs(column, listIndex, row, true, null);
            unboundValues.TryGetValue(Tuple.Create(row, column), out object stored);
            e.Value = stored;
            CustomUnboundColumnData?.Invoke(this, e);
            return e.Value;
        }
        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            if (column == null) return null;
            var row = GetRow(rowHandle);
            if (row == null) return null;
            if (column.UnboundType != UnboundColumnType.Bound && RowValues.Find(row, column.FieldName) == null) return GetUnboundValue(row, GetDataSourceRowIndex(rowHandle), column);
            return RowValues.Get(row, column.FieldName);
        }
        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            var column = Columns.ColumnByFieldName(fieldName);
            return column != null ? GetRowCellValue(rowHandle, column) : RowValues.Get(GetRow(rowHandle), fieldName);
        }
        public object GetFocusedRowCellValue(GridColumn column) { return GetRowCellValue(FocusedRowHandle, column); }
        public object GetFocusedRowCellValue(string fieldName) { return GetRowCellValue(FocusedRowHandle, fieldName); }
        /// <summary>Writes a cell (raising CellValueChanging and CellValueChanged).</summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            var row = GetRow(rowHandle);
            if (row == null || column == null) return;
            CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
            if (column.UnboundType != UnboundColumnType.Bound && RowValues.Find(row, column.FieldName) == null)
            {
                unboundValues[Tuple.Create(row, column)] = value;
                CustomUnboundColumnData?.Invoke(this, new CustomColumnDataEventArgs(column, GetDataSourceRowIndex(rowHandle), row, false, value));
            }
            else RowValues.Set(row, column.FieldName, value);
            MarkRowDirty(rowHandle);
            UpdateSummaries();
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, GetRowCellValue(rowHandle, column)));
            OnValuesChanged();
        }
        public void SetRowCellValue(int rowHandle, string fieldName, object value) { var c = Columns.ColumnByFieldName(fieldName); if (c != null) SetRowCellValue(rowHandle, c, value); else { RowValues.Set(GetRow(rowHandle), fieldName, value); OnValuesChanged(); } }
        public void SetFocusedRowCellValue(GridColumn column, object value) { SetRowCellValue(FocusedRowHandle, column, value); }
        public void SetFocusedRowCellValue(string fieldName, object value) { SetRowCellValue(FocusedRowHandle, fieldName, value); }
        public void SetFocusedValue(object value) { if (FocusedColumn != null) SetFocusedRowCellValue(FocusedColumn, value); }
        /// <summary>The text a cell shows: the column's editor or format, then CustomColumnDisplayText.</summary>
        public string GetRowCellDisplayText(int rowHandle, GridColumn column) { return GetDisplayText(column, GetRowCellValue(rowHandle, column), GetDataSourceRowIndex(rowHandle)); }
        public string GetRowCellDisplayText(int rowHandle, string fieldName) { var c = Columns.ColumnByFieldName(fieldName); return c == null ? Convert.ToString(GetRowCellValue(rowHandle, fieldName)) : GetRowCellDisplayText(rowHandle, c); }
        public string GetFocusedDisplayText() { return FocusedColumn == null ? string.Empty : GetRowCellDisplayText(FocusedRowHandle, FocusedColumn); }
        internal string GetDisplayText(GridColumn column, object value, int listIndex = -1)
        {
            string text;
            if (value is bool b && column.ColumnEdit == null) text = b ? "Tak" : "Nie";
            else if (column.ColumnEdit != null && !(column.ColumnEdit is RepositoryItemTextEdit && column.ColumnEdit.GetType() == typeof(RepositoryItemTextEdit) && string.IsNullOrEmpty(column.ColumnEdit.DisplayFormat.FormatString)))
                text = value == null || value is DBNull ? string.Empty : column.ColumnEdit.GetDisplayText(value);
            else if (!string.IsNullOrEmpty(column.DisplayFormat.FormatString)) text = column.DisplayFormat.GetDisplayText(value);
            else if (value is DateTime d) text = d.TimeOfDay == TimeSpan.Zero ? d.ToShortDateString() : d.ToString("g");
            else if (value is decimal m) text = m.ToString("N2");
            else text = value == null || value is DBNull ? string.Empty : Convert.ToString(value);
            if (CustomColumnDisplayText != null)
            {
                var e = new CustomColumnDisplayTextEventArgs { Column = column, Value = value, DisplayText = text, ListSourceRowIndex = listIndex };
                CustomColumnDisplayText(this, e);
                text = e.DisplayText;
            }
            return text;
        }
        #endregion

        #region validation
        readonly HashSet<int> dirtyRows = new HashSet<int>();
        readonly Dictionary<GridColumn, string> columnErrors = new Dictionary<GridColumn, string>();
        internal void MarkRowDirty(int rowHandle) { dirtyRows.Add(rowHandle); }
        internal bool IsRowDirty(int rowHandle) { return dirtyRows.Contains(rowHandle); }
        /// <summary>Raises ValidateRow for a changed row; an invalid row raises InvalidRowException and, unless ignored, stays.</summary>
        internal bool ValidateRowCore(int rowHandle)
        {
            if (!dirtyRows.Contains(rowHandle)) return true;
            var row = GetRow(rowHandle);
            var e = new ValidateRowEventArgs(rowHandle, row);
            ValidateRow?.Invoke(this, e);
            if (!e.Valid)
            {
                var ie = new InvalidRowExceptionEventArgs(rowHandle, row, e.ErrorText);
                InvalidRowException?.Invoke(this, ie);
                switch (ie.ExceptionMode)
                {
                    case ExceptionMode.Ignore: break;
                    case ExceptionMode.NoAction: return false;
                    case ExceptionMode.ThrowException: throw new WarningException(ie.ErrorText);
                    default:
                        MessageBox.Show(string.IsNullOrEmpty(ie.ErrorText) ? "Nieprawidłowe dane w wierszu." : ie.ErrorText, ie.WindowCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                }
            }
            dirtyRows.Remove(rowHandle);
            ClearColumnErrors();
            RowUpdated?.Invoke(this, new RowObjectEventArgs(rowHandle, row));
            return true;
        }
        public virtual bool UpdateCurrentRow() { return ValidateRowCore(FocusedRowHandle) && ValidateRowCore(GridControl.NewItemRowHandle); }
        public virtual bool PostEditor() { return true; }
        public virtual void CloseEditor() { PostEditor(); }
        public virtual void ShowEditor() { }
        public virtual void HideEditor() { }
        /// <summary>
        /// Only forgets that the focused row was changed, and the values already written stay in
        /// the row. DevExpress discards the row's pending changes.
        /// </summary>
        public void CancelUpdateCurrentRow() { dirtyRows.Remove(FocusedRowHandle); }
        public void SetColumnError(GridColumn column, string errorText) { SetColumnError(column, errorText, DevExpress.XtraEditors.DXErrorProvider.ErrorType.Default); }
        public void SetColumnError(GridColumn column, string errorText, DevExpress.XtraEditors.DXErrorProvider.ErrorType type)
        {
            var key = column ?? new GridColumn();
            if (string.IsNullOrEmpty(errorText)) columnErrors.Remove(key); else columnErrors[key] = errorText;
            OnErrorsChanged();
        }
        public string GetColumnError(GridColumn column) { return columnErrors.TryGetValue(column ?? new GridColumn(), out string t) ? t : string.Empty; }
        public void ClearColumnErrors() { if (columnErrors.Count == 0) return; columnErrors.Clear(); OnErrorsChanged(); }
        public bool HasColumnErrors { get { return columnErrors.Count > 0; } }
        internal IEnumerable<KeyValuePair<GridColumn, string>> ColumnErrors { get { return columnErrors; } }
        protected virtual void OnErrorsChanged() { }
        #endregion

        #region summaries
        /// <summary>Computes a summary over the rows shown.</summary>
        internal object ComputeSummary(GridSummaryItem item, GridColumn column)
        {
            string field = string.IsNullOrEmpty(item.FieldName) ? column?.FieldName : item.FieldName;
            if (item.SummaryType == SummaryItemType.Custom)
            {
                var e = new CustomSummaryEventArgs { Item = item, SummaryProcess = CustomSummaryProcess.Start, GroupRowHandle = 0 };
                CustomSummaryCalculate?.Invoke(this, e);
                for (int h = 0; h < ShownCount; h++)
                {
                    e.SummaryProcess = CustomSummaryProcess.Calculate; e.RowHandle = h; e.Row = GetRow(h); e.FieldValue = GetRowCellValue(h, field);
                    CustomSummaryCalculate?.Invoke(this, e);
                }
                e.SummaryProcess = CustomSummaryProcess.Finalize;
                CustomSummaryCalculate?.Invoke(this, e);
                return e.TotalValue;
            }
            if (item.SummaryType == SummaryItemType.None) return null;
            var values = new List<object>();
            for (int h = 0; h < ShownCount; h++) { var v = GetRowCellValue(h, field); if (v != null && !(v is DBNull)) values.Add(v); }
            switch (item.SummaryType)
            {
                case SummaryItemType.Count: return ShownCount;
                case SummaryItemType.Sum: return values.Sum(v => ToDecimal(v));
                case SummaryItemType.Average: return values.Count == 0 ? (object)null : values.Average(v => ToDecimal(v));
                case SummaryItemType.Min: return values.Count == 0 ? null : values.OrderBy(v => v, Comparer<object>.Create(CompareObjects)).First();
                case SummaryItemType.Max: return values.Count == 0 ? null : values.OrderBy(v => v, Comparer<object>.Create(CompareObjects)).Last();
            }
            return null;
        }
        /// <summary>Recomputes every column summary (SummaryValue).</summary>
        internal void UpdateSummaries()
        {
            foreach (var c in Columns) foreach (var s in c.Summary) s.SummaryValue = ComputeSummary(s, c);
        }
        static decimal ToDecimal(object v) { try { return Convert.ToDecimal(v); } catch (Exception) { return 0m; } }
        #endregion

        #region export
        /// <summary>Writes the visible columns and rows to an .xlsx workbook.</summary>
        public void ExportToXlsx(string path)
        {
            var wb = new NPOI.XSSF.UserModel.XSSFWorkbook();
            var sheet = wb.CreateSheet("Arkusz1");
            var cols = VisibleColumns;
            var header = sheet.CreateRow(0);
            var bold = wb.CreateFont(); bold.IsBold = true;
            var headerStyle = wb.CreateCellStyle(); headerStyle.SetFont(bold);
            var dateStyle = wb.CreateCellStyle(); dateStyle.DataFormat = wb.CreateDataFormat().GetFormat("yyyy-mm-dd");
            for (int c = 0; c < cols.Count; c++) { var cell = header.CreateCell(c); cell.SetCellValue(cols[c].Caption); cell.CellStyle = headerStyle; }
            for (int h = 0; h < RowCount; h++)
            {
                var row = sheet.CreateRow(h + 1);
                for (int c = 0; c < cols.Count; c++)
                {
                    var v = GetRowCellValue(h, cols[c]);
                    var cell = row.CreateCell(c);
                    if (v == null || v is DBNull) continue;
                    if (cols[c].ColumnEdit is RepositoryItemLookUpEditBase || cols[c].ColumnEdit is RepositoryItemImageComboBox) cell.SetCellValue(GetRowCellDisplayText(h, cols[c]));
                    else if (v is DateTime d) { cell.SetCellValue(d); cell.CellStyle = dateStyle; }
                    else if (v is bool b) cell.SetCellValue(b);
                    else if (v is decimal || v is double || v is float || v is int || v is long || v is short || v is byte) cell.SetCellValue(Convert.ToDouble(v));
                    else cell.SetCellValue(GetRowCellDisplayText(h, cols[c]));
                }
            }
            using (var fs = File.Create(path)) wb.Write(fs);
        }
        /// <summary>
        /// As on the control, .xls export writes an .xlsx workbook rather than the binary XLS
        /// format DevExpress produces.
        /// </summary>
        public void ExportToXls(string path) { ExportToXlsx(path); }
        public void ExportToCsv(string path)
        {
            var cols = VisibleColumns;
            using (var w = new StreamWriter(path, false, System.Text.Encoding.UTF8))
            {
                w.WriteLine(string.Join(";", cols.Select(c => c.Caption)));
                for (int h = 0; h < RowCount; h++) w.WriteLine(string.Join(";", cols.Select(c => GetRowCellDisplayText(h, c))));
            }
        }
        /// <summary>
        /// Shows a message box instead of the print preview window DevExpress opens. Print below
        /// does the same rather than sending the view to a printer.
        /// </summary>
        public void ShowPrintPreview() { MessageBox.Show("Podgląd wydruku nie jest dostępny.", "Wydruk"); }
        public void Print() { ShowPrintPreview(); }
        #endregion

        #region layout saving
        /// <summary>Writes the columns' visibility, order, width and sorting as XML.</summary>
        public override void SaveLayoutToStream(Stream stream)
        {
            // This small XML is the stub's own format, not the layout DevExpress serializes, so
            // layouts written by one are not read back by the other.
            var doc = new XElement("GridView", new XAttribute("Filter", ActiveFilterString ?? string.Empty),
                Columns.Select(c => new XElement("Column", new XAttribute("Name", c.Name ?? string.Empty), new XAttribute("FieldName", c.FieldName ?? string.Empty),
                    new XAttribute("Visible", c.Visible), new XAttribute("VisibleIndex", c.VisibleIndex), new XAttribute("Width", c.Width),
                    new XAttribute("SortOrder", c.SortOrder), new XAttribute("SortIndex", c.SortIndex), new XAttribute("GroupIndex", c.GroupIndex))));
            doc.Save(stream);
        }
        /// <summary>
        /// The options argument is ignored, and every column's settings are saved. In DevExpress,
        /// the options choose which parts of the layout are stored.
        /// </summary>
        public void SaveLayoutToStream(Stream stream, OptionsLayoutBase options) { SaveLayoutToStream(stream); }
        public override void RestoreLayoutFromStream(Stream stream)
        {
            var doc = XElement.Load(stream);
            BeginUpdate();
            try
            {
                ActiveFilterString = (string)doc.Attribute("Filter") ?? string.Empty;
                foreach (var x in doc.Elements("Column"))
                {
                    var c = Columns.ColumnByName((string)x.Attribute("Name")) ?? Columns.ColumnByFieldName((string)x.Attribute("FieldName"));
                    if (c == null) continue;
                    c.Width = (int?)x.Attribute("Width") ?? c.Width;
                    int vi = (int?)x.Attribute("VisibleIndex") ?? -1;
                    if ((bool?)x.Attribute("Visible") ?? false) c.VisibleIndex = Math.Max(0, vi); else c.Visible = false;
                    c.SortIndex = (int?)x.Attribute("SortIndex") ?? -1;
                    if (Enum.TryParse((string)x.Attribute("SortOrder"), out ColumnSortOrder so)) c.SortOrder = so;
                    c.GroupIndex = (int?)x.Attribute("GroupIndex") ?? -1;
                }
            }
            finally { EndUpdate(); }
        }
        public void RestoreLayoutFromStream(Stream stream, OptionsLayoutBase options) { RestoreLayoutFromStream(stream); }
        public void SaveLayoutToXml(string path) { using (var s = File.Create(path)) SaveLayoutToStream(s); }
        public void RestoreLayoutFromXml(string path) { using (var s = File.OpenRead(path)) RestoreLayoutFromStream(s); }
        #endregion
    }

    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);
    public class CustomColumnDataEventArgs : EventArgs
    {
        public CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object row, bool isGet, object value) { Column = column; ListSourceRowIndex = listSourceRowIndex; Row = row; IsGetData = isGet; Value = value; }
        public GridColumn Column { get; }
        public int ListSourceRowIndex { get; }
        public object Row { get; }
        public bool IsGetData { get; }
        public bool IsSetData { get { return !IsGetData; } }
        public object Value { get; set; }
    }
    public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);
    public class InitNewRowEventArgs : EventArgs { public InitNewRowEventArgs(int rowHandle) { RowHandle = rowHandle; } public int RowHandle { get; } }
    public class OptionsLayoutBase { }
}

namespace DevExpress.Data
{
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
    public class SelectionChangedEventArgs : EventArgs { public int ControllerRow { get; set; } }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }
    public enum NewItemRowPosition { None, Top, Bottom }
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

    #region options
    /// <summary>
    /// Of these options only Editable, ReadOnly, AllowAddRows, AllowDeleteRows, AutoPopulateColumns
    /// and EditorShowMode are read in this stub. The others are stored without effect, unlike in
    /// DevExpress.
    /// </summary>
    public class GridOptionsBehavior
    {
        internal Action Changed;
        bool editable = true, readOnly;
        public bool Editable { get { return editable; } set { editable = value; Changed?.Invoke(); } }
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; Changed?.Invoke(); } }
        public DefaultBoolean AllowAddRows { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowDeleteRows { get; set; } = DefaultBoolean.Default;
        public bool AutoPopulateColumns { get; set; } = true;
        public bool AutoExpandAllGroups { get; set; }
        public EditorShowMode EditorShowMode { get; set; }
        public bool AllowIncrementalSearch { get; set; }
        public bool FocusLeaveOnTab { get; set; }
        public bool ImmediateUpdateRowPosition { get; set; } = true;
        public bool KeepFocusedRowOnUpdate { get; set; } = true;
        public bool AutoSelectAllInEditor { get; set; } = true;
        public bool AllowFixedGroups { get; set; }
        public bool CopyToClipboardWithColumnHeaders { get; set; } = true;
    }
    /// <summary>
    /// Only ShowFooter, ShowIndicator, ColumnAutoWidth, RowAutoHeight, NewItemRowPosition,
    /// ShowColumnHeaders and AllowHtmlDrawHeaders are read here. The rest, such as ShowGroupPanel
    /// or ShowAutoFilterRow, have no effect, whereas DevExpress shows or hides those parts.
    /// </summary>
    public class GridOptionsView
    {
        internal Action Changed;
        bool showFooter, showColumnHeaders = true, showIndicator = true, columnAutoWidth = true, rowAutoHeight; NewItemRowPosition newItemRowPosition;
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowFooter { get { return showFooter; } set { showFooter = value; Changed?.Invoke(); } }
        public bool ShowIndicator { get { return showIndicator; } set { showIndicator = value; Changed?.Invoke(); } }
        public bool ColumnAutoWidth { get { return columnAutoWidth; } set { columnAutoWidth = value; Changed?.Invoke(); } }
        public bool RowAutoHeight { get { return rowAutoHeight; } set { rowAutoHeight = value; Changed?.Invoke(); } }
        public NewItemRowPosition NewItemRowPosition { get { return newItemRowPosition; } set { newItemRowPosition = value; Changed?.Invoke(); } }
        public bool ShowColumnHeaders { get { return showColumnHeaders; } set { showColumnHeaders = value; Changed?.Invoke(); } }
        public bool AllowHtmlDrawHeaders { get; set; }
        public bool AllowHtmlDrawGroups { get; set; }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowGroupedColumns { get; set; }
        public bool ShowDetailButtons { get; set; } = true;
        public bool ShowHorizontalLines2 { get; set; }
        public DefaultBoolean ShowHorizontalLines { get; set; }
        public DefaultBoolean ShowVerticalLines { get; set; }
        public bool ShowViewCaption { get; set; }
        public bool ShowPreview { get; set; }
        public DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode GroupFooterShowMode { get; set; }
        public bool BestFitMaxRowCount2 { get; set; }
    }
    public enum GroupFooterShowMode { Hidden, VisibleIfExpanded, VisibleAlways }
    public class GridOptionsSelection
    {
        internal Action Changed;
        bool multiSelect; GridMultiSelectMode mode;
        public bool MultiSelect { get { return multiSelect; } set { multiSelect = value; Changed?.Invoke(); } }
        /// <summary>
        /// The host reads only MultiSelect, so selection is always by whole rows and no check-box
        /// column appears. DevExpress selects cells for CellSelect and adds a check-box column for
        /// CheckBoxRowSelect.
        /// </summary>
        public GridMultiSelectMode MultiSelectMode { get { return mode; } set { mode = value; Changed?.Invoke(); } }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool EnableAppearanceHideSelection { get; set; } = true;
        public DefaultBoolean ShowCheckBoxSelectorInColumnHeader { get; set; }
        public bool ShowCheckBoxSelectorInGroupRow2 { get; set; }
        public DefaultBoolean ShowCheckBoxSelectorInGroupRow { get; set; }
        public DefaultBoolean ShowCheckBoxSelectorInPrintExport { get; set; }
        public int CheckBoxSelectorColumnWidth { get; set; } = 30;
        public bool UseIndicatorForSelection { get; set; } = true;
    }
    /// <summary>
    /// Only AllowSort is read in this stub (for header clicks). The moving, resizing, filtering and
    /// grouping settings do not change what the grid allows.
    /// </summary>
    public class GridOptionsCustomization
    {
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
        public bool AllowRowSizing { get; set; }
        public bool AllowSort { get; set; } = true;
        public DefaultBoolean AllowSortAnimation { get; set; }
        public bool AllowChangeColumnParent2 { get; set; }
    }
    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
        public bool ShowDateTimeGroupIntervalItems { get; set; } = true;
        public bool ShowGroupSortSummaryItems { get; set; } = true;
        public bool ShowAutoFilterRowItem { get; set; } = true;
    }
    public class GridOptionsFilter
    {
        public bool AllowFilterEditor { get; set; } = true;
        public bool AllowColumnMRUFilterList { get; set; } = true;
        public bool AllowMRUFilterList { get; set; } = true;
        public DefaultBoolean ShowAllTableValuesInFilterPopup2 { get; set; }
    }
    public class GridOptionsPrint
    {
        public bool AutoWidth { get; set; } = true;
        public bool PrintFooter { get; set; } = true;
        public bool PrintHeader { get; set; } = true;
        public bool EnableAppearanceEvenRow { get; set; }
    }
    public class GridOptionsDetail { public bool EnableMasterViewMode { get; set; } = true; public bool ShowDetailTabs { get; set; } = true; }
    public class GridOptionsFind { public bool ClearFindOnClose { get; set; } = true; public bool AlwaysVisible { get; set; } public bool ShowFindButton { get; set; } = true; public bool ShowCloseButton { get; set; } = true; }
    public class GridOptionsNavigation { public bool AutoFocusNewRow { get; set; } public bool EnterMoveNextColumn { get; set; } public bool AutoMoveRowFocus { get; set; } = true; }

    public class GridViewAppearances
    {
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
        public AppearanceObject GroupPanel { get; } = new AppearanceObject();
        public AppearanceObject GroupRow { get; } = new AppearanceObject();
        public AppearanceObject GroupFooter { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject ViewCaption { get; } = new AppearanceObject();
    }
    #endregion

    #region event args
    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);
    public class RowCellClickEventArgs : MouseEventArgs
    {
        public RowCellClickEventArgs(MouseEventArgs e, int rowHandle, GridColumn column, object cellValue) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { RowHandle = rowHandle; Column = column; CellValue = cellValue; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object CellValue { get; }
        public bool Handled { get; set; }
    }
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);
    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, object cellValue, AppearanceObject appearance) { RowHandle = rowHandle; Column = column; CellValue = cellValue; Appearance = appearance; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object CellValue { get; }
        public AppearanceObject Appearance { get; }
    }
    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);
    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance) { RowHandle = rowHandle; Appearance = appearance; }
        public int RowHandle { get; }
        public AppearanceObject Appearance { get; }
        public bool HighPriority { get; set; }
    }
    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);
    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem item) { RowHandle = rowHandle; Column = column; RepositoryItem = item; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public RepositoryItem RepositoryItem { get; set; }
    }
    public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);
    public class ColumnHeaderCustomDrawEventArgs : EventArgs
    {
        public GridColumn Column { get; internal set; }
        public Graphics Graphics { get; internal set; }
        public GraphicsCache Cache { get; internal set; }
        public Rectangle Bounds { get; internal set; }
        public bool Handled { get; set; }
        public HeaderObjectInfoArgs Info { get; internal set; }
        public HeaderObjectPainter Painter { get; internal set; }
        public AppearanceObject Appearance { get; internal set; }
    }
    public class HeaderObjectInfoArgs
    {
        public List<object> InnerElements { get; } = new List<object>();
        public string Caption { get; set; }
        public Rectangle Bounds { get; set; }
    }
    /// <summary>Draws a plain column header.</summary>
    public class HeaderObjectPainter
    {
        readonly Graphics g;
        internal HeaderObjectPainter(Graphics g) { this.g = g; }
        public void DrawObject(HeaderObjectInfoArgs info)
        {
            if (g == null || info == null) return;
            g.FillRectangle(SystemBrushes.Control, info.Bounds);
            g.DrawRectangle(SystemPens.ControlDark, info.Bounds.X, info.Bounds.Y, info.Bounds.Width - 1, info.Bounds.Height - 1);
            // the caption is one of the header's inner elements: cleared, the header is drawn without it
            if (info.InnerElements.Count > 0 && !string.IsNullOrEmpty(info.Caption)) TextRenderer.DrawText(g, info.Caption, Control.DefaultFont, info.Bounds, SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
        }
    }
    public delegate void FooterCellCustomDrawEventHandler(object sender, FooterCellCustomDrawEventArgs e);
    public class FooterCellCustomDrawEventArgs : EventArgs
    {
        public GridColumn Column { get; internal set; }
        public int RowHandle { get; internal set; }
        public Graphics Graphics { get; internal set; }
        public GraphicsCache Cache { get { return new GraphicsCache(Graphics); } }
        public Rectangle Bounds { get; internal set; }
        public AppearanceObject Appearance { get; internal set; }
        public GridSummaryItem Summary { get; internal set; }
        public string DisplayText { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);
    public class PopupMenuShowingEventArgs : EventArgs
    {
        public GridHitInfo HitInfo { get; internal set; }
        public DevExpress.Utils.Menu.DXPopupMenu Menu { get; set; }
        public Point Point { get; internal set; }
        public bool Allow { get; set; } = true;
    }
    #endregion

    /// <summary>The table view: shows the rows in a DataGridView (see the file's head).</summary>
    public class GridView : ColumnView
    {
        GridViewHost host;
        int lastFocused = GridControl.InvalidRowHandle;
        GridColumn lastFocusedColumn;
        public GridView()
        {
            OptionsBehavior.Changed = () => host?.ApplyOptions();
            OptionsView.Changed = () => host?.ApplyOptions();
            OptionsSelection.Changed = () => host?.ApplyOptions();
            GroupSummary = new GridGroupSummaryItemCollection();
        }
        public GridView(GridControl grid) : this() { GridControl = grid; }
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();
        public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
        public GridOptionsFind OptionsFind { get; } = new GridOptionsFind();
        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public GridViewAppearances AppearancePrint { get; } = new GridViewAppearances();
        public GridGroupSummaryItemCollection GroupSummary { get; }
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public int RowHeight { get; set; } = -1;
        public int ColumnPanelRowHeight { get; set; } = -1;
        public string NewItemRowText { get; set; }
        public string GroupFormat { get; set; }
        public string ViewCaption { get; set; }
        public Rectangle CustomizationFormBounds { get; set; }
        /// <summary>
        /// The setter does nothing. In DevExpress, setting GroupCount groups the view by that many
        /// of its sorted columns.
        /// </summary>
        public int GroupCount { get { return Columns.Count(c => c.GroupIndex >= 0); } set { } }
        public int TopRowIndex { get { return host != null ? host.Grid.FirstDisplayedScrollingRowIndex : 0; } set { if (host != null && value >= 0 && value < host.Grid.RowCount) host.Grid.FirstDisplayedScrollingRowIndex = value; } }
        public int SelectedRowsCount { get { return GetSelectedRows().Length; } }
        public bool IsEditing { get { return host != null && host.Grid.IsCurrentCellInEditMode; } }
        public bool Editable { get { return OptionsBehavior.Editable && !OptionsBehavior.ReadOnly; } }
        /// <summary>
        /// Always null here, even while a cell is being edited. DevExpress gives the editor open in
        /// the focused cell.
        /// </summary>
        public BaseEdit ActiveEditor { get { return null; } }
        /// <summary>
        /// Gives the editing control's text as a string. DevExpress gives the active editor's edit
        /// value, typed as that editor keeps it.
        /// </summary>
        public object EditingValue { get { return host != null && host.Grid.IsCurrentCellInEditMode ? host.Grid.EditingControl?.Text : null; } }
        protected override bool AutoPopulate { get { return OptionsBehavior.AutoPopulateColumns; } }

        #region events
        public event RowCellClickEventHandler RowCellClick;
        public event RowClickEventHandler RowClick;
        public event RowCellStyleEventHandler RowCellStyle;
        public event RowStyleEventHandler RowStyle;
        public event CustomRowCellEditEventHandler CustomRowCellEdit;
        public event CustomRowCellEditEventHandler CustomRowCellEditForEditing;
        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;
        public event FooterCellCustomDrawEventHandler CustomDrawFooterCell;
        /// <summary>
        /// The view never raises this event, since no row footers are drawn. DevExpress raises it
        /// for group and row footer cells.
        /// </summary>
        public event FooterCellCustomDrawEventHandler CustomDrawRowFooterCell;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event EventHandler DoubleClick;
        public event EventHandler Click;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseMove;
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;
        public event KeyPressEventHandler KeyPress;
        public event EventHandler GotFocus;
        public event EventHandler LostFocus;
        internal void RaiseRowCellClick(RowCellClickEventArgs e) { RowCellClick?.Invoke(this, e); }
        internal void RaiseRowClick(RowClickEventArgs e) { RowClick?.Invoke(this, e); }
        internal void RaiseDoubleClick(EventArgs e) { DoubleClick?.Invoke(this, e); }
        internal void RaiseClick(EventArgs e) { Click?.Invoke(this, e); }
        internal void RaiseMouseDown(MouseEventArgs e) { MouseDown?.Invoke(this, e); }
        internal void RaiseMouseUp(MouseEventArgs e) { MouseUp?.Invoke(this, e); }
        internal void RaiseMouseMove(MouseEventArgs e) { MouseMove?.Invoke(this, e); }
        internal void RaiseKeyDown(KeyEventArgs e) { KeyDown?.Invoke(this, e); }
        internal void RaiseKeyUp(KeyEventArgs e) { KeyUp?.Invoke(this, e); }
        internal void RaiseKeyPress(KeyPressEventArgs e) { KeyPress?.Invoke(this, e); }
        internal void RaiseGotFocus() { GotFocus?.Invoke(this, EventArgs.Empty); }
        internal void RaiseLostFocus() { LostFocus?.Invoke(this, EventArgs.Empty); }
        internal bool HasCellStyle { get { return RowCellStyle != null || RowStyle != null; } }
        internal void RaiseRowStyle(RowStyleEventArgs e) { RowStyle?.Invoke(this, e); }
        internal void RaiseRowCellStyle(RowCellStyleEventArgs e) { RowCellStyle?.Invoke(this, e); }
        internal bool RaiseHeaderDraw(ColumnHeaderCustomDrawEventArgs e) { CustomDrawColumnHeader?.Invoke(this, e); return e.Handled; }
        internal void RaiseFooterDraw(FooterCellCustomDrawEventArgs e) { CustomDrawFooterCell?.Invoke(this, e); }
        internal bool RaisePopupMenuShowing(PopupMenuShowingEventArgs e) { PopupMenuShowing?.Invoke(this, e); return e.Allow; }
        /// <summary>The editor settings of a cell (the column's, or what CustomRowCellEdit gives).</summary>
        internal RepositoryItem GetCellEdit(int rowHandle, GridColumn column)
        {
            if (CustomRowCellEdit == null && CustomRowCellEditForEditing == null) return column.ColumnEdit;
            var e = new CustomRowCellEditEventArgs(rowHandle, column, column.ColumnEdit);
            CustomRowCellEdit?.Invoke(this, e);
            CustomRowCellEditForEditing?.Invoke(this, e);
            return e.RepositoryItem;
        }
        #endregion

        protected override void OnGridControlChanged()
        {
            if (GridControl != null && host == null) host = new GridViewHost(this, GridControl);
            base.OnGridControlChanged();
        }
        protected override void OnRowsRebuilt(object focusedRow) { host?.RowsChanged(focusedRow); }
        protected override void OnValuesChanged()
        {
            if (host != null && host.Grid.Columns.Count > 0 && host.Grid.RowCount - (host.Grid.AllowUserToAddRows ? 1 : 0) != RowCount)
            {
                // rows added to the list without a notice: shown once the current edit is over
                var h = host;
                Action rebuild = () => { if (h.Grid.RowCount - (h.Grid.AllowUserToAddRows ? 1 : 0) != RowCount) h.RowsChanged(GetFocusedRow()); };
                if (h.Grid.IsHandleCreated) h.Grid.BeginInvoke(rebuild); else rebuild();
                return;
            }
            host?.Grid.Invalidate(); host?.UpdateFooter();
        }
        protected override void OnColumnsChanged() { host?.ColumnsChanged(); }
        protected override void OnErrorsChanged() { host?.ShowErrors(); }
        internal object LastPendingNew;
        internal override object PendingNewRow { get { return host?.PendingNew; } }
        internal void CheckFocusChange()
        {
            int now = FocusedRowHandle;
            if (now != lastFocused) { int prev = lastFocused; lastFocused = now; RaiseFocusedRowChanged(prev, now); }
            var col = FocusedColumn;
            if (col != lastFocusedColumn) { var prev = lastFocusedColumn; lastFocusedColumn = col; RaiseFocusedColumnChanged(prev, col); }
        }
        /// <summary>The focused row (InvalidRowHandle when there are no rows; NewItemRowHandle on the new-row line).</summary>
        public override int FocusedRowHandle
        {
            get
            {
                if (host == null) return base.FocusedRowHandle;
                return host.FocusedHandle;
            }
            set { host?.Focus(value); CheckFocusChange(); }
        }
        public override GridColumn FocusedColumn
        {
            get { return host?.FocusedColumn; }
            set { host?.FocusColumn(value); CheckFocusChange(); }
        }
        public int[] GetSelectedRows() { return host == null ? (IsValidRowHandle(FocusedRowHandle) ? new[] { FocusedRowHandle } : new int[0]) : host.SelectedHandles(); }
        public bool IsRowSelected(int rowHandle) { return GetSelectedRows().Contains(rowHandle); }
        public void SelectRow(int rowHandle) { host?.Select(rowHandle, true); RaiseSelectionChanged(); }
        public void UnselectRow(int rowHandle) { host?.Select(rowHandle, false); RaiseSelectionChanged(); }
        public void SelectRows(int start, int end) { for (int h = Math.Min(start, end); h <= Math.Max(start, end); h++) host?.Select(h, true); RaiseSelectionChanged(); }
        public void SelectAll() { host?.Grid.SelectAll(); RaiseSelectionChanged(); }
        public void ClearSelection() { host?.Grid.ClearSelection(); RaiseSelectionChanged(); }
        public void MoveFirst() { FocusedRowHandle = 0; }
        public void MoveLast() { FocusedRowHandle = RowCount - 1; }
        public void MoveNext() { if (FocusedRowHandle < RowCount - 1) FocusedRowHandle = FocusedRowHandle + 1; }
        public void MovePrev() { if (FocusedRowHandle > 0) FocusedRowHandle = FocusedRowHandle - 1; }
        /// <summary>
        /// Also moves focus to the row. DevExpress's MakeRowVisible only scrolls the row into view
        /// and leaves focus where it is.
        /// </summary>
        public void MakeRowVisible(int rowHandle) { host?.Focus(rowHandle); }
        public void MakeRowVisible(int rowHandle, bool invalidate) { MakeRowVisible(rowHandle); }
        /// <summary>
        /// These group methods do nothing here, as no group rows exist. DevExpress expands and
        /// collapses its group rows.
        /// </summary>
        public void ExpandAllGroups() { }
        public void CollapseAllGroups() { }
        public void ExpandGroupRow(int rowHandle) { }
        public void BestFitColumns() { host?.Grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells); }
        public void InvalidateRow(int rowHandle) { host?.Grid.Invalidate(); }
        public void InvalidateRowCell(int rowHandle, GridColumn column) { host?.Grid.Invalidate(); }
        public void CopyToClipboard() { if (host != null && host.Grid.GetCellCount(DataGridViewElementStates.Selected) > 0) Clipboard.SetDataObject(host.Grid.GetClipboardContent()); }
        /// <summary>
        /// Does nothing in this stub. DevExpress opens the column customization form.
        /// </summary>
        public void ShowCustomization() { }
        public void HideCustomization() { }
        public void ClearGrouping() { foreach (var c in Columns) c.GroupIndex = -1; }
        /// <summary>
        /// Does nothing in this stub. DevExpress filters the rows by the text, as its find panel
        /// does.
        /// </summary>
        public void ApplyFindFilter(string text) { }
        /// <summary>
        /// Does nothing in this stub. DevExpress moves focus back to the row that failed
        /// validation.
        /// </summary>
        public void FocusInvalidRow() { }
        /// <summary>Removes a row from the data source.</summary>
        public void DeleteRow(int rowHandle)
        {
            var row = GetRow(rowHandle);
            if (row == null || DataSourceList == null) return;
            if (row is System.Data.DataRowView drv) drv.Delete();
            else DataSourceList.Remove(row);
            if (!(DataSourceList is IBindingList)) RefreshData();
        }
        public void DeleteSelectedRows() { foreach (var h in GetSelectedRows().OrderByDescending(h => h)) DeleteRow(h); }
        /// <summary>Adds a new row to the data source and focuses it (InitNewRow is raised).</summary>
        public void AddNewRow()
        {
            var list = DataSourceList;
            if (list == null) return;
            object row = null;
            if (list is IBindingList bl && bl.AllowNew) row = bl.AddNew();
            else
            {
                var type = list.GetType().GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>))?.GetGenericArguments()[0];
                if (type != null) { row = Activator.CreateInstance(type); list.Add(row); RefreshData(); }
            }
            if (row is IEditableObject eo && list is System.Data.DataView) eo.EndEdit();
            if (!(list is IBindingList)) RefreshData();
            int h = GetRowHandle(list.IndexOf(row));
            FocusedRowHandle = h;
            MarkRowDirty(h);
            RaiseInitNewRow(h);
        }
        public override bool PostEditor() { return host == null || host.RaisingEditEvents || host.Grid.EndEdit(); }
        public override void ShowEditor() { host?.Grid.BeginEdit(true); }
        public override void HideEditor() { host?.Grid.CancelEdit(); }
        public override bool UpdateCurrentRow() { PostEditor(); return (host == null || host.ValidateAndCommitNew()) && base.UpdateCurrentRow(); }
        /// <summary>What is under a point of the grid control.</summary>
        public GridHitInfo CalcHitInfo(Point pt) { return host == null ? new GridHitInfo() : host.HitInfo(pt); }
        public GridHitInfo CalcHitInfo(int x, int y) { return CalcHitInfo(new Point(x, y)); }
        internal object SummaryValueFor(GridSummaryItem item, GridColumn column) { return ComputeSummary(item, column); }
        /// <summary>The handle of a row of the data source (InvalidRowHandle when it is not shown).</summary>
        public int FindRow(object row) { return DataSourceList == null ? GridControl.InvalidRowHandle : GetRowHandle(DataSourceList.IndexOf(row)); }
        public int FooterPanelHeight { get; set; } = 22;
        /// <summary>
        /// These give 0 and InvalidRowHandle for any handle, since there are no group rows to have
        /// children.
        /// </summary>
        public int GetChildRowCount(int groupRowHandle) { return 0; }
        public int GetChildRowHandle(int groupRowHandle, int index) { return GridControl.InvalidRowHandle; }
        public void UpdateTotalSummary() { UpdateSummaries(); host?.UpdateFooter(); }
        /// <summary>Sizes of the column panel (the grid's width and the columns' total width).</summary>
        public object GetViewInfo()
        {
            var info = new GridViewInfo();
            if (host != null)
            {
                info.ViewRects.ColumnPanelWidth = host.Grid.ClientSize.Width - (host.Grid.RowHeadersVisible ? host.Grid.RowHeadersWidth : 0);
                info.ViewRects.ColumnTotalWidth = host.Grid.Columns.Cast<DataGridViewColumn>().Sum(c => c.Width);
            }
            return info;
        }
    }

    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);
    public class RowClickEventArgs : MouseEventArgs
    {
        public RowClickEventArgs(MouseEventArgs e, int rowHandle) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { RowHandle = rowHandle; }
        public int RowHandle { get; }
        public bool Handled { get; set; }
    }

    /// <summary>The DataGridView behind a GridView, with a footer for the summaries.</summary>
    internal class GridViewHost
    {
        readonly GridView view;
        readonly GridControl control;
        public readonly DataGridView Grid;
        readonly Panel footer;
        List<GridColumn> shown = new List<GridColumn>();
        bool rebuilding;
        public object PendingNew;
        int pendingNewIndex = -1, pendingRowIndex = -1;
        public GridViewHost(GridView view, GridControl control)
        {
            this.view = view; this.control = control;
            Grid = new DoubleBufferedGrid
            {
                Dock = DockStyle.Fill, VirtualMode = true, AutoGenerateColumns = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, RowHeadersWidth = 24,
                BackgroundColor = SystemColors.Window, BorderStyle = BorderStyle.None, EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2,
                ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize,
            };
            footer = new Panel { Dock = DockStyle.Bottom, Height = 22, Visible = false };
            footer.Paint += PaintFooter;
            control.Controls.Add(Grid);
            control.Controls.Add(footer);
            Grid.BringToFront();
            Grid.CellValueNeeded += CellValueNeeded;
            Grid.CellValuePushed += CellValuePushed;
            Grid.CellFormatting += CellFormatting;
            Grid.CellPainting += CellPainting;
            // a single-selection view's focused row is its selected row when FocusedRowChanged is raised (Mono's grid selects a clicked row after making its cell current)
            Grid.CurrentCellChanged += (s, e) =>
            {
                if (rebuilding) return;
                var row = Grid.CurrentCell?.OwningRow;
                if (row != null) { focused = HandleOfRow(row.Index); if (!Grid.MultiSelect && !row.Selected) { Grid.ClearSelection(); row.Selected = true; } }
                view.CheckFocusChange();
            };
            Grid.VisibleChanged += (s, e) => { if (Grid.Visible && Grid.IsHandleCreated) Grid.BeginInvoke((Action)ApplyFocus); };
            Grid.HandleCreated += (s, e) => Grid.BeginInvoke((Action)ApplyFocus);
            Grid.SelectionChanged += (s, e) => { if (!rebuilding) view.RaiseSelectionChanged(); };
            Grid.CellBeginEdit += (s, e) =>
            {
                if (!view.RaiseShowingEditor()) { e.Cancel = true; return; }
                // a lookup cell's editor offers the lookup's rows by their display text (CellValuePushed maps the picked item back to its row's key)
                if (Grid[e.ColumnIndex, e.RowIndex] is DataGridViewComboBoxCell cc && view.GetCellEdit(HandleOfRow(e.RowIndex), shown[e.ColumnIndex]) is RepositoryItemLookUpEditBase lu)
                {
                    cc.Items.Clear();
                    foreach (var row in lu.GetRows()) cc.Items.Add(lu.GetRowDisplayText(row));
                }
            };
            Grid.FontChanged += (s, e) => ApplyOptions();
            Grid.CellEndEdit += (s, e) => view.RaiseHiddenEditor();
            Grid.EditingControlShowing += (s, e) => view.RaiseShownEditor();
            Grid.CurrentCellDirtyStateChanged += (s, e) => { if (Grid.CurrentCell is DataGridViewCheckBoxCell && Grid.IsCurrentCellDirty) Grid.CommitEdit(DataGridViewDataErrorContexts.Commit); };
            // a check box ticked with the mouse or the space bar is posted at once (Mono's grid posts it only when the cell is left)
            Grid.CellMouseUp += (s, e) => { if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && Grid.CurrentCell is DataGridViewCheckBoxCell) Grid.BeginInvoke((Action)(() => Grid.EndEdit())); };
            Grid.KeyUp += (s, e) => { if (e.KeyCode == Keys.Space && Grid.CurrentCell is DataGridViewCheckBoxCell) Grid.EndEdit(); };
            // EditorShowMode.MouseUp: the first click into a cell opens its editor (the DataGridView opens it on a second click only)
            Grid.CellMouseUp += (s, e) =>
            {
                var cell = Grid.CurrentCell;
                if (e.Button == MouseButtons.Left && view.OptionsBehavior.EditorShowMode == EditorShowMode.MouseUp && cell != null && cell.RowIndex == e.RowIndex && cell.ColumnIndex == e.ColumnIndex
                    && !(cell is DataGridViewCheckBoxCell) && !Grid.IsCurrentCellInEditMode) Grid.BeginEdit(true);
            };
            Grid.RowValidating += (s, e) =>
            {
                if (rebuilding) return;
                int h = HandleOfRow(e.RowIndex);
                if (h == GridControl.NewItemRowHandle) { if (PendingNew != null && view.IsRowDirty(h)) { if (view.ValidateRowCore(h)) newRowValid = true; else e.Cancel = true; } return; }
                if (!view.ValidateRowCore(h)) e.Cancel = true;
            };
            Grid.RowValidated += (s, e) => { if (!rebuilding && HandleOfRow(e.RowIndex) == GridControl.NewItemRowHandle) CommitNew(); };
            // Mono's grid leaves a row without RowValidating: the row typed on the new-row line is validated and added after it, a changed row validated
            Grid.RowLeave += (s, e) =>
            {
                if (rebuilding) return;
                int h = HandleOfRow(e.RowIndex);
                if (h == GridControl.NewItemRowHandle && PendingNew != null) Grid.BeginInvoke((Action)(() => ValidateAndCommitNew()));
                else if (h >= 0 && view.IsRowDirty(h)) Grid.BeginInvoke((Action)(() => view.ValidateRowCore(h)));
            };
            Grid.NewRowNeeded += (s, e) => CreatePendingNew();
            Grid.CancelRowEdit += (s, e) => { PendingNew = null; };
            Grid.DataError += (s, e) => { e.ThrowException = false; };
            Grid.CellMouseClick += (s, e) =>
            {
                int h = e.RowIndex >= 0 ? HandleOfRow(e.RowIndex) : GridControl.InvalidRowHandle;
                var col = e.ColumnIndex >= 0 && e.ColumnIndex < shown.Count ? shown[e.ColumnIndex] : null;
                var me = new MouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
                if (e.RowIndex >= 0)
                {
                    view.RaiseRowClick(new RowClickEventArgs(me, h));
                    if (col != null) view.RaiseRowCellClick(new RowCellClickEventArgs(me, h, col, view.GetRowCellValue(h, col)));
                }
                else if (e.RowIndex == -1 && col != null && e.Button == MouseButtons.Left && view.OptionsCustomization.AllowSort && col.OptionsColumn.AllowSort != DefaultBoolean.False && col.SortMode != DevExpress.XtraGrid.ColumnSortMode.Default || (e.RowIndex == -1 && col != null && e.Button == MouseButtons.Left && view.OptionsCustomization.AllowSort && col.OptionsColumn.AllowSort != DefaultBoolean.False))
                {
                    var order = col.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
                    if ((Control.ModifierKeys & Keys.Shift) == 0) foreach (var c in view.Columns) if (c != col && c.GroupIndex < 0) { c.SortIndex = -1; if (c.SortOrder != ColumnSortOrder.None) c.SortOrder = ColumnSortOrder.None; }
                    col.SortOrder = order;
                }
            };
            Grid.DoubleClick += (s, e) => { view.RaiseDoubleClick(e); control.OnDoubleClick(e); };
            Grid.Click += (s, e) => { view.RaiseClick(e); control.OnClick(e); };
            Grid.MouseDown += (s, e) =>
            {
                var ht = Grid.HitTest(e.X, e.Y);
                if (e.Button == MouseButtons.Right && ht.RowIndex >= 0 && ht.RowIndex < Grid.RowCount && !Grid.Rows[ht.RowIndex].Selected)
                {
                    Grid.ClearSelection();
                    if (ht.ColumnIndex >= 0) SetCurrentCell(ht.ColumnIndex, ht.RowIndex);
                }
                view.RaiseMouseDown(e); control.OnMouseDown(e);
            };
            Grid.MouseUp += (s, e) => { view.RaiseMouseUp(e); control.OnMouseUp(e); };
            Grid.MouseMove += (s, e) =>
            {
                view.RaiseMouseMove(e); control.OnMouseMove(e);
                control.ToolTipController?.ShowFor(control, control.PointToClient(Grid.PointToScreen(e.Location)));
            };
            Grid.KeyDown += (s, e) =>
            {
                view.RaiseKeyDown(e);
                if (!e.Handled) control.OnKeyDown(e);
                if (!e.Handled && e.KeyCode == Keys.Delete && e.Control && view.OptionsBehavior.AllowDeleteRows == DefaultBoolean.True && view.Editable) { view.DeleteSelectedRows(); e.Handled = true; }
            };
            Grid.KeyUp += (s, e) => view.RaiseKeyUp(e);
            Grid.KeyPress += (s, e) => { view.RaiseKeyPress(e); if (!e.Handled) control.OnKeyPress(e); };
            Grid.GotFocus += (s, e) => view.RaiseGotFocus();
            Grid.LostFocus += (s, e) => view.RaiseLostFocus();
            Grid.ColumnWidthChanged += (s, e) => { if (!rebuilding && e.Column.Index < shown.Count) { shown[e.Column.Index].SetWidthFromGrid(e.Column.Width); } footer.Invalidate(); };
            Grid.Scroll += (s, e) => footer.Invalidate();
            ColumnsChanged();
            ApplyOptions();
        }
        class DoubleBufferedGrid : DataGridView
        {
            public DoubleBufferedGrid() { DoubleBuffered = true; HorizontalScrollBar.Scroll += (s, e) => { ShowColumnsAt(e.NewValue); OnScroll(e); }; }
            protected override void OnResize(EventArgs e) { base.OnResize(e); FitFilledColumns(); }
            protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e) { base.OnColumnWidthChanged(e); FitFilledColumns(); }
            static readonly FieldInfo FirstColumnShown = typeof(DataGridView).GetField("first_col_index", BindingFlags.NonPublic | BindingFlags.Instance);
            /// <summary>The width of the columns scrolled out of sight on the left (Mono's grid scrolls sideways by whole columns).</summary>
            public int ScrolledWidth { get { return Columns.Cast<DataGridViewColumn>().Take((int?)FirstColumnShown?.GetValue(this) ?? 0).Sum(c => c.Width); } }
            /// <summary>Scrolled sideways, the columns from the one at the scroll offset are shown, and at the end of the scroll the last
            /// columns whole: Mono's grid stopped once it had passed as many columns as did not fit at the start (it counts the columns
            /// that fit from the first one shown), and the wider columns at the right end were never reached.</summary>
            void ShowColumnsAt(int offset)
            {
                if (FirstColumnShown == null) return;
                var widths = Columns.Cast<DataGridViewColumn>().Select(c => c.Width).ToList();
                int room = ClientSize.Width - (VerticalScrollBar.Visible ? VerticalScrollBar.Width : 0) - (RowHeadersVisible ? RowHeadersWidth : 0);
                int first = 0, left = 0, rest = widths.Sum();
                if (offset >= rest - room) for (; first < widths.Count - 1 && rest > room; first++) rest -= widths[first];
                else for (; first < widths.Count - 1 && left + widths[first] <= offset; first++) left += widths[first];
                FirstColumnShown.SetValue(this, first);
                Invalidate();
            }
            /// <summary>Columns fitted to the width end within it: Mono's fill rounds each column's share, their sum passed the width by
            /// a pixel or two, and a cell of the last column made current scrolled the grid sideways, the first column out of sight with
            /// no scroll bar to bring it back. The last column gives back the pixels over.</summary>
            void FitFilledColumns()
            {
                var visible = Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).ToList();
                var last = visible.LastOrDefault();
                if (AutoSizeColumnsMode != DataGridViewAutoSizeColumnsMode.Fill || last == null) return;
                int room = ClientSize.Width - (VerticalScrollBar.Visible ? VerticalScrollBar.Width : 0) - (RowHeadersVisible ? RowHeadersWidth : 0);
                int over = visible.Sum(c => c.Width) - room;
                if (over > 0 && last.Width - over >= last.MinimumWidth) last.Width -= over;
            }
        }


        bool NewRowAllowed
        {
            get
            {
                return view.OptionsView.NewItemRowPosition != NewItemRowPosition.None && view.Editable && view.OptionsBehavior.AllowAddRows != DefaultBoolean.False && view.DataSourceList != null && !view.DataSourceList.IsFixedSize && !view.DataSourceList.IsReadOnly;
            }
        }
        public void ApplyOptions()
        {
            Grid.ReadOnly = !view.Editable;
            Grid.MultiSelect = view.OptionsSelection.MultiSelect;
            Grid.RowHeadersVisible = view.OptionsView.ShowIndicator;
            Grid.ColumnHeadersVisible = view.OptionsView.ShowColumnHeaders;
            Grid.AutoSizeColumnsMode = view.OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            // columns fitted to the width scroll only up and down (Mono's fill left a horizontal scroll bar taking a row's room)
            var bars = view.OptionsView.ColumnAutoWidth ? ScrollBars.Vertical : ScrollBars.Both;
            if (Grid.ScrollBars != bars) Grid.ScrollBars = bars;
            Grid.AutoSizeRowsMode = view.OptionsView.RowAutoHeight ? DataGridViewAutoSizeRowsMode.AllCells : DataGridViewAutoSizeRowsMode.None;
            Grid.DefaultCellStyle.WrapMode = view.OptionsView.RowAutoHeight ? DataGridViewTriState.True : DataGridViewTriState.False;
            // a row is as high as its text needs, or the view's row height when higher (Mono's default row is 9 px over the font)
            Grid.RowTemplate.Height = Math.Max(view.RowHeight, Grid.Font.Height + 6);
            // the header is as high as its captions' lines (Mono's auto size leaves a one-line header 10 px over the font)
            int lines = Grid.Columns.Cast<DataGridViewColumn>().Select(dc => (dc.HeaderText ?? string.Empty).Split('\n').Length).DefaultIfEmpty(1).Max();
            Grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            Grid.ColumnHeadersHeight = lines * (Grid.ColumnHeadersDefaultCellStyle.Font ?? Grid.Font).Height + (lines > 1 ? 8 : 6);
            bool allowNew = NewRowAllowed;
            if (Grid.AllowUserToAddRows != allowNew) { rebuilding = true; Grid.AllowUserToAddRows = allowNew; rebuilding = false; }
            footer.Visible = view.OptionsView.ShowFooter;
        }
        /// <summary>Builds the DataGridView columns from the view's visible columns.</summary>
        public void ColumnsChanged()
        {
            rebuilding = true;
            try
            {
                shown = view.VisibleColumns;
                Grid.Columns.Clear();
                foreach (var c in shown)
                {
                    DataGridViewColumn dc;
                    var edit = c.ColumnEdit;
                    var pd = view.DataSourceList == null ? null : RowValues.GetProperties(view.DataSourceList).Find(c.FieldName, true);
                    bool isBool = edit is RepositoryItemCheckEdit || (edit == null && pd != null && (pd.PropertyType == typeof(bool) || pd.PropertyType == typeof(bool?)));
                    if (isBool) dc = new DataGridViewCheckBoxColumn { ThreeState = edit is RepositoryItemCheckEdit ce && ce.AllowGrayed };
                    else if (edit is RepositoryItemLookUpEditBase || edit is RepositoryItemComboBox)
                        dc = new DataGridViewComboBoxColumn { DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing, FlatStyle = FlatStyle.Flat, ValueType = typeof(string) };
                    else dc = new DataGridViewTextBoxColumn();
                    dc.HeaderText = !c.OptionsColumn.ShowCaption ? string.Empty : view.OptionsView.AllowHtmlDrawHeaders ? HtmlCaption.ToText(c.Caption) : c.Caption;
                    if (dc.HeaderText != null && dc.HeaderText.Contains("\n")) Grid.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    dc.Name = c.Name ?? c.FieldName;
                    dc.Width = Math.Max(c.MinWidth, c.Width);
                    dc.MinimumWidth = Math.Max(2, c.MinWidth);
                    dc.FillWeight = Math.Max(1, c.Width);
                    dc.ReadOnly = c.ReadOnly || (pd != null && pd.IsReadOnly && c.UnboundType == UnboundColumnType.Bound);
                    dc.SortMode = DataGridViewColumnSortMode.Programmatic;
                    dc.ToolTipText = c.ToolTip;
                    var h = c.AppearanceCell.TextOptions.HAlignment;
                    if (h == HorzAlignment.Far || (h == HorzAlignment.Default && pd != null && IsNumeric(pd.PropertyType))) dc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    else if (h == HorzAlignment.Center) dc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    if (c.AppearanceCell.TextOptions.WordWrap == WordWrap.Wrap) dc.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    if (c.AppearanceCell.Options.UseFont && c.AppearanceCell.Font != null) dc.DefaultCellStyle.Font = c.AppearanceCell.Font;
                    if (c.AppearanceCell.Options.UseBackColor) dc.DefaultCellStyle.BackColor = c.AppearanceCell.BackColor;
                    if (c.AppearanceCell.Options.UseForeColor) dc.DefaultCellStyle.ForeColor = c.AppearanceCell.ForeColor;
                    dc.HeaderCell.SortGlyphDirection = c.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending : c.SortOrder == ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.None;
                    Grid.Columns.Add(dc);
                }
                ApplyOptions();
                Grid.RowCount = shown.Count == 0 ? 0 : view.RowCount + (Grid.AllowUserToAddRows ? 1 : 0);
            }
            finally { rebuilding = false; }
            ApplyFocus();
            UpdateFooter();
        }
        static bool IsNumeric(Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            return t == typeof(decimal) || t == typeof(double) || t == typeof(float) || t == typeof(int) || t == typeof(long) || t == typeof(short);
        }
        /// <summary>Shows the rows again, keeping the focused row where it still is.</summary>
        public void RowsChanged(object focusedRow)
        {
            rebuilding = true;
            int focusedCol = Grid.CurrentCell?.ColumnIndex ?? 0;
            try
            {
                if (Grid.IsCurrentCellInEditMode) Grid.CancelEdit();
                PendingNew = null;
                Grid.AllowUserToAddRows = false;
                Grid.RowCount = 0;
                if (shown.Count == 0 && view.VisibleColumns.Count > 0) ColumnsChanged();
                ApplyOptions();
                if (Grid.Columns.Count > 0) Grid.RowCount = view.RowCount + (Grid.AllowUserToAddRows ? 1 : 0);
                foreach (var c in Grid.Columns.Cast<DataGridViewColumn>()) { var gc = shown[c.Index]; c.HeaderCell.SortGlyphDirection = gc.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending : gc.SortOrder == ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.None; }
                int target = -1;
                if (focusedRow != null && view.DataSourceList != null) { int i = view.DataSourceList.IndexOf(focusedRow); if (i >= 0) target = view.GetRowHandle(i); }
                if (target < 0 && view.RowCount > 0) target = Math.Max(0, Math.Min(focused, view.RowCount - 1));
                focused = target < 0 ? GridControl.InvalidRowHandle : target;
                if (target >= 0 && Grid.Columns.Count > 0)
                {
                    try
                    {
                        SetCurrentCell(Math.Min(Math.Max(0, focusedCol), Grid.Columns.Count - 1), RowOfHandle(target));
                        Grid.ClearSelection();
                        Grid.Rows[RowOfHandle(target)].Selected = true;
                    }
                    catch (InvalidOperationException) { }
                }
            }
            finally { rebuilding = false; }
            view.CheckFocusChange();
            UpdateFooter();
        }
        int NewRowIndex { get { return Grid.AllowUserToAddRows ? (view.OptionsView.NewItemRowPosition == NewItemRowPosition.Top ? Grid.RowCount - 1 : Grid.RowCount - 1) : -1; } }
        public int HandleOfRow(int rowIndex)
        {
            if (rowIndex < 0) return GridControl.InvalidRowHandle;
            if (Grid.AllowUserToAddRows && rowIndex == Grid.RowCount - 1) return GridControl.NewItemRowHandle;
            // Enter or Tab on the new-row line makes Mono's grid add a line below before the row is left: the typed line stays the new row
            if (Grid.AllowUserToAddRows && PendingNew != null && rowIndex == pendingRowIndex) return GridControl.NewItemRowHandle;
            return rowIndex < view.RowCount ? rowIndex : GridControl.InvalidRowHandle;
        }
        int RowOfHandle(int handle) { return handle == GridControl.NewItemRowHandle ? NewRowIndex : handle; }
        int focused = GridControl.InvalidRowHandle;
        /// <summary>The focused row; kept here too, as the DataGridView drops its current cell until it is shown.</summary>
        public int FocusedHandle
        {
            get
            {
                var cell = Grid.CurrentCell;
                if (cell != null) return HandleOfRow(cell.RowIndex);
                if (focused == GridControl.NewItemRowHandle && Grid.AllowUserToAddRows) return focused;
                if (focused >= view.RowCount) focused = view.RowCount - 1;
                if (focused < 0 && view.RowCount > 0) focused = 0;
                return focused < 0 ? GridControl.InvalidRowHandle : focused;
            }
        }
        void ApplyFocus()
        {
            if (focused >= view.RowCount && focused != GridControl.NewItemRowHandle) focused = view.RowCount - 1;
            int row = RowOfHandle(focused);
            if (row < 0 || row >= Grid.RowCount || Grid.Columns.Count == 0) return;
            int col = Math.Min(Math.Max(0, Grid.CurrentCell?.ColumnIndex ?? 0), Grid.Columns.Count - 1);
            bool old = rebuilding; rebuilding = true;
            try
            {
                                if (Grid.CurrentCell == null || Grid.CurrentCell.RowIndex != row) SetCurrentCell(col, row);
                                if (!Grid.MultiSelect || Grid.SelectedRows.Count == 0) { Grid.ClearSelection(); Grid.Rows[row].Selected = true; }
            }
            catch (InvalidOperationException) { }
            finally { rebuilding = old; }
        }
        public GridColumn FocusedColumn { get { var cell = Grid.CurrentCell; return cell != null && cell.ColumnIndex < shown.Count ? shown[cell.ColumnIndex] : null; } }
        public void Focus(int handle)
        {
            int row = RowOfHandle(handle);
            if (row < 0 || row >= Grid.RowCount || Grid.Columns.Count == 0) return;
            int col = Grid.CurrentCell?.ColumnIndex ?? FirstVisibleColumn();
            focused = handle;
            ApplyFocus();
        }
        int FirstVisibleColumn() { return 0; }
        public void FocusColumn(GridColumn column)
        {
            int i = shown.IndexOf(column);
            if (i < 0 || Grid.RowCount == 0) return;
            int row = Grid.CurrentCell?.RowIndex ?? 0;
            SetCurrentCell(i, row);
        }
        /// <summary>Makes a cell current. Mono's DataGridView, scrolling down to it when no whole row fits in its height,
        /// reads row -1 and throws after the cell became current; the row is then scrolled to here.</summary>
        void SetCurrentCell(int col, int row)
        {
            try { Grid.CurrentCell = Grid[col, row]; }
            catch (ArgumentOutOfRangeException) when (Grid.CurrentCellAddress.Y == row)
            {
                Grid.ClearSelection();
                if (Grid.SelectionMode == DataGridViewSelectionMode.FullRowSelect) Grid.Rows[row].Selected = true; else Grid[col, row].Selected = true;
                try { Grid.FirstDisplayedScrollingRowIndex = row; } catch (InvalidOperationException) { } catch (ArgumentOutOfRangeException) { }
            }
        }
        public void Select(int handle, bool selected) { int r = RowOfHandle(handle); if (r >= 0 && r < Grid.RowCount) Grid.Rows[r].Selected = selected; }
        public int[] SelectedHandles()
        {
            var rows = Grid.SelectedRows.Cast<DataGridViewRow>().Select(r => HandleOfRow(r.Index)).Where(h => h >= 0).Distinct().OrderBy(h => h).ToArray();
            if (rows.Length == 0 && view.IsValidRowHandle(FocusedHandle)) return new[] { FocusedHandle };
            return rows;
        }
        void CreatePendingNew()
        {
            var list = view.DataSourceList;
            if (list == null) return;
            // a binding source's AddNew puts the row into the list at once, and the list's notice rebuilt the grid under the typing
            // (Tab on the new-row line then crashed Mono's grid): its row is made as its list's row is, and added when it is committed
            var type = (list is BindingSource bs ? bs.List : list).GetType().GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>))?.GetGenericArguments()[0];
            if (list is System.Data.DataView dv) PendingNew = dv.AddNew();
            else if (type != null && type.GetConstructor(Type.EmptyTypes) != null) PendingNew = Activator.CreateInstance(type);
            else if (list is IBindingList bl && bl.AllowNew) { PendingNew = bl.AddNew(); pendingNewIndex = list.IndexOf(PendingNew); }
            view.RaiseInitNewRow(GridControl.NewItemRowHandle);
        }
        bool newRowValid;
        /// <summary>Validates the row typed on the new-row line (ValidateRow) and adds it; false when it is invalid.</summary>
        internal bool ValidateAndCommitNew()
        {
            if (PendingNew == null || !view.IsRowDirty(GridControl.NewItemRowHandle)) return true;
            if (!view.ValidateRowCore(GridControl.NewItemRowHandle)) return false;
            newRowValid = true;
            CommitNew();
            return true;
        }
        /// <summary>Adds the row typed on the new-row line to the data source.</summary>
        public void CommitNew()
        {
            var row = PendingNew;
            if (row == null || !(newRowValid || view.IsRowDirty(GridControl.NewItemRowHandle))) return;
            PendingNew = null;
            newRowValid = false;
            var list = view.DataSourceList;
            if (row is System.Data.DataRowView drv) drv.EndEdit();
            else if (pendingNewIndex < 0 || list.IndexOf(row) < 0) list.Add(row);
            else if (row is IEditableObject eo) eo.EndEdit();
            if (list is ICancelAddNew can && pendingNewIndex >= 0) can.EndNew(pendingNewIndex);
            pendingNewIndex = -1;
            if (!(list is IBindingList)) view.RefreshData();
            if (control.IsHandleCreated) control.BeginInvoke((Action)(() => { view.RefreshData(); int h = view.GetRowHandle(list.IndexOf(row)); if (h >= 0) view.FocusedRowHandle = h; }));
        }
        object CellRow(int rowIndex) { int h = HandleOfRow(rowIndex); return h == GridControl.NewItemRowHandle ? PendingNew : view.GetRow(h); }
        void CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.ColumnIndex >= shown.Count) return;
            int h = HandleOfRow(e.RowIndex);
            if (h == GridControl.InvalidRowHandle) return;
            var col = shown[e.ColumnIndex];
            object v = h == GridControl.NewItemRowHandle ? (PendingNew == null ? null : RowValues.Get(PendingNew, col.FieldName)) : view.GetRowCellValue(h, col);
            var dc = Grid.Columns[e.ColumnIndex];
            if (dc is DataGridViewCheckBoxColumn)
            {
                var edit = view.GetCellEdit(h, col) as RepositoryItemCheckEdit;
                var state = edit != null ? edit.GetStateByValue(v) : (v is bool b ? (b ? CheckState.Checked : CheckState.Unchecked) : CheckState.Indeterminate);
                e.Value = dc is DataGridViewCheckBoxColumn cbc && cbc.ThreeState ? (object)state : state == CheckState.Checked;
                return;
            }
            if (dc is DataGridViewComboBoxColumn) { e.Value = view.GetDisplayText(col, v, view.GetDataSourceRowIndex(h)); return; }
            var cellEdit = view.GetCellEdit(h, col);
            if (cellEdit != null && cellEdit != col.ColumnEdit && !(v is bool)) { e.Value = v == null || v is DBNull ? string.Empty : cellEdit.GetDisplayText(v); return; }
            e.Value = view.GetDisplayText(col, v, view.GetDataSourceRowIndex(h));
        }
        void CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.ColumnIndex >= shown.Count) return;
            int h = HandleOfRow(e.RowIndex);
            var col = shown[e.ColumnIndex];
            object value = e.Value;
            var edit = view.GetCellEdit(h, col);
            if (Grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)
            {
                CheckState state = value is CheckState cs ? cs : (value is bool b && b ? CheckState.Checked : CheckState.Unchecked);
                value = edit is RepositoryItemCheckEdit ce ? ce.GetValueByState(state) : state == CheckState.Checked;
            }
            // the item picked maps to its own row's key (rows may share a display text, e.g. several "0%" VAT rates)
            else if (edit is RepositoryItemLookUpEditBase lu) { var rows = lu.GetRows(); int i = Grid.IsCurrentCellInEditMode && Grid.EditingControl is ComboBox cb ? cb.SelectedIndex : -1; value = i >= 0 && i < rows.Count ? lu.GetKeyValue(rows[i]) : lu.GetKeyValueByDisplayText(Convert.ToString(value)); }
            else if (edit is RepositoryItemImageComboBox ic) { var item = ic.Items.Cast<ImageComboBoxItem>().FirstOrDefault(i => i.Description == Convert.ToString(value)); value = item?.Value; }
            else if (value is string s && s.Length > 0)
            {
                var pd = RowValues.Find(CellRow(e.RowIndex), col.FieldName);
                var t = pd == null ? null : (Nullable.GetUnderlyingType(pd.PropertyType) ?? pd.PropertyType);
                if (t == typeof(decimal) || t == typeof(double) || t == typeof(float))
                {
                    string norm = s.Replace(" ", "").Replace("\u00a0", "");
                    if (decimal.TryParse(norm, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out decimal d) ||
                        decimal.TryParse(norm.Replace(',', '.'), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out d)) value = d;
                }
                else if (t == typeof(DateTime) && DateTime.TryParse(s, out DateTime dt)) value = dt;
            }
            if (h == GridControl.NewItemRowHandle)
            {
                if (PendingNew == null) CreatePendingNew();
                if (PendingNew == null) return;
                pendingRowIndex = e.RowIndex;
                RowValues.Set(PendingNew, col.FieldName, value);
                view.MarkRowDirty(h);
                return;
            }
            if (edit == null || raisingEditEvents) { view.SetRowCellValue(h, col, value); return; }
            // the cell's editor raises its EditValueChanging (which may cancel) and, once the value is in, EditValueChanged and CheckedChanged
            raisingEditEvents = true;
            try
            {
                object row = view.GetRow(h);
                var args = new ChangingEventArgs(view.GetRowCellValue(h, col), value);
                edit.RaiseEditValueChanging(view, args);
                // a handler that cancels, or reloads the rows, leaves the row as it is
                if (args.Cancel || !ReferenceEquals(view.GetRow(h), row)) { Grid.InvalidateRow(e.RowIndex); return; }
                view.SetRowCellValue(h, col, args.NewValue);
                edit.RaiseEditValueChanged(view);
                (edit as RepositoryItemCheckEdit)?.RaiseCheckedChanged(view);
            }
            finally { raisingEditEvents = false; }
        }
        bool raisingEditEvents;
        /// <summary>While a cell's editor raises its events the value is already posted.</summary>
        internal bool RaisingEditEvents { get { return raisingEditEvents; } }
        void CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex >= shown.Count || !view.HasCellStyle) return;
            int h = HandleOfRow(e.RowIndex);
            var ap = new AppearanceObject { Font = e.CellStyle.Font ?? Grid.Font };
            view.RaiseRowStyle(new RowStyleEventArgs(h, ap));
            view.RaiseRowCellStyle(new RowCellStyleEventArgs(h, shown[e.ColumnIndex], view.GetRowCellValue(h, shown[e.ColumnIndex]), ap));
            if (ap.Options.UseBackColor && !ap.BackColor.IsEmpty) e.CellStyle.BackColor = ap.BackColor;
            if (ap.Options.UseForeColor && !ap.ForeColor.IsEmpty) e.CellStyle.ForeColor = ap.ForeColor;
            if (ap.Options.UseFont && ap.Font != null) e.CellStyle.Font = ap.Font;
        }
        void CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.ColumnIndex >= shown.Count) return;
            var col = shown[e.ColumnIndex];
            if (e.RowIndex == -1)
            {
                var info = new HeaderObjectInfoArgs { Caption = col.Caption, Bounds = e.CellBounds };
                info.InnerElements.Add(col);
                var he = new ColumnHeaderCustomDrawEventArgs { Column = col, Graphics = e.Graphics, Cache = new GraphicsCache(e.Graphics), Bounds = e.CellBounds, Info = info, Painter = new HeaderObjectPainter(e.Graphics), Appearance = new AppearanceObject() };
                if (view.RaiseHeaderDraw(he)) e.Handled = true;
                return;
            }
            if (!view.HasCustomDrawCell) return;
            int h = HandleOfRow(e.RowIndex);
            var ap = new AppearanceObject { Font = e.CellStyle.Font, ForeColor = e.CellStyle.ForeColor };
            ap.Options.UseFont = false; ap.Options.UseForeColor = false;
            string text = Convert.ToString(e.FormattedValue);
            var args = new RowCellCustomDrawEventArgs { RowHandle = h, Column = col, CellValue = view.GetRowCellValue(h, col), DisplayText = text, Appearance = ap, Graphics = e.Graphics, Cache = new GraphicsCache(e.Graphics), Bounds = e.CellBounds };
            args.DefaultDrawAction = () => e.Paint(e.CellBounds, DataGridViewPaintParts.All);
            view.RaiseCustomDrawCell(args);
            if (args.Handled) { e.Handled = true; return; }
            // a check box stays a check box: only a changed text is drawn in its place
            if (Grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn && args.DisplayText == text) return;
            if (args.DisplayText != text || ap.Options.UseForeColor || ap.Options.UseFont || ap.Options.UseBackColor)
            {
                bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
                e.Paint(e.CellBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border | DataGridViewPaintParts.SelectionBackground);
                if (ap.Options.UseBackColor && !selected) using (var b = new SolidBrush(ap.BackColor)) e.Graphics.FillRectangle(b, Rectangle.Inflate(e.CellBounds, -1, -1));
                var color = selected ? e.CellStyle.SelectionForeColor : (ap.Options.UseForeColor ? ap.ForeColor : e.CellStyle.ForeColor);
                var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | (e.CellStyle.Alignment == DataGridViewContentAlignment.MiddleRight ? TextFormatFlags.Right : TextFormatFlags.Left);
                TextRenderer.DrawText(e.Graphics, args.DisplayText, ap.Font ?? e.CellStyle.Font, Rectangle.Inflate(e.CellBounds, -2, 0), color, flags);
                e.Handled = true;
            }
        }
        public void ShowErrors()
        {
            int r = RowOfHandle(FocusedHandle);
            if (r < 0 || r >= Grid.RowCount) return;
            var row = Grid.Rows[r];
            row.ErrorText = string.Empty;
            foreach (DataGridViewCell c in row.Cells) c.ErrorText = string.Empty;
            foreach (var err in view.ColumnErrors)
            {
                int i = shown.IndexOf(err.Key);
                if (i >= 0) row.Cells[i].ErrorText = err.Value; else row.ErrorText = err.Value;
            }
        }
        public void UpdateFooter() { footer.Visible = view.OptionsView.ShowFooter; footer.Invalidate(); }
        void PaintFooter(object sender, PaintEventArgs e)
        {
            e.Graphics.FillRectangle(SystemBrushes.Control, footer.ClientRectangle);
            int x = (Grid.RowHeadersVisible ? Grid.RowHeadersWidth : 0) - ((DoubleBufferedGrid)Grid).ScrolledWidth;
            for (int i = 0; i < shown.Count && i < Grid.Columns.Count; i++)
            {
                int w = Grid.Columns[i].Width;
                var col = shown[i];
                if (col.Summary.Count > 0)
                {
                    var item = col.Summary[0];
                    var fe = new FooterCellCustomDrawEventArgs { Column = col, Graphics = e.Graphics, Bounds = new Rectangle(x, 0, w, footer.Height), Summary = item, DisplayText = item.GetDisplayText(item.SummaryValue), Appearance = new AppearanceObject() };
                    view.RaiseFooterDraw(fe);
                    if (!fe.Handled) TextRenderer.DrawText(e.Graphics, fe.DisplayText, footer.Font, new Rectangle(x + 2, 0, w - 4, footer.Height), SystemColors.ControlText, TextFormatFlags.Right | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                }
                x += w;
            }
        }
        public GridHitInfo HitInfo(Point pt)
        {
            var p = Grid.PointToClient(control.PointToScreen(pt));
            var ht = Grid.HitTest(p.X, p.Y);
            var info = new GridHitInfo { HitPoint = pt };
            if (ht.ColumnIndex >= 0 && ht.ColumnIndex < shown.Count) info.Column = shown[ht.ColumnIndex];
            switch (ht.Type)
            {
                case DataGridViewHitTestType.Cell: info.RowHandle = HandleOfRow(ht.RowIndex); info.HitTest = GridHitTest.RowCell; break;
                case DataGridViewHitTestType.RowHeader: info.RowHandle = HandleOfRow(ht.RowIndex); info.HitTest = GridHitTest.RowIndicator; break;
                case DataGridViewHitTestType.ColumnHeader: info.HitTest = GridHitTest.Column; break;
                case DataGridViewHitTestType.TopLeftHeader: info.HitTest = GridHitTest.ColumnPanel; break;
                // A point over the summary footer panel lies outside the DataGridView and gives
                // None here, so InFooter is never true. DevExpress reports Footer for such a
                // point.
                default: info.HitTest = Grid.ClientRectangle.Contains(p) ? GridHitTest.EmptyRow : GridHitTest.None; break;
            }
            return info;
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest { None, Row, RowCell, RowIndicator, RowDetail, Column, ColumnPanel, ColumnEdge, ColumnButton, GroupPanel, Footer, RowFooter, EmptyRow, FilterPanel, ColumnFilterButton, VScrollBar, HScrollBar }

    public class GridViewRects { public int ColumnPanelWidth { get; set; } public int ColumnTotalWidth { get; set; } }
    public class GridViewInfo { public GridViewRects ViewRects { get; } = new GridViewRects(); }

    /// <summary>What is under a point of the grid.</summary>
    public class GridHitInfo
    {
        public GridHitInfo() { RowHandle = GridControl.InvalidRowHandle; }
        public GridHitTest HitTest { get; set; }
        public int RowHandle { get; set; }
        public GridColumn Column { get; set; }
        public Point HitPoint { get; set; }
        public bool InRow { get { return HitTest == GridHitTest.Row || HitTest == GridHitTest.RowCell || HitTest == GridHitTest.RowIndicator; } }
        public bool InRowCell { get { return HitTest == GridHitTest.RowCell; } }
        public bool InDataRow { get { return InRow && RowHandle >= 0; } }
        public bool InGroupRow { get { return false; } }
        public bool InColumn { get { return HitTest == GridHitTest.Column; } }
        public bool InColumnPanel { get { return HitTest == GridHitTest.Column || HitTest == GridHitTest.ColumnPanel; } }
        public bool InFilterPanel { get { return HitTest == GridHitTest.FilterPanel; } }
        public bool InFooter { get { return HitTest == GridHitTest.Footer; } }
        public bool IsValid { get { return HitTest != GridHitTest.None; } }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }
}
