/*
 * A modal dialog in which the user picks a local directory and a node in a workspace tree, and
 * chooses whether the comparison report covers errors only or everything.
 * UploadComparisonViewPresenter fills the tree through the view methods (createUIObject, Display,
 * RefreshDirtyItems, RepaintItem, ReDrawItem). Each tree node's Tag holds its BoundUITreeNodeItem,
 * and the item holds its TreeNode back. Expanding a node raises TreeExpanded so the presenter can
 * supply children lazily, and focusing one raises FocusChanged. ShowBrowser resets the selection
 * state and shows the dialog, and OK is enabled once both a folder and a tree node have been
 * chosen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Client.WSBClientV2.Properties;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Common.ILResources;

namespace Lanvivio.Client.WSBClientV2.WorkspaceTree
{
    public partial class UploadComparisionView : DevExpress.XtraEditors.XtraForm, IUploadComparisonView, Lanvivio.Client.BaseUI.IView
    {
        /// <summary>
        /// True only while ShowBrowser's ShowDialog call is running; HideView checks it so it
        /// closes the dialog only when it is actually shown modally.
        /// </summary>
        private bool inBrowseMode = false;
        /// <summary>
        /// Hit info from the last left-button MouseDown with no modifier keys, or null;
        /// workspaceTree_FocusedNodeChanged reads it to skip auto-expanding when the expand button
        /// was hit.
        /// </summary>
        private DevExpress.XtraTreeList.TreeListHitInfo m_treeHitInfo;
        private readonly UploadComparisonViewPresenter mPresenter;
        private Control parentForm;
        /// <summary>
        /// Whether nodes whose DisplayStatus is Deleted stay visible; set through MarkDeleted and
        /// applied in workspaceTree_CustomDrawNodeCell.
        /// </summary>
        private bool showDeleted = true;
        /// <summary>
        /// These two flags gate the OK button: each place that sets one enables OK only when both
        /// are true, and ShowBrowser clears both.
        /// </summary>
        private bool localFolderSelected = false;
        private bool exchangeFolderSelected = false;

        public UploadComparisionView(Control parentForm)
        {
            InitializeComponent();
            // The parent control supplies the default dialog owner in ShowBrowser and the width
            // applied below.
            this.parentForm = parentForm;
            // The presenter is created after InitializeComponent so that it gets a view whose
            // controls already exist.
            mPresenter = new UploadComparisonViewPresenter(this);
            workspaceTree.LostFocus += new EventHandler(workspaceTree_LostFocus);
            // workspaceTree_GetStateImage picks images by position, so these adds must keep this
            // order: it expects the closed folder at 6, open folder 7, deleted folders 8 and 9,
            // publication 3, deleted publication 4, and the two HTML-enabled workspace images at
            // 10 and 11.
            typeImageList.Images.Add(Properties.Resources.Workspace5x);
            typeImageList.Images.Add(Properties.Resources.WorkspaceArc);
            typeImageList.Images.Add(Properties.Resources.securedarcworkspace);
            typeImageList.Images.Add(Properties.Resources.Publication);
            typeImageList.Images.Add(Properties.Resources.PublicationDelete);
            typeImageList.Images.Add(Properties.Resources.NewPlaceholder);
            typeImageList.Images.Add(Properties.Resources.FolderClosed);
            typeImageList.Images.Add(Properties.Resources.FolderOpen);
            typeImageList.Images.Add(Properties.Resources.FolderClosedDelete);
            typeImageList.Images.Add(Properties.Resources.FolderOpenDelete);
            typeImageList.Images.Add(Properties.Resources.HtmlEnabledWorkspace);
            typeImageList.Images.Add(Properties.Resources.HtmlEnabledSecuredArcWorkspace);
            UploadComparisonLayout.AllowCustomizationMenu = false;
            // With a parent, the dialog takes the parent's client width as both its width and its
            // minimum width, and keeps the minimum height from the designer.
            if (this.parentForm != null)
            {
                Width = this.parentForm.ClientSize.Width;
                MinimumSize = new Size(this.parentForm.ClientSize.Width, MinimumSize.Height);
            }

            InitResources();
        }

        private void InitResources()
        {
            OKButton.Text = Lanvivio.Client.WSBClientV2.Properties.Resources.UCV_OK;
            CancelButton.Text = Lanvivio.Client.WSBClientV2.Properties.Resources.UCV_Cancel;
            Text = Lanvivio.Client.WSBClientV2.Properties.Resources.UCV_Title;
            LocalDirectoryLabel.Text = Lanvivio.Client.WSBClientV2.Properties.Resources.UCV_SelectLocalFolder;
            ExchangeFolderLabel.Text = Lanvivio.Client.WSBClientV2.Properties.Resources.UCV_SelectExchangeFolder;
            browseButton.Text = Lanvivio.Client.WSBClientV2.Properties.Resources.UCV_Browse;
            CancelButton.Text = Lanvivio.Client.WSBClientV2.Properties.Resources.UCV_Cancel;
            ComparisionTypeLabel.Text = Lanvivio.Client.WSBClientV2.Properties.Resources.UCV_ComparisonLabel;
            ComparisionTypeRadioGroup.Properties.Items.Clear();
            // Each radio item's value is the enum member itself, so the ComparisonType property
            // can cast EditValue straight back to UploadComparisonType.
            ComparisionTypeRadioGroup.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(UploadComparisonType.ErrorsOnly, Lanvivio.Common.ILResources.ILResources.GetEnumString(UploadComparisonType.ErrorsOnly)));
            ComparisionTypeRadioGroup.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(UploadComparisonType.FullComparison, Lanvivio.Common.ILResources.ILResources.GetEnumString(UploadComparisonType.FullComparison)));
            // Defaults the report to the first item, UploadComparisonType.ErrorsOnly.
            ComparisionTypeRadioGroup.SelectedIndex = 0;
            ComparisonHelpLabel.Text= Lanvivio.Client.WSBClientV2.Properties.Resources.UCV_ComparisionHelp;
        }
        #region IView Members
        /// <summary>
        /// isError only selects the icon, error or information; the message box always has a single
        /// OK button.
        /// </summary>
        public void ShowErrorMessage(string errorMessage, bool isError)
        {
            ILMessageBox.Show(errorMessage, Lanvivio.Common.ILResources.ILResources.ILWorkspaceBuilder, System.Windows.Forms.MessageBoxButtons.OK, isError ? System.Windows.Forms.MessageBoxIcon.Error : System.Windows.Forms.MessageBoxIcon.Information);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Editing and the column header are turned off again at load time, whatever other code
            // set before the form was shown.
            workspaceTree.OptionsBehavior.Editable = false;
            workspaceTree.OptionsView.ShowColumns = false;
        }

        /// <summary>
        /// Empty until a directory that exists has been picked in OpenFolderDialog; ShowBrowser
        /// clears it on each show.
        /// </summary>
        public string LocalFolderPath
        {
            get
            {
                return LocalPathTextEdit.Text;
            }
        }

        public Lanvivio.Common.UploadComparisonType ComparisonType
        {
            get
            {
                // Holds one of the two enum values added in InitResources; ShowBrowser selects
                // index 0 again on each show.
                return (UploadComparisonType)ComparisionTypeRadioGroup.EditValue;
            }
        }

        /// <summary>
        /// The presenter builds its tree items through this factory, so every item it passes back
        /// is a BoundUITreeNodeItem that can keep a TreeNode reference.
        /// </summary>
        public UITreeNodeItem createUIObject()
        {
            return new BoundUITreeNodeItem();
        }

        /// <summary>
        /// Items of any other type are ignored. The node text is DisplayName, or Name when that is
        /// null. A parent must already be displayed; if the parent is not bound or has no TreeNode,
        /// the new node goes to the root level. The returned node is stored on the item so later
        /// calls can find it.
        /// </summary>
        public void Display(UITreeNodeItem _item)
        {
            BoundUITreeNodeItem item = _item as BoundUITreeNodeItem;
            if (item == null)
            {
                return;
            }

            string title = item.DisplayName ?? item.Name;
            var parentItem = item.Parent as BoundUITreeNodeItem;
            item.TreeNode = workspaceTree.AppendNode(new object[] { title }, (parentItem != null) ? parentItem.TreeNode : null, item);
        }

        /// <summary>
        /// Collapsing first and then expanding makes the tree go through its expand path, so
        /// workspaceTree_BeforeExpand clears the children and raises TreeExpanded for the presenter
        /// to load them again. A TreeNode whose TreeList is null has been removed from the tree, so
        /// nothing is done for it.
        /// </summary>
        public void ExpandTreeNode(UITreeNodeItem _item)
        {
            BoundUITreeNodeItem item = _item as BoundUITreeNodeItem;
            if (item == null || item.TreeNode == null || item.TreeNode.TreeList == null)
            {
                return;
            }
            item.TreeNode.Expanded = false;
            item.TreeNode.Expanded = true;
        }

        /// <summary>
        /// When the item has no live node, focus falls back to the first root node if there is one.
        /// A focused root node is expanded so that its children show at once.
        /// </summary>
        public void TreeFocusChanged(UITreeNodeItem _item)
        {
            BoundUITreeNodeItem item = _item as BoundUITreeNodeItem;
            if (item == null || item.TreeNode == null || item.TreeNode.TreeList == null)
            {
                if (workspaceTree.Nodes != null && workspaceTree.Nodes.Count > 0 && workspaceTree.Nodes.FirstNode != null)
                {
                    workspaceTree.FocusedNode = workspaceTree.Nodes.FirstNode;
                }
                return;
            }
            workspaceTree.FocusedNode = item.TreeNode;
            if (workspaceTree.FocusedNode != null && workspaceTree.FocusedNode.ParentNode == null && !workspaceTree.FocusedNode.Expanded)
            {
                workspaceTree.FocusedNode.Expanded = true;
            }
        }
        /// <summary>
        /// Same focusing rules as TreeFocusChanged, but returns the item on the node that ends up
        /// focused, or null when the tree is empty.
        /// </summary>
        public UITreeNodeItem ChangeTreeFocus(UITreeNodeItem _item)
        {
            BoundUITreeNodeItem item = _item as BoundUITreeNodeItem;
            if (item == null || item.TreeNode == null || item.TreeNode.TreeList == null)
            {
                if (workspaceTree.Nodes != null && workspaceTree.Nodes.Count > 0 && workspaceTree.Nodes.FirstNode != null)
                {
                    workspaceTree.FocusedNode = workspaceTree.Nodes.FirstNode;
                }
            }
            else
            {
                workspaceTree.FocusedNode = item.TreeNode;
                if (workspaceTree.FocusedNode != null && workspaceTree.FocusedNode.ParentNode == null && !workspaceTree.FocusedNode.Expanded)
                {
                    workspaceTree.FocusedNode.Expanded = true;
                }
            }
            if (workspaceTree.FocusedNode != null)
            {
                return workspaceTree.FocusedNode.Tag as BoundUITreeNodeItem;
            }
            return null;
        }
        public void ClearAllNodes()
        {
            workspaceTree.Nodes.Clear();
        }
        public event EventHandler<ActionEventArgs> ProcessAction;
        public event EventHandler<FocusEventArgs> FocusChanged;
        
        #endregion
        #region IUploadComparisonView Members

        public UploadComparisonViewPresenter Presenter
        {
            get
            {
                return mPresenter;
            }
        }

        /// <summary>
        /// Takes effect the next time node cells are drawn, because visibility is applied in
        /// workspaceTree_CustomDrawNodeCell.
        /// </summary>
        public bool MarkDeleted
        {
            set
            {
                showDeleted = value;
            }
        }
        public event EventHandler<TreeDragDropEventArgs> TreeDragDrop;
        // UI refresh - some of a nodes attributes have changed and we need to 
        // update the display
        public void RefreshDirtyItems(ICollection<UITreeNodeItem> dirtyUIObjects)
        {
            // An expanded dirty node is rebuilt: it is collapsed, its child nodes are removed with
            // their presenter bindings, TreeExpanded asks for fresh children, and the node is
            // expanded again only if at least one child came back. Collapsed nodes only get their
            // HasChildren flag and a repaint.
            if (dirtyUIObjects == null || dirtyUIObjects.Count < 1)
            {
                return;
            }
            foreach (UITreeNodeItem item in dirtyUIObjects)
            {
                if (item == null)
                {
                    continue;
                }
                BoundUITreeNodeItem boundItem = item as BoundUITreeNodeItem;
                TreeListNode node = null;
                if (boundItem != null)
                {
                    if (boundItem.TreeNode == null)
                    {
                        continue;
                    }
                    node = boundItem.TreeNode;
                }

                if (node != null && node.TreeList != null)
                {
                    node.HasChildren = item.HasChildern;
                    if (node.Expanded)
                    {
                        node.Expanded = false;

                        RemoveChildNodes(node);
                        if (item.HasChildern)
                        {
                            TreeExpandedEventArgs eventArgs = new TreeExpandedEventArgs();
                            eventArgs.UiTreeNodeItem = item;
                            TreeExpanded(this, eventArgs);
                            if (node.FirstNode != null)
                            {
                                node.Expanded = true;
                            }
                        }
                    }
                    workspaceTree.InvalidateNode(node);
                }


            }
            // Only bound items with a live node reach the repaint; unbound or detached items in
            // the collection are skipped silently.
            workspaceTree.BeginUpdate();
            workspaceTree.Update();
            workspaceTree.EndUpdate();
        }

        #region TreeExpanded event
        public event EventHandler<TreeExpandedEventArgs> TreeExpanded;
        #endregion
        
        //update single uiobject with new state
        public Boolean RepaintItem(UITreeNodeItem oldItem)
        {
            // Returns false for null, unbound or detached items and true once the node has been
            // repainted. For an expanded node, the focused direct child is remembered before the
            // children are reloaded. If that child node was removed by the reload (its TreeList is
            // null), focus moves to the parent node; otherwise focus goes back to the child.
            if (oldItem == null)
            {
                return false;
            }
            BoundUITreeNodeItem boundItem = oldItem as BoundUITreeNodeItem;
            TreeListNode node = null;
            
            if (boundItem != null)
            {
                if (boundItem.TreeNode == null)
                {
                    return false;
                }
                node = boundItem.TreeNode;
            }


            if (node == null || node.TreeList == null)
            {
                return false;
            }

            bool expanded = node.Expanded;
            // HasChildren is updated before the repaint so that the expand button matches the
            // item's current state.
            node.HasChildren = oldItem.HasChildern;

            

            workspaceTree.InvalidateNode(node);
            
            workspaceTree.BeginUpdate();
            workspaceTree.Update();
            workspaceTree.EndUpdate();
            if (expanded)
            {
                TreeListNode focusedNode = null;
                if(workspaceTree.FocusedNode != null && workspaceTree.FocusedNode.ParentNode == node)
                {
                    focusedNode = workspaceTree.FocusedNode;
                }
                node.Expanded = false;
                if (node.Nodes != null)
                {
                    // Unlike RefreshDirtyItems, the children are cleared here without calling
                    // Presenter.unbind for them.
                    node.Nodes.Clear();
                }
                if (oldItem.HasChildern)
                {
                    TreeExpandedEventArgs eventArgs = new TreeExpandedEventArgs();
                    eventArgs.UiTreeNodeItem = oldItem;
                    TreeExpanded(this, eventArgs);
                    node.Expanded = true;
                }
                if (focusedNode != null)
                {
                    if (focusedNode.TreeList == null)
                    {
                        if (workspaceTree.FocusedNode != node)
                        {
                            workspaceTree.FocusedNode = node;
                        }
                    }
                    else
                    {
                        workspaceTree.FocusedNode = focusedNode;
                    }
                }
            }
            return true;
        }
        
        public void ShowContextMenuItem(AvailableActions action, bool value)
        {
            return;
        }

        /// <summary>
        /// Acts only while the tree has an active TextEdit editor; with no editor these calls do
        /// nothing.
        /// </summary>
        public void GetEditorText()
        {
           TextEdit  edit = workspaceTree.ActiveEditor as TextEdit;
                       if (null != edit)
           {
               edit.Copy();
           }
       }

        public void PasteEditorText()
        {
            TextEdit  edit = workspaceTree.ActiveEditor as TextEdit;
            if (null != edit)
            {
                edit.Paste();
            }
       }
        // Replace the value in an existing UiObject - 
        public Boolean ReDrawItem(UITreeNodeItem oldItem, UITreeNodeItem newItem)
        {
            // The existing tree node is handed over to newItem: its first column takes the new
            // name, and its Tag and the item's TreeNode are pointed at the new item, so later
            // lookups through Tag return newItem. A null newItem leaves the node unchanged and
            // still returns true.
            if (oldItem == null)
            {
                return false;
            }
            BoundUITreeNodeItem boundItem = oldItem as BoundUITreeNodeItem;
            TreeListNode node = null;
            if (boundItem != null)
            {
                if (boundItem.TreeNode == null)
                {
                    return false;
                }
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
                    node.SetValue(0, newItem.DisplayName ?? newItem.Name);
                }
                var boundNewItem = newItem as BoundUITreeNodeItem;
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

        #region Event Handling Functions

        /// <summary>
        /// Runs only when a FocusChanged subscriber exists and the node has an item in its Tag.
        /// Focusing such a node counts as choosing the Exchange folder.
        /// </summary>
        private void workspaceTree_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            if (workspaceTree.FocusedNode == null)
            {
                return;
            }
            workspaceTree.OptionsBehavior.Editable = false;
            titleColumn.OptionsColumn.AllowEdit = false;
            if (FocusChanged != null && workspaceTree.FocusedNode!=null)
            {
                if (workspaceTree.FocusedNode.Tag == null)
                {
                    return;
                }

                FocusEventArgs eventArgs = new FocusEventArgs();
                eventArgs.UiTreeNodeItem = workspaceTree.FocusedNode.Tag as UITreeNodeItem;
                exchangeFolderSelected = true;
                if (exchangeFolderSelected && localFolderSelected)
                {
                    OKButton.Enabled = true;
                }
                FocusChanged(this, eventArgs);

                if (workspaceTree.FocusedNode != null && !workspaceTree.FocusedNode.Expanded)
                {
                    // If the mouse went down on the expand button, that button toggles the node on
                    // its own, so the node is not expanded again here.
                    if (m_treeHitInfo == null || m_treeHitInfo.HitInfoType !=  HitInfoType.Button)
                    {
                        workspaceTree.FocusedNode.Expanded = true;
                    }
                }
            }
        }

        private void workspaceTree_Click(object sender, EventArgs e)
        {
            // Click carries no coordinates, so the current mouse position is turned into tree
            // coordinates to find what was clicked.
            Point pt = workspaceTree.PointToClient(MousePosition);
            TreeListHitInfo hitInfo = workspaceTree.CalcHitInfo(pt);
            if (hitInfo == null)
            {
                return;
            }
            if ((hitInfo.HitInfoType == HitInfoType.Row) || (hitInfo.HitInfoType == HitInfoType.RowIndicator)||(hitInfo.HitInfoType==HitInfoType.StateImage)||(hitInfo.HitInfoType==HitInfoType.Cell)||(hitInfo.HitInfoType==HitInfoType.SelectImage))
            {
                if (hitInfo.Node != null)
                {
                    // Focusing a different node also fires workspaceTree_FocusedNodeChanged; this
                    // branch then raises FocusChanged itself and expands the node. Clicking the
                    // node that is already focused only expands it.
                    if (workspaceTree.FocusedNode != hitInfo.Node)
                    {
                        workspaceTree.FocusedNode = hitInfo.Node;
                        if (workspaceTree.FocusedNode != null && workspaceTree.FocusedNode.Tag != null)
                        {
                            FocusEventArgs eventArgs = new FocusEventArgs();
                            eventArgs.UiTreeNodeItem = workspaceTree.FocusedNode.Tag as UITreeNodeItem;
                            exchangeFolderSelected = true;
                            if (exchangeFolderSelected && localFolderSelected)
                            {
                                OKButton.Enabled = true;
                            }
                            FocusChanged(this, eventArgs);
                            workspaceTree.FocusedNode.Expanded = true;
                            return;
                        }
                    }
                    else if(workspaceTree.FocusedNode != null && !workspaceTree.FocusedNode.Expanded)
                    {
                        workspaceTree.FocusedNode.Expanded = true;
                    }
                    
                }
            }
        }

        /// <summary>
        /// Worked case: an item whose display type gives 6 (folder) and whose DisplayStatus is
        /// Deleted gets 8, or 9 if it is expanded. A folder that is not deleted but is focused and
        /// expanded gets 7. A publication at 3 becomes 4 when deleted. Any index at or beyond the
        /// image count falls back to 6. Nodes without a bound item keep the tree's default image.
        /// </summary>
        private void workspaceTree_GetStateImage(object sender, GetStateImageEventArgs e)
        {
            if (e.Node.Tag != null)
            {
                BoundUITreeNodeItem uiTreeNodeItem = e.Node.Tag as BoundUITreeNodeItem;
                if (uiTreeNodeItem == null)
                {
                    return;
                }
                if (uiTreeNodeItem.Type == "ArcHTMLView")
                {
                    e.NodeImageIndex = 10;
                }
                else if (uiTreeNodeItem.Type == "ArcHTMLViewSecure")
                {
                    e.NodeImageIndex = 11;
                }
                else
                {
                    e.NodeImageIndex = (int)Common.DisplayTypes.GetDisplayType(uiTreeNodeItem.Type);
                }
                if (e.NodeImageIndex == 6)
                {
                    if (uiTreeNodeItem.DisplayStatus == ChangeStatus.Deleted)
                    {
                        e.NodeImageIndex = 8;
                        if (e.Node.Expanded)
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
                    if (uiTreeNodeItem.DisplayStatus == ChangeStatus.Deleted)
                    {
                        e.NodeImageIndex = 4;

                    }
                }
                if(e.NodeImageIndex >= typeImageList.Images.Count)
                {
                    e.NodeImageIndex = 6;
                }
            }
        }

        private void workspaceTree_BeforeExpand(object sender, BeforeExpandEventArgs e)
        {
            // Existing children are discarded before every expand, so the presenter's TreeExpanded
            // handler must append the full child list each time.
            if (TreeExpanded != null && e.Node.Tag != null)
            {
                e.Node.Nodes.Clear();
                TreeExpandedEventArgs eventArgs = new TreeExpandedEventArgs();
                eventArgs.UiTreeNodeItem = e.Node.Tag as UITreeNodeItem;
                TreeExpanded(this, eventArgs);
                
            }
        }

        private void workspaceTree_MouseUp(object sender, MouseEventArgs e)
        {
        }
            
        /// <summary>
        /// Editing is refused on the focused node for the workspace types Arc, ArcSecure,
        /// ArcHTMLView, ArcHTMLViewSecure and 5X, and for any deleted item.
        /// </summary>
        private void workspaceTree_ShowingEditor(object sender, CancelEventArgs e)
        {
            TreeList treeList = sender as TreeList;
            if(treeList == null)
            {
                return;
            }
            TreeListNode node = treeList.FocusedNode;
            if(node == null)
            {
                return;
            }
            UITreeNodeItem item = node.Tag as UITreeNodeItem;

            if (item != null)
            {

                if (item.Type == "Arc" || item.Type == "ArcSecure"
                     || item.Type == "ArcHTMLView" || item.Type == "ArcHTMLViewSecure" || item.Type == "5X" ||
                        item.DisplayStatus == ChangeStatus.Deleted)
                {
                    e.Cancel = true;
                }            
            }
        }

        private void workspaceTree_MouseDown(object sender, MouseEventArgs e)
        {
            // Cleared on every press, so stale hit info from an earlier click never blocks
            // auto-expansion.
            m_treeHitInfo = null;
            TreeList treeList = sender as TreeList;
            if (treeList == null)
            {
                return;
            }

            TreeListHitInfo hitInfo = treeList.CalcHitInfo(new Point(e.X, e.Y));

            if (hitInfo == null)
            {
                return;
            }
            // Pressing on the node that already has focus does not fire
            // workspaceTree_FocusedNodeChanged, so the selection is confirmed and FocusChanged is
            // raised here instead.
            if (workspaceTree.FocusedNode == hitInfo.Node)
            {
                if ((hitInfo.HitInfoType == HitInfoType.Row) || (hitInfo.HitInfoType == HitInfoType.RowIndicator) || (hitInfo.HitInfoType == HitInfoType.StateImage) || (hitInfo.HitInfoType == HitInfoType.Cell) || (hitInfo.HitInfoType == HitInfoType.SelectImage))
                {
                    if (workspaceTree.FocusedNode != null && workspaceTree.FocusedNode.Tag != null)
                    {
                        FocusEventArgs eventArgs = new FocusEventArgs();
                        eventArgs.UiTreeNodeItem = workspaceTree.FocusedNode.Tag as UITreeNodeItem;
                        exchangeFolderSelected = true;
                        if (exchangeFolderSelected && localFolderSelected)
                        {
                            OKButton.Enabled = true;
                        }
                        FocusChanged(this, eventArgs);
                        workspaceTree.FocusedNode.Expanded = true;
                    }
                }
            }
            // Prevent drag mode from activating if a modifier key is pressed.
            if (ModifierKeys != Keys.None)
            {
                return;
            }

            // Only left-button presses are kept for the expand-button check in
            // workspaceTree_FocusedNodeChanged.
            if (e.Button == MouseButtons.Left)
            {
                m_treeHitInfo = hitInfo;
            }
        }

        /// <summary>
        /// Works depth first, unbinding each child's item from the presenter before its own
        /// children. A child without an item in its Tag is skipped with its whole subtree, so that
        /// subtree is removed by the final Clear without any unbinding.
        /// </summary>
        private void RemoveChildNodes(TreeListNode treeNode)
        {
            if (treeNode.Nodes == null || treeNode.Nodes.Count <= 0)
            {
                return;
            }
            foreach (TreeListNode childNode in treeNode.Nodes)
            {
                if (childNode == null)
                {
                    continue;
                }
                UITreeNodeItem item = childNode.Tag as UITreeNodeItem;
                if (item == null)
                {
                    continue;
                }
                //clean subscriptions
                if (Presenter != null)
                {
                    Presenter.unbind(item);
                }
                if (childNode.Nodes != null)
                {
                    RemoveChildNodes(childNode);
                }
            }
            treeNode.Nodes.Clear();
        }

        /// <summary>
        /// The title cell shows DisplayName whenever it is set, overriding the text stored when the
        /// node was appended. Deleted items are hidden or shown here according to showDeleted, so
        /// the change appears only when the node is drawn.
        /// </summary>
        private void workspaceTree_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            if (e.Node == null)
            {
                return;
            }
            BoundUITreeNodeItem uiTreeNodeItem = e.Node.Tag as BoundUITreeNodeItem;
            if (uiTreeNodeItem == null)
            {
                return;
            }
            if (e.Column == titleColumn)
            {
                if (uiTreeNodeItem.DisplayName != null)
                {
                    e.CellText = uiTreeNodeItem.DisplayName;
                }
            }
            if (uiTreeNodeItem.DisplayStatus != ChangeStatus.Deleted)
            {
                return;
            }
            e.Node.Visible = showDeleted;
        }

        private void workspaceTree_BeforeDragNode(object sender, DevExpress.XtraTreeList.BeforeDragNodeEventArgs e)
        {
            // Drag is refused for every node, even though the designer turns on node dragging and
            // AllowDrop.
            e.CanDrag = false;   
        }

        private void workspaceTree_HiddenEditor(object sender, EventArgs e)
        {
            // Tells the presenter that an in-place editor has closed, through the
            // EditorDeactivated command.
            if (ProcessAction == null)
            {
                return;
            }
            ActionEventArgs eventArgs = new ActionEventArgs();
            eventArgs.Command = Common.Action.EditorDeactivated;
            ProcessAction(this, eventArgs);
        }

        private void workspaceTree_LostFocus(object sender, EventArgs e)
        {
        }

        #endregion

        #region Show and hide from WSB
        /// <summary>
        /// Every show starts clean: OK is disabled, both selection flags are cleared, the path is
        /// emptied, ErrorsOnly is selected again and tree focus and selection are cleared. The
        /// owner is the given parent when it is a Control, otherwise the constructor's parent.
        /// Returns true only when the dialog closes with OK.
        /// </summary>
        public bool ShowBrowser(object parent)
        {
            Control c = parent as Control;
            OKButton.Enabled = false;

            inBrowseMode = true;
            exchangeFolderSelected = false;
            localFolderSelected = false;
            LocalPathTextEdit.Text = string.Empty;
            ComparisionTypeRadioGroup.SelectedIndex = 0;
            workspaceTree.FocusedNode = null;
            workspaceTree.Selection.Clear();
            if (ShowDialog(c == null ? parentForm : c) == System.Windows.Forms.DialogResult.OK)
            {
                inBrowseMode = false;
                return true;
            }
            inBrowseMode = false;
            // On any result other than OK, the layout customization menu that the constructor
            // turned off is turned back on.
            UploadComparisonLayout.AllowCustomizationMenu = true;
            return false;
        }

        /// <summary>
        /// Wired to both OK and Cancel. Their DialogResult values close the dialog, and OK stays
        /// off until ShowBrowser and new selections enable it again.
        /// </summary>
        private void SelectButton_Click(object sender, EventArgs e)
        {
            OKButton.Enabled = false;
        }

        /// <summary>
        /// Setting DialogResult on a modal form closes it, so this ends an open ShowBrowser call
        /// with a false result; outside browse mode it does nothing.
        /// </summary>
        public void HideView()
        {
            if (inBrowseMode)
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            OpenFolderDialog();
        }

        private void OpenFolderDialog()
        {
            try
            {
                FolderBrowserDialog folderDlg = new FolderBrowserDialog();
                folderDlg.Description = Lanvivio.Client.WSBClientV2.Properties.Resources.UCV_SelectLocalFolder;
                folderDlg.ShowNewFolderButton = true;
                folderDlg.RootFolder = Environment.SpecialFolder.Desktop;

                if (folderDlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    // The chosen path is accepted only if the directory exists after
                    // CommonUtilities.GetFullPathIO. Otherwise the earlier path and the
                    // localFolderSelected flag stay as they were.
                    string notPrefixedSPath = CommonUtilities.GetFullPathIO(folderDlg.SelectedPath);
                    if (Lanvivio.Common.Utilities.LongPaths.Directory.Exists(notPrefixedSPath))
                    {
                        LocalPathTextEdit.Text = notPrefixedSPath;
                        localFolderSelected = true;
                        if (exchangeFolderSelected && localFolderSelected)
                        {
                            OKButton.Enabled = true;
                        }
                    }
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                // These three exception types are shown as warnings and leave the dialog open with
                // its previous selection; any other exception is not caught here.
                ILMessageBox.Show(ex.Message, Lanvivio.Common.ILResources.ILResources.ILWorkspaceBuilder, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            catch (ArgumentNullException ex)
            {
                ILMessageBox.Show(ex.Message, Lanvivio.Common.ILResources.ILResources.ILWorkspaceBuilder, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            catch (DirectoryNotFoundException ex)
            {
                ILMessageBox.Show(ex.Message, Lanvivio.Common.ILResources.ILResources.ILWorkspaceBuilder, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }
        #endregion
    }
}
