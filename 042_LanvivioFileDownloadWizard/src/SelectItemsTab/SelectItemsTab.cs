/*
 * View for a wizard's item-selection page, paired with SelectItemsTabPresenter, which the
 * constructor creates with this control. User actions are raised as ISelectItemsTab events
 * carrying SelectObjectArg lists of business objects. These actions are: first load, expanding a
 * workspace, adding, removing, opening a queued document and asking for all workspaces. Data comes
 * back in through DataSource, SetNodeChildren, SetTargetList, TotalDownloadSize and
 * UpdateTreeStatus. Tree nodes and list rows keep their objects in Tag, which is how selections
 * are turned back into objects. The tree borrows the target list's image list, and its image
 * indexes encode how much of an item is queued.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.FileDownloadWizard.Common;
using Lanvivio.FileDownloadWizard.Properties;

namespace Lanvivio.FileDownloadWizard.SelectItemsTab
{
    /// <summary>
    /// First page of the download and print wizards: the workspaces and their content on the left,
    /// the items queued for download (or print) on the right.
    /// </summary>
    public class SelectItemsTab : UserControl, IWizardTab, ISelectItemsTab, IWizView
    {
        #region Private Variables

        /// <summary>
        /// Created last in the constructor, after every control exists and has its text.
        /// </summary>
        private readonly SelectItemsTabPresenter m_presenter;
        /// <summary>
        /// Chooses the target caption, the description and which path column each row shows.
        /// </summary>
        private bool m_isPrintWizard;
        /// <summary>
        /// Kept so that DataSource returns exactly the array that was assigned, null included.
        /// </summary>
        private IWorkspace[] m_workspaces;

        private Label labelSource;
        private ILTreeView treeSource;
        private LinkLabel linkShowAll;
        private Button btnAdd;
        private Button btnRemove;
        private Label labelTarget;
        private DownloadTargetList listTarget;
        private Button btnRemoveFromTarget;
        private Label labelTotalSize;
        private TextBox textTotalSize;

        #endregion

        #region Constructor

        public SelectItemsTab(bool isPrintWizard)
        {
            InitializeComponent();
            m_isPrintWizard = isPrintWizard;

            labelSource.Text = Resources.SIT_Source;
            labelTarget.Text = isPrintWizard ? Resources.SIT_PrintTarget : Resources.SIT_Target;
            btnAdd.Text = Resources.SIT_Add;
            btnRemove.Text = Resources.SIT_Remove;
            btnRemoveFromTarget.Text = Resources.SIT_RemoveFromTarget;
            labelTotalSize.Text = Resources.SIT_TotalSize;
            linkShowAll.Text = Resources.SIT_View;
            // Hidden until ShowShowAll(true) is called; clicking the link hides it again.
            linkShowAll.Visible = false;

            // The tree uses the target list's images, so both show an item with the same icon.
            treeSource.ImageList = listTarget.imageList;

            // Built after all controls are set up, so the presenter receives a complete view.
            m_presenter = new SelectItemsTabPresenter(this);
        }

        #endregion

        #region IWizardTab, IWizView Members

        public string TabName
        {
            get { return Resources.SIT_Name; }
        }

        public string Description
        {
            get { return m_isPrintWizard ? Resources.SIT_PrintDesc : Resources.SIT_Desc; }
        }

        public BaseWizPresenter Presenter
        {
            get { return m_presenter; }
        }

        #endregion

        #region ISelectItemsTab Members

        public event EventHandler<TreeViewCancelEventArgs> ExpandWorkspace;
        public event EventHandler<SelectObjectArg> AddItemToDest;
        public event EventHandler<SelectObjectArg> RemItemFromDest;
        public event EventHandler<SelectObjectArg> RemAllFromDest;
        public event EventHandler<EventArgs> TabLoaded;
        public event EventHandler<EventArgs> ShowAllWorkspaces;
        public event EventHandler<SelectObjectArg> OpenDocument;

        /// <summary>
        /// The workspaces shown as the roots of the source tree.
        /// </summary>
        public IWorkspace[] DataSource
        {
            get { return m_workspaces; }
            // The tree is rebuilt between BeginUpdate and EndUpdate, so it repaints once. A null
            // array clears the tree, and null workspaces are skipped, so there can be fewer roots
            // than array items.
            set
            {
                m_workspaces = value;
                treeSource.BeginUpdate();
                treeSource.Nodes.Clear();
                if (value != null)
                {
                    foreach (IWorkspace workspace in value)
                    {
                        if (workspace != null)
                        {
                            treeSource.Nodes.Add(CreateNode(workspace));
                        }
                    }
                }
                treeSource.EndUpdate();
            }
        }

        public bool IsItemsInQueue
        {
            // True when at least one row exists, that is, at least one queued document entry with
            // a non-null Document.
            get { return listTarget.Items.Count > 0; }
        }

        public bool IsPrintWizard
        {
            get { return m_isPrintWizard; }
            // A later change affects Description and rows built by the next SetTargetList;
            // labelTarget keeps the caption chosen in the constructor.
            set { m_isPrintWizard = value; }
        }

        /// <summary>
        /// Replaces all existing children, including CreateNode's empty placeholder, so repeated
        /// calls never duplicate nodes. A null node is ignored and null children are skipped.
        /// </summary>
        public void SetNodeChildren(TreeNode node, IBusinessObject[] children)
        {
            if (node == null)
            {
                return;
            }
            treeSource.BeginUpdate();
            node.Nodes.Clear();
            if (children != null)
            {
                foreach (IBusinessObject child in children)
                {
                    if (child != null)
                    {
                        node.Nodes.Add(CreateNode(child));
                    }
                }
            }
            treeSource.EndUpdate();
        }

        /// <summary>
        /// Fills the target list with one row per queued document, grouped by workspace.
        /// </summary>
        public void SetTargetList(IList<IBulkJobEntry> list)
        {
            // Rows are collected first and added with one AddRange call.
            List<ListViewItem> rows = new List<ListViewItem>();

            listTarget.BeginUpdate();
            listTarget.Items.Clear();
            // Groups are cleared with the items; GroupBy(0) later groups on the first column,
            // which holds the workspace name.
            listTarget.Groups.Clear();
            if (list != null)
            {
                foreach (IBulkJobEntry entry in list)
                {
                    if (entry == null || entry.Documents == null)
                    {
                        continue;
                    }
                    foreach (IBulkJobDocumentEntry docEntry in entry.Documents)
                    {
                        IDocument document = docEntry.Document;
                        if (document == null)
                        {
                            continue;
                        }
                        // The view text goes into every row except those whose display type is
                        // Placeholder (compared ignoring case); those rows get an empty cell.
                        string view = (string.Compare(document.DisplayType, "Placeholder", true) != 0) ? Resources.DTL_View : string.Empty;
                        // Nine columns in this order: workspace name, image key for the type,
                        // empty, view text, index, name, path, size, empty. The print wizard shows
                        // the document's workspace path, the download wizard the local target
                        // path.
                        ListViewItem row = new ListViewItem(
                            new string[]
                            {
                                entry.Workspace.DisplayName,
                                CommonWizData.GetImgResource(document.DisplayType),
                                string.Empty,
                                view,
                                (document.Indexer != null) ? document.Indexer.Index : string.Empty,
                                document.getName(),
                                m_isPrintWizard ? document.WorkspacePath : docEntry.LocalFilePath,
                                CommonUtilities.BytesToString(document.Size),
                                string.Empty
                            }, -1);
                        // The document entry is kept on the row; the remove and view handlers read
                        // it back from there.
                        row.Tag = docEntry;
                        rows.Add(row);
                    }
                }
                // Reached only for a non-null list; a null list leaves the target list empty.
                listTarget.Items.AddRange(rows.ToArray());
            }
            listTarget.GroupBy(0);
            listTarget.EndUpdate();
            // Refilling drops any selection, so the remove button stays disabled until a row is
            // selected again.
            btnRemoveFromTarget.Enabled = false;
        }

        public void TotalDownloadSize(long size)
        {
            textTotalSize.Text = CommonUtilities.BytesToString(size);
        }

        /// <summary>
        /// Shows for each changed tree item whether it is fully, partly or not queued.
        /// </summary>
        public void UpdateTreeStatus(IDownloadQueueDirtyObject[] list)
        {
            if (list == null)
            {
                return;
            }
            // May be called from another thread. Invoke reruns the call on the UI thread and waits
            // for it, and this call then returns.
            if (InvokeRequired)
            {
                Invoke(new Action<IDownloadQueueDirtyObject[]>(UpdateTreeStatus), new object[] { list });
                return;
            }
            foreach (IDownloadQueueDirtyObject dirtyObject in list)
            {
                if (dirtyObject == null || dirtyObject.BusinessObject == null)
                {
                    continue;
                }
                // One object can appear at several places in the tree, so every node whose Id
                // matches gets the new image.
                foreach (TreeNode node in FindNodes(treeSource.Nodes, dirtyObject.BusinessObject.Id))
                {
                    SetNodeImage(node, dirtyObject.DirtyObjectStaus);
                }
            }
        }

        /// <summary>
        /// Searches only the root nodes and matches by WorkSpaceID rather than by reference. The
        /// returned state is always NotAdded, whatever the node currently shows. Returns null for a
        /// null workspace or one that is not in the tree.
        /// </summary>
        public ItemState GetSelectedWorkspaceItem(IWorkspace workspace)
        {
            if (workspace == null)
            {
                return null;
            }
            foreach (TreeNode node in treeSource.Nodes)
            {
                IWorkspace nodeWorkspace = node.Tag as IWorkspace;
                if (nodeWorkspace != null && nodeWorkspace.WorkSpaceID == workspace.WorkSpaceID)
                {
                    return new ItemState(node, DownloadQueueDirtyObjectStatus.NotAdded);
                }
            }
            return null;
        }

        public void ShowShowAll(bool visible)
        {
            linkShowAll.Visible = visible;
        }

        public bool ShowSuspiciousWarningMessage()
        {
            // True only when the user picks Continue.
            return (ILWinMessageBox.Show(Resources.SIT_SuspiciousFiles_Message,
               Resources.SIT_SuspiciousFiles_Caption, MessageBoxButtons.OKCancel,
               MessageBoxIcon.Warning,
               new string[] { Resources.SIT_SuspiciousFiles_ContinueButton,
                Resources.SIT_SuspiciousFiles_CancelButton }) == DialogResult.OK);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Workspaces and folders get a placeholder child so that they can be expanded; their real
        /// children are read when they are first expanded.
        /// </summary>
        private TreeNode CreateNode(IBusinessObject bizObject)
        {
            TreeNode node = new TreeNode(bizObject.DisplayName);
            node.Tag = bizObject;
            if (bizObject is IWorkspace || bizObject is IFolder)
            {
                // The empty node has a null Tag; treeSource_BeforeExpand uses that to recognise it
                // as the placeholder.
                node.Nodes.Add(new TreeNode());
            }
            // Every new node starts with the not-queued image until UpdateTreeStatus changes it.
            SetNodeImage(node, DownloadQueueDirtyObjectStatus.NotAdded);
            return node;
        }

        /// <summary>
        /// Workspaces and folders use a base index plus 0, 1 or 2 for not, partly and fully queued;
        /// for example, a fully queued folder gets FOLDER + 2. For workspaces the base is ARC or
        /// FX, depending on ArcEnabled. Documents ask the target list for their type image, passing
        /// only a fully-queued flag.
        /// </summary>
        private void SetNodeImage(TreeNode node, DownloadQueueDirtyObjectStatus status)
        {
            bool full = status == DownloadQueueDirtyObjectStatus.FullyAdded;
            bool partial = status == DownloadQueueDirtyObjectStatus.PartiallyAdded;
            int index;
            IWorkspace workspace = node.Tag as IWorkspace;
            IDocument document = node.Tag as IDocument;
            if (workspace != null)
            {
                DownloadTargetList.ImgIdx baseIdx = workspace.ArcEnabled ? DownloadTargetList.ImgIdx.ARC : DownloadTargetList.ImgIdx.FX;
                index = (int)baseIdx + (full ? 2 : (partial ? 1 : 0));
            }
            else if (document != null)
            {
                index = listTarget.GetImageIndex(CommonWizData.GetImgResource(document.DisplayType), full);
            }
            else
            {
                index = (int)DownloadTargetList.ImgIdx.FOLDER + (full ? 2 : (partial ? 1 : 0));
            }
            node.ImageIndex = index;
            // The selected image is set to the same index, so selecting a node does not change its
            // icon.
            node.SelectedImageIndex = index;
        }

        /// <summary>
        /// Depth-first and lazy: each matching node is yielded before its descendants. A null id
        /// matches nothing. Only loaded nodes are searched, so folders that were never expanded are
        /// not looked into.
        /// </summary>
        private static IEnumerable<TreeNode> FindNodes(TreeNodeCollection nodes, ObjectId id)
        {
            foreach (TreeNode node in nodes)
            {
                IBusinessObject nodeObject = node.Tag as IBusinessObject;
                if (nodeObject != null && id != null && id.Equals(nodeObject.Id))
                {
                    yield return node;
                }
                foreach (TreeNode child in FindNodes(node.Nodes, id))
                {
                    yield return child;
                }
            }
        }

        /// <summary>
        /// Nodes whose Tag is not a business object are left out, so the list can be shorter than
        /// the selection.
        /// </summary>
        private List<IBusinessObject> GetSelectedSourceObjects()
        {
            List<IBusinessObject> selected = new List<IBusinessObject>();
            foreach (TreeNode node in treeSource.SelectedNodes)
            {
                IBusinessObject bizObject = node.Tag as IBusinessObject;
                if (bizObject != null)
                {
                    selected.Add(bizObject);
                }
            }
            return selected;
        }

        #endregion

        #region Event Handlers

        private void SelectItemsTab_Load(object sender, EventArgs e)
        {
            if (TabLoaded != null)
            {
                TabLoaded(this, e);
            }
        }

        private void treeSource_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Workspace expansion is left entirely to the ExpandWorkspace handler, which receives
            // the cancel arguments. Folders are loaded here directly.
            if (e.Node.Tag is IWorkspace)
            {
                if (ExpandWorkspace != null)
                {
                    ExpandWorkspace(this, e);
                }
                return;
            }

            // A folder reads its content the first time it is expanded.
            IFolder folder = e.Node.Tag as IFolder;
            // A single child with a null Tag is the placeholder from CreateNode. Once real
            // children replace it this test fails, so each folder reads its content only once.
            if (folder != null && e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Tag == null)
            {
                // GetFolderContents runs on the UI thread, so the wait cursor shows while the call
                // is running.
                Cursor = Cursors.WaitCursor;
                SetNodeChildren(e.Node, folder.GetFolderContents());
                Cursor = Cursors.Default;
            }
        }

        private void treeSource_SelectedNodesChanged(object sender, EventArgs e)
        {
            // Add and Remove both follow the tree selection alone, whatever kind of node is
            // selected.
            bool hasSelection = treeSource.SelectedNodes.Count > 0;
            btnAdd.Enabled = hasSelection;
            btnRemove.Enabled = hasSelection;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (AddItemToDest != null)
            {
                Cursor = Cursors.WaitCursor;
                AddItemToDest(this, new SelectObjectArg(GetSelectedSourceObjects()));
                Cursor = Cursors.Default;
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // The tree-side Remove raises RemAllFromDest with the selected tree objects. The
            // target-side button raises RemItemFromDest with the selected rows instead.
            if (RemAllFromDest != null)
            {
                Cursor = Cursors.WaitCursor;
                RemAllFromDest(this, new SelectObjectArg(GetSelectedSourceObjects()));
                Cursor = Cursors.Default;
            }
        }

        private void btnRemoveFromTarget_Click(object sender, EventArgs e)
        {
            if (RemItemFromDest != null)
            {
                List<IBusinessObject> selected = new List<IBusinessObject>();
                foreach (ListViewItem row in listTarget.SelectedItems)
                {
                    // Each row's Tag is the document entry stored by SetTargetList.
                    selected.Add(row.Tag as IBusinessObject);
                }
                RemItemFromDest(this, new SelectObjectArg(selected));
            }
        }

        private void listTarget_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnRemoveFromTarget.Enabled = listTarget.SelectedItems.Count > 0;
        }

        private void listTarget_ViewDocument(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (OpenDocument != null)
            {
                Cursor = Cursors.WaitCursor;
                // The clicked row's Tag, its document entry, is sent as a one-item list.
                OpenDocument(this, new SelectObjectArg(new List<IBusinessObject>() { e.Item.Tag as IBusinessObject }));
                Cursor = Cursors.Default;
            }
        }

        private void linkShowAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (ShowAllWorkspaces != null)
            {
                ShowAllWorkspaces(this, e);
            }
            // The link is hidden after every click, handler or not, and stays hidden until
            // ShowShowAll shows it again.
            linkShowAll.Visible = false;
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// The three action buttons start disabled and are enabled by the selection handlers. The
        /// tree and the list are anchored so they stretch with the control, while the Add and
        /// Remove buttons keep their position.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelSource = new Label();
            this.treeSource = new ILTreeView();
            this.linkShowAll = new LinkLabel();
            this.btnAdd = new Button();
            this.btnRemove = new Button();
            this.labelTarget = new Label();
            this.listTarget = new DownloadTargetList();
            this.btnRemoveFromTarget = new Button();
            this.labelTotalSize = new Label();
            this.textTotalSize = new TextBox();
            this.SuspendLayout();
            // 
            // labelSource
            // 
            this.labelSource.Location = new Point(3, 3);
            this.labelSource.Name = "labelSource";
            this.labelSource.Size = new Size(250, 16);
            // 
            // treeSource
            // 
            this.treeSource.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.treeSource.HideSelection = false;
            this.treeSource.Location = new Point(3, 22);
            this.treeSource.Name = "treeSource";
            this.treeSource.Size = new Size(250, 336);
            this.treeSource.TabIndex = 0;
            this.treeSource.BeforeExpand += new TreeViewCancelEventHandler(this.treeSource_BeforeExpand);
            this.treeSource.SelectedNodesChanged += new EventHandler<EventArgs>(this.treeSource_SelectedNodesChanged);
            // 
            // linkShowAll
            // 
            this.linkShowAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.linkShowAll.Location = new Point(3, 364);
            this.linkShowAll.Name = "linkShowAll";
            this.linkShowAll.Size = new Size(250, 16);
            this.linkShowAll.TabIndex = 1;
            this.linkShowAll.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkShowAll_LinkClicked);
            // 
            // btnAdd
            // 
            this.btnAdd.Enabled = false;
            this.btnAdd.Location = new Point(262, 140);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(80, 23);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Enabled = false;
            this.btnRemove.Location = new Point(262, 172);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new Size(80, 23);
            this.btnRemove.TabIndex = 3;
            this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
            // 
            // labelTarget
            // 
            this.labelTarget.Location = new Point(351, 3);
            this.labelTarget.Name = "labelTarget";
            this.labelTarget.Size = new Size(250, 16);
            // 
            // listTarget
            // 
            this.listTarget.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listTarget.Location = new Point(351, 22);
            this.listTarget.Name = "listTarget";
            this.listTarget.Size = new Size(513, 308);
            this.listTarget.TabIndex = 4;
            this.listTarget.SelectedIndexChanged += new EventHandler(this.listTarget_SelectedIndexChanged);
            this.listTarget.ViewDocument += new EventHandler<ListViewItemSelectionChangedEventArgs>(this.listTarget_ViewDocument);
            // 
            // btnRemoveFromTarget
            // 
            this.btnRemoveFromTarget.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnRemoveFromTarget.Enabled = false;
            this.btnRemoveFromTarget.Location = new Point(351, 336);
            this.btnRemoveFromTarget.Name = "btnRemoveFromTarget";
            this.btnRemoveFromTarget.Size = new Size(120, 23);
            this.btnRemoveFromTarget.TabIndex = 5;
            this.btnRemoveFromTarget.Click += new EventHandler(this.btnRemoveFromTarget_Click);
            // 
            // labelTotalSize
            // 
            this.labelTotalSize.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.labelTotalSize.Location = new Point(640, 340);
            this.labelTotalSize.Name = "labelTotalSize";
            this.labelTotalSize.Size = new Size(90, 16);
            this.labelTotalSize.TextAlign = ContentAlignment.MiddleRight;
            // 
            // textTotalSize
            // 
            this.textTotalSize.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.textTotalSize.Location = new Point(734, 337);
            this.textTotalSize.Name = "textTotalSize";
            this.textTotalSize.ReadOnly = true;
            this.textTotalSize.Size = new Size(130, 20);
            this.textTotalSize.TabIndex = 6;
            // 
            // SelectItemsTab
            // 
            this.Controls.Add(this.labelSource);
            this.Controls.Add(this.treeSource);
            this.Controls.Add(this.linkShowAll);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.labelTarget);
            this.Controls.Add(this.listTarget);
            this.Controls.Add(this.btnRemoveFromTarget);
            this.Controls.Add(this.labelTotalSize);
            this.Controls.Add(this.textTotalSize);
            this.Name = "SelectItemsTab";
            this.Size = new Size(867, 388);
            this.Load += new EventHandler(this.SelectItemsTab_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
