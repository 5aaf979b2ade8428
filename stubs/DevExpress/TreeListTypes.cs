// Stands in for the DevExpress WinForms controls: tree list columns, nodes, options, hit information and event arguments.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Data
{
    public enum UnboundColumnType
    {
        Bound,
        Object,
        String
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public enum FixedStyle
    {
        None,
        Left,
        Right
    }

    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;

        public bool AllowFocus { get; set; } = true;

        public bool AllowMove { get; set; } = true;

        public bool AllowSize { get; set; } = true;

        public bool AllowSort { get; set; } = true;

        public bool ReadOnly { get; set; }

        public bool FixedWidth { get; set; }
    }

    /// <summary>
    /// One column of a tree list: which value of a node it shows, where and how.
    /// </summary>
    public class TreeListColumn : Component
    {
        private bool visible;
        private int visibleIndex = -1;
        private int width = 75;
        private string caption;

        public TreeListColumn()
        {
            OptionsColumn = new TreeListOptionsColumn();
            AppearanceCell = new AppearanceObject();
            AppearanceHeader = new AppearanceObject();
            Format = new FormatInfo();
            MinWidth = 20;
        }

        public string Name { get; set; }

        public string FieldName { get; set; }

        public string Caption
        {
            get { return string.IsNullOrEmpty(caption) ? FieldName : caption; }
            set { caption = value; }
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (value && visibleIndex < 0 && TreeList != null)
                {
                    visibleIndex = TreeList.NextVisibleIndex();
                }
                else if (!value)
                {
                    visibleIndex = -1;
                }
                visible = value;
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
                OnChanged();
            }
        }

        internal int RawVisibleIndex
        {
            get { return visibleIndex; }
            set { visibleIndex = value; }
        }

        public int Width
        {
            get { return width; }
            set { width = Math.Max(1, value); OnChanged(); }
        }

        public int MinWidth { get; set; }

        public RepositoryItem ColumnEdit { get; set; }

        public TreeListOptionsColumn OptionsColumn { get; private set; }

        public AppearanceObject AppearanceCell { get; private set; }

        public AppearanceObject AppearanceHeader { get; private set; }

        public FormatInfo Format { get; private set; }

        public FixedStyle Fixed { get; set; }

        public SummaryItemType SummaryFooter { get; set; }

        public string SummaryFooterStrFormat { get; set; }

        public bool AllNodesSummary { get; set; }

        public Data.UnboundColumnType UnboundType { get; set; }

        public object Tag { get; set; }

        public TreeList TreeList { get; internal set; }

        public void BestFit()
        {
            if (TreeList != null)
            {
                TreeList.BestFitColumn(this);
            }
        }

        private void OnChanged()
        {
            if (TreeList != null)
            {
                TreeList.Invalidate();
            }
        }

        public override string ToString()
        {
            return Caption ?? string.Empty;
        }
    }

    public class TreeListColumnCollection : CollectionBase, IEnumerable<TreeListColumn>
    {
        private readonly TreeList owner;

        internal TreeListColumnCollection(TreeList owner)
        {
            this.owner = owner;
        }

        public TreeListColumn this[int index]
        {
            get { return (TreeListColumn)List[index]; }
        }

        public TreeListColumn this[string fieldName]
        {
            get { return ColumnByFieldName(fieldName) ?? ColumnByName(fieldName); }
        }

        public TreeListColumn ColumnByFieldName(string fieldName)
        {
            foreach (TreeListColumn column in List)
            {
                if (string.Equals(column.FieldName, fieldName, StringComparison.Ordinal))
                {
                    return column;
                }
            }
            return null;
        }

        public TreeListColumn ColumnByName(string name)
        {
            foreach (TreeListColumn column in List)
            {
                if (string.Equals(column.Name, name, StringComparison.Ordinal))
                {
                    return column;
                }
            }
            return null;
        }

        public int Add(TreeListColumn column)
        {
            return List.Add(column);
        }

        public TreeListColumn Add()
        {
            TreeListColumn column = new TreeListColumn();
            List.Add(column);
            return column;
        }

        public void AddRange(TreeListColumn[] columns)
        {
            foreach (TreeListColumn column in columns)
            {
                List.Add(column);
            }
        }

        public void Remove(TreeListColumn column)
        {
            List.Remove(column);
        }

        public int IndexOf(TreeListColumn column)
        {
            return List.IndexOf(column);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            TreeListColumn column = (TreeListColumn)value;
            column.TreeList = owner;
            if (column.Visible && column.RawVisibleIndex < 0)
            {
                column.RawVisibleIndex = owner.NextVisibleIndex();
            }
            owner.Invalidate();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            ((TreeListColumn)value).TreeList = null;
            owner.Invalidate();
        }

        IEnumerator<TreeListColumn> IEnumerable<TreeListColumn>.GetEnumerator()
        {
            foreach (TreeListColumn column in List)
            {
                yield return column;
            }
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>
    /// The child nodes of a node (or the root nodes of a tree), hidden ones included. The tree view
    /// itself holds only the shown ones, in the same order.
    /// </summary>
    public class TreeListNodes : IEnumerable<TreeListNode>, IEnumerable
    {
        private readonly List<TreeListNode> nodes = new List<TreeListNode>();
        private readonly TreeList treeList;
        private readonly TreeListNode parentNode;

        internal TreeListNodes(TreeList treeList, TreeListNode parentNode)
        {
            this.treeList = treeList;
            this.parentNode = parentNode;
        }

        public TreeList TreeList
        {
            get { return treeList ?? (parentNode != null ? parentNode.TreeList : null); }
        }

        public TreeListNode ParentNode
        {
            get { return parentNode; }
        }

        public int Count
        {
            get { return nodes.Count; }
        }

        public TreeListNode this[int index]
        {
            get { return nodes[index]; }
        }

        public TreeListNode FirstNode
        {
            get { return nodes.Count > 0 ? nodes[0] : null; }
        }

        public TreeListNode LastNode
        {
            get { return nodes.Count > 0 ? nodes[nodes.Count - 1] : null; }
        }

        private TreeNodeCollection Shown
        {
            get
            {
                if (parentNode != null)
                {
                    return parentNode.BaseNodes;
                }
                return treeList.BaseNodes;
            }
        }

        /// <summary>
        /// Adds a node with the given cell values (an object array) under this collection's parent.
        /// </summary>
        public TreeListNode Add(object nodeData)
        {
            TreeList owner = TreeList;
            if (owner == null)
            {
                throw new InvalidOperationException("The node collection does not belong to a tree list.");
            }
            return owner.AppendNode(nodeData, parentNode);
        }

        internal void AddNode(TreeListNode node)
        {
            nodes.Add(node);
            node.OwnerCollection = this;
            if (node.Visible)
            {
                Shown.Add(node);
            }
        }

        internal void Show(TreeListNode node)
        {
            if (node.TreeView != null || node.Parent != null)
            {
                return;
            }
            int position = 0;
            foreach (TreeListNode other in nodes)
            {
                if (other == node)
                {
                    break;
                }
                if (other.Visible)
                {
                    position++;
                }
            }
            Shown.Insert(Math.Min(position, Shown.Count), node);
        }

        internal void Hide(TreeListNode node)
        {
            node.Remove();
        }

        public void Remove(TreeListNode node)
        {
            if (nodes.Remove(node))
            {
                node.Remove();
                node.OwnerCollection = null;
            }
        }

        public void Clear()
        {
            nodes.Clear();
            Shown.Clear();
        }

        public int IndexOf(TreeListNode node)
        {
            return nodes.IndexOf(node);
        }

        public bool Contains(TreeListNode node)
        {
            return nodes.Contains(node);
        }

        public IEnumerator<TreeListNode> GetEnumerator()
        {
            return nodes.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    internal static class NodeListExtensions
    {
        internal static List<TreeListNode> ToList(this List<TreeListNode> nodes)
        {
            return new List<TreeListNode>(nodes);
        }
    }

    /// <summary>
    /// A node of a tree list. Its cell values come from its own array (unbound), its data row
    /// (bound) or the data source's answers (virtual).
    /// </summary>
    public class TreeListNode : TreeNode
    {
        private static int nextId;
        private bool visible = true;
        private bool hasChildren;
        private int selectImageIndex = -1;

        /// <summary>
        /// In this stub a node is built on the WinForms TreeNode and is shown through a standard
        /// tree view, unlike DevExpress, whose TreeListNode is not a TreeNode.
        /// </summary>
        internal TreeListNode(TreeList treeList, object[] values, object dataRow)
        {
            Owner = treeList;
            Values = values;
            DataRow = dataRow;
            Id = nextId++;
            Nodes = new TreeListNodes(treeList, this);
            StateImageIndex = -1;
            ImageIndex = -1;
        }

        internal TreeList Owner { get; private set; }

        internal object[] Values { get; set; }

        internal object DataRow { get; private set; }

        internal IList PendingChildren { get; set; }

        internal TreeListNodes OwnerCollection { get; set; }

        internal TreeNodeCollection BaseNodes
        {
            get { return base.Nodes; }
        }

        public int Id { get; private set; }

        public new TreeListNodes Nodes { get; private set; }

        public new TreeList TreeList
        {
            get { return Owner; }
        }

        public TreeListNode ParentNode
        {
            get { return OwnerCollection != null ? OwnerCollection.ParentNode : base.Parent as TreeListNode; }
        }

        public bool Expanded
        {
            get { return IsExpanded; }
            set
            {
                if (value)
                {
                    Owner.ExpandNode(this);
                }
                else
                {
                    Collapse();
                }
            }
        }

        public bool HasChildren
        {
            get { return hasChildren || Nodes.Count > 0 || (PendingChildren != null && PendingChildren.Count > 0); }
            set { hasChildren = value; Owner.Invalidate(); }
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
                if (OwnerCollection != null)
                {
                    Owner.ChangeNodeVisibility(this, value);
                }
            }
        }

        public bool Focused
        {
            get { return Owner != null && Owner.FocusedNode == this; }
        }

        public bool Selected
        {
            get { return Owner != null && Owner.Selection.Contains(this); }
            set
            {
                if (Owner == null)
                {
                    return;
                }
                if (value)
                {
                    Owner.Selection.Add(this);
                }
                else
                {
                    Owner.Selection.Remove(this);
                }
            }
        }

        internal int SelectImageIndex
        {
            get { return selectImageIndex; }
            set { selectImageIndex = value; Owner.Invalidate(); }
        }

        public TreeListNode NextVisibleNode
        {
            get { return base.NextVisibleNode as TreeListNode; }
        }

        public object this[object columnID]
        {
            get { return GetValue(columnID); }
            set { SetValue(columnID, value); }
        }

        public object GetValue(object columnID)
        {
            return Owner.GetNodeValue(this, Owner.ResolveColumn(columnID));
        }

        public void SetValue(object columnID, object value)
        {
            Owner.SetNodeValue(this, Owner.ResolveColumn(columnID), value);
        }

        public new void ExpandAll()
        {
            Owner.ExpandNode(this);
            foreach (TreeListNode child in Nodes)
            {
                child.ExpandAll();
            }
        }
    }
}

namespace DevExpress.XtraTreeList
{
    public enum HitInfoType
    {
        None,
        Empty,
        EmptyRow,
        Row,
        Cell,
        CellButton,
        Button,
        ButtonChecked,
        ButtonUnChecked,
        StateImage,
        SelectImage,
        Column,
        ColumnEdge,
        RowIndicator,
        RowButton,
        RightIndent
    }

    public enum TreeListState
    {
        Regular,
        Editing,
        StickToEditor
    }

    public enum ShowButtonModeEnum
    {
        Default,
        ShowAlways,
        ShowForFocusedRow,
        ShowForFocusedCell,
        ShowOnlyInEditor
    }

    public enum DrawFocusRectStyle
    {
        None,
        CellFocus,
        RowFocus
    }

    /// <summary>
    /// This stub offers only None, Sum and Count, unlike DevExpress, whose SummaryItemType also has
    /// Min, Max, Average and Custom.
    /// </summary>
    public enum SummaryItemType
    {
        None,
        Sum,
        Count
    }

    public enum TreeListEditorShowMode
    {
        Default,
        MouseDown,
        MouseUp,
        Click,
        MouseDownFocused
    }

    /// <summary>
    /// What lies under a point of a tree list.
    /// </summary>
    public class TreeListHitInfo
    {
        internal TreeListHitInfo(Point point, HitInfoType type, TreeListNode node, TreeListColumn column)
        {
            MousePoint = point;
            HitInfoType = type;
            Node = node;
            Column = column;
        }

        public Point MousePoint { get; private set; }

        public HitInfoType HitInfoType { get; private set; }

        public TreeListNode Node { get; private set; }

        public TreeListColumn Column { get; private set; }

        public bool InRow
        {
            get { return Node != null; }
        }

        public bool InRowCell
        {
            get { return HitInfoType == HitInfoType.Cell; }
        }
    }

    public class TreeListOptionsView
    {
        private readonly TreeList owner;
        private bool showIndicator = true;

        internal TreeListOptionsView(TreeList owner)
        {
            this.owner = owner;
            ShowColumns = true;
            ShowButtons = true;
            ShowRoot = true;
            ShowHorzLines = true;
            ShowVertLines = true;
            ShowFocusedFrame = true;
            AutoWidth = true;
        }

        public bool ShowIndicator
        {
            get { return showIndicator; }
            set { showIndicator = value; owner.Invalidate(); }
        }

        public bool ShowColumns { get; set; }

        public bool ShowButtons { get; set; }

        public bool ShowRoot { get; set; }

        public bool ShowHorzLines { get; set; }

        public bool ShowVertLines { get; set; }

        public bool ShowFocusedFrame { get; set; }

        public bool ShowSummaryFooter { get; set; }

        public bool AutoWidth { get; set; }

        public DrawFocusRectStyle FocusRectStyle { get; set; }
    }

    public class TreeListOptionsBehavior
    {
        public bool Editable { get; set; } = true;

        public bool DragNodes { get; set; }

        public bool KeepSelectedOnClick { get; set; } = true;

        public bool AllowExpandOnDblClick { get; set; } = true;

        public bool AutoPopulateColumns { get; set; } = true;

        public bool AutoChangeParent { get; set; } = true;

        public bool ImmediateEditor { get; set; } = true;

        public bool MoveOnEdit { get; set; } = true;

        public bool ResizeNodes { get; set; } = true;

        public TreeListEditorShowMode EditorShowMode { get; set; }
    }

    public class TreeListOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;

        public bool EnableAppearanceFocusedRow { get; set; } = true;

        public bool InvertSelection { get; set; }

        public bool MultiSelect { get; set; }
    }

    public class TreeListOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;

        public bool EnableFooterMenu { get; set; } = true;
    }

    public class TreeListOptionsNavigation
    {
        public bool MoveOnEdit { get; set; } = true;
    }

    public class TreeListOptionsPrint
    {
        public bool PrintAllNodes { get; set; }

        public bool PrintHorzLines { get; set; } = true;

        public bool PrintTree { get; set; } = true;

        public bool PrintTreeButtons { get; set; } = true;

        public bool UsePrintStyles { get; set; } = true;
    }

    public class TreeListAppearanceCollection
    {
        internal TreeListAppearanceCollection()
        {
            Row = new AppearanceObject();
            EvenRow = new AppearanceObject();
            FocusedRow = new AppearanceObject();
            FocusedCell = new AppearanceObject();
            SelectedRow = new AppearanceObject();
            HideSelectionRow = new AppearanceObject();
            HeaderPanel = new AppearanceObject();
            FooterPanel = new AppearanceObject();
            Empty = new AppearanceObject();
        }

        public AppearanceObject Row { get; private set; }

        public AppearanceObject EvenRow { get; private set; }

        public AppearanceObject FocusedRow { get; private set; }

        public AppearanceObject FocusedCell { get; private set; }

        public AppearanceObject SelectedRow { get; private set; }

        public AppearanceObject HideSelectionRow { get; private set; }

        public AppearanceObject HeaderPanel { get; private set; }

        public AppearanceObject FooterPanel { get; private set; }

        public AppearanceObject Empty { get; private set; }
    }

    /// <summary>
    /// The selected nodes: the focused one, and others added with multi-selection.
    /// </summary>
    public class TreeListMultiSelection : IEnumerable<TreeListNode>, IEnumerable
    {
        private readonly TreeList owner;
        private readonly List<TreeListNode> nodes = new List<TreeListNode>();

        internal TreeListMultiSelection(TreeList owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return nodes.Count; }
        }

        public TreeListNode this[int index]
        {
            get { return nodes[index]; }
        }

        public void Add(TreeListNode node)
        {
            if (node != null && !nodes.Contains(node))
            {
                nodes.Add(node);
                owner.OnSelectionChanged();
            }
        }

        public void Remove(TreeListNode node)
        {
            if (nodes.Remove(node))
            {
                owner.OnSelectionChanged();
            }
        }

        public void Clear()
        {
            if (nodes.Count > 0)
            {
                nodes.Clear();
                owner.OnSelectionChanged();
            }
        }

        public bool Contains(TreeListNode node)
        {
            return nodes.Contains(node);
        }

        internal void Set(TreeListNode node)
        {
            nodes.Clear();
            if (node != null)
            {
                nodes.Add(node);
            }
            owner.OnSelectionChanged();
        }

        public IEnumerator<TreeListNode> GetEnumerator()
        {
            return new List<TreeListNode>(nodes).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode node)
        {
            Node = node;
        }

        public TreeListNode Node { get; private set; }
    }

    public delegate void NodeEventHandler(object sender, NodeEventArgs e);

    public class FocusedNodeChangedEventArgs : NodeEventArgs
    {
        /// <summary>
        /// The old node passed in is dropped in this stub, so these arguments only carry the new
        /// node, unlike DevExpress, whose FocusedNodeChangedEventArgs also exposes the previous
        /// node as OldNode.
        /// </summary>
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node)
            : base(node)
        {
        }
    }

    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    public class BeforeExpandEventArgs : NodeEventArgs
    {
        /// <summary>
        /// These arguments carry only the node in this stub, unlike DevExpress, whose
        /// BeforeExpandEventArgs also has a CanExpand flag that a handler can clear to stop the
        /// expansion.
        /// </summary>
        public BeforeExpandEventArgs(TreeListNode node)
            : base(node)
        {
        }
    }

    public delegate void BeforeExpandEventHandler(object sender, BeforeExpandEventArgs e);

    public class BeforeDragNodeEventArgs : NodeEventArgs
    {
        public BeforeDragNodeEventArgs(TreeListNode node)
            : base(node)
        {
            CanDrag = true;
        }

        public bool CanDrag { get; set; }
    }

    public delegate void BeforeDragNodeEventHandler(object sender, BeforeDragNodeEventArgs e);

    public class GetStateImageEventArgs : NodeEventArgs
    {
        public GetStateImageEventArgs(TreeListNode node, int imageIndex)
            : base(node)
        {
            NodeImageIndex = imageIndex;
        }

        public int NodeImageIndex { get; set; }
    }

    public delegate void GetStateImageEventHandler(object sender, GetStateImageEventArgs e);

    public class GetCustomNodeCellStyleEventArgs : NodeEventArgs
    {
        public GetCustomNodeCellStyleEventArgs(TreeListNode node, TreeListColumn column, AppearanceObject appearance)
            : base(node)
        {
            Column = column;
            Appearance = appearance;
        }

        public TreeListColumn Column { get; private set; }

        public AppearanceObject Appearance { get; private set; }
    }

    public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);

    public class GetCustomNodeCellEditEventArgs : NodeEventArgs
    {
        public GetCustomNodeCellEditEventArgs(TreeListNode node, TreeListColumn column, RepositoryItem repositoryItem)
            : base(node)
        {
            Column = column;
            RepositoryItem = repositoryItem;
        }

        public TreeListColumn Column { get; private set; }

        public RepositoryItem RepositoryItem { get; set; }
    }

    public delegate void GetCustomNodeCellEditEventHandler(object sender, GetCustomNodeCellEditEventArgs e);

    public class CellValueChangedEventArgs : NodeEventArgs
    {
        public CellValueChangedEventArgs(TreeListNode node, TreeListColumn column, object value)
            : base(node)
        {
            Column = column;
            Value = value;
        }

        public TreeListColumn Column { get; private set; }

        public object Value { get; set; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class ColumnChangedEventArgs : EventArgs
    {
        public ColumnChangedEventArgs(TreeListColumn column)
        {
            Column = column;
        }

        public TreeListColumn Column { get; private set; }
    }

    public delegate void ColumnWidthChangedEventHandler(object sender, ColumnChangedEventArgs e);

    public class TreeListDropInfo
    {
        internal TreeListDropInfo(int index)
        {
            Index = index;
            Valid = true;
        }

        public int Index { get; set; }

        public bool Valid { get; set; }
    }

    public class DragObjectOverEventArgs : EventArgs
    {
        public DragObjectOverEventArgs(object dragObject, TreeListDropInfo dropInfo)
        {
            DragObject = dragObject;
            DropInfo = dropInfo;
        }

        public object DragObject { get; private set; }

        public TreeListDropInfo DropInfo { get; private set; }
    }

    public delegate void DragObjectOverEventHandler(object sender, DragObjectOverEventArgs e);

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

    public class CustomDrawNodeCellEventArgs : CustomDrawEventArgs
    {
        public CustomDrawNodeCellEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance,
            TreeListNode node, TreeListColumn column, object cellValue, string cellText)
            : base(cache, bounds, appearance)
        {
            Node = node;
            Column = column;
            CellValue = cellValue;
            CellText = cellText;
        }

        public TreeListNode Node { get; private set; }

        public TreeListColumn Column { get; private set; }

        public object CellValue { get; private set; }

        public string CellText { get; set; }
    }

    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);

    public class CustomDrawNodeIndicatorEventArgs : CustomDrawEventArgs
    {
        public CustomDrawNodeIndicatorEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance,
            TreeListNode node, ObjectPainter painter, ObjectInfoArgs info)
            : base(cache, bounds, appearance)
        {
            Node = node;
            Painter = painter;
            Info = info;
        }

        public TreeListNode Node { get; private set; }

        public ObjectPainter Painter { get; private set; }

        public ObjectInfoArgs Info { get; private set; }
    }

    public delegate void CustomDrawNodeIndicatorEventHandler(object sender, CustomDrawNodeIndicatorEventArgs e);

    /// <summary>
    /// A data source that gives the tree its nodes and cell values when asked.
    /// </summary>
    public interface IVirtualTreeListData : TreeList.IVirtualTreeListData
    {
    }

    public class VirtualTreeGetChildNodesInfo
    {
        internal VirtualTreeGetChildNodesInfo(object node)
        {
            Node = node;
        }

        public object Node { get; private set; }

        public IList Children { get; set; }
    }

    public class VirtualTreeGetCellValueInfo
    {
        internal VirtualTreeGetCellValueInfo(object node, TreeListColumn column)
        {
            Node = node;
            Column = column;
        }

        public object Node { get; private set; }

        public TreeListColumn Column { get; private set; }

        public object CellData { get; set; }
    }

    public class VirtualTreeSetCellValueInfo
    {
        /// <summary>
        /// The old cell value passed in is ignored in this stub, so only the new value can be read,
        /// unlike DevExpress, whose VirtualTreeSetCellValueInfo also exposes it as OldCellData.
        /// </summary>
        internal VirtualTreeSetCellValueInfo(object node, TreeListColumn column, object oldCellData, object newCellData)
        {
            Node = node;
            Column = column;
            NewCellData = newCellData;
        }

        public object Node { get; private set; }

        public TreeListColumn Column { get; private set; }

        public object NewCellData { get; private set; }

        public bool Cancel { get; set; }
    }
}
