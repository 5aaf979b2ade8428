// Stands in for the DevExpress WinForms controls: grid columns, bands, options, event arguments and hit information.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// Models the column, band, option, event-argument and hit-test types of a grid view, and
    /// passes their changes to the view that owns them. A column raises its internal Changed event
    /// when a notifying property or one of its appearances changes. GridColumnCollection sets each
    /// column's View and subscribes the view's OnColumnChanged when the column is inserted, and
    /// undoes both when it is removed or the collection is cleared. Option objects call the view's
    /// OnOptionsChanged from their notifying setters, and the sort-info collection calls
    /// ApplySortInfo after each bulk change. The view-info classes keep no layout of their own:
    /// they ask the GridView for header, row and view bounds each time they are read.
    /// </summary>
    public enum ColumnSortMode
    {
        Default,
        Value,
        DisplayText,
        Custom
    }
}

namespace DevExpress.XtraGrid.Localization
{
    public enum GridStringId
    {
        MenuColumnSortAscending,
        MenuColumnSortDescending,
        MenuColumnClearSorting
    }

    /// <summary>
    /// Texts the grid shows. A project may set Active to a localizer of its own.
    /// </summary>
    public class GridLocalizer
    {
        private static GridLocalizer active = new GridLocalizer();

        public static GridLocalizer Active
        {
            get { return active; }
            set { active = value ?? new GridLocalizer(); }
        }

        public virtual string GetLocalizedString(GridStringId id)
        {
            switch (id)
            {
                case GridStringId.MenuColumnSortAscending:
                    return "Sort Ascending";
                case GridStringId.MenuColumnSortDescending:
                    return "Sort Descending";
                default:
                    return "Clear Sorting";
            }
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        private readonly GridColumn owner;
        private bool allowEdit = true;
        private bool readOnly;
        private bool allowSize = true;

        internal OptionsColumn(GridColumn owner)
        {
            this.owner = owner;
            AllowFocus = true;
            AllowMove = true;
            AllowSort = DefaultBoolean.Default;
            ShowCaption = true;
        }

        public bool AllowEdit
        {
            get { return allowEdit; }
            set { allowEdit = value; owner.OnChanged(); }
        }

        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; owner.OnChanged(); }
        }

        public bool AllowFocus { get; set; }

        public bool AllowMove { get; set; }

        public bool AllowSize
        {
            get { return allowSize; }
            set { allowSize = value; owner.OnChanged(); }
        }

        public DefaultBoolean AllowSort { get; set; }

        public bool FixedWidth { get; set; }

        public bool ShowCaption { get; set; }
    }

    public class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;

        public bool AllowAutoFilter { get; set; } = true;
    }

    /// <summary>
    /// One column of a grid view: which field it shows, where and how.
    /// </summary>
    public class GridColumn : Component
    {
        private string caption;
        private string fieldName = string.Empty;
        private bool visible;
        private int visibleIndex = -1;
        private int width = 75;
        private RepositoryItem columnEdit;
        private ColumnSortOrder sortOrder;

        public GridColumn()
        {
            OptionsColumn = new OptionsColumn(this);
            OptionsFilter = new OptionsColumnFilter();
            AppearanceCell = new AppearanceObject();
            AppearanceCell.Changed += (s, e) => OnChanged();
            AppearanceHeader = new AppearanceObject();
            AppearanceHeader.Changed += (s, e) => OnChanged();
            DisplayFormat = new FormatInfo();
            MinWidth = 20;
            ImageIndex = -1;
            SortIndex = -1;
        }

        internal event EventHandler Changed;

        public string Name { get; set; }

        public string Caption
        {
            get { return string.IsNullOrEmpty(caption) ? fieldName : caption; }
            set { caption = value; OnChanged(); }
        }

        public string FieldName
        {
            get { return fieldName; }
            set { fieldName = value ?? string.Empty; OnChanged(); }
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value)
                {
                    return;
                }
                visible = value;
                if (value && visibleIndex < 0 && View != null)
                {
                    visibleIndex = View.NextVisibleIndex();
                }
                else if (!value)
                {
                    visibleIndex = -1;
                }
                OnChanged();
            }
        }

        public int VisibleIndex
        {
            get { return visible ? visibleIndex : -1; }
            set
            {
                visibleIndex = value;
                visible = value >= 0;
                if (View != null)
                {
                    View.OnColumnVisibleIndexChanged(this);
                }
                OnChanged();
            }
        }

        internal int RawVisibleIndex
        {
            get { return visibleIndex; }
            set { visibleIndex = value; }
        }

        /// <summary>
        /// With the columns fitted to the view's width, the width the grid draws; the set width is
        /// then the column's share.
        /// </summary>
        public int Width
        {
            get { return GridColumnControl != null && View != null && View.OptionsView.ColumnAutoWidth ? GridColumnControl.Width : width; }
            set { width = Math.Max(value, 1); OnChanged(); }
        }

        public int MinWidth { get; set; }

        public int MaxWidth { get; set; }

        public RepositoryItem ColumnEdit
        {
            get { return columnEdit; }
            set { columnEdit = value; OnChanged(); }
        }

        public OptionsColumn OptionsColumn { get; private set; }

        public OptionsColumnFilter OptionsFilter { get; private set; }

        public AppearanceObject AppearanceCell { get; private set; }

        public AppearanceObject AppearanceHeader { get; private set; }

        public FormatInfo DisplayFormat { get; private set; }

        /// <summary>
        /// In this stub SortOrder is internal, so code outside the assembly cannot read or set a
        /// column's sort order through it. In the library's GridColumn, SortOrder is public.
        /// </summary>
        internal ColumnSortOrder SortOrder
        {
            get { return sortOrder; }
            set
            {
                sortOrder = value;
                if (View != null)
                {
                    View.OnColumnSortChanged(this);
                }
            }
        }

        /// <summary>
        /// In this stub SortIndex is internal. In the library's GridColumn, SortIndex is a public
        /// property.
        /// </summary>
        internal int SortIndex { get; set; }

        public ColumnSortMode SortMode { get; set; }

        public UnboundColumnType UnboundType { get; set; }

        public ShowButtonModeEnum ShowButtonMode { get; set; }

        public string ToolTip { get; set; }

        public int ImageIndex { get; set; }

        public StringAlignment ImageAlignment { get; set; }

        public object Tag { get; set; }

        public ColumnView View { get; internal set; }

        internal DataGridViewColumn GridColumnControl { get; set; }

        /// <summary>
        /// Sets the width to fit the caption and the texts in the column.
        /// </summary>
        public void BestFit()
        {
            if (View != null)
            {
                View.BestFitColumn(this);
            }
        }

        internal void OnChanged()
        {
            EventHandler handler = Changed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        public override string ToString()
        {
            return Caption;
        }
    }

    public class GridImageColumn : GridColumn
    {
    }

    public class GridColumnCollection : CollectionBase, IEnumerable<GridColumn>
    {
        private readonly ColumnView view;

        internal GridColumnCollection(ColumnView view)
        {
            this.view = view;
        }

        public GridColumn this[int index]
        {
            get { return (GridColumn)List[index]; }
        }

        public GridColumn this[string fieldName]
        {
            get { return ColumnByFieldName(fieldName) ?? ColumnByName(fieldName); }
        }

        public GridColumn ColumnByFieldName(string fieldName)
        {
            foreach (GridColumn column in List)
            {
                if (string.Equals(column.FieldName, fieldName, StringComparison.Ordinal))
                {
                    return column;
                }
            }
            return null;
        }

        public GridColumn ColumnByName(string name)
        {
            foreach (GridColumn column in List)
            {
                if (string.Equals(column.Name, name, StringComparison.Ordinal))
                {
                    return column;
                }
            }
            return null;
        }

        public int Add(GridColumn column)
        {
            return List.Add(column);
        }

        public void AddRange(GridColumn[] columns)
        {
            view.BeginUpdate();
            try
            {
                foreach (GridColumn column in columns)
                {
                    List.Add(column);
                }
            }
            finally
            {
                view.EndUpdate();
            }
        }

        public void Insert(int index, GridColumn column)
        {
            List.Insert(Math.Min(index, List.Count), column);
        }

        public void Remove(GridColumn column)
        {
            List.Remove(column);
        }

        public int IndexOf(GridColumn column)
        {
            return List.IndexOf(column);
        }

        public bool Contains(GridColumn column)
        {
            return List.Contains(column);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            GridColumn column = (GridColumn)value;
            column.View = view;
            if (column.Visible && column.RawVisibleIndex < 0)
            {
                column.RawVisibleIndex = view.NextVisibleIndex();
            }
            column.Changed += view.OnColumnChanged;
            view.OnColumnsChanged();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            GridColumn column = (GridColumn)value;
            column.Changed -= view.OnColumnChanged;
            column.View = null;
            view.OnColumnsChanged();
        }

        protected override void OnClear()
        {
            foreach (GridColumn column in List)
            {
                column.Changed -= view.OnColumnChanged;
                column.View = null;
            }
        }

        protected override void OnClearComplete()
        {
            view.OnColumnsChanged();
        }

        IEnumerator<GridColumn> IEnumerable<GridColumn>.GetEnumerator()
        {
            foreach (GridColumn column in List)
            {
                yield return column;
            }
        }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
        {
            Column = column;
            SortOrder = sortOrder;
        }

        public GridColumn Column { get; private set; }

        /// <summary>
        /// In this stub SortOrder is internal, so callers outside the assembly can set it only
        /// through the constructor. The library's GridColumnSortInfo exposes SortOrder publicly.
        /// </summary>
        internal ColumnSortOrder SortOrder { get; private set; }
    }

    public class GridColumnSortInfoCollection : CollectionBase
    {
        private readonly ColumnView view;

        internal GridColumnSortInfoCollection(ColumnView view)
        {
            this.view = view;
        }

        public GridColumnSortInfo this[int index]
        {
            get { return (GridColumnSortInfo)List[index]; }
        }

        public void Add(GridColumnSortInfo info)
        {
            List.Add(info);
            view.ApplySortInfo();
        }

        public void AddRange(GridColumnSortInfo[] infos)
        {
            foreach (GridColumnSortInfo info in infos)
            {
                if (info.Column != null)
                {
                    InnerList.Add(info);
                }
            }
            view.ApplySortInfo();
        }

        public void ClearAndAddRange(GridColumnSortInfo[] infos)
        {
            InnerList.Clear();
            foreach (GridColumnSortInfo info in infos)
            {
                if (info.Column != null)
                {
                    InnerList.Add(info);
                }
            }
            view.ApplySortInfo();
        }

        internal void SetSingle(GridColumn column, ColumnSortOrder order)
        {
            InnerList.Clear();
            if (order != ColumnSortOrder.None)
            {
                InnerList.Add(new GridColumnSortInfo(column, order));
            }
        }

        protected override void OnClearComplete()
        {
            view.ApplySortInfo();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowButtonModeEnum
    {
        Default,
        ShowAlways,
        ShowForFocusedRow,
        ShowForFocusedCell,
        ShowOnlyInEditor
    }

    public enum ShowFilterPanelMode
    {
        Default,
        ShowAlways,
        Never
    }

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value)
        {
            RowHandle = rowHandle;
            Column = column;
            Value = value;
        }

        public int RowHandle { get; private set; }

        public GridColumn Column { get; private set; }

        public object Value { get; private set; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(GridColumn column, object value, string displayText, int listSourceRowIndex)
        {
            Column = column;
            Value = value;
            DisplayText = displayText;
            ListSourceRowIndex = listSourceRowIndex;
        }

        public GridColumn Column { get; private set; }

        public object Value { get; private set; }

        public string DisplayText { get; set; }

        /// <summary>
        /// In this stub ListSourceRowIndex is internal. The library's event arguments expose it
        /// publicly, so handlers can look up the data-source row.
        /// </summary>
        internal int ListSourceRowIndex { get; private set; }
    }

    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    public class CustomColumnSortEventArgs : EventArgs
    {
        public CustomColumnSortEventArgs(GridColumn column, object value1, object value2, int listSourceRowIndex1,
            int listSourceRowIndex2, ColumnSortOrder sortOrder)
        {
            Column = column;
            Value1 = value1;
            Value2 = value2;
            ListSourceRowIndex1 = listSourceRowIndex1;
            ListSourceRowIndex2 = listSourceRowIndex2;
            SortOrder = sortOrder;
        }

        public GridColumn Column { get; private set; }

        public object Value1 { get; private set; }

        public object Value2 { get; private set; }

        public int ListSourceRowIndex1 { get; private set; }

        public int ListSourceRowIndex2 { get; private set; }

        internal ColumnSortOrder SortOrder { get; private set; }

        public int Result { get; set; }

        public bool Handled { get; set; }
    }

    public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);

    public class DropInfo
    {
        internal DropInfo(int index)
        {
            Index = index;
            Valid = true;
        }

        public int Index { get; set; }

        public bool Valid { get; set; }
    }

    public class DragObjectOverEventArgs : EventArgs
    {
        public DragObjectOverEventArgs(object dragObject, DropInfo dropInfo)
        {
            DragObject = dragObject;
            DropInfo = dropInfo;
        }

        public object DragObject { get; private set; }

        public DropInfo DropInfo { get; private set; }
    }

    public delegate void DragObjectOverEventHandler(object sender, DragObjectOverEventArgs e);

    public class DragObjectDropEventArgs : EventArgs
    {
        public DragObjectDropEventArgs(object dragObject, DropInfo dropInfo)
        {
            DragObject = dragObject;
            DropInfo = dropInfo;
        }

        public object DragObject { get; private set; }

        public DropInfo DropInfo { get; private set; }
    }

    public delegate void DragObjectDropEventHandler(object sender, DragObjectDropEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }

        /// <summary>
        /// In this stub the previous row handle is internal. The library's
        /// FocusedRowChangedEventArgs makes PrevFocusedRowHandle public, so handlers can see which
        /// row lost focus.
        /// </summary>
        internal int PrevFocusedRowHandle { get; private set; }

        public int FocusedRowHandle { get; private set; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class RowObjectEventArgs : EventArgs
    {
        public RowObjectEventArgs(int rowHandle, object row)
        {
            RowHandle = rowHandle;
            Row = row;
        }

        public int RowHandle { get; private set; }

        public object Row { get; private set; }
    }

    public delegate void RowObjectEventHandler(object sender, RowObjectEventArgs e);

    public class ColumnEventArgs : EventArgs
    {
        public ColumnEventArgs(GridColumn column)
        {
            Column = column;
        }

        public GridColumn Column { get; private set; }
    }

    public delegate void ColumnEventHandler(object sender, ColumnEventArgs e);

    /// <summary>
    /// Drawing arguments of a grid element: the place, the look and the way to draw it plainly.
    /// </summary>
    public class CustomDrawEventArgs : EventArgs
    {
        internal CustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance)
        {
            Cache = cache;
            Bounds = bounds;
            Appearance = appearance;
        }

        public GraphicsCache Cache { get; private set; }

        public Graphics Graphics
        {
            get { return Cache.Graphics; }
        }

        public Rectangle Bounds { get; private set; }

        public AppearanceObject Appearance { get; private set; }

        public bool Handled { get; set; }
    }

    public class CustomDrawObjectEventArgs : CustomDrawEventArgs
    {
        internal CustomDrawObjectEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance,
            ObjectPainter painter, ObjectInfoArgs info)
            : base(cache, bounds, appearance)
        {
            Painter = painter;
            Info = info;
        }

        public ObjectPainter Painter { get; private set; }

        public ObjectInfoArgs Info { get; private set; }
    }

    public class RowCellCustomDrawEventArgs : CustomDrawEventArgs
    {
        private string displayText;

        public RowCellCustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, int rowHandle,
            GridColumn column, object cellValue, string displayText, GridCellInfo cell)
            : base(cache, bounds, appearance)
        {
            RowHandle = rowHandle;
            Column = column;
            CellValue = cellValue;
            this.displayText = displayText;
            Cell = cell;
        }

        public int RowHandle { get; private set; }

        public GridColumn Column { get; private set; }

        public object CellValue { get; set; }

        public string DisplayText
        {
            get { return displayText; }
            set { displayText = value; DisplayTextChanged = true; }
        }

        public object Cell { get; private set; }

        internal bool DisplayTextChanged { get; private set; }
    }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle
    {
        Default,
        None,
        CellFocus,
        RowFocus
    }

    [Flags]
    public enum ScrollStyleFlags
    {
        None = 0,
        LiveHorzScroll = 1,
        LiveVertScroll = 2
    }

    public enum GridMultiSelectMode
    {
        RowSelect,
        CellSelect
    }

    public enum GridMenuType
    {
        User,
        Column,
        Row
    }

    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Appearance = appearance;
        }

        public int RowHandle { get; private set; }

        public AppearanceObject Appearance { get; private set; }
    }

    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem repositoryItem)
        {
            RowHandle = rowHandle;
            Column = column;
            RepositoryItem = repositoryItem;
        }

        public int RowHandle { get; private set; }

        public GridColumn Column { get; private set; }

        public RepositoryItem RepositoryItem { get; set; }
    }

    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    public class GridMenuEventArgs : EventArgs
    {
        /// <summary>
        /// In this stub the hitInfo argument is ignored and never stored. The library's
        /// GridMenuEventArgs keeps it and exposes it as HitInfo.
        /// </summary>
        public GridMenuEventArgs(GridMenuType menuType, ContextMenuStrip menu, Point point, GridHitInfo hitInfo)
        {
            MenuType = menuType;
            Menu = menu;
            Point = point;
            Allow = true;
        }

        /// <summary>
        /// In this stub MenuType is internal. The library exposes it publicly, so handlers can tell
        /// column, row and user menus apart.
        /// </summary>
        internal GridMenuType MenuType { get; private set; }

        public ContextMenuStrip Menu { get; set; }

        public Point Point { get; private set; }

        public bool Allow { get; set; }
    }

    public delegate void GridMenuEventHandler(object sender, GridMenuEventArgs e);

    public class ColumnHeaderCustomDrawEventArgs : Base.CustomDrawObjectEventArgs
    {
        public ColumnHeaderCustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance,
            ObjectPainter painter, ObjectInfoArgs info, GridColumn column)
            : base(cache, bounds, appearance, painter, info)
        {
            Column = column;
        }

        public GridColumn Column { get; private set; }
    }

    public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);

    public class RowIndicatorCustomDrawEventArgs : Base.CustomDrawObjectEventArgs
    {
        public RowIndicatorCustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance,
            ObjectPainter painter, ObjectInfoArgs info, int rowHandle)
            : base(cache, bounds, appearance, painter, info)
        {
            RowHandle = rowHandle;
        }

        public int RowHandle { get; private set; }
    }

    public delegate void RowIndicatorCustomDrawEventHandler(object sender, RowIndicatorCustomDrawEventArgs e);

    public class MasterRowGetChildListEventArgs : EventArgs
    {
        public MasterRowGetChildListEventArgs(int rowHandle, int relationIndex)
        {
            RowHandle = rowHandle;
            RelationIndex = relationIndex;
        }

        public int RowHandle { get; private set; }

        public int RelationIndex { get; private set; }

        public IList ChildList { get; set; }
    }

    public delegate void MasterRowGetChildListEventHandler(object sender, MasterRowGetChildListEventArgs e);

    public class MasterRowGetRelationNameEventArgs : EventArgs
    {
        public MasterRowGetRelationNameEventArgs(int rowHandle, int relationIndex, string relationName)
        {
            RowHandle = rowHandle;
            RelationIndex = relationIndex;
            RelationName = relationName;
        }

        public int RowHandle { get; private set; }

        public int RelationIndex { get; private set; }

        public string RelationName { get; set; }
    }

    public delegate void MasterRowGetRelationNameEventHandler(object sender, MasterRowGetRelationNameEventArgs e);

    public class CustomMasterRowEventArgs : EventArgs
    {
        public CustomMasterRowEventArgs(int rowHandle, int relationIndex)
        {
            RowHandle = rowHandle;
            RelationIndex = relationIndex;
        }

        public int RowHandle { get; private set; }

        public int RelationIndex { get; private set; }
    }

    public delegate void CustomMasterRowEventHandler(object sender, CustomMasterRowEventArgs e);

    public class GridOptionsView
    {
        private readonly ColumnView view;
        private bool showIndicator = true;
        private bool showColumnHeaders = true;
        private bool showHorzLines = true;
        private bool showVertLines = true;
        private bool columnAutoWidth = true;
        private bool rowAutoHeight;

        internal GridOptionsView(ColumnView view)
        {
            this.view = view;
            ShowGroupPanel = true;
            ShowDetailButtons = true;
            ShowFilterPanelMode = ShowFilterPanelMode.Default;
        }

        public bool ShowGroupPanel { get; set; }

        public bool ShowIndicator
        {
            get { return showIndicator; }
            set { showIndicator = value; view.OnOptionsChanged(); }
        }

        public bool ShowColumnHeaders
        {
            get { return showColumnHeaders; }
            set { showColumnHeaders = value; view.OnOptionsChanged(); }
        }

        public bool ShowHorzLines
        {
            get { return showHorzLines; }
            set { showHorzLines = value; view.OnOptionsChanged(); }
        }

        public bool ShowVertLines
        {
            get { return showVertLines; }
            set { showVertLines = value; view.OnOptionsChanged(); }
        }

        public bool ColumnAutoWidth
        {
            get { return columnAutoWidth; }
            set { columnAutoWidth = value; view.OnOptionsChanged(); }
        }

        public bool RowAutoHeight
        {
            get { return rowAutoHeight; }
            set { rowAutoHeight = value; view.OnOptionsChanged(); }
        }

        public bool ShowDetailButtons { get; set; }

        public ShowButtonModeEnum ShowButtonMode { get; set; }

        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
    }

    public class GridOptionsBehavior
    {
        private readonly ColumnView view;
        private bool editable = true;
        private bool readOnly;

        internal GridOptionsBehavior(ColumnView view)
        {
            this.view = view;
            AutoPopulateColumns = true;
        }

        public bool Editable
        {
            get { return editable; }
            set { editable = value; view.OnOptionsChanged(); }
        }

        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; view.OnOptionsChanged(); }
        }

        public bool AutoPopulateColumns { get; set; }

        public bool KeepFocusedRowOnUpdate { get; set; }
    }

    public class GridOptionsCustomization
    {
        private readonly ColumnView view;
        private bool allowColumnMoving = true;
        private bool allowSort = true;

        internal GridOptionsCustomization(ColumnView view)
        {
            this.view = view;
            AllowFilter = true;
            AllowGroup = true;
            AllowRowSizing = false;
        }

        public bool AllowColumnMoving
        {
            get { return allowColumnMoving; }
            set { allowColumnMoving = value; view.OnOptionsChanged(); }
        }

        public bool AllowSort
        {
            get { return allowSort; }
            set { allowSort = value; view.OnOptionsChanged(); }
        }

        public bool AllowFilter { get; set; }

        public bool AllowGroup { get; set; }

        public bool AllowRowSizing { get; set; }
    }

    public class GridOptionsSelection
    {
        private readonly ColumnView view;
        private bool multiSelect;

        internal GridOptionsSelection(ColumnView view)
        {
            this.view = view;
            EnableAppearanceFocusedCell = true;
            EnableAppearanceFocusedRow = true;
            EnableAppearanceHideSelection = true;
        }

        public bool MultiSelect
        {
            get { return multiSelect; }
            set { multiSelect = value; view.OnOptionsChanged(); }
        }

        public GridMultiSelectMode MultiSelectMode { get; set; }

        public bool EnableAppearanceFocusedCell { get; set; }

        public bool EnableAppearanceFocusedRow { get; set; }

        public bool EnableAppearanceHideSelection { get; set; }

        public bool InvertSelection { get; set; }
    }

    public class GridOptionsFilter
    {
        public bool AllowFilterEditor { get; set; } = true;

        public bool AllowColumnMRUFilterList { get; set; } = true;

        public bool AllowMRUFilterList { get; set; } = true;
    }

    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;

        public bool EnableFooterMenu { get; set; } = true;

        public bool EnableGroupPanelMenu { get; set; } = true;
    }

    public class GridOptionsDetail
    {
        public bool EnableMasterViewMode { get; set; } = true;

        public bool ShowDetailTabs { get; set; } = true;

        public bool SmartDetailExpand { get; set; } = true;
    }

    public class GridOptionsPrint
    {
        public bool AutoWidth { get; set; } = true;
    }

    public class GridViewAppearances : IEnumerable<AppearanceObject>
    {
        internal GridViewAppearances(EventHandler changed)
        {
            Row = Create(changed);
            EvenRow = Create(changed);
            OddRow = Create(changed);
            FocusedRow = Create(changed);
            FocusedCell = Create(changed);
            SelectedRow = Create(changed);
            HideSelectionRow = Create(changed);
            HeaderPanel = Create(changed);
            Empty = Create(changed);
            FooterPanel = Create(changed);
            GroupPanel = Create(changed);
        }

        private static AppearanceObject Create(EventHandler changed)
        {
            AppearanceObject appearance = new AppearanceObject();
            appearance.Changed += changed;
            return appearance;
        }

        public AppearanceObject Row { get; private set; }

        public AppearanceObject EvenRow { get; private set; }

        public AppearanceObject OddRow { get; private set; }

        public AppearanceObject FocusedRow { get; private set; }

        public AppearanceObject FocusedCell { get; private set; }

        public AppearanceObject SelectedRow { get; private set; }

        public AppearanceObject HideSelectionRow { get; private set; }

        public AppearanceObject HeaderPanel { get; private set; }

        public AppearanceObject Empty { get; private set; }

        public AppearanceObject FooterPanel { get; private set; }

        public AppearanceObject GroupPanel { get; private set; }

        public IEnumerator<AppearanceObject> GetEnumerator()
        {
            yield return Row;
            yield return EvenRow;
            yield return OddRow;
            yield return FocusedRow;
            yield return FocusedCell;
            yield return SelectedRow;
            yield return HideSelectionRow;
            yield return HeaderPanel;
            yield return Empty;
            yield return FooterPanel;
            yield return GroupPanel;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest
    {
        None,
        EmptyRow,
        Row,
        RowCell,
        RowIndicator,
        Column,
        ColumnPanel,
        MasterTabPageHeader,
        VScrollBar,
        HScrollBar
    }

    /// <summary>
    /// What lies under a point of a grid view.
    /// </summary>
    public class GridHitInfo
    {
        internal GridHitInfo(Point hitPoint, GridHitTest hitTest, int rowHandle, GridColumn column)
        {
            HitPoint = hitPoint;
            HitTest = hitTest;
            RowHandle = rowHandle;
            Column = column;
        }

        public Point HitPoint { get; private set; }

        public GridHitTest HitTest { get; private set; }

        public int RowHandle { get; private set; }

        public GridColumn Column { get; private set; }

        public bool InRow
        {
            get { return HitTest == GridHitTest.Row || HitTest == GridHitTest.RowCell || HitTest == GridHitTest.RowIndicator; }
        }

        public bool InRowCell
        {
            get { return HitTest == GridHitTest.RowCell; }
        }

        /// <summary>
        /// In this stub InColumn is internal. In the library's GridHitInfo it is public, like InRow
        /// and InRowCell.
        /// </summary>
        internal bool InColumn
        {
            get { return HitTest == GridHitTest.Column; }
        }

        public bool IsValid
        {
            get { return HitTest != GridHitTest.None; }
        }
    }

    /// <summary>
    /// A drawn cell: its place, its editor view and the button area of a master row.
    /// </summary>
    public class GridCellInfo
    {
        internal GridCellInfo(GridColumn column, int rowHandle, Rectangle bounds, BaseEditViewInfo viewInfo)
        {
            Column = column;
            RowHandle = rowHandle;
            Bounds = bounds;
            ViewInfo = viewInfo;
        }

        public GridColumn Column { get; private set; }

        public int RowHandle { get; private set; }

        public Rectangle Bounds { get; private set; }

        public BaseEditViewInfo ViewInfo { get; private set; }

        public Rectangle CellButtonRect { get; set; }
    }

    public class GridRowInfo
    {
        internal GridRowInfo(int rowHandle, Rectangle bounds)
        {
            RowHandle = rowHandle;
            Bounds = bounds;
        }

        public int RowHandle { get; private set; }

        public Rectangle Bounds { get; private set; }
    }

    public class GridViewRects
    {
        internal GridViewRects(Rectangle rows)
        {
            Rows = rows;
        }

        public Rectangle Rows { get; private set; }
    }

    public class GridColumnInfoArgs
    {
        internal GridColumnInfoArgs(GridColumn column, Rectangle bounds)
        {
            Column = column;
            Bounds = bounds;
        }

        public GridColumn Column { get; private set; }

        public Rectangle Bounds { get; private set; }
    }

    public class GridColumnsInfo
    {
        private readonly GridView view;

        internal GridColumnsInfo(GridView view)
        {
            this.view = view;
        }

        /// <summary>
        /// The header of a column, or null when it is not shown.
        /// </summary>
        public GridColumnInfoArgs this[GridColumn column]
        {
            get
            {
                Rectangle bounds = view.GetColumnHeaderBounds(column);
                return bounds.IsEmpty ? null : new GridColumnInfoArgs(column, bounds);
            }
        }
    }

    public class GridViewInfo
    {
        private readonly GridView view;

        internal GridViewInfo(GridView view)
        {
            this.view = view;
            ColumnsInfo = new GridColumnsInfo(view);
        }

        public GridColumnsInfo ColumnsInfo { get; private set; }

        public GridViewRects ViewRects
        {
            get { return view.CalcViewRects(); }
        }

        public GridRowInfo GetGridRowInfo(int rowHandle)
        {
            Rectangle bounds = view.GetRowBounds(rowHandle);
            return bounds.IsEmpty ? null : new GridRowInfo(rowHandle, bounds);
        }
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class OptionsBand
    {
        public bool AllowHotTrack { get; set; } = true;

        public bool AllowPress { get; set; } = true;

        public bool AllowMove { get; set; } = true;

        public bool AllowSize { get; set; } = true;

        public bool ShowCaption { get; set; } = true;
    }

    public class BandedGridColumn : GridColumn
    {
        /// <summary>
        /// In this stub OwnerBand is internal and set only by GridBandColumnCollection on insert.
        /// The library's BandedGridColumn has a public OwnerBand that callers can also assign to
        /// move the column to another band.
        /// </summary>
        internal GridBand OwnerBand { get; set; }
    }

    public class GridBandColumnCollection : CollectionBase
    {
        private readonly GridBand band;

        internal GridBandColumnCollection(GridBand band)
        {
            this.band = band;
        }

        public BandedGridColumn this[int index]
        {
            get { return (BandedGridColumn)List[index]; }
        }

        public int Add(BandedGridColumn column)
        {
            return List.Add(column);
        }

        public void AddRange(BandedGridColumn[] columns)
        {
            foreach (BandedGridColumn column in columns)
            {
                List.Add(column);
            }
        }

        protected override void OnInsertComplete(int index, object value)
        {
            ((BandedGridColumn)value).OwnerBand = band;
        }
    }

    /// <summary>
    /// A header spanning a group of columns of a banded view.
    /// </summary>
    public class GridBand : Component
    {
        private bool visible = true;
        private int visibleIndex;

        public GridBand()
        {
            Columns = new GridBandColumnCollection(this);
            OptionsBand = new OptionsBand();
            AppearanceHeader = new AppearanceObject();
            Width = 75;
        }

        public string Name { get; set; }

        public string Caption { get; set; }

        public GridBandColumnCollection Columns { get; private set; }

        public OptionsBand OptionsBand { get; private set; }

        public AppearanceObject AppearanceHeader { get; private set; }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        public int VisibleIndex
        {
            get { return visible ? visibleIndex : -1; }
            set { visibleIndex = value; visible = value >= 0; }
        }

        public int Width { get; set; }

        public object Tag { get; set; }
    }

    public class GridBandCollection : CollectionBase
    {
        public GridBand this[int index]
        {
            get { return (GridBand)List[index]; }
        }

        public int Add(GridBand band)
        {
            return List.Add(band);
        }

        public void AddRange(GridBand[] bands)
        {
            foreach (GridBand band in bands)
            {
                List.Add(band);
            }
        }
    }

    public class BandHeaderCustomDrawEventArgs : Base.CustomDrawObjectEventArgs
    {
        public BandHeaderCustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance,
            ObjectPainter painter, ObjectInfoArgs info, GridBand band)
            : base(cache, bounds, appearance, painter, info)
        {
            Band = band;
        }

        public GridBand Band { get; private set; }
    }

    public delegate void BandHeaderCustomDrawEventHandler(object sender, BandHeaderCustomDrawEventArgs e);
}
