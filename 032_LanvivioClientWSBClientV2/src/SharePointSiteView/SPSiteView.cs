/*
 * Shows a SharePoint site as a folder tree on the left and, on the right, a grid with the contents
 * of the focused tree node. It also holds a hidden second page for entering a new server address.
 * Tree focus changes rebuild the grid's data source. Left-button presses with no modifier keys are
 * recorded, and a later mouse move past a small threshold starts a drag carrying a DropRequest.
 * Server commands are not run here: setting CurrentAction raises ProcessSPAction synchronously,
 * and the handler reads NewURL and reports the result back through ValidURL before the click
 * handler continues.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList.Nodes;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.SharePointCommunicator.Common;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Client.WSBClientV2.Properties;
using Lanvivio.Common.Utilities;
using DevExpress.XtraTreeList;
using System.Drawing;

using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Repository;

namespace Lanvivio.Client.WSBClientV2.SharePointSiteView
{
    /// <summary>
    /// SharePoint Site contents view
    /// </summary>
    public partial class SPSiteView : DevExpress.XtraEditors.XtraUserControl, ISPSiteView, IView
    {
        #region Data Members
        /// <summary>
        /// Site content list
        /// </summary>
        private UISiteContentList siteList;

        /// <summary>
        /// Current hit info while performing drag drop
        /// </summary>
        private GridHitInfo downHitInfo;

        /// <summary>
        /// Site content list presenter
        /// </summary>
        private SPSiteViewPresenter mPresenter;

        // Validation of the new URL needed
        private bool testConnRequired;
        /// <summary>
        /// Cleared just before a connection test. Only the ValidURL setter can set it to true, so
        /// it holds the result of the most recent ProcessSPAction call.
        /// </summary>
        private bool validURL;

        /// <summary>
        /// The command that ProcessSPAction handlers read through CurrentAction; it is assigned
        /// only through that property, so every change also raises the event.
        /// </summary>
        private SharePointCommand currentAction;
        /// <summary>
        /// The hit info of the last left-button press with no modifier keys, or null. The tree's
        /// MouseMove uses it to start a drag, and FocusedNodeChanged uses it to decide whether to
        /// auto-expand.
        /// </summary>
        private TreeListHitInfo m_treeHitInfo;

        /// <summary>
        /// Event to invoke when a request is made to process an SP action
        /// </summary>
        public event EventHandler<EventArgs> ProcessSPAction;
        #endregion

        #region Ctor
        /// <summary>
        /// Initializes a new instance of the SPSiteView class.
        /// </summary>
        public SPSiteView()
        {
            // Designer initialisation must run first, because every line below uses controls and
            // image collections it creates.
            InitializeComponent();
            this.siteList = new UISiteContentList();

            // These thirteen images are appended after any images the designer stream already
            // loaded, so the numeric indices used in the drawing handlers count from the start of
            // that combined list.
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
            typeImageList.Images.Add(Resources.sharepoint_icon);
            typeImageList.Images.Add(Resources.HtmlEnabledWorkspace);
            typeImageList.Images.Add(Resources.HtmlEnabledSecuredArcWorkspace);

            // The presenter receives this control in its constructor, so it is created only after
            // the image list and site list are ready.
            this.mPresenter = new SPSiteViewPresenter(this);

            // Turn off the tree header 
            this.SiteFoldersTree.OptionsView.ShowColumns = false;

            // With the tab headers hidden, users cannot switch pages themselves; only the
            // change-server link, Connect and Cancel change SelectedTabPage in code.
            SPSiteTabControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            SPSiteTabControl.SelectedTabPage = SiteContentTabPage;

            changeServerHyperLinkEdit.Text = Resources.SPSV_ChangeServer;

            ChnageServerLayoutControl.AllowCustomizationMenu = false;

            CancelButton.Text = Resources.SPSV_Cancel;            
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the presenter for the site content list for the selected site
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SPSiteViewPresenter Presenter
        {
            get { return this.mPresenter; }
        }
        #endregion

        #region Tree Site Contents
        /// <summary>
        /// Load tree icons
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event Args</param>
        private void SiteFoldersTree_GetStateImage(object sender, GetStateImageEventArgs e)
        {
            // Resulting index: 10 for a site and 6 for any other item, or 7 when the node is a
            // folder that is focused and expanded. Nodes whose colObject value is not a ListItem
            // keep the default image.
            if (e.Node != null)
            {
                ListItem item = e.Node.GetValue(this.colObject) as ListItem;
                if (item == null)
                {
                    return;
                }

                if (e.Node.ParentNode == null)
                {
                    e.NodeImageIndex = 1;
                }

                e.NodeImageIndex = 6;       
                if (item.IsSite)
                {
                    e.NodeImageIndex = 10;
                }

                // if Folder and having input focus and expended.
                if (e.NodeImageIndex == 6 && e.Node.Focused && e.Node.Expanded)
                {
                    e.NodeImageIndex = 7;
                }

                // Falls back to 6 if the chosen index lies past the end of the image list, for
                // example if fewer images were loaded.
                if (e.NodeImageIndex >= typeImageList.Images.Count)
                {
                    e.NodeImageIndex = 6;
                }
            }
        }

        /// <summary>
        /// Custom draw the display node in the tree site content
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event Args</param>
        private void SiteFoldersTree_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            if (e.Node == null)
            {
                return;
            }

            // The text here comes from the node's Tag rather than its bound value. If the Tag
            // holds no ListItem, or the FileName is null, the default cell text is left as it is.
            ListItem listItem = e.Node.Tag as ListItem;
            if (listItem == null)
            {
                return;
            }

            if (e.Column == this.colFileName)
            {
                if (listItem.FileName != null)
                {
                    e.CellText = listItem.FileName;
                }
            }
        }

        /// <summary>
        /// Tree node change event
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event Args</param>
        private void SiteFoldersTree_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            // The grid lists the focused item's subsites first, then its folders, then its
            // documents. Null or empty collections are skipped, and no focused node gives an empty
            // grid.
            var currentNode = this.SiteFoldersTree.FocusedNode;
            var docCollection = new List<ListItem>();
            if (currentNode != null)
            {
                var item = currentNode.GetValue(this.colObject) as ListItem;
                if (item != null)
                {
                    if (item.SubSites != null && item.SubSites.Count > 0)
                    {
                        docCollection.AddRange(item.SubSites);
                    }

                    if (item.Folders != null && item.Folders.Count > 0)
                    {
                        docCollection.AddRange(item.Folders);
                    }

                    if (item.Documents != null && item.Documents.Count > 0)
                    {
                        docCollection.AddRange(item.Documents);
                    }
                }
            }

            this.detailGrid.DataSource = docCollection;

            // A node that is already expanded, or no focused node at all, needs nothing more.
            if (this.SiteFoldersTree.FocusedNode == null || this.SiteFoldersTree.FocusedNode.Expanded)
            {
                return;
            }

            // A press on the node's expand button is left to the tree to handle. Any other focus
            // change expands the collapsed node, including focus set from code, from the keyboard
            // or from a right-click, when m_treeHitInfo is null.
            if (m_treeHitInfo == null || m_treeHitInfo.HitInfoType != HitInfoType.Button)
            {
                this.SiteFoldersTree.FocusedNode.Expanded = true;
            }
        }
        #endregion

        #region Grid Site Contents
        /// <summary>
        /// Load Site View properties
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event Args</param>
        private void SPSiteView_Load(object sender, EventArgs e)
        {
            // Grouping, filtering, the column menu and editing are turned off once the control
            // loads. This leaves the grid as a read-only list.
            this.detailGridView.OptionsView.ShowDetailButtons = false;
            this.detailGridView.OptionsView.ShowGroupPanel = false;
            this.detailGridView.OptionsCustomization.AllowGroup = false;
            this.detailGridView.OptionsCustomization.AllowFilter = false;
            this.detailGridView.OptionsMenu.EnableColumnMenu = false;

            this.detailGridView.OptionsBehavior.Editable = false;            
        }

        /// <summary>
        /// Custom draw the display item on the list view
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event Args</param>
        private void detailGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            var view = sender as GridView;
            if (view == null)
            {
                return;
            }

            // Only the FileName column is custom drawn; the other columns keep default rendering.
            var listItem = view.GetRow(e.RowHandle) as ListItem;
            if (listItem == null)
            {
                return;
            }

            if (e.Column.FieldName == "FileName")
            {
                Rectangle rect = e.Bounds;
                // The checks are ordered, so an item flagged as both site and folder gets the site
                // image. Documents instead get the icon returned by
                // Win32NativeMethods.GetAssociatedIcon for their FileRef.
                if (listItem.IsSite)
                {
                    e.Graphics.DrawImage(typeImageList.Images[10], e.Bounds.Location);
                }
                else if (listItem.IsFolder)
                {
                    e.Graphics.DrawImage(typeImageList.Images[6], e.Bounds.Location);
                }
                else
                {
                    e.Graphics.DrawIcon(Win32NativeMethods.GetAssociatedIcon(listItem.FileRef, false, true), e.Bounds.Location.X, e.Bounds.Location.Y);
                }

                // The text is moved 28 pixels right to make room for the icon. For example, bounds
                // at X=0 with width 120 become X=28 with width 92.
                rect.Width -= 28;
                rect.X += 28;

                e.Appearance.DrawString(e.Cache, e.DisplayText, rect);
                // Setting Handled stops the grid from drawing its default text over the icon.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Selection changed event
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event Args</param>
        private void detailGridView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The designer starts with the focused-row highlight off, so no row looks selected
            // until the selection first changes. Nothing in this class turns it off again.
            this.detailGridView.OptionsSelection.EnableAppearanceFocusedRow = true;
        }

        /// <summary>
        /// Mouse move event
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event Args</param>
        private void detailGridView_MouseMove(object sender, MouseEventArgs e)
        {
            var view = sender as GridView;
            if (view == null)
            {
                return;
            }

            // A drag can start only after detailGridView_MouseDown stored a left-button press on a
            // row.
            if (e.Button != MouseButtons.Left || this.downHitInfo == null)
            {
                return;
            }

            Size dragSize = SystemInformation.DragSize;
            // The dead zone is centred on the press point. With a 4×4 DragSize and a press at
            // (100,50), the rectangle spans X 98–101 and Y 48–51, so moving to (103,50) starts a
            // drag.
            Rectangle dragRect = new Rectangle(new Point(this.downHitInfo.HitPoint.X - dragSize.Width / 2,
                                           this.downHitInfo.HitPoint.Y - dragSize.Height / 2), dragSize);

            if (dragRect.Contains(new Point(e.X, e.Y)))
            {
                return;
            }

            // Every selected row is carried, not only the row under the mouse, so a multi-row
            // selection is dragged as a whole.
            IList<ListItem> siteContentList = new List<ListItem>();
            foreach (var rowHandle in view.GetSelectedRows())
            {
                var item = view.GetRow(rowHandle) as ListItem;
                if (item != null)
                {
                    siteContentList.Add(item);
                }
            }

            var dropRequest = new DropRequest();
            if (dropRequest == null)
            {
                return;
            }

            dropRequest.SiteContent = siteContentList;

            var dragDropObject = dropRequest;
            // DoDragDrop blocks until the drop ends. Clearing downHitInfo afterwards means one
            // press starts at most one drag.
            view.GridControl.DoDragDrop(dragDropObject, DragDropEffects.All);
            this.downHitInfo = null;                         
        }

        /// <summary>
        /// Mouse down event
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event Args</param>
        private void detailGridView_MouseDown(object sender, MouseEventArgs e)
        {
            // Cleared at the start of every press so that a stale press can never start a drag.
            this.downHitInfo = null;

            var view = sender as GridView;
            if (view == null)
            {
                return;
            }

            GridHitInfo gridHitInfo = view.CalcHitInfo(new Point(e.X, e.Y));
            if (gridHitInfo == null)
            {
                return;
            }

            // With Shift or Ctrl held, no drag is tracked and the press is left to the grid's own
            // multi-selection handling.
            if (ModifierKeys != Keys.None)
            {
                return;
            }

            if (e.Button == MouseButtons.Left && gridHitInfo.InRow)
            {
                this.downHitInfo = gridHitInfo;
            }

            // This applies only to row handle 0, and only when no editor is open: that row is
            // selected if it is not already.
            if (gridHitInfo.RowHandle == 0 && this.detailGridView.ActiveEditor == null)
            {
                if (!view.IsRowSelected(gridHitInfo.RowHandle))
                {
                    view.SelectRow(gridHitInfo.RowHandle);
                }
            }

            // A right-click gives the view keyboard focus as long as no cell editor is open.
            if (e.Button == MouseButtons.Right && this.detailGridView.ActiveEditor == null)
            {
                view.Focus();
            }
        }        
        #endregion

        /// <summary>
        /// Gets or sets the list of site contents to display
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UISiteContentList SiteList
        {
            get
            {
                return this.siteList;
            }

            set
            {
                // Rebinding the tree replaces its nodes. The first root node is then focused and
                // the grid is filled from it, in the same order of subsites, folders and documents
                // that FocusedNodeChanged uses.
                this.siteList = value;
                this.SiteFoldersTree.DataSource = this.siteList;

                if (this.SiteFoldersTree.Nodes != null)
                {
                    this.SiteFoldersTree.FocusedNode = this.SiteFoldersTree.Nodes.FirstNode;
                }

                var currentNode = this.SiteFoldersTree.FocusedNode;
                var docCollection = new List<ListItem>();
                if (currentNode != null)
                {
                    var item = currentNode.GetValue(this.colObject) as ListItem;
                    if (item != null)
                    {
                        if (item.SubSites != null && item.SubSites.Count > 0)
                        {
                            docCollection.AddRange(item.SubSites);
                        }

                        if (item.Folders != null && item.Folders.Count > 0)
                        {
                            docCollection.AddRange(item.Folders);
                        }

                        if (item.Documents != null && item.Documents.Count > 0)
                        {
                            docCollection.AddRange(item.Documents);
                        }
                    }
                }

                this.detailGrid.DataSource = docCollection;                        
            }
        }

        #region Private Methods

        /// <summary>
        /// Mouse drag event
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event Args</param>
        private void SiteFoldersTree_MouseMove(object sender, MouseEventArgs e)
        {
            var tree = sender as TreeList;
            if (tree == null)
            {
                return;
            }

            // Drags start only while the left button is held after a press recorded by
            // SiteFoldersTree_MouseDown on a node.
            if ((e.Button != MouseButtons.Left) || (this.m_treeHitInfo == null))
            {
                return;
            }

            var downNode = this.m_treeHitInfo.Node;
            if (downNode == null)
            {
                return;
            }

            // The threshold is more than 2 pixels on either axis. A press at (10,10) followed by a
            // move to (13,10) starts a drag, while a move to (12,12) does not.
            if ((Math.Abs(e.X - this.m_treeHitInfo.MousePoint.X) > 2) ||
                (Math.Abs(e.Y - this.m_treeHitInfo.MousePoint.Y) > 2))
            {
                var listItem = downNode.GetValue(this.colObject) as ListItem;

                var dropRequest = new DropRequest();
                if ((dropRequest == null) || (listItem == null))
                {
                    return;
                }

                var dragDropObject = dropRequest;
                // A tree drag always carries exactly one item, the node that was pressed, wrapped
                // in a new UISiteContentList.
                dropRequest.SiteContent = new UISiteContentList { listItem };
                tree.DoDragDrop(dragDropObject, DragDropEffects.All);
            }
        }

        /// <summary>
        /// Mouse down event
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event Args</param>
        private void SiteFoldersTree_MouseDown(object sender, MouseEventArgs e)
        {
            // Cleared on every press, so right-clicks, presses with modifier keys and presses
            // outside the tree all leave it null.
            this.m_treeHitInfo = null;

            TreeList tree = sender as TreeList;
            if (tree == null)
            {
                return;
            }

            TreeListHitInfo info = tree.CalcHitInfo(new Point(e.X, e.Y));
            if (info == null)
            {
                return;
            }

            if (ModifierKeys != Keys.None)
            {
                return;
            }

            if (e.Button == MouseButtons.Left)
            {
                this.m_treeHitInfo = info;
            }
        }

        /// <summary>
        /// Event to display the changer server page
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event Args</param>
        private void changeServerHyperLinkEdit_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            // Entering the change-server page always requires a successful test before the address
            // can be applied. The button therefore shows the test caption, and any old message is
            // cleared.
            testConnRequired = true;

            ConnectButton.Text = Resources.SPSV_TestConnection;
            ErrorMessageLabel.Text = "";
            SPSiteTabControl.SelectedTabPage = ChangeServerTabPage;
        }

        /// <summary>
        /// Connect button click event
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event Args</param>
        private void ConnectButton_Click(object sender, EventArgs e)
        {
            // This runs in two steps. While testConnRequired is true, a click only tests the
            // address. After a successful test, the next click issues ChangeServer and returns to
            // the content page. After a failed test the flag stays true, so the next click tests
            // again.
            if (testConnRequired)
            {
                // We're testing the connection.
                validURL = false;

                // The setter raises ProcessSPAction synchronously. validURL is true on the next
                // line only if a handler called the ValidURL setter with true during that call;
                // with no handler, the test is reported as failed.
                this.CurrentAction = SharePointCommand.TestConnection;
                
                if (validURL)
                {
                    testConnRequired = false;

                    this.ErrorMessageLabel.Text = Resources.SPSV_ConnTestSuccess;
                    this.ErrorMessageLabel.ForeColor = Color.Green;
                    this.ConnectButton.Text = Resources.SPSV_Connect;
                }
                else
                {
                    this.ErrorMessageLabel.Text = Resources.SPSV_ConnTestFail;
                    this.ErrorMessageLabel.ForeColor = Color.Red;
                }
            }
            else
            {
                // After ChangeServer is raised, the view returns to the content page.
                // testConnRequired stays false until the link is opened again.
                CurrentAction = SharePointCommand.ChangeServer;
                
                // Change back to the site content page.
                SPSiteTabControl.SelectedTabPage = SiteContentTabPage;
            }
        }

        /// <summary>
        /// Gets or sets the current action being processed
        /// </summary>
        public SharePointCommand CurrentAction
        {
            get
            {
                return this.currentAction;
            }

            set
            {
                // The event is raised on every assignment, even if the value is unchanged, so
                // assigning the same command twice runs it twice.
                this.currentAction = value;
                this.RequestProcessAction();
            }
        }

        /// <summary>
        /// Get the new URL from the UI
        /// </summary>
        public string NewURL
        {
            // The text box content is returned exactly as typed, with no trimming or checking.
            get { return this.SiteURLTextEdit.Text; }
        }

        /// <summary>
        /// set that indicate the URL is valid or not
        /// </summary>
        public bool ValidURL
        {
            set { this.validURL = value; }
        }

        /// <summary>
        /// Request the parent to process the action
        /// </summary>
        private void RequestProcessAction()
        {
            // The control is disabled and shows a wait cursor while handlers run on the UI thread.
            // There is no try/finally, so the control is re-enabled and the cursor restored only
            // if every handler returns normally.
            this.Cursor = Cursors.WaitCursor;
            this.Enabled = false;
            if (this.ProcessSPAction != null)
            {
                this.ProcessSPAction(this, EventArgs.Empty);
            }
            this.Enabled = true;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Double click event
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event Args</param>
        private void detailGrid_DoubleClick(object sender, EventArgs e)
        {
            // Only folders and sites trigger navigation, and documents are ignored. Each matching
            // selected row moves tree focus in turn, so with several rows each later search starts
            // under the node the previous one focused.
            IList<ListItem> selectedRows = GetSelectedRows(this.detailGridView);
            if (selectedRows == null || selectedRows.Count <= 0)
            {
                return;
            }
            
            foreach (ListItem selectedItem in selectedRows)
            {
                if (selectedItem == null)
                {
                    continue;
                }
                if (selectedItem.IsFolder || selectedItem.IsSite)
                {
                    this.UpdateTreeFocus(selectedItem);
                }
            }
        }

        /// <summary>
        /// Used to update the Focus in the Tree
        /// </summary>
        /// <param name="selectedItem"></param>
        /// <returns></returns>
        private bool UpdateTreeFocus(ListItem selectedItem)
        {
            if (selectedItem == null)
            {
                return false;
            }

            // The search covers the focused node's subtree, matching the grid's contents, or every
            // root when nothing is focused. The method returns false on every path, so its effect
            // is only the focus change.
            if (selectedItem.IsFolder || selectedItem.IsSite)
            {
                if (this.SiteFoldersTree != null && this.SiteFoldersTree.Nodes != null && this.SiteFoldersTree.Nodes.Count > 0)
                {
                    var currentFocusNode = SiteFoldersTree.FocusedNode;
                    var resultNode = GetTreeNodeByListItem(selectedItem, currentFocusNode != null ? currentFocusNode.Nodes : SiteFoldersTree.Nodes);
                    if (resultNode != null)
                    {
                        SiteFoldersTree.FocusedNode = resultNode;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Search the result in the tree and return the TreeListNode
        /// </summary>
        /// <param name="selectedItem"></param>
        /// <param name="treeListNodes"></param>
        /// <returns></returns>
        private TreeListNode GetTreeNodeByListItem(ListItem selectedItem, TreeListNodes treeListNodes)
        {
            if (treeListNodes == null || treeListNodes.Count < 0)
            {
                return null;
            }

            // This is a depth-first search in node order. It returns the first node whose
            // colObject item has a Url equal to the selected item's, checking a node before its
            // descendants, and returns null when nothing matches.
            foreach (TreeListNode resultNode in treeListNodes)
            {
                if (resultNode == null)
                {
                    continue;
                }
                var updatedItem = resultNode.GetValue(this.colObject) as ListItem;

                if (selectedItem != null && updatedItem != null && selectedItem.Url == updatedItem.Url)
                {
                    return resultNode;
                }

                if (!resultNode.HasChildren || resultNode.Nodes == null || resultNode.Nodes.Count <= 0)
                {
                    continue;
                }

                // A match in a child subtree is returned straight away. The Url comparison after
                // it only repeats the test already made inside the recursive call.
                var result = GetTreeNodeByListItem(selectedItem, resultNode.Nodes);
                if (result == null)
                {
                    continue;
                }
                updatedItem = result.GetValue(this.colObject) as ListItem;
                if (selectedItem == null || updatedItem == null || selectedItem.Url != updatedItem.Url)
                {
                    continue;
                }
                return result;
            }

            return null;
        }

        /// <summary>
        /// Return seleted row from GridView as List
        /// </summary>
        /// <param name="view"></param>
        /// <returns></returns>
        private List<ListItem> GetSelectedRows(GridView view)
        {
            // Always returns a list, possibly empty and never null. Rows whose data is not a
            // ListItem are dropped, and the grid's selection order is kept.
            List<ListItem> selectedRows = new List<ListItem>();
            if (view == null || view.GetSelectedRows() == null)
            {
                return selectedRows;
            }
            foreach (int rowHandle in view.GetSelectedRows())
            {
                var item = view.GetRow(rowHandle) as ListItem;
                if (item != null)
                {
                    selectedRows.Add(item);
                }
            }
            return selectedRows;
        }

        /// <summary>
        /// Cancel button click event
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event Args</param>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            // Returns to the content page without raising any command. Reopening the link resets
            // the test state.
            SPSiteTabControl.SelectedTabPage = SiteContentTabPage;
        }
        #endregion

    }
}
