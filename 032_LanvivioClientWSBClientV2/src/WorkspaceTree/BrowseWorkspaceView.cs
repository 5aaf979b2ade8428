using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lanvivio.Client.BaseUI;
using Lanvivio.Common;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Client.WSBClientV2.Properties;
using System.ComponentModel;
using DevExpress.XtraBars;
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Action = Lanvivio.Client.WSBClientV2.Common.Action;


namespace Lanvivio.Client.WSBClientV2.WorkspaceTree
{
    /// <summary>
    /// The BrowseWorkspaceView is the dialog used to browse the workspace tree and select an item.
    /// </summary>
    public partial class BrowseWorkspaceView : XtraForm, IBrowseWorkspaceView, IView
    {
        #region Private fields
        //-----------------------------------------------------------------------
        // Private fields
        //-----------------------------------------------------------------------
        private readonly BrowseWorkspacePresenter mPresenter;
        private Boolean allowCopy;
        private Boolean allowPaste;
        private UITreeNodeItem contextItem;
        private Boolean dropAllowed;
        private Point editCursorLocation;
        private Boolean keyDownCheck;
        private TreeListHitInfo m_treeHitInfo;
        private Boolean validNewName;
        private String valueBeforeRename;
        private Boolean showDeleted = true;
        private Control parentForm;
        private bool inBrowseMode = false;
        private bool allowExchangeSelection;
        #endregion

        #region Constructor / Destructor
        //-----------------------------------------------------------------------
        // Constructor / Destructor
        //-----------------------------------------------------------------------

        /// <summary>
        /// Initializes a new instance of the <see cref="BrowseWorkspaceView" /> class.
        /// </summary>
        /// <param name="parentForm">The parent form being shown on.</param>
        public BrowseWorkspaceView(Control parentForm)
        {
            InitializeComponent();
            this.parentForm = parentForm;
            mPresenter = new BrowseWorkspacePresenter(this);
            workspaceTree.LostFocus += workspaceTree_LostFocus;
            // Images are appended in a fixed order that workspaceTree_GetStateImage addresses by
            // index. Inserting or reordering one shifts every index used there.
            typeImageList.Images.Add(Resources.Workspace5x);
            typeImageList.Images.Add(Resources.WorkspaceArc);
            typeImageList.Images.Add(Resources.securedarcworkspace);
            typeImageList.Images.Add(Resources.Publication);
            typeImageList.Images.Add(Resources.PublicationDelete);
            typeImageList.Images.Add(Resources.NewPlaceholder);
            typeImageList.Images.Add(Resources.FolderClosed);
            typeImageList.Images.Add(Resources.FolderOpen);
            typeImageList.Images.Add(Resources.FolderClosedDelete);
            typeImageList.Images.Add(Resources.FolderOpenDelete);
            typeImageList.Images.Add(Resources.HtmlEnabledWorkspace);
            typeImageList.Images.Add(Resources.HtmlEnabledSecuredArcWorkspace);
            // These captions replace the ones set in InitializeComponent.
            newFolderContextItem.Caption = Resources.MNV_barButtonItem_NewFolder;
            newPublicationContextItem.Caption = Resources.MNV_barButtonItem_NewPublication;
            newPlaceHolderContextItem.Caption = Resources.MNV_barButtonItem_NewPlaceHolder;
            indexFolderNContentsContextItem.Caption = Resources.MNV_barButtonItem_IndexFolderandContents;
            unIndexFolderNContentsContextItem.Caption = Resources.MNV_barButtonItem_DoNotIndexFolderandContents;
            copyContextItem.Caption = Resources.MNV_barButtonItem_Copy;
            pasteContextItem.Caption = Resources.MNV_barButtonItem_Paste;
            renameContextItem.Caption = Resources.MNV_barButtonItem_Rename;
            deleteContextItem.Caption = Resources.MNV_barButtonItem_Delete;
            undeleteContextItem.Caption = Resources.MNV_barButtonItem_DoNotDelete;
            SelectButton.Text = Resources.BWV_Select;
            CancelButton.Text = Resources.BWV_Cancel;
            Text = Resources.BWV_Title;
            // Keeps users from opening the layout customization menu at run time.
            BrowseWorkspaceLayout.AllowCustomizationMenu = false;
        }
        #endregion
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Editing and column headers are off at load; only Rename and ShowBubble turn editing
            // on.
            this.workspaceTree.OptionsBehavior.Editable = false;
            this.workspaceTree.OptionsView.ShowColumns = false;
        }


        /// <summary>
        /// Creates a view specific instance of the UITreeNodeItem consumed by the common client presenter and view.
        /// All such interface to client ui widget implementation should be native to the view.
        /// </summary>
        /// <returns>
        /// new UITreeNodeItem subclass.
        /// </returns>
        public UITreeNodeItem createUIObject()
        {
            // Methods in this view act only on BoundUITreeNodeItem instances and ignore other
            // UITreeNodeItem types.
            return new BoundUITreeNodeItem();
        }

    
        /// <summary>
        /// Display a UITreeNodeItem in the hierarchical tree.
        /// </summary>
        /// <param name="_item">The UITreeNodeItem to be displayed.</param>
        public void Display(UITreeNodeItem _item)
        {
            // Items that are not BoundUITreeNodeItem are not shown. An item whose parent is null
            // or unbound becomes a root node. The node's Tag is the item itself, which every
            // handler reads back.
            BoundUITreeNodeItem bitem = _item as BoundUITreeNodeItem;
            if (bitem == null)
            {
                return;
            }
            BoundUITreeNodeItem parent = bitem.Parent as BoundUITreeNodeItem;
            // The node text is DisplayName when set, otherwise Name.
            bitem.TreeNode =
                workspaceTree.AppendNode(
                    new object[] { bitem.DisplayName != null ? bitem.DisplayName : bitem.Name }, parent != null ? parent.TreeNode : null, bitem);
        }

        /// <summary>
        /// Refreshes the tree node.
        /// </summary>
        /// <param name="_item">The _item.</param>
        public void ExpandTreeNode(UITreeNodeItem _item)
        {
            BoundUITreeNodeItem bitem = _item as BoundUITreeNodeItem;
            if (bitem == null || bitem.TreeNode == null || bitem.TreeNode.TreeList == null)
            {
                return;
            }
            // Collapsing first makes the expand raise BeforeExpand again, which clears the
            // children and asks the listener to load them afresh. Setting Expanded to true on an
            // already expanded node would not.
            bitem.TreeNode.Expanded = false;
            bitem.TreeNode.Expanded = true;
        }
        /// <summary>
        /// Sets the UITreeNodeItem displayed as the current focus.
        /// </summary>
        /// <param name="_item">The UITreeNodeItem to be displayed with focus.</param>
        public void TreeFocusChanged(UITreeNodeItem _item)
        {
            BoundUITreeNodeItem bitem = _item as BoundUITreeNodeItem;
            // A node with a null TreeList has been removed from the tree. In that case, and for
            // unbound items, focus goes to the first root node instead.
            if (bitem == null || bitem.TreeNode == null || bitem.TreeNode.TreeList == null)
            {
                if (workspaceTree.Nodes != null && workspaceTree.Nodes.Count > 0 && workspaceTree.Nodes.FirstNode != null)
                {
                    workspaceTree.FocusedNode = workspaceTree.Nodes.FirstNode;
                }
                return;
            }
            workspaceTree.FocusedNode = bitem.TreeNode;
            // Only root nodes are expanded automatically when given focus here.
            if (workspaceTree.FocusedNode != null && workspaceTree.FocusedNode.ParentNode == null && workspaceTree.FocusedNode.Expanded == false)
            {
                workspaceTree.FocusedNode.Expanded = true;
            }
        }

        /// <summary>
        /// Changes the tree focus.
        /// </summary>
        /// <param name="_item">The _item.</param>
        /// <returns>a UITreeNode</returns>
        public UITreeNodeItem ChangeTreeFocus(UITreeNodeItem _item)
        {
            // Follows the same focusing rules as TreeFocusChanged, but returns the item actually
            // focused. That is the first root's item when the requested one cannot be shown, or
            // null when the tree is empty.
            BoundUITreeNodeItem bitem = _item as BoundUITreeNodeItem;
            if (bitem == null || bitem.TreeNode == null || bitem.TreeNode.TreeList == null)
            {
                if (workspaceTree.Nodes != null && workspaceTree.Nodes.Count > 0 && workspaceTree.Nodes.FirstNode != null)
                {
                    workspaceTree.FocusedNode = workspaceTree.Nodes.FirstNode;
                }
            }
            else
            {
                workspaceTree.FocusedNode = bitem.TreeNode;
                if (workspaceTree.FocusedNode != null && workspaceTree.FocusedNode.ParentNode == null && workspaceTree.FocusedNode.Expanded == false)
                {
                    workspaceTree.FocusedNode.Expanded = true;
                }
                else if (workspaceTree.FocusedNode == null && workspaceTree.Nodes != null && workspaceTree.Nodes.Count > 0
                && workspaceTree.Nodes.FirstNode != null)
                {
                    workspaceTree.FocusedNode = workspaceTree.Nodes.FirstNode;
                }
            }
            if (workspaceTree.FocusedNode != null)
                return workspaceTree.FocusedNode.Tag as BoundUITreeNodeItem;
            else
                return null;

        }

        /// <summary>
        /// Clears all nodes from tree.
        /// </summary>
        public void ClearAllNodes()
        {
            workspaceTree.Nodes.Clear();
        }

        /// <summary>
        /// Occurs when there is an action that should be processed by a central controller.
        /// </summary>
        public event EventHandler<ActionEventArgs> ProcessAction;

        /// <summary>
        /// Occurs when the focus is to be change to a new item.
        /// </summary>
        public event EventHandler<FocusEventArgs> FocusChanged;

        /// <summary>
        /// Occurs when a tree node is expanded.
        /// </summary>
        public event EventHandler<TreeExpandedEventArgs> TreeExpanded;

        /// <summary>
        /// Gets the presenter.
        /// </summary>
        /// <value>The presenter.</value>
        public BrowseWorkspacePresenter Presenter
        {
            get
            {
                return mPresenter;
            }
        }

        /// <summary>
        /// Gets or sets whether copy is allowed.
        /// </summary>
        public Boolean AllowCopy
        {
            get
            {
                return allowCopy;
            }
            set
            {
                allowCopy = value;
                // Only the menu item is switched here; SetAvailableActions can overwrite it later.
                copyContextItem.Enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets whether paste is allowed.
        /// </summary>
        public Boolean AllowPaste
        {
            get
            {
                return allowPaste;
            }
            set
            {
                allowPaste = value;
                pasteContextItem.Enabled = value;
            }
        }

        /// <summary>
        /// Sets whether the current drop is allowed.
        /// </summary>
        public Boolean DropAllowed
        {
            set
            {
                dropAllowed = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the rename validation comes from a key press.
        /// </summary>
        public Boolean KeyDownCheck
        {
            get
            {
                return keyDownCheck;
            }
            set
            {
                keyDownCheck = value;
            }
        }

        /// <summary>
        /// true to show the deleted items previously in the items tree.
        /// </summary>
        public Boolean MarkDeleted
        {
            set
            {
                showDeleted = value;
            }
        }
        #region Private methods
        /// <summary>
        /// Sets the available actions.
        /// </summary>
        /// <param name="availableActions">The available actions.</param>
        public void SetAvailableActions(ICollection<AvailableActions> availableActions)
        {
            // A null or empty collection disables every context menu item.
            if (availableActions != null && availableActions.Count > 0)
            {
                deleteContextItem.Enabled = availableActions.Contains(AvailableActions.Delete);
                undeleteContextItem.Enabled = availableActions.Contains(AvailableActions.Undelete);
                copyContextItem.Enabled = availableActions.Contains(AvailableActions.Copy);
                renameContextItem.Enabled = availableActions.Contains(AvailableActions.Rename);
                newFolderContextItem.Enabled = availableActions.Contains(AvailableActions.AddFolder);
                newPublicationContextItem.Enabled = availableActions.Contains(AvailableActions.AddPublication);
                pasteContextItem.Enabled = availableActions.Contains(AvailableActions.Paste);
                newPlaceHolderContextItem.Enabled = availableActions.Contains(AvailableActions.AddPlaceholder);
                indexFolderNContentsContextItem.Enabled = availableActions.Contains(AvailableActions.AddIndex);
                unIndexFolderNContentsContextItem.Enabled = availableActions.Contains(AvailableActions.UnIndex);
            }
            else
            {
                deleteContextItem.Enabled = false;
                undeleteContextItem.Enabled = false;
                copyContextItem.Enabled = false;
                renameContextItem.Enabled = false;
                newFolderContextItem.Enabled = false;
                newPublicationContextItem.Enabled = false;
                pasteContextItem.Enabled = false;
                newPlaceHolderContextItem.Enabled = false;
                indexFolderNContentsContextItem.Enabled = false;
                unIndexFolderNContentsContextItem.Enabled = false;
            }
        }

        /// <summary>
        /// Renames this instance.
        /// </summary>
        public void Rename()
        {
            // Turns editing on and opens the editor on the focused node's title. ShowingEditor
            // cancels it for workspace root types and deleted items, leaving ActiveEditor null.
            workspaceTree.OptionsBehavior.Editable = true;
            titleColumn.OptionsColumn.AllowEdit = true;
            workspaceTree.FocusedColumn = titleColumn;
            titleColumn.BestFit();
            workspaceTree.ShowEditor();
            if (workspaceTree.ActiveEditor != null)
            {
                workspaceTree.ActiveEditor.BackColor = System.Drawing.Color.White;
                workspaceTree.ActiveEditor.ForeColor = System.Drawing.Color.Black;
                workspaceTree.ActiveEditor.SelectAll();
            }
            // EditorActivated is raised whether or not the editor actually opened.
            if (ProcessAction != null)
            {
                ActionEventArgs actionArgs = new ActionEventArgs();
                actionArgs.Command = Action.EditorActivated;
                ProcessAction(this, actionArgs);
            }
        }

        /// <summary>
        /// Shows the bubble.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="title">The title.</param>
        public void ShowBubble(string message, string title)
        {
            // A listener rejects a name by calling ShowBubble during the ValidateRename call.
            // Clearing validNewName here is what CellValueChanged and EditorKeyPress check
            // afterwards. Editing stays enabled so the user can correct the name.
            validNewName = false;
            ShowSuperTip(message, title);
            workspaceTree.OptionsBehavior.Editable = true;
            titleColumn.OptionsColumn.AllowEdit = true;
        }
        #endregion
        /// <summary>
        /// Hides the bubble.
        /// </summary>
        public void HideBubble()
        {
            renameToolTipController.HideHint();
        }
        #region IBrowseWorkspaceView Members

        /// <summary>
        /// Occurs when a tree drag and drop operation happens.
        /// </summary>
        public event EventHandler<TreeDragDropEventArgs> TreeDragDrop;

        /// <summary>
        /// Refreshes the items in the tree with the dirty UIObjects.
        /// </summary>
        /// <param name="dirtyUIObjects">A collection of dirty UIObjects to be updated.</param>
        public void RefreshDirtyItems(ICollection<UITreeNodeItem> dirtyUIObjects)
        {
            // Null or empty collections are ignored. Null entries and items whose node is unbound
            // or detached are skipped.
            if (dirtyUIObjects == null || dirtyUIObjects.Count < 1)
            {
                return;
            }
            foreach (UITreeNodeItem dirtyItem in dirtyUIObjects)
            {
                if (dirtyItem == null)
                {
                    continue;
                }
                BoundUITreeNodeItem boundItem = dirtyItem as BoundUITreeNodeItem;
                TreeListNode node = null;
                if (boundItem != null && boundItem.TreeNode != null)
                {
                    node = boundItem.TreeNode;
                }
                // tn == null is OK because we might add child nodes during the parent refresh.
                if (node == null || node.TreeList == null)
                {
                    continue;
                }
                //After Expanding or Collapsing node, updating HasChild for parent node.
                node.HasChildren = dirtyItem.HasChildern;
                if (node.Expanded)
                {
                    // if the node is already expanded, then the code in the presenter for set children does not get called,
                    // therefore collapse and regenerate the tree below.
                    node.Expanded = false;
                    // Child items are unbound through the presenter before their nodes go, so no
                    // item stays bound to a discarded node.
                    RemoveChildNodes(node);
                    // Collapse and Refresh target directory in tree.

                    if (dirtyItem.HasChildern)
                    {
                        TreeExpandedEventArgs args = new TreeExpandedEventArgs();
                        args.UiTreeNodeItem = dirtyItem;
                        TreeExpanded(this, args);
                        // Expansion is restored only when the reload produced at least one child
                        // node.
                        if (node.FirstNode != null)
                            node.Expanded = true;
                    }
                }
                    workspaceTree.InvalidateNode(node);
                
            }
            // One repaint after all dirty nodes have been invalidated.
            workspaceTree.BeginUpdate();
            workspaceTree.Update();
            workspaceTree.EndUpdate();
        }

        /// <summary>
        /// Redraws one item and, if its node was expanded, reloads its children. Returns false when
        /// the item is null, not bound, or its node is no longer in the tree.
        /// </summary>
        public bool RepaintItem(UITreeNodeItem oldItem)
        {
            if (oldItem == null)
            {
                return false;
            }
            BoundUITreeNodeItem boundItem = oldItem as BoundUITreeNodeItem;
            TreeListNode node = null;
            if (boundItem != null && boundItem.TreeNode != null)
            {
                node = boundItem.TreeNode;
            }
            // tn == null is OK because we might add child nodes during the parent refresh.
            if (node == null || node.TreeList == null)
            {
                return false;
            }
            bool oldExpansion = node.Expanded;
            //After Expanding or Collapsing node, updating HasChild for parent node.
            node.HasChildren = oldItem.HasChildern;
            workspaceTree.InvalidateNode(node);
            workspaceTree.BeginUpdate();
            workspaceTree.Update();
            workspaceTree.EndUpdate();
            if (oldExpansion == true)
            {
                // Expand and refresh target directory in tree.
                TreeListNode currentNode = null;
                // The focused child is remembered because clearing the children below detaches it.
                if(workspaceTree.FocusedNode != null && workspaceTree.FocusedNode.ParentNode == node)
                    currentNode = workspaceTree.FocusedNode;
                node.Expanded = false;
                if (node.Nodes != null)
                {
                    node.Nodes.Clear();
                }

                if (oldItem.HasChildern)
                {
                    TreeExpandedEventArgs args = new TreeExpandedEventArgs();
                    args.UiTreeNodeItem = oldItem;
                    TreeExpanded(this, args);
                    node.Expanded = true;
                }
                if (currentNode != null)
                {
                    // A cleared node reports a null TreeList. In that case focus falls back to the
                    // reloaded parent rather than staying on a node that is no longer shown.
                    if (currentNode.TreeList == null)
                    {
                        if (workspaceTree.FocusedNode != node)
                            workspaceTree.FocusedNode = node;
                    }
                    else
                        workspaceTree.FocusedNode = currentNode;
                }
            }
            return true;
        }

        public void ShowContextMenuItem(AvailableActions action, Boolean value)
        {
            // Only NewPublication and NewPlaceholder can be hidden or shown; other actions are
            // ignored.
            DevExpress.XtraBars.BarItemVisibility visibility = value ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
            switch (action)
            {
                case AvailableActions.AddPublication:
                    newPublicationContextItem.Visibility = visibility;
                    break;
                case AvailableActions.AddPlaceholder:
                    newPlaceHolderContextItem.Visibility = visibility;
                    break;
            }
        }

        /// <summary>
        /// Gets the editor text.
        /// </summary>
        public void GetEditorText()
        {
            TextEdit editor = workspaceTree.ActiveEditor as TextEdit;
            if (editor != null)
            {
                editor.Copy();
            }
        }

        /// <summary>
        /// Pastes the editor text.
        /// </summary>
        public void PasteEditorText()
        {
            TextEdit editor = workspaceTree.ActiveEditor as TextEdit;
            if (editor != null)
            {
                editor.Paste();
            }
        }

        /// <summary>
        /// Sets an indicator whether to allow exchange node selection during browse workspace.
        /// </summary>
        public bool AllowExchangeSelection
        {
            set { allowExchangeSelection = value; }
        }

        /// <summary>
        /// Moves an existing tree node over to newItem. The text is updated only while the node is
        /// still in the tree, but the node and its Tag are rebound to newItem either way, so later
        /// lookups through the node return newItem. Returns false only when oldItem is null or has
        /// no node; a null newItem changes nothing and returns true.
        /// </summary>
        public bool ReDrawItem(UITreeNodeItem oldItem, UITreeNodeItem newItem)
        {
            if(oldItem == null)
            {
                return false;
            }
            BoundUITreeNodeItem boundItem = oldItem as BoundUITreeNodeItem;
            TreeListNode node = null;
            if (boundItem != null && boundItem.TreeNode != null)
            {
                node = boundItem.TreeNode;
            }
            if (node == null)
            {
                return false;
            }
            if (newItem != null)
            {
                if (node.TreeList != null)
                {
                    node.SetValue(0, newItem.DisplayName != null ? newItem.DisplayName : newItem.Name);
                }
                BoundUITreeNodeItem boundNewItem = newItem as BoundUITreeNodeItem;
                if (boundNewItem != null)
                {
                    boundNewItem.TreeNode = boundItem.TreeNode;
                    boundNewItem.TreeNode.Tag = newItem as BoundUITreeNodeItem;
                }
                workspaceTree.Refresh();
            }
            return true;
        }

        #endregion

        //-----------------------------------------------------------------------
        // Private methods
        //-----------------------------------------------------------------------
        /// <summary>
        /// Handles the FocusedNodeChanged event of the treeHierarchy control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void workspaceTree_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            if (workspaceTree.FocusedNode == null)
            {
                return;
            }
            // Any focus change ends rename mode; editing is re-enabled only through Rename or
            // ShowBubble.
            workspaceTree.OptionsBehavior.Editable = false;
            titleColumn.OptionsColumn.AllowEdit = false;
            if (FocusChanged == null || workspaceTree.FocusedNode == null)
            {
                return;
            }
            if (workspaceTree.FocusedNode.Tag == null)
            {
                return;
            }
            FocusEventArgs args = new FocusEventArgs();
            args.UiTreeNodeItem = workspaceTree.FocusedNode.Tag as UITreeNodeItem;

            // Select is re-evaluated before listeners hear of the change.
            EnableSelectButton();

            FocusChanged(this, args);
            // A focus change expands the new node, except when the last left mouse-down hit the
            // expand button (RowButton). This lets that button collapse a node without it being
            // reopened here.
            if (workspaceTree.FocusedNode != null && !workspaceTree.FocusedNode.Expanded && 
                (m_treeHitInfo == null || m_treeHitInfo.HitInfoType != HitInfoType.RowButton))
            {
                workspaceTree.FocusedNode.Expanded = true;
            }
        }

        /// <summary>
        /// Handles the Click event of the workspaceTree control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void workspaceTree_Click(object sender, EventArgs e)
        {
            // Click carries no coordinates, so hit-testing uses the current cursor position.
            Point point = workspaceTree.PointToClient(Control.MousePosition);
            TreeListHitInfo hi = workspaceTree.CalcHitInfo(point);
            if (hi == null)
            {
                return;
            }
            if (hi.HitInfoType == HitInfoType.Cell || hi.HitInfoType == HitInfoType.CellButton || hi.HitInfoType == HitInfoType.Button || hi.HitInfoType == HitInfoType.ButtonChecked || hi.HitInfoType == HitInfoType.ButtonUnChecked)
            {
                if (hi.Node != null)
                {
                    if (workspaceTree.FocusedNode != hi.Node)
                    {
                        workspaceTree.FocusedNode = hi.Node;
                        if (workspaceTree.FocusedNode != null && workspaceTree.FocusedNode.Tag != null)
                        {
                            FocusEventArgs args = new FocusEventArgs();
                            args.UiTreeNodeItem = workspaceTree.FocusedNode.Tag as UITreeNodeItem;


                            EnableSelectButton();
                            
                            FocusChanged(this, args);
                            workspaceTree.FocusedNode.Expanded = true;
                        }
                    }
                    else if (workspaceTree.FocusedNode != null && !workspaceTree.FocusedNode.Expanded)
                    {
                        workspaceTree.FocusedNode.Expanded = true;
                    }
                }
            }
        }

        /// <summary>
        /// Handles the GetStateImage event of the workspaceTree control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraTreeList.GetStateImageEventArgs" /> instance containing the event data.</param>
        private void workspaceTree_GetStateImage(object sender, GetStateImageEventArgs e)
        {
            if (e.Node.Tag != null)
            {
                BoundUITreeNodeItem item = e.Node.Tag as BoundUITreeNodeItem;
                if (item == null)
                {
                    return;
                }
                // ArcHTMLView and ArcHTMLViewSecure are checked before DisplayTypes. They use
                // indices 10 and 11, the positions of the two HTML images in the constructor's
                // append order.
                if (item.Type == "ArcHTMLView")
                {
                    e.NodeImageIndex = 10;
                }
                else if (item.Type == "ArcHTMLViewSecure")
                {
                    e.NodeImageIndex = 11;
                }
                else
                {
                    // Other types map through DisplayTypes.GetDisplayType, and the result is used
                    // directly as an index into typeImageList.
                    e.NodeImageIndex = (Int32)DisplayTypes.GetDisplayType(item.Type);
                }
                // Folders (6) swap to the deleted images 8 (closed) and 9 (open), or to the open
                // image 7 when focused and expanded. Publications (3) swap to 4 when deleted.
                // These follow the constructor's append order.
                if (e.NodeImageIndex == 6)
                {
                    if (item.DisplayStatus == ChangeStatus.Deleted)
                    {
                        e.NodeImageIndex = 8;
                        if (e.Node.Expanded == true)
                        {
                            e.NodeImageIndex = 9;
                        }
                    }
                    else if (e.Node.Focused && e.Node.Expanded)
                    {
                        e.NodeImageIndex = 7;
                    }
                }
                else if (e.NodeImageIndex == 3)
                {
                    if (item.DisplayStatus == ChangeStatus.Deleted)
                    {
                        e.NodeImageIndex = 4;
                    }
                }
                // Any index past the end of typeImageList falls back to the closed-folder image,
                // so an unknown type still draws.
                if (e.NodeImageIndex >= typeImageList.Images.Count)
                {
                    e.NodeImageIndex = 6;
                }
            }
        }

        /// <summary>
        /// Handles the BeforeExpand event of the workspaceTree control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="BeforeExpandEventArgs" /> instance containing the event data.</param>
        private void workspaceTree_BeforeExpand(object sender, BeforeExpandEventArgs e)
        {
            if (TreeExpanded != null && e.Node.Tag != null)
            {
                // Children are discarded and requested again on every expand, so the tree shows
                // what the listener supplies at that moment. Without a listener the existing
                // children are kept.
                e.Node.Nodes.Clear();
                TreeExpandedEventArgs args = new TreeExpandedEventArgs();
                args.UiTreeNodeItem = e.Node.Tag as UITreeNodeItem;
                TreeExpanded(this, args);
            }
        }

        /// <summary>
        /// Handles the MouseUp event of the workspaceTree control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs" /> instance containing the event data.</param>
        private void workspaceTree_MouseUp(object sender, MouseEventArgs e)
        {
            TreeList tree = sender as TreeList;
            // Context actions are prepared only for a right-click with no modifier keys while the
            // tree is in its regular state.
            if (tree != null && e.Button == MouseButtons.Right && Control.ModifierKeys == Keys.None &&
                tree.State == TreeListState.Regular && tree.State != TreeListState.StickToEditor)
            {
                Point point = tree.PointToClient(Control.MousePosition);
                TreeListHitInfo hi = tree.CalcHitInfo(point);
                if (hi.HitInfoType == HitInfoType.Cell || hi.HitInfoType == HitInfoType.CellButton || hi.HitInfoType == HitInfoType.Button || hi.HitInfoType == HitInfoType.ButtonChecked || hi.HitInfoType == HitInfoType.ButtonUnChecked)
                {
                    if (hi.Node != null && hi.Node.Tag != null && hi.Node.Tag is UITreeNodeItem)
                    {
                        if (workspaceTree != null)
                        {
                            // A right-click moves focus to the clicked node, so the focused node
                            // and contextItem match when a menu command runs.
                            workspaceTree.SetFocusedNode(hi.Node);
                        }
                        UITreeNodeItem uiTreeNodeItem = hi.Node.Tag as UITreeNodeItem;
                        RefreshActions(uiTreeNodeItem);
                        if (uiTreeNodeItem != null)
                        {
                            // Menu commands act on contextItem, which keeps the last right-clicked
                            // item until another item is right-clicked.
                            contextItem = uiTreeNodeItem;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does the delete.
        /// </summary>
        private void DoDelete()
        {
            if (ProcessAction != null && contextItem != null)
            {
                ActionEventArgs args = new ActionEventArgs();
                args.Item = contextItem;
                args.Command = Action.Delete;
                ProcessAction(this, args);
            }
        }

        /// <summary>
        /// Does the un-delete.
        /// </summary>
        private void DoUnDelete()
        {
            if (ProcessAction != null && contextItem != null)
            {
                ActionEventArgs args = new ActionEventArgs();
                args.Item = contextItem;
                args.Command = Action.UndoDelete;
                ProcessAction(this, args);
            }
        }

        /// <summary>
        /// Handles the ItemClick event of the deleteContextItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ItemClickEventArgs" /> instance containing the event data.</param>
        private void deleteContextItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            DoDelete();
        }

        /// <summary>
        /// Refreshes the actions.
        /// </summary>
        /// <param name="item">The item.</param>
        private void RefreshActions(UITreeNodeItem item)
        {
            if (ProcessAction != null && item != null)
            {
                ActionEventArgs args = new ActionEventArgs();
                args.Item = item;
                args.Command = Action.RefreshActions;
                ProcessAction(this, args);
            }
            else
            {
                // Without a listener or an item, every context menu item is disabled.
                SetAvailableActions(new List<AvailableActions>());
            }
        }

        /// <summary>
        /// Handles the ItemClick event of the renameContextItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ItemClickEventArgs" /> instance containing the event data.</param>
        private void renameContextItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            Rename();
        }

        /// <summary>
        /// Handles the ShowingEditor event of the workspaceTree control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs" /> instance containing the event data.</param>
        private void workspaceTree_ShowingEditor(object sender, CancelEventArgs e)
        {
            TreeList tree = sender as TreeList;
            if (tree == null)
            {
                return;
            }
            TreeListNode focusedNode = tree.FocusedNode;
            if (focusedNode == null)
            {
                return;
            }
            UITreeNodeItem item = focusedNode.Tag as UITreeNodeItem;
            if (item != null)
            {
                // Workspace root types (Arc, ArcSecure, ArcHTMLView, ArcHTMLViewSecure, 5X) and
                // deleted items cannot be renamed.
                if (item.Type == "Arc" || item.Type == "ArcSecure" || item.Type == "ArcHTMLView" || item.Type == "ArcHTMLViewSecure" || item.Type == "5X" || item.DisplayStatus == ChangeStatus.Deleted)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Handles the ShownEditor event of the workspaceTree control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void workspaceTree_ShownEditor(object sender, EventArgs e)
        {
            TreeList tree = sender as TreeList;
            if (tree == null)
            {
                return;
            }
            UITreeNodeItem item = tree.FocusedNode.Tag as UITreeNodeItem;
            if (item == null)
            {
                return;
            }
            if (item.Type != "Arc" && item.Type != "ArcSecure" && item.Type != "ArcHTMLView" && item.Type != "ArcHTMLViewSecure" && item.Type != "5X")
            {
                // The editor starts with Name, not the DisplayName drawn in the cell.
                tree.ActiveEditor.Text = item.Name;
                tree.ActiveEditor.Select();
            }
            // DisplayName is saved so a rejected or unchanged rename restores what was shown.
            valueBeforeRename = item.DisplayName;
        }

        /// <summary>
        /// Handles the CellValueChanged event of the workspaceTree control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraTreeList.CellValueChangedEventArgs" /> instance containing the event data.</param>
        private void workspaceTree_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column == titleColumn && e.Value != null)
            {
                if (ProcessAction != null)
                {
                    ActionEventArgs actionArgs = new ActionEventArgs();
                    actionArgs.Command = Action.EditorDeactivated;
                    ProcessAction(this, actionArgs);
                }
                UITreeNodeItem renameItem = e.Node.Tag as UITreeNodeItem;
                String newName = e.Value.ToString();
                if (renameItem != null)
                {
                    renameToolTipController.HideHint();
                    // validNewName starts true and stays so unless a listener calls ShowBubble
                    // while handling ValidateRename.
                    validNewName = true;
                    ValidateRename(renameItem, newName);

                    // An unchanged name is handled like a rejected one. The cell is put back to
                    // the display name saved when the editor opened, and no Rename action is
                    // raised.
                    if (validNewName && renameItem.Name != newName)
                    {
                        DoRename(renameItem, newName);
                        // Editing is switched off after a rename is raised, so the next click does
                        // not reopen the editor.
                        workspaceTree.OptionsBehavior.Editable = false;
                        titleColumn.OptionsColumn.AllowEdit = false;
                    }
                    else
                    {
                        e.Value = valueBeforeRename;
                        // Passing the same item redraws its text from DisplayName, or Name when
                        // DisplayName is null.
                        ReDrawItem(renameItem, renameItem);
                    }
                }
            }
        }

        /// <summary>
        /// Does the rename.
        /// </summary>
        /// <param name="renameItem">The rename item.</param>
        /// <param name="newName">The new name.</param>
        private void DoRename(UITreeNodeItem renameItem, String newName)
        {
            if (ProcessAction != null && renameItem != null)
            {
                ActionEventArgs args = new ActionEventArgs();
                args.Item = renameItem;
                args.NewName = newName;
                args.Command = Action.Rename;
                ProcessAction(this, args);
            }
        }

        /// <summary>
        /// Handles the EditorKeyPress event of the workspaceTree control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyPressEventArgs"/> instance containing the event data.</param>
        private void workspaceTree_EditorKeyPress(object sender, KeyPressEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            // Backspace (character 8) is never validated, so removing characters is always allowed
            // even while the current text is invalid.
            if (e.KeyChar == 8)
                return;
            TreeList tree = sender as TreeList;
            if (tree == null)
            {
                return;
            }
            TreeListNode focusedNode = tree.FocusedNode;
            if (focusedNode == null)
            {
                return;
            }
            UITreeNodeItem renameItem = focusedNode.Tag as UITreeNodeItem;
            if (renameItem == null || tree.ActiveEditor == null)
            {
                return;
            }
            renameToolTipController.HideHint();
            validNewName = true;
            // KeyDownCheck is true only for the duration of this ValidateRename call. This lets
            // the listener tell a per-keystroke check from the one made on commit.
            KeyDownCheck = true;
            String newName = GetNewName(e.KeyChar);
            ValidateRename(renameItem, newName);
            KeyDownCheck = false;
            if (!validNewName && e.KeyChar != 8)
            {
                tree.ActiveEditor.Text = tree.ActiveEditor.Text;
                // Marking the key handled drops the typed character, so a rejected character never
                // reaches the editor.
                e.Handled = true;
            }
            // The hint anchor is the top-left of the row below the edited one. It is the edited
            // row itself when that is the last root node or has no visible successor.
            if (focusedNode == tree.Nodes.LastNode)
            {
                editCursorLocation = tree.ViewInfo.RowsInfo[focusedNode].Bounds.Location;
                
            }
            else
            {
                editCursorLocation = focusedNode.NextVisibleNode != null ? tree.ViewInfo.RowsInfo[focusedNode.NextVisibleNode].Bounds.Location : tree.ViewInfo.RowsInfo[focusedNode].Bounds.Location;
            }
        }

        /// <summary>
        /// Gets the new name.
        /// </summary>
        /// <param name="ch">The char.</param>
        /// <returns></returns>
        private String GetNewName(Char ch)
        {
            TextEdit edit = this.workspaceTree.ActiveEditor as TextEdit;
            if (edit != null)
            {
                String selectedText = edit.SelectedText;
                String labelText = edit.Text;

                //Resolved issue: Invalid characters could not be detected when one or more left-word characters got selected.
                String newText;
                // The candidate name is the editor text with the selection replaced by the typed
                // character, or with the character inserted at the caret. With "report", start 2
                // and length 3 selected ("por"), typing 'x' gives "rext". With no selection and
                // the caret at 6, typing 's' gives "reports".
                Int32 selectionStart = edit.SelectionStart;
                Int32 selectionLength = edit.SelectionLength;
                if (!String.IsNullOrEmpty(selectedText))
                {
                    newText = labelText.Remove(selectionStart, selectionLength);
                    newText = newText.Insert(selectionStart, Convert.ToString(ch, System.Globalization.CultureInfo.CurrentCulture));
                }
                else
                {
                    newText = labelText.Insert(selectionStart, Convert.ToString(ch, System.Globalization.CultureInfo.CurrentCulture));
                }
                return newText;
            }
            else
            {
                // Editors other than TextEdit give an empty candidate name.
                return String.Empty;
            }
        }

        /// <summary>
        /// Validates the rename.
        /// </summary>
        /// <param name="renameItem">The rename item.</param>
        /// <param name="newName">The new name.</param>
        private void ValidateRename(UITreeNodeItem renameItem, String newName)
        {
            if (ProcessAction != null && renameItem != null)
            {
                ActionEventArgs args = new ActionEventArgs();
                args.Item = renameItem;
                args.NewName = newName;
                args.Command = Action.ValidateRename;
                args.RenameAllowed = false;
                ProcessAction(this, args);
            }
        }

        /// <summary>
        /// Handles the ItemClick event of the copyContextItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ItemClickEventArgs" /> instance containing the event data.</param>
        private void copyContextItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            DoCopy();
        }

        /// <summary>
        /// Does the copy.
        /// </summary>
        private void DoCopy()
        {
            if (ProcessAction != null && contextItem != null)
            {
                ActionEventArgs args = new ActionEventArgs();
                args.Item = contextItem;
                args.Command = Action.Copy;
                ProcessAction(this, args);

                // DoPaste checks for a file drop list before anything else. Leaving one on the
                // clipboard would make the next paste import those files instead of the item just
                // copied.
                if (ILClipBoard.ContainsFileDropList()) //if there is files copied from somewhere else in the clipboard, remove them first.
                    ILClipBoard.Clear();
            }
        }

        /// <summary>
        /// Handles the ItemClick event of the pasteContextItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ItemClickEventArgs" /> instance containing the event data.</param>
        private void pasteContextItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            DoPaste();
        }

        /// <summary>
        /// Does the paste.
        /// </summary>
        private void DoPaste()
        {
            // A file list on the clipboard takes priority over a copied workspace item. Such files
            // are created under the focused node, not under contextItem.
            if (ILClipBoard.ContainsFileDropList())
            {
                StringCollection externalFileCol = ILClipBoard.GetFileDropList();
                if (externalFileCol != null && externalFileCol.Count > 0)
                {
                    String[] externalFiles = new String[externalFileCol.Count];
                    externalFileCol.CopyTo(externalFiles, 0);
                    CreateExternalContent(externalFiles, this.workspaceTree.FocusedNode);
                    
                }
            }
            else if (ProcessAction != null && contextItem != null)
            {
                ActionEventArgs args = new ActionEventArgs();
                args.Item = contextItem;
                args.Command = Action.Paste;
                ProcessAction(this, args);
            }
        }

        /// <summary>
        /// Shows the super tip.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="title">The title.</param>
        private void ShowSuperTip(String message, String title)
        {
            ToolTipTitleItem titleItem = new ToolTipTitleItem();
            titleItem.Text = title;
            ToolTipItem item = new ToolTipItem();
            item.Text = message;
            titleItem.Image = Resources.error;
            ToolTipItem footerTooltipItem = new ToolTipItem();
            footerTooltipItem.Text = Resources.WTLV_RenameFooter;
            var toolTipArgs = new ToolTipControllerShowEventArgs();
            var super = new SuperToolTip();
            super.Items.Add(titleItem);
            super.Items.Add(item);
            toolTipArgs.SuperTip = super;
            toolTipArgs.ToolTipType = ToolTipType.SuperTip;
            renameToolTipController.ToolTipLocation = ToolTipLocation.TopLeft;
            renameToolTipController.CloseOnClick = DevExpress.Utils.DefaultBoolean.True;
            // The hint is placed at editCursorLocation, last set by EditorKeyPress.
            renameToolTipController.ShowHint(toolTipArgs, PointToScreen(editCursorLocation));
        }

        /// <summary>
        /// Handles the ItemClick event of the newFolderContextItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ItemClickEventArgs" /> instance containing the event data.</param>
        private void newFolderContextItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // New folder is raised even when contextItem is null, unlike the other menu commands.
            if (ProcessAction != null)
            {
                ActionEventArgs args = new ActionEventArgs();
                args.Item = contextItem;
                args.Command = Action.NewFolder;
                ProcessAction(this, args);
            }
        }

        /// <summary>
        /// Handles the ItemClick event of the newPublicationContextItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ItemClickEventArgs" /> instance containing the event data.</param>
        private void newPublicationContextItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ProcessAction != null)
            {
                ActionEventArgs args = new ActionEventArgs();
                args.Item = contextItem;
                args.Command = Action.NewPublication;
                ProcessAction(this, args);
            }
        }

        /// <summary>
        /// Handles the D&amp;D.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DragEventArgs" /> instance containing the event data.</param>
        private void workspaceTree_DragDrop(object sender, DragEventArgs e)
        {
            TreeList tree = sender as TreeList;
            if (tree != null)
            {
                m_treeHitInfo = tree.CalcHitInfo(tree.PointToClient(new Point(e.X, e.Y)));
                if (m_treeHitInfo != null && m_treeHitInfo.Node != null)
                {
                    // Focusing the drop target raises FocusedNodeChanged, which expands it unless
                    // the hit was the expand button.
                    tree.SetFocusedNode(m_treeHitInfo.Node);
                    if (e.Data != null)
                    {
                        // Desktop content arriving as a FileSystemInfo list and a plain file drop
                        // list are handled independently. A drop carrying both creates content
                        // from each.
                        List<Lanvivio.Common.Utilities.LongPaths.FileSystemInfo> content = e.Data.GetData(typeof(List<Lanvivio.Common.Utilities.LongPaths.FileSystemInfo>)) as List<Lanvivio.Common.Utilities.LongPaths.FileSystemInfo>;

                        if (content != null && content.Count > 0)
                        {
                            CreateContentFromDeskTop(content, m_treeHitInfo.Node);
                        }

                        String[] exteralFiles = (String[])e.Data.GetData(DataFormats.FileDrop, false);
                        if (exteralFiles != null && exteralFiles.Length != 0)
                        {
                            // Paths are sorted so items are created in sorted path order
                            // regardless of how the source listed them.
                            Array.Sort(exteralFiles);
                            CreateExternalContent(exteralFiles, m_treeHitInfo.Node);
                        }
                    }
                }
            }

            if (sender is TreeList)
            {
                // For tree-internal drops, a TreeListNode payload is reported as the source item;
                // otherwise a DropRequest is reported as a workspace move. Drops carrying neither
                // raise nothing here.
                TreeListNode sourceNode = GetDragNode(e.Data);
                TreeDragDropEventArgs args = new TreeDragDropEventArgs();
                Point point = (sender as TreeList).PointToClient(new Point(e.X, e.Y));
                TreeListNode targetNode = (sender as TreeList).CalcHitInfo(point).Node;
                if (targetNode == null)
                {
                    return;
                }
                args.TargetNodeItem = targetNode.Tag as UITreeNodeItem;
                if (sourceNode != null)
                {
                    args.SourceNodeItem.Add(sourceNode.Tag as UITreeNodeItem);
                    if (TreeDragDrop != null)
                    {
                        TreeDragDrop(this, args);
                    }
                }
                else
                {
                    //if sourceNode is null, then it's possibly that drag drop come from workspace tree
                    DropRequest dragWorkSpaceContent = GetDropRequest(e.Data);
                    if (dragWorkSpaceContent != null)
                    {
                        args.IsWorkspaceMove = true;
                        args.DropRequest = dragWorkSpaceContent;
                        if (TreeDragDrop != null)
                        {
                            TreeDragDrop(this, args);
                        }
                    }
                }
            }
        }

        private static DropRequest GetDropRequest(IDataObject data)
        {
            return data.GetData(typeof(DropRequest)) as DropRequest;
        }

        private void CreateContentFromDeskTop(List<FileSystemInfo> list, TreeListNode node)
        {
            UITreeNodeItem item = node.Tag as UITreeNodeItem;
            if (item == null)
            {
                return;
            }
            // Nothing is raised for an empty list, so a set of paths that all fail the existence
            // checks creates nothing.
            if (ProcessAction != null && list != null && list.Count > 0)
            {
                ActionEventArgs args = new ActionEventArgs();
                args.FileSystemContent=list;
                args.Item = item;
                args.Command = Action.CreateFromDeskTop;
                ProcessAction(this, args);
            }
        }

        /// <summary>
        /// Gets the drag node.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        private static TreeListNode GetDragNode(IDataObject data)
        {
            return data.GetData(typeof(TreeListNode)) as TreeListNode;
        }

        /// <summary>
        /// Handles the ItemClick event of the undeleteContextItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ItemClickEventArgs" /> instance containing the event data.</param>
        private void undeleteContextItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            DoUnDelete();
        }

        /// <summary>
        /// Handles the ItemClick event of the indexFolderNContentsContextItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ItemClickEventArgs" /> instance containing the event data.</param>
        private void indexFolderNContentsContextItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            DoIndex();
        }

        /// <summary>
        /// Handles the ItemClick event of the newPlaceHolderContextItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ItemClickEventArgs" /> instance containing the event data.</param>
        private void newPlaceHolderContextItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            CreateNewPlaceHolder();
        }

        /// <summary>
        /// Handles the ItemClick event of the unIndexFolderNContentsContextItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ItemClickEventArgs" /> instance containing the event data.</param>
        private void unIndexFolderNContentsContextItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            DoUnIndex();
        }

        /// <summary>
        /// Does the index.
        /// </summary>
        private void DoIndex()
        {
            if (ProcessAction != null && contextItem != null)
            {
                ActionEventArgs args = new ActionEventArgs();
                args.Item = contextItem;
                args.Command = Action.Index;
                ProcessAction(this, args);
            }
        }

        /// <summary>
        /// Does the un index.
        /// </summary>
        private void DoUnIndex()
        {
            if (ProcessAction != null && contextItem != null)
            {
                ActionEventArgs args = new ActionEventArgs();
                args.Item = contextItem;
                args.Command = Action.UnIndex;
                ProcessAction(this, args);
            }
        }

        /// <summary>
        /// Create new PlaceHolder.
        /// </summary>
        private void CreateNewPlaceHolder()
        {
            if (ProcessAction != null && contextItem != null)
            {
                ActionEventArgs args = new ActionEventArgs();
                args.Item = contextItem;
                args.Command = Action.NewPlaceHolder;
                ProcessAction(this, args);
            }
        }

        #region Private Methods
        /// <summary>
        /// Handles the D&amp;D over event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DragEventArgs" /> instance containing the event data.</param>
        private void workspaceTree_DragOver(object sender, DragEventArgs e)
        {
            TreeList tree = sender as TreeList;
            if (tree != null)
            {
                m_treeHitInfo = tree.CalcHitInfo(tree.PointToClient(new Point(e.X, e.Y)));
            }

            if (e.Data != null)
            {
                if (m_treeHitInfo != null && m_treeHitInfo.Node != null)
                {
                    UITreeNodeItem targetItem = m_treeHitInfo.Node.Tag as UITreeNodeItem;
                    // Over empty space no effect is set here.
                    e.Effect = IsDropAllowed(e.Data, targetItem);
                }
            }
        }

        /// <summary>
        /// Determines whether drop is allowed.
        /// </summary>
        /// <param name="iDataObject">The data.</param>
        /// <param name="targetItem">The target item.</param>
        /// <returns></returns>
        private DragDropEffects IsDropAllowed(IDataObject iDataObject, UITreeNodeItem targetItem)
        {
            if (ProcessAction != null && targetItem != null)
            {
                DropRequest dragWorkSpaceContent = GetDropRequest(iDataObject);
                ActionEventArgs args = new ActionEventArgs();
                args.Item = targetItem;
                args.Command = Action.AllowDrop;
                if (dragWorkSpaceContent != null)
                {
                    args.DropRequest = dragWorkSpaceContent;
                    // dropAllowed is reset before each query. A listener permits the drop by
                    // setting DropAllowed during the ProcessAction call; otherwise the effect is
                    // None.
                    dropAllowed = false;
                    ProcessAction(this, args);
                    if (!dropAllowed)
                    {
                        return DragDropEffects.None;
                    }
                    // Drags started inside the tree carry a DropRequest and are offered as a move.
                    // Anything else, such as files from the desktop, is offered as a copy below.
                    return DragDropEffects.Move;
                }
                else
                {
                    args.DragContent = iDataObject;
                    dropAllowed = false;
                    ProcessAction(this, args);
                    if (!dropAllowed)
                    {
                        return DragDropEffects.None;
                    }
                    return DragDropEffects.Copy;
                }
            }
            // With no listener or no item under the pointer the drop is refused.
            return DragDropEffects.None;
        }

        /// <summary>
        /// Handles the MouseMove event of the workspaceTree control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs" /> instance containing the event data.</param>
        private void workspaceTree_MouseMove(object sender, MouseEventArgs e)
        {
            TreeList tree = sender as TreeList;
            if (tree == null)
            {
                return;
            }
            if (e.Button != MouseButtons.Left || m_treeHitInfo == null)
            {
                return;
            }
            TreeListNode dragNode = m_treeHitInfo.Node;
            if (dragNode == null)
            {
                return;
            }
            // A drag starts only once the pointer, with the left button held, has moved at least 3
            // pixels on either axis from the mouse-down point stored in m_treeHitInfo. Pressing at
            // (10,10) and moving to (12,13) starts it, because the vertical distance is 3.
            if (Math.Abs(e.X - m_treeHitInfo.MousePoint.X) >= 3 ||
                Math.Abs(e.Y - m_treeHitInfo.MousePoint.Y) >= 3)
            {
                UITreeNodeItem targetItem = dragNode.Tag as UITreeNodeItem;
                DropRequest dragWorkSpaceContent = Presenter.GetDropRequest(targetItem); //represent a workspace item
                // The drag carries a DropRequest rather than the node. DragOver and DragDrop read
                // it back with GetData(typeof(DropRequest)) and treat it as a move within the
                // workspace.
                tree.DoDragDrop(dragWorkSpaceContent, DragDropEffects.All);
            }
        }

        /// <summary>
        /// Handles the MouseDown event of the workspaceTree control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs" /> instance containing the event data.</param>
        private void workspaceTree_MouseDown(object sender, MouseEventArgs e)
        {
            // Cleared on every press so a stale hit cannot start a drag. It is kept only for a
            // plain left-button press below, which is what MouseMove and FocusedNodeChanged look
            // at.
            m_treeHitInfo = null;
            TreeList tree = sender as TreeList;
            if (tree == null)
            {
                return;
            }
            TreeListHitInfo hi = tree.CalcHitInfo(new Point(e.X, e.Y));
            

            if (hi == null)
            {
                return;
            }
            // Clicking the node that already has focus raises no FocusedNodeChanged, so the focus
            // notification and expansion are repeated here.
            if (workspaceTree.FocusedNode == hi.Node)
            {
                if (hi.HitInfoType == HitInfoType.Cell || hi.HitInfoType == HitInfoType.CellButton || hi.HitInfoType == HitInfoType.Button || hi.HitInfoType == HitInfoType.ButtonChecked || hi.HitInfoType == HitInfoType.ButtonUnChecked)
                {
                    if (workspaceTree.FocusedNode != null && workspaceTree.FocusedNode.Tag != null)
                    {
                        FocusEventArgs args = new FocusEventArgs();
                        args.UiTreeNodeItem = workspaceTree.FocusedNode.Tag as UITreeNodeItem;

                        EnableSelectButton();

                        FocusChanged(this, args);
                        workspaceTree.FocusedNode.Expanded = true;
                    }
                }
            }
            if (Control.ModifierKeys != Keys.None)
                return;

            if (e.Button == MouseButtons.Left)
            {
                m_treeHitInfo = hi;
            }
        }
        #endregion
        /// <summary>
        /// Handles the EditorKeyDown event of the workspaceTree control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="KeyEventArgs" /> instance containing the event data.</param>
        private void workspaceTree_EditorKeyDown(object sender, KeyEventArgs e)
        {
            // When the whole text is selected, as after Rename, Left or Right only clears the
            // selection and the key is consumed.
            if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
            {
                if (workspaceTree.ActiveEditor != null)
                {
                    TextEdit edit = workspaceTree.ActiveEditor as TextEdit;
                    if (edit != null && edit.Text != null && edit.SelectionLength == edit.Text.Length)
                    {
                        workspaceTree.ActiveEditor.DeselectAll();
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Creates the content from the external files.
        /// </summary>
        /// <param name="externalFiles"></param>
        /// <param name="treeNode"></param>
        private void CreateExternalContent(ICollection<String> externalFiles, TreeListNode treeNode)
        {
            if (externalFiles != null && externalFiles.Count > 0)
            {
                List<FileSystemInfo> lstFileSystemInfo = new List<FileSystemInfo>();
                foreach (String file in externalFiles)
                {
                    // Paths are wrapped in the long-path DirectoryInfo or FileInfo types. A path
                    // that is neither an existing directory nor an existing file is skipped.
                    if (Lanvivio.Common.Utilities.LongPaths.Directory.Exists(file))//isFolder
                    {
                        lstFileSystemInfo.Add(new Lanvivio.Common.Utilities.LongPaths.DirectoryInfo(file));
                    }
                    else if (Lanvivio.Common.Utilities.LongPaths.File.Exists(file))
                    {
                        lstFileSystemInfo.Add(new Lanvivio.Common.Utilities.LongPaths.FileInfo(file));
                    }
                }
                CreateContentFromDeskTop(lstFileSystemInfo, treeNode);
            }
        }

        /// <summary>
        /// remove all child nodes of the treeNode
        /// </summary>
        /// <param name="treeNode">The target parent node to remove</param>
        private void RemoveChildNodes(TreeListNode treeNode)
        {
            // Unbinds every descendant item depth-first, then clears the direct children. Nodes
            // whose Tag is not a UITreeNodeItem are not descended into.
            if (treeNode.Nodes != null && treeNode.Nodes.Count > 0)
            {
                foreach (TreeListNode node in treeNode.Nodes)
                {

                    if (node != null)
                    {
                        UITreeNodeItem item = node.Tag as UITreeNodeItem;

                        if (item != null)
                        {
                            if (Presenter != null)
                            {
                                Presenter.unbind(item);
                            }
                            if (node.Nodes != null)
                            {
                                RemoveChildNodes(node);
                            }


                        }
                    }

                }
                // Clearing after the loop keeps the collection unchanged while it is enumerated.
                treeNode.Nodes.Clear();
            }
        }

        /// <summary>
        /// Handles the CustomDrawNodeCell event of the workspaceTree control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="CustomDrawNodeCellEventArgs" /> instance containing the event data.</param>
        private void workspaceTree_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            if (e.Node == null)
            {
                return;
            }
            BoundUITreeNodeItem item = e.Node.Tag as BoundUITreeNodeItem;
            if (item == null)
            {
                return;
            }
            if (e.Column == titleColumn && item.DisplayName != null)
            {
                // The drawn text comes from DisplayName whenever it is set, regardless of the
                // node's stored cell value.
                e.CellText = item.DisplayName;
            }
            if (item.DisplayStatus == ChangeStatus.Deleted)
            {
                // Deleted items are hidden at draw time while MarkDeleted is false, and shown
                // again when it is true.
                e.Node.Visible = showDeleted;
            }
        }

        private void workspaceTree_BeforeDragNode(object sender, BeforeDragNodeEventArgs e)
        {
            // The built-in node drag is always refused, even though the designer sets DragNodes.
            // The only drag that runs is the one MouseMove starts with a DropRequest.
            e.CanDrag = false;
        }

        private void workspaceTree_HiddenEditor(object sender, EventArgs e)
        {
            if (ProcessAction != null)
            {
                ActionEventArgs actionArgs = new ActionEventArgs();
                actionArgs.Command = Action.EditorDeactivated;
                ProcessAction(this, actionArgs);
            }
        }

        void workspaceTree_LostFocus(object sender, EventArgs e)
        {
            // The rename hint closes when the tree loses focus.
            HideBubble();
        }
        private void downloadContextItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ProcessAction == null)
            {
                return;
            }
            ActionEventArgs actionArgs = new ActionEventArgs();
            actionArgs.Command = Action.Download;
            // Download targets the focused node rather than contextItem.
            actionArgs.Item = this.workspaceTree.FocusedNode.Tag as UITreeNodeItem;
            ProcessAction(this, actionArgs);
        }

        public bool ShowBrowser(Object parent)
        {
            // The dialog is owned by the argument when it is a Control, otherwise by the form
            // given to the constructor.
            Control p = parent as Control;
            // Select stays disabled until a focus change calls EnableSelectButton.
            SelectButton.Enabled = false;
            // inBrowseMode is true only while ShowDialog runs, so HideView cancels the dialog only
            // while it is shown modally.
            inBrowseMode = true;
            WindowState = FormWindowState.Normal;
            if (this.ShowDialog(p != null ? p : parentForm) == DialogResult.OK)
            {
                inBrowseMode = false;
                return true;
            }
            inBrowseMode = false;
            return false;
        }

        private void workspaceTree_DoubleClick(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal dialog and makes ShowBrowser return true.
            DialogResult = DialogResult.OK;   
        }

        private void SelectButton_Click(object sender, EventArgs e)
        {
            // Both buttons use this handler. Their DialogResult closes the form, and disabling
            // Select blocks a second click meanwhile.
            SelectButton.Enabled = false;
            
        }
        public void HideView()
        {

            if (inBrowseMode)
            {
                DialogResult = DialogResult.Cancel;
            }
        }

        private void EnableSelectButton()
        {
            // The first root node can be selected only when exchange selection is allowed; any
            // other node enables Select.
            if (allowExchangeSelection || workspaceTree.FocusedNode != workspaceTree.Nodes.FirstNode)
            {
                SelectButton.Enabled = true;
            }
            else
            {
                SelectButton.Enabled = false;
            }
        }
    }
}
