// Stands in for the DevExpress WinForms controls: the tree list, drawn with columns over a WinForms TreeView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class TreeListRowInfo
    {
        internal TreeListRowInfo(Rectangle bounds)
        {
            Bounds = bounds;
        }

        public Rectangle Bounds { get; private set; }
    }

    public class TreeListRowsInfo
    {
        private readonly TreeList owner;

        internal TreeListRowsInfo(TreeList owner)
        {
            this.owner = owner;
        }

        public TreeListRowInfo this[TreeListNode node]
        {
            get
            {
                Rectangle row = owner.RowBounds(node);
                return row.IsEmpty ? null : new TreeListRowInfo(row);
            }
        }
    }

    public class TreeListViewInfo
    {
        internal TreeListViewInfo(TreeList owner)
        {
            RowsInfo = new TreeListRowsInfo(owner);
        }

        public TreeListRowsInfo RowsInfo { get; private set; }
    }

    /// <summary>
    /// A tree of nodes with cell values in columns. Nodes come from AppendNode (unbound), a list
    /// with key and parent fields (bound), or a data source that answers for each node (virtual).
    /// The rows are drawn by the tree list: row indicator, expand buttons, images and cells.
    /// </summary>
    public class TreeList : TreeView, ISupportInitialize
    {
        private const int ButtonSize = 9;
        private const int ImageSize = 16;
        private readonly TreeListNodes rootNodes;
        private readonly Dictionary<Type, RepositoryItem> defaultEditors = new Dictionary<Type, RepositoryItem>();
        private object dataSource;
        private PropertyDescriptorCollection dataProperties = PropertyDescriptorCollection.Empty;
        private object stateImageList;
        private object selectImageList;
        private int unboundLoadCount;
        private int initCount;
        private Control editor;
        private TreeListNode editingNode;
        private TreeListColumn editingColumn;
        private bool closingEditor;
        private TreeListNode lastFocusedNode;
        private Point dragStart = Point.Empty;
        private TreeListNode dragNode;
        private MouseEventHandler monoMouseDown;
        private MouseEventHandler monoMouseUp;
        private MouseEventHandler monoMouseMove;
        private ToolTipController toolTipController;

        /// <summary>
        /// Nodes of a virtual data source, asked once: a data source may implement it through
        /// this nested name.
        /// </summary>
        public interface IVirtualTreeListData
        {
            void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info);

            void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info);

            void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info);
        }

        public TreeList()
        {
            rootNodes = new TreeListNodes(this, null);
            Columns = new TreeListColumnCollection(this);
            OptionsView = new TreeListOptionsView(this);
            OptionsBehavior = new TreeListOptionsBehavior();
            OptionsSelection = new TreeListOptionsSelection();
            OptionsMenu = new TreeListOptionsMenu();
            OptionsNavigation = new TreeListOptionsNavigation();
            OptionsPrint = new TreeListOptionsPrint();
            Appearance = new TreeListAppearanceCollection();
            AppearancePrint = new TreeListAppearanceCollection();
            RepositoryItems = new RepositoryItemCollection();
            Selection = new TreeListMultiSelection(this);
            ViewInfo = new TreeListViewInfo(this);
            KeyFieldName = "ID";
            ParentFieldName = "ParentID";
            TreeLevelWidth = 18;
            HorzScrollStep = 3;
            DrawMode = TreeViewDrawMode.OwnerDrawAll;
            FullRowSelect = true;
            ShowLines = false;
            HideSelection = false;
            ShowPlusMinus = true;
            ItemHeight = Math.Max(18, Font.Height + 5);
            TakeOverMouseHandling();
        }

        public event FocusedNodeChangedEventHandler FocusedNodeChanged;

        public event BeforeExpandEventHandler BeforeExpand;

        public event BeforeDragNodeEventHandler BeforeDragNode;

        public event DragObjectOverEventHandler DragObjectOver;

        public event GetStateImageEventHandler GetStateImage;

        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;

        public event GetCustomNodeCellEditEventHandler CustomNodeCellEdit;

        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;

        public event CustomDrawNodeIndicatorEventHandler CustomDrawNodeIndicator;

        public event CellValueChangedEventHandler CellValueChanged;

        public event ColumnWidthChangedEventHandler ColumnWidthChanged;

        public event EventHandler SelectionChanged;

        public event CancelEventHandler ShowingEditor;

        public event EventHandler ShownEditor;

        public event EventHandler HiddenEditor;

        public event KeyEventHandler EditorKeyDown;

        public event KeyPressEventHandler EditorKeyPress;

        public TreeListColumnCollection Columns { get; private set; }

        public new TreeListNodes Nodes
        {
            get { return rootNodes; }
        }

        internal TreeNodeCollection BaseNodes
        {
            get { return base.Nodes; }
        }

        public TreeListOptionsView OptionsView { get; private set; }

        public TreeListOptionsBehavior OptionsBehavior { get; private set; }

        public TreeListOptionsSelection OptionsSelection { get; private set; }

        public TreeListOptionsMenu OptionsMenu { get; private set; }

        public TreeListOptionsNavigation OptionsNavigation { get; private set; }

        public TreeListOptionsPrint OptionsPrint { get; private set; }

        public TreeListAppearanceCollection Appearance { get; private set; }

        public TreeListAppearanceCollection AppearancePrint { get; private set; }

        public RepositoryItemCollection RepositoryItems { get; private set; }

        public TreeListMultiSelection Selection { get; private set; }

        public TreeListViewInfo ViewInfo { get; private set; }

        public string KeyFieldName { get; set; }

        public string ParentFieldName { get; set; }

        public int TreeLevelWidth { get; set; }

        /// <summary>
        /// This stub stores the value but nothing here reads it. In DevExpress it sets how far one
        /// horizontal scroll step moves.
        /// </summary>
        public int HorzScrollStep { get; set; }

        /// <summary>
        /// This stub stores the value but never uses it when drawing. In DevExpress it sets the
        /// width of the line that separates fixed columns.
        /// </summary>
        public int FixedLineWidth { get; set; }

        public int MinWidth { get; set; }

        public ShowButtonModeEnum ShowButtonMode { get; set; }

        public object MenuManager { get; set; }

        /// <summary>
        /// Any value except NoBorder is stored as a 3D border and read back as Default in this
        /// stub. DevExpress keeps the style that was assigned, such as Simple or Flat.
        /// </summary>
        public new BorderStyles BorderStyle
        {
            get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Default; }
            set { base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D; }
        }

        public bool HasFocus
        {
            get { return ContainsFocus; }
        }

        public TreeListState State
        {
            // This stub reports only Regular or Editing. DevExpress also reports other states, for
            // example while a column is being dragged or sized.
            get { return editor != null ? TreeListState.Editing : TreeListState.Regular; }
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

        public new object StateImageList
        {
            get { return stateImageList; }
            set { stateImageList = value; Invalidate(); }
        }

        public object SelectImageList
        {
            get { return selectImageList; }
            set { selectImageList = value; Invalidate(); }
        }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                if (initCount == 0)
                {
                    LoadData();
                }
            }
        }

        public BaseEdit ActiveEditor
        {
            get { return editor as BaseEdit; }
        }

        public TreeListNode FocusedNode
        {
            get { return SelectedNode as TreeListNode; }
            set
            {
                if (value != null && !value.Visible)
                {
                    return;
                }
                SelectedNode = value;
                if (value == null)
                {
                    CheckFocusedNodeChanged();
                }
            }
        }

        private TreeListColumn focusedColumn;

        public TreeListColumn FocusedColumn
        {
            get { return focusedColumn ?? FirstVisibleColumn(); }
            set { focusedColumn = value; Invalidate(); }
        }

        public void BeginInit()
        {
            initCount++;
        }

        public void EndInit()
        {
            if (initCount > 0)
            {
                initCount--;
            }
            if (initCount == 0 && dataSource != null)
            {
                LoadData();
            }
        }

        public void BeginUnboundLoad()
        {
            unboundLoadCount++;
            BeginUpdate();
        }

        public void EndUnboundLoad()
        {
            if (unboundLoadCount > 0)
            {
                unboundLoadCount--;
                EndUpdate();
            }
            Invalidate();
        }

        public void ForceInitialize()
        {
            if (dataSource != null && rootNodes.Count == 0)
            {
                LoadData();
            }
        }

        internal int NextVisibleIndex()
        {
            int max = -1;
            foreach (TreeListColumn column in Columns)
            {
                if (column.Visible)
                {
                    max = Math.Max(max, column.RawVisibleIndex);
                }
            }
            return max + 1;
        }

        internal List<TreeListColumn> VisibleColumns()
        {
            List<TreeListColumn> visible = new List<TreeListColumn>();
            foreach (TreeListColumn column in Columns)
            {
                if (column.Visible)
                {
                    visible.Add(column);
                }
            }
            visible.Sort((a, b) => a.RawVisibleIndex.CompareTo(b.RawVisibleIndex));
            return visible;
        }

        private TreeListColumn FirstVisibleColumn()
        {
            List<TreeListColumn> visible = VisibleColumns();
            return visible.Count > 0 ? visible[0] : null;
        }

        internal TreeListColumn ResolveColumn(object columnID)
        {
            TreeListColumn column = columnID as TreeListColumn;
            if (column != null)
            {
                return column;
            }
            string name = columnID as string;
            if (name != null)
            {
                return Columns[name];
            }
            if (columnID is int)
            {
                int index = (int)columnID;
                return index >= 0 && index < Columns.Count ? Columns[index] : null;
            }
            return null;
        }

        /// <summary>
        /// Adds a node with the given values (an object array, a data row or one value) under a parent.
        /// </summary>
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            return AppendNode(nodeData, parentNode, null);
        }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, object tag)
        {
            object[] values = ToValues(nodeData);
            TreeListNode node = new TreeListNode(this, values, null);
            node.Tag = tag;
            TreeListNodes target = parentNode != null ? parentNode.Nodes : rootNodes;
            target.AddNode(node);
            UpdateNodeImages(node);
            return node;
        }

        public TreeListNode AppendNode(object nodeData, int parentNodeId)
        {
            return AppendNode(nodeData, parentNodeId < 0 ? null : FindNodeByID(parentNodeId));
        }

        public TreeListNode AppendNode(object nodeData, int parentNodeId, object tag)
        {
            return AppendNode(nodeData, parentNodeId < 0 ? null : FindNodeByID(parentNodeId), tag);
        }

        private object[] ToValues(object nodeData)
        {
            object[] array = nodeData as object[];
            if (array != null)
            {
                return array;
            }
            DataRow row = nodeData as DataRow;
            if (row != null)
            {
                object[] values = new object[Columns.Count];
                for (int i = 0; i < Columns.Count; i++)
                {
                    string field = Columns[i].FieldName;
                    values[i] = !string.IsNullOrEmpty(field) && row.Table.Columns.Contains(field) ? row[field] : null;
                }
                return values;
            }
            return nodeData == null ? new object[Columns.Count] : new object[] { nodeData };
        }

        internal TreeListNode FindNodeByID(int id)
        {
            foreach (TreeListNode node in AllNodes())
            {
                if (node.Id == id)
                {
                    return node;
                }
            }
            return null;
        }

        internal IEnumerable<TreeListNode> AllNodes()
        {
            Stack<TreeListNodes> pending = new Stack<TreeListNodes>();
            pending.Push(rootNodes);
            while (pending.Count > 0)
            {
                foreach (TreeListNode node in pending.Pop())
                {
                    yield return node;
                    pending.Push(node.Nodes);
                }
            }
        }

        public object GetDataRecordByNode(TreeListNode node)
        {
            return node != null ? node.DataRow : null;
        }

        public new void ExpandAll()
        {
            BeginUpdate();
            foreach (TreeListNode node in rootNodes)
            {
                node.ExpandAll();
            }
            EndUpdate();
        }

        public void SetFocusedNode(TreeListNode node)
        {
            FocusedNode = node;
        }

        public void InvalidateNode(TreeListNode node)
        {
            Rectangle row = RowBounds(node);
            if (!row.IsEmpty)
            {
                Invalidate(row);
            }
        }

        /// <summary>
        /// Makes columns for the fields of the data source's rows.
        /// </summary>
        public void PopulateColumns()
        {
            Columns.Clear();
            int index = 0;
            foreach (PropertyDescriptor property in dataProperties)
            {
                if (typeof(IList).IsAssignableFrom(property.PropertyType) && !property.PropertyType.IsArray)
                {
                    continue;
                }
                TreeListColumn column = new TreeListColumn();
                column.FieldName = property.Name;
                column.Caption = property.DisplayName;
                column.RawVisibleIndex = index++;
                column.Visible = true;
                Columns.Add(column);
            }
        }

        public void BestFitColumns()
        {
            foreach (TreeListColumn column in VisibleColumns())
            {
                BestFitColumn(column);
            }
        }

        internal void BestFitColumn(TreeListColumn column)
        {
            int width = TextRenderer.MeasureText(column.Caption ?? string.Empty, Font).Width + 16;
            foreach (TreeListNode node in AllNodes())
            {
                width = Math.Max(width, TextRenderer.MeasureText(GetDisplayText(node, column), Font).Width + 10);
            }
            column.Width = Math.Max(column.MinWidth, width);
        }

        /// <summary>
        /// Builds the nodes again from the data source, keeping expanded and focused rows.
        /// </summary>
        public void RefreshDataSource()
        {
            LoadData();
        }

        private void LoadData()
        {
            if (dataSource == null)
            {
                if (unboundLoadCount == 0)
                {
                    HideEditor();
                    rootNodes.Clear();
                    Selection.Clear();
                    CheckFocusedNodeChanged();
                }
                return;
            }
            HashSet<object> expanded = new HashSet<object>();
            object focused = FocusedNode != null ? FocusedNode.DataRow : null;
            foreach (TreeListNode node in AllNodes())
            {
                if (node.IsExpanded && node.DataRow != null)
                {
                    expanded.Add(node.DataRow);
                }
            }
            BeginUpdate();
            try
            {
                HideEditor();
                rootNodes.Clear();
                IVirtualTreeListData virtualData = dataSource as IVirtualTreeListData;
                if (virtualData != null)
                {
                    IList virtualList = dataSource as IList;
                    dataProperties = virtualList != null ? XtraGrid.Views.Base.DataSourceReader.GetItemProperties(virtualList)
                        : TypeDescriptor.GetProperties(dataSource);
                    if (Columns.Count == 0 && OptionsBehavior.AutoPopulateColumns)
                    {
                        PopulateColumns();
                    }
                    // A list source is the top level itself; its rows give their children.
                    foreach (object child in virtualList ?? VirtualChildren(dataSource))
                    {
                        AddVirtualNode(child, rootNodes);
                    }
                }
                else
                {
                    LoadBoundData();
                }
                TreeListNode focusNode = null;
                foreach (TreeListNode node in AllNodes())
                {
                    if (node.DataRow != null && expanded.Contains(node.DataRow))
                    {
                        ExpandNode(node);
                    }
                    if (focused != null && Equals(node.DataRow, focused))
                    {
                        focusNode = node;
                    }
                }
                if (focusNode != null)
                {
                    SelectedNode = focusNode;
                }
                else if (rootNodes.Count > 0 && SelectedNode == null)
                {
                    SelectedNode = rootNodes.FirstNode;
                }
            }
            finally
            {
                EndUpdate();
            }
            CheckFocusedNodeChanged();
            Invalidate();
        }

        private void LoadBoundData()
        {
            IList list = XtraGrid.Views.Base.DataSourceReader.GetList(dataSource, null);
            dataProperties = XtraGrid.Views.Base.DataSourceReader.GetItemProperties(list);
            if (Columns.Count == 0 && OptionsBehavior.AutoPopulateColumns)
            {
                PopulateColumns();
            }
            if (list == null)
            {
                return;
            }
            PropertyDescriptor key = dataProperties.Find(KeyFieldName ?? string.Empty, true);
            PropertyDescriptor parent = dataProperties.Find(ParentFieldName ?? string.Empty, true);
            if (key == null || parent == null)
            {
                foreach (object row in list)
                {
                    rootNodes.AddNode(CreateBoundNode(row));
                }
                return;
            }
            Dictionary<object, TreeListNode> byKey = new Dictionary<object, TreeListNode>();
            List<KeyValuePair<object, TreeListNode>> pending = new List<KeyValuePair<object, TreeListNode>>();
            foreach (object row in list)
            {
                TreeListNode node = CreateBoundNode(row);
                object id = key.GetValue(row);
                if (id != null && id != DBNull.Value && !byKey.ContainsKey(id))
                {
                    byKey.Add(id, node);
                }
                pending.Add(new KeyValuePair<object, TreeListNode>(parent.GetValue(row), node));
            }
            foreach (KeyValuePair<object, TreeListNode> entry in pending)
            {
                TreeListNode parentNode;
                if (entry.Key != null && entry.Key != DBNull.Value 
                    && byKey.TryGetValue(entry.Key, out parentNode) && parentNode != entry.Value)
                {
                    parentNode.Nodes.AddNode(entry.Value);
                }
                else
                {
                    rootNodes.AddNode(entry.Value);
                }
            }
        }

        private TreeListNode CreateBoundNode(object row)
        {
            TreeListNode node = new TreeListNode(this, null, row);
            UpdateNodeImages(node);
            return node;
        }

        private IList VirtualChildren(object row)
        {
            IVirtualTreeListData virtualData = dataSource as IVirtualTreeListData;
            if (virtualData == null || row == null)
            {
                return new object[0];
            }
            VirtualTreeGetChildNodesInfo info = new VirtualTreeGetChildNodesInfo(row);
            virtualData.VirtualTreeGetChildNodes(info);
            return info.Children ?? new object[0];
        }

        private void AddVirtualNode(object row, TreeListNodes target)
        {
            TreeListNode node = new TreeListNode(this, null, row);
            node.PendingChildren = VirtualChildren(row);
            target.AddNode(node);
            UpdateNodeImages(node);
        }

        /// <summary>
        /// Creates the children of a virtual node that were only asked for so far.
        /// </summary>
        private void MaterializeChildren(TreeListNode node)
        {
            IList pending = node.PendingChildren;
            if (pending == null)
            {
                return;
            }
            node.PendingChildren = null;
            foreach (object child in pending)
            {
                AddVirtualNode(child, node.Nodes);
            }
        }

        internal void ExpandNode(TreeListNode node)
        {
            if (node.IsExpanded)
            {
                return;
            }
            BeforeExpandEventArgs args = new BeforeExpandEventArgs(node);
            BeforeExpandEventHandler handler = BeforeExpand;
            if (handler != null)
            {
                handler(this, args);
            }
            MaterializeChildren(node);
            node.Expand();
            UpdateNodeImages(node);
            Invalidate();
        }

        protected override void OnAfterCollapse(TreeViewEventArgs e)
        {
            base.OnAfterCollapse(e);
            TreeListNode node = e.Node as TreeListNode;
            if (node != null)
            {
                UpdateNodeImages(node);
            }
            Invalidate();
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            TreeListNode node = e.Node as TreeListNode;
            if (node != null && node.PendingChildren != null)
            {
                MaterializeChildren(node);
            }
            base.OnBeforeExpand(e);
        }

        internal object GetNodeValue(TreeListNode node, TreeListColumn column)
        {
            if (node == null || column == null)
            {
                return null;
            }
            IVirtualTreeListData virtualData = dataSource as IVirtualTreeListData;
            if (virtualData != null && node.DataRow != null)
            {
                VirtualTreeGetCellValueInfo info = new VirtualTreeGetCellValueInfo(node.DataRow, column);
                virtualData.VirtualTreeGetCellValue(info);
                return info.CellData;
            }
            if (node.DataRow != null)
            {
                return FieldValue(node.DataRow, column.FieldName);
            }
            int index = Columns.IndexOf(column);
            return node.Values != null && index >= 0 && index < node.Values.Length ? node.Values[index] : null;
        }

        private object FieldValue(object row, string fieldName)
        {
            if (row == null || string.IsNullOrEmpty(fieldName))
            {
                return null;
            }
            PropertyDescriptor property = dataProperties.Find(fieldName, true) ?? TypeDescriptor.GetProperties(row).Find(fieldName, true);
            return property != null ? property.GetValue(row) : null;
        }

        internal void SetNodeValue(TreeListNode node, TreeListColumn column, object value)
        {
            if (node == null || column == null)
            {
                return;
            }
            IVirtualTreeListData virtualData = dataSource as IVirtualTreeListData;
            if (virtualData != null && node.DataRow != null)
            {
                VirtualTreeSetCellValueInfo info = new VirtualTreeSetCellValueInfo(node.DataRow, column, GetNodeValue(node, column), value);
                virtualData.VirtualTreeSetCellValue(info);
                if (info.Cancel)
                {
                    return;
                }
            }
            else if (node.DataRow != null)
            {
                PropertyDescriptor property = dataProperties.Find(column.FieldName ?? string.Empty, true)
                    ?? TypeDescriptor.GetProperties(node.DataRow).Find(column.FieldName ?? string.Empty, true);
                if (property == null || property.IsReadOnly)
                {
                    return;
                }
                property.SetValue(node.DataRow, ConvertTo(value, property.PropertyType));
            }
            else
            {
                int index = Columns.IndexOf(column);
                if (index < 0)
                {
                    return;
                }
                object[] values = node.Values ?? new object[Columns.Count];
                if (values.Length <= index)
                {
                    Array.Resize(ref values, Columns.Count);
                }
                values[index] = value;
                node.Values = values;
            }
            InvalidateNode(node);
            CellValueChangedEventHandler changed = CellValueChanged;
            if (changed != null)
            {
                changed(this, new CellValueChangedEventArgs(node, column, value));
            }
        }

        private static object ConvertTo(object value, Type type)
        {
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || target.IsInstanceOfType(value))
            {
                return value;
            }
            try
            {
                return target.IsEnum ? Enum.Parse(target, Convert.ToString(value, CultureInfo.InvariantCulture))
                    : Convert.ChangeType(value, target, CultureInfo.CurrentCulture);
            }
            catch (FormatException)
            {
                return value;
            }
            catch (InvalidCastException)
            {
                return value;
            }
        }

        internal string GetDisplayText(TreeListNode node, TreeListColumn column)
        {
            object value = GetNodeValue(node, column);
            if (value == null || value == DBNull.Value)
            {
                return string.Empty;
            }
            if (column.Format.FormatType != FormatType.None || !string.IsNullOrEmpty(column.Format.FormatString))
            {
                return column.Format.GetDisplayText(value);
            }
            RepositoryItem item = GetCellItem(node, column, false);
            return item.GetDisplayText(value);
        }

        internal RepositoryItem GetCellItem(TreeListNode node, TreeListColumn column, bool forEditing)
        {
            RepositoryItem item = column.ColumnEdit;
            GetCustomNodeCellEditEventHandler handler = CustomNodeCellEdit;
            if (handler != null)
            {
                GetCustomNodeCellEditEventArgs args = new GetCustomNodeCellEditEventArgs(node, column, item);
                handler(this, args);
                item = args.RepositoryItem;
            }
            if (item != null)
            {
                return item;
            }
            object value = GetNodeValue(node, column);
            Type type = value != null ? value.GetType() : typeof(string);
            RepositoryItem defaultItem;
            if (!defaultEditors.TryGetValue(type, out defaultItem))
            {
                defaultItem = type == typeof(bool) ? (RepositoryItem)new RepositoryItemCheckEdit() : new RepositoryItemTextEdit();
                defaultEditors.Add(type, defaultItem);
            }
            return defaultItem;
        }

        internal void ChangeNodeVisibility(TreeListNode node, bool visible)
        {
            TreeListNodes owner = node.OwnerCollection;
            MethodInvoker change = () =>
            {
                if (node.OwnerCollection != owner || node.Visible != visible)
                {
                    return;
                }
                if (visible)
                {
                    owner.Show(node);
                }
                else
                {
                    if (FocusedNode == node)
                    {
                        SelectedNode = null;
                    }
                    owner.Hide(node);
                }
                Invalidate();
            };
            if (painting && IsHandleCreated)
            {
                BeginInvoke(change);
            }
            else
            {
                change();
            }
        }

        /// <summary>
        /// Asks the handlers for a node's state and select images.
        /// </summary>
        internal void UpdateNodeImages(TreeListNode node)
        {
            // Only GetStateImage is raised here, so a node's select image is never asked for.
            // DevExpress also raises GetSelectImage for that image.
            GetStateImageEventHandler state = GetStateImage;
            if (state != null)
            {
                GetStateImageEventArgs args = new GetStateImageEventArgs(node, node.StateImageIndex);
                state(this, args);
                node.StateImageIndex = args.NodeImageIndex;
            }
        }

        internal void OnSelectionChanged()
        {
            Invalidate();
            EventHandler handler = SelectionChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            if (!OptionsSelection.MultiSelect || (ModifierKeys & Keys.Control) == 0)
            {
                Selection.Set(e.Node as TreeListNode);
            }
            else
            {
                Selection.Add(e.Node as TreeListNode);
            }
            CheckFocusedNodeChanged();
            Invalidate();
        }

        private void CheckFocusedNodeChanged()
        {
            TreeListNode focused = FocusedNode;
            if (focused == lastFocusedNode)
            {
                return;
            }
            TreeListNode old = lastFocusedNode;
            lastFocusedNode = focused;
            if (editor != null)
            {
                CloseEditor();
            }
            if (old != null && old.TreeView == this)
            {
                UpdateNodeImages(old);
            }
            if (focused != null)
            {
                UpdateNodeImages(focused);
            }
            FocusedNodeChangedEventHandler handler = FocusedNodeChanged;
            if (handler != null)
            {
                handler(this, new FocusedNodeChangedEventArgs(old, focused));
            }
        }

        private int IndicatorWidth
        {
            get { return OptionsView.ShowIndicator ? 14 : 0; }
        }

        /// <summary>
        /// The row of a node in client coordinates, or empty when not shown.
        /// </summary>
        internal Rectangle RowBounds(TreeListNode node)
        {
            if (node == null || node.TreeView != this || !node.IsVisible)
            {
                return Rectangle.Empty;
            }
            return new Rectangle(0, node.Bounds.Y, ClientSize.Width, ItemHeight);
        }

        private int LevelOf(TreeListNode node)
        {
            int level = 0;
            TreeListNode parent = node.ParentNode;
            while (parent != null)
            {
                level++;
                parent = parent.ParentNode;
            }
            return level;
        }

        private Rectangle ButtonBounds(TreeListNode node, Rectangle row)
        {
            int level = LevelOf(node);
            int offset = OptionsView.ShowRoot ? level : level - 1;
            if (offset < 0 || !OptionsView.ShowButtons)
            {
                return Rectangle.Empty;
            }
            int x = IndicatorWidth + offset * TreeLevelWidth + (TreeLevelWidth - ButtonSize) / 2;
            return new Rectangle(x, row.Y + (row.Height - ButtonSize) / 2, ButtonSize, ButtonSize);
        }

        private int ContentLeft(TreeListNode node)
        {
            int level = LevelOf(node) + (OptionsView.ShowRoot ? 1 : 0);
            return IndicatorWidth + level * TreeLevelWidth;
        }

        private Rectangle StateImageBounds(TreeListNode node, Rectangle row)
        {
            if (stateImageList == null || node.StateImageIndex < 0)
            {
                return Rectangle.Empty;
            }
            return new Rectangle(ContentLeft(node), row.Y + (row.Height - ImageSize) / 2, ImageSize, ImageSize);
        }

        private Rectangle SelectImageBounds(TreeListNode node, Rectangle row)
        {
            int index = node.SelectImageIndex >= 0 ? node.SelectImageIndex : node.ImageIndex;
            if (selectImageList == null || index < 0)
            {
                return Rectangle.Empty;
            }
            int x = ContentLeft(node);
            Rectangle state = StateImageBounds(node, row);
            if (!state.IsEmpty)
            {
                x = state.Right + 2;
            }
            return new Rectangle(x, row.Y + (row.Height - ImageSize) / 2, ImageSize, ImageSize);
        }

        /// <summary>
        /// The cell areas of the visible columns in a row; the first column starts after the tree part.
        /// </summary>
        private List<KeyValuePair<TreeListColumn, Rectangle>> CellBounds(TreeListNode node, Rectangle row)
        {
            List<KeyValuePair<TreeListColumn, Rectangle>> cells = new List<KeyValuePair<TreeListColumn, Rectangle>>();
            List<TreeListColumn> visible = VisibleColumns();
            if (visible.Count == 0)
            {
                return cells;
            }
            int total = 0;
            foreach (TreeListColumn column in visible)
            {
                total += column.Width;
            }
            int available = Math.Max(1, row.Width - IndicatorWidth);
            double scale = OptionsView.AutoWidth && total > 0 ? (double)available / total : 1.0;
            int x = IndicatorWidth;
            int treeRight = ContentLeft(node);
            Rectangle state = StateImageBounds(node, row);
            Rectangle select = SelectImageBounds(node, row);
            if (!select.IsEmpty)
            {
                treeRight = select.Right + 2;
            }
            else if (!state.IsEmpty)
            {
                treeRight = state.Right + 2;
            }
            for (int i = 0; i < visible.Count; i++)
            {
                int width = i == visible.Count - 1 && OptionsView.AutoWidth ? row.Width - x : (int)(visible[i].Width * scale);
                int left = i == 0 ? Math.Max(x, treeRight) : x;
                cells.Add(new KeyValuePair<TreeListColumn, Rectangle>(visible[i], new Rectangle(left, row.Y, Math.Max(0, x + width - left), row.Height)));
                x += width;
            }
            return cells;
        }

        /// <summary>
        /// What is under a point given in client coordinates.
        /// </summary>
        public TreeListHitInfo CalcHitInfo(Point point)
        {
            // Hits are found only within node rows. Unlike DevExpress, this stub has no column
            // header panel to hit, so header and column-edge hit types never occur.
            TreeListNode node = GetNodeAt(new Point(Math.Max(1, Math.Min(ClientSize.Width - 1, point.X)), point.Y)) as TreeListNode;
            if (node == null)
            {
                HitInfoType hitType = ClientRectangle.Contains(point) ? HitInfoType.Empty : HitInfoType.None;
                return new TreeListHitInfo(point, hitType, null, null);
            }
            Rectangle row = RowBounds(node);
            if (point.X < IndicatorWidth)
            {
                return new TreeListHitInfo(point, HitInfoType.RowIndicator, node, null);
            }
            Rectangle button = ButtonBounds(node, row);
            if (node.HasChildren && !button.IsEmpty && Rectangle.Inflate(button, 3, 3).Contains(point))
            {
                return new TreeListHitInfo(point, HitInfoType.Button, node, null);
            }
            if (StateImageBounds(node, row).Contains(point))
            {
                return new TreeListHitInfo(point, HitInfoType.StateImage, node, null);
            }
            if (SelectImageBounds(node, row).Contains(point))
            {
                return new TreeListHitInfo(point, HitInfoType.SelectImage, node, null);
            }
            foreach (KeyValuePair<TreeListColumn, Rectangle> cell in CellBounds(node, row))
            {
                if (cell.Value.Contains(point))
                {
                    return new TreeListHitInfo(point, HitInfoType.Cell, node, cell.Key);
                }
            }
            return new TreeListHitInfo(point, HitInfoType.Row, node, null);
        }

        public TreeListHitInfo CalcHitInfo(int x, int y)
        {
            return CalcHitInfo(new Point(x, y));
        }

        private bool painting;

        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            TreeListNode node = e.Node as TreeListNode;
            if (node == null)
            {
                e.DrawDefault = true;
                base.OnDrawNode(e);
                return;
            }
            painting = true;
            try
            {
                DrawRow(e.Graphics, node);
            }
            finally
            {
                painting = false;
            }
        }

        private void DrawRow(Graphics graphics, TreeListNode node)
        {
            // This stub draws only node rows through the tree view's owner drawing. DevExpress
            // also draws a column header panel above the rows when OptionsView shows columns.
            Rectangle row = RowBounds(node);
            if (row.IsEmpty)
            {
                return;
            }
            UpdateNodeImages(node);
            bool focused = node == FocusedNode;
            bool selected = focused || Selection.Contains(node);
            bool hasFocus = ContainsFocus;
            Color back = !Appearance.Row.BackColor.IsEmpty ? Appearance.Row.BackColor
                : !Appearance.Empty.BackColor.IsEmpty ? Appearance.Empty.BackColor : BackColor;
            using (Brush brush = new SolidBrush(back))
            {
                graphics.FillRectangle(brush, row);
            }
            using (GraphicsCache cache = new GraphicsCache(graphics))
            {
                if (IndicatorWidth > 0)
                {
                    DrawIndicator(cache, node, new Rectangle(row.X, row.Y, IndicatorWidth, row.Height), focused);
                }
                Rectangle button = ButtonBounds(node, row);
                if (node.HasChildren && !button.IsEmpty)
                {
                    graphics.FillRectangle(Brushes.White, button);
                    graphics.DrawRectangle(Pens.Gray, button);
                    graphics.DrawLine(Pens.Black, button.X + 2, button.Y + 4, button.Right - 2, button.Y + 4);
                    if (!node.IsExpanded)
                    {
                        graphics.DrawLine(Pens.Black, button.X + 4, button.Y + 2, button.X + 4, button.Bottom - 2);
                    }
                }
                Rectangle stateBounds = StateImageBounds(node, row);
                if (!stateBounds.IsEmpty)
                {
                    cache.DrawImage(Utils.ImageCollection.GetImage(stateImageList, node.StateImageIndex), stateBounds);
                }
                Rectangle selectBounds = SelectImageBounds(node, row);
                if (!selectBounds.IsEmpty)
                {
                    int index = node.SelectImageIndex >= 0 ? node.SelectImageIndex : node.ImageIndex;
                    cache.DrawImage(Utils.ImageCollection.GetImage(selectImageList, index), selectBounds);
                }
                foreach (KeyValuePair<TreeListColumn, Rectangle> cell in CellBounds(node, row))
                {
                    DrawCell(cache, node, cell.Key, cell.Value, selected, focused, hasFocus);
                }
            }
        }

        private void DrawIndicator(GraphicsCache cache, TreeListNode node, Rectangle bounds, bool focused)
        {
            AppearanceObject appearance = new AppearanceObject();
            appearance.BackColor = SystemColors.Control;
            ObjectInfoArgs info = new ObjectInfoArgs(cache);
            info.Bounds = bounds;
            ObjectPainter painter = new ObjectPainter(i =>
            {
                i.Graphics.FillRectangle(SystemBrushes.Control, i.Bounds);
                ControlPaint.DrawBorder(i.Graphics, i.Bounds, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            });
            CustomDrawNodeIndicatorEventArgs args = new CustomDrawNodeIndicatorEventArgs(cache, bounds, appearance, node, painter, info);
            CustomDrawNodeIndicatorEventHandler handler = CustomDrawNodeIndicator;
            if (handler != null)
            {
                handler(this, args);
            }
            if (args.Handled)
            {
                return;
            }
            painter.DrawObject(info);
            if (focused)
            {
                int cx = bounds.X + bounds.Width / 2;
                int cy = bounds.Y + bounds.Height / 2;
                cache.Graphics.FillPolygon(Brushes.Black, new[] { new Point(cx - 3, cy - 4), new Point(cx + 2, cy), new Point(cx - 3, cy + 4) });
            }
        }

        private void DrawCell(GraphicsCache cache, TreeListNode node, TreeListColumn column, Rectangle bounds,
            bool selected, bool focused, bool hasFocus)
        {
            AppearanceObject appearance = new AppearanceObject();
            appearance.Assign(Appearance.Row);
            Merge(appearance, column.AppearanceCell);
            GetCustomNodeCellStyleEventHandler style = NodeCellStyle;
            if (style != null)
            {
                AppearanceObject custom = new AppearanceObject();
                custom.Assign(appearance);
                style(this, new GetCustomNodeCellStyleEventArgs(node, column, custom));
                appearance = custom;
            }
            if (selected)
            {
                AppearanceObject state = !hasFocus ? Appearance.HideSelectionRow
                    : focused && column == FocusedColumn && OptionsSelection.EnableAppearanceFocusedCell ? Appearance.FocusedCell
                    : focused && OptionsSelection.EnableAppearanceFocusedRow ? Appearance.FocusedRow : Appearance.SelectedRow;
                bool paint = OptionsSelection.EnableAppearanceFocusedRow || OptionsSelection.EnableAppearanceFocusedCell && column == FocusedColumn || !focused;
                if (paint)
                {
                    appearance.BackColor = state.BackColor.IsEmpty ? (hasFocus ? SystemColors.Highlight : SystemColors.ControlLight) : state.BackColor;
                    appearance.ForeColor = state.ForeColor.IsEmpty ? (hasFocus ? SystemColors.HighlightText : SystemColors.ControlText) : state.ForeColor;
                }
            }
            if (appearance.BackColor.IsEmpty)
            {
                appearance.BackColor = BackColor;
            }
            if (appearance.ForeColor.IsEmpty)
            {
                appearance.ForeColor = ForeColor;
            }
            if (!appearance.HasFont)
            {
                appearance.Font = Font;
            }
            object value = GetNodeValue(node, column);
            string text = GetDisplayText(node, column);
            CustomDrawNodeCellEventArgs args = new CustomDrawNodeCellEventArgs(cache, bounds, appearance, node, column, value, text);
            CustomDrawNodeCellEventHandler handler = CustomDrawNodeCell;
            if (handler != null)
            {
                handler(this, args);
            }
            if (args.Handled)
            {
                return;
            }
            appearance.FillRectangle(cache, bounds);
            RepositoryItem item = GetCellItem(node, column, false);
            if (item is RepositoryItemCheckEdit || item is RepositoryItemProgressBar)
            {
                BaseEditViewInfo viewInfo = item.CreateViewInfo();
                viewInfo.EditValue = value;
                viewInfo.Bounds = bounds;
                viewInfo.CalcViewInfo(cache.Graphics);
                item.CreatePainter().Draw(new ControlGraphicsInfoArgs(viewInfo, cache, bounds));
            }
            else
            {
                RepositoryItemImageComboBox imageCombo = item as RepositoryItemImageComboBox;
                Rectangle textBounds = Rectangle.Inflate(bounds, -2, 0);
                if (imageCombo != null)
                {
                    ImageComboBoxItem comboItem = imageCombo.Items.GetItem(value);
                    Image image = comboItem != null ? Utils.ImageCollection.GetImage(imageCombo.SmallImages, comboItem.ImageIndex) : null;
                    if (image != null)
                    {
                        cache.DrawImage(image, new Rectangle(textBounds.X, textBounds.Y + (textBounds.Height - ImageSize) / 2, ImageSize, ImageSize));
                        textBounds = new Rectangle(textBounds.X + ImageSize + 3, textBounds.Y, Math.Max(0, textBounds.Width - ImageSize - 3), textBounds.Height);
                    }
                }
                appearance.DrawString(cache, args.CellText, textBounds);
            }
            if (OptionsView.ShowVertLines)
            {
                cache.Graphics.DrawLine(SystemPens.ControlLight, bounds.Right - 1, bounds.Top, bounds.Right - 1, bounds.Bottom - 1);
            }
            if (OptionsView.ShowHorzLines)
            {
                cache.Graphics.DrawLine(SystemPens.ControlLight, bounds.Left, bounds.Bottom - 1, bounds.Right - 1, bounds.Bottom - 1);
            }
            if (focused && hasFocus && column == FocusedColumn && OptionsView.ShowFocusedFrame && OptionsView.FocusRectStyle != DrawFocusRectStyle.None)
            {
                ControlPaint.DrawFocusRectangle(cache.Graphics, Rectangle.Inflate(bounds, -1, -1));
            }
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

        /// <summary>
        /// The rows are drawn by this control, so the tree view's own mouse handling (which knows
        /// only its own layout) is replaced by the handling below.
        /// </summary>
        private void TakeOverMouseHandling()
        {
            monoMouseDown = FindOwnHandler("MouseDownHandler");
            monoMouseUp = FindOwnHandler("MouseUpHandler");
            monoMouseMove = FindOwnHandler("MouseMoveHandler");
            if (monoMouseDown != null)
            {
                MouseDown -= monoMouseDown;
            }
            if (monoMouseUp != null)
            {
                MouseUp -= monoMouseUp;
            }
            if (monoMouseMove != null)
            {
                MouseMove -= monoMouseMove;
            }
        }

        private MouseEventHandler FindOwnHandler(string name)
        {
            MethodInfo method = typeof(TreeView).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic);
            if (method == null)
            {
                return null;
            }
            return (MouseEventHandler)Delegate.CreateDelegate(typeof(MouseEventHandler), this, method, false);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            TreeListHitInfo hit = CalcHitInfo(e.Location);
            if (editor != null)
            {
                CloseEditor();
            }
            if (!Focused)
            {
                Focus();
            }
            if (hit.Node != null && e.Button == MouseButtons.Left)
            {
                if (hit.HitInfoType == HitInfoType.Button)
                {
                    if (hit.Node.IsExpanded)
                    {
                        hit.Node.Collapse();
                    }
                    else
                    {
                        ExpandNode(hit.Node);
                    }
                }
                else
                {
                    bool wasFocused = hit.Node == FocusedNode && hit.Column == FocusedColumn;
                    if (hit.Column != null)
                    {
                        focusedColumn = hit.Column;
                    }
                    SelectedNode = hit.Node;
                    Invalidate();
                    dragStart = e.Location;
                    dragNode = hit.Node;
                    if (hit.HitInfoType == HitInfoType.Cell)
                    {
                        RepositoryItem item = GetCellItem(hit.Node, hit.Column, true);
                        if (item is RepositoryItemCheckEdit)
                        {
                            if (ShowEditorCore(hit.Node, hit.Column))
                            {
                                CheckEdit check = editor as CheckEdit;
                                if (check != null && !item.ReadOnly && !hit.Column.OptionsColumn.ReadOnly)
                                {
                                    check.Checked = !check.Checked;
                                }
                            }
                        }
                        else if (wasFocused || OptionsBehavior.EditorShowMode == TreeListEditorShowMode.MouseDown)
                        {
                            pendingEditorNode = hit.Node;
                        }
                    }
                }
            }
            else if (hit.Node != null && e.Button == MouseButtons.Right)
            {
                SelectedNode = hit.Node;
            }
            base.OnMouseDown(e);
        }

        private TreeListNode pendingEditorNode;

        protected override void OnMouseUp(MouseEventArgs e)
        {
            dragNode = null;
            base.OnMouseUp(e);
            TreeListNode node = pendingEditorNode;
            pendingEditorNode = null;
            if (node != null && e.Button == MouseButtons.Left)
            {
                TreeListHitInfo hit = CalcHitInfo(e.Location);
                if (hit.Node == node && hit.HitInfoType == HitInfoType.Cell)
                {
                    ShowEditorCore(node, hit.Column);
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragNode == null || e.Button != MouseButtons.Left || !OptionsBehavior.DragNodes)
            {
                return;
            }
            Size drag = SystemInformation.DragSize;
            if (Math.Abs(e.X - dragStart.X) < drag.Width && Math.Abs(e.Y - dragStart.Y) < drag.Height)
            {
                return;
            }
            TreeListNode node = dragNode;
            dragNode = null;
            pendingEditorNode = null;
            BeforeDragNodeEventArgs args = new BeforeDragNodeEventArgs(node);
            BeforeDragNodeEventHandler handler = BeforeDragNode;
            if (handler != null)
            {
                handler(this, args);
            }
            if (args.CanDrag)
            {
                DoDragDrop(node, DragDropEffects.Move | DragDropEffects.Copy);
            }
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            pendingEditorNode = null;
            TreeListHitInfo hit = CalcHitInfo(PointToClient(MousePosition));
            if (hit.Node != null && OptionsBehavior.AllowExpandOnDblClick && hit.HitInfoType != HitInfoType.Button && hit.Node.HasChildren)
            {
                if (hit.Node.IsExpanded)
                {
                    hit.Node.Collapse();
                }
                else
                {
                    ExpandNode(hit.Node);
                }
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled || editor != null)
            {
                return;
            }
            if (e.KeyCode == Keys.F2 && FocusedNode != null)
            {
                ShowEditor();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Right && FocusedNode != null && !FocusedNode.IsExpanded && FocusedNode.HasChildren)
            {
                ExpandNode(FocusedNode);
                e.Handled = true;
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            Invalidate();
            UpdateEditorBounds();
        }

        public void ShowEditor()
        {
            ShowEditorCore(FocusedNode, FocusedColumn);
        }

        /// <summary>
        /// Opens the in-place editor of a cell over it, unless ShowingEditor cancels.
        /// </summary>
        private bool ShowEditorCore(TreeListNode node, TreeListColumn column)
        {
            if (node == null || column == null || !OptionsBehavior.Editable || !column.OptionsColumn.AllowEdit || !column.OptionsColumn.AllowFocus)
            {
                return false;
            }
            if (editor != null)
            {
                if (editingNode == node && editingColumn == column)
                {
                    return true;
                }
                CloseEditor();
            }
            focusedColumn = column;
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
            RepositoryItem item = GetCellItem(node, column, true);
            Control control = item.CreateEditor();
            if (control is CheckEdit)
            {
                ((CheckEdit)control).InPlace = true;
            }
            BaseEdit edit = (BaseEdit)control;
            edit.EditValue = GetNodeValue(node, column);
            edit.IsModified = false;
            if (column.OptionsColumn.ReadOnly)
            {
                item.ReadOnly = true;
            }
            editor = control;
            editingNode = node;
            editingColumn = column;
            UpdateEditorBounds();
            Controls.Add(control);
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

        private void UpdateEditorBounds()
        {
            if (editor == null)
            {
                return;
            }
            Rectangle row = RowBounds(editingNode);
            foreach (KeyValuePair<TreeListColumn, Rectangle> cell in CellBounds(editingNode, row))
            {
                if (cell.Key == editingColumn)
                {
                    editor.Bounds = cell.Value;
                    return;
                }
            }
        }

        private void OnEditorKeyDown(object sender, KeyEventArgs e)
        {
            KeyEventHandler handler = EditorKeyDown;
            if (handler != null)
            {
                handler(sender, e);
            }
            if (e.Handled)
            {
                return;
            }
            if (e.KeyCode == Keys.Enter && !(sender is MemoEdit))
            {
                e.Handled = true;
                CloseEditor();
                Focus();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                HideEditor();
                Focus();
            }
        }

        private void OnEditorKeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressEventHandler handler = EditorKeyPress;
            if (handler != null)
            {
                handler(sender, e);
            }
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
            if (edit == null || editingNode == null)
            {
                return;
            }
            if (!edit.IsModified && Equals(GetNodeValue(editingNode, editingColumn), edit.EditValue))
            {
                return;
            }
            SetNodeValue(editingNode, editingColumn, edit.EditValue);
            edit.IsModified = false;
        }

        public void CloseEditor()
        {
            if (editor == null || closingEditor)
            {
                return;
            }
            // The editor is closing while its value is written, so the cell-change handlers
            // (which may move the focus) do not close it a second time.
            closingEditor = true;
            try
            {
                PostEditor();
            }
            finally
            {
                closingEditor = false;
            }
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
                editingNode = null;
                editingColumn = null;
                control.KeyDown -= OnEditorKeyDown;
                control.KeyPress -= OnEditorKeyPress;
                control.Leave -= OnEditorLeave;
                Controls.Remove(control);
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
            Invalidate();
        }

        /// <summary>
        /// Writes the shown columns of all nodes, children indented, to a spreadsheet file.
        /// </summary>
        public void ExportToXls(string filePath)
        {
            List<string> header = new List<string>();
            List<string[]> rows = new List<string[]>();
            ReadTable(header, rows);
            Export.GridExport.Write(header, rows, filePath, Export.GridExport.Format.Xls);
        }

        internal void ReadTable(List<string> header, List<string[]> rows)
        {
            List<TreeListColumn> columns = VisibleColumns();
            foreach (TreeListColumn column in columns)
            {
                header.Add(column.Caption);
            }
            AddExportRows(rootNodes, columns, rows, 0);
        }

        private void AddExportRows(TreeListNodes nodes, List<TreeListColumn> columns, List<string[]> rows, int level)
        {
            foreach (TreeListNode node in nodes)
            {
                if (!node.Visible)
                {
                    continue;
                }
                string[] row = new string[columns.Count];
                for (int i = 0; i < columns.Count; i++)
                {
                    row[i] = (i == 0 ? new string(' ', level * 2) : string.Empty) + GetDisplayText(node, columns[i]);
                }
                rows.Add(row);
                if (OptionsPrint.PrintAllNodes || node.IsExpanded)
                {
                    MaterializeChildren(node);
                    AddExportRows(node.Nodes, columns, rows, level + 1);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                HideEditor();
                ToolTipController = null;
            }
            base.Dispose(disposing);
        }
    }
}
