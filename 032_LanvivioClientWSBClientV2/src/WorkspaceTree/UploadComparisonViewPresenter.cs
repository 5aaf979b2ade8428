/*
 * Drives a folder tree for an upload comparison. When the launch event arrives, it takes a fresh
 * copy of the given workspace, shows that workspace as the single root node, and lets the user
 * pick a folder and options in the view. It then asks the copy to generate a comparison report.
 * Folder nodes are built on expansion from the copy's top-level folders or from a folder's
 * children, and each node is bound to its business object so later lookups work in either
 * direction. Dirty-object notifications update bound nodes in place and move focus to the nearest
 * ancestor that still has a node. The constructor's renderer and CommonData subscriptions are
 * removed when the browser-close event fires.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using System.Globalization;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Client.FileSplit.UI;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Client.WSBClientV2.WorkspaceTree
{
    public class UploadComparisonViewPresenter : WorkspacePresenter
    {
        #region Variables
        private IUploadComparisonView mView;
        /// <summary>
        /// Node whose business object is the report's starting point; it is set by focus events, by
        /// the root node built in ClientGetTopLevelFolder and by refocusing after dirty updates.
        /// </summary>
        private UITreeNodeItem selectedUITreeNodeItem;
        /// <summary>
        /// Set to true only by OnWorkspaceBrowserClose; OnLaunchUploadComparisonTool checks it
        /// after building the root node and stops before showing the browser.
        /// </summary>
        private bool serverError = false;
        /// <summary>
        /// Copy taken on launch; expandTree reads the root's folders from it and returns without
        /// building nodes while it is null, and the report job runs on it.
        /// </summary>
        private IWorkspace currentWorkspaceCopy = null;
        #endregion Variables

        #region Constructor
        /// <summary>
        /// Subscribes to view events and to the renderer and CommonData events; the latter are
        /// removed in OnWorkspaceBrowserClose, which works with new delegate instances because
        /// delegate removal matches on target and method.
        /// </summary>
        public UploadComparisonViewPresenter(IUploadComparisonView view)
            : base(view)
        {
            mView = view;

            //Event handlers
            DirtyObjectsRenderer.dirtyObjectHandler += new DirtyObjectEventHandler(OnDirtyObject);
            mView.FocusChanged += new EventHandler<FocusEventArgs>(OnFocusChanged);
            mView.TreeExpanded += new EventHandler<TreeExpandedEventArgs>(OnTreeExpanded);
            mView.TreeDragDrop += new EventHandler<TreeDragDropEventArgs>(OnTreeDragDrop);

            //Event subscription
            CommonData.Instance().ExpandWSFolder += new EventHandler<WorkspaceEventArgs>(OnExpandFolder);
            CommonData.Instance().LaunchUploadComparisonTool += new EventHandler<WorkspaceEventArgs>(OnLaunchUploadComparisonTool);
            CommonData.Instance().CloseWorkspaceBrowser += new EventHandler<EventArgs>(OnWorkspaceBrowserClose);
        }
        #endregion Constructor

        #region override methods

        /// <summary>
        /// Resolves the target node and every dragged node to business objects and hands them to
        /// the base ProcessMove with the eExchange location.
        /// </summary>
        private void OnTreeDragDrop(object sender, TreeDragDropEventArgs e)
        {
            IBusinessObject targetBO = findBusinessObject(e.TargetNodeItem);
            System.Collections.Generic.ICollection<IBusinessObject> sourceBoList = new List<IBusinessObject>();
            if (e.IsWorkspaceMove) //In case of workspace move we are sending original BO which will be having all the properties set
                sourceBoList = e.DropRequest.BusinessObjectList;
            else
                foreach (var item in e.SourceNodeItem)
                {
                    sourceBoList.Add(findBusinessObject(item));
                }
            ProcessMove(sourceBoList, targetBO, ContentLocation.eExchange);
        }

        private void OnTreeExpanded(object sender, TreeExpandedEventArgs e)
        {
            if (e.UiTreeNodeItem != null)
            {
                expandTree(e.UiTreeNodeItem);
            }
        }

        /// <summary>
        /// Rebuilds the child nodes of an expanded node: the root uses the launch copy's top-level
        /// folders, a folder uses its Children, and any other bound object yields no children.
        /// </summary>
        private void expandTree(UITreeNodeItem item)
        {
            if (item != null)
            {
                IBusinessObject businessObject = findBusinessObject(item);
                IContent[] nodeChild = null;
                if (businessObject is IWorkspace)
                {
                    if (currentWorkspaceCopy == null)
                    {
                        return;
                    }
                    nodeChild = currentWorkspaceCopy.getTopLevelFolders();
                    if (nodeChild == null)
                    {
                        ILCLogging.HandleLogging("getTopLevelFolders returned null for " + (((IBusinessObject)(businessObject as IWorkspace)).DisplayName), LogMessageType.Error, LogMessagePriority.None);
                        return;
                    }
                }
                else if (businessObject is IFolder)
                {
                    nodeChild = (businessObject as IFolder).Children;
                }
                if (nodeChild != null)
                {
                    //Incase of real time, unbind before refreshing the folder
                    for (int i = 0; i < nodeChild.Length; i++)
                    {
                        unbind(nodeChild[i]);
                    }
                    // Only folders that are not Deleted get nodes; other content is unbound by the
                    // loop above but never shown.
                    for (int i = 0; i < nodeChild.Length; i++)
                    {
                        if (nodeChild[i] is IFolder)
                        {
                            if ((ChangeStatus)nodeChild[i].DisplayStatus != ChangeStatus.Deleted)
                            {
                                UITreeNodeItem TempItem = mView.createUIObject();

                                TempItem.DisplayStatus = (ChangeStatus)nodeChild[i].DisplayStatus;

                                // The expand marker is shown when any container child exists,
                                // deleted or not, even though deleted folders are skipped when
                                // that node is expanded.
                                TempItem.HasChildern = nodeChild[i].HasNotDeletedContainerChildrens || nodeChild[i].HasDeletedContainerChildrens;

                                TempItem.DisplayName = nodeChild[i].DisplayName;
                                TempItem.Name = nodeChild[i].getName();
                                TempItem.Type = nodeChild[i].DisplayType;
                                // Publication folders get a node object but are neither displayed
                                // nor bound, so no tree node maps to them.
                                if (nodeChild[i].DisplayType != "Publication")
                                {
                                    TempItem.Parent = item;
                                    mView.Display(TempItem);
                                    bind(TempItem, nodeChild[i]);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The selected object is read before ProcessDirtyObjects runs because that step can unbind
        /// deleted folders, after which the selected node no longer resolves to an object.
        /// </summary>
        protected virtual void OnDirtyObject(ICollection<IBusinessObject> bizObjectList)
        {
            if (bizObjectList == null || bizObjectList.Count < 1)
            {
                return;
            }
            IBusinessObject OldSelectedobject = findBusinessObject(selectedUITreeNodeItem);
            List<UITreeNodeItem> lstUiTreeNodeItem = ProcessDirtyObjects(bizObjectList);
            if (lstUiTreeNodeItem == null || lstUiTreeNodeItem.Count < 1)
            {
                return;
            }
            mView.RefreshDirtyItems(lstUiTreeNodeItem);
            // Refocus when the selected object itself is in the dirty list or its node lost its
            // binding. Example: selected folder C under B is marked deleted, so C is unbound, the
            // walk finds no node for C, then finds B's node and focuses it.
            if (SelectedObjectIsDirty(OldSelectedobject, bizObjectList) ||
                findBusinessObject(selectedUITreeNodeItem) == null)
            {
                UITreeNodeItem selectedNodeItem = null;

                // Walks up the parents until one still has a node. GetParentObjectItem returns
                // SelectedWorkspace for anything without a folder parent, so the walk ends when a
                // node is found, when SelectedWorkspace is null, or when it has no node either.
                while (OldSelectedobject != null)
                {
                    selectedNodeItem = findUIObject(OldSelectedobject) as UITreeNodeItem;
                    IBusinessObject parentObject = GetParentObjectItem(OldSelectedobject);
                    OldSelectedobject = parentObject == OldSelectedobject ? null : parentObject;
                    if (selectedNodeItem != null)
                        break;
                }
                if (selectedNodeItem != null)
                {
                    // ChangeTreeFocus may hand back a different node, and that returned node is
                    // what becomes the selection.
                    selectedNodeItem = mView.ChangeTreeFocus(selectedNodeItem);
                    if (selectedNodeItem == null)
                    {
                        ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "{0}: {1} ", DateTime.Now,
                                           "OnDirtyObject: ChangeTreeFocus return null"), LogMessageType.Error, LogMessagePriority.None);
                        return;
                    }
                    FocusChanged(selectedNodeItem);
                    selectedUITreeNodeItem = selectedNodeItem;
                }
            }
        }
        /// <summary>
        /// Returns the folder's parent, or SelectedWorkspace for a workspace, a top-level folder or
        /// any other object; when that result is the object passed in, the walk in OnDirtyObject
        /// treats it as the end.
        /// </summary>
        static private IBusinessObject GetParentObjectItem(IBusinessObject selectedBizObject)
        {
            if (selectedBizObject is IFolder)
            {
                Lanvivio.Common.BusinessObject.Interface.IFolder folderObj = (selectedBizObject as IFolder);
                if (folderObj.Parent != null)
                    return folderObj.Parent;
            }
            return SelectedWorkspace;
        }

        /// <summary>
        /// Matches by Id using ==; a null selected object, a null Id or an empty list yields false,
        /// and null items or items with a null Id are skipped.
        /// </summary>
        static private bool SelectedObjectIsDirty(IBusinessObject selectedBizObject, ICollection<IBusinessObject> bizObjectList)
        {
            if (selectedBizObject == null || selectedBizObject.Id == null || bizObjectList == null || bizObjectList.Count < 1)
                return false;
            foreach (var item in bizObjectList)
            {
                if (item != null && item.Id != null && item.Id == selectedBizObject.Id)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Records the node before handing it on, so OnDirtyObject and the report use the latest
        /// user choice.
        /// </summary>
        private void OnFocusChanged(object sender, FocusEventArgs e)
        {
            selectedUITreeNodeItem = e.UiTreeNodeItem;
            FocusChanged(e.UiTreeNodeItem);
        }

        private void FocusChanged(UITreeNodeItem item)
        {
            if (item == null)
            {
                return;
            }
            IBusinessObject bizObject = findBusinessObject(item);
        }

        /// <summary>
        /// Resets the tree to one root node for the workspace, clearing all nodes and bindings
        /// first so nothing from an earlier workspace remains.
        /// </summary>
        private void ClientGetTopLevelFolder(IWorkspace workspace)
        {
            if (workspace != null)
            {
                mView.ClearAllNodes();
                UnbindAll();
                IFolder[] topFolders = null;
                try
                {
                    topFolders = workspace.getTopLevelFolders();
                }
                catch (ExchangeValidationException)
                {
                    topFolders = workspace.getTopLevelFolders();
                }
                // A null result is only logged; the root is still built, just without an expand
                // marker.
                if (topFolders == null)
                {
                    ILCLogging.HandleLogging("getTopLevelFolders returned null for " + (((IBusinessObject)workspace).DisplayName), LogMessageType.Error, LogMessagePriority.None);
                }
                UITreeNodeItem tItem = mView.createUIObject();
                tItem.DisplayStatus = (ChangeStatus)(workspace as IBusinessObject).DisplayStatus;
                if (topFolders == null || topFolders.Length == 0)
                    tItem.HasChildern = false;
                else
                    tItem.HasChildern = true;
                tItem.DisplayName = (workspace as IBusinessObject).DisplayName;
                tItem.Type = GetExchangeType(workspace);
                tItem.Parent = null;
                mView.Display(tItem);
                // The root becomes the selection, so without a later focus change the report
                // starts from the workspace object itself.
                selectedUITreeNodeItem = tItem;
                bind(tItem, workspace);
                mView.TreeFocusChanged(tItem);
            }
        }

        /// <summary>
        /// Fills a content item's Children with one UIContentItem per non-null child of its folder,
        /// each carrying this same handler so deeper levels can be filled the same way; a
        /// non-folder or unbound item gets an empty list.
        /// </summary>
        private void GetChildren(object sender, ContentChildernEventArgs e)
        {
            IBusinessObject businessObject = findBusinessObject(e.UiContentItem);
            UIContentList childList = new UIContentList();

            if (businessObject != null && businessObject is IFolder)
            {
                IContent[] nodeChild = ((businessObject as IFolder).Children);
                if (nodeChild != null)
                {
                    foreach (IContent content in nodeChild)
                    {
                        if (content != null)
                        {
                            childList.Add(new UIContentItem(content, new EventHandler<ContentChildernEventArgs>(GetChildren)));
                        }
                    }
                }
            }
            e.UiContentItem.Children = childList;
        }

        /// <summary>
        /// Expanding the parent runs expandTree, which unbinds the siblings and binds fresh nodes,
        /// so the lookup is repeated to get the new node rather than the stale one.
        /// </summary>
        private void OnExpandFolder(object sender, WorkspaceEventArgs e)
        {
            UITreeNodeItem nodeItem = findUIObject(e.BusinessObject) as UITreeNodeItem;
            if (nodeItem != null && nodeItem.Parent != null)
            {
                mView.ExpandTreeNode(nodeItem.Parent);
                nodeItem = findUIObject(e.BusinessObject) as UITreeNodeItem;
            }
            else if (selectedUITreeNodeItem != null)
            {
                mView.ExpandTreeNode(selectedUITreeNodeItem);
                nodeItem = findUIObject(e.BusinessObject) as UITreeNodeItem;
            }
            if (nodeItem != null)
                mView.TreeFocusChanged(nodeItem);
        }

        /// <summary>
        /// Wraps the single business object bound to the node in a new DropRequest.
        /// </summary>
        public DropRequest GetDropRequest(Lanvivio.Client.BaseUI.IUIObject tItem)
        {
            DropRequest dropRequest = new DropRequest();

            IBusinessObject droppedOnMe = findBusinessObject(tItem);
            dropRequest.BusinessObjectList.Add(droppedOnMe);
            return dropRequest;
        }

        /// <summary>
        /// This will update NodeItem tree with latest object details.
        /// </summary>
        /// <param name="bizObjectList"></param>
        private List<UITreeNodeItem> ProcessDirtyObjects(ICollection<IBusinessObject> bizObjectList)
        {
            List<UITreeNodeItem> dirtyUiTreeNodeItemList = new List<UITreeNodeItem>();
            if (bizObjectList == null || bizObjectList.Count < 1)
            {
                return dirtyUiTreeNodeItemList;
            }

            // Only objects with an Id and an existing node count; types other than folder and
            // workspace are skipped.
            foreach (IBusinessObject bizObject in bizObjectList)
            {
                if (bizObject != null && bizObject.Id != null)
                {
                    UITreeNodeItem dirtyUITreeNodeItem = findUIObject(bizObject) as UITreeNodeItem;
                    if (dirtyUITreeNodeItem != null)
                    {
                        if (bizObject is IFolder)
                        {
                            IFolder folder = (bizObject as IFolder);
                            dirtyUITreeNodeItem.DisplayName = folder.DisplayName;
                            dirtyUITreeNodeItem.Name = folder.getName();
                            dirtyUITreeNodeItem.Type = folder.DisplayType;
                            dirtyUITreeNodeItem.HasChildern = folder.HasNotDeletedContainerChildrens || folder.HasDeletedContainerChildrens;
                            dirtyUITreeNodeItem.DisplayStatus = (ChangeStatus)folder.DisplayStatus;
                            // Deleted folders are unbound after their node is refreshed, so the
                            // node still repaints as deleted while OnDirtyObject sees the
                            // selection lose its binding.
                            if ((ChangeStatus)folder.DisplayStatus == ChangeStatus.Deleted)
                                unbind(bizObject);
                            // Repeated objects in the list can reach the same node, but it is
                            // added only once.
                            if (!dirtyUiTreeNodeItemList.Contains(dirtyUITreeNodeItem))
                                dirtyUiTreeNodeItemList.Add(dirtyUITreeNodeItem);
                        }
                        else if (bizObject is IWorkspace)
                        {
                            IWorkspace exchange = (bizObject as IWorkspace);
                            dirtyUITreeNodeItem.DisplayName = exchange.DisplayName;
                            dirtyUITreeNodeItem.Type = GetExchangeType(exchange);
                            // A workspace is always marked expandable here, unlike in
                            // ClientGetTopLevelFolder, which checks its folders.
                            dirtyUITreeNodeItem.HasChildern = true;
                            dirtyUITreeNodeItem.DisplayStatus = (ChangeStatus)exchange.DisplayStatus;
                            if (!dirtyUiTreeNodeItemList.Contains(dirtyUITreeNodeItem))
                                dirtyUiTreeNodeItemList.Add(dirtyUITreeNodeItem);
                        }
                    }
                }
            }
            return dirtyUiTreeNodeItemList;
        }

        /// <summary>
        /// Runs the whole tool: copy the workspace, build the root node, show the browser and, on
        /// acceptance, generate the report from the selected node's object using the view's local
        /// folder path and an errors-only flag.
        /// </summary>
        private void OnLaunchUploadComparisonTool(object sender, WorkspaceEventArgs e)
        {
            if (e.CurrentWorkSpace != null)
            {
                ILClipBoard.PasteCandidates = null;
                currentWorkspaceCopy = CurrentUser.GetNewWorkspaceCopy(e.CurrentWorkSpace);
                if (currentWorkspaceCopy == null)
                    return;
                ClientGetTopLevelFolder(currentWorkspaceCopy);
                if (serverError)
                    return;
                // A false result from ShowBrowser cancels the event instead of generating
                // anything.
                if (mView.ShowBrowser(sender))
                {
                    // The last argument is true only when the view's comparison type is
                    // ErrorsOnly.
                    IJob job = currentWorkspaceCopy.GenerateUploadComparisonReport(findBusinessObject(selectedUITreeNodeItem), mView.LocalFolderPath, mView.ComparisonType == UploadComparisonType.ErrorsOnly);
                    if (job != null)
                    {
                        // A failure with a null ErrorCode shows no message; success shows the
                        // ComparisonReport_Success text through the same call with false and
                        // records an analytics event carrying the workspace ID.
                        WSBResponse jobResult = job.JobResult;
                        if (jobResult.MainResponse == Response.Failure)
                        {
                            if (jobResult.ErrorCode != null)
                                mView.ShowErrorMessage(GetErrorMessage(jobResult.ErrorCode), true);
                        }
                        else
                        {
                            mView.ShowErrorMessage(GetErrorMessage("ComparisonReport_Success"), false);
                            AbstractController.m_instance.User.TrackAnalytics(AnalyticsEventType_DALVIRIA.eTools, new Dictionary<string, object> {
                            { "Action", "Tools" },
                            { "Feature", "Upload Comparison Tool" },
                            { "Exchange ID", currentWorkspaceCopy.WorkSpaceID }});
                        }
                    }
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Sets serverError, hides the view and removes the renderer and CommonData subscriptions
        /// made in the constructor; the view's own event handlers stay attached.
        /// </summary>
        private void OnWorkspaceBrowserClose(object sender, EventArgs e)
        {
            serverError = true;
            mView.HideView();
            DirtyObjectsRenderer.dirtyObjectHandler -= new DirtyObjectEventHandler(OnDirtyObject);

            //Event subscription
            CommonData.Instance().ExpandWSFolder -= new EventHandler<WorkspaceEventArgs>(OnExpandFolder);
            CommonData.Instance().LaunchUploadComparisonTool -= new EventHandler<WorkspaceEventArgs>(OnLaunchUploadComparisonTool);
            CommonData.Instance().CloseWorkspaceBrowser -= new EventHandler<EventArgs>(OnWorkspaceBrowserClose);
        }
        #endregion override methods
    }
}
