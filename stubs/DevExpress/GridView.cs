// Stands in for the DevExpress WinForms controls: grid control and views drawn over a WinForms DataGridView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Data;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>
    /// A view shown by a grid control.
    /// </summary>
    public abstract class BaseView : Component, ISupportInitialize
    {
        private GridControl gridControl;
        private int updateCount;

        public string Name { get; set; }

        public object Tag { get; set; }

        public GridControl GridControl
        {
            get { return gridControl; }
            set
            {
                if (gridControl == value)
                {
                    return;
                }
                gridControl = value;
                OnGridControlChanged();
            }
        }

        public abstract BaseEdit ActiveEditor { get; }

        public bool IsFocusedView
        {
            get { return gridControl != null && gridControl.FocusedView == this; }
        }

        protected bool IsUpdating
        {
            get { return updateCount > 0; }
        }

        internal virtual void OnGridControlChanged()
        {
        }

        public virtual void BeginInit()
        {
            updateCount++;
        }

        public virtual void EndInit()
        {
            EndUpdate();
        }

        public virtual void BeginUpdate()
        {
            updateCount++;
        }

        public virtual void EndUpdate()
        {
            if (updateCount > 0)
            {
                updateCount--;
            }
            if (updateCount == 0)
            {
                OnEndUpdate();
            }
        }

        internal virtual void OnEndUpdate()
        {
        }

        public void BeginDataUpdate()
        {
            BeginUpdate();
        }

        public void EndDataUpdate()
        {
            EndUpdate();
        }

        public virtual void Focus()
        {
            if (gridControl != null)
            {
                gridControl.FocusedView = this;
                gridControl.Focus();
            }
        }

        public virtual void RefreshData()
        {
        }

        public void Invalidate()
        {
            if (gridControl != null)
            {
                gridControl.Invalidate();
            }
        }
    }

    /// <summary>
    /// A view of rows and columns over a data source: values, focus, selection, editing and drawing.
    /// </summary>
    public abstract class ColumnView : BaseView
    {
        private readonly GridRowList rows = new GridRowList();
        private readonly Dictionary<int, AppearanceObject> rowStyles = new Dictionary<int, AppearanceObject>();
        private readonly Dictionary<Type, RepositoryItem> defaultEditors = new Dictionary<Type, RepositoryItem>();
        private object dataSource;
        private bool activeFilterEnabled = true;
        private Func<Func<string, object>, bool> filterTest;
        private int lastFocusedRowHandle = GridControl.InvalidRowHandle;
        private Control editor;
        private GridColumn editingColumn;
        private int editingRowHandle = GridControl.InvalidRowHandle;
        private bool closingEditor;
        private bool pendingRefresh;
        private bool columnsDirty = true;
        private bool populatedColumns;
        private BorderStyles borderStyle;

        protected ColumnView()
        {
            Columns = new GridColumnCollection(this);
            SortInfo = new GridColumnSortInfoCollection(this);
            ActiveFilter = new ViewFilter(this);
            OptionsView = new GridOptionsView(this);
            OptionsBehavior = new GridOptionsBehavior(this);
            OptionsCustomization = new GridOptionsCustomization(this);
            OptionsSelection = new GridOptionsSelection(this);
            OptionsFilter = new GridOptionsFilter();
            OptionsMenu = new GridOptionsMenu();
            OptionsDetail = new GridOptionsDetail();
            OptionsPrint = new GridOptionsPrint();
            Appearance = new GridViewAppearances((s, e) => Invalidate());
            rows.ListChanged += OnRowsListChanged;
            rows.SourceChanged += (s, e) => RequestRefresh();
        }

        public event RowCellCustomDrawEventHandler CustomDrawCell;

        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;

        public event CustomColumnSortEventHandler CustomColumnSort;

        public event CellValueChangedEventHandler CellValueChanged;

        public event FocusedRowChangedEventHandler FocusedRowChanged;

        public event SelectionChangedEventHandler SelectionChanged;

        private bool changingFocusedColumn;

        private bool bindingSource;
        private bool clearingSingleSelection;
        private bool selectionRaised;

        public event CancelEventHandler ShowingEditor;

        public event EventHandler ShownEditor;

        public event EventHandler HiddenEditor;

        public event EventHandler ColumnFilterChanged;

        public event RowObjectEventHandler RowUpdated;

        public event DragObjectOverEventHandler DragObjectOver;

        public event DragObjectDropEventHandler DragObjectDrop;

        public event ColumnEventHandler ColumnWidthChanged;

        public event MouseEventHandler MouseDown;

        public event MouseEventHandler MouseUp;

        public event MouseEventHandler MouseMove;

        public event EventHandler Click;

        public event EventHandler DoubleClick;

        public event KeyEventHandler KeyDown;

        public event KeyEventHandler KeyUp;

        public event KeyPressEventHandler KeyPress;

        public event EventHandler LostFocus;

        public GridColumnCollection Columns { get; private set; }

        public GridColumnSortInfoCollection SortInfo { get; private set; }

        public ViewFilter ActiveFilter { get; private set; }

        public GridOptionsView OptionsView { get; private set; }

        public GridOptionsBehavior OptionsBehavior { get; private set; }

        public GridOptionsCustomization OptionsCustomization { get; private set; }

        public GridOptionsSelection OptionsSelection { get; private set; }

        public GridOptionsFilter OptionsFilter { get; private set; }

        public GridOptionsMenu OptionsMenu { get; private set; }

        public GridOptionsDetail OptionsDetail { get; private set; }

        public GridOptionsPrint OptionsPrint { get; private set; }

        public GridViewAppearances Appearance { get; private set; }

        public object Images { get; set; }

        public Rectangle CustomizationFormBounds { get; set; }

        public bool ActiveFilterEnabled
        {
            get { return activeFilterEnabled; }
            set { activeFilterEnabled = value; OnFilterChanged(); }
        }

        public BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                if (Grid != null)
                {
                    Grid.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
                }
            }
        }

        /// <summary>
        /// The rows shown, bound to the grid control. Views bound to a grid use its data source;
        /// detail views get their own.
        /// </summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                BindSource();
            }
        }

        internal GridRowList Rows
        {
            get { return rows; }
        }

        /// <summary>
        /// The grid that shows this view; views that are not the grid's main view show nothing.
        /// </summary>
        internal DataGridView Grid
        {
            get { return GridControl != null && GridControl.MainView == this ? GridControl : null; }
        }

        public override BaseEdit ActiveEditor
        {
            get { return editor as BaseEdit; }
        }

        internal bool IsEditing
        {
            get { return editor != null; }
        }

        public int RowCount
        {
            get { return rows.Count; }
        }

        /// <summary>
        /// DataRowCount is the same count as RowCount, because this stub never builds group rows.
        /// In DevExpress, RowCount also counts group rows, and only DataRowCount leaves them out.
        /// </summary>
        public int DataRowCount
        {
            get { return rows.Count; }
        }

        public int SelectedRowsCount
        {
            get { return GetSelectedRows().Length; }
        }

        public int TopRowIndex
        {
            get { return Grid != null && Grid.RowCount > 0 ? Math.Max(0, Grid.FirstDisplayedScrollingRowIndex) : 0; }
            set
            {
                if (Grid != null && Grid.RowCount > 0)
                {
                    Grid.FirstDisplayedScrollingRowIndex = Math.Max(0, Math.Min(Grid.RowCount - 1, value));
                }
            }
        }

        public int FocusedRowHandle
        {
            get
            {
                if (Grid == null || Grid.CurrentCell == null)
                {
                    return rows.Count > 0 && Grid == null ? 0 : GridControl.InvalidRowHandle;
                }
                return Grid.CurrentCell.RowIndex;
            }
            set
            {
                if (Grid == null)
                {
                    return;
                }
                SyncColumnsIfNeeded();
                if (value < 0 || value >= Grid.RowCount)
                {
                    if (value == GridControl.InvalidRowHandle)
                    {
                        Grid.CurrentCell = null;
                    }
                    return;
                }
                int column = Grid.CurrentCell != null ? Grid.CurrentCell.ColumnIndex : FirstVisibleGridColumn();
                if (column >= 0)
                {
                    Grid.CurrentCell = Grid.Rows[value].Cells[column];
                }
            }
        }

        public GridColumn FocusedColumn
        {
            get
            {
                if (Grid == null || Grid.CurrentCell == null)
                {
                    return null;
                }
                return Grid.Columns[Grid.CurrentCell.ColumnIndex].Tag as GridColumn;
            }
            set
            {
                if (Grid == null || value == null || value.GridColumnControl == null || Grid.CurrentCell == null)
                {
                    return;
                }
                changingFocusedColumn = true;
                try
                {
                    Grid.CurrentCell = Grid.Rows[Grid.CurrentCell.RowIndex].Cells[value.GridColumnControl.Index];
                }
                finally
                {
                    changingFocusedColumn = false;
                }
            }
        }

        internal GridColumn CreateColumn()
        {
            return this is BandedGrid.BandedGridView ? new BandedGrid.BandedGridColumn() : new GridColumn();
        }

        internal int NextVisibleIndex()
        {
            int max = -1;
            foreach (GridColumn column in Columns)
            {
                if (column.Visible)
                {
                    max = Math.Max(max, column.RawVisibleIndex);
                }
            }
            return max + 1;
        }

        internal void OnColumnVisibleIndexChanged(GridColumn changed)
        {
            if (IsUpdating || !changed.Visible)
            {
                return;
            }
            // Moving a column to an index shifts the columns at and after it.
            List<GridColumn> visible = new List<GridColumn>();
            foreach (GridColumn column in Columns)
            {
                if (column.Visible && column != changed)
                {
                    visible.Add(column);
                }
            }
            visible.Sort((a, b) => a.RawVisibleIndex.CompareTo(b.RawVisibleIndex));
            int index = Math.Min(changed.RawVisibleIndex, visible.Count);
            visible.Insert(index, changed);
            for (int i = 0; i < visible.Count; i++)
            {
                visible[i].RawVisibleIndex = i;
            }
        }

        internal void OnColumnsChanged()
        {
            columnsDirty = true;
            if (!IsUpdating)
            {
                SyncColumnsIfNeeded();
            }
        }

        internal void OnColumnChanged(object sender, EventArgs e)
        {
            GridColumn column = (GridColumn)sender;
            if (!IsUpdating && Grid != null && column.GridColumnControl != null && column.Visible)
            {
                DataGridViewColumn control = column.GridColumnControl;
                control.HeaderText = column.OptionsColumn.ShowCaption ? column.Caption : string.Empty;
                if (control.Width != column.Width && !OptionsView.ColumnAutoWidth)
                {
                    control.Width = column.Width;
                }
                control.Resizable = column.OptionsColumn.AllowSize ? DataGridViewTriState.True : DataGridViewTriState.False;
                ApplyHeaderStyle(column);
                if (!ColumnsMatch())
                {
                    columnsDirty = true;
                    SyncColumnsIfNeeded();
                }
                Grid.Invalidate();
                return;
            }
            // A change to a column that stays hidden leaves the shown columns as they are.
            if (!IsUpdating && Grid != null && !columnsDirty && ColumnsMatch())
            {
                return;
            }
            columnsDirty = true;
            if (!IsUpdating)
            {
                SyncColumnsIfNeeded();
            }
        }

        internal void OnOptionsChanged()
        {
            if (!IsUpdating)
            {
                ApplyOptions();
            }
        }

        internal void OnFilterChanged()
        {
            try
            {
                filterTest = activeFilterEnabled ? FilterCriteria.Parse(ActiveFilter.NonColumnFilter) : null;
            }
            catch (FormatException)
            {
                filterTest = null;
            }
            GridControl grid = Grid as GridControl;
            if (grid != null)
            {
                grid.KeepSelection(RefreshData);
            }
            else
            {
                RefreshData();
            }
            EventHandler handler = ColumnFilterChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        internal void OnColumnSortChanged(GridColumn column)
        {
            SortInfo.SetSingle(column, column.SortOrder);
            if (!IsUpdating)
            {
                RefreshData();
            }
        }

        internal void ApplySortInfo()
        {
            foreach (GridColumn column in Columns)
            {
                column.SortIndex = -1;
            }
            for (int i = 0; i < SortInfo.Count; i++)
            {
                SortInfo[i].Column.SortIndex = i;
            }
            if (!IsUpdating)
            {
                RefreshData();
            }
        }

        internal override void OnGridControlChanged()
        {
            columnsDirty = true;
            BindSource();
        }

        internal override void OnEndUpdate()
        {
            if (pendingRefresh)
            {
                pendingRefresh = false;
                RefreshData();
            }
            columnsDirty = true;
            SyncColumnsIfNeeded();
            ApplyOptions();
            if (Grid != null)
            {
                Grid.Invalidate();
            }
        }

        /// <summary>
        /// Binds the rows to the view's data source and the grid to the rows.
        /// </summary>
        internal void BindSource()
        {
            HideEditor();
            object source = dataSource;
            string member = null;
            if (source == null && GridControl != null && GridControl.MainView == this)
            {
                source = GridControl.DataSource;
                member = GridControl.DataMember;
            }
            // A new data source resets the selection without raising SelectionChanged.
            bindingSource = true;
            try
            {
                rows.SetDataSource(source, member);
                populatedColumns = false;
                if (!IsUpdating && OptionsBehavior.AutoPopulateColumns && Columns.Count == 0 && rows.Properties.Count > 0)
                {
                    PopulateColumns();
                }
                RefreshData();
                if (Grid != null && Grid.DataSource != rows)
                {
                    columnsDirty = true;
                    Grid.AutoGenerateColumns = false;
                    Grid.DataSource = rows;
                    SyncColumnsIfNeeded();
                }
            }
            finally
            {
                bindingSource = false;
            }
        }

        /// <summary>
        /// Creates a column for each field of the rows, list fields left out.
        /// </summary>
        public void PopulateColumns()
        {
            BeginUpdate();
            try
            {
                Columns.Clear();
                int index = 0;
                foreach (PropertyDescriptor property in rows.Properties)
                {
                    if (IsListProperty(property) || !property.IsBrowsable)
                    {
                        continue;
                    }
                    GridColumn column = CreateColumn();
                    column.FieldName = property.Name;
                    column.Caption = SplitName(property.DisplayName);
                    column.Name = "col" + property.Name;
                    column.RawVisibleIndex = index++;
                    column.Visible = true;
                    Columns.Add(column);
                }
                populatedColumns = true;
            }
            finally
            {
                EndUpdate();
            }
        }

        private static string SplitName(string name)
        {
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            for (int i = 0; i < name.Length; i++)
            {
                if (i > 0 && char.IsUpper(name[i]) && !char.IsUpper(name[i - 1]))
                {
                    result.Append(' ');
                }
                result.Append(name[i]);
            }
            return result.ToString();
        }

        internal static bool IsListProperty(PropertyDescriptor property)
        {
            Type type = property.PropertyType;
            return typeof(IList).IsAssignableFrom(type) && !type.IsArray;
        }

        private void RequestRefresh()
        {
            if (IsUpdating)
            {
                pendingRefresh = true;
                return;
            }
            if (Grid != null && Grid.InvokeRequired)
            {
                Grid.BeginInvoke(new MethodInvoker(RefreshData));
                return;
            }
            RefreshData();
        }

        /// <summary>
        /// Reads the data source again: filter, sort and rows.
        /// </summary>
        public override void RefreshData()
        {
            if (IsUpdating)
            {
                pendingRefresh = true;
                return;
            }
            object focusedRow = GetRow(FocusedRowHandle);
            int focusedColumn = Grid != null && Grid.CurrentCell != null ? Grid.CurrentCell.ColumnIndex : -1;
            HideEditor();
            rows.Rebuild(BuildFilter(), BuildComparison());
            OnRowsRebuilt();
            if (Grid != null && focusedRow != null && OptionsBehavior.KeepFocusedRowOnUpdate)
            {
                int handle = rows.IndexOf(focusedRow);
                if (handle >= 0 && focusedColumn >= 0 && focusedColumn < Grid.ColumnCount)
                {
                    Grid.CurrentCell = Grid.Rows[handle].Cells[focusedColumn];
                }
            }
            CheckFocusedRowChanged();
        }

        internal virtual void OnRowsRebuilt()
        {
        }

        public void RefreshRow(int rowHandle)
        {
            rows.RaiseItemChanged(rowHandle);
            if (Grid != null && rowHandle >= 0 && rowHandle < Grid.RowCount)
            {
                Grid.InvalidateRow(rowHandle);
            }
        }

        public void InvalidateColumnHeader(GridColumn column)
        {
            if (Grid == null)
            {
                return;
            }
            if (column == null || column.GridColumnControl == null)
            {
                Grid.Invalidate();
                return;
            }
            Grid.InvalidateCell(column.GridColumnControl.Index, -1);
        }

        private Predicate<int> BuildFilter()
        {
            Func<Func<string, object>, bool> test = filterTest;
            if (test == null)
            {
                return null;
            }
            return sourceIndex =>
            {
                object row = rows.SourceItem(sourceIndex);
                return test(field => GetFieldValue(row, field));
            };
        }

        private Comparison<int> BuildComparison()
        {
            List<GridColumnSortInfo> sorts = new List<GridColumnSortInfo>();
            for (int i = 0; i < SortInfo.Count; i++)
            {
                if (SortInfo[i].SortOrder != ColumnSortOrder.None)
                {
                    sorts.Add(SortInfo[i]);
                }
            }
            if (sorts.Count == 0)
            {
                return null;
            }
            return (a, b) =>
            {
                foreach (GridColumnSortInfo sort in sorts)
                {
                    object valueA = GetFieldValue(rows.SourceItem(a), sort.Column.FieldName);
                    object valueB = GetFieldValue(rows.SourceItem(b), sort.Column.FieldName);
                    int result;
                    CustomColumnSortEventHandler handler = CustomColumnSort;
                    CustomColumnSortEventArgs args = null;
                    if (sort.Column.SortMode == ColumnSortMode.Custom && handler != null)
                    {
                        args = new CustomColumnSortEventArgs(sort.Column, valueA, valueB, a, b, sort.SortOrder);
                        handler(this, args);
                    }
                    if (args != null && args.Handled)
                    {
                        result = args.Result;
                    }
                    else if (sort.Column.SortMode == ColumnSortMode.DisplayText)
                    {
                        result = string.Compare(GetDisplayText(sort.Column, valueA, a), GetDisplayText(sort.Column, valueB, b),
                            StringComparison.CurrentCulture);
                    }
                    else
                    {
                        result = CompareObjects(valueA, valueB);
                    }
                    if (sort.SortOrder == ColumnSortOrder.Descending)
                    {
                        result = -result;
                    }
                    if (result != 0)
                    {
                        return result;
                    }
                }
                return 0;
            };
        }

        internal static int CompareObjects(object a, object b)
        {
            if (a == DBNull.Value)
            {
                a = null;
            }
            if (b == DBNull.Value)
            {
                b = null;
            }
            if (a == null || b == null)
            {
                return a == null ? (b == null ? 0 : -1) : 1;
            }
            IComparable comparable = a as IComparable;
            if (comparable != null && a.GetType() == b.GetType())
            {
                return comparable.CompareTo(b);
            }
            return string.Compare(Convert.ToString(a, CultureInfo.CurrentCulture), Convert.ToString(b, CultureInfo.CurrentCulture),
                StringComparison.CurrentCulture);
        }

        internal object GetFieldValue(object row, string fieldName)
        {
            if (row == null || string.IsNullOrEmpty(fieldName))
            {
                return null;
            }
            PropertyDescriptor property = rows.Properties.Find(fieldName, false) ?? TypeDescriptor.GetProperties(row).Find(fieldName, false);
            return property != null ? property.GetValue(row) : null;
        }

        private void OnRowsListChanged(object sender, ListChangedEventArgs e)
        {
            if (Grid != null && e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex >= 0 && e.NewIndex < Grid.RowCount)
            {
                Grid.InvalidateRow(e.NewIndex);
            }
        }

        public object GetRow(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < rows.Count ? rows[rowHandle] : null;
        }

        public object GetFocusedRow()
        {
            return GetRow(FocusedRowHandle);
        }

        internal int IndexOfRow(object row)
        {
            return rows.IndexOf(row);
        }

        public int GetRowHandle(int dataSourceIndex)
        {
            return rows.RowHandleOf(dataSourceIndex);
        }

        internal bool IsValidRowHandle(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < rows.Count;
        }

        internal object GetRowCellValue(int rowHandle, GridColumn column)
        {
            return column == null ? null : GetFieldValue(GetRow(rowHandle), column.FieldName);
        }

        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            if (column == null)
            {
                return string.Empty;
            }
            return GetDisplayText(column, GetRowCellValue(rowHandle, column), rows.SourceIndex(rowHandle), rowHandle);
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (column == null)
            {
                return;
            }
            object row = GetRow(rowHandle);
            if (row == null)
            {
                return;
            }
            PropertyDescriptor property = rows.Properties.Find(column.FieldName, false) ?? TypeDescriptor.GetProperties(row).Find(column.FieldName, false);
            if (property == null || property.IsReadOnly)
            {
                return;
            }
            object converted = ConvertValue(value, property);
            property.SetValue(row, converted);
            RefreshRow(rowHandle);
            CellValueChangedEventHandler changed = CellValueChanged;
            if (changed != null)
            {
                changed(this, new CellValueChangedEventArgs(rowHandle, column, converted));
            }
            // SetRowCellValue raises RowUpdated right after CellValueChanged, once for every cell
            // written. DevExpress raises RowUpdated only when the edited row is saved, for example
            // when focus leaves the row or UpdateCurrentRow is called, not for each cell value
            // set.
            RowObjectEventHandler updated = RowUpdated;
            if (updated != null)
            {
                updated(this, new RowObjectEventArgs(rowHandle, row));
            }
        }

        private static object ConvertValue(object value, PropertyDescriptor property)
        {
            Type target = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            if (value == null || value == DBNull.Value)
            {
                return property.PropertyType.IsValueType && Nullable.GetUnderlyingType(property.PropertyType) == null
                    ? Activator.CreateInstance(property.PropertyType) : null;
            }
            if (target.IsInstanceOfType(value))
            {
                return value;
            }
            try
            {
                if (target.IsEnum)
                {
                    return value is string ? Enum.Parse(target, (string)value) : Enum.ToObject(target, value);
                }
                if (property.Converter != null && property.Converter.CanConvertFrom(value.GetType()))
                {
                    return property.Converter.ConvertFrom(null, CultureInfo.CurrentCulture, value);
                }
                return Convert.ChangeType(value, target, CultureInfo.CurrentCulture);
            }
            catch (FormatException)
            {
                return value;
            }
            catch (InvalidCastException)
            {
                return value;
            }
            catch (ArgumentException)
            {
                return value;
            }
        }

        /// <summary>
        /// The handles of the selected rows in row order; without multi-selection, the focused row.
        /// </summary>
        public int[] GetSelectedRows()
        {
            List<int> selected = new List<int>();
            if (Grid == null)
            {
                return selected.ToArray();
            }
            foreach (DataGridViewRow row in Grid.SelectedRows)
            {
                selected.Add(row.Index);
            }
            if (selected.Count == 0 && !OptionsSelection.MultiSelect && FocusedRowHandle >= 0)
            {
                selected.Add(FocusedRowHandle);
            }
            selected.Sort();
            return selected.ToArray();
        }

        public bool IsRowSelected(int rowHandle)
        {
            if (Grid == null || rowHandle < 0 || rowHandle >= Grid.RowCount)
            {
                return false;
            }
            return Grid.Rows[rowHandle].Selected;
        }

        public void SelectRow(int rowHandle)
        {
            if (Grid != null && rowHandle >= 0 && rowHandle < Grid.RowCount)
            {
                Grid.Rows[rowHandle].Selected = true;
            }
        }

        public void SelectAll()
        {
            if (Grid != null)
            {
                Grid.SelectAll();
            }
        }

        public void ClearSelection()
        {
            if (Grid != null)
            {
                // With single selection the focused row stays the selected one, so clearing
                // changes no selection.
                clearingSingleSelection = !OptionsSelection.MultiSelect;
                Grid.ClearSelection();
                clearingSingleSelection = false;
            }
        }

        public void MoveNext()
        {
            FocusedRowHandle = FocusedRowHandle + 1;
        }

        public void BestFitColumns()
        {
            foreach (GridColumn column in Columns)
            {
                if (column.Visible)
                {
                    BestFitColumn(column);
                }
            }
        }

        internal void BestFitColumn(GridColumn column)
        {
            Font font = Grid != null ? Grid.Font : Control.DefaultFont;
            int width = TextRenderer.MeasureText(column.Caption ?? string.Empty, font).Width + 16;
            for (int i = 0; i < rows.Count && i < 1000; i++)
            {
                width = Math.Max(width, TextRenderer.MeasureText(GetRowCellDisplayText(i, column), font).Width + 10);
            }
            column.Width = Math.Max(column.MinWidth, width);
        }

        /// <summary>
        /// The text shown in a cell: the editor's text for the value, then the event's.
        /// </summary>
        internal string GetDisplayText(GridColumn column, object value, int sourceIndex, int rowHandle = -1)
        {
            RepositoryItem item = rowHandle >= 0 ? GetCellItem(rowHandle, column, false) : column.ColumnEdit;
            string text;
            if (column.DisplayFormat.FormatType != FormatType.None || !string.IsNullOrEmpty(column.DisplayFormat.FormatString)
                || column.DisplayFormat.Format != null)
            {
                text = column.DisplayFormat.GetDisplayText(value);
            }
            else if (item != null)
            {
                text = item.GetDisplayText(value);
            }
            else
            {
                text = value == null || value == DBNull.Value ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
            }
            CustomColumnDisplayTextEventHandler handler = CustomColumnDisplayText;
            if (handler != null)
            {
                CustomColumnDisplayTextEventArgs args = new CustomColumnDisplayTextEventArgs(column, value, text, sourceIndex);
                handler(this, args);
                text = args.DisplayText;
            }
            return text ?? string.Empty;
        }

        internal virtual RepositoryItem GetCustomCellItem(int rowHandle, GridColumn column, RepositoryItem item, bool forEditing)
        {
            return item;
        }

        /// <summary>
        /// The editor settings of a cell: the column's, those an event gives, or a default by value type.
        /// </summary>
        internal RepositoryItem GetCellItem(int rowHandle, GridColumn column, bool forEditing)
        {
            RepositoryItem item = GetCustomCellItem(rowHandle, column, column.ColumnEdit, forEditing);
            if (item != null)
            {
                return item;
            }
            PropertyDescriptor property = rows.Properties.Find(column.FieldName, false);
            Type type = property != null ? Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType : typeof(string);
            RepositoryItem defaultItem;
            if (!defaultEditors.TryGetValue(type, out defaultItem))
            {
                if (type == typeof(bool))
                {
                    defaultItem = new RepositoryItemCheckEdit();
                }
                else if (type == typeof(DateTime))
                {
                    defaultItem = new RepositoryItemDateEdit();
                }
                else
                {
                    defaultItem = new RepositoryItemTextEdit();
                }
                defaultEditors.Add(type, defaultItem);
            }
            return defaultItem;
        }

        private bool CanEdit(GridColumn column)
        {
            return column != null && OptionsBehavior.Editable && !OptionsBehavior.ReadOnly && column.OptionsColumn.AllowEdit
                && column.OptionsColumn.AllowFocus;
        }

        public void ShowEditor()
        {
            ShowEditorCore(FocusedRowHandle, FocusedColumn);
        }

        /// <summary>
        /// Opens the in-place editor of a cell over it, unless ShowingEditor cancels.
        /// </summary>
        internal bool ShowEditorCore(int rowHandle, GridColumn column)
        {
            if (Grid == null || rowHandle < 0 || rowHandle >= Grid.RowCount || !CanEdit(column) || column.GridColumnControl == null)
            {
                return false;
            }
            if (editor != null)
            {
                if (editingRowHandle == rowHandle && editingColumn == column)
                {
                    return true;
                }
                CloseEditor();
            }
            CancelEventArgs cancel = new CancelEventArgs();
            CancelEventHandler showing = ShowingEditor;
            if (showing != null)
            {
                showing(this, cancel);
            }
            if (cancel.Cancel)
            {
                return false;
            }
            RepositoryItem item = GetCellItem(rowHandle, column, true);
            Control control = item.CreateEditor();
            if (control is CheckEdit)
            {
                ((CheckEdit)control).InPlace = true;
            }
            BaseEdit edit = (BaseEdit)control;
            edit.EditValue = GetRowCellValue(rowHandle, column);
            edit.IsModified = false;
            control.Bounds = GetCellBounds(rowHandle, column);
            if (column.OptionsColumn.ReadOnly)
            {
                item.ReadOnly = true;
            }
            editor = control;
            editingColumn = column;
            editingRowHandle = rowHandle;
            Grid.Controls.Add(control);
            control.KeyDown += OnEditorKeyDown;
            control.KeyPress += OnEditorKeyPress;
            control.Leave += OnEditorLeave;
            control.Focus();
            EventHandler shown = ShownEditor;
            if (shown != null)
            {
                shown(this, EventArgs.Empty);
            }
            return true;
        }

        internal Control EditorControl
        {
            get { return editor; }
        }

        private void OnEditorKeyDown(object sender, KeyEventArgs e)
        {
            GridControl.RaiseEditorKeyDown(sender, e);
            if (e.Handled)
            {
                return;
            }
            if (e.KeyCode == Keys.Enter && !(sender is MemoEdit))
            {
                e.Handled = true;
                CloseEditor();
                Grid.Focus();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                HideEditor();
                Grid.Focus();
            }
        }

        private void OnEditorKeyPress(object sender, KeyPressEventArgs e)
        {
            GridControl.RaiseEditorKeyPress(sender, e);
        }

        private void OnEditorLeave(object sender, EventArgs e)
        {
            if (sender == editor && !closingEditor)
            {
                CloseEditor();
            }
        }

        /// <summary>
        /// Writes the open editor's value to its cell; the editor stays open.
        /// </summary>
        public void PostEditor()
        {
            BaseEdit edit = editor as BaseEdit;
            if (edit == null || editingColumn == null)
            {
                return;
            }
            object current = GetRowCellValue(editingRowHandle, editingColumn);
            if (!edit.IsModified && Equals(current, edit.EditValue))
            {
                return;
            }
            SetRowCellValue(editingRowHandle, editingColumn, edit.EditValue);
            edit.IsModified = false;
        }

        public void CloseEditor()
        {
            if (editor == null || closingEditor)
            {
                return;
            }
            PostEditor();
            HideEditor();
        }

        internal void HideEditor()
        {
            if (editor == null || closingEditor)
            {
                return;
            }
            closingEditor = true;
            try
            {
                Control control = editor;
                editor = null;
                editingColumn = null;
                editingRowHandle = GridControl.InvalidRowHandle;
                control.KeyDown -= OnEditorKeyDown;
                control.KeyPress -= OnEditorKeyPress;
                control.Leave -= OnEditorLeave;
                if (control.Parent != null)
                {
                    control.Parent.Controls.Remove(control);
                }
                control.Dispose();
            }
            finally
            {
                closingEditor = false;
            }
            EventHandler hidden = HiddenEditor;
            if (hidden != null)
            {
                hidden(this, EventArgs.Empty);
            }
        }

        internal void UpdateEditorBounds()
        {
            if (editor == null || Grid == null)
            {
                return;
            }
            Rectangle bounds = GetCellBounds(editingRowHandle, editingColumn);
            if (bounds.IsEmpty)
            {
                CloseEditor();
                return;
            }
            editor.Bounds = bounds;
        }

        internal virtual Rectangle GetCellBounds(int rowHandle, GridColumn column)
        {
            if (Grid == null || column == null || column.GridColumnControl == null || rowHandle < 0 || rowHandle >= Grid.RowCount)
            {
                return Rectangle.Empty;
            }
            return Grid.GetCellDisplayRectangle(column.GridColumnControl.Index, rowHandle, false);
        }

        internal Rectangle GetRowBounds(int rowHandle)
        {
            if (Grid == null || rowHandle < 0 || rowHandle >= Grid.RowCount)
            {
                return Rectangle.Empty;
            }
            return Grid.GetRowDisplayRectangle(rowHandle, false);
        }

        private int FirstVisibleGridColumn()
        {
            if (Grid == null)
            {
                return -1;
            }
            DataGridViewColumn first = Grid.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
            return first != null ? first.Index : -1;
        }

        private bool ColumnsMatch()
        {
            if (Grid == null)
            {
                return true;
            }
            List<GridColumn> visible = VisibleColumnsInOrder();
            if (visible.Count != Grid.ColumnCount)
            {
                return false;
            }
            foreach (GridColumn column in visible)
            {
                if (column.GridColumnControl == null || column.GridColumnControl.DataGridView != Grid)
                {
                    return false;
                }
            }
            return true;
        }

        internal List<GridColumn> VisibleColumnsInOrder()
        {
            List<GridColumn> visible = new List<GridColumn>();
            foreach (GridColumn column in Columns)
            {
                if (column.Visible)
                {
                    visible.Add(column);
                }
            }
            visible.Sort((a, b) => a.RawVisibleIndex.CompareTo(b.RawVisibleIndex));
            return visible;
        }

        /// <summary>
        /// Makes the grid's columns those of the view's visible columns, in their order.
        /// </summary>
        internal void SyncColumnsIfNeeded()
        {
            if (Grid == null || IsUpdating || !columnsDirty)
            {
                return;
            }
            columnsDirty = false;
            GridControl grid = Grid as GridControl;
            if (grid != null)
            {
                grid.KeepSelection(SyncColumns);
            }
            else
            {
                SyncColumns();
            }
        }

        private void SyncColumns()
        {
            if (!populatedColumns && Columns.Count == 0 && OptionsBehavior.AutoPopulateColumns && rows.Properties.Count > 0)
            {
                PopulateColumns();
            }
            HideEditor();
            List<GridColumn> visible = VisibleColumnsInOrder();
            int focusedRow = Grid.CurrentCell != null ? Grid.CurrentCell.RowIndex : -1;
            GridColumn focusedColumn = FocusedColumn;
            Grid.Columns.Clear();
            foreach (GridColumn column in Columns)
            {
                column.GridColumnControl = null;
            }
            foreach (GridColumn column in visible)
            {
                DataGridViewTextBoxColumn control = new DataGridViewTextBoxColumn();
                control.Tag = column;
                control.Name = column.Name ?? column.FieldName;
                control.HeaderText = column.OptionsColumn.ShowCaption ? column.Caption : string.Empty;
                if (rows.Properties.Find(column.FieldName, false) != null)
                {
                    control.DataPropertyName = column.FieldName;
                }
                control.SortMode = DataGridViewColumnSortMode.Programmatic;
                control.MinimumWidth = Math.Max(2, column.MinWidth);
                control.Width = Math.Max(control.MinimumWidth, column.Width);
                control.FillWeight = Math.Max(1, column.Width);
                control.Resizable = column.OptionsColumn.AllowSize ? DataGridViewTriState.True : DataGridViewTriState.False;
                control.ReadOnly = true;
                column.GridColumnControl = control;
                Grid.Columns.Add(control);
                ApplyHeaderStyle(column);
            }
            ApplySortGlyphs();
            ApplyOptions();
            if (focusedRow >= 0 && focusedRow < Grid.RowCount && Grid.ColumnCount > 0)
            {
                int columnIndex = focusedColumn != null && focusedColumn.GridColumnControl != null
                    ? focusedColumn.GridColumnControl.Index : 0;
                Grid.CurrentCell = Grid.Rows[focusedRow].Cells[columnIndex];
            }
        }

        private void ApplyHeaderStyle(GridColumn column)
        {
            DataGridViewColumn control = column.GridColumnControl;
            if (control == null)
            {
                return;
            }
            AppearanceObject header = column.AppearanceHeader;
            if (!header.BackColor.IsEmpty)
            {
                control.HeaderCell.Style.BackColor = header.BackColor;
            }
            if (!header.ForeColor.IsEmpty)
            {
                control.HeaderCell.Style.ForeColor = header.ForeColor;
            }
            if (header.HasFont)
            {
                control.HeaderCell.Style.Font = header.Font;
            }
            if (header.Options.UseTextOptions || header.TextOptions.HAlignment != HorzAlignment.Default)
            {
                control.HeaderCell.Style.Alignment = (DataGridViewContentAlignment)header.TextOptions.ToContentAlignment();
            }
            control.ToolTipText = column.ToolTip ?? string.Empty;
        }

        private void ApplySortGlyphs()
        {
            if (Grid == null)
            {
                return;
            }
            foreach (DataGridViewColumn control in Grid.Columns)
            {
                GridColumn column = control.Tag as GridColumn;
                SortOrder glyph = SortOrder.None;
                for (int i = 0; i < SortInfo.Count; i++)
                {
                    if (SortInfo[i].Column == column)
                    {
                        glyph = SortInfo[i].SortOrder == ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.Ascending;
                    }
                }
                control.HeaderCell.SortGlyphDirection = glyph;
            }
        }

        internal virtual void ApplyOptions()
        {
            DataGridView grid = Grid;
            if (grid == null)
            {
                return;
            }
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = OptionsCustomization.AllowRowSizing;
            grid.AllowUserToOrderColumns = OptionsCustomization.AllowColumnMoving;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.MultiSelect = OptionsSelection.MultiSelect;
            grid.RowHeadersVisible = RowHeadersShown;
            grid.RowHeadersWidth = 24;
            grid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            grid.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
            grid.EnableHeadersVisualStyles = false;
            grid.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            // Columns fitted to the width never scroll sideways; Mono's grid, offered both bars with
            // fitted columns, shows and hides them in turn without end at some heights.
            grid.ScrollBars = OptionsView.ColumnAutoWidth ? ScrollBars.Vertical : ScrollBars.Both;
            grid.AutoSizeRowsMode = OptionsView.RowAutoHeight ? DataGridViewAutoSizeRowsMode.AllCells : DataGridViewAutoSizeRowsMode.None;
            grid.CellBorderStyle = DataGridViewCellBorderStyle.None;
            grid.BackgroundColor = Appearance.Empty.BackColor.IsEmpty ? SystemColors.Window : Appearance.Empty.BackColor;
            grid.GridColor = SystemColors.ControlLight;
            if (!Appearance.HeaderPanel.BackColor.IsEmpty)
            {
                grid.ColumnHeadersDefaultCellStyle.BackColor = Appearance.HeaderPanel.BackColor;
            }
            if (Appearance.HeaderPanel.HasFont)
            {
                grid.ColumnHeadersDefaultCellStyle.Font = Appearance.HeaderPanel.Font;
            }
            grid.Invalidate();
        }

        internal virtual bool RowHeadersShown
        {
            get { return OptionsView.ShowIndicator; }
        }

        internal void CheckFocusedRowChanged()
        {
            int focused = FocusedRowHandle;
            if (focused == lastFocusedRowHandle)
            {
                return;
            }
            int previous = lastFocusedRowHandle;
            lastFocusedRowHandle = focused;
            FocusedRowChangedEventHandler handler = FocusedRowChanged;
            if (handler != null)
            {
                handler(this, new FocusedRowChangedEventArgs(previous, focused));
            }
        }

        internal void OnCurrentCellChanged()
        {
            if (editor != null && (editingRowHandle != FocusedRowHandle || editingColumn != FocusedColumn))
            {
                CloseEditor();
            }
            CheckFocusedRowChanged();

        }

        internal void OnGridSelectionChanged()
        {
            // Rows are selected, not cells: moving the focus to another column of the row changes nothing.
            if (changingFocusedColumn || bindingSource || clearingSingleSelection)
            {
                return;
            }
            // A rebind that leaves nothing selected, as nothing was before, changes no selection.
            bool selected = GetSelectedRows().Length > 0;
            if (!selected && !selectionRaised)
            {
                return;
            }
            selectionRaised = selected;
            SelectionChangedEventHandler handler = SelectionChanged;
            if (handler != null)
            {
                handler(this, new SelectionChangedEventArgs());
            }
        }

        internal void OnColumnHeaderClick(GridColumn column, MouseButtons button)
        {
            if (column == null || button != MouseButtons.Left || !OptionsCustomization.AllowSort
                || column.OptionsColumn.AllowSort == DefaultBoolean.False)
            {
                return;
            }
            // A left click sorts by this column alone and flips between ascending and descending,
            // so a click never clears the sort. DevExpress also adds the column to the existing
            // sort on Shift+click and clears its sort on Ctrl+click.
            ColumnSortOrder order = column.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            SetSort(column, order);
        }

        internal void SetSort(GridColumn column, ColumnSortOrder order)
        {
            foreach (GridColumn other in Columns)
            {
                if (other != column)
                {
                    other.SortIndex = -1;
                }
            }
            column.SortOrder = order;
            ApplySortGlyphs();
        }

        internal void OnColumnWidthChanged(GridColumn column, int width)
        {
            if (column == null || OptionsView.ColumnAutoWidth)
            {
                return;
            }
            if (column.Width != width)
            {
                column.Width = width;
                ColumnEventHandler handler = ColumnWidthChanged;
                if (handler != null)
                {
                    handler(this, new ColumnEventArgs(column));
                }
            }
        }

        /// <summary>
        /// A column dragged to a new place: the handlers may refuse the drop.
        /// </summary>
        internal bool OnColumnDisplayIndexChanged(GridColumn column, int newIndex)
        {
            DropInfo drop = new DropInfo(newIndex);
            DragObjectOverEventHandler over = DragObjectOver;
            if (over != null)
            {
                over(this, new DragObjectOverEventArgs(column, drop));
            }
            if (!drop.Valid || !column.OptionsColumn.AllowMove)
            {
                return false;
            }
            DragObjectDropEventHandler dropped = DragObjectDrop;
            if (dropped != null)
            {
                dropped(this, new DragObjectDropEventArgs(column, drop));
            }
            return drop.Valid;
        }

        internal void RaiseMouseDown(DXMouseEventArgs e)
        {
            MouseEventHandler handler = MouseDown;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        internal void RaiseMouseUp(DXMouseEventArgs e)
        {
            MouseEventHandler handler = MouseUp;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        internal void RaiseMouseMove(DXMouseEventArgs e)
        {
            MouseEventHandler handler = MouseMove;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        internal void RaiseClick(EventArgs e)
        {
            EventHandler handler = Click;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        internal void RaiseDoubleClick(EventArgs e)
        {
            EventHandler handler = DoubleClick;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        internal void RaiseKeyDown(KeyEventArgs e)
        {
            KeyEventHandler handler = KeyDown;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        internal void RaiseKeyUp(KeyEventArgs e)
        {
            KeyEventHandler handler = KeyUp;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        internal void RaiseKeyPress(KeyPressEventArgs e)
        {
            KeyPressEventHandler handler = KeyPress;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        internal void RaiseLostFocus()
        {
            EventHandler handler = LostFocus;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        internal bool HasCustomDrawCell
        {
            get { return CustomDrawCell != null; }
        }

        internal void RaiseCustomDrawCell(RowCellCustomDrawEventArgs e)
        {
            RowCellCustomDrawEventHandler handler = CustomDrawCell;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        internal virtual AppearanceObject GetRowStyle(int rowHandle)
        {
            return null;
        }

        internal void ClearRowStyles()
        {
            rowStyles.Clear();
        }

        internal Dictionary<int, AppearanceObject> RowStyles
        {
            get { return rowStyles; }
        }

        /// <summary>
        /// Draws one data cell: background, editor content, lines and focus.
        /// </summary>
        internal void PaintCell(DataGridViewCellPaintingEventArgs e, GridColumn column)
        {
            int rowHandle = e.RowIndex;
            Rectangle bounds = CellContentBounds(e.CellBounds, rowHandle);
            bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
            bool focusedRow = rowHandle == FocusedRowHandle;
            bool focusedCell = focusedRow && FocusedColumn == column;
            bool gridFocused = Grid.ContainsFocus;
            AppearanceObject appearance = new AppearanceObject();
            appearance.Assign(Appearance.Row);
            Merge(appearance, column.AppearanceCell);
            AppearanceObject rowStyle = GetRowStyle(rowHandle);
            if (rowStyle != null)
            {
                Merge(appearance, rowStyle);
            }
            if (selected || focusedRow)
            {
                AppearanceObject state = null;
                if (!gridFocused && OptionsSelection.EnableAppearanceHideSelection)
                {
                    state = Appearance.HideSelectionRow;
                }
                else if (focusedRow && OptionsSelection.EnableAppearanceFocusedRow)
                {
                    state = Appearance.FocusedRow;
                }
                else if (selected)
                {
                    state = Appearance.SelectedRow;
                }
                if (state != null && (selected || focusedRow && OptionsSelection.EnableAppearanceFocusedRow))
                {
                    appearance.BackColor = state.BackColor.IsEmpty
                        ? (gridFocused ? SystemColors.Highlight : SystemColors.ControlLight) : state.BackColor;
                    appearance.ForeColor = state.ForeColor.IsEmpty
                        ? (gridFocused ? SystemColors.HighlightText : SystemColors.ControlText) : state.ForeColor;
                }
                if (focusedCell && OptionsSelection.EnableAppearanceFocusedCell && gridFocused)
                {
                    Merge(appearance, Appearance.FocusedCell);
                }
            }
            if (appearance.BackColor.IsEmpty)
            {
                appearance.BackColor = SystemColors.Window;
            }
            if (appearance.ForeColor.IsEmpty)
            {
                appearance.ForeColor = SystemColors.WindowText;
            }
            if (!appearance.HasFont)
            {
                appearance.Font = Grid.Font;
            }
            object value = GetRowCellValue(rowHandle, column);
            RepositoryItem item = GetCellItem(rowHandle, column, false);
            string text = GetDisplayText(column, value, rows.SourceIndex(rowHandle), rowHandle);
            BaseEditViewInfo viewInfo = item.CreateViewInfo();
            viewInfo.EditValue = value;
            viewInfo.Bounds = bounds;
            viewInfo.CalcViewInfo(e.Graphics);
            GridCellInfo cell = new GridCellInfo(column, rowHandle, bounds, viewInfo);
            CheckEditViewInfo check = viewInfo as CheckEditViewInfo;
            if (check != null)
            {
                cell.CellButtonRect = check.CheckInfo.GlyphRect;
            }
            else if (item is RepositoryItemButtonEdit && !(item is RepositoryItemPopupBase) && ((RepositoryItemButtonEdit)item).Buttons.Count > 0
                && column.ShowButtonMode != ShowButtonModeEnum.ShowOnlyInEditor)
            {
                cell.CellButtonRect = ButtonAreaRect(bounds, (RepositoryItemButtonEdit)item);
            }
            using (GraphicsCache cache = new GraphicsCache(e.Graphics))
            {
                RowCellCustomDrawEventArgs args = new RowCellCustomDrawEventArgs(cache, bounds, appearance, rowHandle, column, value, text, cell);
                RaiseCustomDrawCell(args);
                if (!args.Handled)
                {
                    appearance.FillRectangle(cache, bounds);
                    DrawCellContent(cache, args, item, viewInfo, cell);
                }
                DrawCellLines(e.Graphics, e.CellBounds);
                if (focusedCell && gridFocused && FocusRectStyleCore == DrawFocusRectStyle.CellFocus)
                {
                    ControlPaint.DrawFocusRectangle(e.Graphics, Rectangle.Inflate(bounds, -1, -1));
                }
            }
            e.Handled = true;
        }

        internal virtual DrawFocusRectStyle FocusRectStyleCore
        {
            get { return DrawFocusRectStyle.CellFocus; }
        }

        internal virtual Rectangle CellContentBounds(Rectangle cellBounds, int rowHandle)
        {
            return cellBounds;
        }

        private static Rectangle ButtonAreaRect(Rectangle bounds, RepositoryItemButtonEdit item)
        {
            if (item.TextEditStyle == TextEditStyles.HideTextEditor)
            {
                return Rectangle.Inflate(bounds, -1, -1);
            }
            int width = Math.Min(bounds.Width, 18 * item.Buttons.Count);
            return new Rectangle(bounds.Right - width - 1, bounds.Y + 1, width, bounds.Height - 2);
        }

        private static void Merge(AppearanceObject target, AppearanceObject source)
        {
            if (!source.BackColor.IsEmpty)
            {
                target.BackColor = source.BackColor;
            }
            if (!source.ForeColor.IsEmpty)
            {
                target.ForeColor = source.ForeColor;
            }
            if (!source.BorderColor.IsEmpty)
            {
                target.BorderColor = source.BorderColor;
            }
            if (source.HasFont)
            {
                target.Font = source.Font;
            }
            if (source.Options.UseTextOptions || source.TextOptions.HAlignment != HorzAlignment.Default)
            {
                target.TextOptions.HAlignment = source.TextOptions.HAlignment;
                target.TextOptions.VAlignment = source.TextOptions.VAlignment;
                target.TextOptions.WordWrap = source.TextOptions.WordWrap;
                target.TextOptions.Trimming = source.TextOptions.Trimming;
            }
        }

        private void DrawCellContent(GraphicsCache cache, RowCellCustomDrawEventArgs args, RepositoryItem item,
            BaseEditViewInfo viewInfo, GridCellInfo cell)
        {
            Rectangle bounds = Rectangle.Inflate(args.Bounds, -2, 0);
            if (viewInfo is CheckEditViewInfo)
            {
                if (!cell.CellButtonRect.IsEmpty)
                {
                    item.CreatePainter().Draw(new ControlGraphicsInfoArgs(viewInfo, cache, args.Bounds));
                }
                else if (args.DisplayTextChanged)
                {
                    args.Appearance.DrawString(cache, args.DisplayText, bounds);
                }
                return;
            }
            if (viewInfo is ProgressBarViewInfo)
            {
                item.CreatePainter().Draw(new ControlGraphicsInfoArgs(viewInfo, cache, args.Bounds));
                return;
            }
            RepositoryItemImageComboBox imageCombo = item as RepositoryItemImageComboBox;
            if (imageCombo != null)
            {
                ImageComboBoxItem comboItem = imageCombo.Items.GetItem(args.CellValue);
                Image image = comboItem != null ? Utils.ImageCollection.GetImage(imageCombo.SmallImages, comboItem.ImageIndex) : null;
                if (image != null)
                {
                    int size = Math.Min(16, bounds.Height);
                    int x = imageCombo.GlyphAlignment == HorzAlignment.Center && string.IsNullOrEmpty(args.DisplayText)
                        ? bounds.X + (bounds.Width - size) / 2 : bounds.X;
                    cache.DrawImage(image, new Rectangle(x, bounds.Y + (bounds.Height - size) / 2, size, size));
                    bounds = new Rectangle(bounds.X + size + 3, bounds.Y, Math.Max(0, bounds.Width - size - 3), bounds.Height);
                }
                args.Appearance.DrawString(cache, args.DisplayText, bounds);
                return;
            }
            if (item is RepositoryItemPictureEdit)
            {
                Image image = args.CellValue as Image;
                if (image != null)
                {
                    cache.DrawImage(image, FitImage(image.Size, bounds));
                }
                return;
            }
            if (args.CellValue is Image && !args.DisplayTextChanged)
            {
                Image image = (Image)args.CellValue;
                cache.DrawImage(image, FitImage(image.Size, bounds));
                return;
            }
            RepositoryItemButtonEdit buttonEdit = item as RepositoryItemButtonEdit;
            if (buttonEdit != null && !(item is RepositoryItemPopupBase) && !(item is RepositoryItemHyperLinkEdit) && !cell.CellButtonRect.IsEmpty)
            {
                Rectangle button = cell.CellButtonRect;
                ButtonRenderer.DrawButton(cache.Graphics, button, System.Windows.Forms.VisualStyles.PushButtonState.Normal);
                string caption = buttonEdit.Buttons.Count > 0 ? buttonEdit.Buttons[0].DisplayText : string.Empty;
                Image glyph = buttonEdit.Buttons.Count > 0 ? buttonEdit.Buttons[0].Image : null;
                if (buttonEdit.TextEditStyle == TextEditStyles.HideTextEditor)
                {
                    if (glyph != null)
                    {
                        cache.DrawImage(glyph, FitImage(glyph.Size, button));
                    }
                    else
                    {
                        TextRenderer.DrawText(cache.Graphics, string.IsNullOrEmpty(args.DisplayText) ? caption : args.DisplayText,
                            args.Appearance.Font, button, args.Appearance.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                    }
                    return;
                }
                TextRenderer.DrawText(cache.Graphics, caption, args.Appearance.Font, button, SystemColors.ControlText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                bounds = new Rectangle(bounds.X, bounds.Y, Math.Max(0, button.X - bounds.X), bounds.Height);
            }
            if (item is RepositoryItemHyperLinkEdit)
            {
                using (Font underline = new Font(args.Appearance.Font, FontStyle.Underline))
                {
                    AppearanceObject link = new AppearanceObject();
                    link.Assign(args.Appearance);
                    link.Font = underline;
                    if (args.Appearance.ForeColor == SystemColors.WindowText)
                    {
                        link.ForeColor = Color.Blue;
                    }
                    link.DrawString(cache, args.DisplayText, bounds);
                }
                return;
            }
            args.Appearance.DrawString(cache, args.DisplayText, bounds);
        }

        internal static Rectangle FitImage(Size size, Rectangle bounds)
        {
            if (size.Width <= 0 || size.Height <= 0)
            {
                return bounds;
            }
            double scale = Math.Min(1.0, Math.Min((double)bounds.Width / size.Width, (double)bounds.Height / size.Height));
            int width = (int)(size.Width * scale);
            int height = (int)(size.Height * scale);
            return new Rectangle(bounds.X + (bounds.Width - width) / 2, bounds.Y + (bounds.Height - height) / 2, width, height);
        }

        private void DrawCellLines(Graphics graphics, Rectangle bounds)
        {
            using (Pen pen = new Pen(Grid.GridColor))
            {
                if (OptionsView.ShowHorzLines)
                {
                    graphics.DrawLine(pen, bounds.Left, bounds.Bottom - 1, bounds.Right - 1, bounds.Bottom - 1);
                }
                if (OptionsView.ShowVertLines)
                {
                    graphics.DrawLine(pen, bounds.Right - 1, bounds.Top, bounds.Right - 1, bounds.Bottom - 1);
                }
            }
        }

        /// <summary>
        /// Writes the shown rows and columns, as the grid shows them, to a spreadsheet or text file.
        /// </summary>
        public void ExportToXls(string filePath)
        {
            Export.GridExport.Write(this, filePath, Export.GridExport.Format.Xls);
        }

        public void ExportToXlsx(string filePath)
        {
            Export.GridExport.Write(this, filePath, Export.GridExport.Format.Xlsx);
        }

        public void ExportToText(string filePath)
        {
            Export.GridExport.Write(this, filePath, Export.GridExport.Format.Text);
        }

        public void ExportToText(string filePath, string separator, bool quoteStringsWithSeparators)
        {
            Export.GridExport.Write(this, filePath, separator, quoteStringsWithSeparators);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                HideEditor();
                rows.SetDataSource(null, null);
            }
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// The table view: row indicator, master rows with detail views, hit tests and menus.
    /// </summary>
    public class GridView : ColumnView
    {
        private const int DetailIndent = 18;
        private readonly Dictionary<int, DetailHost> details = new Dictionary<int, DetailHost>();
        private DrawFocusRectStyle focusRectStyle = DrawFocusRectStyle.CellFocus;
        private int relationCountCache = -1;

        public GridView()
        {
            DetailHeight = 350;
            ScrollStyle = ScrollStyleFlags.LiveHorzScroll | ScrollStyleFlags.LiveVertScroll;
        }

        public GridView(GridControl gridControl)
            : this()
        {
            GridControl = gridControl;
        }

        public event RowStyleEventHandler RowStyle;

        public event CustomRowCellEditEventHandler CustomRowCellEdit;

        public event CustomRowCellEditEventHandler CustomRowCellEditForEditing;

        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;

        public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;

        public event GridMenuEventHandler ShowGridMenu;

        public event MasterRowGetChildListEventHandler MasterRowGetChildList;

        public event MasterRowGetRelationNameEventHandler MasterRowGetRelationName;

        public event CustomMasterRowEventHandler MasterRowExpanded;

        public DrawFocusRectStyle FocusRectStyle
        {
            get { return focusRectStyle; }
            set { focusRectStyle = value; Invalidate(); }
        }

        internal override DrawFocusRectStyle FocusRectStyleCore
        {
            get { return focusRectStyle; }
        }

        public ScrollStyleFlags ScrollStyle { get; set; }

        public int DetailHeight { get; set; }

        /// <summary>
        /// GroupPanelText is only stored. This stub draws no group panel, whereas DevExpress's
        /// GridView shows this text in its group panel above the column headers.
        /// </summary>
        public string GroupPanelText { get; set; }

        public int DefaultRelationIndex { get; set; }

        public GridView ParentView { get; internal set; }

        public GridViewInfo GetViewInfo()
        {
            return new GridViewInfo(this);
        }

        public GridHitInfo CalcHitInfo(int x, int y)
        {
            return CalcHitInfo(new Point(x, y));
        }

        /// <summary>
        /// What is under a point given in the grid control's coordinates.
        /// </summary>
        public GridHitInfo CalcHitInfo(Point point)
        {
            if (Grid == null)
            {
                return new GridHitInfo(point, GridHitTest.None, GridControl.InvalidRowHandle, null);
            }
            SyncColumnsIfNeeded();
            DataGridView.HitTestInfo hit = Grid.HitTest(point.X, point.Y);
            GridColumn column = hit.ColumnIndex >= 0 && hit.ColumnIndex < Grid.ColumnCount ? Grid.Columns[hit.ColumnIndex].Tag as GridColumn : null;
            switch (hit.Type)
            {
                case DataGridViewHitTestType.Cell:
                    return new GridHitInfo(point, GridHitTest.RowCell, hit.RowIndex, column);
                case DataGridViewHitTestType.RowHeader:
                    return new GridHitInfo(point, GridHitTest.RowIndicator, hit.RowIndex, null);
                case DataGridViewHitTestType.ColumnHeader:
                    return new GridHitInfo(point, GridHitTest.Column, GridControl.InvalidRowHandle, column);
                case DataGridViewHitTestType.TopLeftHeader:
                    return new GridHitInfo(point, GridHitTest.ColumnPanel, GridControl.InvalidRowHandle, null);
                case DataGridViewHitTestType.VerticalScrollBar:
                    return new GridHitInfo(point, GridHitTest.VScrollBar, GridControl.InvalidRowHandle, null);
                case DataGridViewHitTestType.HorizontalScrollBar:
                    return new GridHitInfo(point, GridHitTest.HScrollBar, GridControl.InvalidRowHandle, null);
            }
            if (Grid.ClientRectangle.Contains(point))
            {
                return new GridHitInfo(point, GridHitTest.EmptyRow, GridControl.InvalidRowHandle, null);
            }
            return new GridHitInfo(point, GridHitTest.None, GridControl.InvalidRowHandle, null);
        }

        internal Rectangle GetColumnHeaderBounds(GridColumn column)
        {
            if (Grid == null || column == null || column.GridColumnControl == null || !Grid.ColumnHeadersVisible)
            {
                return Rectangle.Empty;
            }
            return Grid.GetCellDisplayRectangle(column.GridColumnControl.Index, -1, false);
        }

        internal GridViewRects CalcViewRects()
        {
            if (Grid == null)
            {
                return new GridViewRects(Rectangle.Empty);
            }
            Rectangle client = Grid.DisplayRectangle;
            int headerHeight = Grid.ColumnHeadersVisible ? Grid.ColumnHeadersHeight : 0;
            Rectangle rowsArea = new Rectangle(client.X, client.Y + headerHeight, client.Width, Math.Max(0, client.Height - headerHeight));
            return new GridViewRects(rowsArea);
        }

        internal override RepositoryItem GetCustomCellItem(int rowHandle, GridColumn column, RepositoryItem item, bool forEditing)
        {
            CustomRowCellEditEventHandler handler = CustomRowCellEdit;
            if (handler != null)
            {
                CustomRowCellEditEventArgs args = new CustomRowCellEditEventArgs(rowHandle, column, item);
                handler(this, args);
                item = args.RepositoryItem;
            }
            CustomRowCellEditEventHandler editing = CustomRowCellEditForEditing;
            if (forEditing && editing != null)
            {
                CustomRowCellEditEventArgs args = new CustomRowCellEditEventArgs(rowHandle, column, item);
                editing(this, args);
                item = args.RepositoryItem;
            }
            return item;
        }

        internal override AppearanceObject GetRowStyle(int rowHandle)
        {
            AppearanceObject style;
            if (RowStyles.TryGetValue(rowHandle, out style))
            {
                return style;
            }
            RowStyleEventHandler handler = RowStyle;
            if (handler == null)
            {
                return null;
            }
            style = new AppearanceObject();
            handler(this, new RowStyleEventArgs(rowHandle, style));
            RowStyles[rowHandle] = style;
            return style;
        }

        internal bool RaiseCustomDrawColumnHeader(ColumnHeaderCustomDrawEventArgs e)
        {
            ColumnHeaderCustomDrawEventHandler handler = CustomDrawColumnHeader;
            if (handler == null)
            {
                return false;
            }
            handler(this, e);
            return e.Handled;
        }

        internal bool RaiseCustomDrawRowIndicator(RowIndicatorCustomDrawEventArgs e)
        {
            RowIndicatorCustomDrawEventHandler handler = CustomDrawRowIndicator;
            if (handler == null)
            {
                return false;
            }
            handler(this, e);
            return e.Handled;
        }

        internal bool HasCustomDrawColumnHeader
        {
            get { return CustomDrawColumnHeader != null; }
        }

        /// <summary>
        /// The menu shown on a right click: the column menu over headers (sorting), and the
        /// menu the handlers build elsewhere.
        /// </summary>
        internal void ShowMenu(Point point)
        {
            GridHitInfo hit = CalcHitInfo(point);
            GridMenuType type = hit.InColumn ? GridMenuType.Column : hit.InRow ? GridMenuType.Row : GridMenuType.User;
            ContextMenuStrip menu = new ContextMenuStrip();
            // Only the three sorting items are built here. DevExpress's column header menu also
            // offers grouping, best fit, column chooser and filter items.
            if (type == GridMenuType.Column && OptionsMenu.EnableColumnMenu && hit.Column != null
                && OptionsCustomization.AllowSort && hit.Column.OptionsColumn.AllowSort != DefaultBoolean.False)
            {
                GridColumn column = hit.Column;
                menu.Items.Add(GridLocalizer.Active.GetLocalizedString(GridStringId.MenuColumnSortAscending), null,
                    (s, e) => SetSort(column, ColumnSortOrder.Ascending));
                menu.Items.Add(GridLocalizer.Active.GetLocalizedString(GridStringId.MenuColumnSortDescending), null,
                    (s, e) => SetSort(column, ColumnSortOrder.Descending));
                menu.Items.Add(GridLocalizer.Active.GetLocalizedString(GridStringId.MenuColumnClearSorting), null,
                    (s, e) => SetSort(column, ColumnSortOrder.None));
            }
            GridMenuEventArgs args = new GridMenuEventArgs(type, menu, point, hit);
            GridMenuEventHandler showGridMenu = ShowGridMenu;
            if (showGridMenu != null)
            {
                showGridMenu(this, args);
            }
            if (args.Allow && args.Menu != null && args.Menu.Items.Count > 0)
            {
                args.Menu.Show(Grid, point);
            }
        }

        internal override bool RowHeadersShown
        {
            get { return OptionsView.ShowIndicator || IsMasterView; }
        }

        private bool IsMasterView
        {
            get { return OptionsDetail.EnableMasterViewMode && RelationCount > 0; }
        }

        private int RelationCount
        {
            get
            {
                if (relationCountCache < 0)
                {
                    int count = 0;
                    foreach (PropertyDescriptor property in Rows.Properties)
                    {
                        if (IsListProperty(property))
                        {
                            count++;
                        }
                    }
                    // The count comes only from the row type's list fields, or is 1 when there are
                    // none and a MasterRowGetChildList handler is attached. DevExpress also lets a
                    // MasterRowGetRelationCount handler set it, and this stub has no such event.
                    relationCountCache = count == 0 && MasterRowGetChildList != null ? 1 : count;
                }
                return relationCountCache;
            }
        }

        private PropertyDescriptor RelationProperty(int relationIndex)
        {
            int index = 0;
            foreach (PropertyDescriptor property in Rows.Properties)
            {
                if (IsListProperty(property))
                {
                    if (index == relationIndex)
                    {
                        return property;
                    }
                    index++;
                }
            }
            return null;
        }

        public bool IsMasterRow(int rowHandle)
        {
            return IsValidRowHandle(rowHandle) && IsMasterView;
        }

        internal string GetRelationName(int rowHandle, int relationIndex)
        {
            PropertyDescriptor property = RelationProperty(relationIndex);
            string name = property != null ? property.Name : string.Empty;
            MasterRowGetRelationNameEventHandler handler = MasterRowGetRelationName;
            if (handler != null)
            {
                MasterRowGetRelationNameEventArgs args = new MasterRowGetRelationNameEventArgs(rowHandle, relationIndex, name);
                handler(this, args);
                name = args.RelationName;
            }
            return name;
        }

        /// <summary>
        /// The detail rows of a master row: the handlers' list, or the row's list field.
        /// </summary>
        internal IList GetChildList(int rowHandle, int relationIndex)
        {
            object row = GetRow(rowHandle);
            if (row == null)
            {
                return null;
            }
            PropertyDescriptor property = RelationProperty(relationIndex);
            MasterRowGetChildListEventArgs args = new MasterRowGetChildListEventArgs(rowHandle, relationIndex);
            if (property != null)
            {
                args.ChildList = property.GetValue(row) as IList;
            }
            MasterRowGetChildListEventHandler handler = MasterRowGetChildList;
            if (handler != null)
            {
                handler(this, args);
            }
            return args.ChildList;
        }

        public bool IsMasterRowEmpty(int rowHandle)
        {
            if (!IsMasterRow(rowHandle))
            {
                return true;
            }
            IList list = GetChildList(rowHandle, DefaultRelationIndex);
            return list == null || list.Count == 0;
        }

        public bool GetMasterRowExpanded(int rowHandle)
        {
            return details.ContainsKey(rowHandle);
        }

        public void SetMasterRowExpanded(int rowHandle, bool expanded)
        {
            SetMasterRowExpanded(rowHandle, DefaultRelationIndex, expanded);
        }

        public void SetMasterRowExpanded(int rowHandle, int relationIndex, bool expanded)
        {
            if (expanded)
            {
                ExpandMasterRow(rowHandle, relationIndex);
            }
            else
            {
                CollapseMasterRow(rowHandle);
            }
        }

        public void ExpandMasterRow(int rowHandle)
        {
            ExpandMasterRow(rowHandle, DefaultRelationIndex);
        }

        /// <summary>
        /// Shows the detail rows of a master row in a grid placed under it.
        /// </summary>
        public void ExpandMasterRow(int rowHandle, int relationIndex)
        {
            if (Grid == null || !IsMasterRow(rowHandle) || details.ContainsKey(rowHandle))
            {
                return;
            }
            IList children = GetChildList(rowHandle, relationIndex);
            if (children == null || children.Count == 0)
            {
                return;
            }
            DetailHost host = new DetailHost(this, rowHandle, relationIndex, children);
            details.Add(rowHandle, host);
            DataGridViewRow row = Grid.Rows[rowHandle];
            host.BaseHeight = row.Height;
            row.Height = host.BaseHeight + host.Height;
            Grid.Controls.Add(host.Control);
            LayoutDetails();
            CustomMasterRowEventHandler handler = MasterRowExpanded;
            if (handler != null)
            {
                handler(this, new CustomMasterRowEventArgs(rowHandle, relationIndex));
            }
        }

        public void CollapseMasterRow(int rowHandle)
        {
            DetailHost host;
            if (!details.TryGetValue(rowHandle, out host))
            {
                return;
            }
            details.Remove(rowHandle);
            if (Grid != null && rowHandle < Grid.RowCount)
            {
                Grid.Rows[rowHandle].Height = host.BaseHeight;
            }
            host.Dispose();
            LayoutDetails();
        }

        public BaseView GetDetailView(int rowHandle, int relationIndex)
        {
            DetailHost host;
            return details.TryGetValue(rowHandle, out host) && host.RelationIndex == relationIndex ? host.View : null;
        }

        internal override void OnRowsRebuilt()
        {
            relationCountCache = -1;
            foreach (DetailHost host in details.Values)
            {
                host.Dispose();
            }
            details.Clear();
            ClearRowStyles();
            ApplyOptions();
        }

        internal override Rectangle CellContentBounds(Rectangle cellBounds, int rowHandle)
        {
            DetailHost host;
            if (details.TryGetValue(rowHandle, out host))
            {
                return new Rectangle(cellBounds.X, cellBounds.Y, cellBounds.Width, Math.Min(cellBounds.Height, host.BaseHeight));
            }
            return cellBounds;
        }

        internal override Rectangle GetCellBounds(int rowHandle, GridColumn column)
        {
            Rectangle bounds = base.GetCellBounds(rowHandle, column);
            return bounds.IsEmpty ? bounds : CellContentBounds(bounds, rowHandle);
        }

        /// <summary>
        /// Places the detail grids under their rows as the master scrolls.
        /// </summary>
        internal void LayoutDetails()
        {
            if (Grid == null)
            {
                return;
            }
            foreach (DetailHost host in details.Values)
            {
                if (host.RowHandle >= Grid.RowCount)
                {
                    host.Control.Visible = false;
                    continue;
                }
                Rectangle row = Grid.GetRowDisplayRectangle(host.RowHandle, false);
                if (row.IsEmpty || row.Height <= host.BaseHeight)
                {
                    host.Control.Visible = false;
                    continue;
                }
                host.Control.Bounds = new Rectangle(row.X + DetailIndent, row.Y + host.BaseHeight,
                    Math.Max(0, row.Width - DetailIndent - 2), row.Height - host.BaseHeight - 2);
                host.Control.Visible = true;
            }
        }

        internal Rectangle ExpandButtonRect(Rectangle indicatorBounds)
        {
            return new Rectangle(indicatorBounds.X + (indicatorBounds.Width - 9) / 2, indicatorBounds.Y + 5, 9, 9);
        }

        internal void OnIndicatorClick(int rowHandle)
        {
            if (!IsMasterRow(rowHandle))
            {
                return;
            }
            if (GetMasterRowExpanded(rowHandle))
            {
                CollapseMasterRow(rowHandle);
            }
            else
            {
                ExpandMasterRow(rowHandle);
            }
        }

        /// <summary>
        /// Draws the row indicator: the focus arrow and, for master rows, the expand button.
        /// </summary>
        internal void PaintIndicator(DataGridViewCellPaintingEventArgs e)
        {
            int rowHandle = e.RowIndex;
            Rectangle bounds = e.CellBounds;
            DetailHost host;
            if (details.TryGetValue(rowHandle, out host))
            {
                bounds = new Rectangle(bounds.X, bounds.Y, bounds.Width, host.BaseHeight);
            }
            AppearanceObject appearance = new AppearanceObject();
            appearance.BackColor = SystemColors.Control;
            using (GraphicsCache cache = new GraphicsCache(e.Graphics))
            {
                ObjectInfoArgs info = new ObjectInfoArgs(cache);
                info.Bounds = bounds;
                ObjectPainter painter = new ObjectPainter(i => DrawIndicatorBackground(i.Graphics, i.Bounds));
                RowIndicatorCustomDrawEventArgs args = new RowIndicatorCustomDrawEventArgs(cache, bounds, appearance, painter, info, rowHandle);
                if (!RaiseCustomDrawRowIndicator(args))
                {
                    using (Brush brush = new SolidBrush(appearance.BackColor))
                    {
                        e.Graphics.FillRectangle(brush, e.CellBounds);
                    }
                    DrawIndicatorBackground(e.Graphics, bounds);
                    if (IsMasterRow(rowHandle) && OptionsView.ShowDetailButtons && !IsMasterRowEmpty(rowHandle))
                    {
                        Rectangle button = ExpandButtonRect(bounds);
                        e.Graphics.FillRectangle(Brushes.White, button);
                        e.Graphics.DrawRectangle(Pens.Gray, button);
                        e.Graphics.DrawLine(Pens.Black, button.X + 2, button.Y + 4, button.Right - 2, button.Y + 4);
                        if (!GetMasterRowExpanded(rowHandle))
                        {
                            e.Graphics.DrawLine(Pens.Black, button.X + 4, button.Y + 2, button.X + 4, button.Bottom - 2);
                        }
                    }
                    else if (rowHandle == FocusedRowHandle && OptionsView.ShowIndicator)
                    {
                        int cx = bounds.X + bounds.Width / 2;
                        int cy = bounds.Y + bounds.Height / 2;
                        e.Graphics.FillPolygon(Brushes.Black, new[] { new Point(cx - 3, cy - 4), new Point(cx + 2, cy), new Point(cx - 3, cy + 4) });
                    }
                }
            }
            e.Handled = true;
        }

        private static void DrawIndicatorBackground(Graphics graphics, Rectangle bounds)
        {
            using (Brush brush = new SolidBrush(SystemColors.Control))
            {
                graphics.FillRectangle(brush, bounds);
            }
            ControlPaint.DrawBorder(graphics, bounds, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// The grid and view that show the detail rows of one master row.
        /// </summary>
        private sealed class DetailHost : IDisposable
        {
            internal DetailHost(GridView master, int rowHandle, int relationIndex, IList children)
            {
                RowHandle = rowHandle;
                RelationIndex = relationIndex;
                Control = new GridControl();
                Control.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                // Each detail is a new GridView that copies only these four options from the
                // master. DevExpress builds detail views as clones of the pattern view registered
                // for the relation in the grid's LevelTree, so their columns and settings come
                // from that pattern.
                GridView view = new GridView();
                view.ParentView = master;
                view.OptionsDetail.EnableMasterViewMode = false;
                view.OptionsView.ShowIndicator = master.OptionsView.ShowIndicator;
                view.OptionsBehavior.Editable = master.OptionsBehavior.Editable;
                view.OptionsSelection.MultiSelect = master.OptionsSelection.MultiSelect;
                Control.MainView = view;
                view.DataSource = children;
                View = view;
                int rowsHeight = Math.Max(1, children.Count) * Control.RowTemplate.Height + Control.ColumnHeadersHeight + 4;
                Height = Math.Min(master.DetailHeight, rowsHeight);
            }

            internal int RowHandle { get; private set; }

            internal int RelationIndex { get; private set; }

            internal GridControl Control { get; private set; }

            internal GridView View { get; private set; }

            internal int Height { get; private set; }

            internal int BaseHeight { get; set; }

            public void Dispose()
            {
                if (Control.Parent != null)
                {
                    Control.Parent.Controls.Remove(Control);
                }
                Control.Dispose();
            }
        }
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    /// <summary>
    /// A table view whose columns are grouped under band headers, drawn above the column headers.
    /// </summary>
    public class BandedGridView : GridView
    {
        public BandedGridView()
        {
            Bands = new GridBandCollection();
            BandPanelRowHeight = -1;
        }

        public GridBandCollection Bands { get; private set; }

        public int BandPanelRowHeight { get; set; }

        public new BandedGridColumnCollection Columns
        {
            get { return new BandedGridColumnCollection(base.Columns); }
        }

        internal int BandHeight
        {
            get
            {
                if (Bands.Count == 0)
                {
                    return 0;
                }
                return BandPanelRowHeight > 0 ? BandPanelRowHeight : (Grid != null ? Grid.Font.Height + 8 : 20);
            }
        }

        internal GridBand BandOf(GridColumn column)
        {
            BandedGridColumn banded = column as BandedGridColumn;
            if (banded != null && banded.OwnerBand != null)
            {
                return banded.OwnerBand;
            }
            foreach (GridBand band in Bands)
            {
                for (int i = 0; i < band.Columns.Count; i++)
                {
                    if (band.Columns[i] == column)
                    {
                        return band;
                    }
                }
            }
            return null;
        }

        internal override void ApplyOptions()
        {
            base.ApplyOptions();
            if (Grid != null && Bands.Count > 0 && OptionsView.ShowColumnHeaders)
            {
                Grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                Grid.ColumnHeadersHeight = Grid.Font.Height + 10 + BandHeight;
            }
        }

        /// <summary>
        /// Draws the band part of a column header: the band caption over all of its columns.
        /// </summary>
        internal void PaintBandPart(DataGridViewCellPaintingEventArgs e, GridColumn column)
        {
            GridBand band = BandOf(column);
            Rectangle bandBounds = new Rectangle(e.CellBounds.X, e.CellBounds.Y, e.CellBounds.Width, BandHeight);
            int left = e.CellBounds.X;
            int right = e.CellBounds.Right;
            if (band != null)
            {
                foreach (DataGridViewColumn control in Grid.Columns)
                {
                    GridColumn other = control.Tag as GridColumn;
                    if (other == null || BandOf(other) != band || !control.Visible)
                    {
                        continue;
                    }
                    Rectangle rect = Grid.GetColumnDisplayRectangle(control.Index, false);
                    if (!rect.IsEmpty)
                    {
                        left = Math.Min(left, rect.X);
                        right = Math.Max(right, rect.Right);
                    }
                }
            }
            Rectangle full = new Rectangle(left, e.CellBounds.Y, right - left, BandHeight);
            Region clip = e.Graphics.Clip;
            e.Graphics.SetClip(bandBounds);
            using (GraphicsCache cache = new GraphicsCache(e.Graphics))
            {
                AppearanceObject appearance = new AppearanceObject();
                if (band != null)
                {
                    appearance.Assign(band.AppearanceHeader);
                }
                ObjectInfoArgs info = new ObjectInfoArgs(cache);
                info.Bounds = full;
                string caption = band != null && band.OptionsBand.ShowCaption ? band.Caption : string.Empty;
                // No event lets handlers draw the band header, and this painter is never handed to
                // one. DevExpress's BandedGridView raises CustomDrawBandHeader for each band
                // header.
                ObjectPainter painter = new ObjectPainter(i => DrawHeader(i.Graphics, i.Bounds, caption, Grid.Font));
                DrawHeader(e.Graphics, full, caption, Grid.Font);
            }
            e.Graphics.Clip = clip;
        }

        internal static void DrawHeader(Graphics graphics, Rectangle bounds, string caption, Font font)
        {
            using (Brush brush = new SolidBrush(SystemColors.Control))
            {
                graphics.FillRectangle(brush, bounds);
            }
            ControlPaint.DrawBorder(graphics, bounds, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            TextRenderer.DrawText(graphics, caption ?? string.Empty, font, bounds, SystemColors.ControlText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }

    public class BandedGridColumnCollection : IEnumerable
    {
        private readonly GridColumnCollection columns;

        internal BandedGridColumnCollection(GridColumnCollection columns)
        {
            this.columns = columns;
        }

        public int Count
        {
            get { return columns.Count; }
        }

        public BandedGridColumn this[int index]
        {
            get { return columns[index] as BandedGridColumn; }
        }

        public BandedGridColumn this[string fieldName]
        {
            get { return columns[fieldName] as BandedGridColumn; }
        }

        public BandedGridColumn ColumnByFieldName(string fieldName)
        {
            return columns.ColumnByFieldName(fieldName) as BandedGridColumn;
        }

        public void AddRange(BandedGridColumn[] items)
        {
            columns.AddRange(items);
        }

        public int Add(BandedGridColumn column)
        {
            return columns.Add(column);
        }

        public IEnumerator GetEnumerator()
        {
            return columns.GetEnumerator();
        }
    }
}

namespace DevExpress.XtraGrid
{
    public class ViewRepositoryCollection : CollectionBase
    {
        private readonly GridControl owner;

        internal ViewRepositoryCollection(GridControl owner)
        {
            this.owner = owner;
        }

        public BaseView this[int index]
        {
            get { return (BaseView)List[index]; }
        }

        public int Add(BaseView view)
        {
            return List.Add(view);
        }

        public void AddRange(BaseView[] views)
        {
            foreach (BaseView view in views)
            {
                List.Add(view);
            }
        }

        public bool Contains(BaseView view)
        {
            return List.Contains(view);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            BaseView view = (BaseView)value;
            if (view.GridControl == null)
            {
                view.GridControl = owner;
            }
        }
    }

    /// <summary>
    /// Stored settings of the grid's record navigator.
    /// </summary>
    public class ControlNavigator
    {
        public string Name { get; set; }

        public Padding Margin { get; set; }

        /// <summary>
        /// Visible is only stored, and no navigator bar is ever drawn. DevExpress shows its
        /// embedded navigator under the grid when UseEmbeddedNavigator is set.
        /// </summary>
        public bool Visible { get; set; }
    }

    /// <summary>
    /// The grid control: a WinForms data grid that shows its main view. Drawing, editing, focus
    /// and selection go through the view.
    /// </summary>
    public class GridControl : DataGridView
    {
        public const int InvalidRowHandle = int.MinValue;
        public const int NewItemRowHandle = int.MinValue + 1;

        private BaseView mainView;
        private BaseView focusedView;
        private object dataSource;
        private string dataMember = string.Empty;
        private ToolTipController toolTipController;
        private int mouseDownRow = -1;
        private int mouseDownColumn = -1;
        private bool mouseDownOnFocusedCell;
        private bool keepingSelection;

        public GridControl()
        {
            ViewCollection = new ViewRepositoryCollection(this);
            RepositoryItems = new RepositoryItemCollection();
            EmbeddedNavigator = new ControlNavigator();
            LookAndFeel = DevExpress.LookAndFeel.UserLookAndFeel.CreateChild();
            AutoGenerateColumns = false;
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            BackgroundColor = SystemColors.Window;
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            RowHeadersWidth = 24;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            DoubleBuffered = true;
        }

        public event KeyEventHandler EditorKeyDown;

        public event KeyPressEventHandler EditorKeyPress;

        public ViewRepositoryCollection ViewCollection { get; private set; }

        public RepositoryItemCollection RepositoryItems { get; private set; }

        public ControlNavigator EmbeddedNavigator { get; private set; }

        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; private set; }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                mainView = value;
                focusedView = value;
                if (value != null)
                {
                    if (!ViewCollection.Contains(value))
                    {
                        ViewCollection.Add(value);
                    }
                    if (value.GridControl != this)
                    {
                        value.GridControl = this;
                    }
                    else
                    {
                        ColumnView columnView = value as ColumnView;
                        if (columnView != null)
                        {
                            columnView.BindSource();
                        }
                    }
                }
            }
        }

        public BaseView FocusedView
        {
            get { return focusedView ?? mainView; }
            set { focusedView = value; }
        }

        public IList Views
        {
            get { return ViewCollection; }
        }

        public new object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                RebindMainView();
            }
        }

        public new string DataMember
        {
            get { return dataMember; }
            set
            {
                dataMember = value ?? string.Empty;
                RebindMainView();
            }
        }

        public ToolTipController ToolTipController
        {
            get { return toolTipController; }
            set
            {
                if (toolTipController != null)
                {
                    toolTipController.Detach(this);
                }
                toolTipController = value;
                if (value != null)
                {
                    value.Attach(this);
                }
            }
        }

        private ColumnView View
        {
            get { return mainView as ColumnView; }
        }

        private void RebindMainView()
        {
            ColumnView view = View;
            if (view != null)
            {
                view.BindSource();
            }
        }

        /// <summary>
        /// Reads the data source again and redraws.
        /// </summary>
        public void RefreshDataSource()
        {
            ColumnView view = View;
            if (view != null)
            {
                view.RefreshData();
            }
        }

        public void ForceInitialize()
        {
            ColumnView view = View;
            if (view != null)
            {
                view.SyncColumnsIfNeeded();
            }
        }

        public void BeginUpdate()
        {
            if (mainView != null)
            {
                mainView.BeginUpdate();
            }
        }

        public void EndUpdate()
        {
            if (mainView != null)
            {
                mainView.EndUpdate();
            }
        }

        public void ExportToXls(string filePath)
        {
            if (View != null)
            {
                View.ExportToXls(filePath);
            }
        }

        public void ExportToXlsx(string filePath)
        {
            if (View != null)
            {
                View.ExportToXlsx(filePath);
            }
        }

        public void ExportToText(string filePath)
        {
            if (View != null)
            {
                View.ExportToText(filePath);
            }
        }

        public void ExportToText(string filePath, string separator, bool quoteStringsWithSeparators)
        {
            if (View != null)
            {
                View.ExportToText(filePath, separator, quoteStringsWithSeparators);
            }
        }

        internal void RaiseEditorKeyDown(object sender, KeyEventArgs e)
        {
            KeyEventHandler handler = EditorKeyDown;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        internal void RaiseEditorKeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressEventHandler handler = EditorKeyPress;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            ColumnView view = View;
            if (view != null)
            {
                view.SyncColumnsIfNeeded();
                view.ClearRowStyles();
            }
            base.OnPaint(e);
            GridView grid = mainView as GridView;
            if (grid != null)
            {
                grid.LayoutDetails();
            }
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            ColumnView view = View;
            if (view == null)
            {
                base.OnCellPainting(e);
                return;
            }
            GridView grid = view as GridView;
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                GridColumn column = Columns[e.ColumnIndex].Tag as GridColumn;
                if (column != null)
                {
                    view.PaintCell(e, column);
                    return;
                }
            }
            else if (e.RowIndex >= 0 && e.ColumnIndex < 0 && grid != null)
            {
                grid.PaintIndicator(e);
                return;
            }
            else if (e.RowIndex < 0 && e.ColumnIndex >= 0 && grid != null)
            {
                PaintColumnHeader(e, grid, Columns[e.ColumnIndex].Tag as GridColumn);
                return;
            }
            base.OnCellPainting(e);
        }

        private void PaintColumnHeader(DataGridViewCellPaintingEventArgs e, GridView view, GridColumn column)
        {
            Rectangle bounds = e.CellBounds;
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridView banded = view as DevExpress.XtraGrid.Views.BandedGrid.BandedGridView;
            if (banded != null && banded.Bands.Count > 0 && column != null)
            {
                banded.PaintBandPart(e, column);
                int bandHeight = banded.BandHeight;
                bounds = new Rectangle(bounds.X, bounds.Y + bandHeight, bounds.Width, bounds.Height - bandHeight);
            }
            if (column == null)
            {
                base.OnCellPainting(e);
                return;
            }
            string caption = column.OptionsColumn.ShowCaption ? column.Caption : string.Empty;
            using (GraphicsCache cache = new GraphicsCache(e.Graphics))
            {
                AppearanceObject appearance = new AppearanceObject();
                appearance.Assign(column.AppearanceHeader);
                ObjectInfoArgs info = new ObjectInfoArgs(cache);
                info.Bounds = bounds;
                Font font = column.AppearanceHeader.HasFont ? column.AppearanceHeader.Font : ColumnHeadersDefaultCellStyle.Font ?? Font;
                ObjectPainter painter = new ObjectPainter(i => DrawColumnHeader(i.Graphics, i.Bounds, caption, font, column));
                ColumnHeaderCustomDrawEventArgs args = new ColumnHeaderCustomDrawEventArgs(cache, bounds, appearance, painter, info, column);
                if (!view.RaiseCustomDrawColumnHeader(args))
                {
                    DrawColumnHeader(e.Graphics, bounds, caption, font, column);
                }
            }
            e.Handled = true;
        }

        private void DrawColumnHeader(Graphics graphics, Rectangle bounds, string caption, Font font, GridColumn column)
        {
            Color back = column.AppearanceHeader.BackColor.IsEmpty ? SystemColors.Control : column.AppearanceHeader.BackColor;
            Color fore = column.AppearanceHeader.ForeColor.IsEmpty ? SystemColors.ControlText : column.AppearanceHeader.ForeColor;
            using (Brush brush = new SolidBrush(back))
            {
                graphics.FillRectangle(brush, bounds);
            }
            ControlPaint.DrawBorder(graphics, bounds, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.LeftAndRightPadding;
            HorzAlignment alignment = column.AppearanceHeader.TextOptions.HAlignment;
            flags |= alignment == HorzAlignment.Center ? TextFormatFlags.HorizontalCenter
                : alignment == HorzAlignment.Far ? TextFormatFlags.Right : TextFormatFlags.Left;
            Rectangle textBounds = bounds;
            if (column.SortOrder != ColumnSortOrder.None && column.SortIndex >= 0)
            {
                int x = bounds.Right - 12;
                int y = bounds.Y + bounds.Height / 2;
                Point[] arrow = column.SortOrder == ColumnSortOrder.Ascending
                    ? new[] { new Point(x, y + 2), new Point(x + 8, y + 2), new Point(x + 4, y - 3) }
                    : new[] { new Point(x, y - 2), new Point(x + 8, y - 2), new Point(x + 4, y + 3) };
                graphics.FillPolygon(Brushes.DimGray, arrow);
                textBounds = new Rectangle(bounds.X, bounds.Y, Math.Max(0, bounds.Width - 14), bounds.Height);
            }
            TextRenderer.DrawText(graphics, caption, font, textBounds, fore, flags);
        }

        protected override void OnRowPrePaint(DataGridViewRowPrePaintEventArgs e)
        {
            e.PaintParts &= ~DataGridViewPaintParts.Focus;
            base.OnRowPrePaint(e);
        }

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            ColumnView view = View;
            if (view != null)
            {
                view.OnCurrentCellChanged();
            }
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
            ColumnView view = View;
            if (view != null && !keepingSelection)
            {
                view.OnGridSelectionChanged();
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            KeepSelection(() => base.OnHandleCreated(e));
        }

        /// <summary>
        /// The WinForms grid selects its current row whenever it binds its rows again (a new
        /// window, other columns, a filter): the rows selected before, where still listed, stay
        /// the selection, as in a view.
        /// </summary>
        internal void KeepSelection(Action rebind)
        {
            ColumnView view = View;
            if (keepingSelection || view == null)
            {
                rebind();
                return;
            }
            List<object> selected = new List<object>();
            foreach (DataGridViewRow row in SelectedRows)
            {
                selected.Add(view.GetRow(row.Index));
            }
            keepingSelection = true;
            try
            {
                rebind();
                ClearSelection();
                foreach (object item in selected)
                {
                    int handle = view.IndexOfRow(item);
                    if (handle >= 0 && handle < RowCount)
                    {
                        Rows[handle].Selected = true;
                    }
                }
            }
            finally
            {
                keepingSelection = false;
            }
            // Only a selected row no longer listed changes the selection.
            if (SelectedRows.Count != selected.Count)
            {
                view.OnGridSelectionChanged();
            }
        }

        protected override void OnScroll(ScrollEventArgs e)
        {
            base.OnScroll(e);
            ColumnView view = View;
            if (view != null)
            {
                view.UpdateEditorBounds();
            }
            GridView grid = mainView as GridView;
            if (grid != null)
            {
                grid.LayoutDetails();
            }
        }

        protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            ColumnView view = View;
            if (view != null)
            {
                view.OnColumnWidthChanged(e.Column.Tag as GridColumn, e.Column.Width);
                view.UpdateEditorBounds();
            }
        }

        private bool revertingDisplayIndex;

        protected override void OnColumnDisplayIndexChanged(DataGridViewColumnEventArgs e)
        {
            base.OnColumnDisplayIndexChanged(e);
            ColumnView view = View;
            GridColumn column = e.Column.Tag as GridColumn;
            if (view == null || column == null || revertingDisplayIndex || !AllowUserToOrderColumns)
            {
                return;
            }
            if (!view.OnColumnDisplayIndexChanged(column, e.Column.DisplayIndex))
            {
                revertingDisplayIndex = true;
                try
                {
                    e.Column.DisplayIndex = column.RawVisibleIndex;
                }
                finally
                {
                    revertingDisplayIndex = false;
                }
                return;
            }
            foreach (DataGridViewColumn control in Columns)
            {
                GridColumn other = control.Tag as GridColumn;
                if (other != null)
                {
                    other.RawVisibleIndex = control.DisplayIndex;
                }
            }
        }

        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnColumnHeaderMouseClick(e);
            ColumnView view = View;
            if (view != null && e.ColumnIndex >= 0)
            {
                view.OnColumnHeaderClick(Columns[e.ColumnIndex].Tag as GridColumn, e.Button);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            ColumnView view = View;
            if (view == null)
            {
                base.OnMouseDown(e);
                return;
            }
            FocusedView = view;
            HitTestInfo hit = HitTest(e.X, e.Y);
            mouseDownRow = hit.RowIndex;
            mouseDownColumn = hit.ColumnIndex;
            mouseDownOnFocusedCell = hit.Type == DataGridViewHitTestType.Cell && CurrentCell != null
                && CurrentCell.RowIndex == hit.RowIndex && CurrentCell.ColumnIndex == hit.ColumnIndex;
            DXMouseEventArgs args = new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
            view.RaiseMouseDown(args);
            if (args.Handled)
            {
                return;
            }
            if (view.IsEditing)
            {
                view.CloseEditor();
            }
            base.OnMouseDown(e);
            GridView grid = view as GridView;
            if (grid != null && hit.Type == DataGridViewHitTestType.RowHeader && e.Button == MouseButtons.Left && hit.RowIndex >= 0)
            {
                Rectangle indicator = GetCellDisplayRectangle(-1, hit.RowIndex, false);
                if (grid.ExpandButtonRect(indicator).Contains(e.Location))
                {
                    grid.OnIndicatorClick(hit.RowIndex);
                }
            }
            if (hit.Type == DataGridViewHitTestType.Cell && e.Button == MouseButtons.Left && !IsMultiSelectModifier())
            {
                GridColumn column = Columns[hit.ColumnIndex].Tag as GridColumn;
                RepositoryItem item = column != null ? view.GetCellItem(hit.RowIndex, column, true) : null;
                if (item is RepositoryItemCheckEdit && view.ShowEditorCore(hit.RowIndex, column))
                {
                    CheckEdit check = view.EditorControl as CheckEdit;
                    if (check != null && !item.ReadOnly && !column.OptionsColumn.ReadOnly)
                    {
                        check.Checked = !check.Checked;
                    }
                }
            }
        }

        private static bool IsMultiSelectModifier()
        {
            return (ModifierKeys & (Keys.Control | Keys.Shift)) != 0;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            ColumnView view = View;
            base.OnMouseUp(e);
            if (view == null)
            {
                return;
            }
            DXMouseEventArgs args = new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
            view.RaiseMouseUp(args);
            if (args.Handled)
            {
                return;
            }
            if (e.Button == MouseButtons.Right)
            {
                GridView grid = view as GridView;
                if (grid != null)
                {
                    grid.ShowMenu(e.Location);
                }
                return;
            }
            HitTestInfo hit = HitTest(e.X, e.Y);
            if (e.Button == MouseButtons.Left && mouseDownOnFocusedCell && hit.Type == DataGridViewHitTestType.Cell
                && hit.RowIndex == mouseDownRow && hit.ColumnIndex == mouseDownColumn && !view.IsEditing)
            {
                GridColumn column = Columns[hit.ColumnIndex].Tag as GridColumn;
                view.ShowEditorCore(hit.RowIndex, column);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            ColumnView view = View;
            if (view != null)
            {
                view.RaiseMouseMove(new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta));
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            ColumnView view = View;
            if (view != null)
            {
                view.RaiseClick(e);
            }
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            ColumnView view = View;
            if (view != null)
            {
                view.RaiseDoubleClick(e);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            ColumnView view = View;
            if (view != null)
            {
                view.RaiseKeyDown(e);
                if (e.Handled)
                {
                    return;
                }
                if ((e.KeyCode == Keys.F2 || e.KeyCode == Keys.Enter) && !view.IsEditing && view.FocusedColumn != null)
                {
                    if (view.ShowEditorCore(view.FocusedRowHandle, view.FocusedColumn))
                    {
                        e.Handled = true;
                        return;
                    }
                }
            }
            base.OnKeyDown(e);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Enter and Escape in an open in-place editor go to the editor, which ends the edit;
            // the grid's own Enter would move to the next row while the edit is being written.
            ColumnView view = View;
            Keys key = keyData & Keys.KeyCode;
            if (view != null && view.EditorControl != null && view.EditorControl.ContainsFocus && (key == Keys.Enter || key == Keys.Escape))
            {
                return false;
            }
            return base.ProcessDialogKey(keyData);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            ColumnView view = View;
            if (view != null)
            {
                view.RaiseKeyUp(e);
                if (e.Handled)
                {
                    return;
                }
            }
            base.OnKeyUp(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            ColumnView view = View;
            if (view != null)
            {
                view.RaiseKeyPress(e);
                if (!e.Handled && !view.IsEditing && !char.IsControl(e.KeyChar) && view.FocusedColumn != null
                    && view.ShowEditorCore(view.FocusedRowHandle, view.FocusedColumn))
                {
                    TextBoxBase text = view.EditorControl as TextBoxBase;
                    if (text != null && !text.ReadOnly)
                    {
                        text.Text = e.KeyChar.ToString();
                        text.SelectionStart = text.Text.Length;
                    }
                    e.Handled = true;
                    return;
                }
            }
            base.OnKeyPress(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (View != null)
            {
                Invalidate();
            }
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            ColumnView view = View;
            if (view != null)
            {
                view.RaiseLostFocus();
                Invalidate();
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            GridView grid = mainView as GridView;
            if (grid != null)
            {
                grid.LayoutDetails();
            }
        }

        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ToolTipController = null;
            }
            base.Dispose(disposing);
        }
    }
}
