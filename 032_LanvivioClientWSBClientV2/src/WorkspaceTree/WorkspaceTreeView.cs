/*
 * Shows the folder tree of an exchange and passes tree gestures to a presenter as events. Each
 * node's Tag holds its UITreeNodeItem, and a BoundUITreeNodeItem keeps its node in TreeNode, so
 * the code can move between node and item in either direction. Children load lazily: expanding a
 * node clears its children and raises TreeExpanded, and the children come back through Display.
 * Most gestures are raised as ProcessAction with an Action command. For ValidateRename and
 * AllowDrop, the handler reads a flag right after the event returns, so any answer must be given
 * during the event through ShowBubble or DropAllowed. The refreshingItems flag stops title changes
 * made by the code itself from being treated as user renames.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Client.WSBClientV2.Properties;
using Lanvivio.Common;
using Lanvivio.Common.ILResources;
using Action = Lanvivio.Client.WSBClientV2.Common.Action;
using FileSystemInfo = Lanvivio.Common.Utilities.LongPaths.FileSystemInfo;

namespace Lanvivio.Client.WSBClientV2.WorkspaceTree
{
    /// <summary>
    /// The folder tree of the open exchange in the main window. Nodes are loaded when expanded,
    /// a change of focus is reported to the presenter, and the context menu, renaming and
    /// dragging send their actions to the presenter.
    /// </summary>
    public class WorkspaceTreeView : XtraUserControl, IWorkspaceTreeView
    {
        private readonly TreeList workspaceTree;
        private readonly TreeListColumn titleColumn;
        /// <summary>
        /// An image's position in this collection is its index. GetStateImage uses 10 and 11
        /// directly for the two HTML-enabled images. Other indexes come from DisplayTypes and
        /// DocImageTypes, so the order of these images must not change.
        /// </summary>
        private readonly ImageCollection typeImageList;
        private readonly ContextMenuStrip treeContextMenu;
        private readonly ToolTipController renameToolTipController;
        private readonly Dictionary<AvailableActions, ToolStripMenuItem> contextItems = new Dictionary<AvailableActions, ToolStripMenuItem>();
        private readonly WorkspaceTreeViewPresenter presenter;
        /// <summary>
        /// The item last focused or right-clicked. Context menu commands, pasting files and the
        /// Leave action all target this item.
        /// </summary>
        private UITreeNodeItem contextItem;
        private bool allowCopy;
        private bool allowPaste;
        private bool keyDownCheck;
        /// <summary>
        /// Reset to false before each AllowDrop action. It is true afterwards only if DropAllowed
        /// was set to true during that event.
        /// </summary>
        private bool dropAllowed;
        private bool markDeleted;
        /// <summary>
        /// Set to true before ValidateRename is raised. ShowBubble sets it back to false, and the
        /// rename goes ahead only if it is still true afterwards.
        /// </summary>
        private bool validNewName;
        /// <summary>
        /// The item's DisplayName when the editor opened. It is written back to the cell when a
        /// rename is rejected or leaves the name unchanged.
        /// </summary>
        private string valueBeforeRename;
        /// <summary>
        /// True only while the code itself writes a cell value. WorkspaceTree_CellValueChanged
        /// ignores changes made while it is set.
        /// </summary>
        private bool refreshingItems;
        private string docReportPath;

        public event EventHandler<ActionEventArgs> ProcessAction;
        public event EventHandler<FocusEventArgs> FocusChanged;
        public event EventHandler<TreeExpandedEventArgs> TreeExpanded;
        public event EventHandler<TreeDragDropEventArgs> TreeDragDrop;

        public WorkspaceTreeView()
        {
            this.typeImageList = new ImageCollection();
            this.typeImageList.AddImage(Resources.Workspace5x);
            this.typeImageList.AddImage(Resources.WorkspaceArc);
            this.typeImageList.AddImage(Resources.securedarcworkspace);
            this.typeImageList.AddImage(Resources.Publication);
            this.typeImageList.AddImage(Resources.PublicationDelete);
            this.typeImageList.AddImage(Resources.NewPlaceholder);
            this.typeImageList.AddImage(Resources.FolderClosed);
            this.typeImageList.AddImage(Resources.FolderOpen);
            this.typeImageList.AddImage(Resources.FolderClosedDelete);
            this.typeImageList.AddImage(Resources.FolderOpenDelete);
            this.typeImageList.AddImage(Resources.HtmlEnabledWorkspace);
            this.typeImageList.AddImage(Resources.HtmlEnabledSecuredArcWorkspace);

            this.titleColumn = new TreeListColumn();
            this.titleColumn.FieldName = "Title";
            this.titleColumn.Name = "titleColumn";
            this.titleColumn.Visible = true;
            this.titleColumn.VisibleIndex = 0;

            this.workspaceTree = new TreeList();
            this.workspaceTree.Columns.AddRange(new TreeListColumn[] { this.titleColumn });
            this.workspaceTree.Dock = DockStyle.Fill;
            this.workspaceTree.AllowDrop = true;
            // Allows nodes to be dragged within the tree. Drops are resolved in
            // WorkspaceTree_DragDrop, which raises TreeDragDrop with the dragged node's item.
            this.workspaceTree.OptionsBehavior.DragNodes = true;
            // Editing stays off except between a call to Rename and the next focus change or
            // accepted rename.
            this.workspaceTree.OptionsBehavior.Editable = false;
            this.workspaceTree.OptionsView.ShowColumns = false;
            this.workspaceTree.OptionsView.ShowIndicator = false;
            // The image for each node is picked in WorkspaceTree_GetStateImage as an index into
            // typeImageList.
            this.workspaceTree.StateImageList = this.typeImageList;
            this.workspaceTree.GetStateImage += new GetStateImageEventHandler(this.WorkspaceTree_GetStateImage);
            this.workspaceTree.CustomDrawNodeCell += new CustomDrawNodeCellEventHandler(this.WorkspaceTree_CustomDrawNodeCell);
            this.workspaceTree.BeforeExpand += new BeforeExpandEventHandler(this.WorkspaceTree_BeforeExpand);
            this.workspaceTree.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.WorkspaceTree_FocusedNodeChanged);
            this.workspaceTree.ShowingEditor += new CancelEventHandler(this.WorkspaceTree_ShowingEditor);
            this.workspaceTree.ShownEditor += new EventHandler(this.WorkspaceTree_ShownEditor);
            this.workspaceTree.CellValueChanged += new CellValueChangedEventHandler(this.WorkspaceTree_CellValueChanged);
            this.workspaceTree.MouseUp += new MouseEventHandler(this.WorkspaceTree_MouseUp);
            this.workspaceTree.DragOver += new DragEventHandler(this.WorkspaceTree_DragOver);
            this.workspaceTree.DragDrop += new DragEventHandler(this.WorkspaceTree_DragDrop);
            this.workspaceTree.Leave += new EventHandler(this.WorkspaceTree_Leave);

            this.renameToolTipController = new ToolTipController();
            this.treeContextMenu = new ContextMenuStrip();
            // Menu items appear in the order of these calls. Each starts disabled until
            // SetAvailableActions enables it.
            AddContextItem(AvailableActions.AddFolder, Action.NewFolder, Resources.MNV_barButtonItem_NewFolder);
            AddContextItem(AvailableActions.AddPublication, Action.NewPublication, Resources.MNV_barButtonItem_NewPublication);
            AddContextItem(AvailableActions.AddPlaceholder, Action.NewPlaceHolder, Resources.MNV_barButtonItem_NewPlaceHolder);
            AddContextItem(AvailableActions.AddLinkedFolder, Action.NewLinkedFolder, ILResources.GetEnumString(Action.NewLinkedFolder));
            AddContextItem(AvailableActions.Rename, Action.Rename, Resources.MNV_barButtonItem_Rename);
            AddContextItem(AvailableActions.Copy, Action.Copy, Resources.MNV_barButtonItem_Copy);
            AddContextItem(AvailableActions.Paste, Action.Paste, Resources.MNV_barButtonItem_Paste);
            AddContextItem(AvailableActions.Delete, Action.Delete, Resources.MNV_barButtonItem_Delete);
            AddContextItem(AvailableActions.Undelete, Action.UndoDelete, Resources.MNV_barButtonItem_DoNotDelete);
            AddContextItem(AvailableActions.AddIndex, Action.Index, Resources.MNV_barButtonItem_IndexFolderandContents);
            AddContextItem(AvailableActions.UnIndex, Action.UnIndex, Resources.MNV_barButtonItem_DoNotIndexFolderandContents);
            AddContextItem(AvailableActions.DownloadDocuments, Action.Download, ILResources.GetEnumString(Action.Download));
            AddContextItem(AvailableActions.PrintExchange, Action.PrintExchange, ILResources.GetEnumString(Action.PrintExchange));
            AddContextItem(AvailableActions.PrintFolder, Action.PrintFolder, ILResources.GetEnumString(Action.PrintFolder));
            AddContextItem(AvailableActions.SetPermissionToContent, Action.SetPermissions, ILResources.GetEnumString(Action.SetPermissions));
            AddContextItem(AvailableActions.CopyContentPermissions, Action.CopyContentPermissions, ILResources.GetEnumString(Action.CopyContentPermissions));
            AddContextItem(AvailableActions.PasteContentPermissions, Action.PasteContentPermissions, ILResources.GetEnumString(Action.PasteContentPermissions));
            AddContextItem(AvailableActions.UpdateCustomFieldValues, Action.EditCustomFieldValues, ILResources.GetEnumString(Action.EditCustomFieldValues));
            AddContextItem(AvailableActions.DefineCustomFields, Action.ConfigureCustomFields, ILResources.GetEnumString(Action.ConfigureCustomFields));
            AddContextItem(AvailableActions.Freeze_Index, Action.FreezeExchangeItems, ILResources.GetEnumString(Action.FreezeExchangeItems));
            AddContextItem(AvailableActions.ViewUpdateWorkspaceSettings, Action.ViewUpdateSettings, ILResources.GetEnumString(Action.ViewUpdateSettings));
            AddContextItem(AvailableActions.CopyWorkspace, Action.CopyExchange, ILResources.GetEnumString(Action.CopyExchange));
            AddContextItem(AvailableActions.ExportExchangeView, Action.ExportDocMetadata, ILResources.GetEnumString(Action.ExportDocMetadata));
            AddContextItem(AvailableActions.ImportDocumentUpdates, Action.ImportDocMetadata, ILResources.GetEnumString(Action.ImportDocMetadata));
            this.workspaceTree.ContextMenuStrip = this.treeContextMenu;

            this.Controls.Add(this.workspaceTree);
            // Created last, so the presenter receives a view whose tree and menu are already
            // built.
            this.presenter = new WorkspaceTreeViewPresenter(this);
        }

        #region IWorkspaceTreeView Members

        public WorkspaceTreeViewPresenter Presenter
        {
            get { return this.presenter; }
        }

        /// <summary>
        /// Whether items marked for deletion are shown. The tree repaints its nodes with the new
        /// setting.
        /// </summary>
        public bool MarkDeleted
        {
            set
            {
                this.markDeleted = value;
                // Refresh redraws every node. During drawing, WorkspaceTree_CustomDrawNodeCell
                // shows or hides deleted nodes according to the new value.
                this.workspaceTree.Refresh();
            }
        }

        public bool AllowCopy
        {
            get { return this.allowCopy; }
            set { this.allowCopy = value; }
        }

        public bool AllowPaste
        {
            get { return this.allowPaste; }
            set { this.allowPaste = value; }
        }

        public bool KeyDownCheck
        {
            get { return this.keyDownCheck; }
            set { this.keyDownCheck = value; }
        }

        /// <summary>
        /// Set by the presenter while it answers an AllowDrop action.
        /// </summary>
        public bool DropAllowed
        {
            set { this.dropAllowed = value; }
        }

        /// <summary>
        /// The file the document report is written to: the export reads it, and the user is asked
        /// for it then (null when the user cancels).
        /// </summary>
        public string DocReportPath
        {
            get
            {
                // Every read opens a save dialog and replaces the stored path with the user's
                // choice, or with null when the user cancels.
                using (SaveFileDialog dialog = new SaveFileDialog())
                {
                    dialog.Filter = ILResources.GetString("BulkReport_ExcelFilter");
                    dialog.DefaultExt = "xlsx";
                    this.docReportPath = dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileName : null;
                }
                return this.docReportPath;
            }
            set { this.docReportPath = value; }
        }

        public bool CtrlVisible
        {
            get { return this.Visible; }
        }

        public UITreeNodeItem createUIObject()
        {
            // Only BoundUITreeNodeItem objects can carry a tree node. The methods below skip any
            // other UITreeNodeItem.
            return new BoundUITreeNodeItem();
        }

        /// <summary>
        /// Adds a node for the item under the node of its parent, or as a root node.
        /// </summary>
        public void Display(UITreeNodeItem item)
        {
            BoundUITreeNodeItem boundItem = item as BoundUITreeNodeItem;
            if (boundItem == null)
            {
                return;
            }
            // A parent must be displayed before its children. If the parent has no node yet,
            // parent.TreeNode is null and the item is added as a root node.
            BoundUITreeNodeItem parent = boundItem.Parent as BoundUITreeNodeItem;
            // The single value is the title cell, showing DisplayName if set and otherwise Name.
            // The item becomes the node's Tag.
            boundItem.TreeNode = this.workspaceTree.AppendNode(
                new object[] { boundItem.DisplayName != null ? boundItem.DisplayName : boundItem.Name },
                parent != null ? parent.TreeNode : null, boundItem);
            // Marks the node as expandable before any child nodes exist. Expanding it then runs
            // WorkspaceTree_BeforeExpand to load them.
            boundItem.TreeNode.HasChildren = boundItem.HasChildern;
        }

        /// <summary>
        /// Collapses and expands the node again, so its children are loaded afresh.
        /// </summary>
        public void ExpandTreeNode(UITreeNodeItem item)
        {
            BoundUITreeNodeItem boundItem = item as BoundUITreeNodeItem;
            // A node whose TreeList is null is no longer part of the tree, so it is left alone.
            if (boundItem == null || boundItem.TreeNode == null || boundItem.TreeNode.TreeList == null)
            {
                return;
            }
            // Collapsing first makes the following expand go through WorkspaceTree_BeforeExpand
            // again, which clears the children and requests them anew.
            boundItem.TreeNode.Expanded = false;
            boundItem.TreeNode.Expanded = true;
        }

        public bool ReDrawItem(UITreeNodeItem oldItem, UITreeNodeItem newItem)
        {
            BoundUITreeNodeItem boundItem = oldItem as BoundUITreeNodeItem;
            if (boundItem == null || boundItem.TreeNode == null)
            {
                return false;
            }
            if (newItem != null)
            {
                if (boundItem.TreeNode.TreeList != null)
                {
                    // The flag keeps WorkspaceTree_CellValueChanged from treating this title
                    // update as a user rename.
                    this.refreshingItems = true;
                    boundItem.TreeNode.SetValue(0, newItem.DisplayName != null ? newItem.DisplayName : newItem.Name);
                    this.refreshingItems = false;
                }
                BoundUITreeNodeItem boundNewItem = newItem as BoundUITreeNodeItem;
                if (boundNewItem != null)
                {
                    // The replacement item takes over the old item's node, and the node's Tag now
                    // points to it. The old item still holds the same node in TreeNode.
                    boundNewItem.TreeNode = boundItem.TreeNode;
                    boundNewItem.TreeNode.Tag = boundNewItem;
                }
                this.workspaceTree.Refresh();
            }
            // Returns true even when newItem is null, in which case nothing is changed.
            return true;
        }

        public void SetAvailableActions(ICollection<AvailableActions> availableActions)
        {
            foreach (KeyValuePair<AvailableActions, ToolStripMenuItem> entry in this.contextItems)
            {
                // Every registered item is enabled only if its action is in the collection, and a
                // null collection disables all of them. Visibility is not changed here.
                entry.Value.Enabled = availableActions != null && availableActions.Contains(entry.Key);
            }
            this.allowCopy = availableActions != null && availableActions.Contains(AvailableActions.Copy);
            this.allowPaste = availableActions != null && availableActions.Contains(AvailableActions.Paste);
        }

        public void ShowBubble(string message, string title)
        {
            // Clearing the flag here is how a rename is rejected during ValidateRename:
            // WorkspaceTree_CellValueChanged checks it right after that event returns.
            this.validNewName = false;
            ToolTipTitleItem titleItem = new ToolTipTitleItem();
            titleItem.Text = title;
            titleItem.Image = Resources.error;
            ToolTipItem item = new ToolTipItem();
            item.Text = message;
            ToolTipItem footerItem = new ToolTipItem();
            footerItem.Text = Resources.WTLV_RenameFooter;
            SuperToolTip superTip = new SuperToolTip();
            superTip.Items.Add(titleItem);
            superTip.Items.Add(item);
            superTip.Items.Add(footerItem);
            ToolTipControllerShowEventArgs args = new ToolTipControllerShowEventArgs();
            args.SuperTip = superTip;
            args.ToolTipType = ToolTipType.SuperTip;
            this.renameToolTipController.ToolTipLocation = ToolTipLocation.TopLeft;
            this.renameToolTipController.CloseOnClick = DefaultBoolean.True;
            // The tip is anchored at the control's own top-left corner on screen, not at the node
            // being renamed.
            this.renameToolTipController.ShowHint(args, this.PointToScreen(new Point(0, 0)));
        }

        public void HideBubble()
        {
            this.renameToolTipController.HideHint();
        }

        /// <summary>
        /// Focuses the node of the item, or the first root node when the item is not in the tree.
        /// A focused root node is expanded.
        /// </summary>
        public void TreeFocusChanged(UITreeNodeItem item)
        {
            // The item returned by ChangeTreeFocus is discarded here.
            ChangeTreeFocus(item);
        }

        public void ClearAllNodes()
        {
            this.workspaceTree.Nodes.Clear();
        }

        /// <summary>
        /// Opens the editor on the title of the focused node.
        /// </summary>
        public void Rename()
        {
            // Editing is enabled only here. It is switched off again by a focus change or by an
            // accepted rename.
            this.workspaceTree.OptionsBehavior.Editable = true;
            this.titleColumn.OptionsColumn.AllowEdit = true;
            this.workspaceTree.FocusedColumn = this.titleColumn;
            // ShowEditor goes through WorkspaceTree_ShowingEditor, which cancels it for exchange
            // roots and deleted items.
            this.workspaceTree.ShowEditor();
        }

        public bool RepaintItem(UITreeNodeItem oldItem)
        {
            BoundUITreeNodeItem boundItem = oldItem as BoundUITreeNodeItem;
            if (boundItem == null || boundItem.TreeNode == null || boundItem.TreeNode.TreeList == null)
            {
                return false;
            }
            TreeListNode node = boundItem.TreeNode;
            // Example: an expanded node whose item now has no children is collapsed, emptied and
            // left collapsed. If it still has children, it is expanded again, and
            // WorkspaceTree_BeforeExpand requests them. A collapsed node is only redrawn.
            node.HasChildren = oldItem.HasChildern;
            if (node.Expanded)
            {
                node.Expanded = false;
                node.Nodes.Clear();
                if (oldItem.HasChildern)
                {
                    node.Expanded = true;
                }
            }
            // Redrawing the node also runs WorkspaceTree_GetStateImage again, so the icon follows
            // the item's current type and status.
            this.workspaceTree.InvalidateNode(node);
            return true;
        }

        public void ShowContextMenuItem(AvailableActions action, bool value)
        {
            ToolStripMenuItem item;
            if (this.contextItems.TryGetValue(action, out item))
            {
                item.Visible = value;
            }
        }

        /// <summary>
        /// Shows the changed values of the items; an expanded node gets its children again.
        /// </summary>
        public void RefreshDirtyItems(ICollection<UITreeNodeItem> dirtyUIObjects)
        {
            if (dirtyUIObjects == null)
            {
                return;
            }
            foreach (UITreeNodeItem dirtyItem in dirtyUIObjects)
            {
                BoundUITreeNodeItem boundItem = dirtyItem as BoundUITreeNodeItem;
                if (boundItem == null || boundItem.TreeNode == null || boundItem.TreeNode.TreeList == null)
                {
                    continue;
                }
                // The shown title is refreshed, not renamed by the user.
                this.refreshingItems = true;
                // The title is written first. RepaintItem then reloads the children of an expanded
                // node and redraws it.
                boundItem.TreeNode.SetValue(0, boundItem.DisplayName != null ? boundItem.DisplayName : boundItem.Name);
                this.refreshingItems = false;
                RepaintItem(boundItem);
            }
        }

        public void GetEditorText()
        {
            TextEdit editor = this.workspaceTree.ActiveEditor as TextEdit;
            if (editor != null)
            {
                // Copies the selected text of an open title editor to the clipboard. Nothing
                // happens when no text editor is active.
                editor.Copy();
            }
        }

        public void PasteEditorText()
        {
            TextEdit editor = this.workspaceTree.ActiveEditor as TextEdit;
            if (editor != null)
            {
                editor.Paste();
            }
        }

        public UITreeNodeItem ChangeTreeFocus(UITreeNodeItem item)
        {
            BoundUITreeNodeItem boundItem = item as BoundUITreeNodeItem;
            if (boundItem == null || boundItem.TreeNode == null || boundItem.TreeNode.TreeList == null)
            {
                // Used for a null or unbound item or a removed node. When the tree is empty,
                // nothing gets focus and the method returns null.
                if (this.workspaceTree.Nodes.Count > 0)
                {
                    this.workspaceTree.FocusedNode = this.workspaceTree.Nodes.FirstNode;
                }
            }
            else
            {
                this.workspaceTree.FocusedNode = boundItem.TreeNode;
            }

            TreeListNode focusedNode = this.workspaceTree.FocusedNode;
            if (focusedNode == null)
            {
                return null;
            }
            // Only root nodes are expanded automatically. A focused child node keeps its current
            // expanded state.
            if (focusedNode.ParentNode == null && !focusedNode.Expanded)
            {
                focusedNode.Expanded = true;
            }
            // Returns the item that actually received focus. This can differ from the argument
            // when the fallback to the first root node was used.
            return focusedNode.Tag as UITreeNodeItem;
        }

        public void ShowErrorMessage(string title, string errorMessage)
        {
            ILMessageBox.Show(this, errorMessage, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public bool ShowConfirmationMessage(string message)
        {
            // True only when the user confirms with OK.
            return DialogResult.OK == ILMessageBox.Show(this, message, ILResources.ILWorkspaceBuilder, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        #endregion

        private void AddContextItem(AvailableActions action, Action command, string caption)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(caption);
            item.Enabled = false;
            item.Click += delegate(object sender, EventArgs e)
            {
                // Rename opens the editor locally, without raising an event. Paste with files on
                // the clipboard becomes a CreateFromDeskTop action. Every other command is raised
                // with contextItem, which is null until a node has been focused or right-clicked.
                if (command == Action.Rename)
                {
                    Rename();
                }
                else if (command == Action.Paste && ILClipBoard.ContainsFileDropList())
                {
                    PasteExternalFiles();
                }
                else
                {
                    RaiseAction(command, this.contextItem);
                }
            };
            this.treeContextMenu.Items.Add(item);
            this.contextItems[action] = item;
        }

        private void RaiseAction(Action command, UITreeNodeItem item)
        {
            if (ProcessAction != null)
            {
                ActionEventArgs args = new ActionEventArgs();
                args.Item = item;
                args.Command = command;
                ProcessAction(this, args);
            }
        }

        private void PasteExternalFiles()
        {
            StringCollection externalFiles = ILClipBoard.GetFileDropList();
            // Nothing is pasted when the clipboard has no files or when there is no item to paste
            // into.
            if (externalFiles == null || externalFiles.Count == 0 || this.contextItem == null)
            {
                return;
            }
            List<FileSystemInfo> content = new List<FileSystemInfo>();
            foreach (string path in externalFiles)
            {
                content.Add(ToFileSystemInfo(path));
            }
            CreateContentFromDeskTop(content, this.contextItem);
        }

        private static FileSystemInfo ToFileSystemInfo(string path)
        {
            // Paths that exist as directories become DirectoryInfo. Every other path becomes
            // FileInfo, including a path that no longer exists.
            if (Lanvivio.Common.Utilities.LongPaths.Directory.Exists(path))
            {
                return new Lanvivio.Common.Utilities.LongPaths.DirectoryInfo(path);
            }
            return new Lanvivio.Common.Utilities.LongPaths.FileInfo(path);
        }

        private void CreateContentFromDeskTop(List<FileSystemInfo> content, UITreeNodeItem target)
        {
            // Nothing is raised when there is no subscriber, no target or nothing to create.
            if (ProcessAction != null && target != null && content.Count > 0)
            {
                ActionEventArgs args = new ActionEventArgs();
                args.FileSystemContent = content;
                args.Item = target;
                args.Command = Action.CreateFromDeskTop;
                ProcessAction(this, args);
            }
        }

        private void WorkspaceTree_GetStateImage(object sender, GetStateImageEventArgs e)
        {
            UITreeNodeItem item = e.Node.Tag as UITreeNodeItem;
            if (item == null)
            {
                return;
            }
            // The two HTML view types are checked before the DisplayTypes mapping and always get
            // fixed indexes 10 and 11, whatever their status.
            if (item.Type == "ArcHTMLView")
            {
                e.NodeImageIndex = 10;
                return;
            }
            if (item.Type == "ArcHTMLViewSecure")
            {
                e.NodeImageIndex = 11;
                return;
            }

            e.NodeImageIndex = (int)DisplayTypes.GetDisplayType(item.Type);
            bool deleted = item.DisplayStatus == ChangeStatus.Deleted;
            // Deleted folders get the deleted open or closed image according to whether they are
            // expanded. A folder that is not deleted shows the open image only while it is both
            // focused and expanded, so an expanded folder without focus keeps the closed image.
            if (e.NodeImageIndex == (int)DocImageTypes.CloseFolder)
            {
                if (deleted)
                {
                    e.NodeImageIndex = e.Node.Expanded ? (int)DocImageTypes.OpenFolderDel : (int)DocImageTypes.CloseFolderDel;
                }
                else if (e.Node.Focused && e.Node.Expanded)
                {
                    e.NodeImageIndex = (int)DocImageTypes.OpenFolder;
                }
            }
            else if (e.NodeImageIndex == (int)DocImageTypes.PublicationDoc && deleted)
            {
                e.NodeImageIndex = (int)DocImageTypes.PublicationDocDelete;
            }
            // Any index beyond the images loaded in the constructor falls back to the closed
            // folder image.
            if (e.NodeImageIndex >= this.typeImageList.Images.Count)
            {
                e.NodeImageIndex = (int)DocImageTypes.CloseFolder;
            }
        }

        private void WorkspaceTree_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            UITreeNodeItem item = e.Node != null ? e.Node.Tag as UITreeNodeItem : null;
            if (item == null)
            {
                return;
            }
            if (e.Column == this.titleColumn && item.DisplayName != null)
            {
                // DisplayName, when set, replaces the cell value in the title column.
                e.CellText = item.DisplayName;
            }
            // Items marked for deletion are shown only while MarkDeleted is set.
            if (item.DisplayStatus == ChangeStatus.Deleted)
            {
                // Deleted nodes are shown or hidden here while they are drawn, which is why the
                // MarkDeleted setter refreshes the whole tree.
                e.Node.Visible = this.markDeleted;
            }
        }

        private void WorkspaceTree_BeforeExpand(object sender, BeforeExpandEventArgs e)
        {
            if (TreeExpanded != null && e.Node.Tag != null)
            {
                // The children are cleared before TreeExpanded is raised, so the children added
                // again through Display are not duplicated. With no subscriber, the existing
                // children are kept.
                e.Node.Nodes.Clear();
                TreeExpandedEventArgs args = new TreeExpandedEventArgs();
                args.UiTreeNodeItem = e.Node.Tag as UITreeNodeItem;
                TreeExpanded(this, args);
            }
        }

        private void WorkspaceTree_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            // Any focus change ends rename mode, so the editor cannot open on another node until
            // Rename is called again.
            this.workspaceTree.OptionsBehavior.Editable = false;
            this.titleColumn.OptionsColumn.AllowEdit = false;
            // contextItem is updated only when FocusChanged has a subscriber and the focused node
            // has a Tag.
            if (FocusChanged == null || this.workspaceTree.FocusedNode == null || this.workspaceTree.FocusedNode.Tag == null)
            {
                return;
            }
            this.contextItem = this.workspaceTree.FocusedNode.Tag as UITreeNodeItem;
            FocusEventArgs args = new FocusEventArgs();
            args.UiTreeNodeItem = this.contextItem;
            FocusChanged(this, args);
        }

        private void WorkspaceTree_MouseUp(object sender, MouseEventArgs e)
        {
            // Only the right button is handled. Clicking a node focuses it, makes it the context
            // item and raises RefreshActions for it.
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            TreeListHitInfo hitInfo = this.workspaceTree.CalcHitInfo(new Point(e.X, e.Y));
            if (hitInfo != null && hitInfo.Node != null && hitInfo.Node.Tag is UITreeNodeItem)
            {
                this.workspaceTree.SetFocusedNode(hitInfo.Node);
                this.contextItem = hitInfo.Node.Tag as UITreeNodeItem;
                RaiseAction(Action.RefreshActions, this.contextItem);
            }
        }

        private void WorkspaceTree_ShowingEditor(object sender, CancelEventArgs e)
        {
            UITreeNodeItem item = this.workspaceTree.FocusedNode != null ? this.workspaceTree.FocusedNode.Tag as UITreeNodeItem : null;
            // The exchange itself and deleted items cannot be renamed.
            if (item == null || item.Type == "Arc" || item.Type == "ArcSecure" || item.Type == "ArcHTMLView" ||
                item.Type == "ArcHTMLViewSecure" || item.Type == "5X" || item.DisplayStatus == ChangeStatus.Deleted)
            {
                e.Cancel = true;
            }
        }

        private void WorkspaceTree_ShownEditor(object sender, EventArgs e)
        {
            UITreeNodeItem item = this.workspaceTree.FocusedNode != null ? this.workspaceTree.FocusedNode.Tag as UITreeNodeItem : null;
            if (item == null)
            {
                return;
            }
            // The editor starts from Name rather than the shown DisplayName. DisplayName is kept
            // so the cell can be restored if the rename fails.
            this.workspaceTree.ActiveEditor.Text = item.Name;
            this.valueBeforeRename = item.DisplayName;
            RaiseAction(Action.EditorActivated, item);
        }

        private void WorkspaceTree_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Ignores changes to other columns, null values and values the code writes itself
            // while refreshingItems is set.
            if (e.Column != this.titleColumn || e.Value == null || this.refreshingItems)
            {
                return;
            }
            // EditorDeactivated is raised with a null item before the new name is checked.
            RaiseAction(Action.EditorDeactivated, null);
            UITreeNodeItem renameItem = e.Node.Tag as UITreeNodeItem;
            if (renameItem == null)
            {
                return;
            }

            string newName = e.Value.ToString();
            this.renameToolTipController.HideHint();
            // The flag is set to true before validation. It ends up false only if ShowBubble runs
            // during the ValidateRename event.
            this.validNewName = true;
            if (ProcessAction != null)
            {
                ActionEventArgs validateArgs = new ActionEventArgs();
                validateArgs.Item = renameItem;
                validateArgs.NewName = newName;
                validateArgs.Command = Action.ValidateRename;
                ProcessAction(this, validateArgs);
            }

            // Example: if Name is "Docs" and the user enters "Docs" again, no Rename action is
            // raised and the cell is restored to the old DisplayName, just as for a rejected name.
            if (this.validNewName && renameItem.Name != newName)
            {
                if (ProcessAction != null)
                {
                    ActionEventArgs renameArgs = new ActionEventArgs();
                    renameArgs.Item = renameItem;
                    renameArgs.NewName = newName;
                    renameArgs.Command = Action.Rename;
                    ProcessAction(this, renameArgs);
                }
                this.workspaceTree.OptionsBehavior.Editable = false;
                this.titleColumn.OptionsColumn.AllowEdit = false;
            }
            else
            {
                this.refreshingItems = true;
                // refreshingItems keeps this restore from running the rename handling again.
                e.Node.SetValue(0, this.valueBeforeRename);
                this.refreshingItems = false;
            }
        }

        private void WorkspaceTree_Leave(object sender, EventArgs e)
        {
            // Raised whenever the tree loses focus, for the last context item, which may be null.
            RaiseAction(Action.Leave, this.contextItem);
        }

        private void WorkspaceTree_DragOver(object sender, DragEventArgs e)
        {
            // DragEventArgs coordinates are in screen space, so they are converted to tree
            // coordinates before the hit test.
            TreeListHitInfo hitInfo = this.workspaceTree.CalcHitInfo(this.workspaceTree.PointToClient(new Point(e.X, e.Y)));
            UITreeNodeItem target = hitInfo != null && hitInfo.Node != null ? hitInfo.Node.Tag as UITreeNodeItem : null;
            if (target == null || ProcessAction == null)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            // A drop is allowed only if DropAllowed is set to true during the ProcessAction call
            // below.
            this.dropAllowed = false;
            ActionEventArgs args = new ActionEventArgs();
            args.Item = target;
            args.Command = Action.AllowDrop;
            args.DropRequest = e.Data.GetData(typeof(DropRequest)) as DropRequest;
            args.DragContent = e.Data;
            ProcessAction(this, args);
            // An allowed drop shows Move when the data carries a DropRequest and Copy for any
            // other data.
            e.Effect = this.dropAllowed ? (args.DropRequest != null ? DragDropEffects.Move : DragDropEffects.Copy) : DragDropEffects.None;
        }

        private void WorkspaceTree_DragDrop(object sender, DragEventArgs e)
        {
            TreeListHitInfo hitInfo = this.workspaceTree.CalcHitInfo(this.workspaceTree.PointToClient(new Point(e.X, e.Y)));
            if (hitInfo == null || hitInfo.Node == null)
            {
                return;
            }
            // Focusing the target node raises FocusChanged before the drop is handled.
            this.workspaceTree.SetFocusedNode(hitInfo.Node);
            UITreeNodeItem target = hitInfo.Node.Tag as UITreeNodeItem;

            // Data formats are checked in this order: a FileSystemInfo list, then a file drop of
            // paths, then a dragged tree node, then a DropRequest. The first match handles the
            // drop and stops the checks.
            List<FileSystemInfo> content = e.Data.GetData(typeof(List<FileSystemInfo>)) as List<FileSystemInfo>;
            if (content != null && content.Count > 0)
            {
                CreateContentFromDeskTop(content, target);
                return;
            }

            string[] externalFiles = e.Data.GetData(DataFormats.FileDrop, false) as string[];
            if (externalFiles != null && externalFiles.Length > 0)
            {
                // Paths are sorted with the default string comparer, so content is created in path
                // order rather than in the order the files were dropped.
                Array.Sort(externalFiles);
                List<FileSystemInfo> files = new List<FileSystemInfo>();
                foreach (string path in externalFiles)
                {
                    files.Add(ToFileSystemInfo(path));
                }
                CreateContentFromDeskTop(files, target);
                return;
            }

            if (TreeDragDrop == null)
            {
                return;
            }
            TreeDragDropEventArgs args = new TreeDragDropEventArgs();
            args.TargetNodeItem = target;
            // Only a single dragged node is passed on. Its Tag is added as the one source item.
            TreeListNode sourceNode = e.Data.GetData(typeof(TreeListNode)) as TreeListNode;
            if (sourceNode != null)
            {
                args.SourceNodeItem.Add(sourceNode.Tag as UITreeNodeItem);
                TreeDragDrop(this, args);
            }
            else
            {
                DropRequest dropRequest = e.Data.GetData(typeof(DropRequest)) as DropRequest;
                if (dropRequest != null)
                {
                    // A DropRequest without a tree node is flagged as a workspace move and passed
                    // on unchanged.
                    args.IsWorkspaceMove = true;
                    args.DropRequest = dropRequest;
                    TreeDragDrop(this, args);
                }
            }
        }
    }
}
