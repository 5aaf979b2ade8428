namespace Lanvivio.Client.FileSplit.UI.Presenters
{
    using System;
    using System.Collections;
    using System.Threading;
    using Lanvivio.Client.FileSplit.UI.Common;
    using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
    using Lanvivio.Client.FileSplit.UI.Common.EventArgClasses;
    using Lanvivio.Client.FileSplit.UI.Interface;
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Exceptions;
    using Lanvivio.Common.Utilities.Logging;

    /// <summary>
    /// This class is the presenter for the table of contents view
    /// </summary>
    public class TableOfContentsViewPresenter : FileSplitPresenter
    {
        #region Private Data

        private int documentCount; // Total Number of documents
        private long documentsSize; // Total Documents size
        /// <summary>
        /// Flat list of TOC rows; each row carries its own index and its parent's index so the view
        /// can rebuild the tree.
        /// </summary>
        private ArrayList dataSource = new ArrayList();
        private int listIndex = 0;
        private ITableOfContentsView m_view;

        /// <summary>
        /// Built by GetFullPath from the folder and its parents, joined with backslashes, with no
        /// workspace name.
        /// </summary>
        private string fullPath = string.Empty; // full path of the folder with out exchange name
        private IWorkspace selectedWorkspace;

        #endregion Private Data
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TableOfContentsViewPresenter"/> class.
        /// </summary>
        /// <param name="tableOfContentsView">The table of contents view.</param>
        public TableOfContentsViewPresenter(ITableOfContentsView tableOfContentsView)
            : base(tableOfContentsView)
        {
            this.m_view = tableOfContentsView;
            Fecilitator.Instance.StartSelectFolder += new EventHandler<SelectFolderEventsArgs>(OnStartSelectFolder);
            this.m_view.ItemSelected += new EventHandler<EventArgs>(OnItemSelected);
        }

        /// <summary>
        /// Detaches the Fecilitator event, for when the view is disposed.
        /// </summary>
        public void RemoveHandlers()
        {
            Fecilitator.Instance.StartSelectFolder -= new EventHandler<SelectFolderEventsArgs>(OnStartSelectFolder);
        }

        #endregion

        #region BasePresenter Related Methods

        #endregion

        #region Events Handlers

        /// <summary>
        /// Fire when an item is select (folder)
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void OnItemSelected(object sender, EventArgs e)
        {
            IFolder folder = this.findBusinessObject(this.m_view.SelectedFolder) as IFolder;
            // Must be reset before each call because GetFullPath prepends to the existing value.
            this.fullPath = string.Empty;
            this.GetFullPath(folder);

            Fecilitator.Instance.RequestFolderSelected(folder, this.fullPath);
        }

        #endregion Events Handlers

        #region Private Methods

        /// <summary>
        /// Gets the full path.
        /// </summary>
        /// <param name="selectedFolder">Starting exchange/Current Folder as base for loop.</param>
        private void GetFullPath(IBusinessObject selectedFolder)
        {
            if (selectedFolder is IFolder)
            {
                IFolder currentFolder = (selectedFolder as IFolder);
                if (this.fullPath != string.Empty)
                {
                    // The walk goes from child to root, so each parent is prepended: selecting C
                    // under A\B gives "A\B\C".
                    this.fullPath = currentFolder.DisplayName + @"\" + this.fullPath;
                }
                else
                {
                    this.fullPath = currentFolder.DisplayName;
                }

                if (currentFolder.Parent != null)
                {
                    GetFullPath(currentFolder.Parent);
                }
            }
        }

        /// <summary>
        /// Called when [start select folder].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Lanvivio.Client.FileSplit.UI.Common.EventArgClasses.SelectFolderEventsArgs"/> instance containing the event data.</param>
        private void OnStartSelectFolder(object sender, SelectFolderEventsArgs e)
        {
            this.selectedWorkspace = e.Workspace;
            this.ShowTOC();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Shows the TOC.
        /// </summary>
        public void ShowTOC()
        {
            // The data is loaded synchronously; the reset event is set when loading ends but
            // nothing waits on it.
            TOCTaskInfo ti = new TOCTaskInfo();
            ti.Workspace = this.selectedWorkspace;
            ti.Response = Response.CacheOnly;
            ti.DataSource = this.dataSource;
            ti.AutoEvent = new AutoResetEvent(false);

            this.retrieveData(ti);

            // Initialize
            this.listIndex = ti.ListIndex;
            this.documentCount = ti.DocumentCount;
            this.documentsSize = ti.DocumentsSize;
            this.dataSource = ti.DataSource;

            this.m_view.DataSource = this.dataSource;

            // Throws if no workspace was chosen via OnStartSelectFolder.
            this.m_view.SetTitle(this.selectedWorkspace.DisplayName);
            this.m_view.ShowTOCForm();
        }

        #endregion Public Methods

        #region Private Methods Callbacks
        /// <summary>
        /// Callback used when timer loading is used.
        /// </summary>
        /// <param name="stateInfo">The state info.</param>
        private void retrieveData(object stateInfo)
        {
            if (stateInfo != null)
            {
                TOCTaskInfo ti = stateInfo as TOCTaskInfo;

                this.getDataForTOC(ti);
                // Indicate finished.
                if (ti != null)
                { ti.AutoEvent.Set(); }
            }
        }
        #endregion

        /// <summary>
        /// Gets the data for TOC.
        /// </summary>
        /// <param name="ti">The ti.</param>
        private void getDataForTOC(TOCTaskInfo ti)
        {
            if (ti == null) { return; }

            string exchangeType = GetExchangeType(ti.Workspace);

            if (ti.DataSource != null)
            {
                // The same list the view is bound to is cleared and refilled in place.
                ti.DataSource.Clear();
            }

            // The root row is the workspace itself, with parent index -1; the folders under it use
            // 0 as their parent.
            ti.DataSource.Add(new TOCItem(ti.Workspace.DisplayName, string.Empty, null, null, null, null, exchangeType, null, null, ti.ListIndex, -1));

            IFolder[] folderList = ti.Workspace.getTopLevelFolders();
            if (folderList == null)
            {
                // When the top-level list is null, the view shows only the workspace row and the
                // old bindings remain.
                ILCLogging.HandleLogging("getTopLevelFolders returned null for " + ti.Workspace.DisplayName, LogMessageType.Error, LogMessagePriority.None);
                return;
            }

            // Bindings are cleared only after a valid folder list arrives, just before they are
            // rebuilt.
            UnbindAll();
            for (int i = 0; (folderList != null) && (i < folderList.Length); i++)
            {
                if ((folderList[i] != null) && (folderList[i].DisplayType == TypeCollection.FOLDER_TYPE))
                {
                    // Indexes are assigned in depth-first order and increase by one per folder
                    // row, giving each folder a unique row id.
                    ti.ListIndex++;
                    TOCItem item1 = new TOCItem(folderList[i].DisplayName, folderList[i].Indexer.Index, folderList[i].Size, folderList[i].LastUpdatedDate, "statusString", (ChangeStatus)((IBusinessObject)folderList[i]).DisplayStatus, folderList[i].DisplayType, folderList[i].EffectiveDate, folderList[i].Declaration, ti.ListIndex, 0);
                    ti.DataSource.Add(item1);
                    bind(item1, folderList[i]);
                    FillDataSource(ti, folderList[i], ti.ListIndex);
                }
            }
        }

        /// <summary>
        /// Fills the table of contents data source.
        /// </summary>
        /// <param name="ti">The ti.</param>
        /// <param name="folderName">Name of the folder.</param>
        /// <param name="pid">The pid.</param>
        public void FillDataSource(TOCTaskInfo ti, IFolder folderName, int pid)
        {
            if (folderName == null) { return; }

            IContent[] childList = folderName.Children;

            if (childList == null)
            {
                return;
            }

            if (childList.Length != 0)
            {
                for (int i = 0; i < childList.Length; i++)
                {
                    // Only folders become rows; documents and other children are skipped, and so
                    // is their size.
                    if (childList[i] is IFolder)
                    {
                        IFolder listItem = (childList[i] as IFolder);
                        if ((listItem != null) && (listItem.DisplayType == TypeCollection.FOLDER_TYPE))
                        {
                            ti.ListIndex++;
                            TOCItem tocItem = new TOCItem(listItem.DisplayName, listItem.Indexer.Index, listItem.Size, listItem.LastUpdatedDate, "statusString", (ChangeStatus)listItem.DisplayStatus, listItem.DisplayType, listItem.EffectiveDate, listItem.Declaration, ti.ListIndex, pid);
                            ti.DataSource.Add(tocItem);
                            // Any previous screen item for this folder Id is removed so that
                            // selecting the new row finds the current object.
                            unbind(listItem);
                            bind(tocItem, listItem);
                            // Recursion depth follows folder nesting depth, and the current row's
                            // index becomes the parent index for its children.
                            FillDataSource(ti, listItem, ti.ListIndex);
                        }
                    }
                }
            }
        }
    }
}
