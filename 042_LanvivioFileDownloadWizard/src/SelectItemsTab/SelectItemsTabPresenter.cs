/*
 * Runs the item-selection page of a download or bulk-print wizard. It loads workspaces on a
 * background worker, fills the view's workspace tree, and moves the user's picks into the current
 * bulk job's queue. The constructor wires the view events, the shared dirty-object event and the
 * worker, and stores the user's download job in the shared wizard data. Every queue change goes
 * through that job and ends in redrawTargetList, which refreshes the target list, the total size
 * and the Next state. Loading starts when the view reports the tab loaded, and the worker's
 * results in m_availWorkspaces and m_selWorkspace are read by the completed handler and later by
 * Activate. Opening a queued document runs IRM, plugin and suspicious-file checks before it
 * downloads and opens the file.
 */
#region Using Directive

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Client;
using Lanvivio.Common.ILResources;

using Lanvivio.FileDownloadWizard.Common;

using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.FileDownloadWizard.Properties;
using Lanvivio.Client.BaseUI.Messaging;

#endregion


namespace Lanvivio.FileDownloadWizard.SelectItemsTab
{
    internal class SelectItemsTabPresenter : BaseWizPresenter
    {
        #region member attributes

        /// <summary>
        /// Started by OnTabLoaded; DoWork fills the workspace fields off the UI thread, and the
        /// completed handler then reads them.
        /// </summary>
        private BackgroundWorker m_loadWorkspaces;
        /// <summary>
        /// Workspaces bound to the tree: the full list (only ArcEnabled ones for bulk print), a
        /// one-element array holding the workspace fetched by id, or the list loaded by
        /// OnShowAllWorkspaces.
        /// </summary>
        private IWorkspace[] m_availWorkspaces;
        /// <summary>
        /// Workspace that the wizard opens and pre-queues from. It stays null until a lookup finds
        /// one, and Activate does nothing while it is null.
        /// </summary>
        private IWorkspace m_selWorkspace;
        /// <summary>
        /// False only after OnTabLoaded saw a WorkspaceId, meaning the tree holds just that one
        /// workspace; OnShowAllWorkspaces sets it back to true.
        /// </summary>
        private bool m_loadAllWorkspaces = true;
        /// <summary>
        /// Queue key last sent by openAndSelectWorkspace with clickOnce set; Activate re-queues
        /// only when the requested key or workspace differs from it.
        /// </summary>
        private string m_selResourceID = string.Empty;

        #endregion


        #region Constructor

        public SelectItemsTabPresenter(IWizView view)
            : base(view)
        {
            // The view must implement ISelectItemsTab or construction throws InvalidCastException;
            // every later cast of View relies on this.
            ISelectItemsTab selectItemView = (ISelectItemsTab)view;

            selectItemView.TabLoaded += OnTabLoaded;
            selectItemView.ExpandWorkspace += OnExpandWorkspace;
            selectItemView.AddItemToDest += OnAddItemToDest;
            selectItemView.RemItemFromDest += OnRemItemFromDest;
            selectItemView.RemAllFromDest += OnRemAllFromDest;
            selectItemView.ShowAllWorkspaces += OnShowAllWorkspaces;
            selectItemView.OpenDocument += OnOpenDocument;

            // Every dirty-object report raised through this shared event reaches OnDirtyObject,
            // which passes it on to the tree's status display.
            DirtyObjectsRenderer.dirtyObjectHandler +=new DirtyObjectEventHandler(OnDirtyObject);

            m_loadWorkspaces = new BackgroundWorker();
            m_loadWorkspaces.WorkerReportsProgress = true;
            // Cancellation is off, so a started load always runs to the end before the completed
            // handler fires.
            m_loadWorkspaces.WorkerSupportsCancellation = false;
            m_loadWorkspaces.DoWork += m_loadWorkspaces_DoWork;
            m_loadWorkspaces.RunWorkerCompleted += m_loadWorkspaces_RunWorkerCompleted;

            // Get a new download job .
            IUser user = (AbstractController.m_instance as ClientManager).User;
            // The job is stored before any tab event can fire, so every handler that reads
            // CurDownloadJob sees it; handlers also cast it to IBulkOperationJob, so the returned
            // object must implement both interfaces.
            IDownloadJob currentJob = user.GetDownloadJob();
            CommonWizData.GetInstance().CurDownloadJob = currentJob as IDownloadJob;
        }

        #endregion


        #region background worker for loading workspaces

        /// <summary>
        /// Handles the end of the load. BackgroundWorker raises this through the synchronization
        /// context captured by RunWorkerAsync, so when the load starts from a UI event the view can
        /// be used here.
        /// </summary>
        private void m_loadWorkspaces_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ISelectItemsTab selectItemView = (ISelectItemsTab)this.View;
            // The list is bound first so that GetSelectedWorkspaceItem, called inside
            // openAndSelectWorkspace, can find the workspace's tree item.
            selectItemView.DataSource = this.m_availWorkspaces;

            // With no workspace to open, only a batch request can still be queued; without a
            // BatchId nothing is queued or redrawn.
            if (this.m_selWorkspace == null)
            {
                if (!string.IsNullOrEmpty(ConnectionParameters.BatchId))
                {
                    ((IBulkOperationJob)CommonWizData.GetInstance().CurDownloadJob).AddObjectsToDWQueue(ConnectionParameters.BatchId);
                    this.redrawTargetList();
                }
                return;
            }
            else
            {
                // A WorkspaceId request queues the requested resource or batch (clickOnce true).
                // Only this single-workspace path offers the show-all option.
                if (!string.IsNullOrEmpty(ConnectionParameters.WorkspaceId))
                {
                    this.openAndSelectWorkspace(this.m_selWorkspace,true);
                    selectItemView.ShowShowAll(true);
                    return;
                }
                else if (ConnectionParameters.SelectedWorkspace != null)
                {
                    // With only a SelectedWorkspace, the objects in
                    // ConnectionParameters.SelectedObjects are queued instead. When neither
                    // parameter is set, the tree is shown with nothing queued.
                    this.openAndSelectWorkspace(this.m_selWorkspace, false);
                    return;
                }
            } 
        }

        private void m_loadWorkspaces_DoWork(object sender, DoWorkEventArgs e)
        {
            // Exact, case-sensitive match; any other Action value, including null, takes the
            // download path.
            if (ConnectionParameters.Action == "BulkPrint")
            {
                BulkPrint_DoWork(sender, e);
                return;
            }
            else
            {
                Download_DoWork(sender, e);
            }
        }

        /// <summary>
        /// Fills the workspace fields for a download. Both branches end by pinging the download
        /// domain, so a connection failure is reported during the load.
        /// </summary>
        private void Download_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var clientMgr = AbstractController.m_instance as ClientManager;
                if (this.m_loadAllWorkspaces)
                {
                    // Load All Workspaces.
                    this.m_availWorkspaces = clientMgr.RefreshAllWorkspaces();
                    // Failures while mapping the selected workspace are ignored, leaving
                    // m_selWorkspace unchanged (null on the first load), so the completed handler
                    // falls back to the batch-only path.
                    try
                    {

                        // Get the corresponding Download Workspace from current download job

                        IDownloadJob currentJob = CommonWizData.GetInstance().CurDownloadJob;
                        if (currentJob != null)
                        {
                            m_selWorkspace = ((IBulkOperationJob)currentJob).GetCorrespondingDWWorkspace(ConnectionParameters.SelectedWorkspace);
                        }

                    }
                    catch
                    {
                    }
                }
                else
                {
                    // retrieve the workspace object by Id only
                    this.m_selWorkspace = clientMgr.User.GetWorkspaceById(ConnectionParameters.WorkspaceId);
                    // Wraps the single workspace so the tree binds the same array type as in the
                    // full-list case.
                    this.m_availWorkspaces = new IWorkspace[1];
                    this.m_availWorkspaces[0] = this.m_selWorkspace;
                }
                // Check Primary MU status.
                clientMgr.User.PingDownloadDomainAndReportFailure();
            }
            catch (Exception ex)
            {
                // Exceptions are reported here and not rethrown, so RunWorkerCompleted gets no
                // error and works with whatever the fields hold at that point.
                ILCException.HandleException(ex);
            }
        }

        /// <summary>
        /// Same steps as Download_DoWork, except that the full list is narrowed to ArcEnabled
        /// workspaces before the selected workspace is looked up.
        /// </summary>
        private void BulkPrint_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var clientMgr = AbstractController.m_instance as ClientManager;
                if (this.m_loadAllWorkspaces)
                {
                    // Load All Workspaces.
                    this.m_availWorkspaces = clientMgr.RefreshAllWorkspaces();
                    this.m_availWorkspaces = FilterWorkspaces(this.m_availWorkspaces);
                    try
                    {

                        // Get the corresponding Download Workspace from current download job

                        IDownloadJob currentJob = CommonWizData.GetInstance().CurDownloadJob;
                        if (currentJob != null)
                        {
                            m_selWorkspace = ((IBulkOperationJob)currentJob).GetCorrespondingDWWorkspace(ConnectionParameters.SelectedWorkspace);
                        }

                    }
                    catch
                    {
                    }
                }
                else
                {
                    // retrieve the workspace object by Id only
                    this.m_selWorkspace = clientMgr.User.GetWorkspaceById(ConnectionParameters.WorkspaceId);
                    this.m_availWorkspaces = new IWorkspace[1];
                    this.m_availWorkspaces[0] = this.m_selWorkspace;
                }
                // Check Primary MU status.
                clientMgr.User.PingDownloadDomainAndReportFailure();
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
        }

        /// <summary>
        /// Keeps only ArcEnabled workspaces, in their original order. For example, three workspaces
        /// of which only the second is ArcEnabled give a one-element array holding the second.
        /// </summary>
        private IWorkspace[] FilterWorkspaces(IWorkspace[] availWorkspaces)
        {
            List<IWorkspace> availWScopeWorkspaces = new List<IWorkspace>();
            if (availWorkspaces != null && availWorkspaces.Length > 0)
            {
                foreach (IWorkspace workspace in availWorkspaces)
                {
                    if (workspace.ArcEnabled)
                    {
                        availWScopeWorkspaces.Add(workspace);
                    }
                }
            }

            // A null or empty input gives an empty array, never null, so the tree always gets a
            // bindable list.
            return availWScopeWorkspaces.ToArray();
        }

        #endregion


        #region BaseWizPresenter overriden methods

        /// <summary>
        /// Gets a value indicating whether this instance can go next.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance can go next; otherwise, <c>false</c>.
        /// </value>
        public override bool CanGoNext
        {
            get
            {
                ISelectItemsTab selectItemView = (ISelectItemsTab)this.View;

                // Next is allowed only while the view reports items in the download queue;
                // redrawTargetList raises the matching enable event after each queue change.
                return selectItemView.IsItemsInQueue;
            }
        }

        /// <summary>
        /// Re-applies connection parameters that changed after the first load. It needs both
        /// workspace fields, so it does nothing before the worker has found a workspace.
        /// </summary>
        public override void Activate()
        {
            if (this.m_availWorkspaces != null && this.m_selWorkspace != null)
            {
                if (!string.IsNullOrEmpty(ConnectionParameters.WorkspaceId))
                {
                    // The key is chosen as in openAndSelectWorkspace. For example, with BatchId
                    // "B" and ResourceId "R" the key is "B"; if the last queued key was "R", the
                    // request counts as changed.
                    string requestedKey = string.IsNullOrEmpty(ConnectionParameters.BatchId) ? ConnectionParameters.ResourceId : ConnectionParameters.BatchId;
                    if((requestedKey != this.m_selResourceID) || (ConnectionParameters.WorkspaceId != this.m_selWorkspace.WorkSpaceID))
                    {
                        // A request for another workspace while only one workspace is loaded first
                        // loads the full list, so the search below can find the new workspace; the
                        // show-all option is then hidden.
                        if ((ConnectionParameters.WorkspaceId != this.m_selWorkspace.WorkSpaceID) && (!m_loadAllWorkspaces))
                        {
                            OnShowAllWorkspaces(this, null);
                            ((ISelectItemsTab)this.View).ShowShowAll(false);
                        }

                        // If no workspace matches, m_selWorkspace keeps its previous value and
                        // that workspace is opened again with the new key.
                        foreach (IWorkspace ws in this.m_availWorkspaces)
                        {
                            if (ws.WorkSpaceID == ConnectionParameters.WorkspaceId)
                            {
                                this.m_selWorkspace = ws;
                                break;
                            }
                        }

                        this.openAndSelectWorkspace(this.m_selWorkspace, true);
                    }
                }
                else if (ConnectionParameters.SelectedWorkspace != null)
                {
                    // This path uses the job's mapping of the selected workspace, so
                    // m_selWorkspace may become null here; in that case openAndSelectWorkspace
                    // finds no tree item and does nothing.
                    IWorkspace dwWorkspace = ((IBulkOperationJob)CommonWizData.GetInstance().CurDownloadJob).GetCorrespondingDWWorkspace(ConnectionParameters.SelectedWorkspace);
                    this.m_selWorkspace = dwWorkspace;
                    this.openAndSelectWorkspace(this.m_selWorkspace, false);
                }
                
            }
        }

        #endregion


        #region ISelectItemTab event handlers

        private void OnTabLoaded(object sender, EventArgs e)
        {
            // An empty WorkspaceId means the full list is loaded; otherwise only that workspace is
            // fetched.
            m_loadAllWorkspaces = string.IsNullOrEmpty(ConnectionParameters.WorkspaceId) ? true : false;
            // Throws InvalidOperationException if the previous load is still running.
            this.m_loadWorkspaces.RunWorkerAsync();
        }

        private void OnExpandWorkspace(object sender, TreeViewCancelEventArgs e)
        {
            // If node is not workspace and the children of it are not empty. EXIT.
            if (e.Node == null || e.Node.Tag == null || e.Node.IsExpanded)
            {
                // Blocks expanding a missing node, a node without a tag, or a node that is already
                // open, so children are never loaded twice.
                e.Cancel = true;
                return;
            }

            // Expansion goes ahead when getWorkspaceNodes returns true, i.e. for non-workspace
            // tags or once the roots are attached. It is cancelled when the workspace was
            // refreshed or gave no roots. The dirty-object call below runs either way.
            e.Cancel = this.getWorkspaceNodes(e.Node) ? false : true;
            ((IBulkOperationJob)CommonWizData.GetInstance().CurDownloadJob).ThrowDownloadQueueDirtyObjects();
        }

        /// <summary>
        /// Expands the workspace's tree item and, once its roots are loaded, queues the requested
        /// items. If the item is missing or its roots can't be loaded, nothing is queued, the list
        /// is not redrawn and m_selResourceID stays unchanged.
        /// </summary>
        private void openAndSelectWorkspace(IWorkspace workspace, bool clickOnce)
        {
            ISelectItemsTab selectItemView = (ISelectItemsTab)this.View;
            ItemState wsItemState = selectItemView.GetSelectedWorkspaceItem(workspace);
            if (wsItemState != null && getWorkspaceNodes(wsItemState.FirstNode))
            {
                wsItemState.FirstNode.Expand();

                // For client id "ilc-c" (any case), the first child of the workspace node is
                // expanded as well.
                if (string.Compare(ConnectionParameters.ClientId,"ilc-c", true) == 0)
                {
                    if (wsItemState.FirstNode.Nodes != null && wsItemState.FirstNode.Nodes.Count > 0)
                    {
                        wsItemState.FirstNode.Nodes[0].Expand();
                    }
                }

                IDownloadJob currentJob = CommonWizData.GetInstance().CurDownloadJob;

                // clickOnce queues one resource or batch named by the parameters; otherwise the
                // corresponding objects of SelectedObjects are queued.
                if (clickOnce)
                {
                    DWQueueResourceType resourceType = DWQueueResourceType.Workspace;
                    DWQueueResourceType resourceSubType = DWQueueResourceType.Workspace;

                    // The resource id is the default queue key. A batch id, when present, replaces
                    // both the key and the type. Activate compares m_selResourceID with the same
                    // key to detect a change.
                    m_selResourceID = ConnectionParameters.ResourceId;

                    if (!string.IsNullOrEmpty(ConnectionParameters.BatchId))
                    {
                        resourceType = DWQueueResourceType.Batch;
                        m_selResourceID = ConnectionParameters.BatchId;
                    }

                    // ResourceTypeId overrides the type, even Batch: "7" gives Inbox, "4" Folder,
                    // "5" Document, and other values keep the earlier type. For example, BatchId
                    // "B" with ResourceTypeId "5" queues (Document, Workspace, "B").
                    if (!string.IsNullOrEmpty(ConnectionParameters.ResourceTypeId))
                    {
                        if (ConnectionParameters.ResourceTypeId == "7")
                        {
                            resourceType = DWQueueResourceType.Inbox;
                        }
                        else if (ConnectionParameters.ResourceTypeId == "4")
                        {
                            resourceType = DWQueueResourceType.Folder;
                        }
                        else if (ConnectionParameters.ResourceTypeId == "5")
                        {
                            resourceType = DWQueueResourceType.Document;
                        }
                    }

                    // The subtype stays Workspace unless SubTypeId is "4" (Folder) or "5"
                    // (Document). For example, ResourceId "R" with types "4"/"5" queues (Folder,
                    // Document, "R").
                    if (!String.IsNullOrEmpty(ConnectionParameters.SubTypeId))
                    {
                        if (ConnectionParameters.SubTypeId == "4")
                        {
                            resourceSubType = DWQueueResourceType.Folder;
                        }
                        else if (ConnectionParameters.SubTypeId == "5")
                        {
                            resourceSubType = DWQueueResourceType.Document;
                        }
                    }

                    ((IBulkOperationJob)currentJob).AddObjectsToDWQueue(resourceType, resourceSubType, m_selResourceID, workspace);
                }
                else
                {
                    if (ConnectionParameters.SelectedObjects != null)
                    {
                        ((IBulkOperationJob)currentJob).AddCorrespondingObjectToDWQueue(ConnectionParameters.SelectedObjects, workspace);
                    }
                }

                this.redrawTargetList();
            }
        }

        /// <summary>
        /// Loads a workspace node's root folders into the tree. It returns true when the tag is not
        /// a workspace or when the children were set, and false when OpenWorkspace reports a
        /// refresh or returns no roots. The local named cancel is returned unchanged on both true
        /// paths.
        /// </summary>
        private bool getWorkspaceNodes(TreeNode node)
        {
            ISelectItemsTab selectItemView = (ISelectItemsTab)this.View;
            bool cancel = true;

            IWorkspace workspace = node.Tag as IWorkspace;

            // if node is null, NOT a workspace, cancel it.
            if (workspace == null)
            {
                return cancel;
            }

            // Open the workspace and get its root folders.
            bool refreshed = false;
            // ArcEnabled workspaces get their asset location set before they are opened;
            // OnAddItemToDest repeats this step.
            if (workspace.ArcEnabled)
            {
                workspace.SetAssetLocation();
            }

            IFolder[] workspaceRoots = this.OpenWorkspace(workspace, ref refreshed);

            // A refresh or missing roots leaves the node's children untouched.
            if (refreshed || workspaceRoots == null)
            {
                return false;
            }

            selectItemView.SetNodeChildren(node, workspaceRoots);

            return cancel;
        }

        /// <summary>
        /// Queues the selected items. Any workspace among them is reopened first and its tree
        /// node's root folders are replaced, so the tree matches what was queued. The selection
        /// must be an IList&lt;IBusinessObject&gt; or the cast below throws.
        /// </summary>
        private void OnAddItemToDest(object sender, SelectObjectArg e)
        {
            if ((CommonWizData.GetInstance().CurDownloadJob == null) || (e.SelectedItems == null))
            {
                return;
            }

            if (e.SelectedItems != null)
            {
                foreach (IBusinessObject r in e.SelectedItems)
                {
                    // if workspace, refresh that workspace.
                    IWorkspace selectedWorkspace = r as IWorkspace;
                    if (selectedWorkspace != null)
                    {
                        if (selectedWorkspace.ArcEnabled)
                        {
                            selectedWorkspace.SetAssetLocation();
                        }
                        bool refreshed = false;
                        IFolder[] workspaceRoots = this.OpenWorkspace(selectedWorkspace, ref refreshed);

                        // Unlike getWorkspaceNodes, the children are replaced even when
                        // OpenWorkspace reports a refresh, as long as roots came back.
                        if (workspaceRoots != null)
                        {
                            ISelectItemsTab selectItemView = (ISelectItemsTab)this.View;

                            ItemState wsItemState = selectItemView.GetSelectedWorkspaceItem(selectedWorkspace);

                            // Refresh the data source of Workspace's Root Folder.
                            selectItemView.SetNodeChildren(wsItemState.FirstNode, workspaceRoots);

                        }
                    }
                }

                ((IBulkOperationJob)CommonWizData.GetInstance().CurDownloadJob).AddToQueue((IList<IBusinessObject>)e.SelectedItems);
                this.redrawTargetList();
            }
        }

        /// <summary>
        /// Removes the selected entries from the queue and redraws; it exits quietly without a job
        /// or selection.
        /// </summary>
        private void OnRemItemFromDest(object sender, SelectObjectArg e)
        {
            if ((CommonWizData.GetInstance().CurDownloadJob == null) || (e.SelectedItems == null))
            {
                return;
            }

            if (e.SelectedItems != null)
            {
                ((IBulkOperationJob)CommonWizData.GetInstance().CurDownloadJob).DeleteFromQueue((IList<IBusinessObject>)e.SelectedItems);
                this.redrawTargetList();
            }
        }

        /// <summary>
        /// Passes the selection to the job's by-content delete, which is a different call from the
        /// per-item delete above, then redraws.
        /// </summary>
        private void OnRemAllFromDest(object sender, SelectObjectArg e)
        {
            if ((CommonWizData.GetInstance().CurDownloadJob == null) || (e.SelectedItems == null))
            {
                return;
            }

            if (e.SelectedItems != null)
            {
                ((IBulkOperationJob)CommonWizData.GetInstance().CurDownloadJob).DeleteByContentFromQueue((IList<IBusinessObject>)e.SelectedItems);
                this.redrawTargetList();
            }
        }

        /// <summary>
        /// Replaces the tree's list with every workspace available to the user, using the current
        /// workspace as the reference. It is also called from Activate with a null EventArgs, which
        /// is never read.
        /// </summary>
        private void OnShowAllWorkspaces(object sender, EventArgs e)
        {
            m_loadAllWorkspaces = true;

            // load all workspaces.
            ClientManager clientManager = AbstractController.m_instance as ClientManager;

            // Client id "ilc-c" (any case) loads its own workspace list; any other client loads
            // the general one. ClientId must not be null here.
            if (ConnectionParameters.ClientId.ToLower() == "ilc-c")
            {
                this.m_availWorkspaces = clientManager.User.GetILCWorkspaces(m_selWorkspace);
            }
            else
            {
                // Load All PIWS.
                this.m_availWorkspaces = clientManager.User.getAllWorkspaceList(m_selWorkspace);
            }

            ((ISelectItemsTab)this.View).DataSource = this.m_availWorkspaces;

            ISelectItemsTab selectItemView = (ISelectItemsTab)this.View;
            // Rebinding the data source replaces the tree, so the current workspace's roots are
            // loaded again into its new node.
            ItemState wsItemState = selectItemView.GetSelectedWorkspaceItem(this.m_selWorkspace);
            if (wsItemState != null)
            {
                getWorkspaceNodes(wsItemState.FirstNode);
            }
            ((IBulkOperationJob)CommonWizData.GetInstance().CurDownloadJob).ThrowDownloadQueueDirtyObjects();
        }

        /// <summary>
        /// Turns a dirty-object report into tree status updates. Null or empty reports are ignored.
        /// </summary>
        protected virtual void OnDirtyObject(ICollection<IBusinessObject> bizObjectList)
        {
            if ((null == bizObjectList) || (bizObjectList.Count < 1))
            {
                 return;
            }

            // Array covariance lets this array be filled through an IBusinessObject[] view, so
            // each element must also be an IDownloadQueueDirtyObject.
            IDownloadQueueDirtyObject[] dirtyObjs = new IDownloadQueueDirtyObject[bizObjectList.Count];
            try
            {
                // If the copy throws, the error is reported and the view still receives the array,
                // with any slots the copy did not fill left null.
                bizObjectList.CopyTo((IBusinessObject[])dirtyObjs, 0);
            }
            catch (ArgumentException ae)
            {
                ILCException.HandleException(ae);
            }
            catch (InvalidCastException ie)
            {
                ILCException.HandleException(ie);
            }

            ((ISelectItemsTab)this.View).UpdateTreeStatus(dirtyObjs);

        }

        /// <summary>
        /// Sends the job's entries and queue size to the view, then updates Next from the view's
        /// queue state. Every queue change in this presenter ends here.
        /// </summary>
        private void redrawTargetList()
        {
            ((ISelectItemsTab)this.View).SetTargetList(((IBulkOperationJob)CommonWizData.GetInstance().CurDownloadJob).GetBulkJobEntries());
            ((ISelectItemsTab)this.View).TotalDownloadSize(((IBulkOperationJob)CommonWizData.GetInstance().CurDownloadJob).GetQueueSize());

             CommonWizData.GetInstance().RaiseEnableNextEvent(this, new StatusEventArgs(((ISelectItemsTab)this.View).IsItemsInQueue));

             // For client id "ilc-c" (any case), the auto-process-next event is raised twice in a
             // row after every redraw.
             if (string.Compare(ConnectionParameters.ClientId, "ilc-c", true) == 0)
             {
                 CommonWizData.GetInstance().RaiseAutoProcessNextEvent(this, EventArgs.Empty);
                 CommonWizData.GetInstance().RaiseAutoProcessNextEvent(this, EventArgs.Empty);
             }
        }

        /// <summary>
        /// Opens each selected queue entry. Objects that are not document entries are skipped.
        /// removeTempFile acts as the "continue" flag: once false, the entry is not opened.
        /// </summary>
        private void OnOpenDocument(object sender, SelectObjectArg e)
        {
            foreach (IBusinessObject bizObj in e.SelectedItems)
            {
                var localFilePath = string.Empty;
                IBulkJobDocumentEntry queueEntry = bizObj as IBulkJobDocumentEntry;
                bool removeTempFile = true;

                if (queueEntry != null)
                {
                    // IRM documents go through the view-as-PDF and plugin checks before the common
                    // open path below.
                    if (queueEntry.IsIRMProtectedDocument())
                    {
                        bool isPDFView = false;
                        var workspaceSettings = queueEntry.Parent.Workspace.GetWorkspaceSettings();
                        if (workspaceSettings != null)
                        {
                            // When the workspace does not allow IRM downloads, the document can
                            // only be viewed as PDF. OK switches the whole job to PDF viewing.
                            // Cancel stops the open.
                            if (!workspaceSettings.IRMEnabledForDownload)
                            {
                                // Answering OK switches the whole job to PDF viewing; Cancel stops
                                // the open for this entry.
                                isPDFView = true;
                                // need to view IRM as PDF
                                if (ILWinMessageBox.Show(Resources.DW_No_IRM_ViewAsPDF, ((ISelectItemsTab)this.View).IsPrintWizard ? Resources.DW_ILBulkPrintWizard : Resources.DW_ILDownloadWizard, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                                {
                                    removeTempFile = true;
                                    queueEntry.Parent.Parent.ViewIRMDocumentsAsPDF = true;
                                }
                                else
                                {
                                    removeTempFile = false;
                                }
                            }
                        }

                        // check for plugin
                        if (!isPDFView && (workspaceSettings != null) && !(workspaceSettings.IsPluginFreeIRMProtectionEnabled || queueEntry.Parent.Parent.IsIRMPluginInstalled()))
                        {
                            // If the workspace doesn't convert IRM documents to PDF, the file is
                            // downloaded only to show the no-plugin dialog or an error. This path
                            // always ends with removeTempFile false, so the common open below is
                            // skipped.
                            if (!queueEntry.Parent.Workspace.ConvertIRMDocsToPDF)
                            {

                                // removeTempFile is still true here because the PDF prompt only
                                // runs when isPDFView is set, so the download happens whenever the
                                // job exists.
                                if (removeTempFile)
                                {
                                    var docOperationJob = queueEntry.Parent.Parent;
                                    if (docOperationJob != null)
                                    {
                                        localFilePath = docOperationJob.DownloadSingleDocument(queueEntry);
                                    }
                                }

                                // A downloaded file leads to the no-plugin dialog. An empty path
                                // leads to the error checks below.
                                if (!string.IsNullOrEmpty(localFilePath))
                                {
                                    NoPluginInstalled noPluginInstalledForm = new NoPluginInstalled();
                                    noPluginInstalledForm.ShowDialog();
                                }

                                else
                                {
                                    // These two error codes both show the same resource message,
                                    // and the entry's comment is cleared. For any other code, only
                                    // client id "ILC-WSB" still calls OpenDocument, with the empty
                                    // path.
                                    if (queueEntry.ErrorCode == "IL_ARC_403_1_1_3_2" || queueEntry.ErrorCode == "IL_3_002_001")
                                    {
                                        string ErrMessage = ILResources.GetString("IL_ARC_403_1_1_3_2");
                                        if (queueEntry != null && !string.IsNullOrEmpty(queueEntry.Comment))
                                        queueEntry.Comment = string.Empty;
                                        ILWinMessageBox.Show(View as Control, ErrMessage, ((ISelectItemsTab)this.View).IsPrintWizard ? Resources.DW_ILBulkPrintWizard : Resources.DW_ILDownloadWizard, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    }
                                    else if (ConnectionParameters.GetClientId() == "ILC-WSB")
                                        OpenDocument(localFilePath, queueEntry);
                                }
                                removeTempFile = false;
                            }
                            else
                            {
                                // A workspace that converts to PDF offers PDF viewing: OK sets the
                                // job flag and continues; Cancel clears the flag and stops.
                                NoPluginViewAsPDF noPluginForm = new NoPluginViewAsPDF();
                                if (noPluginForm.ShowDialog() == DialogResult.OK)
                                {
                                    queueEntry.Parent.Parent.ViewIRMDocumentsAsPDF = true;
                                }
                                else
                                {
                                    queueEntry.Parent.Parent.ViewIRMDocumentsAsPDF = false;
                                    removeTempFile = false;
                                }
                            }
                        }

                    }

                    // For suspicious file types, the view's warning decides whether opening goes
                    // on.
                    if(removeTempFile && queueEntry.IsSuspiciousFileType())
                    {
                       removeTempFile = ((ISelectItemsTab)this.View).ShowSuspiciousWarningMessage();
                    }

                    if (removeTempFile)
                    {
                        //SR_2813_Persistent view
                        bool useLocalView = false;
                        // A view copy that is already on disk is reused only when the document's
                        // PDFProtection is empty or "none", ignoring case and spaces. Otherwise
                        // the document is downloaded again.
                        if (!string.IsNullOrEmpty(queueEntry.LocalFilePathForView))
                        {
                            if (string.IsNullOrEmpty(queueEntry.Document.PDFProtection) || queueEntry.Document.PDFProtection.Trim().ToLower() == "none")
                            {
                                localFilePath = queueEntry.LocalFilePathForView;
                                useLocalView = true;
                            }
                        }

                        if (!useLocalView)
                        {
                            var docOperationJob = queueEntry.Parent.Parent;
                            if (docOperationJob != null)
                            {
                                localFilePath = docOperationJob.DownloadSingleDocument(queueEntry);
                            }
                        }

                        // If the entry's job is null and no local view path applies, the path
                        // stays empty when OpenDocument is called.
                        OpenDocument(localFilePath, queueEntry);
                    }
                }
            }
        }

        #endregion
    }

}
